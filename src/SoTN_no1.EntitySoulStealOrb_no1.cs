/*
 * Per-frame update routines for three entity kinds, run on a CPU register context and emulated
 * memory. Each routine takes the entity address in A0 and keeps it in S0 or S1. It saves RA and
 * the S registers it uses on the emulated stack, and restores them at a shared exit label. The
 * first two routines branch on the halfword at entity offset 44: 0 runs setup, 1 runs the
 * per-frame step, and any other value just returns. Their setup stores at offset 100 an index that
 * selects a 52-byte record in a block at a fixed address, and the per-frame step writes to or
 * advances that record. The third routine reads a 20-byte table row chosen by offset 48, sets the
 * entity up once while offset 44 is 0, and animates it on every call.
 */
namespace Recompiled
{
	using System.Runtime.CompilerServices;
	using ZalriVel.Runtime;
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Dispatch;
	using ZalriVel.Runtime.Memory;

	public static partial class SoTN_no1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySoulStealOrb_no1(CpuContext c, IMemory m)
		{
			// Reserves 32 bytes of emulated stack; the epilogue at the final label releases them,
			// so every path must end there.
			PSMemory a = (PSMemory)m; c.SP = c.SP - 32u;

			a.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A0;
			a.WriteU32(c.SP + 24u, c.RA);
			a.WriteU32(c.SP + 16u, c.S0);
			// Offset 44 selects the phase: 0 is setup, 1 is the per-frame step, and any other
			// value jumps straight to the exit.
			c.V1 = a.ReadU16(c.S1 + 44u);
			if (c.V1 == 0u)
			{
				c.V0 = 1u;
				goto L_80043401;
			}
			c.V0 = 1u;
			if (c.V1 == c.V0)
			{
				c.V1 = 16u;
				goto L_800435EC;
			}
			c.V1 = 16u;
			goto L_80043698;
			L_80043401:;
			// Calls code at an address read from a fixed memory word, with arguments 4 and 1; the
			// return value becomes the record index.
			c.A0 = 4u;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14408u);
			c.A1 = 1u;
			c.RA = 2149370308u;
			Dispatcher.Call(c, m, c.V0);
			// Sign-extends the low 16 bits of the result. An index of -1 skips setup and destroys
			// the entity.
			c.V0 = c.V0 << 16;
			c.S0 = (uint)((int)c.V0 >> 16);
			c.V0 = 4294967295u;
			if (c.S0 == c.V0)
			{
				goto L_800435D8;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2372u;
			c.RA = 2149370344u;
			InitializeEntity_no1(c, m);
			c.A0 = c.S1;
			c.A1 = 2147942400u;
			c.A1 = c.A1 + 13272u;
			// Computes index times 52 by shift-and-add: 3x, then 12x, then 13x, then 52x. For
			// example, index 3 gives 156.
			c.V0 = c.S0 << 1;
			c.V0 = c.V0 + c.S0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S0;
			c.V0 = c.V0 << 2;
			c.V1 = 8u;
			c.At = 2148007936u;
			c.At = c.At + c.V0;
			// Sets the halfword at offset 50 of the indexed record to 8. The per-frame step writes
			// 0 to the same field.
			a.WriteU16(c.At + 28702u, (ushort)c.V1);
			c.V0 = a.ReadU32(c.S1 + 52u);
			c.V1 = 8388608u;
			a.WriteU32(c.S1 + 100u, c.S0);
			a.WriteU16(c.S1 + 84u, (ushort)0u);
			// Sets bit 23 of the entity word at offset 52 and leaves the other bits as they were.
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S1 + 52u, c.V0);
			c.RA = 2149370420u;
			GetAngleBetweenEntities_no1(c, m);
			c.S0 = c.V0;
			c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
			c.A0 = 2147942400u;
			c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274u);
			// A2 is 1 when the signed halfword at offset 6 is below 113. If the halfword at offset
			// 2 is below the global halfword, A1 keeps A2; otherwise A1 is its inverse.
			c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
			c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
			c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
			if (c.V1 == 0u)
			{
				c.A1 = c.A2 ^ 1u;
				goto L_8004351C;
			}
			c.A1 = c.A2 ^ 1u;
			c.A1 = c.A2;
			L_8004351C:;
			c.V0 = c.A1 & 65535u;
			if (c.V0 != 0u)
			{
				c.RA = 2149370484u;
				Dispatcher.Call(c, m, 2149325296u);
				// Masks the fixed-address call's result to 0..7 and doubles it to index a halfword
				// table. The chosen entry is subtracted from the angle or added to it.
				c.V0 = c.V0 & 7u;
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = a.ReadU16(c.At + 9744u);
				c.V0 = c.S0 - c.V0;
				goto L_8004353C;
			}
			c.RA = 2149370520u;
			Dispatcher.Call(c, m, 2149325296u);
			c.V0 = c.V0 & 7u;
			c.V0 = c.V0 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU16(c.At + 9744u);
			c.V0 = c.V0 + c.S0;
			L_8004353C:;
			// Stores the starting angle at 124, sets the word at 128 to 1024, and zeroes the word
			// at 126 and the halfword at 60.
			a.WriteU16(c.S1 + 124u, (ushort)c.V0);
			c.V0 = 1024u;
			a.WriteU16(c.S1 + 128u, (ushort)c.V0);
			a.WriteU16(c.S1 + 126u, (ushort)0u);
			a.WriteU16(c.S1 + 60u, (ushort)0u);
			goto L_80043698;
			L_800435EC:;
			// Increments the frame counter at 130. When the counter reaches exactly 16, the
			// halfword at 60 is set to 1.
			c.V0 = a.ReadU16(c.S1 + 130u);
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S1 + 130u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 != c.V1)
			{
				c.V0 = 1u;
				goto L_80043648;
			}
			c.V0 = 1u;
			a.WriteU16(c.S1 + 60u, (ushort)c.V0);
			L_80043648:;
			// A nonzero byte at 72 ends the orb. If the global halfword is 0, it is set to 1 and 8
			// is written beside it; the entity is then destroyed either way.
			c.V0 = a.ReadU8(c.S1 + 72u);
			if (c.V0 == 0u)
			{
				goto L_80043650;
			}
			c.V1 = 2147942400u;
			c.V1 = c.V1 + 12150u;
			c.V0 = a.ReadU16(c.V1);
			if (c.V0 != 0u)
			{
				c.V0 = 1u;
				goto L_800435D8;
			}
			c.V0 = 1u;
			a.WriteU16(c.V1, (ushort)c.V0);
			c.V0 = 8u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 12152u, (ushort)c.V0);
			L_800435D8:;
			c.A0 = c.S1;
			c.RA = 2149370672u;
			DestroyEntity_no1(c, m);
			goto L_80043698;
			L_80043650:;
			// While the signed halfword at 26 is below 256, the halfword at 28 grows by 16 and is
			// copied into 26.
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
			c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU16(c.S1 + 28u);
				c.V0 = c.V0 + 16u;
				a.WriteU16(c.S1 + 28u, (ushort)c.V0);
				a.WriteU16(c.S1 + 26u, (ushort)c.V0);
			}
			// Offset 126 grows by 2 per frame until it is no longer below 512, and offset 128
			// grows by 4 until it is no longer below 2048.
			c.V0 = a.ReadU16(c.S1 + 126u);
			c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU16(c.S1 + 126u);
				c.V0 = c.V0 + 2u;
				a.WriteU16(c.S1 + 126u, (ushort)c.V0);
			}
			c.V0 = a.ReadU16(c.S1 + 128u);
			c.V0 = (uint)(c.V0 < 2048u ? 1 : 0);
			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 + 4u;
				a.WriteU16(c.S1 + 128u, (ushort)c.V0);
			}
			c.A1 = 2147942400u;
			c.A1 = c.A1 + 13272u;
			c.A0 = c.S1;
			c.RA = 2149370808u;
			GetAngleBetweenEntities_no1(c, m);
			// Turns the stored angle at 124 toward the new target angle, using the amount at 126,
			// and writes the result back to 124.
			c.A0 = a.ReadU16(c.S1 + 126u);
			c.A1 = a.ReadU16(c.S1 + 124u);
			c.A2 = c.V0 & 65535u;
			c.RA = 2149370824u;
			GetNormalizedAngle_no1(c, m);
			c.A1 = a.ReadU16(c.S1 + 128u);
			c.A0 = c.V0 & 65535u;
			a.WriteU16(c.S1 + 124u, (ushort)c.V0);
			c.RA = 2149370840u;
			UnkEntityFunc0_no1(c, m);
			c.A0 = c.S1;
			c.RA = 2149370848u;
			MoveEntity_no1(c, m);
			// Animates the entity with a fixed table while S0 is set to the indexed 52-byte
			// record.
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 9856u;
			c.V1 = a.ReadU32(c.S1 + 100u);
			c.A1 = c.S1;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.S0 = c.V0 + c.V1;
			c.RA = 2149370900u;
			AnimateEntity_no1(c, m);
			c.V0 = 24u;
			a.WriteU16(c.S0 + 26u, (ushort)c.V0);
			c.V0 = 404u;
			a.WriteU16(c.S0 + 14u, (ushort)c.V0);
			// Selects row (n-1) of 16-byte rows using the halfword n at offset 86. For example,
			// n=3 gives (24-8)*2=32 bytes.
			c.V0 = a.ReadU16(c.S1 + 86u);
			c.V1 = 2149056512u;
			c.V1 = c.V1 + 9760u;
			c.V0 = c.V0 << 3;
			c.V0 = c.V0 - 8u;
			c.V0 = c.V0 & 65535u;
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.V1;
			// The first two table halfwords offset the entity's halfwords at 2 and 6 into record
			// fields 8 and 10. The next two offset those fields into 20/44 and 34/46.
			c.V1 = a.ReadU16(c.S1 + 2u);
			c.A0 = a.ReadU16(c.V0);
			c.V0 = c.V0 + 2u;
			c.V1 = c.V1 + c.A0;
			a.WriteU16(c.S0 + 32u, (ushort)c.V1);
			a.WriteU16(c.S0 + 8u, (ushort)c.V1);
			c.V1 = a.ReadU16(c.S1 + 6u);
			c.A0 = a.ReadU16(c.V0);
			c.V0 = c.V0 + 2u;
			c.V1 = c.V1 + c.A0;
			a.WriteU16(c.S0 + 22u, (ushort)c.V1);
			a.WriteU16(c.S0 + 10u, (ushort)c.V1);
			c.V1 = a.ReadU16(c.S0 + 8u);
			c.A0 = a.ReadU16(c.V0);
			c.V0 = c.V0 + 2u;
			c.V1 = c.V1 + c.A0;
			a.WriteU16(c.S0 + 44u, (ushort)c.V1);
			a.WriteU16(c.S0 + 20u, (ushort)c.V1);
			c.V1 = a.ReadU16(c.S0 + 10u);
			c.A0 = a.ReadU16(c.V0);
			c.V0 = c.V0 + 2u;
			c.V1 = c.V1 + c.A0;
			a.WriteU16(c.S0 + 46u, (ushort)c.V1);
			a.WriteU16(c.S0 + 34u, (ushort)c.V1);
			// The four bytes are taken at 2-byte steps, and each one is written to two record
			// fields.
			c.V1 = a.ReadU8(c.V0);
			c.V0 = c.V0 + 2u;
			a.WriteU8(c.S0 + 36u, (byte)c.V1);
			a.WriteU8(c.S0 + 12u, (byte)c.V1);
			c.V1 = a.ReadU8(c.V0);
			c.V0 = c.V0 + 2u;
			a.WriteU8(c.S0 + 25u, (byte)c.V1);
			a.WriteU8(c.S0 + 13u, (byte)c.V1);
			c.V1 = a.ReadU8(c.V0);
			a.WriteU8(c.S0 + 48u, (byte)c.V1);
			a.WriteU8(c.S0 + 24u, (byte)c.V1);
			c.V0 = a.ReadU8(c.V0 + 2u);
			a.WriteU8(c.S0 + 49u, (byte)c.V0);
			a.WriteU8(c.S0 + 37u, (byte)c.V0);
			c.V0 = a.ReadU16(c.S1 + 36u);
			a.WriteU16(c.S0 + 38u, (ushort)c.V0);
			a.WriteU16(c.S0 + 50u, (ushort)0u);
			L_80043698:;
			c.RA = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityEnemyBlood_no1(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m; c.SP = c.SP - 40u;

			a.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A0;
			a.WriteU32(c.SP + 36u, c.RA);
			a.WriteU32(c.SP + 32u, c.S4);
			a.WriteU32(c.SP + 28u, c.S3);
			a.WriteU32(c.SP + 24u, c.S2);
			a.WriteU32(c.SP + 16u, c.S0);
			// The same phase switch as the orb: 0 is setup, 1 is the per-frame step, and any other
			// value returns.
			c.V1 = a.ReadU16(c.S1 + 44u);
			if (c.V1 == 0u)
			{
				c.V0 = 1u;
				goto L_80049C60;
			}
			c.V0 = 1u;
			if (c.V1 != c.V0)
			{
				goto L_80049FD4;
			}
			goto L_80049D50;
			L_80049C60:;
			// Requests an index through the function-pointer word with arguments 17 and 12. The 12
			// matches the record count the loop fills.
			c.A0 = 17u;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14368u);
			c.A1 = 12u;
			c.RA = 2149371236u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.S2 = (uint)((int)c.V0 >> 16);
			c.V0 = 4294967295u;
			if (c.S2 == c.V0)
			{
				goto L_80049F38;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2372u;
			// S3 starts at 768 and drops by 64 per record, so it spreads the values passed to
			// UnkEntityFunc0_no1 across the 12 records.
			c.S3 = 768u;
			c.RA = 2149371272u;
			InitializeEntity_no1(c, m);
			c.A0 = 2148007936u;
			c.A0 = c.A0 + 28702u;
			c.V0 = c.S2 << 1;
			c.V0 = c.V0 + c.S2;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S2;
			a.WriteU32(c.S1 + 100u, c.S2);
			c.S2 = 12u;
			c.V0 = c.V0 << 2;
			// S0 points to offset 50 of the first of 12 consecutive records, and the negative
			// offsets below address that record's fields.
			c.S0 = c.V0 + c.A0;
			c.S4 = a.ReadU16(c.S1 + 48u);
			c.V0 = 1u;
			a.WriteU16(c.S1 + 60u, (ushort)c.V0);
			c.V0 = 48u;
			a.WriteU16(c.S1 + 124u, (ushort)c.V0);
			c.V0 = 8u;
			a.WriteU8(c.S1 + 71u, (byte)c.V0);
			c.V0 = 192u;
			a.WriteU16(c.S1 + 36u, (ushort)c.V0);
			c.V0 = a.ReadU32(c.S1 + 52u);
			c.V1 = 8388608u;
			a.WriteU16(c.S1 + 84u, (ushort)0u);
			a.WriteU8(c.S1 + 70u, (byte)0u);
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S1 + 52u, c.V0);
			L_80049C90:;
			Interrupts.Poll(c, m);
			c.RA = 2149371380u;
			Dispatcher.Call(c, m, 2149325296u);
			c.V0 = c.V0 & 7u;
			// Places each record near the entity, at the halfword at 2 or 6 plus (r&7)-5, which is
			// an offset from -5 to +2.
			c.V1 = a.ReadU16(c.S1 + 2u);
			c.V0 = c.V0 - 5u;
			c.V1 = c.V1 + c.V0;
			a.WriteU16(c.S0 - 42u, (ushort)c.V1);
			c.RA = 2149371404u;
			Dispatcher.Call(c, m, 2149325296u);
			c.V1 = 4u;
			c.V0 = c.V0 & 7u;
			c.A0 = a.ReadU16(c.S1 + 6u);
			c.V0 = c.V0 - 5u;
			a.WriteU32(c.S0 - 34u, 0u);
			a.WriteU32(c.S0 - 30u, 0u);
			a.WriteU8(c.S0 - 38u, (byte)c.V1);
			a.WriteU8(c.S0 - 37u, (byte)c.V1);
			c.A0 = c.A0 + c.V0;
			if (c.S4 == 0u)
			{
				a.WriteU16(c.S0 - 40u, (ushort)c.A0);
				goto L_80049C94;
			}
			a.WriteU16(c.S0 - 40u, (ushort)c.A0);
			c.RA = 2149371456u;
			Dispatcher.Call(c, m, 2149325296u);
			// With offset 48 nonzero, A0 is S3+3264: 4032 for the first record, then 3968, and so
			// on. Otherwise it is 2880-S3: 2112, 2176, and so on.
			c.A0 = c.S3 + 3264u;
			goto L_80049CE8;
			L_80049C94:;
			c.RA = 2149371472u;
			Dispatcher.Call(c, m, 2149325296u);
			c.A0 = 2880u;
			c.A0 = c.A0 - c.S3;
			L_80049CE8:;
			c.V0 = c.V0 & 15u;
			c.V0 = c.V0 << 4;
			// A1 ranges from 384 to 624 in steps of 16.
			c.A1 = c.V0 + 384u;
			c.RA = 2149371496u;
			UnkEntityFunc0_no1(c, m);
			// The entity words at 8 and 12, read after the call, become the record's velocity
			// words at 24 and 28.
			c.V0 = a.ReadU32(c.S1 + 8u);
			a.WriteU32(c.S0 - 26u, c.V0);
			c.V0 = a.ReadU32(c.S1 + 12u);
			c.A0 = a.ReadU32(c.S0 - 26u);
			if ((int)c.A0 >= 0)
			{
				a.WriteU32(c.S0 - 22u, c.V0);
				goto L_80049D4C;
			}
			a.WriteU32(c.S0 - 22u, c.V0);
			// Adding 63 before the arithmetic shift makes negative values round toward zero. For
			// example, -130 gives -2, so offset 40 is set to 2.
			c.A0 = c.A0 + 63u;
			L_80049D4C:;
			// The multiply-high by this constant, the shift by 3 and the sign correction give a
			// signed division by 48, truncated. For example, 960 gives 20, so offset 44 is 3052.
			c.V0 = 715784192u;
			c.V1 = a.ReadU32(c.S0 - 22u);
			c.V0 = c.V0 | 43691u;
			long b = (long)(int)c.V1 * (long)(int)c.V0;
			c.LO = (uint)b;
			c.HI = (uint)(b >> 32);
			c.S3 = c.S3 - 64u;
			c.S2 = c.S2 - 1u;
			c.V0 = (uint)((int)c.A0 >> 6);
			c.V0 = 0u - c.V0;
			c.V1 = (uint)((int)c.V1 >> 31);
			a.WriteU32(c.S0 - 10u, c.V0);
			c.V0 = c.HI;
			c.V0 = (uint)((int)c.V0 >> 3);
			c.V0 = c.V0 - c.V1;
			c.V0 = 0u - c.V0;
			c.V0 = c.V0 + 3072u;
			a.WriteU32(c.S0 - 6u, c.V0);
			c.RA = 2149371600u;
			Dispatcher.Call(c, m, 2149325296u);
			c.V0 = c.V0 & 7u;
			c.V0 = c.V0 + 7u;
			// The countdown at offset 32 and its reload value at 34 both start at 7..14.
			a.WriteU16(c.S0 - 16u, (ushort)c.V0);
			a.WriteU16(c.S0 - 18u, (ushort)c.V0);
			c.V0 = 128u;
			a.WriteU8(c.S0 - 46u, (byte)c.V0);
			c.V0 = 16u;
			a.WriteU8(c.S0 - 44u, (byte)c.V0);
			a.WriteU8(c.S0 - 45u, (byte)0u);
			c.V1 = a.ReadU16(c.S1 + 36u);
			c.V0 = 2u;
			a.WriteU16(c.S0, (ushort)c.V0);
			if (c.S2 == 0u)
			{
				a.WriteU16(c.S0 - 12u, (ushort)c.V1);
				goto L_80049D08;
			}
			a.WriteU16(c.S0 - 12u, (ushort)c.V1);
			c.S0 = c.S0 + 52u;
			goto L_80049C90;
			L_80049D08:;
			// After the loop, the entity words at 8 and 128 get opposite signs (±81920 and ∓512).
			// Adding 128 each frame therefore shrinks 8 toward zero.
			if (c.S4 == 0u)
			{
				c.V0 = 65536u;
				goto L_80049D28;
			}
			c.V0 = 65536u;
			c.V0 = c.V0 | 16384u;
			a.WriteU32(c.S1 + 8u, c.V0);
			c.V0 = 4294966784u;
			goto L_80049D38;
			L_80049D28:;
			c.V0 = 4294836224u;
			c.V0 = c.V0 | 49152u;
			a.WriteU32(c.S1 + 8u, c.V0);
			c.V0 = 512u;
			L_80049D38:;
			a.WriteU32(c.S1 + 128u, c.V0);
			a.WriteU32(c.S1 + 12u, 0u);
			goto L_80049FD4;
			L_80049D50:;
			// Offset 124 starts at 48 and counts down once per frame. When it reaches 0, the
			// entity is destroyed.
			c.V0 = a.ReadU16(c.S1 + 124u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 124u, (ushort)c.V0);
			c.V0 = c.V0 & 65535u;
			if (c.V0 != 0u)
			{
				goto L_80049D6C;
			}
			L_80049F38:;
			c.A0 = c.S1;
			c.RA = 2149371752u;
			DestroyEntity_no1(c, m);
			goto L_80049FD4;
			L_80049D6C:;
			c.V0 = a.ReadU16(c.S1 + 60u);
			if (c.V0 == 0u)
			{
				c.V1 = 33554432u;
				goto L_80049FC8;
			}
			c.V1 = 33554432u;
			c.V0 = 2147942400u;
			// Only when bit 25 of the global word is set does the entity move and grow. Otherwise
			// the halfword at 60 is cleared.
			c.V0 = a.ReadU32(c.V0 + 12076u);
			c.V0 = c.V0 & c.V1;
			if (c.V0 == 0u)
			{
				c.A0 = c.S1;
				goto L_80049F24;
			}
			c.A0 = c.S1;
			c.V0 = a.ReadU32(c.S1 + 8u);
			c.V1 = a.ReadU32(c.S1 + 128u);
			c.S0 = a.ReadU16(c.S1 + 2u);
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.S1 + 8u, c.V0);
			c.RA = 2149371824u;
			MoveEntity_no1(c, m);
			c.V0 = a.ReadU16(c.S1 + 2u);
			// Takes the absolute value of the change in the halfword at 2 across the move, using
			// the sign of the low 16 bits.
			c.V1 = c.S0 - c.V0;
			c.V0 = c.V1 << 16;
			if ((int)c.V0 >= 0)
			{
				c.S0 = c.V1;
				goto L_80049E70;
			}
			c.S0 = c.V1;
			c.S0 = 0u - c.V1;
			L_80049E70:;
			c.V0 = a.ReadU16(c.S1 + 124u);
			// While 124 is at least 17, the change accumulates in 126, and bytes 70 and 71 become
			// 126/2 and 126/4+8. After that, 60 is cleared.
			c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.V0 = a.ReadU16(c.S1 + 126u);
				c.V0 = c.S0 + c.V0;
				a.WriteU16(c.S1 + 126u, (ushort)c.V0);
				c.V0 = a.ReadU16(c.S1 + 126u);
				c.V1 = a.ReadU16(c.S1 + 126u);
				c.V0 = c.V0 >> 1;
				c.V1 = c.V1 >> 2;
				c.V1 = c.V1 + 8u;
				a.WriteU8(c.S1 + 70u, (byte)c.V0);
				a.WriteU8(c.S1 + 71u, (byte)c.V1);
				goto L_80049EA0;
			}
			a.WriteU16(c.S1 + 60u, (ushort)0u);
			L_80049EA0:;
			c.V0 = a.ReadU8(c.S1 + 72u);
			if (c.V0 == 0u)
			{
				goto L_80049FC8;
			}
			c.V1 = 2147942400u;
			c.V1 = c.V1 + 12150u;
			c.V0 = a.ReadU16(c.V1);
			if (c.V0 != 0u)
			{
				c.A0 = 60u;
				goto L_80049EC8;
			}
			c.A0 = 60u;
			c.V0 = 1u;
			a.WriteU16(c.V1, (ushort)c.V0);
			// When the global halfword is 0, it is set to 1 and 8 is written beside it. A nonzero
			// result from the pointer call, with arguments 60 and 4, doubles that 8 to 16.
			c.V1 = 2147745792u;
			c.V1 = a.ReadU32(c.V1 - 14236u);
			c.V0 = 8u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 12152u, (ushort)c.V0);
			c.A1 = 4u;
			c.RA = 2149372000u;
			Dispatcher.Call(c, m, c.V1);
			if (c.V0 != 0u)
			{
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16(c.V0 + 12152u);
				c.V0 = c.V0 << 1;
				c.At = 2147942400u;
				a.WriteU16(c.At + 12152u, (ushort)c.V0);
			}
			L_80049EC8:;
			// Increments the global word on each pass through this branch, whether or not the flag
			// above was already set.
			c.V1 = 2147942400u;
			c.V1 = c.V1 + 12080u;
			c.V0 = a.ReadU32(c.V1);
			c.V0 = c.V0 + 1u;
			a.WriteU32(c.V1, c.V0);
			L_80049F24:;
			a.WriteU16(c.S1 + 60u, (ushort)0u);
			L_80049FC8:;
			// A2 points to offset 32 of each of the 12 records in turn.
			c.A0 = 2148007936u;
			c.A0 = c.A0 + 28684u;
			c.V1 = a.ReadU32(c.S1 + 100u);
			c.S2 = 12u;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.A2 = c.V0 + c.A0;
			L_80049FF0:;
			// The halfwords at 18 and 22 are the upper halves of the words at 16 and 20. Seeding
			// them from 8 and 10 and then copying them back after adding the velocities moves each
			// record in 16.16 fixed point. The velocities at 24 and 28 gain 40 and 44 each frame.
			Interrupts.Poll(c, m);
			c.V0 = a.ReadU16(c.A2 - 24u);
			c.V1 = a.ReadU16(c.A2 - 22u);
			c.A0 = a.ReadU32(c.A2 + 8u);
			c.A1 = a.ReadU32(c.A2 + 12u);
			a.WriteU16(c.A2 - 14u, (ushort)c.V0);
			c.V0 = a.ReadU32(c.A2 - 8u);
			a.WriteU16(c.A2 - 10u, (ushort)c.V1);
			c.V1 = a.ReadU32(c.A2 - 4u);
			c.V0 = c.V0 + c.A0;
			a.WriteU32(c.A2 - 8u, c.V0);
			c.V0 = a.ReadU32(c.A2 - 16u);
			c.A0 = a.ReadU32(c.A2 - 8u);
			c.V1 = c.V1 + c.A1;
			a.WriteU32(c.A2 - 4u, c.V1);
			c.V1 = a.ReadU32(c.A2 - 12u);
			c.A1 = a.ReadU32(c.A2 - 4u);
			c.V0 = c.V0 + c.A0;
			a.WriteU32(c.A2 - 16u, c.V0);
			c.A0 = a.ReadU16(c.A2 - 14u);
			c.V0 = a.ReadU16(c.A2);
			c.V1 = c.V1 + c.A1;
			a.WriteU32(c.A2 - 12u, c.V1);
			c.V1 = a.ReadU16(c.A2 - 10u);
			// When the countdown at 32 hits 0 and byte 12 is nonzero, bytes 12 and 13 drop by one.
			// On even byte-12 values, fields 8 and 10 grow by one, and the countdown reloads from
			// 34.
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.A2, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			a.WriteU16(c.A2 - 24u, (ushort)c.A0);
			if (c.V0 != 0u)
			{
				a.WriteU16(c.A2 - 22u, (ushort)c.V1);
				goto L_8004A068;
			}
			a.WriteU16(c.A2 - 22u, (ushort)c.V1);
			c.V0 = a.ReadU8(c.A2 - 20u);
			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU8(c.A2 - 19u);
				c.V1 = a.ReadU8(c.A2 - 20u);
				c.V0 = c.V0 - 1u;
				c.V1 = c.V1 + 255u;
				a.WriteU8(c.A2 - 20u, (byte)c.V1);
				c.V1 = c.V1 & 1u;
				if (c.V1 != 0u)
				{
					a.WriteU8(c.A2 - 19u, (byte)c.V0);
					goto L_8004A060;
				}
				a.WriteU8(c.A2 - 19u, (byte)c.V0);
				c.V0 = a.ReadU16(c.A2 - 24u);
				c.V1 = a.ReadU16(c.A2 - 22u);
				c.V0 = c.V0 + 1u;
				c.V1 = c.V1 + 1u;
				a.WriteU16(c.A2 - 24u, (ushort)c.V0);
				a.WriteU16(c.A2 - 22u, (ushort)c.V1);
				L_8004A060:;
				c.V0 = a.ReadU16(c.A2 + 2u);
				a.WriteU16(c.A2, (ushort)c.V0);
			}
			L_8004A068:;
			c.S2 = c.S2 - 1u;
			if (c.S2 == 0u)
			{
				goto L_8004A074;
			}
			c.A2 = c.A2 + 52u;
			goto L_80049FF0;
			L_8004A074:;
			c.A2 = c.A2 + 52u;
			L_80049FD4:;
			c.RA = a.ReadU32(c.SP + 36u);
			c.S4 = a.ReadU32(c.SP + 32u);
			c.S3 = a.ReadU32(c.SP + 28u);
			c.S2 = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 40u;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityRoomForeground_no1(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m; c.SP = c.SP - 32u;

			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 24u, c.RA);
			a.WriteU32(c.SP + 20u, c.S1);
			// Selects a 20-byte row by the halfword n at offset 48. For example, n=3 gives byte
			// 60.
			c.V1 = a.ReadU16(c.S0 + 48u);
			c.A0 = a.ReadU16(c.S0 + 44u);
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2149056512u;
			c.V1 = c.V1 + 9892u;
			if (c.A0 != 0u)
			{
				c.S1 = c.V0 + c.V1;
				goto L_800437E0;
			}
			c.S1 = c.V0 + c.V1;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2480u;
			c.RA = 2149372420u;
			InitializeEntity_no1(c, m);
			// Setup copies the row's fields into the entity. The row word at 12 replaces the
			// entity word at 52 only when it is nonzero.
			c.V0 = a.ReadU16(c.S1);
			a.WriteU16(c.S0 + 84u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 2u);
			a.WriteU16(c.S0 + 36u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 4u);
			a.WriteU16(c.S0 + 90u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 6u);
			a.WriteU16(c.S0 + 22u, (ushort)c.V0);
			c.V0 = a.ReadU8(c.S1 + 8u);
			a.WriteU8(c.S0 + 25u, (byte)c.V0);
			c.V0 = a.ReadU8(c.S1 + 10u);
			a.WriteU8(c.S0 + 24u, (byte)c.V0);
			c.V0 = a.ReadU32(c.S1 + 12u);
			if (c.V0 != 0u)
			{
				a.WriteU32(c.S0 + 52u, c.V0);
			}
			// For n of 5 or more, the entity also gets 2048 at offset 30 and bit 2 set in byte 25.
			c.V0 = a.ReadU16(c.S0 + 48u);
			c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
			if (c.V0 != 0u)
			{
				c.V1 = 2048u;
				goto L_800437E0;
			}
			c.V1 = 2048u;
			c.V0 = a.ReadU8(c.S0 + 25u);
			a.WriteU16(c.S0 + 30u, (ushort)c.V1);
			c.V0 = c.V0 | 4u;
			a.WriteU8(c.S0 + 25u, (byte)c.V0);
			L_800437E0:;
			// Every call animates with the pointer held in the row's word at 16.
			c.A0 = a.ReadU32(c.S1 + 16u);
			c.A1 = c.S0;
			c.RA = 2149372560u;
			AnimateEntity_no1(c, m);
			c.RA = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
	}
}
