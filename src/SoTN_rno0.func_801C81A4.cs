/*
 * Four routines each take an entity pointer in A0 and update its fields in memory m through the
 * register context c. Each saves the callee-saved registers it uses in a stack frame and restores
 * them before returning. func_801C81A4 is a state machine keyed by the halfword at +44: it reads a
 * word table, matches the entry to one of seven labelled branches, and those branches move the
 * entity, turn it, change its state or spawn child entities, and the burst branch spawns six and
 * destroys the parent. func_801C86B4 and func_801C87B0 set up their entity when +44 is 0.
 * Afterwards they run a countdown, or a velocity step with three probes, and either can finish by
 * clearing +44 and storing 2 at +38 and a fixed pointer at +40. func_801C8A74 counts down a byte
 * on an object reached through a fixed memory word, and when that byte is zero it calls
 * func_801BB37C(6) if a side check disagrees.
 */
#nullable disable
#pragma warning disable CS0164
#pragma warning disable CS0219

using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Runs one step of the entity at A0, chosen by the halfword state at +44. S1 keeps that
        /// pointer for the whole method because A0 is overwritten before each call, and S0, S2, S3,
        /// S4 and RA sit in a 40-byte frame so the epilogue can hand the caller's values back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C81A4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            // When bit 256 of the word at +52 is set, the state is forced to 6 before dispatch,
            // overriding whatever +44 held.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            c.V1 = a.ReadU16(c.S1 + 44u);
            // States 7 and above skip the table lookup and fall straight through to the epilogue,
            // so the entity does nothing on that step.
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The entry address is the table base plus state * 4; for state 3 the word is read
                // at base + 12 + 23920.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 23920u);
                uint dispatchTarget = c.V0;
                // The loaded word is compared in two ranges against the seven known branch
                // addresses; any other value is handed to Dispatcher.Call instead of a local
                // label.
                if (dispatchTarget <= 2149352076u) {
                    if (dispatchTarget == 2149351944u) goto case_init;
                    if (dispatchTarget == 2149352032u) goto case_wait;
                    if (dispatchTarget == 2149352076u) goto case_approach;
                } else if (dispatchTarget <= 2149352300u) {
                    if (dispatchTarget == 2149352180u) goto case_retreat;
                    if (dispatchTarget == 2149352300u) goto case_attack;
                } else {
                    if (dispatchTarget == 2149352576u) goto case_jump;
                    if (dispatchTarget == 2149352848u) goto case_burst;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // Initializes from an argument table, bumps the halfword at +22 when +48 is nonzero,
            // then sets the facing.
            case_init:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2868u;
                c.RA = 2149351960u;
                RNO0_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S1 + 22u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                }
                c.RA = 2149352000u;
                RNO0_GetSideToPlayer(c, m);
                // The low bit of GetSideToPlayer is inverted before it is stored as the facing at
                // +20: a result of 0 stores 1 and 1 stores 0. The approach and retreat branches
                // repeat the same conversion.
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                // Byte +124 gets 80, and bytes +128 and +132 start at zero; +132 is the counter
                // that the attack branch increments.
                c.V0 = 80u;
                a.WriteU8(c.S1 + 124u, (byte)c.V0);
                a.WriteU8(c.S1 + 128u, (byte)0);
                a.WriteU8(c.S1 + 132u, (byte)0);
                goto epilogue;
            case_wait:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8056u;
                c.RA = 2149352048u;
                // The state advances by one only when RNO0_UnkCollisionFunc3 returns nonzero;
                // otherwise the entity stays in this state.
                RNO0_UnkCollisionFunc3(c, m);
                if (c.V0 == 0u) goto epilogue;
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto epilogue;
            case_approach:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7856u;
                c.A1 = c.S1;
                c.RA = 2149352092u;
                // A zero result from this dispatched call refreshes the facing at +20 from the
                // player side; a nonzero result keeps the current facing.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296236u);
                if (c.V0 == 0u) {
                    c.RA = 2149352108u;
                    RNO0_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                // The facing byte is copied to +128 and chooses the word at +8: nonzero stores
                // 32768, and zero stores 4294934528, which is -32768 as a signed value.
                c.V0 = a.ReadU8(c.S1 + 20u);
                a.WriteU8(c.S1 + 128u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 128u);
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149352160u;
                RNO0_GetDistanceToPlayerX(c, m);
                // The distance is compared signed. Under 76 the state becomes 3, otherwise it
                // stays as it is, and both paths go on to func_801C8100.
                c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 3u;
                    goto after_move;
                }
                c.V0 = 3u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto after_move;
            case_retreat:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7872u;
                c.A1 = c.S1;
                c.RA = 2149352196u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296236u);
                if (c.V0 == 0u) {
                    c.RA = 2149352212u;
                    RNO0_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                c.V0 = a.ReadU8(c.S1 + 20u);
                // Unlike the approach branch, this one inverts the facing before copying it to
                // +128, so +8 gets the opposite sign: facing 1 stores -32768.
                c.V0 = c.V0 ^ 1u;
                a.WriteU8(c.S1 + 128u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 128u);
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149352268u;
                RNO0_GetDistanceToPlayerX(c, m);
                // The state becomes 2 only once the distance reaches 93 or more. With the approach
                // limit of 76, a distance from 76 to 92 leaves either branch in its current state.
                c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            // Both movement branches meet here, so func_801C8100 runs once per step whether or not
            // the state changed.
            after_move:
                c.RA = 2149352292u;
                func_801C8100(c, m);
                goto epilogue;
            case_attack:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7888u;
                c.A1 = c.S1;
                c.RA = 2149352316u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296236u);
                // The result is kept in V1 and S0, since S0 survives the calls below. A zero low
                // byte takes the cycling path; otherwise bit 128 decides whether a child may be
                // spawned.
                c.V1 = c.V0;
                c.S0 = c.V1;
                c.V0 = c.S0 & 255u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 128u;
                } else {
                    c.V0 = c.V1 & 128u;
                    c.A0 = 3u;
                    c.RA = 2149352344u;
                    // After func_801BB37C(3), byte +132 is incremented and indexes a byte table of
                    // two rows by four, where the row is bit 0 of +48 and the column is the new
                    // counter & 3. With +48 = 1 and the counter going from 2 to 3, the byte at
                    // table + 4 + 3 is stored in +124.
                    func_801BB37C(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 8048u;
                    c.V1 = a.ReadU8(c.S1 + 132u);
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    a.WriteU8(c.S1 + 132u, (byte)c.V1);
                    c.V1 = c.V1 & 3u;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = a.ReadU8(c.V0);
                    a.WriteU8(c.S1 + 124u, (byte)c.V0);
                    goto epilogue;
                }
                // With bit 128 clear nothing more happens; with it set, a child is spawned only
                // when the signed halfword at +86 equals 11.
                if (c.V0 == 0u) {
                    c.V0 = 11u;
                    goto epilogue;
                }
                c.V0 = 11u;
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 86u);
                if (c.V1 != c.V0) goto epilogue;
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149352440u;
                RNO0_AllocEntity(c, m);
                c.S0 = c.V0;
                // A zero allocation skips both the sound and the child setup.
                if (c.S0 == 0u) goto epilogue;
                c.A0 = 1736u;
                c.RA = 2149352460u;
                RNO0_PlaySfxPositional(c, m);
                c.A0 = 45u;
                c.A1 = c.S0;
                c.RA = 2149352472u;
                RNO0_CreateEntityFromCurrentEntity(c, m);
                // The offset is 8 when +48 is zero and 4294967280 (-16) otherwise. It is
                // subtracted from the child's +2 when the facing is nonzero and added when it is
                // zero, so facing 1 with +48 set raises +2 by 16, and facing 0 with +48 zero
                // raises it by 8.
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 == 0u) {
                    c.V1 = 8u;
                } else {
                    c.V1 = 8u;
                    c.V1 = 4294967280u;
                }
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - c.V1;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + c.V1;
                }
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                // The child's +6 is lowered by 16, and the child inherits the parent's +48 and
                // facing.
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - 16u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 48u);
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 20u);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                goto epilogue;
            // The sub-state at +46 splits this branch: 0 sets the launch velocities, 1 runs the
            // collision calls, 2 goes to jump_landing, and any larger value does nothing.
            case_jump:
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) goto epilogue;
                    } else {
                        c.V0 = 2u;
                        if (c.V1 != c.V0) goto epilogue;
                        goto jump_landing;
                    }
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7912u;
                    c.A1 = c.S1;
                    c.RA = 2149352652u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296236u);
                    c.V0 = c.V0 & 1u;
                    // A set bit 0 from the dispatched call ends this step with +46 still at 0, so
                    // the launch is tried again on the next step.
                    if (c.V0 != 0u) goto epilogue;
                    c.S0 = a.ReadU8(c.S1 + 128u);
                    c.RA = 2149352676u;
                    // When the low two bits of Random are zero, one chance in four, the direction
                    // taken from +128 is inverted. The resulting direction picks +131072 or
                    // 4294836224 (-131072) for +8.
                    Random_rno0(c, m);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u) {
                        c.V0 = c.S0 & 255u;
                    } else {
                        c.V0 = c.S0 & 255u;
                        c.S0 = c.S0 ^ 1u;
                        c.V0 = c.S0 & 255u;
                    }
                    if (c.V0 != 0u) {
                        c.V0 = 131072u;
                    } else {
                        c.V0 = 131072u;
                        c.V0 = 4294836224u;
                    }
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.V1 = a.ReadU16(c.S1 + 46u);
                    c.V0 = 4294770688u;
                    // The word at +12 gets 4294770688, which is -196608 signed. +80 and +82 are
                    // cleared, and +46 moves to 1 so the next step runs the collision path.
                    a.WriteU32(c.S1 + 12u, c.V0);
                    a.WriteU16(c.S1 + 80u, (ushort)0);
                    a.WriteU16(c.S1 + 82u, (ushort)0);
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                    goto epilogue;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8056u;
                c.RA = 2149352760u;
                // +46 advances to 2 once RNO0_UnkCollisionFunc3 returns nonzero, but
                // RNO0_CheckFieldCollision runs on every step of sub-state 1 either way.
                RNO0_UnkCollisionFunc3(c, m);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8080u;
                c.A1 = 2u;
                c.RA = 2149352800u;
                RNO0_CheckFieldCollision(c, m);
                goto epilogue;
            jump_landing:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7924u;
                c.A1 = c.S1;
                c.RA = 2149352824u;
                // Only a zero result calls func_801BB37C(3); otherwise +46 stays at 2 and the
                // check repeats on the next step.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296236u);
                if (c.V0 != 0u) goto epilogue;
                c.A0 = 3u;
                c.RA = 2149352840u;
                func_801BB37C(c, m);
                goto epilogue;
            // Sound 1578 plays once. Then S2 counts the children from 0 to 5, S3 walks a halfword
            // table 2 bytes per child, and S4 is the byte offset into a second halfword table.
            case_burst:
                c.A0 = 1578u;
                c.RA = 2149352856u;
                RNO0_PlaySfxPositional(c, m);
                c.S2 = 0u;
                c.S4 = 0u;
                c.S3 = 2149056512u;
                c.S3 = c.S3 + 8016u;
                while (true) {
                    // Interrupts are polled on every pass of the loop.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149352888u;
                    RNO0_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // If an allocation fails, the remaining children are skipped and the parent is
                    // destroyed at once.
                    if (c.S0 == 0u) {
                        c.A0 = 44u;
                        goto destroy;
                    }
                    c.A0 = 44u;
                    c.A1 = c.S0;
                    c.RA = 2149352908u;
                    RNO0_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 48u, (ushort)c.S2);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    // Each child's +48 packs the parent's +48 into the high byte and the child
                    // index into the low byte, so parent value 1 and child 4 give 260 (0x104).
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 << 8;
                    c.V0 = c.S2 | c.V0;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.S2;
                    // The byte at +136 comes from a per-child byte table indexed by S2.
                    c.V0 = a.ReadU8(c.At + 7952u);
                    a.WriteU8(c.S0 + 136u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    // The +2 offset read through S3 is subtracted when the parent's facing is 1
                    // and added when it is 0, so the spread mirrors with direction.
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = a.ReadU16(c.S3);
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = a.ReadU16(c.S3);
                        c.V0 = c.V0 + c.V1;
                    }
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.At = 2149056512u;
                    c.At = c.At + c.S4;
                    // +6 gets the halfword at offset S4, and +8 and +12 take words from two tables
                    // indexed by S2 * 4, so child 2 reads byte offset 8 in each.
                    c.V1 = a.ReadU16(c.At + 8032u);
                    c.S4 = c.S4 + 2u;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.S2 << 2;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = a.ReadU32(c.At + 7960u);
                    a.WriteU32(c.S0 + 8u, c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = a.ReadU32(c.At + 7988u);
                    c.S2 = c.S2 + 1u;
                    a.WriteU32(c.S0 + 12u, c.V0);
                    // The loop stops after six children, when S2 reaches 6.
                    c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S3 = c.S3 + 2u;
                }
                c.S3 = c.S3 + 2u;
            destroy:
                c.A0 = c.S1;
                c.RA = 2149353104u;
                // The parent is destroyed after the burst, whether all six children were created
                // or an allocation failed.
                DestroyEntity_rno0(c, m);
            }
        // Restores the caller's saved registers and releases the 40-byte frame; every local branch
        // ends here.
        epilogue:
            c.RA = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Steps an entity whose state +44 is 0 on the first call and nonzero afterwards; S0 holds
        /// the entity pointer across the calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C86B4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // While the state is nonzero, byte +136 counts down once per call. As long as it stays
            // above zero, +30 grows by a table entry and the dispatched call and func_801BAAF0
            // run.
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.S0 + 136u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 136u, (byte)c.V0);
                // Only the low byte is tested, so a count of 1 reaches zero on this call, while a
                // count of 0 wraps to 255 and keeps running.
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    c.V1 = a.ReadU16(c.S0 + 30u);
                    // The table entry is chosen by the full halfword at +48 times 2, so +48 = 3
                    // reads offset 6.
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU16(c.At + 7936u);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.RA = 2149353240u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296928u);
                    c.RA = 2149353248u;
                    func_801BAAF0(c, m);
                    goto epilogue;
                }
                // When the count runs out, +38 gets 2, +40 gets a fixed pointer, and both +48 and
                // +44 are cleared.
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 13872u;
                a.WriteU32(c.S0 + 40u, c.V0);
                a.WriteU16(c.S0 + 48u, (ushort)0);
                a.WriteU16(c.S0 + 44u, (ushort)0);
            } else {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2880u;
                c.RA = 2149353300u;
                RNO0_InitializeEntity(c, m);
                // ReadU8 takes only the byte at +48 while the bit test uses the whole halfword. So
                // +86 becomes that byte plus 15 (byte 2 gives 17), and bit 256 alone decides
                // whether +22 is incremented.
                c.V0 = a.ReadU8(c.S0 + 48u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 15u;
                c.V1 = c.V1 & 256u;
                if (c.V1 == 0u) {
                    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                // Byte +25 is set to 4 either way. A nonzero facing at +20 also negates the word
                // at +8, so 65536 becomes -65536.
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.V0 = 4u;
                if (c.V1 == 0u) {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                } else {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = a.ReadU32(c.S0 + 8u);
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.S0 + 8u, c.V0);
                }
            }
        epilogue:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Initializes on state 0. Then every call runs func_801BAAF0, updates +12 and +30, and
        /// makes three calls through a function pointer read from memory, each filling a buffer at
        /// SP+16 whose first word has bit 0 tested.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C87B0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 60u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2892u;
                c.RA = 2149353440u;
                RNO0_InitializeEntity(c, m);
                // A nonzero +48 bumps +22. +86 is set to 21 in both cases, and bit 4 is ORed into
                // byte +25 without touching its other bits.
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = 21u;
                } else {
                    c.V0 = 21u;
                    c.V0 = a.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 21u;
                }
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 25u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | 4u;
                // +48 picks the starting pair: nonzero gives A0 = 65536 and A1 = 262144, and zero
                // gives A0 = 163840 and A1 = 4294901760 (-65536).
                if (c.V1 == 0u) {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                } else {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.A1 = 262144u;
                    c.A0 = 65536u;
                    goto set_speed;
                }
                c.A1 = 4294901760u;
                c.A0 = 131072u;
                c.A0 = c.A0 | 32768u;
            // +8 gets A0 when the facing at +20 is nonzero and -A0 when it is zero; +12 always
            // gets A1.
            set_speed:
                c.V0 = a.ReadU16(c.S0 + 20u);
                if (c.V0 == 0u) {
                    c.V0 = 0u - c.A0;
                } else {
                    c.V0 = 0u - c.A0;
                    a.WriteU32(c.S0 + 8u, c.A0);
                    goto set_vertical;
                }
                a.WriteU32(c.S0 + 8u, c.V0);
            set_vertical:
                a.WriteU32(c.S0 + 12u, c.A1);
            }
            c.RA = 2149353564u;
            func_801BAAF0(c, m);
            // Each step adds 12288 to +12 and subtracts 64 from +30 before the first probe at (+2,
            // +6 + 5); +12 is stored with the increment already applied.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 30u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 12288u;
            c.V1 = c.V1 - 64u;
            a.WriteU32(c.S0 + 12u, c.V0);
            a.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 5u;
            c.RA = 2149353624u;
            // The call target is read from memory before every probe, so each of the three calls
            // uses whatever pointer is stored there at that moment.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.A0 = 1701u;
                c.RA = 2149353652u;
                RNO0_PlaySfxPositional(c, m);
                // When bit 0 is set, sound 1701 plays, the counter at +140 increases, +12 becomes
                // minus its own magnitude, and +6 moves by the word at SP+40.
                c.V0 = a.ReadU16(c.S0 + 140u);
                c.V1 = a.ReadU32(c.S0 + 12u);
                c.V0 = c.V0 + 1u;
                if ((int)c.V1 < 0) {
                    c.V1 = 0u - c.V1;
                }
                c.A1 = 0u - c.V1;
                a.WriteU16(c.S0 + 140u, (ushort)c.V0);
                c.A0 = a.ReadU32(c.SP + 40u);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                a.WriteU32(c.S0 + 12u, c.A1);
                c.V0 = c.V0 + c.A0;
                // With +48 nonzero, +12 becomes 4294508544 (-458752) divided by the signed count
                // at +140, so a count of 2 gives -229376. A zero divisor skips the division and
                // calls Bios.Break.
                if (c.V1 == 0u) {
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
                    c.V1 = 4294508544u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 2147483648u && c.V0 == uint.MaxValue) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        } else {
                            c.LO = (uint)((int)c.V1 / (int)c.V0);
                            c.HI = (uint)((int)c.V1 % (int)c.V0);
                        }
                    }
                    if (c.V0 == 0u) {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
                    if (c.V0 != c.At) {
                        c.At = 2147483648u;
                    } else {
                        c.At = 2147483648u;
                        if (c.V1 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.LO;
                    a.WriteU32(c.S0 + 12u, c.V1);
                    goto floor_done;
                }
                // Otherwise +12 keeps fifteen sixteenths of A1. The +15 bias makes the shift round
                // toward zero for negative values, so -196608 becomes -196608 - (-12288) =
                // -184320.
                if ((int)c.A1 >= 0) {
                    c.V0 = c.A1;
                } else {
                    c.V0 = c.A1;
                    c.V0 = c.A1 + 15u;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.A1 - c.V0;
                a.WriteU32(c.S0 + 12u, c.V0);
            floor_done:
                c.A2 = c.SP + 16u;
            }
            c.A3 = 0u;
            // The second probe is at +6 - 5. When bit 0 is set, +6 moves by the halfword at SP+48
            // and +12 is made non-negative.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 5u;
            c.RA = 2149353832u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.A0 = a.ReadU16(c.SP + 48u);
                c.V1 = a.ReadU32(c.S0 + 12u);
                c.V0 = c.V0 + c.A0;
                if ((int)c.V1 < 0) {
                    c.V1 = 0u - c.V1;
                }
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                a.WriteU32(c.S0 + 12u, c.V1);
            }
            // The third probe sits 5 units from +2 in the direction given by the sign of +8, with
            // zero counted as negative. When bit 0 is set, +8 is negated.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = a.ReadU32(c.S0 + 8u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 5u;
            } else {
                c.A0 = c.A0 - 5u;
            }
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149353944u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.S0 + 8u);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S0 + 8u, c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 48u);
            // When +48 is nonzero and the signed count at +140 reaches 9, bit 256 of +52 is set,
            // so the block below finishes the entity on this same call.
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU32(c.S0 + 52u);
                    c.V0 = c.V0 | 256u;
                    a.WriteU32(c.S0 + 52u, c.V0);
                }
            }
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            // With bit 256 set, +38 gets 2, byte +25 is cleared, +40 gets the fixed pointer, and
            // +48 and +44 return to zero.
            if (c.V0 == 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 13872u;
                a.WriteU8(c.S0 + 25u, (byte)0);
                a.WriteU32(c.S0 + 40u, c.V0);
                a.WriteU16(c.S0 + 48u, (ushort)0);
                a.WriteU16(c.S0 + 44u, (ushort)0);
            }
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Runs RNO0_UnkCollisionFunc2 with an argument table, then reads an object pointer from a
        /// fixed memory word and treats that object's byte at +129 as a countdown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8A74(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 24u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8108u;
            a.WriteU32(c.SP + 20u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149354124u;
            RNO0_UnkCollisionFunc2(c, m);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = a.ReadU8(c.V1 + 129u);
            // While the byte is nonzero it is only decremented, so a value of 3 skips the check
            // for three calls and the fourth call runs it.
            if (c.V0 == 0u) {
                c.RA = 2149354160u;
                RNO0_GetDistanceToPlayerX(c, m);
                // The check needs a signed distance under 128. It then compares halfword +20 of
                // the object with bit 0 of GetSideToPlayer, and a mismatch calls func_801BB37C(6).
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    // S0 carries the halfword across the GetSideToPlayer call, which is why the
                    // prologue saved the caller's S0.
                    c.S0 = a.ReadU16(c.V0 + 20u);
                    c.RA = 2149354196u;
                    RNO0_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.S0 != c.V0) {
                        c.A0 = 6u;
                        c.RA = 2149354216u;
                        func_801BB37C(c, m);
                    }
                }
            } else {
                c.V0 = a.ReadU8(c.V1 + 129u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.V1 + 129u, (byte)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}

#pragma warning restore CS0219
#pragma warning restore CS0164
#nullable restore
