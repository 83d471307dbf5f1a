using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rno2 {
        /// <summary>
        /// Advances the 32-bit seed at 0x800978B8 as seed * 0x01010101 + 1. The two shift-adds
        /// multiply by 0x101 and then by 0x10001. Only the top byte is returned in V0, so results
        /// span 0 to 255. For example, seed 1 becomes 0x01010102 and returns 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Random_rno2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 0x80090000u;
            c.V1 = mem.ReadU32(c.V1 + 0x000078B8u);
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 0x10;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x000078B8u, c.V0);
            c.V0 = c.V0 >> 0x18;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_Update(CpuContext c, IMemory m) {
            // A false result from the widescreen hook skips the whole stage update.
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
                return;
            }
            RNO2_Update_Impl(c, m);
        }

        /// <summary>
        /// Ticks 32 timers and a callback countdown, then walks every entity slot. Each live slot
        /// is culled, recoloured, gated and dispatched in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_Update_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // RA, S1 and S0 are saved in this frame and restored from the same slots before
            // returning.
            c.SP = c.SP - 0x28;
            c.A0 = 0;
            c.A2 = 0x801D0000u;
            c.A2 = c.A2 - 0x00003668u;
            c.A1 = 0x0000FFFFu;
            mem.WriteU32(c.SP + 0x20, c.RA);
            mem.WriteU32(c.SP + 0x1C, c.S1);
            mem.WriteU32(c.SP + 0x18, c.S0);
            c.V0 = c.A0 << 0x10;
            while (true) {
                Interrupts.Poll(c, m);
                // Shifting up 16 and arithmetically down 15 gives A0 * 2, a signed byte offset
                // into the halfwords at 0x801CC998.
                c.V0 = (uint)((int)c.V0 >> 0xF);
                c.V1 = c.V0 + c.A2;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 == 0) {
                    c.V0 = c.A0 + 1;
                } else {
                    c.V0 = c.A0 + 1;
                    c.V0 = mem.ReadU16(c.V1);
                    // Adding 0xFFFF and storing 16 bits subtracts one. Zero entries are skipped,
                    // so a timer stops at zero instead of wrapping to 0xFFFF.
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU16(c.V1, (ushort)(c.V0));
                    c.V0 = c.A0 + 1;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 0x10);
                // The loop stops after index 31, so exactly 32 timers are ticked.
                c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.A0 << 0x10;
            }
            c.V0 = c.A0 << 0x10;
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 0x00007410u;
            c.V0 = mem.ReadU32(c.V1);
            // A zero countdown stays zero, because the decremented value is stored only when the
            // countdown was running.
            if (c.V0 == 0) {
                c.V0 = c.V0 - 1;
            } else {
                c.V0 = c.V0 - 1;
                // When the countdown reaches zero, the pointer at 0x8003C7B4 is called once with
                // the word at 0x80097414 in A0.
                if (c.V0 != 0) {
                    mem.WriteU32(c.V1, c.V0);
                } else {
                    mem.WriteU32(c.V1, c.V0);
                    c.A0 = 0x80090000u;
                    c.A0 = mem.ReadU32(c.A0 + 0x00007414u);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x0000384Cu);
                    c.RA = 0x801B6DC4u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
            }
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x000062D8u;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 0x00001028u;
            // There are 192 slots: (0x8007EFD8 - 0x800762D8) / 0xBC. S0 points 0x48 into the
            // current slot, so S0 - 0x20 is the slot's +0x28 update pointer.
            c.V0 = c.S1 < c.V0 ? 1u : 0u;
            if (c.V0 == 0) {
                c.S0 = c.S1 + 0x48;
            } else {
                c.S0 = c.S1 + 0x48;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 0x20);
                    // Slots with a null update pointer are skipped whole, and their fields stay
                    // untouched.
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 - 0x1C);
                        // A zero halfword at +0x2C bypasses every check below and dispatches
                        // directly.
                        if (c.V0 != 0) {
                            c.A1 = mem.ReadU32(c.S0 - 0x14);
                            // Bit 31 of the flags word at +0x34 enables off-screen destruction.
                            if ((int)c.A1 >= 0) {
                                c.V0 = 0x02000000u;
                            } else {
                                c.V0 = 0x02000000u;
                                c.V0 = 0x40000000u;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = mem.ReadU16(c.S0 - 0x46);
                                c.V1 = mem.ReadU16(c.S0 - 0x42);
                                if (c.V0 == 0) {
                                    // With bit 30 set the margin is 0x40: +2 must lie in
                                    // -0x40..0x140 and +6 in -0x40..0x120. Adding the margin and
                                    // masking to 16 bits turns each range into one unsigned
                                    // compare. For example, -0x30 (0xFFD0) + 0x40 gives 0x10,
                                    // which is kept.
                                    c.V0 = c.A0 + 0x40;
                                } else {
                                    c.V0 = c.A0 + 0x40;
                                    c.V0 = c.V0 & 0xFFFF;
                                    c.V0 = c.V0 < 0x181u ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.V0 = c.V1 + 0x40;
                                        goto Destroy;
                                    }
                                    c.V0 = c.V1 + 0x40;
                                    c.V0 = c.V0 & 0xFFFF;
                                    c.V0 = c.V0 < 0x161u ? 1u : 0u;
                                    if (c.V0 != 0) {
                                        c.V0 = 0x02000000u;
                                        goto CheckVisibility;
                                    }
                                    c.V0 = 0x02000000u;
                                    goto Destroy;
                                }
                                // Without bit 30 the margin is 0x80: +2 must lie in -0x80..0x180
                                // and +6 in -0x80..0x160.
                                c.V0 = c.A0 + 0x80;
                                c.V0 = c.V0 & 0xFFFF;
                                c.V0 = c.V0 < 0x201u ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V0 = c.V1 + 0x80;
                                    goto Destroy;
                                }
                                c.V0 = c.V1 + 0x80;
                                c.V0 = c.V0 & 0xFFFF;
                                c.V0 = c.V0 < 0x1E1u ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V0 = 0x02000000u;
                                    goto Destroy;
                                }
                                c.V0 = 0x02000000u;
                            }
                        CheckVisibility:
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = c.A1 & 15;
                                goto UpdatePalette;
                            }
                            c.V0 = c.A1 & 15;
                            c.V0 = mem.ReadU16(c.S0 - 0x42);
                            c.A0 = 0x80070000u;
                            c.A0 = mem.ReadU16(c.A0 + 0x00003092u);
                            c.V1 = 0x80070000u;
                            c.V1 = mem.ReadU16(c.V1 + 0x000030A8u);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 0x80;
                            c.V0 = c.V0 << 0x10;
                            c.V0 = (uint)((int)c.V0 >> 0x10);
                            c.V1 = c.V1 << 0x10;
                            c.V1 = (uint)((int)c.V1 >> 0x10);
                            c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                            if (c.V1 == 0) {
                                c.V0 = c.A1 & 15;
                                goto UpdatePalette;
                            }
                            c.V0 = c.A1 & 15;
                        Destroy:
                            c.A0 = c.S1;
                            c.RA = 0x801B6EC4u;
                            DestroyEntity_rno2(c, m);
                            c.S1 = c.S1 + 0xBC;
                            goto CheckEnd;
                        UpdatePalette:
                            if (c.V0 == 0) {
                                c.V1 = c.A1 & 1;
                            } else {
                                c.V1 = c.A1 & 1;
                                // The table offset is (byte +0x49 * 2 + flags bit 0) * 2 into the
                                // halfwords at 0x80180F48. Byte 3 with bit 0 set reads offset 14.
                                c.V0 = mem.ReadU8(c.S0 + 1);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = mem.ReadU32(c.S0 - 0x14);
                                c.At = 0x80180000u;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At + 0x00000F48u);
                                // The low nibble is non-zero on this path, so decrementing the
                                // whole word never borrows into the higher flag bits.
                                c.V1 = c.V1 - 1;
                                mem.WriteU32(c.S0 - 0x14, c.V1);
                                c.V1 = c.V1 & 0xF;
                                if (c.V1 != 0) {
                                    mem.WriteU16(c.S0 - 0x32, (ushort)(c.V0));
                                } else {
                                    // When the nibble reaches zero, the halfword at +0x6A
                                    // overwrites the table value at +0x16, and +0x6A is cleared.
                                    mem.WriteU16(c.S0 - 0x32, (ushort)(c.V0));
                                    c.V0 = mem.ReadU16(c.S0 + 0x22);
                                    mem.WriteU16(c.S0 + 0x22, (ushort)(0));
                                    mem.WriteU16(c.S0 - 0x32, (ushort)(c.V0));
                                }
                            }
                            // Bit 29 without bit 28 skips the update, without destroying the slot,
                            // while +2 or +6 lies outside the 0x40-margin box.
                            c.V0 = 0x20000000u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = 0x10000000u;
                            } else {
                                c.V0 = 0x10000000u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU16(c.S0 - 0x46);
                                    c.V0 = c.V0 + 0x40;
                                    c.V0 = c.V0 & 0xFFFF;
                                    c.V0 = c.V0 < 0x181u ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        goto Next;
                                    }
                                    c.V0 = mem.ReadU16(c.S0 - 0x42);
                                    c.V0 = c.V0 + 0x40;
                                    c.V0 = c.V0 & 0xFFFF;
                                    c.V0 = c.V0 < 0x161u ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        goto Next;
                                    }
                                }
                            }
                            // The signed halfword at +0x58 counts down while non-zero. During that
                            // time the update is skipped unless flags bit 20 is set.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x10);
                            if (c.V0 == 0) {
                                c.V1 = c.V0;
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1;
                                mem.WriteU16(c.S0 + 0x10, (ushort)(c.V0));
                                c.V0 = 0x00100000u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0) {
                                    goto Next;
                                }
                            }
                            // While the word at 0x800973FC is non-zero, slots flagged 0x2000 or
                            // 0x100 still run. Slots with only 0x200 run when the low two bits of
                            // the word at 0x8003C8C4 are zero, and all others wait.
                            c.V0 = 0x80090000u;
                            c.V0 = mem.ReadU32(c.V0 + 0x000073FCu);
                            if (c.V0 == 0) {
                                c.V0 = c.A1 & 0x2100;
                            } else {
                                c.V0 = c.A1 & 0x2100;
                                if (c.V0 != 0) {
                                    c.V0 = c.A1 & 0x200;
                                } else {
                                    c.V0 = c.A1 & 0x200;
                                    if (c.V0 == 0) {
                                        goto Next;
                                    }
                                    c.V0 = 0x80040000u;
                                    c.V0 = mem.ReadU32(c.V0 - 0x0000373Cu);
                                    c.V0 = c.V0 & 3;
                                    if (c.V0 != 0) {
                                        goto Next;
                                    }
                                }
                            }
                        }
                        // The update pointer is read again because V0 was reused by the checks
                        // above.
                        c.V0 = mem.ReadU32(c.S0 - 0x20);
                        c.At = 0x80070000u;
                        // The slot base is stored at 0x8006C3B8 before the call as well as passed
                        // in A0.
                        mem.WriteU32(c.At - 0x00003C48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801B6FE4u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // These two fields are cleared after every dispatch, so whatever the
                        // update leaves there lasts only until this point.
                        mem.WriteU16(c.S0 - 4, (ushort)(0));
                        mem.WriteU8(c.S0, (byte)(0));
                    }
                Next:
                    c.S1 = c.S1 + 0xBC;
                CheckEnd:
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 - 0x00001028u;
                    c.V0 = c.S1 < c.V0 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 0xBC;
                }
                c.S0 = c.S0 + 0xBC;
            }
            c.RA = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// This is a reduced walk over the same 192 slots, with no timers, culling or gating. A
        /// slot with +0x2C non-zero runs only if flags bit 16 is set. The palette countdown matches
        /// RNO2_Update_Impl, but bit 0 is read from the low halfword at +0x34.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_UpdateStageEntities(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x000062D8u;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 0x00001028u;
            c.V0 = c.S1 < c.V0 ? 1u : 0u;
            mem.WriteU32(c.SP + 0x1C, c.RA);
            mem.WriteU32(c.SP + 0x18, c.S2);
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 0x10, c.S0);
            } else {
                mem.WriteU32(c.SP + 0x10, c.S0);
                // S2 holds the palette table base across the dispatched calls.
                c.S2 = 0x80180000u;
                c.S2 = c.S2 + 0x00000F48u;
                c.S0 = c.S1 + 0x48;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 0x20);
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 - 0x1C);
                        if (c.V0 == 0) {
                            c.V0 = 0x10000;
                        } else {
                            c.V0 = 0x10000;
                            c.V1 = mem.ReadU32(c.S0 - 0x14);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = c.V1 & 15;
                                goto Next;
                            }
                            c.V0 = c.V1 & 15;
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU8(c.S0 + 1);
                                c.V1 = mem.ReadU16(c.S0 - 0x14);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = mem.ReadU32(c.S0 - 0x14);
                                c.V0 = mem.ReadU16(c.V0);
                                c.V1 = c.V1 - 1;
                                mem.WriteU32(c.S0 - 0x14, c.V1);
                                c.V1 = c.V1 & 0xF;
                                if (c.V1 != 0) {
                                    mem.WriteU16(c.S0 - 0x32, (ushort)(c.V0));
                                } else {
                                    mem.WriteU16(c.S0 - 0x32, (ushort)(c.V0));
                                    c.V0 = mem.ReadU16(c.S0 + 0x22);
                                    mem.WriteU16(c.S0 + 0x22, (ushort)(0));
                                    mem.WriteU16(c.S0 - 0x32, (ushort)(c.V0));
                                }
                            }
                        }
                        c.V0 = mem.ReadU32(c.S0 - 0x20);
                        c.At = 0x80070000u;
                        mem.WriteU32(c.At - 0x00003C48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801B70E8u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        mem.WriteU16(c.S0 - 4, (ushort)(0));
                        mem.WriteU8(c.S0, (byte)(0));
                    }
                Next:
                    c.S1 = c.S1 + 0xBC;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 - 0x00001028u;
                    c.V0 = c.S1 < c.V0 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 0xBC;
                }
                c.S0 = c.S0 + 0xBC;
            }
            c.RA = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

#if false // Left out of the build (see README): needs RNO2_HitDetection_Impl, which nothing defines
        /// <summary>
        /// A false result from the widescreen hook skips RNO2_HitDetection_Impl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO2_HitDetection(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) {
                return;
            }
            RNO2_HitDetection_Impl(c, m);
        }
#endif
    }
}
