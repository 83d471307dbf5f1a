/*
 * Runs per-frame upkeep over emulated memory after an optional widescreen pre-hook. It counts down
 * 32 halfword timers at 0x801B34F0, then counts down the word at 0x80097410 and fires a function
 * pointer when it reaches zero. It then walks 192 entity slots of 0xBC bytes, from 0x800762D8 up
 * to 0x8007EFD8. For each slot whose pointer at +0x28 is set, flag bits in its word at +0x34
 * decide whether it is destroyed for leaving a screen window, animated from a table at 0x801810F8,
 * skipped this frame, or called through that pointer with the slot in A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219 // Variable assigned but never used

namespace Recompiled;

public static partial class SoTN_bo3 {
    // Overlay function at 0x801A673C
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_Update(CpuContext c, IMemory m) {
        // The hook result gates the body: on false nothing below runs for this call, on true the
        // full update in BO3_Update_Impl runs.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        BO3_Update_Impl(c, m);
    }

    /// <summary>
    /// Reserves 40 bytes of emulated stack and saves RA, S1 and S0 at offsets 32, 28 and 24; the
    /// epilogue at the end reloads them in the same slots, so callers see them unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_Update_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40u;
        c.A0 = 0u | 0u; /* addiu */
        // A2 becomes 0x801B34F0, the base of the 32 halfword timers, and A1 = 0xFFFF is the addend
        // that subtracts 1 modulo 65536.
        c.A2 = 0x801B0000;
        c.A2 = c.A2 + 0x34F0u;
        c.A1 = 0u | 0xFFFFu; /* ori */
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S1);
        mem.WriteU32(c.SP + 24u, c.S0);
        c.V0 = c.A0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            // A0 is the index; shifting its register left 16 and then arithmetic right 15 yields
            // the byte offset index*2, so index 3 gives offset 6.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = mem.ReadU16(c.V1 + 0);
            // Zero timers stay at zero; a nonzero one gets 0xFFFF added and only the low 16 bits
            // stored, so 5 becomes 0x10004 and is written back as 4.
            if (c.V0 == 0u) {
                c.V0 = c.A0 + 1u; /* addiu */
            } else {
                c.V0 = c.A0 + 1u; /* addiu */
                c.V0 = mem.ReadU16(c.V1 + 0);
                c.V0 = c.V0 + c.A1;
                mem.WriteU16(c.V1 + 0, (ushort)c.V0);
                c.V0 = c.A0 + 1u; /* addiu */
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The index is compared as a signed 16-bit value and the loop ends once it reaches 32,
            // so entries 0 through 31 are visited exactly once.
            c.V0 = (int)c.V0 < 32 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 0x80090000;
        c.V1 = c.V1 + 0x7410u;
        // A zero word at 0x80097410 stays zero because the decremented value is only kept in the
        // register; a nonzero word is decremented and stored.
        c.V0 = mem.ReadU32(c.V1 + 0);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 1u; /* addiu */
        } else {
            c.V0 = c.V0 - 1u; /* addiu */
            if (c.V0 != 0u) {
                mem.WriteU32(c.V1 + 0, c.V0);
            } else {
                // On the step from 1 to 0 the zero is stored and then the pointer at 0x8003C7B4 is
                // called with A0 set to the word at 0x80097414, so the call happens only on the
                // frame the countdown reaches zero.
                mem.WriteU32(c.V1 + 0, c.V0);
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801A67D8u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // S1 holds each slot base and S0 stays 0x48 ahead of it, so S0-0x20 is the slot's +0x28
        // pointer, S0-0x14 its +0x34 flags, S0-0x46 and S0-0x42 its +0x02 and +0x06 halfwords;
        // 0x8007EFD8 is 0x8D00 bytes past the start, exactly 192 slots of 0xBC.
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 0x1028u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
            c.S0 = c.S1 + 0x48u; /* addiu */
        } else {
            c.S0 = c.S1 + 0x48u; /* addiu */
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.S0 - 0x20);
                // Slots with a null pointer at +0x28 are passed over; a slot whose halfword at
                // +0x2C is zero skips every flag test below and goes straight to the call.
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S0 - 0x1C);
                    if (c.V0 != 0u) {
                        c.A1 = mem.ReadU32(c.S0 - 0x14);
                        // A1 holds the flag word; with bit 31 clear the window tests are skipped
                        // and only the bit 25 (0x2000000) test at L_TestFlag applies.
                        if ((int)c.A1 >= 0) {
                            c.V0 = 0u | 0x2000000u /* ori */;
                        } else {
                            c.V0 = 0u | 0x2000000u /* ori */;
                            c.V0 = 0u | 0x40000000u /* ori */;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = mem.ReadU16(c.S0 - 0x46);
                            c.V1 = mem.ReadU16(c.S0 - 0x42);
                            // Bit 30 picks the window: when set, +0x02 and +0x06 need
                            // (v+0x40)&0xFFFF below 385 and 353, so -64..320 and -64..288 as
                            // signed; when clear, (v+0x80)&0xFFFF below 513 and 481, so -128..384
                            // and -128..352. A value outside destroys the slot. Example: +0x02 =
                            // 0xFFC0 (-64) gives 0x10000&0xFFFF = 0 and passes, while 321 gives
                            // 385 and fails.
                            if (c.V0 == 0u) {
                                c.V0 = c.A0 + 0x40u; /* addiu */
                            } else {
                                c.V0 = c.A0 + 0x40u; /* addiu */
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = c.V0 < 385u ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 0x40u; /* addiu */
                                    goto L_DestroyEntity;
                                }
                                c.V0 = c.V1 + 0x40u; /* addiu */
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = c.V0 < 353u ? 1u : 0u;
                                if (c.V0 != 0u) {
                                    c.V0 = 0u | 0x2000000u /* ori */;
                                    goto L_TestFlag;
                                }
                                c.V0 = 0u | 0x2000000u /* ori */;
                                goto L_DestroyEntity;
                            }
                            c.V0 = c.A0 + 0x80u; /* addiu */
                            c.V0 = c.V0 & 0xFFFFu;
                            c.V0 = c.V0 < 513u ? 1u : 0u;
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 + 0x80u; /* addiu */
                                goto L_DestroyEntity;
                            }
                            c.V0 = c.V1 + 0x80u; /* addiu */
                            c.V0 = c.V0 & 0xFFFFu;
                            c.V0 = c.V0 < 481u ? 1u : 0u;
                            if (c.V0 == 0u) {
                                c.V0 = 0u | 0x2000000u /* ori */;
                                goto L_DestroyEntity;
                            }
                            c.V0 = 0u | 0x2000000u /* ori */;
                        }
                    // With bit 25 set, the slot is destroyed when ((halfword at
                    // 0x800730A8)<<8)+0x80, as signed 16-bit, is below the signed 16-bit sum of
                    // +0x06 and the halfword at 0x80073092; e.g. 1 gives 384, and 300+100 = 400
                    // exceeds it. Otherwise, or with bit 25 clear, L_Animate runs with V0 = flags
                    // & 15.
                    L_TestFlag:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L_Animate;
                        }
                        c.V0 = c.A1 & 15u;
                        c.V0 = mem.ReadU16(c.S0 - 0x42);
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU16(c.A0 + 0x3092);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU16(c.V1 + 0x30A8);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 0x80u; /* addiu */
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L_Animate;
                        }
                        c.V0 = c.A1 & 15u;
                    // DestroyEntity_bo3 gets the slot base in A0; S1 is advanced here and
                    // L_NextEntity is bypassed so the slot step is applied once, and the pointer
                    // at +0x28 is not called for this slot.
                    L_DestroyEntity:
                        c.A0 = c.S1;
                        c.RA = 0x801A68D8u;
                        DestroyEntity_bo3(c, m);
                        c.S1 = c.S1 + 0xBCu; /* addiu */
                        goto L_LoopCheck;
                    // The low four flag bits count frames: when nonzero, the halfword from the
                    // table at 0x801810F8 at offset ((byte +0x49)<<1 | flag bit 0)<<1 goes to
                    // +0x16, and the whole flag word is decremented without a borrow reaching
                    // higher bits. Example: byte 3 with bit 0 set gives offset 14, reading
                    // 0x80181106.
                    L_Animate:
                        if (c.V0 == 0u) {
                            c.V1 = c.A1 & 0x1u; /* andi */
                        } else {
                            c.V1 = c.A1 & 0x1u; /* andi */
                            c.V0 = mem.ReadU8(c.S0 + 0x1);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = mem.ReadU32(c.S0 - 0x14);
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 0x10F8);
                            c.V1 = c.V1 - 1u;
                            mem.WriteU32(c.S0 - 0x14, c.V1);
                            c.V1 = c.V1 & 15u;
                            // When the decrement empties the nibble, the halfword at +0x6A then
                            // overwrites +0x16 and +0x6A is cleared.
                            if (c.V1 != 0u) {
                                mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            } else {
                                mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 0x22);
                                mem.WriteU16(c.S0 + 34u, (ushort)0);
                                mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            }
                        }
                        c.V0 = 0u | 0x20000000u /* ori */;
                        c.V0 = c.A1 & c.V0;
                        // With bit 29 set and bit 28 clear, a slot outside the -64..320 by
                        // -64..288 window is skipped this frame but not destroyed.
                        if (c.V0 == 0u) {
                            c.V0 = 0u | 0x10000000u /* ori */;
                        } else {
                            c.V0 = 0u | 0x10000000u /* ori */;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = mem.ReadU16(c.S0 - 70u);
                                c.V0 = c.V0 + 0x40u; /* addiu */
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = c.V0 < 385u ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    goto L_NextEntity;
                                }
                                c.V0 = mem.ReadU16(c.S0 - 66u);
                                c.V0 = c.V0 + 0x40u; /* addiu */
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = c.V0 < 353u ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    goto L_NextEntity;
                                }
                            }
                        }
                        // The signed halfword at +0x58 delays the call: when nonzero it is
                        // decremented and, unless flag bit 20 (0x100000) is set, the call is
                        // skipped this frame.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x10);
                        if (c.V0 == 0u) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1u;
                            mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
                            c.V0 = 0u | 0x100000u /* ori */;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                goto L_NextEntity;
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = mem.ReadU32(c.V0 + 0x73FC);
                        // While the word at 0x800973FC is nonzero, a slot with neither of the
                        // 0x2100 bits is only called if bit 0x200 is set and the low two bits of
                        // the word at 0x8003C8C4 are zero.
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 0x2100u;
                        } else {
                            c.V0 = c.A1 & 0x2100u;
                            if (c.V0 != 0u) {
                                c.V0 = c.A1 & 0x200u;
                            } else {
                                c.V0 = c.A1 & 0x200u;
                                if (c.V0 == 0u) {
                                    goto L_NextEntity;
                                }
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 - 0x373Cu);
                                c.V0 = c.V0 & 0x3u; /* andi */
                                if (c.V0 != 0u) {
                                    goto L_NextEntity;
                                }
                            }
                        }
                    }
                    // V0 is reloaded because the tests overwrote it; the slot base is stored at
                    // 0x8006C3B8 and passed in A0, and after the call halfword +0x44 and byte
                    // +0x48 are cleared.
                    c.V0 = mem.ReadU32(c.S0 - 0x20);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At - 0x3C48u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 0x801A69F8u;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU16(c.S0 - 0x4, (ushort)0);
                    mem.WriteU8(c.S0 + 0x0, (byte)0);
                }
            L_NextEntity:
                c.S1 = c.S1 + 0xBCu; /* addiu */
            // The walk stops once S1 reaches 0x8007EFD8; S0 is advanced in step with S1 so the
            // slot offsets stay valid.
            L_LoopCheck:
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x1028u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 0xBCu; /* addiu */
            }
            c.S0 = c.S0 + 0xBCu; /* addiu */
        }
        // Reloads the registers saved on entry and releases the 40-byte frame.
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }
}
