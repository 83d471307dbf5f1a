/*
 * Runs one call's worth of work for the entity whose address arrives in A0, using CpuContext
 * registers and memory reached through IMemory. A 16-bit step at entity+44 picks a handler through
 * a table of addresses, and most handlers end by raising that step, so repeated calls walk through
 * a sequence. The handlers allocate a chain of linked records through a function pointer and lay
 * out their coordinate and byte fields. They draw text into a scratch buffer with RCHI_BlitChar
 * and upload it with SoTN_main.LoadTPage, then animate the chain over fixed counts of calls until
 * DestroyEntity_rchi removes the entity. State lives in entity fields (+44 step, +100 record
 * index, +124 to +134 counters) and in the record chain at 0x80086FEC plus 52 per index, and a
 * shared tail blinks the entity and spawns and fades sparkle records further down that chain.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using PSCPU = ZalriVel.Runtime.Context.CpuContext;
using System.Runtime.CompilerServices;
namespace Recompiled
{
	public static partial class SoTN_rchi
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RCHI_EntityRelicOrb(PSCPU c, IMemory m)
		{
			PSMemory _mem = (PSMemory)m;
			// Opens an 80-byte frame. Bytes 48..75 hold the saved S0..S5 and RA, and SP+16..SP+40
			// hold the outgoing stack arguments, the rectangle for ClearImage and the halfword
			// whose address goes to RCHI_BlitChar.
			c.SP -= 80;
			_mem.WriteU32(c.SP + 52 + 0, c.S1);
			c.S1 = c.A0;
			_mem.WriteU32(c.SP + 72 + 0, c.RA);
			_mem.WriteU32(c.SP + 68 + 0, c.S5);
			_mem.WriteU32(c.SP + 64 + 0, c.S4);
			_mem.WriteU32(c.SP + 60 + 0, c.S3);
			_mem.WriteU32(c.SP + 56 + 0, c.S2);
			_mem.WriteU32(c.SP + 48 + 0, c.S0);
			// S4 keeps the low 15 bits of entity+48, and each later per-entity lookup is indexed
			// by it: the byte table at 0x80097964 and the 16-byte entries behind the pointer at
			// 0x8003C850.
			c.V0 = _mem.ReadU16(c.S1 + 48);
			c.V1 = _mem.ReadU16(c.S1 + 44);
			// For steps 1 to 4, a nonzero byte at entity+72 forces the step to 5 and skips the
			// rest of the steps below 5. Step 0 and steps of 5 or more keep their value.
			if (c.V1 == 0)
			{
			    c.S4 = c.V0 & 0x7FFF;
			}
			else
			{
			    c.S4 = c.V0 & 0x7FFF;
			    c.V0 = c.V1 < 5u ? 1u : 0u;
			    if (c.V0 == 0)
			    {
			        c.V0 = c.V1 < 10u ? 1u : 0u;
			        goto ORBS_CheckStepRange;
			    }
			    c.V0 = c.V1 < 10u ? 1u : 0u;
			    c.V0 = _mem.ReadU8(c.S1 + 72);
			    if (c.V0 == 0)
			    {
			        c.V0 = 5;
			    }
			    else
			    {
			        c.V0 = 5;
			        _mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
			        c.V1 = _mem.ReadU16(c.S1 + 44);
			    }
			}
			// Steps of 10 or more skip every handler and go straight to the shared tail at
			// ORBS_801A159C.
			c.V0 = c.V1 < 10u ? 1u : 0u;

			ORBS_CheckStepRange:
			if (c.V0 == 0)
			{
			    c.V0 = c.V1 << 2;
			    goto ORBS_801A159C;
			}
			// Steps 0 to 9 read the 32-bit entry at 0x8019903C + step*4 and jump to the label
			// carrying that address. For example, step 3 reads 0x80199048.
			c.V0 = c.V1 << 2;
			c.At = 0x801A0000u;
			c.At = c.At + c.V0;
			c.V0 = _mem.ReadU32((uint)(c.At - 0x6FC4));
			uint switch_value_7 = c.V0;
			switch (switch_value_7)
			{
			    case 0x801A0D5C: goto ORBS_801A0D5C;
			    case 0x801A0F2C: goto ORBS_801A0F2C;
			    case 0x801A0F8C: goto ORBS_801A0F8C;
			    case 0x801A114C: goto ORBS_801A114C;
			    case 0x801A1214: goto ORBS_801A1214;
			    case 0x801A12C4: goto ORBS_801A12C4;
			    case 0x801A143C: goto ORBS_801A143C;
			    case 0x801A159C: goto ORBS_801A159C;
			    case 0x801A1918: goto ORBS_801A1918;
			    case 0x801A19FC: goto ORBS_801A19FC;
			    case 0x801A1BD8: goto ORBS_801A1BD8;
			    case 0x801A1CB0: goto ORBS_801A1CB0;
			    case 0x801A1DB4: goto ORBS_801A1DB4;
			}
			// A table value that matches no label is handed to Dispatcher.Call, and the method
			// returns straight after.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			return;

			// Setup handler. It destroys the entity when bit 0 of the byte at 0x80097964 + index
			// is set. Otherwise it initializes the entity from the data at 0x80180594 and claims a
			// slot.
			ORBS_801A0D5C:
			c.V0 = c.S4 & 0xFFFF;
			c.At = 0x80090000u;
			c.At = c.At + c.V0;
			c.V0 = _mem.ReadU8((uint)(c.At + 0x7964));
			c.V0 = c.V0 & 1;
			if (c.V0 != 0)
			{
			    goto ORBS_Destroy;
			}
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x594;
			c.S0 = 0;
			c.RA = 0x801A0D8C;
			RCHI_InitializeEntity(c, m);
			// S5 points at 31 halfwords at 0x801AAAE0. The loop stops at the first zero entry with
			// its position in S0, or ends with S0 at 31 when every entry is nonzero.
			c.S5 = 0x801B0000u;
			c.S5 = c.S5 - 0x5520;
			c.V0 = c.S0 << 16;
			while (true)
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    // Shifting S0<<16 right arithmetically by 15 gives S0*2 as a signed halfword
			    // offset; slot 3 reads 0x801AAAE6.
			    c.V0 = (uint)((int)c.V0 >> 15);
			    c.V0 = c.V0 + c.S5;
			    c.V0 = _mem.ReadU16(c.V0 + 0);
			    if (c.V0 == 0)
			    {
			        c.V0 = c.S0 + 1;
			        goto ORBS_SlotSearchDone;
			    }
			    c.V0 = c.S0 + 1;
			    c.S0 = c.V0;
			    c.V0 = c.V0 << 16;
			    c.V0 = (uint)((int)c.V0 >> 16);
			    c.V0 = (int)c.V0 < 31 ? 1u : 0u;
			    if (c.V0 == 0)
			    {
			        break;
			    }
			    c.V0 = c.S0 << 16;
			}
			c.V0 = c.S0 << 16;

			// If there is no free slot, or the allocator pointed to at 0x8003C7B8 (called with 4
			// and 7) returns -1, the step is written back to 0 and the method returns without
			// claiming anything.
			ORBS_SlotSearchDone:
			c.V0 = c.S0 << 16;
			c.S3 = (uint)((int)c.V0 >> 16);
			c.V0 = (int)c.S3 < 31 ? 1u : 0u;
			if (c.V0 == 0)
			{
			    c.A0 = 4;
			}
			else
			{
			    c.A0 = 4;
			    c.V0 = 0x80040000u;
			    c.V0 = _mem.ReadU32((uint)(c.V0 - 0x3848));
			    c.A1 = 7;
			    c.RA = 0x801A0DF0;
			    Dispatcher.Call(c, m, c.V0);
			    // The allocator's result is sign-extended from 16 bits, so 0xFFFF compares equal
			    // to -1.
			    c.V0 = c.V0 << 16;
			    c.S2 = (uint)((int)c.V0 >> 16);
			    c.V0 = 0xFFFFFFFF;
			    if (c.S2 != c.V0)
			    {
			        c.V1 = 0x800000;
			        goto ORBS_SetupOrb;
			    }
			    c.V1 = 0x800000;
			}
			_mem.WriteU16(c.S1 + 44, (ushort)(0 & 0xFFFF));
			goto ORBS_Return;

			// Records the allocated index at +100 and the slot at +140, and sets bit 0x800000 in
			// the flags at +52. It then marks the slot busy by writing 0x10 into its table entry.
			ORBS_SetupOrb:
			c.V0 = _mem.ReadU32(c.S1 + 52);
			_mem.WriteU32(c.S1 + 100, (uint)(c.S2));
			_mem.WriteU16(c.S1 + 140, (ushort)(c.S0 & 0xFFFF));
			c.V0 = c.V0 | c.V1;
			_mem.WriteU32(c.S1 + 52, (uint)(c.V0));
			c.V0 = c.S3 << 1;
			c.V0 = c.V0 + c.S5;
			c.V1 = 0x10;
			_mem.WriteU16(c.V0 + 0, (ushort)(c.V1 & 0xFFFF));
			// Takes the index's 16-byte entry from the table pointed to at 0x8003C850. It passes
			// that entry's halfwords at +8 and +10, plus the slot in A2, to the function pointed
			// to at 0x8003C82C.
			c.V1 = 0x80040000u;
			c.V1 = _mem.ReadU32((uint)(c.V1 - 0x37B0));
			c.V0 = c.S4 << 4;
			c.V0 = c.V0 + c.V1;
			c.A0 = _mem.ReadU16(c.V0 + 8);
			c.A1 = _mem.ReadU16(c.V0 + 10);
			c.V0 = 0x80040000u;
			c.V0 = _mem.ReadU32((uint)(c.V0 - 0x37D4));
			c.A2 = c.S3;
			c.RA = 0x801A0E5C;
			Dispatcher.Call(c, m, c.V0);
			// The record address is 0x80086FEC + index*52, built as ((index*3)*4 + index)*4; index
			// 2 gives 0x80087054. Each record's first word links to the next one, and a zero link
			// ends the chain.
			c.V0 = c.S2 << 1;
			c.V0 = c.V0 + c.S2;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S2;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000u;
			c.V1 = c.V1 + 0x6FEC;
			c.A2 = c.V0 + c.V1;
			if (c.A2 == 0)
			{
			    c.A3 = 0;
			}
			else
			{
			    // The slot sets the byte values written below: its low three bits choose one
			    // multiple of 16 and bits 3-4 another. Slot 10 gives 0x21 at +12/+36, 0x2F at
			    // +24/+48, 0x91 at +13/+25, 0x9F at +37/+49 and 0x1DA at +14.
			    c.A3 = 0;
			    c.T3 = 8;
			    c.T2 = 26;
			    c.T1 = c.S0 + 0x1D0;
			    c.V1 = c.S0;
			    c.V0 = c.V1 & 7;
			    c.V0 = c.V0 << 4;
			    c.T0 = c.V0 | 1;
			    c.A1 = c.V0 | 0xF;
			    c.V1 = c.V1 & 0x18;
			    c.V1 = c.V1 << 1;
			    c.A0 = c.V1 | 0x81;
			    c.V1 = c.V1 | 0x8F;
			    while (true)
			    {
			        ZalriVel.Runtime.Interrupts.Poll(c, m);
			        // Only the entity's own record gets the slot values and 6 at +50. Each later
			        // record in the chain gets 8 at +50, the value the sparkle code below looks
			        // for when spawning and skips when updating, and all of them get 0x7E at +38.
			        if (c.A3 == 0)
			        {
			            c.V0 = 6;
			        }
			        else
			        {
			            c.V0 = 6;
			            _mem.WriteU16(c.A2 + 50, (ushort)(c.T3 & 0xFFFF));
			            goto ORBS_SetOrbClut;
			        }
			        _mem.WriteU16(c.A2 + 26, (ushort)(c.T2 & 0xFFFF));
			        _mem.WriteU16(c.A2 + 14, (ushort)(c.T1 & 0xFFFF));
			        _mem.WriteU8(c.A2 + 36, (byte)(c.T0 & 0xFF));
			        _mem.WriteU8(c.A2 + 12, (byte)(c.T0 & 0xFF));
			        _mem.WriteU8(c.A2 + 48, (byte)(c.A1 & 0xFF));
			        _mem.WriteU8(c.A2 + 24, (byte)(c.A1 & 0xFF));
			        _mem.WriteU8(c.A2 + 25, (byte)(c.A0 & 0xFF));
			        _mem.WriteU8(c.A2 + 13, (byte)(c.A0 & 0xFF));
			        _mem.WriteU8(c.A2 + 49, (byte)(c.V1 & 0xFF));
			        _mem.WriteU8(c.A2 + 37, (byte)(c.V1 & 0xFF));
			        _mem.WriteU16(c.A2 + 50, (ushort)(c.V0 & 0xFFFF));

			        ORBS_SetOrbClut:
			        c.V0 = 0x7E;
			        _mem.WriteU16(c.A2 + 38, (ushort)(c.V0 & 0xFFFF));
			        c.A2 = _mem.ReadU32(c.A2 + 0);
			        if (c.A2 == 0)
			        {
			            break;
			        }
			        c.A3 = c.A3 + 1;
			    }
			    c.A3 = c.A3 + 1;
			}
			// Seeds the oscillation that ORBS_801A0F2C runs: +12 starts at 0x4000, the per-call
			// step at +148 is -0x200, and +144 holds a 64-call countdown.
			c.V0 = 0xFFFF8000;
			_mem.WriteU16(c.S1 + 4, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x4000;
			_mem.WriteU32(c.S1 + 12, (uint)(c.V0));
			c.V0 = 0x40;
			_mem.WriteU16(c.S1 + 144, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0xFFFFFE00;
			_mem.WriteU32(c.S1 + 148, (uint)(c.V0));
			goto ORBS_801A159C;

			// Adds the step at +148 to +12 on each call. When the countdown at +144 reaches 0 it
			// reloads to 0x40 and the step is negated, so from 0x4000 the value falls by 64*0x200
			// to -0x4000 and then climbs back.
			ORBS_801A0F2C:
			c.V0 = _mem.ReadU32(c.S1 + 12);
			c.V1 = _mem.ReadU16(c.S1 + 144);
			c.A0 = _mem.ReadU32(c.S1 + 148);
			c.V1 = c.V1 - 1;
			c.V0 = c.V0 + c.A0;
			_mem.WriteU16(c.S1 + 144, (ushort)(c.V1 & 0xFFFF));
			c.V1 = c.V1 & 0xFFFF;
			if (c.V1 != 0)
			{
			    _mem.WriteU32(c.S1 + 12, (uint)(c.V0));
			}
			else
			{
			    _mem.WriteU32(c.S1 + 12, (uint)(c.V0));
			    c.V0 = _mem.ReadU32(c.S1 + 148);
			    c.V1 = 0x40;
			    _mem.WriteU16(c.S1 + 144, (ushort)(c.V1 & 0xFFFF));
			    c.V0 = 0 - c.V0;
			    _mem.WriteU32(c.S1 + 148, (uint)(c.V0));
			}
			// Calls func_8019E3C0, then writes 0x10 again into this entity's entry of the halfword
			// table at 0x801AAAE0, using the sign-extended slot from +140.
			c.RA = 0x801A0F6C;
			func_8019E3C0(c, m);
			c.V0 = (uint)(short)_mem.ReadU16(c.S1 + 140);
			c.V1 = 0x10;
			c.V0 = c.V0 << 1;
			c.At = 0x801B0000u;
			c.At = c.At + c.V0;
			_mem.WriteU16(c.At - 21792, (ushort)(c.V1 & 0xFFFF));
			goto ORBS_801A159C;

			// Calls the function pointed to at 0x8003C848 with the index and 0x2000, then goes on
			// to ORBS_ClearBanner.
			ORBS_801A0F8C:
			c.S0 = c.S4 & 0xFFFF;
			c.A0 = c.S0;
			c.V0 = 0x80040000u;
			c.V0 = _mem.ReadU32((uint)(c.V0 - 0x37B8));
			c.A1 = 0x2000;
			c.RA = 0x801A0FA8;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0 < 22u ? 1u : 0u;
			if (c.V0 != 0)
			{
			    c.A0 = c.SP + 32;
			}
			else
			{
			    c.A0 = c.SP + 32;
			    c.V0 = c.S0 < 20u ? 1u : 0u;
			    if (c.V0 == 0)
			    {
			        c.A1 = 0;
			        goto ORBS_ClearBanner;
			    }
			    c.A1 = 0;
			    c.At = 0x80090000u;
			    c.At = c.At + c.S0;
			    c.V0 = _mem.ReadU8((uint)(c.At + 0x7964));
			    c.V0 = c.V0 ^ 2;
			    c.At = 0x80090000u;
			    c.At = c.At + c.S0;
			    _mem.WriteU8(c.At + 0x7964, (byte)(c.V0 & 0xFF));
			}
			c.A1 = 0;

			// Sets bit 0x10000 in the flags at +52. It then passes the rectangle at SP+32 (x 0, y
			// 0x100, width 0x40, height 0x10) and three zero arguments to ClearImage.
			ORBS_ClearBanner:
			c.A2 = 0;
			c.A3 = 0;
			c.V0 = _mem.ReadU32(c.S1 + 52);
			c.V1 = 0x10000;
			c.V0 = c.V0 | c.V1;
			_mem.WriteU32(c.S1 + 52, (uint)(c.V0));
			c.V0 = 0x100;
			_mem.WriteU16(c.SP + 34, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x40;
			_mem.WriteU16(c.SP + 36, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x10;
			_mem.WriteU16(c.SP + 32, (ushort)(0 & 0xFFFF));
			_mem.WriteU16(c.SP + 38, (ushort)(c.V0 & 0xFFFF));
			c.RA = 0x801A101C;
			SoTN_main.ClearImage(c, m);
			// Walks exactly three records starting at the entity's own record, following the link
			// at +0 after each one with no zero check.
			c.A3 = 0;
			c.T0 = 0x10;
			c.A0 = 128;
			c.V1 = _mem.ReadU32(c.S1 + 100);
			c.A1 = 167;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000u;
			c.V1 = c.V1 + 0x6FEC;
			c.A2 = c.V0 + c.V1;
			do
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    if (c.A3 != 0)
			    {
			        c.V0 = 3;
			    }
			    else
			    {
			        // The first record gets fixed values: 6 at +7, 160 at +10, 417 at +14, 240 at
			        // +24, 510 at +38, and 0x10 at +8, +25 and +26. It then gets 8 at +50 through
			        // ORBS_NextBannerPrim.
			        c.V0 = 3;
			        c.V0 = 6;
			        _mem.WriteU8(c.A2 + 7, (byte)(c.V0 & 0xFF));
			        c.V0 = 160;
			        _mem.WriteU16(c.A2 + 10, (ushort)(c.V0 & 0xFFFF));
			        c.V0 = 240;
			        _mem.WriteU8(c.A2 + 24, (byte)(c.V0 & 0xFF));
			        c.V0 = 417;
			        _mem.WriteU16(c.A2 + 14, (ushort)(c.V0 & 0xFFFF));
			        c.V0 = 510;
			        _mem.WriteU16(c.A2 + 38, (ushort)(c.V0 & 0xFFFF));
			        c.V0 = 8;
			        _mem.WriteU16(c.A2 + 26, (ushort)(c.T0 & 0xFFFF));
			        _mem.WriteU16(c.A2 + 8, (ushort)(c.T0 & 0xFFFF));
			        _mem.WriteU8(c.A2 + 12, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A2 + 13, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A2 + 25, (byte)(c.T0 & 0xFF));
			        goto ORBS_NextBannerPrim;
			    }
			    // Records 1 and 2 get 3 at +7, and all four coordinate pairs (+8/+10, +20/+22,
			    // +32/+34, +44/+46) are set to (128, 167). Every byte of the triples at +4, +16,
			    // +28 and +40 is cleared before one byte per triple is set to 128.
			    _mem.WriteU8(c.A2 + 7, (byte)(c.V0 & 0xFF));
			    c.V0 = 1;
			    _mem.WriteU16(c.A2 + 44, (ushort)(c.A0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 32, (ushort)(c.A0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 20, (ushort)(c.A0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 8, (ushort)(c.A0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 46, (ushort)(c.A1 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 34, (ushort)(c.A1 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 22, (ushort)(c.A1 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 10, (ushort)(c.A1 & 0xFFFF));
			    _mem.WriteU8(c.A2 + 40, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 28, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 16, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 4, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 41, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 29, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 17, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 5, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 42, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 30, (byte)(0 & 0xFF));
			    _mem.WriteU8(c.A2 + 18, (byte)(0 & 0xFF));
			    // Record 1 gets 128 in the third byte of each triple and record 2 in the second
			    // byte. Both then get 0x1FD at +38 and 17 at +50.
			    if (c.A3 != c.V0)
			    {
			        _mem.WriteU8(c.A2 + 6, (byte)(0 & 0xFF));
			    }
			    else
			    {
			        _mem.WriteU8(c.A2 + 6, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A2 + 42, (byte)(c.A0 & 0xFF));
			        _mem.WriteU8(c.A2 + 30, (byte)(c.A0 & 0xFF));
			        _mem.WriteU8(c.A2 + 18, (byte)(c.A0 & 0xFF));
			        _mem.WriteU8(c.A2 + 6, (byte)(c.A0 & 0xFF));
			        goto ORBS_BannerTexture;
			    }
			    _mem.WriteU8(c.A2 + 41, (byte)(c.A0 & 0xFF));
			    _mem.WriteU8(c.A2 + 29, (byte)(c.A0 & 0xFF));
			    _mem.WriteU8(c.A2 + 17, (byte)(c.A0 & 0xFF));
			    _mem.WriteU8(c.A2 + 5, (byte)(c.A0 & 0xFF));

			    ORBS_BannerTexture:
			    c.V0 = 0x1FD;
			    _mem.WriteU16(c.A2 + 38, (ushort)(c.V0 & 0xFFFF));
			    c.V0 = 17;

			    ORBS_NextBannerPrim:
			    _mem.WriteU16(c.A2 + 50, (ushort)(c.V0 & 0xFFFF));
			    c.A2 = _mem.ReadU32(c.A2 + 0);
			    c.A3 = c.A3 + 1;
			    c.V0 = (int)c.A3 < 3 ? 1u : 0u;
			} while (c.V0 != 0);
			// The step advances as soon as the layout is written.
			c.V0 = _mem.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			goto ORBS_StoreStep;

			// Clears 0xC00 bytes at 0x8007EFE4; the counter runs from 0xBFF down past zero. It
			// then draws two zero-terminated byte strings into that buffer: first the one pointed
			// to at 0x80181210, then the one whose pointer is the first word of the index's
			// 16-byte entry.
			ORBS_801A114C:
			c.S0 = 0;
			c.S3 = 0x80080000u;
			c.S3 = c.S3 - 0x101C;
			c.V0 = c.S3;
			c.A0 = 0x80180000u;
			c.A0 = _mem.ReadU32((uint)(c.A0 + 0x1210));
			c.A3 = 0xBFF;
			_mem.WriteU16(c.SP + 40, (ushort)(0 & 0xFFFF));
			while (true)
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    _mem.WriteU8(c.V0 + 0, (byte)(0 & 0xFF));
			    c.A3 = c.A3 - 1;
			    if ((int)c.A3 < 0)
			    {
			        break;
			    }
			    c.V0 = c.V0 + 1;
			}
			c.V0 = c.V0 + 1;
			_mem.WriteU16(c.SP + 40, (ushort)(0 & 0xFFFF));
			c.S2 = c.S4 << 4;
			// RCHI_BlitChar gets the string pointer in A0, the address of the halfword at SP+40 in
			// A1, the buffer in A2 and 192 in A3. Its return value is the pointer read on the next
			// pass. S0 records whether the second string has already been started, so a second
			// terminator ends the loop.
			while (true)
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    c.V0 = _mem.ReadU8(c.A0 + 0);
			    if (c.V0 != 0)
			    {
			        c.A1 = c.SP + 40;
			    }
			    else
			    {
			        c.A1 = c.SP + 40;
			        if (c.S0 != 0)
			        {
			            c.S0 = 1;
			            break;
			        }
			        c.S0 = 1;
			        c.V0 = 0x80040000u;
			        c.V0 = _mem.ReadU32((uint)(c.V0 - 0x37B0));
			        c.V0 = c.S2 + c.V0;
			        c.A0 = _mem.ReadU32(c.V0 + 0);
			        continue;
			    }
			    c.A2 = c.S3;
			    c.A3 = 192;
			    c.RA = 0x801A11C4;
			    RCHI_BlitChar(c, m);
			    c.A0 = c.V0;
			}
			// Uploads the buffer with LoadTPage, passing 0 in A1 to A3 and 0x100, 0x180 and 0x10
			// on the stack. It then zeroes +124, copies the final SP+40 value to +126 and advances
			// the step.
			c.A0 = c.S3;
			c.A1 = 0;
			c.A2 = 0;
			c.A3 = 0;
			c.V0 = 0x100;
			_mem.WriteU32(c.SP + 16, (uint)(c.V0));
			c.V0 = 0x180;
			_mem.WriteU32(c.SP + 20, (uint)(c.V0));
			c.V0 = 0x10;
			_mem.WriteU32(c.SP + 24, (uint)(c.V0));
			c.RA = 0x801A11F8;
			SoTN_main.LoadTPage(c, m);
			c.V0 = _mem.ReadU16(c.S1 + 44);
			_mem.WriteU16(c.S1 + 124, (ushort)(0 & 0xFFFF));
			c.V1 = _mem.ReadU16(c.SP + 40);
			c.V0 = c.V0 + 1;
			_mem.WriteU16(c.S1 + 126, (ushort)(c.V1 & 0xFFFF));
			_mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
			goto ORBS_801A159C;

			// Runs for eight calls counted by +124 at ORBS_AdvanceTimer, on the two records after
			// the entity's own. In record 1, +22 drops by 4, +46 rises by 2, +32 drops by 3 and
			// +44 rises by 3 each call. From (128, 167) it ends at +22 = 135, +46 = 183, +32 = 104
			// and +44 = 152. Record 2 uses 2, 4 and the pair +8/+20.
			ORBS_801A1214:
			c.V1 = _mem.ReadU32(c.S1 + 100);
			c.A3 = 0;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.At = 0x80080000u;
			c.At = c.At + c.V0;
			c.A2 = _mem.ReadU32((uint)(c.At + 0x6FEC));
			do
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    if (c.A3 == 0)
			    {
			        c.A0 = _mem.ReadU16(c.A2 + 22);
			        c.A1 = _mem.ReadU16(c.A2 + 46);
			        c.V0 = _mem.ReadU16(c.A2 + 32);
			        c.V1 = _mem.ReadU16(c.A2 + 44);
			        c.A0 = c.A0 - 4;
			        c.A1 = c.A1 + 2;
			        c.V0 = c.V0 - 3;
			        c.V1 = c.V1 + 3;
			        _mem.WriteU16(c.A2 + 32, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A2 + 44, (ushort)(c.V1 & 0xFFFF));
			    }
			    else
			    {
			        c.A0 = _mem.ReadU16(c.A2 + 22);
			        c.A1 = _mem.ReadU16(c.A2 + 46);
			        c.V0 = _mem.ReadU16(c.A2 + 8);
			        c.V1 = _mem.ReadU16(c.A2 + 20);
			        c.A0 = c.A0 - 2;
			        c.A1 = c.A1 + 4;
			        c.V0 = c.V0 - 3;
			        c.V1 = c.V1 + 3;
			        _mem.WriteU16(c.A2 + 8, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A2 + 20, (ushort)(c.V1 & 0xFFFF));
			    }
			    // +10 and +34 mirror +22 and +46, so both corners on each edge stay level.
			    _mem.WriteU16(c.A2 + 22, (ushort)(c.A0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 10, (ushort)(c.A0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 46, (ushort)(c.A1 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 34, (ushort)(c.A1 & 0xFFFF));
			    c.A2 = _mem.ReadU32(c.A2 + 0);
			    c.A3 = c.A3 + 1;
			    c.V0 = (int)c.A3 < 2 ? 1u : 0u;
			} while (c.V0 != 0);
			goto ORBS_AdvanceTimer;

			// Runs for another eight calls with t = +124 (0..7), d = t*120/7 and e = 12*(t+1).
			// Record 1 spans +32 = 104+d to +44 = 152-d, and +8/+20 = 128±e. The later records
			// swap which pairs carry which span. Their y values come from the 8-entry halfword
			// tables at 0x80181214, 0x80181224, 0x80181234 and 0x80181244, plus 167.
			ORBS_801A12C4:
			c.A3 = 0;
			c.A2 = 0x92490000u;
			c.A1 = _mem.ReadU16(c.S1 + 124);
			c.A2 = c.A2 | 0x2493;
			c.V0 = c.A1 + 1;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.A0 = c.A1 << 4;
			c.A0 = c.A0 - c.A1;
			c.A0 = c.A0 << 3;
			// Multiplying by 0x92492493, adding the dividend to HI, shifting right by 2 and
			// subtracting the sign bit divides by 7, rounding toward zero. t = 7 gives 840/7 =
			// 120, and t = 1 gives 120/7 = 17.
			long i_1 = (long)(int)c.A0 * (long)(int)c.A2;
			c.LO = (uint)i_1;
			c.HI = (uint)(i_1 >> 32);
			c.V0 = 128;
			c.T1 = c.V0 - c.V1;
			c.T0 = c.V1 + 128;
			c.V1 = _mem.ReadU32(c.S1 + 100);
			c.A1 = c.A1 << 1;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.At = 0x80080000u;
			c.At = c.At + c.V0;
			c.A2 = _mem.ReadU32((uint)(c.At + 0x6FEC));
			c.V0 = c.HI;
			c.V0 = c.V0 + c.A0;
			c.V0 = (uint)((int)c.V0 >> 2);
			c.A0 = (uint)((int)c.A0 >> 31);
			c.A0 = c.V0 - c.A0;
			do
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    if (c.A3 != 0)
			    {
			        c.V0 = c.A0 + 104;
			    }
			    else
			    {
			        c.V0 = c.A0 + 104;
			        _mem.WriteU16(c.A2 + 32, (ushort)(c.V0 & 0xFFFF));
			        c.V0 = 152;
			        c.V0 = c.V0 - c.A0;
			        _mem.WriteU16(c.A2 + 20, (ushort)(c.T1 & 0xFFFF));
			        _mem.WriteU16(c.A2 + 8, (ushort)(c.T0 & 0xFFFF));
			        _mem.WriteU16(c.A2 + 44, (ushort)(c.V0 & 0xFFFF));
			        c.At = 0x80180000u;
			        c.At = c.At + c.A1;
			        c.V0 = _mem.ReadU16((uint)(c.At + 0x1224));
			        c.V0 = c.V0 + 167;
			        _mem.WriteU16(c.A2 + 22, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A2 + 10, (ushort)(c.V0 & 0xFFFF));
			        // One byte per triple drops by 16 each call: bytes +42/+30 in record 1 and
			        // bytes +17/+5 in the others. A value of 128 therefore reaches 0 over the
			        // eight calls.
			        c.V0 = _mem.ReadU8(c.A2 + 42);
			        c.At = 0x80180000u;
			        c.At = c.At + c.A1;
			        c.V1 = _mem.ReadU16((uint)(c.At + 0x1214));
			        c.V0 = c.V0 - 16;
			        c.V1 = c.V1 + 167;
			        _mem.WriteU8(c.A2 + 42, (byte)(c.V0 & 0xFF));
			        _mem.WriteU8(c.A2 + 30, (byte)(c.V0 & 0xFF));
			        goto ORBS_SetBannerBottom;
			    }
			    _mem.WriteU16(c.A2 + 8, (ushort)(c.V0 & 0xFFFF));
			    c.V0 = 152;
			    c.V0 = c.V0 - c.A0;
			    _mem.WriteU16(c.A2 + 20, (ushort)(c.V0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 44, (ushort)(c.T1 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 32, (ushort)(c.T0 & 0xFFFF));
			    c.At = 0x80180000u;
			    c.At = c.At + c.A1;
			    c.V0 = _mem.ReadU16((uint)(c.At + 0x1234));
			    c.V0 = c.V0 + 167;
			    _mem.WriteU16(c.A2 + 22, (ushort)(c.V0 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 10, (ushort)(c.V0 & 0xFFFF));
			    c.V0 = _mem.ReadU8(c.A2 + 17);
			    c.At = 0x80180000u;
			    c.At = c.At + c.A1;
			    c.V1 = _mem.ReadU16((uint)(c.At + 0x1244));
			    c.V0 = c.V0 - 16;
			    c.V1 = c.V1 + 167;
			    _mem.WriteU8(c.A2 + 17, (byte)(c.V0 & 0xFF));
			    _mem.WriteU8(c.A2 + 5, (byte)(c.V0 & 0xFF));

			    ORBS_SetBannerBottom:
			    _mem.WriteU16(c.A2 + 46, (ushort)(c.V1 & 0xFFFF));
			    _mem.WriteU16(c.A2 + 34, (ushort)(c.V1 & 0xFFFF));
			    c.A2 = _mem.ReadU32(c.A2 + 0);
			    c.A3 = c.A3 + 1;
			    c.V0 = (int)c.A3 < 3 ? 1u : 0u;
			} while (c.V0 != 0);

			// Counts calls in +124. On the eighth it zeroes the counter and advances the step;
			// otherwise the step stays and the tail runs.
			ORBS_AdvanceTimer:
			c.V0 = _mem.ReadU16(c.S1 + 124);
			c.V1 = 8;
			c.V0 = c.V0 + 1;
			_mem.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
			c.V0 = c.V0 & 0xFFFF;
			if (c.V0 != c.V1)
			{
			    goto ORBS_801A159C;
			}
			c.V0 = _mem.ReadU16(c.S1 + 44);
			_mem.WriteU16(c.S1 + 124, (ushort)(0 & 0xFFFF));
			c.V0 = c.V0 + 1;

			ORBS_StoreStep:
			_mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
			goto ORBS_801A159C;

			// Clears +50 of the entity's own record and sets its +8 to 128 minus the value saved
			// at +126. It then counts +124 up, and the call that takes it to 97 falls into
			// ORBS_Destroy.
			ORBS_801A143C:
			c.V1 = _mem.ReadU32(c.S1 + 100);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000u;
			c.V1 = c.V1 + 0x6FEC;
			c.A2 = c.V0 + c.V1;
			c.V1 = _mem.ReadU16(c.S1 + 126);
			c.V0 = 128;
			_mem.WriteU16(c.A2 + 50, (ushort)(0 & 0xFFFF));
			c.V0 = c.V0 - c.V1;
			_mem.WriteU16(c.A2 + 8, (ushort)(c.V0 & 0xFFFF));
			c.V0 = _mem.ReadU16(c.S1 + 124);
			c.V0 = c.V0 + 1;
			_mem.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
			c.V0 = _mem.ReadU16(c.S1 + 124);
			c.V0 = c.V0 < 97u ? 1u : 0u;
			if (c.V0 != 0)
			{
			    goto ORBS_801A159C;
			}

			// Removes the entity with DestroyEntity_rchi and returns through the normal restore
			// path. The setup handler also jumps here when bit 0 of its table byte is set.
			ORBS_Destroy:
			c.A0 = c.S1;
			c.RA = 0x801A14A4;
			DestroyEntity_rchi(c, m);
			goto ORBS_Return;

			// Fills a free record chosen by the tail. It writes fixed bytes at +12..+49 and a
			// 12-unit box centred on the entity's +2/+6, offset by entries from the tables at
			// 0x80181254 and 0x80181264 chosen by the low three bits of +130. It also sets 128 in
			// every triple byte, 0 at +19 and 55 at +50, so the record no longer reads as free.
			ORBS_SpawnSparkle:
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = 26;
			_mem.WriteU16(c.A2 + 26, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 433;
			_mem.WriteU16(c.A2 + 14, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 16;
			_mem.WriteU8(c.A2 + 48, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 24, (byte)(c.V0 & 0xFF));
			c.V0 = 80;
			_mem.WriteU8(c.A2 + 25, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 13, (byte)(c.V0 & 0xFF));
			c.V0 = 96;
			_mem.WriteU8(c.A2 + 36, (byte)(0 & 0xFF));
			_mem.WriteU8(c.A2 + 12, (byte)(0 & 0xFF));
			_mem.WriteU8(c.A2 + 49, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 37, (byte)(c.V0 & 0xFF));
			c.V1 = _mem.ReadU16(c.S1 + 130);
			c.S0 = _mem.ReadU16(c.S1 + 2);
			c.V1 = c.V1 & 7;
			c.V1 = c.V1 << 1;
			c.At = 0x80180000u;
			c.At = c.At + c.V1;
			c.V0 = _mem.ReadU16((uint)(c.At + 0x1254));
			c.V0 = c.S0 + c.V0;
			c.A0 = c.V0 - 6;
			c.V0 = c.V0 + 6;
			_mem.WriteU16(c.A2 + 32, (ushort)(c.A0 & 0xFFFF));
			_mem.WriteU16(c.A2 + 8, (ushort)(c.A0 & 0xFFFF));
			_mem.WriteU16(c.A2 + 44, (ushort)(c.V0 & 0xFFFF));
			_mem.WriteU16(c.A2 + 20, (ushort)(c.V0 & 0xFFFF));
			c.S0 = _mem.ReadU16(c.S1 + 6);
			c.At = 0x80180000u;
			c.At = c.At + c.V1;
			c.V1 = _mem.ReadU16((uint)(c.At + 0x1264));
			c.V0 = 128;
			_mem.WriteU8(c.A2 + 40, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 28, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 16, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 4, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 41, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 29, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 17, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 5, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 42, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 30, (byte)(c.V0 & 0xFF));
			c.V1 = c.S0 + c.V1;
			c.A0 = c.V1 - 6;
			c.V1 = c.V1 + 6;
			_mem.WriteU16(c.A2 + 22, (ushort)(c.A0 & 0xFFFF));
			_mem.WriteU16(c.A2 + 10, (ushort)(c.A0 & 0xFFFF));
			_mem.WriteU16(c.A2 + 46, (ushort)(c.V1 & 0xFFFF));
			_mem.WriteU16(c.A2 + 34, (ushort)(c.V1 & 0xFFFF));
			_mem.WriteU8(c.A2 + 18, (byte)(c.V0 & 0xFF));
			_mem.WriteU8(c.A2 + 6, (byte)(c.V0 & 0xFF));
			c.V0 = 0x7F;
			_mem.WriteU16(c.A2 + 38, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 55;
			_mem.WriteU8(c.A2 + 19, (byte)(0 & 0xFF));
			_mem.WriteU16(c.A2 + 50, (ushort)(c.V0 & 0xFFFF));
			goto ORBS_NextSparkleDelay;

			// Shared tail. For steps 0 and 1 it calls RCHI_BlinkItem with the entity and the
			// halfword at 0x8003C998, then runs the sparkle spawner. Later steps go straight to
			// the sparkle update.
			ORBS_801A159C:
			c.V0 = _mem.ReadU16(c.S1 + 44);
			c.V0 = c.V0 < 2u ? 1u : 0u;
			if (c.V0 == 0)
			{
			    goto ORBS_UpdateSparkles;
			}
			c.A1 = 0x80040000u;
			c.A1 = _mem.ReadU16((uint)(c.A1 - 0x3668));
			c.A0 = c.S1;
			c.RA = 0x801A15C0;
			RCHI_BlinkItem(c, m);
			// Follows three links from the entity's record, so sparkles use the fourth record of
			// the chain and those after it.
			c.V0 = _mem.ReadU32(c.S1 + 100);
			c.A3 = 2;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x80080000u;
			c.V0 = c.V0 + 0x6FEC;
			c.A2 = c.V1 + c.V0;
			do
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    c.A2 = _mem.ReadU32(c.A2 + 0);
			    c.A3 = c.A3 - 1;
			} while ((int)c.A3 >= 0);
			// +128 is a delay that is decremented while it is nonzero. At zero, the first of up to
			// four records holding 8 at +50 is filled. Whether or not a record was free, the delay
			// resets to 4 and +130 advances, so a spawn is tried every fifth call.
			c.V0 = _mem.ReadU16(c.S1 + 128);
			if (c.V0 != 0)
			{
			    c.A3 = 0;
			    goto ORBS_CountDownSparkle;
			}
			c.A3 = 0;
			c.V1 = 8;
			do
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    c.V0 = _mem.ReadU16(c.A2 + 50);
			    if (c.V0 == c.V1)
			    {
			        c.A3 = c.A3 + 1;
			        goto ORBS_SpawnSparkle;
			    }
			    c.A3 = c.A3 + 1;
			    c.A2 = _mem.ReadU32(c.A2 + 0);
			    c.V0 = (int)c.A3 < 4 ? 1u : 0u;
			} while (c.V0 != 0);

			ORBS_NextSparkleDelay:
			c.V0 = _mem.ReadU16(c.S1 + 130);
			c.V1 = 4;
			_mem.WriteU16(c.S1 + 128, (ushort)(c.V1 & 0xFFFF));
			c.V0 = c.V0 + 1;
			_mem.WriteU16(c.S1 + 130, (ushort)(c.V0 & 0xFFFF));
			goto ORBS_UpdateSparkles;

			ORBS_CountDownSparkle:
			c.V0 = _mem.ReadU16(c.S1 + 128);
			c.V0 = c.V0 - 1;
			_mem.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));

			// Ages every record from the fourth to the end of the chain whose +50 is not 8.
			ORBS_UpdateSparkles:
			c.V0 = _mem.ReadU32(c.S1 + 100);
			c.A3 = 2;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x80080000u;
			c.V0 = c.V0 + 0x6FEC;
			c.A2 = c.V1 + c.V0;
			do
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    c.A2 = _mem.ReadU32(c.A2 + 0);
			    c.A3 = c.A3 - 1;
			} while ((int)c.A3 >= 0);
			// With no fourth record, the whole update is skipped.
			if (c.A2 == 0)
			{
			    c.A3 = 8;
			}
			else
			{
			    c.A3 = 8;
			    do
			    {
			        ZalriVel.Runtime.Interrupts.Poll(c, m);
			        c.V0 = _mem.ReadU16(c.A2 + 50);
			        if (c.V0 != c.A3)
			        {
			            c.V0 = _mem.ReadU8(c.A2 + 19);
			            c.V0 = c.V0 & 3;
			            // When the age at +19 has nonzero low two bits, +22 and +46 each drop by 1
			            // while +10 and +34 take their previous values, so those pairs lag one
			            // call behind.
			            if (c.V0 != 0)
			            {
			                c.V1 = _mem.ReadU16(c.A2 + 22);
			                c.A0 = _mem.ReadU16(c.A2 + 46);
			                c.V0 = c.V1 - 1;
			                _mem.WriteU16(c.A2 + 22, (ushort)(c.V0 & 0xFFFF));
			                c.V0 = c.A0 - 1;
			                _mem.WriteU16(c.A2 + 10, (ushort)(c.V1 & 0xFFFF));
			                _mem.WriteU16(c.A2 + 46, (ushort)(c.V0 & 0xFFFF));
			                _mem.WriteU16(c.A2 + 34, (ushort)(c.A0 & 0xFFFF));
			            }
			            else
			            {
			                // On the other calls (age 0, 4, 8, ...), +46 and +34 drop by 2, +32
			                // rises by 1 and +44 drops by 1, with +8 and +20 taking the previous
			                // values.
			                c.V0 = _mem.ReadU16(c.A2 + 46);
			                c.V1 = _mem.ReadU16(c.A2 + 32);
			                c.A0 = _mem.ReadU16(c.A2 + 44);
			                c.V0 = c.V0 - 2;
			                _mem.WriteU16(c.A2 + 46, (ushort)(c.V0 & 0xFFFF));
			                _mem.WriteU16(c.A2 + 34, (ushort)(c.V0 & 0xFFFF));
			                c.V0 = c.V1 + 1;
			                _mem.WriteU16(c.A2 + 32, (ushort)(c.V0 & 0xFFFF));
			                c.V0 = c.A0 - 1;
			                _mem.WriteU16(c.A2 + 8, (ushort)(c.V1 & 0xFFFF));
			                _mem.WriteU16(c.A2 + 44, (ushort)(c.V0 & 0xFFFF));
			                _mem.WriteU16(c.A2 + 20, (ushort)(c.A0 & 0xFFFF));
			            }
			            // Each byte of the triples at +4, +16, +28 and +40 loses 6, and +19 gains
			            // 1. When +19 reaches 17 the record is freed with 8 at +50, so a sparkle
			            // that started at 128 ends at 128 - 17*6 = 26.
			            c.V1 = _mem.ReadU8(c.A2 + 40);
			            c.A0 = _mem.ReadU8(c.A2 + 41);
			            c.V0 = _mem.ReadU8(c.A2 + 19);
			            c.V1 = c.V1 - 6;
			            c.V0 = c.V0 + 1;
			            _mem.WriteU8(c.A2 + 19, (byte)(c.V0 & 0xFF));
			            c.V0 = _mem.ReadU8(c.A2 + 42);
			            c.A1 = _mem.ReadU8(c.A2 + 19);
			            c.A0 = c.A0 - 6;
			            _mem.WriteU8(c.A2 + 40, (byte)(c.V1 & 0xFF));
			            _mem.WriteU8(c.A2 + 28, (byte)(c.V1 & 0xFF));
			            _mem.WriteU8(c.A2 + 16, (byte)(c.V1 & 0xFF));
			            _mem.WriteU8(c.A2 + 4, (byte)(c.V1 & 0xFF));
			            _mem.WriteU8(c.A2 + 41, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A2 + 29, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A2 + 17, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A2 + 5, (byte)(c.A0 & 0xFF));
			            c.V0 = c.V0 - 6;
			            c.A1 = c.A1 < 17u ? 1u : 0u;
			            _mem.WriteU8(c.A2 + 42, (byte)(c.V0 & 0xFF));
			            _mem.WriteU8(c.A2 + 30, (byte)(c.V0 & 0xFF));
			            _mem.WriteU8(c.A2 + 18, (byte)(c.V0 & 0xFF));
			            if (c.A1 != 0)
			            {
			                _mem.WriteU8(c.A2 + 6, (byte)(c.V0 & 0xFF));
			            }
			            else
			            {
			                _mem.WriteU8(c.A2 + 6, (byte)(c.V0 & 0xFF));
			                _mem.WriteU16(c.A2 + 50, (ushort)(c.A3 & 0xFFFF));
			            }
			        }
			        c.A2 = _mem.ReadU32(c.A2 + 0);
			    } while (c.A2 != 0);
			}

			// Reloads RA and S0..S5 from the frame and releases its 80 bytes.
			ORBS_Return:
			c.RA = _mem.ReadU32(c.SP + 72);
			c.S5 = _mem.ReadU32(c.SP + 68);
			c.S4 = _mem.ReadU32(c.SP + 64);
			c.S3 = _mem.ReadU32(c.SP + 60);
			c.S2 = _mem.ReadU32(c.SP + 56);
			c.S1 = _mem.ReadU32(c.SP + 52);
			c.S0 = _mem.ReadU32(c.SP + 48);
			c.SP = c.SP + 80;
			return;

			// Handler for the object at S0. After RCHI_InitializeEntity it sets bit 0x10000 and
			// toggles bit 0x8000000 in +52, and gives a zero +48 the value 0x60. It then allocates
			// a chain through 0x8003C7B8 with 4 and 3, and a result of -1 resets the step to 0 and
			// returns.
			ORBS_801A1918:
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x594;
			c.RA = 0x801A1928;
			RCHI_InitializeEntity(c, m);
			c.V1 = 0x10000;
			c.V0 = _mem.ReadU32(c.S0 + 52);
			c.A0 = _mem.ReadU16(c.S0 + 48);
			c.V0 = c.V0 | c.V1;
			c.V1 = 0x8000000;
			c.V0 = c.V0 ^ c.V1;
			if (c.A0 != 0)
			{
			    _mem.WriteU32(c.S0 + 52, (uint)(c.V0));
			}
			else
			{
			    _mem.WriteU32(c.S0 + 52, (uint)(c.V0));
			    c.V0 = 0x60;
			    _mem.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
			}
			c.A0 = 4;
			c.V0 = 0x80040000u;
			c.V0 = _mem.ReadU32((uint)(c.V0 - 0x3848));
			c.A1 = 3;
			c.RA = 0x801A1968;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			if (c.A0 != c.V0)
			{
			    c.V0 = c.A0 << 1;
			}
			else
			{
			    c.V0 = c.A0 << 1;
			    _mem.WriteU16(c.S0 + 44, (ushort)(0 & 0xFFFF));
			    goto ORBS_LabelReturn;
			}
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000u;
			c.V1 = c.V1 + 0x6FEC;
			c.A1 = c.V0 + c.V1;
			// Stores the index at +100, sets bit 0x800000 in +52 and writes 8 to +50 of every
			// record in the chain. It then reads two bytes from the pointer at +124 into +128 and
			// +130 and moves the pointer past them to the string that ORBS_801A1BD8 draws.
			c.V0 = _mem.ReadU32(c.S0 + 52);
			c.V1 = 0x800000;
			_mem.WriteU32(c.S0 + 100, (uint)(c.A0));
			c.V0 = c.V0 | c.V1;
			if (c.A1 == 0)
			{
			    _mem.WriteU32(c.S0 + 52, (uint)(c.V0));
			}
			else
			{
			    _mem.WriteU32(c.S0 + 52, (uint)(c.V0));
			    c.V0 = 8;
			    do
			    {
			        ZalriVel.Runtime.Interrupts.Poll(c, m);
			        _mem.WriteU16(c.A1 + 50, (ushort)(c.V0 & 0xFFFF));
			        c.A1 = _mem.ReadU32(c.A1 + 0);
			    } while (c.A1 != 0);
			}
			c.A0 = _mem.ReadU32(c.S0 + 124);
			c.V0 = _mem.ReadU8(c.A0 + 0);
			_mem.WriteU16(c.S0 + 128, (ushort)(c.V0 & 0xFFFF));
			c.V0 = _mem.ReadU32(c.S0 + 124);
			c.V1 = _mem.ReadU8(c.A0 + 1);
			c.V0 = c.V0 + 2;
			_mem.WriteU32(c.S0 + 124, (uint)(c.V0));
			_mem.WriteU16(c.S0 + 130, (ushort)(c.V1 & 0xFFFF));
			goto ORBS_LabelReturn;

			// Clears a 0x40-wide area of height +130 at y 0x180. With w = +128 and h = +130, the
			// first record sits at (+2 - w/2, +6 - h/2) with w and h in its bytes +24 and +25.
			ORBS_801A19FC:
			c.A0 = c.SP + 32;
			c.A1 = 0;
			c.A2 = 0;
			c.V0 = 0x180;
			_mem.WriteU16(c.SP + 34, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x40;
			_mem.WriteU16(c.SP + 32, (ushort)(0 & 0xFFFF));
			_mem.WriteU16(c.SP + 36, (ushort)(c.V0 & 0xFFFF));
			c.V0 = _mem.ReadU16(c.S0 + 130);
			c.A3 = 0;
			_mem.WriteU16(c.SP + 38, (ushort)(c.V0 & 0xFFFF));
			c.RA = 0x801A1A2C;
			SoTN_main.ClearImage(c, m);
			c.V1 = _mem.ReadU32(c.S0 + 100);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000u;
			c.V1 = c.V1 + 0x6FEC;
			c.A1 = c.V0 + c.V1;
			if (c.A1 == 0)
			{
			    c.A2 = 0;
			}
			else
			{
			    c.A2 = 0;
			    c.A0 = 128;
			    while (true)
			    {
			        ZalriVel.Runtime.Interrupts.Poll(c, m);
			        if (c.A2 != 0)
			        {
			            c.V0 = 3;
			        }
			        else
			        {
			            c.V0 = 3;
			            c.V0 = 6;
			            _mem.WriteU8(c.A1 + 7, (byte)(c.V0 & 0xFF));
			            c.V0 = 16;
			            _mem.WriteU16(c.A1 + 26, (ushort)(c.V0 & 0xFFFF));
			            c.V0 = _mem.ReadU16(c.S0 + 128);
			            c.V1 = _mem.ReadU16(c.S0 + 2);
			            c.V0 = c.V0 >> 1;
			            c.V1 = c.V1 - c.V0;
			            _mem.WriteU16(c.A1 + 8, (ushort)(c.V1 & 0xFFFF));
			            c.V0 = _mem.ReadU16(c.S0 + 130);
			            c.V1 = _mem.ReadU16(c.S0 + 6);
			            _mem.WriteU8(c.A1 + 12, (byte)(0 & 0xFF));
			            _mem.WriteU8(c.A1 + 13, (byte)(c.A0 & 0xFF));
			            c.V0 = c.V0 >> 1;
			            c.V1 = c.V1 - c.V0;
			            _mem.WriteU16(c.A1 + 10, (ushort)(c.V1 & 0xFFFF));
			            c.V0 = _mem.ReadU8(c.S0 + 128);
			            _mem.WriteU8(c.A1 + 24, (byte)(c.V0 & 0xFF));
			            c.V1 = _mem.ReadU8(c.S0 + 130);
			            c.V0 = 417;
			            _mem.WriteU16(c.A1 + 14, (ushort)(c.V0 & 0xFFFF));
			            c.V0 = 509;
			            _mem.WriteU16(c.A1 + 38, (ushort)(c.V0 & 0xFFFF));
			            c.V0 = 8;
			            _mem.WriteU16(c.A1 + 50, (ushort)(c.V0 & 0xFFFF));
			            _mem.WriteU8(c.A1 + 25, (byte)(c.V1 & 0xFF));
			            goto ORBS_NextLabelPrim;
			        }
			        // The second record gets all four y values at +6 - h/2 - 4 and the third at +6
			        // + h/2 + 4. Both span x from +2 - w/2 - 4 to +2 + w/2 + 4, so +6 = 100 and h
			        // = 16 give y 88 and 112.
			        _mem.WriteU8(c.A1 + 7, (byte)(c.V0 & 0xFF));
			        c.V1 = _mem.ReadU16(c.S0 + 128);
			        c.V0 = _mem.ReadU16(c.S0 + 2);
			        c.V1 = c.V1 >> 1;
			        c.V0 = c.V0 - c.V1;
			        c.V0 = c.V0 - 4;
			        _mem.WriteU16(c.A1 + 32, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A1 + 8, (ushort)(c.V0 & 0xFFFF));
			        c.V1 = _mem.ReadU16(c.S0 + 128);
			        c.V0 = _mem.ReadU16(c.S0 + 2);
			        _mem.WriteU8(c.A1 + 40, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 28, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 16, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 4, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 41, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 29, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 17, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 5, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 42, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 30, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 18, (byte)(0 & 0xFF));
			        _mem.WriteU8(c.A1 + 6, (byte)(0 & 0xFF));
			        c.V1 = c.V1 >> 1;
			        c.V0 = c.V0 + c.V1;
			        c.V0 = c.V0 + 4;
			        _mem.WriteU16(c.A1 + 44, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A1 + 20, (ushort)(c.V0 & 0xFFFF));
			        c.V0 = 1;
			        if (c.A2 == c.V0)
			        {
			            c.V1 = _mem.ReadU16(c.S0 + 130);
			            c.V0 = _mem.ReadU16(c.S0 + 6);
			            _mem.WriteU8(c.A1 + 42, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 30, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 18, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 6, (byte)(c.A0 & 0xFF));
			            c.V1 = c.V1 >> 1;
			            c.V0 = c.V0 - c.V1;
			            c.V0 = c.V0 - 4;
			        }
			        else
			        {
			            c.V1 = _mem.ReadU16(c.S0 + 130);
			            c.V0 = _mem.ReadU16(c.S0 + 6);
			            _mem.WriteU8(c.A1 + 41, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 29, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 17, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 5, (byte)(c.A0 & 0xFF));
			            c.V1 = c.V1 >> 1;
			            c.V0 = c.V0 + c.V1;
			            c.V0 = c.V0 + 4;
			        }
			        _mem.WriteU16(c.A1 + 46, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A1 + 34, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A1 + 22, (ushort)(c.V0 & 0xFFFF));
			        _mem.WriteU16(c.A1 + 10, (ushort)(c.V0 & 0xFFFF));
			        c.V0 = 0x1FC;
			        _mem.WriteU16(c.A1 + 38, (ushort)(c.V0 & 0xFFFF));
			        c.V0 = 17;
			        _mem.WriteU16(c.A1 + 50, (ushort)(c.V0 & 0xFFFF));

			        ORBS_NextLabelPrim:
			        c.A1 = _mem.ReadU32(c.A1 + 0);
			        if (c.A1 == 0)
			        {
			            break;
			        }
			        c.A2 = c.A2 + 1;
			    }
			    c.A2 = c.A2 + 1;
			}
			c.V0 = _mem.ReadU16(c.S0 + 44);
			c.V0 = c.V0 + 1;
			goto ORBS_StoreLabelStep;

			// Clears (w/2)*h bytes at 0x8007EFE4 (64 by 32 gives 1024) and skips the loop when the
			// product is not positive. It then draws the string at +124 with RCHI_BlitChar using
			// w/2 as the fourth argument.
			ORBS_801A1BD8:
			c.V0 = _mem.ReadU16(c.S0 + 128);
			c.V1 = _mem.ReadU16(c.S0 + 130);
			c.V0 = c.V0 >> 1;
			long i_2 = (long)(int)c.V0 * (long)(int)c.V1;
			c.LO = (uint)i_2;
			c.HI = (uint)(i_2 >> 32);
			c.S2 = 0x80080000u;
			c.S2 = c.S2 - 0x101C;
			c.S1 = c.S2;
			c.A0 = _mem.ReadU32(c.S0 + 124);
			c.A2 = 0;
			c.V0 = c.LO;
			if ((int)c.V0 <= 0)
			{
			    _mem.WriteU16(c.SP + 40, (ushort)(0 & 0xFFFF));
			}
			else
			{
			    _mem.WriteU16(c.SP + 40, (ushort)(0 & 0xFFFF));
			    while (true)
			    {
			        ZalriVel.Runtime.Interrupts.Poll(c, m);
			        _mem.WriteU8(c.S1 + 0, (byte)(0 & 0xFF));
			        c.V0 = _mem.ReadU16(c.S0 + 128);
			        c.V1 = _mem.ReadU16(c.S0 + 130);
			        c.V0 = c.V0 >> 1;
			        long i_3 = (long)(int)c.V0 * (long)(int)c.V1;
			        c.LO = (uint)i_3;
			        c.HI = (uint)(i_3 >> 32);
			        c.A2 = c.A2 + 1;
			        c.V0 = c.LO;
			        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
			        if (c.V0 == 0)
			        {
			            break;
			        }
			        c.S1 = c.S1 + 1;
			    }
			    c.S1 = c.S1 + 1;
			    c.S1 = c.S2;
			}
			// S3 holds 1, the byte value that moves drawing to the second row.
			c.S3 = 1;
			while (true)
			{
			    ZalriVel.Runtime.Interrupts.Poll(c, m);
			    c.V0 = _mem.ReadU8(c.A0 + 0);
			    if (c.V0 == 0)
			    {
			        c.A1 = 0;
			        break;
			    }
			    c.A1 = 0;
			    // A byte of 1 is skipped, SP+40 is zeroed and drawing moves to 0x8007EFE4 + w*8,
			    // which is 16 rows of w/2 bytes. A byte of 0 ends the string.
			    if (c.V0 != c.S3)
			    {
			        c.A1 = c.SP + 40;
			    }
			    else
			    {
			        c.A1 = c.SP + 40;
			        c.V0 = _mem.ReadU16(c.S0 + 128);
			        c.A0 = c.A0 + 1;
			        _mem.WriteU16(c.SP + 40, (ushort)(0 & 0xFFFF));
			        c.V0 = c.V0 << 3;
			        c.S1 = c.S2 + c.V0;
			        continue;
			    }
			    c.A3 = _mem.ReadU16(c.S0 + 128);
			    c.A2 = c.S1;
			    c.A3 = c.A3 >> 1;
			    c.RA = 0x801A1C78;
			    RCHI_BlitChar(c, m);
			    c.A0 = c.V0;
			}
			// Uploads the buffer with LoadTPage, passing 0 in A1 to A3 and 0x180, w and h on the
			// stack, then resets +134 and advances the step.
			c.A0 = c.S2;
			c.V0 = 0x180;
			_mem.WriteU32(c.SP + 16, (uint)(c.V0));
			c.V0 = _mem.ReadU16(c.S0 + 128);
			c.A2 = 0;
			_mem.WriteU32(c.SP + 20, (uint)(c.V0));
			c.V0 = _mem.ReadU16(c.S0 + 130);
			c.A3 = 0;
			_mem.WriteU32(c.SP + 24, (uint)(c.V0));
			c.RA = 0x801A1CA8;
			SoTN_main.LoadTPage(c, m);
			goto ORBS_ResetLabelTimer;

			// Over eight calls counted in +134, the two records after the object's own record open
			// out by delta = (h + 8) * t / 8. The first sets +46/+34 to its +10 plus delta, and
			// the others set +22/+10 to their +34 minus delta. With h = 16, t = 8 gives 24, so the
			// record at y 88 reaches 112.
			ORBS_801A1CB0:
			c.V0 = _mem.ReadU16(c.S0 + 134);
			c.V1 = _mem.ReadU32(c.S0 + 100);
			c.V0 = c.V0 + 1;
			_mem.WriteU16(c.S0 + 134, (ushort)(c.V0 & 0xFFFF));
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.At = 0x80080000u;
			c.At = c.At + c.V0;
			c.A1 = _mem.ReadU32((uint)(c.At + 0x6FEC));
			if (c.A1 == 0)
			{
			    c.A2 = 0;
			}
			else
			{
			    c.A2 = 0;
			    while (true)
			    {
			        ZalriVel.Runtime.Interrupts.Poll(c, m);
			        if (c.A2 == 0)
			        {
			            c.V0 = _mem.ReadU16(c.S0 + 130);
			            c.V1 = _mem.ReadU16(c.S0 + 134);
			            c.V0 = c.V0 + 8;
			            long i_4 = (long)(int)c.V0 * (long)(int)c.V1;
			            c.LO = (uint)i_4;
			            c.HI = (uint)(i_4 >> 32);
			            c.V0 = c.LO;
			            // Adding 7 before the arithmetic shift makes a negative product round
			            // toward zero, like a signed division by 8.
			            if ((int)c.V0 < 0)
			            {
			                c.V0 = c.V0 + 7;
			            }
			            c.V0 = (uint)((int)c.V0 >> 3);
			            c.V1 = _mem.ReadU16(c.A1 + 10);
			            c.A0 = _mem.ReadU8(c.A1 + 18);
			            c.V1 = c.V1 + c.V0;
			            c.A0 = c.A0 - 16;
			            _mem.WriteU16(c.A1 + 46, (ushort)(c.V1 & 0xFFFF));
			            _mem.WriteU16(c.A1 + 34, (ushort)(c.V1 & 0xFFFF));
			            _mem.WriteU8(c.A1 + 18, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 6, (byte)(c.A0 & 0xFF));
			        }
			        else
			        {
			            c.V0 = _mem.ReadU16(c.S0 + 130);
			            c.V1 = _mem.ReadU16(c.S0 + 134);
			            c.V0 = c.V0 + 8;
			            long i_5 = (long)(int)c.V0 * (long)(int)c.V1;
			            c.LO = (uint)i_5;
			            c.HI = (uint)(i_5 >> 32);
			            c.V0 = c.LO;
			            if ((int)c.V0 < 0)
			            {
			                c.V0 = c.V0 + 7;
			            }
			            c.V0 = (uint)((int)c.V0 >> 3);
			            c.V1 = _mem.ReadU16(c.A1 + 34);
			            c.A0 = _mem.ReadU8(c.A1 + 41);
			            c.V1 = c.V1 - c.V0;
			            c.A0 = c.A0 - 16;
			            _mem.WriteU16(c.A1 + 22, (ushort)(c.V1 & 0xFFFF));
			            _mem.WriteU16(c.A1 + 10, (ushort)(c.V1 & 0xFFFF));
			            _mem.WriteU8(c.A1 + 41, (byte)(c.A0 & 0xFF));
			            _mem.WriteU8(c.A1 + 29, (byte)(c.A0 & 0xFF));
			        }
			        c.A1 = _mem.ReadU32(c.A1 + 0);
			        if (c.A1 == 0)
			        {
			            break;
			        }
			        c.A2 = c.A2 + 1;
			    }
			    c.A2 = c.A2 + 1;
			}
			// On the eighth call the counter is reset and the step advanced; otherwise the method
			// just returns.
			c.V1 = _mem.ReadU16(c.S0 + 134);
			c.V0 = 8;
			if (c.V1 != c.V0)
			{
			    goto ORBS_LabelReturn;
			}

			ORBS_ResetLabelTimer:
			c.V0 = _mem.ReadU16(c.S0 + 44);
			_mem.WriteU16(c.S0 + 134, (ushort)(0 & 0xFFFF));
			c.V0 = c.V0 + 1;

			ORBS_StoreLabelStep:
			_mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
			goto ORBS_LabelReturn;

			// Clears +50 of the object's own record (0x80086FEC + index*52 + 0x32) and counts +134
			// up. The object is destroyed once the count exceeds the limit at +48, which with the
			// 0x60 default is the call that takes +134 to 97.
			ORBS_801A1DB4:
			c.V1 = _mem.ReadU32(c.S0 + 100);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.At = 0x80080000u;
			c.At = c.At + c.V0;
			_mem.WriteU16(c.At + 0x701E, (ushort)(0 & 0xFFFF));
			c.V0 = _mem.ReadU16(c.S0 + 134);
			c.V0 = c.V0 + 1;
			_mem.WriteU16(c.S0 + 134, (ushort)(c.V0 & 0xFFFF));
			c.V1 = _mem.ReadU16(c.S0 + 134);
			c.V0 = _mem.ReadU16(c.S0 + 48);
			c.V0 = c.V0 < c.V1 ? 1u : 0u;
			if (c.V0 != 0)
			{
			    c.A0 = c.S0;
			    c.RA = 0x801A1E0C;
			    DestroyEntity_rchi(c, m);
			}

			// Reloads RA, S3, S2, S1 and S0 from the frame and releases its 80 bytes.
			ORBS_LabelReturn:
			c.RA = _mem.ReadU32(c.SP + 72);
			c.S3 = _mem.ReadU32(c.SP + 68);
			c.S2 = _mem.ReadU32(c.SP + 64);
			c.S1 = _mem.ReadU32(c.SP + 60);
			c.S0 = _mem.ReadU32(c.SP + 56);
			c.SP = c.SP + 80;
		}
	}
}
