/*
 * Three routines that work on an object record passed in A0 or S3, using CpuContext registers and
 * PSMemory reads and writes. func_801DB110 tests a halfword of the record against a range, writes
 * one of two sets of byte and halfword fields, then unwinds a 176-byte register frame.
 * EntityFrozenShadeCrystal runs the setup call only while the record's halfword at +44 is zero.
 * func_us_801DB1E8 sets up geometry, light and colour state from the record's fields. It then
 * walks a linked list of records and fills each one from index tables, normal tables and the
 * RotAverage4 result.
 */
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

	public static partial class SoTN_no4 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801DB110(CpuContext c, IMemory m){
			PSMemory a = (PSMemory)m;
			// S3 must hold the record pointer on entry, because S3 is only reloaded from the stack
			// further down.
			c.V0 = a.ReadU16(c.S3 + 86u);
			c.V0 = c.V0 - 10u;
			// The subtraction wraps as unsigned, so the test is true only for values 10 to 17. For
			// example, 12 gives 2, which is under 8, so the else branch runs. A value of 5 wraps
			// to a huge number, so the first branch runs.
			c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = 6;
				c.V0 = 4u;
				// Out-of-range branch: bytes +70 and +71 get 4 and 20, and halfwords +16 and +18
				// get 0 and 12.
				a.WriteU8(c.S3 + 70u, (byte)(c.V0));
				c.V0 = 20u;
				a.WriteU8(c.S3 + 71u, (byte)(c.V0));
				c.V0 = 12u;
				a.WriteU16(c.S3 + 16u, (ushort)(0u));
				a.WriteU16(c.S3 + 18u, (ushort)(c.V0));
			} else {
			c.V0 = 6u;
			// In-range branch: bytes +70 and +71 get 6 and 12, and halfwords +16 and +18 get 4 and
			// 0.
			a.WriteU8(c.S3 + 70u, (byte)(c.V0));
			c.V0 = 12u;
			a.WriteU8(c.S3 + 71u, (byte)(c.V0));
			c.V0 = 4u;
			a.WriteU16(c.S3 + 16u, (ushort)(c.V0));
			a.WriteU16(c.S3 + 18u, (ushort)(0));
			}
			// The method pops 176 bytes that it never allocated, so the caller must still have
			// that frame open with RA, FP and S0 to S7 saved at SP+136 to SP+172.
			c.RA = a.ReadU32(c.SP + 172);
			c.FP = a.ReadU32(c.SP + 168);
			c.S7 = a.ReadU32(c.SP + 164);
			c.S6 = a.ReadU32(c.SP + 160);
			c.S5 = a.ReadU32(c.SP + 156);
			c.S4 = a.ReadU32(c.SP + 152);
			c.S3 = a.ReadU32(c.SP + 148);
			c.S2 = a.ReadU32(c.SP + 144);
			c.S1 = a.ReadU32(c.SP + 140);
			c.S0 = a.ReadU32(c.SP + 136);
			c.SP = (uint)(c.SP + 176);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityFrozenShadeCrystal(CpuContext c, IMemory m){
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24;
			// S0 is saved because it keeps the record pointer across the InitializeEntity_no4
			// call, which may change A0.
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 20, c.RA);
			c.V0 = a.ReadU16(c.S0 + 44);
			// A zero halfword at +44 is the only case that does any work; any other value just
			// restores S0 and RA.
			if (c.V0 == 0) {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 3184u;
				c.RA = 2149429700u;
				InitializeEntity_no4(c, m);
				c.V0 = a.ReadU16(c.S0 + 60);
				// ORing 6 sets bits 1 and 2 of the halfword at +60 and leaves its other bits as
				// they were.
				c.V0 = c.V0 | 6u;
				a.WriteU16(c.S0 + 60, (ushort)(c.V0));
			}
			c.RA = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = (uint)(c.SP + 24);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801DB1E8(CpuContext c, IMemory m){
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 144;
			// The 144-byte frame saves RA, FP and S0 to S7 at SP+104 to SP+140, and SP+16 to SP+96
			// serve as scratch space.
			a.WriteU32(c.SP + 116, c.S3);
			c.S3 = c.A0;
			c.A0 = 256u;
			a.WriteU32(c.SP + 140, c.RA);
			a.WriteU32(c.SP + 136, c.FP);
			a.WriteU32(c.SP + 132, c.S7);
			a.WriteU32(c.SP + 128, c.S6);
			a.WriteU32(c.SP + 124, c.S5);
			a.WriteU32(c.SP + 120, c.S4);
			a.WriteU32(c.SP + 112, c.S2);
			a.WriteU32(c.SP + 108, c.S1);
			a.WriteU32(c.SP + 104, c.S0);
			c.RA = 2149429792u;
			SoTN_main.SetGeomScreen(c, m);
			c.T2 = 528482304u;
			c.T2 = c.T2 | 48u;
			// Ten pointers into one fixed region are built here. The one at SP+40 plus eight more
			// at SP+44 to SP+68 form the vector slots that the loop fills, and SP+88 and SP+96 are
			// extra RotAverage4 arguments.
			a.WriteU32(c.SP + 88, c.T2);
			c.T2 = 528482304u;
			c.T2 = c.T2 | 52u;
			c.S6 = 528482304u;
			c.S6 = c.S6 | 56u;
			c.S5 = 528482304u;
			a.WriteU32(c.SP + 96, c.T2);
			c.A0 = (uint)(short)(a.ReadU16(c.S3 + 2));
			c.A1 = (uint)(short)(a.ReadU16(c.S3 + 6));
			c.S5 = c.S5 | 60u;
			c.RA = 2149429844u;
			SoTN_main.SetGeomOffset(c, m);
			c.T1 = 528482304u;
			c.T1 = c.T1 | 8u;
			c.T0 = 528482304u;
			c.T0 = c.T0 | 16u;
			c.A3 = 528482304u;
			c.A3 = c.A3 | 24u;
			c.A2 = 528482304u;
			c.A2 = c.A2 | 32u;
			c.A1 = 528482304u;
			c.A1 = c.A1 | 36u;
			c.A0 = 528482304u;
			c.A0 = c.A0 | 40u;
			c.V1 = 528482304u;
			c.V1 = c.V1 | 44u;
			c.V0 = 528482304u;
			a.WriteU32(c.SP + 40, c.V0);
			a.WriteU32(c.SP + 44, c.T1);
			a.WriteU32(c.SP + 48, c.T0);
			a.WriteU32(c.SP + 52, c.A3);
			a.WriteU32(c.SP + 56, c.A2);
			a.WriteU32(c.SP + 60, c.A1);
			a.WriteU32(c.SP + 64, c.A0);
			a.WriteU32(c.SP + 68, c.V1);
			c.V0 = a.ReadU8(c.S3 + 136);
			c.S4 = 2149056512u;
			c.S4 = c.S4 + 10912u;
			// Bytes +136 to +138 of the record are copied into three bytes starting at S6, which
			// is passed to NormalColorCol as the input colour.
			a.WriteU8(c.S6, (byte)(c.V0));
			c.V0 = a.ReadU8(c.S3 + 137);
			c.A1 = 528482304u;
			c.At = 528482304u;
			a.WriteU8(c.At + 57, (byte)(c.V0));
			c.V0 = a.ReadU8(c.S3 + 138);
			c.S2 = 4096u;
			c.At = 528482304u;
			// 4096 goes on the diagonal and 0 off it in the 3x3 halfword matrix at base+64, which
			// then becomes the input to RotMatrixY.
			a.WriteU16(c.At + 80, (ushort)(c.S2));
			c.At = 528482304u;
			a.WriteU16(c.At + 72, (ushort)(c.S2));
			c.At = 528482304u;
			a.WriteU16(c.At + 64, (ushort)(c.S2));
			c.At = 528482304u;
			a.WriteU16(c.At + 78, (ushort)(0));
			c.At = 528482304u;
			a.WriteU16(c.At + 76, (ushort)(0));
			c.At = 528482304u;
			a.WriteU16(c.At + 74, (ushort)(0));
			c.At = 528482304u;
			a.WriteU16(c.At + 70, (ushort)(0));
			c.At = 528482304u;
			a.WriteU16(c.At + 68, (ushort)(0));
			c.At = 528482304u;
			a.WriteU16(c.At + 66, (ushort)(0));
			c.At = 528482304u;
			a.WriteU8(c.At + 58, (byte)(c.V0));
			c.A0 = a.ReadU16(c.S3 + 124);
			c.A1 = c.A1 | 64u;
			c.RA = 2149430068u;
			SoTN_main.RotMatrixY(c, m);
			c.A0 = a.ReadU16(c.S3 + 126);
			// RotMatrixY returns the matrix in V0, and RotMatrixZ rotates that same matrix. From
			// here on S0 keeps that matrix pointer for every Set call.
			c.A1 = c.V0;
			c.RA = 2149430080u;
			SoTN_main.RotMatrixZ(c, m);
			c.S0 = c.V0;
			c.A0 = c.S0;
			c.RA = 2149430092u;
			SoTN_main.SetLightMatrix(c, m);
			c.A0 = c.S0;
			c.V0 = a.ReadU16(c.S3 + 130);
			c.S1 = c.SP + 72u;
			a.WriteU32(c.SP + 76, c.V0);
			c.V0 = a.ReadU16(c.S3 + 128);
			c.A1 = c.S1;
			a.WriteU32(c.SP + 80, c.V0);
			// The scale vector takes x and z from halfword +128 and y from +130.
			a.WriteU32(c.SP + 72, c.V0);
			c.RA = 2149430128u;
			SoTN_main.ScaleMatrix(c, m);
			c.A0 = c.S0;
			c.RA = 2149430136u;
			SoTN_main.SetRotMatrix(c, m);
			c.A0 = c.S0;
			c.A1 = c.S1;
			c.V0 = 256u;
			a.WriteU32(c.SP + 76, 0);
			a.WriteU32(c.SP + 72, 0);
			// The translation is (0, 0, 256).
			a.WriteU32(c.SP + 80, c.V0);
			c.RA = 2149430164u;
			SoTN_main.TransMatrix(c, m);
			c.A0 = c.S0;
			c.RA = 2149430172u;
			SoTN_main.SetTransMatrix(c, m);
			c.A0 = c.S0;
			c.V0 = 4294965760u;
			// The same matrix buffer is rewritten after the earlier Set calls. Each row gets -1536
			// (stored as the halfword 0xFA00), then 1536, then 4096 (S2 still holds 4096), and the
			// result goes to SetColorMatrix.
			a.WriteU16(c.A0 + 12, (ushort)(c.V0));
			a.WriteU16(c.A0 + 6, (ushort)(c.V0));
			a.WriteU16(c.A0, (ushort)(c.V0));
			c.V0 = 1536u;
			a.WriteU16(c.A0 + 14, (ushort)(c.V0));
			a.WriteU16(c.A0 + 8, (ushort)(c.V0));
			a.WriteU16(c.A0 + 2, (ushort)(c.V0));
			a.WriteU16(c.A0 + 16, (ushort)(c.S2));
			a.WriteU16(c.A0 + 10, (ushort)(c.S2));
			a.WriteU16(c.A0 + 4, (ushort)(c.S2));
			c.RA = 2149430224u;
			SoTN_main.SetColorMatrix(c, m);
			c.A0 = 96u;
			c.A1 = 96u;
			c.A2 = 128u;
			c.RA = 2149430240u;
			SoTN_main.SetBackColor(c, m);
			c.V1 = a.ReadU32(c.S3 + 100);
			c.S1 = 2149056512u;
			c.S1 = c.S1 + 10944u;
			// This computes index times 52 as ((2i+i)*4+i)*4. For example, index 2 gives an offset
			// of 104, so S0 points to record 2 of a fixed table.
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.S0 = c.V0 + c.V1;
			// A zero start address skips the list walk completely.
			if (c.S0 == 0) {
				c.FP = c.SP + 40u;
			} else {
			c.FP = c.SP + 40u;
			c.S7 = 2149056512u;
			c.S7 = c.S7 + 10852u;
			while(true){
				Interrupts.Poll(c, m);
				c.S2 = 0;
				c.A1 = c.FP;
				while(true){
					Interrupts.Poll(c, m);
					// Each byte read from S4 picks a 6-byte entry, as b*6 = (2b+b)*2. For example,
					// b=3 reads the three halfwords at S7+18. S4 keeps advancing across records,
					// so each record uses the next four index bytes.
					c.V1 = a.ReadU8(c.S4);
					c.S4 = c.S4 + 1u;
					c.A0 = a.ReadU32(c.A1);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 1;
					c.V0 = c.V0 + c.S7;
					c.V1 = a.ReadU16(c.V0);
					c.V0 = c.V0 + 2;
					a.WriteU16(c.A0, (ushort)(c.V1));
					c.A0 = a.ReadU32(c.A1);
					c.V1 = a.ReadU16(c.V0);
					c.S2 = (uint)(c.S2 + 1);
					a.WriteU16(c.A0 + 2, (ushort)(c.V1));
					c.V1 = a.ReadU32(c.A1);
					c.V0 = a.ReadU16(c.V0 + 2);
					a.WriteU16(c.V1 + 4, (ushort)(c.V0));
					// The inner loop runs exactly four times, filling the vectors pointed to by
					// slots SP+40 to SP+52.
					c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					c.A1 = c.A1 + 4u;
				}
				c.A1 = c.A1 + 4u;
				c.V0 = a.ReadU32(c.SP + 56);
				c.T2 = a.ReadU32(c.SP + 88);
				// Stack slots SP+16 to SP+36 hold the fifth and later arguments for RotAverage4,
				// copied from the saved pointers.
				a.WriteU32(c.SP + 16, c.V0);
				c.V0 = a.ReadU32(c.SP + 60);
				a.WriteU32(c.SP + 20, c.V0);
				c.V0 = a.ReadU32(c.SP + 64);
				a.WriteU32(c.SP + 24, c.V0);
				c.V0 = a.ReadU32(c.SP + 68);
				a.WriteU32(c.SP + 32, c.T2);
				c.T2 = a.ReadU32(c.SP + 96);
				a.WriteU32(c.SP + 36, c.T2);
				a.WriteU32(c.SP + 28, c.V0);
				c.A0 = a.ReadU32(c.SP + 40);
				c.A1 = a.ReadU32(c.SP + 44);
				c.A2 = a.ReadU32(c.SP + 48);
				c.A3 = a.ReadU32(c.SP + 52);
				c.RA = 2149430476u;
				SoTN_main.RotAverage4(c, m);
				c.S2 = c.V0;
				c.V1 = a.ReadU32(c.SP + 40);
				c.V0 = a.ReadU16(c.S1);
				c.S1 = c.S1 + 2u;
				// After RotAverage4, three halfwords from S1 overwrite the first vector, and that
				// vector becomes the NormalColorCol input. S1 advances 6 bytes per record in
				// total.
				a.WriteU16(c.V1, (ushort)(c.V0));
				c.V1 = a.ReadU32(c.SP + 40);
				c.V0 = a.ReadU16(c.S1);
				c.S1 = c.S1 + 2u;
				a.WriteU16(c.V1 + 2, (ushort)(c.V0));
				c.V1 = a.ReadU32(c.SP + 40);
				c.V0 = a.ReadU16(c.S1);
				c.A1 = c.S6;
				a.WriteU16(c.V1 + 4, (ushort)(c.V0));
				c.A0 = a.ReadU32(c.SP + 40);
				c.A2 = c.S5;
				c.RA = 2149430540u;
				SoTN_main.NormalColorCol(c, m);
				c.V0 = a.ReadU32(c.SP + 56);
				c.V0 = a.ReadU16(c.V0);
				// The halfword pairs from vectors 5 to 8 are copied to +8/+10, +20/+22, +32/+34
				// and +44/+46, a 12-byte stride.
				a.WriteU16(c.S0 + 8, (ushort)(c.V0));
				c.V0 = a.ReadU32(c.SP + 60);
				c.V0 = a.ReadU16(c.V0);
				a.WriteU16(c.S0 + 20, (ushort)(c.V0));
				c.V0 = a.ReadU32(c.SP + 64);
				c.V0 = a.ReadU16(c.V0);
				a.WriteU16(c.S0 + 32, (ushort)(c.V0));
				c.V0 = a.ReadU32(c.SP + 68);
				c.V0 = a.ReadU16(c.V0);
				a.WriteU16(c.S0 + 44, (ushort)(c.V0));
				c.V0 = a.ReadU32(c.SP + 56);
				c.V0 = a.ReadU16(c.V0 + 2);
				a.WriteU16(c.S0 + 10, (ushort)(c.V0));
				c.V0 = a.ReadU32(c.SP + 60);
				c.V0 = a.ReadU16(c.V0 + 2);
				a.WriteU16(c.S0 + 22, (ushort)(c.V0));
				c.V0 = a.ReadU32(c.SP + 64);
				c.V0 = a.ReadU16(c.V0 + 2);
				a.WriteU16(c.S0 + 34, (ushort)(c.V0));
				c.V0 = a.ReadU32(c.SP + 68);
				c.V0 = a.ReadU16(c.V0 + 2);
				a.WriteU16(c.S0 + 46, (ushort)(c.V0));
				c.V0 = a.ReadU8(c.S5);
				// The three colour bytes at S5 are copied into each of the four 12-byte groups at
				// +4, +16, +28 and +40.
				a.WriteU8(c.S0 + 40, (byte)(c.V0));
				a.WriteU8(c.S0 + 28, (byte)(c.V0));
				a.WriteU8(c.S0 + 16, (byte)(c.V0));
				a.WriteU8(c.S0 + 4, (byte)(c.V0));
				c.V0 = a.ReadU8(c.S5 + 1);
				a.WriteU8(c.S0 + 41, (byte)(c.V0));
				a.WriteU8(c.S0 + 29, (byte)(c.V0));
				a.WriteU8(c.S0 + 17, (byte)(c.V0));
				a.WriteU8(c.S0 + 5, (byte)(c.V0));
				c.V0 = a.ReadU8(c.S5 + 2);
				a.WriteU8(c.S0 + 42, (byte)(c.V0));
				a.WriteU8(c.S0 + 30, (byte)(c.V0));
				a.WriteU8(c.S0 + 18, (byte)(c.V0));
				a.WriteU8(c.S0 + 6, (byte)(c.V0));
				c.V1 = a.ReadU16(c.S3 + 36);
				c.V0 = 55u;
				a.WriteU16(c.S0 + 50, (ushort)(c.V0));
				c.V0 = 1u;
				a.WriteU8(c.S0 + 43, (byte)(c.V0));
				c.V0 = 65470u;
				// Halfword +38 becomes the value at record +36 minus the RotAverage4 result plus
				// 66, taken modulo 65536. For example, 100 and 30 give 65500 here, and the 16-bit
				// store yields 136.
				c.V0 = c.S2 + c.V0;
				c.V1 = c.V1 - c.V0;
				a.WriteU16(c.S0 + 38, (ushort)(c.V1));
				// The first word of each record links to the next one, and a zero link ends the
				// walk.
				c.S0 = a.ReadU32(c.S0);
				if (c.S0 == 0) {
					break;
				}
				c.S1 = c.S1 + 2u;
			}
			c.S1 = c.S1 + 2u;
			}
			// Saved registers are restored from the same offsets used at entry, and then the frame
			// is released.
			c.RA = a.ReadU32(c.SP + 140);
			c.FP = a.ReadU32(c.SP + 136);
			c.S7 = a.ReadU32(c.SP + 132);
			c.S6 = a.ReadU32(c.SP + 128);
			c.S5 = a.ReadU32(c.SP + 124);
			c.S4 = a.ReadU32(c.SP + 120);
			c.S3 = a.ReadU32(c.SP + 116);
			c.S2 = a.ReadU32(c.SP + 112);
			c.S1 = a.ReadU32(c.SP + 108);
			c.S0 = a.ReadU32(c.SP + 104);
			c.SP = (uint)(c.SP + 144);
		}

	}
