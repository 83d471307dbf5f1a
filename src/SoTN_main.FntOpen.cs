/*
 * Lays out and draws fixed-width text streams. FntOpen claims one of up to four 44-byte stream
 * records, plus a run of slots from a shared 1024-slot pool; each slot is a 16-byte sprite and one
 * text byte. FntFlush turns a stream's text into sprites, adds them to the list headed at the
 * record's +16 field and passes that head to DrawOTag. The stream count, the pool counter and all
 * records live at fixed addresses near 0x80030000, so each stream takes the slots after those of
 * earlier streams. Opening the first stream resets the pool counter. func_80011508 re-enters
 * FntOpen's tail and needs FntOpen's frame and registers already live.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
	public static partial class SoTN_main
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FntOpen(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;

			// Number of streams opened so far; it is both the guard below and the id the new
			// stream receives.
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32(c.V1 - 18416u);
			// 64-byte frame with callee-saved registers at +32..+60. The fifth and sixth arguments
			// come from the caller's area at +80 and +84, just above this frame.
			c.SP = c.SP - 64u;
			mem.WriteU32(c.SP + 40u, c.S2);
			c.S2 = mem.ReadU32(c.SP + 84u);
			mem.WriteU32(c.SP + 32u, c.S0);
			c.S0 = mem.ReadU32(c.SP + 80u);
			mem.WriteU32(c.SP + 44u, c.S3);
			c.S3 = c.A0;
			mem.WriteU32(c.SP + 48u, c.S4);
			c.S4 = c.A1;
			mem.WriteU32(c.SP + 52u, c.S5);
			c.S5 = c.A2;
			mem.WriteU32(c.SP + 56u, c.S6);
			c.S6 = c.A3;
			mem.WriteU32(c.SP + 60u, c.RA);
			// Only four streams fit: with the count at 4 or more the call returns -1 in V0 and
			// changes nothing.
			c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
			mem.WriteU32(c.SP + 36u, c.S1);
			if (c.V0 == 0u)
			{
				c.V0 = uint.MaxValue;
			}
			else
			{
				// Opening the first stream rewinds the shared slot counter, so a new set of
				// streams starts again at slot 0.
				if (c.V1 == 0u)
				{
					c.At = 0x80030000u;
					mem.WriteU32(c.At - 15848u, 0u);
				}
				c.A0 = 0x80030000u;
				c.A0 = mem.ReadU32(c.A0 - 15848u);
				// Clamp the requested slot count to the pool's 1024 slots: with 1000 used and 100
				// asked, S2 becomes 1024 - 1000 = 24.
				c.V0 = c.S2 + c.A0;
				c.V0 = ((int)c.V0 < 1025) ? 1u : 0u;
				c.A1 = 0u;
				if (c.V0 == 0u)
				{
					c.V0 = 1024u;
					c.S2 = c.V0 - c.A0;
				}
				// Shift-add form of id * 44, the record stride: ((id*2 + id)*4 - id)*4, so id 2
				// gives (6*4 - 2)*4 = 88. The same sequence recurs wherever the record is located.
				c.A0 = c.V1 << 1;
				c.A0 = c.A0 + c.V1;
				c.A0 = c.A0 << 2;
				c.A0 = c.A0 - c.V1;
				c.A0 = c.A0 << 2;
				// Records start at 0x80030000 - 18592 and S1 holds that base + 16. A0 is therefore
				// the record's +16 field, which FntFlush later uses as the list head.
				c.S1 = 0x80030000u;
				c.S1 = c.S1 - 18576u;
				c.A0 = c.A0 + c.S1;
				c.A3 = 0x80030000u;
				// SetDrawMode gets the halfword at 0x80030000 + 32280 as its fourth argument and a
				// zero fifth argument on the stack at SP+16.
				c.A3 = mem.ReadU16(c.A3 + 32280u);
				c.A2 = 0u;
				mem.WriteU32(c.SP + 16u, 0u);
				c.RA = 0x800114ECu;
				SetDrawMode(c, m);
				// The fifth argument chooses whether SetTile runs on the record base and its bytes
				// +4..+6 are zeroed; S0 becomes the record table base on both paths.
				if (c.S0 == 0u)
				{
					c.S0 = c.S1 - 16u;
				}
				else
				{
					c.S0 = c.S1 - 16u;
					c.V0 = 0x80030000u;
					c.V0 = mem.ReadU32(c.V0 - 18416u);
					c.A0 = c.V0 << 1;
					c.A0 = c.A0 + c.V0;
					c.A0 = c.A0 << 2;
					c.A0 = c.A0 - c.V0;
					c.A0 = c.A0 << 2;
					c.A0 = c.A0 + c.S0;
					c.RA = 0x8001151Cu;
					SetTile(c, m);
					c.V1 = 0x80030000u;
					c.V1 = mem.ReadU32(c.V1 - 18416u);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.S0;
					mem.WriteU8(c.V0 + 4u, (byte)0);
					c.V1 = 0x80030000u;
					c.V1 = mem.ReadU32(c.V1 - 18416u);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.S0;
					mem.WriteU8(c.V0 + 5u, (byte)0);
					c.V1 = 0x80030000u;
					c.V1 = mem.ReadU32(c.V1 - 18416u);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.S0;
					mem.WriteU8(c.V0 + 6u, (byte)0);
				}
				// The stream id is re-read after the calls. The first four arguments go to +8..+14
				// as halfwords, which FntFlush uses as left, top, width and height.
				c.V0 = 0x80030000u;
				c.V0 = mem.ReadU32(c.V0 - 18416u);
				c.A0 = c.S1 - 16u;
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 - c.V0;
				c.V1 = c.V1 << 2;
				c.A0 = c.V1 + c.A0;
				mem.WriteU16(c.A0 + 8u, (ushort)c.S3);
				mem.WriteU16(c.A0 + 10u, (ushort)c.S4);
				mem.WriteU16(c.A0 + 12u, (ushort)c.S5);
				mem.WriteU16(c.A0 + 14u, (ushort)c.S6);
				// Record fields: +28 slot count, +32 first sprite (pool at 0x80030000 + 15896, 16
				// bytes per slot), +36 text buffer (0x80030000 + 14872, one byte per slot), +40
				// cleared. Both pointers are offset by the slots already used; 24 used gives
				// sprite offset 384 and text offset 24.
				c.A0 = 0x80030000u;
				c.A0 = mem.ReadU32(c.A0 - 15848u);
				c.V0 = 0x80030000u;
				c.V0 = c.V0 + 14872u;
				c.At = 0x80030000u;
				c.At = c.At - 18564u;
				c.At = c.At + c.V1;
				mem.WriteU32(c.At, c.S2);
				c.At = 0x80030000u;
				c.At = c.At - 18552u;
				c.At = c.At + c.V1;
				mem.WriteU32(c.At, 0u);
				c.V0 = c.A0 + c.V0;
				c.A0 = c.A0 << 4;
				c.At = 0x80030000u;
				c.At = c.At - 18556u;
				c.At = c.At + c.V1;
				mem.WriteU32(c.At, c.V0);
				c.V0 = 0x80030000u;
				c.V0 = c.V0 + 15896u;
				c.At = 0x80030000u;
				c.At = c.At - 18556u;
				c.At = c.At + c.V1;
				c.A1 = mem.ReadU32(c.At);
				c.A0 = c.A0 + c.V0;
				c.At = 0x80030000u;
				c.At = c.At - 18560u;
				c.At = c.At + c.V1;
				mem.WriteU32(c.At, c.A0);
				// The text starts empty, so a flush before any text is stored draws no glyphs.
				mem.WriteU8(c.A1, (byte)0);
				c.V1 = 0x80030000u;
				c.V1 = mem.ReadU32(c.V1 - 18416u);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 2;
				c.At = 0x80030000u;
				c.At = c.At - 18560u;
				c.At = c.At + c.V0;
				c.S0 = mem.ReadU32(c.At);
				c.S1 = 0u;
				// Each slot's sprite is set up once here, and FntFlush later writes only its
				// position fields. A clamped count of zero or less skips the loop.
				if ((int)c.S2 > 0)
				{
					do
					{
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.A0 = c.S0;
						c.RA = 0x80011680u;
						SetSprt8(c, m);
						c.A0 = c.S0;
						c.A1 = 1u;
						c.RA = 0x8001168Cu;
						SetShadeTex(c, m);
						c.V0 = 0x80030000u;
						// The halfword at 0x80030000 + 32284 is copied into +14 of every sprite.
						c.V0 = mem.ReadU16(c.V0 + 32284u);
						c.S1 = c.S1 + 1u;
						mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
						c.V0 = ((int)c.S1 < (int)c.S2) ? 1u : 0u;
						c.S0 = c.S0 + 16u;
					}
					while (c.V0 != 0u);
				}
				// Commit: the slot counter grows by the clamped count and the stream count by one.
				// V0 keeps the old count, which is the returned stream id.
				c.V1 = 0x80030000u;
				c.V1 = mem.ReadU32(c.V1 - 15848u);
				c.V0 = 0x80030000u;
				c.V0 = mem.ReadU32(c.V0 - 18416u);
				c.V1 = c.S2 + c.V1;
				c.At = 0x80030000u;
				mem.WriteU32(c.At - 15848u, c.V1);
				c.V1 = c.V0 + 1u;
				c.At = 0x80030000u;
				mem.WriteU32(c.At - 18416u, c.V1);
			}
			c.RA = mem.ReadU32(c.SP + 60u);
			c.S6 = mem.ReadU32(c.SP + 56u);
			c.S5 = mem.ReadU32(c.SP + 52u);
			c.S4 = mem.ReadU32(c.SP + 48u);
			c.S3 = mem.ReadU32(c.SP + 44u);
			c.S2 = mem.ReadU32(c.SP + 40u);
			c.S1 = mem.ReadU32(c.SP + 36u);
			c.S0 = mem.ReadU32(c.SP + 32u);
			c.SP = c.SP + 64u;
		}

		/// <summary>
		/// Enters FntOpen's tail at the SetTile step. It expects FntOpen's 64-byte frame, S0 as the
		/// record base, S1 as base + 16, S2..S6 as in FntOpen, V0 as the stream id and A0 already
		/// holding id*3. It then returns the stream id in V0 and pops that frame, so it cannot run
		/// on its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80011508(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			// Finishes id*44 from its third step: with A0 = 6 for id 2, (6*4 - 2)*4 = 88.
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 - c.V0;
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 + c.S0;
			c.RA = 0x8001151Cu;
			SetTile(c, m);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32(c.V1 - 18416u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S0;
			mem.WriteU8(c.V0 + 4u, (byte)0);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32(c.V1 - 18416u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S0;
			mem.WriteU8(c.V0 + 5u, (byte)0);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32(c.V1 - 18416u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S0;
			mem.WriteU8(c.V0 + 6u, (byte)0);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32(c.V0 - 18416u);
			// From here the steps match FntOpen's record fill, sprite loop and counter updates, so
			// a change to one needs the same change in the other.
			c.A0 = c.S1 - 16u;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 << 2;
			c.A0 = c.V1 + c.A0;
			mem.WriteU16(c.A0 + 8u, (ushort)c.S3);
			mem.WriteU16(c.A0 + 10u, (ushort)c.S4);
			mem.WriteU16(c.A0 + 12u, (ushort)c.S5);
			mem.WriteU16(c.A0 + 14u, (ushort)c.S6);
			c.A0 = 0x80030000u;
			c.A0 = mem.ReadU32(c.A0 - 15848u);
			c.V0 = 0x80030000u;
			c.V0 = c.V0 + 14872u;
			c.At = 0x80030000u;
			c.At = c.At - 18564u;
			c.At = c.At + c.V1;
			mem.WriteU32(c.At, c.S2);
			c.At = 0x80030000u;
			c.At = c.At - 18552u;
			c.At = c.At + c.V1;
			mem.WriteU32(c.At, 0u);
			c.V0 = c.A0 + c.V0;
			c.A0 = c.A0 << 4;
			c.At = 0x80030000u;
			c.At = c.At - 18556u;
			c.At = c.At + c.V1;
			mem.WriteU32(c.At, c.V0);
			c.V0 = 0x80030000u;
			c.V0 = c.V0 + 15896u;
			c.At = 0x80030000u;
			c.At = c.At - 18556u;
			c.At = c.At + c.V1;
			c.A1 = mem.ReadU32(c.At);
			c.A0 = c.A0 + c.V0;
			c.At = 0x80030000u;
			c.At = c.At - 18560u;
			c.At = c.At + c.V1;
			mem.WriteU32(c.At, c.A0);
			mem.WriteU8(c.A1, (byte)0);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32(c.V1 - 18416u);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.At = 0x80030000u;
			c.At = c.At - 18560u;
			c.At = c.At + c.V0;
			c.S0 = mem.ReadU32(c.At);
			c.S1 = 0u;
			if ((int)c.S2 > 0)
			{
				do
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A0 = c.S0;
					c.RA = 0x80011680u;
					SetSprt8(c, m);
					c.A0 = c.S0;
					c.A1 = 1u;
					c.RA = 0x8001168Cu;
					SetShadeTex(c, m);
					c.V0 = 0x80030000u;
					c.V0 = mem.ReadU16(c.V0 + 32284u);
					c.S1 = c.S1 + 1u;
					mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
					c.V0 = ((int)c.S1 < (int)c.S2) ? 1u : 0u;
					c.S0 = c.S0 + 16u;
				}
				while (c.V0 != 0u);
			}
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32(c.V1 - 15848u);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32(c.V0 - 18416u);
			c.V1 = c.S2 + c.V1;
			c.At = 0x80030000u;
			mem.WriteU32(c.At - 15848u, c.V1);
			c.V1 = c.V0 + 1u;
			c.At = 0x80030000u;
			mem.WriteU32(c.At - 18416u, c.V1);
			// Pops FntOpen's frame, not a frame of its own.
			c.RA = mem.ReadU32(c.SP + 60u);
			c.S6 = mem.ReadU32(c.SP + 56u);
			c.S5 = mem.ReadU32(c.SP + 52u);
			c.S4 = mem.ReadU32(c.SP + 48u);
			c.S3 = mem.ReadU32(c.SP + 44u);
			c.S2 = mem.ReadU32(c.SP + 40u);
			c.S1 = mem.ReadU32(c.SP + 36u);
			c.S0 = mem.ReadU32(c.SP + 32u);
			c.SP = c.SP + 64u;
		}

		/// <summary>
		/// Draws one stream and returns its list head in V0. A0 selects the stream when it is 0 or
		/// more and below the open count; otherwise the index stored at 0x80030000 - 18412 is used.
		/// That fallback stream is skipped, with V0 = 0, if its text pointer at +36 is zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FntFlush(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.SP = c.SP - 72u;
			mem.WriteU32(c.SP + 68u, c.RA);
			mem.WriteU32(c.SP + 64u, c.FP);
			mem.WriteU32(c.SP + 60u, c.S7);
			mem.WriteU32(c.SP + 56u, c.S6);
			mem.WriteU32(c.SP + 52u, c.S5);
			mem.WriteU32(c.SP + 48u, c.S4);
			mem.WriteU32(c.SP + 44u, c.S3);
			mem.WriteU32(c.SP + 40u, c.S2);
			mem.WriteU32(c.SP + 36u, c.S1);
			mem.WriteU32(c.SP + 32u, c.S0);
			bool givenStream = false;
			if ((int)c.A0 >= 0)
			{
				c.V0 = 0x80030000u;
				c.V0 = mem.ReadU32(c.V0 - 18416u);
				c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
				givenStream = c.V0 != 0u;
				c.V0 = c.A0 << 1;
			}
			bool hasText = true;
			if (!givenStream)
			{
				c.A0 = 0x80030000u;
				c.A0 = mem.ReadU32(c.A0 - 18412u);
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 - c.A0;
				c.V0 = c.V0 << 2;
				c.At = 0x80030000u;
				c.At = c.At - 18556u;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At);
				hasText = c.V0 != 0u;
				c.V0 = c.A0 << 1;
				if (!hasText)
				{
					c.V0 = 0u;
				}
			}
			if (hasText)
			{
				// Finish id*44 from the id*2 left in V0. A3 = record + 16, spilled to SP+16, is
				// the list head used by every call below.
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 - c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80030000u;
				c.V1 = c.V1 - 18592u;
				c.S4 = c.V0 + c.V1;
				c.A3 = c.S4 + 16u;
				mem.WriteU32(c.SP + 16u, c.A3);
				c.A0 = mem.ReadU32(c.SP + 16u);
				// S1 walks the text, S6 and S3 walk the sprites, and FP counts slots left. S0/S5
				// hold the pen position, S7 = x + width is the right edge and SP+24 = y + height
				// is the bottom.
				c.S1 = mem.ReadU32(c.S4 + 36u);
				c.S6 = mem.ReadU32(c.S4 + 32u);
				c.FP = mem.ReadU32(c.S4 + 28u);
				c.S0 = (uint)(short)mem.ReadU16(c.S4 + 8u);
				c.S5 = (uint)(short)mem.ReadU16(c.S4 + 10u);
				c.V0 = (uint)(short)mem.ReadU16(c.S4 + 12u);
				c.V1 = (uint)(short)mem.ReadU16(c.S4 + 14u);
				c.S7 = c.S0 + c.V0;
				c.V1 = c.S5 + c.V1;
				mem.WriteU32(c.SP + 24u, c.V1);
				c.RA = 0x800117DCu;
				TermPrim(c, m);
				// Empty text skips the glyph loop, but the optional tile and DrawOTag below still
				// run.
				c.V0 = mem.ReadU8(c.S1);
				if (c.V0 != 0u)
				{
					// S3 points at sprite +10, so S3-2, S3, S3+2 and S3+3 address the +8 and +10
					// halfwords and the +12 and +13 bytes written per glyph.
					c.S3 = c.S6 + 10u;
					while (true)
					{
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = 32u;
						// Stops once every slot of the stream is used, even mid-text.
						if (c.FP == 0u)
						{
							break;
						}
						c.V1 = mem.ReadU8(c.S1);
						c.S2 = 0u;
						bool checkRight = true;
						// Every character, including space, tab and newline, moves to the next
						// sprite and uses one slot at the loop's bottom; only glyphs are added to
						// the list. A space advances the pen by 8.
						if (c.V1 == c.V0)
						{
							c.S0 = c.S0 + 8u;
						}
						else
						{
							c.V0 = ((int)c.V1 < 33) ? 1u : 0u;
							bool drawGlyph = true;
							if (c.V0 == 0u)
							{
								c.V0 = 9u;
							}
							else
							{
								// Tab advances by 32, and newline forces a line break without the
								// right-edge test. Other codes below 33 fall through and are drawn
								// like printable ones.
								c.V0 = 9u;
								if (c.V1 == c.V0)
								{
									c.V0 = 10u;
									c.S0 = c.S0 + 32u;
									drawGlyph = false;
								}
								else
								{
									c.V0 = 10u;
									if (c.V1 == c.V0)
									{
										c.S2 = 1u;
										drawGlyph = false;
										checkRight = false;
									}
								}
							}
							if (drawGlyph)
							{
								// Lowercase letters take c - 64, so they share uppercase glyphs:
								// 'a' (97) and 'A' (65) both give 33. Every other code takes c -
								// 32.
								c.V0 = mem.ReadU8(c.S1);
								c.V0 = c.V0 - 97u;
								c.V0 = (c.V0 < 26u) ? 1u : 0u;
								if (c.V0 != 0u)
								{
									c.V0 = mem.ReadU8(c.S1);
									c.V1 = c.V0 - 64u;
								}
								else
								{
									c.V0 = mem.ReadU8(c.S1);
									c.V1 = c.V0 - 32u;
								}
								c.V0 = c.V1;
								// Adding 15 before the shift makes negative indexes divide by 16
								// toward zero. Row = index / 16 and column = index - row*16, each
								// times 8, go into +13 and +12. For 'A', 33 gives row 2, column 1,
								// so +12 = 8 and +13 = 16.
								if ((int)c.V1 < 0)
								{
									c.V0 = c.V1 + 15u;
								}
								c.A0 = (uint)((int)c.V0 >> 4);
								c.V0 = c.A0 << 4;
								c.V0 = c.V1 - c.V0;
								c.A2 = c.V0 << 3;
								c.V0 = c.A0 << 3;
								c.A0 = mem.ReadU32(c.SP + 16u);
								c.A1 = c.S6;
								mem.WriteU8(c.S3 + 2u, (byte)c.A2);
								mem.WriteU8(c.S3 + 3u, (byte)c.V0);
								mem.WriteU16(c.S3 - 2u, (ushort)c.S0);
								mem.WriteU16(c.S3, (ushort)c.S5);
								c.RA = 0x800118A0u;
								AddPrim(c, m);
								c.S0 = c.S0 + 8u;
							}
						}
						if (checkRight)
						{
							// Reaching the right edge wraps to the next line after this character.
							c.V0 = ((int)c.S0 < (int)c.S7) ? 1u : 0u;
							if (c.V0 == 0u)
							{
								c.S2 = 1u;
							}
						}
						// Line break: move down 8 and back to the record's left x; stop once the
						// bottom edge is reached.
						if (c.S2 != 0u)
						{
							c.S5 = c.S5 + 8u;
							c.A3 = mem.ReadU32(c.SP + 24u);
							c.S0 = (uint)(short)mem.ReadU16(c.S4 + 8u);
							c.V0 = ((int)c.S5 < (int)c.A3) ? 1u : 0u;
							if (c.V0 == 0u)
							{
								break;
							}
						}
						c.S3 = c.S3 + 16u;
						c.S6 = c.S6 + 16u;
						c.S1 = c.S1 + 1u;
						c.V0 = mem.ReadU8(c.S1);
						// FP counts down once per character, and a NUL ends the text.
						c.FP = c.FP - 1u;
						if (c.V0 == 0u)
						{
							break;
						}
					}
				}
				// A nonzero byte at record +7 adds the record base itself, the part FntOpen
				// prepared through SetTile, after the glyphs.
				c.V0 = mem.ReadU8(c.S4 + 7u);
				if (c.V0 != 0u)
				{
					c.A0 = mem.ReadU32(c.SP + 16u);
					c.A1 = c.S4;
					c.RA = 0x8001190Cu;
					AddPrim(c, m);
				}
				// After DrawOTag, +40 is cleared and a NUL is written at the text start, so the
				// stream's text is empty again; V0 returns the list head.
				c.A0 = mem.ReadU32(c.SP + 16u);
				c.RA = 0x80011918u;
				DrawOTag(c, m);
				c.V1 = mem.ReadU32(c.S4 + 36u);
				c.V0 = mem.ReadU32(c.SP + 16u);
				mem.WriteU32(c.S4 + 40u, 0u);
				mem.WriteU8(c.V1, (byte)0);
			}
			c.RA = mem.ReadU32(c.SP + 68u);
			c.FP = mem.ReadU32(c.SP + 64u);
			c.S7 = mem.ReadU32(c.SP + 60u);
			c.S6 = mem.ReadU32(c.SP + 56u);
			c.S5 = mem.ReadU32(c.SP + 52u);
			c.S4 = mem.ReadU32(c.SP + 48u);
			c.S3 = mem.ReadU32(c.SP + 44u);
			c.S2 = mem.ReadU32(c.SP + 40u);
			c.S1 = mem.ReadU32(c.SP + 36u);
			c.S0 = mem.ReadU32(c.SP + 32u);
			c.SP = c.SP + 72u;
		}
	}
}
