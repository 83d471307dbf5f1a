using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_bo1 {
		/// <summary>
		/// Updates the entity passed in A0. Uses x/y at +0x02/+0x06, angle at +0x82, counter at
		/// +0x80, 14 coordinate pairs at +0x84..+0xBB, an index at +0x64 and the first record's
		/// address at +0x7C.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801A4AF4(CpuContext c, IMemory m) {
			// Throws InvalidCastException unless m is a PSMemory.
			PSMemory a = (PSMemory)m;

			// If bit 0 of the word at 0x80180CE4 is set, the entity is destroyed at once, whatever
			// its step.
			c.V0 = (uint)0x80180000; // LUI V0.RD32, 0x8018
			c.V0 = a.ReadU32(c.V0+0xCE4); // LW V0.RD64, 0x0CE4(V0)
			// 0x40-byte frame for ten saved registers at +0x18..+0x3C; L4 restores them all and
			// pops it.
			c.SP = c.SP - 0x40; // ADDIU SP.RD32, SP.RS32, 0xFFC0
			a.WriteU32(c.SP+0x30, c.S6); // SD S6.RD64, 0x0030(SP)
			c.S6 = c.A0; // ADDU S6.RD32, A0.RS32, ZERO.RS32
			a.WriteU32(c.SP+0x3C, c.RA); // SD RA.RD64, 0x003C(SP)
			a.WriteU32(c.SP+0x38, c.FP); // SD FP.RD64, 0x0038(SP)
			a.WriteU32(c.SP+0x34, c.S7); // SD S7.RD64, 0x0034(SP)
			a.WriteU32(c.SP+0x2C, c.S5); // SD S5.RD64, 0x002C(SP)
			a.WriteU32(c.SP+0x28, c.S4); // SD S4.RD64, 0x0028(SP)
			a.WriteU32(c.SP+0x24, c.S3); // SD S3.RD64, 0x0024(SP)
			a.WriteU32(c.SP+0x20, c.S2); // SD S2.RD64, 0x0020(SP)
			a.WriteU32(c.SP+0x1C, c.S1); // SD S1.RD64, 0x001C(SP)
			c.V0 = c.V0 & 1; // ANDI V0.RD32, V0.RS32, 0x0001
			// S0 is stored on both paths so the restore at L4 finds every saved slot filled,
			// including on the early destroy.
			if (c.V0 == 0) {
				a.WriteU32(c.SP+0x18, c.S0); // SD S0.RD64, 0x0018(SP)
			} else {
				a.WriteU32(c.SP+0x18, c.S0); // SD S0.RD64, 0x0018(SP)
				// A0 still holds the entity here, since nothing has overwritten it since entry.
				c.RA = 0x801A4B3C; // JAL DestroyEntity_bo1
				DestroyEntity_bo1(c, m);
				goto L4;
			}
			// Step at +0x2C: 0 runs set-up and then falls into step 1 in the same call. Step 1
			// updates the heading, and step 2 checks bounds. Any other value only updates the
			// trail.
			c.V1 = a.ReadU16(c.S6+0x2C); // LHU V1.RD64, 0x002C(S6)
			c.V0 = 1; // ORI V0.RD64, ZERO.RS64, 0x0001
			if (c.V1 == c.V0) {
				c.V0 = (c.V1 < 2) ? 1u : 0u; // SLTI V0.RD32, V1.RS32, 0x0002
			} else {
				c.V0 = (c.V1 < 2) ? 1u : 0u; // SLTI V0.RD32, V1.RS32, 0x0002
				if (c.V0 != 0) {
					if (c.V1 == 0) {
						c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
						goto L0;
					}
					c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
					goto L3;
				}
				c.V0 = 2; // ORI V0.RD64, ZERO.RS64, 0x0002
				if (c.V1 == c.V0) {
					c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
					goto L1;
				}
				c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
				goto L3;
			L0:
				c.A0 = (uint)0x80180000; // LUI A0.RD32, 0x8018
				c.A0 = c.A0 + 0xB28; // ADDIU A0.RD32, A0.RS32, 0x0B28
				c.S0 = 0x38; // ORI S0.RD64, ZERO.RS64, 0x0038
				c.RA = 0x801A4B90; // JAL BO1_InitializeEntity
				BO1_InitializeEntity(c, m);
				c.A0 = 4; // ORI A0.RD64, ZERO.RS64, 0x0004
				c.V0 = 4; // ORI V0.RD64, ZERO.RS64, 0x0004
				a.WriteU8(c.S6+0x47, (byte)c.V0); // SB V0.RD32, 0x0047(S6)
				a.WriteU8(c.S6+0x46, (byte)c.V0); // SB V0.RD32, 0x0046(S6)
				a.WriteU16(c.S6+0x24, (ushort)c.S0); // SH S0.RD32, 0x0024(S6)
				c.V0 = (uint)0x80040000; // LUI V0.RD32, 0x8004
				c.V0 = a.ReadU32(c.V0 - 0x3848); // LW V0.RD64, -0x3848(V0)
				c.A1 = 0xD; // ORI A1.RD64, ZERO.RS64, 0x000D
				c.RA = 0x801A4BB8; // JALR V0
				Dispatcher.Call(c, m, c.V0);

				// Sign-extends the low 16 bits, so 0xFFFF becomes -1. That value destroys the
				// entity before any record is touched.
				c.V0 = (c.V0 << 16); // SLL V0.RD32, V0.RS32, 16
				c.A0 = (uint)((int)c.V0 >> 16); // SRA A0.RD32, V0.RS32, 16
				c.V0 = uint.MaxValue; // ADDIU V0.RD32, ZERO.RS32, 0xFFFF
				if (c.A0 == c.V0) {
					c.V0 = (c.A0 << 1);
					goto L2;
				}
				// Builds index * 52 with shifts and adds, ((3i)*4 + i)*4. Index 2 gives 104, the
				// offset of that 0x34-byte record from 0x80086FEC.
				c.V0 = (c.A0 << 1);
				c.V0 = c.V0 + c.A0;
				c.V0 = (c.V0 << 2);
				c.V0 = c.V0 + c.A0;
				c.V0 = (c.V0 << 2); // SLL V0.RD32, V0.RS32, 2
				c.V1 = 0x80080000; // LUI V1.RD32, 0x8008
				c.V1 = c.V1 + 0x6FEC; // ADDIU V1.RD32, V1.RS32, 0x6FEC
				c.S1 = c.V0 + c.V1; // ADDU S1.RD32, V0.RS32, V1.RS32
				c.FP = 0; // ADDU FP.RD32, ZERO.RS32, ZERO.RS32
				c.T5 = 0x14; // ORI T5.RD64, ZERO.RS64, 0x0014
				c.T4 = 0x200; // ORI T4.RD64, ZERO.RS64, 0x0200
				c.T3 = 0x40; // ORI T3.RD64, ZERO.RS64, 0x0040
				c.T2 = 0x50; // ORI T2.RD64, ZERO.RS64, 0x0050
				c.T1 = 0x58; // ORI T1.RD64, ZERO.RS64, 0x0058
				c.T0 = 0x38; // ORI T0.RD64, ZERO.RS64, 0x0038
				c.A2 = 0xFFFFFFC0; // ADDIU A2.RD32, ZERO.RS32, 0xFFC0
				c.V0 = a.ReadU32(c.S6 + 0x34); // LW V0.RD64, 0x0034(S6)
				c.V1 = 0x800000; // LUI V1.RD32, 0x0080
				// Every later pass walks the record chain from the address kept at +0x7C.
				a.WriteU32(c.S6+0x64, c.A0); // SW A0.RD32, 0x0064(S6)
				a.WriteU32(c.S6+0x7C, c.S1); // SW S1.RD32, 0x007C(S6)
				// Sets bit 0x800000 at +0x34 and keeps the other bits.
				c.V0 = c.V0 | c.V1; // OR V0.RD32, V0.RS32, V1.RS32
				a.WriteU32(c.S6+0x34, c.V0); // SW V0.RD32, 0x0034(S6)
				c.V0 = 0x14; // ORI V0.RD64, ZERO.RS64, 0x0014
				a.WriteU16(c.S1+0x1A, (ushort)c.V0); // SH V0.RD32, 0x001A(S1)
				c.V0 = 0x200; // ORI V0.RD64, ZERO.RS64, 0x0200
				a.WriteU16(c.S1+0x0E, (ushort)c.V0); // SH V0.RD32, 0x000E(S1)
				c.V0 = 0x38; // ORI V0.RD64, ZERO.RS64, 0x0038
				c.V1 = 0x40; // ORI V1.RD64, ZERO.RS64, 0x0040
				a.WriteU8(c.S1+0x24, (byte)c.V0); // SB V0.RD32, 0x0024(S1)
				a.WriteU8(c.S1+0x0C, (byte)c.V0); // SB V0.RD32, 0x000C(S1)
				c.V0 = 0x28; // ORI V0.RD64, ZERO.RS64, 0x0028
				a.WriteU8(c.S1+0x19, (byte)c.V0); // SB V0.RD32, 0x0019(S1)
				a.WriteU8(c.S1+0x0D, (byte)c.V0); // SB V0.RD32, 0x000D(S1)
				c.V0 = 0xE0; // ORI V0.RD64, ZERO.RS64, 0x00E0
				a.WriteU8(c.S1+0x30, (byte)c.V1); // SB V1.RD32, 0x0030(S1)
				a.WriteU8(c.S1+0x18, (byte)c.V1); // SB V1.RD32, 0x0018(S1)
				a.WriteU8(c.S1+0x31, (byte)c.V1); // SB V1.RD32, 0x0031(S1)
				a.WriteU8(c.S1+0x25, (byte)c.V1); // SB V1.RD32, 0x0025(S1)
				a.WriteU8(c.S1+0x06, (byte)c.V0); // SB V0.RD32, 0x0006(S1)
				a.WriteU8(c.S1+0x05, (byte)c.V0); // SB V0.RD32, 0x0005(S1)
				a.WriteU8(c.S1+0x04, (byte)c.V0); // SB V0.RD32, 0x0004(S1)
				// These loads must follow the byte stores. The word at +4, with three fresh low
				// bytes plus whatever +7 holds, is copied to +0x10, +0x1C and +0x28.
				c.V1 = a.ReadU32(c.S1+0x04); // LW V1.RD64, 0x0004(S1)
				c.A0 = a.ReadU32(c.S1+0x04); // LW A0.RD64, 0x0004(S1)
				c.A1 = a.ReadU32(c.S1+0x04); // LW A1.RD64, 0x0004(S1)
				c.V0 = 0x37; // ORI V0.RD64, ZERO.RS64, 0x0037
				a.WriteU16(c.S1+0x26, (ushort)c.S0); // SH S0.RD32, 0x0026(S1)
				a.WriteU16(c.S1+0x32, (ushort)c.V0); // SH V0.RD32, 0x0032(S1)
				a.WriteU32(c.S1+0x10, c.V1); // SW V1.RD32, 0x0010(S1)
				a.WriteU32(c.S1+0x1C, c.A0); // SW A0.RD32, 0x001C(S1)
				a.WriteU32(c.S1+0x28, c.A1); // SW A1.RD32, 0x0028(S1)
				// A2 starts at -0x40 and drops by 0x10 per record, so the bytes at +4..+6 run
				// 0xC0, 0xB0 ... 0x20 over the 11 records.
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = c.A2; // ADDU V0.RD32, A2.RS32, ZERO.RS32
					c.FP = c.FP + 1; // ADDIU FP.RD32, FP.RS32, 0x0001
					a.WriteU8(c.S1+0x06, (byte)c.V0); // SB V0.RD32, 0x0006(S1)
					a.WriteU8(c.S1+0x05, (byte)c.V0); // SB V0.RD32, 0x0005(S1)
					a.WriteU8(c.S1+0x04, (byte)c.V0); // SB V0.RD32, 0x0004(S1)
					c.V0 = a.ReadU32(c.S1+0x04); // LW V0.RD64, 0x0004(S1)
					c.V1 = a.ReadU32(c.S1+0x04); // LW V1.RD64, 0x0004(S1)
					c.A0 = a.ReadU32(c.S1+0x04); // LW A0.RD64, 0x0004(S1)
					c.A3 = 0x37; // ORI A3.RD64, ZERO.RS64, 0x0037
					a.WriteU16(c.S1+0x1A, (ushort)c.T5); // SH T5.RD32, 0x001A(S1)
					a.WriteU16(c.S1+0x0E, (ushort)c.T4); // SH T4.RD32, 0x000E(S1)
					a.WriteU8(c.S1+0x24, (byte)c.T0); // SB T0.RD32, 0x0024(S1)
					a.WriteU8(c.S1+0x0C, (byte)c.T0); // SB T0.RD32, 0x000C(S1)
					a.WriteU8(c.S1+0x30, (byte)c.T3); // SB T3.RD32, 0x0030(S1)
					a.WriteU8(c.S1+0x18, (byte)c.T3); // SB T3.RD32, 0x0018(S1)
					a.WriteU8(c.S1+0x19, (byte)c.T2); // SB T2.RD32, 0x0019(S1)
					a.WriteU8(c.S1+0x0D, (byte)c.T2); // SB T2.RD32, 0x000D(S1)
					a.WriteU8(c.S1+0x31, (byte)c.T1); // SB T1.RD32, 0x0031(S1)
					a.WriteU8(c.S1+0x25, (byte)c.T1); // SB T1.RD32, 0x0025(S1)
					a.WriteU16(c.S1+0x26, (ushort)c.T0); // SH T0.RD32, 0x0026(S1)
					a.WriteU16(c.S1+0x32, (ushort)c.A3); // SH A3.RD32, 0x0032(S1)
					a.WriteU32(c.S1+0x10, c.V0); // SW V0.RD32, 0x0010(S1)
					// The flag is taken before S1 moves on, so the loop writes 11 records and
					// leaves S1 on the 12th, which gets its own values below. The chain starting
					// at +0x7C must hold at least 12 records linked through +0.
					c.V0 = (uint)((int)c.FP < 11 ? 1 : 0); // SLTI V0.RD32, FP.RS32, 0x000B
					a.WriteU32(c.S1+0x1C, c.V1); // SW V1.RD32, 0x001C(S1)
					a.WriteU32(c.S1+0x28, c.A0); // SW A0.RD32, 0x0028(S1)
					c.S1 = a.ReadU32(c.S1+0x00); // LW S1.RD64, 0x0000(S1)
					if (c.V0 == 0) {
						break;
					}
					c.A2 = c.A2 - 0x10; // ADDIU A2.RD32, A2.RS32, 0xFFF0
				}
				c.A2 = c.A2 - 0x10; // ADDIU A2.RD32, A2.RS32, 0xFFF0
				c.S5 = c.S6 + 0x84; // ADDIU S5.RD32, S6.RS32, 0x0084
				c.FP = 0; // ADDU FP.RD32, ZERO.RS32, ZERO.RS32
				// The 12th record gets zero at +4..+6 and 0x40/0x28 where the loop used 0x50/0x58;
				// A3 still holds 0x37 from the loop.
				a.WriteU8(c.S1+0x06, (byte)0); // SB ZERO.RD32, 0x0006(S1)
				a.WriteU8(c.S1+0x05, (byte)0); // SB ZERO.RD32, 0x0005(S1)
				a.WriteU8(c.S1+0x04, (byte)0); // SB ZERO.RD32, 0x0004(S1)
				c.V1 = a.ReadU32(c.S1+0x04); // LW V1.RD64, 0x0004(S1)
				c.A0 = a.ReadU32(c.S1+0x04); // LW A0.RD64, 0x0004(S1)
				c.A1 = a.ReadU32(c.S1+0x04); // LW A1.RD64, 0x0004(S1)
				c.V0 = 0x14; // ORI V0.RD64, ZERO.RS64, 0x0014
				a.WriteU16(c.S1+0x1A, (ushort)c.V0); // SH V0.RD32, 0x001A(S1)
				c.V0 = 0x200; // ORI V0.RD64, ZERO.RS64, 0x0200
				a.WriteU16(c.S1+0x0E, (ushort)c.V0); // SH V0.RD32, 0x000E(S1)
				c.V0 = 0x38; // ORI V0.RD64, ZERO.RS64, 0x0038
				a.WriteU8(c.S1+0x24, (byte)c.V0); // SB V0.RD32, 0x0024(S1)
				a.WriteU8(c.S1+0x0C, (byte)c.V0); // SB V0.RD32, 0x000C(S1)
				c.V0 = 0x40; // ORI V0.RD64, ZERO.RS64, 0x0040
				a.WriteU8(c.S1+0x30, (byte)c.V0); // SB V0.RD32, 0x0030(S1)
				a.WriteU8(c.S1+0x18, (byte)c.V0); // SB V0.RD32, 0x0018(S1)
				a.WriteU8(c.S1+0x19, (byte)c.V0); // SB V0.RD32, 0x0019(S1)
				a.WriteU8(c.S1+0x0D, (byte)c.V0); // SB V0.RD32, 0x000D(S1)
				c.V0 = 0x28; // ORI V0.RD64, ZERO.RS64, 0x0028
				a.WriteU8(c.S1+0x31, (byte)c.V0); // SB V0.RD32, 0x0031(S1)
				a.WriteU8(c.S1+0x25, (byte)c.V0); // SB V0.RD32, 0x0025(S1)
				c.V0 = 0x38; // ORI V0.RD64, ZERO.RS64, 0x0038
				a.WriteU16(c.S1+0x26, (ushort)c.V0); // SH V0.RD32, 0x0026(S1)
				a.WriteU16(c.S1+0x32, (ushort)c.A3); // SH A3.RD32, 0x0032(S1)
				a.WriteU32(c.S1+0x10, c.V1); // SW V1.RD32, 0x0010(S1)
				a.WriteU32(c.S1+0x1C, c.A0); // SW A0.RD32, 0x001C(S1)
				a.WriteU32(c.S1+0x28, c.A1); // SW A1.RD32, 0x0028(S1)
				// All 14 pairs at +0x84..+0xB8 start on the current position, so the trail begins
				// collapsed onto the entity.
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = a.ReadU16(c.S6 + 0x02); // LHU V0.RD64, 0x0002(S6)
					a.WriteU16(c.S5 + 0x00, (ushort)c.V0); // SH V0.RD32, 0x0000(S5)
					c.V0 = a.ReadU16(c.S6 + 0x06); // LHU V0.RD64, 0x0006(S6)
					c.FP = c.FP + 1; // ADDIU FP.RD32, FP.RS32, 0x0001
					a.WriteU16(c.S5 + 0x02, (ushort)c.V0); // SH V0.RD32, 0x0002(S5)
					c.V0 = (uint)((int)c.FP < 14 ? 1 : 0); // SLTI V0.RD32, FP.RS32, 0x000E
					if (c.V0 == 0) {
						break;
					}
					c.S5 = c.S5 + 4; // ADDIU S5.RD32, S5.RS32, 0x0004
				}
				c.S5 = c.S5 + 4; // ADDIU S5.RD32, S5.RS32, 0x0004
				// The angle at +0x1E seeds the heading: its cosine and sine, each times 128, go to
				// +0x08 and +0x0C.
				c.S0 = (uint)(short)a.ReadU16(c.S6 + 0x1E); // LH S0.RD64, 0x001E(S6)
				c.S1 = c.S0; // ADDU S1.RD32, S0.RS32, ZERO.RS32
				c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
				c.RA = 0x801A4DAC; // JAL rcos
				SoTN_main.rcos(c, m);
				// A0 is reloaded from S0 because argument registers are not kept across a call.
				c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
				c.V0 = (c.V0 << 7); // SLL V0.RD32, V0.RS32, 7
				a.WriteU32(c.S6 + 0x08, c.V0); // SW V0.RD32, 0x0008(S6)
				c.RA = 0x801A4DBC; // JAL rsin
				SoTN_main.rsin(c, m);
				c.V0 = (c.V0 << 7); // SLL V0.RD32, V0.RS32, 7
				a.WriteU32(c.S6 + 0x0C, c.V0); // SW V0.RD32, 0x000C(S6)
				c.V0 = 0xC; // ORI V0.RD64, ZERO.RS64, 0x000C
				a.WriteU16(c.S6 + 0x82, (ushort)c.S1); // SH S1.RD32, 0x0082(S6)
				a.WriteU16(c.S6 + 0x80, (ushort)c.V0); // SH V0.RD32, 0x0080(S6)
			}
			c.RA = 0x801A4DD8; // JAL 0x801A8D6C
			Dispatcher.Call(c, m, 0x801A8D6C);
			c.A1 = 0x80070000; // LUI A1.RD32, 0x8007
			c.A1 = c.A1 + 0x33D8; // ADDIU A1.RD32, A1.RS32, 0x33D8
			c.A0 = c.S6; // ADDU A0.RD32, S6.RS32, ZERO.RS32
			c.RA = 0x801A4DE8; // JAL BO1_GetAngleBetweenEntities
			// A0 is the entity and A1 the address 0x800733D8. The result is sign-extended and
			// passed to BO1_GetNormalizedAngle with the current angle and 0x80.
			BO1_GetAngleBetweenEntities(c, m);
			c.A0 = 0x80; // ORI A0.RD64, ZERO.RS64, 0x0080
			c.V0 = (c.V0 << 16); // SLL V0.RD32, V0.RS32, 16
			c.A1 = (uint)(short)a.ReadU16(c.S6 + 0x82); // LH A1.RD64, 0x0082(S6)
			c.A2 = (uint)((int)c.V0 >> 16); // SRA A2.RD32, V0.RS32, 16
			c.RA = 0x801A4DFC; // JAL BO1_GetNormalizedAngle
			BO1_GetNormalizedAngle(c, m);
			// S1 keeps the unextended result, and its halfword store at +0x82 has the same bits as
			// the sign-extended S0.
			c.S0 = c.V0; // ADDU S0.RD32, V0.RS32, ZERO.RS32
			c.S1 = c.S0; // ADDU S1.RD32, S0.RS32, ZERO.RS32
			c.S0 = c.S0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16); // SRA S0.RD32, S0.RS32, 16
			c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
			c.RA = 0x801A4E14; // JAL rcos
			SoTN_main.rcos(c, m);
			c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
			c.V0 = c.V0 << 7;
			a.WriteU32(c.S6 + 0x08, c.V0); // SW V0.RD32, 0x0008(S6)
			c.RA = 0x801A4E24; // JAL rsin
			SoTN_main.rsin(c, m);
			c.V1 = a.ReadU16(c.S6 + 0x80); // LHU V1.RD64, 0x0080(S6)
			c.V0 = c.V0 << 7; // SLL V0.RD32, V0.RS32, 7
			a.WriteU32(c.S6 + 0x0C, c.V0); // SW V0.RD32, 0x000C(S6)
			a.WriteU16(c.S6 + 0x82, (ushort)c.S1); // SH S1.RD32, 0x0082(S6)
			c.V1 = c.V1 - 1; // ADDIU V1.RD32, V1.RS32, 0xFFFF
			a.WriteU16(c.S6 + 0x80, (ushort)c.V1); // SH V1.RD32, 0x0080(S6)
			// Only the low 16 bits count. The counter, set to 12 at set-up, reaches zero on the
			// 12th pass, counting the pass made in the set-up call. A counter already at 0 wraps
			// to 0xFFFF and does not end the step.
			c.V1 = (c.V1 << 16); // SLL V1.RD32, V1.RS32, 16
			if (c.V1 != 0) {
				c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
				goto L3;
			}
			c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
			// When the counter runs out, +0x24 becomes 0x50 and the step advances, and the trail
			// is still updated this pass.
			c.V0 = a.ReadU16(c.S6 + 0x2C); // LHU V0.RD64, 0x002C(S6)
			c.V1 = 0x50; // ORI V1.RD64, ZERO.RS64, 0x0050
			a.WriteU16(c.S6 + 0x24, (ushort)c.V1); // SH V1.RD32, 0x0024(S6)
			c.V0 = c.V0 + 1; // ADDIU V0.RD32, V0.RS32, 0x0001
			a.WriteU16(c.S6 + 0x2C, (ushort)c.V0); // SH V0.RD32, 0x002C(S6)
			goto L3;
		L1:
			c.RA = 0x801A4E68; // JAL 0x801A8D6C
			Dispatcher.Call(c, m, 0x801A8D6C);
			c.A1 = (uint)(short)a.ReadU16(c.S6 + 0x02); // LH A1.RD64, 0x0002(S6)
			c.V1 = 0x80070000; // LUI V1.RD32, 0x8007
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x308E); // LH V1.RD64, 0x308E(V1)
			c.A0 = (uint)(short)a.ReadU16(c.S6 + 0x06); // LH A0.RD64, 0x0006(S6)
			c.V0 = 0x80070000; // LUI V0.RD32, 0x8007
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x3092); // LH V0.RD64, 0x3092(V0)
			c.S2 = c.A1 + c.V1; // ADDU S2.RD32, A1.RS32, V1.RS32
			c.V1 = c.A0 + c.V0; // ADDU V1.RD32, A0.RS32, V0.RS32
			c.V0 = (uint)((int)c.S2 < -64 ? 1 : 0); // SLTI V0.RD32, S2.RS32, 0xFFC0
			// The entity is destroyed once x plus the halfword at 0x8007308E leaves -64..576, or y
			// plus the halfword at 0x80073092 leaves -64..512. x = 600 or y = -65 ends it; x = 576
			// with y = 512 keeps it.
			if (c.V0 != 0) {
				c.V0 = (uint)((int)c.V1 < -64 ? 1 : 0); // SLTI V0.RD32, V1.RS32, 0xFFC0
			} else {
				c.V0 = (uint)((int)c.V1 < -64 ? 1 : 0); // SLTI V0.RD32, V1.RS32, 0xFFC0
				if (c.V0 != 0) {
					c.V0 = (uint)((int)c.S2 < 577 ? 1 : 0); // SLTI V0.RD32, S2.RS32, 0x0241
				} else {
					c.V0 = (uint)((int)c.S2 < 577 ? 1 : 0); // SLTI V0.RD32, S2.RS32, 0x0241
					if (c.V0 == 0) {
						c.V0 = (uint)((int)c.V1 < 513 ? 1 : 0); // SLTI V0.RD32, V1.RS32, 0x0201
					} else {
						c.V0 = (uint)((int)c.V1 < 513 ? 1 : 0); // SLTI V0.RD32, V1.RS32, 0x0201
						if (c.V0 != 0) {
							c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
							goto L3;
						}
						c.S5 = c.S6 + 0xB8; // ADDIU S5.RD32, S6.RS32, 0x00B8
					}
				}
			}
		L2:
			c.A0 = c.S6; // ADDU A0.RD32, S6.RS32, ZERO.RS32
			c.RA = 0x801A4EB4; // JAL DestroyEntity_bo1
			DestroyEntity_bo1(c, m);
			goto L4;
		L3:
			c.FP = 0; // ADDU FP.RD32, ZERO.RS32, ZERO.RS32
			c.A2 = 0x80090000; // LUI A2.RD32, 0x8009
			c.A2 = c.A2 + 0x7908; // ADDIU A2.RD32, A2.RS32, 0x7908
			c.A1 = 0x80090000; // LUI A1.RD32, 0x8009
			c.A1 = c.A1 + 0x790C; // ADDIU A1.RD32, A1.RS32, 0x790C
			c.A0 = (uint)c.S6 + 0xBA; // ADDIU A0.RD32, S6.RS32, 0x00BA
			// Runs from the tail backwards so each pair reads its neighbour before that neighbour
			// is overwritten. The 13 passes move the pairs at +0x84..+0xB4 into +0x88..+0xB8, each
			// less the halfwords at 0x80097908 and 0x8009790C. Going forwards would spread
			// already-updated values down the whole trail.
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = a.ReadU16(c.A0 - 6); // LHU V0.RD64, 0xFFFA(A0)
				c.V1 = a.ReadU16(c.A2 + 0x0000); // LHU V1.RD64, 0x0000(A2)
				c.FP = c.FP + 1; // ADDIU FP.RD32, FP.RS32, 0x0001
				c.V0 = c.V0 - c.V1; // SUBU V0.RD32, V0.RS32, V1.RS32
				a.WriteU16(c.S5 + 0x00, (ushort)c.V0); // SH V0.RD32, 0x0000(S5)
				c.V0 = a.ReadU16(c.A0 - 4); // LHU V0.RD64, 0xFFFC(A0)
				c.V1 = a.ReadU16(c.A1 + 0x0000); // LHU V1.RD64, 0x0000(A1)
				c.S5 = c.S5 - 4; // ADDIU S5.RD32, S5.RS32, 0xFFFC
				c.V0 = c.V0 - c.V1; // SUBU V0.RD32, V0.RS32, V1.RS32
				a.WriteU16(c.A0 + 0x0000, (ushort)c.V0); // SH V0.RD32, 0x0000(A0)
				c.V0 = (uint)((int)c.FP < 13 ? 1 : 0); // SLTI V0.RD32, FP.RS32, 0x000D
				if (c.V0 == 0) {
					break;
				}
				c.A0 = c.A0 - 4; // ADDIU A0.RD32, A0.RS32, 0xFFFC
			}
			c.A0 = c.A0 - 4; // ADDIU A0.RD32, A0.RS32, 0xFFFC
			c.S5 = c.S6 + 0x88; // ADDIU S5.RD32, S6.RS32, 0x0088
			c.FP = 0; // ADDU FP.RD32, ZERO.RS32, ZERO.RS32
			c.A2 = a.ReadU16(c.S6 + 0x06); // LHU A2.RD64, 0x0006(S6)
			// Pair halfwords are read signed so differences and midpoints work below zero.
			c.S1 = a.ReadU32(c.S6+0x7C); // LW S1.RD64, 0x007C(S6)
			c.V1 = a.ReadU16(c.S6 + 0x02); // LHU V1.RD64, 0x0002(S6)
			c.A0 = (uint)(short)a.ReadU16(c.S6 + 0x8A); // LH A0.RD64, 0x008A(S6)
			c.A1 = (uint)(short)a.ReadU16(c.S6 + 0x88); // LH A1.RD64, 0x0088(S6)
			c.V0 = (uint)((int)c.A2 << 16); // SLL V0.RD32, A2.RS32, 16
			c.S4 = (uint)((int)c.V0 >> 16); // SRA S4.RD32, V0.RS32, 16
			// The head pair at +0x84/+0x86 is refreshed from the entity's own position only after
			// the shift above has copied its old value into +0x88.
			a.WriteU16(c.S6 + 0x84, (ushort)c.V1); // SH V1.RD32, 0x0084(S6)
			c.S3 = (uint)(short)a.ReadU16(c.S6 + 0x84); // LH S3.RD64, 0x0084(S6)
			c.A0 = c.A0 - c.S4; // SUBU A0.RD32, A0.RS32, S4.RS32
			a.WriteU16(c.S6 + 0x86, (ushort)c.A2); // SH A2.RD32, 0x0086(S6)
			c.A1 = c.A1 - c.S3; // SUBU A1.RD32, A1.RS32, S3.RS32
			c.RA = 0x801A4F44; // JAL ratan2
			SoTN_main.ratan2(c, m);
			// A0 holds the y difference and A1 the x difference. The result minus 0x400 is wrapped
			// to a signed 16-bit angle before rcos and rsin.
			c.S0 = c.V0 - 0x400; // ADDIU S0.RD32, V0.RS32, 0xFC00
			c.S0 = (c.S0 << 16);
			c.S0 = (uint)((int)c.S0 >> 16); // SRA S0.RD32, S0.RS32, 16
			c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
			c.RA = 0x801A4F58; // JAL rcos
			SoTN_main.rcos(c, m);
			// Shift left 1, then right 12: a return of 4096 gives an offset of 2 either side of
			// the head point. The loop below shifts by 2 instead, giving 4.
			c.V0 = (c.V0 << 1);
			c.S2 = (uint)((int)c.V0 >> 12); // SRA S2.RD32, V0.RS32, 12
			c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
			c.RA = 0x801A4F68; // JAL rsin
			SoTN_main.rsin(c, m);
			c.V0 = (c.V0 << 1);
			c.V1 = (uint)((int)c.V0 >> 12); // SRA V1.RD32, V0.RS32, 12
			c.V0 = c.S3 + c.S2; // ADDU V0.RD32, S3.RS32, S2.RS32
			a.WriteU16(c.S1 + 0x08, (ushort)c.V0); // SH V0.RD32, 0x0008(S1)
			c.V0 = c.S4 + c.V1; // ADDU V0.RD32, S4.RS32, V1.RS32
			a.WriteU16(c.S1 + 0x0A, (ushort)c.V0); // SH V0.RD32, 0x000A(S1)
			c.V0 = c.S3 - c.S2; // SUBU V0.RD32, S3.RS32, S2.RS32
			a.WriteU16(c.S1 + 0x14, (ushort)c.V0); // SH V0.RD32, 0x0014(S1)
			c.V0 = c.S4 - c.V1; // SUBU V0.RD32, S4.RS32, V1.RS32
			a.WriteU16(c.S1 + 0x16, (ushort)c.V0); // SH V0.RD32, 0x0016(S1)
			c.V0 = a.ReadU16(c.S6 + 0x24); // LHU V0.RD64, 0x0024(S6)
			c.S7 = c.S6+0x8A; // ADDIU S7.RD32, S6.RS32, 0x008A
			a.WriteU16(c.S1 + 0x26, (ushort)c.V0); // SH V0.RD32, 0x0026(S1)
			while (true) {
				Interrupts.Poll(c, m);
				c.A0 = (uint)(short)a.ReadU16(c.S7+0x00); // LH A0.RD64, 0x0000(S7)
				c.A1 = (uint)(short)a.ReadU16(c.S5+0x00); // LH A1.RD64, 0x0000(S5)
				c.A0 = c.A0 - c.S4; // SUBU A0.RD32, A0.RS32, S4.RS32
				c.A1 = c.A1 - c.S3; // SUBU A1.RD32, A1.RS32, S3.RS32
				c.RA = 0x801A4FB0; // JAL ratan2
				SoTN_main.ratan2(c, m);
				c.S0 = c.V0 - 0x400; // ADDIU S0.RD32, V0.RS32, 0xFC00
				c.S0 = c.S0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16); // SRA S0.RD32, S0.RS32, 16
				// A1 is not assumed to survive ratan2, so the x is read again.
				c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x00); // LH V1.RD64, 0x0000(S5)
				c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
				c.V1 = c.V1 + c.S3; // ADDU V1.RD32, V1.RS32, S3.RS32
				// Adding the sign bit before the arithmetic shift halves toward zero: -3 gives (-3
				// + 1) >> 1 = -1, where a bare shift would give -2.
				c.V0 = c.V1 >> 31; // SRL V0.RD32, V1.RS32, 31
				c.V1 = c.V1 + c.V0; // ADDU V1.RD32, V1.RS32, V0.RS32
				c.V0 = (uint)(short)a.ReadU16(c.S7 + 0x00); // LH V0.RD64, 0x0000(S7)
				c.S3 = (uint)((int)c.V1 >> 1); // SRA S3.RD32, V1.RS32, 1
				c.V0 = c.V0 + c.S4; // ADDU V0.RD32, V0.RS32, S4.RS32
				c.V1 = c.V0 >> 31; // SRL V1.RD32, V0.RS32, 31
				c.V0 = c.V0 + c.V1; // ADDU V0.RD32, V0.RS32, V1.RS32
				c.S4 = (uint)((int)c.V0 >> 1); // SRA S4.RD32, V0.RS32, 1
				c.RA = 0x801A4FEC; // JAL rcos
				SoTN_main.rcos(c, m);
				c.V0 = c.V0 << 2;
				c.S2 = (uint)((int)c.V0 >> 12); // SRA S2.RD32, V0.RS32, 12
				c.A0 = c.S0; // ADDU A0.RD32, S0.RS32, ZERO.RS32
				c.RA = 0x801A4FFC; // JAL rsin
				SoTN_main.rsin(c, m);
				c.V0 = c.V0 << 2;
				c.V1 = (uint)((int)c.V0 >> 12); // SRA V1.RD32, V0.RS32, 12
				// The same two vertices go to this record's +0x20..+0x2E and, after S1 moves on,
				// to the next record's +0x08..+0x16. Neighbouring segments therefore share an edge
				// placed at the midpoint between two pairs.
				c.A2 = c.S3 + c.S2; // ADDU A2.RD32, S3.RS32, S2.RS32
				c.A1 = c.S4 + c.V1; // ADDU A1.RD32, S4.RS32, V1.RS32
				c.A0 = c.S3 - c.S2; // SUBU A0.RD32, S3.RS32, S2.RS32
				c.V1 = c.S4 - c.V1; // SUBU V1.RD32, S4.RS32, V1.RS32
				a.WriteU16(c.S1 + 0x20, (ushort)c.A2); // SH A2.RD32, 0x0020(S1)
				a.WriteU16(c.S1 + 0x22, (ushort)c.A1); // SH A1.RD32, 0x0022(S1)
				a.WriteU16(c.S1 + 0x2C, (ushort)c.A0); // SH A0.RD32, 0x002C(S1)
				a.WriteU16(c.S1 + 0x2E, (ushort)c.V1); // SH V1.RD32, 0x002E(S1)
				c.V0 = a.ReadU16(c.S6 + 0x24); // LHU V0.RD64, 0x0024(S6)
				c.FP = c.FP + 1; // ADDIU FP.RD32, FP.RS32, 0x0001
				a.WriteU16(c.S1 + 0x26, (ushort)c.V0); // SH V0.RD32, 0x0026(S1)
				c.S1 = a.ReadU32(c.S1 + 0x00); // LW S1.RD64, 0x0000(S1)
				c.V0 = (uint)((int)c.FP < 11 ? 1 : 0); // SLTI V0.RD32, FP.RS32, 0x000B
				a.WriteU16(c.S1 + 0x08, (ushort)c.A2); // SH A2.RD32, 0x0008(S1)
				a.WriteU16(c.S1 + 0x0A, (ushort)c.A1); // SH A1.RD32, 0x000A(S1)
				a.WriteU16(c.S1 + 0x14, (ushort)c.A0); // SH A0.RD32, 0x0014(S1)
				a.WriteU16(c.S1 + 0x16, (ushort)c.V1); // SH V1.RD32, 0x0016(S1)
				// S3 and S4 go back from the midpoint to the pair's own coordinates, so the next
				// ratan2 measures from point to point.
				c.S4 = (uint)(short)a.ReadU16(c.S7 + 0x00); // LH S4.RD64, 0x0000(S7)
				c.S7 = c.S7 + 4; // ADDIU S7.RD32, S7.RS32, 0x0004
				c.S3 = (uint)(short)a.ReadU16(c.S5 + 0x00); // LH S3.RD64, 0x0000(S5)
				if (c.V0 == 0) {
					break;
				}
				c.S5 = c.S5 + 4; // ADDIU S5.RD32, S5.RS32, 0x0004
			}
			// S5 now points at the pair at +0xB4. The 12th record's +0x14/+0x16 and +0x2C/+0x2E
			// all take that one point, replacing what the loop put at +0x14/+0x16.
			c.S5 = c.S5 + 4; // ADDIU S5.RD32, S5.RS32, 0x0004
			c.V0 = a.ReadU16(c.S5 + 0x00); // LHU V0.RD64, 0x0000(S5)
			a.WriteU16(c.S1 + 0x2C, (ushort)c.V0); // SH V0.RD32, 0x002C(S1)
			a.WriteU16(c.S1 + 0x14, (ushort)c.V0); // SH V0.RD32, 0x0014(S1)
			c.V0 = a.ReadU16(c.S5 + 0x02); // LHU V0.RD64, 0x0002(S5)
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0); // SH V0.RD32, 0x002E(S1)
			a.WriteU16(c.S1 + 0x16, (ushort)c.V0); // SH V0.RD32, 0x0016(S1)
			c.V0 = a.ReadU16(c.S6 + 0x24); // LHU V0.RD64, 0x0024(S6)
			a.WriteU16(c.S1 + 0x26, (ushort)c.V0); // SH V0.RD32, 0x0026(S1)
		L4:
			c.RA = a.ReadU32(c.SP+0x3C); // LD RA.RD64, 0x003C(SP)
			c.FP = a.ReadU32(c.SP+0x38); // LD FP.RD64, 0x0038(SP)
			c.S7 = a.ReadU32(c.SP+0x34); // LD S7.RD64, 0x0034(SP)
			c.S6 = a.ReadU32(c.SP+0x30); // LD S6.RD64, 0x0030(SP)
			c.S5 = a.ReadU32(c.SP+0x2C); // LD S5.RD64, 0x002C(SP)
			c.S4 = a.ReadU32(c.SP+0x28); // LD S4.RD64, 0x0028(SP)
			c.S3 = a.ReadU32(c.SP+0x24); // LD S3.RD64, 0x0024(SP)
			c.S2 = a.ReadU32(c.SP+0x20); // LD S2.RD64, 0x0020(SP)
			c.S1 = a.ReadU32(c.SP+0x1C); // LD S1.RD64, 0x001C(SP)
			c.S0 = a.ReadU32(c.SP+0x18); // LD S0.RD64, 0x0018(SP)
			c.SP = c.SP + 0x40; // ADDIU SP.RD32, SP.RS32, 0x0040
			return;
		}

		/// <summary>
		/// Makes six attempts to create a child. Both random values are drawn once and shared by
		/// all six.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801A50BC(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 0x28; // ADDIU SP.RD32, SP.RS32, 0xFFD8
			a.WriteU32(c.SP + 0x24, c.RA); // SD RA.RD64, 0x0024(SP)
			a.WriteU32(c.SP + 0x20, c.S4); // SD S4.RD64, 0x0020(SP)
			a.WriteU32(c.SP + 0x1C, c.S3); // SD S3.RD64, 0x001C(SP)
			a.WriteU32(c.SP + 0x18, c.S2); // SD S2.RD64, 0x0018(SP)
			a.WriteU32(c.SP + 0x14, c.S1); // SD S1.RD64, 0x0014(SP)
			a.WriteU32(c.SP + 0x10, c.S0); // SD S0.RD64, 0x0010(SP)
			// RANDOM
			c.RA = (uint)0x801A50DC; // JAL Random_bo1
			Random_bo1(c, m);
			// Value 0..3, stored in each child's +0x88.
			c.S4 = c.V0 & 3; // ANDI S4.RD32, V0.RS32, 0x0003
			c.RA = 0x801A50E4; // JAL Random_bo1
			Random_bo1(c, m);
			c.V0 = c.V0 & 15;
			c.V0 = c.V0 << 8;
			// (r & 15) * 256 - 0x800 runs from -0x800 (r = 0) to 0x700 (r = 15) in steps of 0x100,
			// stored at +0x84.
			c.S3 = c.V0 - 0x800; // ADDIU S3.RD32, V0.RS32, 0xF800
			c.S1 = 0; // ADDU S1.RD32, ZERO.RS32, ZERO.RS32
			c.S2 = 0x80080000;
			c.S2 = c.S2 - 0x27A8; // ADDIU S2.RD32, S2.RS32, 0xD858
			c.A0 = c.S2 + 0x00; // ADDU A0.RD32, S2.RS32, ZERO.RS32
			while (true) {
				Interrupts.Poll(c, m);
				// A0 and A1 are addresses 0x1780 apart from 0x8007D858. A0 is reset before every
				// pass because calls do not keep it.
				c.A1 = c.S2 + 0x1780;
				c.RA = 0x801A5108; // JAL BO1_AllocEntity
				BO1_AllocEntity(c, m);
				c.S0 = c.V0; // ADDU S0.RD32, V0.RS32, ZERO.RS32
				// A zero result skips this child but still uses one of the six attempts, so fewer
				// than six may appear.
				if (c.S0 == 0) {
					c.A0 = (uint)0x22;
				} else {
				c.A0 = 0x22; // ORI A0.RD64, ZERO.RS64, 0x0022
				c.A1 = (uint)0x80070000; // LUI A1.RD32, 0x8007
				c.A1 = a.ReadU32(c.A1 - 0x3C48); // LW A1.RD64, -0x3C48(A1)
				c.A2 = c.S0; // ADDU A2.RD32, S0.RS32, ZERO.RS32
				c.RA = 0x801A5124; // JAL 0x801A7C8C
				Dispatcher.Call(c, m, 0x801A7C8C);
				// +0x89 is 6 minus the attempt number, so the values run 6 down to 1, with gaps
				// where an attempt failed.
				c.V0 = 6; // ORI V0.RD64, ZERO.RS64, 0x0006
				c.V0 = c.V0 - c.S1; // SUBU V0.RD32, V0.RS32, S1.RS32
				a.WriteU8(c.S0 + 0x89, (byte)c.V0); // SB V0.RD32, 0x0089(S0)
				a.WriteU8(c.S0 + 0x88, (byte)c.S4); // SB S4.RD32, 0x0088(S0)
				c.V1 = 0x80070000; // LUI V1.RD32, 0x8007
				// The pointer at 0x8006C3B8 is loaded again after the call. Each child's +0x24 is
				// one more than the halfword at +0x24 of the entity it points to.
				c.V1 = a.ReadU32(c.V1 - 0x3C48); // LW V1.RD64, -0x3C48(V1)
				c.V0 = 0x0002; // ORI V0.RD64, ZERO.RS64, 0x0002
				a.WriteU16(c.S0 + 0x30, (ushort)c.V0); // SH V0.RD32, 0x0030(S0)
				a.WriteU16(c.S0 + 0x84, (ushort)c.S3); // SH S3.RD32, 0x0084(S0)
				c.V0 = a.ReadU16(c.V1 + 0x0024); // LHU V0.RD64, 0x0024(V1)
				c.V0 = c.V0 + 1; // ADDIU V0.RD32, V0.RS32, 0x0001
				a.WriteU16(c.S0 + 0x24, (ushort)c.V0); // SH V0.RD32, 0x0024(S0)
				}
				c.S1 = c.S1 + 1; // ADDIU S1.RD32, S1.RS32, 0x0001
				// S1 counts attempts, not successes.
				c.V0 = ((c.S1 < 6) ? 1u : 0u); // SLTI V0.RD32, S1.RS32, 0x0006
				if (c.V0 == 0) {
					break;
				}
				c.A0 = c.S2 + 0x00; // ADDU A0.RD32, S2.RS32, ZERO.RS32
			}
			c.A0 = c.S2 + 0x00; // ADDU A0.RD32, S2.RS32, ZERO.RS32
			c.RA = a.ReadU32(c.SP + 0x24); // LD RA.RD64, 0x0024(SP)
			c.S4 = a.ReadU32(c.SP + 0x20); // LD S4.RD64, 0x0020(SP)
			c.S3 = a.ReadU32(c.SP + 0x1C); // LD S3.RD64, 0x001C(SP)
			c.S2 = a.ReadU32(c.SP + 0x18); // LD S2.RD64, 0x0018(SP)
			c.S1 = a.ReadU32(c.SP + 0x14); // LD S1.RD64, 0x0014(SP)
			c.S0 = a.ReadU32(c.SP + 0x10); // LD S0.RD64, 0x0010(SP)
			c.SP = c.SP + 0x28; // ADDIU SP.RD32, SP.RS32, 0x0028
			return; //JR RA ; NOP
		}
	}
}
