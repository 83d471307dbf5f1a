/*
 * Two per-frame entity update routines that work on an emulated CPU context and byte-addressed
 * memory, with every entity field read at a fixed byte offset from the entity pointer passed in
 * A0. func_us_801CEB08 sets its entity up when the step at +44 is zero. On every call it then
 * copies eight bytes from the entity whose pointer sits at +128, grows the halfwords at +26 and
 * +28 and lowers the byte at +108 until the entity destroys itself. EntityPoltergeist runs one
 * handler per step through a jump table. It then turns the angle at +30 and a per-variant table
 * into the offsets at +16 and +18.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    public unsafe static partial class SoTN_no2
    {
        /// <summary>
        /// Keeps the entity pointer in S0 for the whole call, because the helper calls receive
        /// their own arguments in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CEB08 (CpuContext ctx, IMemory memory)
        {            PSMemory rdram_raw = (PSMemory)memory;
	// Saves the S0 and RA values that this routine overwrites in a 24-byte frame, and the end of
	// the routine restores them.
	ctx.SP -= 24;
	rdram_raw.WriteU32(ctx.SP+16, ctx.S0);
	ctx.S0 = ctx.A0;
	rdram_raw.WriteU32(ctx.SP+20, ctx.RA);
	ctx.V0 = rdram_raw.ReadU16(ctx.S0+44);
	if (ctx.V0 == 0)
	{
		// Initializes the entity with the descriptor at 0x80180000+2428, then sets +26 and +28 to
		// 0x100, +108 to 0x80 and the +25 flags to include 11.
		ctx.A0 = 0x80180000;
		ctx.A0 = ctx.A0 + 2428;
		ctx.RA = 0x801CEB38;
		InitializeEntity_no2(ctx, memory);
		ctx.V0 = 1;
		rdram_raw.WriteU16(ctx.S0+86, (ushort)ctx.V0);
		ctx.V0 = 0x30;
		rdram_raw.WriteU8(ctx.S0+24, (byte)ctx.V0);
		ctx.V0 = 0x100;
		rdram_raw.WriteU16(ctx.S0+28, (ushort)ctx.V0);
		rdram_raw.WriteU16(ctx.S0+26, (ushort)ctx.V0);
		ctx.V0 = 0x80;
		rdram_raw.WriteU8(ctx.S0+108, (byte)ctx.V0);
		ctx.V0 = rdram_raw.ReadU16(ctx.S0+22);
		ctx.V1 = rdram_raw.ReadU8(ctx.S0+25);
		ctx.V0 = ctx.V0 + 2;
		ctx.V1 = ctx.V1 | 11;
		rdram_raw.WriteU16(ctx.S0+22, (ushort)ctx.V0);
		rdram_raw.WriteU8(ctx.S0+25, (byte)ctx.V1);
	}
		// Runs on every call: the word at +128 is a pointer, and the two words it points to are
		// copied into +0 and +4 of this entity.
		ctx.V1 = rdram_raw.ReadU32(ctx.S0+128);
		ctx.V0 = rdram_raw.ReadU32(ctx.V1);
		rdram_raw.WriteU32(ctx.S0, ctx.V0);
		ctx.A0 = rdram_raw.ReadU32(ctx.V1+4);
		ctx.V0 = rdram_raw.ReadU16(ctx.S0+26);
		ctx.V1 = rdram_raw.ReadU8(ctx.S0+108);
		ctx.V0 = ctx.V0 + 6;
		rdram_raw.WriteU16(ctx.S0+26, (ushort)ctx.V0);
		ctx.V0 = rdram_raw.ReadU16(ctx.S0+28);
		// Adding 252 to a byte is the same as subtracting 4 modulo 256. Starting from 0x80, the
		// byte reads 128-4k after the k-th call, so it first drops below 32 (to 28) on the 25th
		// call. By then +26 and +28 have grown from 256 to 406.
		ctx.V1 = ctx.V1 + 252;
		rdram_raw.WriteU8(ctx.S0+108, (byte)ctx.V1);
		ctx.V1 = rdram_raw.ReadU8(ctx.S0+108);
		rdram_raw.WriteU32(ctx.S0+4, ctx.A0);
		ctx.V0 = ctx.V0 + 6;
		// The new +28 value is stored on both branches, so it is written even on the call that
		// destroys the entity.
		ctx.V1 = (ctx.V1 < 32) ? 1u : 0u;
		if (ctx.V1 == 0)
		{
			rdram_raw.WriteU16(ctx.S0+28, (ushort)ctx.V0);
		}
		else
		{
			rdram_raw.WriteU16(ctx.S0+28, (ushort)ctx.V0);
			ctx.A0 = ctx.S0;
			ctx.RA = 0x801CEBC8;
			DestroyEntity_no2(ctx, memory);
		}
		ctx.RA = rdram_raw.ReadU32(ctx.SP+20);
		ctx.S0 = rdram_raw.ReadU32(ctx.SP+16);
		ctx.SP = ctx.SP + 24;
        }

/// <summary>
/// Per-frame update that selects its behaviour from the step halfword at +44 and the variant
/// halfword at +48.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPoltergeist (CpuContext ctx, IMemory memory)
        {            PSMemory rdram_raw = (PSMemory)memory;
	long mult;
	// Saves S0 to S3 and RA in a 40-byte frame, with the entity pointer kept in S2.
	ctx.SP -= 40;
	rdram_raw.WriteU32(ctx.SP+24, ctx.S2);
	ctx.S2 = ctx.A0;
	rdram_raw.WriteU32(ctx.SP+32, ctx.RA);
	rdram_raw.WriteU32(ctx.SP+28, ctx.S3);
	rdram_raw.WriteU32(ctx.SP+20, ctx.S1);
	rdram_raw.WriteU32(ctx.SP+16, ctx.S0);
	// When bit 256 of the word at +52 is set, any step below 16 is forced to step 16.
	ctx.V0 = rdram_raw.ReadU32(ctx.S2+52);
	ctx.V0 = ctx.V0 & 256;
	if (ctx.V0 != 0)
	{
		ctx.V0 = rdram_raw.ReadU16(ctx.S2+44);
		ctx.V0 = (ctx.V0 < 16) ? 1u : 0u;
		if (ctx.V0 != 0)
		{
			ctx.A0 = 16;
			ctx.RA = 0x801CEC28;
			SetStep_no2(ctx, memory);
		}
	}
	// Steps 17 and above skip the jump table and go straight to the offset update at the end.
	ctx.V1 = rdram_raw.ReadU16(ctx.S2+44);
	ctx.V0 = (ctx.V1 < 17) ? 1u : 0u;
	if (ctx.V0 == 0)
	{
		ctx.V0 = ctx.V1 << 2;
	}
	else
	{
		ctx.V0 = ctx.V1 << 2;
		// The step times 4 indexes a word table at 0x801B0000+13452, and the case matched is the
		// address stored in that table.
		ctx.At = 0x801B0000;
		ctx.At = ctx.At + ctx.V0;
		ctx.V0 = rdram_raw.ReadU32(ctx.At+13452);
		switch (ctx.V0)
		{
			// Initialization: the variant at +48 plus 1 goes into +86. That value times 4 picks a
			// 4-byte entry at 0x80180000+13164, for example variant 2 gives +86 = 3 and entry
			// offset 12.
			case 0x801CEC54:
				ctx.A0 = 0x80180000;
				ctx.A0 = ctx.A0 + 2440;
				ctx.RA = 0x801CEC64;
				InitializeEntity_no2(ctx, memory);
				ctx.V0 = rdram_raw.ReadU16(ctx.S2+48);
				ctx.A0 = 0x80180000;
				ctx.A0 = ctx.A0 + 13164;
				ctx.V0 = ctx.V0 + 1;
				rdram_raw.WriteU16(ctx.S2+86, (ushort)ctx.V0);
				// The entry's first two bytes are sign-extended into +16 and +18, and the last two
				// bytes go to +70 and +71.
				ctx.V0 = rdram_raw.ReadU8(ctx.S2+25);
				ctx.V1 = (uint)(short)rdram_raw.ReadU16(ctx.S2+86);
				ctx.V0 = ctx.V0 | 4;
				ctx.V1 = ctx.V1 << 2;
				ctx.A0 = ctx.V1 + ctx.A0;
				rdram_raw.WriteU8(ctx.S2+25, (byte)ctx.V0);
				ctx.V0 = rdram_raw.ReadU8(ctx.A0);
				ctx.A0 = ctx.A0 + 1;
				ctx.V0 = ctx.V0 << 24;
				ctx.V0 = (uint)((int)ctx.V0 >> 24);
				rdram_raw.WriteU16(ctx.S2+16, (ushort)ctx.V0);
				ctx.V0 = rdram_raw.ReadU8(ctx.A0);
				ctx.A0 = ctx.A0 + 1;
				ctx.V0 = ctx.V0 << 24;
				ctx.V0 = (uint)((int)ctx.V0 >> 24);
				rdram_raw.WriteU16(ctx.S2+18, (ushort)ctx.V0);
				ctx.V0 = rdram_raw.ReadU8(ctx.A0);
				rdram_raw.WriteU8(ctx.S2+70, (byte)ctx.V0);
				ctx.V1 = rdram_raw.ReadU8(ctx.A0+1);
				// Starts the halfword timer at +128 at 64, clears +60 and moves on to step 1.
				ctx.V0 = 64;
				rdram_raw.WriteU16(ctx.S2+128, (ushort)ctx.V0);
				ctx.V0 = 1;
				rdram_raw.WriteU16(ctx.S2+60, (ushort)0);
				rdram_raw.WriteU16(ctx.S2+44, (ushort)ctx.V0);
				rdram_raw.WriteU8(ctx.S2+71, (byte)ctx.V1);
				break;

			// Waits until the byte flag at +150 is set, then clears it and switches to step 3.
			case 0x801CECE4:
				ctx.V0 = rdram_raw.ReadU8(ctx.S2+150);
				if (ctx.V0 != 0)
				{
					rdram_raw.WriteU8(ctx.S2+150, (byte)0);
					ctx.A0 = 3;
					ctx.RA = 0x801CEDD4;
					SetStep_no2(ctx, memory);
				}
				break;

			// Moves the entity, eases +30 toward 0 by 8, and homes toward the point held at +138
			// and +142, using the high halves of +0 and +4 as its own position.
			case 0x801CECFC:
				ctx.RA = 0x801CED04;
				MoveEntity_no2(ctx, memory);
				ctx.A0 = ctx.S2 + 30;
				ctx.A1 = 0;
				ctx.A2 = 8;
				ctx.RA = 0x801CED14;
				StepTowards_no2(ctx, memory);
				// The distance is SquareRoot0 of dx²+dy². For example dx=30 and dy=40 give 2500,
				// so the distance is 50.
				ctx.V1 = (uint)(short)rdram_raw.ReadU16(ctx.S2+138);
				ctx.V0 = (uint)(short)rdram_raw.ReadU16(ctx.S2+2);
				ctx.S3 = ctx.V1 - ctx.V0;
				mult = (long)(int)ctx.S3 * (long)(int)ctx.S3;
				ctx.LO = (uint)mult;
				ctx.HI = (uint)(mult >> 32);
				ctx.V1 = (uint)(short)rdram_raw.ReadU16(ctx.S2+142);
				ctx.V0 = (uint)(short)rdram_raw.ReadU16(ctx.S2+6);
				ctx.A1 = ctx.LO;
				ctx.S0 = ctx.V1 - ctx.V0;
				mult = (long)(int)ctx.S0 * (long)(int)ctx.S0;
				ctx.LO = (uint)mult;
				ctx.HI = (uint)(mult >> 32);
				ctx.A0 = ctx.LO;
				ctx.A0 = ctx.A1 + ctx.A0;
				ctx.RA = 0x801CED4C;
				SoTN_main.SquareRoot0(ctx, memory);
				// Counts the +128 timer down, checking only its low 16 bits. When it reaches zero,
				// 3 is written to +60, but homing carries on.
				ctx.V1 = rdram_raw.ReadU16(ctx.S2+128);
				ctx.V1 = ctx.V1 - 1;
				rdram_raw.WriteU16(ctx.S2+128, (ushort)ctx.V1);
				ctx.V1 = ctx.V1 << 16;
				if (ctx.V1 != 0)
				{
					ctx.S1 = ctx.V0;
				}
				else
				{
					ctx.S1 = ctx.V0;
					ctx.V0 = 3;
					rdram_raw.WriteU16(ctx.S2+60, (ushort)ctx.V0);
				}
				// Caps the speed at 56, so a distance of 100 from dx=60 and dy=80 moves at 56.
				ctx.V0 = ((int)ctx.S1 < 57) ? 1u : 0u;
				if (ctx.V0 != 0)
				{
					ctx.A0 = ctx.S0;
				}
				else
				{
					ctx.A0 = ctx.S0;
					ctx.S1 = 56;
				}
				// ratan2 is called with dy in A0 and dx in A1. The 16-bit angle it returns is then
				// used for both rcos and rsin.
				ctx.A1 = ctx.S3;
				ctx.RA = 0x801CED88;
				SoTN_main.ratan2(ctx, memory);
				ctx.S0 = ctx.V0 << 16;
				ctx.S0 = (uint)((int)ctx.S0 >> 16);
				ctx.A0 = ctx.S0;
				ctx.RA = 0x801CED98;
				SoTN_main.rcos(ctx, memory);
				// The velocity words at +8 and +12 are the speed times the cosine and times the
				// sine, with no further shift.
				mult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
				ctx.LO = (uint)mult;
				ctx.HI = (uint)(mult >> 32);
				ctx.A0 = ctx.S0;
				ctx.V0 = ctx.LO;
				rdram_raw.WriteU32(ctx.S2+8, ctx.V0);
				ctx.RA = 0x801CEDAC;
				SoTN_main.rsin(ctx, memory);
				mult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
				ctx.LO = (uint)mult;
				ctx.HI = (uint)(mult >> 32);
				ctx.V1 = rdram_raw.ReadU8(ctx.S2+150);
				ctx.V0 = ctx.LO;
				// If the +150 flag is set, this step plays sound 1645, clears the flag and
				// switches to step 3.
				if (ctx.V1 == 0)
				{
					rdram_raw.WriteU32(ctx.S2+12, ctx.V0);
				}
				else
				{
					rdram_raw.WriteU32(ctx.S2+12, ctx.V0);
					ctx.A0 = 1645;
					ctx.RA = 0x801CEDC8;
					PlaySfxPositional_no2(ctx, memory);
					rdram_raw.WriteU8(ctx.S2+150, (byte)0);
					ctx.A0 = 3;
					ctx.RA = 0x801CEDD4;
					SetStep_no2(ctx, memory);
				}
				break;

			// Multi-phase step driven by the halfword at +46. Phases 0 and 1 turn the entity, and
			// phases 2 and 3 launch it.
			case 0x801CEDDC:
				ctx.V1 = rdram_raw.ReadU16(ctx.S2+46);
				ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
				if (ctx.V1 == 0 || ctx.V1 == 1)
				{
					if (ctx.V1 == 0)
					{
						// Phase 0 only: stores the angle from this entity to the entity at that
						// fixed address, plus 4096, in +144.
						ctx.A1 = 2147942400;
						ctx.A1 = ctx.A1 + 13272;
						ctx.A0 = ctx.S2;
						ctx.RA = 0x801CEE30;
						GetAngleBetweenEntities_no2(ctx, memory);
						ctx.V1 = rdram_raw.ReadU16(ctx.S2+46);
						ctx.V0 = ctx.V0 + 4096;
						rdram_raw.WriteU16(ctx.S2+144, (ushort)ctx.V0);
						ctx.V1 = ctx.V1 + 1;
						rdram_raw.WriteU16(ctx.S2+46, (ushort)ctx.V1);
					}
					// Eases +30, in steps of up to 256, toward +144 minus the variant's halfword
					// from the table at 0x80180000+13264. The phase advances once StepTowards
					// returns nonzero.
					ctx.A0 = ctx.S2 + 30;
					ctx.V0 = rdram_raw.ReadU16(ctx.S2+48);
					ctx.A1 = rdram_raw.ReadU16(ctx.S2+144);
					ctx.V0 = ctx.V0 << 1;
					ctx.At = 0x80180000;
					ctx.At = ctx.At + ctx.V0;
					ctx.V0 = rdram_raw.ReadU16(ctx.At+13264);
					ctx.A2 = 256;
					ctx.A1 = ctx.A1 - ctx.V0;
					ctx.A1 = ctx.A1 << 16;
					ctx.A1 = (uint)((int)ctx.A1 >> 16);
					ctx.RA = 0x801CEE74;
					StepTowards_no2(ctx, memory);
					if (ctx.V0 != 0)
					{
						ctx.V0 = rdram_raw.ReadU16(ctx.S2+46);
						ctx.V0 = ctx.V0 + 1;
						rdram_raw.WriteU16(ctx.S2+46, (ushort)ctx.V0);
					}
				}
				else if (ctx.V1 == 2 || ctx.V1 == 3)
				{
					// Phase 2 only: wraps +144 and +30 into 0..4095, sets the velocity to the
					// cosine and sine of +144 shifted left by 6, starts a 48-frame timer and plays
					// sound 1736.
					if (ctx.V1 == 2)
					{
						ctx.V0 = rdram_raw.ReadU16(ctx.S2+144);
						ctx.V0 = ctx.V0 & 4095;
						rdram_raw.WriteU16(ctx.S2+144, (ushort)ctx.V0);
						ctx.V0 = rdram_raw.ReadU16(ctx.S2+30);
						ctx.A0 = (uint)(short)rdram_raw.ReadU16(ctx.S2+144);
						ctx.V0 = ctx.V0 & 4095;
						rdram_raw.WriteU16(ctx.S2+30, (ushort)ctx.V0);
						ctx.RA = 0x801CEEAC;
						SoTN_main.rcos(ctx, memory);
						ctx.A0 = (uint)(short)rdram_raw.ReadU16(ctx.S2+144);
						ctx.V0 = ctx.V0 << 6;
						rdram_raw.WriteU32(ctx.S2+8, ctx.V0);
						ctx.RA = 0x801CEEBC;
						SoTN_main.rsin(ctx, memory);
						ctx.A0 = 1736;
						ctx.V0 = ctx.V0 << 6;
						rdram_raw.WriteU32(ctx.S2+12, ctx.V0);
						ctx.V0 = 48;
						rdram_raw.WriteU16(ctx.S2+128, (ushort)ctx.V0);
						ctx.RA = 0x801CEED4;
						PlaySfxPositional_no2(ctx, memory);
						ctx.V0 = rdram_raw.ReadU16(ctx.S2+46);
						ctx.V0 = ctx.V0 + 1;
						rdram_raw.WriteU16(ctx.S2+46, (ushort)ctx.V0);
					}
					// Phases 2 and 3 move the entity, and it switches to step 2 when the timer
					// runs out or when the high half of +4 reaches 225.
					ctx.RA = 0x801CEEEC;
					MoveEntity_no2(ctx, memory);
					ctx.V0 = rdram_raw.ReadU16(ctx.S2+128);
					ctx.V0 = ctx.V0 - 1;
					rdram_raw.WriteU16(ctx.S2+128, (ushort)ctx.V0);
					ctx.V0 = ctx.V0 << 16;
					if (ctx.V0 == 0)
					{
						ctx.A0 = 2;
						ctx.RA = 0x801CEF10;
						SetStep_no2(ctx, memory);
					}
					ctx.V0 = (uint)(short)rdram_raw.ReadU16(ctx.S2+6);
					ctx.V0 = ((int)ctx.V0 < 225) ? 1u : 0u;
					if (ctx.V0 == 0)
					{
						ctx.A0 = 2;
						ctx.RA = 0x801CEF2C;
						SetStep_no2(ctx, memory);
					}
				}
				break;

			// Falling step, also driven by the halfword at +46.
			case 0x801CEF34:
				ctx.V1 = rdram_raw.ReadU16(ctx.S2+46);
				ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
				if (ctx.V1 == 0 || ctx.V1 == 1)
				{
					if (ctx.V1 == 0)
					{
						// 47·v shifted left by 2 is 188·v, so S0 is the entity 188·(+48) bytes
						// below this one. Its +130 counter is decremented once, when this phase
						// starts.
						ctx.A0 = 1621;
						ctx.V1 = rdram_raw.ReadU16(ctx.S2+48);
						ctx.V0 = ctx.V1 << 1;
						ctx.V0 = ctx.V0 + ctx.V1;
						ctx.V0 = ctx.V0 << 4;
						ctx.V0 = ctx.V0 - ctx.V1;
						ctx.V0 = ctx.V0 << 2;
						ctx.S0 = ctx.S2 - ctx.V0;
						ctx.V0 = rdram_raw.ReadU16(ctx.S0+130);
						ctx.V0 = ctx.V0 - 1;
						rdram_raw.WriteU16(ctx.S0+130, (ushort)ctx.V0);
						rdram_raw.WriteU16(ctx.S2+60, (ushort)0);
						ctx.RA = 0x801CEFA8;
						PlaySfxPositional_no2(ctx, memory);
						ctx.V0 = rdram_raw.ReadU16(ctx.S2+46);
						ctx.V0 = ctx.V0 + 1;
						rdram_raw.WriteU16(ctx.S2+46, (ushort)ctx.V0);
					}
					ctx.RA = 0x801CEFC0;
					MoveEntity_no2(ctx, memory);
					// Adds 8192 to the +12 velocity on every frame of phases 0 and 1.
					ctx.V0 = rdram_raw.ReadU32(ctx.S2+12);
					// Only when the low three bits of that global word are zero does the routine
					// request a new entity and, if one comes back, create it from this entity with
					// type 2 and variant 1 at +48.
					ctx.V1 = 2147745792;
					ctx.V1 = rdram_raw.ReadU32(ctx.V1 - 13928);
					ctx.V0 = ctx.V0 + 8192;
					ctx.V1 = ctx.V1 & 7;
					if (ctx.V1 != 0)
					{
						rdram_raw.WriteU32(ctx.S2+12, ctx.V0);
					}
					else
					{
						rdram_raw.WriteU32(ctx.S2+12, ctx.V0);
						ctx.A0 = 2148007936;
						ctx.A0 = ctx.A0 - 10152;
						ctx.A1 = ctx.A0 + 6016;
						ctx.RA = 0x801CEFEC;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, 2149303196);
						ctx.S0 = ctx.V0;
						if (ctx.S0 == 0)
						{
							ctx.A0 = 2;
						}
						else
						{
							ctx.A0 = 2;
							ctx.A1 = ctx.S2;
							ctx.A2 = ctx.S0;
							ctx.RA = 0x801CF004;
							CreateEntityFromEntity_no2(ctx, memory);
							ctx.V0 = 1;
							rdram_raw.WriteU16(ctx.S0+48, (ushort)ctx.V0);
						}
					}
					// When the high half of +4 reaches 321, clears +86 and advances to phase 2,
					// which keeps +86 at zero.
					ctx.V0 = (uint)(short)rdram_raw.ReadU16(ctx.S2+6);
					ctx.V0 = ((int)ctx.V0 < 321) ? 1u : 0u;
					if (ctx.V0 == 0)
					{
						ctx.V0 = rdram_raw.ReadU16(ctx.S2+46);
						rdram_raw.WriteU16(ctx.S2+86, (ushort)0);
						ctx.V0 = ctx.V0 + 1;
						rdram_raw.WriteU16(ctx.S2+46, (ushort)ctx.V0);
					}
				}
				else if (ctx.V1 == 2)
				{
					rdram_raw.WriteU16(ctx.S2+86, (ushort)0);
				}
				break;

			case 0x801CF038:
				break;

			default:
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
				return;
		}
	}
	// The +25 flag byte gets bit 4 set while the angle at +30 is nonzero, and is cleared entirely
	// when it is zero.
	ctx.V0 = (uint)(short)rdram_raw.ReadU16(ctx.S2+30);
	if (ctx.V0 != 0)
	{
		ctx.V0 = rdram_raw.ReadU8(ctx.S2+25);
		ctx.V0 = ctx.V0 | 4;
		rdram_raw.WriteU8(ctx.S2+25, (byte)ctx.V0);
	}
	else
	{
		rdram_raw.WriteU8(ctx.S2+25, (byte)0);
	}
	// Reads the variant's 2-byte entry at 0x80180000+13232: a signed radius and a byte that is
	// copied into both +70 and +71.
	ctx.A0 = 0x80180000;
	ctx.A0 = ctx.A0 + 13232;
	ctx.V0 = rdram_raw.ReadU16(ctx.S2+48);
	ctx.S0 = rdram_raw.ReadU16(ctx.S2+30);
	ctx.V0 = ctx.V0 << 1;
	ctx.A0 = ctx.V0 + ctx.A0;
	ctx.At = 0x80180000;
	ctx.At = ctx.At + ctx.V0;
	ctx.V1 = rdram_raw.ReadU16(ctx.At+13264);
	ctx.S1 = (uint)(sbyte)rdram_raw.ReadU8(ctx.A0);
	ctx.V0 = rdram_raw.ReadU8(ctx.A0+1);
	// The angle is +30 plus the same per-variant halfword used in the turning phases,
	// sign-extended to 16 bits.
	ctx.S0 = ctx.S0 + ctx.V1;
	ctx.S0 = ctx.S0 << 16;
	ctx.S0 = (uint)((int)ctx.S0 >> 16);
	ctx.A0 = ctx.S0;
	rdram_raw.WriteU8(ctx.S2+71, (byte)ctx.V0);
	rdram_raw.WriteU8(ctx.S2+70, (byte)ctx.V0);
	ctx.RA = 0x801CF0A8;
	SoTN_main.rcos(ctx, memory);
	// Each product is shifted right by 12. For example, a radius of -8 and a cosine result of 2048
	// give -16384 >> 12 = -4 in +16.
	mult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
	ctx.LO = (uint)mult;
	ctx.HI = (uint)(mult >> 32);
	ctx.A0 = ctx.S0;
	ctx.V0 = ctx.LO;
	ctx.V0 = (uint)((int)ctx.V0 >> 12);
	rdram_raw.WriteU16(ctx.S2+16, (ushort)ctx.V0);
	ctx.RA = 0x801CF0C0;
	SoTN_main.rsin(ctx, memory);
	mult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
	ctx.LO = (uint)mult;
	ctx.HI = (uint)(mult >> 32);
	ctx.V0 = ctx.LO;
	ctx.V0 = (uint)((int)ctx.V0 >> 12);
	rdram_raw.WriteU16(ctx.S2+18, (ushort)ctx.V0);
	// Restores the saved registers and pops the 40-byte frame.
	ctx.RA = rdram_raw.ReadU32(ctx.SP+32);
	ctx.S3 = rdram_raw.ReadU32(ctx.SP+28);
	ctx.S2 = rdram_raw.ReadU32(ctx.SP+24);
	ctx.S1 = rdram_raw.ReadU32(ctx.SP+20);
	ctx.S0 = rdram_raw.ReadU32(ctx.SP+16);
	ctx.SP = ctx.SP + 40;
        
	}
    }
}
