/*
 * Advances one entity by one frame through a step-driven state machine and, in its later steps,
 * places a chain of linked draw records around it. The entity pointer arrives in A0. The 16-bit
 * step at offset 44 selects a target from a word table at 0x801A0000+28544. Each handler waits on
 * a counter, advances the step, or both, so the entity moves on over later calls. One group of
 * handlers works through S0, with timers at offset 124 and calls to 0x801BBDC0 when the step
 * changes. The other group works through S2: it obtains a record index, moves the entity with a
 * decaying velocity, fades, grows, spins and shrinks a ring of six projected quads, and finally
 * destroys the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo6 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntityCrashReboundStone(CpuContext c, IMemory m)
    {
		var mem = (PSMemory)m;
		long product;
		// Reserves a 24-byte frame holding the caller's S0 and RA. S0 then keeps the entity
		// pointer across calls, because A0 is reused for arguments.
		c.SP = c.SP - 24;
		mem.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 20, c.RA);
		// Step values of 8 and above go straight to L_Return without running any handler.
		c.V1 = (ushort)mem.ReadU16(c.S0 + 44);
		c.V0 = c.V1 < 8 ? 1u : 0;
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
			goto L_Return;
		}
		// Each table entry is four bytes, so step 3 reads the word at 0x801A0000+28544+12.
		c.V0 = c.V1 << 2;
		c.At = 0x801A0000;
		c.At = c.At + c.V0;
		c.V0 = (uint)mem.ReadU32(c.At + 28544);
		// The word read is an address. Listed addresses jump to the matching label; any other
		// value is passed to the dispatcher, which runs the code at that address.
		switch (c.V0) {
			case 0x801C8F7C: goto L_801C8F7C;
			case 0x801C8F98: goto L_801C8F98;
			case 0x801C8FB4: goto L_801C8FB4;
			case 0x801C8FD4: goto L_801C8FD4;
			case 0x801C902C: goto L_801C902C;
			case 0x801C968C: goto L_801C968C;
			case 0x801C9830: goto L_801C9830;
			case 0x801C9878: goto L_801C9878;
			case 0x801C98E0: goto L_801C98E0;
			case 0x801C9974: goto L_801C9974;
			case 0x801C9998: goto L_801C9998;
			case 0x801C99E0: goto L_801C99E0;
			case 0x801C9A14: goto L_801C9A14;
			case 0x801C9A5C: goto L_801C9A5C;
			case 0x801C9AA8: goto L_801C9AA8;
		}
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		return;
	// Initial step: stores 0x10000000 at offset 52, loads 20 into the counter at offset 124 and
	// advances the step, then continues into the countdown within the same call.
	L_801C8F7C:
		c.V0 = 0x10000000;
		mem.WriteU32(c.S0 + 52, c.V0);
		c.V0 = (ushort)mem.ReadU16(c.S0 + 44);
		c.V1 = 0x14;
		mem.WriteU16(c.S0 + 124, (ushort)c.V1);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
	// Only the low 16 bits are tested, so the step stays here until the counter reaches 0.
	// Starting from 20, that is the twentieth decrement, and the first decrement happens in the
	// same call as the initial step.
	L_801C8F98:
		c.V0 = (ushort)mem.ReadU16(c.S0 + 124);
		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S0 + 124, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0) goto L_Return;
	// Calls 0x801BBDC0 with the entity and 0x39, advances the step and falls into the count-up
	// below.
	L_801C8FB4:
		c.A0 = c.S0;
		c.A1 = 0x39;
		c.A2 = 0;
		c.RA = 0x801C8FC4;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0);
		c.V0 = (ushort)mem.ReadU16(c.S0 + 44);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
	// The countdown leaves counter 124 at 0, and it now counts up. The value is sign-extended
	// before the signed compare, so this step ends on the call where it reaches 11.
	L_801C8FD4:
		c.V0 = (ushort)mem.ReadU16(c.S0 + 124);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 124, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < 11 ? 1u : 0;
		c.A0 = c.S0;
		if (c.V0 != 0) goto L_Return;
		// At 11 the counter is cleared, the words at offsets 0 and 4 become 0x800000 and 0, and
		// 0x801BBDC0 is called with 0x10004 before the step advances.
		c.A1 = 0x10004;
		c.A2 = 0;
		c.V0 = 0x800000;
		mem.WriteU16(c.S0 + 124, (ushort)0);
		mem.WriteU32(c.S0, c.V0);
		mem.WriteU32(c.S0 + 4, 0);
		c.RA = 0x801C9018;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0);
		c.V0 = (ushort)mem.ReadU16(c.S0 + 44);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 44, (ushort)c.V0);
		goto L_Return;
	// Once the counter reaches 16, destroys the entity, sets the 16-bit global at 0x801D0000+5734
	// to 1 and calls 0x801BBDC0 with 0x3A, still passing the same entity pointer.
	L_801C902C:
		c.V0 = (ushort)mem.ReadU16(c.S0 + 124);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S0 + 124, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < 16 ? 1u : 0;
		if (c.V0 != 0) goto L_Return;
		c.A0 = c.S0;
		c.RA = 0x801C9058;
		DestroyEntity_bo6(c, m);
		c.V0 = 1;
		c.At = 0x801D0000;
		mem.WriteU16(c.At + 5734, (ushort)c.V0);
		c.A0 = c.S0;
		c.A1 = 0x3A;
		c.A2 = 0;
		c.RA = 0x801C9074;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0);
	// Common exit for the S0 handlers: restores RA and S0 and releases the 24-byte frame.
	L_Return:
		c.RA = (uint)mem.ReadU32(c.SP + 20);
		c.S0 = (uint)mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
		return;
	// Calls the function stored at 0x80040000-14408 with 4 and 7. Its sign-extended 16-bit result
	// is kept at offset 100 as a record index.
	L_801C968C:
		c.A0 = 4;
		c.V0 = 0x80040000;
		c.V0 = (uint)mem.ReadU32(c.V0 - 14408);
		c.A1 = 7;
		c.RA = 0x801C96A4;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V1 = 0xFFFFFFFF;
		// A result of -1 is still stored at offset 100. The entity is then destroyed, the flag at
		// 0x801D0000+5734 is set to 1 and no records are written.
		if (c.V0 != c.V1) goto L_SetupStone;
		mem.WriteU32(c.S2 + 100, c.V0);
		c.A0 = c.S2;
		c.RA = 0x801C96C0;
		DestroyEntity_bo6(c, m);
		c.V0 = 1;
		c.At = 0x801D0000;
		mem.WriteU16(c.At + 5734, (ushort)c.V0);
		goto L_ReturnFrame;
	L_SetupStone:
		mem.WriteU32(c.S2 + 100, c.V0);
		// Offsets 0 and 4 are copied from the words at 0x80070000+25304 and +25308, and offset 12
		// is set to -0x40000.
		c.V0 = 0x10800000;
		mem.WriteU32(c.S2 + 52, c.V0);
		c.V0 = 0x80070000;
		c.V0 = (uint)mem.ReadU32(c.V0 + 25304);
		c.A0 = (ushort)mem.ReadU16(c.S2 + 20);
		mem.WriteU32(c.S2, c.V0);
		c.V1 = 0x80070000;
		c.V1 = (uint)mem.ReadU32(c.V1 + 25308);
		c.V0 = 0xFFFC0000;
		mem.WriteU32(c.S2 + 12, c.V0);
		// A nonzero halfword at offset 20 gives offset 8 = 0xC0000, offset 136 = 0x18000 and
		// offset 126 = -0x200. Zero gives the mirrored -0xC0000, -0x18000 and 0x200.
		if (c.A0 == 0) goto L_FacingZero;
		mem.WriteU32(c.S2 + 4, c.V1);
		c.V0 = 0x10000;
		c.V0 = c.V0 | 0x8000;
		c.V1 = 0xC0000;
		mem.WriteU32(c.S2 + 136, c.V0);
		c.V0 = 0xFFFFFE00;
		goto L_SetupDone;
	L_FacingZero:
		mem.WriteU32(c.S2 + 4, c.V1);
		c.V0 = 0xFFFE0000;
		c.V0 = c.V0 | 0x8000;
		c.V1 = 0xFFF40000;
		mem.WriteU32(c.S2 + 136, c.V0);
		c.V0 = 0x200;
	L_SetupDone:
		mem.WriteU32(c.S2 + 8, c.V1);
		mem.WriteU16(c.S2 + 126, (ushort)c.V0);
		// These registers hold the values written into every record after the first.
		c.S3 = 0;
		c.T2 = 0x1C;
		c.T1 = 0x1AE;
		c.A2 = 0x20;
		c.A1 = 0x30;
		c.A0 = 0x10;
		c.T0 = 0xC1;
		c.V1 = (uint)mem.ReadU32(c.S2 + 100);
		c.A3 = 8;
		// Multiplies the index by 52 with shifts and adds: ((v*2+v)*4+v)*4 = 52v. Index 2
		// therefore addresses the 52-byte record at 0x80080000+28652+104. The same sequence recurs
		// wherever offset 100 becomes a record address.
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 28652;
		c.S1 = c.V0 + c.V1;
		c.V0 = 0x1E;
		mem.WriteU16(c.S1 + 26, (ushort)c.V0);
		c.V0 = 0x17F;
		mem.WriteU16(c.S1 + 14, (ushort)c.V0);
		c.V0 = 0x98;
		mem.WriteU8(c.S1 + 36, (byte)c.V0);
		mem.WriteU8(c.S1 + 12, (byte)c.V0);
		c.V0 = 0xD8;
		mem.WriteU8(c.S1 + 25, (byte)c.V0);
		mem.WriteU8(c.S1 + 13, (byte)c.V0);
		c.V0 = 0xA8;
		mem.WriteU8(c.S1 + 48, (byte)c.V0);
		mem.WriteU8(c.S1 + 24, (byte)c.V0);
		c.V0 = 0xF0;
		mem.WriteU8(c.S1 + 49, (byte)c.V0);
		mem.WriteU8(c.S1 + 37, (byte)c.V0);
		c.V0 = 0xC2;
		mem.WriteU16(c.S1 + 38, (ushort)c.V0);
		c.V0 = 8;
		mem.WriteU16(c.S1 + 50, (ushort)c.V0);
		// The word at offset 0 of each record is followed as a pointer to the next record. The
		// first record is filled with its own values, and the loop fills the records after it.
		c.S1 = (uint)mem.ReadU32(c.S1);
		c.S3 = c.S3 + 1;
	// S3 is compared before it is incremented, so the body runs for S3 = 1 to 6. That fills six
	// records after the first, seven in all.
	L_ColorLoop:
		Interrupts.Poll(c, m);
		c.V0 = (int)c.S3 < 6 ? 1u : 0;
		mem.WriteU16(c.S1 + 26, (ushort)c.T2);
		mem.WriteU16(c.S1 + 14, (ushort)c.T1);
		mem.WriteU8(c.S1 + 36, (byte)c.A2);
		mem.WriteU8(c.S1 + 12, (byte)c.A2);
		mem.WriteU8(c.S1 + 48, (byte)c.A1);
		mem.WriteU8(c.S1 + 24, (byte)c.A1);
		mem.WriteU8(c.S1 + 25, (byte)0);
		mem.WriteU8(c.S1 + 13, (byte)0);
		mem.WriteU8(c.S1 + 49, (byte)c.A0);
		mem.WriteU8(c.S1 + 37, (byte)c.A0);
		mem.WriteU16(c.S1 + 38, (ushort)c.T0);
		mem.WriteU16(c.S1 + 50, (ushort)c.A3);
		c.S1 = (uint)mem.ReadU32(c.S1);
		c.S3 = c.S3 + 1;
		if (c.V0 != 0) goto L_ColorLoop;
		// Seeds the word at 0x801D0000+4332 with 0x60, which is later the second argument in
		// L_CheckSound. Offset 132 is set to 0x40 before the step advances.
		c.V0 = 0x60;
		c.At = 0x801D0000;
		mem.WriteU32(c.At + 4332, c.V0);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		c.V1 = 0x40;
		mem.WriteU16(c.S2 + 132, (ushort)c.V1);
		goto L_IncStep;
	// Clears bit 0x8 in the halfword at offset 50 of the first record only, then advances the step
	// and falls into the motion step.
	L_801C9830:
		c.V1 = (uint)mem.ReadU32(c.S2 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 28652;
		c.S1 = c.V0 + c.V1;
		c.V0 = (ushort)mem.ReadU16(c.S1 + 50);
		c.V0 = c.V0 & 0xFFF7;
		mem.WriteU16(c.S1 + 50, (ushort)c.V0);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S2 + 44, (ushort)c.V0);
	// Offset 0 gains the x step at offset 8, which then loses offset 136. Offset 4 gains the y
	// step at offset 12, which then loses 0x8000. If offset 130 starts at 0, eight calls remove
	// 8*0x18000 = 0xC0000, cancelling an x step of 0xC0000, while the y step goes from -0x40000 to
	// -0x80000.
	L_801C9878:
		c.V0 = (uint)mem.ReadU32(c.S2);
		c.V1 = (uint)mem.ReadU32(c.S2 + 8);
		c.A0 = (uint)mem.ReadU32(c.S2 + 12);
		c.A1 = (uint)mem.ReadU32(c.S2 + 136);
		c.V0 = c.V0 + c.V1;
		mem.WriteU32(c.S2, c.V0);
		c.V0 = (uint)mem.ReadU32(c.S2 + 4);
		c.V1 = (uint)mem.ReadU32(c.S2 + 8);
		c.V0 = c.V0 + c.A0;
		c.V1 = c.V1 - c.A1;
		mem.WriteU32(c.S2 + 8, c.V1);
		c.V1 = (uint)mem.ReadU32(c.S2 + 12);
		c.A0 = 0xFFFF8000;
		mem.WriteU32(c.S2 + 4, c.V0);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
		c.V1 = c.V1 + c.A0;
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S2 + 130, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < 8 ? 1u : 0;
		mem.WriteU32(c.S2 + 12, c.V1);
		if (c.V0 != 0) goto L_Update;
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		mem.WriteU16(c.S2 + 130, (ushort)0);
		goto L_IncStep;
	// Once offset 130 reaches 6, writes 0x19F to offset 14 of the first record and ORs 0x35 into
	// its offset 50. It then clears bit 0x8 at offset 50 in the six records that follow.
	L_801C98E0:
		c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S2 + 130, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < 6 ? 1u : 0;
		c.S3 = 0;
		if (c.V0 != 0) goto L_Update;
		c.V1 = (uint)mem.ReadU32(c.S2 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 28652;
		c.S1 = c.V0 + c.V1;
		c.V0 = (ushort)mem.ReadU16(c.S1 + 50);
		c.V1 = 0x19F;
		mem.WriteU16(c.S1 + 14, (ushort)c.V1);
		c.V0 = c.V0 | 0x35;
		mem.WriteU16(c.S1 + 50, (ushort)c.V0);
		c.S1 = (uint)mem.ReadU32(c.S1);
	L_FlagLoop:
		Interrupts.Poll(c, m);
		c.V0 = (ushort)mem.ReadU16(c.S1 + 50);
		c.S3 = c.S3 + 1;
		c.V0 = c.V0 & 0xFFF7;
		mem.WriteU16(c.S1 + 50, (ushort)c.V0);
		c.V0 = (int)c.S3 < 6 ? 1u : 0;
		c.S1 = (uint)mem.ReadU32(c.S1);
		if (c.V0 != 0) goto L_FlagLoop;
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		mem.WriteU16(c.S2 + 130, (ushort)0);
		goto L_IncStep;
	// Decreases offset 132 by 4 per call. From 0x40 this takes 16 calls, and the step advances on
	// the call where the value stops being positive.
	L_801C9974:
		c.V0 = (ushort)mem.ReadU16(c.S2 + 132);
		c.V0 = c.V0 - 4;
		mem.WriteU16(c.S2 + 132, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if ((int)c.V0 > 0) goto L_Update;
		goto L_LoadStep;
	// Sets bit 0x8 at offset 50 of the first record and advances the step.
	L_801C9998:
		c.V1 = (uint)mem.ReadU32(c.S2 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 28652;
		c.S1 = c.V0 + c.V1;
		c.V0 = (ushort)mem.ReadU16(c.S1 + 50);
		c.V0 = c.V0 | 0x8;
		mem.WriteU16(c.S1 + 50, (ushort)c.V0);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S2 + 44, (ushort)c.V0);
	// Turns the angle at offset 124 by 128 per call, wrapped to 12 bits. Offset 128 grows by 4
	// until it reaches 48, which takes 12 calls from 0.
	L_801C99E0:
		c.V1 = (ushort)mem.ReadU16(c.S2 + 124);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 128);
		c.V1 = c.V1 + 128;
		c.V1 = c.V1 & 0xFFF;
		c.V0 = c.V0 + 4;
		mem.WriteU16(c.S2 + 128, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < 48 ? 1u : 0;
		mem.WriteU16(c.S2 + 124, (ushort)c.V1);
		if (c.V0 != 0) goto L_Update;
		goto L_LoadStep;
	// Keeps turning for 30 calls, counted in offset 130. It then calls 0x801BBDC0 with 0x3C,
	// clears the counter and advances the step.
	L_801C9A14:
		c.V1 = (ushort)mem.ReadU16(c.S2 + 124);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
		c.V1 = c.V1 + 128;
		c.V1 = c.V1 & 0xFFF;
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S2 + 130, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < 30 ? 1u : 0;
		mem.WriteU16(c.S2 + 124, (ushort)c.V1);
		if (c.V0 != 0) goto L_Update;
		c.A0 = c.S2;
		c.A1 = 0x3C;
		c.A2 = 0;
		c.RA = 0x801C9A50;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		mem.WriteU16(c.S2 + 130, (ushort)0);
		goto L_IncStep;
	// Turns for 96 more calls, then sets the flag at 0x801D0000+5734 to 1 and advances the step.
	L_801C9A5C:
		c.V1 = (ushort)mem.ReadU16(c.S2 + 124);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 130);
		c.V1 = c.V1 + 128;
		c.V1 = c.V1 & 0xFFF;
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S2 + 130, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (int)c.V0 < 96 ? 1u : 0;
		mem.WriteU16(c.S2 + 124, (ushort)c.V1);
		if (c.V0 != 0) goto L_Update;
		c.V0 = 1;
		c.At = 0x801D0000;
		mem.WriteU16(c.At + 5734, (ushort)c.V0);
	// L_LoadStep reloads the step for handlers that do not already hold it in V0. L_IncStep stores
	// step+1, and both continue to L_Update.
	L_LoadStep:
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
	L_IncStep:
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S2 + 44, (ushort)c.V0);
		goto L_Update;
	// Keeps turning while offset 128 shrinks by 2 per call. From 48 it reaches 0 after 24 calls,
	// and the entity is then destroyed instead of drawn.
	L_801C9AA8:
		c.V0 = (ushort)mem.ReadU16(c.S2 + 124);
		c.V1 = (ushort)mem.ReadU16(c.S2 + 128);
		c.V0 = c.V0 + 128;
		c.V0 = c.V0 & 0xFFF;
		c.V1 = c.V1 - 2;
		mem.WriteU16(c.S2 + 128, (ushort)c.V1);
		c.V1 = c.V1 << 16;
		mem.WriteU16(c.S2 + 124, (ushort)c.V0);
		if ((int)c.V1 > 0) goto L_Update;
		c.A0 = c.S2;
		c.RA = 0x801C9AD4;
		DestroyEntity_bo6(c, m);
		goto L_ReturnFrame;
	// The sign-extended angle triggers the call only at 0x100, 0x500, 0x900 or 0xD00. These values
	// are 0x400 apart on the 12-bit circle that the masking keeps.
	L_Update:
		c.V1 = (uint)(short)mem.ReadU16(c.S2 + 124);
		c.V0 = 0x100;
		if (c.V1 == c.V0) goto L_CheckSound;
		c.V0 = 0x500;
		if (c.V1 == c.V0) goto L_CheckSound;
		c.V0 = 0x900;
		if (c.V1 == c.V0) goto L_CheckSound;
		c.V0 = 0xD00;
		c.S3 = 0;
		if (c.V1 != c.V0) goto L_Draw;
	// The call is made only for steps below 9 and passes 0x625, the value at 0x801D0000+4332, and
	// 0. From step 5 on, that value then drops by 4 and is clamped at 0; from 0x60 it reaches 0
	// after 24 drops.
	L_CheckSound:
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		c.V0 = c.V0 < 9 ? 1u : 0;
		c.S3 = 0;
		if (c.V0 == 0) goto L_Draw;
		c.A0 = 0x625;
		c.A1 = 0x801D0000;
		c.A1 = (uint)mem.ReadU32(c.A1 + 4332);
		c.V0 = 0x80040000;
		c.V0 = (uint)mem.ReadU32(c.V0 - 14248);
		c.A2 = 0;
		c.RA = 0x801C9B38;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 44);
		c.V0 = c.V0 < 5 ? 1u : 0;
		if (c.V0 != 0) goto L_ClampVolume;
		c.V0 = 0x801D0000;
		c.V0 = (uint)mem.ReadU32(c.V0 + 4332);
		c.V0 = c.V0 - 4;
		c.At = 0x801D0000;
		mem.WriteU32(c.At + 4332, c.V0);
	L_ClampVolume:
		c.V0 = 0x801D0000;
		c.V0 = (uint)mem.ReadU32(c.V0 + 4332);
		c.S3 = 0;
		if ((int)c.V0 >= 0) goto L_Draw;
		c.At = 0x801D0000;
		mem.WriteU32(c.At + 4332, 0);
	// Places the first record as a quad 16 wide and 24 tall, centred on the halfwords at entity
	// offsets 2 and 6. The low byte of offset 132 is copied into the byte groups at record offsets
	// 4, 16, 28 and 40.
	L_Draw:
		c.V1 = (uint)mem.ReadU32(c.S2 + 100);
		c.A0 = (ushort)mem.ReadU16(c.S2 + 2);
		c.A1 = (ushort)mem.ReadU16(c.S2 + 6);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 28652;
		c.S1 = c.V0 + c.V1;
		c.V0 = c.A0 - 8;
		c.V1 = c.A0 + 8;
		c.A0 = c.A1 - 0xC;
		c.A1 = c.A1 + 0xC;
		mem.WriteU16(c.S1 + 32, (ushort)c.V0);
		mem.WriteU16(c.S1 + 8, (ushort)c.V0);
		mem.WriteU16(c.S1 + 44, (ushort)c.V1);
		mem.WriteU16(c.S1 + 20, (ushort)c.V1);
		mem.WriteU16(c.S1 + 22, (ushort)c.A0);
		mem.WriteU16(c.S1 + 10, (ushort)c.A0);
		mem.WriteU16(c.S1 + 46, (ushort)c.A1);
		mem.WriteU16(c.S1 + 34, (ushort)c.A1);
		c.V0 = (ushort)mem.ReadU8(c.S2 + 132);
		mem.WriteU8(c.S1 + 42, (byte)c.V0);
		mem.WriteU8(c.S1 + 41, (byte)c.V0);
		mem.WriteU8(c.S1 + 40, (byte)c.V0);
		mem.WriteU8(c.S1 + 30, (byte)c.V0);
		mem.WriteU8(c.S1 + 29, (byte)c.V0);
		mem.WriteU8(c.S1 + 28, (byte)c.V0);
		mem.WriteU8(c.S1 + 18, (byte)c.V0);
		mem.WriteU8(c.S1 + 17, (byte)c.V0);
		mem.WriteU8(c.S1 + 16, (byte)c.V0);
		mem.WriteU8(c.S1 + 6, (byte)c.V0);
		mem.WriteU8(c.S1 + 5, (byte)c.V0);
		mem.WriteU8(c.S1 + 4, (byte)c.V0);
		// The sine and cosine of offset 126 are computed once per call and kept in S6 and S5 for
		// every record in the loop.
		c.A0 = (uint)(short)mem.ReadU16(c.S2 + 126);
		c.S1 = (uint)mem.ReadU32(c.S1);
		c.S4 = 0;
		c.RA = 0x801C9C24;
		SoTN_main.rsin(c, m);
		c.A0 = (uint)(short)mem.ReadU16(c.S2 + 126);
		c.S6 = c.V0;
		c.RA = 0x801C9C30;
		SoTN_main.rcos(c, m);
		c.S5 = c.V0;
	// For record k, the angle is offset 124 plus the k-th halfword of the table at
	// 0x80180000+10780. With r at offset 128, S0 = sin*r>>12 and V0 = cos*r>>12, treating
	// rsin/rcos results as fixed point with 4096 as 1.
	L_DrawLoop:
		Interrupts.Poll(c, m);
		c.V0 = 0x80180000;
		c.V0 = c.V0 + 10780;
		c.S0 = c.S3 << 1;
		c.S0 = c.S0 + c.V0;
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 124);
		c.A0 = (uint)(short)mem.ReadU16(c.S0);
		c.A0 = c.V0 + c.A0;
		c.RA = 0x801C9C54;
		SoTN_main.rsin(c, m);
		c.V1 = (uint)(short)mem.ReadU16(c.S2 + 128);
		product = (long)(int)c.V0 * (int)c.V1;
		c.LO = (uint)product;
		c.HI = (uint)(product >> 32);
		c.A0 = (uint)(short)mem.ReadU16(c.S0);
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 124);
		c.A0 = c.V0 + c.A0;
		c.S0 = c.LO;
		c.S0 = (uint)((int)c.S0 >> 12);
		c.RA = 0x801C9C7C;
		SoTN_main.rcos(c, m);
		c.V1 = (uint)(short)mem.ReadU16(c.S2 + 128);
		product = (long)(int)c.V0 * (int)c.V1;
		c.LO = (uint)product;
		c.HI = (uint)(product >> 32);
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 12);
		// The cosine part is split by the angle at offset 126. Its sine share, shifted left by 9,
		// becomes the horizontal numerator. Its cosine share plus 0x200 becomes the common
		// divisor, so a smaller divisor pushes the point further out.
		product = (long)(int)c.S6 * (int)c.V0;
		c.LO = (uint)product;
		c.HI = (uint)(product >> 32);
		c.V1 = c.LO;
		product = (long)(int)c.S5 * (int)c.V0;
		c.LO = (uint)product;
		c.HI = (uint)(product >> 32);
		c.V1 = (uint)((int)c.V1 >> 12);
		c.V1 = c.V1 << 9;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 12);
		c.V0 = c.V0 + 0x200;
		// Each of the three divides leaves LO unchanged and calls Bios.Break when the divisor is
		// 0. The case 0x80000000 / -1 yields 0x80000000 instead of overflowing.
		if (c.V0 != 0) {
			if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
				c.LO = 0x80000000;
				c.HI = 0;
			} else {
				c.LO = (uint)((int)c.V1 / (int)c.V0);
				c.HI = (uint)((int)c.V1 % (int)c.V0);
			}
		}
		if (c.V0 == 0) Bios.Break(c, m);
		c.At = 0x80000000;
		if (c.V0 == 0xFFFFFFFF && c.V1 == c.At) Bios.Break(c, m);
		c.V1 = c.LO;
		c.S0 = c.S0 << 9;
		if (c.V0 != 0) {
			if (c.S0 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
				c.LO = 0x80000000;
				c.HI = 0;
			} else {
				c.LO = (uint)((int)c.S0 / (int)c.V0);
				c.HI = (uint)((int)c.S0 % (int)c.V0);
			}
		}
		if (c.V0 == 0) Bios.Break(c, m);
		c.At = 0x80000000;
		if (c.V0 == 0xFFFFFFFF && c.S0 == c.At) Bios.Break(c, m);
		c.S0 = c.LO;
		// The half-size is 0x1000 over the same divisor. With a zero cosine part the divisor is
		// 0x200, giving a half-size of 8 and offsets of (part<<9)/0x200 = part, so a point at r =
		// 48 and sine 1 lands 48 units from the centre.
		c.A0 = 0x1000;
		if (c.V0 != 0) {
			if (c.A0 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
				c.LO = 0x80000000;
				c.HI = 0;
			} else {
				c.LO = (uint)((int)c.A0 / (int)c.V0);
				c.HI = (uint)((int)c.A0 % (int)c.V0);
			}
		}
		if (c.V0 == 0) Bios.Break(c, m);
		c.At = 0x80000000;
		if (c.V0 == 0xFFFFFFFF && c.A0 == c.At) Bios.Break(c, m);
		c.A0 = c.LO;
		c.S3 = c.S3 + 1;
		c.A1 = (ushort)mem.ReadU16(c.S2 + 2);
		c.V0 = (ushort)mem.ReadU16(c.S2 + 6);
		c.A1 = c.A1 + c.V1;
		c.V1 = c.A1 - c.A0;
		c.A2 = c.A1 + c.A0;
		c.V0 = c.V0 + c.S0;
		c.A3 = c.V0 - c.A0;
		c.A0 = c.V0 + c.A0;
		// Each record's centre is saved as an x,y halfword pair in the table at 0x801D0000+4304,
		// four bytes per record, so the six records fill 24 bytes.
		c.At = 0x801D0000;
		c.At = c.At + c.S4;
		mem.WriteU16(c.At + 4304, (ushort)c.A1);
		c.At = 0x801D0000;
		c.At = c.At + c.S4;
		mem.WriteU16(c.At + 4306, (ushort)c.V0);
		c.V0 = (int)c.S3 < 6 ? 1u : 0;
		// The four corners use the same offsets as the first record: the projected centre plus and
		// minus the half-size on both axes.
		mem.WriteU16(c.S1 + 32, (ushort)c.V1);
		mem.WriteU16(c.S1 + 8, (ushort)c.V1);
		mem.WriteU16(c.S1 + 44, (ushort)c.A2);
		mem.WriteU16(c.S1 + 20, (ushort)c.A2);
		mem.WriteU16(c.S1 + 22, (ushort)c.A3);
		mem.WriteU16(c.S1 + 10, (ushort)c.A3);
		mem.WriteU16(c.S1 + 46, (ushort)c.A0);
		mem.WriteU16(c.S1 + 34, (ushort)c.A0);
		c.S1 = (uint)mem.ReadU32(c.S1);
		c.S4 = c.S4 + 4;
		if (c.V0 != 0) goto L_DrawLoop;
	L_ReturnFrame:
		c.RA = (uint)mem.ReadU32(c.SP + 44);
		c.S6 = (uint)mem.ReadU32(c.SP + 40);
		c.S5 = (uint)mem.ReadU32(c.SP + 36);
		c.S4 = (uint)mem.ReadU32(c.SP + 32);
		c.S3 = (uint)mem.ReadU32(c.SP + 28);
		c.S2 = (uint)mem.ReadU32(c.SP + 24);
		c.S1 = (uint)mem.ReadU32(c.SP + 20);
		c.S0 = (uint)mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 48;
    }
}
