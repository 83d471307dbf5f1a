using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;


	namespace Recompiled {
		public static partial class SoTN_rbo0 {

		/// <summary>
		/// Splits the four-corner prim at A0 into four children and repeats A1 levels deep. A2 is
		/// the first prim of a pre-linked output list whose first word links to the next prim. A3
		/// is scratch space. V0 returns the next unused prim of the list, or 0 when the list is
		/// null or runs out. Depth n emits 4^n prims, so depth 2 gives 16.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkRecursivePrimFunc2_rbo0(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			// The 64-byte frame holds the saved registers at 24..60, and slot 16 keeps A1 across
			// the recursive call. Each recursion level adds another 64 bytes of stack.
			c.SP -= 64u;
			p.WriteU32(c.SP + 44u, c.S5); // sw $s5, 44($sp)
			c.S5 = c.A0; // or $s5, $a0, $zero
			c.T4 = c.A1; // or $t4, $a1, $zero
			c.T3 = c.A2; // or $t3, $a2, $zero
			p.WriteU32(c.SP + 52u, c.S7); // sw $s7, 52($sp)
			c.S7 = c.A3; // or $s7, $a3, $zero
			p.WriteU32(c.SP + 60u, c.RA); // sw $ra, 60($sp)
			p.WriteU32(c.SP + 56u, c.FP); // sw $fp, 56($sp)
			p.WriteU32(c.SP + 48u, c.S6); // sw $s6, 48($sp)
			p.WriteU32(c.SP + 40u, c.S4); // sw $s4, 40($sp)
			p.WriteU32(c.SP + 36u, c.S3); // sw $s3, 36($sp)
			p.WriteU32(c.SP + 32u, c.S2); // sw $s2, 32($sp)
			p.WriteU32(c.SP + 28u, c.S1); // sw $s1, 28($sp)
			// A null output list returns 0 before the scratch area is touched. S0 is stored on
			// both paths because the shared exit reloads it from 24.
			if (c.T3 == 0u) { // beq $t3, $zero, L_8005A6CC
				p.WriteU32(c.SP + 24u, c.S0); // sw $s0, 24($sp)
				goto L_8005A6CC;
			}

			p.WriteU32(c.SP + 24u, c.S0); // sw $s0, 24($sp)
			// Scratch layout from A3: a 52-byte working prim at 0, the colour grid at 52, the
			// position grid at 88, the UV grid at 124, and deeper levels from 144. Depth n needs
			// 144·n bytes, so depth 3 needs 432.
			c.S4 = c.S7; // or $s4, $s7, $zero
			c.S7 = c.S7 + 52u;
			c.S2 = c.S7; // or $s2, $s7, $zero
			// Each grid is 3×3, with entries numbered row by row from 0 to 8. Corners 0, 2, 6 and
			// 8 take the prim's corners in order, and the colour words sit at prim offsets 4, 16,
			// 28 and 40. The lwl/lwr pairs move a word without needing 4-byte alignment.
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 7u); // lwl $v0, 7($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 4u); // lwr $v0, 4($s5)
			p.WriteWordLeft(c.S2 + 3u, c.V0); // swl $v0, 3($s2)
			p.WriteWordRight(c.S2, c.V0); // swr $v0, 0($s2)
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 19u); // lwl $v0, 19($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 16u); // lwr $v0, 16($s5)
			p.WriteWordLeft(c.S2 + 11u, c.V0); // swl $v0, 11($s2)
			p.WriteWordRight(c.S2 + 8u, c.V0); // swr $v0, 8($s2)
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 31u); // lwl $v0, 31($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 28u); // lwr $v0, 28($s5)
			p.WriteWordLeft(c.S2 + 27u, c.V0); // swl $v0, 27($s2)
			p.WriteWordRight(c.S2 + 24u, c.V0); // swr $v0, 24($s2)
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 43u); // lwl $v0, 43($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 40u); // lwr $v0, 40($s5)
			p.WriteWordLeft(c.S2 + 35u, c.V0); // swl $v0, 35($s2)
			p.WriteWordRight(c.S2 + 32u, c.V0); // swr $v0, 32($s2)
			c.S7 = c.S7 + 36u;
			c.S3 = c.S7; // or $s3, $s7, $zero
			c.S7 = c.S7 + 36u;
			c.S1 = c.S7; // or $s1, $s7, $zero
			c.S7 = c.S7 + 20u;
			// The loop at 307 copies the source prim into the scratch prim: three 16-byte passes
			// until A2 reaches source+48, then one final word, 52 bytes in all.
			c.A3 = c.S4; // or $a3, $s4, $zero
			c.A2 = c.S5; // or $a2, $s5, $zero
			c.T0 = c.S5 + 48u;
			// Delay slot complete
			c.V0 = p.ReadU8(c.S2); // lbu $v0, 0($s2)
			// Colour midpoints average the R, G and B bytes with halves rounded up as (a+b+1)>>1,
			// so 10 and 13 give 12. Only three bytes per entry are written, so byte 3 of a
			// midpoint entry keeps whatever the scratch held.
			c.V1 = p.ReadU8(c.S2 + 8u); // lbu $v1, 8($s2)
			c.A0 = p.ReadU8(c.S2 + 9u); // lbu $a0, 9($s2)
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1u;
			c.V1 = p.ReadU8(c.S2 + 1u); // lbu $v1, 1($s2)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 4u, (byte)c.V0); // sb $v0, 4($s2)
			c.V0 = p.ReadU8(c.S2 + 2u); // lbu $v0, 2($s2)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S2 + 10u); // lbu $a0, 10($s2)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S2 + 5u, (byte)c.V1); // sb $v1, 5($s2)
			c.V1 = p.ReadU8(c.S2 + 24u); // lbu $v1, 24($s2)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = p.ReadU8(c.S2 + 32u); // lbu $a0, 32($s2)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 6u, (byte)c.V0); // sb $v0, 6($s2)
			c.V0 = p.ReadU8(c.S2 + 25u); // lbu $v0, 25($s2)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S2 + 33u); // lbu $a0, 33($s2)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S2 + 28u, (byte)c.V1); // sb $v1, 28($s2)
			c.V1 = p.ReadU8(c.S2 + 26u); // lbu $v1, 26($s2)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = p.ReadU8(c.S2 + 34u); // lbu $a0, 34($s2)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 29u, (byte)c.V0); // sb $v0, 29($s2)
			c.V0 = p.ReadU8(c.S2); // lbu $v0, 0($s2)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S2 + 24u); // lbu $a0, 24($s2)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S2 + 30u, (byte)c.V1); // sb $v1, 30($s2)
			c.V1 = p.ReadU8(c.S2 + 1u); // lbu $v1, 1($s2)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = p.ReadU8(c.S2 + 25u); // lbu $a0, 25($s2)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 12u, (byte)c.V0); // sb $v0, 12($s2)
			c.V0 = p.ReadU8(c.S2 + 2u); // lbu $v0, 2($s2)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S2 + 26u); // lbu $a0, 26($s2)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S2 + 13u, (byte)c.V1); // sb $v1, 13($s2)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 14u, (byte)c.V0); // sb $v0, 14($s2)
			c.V0 = p.ReadU8(c.S2 + 8u); // lbu $v0, 8($s2)
			c.V1 = p.ReadU8(c.S2 + 32u); // lbu $v1, 32($s2)
			c.A0 = p.ReadU8(c.S2 + 33u); // lbu $a0, 33($s2)
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1u;
			c.V1 = p.ReadU8(c.S2 + 9u); // lbu $v1, 9($s2)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 20u, (byte)c.V0); // sb $v0, 20($s2)
			c.V0 = p.ReadU8(c.S2 + 10u); // lbu $v0, 10($s2)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S2 + 34u); // lbu $a0, 34($s2)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S2 + 21u, (byte)c.V1); // sb $v1, 21($s2)
			// The centre entry averages entries 3 and 5, so both must be written before this
			// point.
			c.V1 = p.ReadU8(c.S2 + 12u); // lbu $v1, 12($s2)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = p.ReadU8(c.S2 + 20u); // lbu $a0, 20($s2)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 22u, (byte)c.V0); // sb $v0, 22($s2)
			c.V0 = p.ReadU8(c.S2 + 21u); // lbu $v0, 21($s2)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S2 + 13u); // lbu $a0, 13($s2)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S2 + 16u, (byte)c.V1); // sb $v1, 16($s2)
			c.V1 = p.ReadU8(c.S2 + 22u); // lbu $v1, 22($s2)
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 + 1u;
			c.V0 = p.ReadU8(c.S2 + 14u); // lbu $v0, 14($s2)
			c.A0 = (uint)((int)c.A0 >> (int)1); // sra $a0, $a0, 1
			p.WriteU8(c.S2 + 17u, (byte)c.A0); // sb $a0, 17($s2)
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1u;
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S2 + 18u, (byte)c.V0); // sb $v0, 18($s2)
			// UV corners come from prim offsets 12, 24, 36 and 48 into a grid of two-byte (u, v)
			// entries. Each child writes only u and v, so the bytes beside them in the scratch
			// prim keep the parent's values.
			c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 12u); // lb $v0, 12($s5)
			c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 13u); // lb $v1, 13($s5)
			p.WriteU8(c.S1, (byte)c.V0); // sb $v0, 0($s1)
			p.WriteU8(c.S1 + 1u, (byte)c.V1); // sb $v1, 1($s1)
			c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 24u); // lb $v0, 24($s5)
			c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 25u); // lb $v1, 25($s5)
			p.WriteU8(c.S1 + 4u, (byte)c.V0); // sb $v0, 4($s1)
			p.WriteU8(c.S1 + 5u, (byte)c.V1); // sb $v1, 5($s1)
			c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 36u); // lb $v0, 36($s5)
			c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 37u); // lb $v1, 37($s5)
			p.WriteU8(c.S1 + 12u, (byte)c.V0); // sb $v0, 12($s1)
			p.WriteU8(c.S1 + 13u, (byte)c.V1); // sb $v1, 13($s1)
			c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 48u); // lb $v0, 48($s5)
			c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 49u); // lb $v1, 49($s5)
			p.WriteU8(c.S1 + 16u, (byte)c.V0); // sb $v0, 16($s1)
			p.WriteU8(c.S1 + 17u, (byte)c.V1); // sb $v1, 17($s1)
			// UV averages are unsigned: 250 and 255 give 253. The sum never exceeds 511, so the
			// result fits a byte.
			c.V0 = p.ReadU8(c.S1); // lbu $v0, 0($s1)
			c.V1 = p.ReadU8(c.S1 + 4u); // lbu $v1, 4($s1)
			c.A0 = p.ReadU8(c.S1 + 5u); // lbu $a0, 5($s1)
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1u;
			c.V1 = p.ReadU8(c.S1 + 1u); // lbu $v1, 1($s1)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S1 + 2u, (byte)c.V0); // sb $v0, 2($s1)
			c.V0 = p.ReadU8(c.S1 + 12u); // lbu $v0, 12($s1)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S1 + 16u); // lbu $a0, 16($s1)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S1 + 3u, (byte)c.V1); // sb $v1, 3($s1)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S1 + 14u, (byte)c.V0); // sb $v0, 14($s1)
			c.V0 = p.ReadU8(c.S1 + 13u); // lbu $v0, 13($s1)
			c.V1 = p.ReadU8(c.S1 + 17u); // lbu $v1, 17($s1)
			c.A0 = p.ReadU8(c.S1 + 12u); // lbu $a0, 12($s1)
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1u;
			c.V1 = p.ReadU8(c.S1); // lbu $v1, 0($s1)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S1 + 15u, (byte)c.V0); // sb $v0, 15($s1)
			c.V0 = p.ReadU8(c.S1 + 1u); // lbu $v0, 1($s1)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S1 + 13u); // lbu $a0, 13($s1)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S1 + 6u, (byte)c.V1); // sb $v1, 6($s1)
			c.V1 = p.ReadU8(c.S1 + 4u); // lbu $v1, 4($s1)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = p.ReadU8(c.S1 + 16u); // lbu $a0, 16($s1)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S1 + 7u, (byte)c.V0); // sb $v0, 7($s1)
			c.V0 = p.ReadU8(c.S1 + 5u); // lbu $v0, 5($s1)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S1 + 17u); // lbu $a0, 17($s1)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S1 + 10u, (byte)c.V1); // sb $v1, 10($s1)
			c.V1 = p.ReadU8(c.S1 + 6u); // lbu $v1, 6($s1)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = p.ReadU8(c.S1 + 10u); // lbu $a0, 10($s1)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S1 + 11u, (byte)c.V0); // sb $v0, 11($s1)
			c.V0 = p.ReadU8(c.S1 + 7u); // lbu $v0, 7($s1)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = p.ReadU8(c.S1 + 11u); // lbu $a0, 11($s1)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU8(c.S1 + 8u, (byte)c.V1); // sb $v1, 8($s1)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU8(c.S1 + 9u, (byte)c.V0); // sb $v0, 9($s1)
			// Positions are signed 16-bit x, y pairs taken from prim offsets 8, 20, 32 and 44.
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 11u); // lwl $v0, 11($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 8u); // lwr $v0, 8($s5)
			p.WriteWordLeft(c.S3 + 3u, c.V0); // swl $v0, 3($s3)
			p.WriteWordRight(c.S3, c.V0); // swr $v0, 0($s3)
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 23u); // lwl $v0, 23($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 20u); // lwr $v0, 20($s5)
			p.WriteWordLeft(c.S3 + 11u, c.V0); // swl $v0, 11($s3)
			p.WriteWordRight(c.S3 + 8u, c.V0); // swr $v0, 8($s3)
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 35u); // lwl $v0, 35($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 32u); // lwr $v0, 32($s5)
			p.WriteWordLeft(c.S3 + 27u, c.V0); // swl $v0, 27($s3)
			p.WriteWordRight(c.S3 + 24u, c.V0); // swr $v0, 24($s3)
			c.V0 = p.ReadWordLeft(c.V0, c.S5 + 47u); // lwl $v0, 47($s5)
			c.V0 = p.ReadWordRight(c.V0, c.S5 + 44u); // lwr $v0, 44($s5)
			p.WriteWordLeft(c.S3 + 35u, c.V0); // swl $v0, 35($s3)
			p.WriteWordRight(c.S3 + 32u, c.V0); // swr $v0, 32($s3)
			// The sum is signed and the shift arithmetic, so x = -5 and 4 gives 0, and 100 and 103
			// give 102.
			c.V1 = (uint)(short)p.ReadU16(c.S3); // lh $v1, 0($s3)
			c.V0 = (uint)(short)p.ReadU16(c.S3 + 8u); // lh $v0, 8($s3)
			c.A0 = (uint)(short)p.ReadU16(c.S3 + 10u); // lh $a0, 10($s3)
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 + 1u;
			c.V0 = (uint)(short)p.ReadU16(c.S3 + 2u); // lh $v0, 2($s3)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU16(c.S3 + 4u, (ushort)c.V1); // sh $v1, 4($s3)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU16(c.S3 + 6u, (ushort)c.V0); // sh $v0, 6($s3)
			c.V0 = (uint)(short)p.ReadU16(c.S3 + 24u); // lh $v0, 24($s3)
			c.V1 = (uint)(short)p.ReadU16(c.S3 + 32u); // lh $v1, 32($s3)
			c.A0 = (uint)(short)p.ReadU16(c.S3 + 34u); // lh $a0, 34($s3)
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1u;
			c.V1 = (uint)(short)p.ReadU16(c.S3 + 26u); // lh $v1, 26($s3)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU16(c.S3 + 28u, (ushort)c.V0); // sh $v0, 28($s3)
			c.V0 = (uint)(short)p.ReadU16(c.S3); // lh $v0, 0($s3)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = (uint)(short)p.ReadU16(c.S3 + 24u); // lh $a0, 24($s3)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU16(c.S3 + 30u, (ushort)c.V1); // sh $v1, 30($s3)
			c.V1 = (uint)(short)p.ReadU16(c.S3 + 2u); // lh $v1, 2($s3)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = (uint)(short)p.ReadU16(c.S3 + 26u); // lh $a0, 26($s3)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU16(c.S3 + 12u, (ushort)c.V0); // sh $v0, 12($s3)
			c.V0 = (uint)(short)p.ReadU16(c.S3 + 8u); // lh $v0, 8($s3)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = (uint)(short)p.ReadU16(c.S3 + 32u); // lh $a0, 32($s3)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU16(c.S3 + 14u, (ushort)c.V1); // sh $v1, 14($s3)
			c.V1 = (uint)(short)p.ReadU16(c.S3 + 10u); // lh $v1, 10($s3)
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 + 1u;
			c.A0 = (uint)(short)p.ReadU16(c.S3 + 34u); // lh $a0, 34($s3)
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU16(c.S3 + 20u, (ushort)c.V0); // sh $v0, 20($s3)
			// Entry 5 is read back right after its store because the centre at 16 and 18 averages
			// entries 3 and 5.
			c.V0 = (uint)(short)p.ReadU16(c.S3 + 20u); // lh $v0, 20($s3)
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 + 1u;
			c.A0 = (uint)(short)p.ReadU16(c.S3 + 12u); // lh $a0, 12($s3)
			c.V1 = (uint)((int)c.V1 >> (int)1); // sra $v1, $v1, 1
			p.WriteU16(c.S3 + 22u, (ushort)c.V1); // sh $v1, 22($s3)
			c.V1 = (uint)(short)p.ReadU16(c.S3 + 22u); // lh $v1, 22($s3)
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 + 1u;
			c.V0 = (uint)(short)p.ReadU16(c.S3 + 14u); // lh $v0, 14($s3)
			c.A0 = (uint)((int)c.A0 >> (int)1); // sra $a0, $a0, 1
			p.WriteU16(c.S3 + 16u, (ushort)c.A0); // sh $a0, 16($s3)
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1u;
			c.V0 = (uint)((int)c.V0 >> (int)1); // sra $v0, $v0, 1
			p.WriteU16(c.S3 + 18u, (ushort)c.V0); // sh $v0, 18($s3)
			L_8005A368:
			Interrupts.Poll(c, m);
			c.V0 = p.ReadU32(c.A2); // lw $v0, 0($a2)
			c.V1 = p.ReadU32(c.A2 + 4u); // lw $v1, 4($a2)
			c.A0 = p.ReadU32(c.A2 + 8u); // lw $a0, 8($a2)
			c.A1 = p.ReadU32(c.A2 + 12u); // lw $a1, 12($a2)
			p.WriteU32(c.A3, c.V0); // sw $v0, 0($a3)
			p.WriteU32(c.A3 + 4u, c.V1); // sw $v1, 4($a3)
			p.WriteU32(c.A3 + 8u, c.A0); // sw $a0, 8($a3)
			p.WriteU32(c.A3 + 12u, c.A1); // sw $a1, 12($a3)
			c.A2 = c.A2 + 16u;
			if (c.A2 == c.T0) {
				goto L_8005A3B8;
			}
			c.A3 = c.A3 + 16u;
			goto L_8005A368;
			L_8005A3B8:
			c.A3 = c.A3 + 16u;
			c.V0 = p.ReadU32(c.A2); // lw $v0, 0($a2)
			p.WriteU32(c.A3, c.V0); // sw $v0, 0($a3)
			// This table holds four 16-bit grid entry numbers per child and is read 8 bytes per
			// pass. S6 counts children 0 to 3, and FP marks where the 16-byte passes over the
			// scratch prim stop.
			c.S0 = 0x80180000u; // lui $s0, -32744
			c.S0 = c.S0 + 6172u;
			c.S6 = 0u;
			c.FP = c.S4 + 48u;
			L_8005A3CC:
			Interrupts.Poll(c, m);
			c.A0 = (uint)(short)p.ReadU16(c.S0); // lh $a0, 0($s0)
			c.S0 = c.S0 + 2u;
			c.A1 = (uint)(short)p.ReadU16(c.S0); // lh $a1, 2($s0)
			c.S0 = c.S0 + 2u;
			c.A2 = (uint)(short)p.ReadU16(c.S0); // lh $a2, 4($s0)
			c.S0 = c.S0 + 2u;
			c.V1 = (uint)(short)p.ReadU16(c.S0); // lh $v1, 6($s0)
			// An entry number is scaled by 2 into the UV grid and by 4 into the position and
			// colour grids. The ×4 value is reused for the colour copy at 388.
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)p.ReadU8(c.V0); // lb $a3, 0($v0)
			c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u); // lb $t0, 1($v0)
			p.WriteU8(c.S4 + 12u, (byte)c.A3); // sb $a3, 12($s4)
			p.WriteU8(c.S4 + 13u, (byte)c.T0); // sb $t0, 13($s4)
			c.V0 = c.A1 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)p.ReadU8(c.V0); // lb $a3, 0($v0)
			c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u); // lb $t0, 1($v0)
			p.WriteU8(c.S4 + 24u, (byte)c.A3); // sb $a3, 24($s4)
			p.WriteU8(c.S4 + 25u, (byte)c.T0); // sb $t0, 25($s4)
			c.V0 = c.A2 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)p.ReadU8(c.V0); // lb $a3, 0($v0)
			c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u); // lb $t0, 1($v0)
			p.WriteU8(c.S4 + 36u, (byte)c.A3); // sb $a3, 36($s4)
			p.WriteU8(c.S4 + 37u, (byte)c.T0); // sb $t0, 37($s4)
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.S1;
			c.A3 = (uint)(sbyte)p.ReadU8(c.V0); // lb $a3, 0($v0)
			c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u); // lb $t0, 1($v0)
			p.WriteU8(c.S4 + 48u, (byte)c.A3); // sb $a3, 48($s4)
			p.WriteU8(c.S4 + 49u, (byte)c.T0); // sb $t0, 49($s4)
			c.A0 = c.A0 << 2;
			c.V0 = c.A0 + c.S3;
			c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3, 3($v0)
			c.A3 = p.ReadWordRight(c.A3, c.V0); // lwr $a3, 0($v0)
			p.WriteWordLeft(c.S4 + 11u, c.A3); // swl $a3, 11($s4)
			p.WriteWordRight(c.S4 + 8u, c.A3); // swr $a3, 8($s4)
			c.A1 = c.A1 << 2;
			c.V0 = c.A1 + c.S3;
			c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3, 3($v0)
			c.A3 = p.ReadWordRight(c.A3, c.V0); // lwr $a3, 0($v0)
			p.WriteWordLeft(c.S4 + 23u, c.A3); // swl $a3, 23($s4)
			p.WriteWordRight(c.S4 + 20u, c.A3); // swr $a3, 20($s4)
			c.A2 = c.A2 << 2;
			c.V0 = c.A2 + c.S3;
			c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3, 3($v0)
			c.A3 = p.ReadWordRight(c.A3, c.V0); // lwr $a3, 0($v0)
			p.WriteWordLeft(c.S4 + 35u, c.A3); // swl $a3, 35($s4)
			p.WriteWordRight(c.S4 + 32u, c.A3); // swr $a3, 32($s4)
			c.V1 = c.V1 << 2;
			c.V0 = c.V1 + c.S3;
			c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3, 3($v0)
			c.A3 = p.ReadWordRight(c.A3, c.V0); // lwr $a3, 0($v0)
			p.WriteWordLeft(c.S4 + 47u, c.A3); // swl $a3, 47($s4)
			p.WriteWordRight(c.S4 + 44u, c.A3); // swr $a3, 44($s4)
			c.A0 = c.A0 + c.S2;
			c.V0 = p.ReadWordLeft(c.V0, c.A0 + 3u); // lwl $v0, 3($a0)
			c.V0 = p.ReadWordRight(c.V0, c.A0); // lwr $v0, 0($a0)
			p.WriteWordLeft(c.S4 + 7u, c.V0); // swl $v0, 7($s4)
			p.WriteWordRight(c.S4 + 4u, c.V0); // swr $v0, 4($s4)
			c.A1 = c.A1 + c.S2;
			c.V0 = p.ReadWordLeft(c.V0, c.A1 + 3u); // lwl $v0, 3($a1)
			c.V0 = p.ReadWordRight(c.V0, c.A1); // lwr $v0, 0($a1)
			p.WriteWordLeft(c.S4 + 19u, c.V0); // swl $v0, 19($s4)
			p.WriteWordRight(c.S4 + 16u, c.V0); // swr $v0, 16($s4)
			c.A2 = c.A2 + c.S2;
			c.V0 = p.ReadWordLeft(c.V0, c.A2 + 3u); // lwl $v0, 3($a2)
			c.V0 = p.ReadWordRight(c.V0, c.A2); // lwr $v0, 0($a2)
			p.WriteWordLeft(c.S4 + 31u, c.V0); // swl $v0, 31($s4)
			p.WriteWordRight(c.S4 + 28u, c.V0); // swr $v0, 28($s4)
			c.V1 = c.V1 + c.S2;
			c.V0 = p.ReadWordLeft(c.V0, c.V1 + 3u); // lwl $v0, 3($v1)
			c.V0 = p.ReadWordRight(c.V0, c.V1); // lwr $v0, 0($v1)
			p.WriteWordLeft(c.S4 + 43u, c.V0); // swl $v0, 43($s4)
			p.WriteWordRight(c.S4 + 40u, c.V0); // swr $v0, 40($s4)
			// The colour copies overwrote byte 7, the prim's code byte, with a grid byte. It is
			// restored from the source so every child keeps the parent's code.
			c.V0 = p.ReadU8(c.S5 + 7u); // lbu $v0, 7($s5)
			p.WriteU8(c.S4 + 7u, (byte)c.V0); // sb $v0, 7($s4)
			c.V0 = 1u;
			// Depth 1 writes the child into the list. Any other depth recurses on the child with
			// depth minus one, using scratch past this level's 144 bytes.
			if (c.T4 != c.V0) {
				c.S0 = c.S0 + 2u;
				goto L_8005A604;
			}
			c.S0 = c.S0 + 2u;
			// The output prim's link word is saved before the 52-byte copy overwrites it and put
			// back at 439, so the chain survives. T3 then moves on to the linked prim.
			c.T0 = p.ReadU32(c.T3); // lw $t0, 0($t3)
			c.A3 = c.T3; // or $a3, $t3, $zero
			c.A2 = c.S4; // or $a2, $s4, $zero
			L_8005A538:
			Interrupts.Poll(c, m);
			c.V0 = p.ReadU32(c.A2); // lw $v0, 0($a2)
			c.V1 = p.ReadU32(c.A2 + 4u); // lw $v1, 4($a2)
			c.A0 = p.ReadU32(c.A2 + 8u); // lw $a0, 8($a2)
			c.A1 = p.ReadU32(c.A2 + 12u); // lw $a1, 12($a2)
			p.WriteU32(c.A3, c.V0); // sw $v0, 0($a3)
			p.WriteU32(c.A3 + 4u, c.V1); // sw $v1, 4($a3)
			p.WriteU32(c.A3 + 8u, c.A0); // sw $a0, 8($a3)
			p.WriteU32(c.A3 + 12u, c.A1); // sw $a1, 12($a3)
			c.A2 = c.A2 + 16u;
			if (c.A2 == c.FP) {
				goto L_8005A588;
			}
			c.A3 = c.A3 + 16u;
			goto L_8005A538;
			L_8005A588:
			c.A3 = c.A3 + 16u;
			c.V0 = p.ReadU32(c.A2); // lw $v0, 0($a2)
			p.WriteU32(c.A3, c.V0); // sw $v0, 0($a3)
			p.WriteU32(c.T3, c.T0); // sw $t0, 0($t3)
			c.T3 = c.T0; // or $t3, $t0, $zero
			// A null link ends the list, so this returns 0 at once and the remaining children of
			// this level are not emitted.
			if (c.T3 != 0u) {
				c.S6 = c.S6 + 1u;
				goto L_8005A5E8;
			}
			c.S6 = c.S6 + 1u;
			c.V0 = 0u;
			L_8005A5B8:
			c.RA = p.ReadU32(c.SP + 60u); // lw $ra, 60($sp)
			c.FP = p.ReadU32(c.SP + 56u); // lw $fp, 56($sp)
			c.S7 = p.ReadU32(c.SP + 52u); // lw $s7, 52($sp)
			c.S6 = p.ReadU32(c.SP + 48u); // lw $s6, 48($sp)
			c.S5 = p.ReadU32(c.SP + 44u); // lw $s5, 44($sp)
			c.S4 = p.ReadU32(c.SP + 40u); // lw $s4, 40($sp)
			c.S3 = p.ReadU32(c.SP + 36u); // lw $s3, 36($sp)
			c.S2 = p.ReadU32(c.SP + 32u); // lw $s2, 32($sp)
			c.S1 = p.ReadU32(c.SP + 28u); // lw $s1, 28($sp)
			c.S0 = p.ReadU32(c.SP + 24u); // lw $s0, 24($sp)
			c.SP = c.SP + 64u;
			return;
			L_8005A6CC:
			c.V0 = 0u; // or $v0, $zero, $zero
			goto L_8005A5B8;
			L_8005A604:
			c.A0 = c.S4; // or $a0, $s4, $zero
			c.A1 = c.T4 - 1u;
			c.A2 = c.T3; // or $a2, $t3, $zero
			c.A3 = c.S7; // or $a3, $s7, $zero
			// T4 is spilled because the callee overwrites it with its own depth.
			p.WriteU32(c.SP + 16u, c.T4); // sw $t4, 16($sp)
			// RA holds the address the call instruction would have set. The callee saves it in its
			// frame and restores it on exit.
			c.RA = 0x801A32F0u;
			UnkRecursivePrimFunc2_rbo0(c, m);
			// The callee returns the next unused prim, or 0 once the list has run out. Later calls
			// given 0 return at once.
			c.T3 = c.V0; // or $t3, $v0, $zero
			c.T4 = p.ReadU32(c.SP + 16u); // lw $t4, 16($sp)
			c.S6 = c.S6 + 1u;
			L_8005A5E8:
			c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0); // slti $v0, $s6, 4
			if (c.V0 != 0u) {
				c.V0 = c.T3;
				goto L_8005A3CC;
			}
			c.V0 = c.T3; // or $v0, $t3, $zero
			goto L_8005A5B8;
		}
	}
}
