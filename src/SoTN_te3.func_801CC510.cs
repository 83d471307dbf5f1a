using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
        /// <summary>
        /// Per-frame update of the sword. S1 holds the entity throughout; the step at 0x2C picks
        /// the behaviour and the substep at 0x2E its phase. Steps 0, 1, 3, 5, 8, 9 and 255 have
        /// code; any other step only restores registers and returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC510(CpuContext ctx, IMemory inMemory)
        {
            var mem = (PSMemory)inMemory;
            ctx.SP = ctx.SP - 40;
            mem.WriteU32(ctx.SP + 0x0014, ctx.S1);
            ctx.S1 = ctx.A0;
            mem.WriteU32(ctx.SP + 0x0020, ctx.RA);
            mem.WriteU32(ctx.SP + 0x001C, ctx.S3);
            mem.WriteU32(ctx.SP + 0x0018, ctx.S2);
            mem.WriteU32(ctx.SP + 0x0010, ctx.S0);
            // Bit 0x100 of the flags word forces step 8. Byte 0x86 latches, so this happens only
            // on the first frame the bit is seen; on later frames the routine carries on normally.
            ctx.V0 = mem.ReadU32(ctx.S1 + 0x0034);
            ctx.V0 = ctx.V0 & 0x100;
            if (ctx.V0 != 0)
            {
                ctx.V0 = mem.ReadU8(ctx.S1 + 0x0086);
                if (ctx.V0 != 0)
                {
                    ctx.A0 = ctx.S1 + 0x00BC;
                }
                else
                {
                    // The entity in the slot 0xBC bytes after this one is destroyed before the
                    // step changes.
                    ctx.A0 = ctx.S1 + 0x00BC;
                    ctx.V0 = 1;
                    mem.WriteU8(ctx.S1 + 0x0086, (byte)ctx.V0);
                    ctx.RA = 0x801CC55C;
                    TE3_DestroyEntity(ctx, mem);
                    ctx.A0 = 8;
                    ctx.V0 = mem.ReadU32(ctx.S1 + 0x0034);
                    ctx.V1 = 0x80000000;
                    mem.WriteU16(ctx.S1 + 0x003C, 0);
                    ctx.V0 = ctx.V0 | ctx.V1;
                    mem.WriteU32(ctx.S1 + 0x0034, ctx.V0);
                    goto l0;
                }
            }
            // Either low bit of byte 0x48 also forces step 8. The call is skipped when 0x2C
            // already holds 8. The values passed to func_801BEB38 here and below (3, 5, 8, 9)
            // match the 0x2C cases dispatched next.
            ctx.V0 = mem.ReadU8(ctx.S1 + 0x0048);
            ctx.V0 = ctx.V0 & 3;
            if (ctx.V0 == 0)
            {
                ctx.V0 = 8;
                goto l1;
            }
            ctx.V0 = 8;
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x002C);
            if (ctx.V1 == ctx.V0)
            {
                ctx.A0 = 8;
                goto l2;
            }
            ctx.A0 = 8;
            l0:
            ctx.RA = 0x801CC5A4;
            func_801BEB38(ctx, mem);
            l1:
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x002C);
            l2:
            ctx.V0 = 5;
            // Compare tree on 0x2C: 0 init, 1, 3, 5 (jump table), 8, 9 and 255. Steps 2, 4, 6, 7
            // and all other values fall to the epilogue.
            if (ctx.V1 == ctx.V0)
            {
                ctx.V0 = ((int)ctx.V1 < 6) ? 1u : 0u;
            }
            else
            {
                ctx.V0 = ((int)ctx.V1 < 6) ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    ctx.A0 = 1;
                }
                else
                {
                    ctx.A0 = 1;
                    if (ctx.V1 == ctx.A0)
                    {
                        ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
                        goto l4;
                    }
                    ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
                    if (ctx.V0 != 0)
                    {
                        if (ctx.V1 != 0)
                        {
                            goto l23;
                        }
                        goto l3;
                    }
                    ctx.V0 = 3;
                    if (ctx.V1 != ctx.V0)
                    {
                        goto l23;
                    }
                    goto l8;
                }
                ctx.V0 = 9;
                if (ctx.V1 == ctx.V0)
                {
                    ctx.V0 = ((int)ctx.V1 < 10) ? 1u : 0u;
                    goto l21;
                }
                ctx.V0 = ((int)ctx.V1 < 10) ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 8;
                }
                else
                {
                    ctx.V0 = 8;
                    if (ctx.V1 == ctx.V0)
                    {
                        ctx.V0 = 1;
                        goto l18;
                    }
                    ctx.V0 = 1;
                    goto l23;
                }
                ctx.V0 = 255;
                if (ctx.V1 != ctx.V0)
                {
                    goto l23;
                }
                goto l22;
                l3:
                ctx.A0 = 0x80180000;
                ctx.A0 = ctx.A0 + 2420;
                ctx.RA = 0x801CC638;
                TE3_InitializeEntity(ctx, mem);
                ctx.A0 = 44;
                ctx.A1 = ctx.S1 + 0x00BC;
                ctx.V0 = 4;
                mem.WriteU8(ctx.S1 + 0x0019, (byte)ctx.V0);
                ctx.V0 = 2;
                mem.WriteU16(ctx.S1 + 0x003C, (ushort)ctx.V0);
                ctx.V0 = 14;
                mem.WriteU8(ctx.S1 + 0x0047, (byte)ctx.V0);
                mem.WriteU8(ctx.S1 + 0x0046, (byte)ctx.V0);
                ctx.V0 = 32;
                mem.WriteU16(ctx.S1 + 0x001E, 0);
                mem.WriteU16(ctx.S1 + 0x003E, (ushort)ctx.V0);
                ctx.RA = 0x801CC66C;
                // Spawns entity 44 at S1+0xBC. The hitbox routine reaches its parent by reading
                // back 0xBC bytes, so this slot distance must match those negative offsets.
                TE3_CreateEntityFromCurrentEntity(ctx, mem);
                ctx.A0 = 4;
                ctx.V0 = 0x80040000;
                ctx.V0 = mem.ReadU32(ctx.V0 - 0x394C);
                ctx.A1 = 2;
                ctx.RA = 0x801CC684;
                // Calls the function pointer stored at 0x8003C6B4 with (4, 2). Only the low 16
                // bits of the result are used, sign-extended. A result of -1 makes the sword
                // destroy itself and stop.
                Dispatcher.Call(ctx, mem, ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.A0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = 0xFFFFFFFF;
                if (ctx.A0 != ctx.V0)
                {
                    ctx.V0 = ctx.A0 << 1;
                }
                else
                {
                    ctx.V0 = ctx.A0 << 1;
                    ctx.A0 = ctx.S1;
                    ctx.RA = 0x801CC6A0;
                    TE3_DestroyEntity(ctx, mem);
                    goto l23;
                }
                // Scales the index by 52 into the record array at 0x80086A9C: ((2i+i)*4+i)*4 =
                // 52i, so index 3 gives 0x80086B38. The index is kept at 0x64 and the record
                // address at 0x7C.
                ctx.V0 = ctx.V0 + ctx.A0;
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.V0 + ctx.A0;
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 0x80080000;
                ctx.V1 = ctx.V1 + 27292;
                ctx.S2 = ctx.V0 + ctx.V1;
                ctx.V0 = mem.ReadU32(ctx.S1 + 0x0034);
                ctx.V1 = 0x00800000;
                mem.WriteU32(ctx.S1 + 0x0064, ctx.A0);
                mem.WriteU32(ctx.S1 + 0x007C, ctx.S2);
                ctx.V0 = ctx.V0 | ctx.V1;
                mem.WriteU32(ctx.S1 + 0x0034, ctx.V0);
                ctx.V0 = 20;
                mem.WriteU16(ctx.S2 + 0x001A, (ushort)ctx.V0);
                ctx.V0 = 534;
                mem.WriteU16(ctx.S2 + 0x000E, (ushort)ctx.V0);
                ctx.V1 = mem.ReadU16(ctx.S1 + 0x0024);
                ctx.V0 = 8;
                mem.WriteU16(ctx.S2 + 0x0032, (ushort)ctx.V0);
                mem.WriteU16(ctx.S2 + 0x0026, (ushort)ctx.V1);
                // Follows the record's first word to a second record and keeps its address at
                // 0x9C. Step 3 later writes that record's 0x08 and 0x0A.
                ctx.S2 = mem.ReadU32(ctx.S2 + 0x0000);
                ctx.V0 = 10;
                mem.WriteU32(ctx.S1 + 0x009C, ctx.S2);
                mem.WriteU16(ctx.S2 + 0x0032, (ushort)ctx.V0);
                // Step 0 falls straight into this step-1 code in the same frame.
                l4:
                ctx.V1 = mem.ReadU16(ctx.S1 + 0x002E);
                ctx.V0 = 1;
                if (ctx.V1 == ctx.V0)
                {
                    ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
                    if (ctx.V0 != 0)
                    {
                        if (ctx.V1 == 0)
                        {
                            ctx.A0 = 0;
                            goto l5;
                        }
                        ctx.A0 = 0;
                        goto l23;
                    }
                    ctx.V0 = 2;
                    if (ctx.V1 != ctx.V0)
                    {
                        goto l23;
                    }
                    goto l6;
                    // Substep 0 falls through into the substep-1 countdown, so the first of the
                    // 256 frames is counted in this same frame.
                    l5:
                    ctx.A1 = 0;
                    ctx.RA = 0x801CC750;
                    TE3_VandalSwordDrawAlastor(ctx, mem);
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x002E);
                    ctx.V1 = 256;
                    mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V1);
                    ctx.V0 = ctx.V0 + 1;
                    mem.WriteU16(ctx.S1 + 0x002E, (ushort)ctx.V0);
                }
                ctx.A0 = 0;
                ctx.A1 = 1;
                ctx.RA = 0x801CC770;
                TE3_VandalSwordDrawAlastor(ctx, mem);
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0080);
                ctx.V0 = ctx.V0 - 1;
                mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V0);
                // Only the low 16 bits are tested. A counter already at 0 wraps to 0xFFFF instead
                // of stopping; the same holds for the other 0x80 and 0x92 countdowns.
                ctx.V0 = ctx.V0 << 16;
                if (ctx.V0 != 0)
                {
                    goto l23;
                }
                goto l19;
                l6:
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0014);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 2048;
                }
                else
                {
                    ctx.V0 = 2048;
                    mem.WriteU16(ctx.S1 + 0x0090, (ushort)ctx.V0);
                    goto l7;
                }
                mem.WriteU16(ctx.S1 + 0x0090, 0);
                l7:
                ctx.V0 = 320;
                mem.WriteU16(ctx.S1 + 0x0092, (ushort)ctx.V0);
                ctx.A0 = 0;
                ctx.A1 = 2;
                ctx.RA = 0x801CC7C4;
                TE3_VandalSwordDrawAlastor(ctx, mem);
                if (ctx.V0 != 0)
                {
                    goto l17;
                }
                goto l23;
                // Step 3. A0 is 1 here from the tree above, so substeps 0 and 1 run the drift code
                // and any other substep only ticks 0x92.
                l8:
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x002E);
                if (ctx.V0 != 0)
                {
                    if (ctx.V0 != ctx.A0)
                    {
                        goto l9;
                    }
                }
                else
                {
                    // Substep 0 puts the target point (0x08, 0x0A of the record at 0x9C) at the
                    // halfwords at 0x80072E8A and 0x80072E8E, then offsets it by a random angle.
                    // rcos is in 4096 units and (2v+v)<<4 is 48v, so each offset is rcos*48/4096,
                    // in -48..48; an rcos of 2048 gives 24.
                    ctx.S2 = mem.ReadU32(ctx.S1 + 0x009C);
                    ctx.V0 = 0x80070000;
                    ctx.V0 = mem.ReadU16(ctx.V0 + 0x2E8A);
                    mem.WriteU16(ctx.S2 + 0x0008, (ushort)ctx.V0);
                    ctx.V0 = 0x80070000;
                    ctx.V0 = mem.ReadU16(ctx.V0 + 0x2E8E);
                    mem.WriteU16(ctx.S2 + 0x000A, (ushort)ctx.V0);
                    ctx.RA = 0x801CC818;
                    SoTN_main.rand(ctx, mem);
                    ctx.S0 = ctx.V0 << 16;
                    ctx.S0 = (uint)((int)ctx.S0 >> 16);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 0x801CC828;
                    SoTN_main.rcos(ctx, mem);
                    ctx.A0 = ctx.S0;
                    ctx.V1 = ctx.V0 << 1;
                    ctx.V1 = ctx.V1 + ctx.V0;
                    ctx.V1 = ctx.V1 << 4;
                    ctx.V0 = mem.ReadU16(ctx.S2 + 0x0008);
                    ctx.V1 = (uint)((int)ctx.V1 >> 12);
                    ctx.V0 = ctx.V0 + ctx.V1;
                    mem.WriteU16(ctx.S2 + 0x0008, (ushort)ctx.V0);
                    ctx.RA = 0x801CC84C;
                    SoTN_main.rcos(ctx, mem);
                    ctx.V1 = ctx.V0 << 1;
                    ctx.V1 = ctx.V1 + ctx.V0;
                    ctx.V1 = ctx.V1 << 4;
                    ctx.V0 = mem.ReadU16(ctx.S2 + 0x000A);
                    ctx.V1 = (uint)((int)ctx.V1 >> 12);
                    ctx.V0 = ctx.V0 + ctx.V1;
                    mem.WriteU16(ctx.S2 + 0x000A, (ushort)ctx.V0);
                    ctx.V0 = 128;
                    mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V0);
                }
                // Aims at that point. ratan2 gets the differences from the sword's 0x06 and 0x02,
                // and TE3_GetNormalizedAngle gets step 24 and the current heading 0x90.
                ctx.RA = 0x801CC878;
                func_801BE058(ctx, mem);
                ctx.RA = 0x801CC880;
                TE3_VandalSwordTriggerDeath(ctx, mem);
                ctx.S2 = mem.ReadU32(ctx.S1 + 0x009C);
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0006);
                ctx.A1 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0002);
                ctx.V0 = (uint)(short)mem.ReadU16(ctx.S2 + 0x000A);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 0x0008);
                ctx.A0 = ctx.V0 - ctx.A0;
                ctx.A1 = ctx.V1 - ctx.A1;
                ctx.RA = 0x801CC8A0;
                SoTN_main.ratan2(ctx, mem);
                ctx.A0 = 24;
                ctx.V0 = ctx.V0 << 16;
                ctx.A1 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0090);
                ctx.A2 = (uint)((int)ctx.V0 >> 16);
                ctx.RA = 0x801CC8B4;
                TE3_GetNormalizedAngle(ctx, mem);
                ctx.S3 = ctx.V0;
                ctx.S2 = ctx.S3;
                ctx.S0 = ctx.S3 << 16;
                ctx.S0 = (uint)((int)ctx.S0 >> 16);
                ctx.A0 = ctx.S0;
                ctx.RA = 0x801CC8CC;
                SoTN_main.rcos(ctx, mem);
                // Velocity is trig*3<<15>>12 = trig*24 in 16.16, so a full 4096 gives 0x18000, 1.5
                // per frame. 3*4096<<15 still fits in a signed 32-bit value.
                ctx.A0 = ctx.S0;
                ctx.V1 = ctx.V0 << 1;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.V1 = ctx.V1 << 15;
                ctx.V1 = (uint)((int)ctx.V1 >> 12);
                mem.WriteU32(ctx.S1 + 0x0008, ctx.V1);
                ctx.RA = 0x801CC8E8;
                SoTN_main.rsin(ctx, mem);
                ctx.V1 = ctx.V0 << 1;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.V1 = ctx.V1 << 15;
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0014);
                ctx.V1 = (uint)((int)ctx.V1 >> 12);
                mem.WriteU32(ctx.S1 + 0x000C, ctx.V1);
                // With 0x14 set the rotation target is negated; the hitbox negates 0x1E back on
                // the same flag.
                if (ctx.V0 == 0)
                {
                    mem.WriteU16(ctx.S1 + 0x0090, (ushort)ctx.S2);
                }
                else
                {
                    mem.WriteU16(ctx.S1 + 0x0090, (ushort)ctx.S2);
                    ctx.S2 = 0 - ctx.S3;
                }
                ctx.A0 = ctx.S1 + 0x001E;
                ctx.A1 = ctx.S2 << 16;
                ctx.A1 = (uint)((int)ctx.A1 >> 16);
                ctx.A2 = 8;
                ctx.RA = 0x801CC920;
                TE3_ApproachTarget(ctx, mem);
                // Every 128 frames the substep drops back to 0, so a fresh random point is picked.
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0080);
                ctx.V0 = ctx.V0 - 1;
                mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x002E);
                    ctx.V0 = ctx.V0 - 1;
                    mem.WriteU16(ctx.S1 + 0x002E, (ushort)ctx.V0);
                }
                // Timer 0x92 spans all of step 3. At 0 it is reloaded with 320 and the sword moves
                // to step 5.
                l9:
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0092);
                ctx.V0 = ctx.V0 - 1;
                mem.WriteU16(ctx.S1 + 0x0092, (ushort)ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 320;
                    goto l23;
                }
                ctx.V0 = 320;
                mem.WriteU16(ctx.S1 + 0x0092, (ushort)ctx.V0);
                ctx.A0 = 5;
                ctx.RA = 0x801CC974;
                func_801BEB38(ctx, mem);
                goto l23;
            }
            // Step 5: the substep indexes a six-word table at 0x801B92F4 (0x801C0000 - 27916).
            // Only the addresses matched below are run inline.
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x002E);
            ctx.V0 = (uint)(ctx.V1 < 6 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.V1 << 2;
                goto l23;
            }
            ctx.V0 = ctx.V1 << 2;
            ctx.At = 0x801C0000;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = mem.ReadU32(ctx.At - 27916);
            uint target = ctx.V0;
            if (target <= 0x801cca48u)
            {
                if (target == 0x801cc9a8u)
                {
                    goto l10;
                }
                if (target == 0x801cc9d8u)
                {
                    goto l11;
                }
                if (target == 0x801cca48u)
                {
                    goto l13;
                }
            }
            else
            {
                if (target == 0x801cca8cu)
                {
                    goto l14;
                }
                if (target == 0x801ccabcu)
                {
                    goto l15;
                }
                if (target == 0x801ccae4u)
                {
                    goto l16;
                }
            }
            Dispatcher.Call(ctx, mem, ctx.V0);
            return;
            // Takes the angle to the point held in the halfwords at 0x80072E8A and 0x80072E8E and
            // stores it as heading 0x90.
            l10:
            ctx.V1 = 0x80070000;
            ctx.V1 = (uint)(short)mem.ReadU16(ctx.V1 + 0x2E8A);
            ctx.V0 = 0x80070000;
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.V0 + 0x2E8E);
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0006);
            ctx.A1 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0002);
            ctx.A0 = ctx.V0 - ctx.A0;
            ctx.A1 = ctx.V1 - ctx.A1;
            ctx.RA = 0x801CC9CC;
            SoTN_main.ratan2(ctx, mem);
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x002E);
            mem.WriteU16(ctx.S1 + 0x0090, (ushort)ctx.V0);
            goto l12;
            l11:
            ctx.S2 = mem.ReadU16(ctx.S1 + 0x0090);
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x0014);
            // 1024 is a quarter of the 4096-unit circle, so the blade turns 90 degrees off the
            // heading. The substep only advances once TE3_ApproachTarget returns nonzero.
            ctx.V1 = ctx.S2 + 1024;
            if (ctx.V0 == 0)
            {
                ctx.S2 = ctx.V1;
            }
            else
            {
                ctx.S2 = ctx.V1;
                ctx.S2 = 0 - ctx.V1;
            }
            ctx.A0 = ctx.S1 + 0x001E;
            ctx.A1 = ctx.S2 << 16;
            ctx.A1 = (uint)((int)ctx.A1 >> 16);
            ctx.A2 = 64;
            ctx.RA = 0x801CCA04;
            TE3_ApproachTarget(ctx, mem);
            if (ctx.V0 == 0)
            {
                goto l23;
            }
            ctx.S0 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0090);
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801CCA18;
            SoTN_main.rcos(ctx, mem);
            ctx.A0 = ctx.S0;
            // <<18>>12 is trig*64, so a full 4096 gives 0x40000, 4.0 per frame.
            ctx.V0 = ctx.V0 << 18;
            ctx.V0 = (uint)((int)ctx.V0 >> 12);
            mem.WriteU32(ctx.S1 + 0x0008, ctx.V0);
            ctx.RA = 0x801CCA2C;
            SoTN_main.rsin(ctx, mem);
            ctx.V0 = ctx.V0 << 18;
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x002E);
            ctx.V0 = (uint)((int)ctx.V0 >> 12);
            mem.WriteU32(ctx.S1 + 0x000C, ctx.V0);
            l12:
            ctx.V1 = ctx.V1 + 1;
            mem.WriteU16(ctx.S1 + 0x002E, (ushort)ctx.V1);
            goto l23;
            l13:
            ctx.V0 = mem.ReadU32(ctx.S1 + 0x0008);
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x0014);
            ctx.A0 = (uint)((int)ctx.V0 < 1 ? 1 : 0);
            if (ctx.V1 != ctx.A0)
            {
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x001E);
                mem.WriteU16(ctx.S1 + 0x0014, (ushort)ctx.A0);
                ctx.V0 = 0 - ctx.V0;
                mem.WriteU16(ctx.S1 + 0x001E, (ushort)ctx.V0);
            }
            ctx.A0 = 1;
            ctx.A1 = 0;
            ctx.RA = 0x801CCA78;
            TE3_VandalSwordDrawAlastor(ctx, mem);
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x002E);
            ctx.V1 = 128;
            mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V1);
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S1 + 0x002E, (ushort)ctx.V0);
            l14:
            ctx.A0 = 1;
            ctx.A1 = 1;
            ctx.RA = 0x801CCA98;
            TE3_VandalSwordDrawAlastor(ctx, mem);
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x0080);
            ctx.V0 = ctx.V0 - 1;
            mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            if (ctx.V0 != 0)
            {
                goto l23;
            }
            goto l19;
            l15:
            ctx.A0 = 1;
            ctx.A1 = 2;
            ctx.RA = 0x801CCAC8;
            TE3_VandalSwordDrawAlastor(ctx, mem);
            // When the draw call reports nonzero, 0x801C3A04 is called with 1956 and 0x80 is set
            // to 32 for the next case, which then returns to step 3.
            if (ctx.V0 == 0)
            {
                ctx.A0 = 1956;
                goto l23;
            }
            ctx.A0 = 1956;
            ctx.V0 = 32;
            mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V0);
            ctx.RA = 0x801CCADC;
            Dispatcher.Call(ctx, mem, 0x801C3A04);
            goto l19;
            l16:
            ctx.RA = 0x801CCAEC;
            TE3_VandalSwordTriggerDeath(ctx, mem);
            ctx.RA = 0x801CCAF4;
            func_801BE058(ctx, mem);
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x0080);
            ctx.V0 = ctx.V0 - 1;
            mem.WriteU16(ctx.S1 + 0x0080, (ushort)ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            if (ctx.V0 != 0)
            {
                goto l23;
            }
            l17:
            ctx.A0 = 3;
            ctx.RA = 0x801CCB18;
            func_801BEB38(ctx, mem);
            goto l23;
            // Step 8; V0 is 1 here. Substep 0 launches, 1 arcs, and 2 waits on the draw call.
            l18:
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x002E);
            if (ctx.V1 == ctx.V0)
            {
                ctx.A0 = 2;
            }
            else
            {
                ctx.A0 = 2;
                ctx.V0 = ((int)ctx.V1 < 2) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    if (ctx.V1 != 0)
                    {
                        goto l23;
                    }
                }
                else
                {
                    ctx.V0 = 2;
                    if (ctx.V1 == ctx.V0)
                    {
                        ctx.A0 = 2;
                        goto l20;
                    }
                    ctx.A0 = 2;
                    goto l23;
                }
                ctx.A1 = 0;
                ctx.RA = 0x801CCB68;
                TE3_VandalSwordDrawAlastor(ctx, mem);
                ctx.RA = 0x801CCB70;
                TE3_GetSideToPlayer(ctx, mem);
                // x velocity is 0x18000 (+1.5) or 0xFFFE8000 (-1.5) by bit 0 of
                // TE3_GetSideToPlayer; y velocity 0xFFFD0000 is -3.0.
                ctx.V0 = ctx.V0 & 1;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 0x10000;
                }
                else
                {
                    ctx.V0 = 0xFFFE0000;
                }
                ctx.V0 = ctx.V0 | 0x8000;
                mem.WriteU32(ctx.S1 + 0x0008, ctx.V0);
                ctx.A0 = 1957;
                ctx.V0 = 0xFFFD0000;
                mem.WriteU32(ctx.S1 + 0x000C, ctx.V0);
                ctx.RA = 0x801CCBA0;
                Dispatcher.Call(ctx, mem, 0x801C3A04);
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x002E);
                ctx.V0 = ctx.V0 + 1;
                mem.WriteU16(ctx.S1 + 0x002E, (ushort)ctx.V0);
                ctx.A0 = 2;
            }
            ctx.A1 = 1;
            ctx.RA = 0x801CCBBC;
            TE3_VandalSwordDrawAlastor(ctx, mem);
            ctx.RA = 0x801CCBC4;
            func_801BE058(ctx, mem);
            // x velocity loses 1/32 each frame, rounded toward zero because 31 is added before
            // shifting a negative value. 0x18000 becomes 95232, and -33 becomes -32.
            ctx.A0 = mem.ReadU32(ctx.S1 + 0x0008);
            if ((int)ctx.A0 >= 0)
            {
                ctx.V0 = ctx.A0;
            }
            else
            {
                ctx.V0 = ctx.A0;
                ctx.V0 = ctx.A0 + 31;
            }
            ctx.V0 = (uint)((int)ctx.V0 >> 5);
            ctx.V1 = mem.ReadU32(ctx.S1 + 0x000C);
            ctx.V0 = ctx.A0 - ctx.V0;
            mem.WriteU32(ctx.S1 + 0x0008, ctx.V0);
            // y velocity gains 0x2000 (1/8) per frame, and the substep advances once it exceeds
            // 0x20000. From -0x30000 that takes 41 frames, counting the launch frame.
            ctx.V0 = 0x20000;
            ctx.V1 = ctx.V1 + 8192;
            ctx.V0 = ((int)ctx.V0 < (int)ctx.V1) ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                mem.WriteU32(ctx.S1 + 0x000C, ctx.V1);
                goto l23;
            }
            mem.WriteU32(ctx.S1 + 0x000C, ctx.V1);
            l19:
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x002E);
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S1 + 0x002E, (ushort)ctx.V0);
            goto l23;
            l20:
            ctx.A1 = 2;
            ctx.RA = 0x801CCC18;
            TE3_VandalSwordDrawAlastor(ctx, mem);
            if (ctx.V0 == 0)
            {
                goto l23;
            }
            // Step 3 is set first. If flag bit 0x100 is set, step 9 replaces it after 0x801C3A04
            // is called with 1958.
            ctx.A0 = 3;
            ctx.RA = 0x801CCC28;
            func_801BEB38(ctx, mem);
            ctx.V0 = mem.ReadU32(ctx.S1 + 0x0034);
            ctx.V0 = ctx.V0 & 0x100;
            if (ctx.V0 == 0)
            {
                goto l23;
            }
            ctx.A0 = 1958;
            ctx.RA = 0x801CCC44;
            Dispatcher.Call(ctx, mem, 0x801C3A04);
            ctx.A0 = 9;
            ctx.RA = 0x801CCC4C;
            func_801BEB38(ctx, mem);
            goto l23;
            l21:
            ctx.RA = 0x801CCC5C;
            func_801BE058(ctx, mem);
            ctx.V0 = mem.ReadU32(ctx.S1 + 0x0034);
            ctx.V1 = 0x80000000;
            ctx.V0 = ctx.V0 | ctx.V1;
            mem.WriteU32(ctx.S1 + 0x0034, ctx.V0);
            ctx.V0 = mem.ReadU32(ctx.S1 + 0x000C);
            ctx.V1 = 0x80040000;
            ctx.V1 = mem.ReadU32(ctx.V1 - 14252);
            ctx.V0 = ctx.V0 + 8192;
            ctx.V1 = ctx.V1 & 1;
            if (ctx.V1 == 0)
            {
                mem.WriteU32(ctx.S1 + 0x000C, ctx.V0);
                goto l23;
            }
            mem.WriteU32(ctx.S1 + 0x000C, ctx.V0);
            ctx.A0 = 0x80080000;
            ctx.A0 = ctx.A0 - 11512;
            ctx.A1 = ctx.A0 + 6016;
            ctx.RA = 0x801CCC98;
            Dispatcher.Call(ctx, mem, 0x801BE768);
            ctx.S0 = ctx.V0;
            if (ctx.S0 == 0)
            {
                ctx.A0 = 2;
                goto l23;
            }
            ctx.A0 = 2;
            ctx.A1 = ctx.S1;
            ctx.A2 = ctx.S0;
            ctx.RA = 0x801CCCB0;
            // Creates entity 2 from this one in the returned slot and sets that slot's 0x30 to 1.
            TE3_CreateEntityFromEntity(ctx, mem);
            ctx.V0 = 1;
            mem.WriteU16(ctx.S0 + 0x0030, (ushort)ctx.V0);
            goto l23;
            l22:
            ctx.A1 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0056);
            ctx.A0 = 0x801C0000;
            ctx.A0 = ctx.A0 - 27932;
            ctx.RA = 0x801CCCD0;
            SoTN_main.FntPrint(ctx, mem);
            ctx.V0 = 0x80090000;
            // Bit 128 of the halfword at 0x80096F48 raises 0x56 once per press: 0x30 latches while
            // the bit stays set and clears when it drops. Bit 32 lowers 0x56 the same way, with
            // 0x2E as its latch.
            ctx.V0 = mem.ReadU16(ctx.V0 + 0x6F48);
            ctx.V0 = ctx.V0 & 128;
            if (ctx.V0 != 0)
            {
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0030);
                if (ctx.V0 != 0)
                {
                    goto l23;
                }
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0056);
                ctx.V1 = mem.ReadU16(ctx.S1 + 0x0030);
                ctx.V0 = ctx.V0 + 1;
                ctx.V1 = ctx.V1 | 1;
                mem.WriteU16(ctx.S1 + 0x0056, (ushort)ctx.V0);
                mem.WriteU16(ctx.S1 + 0x0030, (ushort)ctx.V1);
            }
            else
            {
                mem.WriteU16(ctx.S1 + 0x0030, (ushort)0);
            }
            ctx.V0 = 0x80090000;
            ctx.V0 = mem.ReadU16(ctx.V0 + 0x6F48);
            ctx.V0 = ctx.V0 & 32;
            if (ctx.V0 != 0)
            {
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x002E);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x0056);
                    ctx.V1 = mem.ReadU16(ctx.S1 + 0x002E);
                    ctx.V0 = ctx.V0 - 1;
                    ctx.V1 = ctx.V1 | 1;
                    mem.WriteU16(ctx.S1 + 0x0056, (ushort)ctx.V0);
                    mem.WriteU16(ctx.S1 + 0x002E, (ushort)ctx.V1);
                }
            }
            else
            {
                mem.WriteU16(ctx.S1 + 0x002E, (ushort)0);
            }
            l23:
            ctx.RA = mem.ReadU32(ctx.SP + 0x0020);
            ctx.S3 = mem.ReadU32(ctx.SP + 0x001C);
            ctx.S2 = mem.ReadU32(ctx.SP + 0x0018);
            ctx.S1 = mem.ReadU32(ctx.SP + 0x0014);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x0010);
            ctx.SP = ctx.SP + 40;
        }
#endif

        /// <summary>
        /// Hitbox update. It runs its init while 0x2C is 0, then pins itself to the sword, and
        /// destroys itself once the sword's halfword at 0x26 is no longer 42.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityVandalSwordHitbox(CpuContext ctx, IMemory inMemory)
        {
            var mem = (PSMemory)inMemory;
            ctx.SP = ctx.SP - 32;
            mem.WriteU32(ctx.SP + 0x0014, ctx.S1);
            ctx.S1 = ctx.A0;
            mem.WriteU32(ctx.SP + 0x0018, ctx.RA);
            mem.WriteU32(ctx.SP + 0x0010, ctx.S0);
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x002C);
            if (ctx.V0 == 0)
            {
                ctx.A0 = 0x80180000;
                ctx.A0 = ctx.A0 + 2420;
                ctx.RA = 0x801CCDB4;
                TE3_InitializeEntity(ctx, mem);
                ctx.V0 = 1;
                mem.WriteU16(ctx.S1 + 0x003C, (ushort)ctx.V0);
                ctx.V0 = 6;
                mem.WriteU8(ctx.S1 + 0x0047, (byte)ctx.V0);
                mem.WriteU8(ctx.S1 + 0x0046, (byte)ctx.V0);
                ctx.V0 = mem.ReadU32(ctx.S1 + 0x0034);
                ctx.V1 = 0x01000000;
                mem.WriteU16(ctx.S1 + 0x0056, 0);
                ctx.V0 = ctx.V0 | ctx.V1;
                mem.WriteU32(ctx.S1 + 0x0034, ctx.V0);
            }
            // These negative offsets read the entity 0xBC bytes lower: -168 is its 0x14, -158 its
            // 0x1E, -186 its 0x02, -182 its 0x06 and -150 its 0x26.
            ctx.V0 = mem.ReadU16(ctx.S1 - 168);
            ctx.S0 = mem.ReadU16(ctx.S1 - 158);
            if (ctx.V0 != 0)
            {
                ctx.S0 = 0 - ctx.S0;
            }
            // Places the hitbox 24 units along the blade angle: x + rsin*24/4096, y -
            // rcos*24/4096. Angle 0 gives (x, y-24) and 1024 gives (x+24, y).
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801CCE00;
            SoTN_main.rsin(ctx, mem);
            ctx.A0 = ctx.S0;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 3;
            ctx.S0 = (uint)(short)mem.ReadU16(ctx.S1 - 186);
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.S0 = ctx.S0 + ctx.V1;
            ctx.RA = 0x801CCE20;
            SoTN_main.rcos(ctx, mem);
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 3;
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.S1 - 182);
            ctx.V1 = (uint)((int)ctx.V1 >> 12);
            ctx.V0 = ctx.V0 - ctx.V1;
            ctx.V1 = mem.ReadU16(ctx.S1 - 150);
            // Position is written before the check, so it is still updated on the frame the hitbox
            // is destroyed.
            mem.WriteU16(ctx.S1 + 0x0002, (ushort)ctx.S0);
            mem.WriteU16(ctx.S1 + 0x0006, (ushort)ctx.V0);
            ctx.V0 = 42;
            if (ctx.V1 != ctx.V0)
            {
                ctx.A0 = ctx.S1;
                ctx.RA = 0x801CCE58;
                TE3_DestroyEntity(ctx, mem);
            }
            ctx.RA = mem.ReadU32(ctx.SP + 0x0018);
            ctx.S1 = mem.ReadU32(ctx.SP + 0x0014);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x0010);
            ctx.SP = ctx.SP + 32;
        }
    }
}
