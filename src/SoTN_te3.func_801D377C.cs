using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te3 {
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D377C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 56-byte frame holds S0-S3 and RA. S3 keeps the entity pointer from A0 for the rest
        // of the method.
        c.SP -= 56;
        mem.WriteU32(c.SP + 44U, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 48U, c.RA);
        mem.WriteU32(c.SP + 40U, c.S2);
        mem.WriteU32(c.SP + 36U, c.S1);
        mem.WriteU32(c.SP + 32U, c.S0);
        c.V0 = mem.ReadU32(c.S3 + 52U);
        c.V0 &= 256U;
        // When bit 0x100 of the flags word at +52 is set, any state below 8 is passed to
        // func_801BEB38 with 8. The state at +44 is read again afterwards, so whatever that call
        // leaves there is what gets dispatched this frame.
        if (c.V0 != 0U) {
            c.V0 = mem.ReadU16(c.S3 + 44U);
            c.V0 = c.V0 < 8U ? 1U : 0U;
            if (c.V0 != 0U) {
                c.A0 = 8U;
                c.RA = 0x801D37C8U;
                func_801BEB38(c, m);
            }
        }
        c.V1 = mem.ReadU16(c.S3 + 44U);
        c.V0 = c.V1 < 33U ? 1U : 0U;
        uint switch_relocation_id;
        // States 33 and up run no state code, only the common tail.
        if (c.V0 == 0U) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000U;
            c.At = c.At + c.V0;
            // States 0-32 look up a code address in the 33-entry table at 0x801B93C4 (4 bytes per
            // state).
            c.V0 = mem.ReadU32(c.At - 27708);
            switch_relocation_id = c.V0;
            if (switch_relocation_id <= 0x801D39D8U) {
                if (switch_relocation_id <= 0x801D396CU) {
                    if (switch_relocation_id == 0x801D37F4U) {
                        goto L_801D37F4;
                    }
                    if (switch_relocation_id == 0x801D396CU) {
                        goto L_801D396C;
                    }
                } else {
                    if (switch_relocation_id == 0x801D39A4U) {
                        goto L_801D39A4;
                    }
                    if (switch_relocation_id == 0x801D39D8U) {
                        goto L_801D39D8;
                    }
                }
            } else if (switch_relocation_id <= 0x801D3C34U) {
                if (switch_relocation_id == 0x801D3B24U) {
                    goto L_801D3B24;
                }
                if (switch_relocation_id == 0x801D3C34U) {
                    goto L_801D3C34;
                }
            } else {
                if (switch_relocation_id == 0x801D3F0CU) {
                    goto L_801D3F0C;
                }
                if (switch_relocation_id == 0x801D4174U) {
                    goto L_801D4174;
                }
            }
            // An address that matches none of the labels above goes to Dispatcher.Call, and the
            // method returns at once without the common tail.
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801D37F4:
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 2552;
            c.RA = 0x801D3804U;
            TE3_InitializeEntity(c, m);
            c.A0 = 0x00000004U;
            mem.WriteU16(c.S3 + 60U, unchecked((ushort)(0x0000U)));
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32(c.V0 - 14668);
            c.A1 = 0x0000000CU;
            c.RA = 0x801D3820U;
            Dispatcher.Call(c, m, c.V0);
            // The call's result is used as a signed 16-bit index, and -1 is treated as failure. On
            // failure the entity is destroyed and the method leaves through the register restore,
            // skipping func_801D30D4 and the position update.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFU;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S3;
                c.RA = 0x801D383CU;
                TE3_DestroyEntity(c, m);
                goto L_801D41B4;
            }
            // These steps build index*52 from shifts and adds: 2i, then 3i, 12i, 13i and 52i.
            // Example: index 3 gives 156, so the record starts 156 bytes past 0x80086A9C.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 27292;
            c.A0 = c.V0 + c.V1;
            c.A2 = 0x00000000U;
            c.T1 = 0x2AAA0000U;
            c.T1 = c.T1 | 0xAAABU;
            c.T3 = 0x0000025BU;
            c.T2 = 0x00000015U;
            c.A3 = 0x801C0000U;
            c.A3 = c.A3 - 28804;
            c.T0 = 0x0000025AU;
            c.V0 = mem.ReadU32(c.S3 + 52U);
            c.V1 = 0x00800000U;
            // The index goes to +100 and the record address to +124. Flag 0x800000 at +52 is set
            // only after the index test has passed.
            mem.WriteU32(c.S3 + 100U, c.A1);
            mem.WriteU32(c.S3 + 124U, c.A0);
            mem.WriteU16(c.S3 + 22U, unchecked((ushort)(c.T0)));
            c.V0 |= c.V1;
            mem.WriteU32(c.S3 + 52U, c.V0);
            // Exactly 12 records are filled, because A2 is bumped before the test against 12. Each
            // pass moves to the record whose address is the first word of the current one, so the
            // chain from A0 must have at least 12 linked records. A3 walks a table of pointers to
            // 4-byte groups: byte 0 goes to +12 and +36, byte 1 to +13 and +25, byte 2 to +24 and
            // +48, and byte 3 to +37 and +49.
            do {
                Interrupts.Poll(c, m);
                // T1 is 0x2AAAAAAB, 2^32/6 rounded up. HI after the multiply is A2/6, and
                // subtracting the sign word corrects negative A2. The next lines then form A2 % 6.
                // Example: A2 = 8 gives HI = 1, and 8 - 6 = 2 is not below 2, so T3 is chosen.
                long __tmp_mult02 = (long)(int)c.A2 * (long)(int)c.T1;
                c.LO = (uint)__tmp_mult02;
                c.HI = (uint)(__tmp_mult02 >> 32);
                c.A1 = mem.ReadU32(c.A3);
                c.V0 = (uint)((int)c.A2 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.V0 = c.A2 - c.V0;
                c.V0 = (int)c.V0 < 2 ? 1U : 0U;
                // Within each run of six parts, the first two get T0 and the other four get T3.
                // Parts 0, 1, 6 and 7 get 0x25A; parts 2-5 and 8-11 get 0x25B.
                if (c.V0 != 0U) {
                    mem.WriteU16(c.A0 + 14U, unchecked((ushort)(c.T0)));
                } else {
                    mem.WriteU16(c.A0 + 14U, unchecked((ushort)(c.T3)));
                }
                mem.WriteU16(c.A0 + 26U, unchecked((ushort)(c.T2)));
                c.V0 = mem.ReadU8(c.A1);
                mem.WriteU8(c.A0 + 36U, unchecked((byte)(c.V0)));
                mem.WriteU8(c.A0 + 12U, unchecked((byte)(c.V0)));
                c.V0 = mem.ReadU8(c.A1 + 2U);
                mem.WriteU8(c.A0 + 48U, unchecked((byte)(c.V0)));
                mem.WriteU8(c.A0 + 24U, unchecked((byte)(c.V0)));
                c.V0 = mem.ReadU8(c.A1 + 1U);
                mem.WriteU8(c.A0 + 25U, unchecked((byte)(c.V0)));
                mem.WriteU8(c.A0 + 13U, unchecked((byte)(c.V0)));
                c.V0 = mem.ReadU8(c.A1 + 3U);
                c.A2 = c.A2 + 1;
                mem.WriteU8(c.A0 + 49U, unchecked((byte)(c.V0)));
                mem.WriteU8(c.A0 + 37U, unchecked((byte)(c.V0)));
                c.V1 = mem.ReadU16(c.S3 + 36U);
                c.V0 = 0x00000008U;
                mem.WriteU16(c.A0 + 50U, unchecked((ushort)(c.V0)));
                c.V0 = (int)c.A2 < 12 ? 1U : 0U;
                mem.WriteU16(c.A0 + 38U, unchecked((ushort)(c.V1)));
                c.A0 = mem.ReadU32(c.A0);
                if (c.V0 == 0U) {
                    break;
                }
                c.A3 = c.A3 + 4;
            } while (true);
            c.A3 = c.A3 + 4;
            c.A0 = 0x0000003CU;
            c.A1 = c.S3 + 188;
            c.RA = 0x801D3948U;
            // The entity made with 0x3C goes in the slot at +188. Then +156 is set to 0x400, +236
            // is cleared, and +138 gets 0x300, the count state 3 runs down, before func_801BEB38
            // is called with 2.
            TE3_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 0x00000002U;
            c.V0 = 0x00000400U;
            mem.WriteU16(c.S3 + 156U, unchecked((ushort)(c.V0)));
            c.V0 = 0x00000300U;
            mem.WriteU16(c.S3 + 236U, unchecked((ushort)(0x0000U)));
            mem.WriteU16(c.S3 + 138U, unchecked((ushort)(c.V0)));
            c.RA = 0x801D3964U;
            func_801BEB38(c, m);
            goto L_801D4174;
            L_801D396C:
            c.RA = 0x801D3974U;
            TE3_GetDistanceToPlayerX(c, m);
            // Both tests are signed and strict. The entity moves on only when
            // TE3_GetDistanceToPlayerX and func_801BDFE0 each return below 64; otherwise it stays
            // in this state.
            c.V0 = (int)c.V0 < 64 ? 1U : 0U;
            if (c.V0 == 0U) {
                goto L_801D4174;
            }
            c.RA = 0x801D3988U;
            func_801BDFE0(c, m);
            c.V0 = (int)c.V0 < 64 ? 1U : 0U;
            if (c.V0 == 0U) {
                goto L_801D4174;
            }
            c.A0 = 0x00000003U;
            c.RA = 0x801D399CU;
            func_801BEB38(c, m);
            goto L_801D4174;
            L_801D39A4:
            c.V0 = mem.ReadU16(c.S3 + 138U);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S3 + 138U, unchecked((ushort)(c.V0)));
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A0 = 0x00000004U;
                goto L_801D4174;
            }
            c.A0 = 0x00000004U;
            c.V0 = 0x00000003U;
            mem.WriteU16(c.S3 + 138U, unchecked((ushort)(0x0000U)));
            mem.WriteU16(c.S3 + 60U, unchecked((ushort)(c.V0)));
            c.RA = 0x801D39D0U;
            func_801BEB38(c, m);
            goto L_801D4174;
            L_801D39D8:
            c.V0 = mem.ReadU16(c.S3 + 46U);
            // Substate +46 is 0 only on the first frame of this state. That frame loads the
            // 512-frame countdown at +142 and moves to substate 1, so later frames never reload
            // it.
            if (c.V0 != 0U) {
                c.V1 = 0x00000200U;
            } else {
                c.V1 = 0x00000200U;
                c.V0 = mem.ReadU16(c.S3 + 46U);
                mem.WriteU16(c.S3 + 142U, unchecked((ushort)(c.V1)));
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S3 + 46U, unchecked((ushort)(c.V0)));
            }
            c.RA = 0x801D3A00U;
            func_801BE058(c, m);
            c.A1 = 0x80070000U;
            c.A1 = c.A1 + 11912;
            c.A0 = c.S3 + 0;
            c.RA = 0x801D3A10U;
            TE3_GetAngleBetweenEntities(c, m);
            c.A0 = 0x00000010U;
            c.V0 = c.V0 << 16;
            // +140 holds the current heading. The value returned for it, 0x10 and the target angle
            // becomes the new heading, stored at +140 after the cosine step.
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S3 + 140U);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801D3A24U;
            TE3_GetNormalizedAngle(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0 + 0;
            c.S1 = mem.ReadU32(c.S3 + 144U);
            c.S2 = c.V0 + 0;
            c.RA = 0x801D3A3CU;
            SoTN_main.rcos(c, m);
            // Velocity uses the speed at +144 from before this frame's increase. +8 becomes
            // speed*rcos(heading) >> 12 and +12 becomes speed*rsin(heading) >> 12, where rcos and
            // rsin use 4096 for 1.0. Example: speed 0x8000 at heading 0 gives +8 = 0x8000 and +12
            // = 0.
            long __tmp_mult03 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)__tmp_mult03;
            c.HI = (uint)(__tmp_mult03 >> 32);
            c.A0 = c.S0 + 0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S3 + 8U, c.V0);
            c.RA = 0x801D3A54U;
            SoTN_main.rsin(c, m);
            long __tmp_mult04 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)__tmp_mult04;
            c.HI = (uint)(__tmp_mult04 >> 32);
            // Speed grows by 0x400 per frame and is capped at 0xC000. Example: 0xBE00 would become
            // 0xC200, which is over the cap, so 0xC000 is stored.
            c.S1 = c.S1 + 1024;
            mem.WriteU16(c.S3 + 140U, unchecked((ushort)(c.S2)));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S3 + 12U, c.V0);
            c.V0 = 0x0000C000U;
            c.V0 = (int)c.V0 < (int)c.S1 ? 1U : 0U;
            if (c.V0 != 0U) {
                c.S1 = 0x0000C000U;
            }
            // If either low bit of the byte at +72 is set, the stored speed becomes -0xC000
            // (0xFFFF4000). Next frame's velocity then points opposite the heading.
            c.V0 = mem.ReadU8(c.S3 + 72U);
            c.V0 &= 3U;
            if (c.V0 != 0U) {
                c.S1 = 0xFFFF0000U;
                c.S1 = c.S1 | 0x00004000U;
            }
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S3 + 128U);
            mem.WriteU32(c.S3 + 144U, c.S1);
            // +128 counts from 64 down to 0, and on the frame it reads 0 it is reloaded without a
            // decrement. New offsets at +164, +166 and +168 are therefore drawn every 65 frames,
            // each as (random & 31) - 16, giving -16..15.
            if (c.V0 != 0U) {
                c.V1 = c.V0 + 0;
            } else {
                c.V1 = c.V0 + 0;
                c.V0 = 0x00000040U;
                mem.WriteU16(c.S3 + 128U, unchecked((ushort)(c.V0)));
                c.RA = 0x801D3AB8U;
                Random_te3(c, m);
                c.V0 = c.V0 & 0x0000001FU;
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 164U, unchecked((ushort)(c.V0)));
                c.RA = 0x801D3AC8U;
                Random_te3(c, m);
                c.V0 = c.V0 & 0x0000001FU;
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 166U, unchecked((ushort)(c.V0)));
                c.RA = 0x801D3AD8U;
                Random_te3(c, m);
                c.V0 = c.V0 & 0x0000001FU;
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 168U, unchecked((ushort)(c.V0)));
                goto L_801D3AF0;
            }
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S3 + 128U, unchecked((ushort)(c.V0)));
            L_801D3AF0:
            c.RA = 0x801D3AF8U;
            func_801D3610(c, m);
            // +142 is decremented after movement. When its low 16 bits reach 0, after 512 frames,
            // func_801BEB38 is called with 5.
            c.V0 = mem.ReadU16(c.S3 + 142U);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S3 + 142U, unchecked((ushort)(c.V0)));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) {
                goto L_801D4174;
            }
            c.A0 = 0x00000005U;
            c.RA = 0x801D3B1CU;
            func_801BEB38(c, m);
            goto L_801D4174;
            L_801D3B24:
            c.V1 = mem.ReadU16(c.S3 + 46U);
            // Substates 6 and up do nothing here. Substates 0-5 are looked up in the 6-entry table
            // at 0x801B944C.
            c.V0 = c.V1 < 6U ? 1U : 0U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
                goto L_801D4174;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 27572);
            switch_relocation_id = c.V0;
            if (switch_relocation_id <= 0x801D3C0CU) {
                if (switch_relocation_id <= 0x801D3BB8U) {
                    if (switch_relocation_id == 0x801D3B50U) {
                        goto L_801D3B50;
                    }
                    if (switch_relocation_id == 0x801D3B98U) {
                        goto L_801D3B98;
                    }
                    if (switch_relocation_id == 0x801D3BB8U) {
                        goto L_801D3BB8;
                    }
                } else {
                    if (switch_relocation_id == 0x801D3BD8U) {
                        goto L_801D3BD8;
                    }
                    if (switch_relocation_id == 0x801D3BE8U) {
                        goto L_801D3BE8;
                    }
                    if (switch_relocation_id == 0x801D3C0CU) {
                        goto L_801D3C0C;
                    }
                }
            } else if (switch_relocation_id <= 0x801D44C8U) {
                if (switch_relocation_id == 0x801D4314U) {
                    goto L_801D4314;
                }
                if (switch_relocation_id == 0x801D4490U) {
                    goto L_801D4490;
                }
                if (switch_relocation_id == 0x801D44C8U) {
                    goto L_801D44C8;
                }
            } else if (switch_relocation_id <= 0x801D4648U) {
                if (switch_relocation_id == 0x801D44FCU) {
                    goto L_801D44FC;
                }
                if (switch_relocation_id == 0x801D4648U) {
                    goto L_801D4648;
                }
            } else {
                if (switch_relocation_id == 0x801D4758U) {
                    goto L_801D4758;
                }
                if (switch_relocation_id == 0x801D4A2CU) {
                    goto L_801D4A2C;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801D3B50:
            c.A1 = 0x80070000U;
            c.A1 = c.A1 + 11912;
            c.A0 = c.S3 + 0;
            c.RA = 0x801D3B60U;
            TE3_GetAngleBetweenEntities(c, m);
            // This builds four halfwords at SP+16 for func_801D3458: 0x280, the angle to the
            // target plus 0x800, 0x440 and 0x20. 0x800 is half of a 4096-unit turn, so the second
            // value points directly away from the target.
            c.A0 = c.SP + 0x00000010U;
            c.V1 = 0x00000280U;
            c.V0 = c.V0 + 0x00000800U;
            mem.WriteU16(c.SP + 0x00000012U, unchecked((ushort)(c.V0)));
            c.V0 = 0x00000440U;
            c.S0 = 0x00000020U;
            mem.WriteU16(c.SP + 0x00000010U, unchecked((ushort)(c.V1)));
            mem.WriteU16(c.SP + 0x00000014U, unchecked((ushort)(c.V0)));
            mem.WriteU16(c.SP + 0x00000016U, unchecked((ushort)(c.S0)));
            c.RA = 0x801D3B88U;
            func_801D3458(c, m);
            c.V0 = mem.ReadU16(c.S3 + 46U);
            mem.WriteU16(c.S3 + 128U, unchecked((ushort)(c.S0)));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 46U, unchecked((ushort)(c.V0)));
            // Substate 0 falls through to here, so the 32-frame count at +128 already ticks on the
            // frame it is loaded. The substate advances when the count reaches 0.
            L_801D3B98:
            c.RA = 0x801D3BA0U;
            func_801D3610(c, m);
            c.V0 = mem.ReadU16(c.S3 + 128U);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S3 + 128U, unchecked((ushort)(c.V0)));
            c.V0 = c.V0 << 16;
            goto L_801D3BEC;
            L_801D3BB8:
            c.A0 = c.S3 + 130;
            c.A1 = 0x00000300U;
            c.A2 = 0x00000020U;
            c.RA = 0x801D3BC8U;
            func_801D36FC(c, m);
            if (c.V0 != 0U) {
                goto L_801D3BF4;
            }
            goto L_801D4174;
            // Substate 3 sets the byte at +336 to 1 and advances at once. Substate 4 then waits
            // until that byte reads 0; this method only ever writes 1 there.
            L_801D3BD8:
            c.V0 = mem.ReadU16(c.S3 + 46U);
            c.V1 = 0x00000001U;
            mem.WriteU8(c.S3 + 336U, unchecked((byte)(c.V1)));
            goto L_801D3BF8;
            L_801D3BE8:
            c.V0 = mem.ReadU8(c.S3 + 336U);
            L_801D3BEC:
            if (c.V0 != 0U) {
                goto L_801D4174;
            }
            L_801D3BF4:
            c.V0 = mem.ReadU16(c.S3 + 46U);
            L_801D3BF8:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 46U, unchecked((ushort)(c.V0)));
            goto L_801D4174;
            // Substate 5 waits on func_801D36FC with +130, 0 and 0x10, then calls func_801BEB38
            // with 4.
            L_801D3C0C:
            c.A0 = c.S3 + 130;
            c.A1 = 0x00000000U;
            c.A2 = 0x00000010U;
            c.RA = 0x801D3C1CU;
            func_801D36FC(c, m);
            if (c.V0 == 0U) {
                goto L_801D4174;
            }
            c.A0 = 0x00000004U;
            c.RA = 0x801D3C2CU;
            func_801BEB38(c, m);
            goto L_801D4174;
            L_801D3C34:
            c.RA = 0x801D3C3CU;
            Random_te3(c, m);
            // About one frame in 16 (random & 15 == 0), 0x801BE768 is asked for an entity, with A0
            // = 0x8007D308 and A1 = A0 + 6016. A zero result means nothing is spawned this frame.
            c.V0 = c.V0 & 0x0000000FU;
            if (c.V0 == 0U) {
                c.A0 = 0x80080000U;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801D3C58U;
                Dispatcher.Call(c, m, 0x801BE768U);
                c.S2 = c.V0 + 0;
                if (c.S2 == 0U) {
                    c.A0 = 0x00000002U;
                } else {
                    c.A0 = 0x00000002U;
                    c.A1 = c.S3 + 0;
                    c.A2 = c.S2 + 0;
                    c.RA = 0x801D3C70U;
                    TE3_CreateEntityFromEntity(c, m);
                    c.V0 = 0x00000001U;
                    mem.WriteU16(c.S2 + 48U, unchecked((ushort)(c.V0)));
                    c.V0 = mem.ReadU16(c.S3 + 132U);
                    // (v + (v >>> 31)) >> 1 halves a signed halfword, rounding toward zero.
                    // Example: -5 gives -2 and 5 gives 2. The spawned entity is shifted by half of
                    // +132/+134, then by -16..15 on each axis.
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S2 + 2U);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V0)));
                    c.V0 = mem.ReadU16(c.S3 + 134U);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S2 + 6U);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V0)));
                    c.RA = 0x801D3CCCU;
                    Random_te3(c, m);
                    c.V1 = mem.ReadU16(c.S2 + 2U);
                    c.V0 = c.V0 & 0x0000001FU;
                    c.V1 = c.V1 - 16;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V1)));
                    c.RA = 0x801D3CE4U;
                    Random_te3(c, m);
                    c.A0 = 0x000000D0U;
                    c.V1 = mem.ReadU16(c.S2 + 6U);
                    c.V0 = c.V0 & 0x0000001FU;
                    mem.WriteU16(c.S2 + 36U, unchecked((ushort)(c.A0)));
                    c.V1 = c.V1 - 16;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V1)));
                }
            }
            // Substate 0 seeds +164..+168 with 0x40, loads 0x80 into +128, clears +60 and falls
            // into substate 1. Substate 2 jumps to the vertical-velocity branch, and 3 and up do
            // nothing.
            c.V1 = mem.ReadU16(c.S3 + 46U);
            c.V0 = 0x00000001U;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0U) {
                    if (c.V1 == 0U) {
                        c.V0 = 0x00000040U;
                        goto L_801D3D3C;
                    }
                    c.V0 = 0x00000040U;
                    goto L_801D4174;
                }
                c.V0 = 0x00000002U;
                if (c.V1 != c.V0) {
                    goto L_801D4174;
                }
                goto L_801D3EE0;
                L_801D3D3C:
                c.V1 = mem.ReadU16(c.S3 + 46U);
                mem.WriteU16(c.S3 + 164U, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.S3 + 166U, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.S3 + 168U, unchecked((ushort)(c.V0)));
                c.V0 = 0x00000080U;
                mem.WriteU16(c.S3 + 128U, unchecked((ushort)(c.V0)));
                mem.WriteU16(c.S3 + 60U, unchecked((ushort)(0x0000U)));
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S3 + 46U, unchecked((ushort)(c.V1)));
            }
            c.A0 = c.S3 + 130;
            c.A1 = 0x00000200U;
            c.A2 = 0x00000010U;
            c.RA = 0x801D3D70U;
            func_801D36FC(c, m);
            c.RA = 0x801D3D78U;
            func_801D3610(c, m);
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32(c.V0 - 14252);
            c.V0 = c.V0 & 0x00000001U;
            // On frames where bit 0 of the word at 0x8003C854 is set, an entity is spawned with
            // 0x37. Its +30 gets ratan2(+134, +132) and its +36 gets a copy of +136.
            if (c.V0 != 0U) {
                c.A0 = 0x80080000U;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801D3DA0U;
                Dispatcher.Call(c, m, 0x801BE768U);
                c.S2 = c.V0 + 0;
                if (c.S2 == 0U) {
                    c.A0 = 0x00000037U;
                } else {
                    c.A0 = 0x00000037U;
                    c.A1 = c.S3 + 0;
                    c.A2 = c.S2 + 0;
                    c.RA = 0x801D3DB8U;
                    TE3_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S3 + 132U);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S2 + 2U);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V0)));
                    c.V0 = mem.ReadU16(c.S3 + 134U);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S2 + 6U);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V0)));
                    c.A0 = (uint)(int)(short)mem.ReadU16(c.S3 + 134U);
                    c.A1 = (uint)(int)(short)mem.ReadU16(c.S3 + 132U);
                    c.RA = 0x801D3E18U;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.V0 + 0;
                    mem.WriteU16(c.S2 + 30U, unchecked((ushort)(c.S0)));
                    c.V0 = mem.ReadU16(c.S3 + 136U);
                    mem.WriteU16(c.S2 + 36U, unchecked((ushort)(c.V0)));
                    c.RA = 0x801D3E2CU;
                    Random_te3(c, m);
                    // The push is along the angle plus 1024, a quarter of a 4096-unit turn, so it
                    // is at right angles to the ratan2 direction. A random r in -16..15 adds
                    // r*rcos >> 12 to x and r*rsin >> 12 to y. Example: angle 0 gives 1024, where
                    // rcos is 0 and rsin is 4096, so only y moves, by r.
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.S0 = c.S0 + 1024;
                    c.A0 = c.S0 + 0;
                    c.S1 = c.V0 & 0x0000001FU;
                    c.S1 = c.S1 - 16;
                    c.RA = 0x801D3E48U;
                    SoTN_main.rcos(c, m);
                    long __tmp_mult05 = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)__tmp_mult05;
                    c.HI = (uint)(__tmp_mult05 >> 32);
                    c.A0 = c.S0 + 0;
                    c.V1 = mem.ReadU16(c.S2 + 2U);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V1)));
                    c.RA = 0x801D3E68U;
                    SoTN_main.rsin(c, m);
                    long __tmp_mult06 = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)__tmp_mult06;
                    c.HI = (uint)(__tmp_mult06 >> 32);
                    c.V1 = mem.ReadU16(c.S2 + 6U);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V1)));
                }
            }
            // The function pointer at 0x8003C6D8 is called with 0x7FE whenever the low three bits
            // of +128 are zero. The test comes before the decrement, so it fires at 128, 120, … 8:
            // 16 times in the 128 frames.
            c.V0 = mem.ReadU16(c.S3 + 128U);
            c.V0 &= 7U;
            if (c.V0 == 0U) {
                c.V0 = 0x80040000U;
                c.V0 = mem.ReadU32(c.V0 - 14632);
                c.A0 = 0x000007FEU;
                c.RA = 0x801D3EA8U;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S3 + 128U);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S3 + 128U, unchecked((ushort)(c.V0)));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) {
                c.A0 = 0x80000000U;
                goto L_801D4174;
            }
            // When +128 reaches 0, the top bit of the flags word at +52 is set and the substate
            // moves to 2.
            c.A0 = 0x80000000U;
            c.V0 = mem.ReadU16(c.S3 + 46U);
            c.V1 = mem.ReadU32(c.S3 + 52U);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | c.A0;
            mem.WriteU32(c.S3 + 52U, c.V1);
            mem.WriteU16(c.S3 + 46U, unchecked((ushort)(c.V0)));
            goto L_801D4174;
            L_801D3EE0:
            c.RA = 0x801D3EE8U;
            func_801BE058(c, m);
            c.A0 = c.S3 + 130;
            c.A1 = 0x00000700U;
            c.A2 = 0x00000008U;
            c.RA = 0x801D3EF8U;
            func_801D36FC(c, m);
            c.V0 = mem.ReadU32(c.S3 + 12U);
            c.V0 = c.V0 + 4096;
            mem.WriteU32(c.S3 + 12U, c.V0);
            goto L_801D4174;
            L_801D3F0C:
            c.V0 = 0x80040000U;
            // Every 16th value of the word at 0x8003C854 spawns an entity at the full +132/+134
            // offsets, not halved as in state 6.
            c.V0 = mem.ReadU32(c.V0 - 14252);
            c.V0 &= 15U;
            if (c.V0 == 0U) {
                c.A0 = 0x80080000U;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801D3F34U;
                Dispatcher.Call(c, m, 0x801BE768U);
                c.S2 = c.V0 + 0;
                if (c.S2 == 0U) {
                    c.A0 = 0x00000037U;
                } else {
                    c.A0 = 0x00000037U;
                    c.A1 = c.S3 + 0;
                    c.A2 = c.S2 + 0;
                    c.RA = 0x801D3F4CU;
                    TE3_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S2 + 2U);
                    c.V1 = mem.ReadU16(c.S3 + 132U);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V0)));
                    c.V0 = mem.ReadU16(c.S2 + 6U);
                    c.V1 = mem.ReadU16(c.S3 + 134U);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V0)));
                }
            }
            // State 7 changes values by 16 per frame from two input halfwords, at 0x80096F48 and
            // 0x80096F40. In the first, bits 0x10/0x40 raise or lower +156, 0x20/0x80 do +158,
            // 0x2000/0x8000 do +160 and 0x1000/0x4000 do +130. In the second, bits 0x1000/0x4000
            // do +138. Each bit is tested on its own, so opposing bits cancel.
            c.V1 = 0x80090000U;
            c.V1 = c.V1 + 28488;
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 16U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 156U);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S3 + 156U, unchecked((ushort)(c.V0)));
            }
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 64U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 156U);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 156U, unchecked((ushort)(c.V0)));
            }
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 32U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 158U);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S3 + 158U, unchecked((ushort)(c.V0)));
            }
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 128U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 158U);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 158U, unchecked((ushort)(c.V0)));
            }
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 8192U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 160U);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S3 + 160U, unchecked((ushort)(c.V0)));
            }
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 32768U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 160U);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 160U, unchecked((ushort)(c.V0)));
            }
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 4096U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 130U);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S3 + 130U, unchecked((ushort)(c.V0)));
            }
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 16384U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 130U);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 130U, unchecked((ushort)(c.V0)));
            }
            c.V0 = 0x80090000U;
            c.V0 = mem.ReadU16(c.V0 + 28480);
            c.V0 &= 4096U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 138U);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S3 + 138U, unchecked((ushort)(c.V0)));
            }
            c.V0 = 0x80090000U;
            c.V0 = mem.ReadU16(c.V0 + 28480);
            c.V0 &= 16384U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S3 + 138U);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S3 + 138U, unchecked((ushort)(c.V0)));
            }
            // Bit 0x100 zeroes +156, +158, +160 and +130 after the changes above, so it overrides
            // them. +138 is left unchanged.
            c.V0 = mem.ReadU16(c.V1);
            c.V0 &= 256U;
            if (c.V0 != 0U) {
                mem.WriteU16(c.S3 + 156U, unchecked((ushort)(0x0000U)));
                mem.WriteU16(c.S3 + 158U, unchecked((ushort)(0x0000U)));
                mem.WriteU16(c.S3 + 160U, unchecked((ushort)(0x0000U)));
                mem.WriteU16(c.S3 + 130U, unchecked((ushort)(0x0000U)));
            }
            // The five values are printed as signed halfwords, each with its own format string
            // from 0x801B939C onward.
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S3 + 156U);
            c.A0 = 0x801C0000U;
            c.A0 = c.A0 - 27748;
            c.RA = 0x801D4124U;
            SoTN_main.FntPrint(c, m);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S3 + 158U);
            c.A0 = 0x801C0000U;
            c.A0 = c.A0 - 27740;
            c.RA = 0x801D4138U;
            SoTN_main.FntPrint(c, m);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S3 + 160U);
            c.A0 = 0x801C0000U;
            c.A0 = c.A0 - 27732;
            c.RA = 0x801D414CU;
            SoTN_main.FntPrint(c, m);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S3 + 138U);
            c.A0 = 0x801C0000U;
            c.A0 = c.A0 - 27724;
            c.RA = 0x801D4160U;
            SoTN_main.FntPrint(c, m);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S3 + 130U);
            c.A0 = 0x801C0000U;
            c.A0 = c.A0 - 27716;
            c.RA = 0x801D4174U;
            SoTN_main.FntPrint(c, m);
        }
        L_801D4174:
        c.RA = 0x801D417CU;
        // Every state that doesn't return early ends here. After func_801D30D4, +16 and +18 are
        // set to half of +132 and +134, rounded toward zero as above.
        func_801D30D4(c, m);
        c.V0 = mem.ReadU16(c.S3 + 132U);
        c.A0 = mem.ReadU16(c.S3 + 134U);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.A0 = c.A0 << 16;
        c.V0 = (uint)((int)c.A0 >> 16);
        c.A0 = c.A0 >> 31;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 16U, unchecked((ushort)(c.V1)));
        mem.WriteU16(c.S3 + 18U, unchecked((ushort)(c.V0)));
        // The failed-index path enters here, past the tail, because the entity has just been
        // destroyed.
        L_801D41B4:
        c.RA = mem.ReadU32(c.SP + 48U);
        c.S3 = mem.ReadU32(c.SP + 44U);
        c.S2 = mem.ReadU32(c.SP + 40U);
        c.S1 = mem.ReadU32(c.SP + 36U);
        c.S0 = mem.ReadU32(c.SP + 32U);
        c.SP += 56;
        return;
        // This block works on the entity in S1 and follows the same steps as above with other
        // numbers: the init data is at 0x80180A28, the parts get 0x25E/0x25F, and +236 is set to
        // 2.
        L_801D4314:
        c.A0 = 0x80180000U;
        c.A0 = c.A0 + 2600;
        c.RA = 0x801D4324U;
        TE3_InitializeEntity(c, m);
        c.A0 = 0x00000004U;
        mem.WriteU16(c.S1 + 60U, unchecked((ushort)(0x0000U)));
        c.V0 = 0x80040000U;
        c.V0 = mem.ReadU32(c.V0 - 14668);
        c.A1 = 0x0000000CU;
        c.RA = 0x801D4340U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFU;
        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 0x801D435CU;
            TE3_DestroyEntity(c, m);
            goto L_801D4A6C;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000U;
        c.V1 = c.V1 + 27292;
        c.A0 = c.V0 + c.V1;
        c.A2 = 0x00000000U;
        c.T1 = 0x2AAA0000U;
        c.T1 = c.T1 | 0xAAABU;
        c.T3 = 0x0000025FU;
        c.T2 = 0x00000015U;
        c.A3 = 0x801C0000U;
        c.A3 = c.A3 - 28756;
        c.T0 = 0x0000025EU;
        c.V0 = mem.ReadU32(c.S1 + 52U);
        c.V1 = 0x00800000U;
        mem.WriteU32(c.S1 + 100U, c.A1);
        mem.WriteU32(c.S1 + 124U, c.A0);
        mem.WriteU16(c.S1 + 22U, unchecked((ushort)(c.T0)));
        c.V0 |= c.V1;
        mem.WriteU32(c.S1 + 52U, c.V0);
        do {
            Interrupts.Poll(c, m);
            long __tmp_mult07 = (long)(int)c.A2 * (long)(int)c.T1;
            c.LO = (uint)__tmp_mult07;
            c.HI = (uint)(__tmp_mult07 >> 32);
            c.A1 = mem.ReadU32(c.A3);
            c.V0 = (uint)((int)c.A2 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.A2 - c.V0;
            c.V0 = (int)c.V0 < 2 ? 1U : 0U;
            if (c.V0 != 0U) {
                mem.WriteU16(c.A0 + 14U, unchecked((ushort)(c.T0)));
            } else {
                mem.WriteU16(c.A0 + 14U, unchecked((ushort)(c.T3)));
            }
            mem.WriteU16(c.A0 + 26U, unchecked((ushort)(c.T2)));
            c.V0 = mem.ReadU8(c.A1);
            mem.WriteU8(c.A0 + 36U, unchecked((byte)(c.V0)));
            mem.WriteU8(c.A0 + 12U, unchecked((byte)(c.V0)));
            c.V0 = mem.ReadU8(c.A1 + 2U);
            mem.WriteU8(c.A0 + 48U, unchecked((byte)(c.V0)));
            mem.WriteU8(c.A0 + 24U, unchecked((byte)(c.V0)));
            c.V0 = mem.ReadU8(c.A1 + 1U);
            mem.WriteU8(c.A0 + 25U, unchecked((byte)(c.V0)));
            mem.WriteU8(c.A0 + 13U, unchecked((byte)(c.V0)));
            c.V0 = mem.ReadU8(c.A1 + 3U);
            c.A2 = c.A2 + 1;
            mem.WriteU8(c.A0 + 49U, unchecked((byte)(c.V0)));
            mem.WriteU8(c.A0 + 37U, unchecked((byte)(c.V0)));
            c.V1 = mem.ReadU16(c.S1 + 36U);
            c.V0 = 0x00000008U;
            mem.WriteU16(c.A0 + 50U, unchecked((ushort)(c.V0)));
            c.V0 = (int)c.A2 < 12 ? 1U : 0U;
            mem.WriteU16(c.A0 + 38U, unchecked((ushort)(c.V1)));
            c.A0 = mem.ReadU32(c.A0);
            if (c.V0 == 0U) {
                break;
            }
            c.A3 = c.A3 + 4;
        } while (true);
        c.A3 = c.A3 + 4;
        c.A0 = 0x0000003CU;
        c.A1 = c.S1 + 188;
        c.RA = 0x801D4468U;
        TE3_CreateEntityFromCurrentEntity(c, m);
        c.A0 = 0x00000002U;
        c.V0 = 0x00000002U;
        mem.WriteU16(c.S1 + 236U, unchecked((ushort)(c.V0)));
        c.V0 = 0x00000400U;
        mem.WriteU16(c.S1 + 156U, unchecked((ushort)(c.V0)));
        c.V0 = 0x00000300U;
        mem.WriteU16(c.S1 + 138U, unchecked((ushort)(c.V0)));
        c.RA = 0x801D4488U;
        func_801BEB38(c, m);
        goto L_801D4A2C;
        L_801D4490:
        c.RA = 0x801D4498U;
        TE3_GetDistanceToPlayerX(c, m);
        // Here the entity moves on when the X distance is below 104 and func_801BDFE0 returns
        // below 96.
        c.V0 = (int)c.V0 < 104 ? 1U : 0U;
        if (c.V0 == 0U) {
            goto L_801D4A2C;
        }
        c.RA = 0x801D44ACU;
        func_801BDFE0(c, m);
        c.V0 = (int)c.V0 < 96 ? 1U : 0U;
        if (c.V0 == 0U) {
            goto L_801D4A2C;
        }
        c.A0 = 0x00000003U;
        c.RA = 0x801D44C0U;
        func_801BEB38(c, m);
        goto L_801D4A2C;
        L_801D44C8:
        c.V0 = mem.ReadU16(c.S1 + 138U);
        c.V0 = c.V0 - 16;
        mem.WriteU16(c.S1 + 138U, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.A0 = 0x00000004U;
            goto L_801D4A2C;
        }
        c.A0 = 0x00000004U;
        c.V0 = 0x00000003U;
        mem.WriteU16(c.S1 + 138U, unchecked((ushort)(0x0000U)));
        mem.WriteU16(c.S1 + 60U, unchecked((ushort)(c.V0)));
        c.RA = 0x801D44F4U;
        func_801BEB38(c, m);
        goto L_801D4A2C;
        L_801D44FC:
        c.V1 = mem.ReadU16(c.S1 + 46U);
        c.V0 = 0x00000001U;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0U) {
                if (c.V1 == 0U) {
                    c.V1 = 0x00000060U;
                    goto L_801D4530;
                }
                c.V1 = 0x00000060U;
                goto L_801D4A2C;
            }
            c.V0 = 0x00000002U;
            if (c.V1 != c.V0) {
                goto L_801D4A2C;
            }
            goto L_801D460C;
            L_801D4530:
            c.V0 = mem.ReadU16(c.S1 + 46U);
            mem.WriteU16(c.S1 + 142U, unchecked((ushort)(c.V1)));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46U, unchecked((ushort)(c.V0)));
        }
        // Here the direction is fixed once rather than steered. |dx| and |dy| are formed from the
        // halfwords at 0x80072E8A/0x80072E8E minus the entity's +2/+6, and the entity moves at
        // ±0x20000 along the larger axis only. A tie goes to the vertical axis, and a zero or
        // negative difference gives the negative speed. Example: dx = 40 and dy = -10 give +8 =
        // 0x20000 and +12 = 0.
        c.A1 = 0x80070000U;
        c.A1 = (uint)(int)(short)mem.ReadU16(c.A1 + 11914);
        c.V1 = (uint)(int)(short)mem.ReadU16(c.S1 + 2U);
        c.A0 = 0x80070000U;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.A0 + 11918);
        c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 6U);
        // S3 is only scratch in this block, and its saved value is restored on exit.
        c.S3 = c.A1 - c.V1;
        c.A0 = c.A0 - c.V0;
        if ((int)c.S3 >= 0) {
            c.V1 = c.S3 + 0;
        } else {
            c.V1 = c.S3 + 0;
            c.V1 = 0x00000000U - c.V1;
        }
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0 + 0;
        } else {
            c.V0 = c.A0 + 0;
            c.V0 = 0x00000000U - c.V0;
        }
        c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
        if (c.V0 != 0U) {
            if ((int)c.S3 <= 0) {
                mem.WriteU32(c.S1 + 12U, 0x00000000U);
            } else {
                mem.WriteU32(c.S1 + 12U, 0x00000000U);
                c.V0 = 0x00020000U;
                mem.WriteU32(c.S1 + 8U, c.V0);
                goto L_801D45C4;
            }
            c.V0 = 0xFFFE0000U;
            mem.WriteU32(c.S1 + 8U, c.V0);
        } else {
            if ((int)c.A0 <= 0) {
                mem.WriteU32(c.S1 + 8U, 0x00000000U);
            } else {
                mem.WriteU32(c.S1 + 8U, 0x00000000U);
                c.V0 = 0x00020000U;
                goto L_801D45BC;
            }
            c.V0 = 0xFFFE0000U;
            L_801D45BC:
            mem.WriteU32(c.S1 + 12U, c.V0);
        }
        L_801D45C4:
        c.RA = 0x801D45CCU;
        Random_te3(c, m);
        c.V0 = c.V0 & 0x0000001FU;
        c.V0 = c.V0 - 16;
        mem.WriteU16(c.S1 + 164U, unchecked((ushort)(c.V0)));
        c.RA = 0x801D45DCU;
        Random_te3(c, m);
        c.V0 = c.V0 & 0x0000001FU;
        c.V0 = c.V0 - 16;
        mem.WriteU16(c.S1 + 166U, unchecked((ushort)(c.V0)));
        c.RA = 0x801D45ECU;
        Random_te3(c, m);
        c.V0 = c.V0 & 0x0000001FU;
        c.V0 = c.V0 - 16;
        mem.WriteU16(c.S1 + 168U, unchecked((ushort)(c.V0)));
        // The substate is left at 2, so later frames skip straight to the movement and the
        // countdown.
        c.V0 = mem.ReadU16(c.S1 + 46U);
        c.V1 = 0x00000040U;
        mem.WriteU16(c.S1 + 128U, unchecked((ushort)(c.V1)));
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 46U, unchecked((ushort)(c.V0)));
        L_801D460C:
        c.RA = 0x801D4614U;
        func_801BE058(c, m);
        c.RA = 0x801D461CU;
        func_801D3610(c, m);
        c.V0 = mem.ReadU16(c.S1 + 142U);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 142U, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0U) {
            goto L_801D4A2C;
        }
        c.A0 = 0x00000005U;
        c.RA = 0x801D4640U;
        func_801BEB38(c, m);
        goto L_801D4A2C;
        L_801D4648:
        c.V1 = mem.ReadU16(c.S1 + 46U);
        c.V0 = c.V1 < 6U ? 1U : 0U;
        if (c.V0 == 0U) {
            c.V0 = c.V1 << 2;
            goto L_801D4A2C;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000U;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 27508);
        switch_relocation_id = c.V0;
        if (switch_relocation_id <= 0x801D46DCU) {
            if (switch_relocation_id == 0x801D4674U) {
                goto L_801D4674;
            }
            if (switch_relocation_id == 0x801D46BCU) {
                goto L_801D46BC;
            }
            if (switch_relocation_id == 0x801D46DCU) {
                goto L_801D46DC;
            }
        } else {
            if (switch_relocation_id == 0x801D46FCU) {
                goto L_801D46FC;
            }
            if (switch_relocation_id == 0x801D470CU) {
                goto L_801D470C;
            }
            if (switch_relocation_id == 0x801D4730U) {
                goto L_801D4730;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        L_801D4674:
        c.A1 = 0x80070000U;
        c.A1 = c.A1 + 11912;
        c.A0 = c.S1 + 0;
        c.RA = 0x801D4684U;
        TE3_GetAngleBetweenEntities(c, m);
        c.A0 = c.SP + 0x00000010U;
        c.V1 = 0x00000280U;
        c.V0 = c.V0 + 0x00000800U;
        mem.WriteU16(c.SP + 0x00000012U, unchecked((ushort)(c.V0)));
        c.V0 = 0x00000440U;
        c.S0 = 0x00000020U;
        mem.WriteU16(c.SP + 0x00000010U, unchecked((ushort)(c.V1)));
        mem.WriteU16(c.SP + 0x00000014U, unchecked((ushort)(c.V0)));
        mem.WriteU16(c.SP + 0x00000016U, unchecked((ushort)(c.S0)));
        c.RA = 0x801D46ACU;
        func_801D3458(c, m);
        c.V0 = mem.ReadU16(c.S1 + 46U);
        mem.WriteU16(c.S1 + 128U, unchecked((ushort)(c.S0)));
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 46U, unchecked((ushort)(c.V0)));
        L_801D46BC:
        c.RA = 0x801D46C4U;
        func_801D3610(c, m);
        c.V0 = mem.ReadU16(c.S1 + 128U);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 128U, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;
        goto L_801D4710;
        L_801D46DC:
        c.A0 = c.S1 + 130;
        c.A1 = 0x00000300U;
        c.A2 = 0x00000010U;
        c.RA = 0x801D46ECU;
        func_801D36FC(c, m);
        if (c.V0 != 0U) {
            goto L_801D4718;
        }
        goto L_801D4A2C;
        L_801D46FC:
        c.V0 = mem.ReadU16(c.S1 + 46U);
        c.V1 = 0x00000001U;
        mem.WriteU8(c.S1 + 336U, unchecked((byte)(c.V1)));
        goto L_801D471C;
        L_801D470C:
        c.V0 = mem.ReadU8(c.S1 + 336U);
        L_801D4710:
        if (c.V0 != 0U) {
            goto L_801D4A2C;
        }
        L_801D4718:
        c.V0 = mem.ReadU16(c.S1 + 46U);
        L_801D471C:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 46U, unchecked((ushort)(c.V0)));
        goto L_801D4A2C;
        L_801D4730:
        c.A0 = c.S1 + 130;
        c.A1 = 0x00000000U;
        c.A2 = 0x00000010U;
        c.RA = 0x801D4740U;
        func_801D36FC(c, m);
        if (c.V0 == 0U) {
            goto L_801D4A2C;
        }
        c.A0 = 0x00000004U;
        c.RA = 0x801D4750U;
        func_801BEB38(c, m);
        goto L_801D4A2C;
        L_801D4758:
        c.RA = 0x801D4760U;
        Random_te3(c, m);
        c.V0 = c.V0 & 0x0000000FU;
        if (c.V0 == 0U) {
            c.A0 = 0x80080000U;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801D477CU;
            Dispatcher.Call(c, m, 0x801BE768U);
            c.S2 = c.V0 + 0;
            if (c.S2 == 0U) {
                c.A0 = 0x00000002U;
            } else {
                c.A0 = 0x00000002U;
                c.A1 = c.S1 + 0;
                c.A2 = c.S2 + 0;
                c.RA = 0x801D4794U;
                TE3_CreateEntityFromEntity(c, m);
                c.V0 = 0x00000001U;
                mem.WriteU16(c.S2 + 48U, unchecked((ushort)(c.V0)));
                c.V0 = mem.ReadU16(c.S1 + 132U);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 2U);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V0)));
                c.V0 = mem.ReadU16(c.S1 + 134U);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 6U);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V0)));
                c.RA = 0x801D47F0U;
                Random_te3(c, m);
                c.V1 = mem.ReadU16(c.S2 + 2U);
                c.V0 = c.V0 & 0x0000001FU;
                c.V1 = c.V1 - 16;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V1)));
                c.RA = 0x801D4808U;
                Random_te3(c, m);
                // Entities spawned here get 0xC0 at +36, where state 6 above uses 0xD0.
                c.A0 = 0x000000C0U;
                c.V1 = mem.ReadU16(c.S2 + 6U);
                c.V0 = c.V0 & 0x0000001FU;
                mem.WriteU16(c.S2 + 36U, unchecked((ushort)(c.A0)));
                c.V1 = c.V1 - 16;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V1)));
            }
        }
        c.V1 = mem.ReadU16(c.S1 + 46U);
        c.V0 = 0x00000001U;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0U) {
                if (c.V1 == 0U) {
                    c.V0 = 0x00000040U;
                    goto L_801D4860;
                }
                c.V0 = 0x00000040U;
                goto L_801D4A2C;
            }
            c.V0 = 0x00000002U;
            if (c.V1 != c.V0) {
                goto L_801D4A2C;
            }
            goto L_801D4A04;
            L_801D4860:
            c.V1 = mem.ReadU16(c.S1 + 46U);
            mem.WriteU16(c.S1 + 164U, unchecked((ushort)(c.V0)));
            mem.WriteU16(c.S1 + 166U, unchecked((ushort)(c.V0)));
            mem.WriteU16(c.S1 + 168U, unchecked((ushort)(c.V0)));
            c.V0 = 0x00000080U;
            mem.WriteU16(c.S1 + 128U, unchecked((ushort)(c.V0)));
            mem.WriteU16(c.S1 + 60U, unchecked((ushort)(0x0000U)));
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S1 + 46U, unchecked((ushort)(c.V1)));
        }
        c.A0 = c.S1 + 130;
        c.A1 = 0x00000200U;
        c.A2 = 0x00000010U;
        c.RA = 0x801D4894U;
        func_801D36FC(c, m);
        c.RA = 0x801D489CU;
        func_801D3610(c, m);
        c.V0 = 0x80040000U;
        c.V0 = mem.ReadU32(c.V0 - 14252);
        c.V0 = c.V0 & 0x00000001U;
        if (c.V0 != 0U) {
            c.A0 = 0x80080000U;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801D48C4U;
            Dispatcher.Call(c, m, 0x801BE768U);
            c.S2 = c.V0 + 0;
            if (c.S2 == 0U) {
                c.A0 = 0x00000037U;
            } else {
                c.A0 = 0x00000037U;
                c.A1 = c.S1 + 0;
                c.A2 = c.S2 + 0;
                c.RA = 0x801D48DCU;
                TE3_CreateEntityFromEntity(c, m);
                c.V0 = mem.ReadU16(c.S1 + 132U);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 2U);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V0)));
                c.V0 = mem.ReadU16(c.S1 + 134U);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 6U);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V0)));
                c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 134U);
                c.A1 = (uint)(int)(short)mem.ReadU16(c.S1 + 132U);
                c.RA = 0x801D493CU;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 + 0;
                mem.WriteU16(c.S2 + 30U, unchecked((ushort)(c.S0)));
                c.V0 = mem.ReadU16(c.S1 + 136U);
                mem.WriteU16(c.S2 + 36U, unchecked((ushort)(c.V0)));
                c.RA = 0x801D4950U;
                Random_te3(c, m);
                c.V0 = c.V0 & 0x0000001FU;
                // S3 holds the random push for the rcos/rsin steps below.
                c.S3 = c.V0 - 16;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.S0 = c.S0 + 1024;
                c.A0 = c.S0 + 0;
                c.RA = 0x801D496CU;
                SoTN_main.rcos(c, m);
                long __tmp_mult08 = (long)(int)c.S3 * (long)(int)c.V0;
                c.LO = (uint)__tmp_mult08;
                c.HI = (uint)(__tmp_mult08 >> 32);
                c.A0 = c.S0 + 0;
                c.V1 = mem.ReadU16(c.S2 + 2U);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S2 + 2U, unchecked((ushort)(c.V1)));
                c.RA = 0x801D498CU;
                SoTN_main.rsin(c, m);
                long __tmp_mult09 = (long)(int)c.S3 * (long)(int)c.V0;
                c.LO = (uint)__tmp_mult09;
                c.HI = (uint)(__tmp_mult09 >> 32);
                c.V1 = mem.ReadU16(c.S2 + 6U);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S2 + 6U, unchecked((ushort)(c.V1)));
            }
        }
        c.V0 = mem.ReadU16(c.S1 + 128U);
        c.V0 &= 7U;
        if (c.V0 == 0U) {
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32(c.V0 - 14632);
            c.A0 = 0x000007FEU;
            c.RA = 0x801D49CCU;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 128U);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 128U, unchecked((ushort)(c.V0)));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0U) {
            c.A0 = 0x80000000U;
            goto L_801D4A2C;
        }
        c.A0 = 0x80000000U;
        c.V0 = mem.ReadU16(c.S1 + 46U);
        c.V1 = mem.ReadU32(c.S1 + 52U);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 | c.A0;
        mem.WriteU32(c.S1 + 52U, c.V1);
        mem.WriteU16(c.S1 + 46U, unchecked((ushort)(c.V0)));
        goto L_801D4A2C;
        L_801D4A04:
        c.RA = 0x801D4A0CU;
        func_801BE058(c, m);
        c.A0 = c.S1 + 130;
        c.A1 = 0x00000700U;
        c.A2 = 0x00000008U;
        c.RA = 0x801D4A1CU;
        func_801D36FC(c, m);
        c.V0 = mem.ReadU32(c.S1 + 12U);
        c.V0 = c.V0 + 4096;
        mem.WriteU32(c.S1 + 12U, c.V0);
        L_801D4A2C:
        c.RA = 0x801D4A34U;
        func_801D30D4(c, m);
        c.V0 = mem.ReadU16(c.S1 + 132U);
        c.A0 = mem.ReadU16(c.S1 + 134U);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.A0 = c.A0 << 16;
        c.V0 = (uint)((int)c.A0 >> 16);
        c.A0 = c.A0 >> 31;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S1 + 16U, unchecked((ushort)(c.V1)));
        mem.WriteU16(c.S1 + 18U, unchecked((ushort)(c.V0)));
        L_801D4A6C:
        c.RA = mem.ReadU32(c.SP + 40U);
        c.S3 = mem.ReadU32(c.SP + 36U);
        c.S2 = mem.ReadU32(c.SP + 32U);
        c.S1 = mem.ReadU32(c.SP + 28U);
        c.S0 = mem.ReadU32(c.SP + 24U);
        c.SP += 48;
    }
#endif
}
