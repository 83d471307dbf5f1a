using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    /// <summary>
    /// Runs one explosion entity per call. A0 is the entity. Step +0x2C zero means set it up this
    /// call; any other step advances its motion and animation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityExplosion(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP = c.SP - 0x18;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0U)
        {
            c.A0 = (uint)((uint)0x80180000);
            c.A0 = c.A0 + 0x0B28;
            c.RA = (uint)(0x801B257C);
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0x2;
            ram.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            c.V1 = 0x30;
            ram.WriteU16(c.S0 + 0x50, (ushort)0);
            ram.WriteU16(c.S0 + 0x52, (ushort)0);
            // Bits 4-7 of +0x30 only choose between two value sets: 0x8195 with 0x10, or +0x16
            // left as it was with 0x30.
            c.V0 = c.V0 & 0xF0;
            ram.WriteU8(c.S0 + 0x18, (byte)c.V1);
            if (c.V0 != 0U)
            {
                c.V0 = 0x8195;
                ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = 0x10;
                ram.WriteU8(c.S0 + 0x18, (byte)c.V0);
            }
            // The high byte and bits 4-7 must be read before +0x30 is cut down to its low nibble
            // below.
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & 0xFF00;
            c.V0 = c.V0 >> 8;
            if (c.V0 != 0U)
            {
                ram.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            }
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & 0xF;
            ram.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            // The low nibble picks a word from the table at 0x80181B80. For example, param 0x0312
            // gives +0x24 = 3 and the entry at 0x80181B88.
            c.V0 = c.V0 << 2;
            c.At = (uint)((uint)0x80180000);
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At + 0x1B80);
            ram.WriteU32(c.S0 + 0xC, c.V0);
        }
        else
        {
            // Each frame adds +0xC to +0x4, so the value stored at setup is a fixed per-frame
            // step.
            c.V0 = ram.ReadU32(c.S0 + 0x4);
            c.A0 = ram.ReadU32(c.S0 + 0xC);
            c.V1 = ram.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 + c.A0;
            // The same low nibble picks the animation from the table at 0x80181C2C.
            c.V1 = c.V1 << 2;
            ram.WriteU32(c.S0 + 0x4, c.V0);
            c.At = (uint)((uint)0x80180000);
            c.At = c.At + c.V1;
            c.A0 = ram.ReadU32(c.At + 0x1C2C);
            c.A1 = c.S0;
            c.RA = (uint)(0x801B2624);
            RNZ1_AnimateEntity(c, m);
            // A zero result from RNZ1_AnimateEntity ends the effect, and the entity is destroyed.
            if (c.V0 == 0U)
            {
                c.A0 = c.S0;
                c.RA = (uint)(0x801B2634);
                DestroyEntity_rnz1(c, m);
            }
        }
        c.RA = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
    /// <summary>
    /// A0 is the entity and A1 is its blink counter. The sprite record index is at entity +0x64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_BlinkItem(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.A2 = ram.ReadU16(c.A0 + 0x2);
        c.V1 = ram.ReadU32(c.A0 + 0x64);
        c.A3 = c.A2 - 0x7;
        c.A2 = c.A2 + 0x7;
        // This is the index times 52, the size of one record. For example, index 2 gives
        // 0x80086FEC + 0x68.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)((uint)0x80080000);
        c.V1 = c.V1 + 0x6FEC;
        c.T0 = c.V0 + c.V1;
        // The four corners form a 14-unit square centred on x (+0x2) and y (+0x6).
        ram.WriteU16(c.T0 + 0x20, (ushort)c.A3);
        ram.WriteU16(c.T0 + 0x8, (ushort)c.A3);
        ram.WriteU16(c.T0 + 0x2C, (ushort)c.A2);
        ram.WriteU16(c.T0 + 0x14, (ushort)c.A2);
        c.V0 = ram.ReadU16(c.A0 + 0x6);
        c.A1 = c.A1 & 0x2;
        c.V1 = c.V0 - 0x7;
        c.V0 = c.V0 + 0x7;
        ram.WriteU16(c.T0 + 0x16, (ushort)c.V1);
        ram.WriteU16(c.T0 + 0xA, (ushort)c.V1);
        ram.WriteU16(c.T0 + 0x2E, (ushort)c.V0);
        ram.WriteU16(c.T0 + 0x22, (ushort)c.V0);
        // Bit 1 of the counter switches the twelve corner bytes between 0x80 and 0xFF, so the item
        // flickers every two frames. A zero counter stays at 0x80.
        if (c.A1 == 0U)
            c.V0 = 0x80;
        else
            c.V0 = 0xFF;
        ram.WriteU8(c.T0 + 0x2A, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x1E, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x12, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x6, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x29, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x1D, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x11, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x5, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x28, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x1C, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x10, (byte)c.V0);
        ram.WriteU8(c.T0 + 0x4, (byte)c.V0);
    }
#if false // Left out of the build (see README): needs RNZ1_EntityPrizeDrop, which nothing defines
    /// <summary>
    /// Runs one item-drop entity per call. +0x2C is the step, and +0x30 bits 0-14 are the item id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B26EC_rnz1(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP = c.SP - 0x60;
        ram.WriteU32(c.SP + 0x40, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x58, c.RA);
        ram.WriteU32(c.SP + 0x54, c.S5);
        ram.WriteU32(c.SP + 0x50, c.S4);
        ram.WriteU32(c.SP + 0x4C, c.S3);
        ram.WriteU32(c.SP + 0x48, c.S2);
        ram.WriteU32(c.SP + 0x44, c.S1);
        c.V1 = ram.ReadU16(c.S0 + 0x30);
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 - 0x2;
        // The unsigned subtract-and-compare is true only for steps 2, 3 and 4. In those steps, a
        // nonzero +0x48 jumps straight to the pickup step 5.
        c.V0 = (uint)(c.V0 < 0x3U ? 1 : 0);
        c.S2 = c.V1 & 0x7FFF;
        if (c.V0 != 0U)
        {
            c.V0 = ram.ReadU8(c.S0 + 0x48);
            if (c.V0 != 0U)
            {
                c.V0 = 0x5;
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        }
        c.V1 = ram.ReadU16(c.S0 + 0x2C);
        c.V0 = (uint)(c.V1 < 0x6U ? 1 : 0);
        // Steps 6 and up have no per-step work and only run the blink tail.
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
            goto L_801B2C6C;
        }
        c.V0 = c.V1 << 2;
        // Jump table at 0x801A6150, one word per step 0-5.
        c.At = (uint)((uint)0x801A0000);
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At + 0x6150);
        switch (c.V0)
        {
            case 0x801B276CU: goto L_801B276C;
            case 0x801B27C4U: goto L_801B27C4;
            case 0x801B29ECU: goto L_801B29EC;
            case 0x801B2AD0U: goto L_801B2AD0;
            case 0x801B2B3CU: goto L_801B2B3C;
            case 0x801B2BACU: goto L_801B2BAC;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_801B276C:
        c.V0 = (uint)((uint)0x80040000);
        // When the word at 0x8003C9A0 is nonzero, the entity is set up as a prize drop instead and
        // leaves without blinking.
        c.V0 = ram.ReadU32(c.V0 - 0x3660);
        c.A0 = 0U;
        if (c.V0 != 0U)
        {
            c.V0 = (uint)((uint)0x801B0000);
            c.V0 = c.V0 + 0x1CD8;
            ram.WriteU32(c.S0 + 0x28, c.V0);
            c.V0 = 0x3;
            ram.WriteU16(c.S0 + 0x30, (ushort)0);
            ram.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.RA = (uint)(0x801B279C);
            func_801B0EF8(c, m);
            c.A0 = c.S0;
            c.RA = (uint)(0x801B27A4);
            RNZ1_EntityPrizeDrop(c, m);
            goto L_801B2CAC;
        }
        c.A0 = (uint)((uint)0x80180000);
        c.A0 = c.A0 + 0x0B1C;
        c.RA = (uint)(0x801B27BC);
        RNZ1_InitializeEntity(c, m);
        // The blink counter starts at zero until step 1 assigns a sprite.
        ram.WriteU16(c.S0 + 0x7C, (ushort)0);
        goto L_801B2C6C;
    L_801B27C4:
        c.A2 = c.SP + 0x10;
        c.A0 = (uint)((short)ram.ReadU16(c.S0 + 0x2));
        c.A1 = (uint)((short)ram.ReadU16(c.S0 + 0x6));
        c.V0 = (uint)((uint)0x80040000);
        c.V0 = ram.ReadU32(c.V0 - 0x3844);
        c.A3 = 0U;
        c.RA = (uint)(0x801B27E4);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x7;
        c.S1 = 0U;
        // Any of the low three bits in the probe result means the spot is unusable, and the entity
        // is destroyed.
        if (c.V0 != 0U) goto L_801B2C64;
        c.S5 = (uint)((uint)0x801C0000);
        c.S5 = c.S5 - 0x4E0;
        c.V0 = c.S1 << 16;
        // Finds the first free (zero) slot among the 32 halfwords at 0x801BFB20. S1 ends at 32 if
        // none is free.
        for (; ; )
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = ram.ReadU16(c.V0);
            if (c.V0 == 0U) break;
            c.V0 = c.S1 + 0x1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
            if (c.V0 == 0U) break;
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < 0x20 ? 1 : 0);
        if (c.V0 != 0U)
        {
            c.V0 = (uint)((short)ram.ReadU16(c.S0 + 0x94));
            c.A0 = c.V0;
            if (c.V0 != 0U)
            {
                // Sets bit n-1 of the bitmap at 0x8003BF9C. For example, n = 10 sets bit 1 of byte
                // 0x8003BF9D.
                c.A0 = c.A0 - 0x1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 0x7;
                c.V0 = 0x1;
                c.At = (uint)((uint)0x80040000);
                c.At = c.At + c.A1;
                c.V1 = ram.ReadU8(c.At - 0x4064);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = (uint)((uint)0x80040000);
                c.At = c.At + c.A1;
                ram.WriteU8(c.At - 0x4064, (byte)c.V1);
            }
            c.A0 = 0x4U;
            c.V0 = (uint)((uint)0x80040000);
            c.V0 = ram.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1U;
            c.RA = (uint)(0x801B28A4);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // The result is sign-extended from 16 bits. -1 means no record was given, and the
            // entity is destroyed.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFU;
            c.V1 = (uint)((uint)0x800000);
            if (c.S3 != c.V0) goto L_801B28C8;
        }
        c.A0 = c.S0;
        c.RA = (uint)(0x801B28C0);
        DestroyEntity_rnz1(c, m);
        goto L_801B2CAC;
    L_801B28C8:
        c.V0 = ram.ReadU32(c.S0 + 0x34);
        // The record index is kept at +0x64 for RNZ1_BlinkItem and step 4.
        ram.WriteU32(c.S0 + 0x64, c.S3);
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S0 + 0x34, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x1E0;
        // 0x1E0 reserves the slot, and +0x8C keeps its number so step 3 and pickup can find it
        // again.
        ram.WriteU16(c.V0, (ushort)c.V1);
        c.V1 = c.S2 & 0xFFFF;
        // Ids below 0xA9 use 52-byte records. Higher ids use 32-byte records indexed by id - 0xA9;
        // for example, 0xB0 gives offset 0xE0.
        c.V0 = (uint)(c.V1 < 0xA9U ? 1 : 0);
        ram.WriteU16(c.S0 + 0x8C, (ushort)c.S1);
        if (c.V0 != 0U)
        {
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)((uint)0x80040000);
            c.V1 = ram.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = ram.ReadU16(c.V0 + 0x2C);
            c.A1 = ram.ReadU16(c.V0 + 0x2E);
        }
        else
        {
            c.S2 = c.S2 - 0xA9U;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = (uint)((uint)0x80040000);
            c.V1 = ram.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = ram.ReadU16(c.V0 + 0x18);
            c.A1 = ram.ReadU16(c.V0 + 0x1A);
        }
        c.V0 = (uint)((uint)0x80040000);
        c.V0 = ram.ReadU32(c.V0 - 0x37D4);
        c.A2 = c.S4;
        c.RA = (uint)(0x801B295C);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)((uint)0x80080000);
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        // The slot picks a 16-unit cell in an 8-by-4 grid. For example, slot 10 gives 0x21..0x2F
        // and 0x91..0x9F, with +0xE set to 0x1DA.
        c.A0 = c.V1 & 0x7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 0x1;
        c.A0 = c.A0 | 0xF;
        c.V1 = c.V1 & 0x18;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 0x81;
        c.V1 = c.V1 | 0x8F;
        c.V0 = 0x1A;
        ram.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
        c.V0 = c.S1 + 0x1D0;
        ram.WriteU8(c.A3 + 0x31, (byte)c.V1);
        ram.WriteU8(c.A3 + 0x25, (byte)c.V1);
        c.V1 = 0x80;
        ram.WriteU16(c.A3 + 0xE, (ushort)c.V0);
        c.V0 = 0x6;
        ram.WriteU8(c.A3 + 0x24, (byte)c.A1);
        ram.WriteU8(c.A3 + 0xC, (byte)c.A1);
        ram.WriteU8(c.A3 + 0x30, (byte)c.A0);
        ram.WriteU8(c.A3 + 0x18, (byte)c.A0);
        ram.WriteU8(c.A3 + 0x19, (byte)c.A2);
        ram.WriteU8(c.A3 + 0xD, (byte)c.A2);
        ram.WriteU16(c.A3 + 0x26, (ushort)c.V1);
        ram.WriteU16(c.A3 + 0x32, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        // The counter of 0x80 gives 128 frames of blinking, counted down in the tail.
        ram.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
        goto L_801B2B08;
    L_801B29EC:
        c.V0 = ram.ReadU32(c.S0 + 0xC);
        c.A2 = c.SP + 0x10;
        // While +0xC is negative, a hit 7 units above the entity stops the upward motion.
        if ((int)c.V0 < 0)
        {
            c.A3 = 0U;
            c.A0 = (uint)((short)ram.ReadU16(c.S0 + 0x2));
            c.A1 = (uint)((short)ram.ReadU16(c.S0 + 0x6));
            c.V0 = (uint)((uint)0x80040000);
            c.V0 = ram.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 - 0x7;
            c.RA = (uint)(0x801B2A1C);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0U)
            {
                ram.WriteU32(c.S0 + 0xC, 0U);
            }
        }
        c.RA = (uint)(0x801B2A3C);
        func_801B066C(c, m);
        c.A2 = c.SP + 0x10;
        c.A3 = 0U;
        c.A0 = (uint)((short)ram.ReadU16(c.S0 + 0x2));
        c.A1 = (uint)((short)ram.ReadU16(c.S0 + 0x6));
        c.V0 = (uint)((uint)0x80040000);
        c.V0 = ram.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 0x7;
        c.RA = (uint)(0x801B2A60);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0U)
        {
            c.V0 = ram.ReadU32(c.S0 + 0xC);
            // Landing while moving down clears both velocities, adds the probe's offset at SP+0x28
            // to y, and skips RNZ1_FallEntity this frame.
            if ((int)c.V0 > 0)
            {
                c.V0 = 0xF0;
                ram.WriteU32(c.S0 + 0x8, 0U);
                ram.WriteU32(c.S0 + 0xC, 0U);
                c.A0 = ram.ReadU16(c.SP + 0x28);
                c.V1 = ram.ReadU16(c.S0 + 0x2C);
                ram.WriteU8(c.S0 + 0x80, (byte)c.V0);
                c.V0 = ram.ReadU16(c.S0 + 0x6);
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 + c.A0;
                ram.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                goto L_801B2AB8;
            }
            c.V0 = 0xF0;
        }
        c.RA = (uint)(0x801B2AB8);
        RNZ1_FallEntity(c, m);
    L_801B2AB8:
        c.A0 = (uint)((uint)0x80180000);
        c.A0 = c.A0 + 0x1B74;
        c.A1 = 0x2U;
        c.RA = (uint)(0x801B2AC8);
        RNZ1_CheckFieldCollision(c, m);
        goto L_801B2C6C;
    L_801B2AD0:
        c.A0 = 0x1U;
        c.RA = (uint)(0x801B2AD8);
        RNZ1_PrizeDropFall2(c, m);
        c.V0 = ram.ReadU16(c.S0 + 0x30);
        // With bit 15 of +0x30 set, the item never times out. The slot is written with 0x10 each
        // frame instead.
        c.V0 = c.V0 & 0x8000;
        c.V1 = 0x10;
        if (c.V0 != 0U) goto L_801B2B14;
        c.V0 = ram.ReadU8(c.S0 + 0x80);
        // The item rests 240 frames (set on landing) before step 4, and step 4 lasts 80.
        c.V0 = c.V0 - 0x1;
        ram.WriteU8(c.S0 + 0x80, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        c.V1 = 0x50;
        if (c.V0 != 0U) goto L_801B2C6C;
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        ram.WriteU8(c.S0 + 0x80, (byte)c.V1);
    L_801B2B08:
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto L_801B2C6C;
    L_801B2B14:
        c.V0 = (uint)((short)ram.ReadU16(c.S0 + 0x8C));
        c.V0 = c.V0 << 1;
        c.At = (uint)((uint)0x801C0000);
        c.At = c.At + c.V0;
        ram.WriteU16(c.At - 0x4E0, (ushort)c.V1);
        goto L_801B2C6C;
    L_801B2B3C:
        c.A0 = 0x1U;
        c.RA = (uint)(0x801B2B44);
        RNZ1_PrizeDropFall2(c, m);
        c.V0 = ram.ReadU8(c.S0 + 0x80);
        // Adding 0xFF and keeping the low byte subtracts one.
        c.A0 = c.V0 + 0xFF;
        c.V0 = c.A0;
        ram.WriteU8(c.S0 + 0x80, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 == 0U) goto L_801B2C64;
        c.V1 = ram.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)((uint)0x80080000);
        c.V1 = c.V1 + 0x6FEC;
        c.A3 = c.V0 + c.V1;
        // The record's +0x32 swaps between 2 and 8 every two frames until the counter reaches
        // zero.
        c.V0 = c.A0 & 0x2;
        if (c.V0 == 0U)
            c.V0 = 0x2;
        else
            c.V0 = 0x8;
        ram.WriteU16(c.A3 + 0x32, (ushort)c.V0);
        goto L_801B2C6C;
    L_801B2BAC:
        c.S1 = (uint)((uint)0x80090000);
        c.S1 = c.S1 + 0x7410;
        c.V0 = ram.ReadU32(c.S1);
        if (c.V0 != 0U)
        {
            c.A0 = (uint)((uint)0x80090000);
            c.A0 = ram.ReadU32(c.A0 + 0x7414);
            c.V0 = (uint)((uint)0x80040000);
            c.V0 = ram.ReadU32(c.V0 - 0x384C);
            c.RA = (uint)(0x801B2BE0);
            Dispatcher.Call(c, m, c.V0);
            ram.WriteU32(c.S1, 0U);
        }
        c.V0 = (uint)((uint)0x80040000);
        c.V0 = ram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x67C;
        c.RA = (uint)(0x801B2BF8);
        Dispatcher.Call(c, m, c.V0);
        // The name word is the first word of the item's record. A1 is 0 for the 52-byte table and
        // 2 for the 32-byte table.
        c.A0 = c.S2 & 0xFFFF;
        c.V0 = (uint)(c.A0 < 0xA9U ? 1 : 0);
        if (c.V0 != 0U)
        {
            c.V0 = c.A0 << 1;
            c.A1 = 0x0U;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)((uint)0x80040000);
            c.V1 = ram.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
        }
        else
        {
            c.S2 = c.S2 - 0xA9U;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 0x2U;
            c.V1 = (uint)((uint)0x80040000);
            c.V1 = ram.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.A0 << 5;
        }
        c.V0 = c.V0 + c.V1;
        c.V1 = (uint)((uint)0x80040000);
        c.V1 = ram.ReadU32(c.V1 - 0x37B4);
        c.S1 = ram.ReadU32(c.V0);
        c.RA = (uint)(0x801B2C58);
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 0x1U;
        c.RA = (uint)(0x801B2C64);
        RNZ1_BottomCornerText(c, m);
    L_801B2C64:
        c.A0 = c.S0;
        c.RA = (uint)(0x801B2C6C);
        DestroyEntity_rnz1(c, m);
    L_801B2C6C:
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        c.V0 = (uint)(c.V0 < 0x2U ? 1 : 0);
        if (c.V0 == 0U)
        {
            c.V0 = ram.ReadU16(c.S0 + 0x7C);
            if (c.V0 != 0U)
            {
                c.V0 = ram.ReadU16(c.S0 + 0x7C);
                c.V0 = c.V0 - 0x1;
                ram.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            }
            c.A1 = ram.ReadU16(c.S0 + 0x7C);
            c.A0 = c.S0;
            c.RA = (uint)(0x801B2CAC);
            RNZ1_BlinkItem(c, m);
        }
    L_801B2CAC:
        c.RA = ram.ReadU32(c.SP + 0x58);
        c.S5 = ram.ReadU32(c.SP + 0x54);
        c.S4 = ram.ReadU32(c.SP + 0x50);
        c.S3 = ram.ReadU32(c.SP + 0x4C);
        c.S2 = ram.ReadU32(c.SP + 0x48);
        c.S1 = ram.ReadU32(c.SP + 0x44);
        c.S0 = ram.ReadU32(c.SP + 0x40);
        c.SP = c.SP + 0x60;
    }
#endif
}
