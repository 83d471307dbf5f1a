/*
 * Advances by one call a step-driven entity whose record comes in A0, with its step counter in the
 * halfword at +44. Steps below 10 pick a handler through an address table in memory. Larger steps
 * go straight to a shared tail. The handlers that use S1 as the record claim a slot and a
 * primitive chain, move the entity, then build and open a text box, hold it, and destroy the
 * entity. The handlers from L_80197B70 on use S0 as the record and run a second sequence: size a
 * window from a string header, render that string, grow the window and destroy the record when its
 * count runs out. The shared tail blinks the item and ages sparkle primitives, which are idle
 * while their +50 halfword is 8; every loop pass calls Interrupts.Poll.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// Recompiled functions for cen.
/// </summary>
public static partial class ScriptFunctions_cen {
    /// <summary>
    /// Recompiled function EntityRelicOrb.
    /// </summary>
    private static void EntityRelicOrb_cen_Body(CpuContext c, IMemory m) {
        // All memory access below goes through mw. The 80-byte frame opened next holds RA and
        // S0-S5 at SP+48..72, with scratch space at SP+16..40 for rectangles, stack arguments and
        // a text cursor.
        ScriptMemory mw = new(m, "cen", 0x8019D378u, layout: true);
        c.SP -= 80;
        mw.WriteU32(c.SP + 52, c.S1);
        // S1 holds the record pointer passed in A0 for the handlers up to L_80197694, the shared
        // tail and orb_return; the handlers from L_80197B70 on read their record through S0
        // instead.
        c.S1 = c.A0;
        mw.WriteU32(c.SP + 72, c.RA);
        mw.WriteU32(c.SP + 68, c.S5);
        mw.WriteU32(c.SP + 64, c.S4);
        mw.WriteU32(c.SP + 60, c.S3);
        mw.WriteU32(c.SP + 56, c.S2);
        mw.WriteU32(c.SP + 48, c.S0);
        // S4 takes the low 15 bits of the halfword at +48 and later indexes both the flag bytes at
        // 0x80090000 + 31076 and a table of 16-byte entries. V1 holds the step.
        c.V0 = mw.ReadU16(c.S1 + 48);
        c.V1 = mw.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.S4 = c.V0 & 32767;
        } else {
            c.S4 = c.V0 & 32767;
            // Steps 1 to 4 consult the byte at +72: when it is nonzero, the step is rewritten to 5
            // and dispatch uses 5; when it is zero, the original step is kept. Step 0 and steps 5
            // and above skip this check.
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = (c.V1 < 10u) ? 1u : 0u;
                goto check_state_range;
            }
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
            c.V0 = mw.ReadU8(c.S1 + 72);
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                mw.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V1 = mw.ReadU16(c.S1 + 44);
            }
        }
        c.V0 = (c.V1 < 10u) ? 1u : 0u;
    // Steps below 10 read a handler address from a word table at 0x80190000 - 10872, indexed by
    // step*4; for step 3 the word at offset 12 is used. Any step of 10 or more goes straight to
    // the shared tail.
    check_state_range:
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_801977F4;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x80190000;
        c.At = c.At + c.V0;
        c.V0 = mw.ReadU32(c.At - 10872u);

        // Table words that match a local label jump to it; any other address runs through
        // Dispatcher.Call, and the function returns without passing through either epilogue here.
        switch (c.V0) {
            case 0x80196FB4: goto L_80196FB4;
            case 0x80197184: goto L_80197184;
            case 0x801971E4: goto L_801971E4;
            case 0x801973A4: goto L_801973A4;
            case 0x8019746C: goto L_8019746C;
            case 0x8019751C: goto L_8019751C;
            case 0x80197694: goto L_80197694;
            case 0x801977F4: goto L_801977F4;
            case 0x80197B70: goto L_80197B70;
            case 0x80197C54: goto L_80197C54;
            case 0x80197E30: goto L_80197E30;
            case 0x80197F08: goto L_80197F08;
            case 0x8019800C: goto L_8019800C;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_80196FB4:
        c.V0 = c.S4 & 65535;
        c.At = 0x80090000;
        c.At = c.At + c.V0;
        c.V0 = mw.ReadU8(c.At + 31076);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0) {
            goto destroy_orb;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1040;
        c.S0 = 0;
        // RA is loaded with a call-site address before each call, so a callee that reads or saves
        // RA sees that value.
        c.RA = 0x80196FE4;
        SoTN_cen.InitializeEntity_cen(c, m);
        // S5 points at a halfword slot table. The loop scans entries 0 to 30 for the first zero
        // and leaves its index in S0, or leaves S0 at 31 when none is free. S0 is treated as
        // signed 16-bit, so index*2 comes from shifting left 16 and then arithmetic right 15.
        c.S5 = 0x801A0000;
        c.S5 = c.S5 - 11220u;
        c.V0 = c.S0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mw.ReadU16(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.S0 + 1;
                goto slot_search_done;
            }
            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
    slot_search_done:
        c.V0 = c.S0 << 16;
        // With no free slot (S3 = 31), or when the allocator returns -1, the step is reset to 0
        // and the function returns; the whole search repeats on the next call.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = 4;
        } else {
            c.A0 = 4;
            // Calls the routine whose address is stored at 0x80040000 - 14408 with A0 = 4 and A1 =
            // 7. Its result is sign-extended from 16 bits and used as a primitive index, with -1
            // treated as failure.
            c.V0 = 0x80040000;
            c.V0 = mw.ReadU32(c.V0 - 14408u);
            c.A1 = 7;
            c.RA = 0x80197048;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 != c.V0) {
                c.V1 = 0x800000;
                goto prim_allocated;
            }
            c.V1 = 0x800000;
        }
        mw.WriteU16(c.S1 + 44, 0);
        goto orb_return;
    prim_allocated:
        c.V0 = mw.ReadU32(c.S1 + 52);
        mw.WriteU32(c.S1 + 100, c.S2);
        mw.WriteU16(c.S1 + 140, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        mw.WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 16;
        mw.WriteU16(c.V0, (ushort)c.V1);
        // Takes the 16-byte entry for S4 from the table whose pointer is stored at 0x80040000 -
        // 14256. Its halfwords at +8 and +10 go in A0 and A1, with the slot in A2, to the routine
        // stored at 0x80040000 - 14292.
        c.V1 = 0x80040000;
        c.V1 = mw.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = mw.ReadU16(c.V0 + 8);
        c.A1 = mw.ReadU16(c.V0 + 10);
        c.V0 = 0x80040000;
        c.V0 = mw.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 0x801970B4;
        Dispatcher.Call(c, m, c.V0);
        // Primitive index to address: ((i*3)*4 + i)*4 = 52*i, added to 0x80080000 + 28652, so
        // index 2 lands 104 bytes past the base. Every handler below repeats this sequence, and
        // the first word of each primitive links to the next.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0) {
            c.A3 = 0;
        } else {
            // Only the first primitive gets slot-derived bytes; every later one gets 8 at +50, the
            // idle marker the sparkle code looks for, and all of them get 126 at +38. For slot 10:
            // (10&7)<<4 = 32, so bytes 12/36 get 33 and bytes 24/48 get 47; (10&24)<<1 = 16, so
            // bytes 13/25 get 145 and bytes 37/49 get 159; and +14 gets 474.
            c.A3 = 0;
            c.T3 = 8;
            c.T2 = 26;
            c.T1 = c.S0 + 464;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1;
            c.A1 = c.V0 | 15;
            c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129;
            c.V1 = c.V1 | 143;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A3 == 0) {
                    c.V0 = 6;
                } else {
                    c.V0 = 6;
                    mw.WriteU16(c.A2 + 50, (ushort)c.T3);
                    goto orb_prim_next;
                }
                mw.WriteU16(c.A2 + 26, (ushort)c.T2);
                mw.WriteU16(c.A2 + 14, (ushort)c.T1);
                mw.WriteU8(c.A2 + 36, (byte)c.T0);
                mw.WriteU8(c.A2 + 12, (byte)c.T0);
                mw.WriteU8(c.A2 + 48, (byte)c.A1);
                mw.WriteU8(c.A2 + 24, (byte)c.A1);
                mw.WriteU8(c.A2 + 25, (byte)c.A0);
                mw.WriteU8(c.A2 + 13, (byte)c.A0);
                mw.WriteU8(c.A2 + 49, (byte)c.V1);
                mw.WriteU8(c.A2 + 37, (byte)c.V1);
                mw.WriteU16(c.A2 + 50, (ushort)c.V0);
            orb_prim_next:
                c.V0 = 126;
                mw.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.A2 = mw.ReadU32(c.A2);
                if (c.A2 == 0) {
                    break;
                }
                c.A3 = c.A3 + 1;
            }
            c.A3 = c.A3 + 1;
        }
        // Seeds the motion state: halfword +4 = 0x8000, word +12 = 0x4000, a 64-call countdown at
        // +144 and a per-call delta of -512 at +148, which the next handler applies.
        c.V0 = 0xFFFF8000;
        mw.WriteU16(c.S1 + 4, (ushort)c.V0);
        c.V0 = 0x4000;
        mw.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 64;
        mw.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = 0xFFFFFE00;
        mw.WriteU32(c.S1 + 148, c.V0);
        goto L_801977F4;
    L_80197184:
        c.V0 = mw.ReadU32(c.S1 + 12);
        c.V1 = mw.ReadU16(c.S1 + 144);
        c.A0 = mw.ReadU32(c.S1 + 148);
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        mw.WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V1 = c.V1 & 65535;
        if (c.V1 != 0) {
            mw.WriteU32(c.S1 + 12, c.V0);
        } else {
            mw.WriteU32(c.S1 + 12, c.V0);
            c.V0 = mw.ReadU32(c.S1 + 148);
            c.V1 = 64;
            mw.WriteU16(c.S1 + 144, (ushort)c.V1);
            c.V0 = 0u - c.V0;
            mw.WriteU32(c.S1 + 148, c.V0);
        }
        // After MoveEntity_cen, the slot table entry for the slot saved at +140 (sign-extended,
        // times 2) is written with 16 again, keeping that slot claimed while this handler runs.
        c.RA = 0x801971C4;
        SoTN_cen.MoveEntity_cen(c, m);
        c.V0 = (uint)(short)mw.ReadU16(c.S1 + 140);
        c.V1 = 16;
        c.V0 = c.V0 << 1;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        mw.WriteU16(c.At - 11220u, (ushort)c.V1);
        goto L_801977F4;
    L_801971E4:
        c.S0 = c.S4 & 65535;
        c.A0 = c.S0;
        c.V0 = 0x80040000;
        c.V0 = mw.ReadU32(c.V0 - 14264u);
        c.A1 = 8192;
        c.RA = 0x80197200;
        Dispatcher.Call(c, m, c.V0);
        // Both outcomes of these index tests reach clear_glyphs with A0 = SP+32 and A1 = 0.
        c.V0 = (c.S0 < 22u) ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = c.SP + 32;
        } else {
            c.A0 = c.SP + 32;
            c.V0 = (c.S0 < 20u) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A1 = 0;
                goto clear_glyphs;
            }
            c.A1 = 0;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            c.V0 = mw.ReadU8(c.At + 31076);
            c.V0 = c.V0 ^ 2;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            mw.WriteU8(c.At + 31076, (byte)c.V0);
        }
        c.A1 = 0;
    clear_glyphs:
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = mw.ReadU32(c.S1 + 52);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        mw.WriteU32(c.S1 + 52, c.V0);
        c.V0 = 256;
        mw.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 64;
        mw.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = 16;
        mw.WriteU16(c.SP + 32, 0);
        mw.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x80197274;
        DialogueGlyphs.Clear(c, mw);
        c.A3 = 0;
        c.T0 = 16;
        c.A0 = 128;
        c.V1 = mw.ReadU32(c.S1 + 100);
        c.A1 = 167;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        // The loop covers the first three primitives. The first gets fixed values (+7 = 6, +8 =
        // 16, +10 = 160, +14 = 417, +38 = 510) and the idle marker 8 at +50. The other two get +7
        // = 3, all four halfword pairs at +8, +20, +32 and +44 set to (128, 167), their colour
        // byte groups cleared, +38 = 509 and +50 = 17.
        do {
            Interrupts.Poll(c, m);
            if (c.A3 != 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                c.V0 = 6;
                mw.WriteU8(c.A2 + 7, (byte)c.V0);
                c.V0 = 160;
                mw.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = 240;
                mw.WriteU8(c.A2 + 24, (byte)c.V0);
                c.V0 = 417;
                mw.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 510;
                mw.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.V0 = 8;
                mw.WriteU16(c.A2 + 26, (ushort)c.T0);
                mw.WriteU16(c.A2 + 8, (ushort)c.T0);
                mw.WriteU8(c.A2 + 12, 0);
                mw.WriteU8(c.A2 + 13, 0);
                mw.WriteU8(c.A2 + 25, (byte)c.T0);
                goto box_prim_next;
            }
            mw.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V0 = 1;
            mw.WriteU16(c.A2 + 44, (ushort)c.A0);
            mw.WriteU16(c.A2 + 32, (ushort)c.A0);
            mw.WriteU16(c.A2 + 20, (ushort)c.A0);
            mw.WriteU16(c.A2 + 8, (ushort)c.A0);
            mw.WriteU16(c.A2 + 46, (ushort)c.A1);
            mw.WriteU16(c.A2 + 34, (ushort)c.A1);
            mw.WriteU16(c.A2 + 22, (ushort)c.A1);
            mw.WriteU16(c.A2 + 10, (ushort)c.A1);
            mw.WriteU8(c.A2 + 40, 0);
            mw.WriteU8(c.A2 + 28, 0);
            mw.WriteU8(c.A2 + 16, 0);
            mw.WriteU8(c.A2 + 4, 0);
            mw.WriteU8(c.A2 + 41, 0);
            mw.WriteU8(c.A2 + 29, 0);
            mw.WriteU8(c.A2 + 17, 0);
            mw.WriteU8(c.A2 + 5, 0);
            mw.WriteU8(c.A2 + 42, 0);
            mw.WriteU8(c.A2 + 30, 0);
            mw.WriteU8(c.A2 + 18, 0);
            // The second primitive (A3 == 1) then gets 128 in the bytes at +6, +18, +30 and +42.
            // The third gets 128 in the bytes at +5, +17, +29 and +41.
            if (c.A3 != c.V0) {
                mw.WriteU8(c.A2 + 6, 0);
            } else {
                mw.WriteU8(c.A2 + 6, 0);
                mw.WriteU8(c.A2 + 42, (byte)c.A0);
                mw.WriteU8(c.A2 + 30, (byte)c.A0);
                mw.WriteU8(c.A2 + 18, (byte)c.A0);
                mw.WriteU8(c.A2 + 6, (byte)c.A0);
                goto box_edge_done;
            }
            mw.WriteU8(c.A2 + 41, (byte)c.A0);
            mw.WriteU8(c.A2 + 29, (byte)c.A0);
            mw.WriteU8(c.A2 + 17, (byte)c.A0);
            mw.WriteU8(c.A2 + 5, (byte)c.A0);
        box_edge_done:
            c.V0 = 509;
            mw.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 17;
        box_prim_next:
            mw.WriteU16(c.A2 + 50, (ushort)c.V0);
            c.A2 = mw.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        } while (c.V0 != 0);
        // Advances the step by one through store_step.
        c.V0 = mw.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto store_step;
    L_801973A4:
        c.S0 = 0;
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 4124u;
        c.V0 = c.S3;
        c.A0 = 0x80180000;
        c.A0 = mw.ReadU32(c.A0 + 4268);
        c.A3 = 3071;
        mw.WriteU16(c.SP + 40, 0);
        while (true) {
            Interrupts.Poll(c, m);
            mw.WriteU8(c.V0, 0);
            c.A3 = c.A3 - 1;
            if ((int)c.A3 < 0) {
                break;
            }
            c.V0 = c.V0 + 1;
        }
        c.V0 = c.V0 + 1;
        mw.WriteU16(c.SP + 40, 0);
        c.S2 = c.S4 << 4;
        // BlitChar_cen draws the character at A0 into the buffer, with the cursor at SP+40 and 192
        // in A3, and returns the next string pointer in V0. The first zero byte switches A0 to the
        // first word of the 16-byte entry for S4 and sets S0; the second zero ends the loop, so
        // two strings are drawn one after the other.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mw.ReadU8(c.A0);
            if (c.V0 != 0) {
                c.A1 = c.SP + 40;
            } else {
                c.A1 = c.SP + 40;
                if (c.S0 != 0) {
                    c.S0 = 1;
                    break;
                }
                c.S0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mw.ReadU32(c.V0 - 14256u);
                c.V0 = c.S2 + c.V0;
                c.A0 = mw.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 192;
            c.RA = 0x8019741C;
            SoTN_cen.BlitChar_cen(c, m);
            c.A0 = c.V0;
        }
        // LoadTPage receives the buffer in A0, zeros in A1 to A3, and stack arguments 256, 384 and
        // 16 at SP+16, SP+20 and SP+24.
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 256;
        mw.WriteU32(c.SP + 16, c.V0);
        c.V0 = 384;
        mw.WriteU32(c.SP + 20, c.V0);
        c.V0 = 16;
        mw.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x80197450;
        SoTN_main.LoadTPage(c, m);
        // Clears the call counter at +124, keeps the final cursor from SP+40 at +126 (the
        // L_80197694 handler uses it to offset +8 of the first primitive) and advances the step.
        c.V0 = mw.ReadU16(c.S1 + 44);
        mw.WriteU16(c.S1 + 124, 0);
        c.V1 = mw.ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1;
        mw.WriteU16(c.S1 + 126, (ushort)c.V1);
        mw.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_801977F4;
    L_8019746C:
        c.V1 = mw.ReadU32(c.S1 + 100);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = mw.ReadU32(c.At + 28652);
        do {
            Interrupts.Poll(c, m);
            if (c.A3 == 0) {
                c.A0 = mw.ReadU16(c.A2 + 22);
                c.A1 = mw.ReadU16(c.A2 + 46);
                c.V0 = mw.ReadU16(c.A2 + 32);
                c.V1 = mw.ReadU16(c.A2 + 44);
                c.A0 = c.A0 - 4;
                c.A1 = c.A1 + 2;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                mw.WriteU16(c.A2 + 32, (ushort)c.V0);
                mw.WriteU16(c.A2 + 44, (ushort)c.V1);
            } else {
                c.A0 = mw.ReadU16(c.A2 + 22);
                c.A1 = mw.ReadU16(c.A2 + 46);
                c.V0 = mw.ReadU16(c.A2 + 8);
                c.V1 = mw.ReadU16(c.A2 + 20);
                c.A0 = c.A0 - 2;
                c.A1 = c.A1 + 4;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                mw.WriteU16(c.A2 + 8, (ushort)c.V0);
                mw.WriteU16(c.A2 + 20, (ushort)c.V1);
            }
            mw.WriteU16(c.A2 + 22, (ushort)c.A0);
            mw.WriteU16(c.A2 + 10, (ushort)c.A0);
            mw.WriteU16(c.A2 + 46, (ushort)c.A1);
            mw.WriteU16(c.A2 + 34, (ushort)c.A1);
            c.A2 = mw.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        } while (c.V0 != 0);
        goto advance_timer;
    L_8019751C:
        c.A3 = 0;
        c.A2 = 0x92490000;
        c.A1 = mw.ReadU16(c.S1 + 124);
        c.A2 = c.A2 | 9363;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        // The product is formed in 64 bits and split into LO/HI. The value used below is HI plus
        // A0, shifted right by 2, minus A0's sign bit.
        long messageProduct = (long)(int)c.A0 * (int)c.A2;
        c.LO = (uint)messageProduct;
        c.HI = (uint)(messageProduct >> 32);
        c.V0 = 128;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128;
        c.V1 = mw.ReadU32(c.S1 + 100);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = mw.ReadU32(c.At + 28652);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        // Covers three primitives, starting at the second. The first gets +32 = A0+104, +44 =
        // 152-A0, +20 = T1 and +8 = T0, its vertical values from the 4288 and 4272 tables plus
        // 167, and 16 less in its byte at +42 (copied to +30). The others swap these roles, using
        // the 4304 and 4320 tables and the byte at +17 (copied to +5). At t = 0 the values are
        // 104, 152, 116 and 140.
        do {
            Interrupts.Poll(c, m);
            if (c.A3 != 0) {
                c.V0 = c.A0 + 104;
            } else {
                c.V0 = c.A0 + 104;
                mw.WriteU16(c.A2 + 32, (ushort)c.V0);
                c.V0 = 152;
                c.V0 = c.V0 - c.A0;
                mw.WriteU16(c.A2 + 20, (ushort)c.T1);
                mw.WriteU16(c.A2 + 8, (ushort)c.T0);
                mw.WriteU16(c.A2 + 44, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V0 = mw.ReadU16(c.At + 4288);
                c.V0 = c.V0 + 167;
                mw.WriteU16(c.A2 + 22, (ushort)c.V0);
                mw.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = mw.ReadU8(c.A2 + 42);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V1 = mw.ReadU16(c.At + 4272);
                c.V0 = c.V0 - 16;
                c.V1 = c.V1 + 167;
                mw.WriteU8(c.A2 + 42, (byte)c.V0);
                mw.WriteU8(c.A2 + 30, (byte)c.V0);
                goto message_prim_next;
            }
            mw.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = 152;
            c.V0 = c.V0 - c.A0;
            mw.WriteU16(c.A2 + 20, (ushort)c.V0);
            mw.WriteU16(c.A2 + 44, (ushort)c.T1);
            mw.WriteU16(c.A2 + 32, (ushort)c.T0);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V0 = mw.ReadU16(c.At + 4304);
            c.V0 = c.V0 + 167;
            mw.WriteU16(c.A2 + 22, (ushort)c.V0);
            mw.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = mw.ReadU8(c.A2 + 17);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V1 = mw.ReadU16(c.At + 4320);
            c.V0 = c.V0 - 16;
            c.V1 = c.V1 + 167;
            mw.WriteU8(c.A2 + 17, (byte)c.V0);
            mw.WriteU8(c.A2 + 5, (byte)c.V0);
        message_prim_next:
            mw.WriteU16(c.A2 + 46, (ushort)c.V1);
            mw.WriteU16(c.A2 + 34, (ushort)c.V1);
            c.A2 = mw.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        } while (c.V0 != 0);
    advance_timer:
        c.V0 = mw.ReadU16(c.S1 + 124);
        c.V1 = 8;
        c.V0 = c.V0 + 1;
        mw.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != c.V1) {
            goto L_801977F4;
        }
        c.V0 = mw.ReadU16(c.S1 + 44);
        mw.WriteU16(c.S1 + 124, 0);
        c.V0 = c.V0 + 1;
    store_step:
        mw.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_801977F4;
    L_80197694:
        c.V1 = mw.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        c.V1 = mw.ReadU16(c.S1 + 126);
        c.V0 = 128;
        mw.WriteU16(c.A2 + 50, 0);
        c.V0 = c.V0 - c.V1;
        mw.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = mw.ReadU16(c.S1 + 124);
        c.V0 = c.V0 + 1;
        mw.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = mw.ReadU16(c.S1 + 124);
        c.V0 = (c.V0 < 97u) ? 1u : 0u;
        if (c.V0 != 0) {
            goto L_801977F4;
        }
    destroy_orb:
        c.A0 = c.S1;
        c.RA = 0x801976FC;
        SoTN_cen.DestroyEntity_cen(c, m);
        goto orb_return;
    spawn_sparkle:
        Interrupts.Poll(c, m);
        c.V0 = 26;
        mw.WriteU16(c.A2 + 26, (ushort)c.V0);
        c.V0 = 433;
        mw.WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 16;
        mw.WriteU8(c.A2 + 48, (byte)c.V0);
        mw.WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = 80;
        mw.WriteU8(c.A2 + 25, (byte)c.V0);
        mw.WriteU8(c.A2 + 13, (byte)c.V0);
        c.V0 = 96;
        mw.WriteU8(c.A2 + 36, 0);
        mw.WriteU8(c.A2 + 12, 0);
        mw.WriteU8(c.A2 + 49, (byte)c.V0);
        mw.WriteU8(c.A2 + 37, (byte)c.V0);
        c.V1 = mw.ReadU16(c.S1 + 130);
        c.S0 = mw.ReadU16(c.S1 + 2);
        c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = mw.ReadU16(c.At + 4336);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        mw.WriteU16(c.A2 + 32, (ushort)c.A0);
        mw.WriteU16(c.A2 + 8, (ushort)c.A0);
        mw.WriteU16(c.A2 + 44, (ushort)c.V0);
        mw.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.S0 = mw.ReadU16(c.S1 + 6);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = mw.ReadU16(c.At + 4352);
        c.V0 = 128;
        mw.WriteU8(c.A2 + 40, (byte)c.V0);
        mw.WriteU8(c.A2 + 28, (byte)c.V0);
        mw.WriteU8(c.A2 + 16, (byte)c.V0);
        mw.WriteU8(c.A2 + 4, (byte)c.V0);
        mw.WriteU8(c.A2 + 41, (byte)c.V0);
        mw.WriteU8(c.A2 + 29, (byte)c.V0);
        mw.WriteU8(c.A2 + 17, (byte)c.V0);
        mw.WriteU8(c.A2 + 5, (byte)c.V0);
        mw.WriteU8(c.A2 + 42, (byte)c.V0);
        mw.WriteU8(c.A2 + 30, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        mw.WriteU16(c.A2 + 22, (ushort)c.A0);
        mw.WriteU16(c.A2 + 10, (ushort)c.A0);
        mw.WriteU16(c.A2 + 46, (ushort)c.V1);
        mw.WriteU16(c.A2 + 34, (ushort)c.V1);
        mw.WriteU8(c.A2 + 18, (byte)c.V0);
        mw.WriteU8(c.A2 + 6, (byte)c.V0);
        c.V0 = 127;
        mw.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 55;
        mw.WriteU8(c.A2 + 19, 0);
        mw.WriteU16(c.A2 + 50, (ushort)c.V0);
        goto reset_sparkle_timer;
    L_801977F4:
        c.V0 = mw.ReadU16(c.S1 + 44);
        c.V0 = (c.V0 < 2u) ? 1u : 0u;
        if (c.V0 == 0) {
            goto update_sparkles;
        }
        // BlinkItem_cen gets the record in A0 and, in A1, the halfword stored at 0x80040000 -
        // 13928.
        c.A1 = 0x80040000;
        c.A1 = mw.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 0x80197818;
        SoTN_cen.BlinkItem_cen(c, m);
        // Follows three links from the first primitive, so sparkles are only taken from the fourth
        // primitive onward.
        c.V0 = mw.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = mw.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        // The timer at +128 throttles spawning and is only decremented while it is nonzero. At
        // zero, up to four primitives are checked for the idle marker 8 and the first one found
        // becomes a sparkle. Found or not, the timer is reloaded with 4 and +130 is incremented,
        // so at most one sparkle starts every five calls.
        c.V0 = mw.ReadU16(c.S1 + 128);
        if (c.V0 != 0) {
            c.A3 = 0;
            goto tick_sparkle_timer;
        }
        c.A3 = 0;
        c.V1 = 8;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mw.ReadU16(c.A2 + 50);
            if (c.V0 == c.V1) {
                c.A3 = c.A3 + 1;
                goto spawn_sparkle;
            }
            c.A3 = c.A3 + 1;
            c.A2 = mw.ReadU32(c.A2);
            c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
        } while (c.V0 != 0);
    reset_sparkle_timer:
        c.V0 = mw.ReadU16(c.S1 + 130);
        c.V1 = 4;
        mw.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        mw.WriteU16(c.S1 + 130, (ushort)c.V0);
        goto update_sparkles;
    tick_sparkle_timer:
        c.V0 = mw.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        mw.WriteU16(c.S1 + 128, (ushort)c.V0);
    update_sparkles:
        c.V0 = mw.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = mw.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0) {
            c.A3 = 8;
        } else {
            c.A3 = 8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mw.ReadU16(c.A2 + 50);
                if (c.V0 != c.A3) {
                    // On three calls of every four (+19 & 3 nonzero), +22 and +46 each drop by one
                    // while +10 and +34 take their old values. On the fourth call, +46 and +34
                    // drop by 2, +32 rises by 1 and +44 drops by 1, while +8 and +20 take the old
                    // +32 and +44.
                    c.V0 = mw.ReadU8(c.A2 + 19);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0) {
                        c.V1 = mw.ReadU16(c.A2 + 22);
                        c.A0 = mw.ReadU16(c.A2 + 46);
                        c.V0 = c.V1 - 1;
                        mw.WriteU16(c.A2 + 22, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        mw.WriteU16(c.A2 + 10, (ushort)c.V1);
                        mw.WriteU16(c.A2 + 46, (ushort)c.V0);
                        mw.WriteU16(c.A2 + 34, (ushort)c.A0);
                    } else {
                        c.V0 = mw.ReadU16(c.A2 + 46);
                        c.V1 = mw.ReadU16(c.A2 + 32);
                        c.A0 = mw.ReadU16(c.A2 + 44);
                        c.V0 = c.V0 - 2;
                        mw.WriteU16(c.A2 + 46, (ushort)c.V0);
                        mw.WriteU16(c.A2 + 34, (ushort)c.V0);
                        c.V0 = c.V1 + 1;
                        mw.WriteU16(c.A2 + 32, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        mw.WriteU16(c.A2 + 8, (ushort)c.V1);
                        mw.WriteU16(c.A2 + 44, (ushort)c.V0);
                        mw.WriteU16(c.A2 + 20, (ushort)c.A0);
                    }
                    // Each active sparkle loses 6 from the colour bytes at +40, +41 and +42 (and
                    // their copies) and increments +19. When +19 reaches 17, the sparkle returns
                    // to idle with +50 = 8; starting from 128, seventeen steps leave 128 - 102 =
                    // 26.
                    c.V1 = mw.ReadU8(c.A2 + 40);
                    c.A0 = mw.ReadU8(c.A2 + 41);
                    c.V0 = mw.ReadU8(c.A2 + 19);
                    c.V1 = c.V1 - 6;
                    c.V0 = c.V0 + 1;
                    mw.WriteU8(c.A2 + 19, (byte)c.V0);
                    c.V0 = mw.ReadU8(c.A2 + 42);
                    c.A1 = mw.ReadU8(c.A2 + 19);
                    c.A0 = c.A0 - 6;
                    mw.WriteU8(c.A2 + 40, (byte)c.V1);
                    mw.WriteU8(c.A2 + 28, (byte)c.V1);
                    mw.WriteU8(c.A2 + 16, (byte)c.V1);
                    mw.WriteU8(c.A2 + 4, (byte)c.V1);
                    mw.WriteU8(c.A2 + 41, (byte)c.A0);
                    mw.WriteU8(c.A2 + 29, (byte)c.A0);
                    mw.WriteU8(c.A2 + 17, (byte)c.A0);
                    mw.WriteU8(c.A2 + 5, (byte)c.A0);
                    c.V0 = c.V0 - 6;
                    c.A1 = (c.A1 < 17u) ? 1u : 0u;
                    mw.WriteU8(c.A2 + 42, (byte)c.V0);
                    mw.WriteU8(c.A2 + 30, (byte)c.V0);
                    mw.WriteU8(c.A2 + 18, (byte)c.V0);
                    if (c.A1 != 0) {
                        mw.WriteU8(c.A2 + 6, (byte)c.V0);
                    } else {
                        mw.WriteU8(c.A2 + 6, (byte)c.V0);
                        mw.WriteU16(c.A2 + 50, (ushort)c.A3);
                    }
                }
                c.A2 = mw.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
    orb_return:
        c.RA = mw.ReadU32(c.SP + 72);
        c.S5 = mw.ReadU32(c.SP + 68);
        c.S4 = mw.ReadU32(c.SP + 64);
        c.S3 = mw.ReadU32(c.SP + 60);
        c.S2 = mw.ReadU32(c.SP + 56);
        c.S1 = mw.ReadU32(c.SP + 52);
        c.S0 = mw.ReadU32(c.SP + 48);
        c.SP += 80;
        return;
    L_80197B70:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1040;
        c.RA = 0x80197B80;
        SoTN_cen.InitializeEntity_cen(c, m);
        c.V1 = 0x10000;
        c.V0 = mw.ReadU32(c.S0 + 52);
        c.A0 = mw.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0) {
            mw.WriteU32(c.S0 + 52, c.V0);
        } else {
            mw.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 96;
            mw.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        // Requests a chain from the same allocator, with A0 = 4 and A1 = 3. On -1 the step is
        // reset to 0, so the request repeats on the next call.
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = mw.ReadU32(c.V0 - 14408u);
        c.A1 = 3;
        c.RA = 0x80197BC0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            mw.WriteU16(c.S0 + 44, 0);
            goto window_return;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        // Stores the index at +100, sets bit 0x800000 in the flags and marks every primitive in
        // the chain idle with 8 at +50.
        c.V0 = mw.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        mw.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0) {
            mw.WriteU32(c.S0 + 52, c.V0);
        } else {
            mw.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 8;
            do {
                Interrupts.Poll(c, m);
                mw.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = mw.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // The word at +124 points at a string whose first two bytes are saved as the width at +128
        // and the height at +130. The pointer is then advanced past those two bytes to the text.
        c.A0 = mw.ReadU32(c.S0 + 124);
        c.V0 = mw.ReadU8(c.A0);
        mw.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = mw.ReadU32(c.S0 + 124);
        c.V1 = mw.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        mw.WriteU32(c.S0 + 124, c.V0);
        mw.WriteU16(c.S0 + 130, (ushort)c.V1);
        goto window_return;
    L_80197C54:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 384;
        mw.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 64;
        mw.WriteU16(c.SP + 32, 0);
        mw.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = mw.ReadU16(c.S0 + 130);
        c.A3 = 0;
        mw.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x80197C84;
        DialogueGlyphs.Clear(c, mw);
        c.V1 = mw.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0) {
            c.A2 = 0;
        } else {
            c.A2 = 0;
            c.A0 = 128;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A2 != 0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    c.V0 = 6;
                    mw.WriteU8(c.A1 + 7, (byte)c.V0);
                    c.V0 = 16;
                    mw.WriteU16(c.A1 + 26, (ushort)c.V0);
                    c.V0 = mw.ReadU16(c.S0 + 128);
                    c.V1 = mw.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mw.WriteU16(c.A1 + 8, (ushort)c.V1);
                    c.V0 = mw.ReadU16(c.S0 + 130);
                    c.V1 = mw.ReadU16(c.S0 + 6);
                    mw.WriteU8(c.A1 + 12, 0);
                    mw.WriteU8(c.A1 + 13, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mw.WriteU16(c.A1 + 10, (ushort)c.V1);
                    c.V0 = mw.ReadU8(c.S0 + 128);
                    mw.WriteU8(c.A1 + 24, (byte)c.V0);
                    c.V1 = mw.ReadU8(c.S0 + 130);
                    c.V0 = 417;
                    mw.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 509;
                    mw.WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 8;
                    mw.WriteU16(c.A1 + 50, (ushort)c.V0);
                    mw.WriteU8(c.A1 + 25, (byte)c.V1);
                    goto window_prim_next;
                }
                // Each later primitive spans centre - w/2 - 4 to centre + w/2 + 4 across, with its
                // colour bytes cleared except one byte per group set to 128. All four vertical
                // values are centre - h/2 - 4 for the second primitive and centre + h/2 + 4 for
                // the rest. Centre (128, 120) and size 64 by 16 give the first at (96, 112) and
                // the others spanning 92..164 at 108 and 132.
                mw.WriteU8(c.A1 + 7, (byte)c.V0);
                c.V1 = mw.ReadU16(c.S0 + 128);
                c.V0 = mw.ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                mw.WriteU16(c.A1 + 32, (ushort)c.V0);
                mw.WriteU16(c.A1 + 8, (ushort)c.V0);
                c.V1 = mw.ReadU16(c.S0 + 128);
                c.V0 = mw.ReadU16(c.S0 + 2);
                mw.WriteU8(c.A1 + 40, 0);
                mw.WriteU8(c.A1 + 28, 0);
                mw.WriteU8(c.A1 + 16, 0);
                mw.WriteU8(c.A1 + 4, 0);
                mw.WriteU8(c.A1 + 41, 0);
                mw.WriteU8(c.A1 + 29, 0);
                mw.WriteU8(c.A1 + 17, 0);
                mw.WriteU8(c.A1 + 5, 0);
                mw.WriteU8(c.A1 + 42, 0);
                mw.WriteU8(c.A1 + 30, 0);
                mw.WriteU8(c.A1 + 18, 0);
                mw.WriteU8(c.A1 + 6, 0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                mw.WriteU16(c.A1 + 44, (ushort)c.V0);
                mw.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = 1;
                if (c.A2 == c.V0) {
                    c.V1 = mw.ReadU16(c.S0 + 130);
                    c.V0 = mw.ReadU16(c.S0 + 6);
                    mw.WriteU8(c.A1 + 42, (byte)c.A0);
                    mw.WriteU8(c.A1 + 30, (byte)c.A0);
                    mw.WriteU8(c.A1 + 18, (byte)c.A0);
                    mw.WriteU8(c.A1 + 6, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                } else {
                    c.V1 = mw.ReadU16(c.S0 + 130);
                    c.V0 = mw.ReadU16(c.S0 + 6);
                    mw.WriteU8(c.A1 + 41, (byte)c.A0);
                    mw.WriteU8(c.A1 + 29, (byte)c.A0);
                    mw.WriteU8(c.A1 + 17, (byte)c.A0);
                    mw.WriteU8(c.A1 + 5, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }
                mw.WriteU16(c.A1 + 46, (ushort)c.V0);
                mw.WriteU16(c.A1 + 34, (ushort)c.V0);
                mw.WriteU16(c.A1 + 22, (ushort)c.V0);
                mw.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.V0 = 508;
                mw.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = 17;
                mw.WriteU16(c.A1 + 50, (ushort)c.V0);
            window_prim_next:
                c.A1 = mw.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // Advances the step through store_window_step.
        c.V0 = mw.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto store_window_step;
    L_80197E30:
        c.V0 = mw.ReadU16(c.S0 + 128);
        c.V1 = mw.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long glyphArea = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)glyphArea;
        c.HI = (uint)(glyphArea >> 32);
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 4124u;
        c.S1 = c.S2;
        c.A0 = mw.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0) {
            mw.WriteU16(c.SP + 40, 0);
        } else {
            mw.WriteU16(c.SP + 40, 0);
            while (true) {
                Interrupts.Poll(c, m);
                mw.WriteU8(c.S1, 0);
                c.V0 = mw.ReadU16(c.S0 + 128);
                c.V1 = mw.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                long clearArea = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)clearArea;
                c.HI = (uint)(clearArea >> 32);
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        // Character loop: byte 0 ends the text. Byte 1 resets the cursor at SP+40 and moves output
        // to buffer + width*8, which is byte 512 for width 64. Any other byte goes to BlitChar_cen
        // with width/2 in A3, which returns the next string pointer.
        c.S3 = 1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mw.ReadU8(c.A0);
            if (c.V0 == 0) {
                c.A1 = 0;
                break;
            }
            c.A1 = 0;
            if (c.V0 != c.S3) {
                c.A1 = c.SP + 40;
            } else {
                c.A1 = c.SP + 40;
                c.V0 = mw.ReadU16(c.S0 + 128);
                c.A0 = c.A0 + 1;
                mw.WriteU16(c.SP + 40, 0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = mw.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x80197ED0;
            SoTN_cen.BlitChar_cen(c, m);
            c.A0 = c.V0;
        }
        // Uploads the buffer with LoadTPage, using stack arguments 384, width and height, then
        // resets +134 and advances the step through next_window_step.
        c.A0 = c.S2;
        c.V0 = 384;
        mw.WriteU32(c.SP + 16, c.V0);
        c.V0 = mw.ReadU16(c.S0 + 128);
        c.A2 = 0;
        mw.WriteU32(c.SP + 20, c.V0);
        c.V0 = mw.ReadU16(c.S0 + 130);
        c.A3 = 0;
        mw.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x80197F00;
        SoTN_main.LoadTPage(c, m);
        goto next_window_step;
    L_80197F08:
        c.V0 = mw.ReadU16(c.S0 + 134);
        c.V1 = mw.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        mw.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = mw.ReadU32(c.At + 28652);
        if (c.A1 == 0) {
            c.A2 = 0;
        } else {
            c.A2 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A2 == 0) {
                    c.V0 = mw.ReadU16(c.S0 + 130);
                    c.V1 = mw.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long grownBottom = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)grownBottom;
                    c.HI = (uint)(grownBottom >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mw.ReadU16(c.A1 + 10);
                    c.A0 = mw.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16;
                    mw.WriteU16(c.A1 + 46, (ushort)c.V1);
                    mw.WriteU16(c.A1 + 34, (ushort)c.V1);
                    mw.WriteU8(c.A1 + 18, (byte)c.A0);
                    mw.WriteU8(c.A1 + 6, (byte)c.A0);
                } else {
                    c.V0 = mw.ReadU16(c.S0 + 130);
                    c.V1 = mw.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long grownTop = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)grownTop;
                    c.HI = (uint)(grownTop >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mw.ReadU16(c.A1 + 34);
                    c.A0 = mw.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16;
                    mw.WriteU16(c.A1 + 22, (ushort)c.V1);
                    mw.WriteU16(c.A1 + 10, (ushort)c.V1);
                    mw.WriteU8(c.A1 + 41, (byte)c.A0);
                    mw.WriteU8(c.A1 + 29, (byte)c.A0);
                }
                c.A1 = mw.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // Returns until +134 reaches 8; at 8, next_window_step zeroes +134 and advances the step.
        c.V1 = mw.ReadU16(c.S0 + 134);
        c.V0 = 8;
        if (c.V1 != c.V0) {
            goto window_return;
        }
    next_window_step:
        c.V0 = mw.ReadU16(c.S0 + 44);
        mw.WriteU16(c.S0 + 134, 0);
        c.V0 = c.V0 + 1;
    store_window_step:
        mw.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto window_return;
    L_8019800C:
        c.V1 = mw.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        mw.WriteU16(c.At + 28702, 0);
        c.V0 = mw.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        mw.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V1 = mw.ReadU16(c.S0 + 134);
        c.V0 = mw.ReadU16(c.S0 + 48);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x80198064;
            SoTN_cen.DestroyEntity_cen(c, m);
        }
    window_return:
        c.RA = mw.ReadU32(c.SP + 72);
        c.S3 = mw.ReadU32(c.SP + 68);
        c.S2 = mw.ReadU32(c.SP + 64);
        c.S1 = mw.ReadU32(c.SP + 60);
        c.S0 = mw.ReadU32(c.SP + 56);
        c.SP += 80;
    }
}
