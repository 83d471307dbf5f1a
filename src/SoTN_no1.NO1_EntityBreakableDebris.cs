/*
 * Runs one frame of a falling debris entity whose record address arrives in A0 and stays in S1 for
 * the whole call. A halfword step at offset 44 chooses the path. Step 0 sets the entity up, and
 * the polygon branch drops straight into the step-1 movement code in the same call. Step 1 moves
 * the entity and updates its polygon, and when a collision bit comes back it plays a sound, may
 * spawn one child entity and destroys itself. Any other step does nothing beyond saving and
 * restoring registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static partial class SoTN_no1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void NO1_EntityBreakableDebris(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			// Opens a 72-byte frame; S0, S1 and RA are saved at +56, +60 and +64 and restored in
			// that order before SP is put back, and SP+16 doubles as the collision call's output
			// buffer.
			c.SP = (uint)((int)c.SP - 72);
			mem.WriteU32((uint)((int)c.SP + 60), c.S1);
			c.S1 = c.A0;
			mem.WriteU32((uint)((int)c.SP + 64), c.RA);
			mem.WriteU32((uint)((int)c.SP + 56), c.S0);
			c.V1 = mem.ReadU16((uint)((int)c.S1 + 44));
			c.V0 = 1;
			bool update = c.V1 == c.V0;
			bool destroy = false;
			if (c.V1 == 0)
			{
				c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
				c.V0 = c.V0 & 256;
				// With bit 256 of offset 48 set, the entity is set up and its step becomes 256,
				// which takes neither later branch, so it then stays inert.
				if (c.V0 != 0)
				{
					c.A0 = 2149056512; // Hi
					c.A0 = c.A0 + 2408; // Lo
					c.RA = 2149278192;
					InitializeEntity_no1(c, m); // Function (PC-relative)
					c.V0 = 4294934552;
					mem.WriteU16((uint)((int)c.S1 + 84), (ushort)c.V0);
					c.V0 = 91;
					mem.WriteU16((uint)((int)c.S1 + 90), (ushort)c.V0);
					c.V0 = 557;
					mem.WriteU16((uint)((int)c.S1 + 22), (ushort)c.V0);
					c.V0 = 21;
					mem.WriteU16((uint)((int)c.S1 + 86), (ushort)c.V0);
					c.V0 = 106;
					mem.WriteU16((uint)((int)c.S1 + 36), (ushort)c.V0);
					c.V0 = 256;
					mem.WriteU16((uint)((int)c.S1 + 44), (ushort)c.V0);
				}
				else
				{
					c.A0 = 2149056512; // Hi
					c.A0 = c.A0 + 2384; // Lo
					c.RA = 2149278260;
					InitializeEntity_no1(c, m); // Function (PC-relative)
					c.A0 = 4;
					c.V0 = 2147745792; // Hi
					c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
					c.A1 = 2;
					c.RA = 2149278284;
					// Requests a primitive with A0=4 and A1=2; the result is sign-extended from 16
					// bits so that -1 means none was available and the entity is destroyed at
					// once.
					Dispatcher.Call(c, m, c.V0); // Indirect function call
					c.V0 = c.V0 << 16;
					c.A1 = (uint)((int)c.V0 >> 16);
					c.V0 = uint.MaxValue;
					if (c.A1 == c.V0)
					{
						c.V0 = c.A1 << 1;
						destroy = true;
					}
					else
					{
						// Multiplies the index by 52 with shifts and adds (2i+i, <<2, +i, <<2).
						// Index 3 gives 156 bytes past the table base.
						c.V0 = c.A1 << 1;
						c.V0 = c.V0 + c.A1;
						c.V0 = c.V0 << 2;
						c.V0 = c.V0 + c.A1;
						c.V0 = c.V0 << 2;
						c.V1 = 2148007936; // Hi
						c.V1 = c.V1 + 28652; // Lo
						c.S0 = c.V0 + c.V1;
						c.A0 = c.S0;
						c.V0 = mem.ReadU32((uint)((int)c.S1 + 52));
						c.V1 = 8388608;
						// The index goes to +100 and the polygon address to +124; step 1 later
						// finds the polygon again through +124.
						mem.WriteU32((uint)((int)c.S1 + 100), c.A1);
						mem.WriteU32((uint)((int)c.S1 + 124), c.S0);
						c.V0 = c.V0 | c.V1;
						mem.WriteU32((uint)((int)c.S1 + 52), c.V0);
						c.RA = 2149278364;
						UnkPolyFunc2_no1(c, m); // Function (PC-relative)
						c.V0 = 22;
						mem.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V0);
						c.V0 = 561;
						mem.WriteU16((uint)((int)c.S0 + 14), (ushort)c.V0);
						c.V0 = 152;
						mem.WriteU8((uint)((int)c.S0 + 36), (byte)(uint)c.V0);
						mem.WriteU8((uint)((int)c.S0 + 12), (byte)(uint)c.V0);
						c.V0 = 167;
						mem.WriteU8((uint)((int)c.S0 + 48), (byte)(uint)c.V0);
						mem.WriteU8((uint)((int)c.S0 + 24), (byte)(uint)c.V0);
						// Texture coordinate from offset 48: value 9 gives 9*16-124 = 20 for one
						// pair of bytes and 35 for the other.
						c.V0 = mem.ReadU16((uint)((int)c.S1 + 48));
						c.V0 = c.V0 << 4;
						c.V0 = c.V0 - 124;
						c.V1 = c.V0 + 15;
						mem.WriteU8((uint)((int)c.S0 + 49), (byte)(uint)c.V1);
						mem.WriteU8((uint)((int)c.S0 + 37), (byte)(uint)c.V1);
						c.V1 = mem.ReadU32((uint)c.S0);
						mem.WriteU8((uint)((int)c.S0 + 25), (byte)(uint)c.V0);
						mem.WriteU8((uint)((int)c.S0 + 13), (byte)(uint)c.V0);
						c.V0 = mem.ReadU16((uint)((int)c.S1 + 2));
						mem.WriteU16((uint)((int)c.V1 + 20), (ushort)c.V0);
						c.V1 = mem.ReadU32((uint)c.S0);
						c.V0 = mem.ReadU16((uint)((int)c.S1 + 6));
						mem.WriteU16((uint)((int)c.V1 + 10), (ushort)c.V0);
						c.V0 = mem.ReadU32((uint)c.S0);
						c.V1 = 16;
						mem.WriteU16((uint)((int)c.V0 + 28), (ushort)c.V1);
						c.V0 = mem.ReadU32((uint)c.S0);
						mem.WriteU16((uint)((int)c.V0 + 30), (ushort)c.V1);
						c.V1 = mem.ReadU32((uint)c.S0);
						c.V0 = 128;
						mem.WriteU8((uint)((int)c.V1 + 42), (byte)(uint)c.V0);
						c.V1 = mem.ReadU16((uint)((int)c.S1 + 36));
						c.V0 = 2;
						mem.WriteU16((uint)((int)c.S0 + 50), (ushort)c.V0);
						mem.WriteU16((uint)((int)c.S0 + 38), (ushort)c.V1);
						c.RA = 2149278528;
						// A random-like result keeps its low 3 bits, so horizontal speed is 0x8000
						// plus 0 to 0x7000; 5 gives 53248. A zero at offset 20 flips it negative.
						Dispatcher.Call(c, m, 2149325296); // Function (PC-relative)
						c.V0 = c.V0 & 7;
						c.V0 = c.V0 << 12;
						c.S0 = 32768;
						c.V1 = mem.ReadU16((uint)((int)c.S1 + 20));
						c.V0 = c.V0 + c.S0;
						if (c.V1 != 0)
						{
							mem.WriteU32((uint)((int)c.S1 + 8), c.V0);
						}
						else
						{
							mem.WriteU32((uint)((int)c.S1 + 8), c.V0);
							c.V0 = 0 - c.V0;
							mem.WriteU32((uint)((int)c.S1 + 8), c.V0);
						}
						c.RA = 2149278572;
						// Vertical speed is (r & 7) << 12 minus 0x8000, so it always starts
						// between -32768 and -4096, upward.
						Dispatcher.Call(c, m, 2149325296); // Function (PC-relative)
						c.V0 = c.V0 & 7;
						c.V0 = c.V0 << 12;
						c.V0 = c.V0 - c.S0;
						mem.WriteU32((uint)((int)c.S1 + 12), c.V0);
						// Falls straight into the step-1 code, so the new entity moves in its
						// first frame.
						update = true;
					}
				}
			}
			if (update)
			{
				c.RA = 2149278596;
				MoveEntity_no1(c, m); // Function (PC-relative)
				c.V0 = mem.ReadU32((uint)((int)c.S1 + 12));
				c.S0 = mem.ReadU32((uint)((int)c.S1 + 124));
				// Adds 8192 to the vertical speed each frame once MoveEntity_no1 has used it.
				c.V0 = c.V0 + 8192;
				mem.WriteU32((uint)((int)c.S1 + 12), c.V0);
				c.V1 = mem.ReadU32((uint)c.S0);
				c.V0 = mem.ReadU16((uint)((int)c.S1 + 2));
				mem.WriteU16((uint)((int)c.V1 + 20), (ushort)c.V0);
				c.V1 = mem.ReadU32((uint)c.S0);
				c.V0 = mem.ReadU16((uint)((int)c.S1 + 6));
				mem.WriteU16((uint)((int)c.V1 + 10), (ushort)c.V0);
				c.V0 = mem.ReadU16((uint)((int)c.S1 + 20));
				// Offset 20 picks the direction the polygon's +26 field turns, by 16 each frame;
				// V1 still holds the polygon address for the write after the branch.
				if (c.V0 != 0)
				{
					c.V1 = mem.ReadU32((uint)c.S0);
					c.V0 = mem.ReadU16((uint)((int)c.V1 + 26));
					c.V0 = c.V0 + 16;
				}
				else
				{
					c.V1 = mem.ReadU32((uint)c.S0);
					c.V0 = mem.ReadU16((uint)((int)c.V1 + 26));
					c.V0 = c.V0 - 16;
				}
				mem.WriteU16((uint)((int)c.V1 + 26), (ushort)c.V0);
				c.A0 = c.S0;
				c.RA = 2149278712;
				UnkPrimHelper_no1(c, m); // Function (PC-relative)
				c.A2 = (uint)((int)c.SP + 16);
				c.A3 = 0;
				c.A1 = mem.ReadU16((uint)((int)c.S1 + 6));
				// Collision probe at the entity's X and Y+8, both sign-extended to 16 bits,
				// writing its flags to SP+16.
				c.A0 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 2));
				c.V0 = 2147745792; // Hi
				c.V0 = mem.ReadU32((uint)(c.V0 - 14404));
				c.A1 = c.A1 + 8;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2149278752;
				Dispatcher.Call(c, m, c.V0); // Indirect function call
				c.V0 = mem.ReadU32((uint)((int)c.SP + 16));
				c.V0 = c.V0 & 1;
				// Bit 0 of the probe result ends the debris: a sound call with 1667, then an
				// entity slot taken from a fixed range.
				if (c.V0 != 0)
				{
					c.V0 = 2147745792; // Hi
					c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
					c.A0 = 1667;
					c.RA = 2149278792;
					Dispatcher.Call(c, m, c.V0); // Indirect function call
					c.A0 = 2148007936; // Hi
					c.A0 = c.A0 - 10152; // Lo
					c.A1 = c.A0 + 6016;
					c.RA = 2149278808;
					AllocEntity_no1(c, m); // Function (PC-relative)
					c.S0 = c.V0;
					// With no free slot nothing is spawned, but the entity is still destroyed.
					if (c.S0 == 0)
					{
						c.A0 = 2;
					}
					else
					{
						c.A0 = 2;
						c.A1 = c.S0;
						c.RA = 2149278828;
						CreateEntityFromCurrentEntity_no1(c, m); // Function (PC-relative)
						// The spawned copy gets a zero at offset 48.
						mem.WriteU16((uint)((int)c.S0 + 48), (ushort)0);
					}
					destroy = true;
				}
			}
			if (destroy)
			{
				c.A0 = c.S1;
				c.RA = 2149278840;
				DestroyEntity_no1(c, m); // Function (PC-relative)
			}
			// Restores the saved registers after every path, including the ones that destroyed the
			// entity.
			c.RA = mem.ReadU32((uint)((int)c.SP + 64));
			c.S1 = mem.ReadU32((uint)((int)c.SP + 60));
			c.S0 = mem.ReadU32((uint)((int)c.SP + 56));
			c.SP = (uint)((int)c.SP + 72);
		}
	}
}
