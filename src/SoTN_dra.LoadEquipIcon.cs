/*
 * These methods run against an emulated CPU context `c` and memory `m`. Arguments arrive in A0–A3
 * and in stack words above the caller's SP, results come back in V0, and each method that calls
 * out saves and restores the S registers and RA it uses. LoadEquipIcon uploads an image and a
 * 16-colour palette for one of 32 slots, skipping uploads that per-slot tables show are already
 * loaded; func_800EB6B4 replays every slot from a second pair of tables that LoadEquipIcon fills
 * only while a global word is zero. func_800EB758 scales and rotates four vertex coordinate pairs
 * around a pivot, ResetEntityArray zeroes 256 fixed-size records, func_800EB720 tests 16 table
 * entries for a nonzero halfword, and RenderEntities lets a hook veto rendering. Every loop here
 * calls Interrupts.Poll once per pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{

	/// <summary>
	/// Takes an image index in A0, a palette index in A1 and a slot index in A2. It keeps them in
	/// S2, S3 and S1 across the LoadTPage and LoadClut calls, which is why those registers are
	/// saved in the frame first.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void LoadEquipIcon(CpuContext c, IMemory m)
	{
		var psm      = (PSMemory)m;
		c.SP         = c.SP - 0x38;
		psm.WriteU32(c.SP + 0x28, c.S2);
		c.S2         = c.A0;
		psm.WriteU32(c.SP + 0x24, c.S1);
		c.S1         = c.A2;
		c.V0         = c.S1 << 1;
		psm.WriteU32(c.SP + 0x30, c.RA);
		psm.WriteU32(c.SP + 0x2C, c.S3);
		psm.WriteU32(c.SP + 0x20, c.S0);
		c.At         = 0x80130000;
		c.At         = c.At + c.V0;
		// This table holds the image index last uploaded for each slot, two bytes per slot. A
		// match skips the LoadTPage call entirely.
		c.V0         = psm.ReadU16((uint)(c.At + 0x74F8));
		if (c.V0 == c.S2)
		{
			c.S3         = c.A1;
		}
		else
		{
			c.S3         = c.A1;
			c.T0         = c.S1;
			// Image data is taken 128 bytes per image index from the base built on the next two
			// lines, so index 3 starts 0x180 bytes in.
			c.V1         = c.S2 << 7;
			c.V0         = 0x800C0000;
			c.V0         = c.V0 + 0x5324;
			c.A0         = c.V1 + c.V0;
			c.V0         = c.S1 & 7;
			c.V0         = c.V0 << 2;
			if ((int)c.S1 >= 0)
			{
				c.A3         = c.V0 + 0x280;
			}
			else
			{
				c.A3         = c.V0 + 0x280;
				c.T0         = c.S1 + 7;
			}
			c.A1         = 0;
			c.A2         = 0;
			// Worked example for slot 10: A3 = 0x280 + (10&7)*4 = 0x288, and the fifth argument is
			// 0x180 + (10>>3)*16 = 0x190.
			c.V0         = (uint)((int)c.T0 >> 3);
			c.V0         = c.V0 << 4;
			c.V0         = c.V0 + 0x180;
			// The fifth, sixth and seventh arguments go in stack words at SP+0x10, 0x14 and 0x18.
			// The last two are both 0x10.
			psm.WriteU32(c.SP + 0x10, c.V0);
			c.V0         = 0x10;
			psm.WriteU32(c.SP + 0x14, c.V0);
			psm.WriteU32(c.SP + 0x18, c.V0);
			c.RA         = (uint)0x800EB5C0;
			SoTN_main.LoadTPage(c, m);
		}
		c.V0         = c.S1 << 1;
		c.At         = 0x80130000;
		c.At         = c.At + c.V0;
		// This second per-slot table holds the palette index last uploaded, compared against the
		// palette argument saved in S3.
		c.V0         = psm.ReadU16((uint)(c.At + 0x7538));
		if (c.V0 == c.S3)
		{
			c.A0         = 0;
		}
		else
		{
			c.A0         = 0;
			c.T0         = 0x80070000;
			c.T0         = c.T0 + 0x5CC;
			c.A2         = c.S1 << 4;
			c.A1         = c.S3 << 4;
			c.A3         = 0x800E0000;
			c.A3         = c.A3 - 0x772C;
			c.V1         = c.A2 + c.A0;
			// Copies 16 halfwords from palette entry S3*16 of the source table into slot entry
			// S1*16 of the buffer. For slot 3 and palette 5, source halfwords 80–95 land in buffer
			// halfwords 48–63.
			do
			{
				Interrupts.Poll(c, m);
				c.V0         = c.A1 + c.A0;
				c.A0         = c.A0 + 1;
				c.V1         = c.V1 << 1;
				c.V0         = c.V0 << 1;
				c.V0         = c.V0 + c.A3;
				c.V0         = psm.ReadU16((uint)(c.V0 + 0x0));
				c.V1         = c.V1 + c.T0;
				psm.WriteU16((uint)(c.V1 + 0x0), (ushort)c.V0);
				c.V0         = ((int)c.A0 < 0x10) ? 1u : 0u;
				if (c.V0 == 0)
					break;
				c.V1         = c.A2 + c.A0;
			} while (true);
			c.V1         = c.A2 + c.A0;
			c.S0         = 0x80070000;
			c.S0         = c.S0 + 0x5CC;
			c.A0         = c.S0;
			c.A1         = 0;
			// The buffer is uploaded as two 256-colour halves: the first 0x200 bytes with A2 =
			// 0xFD, the next with A2 = 0xFE. At 16 colours each, slots 0–15 fall in the first half
			// and slots 16–31 in the second.
			c.A2         = 0xFD;
			c.RA         = (uint)0x800EB63C;
			SoTN_main.LoadClut(c, m);
			c.A0         = c.S0 + 0x200;
			c.A1         = 0;
			c.A2         = 0xFE;
			c.RA         = (uint)0x800EB64C;
			SoTN_main.LoadClut(c, m);
		}
		c.V0         = 0x80090000;
		// Only while this global word is zero are the image and palette indices also recorded in
		// the tables that func_800EB6B4 replays from.
		c.V0         = psm.ReadU32((uint)(c.V0 + 0x73EC));
		if (c.V0 != 0)
		{
			c.V0         = c.S1 << 1;
		}
		else
		{
			c.V0         = c.S1 << 1;
			c.At         = 0x80130000;
			c.At         = c.At + c.V0;
			psm.WriteU16((uint)(c.At + 0x7478), (ushort)c.S2);
			c.At         = 0x80130000;
			c.At         = c.At + c.V0;
			psm.WriteU16((uint)(c.At + 0x74B8), (ushort)c.S3);
			c.V0         = c.S1 << 1;
		}
		c.At         = 0x80130000;
		c.At         = c.At + c.V0;
		// The loaded-state tables are updated on every call, whether or not an upload happened, so
		// the next call with the same indices uploads nothing.
		psm.WriteU16((uint)(c.At + 0x74F8), (ushort)c.S2);
		c.At         = 0x80130000;
		c.At         = c.At + c.V0;
		psm.WriteU16((uint)(c.At + 0x7538), (ushort)c.S3);
		c.RA         = psm.ReadU32(c.SP + 0x30);
		c.S3         = psm.ReadU32(c.SP + 0x2C);
		c.S2         = psm.ReadU32(c.SP + 0x28);
		c.S1         = psm.ReadU32(c.SP + 0x24);
		c.S0         = psm.ReadU32(c.SP + 0x20);
		c.SP         = c.SP + 0x38;
		return;
	}

	/// <summary>
	/// Calls LoadEquipIcon for slots 0 to 31, in order. For each slot it passes the image and
	/// palette indices recorded in the two replay tables.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_800EB6B4(CpuContext c, IMemory m)
	{
		var psm      = (PSMemory)m;
		c.SP         = c.SP - 0x20;
		psm.WriteU32(c.SP + 0x10, c.S0);
		c.S0         = 0;
		psm.WriteU32(c.SP + 0x18, c.S2);
		c.S2         = 0x80130000;
		c.S2         = c.S2 + 0x74B8;
		psm.WriteU32(c.SP + 0x14, c.S1);
		c.S1         = 0x80130000;
		c.S1         = c.S1 + 0x7478;
		psm.WriteU32(c.SP + 0x1C, c.RA);
		do
		{
			Interrupts.Poll(c, m);
			// S2 walks the palette table into A1 and S1 walks the image table into A0, two bytes
			// per slot. Both stay in step with the slot count in S0.
			c.A1         = psm.ReadU16((uint)(c.S2 + 0x0));
			c.S2         = c.S2 + 2;
			c.A0         = psm.ReadU16((uint)(c.S1 + 0x0));
			c.S1         = c.S1 + 2;
			c.A2         = c.S0;
			c.S0         = c.S0 + 1;
			c.RA         = (uint)0x800EB6F8;
			LoadEquipIcon(c, m);
			c.V0         = ((int)c.S0 < 0x20) ? 1u : 0u;
		} while (c.V0 != 0);
		c.RA         = psm.ReadU32(c.SP + 0x1C);
		c.S2         = psm.ReadU32(c.SP + 0x18);
		c.S1         = psm.ReadU32(c.SP + 0x14);
		c.S0         = psm.ReadU32(c.SP + 0x10);
		c.SP         = c.SP + 0x20;
		return;
	}

	/// <summary>
	/// Scans 16 entries of 12 bytes each and returns V0 = 1 at the first entry whose halfword at
	/// offset 4 is nonzero, or V0 = 0 if none is.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_800EB720(CpuContext c, IMemory m)
	{
		var psm      = (PSMemory)m;
		c.A0         = 0;
		c.V1         = 0x80070000;
		c.V1         = c.V1 + 0x2FA0;
		do
		{
			Interrupts.Poll(c, m);
			c.V0         = psm.ReadU16((uint)(c.V1 + 0x4));
			if (c.V0 != 0)
			{
				c.V0         = 1;
				return;
			}
			c.V0         = 1;
			c.A0         = c.A0 + 1;
			c.V0         = ((int)c.A0 < 0x10) ? 1u : 0u;
			if (c.V0 == 0)
				break;
			c.V1         = c.V1 + 0xC;
		} while (true);
		c.V1         = c.V1 + 0xC;
		c.V0         = 0;
		return;
	}

	/// <summary>
	/// Transforms four x,y halfword pairs in the structure passed as the fifth argument, at offsets
	/// 0x8/0xA, 0x14/0x16, 0x20/0x22 and 0x2C/0x2E, about a pivot. Bits 1 and 2 of A3 select x and
	/// y scaling and bit 4 selects rotation. The parameters come from the structure at A2, and they
	/// are applied in that order, so rotation works on already scaled coordinates.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_800EB758(CpuContext c, IMemory m)
	{
		var psm      = (PSMemory)m;
		c.SP         = c.SP - 0x38;
		// With a 0x38-byte frame, SP+0x48 and SP+0x4C are the caller's fifth argument (the vertex
		// structure) and the low byte of its sixth.
		c.T0         = psm.ReadU8(c.SP + 0x4C);
		psm.WriteU32(c.SP + 0x24, c.S5);
		c.S5         = psm.ReadU32(c.SP + 0x48);
		psm.WriteU32(c.SP + 0x34, c.RA);
		psm.WriteU32(c.SP + 0x30, c.FP);
		psm.WriteU32(c.SP + 0x2C, c.S7);
		psm.WriteU32(c.SP + 0x28, c.S6);
		psm.WriteU32(c.SP + 0x20, c.S4);
		psm.WriteU32(c.SP + 0x1C, c.S3);
		psm.WriteU32(c.SP + 0x18, c.S2);
		psm.WriteU32(c.SP + 0x14, c.S1);
		// The pivot x is A0 plus the offset at A2+0x20, or A0 minus it when the sixth argument is
		// nonzero. The pivot y, in S7, is always A1 plus the offset at A2+0x22.
		if (c.T0 == 0)
		{
			psm.WriteU32(c.SP + 0x10, c.S0);
			c.V0         = psm.ReadU16((uint)(c.A2 + 0x20));
			c.S6         = c.V0 + c.A0;
		}
		else
		{
			psm.WriteU32(c.SP + 0x10, c.S0);
			c.V0         = psm.ReadU16((uint)(c.A2 + 0x20));
			c.S6         = c.A0 - c.V0;
		}
		c.V0         = psm.ReadU16((uint)(c.A2 + 0x22));
		c.A1         = c.A1 + c.V0;
		// X scaling: each new x is pivot + (dx * scale) >> 8, with dx sign-extended from 16 bits.
		// A scale of 0x100 leaves dx of 10 as 10.
		c.V0         = c.A3 & 1;
		if (c.V0 == 0)
		{
			c.S7         = c.A1;
		}
		else
		{
			c.S7         = c.A1;
			c.V0         = psm.ReadU16((uint)(c.S5 + 0x8));
			c.V1         = (uint)((int)(short)psm.ReadU16((uint)(c.A2 + 0x1A)));
			c.V0         = c.V0 - c.S6;
			c.V0         = c.V0 << 16;
			c.V0         = (uint)((int)c.V0 >> 16);
			{
				long _p = (long)(int)c.V1 * (long)(int)c.V0;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.V1         = psm.ReadU16((uint)(c.S5 + 0x14));
			c.A0         = 0x80000000;
			c.V1         = c.V1 - c.S6;
			c.V1         = c.V1 << 16;
			c.V0         = c.LO;
			// Subtracting 0x80000000 only flips bit 31, which the shift moves to bit 23. The
			// 16-bit store drops it, so the stored value is pivot + (dx*scale >> 8).
			c.V0         = c.V0 - c.A0;
			c.V0         = c.V0 >> 8;
			c.V0         = c.S6 + c.V0;
			psm.WriteU16((uint)(c.S5 + 0x20), (ushort)c.V0);
			// Only the first and second pairs are scaled. Their new x values are also copied into
			// the third and fourth pairs.
			psm.WriteU16((uint)(c.S5 + 0x8), (ushort)c.V0);
			c.V0         = (uint)((int)(short)psm.ReadU16((uint)(c.A2 + 0x1A)));
			c.V1         = (uint)((int)c.V1 >> 16);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.V0         = c.LO;
			c.V0         = c.V0 - c.A0;
			c.V0         = c.V0 >> 8;
			c.V0         = c.S6 + c.V0;
			psm.WriteU16((uint)(c.S5 + 0x2C), (ushort)c.V0);
			psm.WriteU16((uint)(c.S5 + 0x14), (ushort)c.V0);
		}
		// Y scaling works like x scaling with the scale at A2+0x1C. It uses the first and third
		// pairs and copies their results to the second and fourth.
		c.V0         = c.A3 & 2;
		if (c.V0 == 0)
		{
			c.A0         = 0x80000000;
		}
		else
		{
			c.A0         = 0x80000000;
			c.V0         = psm.ReadU16((uint)(c.S5 + 0xA));
			c.V1         = (uint)((int)(short)psm.ReadU16((uint)(c.A2 + 0x1C)));
			c.V0         = c.V0 - c.A1;
			c.V0         = c.V0 << 16;
			c.V0         = (uint)((int)c.V0 >> 16);
			{
				long _p = (long)(int)c.V1 * (long)(int)c.V0;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.V1         = psm.ReadU16((uint)(c.S5 + 0x22));
			c.V1         = c.V1 - c.A1;
			c.V1         = c.V1 << 16;
			c.V0         = c.LO;
			c.V0         = c.V0 - c.A0;
			c.V0         = c.V0 >> 8;
			c.V0         = c.V0 + c.A1;
			psm.WriteU16((uint)(c.S5 + 0x16), (ushort)c.V0);
			psm.WriteU16((uint)(c.S5 + 0xA), (ushort)c.V0);
			c.V0         = (uint)((int)(short)psm.ReadU16((uint)(c.A2 + 0x1C)));
			c.V1         = (uint)((int)c.V1 >> 16);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.V0         = c.LO;
			c.V0         = c.V0 - c.A0;
			c.V0         = c.V0 >> 8;
			c.V0         = c.V0 + c.A1;
			psm.WriteU16((uint)(c.S5 + 0x2E), (ushort)c.V0);
			psm.WriteU16((uint)(c.S5 + 0x22), (ushort)c.V0);
		}
		// Rotation: for each pair, r = SquareRoot12((dx²+dy²)<<12) and angle = ratan2(dy, dx) +
		// FP. The new point is pivot + round(((rcos or rsin)>>4) * r / 2^20).
		c.V0         = c.A3 & 4;
		if (c.V0 != 0)
		{
			if (c.T0 != 0)
			{
				// The angle at A2+0x1E is negated when the sixth argument is nonzero, matching the
				// mirrored pivot x.
				c.V0         = (uint)((int)(short)psm.ReadU16((uint)(c.A2 + 0x1E)));
				c.FP         = 0 - c.V0;
			}
			else
			{
				c.FP         = (uint)((int)(short)psm.ReadU16((uint)(c.A2 + 0x1E)));
			}
			c.S1         = psm.ReadU16((uint)(c.S5 + 0x8));
			c.S1         = c.S1 - c.S6;
			c.S1         = c.S1 << 16;
			c.S1         = (uint)((int)c.S1 >> 16);
			{
				long _p = (long)(int)c.S1 * (long)(int)c.S1;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S0         = psm.ReadU16((uint)(c.S5 + 0xA));
			c.S0         = c.S0 - c.S7;
			c.A0         = c.LO;
			c.S0         = c.S0 << 16;
			c.S0         = (uint)((int)c.S0 >> 16);
			{
				long _p = (long)(int)c.S0 * (long)(int)c.S0;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.V0         = c.LO;
			c.A0         = c.A0 + c.V0;
			// Example, taking 4096 as 1.0 in SquareRoot12, rcos and rsin: dx = 3, dy = 4 and angle
			// 0 give r ≈ 20480 and cos>>4 ≈ 153. Then (153*20480 + 0x80000) >> 20 = 3.
			c.A0         = c.A0 << 12;
			c.RA         = (uint)0x800EB8FC;
			SoTN_main.SquareRoot12(c, m);
			c.S4         = c.V0;
			c.A0         = c.S0;
			c.A1         = c.S1;
			c.RA         = (uint)0x800EB90C;
			SoTN_main.ratan2(c, m);
			c.S0         = c.V0 + c.FP;
			c.A0         = c.S0;
			c.RA         = (uint)0x800EB918;
			SoTN_main.rcos(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.A0         = c.S0;
			// 0x80000 is half of 1<<20, so adding it before the shift right by 20 rounds to
			// nearest. S3 keeps it for all four pairs.
			c.S3         = 0x80000;
			c.S1         = c.LO;
			c.S1         = c.S1 + c.S3;
			c.S1         = (uint)((int)c.S1 >> 20);
			c.RA         = (uint)0x800EB938;
			SoTN_main.rsin(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S2         = psm.ReadU16((uint)(c.S5 + 0x14));
			c.S2         = c.S2 - c.S6;
			c.V0         = c.LO;
			c.S2         = c.S2 << 16;
			c.S2         = (uint)((int)c.S2 >> 16);
			{
				long _p = (long)(int)c.S2 * (long)(int)c.S2;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S0         = psm.ReadU16((uint)(c.S5 + 0x16));
			c.S0         = c.S0 - c.S7;
			c.A0         = c.LO;
			c.S0         = c.S0 << 16;
			c.S0         = (uint)((int)c.S0 >> 16);
			{
				long _p = (long)(int)c.S0 * (long)(int)c.S0;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			// Each pair's new coordinates are written only after the next pair's old ones have
			// been read. Every pair is rotated from its own original position.
			c.S1         = c.S1 + c.S6;
			psm.WriteU16((uint)(c.S5 + 0x8), (ushort)c.S1);
			c.V0         = c.V0 + c.S3;
			c.V0         = (uint)((int)c.V0 >> 20);
			c.V0         = c.V0 + c.S7;
			psm.WriteU16((uint)(c.S5 + 0xA), (ushort)c.V0);
			c.V0         = c.LO;
			c.A0         = c.A0 + c.V0;
			c.A0         = c.A0 << 12;
			c.RA         = (uint)0x800EB9A0;
			SoTN_main.SquareRoot12(c, m);
			c.S4         = c.V0;
			c.A0         = c.S0;
			c.A1         = c.S2;
			c.RA         = (uint)0x800EB9B0;
			SoTN_main.ratan2(c, m);
			c.S0         = c.V0 + c.FP;
			c.A0         = c.S0;
			c.RA         = (uint)0x800EB9BC;
			SoTN_main.rcos(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.A0         = c.S0;
			c.S1         = c.LO;
			c.S1         = c.S1 + c.S3;
			c.S1         = (uint)((int)c.S1 >> 20);
			c.RA         = (uint)0x800EB9D8;
			SoTN_main.rsin(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S2         = psm.ReadU16((uint)(c.S5 + 0x20));
			c.S2         = c.S2 - c.S6;
			c.V0         = c.LO;
			c.S2         = c.S2 << 16;
			c.S2         = (uint)((int)c.S2 >> 16);
			{
				long _p = (long)(int)c.S2 * (long)(int)c.S2;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S0         = psm.ReadU16((uint)(c.S5 + 0x22));
			c.S0         = c.S0 - c.S7;
			c.A0         = c.LO;
			c.S0         = c.S0 << 16;
			c.S0         = (uint)((int)c.S0 >> 16);
			{
				long _p = (long)(int)c.S0 * (long)(int)c.S0;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S1         = c.S1 + c.S6;
			psm.WriteU16((uint)(c.S5 + 0x14), (ushort)c.S1);
			c.V0         = c.V0 + c.S3;
			c.V0         = (uint)((int)c.V0 >> 20);
			c.V0         = c.V0 + c.S7;
			psm.WriteU16((uint)(c.S5 + 0x16), (ushort)c.V0);
			c.V0         = c.LO;
			c.A0         = c.A0 + c.V0;
			c.A0         = c.A0 << 12;
			c.RA         = (uint)0x800EBA40;
			SoTN_main.SquareRoot12(c, m);
			c.S4         = c.V0;
			c.A0         = c.S0;
			c.A1         = c.S2;
			c.RA         = (uint)0x800EBA50;
			SoTN_main.ratan2(c, m);
			c.S0         = c.V0 + c.FP;
			c.A0         = c.S0;
			c.RA         = (uint)0x800EBA5C;
			SoTN_main.rcos(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.A0         = c.S0;
			c.S1         = c.LO;
			c.S1         = c.S1 + c.S3;
			c.S1         = (uint)((int)c.S1 >> 20);
			c.RA         = (uint)0x800EBA78;
			SoTN_main.rsin(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S2         = psm.ReadU16((uint)(c.S5 + 0x2C));
			c.S2         = c.S2 - c.S6;
			c.V0         = c.LO;
			c.S2         = c.S2 << 16;
			c.S2         = (uint)((int)c.S2 >> 16);
			{
				long _p = (long)(int)c.S2 * (long)(int)c.S2;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S0         = psm.ReadU16((uint)(c.S5 + 0x2E));
			c.S0         = c.S0 - c.S7;
			c.A0         = c.LO;
			c.S0         = c.S0 << 16;
			c.S0         = (uint)((int)c.S0 >> 16);
			{
				long _p = (long)(int)c.S0 * (long)(int)c.S0;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S1         = c.S1 + c.S6;
			psm.WriteU16((uint)(c.S5 + 0x20), (ushort)c.S1);
			c.V0         = c.V0 + c.S3;
			c.V0         = (uint)((int)c.V0 >> 20);
			c.V0         = c.V0 + c.S7;
			psm.WriteU16((uint)(c.S5 + 0x22), (ushort)c.V0);
			c.V0         = c.LO;
			c.A0         = c.A0 + c.V0;
			c.A0         = c.A0 << 12;
			c.RA         = (uint)0x800EBAE0;
			SoTN_main.SquareRoot12(c, m);
			c.S4         = c.V0;
			c.A0         = c.S0;
			c.A1         = c.S2;
			c.RA         = (uint)0x800EBAF0;
			SoTN_main.ratan2(c, m);
			c.S0         = c.V0 + c.FP;
			c.A0         = c.S0;
			c.RA         = (uint)0x800EBAFC;
			SoTN_main.rcos(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.A0         = c.S0;
			c.S0         = c.LO;
			c.S0         = c.S0 + c.S3;
			c.S0         = (uint)((int)c.S0 >> 20);
			c.RA         = (uint)0x800EBB18;
			SoTN_main.rsin(c, m);
			c.V0         = (uint)((int)c.V0 >> 4);
			{
				long _p = (long)(int)c.V0 * (long)(int)c.S4;
				c.LO = (uint)_p;
				c.HI = (uint)(_p >> 32);
			};
			c.S0         = c.S0 + c.S6;
			psm.WriteU16((uint)(c.S5 + 0x2C), (ushort)c.S0);
			c.V0         = c.LO;
			c.V0         = c.V0 + c.S3;
			c.V0         = (uint)((int)c.V0 >> 20);
			c.V0         = c.V0 + c.S7;
			psm.WriteU16((uint)(c.S5 + 0x2E), (ushort)c.V0);
		}
		c.RA         = psm.ReadU32(c.SP + 0x34);
		c.FP         = psm.ReadU32(c.SP + 0x30);
		c.S7         = psm.ReadU32(c.SP + 0x2C);
		c.S6         = psm.ReadU32(c.SP + 0x28);
		c.S5         = psm.ReadU32(c.SP + 0x24);
		c.S4         = psm.ReadU32(c.SP + 0x20);
		c.S3         = psm.ReadU32(c.SP + 0x1C);
		c.S2         = psm.ReadU32(c.SP + 0x18);
		c.S1         = psm.ReadU32(c.SP + 0x14);
		c.S0         = psm.ReadU32(c.SP + 0x10);
		c.SP         = c.SP + 0x38;
		return;
	}

	/// <summary>
	/// Writes zero to 256 consecutive records of 0xBC bytes each (48128 bytes), one byte at a time.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ResetEntityArray(CpuContext c, IMemory m)
	{
		var psm      = (PSMemory)m;
		c.A2         = 0x80070000;
		c.A2         = c.A2 + 0x33D8;
		c.A1         = 0xFF;
		do
		{
			Interrupts.Poll(c, m);
			c.A0         = c.A2;
			c.V1         = 0;
			do
			{
				Interrupts.Poll(c, m);
				psm.WriteU8((uint)(c.A0 + 0x0), (byte)0);
				c.V1         = c.V1 + 1;
				c.V0         = (c.V1 < 0xBC) ? 1u : 0u;
				if (c.V0 == 0)
					break;
				c.A0         = c.A0 + 1;
			} while (true);
			c.A0         = c.A0 + 1;
			c.A1         = c.A1 - 1;
			// A1 counts down from 0xFF and the loop ends when it goes negative, giving exactly 256
			// records.
			if ((int)c.A1 < 0)
				break;
			c.A2         = c.A2 + 0xBC;
		} while (true);
		c.A2         = c.A2 + 0xBC;
		return;
	}

	/// <summary>
	/// PreHook.Run is given QualityOfLife.Apply first. When it returns false the method returns
	/// without calling RenderEntities_Impl.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RenderEntities(CpuContext c, IMemory m)
	{
		if (!PreHook.Run(QualityOfLife.Apply, c, m))
			return;

		RenderEntities_Impl(c, m);
	}

}
