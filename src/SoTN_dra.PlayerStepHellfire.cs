using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;



using System.Numerics;
using System.ComponentModel.DataAnnotations;

namespace Recompiled;

public static unsafe partial class SoTN_dra {
#if false // Left out of the build (see README): needs func_80111CC0_dra, which nothing defines
    /// <summary>
    /// The sub-step in the half-word at 0x80073406 picks a handler through the five-word jump table
    /// at 0x800E19E8. S0 is the finished flag. When it is set, or when the half-word at 0x80072F7C
    /// reads 0xFFFF, the sequence ends through func_8010E570_dra(0), anim 0x3D and
    /// func_80111CC0_dra.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayerStepHellfire(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is not a PSMemory.
        PSMemory mem = (PSMemory)m;
        
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x3406);//01976E: lhu
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0              );//01976A: sw s0, 0x0010($sp)
        c.S0 = 0;                                   //019778: addu $s0, $zero, $zero
        // This is an unsigned compare. Sub-steps 5 and above skip the table and go straight to the
        // end check with S0 still zero.
        c.V0 = c.V1 < 0x0005 ? 1u : 0;              //01977C: sltiu $v0, $v1, 0x0005
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 0x14, c.RA              ); //01976C: sw $ra, 0x0014($sp)
        }
        else {
            mem.WriteU32(c.SP + 0x14, c.RA              ); //01976C: sw $ra, 0x0014($sp)
            // The table holds 32-bit addresses, so the index is scaled by 4. For example, sub-step
            // 3 reads 0x800E19F4.
            c.V0 = c.V1 << 2;                           //019780: sll $v0, $v1, 2
            c.At = 0x800E0000;
            c.At = c.At + c.V0;                         //01978C: addu $at, $at, $v0
            c.V0 = mem.ReadU32(c.At + 0x19E8);//019790: lw $v0, 0x19E8($at)
            switch (c.V0) {
            case 0x80116444:
                goto HellfireC1_UnkSnakeStand;
            case 0x80116478:
                goto HellfireC1_Animation;
            case 0x801164A8:
                goto HellfireC2_AlucardReset;
            case 0x801165BC:
                goto HellfireC4_AlucardResetDir;
            case 0x8011660C:
                goto HellfireC5_Finish;
            default:
                // An address outside the five known targets is run through the dispatcher, and
                // this method returns right after.
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        HellfireC1_UnkSnakeStand:
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.A1 = 33;
            c.A2 = 0;
            c.RA = 0x80116458;
            CreateEntFactoryFromEntity_dra(c, m);
            if (c.V0 == 0) {
                c.A0 = 0;
                c.RA = 0x80116468;
                func_8010E570_dra(c, m);
            }
            c.A0 = 1;
            c.RA = 0x80116470;
            SetPlayerAnim(c, m);
            goto HellfireNextStep;
        HellfireC1_Animation:
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x2F7C);
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.V0 = c.S0;
                goto HellfireCadd;
            }
            c.V0 = c.S0;
        HellfireNextStep:
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x3406;
            c.V0 = mem.ReadU16(c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.V1, (ushort)c.V0);
            goto HellfireResult;
        HellfireC2_AlucardReset:
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E0, 0);
            c.RA = 0x801164B8;
            CheckMoveDirection_dra(c, m);
            // Flag 0x2000 in the word at 0x80072EE8 picks which word is masked with 0x8001
            // (0x80072C18 or 0x80072C3C). It also picks the bound on the half at 0x800733DA: below
            // 0xF9 on one side, 8 or more on the other. SetSpeedX_dra(0x30000) runs unless the
            // mask bits are clear, bit 0x8000 at 0x80072BF4 is clear, and that bound holds.
            if (c.V0 != 0) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
                c.V0 = c.V0 & 0x2000;
                if (c.V0 != 0) {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0x2C18);
                    c.V0 = c.V0 & 0x8001;
                    if (c.V0 == 0) {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x2BF4);
                        c.V0 = c.V0 & 0x8000;
                        if (c.V0 == 0) {
                            c.V0 = 0x80070000;
                            // The value is sign-extended, so the compare is signed and 0xFFFF
                            // counts as -1.
                            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DA);
                            c.V0 = (int)c.V0 < 0x00F9 ? 1u : 0;
                            if (c.V0 != 0) {
                                goto HellfireC2_AfterSpeed;
                            }
                        }
                    }
                }
                else {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0x2C3C);
                    c.V0 = c.V0 & 0x8001;
                    if (c.V0 == 0) {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x2BF4);
                        c.V0 = c.V0 & 0x8000;
                        if (c.V0 == 0) {
                            c.V0 = 0x80070000;
                            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DA);
                            c.V0 = (int)c.V0 < 0x0008 ? 1u : 0;
                            if (c.V0 == 0) {
                                goto HellfireC2_AfterSpeed;
                            }
                        }
                    }
                }
                c.A0 = 0x30000;
                c.RA = 0x80116578;
                SetSpeedX_dra(c, m);
            }
        HellfireC2_AfterSpeed:
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x2F7C);
            c.V0 = 0x2;
            if (c.V1 != c.V0) {
                c.V0 = c.S0;
                goto HellfireCadd;
            }
            c.V0 = c.S0;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E0, 0);
            c.A0 = 0x3D;
            c.RA = 0x8011659C;
            SetPlayerAnim(c, m);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x3406);
            c.V0 = c.V0 + 1;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x3406, (ushort)c.V0);
            c.V0 = c.S0;
            goto HellfireCadd;
        HellfireC4_AlucardResetDir:
            c.RA = 0x801165C4;
            CheckMoveDirection_dra(c, m);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x2F7C);
            c.V0 = 0x3;
            if (c.V1 != c.V0) {
                c.V0 = c.S0;
                goto HellfireCadd;
            }
            c.V0 = c.S0;
            c.A0 = 0x3C;
            c.RA = 0x801165E0;
            SetPlayerAnim(c, m);
            c.V0 = 0x80070000;
            c.V0 = c.V0 + 0x3406;
            c.V1 = mem.ReadU16(c.V0);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 + 0x2EE8);
            // The sub-step advances in both branches. Bit 0x4000 also sets S0, so the sequence
            // ends on this same call.
            c.V1 = c.V1 + 1;
            c.A0 = c.A0 & 0x4000;
            if (c.A0 == 0) {
                mem.WriteU16(c.V0, (ushort)c.V1);
                goto HellfireResult;
            }
            mem.WriteU16(c.V0, (ushort)c.V1);
            c.S0 = 0x1;
            goto HellfireResult;
        HellfireC5_Finish:
            c.V1 = 0x10000;
            c.V0 = 0x80070000;
            // One 32-bit compare tests the half-words at 0x80073428 and 0x8007342A together. With
            // the little-endian layout it matches only when the low half is 0xA and the high half
            // is 1.
            c.V0 = mem.ReadU32(c.V0 + 0x3428);
            c.V1 = c.V1 | 0xA;
            if (c.V0 != c.V1) {
                c.A1 = 0x25;
            }
            else {
                c.A1 = 0x25;
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                c.V0 = 0x4;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x2F18, (ushort)c.V0);
                c.A2 = 0;
                c.RA = 0x80116640;
                CreateEntFactoryFromEntity_dra(c, m);
            }
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x342A);
            // The sequence finishes only once the half at 0x8007342A is negative. Otherwise zero
            // goes to the end check.
            if ((int)c.V0 >= 0) {
                c.V0 = c.S0;
                goto HellfireCadd;
            }
            c.V0 = c.S0;
            c.S0 = 0x1;
        }
    HellfireResult:
        c.V0 = c.S0;
    HellfireCadd:
        if (c.V0 != 0) {
            c.V0 = 0xFFFF;
        }
        else {
            c.V0 = 0xFFFF;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x2F7C);
            if (c.V1 != c.V0) {
                goto HellfireReturn;
            }
        }
        c.A0 = 0;
        c.RA = 0x80116680;
        func_8010E570_dra(c, m);
        c.A0 = 0x3D;
        c.RA = 0x80116688;
        SetPlayerAnim(c, m);
        c.RA = 0x80116690;
        func_80111CC0_dra(c, m);
    // Restores the S0 and RA saved at entry and releases the 0x18-byte frame.
    HellfireReturn:
        c.RA = mem.ReadU32(c.SP + 0x14              );//0197EC: lw $ra, 0x0014($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10              );//0197E8: lw $s0, 0x0010($sp)
        c.SP += 0x18;//0197F0: jr $ra | 0197F4: addiu $sp, $sp, 0x0018
    }
#endif
#if false // Left out of the build (see README): needs func_80113EE0, itself left out
    /// <summary>
    /// Sub-step 0 runs the setup once and advances to 1. In sub-step 1, a negative half at
    /// 0x8007342A plays sound 0x6F2 and calls func_8010E570_dra(0). Any other sub-step does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayerStepUnk48(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0              );//0199D8: sw s0, 0x0010($sp)
        // S0 holds the sub-step address across the calls below, which is why it is saved.
        c.S0 = 0x80070000;
        c.S0 += 0x3406;
        mem.WriteU32(c.SP + 0x14, c.RA              );//0199E4: sw $ra, 0x0014($sp)
        c.V1 = mem.ReadU16(c.S0              );
        
        if (c.V1 == 0) {
            c.V0 = 0x1;                                 //0199FC: addiu $v0, $zero, 0x0001
            c.RA = 0x801166E0;
            func_80113EE0(c, m);
            c.A1 = 0;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.V0 = 0x8166;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F60, (ushort)c.V0);
            c.V0 = 0x6;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F04, (ushort)c.V0);
            c.V0 = 0x33;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E0, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, 0);
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3484, (byte)c.V0);
            c.A2 = 0;
            c.RA = 0x80116728;
            CreateEntFactoryFromEntity_dra(c, m);
            // The spawn argument 0x58002C is built from its upper and lower halves.
            c.A1 = 0x580000;
            c.A1 = c.A1 | 0x2C;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.A2 = 0;
            c.RA = 0x80116740;
            CreateEntFactoryFromEntity_dra(c, m);
            // The counter is read again through S0 after the calls rather than reusing V1.
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0, (ushort)c.V0);
        }
        else {
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x342A);
                if ((int)c.V0 < 0) {
                    c.A0 = 0x6F2;
                    c.RA = 0x80116770;
                    PlaySfx(c, m);
                    c.A0 = 0;
                    c.RA = 0x80116778;
                    func_8010E570_dra(c, m);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14              );//019AE4: lw $ra, 0x0014($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10              );//019AE0: lw $s0, 0x0010($sp)
        c.SP += 0x18;//019AEC: jr $ra | 019AF0: addiu $sp, $sp, 0x0018
    }
#endif
    /// <summary>
    /// Both words are cleared on every call. func_8010E570_dra(0) runs unless the half at
    /// 0x80072EF6 is 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayerStepUnk49(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP -= 0x18;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x2EF6);
        c.V0 = 2;//019A3C: addiu $v0, $zero, 0x0002
        mem.WriteU32(c.SP + 0x10, c.RA              );//019A34: sw $ra, 0x0010($sp)
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x33E4, 0              );
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x33E0, 0              );
        if (c.V1 != c.V0) {
            c.A0 = 0;//019A54: addu $a0, $zero, $zero
            c.RA = 0x801167C0;
            func_8010E570_dra(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 0x10              );//019A84: lw $ra, 0x0010($sp)
        c.SP += 0x18;//019A88: jr $ra | 019A8C: addiu $sp, $sp, 0x0018

    }
    /// <summary>
    /// This is a leaf with no stack frame. When the half at 0x80072EF6 is 2, only the two words are
    /// cleared. Otherwise it also stores 0x28 at 0x80073404, sub-step 0, byte 0xCF at 0x80073484,
    /// and zero in both halves at 0x80073428.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayerStepUnk50(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 += 0x33E0;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x33E4, 0              );
        mem.WriteU32(c.A0, 0              );//019AA0: sw $zero, 0x0000($a0)
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x2EF6);
        c.V0 = 2;
        // V0 ends as 0x28 on both paths.
        if (c.V1 == c.V0) {
            c.V0 = 0x28;
            return;
        }
        c.V0 = 0x28;
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x3404, (ushort)c.V0);
        c.V0 = 0xCF;//019B20: addiu $v0, $zero, 0x00CF
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x3406, (ushort)0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x33E4, 0              );
        mem.WriteU32(c.A0, 0              );//019B44: sw $zero, 0x0000($a0)
        c.At = 0x80070000;
        mem.WriteU8(c.At + 0x3484 , (byte)c.V0);
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x3428, (ushort)0);
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x342A, (ushort)0);
    }
    /// <summary>
    /// Leaves 1 in V0 when the form ends and 0 otherwise. Sub-step 0 always gives 0. Otherwise the
    /// form ends when the word at 0x8009744C is nonzero, when bit 8 of the word at 0x80072EEC is
    /// set, or when HandleTransformationMP(0, 1) returns a negative value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BatFormFinished_dra(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x3406);
        c.SP -= 0x18;//019B94: addiu $sp, $sp, 0xFFE8
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 0x10, c.RA              );//019B90: sw $ra, 0x0010($sp)
        }
        else {
            mem.WriteU32(c.SP + 0x10, c.RA              );//019B90: sw $ra, 0x0010($sp)
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x744C);
            if (c.V0 == 0) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x2EEC);
                c.V0 = c.V0 & 8;//019BD4: andi $v0, $v0, 0x0008
                if (c.V0 != 0) {
                    c.A0 = 0;
                }
                else {
                    c.A0 = 0;//019BDC: addu $a0, $zero, $zero
                    c.A1 = 0x1;//019BE4: addiu $a1, $zero, 0x0001
                    c.RA = 0x80116880;
                    HandleTransformationMP(c, m);
                    if ((int)c.V0 >= 0) {
                        goto returnZero;
                    }
                }
            }

            c.A0 = 9;
            c.RA = 0x80116890;
            SetPlayerStep(c, m);
            c.A0 = 0xCA;
            c.RA = 0x80116898;
            SetPlayerAnim(c, m);

            c.A1 = 0x210000;
            c.A1 = c.A1 | 0x2C;
            c.V0 = 0x6;

            c.At = 0x800B0000;
            // 0x800B0000 - 0x25A addresses 0x800AFDA6.
            mem.WriteU16(c.At - 0x25A, (ushort)c.V0);
            c.V0 = 0x810D;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x33EE, (ushort)c.V0);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F86, (ushort)0);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 0x2F88, (ushort)0);
            c.A2 = 0;//019C78: addu $a2, $zero, $zero
            c.RA = 0x801168D8;
            CreateEntFactoryFromEntity_dra(c, m);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 + 0x33E4);
            // The arithmetic shift keeps the sign and rounds toward minus infinity: 5 becomes 2
            // and -5 becomes -3.
            c.V1 = (uint)((int)c.V1 >> 1);//019C94: sra $v1, $v1, 1
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x33E4, c.V1);
            c.V0 = 1;//019CA4: addiu $v0, $zero, 0x0001
            goto atEnd;
        }
    returnZero:
        c.V0 = 0;
    atEnd:
        c.RA = mem.ReadU32(c.SP + 0x10              );//019CBC: lw $ra, 0x0010($sp)
        c.SP += 0x18;//019CC0: jr $ra | 019CC4: addiu $sp, $sp, 0x0018
    }
    /// <summary>
    /// Moves the signed half-word at 0x800733F6 toward the low 16 bits of A0 by 0x10 per call and
    /// clamps at the target. For example, 0x20 toward 0x28 gives 0x28, 5 toward 0x100 gives 0x15,
    /// and an equal value is left as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8011690C_dra(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 0x33F6;
        c.V0 = (uint)(short)mem.ReadU16(c.A1);
        c.A2 = c.A0;
        // The shift pair sign-extends the low 16 bits of the target. A2 keeps the raw value for
        // the clamp store, and its stored low 16 bits are the same.
        c.A0 = c.A0 << 16;//116918: sll $a0, $a0, 16
        c.A0 = (uint)((int)c.A0 >> 16);//11691C: sra $a0, $a0, 16
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        if (c.V0 == 0) {
            c.SP -= 0x10;
        }
        else {
            c.SP -= 0x10;
            c.V0 = c.V1 + 0x10;
            mem.WriteU16(c.A1, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                goto return1;
            }
            // An overshoot is clamped to the target. The re-read below then equals the target, so
            // no downward step follows.
            mem.WriteU16(c.A1, (ushort)c.A2);
        }
        c.V0 = (uint)(short)mem.ReadU16(c.A1);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 - 0x10;
        }
        else {
            c.V0 = c.V1 - 0x10;
            mem.WriteU16(c.A1, (ushort)c.V0);
            c.V0 = c.V0 << 16;//116978: sll $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);//11697C: sra $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);//116984: slt $v0, $v0, $a0
            if (c.V0 != 0) {
                mem.WriteU16(c.A1, (ushort)c.A2);
            }
        }
    return1:
        c.SP += 0x10;//1169C8: addiu $sp, $sp, 0x0010
    }

#if false // Left out of the build (see README): needs CheckWingSmashInput_dra_Impl, which nothing defines
    /// <summary>
    /// A false result from the EasyWingInput pre-hook skips CheckWingSmashInput_dra_Impl entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckWingSmashInput_dra(CpuContext c, IMemory m) {
        if (!PreHook.Run(QualityOfLife.EasyWingInput, c, m)) {
            return;
        }

        CheckWingSmashInput_dra_Impl(c, m);

    }
#endif
}
