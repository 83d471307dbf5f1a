/*
 * Advances a seven-step state machine for the entity whose address arrives in A0. The step number
 * lives in the halfword at offset 44, and a table in memory picks each step's code. The steps get
 * blocks of linked 52-byte nodes through a function pointer, set the nodes' colors and
 * coordinates, and fade the last node by 8 per call. Later steps lay 16 nodes on a circle around
 * the entity and cycle their colors through shared words near 0x801D0000. The entity keeps the
 * block number at offset 100, the first node at 124 and the last at 128, and each node links to
 * the next through its first word.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Runs one update per call and leaves through the register-restoring exit at L13. The
        /// table's default path is the exception: it returns straight after Dispatcher.Call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId19_rbo5(CpuContext c, IMemory m)
        {
            // The memory passed in must be a PSMemory; any other IMemory makes this cast throw
            // InvalidCastException.
            PSMemory p = (PSMemory)m;

            // Reserves a 0x38-byte frame and saves the callee-saved registers at offsets 16 to 52.
            // L13 reloads them from the same offsets, so the two lists must change together.
            c.SP -= 0x38;
            p.WriteU32(c.SP + 28U, c.S3);
            c.S3 = c.A0;
            p.WriteU32(c.SP + 52U, c.RA);
            p.WriteU32(c.SP + 48U, c.FP);
            p.WriteU32(c.SP + 44U, c.S7);
            p.WriteU32(c.SP + 40U, c.S6);
            p.WriteU32(c.SP + 36U, c.S5);
            p.WriteU32(c.SP + 32U, c.S4);
            p.WriteU32(c.SP + 24U, c.S2);
            p.WriteU32(c.SP + 20U, c.S1);
            p.WriteU32(c.SP + 16U, c.S0);
            // A step of 7 or more skips the table and exits with nothing changed.
            c.V1 = p.ReadU16(c.S3 + 44U);
            c.V0 = c.V1 < 7U ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L13;
            }
            // Table entries are four bytes each, so step 3 reads the word at 0x801B0000 + 11248 +
            // 12.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000U;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At + 11248U);
            // Known targets jump to the labels below; any other entry is called as a function
            // through the dispatcher.
            switch (c.V0)
            {
                case 0x801B426Cu: goto L0;
                case 0x801B4284u: goto L1;
                case 0x801B42A0u: goto L2;
                case 0x801B435Cu: goto L4;
                case 0x801B444Cu: goto L5;
                case 0x801B44E4u: goto L9;
                case 0x801B4718u: goto L12;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        // Step 0 calls InitializeEntity_rbo5 with A0 = 0x80180000 + 1000 and does not write the
        // step word itself.
        L0:;
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 1000U;
            c.RA = 0x801B427CU;
            InitializeEntity_rbo5(c, m);
            goto L13;
        // Step 1 waits while the byte at offset 132 is zero. Once it is set, the byte is cleared
        // and the step becomes 2 through L7 and L8.
        L1:;
            c.V0 = p.ReadU8(c.S3 + 132U);
            if (c.V0 == 0) goto L13;
            c.V0 = p.ReadU16(c.S3 + 44U);
            p.WriteU8(c.S3 + 132U, 0);
            goto L7;
        // Step 2 requests a block through the pointer stored at 0x80040000 - 14368, with A0 = 0x11
        // and A1 = 0x30.
        L2:;
            c.A0 = 0x11U;
            c.V0 = 0x80040000U;
            c.V0 = p.ReadU32(c.V0 - 14368U);
            c.A1 = 0x30U;
            c.RA = 0x801B42B8U;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so 0xFFFF counts as -1. That value sends
            // the entity to DestroyEntity_rbo5 without advancing the step.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFU;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L14;
            }
            // Builds index × 52 from shifts and adds (2a, 3a, 12a, 13a, 52a). Index 3 gives 156,
            // which is added to the base 0x80080000 + 28652 to get the first node.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 28652U;
            c.S2 = c.V0 + c.V1;
            // Bit 0x800000 is ORed into the word at offset 52, so its other bits are kept.
            c.V0 = p.ReadU32(c.S3 + 52U);
            c.V1 = 0x800000U;
            p.WriteU32(c.S3 + 100U, c.A0);
            p.WriteU32(c.S3 + 124U, c.S2);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S3 + 52U, c.V0);
            // Follows links until a zero link, giving every node color bytes 4 to 6 of 8, halfword
            // 38 of 208 and halfword 50 of 0x33. S0 trails the walk, so it ends on the last node.
            if (c.S2 != 0)
            {
                c.V0 = 8U;
                c.A0 = 208U;
                c.V1 = 0x33U;
                do
                {
                    Interrupts.Poll(c, m);
                    c.S0 = c.S2;
                    p.WriteU8(c.S2 + 6U, (byte)c.V0);
                    p.WriteU8(c.S2 + 5U, (byte)c.V0);
                    p.WriteU8(c.S2 + 4U, (byte)c.V0);
                    p.WriteU16(c.S2 + 38U, (ushort)c.A0);
                    p.WriteU16(c.S2 + 50U, (ushort)c.V1);
                    c.S2 = p.ReadU32(c.S2);
                } while (c.S2 != 0);
            }
            // S0 is set only inside the loop, so storing the last node here relies on the first
            // address being nonzero.
            p.WriteU32(c.S3 + 128U, c.S0);
            goto L3;
        L14:;
            c.A0 = c.S3;
            c.RA = 0x801B4348U;
            DestroyEntity_rbo5(c, m);
            goto L13;
        L3:;
            c.V0 = p.ReadU16(c.S3 + 44U);
            c.V0 = c.V0 + 1U;
            goto L8;
        // Step 3 takes the upper 16 bits of the word 60 bytes before the entity, rounded toward
        // zero. Adding 0xFFFF before the shift makes -0x18000 give -1 rather than -2.
        L4:;
            c.V1 = p.ReadU32(c.S3 - 60U);
            if ((int)c.V1 >= 0)
            {
                c.V0 = (uint)((int)c.V1 >> 16);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 >> 16);
                c.V0 = 0xFFFFU;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.V1 >> 16);
            }
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V0;
            }
            else
            {
                c.A2 = c.V0;
                c.A2 = 0U - c.V0;
            }
            // A2 is now that part's absolute value. A0 starts at twice A2 plus 64, A1 at 0x94, A3
            // at halfword 6 minus 40, and T0 at halfword 2 minus A2.
            c.S0 = 0;
            c.A1 = 0xFFFFFF94U;
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 15);
            c.A0 = c.V0 + 64U;
            c.S2 = p.ReadU32(c.S3 + 124U);
            c.V0 = p.ReadU16(c.S3 + 6U);
            c.T1 = p.ReadU16(c.S3 + 2U);
            c.A3 = c.V0 - 40U;
            c.T0 = c.T1 - c.A2;
            // Rewrites exactly 32 nodes without checking links, so the list must hold at least 32.
            // Node i gets halfword 8 = T0 + i - 32 and halfword 10 = A3 + i - 32, and bytes 12 and
            // 13 drop by 2 per node: byte 13 goes from 148 on node 0 to 86 on node 31.
            while (true)
            {
                Interrupts.Poll(c, m);
                p.WriteU8(c.S2 + 13U, (byte)c.A1);
                c.A1 = c.A1 - 2U;
                p.WriteU8(c.S2 + 12U, (byte)c.A0);
                c.V0 = c.S0 - 32U;
                c.S0 = c.S0 + 1U;
                c.V1 = c.T0 + c.V0;
                c.V0 = c.A3 + c.V0;
                p.WriteU16(c.S2 + 10U, (ushort)c.V0);
                c.V0 = (int)c.S0 < 32 ? 1U : 0U;
                p.WriteU16(c.S2 + 8U, (ushort)c.V1);
                c.S2 = p.ReadU32(c.S2);
                if (c.V0 == 0) break;
                c.A0 = c.A0 - 2U;
            }
            // Any nodes past the 32nd share position (halfword 2 - A2, halfword 6 - 40), byte 12 =
            // 2 × A2 and byte 13 = 84.
            c.A0 = c.A0 - 2U;
            c.V0 = c.A2 << 16;
            if (c.S2 != 0)
            {
                c.V1 = c.T1 - c.A2;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.A0 = 84U;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S2 + 8U, (ushort)c.V1);
                    p.WriteU16(c.S2 + 10U, (ushort)c.A3);
                    p.WriteU8(c.S2 + 12U, (byte)c.V0);
                    p.WriteU8(c.S2 + 13U, (byte)c.A0);
                    c.S2 = p.ReadU32(c.S2);
                } while (c.S2 != 0);
            }
            // While the byte at offset 132 is zero, step 3 repeats. Otherwise the last node moves
            // to 0,0 with bytes 12 and 13 set to 0xFF.
            c.V0 = p.ReadU8(c.S3 + 132U);
            c.S0 = p.ReadU32(c.S3 + 128U);
            c.V1 = 0xFFU;
            if (c.V0 == 0) goto L13;
            c.V0 = p.ReadU8(c.S0 + 4U);
            p.WriteU16(c.S0 + 8U, 0);
            p.WriteU16(c.S0 + 10U, 0);
            p.WriteU8(c.S0 + 12U, (byte)c.V1);
            // Below 248, byte 4 rises by 8 and the step stays; at 248 or above, L6 advances the
            // step. For example, 240 becomes 248 on this call and the next call moves on.
            c.V0 = c.V0 < 248U ? 1U : 0U;
            p.WriteU8(c.S0 + 13U, (byte)c.V1);
            if (c.V0 == 0) goto L6;
            c.V0 = p.ReadU8(c.S0 + 4U);
            c.V0 = c.V0 + 8U;
            goto L10;
        // Step 4 sets the first node's byte 7 to 1, its color to 0xFF and halfword 38 to 0x40. It
        // gives every later node halfword 50 = 8, then sets the last node's halfword 50 to 49.
        L5:;
            c.S2 = p.ReadU32(c.S3 + 124U);
            c.V0 = 1U;
            p.WriteU8(c.S2 + 7U, (byte)c.V0);
            c.V0 = 0xFFU;
            p.WriteU8(c.S2 + 5U, (byte)c.V0);
            p.WriteU8(c.S2 + 6U, (byte)c.V0);
            p.WriteU8(c.S2 + 4U, (byte)c.V0);
            c.V0 = 0x40U;
            p.WriteU16(c.S2 + 38U, (ushort)c.V0);
            c.S2 = p.ReadU32(c.S2);
            c.V0 = 8U;
            while (c.S2 != 0)
            {
                Interrupts.Poll(c, m);
                p.WriteU16(c.S2 + 50U, (ushort)c.V0);
                c.S2 = p.ReadU32(c.S2);
            }
            // Creates an entity from this one with A0 = 22 and A2 = 0x80070000 + 25304, then calls
            // the pointer at 0x80040000 - 14272 with A0 = A1 = 2.
            c.A0 = 22U;
            c.A1 = c.S3;
            c.V0 = 49U;
            c.S2 = p.ReadU32(c.S3 + 128U);
            c.A2 = 0x80070000U;
            c.A2 = c.A2 + 25304U;
            p.WriteU16(c.S2 + 50U, (ushort)c.V0);
            c.RA = 0x801B44B4U;
            CreateEntityFromEntity_rbo5(c, m);
            c.A0 = 2U;
            c.V0 = 0x80040000U;
            c.V0 = p.ReadU32(c.V0 - 14272U);
            c.A1 = 2U;
            c.RA = 0x801B44CCU;
            Dispatcher.Call(c, m, c.V0);
        L6:;
            c.V0 = p.ReadU16(c.S3 + 44U);
            c.V1 = 1U;
            p.WriteU8(c.S3 + 320U, (byte)c.V1);
        // Steps 3 and 4 set the byte at offset 320 to 1 at L6. Steps 1 to 4 all leave through this
        // increment; step 2 enters at L8 with the step already incremented.
        L7:;
            c.V0 = c.V0 + 1U;
        L8:;
            p.WriteU16(c.S3 + 44U, (ushort)c.V0);
            goto L13;
        // Step 5 dims the last node while byte 4 is 9 or more. Adding 248 to a byte subtracts 8,
        // so 200 becomes 192; bytes 4 to 6 stay equal.
        L9:;
            c.S0 = p.ReadU32(c.S3 + 128U);
            c.V0 = p.ReadU8(c.S0 + 4U);
            c.V0 = c.V0 < 9U ? 1U : 0U;
            if (c.V0 != 0) goto L11;
            c.V0 = p.ReadU8(c.S0 + 4U);
            c.V0 = c.V0 + 248U;
        L10:;
            p.WriteU8(c.S0 + 4U, (byte)c.V0);
            p.WriteU8(c.S0 + 6U, (byte)c.V0);
            p.WriteU8(c.S0 + 5U, (byte)c.V0);
            goto L13;
        // Once byte 4 is below 9, the block number at offset 100 goes to the pointer at 0x80040000
        // - 14412. A new block is then requested as in step 2, with A0 = 4 and A1 = 0x10.
        L11:;
            c.A0 = p.ReadU32(c.S3 + 100U);
            c.V0 = 0x80040000U;
            c.V0 = p.ReadU32(c.V0 - 14412U);
            c.RA = 0x801B4534U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 4U;
            c.V0 = 0x80040000U;
            c.V0 = p.ReadU32(c.V0 - 14368U);
            c.A1 = 0x10U;
            c.RA = 0x801B454CU;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFU;
            // On -1 the step is unchanged, so the next call finds byte 4 still below 9 and repeats
            // both calls.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L13;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 28652U;
            c.S2 = c.V0 + c.V1;
            c.S0 = 0;
            c.FP = 0xFFFFFFE0U;
            // The entity's signed halfwords 2 and 6 become the center. S7 and S6 keep copies of
            // them for the fixed corner of each node.
            c.S5 = (uint)(short)p.ReadU16(c.S3 + 2U);
            c.S4 = (uint)(short)p.ReadU16(c.S3 + 6U);
            c.V0 = p.ReadU32(c.S3 + 52U);
            c.V1 = 0x800000U;
            p.WriteU32(c.S3 + 100U, c.A0);
            p.WriteU32(c.S3 + 124U, c.S2);
            c.S7 = c.S5;
            c.S6 = c.S4;
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S3 + 52U, c.V0);
            c.S1 = c.S0 << 8;
            // Writes 16 nodes without checking links, so this list needs at least 16. Node i uses
            // angles i × 256 and (i + 1) × 256, sixteen steps that total 4096.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 0x801B45B8U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                // An offset is rcos × 4 >> 8, that is rcos divided by 64 rounded down: a result of
                // 4096 places x at center + 64. The y offsets subtract the rsin term in the same
                // way.
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                p.WriteU16(c.S2 + 8U, (ushort)c.V0);
                c.RA = 0x801B45D0U;
                SoTN_main.rsin(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S4 - c.V0;
                p.WriteU16(c.S2 + 10U, (ushort)c.V0);
                c.RA = 0x801B45E8U;
                SoTN_main.rcos(c, m);
                // Byte 12 is 32 + ((rcos >> 4) × 30 >> 8), where 30v is built as ((v << 4) - v) <<
                // 1. For 4096 this gives 256 × 30 = 7680, >> 8 = 30, so the byte is 62. Byte 13 is
                // 0xE0 minus the rsin term, 194 for 4096.
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = c.V1 + 32U;
                p.WriteU8(c.S2 + 12U, (byte)c.V1);
                c.RA = 0x801B460CU;
                SoTN_main.rsin(c, m);
                c.S0 = c.S0 + 1U;
                c.S1 = c.S0 << 8;
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = c.FP - c.V1;
                p.WriteU8(c.S2 + 13U, (byte)c.V1);
                c.RA = 0x801B4638U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                p.WriteU16(c.S2 + 20U, (ushort)c.V0);
                c.RA = 0x801B4650U;
                SoTN_main.rsin(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S4 - c.V0;
                p.WriteU16(c.S2 + 22U, (ushort)c.V0);
                c.RA = 0x801B4668U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = c.V1 + 32U;
                p.WriteU8(c.S2 + 24U, (byte)c.V1);
                c.RA = 0x801B468CU;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = c.FP - c.V1;
                // These fields are the same for every node, and the fixed corner at halfwords
                // 32/34 and 44/46 is the center.
                c.V0 = 0x20U;
                p.WriteU8(c.S2 + 48U, (byte)c.V0);
                p.WriteU8(c.S2 + 36U, (byte)c.V0);
                c.V0 = 0xE0U;
                p.WriteU8(c.S2 + 49U, (byte)c.V0);
                p.WriteU8(c.S2 + 37U, (byte)c.V0);
                c.V0 = 0x1AU;
                p.WriteU16(c.S2 + 26U, (ushort)c.V0);
                c.V0 = 0x15FU;
                p.WriteU16(c.S2 + 14U, (ushort)c.V0);
                c.V0 = 0x40U;
                p.WriteU16(c.S2 + 38U, (ushort)c.V0);
                c.V0 = 0x406U;
                p.WriteU16(c.S2 + 50U, (ushort)c.V0);
                c.V0 = (int)c.S0 < 0x10 ? 1U : 0U;
                p.WriteU8(c.S2 + 25U, (byte)c.V1);
                p.WriteU16(c.S2 + 46U, (ushort)c.S6);
                p.WriteU16(c.S2 + 34U, (ushort)c.S6);
                p.WriteU16(c.S2 + 44U, (ushort)c.S7);
                p.WriteU16(c.S2 + 32U, (ushort)c.S7);
                c.S2 = p.ReadU32(c.S2);
                if (c.V0 == 0) break;
                c.S1 = c.S0 << 8;
            }
            // Sets the shared word at 0x801D0000 + 9940 to 0x100 and moves to step 6, then runs
            // step 6's first update in this same call.
            c.S1 = c.S0 << 8;
            c.V0 = p.ReadU16(c.S3 + 44U);
            c.V1 = 0x100U;
            c.At = 0x801D0000U;
            p.WriteU32(c.At + 9940U, c.V1);
            c.V0 = c.V0 + 1U;
            p.WriteU16(c.S3 + 44U, (ushort)c.V0);
        // Step 6 runs on every call: it advances the shared angle at +9944 by 16.
        L12:;
            c.A0 = 0x801D0000U;
            c.A0 = p.ReadU32(c.A0 + 9944U);
            c.A0 = c.A0 + 16U;
            c.At = 0x801D0000U;
            p.WriteU32(c.At + 9944U, c.A0);
            c.RA = 0x801B4738U;
            SoTN_main.rsin(c, m);
            // The level at +9948 is rsin >> 8 plus 208, clamped to 0..255. The +9940 level below
            // uses rcos the same way but is not clamped.
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 208U;
            c.At = 0x801D0000U;
            p.WriteU32(c.At + 9948U, c.V0);
            if ((int)c.V0 < 0)
            {
                c.At = 0x801D0000U;
                p.WriteU32(c.At + 9948U, 0U);
            }
            c.V0 = 0x801D0000U;
            c.V0 = p.ReadU32(c.V0 + 9948U);
            c.V0 = (int)c.V0 < 256 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = 0xFFU;
                c.At = 0x801D0000U;
                p.WriteU32(c.At + 9948U, c.V0);
            }
            c.A0 = 0x801D0000U;
            c.A0 = p.ReadU32(c.A0 + 9944U);
            // S4 points to 16 words at 0x80180000 + 1540 that serve as angles for the color bytes.
            c.S4 = 0x80180000U;
            c.S4 = c.S4 + 1540U;
            c.S0 = 0;
            c.RA = 0x801B4794U;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S2 = p.ReadU32(c.S3 + 124U);
            c.V0 = c.V0 + 208U;
            c.At = 0x801D0000U;
            p.WriteU32(c.At + 9940U, c.V0);
            // Node i reads table entries (i + k) mod 16 for k = 0, 5, 10, 1, 6, 11, so node 12
            // with k = 5 reads entry 1. The add-15 fixups apply only to negative indices, which i
            // from 0 to 15 never produces.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = c.S0;
                if ((int)c.S0 < 0) c.V0 = c.S0 + 15U;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.S0 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = p.ReadU32(c.V0);
                c.RA = 0x801B47D4U;
                SoTN_main.rsin(c, m);
                // rsin + 4096 is shifted right 6, multiplied by the +9940 level, and divided by
                // 256 toward zero. For rsin 0 and level 208: 64 × 208 = 13312, and 13312 / 256 =
                // 52.
                c.V0 = c.V0 + 4096U;
                c.V1 = 0x801D0000U;
                c.V1 = p.ReadU32(c.V1 + 9940U);
                c.V0 = (uint)((int)c.V0 >> 6);
                long jk = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)jk;
                c.HI = (uint)(jk >> 32);
                c.V0 = c.LO;
                c.V1 = c.S0 + 5U;
                if ((int)c.V0 < 0) c.V0 = c.V0 + 255U;
                c.V0 = (uint)((int)c.V0 >> 8);
                p.WriteU8(c.S2 + 4U, (byte)c.V0);
                c.V0 = c.V1;
                if ((int)c.V1 < 0) c.V0 = c.S0 + 20U;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = p.ReadU32(c.V0);
                c.RA = 0x801B482CU;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096U;
                c.V1 = 0x801D0000U;
                c.V1 = p.ReadU32(c.V1 + 9940U);
                c.V0 = (uint)((int)c.V0 >> 6);
                long jl = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)jl;
                c.HI = (uint)(jl >> 32);
                c.V0 = c.LO;
                c.V1 = c.S0 + 10U;
                if ((int)c.V0 < 0) c.V0 = c.V0 + 255U;
                c.V0 = (uint)((int)c.V0 >> 8);
                p.WriteU8(c.S2 + 5U, (byte)c.V0);
                c.V0 = c.V1;
                if ((int)c.V1 < 0) c.V0 = c.S0 + 25U;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = p.ReadU32(c.V0);
                c.RA = 0x801B4884U;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096U;
                c.V1 = 0x801D0000U;
                c.V1 = p.ReadU32(c.V1 + 9940U);
                c.V0 = (uint)((int)c.V0 >> 6);
                long jm = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)jm;
                c.HI = (uint)(jm >> 32);
                c.V0 = c.LO;
                c.S1 = c.S0 + 1U;
                if ((int)c.V0 < 0) c.V0 = c.V0 + 255U;
                c.V0 = (uint)((int)c.V0 >> 8);
                p.WriteU8(c.S2 + 6U, (byte)c.V0);
                c.V0 = c.S1;
                if ((int)c.S1 < 0) c.V0 = c.S0 + 16U;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.S1 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = p.ReadU32(c.V0);
                c.RA = 0x801B48DCU;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096U;
                c.V1 = 0x801D0000U;
                c.V1 = p.ReadU32(c.V1 + 9940U);
                c.V0 = (uint)((int)c.V0 >> 6);
                long jn = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)jn;
                c.HI = (uint)(jn >> 32);
                c.V0 = c.LO;
                c.V1 = c.S0 + 6U;
                if ((int)c.V0 < 0) c.V0 = c.V0 + 255U;
                c.V0 = (uint)((int)c.V0 >> 8);
                p.WriteU8(c.S2 + 16U, (byte)c.V0);
                c.V0 = c.V1;
                if ((int)c.V1 < 0) c.V0 = c.S0 + 21U;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = p.ReadU32(c.V0);
                c.RA = 0x801B4934U;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096U;
                c.V1 = 0x801D0000U;
                c.V1 = p.ReadU32(c.V1 + 9940U);
                c.V0 = (uint)((int)c.V0 >> 6);
                long jo = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)jo;
                c.HI = (uint)(jo >> 32);
                c.V0 = c.LO;
                c.V1 = c.S0 + 11U;
                if ((int)c.V0 < 0) c.V0 = c.V0 + 255U;
                c.V0 = (uint)((int)c.V0 >> 8);
                p.WriteU8(c.S2 + 17U, (byte)c.V0);
                c.V0 = c.V1;
                if ((int)c.V1 < 0) c.V0 = c.S0 + 26U;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = p.ReadU32(c.V0);
                c.RA = 0x801B498CU;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096U;
                c.V1 = 0x801D0000U;
                c.V1 = p.ReadU32(c.V1 + 9940U);
                c.V0 = (uint)((int)c.V0 >> 6);
                long jp = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)jp;
                c.HI = (uint)(jp >> 32);
                c.V0 = c.LO;
                c.V1 = c.S0 << 2;
                if ((int)c.V0 < 0) c.V0 = c.V0 + 255U;
                c.V0 = (uint)((int)c.V0 >> 8);
                // The clamped level's low byte fills bytes 28 to 30 and 40 to 42. Node i's table
                // entry then grows by 32, so the colors keep shifting from call to call.
                p.WriteU8(c.S2 + 18U, (byte)c.V0);
                c.V0 = 0x801D0000U;
                c.V0 = p.ReadU8(c.V0 + 9948U);
                c.V1 = c.V1 + c.S4;
                p.WriteU8(c.S2 + 42U, (byte)c.V0);
                p.WriteU8(c.S2 + 41U, (byte)c.V0);
                p.WriteU8(c.S2 + 40U, (byte)c.V0);
                p.WriteU8(c.S2 + 30U, (byte)c.V0);
                p.WriteU8(c.S2 + 29U, (byte)c.V0);
                p.WriteU8(c.S2 + 28U, (byte)c.V0);
                c.V0 = p.ReadU32(c.V1);
                c.S0 = c.S1;
                c.V0 = c.V0 + 32U;
                p.WriteU32(c.V1, c.V0);
                c.V0 = (int)c.S0 < 0x10 ? 1U : 0U;
                c.S2 = p.ReadU32(c.S2);
            } while (c.V0 != 0);
        // Reloads every saved register from its frame slot and releases the 0x38 bytes.
        L13:;
            c.RA = p.ReadU32(c.SP + 52U);
            c.FP = p.ReadU32(c.SP + 48U);
            c.S7 = p.ReadU32(c.SP + 44U);
            c.S6 = p.ReadU32(c.SP + 40U);
            c.S5 = p.ReadU32(c.SP + 36U);
            c.S4 = p.ReadU32(c.SP + 32U);
            c.S3 = p.ReadU32(c.SP + 28U);
            c.S2 = p.ReadU32(c.SP + 24U);
            c.S1 = p.ReadU32(c.SP + 20U);
            c.S0 = p.ReadU32(c.SP + 16U);
            c.SP += 0x38;
        }
    }
}
