/*
 * Three routines step per-object records in memory through a shared CPU context, with the record
 * address passed in A0. The two routines that make calls keep the record in S0 and save their
 * callee-saved registers and RA in their own stack frame. RCEN_EntityExplosion sets up a record on
 * its first step, then on each later step adds an increment to a word and animates the record
 * until the animation call returns zero, at which point it destroys the record.
 * RCEN_EntityEquipItemDrop runs a step machine keyed by the halfword at offset 44: it claims one
 * of 32 halfword slots and a 52-byte display record, lets the record fall and land, counts down,
 * then shows text and destroys it. RCEN_BlinkItem is called from that machine's final section and
 * writes a square and alternating byte values into the record's display entry.
 */
namespace Recompiled
{
    public static partial class SoTN_rcen
    {
        /// <summary>
        /// Runs one step of the record at A0. A zero halfword at offset 44 selects the setup path
        /// and any other value selects the per-step path. S0 holds the record across calls, so S0
        /// and RA are spilled into a 24-byte frame and restored at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCEN_EntityExplosion(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // The cast gives typed reads and writes; any other IMemory implementation makes it
            // throw InvalidCastException.
            ZalriVel.Runtime.Memory.PSMemory v = (ZalriVel.Runtime.Memory.PSMemory) m;
            c.SP = c.SP - 24u;
            v.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            v.WriteU32(c.SP + 20u, c.RA);
            c.V0 = v.ReadU16(c.S0 + 44u);
            // Setup path: one dispatched call with A0 set to an address in the data block, then
            // fields derived from the parameter halfword at offset 48.
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1296u;
                c.RA = 2149210952u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149205396u);
                c.V0 = 2u;
                v.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = v.ReadU16(c.S0 + 48u);
                // V1 holds 48, the byte left at offset 24 when bits 4 to 7 of the parameter are
                // clear.
                c.V1 = 48u;
                v.WriteU16(c.S0 + 80u, (ushort)(0));
                v.WriteU16(c.S0 + 82u, (ushort)(0));
                c.V0 = c.V0 & 240u;
                // Offset 24 receives 48 in both branches. When any of bits 4 to 7 is set, offset
                // 22 gets 33173 and offset 24 is then overwritten with 16.
                if (c.V0 == 0u) {
                    v.WriteU8(c.S0 + 24u, (byte)(c.V1));
                } else {
                    v.WriteU8(c.S0 + 24u, (byte)(c.V1));
                    c.V0 = 33173u;
                    v.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    c.V0 = 16u;
                    v.WriteU8(c.S0 + 24u, (byte)(c.V0));
                }
                c.V0 = v.ReadU16(c.S0 + 48u);
                // Bits 8 to 15 of the parameter, shifted down, are written to offset 36 only when
                // they are nonzero; otherwise offset 36 keeps its old value.
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u) {
                    c.V0 = c.V0 >> 8;
                } else {
                    c.V0 = c.V0 >> 8;
                    v.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                }
                // The parameter is cut to its low four bits and stored back, so this step and
                // every later one index tables with 0 to 15. Example: 0x0135 gives offset 24 = 16,
                // offset 36 = 1 and index 5, so offset 12 gets the word at base + 4800 + 20.
                c.V0 = v.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 15u;
                v.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                c.V0 = v.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = v.ReadU32(c.At + 4800u);
                v.WriteU32(c.S0 + 12u, c.V0);
            } else {
                // Per-step path: the word at offset 12 is added to the word at offset 4 with
                // 32-bit wraparound. The low-nibble index then picks a word from the table at base
                // + 4972, and RCEN_AnimateEntity receives that word as A0 and the record as A1.
                c.V0 = v.ReadU32(c.S0 + 4u);
                c.A0 = v.ReadU32(c.S0 + 12u);
                c.V1 = v.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                v.WriteU32(c.S0 + 4u, c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.A0 = v.ReadU32(c.At + 4972u);
                c.A1 = c.S0;
                c.RA = 2149211120u;
                RCEN_AnimateEntity(c, m);
                // A zero V0 from RCEN_AnimateEntity ends the record through DestroyEntity_rcen;
                // any other value leaves it for the next step.
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149211136u;
                    DestroyEntity_rcen(c, m);
                }
            }
            // Restores S0 and RA in the reverse of the prologue and pops the 24-byte frame.
            c.RA = v.ReadU32(c.SP + 20u);
            c.S0 = v.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Leaf routine with no stack frame. A0 is the record and A1 is a counter whose bit 1
        /// chooses a byte value. The word at offset 100 indexes 52-byte display records; the
        /// shift-and-add chain forms 2, 3, 12, 13 and finally 52 times the index, so index 3 lands
        /// 156 bytes past the array base.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCEN_BlinkItem(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory v = (ZalriVel.Runtime.Memory.PSMemory) m;
            c.A2 = v.ReadU16(c.A0 + 2u);
            c.V1 = v.ReadU32(c.A0 + 100u);
            c.A3 = c.A2 - 7u;
            c.A2 = c.A2 + 7u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T0 = c.V0 + c.V1;
            // Corner pairs are written around the halfwords x at offset 2 and y at offset 6:
            // (+8,+10) = (x−7, y−7), (+20,+22) = (x+7, y−7), (+32,+34) = (x−7, y+7) and (+44,+46)
            // = (x+7, y+7). This forms a 14-unit square, and each store keeps only the low 16
            // bits.
            v.WriteU16(c.T0 + 32u, (ushort)(c.A3));
            v.WriteU16(c.T0 + 8u, (ushort)(c.A3));
            v.WriteU16(c.T0 + 44u, (ushort)(c.A2));
            v.WriteU16(c.T0 + 20u, (ushort)(c.A2));
            c.V0 = v.ReadU16(c.A0 + 6u);
            // Only bit 1 of A1 counts, so the value flips every two counts: A1 = 5 gives 128 and
            // A1 = 6 gives 255.
            c.A1 = c.A1 & 2u;
            c.V1 = c.V0 - 7u;
            c.V0 = c.V0 + 7u;
            v.WriteU16(c.T0 + 22u, (ushort)(c.V1));
            v.WriteU16(c.T0 + 10u, (ushort)(c.V1));
            v.WriteU16(c.T0 + 46u, (ushort)(c.V0));
            // Both branches store y+7 at offset 34; they differ only in the byte value they
            // choose.
            if (c.A1 == 0u) {
                v.WriteU16(c.T0 + 34u, (ushort)(c.V0));
                c.V0 = 128u;
            } else {
                v.WriteU16(c.T0 + 34u, (ushort)(c.V0));
                c.V0 = 255u;
            }
            // The chosen value fills three bytes beside each corner (offsets 4–6, 16–18, 28–30 and
            // 40–42), twelve bytes in all.
            v.WriteU8(c.T0 + 42u, (byte)(c.V0));
            v.WriteU8(c.T0 + 30u, (byte)(c.V0));
            v.WriteU8(c.T0 + 18u, (byte)(c.V0));
            v.WriteU8(c.T0 + 6u, (byte)(c.V0));
            v.WriteU8(c.T0 + 41u, (byte)(c.V0));
            v.WriteU8(c.T0 + 29u, (byte)(c.V0));
            v.WriteU8(c.T0 + 17u, (byte)(c.V0));
            v.WriteU8(c.T0 + 5u, (byte)(c.V0));
            v.WriteU8(c.T0 + 40u, (byte)(c.V0));
            v.WriteU8(c.T0 + 28u, (byte)(c.V0));
            v.WriteU8(c.T0 + 16u, (byte)(c.V0));
            v.WriteU8(c.T0 + 4u, (byte)(c.V0));
        }
        /// <summary>
        /// Runs one step of a record whose halfword at offset 44 is the step number. S0 to S5 and
        /// RA are spilled into a 96-byte frame, and bytes 16 onward of that frame serve as the
        /// output buffer for probe calls. S2 keeps the item number, the parameter at offset 48 with
        /// bit 15 cleared, for the whole step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCEN_EntityEquipItemDrop(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory v = (ZalriVel.Runtime.Memory.PSMemory) m;
            c.SP = c.SP - 96u;
            v.WriteU32(c.SP + 64u, c.S0);
            c.S0 = c.A0;
            v.WriteU32(c.SP + 88u, c.RA);
            v.WriteU32(c.SP + 84u, c.S5);
            v.WriteU32(c.SP + 80u, c.S4);
            v.WriteU32(c.SP + 76u, c.S3);
            v.WriteU32(c.SP + 72u, c.S2);
            v.WriteU32(c.SP + 68u, c.S1);
            c.V1 = v.ReadU16(c.S0 + 48u);
            c.V0 = v.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 2u;
            // Subtracting 2 and comparing unsigned tests 2 ≤ step ≤ 4 in one check, because steps
            // 0 and 1 wrap to huge values. Inside that range, a nonzero byte at offset 72 moves
            // the record straight to step 5.
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 == 0u) {
                c.S2 = c.V1 & 32767u;
            } else {
                c.S2 = c.V1 & 32767u;
                c.V0 = v.ReadU8(c.S0 + 72u);
                if (c.V0 == 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    v.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                }
            }
            c.V1 = v.ReadU16(c.S0 + 44u);
            // Steps 6 and above skip the switch and reach only the blink section. Below 6, step ×
            // 4 indexes a word table, and the switch compares the fetched word with five known
            // addresses.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            bool skipBlink = false;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = v.ReadU32(c.At - 24052u);
                switch (c.V0) {
                    // Handler gated by the word stored 13920 below its base. If that word is
                    // nonzero, offset 40 gets a new address, offset 48 is cleared and offset 38
                    // becomes 3. The record then goes to func_801A44C4 and RCEN_EntityPrizeDrop,
                    // and the blink section is skipped. If the word is zero, a dispatched call
                    // runs and offset 124 is cleared.
                    case 2149211448u: {
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 13920u);
                        if (c.V0 == 0u) {
                            c.A0 = 0u;
                        } else {
                            c.A0 = 0u;
                            c.V0 = 2149187584u;
                            c.V0 = c.V0 + 21156u;
                            v.WriteU32(c.S0 + 40u, c.V0);
                            c.V0 = 3u;
                            v.WriteU16(c.S0 + 48u, (ushort)(0));
                            v.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                            c.RA = 2149211496u;
                            func_801A44C4(c, m);
                            c.A0 = c.S0;
                            c.RA = 2149211504u;
                            RCEN_EntityPrizeDrop(c, m);
                            skipBlink = true;
                            break;
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1284u;
                        c.RA = 2149211528u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149205396u);
                        v.WriteU16(c.S0 + 124u, (ushort)(0));
                        break;
                    }
                    // Handler that claims resources. A probe is called through the pointer stored
                    // 14404 below base, with the sign-extended halfwords at offsets 2 and 6, A2
                    // pointing at the frame buffer and A3 = 0. If any of the low three bits of the
                    // returned word is set, the record is destroyed instead.
                    case 2149211536u: {
                        c.A2 = c.SP + 16u;
                        c.A0 = (uint)(short)v.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)v.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149211568u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = v.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 7u;
                        if (c.V0 != 0u) {
                            c.S1 = 0u;
                            c.A0 = c.S0;
                            c.RA = 2149212728u;
                            DestroyEntity_rcen(c, m);
                            break;
                        }
                        // Linear search of 32 halfword slots starting at S5 for the first zero
                        // entry. S1 ends as that slot's index, or 32 when every slot is taken. The
                        // shift pair forms the signed byte offset S1 × 2, and Interrupts.Poll runs
                        // once per pass.
                        c.S1 = 0u;
                        c.S5 = 2149253120u;
                        c.S5 = c.S5 - 11372u;
                        c.V0 = c.S1 << 16;
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V0 = c.V0 + c.S5;
                            c.V0 = v.ReadU16(c.V0);
                            if (c.V0 == 0u) {
                                c.V0 = c.S1 + 1u;
                                break;
                            }
                            c.V0 = c.S1 + 1u;
                            c.S1 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = c.S1 << 16;
                                break;
                            }
                            c.V0 = c.S1 << 16;
                        }
                        c.V0 = c.S1 << 16;
                        c.S4 = (uint)((int)c.V0 >> 16);
                        // The rest of the claim is attempted only with a free slot. Otherwise
                        // allocated stays false and the record goes to DestroyEntity_rcen.
                        c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                        bool allocated = false;
                        if (c.V0 != 0u) {
                            // A nonzero signed halfword n at offset 148 names a 1-based bit to set
                            // in a byte array: byte (n−1) >> 3, bit (n−1) & 7. Example: n = 10
                            // gives byte 1, bit 1, so 2 is ORed in. Zero sets nothing.
                            c.V0 = (uint)(short)v.ReadU16(c.S0 + 148u);
                            if (c.V0 == 0u) {
                                c.A0 = c.V0;
                            } else {
                                c.A0 = c.V0;
                                c.A0 = c.A0 - 1u;
                                c.A1 = c.A0 << 16;
                                c.A1 = (uint)((int)c.A1 >> 19);
                                c.A0 = c.A0 & 7u;
                                c.V0 = 1u;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                c.V1 = v.ReadU8(c.At - 16484u);
                                c.V0 = c.V0 << ((int)c.A0 & 31);
                                c.V1 = c.V1 | c.V0;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                v.WriteU8(c.At - 16484u, (byte)(c.V1));
                            }
                            // The pointer stored 14408 below base is called with A0 = 4 and A1 =
                            // 1. The low 16 bits of the result, sign-extended, become S3, and −1
                            // (all ones) means failure.
                            c.A0 = 4u;
                            c.V0 = 2147745792u;
                            c.V0 = v.ReadU32(c.V0 - 14408u);
                            c.A1 = 1u;
                            c.RA = 2149211760u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.S3 = (uint)((int)c.V0 >> 16);
                            c.V0 = uint.MaxValue;
                            allocated = c.S3 != c.V0;
                            // V1 holds bit 23, which is ORed into the flags word at offset 52 on
                            // success.
                            c.V1 = 8388608u;
                        }
                        if (!allocated) {
                            c.A0 = c.S0;
                            c.RA = 2149211788u;
                            DestroyEntity_rcen(c, m);
                            skipBlink = true;
                            break;
                        }
                        // On success, the display index goes to offset 100 for RCEN_BlinkItem and
                        // the later handlers, and the claimed slot is marked busy with 480.
                        c.V0 = v.ReadU32(c.S0 + 52u);
                        v.WriteU32(c.S0 + 100u, c.S3);
                        c.V0 = c.V0 | c.V1;
                        v.WriteU32(c.S0 + 52u, c.V0);
                        c.V0 = c.S4 << 1;
                        c.V0 = c.V0 + c.S5;
                        c.V1 = 480u;
                        v.WriteU16(c.V0, (ushort)(c.V1));
                        // Item numbers below 169 index 52-byte records in the table whose pointer
                        // is stored 14288 below base, and halfwords 44 and 46 are read. From 169
                        // up, number − 169 indexes 32-byte records through the pointer 14284 below
                        // base, and halfwords 24 and 26 are read. Both paths store the slot index
                        // at offset 140. Example: item 170 reads record 1, 32 bytes in.
                        c.V1 = c.S2 & 65535u;
                        c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
                        if (c.V0 == 0u) {
                            v.WriteU16(c.S0 + 140u, (ushort)(c.S1));
                            c.S2 = c.S2 - 169u;
                            c.V0 = c.S2 & 65535u;
                            c.V1 = 2147745792u;
                            c.V1 = v.ReadU32(c.V1 - 14284u);
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = v.ReadU16(c.V0 + 24u);
                            c.A1 = v.ReadU16(c.V0 + 26u);
                        } else {
                            v.WriteU16(c.S0 + 140u, (ushort)(c.S1));
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V1 = 2147745792u;
                            c.V1 = v.ReadU32(c.V1 - 14288u);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = v.ReadU16(c.V0 + 44u);
                            c.A1 = v.ReadU16(c.V0 + 46u);
                        }
                        // The two halfwords go as A0 and A1, with the slot in A2, to the function
                        // whose pointer is stored 14292 below base.
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 14292u);
                        c.A2 = c.S4;
                        c.RA = 2149211944u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // A3 addresses display record S3, which is S3 × 52 past the same base that
                        // RCEN_BlinkItem uses.
                        c.V0 = c.S3 << 1;
                        c.V0 = c.V0 + c.S3;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S3;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A3 = c.V0 + c.V1;
                        // The slot maps onto an 8-wide grid of 16-unit cells, with column = slot &
                        // 7 and row = (slot >> 3) & 3. Bytes get column × 16 + 1 or + 15, and 128
                        // + row × 16 + 1 or + 15. Example: slot 10 gives 33 and 47 from the column
                        // and 145 and 159 from the row.
                        c.V1 = c.S1;
                        c.A0 = c.V1 & 7u;
                        c.A0 = c.A0 << 4;
                        c.A1 = c.A0 | 1u;
                        c.A0 = c.A0 | 15u;
                        c.V1 = c.V1 & 24u;
                        c.V1 = c.V1 << 1;
                        c.A2 = c.V1 | 129u;
                        c.V1 = c.V1 | 143u;
                        c.V0 = 26u;
                        v.WriteU16(c.A3 + 26u, (ushort)(c.V0));
                        // In the display record, offset 14 gets 464 + slot, offset 26 gets 26 and
                        // offset 50 gets 6.
                        c.V0 = c.S1 + 464u;
                        v.WriteU8(c.A3 + 49u, (byte)(c.V1));
                        v.WriteU8(c.A3 + 37u, (byte)(c.V1));
                        // V1 is reused: 128 goes into display offset 38 and also into the record's
                        // countdown at offset 124, which the blink section decrements.
                        c.V1 = 128u;
                        v.WriteU16(c.A3 + 14u, (ushort)(c.V0));
                        c.V0 = 6u;
                        v.WriteU8(c.A3 + 36u, (byte)(c.A1));
                        v.WriteU8(c.A3 + 12u, (byte)(c.A1));
                        v.WriteU8(c.A3 + 48u, (byte)(c.A0));
                        v.WriteU8(c.A3 + 24u, (byte)(c.A0));
                        v.WriteU8(c.A3 + 25u, (byte)(c.A2));
                        v.WriteU8(c.A3 + 13u, (byte)(c.A2));
                        v.WriteU16(c.A3 + 38u, (ushort)(c.V1));
                        v.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                        // The step number advances by one, so the next call runs the following
                        // step.
                        c.V0 = v.ReadU16(c.S0 + 44u);
                        v.WriteU16(c.S0 + 124u, (ushort)(c.V1));
                        c.V0 = c.V0 + 1u;
                        v.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                        break;
                    }
                    // Handler that probes below and above the record. While the word at offset 12
                    // is negative, a probe at y − 7 runs first and clears offset 12 when its
                    // result has bit 0 or bit 2 set.
                    case 2149212088u: {
                        c.V0 = v.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 >= 0) {
                            c.A2 = c.SP + 16u;
                        } else {
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)v.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)v.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = v.ReadU32(c.V0 - 14404u);
                            c.A1 = c.A1 - 7u;
                            c.RA = 2149212136u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = v.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            if (c.V0 != 0u) {
                                v.WriteU32(c.S0 + 12u, 0u);
                            }
                        }
                        // func_801A3C38 runs between the two probes, and the second probe checks y
                        // + 7.
                        c.RA = 2149212168u;
                        func_801A3C38(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)v.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)v.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 + 7u;
                        c.RA = 2149212204u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = v.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        bool landed = false;
                        // The record lands only when the second probe reports bit 0 or 2 and
                        // offset 12 is positive. On landing, offsets 8 and 12 are zeroed, byte 128
                        // becomes 240, the halfword at frame offset 40 (byte 24 of the probe
                        // buffer) is added to y, and the step advances. In every other case
                        // RCEN_FallEntity runs.
                        if (c.V0 != 0u) {
                            c.V0 = v.ReadU32(c.S0 + 12u);
                            if ((int)c.V0 <= 0) {
                                c.V0 = 240u;
                            } else {
                                c.V0 = 240u;
                                v.WriteU32(c.S0 + 8u, 0u);
                                v.WriteU32(c.S0 + 12u, 0u);
                                c.A0 = v.ReadU16(c.SP + 40u);
                                c.V1 = v.ReadU16(c.S0 + 44u);
                                v.WriteU8(c.S0 + 128u, (byte)(c.V0));
                                c.V0 = v.ReadU16(c.S0 + 6u);
                                c.V1 = c.V1 + 1u;
                                c.V0 = c.V0 + c.A0;
                                v.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                                v.WriteU16(c.S0 + 44u, (ushort)(c.V1));
                                landed = true;
                            }
                        }
                        if (!landed) {
                            c.RA = 2149212292u;
                            RCEN_FallEntity(c, m);
                        }
                        // RCEN_CheckFieldCollision runs on every pass of this handler, landed or
                        // not, with A0 = base + 4788 and A1 = 2.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 4788u;
                        c.A1 = 2u;
                        c.RA = 2149212308u;
                        RCEN_CheckFieldCollision(c, m);
                        break;
                    }
                    // Handler that counts down byte 128 after calling RCEN_PrizeDropFall2. While
                    // bit 15 of offset 48 is set, the slot entry named by offset 140 is set to 16
                    // and the countdown does not move.
                    case 2149212316u: {
                        c.A0 = 1u;
                        c.RA = 2149212324u;
                        RCEN_PrizeDropFall2(c, m);
                        c.V0 = v.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 & 32768u;
                        if (c.V0 != 0u) {
                            c.V1 = 16u;
                            c.V0 = (uint)(short)v.ReadU16(c.S0 + 140u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149253120u;
                            c.At = c.At + c.V0;
                            v.WriteU16(c.At - 11372u, (ushort)(c.V1));
                            break;
                        }
                        // Otherwise byte 128 drops by one, and a byte already at 0 wraps to 255.
                        // When it reaches 0 it is reloaded with 80 and the step advances. Starting
                        // from the 240 set on landing, that takes 240 calls.
                        c.V1 = 16u;
                        c.V0 = v.ReadU8(c.S0 + 128u);
                        c.V0 = c.V0 - 1u;
                        v.WriteU8(c.S0 + 128u, (byte)(c.V0));
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u) {
                            c.V1 = 80u;
                            break;
                        }
                        c.V1 = 80u;
                        c.V0 = v.ReadU16(c.S0 + 44u);
                        v.WriteU8(c.S0 + 128u, (byte)(c.V1));
                        c.V0 = c.V0 + 1u;
                        v.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                        break;
                    }
                    // Final countdown: adding 255 to the byte is a decrement modulo 256, and
                    // reaching 0 destroys the record. Starting at 80, this handler therefore runs
                    // 80 times.
                    case 2149212424u: {
                        c.A0 = 1u;
                        c.RA = 2149212432u;
                        RCEN_PrizeDropFall2(c, m);
                        c.V0 = v.ReadU8(c.S0 + 128u);
                        c.A0 = c.V0 + 255u;
                        c.V0 = c.A0;
                        v.WriteU8(c.S0 + 128u, (byte)(c.V0));
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u) {
                            c.A0 = c.S0;
                            c.RA = 2149212728u;
                            DestroyEntity_rcen(c, m);
                            break;
                        }
                        // Bit 1 of the new count picks 8 or 2 for display offset 50, so the value
                        // flips every two calls: a count of 79 gives 8 and 77 gives 2.
                        c.V1 = v.ReadU32(c.S0 + 100u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A3 = c.V0 + c.V1;
                        c.V0 = c.A0 & 2u;
                        if (c.V0 == 0u) {
                            c.V0 = 8u;
                            c.V0 = 2u;
                            v.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                        } else {
                            c.V0 = 8u;
                            v.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                        }
                        break;
                    }
                    // Handler that ends the record. If the word at S1 is nonzero, the word just
                    // after it is passed as A0 to the function stored 14412 below base, and the
                    // gating word is then cleared, so that call runs only once.
                    case 2149212536u: {
                        c.S1 = 2148073472u;
                        c.S1 = c.S1 + 29712u;
                        c.V0 = v.ReadU32(c.S1);
                        if (c.V0 != 0u) {
                            c.A0 = 2148073472u;
                            c.A0 = v.ReadU32(c.A0 + 29716u);
                            c.V0 = 2147745792u;
                            c.V0 = v.ReadU32(c.V0 - 14412u);
                            c.RA = 2149212588u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            v.WriteU32(c.S1, 0u);
                        }
                        // The function stored 14372 below base is then called with A0 = 1660.
                        c.V0 = 2147745792u;
                        c.V0 = v.ReadU32(c.V0 - 14372u);
                        c.A0 = 1660u;
                        c.RA = 2149212612u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The same item split as in the claim handler picks a record: 52-byte
                        // records for numbers below 169 with A1 = 0, and 32-byte records for
                        // number − 169 with A1 = 2.
                        c.A0 = c.S2 & 65535u;
                        c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 << 1;
                            c.S2 = c.S2 - 169u;
                            c.A0 = c.S2 & 65535u;
                            c.A1 = 2u;
                            c.V1 = 2147745792u;
                            c.V1 = v.ReadU32(c.V1 - 14284u);
                            c.V0 = c.A0 << 5;
                        } else {
                            c.V0 = c.A0 << 1;
                            c.A1 = 0u;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V1 = 2147745792u;
                            c.V1 = v.ReadU32(c.V1 - 14288u);
                            c.V0 = c.V0 << 2;
                        }
                        // The record's first word is held in S1 across the call through the
                        // pointer stored 14260 below base. It is then passed as A0, with A1 = 1,
                        // to RCEN_BottomCornerText, and after that the record is destroyed.
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 2147745792u;
                        c.V1 = v.ReadU32(c.V1 - 14260u);
                        c.S1 = v.ReadU32(c.V0);
                        c.RA = 2149212708u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.RA = 2149212720u;
                        RCEN_BottomCornerText(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149212728u;
                        DestroyEntity_rcen(c, m);
                        break;
                    }
                    // Any other fetched word is called through the dispatcher, and the method
                    // returns right after that call.
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Blink section: it runs for steps 2 and above unless a handler set skipBlink. A
            // nonzero countdown at offset 124 drops by one and stops at 0, and its value goes to
            // RCEN_BlinkItem as A1. As a result, the display bytes alternate between 255 and 128
            // every two calls and stay at 128 once the count reaches 0.
            if (!skipBlink) {
                c.V0 = v.ReadU16(c.S0 + 44u);
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = v.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u) {
                        c.V0 = v.ReadU16(c.S0 + 124u);
                        c.V0 = c.V0 - 1u;
                        v.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                    }
                    c.A1 = v.ReadU16(c.S0 + 124u);
                    c.A0 = c.S0;
                    c.RA = 2149212792u;
                    RCEN_BlinkItem(c, m);
                }
            }
            // Restores S0 to S5 and RA and pops the 96-byte frame.
            c.RA = v.ReadU32(c.SP + 88u);
            c.S5 = v.ReadU32(c.SP + 84u);
            c.S4 = v.ReadU32(c.SP + 80u);
            c.S3 = v.ReadU32(c.SP + 76u);
            c.S2 = v.ReadU32(c.SP + 72u);
            c.S1 = v.ReadU32(c.SP + 68u);
            c.S0 = v.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
