/*
 * Runs per-frame logic for several stage entities, each given an entity record in A0 and driven by
 * the u16 step value at offset 44 of that record. All state is shared through the CpuContext
 * registers and PSMemory: callers pass arguments in A0–A3, set RA to the return address, and read
 * results from V0. The three step methods reserve a frame by lowering SP, save the S registers and
 * RA they use there, and reload them at their shared exit. Their blocks chain RNO3_AllocEntity for
 * child records, a common child-setup call, a slot request whose index picks a list of 52-byte
 * records, and a common call on the entity itself. Random_rno3 supplies random bytes from one
 * global seed, and RNO3_Update runs its body only when a pre-hook allows it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        /// <summary>
        /// Runs one step for the entity in A0, which is kept in S1 for the whole call. Steps 0 to 4
        /// load a code address from a five-word table, and the switch runs the block for that
        /// address. A step of 5 or more skips the table and only restores registers, so the value
        /// 32 written during setup makes later calls do nothing here. A loaded address that matches
        /// no case is handed to Dispatcher.Call, and the method returns right after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B362C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The 88-byte frame stores S0–S4 and RA at offsets 64 to 84. Offset 16 stays free for
            // the result word that the probe call in the per-frame block writes.
            c.SP -= 88U;
            a.WriteU32(c.SP + 68U, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 84U, c.RA);
            a.WriteU32(c.SP + 80U, c.S4);
            a.WriteU32(c.SP + 76U, c.S3);
            a.WriteU32(c.SP + 72U, c.S2);
            a.WriteU32(c.SP + 64U, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44U);
            c.V0 = c.V1 < 5U ? 1U : 0U;
            if (c.V0 != 0U) {
                // The entry address is the word at (2149253120 - 120) + step*4; for step 2 that is
                // the word at 2149253120 - 112.
                c.V0 = c.V1 << 2;
                c.At = 2149253120U;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 120U);
                switch (c.V0) {
                    case 2149267064U:
                        // Setup block: initialises the record from the data at 2149056512 + 2300,
                        // sets the bytes at 70 and 71 to 8, and places the entity relative to two
                        // global u16 values.
                        c.A0 = 2149056512U;
                        c.A0 = c.A0 + 2300U;
                        c.RA = 2149267080U;
                        RNO3_InitializeEntity(c, m);
                        c.V0 = 8U;
                        a.WriteU8(c.S1 + 70U, (byte)c.V0);
                        a.WriteU8(c.S1 + 71U, (byte)c.V0);
                        c.V1 = 2147942400U;
                        c.V1 = a.ReadU16(c.V1 + 12430U);
                        c.V0 = 104U;
                        c.V0 = c.V0 - c.V1;
                        // x (offset 2) = 104 minus the global u16 at 2147942400 + 12430; with that
                        // global at 40, x becomes 64.
                        a.WriteU16(c.S1 + 2U, (ushort)c.V0);
                        c.V1 = 2147942400U;
                        // The second global is loaded before the write to offset 62, but it is
                        // only used in the subtraction that gives y (offset 6) = 56 minus that
                        // global.
                        c.V1 = a.ReadU16(c.V1 + 12434U);
                        c.V0 = 16U;
                        a.WriteU16(c.S1 + 62U, (ushort)c.V0);
                        c.V0 = 56U;
                        c.V0 = c.V0 - c.V1;
                        a.WriteU16(c.S1 + 6U, (ushort)c.V0);
                        c.V0 = 2147745792U;
                        c.V0 = a.ReadU8(c.V0 - 16856U);
                        // This global byte is set to 1 by the combined setup block below, so
                        // entities that reach setup afterwards take this branch. It clears offset
                        // 60, writes 1006 and 978 into the record pointed to by the global word,
                        // and sets the step to 32, which the step check treats as idle.
                        if (c.V0 != 0U) {
                            c.V0 = 1006U;
                            a.WriteU16(c.S1 + 60U, (ushort)0);
                            c.V1 = 2147942400U;
                            // The pointer is read again before each write instead of being reused
                            // from a register.
                            c.V1 = a.ReadU32(c.V1 + 12420U);
                            a.WriteU16(c.V1 + 588U, (ushort)c.V0);
                            c.V1 = 2147942400U;
                            c.V1 = a.ReadU32(c.V1 + 12420U);
                            c.V0 = 978U;
                            a.WriteU16(c.V1 + 396U, (ushort)c.V0);
                            c.V0 = 32U;
                            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
                        } else {
                            // With the flag clear, offset 60 becomes 2 and the pointed-to record
                            // gets 1032 and 1037. The step is not changed in this block.
                            c.V0 = 2U;
                            a.WriteU16(c.S1 + 60U, (ushort)c.V0);
                            c.V1 = 2147942400U;
                            c.V1 = a.ReadU32(c.V1 + 12420U);
                            c.V0 = 1032U;
                            a.WriteU16(c.V1 + 588U, (ushort)c.V0);
                            c.V1 = 2147942400U;
                            c.V1 = a.ReadU32(c.V1 + 12420U);
                            c.V0 = 1037U;
                            a.WriteU16(c.V1 + 396U, (ushort)c.V0);
                        }
                        break;
                    case 2149267252U:
                        // If the byte at offset 72 is nonzero, the function pointer stored at
                        // 2147745792 - 14372 is called with A0 = 1611.
                        c.V0 = a.ReadU8(c.S1 + 72U);
                        if (c.V0 != 0U) {
                            c.V0 = 2147745792U;
                            c.V0 = a.ReadU32(c.V0 - 14372U);
                            c.A0 = 1611U;
                            c.RA = 2149267288U;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        // The step advances only when bit 256 of the flags word at offset 52 is
                        // set, so the entity stays in this step until other code sets that bit.
                        c.V0 = a.ReadU32(c.S1 + 52U);
                        c.V0 = c.V0 & 256U;
                        if (c.V0 != 0U) {
                            c.V0 = a.ReadU16(c.S1 + 44U);
                            c.V0 = c.V0 + 1U;
                            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
                        }
                        break;
                    case 2149267320U:
                    case 2149267840U:
                        // The first of the two shared addresses runs a one-time setup, then falls
                        // into the per-frame block below; the second address runs only the
                        // per-frame block.
                        if (c.V0 == 2149267320U) {
                            c.V0 = 2147745792U;
                            c.V0 = a.ReadU32(c.V0 - 14372U);
                            c.A0 = 1604U;
                            c.RA = 2149267340U;
                            Dispatcher.Call(c, m, c.V0);
                            // S2 is the base of the allocation ranges. The first child is taken
                            // from [S2, S2+6016) and the second from [S2+12032, S2+18048);
                            // RNO3_AllocEntity takes the range start in A0 and end in A1 and
                            // returns a record or 0 in V0.
                            c.S2 = 2148007936U;
                            c.S2 = c.S2 - 22184U;
                            c.A0 = c.S2;
                            c.V1 = 2147942400U;
                            c.V1 = a.ReadU32(c.V1 + 12420U);
                            c.V0 = 1006U;
                            a.WriteU16(c.V1 + 588U, (ushort)c.V0);
                            c.V1 = 2147942400U;
                            c.V1 = a.ReadU32(c.V1 + 12420U);
                            c.V0 = 978U;
                            a.WriteU16(c.V1 + 396U, (ushort)c.V0);
                            // Sets the global flag byte that the setup block tests, switching
                            // later setups to their other branch.
                            c.V0 = 1U;
                            c.At = 2147745792U;
                            a.WriteU8(c.At - 16856U, (byte)c.V0);
                            c.A1 = c.S2 + 6016U;
                            c.RA = 2149267404U;
                            RNO3_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 != 0U) {
                                c.A0 = 12U;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 2149267428U;
                                // Child setup call: A0 = 12, A1 = this entity, A2 = new record.
                                // Afterwards the child copies this entity's u16 at offset 48.
                                Dispatcher.Call(c, m, 2149279132U);
                                c.V0 = a.ReadU16(c.S1 + 48U);
                                a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                            } else {
                                c.A0 = 12U;
                            }
                            c.A0 = c.S2 + 12032U;
                            c.A1 = c.S2 + 18048U;
                            c.RA = 2149267452U;
                            RNO3_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 != 0U) {
                                c.A0 = 6U;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 2149267476U;
                                // Second child: A0 = 6. After setup its offset 48 becomes 16,
                                // offset 36 becomes this entity's offset 36 plus 1, and its own x
                                // and y are each moved by 8.
                                Dispatcher.Call(c, m, 2149279132U);
                                c.V0 = 16U;
                                a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S1 + 36U);
                                c.V1 = a.ReadU16(c.S0 + 6U);
                                c.V0 = c.V0 + 1U;
                                a.WriteU16(c.S0 + 36U, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 2U);
                                c.V1 = c.V1 + 8U;
                                a.WriteU16(c.S0 + 6U, (ushort)c.V1);
                                c.V0 = c.V0 + 8U;
                                a.WriteU16(c.S0 + 2U, (ushort)c.V0);
                            } else {
                                c.A0 = 6U;
                            }
                            // Slot request through the function pointer at 2147745792 - 14408 with
                            // A0 = 4 and A1 = 16. The low 16 bits of V0 are sign-extended, so a
                            // returned 0xFFFF also compares equal to -1.
                            c.A0 = 4U;
                            c.V0 = 2147745792U;
                            c.V0 = a.ReadU32(c.V0 - 14408U);
                            c.A1 = 16U;
                            c.RA = 2149267544U;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.A1 = (uint)((int)c.V0 >> 16);
                            c.V0 = uint.MaxValue;
                            // When no slot is returned, the common entity call at 2149282504 runs
                            // on this entity and the per-frame block is skipped for this call.
                            if (c.A1 == c.V0) {
                                c.V0 = c.A1 << 1;
                                c.A0 = c.S1;
                                c.RA = 2149268184U;
                                Dispatcher.Call(c, m, 2149282504U);
                                break;
                            }
                            // The shift-and-add sequence gives index*52. For index 3 it steps
                            // through 6, 9, 36, 39 and ends at 156, so S0 = base + 156.
                            c.V0 = c.A1 << 1;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936U;
                            c.V1 = c.V1 + 28652U;
                            c.S0 = c.V0 + c.V1;
                            c.A0 = c.S0;
                            // The flags word is read before the index (offset 100) and record
                            // pointer (offset 124) are stored; then bit 8388608 is set in it.
                            c.V0 = a.ReadU32(c.S1 + 52U);
                            c.V1 = 8388608U;
                            a.WriteU32(c.S1 + 100U, c.A1);
                            a.WriteU32(c.S1 + 124U, c.S0);
                            c.V0 = c.V0 | c.V1;
                            a.WriteU32(c.S1 + 52U, c.V0);
                            c.RA = 2149267624U;
                            RNO3_UnkPolyFunc2(c, m);
                            // Reads a global pointer, then three pointers at its offsets 0, 4 and
                            // 8, and the byte at 1033 of each.
                            c.A0 = 2147942400U;
                            c.A0 = a.ReadU32(c.A0 + 12424U);
                            c.V0 = a.ReadU32(c.A0 + 4U);
                            c.V1 = a.ReadU8(c.V0 + 1033U);
                            c.V0 = a.ReadU32(c.A0);
                            c.A0 = a.ReadU32(c.A0 + 8U);
                            // From the byte at pointer+4: A1 = byte<<4 (stored as a byte), A3 =
                            // A1|15, V1 = byte&240, A2 = V1|15. For 0x35 that gives 0x50, 0x5F,
                            // 0x30 and 0x3F.
                            c.A1 = c.V1 << 4;
                            c.A3 = c.A1 | 15U;
                            c.V1 = c.V1 & 240U;
                            c.A2 = c.V1 | 15U;
                            c.V0 = a.ReadU8(c.V0 + 1033U);
                            c.A0 = a.ReadU8(c.A0 + 1033U);
                            a.WriteU8(c.S0 + 25U, (byte)c.V1);
                            a.WriteU8(c.S0 + 13U, (byte)c.V1);
                            // The record's first word points to a linked structure; the writes
                            // that follow go into that structure.
                            c.V1 = a.ReadU32(c.S0);
                            a.WriteU8(c.S0 + 36U, (byte)c.A1);
                            a.WriteU8(c.S0 + 12U, (byte)c.A1);
                            a.WriteU8(c.S0 + 48U, (byte)c.A3);
                            a.WriteU8(c.S0 + 24U, (byte)c.A3);
                            a.WriteU8(c.S0 + 49U, (byte)c.A2);
                            a.WriteU8(c.S0 + 37U, (byte)c.A2);
                            c.V0 = c.V0 + 8U;
                            a.WriteU16(c.S0 + 14U, (ushort)c.A0);
                            a.WriteU16(c.S0 + 26U, (ushort)c.V0);
                            // The linked structure takes the entity's x at 20 and y at 10, 65536
                            // at 12, 4294901760 at 16, and 16 at 28 and 30.
                            c.V0 = a.ReadU16(c.S1 + 2U);
                            a.WriteU16(c.V1 + 20U, (ushort)c.V0);
                            c.V1 = a.ReadU32(c.S0);
                            c.V0 = a.ReadU16(c.S1 + 6U);
                            a.WriteU16(c.V1 + 10U, (ushort)c.V0);
                            c.V1 = a.ReadU32(c.S0);
                            c.V0 = 65536U;
                            a.WriteU32(c.V1 + 12U, c.V0);
                            c.V1 = a.ReadU32(c.S0);
                            c.V0 = 4294901760U;
                            a.WriteU32(c.V1 + 16U, c.V0);
                            c.V0 = a.ReadU32(c.S0);
                            c.V1 = 16U;
                            a.WriteU16(c.V0 + 28U, (ushort)c.V1);
                            c.V0 = a.ReadU32(c.S0);
                            a.WriteU16(c.V0 + 30U, (ushort)c.V1);
                            // Offset 38 gets this entity's offset 36, offset 50 gets 2, and the
                            // step advances so later calls run only the per-frame block.
                            c.V0 = a.ReadU16(c.S1 + 36U);
                            a.WriteU16(c.S0 + 38U, (ushort)c.V0);
                            c.V0 = 2U;
                            a.WriteU16(c.S0 + 50U, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 44U);
                            c.V0 = c.V0 + 1U;
                            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
                        }
                        // Per-frame block: the record pointer is reloaded from offset 124, so this
                        // works on calls where setup was skipped. The linked u16 at 26 drops by 32
                        // and the word at 16 grows by 8192; starting from 4294901760, it wraps to
                        // 0 after 8 calls.
                        c.S0 = a.ReadU32(c.S1 + 124U);
                        c.V1 = a.ReadU32(c.S0);
                        c.V0 = a.ReadU16(c.V1 + 26U);
                        c.V0 = c.V0 - 32U;
                        a.WriteU16(c.V1 + 26U, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S0);
                        c.V0 = a.ReadU32(c.V1 + 16U);
                        c.A0 = c.S0;
                        c.V0 = c.V0 + 8192U;
                        a.WriteU32(c.V1 + 16U, c.V0);
                        c.RA = 2149267900U;
                        RNO3_UnkPrimHelper(c, m);
                        // Probe through the function pointer at 2147745792 - 14404: A0 = signed x
                        // of the linked structure, A1 = its y + 8 sign-extended, A2 = SP+16 result
                        // buffer, A3 = 0. S0 and S2 hold x and raw y across the call.
                        c.A2 = c.SP + 16U;
                        c.V0 = a.ReadU32(c.S0);
                        c.A3 = 0U;
                        c.A0 = (uint)(short)a.ReadU16(c.V0 + 20U);
                        c.S2 = a.ReadU16(c.V0 + 10U);
                        c.V0 = 2147745792U;
                        c.V0 = a.ReadU32(c.V0 - 14404U);
                        c.A1 = c.S2 + 8U;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.S0 = c.A0;
                        c.RA = 2149267948U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16U);
                        c.V0 = c.V0 & 1U;
                        // If bit 0 of the result is set, the entity takes the structure's x and y
                        // - 4 and the step advances. With y at 100 the probe uses 108, and the
                        // entity's y becomes 96.
                        if (c.V0 != 0U) {
                            c.V1 = c.S2 - 4U;
                            c.V0 = a.ReadU16(c.S1 + 44U);
                            a.WriteU16(c.S1 + 2U, (ushort)c.S0);
                            a.WriteU16(c.S1 + 6U, (ushort)c.V1);
                            c.V0 = c.V0 + 1U;
                            a.WriteU16(c.S1 + 44U, (ushort)c.V0);
                        } else {
                            c.V1 = c.S2 - 4U;
                        }
                        break;
                    case 2149267992U:
                        // Last step: after calling the pointer at 2147745792 - 14372 with A0 =
                        // 1604, it makes one child from [S3, S3+6016) with A0 = 2. That child gets
                        // 17 at offset 48 and this entity's offset 36 plus 1 at its offset 36.
                        c.V0 = 2147745792U;
                        c.V0 = a.ReadU32(c.V0 - 14372U);
                        c.A0 = 1604U;
                        c.RA = 2149268012U;
                        Dispatcher.Call(c, m, c.V0);
                        c.S3 = 2148007936U;
                        c.S3 = c.S3 - 10152U;
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 6016U;
                        c.RA = 2149268032U;
                        RNO3_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 != 0U) {
                            c.S2 = 0U;
                            c.A0 = 2U;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149268060U;
                            Dispatcher.Call(c, m, 2149279132U);
                            c.V0 = 17U;
                            a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 36U);
                            c.V0 = c.V0 + 1U;
                            a.WriteU16(c.S0 + 36U, (ushort)c.V0);
                        } else {
                            c.S2 = 0U;
                        }
                        // Makes six more allocation attempts. S2 counts every attempt, including
                        // failed ones, and the loop stops when it reaches 6.
                        c.S4 = 3U;
                        c.A0 = c.S3;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A1 = c.S3 + 6016U;
                            c.RA = 2149268100U;
                            RNO3_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 != 0U) {
                                c.S2 = c.S2 + 1U;
                                c.A0 = 70U;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 2149268128U;
                                Dispatcher.Call(c, m, 2149279132U);
                                c.RA = 2149268136U;
                                // Each new child gets Random_rno3 & 3 at offset 48, with 3
                                // replaced by 0. This gives 0 for two of the four outcomes and 1
                                // or 2 for one each.
                                Random_rno3(c, m);
                                c.V0 = c.V0 & 3U;
                                a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 48U);
                                if (c.V0 != c.S4) {
                                    c.V0 = (int)c.S2 < 6 ? 1U : 0U;
                                } else {
                                    c.V0 = (int)c.S2 < 6 ? 1U : 0U;
                                    a.WriteU16(c.S0 + 48U, (ushort)0);
                                }
                            } else {
                                c.S2 = c.S2 + 1U;
                                c.V0 = (int)c.S2 < 6 ? 1U : 0U;
                            }
                            if (c.V0 == 0U) {
                                break;
                            }
                            // A0 is reset to the range start because the setup call used A0 for
                            // its own argument.
                            c.A0 = c.S3;
                        }
                        c.A0 = c.S3;
                        // After the spawns, the common entity call at 2149282504 runs on this
                        // entity.
                        c.A0 = c.S1;
                        c.RA = 2149268184U;
                        Dispatcher.Call(c, m, 2149282504U);
                        break;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            } else {
                c.V0 = c.V1 << 2;
            }
            // Shared exit: the saved registers are reloaded and the 88-byte frame is released.
            c.RA = a.ReadU32(c.SP + 84U);
            c.S4 = a.ReadU32(c.SP + 80U);
            c.S3 = a.ReadU32(c.SP + 76U);
            c.S2 = a.ReadU32(c.SP + 72U);
            c.S1 = a.ReadU32(c.SP + 68U);
            c.S0 = a.ReadU32(c.SP + 64U);
            c.SP += 88U;
        }

        /// <summary>
        /// At step 0, sets the entity up with a random speed and direction; at step 1, moves it and
        /// probes below it. When the probe reports bit 0, it spawns one child and runs the common
        /// entity call. Other step values do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityFallingRock(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 72U;
            a.WriteU32(c.SP + 64U, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 68U, c.RA);
            a.WriteU32(c.SP + 60U, c.S1);
            a.WriteU32(c.SP + 56U, c.S0);
            c.V0 = a.ReadU16(c.S2 + 48U);
            c.V1 = a.ReadU16(c.S2 + 44U);
            if (c.V1 == 0U) {
                // The low 4 bits of offset 48 are kept in S1 only until the random speed replaces
                // it. Offset 86 becomes that value + 31, so a parameter of 0x12 gives 33.
                c.S1 = c.V0 & 15U;
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2612U;
                c.RA = 2149268300U;
                RNO3_InitializeEntity(c, m);
                c.V0 = c.S1 + 31U;
                a.WriteU16(c.S2 + 86U, (ushort)c.V0);
                // Offsets 26 and 28 both get 96, and the byte at 25 gains its low three bits.
                c.V0 = a.ReadU8(c.S2 + 25U);
                c.V1 = 96U;
                a.WriteU16(c.S2 + 28U, (ushort)c.V1);
                a.WriteU16(c.S2 + 26U, (ushort)c.V1);
                c.V0 = c.V0 | 7U;
                a.WriteU8(c.S2 + 25U, (byte)c.V0);
                c.RA = 2149268336U;
                Random_rno3(c, m);
                // Speed S1 = (random & 31) + 16, in the range 16..47.
                c.S1 = c.V0 & 31U;
                c.S1 = c.S1 + 16U;
                c.RA = 2149268348U;
                Random_rno3(c, m);
                // Angle S0 = 2304 + 6*random, in the range 2304..3834. The 16-bit sign extension
                // leaves these values unchanged.
                c.S0 = c.V0 << 1;
                c.S0 = c.S0 + c.V0;
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + 2304U;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149268380U;
                SoTN_main.rcos(c, m);
                // rcos(angle) times speed is stored at offset 8; only the low word of the product
                // is used.
                long a_long = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)a_long;
                c.HI = (uint)(a_long >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                a.WriteU32(c.S2 + 8U, c.V0);
                c.RA = 2149268400U;
                SoTN_main.rsin(c, m);
                long b_long = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)b_long;
                c.HI = (uint)(b_long >> 32);
                c.V1 = a.ReadU32(c.S2 + 8U);
                c.V0 = c.LO;
                // rsin(angle) times speed is stored at offset 12 in both branches. Offset 20 is
                // set to 1 only when the value at offset 8 is positive as a signed number.
                if ((int)c.V1 > 0) {
                    a.WriteU32(c.S2 + 12U, c.V0);
                    c.V0 = 1U;
                    a.WriteU16(c.S2 + 20U, (ushort)c.V0);
                } else {
                    a.WriteU32(c.S2 + 12U, c.V0);
                }
            } else {
                // S1 keeps the parameter's low nibble for step 1, where it picks the child's
                // variant.
                c.S1 = c.V0 & 15U;
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.RA = 2149268440U;
                    // x and y are read after func_801B767C returns, so the probe sees any change
                    // it makes to them.
                    func_801B767C(c, m);
                    c.A2 = c.SP + 16U;
                    c.A3 = 0U;
                    c.A1 = (uint)(short)a.ReadU16(c.S2 + 6U);
                    c.A0 = (uint)(short)a.ReadU16(c.S2 + 2U);
                    c.V0 = a.ReadU32(c.S2 + 12U);
                    c.V1 = a.ReadU16(c.S2 + 30U);
                    // Each step-1 call adds 8192 to the word at 12 and subtracts 32 from the u16
                    // at 30.
                    c.V0 = c.V0 + 8192U;
                    c.V1 = c.V1 - 32U;
                    a.WriteU32(c.S2 + 12U, c.V0);
                    a.WriteU16(c.S2 + 30U, (ushort)c.V1);
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14404U);
                    c.A1 = c.A1 + 8U;
                    c.RA = 2149268500U;
                    // Same probe call as in func_801B362C, at x and y + 8, with the result word at
                    // SP+16.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 != 0U) {
                        // The child comes from the range [2148007936 - 10152, +6016), the same
                        // range used by the last step of func_801B362C.
                        c.A0 = 2148007936U;
                        c.A0 = c.A0 - 10152U;
                        c.A1 = c.A0 + 6016U;
                        c.RA = 2149268536U;
                        RNO3_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 != 0U) {
                            c.A0 = 6U;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 2149268560U;
                            Dispatcher.Call(c, m, 2149279132U);
                            c.V0 = 16U;
                            // A child's offset 48 becomes 16 when the nibble is nonzero; otherwise
                            // the 16 is overwritten with 19.
                            if (c.S1 != 0U) {
                                a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                            } else {
                                a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                                c.V0 = 19U;
                                a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                            }
                        } else {
                            c.A0 = 6U;
                        }
                        // The common entity call runs whenever the probe reports bit 0, whether or
                        // not a child was created.
                        c.A0 = c.S2;
                        c.RA = 2149268588U;
                        Dispatcher.Call(c, m, 2149282504U);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 68U);
            c.S2 = a.ReadU32(c.SP + 64U);
            c.S1 = a.ReadU32(c.SP + 60U);
            c.S0 = a.ReadU32(c.SP + 56U);
            c.SP += 72U;
        }

        /// <summary>
        /// At step 0, runs setup: the entity is initialised, a slot's record list is claimed, and
        /// each node in it is filled. Every call that gets past setup then animates the entity and
        /// lays the list nodes out as a horizontal strip. A step of 1 or any value other than 0
        /// goes straight to the animation part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B3C88(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 24U;
            a.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20U, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44U);
            c.V0 = 1U;
            if (c.V1 != c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0U && c.V1 == 0U) {
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 2300U;
                    c.RA = 2149268680U;
                    RNO3_InitializeEntity(c, m);
                    // Offset 128 becomes 4, and a slot is requested with A0 = 4 and A1 = 16 as in
                    // func_801B362C. On -1 the common entity call runs and the method returns
                    // early through its own copy of the exit.
                    c.A0 = 4U;
                    c.V0 = 4U;
                    a.WriteU16(c.S0 + 128U, (ushort)c.V0);
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14408U);
                    c.A1 = 16U;
                    c.RA = 2149268712U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        c.A0 = c.S0;
                        c.RA = 2149268740U;
                        Dispatcher.Call(c, m, 2149282504U);
                        c.RA = a.ReadU32(c.SP + 20U);
                        c.S0 = a.ReadU32(c.SP + 16U);
                        c.SP += 24U;
                        return;
                    } else {
                        c.V0 = c.A0 << 1;
                    }
                    // List head = base + 52*index. The index goes to offset 100, the head to
                    // offset 124, and bit 8388608 is set in the flags word.
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936U;
                    c.V1 = c.V1 + 28652U;
                    c.A2 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S0 + 52U);
                    c.V1 = 8388608U;
                    a.WriteU32(c.S0 + 100U, c.A0);
                    a.WriteU32(c.S0 + 124U, c.A2);
                    c.V0 = c.V0 | c.V1;
                    if (c.A2 != 0U) {
                        a.WriteU32(c.S0 + 52U, c.V0);
                        c.A1 = 15U;
                        c.A0 = 24U;
                        c.V1 = 176U;
                        c.V0 = 8U;
                        // Walks the list through each node's first word until it reads 0, setting
                        // 15 at 26, 24 at 14, 176 at 38 and 8 at 50 on every node.
                        do {
                            Interrupts.Poll(c, m);
                            a.WriteU16(c.A2 + 26U, (ushort)c.A1);
                            a.WriteU16(c.A2 + 14U, (ushort)c.A0);
                            a.WriteU16(c.A2 + 38U, (ushort)c.V1);
                            a.WriteU16(c.A2 + 50U, (ushort)c.V0);
                            c.A2 = a.ReadU32(c.A2);
                        } while (c.A2 != 0U);
                    } else {
                        a.WriteU32(c.S0 + 52U, c.V0);
                    }
                }
            } else {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            }
            // RNO3_AnimateEntity gets A0 = the data at 2149056512 + 4332 and A1 = this entity.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 4332U;
            c.A1 = c.S0;
            c.RA = 2149268868U;
            RNO3_AnimateEntity(c, m);
            // A0 is the negated signed global that the setup of func_801B362C subtracts from x.
            // The multiply-high, add, shift by 5 and sign subtraction give q = A0/37 truncated
            // toward zero, and the shifts rebuild 37q (9q, 36q, 37q).
            c.V0 = 3714514944U;
            c.A0 = 2147942400U;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 12430U);
            c.V0 = c.V0 | 51367U;
            c.A0 = 0U - c.A0;
            long a_long = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)a_long;
            c.HI = (uint)(a_long >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A3 = c.V0 - c.V1;
            c.V0 = c.A3 << 3;
            c.V0 = c.V0 + c.A3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A3;
            c.V1 = a.ReadU16(c.S0 + 48U);
            // A3 = A0 - 37q, the strip's first left edge. For a global of 100: A0 = -100, q = -2,
            // A3 = -26. A nonzero offset 48 replaces it with 160.
            if (c.V1 == 0U) {
                c.A3 = c.A0 - c.V0;
            } else {
                c.A3 = c.A0 - c.V0;
                c.A3 = 160U;
            }
            c.V0 = 2149056512U;
            c.V0 = c.V0 + 4320U;
            // Two bytes are read from the table at 2149056512 + 4320, indexed by signed offset 86
            // times 4; a value of 3 reads base+12 and base+13.
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 86U);
            c.A2 = a.ReadU32(c.S0 + 124U);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 6U);
            c.V1 = c.V1 << 2;
            c.V0 = c.V1 + c.V0;
            c.V1 = (int)c.A3 < 256 ? 1U : 0U;
            c.T0 = a.ReadU8(c.V0);
            c.V0 = a.ReadU8(c.V0 + 1U);
            // Each node spans x from A3 to A3+37 (offsets 8/20/32/44) and y from y-62 to y
            // (offsets 10/22/34/46). Its byte pairs get the table values and those values plus 37
            // and 62, and 51 goes to offset 50.
            if (c.V1 != 0U) {
                c.T3 = c.T0;
                c.T2 = c.T0 + 37U;
                c.T1 = c.V0;
                c.A1 = c.V0 + 62U;
                c.T0 = c.A0;
                c.V1 = c.A0 - 62U;
                c.V0 = c.A3;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A3 = c.A3 + 37U;
                    a.WriteU16(c.A2 + 44U, (ushort)c.V0);
                    a.WriteU16(c.A2 + 20U, (ushort)c.V0);
                    c.V0 = c.A3;
                    a.WriteU16(c.A2 + 32U, (ushort)c.V0);
                    a.WriteU16(c.A2 + 8U, (ushort)c.V0);
                    c.V0 = 51U;
                    a.WriteU16(c.A2 + 50U, (ushort)c.V0);
                    c.V0 = (int)c.A3 < 256 ? 1U : 0U;
                    a.WriteU8(c.A2 + 36U, (byte)c.T3);
                    a.WriteU8(c.A2 + 12U, (byte)c.T3);
                    a.WriteU8(c.A2 + 48U, (byte)c.T2);
                    a.WriteU8(c.A2 + 24U, (byte)c.T2);
                    a.WriteU8(c.A2 + 25U, (byte)c.T1);
                    a.WriteU8(c.A2 + 13U, (byte)c.T1);
                    a.WriteU8(c.A2 + 49U, (byte)c.A1);
                    a.WriteU8(c.A2 + 37U, (byte)c.A1);
                    a.WriteU16(c.A2 + 22U, (ushort)c.T0);
                    a.WriteU16(c.A2 + 10U, (ushort)c.T0);
                    a.WriteU16(c.A2 + 46U, (ushort)c.V1);
                    a.WriteU16(c.A2 + 34U, (ushort)c.V1);
                    c.A2 = a.ReadU32(c.A2);
                    // The loop stops once the next left edge reaches 256. From -26 it fills 8
                    // nodes with left edges -26 to 233; from 160 it fills 3 nodes at 160, 197 and
                    // 234.
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.V0 = c.A3;
                }
                c.V0 = c.A3;
            }
            // Nodes after the strip get 8 at offset 50, until a first word of 0 ends the list.
            if (c.A2 != 0U) {
                c.V0 = 8U;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A2 + 50U, (ushort)c.V0);
                    c.A2 = a.ReadU32(c.A2);
                } while (c.A2 != 0U);
            } else {
                c.V0 = 8U;
            }
            c.RA = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP += 24U;
        }

        /// <summary>
        /// Advances the global seed as seed*257*65537 + 1, which is seed*0x01010101 + 1, and
        /// returns its top byte (0..255). A seed of 0 becomes 1 and returns 0; a seed of 1 becomes
        /// 0x01010102 and returns 1. All callers share the seed, so the call order decides which
        /// values each one gets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rno3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2148073472U;
            c.V1 = a.ReadU32(c.V1 + 30904U);
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.At = 2148073472U;
            a.WriteU32(c.At + 30904U, c.V0);
            c.V0 = c.V0 >> 24;
        }

        /// <summary>
        /// PreHook.Run is given WidescreenPatch.UpdateWide; when it returns false, RNO3_Update_Impl
        /// is not run for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_Update(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
                return;
            }
            RNO3_Update_Impl(c, m);
        }
    }
}
