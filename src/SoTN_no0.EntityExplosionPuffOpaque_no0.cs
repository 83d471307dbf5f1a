/*
 * Runs per-frame entity logic. An explosion-puff behaviour picks one of several handlers from the
 * halfword at entity offset 44. Random_no0 is a byte-returning pseudo-random generator. Two walks
 * over a fixed array of 188-byte records call each record's function pointer at offset 40.
 * Update_no0 first decrements 32 halfword timers and a countdown that fires a stored callback,
 * then walks the records with flag-driven culling, destroy, countdown and skip rules;
 * UpdateStageEntities_no0 repeats the walk with fewer rules. The methods share state only through
 * fixed memory addresses and CpuContext registers, and each one that uses S registers saves them,
 * with RA, in a stack frame and restores them on exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_no0 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionPuffOpaque_no0(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        // Opens a 32-byte frame holding S1, RA and S0, which are restored at L13.
        c.SP -= 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        // S1 keeps the entity pointer for the whole method and survives the calls because it is
        // saved in the frame.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44u);
        // Only values 0 to 4 of the halfword at +44 pick a handler; 5 and above fall through to
        // L13 and do nothing this call.
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            // The handler address is read from a table of 32-bit entries, 4 bytes per value of
            // +44. The compares below turn known targets into direct jumps, and any other target
            // goes through Dispatcher.Call.
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 4968u);
            uint targ = c.V0;
            if (targ <= 2149332200u) {
                if (targ == 2149332020u) goto L0;
                if (targ == 2149332200u) goto L1;
            } else {
                if (targ == 2149332228u) goto L2;
                if (targ == 2149332384u) goto L6;
                if (targ == 2149332732u) goto L9;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L0:
            c.A0 = 2149056512u;
            // Setup handler: InitializeEntity_no0 runs first with this fixed A0, then fields are
            // filled from a record chosen by the parameter at +48.
            c.A0 = c.A0 + 2684u;
            c.RA = 2149332036u;
            InitializeEntity_no0(c, m);
            c.A0 = ps.ReadU16(c.S1 + 48u);
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 4304u;
            // The low 4 bits of +48 pick a 12-byte record: (A0*3)<<2 is A0*12, so index 3 starts
            // 36 bytes into the table.
            c.A0 = c.A0 & 15u;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V0 = ps.ReadU16(c.V1 + 4u);
            // Record +4 plus 704 goes to +22. Record +6 goes to byte +24, +0 to +84, +2 to +90,
            // and the 32-bit word at +8 goes to +128, which later handlers pass to the fixed
            // routine.
            c.V0 = c.V0 + 704u;
            ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.V1 + 6u);
            ps.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = ps.ReadU16(c.V1);
            ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.V1 + 2u);
            ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.V1 + 8u);
            c.V1 = ps.ReadU16(c.S1 + 48u);
            // +44 becomes the record index plus one, so a low nibble of 3 writes 4 and selects
            // that table slot on the next call.
            c.A0 = c.A0 + 1u;
            ps.WriteU16(c.S1 + 44u, (ushort)c.A0);
            ps.WriteU32(c.S1 + 128u, c.V0);
            // A nonzero high byte of +48 is copied to +36; a parameter of 0x0203 stores 2.
            c.V0 = c.V1 & 65280u;
            if (c.V0 == 0u) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S1 + 48u);
            // Any bit in 0xF0 of the parameter overwrites the record values in +22 and byte +24
            // with fixed ones and sets +20 to 1.
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0u) {
                c.V0 = 33183u;
            } else {
                c.V0 = 33183u;
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                ps.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 1u;
                ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            goto L13;
        L1:
            c.RA = 2149332208u;
            // MoveEntity_no0 runs before +12 is set to 65536. The tail at L11 then calls the fixed
            // routine with the +128 word and the entity, and destroys the entity when that routine
            // returns 0.
            MoveEntity_no0(c, m);
            c.A1 = c.S1;
            c.A0 = ps.ReadU32(c.S1 + 128u);
            c.V0 = 65536u;
            ps.WriteU32(c.S1 + 12u, c.V0);
            goto L11;
        L2:
            c.A0 = ps.ReadU32(c.S1 + 128u);
            c.A1 = c.S1;
            c.RA = 2149332240u;
            // A zero result from the fixed routine sends the entity to DestroyEntity_no0 without
            // touching the sub-state.
            Dispatcher.Call(c, m, 2149349680u);
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L12;
            }
            c.V0 = 1u;
            // +46 acts as a sub-state. 0 sets byte +25 to 8 and byte +108 to 128, then moves to 1.
            // 1 waits for +80 to equal 5, then moves to 2. 2 lowers byte +108 by 4 each call, and
            // higher values do nothing.
            c.V1 = ps.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 8u;
                        goto L3;
                    } else {
                        c.V0 = 8u;
                        goto L13;
                    }
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L13;
                }
                goto L5;
            L3:
                ps.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 46u);
                c.V1 = 128u;
                ps.WriteU8(c.S1 + 108u, (byte)c.V1);
                goto L4;
            }
            // Sub-state 1 advances only when the halfword at +80 is exactly 5.
            c.V1 = ps.ReadU16(c.S1 + 80u);
            c.V0 = 5u;
            if (c.V1 != c.V0) {
                goto L13;
            }
            c.V0 = ps.ReadU16(c.S1 + 46u);
        L4:
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L13;
        L5:
            c.V0 = ps.ReadU8(c.S1 + 108u);
            // Adding 252 to a byte subtracts 4 modulo 256: 128 becomes 124, and after 32 calls 0
            // wraps to 252.
            c.V0 = c.V0 + 252u;
            ps.WriteU8(c.S1 + 108u, (byte)c.V0);
            goto L13;
        L6:
            c.V0 = ps.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU8(c.S1 + 25u);
                // Byte +136 selects the adjustment. With 1 and byte +137 of 4 or more, 3 is taken
                // from +137 and 2048 from +132. With 2, +137*192 is added to +132 at L7. Any other
                // value, or 1 with +137 below 4, leaves both alone.
                c.V1 = ps.ReadU8(c.S1 + 136u);
                c.V0 = c.V0 | 4u;
                ps.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.A0 = 2454257664u;
                        goto L7;
                    } else {
                        c.A0 = 2454257664u;
                        goto L8;
                    }
                }
                c.V0 = ps.ReadU8(c.S1 + 137u);
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 2454257664u;
                    goto L8;
                }
                c.A0 = 2454257664u;
                c.V0 = ps.ReadU8(c.S1 + 137u);
                c.V1 = ps.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 253u;
                c.V1 = c.V1 - 2048u;
                ps.WriteU8(c.S1 + 137u, (byte)c.V0);
                ps.WriteU16(c.S1 + 132u, (ushort)c.V1);
                goto L8;
            L7:
                c.V0 = ps.ReadU8(c.S1 + 137u);
                // (+137*3)<<6 is +137*192; for +137 = 2 it adds 384.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = ps.ReadU16(c.S1 + 132u);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
            L8:
                c.V0 = ps.ReadU8(c.S1 + 137u);
                c.A0 = c.A0 | 9363u;
                // V1 becomes +137*320. The multiply-high by the constant, plus V1, shifted right 4
                // and corrected by V1's sign bit, is a signed division of V1 by 28. For +137 = 7:
                // V1 = 2240, HI = -960, and (-960+2240)>>4 = 80.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long muloV = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)muloV;
                c.HI = (uint)(muloV >> 32);
                c.V0 = ps.ReadU16(c.S1 + 132u);
                // +132 is masked to 12 bits and copied to +30. Its sign-extended value is the
                // argument to rsin and, reloaded after that call, to rcos.
                c.V0 = c.V0 & 4095u;
                ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                ps.WriteU16(c.S1 + 30u, (ushort)c.V0);
                // S0 keeps the quotient across both calls because it is a saved register; rsin and
                // rcos return in V0.
                c.S0 = c.HI;
                c.S0 = c.S0 + c.V1;
                c.S0 = (uint)((int)c.S0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149332596u;
                SoTN_main.rsin(c, m);
                long muloV2 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)muloV2;
                c.HI = (uint)(muloV2 >> 32);
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                // +8 gets quotient × rsin and +12 gets the negated quotient × rcos, keeping only
                // the low 32 bits of each product.
                c.V0 = c.LO;
                ps.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149332616u;
                SoTN_main.rcos(c, m);
                long muloV3 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)muloV3;
                c.HI = (uint)(muloV3 >> 32);
                // Incrementing +46 makes the setup block above run once.
                c.V0 = ps.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
                c.V0 = c.LO;
                c.V0 = 0u - c.V0;
                ps.WriteU32(c.S1 + 12u, c.V0);
            }
            // Once +80 reaches 13, +8 and +12 each lose a quarter per call. The +3 bias makes the
            // signed shift round toward zero, so -10 becomes -8 and 10 becomes 8.
            c.V0 = ps.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 != 0u) {
                goto L10;
            }
            c.V1 = ps.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = ps.ReadU32(c.S1 + 12u);
            c.V0 = c.V1 - c.V0;
            ps.WriteU32(c.S1 + 8u, c.V0);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.A0 - c.V0;
            ps.WriteU32(c.S1 + 12u, c.V0);
            goto L10;
        L9:
            c.V0 = ps.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.RA = 2149332756u;
                // Random_no0 returns 0 to 255 in V0, and only bit 0 is kept and written to +20.
                Random_no0(c, m);
                // +12 becomes 0xFFFF4000, which is -49152 as a signed 32-bit value.
                c.V1 = 4294901760u;
                c.V1 = c.V1 | 16384u;
                ps.WriteU32(c.S1 + 12u, c.V1);
                c.V1 = ps.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 & 1u;
                ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
                // +26 becomes 192, and byte +25 gets bit value 1 set.
                c.V0 = 192u;
                ps.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 25u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 1u;
                ps.WriteU8(c.S1 + 25u, (byte)c.V0);
                ps.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
        L10:
            c.RA = 2149332816u;
            MoveEntity_no0(c, m);
            c.A0 = ps.ReadU32(c.S1 + 128u);
            c.A1 = c.S1;
        L11:
            c.RA = 2149332832u;
            Dispatcher.Call(c, m, 2149349680u);
            if (c.V0 != 0u) {
                goto L13;
            }
        L12:
            c.A0 = c.S1;
            c.RA = 2149332848u;
            DestroyEntity_no0(c, m);
        }
    L13:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Random_no0(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        // Advances the 32-bit seed at a fixed address as seed*257*65537+1 modulo 2^32, in
        // shift-and-add form, and returns its top byte in V0. From seed 1: 257, then 257+(257<<16)
        // = 0x01010101, plus 1 = 0x01010102; this is stored and 1 is returned.
        c.V1 = 2148073472u;
        c.V1 = ps.ReadU32(c.V1 + 30904u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        ps.WriteU32(c.At + 30904u, c.V0);
        c.V0 = c.V0 >> 24;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Update_no0(CpuContext c, IMemory m) {
        // PreHook.Run returning false skips the body entirely.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_no0_Impl(c, m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Update_no0_Impl(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 40u;
        c.A0 = 0u;
        // A2 points at 32 halfword timers. Each nonzero one is decremented by adding 65535 and
        // truncating to 16 bits, so 3 becomes 2 and 0 stays 0.
        c.A2 = 2149449728u;
        c.A2 = c.A2 - 2740u;
        c.A1 = 65535u;
        ps.WriteU32(c.SP + 32u, c.RA);
        ps.WriteU32(c.SP + 28u, c.S1);
        ps.WriteU32(c.SP + 24u, c.S0);
        c.V0 = c.A0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            // (A0<<16)>>15 sign-extends the 16-bit index and doubles it, giving the byte offset of
            // halfword A0.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = ps.ReadU16(c.V1);
            if (c.V0 == 0u) {
                c.V0 = c.A0 + 1u;
            } else {
                c.V0 = c.A0 + 1u;
                c.V0 = ps.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = c.A0 + 1u;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The loop covers A0 = 0 to 31.
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 29712u;
        // A 32-bit countdown is decremented when nonzero. On reaching 0, the function pointer at a
        // fixed address is called with the word 4 bytes after the counter as A0. A counter already
        // at 0 stays 0 and nothing is called.
        c.V0 = ps.ReadU32(c.V1);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0u) {
                ps.WriteU32(c.V1, c.V0);
            } else {
                ps.WriteU32(c.V1, c.V0);
                c.A0 = 2148073472u;
                c.A0 = ps.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14412u);
                c.RA = 2149333084u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // Walks 188-byte records up to the end address. S0 is always S1+72, so S0-32 is record +40
        // (the function pointer), S0-28 is +44, S0-20 is the flags word +52, and S0-70 and S0-66
        // are +2 and +6.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
            c.S0 = c.S1 + 72u;
        } else {
            c.S0 = c.S1 + 72u;
            while (true) {
                Interrupts.Poll(c, m);
                // Records with a null +40 are skipped. Records whose +44 is 0 are called without
                // any flag checks.
                c.V0 = ps.ReadU32(c.S0 - 32u);
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU16(c.S0 - 28u);
                    if (c.V0 != 0u) {
                        c.A1 = ps.ReadU32(c.S0 - 20u);
                        // Flags bit 31 culls on +2 and +6 with 16-bit wraparound, destroying the
                        // record when out of range. Bit 30 selects the narrow range (+2 from -64
                        // to 320, +6 from -64 to 288); otherwise the range is -128 to 384 and -128
                        // to 352. +2 = 0xFFC0 gives 64 < 513 and stays.
                        if ((int)c.A1 >= 0) {
                            c.V0 = 33554432u;
                        } else {
                            c.V0 = 33554432u;
                            c.V0 = 1073741824u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = ps.ReadU16(c.S0 - 70u);
                            c.V1 = ps.ReadU16(c.S0 - 66u);
                            if (c.V0 == 0u) {
                                c.V0 = c.A0 + 64u;
                            } else {
                                c.V0 = c.A0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 64u;
                                    goto L1;
                                }
                                c.V0 = c.V1 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 33554432u;
                                    goto L0;
                                }
                                c.V0 = 33554432u;
                                goto L1;
                            }
                            c.V0 = c.A0 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 513u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 + 128u;
                                goto L1;
                            }
                            c.V0 = c.V1 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 481u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 33554432u;
                                goto L1;
                            }
                            c.V0 = 33554432u;
                        }
                    L0:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L2;
                        }
                        c.V0 = c.A1 & 15u;
                        c.V0 = ps.ReadU16(c.S0 - 66u);
                        c.A0 = 2147942400u;
                        c.A0 = ps.ReadU16(c.A0 + 12434u);
                        c.V1 = 2147942400u;
                        c.V1 = ps.ReadU16(c.V1 + 12456u);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128u;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L2;
                        }
                        c.V0 = c.A1 & 15u;
                    L1:
                        c.A0 = c.S1;
                        c.RA = 2149333340u;
                        DestroyEntity_no0(c, m);
                        c.S1 = c.S1 + 188u;
                        goto L4;
                    L2:
                        if (c.V0 == 0u) {
                            c.V1 = c.A1 & 1u;
                        } else {
                            c.V1 = c.A1 & 1u;
                            c.V0 = ps.ReadU8(c.S0 + 1u);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = ps.ReadU32(c.S0 - 20u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = ps.ReadU16(c.At + 4412u);
                            c.V1 = c.V1 - 1u;
                            ps.WriteU32(c.S0 - 20u, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0u) {
                                ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            } else {
                                ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                c.V0 = ps.ReadU16(c.S0 + 34u);
                                ps.WriteU16(c.S0 + 34u, (ushort)0);
                                ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            }
                        }
                        // Bit 29 without bit 28 skips the call, without destroying, when +2 or +6
                        // is outside the narrow range.
                        c.V0 = 536870912u;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = 268435456u;
                        } else {
                            c.V0 = 268435456u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = ps.ReadU16(c.S0 - 70u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                if (c.V0 == 0u) goto L3;
                                c.V0 = ps.ReadU16(c.S0 - 66u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                if (c.V0 == 0u) goto L3;
                            }
                        }
                        // A nonzero signed +88 is decremented each frame, and the call is skipped
                        // unless flags bit 20 is set; 2 skips this frame and leaves 1.
                        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 16u);
                        if (c.V0 == 0u) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1u;
                            ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
                            c.V0 = 1048576u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) goto L3;
                        }
                        // While a fixed word is nonzero, records with flags 0x2000 or 0x100 still
                        // run. Records with 0x200 run only when the low two bits of another fixed
                        // word are 0, and all others are skipped.
                        c.V0 = 2148073472u;
                        c.V0 = ps.ReadU32(c.V0 + 29692u);
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 8448u;
                        } else {
                            c.V0 = c.A1 & 8448u;
                            if (c.V0 != 0u) {
                                c.V0 = c.A1 & 512u;
                            } else {
                                c.V0 = c.A1 & 512u;
                                if (c.V0 == 0u) {
                                    goto L3;
                                }
                                c.V0 = 2147745792u;
                                c.V0 = ps.ReadU32(c.V0 - 14140u);
                                c.V0 = c.V0 & 3u;
                                if (c.V0 != 0u) {
                                    goto L3;
                                }
                            }
                        }
                    }
                    // The record pointer is stored in a fixed slot before its +40 function is
                    // called with the record in A0; afterwards halfword +68 and byte +72 are
                    // cleared.
                    c.V0 = ps.ReadU32(c.S0 - 32u);
                    c.At = 2147942400u;
                    ps.WriteU32(c.At - 15432u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149333628u;
                    Dispatcher.Call(c, m, c.V0);
                    ps.WriteU16(c.S0 - 4u, (ushort)0);
                    ps.WriteU8(c.S0, (byte)0);
                }
            L3:
                c.S1 = c.S1 + 188u;
            L4:
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = ps.ReadU32(c.SP + 32u);
        c.S1 = ps.ReadU32(c.SP + 28u);
        c.S0 = ps.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_no0(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        // Walks the same array with no culling, destroy or skip rules. A record with a non-null
        // +40 is called when +44 is 0 or flags bit 16 is set.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        ps.WriteU32(c.SP + 28u, c.RA);
        ps.WriteU32(c.SP + 24u, c.S2);
        if (c.V0 == 0u) {
            ps.WriteU32(c.SP + 16u, c.S0);
        } else {
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 4412u;
            c.S0 = c.S1 + 72u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.S0 - 32u);
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU16(c.S0 - 28u);
                    if (c.V0 == 0u) {
                        c.V0 = 65536u;
                    } else {
                        c.V0 = 65536u;
                        c.V1 = ps.ReadU32(c.S0 - 20u);
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.V1 & 15u;
                            goto L0;
                        }
                        // Same low-nibble countdown as Update_no0_Impl, using the table held in
                        // S2; bit 0 comes from the halfword read at the flags address.
                        c.V0 = c.V1 & 15u;
                        if (c.V0 != 0u) {
                            c.V0 = ps.ReadU8(c.S0 + 1u);
                            c.V1 = ps.ReadU16(c.S0 - 20u);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1u;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = ps.ReadU32(c.S0 - 20u);
                            c.V0 = ps.ReadU16(c.V0);
                            c.V1 = c.V1 - 1u;
                            ps.WriteU32(c.S0 - 20u, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0u) {
                                ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            } else {
                                ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                c.V0 = ps.ReadU16(c.S0 + 34u);
                                ps.WriteU16(c.S0 + 34u, (ushort)0);
                                ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            }
                        }
                    }
                    // The record is stored in the fixed slot and called, then +68 and byte +72 are
                    // cleared.
                    c.V0 = ps.ReadU32(c.S0 - 32u);
                    c.At = 2147942400u;
                    ps.WriteU32(c.At - 15432u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149333888u;
                    Dispatcher.Call(c, m, c.V0);
                    ps.WriteU16(c.S0 - 4u, (ushort)0);
                    ps.WriteU8(c.S0, (byte)0);
                }
            L0:
                c.S1 = c.S1 + 188u;
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void HitDetection_no0(CpuContext c, IMemory m) {
        // Same hook pattern: false skips HitDetection_no0_Impl.
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        HitDetection_no0_Impl(c, m);
    }
}
