/*
 * Runs one update of a guest-memory entity whose base address arrives in A0 and stays in S1 for
 * the whole call. All state lives in the shared CpuContext registers and in fields at fixed
 * offsets from that base, read and written through PSMemory. The update runs in order: a hit
 * check, a flag check, then a jump-table dispatch on the halfword at +44 into one case body, then
 * a shared tail that sets the bytes at +70 and +71 and the halfwords at +16 and +18 from the
 * halfword at +86. func_801C76AC repeats the last part of the seventh case on its own. It pushes
 * no stack frame, so it relies on the frame that RNO2_EntityBloodyZombie builds.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Entity update. Several case bodies call func_801BAD48 with a small number in A0, and
        /// case bodies only count +44 up, so the order of the table entries decides the order of
        /// behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityBloodyZombie(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any IMemory other than PSMemory; every
            // read and write below goes through a.
            PSMemory a = (PSMemory)m;
            // Sets up a 32-byte frame, saving S1 at SP+20, RA at SP+24 and S0 at SP+16. The
            // epilogue restores them from these exact offsets, and so does func_801C76AC.
            c.SP = c.SP - 32u;
            a.WriteU32((c.SP + 20u), c.S1);
            c.S1 = c.A0;
            a.WriteU32((c.SP + 24u), c.RA);
            a.WriteU32((c.SP + 16u), c.S0);
            // The hit branch runs only when the halfword at +68 is nonzero and bit 0 of the +44
            // index is set, for example at indices 1, 3 or 5.
            c.V0 = a.ReadU16((c.S1 + 68u));
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16((c.S1 + 44u));
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    // Plays sounds 1862 and then 1864, then calls func_801BAD48 with 6 before the
                    // dispatch below reads +44 again.
                    c.A0 = 1862u;
                    c.RA = 0x801C7118;
                    RNO2_PlaySfxPositional(c, m);
                    c.A0 = 1864u;
                    c.RA = 0x801C7120;
                    RNO2_PlaySfxPositional(c, m);
                    c.A0 = 6u;
                    c.RA = 0x801C7128;
                    func_801BAD48(c, m);
                }
            }
            // Bit 8 (0x100) of the word at +52 is acted on only while the +44 index is below 8.
            c.V0 = a.ReadU32((c.S1 + 52u));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16((c.S1 + 44u));
                c.V0 = (c.V0 < 8u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 1863u;
                    c.RA = 0x801C7158;
                    RNO2_PlaySfxPositional(c, m);
                    // 0xDFFF0000 | 0xFFFF gives 0xDFFFFFFF, so the AND below clears only bit 29
                    // (0x20000000) of +52. The code also zeroes the halfword at +60 and calls
                    // func_801BAD48 with 8.
                    c.V1 = 3758030848u;
                    c.V1 = c.V1 | 65535u;
                    c.V0 = a.ReadU32((c.S1 + 52u));
                    c.A0 = 8u;
                    a.WriteU16((c.S1 + 60u), (ushort)0u);
                    c.V0 = c.V0 & c.V1;
                    a.WriteU32((c.S1 + 52u), c.V0);
                    c.RA = 0x801C7178;
                    func_801BAD48(c, m);
                }
            }
            // An index of 10 or more skips the table and goes straight to the shared tail. Only
            // indices 0 to 9 are looked up.
            c.V1 = a.ReadU16((c.S1 + 44u));
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry is the word at 2149253120 + 7940 + index*4; index 3, for
                // example, reads offset 7952. Each known value jumps to a case label, and several
                // indices may share one case.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32((c.At + 7940u));
                uint _switch_value_rno2 = c.V0;
                if (_switch_value_rno2 <= 2149348152u)
                {
                    if (_switch_value_rno2 <= 2149347796u)
                    {
                        if (_switch_value_rno2 == 2149347748u)
                        {
                            goto label_rno2_switchcase0;
                        }
                        else if (_switch_value_rno2 == 2149347796u)
                        {
                            goto label_rno2_regswitchjump1;
                        }
                    }
                    else
                    {
                        if (_switch_value_rno2 == 2149347832u)
                        {
                            goto label_rno2_regswitchjump2;
                        }
                        else if (_switch_value_rno2 == 2149348152u)
                        {
                            goto label_rno2_regswitchjump3;
                        }
                    }
                }
                else if (_switch_value_rno2 <= 2149348472u)
                {
                    if (_switch_value_rno2 == 2149348392u)
                    {
                        goto label_rno2_regswitchjump4;
                    }
                    else if (_switch_value_rno2 == 2149348472u)
                    {
                        goto label_rno2_regswitchjump6;
                    }
                }
                else
                {
                    if (_switch_value_rno2 == 2149348612u)
                    {
                        goto label_rno2_regswitchjump7;
                    }
                    else if (_switch_value_rno2 == 2149349300u)
                    {
                        goto label_rno2_regswitchjump8;
                    }
                    else if (_switch_value_rno2 == 2149349416u)
                    {
                        goto label_rno2_loc_801818B8;
                    }
                }
                // A table value that matches no label becomes the target of Dispatcher.Call, and
                // the method returns at once, without the shared tail or the register restore.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Case for table value 2149347748.
                label_rno2_switchcase0:;
                // Initialises from the data at 2149056512 + 2416, writes 1 to +16 and 4 to +18,
                // and calls func_801BAD48 with 2. The shared tail writes +16 and +18 again on this
                // same call.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2416u;
                c.RA = 0x801C71B4;
                RNO2_InitializeEntity(c, m);
                c.A0 = 2u;
                c.V0 = 1u;
                a.WriteU16((c.S1 + 16u), (ushort)c.V0);
                c.V0 = 4u;
                a.WriteU16((c.S1 + 18u), (ushort)c.V0);
                c.RA = 0x801C71CC;
                func_801BAD48(c, m);
                goto label_rno2_loc_801818B8;
                // A result with bit 0 set from RNO2_UnkCollisionFunc3 (data at base + 7728) goes
                // to the setStateOne path. Otherwise the method only runs the tail.
                label_rno2_regswitchjump1:;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7728u;
                c.RA = 0x801C71E4;
                RNO2_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    goto label_rno2_setStateOne;
                }
                else
                {
                    goto label_rno2_loc_801818B8;
                }
                label_rno2_regswitchjump2:;
                // The halfword at +46 acts as a one-shot flag. The first entry loads 128 into the
                // countdown at +128 and raises +46, so later entries skip this setup.
                c.V0 = a.ReadU16((c.S1 + 46u));
                if (c.V0 != 0u)
                {
                    c.V1 = 128u;
                }
                else
                {
                    c.V1 = 128u;
                    c.V0 = a.ReadU16((c.S1 + 46u));
                    a.WriteU16((c.S1 + 128u), (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16((c.S1 + 46u), (ushort)c.V0);
                }
                // The animation result is ignored in this case.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7752u;
                c.A1 = c.S1;
                c.RA = 0x801C7228;
                RNO2_AnimateEntity(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7744u;
                c.RA = 0x801C7238;
                // Calls the fixed routine 2149296016 through the dispatcher, with A0 pointing at
                // base + 7744. Case 3 makes the same call.
                Dispatcher.Call(c, m, 2149296016u);
                // The word at +8 becomes +24576 when the halfword at +20 is nonzero. Otherwise it
                // becomes -24576, stored as 4294942720.
                c.V0 = a.ReadU16((c.S1 + 20u));
                if (c.V0 != 0u)
                {
                    c.V0 = 24576u;
                }
                else
                {
                    c.V0 = 24576u;
                    c.V0 = 4294942720u;
                }
                a.WriteU32((c.S1 + 8u), c.V0);
                // The countdown at +128 is tested on its low 16 bits after the decrement. Starting
                // from 128, the 128th call reloads it to 128 and flips bit 0 of +20.
                c.V0 = a.ReadU16((c.S1 + 128u));
                c.V0 = c.V0 - 1u;
                a.WriteU16((c.S1 + 128u), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.V1 = 128u;
                }
                else
                {
                    c.V1 = 128u;
                    c.V0 = a.ReadU16((c.S1 + 20u));
                    a.WriteU16((c.S1 + 128u), (ushort)c.V1);
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16((c.S1 + 20u), (ushort)c.V0);
                }
                c.RA = 0x801C7284;
                // A spawn is tried only when the low six bits of Random_rno2's result are zero.
                // RNO2_AllocEntity gets A0 = 2148007936 - 10152 and A1 = A0 + 6016, and a zero
                // result skips the spawn.
                Random_rno2(c, m);
                c.V0 = c.V0 & 63u;
                if (c.V0 == 0u)
                {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801C72A0;
                    RNO2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 55u;
                    }
                    else
                    {
                        c.A0 = 55u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C72B8;
                        // The new entity in S0 is built as type 55 from the parent in S1. Its +2
                        // halfword moves 16 one way or the other depending on +20, and its +6
                        // halfword rises by 12. Both writes wrap at 16 bits.
                        RNO2_CreateEntityFromEntity(c, m);
                        c.V0 = a.ReadU16((c.S1 + 20u));
                        if (c.V0 != 0u)
                        {
                            c.V0 = a.ReadU16((c.S0 + 2u));
                            c.V0 = c.V0 + 16u;
                        }
                        else
                        {
                            c.V0 = a.ReadU16((c.S0 + 2u));
                            c.V0 = c.V0 - 16u;
                        }
                        a.WriteU16((c.S0 + 2u), (ushort)c.V0);
                        c.V0 = a.ReadU16((c.S0 + 6u));
                        c.V0 = c.V0 + 12u;
                        a.WriteU16((c.S0 + 6u), (ushort)c.V0);
                    }
                }
                c.RA = 0x801C72FC;
                // Bit 0 of RNO2_GetSideToPlayer is compared with the global halfword at 2147942400
                // + 13292. On a mismatch the method skips the distance test.
                RNO2_GetSideToPlayer(c, m);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16((c.V1 + 13292u));
                c.S0 = c.V0 & 1u;
                if (c.V1 != c.S0)
                {
                    goto label_rno2_loc_801818B8;
                }
                c.RA = 0x801C7318;
                RNO2_GetDistanceToPlayerX(c, m);
                // The comparison is signed, so a negative distance also passes. A distance of 127
                // passes and 128 does not. On a pass, +20 becomes the inverted side bit and
                // func_801BAD48 gets 3.
                c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 ^ 1u;
                    goto label_rno2_loc_801818B8;
                }
                else
                {
                    c.V0 = c.S0 ^ 1u;
                    a.WriteU16((c.S1 + 20u), (ushort)c.V0);
                    c.A0 = 3u;
                    c.RA = 0x801C7330;
                    func_801BAD48(c, m);
                    goto label_rno2_loc_801818B8;
                }
                // Case 3. The animation uses base + 7896. When it returns 0, +20 is refreshed to
                // the inverted side bit.
                label_rno2_regswitchjump3:;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7896u;
                c.A1 = c.S1;
                c.RA = 0x801C7348;
                RNO2_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 0x801C7358;
                    RNO2_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16((c.S1 + 20u), (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7744u;
                c.RA = 0x801C7374;
                Dispatcher.Call(c, m, 2149296016u);
                // The +8 speed doubles case 2's: 49152, or 0xFFFF0000 | 0x4000 = 0xFFFF4000, which
                // is -49152.
                c.V0 = a.ReadU16((c.S1 + 20u));
                if (c.V0 != 0u)
                {
                    c.V0 = 49152u;
                }
                else
                {
                    c.V0 = 49152u;
                    c.V0 = 4294901760u;
                    c.V0 = c.V0 | 16384u;
                }
                a.WriteU32((c.S1 + 8u), c.V0);
                // This is the same one-in-64-style spawn of type 55 as in case 2, but the +2
                // offset is 18 instead of 16.
                c.RA = 0x801C7394;
                Random_rno2(c, m);
                c.V0 = c.V0 & 63u;
                if (c.V0 == 0u)
                {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801C73B0;
                    RNO2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 55u;
                    }
                    else
                    {
                        c.A0 = 55u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C73C8;
                        RNO2_CreateEntityFromEntity(c, m);
                        c.V0 = a.ReadU16((c.S1 + 20u));
                        if (c.V0 != 0u)
                        {
                            c.V0 = a.ReadU16((c.S0 + 2u));
                            c.V0 = c.V0 + 18u;
                        }
                        else
                        {
                            c.V0 = a.ReadU16((c.S0 + 2u));
                            c.V0 = c.V0 - 18u;
                        }
                        a.WriteU16((c.S0 + 2u), (ushort)c.V0);
                        c.V0 = a.ReadU16((c.S0 + 6u));
                        c.V0 = c.V0 + 12u;
                        a.WriteU16((c.S0 + 6u), (ushort)c.V0);
                    }
                }
                c.RA = 0x801C740C;
                RNO2_GetDistanceToPlayerX(c, m);
                // A signed distance below 40 calls func_801BAD48 with 4. Otherwise the method goes
                // to the tail.
                c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    goto label_rno2_loc_801818B8;
                }
                else
                {
                    c.A0 = 4u;
                    c.RA = 0x801C7420;
                    func_801BAD48(c, m);
                    goto label_rno2_loc_801818B8;
                }
                // Case 4. The animation result is kept in S0. When bit 7 of it is set and the
                // halfword at +80 equals 10, sound 1547 plays.
                label_rno2_regswitchjump4:;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7768u;
                c.A1 = c.S1;
                c.RA = 0x801C7438;
                RNO2_AnimateEntity(c, m);
                c.S0 = c.V0;
                c.V0 = c.S0 & 128u;
                if (c.V0 == 0u)
                {
                    c.V0 = 10u;
                }
                else
                {
                    c.V0 = 10u;
                    c.V1 = a.ReadU16((c.S1 + 80u));
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1547u;
                        c.RA = 0x801C7460;
                        RNO2_PlaySfxPositional(c, m);
                    }
                }
                // A nonzero animation result leaves the entity in this case. Zero falls through
                // into setStateOne.
                if (c.S0 != 0u)
                {
                    goto label_rno2_loc_801818B8;
                }
                // Shared by case 1 (collision bit) and case 4 (animation finished). Both call
                // func_801BAD48 with 1.
                label_rno2_setStateOne:;
                c.A0 = 1u;
                c.RA = 0x801C7470;
                func_801BAD48(c, m);
                goto label_rno2_loc_801818B8;
                label_rno2_regswitchjump6:;
                // Case 6. While +46 is zero, it spawns a type-56 child whose +20 is the side bit.
                // +46 is raised even when allocation fails, so the spawn is tried only on the
                // first entry.
                c.V0 = a.ReadU16((c.S1 + 46u));
                if (c.V0 == 0u)
                {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801C7498;
                    RNO2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 56u;
                    }
                    else
                    {
                        c.A0 = 56u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C74B0;
                        RNO2_CreateEntityFromEntity(c, m);
                        c.RA = 0x801C74B8;
                        RNO2_GetSideToPlayer(c, m);
                        c.V0 = c.V0 & 1u;
                        a.WriteU16((c.S0 + 20u), (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16((c.S1 + 46u));
                    c.V0 = c.V0 + 1u;
                    a.WriteU16((c.S1 + 46u), (ushort)c.V0);
                }
                // When the animation at base + 7804 finishes, returning 0, the code calls
                // func_801BAD48 with 1 and raises +46 once more.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7804u;
                c.A1 = c.S1;
                c.RA = 0x801C74E0;
                RNO2_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto label_rno2_loc_801818B8;
                }
                else
                {
                    c.A0 = 1u;
                    c.RA = 0x801C74F0;
                    func_801BAD48(c, m);
                    c.V0 = a.ReadU16((c.S1 + 46u));
                    c.V0 = c.V0 + 1u;
                    a.WriteU16((c.S1 + 46u), (ushort)c.V0);
                    goto label_rno2_loc_801818B8;
                }
                // Case 7. The setup runs once, while +46 is zero.
                label_rno2_regswitchjump7:;
                c.V0 = a.ReadU16((c.S1 + 46u));
                if (c.V0 != 0u)
                {
                    c.A0 = 4u;
                }
                else
                {
                    c.A0 = 4u;
                    // Calls the function pointer stored at 2147745792 - 14408 with A0 = 4 and A1 =
                    // 20, then sign-extends the low 16 bits of its result. 0xFFFF gives -1, which
                    // destroys the entity and jumps past the tail to the epilogue.
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32((c.V0 - 14408u));
                    c.A1 = 20u;
                    c.RA = 0x801C7528;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295u;
                    if (c.A1 != c.V0)
                    {
                        c.V0 = c.A1 << 1;
                    }
                    else
                    {
                        c.V0 = c.A1 << 1;
                        c.A0 = c.S1;
                        c.RA = 0x801C7544;
                        DestroyEntity_rno2(c, m);
                        goto label_rno2_loc_80181C68;
                    }
                    // The adds and shifts form A1*52: 2A1 + A1 = 3A1, then 12A1, then 13A1, then
                    // 52A1. For A1 = 5, S0 = 2148007936 + 28652 + 260.
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    // Stores the index at +100 and the record pointer at +124. It sets bit 23
                    // (0x800000) of +52, which enables the list walks below, and raises +46.
                    c.A0 = a.ReadU16((c.S1 + 46u));
                    c.V0 = a.ReadU32((c.S1 + 52u));
                    c.V1 = 8388608u;
                    a.WriteU32((c.S1 + 100u), c.A1);
                    a.WriteU32((c.S1 + 124u), c.S0);
                    c.A0 = c.A0 + 1u;
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32((c.S1 + 52u), c.V0);
                    a.WriteU16((c.S1 + 46u), (ushort)c.A0);
                }
                // Below 13 on the halfword at +80, a spawn is tried whenever the low three bits of
                // the global word at 2147745792 - 13928 are zero. The countdown at +128 is then
                // cleared.
                c.V0 = a.ReadU16((c.S1 + 80u));
                c.V0 = (c.V0 < 13u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32((c.V0 - 13928u));
                    c.V0 = c.V0 & 7u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 1865u;
                        c.RA = 0x801C75C0;
                        RNO2_PlaySfxPositional(c, m);
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 0x801C75D0;
                        RNO2_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 56u;
                        }
                        else
                        {
                            c.A0 = 56u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801C75E8;
                            RNO2_CreateEntityFromEntity(c, m);
                            // The child's +20 copies the byte at +132. Its +2 moves by -4 when the
                            // parent's +20 is nonzero, the opposite sign to cases 2 and 3, and its
                            // +6 rises by 4.
                            c.V0 = a.ReadU8((c.S1 + 132u));
                            a.WriteU16((c.S0 + 20u), (ushort)c.V0);
                            c.V0 = a.ReadU16((c.S1 + 20u));
                            if (c.V0 != 0u)
                            {
                                c.V0 = a.ReadU16((c.S0 + 2u));
                                c.V0 = c.V0 - 4u;
                            }
                            else
                            {
                                c.V0 = a.ReadU16((c.S0 + 2u));
                                c.V0 = c.V0 + 4u;
                            }
                            a.WriteU16((c.S0 + 2u), (ushort)c.V0);
                            c.V0 = a.ReadU16((c.S0 + 6u));
                            c.V0 = c.V0 + 4u;
                            a.WriteU16((c.S0 + 6u), (ushort)c.V0);
                        }
                        // The byte at +132 flips whether or not the spawn succeeded, so the next
                        // spawn copies the other value.
                        c.V0 = a.ReadU8((c.S1 + 132u));
                        c.V0 = c.V0 ^ 1u;
                        a.WriteU8((c.S1 + 132u), (byte)c.V0);
                    }
                    a.WriteU16((c.S1 + 128u), (ushort)0u);
                }
                else
                {
                    // Sound 1865 plays only when +128 is zero as a signed halfword, such as on the
                    // first call after the branch above cleared it. +128 is then incremented on
                    // every path.
                    c.V0 = (uint)(short)a.ReadU16((c.S1 + 128u));
                    if (c.V0 == 0u)
                    {
                        c.A0 = 1865u;
                        c.RA = 0x801C7660;
                        RNO2_PlaySfxPositional(c, m);
                    }
                    c.V0 = a.ReadU16((c.S1 + 128u));
                    c.V1 = 2147745792u;
                    c.V1 = a.ReadU32((c.V1 - 13928u));
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 & 3u;
                    // Every time the low two bits of the same global word are zero, routine
                    // 2149366360 gets the record pointer from +124 and A1 = 2. A nonzero result is
                    // passed to RNO2_UnkPolyFunc2.
                    if (c.V1 != 0u)
                    {
                        a.WriteU16((c.S1 + 128u), (ushort)c.V0);
                    }
                    else
                    {
                        a.WriteU16((c.S1 + 128u), (ushort)c.V0);
                        c.A0 = a.ReadU32((c.S1 + 124u));
                        c.A1 = 2u;
                        c.RA = 0x801C7688;
                        Dispatcher.Call(c, m, 2149366360u);
                        c.S0 = c.V0;
                        if (c.S0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801C769C;
                            RNO2_UnkPolyFunc2(c, m);
                            // The word at the returned address is a pointer, and the current +132
                            // byte is stored 40 bytes past it. +132 flips afterwards on this path
                            // as well.
                            c.V1 = a.ReadU32(c.S0);
                            c.V0 = a.ReadU8((c.S1 + 132u));
                            a.WriteU8((c.V1 + 40u), (byte)c.V0);
                        }
                        c.V0 = a.ReadU8((c.S1 + 132u));
                        c.V0 = c.V0 ^ 1u;
                        a.WriteU8((c.S1 + 132u), (byte)c.V0);
                    }
                }
                // While bit 23 of +52 is set, this walks a chain that starts at the pointer in
                // +124 and is linked through each node's offset 0, stopping at a zero link. Each
                // node with bit 3 of byte +43 set goes to func_801C6F1C.
                c.V0 = a.ReadU32((c.S1 + 52u));
                c.V1 = 8388608u;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    c.S0 = a.ReadU32((c.S1 + 124u));
                    if (c.S0 != 0u)
                    {
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU8((c.S0 + 43u));
                            c.V0 = c.V0 & 8u;
                            if (c.V0 != 0u)
                            {
                                c.A0 = c.S0;
                                c.RA = 0x801C76FC;
                                func_801C6F1C(c, m);
                            }
                            c.S0 = a.ReadU32((c.S0 + 0u));
                        }
                        while (c.S0 != 0u);
                    }
                }
                // When the animation at base + 7824 finishes, the code spawns a type-2 child. The
                // child's +48 is set to 2, its +6 rises by 16, and its +2 moves 8 against the side
                // the parent's +20 selects.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7824u;
                c.A1 = c.S1;
                c.RA = 0x801C771C;
                RNO2_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto label_rno2_loc_801818B8;
                }
                else
                {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801C7734;
                    RNO2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 2u;
                    }
                    else
                    {
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C774C;
                        RNO2_CreateEntityFromEntity(c, m);
                        c.V0 = a.ReadU16((c.S0 + 6u));
                        c.V1 = 2u;
                        a.WriteU16((c.S0 + 48u), (ushort)c.V1);
                        c.V0 = c.V0 + 16u;
                        a.WriteU16((c.S0 + 6u), (ushort)c.V0);
                        c.V0 = a.ReadU16((c.S1 + 20u));
                        if (c.V0 != 0u)
                        {
                            c.V0 = a.ReadU16((c.S0 + 2u));
                            c.V0 = c.V0 - 8u;
                        }
                        else
                        {
                            c.V0 = a.ReadU16((c.S0 + 2u));
                            c.V0 = c.V0 + 8u;
                        }
                        a.WriteU16((c.S0 + 2u), (ushort)c.V0);
                    }
                    // Loads 64 into the countdown at +128, clears +86 and plays sound 1683.
                    // Raising +44 makes the next call read the following table entry.
                    c.A0 = 1683u;
                    c.V0 = 64u;
                    a.WriteU16((c.S1 + 128u), (ushort)c.V0);
                    a.WriteU16((c.S1 + 86u), (ushort)0u);
                    c.RA = 0x801C77A0;
                    RNO2_PlaySfxPositional(c, m);
                    c.V0 = a.ReadU16((c.S1 + 44u));
                    c.V0 = c.V0 + 1u;
                    a.WriteU16((c.S1 + 44u), (ushort)c.V0);
                    goto label_rno2_loc_801818B8;
                }
                // Case 8. It repeats the chain walk, then counts +128 down from the 64 set in case
                // 7. Unless something else changes +128, the 64th call destroys the entity, and
                // the tail still runs afterwards.
                label_rno2_regswitchjump8:;
                c.V0 = a.ReadU32((c.S1 + 52u));
                c.V1 = 8388608u;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    c.S0 = a.ReadU32((c.S1 + 124u));
                    if (c.S0 != 0u)
                    {
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU8((c.S0 + 43u));
                            c.V0 = c.V0 & 8u;
                            if (c.V0 != 0u)
                            {
                                c.A0 = c.S0;
                                c.RA = 0x801C77F4;
                                func_801C6F1C(c, m);
                            }
                            c.S0 = a.ReadU32((c.S0 + 0u));
                        }
                        while (c.S0 != 0u);
                    }
                }
                c.V0 = a.ReadU16((c.S1 + 128u));
                c.V0 = c.V0 - 1u;
                a.WriteU16((c.S1 + 128u), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801C7828;
                    DestroyEntity_rno2(c, m);
                }
            }
            // (+86 - 11) is compared unsigned, so only 11 and 12 pass, giving 0 or 1. A value of
            // 10 wraps to 0xFFFFFFFF and fails.
            label_rno2_loc_801818B8:;
            c.V0 = a.ReadU16((c.S1 + 86u));
            c.V0 = c.V0 - 11u;
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 18u;
            }
            else
            {
                // In range, +70 becomes 18 and +71 becomes 12. Because V0 still holds 4294967284
                // when label 714 writes it, +16 and +18 both become 0xFFF4, which is -12.
                c.V0 = 18u;
                a.WriteU8((c.S1 + 70u), (byte)c.V0);
                c.V0 = 12u;
                a.WriteU8((c.S1 + 71u), (byte)c.V0);
                c.V0 = 4294967284u;
                a.WriteU16((c.S1 + 16u), (ushort)c.V0);
                goto label_rno2_loc_8018208C;
            }
            // Out of range, the values are +70 = 4, +71 = 22, +16 = 1 and +18 = 4.
            c.V0 = 4u;
            a.WriteU8((c.S1 + 70u), (byte)c.V0);
            c.V0 = 22u;
            a.WriteU8((c.S1 + 71u), (byte)c.V0);
            c.V0 = 1u;
            a.WriteU16((c.S1 + 16u), (ushort)c.V0);
            c.V0 = 4u;
            label_rno2_loc_8018208C:;
            a.WriteU16((c.S1 + 18u), (ushort)c.V0);
            // Case 7's destroy path lands here, skipping all the tail writes.
            label_rno2_loc_80181C68:;
            // Restores the RA, S1 and S0 saved by the prologue and releases the 32-byte frame.
            c.RA = a.ReadU32((c.SP + 24u));
            c.S1 = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Performs, step for step, the part of RNO2_EntityBloodyZombie's seventh case that starts
        /// with the +132 flip, followed by the same shared tail. It never pushes a frame, yet it
        /// restores RA, S1 and S0 from SP+24/20/16 and adds 32 to SP. It must therefore be entered
        /// with S1 holding the entity and SP pointing at a frame laid out by that method's
        /// prologue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C76AC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Flips the byte at +132 first. This is the value the next type-56 child or polygon
            // byte will copy.
            c.V0 = a.ReadU8((c.S1 + 132u));
            c.V0 = c.V0 ^ 1u;
            a.WriteU8((c.S1 + 132u), (byte)c.V0);
            c.V0 = a.ReadU32((c.S1 + 52u));
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            // The same chain walk as in the main method, gated by bit 23 of +52 and starting at
            // the pointer in +124.
            if (c.V0 != 0u)
            {
                c.S0 = a.ReadU32((c.S1 + 124u));
                if (c.S0 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU8((c.S0 + 43u));
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801C76FC;
                            func_801C6F1C(c, m);
                        }
                        c.S0 = a.ReadU32((c.S0 + 0u));
                    }
                    while (c.S0 != 0u);
                }
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7824u;
            c.A1 = c.S1;
            c.RA = 0x801C771C;
            RNO2_AnimateEntity(c, m);
            // A zero result from the animation means it finished. The code then spawns the type-2
            // child, reloads +128 with 64, clears +86, plays 1683 and advances the +44 index.
            if (c.V0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801C7734;
                RNO2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C774C;
                    RNO2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16((c.S0 + 6u));
                    c.V1 = 2u;
                    a.WriteU16((c.S0 + 48u), (ushort)c.V1);
                    c.V0 = c.V0 + 16u;
                    a.WriteU16((c.S0 + 6u), (ushort)c.V0);
                    c.V0 = a.ReadU16((c.S1 + 20u));
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU16((c.S0 + 2u));
                        c.V0 = c.V0 - 8u;
                    }
                    else
                    {
                        c.V0 = a.ReadU16((c.S0 + 2u));
                        c.V0 = c.V0 + 8u;
                    }
                    a.WriteU16((c.S0 + 2u), (ushort)c.V0);
                }
                c.A0 = 1683u;
                c.V0 = 64u;
                a.WriteU16((c.S1 + 128u), (ushort)c.V0);
                a.WriteU16((c.S1 + 86u), (ushort)0u);
                c.RA = 0x801C77A0;
                RNO2_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16((c.S1 + 44u));
                c.V0 = c.V0 + 1u;
                a.WriteU16((c.S1 + 44u), (ushort)c.V0);
            }
            // The same tail as the main method: only +86 values of 11 or 12 select 18/12 and -12
            // for both +16 and +18.
            c.V0 = a.ReadU16((c.S1 + 86u));
            c.V0 = c.V0 - 11u;
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 18u;
            }
            else
            {
                c.V0 = 18u;
                a.WriteU8((c.S1 + 70u), (byte)c.V0);
                c.V0 = 12u;
                a.WriteU8((c.S1 + 71u), (byte)c.V0);
                c.V0 = 4294967284u;
                a.WriteU16((c.S1 + 16u), (ushort)c.V0);
                goto label_rno2_loc_80181F98;
            }
            c.V0 = 4u;
            a.WriteU8((c.S1 + 70u), (byte)c.V0);
            c.V0 = 22u;
            a.WriteU8((c.S1 + 71u), (byte)c.V0);
            c.V0 = 1u;
            a.WriteU16((c.S1 + 16u), (ushort)c.V0);
            c.V0 = 4u;
            label_rno2_loc_80181F98:;
            a.WriteU16((c.S1 + 18u), (ushort)c.V0);
            // These restores pop a frame this method never built. Entering it with any other stack
            // layout loads the wrong RA, S1 and S0.
            c.RA = a.ReadU32((c.SP + 24u));
            c.S1 = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
            return;
        }
    }
}
