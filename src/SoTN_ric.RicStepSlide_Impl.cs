using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_ric
	{
#if false // Left out of the build (see README): needs RicCheckInput, which nothing defines
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RicStepSlide_Impl(CpuContext ctx, IMemory memory)
		{
			// Only a PSMemory is accepted. Any other IMemory makes this cast throw
			// InvalidCastException before any state changes.
			PSMemory mem = (PSMemory)memory;
			{
				// This reserves a 24-byte frame with RA at SP+16. SP and RA are restored only in
				// the epilogue.
				ctx.SP = ctx.SP - 24;
				ctx.V0 = 2147942400;
				ctx.V0 = mem.ReadU16(ctx.V0 + 13292);
				// V1 becomes a flag here. Once a check below sets it to 1, nothing clears it
				// before the test at L_80154A74.
				ctx.V1 = 0;
				// If the halfword at 13292 is zero, the flag takes bit 2 of the word at 12064.
				// Otherwise bit 3 of that word sets it.
				if (ctx.V0 != 0)
				{
					mem.WriteU32(ctx.SP + 16, ctx.RA);
				}
				else
				{
					mem.WriteU32(ctx.SP + 16, ctx.RA);
					ctx.V0 = 2147942400;
					ctx.V0 = mem.ReadU32(ctx.V0 + 12064);
					ctx.V0 = ctx.V0 & 4;
					ctx.V1 = (uint)(0 < ctx.V0 ? 1 : 0);
					goto L_801549B8;
				}
				ctx.V0 = 2147942400;
				ctx.V0 = mem.ReadU32(ctx.V0 + 12064);
				ctx.V0 = ctx.V0 & 8;
				if (ctx.V0 != 0)
				{
					ctx.V1 = 1;
				}
				L_801549B8:
				ctx.V0 = 2147942400;
				// The halfword is read signed, so 0xFFFF counts as -1 here. It then passes the "<
				// 5" test below, not the ">= 252" one.
				ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13274));
				ctx.V0 = (uint)((int)ctx.V0 < 252 ? 1 : 0);
				// A value of 252 or more sets the flag only while the halfword at 13292 is zero.
				if (ctx.V0 == 0)
				{
					ctx.V0 = 2147942400;
					ctx.V0 = mem.ReadU16(ctx.V0 + 13292);
					if (ctx.V0 == 0)
					{
						ctx.V1 = 1;
					}
				}
				ctx.V0 = 2147942400;
				ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13274));
				// A value below 5 with 13292 nonzero sets the flag outright. With 13292 zero, it
				// goes on to the bit-15 test.
				ctx.V0 = (uint)((int)ctx.V0 < 5 ? 1 : 0);
				if (ctx.V0 != 0)
				{
					ctx.V0 = 2147942400;
					ctx.V0 = mem.ReadU16(ctx.V0 + 13292);
					if (ctx.V0 == 0)
					{
						goto L_80154A38;
					}
					ctx.V1 = 1;
				}
				ctx.V0 = 2147942400;
				ctx.V0 = mem.ReadU16(ctx.V0 + 13292);
				if (ctx.V0 != 0)
				{
					goto L_80154A2C;
				}
				// With 13292 zero, bit 15 of the word at 11288 is tested. With 13292 nonzero, bit
				// 15 of the word at 11324 is tested instead, from L_80154A2C.
				L_80154A38:
				ctx.V0 = 2147942400;
				ctx.V0 = mem.ReadU32(ctx.V0 + 11288);
				ctx.V0 = ctx.V0 & 32768;
				if (ctx.V0 != 0)
				{
					goto L_80154A34;
				}
				ctx.V0 = 2147942400;
				ctx.V0 = mem.ReadU16(ctx.V0 + 13292);
				if (ctx.V0 == 0)
				{
					goto L_80154A74;
				}
				L_80154A2C:
				ctx.V0 = 2147942400;
				ctx.V0 = mem.ReadU32(ctx.V0 + 11324);
				ctx.V0 = ctx.V0 & 32768;
				if (ctx.V0 == 0)
				{
					goto L_80154A74;
				}
				L_80154A34:
				ctx.V1 = 1;
				L_80154A74:
				if (ctx.V1 != 0)
				{
					ctx.V1 = 2147942400;
					ctx.V1 = ctx.V1 + 13352;
					ctx.V0 = mem.ReadU16(ctx.V1);
					ctx.V0 = (uint)(ctx.V0 < 6 ? 1 : 0);
					// This block runs only while the halfword at 13352 is below 6. Writing 6 makes
					// the same test fail on the next pass unless the value is changed elsewhere.
					if (ctx.V0 == 0)
					{
						ctx.V0 = 6;
					}
					else
					{
						ctx.V0 = 6;
						mem.WriteU16(ctx.V1, (ushort)ctx.V0);
						ctx.V1 = 2147942400;
						ctx.V1 = mem.ReadU32(ctx.V1 + 13280);
						ctx.V0 = 65536;
						// Magnitudes above 65536 are snapped to exactly 131072 with the sign kept,
						// and values from -65536 to 65536 are left alone. For example, 0x18000
						// becomes 0x20000 and -0x10001 becomes -0x20000.
						ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
						if (ctx.V0 == 0)
						{
							ctx.V1 = 4294901760;
						}
						else
						{
							ctx.V1 = 4294901760;
							ctx.V0 = 131072;
							ctx.At = 2147942400;
							mem.WriteU32(ctx.At + 13280, ctx.V0);
						}
						ctx.V0 = 2147942400;
						ctx.V0 = mem.ReadU32(ctx.V0 + 13280);
						ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
						if (ctx.V0 == 0)
						{
							ctx.A1 = 0;
						}
						else
						{
							ctx.A1 = 0;
							ctx.V0 = 4294836224;
							ctx.At = 2147942400;
							mem.WriteU32(ctx.At + 13280, ctx.V0);
						}
						ctx.A0 = 2147942400;
						// A0 is the pointer stored at 0x8006C3B8 (0x80070000 - 15432). Every spawn
						// in this file uses it as the source entity.
						ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
						ctx.A2 = 0;
						ctx.RA = 2148907552;
						RicCreateEntFactoryFromEntity(ctx, memory);
					}
				}
				ctx.V1 = 2147942400;
				ctx.V1 = mem.ReadU16(ctx.V1 + 13352);
				// 13352 below 5, 5 to 6, and 7 or more each pick a different RicCheckInput mask:
				// 68, 0x40044 and 0x4004C.
				ctx.V0 = (uint)(ctx.V1 < 5 ? 1 : 0);
				if (ctx.V0 == 0)
				{
					ctx.V0 = (uint)(ctx.V1 < 7 ? 1 : 0);
				}
				else
				{
					ctx.V0 = (uint)(ctx.V1 < 7 ? 1 : 0);
					ctx.A0 = 68;
					ctx.RA = 2148907584;
					RicCheckInput(ctx, memory);
					// A nonzero result from RicCheckInput ends the handler at once, skipping
					// deceleration and spawns for this frame.
					if (ctx.V0 != 0)
					{
						goto L_80154CCC;
					}
					ctx.V0 = 2147942400;
					ctx.V0 = mem.ReadU16(ctx.V0 + 12178);
					if (ctx.V0 != 0)
					{
						goto L_80154B94;
					}
					ctx.V0 = 2147942400;
					ctx.V0 = mem.ReadU32(ctx.V0 + 12012);
					ctx.V0 = ctx.V0 & 64;
					if (ctx.V0 == 0)
					{
						goto L_80154B94;
					}
					ctx.V0 = 2147942400;
					ctx.V0 = mem.ReadU16(ctx.V0 + 13278);
					// This runs only when 13292 is zero and bit 6 of the word at 12012 is set. The
					// ushort store wraps below zero, so 3 minus 4 becomes 65535.
					ctx.V0 = ctx.V0 - 4;
					ctx.At = 2147942400;
					mem.WriteU16(ctx.At + 13278, (ushort)ctx.V0);
					ctx.RA = 2148907668;
					RicSetSlideKick(ctx, memory);
					goto L_80154CCC;
				}
				// V0 still holds whether 13352 is below 7.
				if (ctx.V0 == 0)
				{
					ctx.A0 = 262144;
				}
				else
				{
					ctx.A0 = 262144;
					ctx.A0 = ctx.A0 | 68;
					goto L_80154B40;
				}
				ctx.A0 = ctx.A0 | 76;
				L_80154B40:
				ctx.RA = 2148907704;
				RicCheckInput(ctx, memory);
				if (ctx.V0 != 0)
				{
					goto L_80154CCC;
				}
				L_80154B94:
				ctx.A0 = 8192;
				ctx.RA = 2148907720;
				RicDecelerateX(ctx, memory);
				ctx.V0 = 2147942400;
				ctx.V0 = mem.ReadU16(ctx.V0 + 13318);
				if (ctx.V0 == 0)
				{
					ctx.V0 = 2147745792;
					ctx.V0 = mem.ReadU32(ctx.V0 - 14140);
					// The low two bits are clear for one value in four of the word at 0x80040000 -
					// 14140.
					ctx.V0 = ctx.V0 & 3;
					if (ctx.V0 != 0)
					{
						ctx.V1 = 65536;
					}
					else
					{
						ctx.V1 = 65536;
						ctx.V0 = 2147942400;
						ctx.V0 = mem.ReadU16(ctx.V0 + 13352);
						// This is an unsigned range test: (x - 3) < 3 holds only for x = 3, 4 or
						// 5. A smaller x wraps to a large value and fails.
						ctx.V0 = ctx.V0 - 3;
						ctx.V0 = (uint)(ctx.V0 < 3 ? 1 : 0);
						if (ctx.V0 == 0)
						{
							ctx.A1 = 131072;
						}
						else
						{
							ctx.A1 = 131072;
							ctx.A0 = 2147942400;
							ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
							ctx.A1 = ctx.A1 | 24;
							ctx.A2 = 0;
							ctx.RA = 2148907812;
							RicCreateEntFactoryFromEntity(ctx, memory);
							// V1 is reloaded because the call may change it, and the compare below
							// builds on it.
							ctx.V1 = 65536;
						}
					}
					ctx.V0 = 2147942400;
					// A 32-bit read compared with 0x10006 tests two halfwords at once: 13352 must
					// be 6 and 13354 must be 1, given little-endian order.
					ctx.V0 = mem.ReadU32(ctx.V0 + 13352);
					ctx.V1 = ctx.V1 | 6;
					if (ctx.V0 != ctx.V1)
					{
						ctx.A1 = 0;
					}
					else
					{
						ctx.A1 = 0;
						ctx.A0 = 2147942400;
						ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
						ctx.A2 = 0;
						ctx.RA = 2148907852;
						RicCreateEntFactoryFromEntity(ctx, memory);
					}
					ctx.V0 = 2147942400;
					// A negative halfword at 13354 hands over to RicSetCrouch, with A1 carrying
					// the current word at 13280.
					ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13354));
					if ((int)ctx.V0 < 0)
					{
						ctx.A1 = 2147942400;
						ctx.A1 = mem.ReadU32(ctx.A1 + 13280);
						ctx.A0 = 0;
						ctx.RA = 2148907888;
						RicSetCrouch(ctx, memory);
					}
				}
				L_80154CCC:
				ctx.RA = mem.ReadU32(ctx.SP + 16);
				ctx.SP = ctx.SP + 24;
				return;
			}
		}
#endif

        /// <summary>
        /// This moves the halfword at 13274 one step toward a threshold. It goes down while
        /// |word(12464) * 256 + word(0x80090000 + 29680)| exceeds the threshold, goes up while it
        /// is below, and stays put when equal. The word at 0x80090000 + 29856 picks the threshold:
        /// 11 uses 8000, 43 uses 8384, and any other value changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8015BB80(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            {
                ctx.V1 = 2148073472;
                ctx.V1 = mem.ReadU32(ctx.V1 + 29856);
                ctx.V0 = 11;
                if (ctx.V1 != ctx.V0)
                {
                    ctx.V0 = 43;
                } else
                {
                    ctx.V0 = 43;
                    ctx.A0 = 2147942400;
                    ctx.A0 = ctx.A0 + 12464;
                    ctx.V0 = mem.ReadU32(ctx.A0);
                    ctx.V1 = 2148073472;
                    ctx.V1 = mem.ReadU32(ctx.V1 + 29680);
                    // For example, 30 << 8 = 7680, plus 400 gives 8080. 8080 - 8000 = 80 > 0, so
                    // 13274 drops by one.
                    ctx.V0 = ctx.V0 << 8;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = 0 - ctx.V0;
                    }
                    ctx.V0 = ctx.V0 - 8000;
                    if ((int)ctx.V0 > 0)
                    {
                        ctx.V1 = 2147942400;
                        ctx.V1 = ctx.V1 + 13274;
                        ctx.V0 = mem.ReadU16(ctx.V1);
                        ctx.V0 = ctx.V0 - 1;
                        mem.WriteU16(ctx.V1, (ushort)ctx.V0);
                    }
                    // The sum is recomputed from memory after the write. 13274 is not one of its
                    // inputs, so at most one of the two adjustments fires per call.
                    ctx.V0 = mem.ReadU32(ctx.A0);
                    ctx.V1 = 2148073472;
                    ctx.V1 = mem.ReadU32(ctx.V1 + 29680);
                    ctx.V0 = ctx.V0 << 8;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = 0 - ctx.V0;
                    }
                    ctx.V0 = ctx.V0 - 8000;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V1 = 2147942400;
                        ctx.V1 = ctx.V1 + 13274;
                        ctx.V0 = mem.ReadU16(ctx.V1);
                        ctx.V0 = ctx.V0 + 1;
                        mem.WriteU16(ctx.V1, (ushort)ctx.V0);
                    }
                    // The selector is reloaded for the 43 test. 11 and 43 exclude each other, so
                    // at most one block runs.
                    ctx.V1 = 2148073472;
                    ctx.V1 = mem.ReadU32(ctx.V1 + 29856);
                    ctx.V0 = 43;
                }
                if (ctx.V1 == ctx.V0)
                {
                    ctx.A0 = 2147942400;
                    ctx.A0 = ctx.A0 + 12464;
                    ctx.V0 = mem.ReadU32(ctx.A0);
                    ctx.V1 = 2148073472;
                    ctx.V1 = mem.ReadU32(ctx.V1 + 29680);
                    ctx.V0 = ctx.V0 << 8;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = 0 - ctx.V0;
                    }
                    ctx.V0 = ctx.V0 - 8384;
                    if ((int)ctx.V0 > 0)
                    {
                        ctx.V1 = 2147942400;
                        ctx.V1 = ctx.V1 + 13274;
                        ctx.V0 = mem.ReadU16(ctx.V1);
                        ctx.V0 = ctx.V0 - 1;
                        mem.WriteU16(ctx.V1, (ushort)ctx.V0);
                    }
                    ctx.V0 = mem.ReadU32(ctx.A0);
                    ctx.V1 = 2148073472;
                    ctx.V1 = mem.ReadU32(ctx.V1 + 29680);
                    ctx.V0 = ctx.V0 << 8;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = 0 - ctx.V0;
                    }
                    ctx.V0 = ctx.V0 - 8384;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V1 = 2147942400;
                        ctx.V1 = ctx.V1 + 13274;
                        ctx.V0 = mem.ReadU16(ctx.V1);
                        ctx.V0 = ctx.V0 + 1;
                        mem.WriteU16(ctx.V1, (ushort)ctx.V0);
                    }
                }
            }
        }

        /// <summary>
        /// Every frame, this clears the words at 13280, 13284 and 12020 and writes 4 to 12028,
        /// before branching on the halfword at 13318.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicStepTeleport(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            {
                ctx.SP = ctx.SP - 24;
                ctx.V1 = 2147942400;
                ctx.V1 = mem.ReadU16(ctx.V1 + 13318);
                ctx.V0 = 4;
                mem.WriteU32(ctx.SP + 16, ctx.RA);
                ctx.At = 2147942400;
                mem.WriteU32(ctx.At + 13284, 0);
                ctx.At = 2147942400;
                mem.WriteU32(ctx.At + 13280, 0);
                ctx.At = 2147942400;
                mem.WriteU32(ctx.At + 12020, 0);
                ctx.At = 2147942400;
                mem.WriteU32(ctx.At + 12028, ctx.V0);
                // 13318 indexes a table of code addresses at 0x80150000 + 26536. Only 0 to 5 are
                // looked up; 6 and above go straight to the epilogue.
                ctx.V0 = (uint)(ctx.V1 < 6 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = ctx.V1 << 2;
                } else
                {
                    ctx.V0 = ctx.V1 << 2;
                    ctx.At = 2148859904;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.V0 = mem.ReadU32(ctx.At + 26536);
                    // Table entries other than these four targets are run through the dispatcher.
                    switch (ctx.V0)
                    {
                        case 2148908328:
                            goto L_8015B728;
                        case 2148908412:
                            goto L_8015B77C;
                        case 2148908508:
                            goto L_8015B83C;
                        case 2148908604:
                            goto L_8015B8FC;
                    }
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
                    return;
                    L_8015B728:
                    ctx.V1 = 65536;
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 13352);
                    ctx.V1 = ctx.V1 | 5;
                    // The spawn happens only when the word at 13352 is 0x10005, meaning halfword
                    // 13352 is 5 and 13354 is 1.
                    if (ctx.V0 != ctx.V1)
                    {
                        ctx.A1 = 77;
                    } else
                    {
                        ctx.A1 = 77;
                        ctx.A0 = 2147942400;
                        ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
                        ctx.A2 = 0;
                        ctx.RA = 2148908368;
                        RicCreateEntFactoryFromEntity(ctx, memory);
                        // A zero return sets 13354 to 2. That keeps the next test non-negative, so
                        // RicSetStand is not called this frame.
                        if (ctx.V0 != 0)
                        {
                            ctx.V0 = 2;
                        } else
                        {
                            ctx.V0 = 2;
                            ctx.At = 2147942400;
                            mem.WriteU16(ctx.At + 13354, (ushort)ctx.V0);
                        }
                    }
                    ctx.V0 = 2147942400;
                    ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13354));
                    if ((int)ctx.V0 >= 0)
                    {
                        goto L_8015BB1C;
                    }
                    goto L_8015BA30;
                    L_8015B77C:
                    ctx.RA = 2148908420;
                    // These cases first nudge 13274 through func_8015BB80. They differ from the
                    // first case only in the upper halfword of the spawn id: 0x2004D and 0x4004D
                    // versus 77.
                    func_8015BB80(ctx, memory);
                    ctx.V1 = 65536;
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 13352);
                    ctx.V1 = ctx.V1 | 5;
                    if (ctx.V0 != ctx.V1)
                    {
                        ctx.A1 = 131072;
                    } else
                    {
                        ctx.A1 = 131072;
                        ctx.A0 = 2147942400;
                        ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
                        ctx.A1 = ctx.A1 | 77;
                        ctx.A2 = 0;
                        ctx.RA = 2148908464;
                        RicCreateEntFactoryFromEntity(ctx, memory);
                        if (ctx.V0 != 0)
                        {
                            ctx.V0 = 2;
                        } else
                        {
                            ctx.V0 = 2;
                            ctx.At = 2147942400;
                            mem.WriteU16(ctx.At + 13354, (ushort)ctx.V0);
                        }
                    }
                    ctx.V0 = 2147942400;
                    ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13354));
                    if ((int)ctx.V0 >= 0)
                    {
                        goto L_8015BB1C;
                    }
                    goto L_8015BA30;
                    L_8015B83C:
                    ctx.RA = 2148908516;
                    func_8015BB80(ctx, memory);
                    ctx.V1 = 65536;
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 13352);
                    ctx.V1 = ctx.V1 | 5;
                    if (ctx.V0 != ctx.V1)
                    {
                        ctx.A1 = 262144;
                    } else
                    {
                        ctx.A1 = 262144;
                        ctx.A0 = 2147942400;
                        ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
                        ctx.A1 = ctx.A1 | 77;
                        ctx.A2 = 0;
                        ctx.RA = 2148908560;
                        RicCreateEntFactoryFromEntity(ctx, memory);
                        if (ctx.V0 != 0)
                        {
                            ctx.V0 = 2;
                        } else
                        {
                            ctx.V0 = 2;
                            ctx.At = 2147942400;
                            mem.WriteU16(ctx.At + 13354, (ushort)ctx.V0);
                        }
                    }
                    ctx.V0 = 2147942400;
                    ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13354));
                    if ((int)ctx.V0 >= 0)
                    {
                        goto L_8015BB1C;
                    }
                    goto L_8015BA30;
                    L_8015B8FC:
                    ctx.V0 = 2147942400;
                    ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13354));
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.A0 = 0;
                        ctx.RA = 2148908632;
                        RicSetStand(ctx, memory);
                    }
                    // A nonzero word at 12092 also reaches RicSetStand. When 13354 is negative as
                    // well, RicSetStand is called twice in one frame.
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 12092);
                    if (ctx.V0 == 0)
                    {
                        goto L_8015BB1C;
                    }
                    L_8015BA30:
                    ctx.A0 = 0;
                    ctx.RA = 2148908660;
                    RicSetStand(ctx, memory);
                }
                L_8015BB1C:
                ctx.RA = mem.ReadU32(ctx.SP + 16);
                ctx.SP = ctx.SP + 24;
            }
        }

        /// <summary>
        /// The frame saves RA at SP+20 and S0 at SP+16. S0 holds addresses across the calls below,
        /// so it is restored on every exit through the epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicStepSlideKick(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            {
                ctx.V0 = 2147942400;
                ctx.V0 = mem.ReadU32(ctx.V0 + 12008);
                ctx.SP = ctx.SP - 24;
                mem.WriteU32(ctx.SP + 20, ctx.RA);
                ctx.V0 = ctx.V0 & 128;
                // The entry branch runs only when bit 7 of the word at 12008 and bit 7 of the
                // halfword at 12132 are both set. It resets animation and speed, sets 13318 to 2,
                // and leaves.
                if (ctx.V0 == 0)
                {
                    mem.WriteU32(ctx.SP + 16, ctx.S0);
                } else
                {
                    mem.WriteU32(ctx.SP + 16, ctx.S0);
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU16(ctx.V0 + 12132);
                    ctx.V0 = ctx.V0 & 128;
                    if (ctx.V0 == 0)
                    {
                        ctx.V0 = 4;
                    } else
                    {
                        ctx.V0 = 4;
                        ctx.A0 = 2148859904;
                        ctx.A0 = ctx.A0 + 21852;
                        ctx.At = 2147942400;
                        mem.WriteU16(ctx.At + 13316, (ushort)ctx.V0);
                        ctx.RA = 2148908752;
                        RicSetAnimation(ctx, memory);
                        // 0xFFFE0000 | 0x8000 = 0xFFFE8000, so -98304 is passed to RicSetSpeedX.
                        ctx.A0 = 4294836224;
                        ctx.A0 = ctx.A0 | 32768;
                        ctx.RA = 2148908764;
                        RicSetSpeedX(ctx, memory);
                        ctx.V0 = 2147942400;
                        ctx.V0 = mem.ReadU16(ctx.V0 + 12178);
                        ctx.At = 2147942400;
                        // 13284 is zeroed first. It is overwritten with 0xFFFB8000 (-294912) only
                        // when the halfword at 12178 is zero.
                        mem.WriteU32(ctx.At + 13284, 0);
                        if (ctx.V0 != 0)
                        {
                            ctx.V1 = 2;
                        } else
                        {
                            ctx.V1 = 2;
                            ctx.V0 = 4294639616;
                            ctx.V0 = ctx.V0 | 32768;
                            ctx.At = 2147942400;
                            mem.WriteU32(ctx.At + 13284, ctx.V0);
                        }
                        ctx.V0 = 2147942400;
                        ctx.V0 = mem.ReadU16(ctx.V0 + 12132);
                        ctx.At = 2147942400;
                        mem.WriteU16(ctx.At + 13318, (ushort)ctx.V1);
                        // This sets bits 1 and 3 and clears bit 2 of the halfword at 12132,
                        // keeping the other bits. For example, 0x0084 becomes 0x008A.
                        ctx.V0 = ctx.V0 | 10;
                        ctx.V0 = ctx.V0 & 65531;
                        ctx.At = 2147942400;
                        mem.WriteU16(ctx.At + 12132, (ushort)ctx.V0);
                        goto L_8015B774;
                    }
                }
                // 13284 grows by 4096 on every frame that reaches this point, before any bit of
                // 12064 is tested.
                ctx.A0 = 4096;
                ctx.RA = 2148908852;
                RicDecelerateX(ctx, memory);
                ctx.V0 = 2147942400;
                ctx.V0 = ctx.V0 + 13284;
                ctx.S0 = 2147942400;
                ctx.S0 = ctx.S0 + 12064;
                ctx.V1 = mem.ReadU32(ctx.V0);
                ctx.A0 = mem.ReadU32(ctx.S0);
                ctx.V1 = ctx.V1 + 4096;
                mem.WriteU32(ctx.V0, ctx.V1);
                ctx.V0 = ctx.A0 & 1;
                if (ctx.V0 == 0)
                {
                    ctx.A1 = 0;
                } else
                {
                    ctx.A1 = 0;
                    ctx.A0 = 2147942400;
                    ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
                    ctx.V0 = mem.ReadU32(ctx.A0 + 8);
                    ctx.A2 = 0;
                    // This halves the word at offset 8 of the source entity, rounding toward zero:
                    // -5 becomes -2 and 5 becomes 2.
                    ctx.V1 = ctx.V0 >> 31;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = (uint)((int)ctx.V0 >> 1);
                    mem.WriteU32(ctx.A0 + 8, ctx.V0);
                    ctx.RA = 2148908936;
                    RicCreateEntFactoryFromEntity(ctx, memory);
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU16(ctx.V0 + 13292);
                    ctx.A1 = 2147942400;
                    ctx.A1 = mem.ReadU32(ctx.A1 + 13280);
                    // (x + 1) & 1 flips 13292 between 0 and 1. Any other starting value also lands
                    // on 0 or 1; 2 gives 1.
                    ctx.V0 = ctx.V0 + 1;
                    ctx.V0 = ctx.V0 & 1;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 13292, (ushort)ctx.V0);
                    ctx.A0 = 3;
                    ctx.RA = 2148908976;
                    RicSetCrouch(ctx, memory);
                    ctx.V0 = 2147745792;
                    // This calls through the function pointer stored at 0x80040000 - 14372 with A0
                    // = 1611. The target is resolved at run time by the dispatcher.
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14372);
                    ctx.A0 = 1611;
                    ctx.RA = 2148908996;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
                    goto L_8015B774;
                }
                // Bit 2 or bit 3 of the word at 12064 zeroes 13280, so neither rebound block runs
                // this frame.
                ctx.V0 = ctx.A0 & 12;
                if (ctx.V0 != 0)
                {
                    ctx.At = 2147942400;
                    mem.WriteU32(ctx.At + 13280, 0);
                }
                ctx.V0 = 2147942400;
                ctx.V0 = mem.ReadU32(ctx.V0 + 13280);
                // On the negative side, the value rebounds when it is above -196608 (0xFFFD0000)
                // or when bit 3 of the word at 12064 is set. Otherwise sliding goes on.
                if ((int)ctx.V0 < 0)
                {
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 12008);
                    ctx.V0 = ctx.V0 & 8192;
                    if (ctx.V0 != 0)
                    {
                        ctx.A0 = 8192;
                        ctx.RA = 2148909076;
                        RicDecelerateX(ctx, memory);
                    }
                    // The value is re-read after the optional deceleration, so the halving below
                    // works on the decelerated value.
                    ctx.V1 = 2147942400;
                    ctx.V1 = mem.ReadU32(ctx.V1 + 13280);
                    ctx.V0 = 4294770688;
                    ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
                    if (ctx.V0 == 0)
                    {
                        // S0 still points at 12064 here. This depends on RicDecelerateX leaving S0
                        // unchanged.
                        ctx.V0 = mem.ReadU32(ctx.S0);
                        ctx.V0 = ctx.V0 & 8;
                        if (ctx.V0 == 0)
                        {
                            goto L_8015B460;
                        }
                    }
                    ctx.A0 = 2148859904;
                    ctx.A0 = ctx.A0 + 22408;
                    // This halves 13280, rounding toward zero: -131073 becomes -65536.
                    ctx.V0 = ctx.V1 >> 31;
                    ctx.V0 = ctx.V1 + ctx.V0;
                    ctx.V1 = 2147942400;
                    ctx.V1 = mem.ReadU16(ctx.V1 + 13292);
                    ctx.V0 = (uint)((int)ctx.V0 >> 1);
                    ctx.At = 2147942400;
                    mem.WriteU32(ctx.At + 13280, ctx.V0);
                    ctx.V1 = ctx.V1 + 1;
                    ctx.V1 = ctx.V1 & 1;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 13292, (ushort)ctx.V1);
                    ctx.RA = 2148909180;
                    RicSetAnimation(ctx, memory);
                    ctx.V0 = 10;
                    ctx.At = 2147942400;
                    // The whole halfword at 12132 is overwritten with 10, unlike the OR/AND update
                    // in the entry branch.
                    mem.WriteU16(ctx.At + 12132, (ushort)ctx.V0);
                    ctx.V0 = 2;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 13318, (ushort)ctx.V0);
                    ctx.V0 = 4;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 13316, (ushort)ctx.V0);
                }
                // After a negative-side rebound, the halved value is still zero or negative, so
                // this block is skipped.
                L_8015B460:
                ctx.S0 = 2147942400;
                ctx.S0 = ctx.S0 + 13280;
                ctx.V0 = mem.ReadU32(ctx.S0);
                if ((int)ctx.V0 > 0)
                {
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 12008);
                    ctx.V0 = ctx.V0 & 32768;
                    if (ctx.V0 == 0)
                    {
                        ctx.V0 = 131072;
                    } else
                    {
                        ctx.V0 = 131072;
                        ctx.A0 = 8192;
                        ctx.RA = 2148909272;
                        RicDecelerateX(ctx, memory);
                        ctx.V0 = 131072;
                    }
                    ctx.V1 = mem.ReadU32(ctx.S0);
                    // 131072 | 65535 = 196607. The positive-side rebound is skipped only when the
                    // value is 196608 or more and bit 2 of the word at 12064 is clear.
                    ctx.V0 = ctx.V0 | 65535;
                    ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = 2147942400;
                        ctx.V0 = mem.ReadU32(ctx.V0 + 12064);
                        ctx.V0 = ctx.V0 & 4;
                        if (ctx.V0 == 0)
                        {
                            goto L_8015B774;
                        }
                    }
                    ctx.A0 = 2148859904;
                    ctx.A0 = ctx.A0 + 22408;
                    ctx.V0 = ctx.V1 >> 31;
                    ctx.V0 = ctx.V1 + ctx.V0;
                    ctx.V1 = 2147942400;
                    ctx.V1 = mem.ReadU16(ctx.V1 + 13292);
                    ctx.V0 = (uint)((int)ctx.V0 >> 1);
                    mem.WriteU32(ctx.S0, ctx.V0);
                    ctx.V1 = ctx.V1 + 1;
                    ctx.V1 = ctx.V1 & 1;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 13292, (ushort)ctx.V1);
                    ctx.RA = 2148909376;
                    RicSetAnimation(ctx, memory);
                    ctx.V0 = 10;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 12132, (ushort)ctx.V0);
                    ctx.V0 = 2;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 13318, (ushort)ctx.V0);
                    ctx.V0 = 4;
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 13316, (ushort)ctx.V0);
                }
                L_8015B774:
                ctx.RA = mem.ReadU32(ctx.SP + 20);
                ctx.S0 = mem.ReadU32(ctx.SP + 16);
                ctx.SP = ctx.SP + 24;
                return;
            }
        }

        /// <summary>
        /// Deceleration by 7168 runs on every frame before any check, including frames that leave
        /// the state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicStepBladeDash(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            {
                ctx.SP = ctx.SP - 24;
                mem.WriteU32(ctx.SP + 16, ctx.RA);
                ctx.A0 = 7168;
                ctx.RA = 2148909448;
                RicDecelerateX(ctx, memory);
                ctx.V0 = 2147942400;
                ctx.V0 = (uint)((short)mem.ReadU16(ctx.V0 + 13354));
                // A negative 13354 clears the halfword at 12134 and returns to standing.
                if ((int)ctx.V0 < 0)
                {
                    ctx.At = 2147942400;
                    mem.WriteU16(ctx.At + 12134, 0);
                    ctx.A0 = 0;
                    ctx.RA = 2148909484;
                    RicSetStand(ctx, memory);
                } else
                {
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU16(ctx.V0 + 13352);
                    ctx.V0 = (uint)(ctx.V0 < 18 ? 1 : 0);
                    // From 13352 = 18 on, a clear bit 0 of the word at 12064 clears 12134 and
                    // switches to RicSetFall.
                    if (ctx.V0 == 0)
                    {
                        ctx.V0 = 2147942400;
                        ctx.V0 = mem.ReadU32(ctx.V0 + 12064);
                        ctx.V0 = ctx.V0 & 1;
                        if (ctx.V0 == 0)
                        {
                            ctx.At = 2147942400;
                            mem.WriteU16(ctx.At + 12134, 0);
                            ctx.RA = 2148909556;
                            RicSetFall(ctx, memory);
                            goto L_8015B514;
                        }
                    }
                    // On one counter value in four, and only while 13352 is below 18 with bit 0 of
                    // 12064 set, this spawns 0x20018.
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14140);
                    ctx.V0 = ctx.V0 & 3;
                    if (ctx.V0 != 0)
                    {
                        ctx.V1 = 65536;
                    } else
                    {
                        ctx.V1 = 65536;
                        ctx.V0 = 2147942400;
                        ctx.V0 = mem.ReadU16(ctx.V0 + 13352);
                        ctx.V0 = (uint)(ctx.V0 < 18 ? 1 : 0);
                        if (ctx.V0 != 0)
                        {
                            ctx.V0 = 2147942400;
                            ctx.V0 = mem.ReadU32(ctx.V0 + 12064);
                            ctx.V0 = ctx.V0 & 1;
                            if (ctx.V0 == 0)
                            {
                                ctx.A1 = 131072;
                            } else
                            {
                                ctx.A1 = 131072;
                                ctx.A0 = 2147942400;
                                ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
                                ctx.A1 = ctx.A1 | 24;
                                ctx.A2 = 0;
                                ctx.RA = 2148909656;
                                RicCreateEntFactoryFromEntity(ctx, memory);
                                ctx.V1 = 65536;
                            }
                        }
                    }
                    ctx.V0 = 2147942400;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 13352);
                    // 0x10012 means 13352 = 18 and 13354 = 1. The spawn also needs bit 0 of the
                    // word at 12064.
                    ctx.V1 = ctx.V1 | 18;
                    if (ctx.V0 == ctx.V1)
                    {
                        ctx.V0 = 2147942400;
                        ctx.V0 = mem.ReadU32(ctx.V0 + 12064);
                        ctx.V0 = ctx.V0 & 1;
                        if (ctx.V0 == 0)
                        {
                            ctx.A1 = 0;
                        } else
                        {
                            ctx.A1 = 0;
                            ctx.A0 = 2147942400;
                            ctx.A0 = mem.ReadU32(ctx.A0 - 15432);
                            ctx.A2 = 0;
                            ctx.RA = 2148909720;
                            RicCreateEntFactoryFromEntity(ctx, memory);
                        }
                    }
                }
                L_8015B514:
                ctx.RA = mem.ReadU32(ctx.SP + 16);
                ctx.SP = ctx.SP + 24;
                return;
            }
        }
    }
}
