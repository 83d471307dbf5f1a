/*
 * Runs one update of an entity whose record pointer arrives in A0 and stays in S1. The halfword at
 * +0x2C picks a label through a 17-entry jump table, and inside most blocks the halfword at +0x2E
 * picks a sub-step. Before that switch, two flag checks can play a sound and call SetStep_np3 with
 * 8 or 9. Several blocks read two neighbouring records at S1+0xBC and S1+0x234, which the L2 block
 * fills through CreateEntityFromEntity_np3, at the same +2, +6 and +0x14 offsets the entity uses
 * for itself. Every path that reaches L39 restores the saved registers and the 0x48-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_np3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOwl_np3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves a 0x48-byte frame and saves RA, S0, S1 and S2 in its top 16 bytes, which
            // the epilogue at L39 reads back from the same slots; the bytes from SP+0x10 upward
            // serve as a result buffer in the L26 block.
            c.SP -= 0x48;
            a.WriteU32(c.SP + 0x3C, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x44, c.RA);
            a.WriteU32(c.SP + 0x40, c.S2);
            a.WriteU32(c.SP + 0x38, c.S0);
            // Subtracting 2 and then comparing unsigned accepts +0x2C values 2 through 8 in one
            // test: 1 wraps to 0xFFFFFFFF and fails, 8 gives 6 and passes, 9 gives 7 and fails.
            c.V0 = a.ReadU16(c.S1 + 0x2C);
            c.V0 -= 0x2;
            c.V0 = c.V0 < 0x7 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                // The call below runs only when the low four bits of this global word are zero, so
                // for one value in sixteen of that word.
                c.V0 = a.ReadU32(c.V0 - 0x3668);
                c.V0 &= 0xF;
                if (c.V0 == 0) {
                    c.A0 = 0x68C;
                    c.RA = 0x801CB068;
                    PlaySfxPositional_np3(c, m);
                }
            }
            // If bit 0x20 of +0x80 is set and bit 0x100 of the +0x34 word is clear, SetStep_np3
            // gets 8 and the XOR clears bit 0x20, which it only does because the bit is known to
            // be set; with bit 0x100 set, the flag is left alone and control jumps straight to L0.
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 &= 0x20;
            if (c.V0 != 0) {
                c.V0 = a.ReadU32(c.S1 + 0x34);
                c.V0 &= 0x100;
                if (c.V0 != 0) {
                    goto L0;
                }
                c.A0 = 0x8;
                c.RA = 0x801CB098;
                SetStep_np3(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x80);
                c.V0 ^= 0x20;
                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            }
            // This test repeats the bit 0x100 check for the path where bit 0x20 was clear; without
            // bit 0x100 the L0 block is skipped.
            c.V0 = a.ReadU32(c.S1 + 0x34);
            c.V0 &= 0x100;
            if (c.V0 == 0) {
                goto L1;
            }
L0:
            c.V0 = a.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 < 0x9 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0xC;
            } else {
                c.V0 = 0xC;
                c.A0 = 0x796;
                a.WriteU16(c.S1 + 0x3C, (ushort)0x0);
                a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                a.WriteU32(c.S1 + 0x8, 0x0);
                a.WriteU32(c.S1 + 0xC, 0x0);
                c.RA = 0x801CB0E8;
                PlaySfxPositional_np3(c, m);
                c.A0 = 0x9;
                c.RA = 0x801CB0F0;
                SetStep_np3(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x13C);
                c.V0 |= 0x8;
                a.WriteU16(c.S1 + 0x13C, (ushort)c.V0);
            }
L1:
    c.V1 = a.ReadU16(c.S1 + 0x2C);
    c.V0 = c.V1 < 0x11 ? 1u : 0u;
    if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    } else {
    c.V0 = c.V1 << 2;
    c.At = 0x801B0000;
    c.At += c.V0;
    c.V0 = a.ReadU32(c.At + 0x20EC);
    switch (c.V0) {
    case 0x801CB12C: goto L2;
    case 0x801CB164: goto L3;
    case 0x801CB204: goto L5;
    case 0x801CB22C: goto L6;
    case 0x801CB2A8: goto L7;
    case 0x801CB55C: goto L13;
    case 0x801CB6DC: goto L15;
    case 0x801CB8E4: goto L23;
    case 0x801CBB24: goto L26;
    case 0x801CBD10: goto L30;
    case 0x801CBDCC: goto L37;
    case 0x801CBE58: goto L38;
    case 0x801CBEFC: goto L39;
    default: break;
    }
    // A table word that matches none of the labels is passed to Dispatcher.Call as a target
    // address, and the method returns.
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
L2:
    c.A0 = 0x80180000;
    c.A0 += 0xB2C;
    c.RA = 0x801CB13C;
    InitializeEntity_np3(c, m);
    c.A0 = 0x44;
    c.A1 = c.S1;
    c.A2 = c.S1 + 0xBC;
    c.RA = 0x801CB14C;
    CreateEntityFromEntity_np3(c, m);
    c.A0 = 0x47;
    c.A1 = c.S1;
    c.A2 = c.A1 + 0x234;
    c.RA = 0x801CB15C;
    CreateEntityFromEntity_np3(c, m);
    goto L39;
L3:
    c.A0 = 0x80180000;
    c.A0 += 0x26EC;
    c.A1 = c.S1;
    c.RA = 0x801CB174;
    AnimateEntity_np3(c, m);
    c.V1 = a.ReadU16(c.S1 + 0xBE);
    c.V0 = a.ReadU16(c.S1 + 0x14);
    c.S0 = c.S1 + 0xBC;
    if (c.V0 == 0) {
    a.WriteU16(c.S1 + 0x2, (ushort)c.V1);
    } else {
    a.WriteU16(c.S1 + 0x2, (ushort)c.V1);
    c.V0 = c.V1 - 0xA;
    goto L4;
    }
    c.V0 = c.V1 + 0xA;
L4:
    a.WriteU16(c.S1 + 0x2, (ushort)c.V0);
    // +6 becomes the first record's +6 minus 0x21 when that record's +0x56 equals 0x10, otherwise
    // minus 0x20; +0x56 is read sign-extended, so only exactly 16 matches.
    c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x56);
    c.V0 = 0x10;
    if (c.V1 == c.V0) {
    c.V0 = a.ReadU16(c.S0 + 0x6);
    c.V0 = c.V0 - 0x21;
    } else {
    c.V0 = a.ReadU16(c.S0 + 0x6);
    c.V0 = c.V0 - 0x20;
    }
    a.WriteU16(c.S1 + 0x6, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S0 + 0x44);
    if (c.V0 != 0) {
    c.A0 = 0x2;
    c.RA = 0x801CB1DC;
    SetStep_np3(c, m);
    }
    // Bit 0 of +0x80 calls SetStep_np3 with 3 and is cleared. Both SetStep_np3 calls in this block
    // can run in one update, 2 first and 3 second.
    c.V1 = a.ReadU16(c.S1 + 0x80);
    c.V0 = c.V1 & 0x1;
    if (c.V0 == 0) {
    c.V0 = c.V1 ^ 0x1;
    goto L39;
    }
    c.V0 = c.V1 ^ 0x1;
    a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
    c.A0 = 0x3;
    c.RA = 0x801CB1FC;
    SetStep_np3(c, m);
    goto L39;
L5:
    c.A0 = 0x80180000;
    c.A0 += 0x26F8;
    c.A1 = c.S1;
    c.RA = 0x801CB214;
    AnimateEntity_np3(c, m);
    if (c.V0 != 0) {
    goto L39;
    }
    c.A0 = 0x1;
    c.RA = 0x801CB224;
    SetStep_np3(c, m);
    goto L39;
L6:
    c.A0 = 0x80180000;
    c.A0 += 0x2720;
    c.A1 = c.S1;
    c.RA = 0x801CB23C;
    AnimateEntity_np3(c, m);
    if (c.V0 != 0) {
    c.A0 = 0x4;
    } else {
    c.A0 = 0x4;
    c.V0 = a.ReadU16(c.S1 + 0x13C);
    c.V0 |= 0x2;
    a.WriteU16(c.S1 + 0x13C, (ushort)c.V0);
    c.RA = 0x801CB258;
    SetStep_np3(c, m);
    }
    c.RA = 0x801CB260;
    MoveEntity_np3(c, m);
    // After moving, +0xC is lowered by 0x1800 when +0x50 is exactly 6 and raised by 0x1000 when
    // +0x50 is 7 or more, compared unsigned; values 0 to 5 leave it alone.
    c.V1 = a.ReadU16(c.S1 + 0x50);
    c.V0 = 0x6;
    if (c.V1 == c.V0) {
    c.V0 = a.ReadU32(c.S1 + 0xC);
    c.V0 -= 0x1800;
    a.WriteU32(c.S1 + 0xC, c.V0);
    }
    c.V0 = a.ReadU16(c.S1 + 0x50);
    c.V0 = c.V0 < 0x7 ? 1u : 0u;
    if (c.V0 != 0) {
    goto L39;
    }
    c.V0 = a.ReadU32(c.S1 + 0xC);
    c.V0 += 0x1000;
    a.WriteU32(c.S1 + 0xC, c.V0);
    goto L39;
L7:
    c.RA = 0x801CB2B0;
    MoveEntity_np3(c, m);
    c.RA = 0x801CB2B8;
    GetSideToPlayer_np3(c, m);
    c.A0 = 0x80180000;
    c.A0 += 0x2734;
    c.A1 = c.S1;
    c.V0 &= 0x1;
    c.V0 ^= 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    c.RA = 0x801CB2D4;
    AnimateEntity_np3(c, m);
    // S2 takes the first record's +6 minus this entity's +6. S0 takes the difference of the +2
    // fields, minus 0x20 when the record's +0x14 is nonzero and plus 0x20 when it is zero.
    c.V0 = a.ReadU16(c.S1 + 0xC2);
    c.V1 = a.ReadU16(c.S1 + 0x6);
    c.A0 = a.ReadU16(c.S1 + 0xBE);
    c.V0 = c.V0 - c.V1;
    c.S2 = c.V0;
    c.V0 = a.ReadU16(c.S1 + 0x2);
    c.V1 = a.ReadU16(c.S1 + 0xD0);
    if (c.V1 == 0) {
    c.A0 = c.A0 - c.V0;
    } else {
    c.A0 = c.A0 - c.V0;
    c.S0 = c.A0 - 0x20;
    goto L8;
    }
    c.S0 = c.A0 + 0x20;
L8:
    c.A2 = c.S2 - 0x40;
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    c.V0 = 0x1;
    if (c.V1 == c.V0) {
    c.S2 = c.A2;
    } else {
    c.S2 = c.A2;
    c.V0 = c.V1 < 0x2 ? 1u : 0u;
    if (c.V0 != 0) {
    if (c.V1 != 0) {
    goto L12;
    }
    } else {
    c.V0 = 0x2;
    if (c.V1 == c.V0) {
    c.V0 = c.S0 << 16;
    goto L10;
    }
    c.V0 = c.S0 << 16;
    goto L12;
    }
    // Sub-step 0 divides the +0x8 and +0xC words by 16, rounding toward zero by adding 15 to
    // negatives before the arithmetic shift (so -1 gives 0 rather than -1). It keeps 16 signed
    // bits of each, passes them to Ratan2Shifted_np3, stores the result in +0x84 and sets +0x2E to
    // 1.
    c.A0 = a.ReadU32(c.S1 + 0x8);
    if ((int)c.A0 < 0) {
    c.A0 += 0xF;
    }
    c.A1 = a.ReadU32(c.S1 + 0xC);
    if ((int)c.A1 >= 0) {
    c.A0 = (uint)((int)c.A0 >> 4);
    } else {
    c.A0 = (uint)((int)c.A0 >> 4);
    c.A1 += 0xF;
    }
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    // Shifting left by 12 and then arithmetically right by 16 gives the same result as the A0
    // path: a right shift by 4 truncated to a signed halfword.
    c.A1 = c.A1 << 12;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801CB388;
    Ratan2Shifted_np3(c, m);
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
    c.V1 += 0x1;
    a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
    goto L12;
    }
    // Sub-step 1 writes the point (+2 plus S0, +6 plus A2) into the second record's +2 and +6.
    // That works out to the first record's +2 plus or minus 0x20 and its +6 minus 0x40.
    // GetAngleBetweenEntitiesShifted_np3 then measures the angle from this entity to that record.
    c.A0 = c.S1;
    c.A1 = c.S1 + 0x234;
    c.V0 = a.ReadU16(c.S1 + 0x2);
    c.V1 = a.ReadU16(c.S1 + 0x6);
    c.V0 = c.S0 + c.V0;
    c.V1 = c.A2 + c.V1;
    a.WriteU16(c.S1 + 0x236, (ushort)c.V0);
    a.WriteU16(c.S1 + 0x23A, (ushort)c.V1);
    c.RA = 0x801CB3C0;
    GetAngleBetweenEntitiesShifted_np3(c, m);
    // AdjustValueWithinThreshold_np3 gets 6, the current +0x84 and the new angle, both
    // sign-extended. Its result is stored in +0x84 and passed with 0x20 to
    // SetEntityVelocityFromAngle_np3.
    c.A0 = 0x6;
    c.V0 = c.V0 << 16;
    c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x84);
    c.A2 = (uint)((int)c.V0 >> 16);
    c.RA = 0x801CB3D4;
    AdjustValueWithinThreshold_np3(c, m);
    c.A0 = c.V0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = 0x20;
    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
    c.RA = 0x801CB3E8;
    SetEntityVelocityFromAngle_np3(c, m);
    // +0x14 becomes 1 when the +0x8 word is positive as a signed value, and 0 when it is zero or
    // negative.
    c.V0 = a.ReadU32(c.S1 + 0x8);
    if ((int)c.V0 <= 0) {
    c.V0 = 0x1;
    } else {
    c.V0 = 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    goto L9;
    }
    a.WriteU16(c.S1 + 0x14, (ushort)0x0);
L9:
    c.V0 = c.S0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if ((int)c.V0 < 0) {
    c.V0 = 0x0 - c.V0;
    }
    c.V1 = c.S2 << 16;
    c.V1 = (uint)((int)c.V1 >> 16);
    if ((int)c.V1 < 0) {
    c.V1 = 0x0 - c.V1;
    }
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
    if (c.V0 == 0) {
    c.V0 = c.V1 << 16;
    goto L12;
    }
    c.V0 = c.V1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
    if (c.V0 == 0) {
    c.V1 = 0x20;
    goto L12;
    }
    c.V1 = 0x20;
    c.V0 = a.ReadU16(c.S1 + 0x2E);
    a.WriteU16(c.S1 + 0x88, (ushort)c.V1);
    c.V0 += 0x1;
    goto L11;
L10:
    c.V0 = (uint)((int)c.V0 >> 16);
    if ((int)c.V0 >= 0) {
    c.S0 = c.V0;
    } else {
    c.S0 = c.V0;
    c.S0 = 0x0 - c.S0;
    }
    c.V0 = c.A2 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x84);
    c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x88);
    if ((int)c.V0 >= 0) {
    c.S2 = c.V0;
    } else {
    c.S2 = c.V0;
    c.S2 = 0x0 - c.S2;
    }
    c.RA = 0x801CB494;
    SetEntityVelocityFromAngle_np3(c, m);
    c.V0 = a.ReadU16(c.S1 + 0x88);
    c.V0 -= 0x1;
    a.WriteU16(c.S1 + 0x88, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if ((int)c.V0 >= 0) {
    c.V0 = c.S0 << 16;
    } else {
    c.V0 = c.S0 << 16;
    a.WriteU16(c.S1 + 0x88, (ushort)0x0);
    }
    // Sub-step 2 falls back to 1 when either absolute distance reaches 41 or more. Because entry
    // needs both below 16, the entity stays in sub-step 2 for distances from 16 through 40.
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 41 ? 1 : 0);
    if (c.V0 == 0) {
    c.V0 = c.S2 << 16;
    } else {
    c.V0 = c.S2 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 41 ? 1 : 0);
    if (c.V0 != 0) {
    goto L12;
    }
    }
    c.V0 = a.ReadU16(c.S1 + 0x2E);
    c.V0 -= 0x1;
L11:
    a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
L12:
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 &= 0x8;
    if (c.V0 != 0) {
    c.A0 = 0x6;
    c.RA = 0x801CB500;
    SetStep_np3(c, m);
    }
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 &= 0x2;
    if (c.V0 != 0) {
    c.A0 = 0x5;
    c.RA = 0x801CB51C;
    SetStep_np3(c, m);
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 ^= 0x2;
    a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
    }
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 &= 0x4;
    if (c.V0 == 0) {
    goto L39;
    }
    c.A0 = 0x7;
    c.RA = 0x801CB548;
    SetStep_np3(c, m);
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 ^= 0x4;
    a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
    goto L39;
L13:
    c.A0 = 0x80180000;
    c.A0 += 0x274C;
    c.A1 = c.S1;
    c.RA = 0x801CB56C;
    AnimateEntity_np3(c, m);
    c.RA = 0x801CB574;
    MoveEntity_np3(c, m);
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    c.V0 = 0x1;
    if (c.V1 == c.V0) {
    c.V0 = c.V1 < 0x2 ? 1u : 0u;
    } else {
    c.V0 = c.V1 < 0x2 ? 1u : 0u;
    if (c.V0 != 0) {
    if (c.V1 != 0) {
    goto L39;
    }
    } else {
    c.V0 = 0x2;
    if (c.V1 != c.V0) {
    goto L39;
    }
    goto L14;
    }
    c.RA = 0x801CB5B8;
    // Sub-step 0 sets +0x14 as at L7. It calls ratan2 with the negated (global halfword at
    // 0x800733DE minus +6 minus 0x10) and with (global halfword at 0x800733DA minus +2), each kept
    // to 16 signed bits.
    GetSideToPlayer_np3(c, m);
    c.V0 &= 0x1;
    c.V0 ^= 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    c.A0 = 0x80070000;
    c.A0 = a.ReadU16(c.A0 + 0x33DE);
    c.V0 = a.ReadU16(c.S1 + 0x6);
    c.A1 = 0x80070000;
    c.A1 = a.ReadU16(c.A1 + 0x33DA);
    c.A0 = c.A0 - c.V0;
    c.A0 = c.A0 - 0x10;
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.V0 = a.ReadU16(c.S1 + 0x2);
    c.A0 = 0x0 - c.A0;
    c.A1 = c.A1 - c.V0;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801CB600;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x801CB610;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    // The cosine is multiplied by 48 as (x*2 + x)<<4, so a result of 0x100 stores 0x3000 in +0x8.
    // The negated sine gets the same scale in +0xC, and +0x82 starts at 0x60.
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V1 = c.V1 << 4;
    a.WriteU32(c.S1 + 0x8, c.V1);
    c.RA = 0x801CB628;
    SoTN_main.rsin(c, m);
    c.A0 = 0x60C;
    c.V0 = 0x0 - c.V0;
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V1 = c.V1 << 4;
    c.V0 = 0x60;
    a.WriteU32(c.S1 + 0xC, c.V1);
    a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
    c.RA = 0x801CB64C;
    PlaySfxPositional_np3(c, m);
    goto L33;
    }
    // Sub-step 1 lowers the +0xC word by 0x1800 whenever +0x82 is below 0x30 before the decrement.
    // Starting from 0x60, the update that sees 1 advances +0x2E, so 96 updates pass and the last
    // 47 apply the subtraction.
    c.V0 = a.ReadU16(c.S1 + 0x82);
    c.V0 = c.V0 < 0x30 ? 1u : 0u;
    if (c.V0 != 0) {
    c.V0 = a.ReadU32(c.S1 + 0xC);
    c.V0 -= 0x1800;
    a.WriteU32(c.S1 + 0xC, c.V0);
    }
    c.V0 = a.ReadU16(c.S1 + 0x82);
    c.V0 -= 0x1;
    a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
    c.V0 = c.V0 & 0xFFFF;
    if (c.V0 != 0) {
    goto L39;
    }
    goto L33;
L14:
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 &= 0x8;
    if (c.V0 == 0) {
    c.A0 = 0x4;
    } else {
    c.A0 = 0x4;
    c.A0 = 0x6;
    c.RA = 0x801CB6B8;
    SetStep_np3(c, m);
    goto L39;
    }
    c.V0 = a.ReadU16(c.S1 + 0x13C);
    c.V0 |= 0x2;
    a.WriteU16(c.S1 + 0x13C, (ushort)c.V0);
    c.RA = 0x801CB6D4;
    SetStep_np3(c, m);
    goto L39;
L15:
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    c.V0 = c.V1 < 0x5 ? 1u : 0u;
    if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L39;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x801B0000;
    c.At += c.V0;
    c.V0 = a.ReadU32(c.At + 0x2134);
    switch (c.V0) {
    case 0x801CB708: goto L16;
    case 0x801CB784: goto L19;
    case 0x801CB81C: goto L20;
    case 0x801CB840: goto L21;
    case 0x801CB884: goto L22;
    default: break;
    }
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    return;
L16:
    c.A0 = 0x80180000;
    c.A0 += 0x2734;
    c.A1 = c.S1;
    c.RA = 0x801CB718;
    AnimateEntity_np3(c, m);
    if (c.V0 == 0) {
    c.RA = 0x801CB728;
    GetSideToPlayer_np3(c, m);
    c.V0 &= 0x1;
    c.V0 ^= 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    }
    c.RA = 0x801CB73C;
    MoveEntity_np3(c, m);
    c.V0 = 0xFFFE0000;
    c.V1 = a.ReadU16(c.S1 + 0x14);
    c.V0 |= 0x8000;
    if (c.V1 == 0) {
    a.WriteU32(c.S1 + 0xC, c.V0);
    } else {
    a.WriteU32(c.S1 + 0xC, c.V0);
    c.V0 = 0x2000;
    goto L17;
    }
    c.V0 = 0xFFFFE000;
L17:
    a.WriteU32(c.S1 + 0x8, c.V0);
    // Advances only once the signed +6 drops below 0x30. L18 is also reached from L26; it polls
    // interrupts, calls PlaySfxPositional_np3 with 0x60C and advances +0x2E.
    c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x6);
    c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
    if (c.V0 == 0) {
    goto L39;
    }
L18:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A0 = 0x60C;
    c.RA = 0x801CB77C;
    PlaySfxPositional_np3(c, m);
    goto L33;
L19:
    c.RA = 0x801CB78C;
    // Aims at the same global point as L13 but without the 0x10 offset, and scales by 64 (a shift
    // by 6) instead of 48. It also sets +0x56 to 4 and clears +0x50 and +0x52 before the sound
    // call.
    GetSideToPlayer_np3(c, m);
    c.V0 &= 0x1;
    c.V0 ^= 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    c.A0 = 0x80070000;
    c.A0 = a.ReadU16(c.A0 + 0x33DE);
    c.V0 = a.ReadU16(c.S1 + 0x6);
    c.A1 = 0x80070000;
    c.A1 = a.ReadU16(c.A1 + 0x33DA);
    c.A0 = c.A0 - c.V0;
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.V0 = a.ReadU16(c.S1 + 0x2);
    c.A0 = 0x0 - c.A0;
    c.A1 = c.A1 - c.V0;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801CB7D0;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x801CB7E0;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V0 = c.V0 << 6;
    a.WriteU32(c.S1 + 0x8, c.V0);
    c.RA = 0x801CB7F0;
    SoTN_main.rsin(c, m);
    c.A0 = 0x60C;
    c.V0 = 0x0 - c.V0;
    c.V0 = c.V0 << 6;
    a.WriteU32(c.S1 + 0xC, c.V0);
    c.V0 = 0x4;
    a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
    a.WriteU16(c.S1 + 0x50, (ushort)0x0);
    a.WriteU16(c.S1 + 0x52, (ushort)0x0);
    c.RA = 0x801CB814;
    PlaySfxPositional_np3(c, m);
    goto L33;
L20:
    c.RA = 0x801CB824;
    MoveEntity_np3(c, m);
    c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x6);
    c.V0 = (uint)((int)c.V0 < 0x91 ? 1 : 0);
    if (c.V0 != 0) {
    goto L39;
    }
    goto L33;
L21:
    c.A0 = 0x80180000;
    c.A0 += 0x2740;
    c.A1 = c.S1;
    c.RA = 0x801CB850;
    AnimateEntity_np3(c, m);
    c.RA = 0x801CB858;
    MoveEntity_np3(c, m);
    c.V0 = a.ReadU32(c.S1 + 0xC);
    c.V1 = 0xFFFE0000;
    c.V0 -= 0x3800;
    a.WriteU32(c.S1 + 0xC, c.V0);
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 == 0) {
    goto L39;
    }
    c.V0 = a.ReadU16(c.S1 + 0x2E);
    a.WriteU16(c.S1 + 0x50, (ushort)0x0);
    a.WriteU16(c.S1 + 0x52, (ushort)0x0);
    goto L34;
L22:
    c.A0 = 0x80180000;
    c.A0 += 0x2734;
    c.A1 = c.S1;
    c.RA = 0x801CB894;
    AnimateEntity_np3(c, m);
    c.RA = 0x801CB89C;
    MoveEntity_np3(c, m);
    c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x6);
    c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
    if (c.V0 == 0) {
    goto L39;
    }
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 &= 0x8;
    if (c.V0 != 0) {
    c.A0 = 0x6;
    } else {
    c.A0 = 0x6;
    c.V0 = a.ReadU16(c.S1 + 0x13C);
    c.A0 = 0x4;
    c.V0 |= 0x2;
    a.WriteU16(c.S1 + 0x13C, (ushort)c.V0);
    }
    c.RA = 0x801CB8DC;
    SetStep_np3(c, m);
    goto L29;
L23:
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    c.V0 = 0x1;
    if (c.V1 == c.V0) {
    c.V0 = c.V1 < 0x2 ? 1u : 0u;
    } else {
    c.V0 = c.V1 < 0x2 ? 1u : 0u;
    if (c.V0 != 0) {
    if (c.V1 != 0) {
    goto L39;
    }
    } else {
    c.V0 = 0x2;
    if (c.V1 != c.V0) {
    goto L39;
    }
    goto L24;
    }
    c.A0 = a.ReadU16(c.S1 + 0xC2);
    c.V0 = a.ReadU16(c.S1 + 0x6);
    c.A1 = a.ReadU16(c.S1 + 0xBE);
    c.A0 = c.A0 - c.V0;
    c.A0 = c.A0 - 0x40;
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.V0 = a.ReadU16(c.S1 + 0x2);
    c.A0 = 0x0 - c.A0;
    c.A1 = c.A1 - c.V0;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801CB954;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x801CB964;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 2;
    c.V1 += c.V0;
    c.V1 = c.V1 << 3;
    a.WriteU32(c.S1 + 0x8, c.V1);
    c.RA = 0x801CB97C;
    SoTN_main.rsin(c, m);
    c.V0 = 0x0 - c.V0;
    c.V1 = c.V0 << 2;
    c.V1 += c.V0;
    c.V0 = a.ReadU32(c.S1 + 0x8);
    c.V1 = c.V1 << 3;
    if ((int)c.V0 > 0) {
    a.WriteU32(c.S1 + 0xC, c.V1);
    goto L31;
    }
    a.WriteU32(c.S1 + 0xC, c.V1);
    a.WriteU16(c.S1 + 0x14, (ushort)0x0);
    goto L33;
    }
    c.A0 = 0x80180000;
    c.A0 += 0x274C;
    c.A1 = c.S1;
    c.RA = 0x801CB9B0;
    AnimateEntity_np3(c, m);
    c.RA = 0x801CB9B8;
    MoveEntity_np3(c, m);
    // Sub-step 1 animates and moves until the +2 fields of this entity and the first record differ
    // by less than 8, then sets +0x84 to 0x400 and advances.
    c.V0 = a.ReadU16(c.S1 + 0xBE);
    c.V1 = a.ReadU16(c.S1 + 0x2);
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if ((int)c.V0 < 0) {
    c.V0 = 0x0 - c.V0;
    }
    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
    if (c.V0 == 0) {
    c.V1 = 0x400;
    goto L39;
    }
    c.V1 = 0x400;
    c.V0 = a.ReadU16(c.S1 + 0x2E);
    a.WriteU16(c.S1 + 0x84, (ushort)c.V1);
    goto L34;
L24:
    c.A0 = 0x80180000;
    c.A0 += 0x2734;
    c.A1 = c.S1;
    c.RA = 0x801CBA04;
    AnimateEntity_np3(c, m);
    c.RA = 0x801CBA0C;
    MoveEntity_np3(c, m);
    // Writes a point into the second record: the first record's +2 minus 0xA when that record's
    // +0x14 is nonzero, plus 0xA when it is zero, and the first record's +6 minus 0x20. The angle
    // to that point is adjusted with threshold 4 and applied with 0x10.
    c.V0 = a.ReadU16(c.S1 + 0xD0);
    if (c.V0 != 0) {
    c.V0 = a.ReadU16(c.S1 + 0xBE);
    c.V0 -= 0xA;
    } else {
    c.V0 = a.ReadU16(c.S1 + 0xBE);
    c.V0 += 0xA;
    }
    a.WriteU16(c.S1 + 0x236, (ushort)c.V0);
    c.A0 = c.S1;
    c.V0 = a.ReadU16(c.S1 + 0xC2);
    c.A1 = c.S1 + 0x234;
    c.V0 = c.V0 - 0x20;
    a.WriteU16(c.S1 + 0x23A, (ushort)c.V0);
    c.RA = 0x801CBA50;
    GetAngleBetweenEntitiesShifted_np3(c, m);
    c.A0 = 0x4;
    c.V0 = c.V0 << 16;
    c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x84);
    c.A2 = (uint)((int)c.V0 >> 16);
    c.RA = 0x801CBA64;
    AdjustValueWithinThreshold_np3(c, m);
    c.A0 = c.V0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = 0x10;
    a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
    c.RA = 0x801CBA78;
    SetEntityVelocityFromAngle_np3(c, m);
    // S0 and S2 hold the remaining differences to that point, and +0x14 is 1 while the point lies
    // at a larger +2.
    c.V1 = a.ReadU16(c.S1 + 0x236);
    c.V0 = a.ReadU16(c.S1 + 0x2);
    c.A0 = a.ReadU16(c.S1 + 0x6);
    c.V1 = c.V1 - c.V0;
    c.S0 = c.V1;
    c.V0 = a.ReadU16(c.S1 + 0x23A);
    c.V1 = c.V1 << 16;
    c.V0 = c.V0 - c.A0;
    if ((int)c.V1 <= 0) {
    c.S2 = c.V0;
    } else {
    c.S2 = c.V0;
    c.V0 = 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    goto L25;
    }
    a.WriteU16(c.S1 + 0x14, (ushort)0x0);
L25:
    c.V0 = c.S0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if ((int)c.V0 < 0) {
    c.V0 = 0x0 - c.V0;
    }
    c.V1 = c.S2 << 16;
    c.V1 = (uint)((int)c.V1 >> 16);
    if ((int)c.V1 < 0) {
    c.V1 = 0x0 - c.V1;
    }
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if (c.V0 == 0) {
    c.V0 = c.V1 << 16;
    goto L39;
    }
    c.V0 = c.V1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if (c.V0 == 0) {
    goto L39;
    }
    c.A0 = 0x1;
    c.RA = 0x801CBB04;
    SetStep_np3(c, m);
    c.V1 = a.ReadU16(c.S1 + 0xD0);
    c.V0 = 0x1;
    a.WriteU32(c.S1 + 0x8, 0x0);
    a.WriteU32(c.S1 + 0xC, 0x0);
    a.WriteU16(c.S1 + 0x80, (ushort)0x0);
    a.WriteU16(c.S1 + 0x13C, (ushort)c.V0);
    a.WriteU16(c.S1 + 0x14, (ushort)c.V1);
    goto L39;
L26:
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    c.V0 = 0x1;
    if (c.V1 == c.V0) {
    c.V0 = c.V1 < 0x2 ? 1u : 0u;
    } else {
    c.V0 = c.V1 < 0x2 ? 1u : 0u;
    if (c.V0 != 0) {
    if (c.V1 != 0) {
    goto L39;
    }
    } else {
    c.V0 = 0x2;
    if (c.V1 != c.V0) {
    goto L39;
    }
    goto L28;
    }
    c.V0 = a.ReadU16(c.S1 + 0xC2);
    c.V1 = a.ReadU16(c.S1 + 0x6);
    c.A0 = a.ReadU16(c.S1 + 0xBE);
    c.V0 = c.V0 - c.V1;
    c.S2 = c.V0;
    c.V0 = a.ReadU16(c.S1 + 0x2);
    c.V1 = a.ReadU16(c.S1 + 0xD0);
    if (c.V1 == 0) {
    c.A0 = c.A0 - c.V0;
    } else {
    c.A0 = c.A0 - c.V0;
    c.S0 = c.A0 + 0x20;
    goto L27;
    }
    c.S0 = c.A0 - 0x20;
L27:
    c.A0 = c.S2 + 0x1A;
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A0 = 0x0 - c.A0;
    c.A1 = c.S0 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801CBBB0;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x801CBBC0;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V1 = c.V1 << 4;
    a.WriteU32(c.S1 + 0x8, c.V1);
    c.RA = 0x801CBBD8;
    SoTN_main.rsin(c, m);
    c.V0 = 0x0 - c.V0;
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V0 = a.ReadU32(c.S1 + 0x8);
    c.V1 = c.V1 << 4;
    if ((int)c.V0 <= 0) {
    a.WriteU32(c.S1 + 0xC, c.V1);
    } else {
    a.WriteU32(c.S1 + 0xC, c.V1);
    c.V0 = 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    goto L18;
    }
    a.WriteU16(c.S1 + 0x14, (ushort)0x0);
    goto L18;
    }
    // Sub-step 1 moves and animates. Only when the first record's +6 minus this +6 is below 0x41
    // does it call the function whose address is the global word at 0x80040000-0x3844, passing the
    // signed +2, +6 plus 0x10, the stack buffer at SP+0x10 and 0.
    c.RA = 0x801CBC10;
    MoveEntity_np3(c, m);
    c.A0 = 0x80180000;
    c.A0 += 0x2734;
    c.A1 = c.S1;
    c.RA = 0x801CBC20;
    AnimateEntity_np3(c, m);
    c.V0 = a.ReadU16(c.S1 + 0xC2);
    c.A1 = a.ReadU16(c.S1 + 0x6);
    c.V0 = c.V0 - c.A1;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 0x41 ? 1 : 0);
    if (c.V0 == 0) {
    c.A1 += 0x10;
    goto L39;
    }
    c.A1 += 0x10;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.A2 = c.SP + 0x10;
    c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x2);
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 0x3844);
    c.A3 = 0x0;
    c.RA = 0x801CBC68;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    // Bit 0 of the buffer's first word gates the rest: +6 is increased by the halfword at SP+0x28,
    // which is buffer offset 0x18, and +0x2E advances. +0x14 becomes 1 when the signed +2 is less
    // than the first record's signed +2, and 0 otherwise.
    c.V0 = a.ReadU32(c.SP + 0x10);
    c.V0 &= 0x1;
    if (c.V0 == 0) {
    goto L39;
    }
    c.A0 = a.ReadU16(c.S1 + 0x2E);
    c.V0 = a.ReadU16(c.S1 + 0x6);
    c.A1 = a.ReadU16(c.SP + 0x28);
    c.A2 = (uint)(short)a.ReadU16(c.S1 + 0xBE);
    c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x2);
    c.A0 += 1;
    c.V0 = c.V0 + c.A1;
    c.V1 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
    a.WriteU16(c.S1 + 0x6, (ushort)c.V0);
    if (c.V1 == 0) {
    a.WriteU16(c.S1 + 0x2E, (ushort)c.A0);
    } else {
    a.WriteU16(c.S1 + 0x2E, (ushort)c.A0);
    c.V0 = 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    goto L39;
    }
    a.WriteU16(c.S1 + 0x14, (ushort)0x0);
    goto L39;
L28:
    c.A0 = 0x80180000;
    c.A0 += 0x2710;
    c.A1 = c.S1;
    c.RA = 0x801CBCCC;
    AnimateEntity_np3(c, m);
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 0x3668);
    c.V1 = 0x7;
    c.V0 &= 0x7;
    if (c.V0 == c.V1) {
    c.A0 = 0x66D;
    c.RA = 0x801CBCEC;
    PlaySfxPositional_np3(c, m);
    }
L29:
    c.V0 = a.ReadU16(c.S1 + 0x80);
    c.V0 &= 0x40;
    if (c.V0 == 0) {
    goto L39;
    }
    c.A0 = 0x7;
    c.RA = 0x801CBD08;
    SetStep_np3(c, m);
    goto L39;
L30:
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    if (c.V1 == 0) {
    c.V0 = 0x1;
    } else {
    c.V0 = 0x1;
    if (c.V1 != c.V0) {
    goto L39;
    }
    goto L36;
    }
    c.A0 = 0x80180000;
    c.A0 += 0x26CC;
    c.RA = 0x801CBD40;
    UnkCollisionFunc3_np3(c, m);
    c.V0 &= 0x1;
    if (c.V0 == 0) {
    goto L35;
    }
    c.A0 = 0x647;
    c.RA = 0x801CBD54;
    PlaySfxPositional_np3(c, m);
    // When bit 0 is set, a sound plays and +0x56 becomes 0xD. +0x14 is set to 1 through L31 when
    // the first record's signed +2 is less than this entity's, or to 0 through L32; either way L33
    // advances +0x2E.
    c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x2);
    c.V1 = (uint)(short)a.ReadU16(c.S1 + 0xBE);
    c.A0 = 0xD;
    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
    if (c.V1 == 0) {
    a.WriteU16(c.S1 + 0x56, (ushort)c.A0);
    goto L32;
    }
    a.WriteU16(c.S1 + 0x56, (ushort)c.A0);
L31:
    c.V0 = 0x1;
    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    goto L33;
L32:
    a.WriteU16(c.S1 + 0x14, (ushort)0x0);
L33:
    c.V0 = a.ReadU16(c.S1 + 0x2E);
L34:
    c.V0 += 0x1;
    a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
    goto L39;
L35:
    c.V0 = a.ReadU32(c.S1 + 0xC);
    c.V0 -= 0x2000;
    a.WriteU32(c.S1 + 0xC, c.V0);
    goto L39;
L36:
    c.V0 = a.ReadU32(c.S1 + 0x80);
    c.V0 &= 0x50;
    if (c.V0 == 0) {
    c.V1 = 0x80;
    goto L39;
    }
    c.V1 = 0x80;
    c.V0 = a.ReadU16(c.S1 + 0x2C);
    a.WriteU16(c.S1 + 0x82, (ushort)c.V1);
    c.V0 += 0x1;
    a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
    goto L39;
L37:
    c.V0 = a.ReadU16(c.S1 + 0x82);
    c.V0 -= 0x1;
    a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
    c.V0 = c.V0 & 0xFFFF;
    if (c.V0 != 0) {
    c.V0 = a.ReadU16(c.S1 + 0xE2);
    if (c.V0 != 0) {
    goto L39;
    }
    }
    c.A0 = 0x683;
    c.RA = 0x801CBE00;
    PlaySfxPositional_np3(c, m);
    // AllocEntity_np3 gets a start pointer and an end 0x1780 bytes further on. A zero result skips
    // CreateEntityFromEntity_np3 and the +0x30 write, while the lines after still run.
    c.A0 = 0x80080000;
    c.A0 -= 0x27A8;
    c.A1 = c.A0 + 0x1780;
    c.RA = 0x801CBE10;
    AllocEntity_np3(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) {
    c.A0 = 0x2;
    } else {
    c.A0 = 0x2;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801CBE28;
    CreateEntityFromEntity_np3(c, m);
    c.V0 = 0x2;
    a.WriteU16(c.S0 + 0x30, (ushort)c.V0);
    }
    // Sets +0x56 to 0, +0x2C to 0x18 and bit 0x10 of +0x13C before DestroyEntity_np3. 0x18 is
    // above the 17-entry bound at the switch, so a later update that still sees it skips the
    // table.
    c.A0 = c.S1;
    c.V0 = a.ReadU16(c.A0 + 0x13C);
    c.V1 = 0x18;
    a.WriteU16(c.A0 + 0x56, (ushort)0x0);
    a.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
    c.V0 |= 0x10;
    a.WriteU16(c.A0 + 0x13C, (ushort)c.V0);
    c.RA = 0x801CBE50;
    DestroyEntity_np3(c, m);
    goto L39;
L38:
    c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
    c.A0 = 0x801B0000;
    c.A0 += 0x20DC;
    c.RA = 0x801CBE6C;
    SoTN_main.FntPrint(c, m);
    c.V0 = 0x80090000;
    c.V0 = a.ReadU16(c.V0 + 0x7498);
    c.V0 &= 0x80;
    if (c.V0 != 0) {
    // The latch stops repeats. With bit 0x80 held over three updates, +0x56 goes up once, because
    // +0x30 stays 1 until an update sees the bit clear and resets it to 0.
    c.V0 = a.ReadU16(c.S1 + 0x30);
    if (c.V0 != 0) {
    goto L39;
    }
    c.V0 = a.ReadU16(c.S1 + 0x56);
    c.V1 = a.ReadU16(c.S1 + 0x30);
    c.V0 = c.V0 + 1;
    c.V1 = c.V1 | 1;
    a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
    a.WriteU16(c.S1 + 0x30, (ushort)c.V1);
    } else {
    a.WriteU16(c.S1 + 0x30, (ushort)0x0);
    }
    c.V0 = 0x80090000;
    c.V0 = a.ReadU16(c.V0 + 0x7498);
    c.V0 &= 0x20;
    if (c.V0 != 0) {
    // Bit 0x20 follows the same latch scheme, with +0x2E as the latch and a decrement of one.
    c.V0 = a.ReadU16(c.S1 + 0x2E);
    if (c.V0 == 0) {
    c.V0 = a.ReadU16(c.S1 + 0x56);
    c.V1 = a.ReadU16(c.S1 + 0x2E);
    c.V0 = c.V0 - 0x1;
    c.V1 = c.V1 | 0x1;
    a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
    a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
    }
    } else {
    a.WriteU16(c.S1 + 0x2E, (ushort)0x0);
    }
}
L39:
    c.RA = a.ReadU32(c.SP + 0x44);
    c.S2 = a.ReadU32(c.SP + 0x40);
    c.S1 = a.ReadU32(c.SP + 0x3C);
    c.S0 = a.ReadU32(c.SP + 0x38);
    c.SP += 0x48;
        }
    }
}
