/*
 * Two entity update routines that work on a CpuContext register set and a PSMemory view. Each
 * takes the entity address in A0, keeps it in a saved register, and picks its work from the
 * halfword step at +44. The first routine runs steps 0–4 through a table-driven switch: step 0
 * fills fields from a parameter-selected 12-byte record, and the later steps move and animate the
 * entity until it is destroyed. The second builds a grid of points in a fixed buffer each frame
 * and copies it into a linked list of nodes; step 255 instead prints and adjusts a counter.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

#nullable enable
namespace Recompiled;

#pragma warning disable CS4014

public static partial class SoTN_nz1
{
    /// <summary>
    /// Updates one entity per call. The entity address stays in S1, so every field access below is
    /// an offset from it. The halfword at +46 is a sub-step counter that the step branches advance.
    /// Steps 1, 3 and 4 move the entity and then animate it, while step 2 only animates. Each
    /// animating step destroys the entity once AnimateEntity_nz1 returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionPuffOpaque_nz1(CpuContext c, IMemory m)
    {
        var l = (PSMemory)m;
        // The 32-byte frame holds S0, S1 and RA, which the exit label reads back from the same
        // offsets.
        c.SP -= 32;
        l.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        l.WriteU32(c.SP + 0x18, c.RA);
        l.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = l.ReadU16(c.S1 + 44);
        c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
        // A step value of 5 or more skips all work and goes straight to the exit.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto loc_8013649C;
        }
        c.V0 = c.V1 << 2;
        // The step indexes a table of 32-bit entries four bytes apart. The switch maps five
        // expected entry values to labels in this method, and any other value goes to
        // Dispatcher.Call.
        c.At = 2149187584;
        c.At += c.V0;
        c.V0 = l.ReadU32(c.At + 22812);
        switch (c.V0)
        {
            case 2149217572: goto loc_801361E4;
            case 2149217752: goto loc_80136264;
            case 2149217808: goto loc_80136290;
            case 2149217964: goto loc_80136354;
            case 2149218328: goto loc_80136498;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    loc_801361E4:
        c.A0 = 2149056512;
        c.A0 += 2880;
        c.RA = 2149217588;
        InitializeEntity_nz1(c, m);
        c.A0 = l.ReadU16(c.S1 + 48);
        c.V0 = 2149056512;
        c.V0 += 3968;
        c.A0 = c.A0 & 15;
        c.V1 = c.A0 << 1;
        c.V1 += c.A0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V0 = l.ReadU16(c.V1 + 4);
        // The record's halfword at +4 is raised by 736 and stored at +22. The byte at +6, the
        // halfwords at 0 and 2, and the word at +8 fill +24, +84, +90 and +128.
        c.V0 += 736;
        l.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = l.ReadU8(c.V1 + 6);
        l.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = l.ReadU16(c.V1);
        l.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V0 = l.ReadU16(c.V1 + 2);
        l.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = l.ReadU32(c.V1 + 8);
        c.V1 = l.ReadU16(c.S1 + 48);
        // The next step is the record index plus one, so index 0 leads to step 1 and index 3 to
        // step 4. Index 4 or more gives step 5 or higher, which the range check at the top turns
        // into a no-op.
        c.A0 += 1;
        l.WriteU16(c.S1 + 44, (ushort)c.A0);
        l.WriteU32(c.S1 + 128, c.V0);
        // A nonzero high byte of +48 is copied to +36. When it is zero, the branch skips that
        // store.
        c.V0 = c.V1 & 0xFF00;
        if (c.V0 != 0) goto loc_80136258;
        c.V0 = c.V0 >> 8;
        goto loc_80136234;
    loc_80136258:
        c.V0 = c.V0 >> 8;
        l.WriteU16(c.S1 + 36, (ushort)c.V0);
    loc_80136234:
        c.V0 = l.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 240;
        // If any of bits 4–7 of +48 are set, fixed values replace the record's +22 and +24, and
        // +20 becomes 1. Step 0 returns without moving or animating.
        if (c.V0 == 0)
        {
            c.V0 = 33183;
            goto loc_8013649C;
        }
        c.V0 = 33183;
        l.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = 16;
        l.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 1;
        l.WriteU16(c.S1 + 20, (ushort)c.V0);
        goto loc_8013649C;
    loc_80136264:
        c.V0 = l.ReadU16(c.S1 + 46);
        c.V1 = 0xFFFF0000;
        if (c.V0 != 0) goto loc_80136288;
        c.V0 = l.ReadU16(c.S1 + 46);
        c.V1 |= 0x2000;
        l.WriteU32(c.S1 + 12, c.V1);
        c.V0 += 1;
        l.WriteU16(c.S1 + 46, (ushort)c.V0);
    loc_80136288:
        c.RA = 2149217796;
        MoveEntity_nz1(c, m);
        c.A0 = l.ReadU32(c.S1 + 128);
        c.A1 = c.S1;
        goto loc_801364E0;
    loc_80136290:
        c.A0 = l.ReadU32(c.S1 + 128);
        c.A1 = c.S1;
        c.RA = 2149217820;
        AnimateEntity_nz1(c, m);
        if (c.V0 == 0)
        {
            c.V0 = 1;
            goto loc_801364D4;
        }
        c.V0 = 1;
        // Sub-step 1 waits for the halfword at +80 to equal 5 before advancing. Sub-step 2 lowers
        // byte +108 by 4 each frame (adding 252 wraps within a byte), so 0x80 becomes 0x7C.
        c.V1 = l.ReadU16(c.S1 + 46);
        if (c.V1 == c.V0) goto loc_801362BC;
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if (c.V0 != 0) goto loc_801362F0;
        c.V0 = 2;
        if (c.V1 == c.V0) goto loc_801362FC;
        goto loc_8013649C;
    loc_801362BC:
        c.V1 = l.ReadU16(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 != c.V0) goto loc_8013649C;
        c.V0 = l.ReadU16(c.S1 + 46);
        goto loc_801362F4;
    loc_801362F0:
        c.V0 = 8;
        if (c.V1 != 0) goto loc_8013649C;
        l.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = l.ReadU16(c.S1 + 46);
        c.V1 = 0x80;
        l.WriteU8(c.S1 + 108, (byte)c.V1);
    loc_801362F4:
        c.V0 += 1;
        l.WriteU16(c.S1 + 46, (ushort)c.V0);
        goto loc_8013649C;
    loc_801362FC:
        c.V0 = l.ReadU8(c.S1 + 108);
        c.V0 += 252;
        l.WriteU8(c.S1 + 108, (byte)c.V0);
        goto loc_8013649C;
    loc_80136354:
        c.V0 = l.ReadU16(c.S1 + 46);
        if (c.V0 != 0) goto loc_80136388;
        c.V0 = l.ReadU8(c.S1 + 25);
        c.V1 = l.ReadU8(c.S1 + 136);
        c.V0 |= 4;
        l.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 1;
        if (c.V1 == c.V0) goto loc_801363C8;
        c.V0 = 2;
        c.A0 = 2454257664;
        if (c.V1 == c.V0) goto loc_801363F8;
        goto loc_8013643C;
    loc_801363C8:
        c.V0 = l.ReadU8(c.S1 + 137);
        c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
        c.A0 = 2454257664;
        if (c.V0 != 0) goto loc_8013643C;
        c.V0 = l.ReadU8(c.S1 + 137);
        c.V1 = l.ReadU16(c.S1 + 132);
        c.V0 += 253;
        c.V1 -= 2048;
        l.WriteU8(c.S1 + 137, (byte)c.V0);
        l.WriteU16(c.S1 + 132, (ushort)c.V1);
        goto loc_8013643C;
    loc_801363F8:
        c.V0 = l.ReadU8(c.S1 + 137);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V0 = l.ReadU16(c.S1 + 132);
        c.V1 = c.V1 << 6;
        c.V0 += c.V1;
        l.WriteU16(c.S1 + 132, (ushort)c.V0);
    loc_8013643C:
        c.V0 = l.ReadU8(c.S1 + 137);
        c.A0 |= 9363;
        c.V1 = c.V0 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 6;
        long q = (long)(int)c.V1 * (long)(int)c.A0; c.LO = (uint)q; c.HI = (uint)(q >> 32);
        c.V0 = l.ReadU16(c.S1 + 132);
        // The angle is wrapped to 0–4095 and mirrored at +30. Its sign-extended form is the A0
        // argument for rsin and rcos.
        c.V0 &= 4095;
        l.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.A0 = (uint)(short)l.ReadU16(c.S1 + 132);
        l.WriteU16(c.S1 + 30, (ushort)c.V0);
        c.S0 = c.HI;
        c.S0 += c.V1;
        c.S0 = (uint)((int)c.S0 >> 4);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.S0 -= c.V1;
        c.RA = 2149218176;
        SoTN_main.rsin(c, m);
        // +8 gets S0 times the rsin result, and +12 gets the negated product with the rcos result.
        // Each uses the low 32 bits of the 64-bit product held in LO/HI.
        long b = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)b; c.HI = (uint)(b >> 32);
        c.A0 = (uint)(short)l.ReadU16(c.S1 + 132);
        c.V0 = c.LO;
        l.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149218196;
        SoTN_main.rcos(c, m);
        long j = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)j; c.HI = (uint)(j >> 32);
        c.V0 = l.ReadU16(c.S1 + 46);
        c.V0 += 1;
        l.WriteU16(c.S1 + 46, (ushort)c.V0);
        c.V0 = c.LO;
        c.V0 = 0u - c.V0;
        l.WriteU32(c.S1 + 12, c.V0);
    loc_80136388:
        c.V0 = l.ReadU16(c.S1 + 80);
        c.V0 = (uint)((c.V0 < 13) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = l.ReadU32(c.S1 + 8);
            c.V0 = c.V1;
            if ((int)c.V1 < 0)
                c.V0 = c.V1 + 3;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = l.ReadU32(c.S1 + 12);
            c.V0 = c.V1 - c.V0;
            l.WriteU32(c.S1 + 8, c.V0);
            c.V0 = c.A0;
            if ((int)c.A0 < 0)
                c.V0 = c.A0 + 3;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.A0 - c.V0;
            l.WriteU32(c.S1 + 12, c.V0);
        }
        c.RA = 2149218316;
        MoveEntity_nz1(c, m);
        c.A0 = l.ReadU32(c.S1 + 128);
        c.A1 = c.S1;
        goto loc_801364E0;
    loc_80136498:
        c.V0 = l.ReadU16(c.S1 + 46);
        if (c.V0 != 0)
        {
            c.V0 = 12;
            goto loc_801364C0;
        }
        c.V0 = 12;
        l.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 128;
        l.WriteU8(c.S1 + 108, (byte)c.V0);
        c.RA = 2149218360;
        Dispatcher.Call(c, m, 2149238496);
        c.V0 &= 1;
        l.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.RA = 2149218372;
        Dispatcher.Call(c, m, 2149238496);
        c.V0 &= 31;
        c.V1 = c.V0 << 4;
        c.V0 = l.ReadU16(c.S1 + 20);
        c.S0 = c.V1;
        l.WriteU16(c.S1 + 30, (ushort)c.V1);
        if (c.V0 != 0)
            c.S0 = 0 - c.V1;
        // Shifting left then arithmetic-right by 16 keeps the low 16 bits as a signed value, so a
        // negated angle stays negative for rsin and rcos.
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149218416;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        // The starting values are 24 times the rsin result into +8 and minus 24 times the rcos
        // result into +12 (value*3, shifted left by 3).
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 3;
        l.WriteU32(c.S1 + 8, c.V1);
        c.RA = 2149218440;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = 0u - c.V1;
        l.WriteU32(c.S1 + 12, c.V1);
        c.RA = 2149218464;
        Dispatcher.Call(c, m, 2149238496);
        c.V0 = c.V0 << 4;
        c.V1 = l.ReadU16(c.S1 + 46);
        c.V0 += 16384;
        l.WriteU32(c.S1 + 140, c.V0);
        c.V1 += 1;
        l.WriteU16(c.S1 + 46, (ushort)c.V1);
    loc_801364C0:
        c.RA = 2149218496;
        MoveEntity_nz1(c, m);
        c.S0 = l.ReadU16(c.S1 + 30);
        c.V0 = l.ReadU8(c.S1 + 108);
        c.V1 = l.ReadU16(c.S1 + 20);
        c.V0 += 255;
        l.WriteU8(c.S1 + 108, (byte)c.V0);
        if (c.V1 != 0)
            c.S0 = 0 - c.S0;
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149218540;
        SoTN_main.rsin(c, m);
        c.V1 = l.ReadU32(c.S1 + 140);
        long h = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)h; c.HI = (uint)(h >> 32);
        c.A0 = c.S0;
        c.V1 = l.ReadU32(c.S1 + 8);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 += c.V1;
        l.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149218580;
        SoTN_main.rcos(c, m);
        c.V1 = l.ReadU32(c.S1 + 140);
        c.V1 = 0u - c.V1;
        long i = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)i; c.HI = (uint)(i >> 32);
        c.A1 = c.S1;
        c.A0 = l.ReadU32(c.S1 + 128);
        c.V1 = l.ReadU32(c.S1 + 12);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 += c.V1;
        l.WriteU32(c.S1 + 12, c.V0);
    loc_801364E0:
        c.RA = 2149218632;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) goto loc_8013649C;
    loc_801364D4:
        c.A0 = c.S1;
        c.RA = 2149218648;
        DestroyEntity_nz1(c, m);
    loc_8013649C:
        c.RA = l.ReadU32(c.SP + 24);
        c.S1 = l.ReadU32(c.SP + 20);
        c.S0 = l.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Updates an entity that owns a linked list of nodes, where each node's first word is the next
    /// pointer. The entity stays in S3. Step 0 sets up and falls into the step 1 update in the same
    /// call, step 1 rebuilds the grid, step 255 shows a counter, and other values return at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityClouds_nz1(CpuContext c, IMemory m)
    {
        var l = (PSMemory)m;
        // The 56-byte frame saves S0–S7, FP and RA, because the grid loops keep state in all of
        // them across the rcos calls.
        c.SP -= 56;
        l.WriteU32(c.SP + 0x1C, c.S3);
        c.S3 = c.A0;
        l.WriteU32(c.SP + 0x34, c.RA);
        l.WriteU32(c.SP + 0x30, c.FP);
        l.WriteU32(c.SP + 0x2C, c.S7);
        l.WriteU32(c.SP + 0x28, c.S6);
        l.WriteU32(c.SP + 0x24, c.S5);
        l.WriteU32(c.SP + 0x20, c.S4);
        l.WriteU32(c.SP + 0x18, c.S2);
        l.WriteU32(c.SP + 0x14, c.S1);
        l.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = l.ReadU16(c.S3 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            goto loc_801364E8;
        }
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 255;
            if (c.V1 != c.V0) goto loc_80136534;
            goto loc_8013650C;
        }
        if (c.V1 != 0) goto loc_80136534;
        c.A0 = 2149056512;
        c.A0 += 2964;
        c.RA = 2149218796;
        InitializeEntity_nz1(c, m);
        // A1 becomes a mask with a single bit clear, used below to clear that bit of the word at
        // +52.
        c.A1 = 4160684032;
        c.A1 |= 65535;
        c.A0 = 4;
        c.V0 = 2;
        l.WriteU16(c.S3 + 86, (ushort)c.V0);
        c.V0 = 8;
        l.WriteU8(c.S3 + 25, (byte)c.V0);
        c.V0 = 64;
        l.WriteU8(c.S3 + 108, (byte)c.V0);
        c.V0 = 112;
        l.WriteU8(c.S3 + 24, (byte)c.V0);
        c.V0 = 28;
        l.WriteU16(c.S3 + 36, (ushort)c.V0);
        c.V0 = 80;
        l.WriteU16(c.S3 + 2, (ushort)c.V0);
        c.V0 = l.ReadU32(c.S3 + 52);
        c.V1 = 48;
        l.WriteU16(c.S3 + 6, (ushort)c.V1);
        c.V0 &= c.A1;
        l.WriteU32(c.S3 + 52, c.V0);
        // The routine is called through a pointer read from a fixed address, with A0 = 4 and A1 =
        // 96. Its result is taken as a signed 16-bit index, and -1 destroys the entity and
        // returns.
        c.V0 = 2147745792;
        c.V0 = l.ReadU32(c.V0 - 14408);
        c.A1 = 96;
        c.RA = 2149218896;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A1 == c.V0)
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S3;
            c.RA = 2149218924;
            DestroyEntity_nz1(c, m);
            goto loc_80136534;
        }
        // The index picks a 52-byte record (index*3 shifted by 2, plus index, shifted by 2). Index
        // 3 lands 156 bytes past the base. The index is kept at +100, the record address at +124,
        // and one bit of +52 is set.
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V1 = 2148007936;
        c.V1 += 28652;
        c.A0 = c.V0 + c.V1;
        c.S0 = 0;
        c.V0 = l.ReadU32(c.S3 + 52);
        c.V1 = 8388608;
        l.WriteU32(c.S3 + 100, c.A1);
        l.WriteU32(c.S3 + 124, c.A0);
        c.V0 |= c.V1;
        l.WriteU32(c.S3 + 52, c.V0);
        if (c.A0 != 0)
        {
            // Every node gets the same fixed fields, including 8 at +50. S0 cycles 0–3, so bytes
            // +13/+25 get 0, 32, 64 or 96, and +37/+49 get that plus 32.
            c.T1 = 21;
            c.T0 = 3;
            c.A1 = 127;
            c.A3 = 22;
            c.A2 = 8;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 &= 3;
                c.V0 = c.S0 << 5;
                c.V1 = c.V0 + 32;
                l.WriteU16(c.A0 + 26, (ushort)c.T1);
                l.WriteU16(c.A0 + 14, (ushort)c.T0);
                l.WriteU8(c.A0 + 36, (byte)0);
                l.WriteU8(c.A0 + 12, (byte)0);
                l.WriteU8(c.A0 + 48, (byte)c.A1);
                l.WriteU8(c.A0 + 24, (byte)c.A1);
                l.WriteU8(c.A0 + 25, (byte)c.V0);
                l.WriteU8(c.A0 + 13, (byte)c.V0);
                l.WriteU8(c.A0 + 49, (byte)c.V1);
                l.WriteU8(c.A0 + 37, (byte)c.V1);
                l.WriteU16(c.A0 + 38, (ushort)c.A3);
                l.WriteU16(c.A0 + 50, (ushort)c.A2);
                c.A0 = l.ReadU32(c.A0);
                if (c.A0 == 0) break;
                c.S0 += 1;
            }
            c.S0 += 1;
        }
    loc_801364E8:
        c.V1 = 65536;
        c.V0 = l.ReadU32(c.S3 + 128);
        c.V1 |= 32768;
        c.V0 += c.V1;
        l.WriteU32(c.S3 + 128, c.V0);
        c.S5 = (uint)(short)l.ReadU16(c.S3 + 130);
        c.V0 = l.ReadU16(c.S3 + 134);
        c.V1 = l.ReadU16(c.S3 + 132);
        c.V0 += 48;
        c.V1 += 64;
        l.WriteU16(c.S3 + 134, (ushort)c.V0);
        c.V0 = (uint)(((int)c.S5 < 129) ? 1 : 0);
        l.WriteU16(c.S3 + 132, (ushort)c.V1);
        // Past 128, the upper halfword is pulled back by 128 and the two halfwords by 1280 and
        // 2240. Those are the amounts one grid row advances S7 and FP below, so the wrap keeps the
        // pattern continuous.
        if (c.V0 == 0)
        {
            c.V1 = c.S5 - 128;
            c.V0 = c.V1 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.V0 = l.ReadU16(c.S3 + 134);
            l.WriteU16(c.S3 + 130, (ushort)c.V1);
            c.V1 = l.ReadU16(c.S3 + 132);
            c.V0 -= 1280;
            c.V1 -= 2240;
            l.WriteU16(c.S3 + 134, (ushort)c.V0);
            l.WriteU16(c.S3 + 132, (ushort)c.V1);
        }
        // S5 becomes the first row coordinate, 192 lower. Rows are 128 apart while under 448, each
        // 20 bytes in the buffer at S6. An upper halfword of 0 gives rows at -192, -64, 64, 192
        // and 320.
        c.S5 -= 192;
        c.V0 = (uint)(((int)c.S5 < 448) ? 1 : 0);
        c.S7 = l.ReadU16(c.S3 + 134);
        c.FP = l.ReadU16(c.S3 + 132);
        c.S6 = 528482304;
        if (c.V0 != 0)
        {
            while (true)
            {
                Interrupts.Poll(c, m);
                // Each inner pass fills one row from the last column back to the first. S1 starts
                // at offset 8 and steps down by 2, and the second value of each column sits 10
                // bytes higher.
                c.S4 = 144;
                c.S0 = 4;
                c.S1 = c.S6 + 8;
                c.S2 = 12;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S7 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    l.WriteU16(c.S1 + 10, (ushort)c.S4);
                    c.RA = 2149219240;
                    SoTN_main.rcos(c, m);
                    // The higher value starts at 144 and drops by 28 plus (rcos(S7)*4)>>12 per
                    // column, with S7 advancing 128 per column.
                    c.V1 = c.S4 - 28;
                    c.V0 <<= 2;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.S4 = c.V1 - c.V0;
                    c.A0 = c.FP << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149219268;
                    SoTN_main.rcos(c, m);
                    // The lower value is the row coordinate plus ((8-S2)*rcos(FP))>>12. S2 runs
                    // 12, 9, 6, 3, 0, giving multipliers -4, -1, 2, 5, 8, and FP advances 448 per
                    // column.
                    c.V1 = 8;
                    c.V1 -= c.S2;
                    long b = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)b; c.HI = (uint)(b >> 32);
                    c.V1 = c.S7 + 128;
                    c.S7 = c.V1;
                    c.FP += 448;
                    c.S2 -= 3;
                    c.S0 -= 1;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S5 + c.V0;
                    l.WriteU16(c.S1, (ushort)c.V0);
                    if ((int)c.S0 < 0) break;
                    c.S1 -= 2;
                }
                c.S1 -= 2;
                // S7 gains another 640 per row, so each row starts 1280 further in S7 and 2240
                // further in FP. The halfword at row offset 10 is then overwritten with 16.
                c.S7 = c.V1 + 640;
                c.V0 = 16;
                l.WriteU16(c.S6 + 10, (ushort)c.V0);
                c.S5 += 128;
                c.V0 = (uint)(((int)c.S5 < 448) ? 1 : 0);
                if (c.V0 == 0) break;
                c.S6 += 20;
            }
            c.S6 += 20;
        }
        // A 32767 halfword after the last row ends the copy pass.
        c.V0 = 32767;
        l.WriteU16(c.S6, (ushort)c.V0);
        // Each row feeds four consecutive nodes, one per pair of neighbouring columns. A node gets
        // values at offsets 0, 2, 20 and 22 and at 10, 12, 30 and 32 relative to the column, which
        // spans this row and the next, and its +50 is cleared.
        c.S6 = 528482304;
        c.V0 = 32767;
        c.V1 = (uint)(short)l.ReadU16(c.S6);
        c.A0 = l.ReadU32(c.S3 + 124);
        if (c.V1 != c.V0)
        {
            c.A1 = 32767;
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = 0;
                c.V1 = c.S6;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = l.ReadU16(c.V1);
                    l.WriteU16(c.A0 + 8, (ushort)c.V0);
                    c.V0 = l.ReadU16(c.V1 + 2);
                    l.WriteU16(c.A0 + 32, (ushort)c.V0);
                    c.V0 = l.ReadU16(c.V1 + 20);
                    l.WriteU16(c.A0 + 20, (ushort)c.V0);
                    c.V0 = l.ReadU16(c.V1 + 22);
                    l.WriteU16(c.A0 + 44, (ushort)c.V0);
                    c.V0 = l.ReadU16(c.V1 + 10);
                    l.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.V0 = l.ReadU16(c.V1 + 12);
                    l.WriteU16(c.A0 + 34, (ushort)c.V0);
                    c.V0 = l.ReadU16(c.V1 + 30);
                    c.S0 += 1;
                    l.WriteU16(c.A0 + 22, (ushort)c.V0);
                    c.V0 = l.ReadU16(c.V1 + 32);
                    l.WriteU16(c.A0 + 50, (ushort)0);
                    l.WriteU16(c.A0 + 46, (ushort)c.V0);
                    c.V0 = (uint)(((int)c.S0 < 4) ? 1 : 0);
                    c.A0 = l.ReadU32(c.A0);
                    if (c.V0 == 0) break;
                    c.V1 += 2;
                }
                c.V1 += 2;
                c.S6 += 20;
                c.V0 = (uint)(short)l.ReadU16(c.S6);
            } while (c.V0 != c.A1);
        }
        // Nodes left after the last row get +50 set back to its setup value of 8.
        c.V0 = 8;
        if (c.A0 == 0) goto loc_80136534;
        l.WriteU16(c.A0 + 50, (ushort)c.V0);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = l.ReadU32(c.A0);
            if (c.A0 == 0) goto loc_80136534;
            l.WriteU16(c.A0 + 50, (ushort)c.V0);
        }
    loc_8013650C:
        c.A1 = (uint)(short)l.ReadU16(c.S3 + 86);
        c.A0 = 2149187584;
        c.A0 += 22832;
        c.RA = 2149219584;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472;
        c.V0 = l.ReadU16(c.V0 + 29848);
        c.V0 &= 128;
        // Bit 0x80 raises +86 by one only when the latch at +48 is clear, and then sets that
        // latch. The latch clears when the bit is off. While the latch is set the routine returns
        // here, skipping the 0x20 test that frame.
        if (c.V0 != 0)
        {
            c.V0 = l.ReadU16(c.S3 + 48);
            if (c.V0 != 0) goto loc_80136534;
            c.V0 = l.ReadU16(c.S3 + 86);
            c.V1 = l.ReadU16(c.S3 + 48);
            c.V0 += 1;
            c.V1 |= 1;
            l.WriteU16(c.S3 + 86, (ushort)c.V0);
            l.WriteU16(c.S3 + 48, (ushort)c.V1);
        }
        else
        {
            l.WriteU16(c.S3 + 48, (ushort)0);
        }
        c.V0 = 2148073472;
        c.V0 = l.ReadU16(c.V0 + 29848);
        c.V0 &= 32;
        // Bit 0x20 lowers +86 the same way, latched through +46.
        if (c.V0 != 0)
        {
            c.V0 = l.ReadU16(c.S3 + 46);
            if (c.V0 == 0)
            {
                c.V0 = l.ReadU16(c.S3 + 86);
                c.V1 = l.ReadU16(c.S3 + 46);
                c.V0 -= 1;
                c.V1 |= 1;
                l.WriteU16(c.S3 + 86, (ushort)c.V0);
                l.WriteU16(c.S3 + 46, (ushort)c.V1);
            }
        }
        else
        {
            l.WriteU16(c.S3 + 46, (ushort)0);
        }
    loc_80136534:
        c.RA = l.ReadU32(c.SP + 52);
        c.FP = l.ReadU32(c.SP + 48);
        c.S7 = l.ReadU32(c.SP + 44);
        c.S6 = l.ReadU32(c.SP + 40);
        c.S5 = l.ReadU32(c.SP + 36);
        c.S4 = l.ReadU32(c.SP + 32);
        c.S3 = l.ReadU32(c.SP + 28);
        c.S2 = l.ReadU32(c.SP + 24);
        c.S1 = l.ReadU32(c.SP + 20);
        c.S0 = l.ReadU32(c.SP + 16);
        c.SP += 56;
    }
}
#pragma warning restore CS4014
