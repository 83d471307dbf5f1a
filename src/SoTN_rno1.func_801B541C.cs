/*
 * Updates entity records held in emulated memory, with every method taking the entity address in
 * A0 and keeping the MIPS register convention of CpuContext: callee-saved S registers and RA are
 * stored in a frame below SP and reloaded before the method returns. func_801B541C is a step
 * machine keyed on the halfword at +0x2C. It animates, sets signed speeds at +0x08 and +0x0C, can
 * spawn one child, and can spawn up to six children before destroying itself. func_801B592C and
 * func_801B5A28 are per-call updates that count down or bounce. When they finish, both clear +0x2C
 * and +0x30 and write +0x26 and +0x28. func_801B5CEC runs a collision helper and a turn check
 * against the object whose address is stored at 0x8006C3B8. Bit 0x100 of the word at +0x34 is
 * shared: func_801B5A28 can set it, and its own tail and func_801B541C both react to it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B541C(CpuContext ctx, IMemory rdram)
        {
            PSMemory mem = (PSMemory)rdram;
            // The frame is 0x28 bytes. S0–S4 and RA are saved because the handlers keep values in
            // S registers across calls, and S1 holds the entity address for the whole method.
            // L_801B57C0 restores them.
            ctx.SP = ctx.SP - 0x28u;
            mem.WriteU32(ctx.SP + 0x0014u, ctx.S1);
            ctx.S1 = ctx.A0;
            mem.WriteU32(ctx.SP + 0x0024u, ctx.RA);
            mem.WriteU32(ctx.SP + 0x0020u, ctx.S4);
            mem.WriteU32(ctx.SP + 0x001Cu, ctx.S3);
            mem.WriteU32(ctx.SP + 0x0018u, ctx.S2);
            mem.WriteU32(ctx.SP + 0x0010u, ctx.S0);
            // When bit 0x100 of the flags word at +0x34 is set, the step at +0x2C is overwritten
            // with 6 before dispatch, so that flag overrides any stored step. Both branches load
            // 6, but only the set branch stores it.
            ctx.V0 = mem.ReadU32(ctx.S1 + 0x0034u);
            ctx.V0 = ctx.V0 & 0x0100u;
            if (ctx.V0 == 0)
            {
                ctx.V0 = 6u;
            }
            else
            {
                ctx.V0 = 6u;
                mem.WriteU16(ctx.S1 + 0x002Cu, (ushort)(ctx.V0 & 0xFFFF));
            }
            // The compare is unsigned, so only steps 0–6 reach the table of words at 0x801A5DC0,
            // indexed by step*4. For example, step 3 reads 0x801A5DCC. Step 7 or higher goes
            // straight to the epilogue and changes nothing.
            ctx.V1 = (ushort)mem.ReadU16(ctx.S1 + 0x002Cu);
            ctx.V0 = ctx.V1 < 7 ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.V1 << 2;
            }
            else
            {
                ctx.V0 = ctx.V1 << 2;
                ctx.At = 0x801A0000u;
                ctx.At = ctx.At + ctx.V0;
                ctx.V0 = mem.ReadU32(ctx.At + 0x5DC0u);
                // The table word is a code address. Each listed address jumps to one handler
                // label, so which step runs which handler depends on the table contents in memory.
                switch (ctx.V0) 
                {
                    case 0x801B5480u: goto L_801B5460;
                    case 0x801B54D8u: goto L_801B5498;
                    case 0x801B5504u: goto L_801B5524;
                    case 0x801B556Cu: goto L_801B55DC;
                    case 0x801B55E4u: goto L_801B5684;
                    case 0x801B56F8u: goto L_801B5764;
                    case 0x801B5808u: goto L_801B5878;
                    // An address not listed here is run through Dispatcher.Call, and the method
                    // then returns at once without reaching L_801B57C0.
                    default:
                        Dispatcher.Call(ctx, rdram, ctx.V0);
                        return;
                }
// This handler calls RNO1_InitializeEntity with 0x80180700. When the parameter halfword at +0x30
// is nonzero, it also adds one to the halfword at +0x16.
L_801B5460:
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x0700u;
                ctx.RA = 0x801B5490u;
                RNO1_InitializeEntity(ctx, rdram);
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0030u);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x0016u);
                    ctx.V0 = ctx.V0 + 1u;
                    mem.WriteU16(ctx.S1 + 0x0016u, (ushort)(ctx.V0 & 0xFFFF));
                }
                // The low bit of the 0x801AC774 result is inverted and stored at +0x14. A result
                // of 0 gives 1, and a result of 3 gives 0. Later handlers and the children read
                // +0x14 to pick the sign of speeds and the side of position offsets.
                ctx.RA = 0x801B54B8u;
                Dispatcher.Call(ctx, rdram, 0x801AC774u);
                ctx.V0 = ctx.V0 & 0x01u;
                ctx.V0 = ctx.V0 ^ 0x01u;
                mem.WriteU16(ctx.S1 + 0x0014u, (ushort)(ctx.V0 & 0xFFFF));
                // Sets +0x7C to 0x50 and clears +0x80 and +0x84. +0x84 is the counter that the
                // firing handler advances, and +0x80 is the flag that sets the sign of +0x08.
                ctx.V0 = 0x50u;
                mem.WriteU8(ctx.S1 + 0x007Cu, (byte)ctx.V0);
                mem.WriteU8(ctx.S1 + 0x0080u, 0x00);
                mem.WriteU8(ctx.S1 + 0x0084u, 0x00);
                goto L_801B57C0;
// This handler adds one to the step only when RNO1_UnkCollisionFunc3 with 0x80181CEC returns
// nonzero. Otherwise the step stays as it is.
L_801B5498:
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x1CECu;
                ctx.RA = 0x801B54E8u;
                RNO1_UnkCollisionFunc3(ctx, rdram);
                if (ctx.V0 == 0)
                {
                    goto L_801B57C0;
                }
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x002Cu);
                ctx.V0 = ctx.V0 + 1u;
                mem.WriteU16(ctx.S1 + 0x002Cu, (ushort)(ctx.V0 & 0xFFFF));
                goto L_801B57C0;
// This handler animates with 0x80181C24, passing the entity in A1. Whenever the animation returns
// 0, +0x14 is refreshed from 0x801AC774 in the same way as at init.
L_801B5524:
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x1C24u;
                ctx.A1 = ctx.S1;
                ctx.RA = 0x801B5514u;
                RNO1_AnimateEntity(ctx, rdram);
                if (ctx.V0 == 0)
                {
                    ctx.RA = 0x801B5524u;
                    Dispatcher.Call(ctx, rdram, 0x801AC774u);
                    ctx.V0 = ctx.V0 & 0x01u;
                    ctx.V0 = ctx.V0 ^ 0x01u;
                    mem.WriteU16(ctx.S1 + 0x0014u, (ushort)(ctx.V0 & 0xFFFF));
                }
                // +0x80 copies the low byte of +0x14. +0x08 becomes 0x8000 when +0x80 is nonzero
                // and 0xFFFF8000 (-0x8000) when it is zero, so the speed keeps its size and its
                // sign follows the flag.
                ctx.V0 = mem.ReadU8(ctx.S1 + 0x0014u);
                mem.WriteU8(ctx.S1 + 0x0080u, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S1 + 0x0080u);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 0x8000u;
                }
                else
                {
                    ctx.V0 = 0x8000u;
                    ctx.V0 = 0xFFFF8000u;
                }
                mem.WriteU32(ctx.S1 + 0x0008u, ctx.V0);
                ctx.RA = 0x801B5558u;
                // When the distance from RNO1_GetDistanceToPlayerX, compared signed, is below 76,
                // the step becomes 3. Otherwise it is unchanged. func_801B5378 runs in both cases.
                RNO1_GetDistanceToPlayerX(ctx, rdram);
                ctx.V0 = (int)ctx.V0 < 76 ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 3u;
                    goto L_801B56BC;
                }
                ctx.V0 = 3u;
                mem.WriteU16(ctx.S1 + 0x002Cu, (ushort)(ctx.V0 & 0xFFFF));
                goto L_801B56BC;
// This handler repeats the pattern with 0x80181C34. Here +0x80 is the inverse of the low bit of
// +0x14, so for the same flag +0x08 gets the opposite sign to the handler above.
L_801B55DC:
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x1C34u;
                ctx.A1 = ctx.S1;
                ctx.RA = 0x801B557Cu;
                RNO1_AnimateEntity(ctx, rdram);
                if (ctx.V0 == 0)
                {
                    ctx.RA = 0x801B558Cu;
                    Dispatcher.Call(ctx, rdram, 0x801AC774u);
                    ctx.V0 = ctx.V0 & 0x01u;
                    ctx.V0 = ctx.V0 ^ 0x01u;
                    mem.WriteU16(ctx.S1 + 0x0014u, (ushort)(ctx.V0 & 0xFFFF));
                }
                ctx.V0 = mem.ReadU8(ctx.S1 + 0x0014u);
                ctx.V0 = ctx.V0 ^ 0x01u;
                mem.WriteU8(ctx.S1 + 0x0080u, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S1 + 0x0080u);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 0x8000u;
                }
                else
                {
                    ctx.V0 = 0x8000u;
                    ctx.V0 = 0xFFFF8000u;
                }
                mem.WriteU32(ctx.S1 + 0x0008u, ctx.V0);
                ctx.RA = 0x801B55C4u;
                RNO1_GetDistanceToPlayerX(ctx, rdram);
                // The step becomes 2 only when the distance is 93 or more. A distance from 76 to
                // 92 changes the step in neither of these two handlers.
                ctx.V0 = (int)ctx.V0 < 93 ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 2u;
                }
                else
                {
                    ctx.V0 = 2u;
                    mem.WriteU16(ctx.S1 + 0x002Cu, (ushort)(ctx.V0 & 0xFFFF));
                }
// This tail is shared by the two moving handlers: func_801B5378 runs, then the epilogue.
L_801B56BC:
                ctx.RA = 0x801B55DCu;
                func_801B5378(ctx, rdram);
                goto L_801B57C0;
// This handler animates with 0x80181C44. The whole result is kept in V1 and S0. Its low byte, zero
// or nonzero, picks the branch, and bit 0x80 is tested afterwards.
L_801B5684:
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x1C44u;
                ctx.A1 = ctx.S1;
                ctx.RA = 0x801B55F4u;
                RNO1_AnimateEntity(ctx, rdram);
                ctx.V1 = ctx.V0;
                ctx.S0 = ctx.V1;
                ctx.V0 = ctx.S0 & 0x00FFu;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = ctx.V1 & 0x0080u;
                }
                else
                {
                    ctx.V0 = ctx.V1 & 0x0080u;
                    // When the low byte is zero, func_801AD044 is called with 3. Then +0x84 is
                    // incremented, and the byte at 0x80181CE4 + (param&1)*4 + (counter&3) goes to
                    // +0x7C, cycling through a row of four entries. For example, param 1 with the
                    // counter reaching 6 reads 0x80181CEA.
                    ctx.A0 = 3u;
                    ctx.RA = 0x801B5610u;
                    func_801AD044(ctx, rdram);
                    ctx.A0 = 0x80180000u;
                    ctx.A0 = ctx.A0 + 0x1CE4u;
                    ctx.V1 = mem.ReadU8(ctx.S1 + 0x0084u);
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x0030u);
                    ctx.V1 = ctx.V1 + 1u;
                    ctx.V0 = ctx.V0 & 0x01u;
                    ctx.V0 = ctx.V0 << 2;
                    ctx.V0 = ctx.V0 + ctx.A0;
                    mem.WriteU8(ctx.S1 + 0x0084u, (byte)ctx.V1);
                    ctx.V1 = ctx.V1 & 0x03u;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = mem.ReadU8(ctx.V0);
                    mem.WriteU8(ctx.S1 + 0x007Cu, (byte)ctx.V0);
                    goto L_801B57C0;
                }
                // When the low byte is nonzero, nothing happens unless bit 0x80 is set and the
                // signed halfword at +0x56 equals 11.
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 11u;
                    goto L_801B57C0;
                }
                ctx.V0 = 11u;
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S1 + 0x0056u);
                if (ctx.V1 != ctx.V0)
                {
                    goto L_801B57C0;
                }
                // Searches for a free slot between 0x8007A958 and 0x8007C0D8 (A0 + 0x1780). A zero
                // result means no child is made and no sound is played.
                ctx.A0 = 0x80080000u;
                ctx.A0 = ctx.A0 - 0x56A8u;
                ctx.A1 = ctx.A0 + 0x1780u;
                ctx.RA = 0x801B5670u;
                RNO1_AllocEntity(ctx, rdram);
                ctx.S0 = ctx.V0;
                if (ctx.S0 == 0)
                {
                    goto L_801B57C0;
                }
                // Plays sound 0x6C8, then builds the child in S0 from the current entity with
                // 0x20.
                ctx.A0 = 0x6C8u;
                ctx.RA = 0x801B5684u;
                RNO1_PlaySfxPositional(ctx, rdram);
                ctx.A0 = 0x20u;
                ctx.A1 = ctx.S0;
                ctx.RA = 0x801B5690u;
                RNO1_CreateEntityFromCurrentEntity(ctx, rdram);
                // The offset in V1 is 8 when +0x30 is zero and -16 when it is nonzero. It is
                // subtracted from the child's +0x02 when +0x14 is nonzero and added otherwise. For
                // example, param 0 with +0x14 = 1 gives -8, and param 2 with +0x14 = 0 gives -16.
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0030u);
                if (ctx.V0 == 0)
                {
                    ctx.V1 = 8u;
                }
                else
                {
                    ctx.V1 = 8u;
                    ctx.V1 = 0xFFFFFFF0u;
                }
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0014u);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x0002u);
                    ctx.V0 = ctx.V0 - ctx.V1;
                }
                else
                {
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x0002u);
                    ctx.V0 = ctx.V0 + ctx.V1;
                }
                mem.WriteU16(ctx.S0 + 0x0002u, (ushort)(ctx.V0 & 0xFFFF));
                // Lowers the child's +0x06 by 16. The child inherits the parent's +0x30 and +0x14.
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x0006u);
                ctx.V0 = ctx.V0 - 16u;
                mem.WriteU16(ctx.S0 + 0x0006u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0030u);
                mem.WriteU16(ctx.S0 + 0x0030u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0014u);
                mem.WriteU16(ctx.S0 + 0x0014u, (ushort)(ctx.V0 & 0xFFFF));
                goto L_801B57C0;
// This handler runs sub-steps stored at +0x2E. Value 0 animates and launches, 1 waits on
// collision, and 2 plays a last animation. Any other value returns at once.
L_801B5764:
                ctx.V1 = mem.ReadU16(ctx.S1 + 0x002Eu);
                ctx.V0 = 1u;
                if (ctx.V1 == ctx.V0)
                {
                    ctx.V0 = (int)ctx.V1 < 2 ? 1u : 0u;
                }
                else
                {
                    ctx.V0 = (int)ctx.V1 < 2 ? 1u : 0u;
                    if (ctx.V0 != 0)
                    {
                        if (ctx.V1 != 0)
                        {
                            goto L_801B57C0;
                        }
                    }
                    else
                    {
                        ctx.V0 = 2u;
                        if (ctx.V1 != ctx.V0)
                        {
                            goto L_801B57C0;
                        }
                        goto L_801B588C;
                    }
                    // Sub-step 0 returns while the low bit of the 0x80181C5C animation result is
                    // set. The launch below happens only once that bit is clear.
                    ctx.A0 = 0x80180000u;
                    ctx.A0 = ctx.A0 + 0x1C5Cu;
                    ctx.A1 = ctx.S1;
                    ctx.RA = 0x801B5744u;
                    RNO1_AnimateEntity(ctx, rdram);
                    ctx.V0 = ctx.V0 & 0x01u;
                    if (ctx.V0 != 0)
                    {
                        goto L_801B57C0;
                    }
                    // Reads +0x80. When Random_rno1 & 3 is zero, a 1 in 4 case, its low bit is
                    // flipped. The result picks +0x08 = 0x20000 when nonzero and 0xFFFE0000 when
                    // zero.
                    ctx.S0 = mem.ReadU8(ctx.S1 + 0x0080u);
                    ctx.RA = 0x801B575Cu;
                    Random_rno1(ctx, rdram);
                    ctx.V0 = ctx.V0 & 0x03u;
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = ctx.S0 & 0xFFu;
                    }
                    else
                    {
                        ctx.V0 = ctx.S0 & 0xFFu;
                        ctx.S0 = ctx.S0 ^ 0x01u;
                        ctx.V0 = ctx.S0 & 0xFFu;
                    }
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = 0x20000u;
                    }
                    else
                    {
                        ctx.V0 = 0x20000u;
                        ctx.V0 = 0xFFFE0000u;
                    }
                    mem.WriteU32(ctx.S1 + 0x0008u, ctx.V0);
                    ctx.V1 = mem.ReadU16(ctx.S1 + 0x002Eu);
                    // Sets +0x0C to 0xFFFD0000 (-0x30000), clears +0x50 and +0x52, and moves the
                    // sub-step from 0 to 1.
                    ctx.V0 = 0xFFFD0000u;
                    mem.WriteU32(ctx.S1 + 0x000Cu, ctx.V0);
                    mem.WriteU16(ctx.S1 + 0x0050u, 0x0000);
                    mem.WriteU16(ctx.S1 + 0x0052u, 0x0000);
                    ctx.V1 = ctx.V1 + 1u;
                    mem.WriteU16(ctx.S1 + 0x002Eu, (ushort)(ctx.V1 & 0xFFFF));
                    goto L_801B57C0;
                }
                // In sub-step 1, the sub-step advances when RNO1_UnkCollisionFunc3 with 0x80181CEC
                // returns nonzero. RNO1_CheckFieldCollision with 0x80181D04 and 2 runs on every
                // call of this sub-step, including the call that advances it.
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x1CECu;
                ctx.RA = 0x801B57B0u;
                RNO1_UnkCollisionFunc3(ctx, rdram);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S1 + 0x002Eu);
                    ctx.V0 = ctx.V0 + 1u;
                    mem.WriteU16(ctx.S1 + 0x002Eu, (ushort)(ctx.V0 & 0xFFFF));
                }
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x1D04u;
                ctx.A1 = 2u;
                ctx.RA = 0x801B57D8u;
                RNO1_CheckFieldCollision(ctx, rdram);
                goto L_801B57C0;
// In sub-step 2, func_801AD044 is called with 3 each time the 0x80181C68 animation returns 0. The
// sub-step is not changed here.
L_801B588C:
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x1C68u;
                ctx.A1 = ctx.S1;
                ctx.RA = 0x801B57F0u;
                RNO1_AnimateEntity(ctx, rdram);
                if (ctx.V0 != 0)
                {
                    goto L_801B57C0;
                }
                ctx.A0 = 3u;
                ctx.RA = 0x801B5800u;
                func_801AD044(ctx, rdram);
                goto L_801B57C0;
// This handler plays sound 0x62A and spawns up to six children. S2 is the child index from 0 to 5.
// S3 walks a halfword table at 0x80181CC4, and S4 is a byte offset into the halfword table at
// 0x80181CD4. Both advance by 2 per child.
L_801B5878:
                ctx.A0 = 0x62Au;
                ctx.RA = 0x801B5810u;
                RNO1_PlaySfxPositional(ctx, rdram);
                ctx.S2 = 0u;
                ctx.S4 = 0u;
                ctx.S3 = 0x80180000u;
                ctx.S3 = ctx.S3 + 0x1CC4u;
// Interrupts.Poll runs once on each pass of the spawn loop.
L_801B5898:
                Interrupts.Poll(ctx, rdram);
                ctx.A0 = 0x80080000u;
                ctx.A0 = ctx.A0 - 0x27A8u;
                ctx.A1 = ctx.A0 + 0x1780u;
                ctx.RA = 0x801B5830u;
                RNO1_AllocEntity(ctx, rdram);
                ctx.S0 = ctx.V0;
                // Searches for a slot between 0x8007D858 and 0x8007EFD8. On failure the loop stops
                // early and the entity is destroyed without the remaining children.
                if (ctx.S0 == 0)
                {
                    ctx.A0 = 0x1Fu;
                    goto L_801B5940;
                }
                ctx.A0 = 0x1Fu;
                ctx.A1 = ctx.S0;
                ctx.RA = 0x801B5844u;
                RNO1_CreateEntityFromCurrentEntity(ctx, rdram);
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0014u);
                // The child's +0x14 copies the parent's, and its +0x30 ends as (parent +0x30 << 8)
                // | index. For example, parent param 1 with index 4 gives 0x104.
                mem.WriteU16(ctx.S0 + 0x0030u, (ushort)(ctx.S2 & 0xFFFF));
                mem.WriteU16(ctx.S0 + 0x0014u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0030u);
                ctx.V0 = ctx.V0 << 8;
                ctx.V0 = ctx.S2 | ctx.V0;
                mem.WriteU16(ctx.S0 + 0x0030u, (ushort)(ctx.V0 & 0xFFFF));
                // The child's byte at +0x88 comes from the byte table at 0x80181C84, indexed by
                // child index.
                ctx.At = 0x80180000u;
                ctx.At = ctx.At + ctx.S2;
                ctx.V0 = mem.ReadU8(ctx.At + 0x1C84u);
                mem.WriteU8(ctx.S0 + 0x0088u, (byte)ctx.V0);
                // The halfword at S3 is subtracted from the child's +0x02 when the parent's +0x14
                // is nonzero and added otherwise.
                ctx.V0 = mem.ReadU16(ctx.S1 + 0x0014u);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x0002u);
                    ctx.V1 = mem.ReadU16(ctx.S3 + 0x0000u);
                    ctx.V0 = ctx.V0 - ctx.V1;
                }
                else
                {
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x0002u);
                    ctx.V1 = mem.ReadU16(ctx.S3 + 0x0000u);
                    ctx.V0 = ctx.V0 + ctx.V1;
                }
                mem.WriteU16(ctx.S0 + 0x0002u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x0006u);
                ctx.At = 0x80180000u;
                ctx.At = ctx.At + ctx.S4;
                ctx.V1 = mem.ReadU16(ctx.At + 0x1CD4u);
                ctx.S4 = ctx.S4 + 2u;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V1 = ctx.S2 << 2;
                mem.WriteU16(ctx.S0 + 0x0006u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.At = 0x80180000u;
                ctx.At = ctx.At + ctx.V1;
                // The words at 0x80181C8C + index*4 and 0x80181CA8 + index*4 become the child's
                // +0x08 and +0x0C. Index 3 reads 0x80181C98 and 0x80181CB4.
                ctx.V0 = mem.ReadU32(ctx.At + 0x1C8Cu);
                mem.WriteU32(ctx.S0 + 0x0008u, ctx.V0);
                ctx.At = 0x80180000u;
                ctx.At = ctx.At + ctx.V1;
                ctx.V0 = mem.ReadU32(ctx.At + 0x1CA8u);
                ctx.S2 = ctx.S2 + 1u;
                mem.WriteU32(ctx.S0 + 0x000Cu, ctx.V0);
                // The loop repeats while S2 is below 6, so a full run makes indices 0 to 5.
                ctx.V0 = (int)ctx.S2 < 6 ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    goto L_801B5930;
                }
                ctx.S3 = ctx.S3 + 2u;
                goto L_801B5898;
L_801B5930:
                ctx.S3 = ctx.S3 + 2u;
// The parent is destroyed after the children are spawned, or straight after a failed allocation.
L_801B5940:
                ctx.A0 = ctx.S1;
                ctx.RA = 0x801B5908u;
                DestroyEntity_rno1(ctx, rdram);
            }
// The epilogue restores S0–S4, RA and SP. Every path except the default dispatch leaves through
// here.
L_801B57C0:
            ctx.RA = mem.ReadU32(ctx.SP + 0x0024u);
            ctx.S4 = mem.ReadU32(ctx.SP + 0x0020u);
            ctx.S3 = mem.ReadU32(ctx.SP + 0x001Cu);
            ctx.S2 = mem.ReadU32(ctx.SP + 0x0018u);
            ctx.S1 = mem.ReadU32(ctx.SP + 0x0014u);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x0010u);
            ctx.SP = ctx.SP + 0x0028u;
            return;
        }

        /// <summary>
        /// Step 0 sets the entity up. On every later call a countdown in the byte at +0x88 drives
        /// it until it hands off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B592C(CpuContext ctx, IMemory rdram)
        {
            PSMemory mem = (PSMemory)rdram;
            ctx.SP = ctx.SP - 0x0018u;
            mem.WriteU32(ctx.SP + 0x0010u, ctx.S0);
            ctx.S0 = ctx.A0;
            mem.WriteU32(ctx.SP + 0x0014u, ctx.RA);
            // A nonzero step decrements +0x88. A count of 0 would wrap to 255.
            ctx.V0 = mem.ReadU16(ctx.S0 + 0x002Cu);
            if (ctx.V0 != 0)
            {
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x0088u);
                ctx.V0 = ctx.V0 - 1u;
                mem.WriteU8(ctx.S0 + 0x0088u, (byte)ctx.V0);
                ctx.V0 = ctx.V0 & 0xFFu;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 0x2u;
                }
                else
                {
                    ctx.V0 = 0x2u;
                    // While the count is nonzero, the halfword at 0x80181C74 + (+0x30)*2 is added
                    // to +0x1E, using the whole +0x30 halfword as index. Then 0x801AC7E8 runs
                    // through the dispatcher, and func_801AC7B8 runs after it.
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x0030u);
                    ctx.V1 = mem.ReadU16(ctx.S0 + 0x001Eu);
                    ctx.V0 = ctx.V0 << 1;
                    ctx.At = 0x80180000u;
                    ctx.At = ctx.At + ctx.V0;
                    ctx.V0 = mem.ReadU16(ctx.At + 0x1C74u);
                    ctx.V1 = ctx.V1 + ctx.V0;
                    mem.WriteU16(ctx.S0 + 0x001Eu, (ushort)(ctx.V1 & 0xFFFF));
                    ctx.RA = 0x801B5990u;
                    Dispatcher.Call(ctx, rdram, 0x801AC7E8u);
                    ctx.RA = 0x801B5998u;
                    func_801AC7B8(ctx, rdram);
                    goto L_801B5A24;
                }
                // When the count reaches zero, +0x26 = 2, +0x28 = 0x801AE698, and +0x30 and +0x2C
                // are cleared. For example, +0x88 = 3 gives two updating calls, and the third call
                // resets.
                mem.WriteU16(ctx.S0 + 0x0026u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 0x801B0000u;
                ctx.V0 = ctx.V0 - 0x1968u;
                mem.WriteU32(ctx.S0 + 0x0028u, ctx.V0);
                mem.WriteU16(ctx.S0 + 0x0030u, 0x0000);
                mem.WriteU16(ctx.S0 + 0x002Cu, 0x0000);
                goto L_801B5A24;
            }
            // Step 0 calls RNO1_InitializeEntity with 0x8018070C. +0x56 becomes the low byte of
            // +0x30 plus 15, so param 0x104 gives 19. +0x16 is incremented when bit 0x100 of +0x30
            // is set.
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0x070Cu;
            ctx.RA = 0x801B59CCu;
            RNO1_InitializeEntity(ctx, rdram);
            ctx.V0 = mem.ReadU8(ctx.S0 + 0x0030u);
            ctx.V1 = mem.ReadU16(ctx.S0 + 0x0030u);
            ctx.V0 = ctx.V0 + 0xFu;
            ctx.V1 = ctx.V1 & 0x100u;
            if (ctx.V1 == 0)
            {
                mem.WriteU16(ctx.S0 + 0x0056u, (ushort)(ctx.V0 & 0xFFFF));
            }
            else
            {
                mem.WriteU16(ctx.S0 + 0x0056u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x0016u);
                ctx.V0 = ctx.V0 + 1u;
                mem.WriteU16(ctx.S0 + 0x0016u, (ushort)(ctx.V0 & 0xFFFF));
            }
            // Sets +0x19 to 4 and negates +0x08 when +0x14 is nonzero, so the stored speed's sign
            // follows the direction flag.
            ctx.V1 = mem.ReadU16(ctx.S0 + 0x0014u);
            ctx.V0 = 0x4u;
            if (ctx.V1 == 0)
            {
                mem.WriteU8(ctx.S0 + 0x0019u, (byte)ctx.V0);
            }
            else
            {
                mem.WriteU8(ctx.S0 + 0x0019u, (byte)ctx.V0);
                ctx.V0 = mem.ReadU32(ctx.S0 + 0x0008u);
                ctx.V0 = 0u - ctx.V0;
                mem.WriteU32(ctx.S0 + 0x0008u, ctx.V0);
            }
L_801B5A24:
            ctx.RA = mem.ReadU32(ctx.SP + 0x0014u);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x0010u);
            ctx.SP = ctx.SP + 0x0018u;
            return;
        }

        /// <summary>
        /// Moves the entity under a steady pull, bounces it off surfaces found by three probes, and
        /// hands off once bit 0x100 of +0x34 is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5A28(CpuContext ctx, IMemory rdram)
        {
            PSMemory mem = (PSMemory)rdram;
            ctx.SP = ctx.SP - 0x40u;
            mem.WriteU32(ctx.SP + 0x0038u, ctx.S0);
            ctx.S0 = ctx.A0;
            mem.WriteU32(ctx.SP + 0x003Cu, ctx.RA);
            // Step 0 calls RNO1_InitializeEntity with 0x80180718 and sets +0x56 to 21. It
            // increments +0x16 when +0x30 is nonzero and ORs 4 into +0x19.
            ctx.V0 = mem.ReadU16(ctx.S0 + 0x002Cu);
            if (ctx.V0 == 0)
            {
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0x0718u;
                ctx.RA = 0x801B5A58u;
                RNO1_InitializeEntity(ctx, rdram);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x0030u);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 21u;
                }
                else
                {
                    ctx.V0 = 21u;
                    ctx.V0 = mem.ReadU16(ctx.S0 + 0x0016u);
                    ctx.V0 = ctx.V0 + 1u;
                    mem.WriteU16(ctx.S0 + 0x0016u, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 21u;
                }
                mem.WriteU16(ctx.S0 + 0x0056u, (ushort)(ctx.V0 & 0xFFFF));
                // Sets the launch speeds. A nonzero param gives A0 = 0x10000 and A1 = 0x40000. A
                // zero param gives A0 = 0x28000 and A1 = 0xFFFF0000. +0x08 is A0 when +0x14 is
                // nonzero and -A0 otherwise, and +0x0C is A1.
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x0019u);
                ctx.V1 = mem.ReadU16(ctx.S0 + 0x0030u);
                ctx.V0 = ctx.V0 | 4u;
                if (ctx.V1 == 0)
                {
                    mem.WriteU8(ctx.S0 + 0x0019u, (byte)ctx.V0);
                }
                else
                {
                    mem.WriteU8(ctx.S0 + 0x0019u, (byte)ctx.V0);
                    ctx.A1 = 0x40000u;
                    ctx.A0 = 0x10000u;
                    goto L_801B5B30;
                }
                ctx.A1 = 0xFFFF0000u;
                ctx.A0 = 0x20000u;
                ctx.A0 = ctx.A0 | 0x8000u;
L_801B5B30:
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x0014u);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 0u - ctx.A0;
                }
                else
                {
                    ctx.V0 = 0u - ctx.A0;
                    mem.WriteU32(ctx.S0 + 0x0008u, ctx.A0);
                    goto L_801B5B44;
                }
                mem.WriteU32(ctx.S0 + 0x0008u, ctx.V0);
L_801B5B44:
                mem.WriteU32(ctx.S0 + 0x000Cu, ctx.A1);
            }
            // On every call, the first included, func_801AC7B8 runs. Then +0x0C grows by 0x3000
            // and +0x1E drops by 0x40.
            ctx.RA = 0x801B5AD4u;
            func_801AC7B8(ctx, rdram);
            // Each probe calls the function whose address is stored at 0x8003C7BC. A0 and A1 are
            // the signed +0x02 and +0x06 with an offset, A2 is a result buffer at SP+0x10, and A3
            // is 0. Bit 0 of the buffer's first word signals a hit. This first probe is at +0x06 +
            // 5.
            ctx.A2 = ctx.SP + 0x0010u;
            ctx.A3 = 0u;
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x0002u);
            ctx.V0 = mem.ReadU32(ctx.S0 + 0x000Cu);
            ctx.V1 = mem.ReadU16(ctx.S0 + 0x001Eu);
            ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x0006u);
            ctx.V0 = ctx.V0 + 0x3000u;
            ctx.V1 = ctx.V1 - 0x40u;
            mem.WriteU32(ctx.S0 + 0x000Cu, ctx.V0);
            mem.WriteU16(ctx.S0 + 0x001Eu, (ushort)(ctx.V1 & 0xFFFF));
            ctx.V0 = 0x80040000u;
            ctx.V0 = mem.ReadU32(ctx.V0 - 0x3844u);
            ctx.A1 = ctx.A1 + 5u;
            ctx.RA = 0x801B5B10u;
            Dispatcher.Call(ctx, rdram, ctx.V0);
            ctx.V0 = mem.ReadU32(ctx.SP + 0x0010u);
            ctx.V0 = ctx.V0 & 0x01u;
            if (ctx.V0 == 0)
            {
                ctx.A2 = ctx.SP + 0x0010u;
            }
            else
            {
                ctx.A2 = ctx.SP + 0x0010u;
                // On a hit, sound 0x6A5 plays, the bounce counter at +0x8C is incremented, and
                // +0x06 gains the word 0x18 bytes into the buffer.
                ctx.A0 = 0x6A5u;
                ctx.RA = 0x801B5B2Cu;
                RNO1_PlaySfxPositional(ctx, rdram);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x008Cu);
                ctx.V1 = mem.ReadU32(ctx.S0 + 0x000Cu);
                ctx.V0 = ctx.V0 + 1u;
                if ((int)ctx.V1 < 0)
                {
                    ctx.V1 = 0u - ctx.V1;
                }
                // A1 is -|+0x0C|, so the new vertical speed is never positive before any scaling.
                ctx.A1 = 0u - ctx.V1;
                mem.WriteU16(ctx.S0 + 0x008Cu, (ushort)(ctx.V0 & 0xFFFF));
                ctx.A0 = mem.ReadU32(ctx.SP + 0x0028u);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x0006u);
                ctx.V1 = mem.ReadU16(ctx.S0 + 0x0030u);
                mem.WriteU32(ctx.S0 + 0x000Cu, ctx.A1);
                ctx.V0 = ctx.V0 + ctx.A0;
                if (ctx.V1 == 0)
                {
                    mem.WriteU16(ctx.S0 + 0x0006u, (ushort)(ctx.V0 & 0xFFFF));
                }
                else
                {
                    mem.WriteU16(ctx.S0 + 0x0006u, (ushort)(ctx.V0 & 0xFFFF));
                    // A nonzero param sets +0x0C to 0xFFF90000 (-0x70000) divided by the counter,
                    // signed. For example, a count of 2 gives -0x38000 and a count of 7 gives
                    // -0x10000.
                    ctx.V0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x008Cu);
                    ctx.V1 = 0xFFF90000u;
                    if (ctx.V0 != 0)
                    {
                        // These lines mimic the MIPS signed divide, putting the quotient in LO and
                        // the remainder in HI. Bios.Break is raised for a zero divisor and for
                        // 0x80000000 divided by -1.
                        if (ctx.V1 == 0x80000000u && ctx.V0 == 0xFFFFFFFFu)
                        {
                            ctx.LO = 0x80000000u;
                            ctx.HI = 0u;
                        }
                        else
                        {
                            ctx.LO = (uint)((int)ctx.V1 / (int)ctx.V0);
                            ctx.HI = (uint)((int)ctx.V1 % (int)ctx.V0);
                        }
                    }
                    if (ctx.V0 == 0)
                    {
                        Bios.Break(ctx, rdram);
                    }
                    ctx.At = 0xFFFFFFFFu;
                    if (ctx.V0 != ctx.At)
                    {
                        ctx.At = 0x80000000u;
                    }
                    else
                    {
                        ctx.At = 0x80000000u;
                        if (ctx.V1 == ctx.At)
                        {
                            Bios.Break(ctx, rdram);
                        }
                    }
                    ctx.V1 = ctx.LO;
                    mem.WriteU32(ctx.S0 + 0x000Cu, ctx.V1);
                    goto L_801B5CD0;
                }
                // A zero param keeps 15/16 of the speed: A1 - A1/16, with a +15 bias so that
                // negative values truncate toward zero. For example, |v| = 0x20000 gives A1 =
                // -0x20000 and a result of -0x1E000.
                if ((int)ctx.A1 >= 0)
                {
                    ctx.V0 = ctx.A1;
                }
                else
                {
                    ctx.V0 = ctx.A1;
                    ctx.V0 = ctx.A1 + 0xFu;
                }
                ctx.V0 = (uint)((int)ctx.V0 >> 4);
                ctx.V0 = ctx.A1 - ctx.V0;
                mem.WriteU32(ctx.S0 + 0x000Cu, ctx.V0);
L_801B5CD0:
                ctx.A2 = ctx.SP + 0x0010u;
            }
            // The second probe is at +0x06 - 5. On a hit, +0x06 gains the halfword 0x20 bytes into
            // the buffer, and +0x0C is made non-negative.
            ctx.A3 = 0u;
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x0002u);
            ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x0006u);
            ctx.V0 = 0x80040000u;
            ctx.V0 = mem.ReadU32(ctx.V0 - 0x3844u);
            ctx.A1 = ctx.A1 - 5u;
            ctx.RA = 0x801B5BE0u;
            Dispatcher.Call(ctx, rdram, ctx.V0);
            ctx.V0 = mem.ReadU32(ctx.SP + 0x0010u);
            ctx.V0 = ctx.V0 & 0x01u;
            if (ctx.V0 != 0)
            {
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x0006u);
                ctx.A0 = mem.ReadU16(ctx.SP + 0x0030u);
                ctx.V1 = mem.ReadU32(ctx.S0 + 0x000Cu);
                ctx.V0 = ctx.V0 + ctx.A0;
                if ((int)ctx.V1 < 0)
                {
                    ctx.V1 = 0u - ctx.V1;
                }
                mem.WriteU16(ctx.S0 + 0x0006u, (ushort)(ctx.V0 & 0xFFFF));
                mem.WriteU32(ctx.S0 + 0x000Cu, ctx.V1);
            }
            // The third probe sits 5 units toward the sign of +0x08, going +5 when positive and -5
            // when zero or negative, at the unshifted +0x06. A hit negates +0x08.
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x0002u);
            ctx.V0 = mem.ReadU32(ctx.S0 + 0x0008u);
            ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 0x0006u);
            if ((int)ctx.V0 > 0)
            {
                ctx.A0 = ctx.A0 + 5u;
            }
            else
            {
                ctx.A0 = ctx.A0 - 5u;
            }
            ctx.A2 = ctx.SP + 0x0010u;
            ctx.V0 = 0x80040000u;
            ctx.V0 = mem.ReadU32(ctx.V0 - 0x3844u);
            ctx.A3 = 0u;
            ctx.RA = 0x801B5C50u;
            Dispatcher.Call(ctx, rdram, ctx.V0);
            ctx.V0 = mem.ReadU32(ctx.SP + 0x0010u);
            ctx.V0 = ctx.V0 & 0x01u;
            if (ctx.V0 != 0)
            {
                ctx.V0 = mem.ReadU32(ctx.S0 + 0x0008u);
                ctx.V0 = 0u - ctx.V0;
                mem.WriteU32(ctx.S0 + 0x0008u, ctx.V0);
            }
            // Bit 0x100 of +0x34 is set here only when +0x30 is nonzero and the counter at +0x8C
            // reaches 9 or more.
            ctx.V0 = mem.ReadU16(ctx.S0 + 0x0030u);
            if (ctx.V0 != 0)
            {
                ctx.V0 = (uint)(short)mem.ReadU16(ctx.S0 + 0x008Cu);
                ctx.V0 = (int)ctx.V0 < 9 ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = mem.ReadU32(ctx.S0 + 0x0034u);
                    ctx.V0 = ctx.V0 | 0x100u;
                    mem.WriteU32(ctx.S0 + 0x0034u, ctx.V0);
                }
            }
            // When bit 0x100 is set, +0x26 = 2, +0x19 = 0, +0x28 = 0x801AE698, and +0x30 and +0x2C
            // are cleared. These are the same hand-off writes as in func_801B592C, plus the
            // clearing of +0x19.
            ctx.V0 = mem.ReadU32(ctx.S0 + 0x0034u);
            ctx.V0 = ctx.V0 & 0x100u;
            if (ctx.V0 == 0)
            {
                ctx.V0 = 2u;
            }
            else
            {
                ctx.V0 = 2u;
                mem.WriteU16(ctx.S0 + 0x0026u, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 0x801B0000u;
                ctx.V0 = ctx.V0 - 0x1968u;
                mem.WriteU8(ctx.S0 + 0x0019u, 0x00);
                mem.WriteU32(ctx.S0 + 0x0028u, ctx.V0);
                mem.WriteU16(ctx.S0 + 0x0030u, 0x0000);
                mem.WriteU16(ctx.S0 + 0x002Cu, 0x0000);
            }
            ctx.RA = mem.ReadU32(ctx.SP + 0x003Cu);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x0038u);
            ctx.SP = ctx.SP + 0x0040u;
            return;
        }

        /// <summary>
        /// Runs a collision helper every call, then uses a countdown and a distance test on a
        /// shared object to decide whether to call func_801AD044 with 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5CEC(CpuContext ctx, IMemory rdram)
        {
            PSMemory mem = (PSMemory)rdram;
            ctx.SP = ctx.SP - 0x0018u;
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0x1D20u;
            mem.WriteU32(ctx.SP + 0x0014u, ctx.RA);
            mem.WriteU32(ctx.SP + 0x0010u, ctx.S0);
            ctx.RA = 0x801B5D04u;
            // RNO1_UnkCollisionFunc2 with 0x80181D20 runs first on every call.
            RNO1_UnkCollisionFunc2(ctx, rdram);
            // Loads the object address stored at 0x8006C3B8. Its byte at +0x81 is a countdown:
            // while it is nonzero, it drops by one per call and nothing else happens.
            ctx.V1 = 0x80070000u;
            ctx.V1 = mem.ReadU32(ctx.V1 - 0x3C48u);
            ctx.V0 = mem.ReadU8(ctx.V1 + 0x0081u);
            if (ctx.V0 == 0)
            {
                ctx.RA = 0x801B5D28u;
                RNO1_GetDistanceToPlayerX(ctx, rdram);
                // At zero, and with the signed distance below 128, the object's halfword at +0x14
                // is compared with the low bit of the 0x801AC774 result, which is not inverted
                // here. When the two differ, func_801AD044 runs with 6. The address is read again
                // after the distance call.
                ctx.V0 = (int)ctx.V0 < 128 ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 0x80070000u;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 0x3C48u);
                    ctx.S0 = mem.ReadU16(ctx.V0 + 0x0014u);
                    ctx.RA = 0x801B5D4Cu;
                    Dispatcher.Call(ctx, rdram, 0x801AC774u);
                    ctx.V0 = ctx.V0 & 0x01u;
                    if (ctx.S0 != ctx.V0)
                    {
                        ctx.A0 = 0x06u;
                        ctx.RA = 0x801B5D60u;
                        func_801AD044(ctx, rdram);
                    }
                }
            }
            else
            {
                ctx.V0 = mem.ReadU8(ctx.V1 + 0x0081u);
                ctx.V0 = ctx.V0 - 1u;
                mem.WriteU8(ctx.V1 + 0x0081u, (byte)ctx.V0);
            }
            ctx.RA = mem.ReadU32(ctx.SP + 0x0014u);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x0010u);
            ctx.SP = ctx.SP + 0x0018u;
            return;
        }
    }
}
