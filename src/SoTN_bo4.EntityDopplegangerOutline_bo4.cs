/*
 * Updates one entity whose record address arrives in A0 and is kept in S1, as a four-step state
 * machine keyed on the halfword at S1+44. Each call first checks three global values and tears the
 * entity down if any check fails. It then copies position fields from a fixed source block and
 * looks up a four-byte size entry through two pointer tables. Step 0 obtains a record index from a
 * routine reached through a stored pointer. Steps 1–3 animate the scale at +144 and the halfwords
 * at +26/+28. The rectangle is then written into the indexed record, sent through another stored
 * routine, colour-scaled, and followed by a call to func_us_801C5354.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static partial class SoTN_bo4
	{
		/// <summary>
		/// Entity fields used across calls: +44 is the step, +128 a countdown, +144 a brightness
		/// scale, +100 the record index obtained in step 0, and +20 a facing flag that mirrors the
		/// drawing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityDopplegangerOutline_bo4(CpuContext c, IMemory m)
		{
			var _p = (PSMemory)m;
			// Takes an 88-byte frame. Saved registers sit at SP+48..84, locals at SP+24, SP+32 and
			// SP+40, and outgoing call arguments at SP+16 and SP+20.
			c.SP = unchecked((uint)((int)c.SP + -88));
			_p.WriteU32(unchecked((uint)((int)c.SP + 52)), c.S1);
			c.S1 = c.A0;
			c.V1 = unchecked(16777216u);
			c.V0 = unchecked(2149384192u);
			c.V0 = _p.ReadU32(unchecked((uint)((int)c.V0 + 19836)));
			c.V1 = unchecked((uint)((int)c.V1 | 7));
			_p.WriteU32(unchecked((uint)((int)c.SP + 84)), c.RA);
			_p.WriteU32(unchecked((uint)((int)c.SP + 80)), c.FP);
			_p.WriteU32(unchecked((uint)((int)c.SP + 76)), c.S7);
			_p.WriteU32(unchecked((uint)((int)c.SP + 72)), c.S6);
			_p.WriteU32(unchecked((uint)((int)c.SP + 68)), c.S5);
			_p.WriteU32(unchecked((uint)((int)c.SP + 64)), c.S4);
			_p.WriteU32(unchecked((uint)((int)c.SP + 60)), c.S3);
			_p.WriteU32(unchecked((uint)((int)c.SP + 56)), c.S2);
			// V1 is 0x01000007 here, so any set bit among those in the fixed word sends the entity
			// straight to teardown without drawing.
			c.V0 = unchecked((uint)((int)c.V0 & (int)c.V1));
			_p.WriteU32(unchecked((uint)((int)c.SP + 48)), c.S0);
			if (c.V0 != 0u)
			{
				goto L_801CD038;
			}
			c.S0 = unchecked(2147942400u);
			c.S0 = unchecked((uint)((int)c.S0 + 25388));
			// The halfword is sign-extended and only zero fails. S0 keeps this address and is
			// reused later as S0-48.
			c.V0 = unchecked((uint)(short)_p.ReadU16(c.S0));
			if (c.V0 == 0u)
			{
				goto L_801CD038;
			}
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25390);
			// Only the low 15 bits of this halfword count; the same masked value is the table
			// index a few lines below.
			c.V0 = unchecked(c.V0 & 32767u);
			if (c.V0 == 0u)
			{
				goto L_801CD038;
			}
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25306);
			// Copies the source block's halfwords into entity +2, +6, +20 and later +30. S3 and S7
			// read back +2 and +6 as the working x and y.
			_p.WriteU16(c.S1 + 2u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25310);
			c.S3 = _p.ReadU16(c.S1 + 2);
			_p.WriteU16(c.S1 + 6u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25324);
			_p.WriteU16(c.S1 + 20u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25390);
			c.S7 = _p.ReadU16(c.S1 + 6);
			c.V0 = unchecked(c.V0 & 32767u);
			// Masked index times 4 selects a 32-bit pointer. That pointer's first halfword, masked
			// the same way, indexes a second pointer table.
			c.V0 = unchecked(c.V0 << 2);
			c.At = unchecked(2149253120u);
			c.At += c.V0;
			c.A0 = unchecked(_p.ReadU32(c.At + 2680u));
			c.A1 = unchecked(2147942400u);
			c.A1 = _p.ReadU16(c.A1 + 25334);
			c.V0 = _p.ReadU16(c.A0);
			c.A0 = unchecked(c.A0 + 2u);
			c.T1 = _p.ReadU16(c.A0);
			c.V0 = unchecked(c.V0 & 32767u);
			c.V0 = unchecked(c.V0 << 2);
			c.At = unchecked(2149056512u);
			c.At += c.V0;
			c.V0 = unchecked(_p.ReadU32(c.At + 17244u));
			c.T0 = _p.ReadU16(c.A0 + 2u);
			// The four bytes at V0 give width, height and two offsets, which are added below to
			// the halfwords at A0+2 and A0+4.
			c.A2 = _p.ReadU8(c.V0);
			c.V1 = _p.ReadU8(c.V0 + 1u);
			c.A3 = _p.ReadU8(c.V0 + 2u);
			c.A0 = _p.ReadU8(c.V0 + 3u);
			_p.WriteU16(c.S1 + 30u, (ushort)c.A1);
			// FP is the first byte plus 4, and SP+32 is (FP&255)-4. A first byte of 20 gives FP 24
			// and a stored width of 20. SP+40 similarly holds the second byte, through the +1 and
			// -1 round trip.
			c.FP = unchecked(c.A2 + 4u);
			c.V1 = unchecked(c.V1 + 1u);
			c.V0 = unchecked(c.FP & 255u);
			c.V0 = unchecked(c.V0 - 4u);
			c.V1 = unchecked(c.V1 & 255u);
			c.V1 = unchecked(c.V1 - 1u);
			_p.WriteU16(c.SP + 32u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU8(c.V0 + 25329);
			// SP+24 becomes the vertical offset: third halfword of the entry plus the fourth byte.
			c.T0 = unchecked(c.T0 + c.A0);
			_p.WriteU16(c.SP + 40u, (ushort)c.V1);
			_p.WriteU16(c.SP + 24u, (ushort)c.T0);
			c.V1 = _p.ReadU16(c.S1 + 48);
			// Entity byte +25 becomes the source byte with its two low bits forced on; it is
			// passed later as A3 to the drawing routine.
			c.V0 = unchecked(c.V0 | 3u);
			// S5 is bits 8–14 of the halfword at +48. For 0x0305 that gives 3.
			c.V1 = unchecked(c.V1 & 32512u);
			c.V1 = unchecked(c.V1 >> 8);
			c.S5 = c.V1;
			c.A0 = c.V1;
			c.A1 = unchecked(c.V1 << 2);
			_p.WriteU8(c.S1 + 25u, (byte)c.V0);
			c.V0 = unchecked(c.A1 + c.A0);
			c.V0 = unchecked(c.V0 << 1);
			c.V1 = unchecked(2149056512u);
			c.V1 = unchecked(c.V1 + 7028u);
			// S4 = table base + S5*10, built as (S5*4+S5)*2. S5 = 3 gives +30. Halfwords 0, 2 and
			// 4 of the entry are colour factors, and 6 and 8 are used in step 0.
			c.S4 = unchecked(c.V0 + c.V1);
			c.V1 = _p.ReadU16(c.S1 + 44);
			c.V0 = 1u;
			// S6 is the horizontal offset: second halfword of the entry plus the third byte.
			c.S6 = unchecked(c.T1 + c.A3);
			// Step 1 goes to L_801CCC8C, 0 to L_801CCC74, 2 to L_801CCD28 and 3 to L_801CD010. Any
			// other step skips animation and only draws.
			if (c.V1 == c.V0)
			{
				goto L_801CCC8C;
			}
			c.V0 = unchecked((int)c.V1 < 2 ? 1u : 0u);
			if (c.V0 != 0u)
			{
				c.A0 = 4u;
				if (c.V1 == 0u)
				{
					goto L_801CCC74;
				}
				goto L_801CD0B4;
			}
			c.V0 = 2u;
			if (c.V1 == c.V0)
			{
				c.V0 = 3u;
				goto L_801CCD28;
			}
			c.V0 = 3u;
			if (c.V1 != c.V0)
			{
				goto L_801CD0B4;
			}
			goto L_801CD010;
			L_801CCC74:
			c.V0 = 2147745792u;
			c.V0 = _p.ReadU32(c.V0 - 14408u);
			c.A1 = 1u;
			c.RA = 2149369964u;
			// The routine read from the fixed pointer is called with A0=4 and A1=1. Its result is
			// kept as a signed 16-bit record index, and -1 means none was available, which tears
			// the entity down.
			Dispatcher.Call(c, m, c.V0);
			c.V0 = unchecked(c.V0 << 16);
			c.V0 = unchecked((uint)((int)c.V0 >> 16));
			c.V1 = unchecked(4294967295u);
			_p.WriteU32(c.S1 + 100u, c.V0);
			if (c.V0 == c.V1)
			{
				goto L_801CD038;
			}
			c.S2 = 0u;
			c.A1 = 16u;
			c.A0 = unchecked(c.S0 - 48u);
			c.V1 = unchecked(_p.ReadU32(c.S1 + 100));
			c.V0 = unchecked(276824064u);
			_p.WriteU32(c.S1 + 52u, c.V0);
			c.V0 = unchecked(c.V1 << 1);
			c.V0 = unchecked(c.V0 + c.V1);
			// Record address = base + index*52, computed as ((i*2+i)*4+i)*4; index 2 lands 104
			// bytes in.
			c.V0 = unchecked(c.V0 << 2);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 2);
			c.V1 = unchecked(2148007936u);
			c.V1 = unchecked(c.V1 + 28652u);
			c.S0 = unchecked(c.V0 + c.V1);
			// Runs exactly once: S2 goes from 0 to 1, and the test (int)S2 <= 0 then fails.
			L_801CCD00:
			Interrupts.Poll(c, m);
			_p.WriteU16(c.S0 + 26u, (ushort)c.A1);
			c.V0 = _p.ReadU16(c.S4 + 6);
			_p.WriteU16(c.S0 + 14u, (ushort)c.V0);
			c.V0 = _p.ReadU16(c.A0);
			c.V0 = unchecked(c.V0 + 2u);
			// A0 is S0-48, the fixed halfword also used at the end of drawing, so +38 gets that
			// value plus 2.
			_p.WriteU16(c.S0 + 38u, (ushort)c.V0);
			c.V0 = _p.ReadU16(c.S4 + 8);
			c.S2 = unchecked(c.S2 + 1u);
			c.V0 = unchecked(c.V0 + 6u);
			_p.WriteU16(c.S0 + 50u, (ushort)c.V0);
			// The record's first word links to the next record, which becomes S0.
			c.S0 = unchecked(_p.ReadU32(c.S0));
			if (unchecked((int)c.S2) <= 0)
			{
				goto L_801CCD00;
			}
			c.V1 = c.S5;
			// An S5 of 23 or more skips the setup table and only advances the step.
			c.V0 = unchecked(c.V1 < 23 ? 1u : 0u);
			if (c.V0 == 0u)
			{
				c.V0 = unchecked(c.V1 << 2);
				goto L_801CCE44;
			}
			c.V0 = unchecked(c.V1 << 2);
			c.At = unchecked(2149253120u);
			c.At += c.V0;
			c.V0 = unchecked(_p.ReadU32(c.At + 17944u));
			// The loaded jump target is matched against the known labels. The cases set brightness
			// 128, 192, 256 or 128, and the last also adds 96 to both +26 and +28. An unmatched
			// target is run through Dispatcher and the method returns at once.
			switch (c.V0)
			{
				case 2149370136u: goto L_801CD068;
				case 2149370176u: goto L_801CD078;
				case 2149370216u: goto L_801CD088;
				case 2149370256u: goto L_801CD098;
				default: Dispatcher.Call(c, m, c.V0); return;
			}
			L_801CD068:
			c.V0 = 128u;
			_p.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25330);
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25332);
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			goto after_0;
			L_801CD078:
			c.V0 = 192u;
			_p.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25330);
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25332);
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			goto after_0;
			L_801CD088:
			c.V0 = 256u;
			_p.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25330);
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25332);
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			goto after_0;
			L_801CD098:
			c.V0 = 128u;
			_p.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25330);
			c.V0 = unchecked(c.V0 + 96u);
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25332);
			c.V0 = unchecked(c.V0 + 96u);
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			after_0:
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25338);
			_p.WriteU16(c.S1 + 34u, (ushort)c.V0);
			c.V1 = unchecked(2147942400u);
			c.V1 = _p.ReadU16(c.V1 + 25336);
			c.V0 = 8u;
			_p.WriteU16(c.S1 + 128u, (ushort)c.V0);
			_p.WriteU16(c.S1 + 32u, (ushort)c.V1);
			L_801CCE44:
			c.V0 = _p.ReadU16(c.S1 + 44);
			c.V0 = unchecked(c.V0 + 1u);
			goto L_801CCf10;
			L_801CCC8C:
			c.V0 = unchecked(c.A0 < 23 ? 1u : 0u);
			if (c.V0 == 0u)
			{
				goto L_801CD0B4;
			}
			c.At = unchecked(2149253120u);
			c.At += c.A1;
			c.V0 = unchecked(_p.ReadU32(c.At + 18040u));
			switch (c.V0)
			{
				case 2149370388u: goto L_801CCE7C;
				case 2149370404u: goto L_801CCE8C;
				default: Dispatcher.Call(c, m, c.V0); return;
			}
			L_801CCE7C:
			c.V0 = _p.ReadU16(c.S1 + 144);
			c.V0 = unchecked(c.V0 + 16u);
			_p.WriteU16(c.S1 + 144u, (ushort)c.V0);
			L_801CCE8C:
			c.V0 = _p.ReadU16(c.S1 + 128);
			c.V0 = unchecked(c.V0 - 1u);
			_p.WriteU16(c.S1 + 128u, (ushort)c.V0);
			// The countdown is tested on its low 16 bits. Starting from 8 it reaches zero on the
			// eighth call, which moves the entity to step 2.
			c.V0 = unchecked(c.V0 << 16);
			if (c.V0 != 0u)
			{
				goto L_801CD0B4;
			}
			c.V0 = _p.ReadU16(c.S1 + 44);
			c.V0 = unchecked(c.V0 + 1u);
			goto L_801CCf10;
			L_801CCD28:
			c.V0 = unchecked(c.A0 < 23 ? 1u : 0u);
			if (c.V0 == 0u)
			{
				goto L_801CD0B4;
			}
			c.At = unchecked(2149253120u);
			c.At += c.A1;
			c.V0 = unchecked(_p.ReadU32(c.At + 18136u));
			switch (c.V0)
			{
				case 2149370480u: goto L_801CD0EC;
				case 2149370532u: goto L_801CD110;
				case 2149370584u: goto L_801CD158;
				default: Dispatcher.Call(c, m, c.V0); return;
			}
			L_801CD0EC:
			c.V0 = _p.ReadU16(c.S1 + 26);
			c.V1 = _p.ReadU16(c.S1 + 144);
			c.V0 = unchecked(c.V0 + 8u);
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = _p.ReadU16(c.S1 + 28);
			c.V1 = unchecked(c.V1 - 5u);
			_p.WriteU16(c.S1 + 144u, (ushort)c.V1);
			c.V1 = unchecked(c.V1 << 16);
			c.V0 = unchecked(c.V0 + 8u);
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			if (unchecked((int)c.V1) >= 0)
			{
				goto L_801CD0B4;
			}
			goto L_801CD038;
			L_801CD110:
			c.V0 = _p.ReadU16(c.S1 + 26);
			c.V1 = _p.ReadU16(c.S1 + 144);
			c.V0 = unchecked(c.V0 + 2u);
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = _p.ReadU16(c.S1 + 28);
			c.V1 = unchecked(c.V1 - 16u);
			_p.WriteU16(c.S1 + 144u, (ushort)c.V1);
			c.V1 = unchecked(c.V1 << 16);
			c.V0 = unchecked(c.V0 + 2u);
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			if (unchecked((int)c.V1) >= 0)
			{
				goto L_801CD0B4;
			}
			goto L_801CD038;
			L_801CD158:
			c.V0 = _p.ReadU16(c.S1 + 26);
			c.V0 = unchecked(c.V0 - 8u);
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = _p.ReadU16(c.S1 + 28);
			c.V1 = unchecked((uint)(short)_p.ReadU16(c.S1 + 26));
			c.V0 = unchecked(c.V0 - 8u);
			c.V1 = unchecked((int)c.V1 < 257 ? 1u : 0u);
			if (c.V1 == 0u)
			{
				goto L_801CD1C4;
			}
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			c.V0 = 256u;
			_p.WriteU16(c.S1 + 26u, (ushort)c.V0);
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			c.V0 = _p.ReadU16(c.S1 + 44);
			c.V1 = 8u;
			_p.WriteU16(c.S1 + 128u, (ushort)c.V1);
			c.V0 = unchecked(c.V0 + 1u);
			L_801CCf10:
			_p.WriteU16(c.S1 + 44u, (ushort)c.V0);
			goto L_801CD0B4;
			L_801CD1C4:
			_p.WriteU16(c.S1 + 28u, (ushort)c.V0);
			goto L_801CD0B4;
			L_801CD010:
			c.V0 = _p.ReadU16(c.S1 + 128);
			c.V0 = unchecked(c.V0 - 1u);
			_p.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V0 = unchecked(c.V0 << 16);
			if (c.V0 != 0u)
			{
				goto L_801CD0B4;
			}
			L_801CD038:
			c.A0 = c.S1;
			c.RA = 2149370696u;
			Dispatcher.Call(c, m, 2149293524u);
			goto L_801CD648;
			L_801CD0B4:
			c.V0 = _p.ReadU16(c.S1 + 20);
			if (c.V0 != 0u)
			{
				goto L_801CD34C;
			}
			c.V0 = c.S3 + c.S6;
			goto L_801CD360;
			L_801CD34C:
			c.V0 = c.S3 - c.S6;
			L_801CD360:
			c.S3 = c.V0;
			c.S2 = 0u;
			// S6 = S3+1, S7 = y plus the vertical offset, and S5 = S3 plus the stored width,
			// giving the rectangle's edges.
			c.S6 = unchecked(c.S3 + 1u);
			c.T2 = _p.ReadU16(c.SP + 24);
			c.V1 = unchecked(_p.ReadU32(c.S1 + 100));
			c.V0 = unchecked(c.S7 + c.T2);
			c.T2 = _p.ReadU16(c.SP + 32);
			c.S7 = c.V0;
			c.V0 = unchecked(c.S3 + c.T2);
			c.S5 = c.V0;
			c.V0 = unchecked(c.V1 << 1);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 2);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 2);
			c.V1 = unchecked(2148007936u);
			c.V1 = unchecked(c.V1 + 28652u);
			c.S0 = unchecked(c.V0 + c.V1);
			// The drawing loop walks the same record chain, and the S2 counter again limits it to
			// one pass.
			L_801CD3E0:
			Interrupts.Poll(c, m);
			c.V0 = _p.ReadU16(c.S1 + 20);
			if (c.V0 == 0u)
			{
				goto L_801CD588;
			}
			c.T2 = _p.ReadU16(c.SP + 32);
			// When mirrored, the corners at +20/+44 get S3+1 and those at +8/+32 get S3-width+1,
			// so the quad spans leftward.
			_p.WriteU16(c.S0 + 44u, (ushort)c.S6);
			_p.WriteU16(c.S0 + 20u, (ushort)c.S6);
			c.V0 = unchecked(c.S3 - c.T2);
			c.V0 = unchecked(c.V0 + 1u);
			_p.WriteU16(c.S0 + 32u, (ushort)c.V0);
			_p.WriteU16(c.S0 + 8u, (ushort)c.V0);
			goto L_801CD5C4;
			L_801CD588:
			_p.WriteU16(c.S0 + 32u, (ushort)c.S3);
			_p.WriteU16(c.S0 + 8u, (ushort)c.S3);
			_p.WriteU16(c.S0 + 44u, (ushort)c.S5);
			_p.WriteU16(c.S0 + 20u, (ushort)c.S5);
			L_801CD5C4:
			_p.WriteU16(c.S0 + 22u, (ushort)c.S7);
			_p.WriteU16(c.S0 + 10u, (ushort)c.S7);
			c.T2 = _p.ReadU16(c.SP + 40);
			c.V0 = unchecked(c.S7 + c.T2);
			_p.WriteU16(c.S0 + 46u, (ushort)c.V0);
			_p.WriteU16(c.S0 + 34u, (ushort)c.V0);
			c.V0 = _p.ReadU16(c.S1 + 20);
			if (c.V0 != 0u)
			{
				goto L_801CD63C;
			}
			// The byte pairs at 12/24/36/48 are horizontal texture coordinates. They are 4 and FP
			// normally, and FP-1 and 3 when mirrored, so the texture is flipped.
			c.T2 = 4u;
			_p.WriteU8(c.S0 + 36u, (byte)c.T2);
			_p.WriteU8(c.S0 + 12u, (byte)c.T2);
			_p.WriteU8(c.S0 + 48u, (byte)c.FP);
			_p.WriteU8(c.S0 + 24u, (byte)c.FP);
			goto L_801CD650;
			L_801CD63C:
			c.T2 = 4u;
			c.V0 = unchecked(c.FP - 1u);
			c.V1 = unchecked(c.T2 - 1u);
			_p.WriteU8(c.S0 + 36u, (byte)c.V0);
			_p.WriteU8(c.S0 + 12u, (byte)c.V0);
			_p.WriteU8(c.S0 + 48u, (byte)c.V1);
			_p.WriteU8(c.S0 + 24u, (byte)c.V1);
			L_801CD650:
			c.T2 = _p.ReadU16(c.SP + 40);
			c.V0 = unchecked(c.T2 + 1u);
			c.T2 = 1u;
			_p.WriteU8(c.S0 + 25u, (byte)c.T2);
			_p.WriteU8(c.S0 + 13u, (byte)c.T2);
			_p.WriteU8(c.S0 + 49u, (byte)c.V0);
			_p.WriteU8(c.S0 + 37u, (byte)c.V0);
			// The drawing routine gets sign-extended x and y, the entity, byte +25, and on the
			// stack the record and the facing flag.
			c.A0 = unchecked((uint)(short)_p.ReadU16(c.S1 + 2));
			c.A1 = unchecked((uint)(short)_p.ReadU16(c.S1 + 6));
			c.A3 = _p.ReadU8(c.S1 + 25);
			_p.WriteU32(c.SP + 16u, c.S0);
			c.V0 = _p.ReadU16(c.S1 + 20);
			_p.WriteU32(c.SP + 20u, c.V0);
			c.V0 = unchecked(2147745792u);
			c.V0 = unchecked(_p.ReadU32(c.V0 - 14352u));
			c.A2 = c.S1;
			c.RA = 2149371032u;
			Dispatcher.Call(c, m, c.V0);
			c.V1 = unchecked((uint)(short)_p.ReadU16(c.S4));
			c.V0 = unchecked((uint)(short)_p.ReadU16(c.S1 + 144));
			// Each colour is the table factor times the brightness divided by 256, rounded toward
			// zero. For example, 200*128 = 25600 gives 100. Each result is written to four bytes,
			// one per corner.
			long _mul_1 = unchecked((long)(int)c.V1 * (long)(int)c.V0);
			c.LO = unchecked((uint)_mul_1);
			c.HI = unchecked((uint)(_mul_1 >> 32));
			c.V0 = c.LO;
			if (unchecked((int)c.V0) >= 0)
			{
				goto L_801CD79C;
			}
			c.V0 = unchecked(c.V0 + 255u);
			L_801CD79C:
			c.V0 = unchecked(c.V0 >> 8);
			_p.WriteU8(c.S0 + 40u, (byte)c.V0);
			_p.WriteU8(c.S0 + 28u, (byte)c.V0);
			_p.WriteU8(c.S0 + 16u, (byte)c.V0);
			_p.WriteU8(c.S0 + 4u, (byte)c.V0);
			c.V1 = unchecked((uint)(short)_p.ReadU16(c.S4 + 2));
			c.V0 = unchecked((uint)(short)_p.ReadU16(c.S1 + 144));
			long _mul_2 = unchecked((long)(int)c.V1 * (long)(int)c.V0);
			c.LO = unchecked((uint)_mul_2);
			c.HI = unchecked((uint)(_mul_2 >> 32));
			c.V0 = c.LO;
			if (unchecked((int)c.V0) >= 0)
			{
				goto L_801CD7D4;
			}
			c.V0 = unchecked(c.V0 + 255u);
			L_801CD7D4:
			c.V0 = unchecked(c.V0 >> 8);
			_p.WriteU8(c.S0 + 41u, (byte)c.V0);
			_p.WriteU8(c.S0 + 29u, (byte)c.V0);
			_p.WriteU8(c.S0 + 17u, (byte)c.V0);
			_p.WriteU8(c.S0 + 5u, (byte)c.V0);
			c.V1 = unchecked((uint)(short)_p.ReadU16(c.S4 + 4));
			c.V0 = unchecked((uint)(short)_p.ReadU16(c.S1 + 144));
			long _mul_3 = unchecked((long)(int)c.V1 * (long)(int)c.V0);
			c.LO = unchecked((uint)_mul_3);
			c.HI = unchecked((uint)(_mul_3 >> 32));
			c.V0 = c.LO;
			if (unchecked((int)c.V0) >= 0)
			{
				goto L_801CD81C;
			}
			// S2 is incremented on both paths, so the loop ends after this pass.
			c.S2 = unchecked(c.S2 + 1u);
			c.V0 = unchecked(c.V0 + 255u);
			goto L_801CD820;
			L_801CD81C:
			c.S2 = unchecked(c.S2 + 1u);
			L_801CD820:
			c.V0 = unchecked(c.V0 >> 8);
			_p.WriteU8(c.S0 + 42u, (byte)c.V0);
			_p.WriteU8(c.S0 + 30u, (byte)c.V0);
			_p.WriteU8(c.S0 + 18u, (byte)c.V0);
			_p.WriteU8(c.S0 + 6u, (byte)c.V0);
			c.V0 = unchecked(2147942400u);
			c.V0 = _p.ReadU16(c.V0 + 25340);
			c.V0 = unchecked(c.V0 + 2u);
			// +38 gets the fixed halfword plus 2, the same value step 0 wrote.
			_p.WriteU16(c.S0 + 38u, (ushort)c.V0);
			c.S0 = unchecked(_p.ReadU32(c.S0));
			if (unchecked((int)c.S2) <= 0)
			{
				c.A0 = 1u;
				goto L_801CD3E0;
			}
			c.A0 = 1u;
			c.A1 = 1u;
			c.RA = 2149371228u;
			// After drawing, func_us_801C5354 is called with A0=1 and A1=1.
			func_us_801C5354(c, m);
			L_801CD648:
			c.RA = _p.ReadU32(unchecked((uint)((int)c.SP + 84)));
			c.FP = _p.ReadU32(unchecked((uint)((int)c.SP + 80)));
			c.S7 = _p.ReadU32(unchecked((uint)((int)c.SP + 76)));
			c.S6 = _p.ReadU32(unchecked((uint)((int)c.SP + 72)));
			c.S5 = _p.ReadU32(unchecked((uint)((int)c.SP + 68)));
			c.S4 = _p.ReadU32(unchecked((uint)((int)c.SP + 64)));
			c.S3 = _p.ReadU32(unchecked((uint)((int)c.SP + 60)));
			c.S2 = _p.ReadU32(unchecked((uint)((int)c.SP + 56)));
			c.S1 = _p.ReadU32(unchecked((uint)((int)c.SP + 52)));
			c.S0 = _p.ReadU32(unchecked((uint)((int)c.SP + 48)));
			c.SP = unchecked((uint)((int)c.SP + 88));
		}
	}
}
