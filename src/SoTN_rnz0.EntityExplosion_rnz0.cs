using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_rnz0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_rnz0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24U;
            memory.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20U, c.RA);
            // Only a zero step at +44 runs the setup. Later calls move and animate.
            c.V0 = memory.ReadU16(c.S0 + 44U);
            bool condition = c.V0 == 0U;
            if (condition) {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2460U;
                c.RA = 2149262048U;
                InitializeEntity_rnz0(c, m);
                c.V0 = 2U;
                memory.WriteU16((uint)((int)c.S0 + 84), (ushort)c.V0);
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 48));
                c.V1 = 48U;
                memory.WriteU16((uint)((int)c.S0 + 80), 0);
                memory.WriteU16((uint)((int)c.S0 + 82), 0);
                // Bits 4-7 of +48: zero leaves +24 at 48. A nonzero value writes 33173 to +22 and
                // then overwrites +24 with 16.
                c.V0 = c.V0 & 240U;
                bool condition2 = c.V0 == 0U;
                if (condition2) {
                    memory.WriteU8((uint)((int)c.S0 + 24), (byte)c.V1);
                } else {
                    memory.WriteU8((uint)((int)c.S0 + 24), (byte)c.V1);
                    c.V0 = 33173U;
                    memory.WriteU16((uint)((int)c.S0 + 22), (ushort)c.V0);
                    c.V0 = 16U;
                    memory.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
                }
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 48));
                // Bits 8-15 are written to +36 only when nonzero.
                c.V0 = c.V0 & 65280U;
                bool condition3 = c.V0 == 0U;
                if (condition3) {
                    c.V0 = c.V0 >> 8;
                } else {
                    c.V0 = c.V0 >> 8;
                    memory.WriteU16((uint)((int)c.S0 + 36), (ushort)c.V0);
                }
                // +48 keeps only bits 0-3, so both four-byte tables are indexed 0..15. For
                // example, 0x0123 gives +36=1, +24=16 and index 3, reading offset 5620+12.
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 48));
                c.V0 = c.V0 & 15U;
                memory.WriteU16((uint)((int)c.S0 + 48), (ushort)c.V0);
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 48));
                c.V0 = c.V0 << 2;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 5620U);
                memory.WriteU32((uint)((int)c.S0 + 12), c.V0);
            } else {
                // +12 is added to +4 as a 32-bit value every frame, so the init value acts as a
                // fixed velocity.
                c.V0 = memory.ReadU32((uint)((int)c.S0 + 4));
                c.A0 = memory.ReadU32((uint)((int)c.S0 + 12));
                c.V1 = memory.ReadU16((uint)((int)c.S0 + 48));
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                memory.WriteU32((uint)((int)c.S0 + 4), c.V0);
                c.At = 2149056512U;
                c.At = c.At + c.V1;
                c.A0 = memory.ReadU32(c.At + 5792U);
                c.A1 = c.S0;
                c.RA = 2149262216U;
                AnimateEntity_rnz0(c, m);
                // A zero result from AnimateEntity hands the entity to the routine at 2149253148.
                bool condition4 = c.V0 == 0U;
                if (condition4) {
                    c.A0 = c.S0;
                    c.RA = 2149262232U;
                    Dispatcher.Call(c, m, 2149253148U);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20U);
            c.S0 = memory.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_rnz0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.A2 = memory.ReadU16((uint)((int)c.A0 + 2));
            c.V1 = memory.ReadU32((uint)((int)c.A0 + 100));
            c.A3 = c.A2 - 7U;
            c.A2 = c.A2 + 7U;
            // The shifts and adds compute index*52 as ((v*3)*4 + v)*4, so records at
            // 2148007936+28652 are 52 bytes apart. For example, record 2 starts at offset 104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.T0 = c.V0 + c.V1;
            // Corners of a 14-pixel square around the halfwords at +2 and +6: the first value
            // minus 7 goes to +8/+32 and plus 7 goes to +20/+44.
            memory.WriteU16((uint)((int)c.T0 + 32), (ushort)c.A3);
            memory.WriteU16((uint)((int)c.T0 + 8), (ushort)c.A3);
            memory.WriteU16((uint)((int)c.T0 + 44), (ushort)c.A2);
            memory.WriteU16((uint)((int)c.T0 + 20), (ushort)c.A2);
            c.V0 = memory.ReadU16((uint)((int)c.A0 + 6));
            c.A1 = c.A1 & 2U;
            c.V1 = c.V0 - 7U;
            c.V0 = c.V0 + 7U;
            memory.WriteU16((uint)((int)c.T0 + 22), (ushort)c.V1);
            memory.WriteU16((uint)((int)c.T0 + 10), (ushort)c.V1);
            memory.WriteU16((uint)((int)c.T0 + 46), (ushort)c.V0);
            // Bit 1 of A1 picks 255 or 128 for the three bytes at each corner's +4, +16, +28 and
            // +40. A counter stepping by one therefore switches every two counts, and at 0 it
            // stays at 128.
            bool condition = c.A1 == 0U;
            if (condition) {
                memory.WriteU16((uint)((int)c.T0 + 34), (ushort)c.V0);
            } else {
                memory.WriteU16((uint)((int)c.T0 + 34), (ushort)c.V0);
                c.V0 = 255U;
                goto L0;
            }
            c.V0 = 128U;
            L0:;
            memory.WriteU8((uint)((int)c.T0 + 42), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 30), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 18), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 6), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 41), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 29), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 17), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 5), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 40), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 28), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 16), (byte)c.V0);
            memory.WriteU8((uint)((int)c.T0 + 4), (byte)c.V0);

        }

#if false // Left out of the build (see README): needs EntityPrizeDrop_rnz0, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_rnz0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // The 96-byte frame saves RA and S0..S5. SP+16 onward holds collision results, which
            // are read at +16 and +40.
            c.SP = c.SP - 96U;
            memory.WriteU32(c.SP + 64U, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 88U, c.RA);
            memory.WriteU32(c.SP + 84U, c.S5);
            memory.WriteU32(c.SP + 80U, c.S4);
            memory.WriteU32(c.SP + 76U, c.S3);
            memory.WriteU32(c.SP + 72U, c.S2);
            memory.WriteU32(c.SP + 68U, c.S1);
            // S2 is the id with bit 15 removed. Bit 15 is tested separately in the landed step.
            c.V1 = memory.ReadU16((uint)((int)c.S0 + 48));
            c.V0 = memory.ReadU16((uint)((int)c.S0 + 44));
            // The unsigned subtract makes steps 0 and 1 wrap to large values. So only steps 2..4
            // are forced to step 5 when the byte at +72 is nonzero.
            c.V0 = c.V0 - 2U;
            c.V0 = ((c.V0 < 3U) ? 1U : 0U);
            bool condition = c.V0 == 0U;
            if (condition) {
                c.S2 = c.V1 & 32767U;
            } else {
                c.S2 = c.V1 & 32767U;
                c.V0 = memory.ReadU8((uint)((int)c.S0 + 72));
                bool condition2 = c.V0 == 0U;
                if (condition2) {
                    c.V0 = 5U;
                } else {
                    c.V0 = 5U;
                    memory.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
                }
            }
            c.V1 = memory.ReadU16((uint)((int)c.S0 + 44));
            // Steps 0..5 read the jump table at 2149253120-21364, and each entry is matched
            // against the case addresses below. Steps 6 and up go straight to the common draw.
            c.V0 = ((c.V1 < 6U) ? 1U : 0U);
            bool condition3 = c.V0 == 0U;
            if (condition3) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120U;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 21364U);
                uint num = c.V0;
                if (num <= 2149263184U) {
                    if (num == 2149262544U) {
                        goto L0;
                    }
                    if (num == 2149262632U) {
                        goto L1;
                    }
                    if (num == 2149263184U) {
                        goto FallCase;
                    }
                } else {
                    if (num == 2149263412U) {
                        goto LandedCase;
                    }
                    if (num == 2149263520U) {
                        goto BlinkCase;
                    }
                    if (num == 2149263632U) {
                        goto PickupCase;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:;
                c.V0 = 2147745792U;
                // A nonzero word at 2147745792-13920 turns this entity over to EntityPrizeDrop:
                // +40 is retargeted, +38 is set to 3, +48 is cleared and the step is reset.
                c.V0 = memory.ReadU32(c.V0 - 13920U);
                bool condition4 = c.V0 == 0U;
                if (condition4) {
                    c.A0 = 0U;
                } else {
                    c.A0 = 0U;
                    c.V0 = 2149253120U;
                    c.V0 = c.V0 + 6716U;
                    memory.WriteU32((uint)((int)c.S0 + 40), c.V0);
                    c.V0 = 3U;
                    memory.WriteU16((uint)((int)c.S0 + 48), 0);
                    memory.WriteU16((uint)((int)c.S0 + 38), (ushort)c.V0);
                    c.RA = 2149262592U;
                    SetStep_rnz0(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149262600U;
                    EntityPrizeDrop_rnz0(c, m);
                    goto EndN_Prize;
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2448U;
                c.RA = 2149262624U;
                InitializeEntity_rnz0(c, m);
                // With +124 at 0, BlinkItem uses steady brightness.
                memory.WriteU16((uint)((int)c.S0 + 124), 0);
                goto DrawCommon;
                L1:;
                // Probe collision at the entity position, with the result written at SP+16. Any of
                // the low three bits set sends the item to the fixed-address routine before any
                // slot is reserved.
                c.A2 = c.SP + 16U;
                c.A0 = (uint)(Int32)(Int16)memory.ReadU16((uint)((int)c.S0 + 2));
                c.A1 = (uint)(Int32)(Int16)memory.ReadU16((uint)((int)c.S0 + 6));
                c.V0 = 2147745792U;
                c.V0 = memory.ReadU32(c.V0 - 14404U);
                c.A3 = 0U;
                c.RA = 2149262664U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16U);
                c.V0 = c.V0 & 7U;
                bool condition5 = c.V0 == 0U;
                if (!condition5) {
                    c.S1 = 0U;
                    goto DevFluffDraw;
                }
                c.S1 = 0U;
                // The table holds 32 halfwords, and a zero entry is free. The search stops at the
                // first zero, and S1 ends at 32 when none is free.
                c.S5 = 2149318656U;
                c.S5 = c.S5 + 19304U;
                c.V0 = c.S1 << 16;
                while (true) {
                    Interrupts.Poll(c, m);
                    // S1 shifted left 16 and then arithmetically right 15 gives the sign-extended
                    // index times two, which is the byte offset of its halfword.
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.S5;
                    c.V0 = memory.ReadU16(c.V0);
                    if (c.V0 == 0U) {
                        c.V0 = c.S1 + 1U;
                        goto L3;
                    }
                    c.V0 = c.S1 + 1U;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (((int)c.V0 < 32) ? 1U : 0U);
                    bool condition6 = c.V0 == 0U;
                    if (condition6) {
                        break;
                    }
                    c.V0 = c.S1 << 16;
                }
                c.V0 = c.S1 << 16;
                L3:;
                c.V0 = c.S1 << 16;
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = (((int)c.S4 < 32) ? 1U : 0U);
                bool condition7 = c.V0 != 0U;
                if (condition7) {
                    c.V0 = (uint)(Int16)memory.ReadU16((uint)((int)c.S0 + 148));
                    bool condition8 = c.V0 == 0U;
                    if (condition8) {
                        c.A0 = c.V0;
                    } else {
                        // A nonzero +148 value n sets bit (n-1)&7 of byte (n-1)>>3 in the array at
                        // 2147745792-16484. For example, 10 sets bit 1 of byte 1. A zero value
                        // sets nothing.
                        c.A0 = c.V0;
                        c.A0 = c.A0 - 1U;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7U;
                        c.V0 = 1U;
                        c.At = 2147745792U;
                        c.At = c.At + c.A1;
                        c.V1 = memory.ReadU8(c.At - 16484U);
                        c.V0 = c.V0 << (int)(c.A0 & 31U);
                        c.V1 = c.V1 | c.V0;
                        c.At = 2147745792U;
                        c.At = c.At + c.A1;
                        memory.WriteU8(c.At - 16484U, (byte)c.V1);
                    }
                    c.A0 = 4U;
                    c.V0 = 2147745792U;
                    c.V0 = memory.ReadU32(c.V0 - 14408U);
                    c.A1 = 1U;
                    c.RA = 2149262856U;
                    // Called with 4 and 1. A result of -1 sends the entity to the same
                    // fixed-address routine as a full slot table does, and the slot table is then
                    // left unwritten.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295U;
                    bool condition9 = c.S3 != c.V0;
                    if (condition9) {
                        c.V1 = 8388608U;
                        goto L4;
                    } else {
                        c.V1 = 8388608U;
                    }
                }
                c.A0 = c.S0;
                c.RA = 2149262884U;
                Dispatcher.Call(c, m, 2149253148U);
                goto EndN_Prize;
                L4:;
                c.V0 = memory.ReadU32((uint)((int)c.S0 + 52));
                // +100 holds the record index that BlinkItem and the blink step scale by 52.
                memory.WriteU32((uint)((int)c.S0 + 100), c.S3);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32((uint)((int)c.S0 + 52), c.V0);
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 480U;
                // 480 marks the slot as taken. +140 keeps its index so the landed step can rewrite
                // the entry.
                memory.WriteU16(c.V0, (ushort)c.V1);
                c.V1 = c.S2 & 65535U;
                // Ids below 169 index the 52-byte table at 2147745792-14288 and read +44/+46.
                // Higher ids subtract 169 and index the 32-byte table at -14284, reading +24/+26.
                // For example, id 170 reads offset 32.
                c.V0 = ((c.V1 < 169U) ? 1U : 0U);
                bool condition11 = c.V0 == 0U;
                if (condition11) {
                    memory.WriteU16((uint)((int)c.S0 + 140), (ushort)c.S1);
                } else {
                    memory.WriteU16((uint)((int)c.S0 + 140), (ushort)c.S1);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 2147745792U;
                    c.V1 = memory.ReadU32(c.V1 - 14288U);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = memory.ReadU16((uint)((int)c.V0 + 44));
                    c.A1 = memory.ReadU16((uint)((int)c.V0 + 46));
                    goto LoadIcon;
                }
                c.S2 = c.S2 - 169U;
                c.V0 = c.S2 & 65535U;
                c.V1 = 2147745792U;
                c.V1 = memory.ReadU32(c.V1 - 14284U);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = memory.ReadU16((uint)((int)c.V0 + 24));
                c.A1 = memory.ReadU16((uint)((int)c.V0 + 26));
                LoadIcon:;
                c.V0 = 2147745792U;
                c.V0 = memory.ReadU32(c.V0 - 14292U);
                c.A2 = c.S4;
                c.RA = 2149263040U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.A3 = c.V0 + c.V1;
                c.V1 = c.S1;
                // The slot picks a 16-pixel cell: across is (slot&7)*16 with bounds +1 and +15,
                // down is (slot&24)*2 OR 128 with bounds +1 and +15. For example, slot 9 gives
                // 17..31 across and 145..159 down.
                c.A0 = c.V1 & 7U;
                c.A0 = c.A0 << 4;
                c.A1 = c.A0 | 1U;
                c.A0 = c.A0 | 15U;
                c.V1 = c.V1 & 24U;
                c.V1 = c.V1 << 1;
                c.A2 = c.V1 | 129U;
                c.V1 = c.V1 | 143U;
                c.V0 = 26U;
                memory.WriteU16((uint)((int)c.A3 + 26), (ushort)c.V0);
                c.V0 = c.S1 + 464U;
                memory.WriteU8((uint)((int)c.A3 + 49), (byte)c.V1);
                memory.WriteU8((uint)((int)c.A3 + 37), (byte)c.V1);
                c.V1 = 128U;
                memory.WriteU16((uint)((int)c.A3 + 14), (ushort)c.V0);
                c.V0 = 6U;
                memory.WriteU8((uint)((int)c.A3 + 36), (byte)c.A1);
                memory.WriteU8((uint)((int)c.A3 + 12), (byte)c.A1);
                memory.WriteU8((uint)((int)c.A3 + 48), (byte)c.A0);
                memory.WriteU8((uint)((int)c.A3 + 24), (byte)c.A0);
                memory.WriteU8((uint)((int)c.A3 + 25), (byte)c.A2);
                memory.WriteU8((uint)((int)c.A3 + 13), (byte)c.A2);
                memory.WriteU16((uint)((int)c.A3 + 38), (ushort)c.V1);
                memory.WriteU16((uint)((int)c.A3 + 50), (ushort)c.V0);
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 44));
                // V1 still holds 128 here, so +124 starts at 128. That gives 128 frames of
                // alternating brightness before BlinkItem settles at 128.
                memory.WriteU16((uint)((int)c.S0 + 124), (ushort)c.V1);
                goto EndPrize2;
                FallCase:;
                c.V0 = memory.ReadU32((uint)((int)c.S0 + 12));
                // Only a negative +12 probes 7 above the position. A hit in bits 0 or 2 zeroes
                // that velocity.
                bool condition12 = (int)c.V0 >= 0;
                if (condition12) {
                    c.A2 = c.SP + 16U;
                } else {
                    c.A2 = c.SP + 16U;
                    c.A3 = 0U;
                    c.A0 = (uint)(Int32)(Int16)memory.ReadU16((uint)((int)c.S0 + 2));
                    c.A1 = (uint)(Int32)(Int16)memory.ReadU16((uint)((int)c.S0 + 6));
                    c.V0 = 2147745792U;
                    c.V0 = memory.ReadU32(c.V0 - 14404U);
                    c.A1 = c.A1 - 7U;
                    c.RA = 2149263232U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 16U);
                    c.V0 = c.V0 & 5U;
                    bool condition13 = c.V0 != 0U;
                    if (condition13) {
                        memory.WriteU32((uint)((int)c.S0 + 12), 0U);
                    }
                }
                c.RA = 2149263264U;
                MoveEntity_rnz0(c, m);
                c.A2 = c.SP + 16U;
                c.A3 = 0U;
                c.A0 = (uint)(Int32)(Int16)memory.ReadU16((uint)((int)c.S0 + 2));
                c.A1 = (uint)(Int32)(Int16)memory.ReadU16((uint)((int)c.S0 + 6));
                c.V0 = 2147745792U;
                c.V0 = memory.ReadU32(c.V0 - 14404U);
                // After moving, probe 7 below. Landing needs a hit while +12 is positive, so a hit
                // while rising is not a landing.
                c.A1 = c.A1 + 7U;
                c.RA = 2149263300U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16U);
                c.V0 = c.V0 & 5U;
                bool condition14 = c.V0 != 0U;
                if (condition14) {
                    c.V0 = memory.ReadU32((uint)((int)c.S0 + 12));
                    bool condition15 = (int)c.V0 <= 0;
                    if (condition15) {
                        c.V0 = 240U;
                    } else {
                        c.V0 = 240U;
                        memory.WriteU32((uint)((int)c.S0 + 8), 0U);
                        memory.WriteU32((uint)((int)c.S0 + 12), 0U);
                        // The halfword at SP+40 in the collision result is added to +6. +128 is
                        // set to 240 for the landed countdown, and FallEntity is skipped this
                        // frame.
                        c.A0 = memory.ReadU16(c.SP + 40U);
                        c.V1 = memory.ReadU16((uint)((int)c.S0 + 44));
                        memory.WriteU8((uint)((int)c.S0 + 128), (byte)c.V0);
                        c.V0 = memory.ReadU16((uint)((int)c.S0 + 6));
                        c.V1 = c.V1 + 1U;
                        c.V0 = c.V0 + c.A0;
                        memory.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V0);
                        memory.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V1);
                        goto PrizeOrNot;
                    }
                }
                c.RA = 2149263388U;
                FallEntity_rnz0(c, m);
                PrizeOrNot:;
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 5608U;
                c.A1 = 2U;
                c.RA = 2149263404U;
                CheckFieldCollision_rnz0(c, m);
                goto DrawCommon;
                LandedCase:;
                c.A0 = 1U;
                c.RA = 2149263420U;
                PrizeDropFall2_rnz0(c, m);
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 48));
                c.V0 = c.V0 & 32768U;
                // With bit 15 of +48 set, the countdown never runs: every frame rewrites the slot
                // entry with 16 and the step does not advance.
                bool condition18 = c.V0 != 0U;
                if (condition18) {
                    c.V1 = 16U;
                    goto ClearSlot;
                }
                c.V1 = 16U;
                c.V0 = memory.ReadU8((uint)((int)c.S0 + 128));
                c.V0 = c.V0 - 1U;
                memory.WriteU8((uint)((int)c.S0 + 128), (byte)c.V0);
                c.V0 = c.V0 & 255U;
                bool condition19 = c.V0 != 0U;
                if (condition19) {
                    c.V1 = 80U;
                    goto DrawCommon;
                }
                c.V1 = 80U;
                // When the 240-count reaches 0, it is reloaded with 80 for the blink step and the
                // step advances.
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 44));
                memory.WriteU8((uint)((int)c.S0 + 128), (byte)c.V1);
                EndPrize2:;
                c.V0 = c.V0 + 1U;
                memory.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
                goto DrawCommon;
                ClearSlot:;
                c.V0 = (uint)(Int32)(Int16)memory.ReadU16((uint)((int)c.S0 + 140));
                c.V0 = c.V0 << 1;
                c.At = 2149318656U;
                c.At = c.At + c.V0;
                memory.WriteU16(c.At + 19304U, (ushort)c.V1);
                goto DrawCommon;
                BlinkCase:;
                c.A0 = 1U;
                c.RA = 2149263528U;
                PrizeDropFall2_rnz0(c, m);
                c.V0 = memory.ReadU8((uint)((int)c.S0 + 128));
                // Adding 255 and truncating to a byte subtracts one. A0 keeps the untruncated sum,
                // and its bit 1 equals the new byte's bit 1 because 255 is 256 minus 1.
                c.A0 = c.V0 + 255U;
                c.V0 = c.A0;
                memory.WriteU8((uint)((int)c.S0 + 128), (byte)c.V0);
                c.V0 = c.V0 & 255U;
                bool condition20 = c.V0 == 0U;
                if (condition20) {
                    goto DevFluffDraw;
                }
                c.V1 = memory.ReadU32((uint)((int)c.S0 + 100));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.A3 = c.V0 + c.V1;
                // +50 switches between 8 and 2 every two counts. When the counter hits 0, the
                // entity goes to the fixed-address routine instead.
                c.V0 = c.A0 & 2U;
                bool condition21 = c.V0 == 0U;
                if (condition21) {
                    c.V0 = 8U;
                } else {
                    c.V0 = 8U;
                    memory.WriteU16((uint)((int)c.A3 + 50), (ushort)c.V0);
                    goto DrawCommon;
                }
                c.V0 = 2U;
                memory.WriteU16((uint)((int)c.A3 + 50), (ushort)c.V0);
                goto DrawCommon;
                PickupCase:;
                c.S1 = 2148073472U;
                c.S1 = c.S1 + 29712U;
                c.V0 = memory.ReadU32(c.S1);
                // A nonzero word at 2148073472+29712 triggers one call with the word at +29716. It
                // is then cleared, so it is handled once.
                bool condition36 = c.V0 != 0U;
                if (condition36) {
                    c.A0 = 2148073472U;
                    c.A0 = memory.ReadU32(c.A0 + 29716U);
                    c.V0 = 2147745792U;
                    c.V0 = memory.ReadU32(c.V0 - 14412U);
                    c.RA = 2149263684U;
                    Dispatcher.Call(c, m, c.V0);
                    memory.WriteU32(c.S1, 0U);
                }
                c.V0 = 2147745792U;
                c.V0 = memory.ReadU32(c.V0 - 14372U);
                c.A0 = 1660U;
                c.RA = 2149263708U;
                Dispatcher.Call(c, m, c.V0);
                // This uses the same split at 169 as the icon lookup. A1 is 0 for the first table
                // and 2 for the second. The entry's first word goes into S1, which keeps it across
                // the call for BottomCornerText.
                c.A0 = c.S2 & 65535U;
                c.V0 = ((c.A0 < 169U) ? 1U : 0U);
                bool condition37 = c.V0 == 0U;
                if (condition37) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A1 = 0U;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 2147745792U;
                    c.V1 = memory.ReadU32(c.V1 - 14288U);
                    c.V0 = c.V0 << 2;
                    goto ShowName;
                }
                c.S2 = c.S2 - 169U;
                c.A0 = c.S2 & 65535U;
                c.A1 = 2U;
                c.V1 = 2147745792U;
                c.V1 = memory.ReadU32(c.V1 - 14284U);
                c.V0 = c.A0 << 5;
                ShowName:;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792U;
                c.V1 = memory.ReadU32(c.V1 - 14260U);
                c.S1 = memory.ReadU32(c.V0);
                c.RA = 2149263804U;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 1U;
                c.RA = 2149263816U;
                BottomCornerText_rnz0(c, m);
                DevFluffDraw:;
                c.A0 = c.S0;
                c.RA = 2149263824U;
                Dispatcher.Call(c, m, 2149253148U);
            }
            DrawCommon:;
            // Steps 0 and 1 skip drawing. Later steps count +124 down to 0 without wrapping and
            // refresh the record through BlinkItem.
            c.V0 = memory.ReadU16((uint)((int)c.S0 + 44));
            c.V0 = ((c.V0 < 2U) ? 1U : 0U);
            bool condition16 = c.V0 == 0U;
            if (condition16) {
                c.V0 = memory.ReadU16((uint)((int)c.S0 + 124));
                bool condition17 = c.V0 != 0U;
                if (condition17) {
                    c.V0 = memory.ReadU16((uint)((int)c.S0 + 124));
                    c.V0 = c.V0 - 1U;
                    memory.WriteU16((uint)((int)c.S0 + 124), (ushort)c.V0);
                }
                c.A1 = memory.ReadU16((uint)((int)c.S0 + 124));
                c.A0 = c.S0;
                c.RA = 2149263888U;
                BlinkItem_rnz0(c, m);
            }
            EndN_Prize:;
            c.RA = memory.ReadU32(c.SP + 88U);
            c.S5 = memory.ReadU32(c.SP + 84U);
            c.S4 = memory.ReadU32(c.SP + 80U);
            c.S3 = memory.ReadU32(c.SP + 76U);
            c.S2 = memory.ReadU32(c.SP + 72U);
            c.S1 = memory.ReadU32(c.SP + 68U);
            c.S0 = memory.ReadU32(c.SP + 64U);
            c.SP = c.SP + 96U;
        }
#endif
    }
}
