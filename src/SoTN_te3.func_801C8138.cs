using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// How a handler ends the frame: run the update call, advance the substep, destroy the
        /// entity, publish only, or leave at once.
        /// </summary>
        private enum AzaghalExit
        {
            Return,
            AdvanceSubstep,
            Destroy,
            Update,
            Store
        }

#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8138(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            // A 40-byte frame saves S0, S1, S2 and RA. S1 holds the entity pointer throughout, and
            // every local function addresses the entity through it.
            c.SP = c.SP - 40;
            pm.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 36u, c.RA);
            pm.WriteU32(c.SP + 32u, c.S2);
            pm.WriteU32(c.SP + 24u, c.S0);
            // Prints the step and substep as they stand at the start of the frame, before any
            // changes below.
            c.A1 = pm.ReadU16(c.S1 + 44u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 28212u;
            c.RA = 2149351780u;
            Recompiled.SoTN_main.FntPrint(c, m);
            c.A1 = pm.ReadU16(c.S1 + 46u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 28200u;
            c.RA = 2149351800u;
            Recompiled.SoTN_main.FntPrint(c, m);
            // Any of the two low bits of byte +72 causes a call with 11 unless the step is already
            // 11.
            c.V0 = pm.ReadU8(c.S1 + 72u);
            c.V0 &= 3u;
            if (c.V0 == 0u)
            {
                c.V0 = 11u;
            }
            else
            {
                c.V0 = 11u;
                c.V1 = pm.ReadU16(c.S1 + 44u);
                if (c.V1 != c.V0)
                {
                    c.A0 = 11u;
                    c.RA = 2149351844u;
                    func_801BEB38(c, m);
                }
            }
            // Bit 256 of the flags at +52 causes a call with 15 for any step below 15. This check
            // runs after the one for 11.
            c.V0 = pm.ReadU32(c.S1 + 52u);
            c.V0 &= 256u;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 < 15u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 15u;
                    c.RA = 2149351892u;
                    func_801BEB38(c, m);
                }
            }
            // The step is read again after the calls above rather than reused from the earlier
            // read, so the dispatch sees any change those calls made.
            c.V1 = pm.ReadU16(c.S1 + 44u);
            c.V0 = 8u;
            // The dispatch below is a binary search on the step. Steps 0, 1, 3, 4, 5, 6, 8, 10,
            // 11, 12, 13, 15 and 255 have handlers, and any other value (2, 7, 9, 14, 16 and up)
            // gives Store. The V0 writes along the way are kept because the local functions run on
            // the same registers, and Step11 reads V0.
            AzaghalExit exit;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 9 ? 1u : 0u;
                exit = Step8();
            }
            else
            {
                c.V0 = (int)c.V1 < 9 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int)c.V1 < 4 ? 1u : 0u;
                        exit = Step3();
                    }
                    else
                    {
                        c.V0 = (int)c.V1 < 4 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            if (c.V1 == 0u)
                            {
                                c.V0 = 1u;
                                exit = Initialize();
                            }
                            else
                            {
                                c.V0 = 1u;
                                exit = c.V1 == c.V0 ? WaitForGround() : AzaghalExit.Store;
                            }
                        }
                        else
                        {
                            c.V0 = 5u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = (int)c.V1 < 5 ? 1u : 0u;
                                exit = Step5();
                            }
                            else
                            {
                                c.V0 = (int)c.V1 < 5 ? 1u : 0u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 6u;
                                    exit = Step4();
                                }
                                else
                                {
                                    c.V0 = 6u;
                                    exit = c.V1 == c.V0 ? Step6() : AzaghalExit.Store;
                                }
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 12u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int)c.V1 < 13 ? 1u : 0u;
                        exit = Step12();
                    }
                    else
                    {
                        c.V0 = (int)c.V1 < 13 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 10u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 11u;
                                exit = Step10();
                            }
                            else
                            {
                                c.V0 = 11u;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = 1u;
                                    exit = Step11();
                                }
                                else
                                {
                                    c.V0 = 1u;
                                    exit = AzaghalExit.Store;
                                }
                            }
                        }
                        else
                        {
                            c.V0 = 15u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = (int)c.V1 < 16 ? 1u : 0u;
                                exit = Step15();
                            }
                            else
                            {
                                c.V0 = (int)c.V1 < 16 ? 1u : 0u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 13u;
                                    exit = c.V1 == c.V0 ? Step13() : AzaghalExit.Store;
                                }
                                else
                                {
                                    c.V0 = 255u;
                                    exit = c.V1 == c.V0 ? DebugAdjust() : AzaghalExit.Store;
                                }
                            }
                        }
                    }
                }
            }

            // Return leaves without restoring RA, S0 to S2 or SP. Only the jump-table fallbacks
            // produce it, right after Dispatcher.Call has run an entry that has no local case.
            if (exit == AzaghalExit.Return)
            {
                return;
            }
            // Destroy skips the shared-memory publish below, but still restores the frame.
            if (exit == AzaghalExit.Destroy)
            {
                c.A0 = c.S1;
                c.RA = 2149356288u;
                TE3_DestroyEntity(c, m);
            }
            else
            {
                // AdvanceSubstep and Update continue into the same publish as Store. Update first
                // calls func_801C79F8; Store skips that call.
                if (exit == AzaghalExit.AdvanceSubstep)
                {
                    c.V0 = pm.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                else if (exit == AzaghalExit.Update)
                {
                    c.RA = 2149356620u;
                    func_801C79F8(c, m);
                }
                // The published values keep their widths: +152 as a full word, +80 zero-extended,
                // +82 sign-extended.
                c.V0 = pm.ReadU32(c.S1 + 152u);
                c.At = 2147942400u;
                pm.WriteU32(c.At - 15808u, c.V0);
                c.V0 = pm.ReadU16(c.S1 + 80u);
                c.At = 2147942400u;
                pm.WriteU32(c.At - 15804u, c.V0);
                c.V0 = (uint)(short)pm.ReadU16(c.S1 + 82u);
                c.At = 2147942400u;
                pm.WriteU32(c.At - 15800u, c.V0);
            }
            c.RA = pm.ReadU32(c.SP + 36u);
            c.S2 = pm.ReadU32(c.SP + 32u);
            c.S1 = pm.ReadU32(c.SP + 28u);
            c.S0 = pm.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;

            AzaghalExit Initialize()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2336u;
                c.RA = 2149352108u;
                TE3_InitializeEntity(c, m);
                c.A0 = 4u;
                c.V0 = 12u;
                pm.WriteU16(c.S1 + 60u, (ushort)0);
                pm.WriteU8(c.S1 + 71u, (byte)c.V0);
                pm.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14668u);
                c.A1 = 32u;
                c.RA = 2149352148u;
                Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the returned value are kept, sign-extended.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // A sign-extended result of -1 ends the entity before +100, +124 or the flags are
                // written.
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    return AzaghalExit.Destroy;
                }
                // Computes index * 52 as ((index * 3) * 4 + index) * 4. For index 3 that is 156
                // bytes past the table base, and the result is stored at +124.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 27292u;
                c.S0 = c.V0 + c.V1;
                c.V0 = pm.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                pm.WriteU32(c.S1 + 100u, c.A0);
                pm.WriteU32(c.S1 + 124u, c.S0);
                c.V0 |= c.V1;
                if (c.S0 != 0u)
                {
                    // The flags at +52 get bit 8388608 whether or not the list is empty.
                    pm.WriteU32(c.S1 + 52u, c.V0);
                    c.A1 = 20u;
                    c.A0 = 520u;
                    c.V1 = 8u;
                    // Visits every node linked from the table entry until a zero link, so each
                    // node gets the same +26, +14 and +50 values and a copy of the entity's +36.
                    do
                    {
                        Interrupts.Poll(c, m);
                        pm.WriteU16(c.S0 + 26u, (ushort)c.A1);
                        pm.WriteU16(c.S0 + 14u, (ushort)c.A0);
                        c.V0 = pm.ReadU16(c.S1 + 36u);
                        pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        c.S0 = pm.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                else
                {
                    pm.WriteU32(c.S1 + 52u, c.V0);
                }
                c.V0 = 40u;
                c.A0 = 16u;
                // From the node at +124, the next two nodes get matching byte patterns. The third
                // node is saved at +144 and the sixth at +148, so the list must hold at least six
                // nodes.
                c.S0 = pm.ReadU32(c.S1 + 124u);
                c.V1 = 112u;
                pm.WriteU8(c.S0 + 36u, (byte)0);
                pm.WriteU8(c.S0 + 12u, (byte)0);
                pm.WriteU8(c.S0 + 48u, (byte)c.V0);
                pm.WriteU8(c.S0 + 24u, (byte)c.V0);
                pm.WriteU8(c.S0 + 25u, (byte)c.A0);
                pm.WriteU8(c.S0 + 13u, (byte)c.A0);
                pm.WriteU8(c.S0 + 49u, (byte)c.V1);
                pm.WriteU8(c.S0 + 37u, (byte)c.V1);
                c.S0 = pm.ReadU32(c.S0);
                pm.WriteU8(c.S0 + 36u, (byte)c.V0);
                pm.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = 55u;
                pm.WriteU8(c.S0 + 48u, (byte)c.V0);
                pm.WriteU8(c.S0 + 24u, (byte)c.V0);
                pm.WriteU8(c.S0 + 25u, (byte)c.A0);
                pm.WriteU8(c.S0 + 13u, (byte)c.A0);
                pm.WriteU8(c.S0 + 49u, (byte)c.V1);
                pm.WriteU8(c.S0 + 37u, (byte)c.V1);
                c.S0 = pm.ReadU32(c.S0);
                c.V0 = 128u;
                pm.WriteU32(c.S1 + 144u, c.S0);
                pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                pm.WriteU8(c.S0 + 5u, (byte)c.V0);
                pm.WriteU8(c.S0 + 4u, (byte)c.V0);
                // The full 32-bit word at +4, including byte +7, is copied into +16, +28 and +40
                // after its three low bytes are set to 128.
                c.V0 = pm.ReadU32(c.S0 + 4u);
                c.V1 = pm.ReadU32(c.S0 + 4u);
                c.A0 = pm.ReadU32(c.S0 + 4u);
                pm.WriteU32(c.S0 + 16u, c.V0);
                pm.WriteU32(c.S0 + 28u, c.V1);
                pm.WriteU32(c.S0 + 40u, c.A0);
                c.S0 = pm.ReadU32(c.S0);
                c.S0 = pm.ReadU32(c.S0);
                c.S0 = pm.ReadU32(c.S0);
                pm.WriteU32(c.S1 + 148u, c.S0);
                // Initialization continues straight into the ground check in the same frame.
                return WaitForGround();
            }

            AzaghalExit WaitForGround()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6688u;
                c.RA = 2149352456u;
                // Bit 0 of the result leads to a call with 3; until then the entity waits in this
                // step.
                TE3_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.A0 = 3u;
                    c.RA = 2149352476u;
                    func_801BEB38(c, m);
                }
                return AzaghalExit.Store;
            }

            AzaghalExit Step3()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V1 < 6u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                    return AzaghalExit.Store;
                }
                c.V0 = c.V1 << 2;
                // Four-byte jump table indexed by the substep. A substep of 6 or more skips the
                // table and returns Store.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At - 28160u);
                uint target = c.V0;
                switch (target)
                {
                    case 2149352528u:
                        return Step3Begin();
                    case 2149352700u:
                        return Step3Rise();
                    case 2149352740u:
                        return Step3Wait();
                    case 2149352768u:
                        return Step3Lower();
                    case 2149352844u:
                        return Step3Reset();
                    case 2149352956u:
                        return Step3Follow();
                    case 2149353116u:
                        return TurnToPlayer();
                    case 2149353176u:
                        return TurnAndAdvance();
                    case 2149353240u:
                        return AttackStart();
                    case 2149353288u:
                        return AttackHold();
                    case 2149353348u:
                        return AttackEnd();
                }
                Dispatcher.Call(c, m, c.V0);
                return AzaghalExit.Return;
            }

            AzaghalExit Step3Begin()
            {
                c.S0 = pm.ReadU32(c.S1 + 124u);
                c.V0 = 4u;
                pm.WriteU8(c.S0 + 36u, (byte)c.V0);
                pm.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = 36u;
                pm.WriteU8(c.S0 + 48u, (byte)c.V0);
                pm.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 16u;
                pm.WriteU8(c.S0 + 25u, (byte)c.V0);
                pm.WriteU8(c.S0 + 13u, (byte)c.V0);
                c.V0 = 104u;
                pm.WriteU8(c.S0 + 49u, (byte)c.V0);
                pm.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = pm.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 - 16u;
                // Spreads the node around the entity: X -16 and +16, and Y -16 and +72. With X 100
                // the edges land at 84 and 116. The entity itself then moves 24 up at +6.
                pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + 16u;
                pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S1 + 6u);
                // A0 and A1 are set among the stores and reach the call below unchanged.
                c.A0 = 0u;
                c.V0 = c.V0 - 16u;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S1 + 6u);
                c.V1 = 2u;
                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 72u;
                pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S1 + 6u);
                c.A1 = 0u;
                c.V0 = c.V0 - 24u;
                pm.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.RA = 2149352684u;
                Dispatcher.Call(c, m, 2149349036u);
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                // Begin advances the substep and runs the first frame of the next substep at once.
                return Step3Rise();
            }

            AzaghalExit Step3Rise()
            {
                c.A0 = 0u;
                c.A1 = 1u;
                c.RA = 2149352712u;
                Dispatcher.Call(c, m, 2149349036u);
                c.RA = 2149352720u;
                TE3_GetDistanceToPlayerX(c, m);
                // The distance is compared signed, so a negative result also counts as closer than
                // 96.
                c.V0 = (int)c.V0 < 96 ? 1u : 0u;
                return c.V0 != 0u ? AzaghalExit.AdvanceSubstep : AzaghalExit.Store;
            }

            AzaghalExit Step3Wait()
            {
                c.A0 = 0u;
                c.A1 = 2u;
                c.RA = 2149352752u;
                Dispatcher.Call(c, m, 2149349036u);
                return c.V0 != 0u ? AzaghalExit.AdvanceSubstep : AzaghalExit.Store;
            }

            AzaghalExit Step3Lower()
            {
                // Each frame Y at +6 and +22/+10 drop by 1 while byte +49 rises. From the 104 set
                // by Step3Begin, the byte reaches 128 on the 24th frame. It is then clamped to 127
                // and the substep advances.
                c.V0 = pm.ReadU16(c.S1 + 6u);
                c.S0 = pm.ReadU32(c.S1 + 124u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.A0 = pm.ReadU8(c.S0 + 49u);
                c.V0 = pm.ReadU16(c.S0 + 22u);
                c.A0 = c.A0 + 1u;
                pm.WriteU8(c.S0 + 37u, (byte)c.A0);
                c.V1 = pm.ReadU8(c.S0 + 37u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                // The test reads back the stored byte, so a value of 255 at +49 wraps to 0 and
                // keeps the loop running.
                c.V1 = c.V1 < 128u ? 1u : 0u;
                if (c.V1 != 0u)
                {
                    pm.WriteU8(c.S0 + 49u, (byte)c.A0);
                    return AzaghalExit.Store;
                }
                pm.WriteU8(c.S0 + 49u, (byte)c.A0);
                c.V0 = 127u;
                pm.WriteU8(c.S0 + 49u, (byte)c.V0);
                pm.WriteU8(c.S0 + 37u, (byte)c.V0);
                return AzaghalExit.AdvanceSubstep;
            }

            AzaghalExit Step3Reset()
            {
                c.V0 = 4u;
                c.A0 = 16u;
                c.S0 = pm.ReadU32(c.S1 + 124u);
                c.V1 = 128u;
                pm.WriteU8(c.S0 + 36u, (byte)c.V0);
                pm.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = 36u;
                pm.WriteU8(c.S0 + 48u, (byte)c.V0);
                pm.WriteU8(c.S0 + 24u, (byte)c.V0);
                pm.WriteU8(c.S0 + 25u, (byte)c.A0);
                pm.WriteU8(c.S0 + 13u, (byte)c.A0);
                pm.WriteU8(c.S0 + 49u, (byte)c.V1);
                pm.WriteU8(c.S0 + 37u, (byte)c.V1);
                c.S0 = pm.ReadU32(c.S0);
                c.V0 = 40u;
                pm.WriteU8(c.S0 + 36u, (byte)c.V0);
                pm.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = 55u;
                pm.WriteU8(c.S0 + 48u, (byte)c.V0);
                pm.WriteU8(c.S0 + 24u, (byte)c.V0);
                pm.WriteU8(c.S0 + 25u, (byte)c.A0);
                pm.WriteU8(c.S0 + 13u, (byte)c.A0);
                pm.WriteU8(c.S0 + 49u, (byte)c.V1);
                pm.WriteU8(c.S0 + 37u, (byte)c.V1);
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return Step3Follow();
            }

            AzaghalExit Step3Follow()
            {
                // Skips the first two nodes. Every later node gets the entity's X and Y at +8/+10,
                // and that word is copied to +20, +32 and +44, so all four points meet at the
                // entity's position.
                c.S0 = pm.ReadU32(c.S1 + 124u);
                c.S0 = pm.ReadU32(c.S0);
                c.S0 = pm.ReadU32(c.S0);
                if (c.S0 != 0u)
                {
                    c.V0 = 2u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = pm.ReadU16(c.S1 + 2u);
                        pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = pm.ReadU16(c.S1 + 6u);
                        pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        c.V0 = pm.ReadU32(c.S0 + 8u);
                        c.V1 = pm.ReadU32(c.S0 + 8u);
                        c.A0 = pm.ReadU32(c.S0 + 8u);
                        pm.WriteU32(c.S0 + 20u, c.V0);
                        pm.WriteU32(c.S0 + 32u, c.V1);
                        pm.WriteU32(c.S0 + 44u, c.A0);
                        c.S0 = pm.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                }
                // V0 is overwritten inside the loop and set back to 2 afterwards, so +60 always
                // receives 2.
                pm.WriteU16(c.S1 + 60u, (ushort)c.V0);
                c.A0 = 10u;
                c.RA = 2149353064u;
                func_801BEB38(c, m);
                return AzaghalExit.Store;
            }

            AzaghalExit Step4()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V1 < 5u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                    return AzaghalExit.Update;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                // This table begins 24 bytes (six entries) after the one used by Step3. A substep
                // of 5 or more returns Update.
                c.V0 = pm.ReadU32(c.At - 28136u);
                uint target = c.V0;
                switch (target)
                {
                    case 2149353116u:
                        return TurnToPlayer();
                    case 2149353176u:
                        return TurnAndAdvance();
                    case 2149353240u:
                        return AttackStart();
                    case 2149353288u:
                        return AttackHold();
                    case 2149353348u:
                        return AttackEnd();
                }
                Dispatcher.Call(c, m, c.V0);
                return AzaghalExit.Return;
            }

            AzaghalExit TurnToPlayer()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7060u;
                c.RA = 2149353132u;
                TE3_AnimateAzaghal(c, m);
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                pm.WriteU16(c.S1 + 82u, (ushort)0);
                c.RA = 2149353152u;
                TE3_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                c.V0 ^= 1u;
                // The facing stored at +20 is the inverse of bit 0 of the side result.
                pm.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                // Sets the substep to 1 outright rather than incrementing it; TurnAndAdvance
                // increments.
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit TurnAndAdvance()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7068u;
                c.RA = 2149353192u;
                TE3_AnimateAzaghal(c, m);
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                pm.WriteU16(c.S1 + 82u, (ushort)0);
                c.RA = 2149353212u;
                TE3_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 ^= 1u;
                pm.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V1);
                return AzaghalExit.Update;
            }

            AzaghalExit AttackStart()
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7076u;
                c.RA = 2149353256u;
                TE3_AnimateAzaghal(c, m);
                // A0 is set to 3 on both paths; only the path that continues uses it as a call
                // argument.
                if (c.V0 != 0u)
                {
                    c.A0 = 3u;
                    return AzaghalExit.Update;
                }
                c.A0 = 3u;
                c.A1 = 0u;
                c.RA = 2149353272u;
                Dispatcher.Call(c, m, 2149349036u);
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V1 = 16u;
                // Sets a 16-frame hold for AttackHold.
                pm.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit AttackHold()
            {
                c.A0 = 3u;
                c.A1 = 1u;
                c.RA = 2149353300u;
                Dispatcher.Call(c, m, 2149349036u);
                c.V0 = pm.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // The timer is tested through its low 16 bits, so the store above and the test
                // agree on when it reaches zero.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit AttackEnd()
            {
                c.A0 = 3u;
                c.A1 = 2u;
                c.RA = 2149353360u;
                Dispatcher.Call(c, m, 2149349036u);
                if (c.V0 == 0u)
                {
                    return AzaghalExit.Update;
                }
                c.A0 = 1956u;
                c.RA = 2149353376u;
                Dispatcher.Call(c, m, 2149333508u);
                c.V0 = pm.ReadU8(c.S1 + 141u);
                c.V0 &= 1u;
                if (c.V0 != 0u)
                {
                    c.A0 = 12u;
                    c.A0 = 5u;
                }
                else
                {
                    c.A0 = 12u;
                }
                c.RA = 2149353408u;
                func_801BEB38(c, m);
                // +141 counts completed attacks. On the 4th it is reset to 0 and an extra call
                // with 13 follows the regular one.
                c.V0 = pm.ReadU8(c.S1 + 141u);
                c.V0 = c.V0 + 1u;
                pm.WriteU8(c.S1 + 141u, (byte)c.V0);
                c.V0 = pm.ReadU8(c.S1 + 141u);
                c.V0 = c.V0 < 4u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                pm.WriteU8(c.S1 + 141u, (byte)0);
                c.A0 = 13u;
                c.RA = 2149353456u;
                func_801BEB38(c, m);
                return AzaghalExit.Update;
            }

            AzaghalExit Step10()
            {
                c.V0 = pm.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u)
                {
                    c.V0 = 128u;
                }
                else
                {
                    // Substep 0 runs once: timer 128, both speeds 0, animation index 0, then falls
                    // into the per-frame part in the same frame.
                    c.V0 = 128u;
                    c.V1 = pm.ReadU16(c.S1 + 46u);
                    pm.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    pm.WriteU32(c.S1 + 8u, 0u);
                    pm.WriteU32(c.S1 + 12u, 0u);
                    pm.WriteU8(c.S1 + 142u, (byte)0);
                    c.V1 = c.V1 + 1u;
                    pm.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
                c.A0 = pm.ReadU8(c.S1 + 142u);
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 7020u;
                // The animation entry is 7020 + 8 * (+142). +142 flips between 0 and 1 each time
                // an animation finishes, so the two 8-byte entries at 7020 and 7028 alternate.
                c.A0 = c.A0 << 3;
                c.A0 = c.A0 + c.V0;
                c.RA = 2149353532u;
                TE3_AnimateAzaghal(c, m);
                if (c.V0 == 0u)
                {
                    c.V0 = pm.ReadU8(c.S1 + 142u);
                    pm.WriteU16(c.S1 + 80u, (ushort)0);
                    pm.WriteU16(c.S1 + 82u, (ushort)0);
                    c.V0 ^= 1u;
                    pm.WriteU8(c.S1 + 142u, (byte)c.V0);
                }
                c.RA = 2149353568u;
                func_801BE058(c, m);
                c.V0 = pm.ReadU16(c.S1 + 30u);
                // The angle at +30 advances by 64 each frame, and the sign-extended 16-bit value
                // is what goes to rsin.
                c.V0 = c.V0 + 64u;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                pm.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.RA = 2149353596u;
                Recompiled.SoTN_main.rsin(c, m);
                c.A0 = 8388608u;
                c.A0 = c.A0 | 32767u;
                // The Y speed is rsin(angle) * 14, built as (s * 8 - s) * 2. A result of 1000
                // gives 14000. The entity's 32-bit value at +4 is then compared with 8421375:
                // above it, 16384 is subtracted; otherwise 16384 is added.
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.V0 = pm.ReadU32(c.S1 + 4u);
                c.V1 = c.V1 << 1;
                c.A0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
                if (c.A0 != 0u)
                {
                    pm.WriteU32(c.S1 + 12u, c.V1);
                    c.V0 = c.V1 - 16384u;
                }
                else
                {
                    pm.WriteU32(c.S1 + 12u, c.V1);
                    c.V0 = c.V1 + 16384u;
                }
                pm.WriteU32(c.S1 + 12u, c.V0);
                c.RA = 2149353652u;
                TE3_GetDistanceToPlayerX(c, m);
                // Distance under 48 sets the X speed to 32768 and distance 57 or more sets it to
                // -32768. Between 48 and 56 the previous speed is kept. The result is negated when
                // +20 is nonzero.
                c.V0 = (int)c.V0 < 48 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 32768u;
                }
                else
                {
                    c.V0 = 32768u;
                    pm.WriteU32(c.S1 + 8u, c.V0);
                }
                c.RA = 2149353676u;
                TE3_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 57 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 4294934528u;
                }
                else
                {
                    c.V0 = 4294934528u;
                    pm.WriteU32(c.S1 + 8u, c.V0);
                }
                c.V0 = pm.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU32(c.S1 + 8u);
                    c.V0 = (uint)(0 - c.V0);
                    pm.WriteU32(c.S1 + 8u, c.V0);
                }
                c.S0 = pm.ReadU16(c.S1 + 20u);
                c.RA = 2149353736u;
                TE3_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                c.V0 ^= 1u;
                // Calls with 4 as soon as the facing stored in +20 no longer matches the side the
                // player is on.
                if (c.S0 != c.V0)
                {
                    c.A0 = 4u;
                    c.RA = 2149353760u;
                    func_801BEB38(c, m);
                }
                // The 16-bit timer set to 128 in substep 0 ends this step with the same call with
                // 4 when it reaches zero.
                c.V0 = pm.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.A0 = 4u;
                c.RA = 2149353796u;
                func_801BEB38(c, m);
                return AzaghalExit.Update;
            }

            AzaghalExit Step5()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7108u;
                    c.RA = 2149353900u;
                    TE3_AnimateAzaghal(c, m);
                    if (c.V0 != 0u)
                    {
                        return AzaghalExit.Update;
                    }
                    c.A0 = 6u;
                    c.RA = 2149353916u;
                    func_801BEB38(c, m);
                    return AzaghalExit.Update;
                }
                if (c.V1 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7100u;
                c.RA = 2149353852u;
                TE3_AnimateAzaghal(c, m);
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                // Substep 0 plays the animation at 7100 and then clears +80/+82; substep 1 plays
                // 7108 and then calls with 6. Higher substeps only update.
                c.V0 = pm.ReadU16(c.S1 + 46u);
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                pm.WriteU16(c.S1 + 82u, (ushort)0);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step6()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.RA = 2149354036u;
                    func_801BE058(c, m);
                    c.V1 = pm.ReadU32(c.S1 + 8u);
                    c.V0 = c.V1;
                    // Friction: x -= x / 16 with the division rounded toward zero. 262144 becomes
                    // 245760; -20 becomes -19, because (-20 + 15) >> 4 is -1.
                    if ((int)c.V1 < 0)
                    {
                        c.V0 = c.V1 + 15u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - c.V0;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7132u;
                    pm.WriteU32(c.S1 + 8u, c.V0);
                    c.RA = 2149354080u;
                    TE3_AnimateAzaghal(c, m);
                    if (c.V0 != 0u)
                    {
                        return AzaghalExit.Update;
                    }
                    c.A0 = 10u;
                    c.RA = 2149354096u;
                    func_801BEB38(c, m);
                    return AzaghalExit.Update;
                }
                if (c.V1 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7140u;
                c.RA = 2149353972u;
                TE3_AnimateAzaghal(c, m);
                c.V0 = c.V0 != 0u ? SetLunge() : SetLungeAndAdvance();
                return AzaghalExit.Update;
            }

            uint SetLunge()
            {
                return 4294705152u;
            }

            // Only this branch writes memory. SetLunge just returns the same value, and the caller
            // discards it into V0, so a running animation leaves speed and substep as they are.
            uint SetLungeAndAdvance()
            {
                c.V0 = 4294705152u;
                c.V1 = pm.ReadU16(c.S1 + 20u);
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                pm.WriteU16(c.S1 + 82u, (ushort)0);
                // -262144 by default, changed to 262144 when +20 is nonzero. The Y speed is
                // cleared.
                pm.WriteU32(c.S1 + 8u, c.V0);
                if (c.V1 != 0u)
                {
                    c.V0 = 262144u;
                    pm.WriteU32(c.S1 + 8u, c.V0);
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                pm.WriteU32(c.S1 + 12u, 0u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return c.V0;
            }

            AzaghalExit Step12()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.RA = 2149354216u;
                    func_801BE058(c, m);
                    c.V1 = pm.ReadU32(c.S1 + 8u);
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0)
                    {
                        c.V0 = c.V1 + 15u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - c.V0;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7156u;
                    pm.WriteU32(c.S1 + 8u, c.V0);
                    c.RA = 2149354260u;
                    TE3_AnimateAzaghal(c, m);
                    if (c.V0 != 0u)
                    {
                        return AzaghalExit.Update;
                    }
                    c.A0 = 8u;
                    c.RA = 2149354276u;
                    func_801BEB38(c, m);
                    return AzaghalExit.Update;
                }
                if (c.V1 != 0u)
                {
                    return AzaghalExit.Update;
                }
                // Same lunge setup as Step6, from the animation at 7148; the slide in substep 1
                // ends in a call with 8.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7148u;
                c.RA = 2149354152u;
                TE3_AnimateAzaghal(c, m);
                c.V0 = c.V0 != 0u ? SetLunge() : SetLungeAndAdvance();
                return AzaghalExit.Update;
            }

            AzaghalExit Step8()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7188u;
                    c.RA = 2149354380u;
                    TE3_AnimateAzaghal(c, m);
                    if (c.V0 != 0u)
                    {
                        return AzaghalExit.Update;
                    }
                    c.A0 = 10u;
                    c.RA = 2149354396u;
                    func_801BEB38(c, m);
                    return AzaghalExit.Update;
                }
                if (c.V1 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7180u;
                c.RA = 2149354332u;
                TE3_AnimateAzaghal(c, m);
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                // Same pattern with animations 7180 and 7188, ending in a call with 10.
                c.V0 = pm.ReadU16(c.S1 + 46u);
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                pm.WriteU16(c.S1 + 82u, (ushort)0);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step13()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V1 < 7u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    // A substep of 7 or more returns Update and runs no handler.
                    c.V0 = c.V1 << 2;
                    return AzaghalExit.Update;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                // Seven entries, starting 24 bytes after the Step4 table.
                c.V0 = pm.ReadU32(c.At - 28112u);
                uint target = c.V0;
                switch (target)
                {
                    case 2149354448u:
                        return Step13Begin();
                    case 2149354476u:
                        return Step13Animate();
                    case 2149354532u:
                        return Step13CopyPrims();
                    case 2149354812u:
                        return Step13Flash();
                    case 2149355172u:
                        return Step13Wait();
                    case 2149355204u:
                        return Step13Sequence();
                    case 2149355316u:
                        return Step13Slide();
                }
                Dispatcher.Call(c, m, c.V0);
                return AzaghalExit.Return;
            }

            AzaghalExit Step13Begin()
            {
                c.A0 = 1u;
                c.A1 = 0u;
                c.RA = 2149354460u;
                Dispatcher.Call(c, m, 2149349036u);
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return Step13Animate();
            }

            AzaghalExit Step13Animate()
            {
                c.A0 = 1u;
                c.A1 = 1u;
                c.RA = 2149354488u;
                Dispatcher.Call(c, m, 2149349036u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7260u;
                c.RA = 2149354504u;
                TE3_AnimateAzaghal(c, m);
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                pm.WriteU16(c.S1 + 82u, (ushort)0);
                // Zeroes the counter that Step13Slide counts up.
                pm.WriteU16(c.S1 + 128u, (ushort)0);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step13CopyPrims()
            {
                c.S0 = pm.ReadU32(c.S1 + 144u);
                c.T0 = c.S0;
                // The source is the node at +144, and the first copy goes into the node it links
                // to. Each copy is 52 bytes: three 16-byte blocks, then one more word.
                c.A2 = pm.ReadU32(c.S0);
                c.T2 = c.S0 + 48u;
                c.A3 = c.A2;
                c.T1 = pm.ReadU32(c.A2);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU32(c.T0);
                    c.V1 = pm.ReadU32(c.T0 + 4u);
                    c.A0 = pm.ReadU32(c.T0 + 8u);
                    c.A1 = pm.ReadU32(c.T0 + 12u);
                    pm.WriteU32(c.A3, c.V0);
                    pm.WriteU32(c.A3 + 4u, c.V1);
                    pm.WriteU32(c.A3 + 8u, c.A0);
                    pm.WriteU32(c.A3 + 12u, c.A1);
                    c.T0 = c.T0 + 16u;
                    c.A3 = c.A3 + 16u;
                } while (c.T0 != c.T2);
                c.V0 = pm.ReadU32(c.T0);
                pm.WriteU32(c.A3, c.V0);
                c.T0 = c.S0;
                c.V0 = 128u;
                pm.WriteU8(c.A2 + 6u, (byte)c.V0);
                pm.WriteU8(c.A2 + 5u, (byte)c.V0);
                pm.WriteU8(c.A2 + 4u, (byte)c.V0);
                c.V1 = pm.ReadU32(c.A2 + 4u);
                c.A0 = pm.ReadU32(c.A2 + 4u);
                c.A1 = pm.ReadU32(c.A2 + 4u);
                c.V0 = 55u;
                // Writes back the link word that was saved in T1 before the copy. The copy wrote
                // the source node's link into this node, and the source links to this very node,
                // so without this write the node would point to itself and the list walks below
                // would never end.
                pm.WriteU32(c.A2, c.T1);
                pm.WriteU16(c.A2 + 50u, (ushort)c.V0);
                pm.WriteU32(c.A2 + 16u, c.V1);
                pm.WriteU32(c.A2 + 28u, c.A0);
                pm.WriteU32(c.A2 + 40u, c.A1);
                // The second copy goes into the node after the first copy target. That node's link
                // is again saved in T1 first and written back after the copy.
                c.A2 = pm.ReadU32(c.A2);
                c.T2 = c.T0 + 48u;
                c.A3 = c.A2;
                c.T1 = pm.ReadU32(c.A2);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU32(c.T0);
                    c.V1 = pm.ReadU32(c.T0 + 4u);
                    c.A0 = pm.ReadU32(c.T0 + 8u);
                    c.A1 = pm.ReadU32(c.T0 + 12u);
                    pm.WriteU32(c.A3, c.V0);
                    pm.WriteU32(c.A3 + 4u, c.V1);
                    pm.WriteU32(c.A3 + 8u, c.A0);
                    pm.WriteU32(c.A3 + 12u, c.A1);
                    c.T0 = c.T0 + 16u;
                    c.A3 = c.A3 + 16u;
                } while (c.T0 != c.T2);
                c.V0 = pm.ReadU32(c.T0);
                pm.WriteU32(c.A3, c.V0);
                c.V0 = 128u;
                pm.WriteU8(c.A2 + 6u, (byte)c.V0);
                pm.WriteU8(c.A2 + 5u, (byte)c.V0);
                pm.WriteU8(c.A2 + 4u, (byte)c.V0);
                c.V1 = pm.ReadU32(c.A2 + 4u);
                c.A0 = pm.ReadU32(c.A2 + 4u);
                c.A1 = pm.ReadU32(c.A2 + 4u);
                c.V0 = 55u;
                pm.WriteU16(c.A2 + 50u, (ushort)c.V0);
                pm.WriteU32(c.A2, c.T1);
                pm.WriteU32(c.A2 + 16u, c.V1);
                pm.WriteU32(c.A2 + 28u, c.A0);
                pm.WriteU32(c.A2 + 40u, c.A1);
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return Step13Flash();
            }

            AzaghalExit Step13Flash()
            {
                c.S0 = pm.ReadU32(c.S1 + 144u);
                c.V0 = pm.ReadU16(c.S1 + 20u);
                c.S0 = pm.ReadU32(c.S0);
                // S2 counts how many of the two nodes finished fading in this frame only. It is
                // reset every frame, so the substep advances only when both calls return zero in
                // the same frame. S2 is one of the registers the prologue saves.
                c.S2 = 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 32u);
                    c.V1 = pm.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 - 1u;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S0 + 32u);
                    c.V1 = pm.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 + 1u;
                }
                // Each frame moves this node's two X pairs 1 apart in opposite directions, with
                // +20 choosing which way, and its Y pairs 1 apart. The next node moves by 3.
                pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 44u, (ushort)c.V1);
                pm.WriteU16(c.S0 + 20u, (ushort)c.V1);
                c.V0 = pm.ReadU16(c.S0 + 22u);
                c.V1 = pm.ReadU16(c.S0 + 46u);
                c.A0 = 2147745792u;
                c.A0 = pm.ReadU32(c.A0 - 14252u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 1u;
                c.A0 = c.A0 & 1u;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 46u, (ushort)c.V1);
                pm.WriteU16(c.S0 + 34u, (ushort)c.V1);
                // +14 alternates between 522 and 523 following bit 0 of the word read above.
                c.V0 = c.A0 != 0u ? 522u : 523u;
                pm.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 7u;
                c.RA = 2149354960u;
                TE3_PrimDecreaseBrightness(c, m);
                if (c.V0 != 0u)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S2 = c.S2 + 1u;
                }
                c.V0 = pm.ReadU16(c.S1 + 20u);
                c.S0 = pm.ReadU32(c.S0);
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 32u);
                    c.V1 = pm.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 3u;
                    c.V1 = c.V1 - 3u;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S0 + 32u);
                    c.V1 = pm.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                }
                pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 44u, (ushort)c.V1);
                pm.WriteU16(c.S0 + 20u, (ushort)c.V1);
                c.V0 = pm.ReadU16(c.S0 + 22u);
                c.V1 = pm.ReadU16(c.S0 + 46u);
                c.A0 = 2147745792u;
                c.A0 = pm.ReadU32(c.A0 - 14252u);
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                c.A0 = c.A0 & 1u;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 46u, (ushort)c.V1);
                pm.WriteU16(c.S0 + 34u, (ushort)c.V1);
                c.V0 = c.A0 != 0u ? 522u : 523u;
                pm.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 7u;
                c.RA = 2149355120u;
                TE3_PrimDecreaseBrightness(c, m);
                c.A0 = 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 8u;
                    pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S2 = c.S2 + 1u;
                }
                c.A1 = 1u;
                c.RA = 2149355148u;
                Dispatcher.Call(c, m, 2149349036u);
                c.V0 = 2u;
                if (c.S2 != c.V0)
                {
                    return AzaghalExit.Update;
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step13Wait()
            {
                c.A0 = 1u;
                c.A1 = 2u;
                c.RA = 2149355184u;
                Dispatcher.Call(c, m, 2149349036u);
                if (c.V0 == 0u)
                {
                    return AzaghalExit.Update;
                }
                // Clears the animation index used by Step13Sequence.
                c.V0 = pm.ReadU16(c.S1 + 46u);
                pm.WriteU8(c.S1 + 142u, (byte)0);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step13Sequence()
            {
                c.V1 = pm.ReadU8(c.S1 + 142u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7292u;
                c.V0 = c.V1 << 3;
                c.A0 = c.V0 + c.A0;
                c.RA = 2149355228u;
                TE3_AnimateAzaghal(c, m);
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.V0 = pm.ReadU8(c.S1 + 142u);
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                pm.WriteU16(c.S1 + 82u, (ushort)0);
                c.V0 = c.V0 + 1u;
                pm.WriteU8(c.S1 + 142u, (byte)c.V0);
                // Runs animations 0 to 8 from 8-byte entries starting at 7292. When the index
                // reaches 9, the X speed is set to -393216, or to 393216 when +20 is nonzero.
                c.V1 = pm.ReadU8(c.S1 + 142u);
                c.V0 = 9u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 4294574080u;
                    return AzaghalExit.Update;
                }
                c.V0 = 4294574080u;
                c.V1 = pm.ReadU16(c.S1 + 20u);
                pm.WriteU32(c.S1 + 8u, c.V0);
                if (c.V1 != 0u)
                {
                    c.V0 = 393216u;
                    pm.WriteU32(c.S1 + 8u, c.V0);
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                pm.WriteU32(c.S1 + 12u, 0u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step13Slide()
            {
                c.RA = 2149355324u;
                func_801BE058(c, m);
                c.A0 = pm.ReadU32(c.S1 + 8u);
                c.V0 = c.A0;
                if ((int)c.A0 < 0)
                {
                    c.V0 = c.A0 + 15u;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = pm.ReadU16(c.S1 + 128u);
                c.V0 = c.A0 - c.V0;
                pm.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = c.V1 + 1u;
                // The comparison uses the value before the increment. Step13Animate sets +128 to
                // 0, so the frames with 0 through 64 return early and the call with 10 happens on
                // the 66th frame.
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V1 = (int)c.V1 < 65 ? 1u : 0u;
                pm.WriteU16(c.S1 + 128u, (ushort)c.V0);
                if (c.V1 != 0u)
                {
                    return AzaghalExit.Update;
                }
                c.A0 = 10u;
                c.RA = 2149355392u;
                func_801BEB38(c, m);
                return AzaghalExit.Update;
            }

            AzaghalExit Step11()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                // c.V0 still holds 1 here, set just before this function is called, so this
                // compares the substep with 1. Any change to how this branch is dispatched has to
                // keep that value in V0. Substep 0 falls through to the setup block, substep 2
                // waits on the call's result, and anything else returns Update.
                if (c.V1 != c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            return AzaghalExit.Update;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        c.A0 = 2u;
                        if (c.V1 != c.V0)
                        {
                            return AzaghalExit.Update;
                        }
                        c.A1 = 2u;
                        c.RA = 2149355684u;
                        Dispatcher.Call(c, m, 2149349036u);
                        if (c.V0 == 0u)
                        {
                            return AzaghalExit.Update;
                        }
                        c.A0 = 10u;
                        c.RA = 2149355700u;
                        func_801BEB38(c, m);
                        return AzaghalExit.Update;
                    }
                    c.V0 = pm.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 4294705152u;
                    }
                    else
                    {
                        c.V0 = 262144u;
                    }
                    // The X speed here is -262144 when +20 is nonzero and 262144 otherwise, the
                    // opposite of the lunge set by SetLungeAndAdvance.
                    pm.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 = 2u;
                    // The node at +144 links to the two nodes copied in Step13CopyPrims. Both get
                    // +50 = 8.
                    c.S0 = pm.ReadU32(c.S1 + 144u);
                    c.V0 = 4294705152u;
                    pm.WriteU32(c.S1 + 12u, c.V0);
                    c.S0 = pm.ReadU32(c.S0);
                    c.V0 = 8u;
                    pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = pm.ReadU32(c.S0);
                    c.A1 = 0u;
                    pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.RA = 2149355540u;
                    Dispatcher.Call(c, m, 2149349036u);
                    c.A0 = 1957u;
                    c.RA = 2149355548u;
                    Dispatcher.Call(c, m, 2149333508u);
                    c.V0 = pm.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7236u;
                c.RA = 2149355580u;
                TE3_AnimateAzaghal(c, m);
                c.A0 = 2u;
                c.A1 = 1u;
                c.RA = 2149355592u;
                Dispatcher.Call(c, m, 2149349036u);
                c.RA = 2149355600u;
                func_801BE058(c, m);
                c.A0 = pm.ReadU32(c.S1 + 8u);
                // The same friction with a divisor of 32: 262144 becomes 253952 per frame.
                c.V0 = c.A0;
                if ((int)c.A0 < 0)
                {
                    c.V0 = c.A0 + 31u;
                }
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V1 = pm.ReadU32(c.S1 + 12u);
                c.V0 = c.A0 - c.V0;
                pm.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 262144u;
                // +12 grows by 8192 each frame until it is above 262144. Starting from -262144
                // that takes 65 frames, and then the substep advances.
                c.V1 = c.V1 + 8192u;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                pm.WriteU32(c.S1 + 12u, c.V1);
                if (c.V0 == 0u)
                {
                    return AzaghalExit.Update;
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step15()
            {
                c.V1 = pm.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            // Unlike Step11, unknown substeps here return Store, which skips the
                            // per-frame update.
                            return AzaghalExit.Store;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3u;
                            return Step15Spawn();
                        }
                        c.V0 = 3u;
                        // Substep 3 destroys the entity; later substeps only publish.
                        return c.V1 == c.V0 ? AzaghalExit.Destroy : AzaghalExit.Store;
                    }
                    c.V0 = pm.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 4294705152u;
                    }
                    else
                    {
                        c.V0 = 262144u;
                    }
                    pm.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 = 2u;
                    c.S0 = pm.ReadU32(c.S1 + 144u);
                    c.V0 = 4294705152u;
                    pm.WriteU32(c.S1 + 12u, c.V0);
                    c.S0 = pm.ReadU32(c.S0);
                    c.V0 = 8u;
                    pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = pm.ReadU32(c.S0);
                    c.A1 = 0u;
                    pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.RA = 2149355856u;
                    Dispatcher.Call(c, m, 2149349036u);
                    c.A0 = 1958u;
                    c.RA = 2149355864u;
                    Dispatcher.Call(c, m, 2149333508u);
                    c.V0 = pm.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7236u;
                c.RA = 2149355896u;
                TE3_AnimateAzaghal(c, m);
                c.A0 = 2u;
                c.A1 = 1u;
                c.RA = 2149355908u;
                Dispatcher.Call(c, m, 2149349036u);
                c.RA = 2149355916u;
                func_801BE058(c, m);
                c.A0 = pm.ReadU32(c.S1 + 8u);
                c.V0 = c.A0;
                if ((int)c.A0 < 0)
                {
                    c.V0 = c.A0 + 31u;
                }
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V1 = pm.ReadU32(c.S1 + 12u);
                c.V0 = c.A0 - c.V0;
                pm.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 262144u;
                c.V1 = c.V1 + 8192u;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                pm.WriteU32(c.S1 + 12u, c.V1);
                if (c.V0 == 0u)
                {
                    return AzaghalExit.Update;
                }
                c.V0 = pm.ReadU16(c.S1 + 46u);
                c.V1 = 4u;
                // On finishing, the spawn counter +142 is cleared and the spawn timer at +128 is
                // set to 4, for Step15Spawn.
                pm.WriteU8(c.S1 + 142u, (byte)0);
                pm.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                return AzaghalExit.Update;
            }

            AzaghalExit Step15Spawn()
            {
                // The fade at +144 is applied on every frame of this substep, not just on spawn
                // frames.
                c.A0 = pm.ReadU32(c.S1 + 144u);
                c.A1 = 1u;
                c.RA = 2149356012u;
                TE3_PrimDecreaseBrightness(c, m);
                c.V0 = pm.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // Spawns happen only when the 16-bit timer reaches zero; it is then reset to 4,
                // giving one spawn every fourth frame.
                c.V0 = c.V0 << 16;
                c.V1 = 0u;
                if (c.V0 != 0u)
                {
                    return AzaghalExit.Store;
                }
                // Starts at the node stored at +148 and follows +142 links. +142 runs from 0 to 7,
                // so the list must reach at least seven links past that node.
                c.S0 = pm.ReadU32(c.S1 + 148u);
                c.A0 = pm.ReadU8(c.S1 + 142u);
                c.V0 = 4u;
                pm.WriteU16(c.S1 + 128u, (ushort)c.V0);
                if ((int)c.A0 > 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.S0 = pm.ReadU32(c.S0);
                        c.V1 = c.V1 + 1u;
                        c.V0 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
                    } while (c.V0 != 0u);
                }
                c.V0 = 8u;
                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149356104u;
                Dispatcher.Call(c, m, 2149312360u);
                c.S2 = c.V0;
                c.A0 = 2u;
                // Only a nonzero result is used as an entity; on zero nothing is created and no
                // position is written.
                if (c.S2 != 0u)
                {
                    c.A1 = c.S2;
                    c.RA = 2149356124u;
                    TE3_CreateEntityFromCurrentEntity(c, m);
                    // The spawned entity is placed at the average of the node's four X values (+8,
                    // +20, +32, +44) and its four Y values. Adding 3 to a negative sum before the
                    // shift by 2 rounds toward zero: X values 10, 12, 14, 16 sum to 52 and give
                    // 13, while a sum of -5 gives -1.
                    c.V0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                    c.V1 = (uint)(short)pm.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = (uint)(short)pm.ReadU16(c.S0 + 32u);
                    c.A0 = (uint)(short)pm.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + c.V1;
                    c.A1 = c.V0 + c.A0;
                    c.A0 = c.A1;
                    if ((int)c.A1 < 0)
                    {
                        c.A0 = c.A1 + 3u;
                    }
                    c.V0 = (uint)(short)pm.ReadU16(c.S0 + 10u);
                    c.V1 = (uint)(short)pm.ReadU16(c.S0 + 22u);
                    c.A1 = (uint)((int)c.A0 >> 2);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = (uint)(short)pm.ReadU16(c.S0 + 34u);
                    c.A0 = (uint)(short)pm.ReadU16(c.S0 + 46u);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V0;
                    if ((int)c.V0 < 0)
                    {
                        c.V1 = c.V0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V1 >> 2);
                    pm.WriteU16(c.S2 + 2u, (ushort)c.A1);
                    pm.WriteU16(c.S2 + 6u, (ushort)c.V0);
                }
                // +142 advances even when no entity was returned. After eight passes, one every
                // four frames (32 frames in all), the substep moves on to 3, which destroys this
                // entity.
                c.V0 = pm.ReadU8(c.S1 + 142u);
                c.V0 = c.V0 + 1u;
                pm.WriteU8(c.S1 + 142u, (byte)c.V0);
                c.V0 = pm.ReadU8(c.S1 + 142u);
                c.V0 = c.V0 < 8u ? 1u : 0u;
                return c.V0 != 0u ? AzaghalExit.Store : AzaghalExit.AdvanceSubstep;
            }

            AzaghalExit DebugAdjust()
            {
                c.V1 = 2148073472u;
                c.V1 = c.V1 + 28488u;
                // The 16-bit input word is read again for every bit. Holding both bits of a pair
                // leaves that offset unchanged, and bit 256 zeroes all three after the other
                // adjustments.
                c.V0 = pm.ReadU16(c.V1);
                c.V0 &= 16u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S1 + 156u);
                    c.V0 = c.V0 + 16u;
                    pm.WriteU16(c.S1 + 156u, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.V1);
                c.V0 &= 64u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S1 + 156u);
                    c.V0 = c.V0 - 16u;
                    pm.WriteU16(c.S1 + 156u, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.V1);
                c.V0 &= 32u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S1 + 158u);
                    c.V0 = c.V0 + 16u;
                    pm.WriteU16(c.S1 + 158u, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.V1);
                c.V0 &= 128u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S1 + 158u);
                    c.V0 = c.V0 - 16u;
                    pm.WriteU16(c.S1 + 158u, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.V1);
                c.V0 &= 8192u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S1 + 160u);
                    c.V0 = c.V0 + 16u;
                    pm.WriteU16(c.S1 + 160u, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.V1);
                c.V0 &= 32768u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S1 + 160u);
                    c.V0 = c.V0 - 16u;
                    pm.WriteU16(c.S1 + 160u, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.V1);
                c.V0 &= 256u;
                if (c.V0 != 0u)
                {
                    pm.WriteU16(c.S1 + 156u, (ushort)0);
                    pm.WriteU16(c.S1 + 158u, (ushort)0);
                    pm.WriteU16(c.S1 + 160u, (ushort)0);
                }
                // The offsets are stored as 16-bit values that wrap and are printed sign-extended,
                // so 32752 + 16 is shown as -32768.
                c.A1 = (uint)(short)pm.ReadU16(c.S1 + 156u);
                c.A0 = 2149318656u;
                c.A0 = c.A0 - 28188u;
                c.RA = 2149356572u;
                Recompiled.SoTN_main.FntPrint(c, m);
                c.A1 = (uint)(short)pm.ReadU16(c.S1 + 158u);
                c.A0 = 2149318656u;
                c.A0 = c.A0 - 28180u;
                c.RA = 2149356592u;
                Recompiled.SoTN_main.FntPrint(c, m);
                c.A1 = (uint)(short)pm.ReadU16(c.S1 + 160u);
                c.A0 = 2149318656u;
                c.A0 = c.A0 - 28172u;
                c.RA = 2149356612u;
                Recompiled.SoTN_main.FntPrint(c, m);
                return AzaghalExit.Update;
            }
        }
#endif
    }
}
