/*
 * Implements one weapon module's routines. Each static method works on the register context and
 * emulated memory, reads and writes record fields at fixed byte offsets, and passes arguments in
 * A0–A2 and results in V0. Methods that make calls first reserve a frame below SP, save RA and the
 * S registers they use, set RA before each call, and restore all of them before returning. The two
 * update routines, EntityWeaponAttack and func_ptr_80170004, copy shared globals into the record
 * and check a per-row timing window. They run one-time setup guarded by halfword +44, calling the
 * sprite-bank helpers along the way, and then either update the record or hand it to the routine
 * at 2149048736.
 */
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

/// <summary>
/// Holds no state of its own; everything lives in CpuContext registers and in memory, so calls
/// interact only through those.
/// </summary>
public static class SoTN_w1_055 {
    /// <summary>
    /// Clears the record at A0 by writing 47 zero words. Before that, if bit 23 of word +52 is set,
    /// it calls the function pointer read at 2147745792-14412 with A0 = word +100 of the record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        // 24-byte frame: S0 at SP+16, RA at SP+20. S0 keeps the record pointer across the call,
        // which may change A0.
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20u, c.RA);
        c.V0 = p.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        // 8388608 is 1 << 23, so only that single bit decides whether the call is made.
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) {
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14412u);
            c.A0 = p.ReadU32(c.S0 + 100u);
            c.RA = 2149048792u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        // V1 counts 0..46 with a signed compare against 47, giving 47 stores that cover offsets 0
        // through 184 (188 bytes). A0 advances only when another store follows.
        while (true) {
            Interrupts.Poll(c, m);
            p.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.A0 + 4u;
        }
        // After the loop A0 ends at record+188, one word past the last store. For example, the
        // last store is at +184 and this add moves A0 to +188.
        c.A0 = c.A0 + 4u;
        c.RA = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Copies one 768-byte slot into the buffer at 2147942400-4660 and then calls LoadImage on that
    /// buffer. A0 selects a source pointer from a word table at 2149056512-7800. A zero table entry
    /// skips both the copy and the upload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.V1 = 2149056512u;
        c.V1 = p.ReadU32(c.V1 - 7780u);
        // The index is scaled by 4 because the table holds 32-bit pointers; index 3 reads the word
        // at 2149056512-7800+12.
        c.A0 = c.A0 << 2;
        p.WriteU32(c.SP + 24u, c.RA);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = p.ReadU32(c.At - 7800u);
        // Destination offset is the global word at 2149056512-7780 times 768: (v*2+v)<<8. With the
        // global at 1, the copy starts 768 bytes into the buffer.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 2147942400u;
        c.V1 = c.V1 - 4660u;
        if (c.A1 == 0u) {
            c.V1 = c.V0 + c.V1;
        }
        else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0u;
            // A0 is reused as a counter. 384 halfword copies move exactly 768 bytes, one slot's
            // worth at the offset computed above.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.A1);
                c.A1 = c.A1 + 2u;
                c.A0 = c.A0 + 1u;
                p.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 2u;
            }
            c.V1 = c.V1 + 2u;
            // Builds four halfwords on the stack, 0, 241, 256 and 3 at SP+16..SP+22, passed by
            // address in A0. 256 × 3 = 768 halfwords, twice the 768 bytes written per call.
            c.V0 = 256u;
            p.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 3u;
            p.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.V0 = 241u;
            c.A0 = c.SP + 16u;
            // A1 is the buffer base, not base plus slot offset, so the call receives the whole
            // buffer regardless of which slot was just filled.
            c.A1 = 2147942400u;
            c.A1 = c.A1 - 4660u;
            p.WriteU16(c.SP + 16u, (ushort)0);
            p.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.RA = 2149048980u;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = p.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Stores A0 into a word of the record whose pointer sits at 2147745792-14456. The word is at
    /// +64 when the global at 2149056512-7780 is zero and at +72 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = p.ReadU32(c.V1 - 14456u);
        c.V0 = 2149056512u;
        c.V0 = p.ReadU32(c.V0 - 7780u);
        if (c.V0 == 0u) {
            c.V1 = c.V1 + 64u;
        }
        else {
            c.V1 = c.V1 + 64u;
            c.V1 = c.V1 + 8u;
        }
        p.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Same selection as SetSpriteBank1, but on the neighbouring word: +68 when the global is zero,
    /// +76 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = p.ReadU32(c.V1 - 14456u);
        c.V0 = 2149056512u;
        c.V0 = p.ReadU32(c.V0 - 7780u);
        if (c.V0 == 0u) {
            c.V1 = c.V1 + 68u;
        }
        else {
            c.V1 = c.V1 + 68u;
            c.V1 = c.V1 + 8u;
        }
        p.WriteU32(c.V1, c.A0);
    }

    /// <summary>
    /// Writes the low byte of A0 to +172 of the record pointed to by the word at 2147942400-15432,
    /// and zeroes halfwords +80 and +82 of that same record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        p.WriteU8(c.V0 + 172u, (byte)c.A0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 - 15432u);
        p.WriteU16(c.V0 + 82u, (ushort)0);
        p.WriteU16(c.V0 + 80u, (ushort)0);
    }

    /// <summary>
    /// Moves the signed word at +8 of the record at 2147942400-15432 toward zero by A0 and clamps
    /// at zero instead of crossing it. A stored zero takes the non-negative path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = p.ReadU32(c.V1 - 15432u);
        c.V0 = p.ReadU32(c.V1 + 8u);
        // Negative path adds A0: -5 with A0 = 3 gives -2 and is stored; -2 with A0 = 3 gives +1,
        // so zero ends up stored.
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                p.WriteU32(c.V1 + 8u, c.V0);
                return;
            }
            p.WriteU32(c.V1 + 8u, c.V0);
            p.WriteU32(c.V1 + 8u, 0u);
            return;
        }
        // Non-negative path subtracts A0: 5 - 3 = 2 is kept, while 2 - 3 = -1 becomes 0. Starting
        // from 0 with a positive A0 also ends at 0.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            p.WriteU32(c.V1 + 8u, c.V0);
            return;
        }
        p.WriteU32(c.V1 + 8u, c.V0);
        p.WriteU32(c.V1 + 8u, 0u);
    }

    /// <summary>
    /// Same clamp-toward-zero rule as DecelerateX, applied to the signed word at +12 of the same
    /// record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = p.ReadU32(c.V1 - 15432u);
        c.V0 = p.ReadU32(c.V1 + 12u);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                p.WriteU32(c.V1 + 12u, c.V0);
                return;
            }
            p.WriteU32(c.V1 + 12u, c.V0);
            p.WriteU32(c.V1 + 12u, 0u);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            p.WriteU32(c.V1 + 12u, c.V0);
            return;
        }
        p.WriteU32(c.V1 + 12u, c.V0);
        p.WriteU32(c.V1 + 12u, 0u);
    }

    /// <summary>
    /// Stores A0 into word +8 of the record at 2147942400-15432. It is negated first when halfword
    /// +20 equals 1, so A0 = 100 becomes -100. The update routines copy +20 from the halfword at
    /// 2147942400+13292.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = p.ReadU32(c.A1 - 15432u);
        c.V1 = p.ReadU16(c.A1 + 20u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.A0 = 0u - c.A0;
        }
        p.WriteU32(c.A1 + 8u, c.A0);
    }

    /// <summary>
    /// Behaviour depends on A0. For 0, it calls 2149048736 with A0 = 2147942400+16280. For 1, it
    /// calls the same routine with the same address only when the halfword at 2147942400+12136 is
    /// nonzero, then clears that halfword. Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        if (c.S0 != 0u) {
            p.WriteU32(c.SP + 20u, c.RA);
        }
        else {
            p.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 16280u;
            c.RA = 2149049336u;
            Dispatcher.Call(c, m, 2149048736u);
        }
        c.V0 = 1u;
        if (c.S0 == c.V0) {
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 12136u;
            c.V0 = p.ReadU16(c.S0);
            if (c.V0 != 0u) {
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 16280u;
                c.RA = 2149049388u;
                Dispatcher.Call(c, m, 2149048736u);
                // Clearing after the call means a repeated mode-1 call skips the routine until
                // something sets the flag again.
                p.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Fills a 56-byte stack buffer through a function pointer, then copies chosen fields into the
    /// record at A0 according to the mode in A1. A1 is kept in S1 because the call overwrites
    /// argument registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 88u;
        p.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        c.A0 = 2149056512u;
        c.A0 = p.ReadU32(c.A0 - 7780u);
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14384u);
        p.WriteU32(c.SP + 76u, c.S1);
        c.S1 = c.A1;
        p.WriteU32(c.SP + 80u, c.RA);
        // The filler receives A0 = global word at 2149056512-7780, A1 = buffer at SP+16, and A2 =
        // the sign-extended halfword +174 of the record.
        c.A2 = (uint)(short)p.ReadU16(c.S0 + 174u);
        c.A1 = c.SP + 16u;
        c.RA = 2149049464u;
        Dispatcher.Call(c, m, c.V0);
        // Single pass: every route leaves through a break. Negative modes and modes above 2 copy
        // nothing.
        while (true) {
            if ((int)c.S1 < 0) {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                }
                else {
                    c.V0 = 2u;
                    if (c.S1 != c.V0) {
                        break;
                    }
                    goto L0;
                }
                // Modes 0 and 1 copy seven fields from the buffer: SP+24→+64, SP+28→+66,
                // SP+56→+60, byte SP+42→byte +73, SP+54→+88, SP+58→+106, SP+64→+50. They then call
                // the pointer at 2147745792-14332 with A0 = record.
                c.V0 = p.ReadU16(c.SP + 24u);
                p.WriteU16(c.S0 + 64u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 28u);
                p.WriteU16(c.S0 + 66u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 56u);
                p.WriteU16(c.S0 + 60u, (ushort)c.V0);
                c.V0 = p.ReadU8(c.SP + 42u);
                p.WriteU8(c.S0 + 73u, (byte)c.V0);
                c.V0 = p.ReadU16(c.SP + 54u);
                p.WriteU16(c.S0 + 88u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 58u);
                p.WriteU16(c.S0 + 106u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.SP + 64u);
                p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14332u);
                c.A0 = c.S0;
                c.RA = 2149049600u;
                Dispatcher.Call(c, m, c.V0);
                break;
                L0:;
                // Mode 2 copies only SP+24 into +64.
                c.V0 = p.ReadU16(c.SP + 24u);
                p.WriteU16(c.S0 + 64u, (ushort)c.V0);
            }
            break;
        }
        // Runs for every mode. When +60 equals 4, +64 is overwritten with 255, replacing anything
        // copied above. For mode 2, +60 is whatever the record already held.
        c.V1 = p.ReadU16(c.S0 + 60u);
        c.V0 = 4u;
        if (c.V1 != c.V0) {
            c.V0 = 255u;
        }
        else {
            c.V0 = 255u;
            p.WriteU16(c.S0 + 64u, (ushort)c.V0);
        }
        c.RA = p.ReadU32(c.SP + 80u);
        c.S1 = p.ReadU32(c.SP + 76u);
        c.S0 = p.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Per-call update for the record in A0. It copies globals into the record, picks a 16-byte row
    /// from the table at 2149056512-8020, and requires the byte at 2147942400+13444 to lie in
    /// [row+12, row+12+7) with the halfword at +12134 nonzero. Otherwise it calls 2149048736 with
    /// A0 = record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 + 13272u);
        c.SP = c.SP - 32u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 28u, c.RA);
        p.WriteU32(c.SP + 24u, c.S2);
        p.WriteU32(c.SP + 20u, c.S1);
        // Words at 2147942400+13272 and +13276 go to record +0 and +4; the halfword at +13292 goes
        // to +20.
        p.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 + 13276u);
        p.WriteU32(c.S0 + 4u, c.V0);
        c.V0 = p.ReadU16(c.S0 + 48u);
        c.V1 = 2147942400u;
        c.V1 = p.ReadU16(c.V1 + 13292u);
        // Row index is (halfword +48 & 32767) >> 8, kept in S2 and scaled by 16: for +48 = 770 the
        // index is 3 and the row is at base+48.
        c.V0 = c.V0 & 32767u;
        c.S2 = c.V0 >> 8;
        p.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.V1 = c.S2 << 4;
        c.V0 = 2149056512u;
        c.V0 = c.V0 - 8020u;
        c.S1 = c.V1 + c.V0;
        c.A0 = 2147942400u;
        c.A0 = p.ReadU8(c.A0 + 13444u);
        c.V1 = p.ReadU8(c.S1 + 12u);
        // Two-sided window check. With row byte +12 = 10, counters 10 through 16 pass and 9 or 17
        // fail.
        c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = c.V1 + 7u;
        }
        else {
            c.V0 = c.V1 + 7u;
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = p.ReadU16(c.V0 + 12134u);
                if (c.V0 != 0u) {
                    c.V0 = p.ReadU16(c.S0 + 44u);
                    if (c.V0 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 12224u;
                        c.RA = 2149049848u;
                        SetSpriteBank1_w1_055(c, m);
                        c.V1 = 2149056512u;
                        c.V1 = p.ReadU32(c.V1 - 7780u);
                        // 4294934544 is stored truncated to its low 16 bits. The next stores give
                        // +22 = 272 and +90 = 100.
                        c.V0 = 4294934544u;
                        p.WriteU16(c.S0 + 84u, (ushort)c.V0);
                        c.V0 = 272u;
                        p.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        c.V0 = 100u;
                        if (c.V1 == 0u) {
                            p.WriteU16(c.S0 + 90u, (ushort)c.V0);
                        }
                        else {
                            // When the global at 2149056512-7780 is nonzero, +84 and +90 gain 2
                            // and +22 gains 24, so 272 becomes 296.
                            p.WriteU16(c.S0 + 90u, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 84u);
                            c.V1 = p.ReadU16(c.S0 + 90u);
                            c.V0 = c.V0 + 2u;
                            p.WriteU16(c.S0 + 84u, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 22u);
                            c.V1 = c.V1 + 2u;
                            p.WriteU16(c.S0 + 90u, (ushort)c.V1);
                            c.V0 = c.V0 + 24u;
                            p.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        }
                        c.V1 = p.ReadU16(c.S0 + 22u);
                        c.A0 = p.ReadU16(c.S1 + 8u);
                        c.V0 = 393216u;
                        p.WriteU32(c.S0 + 52u, c.V0);
                        // Adds row halfword +8: with the adjusted 296 and a row value of 5, +22
                        // becomes 301.
                        c.V1 = c.V1 + c.A0;
                        p.WriteU16(c.S0 + 22u, (ushort)c.V1);
                        c.V0 = 2147942400u;
                        c.V0 = p.ReadU16(c.V0 + 13308u);
                        c.V1 = 48u;
                        p.WriteU8(c.S0 + 24u, (byte)c.V1);
                        // +36 is the halfword at 2147942400+13308 minus 2.
                        c.V0 = c.V0 - 2u;
                        p.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        c.V0 = 1u;
                        if (c.S2 != c.V0) {
                            c.A0 = c.S0;
                        }
                        else {
                            c.A0 = c.S0;
                            c.V0 = 2147745792u;
                            c.V0 = p.ReadU32(c.V0 - 14372u);
                            // Row index 1 only: first calls the pointer at 2147745792-14372 with
                            // A0 = 1693. It then calls the pointer at -14348 with A1 = ((global +
                            // 1) << 12) | 56 and A2 = 0, so global 0 gives 4152 and global 1 gives
                            // 8248.
                            c.A0 = 1693u;
                            c.RA = 2149050000u;
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = c.S0;
                            c.A2 = 0u;
                            c.A1 = 2149056512u;
                            c.A1 = p.ReadU32(c.A1 - 7780u);
                            c.V0 = 2147745792u;
                            c.V0 = p.ReadU32(c.V0 - 14348u);
                            c.A1 = c.A1 + 1u;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 | 56u;
                            c.RA = 2149050040u;
                            Dispatcher.Call(c, m, c.V0);
                            // A0 is reloaded from S0 because the two calls above may change it.
                            c.A0 = c.S0;
                        }
                        // Calls 2149049412 with A0 = record and A1 = 0.
                        c.A1 = 0u;
                        c.RA = 2149050052u;
                        Dispatcher.Call(c, m, 2149049412u);
                        c.V0 = p.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    c.V0 = 2147942400u;
                    c.V0 = p.ReadU8(c.V0 + 13444u);
                    c.V1 = p.ReadU8(c.S1 + 12u);
                    // Byte +172 records how far the counter is into the window, 0 through 6:
                    // counter 13 with row start 10 gives 3.
                    c.V0 = c.V0 - c.V1;
                    p.WriteU8(c.S0 + 172u, (byte)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)p.ReadU16(c.V1 + 13354u);
                    c.V0 = 1u;
                    // When the signed halfword at 2147942400+13354 is 1 and the halfword at +13352
                    // equals row byte +13, it calls the pointer at -14372 with row halfword +10 as
                    // A0.
                    if (c.V1 == c.V0) {
                        c.V1 = 2147942400u;
                        c.V1 = p.ReadU16(c.V1 + 13352u);
                        c.V0 = p.ReadU8(c.S1 + 13u);
                        if (c.V1 == c.V0) {
                            c.A0 = p.ReadU16(c.S1 + 10u);
                            c.V0 = 2147745792u;
                            c.V0 = p.ReadU32(c.V0 - 14372u);
                            c.RA = 2149050160u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // Calls the pointer at -14316 with row words +4 and +0. A negative V0 result
                    // takes the 2149048736 path; otherwise fields are copied at L0.
                    c.A0 = p.ReadU32(c.S1 + 4u);
                    c.A1 = p.ReadU32(c.S1 + 0u);
                    c.V0 = 2147745792u;
                    c.V0 = p.ReadU32(c.V0 - 14316u);
                    c.RA = 2149050188u;
                    Dispatcher.Call(c, m, c.V0);
                    if ((int)c.V0 >= 0) {
                        goto L0;
                    }
                }
            }
        }
        c.A0 = c.S0;
        c.RA = 2149050204u;
        Dispatcher.Call(c, m, 2149048736u);
        goto L1;
        L0:;
        // Byte at 2147942400+13297 → +25, halfword +13300 → +28, halfword +13306 → +34.
        c.V0 = 2147942400u;
        c.V0 = p.ReadU8(c.V0 + 13297u);
        p.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU16(c.V0 + 13300u);
        p.WriteU16(c.S0 + 28u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU16(c.V0 + 13306u);
        p.WriteU16(c.S0 + 34u, (ushort)c.V0);
        L1:;
        c.RA = p.ReadU32(c.SP + 28u);
        c.S2 = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Update for a record that drives a chain of 64 linked 52-byte nodes. It uses the same 16-byte
    /// table and window test as EntityWeaponAttack, allocates and seeds the chain on first use, and
    /// on later calls fades and moves every node around a centre point. S0..S5 and RA sit in a
    /// 56-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_055(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 + 13272u);
        c.SP = c.SP - 56u;
        p.WriteU32(c.SP + 24u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 48u, c.RA);
        p.WriteU32(c.SP + 44u, c.S5);
        p.WriteU32(c.SP + 40u, c.S4);
        p.WriteU32(c.SP + 36u, c.S3);
        p.WriteU32(c.SP + 32u, c.S2);
        p.WriteU32(c.SP + 28u, c.S1);
        p.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU32(c.V0 + 13276u);
        p.WriteU32(c.S0 + 4u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU16(c.V0 + 13292u);
        p.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU8(c.V0 + 13297u);
        p.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU16(c.V0 + 13300u);
        p.WriteU16(c.S0 + 28u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 48u);
        c.V1 = 2147942400u;
        c.V1 = p.ReadU16(c.V1 + 13306u);
        // (x >> 4) & 2032 equals ((x >> 8) & 127) * 16, so for +48 = 768 the offset is 48 (row 3).
        // -8008 is -8020 + 12, the same row byte +12 that EntityWeaponAttack reads.
        c.V0 = c.V0 >> 4;
        c.V0 = c.V0 & 2032u;
        p.WriteU16(c.S0 + 34u, (ushort)c.V1);
        c.A0 = 2147942400u;
        c.A0 = p.ReadU8(c.A0 + 13444u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V1 = p.ReadU8(c.At - 8008u);
        c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = c.V1 + 7u;
        }
        else {
            c.V0 = c.V1 + 7u;
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = p.ReadU16(c.V0 + 12134u);
                if (c.V0 != 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = p.ReadU16(c.V0 + 13292u);
                    if (c.V0 == 0u) {
                        // 12 or -12 (4294967284) is sign-extended through the shift pair and added
                        // to signed halfword +2, giving S5. S4 is signed halfword +6 minus 28.
                        // Both halfwords lie within the words just copied to +0 and +4.
                        c.V1 = 12u;
                    }
                    else {
                        c.V1 = 12u;
                        c.V1 = 4294967284u;
                    }
                    c.V0 = c.V1 << 16;
                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 2u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.S5 = c.V1 + c.V0;
                    c.V0 = (uint)(short)p.ReadU16(c.S0 + 6u);
                    c.V1 = p.ReadU16(c.S0 + 44u);
                    if (c.V1 != 0u) {
                        c.S4 = c.V0 - 28u;
                    }
                    else {
                        c.S4 = c.V0 - 28u;
                        // Calls the pointer at 2147745792-14408 with A0 = 2 and A1 = 64. The
                        // sign-extended 16-bit result goes to +100, and -1 sends the record
                        // straight to the call at 2149048736.
                        c.A0 = 2u;
                        c.V0 = 2147745792u;
                        c.V0 = p.ReadU32(c.V0 - 14408u);
                        c.A1 = 64u;
                        c.RA = 2149050576u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295u;
                        if (c.V1 == c.V0) {
                            p.WriteU32(c.S0 + 100u, c.V1);
                            goto L2;
                        }
                        p.WriteU32(c.S0 + 100u, c.V1);
                        // ((v*2+v)*4+v)*4 = 52v, so result 3 selects the node at
                        // 2148007936+28652+156.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S2 = c.V0 + c.V1;
                        c.S3 = 0u;
                        c.S1 = 127u;
                        c.V0 = 255u;
                        // Seeds 64 nodes, following word +0 to the next one. Bytes +16 and +17
                        // start at 127 and +18 at 255. +32 = rand & 4095, +44 = 512..767, +34 =
                        // half of +44 (256..383), +50 = 817, and +38 = global +13308 plus 2.
                        while (true) {
                            Interrupts.Poll(c, m);
                            p.WriteU8(c.S2 + 16u, (byte)c.S1);
                            p.WriteU8(c.S2 + 17u, (byte)c.S1);
                            p.WriteU8(c.S2 + 18u, (byte)c.V0);
                            c.RA = 2149050656u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 4095u;
                            p.WriteU16(c.S2 + 32u, (ushort)c.V0);
                            c.RA = 2149050668u;
                            SoTN_main.rand(c, m);
                            c.S3 = c.S3 + 1u;
                            c.V0 = c.V0 & 255u;
                            c.V0 = c.V0 + 512u;
                            p.WriteU16(c.S2 + 44u, (ushort)c.V0);
                            c.V0 = c.V0 >> 1;
                            p.WriteU16(c.S2 + 34u, (ushort)c.V0);
                            c.V1 = 2147942400u;
                            c.V1 = p.ReadU16(c.V1 + 13308u);
                            c.V0 = 817u;
                            p.WriteU16(c.S2 + 50u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
                            c.V1 = c.V1 + 2u;
                            p.WriteU16(c.S2 + 38u, (ushort)c.V1);
                            c.S2 = p.ReadU32(c.S2 + 0u);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V0 = 255u;
                        }
                        c.V0 = 255u;
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 7840u;
                        c.RA = 2149050748u;
                        SetSpriteBank2_w1_055(c, m);
                        c.V1 = 2149056512u;
                        c.V1 = p.ReadU32(c.V1 - 7780u);
                        // Stored truncated to 16 bits. Then +22 = 279 and +90 = 101, adjusted by
                        // +2, +2 and +24 when the global is nonzero, the same way as in
                        // EntityWeaponAttack.
                        c.V0 = 4294934545u;
                        p.WriteU16(c.S0 + 84u, (ushort)c.V0);
                        c.V0 = 279u;
                        p.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        c.V0 = 101u;
                        if (c.V1 == 0u) {
                            p.WriteU16(c.S0 + 90u, (ushort)c.V0);
                        }
                        else {
                            p.WriteU16(c.S0 + 90u, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 84u);
                            c.V1 = p.ReadU16(c.S0 + 90u);
                            c.V0 = c.V0 + 2u;
                            p.WriteU16(c.S0 + 84u, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 22u);
                            c.V1 = c.V1 + 2u;
                            p.WriteU16(c.S0 + 90u, (ushort)c.V1);
                            c.V0 = c.V0 + 24u;
                            p.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        }
                        c.A0 = c.S0;
                        c.V0 = 9830400u;
                        p.WriteU32(c.S0 + 52u, c.V0);
                        c.V0 = 2149056512u;
                        c.V0 = c.V0 - 7820u;
                        p.WriteU32(c.S0 + 76u, c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = p.ReadU16(c.V1 + 13308u);
                        c.V0 = 48u;
                        p.WriteU8(c.S0 + 24u, (byte)c.V0);
                        c.V0 = p.ReadU32(c.S0 + 140u);
                        // +36 is global +13308 plus 4, two above the value given to each node's
                        // +38.
                        c.V1 = c.V1 + 4u;
                        p.WriteU16(c.S0 + 36u, (ushort)c.V1);
                        c.V0 = p.ReadU16(c.V0 + 174u);
                        c.A1 = 0u;
                        p.WriteU16(c.S0 + 174u, (ushort)c.V0);
                        c.RA = 2149050888u;
                        Dispatcher.Call(c, m, 2149049412u);
                        c.V1 = p.ReadU16(c.S0 + 44u);
                        c.V0 = p.ReadU32(c.S0 + 140u);
                        c.V1 = c.V1 + 1u;
                        c.A0 = p.ReadU16(c.V0 + 58u);
                        c.V0 = 32u;
                        p.WriteU8(c.S0 + 71u, (byte)c.V0);
                        p.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 12u;
                        p.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        c.V0 = 4294967268u;
                        p.WriteU16(c.S0 + 18u, (ushort)c.V0);
                        p.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        p.WriteU16(c.S0 + 58u, (ushort)c.A0);
                        goto L0;
                    }
                    // Later calls: when signed +86 is 1 and signed +82 is also 1, bytes +70/+71
                    // become 12, +16 becomes 13 and +18 becomes -28. Every path then keeps
                    // updating only while signed +82 is non-negative.
                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 86u);
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)(short)p.ReadU16(c.S0 + 82u);
                        if (c.V0 != c.V1) {
                            goto L1;
                        }
                        c.V0 = 12u;
                        p.WriteU8(c.S0 + 71u, (byte)c.V0);
                        p.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 13u;
                        p.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        c.V0 = 4294967268u;
                        p.WriteU16(c.S0 + 18u, (ushort)c.V0);
                    }
                    L0:;
                    c.V0 = (uint)(short)p.ReadU16(c.S0 + 82u);
                    L1:;
                    if ((int)c.V0 >= 0) {
                        c.S3 = 0u;
                        goto L3;
                    }
                    c.S3 = 0u;
                }
            }
        }
        L2:;
        c.A0 = c.S0;
        c.RA = 2149051028u;
        Dispatcher.Call(c, m, 2149048736u);
        goto L4;
        L3:;
        // Recomputes the chain head from +100 with the same 52-byte stride. Nodes are then reached
        // through word +0, so the walk relies on the chain being intact.
        c.V0 = p.ReadU32(c.S0 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.S2 + 16u);
            // Values of 17 or more drop by 12 (adding 244 wraps in a byte). 127 steps down 115,
            // 103, … 19, 7 and then stays at 7.
            c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = p.ReadU8(c.S2 + 16u);
                c.V0 = c.V0 + 244u;
                p.WriteU8(c.S2 + 16u, (byte)c.V0);
            }
            c.V0 = p.ReadU8(c.S2 + 17u);
            c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = p.ReadU8(c.S2 + 17u);
                c.V0 = c.V0 + 244u;
                p.WriteU8(c.S2 + 17u, (byte)c.V0);
            }
            // +18 drops by 24 instead: 255 falls to 15 after ten calls and then stops.
            c.V0 = p.ReadU8(c.S2 + 18u);
            c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
            if (c.V0 != 0u) {
                c.S3 = c.S3 + 1u;
            }
            else {
                c.S3 = c.S3 + 1u;
                c.V0 = p.ReadU8(c.S2 + 18u);
                c.V0 = c.V0 + 232u;
                p.WriteU8(c.S2 + 18u, (byte)c.V0);
            }
            c.S0 = (uint)(short)p.ReadU16(c.S2 + 32u);
            // S1 takes the radius before +44 grows by +34, so positions use last call's radius.
            // For example, radius 512 with speed 300 places the node using 512 and stores 812.
            c.S1 = (uint)(short)p.ReadU16(c.S2 + 44u);
            c.V0 = p.ReadU16(c.S2 + 34u);
            p.WriteU16(c.S2 + 8u, (ushort)c.S5);
            p.WriteU16(c.S2 + 10u, (ushort)c.S4);
            c.A0 = c.S0;
            c.V0 = c.V0 + c.S1;
            p.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.RA = 2149051220u;
            SoTN_main.rcos(c, m);
            // (rcos >> 8) * radius >> 8 is added to the centre S5. An rcos result of 4096 with
            // radius 512 gives 16 * 512 >> 8 = 32 for +20.
            c.V0 = (uint)((int)c.V0 >> 8);
            // The 64-bit product is split into LO and HI; only LO's low 32 bits are used
            // afterward.
            long l = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)l;
            c.HI = (uint)(l >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            p.WriteU16(c.S2 + 20u, (ushort)c.V0);
            c.RA = 2149051252u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            long l1 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)l1;
            c.HI = (uint)(l1 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            // The sine term is subtracted from S4 rather than added, so a positive rsin result
            // lowers +22.
            c.V0 = c.S4 - c.V0;
            p.WriteU16(c.S2 + 22u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);
            c.S2 = p.ReadU32(c.S2 + 0u);
        } while (c.V0 != 0u);
        L4:;
        c.RA = p.ReadU32(c.SP + 48u);
        c.S5 = p.ReadU32(c.SP + 44u);
        c.S4 = p.ReadU32(c.SP + 40u);
        c.S3 = p.ReadU32(c.SP + 36u);
        c.S2 = p.ReadU32(c.SP + 32u);
        c.S1 = p.ReadU32(c.SP + 28u);
        c.S0 = p.ReadU32(c.SP + 24u);
        c.SP = c.SP + 56u;
    }

    /// <summary>
    /// Empty body: returns with context and memory unchanged, as do the other empty slots below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_055(CpuContext c, IMemory m) {
    }

    /// <summary>
    /// Its only effect is the constant 55 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_055(CpuContext c, IMemory m) {
        c.V0 = 55u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_055(CpuContext c, IMemory m) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_055(CpuContext c, IMemory m) {
    }
}
