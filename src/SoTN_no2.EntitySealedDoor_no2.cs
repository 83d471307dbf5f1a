/*
 * Runs one frame of a state machine for the entity whose address arrives in A0. It works on the
 * CpuContext registers and PSMemory as a called routine would: it pushes an 80-byte frame, keeps
 * the entity pointer in S1 and restores the saved registers on the normal exit path. The state
 * halfword at entity offset 44 selects a case through a table. Each case adjusts entity fields,
 * shared global words and a chain of 52-byte records reached from the index stored at entity
 * offset 100. Unless a case sets skipDraw, a common tail then recomputes record coordinates and
 * shade bytes from the value at offset 132, and writes four halfwords into a grid in memory.
 */
namespace Recompiled
{
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Memory;

	public static partial class SoTN_no2
	{
		/// <summary>
		/// All results are stores into memory: the entity, the records chained from it and global
		/// words. S0 to S7, FP and RA are saved at SP+40 to SP+76 so the body can use them freely.
		/// SP+16, SP+24 and SP+32 serve as scratch for the draw tail.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static void EntitySealedDoor_no2(CpuContext c, IMemory m)
		{
            var ps = (PSMemory)m;   // same as: (PSMemory) (object) m
			// Set on only two paths that must not reach the tail: the entity was just destroyed in
			// the first listed case, or the fourth listed case found the global word at 12028
			// already at 4 or more.
			bool skipDraw = false;

			c.SP = c.SP - 80;
			ps.WriteU32( c.SP + 44, c.S1 );
			// S1 holds the entity address for the whole method, and every entity field below is an
			// offset from it.
			c.S1 = c.A0;
			ps.WriteU32( c.SP + 76, c.RA );
			ps.WriteU32( c.SP + 72, c.FP );
			ps.WriteU32( c.SP + 68, c.S7 );
			ps.WriteU32( c.SP + 64, c.S6 );
			ps.WriteU32( c.SP + 60, c.S5 );
			ps.WriteU32( c.SP + 56, c.S4 );
			ps.WriteU32( c.SP + 52, c.S3 );
			ps.WriteU32( c.SP + 48, c.S2 );
			ps.WriteU32( c.SP + 40, c.S0 );
			c.V1 = ps.ReadU16( c.S1 + 44 );
			// The comparison is unsigned, so only states 0 to 5 use the table; any larger value
			// goes straight to the draw tail with skipDraw still false.
			c.V0 = ( ( c.V1 < 6u ) ? 1u : 0u );
			if (c.V0 != 0u)
			{
				// Table entries are four bytes wide, so state 3 reads the word 12 bytes past the
				// table start. The switch then matches that word.
				c.V0 = c.V1 << 2;
				c.At = 2149253120u;
				c.At = c.At + c.V0;
				c.V0 = ps.ReadU32( c.At + 11972 );
				switch (c.V0)
				{
				case 2149284316u:
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 2164u;
					c.RA = 2149284332u;
					InitializeEntity_no2(c, m);
					c.V0 = 7u;
					// Offset 84 becomes 7, or 0 when bit 4096 of the flags at offset 48 is set.
					// Offset 86 starts at 1, which later selects the first half of each tile entry
					// in the tail.
					ps.WriteU16( c.S1 + 84, (ushort)( c.V0 ));
					c.V0 = ps.ReadU16( c.S1 + 48 );
					c.V1 = 1u;
					c.V0 = c.V0 & 4096u;
					ps.WriteU16( c.S1 + 86, (ushort)( c.V1 ));
					if (c.V0 != 0u)
					{
						ps.WriteU16( c.S1 + 84, (ushort)( 0 ));
					}
					c.V0 = 2147942400u;
					c.V0 = ps.ReadU16( c.V0 + 13308 );
					c.V1 = ps.ReadU16( c.S1 + 48 );
					ps.WriteU16( c.S1 + 20, (ushort)( 0 ));
					// Offset 36 takes the global halfword at 13308 minus 32; every record's offset
					// 38 gets the same value in the loop below.
					c.V0 = c.V0 - 32u;
					ps.WriteU16( c.S1 + 36, (ushort)( c.V0 ));
					c.V0 = ps.ReadU16( c.S1 + 6 );
					c.V1 = c.V1 & 256u;
					c.V0 = c.V0 + 31u;
					ps.WriteU16( c.S1 + 6, (ushort)( c.V0 ));
					// Bit 256 of the flags picks the sign of the step kept at offset 134: -4
					// (0xFFFFFFFC, stored as a halfword) when set, +4 otherwise. The step is added
					// to offset 2 here and taken back out in the draw tail.
					if (c.V1 != 0u)
					{
						c.V0 = 4294967292u;
					}
					else
					{
						c.V0 = 4u;
					}
					ps.WriteU16( c.S1 + 134, (ushort)( c.V0 ));
					c.V0 = ps.ReadU16( c.S1 + 2 );
					c.V1 = ps.ReadU16( c.S1 + 134 );
					// The function pointer read from memory is called with A0 = 4 and A1 = 3, and
					// its V0 result becomes the record index used from here on.
					c.A0 = 4u;
					c.V0 = c.V0 + c.V1;
					ps.WriteU16( c.S1 + 2, (ushort)( c.V0 ));
					c.V0 = 2147745792u;
					c.V0 = ps.ReadU32( c.V0 - 14408 );
					c.A1 = 3u;
					c.RA = 2149284464u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
					// Only the low 16 bits are kept, sign-extended, so a returned 0xFFFF becomes
					// -1 (0xFFFFFFFF). That case destroys the entity and sets skipDraw so the tail
					// never touches its fields.
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int) c.V0 >> 16);
					c.V1 = 4294967295u;
					ps.WriteU32( c.S1 + 100, c.V0 );
					if (c.V0 == c.V1)
					{
						c.A0 = c.S1;
						c.RA = 2149284492u;
						DestroyEntity_no2(c, m);
						skipDraw = true;
						break;
					}
					c.T0 = 2149056512u;
					c.T0 = c.T0 + 3964u;
					c.V0 = 8388608u;
					c.V1 = ps.ReadU32( c.S1 + 52 );
					c.A0 = ps.ReadU16( c.S1 + 48 );
					// Sets bit 0x800000 in the word at offset 52 and keeps its other bits.
					c.V1 = c.V1 | c.V0;
					c.A0 = c.A0 & 4096u;
					ps.WriteU32( c.S1 + 52, c.V1 );
					// With flag 4096 set, the byte table is read from 24 bytes further on, so a
					// different set of rows is copied into the records.
					if (c.A0 != 0u)
					{
						c.T0 = c.T0 + 24u;
					}
					c.S2 = 0u;
					c.V0 = ps.ReadU32( c.S1 + 100 );
					c.A0 = ps.ReadU16( c.S1 + 6 );
					// The record chain starts at base + index * 52: the shifts and adds give 2i,
					// 3i, 12i, 13i and finally 52i, so index 3 starts 156 bytes past the base.
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = 2148007936u;
					c.V0 = c.V0 + 28652u;
					c.S0 = c.V1 + c.V0;
					// A3 and A2 are offset 6 minus and plus 31. Offset 6 was already raised by 31,
					// so an entity that held 100 gives 100 and 162.
					c.A3 = c.A0 - 31u;
					// A zero start address skips the loop. Otherwise each record's word at offset
					// 0 is the next record address, and a zero there ends the chain.
					if (c.S0 != 0u)
					{
						c.A2 = c.A0 + 31u;
						c.A1 = 127u;
						// A0 points at the last byte of the current 8-byte row, so T0 and A0-6
						// through A0 cover the whole row. Both pointers advance by 8 per record,
						// so record n gets row n.
						c.A0 = c.T0 + 7u;
						do
						{
							ZalriVel.Runtime.Interrupts.Poll(c, m);
							// The eight row bytes land at record offsets 12, 24, 36, 48 and then
							// 13, 25, 37, 49, in that order.
							c.V0 = ps.ReadU8( c.T0 );
							ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
							c.V0 = ps.ReadU8( c.A0 - 6 );
							ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
							c.V0 = ps.ReadU8( c.A0 - 5 );
							ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
							c.V0 = ps.ReadU8( c.A0 - 4 );
							ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
							c.V0 = ps.ReadU8( c.A0 - 3 );
							ps.WriteU8( c.S0 + 13, (byte)( c.V0 ));
							c.V0 = ps.ReadU8( c.A0 - 2 );
							ps.WriteU8( c.S0 + 25, (byte)( c.V0 ));
							c.V0 = ps.ReadU8( c.A0 - 1 );
							ps.WriteU8( c.S0 + 37, (byte)( c.V0 ));
							c.V1 = ps.ReadU8( c.A0 );
							// Offsets 26 and 14 get 31 and 408, or 18 and 539 when flag 4096 is
							// set.
							c.V0 = 31u;
							ps.WriteU16( c.S0 + 26, (ushort)( c.V0 ));
							c.V0 = 408u;
							ps.WriteU16( c.S0 + 14, (ushort)( c.V0 ));
							ps.WriteU8( c.S0 + 49, (byte)( c.V1 ));
							c.V0 = ps.ReadU16( c.S1 + 48 );
							c.V0 = c.V0 & 4096u;
							if (c.V0 != 0u)
							{
								c.V0 = 18u;
								ps.WriteU16( c.S0 + 26, (ushort)( c.V0 ));
								c.V0 = 539u;
								ps.WriteU16( c.S0 + 14, (ushort)( c.V0 ));
							}
							c.V0 = 2147942400u;
							c.V0 = ps.ReadU16( c.V0 + 13308 );
							ps.WriteU16( c.S0 + 22, (ushort)( c.A3 ));
							ps.WriteU16( c.S0 + 10, (ushort)( c.A3 ));
							ps.WriteU16( c.S0 + 46, (ushort)( c.A2 ));
							ps.WriteU16( c.S0 + 34, (ushort)( c.A2 ));
							c.V0 = c.V0 - 32u;
							ps.WriteU16( c.S0 + 38, (ushort)( c.V0 ));
							if (c.S2 == 0u)
							{
								ps.WriteU16( c.S0 + 22, (ushort)( c.A3 ));
								ps.WriteU16( c.S0 + 10, (ushort)( c.A3 ));
								ps.WriteU16( c.S0 + 46, (ushort)( c.A2 ));
								ps.WriteU16( c.S0 + 34, (ushort)( c.A2 ));
							}
							// Offset 50 starts at 6, and twelve bytes at offsets 4-6, 16-18, 28-30
							// and 40-42 are all set to 127.
							c.V0 = 6u;
							ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
							c.V0 = 2u;
							ps.WriteU8( c.S0 + 5, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 6, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 4, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 17, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 18, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 16, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 29, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 30, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 28, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 41, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 42, (byte)( c.A1 ));
							ps.WriteU8( c.S0 + 40, (byte)( c.A1 ));
							// Bit 8 of offset 50 is set on exactly one record: index 2 when flag
							// 256 is clear, index 1 when it is set. The draw tail skips any record
							// carrying that bit.
							if (c.S2 == c.V0)
							{
								c.V0 = ps.ReadU16( c.S1 + 48 );
								c.V0 = c.V0 & 256u;
								if (c.V0 == 0u)
								{
									c.V0 = ps.ReadU16( c.S0 + 50 );
									c.V0 = c.V0 | 8u;
									ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
								}
							}
							c.V0 = 1u;
							c.A0 = c.A0 + 8u;
							if (c.S2 == c.V0)
							{
								c.V0 = ps.ReadU16( c.S1 + 48 );
								c.V0 = c.V0 & 256u;
								if (c.V0 != 0u)
								{
									c.V0 = ps.ReadU16( c.S0 + 50 );
									c.V0 = c.V0 | 8u;
									ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
								}
							}
							c.S2 = c.S2 + 1u;
							c.S0 = ps.ReadU32( c.S0 );
							c.T0 = c.T0 + 8u;
						}
						while (c.S0 != 0u);
					}
					c.A0 = c.S1;
					c.RA = 2149284972u;
					// A nonzero V0 from SealedDoorIsNearPlayer_no2 takes the first branch. A zero
					// result sets offset 132 to 3072 and marks records with bit 8 instead.
					SealedDoorIsNearPlayer_no2(c, m);
					if (c.V0 != 0u)
					{
						c.V0 = ps.ReadU16( c.S1 + 48 );
						c.V0 = c.V0 & 256u;
						// The two calls are exclusive. When flag 256 is clear, V0 is reloaded as
						// that same clear bit, so the second test fails. When the flag is set, V0
						// still holds the set bit from the first test. The call gets A2 = -6 or 6,
						// and offset 132 gets 4096 or 2048 to match.
						if (c.V0 == 0u)
						{
							c.A0 = 1602u;
							c.A1 = 96u;
							c.V0 = 2147745792u;
							c.V0 = ps.ReadU32( c.V0 - 14248 );
							c.A2 = 4294967290u;
							c.RA = 2149285024u;
							ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
							c.V0 = ps.ReadU16( c.S1 + 48 );
							c.V1 = 4096u;
							c.V0 = c.V0 & 256u;
							ps.WriteU16( c.S1 + 132, (ushort)( c.V1 ));
						}
						if (c.V0 != 0u)
						{
							c.A0 = 1602u;
							c.A1 = 96u;
							c.V0 = 2147745792u;
							c.V0 = ps.ReadU32( c.V0 - 14248 );
							c.A2 = 6u;
							c.RA = 2149285072u;
							ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
							c.V0 = 2048u;
							ps.WriteU16( c.S1 + 132, (ushort)( c.V0 ));
						}
						// The state jumps to 4 and offset 86 is cleared. The global words at 13284
						// and 12020 are zeroed, and 12028 gets 24.
						c.V0 = 4u;
						ps.WriteU16( c.S1 + 44, (ushort)( c.V0 ));
						c.V0 = 24u;
						ps.WriteU16( c.S1 + 86, (ushort)( 0 ));
						c.At = 2147942400u;
						ps.WriteU32( c.At + 13284, 0 );
						c.At = 2147942400u;
						ps.WriteU32( c.At + 12020, 0 );
						c.At = 2147942400u;
						ps.WriteU32( c.At + 12028, c.V0 );
					}
					else
					{
						c.V0 = 3072u;
						c.V1 = ps.ReadU32( c.S1 + 100 );
						ps.WriteU16( c.S1 + 132, (ushort)( c.V0 ));
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 2;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 2;
						c.V1 = 2148007936u;
						c.V1 = c.V1 + 28652u;
						c.S0 = c.V0 + c.V1;
						c.S2 = 0u;
						if (c.S0 != 0u)
						{
							// At most three records are visited. Each gets bit 8 in offset 50,
							// except the first one when flag 4096 is set, because the condition
							// spares only S2 = 0 under that flag.
							c.V1 = 3u;
							do
							{
								ZalriVel.Runtime.Interrupts.Poll(c, m);
								c.V0 = ps.ReadU16( c.S1 + 48 );
								c.V0 = c.V0 & 4096u;
								if (c.V0 == 0u || c.S2 != 0u)
								{
									c.V0 = ps.ReadU16( c.S0 + 50 );
									c.V0 = c.V0 | 8u;
									ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
								}
								c.S2 = c.S2 + 1u;
								if (c.S2 == c.V1)
								{
									break;
								}
								c.S0 = ps.ReadU32( c.S0 );
							}
							while (c.S0 != 0u);
						}
					}
					break;

				case 2149285260u:
				{
					// Nothing happens unless GetSideToPlayer_no2 returns a value different from
					// the global halfword at 13292 and the trigger test below passes.
					c.S0 = 2147942400u;
					c.S0 = ps.ReadU16( c.S0 + 13292 );
					c.RA = 2149285276u;
					GetSideToPlayer_no2(c, m);
					if (c.S0 == c.V0)
					{
						c.V0 = 25u;
						break;
					}
					c.V0 = 25u;
					c.V1 = 2147942400u;
					c.V1 = ps.ReadU16( c.V1 + 13316 );
					bool triggered;
					// When the global halfword at 13316 equals 25, the trigger is the global word
					// at -13920 being nonzero. For any other value it fires only when the halfword
					// is 1.
					if (c.V1 == c.V0)
					{
						c.V0 = 2147745792u;
						c.V0 = ps.ReadU32( c.V0 - 13920 );
						triggered = c.V0 != 0u;
					}
					else
					{
						triggered = c.V1 == 1u;
					}
					c.V0 = 1u;
					if (!triggered)
					{
						break;
					}
					c.A0 = c.S1;
					c.RA = 2149285340u;
					SealedDoorIsNearPlayer_no2(c, m);
					if (c.V0 == 0u)
					{
						break;
					}
					c.V0 = ps.ReadU16( c.S1 + 48 );
					c.V0 = c.V0 & 256u;
					// This is the same exclusive pair as in the first case: A2 = -6 when flag 256
					// is clear, 6 when set. A0 is reloaded with 1602 before the second test, so
					// that call still receives it after the first call.
					if (c.V0 == 0u)
					{
						c.A0 = 1602u;
						c.A1 = 96u;
						c.V0 = 2147745792u;
						c.V0 = ps.ReadU32( c.V0 - 14248 );
						c.A2 = 4294967290u;
						c.RA = 2149285392u;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
						c.V0 = ps.ReadU16( c.S1 + 48 );
						c.V0 = c.V0 & 256u;
					}
					c.A0 = 1602u;
					if (c.V0 != 0u)
					{
						c.A1 = 96u;
						c.V0 = 2147745792u;
						c.V0 = ps.ReadU32( c.V0 - 14248 );
						c.A2 = 6u;
						c.RA = 2149285436u;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
					}
					c.V0 = ps.ReadU32( c.S1 + 100 );
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = 2148007936u;
					c.V0 = c.V0 + 28652u;
					c.S0 = c.V1 + c.V0;
					c.S2 = 0u;
					// Clears bit 8 (the mask 65527 keeps every other bit) on record 0, and on
					// record 1 or 2 depending on flag 256. This undoes the marks set at setup, so
					// the tail handles those records again.
					if (c.S0 != 0u)
					{
						c.A0 = 1u;
						c.V1 = 2u;
						do
						{
							ZalriVel.Runtime.Interrupts.Poll(c, m);
							if (c.S2 == c.A0)
							{
								c.V0 = ps.ReadU16( c.S1 + 48 );
								c.V0 = c.V0 & 256u;
								if (c.V0 == 0u)
								{
									c.V0 = ps.ReadU16( c.S0 + 50 );
									c.V0 = c.V0 & 65527u;
									ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
								}
							}
							if (c.S2 == c.V1)
							{
								c.V0 = ps.ReadU16( c.S1 + 48 );
								c.V0 = c.V0 & 256u;
								if (c.V0 != 0u)
								{
									c.V0 = ps.ReadU16( c.S0 + 50 );
									c.V0 = c.V0 & 65527u;
									ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
								}
							}
							if (c.S2 == 0u)
							{
								c.V0 = ps.ReadU16( c.S0 + 50 );
								c.V0 = c.V0 & 65527u;
								ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
							}
							c.S0 = ps.ReadU32( c.S0 );
							c.S2 = c.S2 + 1u;
						}
						while (c.S0 != 0u);
					}
					// Offset 86 and the global word at 12020 are zeroed and 12028 is set to 2. The
					// pointer read at -14372 is then called with A0 = 1602, and the state advances
					// by one.
					ps.WriteU16( c.S1 + 86, (ushort)( 0 ));
					c.V1 = 2147745792u;
					c.V1 = ps.ReadU32( c.V1 - 14372 );
					c.V0 = 2u;
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12020, 0 );
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12028, c.V0 );
					c.A0 = 1602u;
					c.RA = 2149285660u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1 );
					c.V0 = ps.ReadU16( c.S1 + 44 );
					c.V0 = c.V0 + 1u;
					ps.WriteU16( c.S1 + 44, (ushort)( c.V0 ));
					break;
				}

				// Moves offset 132 by 32 per call, toward 4096 when flag 256 is clear or toward
				// 2048 when set, and clamps at the target. From 2048 to 4096 that takes 64 calls.
				// A value of 4080 becomes 4112 and is clamped to 4096.
				case 2149285672u:
					c.V0 = 24u;
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12020, 0 );
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12028, c.V0 );
					c.V0 = ps.ReadU16( c.S1 + 48 );
					c.V0 = c.V0 & 256u;
					if (c.V0 == 0u)
					{
						c.V0 = ps.ReadU16( c.S1 + 132 );
						c.V0 = c.V0 + 32u;
						ps.WriteU16( c.S1 + 132, (ushort)( c.V0 ));
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int) c.V0 >> 16);
						c.V0 = ( ( (int) c.V0 < 4096 ) ? 1u : 0u );
						if (c.V0 == 0u)
						{
							ps.WriteU16( c.S1 + 132, (ushort)( 4096 ));
						}
						c.V0 = 4096u;
					}
					else
					{
						c.V0 = ps.ReadU16( c.S1 + 132 );
						c.V0 = c.V0 - 32u;
						ps.WriteU16( c.S1 + 132, (ushort)( c.V0 ));
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int) c.V0 >> 16);
						c.V0 = ( ( (int) c.V0 < 2049 ) ? 1u : 0u );
						if (c.V0 != 0u)
						{
							ps.WriteU16( c.S1 + 132, (ushort)( 2048 ));
						}
						c.V0 = 2048u;
					}
					// V0 holds the target here, so rereading the stored halfword signed and
					// comparing detects the call that lands on it, and the state advances on that
					// call.
					c.V1 = (uint)(short) ps.ReadU16( c.S1 + 132 );
					if (c.V1 == c.V0)
					{
						c.V0 = ps.ReadU16( c.S1 + 44 );
						c.V0 = c.V0 + 1u;
						ps.WriteU16( c.S1 + 44, (ushort)( c.V0 ));
					}
					break;

				case 2149285848u:
					// Once the global word at 12028 is 4 or more (signed), this case only sets
					// skipDraw. Below that, it writes 8192 or 32768 to 12020 by flag 256 and sets
					// 12028 to 3.
					c.V0 = 2147942400u;
					c.V0 = ps.ReadU32( c.V0 + 12028 );
					c.V0 = ( ( (int) c.V0 < 4 ) ? 1u : 0u );
					if (c.V0 == 0u)
					{
						skipDraw = true;
						break;
					}
					c.V0 = ps.ReadU16( c.S1 + 48 );
					c.V0 = c.V0 & 256u;
					if (c.V0 != 0u)
					{
						c.V0 = 8192u;
					}
					else
					{
						c.V0 = 32768u;
					}
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12020, c.V0 );
					c.V0 = 3u;
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12028, c.V0 );
					break;

				case 2149285924u:
					// Writes the opposite choice to 12020 from the previous case and sets 12028 to
					// 4. The state holds while SealedDoorIsNearPlayer_no2 returns nonzero.
					c.V0 = ps.ReadU16( c.S1 + 48 );
					c.V0 = c.V0 & 256u;
					if (c.V0 != 0u)
					{
						c.V0 = 32768u;
					}
					else
					{
						c.V0 = 8192u;
					}
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12020, c.V0 );
					c.V0 = 4u;
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12028, c.V0 );
					c.A0 = c.S1;
					c.RA = 2149285976u;
					SealedDoorIsNearPlayer_no2(c, m);
					if (c.V0 != 0u)
					{
						break;
					}
					// On a zero result, the pointer at -14372 is called with A0 = 1602 and the
					// state advances.
					c.V0 = 2147745792u;
					c.V0 = ps.ReadU32( c.V0 - 14372 );
					c.A0 = 1602u;
					c.RA = 2149286004u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
					c.V0 = ps.ReadU16( c.S1 + 44 );
					c.V0 = c.V0 + 1u;
					ps.WriteU16( c.S1 + 44, (ushort)( c.V0 ));
					break;

				case 2149286016u:
					// Moves offset 132 by 32 per call toward 3072: down when flag 256 is clear, up
					// when set, with the same clamp as above. Until 3072 is reached, this case
					// only writes the global words.
					c.V0 = 4u;
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12020, 0 );
					c.At = 2147942400u;
					ps.WriteU32( c.At + 12028, c.V0 );
					c.V0 = ps.ReadU16( c.S1 + 48 );
					c.V0 = c.V0 & 256u;
					if (c.V0 == 0u)
					{
						c.V0 = ps.ReadU16( c.S1 + 132 );
						c.V0 = c.V0 - 32u;
						ps.WriteU16( c.S1 + 132, (ushort)( c.V0 ));
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int) c.V0 >> 16);
						c.V0 = ( ( (int) c.V0 < 3073 ) ? 1u : 0u );
						if (c.V0 != 0u)
						{
							ps.WriteU16( c.S1 + 132, (ushort)( 3072 ));
						}
					}
					else
					{
						c.V0 = ps.ReadU16( c.S1 + 132 );
						c.V0 = c.V0 + 32u;
						ps.WriteU16( c.S1 + 132, (ushort)( c.V0 ));
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int) c.V0 >> 16);
						c.V0 = ( ( (int) c.V0 < 3072 ) ? 1u : 0u );
						if (c.V0 == 0u)
						{
							ps.WriteU16( c.S1 + 132, (ushort)( 3072 ));
						}
					}
					c.V1 = (uint)(short) ps.ReadU16( c.S1 + 132 );
					c.V0 = 3072u;
					if (c.V1 != c.V0)
					{
						break;
					}
					// At 3072, every record in the chain gets bit 8, except the first when flag
					// 4096 is set, so the tail skips them.
					c.V0 = ps.ReadU32( c.S1 + 100 );
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = 2148007936u;
					c.V0 = c.V0 + 28652u;
					c.S0 = c.V1 + c.V0;
					c.S2 = 0u;
					if (c.S0 != 0u)
					{
						do
						{
							ZalriVel.Runtime.Interrupts.Poll(c, m);
							c.V0 = ps.ReadU16( c.S1 + 48 );
							c.V0 = c.V0 & 4096u;
							if (c.V0 == 0u || c.S2 != 0u)
							{
								c.V0 = ps.ReadU16( c.S0 + 50 );
								c.V0 = c.V0 | 8u;
								ps.WriteU16( c.S0 + 50, (ushort)( c.V0 ));
							}
							c.S0 = ps.ReadU32( c.S0 );
							c.S2 = c.S2 + 1u;
						}
						while (c.S0 != 0u);
					}
					c.V0 = ps.ReadU16( c.S1 + 48 );
					c.V0 = c.V0 & 256u;
					// This is the same exclusive pair of calls as before, here with A0 = 1615.
					if (c.V0 == 0u)
					{
						c.A0 = 1615u;
						c.A1 = 96u;
						c.V0 = 2147745792u;
						c.V0 = ps.ReadU32( c.V0 - 14248 );
						c.A2 = 4294967290u;
						c.RA = 2149286308u;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
						c.V0 = ps.ReadU16( c.S1 + 48 );
						c.V0 = c.V0 & 256u;
					}
					c.A0 = 1615u;
					if (c.V0 != 0u)
					{
						c.A1 = 96u;
						c.V0 = 2147745792u;
						c.V0 = ps.ReadU32( c.V0 - 14248 );
						c.A2 = 6u;
						c.RA = 2149286352u;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
					}
					// Offsets 86 and 44 both become 1. The tail then selects the first half of
					// each tile entry and skips its two pointer calls, because it tests the state
					// against 1.
					c.V0 = 1u;
					ps.WriteU16( c.S1 + 86, (ushort)( c.V0 ));
					ps.WriteU16( c.S1 + 44, (ushort)( c.V0 ));
					break;

				default:
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
					return;
				}
			}

			if (!skipDraw)
			{
				c.V1 = ps.ReadU16( c.S1 + 44 );
				c.V0 = 1u;
				c.A0 = 1u;
				// Any state other than 1 calls the pointer at -14304 with A0 = 1, A1 = 32, then
				// the pointer at -14300 with A0 = 1, A1 = 1.
				if (c.V1 != c.V0)
				{
					c.V0 = 2147745792u;
					c.V0 = ps.ReadU32( c.V0 - 14304 );
					c.A1 = 32u;
					c.RA = 2149286400u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
					c.A0 = 1u;
					c.V0 = 2147745792u;
					c.V0 = ps.ReadU32( c.V0 - 14300 );
					c.A1 = 1u;
					c.RA = 2149286424u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0 );
				}
				// S4 is offset 2 with the step at 134 taken back out, then moved by 1: +1 when
				// flag 256 is clear, -1 when set. Offset 2 at 104 with step 4 gives 101.
				c.A0 = ps.ReadU16( c.S1 + 2 );
				c.V1 = ps.ReadU16( c.S1 + 134 );
				c.V0 = ps.ReadU16( c.S1 + 48 );
				c.V0 = c.V0 & 256u;
				c.A0 = c.A0 - c.V1;
				if (c.V0 == 0u)
				{
					c.S4 = c.A0 + 1u;
				}
				else
				{
					c.S4 = c.A0 - 1u;
				}
				c.V0 = ps.ReadU32( c.S1 + 100 );
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 2148007936u;
				c.V0 = c.V0 + 28652u;
				c.S0 = c.V1 + c.V0;
				c.V1 = ps.ReadU16( c.S1 + 132 );
				c.S2 = 0u;
				if (c.S0 != 0u)
				{
					// S3 is offset 132 sign-extended. The three threshold tests go to SP+16, SP+24
					// and SP+32 because T1 is reused. FP is bits 4 to 9 of offset 132, so it
					// ranges 0 to 63. For 3584: 3584 & 1023 = 512, and 512 >> 4 = 32, so S6 = 32
					// and S5 = 95.
					c.V0 = c.V1 << 16;
					c.S3 = (uint)((int) c.V0 >> 16);
					c.T1 = ( ( (int) c.S3 < 3585 ) ? 1u : 0u );
					c.V0 = c.V1 & 1023u;
					c.FP = c.V0 >> 4;
					c.S6 = c.FP;
					ps.WriteU32( c.SP + 16, c.T1 );
					c.T1 = ( ( (int) c.S3 < 2560 ) ? 1u : 0u );
					ps.WriteU32( c.SP + 24, c.T1 );
					c.T1 = ( ( (int) c.S3 < 2561 ) ? 1u : 0u );
					c.S5 = c.FP + 63u;
					ps.WriteU32( c.SP + 32, c.T1 );
					do
					{
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						// Records with bit 8 in offset 50 are left untouched.
						c.V0 = ps.ReadU16( c.S0 + 50 );
						c.V0 = c.V0 & 8u;
						if (c.V0 == 0u)
						{
							c.V0 = ps.ReadU16( c.S1 + 48 );
							c.V0 = c.V0 & 256u;
							if (c.V0 == 0u)
							{
								c.V0 = 4096u;
								// Records after the first reuse S4 and S7, and S7 is set only
								// while handling record 0, so the chain order matters.
								if (c.S2 != 0u)
								{
									ps.WriteU16( c.S0 + 32, (ushort)( c.S4 ));
									ps.WriteU16( c.S0 + 8, (ushort)( c.S4 ));
									ps.WriteU16( c.S0 + 44, (ushort)( c.S7 ));
									ps.WriteU16( c.S0 + 20, (ushort)( c.S7 ));
									// Shade bytes 4-6 and 28-30 of later records follow FP, except
									// at exactly 4096, where they are 63.
									if (c.S3 != c.V0)
									{
										ps.WriteU8( c.S0 + 5, (byte)( c.S6 ));
										ps.WriteU8( c.S0 + 6, (byte)( c.S6 ));
										ps.WriteU8( c.S0 + 4, (byte)( c.S6 ));
										ps.WriteU8( c.S0 + 29, (byte)( c.S6 ));
										ps.WriteU8( c.S0 + 30, (byte)( c.S6 ));
										ps.WriteU8( c.S0 + 28, (byte)( c.S6 ));
									}
									else
									{
										c.V0 = 63u;
										ps.WriteU8( c.S0 + 5, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 6, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 4, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 29, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 30, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 28, (byte)( c.V0 ));
									}
								}
								else
								{
									// The first record's offsets 32 and 8 get S4 plus twice
									// rcos(S3) shifted right 8, with sign. An rcos result of 2048
									// gives 8, doubled to 16, so the value is S4 + 16.
									c.A0 = c.S3;
									c.RA = 2149286620u;
									SoTN_main.rcos(c, m);
									c.V0 = (uint)((int) c.V0 >> 8);
									c.V0 = c.V0 << 1;
									c.V0 = c.S4 + c.V0;
									c.S7 = c.V0;
									c.A0 = c.S3;
									ps.WriteU16( c.S0 + 32, (ushort)( c.S7 ));
									ps.WriteU16( c.S0 + 8, (ushort)( c.S7 ));
									c.RA = 2149286652u;
									// Offsets 44 and 20 subtract three times rsin(S3) >> 4,
									// shifted right 7. An rsin result of 4096 gives 256, then 768,
									// then 6.
									SoTN_main.rsin(c, m);
									c.V0 = (uint)((int) c.V0 >> 4);
									c.V1 = c.V0 << 1;
									c.V1 = c.V1 + c.V0;
									c.V0 = ps.ReadU16( c.S0 + 8 );
									c.V1 = (uint)((int) c.V1 >> 7);
									c.V0 = c.V0 - c.V1;
									ps.WriteU16( c.S0 + 44, (ushort)( c.V0 ));
									ps.WriteU16( c.S0 + 20, (ushort)( c.V0 ));
									// At S3 of 3969 or more, that coordinate is instead offset 8
									// plus 1.
									c.V0 = ( ( (int) c.S3 < 3969 ) ? 1u : 0u );
									if (c.V0 == 0u)
									{
										c.V0 = ps.ReadU16( c.S0 + 8 );
										c.V0 = c.V0 + 1u;
										ps.WriteU16( c.S0 + 44, (ushort)( c.V0 ));
										ps.WriteU16( c.S0 + 20, (ushort)( c.V0 ));
									}
									// Below 3585, the bytes at 12/36 and 24/48 get 177 and 183;
									// otherwise they get 178 and 182. Flag 4096 replaces these
									// with 3 and 13, or 4 and 12.
									c.T1 = ps.ReadU32( c.SP + 16 );
									if (c.T1 != 0u)
									{
										c.V0 = 177u;
										ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
										c.V0 = 183u;
										ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										c.V0 = ps.ReadU16( c.S1 + 48 );
										c.V0 = c.V0 & 4096u;
										if (c.V0 != 0u)
										{
											c.V0 = 3u;
											ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
											c.V0 = 13u;
											ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										}
									}
									else
									{
										c.V0 = 178u;
										ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
										c.V0 = 182u;
										ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										c.V0 = ps.ReadU16( c.S1 + 48 );
										c.V0 = c.V0 & 4096u;
										if (c.V0 != 0u)
										{
											c.V0 = 4u;
											ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
											c.V0 = 12u;
											ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										}
									}
									// Offsets 16-18 and 40-42 get 127 - FP, or 63 at exactly 4096;
									// with FP = 32 that is 95.
									c.V0 = 4096u;
									if (c.S3 != c.V0)
									{
										c.V0 = 127u;
										c.V0 = c.V0 - c.FP;
									}
									else
									{
										c.V0 = 63u;
									}
									ps.WriteU8( c.S0 + 17, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 18, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 16, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 41, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 42, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 40, (byte)( c.V0 ));
								}
							}
							else
							{
								// This is the mirrored layout for flag 256. Later records take S7
								// - 1 at 32/8 and S4 at 44/20. Their shade bytes 16-18 and 40-42
								// become 63 - FP, or 63 at exactly 2048.
								c.V0 = c.S7 - 1u;
								if (c.S2 != 0u)
								{
									ps.WriteU16( c.S0 + 32, (ushort)( c.V0 ));
									ps.WriteU16( c.S0 + 8, (ushort)( c.V0 ));
									c.V0 = 2048u;
									ps.WriteU16( c.S0 + 44, (ushort)( c.S4 ));
									ps.WriteU16( c.S0 + 20, (ushort)( c.S4 ));
									if (c.S3 != c.V0)
									{
										c.V0 = 63u;
										c.V0 = c.V0 - c.FP;
									}
									else
									{
										c.V0 = 63u;
									}
									ps.WriteU8( c.S0 + 17, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 18, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 16, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 41, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 42, (byte)( c.V0 ));
									ps.WriteU8( c.S0 + 40, (byte)( c.V0 ));
								}
								else
								{
									// In the mirrored first record, S7 goes to offsets 44/20, and
									// offsets 32/8 get S7 plus the rsin term instead of minus it.
									c.A0 = c.S3;
									c.RA = 2149286944u;
									SoTN_main.rcos(c, m);
									c.V0 = (uint)((int) c.V0 >> 8);
									c.V0 = c.V0 << 1;
									c.V0 = c.S4 + c.V0;
									c.S7 = c.V0;
									c.A0 = c.S3;
									ps.WriteU16( c.S0 + 44, (ushort)( c.S7 ));
									ps.WriteU16( c.S0 + 20, (ushort)( c.S7 ));
									c.RA = 2149286976u;
									SoTN_main.rsin(c, m);
									c.V0 = (uint)((int) c.V0 >> 4);
									c.V1 = c.V0 << 1;
									c.V1 = c.V1 + c.V0;
									c.V0 = ps.ReadU16( c.S0 + 20 );
									c.V1 = (uint)((int) c.V1 >> 7);
									c.V0 = c.V0 + c.V1;
									ps.WriteU16( c.S0 + 32, (ushort)( c.V0 ));
									ps.WriteU16( c.S0 + 8, (ushort)( c.V0 ));
									// Below 2176, offsets 32/8 instead become offset 20 minus 1.
									c.V0 = ( ( (int) c.S3 < 2176 ) ? 1u : 0u );
									if (c.V0 != 0u)
									{
										c.V0 = ps.ReadU16( c.S0 + 20 );
										c.V0 = c.V0 - 1u;
										ps.WriteU16( c.S0 + 32, (ushort)( c.V0 ));
										ps.WriteU16( c.S0 + 8, (ushort)( c.V0 ));
									}
									// These two tests overlap. Below 2560 gives 178/182, and 2561
									// or more gives 177/183. At exactly 2560 neither runs, so
									// those bytes stay as they were.
									c.T1 = ps.ReadU32( c.SP + 24 );
									if (c.T1 != 0u)
									{
										c.V0 = 178u;
										ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
										c.V0 = 182u;
										ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										c.V0 = ps.ReadU16( c.S1 + 48 );
										c.V0 = c.V0 & 4096u;
										if (c.V0 != 0u)
										{
											c.V0 = 4u;
											ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
											c.V0 = 12u;
											ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										}
									}
									c.T1 = ps.ReadU32( c.SP + 32 );
									if (c.T1 == 0u)
									{
										c.V0 = 177u;
										ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
										c.V0 = 183u;
										ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										c.V0 = ps.ReadU16( c.S1 + 48 );
										c.V0 = c.V0 & 4096u;
										if (c.V0 != 0u)
										{
											c.V0 = 3u;
											ps.WriteU8( c.S0 + 36, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 12, (byte)( c.V0 ));
											c.V0 = 13u;
											ps.WriteU8( c.S0 + 48, (byte)( c.V0 ));
											ps.WriteU8( c.S0 + 24, (byte)( c.V0 ));
										}
									}
									// Bytes 4-6 and 28-30 take S5 (FP + 63), or 127 at exactly
									// 2048.
									c.V0 = 2048u;
									if (c.S3 != c.V0)
									{
										c.V0 = 127u;
										ps.WriteU8( c.S0 + 5, (byte)( c.S5 ));
										ps.WriteU8( c.S0 + 6, (byte)( c.S5 ));
										ps.WriteU8( c.S0 + 4, (byte)( c.S5 ));
										ps.WriteU8( c.S0 + 29, (byte)( c.S5 ));
										ps.WriteU8( c.S0 + 30, (byte)( c.S5 ));
										ps.WriteU8( c.S0 + 28, (byte)( c.S5 ));
									}
									else
									{
										c.V0 = 127u;
										ps.WriteU8( c.S0 + 5, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 6, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 4, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 29, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 30, (byte)( c.V0 ));
										ps.WriteU8( c.S0 + 28, (byte)( c.V0 ));
									}
								}
							}
						}
						c.S0 = ps.ReadU32( c.S0 );
						c.S2 = c.S2 + 1u;
					}
					while (c.S0 != 0u);
				}

				c.V0 = (uint)(short) ps.ReadU16( c.S1 + 86 );
				c.A0 = ps.ReadU8( c.S1 + 48 );
				c.S2 = 0u;
				// tileOffset selects the second four halfwords of the 16-byte entry when offset 86
				// is 0, and the first four when it is nonzero.
				uint tileOffset = ( c.V0 != 0u ) ? 0u : 8u;
				c.A3 = 2147942400u;
				c.A3 = c.A3 + 12430u;
				c.V1 = 2149056512u;
				c.V1 = c.V1 + 4012u;
				// Each value of the low byte of offset 48 picks its own 16-byte entry.
				c.V0 = c.A0 << 4;
				c.A2 = c.V0 + c.V1;
				// A1 runs -24, -8, 8, 24 over the four passes, so the writes land on four rows
				// spaced 16 units apart.
				c.A1 = 4294967272u;
				do
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					// The row is (offset 6 + A1 + halfword at A3+4), sign-extended from 16 bits
					// and shifted right 4. Offset 6 of 128, A1 = -24 and a zero halfword give 104
					// >> 4 = 6.
					c.V0 = ps.ReadU16( c.S1 + 6 );
					c.V1 = ps.ReadU16( c.A3 + 4 );
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 16;
					c.V1 = ps.ReadU32( c.A3 + 22 );
					c.V0 = (uint)((int) c.V0 >> 20);
					// The row is multiplied by the word at A3+22 as a signed 64-bit product, and
					// only the LO half is used below.
					c.LO = (uint) (( (long) (int) c.V0 * (long) (int) c.V1 ));
					c.HI = (uint) (( (long) (int) c.V0 * (long) (int) c.V1 ) >> 32);
					c.A0 = ps.ReadU16( c.A2 + tileOffset );
					c.A2 = c.A2 + 2u;
					c.S2 = c.S2 + 1u;
					// The column is (offset 2 + halfword at A3), sign-extended and shifted right 4
					// in the same way.
					c.S4 = ps.ReadU16( c.S1 + 2 );
					c.V1 = ps.ReadU16( c.A3 );
					c.V1 = c.S4 + c.V1;
					c.V1 = c.V1 << 16;
					c.V1 = (uint)((int) c.V1 >> 20);
					// The halfword index is column + LO * 16. It is doubled into a byte offset and
					// added to the base word at global 12420.
					c.V0 = c.LO;
					c.V0 = c.V0 << 4;
					c.V0 = c.V1 + c.V0;
					c.V1 = 2147942400u;
					c.V1 = ps.ReadU32( c.V1 + 12420 );
					c.V0 = c.V0 << 1;
					c.V0 = c.V0 + c.V1;
					ps.WriteU16( c.V0, (ushort)( c.A0 ));
					// S2 counts passes, and the loop ends after the fourth.
					c.V0 = ( ( (int) c.S2 < 4 ) ? 1u : 0u );
					c.A1 = c.A1 + 16u;
				}
				while (c.V0 != 0u);
			}

			// Restores the saved registers and releases the 80-byte frame.
			c.RA = ps.ReadU32( c.SP + 76 );
			c.FP = ps.ReadU32( c.SP + 72 );
			c.S7 = ps.ReadU32( c.SP + 68 );
			c.S6 = ps.ReadU32( c.SP + 64 );
			c.S5 = ps.ReadU32( c.SP + 60 );
			c.S4 = ps.ReadU32( c.SP + 56 );
			c.S3 = ps.ReadU32( c.SP + 52 );
			c.S2 = ps.ReadU32( c.SP + 48 );
			c.S1 = ps.ReadU32( c.SP + 44 );
			c.S0 = ps.ReadU32( c.SP + 40 );
			c.SP = c.SP + 80;
		}
	}
}
