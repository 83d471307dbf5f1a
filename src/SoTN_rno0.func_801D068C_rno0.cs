/*
 * Runs one update of an entity record whose address arrives in A0 and stays in S2 for the whole
 * call. All work goes through the CpuContext registers and PSMemory reads and writes. The halfword
 * state at +44 picks a handler: a 32-bit value is read from a table in memory and matched against
 * fixed values, and any value that matches none of them goes to Dispatcher.Call. The local
 * handlers form two parallel families that set up the entity, drive two embedded sub-records at
 * +188 and +376 together with a linked list whose head is stored at +124, and step a counter at
 * +46. Apart from the Dispatcher.Call fallbacks, every path ends in an Update… or Destroy… routine
 * followed by a Restore… routine that reloads saved registers and moves SP back up.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D068C_rno0(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Reserves a 112-byte frame and saves RA and S0–S5 in the slots from SP+80 to SP+104. S2
        // is saved before it is overwritten with A0, the entity pointer that every handler below
        // addresses.
        c.SP = unchecked(c.SP - (uint)112);
        memory.WriteU32(c.SP + 88, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 104, c.RA);
        memory.WriteU32(c.SP + 100, c.S5);
        memory.WriteU32(c.SP + 96, c.S4);
        memory.WriteU32(c.SP + 92, c.S3);
        memory.WriteU32(c.SP + 84, c.S1);
        memory.WriteU32(c.SP + 80, c.S0);
        // The state at +44 is read, and then +86 is reset to 9 on every call. Values that the
        // Initialize and Release paths later write to +86 (13 or 0) therefore last only until the
        // next call.
        c.V1 = memory.ReadU16(c.S2 + 44);
        c.V0 = 9;
        memory.WriteU16(c.S2 + 86, (ushort)c.V0);
        // This is an unsigned compare, so states 0 to 22 index the table and states 23 and above
        // go straight to UpdateFirst.
        c.V0 = c.V1 < 23 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            UpdateFirst();
            return;
        }

        // The byte offset is the state times four because table entries are 32-bit words. For
        // state 5, the entry is read at the base plus 20 plus 24780.
        c.V0 = c.V1 << 2;
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU32(c.At + 24780);
        switch (c.V0)
        {
            case 2149385952:
                InitializeFirst();
                return;
            case 2149386372:
                StepFirstPair();
                return;
            case 2149386684:
                ReleaseFirst();
                return;
            case 2149386756:
                AnimateFirst();
                return;
            case 2149387348:
                UpdateFirst();
                return;
            // A table value that matches none of the five local handlers is treated as a code
            // address and passed to Dispatcher.Call.
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }

        // Sets up the entity for the first family: it initializes the entity, creates the
        // sub-records at +188 and +376 from it, fills six linked records from a byte table, seeds
        // two halfword triples at +128 and +134, and moves the state to 21. If the routine called
        // through the stored pointer returns -1, the entity is destroyed instead.
        void InitializeFirst()
        {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3024;
            c.RA = 2149385968;
            RNO0_InitializeEntity(c, m);
            c.A0 = 65;
            c.A1 = c.S2;
            c.A2 = c.S2 + 188;
            c.V0 = 9;
            memory.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 112;
            memory.WriteU16(c.S2 + 36, (ushort)c.V0);
            c.V0 = 8;
            memory.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 10;
            memory.WriteU8(c.S2 + 71, (byte)c.V0);
            // 4294967288 truncated to 16 bits is 0xFFF8, which is -8 as a signed halfword; +18
            // receives 8.
            c.V0 = 4294967288;
            memory.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S2 + 48);
            c.V1 = 8;
            memory.WriteU16(c.S2 + 18, (ushort)c.V1);
            // +36 is rewritten as 112 plus four times the halfword at +48. For example, +48 = 3
            // gives 124.
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 112;
            memory.WriteU16(c.S2 + 36, (ushort)c.V0);
            c.RA = 2149386048;
            RNO0_CreateEntityFromEntity(c, m);
            // The second CreateEntityFromEntity uses the same A0 of 65 for the sub-record at +376.
            // After that, +236 (offset 48 inside the +188 record) is cleared and +424 (offset 48
            // inside the +376 record) is set to 1, so the two records hold different values at
            // their own offset 48.
            c.A0 = 65;
            c.A1 = c.S2;
            c.A2 = c.S2 + 376;
            memory.WriteU16(c.S2 + 236, (ushort)0);
            c.RA = 2149386068;
            RNO0_CreateEntityFromEntity(c, m);
            c.A0 = 4;
            c.V0 = 1;
            memory.WriteU16(c.S2 + 424, (ushort)c.V0);
            // Calls the routine whose address is stored in memory, with A0 = 4 and A1 = 6. Only
            // the low 16 bits of its V0 result are kept.
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 6;
            c.RA = 2149386100;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left by 16 and then arithmetically right by 16 sign-extends the low
            // halfword. A result of 0x0000FFFF becomes uint.MaxValue (-1), which sends the entity
            // to DestroyFirst.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                DestroyFirst();
                return;
            }

            // Computes A1 × 52 with shifts and adds: 2A1 + A1 = 3A1, times 4 gives 12A1, plus A1
            // gives 13A1, times 4 gives 52A1. With A1 = 3, the record starts 156 bytes past the
            // base. unchecked lets the sum wrap without an exception.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = unchecked(c.V0 + c.V1);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 12980;
            c.A2 = 0;
            c.T1 = 19;
            c.T0 = 562;
            c.A3 = 114;
            c.V0 = memory.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            // The index is kept at +100 and the record address at +124. That address is the list
            // head that the Release, Debris and pair routines walk. The word at +52 gains bit 23
            // (8388608).
            memory.WriteU32(c.S2 + 100, c.A1);
            memory.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S2 + 52, c.V0);
            // Loops over exactly six linked records: A2 counts passes, and the loop stops once A2
            // reaches 6. Each pass stamps three fixed halfwords, copies eight consecutive table
            // bytes into +12, +13, +24, +25, +36, +37, +48 and +49, and then follows the next
            // pointer held in the record's first word. Interrupts.Poll is called at the start of
            // every pass.
            while (true)
            {
                Interrupts.Poll(c, m);
                memory.WriteU16(c.S0 + 26, (ushort)c.T1);
                memory.WriteU16(c.S0 + 14, (ushort)c.T0);
                memory.WriteU16(c.S0 + 38, (ushort)c.A3);
                c.V0 = memory.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                c.A2 = c.A2 + 1;
                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = memory.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                memory.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = memory.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                memory.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = memory.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                memory.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = memory.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                c.V0 = memory.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                memory.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = memory.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                memory.WriteU8(c.S0 + 48, (byte)c.V0);
                c.V0 = memory.ReadU8(c.A0);
                memory.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V0 = (int)c.A2 < 6 ? 1U : 0U;
                c.S0 = memory.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }

                // This is the eighth increment of A0, which completes the 8-byte stride from one
                // table entry to the next before the following record is filled.
                c.A0 = c.A0 + 1;
            }

            // Both triples at +128 and +134 receive the same values: 384, -128 (4294967168
            // truncated) and 256. State 21 is then stored at +44.
            c.A0 = 384;
            c.V1 = 4294967168;
            c.V0 = 256;
            memory.WriteU16(c.S2 + 132, (ushort)c.V0);
            memory.WriteU16(c.S2 + 138, (ushort)c.V0);
            c.V0 = 21;
            memory.WriteU16(c.S2 + 128, (ushort)c.A0);
            memory.WriteU16(c.S2 + 130, (ushort)c.V1);
            memory.WriteU16(c.S2 + 134, (ushort)c.A0);
            memory.WriteU16(c.S2 + 136, (ushort)c.V1);
            memory.WriteU16(c.S2 + 44, (ushort)c.V0);
            UpdateFirst();
        }

        // Handles states 16 to 21 for the first family. The flag byte at +168 chooses which
        // sub-record plays each role. When it is set, S3 is the +376 record with halfword group
        // +134 and S4 is the +188 record with group +128. When it is clear, the roles swap. +171
        // is cleared in both cases, so UpdateFirst takes its longer branch.
        void StepFirstPair()
        {
            c.V0 = memory.ReadU8(c.S2 + 168);
            if (c.V0 != 0)
            {
                memory.WriteU8(c.S2 + 171, (byte)0);
                c.S3 = c.S2 + 376;
                c.S0 = c.S2 + 134;
                c.S4 = c.S2 + 188;
                c.S1 = c.S2 + 128;
            }
            else
            {
                memory.WriteU8(c.S2 + 171, (byte)0);
                c.S3 = c.S2 + 188;
                c.S0 = c.S2 + 128;
                c.S4 = c.S2 + 376;
                c.S1 = c.S2 + 134;
            }

            // Subtracts 16 from the state and compares the result unsigned. State 15 wraps to
            // 0xFFFFFFFF and fails the test, as does any state above 21, so those go straight to
            // FinishFirstPair. This second table is read at offset 24876.
            c.V0 = memory.ReadU16(c.S2 + 44);
            c.V1 = c.V0 - 16;
            c.V0 = c.V1 < 6 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                FinishFirstPair();
                return;
            }

            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 24876);
            switch (c.V0)
            {
                // Builds a two-halfword parameter block at SP+72 (10 and 16 here, 8 and 8 in the
                // next case) and stores its address at SP+16, the stack slot after A0–A3, for
                // func_801CF64C. The V0 result goes to S5, which FinishFirstPair tests.
                case 2149386472:
                    c.A0 = c.S3;
                    c.A1 = c.S0;
                    c.A2 = c.S4;
                    c.A3 = c.S1;
                    c.V0 = 10;
                    memory.WriteU16(c.SP + 72, (ushort)c.V0);
                    c.V0 = 16;
                    memory.WriteU16(c.SP + 74, (ushort)c.V0);
                    c.V0 = c.SP + 72;
                    memory.WriteU32(c.SP + 16, c.V0);
                    c.RA = 2149386516;
                    func_801CF64C(c, m);
                    c.S5 = c.V0;
                    FinishFirstPair();
                    return;
                case 2149386524:
                    c.A0 = c.S3;
                    c.A1 = c.S0;
                    c.A2 = c.S4;
                    c.A3 = c.S1;
                    c.V0 = 8;
                    memory.WriteU16(c.SP + 72, (ushort)c.V0);
                    memory.WriteU16(c.SP + 74, (ushort)c.V0);
                    c.V0 = c.SP + 72;
                    memory.WriteU32(c.SP + 16, c.V0);
                    c.RA = 2149386564;
                    func_801CF64C(c, m);
                    c.S5 = c.V0;
                    FinishFirstPair();
                    return;
                // This case calls func_801CF968 with the same four register arguments but no stack
                // block.
                case 2149386572:
                    c.A0 = c.S3;
                    c.A1 = c.S0;
                    c.A2 = c.S4;
                    c.A3 = c.S1;
                    c.RA = 2149386592;
                    func_801CF968(c, m);
                    c.S5 = c.V0;
                    FinishFirstPair();
                    return;
                case 2149386596:
                    FinishFirstPair();
                    return;
                // The remaining matched values route into the second family's handlers.
                case 2149387600:
                    InitializeSecond();
                    return;
                case 2149387952:
                    StepSecondPair();
                    return;
                case 2149388300:
                    MoveSecondPair();
                    return;
                case 2149388468:
                    ReleaseSecond();
                    return;
                case 2149388552:
                    AnimateSecond();
                    return;
                case 2149389056:
                    UpdateSecond();
                    return;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Shared tail for the first pair. func_801CEEB4 receives the S3 record, the entity, the S0
        // group plus 4 bytes, and the list head. Its result becomes the fourth argument of
        // func_801CF08C, which works on the S4 record and the S1 group. func_801CFD70 then runs
        // with 3.
        void FinishFirstPair()
        {
            c.A0 = c.S3;
            c.A1 = c.S2;
            c.A3 = memory.ReadU32(c.S2 + 124);
            c.A2 = c.S0 + 4;
            c.RA = 2149386616;
            func_801CEEB4(c, m);
            c.A0 = c.S2;
            c.A1 = c.S4;
            c.A2 = c.S1;
            c.A3 = c.V0;
            c.RA = 2149386636;
            func_801CF08C(c, m);
            c.A0 = 3;
            c.RA = 2149386644;
            func_801CFD70(c, m);
            // A nonzero S5 sets +174, clears +170 and flips bit 0 of +168, so a 0/1 flag
            // alternates and the next call swaps the sub-record roles. When S5 is zero, only +174
            // is cleared.
            if (c.S5 == 0)
            {
                c.V0 = 1;
                memory.WriteU8(c.S2 + 174, (byte)0);
            }
            else
            {
                c.V0 = 1;
                c.V1 = memory.ReadU8(c.S2 + 168);
                memory.WriteU8(c.S2 + 174, (byte)c.V0);
                memory.WriteU8(c.S2 + 170, (byte)0);
                c.V1 = c.V1 ^ 1;
                memory.WriteU8(c.S2 + 168, (byte)c.V1);
            }

            UpdateFirst();
        }

        // When step +46 is zero, this only advances the step to 1. Otherwise it sets +171, clears
        // +86, and ORs 8 into +50 of every record in the list, leaving their other bits intact. An
        // empty list skips the loop.
        void ReleaseFirst()
        {
            c.V0 = memory.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.V0 = 1;
                AdvanceFirstStep();
                return;
            }

            c.V0 = 1;
            c.S0 = memory.ReadU32(c.S2 + 124);
            memory.WriteU8(c.S2 + 171, (byte)c.V0);
            if (c.S0 == 0)
            {
                memory.WriteU16(c.S2 + 86, (ushort)0);
                UpdateFirst();
                return;
            }

            memory.WriteU16(c.S2 + 86, (ushort)0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = memory.ReadU32(c.S0);
            }
            while (c.S0 != 0);
            UpdateFirst();
        }

        // Chooses roles from +168 in the same way as StepFirstPair, then branches on step +46.
        // Step 0 calls OpenFirst. Step 1 waits for the byte at S2-16 to become nonzero, then sets
        // +172 and advances. Step 2 calls SpawnFirstChild and step 3 calls SpawnFirstDebris. Any
        // other step only runs UpdateFirst.
        void AnimateFirst()
        {
            c.V0 = memory.ReadU8(c.S2 + 168);
            if (c.V0 != 0)
            {
                c.S3 = c.S2 + 376;
                c.S0 = c.S2 + 134;
                c.S4 = c.S2 + 188;
                c.S1 = c.S2 + 128;
            }
            else
            {
                c.S3 = c.S2 + 188;
                c.S0 = c.S2 + 128;
                c.S4 = c.S2 + 376;
                c.S1 = c.S2 + 134;
            }

            c.V1 = memory.ReadU16(c.S2 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = memory.ReadU8(c.S2 - 16);
                if (c.V0 == 0)
                {
                    c.V1 = 1;
                    UpdateFirst();
                    return;
                }

                c.V1 = 1;
                c.V0 = memory.ReadU16(c.S2 + 46);
                memory.WriteU8(c.S2 + 172, (byte)c.V1);
                IncrementFirstStep();
                return;
            }

            // This is a signed test that passes for steps 0 and 1, but step 1 was already handled
            // above, so only step 0 reaches OpenFirst. A0 is set to S0 + 2 first because OpenFirst
            // uses it as the argument of its first call.
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.A0 = c.S0 + 2;
                if (c.V1 == 0)
                {
                    OpenFirst();
                    return;
                }

                UpdateFirst();
                return;
            }

            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
                SpawnFirstChild();
                return;
            }

            c.V0 = 3;
            if (c.V1 != c.V0)
            {
                UpdateFirst();
                return;
            }

            SpawnFirstDebris();
        }

        // Makes five calls to the routine at a fixed address, each with a halfword pointer in A0
        // and two values in A1 and A2. The arguments are S0+2 with -1536 and 48, S0+4 with -1024
        // and 48, then S1, S1+2 and S1+4 with 1024/80, -768/56 and -1280/56.
        void OpenFirst()
        {
            c.A1 = 4294965760;
            c.A2 = 48;
            memory.WriteU8(c.S2 + 171, (byte)0);
            c.RA = 2149386888;
            Dispatcher.Call(c, m, 2149381600);
            c.S0 = c.S0 + 4;
            c.A0 = c.S0;
            c.A1 = 4294966272;
            c.A2 = 48;
            c.RA = 2149386908;
            Dispatcher.Call(c, m, 2149381600);
            c.A0 = c.S1;
            c.A1 = 1024;
            c.A2 = 80;
            c.RA = 2149386924;
            Dispatcher.Call(c, m, 2149381600);
            c.A0 = c.S1 + 2;
            c.A1 = 4294966528;
            c.A2 = 56;
            c.RA = 2149386940;
            Dispatcher.Call(c, m, 2149381600);
            c.A0 = c.S1 + 4;
            c.A1 = 4294966016;
            c.A2 = 56;
            c.RA = 2149386956;
            Dispatcher.Call(c, m, 2149381600);
            // Runs the same pair tail as FinishFirstPair. Because S0 was already advanced by 4,
            // func_801CEEB4 receives the same group pointer as it does there.
            c.A0 = c.S3;
            c.A1 = c.S2;
            c.A3 = memory.ReadU32(c.S2 + 124);
            c.A2 = c.S0;
            c.RA = 2149386976;
            func_801CEEB4(c, m);
            c.A0 = c.S2;
            c.A1 = c.S4;
            c.A2 = c.S1;
            c.A3 = c.V0;
            c.RA = 2149386996;
            func_801CF08C(c, m);
            c.A0 = 3;
            c.RA = 2149387004;
            func_801CFD70(c, m);
            // Passes the signed halfwords at +2 and +6 (the latter plus 24) to the routine at the
            // stored pointer, with A2 pointing to a result word at SP+24 and A3 = 0. Only bit 0 of
            // that word decides whether to continue. When the bit is clear, the step stays at 0
            // and the check repeats on the next call.
            c.A2 = c.SP + 24;
            c.A3 = 0;
            c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2);
            c.A1 = (uint)(short)memory.ReadU16(c.S2 + 6);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 24;
            c.RA = 2149387040;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 24);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                UpdateFirst();
                return;
            }

            // When bit 0 is set, this calls another stored-pointer routine with A0 = 1, plays
            // positional sound 1620 and advances the step from 0 to 1.
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 2149387080;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1620;
            c.RA = 2149387088;
            RNO0_PlaySfxPositional(c, m);
            AdvanceFirstStep();
        }

        // Clears +86 and calls RNO0_AllocEntity with A0 and with A1 = A0 + 6016. If a slot is
        // returned, it is created from this entity with A0 = 2, its +48 is set to 3 and its +36 is
        // copied from this entity. The step advances whether or not a slot came back.
        void SpawnFirstChild()
        {
            memory.WriteU16(c.S2 + 86, (ushort)0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149387144;
            RNO0_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149387168;
                RNO0_CreateEntityFromEntity(c, m);
                c.V0 = 3;
                memory.WriteU16(c.S1 + 48, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 36);
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
            }

            AdvanceFirstStep();
        }

        // AdvanceFirstStep reloads +46 into V0, whereas IncrementFirstStep expects V0 to already
        // hold the step, so AnimateFirst can enter it directly after its own read. For example,
        // step 2 becomes 3 and UpdateFirst then runs.
        void AdvanceFirstStep()
        {
            c.V0 = memory.ReadU16(c.S2 + 46);
            IncrementFirstStep();
        }

        void IncrementFirstStep()
        {
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S2 + 46, (ushort)c.V0);
            UpdateFirst();
        }

        // Walks the list at +124 and skips records whose +50 has bit 3 set. For each other record,
        // it allocates a new entity, creates it from the current entity, copies the record's +8
        // and +10 into the new entity's +2 and +6, and sets the new entity's +48 to 1. The
        // record's +50 is then set to exactly 8, even when no slot was free, replacing its other
        // bits. After the walk, this entity is destroyed.
        void SpawnFirstDebris()
        {
            c.S0 = memory.ReadU32(c.S2 + 124);
            if (c.S0 != 0)
            {
                c.S3 = 2148007936;
                c.S3 = c.S3 - 10152;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S3;
                    }
                    else
                    {
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 6016;
                        c.RA = 2149387260;
                        RNO0_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 2;
                        }
                        else
                        {
                            c.A0 = 2;
                            c.A1 = c.S1;
                            c.RA = 2149387280;
                            RNO0_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = memory.ReadU16(c.S0 + 8);
                            memory.WriteU16(c.S1 + 2, (ushort)c.V0);
                            c.V1 = memory.ReadU16(c.S0 + 10);
                            c.V0 = 1;
                            memory.WriteU16(c.S1 + 48, (ushort)c.V0);
                            memory.WriteU16(c.S1 + 6, (ushort)c.V1);
                        }

                        c.V0 = 8;
                        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }

                    c.S0 = memory.ReadU32(c.S0);
                }
                while (c.S0 != 0);
            }

            DestroyFirst();
        }

        // Calls DestroyEntity_rno0 on the entity itself and then restores registers; no Update
        // routine runs on this path.
        void DestroyFirst()
        {
            c.A0 = c.S2;
            c.RA = 2149387340;
            DestroyEntity_rno0(c, m);
            RestoreFirst();
        }

        // Copies the halfword at +20 to offset 20 of three embedded records: +188 (208), +376
        // (396) and +1316 (1336). When +171 is clear, it also calls func_801CEB40 with A1 = 34 and
        // A3 = +564, and A2 = 864 for states 16 and 17 or 816 otherwise. It then sets the +1316
        // record's +2 to this entity's +2 plus 1 when +20 is zero, or minus 1 otherwise, and sets
        // its +6 to this entity's +6 plus 6.
        void UpdateFirst()
        {
            c.V0 = memory.ReadU16(c.S2 + 20);
            c.V1 = memory.ReadU16(c.S2 + 20);
            c.A0 = memory.ReadU16(c.S2 + 20);
            c.A1 = memory.ReadU8(c.S2 + 171);
            memory.WriteU16(c.S2 + 208, (ushort)c.V0);
            memory.WriteU16(c.S2 + 396, (ushort)c.V1);
            if (c.A1 != 0)
            {
                memory.WriteU16(c.S2 + 1336, (ushort)c.A0);
            }
            else
            {
                memory.WriteU16(c.S2 + 1336, (ushort)c.A0);
                c.V0 = memory.ReadU16(c.S2 + 44);
                c.V0 = c.V0 - 16;
                // State minus 16 compared unsigned is below 2 only for states 16 and 17. State 21
                // gives 5 and picks 816, and state 3 wraps to a large value and also picks 816.
                c.V0 = c.V0 < 2 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.A2 = 816;
                }
                else
                {
                    c.A2 = 864;
                }

                c.A0 = c.S2;
                c.A1 = 34;
                c.A3 = c.S2 + 564;
                c.RA = 2149387424;
                func_801CEB40(c, m);
                c.V1 = memory.ReadU16(c.S2 + 2);
                c.V0 = memory.ReadU16(c.S2 + 20);
                c.S1 = c.S2 + 1316;
                // +1318 is stored twice; the adjusted value written below replaces this plain
                // copy.
                memory.WriteU16(c.S2 + 1318, (ushort)c.V1);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 1;
                }
                else
                {
                    c.V0 = c.V1 - 1;
                }

                memory.WriteU16(c.S2 + 1318, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 6);
                c.V0 = c.V0 + 6;
                memory.WriteU16(c.S1 + 6, (ushort)c.V0);
            }

            RestoreFirst();
        }

        // Reloads the registers saved at entry and releases the 112-byte frame; every local
        // first-family path ends here.
        void RestoreFirst()
        {
            c.RA = memory.ReadU32(c.SP + 104);
            c.S5 = memory.ReadU32(c.SP + 100);
            c.S4 = memory.ReadU32(c.SP + 96);
            c.S3 = memory.ReadU32(c.SP + 92);
            c.S2 = memory.ReadU32(c.SP + 88);
            c.S1 = memory.ReadU32(c.SP + 84);
            c.S0 = memory.ReadU32(c.SP + 80);
            c.SP = c.SP + 112;
        }

        // Sets up the entity for the second family, like InitializeFirst but with different
        // values. +86 becomes 13, byte +25 becomes 4 and +36 becomes 115. The two sub-records get
        // 16 and 17 at their offset 48. The stored-pointer call uses A1 = 4, and the byte table
        // starts 48 bytes further on.
        void InitializeSecond()
        {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3024;
            c.RA = 2149387616;
            RNO0_InitializeEntity(c, m);
            c.A0 = 65;
            c.A1 = c.S2;
            c.A2 = c.S2 + 188;
            c.V0 = 13;
            memory.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 4;
            memory.WriteU8(c.S2 + 25, (byte)c.V0);
            c.V0 = 115;
            memory.WriteU16(c.S2 + 36, (ushort)c.V0);
            c.RA = 2149387656;
            RNO0_CreateEntityFromEntity(c, m);
            c.A0 = 65;
            c.A1 = c.S2;
            c.A2 = c.S2 + 376;
            c.V0 = 16;
            memory.WriteU16(c.S2 + 236, (ushort)c.V0);
            c.RA = 2149387680;
            RNO0_CreateEntityFromEntity(c, m);
            c.A0 = 4;
            c.V0 = 17;
            memory.WriteU16(c.S2 + 424, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 4;
            c.RA = 2149387712;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A sign-extended result of -1 destroys the entity before any list setup.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                DestroySecond();
                return;
            }

            // Uses the same 52-byte record stride as InitializeFirst.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = unchecked(c.V0 + c.V1);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 13028;
            c.V0 = memory.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            memory.WriteU32(c.S2 + 100, c.A1);
            memory.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            // Unlike the first family, this loop runs until it reads a zero next pointer rather
            // than for a fixed count, and it is skipped when the computed head is zero. Each
            // record also gets +50 = 8, the bit that SpawnSecondDebris tests.
            if (c.S0 == 0)
            {
                memory.WriteU32(c.S2 + 52, c.V0);
            }
            else
            {
                memory.WriteU32(c.S2 + 52, c.V0);
                c.A2 = 19;
                c.A1 = 562;
                c.V1 = 8;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.S0 + 26, (ushort)c.A2);
                    memory.WriteU16(c.S0 + 14, (ushort)c.A1);
                    c.V0 = memory.ReadU8(c.A0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A0);
                    c.A0 = c.A0 + 1;
                    memory.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A0);
                    memory.WriteU16(c.S0 + 50, (ushort)c.V1);
                    memory.WriteU8(c.S0 + 49, (byte)c.V0);
                    c.S0 = memory.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }

                    c.A0 = c.A0 + 1;
                }

                c.A0 = c.A0 + 1;
            }

            // Only the first group is seeded, with +128 = 0 and +130 = 64; the state then becomes
            // 21.
            c.V0 = 64;
            memory.WriteU16(c.S2 + 130, (ushort)c.V0);
            c.V0 = 21;
            memory.WriteU16(c.S2 + 128, (ushort)0);
            memory.WriteU16(c.S2 + 44, (ushort)c.V0);
            UpdateSecond();
        }

        // This is the second family's counterpart of StepFirstPair and is reached from values
        // matched in that switch. Its halfword groups are +128 and +132, and +168 decides which
        // sub-record becomes S1/S3 and which becomes S5/S4. The state is compared directly instead
        // of through a table.
        void StepSecondPair()
        {
            c.V0 = memory.ReadU8(c.S2 + 168);
            if (c.V0 != 0)
            {
                c.S1 = c.S2 + 376;
                c.S3 = c.S2 + 132;
                c.S5 = c.S2 + 188;
                c.S4 = c.S2 + 128;
            }
            else
            {
                c.S1 = c.S2 + 188;
                c.S3 = c.S2 + 128;
                c.S5 = c.S2 + 376;
                c.S4 = c.S2 + 132;
            }

            // State 17 passes the block (10, 64) at SP+64 to func_801CF7D0, and state 16 passes
            // (8, 32). State 18 calls func_801CFB20. Other states go straight to FinishSecondPair.
            // A0 is set to S2 before the tail in every case.
            c.V1 = memory.ReadU16(c.S2 + 44);
            c.V0 = 17;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S1;
                c.A1 = c.S3;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.V0 = 10;
                memory.WriteU16(c.SP + 64, (ushort)c.V0);
                c.V0 = 64;
                memory.WriteU16(c.SP + 66, (ushort)c.V0);
                c.V0 = c.SP + 64;
                memory.WriteU32(c.SP + 16, c.V0);
                c.RA = 2149388104;
                func_801CF7D0(c, m);
                c.S0 = c.V0;
                c.A0 = c.S2;
                FinishSecondPair();
                return;
            }

            c.V0 = (int)c.V1 < 18 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.V0 = 16;
                c.A1 = c.S3;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S1;
                    c.A2 = c.S5;
                    c.A3 = c.S4;
                    c.V0 = 8;
                    memory.WriteU16(c.SP + 64, (ushort)c.V0);
                    c.V0 = 32;
                    memory.WriteU16(c.SP + 66, (ushort)c.V0);
                    c.V0 = c.SP + 64;
                    memory.WriteU32(c.SP + 16, c.V0);
                    c.RA = 2149388152;
                    func_801CF7D0(c, m);
                    c.S0 = c.V0;
                    c.A0 = c.S2;
                    FinishSecondPair();
                    return;
                }

                c.A0 = c.S2;
                FinishSecondPair();
                return;
            }

            c.V0 = 18;
            c.A1 = c.S3;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S1;
                c.A2 = c.S5;
                c.A3 = c.S4;
                c.RA = 2149388176;
                func_801CFB20(c, m);
                c.S0 = c.V0;
                c.A0 = c.S2;
                FinishSecondPair();
                return;
            }

            c.A0 = c.S2;
            FinishSecondPair();
        }

        // This tail chains func_801CF380 (S1 record, S3 group, list head) into func_801CF24C (S5
        // record, S4 group) and then calls func_801CFD70 with 2. A nonzero S0 sets +174, clears
        // +170 and flips bit 0 of +168, as in FinishFirstPair.
        void FinishSecondPair()
        {
            c.A1 = c.S1;
            c.A3 = memory.ReadU32(c.S2 + 124);
            c.A2 = c.S3;
            c.RA = 2149388200;
            func_801CF380(c, m);
            c.A0 = c.S2;
            c.A1 = c.S5;
            c.A2 = c.S4;
            c.A3 = c.V0;
            c.RA = 2149388220;
            func_801CF24C(c, m);
            c.A0 = 2;
            c.RA = 2149388228;
            func_801CFD70(c, m);
            if (c.S0 == 0)
            {
                c.V0 = 1;
                memory.WriteU8(c.S2 + 174, (byte)0);
            }
            else
            {
                c.V0 = 1;
                c.V1 = memory.ReadU8(c.S2 + 168);
                memory.WriteU8(c.S2 + 174, (byte)c.V0);
                memory.WriteU8(c.S2 + 170, (byte)0);
                c.V1 = c.V1 ^ 1;
                memory.WriteU8(c.S2 + 168, (byte)c.V1);
            }

            // Halves the signed halfword at +128, rounding toward zero, by adding the sign bit
            // before the arithmetic shift. -5 becomes -4 >> 1 = -2, and 5 becomes 2. The result
            // goes to +30.
            c.V0 = memory.ReadU16(c.S2 + 128);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S2 + 30, (ushort)c.V1);
            UpdateSecond();
        }

        // Clears +171 and picks roles from +168, then chains two calls over the two sub-records,
        // passing the first result as A3 of the second. In state 21 both calls are func_801CF24C;
        // otherwise both are func_801CF380. func_801CFD70 then runs with 2.
        void MoveSecondPair()
        {
            c.V0 = memory.ReadU8(c.S2 + 168);
            if (c.V0 != 0)
            {
                memory.WriteU8(c.S2 + 171, (byte)0);
                c.S1 = c.S2 + 376;
                c.S3 = c.S2 + 132;
                c.S5 = c.S2 + 188;
                c.S4 = c.S2 + 128;
            }
            else
            {
                memory.WriteU8(c.S2 + 171, (byte)0);
                c.S1 = c.S2 + 188;
                c.S3 = c.S2 + 128;
                c.S5 = c.S2 + 376;
                c.S4 = c.S2 + 132;
            }

            c.V0 = 21;
            c.V1 = memory.ReadU16(c.S2 + 44);
            c.S0 = memory.ReadU32(c.S2 + 124);
            c.A0 = c.S2;
            if (c.V1 != c.V0)
            {
                c.A1 = c.S1;
                c.A2 = c.S3;
                c.A3 = c.S0;
                c.RA = 2149388432;
                func_801CF380(c, m);
                c.A0 = c.S2;
                c.A1 = c.S5;
                c.A2 = c.S4;
                c.A3 = c.V0;
                c.RA = 2149388452;
                func_801CF380(c, m);
            }
            else
            {
                c.A1 = c.S1;
                c.A2 = c.S3;
                c.A3 = c.S0;
                c.RA = 2149388388;
                func_801CF24C(c, m);
                c.A0 = c.S2;
                c.A1 = c.S5;
                c.A2 = c.S4;
                c.A3 = c.V0;
                c.RA = 2149388408;
                func_801CF24C(c, m);
            }

            c.A0 = 2;
            c.RA = 2149388460;
            func_801CFD70(c, m);
            UpdateSecond();
        }

        // Works like ReleaseFirst, except that when the step is zero it stores step plus one
        // through StoreSecondStep.
        void ReleaseSecond()
        {
            c.V0 = memory.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.V0 = memory.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                StoreSecondStep();
                return;
            }

            c.V0 = 1;
            c.S0 = memory.ReadU32(c.S2 + 124);
            memory.WriteU8(c.S2 + 171, (byte)c.V0);
            if (c.S0 == 0)
            {
                memory.WriteU16(c.S2 + 86, (ushort)0);
                UpdateSecond();
                return;
            }

            memory.WriteU16(c.S2 + 86, (ushort)0);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = memory.ReadU32(c.S0);
            }
            while (c.S0 != 0);
            UpdateSecond();
        }

        // Uses the same step machine as AnimateFirst but without role selection. Step 1 watches
        // the byte at S2-580, and step 0 starts OpenSecond with S1 on the +188 record.
        void AnimateSecond()
        {
            c.V1 = memory.ReadU16(c.S2 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = memory.ReadU8(c.S2 - 580);
                if (c.V0 == 0)
                {
                    c.V1 = 1;
                    UpdateSecond();
                    return;
                }

                c.V1 = 1;
                c.V0 = memory.ReadU16(c.S2 + 46);
                memory.WriteU8(c.S2 + 172, (byte)c.V1);
                IncrementSecondStep();
                return;
            }

            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.S1 = c.S2 + 188;
                if (c.V1 == 0)
                {
                    OpenSecond();
                    return;
                }

                UpdateSecond();
                return;
            }

            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
                SpawnSecondChild();
                return;
            }

            c.V0 = 3;
            if (c.V1 != c.V0)
            {
                UpdateSecond();
                return;
            }

            SpawnSecondDebris();
        }

        // Runs exactly two passes: first over the +188 record with group +128, then over the +376
        // record with group +132. Each pass calls func_801CF24C when the record's halfword at +128
        // is zero and func_801CF380 otherwise. The list head is the A3 of the first pass, and each
        // pass's V0 becomes the A3 of the next.
        void OpenSecond()
        {
            c.S3 = c.S2 + 128;
            c.S0 = memory.ReadU32(c.S2 + 124);
            c.S4 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 128);
                c.A0 = c.S2;
                c.A1 = c.S1;
                c.A2 = c.S3;
                c.A3 = c.S0;
                if (c.V0 == 0)
                {
                    c.RA = 2149388688;
                    func_801CF24C(c, m);
                }
                else
                {
                    c.RA = 2149388664;
                    func_801CF380(c, m);
                }

                c.S0 = c.V0;
                c.S1 = c.S2 + 376;
                c.S4 = c.S4 + 1;
                c.V0 = (int)c.S4 < 2 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }

                c.S3 = c.S2 + 132;
            }

            c.S3 = c.S2 + 132;
            c.A0 = 2;
            c.RA = 2149388720;
            func_801CFD70(c, m);
            // Runs the same check as OpenFirst. A0 = 1619 is loaded before the test but is used as
            // the sound id only when bit 0 is set. In that case it also writes 1 to the byte at
            // S2-393 and advances the step.
            c.A2 = c.SP + 24;
            c.A3 = 0;
            c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2);
            c.A1 = (uint)(short)memory.ReadU16(c.S2 + 6);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 24;
            c.RA = 2149388756;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 24);
            c.V0 = c.V0 & 1;
            c.A0 = 1619;
            if (c.V0 == 0)
            {
                UpdateSecond();
                return;
            }

            c.V0 = 1;
            memory.WriteU8(c.S2 - 393, (byte)c.V0);
            c.RA = 2149388788;
            RNO0_PlaySfxPositional(c, m);
            c.V0 = memory.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            StoreSecondStep();
        }

        // Works like SpawnFirstChild, except that +171 is set to 1 before the step advances, so
        // UpdateSecond then takes its short branch.
        void SpawnSecondChild()
        {
            memory.WriteU16(c.S2 + 86, (ushort)0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149388848;
            RNO0_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149388872;
                RNO0_CreateEntityFromEntity(c, m);
                c.V0 = 3;
                memory.WriteU16(c.S1 + 48, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S2 + 36);
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
            }

            c.V0 = memory.ReadU16(c.S2 + 46);
            c.V1 = 1;
            memory.WriteU8(c.S2 + 171, (byte)c.V1);
            IncrementSecondStep();
        }

        // IncrementSecondStep adds one to the step already in V0, while StoreSecondStep writes V0
        // as it is. Callers that add the one themselves, ReleaseSecond and OpenSecond, go to
        // StoreSecondStep directly.
        void IncrementSecondStep()
        {
            c.V0 = c.V0 + 1;
            StoreSecondStep();
        }

        void StoreSecondStep()
        {
            memory.WriteU16(c.S2 + 46, (ushort)c.V0);
            UpdateSecond();
        }

        // Performs the same list walk as SpawnFirstDebris, then calls DestroySecond.
        void SpawnSecondDebris()
        {
            c.S0 = memory.ReadU32(c.S2 + 124);
            if (c.S0 != 0)
            {
                c.S3 = 2148007936;
                c.S3 = c.S3 - 10152;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S3;
                    }
                    else
                    {
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 6016;
                        c.RA = 2149388968;
                        RNO0_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 2;
                        }
                        else
                        {
                            c.A0 = 2;
                            c.A1 = c.S1;
                            c.RA = 2149388988;
                            RNO0_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = memory.ReadU16(c.S0 + 8);
                            memory.WriteU16(c.S1 + 2, (ushort)c.V0);
                            c.V1 = memory.ReadU16(c.S0 + 10);
                            c.V0 = 1;
                            memory.WriteU16(c.S1 + 48, (ushort)c.V0);
                            memory.WriteU16(c.S1 + 6, (ushort)c.V1);
                        }

                        c.V0 = 8;
                        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }

                    c.S0 = memory.ReadU32(c.S0);
                }
                while (c.S0 != 0);
            }

            DestroySecond();
        }

        void DestroySecond()
        {
            c.A0 = c.S2;
            c.RA = 2149389048;
            DestroyEntity_rno0(c, m);
            RestoreSecond();
        }

        // Copies +20 to offset 20 of the records at +188, +376 and +940. When +171 is clear, it
        // also copies +2 and +6 to S2-750 and S2-746, and to +942 and +946, with 13 subtracted
        // from the value written at +946.
        void UpdateSecond()
        {
            c.V0 = memory.ReadU16(c.S2 + 20);
            c.V1 = memory.ReadU16(c.S2 + 20);
            c.A0 = memory.ReadU16(c.S2 + 20);
            c.A1 = memory.ReadU8(c.S2 + 171);
            memory.WriteU16(c.S2 + 208, (ushort)c.V0);
            memory.WriteU16(c.S2 + 396, (ushort)c.V1);
            if (c.A1 != 0)
            {
                memory.WriteU16(c.S2 + 960, (ushort)c.A0);
            }
            else
            {
                memory.WriteU16(c.S2 + 960, (ushort)c.A0);
                c.V1 = memory.ReadU16(c.S2 + 2);
                c.A0 = memory.ReadU16(c.S2 + 6);
                c.V0 = memory.ReadU16(c.S2 + 6);
                c.A1 = memory.ReadU16(c.S2 + 2);
                c.V0 = c.V0 - 13;
                memory.WriteU16(c.S2 - 750, (ushort)c.V1);
                memory.WriteU16(c.S2 - 746, (ushort)c.A0);
                memory.WriteU16(c.S2 + 942, (ushort)c.A1);
                memory.WriteU16(c.S2 + 946, (ushort)c.V0);
            }

            RestoreSecond();
        }

        // Every local second-family path ends here, reloading RA and S0 to S5 from the slots at
        // SP+72 to SP+96 and moving SP up by 104.
        void RestoreSecond()
        {
            c.RA = memory.ReadU32(c.SP + 96);
            c.S5 = memory.ReadU32(c.SP + 92);
            c.S4 = memory.ReadU32(c.SP + 88);
            c.S3 = memory.ReadU32(c.SP + 84);
            c.S2 = memory.ReadU32(c.SP + 80);
            c.S1 = memory.ReadU32(c.SP + 76);
            c.S0 = memory.ReadU32(c.SP + 72);
            c.SP = c.SP + 104;
        }
    }
}
