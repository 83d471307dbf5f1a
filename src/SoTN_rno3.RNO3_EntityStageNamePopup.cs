/*
 * Runs a per-call state machine for one entity whose pointer arrives in A0 and is kept in S2. The
 * halfword at +44 holds the state and the halfword at +46 holds a step within that state. State 0
 * builds a chain of records linked through their first word and stores pointers into it at +124,
 * +136, +132 and +140. It then shares a five-step jump table with state 1, which waits, widens one
 * record, ramps shade bytes kept at +144 and +146, and finally enters state 2. State 2 counts down
 * into state 3, which fades, scatters and calls a routine on 80 strip records, then narrows the
 * record at +132 until it inverts and the entity is destroyed. Most paths end by printing the
 * state and step with FntPrint.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Register contract: A0 carries the entity pointer in. S0 to S4 and RA are saved at entry
        /// and restored at exit. Control leaves either through the destroy call or through the
        /// debug print, and both of those paths run the restore.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityStageNamePopup(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory makes the cast throw.
            var sm = (PSMemory)m;
            // Reserves a 168-byte frame whose top 24 bytes hold the saved registers; the matching
            // +168 at exit must stay paired with this adjustment.
            c.SP = c.SP - 168;
            sm.WriteU32(c.SP + 152, c.S2);
            // From here on every +offset field is relative to S2, the entity pointer. The caller's
            // S2 was stored first so that it can be handed back at exit.
            c.S2 = c.A0;
            sm.WriteU32(c.SP + 164, c.RA);
            sm.WriteU32(c.SP + 160, c.S4);
            sm.WriteU32(c.SP + 156, c.S3);
            sm.WriteU32(c.SP + 148, c.S1);
            sm.WriteU32(c.SP + 144, c.S0);
            // Reads the state halfword. State 1 goes straight to the step table, 0 goes to setup,
            // 2 and 3 go to their own blocks, and any other value only prints.
            c.A0 = sm.ReadU16(c.S2 + 44);
            // A2 = 1, and the A1 = 2 and V0/A0 = 3 set below, survive into the state 3 block,
            // where they are compared against the step.
            c.A2 = 1;
            if (c.A0 == c.A2)
            {
                // For state 1, V0 is set but not used; control skips the setup block and lands on
                // the step table.
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A1 = 2;
                }
                else
                {
                    c.A1 = 2;
                    // An unsigned halfword that is below 2 and is not 1 can only be 0, so this
                    // path takes setup.
                    if (c.A0 != 0) goto L_Debug;
                    goto L_Init;
                }
                if (c.A0 == c.A1)
                {
                    c.V0 = 3;
                    goto L_State2;
                }
                c.V0 = 3;
                // Any state above 3 does no work and only prints.
                if (c.A0 != c.V0) goto L_Debug;
                goto L_State3;
            L_Init:
                c.V0 = 2148073472u;
                c.V0 = sm.ReadU32(c.V0 + 30996);
                if (c.V0 != 0) goto L_Destroy;
                c.V0 = 2147745792u;
                c.V0 = sm.ReadU8(c.V0 - 16914);
                if (c.V0 != 0) goto L_Destroy;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2300;
                // Initializes the entity from a fixed descriptor address in A0. The RA values
                // loaded before calls are overwritten by the restore at exit.
                c.RA = 2149308140u;
                RNO3_InitializeEntity(c, m);
                // Calls through a function pointer held in a global word, with A0 = 4 and A1 = 87.
                // The low halfword of the result is used as a signed record index.
                c.A0 = 4;
                c.V0 = 2147745792u;
                c.V0 = sm.ReadU32(c.V0 - 14408);
                c.A1 = 87;
                c.RA = 2149308164u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The shift left and then arithmetic shift right by 16 sign-extend the low
                // halfword, so 0xFFFF becomes -1 and is caught by the next test.
                c.V0 = (uint)(c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = unchecked((uint)(-1));
                // An index of -1 means there is nothing to build, so the entity is destroyed.
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)(c.A0 << 1);
                    goto L_Destroy;
                }
                // Multiplies the index by 52 using shifts and adds: 2i, 3i, 12i, 13i, 52i. For
                // index 3 the steps give 6, 9, 36, 39 and 156, so the first record lies 156 bytes
                // past the base.
                c.V0 = (uint)(c.A0 << 1);
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                // The index is kept at +100 and the first-record pointer at +124. Bit 23
                // (0x800000) is ORed into the word at +52 and its other bits are kept; that store
                // happens on both branches below.
                c.V0 = sm.ReadU32(c.S2 + 52);
                c.V1 = 8388608;
                sm.WriteU32(c.S2 + 100, c.A0);
                sm.WriteU32(c.S2 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    sm.WriteU32(c.S2 + 52, c.V0);
                }
                else
                {
                    sm.WriteU32(c.S2 + 52, c.V0);
                    c.V0 = 8;
                    // Follows each record's first word until a null link, writing 8 to the
                    // halfword at +50 of every record on the chain.
                    do
                    {
                        // Every loop in this method polls interrupts once at the top of each
                        // iteration.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        sm.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = sm.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // The build starts again at the first record. The registers loaded here hold the
                // values shared by the four records filled by the next loop.
                c.S0 = sm.ReadU32(c.S2 + 124);
                c.S1 = 0;
                c.S3 = 17;
                c.T7 = 415;
                c.T2 = 4;
                c.T1 = 120;
                c.T0 = 40;
                c.A3 = 12;
                c.A2 = 157;
                c.A1 = 128;
                c.A0 = 197;
                c.V1 = 8;
                c.V0 = 192;
                // Two passes of two records each fill four records. All four get 157 at +10/+22
                // and 197 at +34/+46. The first record of each pair spans 12 to 128 in +8/+32 and
                // +20/+44, and the second spans 128 to 244.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // +38 gets 192 minus the pass count: 192 in the first pass and 191 in the
                    // second, with both records of a pass sharing the value.
                    c.V0 = (uint)(c.V0 - (uint)c.S1);
                    c.S1 = c.S1 + 1;
                    c.T4 = 124;
                    c.T6 = 64;
                    c.T3 = 104;
                    sm.WriteU16(c.S0 + 26, (ushort)c.S3);
                    sm.WriteU16(c.S0 + 14, (ushort)c.T7);
                    sm.WriteU8(c.S0 + 36, (byte)c.T2);
                    sm.WriteU8(c.S0 + 12, (byte)c.T2);
                    sm.WriteU8(c.S0 + 48, (byte)c.T1);
                    sm.WriteU8(c.S0 + 24, (byte)c.T1);
                    sm.WriteU8(c.S0 + 25, (byte)0);
                    sm.WriteU8(c.S0 + 13, (byte)0);
                    sm.WriteU8(c.S0 + 49, (byte)c.T0);
                    sm.WriteU8(c.S0 + 37, (byte)c.T0);
                    sm.WriteU16(c.S0 + 8, (ushort)c.A3);
                    sm.WriteU16(c.S0 + 32, (ushort)c.A3);
                    sm.WriteU16(c.S0 + 10, (ushort)c.A2);
                    sm.WriteU16(c.S0 + 22, (ushort)c.A2);
                    sm.WriteU16(c.S0 + 20, (ushort)c.A1);
                    sm.WriteU16(c.S0 + 44, (ushort)c.A1);
                    sm.WriteU16(c.S0 + 34, (ushort)c.A0);
                    sm.WriteU16(c.S0 + 46, (ushort)c.A0);
                    sm.WriteU16(c.S0 + 38, (ushort)c.V0);
                    sm.WriteU16(c.S0 + 50, (ushort)c.V1);
                    // Moves to the next record through its link word at offset 0.
                    c.S0 = sm.ReadU32(c.S0);
                    c.T5 = 244;
                    sm.WriteU16(c.S0 + 26, (ushort)c.S3);
                    sm.WriteU16(c.S0 + 14, (ushort)c.T7);
                    sm.WriteU8(c.S0 + 36, (byte)c.V1);
                    sm.WriteU8(c.S0 + 12, (byte)c.V1);
                    sm.WriteU8(c.S0 + 48, (byte)c.T4);
                    sm.WriteU8(c.S0 + 24, (byte)c.T4);
                    sm.WriteU8(c.S0 + 25, (byte)c.T6);
                    sm.WriteU8(c.S0 + 13, (byte)c.T6);
                    sm.WriteU8(c.S0 + 49, (byte)c.T3);
                    sm.WriteU8(c.S0 + 37, (byte)c.T3);
                    sm.WriteU16(c.S0 + 8, (ushort)c.A1);
                    sm.WriteU16(c.S0 + 32, (ushort)c.A1);
                    sm.WriteU16(c.S0 + 10, (ushort)c.A2);
                    sm.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // S1 has already been incremented when this test runs, so the loop ends after
                    // the second pass.
                    c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                    sm.WriteU16(c.S0 + 22, (ushort)c.A2);
                    sm.WriteU16(c.S0 + 20, (ushort)c.T5);
                    sm.WriteU16(c.S0 + 44, (ushort)c.T5);
                    sm.WriteU16(c.S0 + 34, (ushort)c.A0);
                    sm.WriteU16(c.S0 + 46, (ushort)c.A0);
                    sm.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.S0 = sm.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.V0 = 192;
                }
                // Fills the fifth and sixth records. T4, T6, T3 and T5 still hold 124, 64, 104 and
                // 244 from the loop above and are reused here without being reloaded.
                c.V0 = 192;
                c.S1 = 0;
                c.T8 = 17;
                c.S4 = 415;
                c.T2 = 17;
                c.A2 = 413;
                c.V0 = 4;
                // +136 points at the fifth record. Steps 2, 3 and 4 start from this pointer and
                // touch two records.
                sm.WriteU32(c.S2 + 136, c.S0);
                sm.WriteU8(c.S0 + 36, (byte)c.V0);
                sm.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 120;
                c.T1 = 40;
                c.A1 = 12;
                c.A0 = 157;
                sm.WriteU8(c.S0 + 48, (byte)c.V0);
                sm.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 128;
                c.V1 = 197;
                c.T0 = 191;
                c.A3 = 8;
                sm.WriteU16(c.S0 + 26, (ushort)c.T2);
                // These two records get 413 at +14 and 191 at +38, unlike the 415 and 192/191 used
                // above.
                sm.WriteU16(c.S0 + 14, (ushort)c.A2);
                sm.WriteU8(c.S0 + 25, (byte)0);
                sm.WriteU8(c.S0 + 13, (byte)0);
                sm.WriteU8(c.S0 + 49, (byte)c.T1);
                sm.WriteU8(c.S0 + 37, (byte)c.T1);
                sm.WriteU16(c.S0 + 8, (ushort)c.A1);
                sm.WriteU16(c.S0 + 32, (ushort)c.A1);
                sm.WriteU16(c.S0 + 10, (ushort)c.A0);
                sm.WriteU16(c.S0 + 22, (ushort)c.A0);
                sm.WriteU16(c.S0 + 20, (ushort)c.V0);
                sm.WriteU16(c.S0 + 44, (ushort)c.V0);
                sm.WriteU16(c.S0 + 34, (ushort)c.V1);
                sm.WriteU16(c.S0 + 46, (ushort)c.V1);
                sm.WriteU16(c.S0 + 38, (ushort)c.T0);
                sm.WriteU16(c.S0 + 50, (ushort)c.A3);
                c.S0 = sm.ReadU32(c.S0);
                c.T7 = 12;
                sm.WriteU16(c.S0 + 14, (ushort)c.A2);
                c.A2 = 8;
                sm.WriteU16(c.S0 + 26, (ushort)c.T2);
                sm.WriteU8(c.S0 + 36, (byte)c.A2);
                sm.WriteU8(c.S0 + 12, (byte)c.A2);
                sm.WriteU8(c.S0 + 48, (byte)c.T4);
                sm.WriteU8(c.S0 + 24, (byte)c.T4);
                sm.WriteU8(c.S0 + 25, (byte)c.T6);
                sm.WriteU8(c.S0 + 13, (byte)c.T6);
                sm.WriteU8(c.S0 + 49, (byte)c.T3);
                sm.WriteU8(c.S0 + 37, (byte)c.T3);
                sm.WriteU16(c.S0 + 8, (ushort)c.V0);
                sm.WriteU16(c.S0 + 32, (ushort)c.V0);
                sm.WriteU16(c.S0 + 10, (ushort)c.A0);
                sm.WriteU16(c.S0 + 22, (ushort)c.A0);
                sm.WriteU16(c.S0 + 20, (ushort)c.T5);
                sm.WriteU16(c.S0 + 44, (ushort)c.T5);
                sm.WriteU16(c.S0 + 34, (ushort)c.V1);
                sm.WriteU16(c.S0 + 46, (ushort)c.V1);
                sm.WriteU16(c.S0 + 38, (ushort)c.T0);
                sm.WriteU16(c.S0 + 50, (ushort)c.A3);
                c.S0 = sm.ReadU32(c.S0);
                c.S3 = 128;
                // +132 points at the seventh record. Step 0 collapses it, step 1 widens it, and
                // step 3 of state 3 narrows it until it inverts.
                sm.WriteU32(c.S2 + 132, c.S0);
                // Byte +12 is zeroed and read back so the same value lands in +36; byte +24 is set
                // to 64 and read back into +48 in the same way.
                sm.WriteU8(c.S0 + 12, (byte)0);
                c.V1 = sm.ReadU8(c.S0 + 12);
                c.A3 = 4;
                sm.WriteU8(c.S0 + 24, (byte)c.T6);
                c.A0 = sm.ReadU8(c.S0 + 24);
                c.V0 = 3;
                sm.WriteU8(c.S0 + 7, (byte)c.V0);
                c.V0 = 26;
                sm.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 351;
                sm.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 192;
                sm.WriteU8(c.S0 + 13, (byte)c.V0);
                sm.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 255;
                sm.WriteU8(c.S0 + 37, (byte)c.V0);
                sm.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V0 = 155;
                sm.WriteU16(c.S0 + 10, (ushort)c.V0);
                sm.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 199;
                sm.WriteU16(c.S0 + 34, (ushort)c.V0);
                sm.WriteU16(c.S0 + 46, (ushort)c.V0);
                c.V0 = 16;
                sm.WriteU16(c.S0 + 8, (ushort)c.A1);
                sm.WriteU16(c.S0 + 32, (ushort)c.A1);
                sm.WriteU16(c.S0 + 20, (ushort)c.T5);
                sm.WriteU16(c.S0 + 44, (ushort)c.T5);
                // Bytes +4 to +6 are written and then the whole word at +4 is read, so those three
                // bytes plus +7 (set to 3 above) are copied as one word into +16. The word built
                // at +28 is copied to +40 the same way.
                sm.WriteU8(c.S0 + 4, (byte)c.V0);
                sm.WriteU8(c.S0 + 5, (byte)c.T1);
                sm.WriteU8(c.S0 + 36, (byte)c.V1);
                sm.WriteU8(c.S0 + 48, (byte)c.A0);
                sm.WriteU8(c.S0 + 6, (byte)0);
                c.V1 = sm.ReadU32(c.S0 + 4);
                c.V0 = 56;
                sm.WriteU8(c.S0 + 28, (byte)c.A2);
                sm.WriteU8(c.S0 + 29, (byte)0);
                sm.WriteU8(c.S0 + 30, (byte)c.V0);
                c.A0 = sm.ReadU32(c.S0 + 28);
                c.V0 = 176;
                sm.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 29;
                sm.WriteU16(c.S0 + 50, (ushort)c.V0);
                sm.WriteU32(c.S0 + 16, c.V1);
                sm.WriteU32(c.S0 + 40, c.A0);
                c.S0 = sm.ReadU32(c.S0);
                c.A2 = 120;
                // +140 points at the eighth record, the first of 80 strips built by the next two
                // loops.
                sm.WriteU32(c.S2 + 140, c.S0);
                c.V1 = c.S1 + (uint)157;
                // Builds 40 strips over the 12 to 128 span. Strip i gets 157 + i at +10/+22, 158 +
                // i at +34/+46, i at +13/+25 and i + 1 at +37/+49. For i = 0 those values are 157,
                // 158, 0 and 1.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1;
                    c.V0 = c.S1 + (uint)1;
                    c.S1 = c.V0;
                    c.V0 = c.S1;
                    sm.WriteU8(c.S0 + 49, (byte)c.V0);
                    sm.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V0 = 168;
                    sm.WriteU16(c.S0 + 10, (ushort)c.V1);
                    sm.WriteU16(c.S0 + 22, (ushort)c.V1);
                    sm.WriteU8(c.S0 + 4, (byte)c.A2);
                    sm.WriteU8(c.S0 + 5, (byte)c.A2);
                    sm.WriteU8(c.S0 + 6, (byte)c.V0);
                    // The group 120, 120, 168 at +4 is read three times and stored at +16, +28 and
                    // +40, so all three groups match.
                    c.V1 = sm.ReadU32(c.S0 + 4);
                    sm.WriteU16(c.S0 + 34, (ushort)c.A0);
                    sm.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = sm.ReadU32(c.S0 + 4);
                    sm.WriteU8(c.S0 + 25, (byte)c.A1);
                    sm.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = sm.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    sm.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // S1 is already incremented, so the loop ends after strip 39.
                    c.V0 = (int)c.S1 < 40 ? 1u : 0u;
                    sm.WriteU16(c.S0 + 26, (ushort)c.T8);
                    sm.WriteU16(c.S0 + 14, (ushort)c.S4);
                    sm.WriteU16(c.S0 + 8, (ushort)c.T7);
                    sm.WriteU16(c.S0 + 32, (ushort)c.T7);
                    sm.WriteU16(c.S0 + 20, (ushort)c.S3);
                    sm.WriteU16(c.S0 + 44, (ushort)c.S3);
                    sm.WriteU8(c.S0 + 12, (byte)c.A3);
                    sm.WriteU8(c.S0 + 36, (byte)c.A3);
                    sm.WriteU8(c.S0 + 48, (byte)c.A2);
                    sm.WriteU8(c.S0 + 24, (byte)c.A2);
                    sm.WriteU16(c.S0 + 50, (ushort)c.T7);
                    sm.WriteU32(c.S0 + 16, c.V1);
                    sm.WriteU32(c.S0 + 28, c.A0);
                    sm.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = sm.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.V1 = c.S1 + (uint)157;
                }
                c.V1 = c.S1 + (uint)157;
                // The next loop restarts the strip counter at 0 and preloads the values shared by
                // its 40 strips.
                c.S1 = 0;
                c.T4 = 17;
                c.T3 = 128;
                c.T2 = 244;
                c.T1 = 8;
                c.T0 = 124;
                c.A3 = 120;
                c.V1 = c.S1 + (uint)157;
                // Builds 40 more strips over the 128 to 244 span on the same rows, with 64 + i at
                // +13/+25 and 65 + i at +37/+49. For i = 0 those bytes are 64 and 65.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 158;
                    c.A1 = c.S1 + 64;
                    c.V0 = 415;
                    sm.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V0 = 168;
                    sm.WriteU16(c.S0 + 10, (ushort)c.V1);
                    sm.WriteU16(c.S0 + 22, (ushort)c.V1);
                    sm.WriteU8(c.S0 + 4, (byte)c.A3);
                    sm.WriteU8(c.S0 + 5, (byte)c.A3);
                    sm.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V1 = sm.ReadU32(c.S0 + 4);
                    c.A2 = c.S1 + (uint)65;
                    sm.WriteU16(c.S0 + 34, (ushort)c.A0);
                    sm.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = sm.ReadU32(c.S0 + 4);
                    c.S1 = c.S1 + (uint)1;
                    sm.WriteU8(c.S0 + 25, (byte)c.A1);
                    sm.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = sm.ReadU32(c.S0 + 4);
                    c.V0 = 192;
                    sm.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 12;
                    sm.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = (int)c.S1 < 40 ? 1u : 0u;
                    sm.WriteU16(c.S0 + 26, (ushort)c.T4);
                    sm.WriteU16(c.S0 + 8, (ushort)c.T3);
                    sm.WriteU16(c.S0 + 32, (ushort)c.T3);
                    sm.WriteU16(c.S0 + 20, (ushort)c.T2);
                    sm.WriteU16(c.S0 + 44, (ushort)c.T2);
                    sm.WriteU8(c.S0 + 12, (byte)c.T1);
                    sm.WriteU8(c.S0 + 36, (byte)c.T1);
                    sm.WriteU8(c.S0 + 48, (byte)c.T0);
                    sm.WriteU8(c.S0 + 24, (byte)c.T0);
                    sm.WriteU8(c.S0 + 49, (byte)c.A2);
                    sm.WriteU8(c.S0 + 37, (byte)c.A2);
                    sm.WriteU32(c.S0 + 16, c.V1);
                    sm.WriteU32(c.S0 + 28, c.A0);
                    sm.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = sm.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.V1 = c.S1 + (uint)157;
                }
                c.V1 = c.S1 + (uint)157;
                // Sets the countdown for step 0. It is decremented once per call, so step 0 waits
                // 32 calls and advances on the 33rd.
                c.V0 = 32;
                sm.WriteU32(c.S2 + 128, c.V0);
            }
            // The step table is reached from state 1 and straight after setup. A step of 5 or more
            // only prints.
            c.V1 = sm.ReadU16(c.S2 + 46);
            c.V0 = c.V1 < (uint)5 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 << 2);
                goto L_Debug;
            }
            // The step times 4 indexes a table of code addresses. Each recognized entry jumps to
            // its step label, and any other value is run through the dispatcher before the method
            // returns.
            c.V0 = (uint)(c.V1 << 2);
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = sm.ReadU32(c.At + 168);
            switch (c.V0)
            {
                case 2149309368u:
                    goto L_Step0;
                case 2149309448u:
                    goto L_Step1;
                case 2149309600u:
                    goto L_Step2;
                case 2149309744u:
                    goto L_Step3;
                case 2149310120u:
                    goto L_Step4;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_Step0:
            c.V0 = sm.ReadU32(c.S2 + 128);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 - 1;
            }
            else
            {
                c.V0 = c.V0 - 1;
                sm.WriteU32(c.S2 + 128, c.V0);
                goto L_Debug;
            }
            // Sets all four pairs of the seventh record to (128, 177) and +50 to 21, then advances
            // the step.
            c.S0 = sm.ReadU32(c.S2 + 132);
            c.V0 = 128;
            sm.WriteU16(c.S0 + 32, (ushort)c.V0);
            sm.WriteU16(c.S0 + 8, (ushort)c.V0);
            sm.WriteU16(c.S0 + 44, (ushort)c.V0);
            sm.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 177;
            sm.WriteU16(c.S0 + 22, (ushort)c.V0);
            sm.WriteU16(c.S0 + 10, (ushort)c.V0);
            sm.WriteU16(c.S0 + 46, (ushort)c.V0);
            sm.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 21;
            sm.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L_NextStepRead;
        L_Step1:
            c.S0 = sm.ReadU32(c.S2 + 132);
            c.V0 = (uint)(short)sm.ReadU16(c.S0 + 10);
            c.V1 = c.V0;
            c.V0 = (int)c.V0 < 156 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.A0 = 1;
                c.V0 = sm.ReadU16(c.S0 + 34);
                c.V1 = c.V1 - 4;
                sm.WriteU16(c.S0 + 10, (ushort)c.V1);
                sm.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                sm.WriteU16(c.S0 + 34, (ushort)c.V0);
                sm.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            // While +8 is at least 13, the +8/+32 pair drops by 8 and +20/+44 rises by 8.
            c.V0 = (uint)(short)sm.ReadU16(c.S0 + 8);
            c.V1 = c.V0;
            c.V0 = (int)c.V0 < 13 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.A0 & 255;
            }
            else
            {
                c.V0 = c.A0 & 255;
                c.A0 = c.A0 | 1;
                c.V0 = sm.ReadU16(c.S0 + 20);
                c.V1 = c.V1 - 8;
                sm.WriteU16(c.S0 + 8, (ushort)c.V1);
                sm.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                sm.WriteU16(c.S0 + 20, (ushort)c.V0);
                sm.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = c.A0 & 255;
            }
            // Starting from (128, 177), +10 moves 6 times to 153 while +34 reaches 201, and +8
            // moves 15 times to 8 while +20 reaches 248. The 16th call moves nothing, so it clears
            // +128, +144 and +146 and advances the step.
            if (c.V0 != 0) goto L_Debug;
            c.V0 = sm.ReadU16(c.S2 + 46);
            sm.WriteU32(c.S2 + 128, 0u);
            sm.WriteU16(c.S2 + 144, (ushort)0);
            sm.WriteU16(c.S2 + 146, (ushort)0);
            goto L_NextStep;
        L_Step2:
            c.V0 = sm.ReadU16(c.S2 + 144);
            c.V0 = c.V0 + 3;
            sm.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 128 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = sm.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                sm.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // Only the fifth and sixth records are touched. Each gets 117 at +50, and the low byte
            // of +144 goes into all twelve bytes of the groups at +4, +16, +28 and +40.
            c.S0 = sm.ReadU32(c.S2 + 136);
            c.V1 = 117;
            sm.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = sm.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                sm.WriteU8(c.S0 + 42, (byte)c.V0);
                sm.WriteU8(c.S0 + 41, (byte)c.V0);
                sm.WriteU8(c.S0 + 40, (byte)c.V0);
                sm.WriteU8(c.S0 + 30, (byte)c.V0);
                sm.WriteU8(c.S0 + 29, (byte)c.V0);
                sm.WriteU8(c.S0 + 28, (byte)c.V0);
                sm.WriteU8(c.S0 + 18, (byte)c.V0);
                sm.WriteU8(c.S0 + 17, (byte)c.V0);
                sm.WriteU8(c.S0 + 16, (byte)c.V0);
                sm.WriteU8(c.S0 + 6, (byte)c.V0);
                sm.WriteU8(c.S0 + 5, (byte)c.V0);
                sm.WriteU8(c.S0 + 4, (byte)c.V0);
                // Two records are written, then the method prints.
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = sm.ReadU32(c.S0);
                if (c.V0 == 0) goto L_Debug;
                sm.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        L_Step3:
            c.V0 = sm.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 2;
            sm.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if ((int)c.V0 >= 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                sm.WriteU16(c.S2 + 144, (ushort)0);
            }
            c.S0 = sm.ReadU32(c.S2 + 136);
            c.V1 = 53;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                sm.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = sm.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                sm.WriteU8(c.S0 + 42, (byte)c.V0);
                sm.WriteU8(c.S0 + 41, (byte)c.V0);
                sm.WriteU8(c.S0 + 40, (byte)c.V0);
                sm.WriteU8(c.S0 + 30, (byte)c.V0);
                sm.WriteU8(c.S0 + 29, (byte)c.V0);
                sm.WriteU8(c.S0 + 28, (byte)c.V0);
                sm.WriteU8(c.S0 + 18, (byte)c.V0);
                sm.WriteU8(c.S0 + 17, (byte)c.V0);
                sm.WriteU8(c.S0 + 16, (byte)c.V0);
                sm.WriteU8(c.S0 + 6, (byte)c.V0);
                sm.WriteU8(c.S0 + 5, (byte)c.V0);
                sm.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = sm.ReadU32(c.S0);
            } while (c.V0 != 0);
            // While +144 is nonzero, +146 becomes 128 minus it, so the two shades sum to 128. Once
            // +144 is 0, +146 grows by 4 instead. From 129: 127 gives +146 = 1, 1 gives 127, then
            // -1 clamps to 0 and +146 becomes 131.
            c.V0 = (uint)(short)sm.ReadU16(c.S2 + 144);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = 128;
                c.V0 = c.V0 - c.V1;
                goto L_StoreFade;
            }
            c.V0 = sm.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 4;
        L_StoreFade:
            sm.WriteU16(c.S2 + 146, (ushort)c.V0);
            // At 128 or more, +146 is clamped to 128 and the step advances. In the trace above
            // this happens on the call that clamps +144.
            c.V0 = (uint)(short)sm.ReadU16(c.S2 + 146);
            c.V0 = (int)c.V0 < 128 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = sm.ReadU16(c.S2 + 46);
                c.V1 = 128;
                sm.WriteU16(c.S2 + 146, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                sm.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // Then the first four records from +124 are updated: two get 53 at +50 and two get 21,
            // and all their shade bytes are set from +146.
            c.S0 = sm.ReadU32(c.S2 + 124);
            c.V1 = 53;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                sm.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = sm.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                sm.WriteU8(c.S0 + 42, (byte)c.V0);
                sm.WriteU8(c.S0 + 41, (byte)c.V0);
                sm.WriteU8(c.S0 + 40, (byte)c.V0);
                sm.WriteU8(c.S0 + 30, (byte)c.V0);
                sm.WriteU8(c.S0 + 29, (byte)c.V0);
                sm.WriteU8(c.S0 + 28, (byte)c.V0);
                sm.WriteU8(c.S0 + 18, (byte)c.V0);
                sm.WriteU8(c.S0 + 17, (byte)c.V0);
                sm.WriteU8(c.S0 + 16, (byte)c.V0);
                sm.WriteU8(c.S0 + 6, (byte)c.V0);
                sm.WriteU8(c.S0 + 5, (byte)c.V0);
                sm.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = sm.ReadU32(c.S0);
            } while (c.V0 != 0);
            c.S1 = 0;
            c.V1 = 21;
            sm.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = sm.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                sm.WriteU8(c.S0 + 42, (byte)c.V0);
                sm.WriteU8(c.S0 + 41, (byte)c.V0);
                sm.WriteU8(c.S0 + 40, (byte)c.V0);
                sm.WriteU8(c.S0 + 30, (byte)c.V0);
                sm.WriteU8(c.S0 + 29, (byte)c.V0);
                sm.WriteU8(c.S0 + 28, (byte)c.V0);
                sm.WriteU8(c.S0 + 18, (byte)c.V0);
                sm.WriteU8(c.S0 + 17, (byte)c.V0);
                sm.WriteU8(c.S0 + 16, (byte)c.V0);
                sm.WriteU8(c.S0 + 6, (byte)c.V0);
                sm.WriteU8(c.S0 + 5, (byte)c.V0);
                sm.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                c.S0 = sm.ReadU32(c.S0);
                if (c.V0 == 0) goto L_Debug;
                sm.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        L_Step4:
            c.S0 = sm.ReadU32(c.S2 + 136);
            c.V0 = 8;
            sm.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 64;
            sm.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 2;
            sm.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 1;
            sm.WriteU16(c.S2 + 46, (ushort)0);
            c.At = 2147745792u;
            sm.WriteU8(c.At - 16914, (byte)c.V0);
            goto L_Debug;
        L_State2:
            c.V0 = sm.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0)
            {
                sm.WriteU32(c.S2 + 128, c.V0);
                goto L_Debug;
            }
            sm.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 3;
            sm.WriteU16(c.S2 + 46, (ushort)0);
            sm.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_Debug;
        L_State3:
            c.V1 = sm.ReadU16(c.S2 + 46);
            if (c.V1 == c.A2)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.S1 = 0;
                        goto L_State3Fade;
                    }
                    c.S1 = 0;
                    goto L_Debug;
                }
                if (c.V1 == c.A1) goto L_State3Step2;
                if (c.V1 != c.A0) goto L_Debug;
                goto L_State3Step3;
            L_State3Fade:
                c.S0 = sm.ReadU32(c.S2 + 124);
                c.S0 = sm.ReadU32(c.S0);
                c.V1 = 21;
                c.S0 = sm.ReadU32(c.S0);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    sm.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.V0 = sm.ReadU8(c.S2 + 146);
                    c.S1 = c.S1 + 1;
                    sm.WriteU8(c.S0 + 42, (byte)c.V0);
                    sm.WriteU8(c.S0 + 41, (byte)c.V0);
                    sm.WriteU8(c.S0 + 40, (byte)c.V0);
                    sm.WriteU8(c.S0 + 30, (byte)c.V0);
                    sm.WriteU8(c.S0 + 29, (byte)c.V0);
                    sm.WriteU8(c.S0 + 28, (byte)c.V0);
                    sm.WriteU8(c.S0 + 18, (byte)c.V0);
                    sm.WriteU8(c.S0 + 17, (byte)c.V0);
                    sm.WriteU8(c.S0 + 16, (byte)c.V0);
                    sm.WriteU8(c.S0 + 6, (byte)c.V0);
                    sm.WriteU8(c.S0 + 5, (byte)c.V0);
                    sm.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                    c.S0 = sm.ReadU32(c.S0);
                } while (c.V0 != 0);
                // +146 starts at 128 from step 3 of state 1, so it is written as 128, 124, ..., 0
                // over 33 calls. The 33rd call drops it to -4, clamps it to 0 and advances the
                // step.
                c.V0 = sm.ReadU16(c.S2 + 146);
                c.V0 = c.V0 - 4;
                sm.WriteU16(c.S2 + 146, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                if ((int)c.V0 >= 0) goto L_Debug;
                c.V0 = sm.ReadU16(c.S2 + 46);
                sm.WriteU16(c.S2 + 146, (ushort)0);
                goto L_NextStep;
            }
            // Step 1 sets +50 to 8 on the first four records from +124. S1 starts at 1 and the S1
            // < 4 test is taken before each write, so four writes happen before the break.
            c.S0 = sm.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.V1 = 8;
            c.S1 = c.S1 + 1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (int)c.S1 < 4 ? 1u : 0u;
                sm.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = sm.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            // Then the 80 strips from +140 are rewritten in four runs of 20. Bytes +4 to +6 become
            // 128 and the word at +4 is copied to +16, +28 and +40. Only after that are bytes +19,
            // +31 and +43 written, because each lies inside one of the copied words.
            c.S0 = sm.ReadU32(c.S2 + 140);
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            // Runs 1 and 3 store 4 times the strip number in +19: 0, 4, ..., 76.
            c.A1 = c.S1 << 2;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                sm.WriteU8(c.S0 + 4, (byte)c.S3);
                sm.WriteU8(c.S0 + 5, (byte)c.S3);
                sm.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = sm.ReadU32(c.S0 + 4);
                c.V1 = sm.ReadU32(c.S0 + 4);
                c.A0 = sm.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                sm.WriteU32(c.S0 + 16, c.V0);
                sm.WriteU32(c.S0 + 28, c.V1);
                sm.WriteU32(c.S0 + 40, c.A0);
                sm.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 2149310516u;
                // +31 gets the low two bits of the Random_rno3 result, a value from 0 to 3. The
                // loop keeps its counters and record pointer in S registers across the call.
                Random_rno3(c, m);
                c.V0 = c.V0 & 3;
                sm.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                sm.WriteU8(c.S0 + 43, (byte)0);
                sm.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = sm.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            // Runs 2 and 4 store the negation of 4 times (20 - i) in +19, truncated to a byte. i =
            // 0 gives -80, stored as 176, and i = 19 gives -4, stored as 252.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                sm.WriteU8(c.S0 + 4, (byte)c.S3);
                sm.WriteU8(c.S0 + 5, (byte)c.S3);
                sm.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = sm.ReadU32(c.S0 + 4);
                c.A0 = sm.ReadU32(c.S0 + 4);
                c.A1 = sm.ReadU32(c.S0 + 4);
                c.V0 = (uint)(-(int)c.V0);
                sm.WriteU32(c.S0 + 16, c.V1);
                sm.WriteU32(c.S0 + 28, c.A0);
                sm.WriteU32(c.S0 + 40, c.A1);
                sm.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 2149310620u;
                Random_rno3(c, m);
                c.V0 = c.V0 & 3;
                sm.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                sm.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                sm.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = sm.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.V0 = 20;
            }
            c.V0 = 20;
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                sm.WriteU8(c.S0 + 4, (byte)c.S3);
                sm.WriteU8(c.S0 + 5, (byte)c.S3);
                sm.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = sm.ReadU32(c.S0 + 4);
                c.V1 = sm.ReadU32(c.S0 + 4);
                c.A0 = sm.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                sm.WriteU32(c.S0 + 16, c.V0);
                sm.WriteU32(c.S0 + 28, c.V1);
                sm.WriteU32(c.S0 + 40, c.A0);
                sm.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 2149310720u;
                Random_rno3(c, m);
                c.V0 = c.V0 & 3;
                sm.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                sm.WriteU8(c.S0 + 43, (byte)0);
                sm.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = sm.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                sm.WriteU8(c.S0 + 4, (byte)c.S3);
                sm.WriteU8(c.S0 + 5, (byte)c.S3);
                sm.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = sm.ReadU32(c.S0 + 4);
                c.A0 = sm.ReadU32(c.S0 + 4);
                c.A1 = sm.ReadU32(c.S0 + 4);
                c.V0 = (uint)(-(int)c.V0);
                sm.WriteU32(c.S0 + 16, c.V1);
                sm.WriteU32(c.S0 + 28, c.A0);
                sm.WriteU32(c.S0 + 40, c.A1);
                sm.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 2149310824u;
                Random_rno3(c, m);
                c.V0 = c.V0 & 3;
                sm.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                sm.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                sm.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = sm.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.V0 = 20;
            }
            c.V0 = 20;
            // Loads a 112-call countdown for the next step and advances.
            c.V0 = sm.ReadU16(c.S2 + 46);
            c.V1 = 112;
            sm.WriteU32(c.S2 + 128, c.V1);
            goto L_NextStep;
        L_State3Step2:
            c.S0 = sm.ReadU32(c.S2 + 140);
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149310900u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149307524u);
                    c.S0 = sm.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = sm.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0)
            {
                sm.WriteU32(c.S2 + 128, c.V0);
                goto L_Debug;
            }
            sm.WriteU32(c.S2 + 128, c.V0);
        // Shared tail. NextStepRead reloads the step, while NextStep expects it already in V0.
        // Both store step + 1 and print.
        L_NextStepRead:
            c.V0 = sm.ReadU16(c.S2 + 46);
        L_NextStep:
            c.V0 = c.V0 + 1;
            sm.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L_Debug;
        L_State3Step3:
            c.S0 = sm.ReadU32(c.S2 + 140);
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149310980u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149307524u);
                    c.S0 = sm.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.S0 = sm.ReadU32(c.S2 + 132);
            c.V0 = sm.ReadU16(c.S0 + 10);
            c.V1 = sm.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + 2;
            sm.WriteU16(c.S0 + 10, (ushort)c.V0);
            sm.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = sm.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 2;
            sm.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = sm.ReadU16(c.S0 + 32);
            c.A0 = (uint)(short)sm.ReadU16(c.S0 + 10);
            c.V0 = c.V0 - 2;
            sm.WriteU16(c.S0 + 34, (ushort)c.V0);
            sm.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = sm.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 2;
            sm.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)sm.ReadU16(c.S0 + 34);
            c.V0 = c.V0 + 2;
            sm.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = sm.ReadU16(c.S0 + 44);
            // The entity is destroyed once +34 drops below +10 (signed). If they still hold 153
            // and 201 from step 1, the gap closes by 4 per call: after 12 calls both are 177, and
            // the 13th gives 175 < 179.
            c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
            c.V0 = c.V0 + 2;
            if (c.V1 == 0)
            {
                sm.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L_Debug;
            }
            sm.WriteU16(c.S0 + 44, (ushort)c.V0);
        L_Destroy:
            c.A0 = c.S2;
            c.RA = 2149311108u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149282504u);
            goto L_Epilogue;
        L_Debug:
            c.A1 = sm.ReadU16(c.S2 + 44);
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 136;
            c.RA = 2149311136u;
            SoTN_main.FntPrint(c, m);
            c.A1 = sm.ReadU16(c.S2 + 46);
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 152;
            c.RA = 2149311156u;
            SoTN_main.FntPrint(c, m);
        L_Epilogue:
            c.RA = sm.ReadU32(c.SP + 164);
            c.S4 = sm.ReadU32(c.SP + 160);
            c.S3 = sm.ReadU32(c.SP + 156);
            c.S2 = sm.ReadU32(c.SP + 152);
            c.S1 = sm.ReadU32(c.SP + 148);
            c.S0 = sm.ReadU32(c.SP + 144);
            c.SP = c.SP + 168;
        }
    }
}
