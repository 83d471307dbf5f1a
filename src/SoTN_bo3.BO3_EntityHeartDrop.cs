/*
 * Four entity routines share one calling convention: each takes an entity address in A0, works
 * through the shared CpuContext registers and PSMemory, saves RA and any callee-saved registers in
 * a stack frame on entry, and restores them before returning. Each per-frame routine keeps its
 * state machine in the 16-bit step field at offset 44, and several share the helpers
 * BO3_InitializeEntity and DestroyEntity_bo3. Targets held in memory as addresses (update
 * functions, jump-table entries, pointers at fixed locations) are run through Dispatcher.Call, so
 * execution passes through stored addresses rather than direct C# calls. The collider routine
 * differs: it returns a packed bit mask in V0 built from repeated calls through such a pointer.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_bo3
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO3_EntityHeartDrop(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// The 24-byte frame exists to hold RA at SP+16, because the calls below overwrite RA; it
		// is reloaded just before returning.
		c.SP -= 24;
		// The entity address moves to A2 because A0 is reused below as a scratch value for the
		// flag index.
		c.A2 = c.A0;
		mem.WriteU32(c.SP + 16, c.RA);
		c.V0 = mem.ReadU16(c.A2 + 44);
		// if (entity->step != 0)
		if (c.V0 != 0)
		{
			// V0 becomes 1 only for steps 1 to 4; it is tested further down to decide whether the
			// byte at offset 72 is checked.
			c.V0 = c.V0 < 5 ? 1U : 0U;
		}
		else
		{
			c.V0 = c.V0 < 5 ? 1U : 0U;
                        c.V0 = mem.ReadU16(c.A2 + 48);
			// The flag index is the value at offset 48 plus 64, saved at offset 180 so later
			// frames reuse the same bit. Example: 10 gives index 74, byte 74>>3 = 9 of the array,
			// bit 74&7 = 2.
			c.A0 = c.V0 + 64;
			c.V0 = c.A0;
			mem.WriteU16(c.A2 + 180, (ushort)c.V0);
			c.V0 = c.V0 & 0xFFFF;
			c.V0 = c.V0 >> 3;
			c.At = 0x80040000U;
			c.At += c.V0;
			c.V0 = mem.ReadU8(c.At - 0x4114);
			c.V1 = c.A0 & 7;
			// Shifting the byte right by the bit number and masking with 1 isolates that one flag
			// bit.
			c.V0 = (uint)((int)c.V0 >> ((int)(c.V1) & 0x1F));
			c.V0 = c.V0 & 1;
			if (c.V0 == 0)
			{
				c.A0 = c.A0 - 64;
			}
			else
			{
				// With the bit already set, the entity is destroyed and the routine returns
				// without running any update function.
				c.A0 = c.A0 - 64;
				c.A0 = c.A2;
				c.RA = 0x801AD318;
				DestroyEntity_bo3(c, m);
				goto L1;
			}
			// level_flags_sw_addr = level_flags_sw_base_addrs[g_CurrentLevel];
			c.V0 = c.A0 & 0xFFFF;
			c.V0 = c.V0 << 1;
			c.At = 0x80180000U;
			c.At += c.V0;
			c.A0 = mem.ReadU16(c.At + 0x108C);
			// Table values below 128 pick the first update address and are kept; 128 and above
			// pick the second and lose 128. Example: 130 selects the second address and stores 2 |
			// 0x8000 at offset 48.
			c.V0 = c.A0 < 128 ? 1U : 0U;
			if (c.V0 != 0)
			{
				// *(undefined4 *)(entity->ext + 8)= items_collectibles_logic;
				c.V0 = 0x801B0000U;
                                c.V0 -= 0x4AC4;
                                mem.WriteU32(c.A2 + 184, c.V0);
			}
                        else
                        {
				// *(undefined4 *)(entity->ext + 8)= items_hearts_logic;
                                c.V0 = 0x801B0000U;
                                c.V0 -= 0x40B0;
                                mem.WriteU32(c.A2 + 184, c.V0);
				// level_flags_sw_addr = level_flags_sw_addr + -128;
				c.A0 = c.A0 - 128;
                        }
			// entity->world_flags = level_flags_sw_addr + 0x8000U;
                        c.V0 = 0x8000U;
                        // The stored value always has bit 0x8000 set.
                        c.V0 = c.A0 + c.V0;
                        mem.WriteU16(c.A2 + 48, (ushort)c.V0);
			// Jumping past the later-step check lets the freshly chosen update function run in
			// this same call.
			goto L0;
		}
		// The flag index saved at offset 180 during setup is reloaded here.
		c.A0 = mem.ReadU16(c.A2 + 180);
		// Step 5 and higher skip straight to the update call; steps 1 to 4 look at the byte at
		// offset 72.
		if (c.V0 != 0)
		{
			c.V0 = mem.ReadU8(c.A2 + 72);
			if (c.V0 == 0)
			{
				c.A1 = c.A0 >> 3;
			}
			else
			{
				// A nonzero byte at 72 sets this entity's bit in the flag array by read, OR,
				// write, so a later setup with the same index destroys the entity at once; step 5
				// stops this from repeating.
				c.A1 = c.A0 >> 3;
				c.A0 = c.A0 & 7;
				c.V0 = 1;
				c.At = 0x80040000U;
				c.At += c.A1;
				c.V1 = mem.ReadU8(c.At - 0x4114);
				c.V0 = c.V0 << ((int)c.A0 & 0x1F);
				c.V1 = c.V1 | c.V0;
				c.V0 = 5;
				c.At = 0x80040000U;
				c.At += c.A1;
				mem.WriteU8(c.At - 0x4114, (byte)c.V1);
				// entity->step = 5;
				mem.WriteU16(c.A2 + 44, (ushort)c.V0);
			}
		}
		L0:
		c.V0 = mem.ReadU32(c.A2 + 184);		// func
		c.A0 = c.A2;
		c.RA = 0x801AD3D0;
		Dispatcher.Call(c, m, c.V0);
		L1:
		c.RA = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO3_EntityMessageBox(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// The 80-byte frame holds S0 to S3 and RA, stack arguments for LoadTPage at SP+16 to
		// SP+24, a four-halfword block for ClearImage at SP+32, and the 16-bit character cursor at
		// SP+40.
		c.SP -= 80;
		mem.WriteU32(c.SP + 56, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 72, c.RA);
		mem.WriteU32(c.SP + 68, c.S3);
		mem.WriteU32(c.SP + 64, c.S2);
		mem.WriteU32(c.SP + 60, c.S1);
		c.V1 = mem.ReadU16(c.S0 + 44);
		// Steps 0 to 4 index a five-entry table of addresses; step 5 and higher do nothing.
		c.V0 = c.V1 < 5 ? 1U : 0U;
		// switch 5
		if (c.V0 == 0)
		{
			c.V0 = c.V1 << 2;
		}
		else
		{
			c.V0 = c.V1 << 2;
			c.At = 0x801A0000U;
			c.At += c.V0;
			c.V0 = mem.ReadU32(c.At - 0x3404);
			// The table entry is matched against the case addresses; any other value is run
			// through Dispatcher and the method returns at once.
			switch (c.V0)
			{
				case 0x801AD428:
				{
					c.A0 = 0x80180000U;
					c.A0 += 0x540;
					c.RA = 0x801AD438;
					BO3_InitializeEntity(c, m);
					// flags
					c.V1 = 0x10000;
					c.V0 = mem.ReadU32(c.S0 + 52);
					c.A0 = mem.ReadU16(c.S0 + 48);
					// Flags at 52 get bit 0x10000 set and bit 0x8000000 flipped.
					c.V0 = c.V0 | c.V1;
					c.V1 = 0x8000000;
					c.V0 = c.V0 ^ c.V1;
					// A zero at offset 48 becomes 0x60; the last step compares its counter against
					// this value.
					if (c.A0 != 0)
					{
						mem.WriteU32(c.S0 + 52, c.V0);
					}
					else
					{
						mem.WriteU32(c.S0 + 52, c.V0);
						c.V0 = 0x60;
						mem.WriteU16(c.S0 + 48, (ushort)c.V0);
					}
					// Calls the pointer stored at a fixed address with A0 = 4 and A1 = 3; its
					// result is sign-extended from 16 bits.
					c.A0 = 4;
					c.V0 = 0x80040000U;
					c.V0 = mem.ReadU32(c.V0 - 0x3848);
					c.A1 = 3;
					c.RA = 0x801AD478;
					Dispatcher.Call(c, m, c.V0);
					// ((uint)destId & 0xffff) << 0x10
					c.V0 = c.V0 << 16;
					// destId >> 0x10
					c.A0 = (uint)((int)c.V0 >> 16);
					c.V0 = 0xFFFFFFFF;
					// A result of -1 writes step 0 and returns, so the whole step repeats on the
					// next call.
					if (c.A0 != c.V0)
					{
						c.V0 = c.A0 << 1;
					}
					else
					{
						c.V0 = c.A0 << 1;
						mem.WriteU16(c.S0 + 44, (ushort)(0));		// step
						goto L4;
					}
					// Shifts and adds form 52 times the index: ((i*2+i)*4+i)*4. Example: i = 3
					// gives 156 bytes past the base. That entry is the first node, and each node's
					// first word links to the next.
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V1 = 0x80080000U;
					c.V1 = c.V1 + 0x6FEC;
					c.A1 = c.V0 + c.V1;
					c.V0 = mem.ReadU32(c.S0 + 52);
					c.V1 = 0x800000;
					// The index is kept at offset 100 so the later steps can find the same entry.
					mem.WriteU32(c.S0 + 100, c.A0);
					c.V0 = c.V0 | c.V1;
					if (c.A1 == 0)
					{
						mem.WriteU32(c.S0 + 52, c.V0);
					}
					else
					{
						mem.WriteU32(c.S0 + 52, c.V0);
						c.V0 = 8;
						// Every node in the chain, the entry itself included, gets 8 at offset 50
						// until a zero link is read.
						do
						{
							Interrupts.Poll(c, m);
							// *(undefined2 *)((int)(uint *)uVar2 + 50) = 8;
							mem.WriteU16(c.A1 + 50, (ushort)c.V0);
							// uVar2 = *(uint *)uVar2;
							c.A1 = mem.ReadU32(c.A1);
						} while (c.A1 != 0);
					}
					// The first two data bytes become width (offset 128) and height (130), and the
					// pointer at 124 moves past them to the text.
					c.A0 = mem.ReadU32(c.S0 + 124);		// spawnData
					c.V0 = mem.ReadU8(c.A0);
					mem.WriteU16(c.S0 + 128, (ushort)c.V0);
					c.V0 = mem.ReadU32(c.S0 + 124);		// spawnData
					c.V1 = mem.ReadU8(c.A0 + 1);
					// data += 2
					c.V0 = c.V0 + 2;
					mem.WriteU32(c.S0 + 124, c.V0);
					mem.WriteU16(c.S0 + 130, (ushort)c.V1);	// height
					goto L4;
				}
				case 0x801AD50C:
				{
					// The block at SP+32 holds 0, 384, 64 and the entity height, passed to
					// ClearImage with A1 to A3 zero.
					c.A0 = c.SP + 32;
					c.A1 = 0;
					c.A2 = 0;
					c.V0 = 384;
					mem.WriteU16(c.SP + 34, (ushort)c.V0);
					c.V0 = 64;
					mem.WriteU16(c.SP + 32, (ushort)(0));
					mem.WriteU16(c.SP + 36, (ushort)c.V0);
					// param_1->height
					c.V0 = mem.ReadU16(c.S0 + 130);
					c.A3 = 0;
					mem.WriteU16(c.SP + 38, (ushort)c.V0);
					c.RA = 0x801AD53C;
					SoTN_main.ClearImage(c, m);
					c.V1 = mem.ReadU32(c.S0 + 100);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V1 = 0x80080000U;
					c.V1 = c.V1 + 0x6FEC;
					c.A1 = c.V0 + c.V1;
					if (c.A1 == 0)
					{
						c.A2 = 0;
					}
					else
					{
						// A2 counts nodes. Node 0 gets an area centred on entity x and y; later
						// nodes get four-corner frames 4 pixels outside it. Example: x = 128,
						// width 64 gives left edge 128-32-4 = 92 and right edge 128+32+4 = 164.
						c.A2 = 0;
						c.A0 = 128;
						while (true) {
							Interrupts.Poll(c, m);
							// if (v1 == 0)
							if (c.A2 != 0)
							{
								c.V0 = 3;
							}
							else
							{
								c.V0 = 6;
								mem.WriteU8(c.A1 + 7, (byte)c.V0);
								c.V0 = 16;
								mem.WriteU16(c.A1 + 26, (ushort)c.V0);
								// width / 2
								c.V0 = mem.ReadU16(c.S0 + 128);
								// d.left = param_1->x - (int)w / 2;
								c.V1 = mem.ReadU16(c.S0 + 2);
								c.V0 = c.V0 >> 1;
								c.V1 = c.V1 - c.V0;
								mem.WriteU16(c.A1 + 8, (ushort)c.V1);
								// height/2
								c.V0 = mem.ReadU16(c.S0 + 130);
								// d.top = param_1->y - (int)h / 2;
								c.V1 = mem.ReadU16(c.S0 + 6);
								// g_GpuBuffers[0xac5].control.alpha = 0;
								mem.WriteU8(c.A1 + 12, 0);
								// g_GpuBuffers[0xac5].control.palette = 0x80;
								mem.WriteU8(c.A1 + 13, (byte)(c.A0));
								c.V0 = c.V0 >> 1;
								c.V1 = c.V1 - c.V0;
								mem.WriteU16(c.A1 + 10, (ushort)c.V1);
								// g_GpuBuffers[0xac5].draw.clut = param_1->width;
								c.V0 = mem.ReadU8(c.S0 + 128);
								mem.WriteU8(c.A1 + 24, (byte)c.V0);
								// g_GpuBuffers[0xac5].draw.tpageId = param_1->height;
								c.V1 = mem.ReadU8(c.S0 + 130);
								c.V0 = 0x1A1;
								mem.WriteU16(c.A1 + 14, (ushort)c.V0);
								c.V0 = 0x1FD;
								mem.WriteU16(c.A1 + 38, (ushort)c.V0);
								// g_GpuBuffers[0xac5].draw.y0 = 8;
								c.V0 = 0x8;
								mem.WriteU16(c.A1 + 50, (ushort)c.V0);
								mem.WriteU8(c.A1 + 25, (byte)c.V1);
								// After filling node 0 it jumps to the link step, skipping the
								// frame-edge writes below.
								goto L1;
							}
							mem.WriteU8(c.A1 + 7, (byte)c.V0);
							// f = param_1->width;
							c.V1 = mem.ReadU16(c.S0 + 128);
							c.V0 = mem.ReadU16(c.S0 + 2);
							c.V1 = c.V1 >> 1;
							c.V0 = c.V0 - c.V1;
							c.V0 = c.V0 - 4;
							mem.WriteU16(c.A1 + 32, (ushort)c.V0);
							// d.left = f;
							mem.WriteU16(c.A1 + 8, (ushort)c.V0);
							// h = param_1->width;
							c.V1 = mem.ReadU16(c.S0 + 128);
							c.V0 = mem.ReadU16(c.S0 + 2);
							// g_GpuBuffers[0xac5].control.alpha = 0;
							mem.WriteU8(c.A1 + 40, 0);
							mem.WriteU8(c.A1 + 28, 0);
							mem.WriteU8(c.A1 + 16, 0);
							mem.WriteU8(c.A1 + 4, 0);
							// g_GpuBuffers[0xac5].control.palette = 0;
							mem.WriteU8(c.A1 + 41, 0);
							mem.WriteU8(c.A1 + 29, 0);
							mem.WriteU8(c.A1 + 17, 0);
							mem.WriteU8(c.A1 + 5, 0);
							// g_GpuBuffers[0xac5].control.isGradient = 0;
							mem.WriteU8(c.A1 + 42, 0);
							mem.WriteU8(c.A1 + 30, 0);
							mem.WriteU8(c.A1 + 18, 0);
							mem.WriteU8(c.A1 + 6, 0);
							c.V1 = c.V1 >> 1;
							c.V0 = c.V0 + c.V1;
							c.V0 = c.V0 + 4;
							mem.WriteU16(c.A1 + 44, (ushort)c.V0);
							mem.WriteU16(c.A1 + 20, (ushort)c.V0);
							c.V0 = 1;
							// if (v1 == 1)
							if (c.A2 == c.V0)
							{
								c.V1 = mem.ReadU16(c.S0 + 130);
								c.V0 = mem.ReadU16(c.S0 + 6);
								mem.WriteU8(c.A1 + 42, (byte)(c.A0));
								mem.WriteU8(c.A1 + 30, (byte)(c.A0));
								mem.WriteU8(c.A1 + 18, (byte)(c.A0));
								mem.WriteU8(c.A1 + 6, (byte)(c.A0));
								c.V1 = c.V1 >> 1;
								c.V0 = c.V0 - c.V1;
								c.V0 = c.V0 - 4;
							}
							else
							{
								// param_1->height / 2 + param_1->y + 4
								c.V1 = mem.ReadU16(c.S0 + 130);
								c.V0 = mem.ReadU16(c.S0 + 6);
								mem.WriteU8(c.A1 + 41, (byte)(c.A0));
								mem.WriteU8(c.A1 + 29, (byte)(c.A0));
								mem.WriteU8(c.A1 + 17, (byte)(c.A0));
								mem.WriteU8(c.A1 + 5, (byte)(c.A0));
								c.V1 = c.V1 >> 1;
								c.V0 = c.V0 + c.V1;
								c.V0 = c.V0 + 4;
							}
							mem.WriteU16(c.A1 + 46, (ushort)c.V0);
							mem.WriteU16(c.A1 + 34, (ushort)c.V0);
							mem.WriteU16(c.A1 + 22, (ushort)c.V0);
							mem.WriteU16(c.A1 + 10, (ushort)c.V0);
							// g.u0 = 508;
							c.V0 = 508;
							mem.WriteU16(c.A1 + 38, (ushort)c.V0);
							// g_GpuBuffers[0xac5].draw.y0 = 0x11;
							c.V0 = 17;
							mem.WriteU16(c.A1 + 50, (ushort)c.V0);
							L1:
							// uVar1 = *(uint *)uVar1;
							c.A1 = mem.ReadU32(c.A1);
							if (c.A1 == 0)
							{
								break;
							}
							// The counter only advances when another node follows.
							c.A2 = c.A2 + 1;
						}
						// v1 = v1 + 1;
						c.A2 = c.A2 + 1;
					}
					// (param_1->state += 1)
					c.V0 = mem.ReadU16(c.S0 + 44);
					// Step advances by 1 here, without resetting the counter at 134.
					c.V0 = c.V0 + 1;
					goto L5;
				}
				case 0x801AD6E8:
				{
					// width/2 * height
					c.V0 = mem.ReadU16(c.S0 + 128);
					c.V1 = mem.ReadU16(c.S0 + 130);
					c.V0 = c.V0 >> 1;
					long accum = (long)(int)c.V0 * (long)(int)c.V1;
					c.LO = (uint)accum;
					c.HI = (uint)(accum >> 32);
					// debugstr
					c.S2 = 0x80080000U;
					c.S2 = c.S2 - 0x101C;
					// $s1, tembuf addr to write on with BlitChar
					c.S1 = c.S2;
					// param_1->data
					c.A0 = mem.ReadU32(c.S0 + 124);
					c.A2 = 0;
					// width/2*height (LO)
					c.V0 = c.LO;
					if ((int)c.V0 <= 0)
					{
						// charX = 0;
						mem.WriteU16(c.SP + 40, (ushort)(0));
					}
					else
					{
						mem.WriteU16(c.SP + 40, (ushort)(0));
						while (true) {
							Interrupts.Poll(c, m);
							// *debugstr = 0;
							mem.WriteU8(c.S1, 0);
							// width/2
							c.V0 = mem.ReadU16(c.S0 + 128);
							// height
							c.V1 = mem.ReadU16(c.S0 + 130);
							// howMuchToIterate = (w/2)*h
							c.V0 = c.V0 >> 1;
							long accum2 = (long)(int)c.V0 * (long)(int)c.V1;
							c.LO = (uint)accum2;
							c.HI = (uint)(accum2 >> 32);
							// i++;
							c.A2 = c.A2 + 1;
							c.V0 = c.LO;
							// if (i < howMuchToIterate)
							c.V0 = ((int)c.A2 < (int)c.V0) ? 1U : 0U;
							if (c.V0 == 0)
							{
								break;
							}
							c.S1 = c.S1 + 1;
						}
						c.S1 = c.S1 + 1;
						// S1 is rewound to the buffer start, so drawing begins at its first byte.
						c.S1 = c.S2;
					}
					// Text byte 0 ends drawing. Byte 1 resets the cursor and moves S1 to width/2*8
					// bytes past the buffer start, measured from the start each time, not from the
					// current position.
					c.S3 = 1;
					while (true) {
						Interrupts.Poll(c, m);
						// param_1->data[string_offset]
						c.V0 = mem.ReadU8(c.A0);
						// actual str null terminator,
						if (c.V0 == 0)
						{
							c.A1 = 0;
							break;
						}
						c.A1 = 0;
						if (c.V0 != c.S3)
						{
							c.A1 = c.SP + 40;
						}
						else
						{
							// 0x1/palette-change
							c.A1 = c.SP + 40;
							c.V0 = mem.ReadU16(c.S0 + 128);
							// string_offset++
							c.A0 = c.A0 + 1;
							// charX = 0;
							mem.WriteU16(c.SP + 40, (ushort)(0));
							// width/2 * 8
							c.V0 = c.V0 << 3;
							c.S1 = c.S2 + c.V0;
							continue;
						}
						// width
						c.A3 = mem.ReadU16(c.S0 + 128);
						c.A2 = c.S1;
						// width/2
						c.A3 = c.A3 >> 1;
						c.RA = 0x801AD788;
						// BlitChar receives the text pointer, the cursor address, the destination
						// and the row stride width/2. Its V0 is taken as the next text pointer.
						BO3_BlitChar(c, m);
						c.A0 = c.V0;
					}
					c.A0 = c.S2;
					// LoadTPage is given the buffer in A0, zeros in A2 and A3, and stack arguments
					// 384, width and height.
					c.V0 = 384;
					// arg $sp + 16
					mem.WriteU32(c.SP + 16, c.V0);
					c.V0 = mem.ReadU16(c.S0 + 128);
					c.A2 = 0;
					// arg $sp + 20
					// width
					mem.WriteU32(c.SP + 20, c.V0);
					c.V0 = mem.ReadU16(c.S0 + 130);
					c.A3 = 0;
					// arg $sp + 24
					// height
					mem.WriteU32(c.SP + 24, c.V0);
					c.RA = 0x801AD7B8;
					SoTN_main.LoadTPage(c, m);
					goto L6;
				}
				case 0x801AD7C0:
				{
					// Step 3 counts frames at 134. Each frame moves the edges by
					// (height+8)*count/8; the +7 makes a negative product round toward zero.
					// Example: height 16, count 4 gives 96/8 = 12.
					c.V0 = mem.ReadU16(c.S0 + 134);
					c.V1 = mem.ReadU32(c.S0 + 100);
					c.V0 = c.V0 + 1;
					mem.WriteU16(c.S0 + 134, (ushort)c.V0);
					// multiply for set room of messagebox instance access
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.At = 0x80080000U;
					c.At += c.V0;
					// Unlike steps 0 and 1, this reads the entry's first word, so the walk starts
					// at the node it links to.
					c.A1 = mem.ReadU32(c.At + 0x6FEC);
					// if (this_24 == 0)
					if (c.A1 == 0)
					{
						c.A2 = 0;
					}
					else
					{
						c.A2 = 0;
						while (true) {
							Interrupts.Poll(c, m);
							// if (v1 == 0)
							if (c.A2 == 0)
							{
								// param_1->height + 8
								c.V0 = mem.ReadU16(c.S0 + 130);
								c.V1 = mem.ReadU16(c.S0 + 134);
								c.V0 = c.V0 + 8;
								long accum3 = (long)(int)c.V0 * (long)(int)c.V1;
								c.LO = (uint)accum3;
								c.HI = (uint)(accum3 >> 32);
								c.V0 = c.LO;
								if ((int)c.V0 < 0)
								{
									c.V0 = c.V0 + 7;
								}
								c.V0 = (uint)((int)c.V0 >> 3);
								// d.top
								c.V1 = mem.ReadU16(c.A1 + 10);
								c.A0 = mem.ReadU8(c.A1 + 18);
								c.V1 = c.V1 + c.V0;
								// h - 0x10;
								c.A0 = c.A0 - 16;
								mem.WriteU16(c.A1 + 46, (ushort)c.V1);
								mem.WriteU16(c.A1 + 34, (ushort)c.V1);
								mem.WriteU8(c.A1 + 18, (byte)c.A0);
								mem.WriteU8(c.A1 + 6, (byte)c.A0);
							}
							else
							{
								// param_1->height + 8
								c.V0 = mem.ReadU16(c.S0 + 130);
								c.V1 = mem.ReadU16(c.S0 + 134);
								c.V0 = c.V0 + 8;
								long accum4 = (long)(int)c.V0 * (long)(int)c.V1;
								c.LO = (uint)accum4;
								c.HI = (uint)(accum4 >> 32);
								c.V0 = c.LO;
								if ((int)c.V0 < 0)
								{
									c.V0 = c.V0 + 7;
								}
								c.V0 = (uint)((int)c.V0 >> 3);
								// g.y0
								c.V1 = mem.ReadU16(c.A1 + 34);
								c.A0 = mem.ReadU8(c.A1 + 41);
								c.V1 = c.V1 - c.V0;
								// g.control.backupMaxShade - (uint)0x10;
								c.A0 = c.A0 - 16;
								mem.WriteU16(c.A1 + 22, (ushort)c.V1);
								mem.WriteU16(c.A1 + 10, (ushort)c.V1);
								mem.WriteU8(c.A1 + 41, (byte)c.A0);
								mem.WriteU8(c.A1 + 29, (byte)c.A0);
							}
							// this_24 = this_24->b;
							c.A1 = mem.ReadU32(c.A1);
							if (c.A1 == 0)
							{
								break;
							}
							c.A2 = c.A2 + 1;
						}
						c.A2 = c.A2 + 1;
					}
					c.V1 = mem.ReadU16(c.S0 + 134);
					c.V0 = 8;
					// if (param_1->word136 == 8)
					if (c.V1 != c.V0)
					{
						goto L4;
					}
					goto L6;
				}
				case 0x801AD8C4:
				{
					// Step 4 clears the halfword 50 bytes into the entry, then counts calls. The
					// entity is destroyed once the count exceeds the value at 48. With 0x60 that
					// is the 97th call.
					c.V1 = mem.ReadU32(c.S0 + 100);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.At = 0x80080000U;
					c.At += c.V0;
					mem.WriteU16(c.At + 0x701E, (ushort)(0));
					// word136 = param_1->word136 + 1;
					c.V0 = mem.ReadU16(c.S0 + 134);
					c.V0 = c.V0 + 1;
					mem.WriteU16(c.S0 + 134, (ushort)c.V0);
					c.V1 = mem.ReadU16(c.S0 + 134);
					c.V0 = mem.ReadU16(c.S0 + 48);
					c.V0 = c.V0 < c.V1 ? 1U : 0U;
					if (c.V0 != 0)
					{
						c.A0 = c.S0;
						c.RA = 0x801AD91C;
						DestroyEntity_bo3(c, m);
					}
					break;
				}
				default:
					Dispatcher.Call(c, m, c.V0);
					return;
			}
			goto L4;
			L6:
			c.V0 = mem.ReadU16(c.S0 + 44);
			mem.WriteU16(c.S0 + 134, (ushort)(0));
			c.V0 = c.V0 + 1;
			L5:
			mem.WriteU16(c.S0 + 44, (ushort)c.V0);
		}
		L4:
		c.RA = mem.ReadU32(c.SP + 72);
		c.S3 = mem.ReadU32(c.SP + 68);
		c.S2 = mem.ReadU32(c.SP + 64);
		c.S1 = mem.ReadU32(c.SP + 60);
		c.S0 = mem.ReadU32(c.SP + 56);
		c.SP = c.SP + 80;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO3_CheckColliderOffsets(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// S0 walks a list of 16-bit x,y pairs, S1 collects the result mask, and S2 holds the
		// direction flag from A1.
		c.SP -= 88;
		mem.WriteU32(c.SP + 72, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 76, c.S1);
		c.S1 = 0;
		mem.WriteU32(c.SP + 80, c.S2);
		c.S2 = c.A1;
		// end offset
		c.V0 = 255;
		mem.WriteU32(c.SP + 84, c.RA);
		goto L2;
		L0:
		Interrupts.Poll(c, m);
		// flip bit -> direction if 0/1
		if (c.V0 == 0)
		{
			c.S1 = c.S1 << 1;
		}
		else
		{
			c.S1 = c.S1 << 1;
			c.V0 = 0x80070000U;
			// rooms
			c.V0 = mem.ReadU32(c.V0 - 0x3C48);
			// p->width
			c.V0 = mem.ReadU16(c.V0 + 2);
			c.S0 = c.S0 + 2;
			// g.rooms[*param_3].width + a;
			c.V0 = c.V0 + c.A0;
			goto L1;
		}
		c.V0 = 0x80070000U;
		// rooms
		c.V0 = mem.ReadU32(c.V0 - 0x3C48);
		// a
		c.V1 = mem.ReadU16(c.S0);
		// g.rooms[*param_3].width
		c.V0 = mem.ReadU16(c.V0 + 2);
		c.S0 = c.S0 + 2;
		// x = g.rooms[*param_3].width - a;
		c.V0 = c.V0 - c.V1;
		L1:
		c.A0 = c.V0;
		// Shifting left then arithmetic right sign-extends x to 16 bits; y below is handled the
		// same way.
		c.A0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.V0 = 0x80070000U;
		// rooms
		c.V0 = mem.ReadU32(c.V0 - 0x3C48);
		c.A2 = c.SP + 16;
		// g.rooms[*param_3].y
		c.A1 = mem.ReadU16(c.V0 + 6);
		c.V0 = mem.ReadU16(c.S0);
		c.A3 = 0;
		c.A1 = c.A1 + c.V0;
		c.A1 = c.A1 << 16;
		c.V0 = 0x80040000U;
		c.V0 = mem.ReadU32(c.V0 - 0x3844);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 0x801AD9E0;
		// The pointer at a fixed address is called with x, y, a result buffer at SP+16 and A3 = 0.
		// Bit 0 of the result becomes the mask's new low bit.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 1;
		// (this_25 & 1) == 0)
		if (c.V0 == 0)
		{
			c.S0 = c.S0 + 2;
		}
		else
		{
			c.S0 = c.S0 + 2;
			// Each pair shifts the mask left once. Example: results 1, 0, 1 give 0b101 = 5.
			c.S1 = c.S1 | 1;
		}
		c.V0 = 255;
		L2:
		c.V1 = (uint)((short)(mem.ReadU16(c.S0)));
		c.A0 = mem.ReadU16(c.S0);
		if (c.V1 != c.V0)
		{
			c.V0 = c.S2 & 255;
			goto L0;
		}
		c.V0 = c.S2 & 255;
		// Only the low 8 bits of the mask are returned, so only the last eight pairs show in the
		// result.
		c.V0 = c.S1 & 255;
		c.RA = mem.ReadU32(c.SP + 84);
		c.S2 = mem.ReadU32(c.SP + 80);
		c.S1 = mem.ReadU32(c.SP + 76);
		c.S0 = mem.ReadU32(c.SP + 72);
		c.SP = c.SP + 88;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO3_EntityUnkId13(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.SP -= 32;
		mem.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 24, c.RA);
		mem.WriteU32(c.SP + 20, c.S1);
		// Step 0 initializes and falls through into step 1's work; other steps return at once.
		c.V1 = mem.ReadU16(c.S0 + 44);
		// if (param_1->step == 0)
		if (c.V1 == 0)
		{
			c.V0 = 1;
		}
		else
		{
			c.V0 = 1;
			// if (param_1->step != 1)
			if (c.V1 != c.V0)
			{
				goto L1;
			}
			goto L0;
		}
		c.A0 = 0x80180000U;
		c.A0 = c.A0 + 0x570;
		c.RA = 0x801ADA70;
		BO3_InitializeEntity(c, m);
		// The parent pointer at 128 supplies its field 38, saved at 140 for the change check
		// below.
		c.V0 = mem.ReadU32(c.S0 + 128);
		c.V0 = mem.ReadU16(c.V0 + 38);
		mem.WriteU16(c.S0 + 140, (ushort)c.V0);
		L0:
		c.V0 = mem.ReadU8(c.S0 + 124);
		// The counter at 124 counts 0 to 5; when the old value is 5 or more, a spawn is tried and
		// the counter resets to 0, once every sixth call.
		c.V1 = c.V0 + 1;
		c.V0 = c.V0 < 5 ? 1U : 0U;
		if (c.V0 != 0)
		{
			mem.WriteU8(c.S0 + 124, (byte)c.V1);
		}
		else
		{
			mem.WriteU8(c.S0 + 124, (byte)c.V1);
			// AllocEntity searches from a fixed base to base + 0x1780. A zero result skips the new
			// entity's setup, but the counter still resets.
			c.A0 = 0x80080000U;
			c.A0 = c.A0 - 0x27A8;
			c.A1 = c.A0 + 0x1780;
			c.RA = 0x801ADAAC;
			BO3_AllocEntity(c, m);
			c.S1 = c.V0;
			if (c.S1 == 0)
			{
				c.A0 = 2;
			}
			else
			{
				c.A0 = 2;
				c.A1 = c.S0;
				c.A2 = c.S1;
				c.RA = 0x801ADAC4;
				// Calls a fixed address with A0 = 2, this entity and the new one. The new entity
				// then gets 2 at 38, an update address at 40, and a copy of this entity's value at
				// 48.
				Dispatcher.Call(c, m, 0x801A8DF0);
				c.V0 = 2;
				mem.WriteU16(c.S1 + 38, (ushort)c.V0);
				c.V0 = 0x801B0000U;
				c.V0 -= 0x4250;
				mem.WriteU32(c.S1 + 40, c.V0);
				c.V0 = mem.ReadU16(c.S0 + 48);
				mem.WriteU16(c.S1 + 48, (ushort)c.V0);
			}
			mem.WriteU8(c.S0 + 124, (byte)(0));
		}
		// Position halfwords 2 and 6 are copied from the parent on every call.
		c.V0 = mem.ReadU32(c.S0 + 128);
		c.V1 = mem.ReadU32(c.S0 + 128);
		c.V0 = mem.ReadU16(c.V0 + 2);
		mem.WriteU16(c.S0 + 2, (ushort)c.V0);
		c.V0 = mem.ReadU16(c.V1 + 6);
		c.V1 = mem.ReadU32(c.S0 + 128);
		mem.WriteU16(c.S0 + 6, (ushort)c.V0);
		c.V1 = mem.ReadU16(c.V1 + 38);
		c.V0 = mem.ReadU16(c.S0 + 140);
		// If the parent's field 38 no longer matches the value saved at 140, this entity destroys
		// itself.
		if (c.V1 != c.V0)
		{
			// destroy instance when enemyId changes
			c.A0 = c.S0;
			c.RA = 0x801ADB24;
			DestroyEntity_bo3(c, m);
		}
		L1:
		c.RA = mem.ReadU32(c.SP + 24);
		c.S1 = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
		return;
	}
}
