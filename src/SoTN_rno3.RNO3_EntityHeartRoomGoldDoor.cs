/*
 * Two per-call update routines for entities, each reached with the entity's address in A0 and
 * working on an emulated CPU context and memory. Each branches on the halfword step at entity+44.
 * The branches fill halfword tables whose base addresses are re-read from global words, allocate
 * and set up new entities, or call routines by address through the dispatcher. Both read and set
 * bits in shared flag bytes at fixed addresses, so one entity's progress can change what another
 * does at step 0. RNO3_EntityHeartRoomGoldDoor also builds a linked list at +124; its closing part
 * runs the cascade physics on flagged records every call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        /// <summary>
        /// Advances the entity in A0 by one call, branching on the step at +44. Step 0 sets up.
        /// Step 1 waits for the flag byte at 2147745792 - 16866, then fires a callback and
        /// advances. Step 2 moves the entity and clears table entries. Any other step only runs the
        /// shared tail. S1 holds the entity address across every call below, so S1, S0 and RA are
        /// saved in a 40-byte frame first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO3_EntityHeartRoomGoldDoor(CpuContext c,IMemory m) {
            // The cast gives the typed reads and writes used below; an IMemory that is not a
            // PSMemory makes this cast throw.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 28u,c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32u,c.RA);
            a.WriteU32(c.SP + 24u,c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L2;
                    }
                } else {
                    // Steps of 2 or more: exactly 2 goes to the moving state at L0, and anything
                    // higher goes straight to the tail at L2.
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L0;
                }
                // Step 0: the address formed from the two constants is passed to
                // RNO3_InitializeEntity in A0, and RA is set to the return address the emulated
                // call expects.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2612u;
                c.RA = 2149263536u;
                RNO3_InitializeEntity(c,m);
                // Halfwords +86 and +36 get 37 and 94; +36 is read back below to set each list
                // record's +38 (94 + 24 = 118).
                c.V0 = 37u;
                a.WriteU16(c.S1 + 86u,(ushort)c.V0);
                c.V0 = 94u;
                a.WriteU16(c.S1 + 36u,(ushort)c.V0);
                // When the flag byte is set, the list setup is skipped. The step becomes 128,
                // which no branch above handles, so later calls only run the tail. +86 is also
                // cleared.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU8(c.V0 - 16866u);
                if (c.V0 == 0u) {
                    c.A1 = 72u;
                } else {
                    c.A1 = 72u;
                    c.A0 = 7u;
                    c.V0 = 128u;
                    a.WriteU16(c.S1 + 44u,(ushort)c.V0);
                    a.WriteU16(c.S1 + 86u,(ushort)0);
                    // Clears eight halfwords at entry indices 72, 88, …, 184 (stride 16) of the
                    // table whose base is re-read from the word at 2147942400 + 12420 on each
                    // pass. A0 counts down from 7; the write for the pass where it turns negative
                    // happens after the loop, giving seven writes inside plus one after.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c,m);
                        c.V0 = c.A1 << 1;
                        c.A1 = c.A1 + 16u;
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU32(c.V1 + 12420u);
                        c.A0 = c.A0 - 1u;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A0 < 0) {
                            break;
                        }
                        a.WriteU16(c.V0,(ushort)0);
                    }
                    a.WriteU16(c.V0,(ushort)0);
                    goto L2;
                }
                // Otherwise the function pointer stored at 2147745792 - 14408 is called with A0 =
                // 1 and A1 = 64. Its result is sign-extended from 16 bits into an index.
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 64u;
                c.RA = 2149263652u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // An index of -1 hands the entity to the routine at 2149282504 and returns through
                // L3, skipping the tail at L2.
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149263680u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,2149282504u);
                    goto L3;
                }
                // The shifts and adds give index * 52: 2x + x = 3x, times 4 = 12x, plus x = 13x,
                // times 4 = 52x. Index 2 lands 104 bytes past the array base, which becomes the
                // first list record.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // The index goes to +100 and the record address to +124, where step 2 and the tail
                // find the list head.
                a.WriteU32(c.S1 + 100u,c.A0);
                a.WriteU32(c.S1 + 124u,c.S0);
                // Bit 0x800000 of the word at +52 is set in both branches; the tail at L2 tests it
                // before walking the list.
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u) {
                    a.WriteU32(c.S1 + 52u,c.V0);
                } else {
                    a.WriteU32(c.S1 + 52u,c.V0);
                    c.V1 = 1u;
                    c.A3 = 64u;
                    c.A2 = 128u;
                    c.A1 = 96u;
                    c.A0 = 8u;
                        // Walks the records through the next pointer in each record's first word
                        // until that pointer is 0. Every record gets the same byte and halfword
                        // settings. Its +43 byte is cleared, so the tail skips it for now, and +38
                        // becomes the entity's +36 plus 24.
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c,m);
                            a.WriteU8(c.S0 + 13u,(byte)c.V1);
                            a.WriteU8(c.S0 + 12u,(byte)c.V1);
                            a.WriteU8(c.S0 + 4u,(byte)c.A3);
                            a.WriteU8(c.S0 + 6u,(byte)c.A2);
                            a.WriteU8(c.S0 + 5u,(byte)c.A1);
                            c.V0 = a.ReadU16(c.S1 + 36u);
                            a.WriteU16(c.S0 + 50u,(ushort)c.A0);
                            a.WriteU8(c.S0 + 43u,(byte)0);
                            c.V0 = c.V0 + 24u;
                            a.WriteU16(c.S0 + 38u,(ushort)c.V0);
                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                }
                // Fills the same eight entries as the flagged path (index 72, stepping by 16), but
                // with 1274 instead of 0.
                c.A1 = 72u;
                c.A2 = 1274u;
                c.A0 = 7u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.V0 = c.A1 << 1;
                    c.A1 = c.A1 + 16u;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 + 12420u);
                    c.A0 = c.A0 - 1u;
                    c.V0 = c.V0 + c.V1;
                    if ((int)c.A0 < 0) {
                        break;
                    }
                    a.WriteU16(c.V0,(ushort)c.A2);
                }
                a.WriteU16(c.V0,(ushort)c.A2);
                goto L2;
            }
            // Step 1: while the flag byte is 0, only the tail runs. Once it is set, the function
            // pointer at 2147745792 - 14372 is called with A0 = 1543 and the step goes to 2.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16866u);
            if (c.V0 == 0u) {
                goto L2;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1543u;
            c.RA = 2149263912u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,c.V0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u,(ushort)c.V0);
            goto L2;
        L0:
            c.V0 = a.ReadU32(c.S1 + 4u);
            c.V1 = a.ReadU32(c.S1 + 128u);
            c.V0 = c.V0 + 24576u;
            c.V1 = c.V1 + 1u;
            a.WriteU32(c.S1 + 128u,c.V1);
            // Odd counts raise the halfword at +2 by 1 and even counts lower it by 1, so it swings
            // back and forth by one unit per call.
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0u) {
                a.WriteU32(c.S1 + 4u,c.V0);
            } else {
                a.WriteU32(c.S1 + 4u,c.V0);
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + 1u;
                goto L1;
            }
            c.V0 = a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 1u;
        L1:
            a.WriteU16(c.S1 + 2u,(ushort)c.V0);
            // Turns the signed halfword y at +6 into a count, (y - 112) / 16 rounded toward zero.
            // For a negative difference 15 is added first (y - 97), so the arithmetic shift does
            // not round down. For example, y = 100 gives -12, then 3 >> 4 = 0; y = 150 gives 38 >>
            // 4 = 2.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.A2 = c.V1 - 112u;
            if ((int)c.A2 >= 0) {
                c.V0 = c.A2;
            } else {
                c.V0 = c.A2;
                c.V0 = c.V1 - 97u;
            }
            c.A2 = (uint)((int)c.V0 >> 4);
            // A count of 9 or more is capped at 8, and the step moves to 3, after which only the
            // tail runs.
            c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A1 = 72u;
            } else {
                c.A1 = 72u;
                c.A2 = 8u;
                c.V0 = 3u;
                a.WriteU16(c.S1 + 44u,(ushort)c.V0);
            }
            // Clears the first count entries of the same index sequence 72, 88, …; a count of 0 or
            // less clears nothing.
            if ((int)c.A2 <= 0) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.V0 = c.A1 << 1;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 + 12420u);
                    c.A0 = c.A0 + 1u;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0,(ushort)0);
                    c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A1 = c.A1 + 16u;
                }
                c.A1 = c.A1 + 16u;
            }
            // The word at 2147745792 - 13928 gates what follows. When its bit 0 is clear,
            // RNO3_FindFirstUnkPrim gets the list head from +124. A nonzero result has its +43
            // byte set to 1, so the tail starts running RNO3_DoorCascadePhysics on that record.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A0 = a.ReadU32(c.S1 + 124u);
                c.RA = 2149264124u;
                RNO3_FindFirstUnkPrim(c,m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8(c.S0 + 43u,(byte)c.V0);
                }
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13928u);
                // When the word's low four bits are all zero, a new entity is requested from the
                // range starting at 2148007936 - 10152 and ending 6016 bytes later. A result of 0
                // means none was allocated, and nothing more is done.
                c.V0 = c.V0 & 15u;
                if (c.V0 == 0u) {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149264180u;
                    RNO3_AllocEntity(c,m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 6u;
                    } else {
                        c.A0 = 6u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149264204u;
                        // The routine at 2149279132 receives 6, the parent and the new entity in
                        // A0, A1 and A2 before the new entity's own fields are written.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,2149279132u);
                        c.V0 = 188u;
                        a.WriteU16(c.S0 + 6u,(ushort)c.V0);
                        c.RA = 2149264216u;
                        // The low four bits of Random_rno3's result (0 to 15), minus 8, shift +2
                        // by -8 to +7 from its current value; +25 gets its two low bits set.
                        Random_rno3(c,m);
                        c.V1 = 16u;
                        a.WriteU16(c.S0 + 48u,(ushort)c.V1);
                        c.V1 = 192u;
                        c.A0 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 & 15u;
                        a.WriteU16(c.S0 + 28u,(ushort)c.V1);
                        a.WriteU16(c.S0 + 26u,(ushort)c.V1);
                        c.V1 = a.ReadU8(c.S0 + 25u);
                        c.A0 = c.A0 - 8u;
                        c.A0 = c.A0 + c.V0;
                        c.V1 = c.V1 | 3u;
                        a.WriteU16(c.S0 + 2u,(ushort)c.A0);
                        a.WriteU8(c.S0 + 25u,(byte)c.V1);
                    }
                }
            }
        // Tail shared by every path except the -1 index case. Only when +52 has bit 0x800000 does
        // it walk the list from +124, running RNO3_DoorCascadePhysics on each record whose +43
        // byte is nonzero.
        L2:
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u) {
                c.S0 = a.ReadU32(c.S1 + 124u);
                if (c.S0 != 0u) {
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c,m);
                        c.V0 = a.ReadU8(c.S0 + 43u);
                        if (c.V0 != 0u) {
                            c.A0 = c.S0;
                            c.RA = 2149264328u;
                            RNO3_DoorCascadePhysics(c,m);
                        }
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }
        L3:
            c.RA = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }
        /// <summary>
        /// Another step-driven update for the entity in A0 (kept in S2), using the step at +44 and
        /// a counter at +132. Step 0 copies a six-halfword pattern into a table and may jump to
        /// step 2. Step 1 copies a counter-selected pattern and spawns entities while +72 is
        /// nonzero. Step 2 can set bit 2 of the shared flag byte. Other steps do nothing. S0 to S4
        /// and RA are saved because the calls below may change them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B2BF0(CpuContext c,IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 24u,c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36u,c.RA);
            a.WriteU32(c.SP + 32u,c.S4);
            a.WriteU32(c.SP + 28u,c.S3);
            a.WriteU32(c.SP + 20u,c.S1);
            a.WriteU32(c.SP + 16u,c.S0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L1;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                // Step 0: after RNO3_InitializeEntity is called with the address in A0, +60, +70
                // and +71 get 2, 16 and 24.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2300u;
                c.S1 = 0u;
                c.RA = 2149264476u;
                RNO3_InitializeEntity(c,m);
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4080u;
                c.A2 = 1038u;
                c.V0 = 2u;
                a.WriteU16(c.S2 + 60u,(ushort)c.V0);
                c.V0 = 16u;
                a.WriteU8(c.S2 + 70u,(byte)c.V0);
                c.V0 = 24u;
                a.WriteU8(c.S2 + 71u,(byte)c.V0);
                // Copies a six-halfword source at A1 into the table whose base is re-read from the
                // word at 2147942400 + 12504. Each of three passes writes source[i] at entry A2
                // and source[i + 3] at entry A2 - 1, with A2 at 1038, 990 and 942. The third
                // pass's second write happens after the loop, once S1 reaches 3.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 - 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12504u);
                    c.V1 = a.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V0,(ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12504u);
                    c.V1 = a.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    a.WriteU16(c.A0 - 2u,(ushort)c.V1);
                }
                a.WriteU16(c.A0 - 2u,(ushort)c.V1);
                // Bit 0 of the flag byte at 2147745792 - 16857 is the one set when step 1
                // finishes. If it is clear, step 0 ends here without this code changing the step.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU8(c.V0 - 16857u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.A2 = 1038u;
                    goto L1;
                }
                // If it is set, the source at +4056 goes into the table based at the word at
                // 2147942400 + 12420. This matches step 1's copy for counter 1 (4044 + 12 = 4056).
                // Then +60 becomes 1 and the step becomes 2.
                c.A2 = 1038u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4056u;
                c.S1 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 - 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12420u);
                    c.V1 = a.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V0,(ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12420u);
                    c.V1 = a.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    a.WriteU16(c.A0 - 2u,(ushort)c.V1);
                }
                a.WriteU16(c.A0 - 2u,(ushort)c.V1);
                c.V0 = 1u;
                a.WriteU16(c.S2 + 60u,(ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16(c.S2 + 44u,(ushort)c.V0);
                goto L1;
            }
            // Step 1 does its work only while the byte at +72 is nonzero; otherwise it goes
            // straight to the counter check.
            c.V0 = a.ReadU8(c.S2 + 72u);
            if (c.V0 == 0u) {
                c.A2 = 1038u;
            } else {
                c.A2 = 1038u;
                // Picks a 12-byte row of halfwords for the counter at +132: 2x + x = 3x, times 4 =
                // 12x, so counter 1 starts at table offset 4044 + 12 = 4056. The row is copied
                // with the same three-pass pattern as step 0.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
                c.S1 = 0u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4044u;
                c.A1 = c.V1 + c.V0;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 - 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12420u);
                    c.V1 = a.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V0,(ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12420u);
                    c.V1 = a.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    a.WriteU16(c.A0 - 2u,(ushort)c.V1);
                }
                a.WriteU16(c.A0 - 2u,(ushort)c.V1);
                // Calls the function pointer at 2147745792 - 14372, the same one the other
                // method's step 1 uses, here with A0 = 1604.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.A0 = 1604u;
                c.RA = 2149264828u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,c.V0);
                // S3 holds the allocation range start so it can be copied to S4 for the loop
                // below.
                c.S3 = 2148007936u;
                c.S3 = c.S3 - 10152u;
                c.A0 = c.S3;
                c.A1 = c.S3 + 6016u;
                c.RA = 2149264848u;
                RNO3_AllocEntity(c,m);
                c.S0 = c.V0;
                // A successful allocation is set up through the routine at 2149279132 with 2,
                // parent and child. Then +48 = 19 and +36 = 169, +2 is reduced by counter * 16,
                // and +6 is increased by 16.
                if (c.S0 == 0u) {
                    c.S1 = 0u;
                } else {
                    c.S1 = 0u;
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149264876u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,2149279132u);
                    c.V0 = 19u;
                    a.WriteU16(c.S0 + 48u,(ushort)c.V0);
                    c.V0 = 169u;
                    a.WriteU16(c.S0 + 36u,(ushort)c.V0);
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 132u);
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.A0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.A0 = c.A0 + 16u;
                    a.WriteU16(c.S0 + 2u,(ushort)c.V0);
                    a.WriteU16(c.S0 + 6u,(ushort)c.A0);
                }
                // S3 now points at a three-byte row per counter (3x bytes in) of the byte table at
                // +4280, one byte per spawned entity.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
                c.S4 = c.S3;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4280u;
                c.S3 = c.V1 + c.V0;
                c.A0 = c.S4;
                // Makes three allocations from the same range; each success is set up with A0 = 68
                // and takes the next row byte for +48. S3 advances only on success, so a failed
                // allocation leaves its byte for the next success. Two Random_rno3 results set the
                // words at +8 (shifted 8 left plus 65536) and +12 (negated, then shifted). +6
                // becomes its value plus 16 minus 16 times the loop index.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149264964u;
                    RNO3_AllocEntity(c,m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 68u;
                    } else {
                        c.A0 = 68u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149264988u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,2149279132u);
                        c.V0 = a.ReadU8(c.S3);
                        c.S3 = c.S3 + 1u;
                        a.WriteU16(c.S0 + 48u,(ushort)c.V0);
                        c.RA = 2149265004u;
                        Random_rno3(c,m);
                        c.V0 = c.V0 << 8;
                        c.V1 = 65536u;
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S0 + 8u,c.V0);
                        c.RA = 2149265024u;
                        Random_rno3(c,m);
                        c.V0 = 0u - c.V0;
                        c.V1 = a.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 << 8;
                        a.WriteU32(c.S0 + 12u,c.V0);
                        c.V0 = 1u;
                        a.WriteU16(c.S0 + 20u,(ushort)c.V0);
                        c.V0 = c.S1 << 4;
                        c.V1 = c.V1 + 16u;
                        c.V1 = c.V1 - c.V0;
                        a.WriteU16(c.S0 + 6u,(ushort)c.V1);
                    }
                    c.S1 = c.S1 + 1u;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.S4;
                }
                c.A0 = c.S4;
                // After the spawns, the counter at +132 goes up by one, selecting the next row on
                // the next call.
                c.V0 = a.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 132u,(ushort)c.V0);
            }
            // Until the signed counter reaches 2, the step stays at 1; from then on, the rest of
            // this block runs on this call.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L1;
            }
            // One more entity, allocated from the range starting at 2148007936 - 22184, is set up
            // with A0 = 10 and +48 = 67.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149265132u;
            RNO3_AllocEntity(c,m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 10u;
            } else {
                c.A0 = 10u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149265156u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,2149279132u);
                c.V0 = 67u;
                a.WriteU16(c.S0 + 48u,(ushort)c.V0);
            }
            // Sets bit 0 of the flag byte so that a later step 0 jumps to step 2. +60 becomes 1,
            // and the step goes from 1 to 2.
            c.V1 = 2147745792u;
            c.V1 = c.V1 - 16857u;
            c.V0 = a.ReadU8(c.V1);
            c.V0 = c.V0 | 1u;
            a.WriteU8(c.V1,(byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 44u);
            c.V1 = 1u;
            a.WriteU16(c.S2 + 60u,(ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 44u,(ushort)c.V0);
            goto L1;
        L0:
            c.V0 = a.ReadU8(c.S2 + 72u);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12076u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    c.V1 = 2147745792u;
                    c.V1 = c.V1 - 16857u;
                    c.V0 = a.ReadU8(c.V1);
                    c.V0 = c.V0 | 4u;
                    a.WriteU8(c.V1,(byte)c.V0);
                }
            }
        L1:
            c.RA = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
