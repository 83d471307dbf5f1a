/*
 * Runs a per-call state machine for one entity whose address arrives in A0, choosing a branch from
 * the 16-bit step at offset +44 through a six-entry jump table read from memory. Steps of 6 or
 * more go straight to the exit, and table values with no matching label are run through
 * Dispatcher.Call. The first group of states does setup and claims a 52-byte record through a
 * routine called by pointer. It then moves the entity on a circle around that record's point using
 * rcos/rsin, with a 16.16 radius at +128 and a speed at +136. The later states walk the chain of
 * records linked through each record's first word, starting at +124. They set fields on every
 * record, fade the record kept at +128, and pass the chain to another routine called by pointer.
 * Most states advance by incrementing +44.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using C = ZalriVel.Runtime.Context.CpuContext;
using M = ZalriVel.Runtime.Memory.IMemory;

namespace Recompiled
{
	public static partial class SoTN_no1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801BDA0C(C c, M m)
		{
			PSMemory mem = (PSMemory)m;
			// Reserves a 32-byte frame; S0, S1, S2 and RA are saved at +16 to +28 and restored at
			// the shared exit label.
			c.SP = c.SP - 32u;
			mem.WriteU32(c.SP + 24u, c.S2);
			// S2 keeps the entity pointer for the whole first group of states, since the calls
			// below overwrite A0.
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 28u, c.RA);
			mem.WriteU32(c.SP + 20u, c.S1);
			mem.WriteU32(c.SP + 16u, c.S0);
			c.V1 = mem.ReadU16(c.S2 + 44u);
			// Unsigned compare, so only steps 0 to 5 index the table; larger steps fall through to
			// the exit and do nothing.
			c.V0 = (c.V1 < 6u ? 1u : 0u);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
			}
			else
			{
				// Table entries are 4 bytes wide, so step 3 reads the word at offset 12 of the
				// table.
				c.V0 = c.V1 << 2;
				c.At = 2149253120u;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At + 18392u);
				switch (c.V0)
				{
					case 2149309008u:
						goto L_func_us_801BDA0C_0;
					case 2149309328u:
						goto L_func_us_801BDA0C_4;
					case 2149309352u:
						goto L_func_us_801BDA0C_5;
					case 2149309492u:
						goto L_func_us_801BDA0C_7;
					case 2149309616u:
						goto L_func_us_801BDA0C_8;
					case 2149310004u:
						goto L_func_us_801BDA0C_10;
					case 2149310428u:
						goto L_func_us_801BDA0C_14;
					case 2149310452u:
						goto L_func_us_801BDA0C_15;
					case 2149310480u:
						goto L_func_us_801BDA0C_16;
					case 2149310656u:
						goto L_func_us_801BDA0C_17;
					case 2149310912u:
						goto L_func_us_801BDA0C_18;
					case 2149311012u:
						goto L_func_us_801BDA0C_19;
					default:
						// A table value with no matching label is treated as a code address and
						// dispatched; this path returns without restoring the saved registers or
						// SP.
						Dispatcher.Call(c, m, c.V0);
						return;
				}

				L_func_us_801BDA0C_0:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2504u;
				c.RA = 2149309024u;
				// Setup state: InitializeEntity_no1 receives a data pointer in A0, and this state
				// does not change +44 itself.
				InitializeEntity_no1(c, m);
				c.V0 = mem.ReadU8(c.S2 + 25u);
				c.V1 = mem.ReadU16(c.S2 + 48u);
				// Forces the low four bits of byte +25 on; the value is stored on both branches
				// below.
				c.V0 = c.V0 | 15u;
				c.V1 = c.V1 & 15u;
				// A parameter low nibble of 0 or 1 stores 128 at +108; any other nibble stores 32.
				c.V1 = (c.V1 < 2u ? 1u : 0u);
				if (c.V1 != 0)
				{
					mem.WriteU8(c.S2 + 25u, (byte)(c.V0));
				}
				else
				{
					mem.WriteU8(c.S2 + 25u, (byte)(c.V0));
					c.V0 = 32u;
					goto L_func_us_801BDA0C_1;
				}

				c.V0 = 128u;

				L_func_us_801BDA0C_1:
				mem.WriteU8(c.S2 + 108u, (byte)(c.V0));
				c.V0 = mem.ReadU16(c.S2 + 48u);
				c.V0 = c.V0 & 15u;
				// The parameter low nibble times 2 indexes a table of 16-bit values, and the
				// chosen value is copied to both +26 and +28.
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V1 = mem.ReadU16(c.At + 5516u);
				c.V0 = mem.ReadU16(c.S2 + 48u);
				c.V0 = c.V0 & 1u;
				mem.WriteU16(c.S2 + 26u, (ushort)(c.V1));
				if (c.V0 != 0)
				{
					mem.WriteU16(c.S2 + 28u, (ushort)(c.V1));
					// Odd parameters start the angle at +30 as 0xFC00 (−1024 as signed 16-bit);
					// even parameters start it at 0.
					c.V0 = 4294966272u;
					mem.WriteU16(c.S2 + 30u, (ushort)(c.V0));
					goto L_func_us_801BDA0C_2;
				}

				mem.WriteU16(c.S2 + 28u, (ushort)(c.V1));
				mem.WriteU16(c.S2 + 30u, (ushort)(0u));

				L_func_us_801BDA0C_2:
				c.V0 = mem.ReadU16(c.S2 + 48u);
				c.V1 = 64u;
				// +36 gets (64 − params) & 15; for example params 0x103 gives 61 & 15 = 13.
				c.V1 = c.V1 - c.V0;
				c.V0 = mem.ReadU16(c.S2 + 48u);
				c.V1 = c.V1 & 15u;
				// Bit 8 of the parameter picks 100 instead of 98 for +86; the same bit later picks
				// the animation table and the sign of the speed change.
				c.V0 = c.V0 & 256u;
				if (c.V0 == 0)
				{
					mem.WriteU16(c.S2 + 36u, (ushort)(c.V1));
				}
				else
				{
					mem.WriteU16(c.S2 + 36u, (ushort)(c.V1));
					c.V0 = 100u;
					goto L_func_us_801BDA0C_3;
				}

				c.V0 = 98u;

				L_func_us_801BDA0C_3:
				mem.WriteU16(c.S2 + 86u, (ushort)(c.V0));
				c.A0 = 1u;
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32(c.V0 - 14408u);
				c.A1 = 1u;
				c.RA = 2149309208u;
				// The result is sign-extended from 16 bits, and −1 sends the entity to
				// DestroyEntity_no1 instead of building a record.
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 4294967295u;
				if (c.A0 == c.V0)
				{
					c.V0 = c.A0 << 1;
					goto L_func_us_801BDA0C_12;
				}

				// Multiplies the index by 52 using shifts and adds, ((a×2 + a)×4 + a)×4; index 3
				// gives 156, which is then added to the array base.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.A1 = c.V0 + c.V1;
				c.V0 = mem.ReadU32(c.S2 + 52u);
				// Keeps the index at +100 and the record address at +124, and sets bit 0x800000 in
				// the flag word at +52.
				mem.WriteU32(c.S2 + 100u, (uint)(c.A0));
				c.A0 = mem.ReadU16(c.S2 + 2u);
				c.V1 = 8388608u;
				mem.WriteU32(c.S2 + 124u, (uint)(c.A1));
				c.V0 = c.V0 | c.V1;
				mem.WriteU32(c.S2 + 52u, (uint)(c.V0));
				// The record takes the entity's +2 and +6 as its +8 and +10, and later states use
				// that point as the circle centre.
				mem.WriteU16(c.A1 + 8u, (ushort)(c.A0));
				c.V0 = mem.ReadU16(c.S2 + 6u);
				mem.WriteU16(c.A1 + 10u, (ushort)(c.V0));
				c.V1 = mem.ReadU16(c.S2 + 36u);
				c.V0 = 10u;
				mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
				mem.WriteU16(c.A1 + 38u, (ushort)(c.V1));
				// Clears the flag byte +132 and the 16.16 radius at +128 before any motion starts.
				mem.WriteU8(c.S2 + 132u, (byte)(0u));
				mem.WriteU32(c.S2 + 128u, 0u);
				goto L_func_us_801BDA0C_13;

				L_func_us_801BDA0C_4:
				c.V1 = mem.ReadU8(c.S2 + 132u);
				c.V0 = 32847u;
				if (c.V1 == 0)
				{
					mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
					goto L_func_us_801BDA0C_13;
				}

				mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
				goto L_func_us_801BDA0C_6;

				L_func_us_801BDA0C_5:
				c.A0 = mem.ReadU16(c.S2 + 48u);
				c.V0 = 1u;
				// Only a parameter low byte of 1 animates and waits here; any other value advances
				// the step on the first call.
				c.V1 = c.A0 & 255u;
				if (c.V1 != c.V0)
				{
					c.V0 = c.A0 & 256u;
				}
				else
				{
					c.V0 = c.A0 & 256u;
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 5528u;
					if (c.V0 != 0)
					{
						c.A0 = 2149056512u;
						c.A0 = c.A0 + 5536u;
					}

					c.A1 = c.S2;
					c.RA = 2149309404u;
					AnimateEntity_no1(c, m);
					c.V0 = 2147745792u;
					c.V0 = mem.ReadU32(c.V0 - 13928u);
					// The routine is called with 1544 only on calls where the low four bits of the
					// word at −13928 are zero.
					c.V0 = c.V0 & 15u;
					if (c.V0 == 0)
					{
						c.V0 = 2147745792u;
						c.V0 = mem.ReadU32(c.V0 - 14372u);
						c.A0 = 1544u;
						c.RA = 2149309448u;
						Dispatcher.Call(c, m, c.V0);
					}

					c.V0 = 2149056512u;
					c.V0 = mem.ReadU32(c.V0 + 5488u);
					// Bit 3 of this word decides whether the step advances on this call.
					c.V0 = c.V0 & 8u;
					if (c.V0 == 0)
					{
						goto L_func_us_801BDA0C_13;
					}
				}

				L_func_us_801BDA0C_6:
				c.V0 = mem.ReadU16(c.S2 + 44u);
				c.V0 = c.V0 + 1u;
				mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
				goto L_func_us_801BDA0C_13;

				L_func_us_801BDA0C_7:
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32(c.V0 - 13928u);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0)
				{
					goto L_func_us_801BDA0C_13;
				}

				c.V0 = mem.ReadU16(c.S2 + 22u);
				c.V0 = c.V0 + 1u;
				mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
				c.V1 = mem.ReadU16(c.S2 + 22u);
				c.V0 = 32856u;
				// Signed compare against 32856; starting from 32847, the tenth counted call
				// reaches 32857 and ends this state.
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0)
				{
					goto L_func_us_801BDA0C_13;
				}

				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32(c.V0 - 14372u);
				c.A0 = 1556u;
				c.RA = 2149309572u;
				// On that call it invokes the routine with 1556, resets +22 to 32847 and advances
				// the step.
				Dispatcher.Call(c, m, c.V0);
				c.V0 = mem.ReadU16(c.S2 + 44u);
				c.V1 = 32847u;
				mem.WriteU16(c.S2 + 22u, (ushort)(c.V1));
				c.V1 = mem.ReadU16(c.S2 + 48u);
				c.V0 = c.V0 + 1u;
				mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
				c.V0 = 5u;
				// Compares the full 16-bit parameter, so only a value of exactly 5 sets byte +320.
				if (c.V1 != c.V0)
				{
					c.V0 = 1u;
					goto L_func_us_801BDA0C_13;
				}

				c.V0 = 1u;
				mem.WriteU8(c.S2 + 320u, (byte)(c.V0));
				goto L_func_us_801BDA0C_13;

				L_func_us_801BDA0C_8:
				c.S1 = mem.ReadU32(c.S2 + 128u);
				if ((int)c.S1 >= 0)
				{
					c.V0 = 65535u;
				}
				else
				{
					c.V0 = 65535u;
					c.S1 = c.S1 + c.V0;
				}

				c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
				c.S1 = (uint)((int)c.S1 >> 16);
				// The angle is the signed +30 minus 1024; rcos and rsin scale 1.0 to 4096, so the
				// product shifted right by 12 is the radius times the cosine.
				c.A0 = c.A0 - 1024u;
				c.RA = 2149309652u;
				SoTN_main.rcos(c, m);
				{
					long r = (long)((int)c.V0) * (long)((int)c.S1);
					c.LO = (uint)r;
					c.HI = (uint)(r >> 32);
				}

				c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
				c.A0 = c.A0 - 1024u;
				c.S0 = c.LO;
				c.S0 = (uint)((int)c.S0 >> 12);
				c.RA = 2149309680u;
				SoTN_main.rsin(c, m);
				{
					long r = (long)((int)c.V0) * (long)((int)c.S1);
					c.LO = (uint)r;
					c.HI = (uint)(r >> 32);
				}

				c.A1 = mem.ReadU32(c.S2 + 124u);
				c.V1 = mem.ReadU16(c.S2 + 48u);
				c.V0 = mem.ReadU16(c.A1 + 8u);
				c.V1 = c.V1 & 256u;
				// New x is the record's +8 plus radius×cos, and new y is the record's +10 plus
				// radius×sin, so the entity circles that point.
				c.S0 = c.S0 + c.V0;
				mem.WriteU16(c.S2 + 2u, (ushort)(c.S0));
				c.A0 = mem.ReadU16(c.A1 + 10u);
				c.V0 = c.LO;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 + c.A0;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 5528u;
				if (c.V1 == 0)
				{
					mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
				}
				else
				{
					mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 5536u;
				}

				c.A1 = c.S2;
				c.RA = 2149309756u;
				AnimateEntity_no1(c, m);
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32(c.V0 - 13928u);
				c.V0 = c.V0 & 15u;
				if (c.V0 == 0)
				{
					c.V0 = 2147745792u;
					c.V0 = mem.ReadU32(c.V0 - 14372u);
					c.A0 = 1544u;
					c.RA = 2149309800u;
					Dispatcher.Call(c, m, c.V0);
				}

				// The signed 16-bit delta for this parameter, from the table at +5492, is added to
				// the speed at +136, or subtracted when bit 8 is set.
				c.V1 = mem.ReadU16(c.S2 + 48u);
				c.V0 = c.V1 & 256u;
				if (c.V0 == 0)
				{
					c.V0 = c.V1 & 15u;
				}
				else
				{
					c.V0 = c.V1 & 15u;
					c.V0 = c.V0 << 1;
					c.At = 2149056512u;
					c.At = c.At + c.V0;
					c.V1 = (uint)((short)mem.ReadU16(c.At + 5492u));
					c.V0 = mem.ReadU32(c.S2 + 136u);
					c.V0 = c.V0 - c.V1;
					goto L_func_us_801BDA0C_9;
				}

				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = (uint)((short)mem.ReadU16(c.At + 5492u));
				c.V1 = mem.ReadU32(c.S2 + 136u);
				c.V0 = c.V0 + c.V1;

				L_func_us_801BDA0C_9:
				mem.WriteU32(c.S2 + 136u, (uint)(c.V0));
				c.V0 = mem.ReadU32(c.S2 + 128u);
				c.V1 = mem.ReadU32(c.S2 + 136u);
				// The radius grows by the speed on each call, and its absolute value is then
				// compared with 786432 (12 in 16.16).
				c.V0 = c.V0 + c.V1;
				mem.WriteU32(c.S2 + 128u, (uint)(c.V0));
				if ((int)c.V0 < 0)
				{
					c.V0 = 0u - c.V0;
				}

				c.V1 = 786432u;
				c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				// Beyond that radius the state sets byte +508 to 1 and advances; parameter 5 also
				// sets +320.
				if (c.V1 == 0)
				{
					c.A0 = 1u;
				}
				else
				{
					c.A0 = 1u;
					c.V0 = mem.ReadU16(c.S2 + 44u);
					c.V1 = mem.ReadU16(c.S2 + 48u);
					mem.WriteU8(c.S2 + 508u, (byte)(c.A0));
					c.V0 = c.V0 + 1u;
					mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
					c.V0 = 5u;
					if (c.V1 == c.V0)
					{
						mem.WriteU8(c.S2 + 320u, (byte)(c.A0));
					}
				}

				c.V0 = mem.ReadU8(c.S2 + 484u);
				// Byte +484 counts up by 1 per call and stops once it reaches 128.
				c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
				if (c.V0 == 0)
				{
					goto L_func_us_801BDA0C_13;
				}

				c.V0 = mem.ReadU8(c.S2 + 484u);
				c.V0 = c.V0 + 1u;
				mem.WriteU8(c.S2 + 484u, (byte)(c.V0));
				goto L_func_us_801BDA0C_13;

				L_func_us_801BDA0C_10:
				c.V0 = mem.ReadU8(c.S2 + 484u);
				c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
				// The same counter as in the previous state, now stepping by 2; from 127 it
				// reaches 129 and stops.
				if (c.V0 != 0)
				{
					c.V0 = mem.ReadU8(c.S2 + 484u);
					c.V0 = c.V0 + 2u;
					mem.WriteU8(c.S2 + 484u, (byte)(c.V0));
				}

				// Places the entity on the circle exactly as the previous state does, but with a
				// different pair of animation tables.
				c.S1 = mem.ReadU32(c.S2 + 128u);
				if ((int)c.S1 >= 0)
				{
					c.V0 = 65535u;
				}
				else
				{
					c.V0 = 65535u;
					c.S1 = c.S1 + c.V0;
				}

				c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
				c.S1 = (uint)((int)c.S1 >> 16);
				c.A0 = c.A0 - 1024u;
				c.RA = 2149310076u;
				SoTN_main.rcos(c, m);
				{
					long r = (long)((int)c.V0) * (long)((int)c.S1);
					c.LO = (uint)r;
					c.HI = (uint)(r >> 32);
				}

				c.A0 = (uint)((short)mem.ReadU16(c.S2 + 30u));
				c.A0 = c.A0 - 1024u;
				c.S0 = c.LO;
				c.S0 = (uint)((int)c.S0 >> 12);
				c.RA = 2149310104u;
				SoTN_main.rsin(c, m);
				{
					long r = (long)((int)c.V0) * (long)((int)c.S1);
					c.LO = (uint)r;
					c.HI = (uint)(r >> 32);
				}

				c.A1 = mem.ReadU32(c.S2 + 124u);
				c.V1 = mem.ReadU16(c.S2 + 48u);
				c.V0 = mem.ReadU16(c.A1 + 8u);
				c.V1 = c.V1 & 256u;
				c.S0 = c.S0 + c.V0;
				mem.WriteU16(c.S2 + 2u, (ushort)(c.S0));
				c.A0 = mem.ReadU16(c.A1 + 10u);
				c.V0 = c.LO;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 + c.A0;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 5544u;
				if (c.V1 == 0)
				{
					mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
				}
				else
				{
					mem.WriteU16(c.S2 + 6u, (ushort)(c.V0));
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 5552u;
				}

				c.A1 = c.S2;
				c.RA = 2149310180u;
				AnimateEntity_no1(c, m);
				c.V0 = mem.ReadU16(c.S2 + 48u);
				c.V1 = mem.ReadU16(c.S2 + 30u);
				c.V0 = c.V0 & 15u;
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				// The angle at +30 also turns on each call by an amount for this parameter, taken
				// from the table at +5504.
				c.V0 = mem.ReadU16(c.At + 5504u);
				c.A0 = mem.ReadU16(c.S2 + 48u);
				c.V1 = c.V1 + c.V0;
				c.V0 = c.A0 & 256u;
				if (c.V0 == 0)
				{
					mem.WriteU16(c.S2 + 30u, (ushort)(c.V1));
				}
				else
				{
					mem.WriteU16(c.S2 + 30u, (ushort)(c.V1));
					c.V0 = c.A0 & 15u;
					c.V0 = c.V0 << 1;
					c.At = 2149056512u;
					c.At = c.At + c.V0;
					c.V1 = (uint)((short)mem.ReadU16(c.At + 5492u));
					c.V0 = mem.ReadU32(c.S2 + 136u);
					c.V0 = c.V0 - c.V1;
					goto L_func_us_801BDA0C_11;
				}

				c.V0 = c.A0 & 15u;
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = (uint)((short)mem.ReadU16(c.At + 5492u));
				c.V1 = mem.ReadU32(c.S2 + 136u);
				c.V0 = c.V0 + c.V1;

				L_func_us_801BDA0C_11:
				mem.WriteU32(c.S2 + 136u, (uint)(c.V0));
				c.V0 = mem.ReadU32(c.S2 + 128u);
				c.V1 = mem.ReadU32(c.S2 + 136u);
				c.V0 = c.V0 + c.V1;
				c.V1 = 4194304u;
				// A signed radius above 4194304 (64 in 16.16) destroys the entity; no absolute
				// value is taken, so only positive growth ends this state.
				c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V1 == 0)
				{
					mem.WriteU32(c.S2 + 128u, (uint)(c.V0));
					goto L_func_us_801BDA0C_13;
				}

				mem.WriteU32(c.S2 + 128u, (uint)(c.V0));

				// Also reached when the setup routine returned −1.
				L_func_us_801BDA0C_12:
				c.A0 = c.S2;
				c.RA = 2149310336u;
				DestroyEntity_no1(c, m);
				goto L_func_us_801BDA0C_13;
			}

			L_func_us_801BDA0C_13:
			c.RA = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
			return;

			L_func_us_801BDA0C_14:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2408u;
			c.RA = 2149310444u;
			// Setup for the remaining states, which address the entity through S1; this state does
			// not change +44.
			InitializeEntity_no1(c, m);
			goto L_func_us_801BDA0C_24;

			L_func_us_801BDA0C_15:
			c.V0 = mem.ReadU8(c.S1 + 132u);
			if (c.V0 == 0)
			{
				goto L_func_us_801BDA0C_24;
			}

			c.V0 = mem.ReadU16(c.S1 + 44u);
			mem.WriteU8(c.S1 + 132u, (byte)(0u));
			goto L_func_us_801BDA0C_23;

			L_func_us_801BDA0C_16:
			c.A0 = 17u;
			c.V0 = 2147745792u;
			c.V0 = mem.ReadU32(c.V0 - 14368u);
			c.A1 = 48u;
			c.RA = 2149310504u;
			// Requests a record with arguments 17 and 48; −1 destroys the entity, and any other
			// result becomes a 52-byte record address as in the first group.
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = 4294967295u;
			if (c.A1 == c.V0)
			{
				c.V0 = c.A1 << 1;
			}
			else
			{
				c.V0 = c.A1 << 1;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.A0 = c.V0 + c.V1;
				c.V0 = mem.ReadU32(c.S1 + 52u);
				c.V1 = 8388608u;
				mem.WriteU32(c.S1 + 100u, (uint)(c.A1));
				mem.WriteU32(c.S1 + 124u, (uint)(c.A0));
				c.V0 = c.V0 | c.V1;
				if (c.A0 == 0)
				{
					mem.WriteU32(c.S1 + 52u, (uint)(c.V0));
				}
				else
				{
					mem.WriteU32(c.S1 + 52u, (uint)(c.V0));
					c.V0 = 8u;
					c.A1 = 208u;
					c.V1 = 51u;
					// Walks the chain through each record's first word and writes 8 to bytes +4 to
					// +6, 208 to +38 and 51 to +50 of every record.
					do
					{
						Interrupts.Poll(c, m);
						c.S0 = c.A0;
						mem.WriteU8(c.A0 + 6u, (byte)(c.V0));
						mem.WriteU8(c.A0 + 5u, (byte)(c.V0));
						mem.WriteU8(c.A0 + 4u, (byte)(c.V0));
						mem.WriteU16(c.A0 + 38u, (ushort)(c.A1));
						mem.WriteU16(c.A0 + 50u, (ushort)(c.V1));
						c.A0 = mem.ReadU32(c.A0);
					} while (c.A0 != 0);
				}

				// S0 ends on the last record visited, and its address is stored at +128 for the
				// fading states.
				mem.WriteU32(c.S1 + 128u, (uint)(c.S0));
				goto L_func_us_801BDA0C_22;
			}

			c.A0 = c.S1;
			c.RA = 2149310648u;
			DestroyEntity_no1(c, m);
			goto L_func_us_801BDA0C_24;

			L_func_us_801BDA0C_17:
			c.V1 = mem.ReadU32(c.S1 - 60u);
			if ((int)c.V1 >= 0)
			{
				c.V0 = (uint)((int)c.V1 >> 16);
			}
			else
			{
				c.V0 = (uint)((int)c.V1 >> 16);
				c.V0 = 65535u;
				c.V1 = c.V1 + c.V0;
				c.V0 = (uint)((int)c.V1 >> 16);
			}

			if ((int)c.V0 >= 0)
			{
				c.T0 = c.V0;
			}
			else
			{
				c.T0 = c.V0;
				c.T0 = 0u - c.V0;
			}

			c.A1 = 0u;
			c.A3 = 4294967188u;
			c.V0 = c.T0 << 16;
			c.V0 = (uint)((int)c.V0 >> 15);
			// A2 = 2×T0 + 64, computed from the low 16 bits of T0; T0 = 10 gives 84.
			c.A2 = c.V0 + 64u;
			c.A0 = mem.ReadU32(c.S1 + 124u);
			c.V0 = mem.ReadU16(c.S1 + 6u);
			c.T3 = mem.ReadU16(c.S1 + 2u);
			c.T1 = c.V0 - 40u;
			c.T2 = c.T3 - c.T0;
			// The first 32 records get x from T3−T0−32 up to T3−T0−1 and y from +6−72 up to +6−41.
			// Their +12 falls from 2×T0+64 by 2 per record, and their +13 falls from 148 by 2.
			while (true)
			{
				Interrupts.Poll(c, m);
				mem.WriteU8(c.A0 + 13u, (byte)(c.A3));
				c.A3 = c.A3 - 2u;
				mem.WriteU8(c.A0 + 12u, (byte)(c.A2));
				c.V0 = c.A1 - 32u;
				c.A1 = c.A1 + 1u;
				c.V1 = c.T2 + c.V0;
				c.V0 = c.T1 + c.V0;
				mem.WriteU16(c.A0 + 10u, (ushort)(c.V0));
				c.V0 = (uint)((int)c.A1 < 32 ? 1 : 0);
				mem.WriteU16(c.A0 + 8u, (ushort)(c.V1));
				c.A0 = mem.ReadU32(c.A0);
				if (c.V0 == 0)
				{
					break;
				}

				c.A2 = c.A2 - 2u;
			}

			c.A2 = c.A2 - 2u;
			if (c.A0 == 0)
			{
				c.V0 = c.T0 << 16;
			}
			else
			{
				c.V0 = c.T0 << 16;
				c.V1 = c.T3 - c.T0;
				c.V0 = (uint)((int)c.V0 >> 15);
				c.A1 = 84u;
				// Every later record sits at (T3−T0, +6−40) with +12 = 2×T0 and +13 = 84, which
				// continues both downward ramps of the first 32.
				do
				{
					Interrupts.Poll(c, m);
					mem.WriteU16(c.A0 + 8u, (ushort)(c.V1));
					mem.WriteU16(c.A0 + 10u, (ushort)(c.T1));
					mem.WriteU8(c.A0 + 12u, (byte)(c.V0));
					mem.WriteU8(c.A0 + 13u, (byte)(c.A1));
					c.A0 = mem.ReadU32(c.A0);
				} while (c.A0 != 0);
			}

			// While +132 is zero the chain is only repositioned; once it is set, the record at
			// +128 moves to 0,0 with +12 and +13 set to 255.
			c.V0 = mem.ReadU8(c.S1 + 132u);
			c.S0 = mem.ReadU32(c.S1 + 128u);
			if (c.V0 == 0)
			{
				c.V1 = 255u;
				goto L_func_us_801BDA0C_24;
			}

			c.V1 = 255u;
			c.V0 = mem.ReadU8(c.S0 + 4u);
			mem.WriteU16(c.S0 + 8u, (ushort)(0u));
			mem.WriteU16(c.S0 + 10u, (ushort)(0u));
			mem.WriteU8(c.S0 + 12u, (byte)(c.V1));
			// While its byte +4 is below 248, bytes +4 to +6 of that record rise by 8 per call; at
			// 248 or more the state sets +320 and advances.
			c.V0 = (uint)(c.V0 < 248u ? 1u : 0u);
			if (c.V0 == 0)
			{
				mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
			}
			else
			{
				mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
				c.V0 = mem.ReadU8(c.S0 + 4u);
				c.V0 = c.V0 + 8u;
				goto L_func_us_801BDA0C_20;
			}

			c.V0 = mem.ReadU16(c.S1 + 44u);
			c.V1 = 1u;
			mem.WriteU8(c.S1 + 320u, (byte)(c.V1));
			goto L_func_us_801BDA0C_23;

			L_func_us_801BDA0C_18:
			c.A0 = mem.ReadU32(c.S1 + 124u);
			c.V0 = 1u;
			mem.WriteU8(c.A0 + 7u, (byte)(c.V0));
			c.V0 = 255u;
			mem.WriteU8(c.A0 + 5u, (byte)(c.V0));
			mem.WriteU8(c.A0 + 6u, (byte)(c.V0));
			mem.WriteU8(c.A0 + 4u, (byte)(c.V0));
			c.V0 = 64u;
			mem.WriteU16(c.A0 + 38u, (ushort)(c.V0));
			c.A0 = mem.ReadU32(c.A0);
			if (c.A0 == 0)
			{
				c.V0 = 8u;
			}
			else
			{
				c.V0 = 8u;
				do
				{
					Interrupts.Poll(c, m);
					mem.WriteU16(c.A0 + 50u, (ushort)(c.V0));
					c.A0 = mem.ReadU32(c.A0);
				} while (c.A0 != 0);
			}

			// The record kept at +128 gets +50 = 49, which replaces the 8 if the walk reached it.
			c.A0 = mem.ReadU32(c.S1 + 128u);
			c.V0 = 49u;
			mem.WriteU16(c.A0 + 50u, (ushort)(c.V0));
			c.V0 = mem.ReadU16(c.S1 + 44u);
			c.V1 = 1u;
			mem.WriteU8(c.S1 + 320u, (byte)(c.V1));
			goto L_func_us_801BDA0C_23;

			L_func_us_801BDA0C_19:
			c.S0 = mem.ReadU32(c.S1 + 128u);
			// Bytes +4 to +6 of the record at +128 fall by 8 per call, since adding 248 wraps a
			// byte, until they drop below 9: 255, 247, …, 15, 7.
			c.V0 = mem.ReadU8(c.S0 + 4u);
			c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
			if (c.V0 != 0)
			{
				c.V1 = 3303800832u;
				goto L_func_us_801BDA0C_21;
			}

			c.V1 = 3303800832u;
			c.V0 = mem.ReadU8(c.S0 + 4u);
			c.V0 = c.V0 + 248u;

			L_func_us_801BDA0C_20:
			mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
			mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
			mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
			goto L_func_us_801BDA0C_24;

			L_func_us_801BDA0C_21:
			c.V1 = c.V1 | 20165u;
			c.A0 = mem.ReadU32(c.S1 + 124u);
			c.V0 = 1u;
			mem.WriteU8(c.S1 + 320u, (byte)(c.V0));
			c.A0 = mem.ReadU32(c.A0);
			c.V0 = 2148007936u;
			c.V0 = c.V0 + 28652u;
			c.V0 = c.A0 - c.V0;
			long mult = (long)((int)c.V0) * (long)((int)c.V1);
			c.LO = (uint)mult;
			c.HI = (uint)(mult >> 32);
			c.V0 = 2147745792u;
			c.V0 = mem.ReadU32(c.V0 - 14412u);
			c.A0 = c.LO;
			c.A0 = (uint)((int)c.A0 >> 2);
			c.RA = 2149311124u;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = mem.ReadU32(c.S1 + 124u);
			// After that call the first record's link word is cleared, which detaches it from the
			// rest of the chain, and the step then advances.
			mem.WriteU32(c.A0, 0u);

			L_func_us_801BDA0C_22:
			c.V0 = mem.ReadU16(c.S1 + 44u);

			L_func_us_801BDA0C_23:
			c.V0 = c.V0 + 1u;
			mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));

			L_func_us_801BDA0C_24:
			c.RA = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
	}
}
