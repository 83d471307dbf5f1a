/*
 * Two per-frame update routines for enemy entities run on a CpuContext register file over
 * PSMemory, and each is driven by a step number at offset 44 of the entity record passed in A0.
 * Each routine saves its callee registers in a stack frame taken from SP, then checks bit 0x100 of
 * the word at offset 52 to choose a separate path. Otherwise it indexes a 4-byte address table by
 * step and jumps to the matching label, handing unlisted addresses to Dispatcher.Call. Step
 * handlers call the shared _dai helpers with arguments in A0–A2 and read their results from V0.
 * The crow handlers end by copying an 8-byte record, chosen by the halfword at offset 86, into the
 * entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        /// <summary>
        /// Runs one update of the entity whose address arrives in A0 and keeps that address in S1
        /// for the whole call. Only step values 0–4 at offset 44 are looked up in the table; larger
        /// values fall straight through to the epilogue with no change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBat_dai(CpuContext c, IMemory m)
        {
            // The IMemory argument is cast to PSMemory for typed reads and writes, while the
            // helpers still receive the original m.
            PSMemory mem = (PSMemory)(object)m;
            // Reserves a 32-byte frame; S1, RA and S0 are stored at +20, +24 and +16 and are
            // restored from that layout at L_8019D9AC.
            c.SP = ((c.SP - 32u));
            mem.WriteU32(((c.SP + 20u)), c.S1);
            // S1 is overwritten only after its old value has been saved above, because it is
            // restored on exit.
            c.S1 = (c.A0);
            mem.WriteU32(((c.SP + 24u)), c.RA);
            mem.WriteU32(((c.SP + 16u)), c.S0);
            // Bit 0x100 of the word at offset 52 selects the spawn-and-hand-off path instead of
            // the step machine.
            c.V0 = mem.ReadU32(((c.S1 + 52u)));
            c.V0 = ((c.V0 & 256u));
            if (c.V0 != 0u)
            {
                // A0 and A1 = A0 + 6016 are the two arguments to AllocEntity_dai. Its result comes
                // back in V0 and is kept in S0, because later calls overwrite V0.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149400004u;
                AllocEntity_dai(c, m);
                c.S0 = (c.V0);
                // A zero result means no entity was returned, so CreateEntityFromEntity_dai is
                // skipped. A0 is set to 2 on both branches but is consumed only on the non-zero
                // branch.
                if (c.S0 == 0u)
                {
                    c.A0 = ((0u + 2));
                }
                else
                {
                    c.A0 = ((0u + 2));
                    // Arguments are A0 = 2, A1 = this entity and A2 = the newly obtained entity;
                    // afterwards the new entity's halfword at offset 48 is set to 1.
                    c.A1 = (c.S1);
                    c.A2 = (c.S0);
                    c.RA = 2149400028u;
                    CreateEntityFromEntity_dai(c, m);
                    c.V0 = ((0u + 1));
                    mem.WriteU16(((c.S0 + 48u)), ((ushort)(c.V0)));
                }
                // Sound id 1692 is played whether or not an entity was obtained.
                c.A0 = ((0u + 1692));
                c.RA = 2149400044u;
                PlaySfxPositional_dai(c, m);
                // This entity is passed in A0 to the routine at the fixed address through
                // Dispatcher.Call, after which the frame is restored and the method returns.
                c.A0 = (c.S1);
                c.RA = 2149400052u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
            }
            else
            {
                // The halfword at offset 44 is compared unsigned against 5, so only 0–4 index the
                // table.
                c.V1 = mem.ReadU16(((c.S1 + 44u)));
                c.V0 = ((c.V1 < 5u) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    // Steps of 5 or more do nothing this frame and fall through to the epilogue.
                    c.V0 = ((uint)((int)(c.V1)) << 2);
                }
                else
                {
                    // Each table entry is 4 bytes, so step 3 reads the word 12 bytes past the
                    // table start (base + 396 + 12).
                    c.V0 = ((uint)((int)(c.V1)) << 2);
                    c.At = 2149318656u;
                    c.At = ((c.At + c.V0));
                    c.V0 = mem.ReadU32(((c.At + 396u)));
                    // The loaded address is matched against the ten addresses this method has
                    // labels for, with a two-level range test that narrows the comparisons.
                    uint __target = (c.V0);
                    if(__target <= 2149400424u)
                    {
                        if(__target <= 2149400132u)
                        {
                            if(__target == 2149400104u) { goto L_8019D674; };
                            if(__target == 2149400132u) { goto L_8019D6AC; };
                        }
                        else
                        {
                            if(__target == 2149400216u) { goto L_8019D6F4; };
                            if(__target == 2149400332u) { goto L_8019D7E4; };
                            if(__target == 2149400424u) { goto L_8019D830; };
                        }
                    }
                    else if(__target <= 2149400728u)
                    {
                        if(__target == 2149400672u) { goto L_80196EC8; };
                        if(__target == 2149400728u) { goto L_80196EF4; };
                    }
                    else
                    {
                        if(__target == 2149400820u) { goto L_80196FB8; };
                        if(__target == 2149400908u) { goto L_80197018; };
                        if(__target == 2149401324u) { goto L_80197168; };
                    }
                    // An address that matches none of the labels is handed to Dispatcher.Call, and
                    // the method returns immediately afterward.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                    // Step 0 calls InitializeEntity_dai with a table address in A0, then sets the
                    // halfword at offset 86 to 31. The step number is not advanced in this code.
                    L_8019D674:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2648u;
                    c.RA = 2149400120u;
                    InitializeEntity_dai(c, m);
                    c.V0 = ((0u + 31));
                    mem.WriteU16(((c.S1 + 86u)), ((ushort)(c.V0)));
                    goto L_8019D9AC;
                    // Step 1 waits on two values: the result of the routine at the fixed address
                    // (kept in S0) and the result of GetDistanceToPlayerY_dai (in V0). Both must
                    // be below 96 after sign-extension to 16 bits.
                    L_8019D6AC:
                    c.RA = 2149400140u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                    c.S0 = (c.V0);
                    c.RA = 2149400148u;
                    GetDistanceToPlayerY_dai(c, m);
                    // Shifting left and then arithmetic-right by 16 sign-extends the low halfword;
                    // for example 0xFFA0 becomes -96, which passes the < 96 test.
                    c.S0 = ((uint)((int)(c.S0)) << 16);
                    c.S0 = ((uint)(((int)((int)(c.S0)) >> 16)));
                    c.S0 = ((((int)(c.S0)) < 96) ? 1u : 0u);
                    if (c.S0 == 0u)
                    {
                        c.V0 = ((uint)((int)(c.V0)) << 16);
                        goto L_8019D9AC;
                    }
                    c.V0 = ((uint)((int)(c.V0)) << 16);
                    c.V0 = ((uint)(((int)((int)(c.V0)) >> 16)));
                    c.V0 = ((((int)(c.V0)) < 96) ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        goto L_8019D9AC;
                    }
                    // Even with both values in range, the step advances only when bit 1 of
                    // GetSideToPlayer_dai's result is clear.
                    c.RA = 2149400192u;
                    GetSideToPlayer_dai(c, m);
                    c.V0 = ((c.V0 & 2u));
                    if (c.V0 != 0u)
                    {
                        goto L_8019D9AC;
                    }
                    // Adds one to the step and stores it through the shared write at L_8019D824.
                    c.V0 = mem.ReadU16(((c.S1 + 44u)));
                    c.V0 = ((c.V0 + 1u));
                    goto L_8019D824;
                    // Step 2 does nothing else while AnimateEntity_dai returns non-zero. Once it
                    // returns 0, the entity sets its facing and its offsets 8, 12, 80 and 82, then
                    // moves on.
                    L_8019D6F4:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7996u;
                    c.A1 = (c.S1);
                    c.RA = 2149400232u;
                    AnimateEntity_dai(c, m);
                    if (c.V0 != 0u)
                    {
                        goto L_8019D9AC;
                    }
                    c.RA = 2149400248u;
                    // The facing flag at offset 20 is the inverse of bit 0 of GetSideToPlayer_dai:
                    // side bit 0 gives 1 and side bit 1 gives 0.
                    GetSideToPlayer_dai(c, m);
                    c.V0 = ((c.V0 & 1u));
                    c.V0 = ((c.V0 ^ 1u));
                    mem.WriteU16(((c.S1 + 20u)), ((ushort)(c.V0)));
                    // The word at offset 12 gets 57344 in either case. The word at offset 8,
                    // written at L_8019D728, gets 16384 when the flag is non-zero and 0xFFFFC000
                    // (-16384) otherwise.
                    c.V1 = mem.ReadU16(((c.S1 + 20u)));
                    c.V0 = 57344u;
                    if (c.V1 == 0u)
                    {
                        mem.WriteU32(((c.S1 + 12u)), c.V0);
                    }
                    else
                    {
                        mem.WriteU32(((c.S1 + 12u)), c.V0);
                        c.V0 = 16384u;
                        goto L_8019D728;
                    }
                    c.V0 = 4294950912u;
                    L_8019D728:
                    mem.WriteU32(((c.S1 + 8u)), c.V0);
                    c.RA = 2149400296u;
                    // The low two bits r of Random_dai's result give 3*r (r<<1 plus r), so offset
                    // 80 becomes 0, 3, 6 or 9; offset 82 is then cleared and the step advances.
                    Random_dai(c, m);
                    c.V0 = ((c.V0 & 3u));
                    c.V1 = ((c.V0 << 1));
                    c.A0 = mem.ReadU16(((c.S1 + 44u)));
                    c.V1 = ((c.V1 + c.V0));
                    mem.WriteU16(((c.S1 + 80u)), ((ushort)(c.V1)));
                    mem.WriteU16(((c.S1 + 82u)), ((ushort)(0u)));
                    c.A0 = ((c.A0 + 1u));
                    mem.WriteU16(((c.S1 + 44u)), ((ushort)(c.A0)));
                    goto L_8019D9AC;
                    // Step 3 animates and moves every frame until GetDistanceToPlayerY_dai reports
                    // a signed value below 32.
                    L_8019D7E4:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7968u;
                    c.A1 = (c.S1);
                    c.RA = 2149400348u;
                    AnimateEntity_dai(c, m);
                    c.RA = 2149400356u;
                    MoveEntity_dai(c, m);
                    c.RA = 2149400364u;
                    GetDistanceToPlayerY_dai(c, m);
                    c.V0 = ((((int)(c.V0)) < 32) ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        goto L_8019D9AC;
                    }
                    // Once that test passes, offset 8 becomes 65536 when the facing flag is set
                    // and 0xFFFF0000 (-65536) otherwise. Offset 124 is seeded with 2048 before the
                    // step advances to 4.
                    c.V0 = mem.ReadU16(((c.S1 + 20u)));
                    if (c.V0 != 0u)
                    {
                        c.V0 = 65536u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V0 = 4294901760u;
                    }
                    mem.WriteU32(((c.S1 + 8u)), c.V0);
                    c.V0 = mem.ReadU16(((c.S1 + 44u)));
                    c.V1 = 2048u;
                    mem.WriteU32(((c.S1 + 124u)), c.V1);
                    c.V0 = ((c.V0 + 1u));
                    // Shared store of the incremented step, reached from steps 1 and 3.
                    L_8019D824:
                    mem.WriteU16(((c.S1 + 44u)), ((ushort)(c.V0)));
                    goto L_8019D9AC;
                    // Step 4 adds the signed delta at offset 124 to the word at offset 12 each
                    // frame. The delta flips sign whenever that value has left the range
                    // -65536..65536.
                    L_8019D830:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7968u;
                    c.A1 = (c.S1);
                    c.RA = 2149400440u;
                    AnimateEntity_dai(c, m);
                    c.RA = 2149400448u;
                    MoveEntity_dai(c, m);
                    // Adding 65536 and comparing unsigned against 131072 tests both bounds at
                    // once. For example 67584 + 65536 = 133120 flips the delta, -70000 wraps to a
                    // huge unsigned value and also flips it, and -65536 gives 0 and does not.
                    c.V0 = mem.ReadU32(((c.S1 + 12u)));
                    c.V1 = 65536u;
                    c.V0 = ((c.V0 + c.V1));
                    c.V1 = 131072u;
                    c.V1 = ((c.V1 < c.V0) ? 1u : 0u);
                    if (c.V1 != 0u)
                    {
                        c.V0 = mem.ReadU32(((c.S1 + 124u)));
                        c.V0 = ((0u - c.V0));
                        mem.WriteU32(((c.S1 + 124u)), c.V0);
                    }
                    // Offset 124 is reloaded here so that a just-negated delta takes effect in the
                    // same frame.
                    c.V0 = mem.ReadU32(((c.S1 + 12u)));
                    c.V1 = mem.ReadU32(((c.S1 + 124u)));
                    c.V0 = ((c.V0 + c.V1));
                    mem.WriteU32(((c.S1 + 12u)), c.V0);
                }
            }
            // Common exit that restores RA, S1 and S0 from the 32-byte frame and releases it.
            L_8019D9AC:
            c.RA = mem.ReadU32(((c.SP + 24u)));
            c.S1 = mem.ReadU32(((c.SP + 20u)));
            c.S0 = mem.ReadU32(((c.SP + 16u)));
            c.SP = ((c.SP + 32u));
            return;
            // Reached only from the step table above. These blocks repeat EntityBlackCrow's
            // handlers, working on the entity held in S0, and the comments in EntityBlackCrow
            // describe each step.
            L_80196EC8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2672u;
            c.RA = 2149400688u;
            InitializeEntity_dai(c, m);
            c.V0 = ((0u + 1));
            mem.WriteU16(((c.S0 + 86u)), ((ushort)(c.V0)));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(((c.V1 + 12432u)));
            c.A0 = mem.ReadU32(((c.S0 + 4u)));
            c.V0 = ((0u + 176));
            mem.WriteU16(((c.S0 + 36u)), ((ushort)(c.V0)));
            c.V1 = ((c.V1 + c.A0));
            mem.WriteU32(((c.S0 + 132u)), c.V1);
            goto L_80197178;
            L_80196EF4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8024u;
            c.A1 = (c.S0);
            c.RA = 2149400744u;
            AnimateEntity_dai(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 2149400760u;
                GetSideToPlayer_dai(c, m);
                c.V0 = ((c.V0 & 1u));
                c.V0 = ((c.V0 ^ 1u));
                mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
            }
            c.RA = 2149400780u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
            c.V0 = ((((int)(c.V0)) < 80) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                goto L_80197178;
            }
            c.RA = 2149400800u;
            GetDistanceToPlayerY_dai(c, m);
            c.V0 = ((((int)(c.V0)) < 64) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                goto L_80196F74;
            }
            goto L_80197178;
            L_80196FB8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8040u;
            c.A1 = (c.S0);
            c.RA = 2149400836u;
            AnimateEntity_dai(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 2149400852u;
                GetSideToPlayer_dai(c, m);
                c.V0 = ((c.V0 & 1u));
                c.V0 = ((c.V0 ^ 1u));
                mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
            }
            c.V0 = (uint)((short)mem.ReadU16(((c.S0 + 128u))));
            if (c.V0 == 0u)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = ((c.V1 - 1u));
                mem.WriteU16(((c.S0 + 128u)), ((ushort)(c.V0)));
                goto L_80197178;
            }
            L_80196F74:
            c.A0 = ((0u + 3));
            c.RA = 2149400900u;
            SetStep_dai(c, m);
            goto L_80197178;
            // Same substep handling on halfword 46 as step 3 of EntityBlackCrow.
            L_80197018:
            c.V1 = mem.ReadU16(((c.S0 + 46u)));
            c.V0 = ((0u + 1));
            if (c.V1 == c.V0)
            {
                c.V0 = ((((int)(c.V1)) < 2) ? 1u : 0u);
            }
            else
            {
                c.V0 = ((((int)(c.V1)) < 2) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L_80197178;
                    }
                }
                else
                {
                    c.V0 = ((0u + 2));
                    if (c.V1 != c.V0)
                    {
                        goto L_80197178;
                    }
                    goto L_80197120;
                }
                c.RA = 2149400976u;
                GetSideToPlayer_dai(c, m);
                c.V0 = ((c.V0 & 1u));
                c.V0 = ((c.V0 ^ 1u));
                mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
                c.V0 = mem.ReadU16(((c.S0 + 20u)));
                if (c.V0 != 0u)
                {
                    c.V0 = 65536u;
                }
                else
                {
                    c.V0 = 65536u;
                    c.V0 = 4294836224u;
                }
                c.V0 = ((c.V0 | 32768u));
                mem.WriteU32(((c.S0 + 8u)), c.V0);
                c.A0 = ((0u + 1751));
                c.V0 = 262144u;
                mem.WriteU32(((c.S0 + 12u)), c.V0);
                c.RA = 2149401032u;
                PlaySfxPositional_dai(c, m);
                c.V0 = mem.ReadU16(((c.S0 + 46u)));
                c.V0 = ((c.V0 + 1u));
                goto L_80197100;
            }
            c.RA = 2149401052u;
            MoveEntity_dai(c, m);
            c.V0 = mem.ReadU32(((c.S0 + 12u)));
            c.V1 = 4294836224u;
            c.V0 = ((((int)(c.V0)) < ((int)(c.V1))) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.A1 = (c.S0);
                c.RA = 2149401088u;
                AnimateEntity_dai(c, m);
            }
            else
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8040u;
                c.A1 = (c.S0);
                c.RA = 2149401112u;
                AnimateEntity_dai(c, m);
                c.V0 = mem.ReadU32(((c.S0 + 12u)));
                c.V0 = ((c.V0 - 8192u));
                mem.WriteU32(((c.S0 + 12u)), c.V0);
            }
            c.V0 = mem.ReadU32(((c.S0 + 12u)));
            if (((int)(c.V0)) >= 0)
            {
                goto L_80197178;
            }
            c.V0 = mem.ReadU32(((c.S0 + 4u)));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(((c.V1 + 12432u)));
            c.A0 = mem.ReadU32(((c.S0 + 132u)));
            c.V0 = ((c.V0 + c.V1));
            c.V0 = ((c.V0 - c.A0));
            if (((int)(c.V0)) >= 0)
            {
                goto L_80197178;
            }
            c.V0 = mem.ReadU16(((c.S0 + 46u)));
            mem.WriteU32(((c.S0 + 8u)), ((uint)(0u)));
            c.V0 = ((c.V0 + 1u));
            L_80197100:
            mem.WriteU16(((c.S0 + 46u)), ((ushort)(c.V0)));
            goto L_80197178;
            L_80197120:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8052u;
            c.A1 = (c.S0);
            c.RA = 2149401212u;
            AnimateEntity_dai(c, m);
            c.RA = 2149401220u;
            MoveEntity_dai(c, m);
            c.V0 = mem.ReadU32(((c.S0 + 12u)));
            c.V1 = 32768u;
            c.V0 = ((c.V0 + 16384u));
            mem.WriteU32(((c.S0 + 12u)), c.V0);
            c.V0 = ((((int)(c.V1)) < ((int)(c.V0))) ? 1u : 0u);
            if (c.V0 != 0u)
            {
                mem.WriteU32(((c.S0 + 12u)), c.V1);
            }
            c.V0 = mem.ReadU32(((c.S0 + 4u)));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(((c.V1 + 12432u)));
            c.A0 = mem.ReadU32(((c.S0 + 132u)));
            c.V0 = ((c.V0 + c.V1));
            c.V0 = ((c.V0 - c.A0));
            if (((int)(c.V0)) <= 0)
            {
                c.V0 = ((0u + 128));
                goto L_80197178;
            }
            c.V0 = ((0u + 128));
            mem.WriteU16(((c.S0 + 128u)), ((ushort)(c.V0)));
            c.V0 = ((0u + 1));
            mem.WriteU16(((c.S0 + 86u)), ((ushort)(c.V0)));
            c.RA = 2149401300u;
            GetSideToPlayer_dai(c, m);
            c.A0 = ((0u + 2));
            c.V0 = ((c.V0 & 1u));
            mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
            c.RA = 2149401316u;
            SetStep_dai(c, m);
            goto L_80197178;
            L_80197168:
            c.RA = 2149401332u;
            MoveEntity_dai(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8064u;
            c.A1 = (c.S0);
            c.V0 = mem.ReadU16(((c.S0 + 30u)));
            c.V1 = mem.ReadU32(((c.S0 + 12u)));
            c.V0 = ((c.V0 + 64u));
            c.V1 = ((c.V1 + 6144u));
            mem.WriteU16(((c.S0 + 30u)), ((ushort)(c.V0)));
            mem.WriteU32(((c.S0 + 12u)), c.V1);
            c.RA = 2149401372u;
            AnimateEntity_dai(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149401396u;
                AllocEntity_dai(c, m);
                c.S1 = (c.V0);
                if (c.S1 == 0u)
                {
                    c.A0 = ((0u + 2));
                }
                else
                {
                    c.A0 = ((0u + 2));
                    c.A1 = (c.S0);
                    c.A2 = (c.S1);
                    c.RA = 2149401420u;
                    CreateEntityFromEntity_dai(c, m);
                    mem.WriteU16(((c.S1 + 48u)), ((ushort)(0u)));
                }
                c.A0 = (c.S0);
                c.RA = 2149401432u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                goto L_80197198;
            }
            // Copies the 8-byte record selected by halfword 86 of the S0 entity, as in
            // EntityBlackCrow's tail.
            L_80197178:
            c.V0 = (uint)((short)mem.ReadU16(((c.S0 + 86u))));
            c.V1 = 2149056512u;
            c.V1 = ((c.V1 + 8104u));
            c.V0 = ((c.V0 << 3));
            c.V0 = ((c.V0 + c.V1));
            c.V1 = mem.ReadU16((c.V0));
            c.V0 = ((c.V0 + 2u));
            mem.WriteU16(((c.S0 + 16u)), ((ushort)(c.V1)));
            c.V1 = mem.ReadU16((c.V0));
            c.V0 = ((c.V0 + 2u));
            mem.WriteU16(((c.S0 + 18u)), ((ushort)(c.V1)));
            c.V1 = mem.ReadU8((c.V0));
            mem.WriteU8(((c.S0 + 70u)), ((byte)(c.V1)));
            c.V0 = mem.ReadU8(((c.V0 + 2u)));
            mem.WriteU8(((c.S0 + 71u)), ((byte)(c.V0)));
            // Reloads RA, S1 and S0 from offsets 32, 28 and 24 of the stack and adds 40 to SP.
            L_80197198:
            c.RA = mem.ReadU32(((c.SP + 32u)));
            c.S1 = mem.ReadU32(((c.SP + 28u)));
            c.S0 = mem.ReadU32(((c.SP + 24u)));
            c.SP = ((c.SP + 40u));
        }

        /// <summary>
        /// Runs one update of the entity whose address arrives in A0 and stays in S0, leaving S1
        /// free for an entity spawned in step 4. Uses a 40-byte frame with S0, S1 and RA at +24,
        /// +28 and +32.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBlackCrow(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = ((c.SP - 40u));
            mem.WriteU32(((c.SP + 24u)), c.S0);
            c.S0 = (c.A0);
            mem.WriteU32(((c.SP + 32u)), c.RA);
            mem.WriteU32(((c.SP + 28u)), c.S1);
            // When bit 0x100 of the word at offset 52 is set and the step is not already 4, the
            // entity is forced into step 4. The code sets bit 2 of byte 25, clears offset 12 and
            // halfword 60, plays sound 1750 and calls SetStep_dai(4).
            c.V0 = mem.ReadU32(((c.S0 + 52u)));
            c.V0 = ((c.V0 & 256u));
            if (c.V0 == 0u)
            {
                c.V0 = ((0u + 4));
            }
            else
            {
                c.V0 = ((0u + 4));
                c.V1 = mem.ReadU16(((c.S0 + 44u)));
                // If the step is already 4, the forcing block is skipped and dispatch continues
                // with V0 = 1 (4 < 5), so step 4 runs every frame.
                if (c.V1 == c.V0)
                {
                    c.V0 = ((c.V1 < 5u) ? 1u : 0u);
                    goto L_80196DEC;
                }
                c.V0 = ((c.V1 < 5u) ? 1u : 0u);
                c.V0 = mem.ReadU8(((c.S0 + 25u)));
                c.A0 = ((0u + 1750));
                mem.WriteU32(((c.S0 + 12u)), ((uint)(0u)));
                mem.WriteU16(((c.S0 + 60u)), ((ushort)(0u)));
                c.V0 = ((c.V0 | 4u));
                mem.WriteU8(((c.S0 + 25u)), ((byte)(c.V0)));
                c.RA = 2149400620u;
                PlaySfxPositional_dai(c, m);
                c.A0 = ((0u + 4));
                c.RA = 2149400628u;
                SetStep_dai(c, m);
            }
            // The step is read again after the forcing block, so any change made by SetStep_dai is
            // the value that gets dispatched.
            c.V1 = mem.ReadU16(((c.S0 + 44u)));
            c.V0 = ((c.V1 < 5u) ? 1u : 0u);
            L_80196DEC:
            if (c.V0 == 0u)
            {
                c.V0 = ((uint)((int)(c.V1)) << 2);
            }
            else
            {
                // The table at base + 416 holds 4-byte entries indexed by step, and five addresses
                // are matched against labels here.
                c.V0 = ((uint)((int)(c.V1)) << 2);
                c.At = 2149318656u;
                c.At = ((c.At + c.V0));
                c.V0 = mem.ReadU32(((c.At + 416u)));
                uint __target = (c.V0);
                if(__target <= 2149400728u)
                {
                    if(__target == 2149400672u) { goto L_80196EC8; };
                    if(__target == 2149400728u) { goto L_80196EF4; };
                }
                else
                {
                    if(__target == 2149400820u) { goto L_80196FB8; };
                    if(__target == 2149400908u) { goto L_80197018; };
                    if(__target == 2149401324u) { goto L_80197168; };
                }
                // Unlisted addresses go to Dispatcher.Call, and the method returns right
                // afterward.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Step 0 calls InitializeEntity_dai, then sets halfword 86 to 1 and halfword 36 to
                // 176. Offset 132 records a baseline: the global word at 2147942400 + 12432 plus
                // the entity's word at offset 4.
                L_80196EC8:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2672u;
                c.RA = 2149400688u;
                InitializeEntity_dai(c, m);
                c.V0 = ((0u + 1));
                mem.WriteU16(((c.S0 + 86u)), ((ushort)(c.V0)));
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(((c.V1 + 12432u)));
                c.A0 = mem.ReadU32(((c.S0 + 4u)));
                c.V0 = ((0u + 176));
                mem.WriteU16(((c.S0 + 36u)), ((ushort)(c.V0)));
                c.V1 = ((c.V1 + c.A0));
                mem.WriteU32(((c.S0 + 132u)), c.V1);
                goto L_80197178;
                // Step 1 plays the animation, and whenever AnimateEntity_dai returns 0 it
                // refreshes the facing flag at offset 20 from GetSideToPlayer_dai.
                L_80196EF4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8024u;
                c.A1 = (c.S0);
                c.RA = 2149400744u;
                AnimateEntity_dai(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 2149400760u;
                    GetSideToPlayer_dai(c, m);
                    c.V0 = ((c.V0 & 1u));
                    c.V0 = ((c.V0 ^ 1u));
                    mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
                }
                // SetStep_dai(3) is called only when the routine at the fixed address returns a
                // signed value below 80 and GetDistanceToPlayerY_dai returns one below 64.
                // Otherwise the step repeats next frame.
                c.RA = 2149400780u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                c.V0 = ((((int)(c.V0)) < 80) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    goto L_80197178;
                }
                c.RA = 2149400800u;
                GetDistanceToPlayerY_dai(c, m);
                c.V0 = ((((int)(c.V0)) < 64) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    goto L_80196F74;
                }
                goto L_80197178;
                // Step 2 repeats the animate-and-face update, then counts the signed halfword at
                // offset 128 down by one per frame. It falls into SetStep_dai(3) only on a frame
                // when that halfword reads 0.
                L_80196FB8:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8040u;
                c.A1 = (c.S0);
                c.RA = 2149400836u;
                AnimateEntity_dai(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 2149400852u;
                    GetSideToPlayer_dai(c, m);
                    c.V0 = ((c.V0 & 1u));
                    c.V0 = ((c.V0 ^ 1u));
                    mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
                }
                // For example, a value of 3 is decremented on three frames (3, 2, 1), and the
                // switch happens on the fourth.
                c.V0 = (uint)((short)mem.ReadU16(((c.S0 + 128u))));
                if (c.V0 == 0u)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = ((c.V1 - 1u));
                    mem.WriteU16(((c.S0 + 128u)), ((ushort)(c.V0)));
                    goto L_80197178;
                }
                // Shared by the range test of step 1 and the end of step 2's countdown.
                L_80196F74:
                c.A0 = ((0u + 3));
                c.RA = 2149400900u;
                SetStep_dai(c, m);
                goto L_80197178;
                // Step 3 runs substeps from halfword 46. Substep 0 sets velocities, 1 updates
                // until a threshold is passed, and 2 accumulates until the entity is back past the
                // baseline; any other value does nothing.
                L_80197018:
                c.V1 = mem.ReadU16(((c.S0 + 46u)));
                c.V0 = ((0u + 1));
                if (c.V1 == c.V0)
                {
                    c.V0 = ((((int)(c.V1)) < 2) ? 1u : 0u);
                }
                else
                {
                    c.V0 = ((((int)(c.V1)) < 2) ? 1u : 0u);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto L_80197178;
                        }
                    }
                    else
                    {
                        c.V0 = ((0u + 2));
                        if (c.V1 != c.V0)
                        {
                            goto L_80197178;
                        }
                        goto L_80197120;
                    }
                    // Substep 0 refreshes facing, then sets offset 8 to 0x18000 (98304) when
                    // facing is set and 0xFFFE8000 (-98304) otherwise. It sets offset 12 to
                    // 262144, plays sound 1751 and advances the substep to 1.
                    c.RA = 2149400976u;
                    GetSideToPlayer_dai(c, m);
                    c.V0 = ((c.V0 & 1u));
                    c.V0 = ((c.V0 ^ 1u));
                    mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
                    c.V0 = mem.ReadU16(((c.S0 + 20u)));
                    if (c.V0 != 0u)
                    {
                        c.V0 = 65536u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V0 = 4294836224u;
                    }
                    // OR-ing 0x8000 adds 32768 to both base values: 65536 becomes 98304 and
                    // -131072 becomes -98304.
                    c.V0 = ((c.V0 | 32768u));
                    mem.WriteU32(((c.S0 + 8u)), c.V0);
                    c.A0 = ((0u + 1751));
                    c.V0 = 262144u;
                    mem.WriteU32(((c.S0 + 12u)), c.V0);
                    c.RA = 2149401032u;
                    PlaySfxPositional_dai(c, m);
                    c.V0 = mem.ReadU16(((c.S0 + 46u)));
                    c.V0 = ((c.V0 + 1u));
                    goto L_80197100;
                }
                // Substep 1 moves the entity every frame. While offset 12 is at least -131072 it
                // uses the 8040 animation table and subtracts 8192; counting only this
                // subtraction, 262144 needs 49 frames to get below -131072.
                c.RA = 2149401052u;
                MoveEntity_dai(c, m);
                c.V0 = mem.ReadU32(((c.S0 + 12u)));
                c.V1 = 4294836224u;
                c.V0 = ((((int)(c.V0)) < ((int)(c.V1))) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 8052u;
                    c.A1 = (c.S0);
                    c.RA = 2149401088u;
                    AnimateEntity_dai(c, m);
                }
                else
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 8040u;
                    c.A1 = (c.S0);
                    c.RA = 2149401112u;
                    AnimateEntity_dai(c, m);
                    c.V0 = mem.ReadU32(((c.S0 + 12u)));
                    c.V0 = ((c.V0 - 8192u));
                    mem.WriteU32(((c.S0 + 12u)), c.V0);
                }
                // The substep ends only when offset 12 is negative and the word at offset 4 plus
                // the global word, minus the baseline at offset 132, is also negative. Then offset
                // 8 is zeroed and the substep becomes 2.
                c.V0 = mem.ReadU32(((c.S0 + 12u)));
                if (((int)(c.V0)) >= 0)
                {
                    goto L_80197178;
                }
                c.V0 = mem.ReadU32(((c.S0 + 4u)));
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(((c.V1 + 12432u)));
                c.A0 = mem.ReadU32(((c.S0 + 132u)));
                // For example, a baseline of 1000 and a current sum of 990 give -10, which ends
                // the substep; a sum of exactly 1000 gives 0 and keeps it running.
                c.V0 = ((c.V0 + c.V1));
                c.V0 = ((c.V0 - c.A0));
                if (((int)(c.V0)) >= 0)
                {
                    goto L_80197178;
                }
                c.V0 = mem.ReadU16(((c.S0 + 46u)));
                mem.WriteU32(((c.S0 + 8u)), ((uint)(0u)));
                c.V0 = ((c.V0 + 1u));
                // Shared store of the incremented substep, reached from substeps 0 and 1.
                L_80197100:
                mem.WriteU16(((c.S0 + 46u)), ((ushort)(c.V0)));
                goto L_80197178;
                // Substep 2 animates with the 8052 table, moves, and adds 16384 to offset 12 each
                // frame. A signed compare caps the result at 32768.
                L_80197120:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8052u;
                c.A1 = (c.S0);
                c.RA = 2149401212u;
                AnimateEntity_dai(c, m);
                c.RA = 2149401220u;
                MoveEntity_dai(c, m);
                c.V0 = mem.ReadU32(((c.S0 + 12u)));
                c.V1 = 32768u;
                c.V0 = ((c.V0 + 16384u));
                mem.WriteU32(((c.S0 + 12u)), c.V0);
                c.V0 = ((((int)(c.V1)) < ((int)(c.V0))) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    mem.WriteU32(((c.S0 + 12u)), c.V1);
                }
                // When the same sum minus baseline turns positive, halfword 128 is set to 128 for
                // step 2's countdown and halfword 86 to 1. Facing becomes bit 0 of
                // GetSideToPlayer_dai, without the inversion used elsewhere, and SetStep_dai(2) is
                // called.
                c.V0 = mem.ReadU32(((c.S0 + 4u)));
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(((c.V1 + 12432u)));
                c.A0 = mem.ReadU32(((c.S0 + 132u)));
                c.V0 = ((c.V0 + c.V1));
                c.V0 = ((c.V0 - c.A0));
                // A result of 0 or less keeps substep 2 running; V0 is set to 128 on that path but
                // is not stored.
                if (((int)(c.V0)) <= 0)
                {
                    c.V0 = ((0u + 128));
                    goto L_80197178;
                }
                c.V0 = ((0u + 128));
                mem.WriteU16(((c.S0 + 128u)), ((ushort)(c.V0)));
                c.V0 = ((0u + 1));
                mem.WriteU16(((c.S0 + 86u)), ((ushort)(c.V0)));
                c.RA = 2149401300u;
                GetSideToPlayer_dai(c, m);
                c.A0 = ((0u + 2));
                c.V0 = ((c.V0 & 1u));
                mem.WriteU16(((c.S0 + 20u)), ((ushort)(c.V0)));
                c.RA = 2149401316u;
                SetStep_dai(c, m);
                goto L_80197178;
                // Step 4 calls MoveEntity_dai first, then adds 64 to halfword 30 and 6144 to
                // offset 12 each frame while the 8064 animation plays.
                L_80197168:
                c.RA = 2149401332u;
                MoveEntity_dai(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8064u;
                c.A1 = (c.S0);
                c.V0 = mem.ReadU16(((c.S0 + 30u)));
                c.V1 = mem.ReadU32(((c.S0 + 12u)));
                c.V0 = ((c.V0 + 64u));
                c.V1 = ((c.V1 + 6144u));
                mem.WriteU16(((c.S0 + 30u)), ((ushort)(c.V0)));
                mem.WriteU32(((c.S0 + 12u)), c.V1);
                c.RA = 2149401372u;
                AnimateEntity_dai(c, m);
                // When AnimateEntity_dai returns 0, an entity is requested the same way as in
                // EntityBat_dai, initialised from this one with A0 = 2, and has its halfword 48
                // cleared. This entity is then passed to the routine at the fixed address, and the
                // record copy is skipped.
                if (c.V0 == 0u)
                {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149401396u;
                    AllocEntity_dai(c, m);
                    c.S1 = (c.V0);
                    if (c.S1 == 0u)
                    {
                        c.A0 = ((0u + 2));
                    }
                    else
                    {
                        c.A0 = ((0u + 2));
                        c.A1 = (c.S0);
                        c.A2 = (c.S1);
                        c.RA = 2149401420u;
                        CreateEntityFromEntity_dai(c, m);
                        mem.WriteU16(((c.S1 + 48u)), ((ushort)(0u)));
                    }
                    c.A0 = (c.S0);
                    c.RA = 2149401432u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                    goto L_80197198;
                }
            }
            // Tail for every other path: the signed halfword at offset 86 picks an 8-byte record
            // from the table at base + 8104, so index 1 starts 8 bytes in.
            L_80197178:
            c.V0 = (uint)((short)mem.ReadU16(((c.S0 + 86u))));
            c.V1 = 2149056512u;
            c.V1 = ((c.V1 + 8104u));
            c.V0 = ((c.V0 << 3));
            c.V0 = ((c.V0 + c.V1));
            // The record's halfwords at 0 and 2 go to offsets 16 and 18, and its bytes at 4 and 6
            // go to offsets 70 and 71; the bytes at 5 and 7 are not read.
            c.V1 = mem.ReadU16((c.V0));
            c.V0 = ((c.V0 + 2u));
            mem.WriteU16(((c.S0 + 16u)), ((ushort)(c.V1)));
            c.V1 = mem.ReadU16((c.V0));
            c.V0 = ((c.V0 + 2u));
            mem.WriteU16(((c.S0 + 18u)), ((ushort)(c.V1)));
            c.V1 = mem.ReadU8((c.V0));
            mem.WriteU8(((c.S0 + 70u)), ((byte)(c.V1)));
            c.V0 = mem.ReadU8(((c.V0 + 2u)));
            mem.WriteU8(((c.S0 + 71u)), ((byte)(c.V0)));
            // Restores RA, S1 and S0 from the 40-byte frame and releases it.
            L_80197198:
            c.RA = mem.ReadU32(((c.SP + 32u)));
            c.S1 = mem.ReadU32(((c.SP + 28u)));
            c.S0 = mem.ReadU32(((c.SP + 24u)));
            c.SP = ((c.SP + 40u));
        }
    }
}
