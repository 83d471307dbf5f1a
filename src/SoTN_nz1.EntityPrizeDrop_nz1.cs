using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_nz1 {
#if false // Left out of the build (see README): needs CollectSubweapon_nz1, which nothing defines
        /// <summary>
        /// Per-frame handler for a prize-drop entity. The entity pointer arrives in A0 and stays in
        /// S0. Halfword +44 is the step that picks the jump-table entry, and +46 is a substep used
        /// only by the glow. Halfword +48 holds the params: the low 15 bits (kept in S1) are the
        /// kind, and bit 15 is tested to hold the countdown. Byte +128 is the countdown timer. The
        /// 88-byte frame holds only S0, S1 and RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPrizeDrop_nz1(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 88u;
            // S0 must be saved before it is overwritten with the entity pointer. The epilogue
            // restores it from the same slot.
            mem.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.S1 = c.V0 & 32767u;
            } else {
                c.S1 = c.V0 & 32767u;
                c.V0 = c.S1 << 2;
                // Each kind has its own animation table: word S1*4 past base + 6880. For example,
                // kind 5 reads offset 6900. Step 0 skips animation.
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 6880u);
                c.A1 = c.S0;
                c.RA = 2149258620u;
                AnimateEntity_nz1(c, m);
            }
            // Unsigned range check: step - 2 < 3 holds only for steps 2, 3 and 4, because steps 0
            // and 1 wrap to huge values. In that range a non-zero byte at +72 forces the step to
            // 5.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 2u;
            c.V0 = c.V0 < 3u ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU8(c.S0 + 72u);
                if (c.V0 == 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            // Halfword +22 is cleared on every frame. It becomes 33119 only when byte +109 is at
            // least 24, bit value 2 of the global word is clear, and the full params halfword, bit
            // 15 included, is not 1.
            c.V0 = mem.ReadU8(c.S0 + 109u);
            c.V0 = c.V0 < 24u ? 1u : 0u;
            if (c.V0 != 0u) {
                mem.WriteU16(c.S0 + 22u, (ushort)0);
            } else {
                mem.WriteU16(c.S0 + 22u, (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14140u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.V1 = mem.ReadU16(c.S0 + 48u);
                    if (c.V1 == c.V0) {
                        c.V0 = 33119u;
                    } else {
                        c.V0 = 33119u;
                        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                }
            }
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V1 < 8u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Steps below 8 index an 8-entry word table of handler addresses. Step 8 and above
                // go straight to the epilogue.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 23160u);

                uint target = c.V0;
                switch (target) {
                    case 2149258772u: {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2868u;
                        c.RA = 2149258788u;
                        InitializeEntity_nz1(c, m);
                        c.V0 = 2148073472u;
                        c.V0 = mem.ReadU16(c.V0 + 29704u);
                        mem.WriteU8(c.S0 + 24u, (byte)0);
                        c.V0 = c.V0 - 20u;
                        mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        // Kinds of 24 and above are reset to 0, in both the params and S1. Kinds
                        // 14..22 are compared with the halfword table entry chosen by the global
                        // word at +31740. A match turns the drop into kind 1. For example, kind 15
                        // against a table value of 15 becomes 1.
                        c.V0 = c.S1 < 24u ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = c.S1 - 14u;
                        } else {
                            c.V0 = c.S1 - 14u;
                            mem.WriteU16(c.S0 + 48u, (ushort)0);
                            c.S1 = 0u;
                            c.V0 = c.S1 - 14u;
                        }
                        c.V0 = c.V0 < 9u ? 1u : 0u;
                        if (c.V0 == 0u) {
                            // A0 is taken from S1 before the substitution check. It is reloaded
                            // only when the kind actually becomes 1.
                            c.A0 = c.S1 & 65535u;
                        } else {
                            c.A0 = c.S1 & 65535u;
                            c.V0 = 2148073472u;
                            c.V0 = mem.ReadU32(c.V0 + 31740u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 6780u);
                            if (c.S1 != c.V0) {
                                c.S1 = 1u;
                            } else {
                                c.S1 = 1u;
                                mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                c.A0 = c.S1 & 65535u;
                            }
                        }
                        // Only kinds 0 and 2, after the substitution above, get byte +70 set to 4.
                        // Every other kind leaves it untouched.
                        if (c.A0 == 0u) {
                            c.V0 = 2u;
                        } else {
                            c.V0 = 2u;
                            if (c.A0 != c.V0) {
                                break;
                            }
                        }
                        c.V0 = 4u;
                        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                        break;
                    }
                    case 2149258920u: {
                        // The collision probe takes signed x/y from +2/+6 and fills the buffer at
                        // SP+16. Its first word holds the hit bits tested below.
                        c.A2 = c.SP + 16u;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149258952u;
                        Dispatcher.Call(c, m, c.V0);
                        // Any of the low three result bits means the spawn point is inside
                        // something, and the drop is destroyed before it ever shows.
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 7u;
                        if (c.V0 != 0u) {
                            c.A0 = c.S0;
                            c.RA = 2149258980u;
                            DestroyEntity_nz1(c, m);
                        } else {
                            c.V0 = mem.ReadU16(c.S0 + 44u);
                            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148u);
                            c.V0 = c.V0 + 1u;
                            c.A2 = c.V1;
                            if (c.V1 == 0u) {
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            } else {
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                // The 1-based value n at +148 becomes bit (n-1)&7 of byte (n-1)>>3
                                // in the byte array below the 2147745792 base. The <<16 then >>19
                                // sign-extends the low 16 bits before the divide by 8. For
                                // example, n = 10 sets value 2 in byte 1. A zero n marks nothing.
                                c.A0 = c.A2 - 1u;
                                c.A1 = c.A0 << 16;
                                c.A1 = (uint)((int)c.A1 >> 19);
                                c.A0 = c.A0 & 7u;
                                c.V0 = 1u;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                c.V1 = mem.ReadU8(c.At - 16484u);
                                c.V0 = c.V0 << ((int)c.A0 & 31);
                                c.V1 = c.V1 | c.V0;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                mem.WriteU8(c.At - 16484u, (byte)c.V1);
                            }
                        }
                        // Only kind 0 gets -65536 stored at +132 and 2048 at +136 on leaving this
                        // step.
                        if (c.S1 != 0u) {
                            c.V0 = 4294901760u;
                            break;
                        }
                        c.V0 = 4294901760u;
                        mem.WriteU32(c.S0 + 132u, c.V0);
                        c.V0 = 2048u;
                        mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
                        break;
                    }
                    case 2149259088u: {
                        c.V0 = mem.ReadU32(c.S0 + 12u);
                        // A ceiling probe 7 units above runs only while rising (+12 negative). A
                        // hit zeroes the vertical velocity before the move.
                        if ((int)c.V0 >= 0) {
                            c.A2 = c.SP + 16u;
                        } else {
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14404u);
                            c.A1 = c.A1 - 7u;
                            c.RA = 2149259136u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            if (c.V0 != 0u) {
                                mem.WriteU32(c.S0 + 12u, (uint)0);
                            }
                        }
                        c.RA = 2149259168u;
                        MoveEntity_nz1(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 + 7u;
                        c.RA = 2149259204u;
                        Dispatcher.Call(c, m, c.V0);
                        // All kinds except 0 land only while moving down (+12 > 0). Landing zeroes
                        // both velocities, starts a 240-frame timer and goes through FallEntity
                        // and CheckFieldCollision. Kind 0 lands on any floor contact, keeps its
                        // velocity words, starts a 96-frame timer and falls through
                        // PrizeDropFall_nz1 instead.
                        if (c.S1 != 0u) {
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            bool landed = false;
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU32(c.S0 + 12u);
                                if ((int)c.V0 <= 0) {
                                    c.V0 = 240u;
                                } else {
                                    c.V0 = 240u;
                                    mem.WriteU32(c.S0 + 8u, (uint)0);
                                    mem.WriteU32(c.S0 + 12u, (uint)0);
                                    // SP+40 is 24 bytes into the probe result buffer at SP+16. The
                                    // halfword there is added to y, so the pickup sits on the
                                    // surface that was hit.
                                    c.A0 = mem.ReadU16(c.SP + 40u);
                                    c.V1 = mem.ReadU16(c.S0 + 44u);
                                    mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    c.V1 = c.V1 + 1u;
                                    c.V0 = c.V0 + c.A0;
                                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                    landed = true;
                                }
                            }
                            if (!landed) {
                                c.RA = 2149259300u;
                                FallEntity_nz1(c, m);
                            }
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 6976u;
                            c.A1 = 2u;
                            c.RA = 2149259316u;
                            CheckFieldCollision_nz1(c, m);
                            break;
                        }
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        if (c.V0 == 0u) {
                            c.V0 = 96u;
                        } else {
                            c.V0 = 96u;
                            c.A0 = mem.ReadU16(c.SP + 40u);
                            c.V1 = mem.ReadU16(c.S0 + 44u);
                            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            break;
                        }
                        c.RA = 2149259388u;
                        PrizeDropFall_nz1(c, m);
                        break;
                    }
                    case 2149259396u: {
                        c.S1 = c.S1 & 65535u;
                        c.A0 = c.S1;
                        c.RA = 2149259408u;
                        PrizeDropFall2_nz1(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 48u);
                        // While params bit 15 is set the timer is not decremented, so the pickup
                        // waits indefinitely.
                        c.V0 = c.V0 & 32768u;
                        if (c.V0 != 0u) {
                            break;
                        }
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        // The timer lives in one byte. Entering this step with 0 wraps it to 255
                        // instead of ending the wait.
                        c.V0 = c.V0 - 1u;
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u) {
                            break;
                        }
                        // When the wait ends, kind 0 gets 64 frames in the next step and all other
                        // kinds get 80.
                        if (c.S1 != 0u) {
                            c.V0 = 80u;
                        } else {
                            c.V0 = 80u;
                            c.V0 = 64u;
                        }
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    }
                    case 2149259492u: {
                        c.A0 = c.S1;
                        c.RA = 2149259500u;
                        PrizeDropFall2_nz1(c, m);
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        // Adding 255 and keeping the low byte subtracts 1; for example, 1 + 255 =
                        // 256 leaves 0, and the drop is destroyed.
                        c.V1 = c.V0 + 255u;
                        c.V0 = c.V1;
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u) {
                            c.V0 = c.V1 & 2u;
                            c.A0 = c.S0;
                            c.RA = 2149259708u;
                            DestroyEntity_nz1(c, m);
                            break;
                        }
                        // Halfword +86 is cleared only on frames where bit value 2 of the new
                        // timer is set, which is two frames out of every four. For example, 7 to 6
                        // clears it and 6 to 5 does not.
                        c.V0 = c.V1 & 2u;
                        if (c.V0 == 0u) {
                            break;
                        }
                        mem.WriteU16(c.S0 + 86u, (ushort)0);
                        break;
                    }
                    case 2149259548u: {
                        // Kind ranges: 0–1 heart, 2–11 gold, 12 heart vessel, 13 dummy, 14–22
                        // subweapon, and 23 the fixed routine at 2149258436. Anything higher is
                        // simply destroyed. The kind is passed in A0.
                        c.A0 = c.S1 & 65535u;
                        c.V0 = c.A0 < 2u ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 < 12u ? 1u : 0u;
                        } else {
                            c.V0 = c.A0 < 12u ? 1u : 0u;
                            c.RA = 2149259572u;
                            CollectHeart_nz1(c, m);
                            break;
                        }
                        if (c.V0 == 0u) {
                            c.V0 = 12u;
                        } else {
                            c.V0 = 12u;
                            c.RA = 2149259596u;
                            CollectGold_nz1(c, m);
                            break;
                        }
                        if (c.A0 != c.V0) {
                            c.V0 = c.A0 < 14u ? 1u : 0u;
                        } else {
                            c.V0 = c.A0 < 14u ? 1u : 0u;
                            c.RA = 2149259620u;
                            CollectHeartVessel_nz1(c, m);
                            break;
                        }
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 < 23u ? 1u : 0u;
                        } else {
                            c.V0 = c.A0 < 23u ? 1u : 0u;
                            c.RA = 2149259644u;
                            CollectDummy_nz1(c, m);
                            break;
                        }
                        if (c.V0 == 0u) {
                            c.V0 = 23u;
                        } else {
                            c.V0 = 23u;
                            c.RA = 2149259668u;
                            CollectSubweapon_nz1(c, m);
                            break;
                        }
                        if (c.A0 == c.V0) {
                            c.RA = 2149259692u;
                            Dispatcher.Call(c, m, 2149258436u);
                            break;
                        }
                        c.A0 = c.S0;
                        c.RA = 2149259708u;
                        DestroyEntity_nz1(c, m);
                        break;
                    }
                    case 2149259716u: {
                        c.V1 = mem.ReadU16(c.S0 + 46u);
                        c.V0 = 1u;
                        if (c.V1 == c.V0) {
                            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                            c.RA = 2149260084u;
                            MoveEntity_nz1(c, m);
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14404u);
                            c.A1 = c.A1 + 7u;
                            c.RA = 2149260120u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            bool landed = false;
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU32(c.S0 + 12u);
                                if ((int)c.V0 > 0) {
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    c.V1 = mem.ReadU16(c.S0 + 46u);
                                    mem.WriteU32(c.S0 + 8u, (uint)0);
                                    mem.WriteU32(c.S0 + 12u, (uint)0);
                                    c.A0 = mem.ReadU16(c.SP + 40u);
                                    c.V1 = c.V1 + 1u;
                                    c.V0 = c.V0 + c.A0;
                                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                                    landed = true;
                                }
                            }
                            if (!landed) {
                                c.RA = 2149260204u;
                                FallEntity_nz1(c, m);
                            }
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 6976u;
                            c.A1 = 2u;
                            c.RA = 2149260220u;
                            CheckFieldCollision_nz1(c, m);
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138u);
                            mem.WriteU16(c.S0 + 86u, (ushort)0);
                            // While +138 is non-zero it only counts down. At zero the quad is
                            // pinned to a 2x2 box around the entity: corners (x-1,y-1), (x+1,y-1),
                            // (x-1,y+1) and (x+1,y+1).
                            if (c.V0 == 0u) {
                                c.V1 = c.V0;
                                c.V1 = mem.ReadU32(c.S0 + 100u);
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 + 28652u;
                                // Primitive records are 52 bytes apart: ((i*3)*4 + i)*4 = 52*i.
                                // For example, index 3 lands 156 bytes past the 2148007936 + 28652
                                // base. Each record has four corners at a 12-byte stride, with
                                // bytes at +4..+6 and x/y halfwords at +8/+10.
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = mem.ReadU16(c.S0 + 2u);
                                c.A1 = c.V0 + c.A0;
                                c.V1 = c.V1 - 1u;
                                mem.WriteU16(c.A1 + 32u, (ushort)c.V1);
                                mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
                                c.V0 = mem.ReadU16(c.S0 + 2u);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                                mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 6u);
                                c.V0 = c.V0 - 1u;
                                mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                                mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 6u);
                                c.V1 = 55u;
                                mem.WriteU16(c.A1 + 50u, (ushort)c.V1);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
                                mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1u;
                                mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                            }
                        } else {
                            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                            if (c.V0 != 0u) {
                                // Same subweapon substitution as the init step. Here it changes
                                // only the params and S1, and +86 is cleared either way.
                                if (c.V1 == 0u) {
                                    c.V0 = c.S1 - 14u;
                                    c.V0 = c.V0 < 9u ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        mem.WriteU16(c.S0 + 86u, (ushort)0);
                                    } else {
                                        mem.WriteU16(c.S0 + 86u, (ushort)0);
                                        c.V0 = 2148073472u;
                                        c.V0 = mem.ReadU32(c.V0 + 31740u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.V0 = mem.ReadU16(c.At + 6780u);
                                        if (c.S1 == c.V0) {
                                            c.S1 = 1u;
                                            mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                        }
                                    }
                                    c.A0 = 4u;
                                    c.V0 = 2147745792u;
                                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                                    c.A1 = 1u;
                                    c.RA = 2149259860u;
                                    Dispatcher.Call(c, m, c.V0);
                                    // The allocator result is sign-extended from 16 bits, and -1
                                    // means nothing was handed out. In that case the substep stays
                                    // 0, so the allocation is tried again on the next frame.
                                    c.V0 = c.V0 << 16;
                                    c.A0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = 4294967295u;
                                    if (c.A0 == c.V0) {
                                        c.V0 = c.A0 << 1;
                                    } else {
                                        c.V0 = c.A0 << 1;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 2;
                                        c.V1 = 2148007936u;
                                        c.V1 = c.V1 + 28652u;
                                        c.A1 = c.V0 + c.V1;
                                        c.V0 = mem.ReadU32(c.S0 + 52u);
                                        c.V1 = 8388608u;
                                        mem.WriteU32(c.S0 + 100u, c.A0);
                                        c.V0 = c.V0 | c.V1;
                                        mem.WriteU32(c.S0 + 52u, c.V0);
                                        // This sets up the glow primitive. The four corner byte
                                        // groups start at 128, and +38 is one more than the
                                        // entity's +36. Writing the index at +100 lets later steps
                                        // find the record.
                                        c.V0 = 26u;
                                        mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                                        c.V0 = 368u;
                                        mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                                        c.V0 = 32u;
                                        mem.WriteU8(c.A1 + 49u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 37u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 48u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                                        c.V0 = 128u;
                                        mem.WriteU8(c.A1 + 42u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 30u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 18u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 6u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 41u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 29u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 17u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 5u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 40u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 28u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 16u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 4u, (byte)c.V0);
                                        c.V0 = 8u;
                                        mem.WriteU8(c.A1 + 25u, (byte)0);
                                        mem.WriteU8(c.A1 + 13u, (byte)0);
                                        mem.WriteU8(c.A1 + 36u, (byte)0);
                                        mem.WriteU8(c.A1 + 12u, (byte)0);
                                        mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 36u);
                                        c.V0 = c.V0 + 1u;
                                        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 46u);
                                        c.V0 = c.V0 + 1u;
                                        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                    }
                                } else {
                                    c.V0 = c.S1 - 14u;
                                }
                            } else {
                                c.V0 = 2u;
                                if (c.V1 == c.V0) {
                                    c.A0 = c.S1;
                                    c.RA = 2149260376u;
                                    PrizeDropFall2_nz1(c, m);
                                    c.V1 = mem.ReadU32(c.S0 + 100u);
                                    c.A0 = mem.ReadU16(c.S0 + 138u);
                                    c.V0 = c.V1 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V1 = 2148007936u;
                                    c.V1 = c.V1 + 28652u;
                                    c.A1 = c.V0 + c.V1;
                                    c.A0 = c.A0 + 1u;
                                    c.V1 = c.A0;
                                    c.V0 = c.A0 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    // The glow grows for 16 frames and then shrinks for 16, with n
                                    // at +138 counting up by one per frame. While n is 16 or less
                                    // the half-size is n. From 17 on it is 32 - n, and each of the
                                    // three corner bytes drops by 8. Starting from the 128 written
                                    // when the glow was set up, the sixteen frames n = 17..32 take
                                    // those bytes to exactly 0 as the half-size reaches 0.
                                    c.V0 = (int)c.V0 < 17 ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
                                        c.V1 = 32u;
                                        c.A2 = c.V1 - c.A0;
                                        c.V0 = mem.ReadU8(c.A1 + 40u);
                                        c.V1 = mem.ReadU8(c.A1 + 41u);
                                        c.A0 = mem.ReadU8(c.A1 + 42u);
                                        c.V0 = c.V0 - 8u;
                                        c.V1 = c.V1 - 8u;
                                        c.A0 = c.A0 - 8u;
                                        mem.WriteU8(c.A1 + 40u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 28u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 16u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 4u, (byte)c.V0);
                                        mem.WriteU8(c.A1 + 41u, (byte)c.V1);
                                        mem.WriteU8(c.A1 + 29u, (byte)c.V1);
                                        mem.WriteU8(c.A1 + 17u, (byte)c.V1);
                                        mem.WriteU8(c.A1 + 5u, (byte)c.V1);
                                        mem.WriteU8(c.A1 + 42u, (byte)c.A0);
                                        mem.WriteU8(c.A1 + 30u, (byte)c.A0);
                                        mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                                        mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                                    } else {
                                        mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
                                        c.A2 = c.V1;
                                        mem.WriteU16(c.S0 + 86u, (ushort)0);
                                    }
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 = c.V0 - c.A2;
                                    mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
                                    mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 = c.A2 + c.V0;
                                    mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                                    mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    c.V0 = c.V0 - c.A2;
                                    mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                                    mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    c.V0 = c.A2 + c.V0;
                                    mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
                                    mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138u);
                                    c.V0 = 32u;
                                    // At n = 32 the glow ends. The primitive index at +100 goes to
                                    // the routine behind the -14412 pointer, and the timer becomes
                                    // 208. The step is forced to 3 directly rather than
                                    // incremented, the substep is reset to 0, and the flag bit set
                                    // when the primitive was taken is cleared.
                                    if (c.V1 == c.V0) {
                                        c.A0 = mem.ReadU32(c.S0 + 100u);
                                        c.V0 = 2147745792u;
                                        c.V0 = mem.ReadU32(c.V0 - 14412u);
                                        c.RA = 2149260656u;
                                        Dispatcher.Call(c, m, c.V0);
                                        // 4286513152 | 65535 masks off only bit 8388608, the same
                                        // bit ORed into +52 when the primitive was obtained.
                                        c.A0 = 4286513152u;
                                        c.A0 = c.A0 | 65535u;
                                        c.V1 = mem.ReadU32(c.S0 + 52u);
                                        c.V0 = 208u;
                                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                                        c.V0 = 3u;
                                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                        mem.WriteU16(c.S0 + 46u, (ushort)0);
                                        c.V1 = c.V1 & c.A0;
                                        mem.WriteU32(c.S0 + 52u, c.V1);
                                    }
                                }
                            }
                        }
                        break;
                    }
                    // A non-zero global word at -13920 turns this item into a prize drop. The
                    // update pointer at +40 is replaced, the params are cleared, +38 becomes 3 and
                    // the step is reset. The prize-drop handler then runs once straight away for
                    // this frame.
                    case 2149261264u: {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 13920u);
                        if (c.V0 == 0u) {
                            c.A0 = 0u;
                        } else {
                            c.A0 = 0u;
                            c.V0 = 2149253120u;
                            c.V0 = c.V0 + 5436u;
                            mem.WriteU32(c.S0 + 40u, c.V0);
                            c.V0 = 3u;
                            mem.WriteU16(c.S0 + 48u, (ushort)0);
                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            c.RA = 2149261312u;
                            SetStep_nz1(c, m);
                            c.A0 = c.S0;
                            c.RA = 2149261320u;
                            EntityPrizeDrop_nz1(c, m);
                            PrizeDropRestoreFrame_nz1(c, mem);
                            return;
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2868u;
                        c.RA = 2149261344u;
                        InitializeEntity_nz1(c, m);
                        mem.WriteU16(c.S0 + 124u, (ushort)0);
                        PrizeDropItemTail_nz1(c, m, mem);
                        return;
                    }
                    case 2149261352u: {
                        c.A2 = c.SP + 16u;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149261384u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 7u;
                        if (c.V0 != 0u) {
                            c.S1 = 0u;
                            PrizeDropDestroyTail_nz1(c, m, mem);
                            return;
                        }
                        c.S1 = 0u;
                        c.S5 = 2149318656u;
                        c.S5 = c.S5 + 8960u;
                        // This scans the 32-entry halfword table at 2149318656 + 8960 for the
                        // first zero slot, with (S1<<16)>>15 giving the slot's byte offset. S1
                        // ends at 32 when every slot is taken, and the item is then destroyed.
                        c.V0 = c.S1 << 16;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V0 = c.V0 + c.S5;
                            c.V0 = mem.ReadU16(c.V0);
                            if (c.V0 == 0u) {
                                c.V0 = c.S1 + 1u;
                                break;
                            }
                            c.V0 = c.S1 + 1u;
                            c.S1 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V0 = c.S1 << 16;
                        }
                        c.V0 = c.S1 << 16;
                        c.S4 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.S4 < 32 ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148u);
                            if (c.V0 == 0u) {
                                c.A0 = c.V0;
                            } else {
                                c.A0 = c.V0;
                                c.A0 = c.A0 - 1u;
                                c.A1 = c.A0 << 16;
                                c.A1 = (uint)((int)c.A1 >> 19);
                                c.A0 = c.A0 & 7u;
                                c.V0 = 1u;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                c.V1 = mem.ReadU8(c.At - 16484u);
                                c.V0 = c.V0 << ((int)c.A0 & 31);
                                c.V1 = c.V1 | c.V0;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                mem.WriteU8(c.At - 16484u, (byte)c.V1);
                            }
                            c.A0 = 4u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14408u);
                            c.A1 = 1u;
                            c.RA = 2149261576u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.S3 = (uint)((int)c.V0 >> 16);
                            c.V0 = 4294967295u;
                            // With no primitive available the item is destroyed, even though the
                            // slot was not claimed and the +148 bit is already marked.
                            if (c.S3 != c.V0) {
                                c.V1 = 8388608u;
                                c.V0 = mem.ReadU32(c.S0 + 52u);
                                mem.WriteU32(c.S0 + 100u, c.S3);
                                c.V0 = c.V0 | c.V1;
                                mem.WriteU32(c.S0 + 52u, c.V0);
                                c.V0 = c.S4 << 1;
                                c.V0 = c.V0 + c.S5;
                                c.V1 = 480u;
                                // Writing 480 claims the slot. Its index is kept at +140 so that
                                // later steps can update it.
                                mem.WriteU16(c.V0, (ushort)c.V1);
                                // S2 is used as it arrives and is not set in this routine. Values
                                // of 169 and above index the 32-byte table at -14284 after
                                // subtracting 169, and lower values index the 52-byte table at
                                // -14288. For example, 170 reads entry 1 at byte 32, and 2 reads
                                // byte 104.
                                c.V1 = c.S2 & 65535u;
                                c.V0 = c.V1 < 169u ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
                                    c.S2 = c.S2 - 169u;
                                    c.V0 = c.S2 & 65535u;
                                    c.V1 = 2147745792u;
                                    c.V1 = mem.ReadU32(c.V1 - 14284u);
                                    c.V0 = c.V0 << 5;
                                    c.V0 = c.V0 + c.V1;
                                    c.A0 = mem.ReadU16(c.V0 + 24u);
                                    c.A1 = mem.ReadU16(c.V0 + 26u);
                                } else {
                                    mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
                                    c.V0 = c.V1 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = 2147745792u;
                                    c.V1 = mem.ReadU32(c.V1 - 14288u);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.A0 = mem.ReadU16(c.V0 + 44u);
                                    c.A1 = mem.ReadU16(c.V0 + 46u);
                                }
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14292u);
                                c.A2 = c.S4;
                                c.RA = 2149261760u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = c.S3 << 1;
                                c.V0 = c.V0 + c.S3;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.S3;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936u;
                                c.V1 = c.V1 + 28652u;
                                c.A3 = c.V0 + c.V1;
                                // The claimed slot sets the corner bytes: (slot&7)*16 for one pair
                                // and (slot&24)*2 for the other, plus 464 + slot at +14. For
                                // example, slot 10 gives 33/47 and 145/159.
                                c.V1 = c.S1;
                                c.A0 = c.V1 & 7u;
                                c.A0 = c.A0 << 4;
                                c.A1 = c.A0 | 1u;
                                c.A0 = c.A0 | 15u;
                                c.V1 = c.V1 & 24u;
                                c.V1 = c.V1 << 1;
                                c.A2 = c.V1 | 129u;
                                c.V1 = c.V1 | 143u;
                                c.V0 = 26u;
                                mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
                                c.V0 = c.S1 + 464u;
                                mem.WriteU8(c.A3 + 49u, (byte)c.V1);
                                mem.WriteU8(c.A3 + 37u, (byte)c.V1);
                                c.V1 = 128u;
                                mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
                                c.V0 = 6u;
                                mem.WriteU8(c.A3 + 36u, (byte)c.A1);
                                mem.WriteU8(c.A3 + 12u, (byte)c.A1);
                                mem.WriteU8(c.A3 + 48u, (byte)c.A0);
                                mem.WriteU8(c.A3 + 24u, (byte)c.A0);
                                mem.WriteU8(c.A3 + 25u, (byte)c.A2);
                                mem.WriteU8(c.A3 + 13u, (byte)c.A2);
                                mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
                                mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 44u);
                                // Halfword +124 starts at 128. The shared tail counts it down and
                                // passes it to BlinkItem_nz1.
                                mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                PrizeDropItemTail_nz1(c, m, mem);
                                return;
                            }
                            c.V1 = 8388608u;
                        }
                        c.A0 = c.S0;
                        c.RA = 2149261604u;
                        DestroyEntity_nz1(c, m);
                        PrizeDropRestoreFrame_nz1(c, mem);
                        return;
                    }
                    case 2149261904u: {
                        c.V0 = mem.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 >= 0) {
                            c.A2 = c.SP + 16u;
                        } else {
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14404u);
                            c.A1 = c.A1 - 7u;
                            c.RA = 2149261952u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            if (c.V0 != 0u) {
                                mem.WriteU32(c.S0 + 12u, (uint)0);
                            }
                        }
                        c.RA = 2149261984u;
                        MoveEntity_nz1(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 + 7u;
                        c.RA = 2149262020u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        bool landed = false;
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU32(c.S0 + 12u);
                            if ((int)c.V0 <= 0) {
                                c.V0 = 240u;
                            } else {
                                c.V0 = 240u;
                                mem.WriteU32(c.S0 + 8u, (uint)0);
                                mem.WriteU32(c.S0 + 12u, (uint)0);
                                c.A0 = mem.ReadU16(c.SP + 40u);
                                c.V1 = mem.ReadU16(c.S0 + 44u);
                                mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 6u);
                                c.V1 = c.V1 + 1u;
                                c.V0 = c.V0 + c.A0;
                                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                landed = true;
                            }
                        }
                        if (!landed) {
                            c.RA = 2149262108u;
                            FallEntity_nz1(c, m);
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 6976u;
                        c.A1 = 2u;
                        c.RA = 2149262124u;
                        CheckFieldCollision_nz1(c, m);
                        PrizeDropItemTail_nz1(c, m, mem);
                        return;
                    }
                    case 2149262132u: {
                        c.A0 = 1u;
                        c.RA = 2149262140u;
                        PrizeDropFall2_nz1(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 & 32768u;
                        // While params bit 15 is set the countdown holds, and the claimed slot is
                        // rewritten to 16 on every frame.
                        if (c.V0 != 0u) {
                            c.V1 = 16u;
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149318656u;
                            c.At = c.At + c.V0;
                            mem.WriteU16(c.At + 8960u, (ushort)c.V1);
                            PrizeDropItemTail_nz1(c, m, mem);
                            return;
                        }
                        c.V1 = 16u;
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u) {
                            c.V1 = 80u;
                            PrizeDropItemTail_nz1(c, m, mem);
                            return;
                        }
                        c.V1 = 80u;
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        mem.WriteU8(c.S0 + 128u, (byte)c.V1);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        PrizeDropItemTail_nz1(c, m, mem);
                        return;
                    }
                    case 2149262240u: {
                        c.A0 = 1u;
                        c.RA = 2149262248u;
                        PrizeDropFall2_nz1(c, m);
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        c.A0 = c.V0 + 255u;
                        c.V0 = c.A0;
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u) {
                            PrizeDropDestroyTail_nz1(c, m, mem);
                            return;
                        }
                        c.V1 = mem.ReadU32(c.S0 + 100u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A3 = c.V0 + c.V1;
                        // The primitive's +50 alternates between 8 and 2 on bit value 2 of the new
                        // timer, changing every two frames.
                        c.V0 = c.A0 & 2u;
                        if (c.V0 == 0u) {
                            c.V0 = 8u;
                            c.V0 = 2u;
                            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        } else {
                            c.V0 = 8u;
                            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        }
                        PrizeDropItemTail_nz1(c, m, mem);
                        return;
                    }
                    case 2149262352u: {
                        c.S1 = 2148073472u;
                        c.S1 = c.S1 + 29712u;
                        // A non-zero word at +29712 means an earlier primitive, whose index is at
                        // +29716, is still held. It is passed on and the word is zeroed before the
                        // name is shown.
                        c.V0 = mem.ReadU32(c.S1);
                        if (c.V0 != 0u) {
                            c.A0 = 2148073472u;
                            c.A0 = mem.ReadU32(c.A0 + 29716u);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14412u);
                            c.RA = 2149262404u;
                            Dispatcher.Call(c, m, c.V0);
                            mem.WriteU32(c.S1, (uint)0);
                        }
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 1660u;
                        c.RA = 2149262428u;
                        Dispatcher.Call(c, m, c.V0);
                        // Same two-table split as the setup step. A1 is 2 for the 32-byte table
                        // and 0 for the 52-byte one. The record's first word is kept in S1 and
                        // passed to BottomCornerText_nz1.
                        c.A0 = c.S2 & 65535u;
                        c.V0 = c.A0 < 169u ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 << 1;
                            c.S2 = c.S2 - 169u;
                            c.A0 = c.S2 & 65535u;
                            c.A1 = 2u;
                            c.V1 = 2147745792u;
                            c.V1 = mem.ReadU32(c.V1 - 14284u);
                            c.V0 = c.A0 << 5;
                        } else {
                            c.V0 = c.A0 << 1;
                            c.A1 = 0u;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V1 = 2147745792u;
                            c.V1 = mem.ReadU32(c.V1 - 14288u);
                            c.V0 = c.V0 << 2;
                        }
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 2147745792u;
                        c.V1 = mem.ReadU32(c.V1 - 14260u);
                        c.S1 = mem.ReadU32(c.V0);
                        c.RA = 2149262524u;
                        Dispatcher.Call(c, m, c.V1);
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.RA = 2149262536u;
                        BottomCornerText_nz1(c, m);
                        PrizeDropDestroyTail_nz1(c, m, mem);
                        return;
                    }
                    // Any other table target is called through the dispatcher, and this handler
                    // returns straight after it.
                    default: {
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
            }
            // This restores what the prologue saved at SP+72..80.
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
            return;
        }
#endif

        /// <summary>
        /// The entity is destroyed first, and then the shared blink tail and frame restore still
        /// run.
        /// </summary>
        private static void PrizeDropDestroyTail_nz1(CpuContext c, IMemory m, PSMemory mem) {
            c.A0 = c.S0;
            c.RA = 2149262544u;
            DestroyEntity_nz1(c, m);
            PrizeDropItemTail_nz1(c, m, mem);
        }

        /// <summary>
        /// The blink countdown at +124 runs only from step 2 on. It stops at 0 rather than
        /// wrapping, and BlinkItem_nz1 gets the value left after the decrement.
        /// </summary>
        private static void PrizeDropItemTail_nz1(CpuContext c, IMemory m, PSMemory mem) {
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = mem.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 2149262608u;
                BlinkItem_nz1(c, m);
            }
            PrizeDropRestoreFrame_nz1(c, mem);
        }

        /// <summary>
        /// This reloads RA and S0–S5 from SP+64..88 and pops a 96-byte frame.
        /// </summary>
        private static void PrizeDropRestoreFrame_nz1(CpuContext c, PSMemory mem) {
            c.RA = mem.ReadU32(c.SP + 88u);
            c.S5 = mem.ReadU32(c.SP + 84u);
            c.S4 = mem.ReadU32(c.SP + 80u);
            c.S3 = mem.ReadU32(c.SP + 76u);
            c.S2 = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
