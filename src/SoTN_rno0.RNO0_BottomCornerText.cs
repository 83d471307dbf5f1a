/*
 * Two routines run on an emulated register set (CpuContext) and PSMemory. They take arguments in
 * A0–A3, return results in V0, and save S0, S1 and RA in a frame carved from SP, restoring them
 * before return. RNO0_BottomCornerText turns an escaped byte string into a chain of fixed-size
 * records: it measures the string, obtains records through an indirect call, fills four records
 * with fixed layout values and gives one record to each nonzero byte. RNO0_EntityFloorTrap
 * advances a step/substep state machine kept in an entity record addressed by A0, spawns and
 * tracks a linked companion record, and ends every call with a collision query and shared
 * bookkeeping.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rno0 {
        /// <summary>
        /// Takes A0 = pointer to the escaped string and A1 = a flag whose low byte picks one of two
        /// layouts. It copies the string into a 64-byte buffer on the emulated stack, then writes
        /// the records that the indirect call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_BottomCornerText(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // A 96-byte frame: bytes 16..79 hold the text buffer and 80..91 the saved S0, S1 and
            // RA, which are restored at the end.
            c.SP -= 96u;
            a.WriteU32(c.SP + 84u, c.S1);
            // The flag moves to S1 so it survives the indirect call below, which may overwrite A1.
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            a.WriteU32(c.SP + 80u, c.S0);
            // S0 accumulates a width (8 per nonzero byte, 4 per zero byte) and T5 counts the
            // nonzero bytes.
            c.S0 = 0u;
            c.T5 = 0u;
            // With V0 starting at 63, the store runs before the decrement and the loop exits once
            // V0 turns negative, so exactly 64 bytes (SP+16..SP+79) are zeroed.
            c.V0 = 63u;
            a.WriteU32(c.SP + 88u, c.RA);
            while (true) {
                // Every loop in both methods polls interrupts on each pass.
                Interrupts.Poll(c, m);
                a.WriteU8(c.A1, (byte)0u);
                c.V0 = (uint)(((int)(c.V0)) - 1);
                if (((int)(c.V0)) < 0) {
                    break;
                }
                c.A1 += 1u;
            }
            c.A1 += 1u;
            // A1 goes back to the start of the buffer so the copy loop fills it from byte 0.
            c.A1 = c.SP + 16u;
            c.V0 = 255u;
            // Copy loop. A byte other than 255 is copied as is, and 255 escapes the byte after it:
            // 255 followed by 0 ends the string, while 255 followed by any other byte stores that
            // byte. Example: input 18, 0, 52, 255, 0 stores 18, 0, 52 and gives T5 = 2, S0 = 8 + 4
            // + 8 = 20.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.A0);
                if (c.V1 != c.V0) {
                    c.A0 += 1u;
                } else {
                    c.A0 += 1u;
                    c.V1 = a.ReadU8(c.A0);
                    if (c.V1 == 0) {
                        c.A0 += 1u;
                        // The terminator is neither stored nor counted, so the zeroed buffer ends
                        // the copied text.
                        break;
                    }
                    c.A0 += 1u;
                }
                a.WriteU8(c.A1, (byte)c.V1);
                // A stored zero advances the width by 4 but not the count; any other byte adds 8
                // and one count.
                if (c.V1 == 0) {
                    c.A1 += 1u;
                } else {
                    c.A1 += 1u;
                    c.T5 += 1u;
                    c.S0 += 8u;
                    continue;
                }
                c.S0 += 4u;
            }
            // The indirect call gets A0 = 6 and A1 = count + 4: one record per nonzero byte plus
            // four for the fixed pieces written below.
            c.A1 = c.T5 & 65535u;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            // The callee's address is not a constant in this code: it is a 32-bit word read from
            // memory at call time.
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 + 4u;
            c.RA = 2149343672u;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result count. They are sign-extended, so 65535 becomes
            // -1.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = 4294967295u;
            c.At = 2148073472u;
            // The sign-extended result is published to a global word whether or not it is -1.
            a.WriteU32(c.At + 29716u, c.V1);
            // A result of -1 skips all record writing and leaves only the frame restore.
            if (c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3u;
                // These writes and the ones that follow set bytes and halfwords at fixed offsets
                // in the first record of the chain.
                a.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = c.S1 & 255u;
                a.WriteU8(c.T4 + 40u, (byte)0u);
                a.WriteU8(c.T4 + 28u, (byte)0u);
                a.WriteU8(c.T4 + 16u, (byte)0u);
                a.WriteU8(c.T4 + 4u, (byte)0u);
                a.WriteU8(c.T4 + 41u, (byte)0u);
                a.WriteU8(c.T4 + 29u, (byte)0u);
                a.WriteU8(c.T4 + 17u, (byte)0u);
                a.WriteU8(c.T4 + 5u, (byte)0u);
                a.WriteU8(c.T4 + 42u, (byte)0u);
                a.WriteU8(c.T4 + 30u, (byte)0u);
                a.WriteU8(c.T4 + 18u, (byte)0u);
                // Flag low byte nonzero: offsets 18 and 6 get 175. Flag zero: offsets 17 and 5 get
                // 95, and 6 is left zeroed.
                if (c.V0 == 0) {
                    a.WriteU8(c.T4 + 6u, (byte)0u);
                } else {
                    a.WriteU8(c.T4 + 6u, (byte)0u);
                    c.V0 = 175u;
                    a.WriteU8(c.T4 + 18u, (byte)c.V0);
                    a.WriteU8(c.T4 + 6u, (byte)c.V0);
                    goto L0;
                }
                c.V0 = 95u;
                a.WriteU8(c.T4 + 17u, (byte)c.V0);
                a.WriteU8(c.T4 + 5u, (byte)c.V0);
            L0:
                c.V0 = c.S1 & 255u;
                // The start value T5 depends on the same flag. Set: it is 7 and the width grows by
                // 4. Clear: it is 212 minus the width, so start plus width lands on 212. Example:
                // width 20 unflagged gives T5 = 192 and end V1 = 212.
                if (c.V0 == 0) {
                    c.T5 = 7u;
                } else {
                    c.T5 = 7u;
                    c.S0 = c.S0 + 4u;
                    goto L1;
                }
                c.V0 = 212u;
                c.T5 = c.V0 - c.S0;
            L1:
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32u;
                c.T2 = c.T5 + 10u;
                c.T3 = c.V1 + 24u;
                a.WriteU16(c.T4 + 44u, (ushort)c.V0);
                a.WriteU16(c.T4 + 20u, (ushort)c.V0);
                c.V0 = 208u;
                a.WriteU16(c.T4 + 22u, (ushort)c.V0);
                a.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 223u;
                a.WriteU16(c.T4 + 46u, (ushort)c.V0);
                a.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 494u;
                a.WriteU16(c.T4 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                a.WriteU16(c.T4 + 50u, (ushort)c.V0);
                c.V0 = c.T5 - 6u;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                // The current start is written before T5 moves 16 ahead, where the per-byte
                // records begin.
                a.WriteU16(c.T4 + 32u, (ushort)(c.T5 & 65535u));
                a.WriteU16(c.T4 + 8u, (ushort)(c.T5 & 65535u));
                c.T5 = c.T5 + 16u;
                // Offset 0 of each record holds the address of the next one. The four fixed
                // records are reached one after another through this link, so their order matters.
                c.T4 = a.ReadU32(c.T4);
                c.V1 = c.V1 + 22u;
                // The second record takes start - 6 at offset 8, computed into V0 before the link
                // was followed.
                a.WriteU16(c.T4 + 8u, (ushort)(c.V0 & 65535u));
                c.V0 = 128u;
                a.WriteU16(c.T4 + 26u, (ushort)(c.A1 & 65535u));
                a.WriteU16(c.T4 + 14u, (ushort)(c.A0 & 65535u));
                a.WriteU16(c.T4 + 10u, (ushort)(c.T1 & 65535u));
                a.WriteU8(c.T4 + 12u, (byte)c.V0);
                a.WriteU8(c.T4 + 13u, (byte)0u);
                a.WriteU8(c.T4 + 24u, (byte)c.T0);
                a.WriteU8(c.T4 + 25u, (byte)c.A2);
                a.WriteU16(c.T4 + 38u, (ushort)c.A3);
                a.WriteU16(c.T4 + 50u, (ushort)0u);
                c.T4 = a.ReadU32(c.T4);
                c.V0 = 168u;
                a.WriteU16(c.T4 + 26u, (ushort)c.A1);
                a.WriteU16(c.T4 + 14u, (ushort)c.A0);
                // The third record takes end + 22 at offset 8 and otherwise mirrors the second
                // record's writes.
                a.WriteU16(c.T4 + 8u, (ushort)(c.V1 & 65535u));
                a.WriteU16(c.T4 + 10u, (ushort)c.T1);
                a.WriteU8(c.T4 + 12u, (byte)c.V0);
                a.WriteU8(c.T4 + 13u, (byte)0u);
                a.WriteU8(c.T4 + 24u, (byte)c.T0);
                a.WriteU8(c.T4 + 25u, (byte)c.A2);
                a.WriteU16(c.T4 + 38u, (ushort)c.A3);
                a.WriteU16(c.T4 + 50u, (ushort)0u);
                c.T4 = a.ReadU32(c.T4);
                c.V0 = 4u;
                // The fourth record takes 4 at offset 7 and the T2/T3 values computed from start
                // and end.
                a.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = 205u;
                a.WriteU16(c.T4 + 22u, (ushort)c.V0);
                a.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 225u;
                a.WriteU16(c.T4 + 46u, (ushort)c.V0);
                a.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 152u;
                a.WriteU8(c.T4 + 36u, (byte)c.V0);
                a.WriteU8(c.T4 + 12u, (byte)c.V0);
                c.V0 = 156u;
                a.WriteU8(c.T4 + 48u, (byte)c.V0);
                a.WriteU8(c.T4 + 24u, (byte)c.V0);
                c.V0 = 2u;
                a.WriteU8(c.T4 + 25u, (byte)c.V0);
                a.WriteU8(c.T4 + 13u, (byte)c.V0);
                c.V0 = 22u;
                a.WriteU16(c.T4 + 26u, (ushort)c.A1);
                a.WriteU16(c.T4 + 14u, (ushort)c.A0);
                a.WriteU16(c.T4 + 32u, (ushort)(c.T2 & 65535u));
                a.WriteU16(c.T4 + 8u, (ushort)(c.T2 & 65535u));
                a.WriteU16(c.T4 + 44u, (ushort)(c.T3 & 65535u));
                a.WriteU16(c.T4 + 20u, (ushort)c.T3);
                a.WriteU8(c.T4 + 49u, (byte)c.V0);
                a.WriteU8(c.T4 + 37u, (byte)c.V0);
                a.WriteU16(c.T4 + 38u, (ushort)c.A3);
                a.WriteU16(c.T4 + 50u, (ushort)0u);
                // A zero link after the fourth record means no per-byte records follow, so the
                // loop is skipped.
                c.T4 = a.ReadU32(c.T4);
                if (c.T4 == 0) {
                    c.A1 = c.SP + 16u;
                } else {
                    c.A1 = c.SP + 16u;
                    c.T1 = 30u;
                    c.T0 = 406u;
                    c.A0 = 8u;
                    c.A3 = 496u;
                    c.A2 = 212u;
                    // Walks the buffer from its start. A zero byte moves T5 by 4 without using a
                    // record; a nonzero byte fills the current record, moves T5 by 8 and follows
                    // the link. The loop ends only when a link is zero, not at the end of the
                    // buffer.
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8(c.A1);
                        if (c.V1 == 0) {
                            c.A1 = c.A1 + 1u;
                        } else {
                            c.A1 = c.A1 + 1u;
                            a.WriteU16(c.T4 + 8u, (ushort)(c.T5 & 65535u));
                            // The byte is split into nibbles, each scaled to a multiple of 8. For
                            // byte 52, offset 12 gets (52 & 15) << 3 = 32 and offset 13 gets (52 &
                            // 240) >> 1 = 24.
                            c.V0 = c.V1 & 15u;
                            c.V0 = c.V0 << 3;
                            a.WriteU8(c.T4 + 12u, (byte)c.V0);
                            c.V0 = c.V1 & 240u;
                            c.V0 = (uint)(((int)(c.V0)) >> 1);
                            a.WriteU16(c.T4 + 26u, (ushort)(c.T1 & 65535u));
                            a.WriteU16(c.T4 + 14u, (ushort)(c.T0 & 65535u));
                            a.WriteU8(c.T4 + 13u, (byte)c.V0);
                            a.WriteU8(c.T4 + 25u, (byte)c.A0);
                            a.WriteU8(c.T4 + 24u, (byte)c.A0);
                            a.WriteU16(c.T4 + 38u, (ushort)c.A3);
                            a.WriteU16(c.T4 + 50u, (ushort)0u);
                            a.WriteU16(c.T4 + 10u, (ushort)(c.A2 & 65535u));
                            c.T4 = a.ReadU32(c.T4);
                            c.T5 = c.T5 + 8u;
                            continue;
                        }
                        c.T5 = c.T5 + 4u;
                    } while (c.T4 != 0);
                }
                // After a successful allocation a second global word is set to 304.
                c.V0 = 304u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 29712u, c.V0);
            }
            // The saved registers come back from the same slots used on entry before SP is
            // released.
            c.RA = a.ReadU32(c.SP + 88u);
            c.S1 = a.ReadU32(c.SP + 84u);
            c.S0 = a.ReadU32(c.SP + 80u);
            c.SP += 96u;
        }
        /// <summary>
        /// Per-call update for an entity record whose address arrives in A0 and stays in S0. The
        /// halfword at +44 selects the step: 0, 1, 2, 3, 8 and 255 have handlers, and any other
        /// value goes straight to the collision tail. The halfword at +48 serves as a direction
        /// flag, with bit 256 marking the spawned companion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_EntityFloorTrap(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // A 64-byte frame saves S0, S1 and RA at 48..56.
            c.SP -= 64u;
            a.WriteU32(c.SP + 48u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 56u, c.RA);
            a.WriteU32(c.SP + 52u, c.S1);
            // The comparisons send 0 to L0, 1 to L2, 2 to the code after this block, 3 to L5, 8 to
            // L10 and 255 to L11. Values 4–7 and all others go to L13.
            c.A0 = a.ReadU16(c.S0 + 44u);
            c.A1 = 2u;
            if (c.A0 == c.A1) {
                c.V0 = (c.A0 < 3u) ? 1u : 0u;
            } else {
                c.V0 = (c.A0 < 3u) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.A0 == 0) {
                        c.V0 = 1u;
                        goto L0;
                    }
                    c.V0 = 1u;
                    if (c.A0 == c.V0) {
                        c.A0 = c.S0;
                        goto L2;
                    }
                    c.A0 = c.S0;
                    goto L13;
                }
                c.V0 = 8u;
                if (c.A0 == c.V0) {
                    c.V0 = (c.A0 < 9u) ? 1u : 0u;
                    goto L10;
                }
                c.V0 = (c.A0 < 9u) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    if (c.A0 == c.V0) {
                        c.V0 = 1u;
                        goto L5;
                    }
                    c.V0 = 1u;
                    c.A0 = c.S0;
                    goto L13;
                }
                c.V0 = 255u;
                if (c.A0 == c.V0) {
                    c.A0 = c.S0;
                    goto L11;
                }
                c.A0 = c.S0;
                goto L13;
            // Step 0 initialisation. RNO0_InitializeEntity is given a fixed address in A0.
            L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2796u;
                c.RA = 2149344476u;
                RNO0_InitializeEntity(c, m);
                // Bit 256 of +48 marks a companion created by this code. It gets +86 = 3 and jumps
                // to step 8 without spawning anything.
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = 8u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    goto L12;
                }
                // Any nonzero +48 gets +16 = 5, +86 = 2 and a decremented +36. Zero gets +16 =
                // 65531 (-5 as a halfword) and +86 = 1. Both set +18 = 2.
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 == 0) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.V1 = a.ReadU16(c.S0 + 36u);
                    c.V0 = 5u;
                    a.WriteU16(c.S0 + 86u, (ushort)c.A0);
                    a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 18u, (ushort)c.A0);
                    c.V1 = c.V1 - 1u;
                    a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                    goto L1;
                }
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 4294967291u;
                a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            // A0 and A1 are set to a pair of fixed addresses before RNO0_AllocEntity is called.
            L1:
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.V0 = 6u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 5u;
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = 80u;
                a.WriteU16(c.S0 + 66u, (ushort)c.V0);
                c.V0 = 15u;
                a.WriteU16(c.S0 + 64u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 60u, (ushort)c.V0);
                c.RA = 2149344640u;
                RNO0_AllocEntity(c, m);
                c.S1 = c.V0;
                // A zero result means nothing was allocated, so the companion setup is skipped.
                if (c.S1 == 0) {
                    c.A0 = 38u;
                    goto L12;
                }
                c.A0 = 38u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149344664u;
                // Copies from this entity (A1) into the new one (A2) with kind value 38.
                RNO0_CreateEntityFromEntity(c, m);
                // The companion gets flag 256, a back pointer to this entity at +156, and this
                // entity's +36 plus one. Example: +36 = 10 with +48 nonzero becomes 9 here, so the
                // companion gets 10.
                c.V0 = 256u;
                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                a.WriteU32(c.S1 + 156u, c.S0);
                c.V0 = a.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                goto L12;
            // Step 1 saves +2 plus a global halfword offset as a base value at +132.
            L2:
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12430u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + c.V1;
                if (c.A0 == 0) {
                    a.WriteU16(c.S0 + 132u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S0 + 132u, (ushort)c.V0);
                    // The partner is the record 188 bytes before this one when +48 is nonzero, or
                    // 188 bytes after it when +48 is zero.
                    c.S1 = c.S0 - 188u;
                    goto L3;
                }
                c.S1 = c.S0 + 188u;
            L3:
                c.V1 = a.ReadU16(c.S1 + 38u);
                c.V0 = 38u;
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                    goto L13;
                }
                c.A0 = c.S0;
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 132u);
                c.A1 = c.A0 + c.V1;
                c.V0 = c.V0 + c.A1;
                // Adding the sign bit before the arithmetic shift halves toward zero. 241 gives
                // 120, and -241 gives (-241 + 1) >> 1 = -120.
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(((int)(c.V0)) >> 1);
                if (c.V1 == 0) {
                    a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                    // The midpoint is pulled 12 toward this entity's side. The first write at +134
                    // is overwritten by this adjusted value.
                    c.V0 = c.V0 - 12u;
                    goto L4;
                }
                c.V0 = c.V0 + 12u;
            L4:
                a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 132u);
                c.V1 = a.ReadU16(c.S0 + 44u);
                // +136 gets the absolute distance between the partner's offset position and this
                // entity's base. Then the step moves to 2.
                c.A1 = c.A1 - c.V0;
                c.V1 = c.V1 + 1u;
                if (((int)(c.A1)) >= 0) {
                    c.V0 = c.A1;
                } else {
                    c.V0 = c.A1;
                    c.V0 = 0u - c.V0;
                }
                a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)(c.V1 & 65535u));
                goto L12;
            }
            // Step 2. The vertical test compares +6 with a global signed halfword.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12064u);
            // If bit 0 of the global word is clear, this step ends at once.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) {
                c.A0 = c.A0 - c.V1;
                goto L12;
            }
            c.A0 = c.A0 - c.V1;
            if (((int)(c.A0)) >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = 0u - c.V0;
            }
            // The test passes only when the vertical gap is at most 32 in either direction.
            c.V0 = (uint)((((int)(c.V0)) < 33) ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                goto L13;
            }
            c.A0 = c.S0;
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 2u);
            // The horizontal distance is measured from +2 to a global halfword. Its sign is
            // flipped when +48 is zero, so a positive value always means the same side relative to
            // the direction flag.
            c.A0 = a.ReadU16(c.S0 + 48u);
            if (c.A0 != 0) {
                c.A1 = c.V0 - c.V1;
            } else {
                c.A1 = c.V0 - c.V1;
                c.A1 = 0u - c.A1;
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 136u);
            // The step continues only if that distance is below the span stored at +136.
            c.V0 = (uint)((((int)(c.A1)) < ((int)(c.V0))) ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                goto L13;
            }
            c.A0 = c.S0;
            // A distance of zero or less skips func_801BB37C. A positive distance calls it with A0
            // = 3, then goes on to the collision tail.
            if (((int)(c.A1)) <= 0) {
                c.A1 = 7u;
                goto L14;
            }
            c.A1 = 7u;
            c.A0 = 3u;
            c.RA = 2149344984u;
            func_801BB37C(c, m);
            c.A0 = c.S0;
            goto L13;
        // Step 3 uses the substep at +46. 0 goes to L6, 1 goes to the code after the block, 2 goes
        // to L7 and 3 goes to L9.
        L5:
            c.V1 = a.ReadU16(c.S0 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 2u) ? 1u : 0u;
            } else {
                c.V0 = (c.V1 < 2u) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = c.S0;
                        goto L6;
                    }
                    c.A0 = c.S0;
                    goto L13;
                }
                if (c.V1 == c.A1) {
                    goto L7;
                }
                if (c.V1 == c.A0) {
                    c.A0 = c.S0;
                    goto L9;
                }
                c.A0 = c.S0;
                goto L13;
            // Substep 0 sets the 32-bit value at +8 to 262144, or to 4294705152 (its negation)
            // when +48 is zero. It then falls into substep 1 in the same call.
            L6:
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 != 0) {
                    c.V0 = 262144u;
                } else {
                    c.V0 = 262144u;
                    c.V0 = 4294705152u;
                }
                a.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            }
            // Substep 1 calls func_801BAAF0, then measures the offset position against the target
            // at +134, with the sign flipped when +48 is zero.
            c.RA = 2149345104u;
            func_801BAAF0(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 134u);
            c.A1 = c.V0 + c.V1;
            c.A1 = c.A0 - c.A1;
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 != 0) {
                c.A2 = c.A0;
            } else {
                c.A2 = c.A0;
                c.A1 = 0u - c.A1;
            }
            // While that distance is still non-negative, nothing else happens this call.
            if (((int)(c.A1)) >= 0) {
                c.A0 = c.S0;
                goto L13;
            }
            c.A0 = c.S0;
            // Once it turns negative, +2 snaps to the target minus the global offset, a 32-count
            // timer goes into +128, RNO0_PlaySfxPositional is called with A0 = 1653, and the
            // substep advances.
            c.A0 = 1653u;
            c.V0 = c.A2 - c.V1;
            a.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 65535u));
            c.V0 = 32u;
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.RA = 2149345180u;
            RNO0_PlaySfxPositional(c, m);
            goto L8;
        // Substep 2 clears +8 and counts +128 down. Only the 16-bit value is tested, so the
        // substep holds for 32 calls after substep 1 sets 32.
        L7:
            c.V0 = a.ReadU16(c.S0 + 128u);
            a.WriteU32(c.S0 + 8u, 0u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 128u, (ushort)(c.V0 & 65535u));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                goto L13;
            }
            c.A0 = c.S0;
            c.V0 = a.ReadU16(c.S0 + 48u);
            // When the timer expires, +8 becomes 65536 in magnitude with the opposite sign to
            // substep 0: negative when +48 is nonzero.
            if (c.V0 != 0) {
                c.V0 = 4294901760u;
            } else {
                c.V0 = 4294901760u;
                c.V0 = 65536u;
            }
            a.WriteU32(c.S0 + 8u, c.V0);
        L8:
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto L12;
        // Substep 3 is substep 1 in reverse. It targets the base at +132 and flips the sign when
        // +48 is nonzero. On arrival it snaps +2, clears +8 and calls func_801BB37C with A0 = 2.
        L9:
            c.RA = 2149345268u;
            func_801BAAF0(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 132u);
            c.A1 = c.V0 + c.V1;
            c.A1 = c.A0 - c.A1;
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 == 0) {
                c.A2 = c.A0;
            } else {
                c.A2 = c.A0;
                c.A1 = 0u - c.A1;
            }
            if (((int)(c.A1)) >= 0) {
                c.A0 = c.S0;
                goto L13;
            }
            c.A0 = c.S0;
            c.A0 = 2u;
            c.V0 = c.A2 - c.V1;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            a.WriteU32(c.S0 + 8u, 0u);
            c.RA = 2149345340u;
            func_801BB37C(c, m);
            c.A0 = c.S0;
            goto L13;
        // Step 8 runs only on the companion. It copies +2 and +6 from the parent found through the
        // pointer at +156.
        L10:
            c.S1 = a.ReadU32(c.S0 + 156u);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 + 8u);
            // When the parent's +8 is nonzero, a fixed address is called through Dispatcher.Call
            // with a fixed address in A0 and this entity in A1.
            if (c.V0 == 0) {
                c.A0 = c.S0;
                goto L13;
            }
            c.A0 = c.S0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7620u;
            c.A1 = c.S0;
            c.RA = 2149345412u;
            Dispatcher.Call(c, m, 2149296236u);
            c.A0 = c.S0;
            goto L13;
        // Step 255 prints +86 through FntPrint. It then changes +86 from two bits of a global
        // halfword: bit 128 adds 1 and bit 32 subtracts 1.
        L11:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 86u);
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 23836u;
            c.RA = 2149345440u;
            SoTN_main.FntPrint(c, m);
            // +48 latches bit 128, so holding the bit raises +86 only once until the bit clears
            // and the latch resets to 0. While the latch is set, the bit-32 check is skipped.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                    goto L13;
                }
                c.A0 = c.S0;
                c.V0 = a.ReadU16(c.S0 + 86u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S0 + 48u, (ushort)0u);
            }
            // +46 latches bit 32 in the same way for the decrement.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S0 + 46u);
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                    goto L13;
                }
                c.A0 = c.S0;
                c.V0 = a.ReadU16(c.S0 + 86u);
                c.V1 = a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                goto L13;
            }
            a.WriteU16(c.S0 + 46u, (ushort)0u);
        L12:
            c.A0 = c.S0;
        // Every path reaches the collision query with A0 = this entity, A1 = 7, A2 = 6 and A3 = 4.
        // L14 is entered with A0 and A1 already set.
        L13:
            c.A1 = 7u;
        L14:
            c.A2 = 6u;
            c.A3 = 4u;
            c.RA = 2149345604u;
            RNO0_GetPlayerCollisionWith(c, m);
            // The companion (flag 256) never applies the push below.
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V1 = c.V1 & 256u;
            if (c.V1 != 0) {
                c.V0 = c.V0 & 4u;
            } else {
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0) {
                    // When bit 4 of the collision result is set, +8 is added to two global
                    // halfwords. Only the low 16 bits of each sum are stored.
                    c.A1 = 2148073472u;
                    c.A1 = c.A1 + 29834u;
                    c.A0 = a.ReadU32(c.S0 + 8u);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 13278u);
                    c.V1 = a.ReadU16(c.A1);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 + c.A0;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 13278u, (ushort)c.V0);
                    a.WriteU16(c.A1, (ushort)c.V1);
                }
            }
            // A nonzero byte at +72 reloads the counter at +140 with 63. A nonzero counter then
            // drops by one each call.
            c.V0 = a.ReadU8(c.S0 + 72u);
            if (c.V0 == 0) {
                c.V0 = 63u;
            } else {
                c.V0 = 63u;
                a.WriteU32(c.S0 + 140u, c.V0);
            }
            c.V0 = a.ReadU32(c.S0 + 140u);
            if (c.V0 == 0) {
                c.V0 = c.V0 - 1u;
            } else {
                c.V0 = c.V0 - 1u;
                a.WriteU32(c.S0 + 140u, c.V0);
            }
            // +22 gets a base halfword plus the counter / 8. Example: reloaded to 63 and
            // decremented to 62 gives base + 7, which falls to base + 0 as the counter reaches
            // 0..7.
            c.V0 = a.ReadU32(c.S0 + 140u);
            c.V1 = 2149056512u;
            c.V1 = a.ReadU16(c.V1 + 2802u);
            c.V0 = (uint)(((int)(c.V0)) >> 3);
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16(c.S0 + 2u);
            a.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.V0 = c.V0 + c.V1;
            // +144 is recomputed every call as +2 plus the global offset.
            a.WriteU16(c.S0 + 144u, (ushort)c.V0);
            // Restores S0, S1 and RA from the frame slots and releases the 64 bytes.
            c.RA = a.ReadU32(c.SP + 56u);
            c.S1 = a.ReadU32(c.SP + 52u);
            c.S0 = a.ReadU32(c.SP + 48u);
            c.SP += 64u;
        }
    }
}
