/*
 * Steps per-frame stage state. Update_st0_Impl first counts down 32 halfword timers and one word
 * timer, then walks a table of 192 records of 0xBC bytes each. For each record it may cull it
 * through DestroyEntity_st0, step a table-driven halfword, gate it on a timer and flags, and
 * finally call the routine pointer at +0x28 through Dispatcher.Call. UpdateStageEntities_st0 makes
 * a narrower pass over the same table, and ST0_HitDetection runs ST0_HitDetection_Impl only when
 * PreHook.Run allows it. Values pass through CpuContext registers and fixed PSMemory addresses.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{ 
    public static partial class SoTN_st0
    {

        /// <summary>
        /// Record offsets below are from the record base in S1. S0 runs 0x48 ahead of it, so
        /// S0-0x20 is +0x28 and S0+0x10 is +0x58.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_st0_Impl(CpuContext c, IMemory m)
        {
	var mem = (PSMemory)m;
	// The 0x28-byte frame holds RA, S1 and S0, which are restored from the same slots before
	// return.
	c.SP -= 0x28;
	c.A0 = c.A0 ^ c.A0;
	c.A2 = 0x801C0000;
	c.A2 += 0x2584;
	c.A1 = 0x0000FFFF;
	mem.WriteU32(c.SP + 0x20, c.RA);
	mem.WriteU32(c.SP + 0x1C, c.S1);
	mem.WriteU32(c.SP + 0x18, c.S0);
	c.V0 = c.A0 << 16;
loc_801C51E0:
	Interrupts.Poll(c, m);
	// (i << 16) >> 15 sign-extends the 16-bit index and doubles it, giving the byte offset of
	// halfword i in the array at 0x801C2584. For example, i = 3 gives 6.
	c.V0 = (uint)((int)c.V0 >> 15);
	c.V1 = c.V0 + c.A2;
	c.V0 = mem.ReadU16(c.V1);
	if (c.V0 == 0) { c.V0 = c.A0 + 1; goto loc_801C5210; }
	c.V0 = c.A0 + 1;
	c.V0 = mem.ReadU16(c.V1);
	// Adding 0xFFFF and storing 16 bits decrements the value: 5 becomes 0x10004, stored as 4. Zero
	// entries are skipped, so they stay at zero.
	c.V0 = c.V0 + c.A1;
	mem.WriteU16(c.V1, (ushort)c.V0);
	c.V0 = c.A0 + 1;
loc_801C5210:
	c.A0 = c.V0;
	c.V0 = c.V0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
	if (c.V0 != 0) { c.V0 = c.A0 << 16; goto loc_801C51E0; }
	c.V0 = c.A0 << 16;
	c.V1 = 0x80090000;
	c.V1 = c.V1 + 0x7410;
	// The word at 0x80097410 counts down only while nonzero. When it reaches zero, the routine
	// addressed by the word at 0x8003C7B4 is called with the word at 0x80097414 in A0.
	c.V0 = mem.ReadU32(c.V1);
	if (c.V0 == 0) { c.V0 = c.V0 - 1; goto loc_801C5248; }
	c.V0 = c.V0 - 1;
	if (c.V0 != 0) { mem.WriteU32(c.V1, c.V0); goto loc_801C5248; }
	mem.WriteU32(c.V1, c.V0);
	c.A0 = 0x80090000;
	c.A0 = mem.ReadU32(c.A0 + 0x7414);
	c.V0 = 0x80040000;
	c.V0 = mem.ReadU32(c.V0 - 0x384C);
	c.RA = 0x801B1940;
	Dispatcher.Call(c, m, c.V0);
loc_801C5248:
	c.S1 = 0x80070000;
	c.S1 = c.S1 + 0x62D8;
	c.V0 = 0x80080000;
	c.V0 = c.V0 - 0x1028;
	// Records run from 0x800762D8 up to 0x8007EFD8 at a stride of 0xBC, which is 0x8D00 / 0xBC =
	// 192 records.
	c.V0 = (c.S1 < c.V0) ? 1u : 0u;
	if (c.V0 == 0) { c.S0 = c.S1 + 0x48; goto loc_801C67F4; }
	c.S0 = c.S1 + 0x48;
loc_801C5274:
	Interrupts.Poll(c, m);
	// A zero pointer at +0x28 skips the record. A zero halfword at +0x2C sends it straight to its
	// routine with none of the checks below.
	c.V0 = mem.ReadU32(c.S0 - 0x20);
	if (c.V0 == 0) goto loc_801C53A4;
	c.V0 = mem.ReadU16(c.S0 - 0x1C);
	if (c.V0 == 0) goto loc_801C53C0;
	c.A1 = mem.ReadU32(c.S0 - 0x14);
	// Flag word +0x34: bit 31 enables culling on the halfwords at +0x2 and +0x6. Bit 30 set picks
	// a margin of 0x40; clear picks 0x80.
	if ((int)c.A1 >= 0) { c.V0 = 0x2000000; goto loc_801C52E0; }
	c.V0 = 0x2000000;
	c.V0 = 0x40000000;
	c.V0 = c.A1 & c.V0;
	c.A0 = mem.ReadU16(c.S0 - 0x46);
	c.V1 = mem.ReadU16(c.S0 - 0x42);
	if (c.V0 == 0) { c.V0 = c.A0 + 0x40; goto loc_WideBounds; }
	c.V0 = c.A0 + 0x40;
	c.V0 = c.V0 & 0xFFFF;
	// Adding the margin and masking to 16 bits makes a signed range one unsigned compare. +0x2
	// passes from -0x40 to 0x140: 0xFFD0 gives 0x10, which passes, while 0x141 gives 0x181, which
	// fails.
	c.V0 = (c.V0 < 0x181) ? 1u : 0u;
	if (c.V0 == 0) { c.V0 = c.V1 + 0x40; goto loc_Destroy; }
	c.V0 = c.V1 + 0x40;
	c.V0 = c.V0 & 0xFFFF;
	c.V0 = (c.V0 < 0x161) ? 1u : 0u;
	if (c.V0 != 0) { c.V0 = 0x2000000; goto loc_801C52E0; }
	c.V0 = 0x2000000;
	goto loc_Destroy;
loc_WideBounds:
	c.V0 = c.A0 + 0x80;
	c.V0 = c.V0 & 0xFFFF;
	c.V0 = (c.V0 < 0x201) ? 1u : 0u;
	if (c.V0 == 0) { c.V0 = c.V1 + 0x80; goto loc_Destroy; }
	c.V0 = c.V1 + 0x80;
	c.V0 = c.V0 & 0xFFFF;
	c.V0 = (c.V0 < 0x1E1) ? 1u : 0u;
	if (c.V0 == 0) { c.V0 = 0x2000000; goto loc_Destroy; }
	c.V0 = 0x2000000;
loc_801C52E0:
	c.V0 = c.A1 & c.V0;
	if (c.V0 == 0) { c.V0 = c.A1 & 0xF; goto loc_801C5380; }
	c.V0 = c.A1 & 0xF;
	c.V0 = mem.ReadU16(c.S0 - 0x42);
	c.A0 = 0x80070000;
	c.A0 = mem.ReadU16(c.A0 + 0x3092);
	c.V1 = 0x80070000;
	c.V1 = mem.ReadU16(c.V1 + 0x30A8);
	c.V0 = c.V0 + c.A0;
	c.V1 = c.V1 << 8;
	c.V1 = c.V1 + 0x80;
	c.V0 = c.V0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	c.V1 = c.V1 << 16;
	c.V1 = (uint)((int)c.V1 >> 16);
	c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
	if (c.V1 == 0) { c.V0 = c.A1 & 0xF; goto loc_801C5380; }
	c.V0 = c.A1 & 0xF;
loc_Destroy:
	c.A0 = c.S1;
	c.RA = 0x801B1A40;
	// S1 is advanced here, and the jump bypasses both the shared advance and the routine call, so
	// a culled record is not updated.
	DestroyEntity_st0(c, m);
	c.S1 = c.S1 + 0xBC;
	goto loc_801C53B4;
loc_801C5380:
	if (c.V0 == 0) { c.V1 = c.A1 & 0x1; goto loc_BlinkDone; }
	c.V1 = c.A1 & 0x1;
	// While the low nibble is nonzero, the table at 0x801815EC is indexed by ((byte at +0x49) << 1
	// | flag bit 0) << 1. Byte 2 with bit 0 set reads offset 10. Each decrement flips bit 0, so
	// two entries alternate.
	c.V0 = mem.ReadU8(c.S0 + 0x1);
	c.V0 = c.V0 << 1;
	c.V0 = c.V0 | c.V1;
	c.V0 = c.V0 << 1;
	c.V1 = mem.ReadU32(c.S0 - 0x14);
	c.At = 0x80180000;
	c.At = c.At + c.V0;
	c.V0 = mem.ReadU16(c.At + 0x15EC);
	c.V1 = c.V1 - 1;
	mem.WriteU32(c.S0 - 0x14, c.V1);
	c.V1 = c.V1 & 0xF;
	// When the nibble reaches zero, the halfword at +0x6A replaces the table value at +0x16, and
	// +0x6A is cleared.
	if (c.V1 != 0) { mem.WriteU16(c.S0 - 0x32, (ushort)c.V0); goto loc_BlinkDone; }
	mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
	c.V0 = mem.ReadU16(c.S0 + 0x22);
	mem.WriteU16(c.S0 + 0x22, (ushort)0);
	mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
loc_BlinkDone:
	c.V0 = 0x20000000;
	// Bit 29 set with bit 28 clear repeats the 0x40-margin test, but a record outside it is only
	// skipped, not destroyed.
	c.V0 = c.A1 & c.V0;
	if (c.V0 == 0) { c.V0 = 0x10000000; goto loc_HitTimer; }
	c.V0 = 0x10000000;
	c.V0 = c.A1 & c.V0;
	if (c.V0 != 0) goto loc_HitTimer;
	c.V0 = mem.ReadU16(c.S0 - 0x46);
	c.V0 = c.V0 + 0x40;
	c.V0 = c.V0 & 0xFFFF;
	c.V0 = (c.V0 < 0x181) ? 1u : 0u;
	if (c.V0 == 0) goto loc_801C53A4;
	c.V0 = mem.ReadU16(c.S0 - 0x42);
	c.V0 = c.V0 + 0x40;
	c.V0 = c.V0 & 0xFFFF;
	c.V0 = (c.V0 < 0x161) ? 1u : 0u;
	if (c.V0 == 0) goto loc_801C53A4;
loc_HitTimer:
	c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x10);
	if (c.V0 == 0) { c.V1 = c.V0; goto loc_PauseCheck; }
	c.V1 = c.V0;
	c.V0 = c.V1 - 1;
	mem.WriteU16(c.S0 + 0x10, (ushort)c.V0);
	c.V0 = 0x100000;
	c.V0 = c.A1 & c.V0;
	if (c.V0 == 0) goto loc_801C53A4;
loc_PauseCheck:
	c.V0 = 0x80090000;
	// If the word at 0x800973FC is nonzero, a record runs only with flag bit 8 or 13 set, or with
	// bit 9 set while the low two bits of the word at 0x8003C8C4 are zero.
	c.V0 = mem.ReadU32(c.V0 + 0x73FC);
	if (c.V0 == 0) { c.V0 = c.A1 & 0x2100; goto loc_801C53C0; }
	c.V0 = c.A1 & 0x2100;
	if (c.V0 != 0) { c.V0 = c.A1 & 0x200; goto loc_801C53C0; }
	c.V0 = c.A1 & 0x200;
	if (c.V0 == 0) goto loc_801C53A4;
	c.V0 = 0x80040000;
	c.V0 = mem.ReadU32(c.V0 - 0x373C);
	c.V0 = c.V0 & 0x3;
	if (c.V0 != 0) goto loc_801C53A4;
loc_801C53C0:
	c.V0 = mem.ReadU32(c.S0 - 0x20);
	c.At = 0x80070000;
	// The record address goes into the word at 0x8006C3B8 and into A0 before its +0x28 routine is
	// called. Afterwards, +0x44 and +0x48 are cleared.
	mem.WriteU32(c.At - 0x3C48, c.S1);
	c.A0 = c.S1;
	c.RA = 0x801B1B60;
	Dispatcher.Call(c, m, c.V0);
	mem.WriteU16(c.S0 - 0x4, (ushort)0);
	mem.WriteU8(c.S0, (byte)0);
loc_801C53A4:
	c.S1 = c.S1 + 0xBC;
loc_801C53B4:
	c.V0 = 0x80080000;
	c.V0 = c.V0 - 0x1028;
	c.V0 = (c.S1 < c.V0) ? 1u : 0u;
	if (c.V0 == 0) { c.S0 = c.S0 + 0xBC; goto loc_801C67F4; }
	c.S0 = c.S0 + 0xBC;
	goto loc_801C5274;
loc_801C67F4:
	c.RA = mem.ReadU32(c.SP + 0x20);
	c.S1 = mem.ReadU32(c.SP + 0x1C);
	c.S0 = mem.ReadU32(c.SP + 0x18);
	c.SP += 0x28;
    }

        /// <summary>
        /// Same 192-record walk, with no culling or timer gating. A record with a nonzero +0x2C
        /// halfword runs only if flag bit 16 is set, after the same nibble step using the table
        /// base held in S2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_st0(CpuContext c, IMemory m)
        {
	var mem = (PSMemory)m;
	c.SP -= 0x20;
	mem.WriteU32(c.SP + 0x14, c.S1);
	c.S1 = 0x80070000;
	c.S1 = c.S1 + 0x62D8;
	c.V0 = 0x80080000;
	c.V0 = c.V0 - 0x1028;
	c.V0 = (c.S1 < c.V0) ? 1u : 0u;
	mem.WriteU32(c.SP + 0x1C, c.RA);
	mem.WriteU32(c.SP + 0x18, c.S2);
	if (c.V0 == 0) { mem.WriteU32(c.SP + 0x10, c.S0); goto loc_801C67F4; }
	mem.WriteU32(c.SP + 0x10, c.S0);
	c.S2 = 0x80180000;
	c.S2 = c.S2 + 0x15EC;
	c.S0 = c.S1 + 0x48;
loc_801C58DC:
	Interrupts.Poll(c, m);
	c.V0 = mem.ReadU32(c.S0 - 0x20);
	if (c.V0 == 0) goto loc_801C67EC;
	c.V0 = mem.ReadU16(c.S0 - 0x1C);
	if (c.V0 == 0) { c.V0 = 0x10000; goto loc_801C5918; }
	c.V0 = 0x10000;
	c.V1 = mem.ReadU32(c.S0 - 0x14);
	c.V0 = c.V1 & c.V0;
	if (c.V0 == 0) { c.V0 = c.V1 & 0xF; goto loc_801C67EC; }
	c.V0 = c.V1 & 0xF;
	if (c.V0 == 0) goto loc_801C5918;
	c.V0 = mem.ReadU8(c.S0 + 0x1);
	c.V1 = mem.ReadU16(c.S0 - 0x14);
	c.V0 = c.V0 << 1;
	c.V1 = c.V1 & 0x1;
	c.V0 = c.V0 | c.V1;
	c.V0 = c.V0 << 1;
	c.V0 = c.V0 + c.S2;
	c.V1 = mem.ReadU32(c.S0 - 0x14);
	c.V0 = mem.ReadU16(c.V0);
	c.V1 = c.V1 - 1;
	mem.WriteU32(c.S0 - 0x14, c.V1);
	c.V1 = c.V1 & 0xF;
	if (c.V1 != 0) { mem.WriteU16(c.S0 - 0x32, (ushort)c.V0); goto loc_801C5918; }
	mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
	c.V0 = mem.ReadU16(c.S0 + 0x22);
	mem.WriteU16(c.S0 + 0x22, (ushort)0);
	mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
loc_801C5918:
	c.V0 = mem.ReadU32(c.S0 - 0x20);
	c.At = 0x80070000;
	mem.WriteU32(c.At - 0x3C48, c.S1);
	c.A0 = c.S1;
	c.RA = 0x801B1C64;
	Dispatcher.Call(c, m, c.V0);
	mem.WriteU16(c.S0 - 0x4, (ushort)0);
	mem.WriteU8(c.S0, (byte)0);
loc_801C67EC:
	c.S1 = c.S1 + 0xBC;
	c.V0 = 0x80080000;
	c.V0 = c.V0 - 0x1028;
	c.V0 = (c.S1 < c.V0) ? 1u : 0u;
	if (c.V0 == 0) { c.S0 = c.S0 + 0xBC; goto loc_801C67F4; }
	c.S0 = c.S0 + 0xBC;
	goto loc_801C58DC;
loc_801C67F4:
	c.RA = mem.ReadU32(c.SP + 0x1C);
	c.S2 = mem.ReadU32(c.SP + 0x18);
	c.S1 = mem.ReadU32(c.SP + 0x14);
	c.S0 = mem.ReadU32(c.SP + 0x10);
	c.SP += 0x20;
}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ST0_HitDetection(CpuContext c, IMemory m)
        {
            // When PreHook.Run returns false for WidescreenPatch.HitDetectionWide,
            // ST0_HitDetection_Impl is not run.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            ST0_HitDetection_Impl(c, m);
        }
    }
}
