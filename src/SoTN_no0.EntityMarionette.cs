/*
 * Runs one update of an entity whose record address arrives in A0 and keeps it in S2. The 16-bit
 * step at +44 chooses a handler through a table of code addresses, and most handlers branch again
 * on the 16-bit substep at +46, with +132 used as a countdown and +20 as the side value taken from
 * GetSideToPlayer_no0. Handlers read and write entity fields through PSMemory and call helpers
 * such as SetStep_no0, SetSubStep_no0, Random_no0 and GetDistanceToPlayerX_no0. Targets known only
 * by address go through Dispatcher.Call. Handlers that keep the entity meet in a shared tail that
 * sets +16, +18, +70 and +71 from the byte at +86. Blocks placed after that tail work on the
 * entity in S1 or on an index in S4, spawn child entities, and leave through their own restore
 * sequence or through Dispatcher.Call.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

public static partial class SoTN_no0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMarionette(CpuContext c, IMemory memory)
    {
        // The memory object must be a PSMemory; the cast throws InvalidCastException for any other
        // IMemory implementation.
        PSMemory p = (PSMemory)memory;
        // Lowers SP by 104. RA and S0–S6 are written to SP+72..SP+100, and SP+16 later holds the
        // output word of the probe calls in the substep-1 branch of L7. L39 reloads these exact
        // slots.
        c.SP = c.SP - 104;
        p.WriteU32(c.SP + 80, c.S2);
        // S2 keeps the entity address for the whole step machine, which leaves A0 free to carry
        // each helper's argument below.
        c.S2 = c.A0;
        p.WriteU32(c.SP + 100, c.RA);
        p.WriteU32(c.SP + 96, c.S6);
        p.WriteU32(c.SP + 92, c.S5);
        p.WriteU32(c.SP + 88, c.S4);
        p.WriteU32(c.SP + 84, c.S3);
        p.WriteU32(c.SP + 76, c.S1);
        p.WriteU32(c.SP + 72, c.S0);
        // Bit 0x100 of the 32-bit flags at +52 triggers the override below. The step at +44 is
        // read again after this block, so any change SetStep_no0 makes to it applies on this same
        // pass.
        c.V0 = p.ReadU32(c.S2 + 52);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S2 + 44);
            // Only steps 0–9 take the override; at step 10 or above the flag changes nothing here.
            c.V0 = (uint)((c.V0 < 10) ? 1 : 0);
            if (c.V0 != 0)
            {
                p.WriteU16(c.S2 + 60, 0);
                c.V0 = 0x80180000;
                // The halfword at 0x80180bbe plus one is copied into both +106 and +22; a stored
                // 0x40, for example, gives 0x41 in each. +60 is cleared first.
                c.V0 = p.ReadU16(c.V0 + 0xbbe);
                c.A0 = 0xa;
                c.V0 = c.V0 + 0x1;
                p.WriteU16(c.S2 + 106, (ushort)c.V0);
                p.WriteU16(c.S2 + 22, (ushort)c.V0);
                c.RA = 0x801d6768;
                SetStep_no0(c, memory);
                c.A0 = 0x726;
                c.RA = 0x801d6770;
                // Address 0x801cc658 is reached only through the dispatcher, with a 16-bit id in
                // A0 (0x726 here). The same target is called with 0x6aa, 0x725, 0x6c8, 0x62a and
                // 0x6ab elsewhere in this method.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801cc658);
            }
        }
        // Steps 11 and above bypass the jump table and go directly to the shared tail at L37.
        c.V1 = p.ReadU16(c.S2 + 44);
        c.V0 = (uint)((c.V1 < 11) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The step indexes a table of 32-bit code addresses at 0x801c16f0 (step × 4); step 3,
            // for example, reads the word at 0x801c16fc. The switch maps each known address onto a
            // label in this method.
            c.At = 0x801c0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 0x16f0);
            switch (c.V0)
            {
                case 0x801d679c:
                    goto L0;
                case 0x801d67c4:
                    goto L1;
                case 0x801d67e8:
                    goto L2;
                case 0x801d68e8:
                    goto L6;
                case 0x801d69fc:
                    goto L7;
                case 0x801d6c68:
                    goto L13;
                case 0x801d6e78:
                    goto L16;
                case 0x801d7034:
                    goto L23;
                case 0x801d7150:
                    goto L27;
                case 0x801d71d8:
                    goto L30;
                case 0x801d7528:
                    goto L37;
                case 0x801d76d0:
                    goto L40;
                case 0x801d76f4:
                    goto L41;
                case 0x801d7720:
                    goto L42;
                case 0x801d777c:
                    goto L43;
                case 0x801d77e8:
                    goto L45;
                case 0x801d7908:
                    goto L46;
                case 0x801d7a20:
                    goto L48;
                case 0x801d8398:
                    goto L51;
                case 0x801d853c:
                    goto L53;
                case 0x801d85c4:
                    goto L55;
            }
            // A table word that matches no case is run through the dispatcher as a call, and the
            // method returns without running the tail or the restore at L39.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
            return;
            // Handler: InitializeEntity_no0 runs with 0x80180ba8. Then +86 is set to 0x22, and +20
            // takes bit 0 of the halfword at +48, which is read after the initializer has run.
            L0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xba8;
            c.RA = 0x801d67ac;
            InitializeEntity_no0(c, memory);
            c.V0 = p.ReadU16(c.S2 + 48);
            c.V1 = 0x22;
            p.WriteU16(c.S2 + 86, (ushort)c.V1);
            c.V0 = c.V0 & 0x1;
            p.WriteU16(c.S2 + 20, (ushort)c.V0);
            goto L37;
            // Handler: stores 0x22 in +86, runs UnkCollisionFunc3_no0 with 0x80181ff0, then
            // measures the player distance. A distance under 128 is carried in V0 to L12, which
            // calls SetStep_no0(3).
            L1:
            c.V0 = 0x22;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1ff0;
            p.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.RA = 0x801d67d8;
            UnkCollisionFunc3_no0(c, memory);
            c.RA = 0x801d67e0;
            GetDistanceToPlayerX_no0(c, memory);
            // The comparison is signed, so 127 sets the flag and 128 does not.
            c.V0 = (uint)(((int)c.V0 < 128) ? 1 : 0);
            goto L12;
            // Handler with two phases keyed on the substep at +46. Substep 0 picks the address
            // kept in +128 from the value at +86. Every pass then feeds +128 to the call at
            // 0x801c7930.
            L2:
            c.V0 = p.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.A0 = 0x6aa;
                c.RA = 0x801d6800;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801cc658);
                // +86 is read sign-extended and chooses the address for +128: 0x19 gives
                // 0x8018204c, 8 gives 0x80182024 and 0x22 gives 0x80182074. Any other value leaves
                // +128 as it was. +8 and +12 are cleared on every branch.
                c.V1 = (uint)(short)p.ReadU16(c.S2 + 86);
                c.V0 = 0x19;
                p.WriteU32(c.S2 + 8, 0);
                if (c.V1 == c.V0)
                {
                    p.WriteU32(c.S2 + 12, 0);
                }
                else
                {
                    p.WriteU32(c.S2 + 12, 0);
                    c.V0 = (uint)(((int)c.V1 < 26) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 8;
                    }
                    else
                    {
                        c.V0 = 8;
                        if (c.V1 != c.V0)
                        {
                            goto L5;
                        }
                        goto L3;
                    }
                    c.V0 = 0x22;
                    if (c.V1 != c.V0)
                    {
                        goto L5;
                    }
                    goto L4;
                    L3:
                    c.V0 = 0x80180000;
                    c.V0 = c.V0 + 0x2024;
                    p.WriteU32(c.S2 + 128, c.V0);
                    goto L5;
                }
                c.V0 = 0x80180000;
                c.V0 = c.V0 + 0x204c;
                p.WriteU32(c.S2 + 128, c.V0);
                goto L5;
                L4:
                c.V0 = 0x80180000;
                c.V0 = c.V0 + 0x2074;
                p.WriteU32(c.S2 + 128, c.V0);
                // All branches meet here and advance the substep, so this setup runs only once
                // until the substep is reset.
                L5:
                c.V0 = p.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.A0 = p.ReadU32(c.S2 + 128);
            c.A1 = c.S2;
            c.RA = 0x801d688c;
            // 0x801c7930 takes an address in A0 and the entity in A1. A zero result picks a new
            // step from bit 0 of Random_no0: 8 when the bit is clear, 4 when it is set.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            if (c.V0 == 0)
            {
                c.RA = 0x801d689c;
                Random_no0(c, memory);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0)
                {
                    c.A0 = 0x8;
                }
                else
                {
                    c.A0 = 0x8;
                    c.A0 = 0x4;
                }
                c.RA = 0x801d68b4;
                SetStep_no0(c, memory);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d68c4;
            // func_us_801D6254 is called with 0x80181fe8 on every pass of this handler, and its
            // result is not tested here. Afterwards +12 grows by 0x800.
            func_us_801D6254(c, memory);
            c.V0 = p.ReadU32(c.S2 + 12);
            // +80 is read as a 32-bit word. When it equals 10, which is the halfword the substep-3
            // branch at L22 writes when +82 is zero, +12 is reset to 0xffff0000 instead of keeping
            // the 0x800 increase.
            c.V1 = p.ReadU32(c.S2 + 80);
            c.V0 = c.V0 + 0x800;
            p.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 0xa;
            if (c.V1 != c.V0)
            {
                c.V0 = 0xffff0000;
                goto L37;
            }
            c.V0 = 0xffff0000;
            p.WriteU32(c.S2 + 12, c.V0);
            goto L37;
            // Handler: on substep 0 it loads a countdown into +132 from the four halfwords at
            // 0x80182000 and advances the substep. The halfword is chosen by bits 0–1 of
            // Random_no0; a value of 2, for example, reads 0x80182004.
            L6:
            c.V0 = p.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.RA = 0x801d6900;
                Random_no0(c, memory);
                c.V0 = c.V0 & 0x3;
                c.V0 = c.V0 << 1;
                c.V1 = p.ReadU16(c.S2 + 46);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 0x2000);
                c.V1 = c.V1 + 0x1;
                p.WriteU16(c.S2 + 132, (ushort)c.V0);
                p.WriteU16(c.S2 + 46, (ushort)c.V1);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2008;
            c.A1 = c.S2;
            c.RA = 0x801d6934;
            // The low byte of the 0x801c7930 result decides whether to face the player again: zero
            // sets +20 to the inverted bit 0 of GetSideToPlayer_no0.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            c.V0 = c.V0 & 0xff;
            if (c.V0 == 0)
            {
                c.RA = 0x801d6948;
                GetSideToPlayer_no0(c, memory);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                p.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d6964;
            func_us_801D6254(c, memory);
            // Bit 2 of func_us_801D6254's result flips +20. This runs after the facing update, so
            // both can apply on one pass and the flip is the last word.
            c.V0 = c.V0 & 0x4;
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S2 + 20);
                c.V0 = c.V0 ^ 0x1;
                p.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            // +8 follows +20: 0x8000 when +20 is nonzero, 0xffff8000 when it is zero.
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 0x8000;
            }
            else
            {
                c.V0 = 0x8000;
                c.V0 = 0xffff8000;
            }
            p.WriteU32(c.S2 + 8, c.V0);
            // +12 grows by 0x400 and +132 counts down, and the new +12 is stored on both paths.
            // Only the low 16 bits of the decremented count are tested, so a count already at 0
            // wraps to 0xffff and keeps running.
            c.V0 = p.ReadU32(c.S2 + 12);
            c.V1 = p.ReadU16(c.S2 + 132);
            c.V0 = c.V0 + 0x400;
            c.V1 = c.V1 - 1;
            p.WriteU16(c.S2 + 132, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0)
            {
                p.WriteU32(c.S2 + 12, c.V0);
                goto L37;
            }
            p.WriteU32(c.S2 + 12, c.V0);
            // When the count reaches zero, the next step is 5 or 6 from bit 0 of Random_no0. A
            // player distance of 97 or more then overrides it with 5, so a distance of 120, for
            // example, always ends in step 5.
            c.RA = 0x801d69c0;
            Random_no0(c, memory);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.A0 = 0x5;
            }
            else
            {
                c.A0 = 0x5;
                c.A0 = 0x6;
            }
            c.RA = 0x801d69d8;
            SetStep_no0(c, memory);
            c.RA = 0x801d69e0;
            GetDistanceToPlayerX_no0(c, memory);
            c.V0 = (uint)(((int)c.V0 < 97) ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L37;
            }
            c.A0 = 0x5;
            c.RA = 0x801d69f4;
            SetStep_no0(c, memory);
            goto L37;
            // Handler with three substeps. Every pass first runs func_us_801D6254, keeps its
            // result in S1, and adds 0x1000 to +12. Substep 0 waits on bit 0 of that result,
            // substep 1 probes around the entity, and substep 2 continues at L11.
            L7:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d6a0c;
            func_us_801D6254(c, memory);
            c.V1 = p.ReadU32(c.S2 + 12);
            c.S1 = c.V0;
            c.V1 = c.V1 + 0x1000;
            p.WriteU32(c.S2 + 12, c.V1);
            c.V1 = p.ReadU16(c.S2 + 46);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S1 & 1;
                        goto L8;
                    }
                    c.V0 = c.S1 & 1;
                    goto L37;
                }
                c.V0 = 0x2;
                if (c.V1 != c.V0)
                {
                    goto L37;
                }
                goto L11;
                // Substep 0 stays until bit 0 of the func_us_801D6254 result is set, then stores
                // substep + 1 through L34.
                L8:
                if (c.V0 == 0)
                {
                    goto L37;
                }
                c.V0 = p.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 0x1;
                goto L34;
            }
            // Substep 1 calls the function whose address is stored at 0x8003c7bc up to three
            // times. Each call gets an x, a y, the output word at SP+16 and 0 in A3. The first
            // probe uses x from +2 and y from +6 plus 0x1c, both sign-extended to 16 bits.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.S5 = 0x80040000;
            c.S5 = c.S5 - 0x3844;
            c.A0 = (uint)(short)p.ReadU16(c.S2 + 2);
            c.S0 = p.ReadU16(c.S2 + 6);
            c.V0 = p.ReadU32(c.S5);
            c.S3 = c.A0;
            c.A1 = c.S0 + 0x1c;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801d6a9c;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
            // Bit 0x8000 in the first probe's output leads straight to the SetStep_no0(8) call
            // after this block.
            c.V0 = p.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                c.S1 = 0;
            }
            else
            {
                // Otherwise two more probes run: first at x+24, y+24, then at x−24, y+24. S3 keeps
                // x+24 and S4 keeps y+24. S1 records whether the x+24 probe reported bit 0, and if
                // it did, +20 is cleared.
                c.S1 = 0;
                c.A1 = c.S0 + 24;
                c.S4 = c.A1;
                c.A0 = c.S3 + 24;
                c.S3 = c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16;
                c.V0 = p.ReadU32(c.S5);
                c.A3 = 0;
                c.RA = 0x801d6ae4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
                c.V0 = p.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0)
                {
                    c.A0 = c.S3 - 48;
                }
                else
                {
                    c.A0 = c.S3 - 48;
                    c.V0 = p.ReadU16(c.S2 + 20);
                    if (c.V0 == 0)
                    {
                        c.S1 = 1;
                    }
                    else
                    {
                        c.S1 = 1;
                        c.V0 = p.ReadU16(c.S2 + 20);
                        c.V0 = c.V0 ^ 0x1;
                        p.WriteU16(c.S2 + 20, (ushort)c.V0);
                        c.A0 = c.S3 - 48;
                    }
                }
                // The third probe at x−24 gives three outcomes together with S1. If both side
                // probes set bit 0, the step becomes 8. If only this probe set it, L9 sets +20 to
                // 1. Otherwise control goes to L10 with S1 unchanged.
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S4 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x3844);
                c.A3 = 0;
                c.RA = 0x801d6b44;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
                c.V0 = p.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 & 0xff;
                    goto L10;
                }
                c.V0 = c.S1 & 0xff;
                if (c.V0 == 0)
                {
                    goto L9;
                }
            }
            // Step 8 is chosen when the first probe reported 0x8000 or when both side probes
            // reported bit 0.
            c.A0 = 0x8;
            c.RA = 0x801d6b68;
            SetStep_no0(c, memory);
            goto L37;
            L9:
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.S1 = 1;
            }
            else
            {
                c.S1 = 1;
                c.V0 = p.ReadU16(c.S2 + 20);
                c.V0 = c.V0 ^ 0x1;
                p.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            // Picks the next address for +128 from the words at 0x80182178, indexed by S1 plus bit
            // 0 of Random_no0. With S1 = 1 and a random 1, for example, it reads 0x80182180. +8 is
            // cleared, and +12 becomes 0xffff0000, or 0 when the halfword at +80 is nonzero.
            L10:
            c.RA = 0x801d6b98;
            Random_no0(c, memory);
            c.V1 = c.S1 & 0xff;
            c.V0 = c.V0 & 0x1;
            c.V1 = c.V1 << 2;
            c.V0 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.A0 = p.ReadU32(c.At + 0x2178);
            c.V1 = p.ReadU16(c.S2 + 80);
            c.V0 = 0xffff0000;
            p.WriteU32(c.S2 + 8, 0);
            p.WriteU32(c.S2 + 12, c.V0);
            if (c.V1 == 0)
            {
                p.WriteU32(c.S2 + 128, c.A0);
            }
            else
            {
                p.WriteU32(c.S2 + 128, c.A0);
                p.WriteU32(c.S2 + 12, 0);
            }
            // The substep advances to 2, 0x801cc658 is called with 0x6aa, and +132 is loaded with
            // 0x30 for the countdown in L11.
            c.V0 = p.ReadU16(c.S2 + 46);
            c.A0 = 0x6aa;
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S2 + 46, (ushort)c.V0);
            c.RA = 0x801d6be8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801cc658);
            c.V0 = 0x30;
            p.WriteU16(c.S2 + 132, (ushort)c.V0);
            goto L37;
            // Substep 2 waits while 0x801c7930 on +128 returns nonzero. After that, +132 counts
            // down only while the player is closer than 256, and at zero it calls SetStep_no0(3).
            // A distance under 96 also calls SetStep_no0(3) through L12.
            L11:
            c.A0 = p.ReadU32(c.S2 + 128);
            c.A1 = c.S2;
            c.RA = 0x801d6c00;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            if (c.V0 != 0)
            {
                goto L37;
            }
            c.RA = 0x801d6c10;
            GetDistanceToPlayerX_no0(c, memory);
            c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S2 + 132);
                c.V0 = c.V0 - 1;
                p.WriteU16(c.S2 + 132, (ushort)c.V0);
            }
            // +132 is tested sign-extended, so a count of 0 that is decremented to 0xffff reads as
            // −1 and does not trigger.
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 132);
            if (c.V0 == 0)
            {
                c.A0 = 0x3;
                c.RA = 0x801d6c44;
                SetStep_no0(c, memory);
            }
            c.RA = 0x801d6c4c;
            GetDistanceToPlayerX_no0(c, memory);
            c.V0 = (uint)(((int)c.V0 < 96) ? 1 : 0);
            // Shared by L1 and L11: V0 holds the result of a distance comparison, and a nonzero
            // value leads to SetStep_no0(3).
            L12:
            if (c.V0 == 0)
            {
                goto L37;
            }
            c.A0 = 0x3;
            c.RA = 0x801d6c60;
            SetStep_no0(c, memory);
            goto L37;
            // Handler keyed on the substep at +46. Substep 0 sets +8 and +12 from the player
            // distance, 1 waits on 0x801c7930 with 0x801820c4, 2 continues at L14, and 3 continues
            // at L22 through L17. Other values do nothing.
            L13:
            c.V1 = p.ReadU16(c.S2 + 46);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L37;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto L14;
                    }
                    c.V0 = 0x3;
                    goto L17;
                }
                c.RA = 0x801d6cac;
                GetSideToPlayer_no0(c, memory);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                p.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.RA = 0x801d6cbc;
                GetDistanceToPlayerX_no0(c, memory);
                // The distance is clamped, as a signed 16-bit value, to 32..160 in S3: 20 becomes
                // 32, 200 becomes 160, and 100 stays 100.
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                }
                else
                {
                    c.V0 = c.S3 << 16;
                    c.S3 = 0x20;
                    c.V0 = c.S3 << 16;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 161) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S3 << 16;
                }
                else
                {
                    c.V0 = c.S3 << 16;
                    c.S3 = 0xa0;
                    c.V0 = c.S3 << 16;
                }
                // (S3 << 16) >> 7 equals S3 × 512, and the result is negated. So +8 is −S3×512
                // when +20 is zero and +S3×512 otherwise; a distance of 100 gives ∓51200 (0xc800).
                // +12 becomes 0xfffe0000, and the substep advances through L33.
                c.V0 = (uint)((int)c.V0 >> 7);
                c.V1 = p.ReadU16(c.S2 + 20);
                c.V0 = 0 - c.V0;
                if (c.V1 == 0)
                {
                    p.WriteU32(c.S2 + 8, c.V0);
                }
                else
                {
                    p.WriteU32(c.S2 + 8, c.V0);
                    c.V0 = 0 - c.V0;
                    p.WriteU32(c.S2 + 8, c.V0);
                }
                c.V0 = p.ReadU16(c.S2 + 46);
                c.V1 = 0xfffe0000;
                p.WriteU32(c.S2 + 12, c.V1);
                goto L33;
            }
            // Substep 1: a zero result from 0x801c7930 with 0x801820c4 moves to substep 2 through
            // SetSubStep_no0. Bit 2 of func_us_801D6254's result clears +8. +132 is loaded with
            // 0x10 for the countdown in L14, and +12 grows by 0x800.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20c4;
            c.A1 = c.S2;
            c.RA = 0x801d6d30;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            if (c.V0 == 0)
            {
                c.A0 = 0x2;
                c.RA = 0x801d6d40;
                SetSubStep_no0(c, memory);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d6d50;
            func_us_801D6254(c, memory);
            c.V0 = c.V0 & 0x4;
            if (c.V0 == 0)
            {
                c.V1 = 0x10;
            }
            else
            {
                c.V1 = 0x10;
                p.WriteU32(c.S2 + 8, 0);
            }
            c.V0 = p.ReadU32(c.S2 + 12);
            p.WriteU16(c.S2 + 132, (ushort)c.V1);
            c.V0 = c.V0 + 0x800;
            p.WriteU32(c.S2 + 12, c.V0);
            goto L37;
            // Substep 2 of L13: the result of 0x801c7930 with 0x801820d8 is not tested.
            // func_us_801D6254's result is kept in S1, its bit 2 clears +8, and +12 grows by
            // 0x1000.
            L14:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20d8;
            c.A1 = c.S2;
            c.RA = 0x801d6d84;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d6d94;
            func_us_801D6254(c, memory);
            c.S1 = c.V0;
            c.V0 = c.S1 & 0x4;
            if (c.V0 != 0)
            {
                p.WriteU32(c.S2 + 8, 0);
            }
            c.V0 = p.ReadU32(c.S2 + 12);
            c.V0 = c.V0 + 0x1000;
            p.WriteU32(c.S2 + 12, c.V0);
            c.RA = 0x801d6dbc;
            GetDistanceToPlayerX_no0(c, memory);
            c.S3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.S3 << 16;
            }
            else
            {
                c.V0 = c.S3 << 16;
                c.S3 = 0x20;
                c.V0 = c.S3 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 161) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.S3 << 16;
            }
            else
            {
                c.V0 = c.S3 << 16;
                c.S3 = 0xa0;
                c.V0 = c.S3 << 16;
            }
            // With the same 32..160 clamp, +8 becomes S3 × 640 (×5, then ×128), negative when +20
            // is zero; a distance of 160 gives ∓102400.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V0 = p.ReadU16(c.S2 + 20);
            c.V1 = c.V1 << 7;
            if (c.V0 == 0)
            {
                p.WriteU32(c.S2 + 8, c.V1);
            }
            else
            {
                p.WriteU32(c.S2 + 8, c.V1);
                c.V0 = 0 - c.V1;
                p.WriteU32(c.S2 + 8, c.V0);
            }
            // +132 drives the exit. A count already at zero goes to L15 at once. Otherwise the
            // count goes down by one; on reaching zero, a clear bit 0 of Random_no0 sends the
            // entity to step 9, and a set bit goes to L15. At L15, a set bit 0 of S1 clears +8 and
            // +12 and sets substep 3 through L21.
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 132);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                p.WriteU16(c.S2 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = c.S1 & 0x1;
                    goto L15;
                }
                c.V0 = c.S1 & 0x1;
                c.RA = 0x801d6e48;
                Random_no0(c, memory);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0)
                {
                    c.V0 = c.S1 & 0x1;
                    goto L15;
                }
                c.V0 = c.S1 & 0x1;
                c.A0 = 0x9;
                c.RA = 0x801d6e5c;
                SetStep_no0(c, memory);
                goto L37;
            }
            c.V0 = c.S1 & 0x1;
            L15:
            if (c.V0 == 0)
            {
                c.A0 = 0x3;
                goto L37;
            }
            c.A0 = 0x3;
            goto L21;
            // Handler with substeps 0–3. Substep 0 faces the player and sets +8, 1 waits on
            // 0x801c7930 with 0x801820c4, 2 runs a countdown of 0x80 passes, and 3 continues at
            // L22.
            L16:
            c.V1 = p.ReadU16(c.S2 + 46);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                goto L19;
            }
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L37;
                }
                goto L18;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x3;
                goto L20;
            }
            c.V0 = 0x3;
            // Shared with L13: substep 3 goes to L22, and any higher value ends the pass.
            L17:
            if (c.V1 != c.V0)
            {
                goto L37;
            }
            goto L22;
            // Substep 0: +20 is set from GetSideToPlayer_no0, and +8 to 0xffff4000 when +20 is
            // zero or 0xc000 otherwise. +12 is cleared and the substep advances. A clear bit 0 of
            // Random_no0 then sets step 7 instead.
            L18:
            c.RA = 0x801d6ec4;
            GetSideToPlayer_no0(c, memory);
            c.V1 = 0xffff0000;
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            p.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S2 + 20);
            c.V1 = c.V1 | 0x4000;
            p.WriteU32(c.S2 + 12, 0);
            if (c.V0 == 0)
            {
                p.WriteU32(c.S2 + 8, c.V1);
            }
            else
            {
                p.WriteU32(c.S2 + 8, c.V1);
                c.V0 = 0xc000;
                p.WriteU32(c.S2 + 8, c.V0);
            }
            c.V0 = p.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S2 + 46, (ushort)c.V0);
            c.RA = 0x801d6f04;
            Random_no0(c, memory);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0)
            {
                goto L37;
            }
            c.A0 = 0x7;
            c.RA = 0x801d6f18;
            SetStep_no0(c, memory);
            goto L37;
            // Substep 1: bit 2 of func_us_801D6254 clears +8. Once 0x801c7930 with 0x801820c4
            // returns zero, the substep becomes 2, +8 is set to 0xfffee000 (when +20 is zero) or
            // 0x12000, and +132 to 0x80.
            L19:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d6f30;
            func_us_801D6254(c, memory);
            c.V0 = c.V0 & 0x4;
            if (c.V0 != 0)
            {
                p.WriteU32(c.S2 + 8, 0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20c4;
            c.A1 = c.S2;
            c.RA = 0x801d6f50;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            if (c.V0 != 0)
            {
                goto L37;
            }
            c.A0 = 0x2;
            c.RA = 0x801d6f60;
            SetSubStep_no0(c, memory);
            c.V0 = 0xfffe0000;
            c.V1 = p.ReadU16(c.S2 + 20);
            c.V0 = c.V0 | 0xe000;
            if (c.V1 == 0)
            {
                p.WriteU32(c.S2 + 8, c.V0);
            }
            else
            {
                p.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 0x10000;
                c.V0 = c.V0 | 0x2000;
                p.WriteU32(c.S2 + 8, c.V0);
            }
            c.V0 = 0x80;
            p.WriteU16(c.S2 + 132, (ushort)c.V0);
            goto L37;
            // Substep 2: bit 2 of func_us_801D6254, kept in V1 through the countdown, clears +8.
            // That bit, or +132 reaching zero, ends the substep through L21 with
            // SetSubStep_no0(3).
            L20:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20d8;
            c.A1 = c.S2;
            c.RA = 0x801d6f9c;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d6fac;
            func_us_801D6254(c, memory);
            c.V1 = c.V0 & 0x4;
            if (c.V1 != 0)
            {
                p.WriteU32(c.S2 + 8, 0);
            }
            c.V0 = p.ReadU16(c.S2 + 132);
            c.V0 = c.V0 - 1;
            p.WriteU16(c.S2 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.A0 = 0x3;
            }
            else
            {
                c.A0 = 0x3;
                if (c.V1 == 0)
                {
                    goto L37;
                }
            }
            // Clears +8 and +12 before SetSubStep_no0 runs with the value already in A0, which is
            // 3 on both paths that reach here.
            L21:
            p.WriteU32(c.S2 + 8, 0);
            p.WriteU32(c.S2 + 12, 0);
            c.RA = 0x801d6fec;
            SetSubStep_no0(c, memory);
            goto L37;
            // Substep 3 of L13 and L16 waits for 0x801c7930 with 0x801820e4 to return zero. Then a
            // set bit 0 of Random_no0 goes to step 4 through L29, and a clear one goes to step 5
            // and writes the halfword 10 to +80, the value L2 tests.
            L22:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20e4;
            c.A1 = c.S2;
            c.RA = 0x801d7004;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            if (c.V0 != 0)
            {
                goto L37;
            }
            c.RA = 0x801d7014;
            Random_no0(c, memory);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0)
            {
                goto L29;
            }
            c.A0 = 0x5;
            c.RA = 0x801d7028;
            SetStep_no0(c, memory);
            c.V0 = 0xa;
            p.WriteU16(c.S2 + 80, (ushort)c.V0);
            goto L37;
            // Handler: every pass runs func_us_801D6254 and adds 0x800 to +12. Substep 0 sets a
            // count of 0x80 at +132 and calls 0x801cc658 with 0x725. Substep 1 counts down.
            // Substeps 2 and 3 wait on 0x801c7930 with 0x801820b4 and then go to step 4 or step 6.
            L23:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d7044;
            func_us_801D6254(c, memory);
            c.V0 = p.ReadU32(c.S2 + 12);
            c.V1 = p.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 0x800;
            p.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 0x725;
                        goto L24;
                    }
                    c.A0 = 0x725;
                    goto L37;
                }
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x3;
                    goto L25;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0)
                {
                    goto L37;
                }
                goto L26;
                L24:
                c.V0 = 0x80;
                p.WriteU16(c.S2 + 132, (ushort)c.V0);
                c.RA = 0x801d70a0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801cc658);
                c.V0 = p.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 0x1;
                goto L34;
            }
            // Substep 1: +132 reaching zero gives substep 2, and a player closer than 0x40 gives
            // substep 3; both also write 5 to +80 and 0 to +82. Both checks run on the same pass,
            // so SetSubStep_no0(3) can follow SetSubStep_no0(2).
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20b4;
            c.A1 = c.S2;
            c.RA = 0x801d70bc;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            c.V0 = p.ReadU16(c.S2 + 132);
            c.V0 = c.V0 - 1;
            p.WriteU16(c.S2 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.A0 = 0x2;
                c.RA = 0x801d70e0;
                SetSubStep_no0(c, memory);
                c.V0 = 0x5;
                p.WriteU16(c.S2 + 80, (ushort)c.V0);
                p.WriteU16(c.S2 + 82, (ushort)0);
            }
            c.RA = 0x801d70f4;
            GetDistanceToPlayerX_no0(c, memory);
            c.V0 = (uint)(((int)c.V0 < 0x40) ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L37;
            }
            c.A0 = 0x3;
            c.RA = 0x801d7108;
            SetSubStep_no0(c, memory);
            c.V0 = 0x5;
            p.WriteU16(c.S2 + 80, (ushort)c.V0);
            p.WriteU16(c.S2 + 82, (ushort)0);
            goto L37;
            L25:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20b4;
            c.A1 = c.S2;
            goto L28;
            L26:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20b4;
            c.A1 = c.S2;
            c.RA = 0x801d7138;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            if (c.V0 != 0)
            {
                goto L37;
            }
            c.A0 = 0x6;
            c.RA = 0x801d7148;
            SetStep_no0(c, memory);
            goto L37;
            // Handler: shrinks +8 and +12 each by a twenty-fourth, truncated toward zero. It then
            // waits on 0x801c7930 with 0x801820a0 and goes to step 4 when that returns zero.
            L27:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1fe8;
            c.RA = 0x801d7160;
            func_us_801D6254(c, memory);
            c.V0 = 0x2aaa0000;
            c.A2 = p.ReadU32(c.S2 + 8);
            c.V0 = c.V0 | 0xaaab;
            // Multiplying by 0x2aaaaaab and keeping the high word gives value/6. The shift by 2
            // makes it value/24, and subtracting the sign word (−1 for negatives) rounds toward
            // zero. So +8 = 0x18000 (98304) loses 4096 and becomes 94208, and −98304 becomes
            // −94208.
            long productX = (long)(int)c.A2 * (long)(int)c.V0;
            c.LO = (uint)productX;
            c.HI = (uint)(productX >> 32);
            c.V1 = c.HI;
            c.A3 = p.ReadU32(c.S2 + 12);
            long productY = (long)(int)c.A3 * (long)(int)c.V0;
            c.LO = (uint)productY;
            c.HI = (uint)(productY >> 32);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x20a0;
            c.A1 = c.S2;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = (uint)((int)c.A2 >> 31);
            c.V1 = c.V1 - c.V0;
            c.A2 = c.A2 - c.V1;
            c.V1 = (uint)((int)c.A3 >> 31);
            p.WriteU32(c.S2 + 8, c.A2);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 - c.V1;
            c.A3 = c.A3 - c.V0;
            p.WriteU32(c.S2 + 12, c.A3);
            // Shared wait on 0x801c7930 with A0 already set: a nonzero result keeps the step, and
            // zero falls to L29 and SetStep_no0(4).
            L28:
            c.RA = 0x801d71c0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            if (c.V0 != 0)
            {
                goto L37;
            }
            L29:
            c.A0 = 0x4;
            c.RA = 0x801d71d0;
            SetStep_no0(c, memory);
            goto L37;
            // Handler with two substeps. Substep 0 builds a chain of records from a data table.
            // Substep 1 updates that chain, and once no record is marked, DestroyEntity_no0
            // removes the entity.
            L30:
            c.V1 = p.ReadU16(c.S2 + 46);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L37;
                }
                goto L35;
            }
            // The sign-extended +86 indexes word pointers at 0x801ba12c (0x801c0000 − 0x5ed4); +86
            // = 2, for example, reads the word at 0x801ba134. The halfword at 0x80180bbe is held
            // in S6 for the loop.
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 86);
            c.A0 = 0x4;
            c.V0 = c.V0 << 2;
            c.At = 0x801c0000;
            c.At = c.At + c.V0;
            c.S1 = p.ReadU32(c.At - 0x5ed4);
            c.S6 = 0x80180000;
            c.S6 = p.ReadU16(c.S6 + 0xbbe);
            c.A1 = (uint)(short)p.ReadU16(c.S1);
            c.V0 = 0x80040000;
            // The function stored at 0x8003c7b8 is called with 4 and twice the table's first
            // halfword. Its 16-bit result is sign-extended, and −1 sends the entity straight to
            // DestroyEntity_no0 at L36.
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = c.A1 << 1;
            c.RA = 0x801d7230;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L36;
            }
            // The result n becomes the record address n × 52 + 0x80086fec, computed as ((n×3)×4 +
            // n)×4; n = 3 gives 0x80087088. n goes into +100 and the address into +124, where
            // substep 1 finds it.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6fec;
            c.S0 = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.S2 + 90);
            c.S1 = c.S1 + 4;
            p.WriteU32(c.S2 + 100, c.A0);
            p.WriteU32(c.S2 + 124, c.S0);
            // Bits 0 and 1 of +90 each become 0 or 127 (b×128 − b), stored in S3 and S4. The loop
            // adds them to the table's bytes as S5 and S3.
            c.A0 = c.V0 & 0x1;
            c.V1 = c.A0 << 7;
            c.S3 = c.V1 - c.A0;
            c.V0 = c.V0 & 0x2;
            c.V0 = c.V0 >> 1;
            c.V1 = c.V0 << 7;
            c.S4 = c.V1 - c.V0;
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V1 = 0x800000;
            // Bit 0x800000 is OR-ed into the flags at +52 before the loop starts.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                p.WriteU32(c.S2 + 52, c.V0);
            }
            else
            {
                p.WriteU32(c.S2 + 52, c.V0);
                c.S5 = c.S3;
                c.S3 = c.S4;
                // Each pass fills one record from 22 bytes of the table at S1 and moves on, and
                // the loop ends on a zero link. Interrupts.Poll is called at the top of each pass,
                // as in every loop in this method.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, memory);
                    c.A0 = c.S0;
                    c.RA = 0x801d72b0;
                    UnkPolyFunc2_no0(c, memory);
                    // The first word of the record points to a second block. Its +0x14 gets the
                    // entity x from +2, minus the next table halfword when +20 is nonzero and plus
                    // it when +20 is zero.
                    c.V0 = p.ReadU32(c.S0);
                    c.V1 = p.ReadU16(c.S2 + 2);
                    p.WriteU16(c.V0 + 0x14, (ushort)c.V1);
                    c.V0 = p.ReadU16(c.S2 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU32(c.S0);
                        c.A0 = p.ReadU16(c.S1);
                        c.V1 = p.ReadU16(c.V0 + 0x14);
                        c.S1 = c.S1 + 2;
                        c.V1 = c.V1 - c.A0;
                    }
                    else
                    {
                        c.V0 = p.ReadU32(c.S0);
                        c.A0 = p.ReadU16(c.S1);
                        c.V1 = p.ReadU16(c.V0 + 0x14);
                        c.S1 = c.S1 + 2;
                        c.V1 = c.V1 + c.A0;
                    }
                    p.WriteU16(c.V0 + 0x14, (ushort)c.V1);
                    c.A0 = p.ReadU16(c.S1);
                    c.S1 = c.S1 + 2;
                    // +0xa of that block gets the entity y from +6 plus the next table halfword,
                    // and +0x1c gets the halfword after that.
                    c.V0 = p.ReadU16(c.S2 + 6);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = c.V0 + c.A0;
                    p.WriteU16(c.V1 + 0xa, (ushort)c.V0);
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU16(c.S1);
                    p.WriteU16(c.V1 + 0x1c, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2 + 20);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 2;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2;
                        // Half of the signed +0x1c value is subtracted from +0x14 when +20 is
                        // nonzero and added when +20 is zero. Adding the sign bit before the shift
                        // rounds toward zero, so +0x1c = −5 gives −2.
                        c.A0 = p.ReadU32(c.S0);
                        c.V0 = p.ReadU16(c.A0 + 0x1c);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = p.ReadU16(c.A0 + 0x14);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 - c.V1;
                        goto L31;
                    }
                    c.A0 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU16(c.A0 + 0x1c);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = p.ReadU16(c.A0 + 0x14);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    L31:
                    p.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                    // +0x1e is loaded from the table, and half of it, rounded toward zero, is
                    // added to +0xa. The table pointer then moves 6 bytes, past this entry and the
                    // next four bytes.
                    c.V1 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU16(c.S1);
                    p.WriteU16(c.V1 + 0x1e, (ushort)c.V0);
                    c.A0 = p.ReadU32(c.S0);
                    c.V0 = p.ReadU16(c.A0 + 0x1e);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = p.ReadU16(c.A0 + 0xa);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    p.WriteU16(c.A0 + 0xa, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2 + 20);
                    // Three table bytes plus the 0/127 offsets fill byte pairs of the record: the
                    // first byte gets S5, the second S3, the third S5. When +20 is nonzero the
                    // first goes to +48/+24 and the third to +36/+12; when +20 is zero the two
                    // swap. The second always goes to +25/+13.
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 6;
                    }
                    else
                    {
                        c.S1 = c.S1 + 6;
                        c.V0 = p.ReadU8(c.S1);
                        c.S1 = c.S1 + 2;
                        c.V0 = c.S5 + c.V0;
                        p.WriteU8(c.S0 + 48, (byte)c.V0);
                        p.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = p.ReadU8(c.S1);
                        c.S1 = c.S1 + 2;
                        c.V0 = c.S3 + c.V0;
                        p.WriteU8(c.S0 + 25, (byte)c.V0);
                        p.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = p.ReadU8(c.S1);
                        c.S1 = c.S1 + 2;
                        c.V0 = c.S5 + c.V0;
                        p.WriteU8(c.S0 + 36, (byte)c.V0);
                        p.WriteU8(c.S0 + 12, (byte)c.V0);
                        goto L32;
                    }
                    c.V0 = p.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.S5 + c.V0;
                    p.WriteU8(c.S0 + 36, (byte)c.V0);
                    p.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = p.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.S3 + c.V0;
                    p.WriteU8(c.S0 + 25, (byte)c.V0);
                    p.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = p.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.S5 + c.V0;
                    p.WriteU8(c.S0 + 48, (byte)c.V0);
                    p.WriteU8(c.S0 + 24, (byte)c.V0);
                    L32:
                    c.V0 = p.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.S3 + c.V0;
                    p.WriteU8(c.S0 + 49, (byte)c.V0);
                    p.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V0 = 0x12;
                    p.WriteU16(c.S0 + 26, (ushort)c.V0);
                    p.WriteU16(c.S0 + 14, (ushort)c.S6);
                    c.V1 = p.ReadU16(c.S2 + 36);
                    c.V0 = 0x2;
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V1 = c.V1 + 0x2;
                    p.WriteU16(c.S0 + 38, (ushort)c.V1);
                    // The next record is the word found at the address held in this record's first
                    // word; a zero link ends the loop.
                    c.S0 = p.ReadU32(c.S0);
                    c.S0 = p.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 2;
                }
                c.S1 = c.S1 + 2;
            }
            // After the chain is built, +86 is cleared and the substep advances to 1 through L33
            // and L34.
            c.V0 = p.ReadU16(c.S2 + 46);
            p.WriteU16(c.S2 + 86, (ushort)0);
            // Shared exit: the substep in V0 is incremented here and stored at L34. L7 and L23
            // jump to L34 with a value they have already incremented.
            L33:
            c.V0 = c.V0 + 0x1;
            L34:
            p.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L37;
            // Substep 1 walks the chain from +124. Each record whose byte +43 has bit 3 set is
            // passed to func_us_801D6474 and sets S1. If any record did, the entity stays;
            // otherwise, and also when +124 is zero, control falls into DestroyEntity_no0.
            L35:
            c.S0 = p.ReadU32(c.S2 + 124);
            if (c.S0 == 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, memory);
                    c.V0 = p.ReadU8(c.S0 + 43);
                    c.V0 = c.V0 & 0x8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801d74f0;
                        func_us_801D6474(c, memory);
                        c.S1 = 1;
                    }
                    c.S0 = p.ReadU32(c.S0);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = c.S1 & 0xff;
            if (c.V0 != 0)
            {
                goto L37;
            }
            // DestroyEntity_no0 gets the entity, and the method leaves through L39, skipping the
            // tail that writes +16, +18, +70 and +71.
            L36:
            c.A0 = c.S2;
            c.RA = 0x801d7520;
            DestroyEntity_no0(c, memory);
            goto L39;
        }
        // Shared tail for every handler that keeps the entity: the byte at +86 is zeroed when it
        // lies in 8–13, 25–31 or 34–37. Unsigned wraparound lets each range test use a single
        // comparison.
        L37:
        c.S1 = p.ReadU8(c.S2 + 86);
        c.V0 = c.S1 - 8;
        c.V0 = (uint)((c.V0 < 6) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.S1 - 0x19;
        }
        else
        {
            c.V0 = c.S1 - 0x19;
            c.S1 = 0;
            c.V0 = c.S1 - 0x19;
        }
        c.V0 = c.V0 & 0xff;
        c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.S1 - 0x22;
        }
        else
        {
            c.V0 = c.S1 - 0x22;
            c.S1 = 0;
            c.V0 = c.S1 - 0x22;
        }
        c.V0 = c.V0 & 0xff;
        c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0xff;
        }
        else
        {
            c.V0 = c.S1 & 0xff;
            c.S1 = 0;
            c.V0 = c.S1 & 0xff;
        }
        // A nonzero byte writes +16 = 1, +18 = 5, +70 = 3, +71 = 0x12. Zero writes +16 = 1, +18 =
        // 0x10, +70 = 3, +71 = 0xb. So +86 = 0x22 (34) falls in 34–37 and takes the second set,
        // while +86 = 20 takes the first.
        if (c.V0 != 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            p.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.V0 = 0x10;
            p.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = 0x3;
            p.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 0xb;
            goto L38;
        }
        p.WriteU16(c.S2 + 16, (ushort)c.V0);
        c.V0 = 0x5;
        p.WriteU16(c.S2 + 18, (ushort)c.V0);
        c.V0 = 0x3;
        p.WriteU8(c.S2 + 70, (byte)c.V0);
        c.V0 = 0x12;
        L38:
        p.WriteU8(c.S2 + 71, (byte)c.V0);
        // Reloads RA and S0–S6 from the slots the entry code filled and raises SP by the same 104
        // bytes.
        L39:
        c.RA = p.ReadU32(c.SP + 100);
        c.S6 = p.ReadU32(c.SP + 96);
        c.S5 = p.ReadU32(c.SP + 92);
        c.S4 = p.ReadU32(c.SP + 88);
        c.S3 = p.ReadU32(c.SP + 84);
        c.S2 = p.ReadU32(c.SP + 80);
        c.S1 = p.ReadU32(c.SP + 76);
        c.S0 = p.ReadU32(c.SP + 72);
        c.SP = c.SP + 104;
        return;
        // The blocks from here on use S1 as the entity and finish at L50. This one runs
        // InitializeEntity_no0 with 0x80180bb4, then sets byte +124 to 0x50 and clears bytes +128
        // and +132.
        L40:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xbb4;
        c.RA = 0x801d76e0;
        InitializeEntity_no0(c, memory);
        c.V0 = 0x50;
        p.WriteU8(c.S1 + 124, (byte)c.V0);
        p.WriteU8(c.S1 + 128, (byte)0);
        p.WriteU8(c.S1 + 132, (byte)0);
        goto L50;
        // UnkCollisionFunc3_no0 runs with 0x80182254. A nonzero result adds one to the step at +44
        // directly, without SetStep_no0.
        L41:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2254;
        c.RA = 0x801d7704;
        UnkCollisionFunc3_no0(c, memory);
        if (c.V0 == 0)
        {
            goto L50;
        }
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L50;
        // Faces the player, copies the side value into byte +128, and runs 0x801c7930 with
        // 0x80182194. It sets +8 to ±0x8000 from +128 and, at a distance under 76, writes step 3
        // to +44 directly. SlingerAttackCheck then runs at L44.
        L42:
        c.RA = 0x801d7728;
        GetSideToPlayer_no0(c, memory);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2194;
        c.V0 = c.V0 & 0x1;
        c.V0 = c.V0 ^ 0x1;
        p.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S1 + 20);
        c.A1 = c.S1;
        p.WriteU8(c.S1 + 128, (byte)c.V0);
        c.RA = 0x801d774c;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
        c.V0 = p.ReadU8(c.S1 + 128);
        if (c.V0 != 0)
        {
            c.V0 = 0x8000;
        }
        else
        {
            c.V0 = 0x8000;
            c.V0 = 0xffff8000;
        }
        p.WriteU32(c.S1 + 8, c.V0);
        c.RA = 0x801d7768;
        GetDistanceToPlayerX_no0(c, memory);
        c.V0 = (uint)(((int)c.V0 < 76) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0x3;
            goto L44;
        }
        c.V0 = 0x3;
        p.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L44;
        // Like L42, but +128 is the inverse of +20, so the sign of +8 is reversed. 0x801c7930 runs
        // with 0x801821a4, and a distance of 93 or more writes step 2 to +44.
        L43:
        c.RA = 0x801d7784;
        GetSideToPlayer_no0(c, memory);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x21a4;
        c.V0 = c.V0 & 0x1;
        c.V0 = c.V0 ^ 0x1;
        p.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S1 + 20);
        c.A1 = c.S1;
        c.V0 = c.V0 ^ 0x1;
        p.WriteU8(c.S1 + 128, (byte)c.V0);
        c.RA = 0x801d77ac;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
        c.V0 = p.ReadU8(c.S1 + 128);
        if (c.V0 != 0)
        {
            c.V0 = 0x8000;
        }
        else
        {
            c.V0 = 0x8000;
            c.V0 = 0xffff8000;
        }
        p.WriteU32(c.S1 + 8, c.V0);
        c.RA = 0x801d77c8;
        GetDistanceToPlayerX_no0(c, memory);
        c.V0 = (uint)(((int)c.V0 < 93) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0x2;
        }
        else
        {
            c.V0 = 0x2;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
        }
        // SlingerAttackCheck runs with the entity in A0 after either side handler.
        L44:
        c.A0 = c.S1;
        c.RA = 0x801d77e0;
        SlingerAttackCheck(c, memory);
        goto L50;
        // Runs 0x801c7930 with 0x801821b4. A zero low byte sets step 3 and increments the byte
        // counter at +132. The counter then selects the next byte for +124 from 0x8018224c, four
        // bytes per row, with the row chosen by bit 0 of +48; +48 = 1 and a counter of 6, for
        // example, read 0x80182252.
        L45:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x21b4;
        c.A1 = c.S1;
        c.RA = 0x801d77f8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
        c.V1 = c.V0;
        c.V0 = c.V1 & 0xff;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 & 0x80;
        }
        else
        {
            c.V0 = c.V1 & 0x80;
            c.A0 = 0x3;
            c.RA = 0x801d7810;
            SetStep_no0(c, memory);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x224c;
            c.V1 = p.ReadU8(c.S1 + 132);
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V1 = c.V1 + 0x1;
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            p.WriteU8(c.S1 + 132, (byte)c.V1);
            c.V1 = c.V1 & 0x3;
            c.V0 = c.V0 + c.V1;
            c.V0 = p.ReadU8(c.V0);
            p.WriteU8(c.S1 + 124, (byte)c.V0);
            goto L50;
        }
        // Otherwise bit 7 of the result can spawn a child. This needs +86 = 10 (sign-extended), x
        // at +2 in −16..272 (x+16 as unsigned 16-bit below 0x121), and y at +6 below 0xf1
        // unsigned.
        if (c.V0 == 0)
        {
            c.V0 = 0xa;
            goto L50;
        }
        c.V0 = 0xa;
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 86);
        if (c.V1 != c.V0)
        {
            goto L50;
        }
        c.V0 = p.ReadU16(c.S1 + 2);
        c.V0 = c.V0 + 0x10;
        c.V0 = c.V0 & 0xffff;
        c.V0 = (uint)((c.V0 < 0x121) ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L50;
        }
        c.V0 = p.ReadU16(c.S1 + 6);
        c.V0 = (uint)((c.V0 < 0xf1) ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L50;
        }
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x56a8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801d78a0;
        // AllocEntity_no0 gets the range 0x8007a958..0x8007c0d8, and a zero result skips the
        // spawn. After 0x801cc658 runs with 0x6c8, the child is made with id 0x3b. Its x moves by
        // 8 (−8 when +20 is nonzero), its y drops by 16, and it copies +20.
        AllocEntity_no0(c, memory);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            goto L50;
        }
        c.A0 = 0x6c8;
        c.RA = 0x801d78b4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801cc658);
        c.A0 = 0x3b;
        c.A1 = c.S0;
        c.RA = 0x801d78c0;
        CreateEntityFromCurrentEntity_no0(c, memory);
        c.V0 = p.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        }
        else
        {
            c.V0 = p.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        p.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 0x10;
        p.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 20);
        p.WriteU16(c.S0 + 20, (ushort)c.V0);
        goto L50;
        // Substep 0 waits for bit 0 of 0x801c7930 with 0x801821c4 to clear. It then sets +8 to
        // ±0x20000 from byte +128, flipped when bits 0–1 of Random_no0 are both zero (one value in
        // four). It also sets +12 to 0xfffd0000, clears +80 and +82, and advances the substep.
        L46:
        c.V1 = p.ReadU16(c.S1 + 46);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L50;
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 != c.V0)
                {
                    goto L50;
                }
                goto L47;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x21c4;
            c.A1 = c.S1;
            c.RA = 0x801d7954;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0)
            {
                goto L50;
            }
            c.S0 = p.ReadU8(c.S1 + 128);
            c.RA = 0x801d796c;
            Random_no0(c, memory);
            c.V0 = c.V0 & 0x3;
            if (c.V0 != 0)
            {
                c.V0 = c.S0 & 0xff;
            }
            else
            {
                c.V0 = c.S0 & 0xff;
                c.S0 = c.S0 ^ 0x1;
                c.V0 = c.S0 & 0xff;
            }
            if (c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0x20000;
                c.V0 = 0xfffe0000;
            }
            p.WriteU32(c.S1 + 8, c.V0);
            c.V1 = p.ReadU16(c.S1 + 46);
            c.V0 = 0xfffd0000;
            p.WriteU32(c.S1 + 12, c.V0);
            p.WriteU16(c.S1 + 80, (ushort)0);
            p.WriteU16(c.S1 + 82, (ushort)0);
            c.V1 = c.V1 + 0x1;
            p.WriteU16(c.S1 + 46, (ushort)c.V1);
            goto L50;
        }
        // Substep 1: a nonzero result from UnkCollisionFunc3_no0 with 0x80182254 advances to
        // substep 2. CheckFieldCollision_no0 runs with 0x8018225c and 2 on every pass of this
        // substep.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2254;
        c.RA = 0x801d79c0;
        UnkCollisionFunc3_no0(c, memory);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x225c;
        c.A1 = 0x2;
        c.RA = 0x801d79e8;
        CheckFieldCollision_no0(c, memory);
        goto L50;
        // Substep 2: once bit 0 of 0x801c7930 with 0x801821d0 is set, the substep is reset to 0
        // and the step becomes 3.
        L47:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x21d0;
        c.A1 = c.S1;
        c.RA = 0x801d7a00;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801c7930);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0)
        {
            goto L50;
        }
        p.WriteU16(c.S1 + 46, (ushort)0);
        c.A0 = 0x3;
        c.RA = 0x801d7a18;
        SetStep_no0(c, memory);
        goto L50;
        // Calls 0x801cc658 with 0x62a, then spawns up to seven children with id 0x3c, each from
        // AllocEntity_no0 over 0x8007d858..0x8007efd8. A zero result stops the loop early. The
        // entity then removes itself with DestroyEntity_no0.
        L48:
        c.A0 = 0x62a;
        c.RA = 0x801d7a28;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801cc658);
        c.S2 = 0;
        c.S3 = 0x80180000;
        c.S3 = c.S3 + 0x222c;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, memory);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27a8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801d7a44;
            AllocEntity_no0(c, memory);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x3c;
                break;
            }
            c.A0 = 0x3c;
            c.A1 = c.S0;
            c.RA = 0x801d7a58;
            CreateEntityFromCurrentEntity_no0(c, memory);
            // Child i (counted in S2) gets +48 = i and +20 from the parent. Byte +136 comes from
            // 0x801821ec + i. Its x offset comes from the halfword at 0x8018222c + 2i, subtracted
            // when the parent's +20 is nonzero, and its y offset from 0x8018223c + 2i. +8 and +12
            // come from the words at 0x801821f4 + 4i and 0x80182210 + 4i; i = 2, for example,
            // reads 0x80182230 and 0x801821fc.
            c.V1 = p.ReadU16(c.S1 + 20);
            c.V0 = c.S2 & 0xff;
            p.WriteU16(c.S0 + 48, (ushort)c.V0);
            p.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = c.S2 & 0xff;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU8(c.At + 0x21ec);
            p.WriteU8(c.S0 + 136, (byte)c.V0);
            c.V0 = p.ReadU16(c.S1 + 20);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S3;
                c.V1 = p.ReadU16(c.S0 + 2);
                c.V0 = p.ReadU16(c.V0);
                c.V1 = c.V1 - c.V0;
                goto L49;
            }
            c.V0 = c.V0 + c.S3;
            c.V1 = p.ReadU16(c.S0 + 2);
            c.V0 = p.ReadU16(c.V0);
            c.V1 = c.V1 + c.V0;
            L49:
            p.WriteU16(c.S0 + 2, (ushort)c.V1);
            c.A0 = c.S2 & 0xff;
            c.V1 = c.A0 << 1;
            c.V0 = p.ReadU16(c.S0 + 6);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = p.ReadU16(c.At + 0x223c);
            c.A0 = c.A0 << 2;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = p.ReadU32(c.At + 0x21f4);
            p.WriteU32(c.S0 + 8, c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = p.ReadU32(c.At + 0x2210);
            c.S2 = c.S2 + 1;
            p.WriteU32(c.S0 + 12, c.V0);
            c.V0 = c.S2 & 0xff;
            c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
        } while (c.V0 != 0);
        c.A0 = c.S1;
        c.RA = 0x801d7b20;
        DestroyEntity_no0(c, memory);
        // Exit for the blocks above: reloads RA and S0–S3 from SP+16..SP+32 and raises SP by 40.
        L50:
        c.RA = p.ReadU32(c.SP + 32);
        c.S3 = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
        // Setup block keyed on S4. With S4 = 0 it first fills the eleven records right after the
        // entity (stride 0xbc) with id 0x3d. Each gets +48 = 1..11 and the parent's +20.
        L51:
        if (c.S4 != 0)
        {
            c.V0 = 0x3;
        }
        else
        {
            c.V0 = 0x3;
            c.S3 = c.S2 + 0xbc;
            c.S0 = 0x1;
            c.S1 = c.S2 + 0xd0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, memory);
                c.A0 = 0x3d;
                c.A1 = c.S3;
                c.RA = 0x801d83b8;
                CreateEntityFromCurrentEntity_no0(c, memory);
                p.WriteU16(c.S1 + 28, (ushort)c.S0);
                c.S0 = c.S0 + 0x1;
                c.V0 = p.ReadU16(c.S2 + 20);
                c.S3 = c.S3 + 0xbc;
                p.WriteU16(c.S1, (ushort)c.V0);
                c.V0 = (uint)(((int)c.S0 < 12) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 0xbc;
            } while (true);
            c.S1 = c.S1 + 0xbc;
            c.V0 = 0x3;
        }
        // Byte +25 becomes 3 on all paths, then InitializeEntity_no0 runs with 0x80180af4. S4 = 11
        // clears bit 0x04000000 of +52. +86 becomes 1 for S4 = 0, 2 for S4 = 11, and 9 otherwise.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xaf4;
        p.WriteU8(c.S2 + 25, (byte)c.V0);
        c.RA = 0x801d83ec;
        InitializeEntity_no0(c, memory);
        c.A0 = 0xb;
        if (c.S4 != c.A0)
        {
            c.V1 = 0xfbff0000;
        }
        else
        {
            c.V1 = 0xfbff0000;
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V1 = c.V1 | 0xffff;
            c.V0 = c.V0 & c.V1;
            p.WriteU32(c.S2 + 52, c.V0);
        }
        if (c.S4 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.S4 != c.A0)
            {
                c.V0 = 0x9;
            }
            else
            {
                c.V0 = 0x9;
                c.V0 = 0x2;
            }
        }
        p.WriteU16(c.S2 + 86, (ushort)c.V0);
        // +36 is the halfword at 0x800733fc plus 2×S4 − 32, kept to 16 bits; S4 = 3, for example,
        // gives that halfword minus 26.
        c.V1 = c.S4 << 1;
        c.A0 = 0xffe0;
        c.V0 = 0x80070000;
        c.V0 = p.ReadU16(c.V0 + 0x33fc);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.S2 + 36, (ushort)c.V0);
        c.RA = 0x801d8440;
        // +20 takes bit 0 of GetSideToPlayer_no0 without inversion. S4 = 0 also sets bytes +70 and
        // +71 to 0xc, +16 to −8 and +18 to 8. S4 = 11 sets +70 = 0x10, +71 = 8, +16 = 0x10 and +18
        // = 0, and skips the +62 = 0x7fff that every other index gets.
        GetSideToPlayer_no0(c, memory);
        c.V0 = c.V0 & 0x1;
        if (c.S4 != 0)
        {
            p.WriteU16(c.S2 + 20, (ushort)c.V0);
        }
        else
        {
            p.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.V0 = 0xc;
            p.WriteU8(c.S2 + 70, (byte)c.V0);
            p.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = 0xfffffff8;
            p.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.V0 = 0x8;
            p.WriteU16(c.S2 + 18, (ushort)c.V0);
        }
        c.V0 = 0xb;
        if (c.S4 != c.V0)
        {
            c.V0 = 0x7fff;
        }
        else
        {
            c.V0 = 0x7fff;
            c.V0 = 0x10;
            p.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 0x8;
            p.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = 0x10;
            p.WriteU16(c.S2 + 16, (ushort)c.V0);
            p.WriteU16(c.S2 + 18, (ushort)0);
            goto L52;
        }
        p.WriteU16(c.S2 + 62, (ushort)c.V0);
        L52:
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S4;
        c.V0 = c.V0 << 7;
        p.WriteU16(c.S2 + 126, (ushort)c.V0);
        c.V0 = 0x480;
        p.WriteU16(c.S2 + 136, (ushort)c.V0);
        c.V0 = c.S4 << 6;
        c.V0 = c.V0 + 0x100;
        if (c.S4 != 0)
        {
            p.WriteU16(c.S2 + 130, (ushort)c.V0);
        }
        else
        {
            p.WriteU16(c.S2 + 130, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            p.WriteU16(c.S2 + 130, (ushort)c.V0);
        }
        c.V0 = 0x1;
        if (c.S4 != c.V0)
        {
            c.V0 = 0x2;
        }
        else
        {
            c.V0 = 0x2;
            c.V0 = p.ReadU16(c.S2 + 130);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            p.WriteU16(c.S2 + 130, (ushort)c.V1);
            c.V0 = 0x2;
        }
        // Both paths of this block end by dispatching to 0x801d8c3c and returning.
        if (c.S4 != c.V0)
        {
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801d8c3c);
            return;
        }
        c.V1 = (uint)(short)p.ReadU16(c.S2 + 130);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 0x3;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        p.WriteU16(c.S2 + 130, (ushort)c.V0);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801d8c3c);
        return;
        // Block keyed on S4: x at +2 and y at +6 are tested, +132 is incremented on the way to
        // L54, and +126 then grows by 0x30.
        L53:
        c.V1 = (uint)(short)p.ReadU16(c.S2 + 2);
        c.V0 = (uint)(((int)c.V1 < 288) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(((int)c.V1 < -31) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(((int)c.V1 < -31) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 6);
                c.V0 = (uint)(((int)c.V0 < 232) ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L54;
                }
            }
        }
        c.V0 = p.ReadU16(c.S2 + 132);
        c.V0 = c.V0 + 0x1;
        p.WriteU16(c.S2 + 132, (ushort)c.V0);
        L54:
        c.V0 = p.ReadU16(c.S2 + 126);
        c.V1 = p.ReadU16(c.S2 + 132);
        c.V0 = c.V0 + 0x30;
        c.V1 = c.V1 & 0x1f;
        p.WriteU16(c.S2 + 126, (ushort)c.V0);
        c.V0 = 0x1f;
        // Only when the low five bits of +132 equal 31 does anything more happen, which is once
        // every 32 increments (at 31, 63, 95 and so on); otherwise control dispatches to
        // 0x801d8c3c.
        if (c.V1 != c.V0)
        {
            c.V0 = 0xb;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801d8c3c);
            return;
        }
        // An index other than 11 dispatches to 0x801d8c3c with 0x6ab in A0. Index 11 clears +80
        // and +82, stores 0x8018228c in +76, calls 0x801cc658 with 0x6ab, and continues in
        // func_801D8830 with V0 = 2.
        c.V0 = 0xb;
        if (c.S4 != c.V0)
        {
            c.A0 = 0x6ab;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801d8c3c);
            return;
        }
        c.A0 = 0x6ab;
        c.V0 = 0x80180000;
        c.V0 = c.V0 + 0x228c;
        p.WriteU16(c.S2 + 80, (ushort)0);
        p.WriteU16(c.S2 + 82, (ushort)0);
        p.WriteU32(c.S2 + 76, c.V0);
        c.RA = 0x801d85bc;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801cc658);
        c.V0 = 0x2;
        func_801D8830(c, memory);
        return;
        // Adds 0x30 to +126, then calls the function stored at 0x8003c7c4 with A0 = 0 through the
        // dispatcher and returns straight after.
        L55:
        c.V0 = p.ReadU16(c.S2 + 126);
        c.A0 = 0;
        c.V0 = c.V0 + 0x30;
        p.WriteU16(c.S2 + 126, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x383c);
        c.RA = 0x801d85e8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
        return;
    }
}
