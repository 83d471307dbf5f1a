/*
 * Three per-frame entity handlers that work on an emulated register file (CpuContext) and a flat
 * PSMemory. Arguments go in A0–A2 and results come back in V0, while S registers and RA are kept
 * in a stack frame that each method pushes on entry and pops at its single exit. Each handler
 * reads the halfword at entity+44 to choose between a one-time setup path, which calls
 * BO0_InitializeEntity, and an update path. The orb and blood handlers also claim a slot through a
 * function pointer read from memory and store it at entity+100. They then address a 52-byte record
 * per slot in a shared table, with slot*52 built from shifts and adds, and call DestroyEntity_bo0
 * on a -1 slot or when they finish. The foreground handler instead indexes a 20-byte entry table
 * by the halfword at entity+48 and animates on every call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>
    /// Setup (state 0) claims one record slot and aims the orb at the entity at 2147942400+13272,
    /// storing a randomly offset heading at +124 and a speed of 1024 at +128. Update (state 1)
    /// counts frames, steers +124 toward the target, moves and animates the orb, and rebuilds its
    /// record. When byte +72 is set, it raises a global flag and destroys itself. Any other state
    /// returns at once. This path never writes +44 itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntitySoulStealOrb(CpuContext ctx, IMemory mem)
    {
        PSMemory psm = (PSMemory)mem;
        // Pushes a 32-byte frame. S1, RA and S0 are saved here and restored at the shared exit
        // label, so every path must end there.
        ctx.SP = ctx.SP - 32u;
        psm.WriteU32(ctx.SP + 20u, ctx.S1);
        ctx.S1 = ctx.A0;
        psm.WriteU32(ctx.SP + 24u, ctx.RA);
        psm.WriteU32(ctx.SP + 16u, ctx.S0);
        // Halfword +44 is the state: 0 runs the setup below, 1 jumps to the update, and anything
        // else goes straight to the exit.
        ctx.V1 = psm.ReadU16(ctx.S1 + 44u);
        if (ctx.V1 == 0u)
        {
            ctx.V0 = 1u;
        }
        else
        {
            ctx.V0 = 1u;
            if (ctx.V1 == ctx.V0)
            {
                // The 16 in V1 is the frame count the update compares +130 against.
                ctx.V1 = 16u;
                goto LAB_Recompiled_8018A38C;
            }
            ctx.V1 = 16u;
            goto LAB_Recompiled_8018A688;
        }
        // Calls the function whose address is stored at 2147745792-14408, with A0=4 and A1=1. Its
        // V0 is sign-extended from 16 bits, so 0xFFFF reads as -1 and sends the orb to be
        // destroyed without initializing.
        ctx.A0 = 4u;  /* 0x00000004 */
        ctx.V0 = 2147745792u;
        ctx.V0 = psm.ReadU32(ctx.V0 - 14408u);
        ctx.A1 = 1u;
        ctx.RA = 2149368480u;
        Dispatcher.Call(ctx, psm, ctx.V0);
        ctx.V0 = ctx.V0 << 16;
        ctx.S0 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = uint.MaxValue;  /* 0xFFFFFFFF */
        if (ctx.S0 == ctx.V0)
        {
            goto LAB_Recompiled_8018A350;
        }
        ctx.A0 = 2149056512u;
        ctx.A0 = ctx.A0 + 1536u;
        ctx.RA = 2149368516u;
        BO0_InitializeEntity(ctx, psm);
        ctx.A0 = ctx.S1;
        ctx.A1 = 2147942400u;
        ctx.A1 = ctx.A1 + 13272u;
        // Shift-and-add form of S0*52, computed as (S0*3*4 + S0)*4; slot 2 gives 104. Offset 28702
        // is 50 bytes past the record base (28652) that the update uses, so the 8 lands in record
        // +50.
        ctx.V0 = ctx.S0 << 1;
        ctx.V0 = ctx.V0 + ctx.S0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.S0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 8u;  /* 0x00000008 */
        ctx.At = 2148007936u;
        ctx.At = ctx.At + ctx.V0;
        psm.WriteU16(ctx.At + 28702u, (ushort)(ctx.V1 & 0xFFFFu));
        // Saves the slot for the update path, clears +84, and sets bit 0x800000 in the word at +52
        // while keeping its other bits.
        ctx.V0 = psm.ReadU32(ctx.S1 + 52u);
        ctx.V1 = 8388608u;  /* 0x00800000 */
        psm.WriteU32(ctx.S1 + 100u, ctx.S0);
        psm.WriteU16(ctx.S1 + 84u, (ushort)(0u & 0xFFFFu));
        ctx.V0 = ctx.V0 | ctx.V1;
        psm.WriteU32(ctx.S1 + 52u, ctx.V0);
        ctx.RA = 2149368592u;
        BO0_GetAngleBetweenEntities(ctx, psm);
        ctx.S0 = ctx.V0;
        // A2 is 1 when the signed halfword +6 is below 113. V1 is 1 when the signed halfword +2 is
        // less than the target's halfword +2 (13274 is 13272+2).
        ctx.V1 = (uint)(short)psm.ReadU16(ctx.S1 + 6u);
        ctx.A0 = 2147942400u;
        ctx.A0 = (uint)(short)psm.ReadU16(ctx.A0 + 13274u);
        ctx.A2 = ((int)ctx.V1 < 113) ? 1u : 0u;
        ctx.V1 = (uint)(short)psm.ReadU16(ctx.S1 + 2u);
        ctx.V1 = ((int)ctx.V1 < (int)ctx.A0) ? 1u : 0u;
        // The branch reduces to A1 = (A2 == V1): 1 when both comparisons agree and 0 when they
        // differ. For example, +6 = 100 with +2 below the target's gives 1.
        if (ctx.V1 == 0u)
        {
            ctx.A1 = ctx.A2 ^ 1u;
        }
        else
        {
            ctx.A1 = ctx.A2 ^ 1u;
            ctx.A1 = ctx.A2;
        }
        ctx.V0 = ctx.A1 & 0xFFFFu;
        if (ctx.V0 != 0u)
        {
            // Both branches pick one of eight halfwords at 2149056512+9480, using Random_bo0 & 7
            // times 2 for the halfword stride. When the comparisons agree, the value is subtracted
            // from the angle; when they differ, it is added.
            ctx.RA = 2149368656u;
            Random_bo0(ctx, psm);
            ctx.V0 = ctx.V0 & 7u;
            ctx.V0 = ctx.V0 << 1;
            ctx.At = 2149056512u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = psm.ReadU16(ctx.At + 9480u);
            ctx.V0 = ctx.S0 - ctx.V0;
        }
        else
        {
            ctx.RA = 2149368692u;
            Random_bo0(ctx, psm);
            ctx.V0 = ctx.V0 & 7u;
            ctx.V0 = ctx.V0 << 1;
            ctx.At = 2149056512u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = psm.ReadU16(ctx.At + 9480u);
            ctx.V0 = ctx.V0 + ctx.S0;
        }
        // +124 is the heading, +128 the speed later passed to BO0_UnkEntityFunc0, and +126 the
        // first argument later passed to BO0_GetNormalizedAngle. +60 stays cleared until the frame
        // counter reaches 16.
        psm.WriteU16(ctx.S1 + 124u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 1024u;
        psm.WriteU16(ctx.S1 + 128u, (ushort)(ctx.V0 & 0xFFFFu));
        psm.WriteU16(ctx.S1 + 126u, (ushort)(0u & 0xFFFFu));
        psm.WriteU16(ctx.S1 + 60u, (ushort)(0u & 0xFFFFu));
        goto LAB_Recompiled_8018A688;
        LAB_Recompiled_8018A38C:
        ctx.V0 = psm.ReadU16(ctx.S1 + 130u);
        ctx.V0 = ctx.V0 + 1u;
        psm.WriteU16(ctx.S1 + 130u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = ctx.V0 << 16;
        ctx.V0 = (uint)((int)ctx.V0 >> 16);
        if (ctx.V0 != ctx.V1)
        {
            ctx.V0 = 1u;
        }
        else
        {
            ctx.V0 = 1u;
            psm.WriteU16(ctx.S1 + 60u, (ushort)(ctx.V0 & 0xFFFFu));
        }
        // A nonzero byte at +72 ends the orb. The global halfword at 2147942400+12150 is set to 1,
        // with 8 in the following halfword, only if it was still 0, and then the entity is
        // destroyed. A zero byte continues to movement.
        ctx.V0 = psm.ReadU8(ctx.S1 + 72u);
        if (ctx.V0 == 0u)
        {
            goto LAB_Recompiled_8018A57C;
        }
        ctx.V1 = 2147942400u;
        ctx.V1 = ctx.V1 + 12150u;
        ctx.V0 = psm.ReadU16(ctx.V1);
        if (ctx.V0 != 0u)
        {
            ctx.V0 = 1u;
        }
        else
        {
            ctx.V0 = 1u;
            psm.WriteU16(ctx.V1, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.V0 = 8u;
            ctx.At = 2147942400u;
            psm.WriteU16(ctx.At + 12152u, (ushort)(ctx.V0 & 0xFFFFu));
        }
        // Also reached from setup when no slot was returned.
        LAB_Recompiled_8018A350:
        ctx.A0 = ctx.S1;
        ctx.RA = 2149368844u;
        DestroyEntity_bo0(ctx, psm);
        goto LAB_Recompiled_8018A688;
        LAB_Recompiled_8018A57C:
        ctx.V0 = (uint)(short)psm.ReadU16(ctx.S1 + 26u);
        ctx.V0 = ((int)ctx.V0 < 256) ? 1u : 0u;
        if (ctx.V0 != 0u)
        {
            ctx.V0 = psm.ReadU16(ctx.S1 + 28u);
            ctx.V0 = ctx.V0 + 16u;
            psm.WriteU16(ctx.S1 + 28u, (ushort)(ctx.V0 & 0xFFFFu));
            psm.WriteU16(ctx.S1 + 26u, (ushort)(ctx.V0 & 0xFFFFu));
        }
        ctx.V0 = psm.ReadU16(ctx.S1 + 126u);
        ctx.V0 = (ctx.V0 < 512u) ? 1u : 0u;
        if (ctx.V0 != 0u)
        {
            ctx.V0 = psm.ReadU16(ctx.S1 + 126u);
            ctx.V0 = ctx.V0 + 2u;
            psm.WriteU16(ctx.S1 + 126u, (ushort)(ctx.V0 & 0xFFFFu));
        }
        ctx.V0 = psm.ReadU16(ctx.S1 + 128u);
        ctx.V0 = (ctx.V0 < 2048u) ? 1u : 0u;
        if (ctx.V0 != 0u)
        {
            ctx.V0 = psm.ReadU16(ctx.S1 + 128u);
            ctx.V0 = ctx.V0 + 4u;
            psm.WriteU16(ctx.S1 + 128u, (ushort)(ctx.V0 & 0xFFFFu));
        }
        ctx.A1 = 2147942400u;
        ctx.A1 = ctx.A1 + 13272u;
        ctx.A0 = ctx.S1;
        ctx.RA = 2149368980u;
        // Re-measures the angle to the target and passes it, with +126 and the current heading, to
        // BO0_GetNormalizedAngle. The result becomes the new heading and, together with the speed
        // at +128, the input to BO0_UnkEntityFunc0, before func_801BF8A8 runs on the orb.
        BO0_GetAngleBetweenEntities(ctx, psm);
        ctx.A0 = psm.ReadU16(ctx.S1 + 126u);
        ctx.A1 = psm.ReadU16(ctx.S1 + 124u);
        ctx.A2 = ctx.V0 & 0xFFFFu;
        ctx.RA = 2149368996u;
        BO0_GetNormalizedAngle(ctx, psm);
        ctx.A1 = psm.ReadU16(ctx.S1 + 128u);
        ctx.A0 = ctx.V0 & 0xFFFFu;
        psm.WriteU16(ctx.S1 + 124u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.RA = 2149369012u;
        BO0_UnkEntityFunc0(ctx, psm);
        ctx.A0 = ctx.S1;
        ctx.RA = 2149369020u;
        func_801BF8A8(ctx, psm);
        ctx.A0 = 2149056512u;
        ctx.A0 = ctx.A0 + 9592u;
        // S0 becomes the base of this orb's 52-byte record (offset 28652). It is computed before
        // BO0_AnimateEntity and used after it, so that call must leave S0 unchanged.
        ctx.V1 = psm.ReadU32(ctx.S1 + 100u);
        ctx.A1 = ctx.S1;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2148007936u;
        ctx.V1 = ctx.V1 + 28652u;
        ctx.S0 = ctx.V0 + ctx.V1;
        ctx.RA = 2149369072u;
        BO0_AnimateEntity(ctx, psm);
        // Record halfwords +26 and +14 get the fixed values 24 and 404.
        ctx.V0 = 24u;  /* 0x00000018 */
        psm.WriteU16(ctx.S0 + 26u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 404u;  /* 0x00000194 */
        psm.WriteU16(ctx.S0 + 14u, (ushort)(ctx.V0 & 0xFFFFu));
        // The halfword at +86 selects a one-based 16-byte entry at 2149056512+9496. For example,
        // +86 = 3 gives ((3*8-8)&0xFFFF)*2 = 32 bytes in.
        ctx.V0 = psm.ReadU16(ctx.S1 + 86u);
        ctx.V1 = 2149056512u;
        ctx.V1 = ctx.V1 + 9496u;
        ctx.V0 = ctx.V0 << 3;
        ctx.V0 = ctx.V0 - 8u;
        ctx.V0 = ctx.V0 & 0xFFFFu;
        ctx.V0 = ctx.V0 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        // Entry halfwords 0 and 1 offset the orb's +2 and +6 to give record +8/+10. Halfwords 2
        // and 3 are added to those to give the opposite values, so the pairs +8/+10, +20/+22,
        // +32/+34 and +44/+46 hold all four combinations.
        ctx.V1 = psm.ReadU16(ctx.S1 + 2u);
        ctx.A0 = psm.ReadU16(ctx.V0);
        ctx.V0 = ctx.V0 + 2u;
        ctx.V1 = ctx.V1 + ctx.A0;
        psm.WriteU16(ctx.S0 + 32u, (ushort)(ctx.V1 & 0xFFFFu));
        psm.WriteU16(ctx.S0 + 8u, (ushort)(ctx.V1 & 0xFFFFu));
        ctx.V1 = psm.ReadU16(ctx.S1 + 6u);
        ctx.A0 = psm.ReadU16(ctx.V0);
        ctx.V0 = ctx.V0 + 2u;
        ctx.V1 = ctx.V1 + ctx.A0;
        psm.WriteU16(ctx.S0 + 22u, (ushort)(ctx.V1 & 0xFFFFu));
        psm.WriteU16(ctx.S0 + 10u, (ushort)(ctx.V1 & 0xFFFFu));
        ctx.V1 = psm.ReadU16(ctx.S0 + 8u);
        ctx.A0 = psm.ReadU16(ctx.V0);
        ctx.V0 = ctx.V0 + 2u;
        ctx.V1 = ctx.V1 + ctx.A0;
        psm.WriteU16(ctx.S0 + 44u, (ushort)(ctx.V1 & 0xFFFFu));
        psm.WriteU16(ctx.S0 + 20u, (ushort)(ctx.V1 & 0xFFFFu));
        ctx.V1 = psm.ReadU16(ctx.S0 + 10u);
        ctx.A0 = psm.ReadU16(ctx.V0);
        ctx.V0 = ctx.V0 + 2u;
        ctx.V1 = ctx.V1 + ctx.A0;
        psm.WriteU16(ctx.S0 + 46u, (ushort)(ctx.V1 & 0xFFFFu));
        psm.WriteU16(ctx.S0 + 34u, (ushort)(ctx.V1 & 0xFFFFu));
        // Entry bytes 8, 10, 12 and 14 are each copied to two record bytes, matching those
        // corners: +12/+13, +24/+25, +36/+37 and +48/+49.
        ctx.V1 = psm.ReadU8(ctx.V0);
        ctx.V0 = ctx.V0 + 2u;
        psm.WriteU8(ctx.S0 + 36u, (byte)(ctx.V1 & 0xFFu));
        psm.WriteU8(ctx.S0 + 12u, (byte)(ctx.V1 & 0xFFu));
        ctx.V1 = psm.ReadU8(ctx.V0);
        ctx.V0 = ctx.V0 + 2u;
        psm.WriteU8(ctx.S0 + 25u, (byte)(ctx.V1 & 0xFFu));
        psm.WriteU8(ctx.S0 + 13u, (byte)(ctx.V1 & 0xFFu));
        ctx.V1 = psm.ReadU8(ctx.V0);
        psm.WriteU8(ctx.S0 + 48u, (byte)(ctx.V1 & 0xFFu));
        psm.WriteU8(ctx.S0 + 24u, (byte)(ctx.V1 & 0xFFu));
        ctx.V0 = psm.ReadU8(ctx.V0 + 2u);
        psm.WriteU8(ctx.S0 + 49u, (byte)(ctx.V0 & 0xFFu));
        psm.WriteU8(ctx.S0 + 37u, (byte)(ctx.V0 & 0xFFu));
        // Copies the orb's +36 into record +38 and clears record +50, the halfword that setup set
        // to 8.
        ctx.V0 = psm.ReadU16(ctx.S1 + 36u);
        psm.WriteU16(ctx.S0 + 38u, (ushort)(ctx.V0 & 0xFFFFu));
        psm.WriteU16(ctx.S0 + 50u, (ushort)(0u & 0xFFFFu));
        // Single exit for every state: restores RA, S1 and S0 and pops the frame.
        LAB_Recompiled_8018A688:
        ctx.RA = psm.ReadU32(ctx.SP + 24u);
        ctx.S1 = psm.ReadU32(ctx.SP + 20u);
        ctx.S0 = psm.ReadU32(ctx.SP + 16u);
        ctx.SP = ctx.SP + 32u;
    }

    /// <summary>
    /// Setup claims twelve consecutive 52-byte records and seeds each with random offsets, a launch
    /// angle fanned in 64-unit steps, per-step rates and a reload timer. It then gives the entity a
    /// ±0x14000 value at +8, an opposite ±512 rate at +128, and a 48-frame life at +124. Update
    /// counts that life down, may apply the rate, move the entity and grow +126, and then advances
    /// all twelve records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityEnemyBlood(CpuContext ctx, IMemory mem)
    {
        PSMemory psm = (PSMemory)mem;
        // Pushes a 40-byte frame saving S0–S4 and RA; every path leaves through the shared exit.
        ctx.SP = ctx.SP - 40u;
        psm.WriteU32(ctx.SP + 20u, ctx.S1);
        ctx.S1 = ctx.A0;
        psm.WriteU32(ctx.SP + 36u, ctx.RA);
        psm.WriteU32(ctx.SP + 32u, ctx.S4);
        psm.WriteU32(ctx.SP + 28u, ctx.S3);
        psm.WriteU32(ctx.SP + 24u, ctx.S2);
        psm.WriteU32(ctx.SP + 16u, ctx.S0);
        // State dispatch on +44: 0 runs setup, 1 runs the update, and any other value exits.
        ctx.V1 = psm.ReadU16(ctx.S1 + 44u);
        if (ctx.V1 == 0u)
        {
            ctx.V0 = 1u;
        }
        else
        {
            ctx.V0 = 1u;
            if (ctx.V1 != ctx.V0)
            {
                goto LAB_Recompiled_8018AAAC;
            }
            goto LAB_Recompiled_8018A7A8;
        }
        // A0=17 and A1=12 go to the function whose address is stored at 2147745792-14368. A
        // sign-extended -1 result destroys the entity.
        ctx.A0 = 17u;  /* 0x00000011 */
        ctx.V0 = 2147745792u;
        ctx.V0 = psm.ReadU32(ctx.V0 - 14368u);
        ctx.A1 = 12u;  /* 0x0000000C */
        ctx.RA = 2149369408u;
        Dispatcher.Call(ctx, psm, ctx.V0);
        ctx.V0 = ctx.V0 << 16;
        ctx.S2 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = uint.MaxValue;  /* 0xFFFFFFFF */
        if (ctx.S2 == ctx.V0)
        {
            goto LAB_Recompiled_8018A82C;
        }
        ctx.A0 = 2149056512u;
        ctx.A0 = ctx.A0 + 1536u;
        // S3 is the fan offset, falling from 768 to 64 over the twelve passes.
        ctx.S3 = 768u;  /* 0x00000300 */
        ctx.RA = 2149369444u;
        BO0_InitializeEntity(ctx, psm);
        // S0 is slot*52 plus 28702, which is 50 bytes into the record whose base is 28652. So
        // S0-42 is record +8, S0-34 is +16, S0-12 is +38, and S0-0 is +50.
        ctx.A0 = 2148007936u;
        ctx.A0 = ctx.A0 + 28702u;
        ctx.V0 = ctx.S2 << 1;
        ctx.V0 = ctx.V0 + ctx.S2;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.S2;
        psm.WriteU32(ctx.S1 + 100u, ctx.S2);
        // S2 counts the twelve records.
        ctx.S2 = 12u;  /* 0x0000000C */
        ctx.V0 = ctx.V0 << 2;
        ctx.S0 = ctx.V0 + ctx.A0;
        // S4 (halfword +48) chooses which mirror of the fan is used and the signs of +8 and +128
        // after the loop.
        ctx.S4 = psm.ReadU16(ctx.S1 + 48u);
        // +124 = 48 is the lifetime in update frames. Bytes +71 = 8 and +70 = 0 are later
        // overwritten from +126 by the update.
        ctx.V0 = 1u;
        psm.WriteU16(ctx.S1 + 60u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 48u;  /* 0x00000030 */
        psm.WriteU16(ctx.S1 + 124u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 8u;  /* 0x00000008 */
        psm.WriteU8(ctx.S1 + 71u, (byte)(ctx.V0 & 0xFFu));
        ctx.V0 = 192u;  /* 0x000000C0 */
        psm.WriteU16(ctx.S1 + 36u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = psm.ReadU32(ctx.S1 + 52u);
        ctx.V1 = 8388608u;  /* 0x00800000 */
        psm.WriteU16(ctx.S1 + 84u, (ushort)(0u & 0xFFFFu));
        psm.WriteU8(ctx.S1 + 70u, (byte)(0u & 0xFFu));
        ctx.V0 = ctx.V0 | ctx.V1;
        psm.WriteU32(ctx.S1 + 52u, ctx.V0);
        while (true)
        {
            Interrupts.Poll(ctx, psm);
            ctx.RA = 2149369552u;
            // Random offsets in -5..2 (rand & 7 minus 5) around the entity's +2 and +6 become
            // record +8 and +10.
            Random_bo0(ctx, psm);
            ctx.V0 = ctx.V0 & 7u;
            ctx.V1 = psm.ReadU16(ctx.S1 + 2u);
            ctx.V0 = ctx.V0 - 5u;
            ctx.V1 = ctx.V1 + ctx.V0;
            psm.WriteU16(ctx.S0 - 42u, (ushort)(ctx.V1 & 0xFFFFu));
            ctx.RA = 2149369576u;
            Random_bo0(ctx, psm);
            ctx.V1 = 4u;  /* 0x00000004 */
            ctx.V0 = ctx.V0 & 7u;
            ctx.A0 = psm.ReadU16(ctx.S1 + 6u);
            ctx.V0 = ctx.V0 - 5u;
            // Record words +16 and +20 are cleared. Their upper halfwords later carry the integer
            // part, so the fractional part starts at zero. Record bytes +12 and +13 both start at
            // 4.
            psm.WriteU32(ctx.S0 - 34u, 0u);
            psm.WriteU32(ctx.S0 - 30u, 0u);
            psm.WriteU8(ctx.S0 - 38u, (byte)(ctx.V1 & 0xFFu));
            psm.WriteU8(ctx.S0 - 37u, (byte)(ctx.V1 & 0xFFu));
            ctx.A0 = ctx.A0 + ctx.V0;
            // Angle argument for BO0_UnkEntityFunc0. It is 3264 + S3 when +48 is nonzero, else
            // 2880 - S3, and the two mirror each other about 3072. The first pass gives 4032 or
            // 2112, and the last gives 3328 or 2816.
            if (ctx.S4 == 0u)
            {
                psm.WriteU16(ctx.S0 - 40u, (ushort)(ctx.A0 & 0xFFFFu));
            }
            else
            {
                psm.WriteU16(ctx.S0 - 40u, (ushort)(ctx.A0 & 0xFFFFu));
                ctx.RA = 2149369628u;
                Random_bo0(ctx, psm);
                ctx.A0 = ctx.S3 + 3264u;
                goto LAB_Recompiled_8018A8AC;
            }
            ctx.RA = 2149369644u;
            Random_bo0(ctx, psm);
            ctx.A0 = 2880u;  /* 0x00000B40 */
            ctx.A0 = ctx.A0 - ctx.S3;
            LAB_Recompiled_8018A8AC:
            ctx.V0 = ctx.V0 & 15u;
            ctx.V0 = ctx.V0 << 4;
            ctx.A1 = ctx.V0 + 384u;
            ctx.RA = 2149369668u;
            BO0_UnkEntityFunc0(ctx, psm);
            // Copies the entity's +8 and +12 words, as left after BO0_UnkEntityFunc0, into record
            // +24 and +28 as starting rates. Adding 63 to a negative +8 before the arithmetic
            // shift makes the division by 64 round toward zero. The negated quotient goes to
            // record +40, so 640 and -640 give -10 and 10.
            ctx.V0 = psm.ReadU32(ctx.S1 + 8u);
            psm.WriteU32(ctx.S0 - 26u, ctx.V0);
            ctx.V0 = psm.ReadU32(ctx.S1 + 12u);
            ctx.A0 = psm.ReadU32(ctx.S0 - 26u);
            if ((int)ctx.A0 >= 0)
            {
                psm.WriteU32(ctx.S0 - 22u, ctx.V0);
            }
            else
            {
                psm.WriteU32(ctx.S0 - 22u, ctx.V0);
                ctx.A0 = ctx.A0 + 63u;
            }
            // 0x2AAAAAAB times the +12 word, with the high half shifted right by 3 and the sign
            // subtracted (adding 1 for negatives), equals that value divided by 48 toward zero.
            // Record +44 gets 3072 minus the quotient, so 4800 gives 3072 - 100 = 2972.
            ctx.V0 = 715784192u;
            ctx.V1 = psm.ReadU32(ctx.S0 - 22u);
            ctx.V0 = ctx.V0 | 43691u;
            {
                long mulResult = (long)(int)(ctx.V1) * (long)(int)(ctx.V0);
                ctx.LO = (uint)mulResult;
                ctx.HI = (uint)(mulResult >> 32);
            }
            // S3 and S2 step here for the next pass; the loop leaves after the twelfth record.
            ctx.S3 = ctx.S3 - 64u;
            ctx.S2 = ctx.S2 - 1u;
            ctx.V0 = (uint)((int)ctx.A0 >> 6);
            ctx.V0 = 0u - ctx.V0;
            ctx.V1 = (uint)((int)ctx.V1 >> 31);
            psm.WriteU32(ctx.S0 - 10u, ctx.V0);
            ctx.V0 = ctx.HI;
            ctx.V0 = (uint)((int)ctx.V0 >> 3);
            ctx.V0 = ctx.V0 - ctx.V1;
            ctx.V0 = 0u - ctx.V0;
            ctx.V0 = ctx.V0 + 3072u;
            psm.WriteU32(ctx.S0 - 6u, ctx.V0);
            ctx.RA = 2149369772u;
            // Record +32 and +34 both get 7..14. +32 is the countdown the update decrements, and
            // +34 is its reload value.
            Random_bo0(ctx, psm);
            ctx.V0 = ctx.V0 & 7u;
            ctx.V0 = ctx.V0 + 7u;
            psm.WriteU16(ctx.S0 - 16u, (ushort)(ctx.V0 & 0xFFFFu));
            psm.WriteU16(ctx.S0 - 18u, (ushort)(ctx.V0 & 0xFFFFu));
            // Fixed record fields: byte +4 = 128, byte +5 = 0, byte +6 = 16, halfword +50 = 2, and
            // halfword +38 = the entity's +36 (192 from setup).
            ctx.V0 = 128u;  /* 0x00000080 */
            psm.WriteU8(ctx.S0 - 46u, (byte)(ctx.V0 & 0xFFu));
            ctx.V0 = 16u;  /* 0x00000010 */
            psm.WriteU8(ctx.S0 - 44u, (byte)(ctx.V0 & 0xFFu));
            psm.WriteU8(ctx.S0 - 45u, (byte)(0u & 0xFFu));
            ctx.V1 = psm.ReadU16(ctx.S1 + 36u);
            ctx.V0 = 2u;  /* 0x00000002 */
            psm.WriteU16(ctx.S0 - 0u, (ushort)(ctx.V0 & 0xFFFFu));
            if (ctx.S2 == 0u)
            {
                psm.WriteU16(ctx.S0 - 12u, (ushort)(ctx.V1 & 0xFFFFu));
                break;
            }
            psm.WriteU16(ctx.S0 - 12u, (ushort)(ctx.V1 & 0xFFFFu));
            ctx.S0 = ctx.S0 + 52u;
        }
        // +8 gets 0x14000 with rate -512 at +128 when +48 is nonzero, or 0xFFFEC000 (-0x14000)
        // with +512 otherwise, and +12 is cleared. Applied 160 times, the rate brings +8 back to
        // zero.
        if (ctx.S4 == 0u)
        {
            ctx.V0 = 65536u;  /* 0x00010000 */
        }
        else
        {
            ctx.V0 = 65536u;  /* 0x00010000 */
            ctx.V0 = ctx.V0 | 16384u;
            psm.WriteU32(ctx.S1 + 8u, ctx.V0);
            ctx.V0 = 4294966784u;  /* 0xFFFFFE00 */
            goto LAB_Recompiled_8018AA8C;
        }
        ctx.V0 = 4294836224u;  /* 0xFFFE0000 */
        ctx.V0 = ctx.V0 | 49152u;
        psm.WriteU32(ctx.S1 + 8u, ctx.V0);
        ctx.V0 = 512u;  /* 0x00000200 */
        LAB_Recompiled_8018AA8C:
        psm.WriteU32(ctx.S1 + 128u, ctx.V0);
        psm.WriteU32(ctx.S1 + 12u, 0u);
        goto LAB_Recompiled_8018AAAC;
        LAB_Recompiled_8018A7A8:
        ctx.V0 = psm.ReadU16(ctx.S1 + 124u);
        ctx.V0 = ctx.V0 - 1u;
        psm.WriteU16(ctx.S1 + 124u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = ctx.V0 & 0xFFFFu;
        if (ctx.V0 != 0u)
        {
            goto LAB_Recompiled_8018A8F4;
        }
        LAB_Recompiled_8018A82C:
        ctx.A0 = ctx.S1;
        ctx.RA = 2149369924u;
        DestroyEntity_bo0(ctx, psm);
        goto LAB_Recompiled_8018AAAC;
        LAB_Recompiled_8018A8F4:
        ctx.V0 = psm.ReadU16(ctx.S1 + 60u);
        if (ctx.V0 == 0u)
        {
            ctx.V1 = 33554432u;  /* 0x02000000 */
        }
        else
        {
            ctx.V1 = 33554432u;  /* 0x02000000 */
            ctx.V0 = 2147942400u;
            ctx.V0 = psm.ReadU32(ctx.V0 + 12076u);
            ctx.V0 = ctx.V0 & ctx.V1;
            if (ctx.V0 == 0u)
            {
                ctx.A0 = ctx.S1;
            }
            else
            {
                ctx.A0 = ctx.S1;
                // Applies the +128 rate to +8, lets func_801BF8A8 run, and measures how far
                // halfword +2 changed. The sign comes from the low 16 bits of the difference,
                // leaving S0 as the absolute change.
                ctx.V0 = psm.ReadU32(ctx.S1 + 8u);
                ctx.V1 = psm.ReadU32(ctx.S1 + 128u);
                ctx.S0 = psm.ReadU16(ctx.S1 + 2u);
                ctx.V0 = ctx.V0 + ctx.V1;
                psm.WriteU32(ctx.S1 + 8u, ctx.V0);
                ctx.RA = 2149369996u;
                func_801BF8A8(ctx, psm);
                ctx.V0 = psm.ReadU16(ctx.S1 + 2u);
                ctx.V1 = ctx.S0 - ctx.V0;
                ctx.V0 = ctx.V1 << 16;
                if ((int)ctx.V0 >= 0)
                {
                    ctx.S0 = ctx.V1;
                }
                else
                {
                    ctx.S0 = ctx.V1;
                    ctx.S0 = 0u - ctx.V1;
                }
                // While +124 is at least 17, +126 accumulates the change, byte +70 gets +126/2,
                // and byte +71 gets +126/4 + 8; for example, +126 = 40 gives 20 and 18. Once +124
                // is below 17, +60 is cleared instead.
                ctx.V0 = psm.ReadU16(ctx.S1 + 124u);
                ctx.V0 = (ctx.V0 < 17u) ? 1u : 0u;
                if (ctx.V0 == 0u)
                {
                    ctx.V0 = psm.ReadU16(ctx.S1 + 126u);
                    ctx.V0 = ctx.S0 + ctx.V0;
                    psm.WriteU16(ctx.S1 + 126u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = psm.ReadU16(ctx.S1 + 126u);
                    ctx.V1 = psm.ReadU16(ctx.S1 + 126u);
                    ctx.V0 = ctx.V0 >> 1;
                    ctx.V1 = ctx.V1 >> 2;
                    ctx.V1 = ctx.V1 + 8u;
                    psm.WriteU8(ctx.S1 + 70u, (byte)(ctx.V0 & 0xFFu));
                    psm.WriteU8(ctx.S1 + 71u, (byte)(ctx.V1 & 0xFFu));
                }
                else
                {
                    psm.WriteU16(ctx.S1 + 60u, (ushort)(0u & 0xFFFFu));
                }
                // With byte +72 nonzero, the global flag at +12150 is claimed only if it is 0,
                // setting it to 1 and +12152 to 8. The function at 2147745792-14236 is then called
                // with 60 and 4, and a nonzero result doubles +12152 to 16. The word at
                // 2147942400+12080 is incremented either way and +60 is cleared. With +72 zero,
                // +60 keeps its value.
                ctx.V0 = psm.ReadU8(ctx.S1 + 72u);
                if (ctx.V0 == 0u)
                {
                    goto LAB_Recompiled_8018AB00;
                }
                ctx.V1 = 2147942400u;
                ctx.V1 = ctx.V1 + 12150u;
                ctx.V0 = psm.ReadU16(ctx.V1);
                if (ctx.V0 != 0u)
                {
                    ctx.A0 = 60u;  /* 0x0000003C */
                }
                else
                {
                    ctx.A0 = 60u;  /* 0x0000003C */
                    ctx.V0 = 1u;
                    psm.WriteU16(ctx.V1, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V1 = 2147745792u;
                    ctx.V1 = psm.ReadU32(ctx.V1 - 14236u);
                    ctx.V0 = 8u;  /* 0x00000008 */
                    ctx.At = 2147942400u;
                    psm.WriteU16(ctx.At + 12152u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.A1 = 4u;  /* 0x00000004 */
                    ctx.RA = 2149370172u;
                    Dispatcher.Call(ctx, psm, ctx.V1);
                    if (ctx.V0 != 0u)
                    {
                        ctx.V0 = 2147942400u;
                        ctx.V0 = psm.ReadU16(ctx.V0 + 12152u);
                        ctx.V0 = ctx.V0 << 1;
                        ctx.At = 2147942400u;
                        psm.WriteU16(ctx.At + 12152u, (ushort)(ctx.V0 & 0xFFFFu));
                    }
                }
                ctx.V1 = 2147942400u;
                ctx.V1 = ctx.V1 + 12080u;
                ctx.V0 = psm.ReadU32(ctx.V1);
                ctx.V0 = ctx.V0 + 1u;
                psm.WriteU32(ctx.V1, ctx.V0);
            }
            psm.WriteU16(ctx.S1 + 60u, (ushort)(0u & 0xFFFFu));
        }
        LAB_Recompiled_8018AB00:
        ctx.A0 = 2148007936u;
        ctx.A0 = ctx.A0 + 28684u;
        ctx.V1 = psm.ReadU32(ctx.S1 + 100u);
        ctx.S2 = 12u;  /* 0x0000000C */
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.A2 = ctx.V0 + ctx.A0;
        while (true)
        {
            Interrupts.Poll(ctx, psm);
            // Each record moves in 16.16 fixed point. Halfwords +8/+10 are written into the upper
            // halves (+18/+22, little-endian) of words +16/+20. Rates +24/+28 grow by +40/+44, the
            // words grow by the new rates, and the upper halves are read back into +8/+10. The
            // fractional low halves carry over between frames.
            ctx.V0 = psm.ReadU16(ctx.A2 - 24u);
            ctx.V1 = psm.ReadU16(ctx.A2 - 22u);
            ctx.A0 = psm.ReadU32(ctx.A2 + 8u);
            ctx.A1 = psm.ReadU32(ctx.A2 + 12u);
            psm.WriteU16(ctx.A2 - 14u, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.V0 = psm.ReadU32(ctx.A2 - 8u);
            psm.WriteU16(ctx.A2 - 10u, (ushort)(ctx.V1 & 0xFFFFu));
            ctx.V1 = psm.ReadU32(ctx.A2 - 4u);
            ctx.V0 = ctx.V0 + ctx.A0;
            psm.WriteU32(ctx.A2 - 8u, ctx.V0);
            ctx.V0 = psm.ReadU32(ctx.A2 - 16u);
            ctx.A0 = psm.ReadU32(ctx.A2 - 8u);
            ctx.V1 = ctx.V1 + ctx.A1;
            psm.WriteU32(ctx.A2 - 4u, ctx.V1);
            ctx.V1 = psm.ReadU32(ctx.A2 - 12u);
            ctx.A1 = psm.ReadU32(ctx.A2 - 4u);
            ctx.V0 = ctx.V0 + ctx.A0;
            psm.WriteU32(ctx.A2 - 16u, ctx.V0);
            ctx.A0 = psm.ReadU16(ctx.A2 - 14u);
            ctx.V0 = psm.ReadU16(ctx.A2 + 0u);
            ctx.V1 = ctx.V1 + ctx.A1;
            psm.WriteU32(ctx.A2 - 12u, ctx.V1);
            ctx.V1 = psm.ReadU16(ctx.A2 - 10u);
            // Timer +32 counts down. At zero, and only while byte +12 is nonzero, bytes +12 and
            // +13 drop by 1, +8 and +10 rise by 1 whenever +12 becomes even, and +32 reloads from
            // +34. From 4, this happens four times, nudging at 2 and 0; after that +32 is not
            // reloaded and wraps to 65535 on the next decrement.
            ctx.V0 = ctx.V0 - 1u;
            psm.WriteU16(ctx.A2 + 0u, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.V0 = ctx.V0 << 16;
            psm.WriteU16(ctx.A2 - 24u, (ushort)(ctx.A0 & 0xFFFFu));
            if (ctx.V0 != 0u)
            {
                psm.WriteU16(ctx.A2 - 22u, (ushort)(ctx.V1 & 0xFFFFu));
            }
            else
            {
                psm.WriteU16(ctx.A2 - 22u, (ushort)(ctx.V1 & 0xFFFFu));
                ctx.V0 = psm.ReadU8(ctx.A2 - 20u);
                if (ctx.V0 != 0u)
                {
                    ctx.V0 = psm.ReadU8(ctx.A2 - 19u);
                    ctx.V1 = psm.ReadU8(ctx.A2 - 20u);
                    ctx.V0 = ctx.V0 - 1u;
                    ctx.V1 = ctx.V1 + 255u;
                    psm.WriteU8(ctx.A2 - 20u, (byte)(ctx.V1 & 0xFFu));
                    ctx.V1 = ctx.V1 & 1u;
                    if (ctx.V1 != 0u)
                    {
                        psm.WriteU8(ctx.A2 - 19u, (byte)(ctx.V0 & 0xFFu));
                    }
                    else
                    {
                        psm.WriteU8(ctx.A2 - 19u, (byte)(ctx.V0 & 0xFFu));
                        ctx.V0 = psm.ReadU16(ctx.A2 - 24u);
                        ctx.V1 = psm.ReadU16(ctx.A2 - 22u);
                        ctx.V0 = ctx.V0 + 1u;
                        ctx.V1 = ctx.V1 + 1u;
                        psm.WriteU16(ctx.A2 - 24u, (ushort)(ctx.V0 & 0xFFFFu));
                        psm.WriteU16(ctx.A2 - 22u, (ushort)(ctx.V1 & 0xFFFFu));
                    }
                    ctx.V0 = psm.ReadU16(ctx.A2 + 2u);
                    psm.WriteU16(ctx.A2 + 0u, (ushort)(ctx.V0 & 0xFFFFu));
                }
            }
            // Twelve records per pass, the same count setup wrote.
            ctx.S2 = ctx.S2 - 1u;
            if (ctx.S2 == 0u)
            {
                break;
            }
            ctx.A2 = ctx.A2 + 52u;
        }
        ctx.A2 = ctx.A2 + 52u;
        LAB_Recompiled_8018AAAC:
        ctx.RA = psm.ReadU32(ctx.SP + 36u);
        ctx.S4 = psm.ReadU32(ctx.SP + 32u);
        ctx.S3 = psm.ReadU32(ctx.SP + 28u);
        ctx.S2 = psm.ReadU32(ctx.SP + 24u);
        ctx.S1 = psm.ReadU32(ctx.SP + 20u);
        ctx.S0 = psm.ReadU32(ctx.SP + 16u);
        ctx.SP = ctx.SP + 40u;
    }

    /// <summary>
    /// Selects a 20-byte entry at 2149056512+9628 by the halfword at +48; +48 = 3 gives offset 60.
    /// When +44 is zero, it initializes the entity and copies entry halfwords 0, 2, 4 and 6 to +84,
    /// +36, +90 and +22, and bytes 8 and 10 to +25 and +24. Entry word 12 goes to +52 only when
    /// nonzero, so a zero keeps the flags set by initialization. Every call then animates with the
    /// pointer in entry word 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityRoomForeground(CpuContext ctx, IMemory mem)
    {
        PSMemory psm = (PSMemory)mem;
        ctx.SP = ctx.SP - 32u;
        psm.WriteU32(ctx.SP + 16u, ctx.S0);
        ctx.S0 = ctx.A0;
        psm.WriteU32(ctx.SP + 24u, ctx.RA);
        psm.WriteU32(ctx.SP + 20u, ctx.S1);
        ctx.V1 = psm.ReadU16(ctx.S0 + 48u);
        ctx.A0 = psm.ReadU16(ctx.S0 + 44u);
        // (V1*4 + V1)*4 = V1*20, the entry stride.
        ctx.V0 = ctx.V1 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2149056512u;
        ctx.V1 = ctx.V1 + 9628u;
        if (ctx.A0 != 0u)
        {
            ctx.S1 = ctx.V0 + ctx.V1;
        }
        else
        {
            ctx.S1 = ctx.V0 + ctx.V1;
            ctx.A0 = 2149056512u;
            ctx.A0 = ctx.A0 + 1608u;
            ctx.RA = 2149370592u;
            BO0_InitializeEntity(ctx, psm);
            ctx.V0 = psm.ReadU16(ctx.S1 + 0u);
            psm.WriteU16(ctx.S0 + 84u, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.V0 = psm.ReadU16(ctx.S1 + 2u);
            psm.WriteU16(ctx.S0 + 36u, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.V0 = psm.ReadU16(ctx.S1 + 4u);
            psm.WriteU16(ctx.S0 + 90u, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.V0 = psm.ReadU16(ctx.S1 + 6u);
            psm.WriteU16(ctx.S0 + 22u, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.V0 = psm.ReadU8(ctx.S1 + 8u);
            psm.WriteU8(ctx.S0 + 25u, (byte)(ctx.V0 & 0xFFu));
            ctx.V0 = psm.ReadU8(ctx.S1 + 10u);
            psm.WriteU8(ctx.S0 + 24u, (byte)(ctx.V0 & 0xFFu));
            ctx.V0 = psm.ReadU32(ctx.S1 + 12u);
            if (ctx.V0 != 0u)
            {
                psm.WriteU32(ctx.S0 + 52u, ctx.V0);
            }
            // Entries with +48 of 5 or more also get halfword +30 = 2048 and bit 4 set in byte
            // +25.
            ctx.V0 = psm.ReadU16(ctx.S0 + 48u);
            ctx.V0 = (ctx.V0 < 5u) ? 1u : 0u;
            if (ctx.V0 != 0u)
            {
                ctx.V1 = 2048u;  /* 0x00000800 */
            }
            else
            {
                ctx.V1 = 2048u;  /* 0x00000800 */
                ctx.V0 = psm.ReadU8(ctx.S0 + 25u);
                psm.WriteU16(ctx.S0 + 30u, (ushort)(ctx.V1 & 0xFFFFu));
                ctx.V0 = ctx.V0 | 4u;
                psm.WriteU8(ctx.S0 + 25u, (byte)(ctx.V0 & 0xFFu));
            }
        }
        ctx.A0 = psm.ReadU32(ctx.S1 + 16u);
        ctx.A1 = ctx.S0;
        ctx.RA = 2149370732u;
        BO0_AnimateEntity(ctx, psm);
        // Restores RA, S1 and S0 and pops the 32-byte frame.
        ctx.RA = psm.ReadU32(ctx.SP + 24u);
        ctx.S1 = psm.ReadU32(ctx.SP + 20u);
        ctx.S0 = psm.ReadU32(ctx.SP + 16u);
        ctx.SP = ctx.SP + 32u;
    }
}
