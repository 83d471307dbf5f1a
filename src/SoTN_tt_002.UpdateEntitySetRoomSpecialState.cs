/*
 * Runs one update for an entity, using its 16-bit step at offset 48 to pick an action from a
 * 16-entry address table. Most actions store a code in one of two global words and then destroy
 * the entity. One action also looks up another entity and raises that entity's step at offset 44
 * to 8. Other table targets drive a multi-step effect on the entity in S3, which sets up a chain
 * of linked 52-byte records, changes the values at offsets 124–134 step by step, and redraws the
 * records on each pass. Some targets hand off through Dispatcher.Call or the func_80178B helpers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_002
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UpdateEntitySetRoomSpecialState(CpuContext c, IMemory m)
	{
		PSMemory psm = (PSMemory)m;
		// Opens a 24-byte frame on the emulated stack and saves the caller's S0 and RA at SP+16
		// and SP+20; case_12 restores both and closes the frame.
		c.SP = c.SP - 24;
		psm.WriteU32(c.SP + 16, c.S0);
		// S0 keeps the entity pointer across the calls below, because A0 is reused for their
		// arguments.
		c.S0 = c.A0;
		psm.WriteU32(c.SP + 20, c.RA);
		c.V1 = psm.ReadU16(c.S0 + 48);
		// A step of 16 or more has no table entry and goes straight to the destroy path at
		// case_12; a step of 20, for example, skips the switch.
		c.V0 = c.V1 < 16 ? 1u : 0u;
		if (c.V0 == 0u)
		{
			c.V0 = c.V1 << 2;
		}
		else
		{
			// Indexes the table by step*4, so step 3 reads the word 12 bytes past the table start;
			// the switch then compares that word with the known target addresses.
			c.V0 = c.V1 << 2;
			c.At = 2148990976;
			c.At = c.At + c.V0;
			c.V0 = psm.ReadU32(c.At + 14616);
			switch (c.V0)
			{
				case 2149022100u:
					goto case_0;
				case 2149022164u:
					goto case_1;
				case 2149022184u:
					goto case_2;
				case 2149022204u:
					goto case_3;
				case 2149022224u:
					goto case_4;
				case 2149022244u:
					goto case_5;
				case 2149022264u:
					goto case_6;
				case 2149022284u:
					goto case_7;
				case 2149022304u:
					goto case_8;
				case 2149022324u:
					goto case_9;
				case 2149022344u:
					goto case_10;
				case 2149022364u:
					goto case_11;
				case 2149022376u:
					goto case_12;
				case 2149022480u:
					goto case_13;
				case 2149022900u:
					goto case_14;
				case 2149022940u:
					goto case_15;
				case 2149022972u:
					goto case_16;
				case 2149023060u:
					goto case_17;
				case 2149023116u:
					goto case_20;
				case 2149026412u:
					goto case_24;
				case 2149026476u:
					goto case_25;
				default:
					// A target that is not listed runs through Dispatcher.Call, and this method
					// returns straight after without reaching the destroy path.
					Dispatcher.Call(c, m, c.V0);
					return;
			}
			case_0:
			c.V0 = 1;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			c.A0 = 0;
			c.A1 = 222;
			// RA is loaded with the address after each call, so the emulated return-address
			// register holds what the callee expects.
			c.RA = 2149022124;
			SearchForEntityInRange_tt_002(c, m);
			c.V1 = c.V0;
			// A zero result means no entity was found, so this entity is only destroyed.
			if (c.V1 == 0u)
			{
				goto case_12;
			}
			c.V0 = psm.ReadU16(c.V1 + 44);
			// If the found entity's step at offset 44 is below 5, it is set to 8; a step of 5 or
			// more is left unchanged.
			c.V0 = c.V0 < 5 ? 1u : 0u;
			if (c.V0 == 0u)
			{
				c.V0 = 8;
				goto case_12;
			}
			c.V0 = 8;
			psm.WriteU16(c.V1 + 44, (ushort)c.V0);
			goto case_12;
			case_1:
			c.V0 = 2;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_2:
			c.V0 = 3;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_3:
			c.V0 = 4;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_4:
			c.V0 = 5;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_5:
			c.V0 = 6;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_6:
			c.V0 = 7;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_7:
			c.V0 = 8;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_8:
			c.V0 = 9;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_9:
			c.V0 = 10;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_10:
			c.V0 = 11;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27876, c.V0);
			goto case_12;
			case_11:
			c.V0 = 1;
			c.At = 2149056512;
			psm.WriteU32(c.At - 27872, c.V0);
		}
		case_12:
		c.A0 = c.S0;
		c.RA = 2149022384;
		DestroyEntity_tt_002(c, m);
		c.RA = psm.ReadU32(c.SP + 20);
		c.S0 = psm.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
		return;
		case_13:
		c.A0 = 3;
		// Calls a function pointer read from a global slot with A0=3 and A1=10. The low 16 bits of
		// the result, sign-extended, become an index. A result of -1 skips the setup and destroys
		// the S3 entity.
		c.V0 = 2147745792;
		c.V0 = psm.ReadU32(c.V0 - 14408);
		c.A1 = 10;
		c.RA = 2149022504;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V1 = 4294967295;
		if (c.V0 == c.V1)
		{
			psm.WriteU32(c.S3 + 100, c.V0);
			goto case_21;
		}
		psm.WriteU32(c.S3 + 100, c.V0);
		// Stores 209715200 at offset 52. It then moves the signed value at offset 2 by 4: down if
		// offset 20 is nonzero, up otherwise.
		c.V0 = 209715200;
		psm.WriteU32(c.S3 + 52, c.V0);
		c.V0 = psm.ReadU16(c.S3 + 20);
		c.V1 = (uint)(short)psm.ReadU16(c.S3 + 2);
		if (c.V0 != 0u)
		{
			c.V0 = c.V1 - 4;
		}
		else
		{
			c.V0 = c.V1 - 4;
			c.V0 = c.V1 + 4;
		}
		c.V1 = psm.ReadU32(c.S3 + 100);
		c.A0 = 448;
		psm.WriteU16(c.S3 + 2, (ushort)c.V0);
		// Computes V0 = index*52 with shifts and adds. For index 2 the steps give 4, 6, 24, 26,
		// then 104, which added to the base picks that index's 52-byte record.
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936;
		c.V1 = c.V1 + 28652;
		c.S2 = c.V0 + c.V1;
		c.V0 = 255;
		c.V1 = 1077;
		// Bytes 16–18 and 40–42 of the first record, and of the record its first word links to,
		// are set to 255. Offset 38 gets 448 and offset 50 gets 1077.
		psm.WriteU8(c.S2 + 42, (byte)c.V0);
		psm.WriteU8(c.S2 + 18, (byte)c.V0);
		psm.WriteU8(c.S2 + 41, (byte)c.V0);
		psm.WriteU8(c.S2 + 17, (byte)c.V0);
		psm.WriteU8(c.S2 + 40, (byte)c.V0);
		psm.WriteU8(c.S2 + 16, (byte)c.V0);
		psm.WriteU16(c.S2 + 38, (ushort)c.A0);
		psm.WriteU16(c.S2 + 50, (ushort)c.V1);
		c.S2 = psm.ReadU32(c.S2);
		// S4 counts segments; each pass follows the link to the next record and covers angles
		// S4*256 to (S4+1)*256, so eight passes span 0 to 2048.
		c.S4 = 0;
		psm.WriteU8(c.S2 + 42, (byte)c.V0);
		psm.WriteU8(c.S2 + 18, (byte)c.V0);
		psm.WriteU8(c.S2 + 41, (byte)c.V0);
		psm.WriteU8(c.S2 + 17, (byte)c.V0);
		psm.WriteU8(c.S2 + 40, (byte)c.V0);
		psm.WriteU8(c.S2 + 16, (byte)c.V0);
		psm.WriteU16(c.S2 + 38, (ushort)c.A0);
		psm.WriteU16(c.S2 + 50, (ushort)c.V1);
		for (; ; )
		{
			Interrupts.Poll(c, m);
			c.S1 = c.S4 << 8;
			c.A0 = c.S1;
			c.V0 = c.S4 + 1;
			c.S2 = psm.ReadU32(c.S2);
			c.V1 = psm.ReadU16(c.S3 + 2);
			c.S4 = c.V0;
			psm.WriteU16(c.S2 + 20, (ushort)c.V1);
			psm.WriteU16(c.S2 + 8, (ushort)c.V1);
			psm.WriteU16(c.S2 + 22, (ushort)0);
			psm.WriteU16(c.S2 + 10, (ushort)0);
			c.RA = 2149022720;
			SoTN_main.rcos(c, m);
			c.S0 = c.S4 << 8;
			c.A0 = c.S0;
			// Multiplies the rcos result by 96 and shifts it right 12 keeping the sign. A result
			// of 4096 adds 96 to offset 2's value, and -4096 subtracts 96.
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 5;
			c.V0 = psm.ReadU16(c.S3 + 2);
			c.V1 = (uint)((int)c.V1 >> 12);
			c.V0 = c.V0 + c.V1;
			psm.WriteU16(c.S2 + 32, (ushort)c.V0);
			c.RA = 2149022760;
			SoTN_main.rcos(c, m);
			c.A0 = c.S1;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 5;
			c.V0 = psm.ReadU16(c.S3 + 2);
			c.V1 = (uint)((int)c.V1 >> 12);
			c.V0 = c.V0 + c.V1;
			psm.WriteU16(c.S2 + 44, (ushort)c.V0);
			c.RA = 2149022796;
			SoTN_main.rsin(c, m);
			c.A0 = c.S0;
			// Multiplies the rsin result by 3 and shifts it right 7 without sign, so 4096 gives
			// 96.
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 >> 7;
			psm.WriteU16(c.S2 + 34, (ushort)c.V1);
			c.RA = 2149022820;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 >> 7;
			c.V0 = 448;
			psm.WriteU16(c.S2 + 38, (ushort)c.V0);
			c.V0 = 1077;
			psm.WriteU16(c.S2 + 50, (ushort)c.V0);
			// The second sine value is written to offset 46 both inside the loop and after the
			// break, so all eight records receive it.
			c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
			if (c.V0 == 0u)
			{
				break;
			}
			psm.WriteU16(c.S2 + 46, (ushort)c.V1);
		}
		psm.WriteU16(c.S2 + 46, (ushort)c.V1);
		c.V1 = psm.ReadU16(c.S3 + 44);
		// Sets the starting values that the steps below change: 16 at offset 128, 0 at 130, 64 at
		// 132 and 0 at 134. It then advances the step at offset 44 and draws.
		c.V0 = 16;
		psm.WriteU16(c.S3 + 128, (ushort)c.V0);
		c.V0 = 64;
		psm.WriteU16(c.S3 + 130, (ushort)0);
		psm.WriteU16(c.S3 + 132, (ushort)c.V0);
		psm.WriteU16(c.S3 + 134, (ushort)0);
		c.V1 = c.V1 + 1;
		psm.WriteU16(c.S3 + 44, (ushort)c.V1);
		goto case_22;
		case_14:
		c.V1 = psm.ReadU16(c.S3 + 134);
		c.V0 = psm.ReadU16(c.S3 + 130);
		c.V1 = c.V1 + 4;
		c.V0 = c.V0 + 16;
		psm.WriteU16(c.S3 + 130, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
		psm.WriteU16(c.S3 + 134, (ushort)c.V1);
		goto case_18;
		case_15:
		c.V0 = psm.ReadU16(c.S3 + 124);
		c.V0 = c.V0 + 1;
		psm.WriteU16(c.S3 + 124, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
		goto case_18;
		case_16:
		c.V0 = psm.ReadU16(c.S3 + 132);
		c.V0 = c.V0 + 4;
		psm.WriteU16(c.S3 + 132, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
		if (c.V0 != 0u)
		{
			c.V0 = 255;
		}
		else
		{
			c.V0 = 255;
			psm.WriteU16(c.S3 + 132, (ushort)c.V0);
		}
		c.V0 = psm.ReadU16(c.S3 + 128);
		c.V0 = c.V0 + 4;
		psm.WriteU16(c.S3 + 128, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
		if (c.V0 != 0u)
		{
			goto case_22;
		}
		c.V0 = psm.ReadU16(c.S3 + 44);
		psm.WriteU16(c.S3 + 124, (ushort)0);
		goto case_19;
		case_17:
		c.V0 = psm.ReadU16(c.S3 + 124);
		c.V0 = c.V0 + 1;
		psm.WriteU16(c.S3 + 124, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 61 ? 1 : 0);
		case_18:
		if (c.V0 != 0u)
		{
			goto case_22;
		}
		c.V0 = psm.ReadU16(c.S3 + 44);
		case_19:
		c.V0 = c.V0 + 1;
		psm.WriteU16(c.S3 + 44, (ushort)c.V0);
		goto case_22;
		case_20:
		c.V0 = psm.ReadU16(c.S3 + 134);
		c.V0 = c.V0 - 1;
		psm.WriteU16(c.S3 + 134, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 < 0)
		{
			psm.WriteU16(c.S3 + 134, (ushort)0);
		}
		c.V0 = psm.ReadU16(c.S3 + 132);
		c.V0 = c.V0 - 4;
		psm.WriteU16(c.S3 + 132, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
		if (c.V0 == 0u)
		{
			c.V0 = 64;
		}
		else
		{
			c.V0 = 64;
			psm.WriteU16(c.S3 + 132, (ushort)c.V0);
		}
		c.V0 = psm.ReadU16(c.S3 + 128);
		c.V0 = c.V0 - 8;
		psm.WriteU16(c.S3 + 128, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 > 0)
		{
			goto case_22;
		}
		case_21:
		c.A0 = c.S3;
		c.RA = 2149023224;
		DestroyEntity_tt_002(c, m);
		goto case_23;
		case_22:
		c.A0 = 2148007936;
		c.A0 = c.A0 + 28652;
		c.V1 = psm.ReadU32(c.S3 + 100);
		c.A1 = (uint)(short)psm.ReadU16(c.S3 + 2);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = (uint)(short)psm.ReadU16(c.S3 + 128);
		c.V1 = c.A1 - c.V1;
		if ((int)c.V1 >= 0)
		{
			c.S2 = c.V0 + c.A0;
		}
		else
		{
			c.S2 = c.V0 + c.A0;
			c.V1 = 0;
		}
		c.V0 = c.V1;
		psm.WriteU16(c.S2 + 32, (ushort)c.V0);
		psm.WriteU16(c.S2 + 8, (ushort)c.V0);
		c.V0 = psm.ReadU16(c.S3 + 2);
		psm.WriteU16(c.S2 + 22, (ushort)0);
		psm.WriteU16(c.S2 + 10, (ushort)0);
		psm.WriteU16(c.S2 + 44, (ushort)c.V0);
		psm.WriteU16(c.S2 + 20, (ushort)c.V0);
		c.V0 = psm.ReadU16(c.S3 + 130);
		psm.WriteU16(c.S2 + 46, (ushort)c.V0);
		psm.WriteU16(c.S2 + 34, (ushort)c.V0);
		// The low byte of offset 132 is copied to bytes 4–6 and 28–30 of both records.
		c.V0 = psm.ReadU8(c.S3 + 132);
		psm.WriteU8(c.S2 + 30, (byte)c.V0);
		psm.WriteU8(c.S2 + 6, (byte)c.V0);
		psm.WriteU8(c.S2 + 29, (byte)c.V0);
		psm.WriteU8(c.S2 + 5, (byte)c.V0);
		psm.WriteU8(c.S2 + 28, (byte)c.V0);
		psm.WriteU8(c.S2 + 4, (byte)c.V0);
		c.V1 = (uint)(short)psm.ReadU16(c.S3 + 2);
		c.V0 = (uint)(short)psm.ReadU16(c.S3 + 128);
		c.S2 = psm.ReadU32(c.S2);
		c.V1 = c.V1 + c.V0;
		c.V0 = (uint)((int)c.V1 < 257 ? 1 : 0);
		if (c.V0 != 0u)
		{
			c.S4 = 0;
		}
		else
		{
			c.S4 = 0;
			c.V1 = 256;
		}
		c.V0 = c.V1;
		psm.WriteU16(c.S2 + 32, (ushort)c.V0);
		psm.WriteU16(c.S2 + 8, (ushort)c.V0);
		c.V0 = psm.ReadU16(c.S3 + 2);
		psm.WriteU16(c.S2 + 22, (ushort)0);
		psm.WriteU16(c.S2 + 10, (ushort)0);
		psm.WriteU16(c.S2 + 44, (ushort)c.V0);
		psm.WriteU16(c.S2 + 20, (ushort)c.V0);
		c.V0 = psm.ReadU16(c.S3 + 130);
		psm.WriteU16(c.S2 + 46, (ushort)c.V0);
		psm.WriteU16(c.S2 + 34, (ushort)c.V0);
		c.V0 = psm.ReadU8(c.S3 + 132);
		psm.WriteU8(c.S2 + 30, (byte)c.V0);
		psm.WriteU8(c.S2 + 6, (byte)c.V0);
		psm.WriteU8(c.S2 + 29, (byte)c.V0);
		psm.WriteU8(c.S2 + 5, (byte)c.V0);
		psm.WriteU8(c.S2 + 28, (byte)c.V0);
		psm.WriteU8(c.S2 + 4, (byte)c.V0);
		// The next eight linked records each get the low byte of offset 134 in bytes 4–6 and
		// 16–18, and zero in 28–30 and 40–42. Byte 28 is also written after the break, so the
		// eighth record gets it too.
		for (; ; )
		{
			Interrupts.Poll(c, m);
			c.S2 = psm.ReadU32(c.S2);
			c.V0 = psm.ReadU8(c.S3 + 134);
			c.S4 = c.S4 + 1;
			psm.WriteU8(c.S2 + 18, (byte)c.V0);
			psm.WriteU8(c.S2 + 6, (byte)c.V0);
			psm.WriteU8(c.S2 + 17, (byte)c.V0);
			psm.WriteU8(c.S2 + 5, (byte)c.V0);
			psm.WriteU8(c.S2 + 16, (byte)c.V0);
			psm.WriteU8(c.S2 + 4, (byte)c.V0);
			c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
			psm.WriteU8(c.S2 + 42, (byte)0);
			psm.WriteU8(c.S2 + 30, (byte)0);
			psm.WriteU8(c.S2 + 41, (byte)0);
			psm.WriteU8(c.S2 + 29, (byte)0);
			psm.WriteU8(c.S2 + 40, (byte)0);
			if (c.V0 == 0u)
			{
				break;
			}
			psm.WriteU8(c.S2 + 28, (byte)0);
		}
		psm.WriteU8(c.S2 + 28, (byte)0);
		case_23:
		c.RA = psm.ReadU32(c.SP + 36);
		c.S4 = psm.ReadU32(c.SP + 32);
		c.S3 = psm.ReadU32(c.SP + 28);
		c.S2 = psm.ReadU32(c.SP + 24);
		c.S1 = psm.ReadU32(c.SP + 20);
		c.S0 = psm.ReadU32(c.SP + 16);
		c.SP = c.SP + 40;
		return;
		case_24:
		c.V1 = 2147745792;
		c.V1 = psm.ReadU32(c.V1 - 14588);
		c.V0 = 67239936;
		if (c.V1 != 0u)
		{
			psm.WriteU32(c.S0 + 52, c.V0);
			func_80178BCC(c, m);
			return;
		}
		psm.WriteU32(c.S0 + 52, c.V0);
		c.V0 = 2147745792;
		// Otherwise calls the function in another global slot. A zero result goes to
		// func_80178BE8; a nonzero result goes to func_80178B68 with V0 loaded from a third slot.
		// Both receive A0=16.
		c.V0 = psm.ReadU32(c.V0 - 14208);
		c.RA = 2149026452;
		Dispatcher.Call(c, m, c.V0);
		if (c.V0 == 0u)
		{
			c.A0 = 16;
			func_80178BE8(c, m);
			return;
		}
		c.A0 = 16;
		c.V0 = 2147745792;
		c.V0 = psm.ReadU32(c.V0 - 14372);
		func_80178B68(c, m);
		return;
		case_25:
		c.V0 = 2147745792;
		// Calls a function pointer from a global slot. A zero result goes to func_80178BE8;
		// otherwise control passes to a fixed address through Dispatcher.Call.
		c.V0 = psm.ReadU32(c.V0 - 14204);
		c.RA = 2149026496;
		Dispatcher.Call(c, m, c.V0);
		if (c.V0 == 0u)
		{
			func_80178BE8(c, m);
			return;
		}
		Dispatcher.Call(c, m, 2149026504);
	}
}
