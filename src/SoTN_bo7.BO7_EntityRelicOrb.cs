/*
 * Runs one frame of a step-driven entity whose halfword step at offset 44 selects a handler
 * through a table of code addresses read from memory. Each handler builds, animates or tears down
 * a chain of 52-byte records that are linked through their first word, and it stores its progress
 * in the entity's own fields. The first group of handlers works on the entity through S1 (copied
 * from A0). It claims a slot and a record index, renders text with BO7_BlitChar, ClearImage and
 * LoadTPage, slides record corners over 8-frame counts and destroys the entity after a frame
 * limit. Most of these handlers end in a shared tail at L_8007EF90, which for steps 0 and 1 calls
 * BO7_BlinkItem and recycles records whose offset-50 halfword is 8 into new 12-by-12 squares, then
 * ages every record past the third. A second group of handlers reaches the entity through S0
 * instead, renders a text block sized by fields 128 and 130, and leaves through its own epilogue
 * at L_8007F31C.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo7 {
    // ===================== BO7_EntityRelicOrb =====================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityRelicOrb(CpuContext c, IMemory m) {
        // r is the same memory object viewed as PSMemory and serves all the typed reads and
        // writes; some calls below receive m and others r.
        PSMemory r = (PSMemory)m;
        // Opens an 80-byte frame and saves RA and S0–S5 at SP+48..SP+72. From here on S1 holds the
        // entity pointer that came in A0.
        c.SP = c.SP - 80u;
        r.WriteU32(c.SP + 52u, c.S1);
        c.S1 = c.A0;
        r.WriteU32(c.SP + 72u, c.RA);
        r.WriteU32(c.SP + 68u, c.S5);
        r.WriteU32(c.SP + 64u, c.S4);
        r.WriteU32(c.SP + 60u, c.S3);
        r.WriteU32(c.SP + 56u, c.S2);
        r.WriteU32(c.SP + 48u, c.S0);
        // S4 keeps the low 15 bits of the entity halfword at +48 and is later used as an index
        // into several tables; a value of 0x8003 gives 3.
        c.V0 = r.ReadU16(c.S1 + 48u);
        c.V1 = r.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) {
            c.S4 = c.V0 & 32767u;
        } else {
            c.S4 = c.V0 & 32767u;
            // For steps 1–4, a nonzero byte at +72 rewrites the step to 5 and rereads it, so the
            // step-5 handler runs this same frame; steps of 5 and above skip this override.
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = (c.V1 < 10u) ? 1u : 0u;
                goto L_8007E9C4;
            }
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
            c.V0 = r.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                r.WriteU16(c.S1 + 44u, (System.UInt16)c.V0);
                c.V1 = r.ReadU16(c.S1 + 44u);
            }
        }
        c.V0 = (c.V1 < 10u) ? 1u : 0u;
        // Steps of 10 and above never reach a handler and only run the shared tail at L_8007EF90.
        L_8007E9C4:
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_8007EF90;
        }
        c.V0 = c.V1 << 2;
        // The handler address is the word at 2149122048 + 12072 + step*4; step 3, for example,
        // reads offset 12084.
        c.At = 2149122048u;
        c.At = c.At + c.V0;
        c.V0 = r.ReadU32(c.At + 12072u);
        // Each case maps a table value onto its label. A value that matches no case is passed to
        // Dispatcher.Call, and the method returns immediately after it.
        switch (c.V0) {
            case 2149173168u: goto L_8007E9F0;
            case 2149173632u: goto L_8007EA9C;
            case 2149173728u: goto L_8007EADC;
            case 2149174176u: goto L_8007EC7C;
            case 2149174376u: goto L_8007ECC4;
            case 2149174552u: goto L_8007ED08;
            case 2149174928u: goto L_8007EE64;
            case 2149175280u: goto L_8007EF90;
            case 2149176160u: goto L_8007F0A8;
            case 2149176388u: goto L_8007EFA0;
            case 2149176864u: goto L_8007F07C;
            case 2149177080u: goto L_8007F130;
            case 2149177340u: goto L_8007F15C;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        L_8007E9F0:
        c.V0 = c.S4 & 65535u;
        c.At = 2148073472u;
        c.At = c.At + c.V0;
        c.V0 = r.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) goto L_8007ECC9;
        // BO7_InitializeEntity is called with a fixed address in A0. S0 then becomes the slot
        // counter for the scan that follows.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1012u;
        c.S0 = 0u;
        c.RA = 2149173216u;
        BO7_InitializeEntity(c, r);
        // S5 is the base of 31 halfword slots. Shifting left by 16 and arithmetically right by 15
        // turns the slot number into a byte offset; slot 5 gives 10. The loop stops at the first
        // slot that holds zero.
        c.S5 = 2149187584u;
        c.S5 = c.S5 + 13344u;
        c.V0 = c.S0 << 16;
        do {
            Interrupts.Poll(c, r);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = r.ReadU16(c.V0);
            if (c.V0 == 0u) {
                c.V0 = c.S0 + 1u;
                goto L_8007EA50;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.V0 = c.S0 << 16;
        } while (true);
        c.V0 = c.S0 << 16;
        L_8007EA50:
        c.V0 = c.S0 << 16;
        // S3 is the index of the free slot that was found. A value of 31 means every slot was
        // nonzero.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
        // If there is no free slot, or the allocator below returns -1, the step is written back to
        // 0 and the method leaves without changing anything else.
        if (c.V0 == 0u) {
            c.A0 = 4u;
        } else {
            c.A0 = 4u;
            // Calls the function pointer stored at 2147745792-14408 with A0=4 and A1=7. Its
            // result, sign-extended from 16 bits, is kept in S2 as a record index.
            c.V0 = 2147745792u;
            c.V0 = r.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            c.RA = 2149173316u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S2 != c.V0) {
                c.V1 = 8388608u;
                goto L_8007EA84;
            }
            c.V1 = 8388608u;
        }
        r.WriteU16(c.S1 + 44u, 0);
        goto L_8007FB2C;
        L_8007EA84:
        c.V0 = r.ReadU32(c.S1 + 52u);
        r.WriteU32(c.S1 + 100u, c.S2);
        r.WriteU16(c.S1 + 140u, (System.UInt16)c.S0);
        c.V0 = c.V0 | c.V1;
        r.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 16u;
        r.WriteU16(c.V0, (System.UInt16)c.V1);
        // The word at 2147745792-14256 points to 16-byte entries indexed by S4. The entry's
        // halfwords at +8 and +10, together with the slot in A2, go to the function pointer at
        // 2147745792-14292.
        c.V1 = 2147745792u;
        c.V1 = r.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = r.ReadU16(c.V0 + 8u);
        c.A1 = r.ReadU16(c.V0 + 10u);
        c.V0 = 2147745792u;
        c.V0 = r.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 2149173424u;
        Dispatcher.Call(c, m, c.V0);
        // Record address = 2148007936 + 28652 + index*52, built with shifts: index*3, then *12,
        // then *13, then *52. Index 2 lands 104 bytes past the base. The same calculation recurs
        // in every handler below.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0u) {
            c.A3 = 0u;
        } else {
            c.A3 = 0u;
            // Per-slot values: T1 = slot+464. T0 and A1 hold (slot&7)*16 with their low bits set
            // to 1 and 15. A0 and V1 hold (slot&24)*2 OR'ed with 129 and 143. For slot 10 this
            // gives T1=474, T0=33, A1=47, A0=145 and V1=159.
            c.T3 = 8u;
            c.T2 = 26u;
            c.T1 = c.S0 + 464u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7u;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1u;
            c.A1 = c.V0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            // Walks the chain through each record's first word until it reaches null. The first
            // record gets the slot-derived fields and +50=6, while every later record only gets
            // +50=8. Every record's +38 is set to 126.
            do {
                Interrupts.Poll(c, m);
                if (c.A3 == 0u) {
                    c.V0 = 6u;
                } else {
                    c.V0 = 6u;
                    r.WriteU16(c.A2 + 50u, (System.UInt16)c.T3);
                    goto L_8007EB30;
                }
                r.WriteU16(c.A2 + 26u, (System.UInt16)c.T2);
                r.WriteU16(c.A2 + 14u, (System.UInt16)c.T1);
                r.WriteU8(c.A2 + 36u, (System.Byte)c.T0);
                r.WriteU8(c.A2 + 12u, (System.Byte)c.T0);
                r.WriteU8(c.A2 + 48u, (System.Byte)c.A1);
                r.WriteU8(c.A2 + 24u, (System.Byte)c.A1);
                r.WriteU8(c.A2 + 25u, (System.Byte)c.A0);
                r.WriteU8(c.A2 + 13u, (System.Byte)c.A0);
                r.WriteU8(c.A2 + 49u, (System.Byte)c.V1);
                r.WriteU8(c.A2 + 37u, (System.Byte)c.V1);
                r.WriteU16(c.A2 + 50u, (System.UInt16)c.V0);
                L_8007EB30:
                c.V0 = 126u;
                r.WriteU16(c.A2 + 38u, (System.UInt16)c.V0);
                c.A2 = r.ReadU32(c.A2);
                if (c.A2 == 0u) break;
                c.A3 = c.A3 + 1u;
            } while (true);
            c.A3 = c.A3 + 1u;
        }
        // Sets the entity's halfword +4 to 0x8000, word +12 to 16384, countdown +144 to 64 and
        // delta +148 to -512. The step is not changed here, and control continues in the shared
        // tail.
        c.V0 = 0xFFFF8000u;
        r.WriteU16(c.S1 + 4u, (System.UInt16)c.V0);
        c.V0 = 16384u;
        r.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 64u;
        r.WriteU16(c.S1 + 144u, (System.UInt16)c.V0);
        c.V0 = 0xFFFFFE00u;
        r.WriteU32(c.S1 + 148u, c.V0);
        goto L_8007EF90;
        L_8007EA9C:
        c.V0 = r.ReadU32(c.S1 + 12u);
        c.V1 = r.ReadU16(c.S1 + 144u);
        c.A0 = r.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        r.WriteU16(c.S1 + 144u, (System.UInt16)c.V1);
        c.V1 = c.V1 & 65535u;
        if (c.V1 != 0u) {
            r.WriteU32(c.S1 + 12u, c.V0);
        } else {
            r.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = r.ReadU32(c.S1 + 148u);
            c.V1 = 64u;
            r.WriteU16(c.S1 + 144u, (System.UInt16)c.V1);
            c.V0 = 0u - c.V0;
            r.WriteU32(c.S1 + 148u, c.V0);
        }
        c.RA = 2149173696u;
        // After func_80199E14 runs, the slot number saved at +140 is sign-extended and that slot
        // is marked 16 again.
        func_80199E14(c, m);
        c.V0 = (System.UInt32)(System.Int32)(System.Int16)r.ReadU16(c.S1 + 140u);
        c.V1 = 16u;
        c.V0 = c.V0 << 1;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        r.WriteU16(c.At + 13344u, (System.UInt16)c.V1);
        goto L_8007EF90;
        L_8007EADC:
        c.S0 = c.S4 & 65535u;
        c.A0 = c.S0;
        c.V0 = 2147745792u;
        c.V0 = r.ReadU32(c.V0 - 14264u);
        c.A1 = 8192u;
        c.RA = 2149173756u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.S0 < 22u) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.A0 = c.SP + 32u;
        } else {
            c.A0 = c.SP + 32u;
            c.V0 = (c.S0 < 20u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A1 = 0u;
                goto L_8007EBA4;
            }
            c.A1 = 0u;
            c.At = 2148073472u;
            c.At = c.At + c.S0;
            c.V0 = r.ReadU8(c.At + 31076u);
            c.V0 = c.V0 ^ 2u;
            c.At = 2148073472u;
            c.At = c.At + c.S0;
            r.WriteU8(c.At + 31076u, (System.Byte)c.V0);
        }
        c.A1 = 0u;
        L_8007EBA4:
        c.A2 = 0u;
        c.A3 = 0u;
        // Sets bit 0x10000 in +52. It then builds four halfwords at SP+32 (0, 256, 64, 16) and
        // passes their address to ClearImage along with three zero arguments.
        c.V0 = r.ReadU32(c.S1 + 52u);
        c.V1 = 65536u;
        c.V0 = c.V0 | c.V1;
        r.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 256u;
        r.WriteU16(c.SP + 34u, (System.UInt16)c.V0);
        c.V0 = 64u;
        r.WriteU16(c.SP + 36u, (System.UInt16)c.V0);
        c.V0 = 16u;
        r.WriteU16(c.SP + 32u, 0);
        r.WriteU16(c.SP + 38u, (System.UInt16)c.V0);
        c.RA = 2149173872u;
        SoTN_main.ClearImage(c, r);
        c.A3 = 0u;
        // Visits exactly three records starting at the entity's own record, without checking for
        // null. Record 0 gets +7=6, +10=160, +14=417, +24=240, +38=510, 16 in +8, +25 and +26, and
        // +50=8. Records 1 and 2 get +7=3, 128 in the four halfwords at +8/+20/+32/+44, 167 in
        // +10/+22/+34/+46, zeroed bytes, +38=509 and +50=17.
        c.T0 = 16u;
        c.A0 = 128u;
        c.V1 = r.ReadU32(c.S1 + 100u);
        c.A1 = 167u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            if (c.A3 != 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                c.V0 = 6u;
                r.WriteU8(c.A2 + 7u, (System.Byte)c.V0);
                c.V0 = 160u;
                r.WriteU16(c.A2 + 10u, (System.UInt16)c.V0);
                c.V0 = 240u;
                r.WriteU8(c.A2 + 24u, (System.Byte)c.V0);
                c.V0 = 417u;
                r.WriteU16(c.A2 + 14u, (System.UInt16)c.V0);
                c.V0 = 510u;
                r.WriteU16(c.A2 + 38u, (System.UInt16)c.V0);
                c.V0 = 8u;
                r.WriteU16(c.A2 + 26u, (System.UInt16)c.T0);
                r.WriteU16(c.A2 + 8u, (System.UInt16)c.T0);
                r.WriteU8(c.A2 + 12u, 0);
                r.WriteU8(c.A2 + 13u, 0);
                r.WriteU8(c.A2 + 25u, (System.Byte)c.T0);
                goto L_8007EC58;
            }
            r.WriteU8(c.A2 + 7u, (System.Byte)c.V0);
            c.V0 = 1u;
            r.WriteU16(c.A2 + 44u, (System.UInt16)c.A0);
            r.WriteU16(c.A2 + 32u, (System.UInt16)c.A0);
            r.WriteU16(c.A2 + 20u, (System.UInt16)c.A0);
            r.WriteU16(c.A2 + 8u, (System.UInt16)c.A0);
            r.WriteU16(c.A2 + 46u, (System.UInt16)c.A1);
            r.WriteU16(c.A2 + 34u, (System.UInt16)c.A1);
            r.WriteU16(c.A2 + 22u, (System.UInt16)c.A1);
            r.WriteU16(c.A2 + 10u, (System.UInt16)c.A1);
            r.WriteU8(c.A2 + 40u, 0);
            r.WriteU8(c.A2 + 28u, 0);
            r.WriteU8(c.A2 + 16u, 0);
            r.WriteU8(c.A2 + 4u, 0);
            r.WriteU8(c.A2 + 41u, 0);
            r.WriteU8(c.A2 + 29u, 0);
            r.WriteU8(c.A2 + 17u, 0);
            r.WriteU8(c.A2 + 5u, 0);
            r.WriteU8(c.A2 + 42u, 0);
            r.WriteU8(c.A2 + 30u, 0);
            r.WriteU8(c.A2 + 18u, 0);
            // Record 1 sets its +6/+18/+30/+42 bytes to 128, while record 2 sets its
            // +5/+17/+29/+41 bytes instead.
            if (c.A3 != c.V0) {
                r.WriteU8(c.A2 + 6u, 0);
            } else {
                r.WriteU8(c.A2 + 6u, 0);
                r.WriteU8(c.A2 + 42u, (System.Byte)c.A0);
                r.WriteU8(c.A2 + 30u, (System.Byte)c.A0);
                r.WriteU8(c.A2 + 18u, (System.Byte)c.A0);
                r.WriteU8(c.A2 + 6u, (System.Byte)c.A0);
                goto L_8007EC50;
            }
            r.WriteU8(c.A2 + 41u, (System.Byte)c.A0);
            r.WriteU8(c.A2 + 29u, (System.Byte)c.A0);
            r.WriteU8(c.A2 + 17u, (System.Byte)c.A0);
            r.WriteU8(c.A2 + 5u, (System.Byte)c.A0);
            L_8007EC50:
            c.V0 = 509u;
            r.WriteU16(c.A2 + 38u, (System.UInt16)c.V0);
            c.V0 = 17u;
            L_8007EC58:
            r.WriteU16(c.A2 + 50u, (System.UInt16)c.V0);
            c.A2 = r.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (c.A3 < 3u) ? 1u : 0u;
        } while (c.V0 != 0u);
        // Advances the step by one once the three records are set up.
        c.V0 = r.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto L_8007F5C0;
        L_8007EC7C:
        c.S0 = 0u;
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 4124u;
        c.V0 = c.S3;
        c.A0 = 2149056512u;
        // The first string pointer is read from 2149056512+4572. Each nonzero byte calls
        // BO7_BlitChar with the string pointer, SP+40, the buffer and 192, and the V0 it returns
        // becomes the next pointer. The first zero byte switches to the string named by the first
        // word of the S4 entry in the table at 2147745792-14256. The second zero byte ends the
        // loop.
        c.A0 = r.ReadU32(c.A0 + 4572u);
        c.A3 = 3071u;
        r.WriteU16(c.SP + 40u, 0);
        do {
            Interrupts.Poll(c, m);
            r.WriteU8(c.V0, 0);
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0) break;
            c.V0 = c.V0 + 1u;
        } while (true);
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.SP + 40u, 0);
        c.S2 = c.S4 << 4;
        do {
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU8(c.A0);
            if (c.V0 != 0u) {
                c.A1 = c.SP + 40u;
            } else {
                c.A1 = c.SP + 40u;
                if (c.S0 != 0u) {
                    c.S0 = 1u;
                    break;
                }
                c.S0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = r.ReadU32(c.V0 - 14256u);
                c.V0 = c.S2 + c.V0;
                c.A0 = r.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 192u;
            c.RA = 2149174296u;
            BO7_BlitChar(c, r);
            c.A0 = c.V0;
        } while (true);
        // LoadTPage receives the buffer in A0, zeros in A1–A3 and stack words 256, 384 and 16.
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 256u;
        r.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 384u;
        r.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 16u;
        r.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149174348u;
        SoTN_main.LoadTPage(c, r);
        // Resets the frame counter +124, copies into +126 the halfword that the blitting left at
        // SP+40 (it starts at zero), and advances the step.
        c.V0 = r.ReadU16(c.S1 + 44u);
        r.WriteU16(c.S1 + 124u, 0);
        c.V1 = r.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S1 + 126u, (System.UInt16)c.V1);
        r.WriteU16(c.S1 + 44u, (System.UInt16)c.V0);
        goto L_8007EF90;
        L_8007ECC4:
        c.V1 = r.ReadU32(c.S1 + 100u);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        c.A2 = r.ReadU32(c.At + 28652u);
        do {
            Interrupts.Poll(c, m);
            // The first record does +22 minus 4, +46 plus 2, +32 minus 3 and +44 plus 3. The
            // second does +22 minus 2, +46 plus 4, +8 minus 3 and +20 plus 3. Both then copy +22
            // into +10 and +46 into +34.
            if (c.A3 == 0u) {
                c.A0 = r.ReadU16(c.A2 + 22u);
                c.A1 = r.ReadU16(c.A2 + 46u);
                c.V0 = r.ReadU16(c.A2 + 32u);
                c.V1 = r.ReadU16(c.A2 + 44u);
                c.A0 = c.A0 - 4u;
                c.A1 = c.A1 + 2u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                r.WriteU16(c.A2 + 32u, (System.UInt16)c.V0);
                r.WriteU16(c.A2 + 44u, (System.UInt16)c.V1);
            } else {
                c.A0 = r.ReadU16(c.A2 + 22u);
                c.A1 = r.ReadU16(c.A2 + 46u);
                c.V0 = r.ReadU16(c.A2 + 8u);
                c.V1 = r.ReadU16(c.A2 + 20u);
                c.A0 = c.A0 - 2u;
                c.A1 = c.A1 + 4u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                r.WriteU16(c.A2 + 8u, (System.UInt16)c.V0);
                r.WriteU16(c.A2 + 20u, (System.UInt16)c.V1);
            }
            r.WriteU16(c.A2 + 22u, (System.UInt16)c.A0);
            r.WriteU16(c.A2 + 10u, (System.UInt16)c.A0);
            r.WriteU16(c.A2 + 46u, (System.UInt16)c.A1);
            r.WriteU16(c.A2 + 34u, (System.UInt16)c.A1);
            c.A2 = r.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (c.A3 < 2u) ? 1u : 0u;
        } while (c.V0 != 0u);
        // Shares the 8-frame counter at L_8007F4E0, so this update runs on 8 consecutive frames.
        goto L_8007F4E0;
        L_8007ED08:
        c.A3 = 0u;
        c.A2 = 2454257664u;
        c.A1 = r.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 9363u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long h = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)h;
        c.HI = (uint)(h >> 32);
        // T1 = 128 - 12*(n+1) and T0 = 128 + 12*(n+1); for n=3 these are 80 and 176.
        c.V0 = 128u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128u;
        c.V1 = r.ReadU32(c.S1 + 100u);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        c.A2 = r.ReadU32(c.At + 28652u);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        // Updates three records starting from the entity's record's link. The y halfwords come
        // from 8-entry halfword tables at 2149056512+4576/4592/4608/4624, indexed by 2n, plus 167.
        do {
            Interrupts.Poll(c, m);
            // The first record places its x edges at T0, T1, q+104 and 152-q and lowers bytes
            // +42/+30 by 16. The other two records swap those edge positions and lower bytes
            // +17/+5 by 16 instead.
            if (c.A3 != 0u) {
                c.V0 = c.A0 + 104u;
            } else {
                c.V0 = c.A0 + 104u;
                r.WriteU16(c.A2 + 32u, (System.UInt16)c.V0);
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                r.WriteU16(c.A2 + 20u, (System.UInt16)c.T1);
                r.WriteU16(c.A2 + 8u, (System.UInt16)c.T0);
                r.WriteU16(c.A2 + 44u, (System.UInt16)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = r.ReadU16(c.At + 4592u);
                c.V0 = c.V0 + 167u;
                r.WriteU16(c.A2 + 22u, (System.UInt16)c.V0);
                r.WriteU16(c.A2 + 10u, (System.UInt16)c.V0);
                c.V0 = r.ReadU8(c.A2 + 42u);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V1 = r.ReadU16(c.At + 4576u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                r.WriteU8(c.A2 + 42u, (System.Byte)c.V0);
                r.WriteU8(c.A2 + 30u, (System.Byte)c.V0);
                goto L_8007EE2C;
            }
            r.WriteU16(c.A2 + 8u, (System.UInt16)c.V0);
            c.V0 = 152u;
            c.V0 = c.V0 - c.A0;
            r.WriteU16(c.A2 + 20u, (System.UInt16)c.V0);
            r.WriteU16(c.A2 + 44u, (System.UInt16)c.T1);
            r.WriteU16(c.A2 + 32u, (System.UInt16)c.T0);
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V0 = r.ReadU16(c.At + 4608u);
            c.V0 = c.V0 + 167u;
            r.WriteU16(c.A2 + 22u, (System.UInt16)c.V0);
            r.WriteU16(c.A2 + 10u, (System.UInt16)c.V0);
            c.V0 = r.ReadU8(c.A2 + 17u);
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V1 = r.ReadU16(c.At + 4624u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 167u;
            r.WriteU8(c.A2 + 17u, (System.Byte)c.V0);
            r.WriteU8(c.A2 + 5u, (System.Byte)c.V0);
            L_8007EE2C:
            r.WriteU16(c.A2 + 46u, (System.UInt16)c.V1);
            r.WriteU16(c.A2 + 34u, (System.UInt16)c.V1);
            c.A2 = r.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (c.A3 < 3u) ? 1u : 0u;
        } while (c.V0 != 0u);
        L_8007F4E0:
        c.V0 = r.ReadU16(c.S1 + 124u);
        c.V1 = 8u;
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S1 + 124u, (System.UInt16)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != c.V1) {
            goto L_8007EF90;
        }
        c.V0 = r.ReadU16(c.S1 + 44u);
        r.WriteU16(c.S1 + 124u, 0);
        c.V0 = c.V0 + 1u;
        L_8007F5C0:
        r.WriteU16(c.S1 + 44u, (System.UInt16)c.V0);
        goto L_8007EF90;
        L_8007EE64:
        c.V1 = r.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V1 = r.ReadU16(c.S1 + 126u);
        c.V0 = 128u;
        r.WriteU16(c.A2 + 50u, 0);
        c.V0 = c.V0 - c.V1;
        r.WriteU16(c.A2 + 8u, (System.UInt16)c.V0);
        // Counts +124 upward from the 0 left by the previous step. Counts up to 96 keep running,
        // and at 97 the entity is destroyed.
        c.V0 = r.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S1 + 124u, (System.UInt16)c.V0);
        c.V0 = r.ReadU16(c.S1 + 124u);
        c.V0 = (c.V0 < 97u) ? 1u : 0u;
        if (c.V0 != 0u) {
            goto L_8007EF90;
        }
        // Also reached from step 0 when the flag bit blocks setup. DestroyEntity_bo7 gets the
        // entity in A0, and then the epilogue runs.
        L_8007ECC9:
        c.A0 = c.S1;
        c.RA = 2149175032u;
        DestroyEntity_bo7(c, m);
        goto L_8007FB2C;
        L_8007EEB0:
        Interrupts.Poll(c, m);
        c.V0 = 26u;
        r.WriteU16(c.A2 + 26u, (System.UInt16)c.V0);
        c.V0 = 433u;
        r.WriteU16(c.A2 + 14u, (System.UInt16)c.V0);
        c.V0 = 16u;
        r.WriteU8(c.A2 + 48u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 24u, (System.Byte)c.V0);
        c.V0 = 80u;
        r.WriteU8(c.A2 + 25u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 13u, (System.Byte)c.V0);
        c.V0 = 96u;
        r.WriteU8(c.A2 + 36u, 0);
        r.WriteU8(c.A2 + 12u, 0);
        r.WriteU8(c.A2 + 49u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 37u, (System.Byte)c.V0);
        c.V1 = r.ReadU16(c.S1 + 130u);
        c.S0 = r.ReadU16(c.S1 + 2u);
        c.V1 = c.V1 & 7u;
        c.V1 = c.V1 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V0 = r.ReadU16(c.At + 4640u);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        r.WriteU16(c.A2 + 32u, (System.UInt16)c.A0);
        r.WriteU16(c.A2 + 8u, (System.UInt16)c.A0);
        r.WriteU16(c.A2 + 44u, (System.UInt16)c.V0);
        r.WriteU16(c.A2 + 20u, (System.UInt16)c.V0);
        c.S0 = r.ReadU16(c.S1 + 6u);
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = r.ReadU16(c.At + 4656u);
        c.V0 = 128u;
        r.WriteU8(c.A2 + 40u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 28u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 16u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 4u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 41u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 29u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 17u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 5u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 42u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 30u, (System.Byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        r.WriteU16(c.A2 + 22u, (System.UInt16)c.A0);
        r.WriteU16(c.A2 + 10u, (System.UInt16)c.A0);
        r.WriteU16(c.A2 + 46u, (System.UInt16)c.V1);
        r.WriteU16(c.A2 + 34u, (System.UInt16)c.V1);
        r.WriteU8(c.A2 + 18u, (System.Byte)c.V0);
        r.WriteU8(c.A2 + 6u, (System.Byte)c.V0);
        // The new square gets 128 in its byte groups, +38=127, an age of 0 at +19, and +50=55 so
        // the search skips it until it ages out.
        c.V0 = 127u;
        r.WriteU16(c.A2 + 38u, (System.UInt16)c.V0);
        c.V0 = 55u;
        r.WriteU8(c.A2 + 19u, 0);
        r.WriteU16(c.A2 + 50u, (System.UInt16)c.V0);
        goto L_8007F3C4;
        L_8007EF90:
        c.V0 = r.ReadU16(c.S1 + 44u);
        c.V0 = (c.V0 < 2u) ? 1u : 0u;
        if (c.V0 == 0u) goto L_8007F264;
        c.A1 = 2147745792u;
        c.A1 = r.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 2149175316u;
        BO7_BlinkItem(c, m);
        // Follows three links from the entity's record, so the search starts at the fourth record
        // in the chain.
        c.V0 = r.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = r.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        // A nonzero +128 is a cooldown that is decremented each pass. Only when it is zero does
        // the code check up to four records for +50 equal to 8.
        c.V0 = r.ReadU16(c.S1 + 128u);
        if (c.V0 != 0u) {
            c.A3 = 0u;
            goto L_8007F1DC;
        }
        c.A3 = 0u;
        c.V1 = 8u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU16(c.A2 + 50u);
            if (c.V0 == c.V1) {
                c.A3 = c.A3 + 1u;
                goto L_8007EEB0;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = r.ReadU32(c.A2);
            c.V0 = (c.A3 < 4u) ? 1u : 0u;
        } while (c.V0 != 0u);
        L_8007F3C4:
        c.V0 = r.ReadU16(c.S1 + 130u);
        c.V1 = 4u;
        r.WriteU16(c.S1 + 128u, (System.UInt16)c.V1);
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S1 + 130u, (System.UInt16)c.V0);
        goto L_8007F264;
        L_8007F1DC:
        c.V0 = r.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        r.WriteU16(c.S1 + 128u, (System.UInt16)c.V0);
        L_8007F264:
        c.V0 = r.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = r.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0u) {
            c.A3 = 8u;
        } else {
            c.A3 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU16(c.A2 + 50u);
                if (c.V0 != c.A3) {
                    c.V0 = r.ReadU8(c.A2 + 19u);
                    c.V0 = c.V0 & 3u;
                    // Ages with nonzero low two bits pull +22 and +46 in by 1, leaving the old
                    // values in +10 and +34. Otherwise +46/+34 drop by 2, +32 rises by 1 and +44
                    // drops by 1, with the old +32 and +44 copied to +8 and +20.
                    if (c.V0 != 0u) {
                        c.V1 = r.ReadU16(c.A2 + 22u);
                        c.A0 = r.ReadU16(c.A2 + 46u);
                        c.V0 = c.V1 - 1u;
                        r.WriteU16(c.A2 + 22u, (System.UInt16)c.V0);
                        c.V0 = c.A0 - 1u;
                        r.WriteU16(c.A2 + 10u, (System.UInt16)c.V1);
                        r.WriteU16(c.A2 + 46u, (System.UInt16)c.V0);
                        r.WriteU16(c.A2 + 34u, (System.UInt16)c.A0);
                    } else {
                        c.V0 = r.ReadU16(c.A2 + 46u);
                        c.V1 = r.ReadU16(c.A2 + 32u);
                        c.A0 = r.ReadU16(c.A2 + 44u);
                        c.V0 = c.V0 - 2u;
                        r.WriteU16(c.A2 + 46u, (System.UInt16)c.V0);
                        r.WriteU16(c.A2 + 34u, (System.UInt16)c.V0);
                        c.V0 = c.V1 + 1u;
                        r.WriteU16(c.A2 + 32u, (System.UInt16)c.V0);
                        c.V0 = c.A0 - 1u;
                        r.WriteU16(c.A2 + 8u, (System.UInt16)c.V1);
                        r.WriteU16(c.A2 + 44u, (System.UInt16)c.V0);
                        r.WriteU16(c.A2 + 20u, (System.UInt16)c.A0);
                    }
                    c.V1 = r.ReadU8(c.A2 + 40u);
                    c.A0 = r.ReadU8(c.A2 + 41u);
                    c.V0 = r.ReadU8(c.A2 + 19u);
                    // Lowers each of the three byte groups by 6 and increments the age at +19.
                    // When the age reaches 17, +50 goes back to 8 and the record can be reused. A
                    // group starting at 128 ends at 128 - 102 = 26.
                    c.V1 = c.V1 - 6u;
                    c.V0 = c.V0 + 1u;
                    r.WriteU8(c.A2 + 19u, (System.Byte)c.V0);
                    c.V0 = r.ReadU8(c.A2 + 42u);
                    c.A1 = r.ReadU8(c.A2 + 19u);
                    c.A0 = c.A0 - 6u;
                    r.WriteU8(c.A2 + 40u, (System.Byte)c.V1);
                    r.WriteU8(c.A2 + 28u, (System.Byte)c.V1);
                    r.WriteU8(c.A2 + 16u, (System.Byte)c.V1);
                    r.WriteU8(c.A2 + 4u, (System.Byte)c.V1);
                    r.WriteU8(c.A2 + 41u, (System.Byte)c.A0);
                    r.WriteU8(c.A2 + 29u, (System.Byte)c.A0);
                    r.WriteU8(c.A2 + 17u, (System.Byte)c.A0);
                    r.WriteU8(c.A2 + 5u, (System.Byte)c.A0);
                    c.V0 = c.V0 - 6u;
                    c.A1 = (c.A1 < 17u) ? 1u : 0u;
                    r.WriteU8(c.A2 + 42u, (System.Byte)c.V0);
                    r.WriteU8(c.A2 + 30u, (System.Byte)c.V0);
                    r.WriteU8(c.A2 + 18u, (System.Byte)c.V0);
                    if (c.A1 != 0u) {
                        r.WriteU8(c.A2 + 6u, (System.Byte)c.V0);
                    } else {
                        r.WriteU8(c.A2 + 6u, (System.Byte)c.V0);
                        r.WriteU16(c.A2 + 50u, (System.UInt16)c.A3);
                    }
                }
                c.A2 = r.ReadU32(c.A2);
            } while (c.A2 != 0u);
        }
        L_8007FB2C:
        c.RA = r.ReadU32(c.SP + 72u);
        c.S5 = r.ReadU32(c.SP + 68u);
        c.S4 = r.ReadU32(c.SP + 64u);
        c.S3 = r.ReadU32(c.SP + 60u);
        c.S2 = r.ReadU32(c.SP + 56u);
        c.S1 = r.ReadU32(c.SP + 52u);
        c.S0 = r.ReadU32(c.SP + 48u);
        c.SP = c.SP + 80u;
        return;
        L_8007F0A8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1012u;
        c.RA = 2149176176u;
        BO7_InitializeEntity(c, m);
        c.V1 = 65536u;
        c.V0 = r.ReadU32(c.S0 + 52u);
        c.A0 = r.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728u;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0u) {
            r.WriteU32(c.S0 + 52u, (System.UInt32)c.V0);
        } else {
            r.WriteU32(c.S0 + 52u, (System.UInt32)c.V0);
            c.V0 = 96u;
            r.WriteU16(c.S0 + 48u, (System.UInt16)c.V0);
        }
        // Requests a record index from the same function pointer, this time with A1=3. A result of
        // -1 sets the step to 0 and leaves.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = r.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149176240u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (System.UInt32)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            r.WriteU16(c.S0 + 44u, 0);
            goto L_8007F31C;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        // Stores the record index at +100, sets bit 0x800000 in +52, and marks every record in the
        // chain with +50=8.
        c.V0 = r.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        r.WriteU32(c.S0 + 100u, (System.UInt32)c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0u) {
            r.WriteU32(c.S0 + 52u, (System.UInt32)c.V0);
        } else {
            r.WriteU32(c.S0 + 52u, (System.UInt32)c.V0);
            c.V0 = 8u;
            do {
                Interrupts.Poll(c, m);
                r.WriteU16(c.A1 + 50u, (System.UInt16)c.V0);
                c.A1 = r.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // Here +124 is a word pointer into a byte stream. Its first byte becomes the width at
        // +128, its second the height at +130, and the pointer moves past both.
        c.A0 = r.ReadU32(c.S0 + 124u);
        c.V0 = r.ReadU8(c.A0);
        r.WriteU16(c.S0 + 128u, (System.UInt16)c.V0);
        c.V0 = r.ReadU32(c.S0 + 124u);
        c.V1 = r.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        r.WriteU32(c.S0 + 124u, (System.UInt32)c.V0);
        r.WriteU16(c.S0 + 130u, (System.UInt16)c.V1);
        goto L_8007F31C;
        L_8007EFA0:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        r.WriteU16(c.SP + 34u, (System.UInt16)c.V0);
        c.V0 = 64u;
        r.WriteU16(c.SP + 32u, 0);
        r.WriteU16(c.SP + 36u, (System.UInt16)c.V0);
        c.V0 = r.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        r.WriteU16(c.SP + 38u, (System.UInt16)c.V0);
        c.RA = 2149176436u;
        SoTN_main.ClearImage(c, r);
        c.V1 = r.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        // Walks the chain to null. The first record gets position +2 - width/2 and +6 - height/2,
        // size bytes from +128/+130, +14=417, +38=509 and +50=8.
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0u) {
            c.A2 = 0u;
        } else {
            c.A2 = 0u;
            c.A0 = 128u;
            do {
                Interrupts.Poll(c, m);
                if (c.A2 != 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    r.WriteU8(c.A1 + 7u, (System.Byte)c.V0);
                    c.V0 = 16u;
                    r.WriteU16(c.A1 + 26u, (System.UInt16)c.V0);
                    c.V0 = r.ReadU16(c.S0 + 128u);
                    c.V1 = r.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    r.WriteU16(c.A1 + 8u, (System.UInt16)c.V1);
                    c.V0 = r.ReadU16(c.S0 + 130u);
                    c.V1 = r.ReadU16(c.S0 + 6u);
                    r.WriteU8(c.A1 + 12u, 0);
                    r.WriteU8(c.A1 + 13u, (System.Byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    r.WriteU16(c.A1 + 10u, (System.UInt16)c.V1);
                    c.V0 = r.ReadU8(c.S0 + 128u);
                    r.WriteU8(c.A1 + 24u, (System.Byte)c.V0);
                    c.V1 = r.ReadU8(c.S0 + 130u);
                    c.V0 = 417u;
                    r.WriteU16(c.A1 + 14u, (System.UInt16)c.V0);
                    c.V0 = 509u;
                    r.WriteU16(c.A1 + 38u, (System.UInt16)c.V0);
                    c.V0 = 8u;
                    r.WriteU16(c.A1 + 50u, (System.UInt16)c.V0);
                    r.WriteU8(c.A1 + 25u, (System.Byte)c.V1);
                    goto L_8007F068;
                }
                r.WriteU8(c.A1 + 7u, (System.Byte)c.V0);
                // The other records get a frame 4 units outside that box. With +2=100 and width
                // 40, the x edges are 76 and 124. Record 1 fills the top edge and its +6-group
                // bytes, other records the bottom edge and their +5-group bytes, and each sets
                // +38=508 and +50=17.
                c.V1 = r.ReadU16(c.S0 + 128u);
                c.V0 = r.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                r.WriteU16(c.A1 + 32u, (System.UInt16)c.V0);
                r.WriteU16(c.A1 + 8u, (System.UInt16)c.V0);
                c.V1 = r.ReadU16(c.S0 + 128u);
                c.V0 = r.ReadU16(c.S0 + 2u);
                r.WriteU8(c.A1 + 40u, 0);
                r.WriteU8(c.A1 + 28u, 0);
                r.WriteU8(c.A1 + 16u, 0);
                r.WriteU8(c.A1 + 4u, 0);
                r.WriteU8(c.A1 + 41u, 0);
                r.WriteU8(c.A1 + 29u, 0);
                r.WriteU8(c.A1 + 17u, 0);
                r.WriteU8(c.A1 + 5u, 0);
                r.WriteU8(c.A1 + 42u, 0);
                r.WriteU8(c.A1 + 30u, 0);
                r.WriteU8(c.A1 + 18u, 0);
                r.WriteU8(c.A1 + 6u, 0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                r.WriteU16(c.A1 + 44u, (System.UInt16)c.V0);
                r.WriteU16(c.A1 + 20u, (System.UInt16)c.V0);
                c.V0 = 1u;
                if (c.A2 == c.V0) {
                    c.V1 = r.ReadU16(c.S0 + 130u);
                    c.V0 = r.ReadU16(c.S0 + 6u);
                    r.WriteU8(c.A1 + 42u, (System.Byte)c.A0);
                    r.WriteU8(c.A1 + 30u, (System.Byte)c.A0);
                    r.WriteU8(c.A1 + 18u, (System.Byte)c.A0);
                    r.WriteU8(c.A1 + 6u, (System.Byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                } else {
                    c.V1 = r.ReadU16(c.S0 + 130u);
                    c.V0 = r.ReadU16(c.S0 + 6u);
                    r.WriteU8(c.A1 + 41u, (System.Byte)c.A0);
                    r.WriteU8(c.A1 + 29u, (System.Byte)c.A0);
                    r.WriteU8(c.A1 + 17u, (System.Byte)c.A0);
                    r.WriteU8(c.A1 + 5u, (System.Byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                r.WriteU16(c.A1 + 46u, (System.UInt16)c.V0);
                r.WriteU16(c.A1 + 34u, (System.UInt16)c.V0);
                r.WriteU16(c.A1 + 22u, (System.UInt16)c.V0);
                r.WriteU16(c.A1 + 10u, (System.UInt16)c.V0);
                c.V0 = 508u;
                r.WriteU16(c.A1 + 38u, (System.UInt16)c.V0);
                c.V0 = 17u;
                r.WriteU16(c.A1 + 50u, (System.UInt16)c.V0);
                L_8007F068:
                c.A1 = r.ReadU32(c.A1);
                if (c.A1 == 0u) break;
                c.A2 = c.A2 + 1u;
            } while (true);
            c.A2 = c.A2 + 1u;
        }
        // Advances the step through the shared store at L_8007F5EC.
        c.V0 = r.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto L_8007F5EC;
        L_8007F07C:
        c.V0 = r.ReadU16(c.S0 + 128u);
        c.V1 = r.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        long n = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)n;
        c.HI = (uint)(n >> 32);
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 4124u;
        c.S1 = c.S2;
        c.A0 = r.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0) {
            r.WriteU16(c.SP + 40u, 0);
        } else {
            r.WriteU16(c.SP + 40u, 0);
            do {
                Interrupts.Poll(c, m);
                r.WriteU8(c.S1, 0);
                c.V0 = r.ReadU16(c.S0 + 128u);
                c.V1 = r.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long q = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)q;
                c.HI = (uint)(q >> 32);
                c.A2 = c.A2 + 1u;
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + 1u;
            } while (true);
            c.S1 = c.S1 + 1u;
            c.S1 = c.S2;
        }
        // A zero byte ends the text. A byte of 1 moves output to S2 + width*8 (not added to the
        // current position), resets SP+40 and skips the byte. Any other byte is drawn with
        // BO7_BlitChar at half the width.
        c.S3 = 1u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU8(c.A0);
            if (c.V0 == 0u) {
                c.A1 = 0u;
                break;
            }
            c.A1 = 0u;
            if (c.V0 != c.S3) {
                c.A1 = c.SP + 40u;
            } else {
                c.A1 = c.SP + 40u;
                c.V0 = r.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                r.WriteU16(c.SP + 40u, 0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = r.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149177024u;
            BO7_BlitChar(c, m);
            c.A0 = c.V0;
        } while (true);
        // LoadTPage receives the buffer and stack words 384, width and height, with A1–A3 all
        // zero.
        c.A0 = c.S2;
        c.V0 = 384u;
        r.WriteU32(c.SP + 16u, c.V0);
        c.V0 = r.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        r.WriteU32(c.SP + 20u, (System.UInt32)c.V0);
        c.V0 = r.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        r.WriteU32(c.SP + 24u, (System.UInt32)c.V0);
        c.RA = 2149177072u;
        SoTN_main.LoadTPage(c, m);
        goto L_8007F2E8;
        L_8007F130:
        c.V0 = r.ReadU16(c.S0 + 134u);
        c.V1 = r.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S0 + 134u, (System.UInt16)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        c.A1 = r.ReadU32(c.At + 28652u);
        if (c.A1 == 0u) {
            c.A2 = 0u;
            goto L_8007F294;
        }
        c.A2 = 0u;
        do {
            Interrupts.Poll(c, m);
            // The first record sets +46/+34 to +10 plus d and lowers bytes +18/+6 by 16. Later
            // records set +22/+10 to +34 minus d and lower bytes +41/+29 by 16.
            if (c.A2 == 0u) {
                c.V0 = r.ReadU16(c.S0 + 130u);
                c.V1 = r.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 8u;
                long rr = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)rr;
                c.HI = (uint)(rr >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V1 = r.ReadU16(c.A1 + 10u);
                c.A0 = r.ReadU8(c.A1 + 18u);
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 - 16u;
                r.WriteU16(c.A1 + 46u, (System.UInt16)c.V1);
                r.WriteU16(c.A1 + 34u, (System.UInt16)c.V1);
                r.WriteU8(c.A1 + 18u, (System.Byte)c.A0);
                r.WriteU8(c.A1 + 6u, (System.Byte)c.A0);
                goto L_8007F28C;
            }
            c.V0 = r.ReadU16(c.S0 + 130u);
            c.V1 = r.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 8u;
            long s = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)s;
            c.HI = (uint)(s >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = r.ReadU16(c.A1 + 34u);
            c.A0 = r.ReadU8(c.A1 + 41u);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 16u;
            r.WriteU16(c.A1 + 22u, (System.UInt16)c.V1);
            r.WriteU16(c.A1 + 10u, (System.UInt16)c.V1);
            r.WriteU8(c.A1 + 41u, (System.Byte)c.A0);
            r.WriteU8(c.A1 + 29u, (System.Byte)c.A0);
            L_8007F28C:
            c.A1 = r.ReadU32(c.A1);
            if (c.A1 == 0u) break;
            c.A2 = c.A2 + 1u;
        } while (true);
        c.A2 = c.A2 + 1u;
        L_8007F294:
        c.V1 = r.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        if (c.V1 != c.V0) {
            goto L_8007F31C;
        }
        L_8007F2E8:
        c.V0 = r.ReadU16(c.S0 + 44u);
        r.WriteU16(c.S0 + 134u, 0);
        c.V0 = c.V0 + 1u;
        L_8007F5EC:
        r.WriteU16(c.S0 + 44u, (System.UInt16)c.V0);
        goto L_8007F31C;
        L_8007F15C:
        c.V1 = r.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        r.WriteU16(c.At + 28702u, 0);
        c.V0 = r.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S0 + 134u, (System.UInt16)c.V0);
        c.V1 = r.ReadU16(c.S0 + 134u);
        c.V0 = r.ReadU16(c.S0 + 48u);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.A0 = c.S0;
            c.RA = 2149177428u;
            DestroyEntity_bo7(c, m);
        }
        L_8007F31C:
        c.RA = r.ReadU32(c.SP + 72u);
        c.S3 = r.ReadU32(c.SP + 68u);
        c.S2 = r.ReadU32(c.SP + 64u);
        c.S1 = r.ReadU32(c.SP + 60u);
        c.S0 = r.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
        return;
    }
}
