/*
 * Routines that act on fixed-layout records in a PSMemory image, taking arguments from and leaving
 * results in the fields of CpuContext, and saving the S fields they change in memory below SP so
 * they can restore them on exit. Small helpers clear a 188-byte record, copy a 768-byte palette
 * slot and upload it with LoadImage, and store a word into one of two slot pairs chosen by the
 * shared word at 2149056512-9504. Other helpers move the speed words at +8 and +12 of the record
 * whose pointer sits at 2147942400-15432. Three larger routines are step machines keyed on the
 * halfword at +44 of the record in A0: on each call they run the body for the current step and
 * advance the step when a counter runs out. Two of them also rewrite corners and byte triples of
 * linked 52-byte entries found through the index at +100. DestroyEntity_w1_025 ends every machine,
 * and the halfword at 2147942400+12136 is raised by the attack routine and lowered by it or by
 * DestroyEntityWeapon_w1_025.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

/// <summary>
/// The class holds no fields. All state lives in memory reached through m and in the fields of c,
/// so routines affect each other only through those and through the order in which callers run
/// them.
/// </summary>
public static class SoTN_w1_025 {
	/// <summary>
	/// Clears the record at A0. Before clearing, if bit 23 (8388608) of the word at +52 is set, it
	/// calls the routine whose address is stored at 2147745792-14412, with A0 set to the word at
	/// +100, so that routine sees +100 before it is zeroed. S0 keeps the record pointer across that
	/// call. S0 and RA are saved in the 24 bytes reserved below SP and restored at the end.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DestroyEntity_w1_025(CpuContext c, IMemory m) {
		// The cast throws InvalidCastException if m is any IMemory other than PSMemory. Every
		// routine here that touches memory makes the same cast.
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 24u;
		ram.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		ram.WriteU32(c.SP + 20u, c.RA);
		// Only bit 23 of the word at +52 decides the hook call. A record with that bit clear is
		// zeroed with no call.
		c.V0 = ram.ReadU32(c.S0 + 52u);
		c.V1 = 8388608u;
		c.V0 = c.V0 & c.V1;
		if (c.V0 != 0u) {
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 14412);
			c.A0 = ram.ReadU32(c.S0 + 100);
			c.RA = 2149047212u;
			Dispatcher.Call(c, m, c.V0);
		}
		// The loop starts at the record base and writes a zero word before counting. V1 reaching
		// 47 therefore means exactly 47 words, bytes 0 to 187, are cleared, and anything past +187
		// keeps its value.
		c.A0 = c.S0;
		c.A1 = 47u;
		c.V1 = 0u;
		do {
			// Every loop in this class calls Interrupts.Poll once at the top of each pass, as this
			// one does.
			Interrupts.Poll(c, m);
			ram.WriteU32(c.A0, 0u);
			c.V1 = c.V1 + 1u;
			c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
			if(c.V0 == 0u) {
				break;
			}
			c.A0 = c.A0 + 4u;
		} while(true);
		// Only A0 changes here. Nothing is written after the loop.
		c.A0 = c.A0 + 4u;
		c.RA = ram.ReadU32(c.SP + 20u);
		c.S0 = ram.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}

	/// <summary>
	/// Copies palette slot A0 into the buffer at 2147942400-4660 and uploads it. The source pointer
	/// is entry A0 of the word table at 2149056512-9512. The destination is offset by 768 bytes
	/// times the shared word at 2149056512-9504. A null source pointer skips both the copy and the
	/// LoadImage call, leaving the buffer as it was.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void LoadWeaponPalette_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 32u;
		c.V1 = 2149056512u;
		// V1 is the shared word that the sprite bank and weapon routines also read. It picks the
		// 768-byte destination slot: V0 = ((V1 << 1) + V1) << 8 = V1 * 768, so a value of 1 gives
		// an offset of 768.
		c.V1 = ram.ReadU32(c.V1 - 9504);
		c.A0 = c.A0 << 2;
		ram.WriteU32(c.SP + 24u, c.RA);
		c.At = 2149056512u;
		// A0 was shifted left by 2, so index 3 reads the word at 2149056512-9512+12.
		c.At = c.At + c.A0;
		c.A1 = ram.ReadU32(c.At - 9512);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 8;
		c.V1 = 2147942400u;
		c.V1 = c.V1 - 4660;
		if (c.A1 == 0u) {
			c.V1 = c.V0 + c.V1;
		} else {
			c.V1 = c.V0 + c.V1;
			c.A0 = 0u;
			// Copies 384 halfwords (768 bytes). A0 counts halfwords, and the check after each copy
			// ends the loop once the 384th has been written.
			do {
				Interrupts.Poll(c, m);
				c.V0 = ram.ReadU16(c.A1);
				c.A1 = c.A1 + 2u;
				c.A0 = c.A0 + 1u;
				ram.WriteU16(c.V1, (ushort)c.V0);
				c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
				if(c.V0 == 0u) {
					break;
				}
				c.V1 = c.V1 + 2u;
			} while(true);
			c.V1 = c.V1 + 2u;
			// The halfwords at SP+16, +18, +20 and +22 become 0, 241, 256 and 3, and LoadImage
			// gets their address in A0. A1 is the buffer start without the slot offset, so 256 * 3
			// = 768 halfwords are read from the start. That covers both 768-byte slots used for a
			// shared word of 0 or 1.
			c.V0 = 256u;
			ram.WriteU16(c.SP + 20u, (ushort)c.V0);
			c.V0 = 3u;
			ram.WriteU16(c.SP + 22u, (ushort)c.V0);
			c.V0 = 241u;
			c.A0 = c.SP + 16u;
			c.A1 = 2147942400u;
			c.A1 = c.A1 - 4660;
			ram.WriteU16(c.SP + 16u, (ushort)0u);
			ram.WriteU16(c.SP + 18u, (ushort)c.V0);
			c.RA = 2149047400u;
			LoadImage(c, m);
		}
		c.RA = ram.ReadU32(c.SP + 24u);
		c.SP = c.SP + 32u;
	}

	/// <summary>
	/// Stores A0 as a word into the block whose pointer is kept at 2147745792-14456. It goes to +64
	/// when the shared word at 2149056512-9504 is zero and to +72 otherwise, so the shared word
	/// chooses between two places 8 bytes apart.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetSpriteBank1_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.V1 = 2147745792u;
		c.V1 = ram.ReadU32(c.V1 - 14456);
		c.V0 = 2149056512u;
		c.V0 = ram.ReadU32(c.V0 - 9504);
		if (c.V0 == 0u) {
			c.V1 = c.V1 + 64u;
		} else {
			c.V1 = c.V1 + 64u;
			c.V1 = c.V1 + 8u;
		}
		ram.WriteU32(c.V1, c.A0);
	}

	/// <summary>
	/// Uses the same selection as SetSpriteBank1_w1_025, shifted by 4 bytes: +68 for a zero shared
	/// word and +76 otherwise. Any nonzero value, not just 1, picks +76.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetSpriteBank2_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.V1 = 2147745792u;
		c.V1 = ram.ReadU32(c.V1 - 14456);
		c.V0 = 2149056512u;
		c.V0 = ram.ReadU32(c.V0 - 9504);
		if (c.V0 == 0u) {
			c.V1 = c.V1 + 68u;
		} else {
			c.V1 = c.V1 + 68u;
			c.V1 = c.V1 + 8u;
		}
		ram.WriteU32(c.V1, c.A0);
	}

	/// <summary>
	/// Works on the record whose pointer is the word at 2147942400-15432, the same pointer that
	/// DecelerateX, DecelerateY and SetSpeedX use. It stores the low byte of A0 at +172 and zeroes
	/// the halfwords at +82 and +80. Only the low 8 bits of A0 survive, so 260 stores 4.
	/// EntityWeaponAttack_w1_025 also writes these three fields.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetWeaponAnimation_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.V0 = 2147942400u;
		c.V0 = ram.ReadU32(c.V0 - 15432);
		ram.WriteU8(c.V0 + 172u, (byte)c.A0);
		c.V0 = 2147942400u;
		c.V0 = ram.ReadU32(c.V0 - 15432);
		ram.WriteU16(c.V0 + 82u, (ushort)0u);
		ram.WriteU16(c.V0 + 80u, (ushort)0u);
	}

	/// <summary>
	/// Moves the signed speed word at +8 of the record pointed to by 2147942400-15432 toward zero
	/// by A0, without letting it cross zero. A negative speed gets A0 added and a zero or positive
	/// one gets A0 subtracted. If the result lands on the other side of zero, 0 is stored instead.
	/// With A0 = 1000: -3000 becomes -2000, -500 becomes 0, 2500 becomes 1500, and 0 stays 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DecelerateX_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.V1 = 2147942400u;
		c.V1 = ram.ReadU32(c.V1 - 15432);
		c.V0 = ram.ReadU32(c.V1 + 8u);
		if ((int)c.V0 < 0) {
			c.V0 = c.A0 + c.V0;
			if ((int)c.V0 <= 0) {
				ram.WriteU32(c.V1 + 8u, c.V0);
				return;
			}
			// The sum went above zero. The first store writes it and the second replaces it with
			// 0, so only 0 remains.
			ram.WriteU32(c.V1 + 8u, c.V0);
			ram.WriteU32(c.V1 + 8u, 0u);
			return;
		}
		c.V0 = c.V0 - c.A0;
		if ((int)c.V0 >= 0) {
			ram.WriteU32(c.V1 + 8u, c.V0);
			return;
		}
		ram.WriteU32(c.V1 + 8u, c.V0);
		ram.WriteU32(c.V1 + 8u, 0u);
	}

	/// <summary>
	/// Applies the same rule as DecelerateX_w1_025 to the signed word at +12. The value moves
	/// toward zero by A0 and is clamped at 0 instead of changing sign, so 700 with A0 = 1000 ends
	/// at 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DecelerateY_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.V1 = 2147942400u;
		c.V1 = ram.ReadU32(c.V1 - 15432);
		c.V0 = ram.ReadU32(c.V1 + 12u);
		if ((int)c.V0 < 0) {
			c.V0 = c.A0 + c.V0;
			if ((int)c.V0 <= 0) {
				ram.WriteU32(c.V1 + 12u, c.V0);
				return;
			}
			ram.WriteU32(c.V1 + 12u, c.V0);
			ram.WriteU32(c.V1 + 12u, 0u);
			return;
		}
		c.V0 = c.V0 - c.A0;
		if ((int)c.V0 >= 0) {
			ram.WriteU32(c.V1 + 12u, c.V0);
			return;
		}
		ram.WriteU32(c.V1 + 12u, c.V0);
		ram.WriteU32(c.V1 + 12u, 0u);
	}

	/// <summary>
	/// Stores A0 as the word at +8 of the record pointed to by 2147942400-15432. It is negated when
	/// the halfword at +20 of that record equals 1. Any other +20 value, including 0 and 2, keeps
	/// the sign. For A0 = 98304 and +20 = 1 the word becomes -98304.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetSpeedX_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.A1 = 2147942400u;
		c.A1 = ram.ReadU32(c.A1 - 15432);
		c.V1 = ram.ReadU16(c.A1 + 20u);
		c.V0 = 1u;
		if (c.V1 == c.V0) {
			c.A0 = 0u - c.A0;
		}
		ram.WriteU32(c.A1 + 8u, c.A0);
	}

	/// <summary>
	/// A0 selects what happens to the fixed record at 2147942400+16280. With 0 the record is
	/// cleared by DestroyEntity_w1_025 unconditionally. With 1 it is cleared only when the halfword
	/// at 2147942400+12136 is nonzero, and that halfword is then reset to 0. Any other A0 leaves
	/// memory unchanged. EntityWeaponAttack_w1_025 sets that halfword to 1 and clears it in later
	/// blocks, so mode 1 acts only while it is raised.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DestroyEntityWeapon_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 24u;
		ram.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		if (c.S0 != 0u) {
			ram.WriteU32(c.SP + 20u, c.RA);
		} else {
			ram.WriteU32(c.SP + 20u, c.RA);
			c.A0 = 2147942400u;
			c.A0 = c.A0 + 16280;
			c.RA = 2149047756u;
			DestroyEntity_w1_025(c, m);
		}
		// S0 still holds the caller's A0 here, because DestroyEntity_w1_025 restores S0. After the
		// zero case S0 is 0, so the mode-1 branch does not also run in the same call.
		c.V0 = 1u;
		if (c.S0 == c.V0) {
			c.S0 = 2147942400u;
			c.S0 = c.S0 + 12136;
			c.V0 = ram.ReadU16(c.S0);
			if (c.V0 != 0u) {
				c.A0 = 2147942400u;
				c.A0 = c.A0 + 16280;
				c.RA = 2149047808u;
				DestroyEntity_w1_025(c, m);
				// The halfword is cleared only after DestroyEntity_w1_025 returns, so the record
				// and the halfword are reset together.
				ram.WriteU16(c.S0, (ushort)0u);
			}
		}
		c.RA = ram.ReadU32(c.SP + 20u);
		c.S0 = ram.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetWeaponProperties_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 88u;
		ram.WriteU32(c.SP + 72u, c.S0);
		c.S0 = c.A0;
		c.A0 = 2149056512u;
		c.A0 = ram.ReadU32(c.A0 - 9504);
		c.V0 = 2147745792u;
		c.V0 = ram.ReadU32(c.V0 - 14384);
		ram.WriteU32(c.SP + 76u, c.S1);
		c.S1 = c.A1;
		ram.WriteU32(c.SP + 80u, c.RA);
		c.A2 = (uint)(int)(short)ram.ReadU16(c.S0 + 174);
		c.A1 = c.SP + 16u;
		c.RA = 2149047884u;
		Dispatcher.Call(c, m, c.V0);
		// A negative A1 skips all copying, and only the final check on +60 runs.
		if ((int)c.S1 < 0) {
			c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = 2u;
				// Scratch offsets are counted from SP+16: +8 goes to +64, +12 to +66, +40 to +60,
				// the byte at +26 to +73, +38 to +88, +42 to +106 and +48 to +50.
				c.V0 = ram.ReadU16(c.SP + 24u);
				ram.WriteU16(c.S0 + 64u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.SP + 28u);
				ram.WriteU16(c.S0 + 66u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.SP + 56u);
				ram.WriteU16(c.S0 + 60u, (ushort)c.V0);
				c.V0 = ram.ReadU8(c.SP + 42u);
				ram.WriteU8(c.S0 + 73u, (byte)c.V0);
				c.V0 = ram.ReadU16(c.SP + 54u);
				ram.WriteU16(c.S0 + 88u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.SP + 58u);
				ram.WriteU16(c.S0 + 106u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.SP + 64u);
				ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
				// The routine whose address is stored at 2147745792-14332 is called with the
				// record in A0 after the copy, so it sees the freshly copied fields.
				c.V0 = 2147745792u;
				c.V0 = ram.ReadU32(c.V0 - 14332);
				c.A0 = c.S0;
				c.RA = 2149048020u;
				Dispatcher.Call(c, m, c.V0);
			} else {
				c.V0 = 2u;
				// Mode 2 only refreshes +64 from scratch offset +8 and leaves every other field as
				// it was.
				if (c.S1 == c.V0) {
					c.V0 = ram.ReadU16(c.SP + 24u);
					ram.WriteU16(c.S0 + 64u, (ushort)c.V0);
				}
			}
		}
		// Runs for every mode. When +60 holds 4, +64 is forced to 255, overriding any value just
		// copied into it.
		c.V1 = ram.ReadU16(c.S0 + 60u);
		c.V0 = 4u;
		if (c.V1 != c.V0) {
			c.V0 = 255u;
		} else {
			c.V0 = 255u;
			ram.WriteU16(c.S0 + 64u, (ushort)c.V0);
		}
		c.RA = ram.ReadU32(c.SP + 80u);
		c.S1 = ram.ReadU32(c.SP + 76u);
		c.S0 = ram.ReadU32(c.SP + 72u);
		c.SP = c.SP + 88u;
	}

	/// <summary>
	/// Shows the text at A0 until a matching input is read. Each pass calls PadRead with A0 = 0 and
	/// returns as soon as the result equals A1 exactly. Otherwise it calls FntPrint with the text,
	/// DrawSync(0), VSync(0) and FntFlush(-1), then tries again. S0 and S1 keep the text pointer
	/// and the wanted value across those calls. Because the test is equality, a result with extra
	/// bits set besides those of A1 does not match, and A1 = 0 returns on the first pass that reads
	/// 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_B3000_8017AF14_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 32u;
		ram.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		ram.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A1;
		ram.WriteU32(c.SP + 24u, c.RA);
		// There is no pass limit. The loop ends only through the PadRead comparison.
		while (true) {
			Interrupts.Poll(c, m);
			c.A0 = 0u;
			c.RA = 2149048116u;
			PadRead(c, m);
			if (c.V0 == c.S1) {
				break;
			}
			c.A0 = c.S0;
			c.RA = 2149048132u;
			FntPrint(c, m);
			c.A0 = 0u;
			c.RA = 2149048140u;
			DrawSync(c, m);
			c.A0 = 0u;
			c.RA = 2149048148u;
			VSync(c, m);
			c.A0 = uint.MaxValue;
			c.RA = 2149048156u;
			FntFlush(c, m);
		}
		c.RA = ram.ReadU32(c.SP + 24u);
		c.S1 = ram.ReadU32(c.SP + 20u);
		c.S0 = ram.ReadU32(c.SP + 16u);
		c.SP = c.SP + 32u;
	}

	/// <summary>
	/// Runs one update of the record in A0, kept in S0, as a step machine on the halfword at +44.
	/// It first syncs with global state: it may force the step to 3 or 4. Unless the step is 4, it
	/// copies +0, +4 and +20 from 2147942400+13272, +13276 and +13292. It also sets S1 to 0 or 1 as
	/// an offset for the values stored at +172. Steps 0 to 4 then jump through the table at
	/// 2149056512-9500. Paths that keep the record end by copying three global fields into +25, +28
	/// and +34.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityWeaponAttack_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 32u;
		ram.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		c.A0 = 0u;
		ram.WriteU32(c.SP + 20u, c.S1);
		c.S1 = 0u;
		ram.WriteU32(c.SP + 24u, c.RA);
		c.V0 = ram.ReadU16(c.S0 + 48u);
		// Bit 15 of the halfword at +48 picks which bit of the global word at 2147942400+12008 is
		// tested: 32 when bit 15 is set, 128 when it is clear.
		c.V0 = c.V0 & 32768u;
		if (c.V0 == 0u) {
			c.V1 = 128u;
		} else {
			c.V1 = 128u;
			c.V1 = 32u;
		}
		c.V0 = 2147942400u;
		c.V0 = ram.ReadU32(c.V0 + 12008u);
		c.V0 = c.V1 & c.V0;
		// A1 = 4 is the step value compared against below. When the tested bit is clear and the
		// step is below 3, the step jumps to 3 and +80 and +82 are zeroed. Steps 3 and up are left
		// alone, so step 4 is never pulled back here.
		if (c.V0 != 0u) {
			c.A1 = 4u;
		} else {
			c.A1 = 4u;
			c.V0 = ram.ReadU16(c.S0 + 44u);
			c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = 3u;
			} else {
				c.V0 = 3u;
				ram.WriteU16(c.S0 + 82u, (ushort)0u);
				ram.WriteU16(c.S0 + 80u, (ushort)0u);
				ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
			}
		}
		c.V0 = ram.ReadU16(c.S0 + 44u);
		// In every step except 4, the record follows the global block: words +0 and +4 and
		// halfword +20 are copied from 2147942400+13272, +13276 and +13292 on each call.
		if (c.V0 == c.A1) {
			c.V1 = 65536u;
		} else {
			c.V1 = 65536u;
			c.V0 = 2147942400u;
			c.V0 = ram.ReadU32(c.V0 + 13272u);
			ram.WriteU32(c.S0, c.V0);
			c.V0 = 2147942400u;
			c.V0 = ram.ReadU32(c.V0 + 13276u);
			ram.WriteU32(c.S0 + 4u, c.V0);
			c.V0 = 2147942400u;
			c.V0 = ram.ReadU16(c.V0 + 13292u);
			ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
		}
		c.V0 = 2147942400u;
		c.V0 = ram.ReadU32(c.V0 + 12076u);
		c.V0 = c.V0 & c.V1;
		// Bit 16 (65536) of the global word at 2147942400+12076 starts step 4 unless the record is
		// already in it. The step-4 setup writes +36 = halfword 2147942400+13308 plus 2, +8 = word
		// 2147942400+13280 (doubled when bit 0 of 2147942400+12064 is clear), +12 = -229376, +124
		// = 128, +52 = bit 27 alone, and +86 = 62.
		if (c.V0 != 0u) {
			c.V0 = ram.ReadU16(c.S0 + 44u);
			if (c.V0 == c.A1) {
				c.V1 = 4u;
			} else {
				c.V1 = 4u;
				c.V0 = 2147942400u;
				c.V0 = ram.ReadU16(c.V0 + 13308u);
				ram.WriteU16(c.S0 + 44u, (ushort)c.V1);
				c.V0 = c.V0 + 2u;
				ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
				c.V0 = 2147942400u;
				c.V0 = ram.ReadU32(c.V0 + 12064u);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0u) {
					c.V0 = 2147942400u;
					c.V0 = ram.ReadU32(c.V0 + 13280u);
					ram.WriteU32(c.S0 + 8u, c.V0);
				} else {
					c.V0 = 2147942400u;
					c.V0 = ram.ReadU32(c.V0 + 13280u);
					c.V0 = c.V0 << 1;
					ram.WriteU32(c.S0 + 8u, c.V0);
				}
				c.V0 = 4294705152u;
				c.V0 = c.V0 | 32768u;
				ram.WriteU32(c.S0 + 12u, c.V0);
				c.V0 = 128u;
				ram.WriteU16(c.S0 + 124u, (ushort)c.V0);
				c.V0 = 134217728u;
				ram.WriteU32(c.S0 + 52u, c.V0);
				c.V0 = 62u;
				ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
			}
		}
		c.V1 = 2147942400u;
		c.V1 = ram.ReadU16(c.V1 + 13316u);
		c.V0 = 2u;
		// S1 becomes 1 only when the halfword at 2147942400+13316 is 2 and the one at +13318 is
		// not 2. In every other case it stays 0. It shifts the values stored at +172 by one, so 10
		// becomes 11.
		if (c.V1 == c.V0) {
			c.V0 = 2147942400u;
			c.V0 = ram.ReadU16(c.V0 + 13318u);
			if (c.V0 != c.V1) {
				c.S1 = c.S1 + 1u;
			}
		}
		c.V1 = ram.ReadU16(c.S0 + 44u);
		// Steps 0 to 4 read a target from the table at 2149056512-9500 (4 bytes per step) and jump
		// to the matching block. A target not listed in the switch goes to Dispatcher.Call, and
		// the method returns right after. Steps 5 and up skip to the common tail with V1 holding
		// the step.
		c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = ram.ReadU32(c.At - 9500u);
			switch (c.V0)
			{
				case 2149048604u: goto case_2149048604;
				case 2149048752u: goto case_2149048752;
				case 2149048788u: goto case_2149048788;
				case 2149048912u: goto case_2149048912;
				case 2149048944u: goto case_2149048944;
				default: break;
			}
			Dispatcher.Call(c, m, c.V0);
			return;

			// Calls the routine at 2149047416 with A0 = 2149056512-12224. It then fills +84, +22
			// and +90 in one of two variants chosen by the shared word at 2149056512-9504. Nonzero
			// gives 296 at +22 and 102 at +90, zero gives 272 and 100, and +84 is 2 higher in the
			// nonzero variant.
			case_2149048604:
			c.A0 = 2149056512u;
			c.A0 = c.A0 - 12224u;
			c.RA = 2149048620u;
			Dispatcher.Call(c, m, 2149047416u);
			c.V0 = 2149056512u;
			c.V0 = ram.ReadU32(c.V0 - 9504u);
			if (c.V0 == 0u) {
				c.V0 = 4294934546u;
			} else {
				c.V0 = 4294934546u;
				ram.WriteU16(c.S0 + 84u, (ushort)c.V0);
				c.V0 = 296u;
				ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
				c.V0 = 102u;
				goto block_29;
			}
			c.V0 = 4294934544u;
			ram.WriteU16(c.S0 + 84u, (ushort)c.V0);
			c.V0 = 272u;
			ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
			c.V0 = 100u;
			// Both variants join here. +52 is replaced by 393216, +36 becomes the halfword at
			// 2147942400+13308 minus 2, and the halfword at 2147942400+12136 is set to 1. That is
			// the flag DestroyEntityWeapon_w1_025 checks in mode 1 and later blocks clear.
			block_29:
			ram.WriteU16(c.S0 + 90u, (ushort)c.V0);
			c.A0 = c.S0;
			c.V0 = 393216u;
			ram.WriteU32(c.S0 + 52u, c.V0);
			c.V0 = 2147942400u;
			c.V0 = ram.ReadU16(c.V0 + 13308u);
			c.V0 = c.V0 - 2u;
			ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
			c.V0 = 1u;
			c.At = 2147942400u;
			ram.WriteU16(c.At + 12136u, (ushort)c.V0);
			c.A1 = 0u;
			c.RA = 2149048736u;
			// The routine at 2149047832 is called with the record in A0 and 0 in A1. The step then
			// advances, and control falls straight into the next block in the same call.
			Dispatcher.Call(c, m, 2149047832u);
			c.V0 = ram.ReadU16(c.S0 + 44u);
			c.V0 = c.V0 + 1u;
			ram.WriteU16(c.S0 + 44u, (ushort)c.V0);

			// Stores 10 plus S1 at +172 while the signed halfword at +82 is not negative. Once +82
			// goes negative the step also advances, after the same store.
			case_2149048752:
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S0 + 82u);
			c.V0 = c.S1 + 10u;
			if ((int)c.V1 >= 0) {
				ram.WriteU8(c.S0 + 172u, (byte)c.V0);
				goto block_155;
			}
			ram.WriteU8(c.S0 + 172u, (byte)c.V0);
			c.V0 = ram.ReadU16(c.S0 + 44u);
			c.V0 = c.V0 + 1u;
			ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
			goto block_155;

			// A second table is indexed by the byte at 2147942400+13444 minus 7, used only when
			// the difference is below 20 unsigned. A byte under 7 wraps to a huge value, so bytes
			// 0 to 6 and 27 and up fall past this block into the plain case below. Table targets
			// with no label go to Dispatcher.Call and return.
			case_2149048788:
			c.V0 = 2147942400u;
			c.V0 = ram.ReadU8(c.V0 + 13444u);
			c.V1 = c.V0 - 7u;
			c.V0 = (uint)(c.V1 < 20u ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = c.V1 << 2;
			} else {
				c.V0 = c.V1 << 2;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = ram.ReadU32(c.At - 9476u);
				switch (c.V0)
				{
					case 2149048840u: goto case_2149048840;
					case 2149048844u: goto case_2149048844;
					case 2149048848u: goto case_2149048848;
					case 2149048852u: goto case_2149048852;
					case 2149048856u: goto case_2149048856;
					case 2149048860u: goto case_2149048860;
					case 2149048864u: goto case_2149048864;
					case 2149048868u: goto case_2149048868;
					case 2149048888u: goto case_2149048888;
					case 2149049372u: goto case_2149049372;
					case 2149050204u: goto case_2149050204;
					case 2149050348u: goto case_2149050348;
					case 2149050472u: goto case_2149050472;
					case 2149050776u: goto case_2149050776;
					case 2149051364u: goto case_2149051364;
					case 2149051408u: goto case_2149051408;
					case 2149051488u: goto case_2149051488;
					case 2149051608u: goto case_2149051608;
					case 2149051724u: goto case_2149051724;
					default: break;
				}
				Dispatcher.Call(c, m, c.V0);
				return;

				// Fall-through chain. A0 is 0 on this path; each label adds 1 and the last adds 2,
				// so the entry point sets the value stored at +172. Entering at the first label
				// gives 9 and entering at the last gives 2. This chain also copies the halfword at
				// 2147942400+13352 into +80 and does not add S1.
				case_2149048840:
				c.A0 = c.A0 + 1u;
				case_2149048844:
				c.A0 = c.A0 + 1u;
				case_2149048848:
				c.A0 = c.A0 + 1u;
				case_2149048852:
				c.A0 = c.A0 + 1u;
				case_2149048856:
				c.A0 = c.A0 + 1u;
				case_2149048860:
				c.A0 = c.A0 + 1u;
				case_2149048864:
				c.A0 = c.A0 + 1u;
				case_2149048868:
				c.V0 = 2147942400u;
				c.V0 = ram.ReadU16(c.V0 + 13352u);
				c.A0 = c.A0 + 2u;
				ram.WriteU16(c.S0 + 80u, (ushort)c.V0);
				goto block_115;
			}

			// Plain case: +80 becomes 0 and +172 gets S1 (A0 is 0 here), so it stores 0 or 1.
			case_2149048888:
			ram.WriteU16(c.S0 + 80u, (ushort)0u);
			c.A0 = c.A0 + c.S1;
			// Shared end of the two cases. It stores A0 at +172 and 2 at +82, then goes to the
			// common tail.
			block_115:
			c.V0 = 2u;
			ram.WriteU8(c.S0 + 172u, (byte)c.A0);
			ram.WriteU16(c.S0 + 82u, (ushort)c.V0);
			goto block_155;

			// Clears the flag at 2147942400+12136 and stores 12 plus S1 at +172. When the signed
			// +82 is negative, the record is cleared instead of reaching the common tail.
			case_2149048912:
			c.At = 2147942400u;
			ram.WriteU16(c.At + 12136u, (ushort)0u);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S0 + 82u);
			c.V0 = c.S1 + 12u;
			if ((int)c.V1 >= 0) {
				ram.WriteU8(c.S0 + 172u, (byte)c.V0);
				goto block_155;
			}
			ram.WriteU8(c.S0 + 172u, (byte)c.V0);
			goto block_130;

			// Moves the record. It clears +60 and the flag, sets bit 2 of byte +25, and adds +12
			// to +4 before +12 grows by 10240. It then adds +8 to +0 and 128 to +30. The counter
			// at +124 drops twice per call. A value below 16 after the first drop sets bit 7 of
			// +25, and zero after the second clears the record. From 128, as set when step 4
			// begins, that takes 64 calls.
			case_2149048944:
			ram.WriteU16(c.S0 + 60u, (ushort)0u);
			c.At = 2147942400u;
			ram.WriteU16(c.At + 12136u, (ushort)0u);
			c.V0 = ram.ReadU8(c.S0 + 25u);
			c.V1 = ram.ReadU32(c.S0 + 4u);
			c.A0 = ram.ReadU32(c.S0 + 12u);
			c.V0 = c.V0 | 4u;
			ram.WriteU8(c.S0 + 25u, (byte)c.V0);
			c.V0 = ram.ReadU32(c.S0 + 0u);
			c.V1 = c.V1 + c.A0;
			ram.WriteU32(c.S0 + 4u, c.V1);
			c.V1 = ram.ReadU32(c.S0 + 12u);
			c.A0 = ram.ReadU32(c.S0 + 8u);
			c.V1 = c.V1 + 10240u;
			ram.WriteU32(c.S0 + 12u, c.V1);
			c.V1 = ram.ReadU16(c.S0 + 30u);
			c.V0 = c.V0 + c.A0;
			ram.WriteU32(c.S0 + 0u, c.V0);
			c.V0 = ram.ReadU16(c.S0 + 124u);
			c.V1 = c.V1 + 128u;
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S0 + 124u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
			if (c.V0 == 0u) {
				ram.WriteU16(c.S0 + 30u, (ushort)c.V1);
			} else {
				ram.WriteU16(c.S0 + 30u, (ushort)c.V1);
				c.V0 = ram.ReadU8(c.S0 + 25u);
				c.V0 = c.V0 | 128u;
				ram.WriteU8(c.S0 + 25u, (byte)c.V0);
			}
			c.V0 = ram.ReadU16(c.S0 + 124u);
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S0 + 124u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				goto block_155;
			}
			block_130:
			c.A0 = c.S0;
			c.RA = 2149049104u;
			DestroyEntity_w1_025(c, m);
			goto block_158;
			// V1 is reloaded with the step for the test that follows.
			block_155:
			c.V1 = ram.ReadU16(c.S0 + 44u);
		}
		// Outside step 4, the routine whose address is stored at 2147745792-14312 is called with
		// A0 = 2149056512-9704 and A1 = 2149056512-9632. After that, the byte at 2147942400+13297
		// and the halfwords at +13300 and +13306 overwrite +25, +28 and +34.
		c.V0 = 4u;
		if (c.V1 != c.V0) {
			c.A0 = 2149056512u;
			c.A0 = c.A0 - 9704u;
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 14312u);
			c.A1 = 2149056512u;
			c.A1 = c.A1 - 9632u;
			c.RA = 2149049160u;
			Dispatcher.Call(c, m, c.V0);
		}
		c.V0 = 2147942400u;
		c.V0 = ram.ReadU8(c.V0 + 13297u);
		ram.WriteU8(c.S0 + 25u, (byte)c.V0);
		c.V0 = 2147942400u;
		c.V0 = ram.ReadU16(c.V0 + 13300u);
		ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
		c.V0 = 2147942400u;
		c.V0 = ram.ReadU16(c.V0 + 13306u);
		ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
		// Exit shared by the clearing paths and the tail. It restores S0, S1 and RA and gives back
		// the 32 bytes.
		block_158:
		c.RA = ram.ReadU32(c.SP + 24u);
		c.S1 = ram.ReadU32(c.SP + 20u);
		c.S0 = ram.ReadU32(c.SP + 16u);
		c.SP = c.SP + 32u;
		return;

		// The blocks from here to the end of this method are entered only through the second table
		// switch above. Their code matches the step bodies and common update of
		// EntityWeaponShieldSpell_w1_025, and they address memory through S1 as it stands here.
		// The comments there explain the arithmetic.
		case_2149049372:
		c.A0 = 4u;
		c.V0 = 2147745792u;
		c.V0 = ram.ReadU32(c.V0 - 14408u);
		c.A1 = 17u;
		c.RA = 2149049396u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V1 = uint.MaxValue;
		if (c.V0 == c.V1) {
			ram.WriteU32(c.S1 + 100u, c.V0);
			goto block_241;
		}
		ram.WriteU32(c.S1 + 100u, c.V0);
		c.A0 = 2149056512u;
		c.A0 = c.A0 - 12224u;
		c.RA = 2149049432u;
		Dispatcher.Call(c, m, 2149047416u);
		c.V0 = 2149056512u;
		c.V0 = ram.ReadU32(c.V0 - 9504u);
		if (c.V0 == 0u) {
			c.V0 = 4294934546u;
		} else {
			c.V0 = 4294934546u;
			ram.WriteU16(c.S1 + 84u, (ushort)c.V0);
			c.V0 = 296u;
			ram.WriteU16(c.S1 + 22u, (ushort)c.V0);
			c.V0 = 297u;
			ram.WriteU16(c.S1 + 136u, (ushort)c.V0);
			c.V0 = 102u;
			ram.WriteU16(c.S1 + 90u, (ushort)c.V0);
			c.V0 = 128u;
			ram.WriteU8(c.S1 + 124u, (byte)0u);
			ram.WriteU8(c.S1 + 125u, (byte)c.V0);
			goto block_163;
		}
		c.V0 = 4294934544u;
		ram.WriteU16(c.S1 + 84u, (ushort)c.V0);
		c.V0 = 272u;
		ram.WriteU16(c.S1 + 22u, (ushort)c.V0);
		c.V0 = 273u;
		ram.WriteU16(c.S1 + 136u, (ushort)c.V0);
		c.V0 = 100u;
		ram.WriteU16(c.S1 + 90u, (ushort)c.V0);
		c.V0 = 128u;
		ram.WriteU8(c.S1 + 124u, (byte)c.V0);
		ram.WriteU8(c.S1 + 125u, (byte)0u);
		block_163:
		c.V0 = 75563008u;
		c.A0 = 2148007936u;
		c.A0 = c.A0 + 28652u;
		c.A1 = 25u;
		ram.WriteU32(c.S1 + 52u, c.V0);
		c.V0 = ram.ReadU16(c.S1 + 6u);
		c.V1 = ram.ReadU32(c.S1 + 100u);
		c.V0 = c.V0 - 8u;
		ram.WriteU16(c.S1 + 6u, (ushort)c.V0);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.S0 = c.V0 + c.A0;
		c.V1 = 2147942400u;
		c.V1 = ram.ReadU16(c.V1 + 13308u);
		c.V0 = 62u;
		c.V1 = c.V1 - 2u;
		ram.WriteU16(c.S1 + 36u, (ushort)c.V1);
		c.V1 = 2147942400u;
		c.V1 = ram.ReadU16(c.V1 + 13292u);
		c.A0 = 128u;
		ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
		c.V0 = 3u;
		ram.WriteU8(c.S1 + 25u, (byte)c.V0);
		c.V0 = 415u;
		ram.WriteU16(c.S1 + 28u, (ushort)0u);
		ram.WriteU16(c.S1 + 26u, (ushort)0u);
		ram.WriteU16(c.S1 + 20u, (ushort)c.V1);
		ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
		c.V0 = 207u;
		ram.WriteU16(c.S0 + 26u, (ushort)c.A1);
		ram.WriteU8(c.S0 + 36u, (byte)c.A0);
		ram.WriteU8(c.S0 + 12u, (byte)c.A0);
		ram.WriteU8(c.S0 + 48u, (byte)c.V0);
		ram.WriteU8(c.S0 + 24u, (byte)c.V0);
		c.V0 = ram.ReadU8(c.S1 + 124u);
		ram.WriteU8(c.S0 + 25u, (byte)c.V0);
		ram.WriteU8(c.S0 + 13u, (byte)c.V0);
		c.V0 = ram.ReadU8(c.S1 + 124u);
		c.S2 = 0u;
		c.V0 = c.V0 + 79u;
		ram.WriteU8(c.S0 + 49u, (byte)c.V0);
		ram.WriteU8(c.S0 + 37u, (byte)c.V0);
		ram.WriteU16(c.S1 + 130u, (ushort)0u);
		ram.WriteU8(c.S0 + 42u, (byte)c.A0);
		ram.WriteU8(c.S0 + 41u, (byte)c.A0);
		ram.WriteU8(c.S0 + 40u, (byte)c.A0);
		ram.WriteU8(c.S0 + 30u, (byte)c.A0);
		ram.WriteU8(c.S0 + 29u, (byte)c.A0);
		ram.WriteU8(c.S0 + 28u, (byte)c.A0);
		ram.WriteU8(c.S0 + 18u, (byte)c.A0);
		ram.WriteU8(c.S0 + 17u, (byte)c.A0);
		ram.WriteU8(c.S0 + 16u, (byte)c.A0);
		ram.WriteU8(c.S0 + 6u, (byte)c.A0);
		ram.WriteU8(c.S0 + 5u, (byte)c.A0);
		ram.WriteU8(c.S0 + 4u, (byte)c.A0);
		c.V0 = ram.ReadU16(c.S1 + 36u);
		c.V1 = 117u;
		ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
		c.V0 = c.V0 - 4u;
		ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
		c.S0 = ram.ReadU32(c.S0 + 0u);
		c.V0 = ram.ReadU16(c.S1 + 136u);
		c.T3 = 351u;
		ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
		c.V0 = 96u;
		ram.WriteU8(c.S0 + 36u, (byte)c.V0);
		ram.WriteU8(c.S0 + 12u, (byte)c.V0);
		c.V0 = 127u;
		ram.WriteU16(c.S0 + 26u, (ushort)c.A1);
		ram.WriteU8(c.S0 + 48u, (byte)c.V0);
		ram.WriteU8(c.S0 + 24u, (byte)c.V0);
		c.V0 = ram.ReadU8(c.S1 + 125u);
		c.T2 = 442u;
		ram.WriteU8(c.S0 + 25u, (byte)c.V0);
		ram.WriteU8(c.S0 + 13u, (byte)c.V0);
		c.V1 = ram.ReadU8(c.S1 + 125u);
		c.V0 = 440u;
		ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
		c.V0 = 8u;
		ram.WriteU8(c.S0 + 42u, (byte)c.A0);
		ram.WriteU8(c.S0 + 41u, (byte)c.A0);
		ram.WriteU8(c.S0 + 40u, (byte)c.A0);
		ram.WriteU8(c.S0 + 30u, (byte)c.A0);
		ram.WriteU8(c.S0 + 29u, (byte)c.A0);
		ram.WriteU8(c.S0 + 28u, (byte)c.A0);
		ram.WriteU8(c.S0 + 18u, (byte)c.A0);
		ram.WriteU8(c.S0 + 17u, (byte)c.A0);
		ram.WriteU8(c.S0 + 16u, (byte)c.A0);
		ram.WriteU8(c.S0 + 6u, (byte)c.A0);
		ram.WriteU8(c.S0 + 5u, (byte)c.A0);
		ram.WriteU8(c.S0 + 4u, (byte)c.A0);
		c.V1 = c.V1 + 119u;
		ram.WriteU8(c.S0 + 49u, (byte)c.V1);
		ram.WriteU8(c.S0 + 37u, (byte)c.V1);
		ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
		// Same 15-pass cloning loop of 52-byte entries as in EntityWeaponShieldSpell_w1_025.
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = c.S0;
			c.A3 = c.V0;
			c.S0 = ram.ReadU32(c.S0 + 0u);
			c.T1 = c.A3 + 48u;
			c.A2 = c.S0;
			c.T0 = ram.ReadU32(c.S0 + 0u);
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = ram.ReadU32(c.A3 + 0u);
				c.V1 = ram.ReadU32(c.A3 + 4u);
				c.A0 = ram.ReadU32(c.A3 + 8u);
				c.A1 = ram.ReadU32(c.A3 + 12u);
				ram.WriteU32(c.A2 + 0u, c.V0);
				ram.WriteU32(c.A2 + 4u, c.V1);
				ram.WriteU32(c.A2 + 8u, c.A0);
				ram.WriteU32(c.A2 + 12u, c.A1);
				c.A3 = c.A3 + 16u;
				if (c.A3 == c.T1) {
					break;
				}
				c.A2 = c.A2 + 16u;
			}
			c.A2 = c.A2 + 16u;
			c.V0 = ram.ReadU32(c.A3 + 0u);
			ram.WriteU32(c.A2 + 0u, c.V0);
			c.V0 = c.S2 << 3;
			ram.WriteU32(c.S0 + 0u, c.T0);
			c.V1 = ram.ReadU8(c.S1 + 125u);
			c.A0 = c.S2 + 1u;
			c.V1 = c.V1 + c.V0;
			ram.WriteU8(c.S0 + 25u, (byte)c.V1);
			ram.WriteU8(c.S0 + 13u, (byte)c.V1);
			c.V1 = ram.ReadU8(c.S1 + 125u);
			c.V0 = ram.ReadU16(c.S0 + 50u);
			c.S2 = c.A0;
			ram.WriteU16(c.S0 + 14u, (ushort)c.T3);
			ram.WriteU16(c.S0 + 38u, (ushort)c.T2);
			c.V0 = c.V0 | 53u;
			ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
			c.V0 = c.S2 << 3;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 - 1u;
			c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
			ram.WriteU8(c.S0 + 49u, (byte)c.V1);
			if (c.V0 == 0u) {
				break;
			}
			ram.WriteU8(c.S0 + 37u, (byte)c.V1);
		}
		ram.WriteU8(c.S0 + 37u, (byte)c.V1);
		c.A0 = 4294836224u;
		c.V0 = 128u;
		ram.WriteU16(c.S1 + 138u, (ushort)c.V0);
		c.V0 = 256u;
		ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
		c.V0 = 120u;
		ram.WriteU16(c.S1 + 134u, (ushort)c.V0);
		c.V0 = 32u;
		ram.WriteU16(c.S1 + 132u, (ushort)0u);
		ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
		ram.WriteU16(c.S1 + 148u, (ushort)0u);
		c.RA = 2149050148u;
		Dispatcher.Call(c, m, 2149047680u);
		c.A0 = 1u;
		ram.WriteU32(c.S1 + 12u, 0u);
		c.RA = 2149050160u;
		Dispatcher.Call(c, m, 2149047720u);
		c.V0 = 2147745792u;
		c.V0 = ram.ReadU32(c.V0 - 14372u);
		c.A0 = 1601u;
		c.RA = 2149050180u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = 1u;
		c.At = 2148073472u;
		ram.WriteU32(c.At + 29728u, c.V0);
		c.V0 = ram.ReadU16(c.S1 + 44u);
		c.V0 = c.V0 + 1u;
		goto block_133;

		case_2149050204:
		c.A0 = 4096u;
		c.RA = 2149050212u;
		Dispatcher.Call(c, m, 2149047536u);
		c.V0 = ram.ReadU32(c.S1 + 12u);
		c.V1 = ram.ReadU16(c.S1 + 26u);
		c.A0 = ram.ReadU32(c.S1 + 8u);
		c.V0 = c.V0 - 10240u;
		ram.WriteU32(c.S1 + 12u, c.V0);
		c.V0 = ram.ReadU32(c.S1 + 0u);
		c.V1 = c.V1 + 12u;
		ram.WriteU16(c.S1 + 26u, (ushort)c.V1);
		c.A1 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
		ram.WriteU16(c.S1 + 28u, (ushort)c.V1);
		c.V1 = ram.ReadU32(c.S1 + 4u);
		c.V0 = c.V0 + c.A0;
		ram.WriteU32(c.S1 + 0u, c.V0);
		c.V0 = c.A1 << 2;
		c.V0 = c.V0 + c.A1;
		c.A0 = ram.ReadU32(c.S1 + 12u);
		c.A1 = c.V0 << 3;
		c.V1 = c.V1 + c.A0;
		if ((int)c.A1 >= 0) {
			ram.WriteU32(c.S1 + 4u, c.V1);
		} else {
			ram.WriteU32(c.S1 + 4u, c.V1);
			c.A1 = c.A1 + 255u;
		}
		c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
		c.V1 = (uint)((int)c.A1 >> 8);
		c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
		if (c.V0 != 0u) {
			ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
			goto block_234;
		}
		ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
		c.V0 = 40u;
		ram.WriteU16(c.S1 + 130u, (ushort)c.V0);
		c.V0 = 256u;
		ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
		ram.WriteU16(c.S1 + 28u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 44u);
		c.V1 = 8u;
		goto block_231;

		case_2149050348:
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0u) {
			c.V1 = 1717960704u;
		} else {
			c.V1 = 1717960704u;
			c.V0 = ram.ReadU16(c.S1 + 44u);
			c.V1 = 16u;
			ram.WriteU16(c.S1 + 128u, (ushort)c.V1);
			c.V0 = c.V0 + 1u;
			ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
			c.V1 = 1717960704u;
		}
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V1 = c.V1 | 26215u;
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		{
			long mr = (long)(int)c.A0 * (long)(int)c.V1;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.V0 = (uint)((int)c.V0 >> 31);
		c.V1 = c.HI;
		c.V1 = (uint)((int)c.V1 >> 2);
		c.V1 = c.V1 - c.V0;
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 1;
		c.A0 = c.A0 - c.V0;
		c.A0 = c.A0 << 16;
		if (c.A0 != 0u) {
			c.V0 = 65536u;
			goto block_234;
		}
		c.V0 = 65536u;
		goto block_119;

		case_2149050472:
		c.V1 = ram.ReadU32(c.S1 + 100u);
		c.A0 = 2148007936u;
		c.A0 = c.A0 + 28652u;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = ram.ReadU16(c.S1 + 128u);
		c.V1 = c.V1 & 1u;
		if (c.V1 != 0u) {
			c.S0 = c.V0 + c.A0;
		} else {
			c.S0 = c.V0 + c.A0;
			c.V0 = 440u;
			goto block_184;
		}
		c.V0 = ram.ReadU16(c.S1 + 36u);
		c.V0 = c.V0 - 2u;
		block_184:
		ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 26u);
		c.V0 = c.V0 - 16u;
		ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 <= 0) {
			ram.WriteU16(c.S1 + 26u, (ushort)0u);
		}
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V1 = ram.ReadU16(c.S1 + 26u);
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0u) {
			ram.WriteU16(c.S1 + 28u, (ushort)c.V1);
		} else {
			ram.WriteU16(c.S1 + 28u, (ushort)c.V1);
			ram.WriteU16(c.S1 + 86u, (ushort)0u);
			c.S0 = ram.ReadU32(c.S0 + 0u);
			c.S2 = 0u;
			c.S0 = ram.ReadU32(c.S0 + 0u);
			do {
				Interrupts.Poll(c, m);
				c.V0 = ram.ReadU16(c.S0 + 50u);
				c.S2 = c.S2 + 1u;
				c.V0 = c.V0 & 65527u;
				ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
				c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
				c.S0 = ram.ReadU32(c.S0 + 0u);
			} while (c.V0 != 0u);
			ram.WriteU16(c.S1 + 128u, (ushort)0u);
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 14372u);
			c.A0 = 1713u;
			c.RA = 2149050684u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = ram.ReadU16(c.S1 + 44u);
			c.V0 = c.V0 + 1u;
			ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
		}
		c.V1 = 1717960704u;
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V1 = c.V1 | 26215u;
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		{
			long mr = (long)(int)c.A0 * (long)(int)c.V1;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.V0 = (uint)((int)c.V0 >> 31);
		c.V1 = c.HI;
		c.V1 = (uint)((int)c.V1 >> 2);
		c.V1 = c.V1 - c.V0;
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 1;
		c.A0 = c.A0 - c.V0;
		c.A0 = c.A0 << 16;
		if (c.A0 != 0u) {
			c.V0 = 65536u;
			goto block_234;
		}
		c.V0 = 65536u;
		goto block_119;

		case_2149050776:
		c.V1 = ram.ReadU16(c.S1 + 130u);
		c.V0 = ram.ReadU16(c.S1 + 26u);
		c.V1 = c.V1 + 8u;
		c.V0 = c.V0 + 12u;
		ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
		if (c.V0 != 0u) {
			ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
		} else {
			ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
			c.V0 = 256u;
			ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
		}
		c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
		if ((int)c.V0 >= 0) {
			c.A1 = 256u;
		} else {
			c.A1 = 256u;
			c.V0 = c.V0 + 15u;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
		ram.WriteU16(c.S1 + 132u, (ushort)c.V0);
		c.V1 = c.A1 - c.V1;
		c.V0 = c.V1 << 4;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		if ((int)c.V0 < 0) {
			c.V0 = c.V0 + 255u;
		}
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V1 = 2147745792u;
		c.V1 = ram.ReadU32(c.V1 - 13928u);
		c.V0 = c.V0 + 60u;
		c.V1 = c.V1 & 7u;
		if (c.V1 != 0u) {
			ram.WriteU16(c.S1 + 134u, (ushort)c.V0);
		} else {
			ram.WriteU16(c.S1 + 134u, (ushort)c.V0);
			c.V0 = ram.ReadU16(c.S1 + 146u);
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
		}
		c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
		if ((int)c.V0 < 0) {
			ram.WriteU16(c.S1 + 146u, (ushort)0u);
		}
		c.V0 = ram.ReadU32(c.S1 + 100u);
		c.A0 = 2148007936u;
		c.A0 = c.A0 + 28652u;
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.S0 = c.V1 + c.A0;
		c.V0 = ram.ReadU8(c.S0 + 42u);
		c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = ram.ReadU8(c.S0 + 42u);
			c.V0 = c.V0 + 252u;
			ram.WriteU8(c.S0 + 42u, (byte)c.V0);
		}
		c.V0 = ram.ReadU8(c.S0 + 42u);
		ram.WriteU8(c.S0 + 41u, (byte)c.V0);
		ram.WriteU8(c.S0 + 40u, (byte)c.V0);
		ram.WriteU8(c.S0 + 30u, (byte)c.V0);
		ram.WriteU8(c.S0 + 29u, (byte)c.V0);
		ram.WriteU8(c.S0 + 28u, (byte)c.V0);
		ram.WriteU8(c.S0 + 18u, (byte)c.V0);
		ram.WriteU8(c.S0 + 17u, (byte)c.V0);
		ram.WriteU8(c.S0 + 16u, (byte)c.V0);
		ram.WriteU8(c.S0 + 6u, (byte)c.V0);
		ram.WriteU8(c.S0 + 5u, (byte)c.V0);
		ram.WriteU8(c.S0 + 4u, (byte)c.V0);
		c.V0 = 2147745792u;
		c.V0 = ram.ReadU32(c.V0 - 13928u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			c.V0 = ram.ReadU16(c.S1 + 146u);
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
		}
		c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
		if ((int)c.V0 < 0) {
			ram.WriteU16(c.S1 + 146u, (ushort)0u);
		}
		c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
		if (c.V0 != c.A1) {
			c.V1 = 1717960704u;
		} else {
			c.V1 = 1717960704u;
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
			if (c.V0 == 0u) {
				c.V1 = ram.ReadU32(c.S1 + 100u);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.S0 = c.V0 + c.A0;
				c.S0 = ram.ReadU32(c.S0 + 0u);
				c.V0 = ram.ReadU16(c.S0 + 50u);
				c.V0 = c.V0 & 65527u;
				ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.S1 + 44u);
				c.V0 = c.V0 + 1u;
				ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
				c.V1 = 1717960704u;
			}
		}
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V1 = c.V1 | 26215u;
		c.V0 = c.V0 + 1u;
		c.A0 = c.V0 << 16;
		c.A1 = (uint)((int)c.A0 >> 16);
		{
			long mr = (long)(int)c.A1 * (long)(int)c.V1;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.A0 = (uint)((int)c.A0 >> 31);
		ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V1 = c.HI;
		c.V1 = (uint)((int)c.V1 >> 2);
		c.V1 = c.V1 - c.A0;
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 1;
		c.A1 = c.A1 - c.V0;
		c.A1 = c.A1 << 16;
		if (c.A1 != 0u) {
			c.V0 = 65536u;
			goto block_234;
		}
		c.V0 = 65536u;
		block_119:
		c.V0 = c.V0 | 90u;
		c.A0 = c.S1;
		c.A2 = 0u;
		c.A1 = 2149056512u;
		c.A1 = ram.ReadU32(c.A1 - 9504u);
		c.V1 = 2147745792u;
		c.V1 = ram.ReadU32(c.V1 - 14348u);
		c.A1 = c.A1 + 1u;
		c.A1 = c.A1 << 14;
		c.A1 = c.A1 + c.V0;
		c.RA = 2149051356u;
		Dispatcher.Call(c, m, c.V1);
		goto block_234;

		case_2149051364:
		c.V0 = ram.ReadU16(c.S1 + 144u);
		c.V0 = c.V0 - 10u;
		ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 >= 0) {
			goto block_234;
		}
		c.V0 = ram.ReadU16(c.S1 + 44u);
		ram.WriteU16(c.S1 + 144u, (ushort)0u);
		ram.WriteU16(c.S1 + 128u, (ushort)0u);
		goto block_202;

		case_2149051408:
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V1 = 64u;
		c.V0 = c.V0 + 1u;
		ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		if (c.V0 != c.V1) {
			c.A0 = c.S1;
			goto block_234;
		}
		c.A0 = c.S1;
		c.A1 = 983040u;
		c.V0 = ram.ReadU16(c.S1 + 44u);
		c.A1 = c.A1 | 55u;
		c.V0 = c.V0 + 1u;
		ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
		c.V0 = 2147745792u;
		c.V0 = ram.ReadU32(c.V0 - 14348u);
		c.A2 = 0u;
		c.RA = 2149051480u;
		Dispatcher.Call(c, m, c.V0);
		goto block_234;

		case_2149051488:
		c.V0 = ram.ReadU16(c.S1 + 144u);
		c.V0 = c.V0 + 16u;
		ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
		if (c.V0 != 0u) {
			goto block_234;
		}
		c.V1 = ram.ReadU32(c.S1 + 100u);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 2148007936u;
		c.At = c.At + c.V0;
		c.S0 = ram.ReadU32(c.At + 28652u);
		c.V0 = ram.ReadU16(c.S0 + 50u);
		c.V0 = c.V0 | 8u;
		ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
		c.V0 = 16u;
		ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 44u);
		c.V1 = 32u;
		ram.WriteU16(c.S1 + 138u, (ushort)c.V1);
		goto block_202;

		case_2149051608:
		c.V0 = ram.ReadU16(c.S1 + 146u);
		c.V1 = ram.ReadU16(c.S1 + 134u);
		c.V0 = c.V0 + 1u;
		c.V1 = c.V1 + 2u;
		ram.WriteU16(c.S1 + 134u, (ushort)c.V1);
		c.V1 = c.V1 << 16;
		if ((int)c.V1 >= 0) {
			ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
		} else {
			ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
			ram.WriteU16(c.S1 + 134u, (ushort)0u);
		}
		c.V0 = ram.ReadU16(c.S1 + 144u);
		c.V0 = c.V0 - 16u;
		ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 < 0) {
			ram.WriteU16(c.S1 + 144u, (ushort)0u);
		}
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0u) {
			c.V1 = 64u;
			goto block_234;
		}
		c.V1 = 64u;
		c.V0 = ram.ReadU16(c.S1 + 44u);
		block_231:
		ram.WriteU16(c.S1 + 128u, (ushort)c.V1);
		block_202:
		c.V0 = c.V0 + 1u;
		block_133:
		ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
		goto block_234;

		case_2149051724:
		c.V0 = ram.ReadU16(c.S1 + 144u);
		c.V0 = c.V0 - 16u;
		ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 < 0) {
			ram.WriteU16(c.S1 + 144u, (ushort)0u);
		}
		c.V0 = ram.ReadU16(c.S1 + 128u);
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0u) {
			goto block_234;
		}
		c.At = 2148073472u;
		ram.WriteU32(c.At + 29728u, 0u);
		block_241:
		c.A0 = c.S1;
		c.RA = 2149051800u;
		DestroyEntity_w1_025(c, m);
		goto block_270;

		// Common update matching the one in EntityWeaponShieldSpell_w1_025, with the same corner
		// and strip arithmetic.
		block_234:
		c.V1 = ram.ReadU32(c.S1 + 100u);
		c.A1 = ram.ReadU16(c.S1 + 2u);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S0 = c.V0 + c.V1;
		c.V0 = ram.ReadU8(c.S0 + 42u);
		c.A0 = ram.ReadU16(c.S1 + 6u);
		c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 13928u);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u) {
				c.V0 = ram.ReadU16(c.S0 + 50u);
				c.V0 = c.V0 | 8u;
			} else {
				c.V0 = ram.ReadU16(c.S0 + 50u);
				c.V0 = c.V0 & 65527u;
			}
			ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
		}
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A1 - c.V0;
		ram.WriteU16(c.S0 + 32u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 8u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A1 + c.V0;
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A0 - c.V0;
		ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 10u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A0 + c.V0;
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
		c.V1 = ram.ReadU16(c.S1 + 134u);
		c.S0 = ram.ReadU32(c.S0 + 0u);
		c.V1 = c.A0 - c.V1;
		ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
		ram.WriteU16(c.S0 + 10u, (ushort)c.V1);
		c.V0 = ram.ReadU16(c.S1 + 134u);
		c.V0 = c.A0 + c.V0;
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.SP + 32u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 20u);
		if (c.V0 != 0u) {
			ram.WriteU16(c.SP + 24u, (ushort)c.V1);
		} else {
			ram.WriteU16(c.SP + 24u, (ushort)c.V1);
			c.V0 = ram.ReadU16(c.S1 + 132u);
			c.V0 = c.A1 - c.V0;
			ram.WriteU16(c.S0 + 32u, (ushort)c.V0);
			ram.WriteU16(c.S0 + 8u, (ushort)c.V0);
			c.V1 = ram.ReadU16(c.S1 + 132u);
			ram.WriteU16(c.SP + 16u, (ushort)c.V0);
			c.V1 = c.A1 + c.V1;
			c.V1 = c.V1 - 1u;
			c.S7 = c.V1;
			ram.WriteU16(c.S0 + 44u, (ushort)c.S7);
			ram.WriteU16(c.S0 + 20u, (ushort)c.S7);
			goto block_250;
		}
		c.V0 = ram.ReadU16(c.S1 + 132u);
		c.V0 = c.A1 - c.V0;
		ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.V1 = ram.ReadU16(c.S1 + 132u);
		c.S7 = c.V0;
		c.V1 = c.A1 + c.V1;
		c.V1 = c.V1 - 1u;
		ram.WriteU16(c.SP + 16u, (ushort)c.V1);
		ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
		ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
		block_250:
		c.S7 = c.S7 + 1u;
		c.S2 = 0u;
		c.FP = 2290614272u;
		c.T4 = ram.ReadU16(c.SP + 32u);
		c.FP = c.FP | 34953u;
		c.T4 = c.T4 + 1u;
		ram.WriteU16(c.SP + 32u, (ushort)c.T4);
		c.S0 = ram.ReadU32(c.S0 + 0u);
		c.V0 = c.S2 << 2;
		while (true) {
			Interrupts.Poll(c, m);
			c.T4 = 2149056512u;
			c.T4 = c.T4 - 9576u;
			c.S6 = c.V0 + c.T4;
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S6);
			c.RA = 2149052232u;
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.S4 = c.S2 + 1u;
			} else {
				c.S4 = c.S2 + 1u;
				c.V0 = c.V0 + 255u;
			}
			{
				long mr = (long)(int)c.S4 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.T4 = ram.ReadU16(c.SP + 16u);
			c.V0 = (uint)((int)c.V0 >> 8);
			c.V1 = c.T4 + c.V0;
			c.V0 = c.S7 + c.V0;
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
			c.V0 = (uint)((int)c.S4 >> 31);
			c.T4 = 2149056512u;
			c.T4 = c.T4 - 9576u;
			ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
			c.V1 = c.HI;
			c.V1 = c.V1 + c.S4;
			c.V1 = (uint)((int)c.V1 >> 3);
			c.V1 = c.V1 - c.V0;
			c.V0 = c.V1 << 4;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.S4 - c.V0;
			c.V0 = c.V0 << 2;
			c.S5 = c.V0 + c.T4;
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S5);
			c.RA = 2149052352u;
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.A0 = c.S2 + 6u;
			} else {
				c.A0 = c.S2 + 6u;
				c.V0 = c.V0 + 255u;
			}
			{
				long mr = (long)(int)c.A0 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.T4 = ram.ReadU16(c.SP + 16u);
			c.V0 = (uint)((int)c.V0 >> 8);
			c.V1 = c.T4 + c.V0;
			c.V0 = c.S7 + c.V0;
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
			c.V1 = (uint)((int)c.A0 >> 31);
			c.T4 = 2149056512u;
			c.T4 = c.T4 - 9576u;
			ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
			c.V0 = c.HI;
			c.V0 = c.V0 + c.A0;
			c.V0 = (uint)((int)c.V0 >> 3);
			c.V0 = c.V0 - c.V1;
			c.V1 = c.V0 << 4;
			c.V1 = c.V1 - c.V0;
			c.A0 = c.A0 - c.V1;
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 + c.T4;
			c.A0 = (uint)(int)(short)ram.ReadU16(c.A0);
			c.RA = 2149052472u;
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 148u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A1 = c.LO;
			if ((int)c.A1 < 0) {
				c.A1 = c.A1 + 255u;
			}
			c.T4 = ram.ReadU16(c.SP + 32u);
			c.V1 = c.T4 << 16;
			c.T4 = ram.ReadU16(c.SP + 24u);
			c.V1 = (uint)((int)c.V1 >> 16);
			c.V0 = c.T4 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = c.V1 - c.V0;
			{
				long mr = (long)(int)c.V1 * (long)(int)c.S2;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A0 = c.LO;
			{
				long mr = (long)(int)c.A0 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.HI;
			{
				long mr = (long)(int)c.V1 * (long)(int)c.S4;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V1 = c.LO;
			{
				long mr = (long)(int)c.V1 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A1 = (uint)((int)c.A1 >> 8);
			c.V0 = c.V0 + c.A0;
			c.V0 = (uint)((int)c.V0 >> 3);
			c.A0 = (uint)((int)c.A0 >> 31);
			c.V0 = c.V0 - c.A0;
			c.S3 = c.T4 + c.V0;
			c.V0 = c.S3 - c.A1;
			ram.WriteU16(c.S0 + 10u, (ushort)c.V0);
			c.V0 = c.HI;
			c.V0 = c.V0 + c.V1;
			c.V0 = (uint)((int)c.V0 >> 3);
			c.V1 = (uint)((int)c.V1 >> 31);
			c.V0 = c.V0 - c.V1;
			c.S2 = c.T4 + c.V0;
			c.A1 = c.S2 - c.A1;
			ram.WriteU16(c.S0 + 34u, (ushort)c.A1);
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S5);
			c.RA = 2149052660u;
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 148u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V1 = c.LO;
			if ((int)c.V1 < 0) {
				c.V1 = c.V1 + 255u;
			}
			c.V1 = (uint)((int)c.V1 >> 8);
			c.V0 = c.S3 - c.V1;
			c.V1 = c.S2 - c.V1;
			ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
			ram.WriteU16(c.S0 + 46u, (ushort)c.V1);
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S6);
			c.RA = 2149052720u;
			rsin(c, m);
			c.V0 = c.V0 + 4096u;
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 144u);
			c.V0 = (uint)((int)c.V0 >> 6);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 < 0) {
				c.V0 = c.V0 + 255u;
			}
			c.V0 = c.V0 >> 8;
			ram.WriteU8(c.S0 + 18u, (byte)c.V0);
			ram.WriteU8(c.S0 + 17u, (byte)c.V0);
			ram.WriteU8(c.S0 + 16u, (byte)c.V0);
			ram.WriteU8(c.S0 + 6u, (byte)c.V0);
			ram.WriteU8(c.S0 + 5u, (byte)c.V0);
			ram.WriteU8(c.S0 + 4u, (byte)c.V0);
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S5);
			c.RA = 2149052792u;
			rsin(c, m);
			c.V0 = c.V0 + 4096u;
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 144u);
			c.V0 = (uint)((int)c.V0 >> 6);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.S2 = c.S4;
			} else {
				c.S2 = c.S4;
				c.V0 = c.V0 + 255u;
			}
			c.V0 = c.V0 >> 8;
			ram.WriteU8(c.S0 + 42u, (byte)c.V0);
			ram.WriteU8(c.S0 + 41u, (byte)c.V0);
			ram.WriteU8(c.S0 + 40u, (byte)c.V0);
			ram.WriteU8(c.S0 + 30u, (byte)c.V0);
			ram.WriteU8(c.S0 + 29u, (byte)c.V0);
			ram.WriteU8(c.S0 + 28u, (byte)c.V0);
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 138u);
			c.V1 = ram.ReadU32(c.S6 + 0u);
			c.V0 = c.V0 + c.V1;
			ram.WriteU32(c.S6 + 0u, c.V0);
			c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
			c.S0 = ram.ReadU32(c.S0 + 0u);
			if (c.V0 == 0u) {
				break;
			}
			c.V0 = c.S2 << 2;
		}
		c.V0 = c.S2 << 2;
		block_270:
		c.RA = ram.ReadU32(c.SP + 76u);
		c.FP = ram.ReadU32(c.SP + 72u);
		c.S7 = ram.ReadU32(c.SP + 68u);
		c.S6 = ram.ReadU32(c.SP + 64u);
		c.S5 = ram.ReadU32(c.SP + 60u);
		c.S4 = ram.ReadU32(c.SP + 56u);
		c.S3 = ram.ReadU32(c.SP + 52u);
		c.S2 = ram.ReadU32(c.SP + 48u);
		c.S1 = ram.ReadU32(c.SP + 44u);
		c.S0 = ram.ReadU32(c.SP + 40u);
		c.SP = c.SP + 80u;
	}

	/// <summary>
	/// This and the next four routines return at once, without reading or writing c or m.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_ptr_80170004_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_ptr_80170008_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_ptr_8017000C_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_ptr_80170010_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_ptr_80170014_w1_025(CpuContext c, IMemory m) {
		return;
	}

	/// <summary>
	/// Only sets V0 to 25. No memory is touched.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetWeaponId_w1_025(CpuContext c, IMemory m) {
		c.V0 = 25u;
	}

	/// <summary>
	/// Runs one update of the record in A0, kept in S1, as a step machine on the halfword at +44.
	/// The table at 2149056512-9396 picks a block for steps 0 to 9. Each block uses the 52-byte
	/// entry whose index is the word at +100, within the table at 2148007936+28652, and the entries
	/// linked from it. After the step body, the common update recomputes the entry corners from the
	/// position at +2 and +6 and the sizes at +130, +132 and +134. It then animates 15 linked
	/// strips from the angle table at 2149056512-9576. One block obtains the index and another ends
	/// by clearing the record.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityWeaponShieldSpell_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		// Reserves 80 bytes below SP and saves RA, FP and S0 to S7 there, and the single exit
		// restores them from the same offsets. The body also uses SP+16, SP+24 and SP+32 as
		// halfword scratch.
		c.SP = c.SP - 80u;
		ram.WriteU32(c.SP + 44u, c.S1);
		c.S1 = c.A0;
		ram.WriteU32(c.SP + 76u, c.RA);
		ram.WriteU32(c.SP + 72u, c.FP);
		ram.WriteU32(c.SP + 68u, c.S7);
		ram.WriteU32(c.SP + 64u, c.S6);
		ram.WriteU32(c.SP + 60u, c.S5);
		ram.WriteU32(c.SP + 56u, c.S4);
		ram.WriteU32(c.SP + 52u, c.S3);
		ram.WriteU32(c.SP + 48u, c.S2);
		ram.WriteU32(c.SP + 40u, c.S0);
		c.V1 = ram.ReadU16(c.S1 + 44u);
		c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
		// Steps 10 and up skip every body and go straight to the common update. A table target
		// without a matching label goes to Dispatcher.Call, and the method returns.
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = ram.ReadU32(c.At - 9396u);
			switch (c.V0)
			{
				case 2149049372u: goto case_2149049372;
				case 2149050204u: goto case_2149050204;
				case 2149050348u: goto case_2149050348;
				case 2149050472u: goto case_2149050472;
				case 2149050776u: goto case_2149050776;
				case 2149051364u: goto case_2149051364;
				case 2149051408u: goto case_2149051408;
				case 2149051488u: goto case_2149051488;
				case 2149051608u: goto case_2149051608;
				case 2149051724u: goto case_2149051724;
				default: break;
			}
			Dispatcher.Call(c, m, c.V0);
			return;

			// Calls the routine whose address is stored at 2147745792-14408 with A0 = 4 and A1 =
			// 17. The result, sign-extended from its low 16 bits, is kept at +100 as the entry
			// index. A result of -1, such as 65535 in the low half, clears the record at once
			// through DestroyEntity_w1_025.
			case_2149049372:
			c.A0 = 4u;
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 14408u);
			c.A1 = 17u;
			c.RA = 2149049396u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = uint.MaxValue;
			if (c.V0 == c.V1) {
				ram.WriteU32(c.S1 + 100u, c.V0);
				goto block_115;
			}
			ram.WriteU32(c.S1 + 100u, c.V0);
			c.A0 = 2149056512u;
			c.A0 = c.A0 - 12224u;
			c.RA = 2149049432u;
			Dispatcher.Call(c, m, 2149047416u);
			c.V0 = 2149056512u;
			c.V0 = ram.ReadU32(c.V0 - 9504u);
			// The shared word at 2149056512-9504 picks one of two variants. Zero gives +22 = 272,
			// +136 = 273, +90 = 100, byte +124 = 128 and byte +125 = 0. Nonzero gives 296, 297 and
			// 102 and swaps the bytes to +124 = 0, +125 = 128. +84 again differs by 2. The bytes
			// at +124 and +125 later act as bases for byte values written into the entries.
			if (c.V0 == 0u) {
				c.V0 = 4294934546u;
			} else {
				c.V0 = 4294934546u;
				ram.WriteU16(c.S1 + 84u, (ushort)c.V0);
				c.V0 = 296u;
				ram.WriteU16(c.S1 + 22u, (ushort)c.V0);
				c.V0 = 297u;
				ram.WriteU16(c.S1 + 136u, (ushort)c.V0);
				c.V0 = 102u;
				ram.WriteU16(c.S1 + 90u, (ushort)c.V0);
				c.V0 = 128u;
				ram.WriteU8(c.S1 + 124u, (byte)0u);
				ram.WriteU8(c.S1 + 125u, (byte)c.V0);
				goto block_17;
			}
			c.V0 = 4294934544u;
			ram.WriteU16(c.S1 + 84u, (ushort)c.V0);
			c.V0 = 272u;
			ram.WriteU16(c.S1 + 22u, (ushort)c.V0);
			c.V0 = 273u;
			ram.WriteU16(c.S1 + 136u, (ushort)c.V0);
			c.V0 = 100u;
			ram.WriteU16(c.S1 + 90u, (ushort)c.V0);
			c.V0 = 128u;
			ram.WriteU8(c.S1 + 124u, (byte)c.V0);
			ram.WriteU8(c.S1 + 125u, (byte)0u);
			// Both variants join here. +52 becomes 75563008 and the halfword at +6 drops by 8. S0
			// is the entry address, base + 52 * index, built as (((index << 1) + index) << 2 +
			// index) << 2, so index 3 gives base + 156.
			block_17:
			c.V0 = 75563008u;
			c.A0 = 2148007936u;
			c.A0 = c.A0 + 28652u;
			c.A1 = 25u;
			ram.WriteU32(c.S1 + 52u, c.V0);
			c.V0 = ram.ReadU16(c.S1 + 6u);
			c.V1 = ram.ReadU32(c.S1 + 100u);
			c.V0 = c.V0 - 8u;
			ram.WriteU16(c.S1 + 6u, (ushort)c.V0);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.S0 = c.V0 + c.A0;
			c.V1 = 2147942400u;
			c.V1 = ram.ReadU16(c.V1 + 13308u);
			c.V0 = 62u;
			c.V1 = c.V1 - 2u;
			// +36 takes the halfword at 2147942400+13308 minus 2, and +20 takes the halfword at
			// +13292 of the same block. +26, +28 and +130 start at 0.
			ram.WriteU16(c.S1 + 36u, (ushort)c.V1);
			c.V1 = 2147942400u;
			c.V1 = ram.ReadU16(c.V1 + 13292u);
			c.A0 = 128u;
			ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
			c.V0 = 3u;
			ram.WriteU8(c.S1 + 25u, (byte)c.V0);
			c.V0 = 415u;
			ram.WriteU16(c.S1 + 28u, (ushort)0u);
			ram.WriteU16(c.S1 + 26u, (ushort)0u);
			ram.WriteU16(c.S1 + 20u, (ushort)c.V1);
			// First entry: 415 at +14 and 25 at +26. Byte pairs (+12, +36) = 128 and (+24, +48) =
			// 207. (+13, +25) gets byte +124 and (+37, +49) gets byte +124 plus 79. All twelve
			// bytes of the triples at +4, +16, +28 and +40 become 128, +50 gets 117, and +38 gets
			// the record's +36 minus 4.
			ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
			c.V0 = 207u;
			ram.WriteU16(c.S0 + 26u, (ushort)c.A1);
			ram.WriteU8(c.S0 + 36u, (byte)c.A0);
			ram.WriteU8(c.S0 + 12u, (byte)c.A0);
			ram.WriteU8(c.S0 + 48u, (byte)c.V0);
			ram.WriteU8(c.S0 + 24u, (byte)c.V0);
			c.V0 = ram.ReadU8(c.S1 + 124u);
			ram.WriteU8(c.S0 + 25u, (byte)c.V0);
			ram.WriteU8(c.S0 + 13u, (byte)c.V0);
			c.V0 = ram.ReadU8(c.S1 + 124u);
			c.S2 = 0u;
			c.V0 = c.V0 + 79u;
			ram.WriteU8(c.S0 + 49u, (byte)c.V0);
			ram.WriteU8(c.S0 + 37u, (byte)c.V0);
			ram.WriteU16(c.S1 + 130u, (ushort)0u);
			ram.WriteU8(c.S0 + 42u, (byte)c.A0);
			ram.WriteU8(c.S0 + 41u, (byte)c.A0);
			ram.WriteU8(c.S0 + 40u, (byte)c.A0);
			ram.WriteU8(c.S0 + 30u, (byte)c.A0);
			ram.WriteU8(c.S0 + 29u, (byte)c.A0);
			ram.WriteU8(c.S0 + 28u, (byte)c.A0);
			ram.WriteU8(c.S0 + 18u, (byte)c.A0);
			ram.WriteU8(c.S0 + 17u, (byte)c.A0);
			ram.WriteU8(c.S0 + 16u, (byte)c.A0);
			ram.WriteU8(c.S0 + 6u, (byte)c.A0);
			ram.WriteU8(c.S0 + 5u, (byte)c.A0);
			ram.WriteU8(c.S0 + 4u, (byte)c.A0);
			c.V0 = ram.ReadU16(c.S1 + 36u);
			c.V1 = 117u;
			ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
			c.V0 = c.V0 - 4u;
			ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
			// Follows the link word at +0 to the second entry and fills it the same way with its
			// own values. It gets +136 at +14 and 96 and 127 in the byte pairs. The (+13, +25)
			// pair gets byte +125 and the (+37, +49) pair gets byte +125 plus 119. +38 gets 440
			// and +50 gets 8.
			c.S0 = ram.ReadU32(c.S0 + 0u);
			c.V0 = ram.ReadU16(c.S1 + 136u);
			c.T3 = 351u;
			ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
			c.V0 = 96u;
			ram.WriteU8(c.S0 + 36u, (byte)c.V0);
			ram.WriteU8(c.S0 + 12u, (byte)c.V0);
			c.V0 = 127u;
			ram.WriteU16(c.S0 + 26u, (ushort)c.A1);
			ram.WriteU8(c.S0 + 48u, (byte)c.V0);
			ram.WriteU8(c.S0 + 24u, (byte)c.V0);
			c.V0 = ram.ReadU8(c.S1 + 125u);
			c.T2 = 442u;
			ram.WriteU8(c.S0 + 25u, (byte)c.V0);
			ram.WriteU8(c.S0 + 13u, (byte)c.V0);
			c.V1 = ram.ReadU8(c.S1 + 125u);
			c.V0 = 440u;
			ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
			c.V0 = 8u;
			ram.WriteU8(c.S0 + 42u, (byte)c.A0);
			ram.WriteU8(c.S0 + 41u, (byte)c.A0);
			ram.WriteU8(c.S0 + 40u, (byte)c.A0);
			ram.WriteU8(c.S0 + 30u, (byte)c.A0);
			ram.WriteU8(c.S0 + 29u, (byte)c.A0);
			ram.WriteU8(c.S0 + 28u, (byte)c.A0);
			ram.WriteU8(c.S0 + 18u, (byte)c.A0);
			ram.WriteU8(c.S0 + 17u, (byte)c.A0);
			ram.WriteU8(c.S0 + 16u, (byte)c.A0);
			ram.WriteU8(c.S0 + 6u, (byte)c.A0);
			ram.WriteU8(c.S0 + 5u, (byte)c.A0);
			ram.WriteU8(c.S0 + 4u, (byte)c.A0);
			c.V1 = c.V1 + 119u;
			ram.WriteU8(c.S0 + 49u, (byte)c.V1);
			ram.WriteU8(c.S0 + 37u, (byte)c.V1);
			ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
			// Builds 15 strips. Each pass k = 0..14 copies the 52 bytes of the current entry onto
			// the next linked one and puts back that entry's own link word, saved in T0. It then
			// sets the entry's (+13, +25) bytes to +125 + 8k and its (+37, +49) bytes to +125 + 8k
			// + 7. It also writes 351 at +14 and 442 at +38 and ORs 53 into +50. With +125 = 128,
			// the first strip spans 128 to 135 and the last spans 240 to 247.
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = c.S0;
				c.A3 = c.V0;
				c.S0 = ram.ReadU32(c.S0 + 0u);
				c.T1 = c.A3 + 48u;
				c.A2 = c.S0;
				c.T0 = ram.ReadU32(c.S0 + 0u);
				// Copies 48 bytes in three 16-byte groups until A3 reaches T1, the start plus 48.
				// The 13th word is copied after the loop, giving 52 bytes in all.
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = ram.ReadU32(c.A3 + 0u);
					c.V1 = ram.ReadU32(c.A3 + 4u);
					c.A0 = ram.ReadU32(c.A3 + 8u);
					c.A1 = ram.ReadU32(c.A3 + 12u);
					ram.WriteU32(c.A2 + 0u, c.V0);
					ram.WriteU32(c.A2 + 4u, c.V1);
					ram.WriteU32(c.A2 + 8u, c.A0);
					ram.WriteU32(c.A2 + 12u, c.A1);
					c.A3 = c.A3 + 16u;
					if (c.A3 == c.T1) {
						break;
					}
					c.A2 = c.A2 + 16u;
				}
				c.A2 = c.A2 + 16u;
				c.V0 = ram.ReadU32(c.A3 + 0u);
				ram.WriteU32(c.A2 + 0u, c.V0);
				c.V0 = c.S2 << 3;
				// Restores the link word of the entry just overwritten, so the chain stays intact
				// after the copy.
				ram.WriteU32(c.S0 + 0u, c.T0);
				c.V1 = ram.ReadU8(c.S1 + 125u);
				c.A0 = c.S2 + 1u;
				c.V1 = c.V1 + c.V0;
				ram.WriteU8(c.S0 + 25u, (byte)c.V1);
				ram.WriteU8(c.S0 + 13u, (byte)c.V1);
				c.V1 = ram.ReadU8(c.S1 + 125u);
				c.V0 = ram.ReadU16(c.S0 + 50u);
				c.S2 = c.A0;
				ram.WriteU16(c.S0 + 14u, (ushort)c.T3);
				ram.WriteU16(c.S0 + 38u, (ushort)c.T2);
				c.V0 = c.V0 | 53u;
				ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
				c.V0 = c.S2 << 3;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 - 1u;
				c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
				ram.WriteU8(c.S0 + 49u, (byte)c.V1);
				if (c.V0 == 0u) {
					break;
				}
				ram.WriteU8(c.S0 + 37u, (byte)c.V1);
			}
			ram.WriteU8(c.S0 + 37u, (byte)c.V1);
			// Starting values. +138 = 128 is added to each angle-table word per update. +144 =
			// 256, +146 = 32 and +148 = 0 scale the strip bytes and the x and y offsets. +134 =
			// 120 and +132 = 0 are the vertical and horizontal half-sizes used for the second
			// entry.
			c.A0 = 4294836224u;
			c.V0 = 128u;
			ram.WriteU16(c.S1 + 138u, (ushort)c.V0);
			c.V0 = 256u;
			ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = 120u;
			ram.WriteU16(c.S1 + 134u, (ushort)c.V0);
			c.V0 = 32u;
			ram.WriteU16(c.S1 + 132u, (ushort)0u);
			ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
			ram.WriteU16(c.S1 + 148u, (ushort)0u);
			c.RA = 2149050148u;
			// Calls the routine at 2149047680 with A0 = -131072 and the one at 2149047720 with A0
			// = 1, zeroing +12 between them. It then calls the routine whose address is stored at
			// 2147745792-14372 with A0 = 1601. The word at 2148073472+29728 is set to 1, and the
			// block that clears the record resets it to 0.
			Dispatcher.Call(c, m, 2149047680u);
			c.A0 = 1u;
			ram.WriteU32(c.S1 + 12u, 0u);
			c.RA = 2149050160u;
			Dispatcher.Call(c, m, 2149047720u);
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 14372u);
			c.A0 = 1601u;
			c.RA = 2149050180u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = 1u;
			c.At = 2148073472u;
			ram.WriteU32(c.At + 29728u, c.V0);
			c.V0 = ram.ReadU16(c.S1 + 44u);
			c.V0 = c.V0 + 1u;
			goto block_103;

			// Calls the routine at 2149047536 with A0 = 4096. It then lowers +12 by 10240, adds +8
			// to +0 and the new +12 to +4, and grows +26 and +28 by 12 per call. The size at +130
			// is +26 * 40 / 256, rounded toward zero because 255 is added first when the product
			// is negative. For example, +26 = 120 gives 4800 / 256 = 18.
			case_2149050204:
			c.A0 = 4096u;
			c.RA = 2149050212u;
			Dispatcher.Call(c, m, 2149047536u);
			c.V0 = ram.ReadU32(c.S1 + 12u);
			c.V1 = ram.ReadU16(c.S1 + 26u);
			c.A0 = ram.ReadU32(c.S1 + 8u);
			c.V0 = c.V0 - 10240u;
			ram.WriteU32(c.S1 + 12u, c.V0);
			c.V0 = ram.ReadU32(c.S1 + 0u);
			c.V1 = c.V1 + 12u;
			ram.WriteU16(c.S1 + 26u, (ushort)c.V1);
			c.A1 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
			ram.WriteU16(c.S1 + 28u, (ushort)c.V1);
			c.V1 = ram.ReadU32(c.S1 + 4u);
			c.V0 = c.V0 + c.A0;
			ram.WriteU32(c.S1 + 0u, c.V0);
			c.V0 = c.A1 << 2;
			c.V0 = c.V0 + c.A1;
			c.A0 = ram.ReadU32(c.S1 + 12u);
			c.A1 = c.V0 << 3;
			c.V1 = c.V1 + c.A0;
			if ((int)c.A1 >= 0) {
				ram.WriteU32(c.S1 + 4u, c.V1);
			} else {
				ram.WriteU32(c.S1 + 4u, c.V1);
				c.A1 = c.A1 + 255u;
			}
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
			c.V1 = (uint)((int)c.A1 >> 8);
			c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
			// Once +26 reaches 256, the size is pinned to 40, which is what the formula gives at
			// 256. +26 and +28 are clamped to 256, the counter at +128 is set to 8, and the step
			// advances.
			if (c.V0 != 0u) {
				ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
				goto block_106;
			}
			ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
			c.V0 = 40u;
			ram.WriteU16(c.S1 + 130u, (ushort)c.V0);
			c.V0 = 256u;
			ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
			ram.WriteU16(c.S1 + 28u, (ushort)c.V0);
			c.V0 = ram.ReadU16(c.S1 + 44u);
			c.V1 = 8u;
			goto block_101;

			// Counts +128 down by one per call. When it reaches 0 it is reloaded with 16 and the
			// step advances. The value is then tested modulo 10, and only a remainder of 0
			// triggers the shared call below. A value of 10 fires it; 16 does not.
			case_2149050348:
			c.V0 = ram.ReadU16(c.S1 + 128u);
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				c.V1 = 1717960704u;
			} else {
				c.V1 = 1717960704u;
				c.V0 = ram.ReadU16(c.S1 + 44u);
				c.V1 = 16u;
				ram.WriteU16(c.S1 + 128u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
				c.V1 = 1717960704u;
			}
			c.V0 = ram.ReadU16(c.S1 + 128u);
			// Multiplying x by 1717986919 (1717960704 | 26215), taking the high word shifted right
			// by 2 and subtracting the sign bit gives x / 10 rounded toward zero. The next lines
			// subtract ten times that quotient, so A0 ends as x mod 10. For 25 the quotient is 2
			// and the remainder is 5.
			c.V1 = c.V1 | 26215u;
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			{
				long mr = (long)(int)c.A0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = (uint)((int)c.V0 >> 31);
			c.V1 = c.HI;
			c.V1 = (uint)((int)c.V1 >> 2);
			c.V1 = c.V1 - c.V0;
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 1;
			c.A0 = c.A0 - c.V0;
			c.A0 = c.A0 << 16;
			if (c.A0 != 0u) {
				c.V0 = 65536u;
				goto block_106;
			}
			c.V0 = 65536u;
			goto block_97;

			// Sets the first entry's +38 to +36 minus 2 when bit 0 of +128 is set and to 440 when
			// it is clear, so it alternates as the counter falls. +26 drops by 16 with a floor of
			// 0 and is copied to +28. When +128 reaches zero, +86 is cleared and bit 3 is cleared
			// in +50 of the 15 strips. The routine at 2147745792-14372 is then called with 1713
			// and the step advances.
			case_2149050472:
			c.V1 = ram.ReadU32(c.S1 + 100u);
			c.A0 = 2148007936u;
			c.A0 = c.A0 + 28652u;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = ram.ReadU16(c.S1 + 128u);
			c.V1 = c.V1 & 1u;
			if (c.V1 != 0u) {
				c.S0 = c.V0 + c.A0;
			} else {
				c.S0 = c.V0 + c.A0;
				c.V0 = 440u;
				goto block_54;
			}
			c.V0 = ram.ReadU16(c.S1 + 36u);
			c.V0 = c.V0 - 2u;
			block_54:
			ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
			c.V0 = ram.ReadU16(c.S1 + 26u);
			c.V0 = c.V0 - 16u;
			ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
			// The test is on the value shifted into the top 16 bits, so +26 is treated as a signed
			// halfword. 10 minus 16 = -6 is clamped to 0, and so is exactly 0.
			c.V0 = c.V0 << 16;
			if ((int)c.V0 <= 0) {
				ram.WriteU16(c.S1 + 26u, (ushort)0u);
			}
			c.V0 = ram.ReadU16(c.S1 + 128u);
			c.V1 = ram.ReadU16(c.S1 + 26u);
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				ram.WriteU16(c.S1 + 28u, (ushort)c.V1);
			} else {
				ram.WriteU16(c.S1 + 28u, (ushort)c.V1);
				ram.WriteU16(c.S1 + 86u, (ushort)0u);
				// Two link reads skip the first and second entries. S0 then walks the 15 strip
				// entries, clearing bit 3 (AND with 65527) in each +50.
				c.S0 = ram.ReadU32(c.S0 + 0u);
				c.S2 = 0u;
				c.S0 = ram.ReadU32(c.S0 + 0u);
				do {
					Interrupts.Poll(c, m);
					c.V0 = ram.ReadU16(c.S0 + 50u);
					c.S2 = c.S2 + 1u;
					c.V0 = c.V0 & 65527u;
					ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
					c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
					c.S0 = ram.ReadU32(c.S0 + 0u);
				} while (c.V0 != 0u);
				ram.WriteU16(c.S1 + 128u, (ushort)0u);
				c.V0 = 2147745792u;
				c.V0 = ram.ReadU32(c.V0 - 14372u);
				c.A0 = 1713u;
				c.RA = 2149050684u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = ram.ReadU16(c.S1 + 44u);
				c.V0 = c.V0 + 1u;
				ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
			}
			c.V1 = 1717960704u;
			c.V0 = ram.ReadU16(c.S1 + 128u);
			c.V1 = c.V1 | 26215u;
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			{
				long mr = (long)(int)c.A0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = (uint)((int)c.V0 >> 31);
			c.V1 = c.HI;
			c.V1 = (uint)((int)c.V1 >> 2);
			c.V1 = c.V1 - c.V0;
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 1;
			c.A0 = c.A0 - c.V0;
			c.A0 = c.A0 << 16;
			if (c.A0 != 0u) {
				c.V0 = 65536u;
				goto block_106;
			}
			c.V0 = 65536u;
			goto block_97;

			// Adds 8 to +130 and 12 to +26, clamping +26 at 256. It sets +132 to +26 / 16 rounded
			// toward zero and +134 to (256 - +26) * 60 / 256 + 60. With +26 = 128, +132 is 8 and
			// +134 is 90. At 256 they reach 16 and 60.
			case_2149050776:
			c.V1 = ram.ReadU16(c.S1 + 130u);
			c.V0 = ram.ReadU16(c.S1 + 26u);
			c.V1 = c.V1 + 8u;
			c.V0 = c.V0 + 12u;
			ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
			if (c.V0 != 0u) {
				ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
			} else {
				ram.WriteU16(c.S1 + 130u, (ushort)c.V1);
				c.V0 = 256u;
				ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
			}
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
			if ((int)c.V0 >= 0) {
				c.A1 = 256u;
			} else {
				c.A1 = 256u;
				c.V0 = c.V0 + 15u;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
			ram.WriteU16(c.S1 + 132u, (ushort)c.V0);
			c.V1 = c.A1 - c.V1;
			c.V0 = c.V1 << 4;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			if ((int)c.V0 < 0) {
				c.V0 = c.V0 + 255u;
			}
			c.V0 = (uint)((int)c.V0 >> 8);
			// The word at 2147745792-13928 gates decrements of +146, each floored at 0. It takes
			// one off when its low three bits are all zero and another when its bit 0 is zero. A
			// value of 8 therefore takes 2 off +146, a value of 2 takes 1, and an odd value takes
			// none.
			c.V1 = 2147745792u;
			c.V1 = ram.ReadU32(c.V1 - 13928u);
			c.V0 = c.V0 + 60u;
			c.V1 = c.V1 & 7u;
			if (c.V1 != 0u) {
				ram.WriteU16(c.S1 + 134u, (ushort)c.V0);
			} else {
				ram.WriteU16(c.S1 + 134u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.S1 + 146u);
				c.V0 = c.V0 - 1u;
				ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
			}
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
			if ((int)c.V0 < 0) {
				ram.WriteU16(c.S1 + 146u, (ushort)0u);
			}
			c.V0 = ram.ReadU32(c.S1 + 100u);
			c.A0 = 2148007936u;
			c.A0 = c.A0 + 28652u;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.S0 = c.V1 + c.A0;
			// While the first entry's byte at +42 is 9 or more, it drops by 4 (adding 252 wraps
			// modulo 256). The result is copied to the other eleven bytes of the four triples.
			// From 128 it reaches 8 after 30 calls and then stays there.
			c.V0 = ram.ReadU8(c.S0 + 42u);
			c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = ram.ReadU8(c.S0 + 42u);
				c.V0 = c.V0 + 252u;
				ram.WriteU8(c.S0 + 42u, (byte)c.V0);
			}
			c.V0 = ram.ReadU8(c.S0 + 42u);
			ram.WriteU8(c.S0 + 41u, (byte)c.V0);
			ram.WriteU8(c.S0 + 40u, (byte)c.V0);
			ram.WriteU8(c.S0 + 30u, (byte)c.V0);
			ram.WriteU8(c.S0 + 29u, (byte)c.V0);
			ram.WriteU8(c.S0 + 28u, (byte)c.V0);
			ram.WriteU8(c.S0 + 18u, (byte)c.V0);
			ram.WriteU8(c.S0 + 17u, (byte)c.V0);
			ram.WriteU8(c.S0 + 16u, (byte)c.V0);
			ram.WriteU8(c.S0 + 6u, (byte)c.V0);
			ram.WriteU8(c.S0 + 5u, (byte)c.V0);
			ram.WriteU8(c.S0 + 4u, (byte)c.V0);
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 13928u);
			c.V0 = c.V0 & 1u;
			if (c.V0 == 0u) {
				c.V0 = ram.ReadU16(c.S1 + 146u);
				c.V0 = c.V0 - 1u;
				ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
			}
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
			if ((int)c.V0 < 0) {
				ram.WriteU16(c.S1 + 146u, (ushort)0u);
			}
			// The step advances only when +26 has reached 256 and +146 has dropped to 0. It then
			// clears bit 3 in +50 of the second entry, one link from the first.
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 26u);
			if (c.V0 != c.A1) {
				c.V1 = 1717960704u;
			} else {
				c.V1 = 1717960704u;
				c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
				if (c.V0 == 0u) {
					c.V1 = ram.ReadU32(c.S1 + 100u);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.S0 = c.V0 + c.A0;
					c.S0 = ram.ReadU32(c.S0 + 0u);
					c.V0 = ram.ReadU16(c.S0 + 50u);
					c.V0 = c.V0 & 65527u;
					ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
					c.V0 = ram.ReadU16(c.S1 + 44u);
					c.V0 = c.V0 + 1u;
					ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
					c.V1 = 1717960704u;
				}
			}
			// Here the counter at +128 counts up. The modulo-10 test on the new value fires the
			// call below whenever the counter reaches 10, 20, 30 and so on.
			c.V0 = ram.ReadU16(c.S1 + 128u);
			c.V1 = c.V1 | 26215u;
			c.V0 = c.V0 + 1u;
			c.A0 = c.V0 << 16;
			c.A1 = (uint)((int)c.A0 >> 16);
			{
				long mr = (long)(int)c.A1 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A0 = (uint)((int)c.A0 >> 31);
			ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V1 = c.HI;
			c.V1 = (uint)((int)c.V1 >> 2);
			c.V1 = c.V1 - c.A0;
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 1;
			c.A1 = c.A1 - c.V0;
			c.A1 = c.A1 << 16;
			if (c.A1 != 0u) {
				c.V0 = 65536u;
				goto block_106;
			}
			c.V0 = 65536u;
			// The routine whose address is stored at 2147745792-14348 gets A0 = the record, A2 =
			// 0, and A1 = ((shared word + 1) << 14) + 65626, where 65626 is 65536 | 90. With a
			// shared word of 0, A1 is 16384 + 65626 = 82010.
			block_97:
			c.V0 = c.V0 | 90u;
			c.A0 = c.S1;
			c.A2 = 0u;
			c.A1 = 2149056512u;
			c.A1 = ram.ReadU32(c.A1 - 9504u);
			c.V1 = 2147745792u;
			c.V1 = ram.ReadU32(c.V1 - 14348u);
			c.A1 = c.A1 + 1u;
			c.A1 = c.A1 << 14;
			c.A1 = c.A1 + c.V0;
			c.RA = 2149051356u;
			Dispatcher.Call(c, m, c.V1);
			goto block_106;

			// Lowers +144 by 10 per call. When the result goes negative as a signed halfword, +144
			// is set to 0, +128 is reset to 0 and the step advances. From 256, as set at the
			// start, that happens on the 26th call (256 - 260 = -4).
			case_2149051364:
			c.V0 = ram.ReadU16(c.S1 + 144u);
			c.V0 = c.V0 - 10u;
			ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0) {
				goto block_106;
			}
			c.V0 = ram.ReadU16(c.S1 + 44u);
			ram.WriteU16(c.S1 + 144u, (ushort)0u);
			ram.WriteU16(c.S1 + 128u, (ushort)0u);
			goto block_102;

			// Counts +128 up to 64. On the call that reaches 64, the step advances and the routine
			// at 2147745792-14348 is called with A1 = 983095 (983040 | 55) and A2 = 0.
			case_2149051408:
			c.V0 = ram.ReadU16(c.S1 + 128u);
			c.V1 = 64u;
			c.V0 = c.V0 + 1u;
			ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 != c.V1) {
				c.A0 = c.S1;
				goto block_106;
			}
			c.A0 = c.S1;
			c.A1 = 983040u;
			c.V0 = ram.ReadU16(c.S1 + 44u);
			c.A1 = c.A1 | 55u;
			c.V0 = c.V0 + 1u;
			ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 14348u);
			c.A2 = 0u;
			c.RA = 2149051480u;
			Dispatcher.Call(c, m, c.V0);
			goto block_106;

			// Raises +144 by 16 until the signed result is 289 or more. It then sets bit 3 again
			// in +50 of the second entry, sets +128 to 16 and drops +138 to 32, so the angle-table
			// words advance more slowly, and the step advances. From 0 this takes 19 calls (19 *
			// 16 = 304).
			case_2149051488:
			c.V0 = ram.ReadU16(c.S1 + 144u);
			c.V0 = c.V0 + 16u;
			ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
			if (c.V0 != 0u) {
				goto block_106;
			}
			c.V1 = ram.ReadU32(c.S1 + 100u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.At = 2148007936u;
			c.At = c.At + c.V0;
			c.S0 = ram.ReadU32(c.At + 28652u);
			c.V0 = ram.ReadU16(c.S0 + 50u);
			c.V0 = c.V0 | 8u;
			ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
			c.V0 = 16u;
			ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V0 = ram.ReadU16(c.S1 + 44u);
			c.V1 = 32u;
			ram.WriteU16(c.S1 + 138u, (ushort)c.V1);
			goto block_102;

			// +146 rises by 1 and +134 by 2 per call, with +134 reset to 0 if it turns negative as
			// a halfword. +144 falls by 16 to a floor of 0, and +128 counts down. When +128
			// reaches zero it is reloaded with 64 and the step advances, so starting from 16 this
			// takes 16 calls.
			case_2149051608:
			c.V0 = ram.ReadU16(c.S1 + 146u);
			c.V1 = ram.ReadU16(c.S1 + 134u);
			c.V0 = c.V0 + 1u;
			c.V1 = c.V1 + 2u;
			ram.WriteU16(c.S1 + 134u, (ushort)c.V1);
			c.V1 = c.V1 << 16;
			if ((int)c.V1 >= 0) {
				ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
			} else {
				ram.WriteU16(c.S1 + 146u, (ushort)c.V0);
				ram.WriteU16(c.S1 + 134u, (ushort)0u);
			}
			c.V0 = ram.ReadU16(c.S1 + 144u);
			c.V0 = c.V0 - 16u;
			ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if ((int)c.V0 < 0) {
				ram.WriteU16(c.S1 + 144u, (ushort)0u);
			}
			c.V0 = ram.ReadU16(c.S1 + 128u);
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				c.V1 = 64u;
				goto block_106;
			}
			c.V1 = 64u;
			c.V0 = ram.ReadU16(c.S1 + 44u);
			// Chained tails. The first label stores V1 into +128, the second adds 1 to V0 (the
			// step read earlier), and the third stores V0 at +44. Entering lower in the chain
			// skips the counter reload.
			block_101:
			ram.WriteU16(c.S1 + 128u, (ushort)c.V1);
			block_102:
			c.V0 = c.V0 + 1u;
			block_103:
			ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
			goto block_106;

			// Fades +144 by 16 per call to a floor of 0 and counts +128 down. At zero it clears
			// the word at 2148073472+29728 and clears the record with DestroyEntity_w1_025,
			// skipping the common update.
			case_2149051724:
			c.V0 = ram.ReadU16(c.S1 + 144u);
			c.V0 = c.V0 - 16u;
			ram.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if ((int)c.V0 < 0) {
				ram.WriteU16(c.S1 + 144u, (ushort)0u);
			}
			c.V0 = ram.ReadU16(c.S1 + 128u);
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				goto block_106;
			}
			c.At = 2148073472u;
			ram.WriteU32(c.At + 29728u, 0u);
			block_115:
			c.A0 = c.S1;
			c.RA = 2149051800u;
			DestroyEntity_w1_025(c, m);
			goto block_167;
		}
		// Common update for every step body that keeps the record. S0 is the first entry, A1 the
		// halfword at +2 and A0 the halfword at +6. While the entry's byte at +42 is 9 or more,
		// bit 3 of its +50 follows bit 0 of the word at 2147745792-13928: set when that bit is 1,
		// cleared when it is 0.
		block_106:
		c.V1 = ram.ReadU32(c.S1 + 100u);
		c.A1 = ram.ReadU16(c.S1 + 2u);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S0 = c.V0 + c.V1;
		c.V0 = ram.ReadU8(c.S0 + 42u);
		c.A0 = ram.ReadU16(c.S1 + 6u);
		c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 13928u);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u) {
				c.V0 = ram.ReadU16(c.S0 + 50u);
				c.V0 = c.V0 | 8u;
			} else {
				c.V0 = ram.ReadU16(c.S0 + 50u);
				c.V0 = c.V0 & 65527u;
			}
			ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
		}
		// First entry corners. x at +8 and +32 is +2 minus +130, and x at +20 and +44 is +2 plus
		// +130 minus 1. y at +10 and +22 is +6 minus +130, and y at +34 and +46 is +6 plus +130
		// minus 1. With x = 128 and +130 = 40, the square spans 88 to 167.
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A1 - c.V0;
		ram.WriteU16(c.S0 + 32u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 8u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A1 + c.V0;
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A0 - c.V0;
		ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 10u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 130u);
		c.V0 = c.A0 + c.V0;
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
		// Second entry: its top y (+10 and +22) is +6 minus +134, and its bottom y (+34 and +46)
		// is +6 plus +134 minus 1. Both values are also kept at SP+24 and SP+32 for the strip
		// loop.
		c.V1 = ram.ReadU16(c.S1 + 134u);
		c.S0 = ram.ReadU32(c.S0 + 0u);
		c.V1 = c.A0 - c.V1;
		ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
		ram.WriteU16(c.S0 + 10u, (ushort)c.V1);
		c.V0 = ram.ReadU16(c.S1 + 134u);
		c.V0 = c.A0 + c.V0;
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.SP + 32u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
		// The halfword at +20 mirrors the second entry. When it is 0, +8 and +32 get x minus +132,
		// and +20 and +44 get x plus +132 minus 1; otherwise the two sides swap. SP+16 keeps the
		// value used at +8 and +32, and S7 keeps the one used at +20 and +44.
		c.V0 = ram.ReadU16(c.S1 + 20u);
		if (c.V0 != 0u) {
			ram.WriteU16(c.SP + 24u, (ushort)c.V1);
		} else {
			ram.WriteU16(c.SP + 24u, (ushort)c.V1);
			c.V0 = ram.ReadU16(c.S1 + 132u);
			c.V0 = c.A1 - c.V0;
			ram.WriteU16(c.S0 + 32u, (ushort)c.V0);
			ram.WriteU16(c.S0 + 8u, (ushort)c.V0);
			c.V1 = ram.ReadU16(c.S1 + 132u);
			ram.WriteU16(c.SP + 16u, (ushort)c.V0);
			c.V1 = c.A1 + c.V1;
			c.V1 = c.V1 - 1u;
			c.S7 = c.V1;
			ram.WriteU16(c.S0 + 44u, (ushort)c.S7);
			ram.WriteU16(c.S0 + 20u, (ushort)c.S7);
			goto block_120;
		}
		c.V0 = ram.ReadU16(c.S1 + 132u);
		c.V0 = c.A1 - c.V0;
		ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
		ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.V1 = ram.ReadU16(c.S1 + 132u);
		c.S7 = c.V0;
		c.V1 = c.A1 + c.V1;
		c.V1 = c.V1 - 1u;
		ram.WriteU16(c.SP + 16u, (ushort)c.V1);
		ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
		ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
		// S7 and the bottom at SP+32 are bumped by 1, so the loop can subtract 1 after adding an
		// offset and split the full height. FP holds 2290649225 (2290614272 | 34953). Its high
		// product with n, plus n, shifted right by 3, minus the sign, gives n / 15 rounded toward
		// zero, so 17 gives 1.
		block_120:
		c.S7 = c.S7 + 1u;
		c.S2 = 0u;
		c.FP = 2290614272u;
		c.T4 = ram.ReadU16(c.SP + 32u);
		c.FP = c.FP | 34953u;
		c.T4 = c.T4 + 1u;
		ram.WriteU16(c.SP + 32u, (ushort)c.T4);
		c.S0 = ram.ReadU32(c.S0 + 0u);
		c.V0 = c.S2 << 2;
		// One pass per strip k = 0..14, over the entries after the second. S6 is entry k and S5 is
		// entry (k + 1) mod 15 of the 4-byte angle table at 2149056512-9576. A third index, (k +
		// 6) mod 15, feeds one of the y offsets.
		while (true) {
			Interrupts.Poll(c, m);
			c.T4 = 2149056512u;
			c.T4 = c.T4 - 9576u;
			c.S6 = c.V0 + c.T4;
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S6);
			c.RA = 2149052232u;
			// The x offset is rsin of entry k, shifted right by 5, times the signed +146, divided
			// by 256 toward zero. It is added to SP+16 for +8 and to the bumped S7 minus 1 for
			// +20. Entry (k + 1) mod 15 does the same for +32 and +44, so strip k's second pair
			// uses the entry that strip k + 1 uses for its first pair.
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.S4 = c.S2 + 1u;
			} else {
				c.S4 = c.S2 + 1u;
				c.V0 = c.V0 + 255u;
			}
			{
				long mr = (long)(int)c.S4 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.T4 = ram.ReadU16(c.SP + 16u);
			c.V0 = (uint)((int)c.V0 >> 8);
			c.V1 = c.T4 + c.V0;
			c.V0 = c.S7 + c.V0;
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
			// (k + 1) mod 15 is computed as n - 15 * (n / 15) using the FP product. For k = 14 it
			// wraps to 0.
			c.V0 = (uint)((int)c.S4 >> 31);
			c.T4 = 2149056512u;
			c.T4 = c.T4 - 9576u;
			ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
			c.V1 = c.HI;
			c.V1 = c.V1 + c.S4;
			c.V1 = (uint)((int)c.V1 >> 3);
			c.V1 = c.V1 - c.V0;
			c.V0 = c.V1 << 4;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.S4 - c.V0;
			c.V0 = c.V0 << 2;
			c.S5 = c.V0 + c.T4;
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S5);
			c.RA = 2149052352u;
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 146u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.A0 = c.S2 + 6u;
			} else {
				c.A0 = c.S2 + 6u;
				c.V0 = c.V0 + 255u;
			}
			{
				long mr = (long)(int)c.A0 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.T4 = ram.ReadU16(c.SP + 16u);
			c.V0 = (uint)((int)c.V0 >> 8);
			c.V1 = c.T4 + c.V0;
			c.V0 = c.S7 + c.V0;
			c.V0 = c.V0 - 1u;
			ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
			c.V1 = (uint)((int)c.A0 >> 31);
			c.T4 = 2149056512u;
			c.T4 = c.T4 - 9576u;
			ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
			c.V0 = c.HI;
			c.V0 = c.V0 + c.A0;
			c.V0 = (uint)((int)c.V0 >> 3);
			c.V0 = c.V0 - c.V1;
			c.V1 = c.V0 << 4;
			c.V1 = c.V1 - c.V0;
			// (k + 6) mod 15 picks the table entry for the y offset at +10 and +34, which is
			// scaled by +148 and divided by 256 toward zero. For k = 10 that is entry 1.
			c.A0 = c.A0 - c.V1;
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 + c.T4;
			c.A0 = (uint)(int)(short)ram.ReadU16(c.A0);
			c.RA = 2149052472u;
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 148u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A1 = c.LO;
			if ((int)c.A1 < 0) {
				c.A1 = c.A1 + 255u;
			}
			c.T4 = ram.ReadU16(c.SP + 32u);
			c.V1 = c.T4 << 16;
			c.T4 = ram.ReadU16(c.SP + 24u);
			c.V1 = (uint)((int)c.V1 >> 16);
			c.V0 = c.T4 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			// H is the bottom (SP+32) minus the top (SP+24). Strip k spans from top + H*k/15 to
			// top + H*(k+1)/15, each quotient rounded toward zero using FP. With +134 = 120, H is
			// 240 and strip 2 runs from top + 32 to top + 48.
			c.V1 = c.V1 - c.V0;
			{
				long mr = (long)(int)c.V1 * (long)(int)c.S2;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A0 = c.LO;
			{
				long mr = (long)(int)c.A0 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.HI;
			{
				long mr = (long)(int)c.V1 * (long)(int)c.S4;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V1 = c.LO;
			{
				long mr = (long)(int)c.V1 * (long)(int)c.FP;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A1 = (uint)((int)c.A1 >> 8);
			c.V0 = c.V0 + c.A0;
			c.V0 = (uint)((int)c.V0 >> 3);
			c.A0 = (uint)((int)c.A0 >> 31);
			c.V0 = c.V0 - c.A0;
			c.S3 = c.T4 + c.V0;
			c.V0 = c.S3 - c.A1;
			ram.WriteU16(c.S0 + 10u, (ushort)c.V0);
			c.V0 = c.HI;
			c.V0 = c.V0 + c.V1;
			c.V0 = (uint)((int)c.V0 >> 3);
			c.V1 = (uint)((int)c.V1 >> 31);
			c.V0 = c.V0 - c.V1;
			c.S2 = c.T4 + c.V0;
			c.A1 = c.S2 - c.A1;
			ram.WriteU16(c.S0 + 34u, (ushort)c.A1);
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S5);
			c.RA = 2149052660u;
			rsin(c, m);
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 148u);
			c.V0 = (uint)((int)c.V0 >> 5);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V1 = c.LO;
			if ((int)c.V1 < 0) {
				c.V1 = c.V1 + 255u;
			}
			c.V1 = (uint)((int)c.V1 >> 8);
			// Entry (k + 1) mod 15 gives a second y offset, also scaled by +148, for +22 and +46.
			// The first offset went to +10 and +34.
			c.V0 = c.S3 - c.V1;
			c.V1 = c.S2 - c.V1;
			ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
			ram.WriteU16(c.S0 + 46u, (ushort)c.V1);
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S6);
			c.RA = 2149052720u;
			rsin(c, m);
			// Byte value = ((rsin + 4096) >> 6) times the signed +144, then divided by 256, with
			// 255 added first when negative. It is written to the triples at +4 and +16, and the
			// triples at +28 and +40 use entry (k + 1) mod 15. With rsin 0 and +144 = 256, the
			// bytes are 64 * 256 / 256 = 64.
			c.V0 = c.V0 + 4096u;
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 144u);
			c.V0 = (uint)((int)c.V0 >> 6);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 < 0) {
				c.V0 = c.V0 + 255u;
			}
			c.V0 = c.V0 >> 8;
			ram.WriteU8(c.S0 + 18u, (byte)c.V0);
			ram.WriteU8(c.S0 + 17u, (byte)c.V0);
			ram.WriteU8(c.S0 + 16u, (byte)c.V0);
			ram.WriteU8(c.S0 + 6u, (byte)c.V0);
			ram.WriteU8(c.S0 + 5u, (byte)c.V0);
			ram.WriteU8(c.S0 + 4u, (byte)c.V0);
			c.A0 = (uint)(int)(short)ram.ReadU16(c.S5);
			c.RA = 2149052792u;
			rsin(c, m);
			c.V0 = c.V0 + 4096u;
			c.V1 = (uint)(int)(short)ram.ReadU16(c.S1 + 144u);
			c.V0 = (uint)((int)c.V0 >> 6);
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.V0 = c.LO;
			if ((int)c.V0 >= 0) {
				c.S2 = c.S4;
			} else {
				c.S2 = c.S4;
				c.V0 = c.V0 + 255u;
			}
			c.V0 = c.V0 >> 8;
			ram.WriteU8(c.S0 + 42u, (byte)c.V0);
			ram.WriteU8(c.S0 + 41u, (byte)c.V0);
			ram.WriteU8(c.S0 + 40u, (byte)c.V0);
			ram.WriteU8(c.S0 + 30u, (byte)c.V0);
			ram.WriteU8(c.S0 + 29u, (byte)c.V0);
			ram.WriteU8(c.S0 + 28u, (byte)c.V0);
			// Advances angle-table word k by the signed +138, which is 128 or 32. The table is at
			// a fixed address rather than in the record, so the change carries over to later
			// calls.
			c.V0 = (uint)(int)(short)ram.ReadU16(c.S1 + 138u);
			c.V1 = ram.ReadU32(c.S6 + 0u);
			c.V0 = c.V0 + c.V1;
			ram.WriteU32(c.S6 + 0u, c.V0);
			// S2 already holds k + 1, and S0 has moved to the next link. The loop stops after the
			// 15th strip.
			c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
			c.S0 = ram.ReadU32(c.S0 + 0u);
			if (c.V0 == 0u) {
				break;
			}
			c.V0 = c.S2 << 2;
		}
		c.V0 = c.S2 << 2;
		// Single exit for both the clearing path and the common update. It restores RA, FP and S0
		// to S7 from the offsets saved at entry and gives back the 80 bytes.
		block_167:
		c.RA = ram.ReadU32(c.SP + 76u);
		c.FP = ram.ReadU32(c.SP + 72u);
		c.S7 = ram.ReadU32(c.SP + 68u);
		c.S6 = ram.ReadU32(c.SP + 64u);
		c.S5 = ram.ReadU32(c.SP + 60u);
		c.S4 = ram.ReadU32(c.SP + 56u);
		c.S3 = ram.ReadU32(c.SP + 52u);
		c.S2 = ram.ReadU32(c.SP + 48u);
		c.S1 = ram.ReadU32(c.SP + 44u);
		c.S0 = ram.ReadU32(c.SP + 40u);
		c.SP = c.SP + 80u;
	}

	/// <summary>
	/// Runs one update of the record in A0, kept in S4, stepped by the halfword at +44. Step 0
	/// obtains an entry index for +100, places the record near the record whose pointer is at +140,
	/// and draws its counters from rand. Steps 1 and 2 grow the sizes at +26 and +28, and step 3
	/// fades the entry's bytes and then clears the record. A shared tail counts +128 down and
	/// re-aims +8 and +12 every fourth count. It also turns the entry's four corners by +150.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_ptr_80170024_w1_025(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 48u;
		ram.WriteU32(c.SP + 32u, c.S4);
		c.S4 = c.A0;
		ram.WriteU32(c.SP + 44u, c.RA);
		ram.WriteU32(c.SP + 40u, c.S6);
		ram.WriteU32(c.SP + 36u, c.S5);
		ram.WriteU32(c.SP + 28u, c.S3);
		ram.WriteU32(c.SP + 24u, c.S2);
		ram.WriteU32(c.SP + 20u, c.S1);
		ram.WriteU32(c.SP + 16u, c.S0);
		// The step is chosen by comparisons: 0 goes to the setup block, 1 to the growth code that
		// follows, 2 to the slower growth block, 3 to the fade block, and 4 and up straight to the
		// shared tail.
		c.V1 = ram.ReadU16(c.S4 + 44u);
		c.V0 = 1u;
		if (c.V1 == c.V0) {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0u) {
				if (c.V1 == 0u) {
					c.A0 = 4u;
					goto block_3;
				}
				c.A0 = 4u;
				goto block_7;
			}
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				c.V0 = 3u;
				goto block_6;
			}
			c.V0 = 3u;
			if (c.V1 != c.V0) {
				goto block_7;
			}
			goto block_10;

			block_3:
			c.V0 = 2147745792u;
			// Makes the same index request as the shield routine but with A1 = 1. The result,
			// sign-extended from 16 bits, is stored at +100, and -1 clears the record immediately.
			c.V0 = ram.ReadU32(c.V0 - 14408u);
			c.A1 = 1u;
			c.RA = 2149053068u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = uint.MaxValue;
			if (c.V0 == c.V1) {
				ram.WriteU32(c.S4 + 100u, c.V0);
				goto block_34;
			}
			ram.WriteU32(c.S4 + 100u, c.V0);
			c.A0 = 2149056512u;
			c.A0 = c.A0 - 12224u;
			c.RA = 2149053104u;
			Dispatcher.Call(c, m, 2149047416u);
			c.V0 = 2149056512u;
			c.V0 = ram.ReadU32(c.V0 - 9504u);
			// A shared word of 0 gives +136 = 274 and byte +125 = 0. A nonzero shared word gives
			// 298 and 128 and also adds 2 to +84.
			if (c.V0 == 0u) {
				c.V0 = 298u;
			} else {
				c.V0 = 298u;
				ram.WriteU16(c.S4 + 136u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.S4 + 84u);
				c.V1 = 128u;
				ram.WriteU8(c.S4 + 125u, (byte)c.V1);
				c.V0 = c.V0 + 2u;
				ram.WriteU16(c.S4 + 84u, (ushort)c.V0);
				goto block_13;
			}
			c.V0 = 274u;
			ram.WriteU16(c.S4 + 136u, (ushort)c.V0);
			ram.WriteU8(c.S4 + 125u, (byte)0u);
			block_13:
			c.RA = 2149053172u;
			// x at +2 becomes the +140 record's x plus (rand mod 160) minus 80. The high product
			// with 1717986919 shifted right by 6 is rand / 160, and 160 times that is subtracted.
			// For a rand result of 1000 this gives 1000 - 960 = 40, so x is the parent x minus 40.
			rand(c, m);
			c.V1 = 1717960704u;
			c.V1 = c.V1 | 26215u;
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A0 = (uint)((int)c.V0 >> 31);
			c.V1 = c.HI;
			c.V1 = (uint)((int)c.V1 >> 6);
			c.V1 = c.V1 - c.A0;
			c.A0 = c.V1 << 2;
			c.A0 = c.A0 + c.V1;
			c.V1 = ram.ReadU32(c.S4 + 140u);
			c.A0 = c.A0 << 5;
			c.V1 = ram.ReadU16(c.V1 + 2u);
			c.V0 = c.V0 - c.A0;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 - 80u;
			ram.WriteU16(c.S4 + 2u, (ushort)c.V1);
			c.RA = 2149053240u;
			rand(c, m);
			// y at +6 uses 715827883 (715784192 | 43691). The high product shifted right by 5 is
			// rand / 192, and (rand - 192 * that) minus 64 is added, giving an offset from -64 to
			// 127 for a nonnegative rand. +52 also gets 75497472 ORed in.
			c.V1 = 715784192u;
			c.V1 = c.V1 | 43691u;
			{
				long mr = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)mr;
				c.HI = (uint)(mr >> 32);
			}
			c.A2 = 75497472u;
			c.A0 = ram.ReadU32(c.S4 + 140u);
			c.V1 = ram.ReadU32(c.S4 + 52u);
			c.A1 = ram.ReadU16(c.A0 + 6u);
			c.V1 = c.V1 | c.A2;
			ram.WriteU32(c.S4 + 52u, c.V1);
			c.V1 = (uint)((int)c.V0 >> 31);
			c.A0 = c.HI;
			c.A0 = (uint)((int)c.A0 >> 5);
			c.A0 = c.A0 - c.V1;
			c.V1 = c.A0 << 1;
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 << 6;
			c.V0 = c.V0 - c.V1;
			c.A1 = c.A1 + c.V0;
			c.V1 = ram.ReadU32(c.S4 + 100u);
			c.A1 = c.A1 - 64u;
			ram.WriteU16(c.S4 + 6u, (ushort)c.A1);
			c.A0 = 2147942400u;
			c.A0 = ram.ReadU16(c.A0 + 13292u);
			c.A1 = ram.ReadU16(c.S4 + 136u);
			ram.WriteU16(c.S4 + 28u, (ushort)0u);
			ram.WriteU16(c.S4 + 26u, (ushort)0u);
			ram.WriteU16(c.S4 + 30u, (ushort)0u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			// Sets up the entry at index +100. +14 gets +136 and +26 gets 25. Byte pairs (+12,
			// +36) = 0 and (+24, +48) = 95. (+13, +25) gets +125 plus 40 and (+37, +49) gets +125
			// plus 127, and all twelve triple bytes become 128.
			c.S3 = c.V0 + c.V1;
			c.V0 = 25u;
			ram.WriteU16(c.S4 + 20u, (ushort)c.A0);
			ram.WriteU16(c.S3 + 26u, (ushort)c.V0);
			c.V0 = 95u;
			ram.WriteU16(c.S3 + 14u, (ushort)c.A1);
			ram.WriteU8(c.S3 + 36u, (byte)0u);
			ram.WriteU8(c.S3 + 12u, (byte)0u);
			ram.WriteU8(c.S3 + 48u, (byte)c.V0);
			ram.WriteU8(c.S3 + 24u, (byte)c.V0);
			c.V0 = ram.ReadU8(c.S4 + 125u);
			c.V0 = c.V0 + 40u;
			ram.WriteU8(c.S3 + 25u, (byte)c.V0);
			ram.WriteU8(c.S3 + 13u, (byte)c.V0);
			c.V1 = ram.ReadU8(c.S4 + 125u);
			c.V0 = 128u;
			ram.WriteU8(c.S3 + 42u, (byte)c.V0);
			ram.WriteU8(c.S3 + 41u, (byte)c.V0);
			ram.WriteU8(c.S3 + 40u, (byte)c.V0);
			ram.WriteU8(c.S3 + 30u, (byte)c.V0);
			ram.WriteU8(c.S3 + 29u, (byte)c.V0);
			ram.WriteU8(c.S3 + 28u, (byte)c.V0);
			ram.WriteU8(c.S3 + 18u, (byte)c.V0);
			ram.WriteU8(c.S3 + 17u, (byte)c.V0);
			ram.WriteU8(c.S3 + 16u, (byte)c.V0);
			c.V1 = c.V1 + 127u;
			ram.WriteU8(c.S3 + 49u, (byte)c.V1);
			ram.WriteU8(c.S3 + 37u, (byte)c.V1);
			ram.WriteU8(c.S3 + 6u, (byte)c.V0);
			ram.WriteU8(c.S3 + 5u, (byte)c.V0);
			ram.WriteU8(c.S3 + 4u, (byte)c.V0);
			c.RA = 2149053508u;
			// +38 of the entry is 438 when the low two bits of rand are 0, one value in four, and
			// 444 otherwise. +50 becomes 53.
			rand(c, m);
			c.V0 = c.V0 & 3u;
			if (c.V0 != 0u) {
				c.V0 = 444u;
			} else {
				c.V0 = 444u;
				c.V0 = 438u;
			}
			ram.WriteU16(c.S3 + 38u, (ushort)c.V0);
			c.V0 = 53u;
			ram.WriteU16(c.S3 + 50u, (ushort)c.V0);
			c.RA = 2149053540u;
			// +128 gets a value from 8 to 15 from the low three bits of rand.
			rand(c, m);
			c.V0 = c.V0 & 7u;
			c.V0 = c.V0 + 8u;
			ram.WriteU16(c.S4 + 128u, (ushort)c.V0);
			c.RA = 2149053556u;
			// The amount added to +30 each call comes from rand mod 16, a signed remainder
			// computed with a quotient rounded toward zero. Remainders 0 to 7 give -8 to -1, and 8
			// to 15 give 1 to 8, because the second value (remainder minus 7) is stored only when
			// remainder minus 8 is not negative. The result is never 0.
			rand(c, m);
			c.V1 = c.V0;
			if ((int)c.V1 >= 0) {
				c.V0 = (uint)((int)c.V0 >> 4);
			} else {
				c.V0 = (uint)((int)c.V0 >> 4);
				c.V0 = c.V1 + 15u;
				c.V0 = (uint)((int)c.V0 >> 4);
			}
			c.V0 = c.V0 << 4;
			c.V1 = c.V1 - c.V0;
			c.V0 = c.V1 - 8u;
			ram.WriteU16(c.S4 + 150u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if ((int)c.V0 < 0) {
				c.V0 = c.V1 - 7u;
			} else {
				c.V0 = c.V1 - 7u;
				ram.WriteU16(c.S4 + 150u, (ushort)c.V0);
			}
			// +152 starts at a full rand value, and the tail adds 64 to it each call.
			c.RA = 2149053616u;
			rand(c, m);
			c.V1 = ram.ReadU16(c.S4 + 44u);
			ram.WriteU16(c.S4 + 152u, (ushort)c.V0);
			goto block_17;
		}
		// Step 1 grows +26 and +28 by 8 per call until the counter at +128 is 0. It then reloads
		// the counter with 96 + (rand & 63), which is 96 to 159, and advances the step.
		c.V0 = ram.ReadU16(c.S4 + 26u);
		c.V0 = c.V0 + 8u;
		ram.WriteU16(c.S4 + 26u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S4 + 28u);
		c.V1 = (uint)(int)(short)ram.ReadU16(c.S4 + 128u);
		c.V0 = c.V0 + 8u;
		if (c.V1 != 0u) {
			ram.WriteU16(c.S4 + 28u, (ushort)c.V0);
			goto block_7;
		}
		ram.WriteU16(c.S4 + 28u, (ushort)c.V0);
		c.RA = 2149053672u;
		rand(c, m);
		c.V0 = c.V0 & 63u;
		c.V1 = ram.ReadU16(c.S4 + 44u);
		c.V0 = c.V0 + 96u;
		ram.WriteU16(c.S4 + 128u, (ushort)c.V0);
		// Advances the step from V1, which each path here loaded with the current step, then falls
		// into the shared tail.
		block_17:
		c.V1 = c.V1 + 1u;
		ram.WriteU16(c.S4 + 44u, (ushort)c.V1);
		goto block_7;

		// Step 2 grows both sizes by 2 per call and advances once +128 is 0.
		block_6:
		c.V0 = ram.ReadU16(c.S4 + 26u);
		c.V0 = c.V0 + 2u;
		ram.WriteU16(c.S4 + 26u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S4 + 28u);
		c.V1 = (uint)(int)(short)ram.ReadU16(c.S4 + 128u);
		c.V0 = c.V0 + 2u;
		if (c.V1 != 0u) {
			ram.WriteU16(c.S4 + 28u, (ushort)c.V0);
			goto block_7;
		}
		ram.WriteU16(c.S4 + 28u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S4 + 44u);
		c.V0 = c.V0 + 1u;
		ram.WriteU16(c.S4 + 44u, (ushort)c.V0);
		goto block_7;

		// Step 3: the entry's byte at +42 drops by 6 while it is 6 or more, and once it is below 7
		// the record is cleared. From 128 the values run 122, 116 and so on down to 8, and the
		// 21st call reaches 2 and clears the record.
		block_10:
		c.V1 = ram.ReadU32(c.S4 + 100u);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S3 = c.V0 + c.V1;
		c.V0 = ram.ReadU8(c.S3 + 42u);
		c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = ram.ReadU8(c.S3 + 42u);
			c.V0 = c.V0 + 250u;
			ram.WriteU8(c.S3 + 42u, (byte)c.V0);
		}
		c.V0 = ram.ReadU8(c.S3 + 42u);
		c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
		if (c.V0 == 0u) {
			goto block_35;
		}
		block_34:
		c.A0 = c.S4;
		c.RA = 2149053860u;
		DestroyEntity_w1_025(c, m);
		goto block_43;
		block_35:
		c.V0 = ram.ReadU8(c.S3 + 42u);
		ram.WriteU8(c.S3 + 41u, (byte)c.V0);
		ram.WriteU8(c.S3 + 40u, (byte)c.V0);
		ram.WriteU8(c.S3 + 30u, (byte)c.V0);
		ram.WriteU8(c.S3 + 29u, (byte)c.V0);
		ram.WriteU8(c.S3 + 28u, (byte)c.V0);
		ram.WriteU8(c.S3 + 18u, (byte)c.V0);
		ram.WriteU8(c.S3 + 17u, (byte)c.V0);
		ram.WriteU8(c.S3 + 16u, (byte)c.V0);
		ram.WriteU8(c.S3 + 6u, (byte)c.V0);
		ram.WriteU8(c.S3 + 5u, (byte)c.V0);
		ram.WriteU8(c.S3 + 4u, (byte)c.V0);
		// Shared tail: +128 is decremented and +152 advanced by 64 on each call. On every fourth
		// count (+128 & 3 == 0), if the +140 record's halfword at +38 is 0, the speeds at +8 and
		// +12 are zeroed and the step is forced to 3. Otherwise the speeds are re-aimed.
		block_7:
		c.V0 = ram.ReadU16(c.S4 + 128u);
		c.V1 = ram.ReadU16(c.S4 + 152u);
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S4 + 128u, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S4 + 128u);
		c.V1 = c.V1 + 64u;
		c.V0 = c.V0 & 3u;
		if (c.V0 != 0u) {
			ram.WriteU16(c.S4 + 152u, (ushort)c.V1);
		} else {
			ram.WriteU16(c.S4 + 152u, (ushort)c.V1);
			c.A1 = ram.ReadU32(c.S4 + 140u);
			c.V0 = ram.ReadU16(c.A1 + 38u);
			if (c.V0 == 0u) {
				c.S1 = c.V1 << 16;
				c.V0 = 3u;
				ram.WriteU32(c.S4 + 12u, 0u);
				ram.WriteU32(c.S4 + 8u, 0u);
				ram.WriteU16(c.S4 + 44u, (ushort)c.V0);
			} else {
				c.S1 = c.V1 << 16;
				c.S1 = (uint)((int)c.S1 >> 16);
				c.A0 = c.S1;
				// The target point is y = parent +6 - 32 - ((rsin(+152) << 2) >> 8) and x = parent
				// +2 + (((rcos(+152) >> 4) * 48) >> 8). ratan2 gets A0 = own y minus target y and
				// A1 = target x minus own x. The angle it returns gives +8 = rcos << 3 and +12 =
				// -(rsin << 3).
				c.S0 = ram.ReadU16(c.A1 + 6u);
				c.S5 = ram.ReadU16(c.A1 + 2u);
				c.S0 = c.S0 - 32u;
				c.RA = 2149054004u;
				rsin(c, m);
				c.A0 = c.S1;
				c.V0 = c.V0 << 2;
				c.V0 = (uint)((int)c.V0 >> 8);
				c.S0 = c.S0 - c.V0;
				c.RA = 2149054024u;
				rcos(c, m);
				c.S0 = c.S0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.V0 = (uint)((int)c.V0 >> 4);
				c.A1 = c.V0 << 1;
				c.A1 = c.A1 + c.V0;
				c.A1 = c.A1 << 4;
				c.A1 = (uint)((int)c.A1 >> 8);
				c.A1 = c.S5 + c.A1;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.A0 = (uint)(int)(short)ram.ReadU16(c.S4 + 6u);
				c.V0 = (uint)(int)(short)ram.ReadU16(c.S4 + 2u);
				c.A0 = c.A0 - c.S0;
				c.A1 = c.A1 - c.V0;
				c.RA = 2149054084u;
				ratan2(c, m);
				c.S0 = c.V0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 2149054100u;
				rcos(c, m);
				c.A0 = c.S0;
				c.V0 = c.V0 << 3;
				ram.WriteU32(c.S4 + 8u, c.V0);
				c.RA = 2149054116u;
				rsin(c, m);
				c.V0 = 0u - c.V0;
				c.V0 = c.V0 << 3;
				ram.WriteU32(c.S4 + 12u, c.V0);
			}
		}
		// Motion and radii: +8 is added to +0 and +12 to +4. The corner radii are +26 * 67 / 256
		// and +28 * 67 / 256, each rounded toward zero; 67 comes from (((v << 4) + v) << 2) minus
		// v. With +26 = 64, the radius is 4288 / 256 = 16.
		c.A0 = (uint)(int)(short)ram.ReadU16(c.S4 + 26u);
		c.V1 = ram.ReadU32(c.S4 + 0u);
		c.A1 = ram.ReadU32(c.S4 + 8u);
		c.V0 = c.A0 << 4;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.S2 = c.V0 - c.A0;
		c.V1 = c.V1 + c.A1;
		ram.WriteU32(c.S4 + 0u, c.V1);
		c.S5 = ram.ReadU16(c.S4 + 2u);
		c.V0 = ram.ReadU32(c.S4 + 4u);
		c.V1 = ram.ReadU32(c.S4 + 12u);
		c.A1 = ram.ReadU16(c.S4 + 30u);
		c.A0 = ram.ReadU16(c.S4 + 150u);
		c.V0 = c.V0 + c.V1;
		ram.WriteU32(c.S4 + 4u, c.V0);
		c.S6 = ram.ReadU16(c.S4 + 6u);
		// +30 advances by +150 each call. The four corners sit at angles of +30 plus 1593, 455,
		// 2503 and 3641.
		c.A1 = c.A1 + c.A0;
		if ((int)c.S2 >= 0) {
			ram.WriteU16(c.S4 + 30u, (ushort)c.A1);
		} else {
			ram.WriteU16(c.S4 + 30u, (ushort)c.A1);
			c.S2 = c.S2 + 255u;
		}
		c.V1 = (uint)(int)(short)ram.ReadU16(c.S4 + 28u);
		c.V0 = c.V1 << 4;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.S1 = c.V0 - c.V1;
		if ((int)c.S1 >= 0) {
			c.S2 = (uint)((int)c.S2 >> 8);
		} else {
			c.S2 = (uint)((int)c.S2 >> 8);
			c.S1 = c.S1 + 255u;
		}
		// Each corner gets x = +2 + (((rcos(a) >> 4) * radius from +26) >> 8) and y = +6 -
		// (((rsin(a) >> 4) * radius from +28) >> 8). For the angles in the order listed, these go
		// to the entry at +8/+10, +20/+22, +32/+34 and +44/+46.
		c.S0 = c.A1 + 1593u;
		c.S0 = c.S0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		c.A0 = c.S0;
		c.V1 = ram.ReadU32(c.S4 + 100u);
		c.S1 = (uint)((int)c.S1 >> 8);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S3 = c.V0 + c.V1;
		c.RA = 2149054328u;
		rcos(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		c.S2 = c.S2 << 16;
		c.S2 = (uint)((int)c.S2 >> 16);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S2;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.A0 = c.S0;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S5 + c.V0;
		ram.WriteU16(c.S3 + 8u, (ushort)c.V0);
		c.RA = 2149054368u;
		rsin(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		c.S1 = c.S1 << 16;
		c.S1 = (uint)((int)c.S1 >> 16);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S1;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S6 - c.V0;
		ram.WriteU16(c.S3 + 10u, (ushort)c.V0);
		c.S0 = ram.ReadU16(c.S4 + 30u);
		c.S0 = c.S0 + 455u;
		c.S0 = c.S0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		c.A0 = c.S0;
		c.RA = 2149054428u;
		rcos(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S2;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.A0 = c.S0;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S5 + c.V0;
		ram.WriteU16(c.S3 + 20u, (ushort)c.V0);
		c.RA = 2149054460u;
		rsin(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S1;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S6 - c.V0;
		ram.WriteU16(c.S3 + 22u, (ushort)c.V0);
		c.S0 = ram.ReadU16(c.S4 + 30u);
		c.S0 = c.S0 + 2503u;
		c.S0 = c.S0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		c.A0 = c.S0;
		c.RA = 2149054512u;
		rcos(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S2;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.A0 = c.S0;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S5 + c.V0;
		ram.WriteU16(c.S3 + 32u, (ushort)c.V0);
		c.RA = 2149054544u;
		rsin(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S1;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S6 - c.V0;
		ram.WriteU16(c.S3 + 34u, (ushort)c.V0);
		c.S0 = ram.ReadU16(c.S4 + 30u);
		c.S0 = c.S0 + 3641u;
		c.S0 = c.S0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		c.A0 = c.S0;
		c.RA = 2149054596u;
		rcos(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S2;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.A0 = c.S0;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S5 + c.V0;
		ram.WriteU16(c.S3 + 44u, (ushort)c.V0);
		c.RA = 2149054628u;
		rsin(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		{
			long mr = (long)(int)c.V0 * (long)(int)c.S1;
			c.LO = (uint)mr;
			c.HI = (uint)(mr >> 32);
		}
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		c.V0 = c.S6 - c.V0;
		ram.WriteU16(c.S3 + 46u, (ushort)c.V0);
		// Exit for both the clearing path and the tail. It restores RA and S0 to S6 and gives back
		// the 48 bytes.
		block_43:
		c.RA = ram.ReadU32(c.SP + 44u);
		c.S6 = ram.ReadU32(c.SP + 40u);
		c.S5 = ram.ReadU32(c.SP + 36u);
		c.S4 = ram.ReadU32(c.SP + 32u);
		c.S3 = ram.ReadU32(c.SP + 28u);
		c.S2 = ram.ReadU32(c.SP + 24u);
		c.S1 = ram.ReadU32(c.SP + 20u);
		c.S0 = ram.ReadU32(c.SP + 16u);
		c.SP = c.SP + 48u;
	}

	/// <summary>
	/// This and the five routines after it return at once, without touching c or m.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_ptr_80170028_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WeaponUnused2C_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WeaponUnused30_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WeaponUnused34_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WeaponUnused38_w1_025(CpuContext c, IMemory m) {
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WeaponUnused3C_w1_025(CpuContext c, IMemory m) {
		return;
	}
}
