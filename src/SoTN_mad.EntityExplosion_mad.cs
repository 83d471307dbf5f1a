using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mad
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_mad(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        // S0 and RA are saved in the 24-byte frame and restored at the end. S0 keeps the entity
        // pointer for the whole method.
        c.SP -= 24;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 20, c.RA);
        c.V0 = pm.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u; c.A0 += 1288;
            c.RA = 0x80194248; InitializeEntity_mad(c, m);
            c.V0 = 2; pm.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 48);
            c.V1 = 48;
            pm.WriteU16(c.S0 + 80, 0); pm.WriteU16(c.S0 + 82, 0);
            // Any of bits 4 to 7 in the parameter selects the 0x8195 / 0x10 pair instead of 48 at
            // +24.
            c.V0 &= 0xF0;
            if (c.V0 == 0) { pm.WriteU8(c.S0 + 24, (byte)c.V1); }
            else { pm.WriteU8(c.S0 + 24, (byte)c.V1); c.V0 = 0x8195; pm.WriteU16(c.S0 + 22, (ushort)c.V0); c.V0 = 0x10; pm.WriteU8(c.S0 + 24, (byte)c.V0); }
            c.V0 = pm.ReadU16(c.S0 + 48);
            c.V0 &= 0xFF00;
            if (c.V0 == 0) { c.V0 >>= 8; }
            else { c.V0 >>= 8; pm.WriteU16(c.S0 + 36, (ushort)c.V0); }
            // Only the low nibble survives as the parameter and indexes both 4-byte tables, so
            // indices stay in 0..15. Parameter 0x0312 gives +22 = 0x8195, +24 = 0x10, +36 = 3, and
            // the word 8 bytes into the table at 3608.
            c.V0 = pm.ReadU16(c.S0 + 48);
            c.V0 &= 0x000F;
            pm.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 48);
            c.V0 <<= 2;
            c.At = 0x80180000u; c.At = c.At + c.V0;
            c.V0 = pm.ReadU32(c.At + 3608);
            pm.WriteU32(c.S0 + 12, c.V0);
        }
        else
        {
            c.V0 = pm.ReadU32(c.S0 + 4);
            c.A0 = pm.ReadU32(c.S0 + 12);
            c.V1 = pm.ReadU16(c.S0 + 48);
            // The 32-bit value at +12 is added to the 32-bit field at +4 every update. The
            // halfword at +6 is that field's upper half.
            c.V0 = c.V0 + c.A0;
            c.V1 <<= 2;
            pm.WriteU32(c.S0 + 4, c.V0);
            c.At = 0x80180000u; c.At = c.At + c.V1;
            c.A0 = pm.ReadU32(c.At + 3780);
            c.A1 = c.S0;
            c.RA = 0x801942f0; AnimateEntity_mad(c, m);
            // A zero from AnimateEntity means the animation ended, and the explosion is destroyed.
            if (c.V0 == 0) { c.A0 = c.S0; c.RA = 0x80194300; DestroyEntity_mad(c, m); }
        }
        c.RA = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP += 24;
    }

#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Unreferenced_MAD_ST0_func_mad(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 20, c.RA);
        c.V0 = pm.ReadU16(c.S0 + 44);
        if (c.V0 != 0)
        {
            c.V0 = unchecked((uint)(short)pm.ReadU16(c.S0 + 6));
            // The signed y at +6 keeps the debris moving while below 241, negative values
            // included. At 241 or more it is destroyed.
            c.V0 = (int)c.V0 < 241 ? 1u : 0u;
            if (c.V0 == 0) { c.RA = 0x80194350; DestroyEntity_mad(c, m); }
            else { c.RA = 0x80194360; FallEntity_mad(c, m); c.RA = 0x80194368; MoveEntity_mad(c, m); }
        }
        else
        {
            c.A0 = 0x80180000u; c.A0 += 1264;
            c.RA = 0x80194380; InitializeEntity_mad(c, m);
            c.V0 = pm.ReadU8(c.S0 + 128);
            c.V1 = pm.ReadU8(c.S0 + 124);
            c.V0 <<= 2;
            pm.WriteU16(c.S0 + 86, (ushort)c.V1);
            c.At = 0x80180000u; c.At = c.At + c.V0;
            // Each 4-byte entry, chosen by the byte at +128, holds two signed halfwords that are
            // stored sign-extended to +8 and +12.
            c.V1 = unchecked((uint)(short)pm.ReadU16(c.At + 3800));
            c.V0 = pm.ReadU8(c.S0 + 128);
            c.V0 <<= 2;
            pm.WriteU32(c.S0 + 8, c.V1);
            c.At = 0x80180000u; c.At = c.At + c.V0;
            c.V0 = unchecked((uint)(short)pm.ReadU16(c.At + 3802));
            c.V1 = pm.ReadU16(c.S0 + 48);
            // With a nonzero parameter the halfword at +36 is also decremented. With zero it is
            // left as it was.
            if (c.V1 == 0) { pm.WriteU32(c.S0 + 12, c.V0); }
            else { pm.WriteU32(c.S0 + 12, c.V0); c.V0 = pm.ReadU16(c.S0 + 36); c.V0 -= 1; pm.WriteU16(c.S0 + 36, (ushort)c.V0); }
        }
        c.RA = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP += 24;
    }
#endif

#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_mad(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        // The 88-byte frame holds S0 to S5 and RA. SP + 16 upward is the probe result buffer used
        // by steps 1 and 2.
        c.SP -= 88;
        pm.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 80, c.RA);
        pm.WriteU32(c.SP + 76, c.S5);
        pm.WriteU32(c.SP + 72, c.S4);
        pm.WriteU32(c.SP + 68, c.S3);
        pm.WriteU32(c.SP + 64, c.S2);
        pm.WriteU32(c.SP + 60, c.S1);

        c.V0 = pm.ReadU16(c.S0 + 48);
        c.V1 = pm.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            // Bit 15 of the parameter is stripped from the item id. Step 3 reads it separately to
            // keep the drop from timing out.
            c.S2 = c.V0 & 0x7FFFu;
        }
        else
        {
            c.S2 = c.V0 & 0x7FFFu;
            // For steps 1 to 4, a nonzero byte at +72 forces step 5, the pickup. Step 0 is never
            // redirected.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0) { c.V0 = c.V1 < 6u ? 1u : 0u; }
            else
            {
                c.V0 = c.V1 < 6u ? 1u : 0u;
                c.V0 = pm.ReadU8(c.S0 + 72);
                if (c.V0 == 0) { c.V0 = 5; }
                else { c.V0 = 5; pm.WriteU16(c.S0 + 44, (ushort)c.V0); c.V1 = pm.ReadU16(c.S0 + 44); }
            }
        }
        // Steps 0 to 5 each map to one entry of the table at 0x80190000 - 0x27A4. Steps 6 and
        // above skip the switch and only refresh the primitive.
        c.V0 = c.V1 < 6u ? 1u : 0u;
        bool skipUpdate = false;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000u; c.At = c.At + c.V0;
            c.V0 = pm.ReadU32(c.At - 0x27A4);

            uint target = c.V0;
            switch (target)
            {
                case 0x80194470u:
                    c.A0 = 0x80180000u; c.A0 += 1276;
                    c.RA = 0x80194480; InitializeEntity_mad(c, m);
                    pm.WriteU16(c.S0 + 124, 0);
                    break;

                case 0x80194488u:
                {
                    c.A2 = c.SP + 16u;
                    c.A0 = unchecked((uint)(short)pm.ReadU16(c.S0 + 2));
                    c.A1 = unchecked((uint)(short)pm.ReadU16(c.S0 + 6));
                    c.V0 = 0x80040000u; c.V0 = pm.ReadU32(c.V0 - 0x3948);
                    c.A3 = 0u; c.RA = 0x801944a8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = pm.ReadU32(c.SP + 16u);
                    c.V0 &= 7u;
                    // In step 1, a hit in any of bits 0 to 2 at the spawn point destroys the drop
                    // before a slot or primitive is taken.
                    if (c.V0 != 0)
                    {
                        c.S1 = 0u;
                        c.A0 = c.S0;
                        c.RA = 0x801948c4; DestroyEntity_mad(c, m);
                        break;
                    }
                    c.S1 = 0u;
                    c.S5 = 0x801a0000u; c.S5 -= 0x61ac;
                    c.V0 = c.S1 << 16;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // The shift pair turns the slot index into a byte offset. index << 16 >>
                        // 15 is index * 2 read as a signed 16-bit value, so slot 5 reads the
                        // halfword at base + 10.
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = pm.ReadU16(c.V0);
                        // A zero halfword marks a free slot. Leaving here keeps S1 on that slot;
                        // the S1 + 1 left in V0 is overwritten before use.
                        if (c.V0 == 0) { c.V0 = c.S1 + 1u; break; }
                        c.V0 = c.S1 + 1u;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                        // After 32 occupied slots S1 ends at 32, which the check below treats as
                        // no free slot.
                        if (c.V0 == 0) { break; }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.S4 < 32 ? 1u : 0u;
                    bool allocated = false;
                    if (c.V0 == 0) { c.A0 = 4u; }
                    else
                    {
                        c.A0 = 4u;
                        c.V0 = 0x80040000u; c.V0 = pm.ReadU32(c.V0 - 0x394C);
                        c.A1 = 1u; c.RA = 0x80194520;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        // A sign-extended -1 means no primitive was given. The drop is then
                        // destroyed without claiming the slot.
                        if (c.S3 != c.V0) { c.V1 = 0x800000u; allocated = true; }
                        else { c.V1 = 0x800000u; }
                    }
                    if (!allocated)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x8019453c; DestroyEntity_mad(c, m);
                        // Only this destroy path sets skipUpdate. The other destroy paths in the
                        // switch still reach the step check below.
                        skipUpdate = true;
                        break;
                    }

                    c.V0 = pm.ReadU32(c.S0 + 52);
                    pm.WriteU32(c.S0 + 100, c.S3);
                    c.V0 = c.V0 | c.V1;
                    pm.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 0x01E0u;
                    // The slot is claimed only once a primitive is held, so a failed allocation
                    // never leaves a slot marked taken.
                    pm.WriteU16(c.V0, (ushort)c.V1);
                    c.V1 = c.S2 & 0xFFFFu;
                    c.V0 = (uint)(c.V1 < 0xADu ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        // Ids from 0xAD up are rebased to zero and index the second table at 32
                        // bytes per entry. Id 0xB0 becomes entry 3, byte 96.
                        c.V0 = c.V1 << 1;
                        c.S2 = unchecked((uint)((int)c.S2 - 0xAD));
                        c.V0 = c.S2 & 0xFFFFu;
                        c.V1 = 0x80040000u; c.V1 = pm.ReadU32(c.V1 - 0x38D0);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = pm.ReadU16(c.V0 + 24);
                        c.A1 = pm.ReadU16(c.V0 + 26);
                    }
                    else
                    {
                        // Item ids below 0xAD index the first table at 52 bytes per entry (v * 3,
                        // * 4, + v, * 4). Id 2 starts at byte 104.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 0x80040000u; c.V1 = pm.ReadU32(c.V1 - 0x38D4);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = pm.ReadU16(c.V0 + 44);
                        c.A1 = pm.ReadU16(c.V0 + 46);
                    }

                    c.V0 = 0x80040000u; c.V0 = pm.ReadU32(c.V0 - 0x38D8);
                    c.A2 = c.S4;
                    c.RA = 0x801945d4;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The primitive index times 52 (3s, then 12s, 13s, 52s) plus 0x80086A9C gives
                    // that primitive's address. Index 3 lands at 0x80086B38.
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u; c.V1 = c.V1 + 0x6A9C;
                    c.A3 = c.V0 + c.V1;
                    // The slot picks one cell of an 8-by-4 grid: (slot & 7) * 16 across and (slot
                    // & 0x18) * 2 down. Slot 10 gives 0x21/0x2F across and 0x91/0x9F down, written
                    // to four corners 12 bytes apart.
                    c.V1 = c.S1;
                    c.A0 = c.V1 & 7u;
                    c.A0 = c.A0 << 4;
                    c.A1 = c.A0 | 1u;
                    c.A0 = c.A0 | 0xFu;
                    c.V1 = c.V1 & 0x18u;
                    c.V1 = c.V1 << 1;
                    c.A2 = c.V1 | 0x81u;
                    c.V1 = c.V1 | 0x8F;
                    c.V0 = 0x1Au;
                    pm.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V0 = c.S1 + 0x1D0u;
                    pm.WriteU8(c.A3 + 49, (byte)c.V1);
                    pm.WriteU8(c.A3 + 37, (byte)c.V1);
                    c.V1 = 0x80u;
                    pm.WriteU16(c.A3 + 14, (ushort)c.V0);
                    c.V0 = 6u;
                    pm.WriteU8(c.A3 + 36, (byte)c.A1);
                    pm.WriteU8(c.A3 + 12, (byte)c.A1);
                    pm.WriteU8(c.A3 + 48, (byte)c.A0);
                    pm.WriteU8(c.A3 + 24, (byte)c.A0);
                    pm.WriteU8(c.A3 + 25, (byte)c.A2);
                    pm.WriteU8(c.A3 + 13, (byte)c.A2);
                    pm.WriteU16(c.A3 + 38, (ushort)c.V1);
                    pm.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 44);
                    // The countdown at +124 starts from the bottom corner value, so slot 10 blinks
                    // for 0x9F = 159 updates.
                    pm.WriteU16(c.S0 + 124, (ushort)c.V1);
                    c.V0 += 1u;
                    pm.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }

                case 0x80194664u:
                {
                    // When the value at +8 is negative, a probe at y - 7 zeroes +12 if bit 0 or 2
                    // of its result is set.
                    c.V0 = pm.ReadU32(c.S0 + 8);
                    if ((int)c.V0 >= 0) { c.A2 = c.SP + 16u; }
                    else
                    {
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = unchecked((uint)(short)pm.ReadU16(c.S0 + 2));
                        c.A1 = unchecked((uint)(short)pm.ReadU16(c.S0 + 6));
                        c.V0 = 0x80040000u; c.V0 = pm.ReadU32(c.V0 - 0x3948);
                        c.A1 = unchecked((uint)((int)c.A1 - 7));
                        c.RA = 0x80194694;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = pm.ReadU32(c.SP + 16u);
                        c.V0 &= 5u;
                        if (c.V0 != 0) { pm.WriteU32(c.S0 + 12, 0u); }
                    }

                    c.RA = 0x801946b4; MoveEntity_mad(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = unchecked((uint)(short)pm.ReadU16(c.S0 + 2));
                    c.A1 = unchecked((uint)(short)pm.ReadU16(c.S0 + 6));
                    c.V0 = 0x80040000u; c.V0 = pm.ReadU32(c.V0 - 0x3948);
                    // The second probe is 7 below the position after MoveEntity. Its buffer is
                    // read again at SP + 40 for the landing adjustment.
                    c.A1 = unchecked((uint)((int)c.A1 + 7));
                    c.RA = 0x801946d8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = pm.ReadU32(c.SP + 16u);
                    c.V0 &= 5u;
                    bool landed = false;
                    if (c.V0 != 0)
                    {
                        c.V0 = pm.ReadU32(c.S0 + 12);
                        // Landing needs both a hit and a positive value at +12. A drop still
                        // moving up passes through and keeps falling.
                        if ((int)c.V0 <= 0) { c.V0 = 0xF0u; }
                        else
                        {
                            c.V0 = 0xF0u;
                            pm.WriteU32(c.S0 + 8, 0u);
                            pm.WriteU32(c.S0 + 12, 0u);
                            c.A0 = pm.ReadU16(c.SP + 40u);
                            c.V1 = pm.ReadU16(c.S0 + 44);
                            // Landing zeroes both velocities, starts the 240-update rest timer at
                            // +128, and shifts y by the halfword the probe left at SP + 40.
                            pm.WriteU8(c.S0 + 128, (byte)c.V0);
                            c.V0 = pm.ReadU16(c.S0 + 6);
                            c.V1 += 1u;
                            c.V0 = c.V0 + c.A0;
                            pm.WriteU16(c.S0 + 6, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 44, (ushort)c.V1);
                            landed = true;
                        }
                    }
                    if (!landed) { c.RA = 0x80194730; FallEntity_mad(c, m); }

                    c.A0 = 0x80180000u; c.A0 += 3600;
                    c.A1 = 2u;
                    c.RA = 0x80194740; CheckFieldCollision_mad(c, m);
                    break;
                }

                case 0x80194748u:
                    c.A0 = 1u;
                    c.RA = 0x80194750;
                    PrizeDropFall2_mad(c, m);
                    c.V0 = pm.ReadU16(c.S0 + 48);
                    c.V0 &= 0x8000u;
                    // With bit 15 of the parameter set, the rest timer is never decremented, so
                    // the drop stays until picked up.
                    if (c.V0 != 0) { break; }
                    c.V0 = pm.ReadU8(c.S0 + 128);
                    c.V0 -= 1u;
                    pm.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 &= 0xFFu;
                    // After 240 updates the timer is reloaded with 0x50 for the 80-update blink of
                    // step 4.
                    if (c.V0 != 0) { c.V1 = 0x50u; break; }
                    c.V1 = 0x50u;
                    c.V0 = pm.ReadU16(c.S0 + 44);
                    pm.WriteU8(c.S0 + 128, (byte)c.V1);
                    c.V0 += 1u;
                    pm.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;

                case 0x80194794u:
                    c.A0 = 1u;
                    c.RA = 0x8019479c;
                    PrizeDropFall2_mad(c, m);
                    c.V0 = pm.ReadU8(c.S0 + 128);
                    // Adding 0xFF and storing one byte is a decrement by one: 0x50 becomes 0x14F,
                    // stored as 0x4F.
                    c.A0 = unchecked(c.V0 + 0xFFu);
                    c.V0 = c.A0;
                    pm.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 &= 0xFFu;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801948c4; DestroyEntity_mad(c, m);
                        break;
                    }
                    c.V1 = pm.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u; c.V1 = c.V1 + 0x6A9C;
                    c.A3 = c.V0 + c.V1;
                    // Bit 1 of the counter flips every two updates, switching +50 of the primitive
                    // between 8 and 2.
                    c.V0 = c.A0 & 2u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 8u;
                        c.V0 = 2u;
                        pm.WriteU16(c.A3 + 50, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 8u;
                        pm.WriteU16(c.A3 + 50, (ushort)c.V0);
                    }
                    break;

                case 0x80194804u:
                    c.S1 = 0x80090000u; c.S1 += 0x6EC0u;
                    c.V0 = pm.ReadU32(c.S1);
                    // A nonzero word at 0x80096EC0 is handed, with the word at 0x80096EC4, to the
                    // function at 0x80040000 - 0x3950. It is then cleared so this runs once.
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x80090000u; c.A0 = pm.ReadU32(c.A0 + 0x6EC4);
                        c.V0 = 0x80040000u; c.V0 = pm.ReadU32(c.V0 - 0x3950);
                        c.RA = 0x80194838;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        pm.WriteU32(c.S1, 0u);
                    }
                    c.V0 = 0x80040000u; c.V0 = pm.ReadU32(c.V0 - 0x3928);
                    c.A0 = 0x0672u;
                    c.RA = 0x80194850;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The same 0xAD split as in step 1 picks the table and sets A1 to 0 or 2. The
                    // entry's first word is kept in S1 for BottomCornerText.
                    c.A0 = c.S2 & 0xFFFFu;
                    c.V0 = (uint)(c.A0 < 0xADu ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A0 << 1;
                        c.S2 = unchecked((uint)((int)c.S2 - 0xAD));
                        c.A0 = c.S2 & 0xFFFFu;
                        c.A1 = 2u;
                        c.V1 = 0x80040000u; c.V1 = pm.ReadU32(c.V1 - 0x38D0);
                        c.V0 = c.A0 << 5;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0u;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = 0x80040000u; c.V1 = pm.ReadU32(c.V1 - 0x38D4);
                        c.V0 = c.V0 << 2;
                    }
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000u; c.V1 = pm.ReadU32(c.V1 - 0x38B8);
                    c.S1 = pm.ReadU32(c.V0);
                    c.RA = 0x801948b0;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.RA = 0x801948bc;
                    BottomCornerText_mad(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801948c4; DestroyEntity_mad(c, m);
                    break;

                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        if (!skipUpdate)
        {
            c.V0 = pm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 == 0)
            {
                // From step 2 on, the primitive is recentred on the entity every update, with
                // corners at x ± 7 and y ± 7. For x = 100, y = 50 that spans 93..107 and 43..57.
                c.V1 = pm.ReadU32(c.S0 + 100);
                c.A0 = 0x80080000u; c.A0 = c.A0 + 0x6A9C;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = pm.ReadU16(c.S0 + 2);
                c.A3 = c.V0 + c.A0;
                c.V0 = unchecked((uint)((int)c.V1 - 7));
                c.V1 = unchecked((uint)((int)c.V1 + 7));
                pm.WriteU16(c.A3 + 32, (ushort)c.V0);
                pm.WriteU16(c.A3 + 8, (ushort)c.V0);
                pm.WriteU16(c.A3 + 44, (ushort)c.V1);
                pm.WriteU16(c.A3 + 20, (ushort)c.V1);
                c.V0 = pm.ReadU16(c.S0 + 6);
                c.V1 = (uint)((int)c.V0 - 7);
                c.V0 = (uint)((int)c.V0 + 7);
                pm.WriteU16(c.A3 + 22, (ushort)c.V1);
                pm.WriteU16(c.A3 + 10, (ushort)c.V1);
                pm.WriteU16(c.A3 + 46, (ushort)c.V0);
                pm.WriteU16(c.A3 + 34, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S0 + 124);
                if (c.V0 == 0) { c.V1 = 0xFFFFu; }
                else
                {
                    c.V1 = 0xFFFFu;
                    c.V0 = pm.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.S0 + 124, (ushort)c.V0);
                    // While +124 counts down, bit 1 of the new value alternates the three bytes of
                    // each corner between 0xFF and 0x80. The write made when it reaches 0 leaves
                    // 0x80.
                    c.V0 &= 2u;
                    if (c.V0 != 0) { c.V0 = 0xFFu; }
                    else { c.V0 = 0xFFu; c.V0 = 0x80u; }
                    pm.WriteU8(c.A3 + 42, (byte)c.V0);
                    pm.WriteU8(c.A3 + 30, (byte)c.V0);
                    pm.WriteU8(c.A3 + 18, (byte)c.V0);
                    pm.WriteU8(c.A3 + 6, (byte)c.V0);
                    pm.WriteU8(c.A3 + 41, (byte)c.V0);
                    pm.WriteU8(c.A3 + 29, (byte)c.V0);
                    pm.WriteU8(c.A3 + 17, (byte)c.V0);
                    pm.WriteU8(c.A3 + 5, (byte)c.V0);
                    pm.WriteU8(c.A3 + 40, (byte)c.V0);
                    pm.WriteU8(c.A3 + 28, (byte)c.V0);
                    pm.WriteU8(c.A3 + 16, (byte)c.V0);
                    pm.WriteU8(c.A3 + 4, (byte)c.V0);
                }
            }
        }

        c.RA = pm.ReadU32(c.SP + 80);
        c.S5 = pm.ReadU32(c.SP + 76);
        c.S4 = pm.ReadU32(c.SP + 72);
        c.S3 = pm.ReadU32(c.SP + 68);
        c.S2 = pm.ReadU32(c.SP + 64);
        c.S1 = pm.ReadU32(c.SP + 60);
        c.S0 = pm.ReadU32(c.SP + 56);
        c.SP += 88;
    }
#endif
}
