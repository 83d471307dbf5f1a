/*
 * Runs one update of the entity whose address arrives in A0 and stays in S1. The halfword at
 * offset 44 indexes an eight-entry address table, and the matching label advances animations, sets
 * the words at offsets 8 and 12, checks player distance and changes offset 44, either through
 * SetStep_are or by writing it directly. L_801CFBDC and L_801CFC44 hand over to each other by
 * horizontal player distance, L_801CFEA8 swings back and forth within 32 of a value saved by
 * L_801CFB34, and L_801CFFF4 spawns up to seven entities, sometimes plus one more, before
 * destroying this one. The mask word at 0x80182C2C links two handlers: L_801CFFF4 ORs the halfword
 * at 48 into it, and L_801CFB34 destroys a new entity whose halfword at 48 shares a bit with it.
 * Handlers before L_801D015C share that epilogue; the labels after it work on the entity in S3 and
 * leave through func_801D2208 or func_801D2138.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_are
{
    /// <summary>
    /// Call arguments are passed in A0–A2 and results are read back from V0. RA is loaded with a
    /// continuation address before each call and reloaded from the frame in the epilogue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBoneScimitar_are(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is any other IMemory implementation.
        PSMemory ps = (PSMemory)m;
        // Reserves a 40-byte frame; RA and S0–S4 go into slots 16–36 and are restored from the
        // same slots at L_801D015C.
        c.SP = (uint)(c.SP - 40);
        ps.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the entity address across calls, because A0 is reused for call arguments.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 36, c.RA);
        ps.WriteU32(c.SP + 32, c.S4);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 24, c.S2);
        ps.WriteU32(c.SP + 16, c.S0);
        // Bit 0x100 of the flags word at offset 52 forces the value at 44 to 7, whatever it held
        // before, so table entry 7 runs.
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) {
            c.V0 = 0x7;
        } else {
            c.V0 = 0x7;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
        }
        // Values of 8 and above skip the whole handler block and go straight to the epilogue. For
        // 0–7 the word at 0x801B57E4 + value*4 is read; value 5, for example, reads 0x801B57F8.
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = (c.V1 < 0x8) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = ps.ReadU32(c.At + 0x57E4);
            // The loaded address is matched against the handler labels; any other address goes
            // through Dispatcher.Call, and the method returns right after that call.
            switch (c.V0) {
            case 0x801CFB34: goto L_801CFB34;
            case 0x801CFBB0: goto L_801CFBB0;
            case 0x801CFBDC: goto L_801CFBDC;
            case 0x801CFC44: goto L_801CFC44;
            case 0x801CFCBC: goto L_801CFCBC;
            case 0x801CFD98: goto L_801CFD98;
            case 0x801CFEA8: goto L_801CFEA8;
            case 0x801CFFF4: goto L_801CFFF4;
            case 0x801D0A8C: goto L_801D0A8C;
            case 0x801D0DC4: goto L_801D0DC4;
            case 0x801D0E00: goto L_801D0E00;
            default: Dispatcher.Call(c, m, c.V0); return;
            }
            // L_801CFB34 calls InitializeEntity_are with 0x80180C3C. If the halfword at 48 is
            // nonzero, it adds that halfword to the halfword at 22 and clears flag bits 0x400,
            // 0x800, 0x40000000 and 0x80000000 through the mask 0x3FFFF3FF.
            L_801CFB34:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xC3C);
            c.RA = 0x801CFB44;
            InitializeEntity_are(c, m);
            c.V0 = ps.ReadU16(c.S1 + 48);
            if (c.V0 == 0) {
                c.A1 = 0x3FFF0000;
            } else {
                c.A1 = 0x3FFF0000;
                c.A1 = c.A1 | 0xF3FF;
                c.V0 = ps.ReadU16(c.S1 + 22);
                c.A0 = ps.ReadU16(c.S1 + 48);
                c.V1 = ps.ReadU32(c.S1 + 52);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V1 = c.V1 & c.A1;
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
                ps.WriteU32(c.S1 + 52, c.V1);
                // Stores at offset 156 the sum of the signed halfwords at 0x8007308E and at offset
                // 2 (100 and 40 store 140). L_801CFEA8 later measures its offset against this
                // value.
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x308E);
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
                c.V1 = ps.ReadU16(c.S1 + 48);
                // If any bit of the halfword at 48 is already set in the mask at 0x80182C2C, the
                // entity is destroyed at once. With 4 at 48 and a mask of 6, 4 & 6 = 4 sends
                // control to DestroyEntity_are.
                c.A1 = 0x80180000;
                c.A1 = ps.ReadU32(c.A1 + 0x2C2C);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V1 = c.V1 & c.A1;
                if (c.V1 != 0) {
                    ps.WriteU32(c.S1 + 156, c.V0);
                    goto L_801D0154;
                }
                ps.WriteU32(c.S1 + 156, c.V0);
            }
            // Seeds the byte countdown at 124 with 0x50 (80). L_801CFEA8 decrements this byte once
            // per call before it checks player distance. The bytes at 128 and 132 are cleared.
            c.V0 = 0x50;
            ps.WriteU8(c.S1 + 124, (byte)c.V0);
            ps.WriteU8(c.S1 + 128, 0);
            ps.WriteU8(c.S1 + 132, 0);
            goto L_801D015C;
            // L_801CFBB0 calls the routine at 0x801BBEFC with 0x80182CFC and does nothing more
            // until that routine returns nonzero. It then adds 1 to offset 44 and, through
            // L_801CFD80, also calls SetStep_are with 6 when the halfword at 48 is nonzero.
            L_801CFBB0:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2CFC);
            c.RA = 0x801CFBC0;
            Dispatcher.Call(c, m, 0x801BBEFC);
            if (c.V0 == 0) {
                goto L_801D015C;
            }
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V1 = ps.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801CFD80;
            // L_801CFBDC advances the animation at 0x80182C30. When AnimateEntity_are returns 0,
            // the halfword at 20 is set to the inverted low bit of GetSideToPlayer_are's result.
            L_801CFBDC:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2C30);
            c.A1 = c.S1;
            c.RA = 0x801CFBEC;
            AnimateEntity_are(c, m);
            if (c.V0 == 0) {
                c.RA = 0x801CFBFC;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            // The low byte at 20 is copied to 128 and selects the word at 8: nonzero gives 0x8000,
            // zero gives 0xFFFF8000 (-0x8000).
            c.V0 = ps.ReadU8(c.S1 + 20);
            ps.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0xFFFF8000;
            }
            ps.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801CFC30;
            // A horizontal distance below 76 (0x4C) writes 3 to offset 44, and L_801CFC44 writes 2
            // back only at 93 or more. A distance of 80 therefore leaves either value unchanged.
            GetDistanceToPlayerX_are(c, m);
            c.V0 = ((int)c.V0 < (int)0x4C) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x3;
                goto L_801CFCAC;
            }
            c.V0 = 0x3;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801CFCAC;
            // L_801CFC44 mirrors L_801CFBDC but uses the animation at 0x80182C40 and stores the
            // inverse of the low byte at 20 in 128. The same value at 20 therefore gives the word
            // at 8 the opposite sign.
            L_801CFC44:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2C40);
            c.A1 = c.S1;
            c.RA = 0x801CFC54;
            AnimateEntity_are(c, m);
            if (c.V0 == 0) {
                c.RA = 0x801CFC64;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = ps.ReadU8(c.S1 + 20);
            c.V0 = c.V0 ^ 0x1;
            ps.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0xFFFF8000;
            }
            ps.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801CFC9C;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = ((int)c.V0 < (int)0x5D) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x2;
            } else {
                c.V0 = 0x2;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            // Both of these handlers end by calling BoneScimitarAttackCheck_are before returning.
            L_801CFCAC:
            c.RA = 0x801CFCB4;
            BoneScimitarAttackCheck_are(c, m);
            goto L_801D015C;
            // L_801CFCBC keeps AnimateEntity_are's result in S0 so it survives the later calls.
            // When the signed halfword at 86 equals 12, bytes 70/71 become 0x14/0x11 and halfwords
            // 16/18 become -11/-14; otherwise they become 8/0x12 and -1/0.
            L_801CFCBC:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2C50);
            c.A1 = c.S1;
            c.RA = 0x801CFCCC;
            AnimateEntity_are(c, m);
            c.S0 = c.V0;
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 86);
            c.V0 = 0xC;
            if (c.V1 != c.V0) {
                c.V0 = 0x8;
            } else {
                c.V0 = 0x8;
                c.V0 = 0x14;
                ps.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = 0x11;
                ps.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = 0xFFFFFFF5;
                ps.WriteU16(c.S1 + 16, (ushort)c.V0);
                c.V0 = 0xFFFFFFF2;
                ps.WriteU16(c.S1 + 18, (ushort)c.V0);
                goto L_801CFD18;
            }
            ps.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 0x12;
            ps.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = 0xFFFFFFFF;
            ps.WriteU16(c.S1 + 16, (ushort)c.V0);
            ps.WriteU16(c.S1 + 18, 0);
            // PlaySfxPositional_are is called with 0x66D only when the 32-bit word at 80 equals 7.
            L_801CFD18:
            c.V1 = ps.ReadU32(c.S1 + 80);
            c.V0 = 0x7;
            if (c.V1 != c.V0) {
                c.V0 = c.S0 & 0xFF;
            } else {
                c.V0 = c.S0 & 0xFF;
                c.A0 = 0x66D;
                c.RA = 0x801CFD34;
                PlaySfxPositional_are(c, m);
                c.V0 = c.S0 & 0xFF;
            }
            // A nonzero low byte of the saved animation result returns early. At zero, SetStep_are
            // is called with 3 and the next countdown for 124 is chosen.
            if (c.V0 != 0) {
                goto L_801D015C;
            }
            c.A0 = 0x3;
            c.RA = 0x801CFD48;
            SetStep_are(c, m);
            // The countdown comes from four bytes at 0x80182CF4 per bit 0 of the halfword at 48,
            // indexed by the incremented counter at 132 masked to 0–3. With bit 0 set and the
            // counter going from 6 to 7, the byte at 0x80182CF4 + 4 + 3 = 0x80182CFB is used. The
            // counter byte wraps at 256, but the mask keeps the index in range.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2CF4);
            c.V1 = ps.ReadU8(c.S1 + 132);
            c.V0 = ps.ReadU16(c.S1 + 48);
            c.V1 = (uint)(c.V1 + 1);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            ps.WriteU8(c.S1 + 132, (byte)c.V1);
            c.V1 = c.V1 & 0x3;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = ps.ReadU8(c.V0);
            c.V1 = ps.ReadU16(c.S1 + 48);
            ps.WriteU8(c.S1 + 124, (byte)c.V0);
            // V1 holds the halfword at 48 here, and only a nonzero value leads to SetStep_are with
            // 6.
            L_801CFD80:
            if (c.V1 == 0) {
                goto L_801D015C;
            }
            c.A0 = 0x6;
            c.RA = 0x801CFD90;
            SetStep_are(c, m);
            goto L_801D015C;
            // L_801CFD98 runs a sequence on the halfword at 46. Value 0 sets the words at 8 and
            // 12, 1 waits on 0x801BBEFC while checking field collision, 2 finishes an animation,
            // and any larger value does nothing.
            L_801CFD98:
            c.V1 = ps.ReadU16(c.S1 + 46);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_801D015C;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0) {
                        goto L_801D015C;
                    }
                    goto L_801CFE7C;
                }
                // For value 0, once bit 0 of AnimateEntity_are's result for 0x80182C6C is clear,
                // it reads the byte at 128. It flips that byte's low bit when Random_are & 3 is 0,
                // which is one result in four.
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x2C6C);
                c.A1 = c.S1;
                c.RA = 0x801CFDE4;
                AnimateEntity_are(c, m);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) {
                    goto L_801D015C;
                }
                c.S0 = ps.ReadU8(c.S1 + 128);
                c.RA = 0x801CFDFC;
                Random_are(c, m);
                c.V0 = c.V0 & 0x3;
                if (c.V0 != 0) {
                    c.V0 = c.S0 & 0xFF;
                } else {
                    c.V0 = c.S0 & 0xFF;
                    c.S0 = c.S0 ^ 1;
                    c.V0 = c.S0 & 0xFF;
                }
                // Writes 0x20000 or 0xFFFE0000 to 8 by that bit and 0xFFFD0000 to 12, clears the
                // halfwords at 80 and 82, and moves 46 to 1.
                if (c.V0 != 0) {
                    c.V0 = 0x20000;
                } else {
                    c.V0 = 0x20000;
                    c.V0 = 0xFFFE0000;
                }
                ps.WriteU32(c.S1 + 8, c.V0);
                c.V1 = ps.ReadU16(c.S1 + 46);
                c.V0 = 0xFFFD0000;
                ps.WriteU32(c.S1 + 12, c.V0);
                ps.WriteU16(c.S1 + 80, 0);
                ps.WriteU16(c.S1 + 82, 0);
                c.V1 = (uint)(c.V1 + 1);
                ps.WriteU16(c.S1 + 46, (ushort)c.V1);
                goto L_801D015C;
            }
            // For value 1, the halfword at 46 advances only when the 0x801BBEFC routine returns
            // nonzero (argument 0x80182CFC, as in L_801CFBB0). CheckFieldCollision_are with
            // 0x80182D14 and 2 runs on every call either way.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2CFC);
            c.RA = 0x801CFE50;
            Dispatcher.Call(c, m, 0x801BBEFC);
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S1 + 46);
                c.V0 = (uint)(c.V0 + 1);
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2D14);
            c.A1 = 0x2;
            c.RA = 0x801CFE78;
            CheckFieldCollision_are(c, m);
            goto L_801D015C;
            // For value 2, SetStep_are is called with 3 once the animation at 0x80182C78 returns
            // 0.
            L_801CFE7C:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2C78);
            c.A1 = c.S1;
            c.RA = 0x801CFE90;
            AnimateEntity_are(c, m);
            if (c.V0 != 0) {
                goto L_801D015C;
            }
            c.A0 = 0x3;
            c.RA = 0x801CFEA0;
            SetStep_are(c, m);
            goto L_801D015C;
            // L_801CFEA8 refreshes the halfword at 20 from GetSideToPlayer_are, then calls
            // UnkCollisionFunc2_are with 0x80182D0C.
            L_801CFEA8:
            c.RA = 0x801CFEB0;
            GetSideToPlayer_are(c, m);
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2D0C);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 0x801CFEC8;
            UnkCollisionFunc2_are(c, m);
            // Compares the sign bit of the word at 8 with the halfword at 20: unequal picks
            // 0x80182C30 and equal picks 0x80182C40. For example, 0x8000 (sign 0) with 1 at 20
            // gives 1, which selects 0x80182C30.
            c.V0 = ps.ReadU32(c.S1 + 8);
            c.V1 = ps.ReadU16(c.S1 + 20);
            c.V0 = c.V0 >> 31;
            c.V0 = c.V0 ^ c.V1;
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x2C40);
            if (c.V0 != 0) {
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0x2C30);
            }
            c.A1 = c.S1;
            c.RA = 0x801CFEF8;
            AnimateEntity_are(c, m);
            // Value 0 at 46 writes 0x8000 to 8 and switches to 1 once the offset is 33 or more.
            // Value 1 writes -0x8000 and switches back to 0 below -32. Larger values leave both 8
            // and 46 as they are.
            c.V1 = ps.ReadU16(c.S1 + 46);
            if (c.V1 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = 0xFFFF8000;
                    goto L_801CFF64;
                }
                c.V0 = 0xFFFF8000;
                goto L_801CFFA4;
            }
            c.V0 = 0x8000;
            ps.WriteU32(c.S1 + 8, c.V0);
            // The offset is the halfword at 0x8007308E plus the halfword at 2, minus the halfword
            // read at 156. For example, 200 + 60 - 226 = 34, which is not below 33, so 46 becomes
            // 1.
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x308E);
            c.V1 = ps.ReadU16(c.S1 + 2);
            c.A0 = ps.ReadU16(c.S1 + 156);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 - c.A0);
            // The left shift followed by an arithmetic right shift sign-extends the low 16 bits,
            // so a difference of 0xFFF0 becomes -16.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)0x21) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_801CFFA4;
            }
            c.V0 = ps.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 + 1);
            goto L_801CFFA0;
            L_801CFF64:
            ps.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x308E);
            c.V1 = ps.ReadU16(c.S1 + 2);
            c.A0 = ps.ReadU16(c.S1 + 156);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // With 1 at 46, the value drops back to 0 only for offsets of -33 or lower.
            c.V0 = ((int)c.V0 < -32) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_801CFFA4;
            }
            c.V0 = ps.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 - 1);
            L_801CFFA0:
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            // While the byte at 124 is nonzero it is decremented and nothing else happens. At
            // zero, SetStep_are is called with 4 only when the horizontal player distance is below
            // 48 and the vertical one is below 32.
            L_801CFFA4:
            c.V0 = ps.ReadU8(c.S1 + 124);
            if (c.V0 != 0) {
                c.V0 = ps.ReadU8(c.S1 + 124);
                c.V0 = (uint)(c.V0 - 1);
                ps.WriteU8(c.S1 + 124, (byte)c.V0);
                goto L_801D015C;
            }
            c.RA = 0x801CFFC4;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = ((int)c.V0 < (int)0x30) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_801D015C;
            }
            c.RA = 0x801CFFD8;
            GetDistanceToPlayerY_are(c, m);
            c.V0 = ((int)c.V0 < (int)0x20) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_801D015C;
            }
            c.A0 = 0x4;
            c.RA = 0x801CFFEC;
            SetStep_are(c, m);
            goto L_801D015C;
            // L_801CFFF4 calls the routine whose address is stored at 0x8003C7DC, passing 0x62B.
            // S2 then counts 0–6, S3 walks halfwords from 0x80182CD4, and S4 is a byte offset into
            // the halfwords at 0x80182CE4.
            L_801CFFF4:
            c.A0 = 0x62B;
            c.S2 = 0;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3824);
            c.S3 = 0x80180000;
            c.S3 = (uint)(c.S3 + 0x2CD4);
            c.S4 = 0;
            c.RA = 0x801D0014;
            Dispatcher.Call(c, m, c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                // AllocEntity_are gets the range 0x8007D858 to 0x8007EFD8. A zero result ends the
                // loop and skips to L_801D00F0, so fewer than seven entities may be made.
                c.A0 = 0x80080000;
                c.A0 = (uint)(c.A0 - 0x27A8);
                c.A1 = (uint)(c.A0 + 0x1780);
                c.RA = 0x801D0024;
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x44;
                    goto L_801D00F0;
                }
                c.A0 = 0x44;
                c.A1 = c.S0;
                c.RA = 0x801D0038;
                // Each new entity receives index S2 at 48, this entity's halfword at 20, the byte
                // 0x80182C94[S2] at 136, and the words from 0x80182C9C and 0x80182CB8 (four bytes
                // per index) at 8 and 12.
                CreateEntityFromCurrentEntity_are(c, m);
                c.V0 = ps.ReadU16(c.S1 + 20);
                ps.WriteU16(c.S0 + 48, (ushort)c.S2);
                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.S2);
                c.V0 = ps.ReadU8(c.At + 0x2C94);
                ps.WriteU8(c.S0 + 136, (byte)c.V0);
                // The halfword from the S3 table is subtracted from the new entity's halfword at 2
                // when the halfword at 20 is nonzero, and added otherwise. The 0x80182CE4 entry is
                // always added to the halfword at 6.
                c.V0 = ps.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU16(c.S0 + 2);
                    c.V1 = ps.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 - c.V1);
                } else {
                    c.V0 = ps.ReadU16(c.S0 + 2);
                    c.V1 = ps.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 + c.V1);
                }
                ps.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 6);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.S4);
                c.V1 = ps.ReadU16(c.At + 0x2CE4);
                c.S4 = (uint)(c.S4 + 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = c.S2 << 2;
                ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V1);
                c.V0 = ps.ReadU32(c.At + 0x2C9C);
                c.S3 = (uint)(c.S3 + 2);
                ps.WriteU32(c.S0 + 8, c.V0);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V1);
                c.V0 = ps.ReadU32(c.At + 0x2CB8);
                c.S2 = (uint)(c.S2 + 1);
                ps.WriteU32(c.S0 + 12, c.V0);
                // Offset 48 ends as index | (this entity's halfword at 48 << 8); with 2 at 48 and
                // index 3 it is 0x0203. Indexes 0–5 are written inside the loop and index 6 after
                // the break.
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V1 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 | c.V0;
                c.V0 = ((int)c.S2 < (int)0x7) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                ps.WriteU16(c.S0 + 48, (ushort)c.V1);
            }
            ps.WriteU16(c.S0 + 48, (ushort)c.V1);
            // L_801D00F0 does extra work only when the halfword at 48 is nonzero. S0 is the
            // address 0xBC bytes past this entity, and CreateEntityFromEntity_are fills it with
            // 0xA as its first argument.
            L_801D00F0:
            c.V0 = ps.ReadU16(c.S1 + 48);
            if (c.V0 == 0) {
                c.S0 = c.S1 + 0xBC;
            } else {
                c.S0 = c.S1 + 0xBC;
                c.A0 = 0xA;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D0110;
                CreateEntityFromEntity_are(c, m);
                // The halfword at 236, which is offset 48 of the S0 entity, gets 0x13 for odd
                // values at 48 and 0x1A for even ones, and then has bit 0x8000 set.
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) {
                    c.V0 = 0x13;
                } else {
                    c.V0 = 0x13;
                    c.V0 = 0x1A;
                }
                ps.WriteU16(c.S1 + 236, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 48);
                // The mask at 0x80182C2C gains this entity's bits from offset 48. A later entity
                // with any of those bits is destroyed in L_801CFB34.
                c.V1 = 0x80180000;
                c.V1 = ps.ReadU32(c.V1 + 0x2C2C);
                c.V0 = c.V0 | 0x8000;
                ps.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V0 = c.V0 | c.V1;
                c.At = 0x80180000;
                ps.WriteU32(c.At + 0x2C2C, c.V0);
            }
            // Reached after L_801D00F0 and from the mask check in L_801CFB34.
            L_801D0154:
            c.A0 = c.S1;
            c.RA = 0x801D015C;
            DestroyEntity_are(c, m);
        }
        // Shared epilogue: restores the six saved registers from the frame and releases its 40
        // bytes.
        L_801D015C:
        c.RA = ps.ReadU32(c.SP + 36);
        c.S4 = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 40);
        return;
        // L_801D0A8C reads the entity at S3 rather than S1. After InitializeEntity_are with
        // 0x80180C54, it sets fixed values at 20, 86, 36, 70, 71 and 18. It then calls the routine
        // whose address is at 0x8003C7B8 with 4 and 4.
        L_801D0A8C:
        c.A0 = 0x80180000;
        c.A0 = (uint)(c.A0 + 0xC54);
        c.RA = 0x801D0A9C;
        InitializeEntity_are(c, m);
        c.RA = 0x801D0AA4;
        GetSideToPlayer_are(c, m);
        c.A0 = 0x4;
        c.V0 = c.V0 & 0x1;
        c.V0 = c.V0 ^ 0x1;
        ps.WriteU16(c.S3 + 20, (ushort)c.V0);
        c.V0 = 0x3;
        ps.WriteU16(c.S3 + 86, (ushort)c.V0);
        c.V0 = 0xB0;
        ps.WriteU16(c.S3 + 36, (ushort)c.V0);
        c.V0 = 0xC;
        ps.WriteU8(c.S3 + 70, (byte)c.V0);
        c.V0 = 0x14;
        ps.WriteU8(c.S3 + 71, (byte)c.V0);
        c.V0 = 0x14;
        ps.WriteU16(c.S3 + 18, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x4;
        c.RA = 0x801D0AF0;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits. A result of -1 destroys the S3 entity and
        // leaves through func_801D2208.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S3;
            c.RA = 0x801D0B0C;
            DestroyEntity_are(c, m);
            func_801D2208(c, m);
            return;
        }
        // Otherwise the index n becomes the record address 0x80086FEC + 52n, computed as ((2n + n)
        // * 4 + n) * 4; n = 2 gives 0x80087054. n is stored at 100, the address at 124, and bit
        // 0x800000 is set in the flags word at 52.
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = (uint)(c.V1 + 0x6FEC);
        c.S1 = (uint)(c.V0 + c.V1);
        c.V1 = 0x800000;
        ps.WriteU32(c.S3 + 100, c.A0);
        c.A0 = 0x227;
        c.A2 = 0x7A;
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.A1 = 0x82;
        ps.WriteU32(c.S3 + 124, c.S1);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0xAF;
        ps.WriteU32(c.S3 + 52, c.V0);
        // Fills fixed bytes at 12, 13, 24, 25, 36, 37, 48 and 49 and halfwords at 14 and 38 in
        // this record. It then follows the link in each record's first word to fill three more
        // records the same way.
        c.V0 = 0x19;
        ps.WriteU8(c.S1 + 13, (byte)c.V0);
        c.V0 = 0x22;
        ps.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 0x6D;
        ps.WriteU8(c.S1 + 36, (byte)c.V0);
        c.V0 = 0x25;
        ps.WriteU8(c.S1 + 37, (byte)c.V0);
        c.V0 = 0x77;
        ps.WriteU8(c.S1 + 48, (byte)c.V0);
        c.V0 = 0x2E;
        ps.WriteU16(c.S1 + 14, (ushort)c.A0);
        ps.WriteU16(c.S1 + 38, (ushort)c.V1);
        ps.WriteU8(c.S1 + 12, (byte)c.A2);
        ps.WriteU8(c.S1 + 24, (byte)c.A1);
        ps.WriteU8(c.S1 + 49, (byte)c.V0);
        c.S1 = (uint)ps.ReadU32(c.S1);
        c.V0 = 0x228;
        ps.WriteU16(c.S1 + 14, (ushort)c.V0);
        c.V0 = 0x24;
        ps.WriteU8(c.S1 + 36, (byte)c.V0);
        ps.WriteU8(c.S1 + 12, (byte)c.V0);
        c.V0 = 0x34;
        ps.WriteU8(c.S1 + 48, (byte)c.V0);
        ps.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 0x39;
        ps.WriteU8(c.S1 + 25, (byte)c.V0);
        ps.WriteU8(c.S1 + 13, (byte)c.V0);
        c.V0 = 0x57;
        ps.WriteU16(c.S1 + 38, (ushort)c.V1);
        ps.WriteU8(c.S1 + 49, (byte)c.V0);
        ps.WriteU8(c.S1 + 37, (byte)c.V0);
        c.S1 = (uint)ps.ReadU32(c.S1);
        c.V0 = 0xB1;
        ps.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 0x6B;
        ps.WriteU8(c.S1 + 12, (byte)c.V0);
        c.V0 = 0x73;
        ps.WriteU8(c.S1 + 36, (byte)c.V0);
        c.V0 = 0x2;
        ps.WriteU16(c.S1 + 14, (ushort)c.A0);
        ps.WriteU8(c.S1 + 24, (byte)c.A2);
        ps.WriteU8(c.S1 + 48, (byte)c.A1);
        ps.WriteU8(c.S1 + 25, (byte)c.V0);
        ps.WriteU8(c.S1 + 13, (byte)c.V0);
        c.V0 = 0xF;
        ps.WriteU8(c.S1 + 49, (byte)c.V0);
        ps.WriteU8(c.S1 + 37, (byte)c.V0);
        c.S1 = (uint)ps.ReadU32(c.S1);
        c.V0 = 0x226;
        ps.WriteU16(c.S1 + 14, (ushort)c.V0);
        c.V0 = 0xB2;
        ps.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 0x36;
        ps.WriteU8(c.S1 + 12, (byte)c.V0);
        c.V0 = 0x47;
        ps.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 0x3F;
        ps.WriteU8(c.S1 + 36, (byte)c.V0);
        c.V0 = 0x4F;
        ps.WriteU8(c.S1 + 48, (byte)c.V0);
        c.V0 = 0x3B;
        ps.WriteU8(c.S1 + 25, (byte)c.V0);
        ps.WriteU8(c.S1 + 13, (byte)c.V0);
        c.V0 = 0x59;
        ps.WriteU8(c.S1 + 49, (byte)c.V0);
        ps.WriteU8(c.S1 + 37, (byte)c.V0);
        // Walks the chain from the address at 124 until a zero link, setting halfword 26 to 0x13
        // and halfword 50 to 2 in each record. A zero start skips the walk.
        c.S1 = (uint)ps.ReadU32(c.S3 + 124);
        if (c.S1 == 0) {
            c.V1 = 0x13;
        } else {
            c.V1 = 0x13;
            c.V0 = 0x2;
            do {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.S1 + 26, (ushort)c.V1);
                ps.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.S1 = (uint)ps.ReadU32(c.S1);
            } while (c.S1 != 0);
        }
        // Creates nine children in the slots at 0xBC-byte steps after S3 (0xBC through 0x69C),
        // passing 0x46, 0x46, 0x47, 0x48, 0x49, 0x48, 0x48, 0x48 and 0x4A. The first two slot
        // addresses go to 136 and 156, with the table pointers 0x80182D20 and 0x80182D28 at 152
        // and 172.
        c.S2 = c.S3 + 0xBC;
        c.A0 = 0x46;
        c.A1 = c.S3;
        c.A2 = c.S2;
        c.S0 = 0x80180000;
        c.S0 = (uint)(c.S0 + 0x2D20);
        ps.WriteU32(c.S3 + 136, c.A2);
        ps.WriteU32(c.S3 + 152, c.S0);
        c.RA = 0x801D0CB4;
        CreateEntityFromEntity_are(c, m);
        c.S2 = c.S3 + 0x178;
        c.A0 = 0x46;
        c.A1 = c.S3;
        c.A2 = c.S2;
        c.S0 = (uint)(c.S0 + 8);
        // The halfword writes at 236, 424, 0x320, 0x498, 0x554 and 0x610 each land on offset 48 of
        // a child created just before. These are the slots 0xBC, 0x178, 0x2F0, 0x468, 0x524 and
        // 0x5E0, which get 0, 1, 0, 1, 2 and 3.
        ps.WriteU16(c.S3 + 236, 0);
        ps.WriteU32(c.S3 + 156, c.A2);
        ps.WriteU32(c.S3 + 172, c.S0);
        c.RA = 0x801D0CD8;
        CreateEntityFromEntity_are(c, m);
        c.A0 = 0x47;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x234;
        c.S0 = 0x1;
        ps.WriteU16(c.S3 + 424, (ushort)c.S0);
        c.RA = 0x801D0CF0;
        CreateEntityFromEntity_are(c, m);
        c.A0 = 0x48;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x2F0;
        c.RA = 0x801D0D00;
        CreateEntityFromEntity_are(c, m);
        c.A0 = 0x49;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x3AC;
        ps.WriteU16(c.S3 + 0x320, 0);
        c.RA = 0x801D0D14;
        CreateEntityFromEntity_are(c, m);
        c.A0 = 0x48;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x468;
        c.RA = 0x801D0D24;
        CreateEntityFromEntity_are(c, m);
        c.A0 = 0x48;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x524;
        ps.WriteU16(c.S3 + 0x498, (ushort)c.S0);
        c.RA = 0x801D0D38;
        CreateEntityFromEntity_are(c, m);
        c.A0 = 0x48;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x5E0;
        c.V0 = 0x2;
        ps.WriteU16(c.S3 + 0x554, (ushort)c.V0);
        c.RA = 0x801D0D50;
        CreateEntityFromEntity_are(c, m);
        c.A0 = 0x4A;
        c.A1 = c.S3;
        c.A2 = c.S3 + 0x69C;
        c.V0 = 0x3;
        ps.WriteU16(c.S3 + 0x610, (ushort)c.V0);
        c.RA = 0x801D0D68;
        CreateEntityFromEntity_are(c, m);
        // Links S3 and the next eight slots: each gets 0x60 pointing to the following slot and
        // 0x5C pointing to S3. S4 runs from 1 to 8, so the loop ends with S2 = S3 + 0x5E0, whose
        // 0x60 is then pointed back at S3 to close the ring. The slot at 0x69C stays outside the
        // ring.
        c.S2 = c.S3;
        c.S4 = 0;
        c.S4 = c.S4 + 0x1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S2 + 0xBC;
            ps.WriteU32(c.S2 + 0x60, c.V0);
            ps.WriteU32(c.S2 + 0x5C, c.S3);
            c.S2 = c.V0;
            c.V0 = ((int)c.S4 < (int)0x8) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S4 = c.S4 + 0x1;
        }
        c.S4 = c.S4 + 0x1;
        c.S4 = c.S4 - 1;
        c.V0 = 0xFFFFFF00;
        ps.WriteU32(c.S2 + 0x60, c.S3);
        ps.WriteU32(c.S2 + 0x5C, c.S3);
        // Sets the halfwords at 160, 162, 140 and 142 and clears the byte at 132. The word at 92
        // (0x5C) is zeroed, replacing the self link that the first loop pass wrote.
        ps.WriteU16(c.S3 + 160, (ushort)c.V0);
        c.V0 = 0xFFFFFF20;
        ps.WriteU16(c.S3 + 162, (ushort)c.V0);
        c.V0 = 0x1C0;
        ps.WriteU16(c.S3 + 140, (ushort)c.V0);
        c.V0 = 0xFFFFFFC0;
        ps.WriteU32(c.S3 + 92, 0);
        ps.WriteU8(c.S3 + 132, 0);
        ps.WriteU16(c.S3 + 142, (ushort)c.V0);
        // The byte at 132 orders the two 20-byte records at 0x88 and 0x9C. Nonzero passes 0x88 to
        // func_us_801D26CC_are and 0x9C to func_us_801D274C_are, and zero swaps them. The handler
        // then writes 2 to 44 and leaves through func_801D2138.
        L_801D0DC4:
        c.V0 = ps.ReadU8(c.S3 + 132);
        if (c.V0 != 0) {
            c.S5 = c.S3 + 0x88;
        } else {
            c.S5 = c.S3 + 0x88;
            c.S5 = c.S3 + 0x9C;
            c.S6 = c.S3 + 0x88;
            goto L_801D0DE0;
        }
        c.S6 = c.S3 + 0x9C;
        L_801D0DE0:
        c.A0 = c.S5;
        c.RA = 0x801D0DEC;
        func_us_801D26CC_are(c, m);
        c.A0 = c.S6;
        c.RA = 0x801D0DF4;
        func_us_801D274C_are(c, m);
        c.V0 = 0x2;
        ps.WriteU16(c.S3 + 44, (ushort)c.V0);
        func_801D2138(c, m);
        return;
        // S5 is the record at 0x88 when the byte at 132 is nonzero, else the one at 0x9C. The
        // first word of that record is the child whose signed halfword at 6 is compared with S3's.
        L_801D0E00:
        c.V0 = ps.ReadU8(c.S3 + 132);
        if (c.V0 != 0) {
            c.S5 = c.S3 + 0x88;
        } else {
            c.S5 = c.S3 + 0x88;
            c.S5 = c.S3 + 0x9C;
        }
        // With 0 at 46, the word at 4 loses 0x2000 while the child's halfword at 6 is less than 46
        // above S3's, and 46 becomes 1 at a gap of 46 or more. With 1, it gains 0x2000 while the
        // gap is 44 or more and returns to 0 below 44. A gap of 45 leaves either value in place,
        // and larger values skip straight to the calls below.
        c.V1 = ps.ReadU16(c.S3 + 46);
        if (c.V1 == 0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.A0 = c.S3 + 0x88;
                goto L_801D0E78;
            }
            c.A0 = c.S3 + 0x88;
            goto L_801D0EBC;
        }
        c.S2 = (uint)ps.ReadU32(c.S5);
        c.V1 = (uint)(short)ps.ReadU16(c.S3 + 6);
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6);
        c.S1 = (uint)(c.V0 - c.V1);
        c.V0 = ((int)c.S1 < (int)0x2E) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = ps.ReadU32(c.S3 + 4);
            c.V0 = (uint)(c.V0 - 0x2000);
            ps.WriteU32(c.S3 + 4, c.V0);
            goto L_801D0EB8;
        }
        c.V0 = ps.ReadU16(c.S3 + 46);
        c.V0 = (uint)(c.V0 + 1);
        goto L_801D0EB4;
        L_801D0E78:
        c.S2 = (uint)ps.ReadU32(c.S5);
        c.V1 = (uint)(short)ps.ReadU16(c.S3 + 6);
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6);
        c.S1 = (uint)(c.V0 - c.V1);
        c.V0 = ((int)c.S1 < (int)0x2C) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = ps.ReadU32(c.S3 + 4);
            c.V0 = (uint)(c.V0 + 0x2000);
            ps.WriteU32(c.S3 + 4, c.V0);
            goto L_801D0EB8;
        }
        c.V0 = ps.ReadU16(c.S3 + 46);
        c.V0 = (uint)(c.V0 - 1);
        L_801D0EB4:
        ps.WriteU16(c.S3 + 46, (ushort)c.V0);
        L_801D0EB8:
        c.A0 = c.S3 + 0x88;
        // Both records go to func_us_801D27C4_are: 0x88 with 0 and 0x9C with 1.
        L_801D0EBC:
        c.A1 = 0;
        c.RA = 0x801D0EC4;
        func_us_801D27C4_are(c, m);
        c.A0 = c.S3 + 0x9C;
        c.A1 = 0x1;
        c.RA = 0x801D0ED0;
        func_us_801D27C4_are(c, m);
        // The horizontal range is 0x80 when offset 44 holds 2 and 0x100 otherwise. The vertical
        // distance must also be below 64, or control leaves through func_801D2138 with nothing
        // changed.
        c.V1 = ps.ReadU16(c.S3 + 44);
        c.V0 = 0x2;
        if (c.V1 != c.V0) {
            c.S1 = 0x100;
        } else {
            c.S1 = 0x100;
            c.S1 = 0x80;
        }
        c.RA = 0x801D0EEC;
        GetDistanceToPlayerY_are(c, m);
        c.V0 = ((int)c.V0 < (int)0x40) ? 1u : 0u;
        if (c.V0 == 0) {
            func_801D2138(c, m);
            return;
        }
        c.RA = 0x801D0F00;
        GetDistanceToPlayerX_are(c, m);
        c.S0 = c.V0;
        c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 0x80;
            func_801D2138(c, m);
            return;
        }
        // In range, the halfword at 128 gets 0x80, 46 is cleared, and 44 becomes 6 below a
        // distance of 96 and 5 from 96 up. For example, 2 at 44 and a distance of 112 passes 112 <
        // 128 and gives 5.
        c.V0 = 0x80;
        ps.WriteU16(c.S3 + 128, (ushort)c.V0);
        c.V0 = ((int)c.S0 < (int)0x60) ? 1u : 0u;
        if (c.V0 == 0) {
            ps.WriteU16(c.S3 + 46, 0);
        } else {
            ps.WriteU16(c.S3 + 46, 0);
            c.V0 = 0x6;
            goto L_801D0F2C;
        }
        c.V0 = 0x5;
        L_801D0F2C:
        ps.WriteU16(c.S3 + 44, (ushort)c.V0);
        // If the halfword at 20 equals the low bit of GetSideToPlayer_are's result, 44 is
        // overwritten with 4 and 46 is cleared again before leaving through func_801D2138.
        c.S0 = ps.ReadU16(c.S3 + 20);
        c.RA = 0x801D0F3C;
        GetSideToPlayer_are(c, m);
        c.V0 = c.V0 & 0x1;
        if (c.S0 != c.V0) {
            c.V0 = 0x4;
            func_801D2138(c, m);
            return;
        }
        c.V0 = 0x4;
        ps.WriteU16(c.S3 + 46, 0);
        ps.WriteU16(c.S3 + 44, (ushort)c.V0);
        func_801D2138(c, m);
    }
}
