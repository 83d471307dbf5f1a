/*
 * Updates a range of 188-byte records in emulated memory, following the register and stack
 * conventions of the code it reproduces. RNO3_Update_Impl first counts down a 32-entry halfword
 * table and a 32-bit timer that calls a stored function when it reaches zero. It then walks every
 * record whose function pointer is set, and by the record's flag word it skips the record, hands
 * it to a fixed routine, or dispatches that pointer with the record address in A0.
 * RNO3_UpdateStageEntities walks the same range with a narrower filter, sharing the countdown
 * table and the current-record global slot. RNO3_HitDetection runs RNO3_HitDetection_Impl only
 * when a pre-hook allows it.
 */
namespace Recompiled;

using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;
using Interrupts = ZalriVel.Runtime.Interrupts;
using CpuContext = ZalriVel.Runtime.Context.CpuContext;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

public static partial class SoTN_rno3 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO3_Update_Impl(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        // Opens a 40-byte frame and saves RA, S1 and S0, because the dispatched calls below may
        // overwrite them; they are reloaded just before returning.
        c.SP = (uint)(c.SP - 40);
        c.A0 = 0;
        c.A2 = 2149384192;
        // A2 is the base of a 32-entry halfword table, and A1 is 0xFFFF, so adding A1 and storing
        // 16 bits subtracts one.
        c.A2 = (uint)(c.A2 - (ushort)(((1 << 16) - 1) & 23316));
        c.A1 = (ushort)(((1 << 16) - 1) & 65535);
        p.WriteU32(c.SP + 32, c.RA);
        p.WriteU32(c.SP + 28, c.S1);
        p.WriteU32(c.SP + 24, c.S0);
        c.V0 = c.A0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            // Shifting left 16 and then arithmetically right 15 sign-extends the 16-bit counter
            // and doubles it into a byte offset; for A0 = 5 the entry sits at A2 + 10.
            c.V0 = (uint)(((int)c.V0) >> 15);
            c.V1 = (uint)(c.V0 + c.A2);
            c.V0 = p.ReadU16(c.V1);
            // Only nonzero entries are decremented, so each counter stops at zero instead of
            // wrapping to 0xFFFF.
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.V1);
                c.V0 = (uint)(c.V0 + c.A1);
                p.WriteU16(c.V1, (ushort)c.V0);
            }
            c.V0 = (uint)(c.A0 + (ushort)(((1 << 16) - 1) & 1));
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            // The counter is compared as a sign-extended 16-bit value, and the loop ends once it
            // reaches 32, so entries 0 to 31 are each visited once.
            c.V0 = (uint)((((int)c.V0 < (int)((1 << 5)) ? 1 : 0)));
            if (c.V0 == 0) { break; }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472;
        c.V1 = (uint)(c.V1 + (ushort)(((1 << 16) - 1) & 29712));
        c.V0 = p.ReadU32(c.V1);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.V0 - 1);
        } else {
            // A nonzero timer is decremented and stored, and the call fires only on the step from
            // 1 to 0, so a timer already at zero stays idle.
            c.V0 = (uint)(c.V0 - 1);
            p.WriteU32(c.V1, c.V0);
            if (c.V0 == 0) {
                // The called code receives in A0 the word stored 4 bytes after the timer, and its
                // own address is read from a pointer slot; RA holds the return address it will
                // see.
                c.A0 = 2148073472;
                c.A0 = p.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14412);
                c.RA = 2149269380;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // S1 walks the records in 188-byte steps while it stays below the end address, and S0 is
        // kept at S1 + 72, so S0 - 32 is the function pointer at +40, S0 - 20 the flag word at
        // +52, and S0 - 70 and S0 - 66 the halfwords at +2 and +6.
        c.S1 = 2147942400;
        c.S1 = (uint)(c.S1 + (ushort)(((1 << 16) - 1) & 25304));
        c.V0 = 2148007936;
        c.V0 = (uint)(c.V0 - (ushort)(((1 << 16) - 1) & 4136));
        c.V0 = (uint)(((c.S1 < c.V0) ? 1 : 0));
        c.S0 = (uint)(c.S1 + (byte)(((1 << 8) - 1) & 72));
        // If the start address is not below the end, no record is visited.
        if (c.V0 != 0) {
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU32(c.S0 - 32);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 - 28);
                    // The flag checks below run only when the halfword at +44 is nonzero;
                    // otherwise the record goes straight to dispatch.
                    if (c.V0 != 0) {
                        c.A1 = p.ReadU32(c.S0 - 20);
                        c.V0 = 33554432;
                        // Flag bit 31 enables a window test on the +2 and +6 halfwords; adding the
                        // margin and masking to 16 bits makes values below the negative margin
                        // wrap high, so one compare covers both edges.
                        if ((int)c.A1 < 0) {
                            c.V0 = (uint)(1 << 30);
                            c.V0 = c.A1 & c.V0;
                            c.A0 = p.ReadU16(c.S0 - 70);
                            c.V1 = p.ReadU16(c.S0 - 66);
                            // With bit 30 set the margin is 64, so +2 must lie in -64..320 and +6
                            // in -64..288; for +2 = 330 the sum 394 is not below 385, so the
                            // record takes the out-of-window call.
                            if (c.V0 != 0) {
                                c.V0 = (uint)(c.A0 + (byte)(((1 << 8) - 1) & 64));
                                c.V0 = c.V0 & ((1 << 16) - 1);
                                c.V0 = (uint)((((int)c.V0 < 385) ? 1 : 0));
                                if (c.V0 == 0) {
                                    c.V0 = (uint)(c.V1 + (byte)(((1 << 8) - 1) & 64));
                                    goto LA1F4;
                                }
                                c.V0 = (uint)(c.V1 + (byte)(((1 << 8) - 1) & 64));
                                c.V0 = c.V0 & ((1 << 16) - 1);
                                c.V0 = (uint)((((int)c.V0 < 353) ? 1 : 0));
                                if (c.V0 != 0) {
                                    c.V0 = 33554432;
                                    goto LA198;
                                }
                                c.V0 = 33554432;
                                goto LA1F4;
                            }
                            // Without bit 30 the margin is 128, so +2 must lie in -128..384 and +6
                            // in -128..352.
                            c.V0 = (uint)(c.A0 + (byte)(((1 << 8) - 1) & 128));
                            c.V0 = c.V0 & ((1 << 16) - 1);
                            c.V0 = (uint)((((int)c.V0 < 513) ? 1 : 0));
                            if (c.V0 == 0) {
                                c.V0 = (uint)(c.V1 + (byte)(((1 << 8) - 1) & 128));
                                goto LA1F4;
                            }
                            c.V0 = (uint)(c.V1 + (byte)(((1 << 8) - 1) & 128));
                            c.V0 = c.V0 & ((1 << 16) - 1);
                            c.V0 = (uint)((((int)c.V0 < 481) ? 1 : 0));
                            if (c.V0 == 0) {
                                c.V0 = 33554432;
                                goto LA1F4;
                            }
                            c.V0 = 33554432;
                        }
                        // Records that pass the window, or lack bit 31, arrive with V0 holding bit
                        // 25; if that flag bit is set, the +6 halfword plus one global halfword is
                        // compared, as signed 16-bit values, against a second global halfword
                        // times 256 plus 128.
                        LA198:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) { goto LA1F8; }
                        c.V0 = p.ReadU16(c.S0 - 66);
                        c.A0 = 2147942400;
                        c.A0 = p.ReadU16(c.A0 + 12434);
                        c.V1 = 2147942400;
                        c.V1 = p.ReadU16(c.V1 + 12456);
                        c.V0 = (uint)(c.V0 + c.A0);
                        c.V1 = c.V1 << 8;
                        c.V1 = (uint)(c.V1 + (byte)(((1 << 8) - 1) & 128));
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)(((int)c.V1) >> 16);
                        // For example, a second global of 2 gives a limit of 640, and a sum of 700
                        // exceeds it, so the record takes the same call as an out-of-window one.
                        c.V1 = (uint)((((int)c.V1 < (int)c.V0) ? 1 : 0));
                        if (c.V1 == 0) { goto LA1F8; }
                        c.V0 = c.A1 & ((1 << 4) - 1);
                        // Such records pass their address in A0 to a fixed routine instead of
                        // their own function, then jump straight to the end test, skipping
                        // dispatch and every later check.
                        LA1F4:
                        c.A0 = c.S1;
                        c.RA = 2149269636;
                        Dispatcher.Call(c, m, 2149282504);
                        c.S1 = (uint)(c.S1 + (byte)(((1 << 8) - 1) & 188));
                        goto LA410;
                        LA1F8:
                        c.V0 = c.A1 & ((1 << 4) - 1);
                        c.V1 = c.A1 & 1;
                        if (c.V0 != 0) {
                            c.V0 = (uint)((byte)(p.ReadU8(c.S0 + 1)));
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = p.ReadU32(c.S0 - 20);
                            c.At = 2149056512;
                            // For example, byte +73 = 3 with flag bit 0 = 1 gives ((3 << 1) | 1)
                            // << 1 = 14, the eighth halfword of the table.
                            c.At = (uint)(c.At + c.V0);
                            c.V0 = p.ReadU16(c.At + 4428);
                            // The whole word is decremented only while the low nibble is nonzero,
                            // so the subtraction never borrows into the higher flag bits.
                            c.V1 = (uint)(c.V1 - 1);
                            p.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & ((1 << 4) - 1);
                            p.WriteU16(c.S0 - 50, (ushort)c.V0);
                            // When the countdown ends, the halfword saved at +106 is moved back
                            // into +22 and +106 is cleared.
                            if (c.V1 == 0) {
                                c.V0 = p.ReadU16(c.S0 + 34);
                                p.WriteU16(c.S0 + 34, (ushort)(ushort)((0 & ((1 << 16) - 1))));
                                p.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                        c.V0 = 536870912;
                        c.V0 = c.A1 & c.V0;
                        // With bit 29 set and bit 28 clear, the record is left undispatched while
                        // its +2 or +6 halfword lies outside the 64-margin window; unlike the bit
                        // 31 case, no routine is called.
                        if (c.V0 != 0) {
                            c.V0 = 268435456;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = p.ReadU16(c.S0 - 70);
                                c.V0 = (uint)(c.V0 + (byte)(((1 << 8) - 1) & 64));
                                c.V0 = c.V0 & ((1 << 16) - 1);
                                c.V0 = (uint)((((int)c.V0 < 385) ? 1 : 0));
                                if (c.V0 == 0) { goto LA350; }
                                c.V0 = p.ReadU16(c.S0 - 66);
                                c.V0 = (uint)(c.V0 + (byte)(((1 << 8) - 1) & 64));
                                c.V0 = c.V0 & ((1 << 16) - 1);
                                c.V0 = (uint)((((int)c.V0 < 353) ? 1 : 0));
                                if (c.V0 == 0) { goto LA350; }
                            }
                        }
                        // The signed halfword at +88 is a delay: while it is nonzero it is
                        // decremented once per pass, and dispatch is skipped unless flag bit 20 is
                        // set.
                        c.V0 = (uint)(short)p.ReadU16(c.S0 + 16);
                        c.V1 = c.V0;
                        if (c.V0 != 0) {
                            c.V0 = c.V1 - 1;
                            p.WriteU16(c.S0 + 16, (ushort)c.V0);
                            c.V0 = 1048576;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) { goto LA350; }
                        }
                        // While this global word is nonzero, only records with flag bit 13 or bit
                        // 8 are dispatched, plus records with bit 9 on passes where the low two
                        // bits of another global word are zero.
                        c.V0 = 2148073472;
                        c.V0 = p.ReadU32(c.V0 + 29692);
                        if (c.V0 != 0) {
                            c.V0 = (uint)(8192 + (1 << 8));
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = (uint)(1 << 9);
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0) { goto LA350; }
                                c.V0 = 2147745792;
                                c.V0 = p.ReadU32(c.V0 - 14140);
                                c.V0 = c.V0 & 3;
                                if (c.V0 != 0) { goto LA350; }
                            }
                        }
                    }
                    // Before dispatch, the record address is stored in a global slot and passed in
                    // A0, so the called function and anything it calls can find the current
                    // record.
                    c.V0 = p.ReadU32(c.S0 - 32);
                    c.At = 2147942400;
                    p.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149269924;
                    Dispatcher.Call(c, m, c.V0);
                    // Only after the call are the halfword at +68 and the byte at +72 reset to
                    // zero.
                    p.WriteU16(c.S0 - 4, (ushort)(ushort)((0 & ((1 << 16) - 1))));
                    p.WriteU8(c.S0, (byte)(byte)((0 & ((1 << 8) - 1))));
                }
                LA350:
                c.S1 = (uint)(c.S1 + (byte)(((1 << 8) - 1) & 188));
                LA410:
                c.V0 = 2148007936;
                c.V0 = (uint)(c.V0 - (ushort)(((1 << 16) - 1) & 4136));
                c.V0 = (uint)(((c.S1 < c.V0) ? 1 : 0));
                // Only S1 is compared with the end; S0 is advanced afterwards so it stays 72 bytes
                // ahead.
                if (c.V0 == 0) { break; }
                c.S0 = (uint)(c.S0 + (byte)(((1 << 8) - 1) & 188));
            }
            c.S0 = (uint)(c.S0 + (byte)(((1 << 8) - 1) & 188));
        }
        c.RA = p.ReadU32(c.SP + 32);
        c.S1 = p.ReadU32(c.SP + 28);
        c.S0 = p.ReadU32(c.SP + 24);
        c.SP = (uint)(c.SP + 40);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO3_UpdateStageEntities(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP = (uint)(c.SP - 32);
        p.WriteU32(c.SP + 20, c.S1);
        c.S1 = 2147942400;
        c.S1 = (uint)(c.S1 + (ushort)(((1 << 16) - 1) & 25304));
        c.V0 = 2148007936;
        c.V0 = (uint)(c.V0 - (ushort)(((1 << 16) - 1) & 4136));
        c.V0 = (uint)(((c.S1 < c.V0) ? 1 : 0));
        p.WriteU32(c.SP + 28, c.RA);
        p.WriteU32(c.SP + 24, c.S2);
        p.WriteU32(c.SP + 16, c.S0);
        if (c.V0 != 0) {
            // S2 holds the same countdown table that RNO3_Update_Impl uses, kept in a saved
            // register across the calls, which is why S2 is pushed on entry.
            c.S2 = 2149056512;
            c.S2 = (uint)(c.S2 + (ushort)(((1 << 16) - 1) & 4428));
            c.S0 = (uint)(c.S1 + (byte)(((1 << 8) - 1) & 72));
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU32(c.S0 - 32);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 - 28);
                    if (c.V0 != 0) {
                        c.V0 = (uint)(1 << 16);
                        c.V1 = p.ReadU32(c.S0 - 20);
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0) { goto LA4A0; }
                        c.V0 = c.V1 & ((1 << 4) - 1);
                        if (c.V0 != 0) {
                            c.V0 = (uint)((byte)(p.ReadU8(c.S0 + 1)));
                            // Bit 0 of the table index comes from a 16-bit read at the flag word's
                            // address, while the decrement below uses the full 32-bit word, as in
                            // RNO3_Update_Impl.
                            c.V1 = (uint)((ushort)(p.ReadU16(c.S0 - 20)));
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = (uint)(c.V0 + c.S2);
                            c.V1 = p.ReadU32(c.S0 - 20);
                            c.V0 = p.ReadU16(c.V0);
                            c.V1 = (uint)(c.V1 - 1);
                            p.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & ((1 << 4) - 1);
                            p.WriteU16(c.S0 - 50, (ushort)c.V0);
                            if (c.V1 == 0) {
                                c.V0 = p.ReadU16(c.S0 + 34);
                                p.WriteU16(c.S0 + 34, (ushort)(ushort)((0 & ((1 << 16) - 1))));
                                p.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                    }
                    c.V0 = p.ReadU32(c.S0 - 32);
                    c.At = 2147942400;
                    // The current-record global slot is set before each dispatch, as in
                    // RNO3_Update_Impl.
                    p.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149270184;
                    Dispatcher.Call(c, m, c.V0);
                    p.WriteU16(c.S0 - 4, (ushort)(ushort)((0 & ((1 << 16) - 1))));
                    p.WriteU8(c.S0, (byte)(byte)((0 & ((1 << 8) - 1))));
                }
                LA4A0:
                c.S1 = (uint)(c.S1 + (byte)(((1 << 8) - 1) & 188));
                c.V0 = 2148007936;
                c.V0 = (uint)(c.V0 - (ushort)(((1 << 16) - 1) & 4136));
                c.V0 = (uint)(((c.S1 < c.V0) ? 1 : 0));
                if (c.V0 == 0) { break; }
                c.S0 = (uint)(c.S0 + (byte)(((1 << 8) - 1) & 188));
            }
            c.S0 = (uint)(c.S0 + (byte)(((1 << 8) - 1) & 188));
        }
        c.RA = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 32);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO3_HitDetection(CpuContext c, IMemory m) {
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        RNO3_HitDetection_Impl(c, m);
    }
}
