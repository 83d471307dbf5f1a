/*
 * Runs one update of the entity that A0 points to. It saves the callee-saved registers. If flag
 * bit 0x100 of the word at +52 is set, it first requests step 8. It then branches on the step
 * halfword at +44 (0, 1, 2, 3, 4, 5, 8 or 0xFF), with a sub-step at +46 inside most steps. Step 0
 * claims a 52-byte record and creates fifteen children in the 188-byte slots right after the
 * parent. Later steps test distance results, steer with rcos, rsin and ratan2, and set the
 * children's step halfwords. Unless bit 0x100 is set, every call then places the children by the
 * mode halfword at +132 and may create one more entity. All state lives in the parent and child
 * records and a few fixed addresses, so each step relies on fields that earlier steps left behind.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Gte;

#pragma warning disable CS0162 // Unreachable code
namespace Recompiled {
public static partial class SoTN_no2 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySpectralSword_no2(CpuContext c, IMemory m) {
        // Memory is used through PSMemory for typed 8, 16 and 32-bit access; if m is not a
        // PSMemory, the cast throws.
        var p = (PSMemory)m;
        // Reserves a 56-byte frame and stores RA and S0–S7 in it; fn_END reloads them from the
        // same slots and raises SP by 56 again.
        c.SP = c.SP - 56;
        p.WriteU32(c.SP + 24u, c.S2);
        // S2 keeps the entity pointer for the whole call, and every bare +offset in these comments
        // is relative to it.
        c.S2 = c.A0;
        p.WriteU32(c.SP + 48u, c.RA);
        p.WriteU32(c.SP + 44u, c.S7);
        p.WriteU32(c.SP + 40u, c.S6);
        p.WriteU32(c.SP + 36u, c.S5);
        p.WriteU32(c.SP + 32u, c.S4);
        p.WriteU32(c.SP + 28u, c.S3);
        p.WriteU32(c.SP + 20u, c.S1);
        p.WriteU32(c.SP + 16u, c.S0);
        // Bit 0x100 of the flag word is the bit tested for each child at child+52 and again at
        // l22. SetStep_no2(8) runs before +44 is read below, so the dispatch sees whatever that
        // call stored.
        c.V0 = p.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = p.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 < 8u ? 1u : 0;
            if (c.V0 != 0) {
                c.A0 = 8u;
                c.RA = 0x801CDE50;
                SetStep_no2(c, m);
            }
        }
        // Branch tree on the step at +44. 0 goes to l0, 1 to l1, 2 to l2, and 3 goes straight to
        // SetStep_no2(4) after the block. 4 goes to l4 with V0 = 1, 5 to l8, 8 to l20 and 0xFF to
        // l21. Any other value, such as 6 or 7, only runs the shared tail at l22.
        c.V1 = p.ReadU16(c.S2 + 44u);
        c.V0 = 3;
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 4 ? 1u : 0;
        } else {
            c.V0 = c.V1 < 4 ? 1u : 0;
            if (c.V0 == 0) {
                c.A0 = 1;
            } else {
                c.A0 = 1;
                if (c.V1 == c.A0) {
                    c.V0 = c.V1 < 2 ? 1u : 0;
                    goto l1;
                }
                c.V0 = c.V1 < 2 ? 1u : 0;
                if (c.V0 == 0) {
                    goto l2;
                }
                if (c.V1 != 0) {
                    goto l22;
                }
                goto l0;
            }
            c.V0 = 5;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 5 ? 1u : 0;
                goto l8;
            }
            c.V0 = c.V1 < 5 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 1;
                goto l4;
            }
            c.V0 = 1;
            c.V0 = 8;
            if (c.V1 == c.V0) {
                c.V0 = 0xFF;
                goto l20;
            }
            c.V0 = 0xFF;
            if (c.V1 != c.V0) {
                goto l22;
            }
            goto l21;
            l0:
            c.A0 = 0x80180000;
            c.A0 += 2416;
            c.RA = 0x801CDEC8;
            InitializeEntity_no2(c, m);
            c.A0 = 1;
            c.V0 = 1;
            p.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.V0 = 48;
            p.WriteU8(c.S2 + 24u, (byte)c.V0);
            c.V0 = 4;
            p.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 176;
            p.WriteU16(c.S2 + 16u, (ushort)0);
            p.WriteU16(c.S2 + 36u, (ushort)c.V0);
            // Calls the function pointer stored at 0x80040000-14408 with A0 = A1 = 1 and
            // sign-extends its 16-bit result. A result of -1 destroys this entity and jumps to
            // fn_END, which skips the layout tail.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 0x801CDF04;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S2;
                c.RA = 0x801CDF20;
                DestroyEntity_no2(c, m);
                goto fn_END;
            }
            // Multiplies the index by 52 with shifts and adds: 2i, 3i, 12i, 13i, 52i. Index 3
            // gives 156, so A0 becomes 0x80080000+28652+156. The index is kept at +100 and the
            // record address at +124, where step 4 stores its target point.
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A0 = c.V0 + c.V1;
            // Loop state: S0 walks the child slots from S2+188, S1 numbers them 1 to 15, S3 points
            // at each child's +36, and S4 holds the 1408 written to each child's +6.
            c.S0 = c.S2 + 188;
            c.S1 = 1;
            c.S4 = 1408;
            c.S3 = c.S2 + 224;
            // Sets bit 0x800000 in the flag word, then fills record bytes +4..+6, +12 and +13 and
            // halfwords +38 and +50.
            c.V0 = p.ReadU32(c.S2 + 52u);
            c.V1 = 0x800000;
            p.WriteU32(c.S2 + 100u, c.A1);
            p.WriteU32(c.S2 + 124u, c.A0);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 2;
            p.WriteU8(c.A0 + 13u, (byte)c.V0);
            p.WriteU8(c.A0 + 12u, (byte)c.V0);
            c.V0 = 192;
            p.WriteU8(c.A0 + 6u, (byte)c.V0);
            p.WriteU8(c.A0 + 5u, (byte)c.V0);
            p.WriteU8(c.A0 + 4u, (byte)c.V0);
            c.V0 = 192;
            p.WriteU16(c.A0 + 38u, (ushort)c.V0);
            c.V0 = 10;
            p.WriteU16(c.A0 + 50u, (ushort)c.V0);
            fn_01F0:
            Interrupts.Poll(c, m);
            c.A0 = 64;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801CDFA8;
            // CreateEntityFromEntity_no2 gets A0 = 64, the parent and the slot. Afterwards
            // child+48 gets its number, child+6 (S3-30) gets 1408, and child+36 copies the
            // parent's +36. The loop stops once S1 reaches 16, which gives exactly 15 children.
            CreateEntityFromEntity_no2(c, m);
            p.WriteU16(c.S3 + 12u, (ushort)c.S1);
            c.S1 += 1;
            p.WriteU16(c.S3 - 30, (ushort)c.S4);
            c.V0 = p.ReadU16(c.S2 + 36u);
            c.S0 += 188;
            p.WriteU16(c.S3, (ushort)c.V0);
            c.V0 = c.S1 < 16 ? 1u : 0;
            if (c.V0 != 0) {
                c.S3 += 188;
                goto fn_01F0;
            }
            c.S3 += 188;
            // Moves to step 1, sets +130 to 15 and sets mode +132 to 0. +130 is the divisor the
            // layout tail uses.
            c.V0 = 1;
            p.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V0 = 15;
            p.WriteU16(c.S2 + 132u, (ushort)0);
            p.WriteU16(c.S2 + 130u, (ushort)c.V0);
            goto l22;
            l1:
            c.RA = 0x801CDFEC;
            GetDistanceToPlayerX_no2(c, m);
            c.V0 = (int)c.V0 < 64 ? 1u : 0;
            if (c.V0 == 0) {
                goto l22;
            }
            c.RA = 0x801CE000;
            GetDistanceToPlayerY_no2(c, m);
            c.V0 = (int)c.V0 < 96 ? 1u : 0;
            if (c.V0 == 0) {
                goto l22;
            }
            c.A0 = 2;
            c.RA = 0x801CE014;
            SetStep_no2(c, m);
            goto l22;
            l2:
            c.V0 = p.ReadU16(c.S2 + 46u);
            if (c.V0 == 0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                if (c.V0 != c.A0) {
                    goto l22;
                }
                goto l3;
            }
            // Setup puts 256 in the countdown at +128 and 1 in mode +132. Each of the 15 children
            // gets child+6 = 288 (V1-38) and child+44 = 2, with V1 pointing at child+44 and
            // stepping by 188.
            c.A1 = 288;
            c.A0 = 2;
            c.V1 = c.S2 + 232;
            c.V0 = 256;
            p.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = 1;
            p.WriteU16(c.S2 + 132u, (ushort)c.V0);
            fn_05C8:
            Interrupts.Poll(c, m);
            c.S1 += 1;
            p.WriteU16(c.V1 - 38, (ushort)c.A1);
            p.WriteU16(c.V1, (ushort)c.A0);
            c.V0 = c.S1 < 15 ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 += 188;
                goto fn_05C8;
            }
            c.V1 += 188;
            c.V0 = p.ReadU16(c.S2 + 46u);
            c.V0 += 1;
            p.WriteU16(c.S2 + 46u, (ushort)c.V0);
            l3:
            c.V0 = p.ReadU16(c.S2 + 128u);
            c.V0 -= 1;
            p.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto l22;
            }
        }
        // Reached by step 3 directly and by step 2 when its countdown ends.
        c.A0 = 4;
        c.RA = 0x801CE0A4;
        SetStep_no2(c, m);
        goto l22;
        l4:
        c.V1 = p.ReadU16(c.S2 + 46u);
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1u : 0;
        } else {
            c.V0 = c.V1 < 2 ? 1u : 0;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.S1 = 0;
                    goto l5;
                }
                c.S1 = 0;
                goto l7;
            }
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto l7;
            }
            goto l6;
            l5:
            c.A0 = 2;
            c.V1 = c.S2 + 232;
            c.V0 = 512;
            p.WriteU16(c.S2 + 148u, (ushort)c.V0);
            c.V0 = 3;
            p.WriteU16(c.S2 + 132u, (ushort)c.V0);
            fn_0774:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.V1 + 8u);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.S1 += 1;
            } else {
                c.S1 += 1;
                p.WriteU16(c.V1, (ushort)c.A0);
            }
            c.V0 = c.S1 < 15 ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 += 188;
                goto fn_0774;
            }
            c.V1 += 188;
            c.V0 = p.ReadU16(c.S2 + 46u);
            c.V0 += 1;
            p.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        c.RA = 0x801CE13C;
        // The angle is the value from 0x801B8714 times 8. rcos and rsin results times 96, shifted
        // right 12, give the offsets. With 4096 as 1.0, angle 0 gives 96 on X and 0 on Y.
        Dispatcher.Call(c, m, 0x801B8714);
        c.S5 = c.V0 << 3;
        c.A0 = c.S5;
        c.RA = 0x801CE148;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 5;
        c.S0 = (uint)((int)c.V1 >> 12);
        c.A0 = c.S5;
        c.RA = 0x801CE160;
        SoTN_main.rsin(c, m);
        // The target goes into the record at +124. Halfword +8 is the halfword at 0x80070000+13274
        // plus the X offset, and +10 is the halfword at 0x80070000+13278 minus the Y offset.
        c.V1 = 0x80070000;
        c.V1 = p.ReadU16(c.V1 + 13274);
        c.A0 = p.ReadU32(c.S2 + 124u);
        c.V1 += c.S0;
        p.WriteU16(c.A0 + 8u, (ushort)c.V1);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 5;
        c.V1 = 0 - c.V1;
        c.V0 = 0x80070000;
        c.V0 = p.ReadU16(c.V0 + 13278);
        c.S3 = (uint)((int)c.V1 >> 12);
        c.V0 += c.S3;
        p.WriteU16(c.A0 + 10u, (ushort)c.V0);
        // Arms a 128-call retarget timer at +128 and moves the sub-step to 2.
        c.V0 = p.ReadU16(c.S2 + 46u);
        c.V1 = 128;
        p.WriteU16(c.S2 + 128u, (ushort)c.V1);
        c.V0 += 1;
        p.WriteU16(c.S2 + 46u, (ushort)c.V0);
        l6:
        c.V0 = p.ReadU16(c.S2 + 128u);
        c.V0 -= 1;
        p.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            p.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        c.A0 = p.ReadU32(c.S2 + 124u);
        c.V1 = (uint)(short)p.ReadU16(c.S2 + 2u);
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 6u);
        c.A1 = (uint)(short)p.ReadU16(c.A0 + 8u);
        c.A0 = (uint)(short)p.ReadU16(c.A0 + 10u);
        c.S0 = c.A1 - c.V1;
        c.S3 = c.A0 - c.V0;
        if ((int)c.S0 < 0) {
            c.S0 = 0u - c.S0;
        }
        if ((int)c.S3 < 0) {
            c.S3 = 0u - c.S3;
        }
        c.V0 = (int)c.S0 < 8 ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = (int)c.S3 < 8 ? 1u : 0;
        } else {
            c.V0 = (int)c.S3 < 8 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                p.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
        }
        // The 512 timeout at +148 counts down on every call with sub-step 0, 1 or 2. At zero
        // SetStep_no2(5) is called, but the steering below still runs in this call.
        c.V0 = p.ReadU16(c.S2 + 148u);
        c.V0 -= 1;
        p.WriteU16(c.S2 + 148u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
            c.A0 = 5;
            c.RA = 0x801CE23C;
            SetStep_no2(c, m);
        }
        l7:
        c.RA = 0x801CE244;
        MoveEntity_no2(c, m);
        c.A0 = p.ReadU32(c.S2 + 124u);
        c.V1 = (uint)(short)p.ReadU16(c.A0 + 8u);
        c.V0 = (uint)(short)p.ReadU16(c.A0 + 10u);
        c.A0 = (uint)(short)p.ReadU16(c.S2 + 6u);
        c.A1 = (uint)(short)p.ReadU16(c.S2 + 2u);
        // ratan2 takes dy, then dx, toward the record target. The call at 0x801BC70C gets 32, the
        // previous heading at +144 and this angle. Its result becomes the new heading at +144, and
        // its cos and sin shifted left 4 become the new +8 and +12.
        c.A0 = c.V0 - c.A0;
        c.A1 = c.V1 - c.A1;
        c.RA = 0x801CE268;
        SoTN_main.ratan2(c, m);
        c.A0 = 32;
        c.A1 = (uint)(short)p.ReadU16(c.S2 + 144u);
        c.A2 = c.V0;
        c.RA = 0x801CE278;
        Dispatcher.Call(c, m, 0x801BC70C);
        c.S5 = c.V0;
        c.A0 = c.S5;
        c.RA = 0x801CE284;
        SoTN_main.rcos(c, m);
        c.A0 = c.S5;
        c.V0 = c.V0 << 4;
        p.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 0x801CE294;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 4;
        p.WriteU32(c.S2 + 12u, c.V0);
        p.WriteU16(c.S2 + 144u, (ushort)c.S5);
        goto l22;
        l8:
        c.V1 = p.ReadU16(c.S2 + 46u);
        c.V0 = c.V1 < 5u ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At + 13428);
            switch (c.V0) {
                case 0x801CE2D0: goto l9;
                case 0x801CE320: goto l10;
                case 0x801CE35C: goto l11;
                case 0x801CE3AC: goto l12;
                case 0x801CE488: goto l17;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            l9:
            c.S1 = 0;
            c.A0 = 2;
            c.V1 = c.S2 + 232;
            c.V0 = 2;
            p.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V0 = 256;
            p.WriteU16(c.S2 + 128u, (ushort)c.V0);
            fn_08D0:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.V1 + 8u);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.S1 += 1;
            } else {
                c.S1 += 1;
                p.WriteU16(c.V1, (ushort)c.A0);
            }
            c.V0 = c.S1 < 15 ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 += 188;
                goto fn_08D0;
            }
            c.V1 += 188;
            c.V0 = p.ReadU16(c.S2 + 46u);
            c.V0 += 1;
            p.WriteU16(c.S2 + 46u, (ushort)c.V0);
            l10:
            c.V0 = p.ReadU16(c.S2 + 128u);
            c.V0 -= 1;
            p.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto l19;
            }
            c.RA = 0x801CE344;
            GetDistanceToPlayerX_no2(c, m);
            c.V0 = (int)c.V0 < 64 ? 1u : 0;
            if (c.V0 == 0) {
                goto l18;
            }
            c.V0 = p.ReadU16(c.S2 + 46u);
            c.V0 += 1;
            goto l16;
            l11:
            c.S1 = 0;
            c.A0 = 1;
            c.V1 = c.S2 + 232;
            fn_0920:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.V1 + 8u);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.S1 += 1;
            } else {
                c.S1 += 1;
                p.WriteU16(c.V1, (ushort)c.A0);
            }
            c.V0 = c.S1 < 15 ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 += 188;
                goto fn_0920;
            }
            c.V1 += 188;
            c.V1 = p.ReadU16(c.S2 + 46u);
            c.V0 = 1;
            p.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V0 = 32;
            p.WriteU16(c.S2 + 148u, (ushort)c.V0);
            p.WriteU8(c.S2 + 150u, (byte)0);
            c.V1 = c.V1 + 1;
            p.WriteU16(c.S2 + 46u, (ushort)c.V1);
            l12:
            c.V0 = p.ReadU16(c.S2 + 148u);
            c.V0 -= 1;
            p.WriteU16(c.S2 + 148u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto l19;
            }
            c.V0 = p.ReadU8(c.S2 + 150u);
            c.V0 += 1;
            p.WriteU8(c.S2 + 150u, (byte)c.V0);
            c.V1 = p.ReadU8(c.S2 + 150u);
            c.V0 = 32;
            p.WriteU16(c.S2 + 148u, (ushort)c.V0);
            goto l14;
            l13:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                goto l15;
            }
            c.V0 = p.ReadU8(c.S2 + 150u);
            c.V0 += 1;
            p.WriteU8(c.S2 + 150u, (byte)c.V0);
            c.V1 = p.ReadU8(c.S2 + 150u);
            l14:
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 4;
            c.V0 -= c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = c.V1 < 16u ? 1u : 0;
            if (c.V1 != 0) {
                c.S0 = c.S2 + c.V0;
                goto l13;
            }
            c.S0 = c.S2 + c.V0;
            c.S0 = 0;
            l15:
            if (c.S0 == 0) {
                c.V1 = 64;
            } else {
                c.V1 = 64;
                c.V0 = p.ReadU8(c.S2 + 150u);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 = c.V1 << 4;
                c.V1 -= c.V0;
                c.V1 = c.V1 << 2;
                c.S0 = c.S2 + c.V1;
                c.V0 = p.ReadU8(c.S0 + 150u);
                c.V0 = c.V0 | 1;
                p.WriteU8(c.S0 + 150u, (byte)c.V0);
                goto l19;
            }
            c.V0 = p.ReadU16(c.S2 + 46u);
            p.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 += 1;
            l16:
            p.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto l19;
            l17:
            c.V0 = p.ReadU16(c.S2 + 128u);
            c.V0 -= 1;
            p.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto l19;
            }
            l18:
            c.A0 = 4;
            c.RA = 0x801CE4AC;
            SetStep_no2(c, m);
        }
        l19:
        c.S0 = 128;
        c.RA = 0x801CE4B4;
        MoveEntity_no2(c, m);
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 2u);
        c.S0 = c.S0 - c.V0;
        // Each square is formed in 64 bits, but only the low 32 bits (LO) go into the sum.
        long l35mul = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = (uint)l35mul;
        c.HI = (uint)(l35mul >> 32);
        c.V1 = (uint)(short)p.ReadU16(c.S2 + 6u);
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13278);
        c.A1 = c.LO;
        c.S3 = c.V0 - 96;
        c.S3 = c.S3 - c.V1;
        long l36mul = (long)(int)c.S3 * (long)(int)c.S3;
        c.LO = (uint)l36mul;
        c.HI = (uint)(l36mul >> 32);
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 0x801CE4EC;
        SoTN_main.SquareRoot0(c, m);
        c.V1 = c.V0 >> 31;
        c.V1 += c.V0;
        c.S1 = (uint)((int)c.V1 >> 1);
        c.V0 = (uint)((int)c.S1 < 49 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.S3;
        } else {
            c.A0 = c.S3;
            c.S1 = 48;
        }
        c.A1 = c.S0;
        c.RA = 0x801CE510;
        SoTN_main.ratan2(c, m);
        c.S5 = c.V0;
        c.A0 = c.S5;
        c.RA = 0x801CE51C;
        SoTN_main.rcos(c, m);
        // +8 and +12 become the speed times rcos and rsin of the heading from ratan2(dy, dx).
        long muls = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)muls;
        c.HI = (uint)(muls >> 32);
        c.A0 = c.S5;
        c.V0 = c.LO;
        p.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 0x801CE530;
        SoTN_main.rsin(c, m);
        long mul0 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)mul0;
        c.HI = (uint)(mul0 >> 32);
        c.V0 = c.LO;
        p.WriteU32(c.S2 + 12u, c.V0);
        goto l22;
        l20:
        c.V1 = p.ReadU16(c.S2 + 46u);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1u : 0;
        } else {
            c.V0 = c.V1 < 2 ? 1u : 0;
            if (c.V0 == 0) {
                goto l22;
            }
            if (c.V1 != 0) {
                c.S1 = 0;
                goto l22;
            }
            c.S1 = 0;
            p.WriteU16(c.S2 + 60u, (ushort)0);
            c.V1 = c.S2 + 240;
            fn_0BA4:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.V1 + 0u);
            c.S1 += 1;
            c.V0 = c.V0 | 256;
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = c.S1 < 15 ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 += 188;
                goto fn_0BA4;
            }
            c.V1 += 188;
            c.V0 = p.ReadU8(c.S2 + 25u);
            c.A0 = 0x697;
            p.WriteU16(c.S2 + 30u, (ushort)0);
            c.V0 = c.V0 | 4;
            p.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.RA = 0x801CE59C;
            PlaySfxPositional_no2(c, m);
            c.V0 = p.ReadU16(c.S2 + 46u);
            c.V0 += 1;
            p.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto l22;
        }
        // Sub-step 1 moves the entity, adds 6144 to +12 on every call and takes 4 off +30.
        c.RA = 0x801CE5B8;
        MoveEntity_no2(c, m);
        c.V0 = p.ReadU32(c.S2 + 12u);
        c.V1 = 0x80040000;
        c.V1 = p.ReadU32(c.V1 - 13928);
        c.V0 = c.V0 + 6144;
        p.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = p.ReadU16(c.S2 + 30u);
        c.V1 = c.V1 & 7;
        c.V0 = c.V0 - 4;
        if (c.V1 != 0u) {
            p.WriteU16(c.S2 + 30u, (ushort)c.V0);
        } else {
            p.WriteU16(c.S2 + 30u, (ushort)c.V0);
            // Runs when the low three bits of the word at 0x80040000-13928 are zero. The call at
            // 0x801BC39C gets 0x80080000-10152 and that address plus 6016. A non-zero result is
            // used as the slot for CreateEntityFromEntity_no2 with A0 = 2, and that slot then gets
            // +48 = 3.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801CE5F0;
            Dispatcher.Call(c, m, 0x801BC39C);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801CE608;
                CreateEntityFromEntity_no2(c, m);
                c.V0 = 3;
                p.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
        }
        // Sets the top bit of the flag word on every sub-step-1 call.
        c.V0 = p.ReadU32(c.S2 + 52u);
        c.V1 = 0x80000000;
        c.V0 = c.V0 | c.V1;
        p.WriteU32(c.S2 + 52u, c.V0);
        goto l22;
        l21:
        c.A1 = (uint)(short)p.ReadU16(c.S2 + 86u);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 13412;
        c.RA = 0x801CE638;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000;
        c.V0 = p.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 128;
        // Bit 0x80 increments +86 and bit 0x20 decrements it, each with a latch. +48 latches bit
        // 0x80 and +46 latches bit 0x20, so holding a bit changes +86 only once, and a clear bit
        // re-arms its latch. While bit 0x80 stays set with its latch held, the jump to l22 skips
        // the 0x20 check.
        if (c.V0 != 0) {
            c.V0 = p.ReadU16(c.S2 + 48u);
            if (c.V0 != 0) {
                goto l22;
            }
            c.V0 = p.ReadU16(c.S2 + 86u);
            c.V1 = p.ReadU16(c.S2 + 48u);
            c.V0 += 1;
            c.V1 = c.V1 | 1;
            p.WriteU16(c.S2 + 86u, (ushort)c.V0);
            p.WriteU16(c.S2 + 48u, (ushort)c.V1);
        } else {
            p.WriteU16(c.S2 + 48u, (ushort)0);
        }
        c.V0 = 0x80090000;
        c.V0 = p.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0) {
            c.V0 = p.ReadU16(c.S2 + 46u);
            if (c.V0 == 0u) {
                c.V0 = p.ReadU16(c.S2 + 86u);
                c.V1 = p.ReadU16(c.S2 + 46u);
                c.V0 -= 1;
                c.V1 = c.V1 | 1;
                p.WriteU16(c.S2 + 86u, (ushort)c.V0);
                p.WriteU16(c.S2 + 46u, (ushort)c.V1);
            }
        } else {
            p.WriteU16(c.S2 + 46u, (ushort)0);
        }
        l22:
        c.V0 = p.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0u) {
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 130u);
            if (c.V0 == 0u) {
                p.WriteU16(c.S2 + 132u, (ushort)0);
            }
            c.V1 = p.ReadU16(c.S2 + 132u);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2 ? 1u : 0;
            } else {
                c.V0 = c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0) {
                    c.V0 = 2;
                    goto l25;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto l24;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.S6 = 0x1F800000;
                    goto l23;
                }
                c.S6 = 0x1F800000;
                goto l25;
            }
            // Mode 1 places children round a circle about the parent's +0 and +4 words. With n =
            // 15 minus (short)+130, the radius S7 is 8n+64 and the angle step S5 is 4096 / +130.
            // +30 advances by 8+4n per call. +130 = 15 gives radius 64, step 273 and 8 per call.
            c.S1 = 0;
            c.S4 = c.S2 + 328;
            c.S6 = 0;
            c.V0 = 15;
            c.V1 = (uint)(short)p.ReadU16(c.S2 + 130u);
            c.A0 = 4096;
            c.A1 = c.V0 - c.V1;
            c.V0 = c.A1 << 3;
            c.S7 = c.V0 + 64;
            c.V0 = p.ReadU16(c.S2 + 30u);
            c.V1 = (uint)(short)p.ReadU16(c.S2 + 130u);
            c.V0 += 8;
            if (c.V1 != 0u) {
                // LO and HI get the quotient and remainder. Bios.Break fires for a zero divisor or
                // for 0x80000000 divided by -1.
                if (c.A0 == 0x80000000 && c.V1 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = (uint)((int)c.A0 / (int)c.V1);
                    c.HI = (uint)((int)c.A0 % (int)c.V1);
                }
            }
            if (c.V1 == 0u) {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V1 != c.At) {
                c.At = 0x80000000;
            } else {
                c.At = 0x80000000;
                if (c.A0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.S5 = c.LO;
            c.V1 = c.A1 << 2;
            c.V0 += c.V1;
            p.WriteU16(c.S2 + 30u, (ushort)c.V0);
            fn_0ED4:
            Interrupts.Poll(c, m);
            // S4 is child+140, so S4-88 is the child's flag word. A live child's +136 and +140
            // become the parent's +0 and +4 plus the radius times rcos and rsin, shifted left 4.
            // S6 advances for flagged children too, so their angles stay empty.
            c.V0 = p.ReadU32(c.S4 - 88u);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.S1 += 1;
            } else {
                c.S1 += 1;
                c.S0 = p.ReadU32(c.S2 + 0u);
                c.A0 = (uint)(short)p.ReadU16(c.S2 + 30u);
                c.S3 = p.ReadU32(c.S2 + 4u);
                c.A0 = c.S6 + c.A0;
                c.RA = 0x801CE7B0;
                SoTN_main.rcos(c, m);
                long mull = (long)(int)c.S7 * (long)(int)c.V0;
                c.LO = (uint)mull;
                c.HI = (uint)(mull >> 32);
                c.A0 = (uint)(short)p.ReadU16(c.S2 + 30u);
                c.A0 = c.S6 + c.A0;
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.S0 = c.S0 + c.V0;
                c.RA = 0x801CE7D0;
                SoTN_main.rsin(c, m);
                long mulm = (long)(int)c.S7 * (long)(int)c.V0;
                c.LO = (uint)mulm;
                c.HI = (uint)(mulm >> 32);
                p.WriteU32(c.S4 - 4u, c.S0);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.S3 = c.S3 + c.V0;
                p.WriteU32(c.S4 + 0u, c.S3);
            }
            c.S6 = c.S6 + c.S5;
            c.V0 = c.S1 < 15 ? 1u : 0;
            if (c.V0 != 0) {
                c.S4 += 188;
                goto fn_0ED4;
            }
            c.S4 += 188;
            goto l25;
            l23:
            c.S6 = c.S6 | 48;
            c.S0 = 0x1F800000;
            c.A0 = 1024;
            c.RA = 0x801CE810;
            // Screen distance is 1024 and the centre is the entity's +2 and +6 coordinates. GTE
            // control registers 5 to 7 get the translation 0, 0, 1024.
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)p.ReadU16(c.S2 + 2u);
            c.A1 = (uint)(short)p.ReadU16(c.S2 + 6u);
            c.S0 = c.S0 | 56;
            c.RA = 0x801CE820;
            SoTN_main.SetGeomOffset(c, m);
            c.S7 = 0x1F800000;
            c.T0 = 0;
            c.T1 = 0;
            c.A3 = 1024;
            WriteControl(5, c.T0, 0x801CE830);
            WriteControl(6, c.T1, 0x801CE834);
            WriteControl(7, c.A3, 0x801CE838);
            // Angles +152 and +156 advance by 8 and by 8+4n per call, and the radius is 8n+64 (n =
            // 15 minus +130), the same formulas as mode 1.
            c.V1 = (uint)(short)p.ReadU16(c.S2 + 130u);
            c.V0 = 15;
            c.A1 = c.V0 - c.V1;
            c.V0 = p.ReadU16(c.S2 + 152u);
            c.V1 = p.ReadU16(c.S2 + 156u);
            c.V0 += 8;
            c.V1 += 8;
            p.WriteU16(c.S2 + 152u, (ushort)c.V0);
            c.V0 = c.A1 << 2;
            c.V1 += c.V0;
            c.V0 = c.A1 << 3;
            c.V0 += 64;
            p.WriteU16(c.S2 + 156u, (ushort)c.V1);
            p.WriteU16(c.S0 + 0u, (ushort)0);
            c.At = 0x1F800000;
            p.WriteU16(c.At + 58u, (ushort)c.V0);
            c.At = 0x1F800000;
            p.WriteU16(c.At + 60u, (ushort)0);
            // The vector goes into GTE data registers 0 and 1 once; each loop pass changes only
            // the rotation.
            uint vxy0 = p.ReadU32(c.S0 + 0u);
            Write(0, vxy0);
            uint vz0 = p.ReadU32(c.S0 + 4u);
            Write(1, vz0);
            c.S3 = 0x1F800000;
            c.S3 = c.S3 | 128;
            c.S4 = 0x1F800000;
            c.V0 = p.ReadU16(c.S2 + 152u);
            c.S4 = c.S4 | 64;
            p.WriteU16(c.S6 + 0u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S2 + 154u);
            c.S1 = 0;
            c.At = 0x1F800000;
            p.WriteU16(c.At + 50u, (ushort)c.V0);
            c.V0 = 4096;
            c.V1 = (uint)(short)p.ReadU16(c.S2 + 130u);
            c.S0 = (uint)(short)p.ReadU16(c.S2 + 156u);
            if (c.V1 != 0u) {
                if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.V1);
                    c.HI = (uint)((int)c.V0 % (int)c.V1);
                }
            }
            if (c.V1 == 0u) {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V1 != c.At) {
                c.At = 0x80000000;
            } else {
                c.At = 0x80000000;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.S5 = c.LO;
            l27:
            Interrupts.Poll(c, m);
            // Each of 15 passes sets the third angle to S0, which starts at +156 and grows by 4096
            // / +130. It builds the matrix with RotMatrix, loads it into control registers 0 to 4
            // and projects it with Rtps. Register 14 gives the XY word, and register 19 shifted
            // right 2, minus 256, gives the depth.
            c.A0 = c.S6;
            c.A1 = c.S7;
            p.WriteU16(c.S6 + 4u, (ushort)c.S0);
            c.RA = 0x801CE8FC;
            SoTN_main.RotMatrix(c, m);
            c.T4 = p.ReadU32(c.S7 + 0u);
            c.T5 = p.ReadU32(c.S7 + 4u);
            WriteControl(0, c.T4, 0x801CE904);
            WriteControl(1, c.T5, 0x801CE908);
            c.T4 = p.ReadU32(c.S7 + 8u);
            c.T5 = p.ReadU32(c.S7 + 12u);
            c.T6 = p.ReadU32(c.S7 + 16u);
            WriteControl(2, c.T4, 0x801CE918);
            WriteControl(3, c.T5, 0x801CE91C);
            WriteControl(4, c.T6, 0x801CE920);
            Rtps(12, false);
            uint sxy = Read(14);
            p.WriteU32(c.S4 + 0u, sxy);
            c.T4 = Read(19);
            c.T4 = (uint)((int)c.T4 >> 2);
            p.WriteU32(c.S3 + 0u, c.T4);
            c.S0 = c.S0 + c.S5;
            c.S1 = c.S1 + 1;
            c.V0 = p.ReadU32(c.S3 + 0u);
            c.S4 = c.S4 + 4;
            c.V0 = c.V0 - 256;
            p.WriteU32(c.S3 + 0u, c.V0);
            c.V0 = c.S1 < 15 ? 1u : 0;
            if (c.V0 != 0) {
                c.S3 = c.S3 + 4;
                goto l27;
            }
            c.S3 = c.S3 + 4;
            c.S4 = 0x1F800000;
            c.S4 = c.S4 | 64;
            c.S3 = 0x1F800000;
            c.S3 = c.S3 | 128;
            // Only live children, whose bit 0x100 at V1+16 is clear, take entries, so the arrays
            // are used in order by live children, not by slot. Each gets halfwords +138 and +142
            // from the XY word, and +36 becomes the parent's +36 minus the depth, raised to 170 if
            // smaller.
            c.S0 = p.ReadU16(c.S2 + 36u);
            c.S1 = 0;
            c.V1 = c.S2 + 224;
            l28:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.V1 + 16u);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S4 + 0u);
                p.WriteU16(c.V1 + 102u, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S4 + 2u);
                p.WriteU16(c.V1 + 106u, (ushort)c.V0);
                c.V0 = p.ReadU32(c.S3 + 0u);
                c.A1 = c.S0 - c.V0;
                c.V0 = (uint)((int)c.A1 < 170 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S4 += 4;
                } else {
                    c.S4 += 4;
                    c.A1 = 170;
                }
                p.WriteU16(c.V1 + 0u, (ushort)c.A1);
                c.S3 += 4;
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)c.S1 < 15 ? 1u : 0);
            if (c.V0 != 0) {
                c.V1 = c.V1 + 188;
                goto l28;
            }
            c.V1 = c.V1 + 188;
            goto l25;
            l24:
            c.S1 = 0;
            c.A0 = c.S2 + 330;
            c.V0 = p.ReadU16(c.S2 + 130u);
            c.S3 = (uint)(short)p.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 2u);
            c.V1 = c.V1 << 4;
            c.S0 = c.V0 - c.V1;
            l29:
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.A0 - 90);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 2u);
                c.S0 = c.S0 + 16;
                if (c.V0 == c.S0) {
                    c.S0 = c.S0 + 16;
                }
                p.WriteU16(c.A0 - 4u, (ushort)c.S0);
                p.WriteU16(c.A0 + 0u, (ushort)c.S3);
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = c.A0 + 188;
                goto l29;
            }
            c.A0 = c.A0 + 188;
            l25:
            c.V0 = p.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0) {
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = 577;
                } else {
                    c.V0 = 577;
                    c.V0 = 578;
                }
                p.WriteU16(c.S2 + 22u, (ushort)c.V0);
            }
            // When the low four bits of the word at 0x80040000-13928 are zero, 0x801BC39C is asked
            // for a slot. A non-zero slot is filled by CreateEntityFromEntity_no2 with A0 = 63 and
            // gets the parent pointer at its +128.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0) {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801CEABC;
                Dispatcher.Call(c, m, 0x801BC39C);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 63;
                } else {
                    c.A0 = 63;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801CEAD4;
                    CreateEntityFromEntity_no2(c, m);
                    p.WriteU32(c.S0 + 128u, c.S2);
                }
            }
        }
        fn_END:
        c.RA = p.ReadU32(c.SP + 48u);
        c.S7 = p.ReadU32(c.SP + 44u);
        c.S6 = p.ReadU32(c.SP + 40u);
        c.S5 = p.ReadU32(c.SP + 36u);
        c.S4 = p.ReadU32(c.SP + 32u);
        c.S3 = p.ReadU32(c.SP + 28u);
        c.S2 = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 56;
    }
}
}
#pragma warning restore CS0162
