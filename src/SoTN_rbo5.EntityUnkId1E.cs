/*
 * Runs one update of a stepped entity state machine on an emulated register context and memory: A0
 * points at the entity record, the halfword at offset 44 is the step, and the halfword at offset
 * 48 is a per-entity parameter. The step indexes a table of code addresses read from memory, and
 * the switch maps each address to a local label; an unknown address goes to Dispatcher.Call.
 * Blocks L00–L11 work through the record in S0 and share a 32-byte frame that is closed at L15.
 * Blocks L16–L24 work through S2, spawn and place child records, and close a 40-byte frame at L27.
 * Most blocks either return early to wait for a condition on a later update or advance the step
 * through the shared tails L12–L14 or L25–L26.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo5
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId1E(CpuContext c, IMemory m)
    {
        // The cast requires the memory object to be a PSMemory; any other IMemory implementation
        // throws InvalidCastException here.
        var mem = (PSMemory)m;

        // Reserves 32 bytes below SP; S0–S2 and RA are saved at SP+16..28 and read back in the
        // same layout at L15.
        c.SP -= 0x20;
        // S1 ends up nonzero only if the bit numbered by the parameter's low five bits is set in
        // the halfword at 0x801805B0. For example, parameter 3 gives mask 1<<3 = 8. A step of 13
        // or more skips the switch entirely and returns through L15.
        mem.WriteU32(c.SP + 16, c.S0);        c.S0 = c.A0;        c.V0 = 0x1;        mem.WriteU32(c.SP + 28, c.RA);        mem.WriteU32(c.SP + 24, c.S2);        mem.WriteU32(c.SP + 20, c.S1);        c.S2 = mem.ReadU16(c.S0 + 48);        c.V1 = 0x80180000;        c.V1 = mem.ReadU16(c.V1 + 1456);        c.V0 = c.V0 << (int)(c.S2 & 31);        c.S1 = c.V1 & c.V0;        c.V1 = mem.ReadU16(c.S0 + 44);        c.V0 = (c.V1 < 13) ? 1u : 0u;        if (c.V0 != 0)        {
        // S2 now holds parameter*2. Later blocks pass it directly as A1, or add 1 to give
        // func_us_801B5004 an odd argument, and L00 shifts it back to index a byte table.
        c.S2 = c.S2 << 1;
        
        // Each step owns a 4-byte table entry at 0x801B2C18 + step*4. For example, step 3 reads
        // the entry at 0x801B2C24.
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 11288);
        switch (c.V0)
        {
            case 0x801B50D0: goto L00;
            case 0x801B5144: goto L01;
            case 0x801B5158: goto L02;
            case 0x801B5228: goto L03;
            case 0x801B527C: goto L04;
            case 0x801B52BC: goto L05;
            case 0x801B5310: goto L06;
            case 0x801B5354: goto L07;
            case 0x801B5398: goto L08;
            case 0x801B53EC: goto L09;
            case 0x801B5400: goto L10;
            case 0x801B542C: goto L11;
            case 0x801B54D4: goto L15;
            case 0x801B553C: goto L16;
            case 0x801B5650: goto L19;
            case 0x801B56A8: goto L20;
            case 0x801B56EC: goto L21;
            case 0x801B57E8: goto L22;
            case 0x801B5808: goto L23;
            case 0x801B5878: goto L24;
            case 0x801B58CC: goto L27;
            // An address with no local label is handed to Dispatcher.Call, and the method returns
            // straight from here.
            default: {
        Dispatcher.Call(c, m, c.V0);
        return;
    }
        }
// Initializes the record from the descriptor at 0x8018040C, sets offsets 84, 86 and 36, and stores
// at offset 20 a byte taken from the table at 0x8018068C, indexed by the parameter.
L00:
        
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1036;
        c.RA = 0x801B50E0;
        InitializeEntity_rbo5(c, m);
        c.V0 = 0xFFFF800F;
        mem.WriteU16(c.S0 + 84, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x25;
        c.A1 = c.S2 & 0xFFFF;
        mem.WriteU16(c.S0 + 86, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.A1 >> 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU8(c.At + 1676);
        c.V0 = 0x9E;
        mem.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
        // If the entry bit is set, func_us_801B5004 gets parameter*2+1 and the step is set
        // straight to 4. Otherwise it gets parameter*2, offset 6 drops by 72, and the step is not
        // written.
        if (c.S1 == 0)
        {
            mem.WriteU16(c.S0 + 20, (ushort)(c.V1 & 0xFFFF));
        }
        else
        {
            
            mem.WriteU16(c.S0 + 20, (ushort)(c.V1 & 0xFFFF));
            c.A0 = c.S0;
            c.A1 = c.A1 + 1;
            c.RA = 0x801B5120;
            func_us_801B5004(c, m);
            c.V0 = 0x4;
            goto L14;
        }
        
        c.A0 = c.S0;
        c.RA = 0x801B5130;
        func_us_801B5004(c, m);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 72;
        mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
        goto L15;
// Waits until the entry bit is set, then stores 0x40000 at offset 12 and advances the step.
L01:
        if (c.S1 == 0)
        {
            c.V1 = 262144;
            goto L15;
        }
        
        c.V1 = 262144;
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU32(c.S0 + 12, (uint)c.V1);
        goto L13;
// Offset 2 is shifted by 8, in the direction chosen by offset 20, only for the collision query and
// is shifted back afterwards, so the probe leaves the stored value unchanged.
L02:
        c.V0 = mem.ReadU16(c.S0 + 20);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        else
        {
            
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        }
        mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        c.A0 = c.S0;
        c.A1 = 0x10;
        c.A2 = 0x20;
        c.A3 = 0xB;
        c.RA = 0x801B5198;
        GetPlayerCollisionWith_rbo5(c, m);
        c.V0 = mem.ReadU16(c.S0 + 20);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        }
        else
        {
            
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        // After the call at 0x801B90BC, offset 6 plus the halfword at 0x80073092 is sign-extended
        // from 16 bits. If the result is below 128, the block returns and checks again on the next
        // update.
        c.RA = 0x801B51C8;
        Dispatcher.Call(c, m, 0x801B90BC);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = 0x655;
            goto L15;
        }
        
        // At 128 or more, it calls the pointer held at 0x8003C858 with 0x655, 0x7F and -6, then
        // calls func_us_801B5004 with parameter*2+1, sets offset 12 to 0xFFFF0000 and advances.
        c.A0 = 0x655;
        c.A1 = 0x7F;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801B5208;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S0;
        c.A1 = c.S2 & 0xFFFF;
        c.A1 = c.A1 + 1;
        c.RA = 0x801B5218;
        func_us_801B5004(c, m);
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V1 = 0xFFFF0000;
        mem.WriteU32(c.S0 + 12, (uint)c.V1);
        goto L13;
// Adds 0x2000 to the word at offset 12 on every update until the same 16-bit sum reaches 128. It
// then pins offset 6 to 0x80 minus the global so the sum is exactly 128; for example, a global of
// 0x30 gives offset 6 = 0x50.
L03:
        c.V0 = mem.ReadU32(c.S0 + 12);
        c.V0 = c.V0 + 8192;
        mem.WriteU32(c.S0 + 12, (uint)c.V0);
        c.RA = 0x801B523C;
        Dispatcher.Call(c, m, 0x801B90BC);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU16(c.A0 + 12434);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 0x80;
            goto L15;
        }
        
        c.V0 = 0x80;
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)(c.V1 & 0xFFFF));
        goto L15;
// A parameter other than 1 gets an extra increment first, so from step s the result is s+2 instead
// of s+1. Both cases store 1 at 0x80097928 and 0x31D at 0x80097910.
L04:
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = 0x1;
        if (c.V0 != c.V1)
        {
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
        }
        
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.At = 0x80090000;
        mem.WriteU32(c.At + 31016, (uint)c.V1);
        c.V1 = 0x31D;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 30992, (uint)c.V1);
        c.V0 = c.V0 + 1;
        goto L14;
// Only parameter 1 does work here; any other parameter just advances. It waits while the pointer
// at 0x8003C7F8 returns nonzero, then clears 0x80097928 and passes the word at 0x80097910 to the
// pointer at 0x8003C7DC.
L05:
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.V0 = 0x1;
        if (c.V1 != c.V0)
        {
            goto L12;
        }
        
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14344);
        c.RA = 0x801B52E0;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0)
        {
            goto L15;
        }
        
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU32(c.A0 + 30992);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.At = 0x80090000;
        mem.WriteU32(c.At + 31016, 0x0);
        c.RA = 0x801B5308;
        Dispatcher.Call(c, m, c.V0);
        goto L12;
// Waits for bit value 2 in the word at 0x801805B8. Once it is set, parameter 1 also calls the
// pointer at 0x8003C840 with A0=2 and A1=1, and every parameter advances.
L06:
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 + 1464);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 0x1;
            goto L15;
        }
        
        c.V0 = 0x1;
        c.V1 = mem.ReadU16(c.S0 + 48);
        if (c.V1 != c.V0)
        {
            c.A0 = 0x2;
            goto L12;
        }
        
        c.A0 = 0x2;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14272);
        c.A1 = 0x1;
        c.RA = 0x801B534C;
        Dispatcher.Call(c, m, c.V0);
        goto L12;
// Same wait, on bit value 4 of that word; afterwards parameter 1 passes 0x92 to the pointer at
// 0x8003C7DC.
L07:
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 + 1464);
        c.V0 = c.V0 & 4;
        if (c.V0 == 0)
        {
            c.V0 = 0x1;
            goto L15;
        }
        
        c.V0 = 0x1;
        c.V1 = mem.ReadU16(c.S0 + 48);
        if (c.V1 != c.V0)
        {
            goto L12;
        }
        
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 0x92;
        c.RA = 0x801B5390;
        Dispatcher.Call(c, m, c.V0);
        goto L12;
// Parameter 1 calls AllocEntity with A0 at 0x8007A958 and A1 6016 bytes past it. A zero result
// returns and is retried on the next update; otherwise it creates id 0x1D from this record and
// gives the child offsets 2 and 6 of 0x80 and 0x70 and parameter 4.
L08:
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.V0 = 0x1;
        if (c.V1 != c.V0)
        {
            goto L12;
        }
        
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801B53B8;
        AllocEntity_rbo5(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 0x1D;
            goto L15;
        }
        
        c.A0 = 0x1D;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801B53D0;
        CreateEntityFromEntity_rbo5(c, m);
        c.V0 = 0x80;
        mem.WriteU16(c.S1 + 2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x70;
        mem.WriteU16(c.S1 + 6, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x4;
        mem.WriteU16(c.S1 + 48, (ushort)(c.V0 & 0xFFFF));
        goto L12;
// Zeroes four bytes starting at the halfword that holds the entry bits, so later updates see every
// bit clear, then advances.
L09:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.At = 0x80180000;
        mem.WriteU32(c.At + 1456, 0x0);
        c.V0 = c.V0 + 1;
        goto L14;
// Waits until the entry bit is clear, then sets offset 12 to 0xFFFF0000, advances, and calls
// func_us_801B5004 with parameter*2.
L10:
        if (c.S1 != 0)
        {
            c.A0 = c.S0;
            goto L15;
        }
        
        c.A0 = c.S0;
        c.A1 = c.S2 & 0xFFFF;
        c.V0 = mem.ReadU16(c.A0 + 44);
        c.V1 = 0xFFFF0000;
        mem.WriteU32(c.A0 + 12, (uint)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A0 + 44, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801B5424;
        func_us_801B5004(c, m);
        goto L15;
// Repeats the L02 probe and move, but advances only when the 16-bit sum falls below 57 and returns
// otherwise.
L11:
        c.V0 = mem.ReadU16(c.S0 + 20);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        else
        {
            
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        }
        mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        c.A0 = c.S0;
        c.A1 = 0x10;
        c.A2 = 0x20;
        c.A3 = 0xB;
        c.RA = 0x801B546C;
        GetPlayerCollisionWith_rbo5(c, m);
        c.V0 = mem.ReadU16(c.S0 + 20);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        }
        else
        {
            
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801B549C;
        Dispatcher.Call(c, m, 0x801B90BC);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 57) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto L15;
        }
        
// Shared tails: L12 reloads the step, L13 adds one, and L14 stores whatever is in V0, which lets
// L00 and L04 store a computed step.
L12:
        c.V0 = mem.ReadU16(c.S0 + 44);
L13:
        c.V0 = c.V0 + 1;
L14:
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
        }
// Restores the registers saved at entry and pops the 32-byte frame.
L15:
        c.RA = mem.ReadU32(c.SP + 28);        c.S2 = mem.ReadU32(c.SP + 24);        c.S1 = mem.ReadU32(c.SP + 20);        c.S0 = mem.ReadU32(c.SP + 16);        c.SP = c.SP + 32;        return;
// These blocks address their record through S2, use S3 and S4, and close through L27, which reads
// a 40-byte frame. The signed halfword at 0x800733DA picks the layout: below 128, 0x2000 goes to
// 0x80072EF4 with S3=0 and S4=256; otherwise 0x8000 goes there with S3=256 and S4=0.
L16:
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 0x2000;
        }
        else
        {
            
            c.V0 = 0x2000;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12020, (uint)c.V0);
            c.S3 = 0;
            c.S4 = 256;
            goto L17;
        }
        
        c.V0 = 0x8000;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12020, (uint)c.V0);
        c.S3 = 256;
        c.S4 = 0;
// Stores 24 at 0x80072EFC, initializes from the descriptor at 0x8018046C, and clears offset 86 and
// byte 132.
L17:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1132;
        c.V0 = 24;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12028, (uint)c.V0);
        c.RA = 0x801B5598;
        InitializeEntity_rbo5(c, m);
        c.V0 = mem.ReadU16(c.S2 + 48);
        mem.WriteU16(c.S2 + 86, 0);
        // Only a record with parameter 0 spawns. It adds S3 to its own parameter and fills seven
        // records spaced 188 bytes apart after it: three with parameters S3+1..S3+3, then four
        // with S4+0..S4+3. For example, S3=0 and S4=256 give parameters 0, 1, 2, 3 and 256..259.
        if (c.V0 != 0)
        {
            mem.WriteU8(c.S2 + 132, 0);
        }
        else
        {
            
            mem.WriteU8(c.S2 + 132, 0);
            c.S1 = c.S2 + 188;
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.S0 = 0x1;
            c.V0 = c.V0 + c.S3;
            mem.WriteU16(c.S2 + 48, (ushort)(c.V0 & 0xFFFF));
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x1B;
                c.A1 = c.S1;
                c.RA = 0x801B55C8;
                CreateEntityFromCurrentEntity_rbo5(c, m);
                c.V0 = c.S0 + c.S3;
                mem.WriteU16(c.S1 + 48, (ushort)(c.V0 & 0xFFFF));
                c.S0 = c.S0 + 1;
                c.V0 = ((int)c.S0 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 188;
            }
            
            // S1 is not advanced on the first loop's final pass, so it is stepped here to reach
            // the slot at offset 752 before the second loop.
            c.S1 = c.S1 + 188;
            c.S0 = 0x0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x1B;
                c.A1 = c.S1;
                c.RA = 0x801B55F0;
                CreateEntityFromCurrentEntity_rbo5(c, m);
                c.V0 = c.S0 + c.S4;
                mem.WriteU16(c.S1 + 48, (ushort)(c.V0 & 0xFFFF));
                c.S0 = c.S0 + 1;
                c.V0 = ((int)c.S0 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 188;
            }
            
            c.S1 = c.S1 + 188;
        }
        
        // Offset 6 is set to 0x68 minus the halfword at 0x80073092. Offset 2 becomes 0x1F0 or 0x10
        // minus the halfword at 0x8007308E, depending on bit 0x100 of the parameter.
        c.V0 = 0x68;
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU16(c.A0 + 12434);
        c.V1 = mem.ReadU16(c.S2 + 48);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 0x100;
        if (c.V1 == 0)
        {
            mem.WriteU16(c.S2 + 6, (ushort)(c.V0 & 0xFFFF));
        }
        else
        {
            
            mem.WriteU16(c.S2 + 6, (ushort)(c.V0 & 0xFFFF));
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 12430);
            c.V0 = 0x1F0;
            goto L18;
        }
        
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12430);
        c.V0 = 0x10;
L18:
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S2 + 2, (ushort)(c.V0 & 0xFFFF));
        goto L27;
// The parameter-0 record waits until the word at 0x80072EFC drops below 9 (signed), then clears
// 0x80072EF4, writes 4 to 0x80072EFC and sets its own byte 132. Any record whose byte 132 is set
// jumps its step to 2.
L19:
        c.V0 = mem.ReadU16(c.S2 + 48);
        if (c.V0 == 0)
        {
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 12028;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x4;
            }
            else
            {                c.V0 = 0x4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, 0x0);
                mem.WriteU32(c.V1, (uint)c.V0);
                c.V0 = 0x1;
                mem.WriteU8(c.S2 + 132, (byte)(c.V0 & 0xFF));
            }
        }
        
        c.V0 = mem.ReadU8(c.S2 + 132);
        if (c.V0 == 0)
        {
            c.V0 = 0x2;
            goto L27;
        }
        
        c.V0 = 0x2;
        mem.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
        goto L27;
// The parameter-0 record keeps resetting the two globals to 0 and 4. The step advances, with
// 0x40000 stored at offset 12, only once AnimateEntity called with A0 = 0x801806F4 returns 0.
L20:
        c.V0 = mem.ReadU16(c.S2 + 48);
        if (c.V0 != 0)
        {
            c.V0 = 0x4;
        }
        else
        {
            
            c.V0 = 0x4;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12020, 0x0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12028, (uint)c.V0);
        }
        
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1780;
        c.A1 = c.S2;
        c.RA = 0x801B5740;
        AnimateEntity_rbo5(c, m);
        if (c.V0 != 0)
        {
            c.V1 = 262144;
            goto L27;
        }
        
        c.V1 = 262144;
        c.V0 = mem.ReadU16(c.S2 + 44);
        mem.WriteU32(c.S2 + 12, (uint)c.V1);
        goto L26;
// Adds 0x2000 to offset 12 on each update and waits until signed offset 6 exceeds the limit: the
// global at 0x80073092 + 96 + (3 - n)*16, where n is the parameter's low byte. For example, n=1
// gives a limit of global+128.
L21:
        c.V0 = mem.ReadU16(c.S2 + 48);
        if (c.V0 != 0)
        {
            c.V0 = 0x18;
        }
        else
        {
            
            c.V0 = 0x18;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12020, 0x0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12028, (uint)c.V0);
        }
        
        c.RA = 0x801B577C;
        Dispatcher.Call(c, m, 0x801B90BC);
        c.V0 = mem.ReadU32(c.S2 + 12);
        c.S0 = mem.ReadU8(c.S2 + 48);
        c.V0 = c.V0 + 8192;
        mem.WriteU32(c.S2 + 12, (uint)c.V0);
        c.V0 = 0x3;
        c.S1 = c.V0 - c.S0;
        c.A0 = c.S1 << 4;
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
        c.V1 = c.V1 + 96;
        c.V1 = c.A0 + c.V1;
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 0x4;
            goto L27;
        }
        
        // Unless n is 4, sets byte 320, which is byte 132 of the record 188 bytes further on, the
        // flag that L19 checks.
        c.V0 = 0x4;
        if (c.S0 == c.V0)
        {
            c.A0 = 0xDE;
        }
        else
        {
            
            c.A0 = 0xDE;
            c.V0 = 0x1;
            mem.WriteU8(c.S2 + 320, (byte)(c.V0 & 0xFF));
        }
        
        // Offset 6 is set to the limit. Without bit 0x100, the pointer at 0x8003C7DC is also
        // called with 0x652, and the base value changes from 0xDE to 0xC0.
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S2 + 6, (ushort)(c.V1 & 0xFFFF));
        }
        else
        {
            
            mem.WriteU16(c.S2 + 6, (ushort)(c.V1 & 0xFFFF));
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x652;
            c.RA = 0x801B57F0;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xC0;
        }
        
        // Writes two halfwords from table entry (7 - n) at 0x801806FC into memory at the pointer
        // stored at 0x80073084, at byte offset (base + (3 - n)*32)*2. For example, n=1 without bit
        // 0x100 gives offset 0x200 and entry 6, read from 0x80180714 and 0x80180716.
        c.V0 = c.S1 << 5;
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A0 << 1;
        c.V1 = 0x7;
        c.V1 = c.V1 - c.S0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.A0 = mem.ReadU16(c.At + 1788);
        c.V0 = c.A1 + c.V0;
        mem.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFF));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 1790);
        c.A1 = c.A1 + c.V0;
        mem.WriteU16(c.A1 + 2, (ushort)(c.V1 & 0xFFFF));
        // Clears offset 12 and advances.
        c.V0 = mem.ReadU16(c.S2 + 44);
        mem.WriteU32(c.S2 + 12, 0x0);
        goto L26;
// Waits on bit value 4 of the word at 0x801805B8, then advances.
L22:
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 + 1464);
        c.V0 = c.V0 & 4;
        if (c.V0 != 0)
        {
            goto L25;
        }
        
        goto L27;
// Uses entry (3 - n) of the same table with the same destination formula as L21, so n=0 uses entry
// 3 here and entry 7 there. With bit 0x100 set and n=0, it writes at (0xDE + 96)*2 = 0x27C.
L23:
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.S0 = (uint)((byte)c.V0 & 0xFFu);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            c.A0 = 0xC0;
        }
        else
        {
            
            c.A0 = 0xC0;
            c.A0 = 0xDE;
        }
        
        c.V1 = 0x3;
        c.V1 = c.V1 - c.S0;
        c.V0 = c.V1 << 5;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 1;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.A1 = mem.ReadU16(c.At + 1788);
        c.V0 = c.A0 + c.V0;
        mem.WriteU16(c.V0, (ushort)(c.A1 & 0xFFFF));
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12420);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 1790);
        c.A0 = c.A0 + c.V0;
        mem.WriteU16(c.A0 + 2, (ushort)(c.V1 & 0xFFFF));
        goto L25;
// Stores +0x8000 at offset 8 when bit 0x100 is set and -0x8000 otherwise, then calls 0x801B90BC.
// It advances once signed offset 2 plus the halfword at 0x8007308E leaves the range -32..544.
L24:
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.V0 = 0x8000;
        }
        else
        {
            
            c.V0 = 0x8000;
            c.V0 = 0xFFFF8000;
        }
        
        mem.WriteU32(c.S2 + 8, (uint)c.V0);
        c.RA = 0x801B5900;
        Dispatcher.Call(c, m, 0x801B90BC);
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 32;
        // Adding 32 and comparing unsigned against 577 checks both bounds at once: a sum of -40
        // becomes -8, which wraps to a huge unsigned value and fails the test.
        c.V0 = ((uint)c.V0 < 577) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto L27;
        }
        
// L25 reloads the step and L26 stores it plus one.
L25:
        c.V0 = mem.ReadU16(c.S2 + 44);
L26:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
// Restores S0–S4 and RA from a 40-byte layout at SP+16..36 and pops 40 bytes.
L27:
        c.RA = mem.ReadU32(c.SP + 36);        c.S4 = mem.ReadU32(c.SP + 32);        c.S3 = mem.ReadU32(c.SP + 28);        c.S2 = mem.ReadU32(c.SP + 24);        c.S1 = mem.ReadU32(c.SP + 20);        c.S0 = mem.ReadU32(c.SP + 16);        c.SP = c.SP + 40;        return;
    }
}
