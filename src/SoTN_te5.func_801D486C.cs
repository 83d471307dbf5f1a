/*
 * Each method works only through the CpuContext registers and the PSMemory view, and the record it
 * acts on comes in through A0. It lowers SP, saves RA and the saved registers it will change into
 * that frame, does its work, then reloads them and raises SP by the same amount. The halfword at
 * offset 134 ties three of them together: func_801D4A2C sets it to 256 and sometimes to 0,
 * func_801D4C38 counts it down, and func_801D4B4C hands over to func_801D4A2C once it reads zero.
 * Most outcomes end in a call to func_801C2584 with a small code in A0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_te5
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D486C(CpuContext c, IMemory m)
		{
			// The cast throws InvalidCastException unless the IMemory is a PSMemory.
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 24;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			c.A0 = 2149318656;
			c.A0 = c.A0 - 13320;
			a.WriteU32(c.SP + 20, c.RA);
			// RA is given a fixed value before each call, and the caller's RA is kept in the frame
			// and reloaded at the end.
			c.RA = 2149402764;
			SoTN_main.FntPrint(c, m);
			// Setup runs only while the halfword at offset 44 is zero. TE5_InitializeEntity is
			// passed a constant in A0, while the record stays in S0.
			c.V0 = a.ReadU16(c.S0 + 44);
			if(c.V0 == 0)
			{
				c.A0 = 2149056512;
				c.A0 = c.A0 + 2264;
				c.RA = 2149402796;
				TE5_InitializeEntity(c, m);
				c.V0 = 18;
				a.WriteU8(c.S0 + 70, (byte)c.V0);
				c.V0 = 4;
				a.WriteU8(c.S0 + 71, (byte)c.V0);
				// The ushort cast stores 0xFFF4, which is -12 when read as a signed halfword.
				c.V0 = 4294967284;
				a.WriteU16(c.S0 + 16, (ushort)c.V0);
			}
			c.RA = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D48D8(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 72;
			// SP+88, SP+92 and SP+96 lie above this 72-byte frame, so they are read from the
			// caller's argument area.
			c.V1 = a.ReadU32(c.SP + 88);
			a.WriteU32(c.SP + 44, c.S3);
			c.S3 = c.A0;
			a.WriteU32(c.SP + 36, c.S1);
			c.S1 = 0;
			a.WriteU32(c.SP + 48, c.S4);
			c.S4 = c.A1;
			a.WriteU32(c.SP + 64, c.FP);
			a.WriteU32(c.SP + 68, c.RA);
			a.WriteU32(c.SP + 60, c.S7);
			a.WriteU32(c.SP + 56, c.S6);
			a.WriteU32(c.SP + 52, c.S5);
			a.WriteU32(c.SP + 40, c.S2);
			a.WriteU32(c.SP + 32, c.S0);
			c.V0 = a.ReadU16(c.S3 + 6);
			c.S7 = a.ReadU8(c.SP + 92);
			// Children share one Y: the record's offset 6 plus the SP+88 argument. X starts at
			// offset 2 plus A3.
			c.V0 = c.V0 + c.V1;
			a.WriteU16(c.SP + 16, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S3 + 2);
			c.V1 = a.ReadU32(c.SP + 96);
			c.A0 = c.V0 + c.A3;
			c.V0 = c.S4 & 255;
			// Only the low byte of A1 counts, so the loop is skipped only when that byte is zero.
			if((int)c.V0 <= 0)
			{
				c.FP = c.A2;
			}
			else
			{
				c.FP = c.A2;
				c.S5 = 2148007936;
				c.S5 = c.S5 - 23544;
				c.V0 = c.V1 << 16;
				// The shift pair sign-extends the low 16 bits of the SP+96 argument into the X
				// step.
				c.S6 = (uint)((int)c.V0 >> 16);
				c.S0 = 2149056512;
				c.S0 = c.S0 + 8068;
				c.S2 = c.A0;
				do
				{
					Interrupts.Poll(c, m);
					c.A0 = c.S5;
					c.A1 = c.S5 + 6016;
					c.RA = 2149402980;
					TE5_AllocEntity(c, m);
					c.A0 = c.V0;
					if(c.A0 != 0)
					{
						// S1 rises whether or not TE5_AllocEntity returns a slot. The loop
						// therefore runs exactly count times, and a failed allocation just leaves
						// a gap in the X spacing. Example: count 3, X 100, step 8 gives children
						// at 100, 108 and 116.
						c.S1 = c.S1 + 1;
						c.V0 = 20;
						a.WriteU16(c.A0 + 38, (ushort)c.V0);
						c.V0 = 2149318656;
						c.V0 = c.V0 + 21512;
						a.WriteU32(c.A0 + 40, c.V0);
						c.V0 = c.FP & 255;
						a.WriteU16(c.A0 + 48, (ushort)c.V0);
						a.WriteU16(c.A0 + 2, (ushort)c.S2);
						c.T0 = a.ReadU16(c.SP + 16);
						a.WriteU16(c.A0 + 6, (ushort)c.T0);
						// S0 walks a byte table by one entry per pass. The byte is stored at
						// offset 148, and that byte plus S7 is doubled to index a halfword table.
						c.V0 = a.ReadU8(c.S0);
						a.WriteU8(c.A0 + 148, (byte)c.V0);
						c.V0 = a.ReadU8(c.S0);
						c.V0 = c.S7 + c.V0;
						c.V0 = c.V0 << 1;
						c.At = 2149056512;
						c.At = c.At + c.V0;
						c.V1 = a.ReadU16(c.At + 8052);
						c.V0 = 3;
						a.WriteU8(c.A0 + 25, (byte)c.V0);
						a.WriteU16(c.A0 + 26, (ushort)c.V1);
						a.WriteU16(c.A0 + 28, (ushort)c.V1);
						c.V0 = a.ReadU16(c.S3 + 36);
						// A child's offset 36 is one more than the parent's.
						c.V0 = c.V0 + 1;
						a.WriteU16(c.A0 + 36, (ushort)c.V0);
					}
					else
					{
						c.S1 = c.S1 + 1;
					}
					c.S0 = c.S0 + 1;
					c.V0 = c.S4 & 255;
					c.V0 = ((int)c.S1 < (int)c.V0) ? 1u : 0u;
					if(c.V0 != 0)
					{
						c.S2 = c.S2 + c.S6;
					}
				} while(c.V0 != 0);
				c.S2 = c.S2 + c.S6;
			}
			c.RA = a.ReadU32(c.SP + 68);
			c.FP = a.ReadU32(c.SP + 64);
			c.S7 = a.ReadU32(c.SP + 60);
			c.S6 = a.ReadU32(c.SP + 56);
			c.S5 = a.ReadU32(c.SP + 52);
			c.S4 = a.ReadU32(c.SP + 48);
			c.S3 = a.ReadU32(c.SP + 44);
			c.S2 = a.ReadU32(c.SP + 40);
			c.S1 = a.ReadU32(c.SP + 36);
			c.S0 = a.ReadU32(c.SP + 32);
			c.SP = c.SP + 72;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D4A2C(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 32;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 24, c.RA);
			a.WriteU32(c.SP + 20, c.S1);
			c.RA = 2149403204;
			Dispatcher.Call(c, m, 2149325296);
			c.V1 = 256;
			a.WriteU16(c.S0 + 134, (ushort)c.V1);
			c.V1 = a.ReadU16(c.S0 + 48);
			c.A0 = c.V0;
			// A nonzero halfword at offset 48 ends the method with code 12.
			if(c.V1 == 0)
			{
				a.WriteU32(c.S0 + 8, 0);
			}
			else
			{
				a.WriteU32(c.S0 + 8, 0);
				c.A0 = 12;
				c.RA = 2149403236;
				func_801C2584(c, m);
				goto L3;
			}
			c.V0 = a.ReadU16(c.S0 + 20);
			if(c.V0 == 0)
			{
				c.S1 = 0;
			}
			else
			{
				c.S1 = 0;
				// S1 blocks code 9. When offset 20 is nonzero, S1 is 1 for a signed offset 2 of
				// 113 or more. Otherwise it is 1 below 144.
				c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
				c.V0 = ((int)c.V0 < 113) ? 1u : 0u;
				c.S1 = c.V0 ^ 1;
				goto L0;
			}
			c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
			c.V0 = ((int)c.V0 < 144) ? 1u : 0u;
			if(c.V0 == 0)
			{
				c.V0 = c.A0 & 65535;
				goto L1;
			}
			c.V0 = c.A0 & 65535;
			c.S1 = 1;
			L0: ;
			c.V0 = c.A0 & 65535;
			L1: ;
			// Below 112, code 9 needs both S1 clear and Random_te5 & 3 equal to zero, which is a
			// 1-in-4 chance; the rest fall to L2.
			c.V0 = (c.V0 < 112) ? 1u : 0u;
			if(c.V0 != 0)
			{
				c.RA = 2149403328;
				Random_te5(c, m);
				c.V0 = c.V0 & 3;
				if(c.V0 != 0 || c.S1 != 0)
				{
					goto L2;
				}
				c.A0 = 9;
				c.RA = 2149403356;
				func_801C2584(c, m);
				goto L3;
			}
			c.RA = 2149403372;
			Random_te5(c, m);
			c.V0 = c.V0 & 3;
			// From 112 up, code 9 is the usual result when S1 is clear, and a further 1-in-4 roll
			// also zeroes offset 134. With S1 set, control always reaches L2.
			if(c.V0 != 0 && c.S1 == 0)
			{
				c.A0 = 9;
				c.RA = 2149403400;
				func_801C2584(c, m);
				c.RA = 2149403408;
				Random_te5(c, m);
				c.V0 = c.V0 & 3;
				if(c.V0 != 0)
				{
					goto L3;
				}
				a.WriteU16(c.S0 + 134, (ushort)0);
				goto L3;
			}
			L2: ;
			c.A0 = 6;
			c.RA = 2149403436;
			func_801C2584(c, m);
			// L2 issues code 6 and stores 32 at offset 128.
			c.V0 = 32;
			a.WriteU16(c.S0 + 128, (ushort)c.V0);
			L3: ;
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D4B4C(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 32;
			a.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			a.WriteU32(c.SP + 24, c.RA);
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = a.ReadU16(c.S1 + 20);
			c.RA = 2149403500;
			TE5_GetSideToPlayer(c, m);
			// If offset 20 matches TE5_GetSideToPlayer, the result is code 5 when offset 48 is
			// zero and code 4 otherwise.
			if(c.S0 == c.V0)
			{
				c.V0 = a.ReadU16(c.S1 + 48);
				if(c.V0 != 0)
				{
					goto L0;
				}
				c.A0 = 5;
				c.RA = 2149403532;
				func_801C2584(c, m);
				goto L3;
			}
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 134);
			// Once the offset 134 countdown is zero, the decision is handed to func_801D4A2C.
			if(c.V0 == 0)
			{
				c.A0 = c.S1;
				c.RA = 2149403564;
				func_801D4A2C(c, m);
				goto L3;
			}
			c.RA = 2149403580;
			Dispatcher.Call(c, m, 2149325296);
			c.S0 = c.V0;
			c.V0 = c.S0 & 65535;
			c.V0 = (c.V0 < 72) ? 1u : 0u;
			// The value is 72 or more, or offset 44 equals 4, which leads to code 3. Otherwise the
			// result is code 4.
			if(c.V0 == 0)
			{
				c.V0 = 4;
				goto L1;
			}
			c.V0 = 4;
			c.V1 = a.ReadU16(c.S1 + 44);
			if(c.V1 == c.V0)
			{
				goto L1;
			}
			L0: ;
			c.A0 = 4;
			c.RA = 2149403624;
			func_801C2584(c, m);
			goto L3;
			L1: ;
			c.A0 = 3;
			c.RA = 2149403640;
			func_801C2584(c, m);
			c.V0 = c.S0 & 65535;
			// Offset 124 becomes 1 below 96 and 0 otherwise.
			c.V0 = (c.V0 < 96) ? 1u : 0u;
			if(c.V0 == 0)
			{
				a.WriteU8(c.S1 + 124, (byte)0);
			}
			else
			{
				c.V0 = 1;
				a.WriteU8(c.S1 + 124, (byte)c.V0);
			}
			c.V0 = 32;
			a.WriteU16(c.S1 + 128, (ushort)0);
			a.WriteU16(c.S1 + 130, (ushort)c.V0);
			L3: ;
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D4C38(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 32;
			a.WriteU32(c.SP + 24, c.S0);
			a.WriteU32(c.SP + 28, c.RA);
			c.S0 = c.A0;
			c.RA = 2149403724;
			Dispatcher.Call(c, m, 2149325296);
			c.V1 = (uint)(short)a.ReadU16(c.S0 + 134);
			if(c.V1 == 0)
			{
				c.A0 = c.V1;
			}
			else
			{
				c.A0 = c.V1;
				// Below 96 the count drops by 2, otherwise by 1. Example: 1 - 2 leaves bit 15 set,
				// so the shifted value is negative and 0 is stored.
				c.V0 = c.V0 & 65535;
				c.V0 = (c.V0 < 96) ? 1u : 0u;
				if(c.V0 == 0)
				{
					c.V0 = c.A0 - 1;
					a.WriteU16(c.S0 + 134, (ushort)c.V0);
				}
				else
				{
					c.V0 = c.A0 - 2;
					a.WriteU16(c.S0 + 134, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					if((int)c.V0 < 0)
					{
						a.WriteU16(c.S0 + 134, (ushort)0);
					}
				}
			}
			c.RA = a.ReadU32(c.SP + 28);
			c.S0 = a.ReadU32(c.SP + 24);
			c.SP = c.SP + 32;
		}
	}
}
