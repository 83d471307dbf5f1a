using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

//! @file
//! @brief Recompiled C# functions compatible with the ZalriVel runtime.
//! @ingroup CSharp_Functions

public static partial class SoTN_np3
{
#if false // Left out of the build (see README): needs CollectSubweapon_np3, which nothing defines
    /// <summary>
    /// Recompilation of function @ref SoTN_np3.EntityPrizeDrop "EntityPrizeDrop".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_np3(CpuContext ctx, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Saves S0, S1 and RA. S0 keeps the entity pointer from A0 for the rest of the function,
        // because A0 is reused as an argument for every call.
        ctx.SP -= 0x58;
        mem.WriteU32(ctx.SP + 0x48, ctx.S0);
        ctx.S0 = ctx.A0;
        mem.WriteU32(ctx.SP + 0x50, ctx.RA);
        mem.WriteU32(ctx.SP + 0x4C, ctx.S1);
        ctx.V0 = mem.ReadU16(ctx.S0 + 0x30);
        ctx.V1 = mem.ReadU16(ctx.S0 + 0x2C);
        // Bit 15 of 0x30 is a flag tested in later steps, so S1 keeps only the low 15 bits as the
        // type.
        ctx.S1 = ctx.V0 & 32767;
        // Animation runs only when 0x2C is nonzero, using the table word selected by the type
        // (S1*4).
        if (ctx.V1 != 0)
        {
            ctx.V0 = ctx.S1 << 2;
            ctx.At = 2149056512; // 800b0000
            ctx.At = ctx.At + ctx.V0;
            ctx.A0 = mem.ReadU32(ctx.At + 7700);
            ctx.A1 = ctx.S0;
            ctx.RA = 2149310260;
            AnimateEntity_np3(ctx, m);
        }
        ctx.V0 = mem.ReadU16(ctx.S0 + 0x2C);
        ctx.V0 = ctx.V0 - 2;
        // This is an unsigned test for 0x2C in 2..4, with 0 and 1 wrapping above the limit. When
        // byte 0x48 is nonzero, such a step is forced to 5.
        ctx.V0 = (ctx.V0 < 3) ? 1u : 0u;
        if (ctx.V0 != 0)
        {
            ctx.V0 = mem.ReadU8(ctx.S0 + 0x48);
            if (ctx.V0 == 0)
            {
                ctx.V0 = 5;
            }
            else
            {
                ctx.V0 = 5;
                mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
            }
        }
        ctx.V0 = mem.ReadU8(ctx.S0 + 0x6D);
        ctx.V0 = (ctx.V0 < 24) ? 1u : 0u;
        // 0x16 is cleared every frame. It is set to 33119 only when byte 0x6D is 24 or more, bit 1
        // of the global word is clear, and 0x30 is not 1.
        mem.WriteU16(ctx.S0 + 0x16, (ushort)0);
        if (ctx.V0 == 0)
        {
            ctx.V0 = 2147745792;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14140);
            ctx.V0 = ctx.V0 & 2;
            if (ctx.V0 != 0)
            {
                ctx.V0 = 1;
            }
            else
            {
                ctx.V0 = 1;
                ctx.V1 = mem.ReadU16(ctx.S0 + 0x30);
                if (ctx.V1 == ctx.V0)
                {
                    ctx.V0 = 33119;
                }
                else
                {
                    ctx.V0 = 33119;
                    mem.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V0);
                }
            }
        }
        ctx.V1 = mem.ReadU16(ctx.S0 + 0x2C);
        // Only steps 0..7 have entries in the 4-byte table. A larger step value returns with
        // nothing done but the frame restore.
        ctx.V0 = (ctx.V1 < 8) ? 1u : 0u;
        if (ctx.V0 == 0)
        {
            ctx.V0 = ctx.V1 << 2;
            RestoreFrame();
            return;
        }
        ctx.V0 = ctx.V1 << 2;
        ctx.At = 2149253120; // 800a0000
        ctx.At = ctx.At + ctx.V0;
        // Step n reads the code address at 0x800A0000 + 8040 + 4n, and the switch compares it
        // against the case addresses.
        ctx.V0 = mem.ReadU32(ctx.At + 8040);
        switch (ctx.V0)
        {
            case 2149310412u:
            {
                ctx.A0 = 2149056512;
                ctx.A0 = ctx.A0 + 2632;
                ctx.RA = 2149310428;
                InitializeEntity_np3(ctx, m);
                ctx.V0 = 2148073472;
                ctx.V0 = mem.ReadU16(ctx.V0 + 29704);
                mem.WriteU8(ctx.S0 + 0x18, (byte)0);
                ctx.V0 = ctx.V0 - 20;
                mem.WriteU16(ctx.S0 + 0x24, (ushort)ctx.V0);
                // A type of 24 or above is reset to 0, both in 0x30 and in S1.
                ctx.V0 = (ctx.S1 < 24) ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    mem.WriteU16(ctx.S0 + 0x30, (ushort)0);
                    ctx.S1 = 0;
                }
                // This is an unsigned compare, so S1-14 < 9 holds only for 14..22; smaller types
                // wrap to large values. For such a type, a match with the table entry chosen by
                // the global index rewrites 0x30 to 1. On later frames that routes the pickup to
                // CollectHeart.
                ctx.V0 = ctx.S1 - 14;
                ctx.V0 = (ctx.V0 < 9) ? 1u : 0u;
                ctx.A0 = ctx.S1 & 65535;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 2148073472;
                    ctx.V0 = mem.ReadU32(ctx.V0 + 31740);
                    ctx.V0 = ctx.V0 << 1;
                    ctx.At = 2149056512;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.V0 = mem.ReadU16(ctx.At + 7600);
                    if (ctx.S1 != ctx.V0)
                    {
                        ctx.S1 = 1;
                    }
                    else
                    {
                        ctx.S1 = 1;
                        mem.WriteU16(ctx.S0 + 0x30, (ushort)ctx.S1);
                        ctx.A0 = ctx.S1 & 65535;
                    }
                }
                ctx.V0 = 2;
                // Only types 0 and 2 set byte 0x46 to 4.
                if (ctx.A0 == 0 || ctx.A0 == ctx.V0)
                {
                    ctx.V0 = 4;
                    mem.WriteU8(ctx.S0 + 0x46, (byte)ctx.V0);
                }
                break;
            }
            case 2149310560u:
            {
                ctx.A2 = ctx.SP + 0x10;
                // Coordinates are passed as sign-extended halfwords. The probe fills the buffer at
                // SP+0x10, and its first word is tested with bit masks.
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x2);
                ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x6);
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                ctx.A3 = 0;
                ctx.RA = 2149310592;
                Dispatcher.Call(ctx, m, ctx.V0);
                ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                ctx.V0 = ctx.V0 & 7;
                // Any of bits 0-2 set in the probe result destroys the drop at once. Otherwise the
                // step advances and, if 0x94 is nonzero, one bit is set in the byte array.
                if (ctx.V0 != 0)
                {
                    ctx.A0 = ctx.S0;
                    ctx.RA = 2149310620;
                    DestroyEntity_np3(ctx, m);
                }
                else
                {
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x2C);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x94);
                    ctx.V0 = ctx.V0 + 1;
                    ctx.A2 = ctx.V1;
                    mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
                    if (ctx.V1 != 0)
                    {
                        ctx.A0 = ctx.A2 - 1;
                        ctx.A1 = ctx.A0 << 16;
                        // Shifting left 16 and then arithmetic-right 19 gives (n-1)>>3 as the byte
                        // offset, and (n-1)&7 picks the bit. For 0x94 = 10 this sets bit 1 of byte
                        // 1. When 0x94 is zero, no bit is set.
                        ctx.A1 = (uint)((int)ctx.A1 >> 19);
                        ctx.A0 = ctx.A0 & 7;
                        ctx.V0 = 1;
                        ctx.At = 2147745792;
                        ctx.At = ctx.At + ctx.A1;
                        ctx.V1 = mem.ReadU8(ctx.At - 16484);
                        ctx.V0 = ctx.V0 << ((int)ctx.A0 & 0x1F);
                        ctx.V1 = ctx.V1 | ctx.V0;
                        ctx.At = 2147745792;
                        ctx.At = ctx.At + ctx.A1;
                        mem.WriteU8(ctx.At - 16484, (byte)ctx.V1);
                    }
                }
                ctx.V0 = 4294901760;
                // Only type 0 gets 0xFFFF0000 (-65536 as signed) in 0x84 and 2048 in 0x88.
                if (ctx.S1 != 0)
                {
                    break;
                }
                mem.WriteU32(ctx.S0 + 0x84, ctx.V0);
                ctx.V0 = 2048;
                mem.WriteU16(ctx.S0 + 0x88, (ushort)ctx.V0);
                break;
            }
            case 2149310728u:
            {
                ctx.V0 = mem.ReadU32(ctx.S0 + 0xC);
                ctx.A2 = ctx.SP + 0x10;
                // 0xC is treated as signed. Only when it is negative is a probe made at -7, and a
                // hit (mask 5) then zeroes 0xC.
                if ((int)ctx.V0 < 0)
                {
                    ctx.A3 = 0;
                    ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x2);
                    ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x6);
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                    ctx.A1 = ctx.A1 - 7;
                    ctx.RA = 2149310776;
                    Dispatcher.Call(ctx, m, ctx.V0);
                    ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                    ctx.V0 = ctx.V0 & 5;
                    if (ctx.V0 != 0)
                    {
                        mem.WriteU32(ctx.S0 + 0xC, 0u);
                    }
                }
                ctx.RA = 2149310808;
                MoveEntity_np3(ctx, m);
                ctx.A2 = ctx.SP + 0x10;
                ctx.A3 = 0;
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x2);
                ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x6);
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                ctx.A1 = ctx.A1 + 7;
                ctx.RA = 2149310844;
                Dispatcher.Call(ctx, m, ctx.V0);
                if (ctx.S1 != 0)
                {
                    // A landing needs a hit from the +7 probe (mask 5) while 0xC is positive as
                    // signed. On landing, 0x8 and 0xC are cleared, the halfword 0x18 bytes into
                    // the probe buffer is added to 0x6, 0x80 gets 240 and the step advances.
                    // Otherwise FallEntity_np3 runs.
                    bool landed = false;
                    ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                    ctx.V0 = ctx.V0 & 5;
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = mem.ReadU32(ctx.S0 + 0xC);
                        ctx.V0 = 240;
                        if ((int)mem.ReadU32(ctx.S0 + 0xC) > 0)
                        {
                            mem.WriteU32(ctx.S0 + 0x8, 0u);
                            mem.WriteU32(ctx.S0 + 0xC, 0u);
                            ctx.A0 = mem.ReadU16(ctx.SP + 0x28);
                            ctx.V1 = mem.ReadU16(ctx.S0 + 0x2C);
                            mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                            ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                            ctx.V1 = ctx.V1 + 1;
                            ctx.V0 = ctx.V0 + ctx.A0;
                            mem.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V0);
                            mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V1);
                            landed = true;
                        }
                    }
                    if (!landed)
                    {
                        ctx.RA = 2149310940;
                        FallEntity_np3(ctx, m);
                    }
                    ctx.A0 = 2149056512;
                    ctx.A0 = ctx.A0 + 7796;
                    ctx.A1 = 2;
                    ctx.RA = 2149310956;
                    Dispatcher.Call(ctx, m, 2149307440);
                    break;
                }
                ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                ctx.V0 = ctx.V0 & 5;
                // For type 0, a hit loads 96 into 0x80 and advances the step, and a miss calls
                // PrizeDropFall_np3 instead.
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 96;
                    ctx.RA = 2149311028;
                    PrizeDropFall_np3(ctx, m);
                }
                else
                {
                    ctx.V0 = 96;
                    ctx.A0 = mem.ReadU16(ctx.SP + 0x28);
                    ctx.V1 = mem.ReadU16(ctx.S0 + 0x2C);
                    mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                    ctx.V1 = ctx.V1 + 1;
                    ctx.V0 = ctx.V0 + ctx.A0;
                    mem.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V0);
                    mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V1);
                }
                break;
            }
            case 2149311036u:
            {
                ctx.S1 = ctx.S1 & 65535;
                ctx.A0 = ctx.S1;
                ctx.RA = 2149311048;
                PrizeDropFall2_np3(ctx, m);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x30);
                // While bit 15 of 0x30 is set, the countdown is held and the step never advances.
                ctx.V0 = ctx.V0 & 32768;
                if (ctx.V0 != 0)
                {
                    break;
                }
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x80);
                ctx.V0 = ctx.V0 - 1;
                mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                ctx.V0 = ctx.V0 & 255;
                if (ctx.V0 != 0)
                {
                    break;
                }
                // The counter reloads with 80 for nonzero types and 64 for type 0 before the step
                // advances.
                ctx.V0 = 80;
                if (ctx.S1 == 0)
                {
                    ctx.V0 = 64;
                }
                mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x2C);
                ctx.V0 = ctx.V0 + 1;
                mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
                break;
            }
            case 2149311132u:
            {
                ctx.A0 = ctx.S1;
                ctx.RA = 2149311140;
                PrizeDropFall2_np3(ctx, m);
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x80);
                // Adding 255 to the byte is a decrement modulo 256. V1 keeps the unmasked value,
                // but its bit 1 matches the new count, so 0x56 is cleared on two frames out of
                // every four. Reaching 0 destroys the entity.
                ctx.V1 = ctx.V0 + 255;
                ctx.V0 = ctx.V1;
                mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                ctx.V0 = ctx.V0 & 255;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = ctx.V1 & 2;
                    ctx.A0 = ctx.S0;
                    ctx.RA = 2149311348;
                    DestroyEntity_np3(ctx, m);
                    break;
                }
                ctx.V0 = ctx.V1 & 2;
                if (ctx.V0 == 0)
                {
                    break;
                }
                mem.WriteU16(ctx.S0 + 0x56, (ushort)0);
                break;
            }
            case 2149311188u:
            {
                ctx.A0 = ctx.S1 & 65535;
                // The type in S1 is routed by range: 0-1 go to CollectHeart, 2-11 to CollectGold,
                // 12 to CollectHeartVessel, 13 to CollectDummy, 14-22 to CollectSubweapon, and 23
                // to an indirect handler. Anything higher destroys the entity.
                ctx.V0 = (ctx.A0 < 2) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = (ctx.A0 < 12) ? 1u : 0u;
                    ctx.RA = 2149311212;
                    CollectHeart_np3(ctx, m);
                    break;
                }
                ctx.V0 = (ctx.A0 < 12) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 12;
                    ctx.RA = 2149311236;
                    CollectGold_np3(ctx, m);
                    break;
                }
                ctx.V0 = 12;
                if (ctx.A0 == ctx.V0)
                {
                    ctx.V0 = (ctx.A0 < 14) ? 1u : 0u;
                    ctx.RA = 2149311260;
                    CollectHeartVessel_np3(ctx, m);
                    break;
                }
                ctx.V0 = (ctx.A0 < 14) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = (ctx.A0 < 23) ? 1u : 0u;
                    ctx.RA = 2149311284;
                    CollectDummy_np3(ctx, m);
                    break;
                }
                ctx.V0 = (ctx.A0 < 23) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 23;
                    ctx.RA = 2149311308;
                    CollectSubweapon_np3(ctx, m);
                    break;
                }
                ctx.V0 = 23;
                if (ctx.A0 == ctx.V0)
                {
                    ctx.RA = 2149311332;
                    Dispatcher.Call(ctx, m, 2149310076);
                    break;
                }
                ctx.A0 = ctx.S0;
                ctx.RA = 2149311348;
                DestroyEntity_np3(ctx, m);
                break;
            }
            case 2149311356u:
            {
                ctx.V1 = mem.ReadU16(ctx.S0 + 0x2E);
                ctx.V0 = 1;
                // Sub-step 0x2E drives this step. At 1 the drop falls and then counts 0x8A down.
                // At 0 it sets up the entry, and at 2 it runs the grow-and-shrink sequence. Any
                // other value does nothing.
                if (ctx.V1 == ctx.V0)
                {
                    ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
                    ctx.RA = 2149311724;
                    MoveEntity_np3(ctx, m);
                    ctx.A2 = ctx.SP + 0x10;
                    ctx.A3 = 0;
                    ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x2);
                    ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x6);
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                    ctx.A1 = ctx.A1 + 7;
                    ctx.RA = 2149311760;
                    Dispatcher.Call(ctx, m, ctx.V0);
                    bool landed = false;
                    ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                    ctx.V0 = ctx.V0 & 5;
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = mem.ReadU32(ctx.S0 + 0xC);
                        if ((int)ctx.V0 > 0)
                        {
                            ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                            ctx.V1 = mem.ReadU16(ctx.S0 + 0x2E);
                            mem.WriteU32(ctx.S0 + 0x8, 0u);
                            mem.WriteU32(ctx.S0 + 0xC, 0u);
                            ctx.A0 = mem.ReadU16(ctx.SP + 0x28);
                            ctx.V1 = ctx.V1 + 1;
                            ctx.V0 = ctx.V0 + ctx.A0;
                            mem.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V0);
                            mem.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V1);
                            landed = true;
                        }
                    }
                    if (!landed)
                    {
                        ctx.RA = 2149311844;
                        FallEntity_np3(ctx, m);
                    }
                    ctx.A0 = 2149056512;
                    ctx.A0 = ctx.A0 + 7796;
                    ctx.A1 = 2;
                    ctx.RA = 2149311860;
                    Dispatcher.Call(ctx, m, 2149307440);
                    ctx.V0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x8A);
                    mem.WriteU16(ctx.S0 + 0x56, (ushort)0);
                    ctx.V1 = ctx.V0;
                    // The corner positions below are written only once 0x8A reaches 0. Until then
                    // 0x8A is decremented once per frame.
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = ctx.V1 - 1;
                        mem.WriteU16(ctx.S0 + 0x8A, (ushort)ctx.V0);
                        break;
                    }
                    ctx.V1 = mem.ReadU32(ctx.S0 + 0x64);
                    ctx.A0 = 2148007936;
                    ctx.A0 = ctx.A0 + 28652;
                    // ((v*3)*4 + v)*4 = 52*v, so the index in 0x64 selects a 52-byte entry. Index
                    // 3 lands 156 bytes past the table base.
                    ctx.V0 = ctx.V1 << 1;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V1 = mem.ReadU16(ctx.S0 + 0x2);
                    ctx.A1 = ctx.V0 + ctx.A0;
                    ctx.V1 = ctx.V1 - 1;
                    // The entry holds four records 12 bytes apart. x-1 goes to the first and third
                    // records and x+1 to the second and fourth. y-1 goes to the first two records
                    // and y+1 to the last two, giving a 2-by-2 box around 0x2 and 0x6.
                    mem.WriteU16(ctx.A1 + 0x20, (ushort)ctx.V1);
                    mem.WriteU16(ctx.A1 + 0x8, (ushort)ctx.V1);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x2);
                    ctx.V0 = ctx.V0 + 1;
                    mem.WriteU16(ctx.A1 + 0x2C, (ushort)ctx.V0);
                    mem.WriteU16(ctx.A1 + 0x14, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                    ctx.V0 = ctx.V0 - 1;
                    mem.WriteU16(ctx.A1 + 0x16, (ushort)ctx.V0);
                    mem.WriteU16(ctx.A1 + 0xA, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                    ctx.V1 = 55;
                    mem.WriteU16(ctx.A1 + 0x32, (ushort)ctx.V1);
                    ctx.V0 = ctx.V0 + 1;
                    mem.WriteU16(ctx.A1 + 0x2E, (ushort)ctx.V0);
                    mem.WriteU16(ctx.A1 + 0x22, (ushort)ctx.V0);
                    break;
                }
                ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = ctx.S1 - 14;
                    if (ctx.V1 != 0)
                    {
                        break;
                    }
                    ctx.V0 = (ctx.V0 < 9) ? 1u : 0u;
                    mem.WriteU16(ctx.S0 + 0x56, (ushort)0);
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = 2148073472;
                        ctx.V0 = mem.ReadU32(ctx.V0 + 31740);
                        ctx.V0 = ctx.V0 << 1;
                        ctx.At = 2149056512;
                        ctx.At = ctx.At + ctx.V0;
                        ctx.V0 = mem.ReadU16(ctx.At + 7600);
                        if (ctx.S1 == ctx.V0)
                        {
                            ctx.S1 = 1;
                            mem.WriteU16(ctx.S0 + 0x30, (ushort)ctx.S1);
                        }
                    }
                    ctx.A0 = 4;
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14408);
                    ctx.A1 = 1;
                    ctx.RA = 2149311500;
                    Dispatcher.Call(ctx, m, ctx.V0);
                    ctx.V0 = ctx.V0 << 16;
                    ctx.A0 = (uint)((int)ctx.V0 >> 16);
                    // The returned index is sign-extended from 16 bits, so 0xFFFF compares equal
                    // to -1 and means no entry was obtained. The sub-step then stays 0, and this
                    // setup runs again next frame.
                    ctx.V0 = uint.MaxValue;
                    if (ctx.A0 == ctx.V0)
                    {
                        ctx.V0 = ctx.A0 << 1;
                        break;
                    }
                    ctx.V0 = ctx.A0 << 1;
                    ctx.V0 = ctx.V0 + ctx.A0;
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V0 = ctx.V0 + ctx.A0;
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V1 = 2148007936;
                    ctx.V1 = ctx.V1 + 28652;
                    ctx.A1 = ctx.V0 + ctx.V1;
                    ctx.V0 = mem.ReadU32(ctx.S0 + 0x34);
                    ctx.V1 = 8388608;
                    mem.WriteU32(ctx.S0 + 0x64, ctx.A0);
                    // Sets bit 23 (0x800000) of 0x34. It stays set until the 0xFF7FFFFF mask at
                    // count 32.
                    ctx.V0 = ctx.V0 | ctx.V1;
                    mem.WriteU32(ctx.S0 + 0x34, ctx.V0);
                    ctx.V0 = 26;
                    mem.WriteU16(ctx.A1 + 0x1A, (ushort)ctx.V0);
                    ctx.V0 = 368;
                    mem.WriteU16(ctx.A1 + 0xE, (ushort)ctx.V0);
                    ctx.V0 = 32;
                    mem.WriteU8(ctx.A1 + 0x31, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x25, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x30, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x18, (byte)ctx.V0);
                    ctx.V0 = 128;
                    mem.WriteU8(ctx.A1 + 0x2A, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x1E, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x12, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x6, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x29, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x1D, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x11, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x5, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x28, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x1C, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x10, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x4, (byte)ctx.V0);
                    ctx.V0 = 8;
                    mem.WriteU8(ctx.A1 + 0x19, (byte)0);
                    mem.WriteU8(ctx.A1 + 0xD, (byte)0);
                    mem.WriteU8(ctx.A1 + 0x24, (byte)0);
                    mem.WriteU8(ctx.A1 + 0xC, (byte)0);
                    mem.WriteU16(ctx.A1 + 0x32, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x24);
                    ctx.V0 = ctx.V0 + 1;
                    mem.WriteU16(ctx.A1 + 0x26, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x2E);
                    ctx.V0 = ctx.V0 + 1;
                    mem.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V0);
                    break;
                }
                ctx.V0 = 2;
                if (ctx.V1 != ctx.V0)
                {
                    break;
                }
                ctx.A0 = ctx.S1;
                ctx.RA = 2149312016;
                PrizeDropFall2_np3(ctx, m);
                ctx.V1 = mem.ReadU32(ctx.S0 + 0x64);
                ctx.A0 = mem.ReadU16(ctx.S0 + 0x8A);
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936;
                ctx.V1 = ctx.V1 + 28652;
                ctx.A1 = ctx.V0 + ctx.V1;
                ctx.A0 = ctx.A0 + 1;
                ctx.V1 = ctx.A0;
                ctx.V0 = ctx.A0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                // 0x8A counts up once per frame in sub-step 2. Below 17 the half-extent A2 equals
                // the count. From 17 on it is 32 minus the count, so count 20 gives 12 and count
                // 32 gives 0.
                ctx.V0 = ((int)ctx.V0 < 17) ? 1u : 0u;
                mem.WriteU16(ctx.S0 + 0x8A, (ushort)ctx.V1);
                if (ctx.V0 != 0)
                {
                    ctx.A2 = ctx.V1;
                    mem.WriteU16(ctx.S0 + 0x56, (ushort)0);
                }
                else
                {
                    // Each of the bytes at 0x28, 0x29 and 0x2A, copied into the matching bytes 12,
                    // 24 and 36 below, drops by 8 per frame. Starting from the 128 written at
                    // setup, they reach 0 after 16 frames, on count 32.
                    ctx.V1 = 32;
                    ctx.A2 = ctx.V1 - ctx.A0;
                    ctx.V0 = mem.ReadU8(ctx.A1 + 0x28);
                    ctx.V1 = mem.ReadU8(ctx.A1 + 0x29);
                    ctx.A0 = mem.ReadU8(ctx.A1 + 0x2A);
                    ctx.V0 = ctx.V0 - 8;
                    ctx.V1 = ctx.V1 - 8;
                    ctx.A0 = ctx.A0 - 8;
                    mem.WriteU8(ctx.A1 + 0x28, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x1C, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x10, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x4, (byte)ctx.V0);
                    mem.WriteU8(ctx.A1 + 0x29, (byte)ctx.V1);
                    mem.WriteU8(ctx.A1 + 0x1D, (byte)ctx.V1);
                    mem.WriteU8(ctx.A1 + 0x11, (byte)ctx.V1);
                    mem.WriteU8(ctx.A1 + 0x5, (byte)ctx.V1);
                    mem.WriteU8(ctx.A1 + 0x2A, (byte)ctx.A0);
                    mem.WriteU8(ctx.A1 + 0x1E, (byte)ctx.A0);
                    mem.WriteU8(ctx.A1 + 0x12, (byte)ctx.A0);
                    mem.WriteU8(ctx.A1 + 0x6, (byte)ctx.A0);
                }
                // This uses the same corner layout with half-extent A2, so the box spans 2*A2 on
                // each axis, centred on 0x2 and 0x6.
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x2);
                ctx.V0 = ctx.V0 - ctx.A2;
                mem.WriteU16(ctx.A1 + 0x20, (ushort)ctx.V0);
                mem.WriteU16(ctx.A1 + 0x8, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x2);
                ctx.V0 = ctx.A2 + ctx.V0;
                mem.WriteU16(ctx.A1 + 0x2C, (ushort)ctx.V0);
                mem.WriteU16(ctx.A1 + 0x14, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                ctx.V0 = ctx.V0 - ctx.A2;
                mem.WriteU16(ctx.A1 + 0x16, (ushort)ctx.V0);
                mem.WriteU16(ctx.A1 + 0xA, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                ctx.V0 = ctx.A2 + ctx.V0;
                mem.WriteU16(ctx.A1 + 0x2E, (ushort)ctx.V0);
                mem.WriteU16(ctx.A1 + 0x22, (ushort)ctx.V0);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x8A);
                ctx.V0 = 32;
                // At count 32 the index in 0x64 goes to an indirect call. Bit 23 of 0x34 is
                // cleared, 0x80 is loaded with 208, the step becomes 3 and sub-step 0x2E is reset
                // to 0.
                if (ctx.V1 == ctx.V0)
                {
                    ctx.A0 = mem.ReadU32(ctx.S0 + 0x64);
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14412);
                    ctx.RA = 2149312296;
                    Dispatcher.Call(ctx, m, ctx.V0);
                    // 0xFF7F0000 | 0xFFFF gives 0xFF7FFFFF, which clears only bit 23 of 0x34.
                    ctx.A0 = 4286513152;
                    ctx.A0 = ctx.A0 | 65535;
                    ctx.V1 = mem.ReadU32(ctx.S0 + 0x34);
                    ctx.V0 = 208;
                    mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                    ctx.V0 = 3;
                    mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
                    mem.WriteU16(ctx.S0 + 0x2E, (ushort)0);
                    ctx.V1 = ctx.V1 & ctx.A0;
                    mem.WriteU32(ctx.S0 + 0x34, ctx.V1);
                }
                break;
            }
            case 2149312904u:
            {
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 13920);
                ctx.A0 = 0;
                // When the word is nonzero, the entity is reconfigured, advanced by SetStep_np3
                // and run again through this function within the same frame. Otherwise it is
                // initialised with 0x7C cleared.
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 2149318656;
                    ctx.V0 = ctx.V0 - 8460;
                    mem.WriteU32(ctx.S0 + 0x28, ctx.V0);
                    ctx.V0 = 3;
                    mem.WriteU16(ctx.S0 + 0x30, (ushort)0);
                    mem.WriteU16(ctx.S0 + 0x26, (ushort)ctx.V0);
                    ctx.RA = 2149312952;
                    SetStep_np3(ctx, m);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 2149312960;
                    EntityPrizeDrop_np3(ctx, m);
                    RestoreOuterFrame();
                    return;
                }
                ctx.A0 = 2149056512;
                ctx.A0 = ctx.A0 + 2632;
                ctx.RA = 2149312984;
                InitializeEntity_np3(ctx, m);
                mem.WriteU16(ctx.S0 + 0x7C, (ushort)0);
                FinishBlink();
                return;
            }
            case 2149312992u:
            {
                ctx.A2 = ctx.SP + 0x10;
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x2);
                ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x6);
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                ctx.A3 = 0;
                ctx.RA = 2149313024;
                Dispatcher.Call(ctx, m, ctx.V0);
                ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                ctx.V0 = ctx.V0 & 7;
                ctx.S1 = 0;
                if (ctx.V0 != 0)
                {
                    DestroyAndFinish();
                    return;
                }
                // Scans up to 32 halfword slots from this base for the first zero. If every slot
                // is nonzero, S1 ends at 32 and the drop is destroyed.
                ctx.S5 = 2149384192;
                ctx.S5 = ctx.S5 + 13300;
                ctx.V0 = ctx.S1 << 16;
                while (true)
                {
                    Interrupts.Poll(ctx, m);
                    // S1<<16 followed by an arithmetic >>15 gives the sign-extended slot index
                    // times 2, which is the byte offset of a halfword slot.
                    ctx.V0 = (uint)((int)ctx.V0 >> 15);
                    ctx.V0 = ctx.V0 + ctx.S5;
                    ctx.V0 = mem.ReadU16(ctx.V0);
                    if (ctx.V0 == 0)
                    {
                        break;
                    }
                    ctx.V0 = ctx.S1 + 1;
                    ctx.S1 = ctx.V0;
                    ctx.V0 = ctx.V0 << 16;
                    ctx.V0 = (uint)((int)ctx.V0 >> 16);
                    ctx.V0 = ((int)ctx.V0 < 32) ? 1u : 0u;
                    if (ctx.V0 == 0)
                    {
                        break;
                    }
                    ctx.V0 = ctx.S1 << 16;
                }
                ctx.V0 = ctx.S1 << 16;
                ctx.S4 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = ((int)ctx.S4 < 32) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x94);
                    ctx.A0 = ctx.V0;
                    if (ctx.V0 != 0)
                    {
                        ctx.A0 = ctx.A0 - 1;
                        ctx.A1 = ctx.A0 << 16;
                        ctx.A1 = (uint)((int)ctx.A1 >> 19);
                        ctx.A0 = ctx.A0 & 7;
                        ctx.V0 = 1;
                        ctx.At = 2147745792;
                        ctx.At = ctx.At + ctx.A1;
                        ctx.V1 = mem.ReadU8(ctx.At - 16484);
                        ctx.V0 = ctx.V0 << ((int)ctx.A0 & 0x1F);
                        ctx.V1 = ctx.V1 | ctx.V0;
                        ctx.At = 2147745792;
                        ctx.At = ctx.At + ctx.A1;
                        mem.WriteU8(ctx.At - 16484, (byte)ctx.V1);
                    }
                    ctx.A0 = 4;
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14408);
                    ctx.A1 = 1;
                    ctx.RA = 2149313216;
                    Dispatcher.Call(ctx, m, ctx.V0);
                    ctx.V0 = ctx.V0 << 16;
                    ctx.S3 = (uint)((int)ctx.V0 >> 16);
                    ctx.V0 = uint.MaxValue;
                    ctx.V1 = 8388608;
                    if (ctx.S3 != ctx.V0)
                    {
                        ctx.V0 = mem.ReadU32(ctx.S0 + 0x34);
                        mem.WriteU32(ctx.S0 + 0x64, ctx.S3);
                        ctx.V0 = ctx.V0 | ctx.V1;
                        mem.WriteU32(ctx.S0 + 0x34, ctx.V0);
                        ctx.V0 = ctx.S4 << 1;
                        ctx.V0 = ctx.V0 + ctx.S5;
                        ctx.V1 = 480;
                        // The chosen slot is marked 480 and its index kept in 0x8C, so a later
                        // step can write 16 into the same slot.
                        mem.WriteU16(ctx.V0, (ushort)ctx.V1);
                        ctx.V1 = ctx.S2 & 65535;
                        // S2 below 169 indexes 52-byte entries in one table and reads halfwords
                        // 0x2C and 0x2E. From 169 up, S2-169 indexes 32-byte entries in a second
                        // table and reads 0x18 and 0x1A, so S2 = 170 gives offset 32 there. S2 is
                        // used as it stands in the register.
                        ctx.V0 = (ctx.V1 < 169) ? 1u : 0u;
                        mem.WriteU16(ctx.S0 + 0x8C, (ushort)ctx.S1);
                        if (ctx.V0 != 0)
                        {
                            ctx.V0 = ctx.V1 << 1;
                            ctx.V0 = ctx.V0 + ctx.V1;
                            ctx.V0 = ctx.V0 << 2;
                            ctx.V0 = ctx.V0 + ctx.V1;
                            ctx.V1 = 2147745792;
                            ctx.V1 = mem.ReadU32(ctx.V1 - 14288);
                            ctx.V0 = ctx.V0 << 2;
                            ctx.V0 = ctx.V0 + ctx.V1;
                            ctx.A0 = mem.ReadU16(ctx.V0 + 0x2C);
                            ctx.A1 = mem.ReadU16(ctx.V0 + 0x2E);
                        }
                        else
                        {
                            ctx.S2 = ctx.S2 - 169;
                            ctx.V0 = ctx.S2 & 65535;
                            ctx.V1 = 2147745792;
                            ctx.V1 = mem.ReadU32(ctx.V1 - 14284);
                            ctx.V0 = ctx.V0 << 5;
                            ctx.V0 = ctx.V0 + ctx.V1;
                            ctx.A0 = mem.ReadU16(ctx.V0 + 0x18);
                            ctx.A1 = mem.ReadU16(ctx.V0 + 0x1A);
                        }
                        ctx.V0 = 2147745792;
                        ctx.V0 = mem.ReadU32(ctx.V0 - 14292);
                        ctx.A2 = ctx.S4;
                        ctx.RA = 2149313400;
                        Dispatcher.Call(ctx, m, ctx.V0);
                        ctx.V0 = ctx.S3 << 1;
                        ctx.V0 = ctx.V0 + ctx.S3;
                        ctx.V0 = ctx.V0 << 2;
                        ctx.V0 = ctx.V0 + ctx.S3;
                        ctx.V0 = ctx.V0 << 2;
                        ctx.V1 = 2148007936;
                        ctx.V1 = ctx.V1 + 28652;
                        ctx.A3 = ctx.V0 + ctx.V1;
                        ctx.V1 = ctx.S1;
                        // Maps the slot index to a cell of an 8-by-4 grid with a pitch of 16: S1&7
                        // picks the column and (S1&24)<<1 the row. For slot 10 the column bytes
                        // are 33 and 47 and the row bytes 145 and 159.
                        ctx.A0 = ctx.V1 & 7;
                        ctx.A0 = ctx.A0 << 4;
                        ctx.A1 = ctx.A0 | 1;
                        ctx.A0 = ctx.A0 | 15;
                        ctx.V1 = ctx.V1 & 24;
                        ctx.V1 = ctx.V1 << 1;
                        ctx.A2 = ctx.V1 | 129;
                        ctx.V1 = ctx.V1 | 143;
                        ctx.V0 = 26;
                        mem.WriteU16(ctx.A3 + 0x1A, (ushort)ctx.V0);
                        ctx.V0 = ctx.S1 + 464;
                        mem.WriteU8(ctx.A3 + 0x31, (byte)ctx.V1);
                        mem.WriteU8(ctx.A3 + 0x25, (byte)ctx.V1);
                        ctx.V1 = 128;
                        mem.WriteU16(ctx.A3 + 0xE, (ushort)ctx.V0);
                        ctx.V0 = 6;
                        mem.WriteU8(ctx.A3 + 0x24, (byte)ctx.A1);
                        mem.WriteU8(ctx.A3 + 0xC, (byte)ctx.A1);
                        mem.WriteU8(ctx.A3 + 0x30, (byte)ctx.A0);
                        mem.WriteU8(ctx.A3 + 0x18, (byte)ctx.A0);
                        mem.WriteU8(ctx.A3 + 0x19, (byte)ctx.A2);
                        mem.WriteU8(ctx.A3 + 0xD, (byte)ctx.A2);
                        mem.WriteU16(ctx.A3 + 0x26, (ushort)ctx.V1);
                        mem.WriteU16(ctx.A3 + 0x32, (ushort)ctx.V0);
                        ctx.V0 = mem.ReadU16(ctx.S0 + 0x2C);
                        // Loading 128 into 0x7C starts the countdown run by FinishBlink.
                        mem.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V1);
                        ctx.V0 = ctx.V0 + 1;
                        mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
                        FinishBlink();
                        return;
                    }
                }
                ctx.A0 = ctx.S0;
                ctx.RA = 2149313244;
                DestroyEntity_np3(ctx, m);
                RestoreOuterFrame();
                return;
            }
            case 2149313544u:
            {
                ctx.V0 = mem.ReadU32(ctx.S0 + 0xC);
                ctx.A2 = ctx.SP + 0x10;
                if ((int)ctx.V0 < 0)
                {
                    ctx.A3 = 0;
                    ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x2);
                    ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x6);
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                    ctx.A1 = ctx.A1 - 7;
                    ctx.RA = 2149313592;
                    Dispatcher.Call(ctx, m, ctx.V0);
                    ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                    ctx.V0 = ctx.V0 & 5;
                    if (ctx.V0 != 0)
                    {
                        mem.WriteU32(ctx.S0 + 0xC, 0u);
                    }
                }
                ctx.RA = 2149313624;
                MoveEntity_np3(ctx, m);
                ctx.A2 = ctx.SP + 0x10;
                ctx.A3 = 0;
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x2);
                ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x6);
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                ctx.A1 = ctx.A1 + 7;
                ctx.RA = 2149313660;
                Dispatcher.Call(ctx, m, ctx.V0);
                bool landed = false;
                ctx.V0 = mem.ReadU32(ctx.SP + 0x10);
                ctx.V0 = ctx.V0 & 5;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = mem.ReadU32(ctx.S0 + 0xC);
                    ctx.V0 = 240;
                    if ((int)mem.ReadU32(ctx.S0 + 0xC) > 0)
                    {
                        mem.WriteU32(ctx.S0 + 0x8, 0u);
                        mem.WriteU32(ctx.S0 + 0xC, 0u);
                        ctx.A0 = mem.ReadU16(ctx.SP + 0x28);
                        ctx.V1 = mem.ReadU16(ctx.S0 + 0x2C);
                        mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                        ctx.V0 = mem.ReadU16(ctx.S0 + 0x6);
                        ctx.V1 = ctx.V1 + 1;
                        ctx.V0 = ctx.V0 + ctx.A0;
                        mem.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V0);
                        mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V1);
                        landed = true;
                    }
                }
                if (!landed)
                {
                    ctx.RA = 2149313748;
                    FallEntity_np3(ctx, m);
                }
                ctx.A0 = 2149056512;
                ctx.A0 = ctx.A0 + 7796;
                ctx.A1 = 2;
                ctx.RA = 2149313764;
                Dispatcher.Call(ctx, m, 2149307440);
                FinishBlink();
                return;
            }
            case 2149313772u:
            {
                ctx.A0 = 1;
                ctx.RA = 2149313780;
                PrizeDropFall2_np3(ctx, m);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x30);
                ctx.V0 = ctx.V0 & 32768;
                ctx.V1 = 16;
                if (ctx.V0 != 0)
                {
                    // With bit 15 of 0x30 set, the slot recorded in 0x8C is set to 16 and the
                    // countdown is held.
                    ctx.V0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x8C);
                    ctx.V0 = ctx.V0 << 1;
                    ctx.At = 2149384192;
                    ctx.At = ctx.At + ctx.V0;
                    mem.WriteU16(ctx.At + 13300, (ushort)ctx.V1);
                    FinishBlink();
                    return;
                }
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x80);
                ctx.V0 = ctx.V0 - 1;
                mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                ctx.V0 = ctx.V0 & 255;
                ctx.V1 = 80;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x2C);
                    mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V1);
                    ctx.V0 = ctx.V0 + 1;
                    mem.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
                }
                FinishBlink();
                return;
            }
            case 2149313880u:
            {
                ctx.A0 = 1;
                ctx.RA = 2149313888;
                PrizeDropFall2_np3(ctx, m);
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x80);
                ctx.A0 = ctx.V0 + 255;
                ctx.V0 = ctx.A0;
                mem.WriteU8(ctx.S0 + 0x80, (byte)ctx.V0);
                ctx.V0 = ctx.V0 & 255;
                if (ctx.V0 == 0)
                {
                    DestroyAndFinish();
                    return;
                }
                ctx.V1 = mem.ReadU32(ctx.S0 + 0x64);
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936;
                ctx.V1 = ctx.V1 + 28652;
                ctx.A3 = ctx.V0 + ctx.V1;
                // Bit 1 of the count switches halfword 0x32 of the entry between 8 and 2 every two
                // frames.
                ctx.V0 = ctx.A0 & 2;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 8;
                }
                else
                {
                    ctx.V0 = 2;
                }
                mem.WriteU16(ctx.A3 + 0x32, (ushort)ctx.V0);
                FinishBlink();
                return;
            }
            case 2149313992u:
            {
                ctx.S1 = 2148073472;
                ctx.S1 = ctx.S1 + 29712;
                ctx.V0 = mem.ReadU32(ctx.S1);
                // The word is cleared after it is passed on, so this call runs at most once per
                // nonzero value.
                if (ctx.V0 != 0)
                {
                    ctx.A0 = 2148073472;
                    ctx.A0 = mem.ReadU32(ctx.A0 + 29716);
                    ctx.V0 = 2147745792;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14412);
                    ctx.RA = 2149314044;
                    Dispatcher.Call(ctx, m, ctx.V0);
                    mem.WriteU32(ctx.S1, 0u);
                }
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14372);
                ctx.A0 = 1660;
                ctx.RA = 2149314068;
                Dispatcher.Call(ctx, m, ctx.V0);
                // This is the same 169 split as in the slot step. A1 is 0 for the first table and
                // 2 for the second. The first word of the chosen entry is then passed on with A1 =
                // 1.
                ctx.A0 = ctx.S2 & 65535;
                ctx.V0 = (ctx.A0 < 169) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = ctx.A0 << 1;
                    ctx.A1 = 0;
                    ctx.V0 = ctx.V0 + ctx.A0;
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V0 = ctx.V0 + ctx.A0;
                    ctx.V1 = 2147745792;
                    ctx.V1 = mem.ReadU32(ctx.V1 - 14288);
                    ctx.V0 = ctx.V0 << 2;
                }
                else
                {
                    ctx.V0 = ctx.A0 << 1;
                    ctx.S2 = ctx.S2 - 169;
                    ctx.A0 = ctx.S2 & 65535;
                    ctx.A1 = 2;
                    ctx.V1 = 2147745792;
                    ctx.V1 = mem.ReadU32(ctx.V1 - 14284);
                    ctx.V0 = ctx.A0 << 5;
                }
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V1 = 2147745792;
                ctx.V1 = mem.ReadU32(ctx.V1 - 14260);
                ctx.S1 = mem.ReadU32(ctx.V0);
                ctx.RA = 2149314164;
                Dispatcher.Call(ctx, m, ctx.V1);
                ctx.A0 = ctx.S1;
                ctx.A1 = 1;
                ctx.RA = 2149314176;
                Dispatcher.Call(ctx, m, 2149334548);
                DestroyAndFinish();
                return;
            }
            default:
                // A table value that matches no case is dispatched as a code address. No frame
                // restore happens on this path.
                Dispatcher.Call(ctx, m, ctx.V0);
                return;
        }
        RestoreFrame();
        return;

        // Undoes the prologue, so its offsets must match the saves at 0x48, 0x4C and 0x50 and the
        // 0x58 frame size.
        void RestoreFrame()
        {
            ctx.RA = mem.ReadU32(ctx.SP + 0x50);
            ctx.S1 = mem.ReadU32(ctx.SP + 0x4C);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x48);
            ctx.SP = ctx.SP + 0x58;
        }

        // Restores S0-S5 and RA from a 0x60-byte frame.
        void RestoreOuterFrame()
        {
            ctx.RA = mem.ReadU32(ctx.SP + 0x58);
            ctx.S5 = mem.ReadU32(ctx.SP + 0x54);
            ctx.S4 = mem.ReadU32(ctx.SP + 0x50);
            ctx.S3 = mem.ReadU32(ctx.SP + 0x4C);
            ctx.S2 = mem.ReadU32(ctx.SP + 0x48);
            ctx.S1 = mem.ReadU32(ctx.SP + 0x44);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x40);
            ctx.SP = ctx.SP + 0x60;
        }

        void FinishBlink()
        {
            ctx.V0 = mem.ReadU16(ctx.S0 + 0x2C);
            // Steps 0 and 1 skip the blink. Later steps count 0x7C down to 0 and pass it to
            // BlinkItem_np3.
            ctx.V0 = (ctx.V0 < 2) ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x7C);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x7C);
                    ctx.V0 = ctx.V0 - 1;
                    mem.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V0);
                }
                ctx.A1 = mem.ReadU16(ctx.S0 + 0x7C);
                ctx.A0 = ctx.S0;
                ctx.RA = 2149314248;
                BlinkItem_np3(ctx, m);
            }
            RestoreOuterFrame();
        }

        void DestroyAndFinish()
        {
            ctx.A0 = ctx.S0;
            ctx.RA = 2149314184;
            DestroyEntity_np3(ctx, m);
            FinishBlink();
        }
    }
#endif
}
