/*
 * Two entity routines fill a linked list of fixed-size records, reached through an index that a
 * function pointer returns. Each record's first word is the link to the next one, and the other
 * fields sit at fixed offsets. Both routines read the entity's step halfword at offset 44 and act
 * on step 0, which does setup, and func_801B3368 also acts on step 1. Setup calls
 * RDAI_InitializeEntity and asks the pointer for an index. On -1 it destroys the entity; on any
 * other value it sets a flag bit and fills the records. On step 1, func_801B3368 uses the
 * PlayStation libgte rotate, translate and project calls to place up to nineteen records around
 * the entity's position on each call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// The entity pointer arrives in A0 and stays in S2 for the whole call, because A0 is
        /// reused as an argument for every callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B3368(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // Reserves a 168-byte frame. Callee-saved registers go at 128–164 and extra call
            // arguments at 16–36. A translation vector sits at 40–52, a matrix at 56, a parameter
            // block at 88–98 and projection results at 104–124.
            c.SP = c.SP - (168U);
            p.WriteU32((c.SP + (136U)), c.S2);
            c.S2 = c.A0;
            c.V1 = 8U;
            c.V0 = 56U;
            p.WriteU32((c.SP + (164U)), c.RA);
            p.WriteU32((c.SP + (160U)), c.FP);
            p.WriteU32((c.SP + (156U)), c.S7);
            p.WriteU32((c.SP + (152U)), c.S6);
            p.WriteU32((c.SP + (148U)), c.S5);
            p.WriteU32((c.SP + (144U)), c.S4);
            p.WriteU32((c.SP + (140U)), c.S3);
            p.WriteU32((c.SP + (132U)), c.S1);
            p.WriteU32((c.SP + (128U)), c.S0);
            // Before the step check, the same three bytes 8, 0, 56 go to two fixed addresses; the
            // block built at L0 repeats this triple at stack offsets 96–98.
            c.At = 2147745792U;
            p.WriteU8((c.At - (13531U)), (byte)c.V1);
            c.At = 2147745792U;
            p.WriteU8((c.At - (13530U)), (byte)(0));
            c.At = 2147745792U;
            p.WriteU8((c.At - (13529U)), (byte)c.V0);
            c.At = 2147811328U;
            p.WriteU8((c.At + (17177U)), (byte)c.V1);
            c.At = 2147811328U;
            p.WriteU8((c.At + (17178U)), (byte)(0));
            c.At = 2147811328U;
            p.WriteU8((c.At + (17179U)), (byte)c.V0);
            // Step routing: 0 falls through to setup at 56, 1 jumps to L1, and any other value
            // goes straight to L4 and only restores registers.
            c.V1 = p.ReadU16((c.S2 + (44U)));
            if (c.V1 == 0U)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                if (c.V1 != c.V0)
                {
                    goto L4;
                }
                goto L1;
            }
            // Setup initializes the entity from the data at 2149056512+2072, then calls through
            // the word stored at a fixed address with A0=4 and A1=19.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2072U;
            c.RA = 2149266432U;
            RDAI_InitializeEntity(c, m);
            c.A0 = 4U;
            c.V0 = 2147745792U;
            c.V0 = p.ReadU32((c.V0 - (14408U)));
            c.A1 = 19U;
            c.RA = 2149266456U;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits, so 0xFFFF becomes -1. That value
            // skips the else block and reaches DestroyEntity_rdai, while any other value is used
            // as an index.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = 4294967295U;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Index times 52 built from shifts: ((i*2+i)*4+i)*4 = 52i. For i=3 this gives 156,
                // which is added to the table base 2148007936+28652 to get the first record.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S0 = c.V0 + c.V1;
                c.V0 = p.ReadU32((c.S2 + (52U)));
                c.V1 = 8388608U;
                // The index is kept at entity offset 100 and the record pointer at 124, where step
                // 1 reads it back. Bit 0x800000 is set in the word at 52.
                p.WriteU32((c.S2 + (100U)), c.A0);
                p.WriteU32((c.S2 + (124U)), c.S0);
                c.V0 = c.V0 | c.V1;
                // With a null record pointer the flag word is still stored and the fill loop is
                // skipped.
                if (c.S0 == 0U)
                {
                    p.WriteU32((c.S2 + (52U)), c.V0);
                }
                else
                {
                    p.WriteU32((c.S2 + (52U)), c.V0);
                    c.T2 = 15U;
                    c.T1 = 35U;
                    c.T0 = 92U;
                    c.A3 = 1U;
                    c.A2 = 62U;
                    c.A1 = 128U;
                    c.T3 = 84U;
                    // Visits every record until a null link. Bytes 4–6 get 128, and the word at 4
                    // is then copied to 16, 28 and 40 so all four slots match. The other constants
                    // go into paired halfword and byte fields.
                    do
                    {
                        Interrupts.Poll(c, m);
                        p.WriteU8((c.S0 + (6U)), (byte)c.A1);
                        p.WriteU8((c.S0 + (5U)), (byte)c.A1);
                        p.WriteU8((c.S0 + (4U)), (byte)c.A1);
                        c.V0 = p.ReadU32((c.S0 + (4U)));
                        c.V1 = p.ReadU32((c.S0 + (4U)));
                        c.A0 = p.ReadU32((c.S0 + (4U)));
                        p.WriteU16((c.S0 + (26U)), (ushort)c.T2);
                        p.WriteU16((c.S0 + (14U)), (ushort)c.T2);
                        p.WriteU8((c.S0 + (36U)), (byte)c.T1);
                        p.WriteU8((c.S0 + (12U)), (byte)c.T1);
                        p.WriteU8((c.S0 + (48U)), (byte)c.T0);
                        p.WriteU8((c.S0 + (24U)), (byte)c.T0);
                        p.WriteU8((c.S0 + (25U)), (byte)c.A3);
                        p.WriteU8((c.S0 + (13U)), (byte)c.A3);
                        p.WriteU8((c.S0 + (49U)), (byte)c.A2);
                        p.WriteU8((c.S0 + (37U)), (byte)c.A2);
                        p.WriteU16((c.S0 + (38U)), (ushort)c.T3);
                        p.WriteU16((c.S0 + (50U)), (ushort)(0));
                        p.WriteU32((c.S0 + (16U)), c.V0);
                        p.WriteU32((c.S0 + (28U)), c.V1);
                        p.WriteU32((c.S0 + (40U)), c.A0);
                        c.S0 = p.ReadU32((c.S0));
                    } while (c.S0 != 0U);
                }
                // Restarts at the head and rewrites four records. S1 starts at 1 and the exit test
                // S1<4 is computed before the writes, so passes run with S1 = 1, 2, 3 and 4, and
                // the fourth pass still writes and advances before it breaks.
                c.S0 = p.ReadU32((c.S2 + (124U)));
                c.S1 = 0U;
                c.T0 = 5U;
                c.A2 = 129U;
                c.A1 = 174U;
                c.A0 = 1U;
                c.V1 = 126U;
                c.A3 = 80U;
                c.S1 = c.S1 + 1U;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ((int)(c.S1)) < ((int)(4U)) ? 1U : 0U;
                    p.WriteU16((c.S0 + (14U)), (ushort)c.T0);
                    p.WriteU8((c.S0 + (36U)), (byte)c.A2);
                    p.WriteU8((c.S0 + (12U)), (byte)c.A2);
                    p.WriteU8((c.S0 + (48U)), (byte)c.A1);
                    p.WriteU8((c.S0 + (24U)), (byte)c.A1);
                    p.WriteU8((c.S0 + (25U)), (byte)c.A0);
                    p.WriteU8((c.S0 + (13U)), (byte)c.A0);
                    p.WriteU8((c.S0 + (49U)), (byte)c.V1);
                    p.WriteU8((c.S0 + (37U)), (byte)c.V1);
                    p.WriteU16((c.S0 + (38U)), (ushort)c.A3);
                    c.S0 = p.ReadU32((c.S0));
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1U;
                }
                c.S1 = c.S1 + 1U;
                c.V0 = 32U;
                c.V1 = 48U;
                c.A0 = 64U;
                c.T3 = 351U;
                c.T1 = 16U;
                // S0 is reloaded from offset 124, so the five records below start again at the
                // head and overwrite parts of what the loops above stored. These five steps follow
                // links with no null checks, so the list is expected to hold at least five
                // records.
                c.S0 = p.ReadU32((c.S2 + (124U)));
                c.T0 = 56U;
                // Record 1: bytes 4–6, 16–18, 28–30 and 40–42 each get one value three times: 32,
                // 48, 64 and 48.
                p.WriteU8((c.S0 + (6U)), (byte)c.V0);
                p.WriteU8((c.S0 + (5U)), (byte)c.V0);
                p.WriteU8((c.S0 + (4U)), (byte)c.V0);
                p.WriteU8((c.S0 + (18U)), (byte)c.V1);
                p.WriteU8((c.S0 + (17U)), (byte)c.V1);
                p.WriteU8((c.S0 + (16U)), (byte)c.V1);
                p.WriteU8((c.S0 + (30U)), (byte)c.A0);
                p.WriteU8((c.S0 + (29U)), (byte)c.A0);
                p.WriteU8((c.S0 + (28U)), (byte)c.A0);
                p.WriteU8((c.S0 + (42U)), (byte)c.V1);
                p.WriteU8((c.S0 + (41U)), (byte)c.V1);
                p.WriteU8((c.S0 + (40U)), (byte)c.V1);
                // Record 2: bytes 4–6 become 16, 0, 56 and that word is copied to 16, 28 and 40.
                // Halfwords 14, 38 and 50 get 351, 81 and 8. Record 4 below repeats this pattern.
                c.S0 = p.ReadU32((c.S0));
                c.T2 = 81U;
                p.WriteU8((c.S0 + (4U)), (byte)c.T1);
                p.WriteU8((c.S0 + (5U)), (byte)(0));
                p.WriteU8((c.S0 + (6U)), (byte)c.T0);
                c.V0 = p.ReadU32((c.S0 + (4U)));
                c.A1 = p.ReadU32((c.S0 + (4U)));
                c.A2 = p.ReadU32((c.S0 + (4U)));
                c.A3 = 8U;
                p.WriteU16((c.S0 + (14U)), (ushort)c.T3);
                p.WriteU16((c.S0 + (38U)), (ushort)c.T2);
                p.WriteU16((c.S0 + (50U)), (ushort)c.A3);
                p.WriteU32((c.S0 + (16U)), c.V0);
                p.WriteU32((c.S0 + (28U)), c.A1);
                p.WriteU32((c.S0 + (40U)), c.A2);
                // Record 3 has the same layout as record 1, with values 64, 48, 80 and 48.
                c.S0 = p.ReadU32((c.S0));
                c.V0 = 80U;
                p.WriteU8((c.S0 + (6U)), (byte)c.A0);
                p.WriteU8((c.S0 + (5U)), (byte)c.A0);
                p.WriteU8((c.S0 + (4U)), (byte)c.A0);
                p.WriteU8((c.S0 + (18U)), (byte)c.V1);
                p.WriteU8((c.S0 + (17U)), (byte)c.V1);
                p.WriteU8((c.S0 + (16U)), (byte)c.V1);
                p.WriteU8((c.S0 + (30U)), (byte)c.V0);
                p.WriteU8((c.S0 + (29U)), (byte)c.V0);
                p.WriteU8((c.S0 + (28U)), (byte)c.V0);
                p.WriteU8((c.S0 + (42U)), (byte)c.V1);
                p.WriteU8((c.S0 + (41U)), (byte)c.V1);
                p.WriteU8((c.S0 + (40U)), (byte)c.V1);
                c.S0 = p.ReadU32((c.S0));
                p.WriteU8((c.S0 + (4U)), (byte)c.T1);
                p.WriteU8((c.S0 + (5U)), (byte)(0));
                p.WriteU8((c.S0 + (6U)), (byte)c.T0);
                c.V0 = p.ReadU32((c.S0 + (4U)));
                c.V1 = p.ReadU32((c.S0 + (4U)));
                c.A1 = p.ReadU32((c.S0 + (4U)));
                p.WriteU16((c.S0 + (14U)), (ushort)c.T3);
                p.WriteU16((c.S0 + (38U)), (ushort)c.T2);
                p.WriteU16((c.S0 + (50U)), (ushort)c.A3);
                p.WriteU32((c.S0 + (16U)), c.V0);
                c.V0 = 3U;
                p.WriteU32((c.S0 + (28U)), c.V1);
                p.WriteU32((c.S0 + (40U)), c.A1);
                // Record 5: byte 7 is set to 3 and bytes 4–6 to 64, 24, 72, and halfwords 38 and
                // 50 get 82 and 6. Word 4 is copied to 16, and the word read from 40 is stored
                // into 28 after the byte writes there.
                c.S0 = p.ReadU32((c.S0));
                c.V1 = 24U;
                p.WriteU8((c.S0 + (7U)), (byte)c.V0);
                c.V0 = 72U;
                p.WriteU8((c.S0 + (4U)), (byte)c.A0);
                p.WriteU8((c.S0 + (5U)), (byte)c.V1);
                p.WriteU8((c.S0 + (6U)), (byte)c.V0);
                p.WriteU8((c.S0 + (29U)), (byte)c.V1);
                c.V1 = p.ReadU32((c.S0 + (4U)));
                c.A0 = p.ReadU32((c.S0 + (40U)));
                c.V0 = 200U;
                p.WriteU8((c.S0 + (28U)), (byte)c.V0);
                c.V0 = 104U;
                p.WriteU8((c.S0 + (30U)), (byte)c.V0);
                c.V0 = 82U;
                p.WriteU16((c.S0 + (38U)), (ushort)c.V0);
                c.V0 = 6U;
                p.WriteU16((c.S0 + (50U)), (ushort)c.V0);
                p.WriteU32((c.S0 + (16U)), c.V1);
                p.WriteU32((c.S0 + (28U)), c.A0);
                goto L0;
            }
            // Reached only when the index was -1; the entity is destroyed and the function returns
            // without touching any record.
            c.A0 = c.S2;
            c.RA = 2149267096U;
            DestroyEntity_rdai(c, m);
            goto L4;
        L0:
            c.A0 = c.SP + 88U;
            c.A1 = 15U;
            c.A2 = 513U;
            c.A3 = 16U;
            c.V0 = 256U;
            p.WriteU16((c.SP + (90U)), (ushort)c.V0);
            c.V0 = 16U;
            p.WriteU16((c.SP + (92U)), (ushort)c.V0);
            c.V0 = 1U;
            p.WriteU16((c.SP + (94U)), (ushort)c.V0);
            c.V0 = 8U;
            p.WriteU8((c.SP + (96U)), (byte)c.V0);
            c.V0 = 56U;
            p.WriteU8((c.SP + (98U)), (byte)c.V0);
            c.V0 = c.SP + 96U;
            p.WriteU16((c.SP + (88U)), (ushort)(0));
            p.WriteU8((c.SP + (97U)), (byte)(0));
            p.WriteU32((c.SP + (16U)), c.V0);
            c.RA = 2149267180U;
            Dispatcher.Call(c, m, 2149262712U);
            goto L4;
        L1:
            c.A0 = 1024U;
            c.RA = 2149267196U;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 128U;
            c.A1 = 160U;
            c.RA = 2149267208U;
            SoTN_main.SetGeomOffset(c, m);
            // Loop state: S0 walks records from the head, and S5 steps 16 bytes per pass through
            // vectors starting at base+3220. S3 is the stack matrix, and S1 counts passes 0–7. S4
            // starts at 513 and grows by 2 each pass. S6 and FP hold 4 and 21, and S7 masks the
            // upper halfword.
            c.S0 = p.ReadU32((c.S2 + (124U)));
            c.S5 = 2149056512U;
            c.S5 = c.S5 + 3220U;
            c.S1 = 0U;
            c.S3 = c.SP + 56U;
            c.S6 = 4U;
            c.FP = 21U;
            c.S7 = 4294901760U;
            c.S4 = 513U;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Each pass rebuilds the matrix from the angle vector at base+3364 plus a Z
                // rotation of 2048, then applies that pass's translation.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 3364U;
                c.A1 = c.S3;
                c.RA = 2149267260U;
                SoTN_main.RotMatrix(c, m);
                c.A0 = 2048U;
                c.A1 = c.S3;
                c.RA = 2149267272U;
                SoTN_main.RotMatrixZ(c, m);
                // Copies the pass's 16-byte vector to SP+40, so adjusting it leaves the table
                // unchanged.
                c.V0 = p.ReadU32((c.S5));
                c.V1 = p.ReadU32((c.S5 + (4U)));
                c.A0 = p.ReadU32((c.S5 + (8U)));
                c.A1 = p.ReadU32((c.S5 + (12U)));
                p.WriteU32((c.SP + (40U)), c.V0);
                p.WriteU32((c.SP + (44U)), c.V1);
                p.WriteU32((c.SP + (48U)), c.A0);
                p.WriteU32((c.SP + (52U)), c.A1);
                c.A0 = c.S3;
                // The translation becomes x-128 plus the entity x (signed halfword at 2), y-160
                // plus the entity y (signed halfword at 6), and z+1024. These match the numbers
                // given to SetGeomOffset and SetGeomScreen. A table x of 128 with entity x 40
                // gives 40.
                c.V0 = p.ReadU32((c.SP + (40U)));
                c.V1 = (uint)(short)p.ReadU16((c.S2 + (2U)));
                c.V0 = c.V0 - 128U;
                c.V0 = c.V0 + c.V1;
                c.V1 = p.ReadU32((c.SP + (44U)));
                c.A1 = c.SP + 40U;
                p.WriteU32((c.SP + (40U)), c.V0);
                c.V0 = p.ReadU32((c.SP + (48U)));
                c.A2 = (uint)(short)p.ReadU16((c.S2 + (6U)));
                c.V0 = c.V0 + 1024U;
                c.V1 = c.V1 - 160U;
                c.V1 = c.V1 + c.A2;
                p.WriteU32((c.SP + (48U)), c.V0);
                p.WriteU32((c.SP + (44U)), c.V1);
                c.RA = 2149267368U;
                // TransMatrix puts the vector into the matrix. SetRotMatrix and SetTransMatrix
                // then load it as the current transform, which the projection calls read.
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 2149267376U;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 2149267384U;
                SoTN_main.SetTransMatrix(c, m);
                // Pass 0 projects one point (base+3212) and lays out five records around its
                // screen position; passes 1–7 project four-point shapes instead.
                if (c.S1 != 0U)
                {
                    c.V0 = c.SP + 104U;
                }
                else
                {
                    c.V0 = c.SP + 104U;
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 3212U;
                    c.A1 = c.SP + 104U;
                    c.A2 = c.SP + 108U;
                    c.A3 = c.SP + 112U;
                    c.RA = 2149267416U;
                    SoTN_main.RotTransPers(c, m);
                    // For a projected sx,sy, records 1 and 2 span x sx-45..sx and records 3 and 4
                    // span x sx..sx+45, all with y running from sy+62 to sy-62. For sx=100 and
                    // sy=120 that is x 55..100 and 100..145, y 182..58. Halfword 50 alternates 4,
                    // 21, 4, 21, 4.
                    p.WriteU16((c.S0 + (50U)), (ushort)c.S6);
                    c.V1 = p.ReadU16((c.SP + (104U)));
                    c.A2 = (uint)(short)p.ReadU16((c.SP + (106U)));
                    c.V0 = c.V1 - 45U;
                    c.A0 = c.A2 + 62U;
                    c.A1 = c.A2 - 62U;
                    p.WriteU16((c.S0 + (32U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (8U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (44U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (20U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (22U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (10U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (46U)), (ushort)c.A1);
                    p.WriteU16((c.S0 + (34U)), (ushort)c.A1);
                    c.S0 = p.ReadU32((c.S0));
                    p.WriteU16((c.S0 + (32U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (8U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (44U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (20U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (22U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (10U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (46U)), (ushort)c.A1);
                    p.WriteU16((c.S0 + (34U)), (ushort)c.A1);
                    p.WriteU16((c.S0 + (50U)), (ushort)c.FP);
                    c.S0 = p.ReadU32((c.S0));
                    c.V0 = c.V1 + 45U;
                    p.WriteU16((c.S0 + (32U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (8U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (44U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (20U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (22U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (10U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (46U)), (ushort)c.A1);
                    p.WriteU16((c.S0 + (34U)), (ushort)c.A1);
                    p.WriteU16((c.S0 + (50U)), (ushort)c.S6);
                    c.S0 = p.ReadU32((c.S0));
                    p.WriteU16((c.S0 + (32U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (8U)), (ushort)c.V0);
                    c.V0 = c.V1 - 8U;
                    p.WriteU16((c.S0 + (44U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (20U)), (ushort)c.V1);
                    p.WriteU16((c.S0 + (22U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (10U)), (ushort)c.A0);
                    p.WriteU16((c.S0 + (46U)), (ushort)c.A1);
                    p.WriteU16((c.S0 + (34U)), (ushort)c.A1);
                    p.WriteU16((c.S0 + (50U)), (ushort)c.FP);
                    // Record 5 gets sx-8 and sx+8 at 8 and 20 and the entity x minus and plus 24
                    // at 32 and 44. It gets sy-56 at 10 and 22 and the entity y minus 194 at 34
                    // and 46.
                    c.S0 = p.ReadU32((c.S0));
                    c.V1 = c.V1 + 8U;
                    p.WriteU16((c.S0 + (8U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (20U)), (ushort)c.V1);
                    c.V0 = p.ReadU16((c.S2 + (2U)));
                    c.V0 = c.V0 - 24U;
                    p.WriteU16((c.S0 + (32U)), (ushort)c.V0);
                    c.V0 = p.ReadU16((c.S2 + (2U)));
                    c.A2 = c.A2 - 56U;
                    p.WriteU16((c.S0 + (22U)), (ushort)c.A2);
                    p.WriteU16((c.S0 + (10U)), (ushort)c.A2);
                    c.V0 = c.V0 + 24U;
                    p.WriteU16((c.S0 + (44U)), (ushort)c.V0);
                    c.V0 = p.ReadU16((c.S2 + (6U)));
                    p.WriteU16((c.S0 + (50U)), (ushort)c.S6);
                    c.V0 = c.V0 - 194U;
                    p.WriteU16((c.S0 + (46U)), (ushort)c.V0);
                    p.WriteU16((c.S0 + (34U)), (ushort)c.V0);
                    // L2 advances past record 5, so pass 0 uses five records.
                    goto L2;
                }
                // RotTransPers4 takes four vectors 8 bytes apart at base+3180..3204. The screen
                // points go to SP+104, 116, 120 and 124, and the depth and flag go to 108 and 112.
                // These six output addresses pass through the stack slots 16–36.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 3180U;
                c.A1 = 2149056512U;
                c.A1 = c.A1 + 3188U;
                c.A2 = 2149056512U;
                c.A2 = c.A2 + 3196U;
                c.A3 = 2149056512U;
                c.A3 = c.A3 + 3204U;
                p.WriteU32((c.SP + (16U)), c.V0);
                c.V0 = c.SP + 116U;
                p.WriteU32((c.SP + (20U)), c.V0);
                c.V0 = c.SP + 120U;
                p.WriteU32((c.SP + (24U)), c.V0);
                c.V0 = c.SP + 124U;
                p.WriteU32((c.SP + (28U)), c.V0);
                c.V0 = c.SP + 108U;
                p.WriteU32((c.SP + (32U)), c.V0);
                c.V0 = c.SP + 112U;
                p.WriteU32((c.SP + (36U)), c.V0);
                c.RA = 2149267768U;
                SoTN_main.RotTransPers4(c, m);
                // If the third point's y (signed halfword at 122) is 241 or more, the pass jumps
                // to L3 without writing or advancing S0, so the next pass reuses the same records.
                // S4 still grows by 2.
                c.V0 = (uint)(short)p.ReadU16((c.SP + (122U)));
                c.V0 = ((int)(c.V0)) < ((int)(241U)) ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    goto L3;
                }
                // Otherwise two records are filled, and halfword 14 gets S4, which on pass k is
                // 513+2k.
                c.T0 = p.ReadU32((c.SP + (104U)));
                c.T1 = p.ReadU32((c.SP + (116U)));
                p.WriteU16((c.S0 + (14U)), (ushort)c.S4);
                p.WriteU16((c.S0 + (50U)), (ushort)(0));
                c.V1 = (uint)(short)p.ReadU16((c.SP + (116U)));
                c.A2 = p.ReadU32((c.SP + (120U)));
                c.A3 = p.ReadU32((c.SP + (124U)));
                c.A0 = (uint)(short)p.ReadU16((c.SP + (124U)));
                // Midpoint of packed points 0 and 1. The upper half comes from halving the whole
                // 32-bit sum, where adding the sign bit first rounds toward zero, and then
                // masking. The lower half halves the sum of the signed x halves. For (100,50) and
                // (140,70) the words sum to 120<<16|240, which gives x 120 and y 60.
                c.A1 = c.T0 + c.T1;
                c.V0 = c.A1 >> 31;
                c.A1 = c.A1 + c.V0;
                c.A1 = (uint)(((int)(c.A1)) >> 1);
                c.V0 = (uint)(short)p.ReadU16((c.SP + (104U)));
                c.A1 = c.A1 & c.S7;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(((int)(c.V0)) >> 1);
                c.A1 = c.A1 | c.V0;
                // The midpoint of points 2 and 3 is built the same way.
                c.V1 = c.A2 + c.A3;
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)(((int)(c.V1)) >> 1);
                c.V0 = (uint)(short)p.ReadU16((c.SP + (120U)));
                c.V1 = c.V1 & c.S7;
                // The first record gets point 0, mid01, point 2 and mid23 at 8, 20, 32 and 44. The
                // second gets point 1, mid01, point 3 and mid23, so the shape is split at the two
                // midpoints.
                p.WriteU32((c.S0 + (8U)), c.T0);
                p.WriteU32((c.S0 + (20U)), c.A1);
                p.WriteU32((c.S0 + (32U)), c.A2);
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)(((int)(c.V0)) >> 1);
                c.V1 = c.V1 | c.V0;
                p.WriteU32((c.S0 + (44U)), c.V1);
                c.S0 = p.ReadU32((c.S0));
                p.WriteU16((c.S0 + (14U)), (ushort)c.S4);
                p.WriteU32((c.S0 + (8U)), c.T1);
                p.WriteU32((c.S0 + (20U)), c.A1);
                p.WriteU32((c.S0 + (32U)), c.A3);
                p.WriteU32((c.S0 + (44U)), c.V1);
                p.WriteU16((c.S0 + (50U)), (ushort)(0));
            L2:
                c.S0 = p.ReadU32((c.S0));
            L3:
                c.S4 = c.S4 + 2U;
                c.S1 = c.S1 + 1U;
                c.V0 = ((int)(c.S1)) < ((int)(8U)) ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    break;
                }
                c.S5 = c.S5 + 16U;
            }
            // Records after the last one written on this call get halfword 50 set to 8; the walk
            // stops at the first null link.
            c.S5 = c.S5 + 16U;
            if (c.S0 == 0U)
            {
                c.V0 = 8U;
            }
            else
            {
                c.V0 = 8U;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16((c.S0 + (50U)), (ushort)c.V0);
                    c.S0 = p.ReadU32((c.S0));
                } while (c.S0 != 0U);
            }
        L4:
            c.RA = p.ReadU32((c.SP + (164U)));
            c.FP = p.ReadU32((c.SP + (160U)));
            c.S7 = p.ReadU32((c.SP + (156U)));
            c.S6 = p.ReadU32((c.SP + (152U)));
            c.S5 = p.ReadU32((c.SP + (148U)));
            c.S4 = p.ReadU32((c.SP + (144U)));
            c.S3 = p.ReadU32((c.SP + (140U)));
            c.S2 = p.ReadU32((c.SP + (136U)));
            c.S1 = p.ReadU32((c.SP + (132U)));
            c.S0 = p.ReadU32((c.SP + (128U)));
            c.SP = c.SP + (168U);
        }

        /// <summary>
        /// Acts only on step 0. It initializes from the same data as func_801B3368, requests an
        /// index with A1=5 and lays its records out in a row. The index is kept at offset 100, but
        /// the record pointer is not stored at 124. Any other step returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntityBackgroundSkyLand(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - (24U);
            p.WriteU32((c.SP + (16U)), c.S0);
            c.S0 = c.A0;
            p.WriteU32((c.SP + (20U)), c.RA);
            c.V0 = p.ReadU16((c.S0 + (44U)));
            if (c.V0 == 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2072U;
                c.RA = 2149268092U;
                RDAI_InitializeEntity(c, m);
                c.A0 = 4U;
                c.V0 = 2147745792U;
                c.V0 = p.ReadU32((c.V0 - (14408U)));
                c.A1 = 5U;
                c.RA = 2149268116U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = 4294967295U;
                // -1 destroys the entity and leaves through L0; any other result continues at 551.
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149268144U;
                    DestroyEntity_rdai(c, m);
                    goto L0;
                }
                // The same 52-byte stride: ((i*2+i)*4+i)*4 = 52i, added to the table base
                // 2148007936+28652.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.A0 = c.V0 + c.V1;
                c.A2 = 0U;
                c.V0 = p.ReadU32((c.S0 + (52U)));
                c.V1 = 8388608U;
                p.WriteU32((c.S0 + (100U)), c.A1);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0U)
                {
                    p.WriteU32((c.S0 + (52U)), c.V0);
                }
                else
                {
                    p.WriteU32((c.S0 + (52U)), c.V0);
                    // A2 is the running right edge. Each record spans x from the previous edge to
                    // that edge plus 62, so the records cover 0..62, 62..124, 124..186 and so on.
                    // Every record has y 64 at 10 and 22 and y 18 at 34 and 46.
                    c.T4 = 15U;
                    c.T3 = 197U;
                    c.T2 = 65U;
                    c.T1 = 127U;
                    c.T0 = 169U;
                    c.A3 = 198U;
                    c.A1 = 64U;
                    c.V1 = 18U;
                    c.V0 = c.A2;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A2 = c.A2 + 62U;
                        p.WriteU16((c.A0 + (32U)), (ushort)c.V0);
                        p.WriteU16((c.A0 + (8U)), (ushort)c.V0);
                        c.V0 = c.A2;
                        p.WriteU16((c.A0 + (44U)), (ushort)c.V0);
                        p.WriteU16((c.A0 + (20U)), (ushort)c.V0);
                        c.V0 = 16U;
                        // Halfwords 26, 14 and 38 get 15, 197 and 16. The byte pairs at 12/13,
                        // 24/25, 36/37 and 48/49 get (65,169), (127,169), (65,198) and (127,198).
                        p.WriteU16((c.A0 + (26U)), (ushort)c.T4);
                        p.WriteU16((c.A0 + (14U)), (ushort)c.T3);
                        p.WriteU8((c.A0 + (36U)), (byte)c.T2);
                        p.WriteU8((c.A0 + (12U)), (byte)c.T2);
                        p.WriteU8((c.A0 + (48U)), (byte)c.T1);
                        p.WriteU8((c.A0 + (24U)), (byte)c.T1);
                        p.WriteU8((c.A0 + (25U)), (byte)c.T0);
                        p.WriteU8((c.A0 + (13U)), (byte)c.T0);
                        p.WriteU8((c.A0 + (49U)), (byte)c.A3);
                        p.WriteU8((c.A0 + (37U)), (byte)c.A3);
                        p.WriteU16((c.A0 + (22U)), (ushort)c.A1);
                        p.WriteU16((c.A0 + (10U)), (ushort)c.A1);
                        p.WriteU16((c.A0 + (46U)), (ushort)c.V1);
                        p.WriteU16((c.A0 + (34U)), (ushort)c.V1);
                        p.WriteU16((c.A0 + (38U)), (ushort)c.V0);
                        p.WriteU16((c.A0 + (50U)), (ushort)(0));
                        // Follows the link word; a null link ends the row no matter how many
                        // records were filled.
                        c.A0 = p.ReadU32((c.A0));
                        if (c.A0 == 0U)
                        {
                            break;
                        }
                        c.V0 = c.A2;
                    }
                    c.V0 = c.A2;
                }
            }
        L0:
            c.RA = p.ReadU32((c.SP + (20U)));
            c.S0 = p.ReadU32((c.SP + (16U)));
            c.SP = c.SP + (24U);
        }
    }
}
