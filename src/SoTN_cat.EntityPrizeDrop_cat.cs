/*
 * Runs one update of a dropped-prize entity whose pointer arrives in A0. The entity is kept in S0,
 * and S1 holds the item code from the low 15 bits of field +0x30. After a few per-frame field
 * adjustments, a handler is chosen from a table of code addresses indexed by the step counter at
 * +0x2C. Handlers move the entity, probe the ground through a global function pointer, run timers
 * in +0x80 and +0x8A, and advance +0x2C or the sub-step +0x2E. Some handlers claim a 0x34-byte
 * record in a global array, keep its index in +0x64 and rewrite the record while the entity lives.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
namespace Recompiled;
public static partial class SoTN_cat {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_cat(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        // Reserves 0x58 bytes. S0, S1 and RA are saved at +0x48, +0x4C and +0x50, and these are
        // the slots label_28 reloads. SP+0x10 is used as the output buffer for the ground probes.
        c.SP -= 0x58;
        psm.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        psm.WriteU32(c.SP + 0x50, c.RA);
        psm.WriteU32(c.SP + 0x4C, c.S1);
        // Bit 15 of +0x30 is masked off here for the item code. The case_4 and case_22 handlers
        // test that bit separately.
        c.V0 = psm.ReadU16(c.S0 + 0x30);
        c.V1 = psm.ReadU16(c.S0 + 0x2C);
        // Animation runs only once the step is nonzero. The code indexes a pointer table at
        // 0x80182014 by S1*4 and passes the entry in A0 and the entity in A1. For example, S1 = 3
        // reads the word at 0x80182020.
        if (c.V1 == 0)
        {
            c.S1 = c.V0 & 0x7FFF;
        } else
        {
            c.S1 = c.V0 & 0x7FFF;
            c.V0 = c.S1 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = psm.ReadU32(c.At + 0x2014);
            c.A1 = c.S0;
            c.RA = 0x801C28B8;
            AnimateEntity_cat(c, m);
        }
        // Subtracting 2 and comparing unsigned against 3 selects steps 2, 3 and 4 only. Step 1
        // gives 0xFFFFFFFF, which fails the test. If the byte at +0x48 is nonzero in those steps,
        // the step is forced to 5.
        c.V0 = psm.ReadU16(c.S0 + 0x2C);
        c.V0 -= 2;
        c.V0 = (uint)((c.V0 < 3) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = psm.ReadU8(c.S0 + 0x48);
            if (c.V0 == 0)
            {
                // V0 is loaded with 5 on both paths. Only the nonzero path stores it into +0x2C.
                c.V0 = 5;
            } else
            {
                c.V0 = 5;
                psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V0)));
            }
        }
        // Field +0x16 is cleared every frame. It is set to 0x815F only when the byte at +0x6D is
        // at least 0x18, bit 1 of the global word at 0x80040000-0x373C is clear, and +0x30 is
        // exactly 1.
        c.V0 = psm.ReadU8(c.S0 + 0x6D);
        c.V0 = (uint)((c.V0 < 0x18) ? 1 : 0);
        if (c.V0 != 0)
        {
            psm.WriteU16(c.S0 + 0x16, unchecked((ushort)(0)));
        } else
        {
            psm.WriteU16(c.S0 + 0x16, unchecked((ushort)(0)));
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 + -0x373C);
            c.V0 &= 2;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            } else
            {
                c.V0 = 1;
                c.V1 = psm.ReadU16(c.S0 + 0x30);
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x815F;
                } else
                {
                    c.V0 = 0x815F;
                    psm.WriteU16(c.S0 + 0x16, unchecked((ushort)(c.V0)));
                }
            }
        }
        // Only steps 0–7 dispatch. A step of 8 or more skips every handler and goes straight to
        // the frame release at label_28.
        c.V1 = psm.ReadU16(c.S0 + 0x2C);
        c.V0 = (uint)((c.V1 < 8) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        } else
        {
            c.V0 = c.V1 << 2;
            // The step indexes a table of code addresses at 0x801B68D0, four bytes per entry. The
            // address read back is matched against known handler addresses below.
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = psm.ReadU32(c.At + 0x68D0);
            uint switchValue19 = c.V0;
            if (switchValue19 <= 0x801C2C58u) {
                if (switchValue19 <= 0x801C2A8Cu) {
                    if (switchValue19 == 0x801C2950u) {
                        goto case_0;
                    }
                    if (switchValue19 == 0x801C29E4u) {
                        goto case_1;
                    }
                    if (switchValue19 == 0x801C2A8Cu) {
                        goto case_2;
                    }
                } else {
                    if (switchValue19 == 0x801C2BC0u) {
                        goto case_4;
                    }
                    if (switchValue19 == 0x801C2C20u) {
                        goto case_5;
                    }
                    if (switchValue19 == 0x801C2C58u) {
                        goto case_6;
                    }
                }
            } else if (switchValue19 <= 0x801C3364u) {
                if (switchValue19 == 0x801C2D00u) {
                    goto case_8;
                }
                if (switchValue19 == 0x801C330Cu) {
                    goto case_15;
                }
                if (switchValue19 == 0x801C3364u) {
                    goto case_16;
                }
            } else if (switchValue19 <= 0x801C3670u) {
                if (switchValue19 == 0x801C358Cu) {
                    goto case_20;
                }
                if (switchValue19 == 0x801C3670u) {
                    goto case_22;
                }
            } else {
                if (switchValue19 == 0x801C36DCu) {
                    goto case_25;
                }
                if (switchValue19 == 0x801C374Cu) {
                    goto case_26;
                }
            }
            
            // An address that matches no case is handed to the dispatcher. The method then returns
            // at once, without the label_28 register reload.
            Call(c, m, c.V0);
            return;
            // Initializes the entity from the template at 0x80181128. It then sets +0x24 to 0x14
            // less than the halfword at 0x80097408 and clears the byte at +0x18.
            case_0:;
            c.A0 = 0x80180000;
            c.A0 += 0x1128;
            c.RA = 0x801C2960;
            InitializeEntity_cat(c, m);
            c.V0 = 0x80090000;
            c.V0 = psm.ReadU16(c.V0 + 0x7408);
            psm.WriteU8(c.S0 + 0x18, unchecked((byte)(0)));
            c.V0 -= 0x14;
            psm.WriteU16(c.S0 + 0x24, unchecked((ushort)(c.V0)));
            // Item codes of 0x18 or more are reset to 0, both in +0x30 and in S1.
            c.V0 = (uint)((c.S1 < 0x18) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.S1 - 0xE;
            } else
            {
                c.V0 = c.S1 - 0xE;
                psm.WriteU16(c.S0 + 0x30, unchecked((ushort)(0)));
                c.S1 = 0;
                c.V0 = c.S1 - 0xE;
            }
            // S1 - 0xE compared unsigned below 9 is true only for codes 0xE..0x16. For example,
            // 0x10 gives 2 and passes, while 5 wraps to a huge value and fails.
            c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S1 & 0xFFFF;
            } else
            {
                // A0 keeps the original code unless it equals the halfword in the table at
                // 0x80181FB0 indexed by the word at 0x80097BFC. On a match, +0x30 and A0 become 1.
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = 0x80090000;
                c.V0 = psm.ReadU32(c.V0 + 0x7BFC);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = psm.ReadU16(c.At + 0x1FB0);
                if (c.S1 != c.V0)
                {
                    c.S1 = 1;
                } else
                {
                    c.S1 = 1;
                    psm.WriteU16(c.S0 + 0x30, unchecked((ushort)(c.S1)));
                    c.A0 = c.S1 & 0xFFFF;
                }
            }
            // The byte at +0x46 is set to 4 when the resulting code is 0 or 2. Any other code
            // leaves it unchanged.
            if (c.A0 == 0)
            {
                c.V0 = 2;
            } else
            {
                c.V0 = 2;
                if (c.A0 != c.V0) {
                    goto label_28;
                }
            }
            c.V0 = 4;
            psm.WriteU8(c.S0 + 0x46, unchecked((byte)(c.V0)));
            goto label_28;
            // Probes the ground at the entity's signed X (+0x2) and Y (+0x6) through the function
            // pointer at 0x80040000-0x3844. A2 points at the SP+0x10 result buffer, and A3 is 0.
            case_1:;
            c.A2 = c.SP + 0x10;
            c.A0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x2));
            c.A1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x6));
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 + -0x3844);
            c.A3 = 0;
            c.RA = 0x801C2A04;
            Call(c, m, c.V0);
            // If any of the low three flag bits in the probe result are set, the entity is
            // destroyed instead of advancing.
            c.V0 = psm.ReadU32(c.SP + 0x10);
            c.V0 &= 7;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801C2A20;
                DestroyEntity_cat(c, m);
            } else
            {
                // The step is advanced on both paths. Only a nonzero signed halfword at +0x94 also
                // marks a bit.
                c.V0 = psm.ReadU16(c.S0 + 0x2C);
                c.V1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x94));
                c.V0 += 1;
                c.A2 = c.V1;
                if (c.V1 == 0)
                {
                    psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V0)));
                } else
                {
                    psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V0)));
                    // Sets bit n-1 in the byte array at 0x80040000-0x4064, where n is the value of
                    // +0x94. The sign-extending shift by 19 gives the byte index (n-1)>>3, and
                    // (n-1)&7 gives the bit. For example, n = 10 sets bit 1 of byte 1.
                    c.A0 = c.A2 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = unchecked((uint)((int)c.A1 >> 19));
                    c.A0 &= 7;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At += c.A1;
                    c.V1 = psm.ReadU8(c.At + -0x4064);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 |= c.V0;
                    c.At = 0x80040000;
                    c.At += c.A1;
                    psm.WriteU8(c.At + -0x4064, unchecked((byte)(c.V1)));
                }
            }
            // Only item code 0 writes 0xFFFF0000 to +0x84 and 0x800 to +0x88.
            if (c.S1 != 0)
            {
                c.V0 = 0xFFFF0000;
                goto label_28;
            }
            c.V0 = 0xFFFF0000;
            psm.WriteU32(c.S0 + 0x84, c.V0);
            c.V0 = 0x800;
            psm.WriteU16(c.S0 + 0x88, unchecked((ushort)(c.V0)));
            goto label_28;
            case_2:;
            // While the word at +0xC is negative, the code probes seven units above the entity. If
            // flags 1 or 4 come back, +0xC is zeroed.
            c.V0 = psm.ReadU32(c.S0 + 0xC);
            if (unchecked((int)c.V0) >= 0)
            {
                c.A2 = c.SP + 0x10;
            } else
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x2));
                c.A1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x6));
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 + -0x3844);
                c.A1 -= 7;
                c.RA = 0x801C2ABC;
                Call(c, m, c.V0);
                c.V0 = psm.ReadU32(c.SP + 0x10);
                c.V0 &= 5;
                if (c.V0 != 0)
                {
                    psm.WriteU32(c.S0 + 0xC, 0);
                }
            }
            // After moving, the ground is probed seven units below the entity for the landing
            // checks that follow.
            c.RA = 0x801C2ADC;
            MoveEntity_cat(c, m);
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x2));
            c.A1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x6));
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 + -0x3844);
            c.A1 += 7;
            c.RA = 0x801C2B00;
            Call(c, m, c.V0);
            // Nonzero item codes land only while +0xC is positive. Landing clears +0x8 and +0xC
            // and sets the byte timer at +0x80 to 0xF0. It also adds the probe buffer's halfword
            // at offset 0x18 (SP+0x28) to Y and advances the step.
            if (c.S1 != 0)
            {
                c.V0 = psm.ReadU32(c.SP + 0x10);
                c.V0 &= 5;
                if (c.V0 != 0)
                {
                    c.V0 = psm.ReadU32(c.S0 + 0xC);
                    if (unchecked((int)c.V0) <= 0)
                    {
                        c.V0 = 0xF0;
                    } else
                    {
                        c.V0 = 0xF0;
                        psm.WriteU32(c.S0 + 0x8, 0);
                        psm.WriteU32(c.S0 + 0xC, 0);
                        c.A0 = psm.ReadU16(c.SP + 0x28);
                        c.V1 = psm.ReadU16(c.S0 + 0x2C);
                        psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
                        c.V0 = psm.ReadU16(c.S0 + 0x6);
                        c.V1 += 1;
                        c.V0 += c.A0;
                        psm.WriteU16(c.S0 + 0x6, unchecked((ushort)(c.V0)));
                        psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V1)));
                        goto label_56;
                    }
                }
                // FallEntity_cat runs only when no landing happened. The field collision check
                // with 0x80182074 and 2 runs in both cases.
                c.RA = 0x801C2B60;
                FallEntity_cat(c, m);
                label_56:;
                c.A0 = 0x80180000;
                c.A0 += 0x2074;
                c.A1 = 2;
                c.RA = 0x801C2B70;
                CheckFieldCollision_cat(c, m);
                goto label_28;
            }
            // Code 0 uses a shorter path. Any contact with flag 1 or 4 sets the timer to 0x60,
            // adjusts Y from the probe buffer and advances the step, and otherwise
            // PrizeDropFall_cat runs.
            c.V0 = psm.ReadU32(c.SP + 0x10);
            c.V0 &= 5;
            if (c.V0 == 0)
            {
                c.V0 = 0x60;
            } else
            {
                c.V0 = 0x60;
                c.A0 = psm.ReadU16(c.SP + 0x28);
                c.V1 = psm.ReadU16(c.S0 + 0x2C);
                psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
                c.V0 = psm.ReadU16(c.S0 + 0x6);
                c.V1 += 1;
                c.V0 += c.A0;
                psm.WriteU16(c.S0 + 0x6, unchecked((ushort)(c.V0)));
                psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V1)));
                goto label_28;
            }
            c.RA = 0x801C2BB8;
            PrizeDropFall_cat(c, m);
            goto label_28;
            // Bit 15 of +0x30 freezes the countdown. Otherwise the byte timer at +0x80 counts
            // down, and when it wraps to zero it is reloaded (0x40 for code 0, 0x50 otherwise) and
            // the step advances.
            case_4:;
            c.S1 = c.S1 & 0xFFFF;
            c.A0 = c.S1;
            c.RA = 0x801C2BCC;
            PrizeDropFall2_cat(c, m);
            c.V0 = psm.ReadU16(c.S0 + 0x30);
            c.V0 &= 0x8000;
            if (c.V0 != 0)
            {
                goto label_28;
            }
            c.V0 = psm.ReadU8(c.S0 + 0x80);
            c.V0 -= 1;
            psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
            c.V0 &= 0xFF;
            if (c.V0 != 0)
            {
                goto label_28;
            }
            // V0 is set to 0x50 on both paths. Only the code-0 path overwrites it with 0x40 before
            // the store.
            if (c.S1 != 0)
            {
                c.V0 = 0x50;
            } else
            {
                c.V0 = 0x50;
                c.V0 = 0x40;
            }
            psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
            c.V0 = psm.ReadU16(c.S0 + 0x2C);
            c.V0 += 1;
            psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V0)));
            goto label_28;
            // Counts the byte timer at +0x80 down and destroys the entity when it reaches zero.
            case_5:;
            c.A0 = c.S1;
            c.RA = 0x801C2C28;
            PrizeDropFall2_cat(c, m);
            c.V0 = psm.ReadU8(c.S0 + 0x80);
            c.V1 = c.V0 - 1;
            c.V0 = c.V1;
            psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
            c.V0 &= 0xFF;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto label_63;
            }
            // The bit-1 test uses the full decremented value. Field +0x56 is therefore cleared on
            // two of every four frames, for example at counts 0x3E and 0x3F but not at 0x3C and
            // 0x3D.
            c.V0 = c.V1 & 2;
            if (c.V0 == 0) {
                goto label_28;
            }
            psm.WriteU16(c.S0 + 0x56, unchecked((ushort)(0)));
            goto label_28;
            case_6:;
            c.A0 = c.S1 & 0xFFFF;
            // Routes the item code by range. Codes 0–1 go to CollectHeart_cat, 2–0xB to
            // CollectGold_cat, 0xC and 0xD to fixed routines, and 0xE–0x16 to
            // CollectSubweapon_cat. Code 0x17 goes to CollectLifeVessel_cat, and anything higher
            // destroys the entity.
            c.V0 = (uint)((c.A0 < 2) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.A0 < 0xC) ? 1 : 0);
            } else
            {
                c.V0 = (uint)((c.A0 < 0xC) ? 1 : 0);
                c.RA = 0x801C2C70;
                CollectHeart_cat(c, m);
                goto label_28;
            }
            if (c.V0 == 0)
            {
                c.V0 = 0xC;
            } else
            {
                c.V0 = 0xC;
                c.RA = 0x801C2C88;
                CollectGold_cat(c, m);
                goto label_28;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)((c.A0 < 0xE) ? 1 : 0);
            } else
            {
                c.V0 = (uint)((c.A0 < 0xE) ? 1 : 0);
                c.RA = 0x801C2CA0;
                Call(c, m, 0x801C275C);
                goto label_28;
            }
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.A0 < 0x17) ? 1 : 0);
            } else
            {
                c.V0 = (uint)((c.A0 < 0x17) ? 1 : 0);
                c.RA = 0x801C2CB8;
                Call(c, m, 0x801C2850);
                goto label_28;
            }
            if (c.V0 == 0)
            {
                c.V0 = 0x17;
            } else
            {
                c.V0 = 0x17;
                c.RA = 0x801C2CD0;
                CollectSubweapon_cat(c, m);
                goto label_28;
            }
            if (c.A0 == c.V0)
            {
                c.RA = 0x801C2CE8;
                CollectLifeVessel_cat(c, m);
                goto label_28;
            }
            label_63:;
            c.A0 = c.S0;
            c.RA = 0x801C2CF8;
            DestroyEntity_cat(c, m);
            goto label_28;
            // Branches on the sub-step in +0x2E. Sub-step 0 sets up a record at label_71, 1 falls
            // and lands, 2 runs the timed resize at label_76, and larger values do nothing.
            case_8:;
            c.V1 = psm.ReadU16(c.S0 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
            } else
            {
                c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S1 - 0xE;
                        goto label_71;
                    }
                    c.V0 = c.S1 - 0xE;
                    goto label_28;
                }
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto label_28;
                }
                goto label_76;
                // Repeats the item-code table match used at case_0 for codes 0xE..0x16, rewriting
                // S1 and +0x30 as 1 on a match.
                label_71:;
                c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
                if (c.V0 == 0)
                {
                    psm.WriteU16(c.S0 + 0x56, unchecked((ushort)(0)));
                } else
                {
                    psm.WriteU16(c.S0 + 0x56, unchecked((ushort)(0)));
                    c.V0 = 0x80090000;
                    c.V0 = psm.ReadU32(c.V0 + 0x7BFC);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At += c.V0;
                    c.V0 = psm.ReadU16(c.At + 0x1FB0);
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4;
                        goto label_82;
                    }
                    c.A0 = 4;
                    c.S1 = 1;
                    psm.WriteU16(c.S0 + 0x30, unchecked((ushort)(c.S1)));
                }
                // Requests a record through the function pointer at 0x80040000-0x3848 with A0 = 4
                // and A1 = 1. A 16-bit result of -1 ends the frame with nothing claimed.
                c.A0 = 4;
                label_82:;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 + -0x3848);
                c.A1 = 1;
                c.RA = 0x801C2D90;
                Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto label_28;
                }
                // The shifts and adds compute index*0x34: 3a, then 12a, then 13a, then 52a. Index
                // 2 therefore addresses 0x80086FEC + 0x68.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.A1 = c.V0 + c.V1;
                // Stores the record index in +0x64 and sets bit 0x800000 in +0x34. The step at
                // label_76 clears that bit again when it releases the record.
                c.V0 = psm.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000;
                psm.WriteU32(c.S0 + 0x64, c.A0);
                c.V0 |= c.V1;
                psm.WriteU32(c.S0 + 0x34, c.V0);
                // Fills the new record with constant halfwords and bytes. The groups of four bytes
                // at +0x4/+0x10/+0x1C/+0x28 and the two after each are set to 0x80, so later
                // frames can fade them together.
                c.V0 = 0x1A;
                psm.WriteU16(c.A1 + 0x1A, unchecked((ushort)(c.V0)));
                c.V0 = 0x170;
                psm.WriteU16(c.A1 + 0xE, unchecked((ushort)(c.V0)));
                c.V0 = 0x20;
                psm.WriteU8(c.A1 + 0x31, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x25, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x30, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x18, unchecked((byte)(c.V0)));
                c.V0 = 0x80;
                psm.WriteU8(c.A1 + 0x2A, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x1E, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x12, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x6, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x29, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x1D, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x11, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x5, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x28, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x1C, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x10, unchecked((byte)(c.V0)));
                psm.WriteU8(c.A1 + 0x4, unchecked((byte)(c.V0)));
                c.V0 = 8;
                psm.WriteU8(c.A1 + 0x19, unchecked((byte)(0)));
                psm.WriteU8(c.A1 + 0xD, unchecked((byte)(0)));
                psm.WriteU8(c.A1 + 0x24, unchecked((byte)(0)));
                psm.WriteU8(c.A1 + 0xC, unchecked((byte)(0)));
                psm.WriteU16(c.A1 + 0x32, unchecked((ushort)(c.V0)));
                // Record field +0x26 is one more than the entity's +0x24. Advancing +0x2E moves
                // the entity to the falling sub-step on the next frame.
                c.V0 = psm.ReadU16(c.S0 + 0x24);
                c.V0 += 1;
                psm.WriteU16(c.A1 + 0x26, unchecked((ushort)(c.V0)));
                c.V0 = psm.ReadU16(c.S0 + 0x2E);
                c.V0 += 1;
                psm.WriteU16(c.S0 + 0x2E, unchecked((ushort)(c.V0)));
                goto label_28;
            }
            c.RA = 0x801C2E70;
            MoveEntity_cat(c, m);
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x2));
            c.A1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x6));
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 + -0x3844);
            c.A1 += 7;
            c.RA = 0x801C2E94;
            Call(c, m, c.V0);
            c.V0 = psm.ReadU32(c.SP + 0x10);
            c.V0 &= 5;
            // This uses the same landing rule as case_2, except that a landing advances the
            // sub-step +0x2E instead of the step and leaves +0x80 alone.
            if (c.V0 != 0)
            {
                c.V0 = psm.ReadU32(c.S0 + 0xC);
                if (unchecked((int)c.V0) > 0)
                {
                    c.V0 = psm.ReadU16(c.S0 + 0x6);
                    c.V1 = psm.ReadU16(c.S0 + 0x2E);
                    psm.WriteU32(c.S0 + 0x8, 0);
                    psm.WriteU32(c.S0 + 0xC, 0);
                    c.A0 = psm.ReadU16(c.SP + 0x28);
                    c.V1 += 1;
                    c.V0 += c.A0;
                    psm.WriteU16(c.S0 + 0x6, unchecked((ushort)(c.V0)));
                    psm.WriteU16(c.S0 + 0x2E, unchecked((ushort)(c.V1)));
                    goto label_88;
                }
            }
            c.RA = 0x801C2EE8;
            FallEntity_cat(c, m);
            label_88:;
            c.A0 = 0x80180000;
            c.A0 += 0x2074;
            c.A1 = 2;
            c.RA = 0x801C2EF8;
            CheckFieldCollision_cat(c, m);
            // The signed halfword at +0x8A acts as a delay. While it is nonzero it is decremented
            // and the record is left untouched.
            c.V0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x8A));
            psm.WriteU16(c.S0 + 0x56, unchecked((ushort)(0)));
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            } else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                psm.WriteU16(c.S0 + 0x8A, unchecked((ushort)(c.V0)));
                goto label_28;
            }
            // Once the delay is over, the record's four corner halfword pairs are set one unit to
            // each side of the entity's X and Y, and +0x32 is set to 0x37.
            c.V1 = psm.ReadU32(c.S0 + 0x64);
            c.A0 = 0x80080000;
            c.A0 += 0x6FEC;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = psm.ReadU16(c.S0 + 0x2);
            c.A1 = c.V0 + c.A0;
            c.V1 -= 1;
            psm.WriteU16(c.A1 + 0x20, unchecked((ushort)(c.V1)));
            psm.WriteU16(c.A1 + 0x8, unchecked((ushort)(c.V1)));
            c.V0 = psm.ReadU16(c.S0 + 0x2);
            c.V0 += 1;
            psm.WriteU16(c.A1 + 0x2C, unchecked((ushort)(c.V0)));
            psm.WriteU16(c.A1 + 0x14, unchecked((ushort)(c.V0)));
            c.V0 = psm.ReadU16(c.S0 + 0x6);
            c.V0 -= 1;
            psm.WriteU16(c.A1 + 0x16, unchecked((ushort)(c.V0)));
            psm.WriteU16(c.A1 + 0xA, unchecked((ushort)(c.V0)));
            c.V0 = psm.ReadU16(c.S0 + 0x6);
            c.V1 = 0x37;
            psm.WriteU16(c.A1 + 0x32, unchecked((ushort)(c.V1)));
            c.V0 += 1;
            psm.WriteU16(c.A1 + 0x2E, unchecked((ushort)(c.V0)));
            psm.WriteU16(c.A1 + 0x22, unchecked((ushort)(c.V0)));
            goto label_28;
            label_76:;
            c.A0 = c.S1;
            c.RA = 0x801C2F94;
            PrizeDropFall2_cat(c, m);
            // The counter +0x8A grows by one each frame. Up to 0x10 it is used directly as the
            // half-size, and past that the half-size is 0x20 minus the counter. For example, 0x18
            // gives 8, and 0x20 gives 0.
            c.V1 = psm.ReadU32(c.S0 + 0x64);
            c.A0 = psm.ReadU16(c.S0 + 0x8A);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.A0 += 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = (uint)((unchecked((int)c.V0) < 0x11) ? 1 : 0);
            if (c.V0 == 0)
            {
                psm.WriteU16(c.S0 + 0x8A, unchecked((ushort)(c.V1)));
            } else
            {
                psm.WriteU16(c.S0 + 0x8A, unchecked((ushort)(c.V1)));
                c.A2 = c.V1;
                psm.WriteU16(c.S0 + 0x56, unchecked((ushort)(0)));
                goto label_102;
            }
            // In the shrinking half, each of the three shared byte values is lowered by 8 and
            // copied to all four of its slots.
            c.V1 = 0x20;
            c.A2 = c.V1 - c.A0;
            c.V0 = psm.ReadU8(c.A1 + 0x28);
            c.V1 = psm.ReadU8(c.A1 + 0x29);
            c.A0 = psm.ReadU8(c.A1 + 0x2A);
            c.V0 -= 8;
            c.V1 -= 8;
            c.A0 -= 8;
            psm.WriteU8(c.A1 + 0x28, unchecked((byte)(c.V0)));
            psm.WriteU8(c.A1 + 0x1C, unchecked((byte)(c.V0)));
            psm.WriteU8(c.A1 + 0x10, unchecked((byte)(c.V0)));
            psm.WriteU8(c.A1 + 0x4, unchecked((byte)(c.V0)));
            psm.WriteU8(c.A1 + 0x29, unchecked((byte)(c.V1)));
            psm.WriteU8(c.A1 + 0x1D, unchecked((byte)(c.V1)));
            psm.WriteU8(c.A1 + 0x11, unchecked((byte)(c.V1)));
            psm.WriteU8(c.A1 + 0x5, unchecked((byte)(c.V1)));
            psm.WriteU8(c.A1 + 0x2A, unchecked((byte)(c.A0)));
            psm.WriteU8(c.A1 + 0x1E, unchecked((byte)(c.A0)));
            psm.WriteU8(c.A1 + 0x12, unchecked((byte)(c.A0)));
            psm.WriteU8(c.A1 + 0x6, unchecked((byte)(c.A0)));
            // Writes the record's corners at X±A2 and Y±A2 from the current entity position.
            label_102:;
            c.V0 = psm.ReadU16(c.S0 + 0x2);
            c.V0 -= c.A2;
            psm.WriteU16(c.A1 + 0x20, unchecked((ushort)(c.V0)));
            psm.WriteU16(c.A1 + 0x8, unchecked((ushort)(c.V0)));
            c.V0 = psm.ReadU16(c.S0 + 0x2);
            c.V0 = c.A2 + c.V0;
            psm.WriteU16(c.A1 + 0x2C, unchecked((ushort)(c.V0)));
            psm.WriteU16(c.A1 + 0x14, unchecked((ushort)(c.V0)));
            c.V0 = psm.ReadU16(c.S0 + 0x6);
            c.V0 -= c.A2;
            psm.WriteU16(c.A1 + 0x16, unchecked((ushort)(c.V0)));
            psm.WriteU16(c.A1 + 0xA, unchecked((ushort)(c.V0)));
            c.V0 = psm.ReadU16(c.S0 + 0x6);
            c.V0 = c.A2 + c.V0;
            psm.WriteU16(c.A1 + 0x2E, unchecked((ushort)(c.V0)));
            psm.WriteU16(c.A1 + 0x22, unchecked((ushort)(c.V0)));
            c.V1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x8A));
            c.V0 = 0x20;
            // At a count of exactly 0x20, the record index is passed to the function at
            // 0x80040000-0x384C. The timer is set to 0xD0, the step becomes 3, the sub-step is
            // reset, and the 0x800000 flag is cleared with mask 0xFF7FFFFF.
            if (c.V1 == c.V0)
            {
                c.A0 = psm.ReadU32(c.S0 + 0x64);
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 + -0x384C);
                c.RA = 0x801C30AC;
                Call(c, m, c.V0);
                c.A0 = 0xFF7F0000;
                c.A0 |= 0xFFFF;
                c.V1 = psm.ReadU32(c.S0 + 0x34);
                c.V0 = 0xD0;
                psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
                c.V0 = 3;
                psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V0)));
                psm.WriteU16(c.S0 + 0x2E, unchecked((ushort)(0)));
                c.V1 &= c.A0;
                psm.WriteU32(c.S0 + 0x34, c.V1);
            }
        }
        // This is the exit for steps 0–8. It reloads the three registers saved on entry and
        // releases the 0x58-byte frame.
        label_28:;
        c.RA = psm.ReadU32(c.SP + 0x50);
        c.S1 = psm.ReadU32(c.SP + 0x4C);
        c.S0 = psm.ReadU32(c.SP + 0x48);
        c.SP += 0x58;
        return;
        // Handlers from here on finish through label_171 or label_268. Those labels reload S0–S5
        // from SP+0x40..0x54 and RA from SP+0x58, then release 0x60 bytes.
        case_15:;
        // When the global word at 0x80040000-0x3660 is nonzero, the code sets +0x28 to 0x801C2878,
        // clears +0x30 and sets +0x26 to 3. It then calls SetStep_cat with A0 cleared and runs
        // this update again on the same entity before returning.
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 + -0x3660);
        if (c.V0 == 0)
        {
            c.A0 = 0;
        } else
        {
            c.A0 = 0;
            c.V0 = 0x801C0000;
            c.V0 += 0x2878;
            psm.WriteU32(c.S0 + 0x28, c.V0);
            c.V0 = 3;
            psm.WriteU16(c.S0 + 0x30, unchecked((ushort)(0)));
            psm.WriteU16(c.S0 + 0x26, unchecked((ushort)(c.V0)));
            c.RA = 0x801C333C;
            SetStep_cat(c, m);
            c.A0 = c.S0;
            c.RA = 0x801C3344;
            EntityPrizeDrop_cat(c, m);
            goto label_268;
        }
        // Otherwise the entity is initialized from the 0x80181128 template and its blink counter
        // +0x7C is cleared.
        c.A0 = 0x80180000;
        c.A0 += 0x1128;
        c.RA = 0x801C335C;
        InitializeEntity_cat(c, m);
        psm.WriteU16(c.S0 + 0x7C, unchecked((ushort)(0)));
        goto label_171;
        case_16:;
        c.A2 = c.SP + 0x10;
        c.A0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x2));
        c.A1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x6));
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 + -0x3844);
        c.A3 = 0;
        c.RA = 0x801C3384;
        Call(c, m, c.V0);
        c.V0 = psm.ReadU32(c.SP + 0x10);
        c.V0 &= 7;
        // Any of the low three probe flags destroys the entity.
        if (c.V0 != 0)
        {
            c.S1 = 0;
            goto label_170;
        }
        // Scans the 32-entry halfword table at 0x801D8580 for the first zero slot, calling Poll on
        // each pass. S1 ends at that slot index, or at 0x20 when every slot is in use.
        c.S1 = 0;
        c.S5 = 0x801E0000;
        c.S5 -= 0x7A80;
        c.V0 = c.S1 << 16;
        while (true)
        {
            Poll(c, m);
            c.V0 = unchecked((uint)((int)c.V0 >> 15));
            c.V0 += c.S5;
            c.V0 = psm.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 1;
                goto label_176;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = (uint)((unchecked((int)c.V0) < 0x20) ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
        label_176:;
        c.V0 = c.S1 << 16;
        // With no free slot, or when record allocation returns -1, control falls through to
        // DestroyEntity_cat.
        c.S4 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = (uint)((unchecked((int)c.S4) < 0x20) ? 1 : 0);
        if (c.V0 != 0)
        {
            // This marks the same +0x94 bit as case_1, here before a record is requested.
            c.V0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x94));
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
            } else
            {
                c.A0 = c.V0;
                c.A0 -= 1;
                c.A1 = c.A0 << 16;
                c.A1 = unchecked((uint)((int)c.A1 >> 19));
                c.A0 &= 7;
                c.V0 = 1;
                c.At = 0x80040000;
                c.At += c.A1;
                c.V1 = psm.ReadU8(c.At + -0x4064);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 |= c.V0;
                c.At = 0x80040000;
                c.At += c.A1;
                psm.WriteU8(c.At + -0x4064, unchecked((byte)(c.V1)));
            }
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 + -0x3848);
            c.A1 = 1;
            c.RA = 0x801C3444;
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = 0xFFFFFFFF;
            if (c.S3 != c.V0)
            {
                c.V1 = 0x800000;
                goto label_180;
            }
            c.V1 = 0x800000;
        }
        c.A0 = c.S0;
        c.RA = 0x801C3460;
        DestroyEntity_cat(c, m);
        goto label_268;
        // Stores the record index and flag as in label_71. It also marks the chosen slot with
        // 0x1E0 and records the slot index in +0x8C, so case_22 can find the slot again.
        label_180:;
        c.V0 = psm.ReadU32(c.S0 + 0x34);
        psm.WriteU32(c.S0 + 0x64, c.S3);
        c.V0 |= c.V1;
        psm.WriteU32(c.S0 + 0x34, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 += c.S5;
        c.V1 = 0x1E0;
        psm.WriteU16(c.V0, unchecked((ushort)(c.V1)));
        // S2 below 0xA9 selects two halfwords at +0x2C/+0x2E of a 0x34-byte entry in the table
        // behind the pointer at 0x80040000-0x37D0. Higher values subtract 0xA9 and use +0x18/+0x1A
        // of a 0x20-byte entry from the pointer at 0x80040000-0x37CC.
        c.V1 = c.S2 & 0xFFFF;
        c.V0 = (uint)((c.V1 < 0xA9) ? 1 : 0);
        if (c.V0 == 0)
        {
            psm.WriteU16(c.S0 + 0x8C, unchecked((ushort)(c.S1)));
        } else
        {
            psm.WriteU16(c.S0 + 0x8C, unchecked((ushort)(c.S1)));
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V1 = 0x80040000;
            c.V1 = psm.ReadU32(c.V1 + -0x37D0);
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.A0 = psm.ReadU16(c.V0 + 0x2C);
            c.A1 = psm.ReadU16(c.V0 + 0x2E);
            goto label_184;
        }
        c.S2 = c.S2 - 0xA9;
        c.V0 = c.S2 & 0xFFFF;
        c.V1 = 0x80040000;
        c.V1 = psm.ReadU32(c.V1 + -0x37CC);
        c.V0 = c.V0 << 5;
        c.V0 += c.V1;
        c.A0 = psm.ReadU16(c.V0 + 0x18);
        c.A1 = psm.ReadU16(c.V0 + 0x1A);
        label_184:;
        // Passes the two selected halfwords and the slot index to the function at
        // 0x80040000-0x37D4.
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 + -0x37D4);
        c.A2 = c.S4;
        c.RA = 0x801C34FC;
        Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 += c.S3;
        c.V0 = c.V0 << 2;
        c.V0 += c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A3 = c.V0 + c.V1;
        // The slot's low three bits pick a 16-wide column and bits 3–4 a 16-high row for the
        // record's byte pairs. For example, slot 9 gives 0x11/0x1F and 0x91/0x9F.
        c.V1 = c.S1;
        c.A0 = c.V1 & 7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1;
        c.A0 |= 0xF;
        c.V1 &= 0x18;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 0x81;
        c.V1 |= 0x8F;
        c.V0 = 0x1A;
        psm.WriteU16(c.A3 + 0x1A, unchecked((ushort)(c.V0)));
        c.V0 = c.S1 + 0x1D0;
        psm.WriteU8(c.A3 + 0x31, unchecked((byte)(c.V1)));
        psm.WriteU8(c.A3 + 0x25, unchecked((byte)(c.V1)));
        c.V1 = 0x80;
        psm.WriteU16(c.A3 + 0xE, unchecked((ushort)(c.V0)));
        c.V0 = 6;
        psm.WriteU8(c.A3 + 0x24, unchecked((byte)(c.A1)));
        psm.WriteU8(c.A3 + 0xC, unchecked((byte)(c.A1)));
        psm.WriteU8(c.A3 + 0x30, unchecked((byte)(c.A0)));
        psm.WriteU8(c.A3 + 0x18, unchecked((byte)(c.A0)));
        psm.WriteU8(c.A3 + 0x19, unchecked((byte)(c.A2)));
        psm.WriteU8(c.A3 + 0xD, unchecked((byte)(c.A2)));
        psm.WriteU16(c.A3 + 0x26, unchecked((ushort)(c.V1)));
        psm.WriteU16(c.A3 + 0x32, unchecked((ushort)(c.V0)));
        // Field +0x7C and record +0x26 are set to 0x80. The step is then advanced through
        // label_137, which uses the +0x2C value read here.
        c.V0 = psm.ReadU16(c.S0 + 0x2C);
        psm.WriteU16(c.S0 + 0x7C, unchecked((ushort)(c.V1)));
        goto label_137;
        // This repeats the case_2 rise-and-land logic for nonzero codes, with the same 0xF0 timer,
        // Y adjustment and step advance, and then goes to the blink update.
        case_20:;
        c.V0 = psm.ReadU32(c.S0 + 0xC);
        if (unchecked((int)c.V0) >= 0)
        {
            c.A2 = c.SP + 0x10;
        } else
        {
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x2));
            c.A1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x6));
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 + -0x3844);
            c.A1 -= 7;
            c.RA = 0x801C35BC;
            Call(c, m, c.V0);
            c.V0 = psm.ReadU32(c.SP + 0x10);
            c.V0 &= 5;
            if (c.V0 != 0)
            {
                psm.WriteU32(c.S0 + 0xC, 0);
            }
        }
        c.RA = 0x801C35DC;
        MoveEntity_cat(c, m);
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        c.A0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x2));
        c.A1 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x6));
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 + -0x3844);
        c.A1 += 7;
        c.RA = 0x801C3600;
        Call(c, m, c.V0);
        c.V0 = psm.ReadU32(c.SP + 0x10);
        c.V0 &= 5;
        if (c.V0 != 0)
        {
            c.V0 = psm.ReadU32(c.S0 + 0xC);
            if (unchecked((int)c.V0) <= 0)
            {
                c.V0 = 0xF0;
            } else
            {
                c.V0 = 0xF0;
                psm.WriteU32(c.S0 + 0x8, 0);
                psm.WriteU32(c.S0 + 0xC, 0);
                c.A0 = psm.ReadU16(c.SP + 0x28);
                c.V1 = psm.ReadU16(c.S0 + 0x2C);
                psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
                c.V0 = psm.ReadU16(c.S0 + 0x6);
                c.V1 += 1;
                c.V0 += c.A0;
                psm.WriteU16(c.S0 + 0x6, unchecked((ushort)(c.V0)));
                psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V1)));
                goto label_129;
            }
        }
        c.RA = 0x801C3658;
        FallEntity_cat(c, m);
        label_129:;
        c.A0 = 0x80180000;
        c.A0 += 0x2074;
        c.A1 = 2;
        c.RA = 0x801C3668;
        CheckFieldCollision_cat(c, m);
        goto label_171;
        case_22:;
        c.A0 = 1;
        c.RA = 0x801C3678;
        PrizeDropFall2_cat(c, m);
        // When bit 15 of +0x30 is set, the slot named by +0x8C is overwritten with 0x10 instead of
        // running the countdown.
        c.V0 = psm.ReadU16(c.S0 + 0x30);
        c.V0 &= 0x8000;
        if (c.V0 != 0)
        {
            c.V1 = 0x10;
            goto label_140;
        }
        c.V1 = 0x10;
        // The byte timer counts down. When it reaches zero it is reloaded with 0x50 and the step
        // advances.
        c.V0 = psm.ReadU8(c.S0 + 0x80);
        c.V0 -= 1;
        psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
        c.V0 &= 0xFF;
        if (c.V0 != 0)
        {
            c.V1 = 0x50;
            goto label_171;
        }
        c.V1 = 0x50;
        c.V0 = psm.ReadU16(c.S0 + 0x2C);
        psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V1)));
        label_137:;
        c.V0 += 1;
        psm.WriteU16(c.S0 + 0x2C, unchecked((ushort)(c.V0)));
        goto label_171;
        label_140:;
        c.V0 = unchecked((uint)(short)psm.ReadU16(c.S0 + 0x8C));
        c.V0 = c.V0 << 1;
        c.At = 0x801E0000;
        c.At += c.V0;
        psm.WriteU16(c.At + -0x7A80, unchecked((ushort)(c.V1)));
        goto label_171;
        case_25:;
        c.A0 = 1;
        c.RA = 0x801C36E4;
        PrizeDropFall2_cat(c, m);
        c.V0 = psm.ReadU8(c.S0 + 0x80);
        // Adding 0xFF and masking to a byte decrements it. For example, 5 + 0xFF = 0x104, whose
        // low byte is 4, and bit 1 is unaffected by the carry.
        c.A0 = c.V0 + 0xFF;
        c.V0 = c.A0;
        psm.WriteU8(c.S0 + 0x80, unchecked((byte)(c.V0)));
        c.V0 &= 0xFF;
        if (c.V0 == 0)
        {
            goto label_170;
        }
        c.V1 = psm.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A3 = c.V0 + c.V1;
        // Until the timer expires, record field +0x32 alternates between 8 and 2, following bit 1
        // of the count.
        c.V0 = c.A0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 8;
        } else
        {
            c.V0 = 8;
            psm.WriteU16(c.A3 + 0x32, unchecked((ushort)(c.V0)));
            goto label_171;
        }
        c.V0 = 2;
        psm.WriteU16(c.A3 + 0x32, unchecked((ushort)(c.V0)));
        goto label_171;
        case_26:;
        c.S1 = 0x80090000;
        c.S1 += 0x7410;
        // A nonzero word at 0x80097410 causes the word at 0x80097414 to be passed to the release
        // function at 0x80040000-0x384C, after which the flag word is zeroed.
        c.V0 = psm.ReadU32(c.S1);
        if (c.V0 != 0)
        {
            c.A0 = 0x80090000;
            c.A0 = psm.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 + -0x384C);
            c.RA = 0x801C3780;
            Call(c, m, c.V0);
            psm.WriteU32(c.S1, 0);
        }
        // Calls the function at 0x80040000-0x3824 with the constant 0x67C.
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 + -0x3824);
        c.A0 = 0x67C;
        c.RA = 0x801C3798;
        Call(c, m, c.V0);
        // Uses the same S2 split as case_16. Below 0xA9, A1 is 0 and the entry is 0x34 bytes;
        // otherwise A1 is 2 and the entry is 0x20 bytes. A0 keeps the in-table index for the call
        // that follows.
        c.A0 = c.S2 & 0xFFFF;
        c.V0 = (uint)((c.A0 < 0xA9) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
        } else
        {
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V0 += c.A0;
            c.V1 = 0x80040000;
            c.V1 = psm.ReadU32(c.V1 + -0x37D0);
            c.V0 = c.V0 << 2;
            goto label_167;
        }
        c.S2 = c.S2 - 0xA9;
        c.A0 = c.S2 & 0xFFFF;
        c.A1 = 2;
        c.V1 = 0x80040000;
        c.V1 = psm.ReadU32(c.V1 + -0x37CC);
        c.V0 = c.A0 << 5;
        label_167:;
        c.V0 += c.V1;
        c.V1 = 0x80040000;
        c.V1 = psm.ReadU32(c.V1 + -0x37B4);
        // The entry's first word is saved in S1 across the call and then passed with 1 to
        // BottomCornerText_cat, before the entity is destroyed.
        c.S1 = psm.ReadU32(c.V0);
        c.RA = 0x801C37F8;
        Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 0x801C3804;
        BottomCornerText_cat(c, m);
        label_170:;
        c.A0 = c.S0;
        c.RA = 0x801C380C;
        DestroyEntity_cat(c, m);
        // From step 2 onward, +0x7C counts down to zero and is passed to BlinkItem_cat with the
        // entity each frame. Destroyed entities also pass through here.
        label_171:;
        c.V0 = psm.ReadU16(c.S0 + 0x2C);
        c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = psm.ReadU16(c.S0 + 0x7C);
            if (c.V0 != 0)
            {
                c.V0 = psm.ReadU16(c.S0 + 0x7C);
                c.V0 -= 1;
                psm.WriteU16(c.S0 + 0x7C, unchecked((ushort)(c.V0)));
            }
            c.A1 = psm.ReadU16(c.S0 + 0x7C);
            c.A0 = c.S0;
            c.RA = 0x801C384C;
            BlinkItem_cat(c, m);
        }
        // Reloads RA and S0–S5 from the higher frame slots and releases 0x60 bytes.
        label_268:;
        c.RA = psm.ReadU32(c.SP + 0x58);
        c.S5 = psm.ReadU32(c.SP + 0x54);
        c.S4 = psm.ReadU32(c.SP + 0x50);
        c.S3 = psm.ReadU32(c.SP + 0x4C);
        c.S2 = psm.ReadU32(c.SP + 0x48);
        c.S1 = psm.ReadU32(c.SP + 0x44);
        c.S0 = psm.ReadU32(c.SP + 0x40);
        c.SP += 0x60;
    }
}
