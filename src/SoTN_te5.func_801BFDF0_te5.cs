/*
 * Runs one update of the entity whose address arrives in A0 and stays in S1, as a state machine
 * keyed by the halfword at +0x2C. Steps 0 to 5 come from a six-entry address table. Step 0 builds
 * a linked chain of 52-byte records, and later steps wait on the player, move +0x84 by 0x20 per
 * call between 0xC00 and an open limit, and write the shared words at 0x800729A8 and 0x800729B0.
 * Unless a step exits early, a shared tail then repositions every unhidden record from +0x84 via
 * rcos and rsin and writes four halfwords into a global grid. Bit 0x100 of +0x30 mirrors
 * directions, limits and which records are hidden.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_te5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BFDF0_te5(CpuContext c, IMemory m) {
            // Every memory access goes through PSMemory, so the IMemory passed in must be one or
            // the cast throws InvalidCastException.
            var ps = ((PSMemory)m);
            // Reserves a 0x40-byte stack frame. RA, FP and S0 to S7 are stored at SP+0x18..SP+0x3C
            // and reloaded at L_Exit, so any path that reaches L_Exit hands them back unchanged.
            c.SP -= 0x40;
            ps.WriteU32(c.SP + 0x1C, c.S1);
            // S1 holds the entity for the whole method. A0 is not reassigned before the step code,
            // so step 1 enters TE5_GetSideToPlayer with A0 still the entity.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x3C, c.RA);
            ps.WriteU32(c.SP + 0x38, c.FP);
            ps.WriteU32(c.SP + 0x34, c.S7);
            ps.WriteU32(c.SP + 0x30, c.S6);
            ps.WriteU32(c.SP + 0x2C, c.S5);
            ps.WriteU32(c.SP + 0x28, c.S4);
            ps.WriteU32(c.SP + 0x24, c.S3);
            ps.WriteU32(c.SP + 0x20, c.S2);
            ps.WriteU32(c.SP + 0x18, c.S0);
            // The step is read unsigned, so any value of 6 or more, including one that would be
            // negative as a short, skips the table and goes straight to the shared tail with V1
            // holding the step.
            c.V1 = ps.ReadU16((c.S1 + 0x2C));
            c.V0 = (uint)((c.V1 < 0x6) ? 1 : 0);
            // Both branches compute V0 = step * 4, but only steps 0 to 5 use it, as the table
            // offset.
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table of word-sized targets starts at 0x801BC580, and step n reads the entry
                // at 0x801BC580 + 4n. For example, step 3 reads 0x801BC58C.
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32((c.At - 0x3A80));
                switch (c.V0) {
                    case 0x801BFE4C: goto L_801BFE4C;
                    case 0x801C0198: goto L_801C0198;
                    case 0x801C0308: goto L_801C0308;
                    case 0x801C03B8: goto L_801C03B8;
                    case 0x801C0404: goto L_801C0404;
                    case 0x801C044C: goto L_801C044C;
                    // A table entry matching none of the six labels is passed to Dispatcher.Call,
                    // and the method then returns at once, without the shared tail or the register
                    // reload at L_Exit.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // Step 0, setup: TE5_InitializeEntity is called with 0x801807E8 in A0, then fixed
            // values go to +0x54 (7), +0x56 (1) and +0x14 (0). +0x24 gets the global halfword at
            // 0x80072EAC minus 0x20.
            L_801BFE4C:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x7E8;
                c.RA = 0x801BFE5C;
                TE5_InitializeEntity(c, m);
                c.V0 = 0x7;
                ps.WriteU16((c.S1 + 0x54), (ushort)(c.V0));
                c.V0 = 0x1;
                ps.WriteU16((c.S1 + 0x56), (ushort)(c.V0));
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16((c.V0 + 0x2EAC));
                c.V1 = ps.ReadU16((c.S1 + 0x30));
                ps.WriteU16((c.S1 + 0x14), (ushort)0);
                c.V0 = c.V0 - 0x20;
                ps.WriteU16((c.S1 + 0x24), (ushort)(c.V0));
                c.V0 = ps.ReadU16((c.S1 + 0x6));
                c.V1 = c.V1 & 0x100;
                // +0x6 grows by 0x1F before the chain is built. The edges written into each record
                // are then 0x1F either side of the new value, which is the old value and the old
                // value plus 0x3E.
                c.V0 = c.V0 + 0x1F;
                if (c.V1 == 0u) {
                    ps.WriteU16((c.S1 + 0x6), (ushort)(c.V0));
                } else {
                    ps.WriteU16((c.S1 + 0x6), (ushort)(c.V0));
                    // With bit 0x100 set, the step stored at +0x86 is -4 (0xFFFC as a halfword),
                    // otherwise 4. It is added to +0x2 here and subtracted again in the tail when
                    // S4 is derived.
                    c.V0 = 0xFFFFFFFC;
                    goto L_SetStep;
                }
                c.V0 = 0x4;
            L_SetStep:
                ps.WriteU16((c.S1 + 0x86), (ushort)(c.V0));
                c.V0 = ps.ReadU16((c.S1 + 0x2));
                c.V1 = ps.ReadU16((c.S1 + 0x86));
                c.A0 = 0x4;
                c.V0 = c.V0 + c.V1;
                ps.WriteU16((c.S1 + 0x2), (ushort)(c.V0));
                // Calls the function pointer stored at 0x8003C6B4 with A0 = 4 and A1 = 3. The
                // result is sign-extended from 16 bits and kept at +0x64 as an index into the
                // 52-byte record table.
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32((c.V0 - 0x394C));
                c.A1 = 0x3;
                c.RA = 0x801BFED0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                // A result of -1 is still stored at +0x64, but then 0x801C16F0 is called with the
                // entity and the method leaves through L_Exit, skipping the chain setup and the
                // tail.
                if (c.V0 != c.V1) {
                    ps.WriteU32((c.S1 + 0x64), c.V0);
                } else {
                    ps.WriteU32((c.S1 + 0x64), c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801BFEEC;
                    Dispatcher.Call(c, m, 0x801C16F0);
                    goto L_Exit;
                }
                // T0 walks a source table at 0x80180E84, with one 8-byte row per chain record.
                c.T0 = 0x80180000;
                c.T0 = c.T0 + 0xE84;
                c.S2 = 0;
                c.V1 = ps.ReadU32((c.S1 + 0x64));
                c.A0 = ps.ReadU16((c.S1 + 0x6));
                // The record address is index * 52 + 0x80086A9C, built as ((3v << 2) + v) << 2.
                // For example, index 2 gives 104, so 0x80086B04. Steps 0, 1 and 5 and the tail
                // repeat this calculation.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6A9C;
                c.S0 = c.V0 + c.V1;
                // A3 and A2 are the two edge values written into every record, 0x1F below and 0x1F
                // above the adjusted +0x6.
                c.A3 = c.A0 - 0x1F;
                c.V0 = ps.ReadU32((c.S1 + 0x34));
                c.V1 = 0x800000;
                // Bit 0x800000 of the entity word at +0x34 is set on both branches; the zero test
                // only decides whether the chain is walked.
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u) {
                    ps.WriteU32((c.S1 + 0x34), (uint)(c.V0));
                } else {
                    ps.WriteU32((c.S1 + 0x34), (uint)(c.V0));
                    c.A2 = c.A0 + 0x1F;
                    c.A1 = 0x7F;
                    c.A0 = c.T0 + 0x7;
                    // Builds each record in turn, following the next pointer at +0x0 until it is
                    // zero, while S2 counts records from 0.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Source bytes 0 to 3 go to +0xC, +0x18, +0x24 and +0x30, and bytes 4 to 7
                        // to +0xD, +0x19, +0x25 and +0x31. A0 points at byte 7 of the current row,
                        // so A0 - 6 is byte 1.
                        c.V0 = ps.ReadU8((c.T0 + 0x0));
                        ps.WriteU8((c.S0 + 0xC), (byte)(c.V0));
                        c.V0 = ps.ReadU8((c.A0 - 0x6));
                        ps.WriteU8((c.S0 + 0x18), (byte)(c.V0));
                        c.V0 = ps.ReadU8((c.A0 - 0x5));
                        ps.WriteU8((c.S0 + 0x24), (byte)(c.V0));
                        c.V0 = ps.ReadU8((c.A0 - 0x4));
                        ps.WriteU8((c.S0 + 0x30), (byte)(c.V0));
                        c.V0 = ps.ReadU8((c.A0 - 0x3));
                        ps.WriteU8((c.S0 + 0xD), (byte)(c.V0));
                        c.V0 = ps.ReadU8((c.A0 - 0x2));
                        ps.WriteU8((c.S0 + 0x19), (byte)(c.V0));
                        c.V0 = ps.ReadU8((c.A0 - 0x1));
                        ps.WriteU8((c.S0 + 0x25), (byte)(c.V0));
                        c.V1 = ps.ReadU8((c.A0 + 0x0));
                        // Fixed halfwords 0x1F at +0x1A and 0x198 at +0xE. +0x26 gets the same
                        // global-minus-0x20 value that went to entity +0x24.
                        c.V0 = 0x1F;
                        ps.WriteU16((c.S0 + 0x1A), (ushort)(c.V0));
                        c.V0 = 0x198;
                        ps.WriteU16((c.S0 + 0xE), (ushort)(c.V0));
                        ps.WriteU8((c.S0 + 0x31), (byte)(c.V1));
                        c.V0 = 0x80070000;
                        c.V0 = ps.ReadU16((c.V0 + 0x2EAC));
                        ps.WriteU16((c.S0 + 0x16), (ushort)(c.A3));
                        ps.WriteU16((c.S0 + 0xA), (ushort)(c.A3));
                        ps.WriteU16((c.S0 + 0x2E), (ushort)(c.A2));
                        ps.WriteU16((c.S0 + 0x22), (ushort)(c.A2));
                        c.V0 = c.V0 - 0x20;
                        if (c.S2 != 0u) {
                            ps.WriteU16((c.S0 + 0x26), (ushort)(c.V0));
                        } else {
                            ps.WriteU16((c.S0 + 0x26), (ushort)(c.V0));
                            ps.WriteU16((c.S0 + 0x16), (ushort)(c.A3));
                            ps.WriteU16((c.S0 + 0xA), (ushort)(c.A3));
                            ps.WriteU16((c.S0 + 0x2E), (ushort)(c.A2));
                            ps.WriteU16((c.S0 + 0x22), (ushort)(c.A2));
                        }
                        // +0x32 starts as 6, with bit 0x8 clear, so the record is visible unless
                        // it is marked below. The twelve bytes at +0x4..+0x6, +0x10..+0x12,
                        // +0x1C..+0x1E and +0x28..+0x2A all get 0x7F.
                        c.V0 = 0x6;
                        ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                        c.V0 = 0x2;
                        ps.WriteU8((c.S0 + 0x5), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x6), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x4), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x11), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x12), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x10), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x1D), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x1E), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x1C), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x29), (byte)(c.A1));
                        ps.WriteU8((c.S0 + 0x2A), (byte)(c.A1));
                        // Record 2 is hidden (bit 0x8 of +0x32) when bit 0x100 is clear, and
                        // record 1 when it is set.
                        if (c.S2 != c.V0) {
                            ps.WriteU8((c.S0 + 0x28), (byte)(c.A1));
                        } else {
                            ps.WriteU8((c.S0 + 0x28), (byte)(c.A1));
                            c.V0 = ps.ReadU16((c.S1 + 0x30));
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0u) {
                                c.V0 = 0x1;
                                goto L_CheckSecondSegment;
                            }
                            c.V0 = 0x1;
                            c.V0 = ps.ReadU16((c.S0 + 0x32));
                            c.V0 = c.V0 | 0x8;
                            ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                        }
                        c.V0 = 0x1;
                    // V0 is 1 on both ways in, so this tests for record 1.
                    L_CheckSecondSegment:
                        if (c.S2 != c.V0) {
                            c.A0 = c.A0 + 0x8;
                        } else {
                            c.A0 = c.A0 + 0x8;
                            c.V0 = ps.ReadU16((c.S1 + 0x30));
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0u) {
                                c.V0 = ps.ReadU16((c.S0 + 0x32));
                                c.V0 = c.V0 | 0x8;
                                ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                            }
                        }
                        c.S2 = c.S2 + 0x1;
                        c.S0 = ps.ReadU32((c.S0 + 0x0));
                        if (c.S0 == 0u) {
                            break;
                        }
                        // T0 and A0 both advance 8 bytes per record, so the next record reads the
                        // next source row.
                        c.T0 = c.T0 + 0x8;
                    }
                    c.T0 = c.T0 + 0x8;
                }
                c.A0 = c.S1;
                c.RA = 0x801C009C;
                // Near the player, the entity opens at once: a call pair with A0 = 0x640 runs,
                // +0x84 gets its open value, and the step jumps to 4. Otherwise, +0x84 becomes
                // 0xC00 and up to three records are hidden.
                TE5_EntityIsNearPlayer(c, m);
                if (c.V0 == 0u) {
                    c.V0 = 0xC00;
                } else {
                    c.V0 = 0xC00;
                    c.V0 = ps.ReadU16((c.S1 + 0x30));
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 != 0u) {
                        // This call pattern recurs in steps 1 and 5. The function pointer at
                        // 0x8003C754 runs with A1 = 0x60 and A2 = -6 when bit 0x100 is clear, or
                        // A2 = 6 when it is set. The bit is read again after the first call, so if
                        // it became set, both calls run.
                        c.A0 = 0x640;
                    } else {
                        c.A0 = 0x640;
                        c.A1 = 0x60;
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32((c.V0 - 0x38AC));
                        c.A2 = 0xFFFFFFFA;
                        c.RA = 0x801C00D0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = ps.ReadU16((c.S1 + 0x30));
                        c.V1 = 0x1000;
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0u) {
                            // Bit clear gives +0x84 = 0x1000. The set-bit path below stores 0x800
                            // after the A2 = 6 call instead.
                            ps.WriteU16((c.S1 + 0x84), (ushort)(c.V1));
                            goto L_EnterIdle;
                        }
                        ps.WriteU16((c.S1 + 0x84), (ushort)(c.V1));
                        c.A0 = 0x640;
                    }
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32((c.V0 - 0x38AC));
                    c.A2 = 0x6;
                    c.RA = 0x801C0100;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x800;
                    ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                // Sets step 4 and clears +0x56, so the tail reads the second half of the grid row.
                // It also zeroes the words at 0x80072E94 and 0x800729A8 and sets 0x800729B0 to
                // 0x18.
                L_EnterIdle:
                    c.V0 = 0x4;
                    ps.WriteU16((c.S1 + 0x2C), (ushort)(c.V0));
                    c.V0 = 0x18;
                    ps.WriteU16((c.S1 + 0x56), (ushort)0);
                    c.At = 0x80070000;
                    ps.WriteU32((c.At + 0x2E94), 0u);
                    c.At = 0x80070000;
                    ps.WriteU32((c.At + 0x29A8), 0u);
                    c.At = 0x80070000;
                    ps.WriteU32((c.At + 0x29B0), (uint)(c.V0));
                    goto L_ReadState;
                }
                // The not-near path stores +0x84 = 0xC00 (V0 from above), then walks the chain.
                c.V1 = ps.ReadU32((c.S1 + 0x64));
                ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6A9C;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0u) {
                    c.S2 = 0;
                    goto L_ReadState;
                }
                // Bit 0x8 is set on the first three records only; the loop stops when S2 reaches 3
                // or the chain ends.
                c.S2 = 0;
                c.V1 = 0x3;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16((c.S0 + 0x32));
                    c.S2 = c.S2 + 0x1;
                    c.V0 = c.V0 | 0x8;
                    if (c.S2 == c.V1) {
                        ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                        goto L_ReadState;
                    }
                    ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                    c.S0 = ps.ReadU32((c.S0 + 0x0));
                } while (c.S0 != 0u);
                goto L_ReadState;
            // Step 1 needs three checks in order: the global halfword at 0x80072EB4 equal to 1,
            // the result of TE5_GetSideToPlayer differing from the global halfword at 0x80072E9C,
            // and TE5_EntityIsNearPlayer returning nonzero. If any check fails, the step stays 1
            // and the tail still runs.
            L_801C0198:
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16((c.V1 + 0x2EB4));
                c.V0 = 0x1;
                if (c.V1 != c.V0) {
                    goto L_ReadState;
                }
                c.S0 = 0x80070000;
                c.S0 = ps.ReadU16((c.S0 + 0x2E9C));
                c.RA = 0x801C01BC;
                TE5_GetSideToPlayer(c, m);
                if (c.S0 == c.V0) {
                    goto L_ReadState;
                }
                c.A0 = c.S1;
                c.RA = 0x801C01CC;
                TE5_EntityIsNearPlayer(c, m);
                if (c.V0 == 0u) {
                    goto L_ReadState;
                }
                c.V0 = ps.ReadU16((c.S1 + 0x30));
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u) {
                    c.A0 = 0x640;
                } else {
                    c.A0 = 0x640;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32((c.V0 - 0x38AC));
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801C0200;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16((c.S1 + 0x30));
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0u) {
                        c.A0 = 0x640;
                        goto L_ShowSegments;
                    }
                    c.A0 = 0x640;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32((c.V0 - 0x38AC));
                c.A2 = 0x6;
                c.RA = 0x801C022C;
                Dispatcher.Call(c, m, c.V0);
            // Clears bit 0x8 on record 0 always, and on record 1 when bit 0x100 is clear or record
            // 2 when it is set. The record hidden at setup for the same bit state stays hidden.
            L_ShowSegments:
                c.V0 = ps.ReadU32((c.S1 + 0x64));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6A9C;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0u) {
                    c.S2 = 0;
                } else {
                    c.S2 = 0;
                    c.A0 = 0x1;
                    c.V1 = 0x2;
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0) {
                            c.V0 = ps.ReadU16((c.S1 + 0x30));
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 == 0u) {
                                c.V0 = ps.ReadU16((c.S0 + 0x32));
                                c.V0 = c.V0 & 0xFFF7;
                                ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                            }
                        }
                        if (c.S2 == c.V1) {
                            c.V0 = ps.ReadU16((c.S1 + 0x30));
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0u) {
                                c.V0 = ps.ReadU16((c.S0 + 0x32));
                                c.V0 = c.V0 & 0xFFF7;
                                ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                            }
                        }
                        if (c.S2 == 0u) {
                            c.V0 = ps.ReadU16((c.S0 + 0x32));
                            c.V0 = c.V0 & 0xFFF7;
                            ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                        }
                        c.S0 = ps.ReadU32((c.S0 + 0x0));
                        if (c.S0 == 0u) {
                            break;
                        }
                        c.S2 = c.S2 + 0x1;
                    }
                    c.S2 = c.S2 + 0x1;
                }
                // Clears +0x56, sets 0x800729A8 to 0 and 0x800729B0 to 2, and advances to step 2.
                c.V0 = 0x2;
                ps.WriteU16((c.S1 + 0x56), (ushort)0);
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29A8), 0u);
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29B0), (uint)(c.V0));
                c.V0 = ps.ReadU16((c.S1 + 0x2C));
                c.V0 = c.V0 + 0x1;
                goto L_SetState;
            // Step 2 moves +0x84 by 0x20 per call toward its open limit: up to 0x1000 when bit
            // 0x100 is clear, down to 0x800 when set, with any overshoot clamped. It advances only
            // on the call where the value equals the limit; from 0xC00 that takes 0x400 / 0x20 =
            // 32 calls.
            L_801C0308:
                c.V0 = 0x18;
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29A8), 0u);
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29B0), (uint)(c.V0));
                c.V0 = ps.ReadU16((c.S1 + 0x30));
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0u) {
                    c.V0 = ps.ReadU16((c.S1 + 0x84));
                    c.V0 = c.V0 + 0x20;
                    ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                    // Sign-extends the halfword, so the comparisons treat +0x84 as a signed 16-bit
                    // value.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 0x1000) ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 0x1000;
                    } else {
                        c.V0 = 0x1000;
                        ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                    }
                    c.V1 = (uint)(short)ps.ReadU16((c.S1 + 0x84));
                    c.V0 = 0x1000;
                    if (c.V1 != c.V0) {
                        goto L_ReadState;
                    }
                    c.V0 = ps.ReadU16((c.S1 + 0x2C));
                    c.V0 = c.V0 + 0x1;
                    goto L_SetState;
                }
                c.V0 = ps.ReadU16((c.S1 + 0x84));
                c.V0 = c.V0 - 0x20;
                ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x801) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 0x800;
                } else {
                    c.V0 = 0x800;
                    ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                }
                c.V1 = (uint)(short)ps.ReadU16((c.S1 + 0x84));
                c.V0 = 0x800;
                if (c.V1 != c.V0) {
                    goto L_ReadState;
                }
                c.V0 = ps.ReadU16((c.S1 + 0x2C));
                c.V0 = c.V0 + 0x1;
                goto L_SetState;
            // Step 3 exits at once, skipping the tail, while the word at 0x800729B0 is 4 or more
            // (signed). Otherwise it writes 0x2000 (bit set) or 0x8000 (bit clear) to 0x800729A8
            // and 3 to 0x800729B0; the step itself is not advanced here.
            L_801C03B8:
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32((c.V0 + 0x29B0));
                c.V0 = (uint)(((int)c.V0 < 0x4) ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L_Exit;
                }
                c.V0 = ps.ReadU16((c.S1 + 0x30));
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u) {
                    c.V0 = 0x2000;
                } else {
                    c.V0 = 0x2000;
                    c.V0 = 0x8000;
                }
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29A8), (uint)(c.V0));
                c.V0 = 0x3;
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29B0), (uint)(c.V0));
                goto L_ReadState;
            // Step 4 writes the same pair with the 0x2000/0x8000 choice swapped and 4 in
            // 0x800729B0. It moves to step 5 on the first call where TE5_EntityIsNearPlayer
            // returns zero.
            L_801C0404:
                c.V0 = ps.ReadU16((c.S1 + 0x30));
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29A8), (uint)(c.V0));
                c.V0 = 0x4;
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29B0), (uint)(c.V0));
                c.A0 = c.S1;
                c.RA = 0x801C0438;
                TE5_EntityIsNearPlayer(c, m);
                if (c.V0 != 0u) {
                    goto L_ReadState;
                }
                c.V0 = ps.ReadU16((c.S1 + 0x2C));
                c.V0 = c.V0 + 0x1;
                goto L_SetState;
            // Step 5 moves +0x84 by 0x20 per call back toward 0xC00, downward when bit 0x100 is
            // clear and upward when set, with the same clamp. For example, from 0x1000 it reaches
            // 0xC00 after 32 calls.
            L_801C044C:
                c.V0 = 0x4;
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29A8), 0u);
                c.At = 0x80070000;
                ps.WriteU32((c.At + 0x29B0), (uint)(c.V0));
                c.V0 = ps.ReadU16((c.S1 + 0x30));
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0u) {
                    c.V0 = ps.ReadU16((c.S1 + 0x84));
                    c.V0 = c.V0 - 0x20;
                    ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 0xC01) ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = 0xC00;
                        goto L_CheckClosed;
                    }
                    c.V0 = 0xC00;
                } else {
                    c.V0 = ps.ReadU16((c.S1 + 0x84));
                    c.V0 = c.V0 + 0x20;
                    ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 0xC00) ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 0xC00;
                        goto L_CheckClosed;
                    }
                    c.V0 = 0xC00;
                }
                ps.WriteU16((c.S1 + 0x84), (ushort)(c.V0));
            // Once +0x84 is exactly 0xC00, every record is hidden and the call pair runs with A0 =
            // 0x64D. +0x56 is then set to 1, and the step returns to 1, because V0 = 1 reaches
            // L_SetState.
            L_CheckClosed:
                c.V1 = (uint)(short)ps.ReadU16((c.S1 + 0x84));
                c.V0 = 0xC00;
                if (c.V1 != c.V0) {
                    goto L_ReadState;
                }
                c.V0 = ps.ReadU32((c.S1 + 0x64));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6A9C;
                c.S0 = c.V1 + c.V0;
                // Hides every record in the chain, unlike the setup path, which hides at most
                // three.
                if (c.S0 != 0u) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16((c.S0 + 0x32));
                        c.V0 = c.V0 | 0x8;
                        ps.WriteU16((c.S0 + 0x32), (ushort)(c.V0));
                        c.S0 = ps.ReadU32((c.S0 + 0x0));
                    } while (c.S0 != 0u);
                }
                c.V0 = ps.ReadU16((c.S1 + 0x30));
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0u) {
                    c.A0 = 0x64D;
                } else {
                    c.A0 = 0x64D;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32((c.V0 - 0x38AC));
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801C0554;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16((c.S1 + 0x30));
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0u) {
                        c.A0 = 0x64D;
                        goto L_SetTilesFlag;
                    }
                    c.A0 = 0x64D;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32((c.V0 - 0x38AC));
                c.A2 = 0x6;
                c.RA = 0x801C0580;
                Dispatcher.Call(c, m, c.V0);
            L_SetTilesFlag:
                c.V0 = 0x1;
                ps.WriteU16((c.S1 + 0x56), (ushort)(c.V0));
            // Every step-advancing path arrives here with V0 holding the new step.
            L_SetState:
                ps.WriteU16((c.S1 + 0x2C), (ushort)(c.V0));
            // V1 carries the current step into the tail.
            L_ReadState:
                c.V1 = ps.ReadU16((c.S1 + 0x2C));
            }
            // Every step except 1 calls the function pointer at 0x8003C71C (A0 = 1, A1 = 0x20),
            // then the one at 0x8003C720 (A0 = 1, A1 = 1).
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.A0 = 0x1;
            } else {
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32((c.V0 - 0x38E4));
                c.A1 = 0x20;
                c.RA = 0x801C05B0;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32((c.V0 - 0x38E0));
                c.A1 = 0x1;
                c.RA = 0x801C05C8;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 = +0x2 - +0x86, then +1 when bit 0x100 is clear or -1 when set. For example, +0x2
            // = 0x104 with +0x86 = 4 gives 0x101, and with +0x86 = 0xFFFC and the bit set, the low
            // 16 bits give 0x107. Only the low 16 bits are ever stored.
            c.A0 = ps.ReadU16((c.S1 + 0x2));
            c.V1 = ps.ReadU16((c.S1 + 0x86));
            c.V0 = ps.ReadU16((c.S1 + 0x30));
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0u) {
                c.A0 = c.A0 - c.V1;
            } else {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 0x1;
                goto L_UpdateSegments;
            }
            c.S4 = c.A0 + 0x1;
        // Placement pass. S3 is +0x84 as a signed short. The test S3 < 0xE01 is kept in the stack
        // slot at SP+0x10 and reloaded after the rcos and rsin calls, rather than held in T1
        // across them.
        L_UpdateSegments:
            c.V0 = ps.ReadU32((c.S1 + 0x64));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6A9C;
            c.S0 = c.V1 + c.V0;
            c.V1 = ps.ReadU16((c.S1 + 0x84));
            if (c.S0 == 0u) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (uint)(((int)c.S3 < 0xE01) ? 1 : 0);
                ps.WriteU32((c.SP + 0x10), (uint)(c.T1));
                // FP = (+0x84 & 0x3FF) >> 4, which lies in 0..63, and S5 = FP + 0x3F. For example,
                // 0xE00 gives FP = 32 and S5 = 95, while 0xC00, 0x1000 and 0x800 all give 0. The
                // exact limits 0x1000 and 0x800 take fixed branches below.
                c.V0 = c.V1 & 0x3FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                while (true) {
                    Interrupts.Poll(c, m);
                    // A record with bit 0x8 of +0x32 set is skipped entirely and keeps its
                    // previous values.
                    c.V0 = ps.ReadU16((c.S0 + 0x32));
                    c.V0 = c.V0 & 0x8;
                    if (c.V0 == 0u) {
                        c.V0 = ps.ReadU16((c.S1 + 0x30));
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0u) {
                            // With bit 0x100 clear, record 0 gets S7 = S4 + (rcos(S3) >> 8) * 2,
                            // stored to +0x20 and +0x8; a return of 0x800 gives S4 + 16. S7 stays
                            // in its register and is reused by the later records.
                            if (c.S2 != 0u) {
                                c.V0 = 0x1000;
                            } else {
                                c.V0 = 0x1000;
                                c.A0 = c.S3;
                                c.RA = 0x801C067C;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                ps.WriteU16((c.S0 + 0x20), (ushort)(c.S7));
                                ps.WriteU16((c.S0 + 0x8), (ushort)(c.S7));
                                c.RA = 0x801C069C;
                                // From r = rsin(S3), d = ((r >> 4) * 3) >> 7, and +0x2C/+0x14 =
                                // +0x8 - d. For example, r = 0x1000 gives 0x100 * 3 = 0x300, so d
                                // = 6. From S3 = 0xF81 upward, +0x2C/+0x14 are instead +0x8 + 1.
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = ps.ReadU16((c.S0 + 0x8));
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                ps.WriteU16((c.S0 + 0x2C), (ushort)(c.V0));
                                ps.WriteU16((c.S0 + 0x14), (ushort)(c.V0));
                                c.V0 = (uint)(((int)c.S3 < 0xF81) ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = ps.ReadU16((c.S0 + 0x8));
                                    c.V0 = c.V0 + 0x1;
                                    ps.WriteU16((c.S0 + 0x2C), (ushort)(c.V0));
                                    ps.WriteU16((c.S0 + 0x14), (ushort)(c.V0));
                                }
                                // The S3 < 0xE01 test picks the byte pairs: 0xB1 at +0x24/+0xC and
                                // 0xB7 at +0x30/+0x18 when true, 0xB2 and 0xB6 otherwise.
                                c.T1 = ps.ReadU32((c.SP + 0x10));
                                if (c.T1 != 0u) {
                                    c.V0 = 0xB2;
                                } else {
                                    c.V0 = 0xB2;
                                    ps.WriteU8((c.S0 + 0x24), (byte)(c.V0));
                                    ps.WriteU8((c.S0 + 0xC), (byte)(c.V0));
                                    c.V0 = 0xB6;
                                    goto L_StoreLowerTexture;
                                }
                                c.V0 = 0xB1;
                                ps.WriteU8((c.S0 + 0x24), (byte)(c.V0));
                                ps.WriteU8((c.S0 + 0xC), (byte)(c.V0));
                                c.V0 = 0xB7;
                            L_StoreLowerTexture:
                                ps.WriteU8((c.S0 + 0x30), (byte)(c.V0));
                                ps.WriteU8((c.S0 + 0x18), (byte)(c.V0));
                                // Record 0 here writes only the six bytes at +0x10..+0x12 and
                                // +0x28..+0x2A: 0x3F when S3 is exactly 0x1000, else 0x7F - FP.
                                // For example, 0xE00 gives 0x7F - 32 = 0x5F.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0) {
                                    c.V0 = 0x7F;
                                    goto L_FadeLowerColors;
                                }
                                c.V0 = 0x7F;
                                c.V0 = 0x3F;
                                goto L_SetLowerColors;
                            }
                            // With bit 0x100 clear, later records get +0x20/+0x8 = S4 and
                            // +0x2C/+0x14 = S7. The six bytes at +0x4..+0x6 and +0x1C..+0x1E get
                            // 0x3F when S3 is 0x1000, else FP.
                            ps.WriteU16((c.S0 + 0x20), (ushort)(c.S4));
                            ps.WriteU16((c.S0 + 0x8), (ushort)(c.S4));
                            ps.WriteU16((c.S0 + 0x2C), (ushort)(c.S7));
                            if (c.S3 != c.V0) {
                                ps.WriteU16((c.S0 + 0x14), (ushort)(c.S7));
                            } else {
                                ps.WriteU16((c.S0 + 0x14), (ushort)(c.S7));
                                c.V0 = 0x3F;
                                goto L_SetUpperColors;
                            }
                            ps.WriteU8((c.S0 + 0x5), (byte)(c.S6));
                            ps.WriteU8((c.S0 + 0x6), (byte)(c.S6));
                            ps.WriteU8((c.S0 + 0x4), (byte)(c.S6));
                            ps.WriteU8((c.S0 + 0x1D), (byte)(c.S6));
                            ps.WriteU8((c.S0 + 0x1E), (byte)(c.S6));
                            ps.WriteU8((c.S0 + 0x1C), (byte)(c.S6));
                            goto L_NextSegment;
                        }
                        // With bit 0x100 set, later records go to L_PlaceFlatSegment: +0x20/+0x8 =
                        // S7 - 1 and +0x2C/+0x14 = S4. The lower six bytes get 0x3F at S3 = 0x800,
                        // else 0x3F - FP.
                        if (c.S2 != 0u) {
                            c.V0 = c.S7 - 0x1;
                            goto L_PlaceFlatSegment;
                        }
                        // With bit 0x100 set, record 0 computes S7 from rcos as in the other
                        // branch but stores it to +0x2C/+0x14. +0x20/+0x8 become +0x14 + d from
                        // rsin, or +0x14 - 1 when S3 is below 0x880.
                        c.V0 = c.S7 - 0x1;
                        c.A0 = c.S3;
                        c.RA = 0x801C0770;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        ps.WriteU16((c.S0 + 0x2C), (ushort)(c.S7));
                        ps.WriteU16((c.S0 + 0x14), (ushort)(c.S7));
                        c.RA = 0x801C0790;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = ps.ReadU16((c.S0 + 0x14));
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16((c.S0 + 0x20), (ushort)(c.V0));
                        ps.WriteU16((c.S0 + 0x8), (ushort)(c.V0));
                        c.V0 = (uint)(((int)c.S3 < 0x880) ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                        } else {
                            c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                            c.V0 = ps.ReadU16((c.S0 + 0x14));
                            c.V0 = c.V0 - 0x1;
                            ps.WriteU16((c.S0 + 0x20), (ushort)(c.V0));
                            ps.WriteU16((c.S0 + 0x8), (ushort)(c.V0));
                            c.V0 = (uint)(((int)c.S3 < 0xA00) ? 1 : 0);
                        }
                        // Byte pairs: 0xB2/0xB6 below 0xA00 and 0xB1/0xB7 above it. At exactly
                        // 0xA00 neither pair is written, and the previous bytes stay.
                        if (c.V0 == 0u) {
                            c.V0 = 0xB2;
                        } else {
                            c.V0 = 0xB2;
                            ps.WriteU8((c.S0 + 0x24), (byte)(c.V0));
                            ps.WriteU8((c.S0 + 0xC), (byte)(c.V0));
                            c.V0 = 0xB6;
                            ps.WriteU8((c.S0 + 0x30), (byte)(c.V0));
                            ps.WriteU8((c.S0 + 0x18), (byte)(c.V0));
                        }
                        c.V0 = (uint)(((int)c.S3 < 0xA01) ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 0x800;
                        } else {
                            c.V0 = 0x800;
                            c.V0 = 0xB1;
                            ps.WriteU8((c.S0 + 0x24), (byte)(c.V0));
                            ps.WriteU8((c.S0 + 0xC), (byte)(c.V0));
                            c.V0 = 0xB7;
                            ps.WriteU8((c.S0 + 0x30), (byte)(c.V0));
                            ps.WriteU8((c.S0 + 0x18), (byte)(c.V0));
                            c.V0 = 0x800;
                        }
                        // Record 0 here writes the upper six bytes: 0x7F at S3 = 0x800, else S5 =
                        // FP + 0x3F. For example, 0xA00 gives 95.
                        if (c.S3 != c.V0) {
                            c.V0 = 0x7F;
                            goto L_FadeUpperColors;
                        }
                        c.V0 = 0x7F;
                    L_SetUpperColors:
                        ps.WriteU8((c.S0 + 0x5), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x6), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x4), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x1D), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x1E), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x1C), (byte)(c.V0));
                        goto L_NextSegment;
                    L_FadeUpperColors:
                        ps.WriteU8((c.S0 + 0x5), (byte)(c.S5));
                        ps.WriteU8((c.S0 + 0x6), (byte)(c.S5));
                        ps.WriteU8((c.S0 + 0x4), (byte)(c.S5));
                        ps.WriteU8((c.S0 + 0x1D), (byte)(c.S5));
                        ps.WriteU8((c.S0 + 0x1E), (byte)(c.S5));
                        ps.WriteU8((c.S0 + 0x1C), (byte)(c.S5));
                        goto L_NextSegment;
                    L_PlaceFlatSegment:
                        ps.WriteU16((c.S0 + 0x20), (ushort)(c.V0));
                        ps.WriteU16((c.S0 + 0x8), (ushort)(c.V0));
                        c.V0 = 0x800;
                        ps.WriteU16((c.S0 + 0x2C), (ushort)(c.S4));
                        if (c.S3 != c.V0) {
                            ps.WriteU16((c.S0 + 0x14), (ushort)(c.S4));
                        } else {
                            ps.WriteU16((c.S0 + 0x14), (ushort)(c.S4));
                            c.V0 = 0x3F;
                            goto L_SetLowerColors;
                        }
                        c.V0 = 0x3F;
                    // Entered with V0 = 0x7F for record 0 with the bit clear, or 0x3F for later
                    // records with the bit set, so the written value drops by FP from either base.
                    L_FadeLowerColors:
                        c.V0 = c.V0 - c.FP;
                    L_SetLowerColors:
                        ps.WriteU8((c.S0 + 0x11), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x12), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x10), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x29), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x2A), (byte)(c.V0));
                        ps.WriteU8((c.S0 + 0x28), (byte)(c.V0));
                    }
                L_NextSegment:
                    c.S0 = ps.ReadU32((c.S0 + 0x0));
                    if (c.S0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 0x1;
                }
                c.S2 = c.S2 + 0x1;
            }
            // +0x56 picks the half of the 16-byte row at 0x80180944 + (low byte of +0x30) * 16.
            // Nonzero reads its first four halfwords, and zero reads the last four, at offset 8.
            c.V0 = (uint)(short)ps.ReadU16((c.S1 + 0x56));
            c.A0 = ps.ReadU8((c.S1 + 0x30));
            if (c.V0 == 0u) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 0x2B3E;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x944;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                // A1 runs -0x18, -0x8, 0x8 and 0x18, giving four row offsets from +0x6 at the same
                // column.
                while (true) {
                    Interrupts.Poll(c, m);
                    // Row = (short)(+0x6 + A1 + halfword at 0x80072B42) >> 4. For example, +0x6 =
                    // 0x80 with a zero global gives rows 6, 7, 8 and 9.
                    c.V0 = ps.ReadU16((c.S1 + 0x6));
                    c.V1 = ps.ReadU16((c.A3 + 0x4));
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = ps.ReadU32((c.A3 + 0x16));
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long product = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = ps.ReadU16((c.A2 + 0x0));
                    c.A2 = c.A2 + 0x2;
                    c.S2 = c.S2 + 0x1;
                    // Column = (short)(+0x2 + halfword at 0x80072B3E) >> 4.
                    c.S4 = ps.ReadU16((c.S1 + 0x2));
                    c.V1 = ps.ReadU16((c.A3 + 0x0));
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    // The halfword address is the word at 0x80072B34 + 2 * (column + 16 * row *
                    // word at 0x80072B54). Only the low 32 bits of the signed product, in LO, are
                    // used.
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = ps.ReadU32((c.V1 + 0x2B34));
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16((c.V0), (ushort)(c.A0));
                    c.V0 = (uint)(((int)c.S2 < 0x4) ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A1 = c.A1 + 0x10;
                }
                c.A1 = c.A1 + 0x10;
                // Leaves directly, so the second-half loop below runs only when +0x56 is zero.
                goto L_Exit;
            }
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x2B3E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x944;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            // Same four grid writes as the loop above, but reading the row's second half at A2 +
            // 8.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16((c.S1 + 0x6));
                c.V1 = ps.ReadU16((c.A3 + 0x4));
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = ps.ReadU32((c.A3 + 0x16));
                c.V0 = (uint)((int)c.V0 >> 20);
                long product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = ps.ReadU16((c.A2 + 0x8));
                c.A2 = c.A2 + 0x2;
                c.S2 = c.S2 + 0x1;
                c.S4 = ps.ReadU16((c.S1 + 0x2));
                c.V1 = ps.ReadU16((c.A3 + 0x0));
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32((c.V1 + 0x2B34));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                ps.WriteU16((c.V0), (ushort)(c.A0));
                c.V0 = (uint)(((int)c.S2 < 0x4) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 + 0x10;
            }
            c.A1 = c.A1 + 0x10;
        // Reloads RA, FP and S0 to S7 from the stack frame and releases its 0x40 bytes.
        L_Exit:
            c.RA = ps.ReadU32((c.SP + 0x3C));
            c.FP = ps.ReadU32((c.SP + 0x38));
            c.S7 = ps.ReadU32((c.SP + 0x34));
            c.S6 = ps.ReadU32((c.SP + 0x30));
            c.S5 = ps.ReadU32((c.SP + 0x2C));
            c.S4 = ps.ReadU32((c.SP + 0x28));
            c.S3 = ps.ReadU32((c.SP + 0x24));
            c.S2 = ps.ReadU32((c.SP + 0x20));
            c.S1 = ps.ReadU32((c.SP + 0x1C));
            c.S0 = ps.ReadU32((c.SP + 0x18));
            c.SP = c.SP + 0x40;
        }
    }
}
