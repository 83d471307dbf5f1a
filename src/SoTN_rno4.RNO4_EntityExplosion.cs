using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rno4 {
    /// <summary>
    /// +48 packs this effect's parameters. Its low nibble picks the speed and animation tables, a
    /// nonzero bits 4-7 selects the 0x8195/0x10 setup, and a nonzero high byte is copied to +36.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_EntityExplosion(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if (c.V0 == 0) {
            c.A0 = 0x8018_0000u;
            c.A0 = unchecked(c.A0 + 0xAF4u);
            c.RA = 0x801C_F8C0u;
            RNO4_InitializeEntity(c, m);
            c.V0 = 0x2u;
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = 0x30u;
            mem.WriteU16(c.S0 + 80u, (ushort)0);
            mem.WriteU16(c.S0 + 82u, (ushort)0);
            c.V0 &= 0xF0u;
            if (c.V0 == 0) {
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
            } else {
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 0x8195u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 0x10u;
                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 &= 0xFF00u;
            if (c.V0 == 0) {
                c.V0 >>= 8;
            } else {
                c.V0 >>= 8;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            // +48 is masked to its low nibble before the table read. Later frames reuse it to
            // index the animation table, so indices stay 0..15.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 &= 0xFu;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 <<= 2;
            c.At = 0x8018_0000u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x1FDCu);
            mem.WriteU32(c.S0 + 12u, c.V0);
        } else {
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.A0 = mem.ReadU32(c.S0 + 12u);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            // The halfword at +6 is the upper half of the word at +4, so +12 is a 16.16 speed. For
            // example, 0x18000 moves 1.5 px per frame.
            c.V0 += c.A0;
            c.V1 <<= 2;
            mem.WriteU32(c.S0 + 4u, c.V0);
            c.At = 0x8018_0000u;
            c.At += c.V1;
            c.A0 = mem.ReadU32(c.At + 0x2088u);
            c.A1 = c.S0;
            c.RA = 0x801C_F968u;
            RNO4_AnimateEntity(c, m);
            // AnimateEntity returning 0 ends the explosion.
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801C_F978u;
                DestroyEntity_rno4(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
    /// <summary>
    /// A0 is the entity and A1 is its blink counter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_BlinkItem(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A2 = mem.ReadU16(c.A0 + 2u);
        c.V1 = mem.ReadU32(c.A0 + 100u);
        // The quad is a 14x14 square centred on the halfword position at +2/+6. For example, x=100
        // spans 93..107.
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 <<= 2;
        c.V0 = c.V0 + c.V1;
        c.V0 <<= 2;
        c.V1 = 0x8008_0000u;
        c.V1 = unchecked(c.V1 + 0x6FECu);
        // The primitive index times 52 (i*3, <<2, +i, <<2) finds its record in the 52-byte array.
        // Index 3 sits 156 bytes in.
        c.T0 = c.V0 + c.V1;
        mem.WriteU16(c.T0 + 32u, (ushort)c.A3);
        mem.WriteU16(c.T0 + 8u, (ushort)c.A3);
        mem.WriteU16(c.T0 + 44u, (ushort)c.A2);
        mem.WriteU16(c.T0 + 20u, (ushort)c.A2);
        c.V0 = mem.ReadU16(c.A0 + 6u);
        c.A1 &= 0x2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        mem.WriteU16(c.T0 + 22u, (ushort)c.V1);
        mem.WriteU16(c.T0 + 10u, (ushort)c.V1);
        mem.WriteU16(c.T0 + 46u, (ushort)c.V0);
        // Bit 1 of the counter flips every two frames, so the colour bytes alternate between 0xFF
        // and 0x80. Once the counter sits at 0 they stay 0x80.
        if (c.A1 == 0u) {
            mem.WriteU16(c.T0 + 34u, (ushort)c.V0);
        } else {
            mem.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 0xFFu;
            goto L_44C;
        }
        c.V0 = 0x80u;
    L_44C:
        mem.WriteU8(c.T0 + 42u, (byte)c.V0);
        mem.WriteU8(c.T0 + 30u, (byte)c.V0);
        mem.WriteU8(c.T0 + 18u, (byte)c.V0);
        mem.WriteU8(c.T0 + 6u, (byte)c.V0);
        mem.WriteU8(c.T0 + 41u, (byte)c.V0);
        mem.WriteU8(c.T0 + 29u, (byte)c.V0);
        mem.WriteU8(c.T0 + 17u, (byte)c.V0);
        mem.WriteU8(c.T0 + 5u, (byte)c.V0);
        mem.WriteU8(c.T0 + 40u, (byte)c.V0);
        mem.WriteU8(c.T0 + 28u, (byte)c.V0);
        mem.WriteU8(c.T0 + 16u, (byte)c.V0);
        mem.WriteU8(c.T0 + 4u, (byte)c.V0);
    }
#if false // Left out of the build (see README): needs RNO4_EntityPrizeDrop, which nothing defines
    /// <summary>
    /// The step at +44 runs 0 init, 1 take a slot and primitive, 2 fall, 3 wait, 4 flash, 5 pickup.
    /// The item id is +48 &amp; 0x7FFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_EntityEquipItemDrop(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 96u;
        mem.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 88u, c.RA);
        mem.WriteU32(c.SP + 84u, c.S5);
        mem.WriteU32(c.SP + 80u, c.S4);
        mem.WriteU32(c.SP + 76u, c.S3);
        mem.WriteU32(c.SP + 72u, c.S2);
        mem.WriteU32(c.SP + 68u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 -= 0x2u;
        // Unsigned wrap makes this true only for steps 2, 3 and 4, because steps 0 and 1 wrap to
        // huge values. In those steps a nonzero byte at +72 jumps straight to step 5.
        c.V0 = (c.V0 < 3u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.S2 = c.V1 & 0x7FFFu;
        } else {
            c.S2 = c.V1 & 0x7FFFu;
            c.V0 = mem.ReadU8(c.S0 + 72u);
            if (c.V0 == 0) {
                c.V0 = 0x5u;
            } else {
                c.V0 = 0x5u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // Steps of 6 and above skip the step table and only run the blink tail.
        c.V0 = (c.V1 < 0x6u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C_0000u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x4574u);
            uint _switch0 = c.V0;
            if (_switch0 == 0x801CFAB0u) goto L_FAB0;
            else if (_switch0 == 0x801CFB08u) goto L_FB08;
            else if (_switch0 == 0x801CFD30u) goto L_FD30;
            else if (_switch0 == 0x801CFE14u) goto L_FE14;
            else if (_switch0 == 0x801CFE80u) goto L_FE80;
            else if (_switch0 == 0x801CFEF0u) goto L_FEF0;
            Dispatcher.Call(c, m, c.V0);
            return;
L_FAB0:
            c.V0 = 0x8004_0000u;
            // When this global is nonzero, the entity is rebuilt as a prize drop and returns
            // without the blink tail. +48 is cleared here, so the item id is gone.
            c.V0 = mem.ReadU32(c.V0 - 0x3660u);
            if (c.V0 == 0) {
                c.A0 = 0x0u;
            } else {
                c.A0 = 0x0u;
                c.V0 = 0x801D_0000u;
                c.V0 = unchecked(c.V0 - 0xFE4u);
                mem.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 0x3u;
                mem.WriteU16(c.S0 + 48u, (ushort)0);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 0x801CFAE0u;
                func_801CE23C(c, m);
                c.A0 = c.S0;
                c.RA = 0x801CFAE8u;
                RNO4_EntityPrizeDrop(c, m);
                goto L_Return;
            }
            c.A0 = 0x8018_0000u;
            c.A0 = unchecked(c.A0 + 0xAE8u);
            c.RA = 0x801CFB00u;
            RNO4_InitializeEntity(c, m);
            mem.WriteU16(c.S0 + 124u, (ushort)0);
            goto L_Blink;
L_FB08:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x8004_0000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            c.A3 = 0x0u;
            c.RA = 0x801CFB28u;
            Dispatcher.Call(c, m, c.V0);
            // If any of the low three bits of the collision result at the spawn point are set, the
            // item is destroyed before a slot or primitive is taken.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 &= 0x7u;
            if (c.V0 != 0) {
                c.S1 = 0x0u;
                goto L_Destroy;
            }
            c.S1 = 0x0u;
            // This scans 32 halfword slots for the first zero. S1 ends as that index, or as 32
            // when every slot is busy, and 32 leads to destroy.
            c.S5 = 0x801E_0000u;
            c.S5 = unchecked(c.S5 - 0x242Cu);
            c.V0 = c.S1 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                // Shifting the index <<16 then >>15 sign-extends it and doubles it into a byte
                // offset.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 += c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0) {
                    c.V0 = c.S1 + 0x1u;
                    goto L_SlotScanDone;
                }
                c.V0 = c.S1 + 0x1u;
                c.S1 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x20) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
L_SlotScanDone:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S4 < 0x20) ? 1u : 0u;
            if (c.V0 != 0) {
                // A nonzero +148 sets bit n-1 of a byte array, so n=10 sets bit 1 of byte 1. This
                // happens before the primitive allocation, so the bit stays set even if allocation
                // fails.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148u);
                if (c.V0 == 0) {
                    c.A0 = c.V0;
                } else {
                    c.A0 = c.V0;
                    c.A0 -= 0x1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 &= 0x7u;
                    c.V0 = 0x1u;
                    c.At = 0x8004_0000u;
                    c.At += c.A1;
                    c.V1 = mem.ReadU8(c.At - 0x4064u);
                    c.V0 <<= (int)(c.A0 & 31);
                    c.V1 |= c.V0;
                    c.At = 0x8004_0000u;
                    c.At += c.A1;
                    mem.WriteU8(c.At - 0x4064u, (byte)c.V1);
                }
                c.A0 = 0x4u;
                c.V0 = 0x8004_0000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x1u;
                c.RA = 0x801CFBE8u;
                Dispatcher.Call(c, m, c.V0);
                // A result of -1 means no primitive was allocated, and the item is destroyed with
                // its slot still unmarked.
                c.V0 <<= 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S3 != c.V0) {
                    c.V1 = 0x800000u;
                    goto L_PrimReady;
                }
                c.V1 = 0x800000u;
            }
            c.A0 = c.S0;
            c.RA = 0x801CFC04u;
            DestroyEntity_rno4(c, m);
            goto L_Return;
L_PrimReady:
            c.V0 = mem.ReadU32(c.S0 + 52u);
            // BlinkItem and step 4 use the primitive index kept at +100 to find the record.
            mem.WriteU32(c.S0 + 100u, c.S3);
            c.V0 |= c.V1;
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 += c.S5;
            c.V1 = 0x1E0u;
            // 0x1E0 marks the slot as taken. Step 3 overwrites it with 0x10 while bit 15 of +48 is
            // set.
            mem.WriteU16(c.V0, (ushort)c.V1);
            c.V1 = c.S2 & 0xFFFFu;
            c.V0 = (c.V1 < 0xA9u) ? 1u : 0u;
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
            } else {
                // Ids below 0xA9 index a table of 52-byte records (id*3, <<2, +id, <<2 = id*52)
                // and read halfwords at 0x2C/0x2E. For example, id 2 starts at byte 104.
                mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x8004_0000u;
                c.V1 = mem.ReadU32(c.V1 - 0x37D0u);
                c.V0 <<= 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 0x2Cu);
                c.A1 = mem.ReadU16(c.V0 + 0x2Eu);
                goto L_LoadIcon;
            }
            // Ids from 0xA9 up are rebased to zero and index 32-byte records, reading halfwords at
            // 0x18/0x1A. For example, id 0xAB is entry 2 at byte 64.
            c.S2 = c.S2 - 0xA9u;
            c.V0 = c.S2 & 0xFFFFu;
            c.V1 = 0x8004_0000u;
            c.V1 = mem.ReadU32(c.V1 - 0x37CCu);
            c.V0 <<= 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 0x18u);
            c.A1 = mem.ReadU16(c.V0 + 0x1Au);
L_LoadIcon:
            c.V0 = 0x8004_0000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37D4u);
            c.A2 = c.S4;
            c.RA = 0x801CFCA0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 <<= 2;
            c.V0 = c.V0 + c.S3;
            c.V0 <<= 2;
            c.V1 = 0x8008_0000u;
            c.V1 = unchecked(c.V1 + 0x6FECu);
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // The texture cell comes from the slot. u = (slot & 7) * 16 and v = 0x80 + (slot &
            // 0x18) * 2, inset 1..15 inside a 16x16 cell. Slot 9 gives u 0x11..0x1F and v
            // 0x91..0x9F, so the 32 slots map to 8 columns by 4 rows.
            c.A0 = c.V1 & 0x7u;
            c.A0 <<= 4;
            c.A1 = c.A0 | 0x1u;
            c.A0 |= 0xFu;
            c.V1 &= 0x18u;
            c.V1 <<= 1;
            c.A2 = c.V1 | 0x81u;
            c.V1 |= 0x8Fu;
            c.V0 = 0x1Au;
            mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S1 + 464u;
            mem.WriteU8(c.A3 + 49u, (byte)c.V1);
            mem.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 128u;
            mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 0x6u;
            mem.WriteU8(c.A3 + 36u, (byte)c.A1);
            mem.WriteU8(c.A3 + 12u, (byte)c.A1);
            mem.WriteU8(c.A3 + 48u, (byte)c.A0);
            mem.WriteU8(c.A3 + 24u, (byte)c.A0);
            mem.WriteU8(c.A3 + 25u, (byte)c.A2);
            mem.WriteU8(c.A3 + 13u, (byte)c.A2);
            mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            // The current step is reloaded here so that L_NextStep advances it from 1 to 2.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            // This starts a 128-frame blink counter, which the tail counts down.
            mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto L_NextStep;
L_FD30:
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0) {
                // Only while moving up (negative +12) is the point 7 pixels above checked, and a
                // hit there zeroes the speed.
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.A3 = 0x0u;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                c.V0 = 0x8004_0000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                c.A1 -= 0x7u;
                c.RA = 0x801CFD60u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 &= 0x5u;
                if (c.V0 != 0) {
                    mem.WriteU32(c.S0 + 12u, 0u);
                }
            }
            c.RA = 0x801CFD80u;
            Dispatcher.Call(c, m, 0x801CD9B0u);
            c.A2 = c.SP + 16u;
            c.A3 = 0x0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 0x8004_0000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            // This probes 7 pixels below the centre, the bottom edge of the square.
            c.A1 += 0x7u;
            c.RA = 0x801CFDA4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 &= 0x5u;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0 + 12u);
                // Landing needs both a hit and downward speed. It stops all motion (+8, +12), sets
                // a 240-frame timer, snaps y by the halfword at result+24 and skips FallEntity
                // this frame.
                if ((int)c.V0 <= 0) {
                    c.V0 = 0xF0u;
                } else {
                    c.V0 = 0xF0u;
                    mem.WriteU32(c.S0 + 8u, 0u);
                    mem.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = mem.ReadU16(c.SP + 40u);
                    c.V1 = mem.ReadU16(c.S0 + 44u);
                    mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.V1 += 0x1u;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_Landed;
                }
            }
            c.RA = 0x801CFDFCu;
            RNO4_FallEntity(c, m);
L_Landed:
            c.A0 = 0x8018_0000u;
            c.A0 = unchecked(c.A0 + 0x1FD0u);
            c.A1 = 0x2u;
            c.RA = 0x801CFE0Cu;
            RNO4_CheckFieldCollision(c, m);
            goto L_Blink;
L_FE14:
            c.A0 = 0x1u;
            c.RA = 0x801CFE1Cu;
            RNO4_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 &= 0x8000u;
            // While bit 15 of +48 is set the timer does not count, so the item stays in step 3.
            if (c.V0 != 0) {
                c.V1 = 0x10u;
                goto L_ClearSlot;
            }
            c.V1 = 0x10u;
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V0 -= 0x1u;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 &= 0xFFu;
            // After 240 frames the timer is reloaded with 80 and step 4 starts.
            if (c.V0 != 0) {
                c.V1 = 0x50u;
                goto L_Blink;
            }
            c.V1 = 0x50u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU8(c.S0 + 128u, (byte)c.V1);
L_NextStep:
            c.V0 += 0x1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_Blink;
L_ClearSlot:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140u);
            c.V0 <<= 1;
            c.At = 0x801E_0000u;
            c.At += c.V0;
            mem.WriteU16(c.At - 0x242Cu, (ushort)c.V1);
            goto L_Blink;
L_FE80:
            c.A0 = 0x1u;
            c.RA = 0x801CFE88u;
            RNO4_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128u);
            // Adding 0xFF decrements the byte with wrap, and reaching 0 after 80 frames destroys
            // the item.
            c.A0 = c.V0 + 0xFFu;
            c.V0 = c.A0;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 &= 0xFFu;
            if (c.V0 == 0) {
                goto L_Destroy;
            }
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 <<= 2;
            c.V0 = c.V0 + c.V1;
            c.V0 <<= 2;
            c.V1 = 0x8008_0000u;
            c.V1 = unchecked(c.V1 + 0x6FECu);
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the remaining time flips the halfword at +50 of the primitive between 8 and
            // 2 every two frames.
            c.V0 = c.A0 & 0x2u;
            if (c.V0 == 0) {
                c.V0 = 0x8u;
            } else {
                c.V0 = 0x8u;
                mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                goto L_Blink;
            }
            c.V0 = 0x2u;
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto L_Blink;
L_FEF0:
            c.S1 = 0x8009_0000u;
            c.S1 = unchecked(c.S1 + 0x7410u);
            c.V0 = mem.ReadU32(c.S1);
            // A nonzero word here is passed along with its companion word to a call and then
            // cleared, so that call runs once.
            if (c.V0 != 0) {
                c.A0 = 0x8009_0000u;
                c.A0 = mem.ReadU32(c.A0 + 0x7414u);
                c.V0 = 0x8004_0000u;
                c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801CFF24u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S1, 0u);
            }
            c.V0 = 0x8004_0000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x67Cu;
            c.RA = 0x801CFF3Cu;
            Dispatcher.Call(c, m, c.V0);
            // The name pointer is the first word of the same record the icon came from. A1 is 0
            // for the lower id range and 2 for the upper.
            c.A0 = c.S2 & 0xFFFFu;
            c.V0 = (c.A0 < 0xA9u) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A1 = 0x0u;
                c.V0 = c.V0 + c.A0;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x8004_0000u;
                c.V1 = mem.ReadU32(c.V1 - 0x37D0u);
                c.V0 <<= 2;
                goto L_ItemName;
            }
            c.S2 = c.S2 - 0xA9u;
            c.A0 = c.S2 & 0xFFFFu;
            c.A1 = 0x2u;
            c.V1 = 0x8004_0000u;
            c.V1 = mem.ReadU32(c.V1 - 0x37CCu);
            c.V0 = c.A0 << 5;
L_ItemName:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x8004_0000u;
            c.V1 = mem.ReadU32(c.V1 - 0x37B4u);
            c.S1 = mem.ReadU32(c.V0);
            c.RA = 0x801CFF9Cu;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 0x1u;
            c.RA = 0x801CFFA8u;
            RNO4_BottomCornerText(c, m);
// Every destroy path falls through to the blink tail, which draws only if +44 still reads 2 or
// more.
L_Destroy:
            c.A0 = c.S0;
            c.RA = 0x801CFFB0u;
            DestroyEntity_rno4(c, m);
        }
L_Blink:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (c.V0 < 0x2u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = mem.ReadU16(c.S0 + 124u);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 124u);
                c.V0 -= 0x1u;
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }
            c.A1 = mem.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 0x801CFFF0u;
            RNO4_BlinkItem(c, m);
        }
L_Return:
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP += 96u;
    }
#endif
}
