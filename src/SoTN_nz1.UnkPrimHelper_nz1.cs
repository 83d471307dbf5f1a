using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Arguments arrive in A0 and A1 and results return in V0. Entries are linked through the word at
/// offset 0, and a 0 link ends a list.
/// </summary>
public static partial class SoTN_nz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		// S0 to S2 and RA are saved at 0x80 to 0x8C and restored before return.
		c.SP = c.SP - 0x90;
		psm.WriteU32(c.SP + 0x80, c.S0); // 128
		c.S0 = c.A0;
		psm.WriteU32(c.SP + 0x8C, c.RA); // 140
		psm.WriteU32(c.SP + 0x88, c.S2); // 136
		psm.WriteU32(c.SP + 0x84, c.S1); // 132
		c.A1 = 0x801A0000; //lui	$a1, 0x801A
		c.A1 = c.A1 + 0x5D14; //addiu	$a1, $a1, 0x5D14
		{c.V0 = psm.ReadWordLeft(c.V0, c.A1 + 0x3);} //lwl	$v0, 3($a1)
		{c.V0 = psm.ReadWordRight(c.V0, c.A1 + 0x0);} //lwr	$v0, 0($a1)
		{c.V1 = psm.ReadWordLeft(c.V1, c.A1 + 0x7);} //lwl	$v1, 7($a1)
		{c.V1 = psm.ReadWordRight(c.V1, c.A1 + 0x4);} //lwr	$v1, 4($a1)
		{psm.WriteWordLeft(c.SP + 0x7B, c.V0);} //swl	$v0, 123($sp)
		{psm.WriteWordRight(c.SP + 0x78, c.V0);} //swr	$v0, 120($sp)
		{psm.WriteWordLeft(c.SP + 0x7F, c.V1);} //swl	$v1, 127($sp)
		{psm.WriteWordRight(c.SP + 0x7C, c.V1);} //swr	$v1, 124($sp)
		c.V0 = psm.ReadU8(c.S0 + 0x2B); //lbu	$v0, 43($s0)
		c.V0 = c.V0 & 0x8;
        // Bit 0x8 of this entry's byte 0x2B turns on the per-call adds. The entry linked at offset
        // 0 holds the quad's parameters, and this entry receives its colours and projected
        // corners.
        if (c.V0 == 0)
        {
            c.A1 = c.SP + 0x78;
        }
        else
        {
			c.A1 = c.SP + 0x78; //addiu	$a1, $sp, 0x78
			c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
			c.V0 = psm.ReadU16(c.V0 + 0x14); //lhu	$v0, 0x14($v0)
			psm.WriteU16(c.SP + 0x12, (ushort)c.V0); //sh	$v0, 18($sp)
			c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
			c.V0 = psm.ReadU16(c.V0 + 0x16); //lhu	$v0, 0x16($v0)
			psm.WriteU16(c.SP + 0x10, (ushort)c.V0); //sh	$v0, 16($sp)
			c.V1 = psm.ReadU32(c.S0); //lw	$v1, ($s0)
			// The halves saved at 0x12 and 0x10 are read back as one little-endian word, so this
			// is a 32-bit add where a carry out of offset 0x16 goes into 0x14. With 0x16 = 0xFFFF,
			// 0x14 = 1 and an addend of 1, they become 0 and 2.
			c.V0 = psm.ReadU32(c.SP + 0x10); //lw	$v0, 16($sp)
			c.V1 = psm.ReadU32(c.V1 + 0xC); //lw	$v1, 0xC($v1)
			c.V0 = c.V0 + c.V1; //addu	$v0, $v0, $v1
			psm.WriteU32(c.SP + 0x10, c.V0); //sw	$v0, 0x10($sp)
			c.V1 = psm.ReadU32(c.S0); //lw	$v1, ($s0)
			c.V0 = psm.ReadU16(c.SP + 0x12); //lhu	$v0, 0x12($sp)
			psm.WriteU16(c.V1 + 0x14, (ushort)c.V0); //sh	$v0, 0x14($v1)
			c.V1 = psm.ReadU32(c.S0); //lw	$v1, ($s0)
			c.V0 = psm.ReadU16(c.SP + 0x10); //lhu	$v0, 0x10($sp)
			psm.WriteU16(c.V1 + 0x16, (ushort)c.V0); //sh	$v0, 0x16($v1)
			c.V1 = psm.ReadU32(c.S0); //lw	$v1, ($s0)
			// Offset 8 advances by the word at 0x10 on each call. PrimResetNext_nz1 zeroes 0xC to
			// 0x12, so after a reset both adds change nothing.
			c.V0 = psm.ReadU32(c.V1 + 0x8); //lw	$v0, 8($v1)
			c.A0 = psm.ReadU32(c.V1 + 0x10); //lw	$a0, 0x10($v1)
			c.V0 = c.V0 + c.A0; //addu	$v0, $v0, $a0
			psm.WriteU32(c.V1 + 0x8, c.V0); //sw	$v0, 8($v1)
        } // loc_80072360
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.A0 = c.A1;
		c.V1 = psm.ReadU8(c.V0 + 0x2A); //lbu	$v1, 0x2A($v0)
		c.S1 = c.SP + 0x58; //addiu	$s1, $sp, 0x58
		// The byte at 0x2A of the linked entry fills all three bytes of each 12-byte corner group
		// at 4, 0x10, 0x1C and 0x28. For example, 0x80 becomes the halfword 0x8080 plus the byte
		// 0x80.
		c.V0 = c.V1 << 8;
		c.V0 = c.V1 | c.V0;
		psm.WriteU16(c.S0 + 0x28, (ushort)c.V0); //sh	$v0, 0x28($s0)
		psm.WriteU16(c.S0 + 0x1C, (ushort)c.V0); //sh	$v0, 0x1C($s0)
		psm.WriteU16(c.S0 + 0x10, (ushort)c.V0); //sh	$v0, 0x10($s0)
		psm.WriteU16(c.S0 + 0x4, (ushort)c.V0); //sh	$v0, 4($s0)
		psm.WriteU8(c.S0 + 0x2A, (byte)c.V1); //sb	$v1, 0x2A($s0)
		psm.WriteU8(c.S0 + 0x1E, (byte)c.V1); //sb	$v1, 0x1E($s0)
		psm.WriteU8(c.S0 + 0x12, (byte)c.V1); //sb	$v1, 0x12($s0)
		psm.WriteU8(c.S0 + 0x6, (byte)c.V1); //sb	$v1, 6($s0)
		psm.WriteU32(c.SP + 0x28, 0); //sw	$zero, 0x28($sp)
		psm.WriteU32(c.SP + 0x2C, 0); //sw	$zero, 0x2C($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.A1 = c.S1;
		c.V1 = (uint)(short)psm.ReadU16(c.V0 + 0x18); //lh	$v1, 0x18($v0)
		// Depth is 0x400 minus the signed halfword at 0x18. With the screen distance of 0x400 set
		// below, 0 there projects an unrotated, unscaled quad at 1:1, and positive values draw it
		// larger.
		c.V0 = 0x400; // 1024
		c.V0 = c.V0 - c.V1; //subu	$v0, $v0, $v1
		psm.WriteU32(c.SP + 0x30, c.V0); //sw	$v0, 0x30($sp)
		// RA holds the address a jal would leave, for callees that save and restore it.
		c.RA = 0x801C06C8;
		SoTN_main.RotMatrix(c, m);
		c.V0 = psm.ReadU8(c.S0 + 0x2B); //lbu	$v0, 0x2B($s0)
		c.V0 = c.V0 & 0x20; // 32
        if (c.V0 == 0) // loc_800724F4
        {
        } // loc_800724F4
        else
        {
			// The X angle at 0x2C and the Y angle at 0x2E are applied before the Z rotation. The Y
			// angle is kept on the stack because A0 is not preserved across RotMatrixX.
			c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
			c.A0 = psm.ReadU16(c.V0 + 0x2C); //lhu	$a0, 0x2C($v0)
			c.A1 = c.S1;
			psm.WriteU16(c.SP + 0x20, (ushort)c.A0); //sh	$a0, 0x20($sp)
			c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
			c.A0 = c.A0 << 16;
			c.V0 = psm.ReadU16(c.V0 + 0x2E); //lhu	$v0, 0x2E($v0)
			c.A0 = (uint)((int)c.A0 >> 16);
			psm.WriteU16(c.SP + 0x22, (ushort)c.V0); //sh	$v0, 0x22($sp)
			c.RA = 0x801C0708;
			SoTN_main.RotMatrixX(c, m);
			c.A0 = (uint)(short)psm.ReadU16(c.SP + 0x22); //lh	$a0, 0x22($sp)
			c.A1 = c.S1;
			c.RA = 0x801C0714;
			SoTN_main.RotMatrixY(c, m);
        } // loc_80072530
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V0 = psm.ReadU16(c.V0 + 0x1A); //lhu	$v0, 0x1A($v0)
		c.A1 = c.S1;
		c.A0 = c.V0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		psm.WriteU16(c.SP + 0x24, (ushort)c.V0); //sh	$v0, 0x24($sp)
		c.RA = 0x801C0734;
		SoTN_main.RotMatrixZ(c, m);
		c.A0 = c.S1;
		c.S2 = c.SP + 0x28; //addiu	$s2, $sp, 0x28
		c.A1 = c.S2;
		c.RA = 0x801C0744;
		SoTN_main.TransMatrix(c, m);
		c.V0 = psm.ReadU8(c.S0 + 0x2B); //lbu	$v0, 0x2B($s0)
		c.V0 = c.V0 & 0x10; // 16
        if (c.V0 == 0) // loc_8007258C
        {
			c.A0 = c.S1;
        } // loc_8007258C
        else
        {
			// The translation buffer at 0x28 is reused for the scale vector after TransMatrix has
			// been given it. z is 0x1000, which is 1.0 in the 4.12 fixed point of the geometry
			// calls.
			c.A0 = c.S1;
			c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
			c.V0 = (uint)(short)psm.ReadU16(c.V0 + 0x20); //lh	$v0, 0x20($v0)
			psm.WriteU32(c.SP + 0x28, c.V0); //sw	$v0, 0x28($sp)
			c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
			c.A1 = c.S2;
			c.V1 = (uint)(short)psm.ReadU16(c.V0 + 0x22); //lh	$v1, 0x22($v0)
			c.V0 = 0x1000; // 4096
			psm.WriteU32(c.SP + 0x30, c.V0); //sw	$v0, 0x30($sp)
			psm.WriteU32(c.SP + 0x2C, c.V1); //sw	$v1, 0x2C($sp)
			c.RA = 0x801C0788;
			SoTN_main.ScaleMatrix(c, m);
        } // loc_8007260C
		c.A0 = c.S1;
		c.RA = 0x801C0790;
		SoTN_main.SetRotMatrix(c, m);
		c.A0 = c.S1;
		c.RA = 0x801C0798;
		SoTN_main.SetTransMatrix(c, m);
		c.A0 = 0x400; // 1024
		c.RA = 0x801C07A0;
		SoTN_main.SetGeomScreen(c, m);
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.A0 = (uint)(short)psm.ReadU16(c.V0 + 0x14); //lh	$a0, 0x14($v0)
		c.A1 = (uint)(short)psm.ReadU16(c.V0 + 0xA); //lh	$a1, 0xA($v0)
		c.RA = 0x801C07B8;
		SoTN_main.SetGeomOffset(c, m);
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V0 = (uint)(short)psm.ReadU16(c.V0 + 0x1C); //lh	$v0, 0x1C($v0)
		// Half-sizes add the sign bit before shifting, so they round toward zero like signed
		// division. A width of 5 gives corners at -2 and 2, not -3 and 2.
		c.V0 = 0 - c.V0; //subu	$v0, $zero, $v0
		c.V1 = c.V0 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 >> 1);
		psm.WriteU16(c.SP + 0x38, (ushort)c.V0); //sh	$v0, 0x38($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V0 = (uint)(short)psm.ReadU16(c.V0 + 0x1E); //lh	$v0, 0x1E($v0)
		psm.WriteU16(c.SP + 0x3C, (ushort)0); //sh	$zero, 0x3C($sp)
		c.V0 = 0 - c.V0; //subu	$v0, $zero, $v0
		c.V1 = c.V0 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 >> 1);
		psm.WriteU16(c.SP + 0x3A, (ushort)c.V0); //sh	$v0, 0x3A($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V0 = psm.ReadU16(c.V0 + 0x1C); //lhu	$v0, 0x1C($v0)
		c.V0 = c.V0 << 16;
		c.V1 = (uint)((int)c.V0 >> 16);
		c.V0 = c.V0 >> 31;
		c.V1 = c.V1 + c.V0;
		c.V1 = (uint)((int)c.V1 >> 1);
		psm.WriteU16(c.SP + 0x40, (ushort)c.V1); //sh	$v1, 0x40($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V0 = (uint)(short)psm.ReadU16(c.V0 + 0x1E); //lh	$v0, 0x1E($v0)
		psm.WriteU16(c.SP + 0x44, (ushort)0); //sh	$zero, 0x44($sp)
		c.V0 = 0 - c.V0; //subu	$v0, $zero, $v0
		c.V1 = c.V0 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 >> 1);
		psm.WriteU16(c.SP + 0x42, (ushort)c.V0); //sh	$v0, 0x42($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V0 = (uint)(short)psm.ReadU16(c.V0 + 0x1C); //lh	$v0, 0x1C($v0)
		c.V0 = 0 - c.V0; //subu	$v0, $zero, $v0
		c.V1 = c.V0 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 >> 1);
		psm.WriteU16(c.SP + 0x48, (ushort)c.V0); //sh	$v0, 0x48($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V1 = psm.ReadU16(c.V0 + 0x1E); //lhu	$v1, 0x1E($v0)
		psm.WriteU16(c.SP + 0x4C, (ushort)0); //sh	$zero, 0x4C($sp)
		c.V1 = c.V1 << 16;
		c.V0 = (uint)((int)c.V1 >> 16);
		c.V1 = c.V1 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 >> 1);
		psm.WriteU16(c.SP + 0x4A, (ushort)c.V0); //sh	$v0, 0x4A($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V0 = psm.ReadU16(c.V0 + 0x1C); //lhu	$v0, 0x1C($v0)
		c.V0 = c.V0 << 16;
		c.V1 = (uint)((int)c.V0 >> 16);
		c.V0 = c.V0 >> 31;
		c.V1 = c.V1 + c.V0;
		c.V1 = (uint)((int)c.V1 >> 1);
		psm.WriteU16(c.SP + 0x50, (ushort)c.V1); //sh	$v1, 0x50($sp)
		c.V0 = psm.ReadU32(c.S0); //lw	$v0, ($s0)
		c.V1 = psm.ReadU16(c.V0 + 0x1E); //lhu	$v1, 0x1E($v0)
		psm.WriteU16(c.SP + 0x54, (ushort)0); //sh	$zero, 0x54($sp)
		c.V1 = c.V1 << 16;
		c.V0 = (uint)((int)c.V1 >> 16);
		c.V1 = c.V1 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 >> 1);
		psm.WriteU16(c.SP + 0x52, (ushort)c.V0); //sh	$v0, 0x52($sp)
		// w and h are the signed halfwords at 0x1C and 0x1E of the linked entry. Corners go in the
		// order (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2), (w/2,h/2) with z 0, and their screen XY is
		// stored at 8, 0x14, 0x20 and 0x2C.
		c.V0 = c.SP + 0x38; //addiu	$v0, $sp, 0x38
		uint vxy0 = psm.ReadU32(c.V0);
		ZalriVel.Runtime.Gte.Write(0, vxy0);
		uint vz0 = psm.ReadU32(c.V0 + 0x4);
		ZalriVel.Runtime.Gte.Write(1, vz0);
		ZalriVel.Runtime.Gte.Rtps(0xC, false);
		c.V0 = c.S0 + 8; //addiu	$v0, $s0, 8
		uint sxy0 = ZalriVel.Runtime.Gte.Read(0xE);
		psm.WriteU32(c.V0 + 0x0, sxy0);
		c.V0 = c.SP + 0x40; //addiu	$v0, $sp, 0x40
		uint vxy1 = psm.ReadU32(c.V0);
		ZalriVel.Runtime.Gte.Write(0, vxy1);
		uint vz1 = psm.ReadU32(c.V0 + 0x4);
		ZalriVel.Runtime.Gte.Write(1, vz1);
		ZalriVel.Runtime.Gte.Rtps(0xC, false);
		c.V0 = c.S0 + 0x14; //addiu	$v0, $s0, 0x14
		uint sxy1 = ZalriVel.Runtime.Gte.Read(0xE);
		psm.WriteU32(c.V0 + 0x0, sxy1);
		c.V0 = c.SP + 0x48; //addiu	$v0, $sp, 0x48
		uint vxy2 = psm.ReadU32(c.V0);
		ZalriVel.Runtime.Gte.Write(0, vxy2);
		uint vz2 = psm.ReadU32(c.V0 + 0x4);
		ZalriVel.Runtime.Gte.Write(1, vz2);
		ZalriVel.Runtime.Gte.Rtps(0xC, false);
		c.V0 = c.S0 + 0x20; //addiu	$v0, $s0, 0x20
		uint sxy2 = ZalriVel.Runtime.Gte.Read(0xE);
		psm.WriteU32(c.V0 + 0x0, sxy2);
		c.V0 = c.SP + 0x50; //addiu	$v0, $sp, 0x50
		uint vxy3 = psm.ReadU32(c.V0);
		ZalriVel.Runtime.Gte.Write(0, vxy3);
		uint vz3 = psm.ReadU32(c.V0 + 0x4);
		ZalriVel.Runtime.Gte.Write(1, vz3);
		ZalriVel.Runtime.Gte.Rtps(0xC, false);
		c.V0 = c.S0 + 0x2C; //addiu	$v0, $s0, 0x2C
		uint sxy3 = ZalriVel.Runtime.Gte.Read(0xE);
		psm.WriteU32(c.V0 + 0x0, sxy3);
		c.RA = psm.ReadU32(c.SP + 0x8C); //lw	$ra, 0x8C($sp)
		c.S2 = psm.ReadU32(c.SP + 0x88); //lw	$s2, 0x88($sp)
		c.S1 = psm.ReadU32(c.SP + 0x84); //lw	$s1, 0x84($sp)
		c.S0 = psm.ReadU32(c.SP + 0x80); //lw	$s0, 0x80($sp)
		c.SP = c.SP + 0x90;
		return;
    }
    /// <summary>
    /// A0 is a table of 5-byte frames: duration, base UV halfword and size halfword, low byte
    /// first. A1's byte 0x13 is the frame index and 0x1F the countdown. Returns 1 while counting
    /// down, 0x81 on a new frame, and 0 on end or restart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		c.SP = c.SP - 0x8;
		c.T0 = c.A0;
		c.A3 = c.A1;
		c.V0 = psm.ReadU8(c.A3 + 0x13); //lbu	$v0, 0x13($a3)
		c.A2 = 0;
		// Frame entries are 5 bytes, so the offset is index*5 masked to 8 bits. Index 51 reaches
		// offset 255 and index 52 wraps to 4.
		c.V1 = c.V0 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 & 0xFF; // 255
		c.V0 = psm.ReadU8(c.A3 + 0x1F); //lbu	$v0, 0x1F($a3)
        if (c.V0 != 0)
        {
			c.A1 = c.T0 + c.V1;
        }
        else
        {
			c.A1 = c.T0 + c.V1;
			c.V1 = psm.ReadU8(c.A1); //lbu	$v1, ($a1)
            // A duration byte of 0 restarts at frame 0, leaves the index at 1 and returns 0. A
            // duration of 0xFF leaves index and countdown as they are, so every later call also
            // returns 0.
            if (c.V1 == 0)
            {
                c.V0 = 0xFF; // 255
            }
            else
            {
                c.V0 = 0xFF; // 255
                if (c.V1 != c.V0)
                {
                    c.A2 = 0x80; // 128
                }
                else
                {
                    c.A2 = 0x80;
                    c.V0 = 0;
                    goto L1;
                }
				c.V0 = psm.ReadU8(c.A1); //lbu	$v0, ($a1)
				c.A1 = c.A1 + 1;
				psm.WriteU8(c.A3 + 0x1F, (byte)c.V0); //sb	$v0, 0x1F($a3)
				c.V1 = psm.ReadU8(c.A1); //lbu	$v1, ($a1)
				c.A0 = psm.ReadU8(c.A1 + 0x1); //lbu	$a0, 1($a1)
				c.A1 = c.A1 + 2;
				c.V0 = psm.ReadU8(c.A1 + 0x1); //lbu	$v0, 1($a1)
				c.A1 = psm.ReadU8(c.A1); //lbu	$a1, ($a1)
				// The UVs at 0xC, 0x18, 0x24 and 0x30 are base, base plus width, base plus height
				// in the high byte, and base plus both. Base 0x2010 with size 0x1008 gives 0x2010,
				// 0x2018, 0x3010 and 0x3018, and a u past 0xFF carries into v.
				c.V0 = c.V0 << 8;
				c.A1 = c.A1 + c.V0;
				c.A0 = c.A0 << 8;
				c.V1 = c.V1 + c.A0;
				// The size is put on the stack so its low and high bytes can be read apart.
				psm.WriteU16(c.SP, (ushort)c.A1); //sh	$a1, ($sp)
				c.A1 = c.V1 + c.A1;
				psm.WriteU16(c.A3 + 0xC, (ushort)c.V1); //sh	$v1, 0xC($a3)
				c.V0 = psm.ReadU8(c.SP + 0x0); //lbu	$v0, ($sp)
				c.A0 = psm.ReadU8(c.A3 + 0x13); //lbu	$a0, 0x13($a3)
				c.V0 = c.V1 + c.V0;
				psm.WriteU16(c.A3 + 0x18, (ushort)c.V0); //sh	$v0, 0x18($a3)
				c.V0 = psm.ReadU8(c.SP + 0x1); //lbu	$v0, 1($sp)
				c.A0 = c.A0 + 1;
				psm.WriteU16(c.A3 + 0x30, (ushort)c.A1); //sh	$a1, 0x30($a3)
				psm.WriteU8(c.A3 + 0x13, (byte)c.A0); //sb	$a0, 0x13($a3)
				c.V0 = c.V0 << 8;
				c.V1 = c.V1 + c.V0;
				psm.WriteU16(c.A3 + 0x24, (ushort)c.V1); //sh	$v1, 0x24($a3)
                // The new countdown is decremented at once, so a duration of 3 leaves 2 after this
                // call.
                goto L0; // loc_80071B98
            }
			psm.WriteU8(c.A3 + 0x13, (byte)0); //sb	$zero, 0x13($a3)
			psm.WriteU8(c.A3 + 0x1F, (byte)0); //sb	$zero, 0x1F($a3)
			c.V0 = psm.ReadU8(c.T0); //lbu	$v0, ($t0)
			psm.WriteU8(c.A3 + 0x1F, (byte)c.V0); //sb	$v0, 0x1F($a3)
			c.V0 = 0;
			c.A1 = psm.ReadU8(c.T0 + 0x4); //lbu	$a1, 4($t0)
			c.A0 = psm.ReadU8(c.T0 + 0x1); //lbu	$a0, 1($t0)
			c.A2 = psm.ReadU8(c.T0 + 0x3); //lbu	$a2, 3($t0)
			c.V1 = psm.ReadU8(c.T0 + 0x2); //lbu	$v1, 2($t0)
			c.A1 = c.A1 << 8;
			c.A2 = c.A2 + c.A1;
			c.V1 = c.V1 << 8;
			c.A0 = c.A0 + c.V1;
			psm.WriteU16(c.SP, (ushort)c.A2); //sh	$a2, ($sp)
			c.A2 = c.A0 + c.A2;
			psm.WriteU16(c.A3 + 0xC, (ushort)c.A0); //sh	$a0, 0xC($a3)
			c.V1 = psm.ReadU8(c.SP + 0x0); //lbu	$v1, ($sp)
			c.A1 = psm.ReadU8(c.A3 + 0x13); //lbu	$a1, 0x13($a3)
			c.V1 = c.A0 + c.V1;
			psm.WriteU16(c.A3 + 0x18, (ushort)c.V1); //sh	$v1, 0x18($a3)
			c.V1 = psm.ReadU8(c.SP + 0x1); //lbu	$v1, 1($sp)
			c.A1 = c.A1 + 1;
			psm.WriteU16(c.A3 + 0x30, (ushort)c.A2); //sh	$a2, 0x30($a3)
			psm.WriteU8(c.A3 + 0x13, (byte)c.A1); //sb	$a1, 0x13($a3)
			c.V1 = c.V1 << 8;
			c.A0 = c.A0 + c.V1;
			psm.WriteU16(c.A3 + 0x24, (ushort)c.A0); //sh	$a0, 0x24($a3)
			goto L1;
        } // loc_80071B9C
        L0:
        c.V0 = c.A2 | 0x1; // loc_80071BAC
        c.V1 = psm.ReadU8(c.A3 + 0x1F); //lbu	$v1, 0x1F($a3)
        c.V0 = c.V0 & 0xFF; // 255
        c.V1 = c.V1 - 1;
        psm.WriteU8(c.A3 + 0x1F, (byte)c.V1); //sb	$v1, 0x1F($a3)
        L1:
        c.SP = c.SP + 0x8;
        return;
    }
    /// <summary>
    /// Returns the first entry whose byte 0x2B is 0, or 0 when A0 is 0 or none matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		if (c.A0 == 0)
		{
			c.V0 = 0;
			return;
		} // loc_80072A44
		c.V0 = 0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = psm.ReadU8(c.A0 + 0x2B); //lbu	$v0, 0x2B($a0)
            if (c.V0 == 0)
			{
				c.V0 = c.A0;
				return;
			} // loc_80072A7C
			c.V0 = c.A0;
			c.A0 = psm.ReadU32(c.A0); //lw	$a0, ($a0)
            if (c.A0 == 0)
			{
				break;
			} // loc_80072AD4
			c.V0 = 0;
        } // loc_80072A7C (backward)
        c.V0 = 0;
        // End of function FindFirstUnkPrim
    }
    /// <summary>
    /// Returns the first entry starting a run of A1 consecutive linked entries whose byte 0x2B is
    /// 0, or 0 otherwise. Only A1's low 8 bits count, and a count of 0 never matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		if (c.A0 == 0)
		{
			c.V0 = 0;
			return;
		} // loc_80072ADC
		c.V0 = 0;
		c.T0 = c.A1 & 0xFF; // 255
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = psm.ReadU8(c.A0 + 0x2B); //lbu	$v0, 0x2B($a0)
            if (c.V0 != 0)
            {
                c.V1 = 0x1; // loc_80072B30
            }
            else
            {
                c.V1 = 0x1;
                c.V0 = (uint)(c.V1 < c.T0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 0xFF; // 255
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.A0 = psm.ReadU32(c.A0); //lw	$a0, ($a0)
                        if (c.A0 == 0)
						{
							c.V0 = 0;
							return;
						} // loc_80072BB4
						c.V0 = 0;
						c.V0 = psm.ReadU8(c.A0 + 0x2B); //lbu	$v0, 0x2B($a0)
                        if (c.V0 != 0)
						{
							break;
						} // loc_80072B00
						c.V1 = c.V1 + 1;
						c.V0 = (uint)(c.V1 < c.A2 ? 1 : 0);
						if (c.V0 != 0)
						{
							continue;
						} // loc_80072B90
						break;
                    }
                }
                if (c.V1 == c.T0)
				{
					c.V0 = c.A3;
					return;
				} // loc_80072BC8
				c.V0 = c.A3;
            }
			// After a broken run, A0 is the non-zero entry that ended it, so the search resumes
			// just past that entry.
			c.A0 = psm.ReadU32(c.A0); //lw	$a0, ($a0)
            if (c.A0 == 0)
			{
				break;
			} // loc_80072BD4
			c.V0 = 0;
        } // loc_80072B30 (backward)
        c.V0 = 0;
        // End of function FindFirstUnkPrim2
    }
    /// <summary>
    /// For each entry visited, bit 0x8 of halfword 0x32 is set when its byte 0x2B is 0 and cleared
    /// otherwise. The next entry's byte 0x2B gets the opposite value, 1 or 0, so the bytes
    /// alternate along the chain.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		c.V0 = psm.ReadU8(c.A0 + 0x2B); //lbu	$v0, 0x2B($a0)
		c.SP = c.SP - 0x8;
		if (c.V0 == 0)
			goto L1;
		psm.WriteU8(c.A0 + 0x2B, (byte)0); //sb	$zero, 0x2B($a0)
		goto L2;
		L0:
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.V0 = 0;
		goto L4;
		L1:
		c.V0 = 1;
		psm.WriteU8(c.A0 + 0x2B, (byte)c.V0); //sb	$v0, 0x2B($a0)
		L2:
		if ((int)c.A1 <= 0)
		{
			c.V1 = 0;
		} // loc_80072E40
		else
		{
			c.V1 = 0;
            while (true)
            {
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = psm.ReadU8(c.A0 + 0x2B); //lbu	$v0, 0x2B($a0)
                    if (c.V0 == 0)
                    {
                        c.A2 = 0; // loc_80072E48
                    }
                    else
                    {
                        c.A2 = 0;
						c.V0 = psm.ReadU16(c.A0 + 0x32); //lhu	$v0, 0x32($a0)
						c.V0 = c.V0 & 0xFFF7;
						goto L3;
                    } // loc_80072E54
					c.V0 = psm.ReadU16(c.A0 + 0x32); //lhu	$v0, 0x32($a0)
					c.A2 = 0x1;
					c.V0 = c.V0 | 0x8;
					L3:
					psm.WriteU16(c.A0 + 0x32, (ushort)c.V0); //sh	$v0, 0x32($a0)
					c.A0 = psm.ReadU32(c.A0); //lw	$a0, ($a0)
					if (c.A0 == 0)
					{
						c.V1 = c.V1 + 1;
						goto L0;
					} // loc_80072EA4
					c.V1 = c.V1 + 1;
					c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
					if (c.V0 == 0)
					{
						break;
					}
                    psm.WriteU8(c.A0 + 0x2B, (byte)c.A2); //sb	$a2, 0x2B($a0)
                } // loc_80072E78
            } // loc_80072E5C
			psm.WriteU8(c.A0 + 0x2B, (byte)c.A2); //sb	$a2, 0x2B($a0)
        } // loc_80072F00
		// Returns A0 when A1 is 0 or negative, otherwise the entry A1 links past the first, whose
		// byte 0x2B is written but not its 0x32. Returns 0 if the list ends first.
		c.V0 = c.A0;
		L4:
		c.SP = c.SP + 0x8;
		return;
        // End of function PrimToggleVisibility
    }
    /// <summary>
    /// Clears the frame index and countdown that UpdateAnimation_nz1 uses, so its next call starts
    /// from frame 0. The link at offset 0 is written through without a check and must point to an
    /// entry. That entry's angles at 0x2C and 0x2E are left as they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimResetNext_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU8(c.A0 + 0x13, (byte)0); //sb	$zero, 0x13($a0)
		psm.WriteU8(c.A0 + 0x1F, (byte)0); //sb	$zero, 0x1F($a0)
		psm.WriteU8(c.A0 + 0x2B, (byte)0); //sb	$zero, 0x2B($a0)
		psm.WriteU16(c.V0 + 0x14, (ushort)0); //sh	$zero, 0x14($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x16, (ushort)0); //sh	$zero, 0x16($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0xa, (ushort)0); //sh	$zero, 0xa($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x8, (ushort)0); //sh	$zero, 0x8($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0xE, (ushort)0); //sh	$zero, 0xE($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0xC, (ushort)0); //sh	$zero, 0xC($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x12, (ushort)0); //sh	$zero, 0x12($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x10, (ushort)0); //sh	$zero, 0x10($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x18, (ushort)0); //sh	$zero, 0x18($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x1a, (ushort)0); //sh	$zero, 0x1A($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x1C, (ushort)0); //sh	$zero, 0x1C($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x1E, (ushort)0); //sh	$zero, 0x1E($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU8(c.V0 + 0x24, (byte)0); //sb	$zero, 0x24($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU8(c.V0 + 0x25, (byte)0); //sb	$zero, 0x25($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU8(c.V0 + 0x28, (byte)0); //sb	$zero, 0x28($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU8(c.V0 + 0x2A, (byte)0); //sb	$zero, 0x2A($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x20, (ushort)0); //sh	$zero, 0x20($v0)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x22, (ushort)0); //sh	$zero, 0x22($v0)
        // End of function PrimResetNext
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc2_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		c.SP = c.SP - 0x18;
		// S0 keeps A0 across the call, since argument registers are not preserved.
		psm.WriteU32(c.SP + 0x10, c.S0); //sw	$s0, 0x10($sp)
		psm.WriteU32(c.SP + 0x14, c.RA); //sw	$ra, 0x14($sp)
		c.S0 = c.A0;
		c.RA = 0x801C0CFC;
		PrimResetNext_nz1(c, m);
		c.V1 = psm.ReadU32(c.S0); //lw	$v1, ($s0)
		c.V0 = 0x8; // 8
		// The value 8 enables the adds in UnkPrimHelper_nz1. Halfword 0x32 of the linked entry
		// becomes 10, which includes bit 0x8, the bit PrimToggleVisibility_nz1 drives.
		psm.WriteU8(c.S0 + 0x2B, (byte)c.V0); //sb	$v0, 0x2B($s0)
		c.V0 = 0x1; // 1
		psm.WriteU8(c.V1 + 0x2B, (byte)c.V0); //sb	$v0, 0x2B($v1)
		c.V1 = psm.ReadU32(c.S0); //lw	$v1, ($s0)
		c.V0 = 0x2; // 2
		psm.WriteU8(c.V1 + 0x7, (byte)c.V0); //sb	$v0, 7($v1)
		c.V1 = psm.ReadU32(c.S0); //lw	$v1, ($s0)
		c.V0 = 0xA; // 10
		psm.WriteU16(c.V1 + 0x32, (ushort)c.V0); //sh	$v0, 0x32($v1)
		c.RA = psm.ReadU32(c.SP + 0x14); //lw	$ra, 0x14($sp)
		c.S0 = psm.ReadU32(c.SP + 0x10); //lw	$s0, 0x10($sp)
		c.SP = c.SP + 0x18;
		return;
        // End of function UnkPolyFunc2
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc0_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		// Leaves byte 0x2B of both entries at 0, the value FindFirstUnkPrim_nz1 stops on, and sets
		// halfword 0x32 to 8 in both.
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		c.A1 = 0x8; // 8
		psm.WriteU8(c.A0 + 0x2B, (byte)0); //sb	$zero, 0x2B($a0)
		psm.WriteU16(c.A0 + 0x32, (ushort)c.A1); //sh	$a1, 0x32($a0)
		psm.WriteU8(c.V0 + 0x2B, (byte)0); //sb	$zero, 0x2B($v0)
		c.V1 = psm.ReadU32(c.A0); //lw	$v1, ($a0)
		c.V0 = 0x4; // 4
		psm.WriteU8(c.V1 + 0x7, (byte)c.V0); //sb	$v0, 7($v1)
		c.V0 = psm.ReadU32(c.A0); //lw	$v0, ($a0)
		psm.WriteU16(c.V0 + 0x32, (ushort)c.A1); //sh	$a1, 0x32($v0)
        // End of function UnkPolyFunc0
    }
    /// <summary>
    /// Subtracts A1's low byte from the three bytes at 4, 0x10, 0x1C and 0x28, clamping at 0.
    /// Returns 1 if any byte was at least the amount: 0x20 minus 0x20 counts, 0x10 minus 0x20 does
    /// not, and an amount of 0 always returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_nz1(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
		c.A2 = 0;
		c.A0 = c.A0 + 0x4;
		c.T0 = 0;
		c.A1 = c.A1 & 0xFF; // 255
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 0x3;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = psm.ReadU8(c.V1); //lbu	$v0, ($v1)
                c.V0 = c.V0 - c.A1;
                // The byte is widened before subtracting, so underflow shows as a negative int
                // instead of wrapping.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0; // loc_80072ED8
                }
                else
                {
                    c.A2 = c.A2 | 0x1;
                } // loc_80072EDC
                psm.WriteU8(c.V1, (byte)c.V0); //sb	$v0, ($v1)
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                if (c.V0 != 0)
                {
                    continue; // loc_80072EC8
                }
                break; // loc_80072EE8
            }
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)c.T0 < (int)4 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            } // loc_80072EE8
            c.A0 = c.A0 + 0xC;
        } // loc_80072EC0
        c.A0 = c.A0 + 0xC; // loc_80072EF0
        c.V0 = c.A2;
        // End of function PrimDecreaseBrightness
    }

}
