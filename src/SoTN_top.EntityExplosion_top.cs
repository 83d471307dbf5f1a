using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_top
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_top(CpuContext c, IMemory m)
    {
        var rdram = (PSMemory)m;
        // S0 holds the entity across the calls below; S0 and RA are saved in a 24-byte frame and
        // restored before return.
        c.SP = c.SP - 24;
        rdram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        rdram.WriteU32(c.SP + 20, c.RA);
        c.V0 = rdram.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x9AC;				// A0 = 801809AC
            // Before each call, RA is loaded with the address the call would return to on the
            // console.
            c.RA = 0x801B2D0C;
            Recompiled.SoTN_top.InitializeEntity_top(c, m);
            c.V0 = 0x00000002u;						// V0 = 00000002
            rdram.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = rdram.ReadU16(c.S0 + 48);
            c.V1 = 0x00000030u;						// V1 = 00000030
            rdram.WriteU16(c.S0 + 80, 0x0000);
            rdram.WriteU16(c.S0 + 82, 0x0000);
            // Nonzero bits 4..7 of +48 select the other setup: 0x8195 goes to +22, and +24 becomes
            // 0x10 instead of 0x30.
            c.V0 = c.V0 & 0xF0;
            if (c.V0 == 0) {
                rdram.WriteU8(c.S0 + 24, (byte)c.V1);
            }
            else
            {
                rdram.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 0x00008195u;						// V0 = 00008195
                rdram.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x00000010u;						// V0 = 00000010
                rdram.WriteU8(c.S0 + 24, (byte)c.V0);
            }

            // A nonzero high byte of +48 is copied to +36 (0x0312 gives 3); a zero high byte
            // leaves +36 unchanged.
            c.V0 = rdram.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 == 0) {
                c.V0 = (uint)(int)c.V0 >> 8;
            }
            else
            {
                c.V0 = (uint)(int)c.V0 >> 8;
                rdram.WriteU16(c.S0 + 36, (ushort)c.V0);
            }

            // Only the low nibble of +48 is kept. It indexes the four-byte words at 0x8018167C
            // (for +12 here) and at 0x80181728 (for the animation later), so it must stay inside
            // both tables. For example, 0x0312 becomes 2 and reads 0x80181684.
            c.V0 = rdram.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0xF;
            rdram.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = rdram.ReadU16(c.S0 + 48);
            c.V0 = (uint)((int)c.V0 << 2);
            c.At = 0x80180000u;					// At = 80180000
            c.At = c.At + c.V0;
            c.V0 = rdram.ReadU32(c.At + 0x167C);
            rdram.WriteU32(c.S0 + 12, c.V0);
        }
        else
        {
            c.V0 = rdram.ReadU32(c.S0 + 4);
            c.A0 = rdram.ReadU32(c.S0 + 12);
            c.V1 = rdram.ReadU16(c.S0 + 48);
            // The 32-bit value at +12 is added to the one at +4 on every call after setup.
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)((int)c.V1 << 2);
            rdram.WriteU32(c.S0 + 4, c.V0);
            c.At = 0x80180000u;					// At = 80180000
            c.At = c.At + c.V1;
            c.A0 = rdram.ReadU32(c.At + 0x1728);
            c.A1 = c.S0;
            c.RA = 0x801B2DB4;
            Recompiled.SoTN_top.AnimateEntity_top(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801B2DC4;
                Recompiled.SoTN_top.DestroyEntity_top(c, m);
            }
        }

        c.RA = rdram.ReadU32(c.SP + 20);
        c.S0 = rdram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlinkItem_top(CpuContext c, IMemory m)
    {
        var rdram = (PSMemory)m;
        c.A2 = rdram.ReadU16(c.A0 + 2);
        c.V1 = rdram.ReadU32(c.A0 + 100);
        c.A3 = c.A2 - 7;
        c.A2 = c.A2 + 7;
        c.V0 = c.V1 + c.V1;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = 0x80080000u;					// V1 = 80080000
        c.V1 = c.V1 + 0x6FEC;				// V1 = 80086FEC
        // The index at +100 addresses 52-byte records from 0x80086FEC (index * 13 * 4). Index 3
        // gives 0x80087088.
        c.T0 = c.V0 + c.V1;
        // Four x/y pairs, 12 bytes apart from +8, are set to x ± 7 and y ± 7 around the position
        // at +2 and +6.
        rdram.WriteU16(c.T0 + 32, (ushort)c.A3);
        rdram.WriteU16(c.T0 + 8, (ushort)c.A3);
        rdram.WriteU16(c.T0 + 44, (ushort)c.A2);
        rdram.WriteU16(c.T0 + 20, (ushort)c.A2);
        c.V0 = rdram.ReadU16(c.A0 + 6);
        c.A1 = c.A1 & 0x2;
        c.V1 = c.V0 - 7;
        c.V0 = c.V0 + 7;
        rdram.WriteU16(c.T0 + 22, (ushort)c.V1);
        rdram.WriteU16(c.T0 + 10, (ushort)c.V1);
        rdram.WriteU16(c.T0 + 46, (ushort)c.V0);
        // Bit 1 of the timer in A1 picks 0xFF or 0x80 for all twelve bytes, so the value flips
        // every two calls: timers 3 and 2 give 0xFF, 1 and 0 give 0x80.
        if (c.A1 == 0) {
            rdram.WriteU16(c.T0 + 34, (ushort)c.V0);
        }
        else 
        {
            rdram.WriteU16(c.T0 + 34, (ushort)c.V0);
            c.V0 = 0x000000FFu;						// V0 = 000000FF
            goto l;
        }
        c.V0 = 0x00000080u;						// V0 = 00000080
        l:
        rdram.WriteU8(c.T0 + 42, (byte)c.V0);
        rdram.WriteU8(c.T0 + 30, (byte)c.V0);
        rdram.WriteU8(c.T0 + 18, (byte)c.V0);
        rdram.WriteU8(c.T0 + 6, (byte)c.V0);
        rdram.WriteU8(c.T0 + 41, (byte)c.V0);
        rdram.WriteU8(c.T0 + 29, (byte)c.V0);
        rdram.WriteU8(c.T0 + 17, (byte)c.V0);
        rdram.WriteU8(c.T0 + 5, (byte)c.V0);
        rdram.WriteU8(c.T0 + 40, (byte)c.V0);
        rdram.WriteU8(c.T0 + 28, (byte)c.V0);
        rdram.WriteU8(c.T0 + 16, (byte)c.V0);
        rdram.WriteU8(c.T0 + 4, (byte)c.V0);
        return;
    }
#if false // Left out of the build (see README): needs EntityPrizeDrop_top, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_top(CpuContext c, IMemory m)
    {
        var rdram = (PSMemory)m;
        // This is a 96-byte frame. Collision results go to SP+0x10, while S0..S5 and RA are saved
        // from SP+0x40 and restored at restoreRegisters.
        c.SP = c.SP - 0x60;					// SP -= 96
        rdram.WriteU32(c.SP + 0x40, c.S0);
        c.S0 = c.A0;						// S0 = A0
        rdram.WriteU32(c.SP + 0x58, c.RA);
        rdram.WriteU32(c.SP + 0x54, c.S5);
        rdram.WriteU32(c.SP + 0x50, c.S4);
        rdram.WriteU32(c.SP + 0x4C, c.S3);
        rdram.WriteU32(c.SP + 0x48, c.S2);
        rdram.WriteU32(c.SP + 0x44, c.S1);
        c.V1 = rdram.ReadU16(c.S0 + 48);
        c.V0 = rdram.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        // The unsigned test passes only for steps 2, 3 and 4 (step 1 wraps to 0xFFFFFFFF). In
        // those steps, a nonzero byte at +72 forces step 5 before dispatch.
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        if (c.V0 == 0) {
            // S2 is the item id: +48 without bit 15, because the landed step reads bit 15 as a
            // flag.
            c.S2 = c.V1 & 0x7FFF;
        }
        else 
        {
            c.S2 = c.V1 & 0x7FFF;
            c.V0 = rdram.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                c.V0 = 0x00000005u;					// V0 = 00000005
            }
            else 
            {
                c.V0 = 0x00000005u;					// V0 = 00000005
                rdram.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        c.V1 = rdram.ReadU16(c.S0 + 44);
        // Only steps 0..5 have entries in the word table at 0x801A8AEC (0x801B0000 - 0x7514);
        // higher steps go straight to the blink code.
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.V1 << 2);
        }
        else {
            c.V0 = (uint)((int)c.V1 << 2);
            c.At = 0x801B0000u;					// At = 801B0000
            c.At = c.At + c.V0;
            c.V0 = rdram.ReadU32(c.At - 0x7514);
            switch (c.V0) {
            case 0x801B2EFC: goto stepInit;
            case 0x801B2F54: goto stepAllocate;
            case 0x801B317C: goto stepFall;
            case 0x801B3260: goto stepLanded;
            case 0x801B32CC: goto stepVanish;
            case 0x801B333C: goto stepPickUp;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }

        stepInit:
            c.V0 = 0x80040000u;					// V0 = 80040000
            c.V0 = rdram.ReadU32(c.V0 - 0x3660);
            if (c.V0 == 0) {
                c.A0 = 0x00000000u;					// A0 = 00000000
            }
            else {
                c.A0 = 0x00000000u;					// A0 = 00000000
                c.V0 = 0x801B0000u;					// V0 = 801B0000
                c.V0 = c.V0 + 0x2468;				// V0 = 801B2468
                rdram.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 0x00000003u;					// V0 = 00000003
                rdram.WriteU16(c.S0 + 48, 0x0000);
                rdram.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.RA = 0x801B2F2C;
                Recompiled.SoTN_top.SetStep_top(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B2F34;
                Recompiled.SoTN_top.EntityPrizeDrop_top(c, m);
                goto restoreRegisters;
            }
            c.A0 = 0x80180000u;					// A0 = 80180000
            c.A0 = c.A0 + 0x9A0;				// A0 = 801809A0
            c.RA = 0x801B2F4C;
            Recompiled.SoTN_top.InitializeEntity_top(c, m);
            rdram.WriteU16(c.S0 + 124, 0x0000);
            goto blink;

        stepAllocate:
            c.A2 = c.SP + 0x10;
            c.A0 = (uint)(short)rdram.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)rdram.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000u;					// V0 = 80040000
            c.V0 = rdram.ReadU32(c.V0 - 0x3844);
            c.A3 = 0x00000000u;					// A3 = 00000000
            c.RA = 0x801B2F74;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = rdram.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x7;
            if (c.V0 != 0) {
                c.S1 = 0x00000000u;					// S1 = 00000000
                goto destroy;
            }
            c.S1 = 0x00000000u;					// S1 = 00000000
            c.S5 = 0x801C0000u;					// S5 = 801C0000
            c.S5 = c.S5 - 0x3AE4;				// S5 = 801BC51C
            // Scans 32 halfwords at 0x801BC51C for a zero entry. The shift pair doubles the index:
            // S1 = 5 gives 0x50000 >> 15 = 10, address 0x801BC526. S1 ends at the free index, or
            // at 32 when every entry is taken.
            c.V0 = c.S1 << 16;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = rdram.ReadU16(c.V0);
                if (c.V0 == 0) {
                    c.V0 = c.S1 + 1;
                    goto slotSearchDone;
                }
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;

        slotSearchDone:
            c.V0 = c.S1 << 16;
            // S4 holds the slot index. A value of 32 means no slot was free, so the entity is
            // destroyed with nothing allocated.
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(short)rdram.ReadU16(c.S0 + 148);
                if (c.V0 == 0) {
                    c.A0 = c.V0;
                }
                else 
                {
                    // A nonzero n at +148 sets bit (n - 1) & 7 of the byte at 0x8003BF9C + ((n -
                    // 1) >> 3); n = 10 sets bit 1 of the second byte. The bit stays set even if
                    // the entity is destroyed below.
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1;
                    c.A1 = (uint)((int)c.A0 << 16);
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 0x7;
                    c.V0 = 0x00000001u;					// V0 = 00000001
                    c.At = 0x80040000u;					// At = 80040000
                    c.At = c.At + c.A1;
                    c.V1 = rdram.ReadU8(c.At - 0x4064);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000u;					// At = 80040000
                    c.At = c.At + c.A1;
                    rdram.WriteU8(c.At - 0x4064, (byte)c.V1);
                }
                c.A0 = 0x00000004u;					// A0 = 00000004
                c.V0 = 0x80040000u;					// V0 = 80040000
                c.V0 = rdram.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x00000001u;					// A1 = 00000001
                c.RA = 0x801B3034;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)((int)c.V0 << 16);
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;					// V0 = FFFFFFFF
                // A result of -1 after sign extension destroys the entity. The slot found above
                // stays free, because it is claimed only at slotFound.
                if (c.S3 != c.V0) {
                    c.V1 = 0x00800000u;					// V1 = 00800000
                    goto slotFound;
                }
                c.V1 = 0x00800000u;					// V1 = 00800000
            }
            c.A0 = c.S0;
            c.RA = 0x801B3050;
            Recompiled.SoTN_top.DestroyEntity_top(c, m);
            goto restoreRegisters;

        slotFound:
            c.V0 = rdram.ReadU32(c.S0 + 52);
            // +100 stores the record index that BlinkItem_top and the vanish step use. +140 stores
            // the slot so that setSlotTimer rewrites the same entry.
            rdram.WriteU32(c.S0 + 100, c.S3);
            c.V0 = c.V0 | c.V1;
            rdram.WriteU32(c.S0 + 52, c.V0);
            c.V0 = (uint)((int)c.S4 << 1);
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x000001E0u;					// V1 = 000001E0
            // A nonzero entry keeps the scan above from choosing this slot again.
            rdram.WriteU16(c.V0 + 0x0, (ushort)c.V1);
            // Ids below 169 index 52-byte records through the pointer at 0x8003C830. Higher ids
            // subtract 169 and index 32-byte records through 0x8003C834, so id 170 gives index 1,
            // offset 32.
            c.V1 = c.S2 & 0xFFFF;
            c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
            if (c.V0 == 0) {
                rdram.WriteU16(c.S0 + 140, (ushort)c.S1);
            }
            else 
            {
                rdram.WriteU16(c.S0 + 140, (ushort)c.S1);
                c.V0 = c.V1 + c.V1;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000u;					// V1 = 80040000
                c.V1 = rdram.ReadU32(c.V1 - 0x37D0);
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = c.V0 + c.V1;
                c.A0 = rdram.ReadU16(c.V0 + 44);
                c.A1 = rdram.ReadU16(c.V0 + 46);
                goto loadIcon;
            }
            c.S2 = c.S2 - 169;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = 0x80040000u;					// V1 = 80040000
            c.V1 = rdram.ReadU32(c.V1 - 0x37CC);
            c.V0 = (uint)((int)c.V0 << 5);
            c.V0 = c.V0 + c.V1;
            c.A0 = rdram.ReadU16(c.V0 + 24);
            c.A1 = rdram.ReadU16(c.V0 + 26);

        loadIcon:
            c.V0 = 0x80040000u;					// V0 = 80040000
            c.V0 = rdram.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S4;
            c.RA = 0x801B30EC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.S3 << 1);
            c.V0 = c.V0 + c.S3;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = c.V0 + c.S3;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 0x80080000u;					// V1 = 80080000
            c.V1 = c.V1 + 0x6FEC;				// V1 = 80086FEC
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // The slot sets the bytes below: (slot & 7) * 16 + 1/0xF and (slot & 0x18) * 2 +
            // 0x81/0x8F. Slot 10 gives 0x21/0x2F and 0x91/0x9F, and slots 0..31 cover eight by
            // four blocks.
            c.A0 = c.V1 & 0x7;
            c.A0 = (uint)((int)c.A0 << 4);
            c.A1 = c.A0 | 0x1;
            c.A0 = c.A0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = (uint)((int)c.V1 << 1);
            c.A2 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            c.V0 = 0x0000001Au;					// V0 = 0000001A
            rdram.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = c.S1 + 464;
            rdram.WriteU8(c.A3 + 49, (byte)c.V1);
            rdram.WriteU8(c.A3 + 37, (byte)c.V1);
            c.V1 = 0x00000080u;					// V1 = 00000080
            rdram.WriteU16(c.A3 + 14, (ushort)c.V0);
            c.V0 = 0x00000006u;					// V0 = 00000006
            rdram.WriteU8(c.A3 + 36, (byte)c.A1);
            rdram.WriteU8(c.A3 + 12, (byte)c.A1);
            rdram.WriteU8(c.A3 + 48, (byte)c.A0);
            rdram.WriteU8(c.A3 + 24, (byte)c.A0);
            rdram.WriteU8(c.A3 + 25, (byte)c.A2);
            rdram.WriteU8(c.A3 + 13, (byte)c.A2);
            rdram.WriteU16(c.A3 + 38, (ushort)c.V1);
            rdram.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.V0 = rdram.ReadU16(c.S0 + 44);
            // The blink timer starts at 0x80, and the step then advances by one.
            rdram.WriteU16(c.S0 + 124, (ushort)c.V1);
            goto nextStep;

        stepFall:
            c.V0 = rdram.ReadU32(c.S0 + 12);
            // A negative +12 is checked 7 units above the position, and a hit on flag bits 0x5
            // zeroes it before MoveEntity_top.
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 0x10;
            }
            else 
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0x00000000u;					// A3 = 00000000
                c.A0 = (uint)(short)rdram.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)rdram.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000u;					// V0 = 80040000
                c.V0 = rdram.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x801B31AC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = rdram.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0) {
                    rdram.WriteU32(c.S0 + 12, 0x00000000);
                }
            }
            c.RA = 0x801B31CC;
            Recompiled.SoTN_top.MoveEntity_top(c, m);
            c.A2 = c.SP + 0x10;
            c.A3 = 0x00000000u;					// A3 = 00000000
            c.A0 = (uint)(short)rdram.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)rdram.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000u;					// V0 = 80040000
            c.V0 = rdram.ReadU32(c.V0 - 0x3844);
            // Landing is checked 7 units below the position and counts only while +12 is positive.
            // On landing, +8 and +12 are cleared, y is adjusted by the halfword at SP+0x28, the
            // countdown at +128 starts at 240, and the step advances.
            c.A1 = c.A1 + 0x7;
            c.RA = 0x801B31F0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = rdram.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0) {
                c.V0 = rdram.ReadU32(c.S0 + 12);
                if ((int)c.V0 <= 0) {
                    c.V0 = 0x000000F0u;					// V0 = 000000F0
                }
                else 
                {
                    c.V0 = 0x000000F0u;					// V0 = 000000F0
                    rdram.WriteU32(c.S0 + 8, 0x00000000);
                    rdram.WriteU32(c.S0 + 12, 0x00000000);
                    c.A0 = rdram.ReadU16(c.SP + 0x28);
                    c.V1 = rdram.ReadU16(c.S0 + 44);
                    rdram.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = rdram.ReadU16(c.S0 + 6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    rdram.WriteU16(c.S0 + 6, (ushort)c.V0);
                    rdram.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto checkCollision;
                }
            }
            // This runs only when the item has not landed; the landing path skips FallEntity_top.
            c.RA = 0x801B3248;
            Recompiled.SoTN_top.FallEntity_top(c, m);

        checkCollision:
            c.A0 = 0x80180000u;					// A0 = 80180000
            c.A0 = c.A0 + 0x1670;				// A0 = 80181670
            c.A1 = 0x00000002u;					// A1 = 00000002
            c.RA = 0x801B3258;
            Recompiled.SoTN_top.CheckFieldCollision_top(c, m);
            goto blink;

        stepLanded:
            c.A0 = 0x00000001u;					// A0 = 00000001
            c.RA = 0x801B3268;
            Recompiled.SoTN_top.PrizeDropFall2_top(c, m);
            c.V0 = rdram.ReadU16(c.S0 + 48);
            // A set bit 15 in +48 stops the countdown, and the item's slot entry is set to 0x10
            // instead.
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0) {
                c.V1 = 0x00000010u;					// V1 = 00000010
                goto setSlotTimer;
            }
            c.V1 = 0x00000010u;					// V1 = 00000010
            // At zero, the countdown is reloaded with 0x50 and the step advances.
            c.V0 = rdram.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            rdram.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) {
                c.V1 = 0x00000050u;					// V1 = 00000050
                goto blink;
            }
            c.V1 = 0x00000050u;					// V1 = 00000050
            c.V0 = rdram.ReadU16(c.S0 + 44);
            rdram.WriteU8(c.S0 + 128, (byte)c.V1);

        nextStep:
            c.V0 = c.V0 + 1;
            rdram.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto blink;

        setSlotTimer:
            c.V0 = (uint)(short)rdram.ReadU16(c.S0 + 140);
            c.V0 = (uint)((int)c.V0 << 1);
            c.At = 0x801C0000u;					// At = 801C0000
            c.At = c.At + c.V0;
            rdram.WriteU16(c.At - 0x3AE4, (ushort)c.V1);
            goto blink;

        stepVanish:
            c.A0 = 0x00000001u;					// A0 = 00000001
            c.RA = 0x801B32D4;
            Recompiled.SoTN_top.PrizeDropFall2_top(c, m);
            c.V0 = rdram.ReadU8(c.S0 + 128);
            // Adding 0xFF and keeping the low byte subtracts one, so the entity is destroyed after
            // up to 80 more calls.
            c.A0 = c.V0 + 0xFF;
            c.V0 = c.A0;
            rdram.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0) {
                goto destroy;
            }
            c.V1 = rdram.ReadU32(c.S0 + 100);
            c.V0 = c.V1 + c.V1;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 0x80080000u;					// V1 = 80080000
            c.V1 = c.V1 + 0x6FEC;				// V1 = 80086FEC
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the new count picks 8 or 2 for the record's +50, which alternates the value
            // every two calls.
            c.V0 = c.A0 & 0x2;
            if (c.V0 == 0) {
                c.V0 = 0x00000008u;					// V0 = 00000008
            }
            else 
            {
                c.V0 = 0x00000008u;					// V0 = 00000008
                rdram.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto blink;
            }
            c.V0 = 0x00000002u;					// V0 = 00000002
            rdram.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto blink;

        stepPickUp:
            c.S1 = 0x80090000u;					// S1 = 80090000
            c.S1 = c.S1 + 0x7410;				// S1 = 80097410
            c.V0 = rdram.ReadU32(c.S1 + 0x0);
            // When this word is nonzero, the word after it is passed to the routine at 0x8003C7B4,
            // and the word is then cleared so that later calls skip it.
            if (c.V0 != 0) {
                c.A0 = 0x80090000u;					// A0 = 80090000
                c.A0 = rdram.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000u;					// V0 = 80040000
                c.V0 = rdram.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801B3370;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                rdram.WriteU32(c.S1 + 0x0, 0x00000000);
            }
            c.V0 = 0x80040000u;					// V0 = 80040000
            c.V0 = rdram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x0000067Cu;					// A0 = 0000067C
            c.RA = 0x801B3388;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Ids of 169 and above are reduced by 169 again. A1 is 0 for the first table and 2 for
            // the second.
            c.A0 = c.S2 & 0xFFFF;
            c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((int)c.A0 << 1);
            }
            else 
            {
                c.V0 = (uint)((int)c.A0 << 1);
                c.A1 = 0x00000000u;					// A1 = 00000000
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000u;					// V1 = 80040000
                c.V1 = rdram.ReadU32(c.V1 - 0x37D0);
                c.V0 = (uint)((int)c.V0 << 2);
                goto showName;
            }
            c.S2 = c.S2 - 169;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 0x00000002u;					// A1 = 00000002
            c.V1 = 0x80040000u;					// V1 = 80040000
            c.V1 = rdram.ReadU32(c.V1 - 0x37CC);
            c.V0 = (uint)((int)c.A0 << 5);

        showName:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;					// V1 = 80040000
            c.V1 = rdram.ReadU32(c.V1 - 0x37B4);
            // The first word of the item's record is passed to BottomCornerText_top.
            c.S1 = rdram.ReadU32(c.V0);
            c.RA = 0x801B33E8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 0x00000001u;					// A1 = 00000001
            c.RA = 0x801B33F4;
            Recompiled.SoTN_top.BottomCornerText_top(c, m);

        destroy:
            c.A0 = c.S0;
            c.RA = 0x801B33FC;
            Recompiled.SoTN_top.DestroyEntity_top(c, m);
        }

    blink:
        c.V0 = rdram.ReadU16(c.S0 + 44);
        // Steps 0 and 1 skip blinking, because +100 is written only after a slot is found.
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            // The timer floors at zero, so the flashing stops after 128 calls and the bytes settle
            // at 0x80.
            c.V0 = rdram.ReadU16(c.S0 + 124);
            if (c.V0 != 0) {
                c.V0 = rdram.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                rdram.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            c.A1 = rdram.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 0x801B343C;
            Recompiled.SoTN_top.BlinkItem_top(c, m);
        }

    restoreRegisters:
        c.RA = rdram.ReadU32(c.SP + 0x58);
        c.S5 = rdram.ReadU32(c.SP + 0x54);
        c.S4 = rdram.ReadU32(c.SP + 0x50);
        c.S3 = rdram.ReadU32(c.SP + 0x4C);
        c.S2 = rdram.ReadU32(c.SP + 0x48);
        c.S1 = rdram.ReadU32(c.SP + 0x44);
        c.S0 = rdram.ReadU32(c.SP + 0x40);
        c.SP = c.SP + 0x60;						// SP += 96
        return;
    }
#endif
}
