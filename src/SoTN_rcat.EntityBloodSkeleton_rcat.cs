/*
 * Runs one update of an enemy entity as a step-driven state machine. EntityBloodSkeleton_rcat
 * takes the entity address in A0 and reads the step halfword at offset 44. It uses that step to
 * pick a handler from a table in emulated memory. Each handler animates, moves, spawns or destroys
 * entities, then advances the step at 44 or the sub-step at 46. Both methods work only on emulated
 * registers in the context and on emulated memory, saving S0 and RA in a stack frame on entry.
 * SkeletonAttackCheck_rcat is reached from two movement handlers; it runs collision helpers and
 * may pick a new step through SetStep_rcat. Handlers share state only through entity offsets: 20
 * holds a 0/1 value that picks movement signs, 128 a timer or stored byte, 124 a byte countdown
 * and 52 a flag word.
 */
using System;

namespace Recompiled
{
    public static partial class SoTN_rcat
    {
        /// <summary>
        /// Updates the entity whose address arrives in A0 and keeps that address in S0. Results are
        /// written into the entity in memory rather than returned. Most paths leave through
        /// __return, which undoes the 24-byte frame built at entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBloodSkeleton_rcat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast throws InvalidCastException unless the caller passes a PSMemory.
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;

            // S0 is saved at SP+16 and RA at SP+20; __return reloads both from these same slots
            // and adds 24 back, so the layout must stay in step with it.
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, (uint)(c.S0));
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, (uint)(c.RA));
            // Bit 0x100 (256) of the flag word at offset 52 is tested before any handler runs;
            // SkeletonIdleAction clears the same bit with the mask 4294967039, which is ~0x100.
            c.V0 = ps.ReadU32((uint)(c.S0 + 52));
            c.V0 = (uint)((ulong)c.V0 & 256);
            if ((c.V0 != 0))
            {
                c.V0 = ps.ReadU16((uint)(c.S0 + 44));
                // Only steps 0, 1 and 2 react to the flag: PlaySfxPositional_rcat gets 1739, the
                // halfword at 60 is cleared and SetStep_rcat gets 3. The step is read again below,
                // so the handler chosen uses whatever SetStep_rcat left at offset 44.
                c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                if ((c.V0 != 0))
                {
                    c.A0 = 1739;
                    c.RA = 2149326256u;
                    PlaySfxPositional_rcat(c, m);
                    ps.WriteU16((uint)(c.S0 + 60), (ushort)((ulong)0));
                    c.A0 = 3;
                    c.RA = 2149326268u;
                    SetStep_rcat(c, m);
                }
            }

            // Steps of 5 or more have no table entry and go straight to __return.
            c.V1 = ps.ReadU16((uint)(c.S0 + 44));
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if ((c.V0 == 0))
            {
                c.V0 = (uint)((ulong)c.V1 << 2);

            }
            else
            {
                c.V0 = (uint)((ulong)c.V1 << 2);
                // The handler word is read from the fixed address 2149253120, minus 2000, plus
                // step*4; e.g. step 3 reads 12 bytes past that start.
                c.At = 2149253120u;
                c.At = (uint)(c.At + (uint)c.V0);
                c.V0 = ps.ReadU32((uint)(c.At - 2000));
                var tgt = c.V0;
                // The nested comparisons are a binary search over the known handler addresses; a
                // table word equal to one of them jumps to its label.
                if (tgt <= 2149327436u)
                {
                    if (tgt <= 2149326420u)
                    {
                        if (tgt == 2149326312u)
                        {
                            goto SelectPositionAndIdle;
                        }

                        if (tgt == 2149326372u)
                        {
                            goto SelectPositionAndCheckVitals;
                        }

                        if (tgt == 2149326420u)
                        {
                            goto SkeletonDropStep;
                        }
                    }
                    else
                    {
                        if (tgt == 2149326764u)
                        {
                            goto SkeletonIdleAction;
                        }

                        if (tgt == 2149326832u)
                        {
                            goto SkeletonAttackStep;
                        }

                        if (tgt == 2149327436u)
                        {
                            goto SkeletonDeathStep;
                        }
                    }
                }
                else if (tgt <= 2149327608u)
                {
                    if (tgt == 2149327472u)
                    {
                        goto CollapseLandStep;
                    }

                    if (tgt == 2149327516u)
                    {
                        goto ApproachStep;
                    }

                    if (tgt == 2149327608u)
                    {
                        goto RetreatStep;
                    }
                }
                else
                {
                    if (tgt == 2149327716u)
                    {
                        goto ShootStep;
                    }

                    if (tgt == 2149328004u)
                    {
                        goto HopStep;
                    }

                    if (tgt == 2149328284u)
                    {
                        goto ShatterStep;
                    }
                }

                // A table word matching no label is called through the dispatcher as a code
                // address instead, and the method returns right after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // Here and below, base is the fixed address 2149056512 that every data block and table
            // is offset from. This handler runs InitializeEntity_rcat with block base+4276 and
            // stores bit 0 of Random_rcat at offset 20. It then sets the halfword at 86 to 1 and
            // adds the halfword at 48 to the one at 22; e.g. 22=100 and 48=2 give 102.
            SelectPositionAndIdle:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 4276);
                c.RA = 2149326328u;
                InitializeEntity_rcat(c, m);
                c.RA = 2149326336u;
                Random_rcat(c, m);
                c.V1 = ps.ReadU16((uint)(c.S0 + 22));
                c.A0 = ps.ReadU16((uint)(c.S0 + 48));
                c.V0 = (uint)((ulong)c.V0 & 1);
                ps.WriteU16((uint)(c.S0 + 20), (ushort)((ulong)c.V0));
                c.V0 = 1;
                ps.WriteU16((uint)(c.S0 + 86), (ushort)((ulong)c.V0));
                c.V1 = (uint)(c.V1 + (uint)c.A0);
                ps.WriteU16((uint)(c.S0 + 22), (ushort)((ulong)c.V1));
                goto __return;
            // The step advances by one only when bit 0 of UnkCollisionFunc3_rcat (block base+9056)
            // is set. The sub-step at 46 is cleared so the next handler starts at 0; otherwise the
            // entity retries this step next update.
            SelectPositionAndCheckVitals:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 9056);
                c.RA = 2149326388u;
                UnkCollisionFunc3_rcat(c, m);
                c.V0 = (uint)((ulong)c.V0 & 1);
                if ((c.V0 == 0))
                {
                    goto __return;
                }

                c.V0 = ps.ReadU16((uint)(c.S0 + 44));
                ps.WriteU16((uint)(c.S0 + 46), (ushort)((ulong)0));
                c.V0 = (uint)(c.V0 + 1);
                ps.WriteU16((uint)(c.S0 + 44), (ushort)((ulong)c.V0));
                goto __return;
            // Sub-step 0 rolls a timer: Random_rcat & 3, doubled, picks one of four halfwords in
            // the table at base+9048. That halfword is stored at offset 128, and the sub-step
            // becomes 1.
            SkeletonDropStep:
                c.V0 = ps.ReadU16((uint)(c.S0 + 46));
                if ((c.V0 == 0))
                {
                    c.RA = 2149326444u;
                    Random_rcat(c, m);
                    c.V0 = (uint)((ulong)c.V0 & 3);
                    c.V0 = (uint)((ulong)c.V0 << 1);
                    c.V1 = ps.ReadU16((uint)(c.S0 + 46));
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + (uint)c.V0);
                    c.V0 = ps.ReadU16((uint)(c.At + 9048));
                    c.V1 = (uint)(c.V1 + 1);
                    ps.WriteU16((uint)(c.S0 + 128), (ushort)((ulong)c.V0));
                    ps.WriteU16((uint)(c.S0 + 46), (ushort)((ulong)c.V1));
                }

                // The timer counts down on every update, including the one that loaded it, so a
                // value of 3 hits zero on the third update. The shift by 16 tests only the stored
                // halfword. At zero, the sub-step returns to 0 to roll again and offset 20 gets a
                // new random bit.
                c.V0 = ps.ReadU16((uint)(c.S0 + 128));
                c.V0 = (uint)(c.V0 - 1);
                ps.WriteU16((uint)(c.S0 + 128), (ushort)((ulong)c.V0));
                c.V0 = (uint)((ulong)c.V0 << 16);
                if ((c.V0 == 0))
                {
                    ps.WriteU16((uint)(c.S0 + 46), (ushort)((ulong)0));
                    c.RA = 2149326516u;
                    Random_rcat(c, m);
                    c.V0 = (uint)((ulong)c.V0 & 1);
                    ps.WriteU16((uint)(c.S0 + 20), (ushort)((ulong)c.V0));
                }

                // Movement runs only while the signed halfword at 82 is 0. The halfword at 80
                // indexes the table at base+8944, and that entry is added to the halfword at
                // offset 2 when offset 20 is nonzero, or subtracted when it is 0. E.g. 80=1 with a
                // second entry of 2, offset 2=100 and 20=0 gives 98.
                c.V0 = (uint)(int)(short)ps.ReadU16((uint)(c.S0 + 82));
                if ((c.V0 == 0))
                {
                    c.V0 = ps.ReadU16((uint)(c.S0 + 20));
                    if ((c.V0 != 0))
                    {
                        c.V0 = ps.ReadU16((uint)(c.S0 + 80));
                        c.V1 = ps.ReadU16((uint)(c.S0 + 2));
                        c.V0 = (uint)((ulong)c.V0 << 1);
                        c.At = 2149056512u;
                        c.At = (uint)(c.At + (uint)c.V0);
                        c.V0 = ps.ReadU16((uint)(c.At + 8944));
                        c.V1 = (uint)(c.V1 + (uint)c.V0);
                    }
                    else
                    {
                        c.V0 = ps.ReadU16((uint)(c.S0 + 80));
                        c.V1 = ps.ReadU16((uint)(c.S0 + 2));
                        c.V0 = (uint)((ulong)c.V0 << 1);
                        c.At = 2149056512u;
                        c.At = (uint)(c.At + (uint)c.V0);
                        c.V0 = ps.ReadU16((uint)(c.At + 8944));
                        c.V1 = (uint)(c.V1 - (uint)c.V0);
                    }

                    ps.WriteU16((uint)(c.S0 + 2), (ushort)((ulong)c.V1));
                }

                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 8924);
                c.A1 = c.S0;
                c.RA = 2149326640u;
                AnimateEntity_rcat(c, m);
                // A 0 from AnimateEntity_rcat (block base+8924) enables a reaction check. When
                // GetDistanceToPlayerY_rcat returns a signed value below 48, a 1-in-4 roll
                // (Random_rcat & 3 == 0) sets offset 20. The new value is the inverted low bit of
                // the dispatched call at 2149283544.
                if ((c.V0 == 0))
                {
                    c.RA = 2149326656u;
                    GetDistanceToPlayerY_rcat(c, m);
                    c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                    if ((c.V0 != 0))
                    {
                        c.RA = 2149326676u;
                        Random_rcat(c, m);
                        c.V0 = (uint)((ulong)c.V0 & 3);
                        if ((c.V0 == 0))
                        {
                            c.RA = 2149326696u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149283544u);
                            c.V0 = (uint)((ulong)c.V0 & 1);
                            c.V0 = (uint)((ulong)c.V0 ^ 1);
                            ps.WriteU16((uint)(c.S0 + 20), (ushort)((ulong)c.V0));
                        }
                    }
                }

                // The dispatched call at 2149298568 gets block base+9080 in A0 and offset 20 in
                // A1. Unless the low byte of its result is 2, offset 20 is flipped between 0 and
                // 1.
                c.A1 = ps.ReadU16((uint)(c.S0 + 20));
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 9080);
                c.RA = 2149326728u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149298568u);
                c.V0 = (uint)((ulong)c.V0 & 255);
                c.V1 = 2;
                if ((c.V0 == c.V1))
                {
                    goto __return;
                }

                c.V0 = ps.ReadU16((uint)(c.S0 + 20));
                c.V0 = (uint)((ulong)c.V0 ^ 1);
                ps.WriteU16((uint)(c.S0 + 20), (ushort)((ulong)c.V0));
                goto __return;
            // Waits until AnimateEntity_rcat with block base+8964 returns 0, leaving the entity
            // untouched on any nonzero result. It then clears bit 0x100 of the flag word at 52.
            // The timer at 128 is loaded with 240 when the halfword at 48 is 0, or with 4
            // otherwise, and SetStep_rcat gets 4.
            SkeletonIdleAction:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 8964);
                c.A1 = c.S0;
                c.RA = 2149326780u;
                AnimateEntity_rcat(c, m);
                if ((c.V0 != 0))
                {
                    c.V0 = (uint)(240);
                    goto __return;
                }

                c.V0 = (uint)(240);
                c.V1 = 4294967039u;
                ps.WriteU16((uint)(c.S0 + 128), (ushort)((ulong)c.V0));
                c.V0 = ps.ReadU32((uint)(c.S0 + 52));
                c.A0 = ps.ReadU16((uint)(c.S0 + 48));
                c.V0 = (uint)((ulong)c.V0 & (uint)c.V1);
                if ((c.A0 == 0))
                {
                    ps.WriteU32((uint)(c.S0 + 52), (uint)((ulong)c.V0));
                    goto SkeletonAttackCheckBranch;
                }

                ps.WriteU32((uint)(c.S0 + 52), (uint)((ulong)c.V0));
                c.V0 = (uint)(4);
                ps.WriteU16((uint)(c.S0 + 128), (ushort)((ulong)c.V0));
            SkeletonAttackCheckBranch:
                c.A0 = (uint)(4);
                goto IdleStepCheck;
            // Sub-step 0 counts the timer at 128 down to zero. Sub-step 1 is the counter code
            // after this if, sub-step 2 jumps to AttackEndStep, and any larger value returns at
            // once. For a halfword sub-step, the signed < 2 test leaves only 0 in the inner
            // branch.
            SkeletonAttackStep:
                c.V1 = ps.ReadU16((uint)(c.S0 + 46));
                c.V0 = (uint)(1);
                if ((c.V1 == c.V0))
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if ((c.V0 != 0))
                    {
                        if ((c.V1 != 0))
                        {
                            goto __return;
                        }
                    }
                    else
                    {
                        c.V0 = (uint)(2);
                        if ((c.V1 != c.V0))
                        {
                            goto __return;
                        }

                        goto AttackEndStep;
                    }

                    c.V0 = ps.ReadU16((uint)(c.S0 + 128));
                    c.V0 = (uint)(c.V0 - 1);
                    ps.WriteU16((uint)(c.S0 + 128), (ushort)((ulong)c.V0));
                    c.V0 = (uint)((ulong)c.V0 << 16);
                    if ((c.V0 != 0))
                    {
                        c.A0 = (uint)(1740);
                        goto __return;
                    }

                    // At zero the halfword at 30 is cleared, bit 4 of the byte at 25 is set, and
                    // PlaySfxPositional_rcat gets 1740. The sub-step then moves to 1.
                    c.A0 = (uint)(1740);
                    c.V0 = ps.ReadU8((uint)(c.S0 + 25));
                    ps.WriteU16((uint)(c.S0 + 30), (ushort)((ulong)0));
                    c.V0 = (uint)((ulong)c.V0 | 4);
                    ps.WriteU8((uint)(c.S0 + 25), (byte)((ulong)c.V0));
                    c.RA = 2149326940u;
                    PlaySfxPositional_rcat(c, m);
                    c.V0 = ps.ReadU16((uint)(c.S0 + 46));
                    c.V0 = (uint)(c.V0 + 1);
                    goto SkeletonStepWrite;
                }

                // Multiplying by 0xAAAAAAAB (2863267840 | 43691) and shifting HI right by 1 gives
                // the word divided by 3 for any 32-bit value. Tripling that back and comparing
                // tests for a multiple of 3; e.g. 7 gives HI=4, then 2, then 6, which is not 7.
                c.V0 = (uint)(2863267840);
                c.A0 = 2147745792u;
                c.A0 = ps.ReadU32((uint)(c.A0 - 13928));
                c.V0 = (uint)((ulong)c.V0 | 43691);
                ulong tmp0 = (ulong)(uint)c.A0 * (ulong)(uint)c.V0; c.LO = (uint)tmp0; c.HI = (uint)(tmp0 >> 32);
                c.V1 = c.HI;
                c.V1 = (uint)(c.V1 >> 1);
                c.V0 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                // Only on those updates does the timer at 128 count up. The halfword at 30
                // alternates: 16 when the new count is odd, and -16 (4294967280, stored as 0xFFF0)
                // when it is even.
                if ((c.A0 == c.V0))
                {
                    c.V0 = ps.ReadU16((uint)(c.S0 + 128));
                    c.V0 = (uint)(c.V0 + 1);
                    ps.WriteU16((uint)(c.S0 + 128), (ushort)((ulong)c.V0));
                    c.V0 = ps.ReadU16((uint)(c.S0 + 128));
                    c.V0 = (uint)((ulong)c.V0 & 1);
                    if ((c.V0 != 0))
                    {
                        c.V0 = (uint)(16);
                    }
                    else
                    {
                        c.V0 = (uint)(16);
                        c.V0 = 4294967280u;
                    }

                    ps.WriteU16((uint)(c.S0 + 30), (ushort)((ulong)c.V0));
                }

                // Once the signed count reaches 9, the byte at 25 and the halfword at 30 are
                // cleared and the sub-step becomes 2. Counting starts from the 0 left by sub-step
                // 0, so this takes nine counted updates.
                c.V0 = (uint)(int)(short)ps.ReadU16((uint)(c.S0 + 128));
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if ((c.V0 != 0))
                {
                    goto __return;
                }

                c.V0 = ps.ReadU16((uint)(c.S0 + 46));
                ps.WriteU8((uint)(c.S0 + 25), (byte)((ulong)0));
                ps.WriteU16((uint)(c.S0 + 30), (ushort)((ulong)0));
                c.V0 = (uint)(c.V0 + 1);
            // Shared store of the incremented sub-step for the exits of both sub-step 0 and
            // sub-step 1.
            SkeletonStepWrite:
                ps.WriteU16((uint)(c.S0 + 46), (ushort)((ulong)c.V0));
                goto __return;
            // Animates with block base+9020 when offset 48 is nonzero, or base+8992 when it is 0.
            // Only after a 0 result does it clear 62 and set 60 to 3. It then replaces the whole
            // flag word at 52 with the word 2836 bytes past a pointer read from memory, and calls
            // SetStep_rcat with 2.
            AttackEndStep:
                c.V0 = ps.ReadU16((uint)(c.S0 + 48));
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 9020);
                if ((c.V0 == 0))
                {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 8992);
                }

                c.A1 = c.S0;
                c.RA = 2149327120u;
                AnimateEntity_rcat(c, m);
                if ((c.V0 != 0))
                {
                    c.V0 = (uint)(3);
                    goto __return;
                }

                c.V0 = (uint)(3);
                ps.WriteU16((uint)(c.S0 + 62), (ushort)((ulong)0));
                ps.WriteU16((uint)(c.S0 + 60), (ushort)((ulong)c.V0));
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32((uint)(c.V0 - 14328));
                c.V0 = ps.ReadU32((uint)(c.V0 + 2836));
                c.A0 = 2;
                ps.WriteU32((uint)(c.S0 + 52), (uint)((ulong)c.V0));
            // SkeletonIdleAction arrives with A0=4 and AttackEndStep with A0=2; execution then
            // falls into __return.
            IdleStepCheck:
                c.RA = 2149327168u;
                SetStep_rcat(c, m);
            }

        __return:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        // The blocks from here on address the entity through S1 rather than S0, and leave through
        // __returnLargeFrame. This one initializes from block base+4288 and clears bytes 128 and
        // 132. It sets the byte countdown at 124 to 80, so SkeletonAttackCheck_rcat needs 80 calls
        // to reach 0.
        SkeletonDeathStep:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 4288);
            c.RA = 2149327452u;
            InitializeEntity_rcat(c, m);
            c.V0 = (uint)(80);
            ps.WriteU8((uint)(c.S1 + 124), (byte)((ulong)c.V0));
            ps.WriteU8((uint)(c.S1 + 128), (byte)((ulong)0));
            ps.WriteU8((uint)(c.S1 + 132), (byte)((ulong)0));
            goto __returnLargeFrame;
        // Advances the step by one once UnkCollisionFunc3_rcat with block base+9312 returns any
        // nonzero value, not just one with bit 0 set. The sub-step is left as is.
        CollapseLandStep:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9312);
            c.RA = 2149327488u;
            UnkCollisionFunc3_rcat(c, m);
            if ((c.V0 == 0))
            {
                goto __returnLargeFrame;
            }

            c.V0 = ps.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU16((uint)(c.S1 + 44), (ushort)((ulong)c.V0));
            goto __returnLargeFrame;
        // Sets offset 20 from the inverted low bit of the dispatched call at 2149283544 and keeps
        // a byte copy at 128. That copy is what gets read back after AnimateEntity_rcat overwrites
        // V0. It picks +32768 or -32768 for the word at offset 8.
        ApproachStep:
            c.RA = 2149327524u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149283544u);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9108);
            c.V0 = (uint)((ulong)c.V0 & 1);
            c.V0 = (uint)((ulong)c.V0 ^ 1);
            ps.WriteU16((uint)(c.S1 + 20), (ushort)((ulong)c.V0));
            c.V0 = ps.ReadU8((uint)(c.S1 + 20));
            c.A1 = c.S1;
            ps.WriteU8((uint)(c.S1 + 128), (byte)((ulong)c.V0));
            c.RA = 2149327560u;
            AnimateEntity_rcat(c, m);
            c.V0 = ps.ReadU8((uint)(c.S1 + 128));
            if ((c.V0 != 0))
            {
                c.V0 = (uint)(32768);
            }
            else
            {
                c.V0 = (uint)(32768);
                c.V0 = 4294934528u;
            }

            ps.WriteU32((uint)(c.S1 + 8), (uint)((ulong)c.V0));
            c.RA = 2149327588u;
            GetDistanceToPlayerX_rcat(c, m);
            // A signed distance below 76 from GetDistanceToPlayerX_rcat writes step 3 directly at
            // offset 44; either way SkeletonAttackCheck_rcat runs next.
            c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
            if ((c.V0 == 0))
            {
                c.V0 = (uint)(3);
                goto SkeletonSetAttackStep;
            }

            c.V0 = (uint)(3);
            ps.WriteU16((uint)(c.S1 + 44), (ushort)((ulong)c.V0));
        SkeletonSetAttackStep:
            goto SkeletonStateLogic;
        // Works like ApproachStep, but the byte at 128 is offset 20 flipped, so the word at 8 gets
        // the opposite sign. The step becomes 2 when the distance is 93 or more. E.g. offset 20 =
        // 1 gives 128 = 0 and a word of -32768.
        RetreatStep:
            c.RA = 2149327616u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149283544u);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9124);
            c.V0 = (uint)((ulong)c.V0 & 1);
            c.V0 = (uint)((ulong)c.V0 ^ 1);
            ps.WriteU16((uint)(c.S1 + 20), (ushort)((ulong)c.V0));
            c.V0 = ps.ReadU8((uint)(c.S1 + 20));
            c.A1 = c.S1;
            c.V0 = (uint)((ulong)c.V0 ^ 1);
            ps.WriteU8((uint)(c.S1 + 128), (byte)((ulong)c.V0));
            c.RA = 2149327656u;
            AnimateEntity_rcat(c, m);
            c.V0 = ps.ReadU8((uint)(c.S1 + 128));
            if ((c.V0 != 0))
            {
                c.V0 = (uint)(32768);
            }
            else
            {
                c.V0 = (uint)(32768);
                c.V0 = 4294934528u;
            }

            ps.WriteU32((uint)(c.S1 + 8), (uint)((ulong)c.V0));
            c.RA = 2149327684u;
            GetDistanceToPlayerX_rcat(c, m);
            c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
            if ((c.V0 != 0))
            {
                c.V0 = (uint)(2);
                goto SkeletonStateLogic;
            }

            c.V0 = (uint)(2);
            ps.WriteU16((uint)(c.S1 + 44), (ushort)((ulong)c.V0));
        // SkeletonAttackCheck_rcat gets the entity in A0 and may set the step again through
        // SetStep_rcat after the direct write above.
        SkeletonStateLogic:
            c.A0 = (uint)(c.S1);
            c.RA = 2149327708u;
            SkeletonAttackCheck_rcat(c, m);
            goto __returnLargeFrame;
        // The AnimateEntity_rcat result (block base+9140) is split two ways. A low byte of 0 ends
        // the step. Otherwise, bit 0x80 together with the signed halfword at 86 equal to 10 can
        // spawn one entity.
        ShootStep:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9140);
            c.A1 = c.S1;
            c.RA = 2149327732u;
            AnimateEntity_rcat(c, m);
            c.V1 = c.V0;
            c.V0 = (uint)((ulong)c.V1 & 255);
            if ((c.V0 != 0))
            {
                c.V0 = (uint)((ulong)c.V1 & 128);
            }
            else
            {
                // The end path calls SetStep_rcat with 3 and bumps the byte at 132. It reloads the
                // countdown at 124 from the byte table at base+9272, at index (offset48 & 1)*4 +
                // (new 132 & 3). E.g. 48=1 with 132 going from 2 to 3 reads entry 7.
                c.V0 = (uint)((ulong)c.V1 & 128);
                c.A0 = (uint)(3);
                c.RA = 2149327756u;
                SetStep_rcat(c, m);
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 9272);
                c.V1 = ps.ReadU8((uint)(c.S1 + 132));
                c.V0 = ps.ReadU16((uint)(c.S1 + 48));
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)((ulong)c.V0 & 1);
                c.V0 = (uint)((ulong)c.V0 << 2);
                c.V0 = (uint)(c.V0 + (uint)c.A0);
                ps.WriteU8((uint)(c.S1 + 132), (byte)((ulong)c.V1));
                c.V1 = (uint)((ulong)c.V1 & 3);
                c.V0 = (uint)(c.V0 + (uint)c.V1);
                c.V0 = ps.ReadU8((uint)c.V0);
                ps.WriteU8((uint)(c.S1 + 124), (byte)((ulong)c.V0));
                goto __returnLargeFrame;
            }

            if ((c.V0 == 0))
            {
                c.V0 = (uint)(10);
                goto __returnLargeFrame;
            }

            c.V0 = (uint)(10);
            c.V1 = (uint)(int)(short)ps.ReadU16((uint)(c.S1 + 86));
            if ((c.V1 != c.V0))
            {
                goto __returnLargeFrame;
            }

            // Adding 16 and masking to 16 bits maps the signed range -16..272 of the halfword at 2
            // onto 0..288, so one unsigned compare checks it. E.g. 0xFFF5 (-11) becomes 5 and
            // passes, while 273 becomes 289 and fails. The halfword at 6 must also be below 241.
            c.V0 = ps.ReadU16((uint)(c.S1 + 2));
            c.V0 = (uint)(c.V0 + 16);
            c.V0 = (uint)((ulong)c.V0 & 65535);
            c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
            if ((c.V0 == 0))
            {
                goto __returnLargeFrame;
            }

            c.V0 = ps.ReadU16((uint)(c.S1 + 6));
            c.V0 = (uint)(c.V0 < 241u ? 1 : 0);
            if ((c.V0 == 0))
            {
                goto __returnLargeFrame;
            }

            // AllocEntity_rcat gets two addresses 6016 bytes apart. A zero result skips the spawn,
            // and no sound plays.
            c.A0 = 2148007936u;
            c.A0 = (uint)(c.A0 - 22184);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149327900u;
            AllocEntity_rcat(c, m);
            c.S0 = c.V0;
            if ((c.S0 == 0))
            {
                goto __returnLargeFrame;
            }

            c.A0 = (uint)(1736);
            c.RA = 2149327920u;
            PlaySfxPositional_rcat(c, m);
            c.A0 = (uint)(51);
            c.A1 = c.S0;
            c.RA = 2149327932u;
            // The new entity, in S0 from here, is built from the current one with 51. Its halfword
            // at 2 gets 8 subtracted when the parent's offset 20 is nonzero, or 8 added when it is
            // 0. Offset 6 loses 16, and offset 20 copies the parent's.
            CreateEntityFromCurrentEntity_rcat(c, m);
            c.V0 = ps.ReadU16((uint)(c.S1 + 20));
            if ((c.V0 != 0))
            {
                c.V0 = ps.ReadU16((uint)(c.S0 + 2));
                c.V0 = (uint)(c.V0 - 8);
            }
            else
            {
                c.V0 = ps.ReadU16((uint)(c.S0 + 2));
                c.V0 = (uint)(c.V0 + 8);
            }

            ps.WriteU16((uint)(c.S0 + 2), (ushort)((ulong)c.V0));
            c.V0 = ps.ReadU16((uint)(c.S0 + 6));
            c.V0 = (uint)(c.V0 - 16);
            ps.WriteU16((uint)(c.S0 + 6), (ushort)((ulong)c.V0));
            c.V0 = ps.ReadU16((uint)(c.S1 + 20));
            ps.WriteU16((uint)(c.S0 + 20), (ushort)((ulong)c.V0));
            goto __returnLargeFrame;
        // Sub-step 0 waits for an even AnimateEntity_rcat result (block base+9156), sets the words
        // at 8 and 12, and advances. Sub-step 1 runs collision until UnkCollisionFunc3_rcat is
        // nonzero. Sub-step 2 waits for an odd result with block base+9168. Larger values return
        // at once.
        HopStep:
            c.V1 = ps.ReadU16((uint)(c.S1 + 46));
            c.V0 = (uint)(1);
            if ((c.V1 == c.V0))
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if ((c.V0 != 0))
                {
                    if ((c.V1 != 0))
                    {
                        goto __returnLargeFrame;
                    }
                }
                else
                {
                    c.V0 = (uint)(2);
                    if ((c.V1 != c.V0))
                    {
                        goto __returnLargeFrame;
                    }

                    goto BoneStep_step2;
                }

                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 9156);
                c.A1 = c.S1;
                c.RA = 2149328080u;
                AnimateEntity_rcat(c, m);
                c.V0 = (uint)((ulong)c.V0 & 1);
                if ((c.V0 != 0))
                {
                    goto __returnLargeFrame;
                }

                // The byte at 128 picks the sign: nonzero gives +131072 at offset 8, and 0 gives
                // -131072. A 1-in-4 Random_rcat roll flips it first. The word at 12 always gets
                // 4294770688 (-196608), and the halfwords at 80 and 82 are zeroed.
                c.S0 = ps.ReadU8((uint)(c.S1 + 128));
                c.RA = 2149328104u;
                Random_rcat(c, m);
                c.V0 = (uint)((ulong)c.V0 & 3);
                if ((c.V0 != 0))
                {
                    c.V0 = (uint)((ulong)c.S0 & 255);
                }
                else
                {
                    c.V0 = (uint)((ulong)c.S0 & 255);
                    c.S0 = (uint)((ulong)c.S0 ^ 1);
                    c.V0 = (uint)((ulong)c.S0 & 255);
                }

                if ((c.V0 != 0))
                {
                    c.V0 = (uint)(131072);
                }
                else
                {
                    c.V0 = (uint)(131072);
                    c.V0 = 4294836224u;
                }

                ps.WriteU32((uint)(c.S1 + 8), (uint)((ulong)c.V0));
                c.V1 = ps.ReadU16((uint)(c.S1 + 46));
                c.V0 = 4294770688u;
                ps.WriteU32((uint)(c.S1 + 12), (uint)((ulong)c.V0));
                ps.WriteU16((uint)(c.S1 + 80), (ushort)((ulong)0));
                ps.WriteU16((uint)(c.S1 + 82), (ushort)((ulong)0));
                c.V1 = (uint)(c.V1 + 1);
                ps.WriteU16((uint)(c.S1 + 46), (ushort)((ulong)c.V1));
                goto __returnLargeFrame;
            }

            // Sub-step 1 moves to 2 on a nonzero UnkCollisionFunc3_rcat result.
            // CheckFieldCollision_rcat (block base+9336, 2) still runs on every update of this
            // sub-step, including the one that advances.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9312);
            c.RA = 2149328188u;
            UnkCollisionFunc3_rcat(c, m);
            if ((c.V0 != 0))
            {
                c.V0 = ps.ReadU16((uint)(c.S1 + 46));
                c.V0 = (uint)(c.V0 + 1);
                ps.WriteU16((uint)(c.S1 + 46), (ushort)((ulong)c.V0));
            }

            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9336);
            c.A1 = 2;
            c.RA = 2149328228u;
            CheckFieldCollision_rcat(c, m);
            goto __returnLargeFrame;
        BoneStep_step2:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9168);
            c.A1 = c.S1;
            c.RA = 2149328252u;
            AnimateEntity_rcat(c, m);
            c.V0 = (uint)((ulong)c.V0 & 1);
            if ((c.V0 == 0))
            {
                goto __returnLargeFrame;
            }

            // The sub-step is cleared before SetStep_rcat gets 3, so a later entry into this step
            // starts at sub-step 0.
            ps.WriteU16((uint)(c.S1 + 46), (ushort)((ulong)0));
            c.A0 = 3;
            c.RA = 2149328276u;
            SetStep_rcat(c, m);
            goto __returnLargeFrame;
        // PlaySfxPositional_rcat gets 1579, then the loop creates up to six entities from the
        // current one with 52, counting pieces in S2.
        ShatterStep:
            c.A0 = 1579;
            c.RA = 2149328292u;
            PlaySfxPositional_rcat(c, m);
            c.S2 = (uint)(0);
            // S3 holds the halfword table at base+9248, indexed by piece number * 2.
            c.S3 = 2149056512u;
            c.S3 = (uint)(c.S3 + 9248);
            do
            {
                // Interrupts are polled once per pass, before each allocation.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 2148007936u;
                c.A0 = (uint)(c.A0 - 10152);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = 2149328320u;
                AllocEntity_rcat(c, m);
                c.S0 = c.V0;
                if ((c.S0 == 0))
                {
                    c.A0 = 52;
                    break;
                }

                c.A0 = 52;
                c.A1 = c.S0;
                c.RA = 2149328340u;
                CreateEntityFromCurrentEntity_rcat(c, m);
                // Piece i gets i at 48, the parent's value at 20 and byte i of base+9192 at 136.
                // Halfword i of base+9248 is subtracted from offset 2 when the parent's 20 is
                // nonzero, or added when it is 0. Halfword i of base+9260 is added to offset 6,
                // and words i of base+9200 and base+9224 go to 8 and 12. E.g. piece 2 reads 9194,
                // 9252, 9264, 9208 and 9232.
                c.V1 = ps.ReadU16((uint)(c.S1 + 20));
                c.V0 = (uint)((ulong)c.S2 & 255);
                ps.WriteU16((uint)(c.S0 + 48), (ushort)((ulong)c.V0));
                ps.WriteU16((uint)(c.S0 + 20), (ushort)((ulong)c.V1));
                c.V1 = (uint)((ulong)c.S2 & 255);
                c.At = 2149056512u;
                c.At = (uint)(c.At + (uint)c.V1);
                c.V0 = ps.ReadU8((uint)(c.At + 9192));
                ps.WriteU8((uint)(c.S0 + 136), (byte)((ulong)c.V0));
                c.V0 = ps.ReadU16((uint)(c.S1 + 20));
                if ((c.V0 == 0))
                {
                    c.V0 = (uint)(c.V1 << 1);

                }
                else
                {
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + (uint)c.S3);
                    c.V1 = ps.ReadU16((uint)(c.S0 + 2));
                    c.V0 = ps.ReadU16((uint)c.V0);
                    c.V1 = (uint)(c.V1 - (uint)c.V0);
                    goto PickupPosWrite;
                }

                c.V0 = (uint)(c.V0 + (uint)c.S3);
                c.V1 = ps.ReadU16((uint)(c.S0 + 2));
                c.V0 = ps.ReadU16((uint)c.V0);
                c.V1 = (uint)(c.V1 + (uint)c.V0);
            PickupPosWrite:
                ps.WriteU16((uint)(c.S0 + 2), (ushort)((ulong)c.V1));
                c.A0 = (uint)(c.S2 & 255);
                c.V1 = (uint)(c.A0 << 1);
                c.V0 = ps.ReadU16((uint)(c.S0 + 6));
                c.At = 2149056512u;
                c.At = (uint)(c.At + (uint)c.V1);
                c.V1 = ps.ReadU16((uint)(c.At + 9260));
                c.A0 = (uint)(c.A0 << 2);
                c.V0 = (uint)(c.V0 + (uint)c.V1);
                ps.WriteU16((uint)(c.S0 + 6), (ushort)((ulong)c.V0));
                c.At = 2149056512u;
                c.At = (uint)(c.At + (uint)c.A0);
                c.V0 = ps.ReadU32((uint)(c.At + 9200));
                ps.WriteU32((uint)(c.S0 + 8), (uint)((ulong)c.V0));
                c.At = 2149056512u;
                c.At = (uint)(c.At + (uint)c.A0);
                c.V0 = ps.ReadU32((uint)(c.At + 9224));
                // The loop runs while the low byte of S2 is below 6, so pieces 0 to 5 are made.
                c.S2 = (uint)(c.S2 + 1);
                ps.WriteU32((uint)(c.S0 + 12), (uint)((ulong)c.V0));
                c.V0 = (uint)((ulong)c.S2 & 255);
                c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            }
            while ((c.V0 != 0));
            // DestroyEntity_rcat runs whether the loop ended by count or by a zero from
            // AllocEntity_rcat.
            c.A0 = (uint)(c.S1);
            c.RA = 2149328540u;
            DestroyEntity_rcat(c, m);

        // Exit for the S1-based blocks. It reloads RA and S3 down to S0 from SP+32 down to SP+16
        // and releases 40 bytes.
        __returnLargeFrame:
            c.RA = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
            return;
        }

        /// <summary>
        /// Checks the entity passed in A0, kept in S0 under the same 24-byte frame layout as above.
        /// It may call SetStep_rcat with 5 when bit 1 of UnkCollisionFunc_rcat is set, or with 4
        /// when the countdown at 124 reaches zero. Otherwise it returns with the step unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SkeletonAttackCheck_rcat(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var ps = (ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, (uint)(c.S0));
            c.S0 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9328);
            ps.WriteU32(c.SP + 20, (uint)(c.RA));
            c.RA = 2149327220u;
            UnkCollisionFunc2_rcat(c, m);
            // When UnkCollisionFunc2_rcat with block base+9328 reports both bits 0x20 and 0x40
            // (mask 96), the word at offset 8 is subtracted from the word at offset 0. E.g.
            // 0x00640000 minus 0x8000 gives 0x00638000.
            c.V0 = (uint)((ulong)c.V0 & 96);
            c.V1 = 96;
            if ((c.V0 == c.V1))
            {
                c.V0 = ps.ReadU32((uint)(c.S0));
                c.V1 = ps.ReadU32((uint)(c.S0 + 8));
                c.V0 = (uint)(c.V0 - c.V1);
                ps.WriteU32((uint)(c.S0), (uint)((ulong)c.V0));
            }

            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 9336);
            c.A1 = 3;
            c.RA = 2149327272u;
            UnkCollisionFunc_rcat(c, m);
            // UnkCollisionFunc_rcat gets block base+9336 and 3; bit 1 of its result skips the
            // countdown and selects step 5.
            c.V0 = (uint)((ulong)c.V0 & 2);
            if ((c.V0 != 0))
            {
                c.A0 = 5;
            }
            else
            {
                c.A0 = 5;
                // The byte countdown at 124 drops by one, and step 4 is set only when it reaches
                // 0. A byte already at 0 wraps to 255, so step 4 then comes 255 calls later.
                c.V0 = ps.ReadU8((uint)(c.S0 + 124));
                c.V0 = (uint)(c.V0 - 1);
                ps.WriteU8((uint)(c.S0 + 124), (byte)((ulong)c.V0));
                c.V0 = (uint)((ulong)c.V0 & 255);
                if ((c.V0 != 0))
                {
                    c.A0 = 4;
                    goto __return;
                }

                c.A0 = 4;
            }

            c.RA = 2149327320u;
            SetStep_rcat(c, m);
        // Reloads the saved RA and S0 and releases the 24-byte frame.
        __return:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
    }
}
