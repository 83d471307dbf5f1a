/*
 * Runs one update pass for an object whose record address arrives in A0, driving a state machine
 * kept in the halfword at +44. Each pass first handles a flag-gated pre-step. It then looks up the
 * handler for the current state in a jump table and runs one case block. Most blocks fall into a
 * shared tail that repositions linked records with a cos/sin offset. The case run from the table
 * position L0 builds a linked list of records and stores its first and third entries at +124 and
 * +128; later cases and the tail read those pointers back. One case keeps a sub-state in +46 that
 * is dispatched through a second table.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Every effect of this method is written to memory or to the fields of c; no value is
        /// returned. It keeps five callee-saved registers in a 48-byte frame for the length of the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C4F9C(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory passed in to be a PSMemory; any other implementation
            // makes the cast throw InvalidCastException.
            PSMemory a = (PSMemory)m;
            // Reserves 48 bytes of stack; RA, S3, S2, S1 and S0 go into the slots at 40 down to
            // 24, and the block at L18 reads them back from the same slots.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 32u, c.S2);
            // S2 holds the object's record address for the whole method, and every field offset
            // below is relative to it. Because it is a callee-saved register, it stays valid
            // across all the calls made here.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S3);
            a.WriteU32(c.SP + 28u, c.S1);
            a.WriteU32(c.SP + 24u, c.S0);
            // The pre-step needs bit 0x100 of the word at +52 to be set and a state below 8; it
            // then calls the routine at that fixed address with A0 = 8.
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 44u);
                // The halfword is read unsigned, so the signed test passes only for states 0
                // through 7.
                c.V0 = ((int)(c.V0) < 8) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = 8u;
                    c.RA = 2149339112u;
                    Dispatcher.Call(c, m, 2149285640u);
                }
            }
            // Reads +44 again after the possible call, so any change that call made to the state
            // is seen by the dispatch below.
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = ((int)(c.V1) < 9) ? 1u : 0u;
            // States 9 and up have no table entry and go straight to the shared tail at L17.
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The handler address is the word at base + 436 + 4 × state; for example, state 3
                // reads base + 448.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 436u);
                uint switchValue0 = c.V0;
                // The loaded address is matched against the known case-block addresses. A match on
                // the L17 address means that state runs only the tail.
                if (switchValue0 <= 2149339672u) { if (switchValue0 <= 2149339488u) { if (switchValue0 == 2149339156u) {
                        goto L0;
                    } if (switchValue0 == 2149339488u) {
                        goto L1;
                    } } else { if (switchValue0 == 2149339532u) {
                        goto L2;
                    } if (switchValue0 == 2149339672u) {
                        goto L3;
                    } } } else if (switchValue0 <= 2149340280u) { if (switchValue0 == 2149340256u) {
                        goto L8;
                    } if (switchValue0 == 2149340280u) {
                        goto L9;
                    } } else { if (switchValue0 == 2149340356u) {
                        goto L10;
                    } if (switchValue0 == 2149340948u) {
                        goto L17;
                    } }
                // Any address that is not matched is handed to the dispatcher, and the method
                // returns right after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
                    L0: ;
                // Case L0 starts by passing RNO3_InitializeEntity the data block at offset 2564
                // from that base, then sets fields 16 and 18 of the record.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2564u;
                c.RA = 2149339172u;
                RNO3_InitializeEntity(c, m);
                c.A0 = 4u;
                c.V0 = 1u;
                a.WriteU16(c.S2 + 16u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = a.ReadU16(c.S2 + 36u);
                // The value 4294967289 is −7 as a 32-bit number, so the halfword at +18 receives
                // 0xFFF9.
                c.V1 = 4294967289u;
                a.WriteU16(c.S2 + 18u, (ushort)((c.V1 & 0xFFFFu)));
                // Lowers +36 by 8 (for example, 100 becomes 92). The record values below are
                // derived from this lowered value.
                c.V0 = c.V0 - 8u;
                a.WriteU16(c.S2 + 36u, (ushort)((c.V0 & 0xFFFFu)));
                // Makes an indirect call through a function pointer held in a global word, with A0
                // = 4 and A1 = 3. The low 16 bits of the result are sign-extended to form an
                // index.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149339224u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = uint.MaxValue;
                // An index of −1 skips all the list setup and goes to L16, which finishes the
                // object without running the tail.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L16;
                }
                // Multiplies the index by 52 through shifts and adds: 2a, then 3a, then 12a, then
                // 13a, then 52a. For example, index 3 gives 156 bytes past the table base.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.S3 = 0u;
                c.T4 = 20u;
                c.T3 = 592u;
                c.T0 = 72u;
                c.A3 = 128u;
                c.A2 = 34u;
                c.T2 = 65535u;
                c.T1 = 8u;
                // Stores the index at +100 and the first record's address at +124, then sets bit
                // 0x800000 in the flags at +52.
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S2 + 100u, c.A0);
                a.WriteU32(c.S2 + 124u, c.A1);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S2 + 52u, c.V0);
                // Runs two passes, because S3 goes 0, 1, 2. Each pass fills one record and then
                // follows the next-record link stored at that record's offset 0, so A1 ends up
                // pointing at the third record.
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A1 + 26u, (ushort)((c.T4 & 0xFFFFu)));
                    a.WriteU16(c.A1 + 14u, (ushort)((c.T3 & 0xFFFFu)));
                    a.WriteU8(c.A1 + 36u, (byte)c.T0);
                    a.WriteU8(c.A1 + 12u, (byte)c.T0);
                    a.WriteU8(c.A1 + 48u, (byte)c.A3);
                    a.WriteU8(c.A1 + 24u, (byte)c.A3);
                    a.WriteU8(c.A1 + 25u, 0);
                    a.WriteU8(c.A1 + 13u, 0);
                    a.WriteU8(c.A1 + 49u, (byte)c.A2);
                    a.WriteU8(c.A1 + 37u, (byte)c.A2);
                    c.V0 = a.ReadU16(c.S2 + 36u);
                    c.S3 = c.S3 + 1u;
                    a.WriteU16(c.A1 + 50u, (ushort)((c.T1 & 0xFFFFu)));
                    // Adding T2 = 65535 and keeping the low 16 bits subtracts one, so +36 = 99
                    // gives 99 − 1 = 98 at record +38 if +36 was 99, i.e. the record stores one
                    // less than the object's +36.
                    c.V0 = c.V0 + c.T2;
                    a.WriteU16(c.A1 + 38u, (ushort)((c.V0 & 0xFFFFu)));
                    c.V0 = ((int)(c.S3) < 2) ? 1u : 0u;
                    c.A1 = a.ReadU32(c.A1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = 20u;
                }
                c.V0 = 20u;
                // The third record is remembered at +128 and receives its own set of values; its
                // +38 is the object's +36 minus 2.
                a.WriteU32(c.S2 + 128u, c.A1);
                a.WriteU16(c.A1 + 26u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = 592u;
                a.WriteU16(c.A1 + 14u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = 24u;
                a.WriteU8(c.A1 + 48u, (byte)c.V0);
                a.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 48u;
                a.WriteU8(c.A1 + 25u, (byte)c.V0);
                a.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 82u;
                a.WriteU8(c.A1 + 36u, 0);
                a.WriteU8(c.A1 + 12u, 0);
                a.WriteU8(c.A1 + 49u, (byte)c.V0);
                a.WriteU8(c.A1 + 37u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S2 + 36u);
                c.V1 = 8u;
                a.WriteU16(c.A1 + 50u, (ushort)((c.V1 & 0xFFFFu)));
                c.V0 = c.V0 - 2u;
                a.WriteU16(c.A1 + 38u, (ushort)((c.V0 & 0xFFFFu)));
                goto L17;
                    L1: ;
                // Case L1 calls a fixed routine with the data at offset 10420. If bit 0 of the
                // result is set, it calls the routine used by the pre-step with A0 = 2.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10420u;
                c.RA = 2149339504u;
                Dispatcher.Call(c, m, 2149283544u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L17;
                }
                c.A0 = 2u;
                c.RA = 2149339524u;
                Dispatcher.Call(c, m, 2149285640u);
                goto L17;
                    L2: ;
                // Case L2 animates with the data at offset 10708. It then clears +60 and calls the
                // same routine with A0 = 3 when the player is close.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10708u;
                c.A1 = c.S2;
                c.RA = 2149339548u;
                RNO3_AnimateEntity(c, m);
                c.RA = 2149339556u;
                RNO3_GetDistanceToPlayerX(c, m);
                // The comparison is signed, so every negative distance also passes the "< 160"
                // test.
                c.V0 = ((int)(c.V0) < 160) ? 1u : 0u;
                if (c.V0 != 0u) {
                    a.WriteU16(c.S2 + 60u, 0);
                    c.A0 = 3u;
                    c.RA = 2149339580u;
                    Dispatcher.Call(c, m, 2149285640u);
                }
                // A new object is spawned only while bit 0x100 of +52 is set; otherwise this case
                // ends at the tail.
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    goto L17;
                }
                // RNO3_AllocEntity is given a range that starts at A0 and ends at A0 + 6016. A
                // result of zero means no object was obtained.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149339616u;
                RNO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149339640u;
                    // When an object was obtained, it is passed to a fixed routine together with
                    // this record (A0 = 2, A1 = this record, A2 = the new object). The new
                    // object's +48 is cleared and its +6 is lowered by 4, for example 200 becomes
                    // 196.
                    Dispatcher.Call(c, m, 2149279132u);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    a.WriteU16(c.S0 + 48u, 0);
                    c.V0 = c.V0 - 4u;
                    a.WriteU16(c.S0 + 6u, (ushort)((c.V0 & 0xFFFFu)));
                }
                // Sound 1683 plays whether or not allocation succeeded. The jump to L16 then skips
                // the tail.
                c.A0 = 1683u;
                c.RA = 2149339664u;
                RNO3_PlaySfxPositional(c, m);
                goto L16;
                    L3: ;
                // Case L3 animates with the data at offset 10720 and then dispatches on the
                // sub-state at +46. A sub-state of 5 or above goes to the tail.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10720u;
                c.A1 = c.S2;
                c.RA = 2149339688u;
                RNO3_AnimateEntity(c, m);
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = ((int)(c.V1) < 5) ? 1u : 0u;
                if (c.V0 == 0u) {
                    // A3 counts how many limits the sub-step reaches. L13 compares it with the
                    // number that V0 holds at that point.
                    c.A3 = 0u;
                    goto L17;
                }
                c.A3 = 0u;
                c.V0 = c.V1 << 2;
                // The second jump table uses the same base at offset 476, indexed by 4 ×
                // sub-state.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 476u);
                switchValue0 = c.V0;
                if (switchValue0 <= 2149339944u) { if (switchValue0 == 2149339736u) {
                        goto L4;
                    } if (switchValue0 == 2149339944u) {
                        goto L5;
                    } } else { if (switchValue0 == 2149340120u) {
                        goto L6;
                    } if (switchValue0 == 2149340188u) {
                        goto L7;
                    } if (switchValue0 == 2149340948u) {
                        goto L17;
                    } }
                // As with the first table, an address that is not matched goes to the dispatcher,
                // and the method returns.
                Dispatcher.Call(c, m, c.V0);
                return;
                    L4: ;
                // Sub-step L4 grows +132 by 2 and caps it at 56, counting the cap in A3. Going
                // from 54 to 56 counts nothing; going from 56 to 58 resets the value to 56 and
                // counts one.
                c.V0 = a.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S2 + 132u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = ((int)(c.V0) < 57) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 56u;
                } else {
                    c.V0 = 56u;
                    a.WriteU16(c.S2 + 132u, (ushort)((c.V0 & 0xFFFFu)));
                    c.A3 = c.A3 + 1u;
                }
                // Grows +134 the same way, with a cap of 34.
                c.V0 = a.ReadU16(c.S2 + 134u);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S2 + 134u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = ((int)(c.V0) < 35) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.S3 = uint.MaxValue;
                } else {
                    c.S3 = uint.MaxValue;
                    c.V0 = 34u;
                    a.WriteU16(c.S2 + 134u, (ushort)((c.V0 & 0xFFFFu)));
                    c.A3 = c.A3 + 1u;
                }
                // The loop fills the first two records. S3 is −1 on the first pass and +1 on the
                // second, which mirrors the horizontal offset around the object's x at +2.
                c.T0 = 2u;
                c.A1 = a.ReadU32(c.S2 + 124u);
                c.S1 = (uint)(((int)(short)a.ReadU16(c.S2 + 2u)));
                c.A0 = (uint)(((int)(short)a.ReadU16(c.S2 + 6u)));
                c.V0 = (uint)(((int)(short)a.ReadU16(c.S2 + 134u)));
                c.A2 = c.S1;
                c.V1 = c.A0 - c.V0;
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A1 + 32u, (ushort)((c.A2 & 0xFFFFu)));
                    a.WriteU16(c.A1 + 8u, (ushort)((c.A2 & 0xFFFFu)));
                    c.V0 = (uint)(((int)(short)a.ReadU16(c.S2 + 132u)));
                    // Builds the signed 64-bit product of +132 and S3, and LO keeps its low word.
                    // For example, x = 100 and +132 = 56 put 44 in the first record and 156 in the
                    // second.
                    long multWide0 = (long)(int)c.V0 * (long)(int)c.S3;
                    c.LO = (uint)multWide0;
                    c.HI = (uint)(multWide0 >> 32);
                    a.WriteU16(c.A1 + 22u, (ushort)((c.V1 & 0xFFFFu)));
                    a.WriteU16(c.A1 + 10u, (ushort)((c.V1 & 0xFFFFu)));
                    c.V0 = c.LO;
                    c.V0 = c.S1 + c.V0;
                    a.WriteU16(c.A1 + 44u, (ushort)((c.V0 & 0xFFFFu)));
                    a.WriteU16(c.A1 + 20u, (ushort)((c.V0 & 0xFFFFu)));
                    c.V0 = a.ReadU16(c.S2 + 6u);
                    c.S3 = c.S3 + 2u;
                    a.WriteU16(c.A1 + 50u, (ushort)((c.T0 & 0xFFFFu)));
                    a.WriteU16(c.A1 + 46u, (ushort)((c.V0 & 0xFFFFu)));
                    a.WriteU16(c.A1 + 34u, (ushort)((c.V0 & 0xFFFFu)));
                    c.V0 = ((int)(c.S3) < 2) ? 1u : 0u;
                    c.A1 = a.ReadU32(c.A1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = 2u;
                }
                // V0 = 2, so L13 advances the sub-state only when both +132 and +134 hit their
                // caps in this pass.
                c.V0 = 2u;
                goto L13;
                    L5: ;
                // Sub-step L5 grows +136 by 2 up to a cap of 12 and +138 by 2 up to a cap of 34,
                // counting each cap just as L4 does.
                c.V0 = a.ReadU16(c.S2 + 136u);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S2 + 136u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = ((int)(c.V0) < 13) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 12u;
                } else {
                    c.V0 = 12u;
                    a.WriteU16(c.S2 + 136u, (ushort)((c.V0 & 0xFFFFu)));
                    c.A3 = c.A3 + 1u;
                }
                c.V0 = a.ReadU16(c.S2 + 138u);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S2 + 138u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = ((int)(c.V0) < 35) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 34u;
                } else {
                    c.V0 = 34u;
                    a.WriteU16(c.S2 + 138u, (ushort)((c.V0 & 0xFFFFu)));
                    c.A3 = c.A3 + 1u;
                }
                // Only the third record changes here. For example, x = 100 and +136 = 12 give 88
                // at offsets 32 and 8 and 112 at offsets 44 and 20; the y fields get y minus +138.
                c.A1 = a.ReadU32(c.S2 + 128u);
                c.S1 = (uint)(((int)(short)a.ReadU16(c.S2 + 2u)));
                c.V1 = (uint)(((int)(short)a.ReadU16(c.S2 + 6u)));
                c.V0 = a.ReadU16(c.S2 + 136u);
                c.A0 = (uint)(((int)(short)a.ReadU16(c.S2 + 138u)));
                c.V0 = c.S1 - c.V0;
                a.WriteU16(c.A1 + 32u, (ushort)((c.V0 & 0xFFFFu)));
                a.WriteU16(c.A1 + 8u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = a.ReadU16(c.S2 + 136u);
                c.V1 = c.V1 - c.A0;
                a.WriteU16(c.A1 + 22u, (ushort)((c.V1 & 0xFFFFu)));
                a.WriteU16(c.A1 + 10u, (ushort)((c.V1 & 0xFFFFu)));
                c.V0 = c.V0 + c.S1;
                a.WriteU16(c.A1 + 44u, (ushort)((c.V0 & 0xFFFFu)));
                a.WriteU16(c.A1 + 20u, (ushort)((c.V0 & 0xFFFFu)));
                c.V1 = a.ReadU16(c.S2 + 6u);
                c.V0 = 2u;
                a.WriteU16(c.A1 + 50u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = 2u;
                a.WriteU16(c.A1 + 46u, (ushort)((c.V1 & 0xFFFFu)));
                a.WriteU16(c.A1 + 34u, (ushort)((c.V1 & 0xFFFFu)));
                goto L13;
                    L6: ;
                // Sub-step L6 creates an object of kind 53 in the 188-byte block at +188. That
                // block gets the object's x, y − 27, the low bit of the side-to-player result at
                // +208, and a copy of +36. The sub-state then advances by one.
                c.A0 = 53u;
                c.A1 = c.S2 + 188u;
                c.RA = 2149340132u;
                RNO3_CreateEntityFromCurrentEntity(c, m);
                c.V0 = a.ReadU16(c.S2 + 6u);
                c.V1 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 27u;
                a.WriteU16(c.S2 + 190u, (ushort)((c.V1 & 0xFFFFu)));
                a.WriteU16(c.S2 + 194u, (ushort)((c.V0 & 0xFFFFu)));
                c.RA = 2149340156u;
                RNO3_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                a.WriteU16(c.S2 + 208u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = a.ReadU16(c.S2 + 36u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 224u, (ushort)((c.V1 & 0xFFFFu)));
                a.WriteU16(c.S2 + 46u, (ushort)((c.V0 & 0xFFFFu)));
                goto L17;
                    L7: ;
                // Sub-step L7 creates eight objects of kind 54 in blocks 188 bytes apart, starting
                // at +376. S1 tracks each block's +36: block +48 gets the index (0 to 7) and block
                // +36 gets the object's +36 plus 1.
                c.S0 = c.S2 + 376u;
                c.S3 = 0u;
                c.S1 = c.S2 + 412u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = 54u;
                    c.A1 = c.S0;
                    c.RA = 2149340212u;
                    RNO3_CreateEntityFromCurrentEntity(c, m);
                    a.WriteU16(c.S1 + 12u, (ushort)((c.S3 & 0xFFFFu)));
                    c.S3 = c.S3 + 1u;
                    c.V0 = a.ReadU16(c.S2 + 36u);
                    c.S0 = c.S0 + 188u;
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 0, (ushort)((c.V0 & 0xFFFFu)));
                    c.V0 = ((int)(c.S3) < 8) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
                // Once all eight are created, the sub-state advances without waiting for any
                // condition.
                goto L14;
                    L8: ;
                // Case L8 only animates with the data at offset 10708 before the tail.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10708u;
                c.A1 = c.S2;
                c.RA = 2149340272u;
                RNO3_AnimateEntity(c, m);
                goto L17;
                    L9: ;
                // A nonzero byte at +145 is cleared and restarts the countdown at +140 from 48.
                // While the countdown is nonzero, each pass animates with the data at offset 10720
                // and lowers it by one, so a fresh restart animates for 48 passes.
                c.V0 = a.ReadU8(c.S2 + 145u);
                if (c.V0 == 0u) {
                    c.V0 = 48u;
                } else {
                    c.V0 = 48u;
                    a.WriteU8(c.S2 + 145u, 0);
                    a.WriteU16(c.S2 + 140u, (ushort)((c.V0 & 0xFFFFu)));
                }
                c.V0 = (uint)(((int)(short)a.ReadU16(c.S2 + 140u)));
                if (c.V0 == 0u) {
                    goto L17;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10720u;
                c.A1 = c.S2;
                c.RA = 2149340336u;
                RNO3_AnimateEntity(c, m);
                c.V0 = a.ReadU16(c.S2 + 140u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S2 + 140u, (ushort)((c.V0 & 0xFFFFu)));
                goto L17;
                    L10: ;
                // Case L10 dispatches on +46. A value of 0 clears +142, steps to 1, and runs the
                // sub-step 1 block in the same pass. A value of 2 goes to L11, 3 goes to L15, and
                // any other value goes to the tail.
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L17;
                        }
                    } else {
                        c.V0 = 2u;
                        if (c.V1 == c.V0) {
                            c.V0 = 3u;
                            goto L11;
                        }
                        c.V0 = 3u;
                        if (c.V1 != c.V0) {
                            goto L17;
                        }
                        goto L15;
                    }
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    a.WriteU16(c.S2 + 142u, 0);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)((c.V0 & 0xFFFFu)));
                }
                // The block below runs only when the low three bits of that global word are zero,
                // which is one value out of every eight.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u) {
                    goto L17;
                }
                // Raises +22 by one, and also raises +14 of every record reachable from +124,
                // stopping at the first zero link.
                c.V0 = a.ReadU16(c.S2 + 22u);
                c.A1 = a.ReadU32(c.S2 + 124u);
                c.V0 = c.V0 + 1u;
                if (c.A1 == 0u) {
                    a.WriteU16(c.S2 + 22u, (ushort)((c.V0 & 0xFFFFu)));
                } else {
                    a.WriteU16(c.S2 + 22u, (ushort)((c.V0 & 0xFFFFu)));
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.A1 + 14u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A1 + 14u, (ushort)((c.V0 & 0xFFFFu)));
                        c.A1 = a.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
                // Advances only when +22 equals exactly 582. For example, a start of 570 needs 12
                // qualifying passes.
                c.V1 = a.ReadU16(c.S2 + 22u);
                c.V0 = 582u;
                if (c.V1 != c.V0) {
                    goto L17;
                }
                goto L14;
                    L11: ;
                // Sub-step L11 raises the counter at +140 and moves the first two records only
                // when the new count is odd; on even counts A3 stays 0 for them.
                c.V0 = a.ReadU16(c.S2 + 140u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 140u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.A3 = 0u;
                } else {
                    c.A3 = 0u;
                    c.A1 = a.ReadU32(c.S2 + 124u);
                    c.V0 = (uint)(((int)(short)a.ReadU16(c.S2 + 132u)));
                    c.S1 = (uint)(((int)(short)a.ReadU16(c.S2 + 2u)));
                    // Shrinks +132 by one toward zero. A result that has gone negative is stored
                    // as 0 instead, and a value of 0 is left unchanged.
                    if (c.V0 == 0u) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1u;
                        a.WriteU16(c.S2 + 132u, (ushort)((c.V0 & 0xFFFFu)));
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 >= 0) {
                            c.S3 = uint.MaxValue;
                            goto L12;
                        }
                        c.S3 = uint.MaxValue;
                        a.WriteU16(c.S2 + 132u, 0);
                    }
                    c.S3 = uint.MaxValue;
                    L12: ;
                    c.A0 = 8u;
                    do {
                        Interrupts.Poll(c, m);
                        // Computes half = (+132 + 56) / 2, rounded toward zero by adding the sign
                        // bit before the arithmetic shift. For example, +132 = 20 and x = 100 give
                        // half = 38, so offset 20 becomes 62 and 138 and offset 44 becomes 80 and
                        // 120.
                        c.V0 = (uint)(((int)(short)a.ReadU16(c.S2 + 132u)));
                        c.V0 = c.V0 + 56u;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)(((int)(c.V0)) >> 1);
                        long multWide1 = (long)(int)c.V0 * (long)(int)c.S3;
                        c.LO = (uint)multWide1;
                        c.HI = (uint)(multWide1 >> 32);
                        c.V0 = c.LO;
                        c.V0 = c.S1 + c.V0;
                        a.WriteU16(c.A1 + 20u, (ushort)((c.V0 & 0xFFFFu)));
                        c.V0 = (uint)(((int)(short)a.ReadU16(c.S2 + 132u)));
                        long multWide2 = (long)(int)c.V0 * (long)(int)c.S3;
                        c.LO = (uint)multWide2;
                        c.HI = (uint)(multWide2 >> 32);
                        // Moves each record down by one in offsets 22 and 10. Once its +34 is
                        // below the new +22, its +50 becomes 8 and the record counts in A3.
                        c.V1 = a.ReadU16(c.A1 + 22u);
                        c.V1 = c.V1 + 1u;
                        a.WriteU16(c.A1 + 22u, (ushort)((c.V1 & 0xFFFFu)));
                        c.V0 = a.ReadU16(c.A1 + 10u);
                        c.V1 = c.V1 << 16;
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A1 + 10u, (ushort)((c.V0 & 0xFFFFu)));
                        c.V0 = c.LO;
                        c.V0 = c.S1 + c.V0;
                        a.WriteU16(c.A1 + 44u, (ushort)((c.V0 & 0xFFFFu)));
                        c.V0 = (uint)(((int)(short)a.ReadU16(c.A1 + 34u)));
                        c.V1 = (uint)(((int)(c.V1)) >> 16);
                        c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.S3 = c.S3 + 2u;
                        } else {
                            c.S3 = c.S3 + 2u;
                            a.WriteU16(c.A1 + 50u, (ushort)((c.A0 & 0xFFFFu)));
                            c.A3 = c.A3 + 1u;
                        }
                        c.A1 = a.ReadU32(c.A1);
                        c.V0 = ((int)(c.S3) < 2) ? 1u : 0u;
                    } while (c.V0 != 0u);
                }
                // The third record is moved and tested on every pass, whatever the parity. With V0
                // = 3, all three records must pass the test in the same odd pass before the
                // sub-state advances.
                c.A1 = a.ReadU32(c.S2 + 128u);
                c.V0 = a.ReadU16(c.A1 + 22u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V0;
                c.V0 = c.V0 << 16;
                a.WriteU16(c.A1 + 22u, (ushort)((c.V1 & 0xFFFFu)));
                a.WriteU16(c.A1 + 10u, (ushort)((c.V1 & 0xFFFFu)));
                c.V1 = (uint)(((int)(short)a.ReadU16(c.A1 + 34u)));
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.V1 = ((int)(c.V1) < (int)(c.V0)) ? 1u : 0u;
                if (c.V1 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    a.WriteU16(c.A1 + 50u, (ushort)((c.V0 & 0xFFFFu)));
                    c.A3 = c.A3 + 1u;
                }
                c.V0 = 3u;
                L13: ;
                // When the count of capped or passed records does not equal the number in V0, the
                // sub-state stays as it is and control goes to the tail.
                if (c.A3 != c.V0) {
                    goto L17;
                }
                L14: ;
                // Advances the sub-state at +46 by one.
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)((c.V0 & 0xFFFFu)));
                goto L17;
                    L15: ;
                // Sub-step L15 spawns an object as L2 does, but sets the new object's +48 to 2 and
                // lowers its +6 by 12. It then plays sound 1621, marks this object with
                // RNO3_PreventEntityFromRespawning, and ends through L16.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149340872u;
                RNO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149340896u;
                    Dispatcher.Call(c, m, 2149279132u);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = 2u;
                    a.WriteU16(c.S0 + 48u, (ushort)((c.V1 & 0xFFFFu)));
                    c.V0 = c.V0 - 12u;
                    a.WriteU16(c.S0 + 6u, (ushort)((c.V0 & 0xFFFFu)));
                }
                c.A0 = 1621u;
                c.RA = 2149340924u;
                RNO3_PlaySfxPositional(c, m);
                c.A0 = c.S2;
                c.RA = 2149340932u;
                RNO3_PreventEntityFromRespawning(c, m);
                L16: ;
                // Calls a fixed routine with this record and then goes straight to the register
                // restore, skipping the tail.
                c.A0 = c.S2;
                c.RA = 2149340940u;
                Dispatcher.Call(c, m, 2149282504u);
                goto L18;
            }
                L17: ;
            // The tail acts only while the signed halfword at +142 is nonzero.
            c.V0 = (uint)(((int)(short)a.ReadU16(c.S2 + 142u)));
            if (c.V0 == 0u) {
                c.S3 = uint.MaxValue;
            } else {
                c.S3 = uint.MaxValue;
                // Takes the angle from +30 as a signed value, then moves the stored angle on by
                // 384 per pass, wrapping at 16 bits.
                c.V0 = a.ReadU16(c.S2 + 30u);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)(((int)(c.S0)) >> 16);
                c.A0 = c.S0;
                c.V0 = c.V0 + 384u;
                a.WriteU16(c.S2 + 30u, (ushort)((c.V0 & 0xFFFFu)));
                c.RA = 2149340996u;
                SoTN_main.rcos(c, m);
                // Scales each result to 3v >> 12 using an arithmetic shift. For example, 4096
                // gives 3, 2048 gives 1, and −4096 gives −3.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.S1 = (uint)(((int)(c.V1)) >> 12);
                c.A0 = c.S0;
                c.RA = 2149341016u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.A0 = (uint)(((int)(c.V1)) >> 12);
                c.V0 = 0u - c.A0;
                // Sets up the first record's offsets and the step between records: x − (c + 56)
                // then x + (c + 56), and y − s − 34 then y + s − 34. For example, c = 3 and s = 0
                // give x − 59, x + 59, and y − 34 for both.
                c.A3 = c.V0 - 34u;
                c.T0 = c.S1 + 56u;
                c.A2 = 0u - c.T0;
                c.A1 = a.ReadU32(c.S2 + 124u);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    c.S3 = c.S3 + 2u;
                    c.V0 = c.V0 + c.A2;
                    a.WriteU16(c.A1 + 20u, (ushort)((c.V0 & 0xFFFFu)));
                    c.V0 = c.T0 << 1;
                    c.A2 = c.A2 + c.V0;
                    c.V1 = a.ReadU16(c.S2 + 6u);
                    c.V0 = c.A0 << 1;
                    c.V1 = c.V1 + c.A3;
                    c.A3 = c.A3 + c.V0;
                    c.V0 = ((int)(c.S3) < 2) ? 1u : 0u;
                    a.WriteU16(c.A1 + 22u, (ushort)((c.V1 & 0xFFFFu)));
                    c.A1 = a.ReadU32(c.A1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = c.S1 >> 31;
                }
                // Halves the cosine term, rounding toward zero; for example, 3 becomes 1 and −3
                // becomes −1.
                c.V0 = c.S1 >> 31;
                c.V0 = c.S1 + c.V0;
                c.S1 = (uint)(((int)(c.V0)) >> 1);
                // Counts +142 down, and the test below uses the new value.
                c.V0 = a.ReadU16(c.S2 + 142u);
                c.A1 = a.ReadU32(c.S2 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S2 + 142u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.V1 = c.S1 - 12u;
                } else {
                    // On the pass that brings +142 to zero, the third record is centred at x − 12
                    // to x + 12 and the halfword at +190 is set to x.
                    c.V1 = c.S1 - 12u;
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    c.V1 = a.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 - 12u;
                    a.WriteU16(c.S2 + 190u, (ushort)((c.V1 & 0xFFFFu)));
                    a.WriteU16(c.A1 + 8u, (ushort)((c.V0 & 0xFFFFu)));
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 + 12u;
                    a.WriteU16(c.A1 + 20u, (ushort)((c.V0 & 0xFFFFu)));
                    goto L18;
                }
                // Otherwise the third record and +190 are shifted by the halved cosine term. For
                // example, x = 100 with a term of 1 gives 89, 113 and 101.
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.A1 + 8u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V1 = c.S1 + 12u;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.A1 + 20u, (ushort)((c.V0 & 0xFFFFu)));
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + c.S1;
                a.WriteU16(c.S2 + 190u, (ushort)((c.V0 & 0xFFFFu)));
            }
                L18: ;
            // Restores the saved registers from the same stack slots the prologue used and
            // releases the 48-byte frame.
            c.RA = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }
    }
}
