/*
 * Drives sound playback on an emulated CPU whose registers live in CpuContext and whose memory is
 * reached at fixed addresses through PSMemory. func_80132A04 scales a volume by a table entry into
 * two shared volume words. It then keys on a pair of voices through SsUtKeyOnV, either the pair
 * named by its first argument or, for codes 30 to 33, the first free pair in a range chosen by
 * KeyOnRange. AddCdSoundCommand and AdvanceCdSoundCommandQueue share a queue of 16-bit commands
 * and its 16-bit length, appending at the end and removing from the front. MakeCdLoc turns a
 * sector count into a BCD position, and CdSoundCommand4 lets a hook decide whether its body runs.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_dra
	{
		/// <summary>
		/// Keys on a voice pair in the range from A0 up to but not including A1, stepping by two.
		/// The fourth argument and the caller's stack words at SP+16 to +28 are passed on to each
		/// SsUtKeyOnV call. Because the frame is 136 bytes, those stack words sit at SP+152 to +164
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void KeyOnRange(CpuContext c, IMemory m)
		{
			const uint voiceStates = 0x80138F62u;
			const uint nextVoice = 0x8013AEDCu;
			var mem = (PSMemory)m;

			c.SP -= 136u;
			mem.WriteU32(c.SP + 128u, c.FP);
			c.FP = c.A1;
			mem.WriteU32(c.SP + 96u, c.S0);
			mem.WriteU32(c.SP + 32u, c.A0);
			c.S0 = c.A0;
			// All four stack arguments are kept as 16-bit copies at SP+40 to +80, so the fallback
			// below can reload them after the loop.
			c.A0 = mem.ReadU32(c.SP + 156u);
			c.V1 = mem.ReadU32(c.SP + 160u);
			c.A1 = mem.ReadU32(c.SP + 164u);
			c.T0 = mem.ReadU16(c.SP + 152u);
			mem.WriteU32(c.SP + 132u, c.RA);
			mem.WriteU32(c.SP + 124u, c.S7);
			mem.WriteU32(c.SP + 120u, c.S6);
			mem.WriteU32(c.SP + 116u, c.S5);
			mem.WriteU32(c.SP + 112u, c.S4);
			mem.WriteU32(c.SP + 108u, c.S3);
			mem.WriteU32(c.SP + 104u, c.S2);
			mem.WriteU32(c.SP + 100u, c.S1);
			// This counts successful key-ons. It stays 0 when no free pair is found or when A0 is
			// not below A1, and in either case the fallback below runs.
			mem.WriteU32(c.SP + 88u, 0u);
			mem.WriteU16(c.SP + 40u, (ushort)c.A2);
			mem.WriteU16(c.SP + 48u, (ushort)c.A3);
			mem.WriteU16(c.SP + 56u, (ushort)c.T0);
			mem.WriteU16(c.SP + 64u, (ushort)c.A0);
			mem.WriteU16(c.SP + 72u, (ushort)c.V1);
			mem.WriteU16(c.SP + 80u, (ushort)c.A1);

			c.V0 = (int)c.S0 < (int)c.FP ? 1u : 0u;
			if (c.V0 != 0u)
			{
				c.S4 = (uint)(short)c.A2;
				c.S3 = (uint)(short)c.A3;
				c.S6 = (uint)(short)c.A0;
				c.S7 = (uint)(short)c.V1;
				c.S5 = (uint)(short)c.A1;
				// S1 indexes the state byte at voiceStates + voice + 2, and S2 holds voice+1 in
				// its upper half, so S2 >> 16 is the pair's second voice. All three advance
				// together on each pass, with S2 moving by 0x20000.
				c.S1 = c.S0 + 2u;
				c.V1 = c.S0 << 16;
				c.V0 = 0x10000u;
				c.S2 = c.V1 + c.V0;
				while (true)
				{
					Interrupts.Poll(c, m);
					// A zero state byte marks the pair as free, and only the first free pair is
					// keyed.
					bool voiceFree = mem.ReadU8(voiceStates + c.S1) == 0;
					c.V0 = 0x20000u;
					if (voiceFree)
					{
						c.A0 = (uint)(short)c.S0;
						c.A1 = c.S4;
						c.A2 = c.S3;
						c.T0 = mem.ReadU16(c.SP + 56u);
						c.A3 = (uint)(short)c.T0;
						StoreStackArgs(c.S6, 0u, c.S7, c.S5);
						c.RA = 0x801328A0u;
						SoTN_main.SsUtKeyOnV(c, m);

						c.A0 = (uint)((int)c.S2 >> 16);
						c.A1 = c.S4;
						c.A2 = c.S3;
						c.T0 = mem.ReadU16(c.SP + 56u);
						// The second voice gets the fourth argument plus one: 60 gives 60 on the
						// first voice and 61 on the second.
						c.A3 = (uint)(short)(c.T0 + 1u);
						StoreStackArgs(c.S6, 0u, c.S7, c.S5);
						c.RA = 0x801328D0u;
						SoTN_main.SsUtKeyOnV(c, m);

						c.T0 = mem.ReadU32(c.SP + 88u) + 1u;
						mem.WriteU32(c.SP + 88u, c.T0);
						// nextVoice is set to the voice after this pair, or to the range start
						// (low byte of A0, saved at SP+32) when this was the last pair. For
						// example, with A0=0, A1=4 and voice 2 keyed, end-2 is 2, so nextVoice
						// becomes 0.
						c.V0 = c.FP - 2u;
						uint next = c.S0 != c.V0 ? c.S1 : mem.ReadU8(c.SP + 32u);
						mem.WriteU8(nextVoice, (byte)next);
						break;
					}
					c.S2 += c.V0;
					c.S0 += 2u;
					c.S1 += 2u;
					c.V0 = (int)c.S0 < (int)c.FP ? 1u : 0u;
					if (c.V0 == 0u)
						break;
				}
			}

			// When nothing was keyed, the pair at the stored nextVoice is keyed on regardless of
			// its state byte, using the 16-bit argument copies, and nextVoice is left unchanged.
			c.T0 = mem.ReadU32(c.SP + 88u);
			if (c.T0 == 0u)
			{
				c.S4 = (uint)(short)mem.ReadU16(c.SP + 40u);
				c.S2 = (uint)(short)mem.ReadU16(c.SP + 48u);
				c.S3 = (uint)(short)mem.ReadU16(c.SP + 64u);
				c.S1 = (uint)(short)mem.ReadU16(c.SP + 72u);
				c.S0 = (uint)(short)mem.ReadU16(c.SP + 80u);

				c.A0 = mem.ReadU8(nextVoice);
				c.A1 = c.S4;
				c.A2 = c.S2;
				c.T0 = mem.ReadU16(c.SP + 56u);
				c.A3 = (uint)(short)c.T0;
				StoreStackArgs(c.S3, 0u, c.S1, c.S0);
				c.RA = 0x80132998u;
				SoTN_main.SsUtKeyOnV(c, m);

				c.A0 = mem.ReadU8(nextVoice) + 1u;
				c.A1 = c.S4;
				c.A2 = c.S2;
				c.T0 = mem.ReadU16(c.SP + 56u);
				c.A3 = (uint)(short)(c.T0 + 1u);
				StoreStackArgs(c.S3, 0u, c.S1, c.S0);
				c.RA = 0x801329D0u;
				SoTN_main.SsUtKeyOnV(c, m);
			}

			// Restores the return register and the callee-saved registers that were stored at
			// entry.
			c.RA = mem.ReadU32(c.SP + 132u);
			c.FP = mem.ReadU32(c.SP + 128u);
			c.S7 = mem.ReadU32(c.SP + 124u);
			c.S6 = mem.ReadU32(c.SP + 120u);
			c.S5 = mem.ReadU32(c.SP + 116u);
			c.S4 = mem.ReadU32(c.SP + 112u);
			c.S3 = mem.ReadU32(c.SP + 108u);
			c.S2 = mem.ReadU32(c.SP + 104u);
			c.S1 = mem.ReadU32(c.SP + 100u);
			c.S0 = mem.ReadU32(c.SP + 96u);
			c.SP += 136u;

			// Writes arguments five to eight into the outgoing slots at SP+16 to +28, where a
			// callee that lowers SP by its frame size finds them, as KeyOnRange does at SP+152 to
			// +164.
			void StoreStackArgs(uint arg4, uint arg5, uint arg6, uint arg7)
			{
				mem.WriteU32(c.SP + 16u, arg4);
				mem.WriteU32(c.SP + 20u, arg5);
				mem.WriteU32(c.SP + 24u, arg6);
				mem.WriteU32(c.SP + 28u, arg7);
			}
		}

		/// <summary>
		/// Takes A0 as a voice number or range code and passes A1 to A3 on. Its stack words hold a
		/// value forwarded as the fifth argument, a volume, and a table index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80132A04(CpuContext c, IMemory m)
		{
			const uint volumeA = 0x80138FB8u;
			const uint volumeB = 0x80139004u;
			const uint scaleTable = 0x800BD19Cu;
			var mem = (PSMemory)m;

			c.SP -= 64u;
			mem.WriteU32(c.SP + 52u, c.S3);
			mem.WriteU32(c.SP + 44u, c.S1);
			mem.WriteU32(c.SP + 48u, c.S2);
			mem.WriteU32(c.SP + 40u, c.S0);
			mem.WriteU32(c.SP + 56u, c.S4);
			mem.WriteU32(c.SP + 60u, c.RA);
			c.S3 = c.A0;
			c.S2 = c.A1;
			c.S0 = c.A2;
			c.S4 = c.A3;
			c.S1 = mem.ReadU16(c.SP + 80u);
			c.A0 = mem.ReadU32(c.SP + 84u);
			c.V1 = (uint)(short)mem.ReadU16(c.SP + 88u);

			// Index 0 leaves the volume unscaled in both words. Otherwise each word is the volume
			// times a signed table entry (four bytes per index), shifted right by 7. For volume
			// 100 with entries 128 and 64, volumeB = 12800>>7 = 100 and volumeA = 6400>>7 = 50.
			if (c.V1 == 0u)
			{
				mem.WriteU16(volumeA, (ushort)c.A0);
				mem.WriteU16(volumeB, (ushort)c.A0);
			}
			else
			{
				c.A0 = (uint)(short)c.A0;
				c.V1 <<= 2;
				long firstProduct = (long)(int)c.A0 * (short)mem.ReadU16(scaleTable + c.V1);
				long secondProduct = (long)(int)c.A0 * (short)mem.ReadU16(scaleTable + 2u + c.V1);
				c.LO = (uint)secondProduct;
				c.HI = (uint)(secondProduct >> 32);
				mem.WriteU16(volumeB, (ushort)((int)firstProduct >> 7));
				mem.WriteU16(volumeA, (ushort)((int)secondProduct >> 7));
			}

			// The test uses the unsigned low 16 bits, so 0xFFFF fails here and then reaches the
			// default case below as -1.
			c.V0 = (c.S3 & 0xFFFFu) < 24u ? 1u : 0u;
			if (c.V0 != 0u)
			{
				// Values 0 to 23 key on voices A0 and A0+1 directly, the second with A3+1. The two
				// volume words are passed as the seventh and eighth arguments.
				c.S2 = (uint)(short)c.S2;
				c.S0 = (uint)(short)c.S0;
				c.S1 = (uint)(short)c.S1;

				c.A0 = (uint)(short)c.S3;
				c.A1 = c.S2;
				c.A2 = c.S0;
				c.A3 = (uint)(short)c.S4;
				c.V0 = (uint)(short)mem.ReadU16(volumeA);
				c.V1 = (uint)(short)mem.ReadU16(volumeB);
				StoreStackArgs(c.S1, 0u, c.V0, c.V1);
				c.RA = 0x80132B0Cu;
				SoTN_main.SsUtKeyOnV(c, m);

				c.A0 = (uint)(short)(c.S3 + 1u);
				c.A1 = c.S2;
				c.A2 = c.S0;
				c.A3 = (uint)(short)(c.S4 + 1u);
				c.V0 = (uint)(short)mem.ReadU16(volumeA);
				c.V1 = (uint)(short)mem.ReadU16(volumeB);
				StoreStackArgs(c.S1, 0u, c.V0, c.V1);
				c.RA = 0x80132B50u;
				SoTN_main.SsUtKeyOnV(c, m);
			}
			else
			{
				// Codes 30 to 33 map to voice ranges [0,4), [4,8), [8,12) and [14,18). Any other
				// code, 24 to 29 included, keys on nothing, though the volume words have already
				// been written.
				c.V1 = (uint)(short)c.S3;
				bool hasRange = true;
				switch ((int)c.V1)
				{
					case 30:
						c.A0 = 0u;
						c.A1 = 4u;
						break;
					case 31:
						c.A0 = 4u;
						c.A1 = 8u;
						break;
					case 32:
						c.A0 = 8u;
						c.A1 = 12u;
						break;
					case 33:
						c.A0 = 14u;
						c.A1 = 18u;
						break;
					default:
						hasRange = false;
						break;
				}

				if (hasRange)
				{
					c.A2 = (uint)(short)c.S2;
					c.A3 = (uint)(short)c.S0;
					c.V0 = (uint)(short)c.S1;
					c.V1 = (uint)(short)mem.ReadU16(volumeA);
					c.T0 = (uint)(short)mem.ReadU16(volumeB);
					// KeyOnRange uses the first stack word as its fourth key-on argument and the
					// other three as its fifth, seventh and eighth, matching the direct path
					// above.
					StoreStackArgs((uint)(short)c.S4, c.V0, c.V1, c.T0);
					c.RA = 0x80132C08u;
					KeyOnRange(c, m);
				}
			}

			c.RA = mem.ReadU32(c.SP + 60u);
			c.S4 = mem.ReadU32(c.SP + 56u);
			c.S3 = mem.ReadU32(c.SP + 52u);
			c.S2 = mem.ReadU32(c.SP + 48u);
			c.S1 = mem.ReadU32(c.SP + 44u);
			c.S0 = mem.ReadU32(c.SP + 40u);
			c.SP += 64u;

			void StoreStackArgs(uint arg4, uint arg5, uint arg6, uint arg7)
			{
				mem.WriteU32(c.SP + 16u, arg4);
				mem.WriteU32(c.SP + 20u, arg5);
				mem.WriteU32(c.SP + 24u, arg6);
				mem.WriteU32(c.SP + 28u, arg7);
			}
		}

		/// <summary>
		/// Appends the command in A0 to the queue. For command 6 it first appends 14 if a 12 is
		/// already queued, counting that at addedCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddCdSoundCommand(CpuContext c, IMemory m)
		{
			const uint queueLength = 0x801396F4u;
			const uint queue = 0x80139868u;
			const uint wrapCount = 0x8013AEE8u;
			const uint addedCount = 0x800BD1C0u;
			var mem = (PSMemory)m;

			c.A3 = c.A0;
			c.A0 = (uint)(short)c.A0;
			c.V0 = 6u;
			c.SP -= 24u;
			if (c.A0 == c.V0)
			{
				c.A1 = 0u;
				c.V1 = 0u;
				// Shifting left by 16 and testing the sign treats the length as a signed 16-bit
				// value, so the scan runs only for a positive length.
				c.V0 = (uint)mem.ReadU16(queueLength) << 16;
				if ((int)c.V0 > 0)
				{
					c.A2 = 12u;
					c.A0 = queue;
					do
					{
						Interrupts.Poll(c, m);
						if ((uint)(short)mem.ReadU16(c.A0) == c.A2)
							c.A1 = 1u;
						c.A0 += 2u;
						c.V1++;
						c.V0 = (int)c.V1 < (short)mem.ReadU16(queueLength) ? 1u : 0u;
					} while (c.V0 != 0u);
				}

				if (c.A1 != 0u)
				{
					// If appending 14 fills the queue, the queue is reset and 14 is appended
					// again, landing at index 1.
					Append(14u);
					mem.WriteU32(addedCount, mem.ReadU32(addedCount) + 1u);
					if (RestartIfFull())
						Append(14u);
				}
			}

			// Appends the original A0, truncated to 16 bits.
			Append(c.A3);
			RestartIfFull();
			c.SP += 24u;

			// Writes at index length (byte offset length*2) and increments the length. It leaves
			// the new length in V0 and 256 in V1, which RestartIfFull compares, so RestartIfFull
			// must follow Append directly.
			void Append(uint command)
			{
				c.V1 = (uint)((short)mem.ReadU16(queueLength) << 1);
				c.V0 = mem.ReadU16(queueLength) + 1u;
				mem.WriteU16(queueLength, (ushort)c.V0);
				c.A0 = queue;
				mem.WriteU16(queue + c.V1, (ushort)command);
				c.V0 = (uint)(short)mem.ReadU16(queueLength);
				c.V1 = 256u;
			}

			bool RestartIfFull()
			{
				// At length 256 (for example, 255 queued plus one append), wrapCount is
				// incremented, entries 1 to 255 are cleared and the length is set to 1. Entry 0
				// stays, and the next command goes to index 1.
				bool full = c.V0 == c.V1;
				c.V1 = 1u;
				if (!full)
					return false;

				mem.WriteU8(wrapCount, (byte)(mem.ReadU8(wrapCount) + 1u));
				c.A0 = queue + 2u;
				do
				{
					Interrupts.Poll(c, m);
					mem.WriteU16(c.A0, 0);
					c.A0 += 2u;
					c.V1++;
				} while ((int)c.V1 < 256);
				c.V0 = 1u;
				mem.WriteU16(queueLength, 1);
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AdvanceCdSoundCommandQueue(CpuContext c, IMemory m)
		{
			const uint queueLength = 0x801396F4u;
			const uint queue = 0x80139868u;
			var mem = (PSMemory)m;

			// Copies entries 1 to 255 down one place (255 copies), dropping entry 0 while the last
			// entry keeps its old value. The 16-bit length is then decremented and left in V0.
			c.A1 = 0u;
			c.V1 = queue;
			c.A0 = queue + 2u;
			do
			{
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU16(c.A0);
				c.A0 += 2u;
				c.A1++;
				mem.WriteU16(c.V1, (ushort)c.V0);
				c.V1 += 2u;
			} while ((int)c.A1 < 255);

			mem.WriteU16(queueLength, (ushort)(mem.ReadU16(queueLength) - 1u));
			c.V0 = mem.ReadU16(queueLength);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MakeCdLoc(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			// Splits the sector count in A0 at 75 sectors per second and 60 seconds per minute,
			// and writes minute, second and sector as BCD bytes at A1, A1+1 and A1+2. For 1234
			// this gives 0 minutes, 16 seconds and 34 sectors, written as 0x00, 0x16, 0x34.
			uint seconds = c.A0 / 75u;
			uint sector = c.A0 % 75u;
			uint minutes = seconds / 60u;
			seconds %= 60u;

			mem.WriteU8(c.A1 + 2u, ToBcd(sector));
			mem.WriteU8(c.A1 + 1u, ToBcd(seconds));
			mem.WriteU8(c.A1, ToBcd(minutes));

			// Packs tens into the high nibble and units into the low one. A value of 100 or more
			// gives a high nibble above 9; for example, 100 becomes 0xA0.
			static byte ToBcd(uint value) => (byte)(((value / 10u) << 4) + value % 10u);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CdSoundCommand4(CpuContext c, IMemory m)
		{
			// If PreHook.Run returns false for DialogueAudio.StartVoice, CdSoundCommand4_Impl is
			// skipped entirely.
			if ((!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.DialogueAudio.StartVoice, c, m))) return;
			CdSoundCommand4_Impl(c, m);
		}
	}
}
