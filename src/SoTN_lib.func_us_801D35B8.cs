using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

using ZalriVel.Runtime;


namespace Recompiled
{
	public static partial class SoTN_lib
	{
		// 801D35B8 801D35B8 func_801D35B8
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801D35B8(CpuContext c, IMemory m)
		{
			// Runs one frame of the object whose address arrives in A0; it stays in S2 across
			// every call. S1 points to a 16-byte record in the table at 0x801D3154, picked by the
			// halfword at 0x30 (index 3 gives 0x801D3184). The halfword at 0x2c selects the step
			// (0 setup, 1 idle, 2 active) and the one at 0x2e selects the sub-step inside step 2.
			// RA, S0 and S1 are kept in stack slots and reloaded before the return, because the
			// calls below overwrite RA.
			PSMemory a = (PSMemory)m;
			// addiu $sp,$sp,-0x20
			c.SP = unchecked((uint)((int)c.SP - 32)); // addiu $sp, $sp, -0x20
			// sw $s2,0x18($sp)
			a.WriteU32(c.SP + 24, c.S2); // sw $s2, 0x18($sp)
			// move $s2,$a0
			c.S2 = c.A0; // move $s2, $a0
			// lui $v1,0x801d
			c.V1 = 2149056512u; // lui $v1, 0x801d
			// addiu $v1,$v1,0x3154
			c.V1 = unchecked((uint)((int)c.V1 + 12628)); // addiu $v1, $v1, 0x3154
			// li $a1,0x1
			c.A1 = 1u; // addiu $a1, $zero, 0x1
			// sw $ra,0x1c($sp)
			a.WriteU32(c.SP + 28, c.RA); // sw $ra, 0x1c($sp)
			// sw $s1,0x14($sp)
			a.WriteU32(c.SP + 20, c.S1); // sw $s1, 0x14($sp)
			// sw $s0,0x10($sp)
			a.WriteU32(c.SP + 16, c.S0); // sw $s0, 0x10($sp)
			// lhu $v0,0x30($s2)
			c.V0 = a.ReadU16(c.S2 + 48); // lhu $v0, 0x30($s2)
			// lhu $a0,0x2c($s2)
			c.A0 = a.ReadU16(c.S2 + 44); // lhu $a0, 0x2c($s2)
			// sll $v0,$v0,0x4
			c.V0 = c.V0 << 4; // sll $v0, $v0, 4
			// beq $a0,$a1
			if (c.A0 == c.A1) {
				// s1 = v0 + v1
				c.S1 = unchecked(c.V0 + c.V1); // addu $s1, $v0, $v1
				// lbu $v0,0x94($s2)
				c.V0 = a.ReadU8(c.S2 + 148); // lbu $v0, 0x94($s2)
				// bnez $v0
				if (c.V0 == 0u) {
					// sh $zero,0x3c($s2)
					a.WriteU16(c.S2 + 60, (ushort)(0)); // sh $zero, 0x3c($s2)
				} else {
					// sh $zero,0x3c($s2)
					a.WriteU16(c.S2 + 60, (ushort)(0)); // sh $zero, 0x3c($s2)
					// li $a0,0x786
					c.A0 = 1926; // addiu $a0, $zero, 0x786
					// jal PlaySfxPositional
					c.RA = 0x801D3658u;
					// Step 1 with a nonzero byte at 0x94 plays sound 0x786 once and then requests
					// step 2 on the same frame.
					PlaySfxPositional_lib(c, m);
					// li $a0,0x2
					c.A0 = 2; // addiu $a0, $zero, 0x2
					// jal SetStep
					c.RA = 0x801D3660u;
					// The argument in A0 is 2.
					SetStep_lib(c, m);
				}
				// lh $v0,-0x96($s2)
				c.V0 = a.ReadU16(c.S2 - 150); // lh $v0, -0x96($s2)
				// Removal depends on memory before the object. It happens when the halfword 0x96
				// bytes back is zero.
				bool destroy = c.V0 == 0u;
				// beqz $v0
				if (!destroy) {
					// lw $v0,-0x88($s2)
					c.V0 = a.ReadU32(c.S2 - 136); // lw $v0, -0x88($s2)
					// andi $v0,$v0,0x100
					c.V0 = (c.V0 & 256u); // andi $v0, $v0, 0x100
					// The flag word 0x88 bytes back is tested only when that halfword is nonzero;
					// bit 0x100 set also removes the object.
					destroy = c.V0 != 0u;
				}
				// This removal check runs only in step 1.
				if (destroy) {
					// move $a0,$s2
					c.A0 = c.S2; // move $a0, $s2
					// jal DestroyEntity
					c.RA = 0x801D368Cu;
					// The object itself is the argument.
					DestroyEntity_lib(c, m);
				}
			} else {
				// s1 = v0 + v1
				c.S1 = unchecked(c.V0 + c.V1); // addu $s1, $v0, $v1
				// slti $v0,$a0,0x2
				c.V0 = ((int)c.A0 < 2)?1u:0u; // slti $v0, $a0, 2
				// bnez $v0
				if (c.V0 != 0) {
					// bnez $a0
					if (c.A0 == 0) {
						// lw $a0,0x0($s1)
						c.A0 = a.ReadU32(c.S1); // lw $a0, 0($s1)
						// jal InitializeEntity
						c.RA = 0x801D362Cu;
						// Step 0 passes the record's first word to InitializeEntity. Afterwards
						// the record byte at +10 is copied into both 0x46 and 0x47. S1 is read
						// after the call, so it must still hold the record pointer.
						InitializeEntity_lib(c, m);
						// lbu $v0,0xa($s1)
						c.V0 = a.ReadU8(c.S1 + 10); // lbu $v0, 0xa($s1)
						// sb $v0,0x47($s2)
						a.WriteU8(c.S2 + 71, (byte)(c.V0)); // sb $v0, 0x47($s2)
						// sb $v0,0x46($s2)
						a.WriteU8(c.S2 + 70, (byte)(c.V0)); // sb $v0, 0x46($s2)
					}
				} else {
					// li $v0,0x2
					c.V0 = 2; // addiu $v0, $zero, 0x2
					// beq $a0,$v0
					if (c.A0 == c.V0) {
						// lh $v1,0x2e($s2)
						c.V1 = a.ReadU16(c.S2 + 46); // lh $v1, 0x2e($s2)
						// Sub-step 1 goes straight to the growth code. Sub-step 0 sets up first
						// and then grows on the same frame.
						bool grow = false;
						// beq $v1,$a1
						if (c.V1 == c.A1) {
							// slti $v0,$v1,0x2
							c.V0 = ((int)c.V1 < 2)?1u:0u; // slti $v0, $v1, 2
							grow = true;
						} else {
							// slti $v0,$v1,0x2
							c.V0 = ((int)c.V1 < 2)?1u:0u; // slti $v0, $v1, 2
							// bnez $v0
							if (c.V0 != 0) {
								// bnez $v1
								if (c.V1 == 0) {
									// lh $v0,-0x38($s2)
									c.V0 = a.ReadU16(c.S2 - 56); // lh $v0, -0x38($s2)
									// lh $a1,-0x36($s2)
									c.A1 = a.ReadU16(c.S2 - 54); // lh $a1, -0x36($s2)
									// lh $v1,-0xba($s2)
									c.V1 = a.ReadU16(c.S2 - 186); // lh $v1, -0xba($s2)
									// sll $v0,$v0,0x10
									c.V0 = c.V0 << 16; // sll $v0, $v0, 0x10
									// sra $s0,$v0,0x10
									c.S0 = unchecked((uint)((int)c.V0 >> 16)); // sra $s0, $v0, 0x10
									// sll $a1,$a1,0x10
									c.A1 = c.A1 << 16; // sll $a1, $a1, 0x10
									// sra $a0,$a1,0x10
									c.A0 = unchecked((uint)((int)c.A1 >> 16)); // sra $a0, $a1, 0x10
									// srl $v0,$v0,0x1f
									c.V0 = c.V0 >> 31; // srl $v0, $v0, 0x1f
									// addu $v0,$s0,$v0
									c.V0 = unchecked(c.S0 + c.V0); // addu $v0, $s0, $v0
									// sra $v0,$v0,0x1
									c.V0 = unchecked((uint)((int)c.V0 >> 1)); // sra $v0, $v0, 1
									// addu $v1,$v1,$v0
									c.V1 = unchecked(c.V1 + c.V0); // addu $v1, $v1, $v0
									// srl $a1,$a1,0x1f
									c.A1 = c.A1 >> 31; // srl $a1, $a1, 0x1f
									// addu $v0,$a0,$a1
									c.V0 = unchecked(c.A0 + c.A1); // addu $v0, $a0, $a1
									// sra $v0,$v0,0x1
									c.V0 = unchecked((uint)((int)c.V0 >> 1)); // sra $v0, $v0, 1
									// sh $v1,0x2($s2)
									a.WriteU16(c.S2 + 2, (ushort)(c.V1)); // sh $v1, 0x2($s2)
									// lh $v1,-0xb6($s2)
									c.V1 = a.ReadU16(c.S2 - 182); // lh $v1, -0xb6($s2)
									// move $a1,$s0
									c.A1 = c.S0; // move $a1, $s0
									// addu $v1,$v1,$v0
									c.V1 = unchecked(c.V1 + c.V0); // addu $v1, $v1, $v0
									// sh $v1,0x6($s2)
									a.WriteU16(c.S2 + 6, (ushort)(c.V1)); // sh $v1, 0x6($s2)
									// jal ratan2
									c.RA = 0x801D371Cu;
									// ratan2 gets the sign-extended halfwords at -0x36 (A0) and
									// -0x38 (A1). The halving above adds the sign bit before the
									// arithmetic shift, so it rounds toward zero, the same as C
									// division: -5 becomes -2, not -3. The angle returned in V0 is
									// added to the record halfword at +4 and kept at 0x1e as the
									// object's base angle.
									SoTN_main.ratan2(c, m);
									// lbu $v1,0xc($s1)
									c.V1 = a.ReadU8(c.S1 + 12); // lbu $v1, 0xc($s1)
									// lh $a0,0x2e($s2)
									c.A0 = a.ReadU16(c.S2 + 46); // lh $a0, 0x2e($s2)
									// sh $v1,0x56($s2)
									a.WriteU16(c.S2 + 86, (ushort)(c.V1)); // sh $v1, 0x56($s2)
									// lh $a1,0x4($s1)
									c.A1 = a.ReadU16(c.S1 + 4); // lh $a1, 0x4($s1)
									// lh $v1,-0x34($s2)
									c.V1 = a.ReadU16(c.S2 - 52); // lh $v1, -0x34($s2)
									// addiu $a0,$a0,0x1
									c.A0 = unchecked(c.A0 + 1); // addiu $a0, $a0, 0x1
									// sh $0,0x1c($s2)
									a.WriteU16(c.S2 + 28, (ushort)(0)); // sh $zero, 0x1c($s2)
									// sh $0,0x1a($s2)
									a.WriteU16(c.S2 + 26, (ushort)(0)); // sh $zero, 0x1a($s2)
									// sh $a0,0x2e($s2)
									a.WriteU16(c.S2 + 46, (ushort)(c.A0)); // sh $a0, 0x2e($s2)
									// sh $v1,0x24($s2)
									a.WriteU16(c.S2 + 36, (ushort)(c.V1)); // sh $v1, 0x24($s2)
									// li $v1,0x7
									c.V1 = 7; // addiu $v1, $zero, 0x7
									// addu $a1,$a1,$v0
									c.A1 = unchecked(c.A1 + c.V0); // addu $a1, $a1, $v0
									// sb $v1,0x19($s2)
									a.WriteU8(c.S2 + 25, (byte)(c.V1)); // sb $v1, 0x19($s2)
									// sh $a1,0x1e($s2)
									a.WriteU16(c.S2 + 30, (ushort)(c.A1)); // sh $a1, 0x1e($s2)
									// The scale fields at 0x1a and 0x1c were just zeroed, so the
									// first growth pass leaves them at 8.
									grow = true;
								}
							} else if (c.V1 == c.A0) {
								// lh $v0,0x1c($s2)
								c.V0 = a.ReadU16(c.S2 + 28); // lh $v0, 0x1c($s2)
								// lw $v1,-0x88($s2)
								c.V1 = a.ReadU32(c.S2 - 136); // lw $v1, -0x88($s2)
								// sh $0,0x3c($s2)
								a.WriteU16(c.S2 + 60, (ushort)(0)); // sh $zero, 0x3c($s2)
								// addiu $v0,$v0,-0x4
								c.V0 = unchecked(c.V0 - 4); // addiu $v0, $v0, -4
								// andi $v1,$v1,0x100
								c.V1 = (c.V1 & 256u); // andi $v1, $v1, 0x100
								// sh $v0,0x1c($s2)
								a.WriteU16(c.S2 + 28, (ushort)(c.V0)); // sh $v0, 0x1c($s2)
								// beqz $v1
								if (c.V1 == 0) {
									// sh $v0,0x1a($s2)
									a.WriteU16(c.S2 + 26, (ushort)(c.V0)); // sh $v0, 0x1a($s2)
								} else {
									// sh $v0,0x1a($s2)
									a.WriteU16(c.S2 + 26, (ushort)(c.V0)); // sh $v0, 0x1a($s2)
									// lh $v0,0x1c($s2)
									c.V0 = a.ReadU16(c.S2 + 28); // lh $v0, 0x1c($s2)
									// addiu $v0,$v0,-0x10
									c.V0 = unchecked(c.V0 - 16); // addiu $v0, $v0, -0x10
									// sh $v0,0x1c($s2)
									a.WriteU16(c.S2 + 28, (ushort)(c.V0)); // sh $v0, 0x1c($s2)
									// sh $v0,0x1a($s2)
									a.WriteU16(c.S2 + 26, (ushort)(c.V0)); // sh $v0, 0x1a($s2)
								}
								// lh $v0,0x1a($s2)
								c.V0 = (uint)(short)a.ReadU16(c.S2 + 26); // lh $v0, 0x1a($s2)
								// andi $v0,$v0,0xf000
								c.V0 = (c.V0) & (61440u); // andi $v0, $v0, 0xf000
								// beqz $v0
								if (c.V0 == 0) {
									// li $a0,0x1
									c.A0 = 1; // addiu $a0, $zero, 0x1
								} else {
									// li $a0,0x1
									c.A0 = 1; // addiu $a0, $zero, 0x1
									// sh $0,0x56($s2)
									a.WriteU16(c.S2 + 86, (ushort)(0)); // sh $zero, 0x56($s2)
									// sb $0,0x94($s2)
									a.WriteU8(c.S2 + 148, (byte)(0)); // sb $zero, 0x94($s2)
									// jal SetStep
									c.RA = 0x801D388Cu;
									// Sub-step 2 shrinks the scale by 4 each frame, or by 20 while
									// bit 0x100 is set. Any of bits 0xF000 set in the
									// sign-extended scale ends it, which first happens when the
									// scale drops below zero: from 288 that is 73 frames at 4.
									// Byte 0x94 is cleared, so step 1 plays no sound until that
									// byte is set again.
									SetStep_lib(c, m);
								}
							}
						}
						// Each frame the scale grows by 8. It reaches 288 after 36 frames from
						// zero, and then the sub-step becomes 2. Once the scale is 129 or more,
						// 0x3c is set to 1 and the swing offsets are computed. Bit 0x100 in the
						// flag word 0x88 bytes back clears 0x3c and ends growth at once.
						if (grow) {
							// lh $v1,0x1c($s2)
							c.V1 = a.ReadU16(c.S2 + 28); // lh $v1, 0x1c($s2)
							// lh $v0,-0x34($s2)
							c.V0 = a.ReadU16(c.S2 - 52); // lh $v0, -0x34($s2)
							// addiu $v1,$v1,0x8
							c.V1 = unchecked(c.V1 + 8); // addiu $v1, $v1, 8
							// sh $v0,0x24($s2)
							a.WriteU16(c.S2 + 36, (ushort)(c.V0)); // sh $v0, 0x24($s2)
							// move $v0,$v1
							c.V0 = c.V1; // move $v0, $v1
							// sll $v1,$v1,0x10
							c.V1 = c.V1 << 16; // sll $v1, $v1, 0x10
							// sra $v1,$v1,0x10
							c.V1 = unchecked((uint)((int)c.V1 >> 16)); // sra $v1, $v1, 0x10
							// slti $v1,$v1,0x120
							c.V1 = ((int)c.V1 < 288)?1u:0u; // slti $v1, $v1, 0x120
							// sh $v0,0x1c($s2)
							a.WriteU16(c.S2 + 28, (ushort)(c.V0)); // sh $v0, 0x1c($s2)
							// bnez $v1
							if (c.V1 != 0) {
								// sh $v0,0x1a($s2)
								a.WriteU16(c.S2 + 26, (ushort)(c.V0)); // sh $v0, 0x1a($s2)
							} else {
								// sh $v0,0x1a($s2)
								a.WriteU16(c.S2 + 26, (ushort)(c.V0)); // sh $v0, 0x1a($s2)
								// li $v0,0x2
								c.V0 = 2; // addiu $v0, $zero, 0x2
								// sh $v0,0x2e($s2)
								a.WriteU16(c.S2 + 46, (ushort)(c.V0)); // sh $v0, 0x2e($s2)
							}
							// lh $v0,0x1a($s2)
							c.V0 = (uint)(short)a.ReadU16(c.S2 + 26); // lh $v0, 0x1a($s2)
							// slti $v0,$v0,0x81
							c.V0 = ((int)c.V0 < 129)?1u:0u; // slti $v0, $v0, 0x81
							// bnez $v0
							if (c.V0 != 0) {
								// li $v0,0x1
								c.V0 = 1; // addiu $v0, $zero, 0x1
							} else {
								// li $v0,0x1
								c.V0 = 1; // addiu $v0, $zero, 0x1
								// lh $s0,0x1e($s2)
								c.S0 = a.ReadU16(c.S2 + 30); // lh $s0, 0x1e($s2)
								// sh $v0,0x3c($s2)
								a.WriteU16(c.S2 + 60, (ushort)(c.V0)); // sh $v0, 0x3c($s2)
								// lhu $v0,0x6($s1)
								c.V0 = a.ReadU16(c.S1 + 6); // lhu $v0, 0x6($s1)
								// lh $s1,0x8($s1)
								c.S1 = (uint)(short)a.ReadU16(c.S1 + 8); // lh $s1, 0x8($s1)
								// subu $s0,$s0,$v0
								c.S0 = unchecked(c.S0 - c.V0); // subu $s0, $s0, $v0
								// sll $s0,$s0,0x10
								c.S0 = c.S0 << 16; // sll $s0, $s0, 0x10
								// sra $s0,$s0,0x10
								c.S0 = unchecked((uint)((int)c.S0 >> 16)); // sra $s0, $s0, 0x10
								// move $a0,$s0
								c.A0 = c.S0; // move $a0, $s0
								// jal rcos
								c.RA = 0x801D37C0u;
								// The angle is 0x1e minus the record halfword at +6, cut to 16
								// signed bits. The offset at 0x10 is (length at record +8) × scale
								// × rcos >> 20. For example, length 32, scale 256 and rcos 4096
								// give 33554432 >> 20 = 32.
								SoTN_main.rcos(c, m);
								// lh $v1,0x1a($s2)
								c.V1 = (uint)(short)a.ReadU16(c.S2 + 26); // lh $v1, 0x1a($s2)
								// mult $s1,$v1
								{ long a0 = (long)(int)c.S1 * (long)(int)c.V1; c.LO = (uint)a0; c.HI = (uint)(a0 >> 32); }
								// mflo $v1
								c.V1 = c.LO; // mflo $v1
								// mult $v1,$v0
								{ long a0 = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)a0; c.HI = (uint)(a0 >> 32); }
								// move $a0,$s0
								c.A0 = c.S0; // move $a0, $s0
								// mflo $v0
								c.V0 = c.LO; // mflo $v0
								// sra $s0,$v0,0x14
								c.S0 = unchecked((uint)((int)c.V0 >> 20)); // sra $s0, $v0, 0x14
								// jal rsin
								c.RA = 0x801D37ECu;
								// A0 was copied from S0 before S0 was overwritten with the cosine
								// result, so rsin sees the same angle. The sine product is stored
								// at 0x12.
								SoTN_main.rsin(c, m);
								// lh $v1,0x1a($s2)
								c.V1 = (uint)(short)a.ReadU16(c.S2 + 26); // lh $v1, 0x1a($s2)
								// mult $s1,$v1
								{ long a0 = (long)(int)c.S1 * (long)(int)c.V1; c.LO = (uint)a0; c.HI = (uint)(a0 >> 32); }
								// mflo $v1
								c.V1 = c.LO; // mflo $v1
								// mult $v1,$v0
								{ long a0 = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)a0; c.HI = (uint)(a0 >> 32); }
								// sh $s0,0x10($s2)
								a.WriteU16(c.S2 + 16, (ushort)(c.S0)); // sh $s0, 0x10($s2)
								// mflo $v0
								c.V0 = c.LO; // mflo $v0
								// sra $a0,$v0,0x14
								c.A0 = unchecked((uint)((int)c.V0 >> 20)); // sra $a0, $v0, 0x14
								// sh $a0,0x12($s2)
								a.WriteU16(c.S2 + 18, (ushort)(c.A0)); // sh $a0, 0x12($s2)
							}
							// lw $v0,-0x88($s2)
							c.V0 = a.ReadU32(c.S2 - 136); // lw $v0, -0x88($s2)
							// andi $v0,$v0,0x100
							c.V0 = (c.V0 & 256u); // andi $v0, $v0, 0x100
							// beqz $v0
							if (c.V0 == 0) {
								// li $v0,0x2
								c.V0 = 2; // addiu $v0, $zero, 0x2
							} else {
								// li $v0,0x2
								c.V0 = 2; // addiu $v0, $zero, 0x2
								// sh $0,0x3c($s2)
								a.WriteU16(c.S2 + 60, (ushort)(0)); // sh $zero, 0x3c($s2)
								// sh $v0,0x2e($s2)
								a.WriteU16(c.S2 + 46, (ushort)(c.V0)); // sh $v0, 0x2e($s2)
							}
						}
					}
				}
			}
			// lw $ra,0x1c($sp)
			c.RA = a.ReadU32(c.SP + 28); // lw $ra, 0x1c($sp)
			// lw $s2,0x18($sp)
			c.S2 = a.ReadU32(c.SP + 24); // lw $s2, 0x18($sp)
			// lw $s1,0x14($sp)
			c.S1 = a.ReadU32(c.SP + 20); // lw $s1, 0x14($sp)
			// lw $s0,0x10($sp)
			c.S0 = a.ReadU32(c.SP + 16); // lw $s0, 0x10($sp)
			// addiu $sp,$sp,0x20
			c.SP = unchecked((uint)((int)c.SP + 32)); // addiu $sp, $sp, 0x20
			// jr $ra
			return; // jr $ra
		}
	}
}
