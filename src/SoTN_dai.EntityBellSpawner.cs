/*
 * Five entity routines each take an entity record address in A0, read a step halfword at offset
 * 44, and do their setup only when that step is zero. Setup runs InitializeEntity_dai with a
 * descriptor address, then either creates child entities or fills linked records. Those records
 * come from a function pointer read at a fixed address. A sign-extended result of -1 sends the
 * entity to a fixed routine instead; any other result is an index scaled by 52 into a record
 * table. Records are then filled in order, following the word at offset 0 of each record to the
 * next one. Each routine saves RA and the S registers it uses in a stack frame and restores them
 * in reverse before returning.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_dai {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityBellSpawner(CpuContext c, IMemory m) {
			PSMemory ps1 = (PSMemory) m;
			// The 40-byte frame holds RA and S0 to S4; the restores at the end must stay paired
			// with these offsets.
			c.SP = (uint)(c.SP - 40);
			ps1.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			ps1.WriteU32(c.SP + 36, c.RA);
			ps1.WriteU32(c.SP + 32, c.S4);
			ps1.WriteU32(c.SP + 28, c.S3);
			ps1.WriteU32(c.SP + 24, c.S2);
			ps1.WriteU32(c.SP + 16, c.S0);
			// Only step zero does any work here; every other step restores the registers and
			// returns.
			c.V0 = ps1.ReadU16((uint)(c.S1 + 44));
			c.S0 = (uint)((0x80000000) | (0x180000));
			c.S0 = (uint)(c.S0 + (3384));
			if(c.V0 == (0)) {
				c.A0 = (uint)((0x80000000) | (0x180000));
				c.A0 = (uint)(c.A0 + (2408));
				// S3 is the first child slot, 188 bytes past this entity, and the slots that
				// follow are also 188 bytes apart.
				c.S3 = (uint)(c.S1 + (188));
				c.RA = (uint)((0x80000000) | (0x1C1E5C));
				InitializeEntity_dai(c, m);
				c.S2 = (uint)((0));
				c.S4 = (uint)((0x80000000) | (0x70000));
				c.S4 = (uint)(c.S4 + (12430));
				// S1 points at offset 48 of the child slot, so S1-46 and S1-42 address the child's
				// offsets 2 and 6.
				c.S1 = (uint)(c.S1 + (236));
				while(true) {
					Interrupts.Poll(c,m);
					c.A0 = 27;
					c.A1 = (uint)(c.S3);
					c.RA = (uint)((0x80000000) | (0x1C1E78));
					CreateEntityFromCurrentEntity_dai(c, m);
					// Each pass consumes three halfwords (6 bytes) of the table at S0. The values
					// at S4 and S4+4 are subtracted from the first two before they are stored, and
					// the third is stored unchanged.
					c.V0 = ps1.ReadU16((uint) (c.S0 + (0) ));
					c.S0 = (uint)(c.S0 + (2));
					c.S2 = (uint)(c.S2 + (1));
					c.V1 = ps1.ReadU16((uint) (c.S4 + (0) ));
					c.S3 = (uint)(c.S3 + (188));
					c.V0 = (uint)(c.V0 - c.V1);
					ps1.WriteU16((uint)(c.S1 - 46), (ushort)c.V0);
					c.V0 = ps1.ReadU16((uint) (c.S0 + (0) ));
					c.V1 = ps1.ReadU16((uint) (c.S4 + (4) ));
					c.S0 = (uint)(c.S0 + (2));
					c.V0 = (uint)(c.V0 - c.V1);
					ps1.WriteU16((uint)(c.S1 - 42), (ushort)c.V0);
					c.V0 = ps1.ReadU16((uint) (c.S0 + (0) ));
					c.S0 = (uint)(c.S0 + (2));
					ps1.WriteU16((uint)(c.S1 + 0), (ushort)c.V0);
					// S2 counts finished children, so the loop ends after the second and exactly
					// two children are made, in adjacent slots.
					c.V0 = (uint)(((int)c.S2 < 2) ? 1 : 0);
					if(c.V0 == (0)) break;
					c.S1 = (uint)(c.S1 + (188));
				}
				c.S1 = (uint)(c.S1 + (188));
			}
			c.RA = ps1.ReadU32(c.SP + 36);
			c.S4 = ps1.ReadU32(c.SP + 32);
			c.S3 = ps1.ReadU32(c.SP + 28);
			c.S2 = ps1.ReadU32(c.SP + 24);
			c.S1 = ps1.ReadU32(c.SP + 20);
			c.S0 = ps1.ReadU32(c.SP + 16);
			c.SP = (uint)(c.SP + 40);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityCastleWall1(CpuContext c, IMemory m) {
			PSMemory ps1 = (PSMemory) m;
			c.SP = (uint)(c.SP - 24);
			ps1.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			ps1.WriteU32(c.SP + 20, c.RA);
			c.V0 = ps1.ReadU16((uint)(c.S0 + 44));
			if(c.V0 == 0) {
				c.A0 = (uint)((0x80000000) | (0x180000));
				c.A0 = (uint)(c.A0 + (2408));
				c.RA = (uint)((0x80000000) | (0x1C1F14));
				InitializeEntity_dai(c, m);
				c.A0 = 4;
				// The call receives A0=4 and A1=2, and only the low 16 bits of its result are
				// kept, sign-extended.
				c.V0 = (uint)((0x80000000) | (0x40000));
				c.V0 = ps1.ReadU32((uint)(c.V0 - 14408));
				c.A1 = 2;
				c.RA = (uint)((0x80000000) | (0x1C1F2C));
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				// A result of -1 hands the entity to the fixed routine, and no record is filled.
				if(c.A1 == c.V0) {
					c.V0 = c.A1 << 1;
					c.A0 = c.S0;
					c.RA = (uint)((0x80000000) | (0x1C1F48));
					Dispatcher.Call(c, m, (uint)((0x80000000) | (0x1C93A0)));
				} else {
					// Shifts and adds multiply the index by 52; for example, index 3 gives 6, 9,
					// 36, 39 and then 156.
					c.V0 = c.A1 << 1;
					c.V0 = (uint)(c.V0 + c.A1);
					c.V0 = c.V0 << 2;
					c.V0 = (uint)(c.V0 + c.A1);
					c.V0 = c.V0 << 2;
					c.V1 = (uint)((0x80000000) | (0x80000));
					c.V1 = (uint)(c.V1 + (28652));
					c.A0 = (uint)(c.V0 + c.V1);
					c.A3 = (uint)(0);
					c.T3 = (uint)(15);
					c.T2 = (uint)(67);
					c.T1 = (uint)(163);
					c.T0 = (uint)(0xFFFFFFB0);
					c.A2 = (uint) (short) ps1.ReadU16((uint) (c.S0 + (2) ));
					c.V0 = ps1.ReadU32((uint)(c.S0 + 52));
					c.V1 = (uint)(0x800000);
					// The index goes to +100 and the record address to +124 so later calls can
					// reach them, and bit 0x800000 is set in the word at +52.
					ps1.WriteU32((uint)(c.S0 + 100), c.A1);
					ps1.WriteU32((uint)(c.S0 + 124), c.A0);
					c.V0 = c.V0 | c.V1;
					ps1.WriteU32((uint)(c.S0 + 52), c.V0);
					// Two records are filled, with A3 = 0 and then 1; A0 moves to the next record
					// through its link word.
					while(true) {
						Interrupts.Poll(c,m);
						c.V0 = 116;
						ps1.WriteU16((uint)(c.A0 + 14), (ushort)c.V0);
						c.V0 = c.A2;
						ps1.WriteU16((uint)(c.A0 + 26), (ushort)c.T3);
						c.V1 = ps1.ReadU8((uint)(c.S0 + 48));
						c.A1 = c.A3 << 4;
						ps1.WriteU16((uint)(c.A0 + 32), (ushort)c.V0);
						ps1.WriteU16((uint)(c.A0 + 8), (ushort)c.V0);
						c.V0 = 115;
						// The byte is 115 minus 16*A3 minus the low byte at +48, and it goes to
						// +12 and +36. That value plus T0 goes to +24 and +48, where T0 is -80 on
						// the first pass and -64 on the second. With byte 0 and A3=0 this gives
						// 115 and 35.
						c.V0 = (uint)(c.V0 - c.A1);
						ps1.WriteU8((uint)(c.A0 + 25), (byte)c.T2);
						ps1.WriteU8((uint)(c.A0 + 13), (byte)c.T2);
						ps1.WriteU8((uint)(c.A0 + 49), (byte)c.T1);
						ps1.WriteU8((uint)(c.A0 + 37), (byte)c.T1);
						c.V0 = (uint)(c.V0 - c.V1);
						c.V1 = (uint)(c.V0 + c.T0);
						ps1.WriteU8((uint)(c.A0 + 36), (byte)c.V0);
						ps1.WriteU8((uint)(c.A0 + 12), (byte)c.V0);
						ps1.WriteU8((uint)(c.A0 + 48), (byte)c.V1);
						ps1.WriteU8((uint)(c.A0 + 24), (byte)c.V1);
						c.V0 = ps1.ReadU16((uint)(c.S0 + 48));
						// A nonzero halfword at +48 moves A2 rightward by 80 minus 16*A3, and zero
						// moves it left by the same amount. Starting at 100 with zero, the records
						// span 100 to 20 and then 20 to -44.
						if(c.V0 != 0) {
							c.V0 = (uint)(c.A2 + 80);
							c.A2 = (uint)(c.V0 - c.A1);
						} else {
							c.V0 = (uint)(c.A2 - 80);
							c.A2 = (uint)(c.V0 + c.A1);
						}
						c.A3 = (uint)(c.A3 + 1);
						c.V0 = c.A2;
						ps1.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
						ps1.WriteU16((uint)(c.A0 + 20), (ushort)c.V0);
						c.V1 = ps1.ReadU16((uint)(c.S0 + 6));
						c.V0 = 160;
						ps1.WriteU16((uint)(c.A0 + 38), (ushort)c.V0);
						c.V0 = 2;
						ps1.WriteU16((uint)(c.A0 + 50), (ushort)c.V0);
						// Offsets +34 and +46 get the halfword at entity+6 plus 96, while +10 and
						// +22 get it unchanged.
						c.V0 = (uint)(c.V1 + 96);
						ps1.WriteU16((uint)(c.A0 + 46), (ushort)c.V0);
						ps1.WriteU16((uint)(c.A0 + 34), (ushort)c.V0);
						c.V0 = (uint)(((int)c.A3 < 2) ? 1 : 0);
						ps1.WriteU16((uint)(c.A0 + 22), (ushort)c.V1);
						ps1.WriteU16((uint)(c.A0 + 10), (ushort)c.V1);
						c.A0 = ps1.ReadU32((uint)(c.A0 + 0));
						if(c.V0 == (0)) break;
						c.T0 = (uint)(c.T0 + (16));
					}
					c.T0 = (uint)(c.T0 + (16));
				}
			}
			c.RA = ps1.ReadU32(c.SP + 20);
			c.S0 = ps1.ReadU32(c.SP + 16);
			c.SP = (uint)(c.SP + 24);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityCastleWall2(CpuContext c, IMemory m) {
			PSMemory ps1 = (PSMemory) m;
			c.SP = (uint)(c.SP - 40);
			ps1.WriteU32(c.SP + 24, c.S0);
			c.S0 = c.A0;
			ps1.WriteU32(c.SP + 32, c.RA);
			ps1.WriteU32(c.SP + 28, c.S1);
			c.V0 = ps1.ReadU16((uint)(c.S0 + 44));
			if(c.V0 == 0) {
				c.A0 = (uint)((0x80000000) | (0x180000));
				c.A0 = (uint)(c.A0 + (2408));
				c.RA = (uint)((0x80000000) | (0x1C209C));
				InitializeEntity_dai(c, m);
				c.V0 = ps1.ReadU16((uint)(c.S0 + 48));
				c.A0 = 4;
				// The low 4 bits of +48 give a row count of 0 to 15. A1 becomes three times that,
				// so one call requests three records per row.
				c.S1 = (uint) ( c.V0 & (15) );
				c.A1 = c.S1 << 1;
				c.V0 = (uint)((0x80000000) | (0x40000));
				c.V0 = ps1.ReadU32((uint)(c.V0 - 14408));
				c.A1 = (uint)(c.A1 + c.S1);
				c.RA = (uint)((0x80000000) | (0x1C20C0));
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if(c.A1 == c.V0) {
					c.V0 = c.A1 << 1;
					c.A0 = c.S0;
					c.RA = (uint)((0x80000000) | (0x1C20DC));
					Dispatcher.Call(c, m, (uint)((0x80000000) | (0x1C93A0)));
				} else {
					c.V0 = c.A1 << 1;
					c.V0 = (uint)(c.V0 + c.A1);
					c.V0 = c.V0 << 2;
					c.V0 = (uint)(c.V0 + c.A1);
					c.V0 = c.V0 << 2;
					c.V1 = (uint)((0x80000000) | (0x80000));
					c.V1 = (uint)(c.V1 + (28652));
					c.A0 = (uint)(c.V0 + c.V1);
					c.V0 = ps1.ReadU32((uint)(c.S0 + 52));
					c.T5 = (uint) (short) ps1.ReadU16((uint) (c.S0 + (2) ));
					c.V1 = (uint)(0x800000);
					ps1.WriteU32((uint)(c.S0 + 100), c.A1);
					ps1.WriteU32((uint)(c.S0 + 124), c.A0);
					c.V0 = c.V0 | c.V1;
					ps1.WriteU32((uint)(c.S0 + 52), c.V0);
					c.V0 = (uint) (short) ps1.ReadU16((uint) (c.S0 + (6) ));
					c.T2 = (uint)(0);
					// A row count of zero skips filling, leaving the requested records untouched.
					if(c.S1 != 0) {
						c.T4 = (uint)(193);
						c.T3 = (uint)(254);
						c.T0 = c.V0;
						// The outer loop handles one row at a time. T0, the row's starting value
						// from entity+6, grows by 61 per row, and each row's top is T0 and its
						// bottom T1 = T0+61.
						while(true) {
							Interrupts.Poll(c,m);
							c.A3 = (uint)(0);
							c.T1 = (uint)(c.T0 + 61);
							// A1 and A2 are reset to entity+2 at the start of every row, so each
							// row begins at the same column.
							c.A1 = c.T5;
							c.A2 = (uint)(c.A1);
							while(true) {
								Interrupts.Poll(c,m);
								c.V0 = 15;
								ps1.WriteU16((uint)(c.A0 + 26), (ushort)c.V0);
								c.V0 = 200;
								ps1.WriteU16((uint)(c.A0 + 14), (ushort)c.V0);
								ps1.WriteU8((uint)(c.A0 + 36), (byte)c.T4);
								ps1.WriteU8((uint)(c.A0 + 12), (byte)c.T4);
								ps1.WriteU8((uint)(c.A0 + 48), (byte)c.T3);
								ps1.WriteU8((uint)(c.A0 + 24), (byte)c.T3);
								ps1.WriteU8((uint)(c.A0 + 25), (byte)c.T4);
								ps1.WriteU8((uint)(c.A0 + 13), (byte)c.T4);
								ps1.WriteU8((uint)(c.A0 + 49), (byte)c.T3);
								ps1.WriteU8((uint)(c.A0 + 37), (byte)c.T3);
								c.V0 = ps1.ReadU16((uint)(c.S0 + 48));
								c.V0 = c.V0 & 256;
								// Bit 256 of +48 selects the mirrored layout, in which each record
								// spans A2-61 to A2 while A2 steps down by 61. Otherwise it spans
								// A1 to A1+61. With a start of 100, unmirrored gives 100-161,
								// 161-222 and 222-283, and mirrored gives 100-39, 39 to -22 and
								// -22 to -83.
								if(c.V0 != 0) {
									c.V1 = (uint)(c.A2 - 61);
									c.V0 = c.A2;
								} else {
									c.V1 = (uint)(c.A1 + 61);
									c.V0 = c.A1;
								}
								ps1.WriteU16((uint)(c.A0 + 32), (ushort)c.V0);
								ps1.WriteU16((uint)(c.A0 + 8), (ushort)c.V0);
								ps1.WriteU16((uint)(c.A0 + 44), (ushort)c.V1);
								ps1.WriteU16((uint)(c.A0 + 20), (ushort)c.V1);
								c.A1 = (uint)(c.A1 + 61);
								c.A3 = (uint)(c.A3 + 1);
								c.V0 = c.T0;
								ps1.WriteU16((uint)(c.A0 + 22), (ushort)c.V0);
								ps1.WriteU16((uint)(c.A0 + 10), (ushort)c.V0);
								c.V0 = 160;
								ps1.WriteU16((uint)(c.A0 + 38), (ushort)c.V0);
								c.V0 = 2;
								ps1.WriteU16((uint)(c.A0 + 50), (ushort)c.V0);
								c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0);
								ps1.WriteU16((uint)(c.A0 + 46), (ushort)c.T1);
								ps1.WriteU16((uint)(c.A0 + 34), (ushort)c.T1);
								// Records are consumed in link order across all rows, so the 3*S1
								// filled matches the 3*S1 requested.
								c.A0 = ps1.ReadU32((uint)(c.A0 + 0));
								if(c.V0 == (0)) break;
								c.A2 = (uint)(c.A2 - 61);
							}
							c.A2 = (uint)(c.A2 - 61);
							c.T2 = (uint)(c.T2 + (1));
							c.V0 = (uint)(((int)c.T2 < (int)c.S1) ? 1 : 0);
							if(c.V0 == (0)) break;
							c.T0 = (uint)(c.T0 + (61));
						}
						c.T0 = (uint)(c.T0 + (61));
					}
				}
			}
			c.RA = ps1.ReadU32(c.SP + 32);
			c.S1 = ps1.ReadU32(c.SP + 28);
			c.S0 = ps1.ReadU32(c.SP + 24);
			c.SP = (uint)(c.SP + 40);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityStaircase(CpuContext c, IMemory m) {
			PSMemory ps1 = (PSMemory) m;
			bool update = false;
			c.SP = (uint)(c.SP - 24);
			ps1.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			ps1.WriteU32(c.SP + 20, c.RA);
			c.V1 = ps1.ReadU16((uint)(c.S0 + 44));
			c.V0 = 1;
			// Step zero runs setup followed by the update block. Step 1 runs only the update
			// block, and any other step does nothing.
			if(c.V1 == 0) {
				c.A0 = (uint)((0x80000000) | (0x180000));
				c.A0 = (uint)(c.A0 + (2408));
				c.RA = (uint)((0x80000000) | (0x1C224C));
				InitializeEntity_dai(c, m);
				// One record is requested with A0=3 and A1=1. On a -1 result, update stays false,
				// so the update block is skipped as well.
				c.A0 = 3;
				c.V0 = (uint)((0x80000000) | (0x40000));
				c.V0 = ps1.ReadU32((uint)(c.V0 - 14408));
				c.A1 = 1;
				c.RA = (uint)((0x80000000) | (0x1C2264));
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if(c.A0 == c.V0) {
					c.V0 = c.A0 << 1;
					c.A0 = c.S0;
					c.RA = (uint)((0x80000000) | (0x1C2280));
					Dispatcher.Call(c, m, (uint)((0x80000000) | (0x1C93A0)));
				} else {
					c.V0 = c.A0 << 1;
					c.V0 = (uint)(c.V0 + c.A0);
					c.V0 = c.V0 << 2;
					c.V0 = (uint)(c.V0 + c.A0);
					c.V0 = c.V0 << 2;
					c.V1 = (uint)((0x80000000) | (0x80000));
					c.V1 = (uint)(c.V1 + (28652));
					c.A2 = (uint)(c.V0 + c.V1);
					c.V0 = ps1.ReadU32((uint)(c.S0 + 52));
					c.V1 = (uint)(0x800000);
					ps1.WriteU32((uint)(c.S0 + 100), c.A0);
					ps1.WriteU32((uint)(c.S0 + 124), c.A2);
					c.V0 = c.V0 | c.V1;
					ps1.WriteU32((uint)(c.S0 + 52), c.V0);
					c.V0 = 64;
					ps1.WriteU8((uint)(c.A2 + 4), (byte)c.V0);
					c.V0 = 56;
					ps1.WriteU8((uint)(c.A2 + 5), (byte)c.V0);
					c.V0 = 48;
					c.V1 = 256;
					ps1.WriteU8((uint)(c.A2 + 6), (byte)c.V0);
					ps1.WriteU16((uint)(c.A2 + 20), (ushort)c.V1);
					ps1.WriteU16((uint)(c.A2 + 44), (ushort)c.V1);
					ps1.WriteU16((uint)(c.A2 + 32), (ushort)c.V1);
					// The word at +4 is read back after bytes +4 to +6 are written and then copied
					// to +16, +28 and +40. All four words therefore share those bytes plus
					// whatever byte +7 already held.
					c.V1 = ps1.ReadU32((uint)(c.A2 + 4));
					c.A0 = ps1.ReadU32((uint)(c.A2 + 4));
					c.A1 = ps1.ReadU32((uint)(c.A2 + 4));
					c.V0 = 104;
					ps1.WriteU16((uint)(c.A2 + 8), (ushort)c.V0);
					c.V0 = 232;
					ps1.WriteU16((uint)(c.A2 + 10), (ushort)c.V0);
					c.V0 = 112;
					ps1.WriteU16((uint)(c.A2 + 22), (ushort)c.V0);
					c.V0 = 240;
					ps1.WriteU16((uint)(c.A2 + 46), (ushort)c.V0);
					ps1.WriteU16((uint)(c.A2 + 34), (ushort)c.V0);
					c.V0 = 94;
					ps1.WriteU16((uint)(c.A2 + 38), (ushort)c.V0);
					ps1.WriteU16((uint)(c.A2 + 50), (ushort)0);
					ps1.WriteU32((uint)(c.A2 + 16), c.V1);
					ps1.WriteU32((uint)(c.A2 + 28), c.A0);
					ps1.WriteU32((uint)(c.A2 + 40), c.A1);
					c.A0 = 16;
					update = true;
				}
			} else {
				c.A0 = 16;
				update = c.V1 == c.V0;
			}
			// The update writes the bytes 16, 8 and 56 into two separate fixed byte ranges, then
			// recomputes offset +22 of the record.
			if(update) {
				c.V1 = 8;
				c.At = (uint)((0x80000000) | (0x40000));
				ps1.WriteU8((uint)(c.At - 13530), (byte)c.V1);
				c.At = (uint)((0x80000000) | (0x50000));
				ps1.WriteU8((uint)(c.At + 17178), (byte)c.V1);
				c.V1 = (uint)((0x80000000) | (0x70000));
				c.V1 = (uint) (short) ps1.ReadU16((uint) (c.V1 + (13278) ));
				c.V0 = 56;
				c.At = (uint)((0x80000000) | (0x40000));
				ps1.WriteU8((uint)(c.At - 13529), (byte)c.V0);
				c.At = (uint)((0x80000000) | (0x50000));
				ps1.WriteU8((uint)(c.At + 17179), (byte)c.V0);
				c.V0 = 128;
				c.At = (uint)((0x80000000) | (0x40000));
				ps1.WriteU8((uint)(c.At - 13531), (byte)c.A0);
				c.At = (uint)((0x80000000) | (0x50000));
				ps1.WriteU8((uint)(c.At + 17177), (byte)c.A0);
				// V1 is 128 minus the signed halfword, clamped at zero, and the record gets 112
				// minus V1. A value of 100 gives 28 and then 84, while 200 gives a negative
				// number, clamped to 0, so 112 is stored.
				c.V1 = (uint)(c.V0 - c.V1);
				if((int) c.V1 >= 0) {
					c.V0 = 112;
				} else {
					c.V0 = 112;
					c.V1 = 0;
				}
				// The record address comes from +124, where setup stored it; without a completed
				// setup this word is not set by this method.
				c.A2 = ps1.ReadU32((uint)(c.S0 + 124));
				c.V0 = (uint)(c.V0 - c.V1);
				ps1.WriteU16((uint)(c.A2 + 22), (ushort)c.V0);
			}
			c.RA = ps1.ReadU32(c.SP + 20);
			c.S0 = ps1.ReadU32(c.SP + 16);
			c.SP = (uint)(c.SP + 24);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityGargoyleTongue(CpuContext c, IMemory m) {
			PSMemory ps1 = (PSMemory) m;
			c.SP = (uint)(c.SP - 24);
			ps1.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			ps1.WriteU32(c.SP + 20, c.RA);
			// Step 1 changes no memory. Steps 0, 2 and 3 act, and any other step returns without
			// writes.
			c.V1 = ps1.ReadU16((uint)(c.S0 + 44));
			c.V0 = 1;
			if(c.V1 == c.V0) {
				c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
			} else {
				c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
				if(c.V0 != 0) {
					if(c.V1 == 0) {
						// This setup passes a different descriptor address from the other
						// routines.
						c.A0 = (uint)((0x80000000) | (0x180000));
						c.A0 = (uint)(c.A0 + (2480));
						c.RA = (uint)((0x80000000) | (0x1C2408));
						InitializeEntity_dai(c, m);
						c.V0 = 92;
						ps1.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
						// Offset +86 gets 12 or 13 from bit 0 of +48, and bit 1 set overrides it
						// with 14.
						c.V0 = ps1.ReadU16((uint)(c.S0 + 48));
						c.V1 = 12;
						c.V0 = c.V0 & 1;
						if(c.V0 == 0) {
							ps1.WriteU16((uint)(c.S0 + 86), (ushort)c.V1);
						} else {
							ps1.WriteU16((uint)(c.S0 + 86), (ushort)c.V1);
							c.V0 = 13;
							ps1.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
						}
						c.V0 = ps1.ReadU16((uint)(c.S0 + 48));
						c.V0 = c.V0 & 2;
						if(c.V0 != 0) {
							c.V0 = 14;
							ps1.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
						} else {
							// With bit 1 clear, an entity of kind 33 is created into the slot 188
							// bytes ahead. The child's +48 is then set to 2 and its +6 to 160, and
							// its +2 rises by 16 when the halfword at +48 is nonzero.
							c.V0 = 14;
							c.A0 = 33;
							c.A1 = c.S0;
							c.A2 = (uint)(c.S0 + 188);
							c.RA = (uint)((0x80000000) | (0x1C2458));
							CreateEntityFromEntity_dai(c, m);
							c.V1 = ps1.ReadU16((uint)(c.S0 + 48));
							c.V0 = 2;
							ps1.WriteU16((uint)(c.S0 + 236), (ushort)c.V0);
							c.V0 = 160;
							if(c.V1 == 0) {
								ps1.WriteU16((uint)(c.S0 + 194), (ushort)c.V0);
							} else {
								ps1.WriteU16((uint)(c.S0 + 194), (ushort)c.V0);
								c.V0 = ps1.ReadU16((uint)(c.S0 + 190));
								c.V0 = c.V0 + 16;
								ps1.WriteU16((uint)(c.S0 + 190), (ushort)c.V0);
							}
						}
					}
				} else {
					c.V0 = 2;
					if(c.V1 == c.V0) {
						// Step 2 adds 0x12000 to the word at +4 on each call. Once the sum passes
						// 0x460000 (signed), the word is clamped to exactly 0x460000 and the step
						// becomes 16; for example, 0x450000 becomes 0x462000 and is clamped.
						c.V0 = 3;
						c.V1 = 65536;
						c.V0 = ps1.ReadU32((uint)(c.S0 + 4));
						c.V1 = c.V1 | 8192;
						c.V0 = c.V0 + c.V1;
						c.V1 = 4587520;
						ps1.WriteU32((uint)(c.S0 + 4), c.V0);
						c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
						c.A1 = 193;
						if(c.V0 != 0) {
							ps1.WriteU32((uint)(c.S0 + 4), c.V1);
							c.V1 = ps1.ReadU16((uint)(c.S0 + 48));
							c.V0 = 16;
							if(c.V1 == 0) {
								ps1.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
							} else {
								ps1.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
								c.A1 = 222;
							}
							// The value 1203 is written to four halfwords of a table whose base is
							// read from a fixed word. The indices are 193, 225, 257 and 289, or
							// 222, 254, 286 and 318 when +48 is nonzero. Three writes happen
							// inside the loop and the fourth after the break.
							c.A2 = 1203;
							c.A0 = 3;
							while(true) {
								Interrupts.Poll(c,m);
								c.V0 = c.A1 << 1;
								c.A1 = c.A1 + 32;
								c.V1 = (uint)((0x80000000) | (0x70000));
								c.V1 = ps1.ReadU32((uint)(c.V1 + 12420));
								c.A0 = c.A0 - 1;
								c.V0 = c.V0 + c.V1;
								if((int) c.A0 < 0) break;
								ps1.WriteU16((uint)(c.V0 + 0), (ushort)c.A2);
							}
							ps1.WriteU16((uint)(c.V0 + 0), (ushort)c.A2);
						}
					} else {
						c.V0 = 3;
						c.A0 = 0xFFFE0000;
						// Step 3 subtracts 0x12000 on each call. A result above 0x80FFFF is kept;
						// otherwise the word is set to 0x810000 and the step becomes 16.
						if(c.V1 == c.V0) {
							c.A0 = c.A0 | 57344;
							c.V1 = (uint)(0x800000);
							c.V0 = ps1.ReadU32((uint)(c.S0 + 4));
							c.V1 = c.V1 | 65535;
							c.V0 = c.V0 + c.A0;
							c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
							if(c.V1 != 0) {
								ps1.WriteU32((uint)(c.S0 + 4), c.V0);
							} else {
								ps1.WriteU32((uint)(c.S0 + 4), c.V0);
								c.V0 = 8454144;
								ps1.WriteU32((uint)(c.S0 + 4), c.V0);
								c.V0 = 16;
								ps1.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
							}
						}
					}
				}
			}
			c.RA = ps1.ReadU32(c.SP + 20);
			c.S0 = ps1.ReadU32(c.SP + 16);
			c.SP = (uint)(c.SP + 24);
		}
    }
}
