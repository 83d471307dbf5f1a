/*
 * Runs per-call update routines for game entities: each routine gets an entity address in A0,
 * keeps it in a saved register, and picks its work by the halfword at entity offset 44, which
 * serves as a step counter. Step 0 calls InitializeEntity_np3 with a table address and fills
 * entity fields. Later steps test the entity byte at offset 72 and global flag bytes near
 * 0x8003BE1D. They write halfword blocks into arrays whose base pointers are read from 0x80073084
 * and 0x800730D8, and they move the step on. Some routines also work through flags shared between
 * them: EntityMermanRockRightSide_np3 sets bits in the byte at 0x8003BE1F that
 * EntityJewelSwordDoor_np3 waits for. The four routines with bodies reserve a stack frame on c.SP,
 * save RA and the S registers they use, and restore them at a common exit label.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        /// <summary>
        /// Steps: 0 sets up the entity and a linked chain of records; 1 waits on the flag byte at
        /// 0x8003BE1D; 2 lowers the entity's word at +4 until a clamp is reached. Every path except
        /// destruction then calls UpdateWeightChains_np3 and rewrites a column of 8 halfword pairs
        /// in the array at 0x80073084.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPathBlockTallWeight_np3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The frame holds S0 at +40 and RA at +44, and the epilogue at L2 reads them back. Any
            // new exit has to go through L2 or the caller's registers are lost.
            c.SP -= 48;
            a.WriteU32(c.SP + 40, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 44, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L1;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V1 = 0xffff8000;
                        goto L0;
                    }
                    c.V1 = 0xffff8000;
                    goto L1;
                }
                // Step 0: initialize from the table at 0x80180AA8, then set the halfwords at +86
                // and +36. The value 94 at +36 is read back later by the chain loop.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xaa8;
                c.RA = 0x801b499c;
                InitializeEntity_np3(c, m);
                c.A0 = 4;
                c.V0 = 7;
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 94;
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
                // Calls the function whose pointer is stored at 0x8003C7B8, with A0=4 and A1=8,
                // through the dispatcher. Its V0 result picks a record index or signals failure.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3848);
                c.A1 = 8;
                c.RA = 0x801b49c4;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the result. A result of -1 (0xFFFF) destroys
                // this entity and jumps to L2, which skips UpdateWeightChains_np3 and the array
                // writes.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffff;
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1;
                } else {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 0x801b49e0;
                    DestroyEntity_np3(c, m);
                    goto L2;
                }
                // Computes A1*52 through shifts and adds (2a, 3a, 12a, 13a, 52a) to index 52-byte
                // records at 0x80086FEC. For example, A1=2 gives 104, so the record is at
                // 0x80087054. The index is kept at +100, the record address at +124, and bit
                // 0x800000 is set in the word at +52.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6fec;
                c.A0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                a.WriteU32(c.S0 + 100, c.A1);
                a.WriteU32(c.S0 + 124, c.A0);
                c.V0 = c.V0 | c.V1;
                // The record address can only be zero by wraparound, but the test still guards the
                // loop, because the loop body writes through A0 before it checks it.
                if (c.A0 == 0) {
                    a.WriteU32(c.S0 + 52, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52, c.V0);
                    c.T2 = 0xf;
                    c.T1 = 0x22;
                    c.A3 = 0xe0;
                    c.A2 = 0xf0;
                    c.A1 = 0x54;
                    c.V1 = 0x74;
                    c.T0 = 8;
                    // Walks a singly linked list: the first word of each node is the next node,
                    // and a zero ends the walk. Every node gets the same fixed halfwords and
                    // bytes. At least one node is written, because the test comes after the body.
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.A0 + 26, (ushort)c.T2);
                        a.WriteU16(c.A0 + 14, (ushort)c.T1);
                        a.WriteU8(c.A0 + 36, (byte)c.A3);
                        a.WriteU8(c.A0 + 12, (byte)c.A3);
                        a.WriteU8(c.A0 + 48, (byte)c.A2);
                        a.WriteU8(c.A0 + 24, (byte)c.A2);
                        a.WriteU8(c.A0 + 25, (byte)c.A1);
                        a.WriteU8(c.A0 + 13, (byte)c.A1);
                        a.WriteU8(c.A0 + 49, (byte)c.V1);
                        a.WriteU8(c.A0 + 37, (byte)c.V1);
                        // The halfword at node+38 is the entity's +36 value plus one, read again
                        // on every pass. After step 0 set 94, each node gets 95.
                        c.V0 = a.ReadU16(c.S0 + 36);
                        a.WriteU16(c.A0 + 50, (ushort)c.T0);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.A0 + 38, (ushort)c.V0);
                        c.A0 = a.ReadU32(c.A0);
                    } while (c.A0 != 0);
                }
                // Only a nonzero flag byte at 0x8003BE1D advances this step: it sets step 3 and
                // moves the halfword at +6 down by 0x80. With a zero flag, this code leaves offset
                // 44 as it is.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU8(c.V0 - 0x41e3);
                if (c.V0 == 0) {
                    c.V1 = 3;
                    goto L1;
                }
                c.V1 = 3;
                c.V0 = a.ReadU16(c.S0 + 6);
                a.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 = c.V0 - 0x80;
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto L1;
            }
            // Step 1: moves to step 2 once the flag byte at 0x8003BE1D is nonzero. Either way it
            // continues at L1.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU8(c.V0 - 0x41e3);
            if (c.V0 == 0) {
                goto L1;
            }
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L1;
// Step 2: adds 0xFFFF8000, which lowers the 32-bit word at +4 by 0x8000 on each call. It then adds
// the signed halfword at +6 to the signed halfword at 0x80073092.
L0:
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092);
            c.A0 = c.V0 + c.V1;
            // If that sum drops below -15, +6 is set so that the sum is exactly -16, and the step
            // moves to 3. For example, with 100 at 0x80073092 and -120 at +6, the sum is -20, so
            // +6 becomes -116.
            c.V0 = (uint)((int)c.A0 < -15 ? 1 : 0);
            if (c.V0 == 0) {
                c.A1 = c.V1;
            } else {
                c.A1 = c.V1;
                c.V0 = 0xfffffff0;
                c.V1 = a.ReadU16(c.S0 + 44);
                c.V0 = c.V0 - c.A1;
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                a.WriteU16(c.S0 + 44, (ushort)c.V1);
            }
// Common tail for steps 1 to 3. It runs UpdateWeightChains_np3 with A0=1, then recomputes the same
// signed sum of +6 and 0x80073092.
L1:
            c.A0 = 1;
            c.RA = 0x801b4b24;
            UpdateWeightChains_np3(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092);
            c.A0 = c.V0 + c.V1;
            // A2 = (0x70 - sum) / 16, rounded toward zero: adding 15 before the arithmetic shift
            // fixes the rounding for negative values. A sum of 48 gives 64 and so 4. A sum of 128
            // gives -16, then (-16+15)>>4 = -1.
            c.V0 = 0x70;
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                c.A1 = 0x157;
            } else {
                c.A1 = 0x157;
                c.V0 = c.V0 + 15;
            }
            c.A2 = (uint)((int)c.V0 >> 4);
            if ((int)c.A2 <= 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                // Clears A2 rows, starting at halfword index 0x157 and stepping the index down by
                // 0x20 per row. Each row zeroes index and index+1. The base pointer at 0x80073084
                // is read again before each write, and the loop is skipped when A2 is zero or
                // negative.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A1 << 1;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.A1 = c.A1 - 0x20;
                    c.V0 = c.V1 + c.V0;
                    a.WriteU16(c.V0, (ushort)0);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.A0 = c.A0 + 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    // The second halfword of a row is written inside the loop before the next
                    // pass. On the last pass it is written after the break, so every row gets both
                    // halfwords.
                    a.WriteU16(c.V1 + 2, (ushort)0);
                }
                a.WriteU16(c.V1 + 2, (ushort)0);
            }
            // The fill count is 8 - A2, and A1 continues from where the clear loop stopped. With
            // A2=4, rows 0x157, 0x137, 0x117 and 0xF7 are cleared and the next four get 0x4FA.
            // With A2=-1 no rows are cleared and 9 are filled. With A2 above 8 nothing is filled.
            c.V0 = 8;
            c.A2 = c.V0 - c.A2;
            if ((int)c.A2 <= 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A3 = 0x4fa;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A1 << 1;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.A1 = c.A1 - 0x20;
                    c.V0 = c.V1 + c.V0;
                    a.WriteU16(c.V0, (ushort)c.A3);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.A0 = c.A0 + 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    a.WriteU16(c.V1 + 2, (ushort)c.A3);
                }
                a.WriteU16(c.V1 + 2, (ushort)c.A3);
            }
// The destruction path jumps here directly, so a destroyed entity gets no chain update or array
// writes in that call.
L2:
            c.RA = a.ReadU32(c.SP + 44);
            c.S0 = a.ReadU32(c.SP + 40);
            c.SP = c.SP + 48;
        }
        /// <summary>
        /// Steps: 0 sets up and picks one of three outcomes from the global word at 0x80181104 and
        /// a position test; 1 waits for the entity byte at +72; 2 animates from the table at
        /// 0x80181108. Any other step, including 0x80 and above, only returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTrapDoor_np3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // Step 1 skips the else block and falls into L0. Step 2 goes to L1. Steps above 2 go
            // to L2 and do nothing.
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L2;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L1;
                }
                // Step 0: initialize from 0x80180AA8, then set +86, +36 and the bytes at +70 and
                // +71. The halfword at +60 is set to 1 on both branches that follow.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xaa8;
                c.RA = 0x801b4c44;
                InitializeEntity_np3(c, m);
                c.V0 = 0x1b;
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 0x6a;
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 0x10;
                a.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = 4;
                a.WriteU8(c.S0 + 71, (byte)c.V0);
                // The word at 0x80181104 is written as 1 at L0 and nothing in this method clears
                // it. Once any instance has passed L0, later setups take the nonzero branch.
                c.V1 = 0x80180000;
                c.V1 = a.ReadU32(c.V1 + 0x1104);
                c.V0 = 1;
                if (c.V1 != 0) {
                    a.WriteU16(c.S0 + 60, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S0 + 60, (ushort)c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x33dc);
                    c.V1 = a.ReadU32(c.S0 + 4);
                    // With the flag clear, the global word at 0x800733DC is compared, signed, to
                    // the entity word at +4. If it is smaller, 0x129 and 0x132 go into the slots
                    // 0xA8E and 0xA90 bytes past the 0x80073084 base and the entity is destroyed.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                    } else {
                        c.A0 = c.S0;
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU32(c.V1 + 0x3084);
                        c.V0 = 0x129;
                        a.WriteU16(c.V1 + 0xa8e, (ushort)c.V0);
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU32(c.V1 + 0x3084);
                        c.V0 = 0x132;
                        a.WriteU16(c.V1 + 0xa90, (ushort)c.V0);
                        c.RA = 0x801b4cb8;
                        DestroyEntity_np3(c, m);
                        goto L2;
                    }
                    // Otherwise those same slots get 0x6C8 and 0x6C9, and control goes to L0 with
                    // the step still 0.
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU32(c.V1 + 0x3084);
                    c.V0 = 0x6c8;
                    a.WriteU16(c.V1 + 0xa8e, (ushort)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU32(c.V1 + 0x3084);
                    c.V0 = 0x6c9;
                    a.WriteU16(c.V1 + 0xa90, (ushort)c.V0);
                    goto L0;
                }
                // Flag-set path: +86 changes to 0x1E, the same 0x6C8/0x6C9 pair is written, and
                // the step becomes 0x80. Execution falls through into L0, so a nonzero +72 byte in
                // this same call can raise the step to 0x81.
                c.V0 = 0x1e;
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0x3084);
                c.V0 = 0x6c8;
                a.WriteU16(c.V1 + 0xa8e, (ushort)c.V0);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0x3084);
                c.V0 = 0x6c9;
                a.WriteU16(c.V1 + 0xa90, (ushort)c.V0);
                c.V0 = 0x80;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
// Once the entity byte at +72 is nonzero, sets the global word at 0x80181104 to 1 and adds one to
// the step. From step 1 that gives step 2, where animation starts.
L0:
            c.V0 = a.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                c.V1 = 1;
                goto L2;
            }
            c.V1 = 1;
            c.V0 = a.ReadU16(c.S0 + 44);
            c.At = 0x80180000;
            a.WriteU32(c.At + 0x1104, c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L2;
// Step 2: AnimateEntity_np3 with the table at 0x80181108 in A0 and this entity in A1.
L1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1108;
            c.A1 = c.S0;
            c.RA = 0x801b4d4c;
            AnimateEntity_np3(c, m);
L2:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Forwards the same context and memory unchanged to
        /// RandoPatch.EntityMermanRockLeftSide_np3. This method itself touches no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanRockLeftSide_np3(CpuContext c, IMemory m)
        {
            RandoPatch.EntityMermanRockLeftSide_np3(c, m);
        }
        /// <summary>
        /// Steps: 0 copies a 2x3 halfword block into both arrays, depending on bit 2 of the byte at
        /// 0x8003BE1F. Step 1 counts through the +132 counter, spawning entities and redrawing the
        /// block while +72 is nonzero. Step 2 sets bit 8 of that byte under two conditions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanRockRightSide_np3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The frame saves S0 to S4 and RA. S2 holds the entity, while S3 and S4 keep table and
            // allocation addresses across calls.
            c.SP -= 40;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L1;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                // Step 0: initialize from 0x80180A6C, then set +60 to 2 and the bytes at +70 and
                // +71.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xa6c;
                c.S1 = 0;
                c.RA = 0x801b5174;
                InitializeEntity_np3(c, m);
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 0x1180;
                c.A2 = 0x1fd;
                c.V0 = 2;
                a.WriteU16(c.S2 + 60, (ushort)c.V0);
                c.V0 = 0x10;
                a.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 0x18;
                a.WriteU8(c.S2 + 71, (byte)c.V0);
                // Copies 3 rows into the array at 0x800730D8. Row i writes table[i] at index 0x1FD
                // + 0x30*i and table[i+3] at the next index, reading from 0x80181180. The second
                // value comes 6 bytes past the first value's address.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 0x30;
                    c.S1 = c.S1 + 1;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x30d8);
                    c.V1 = a.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x30d8);
                    c.V1 = a.ReadU16(c.A1 + 6);
                    c.A1 = c.A1 + 2;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    a.WriteU16(c.A0 + 2, (ushort)c.V1);
                }
                a.WriteU16(c.A0 + 2, (ushort)c.V1);
                // Bit 2 of the byte at 0x8003BE1F is the bit the counter path below sets. With it
                // clear, setup ends here with this method leaving the step unchanged.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU8(c.V0 - 0x41e1);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0) {
                    c.A2 = 0x1fd;
                    goto L1;
                }
                c.A2 = 0x1fd;
                // With bit 2 set, the block from 0x80181168 goes into the 0x80073084 array
                // instead, +60 becomes 1, and the step jumps straight to 2.
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 0x1168;
                c.S1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 0x30;
                    c.S1 = c.S1 + 1;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.V1 = a.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.V1 = a.ReadU16(c.A1 + 6);
                    c.A1 = c.A1 + 2;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    a.WriteU16(c.A0 + 2, (ushort)c.V1);
                }
                a.WriteU16(c.A0 + 2, (ushort)c.V1);
                c.V0 = 1;
                a.WriteU16(c.S2 + 60, (ushort)c.V0);
                c.V0 = 2;
                a.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L1;
            }
            c.V0 = a.ReadU8(c.S2 + 72);
            if (c.V0 == 0) {
                c.A2 = 0x1fd;
            } else {
                c.A2 = 0x1fd;
                // Picks a 12-byte source block by the signed counter k at +132: 0x8018115C + 12k,
                // where 12k comes from (k<<1)+k, shifted left by 2. For example, k=1 selects
                // 0x80181168, the same block setup uses.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 132);
                c.S1 = 0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80180000;
                c.V0 = c.V0 + 0x115c;
                c.A1 = c.V1 + c.V0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 0x30;
                    c.S1 = c.S1 + 1;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.V1 = a.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0x3084);
                    c.V1 = a.ReadU16(c.A1 + 6);
                    c.A1 = c.A1 + 2;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    a.WriteU16(c.A0 + 2, (ushort)c.V1);
                }
                a.WriteU16(c.A0 + 2, (ushort)c.V1);
                // Calls the function whose pointer is at 0x8003C7DC with A0=0x644.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x644;
                c.RA = 0x801b52d4;
                Dispatcher.Call(c, m, c.V0);
                // AllocEntity_np3 searches the range from 0x8007D858 up to 0x1780 bytes past it. A
                // zero result skips the set-up of that entity but not the loop that follows.
                c.S3 = 0x80080000;
                c.S3 = c.S3 - 0x27a8;
                c.A0 = c.S3;
                c.A1 = c.S3 + 0x1780;
                c.RA = 0x801b52e8;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S1 = 0;
                } else {
                    c.S1 = 0;
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801b5304;
                    CreateEntityFromEntity_np3(c, m);
                    // The child made with A0=2 gets +48=0x13 and +36=0xA9. Its +2 drops by k*16
                    // and its +6 rises by 0x10.
                    c.V0 = 0x13;
                    a.WriteU16(c.S0 + 48, (ushort)c.V0);
                    c.V0 = 0xa9;
                    a.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 132);
                    c.V0 = a.ReadU16(c.S0 + 2);
                    c.A0 = a.ReadU16(c.S0 + 6);
                    c.V1 = c.V1 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.A0 = c.A0 + 0x10;
                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                    a.WriteU16(c.S0 + 6, (ushort)c.A0);
                }
                // S3 now walks a byte table at 0x8018120C + 3k. It advances only when an
                // allocation succeeds, so a failed slot's byte goes to the next successful child.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 132);
                c.S4 = c.S3;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = 0x80180000;
                c.V0 = c.V0 + 0x120c;
                c.S3 = c.V1 + c.V0;
                c.A0 = c.S4;
                // Makes three attempts to spawn a child with A0=0x27. A0 is reloaded from S4
                // before each AllocEntity_np3 call because the calls in the body change it.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S4 + 0x1780;
                    c.RA = 0x801b535c;
                    AllocEntity_np3(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 0x27;
                    } else {
                        c.A0 = 0x27;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801b5374;
                        CreateEntityFromEntity_np3(c, m);
                        c.V0 = a.ReadU8(c.S3);
                        c.S3 = c.S3 + 1;
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.RA = 0x801b5384;
                        // Calls the routine at 0x801B90BC twice. The first result r gives the word
                        // at +8 as (r<<8)+0x8000, and the second gives the word at +12 as -(r<<8).
                        Dispatcher.Call(c, m, 0x801b90bc);
                        c.V0 = c.V0 << 8;
                        c.V1 = 0x8000;
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S0 + 8, c.V0);
                        c.RA = 0x801b5398;
                        Dispatcher.Call(c, m, 0x801b90bc);
                        c.V0 = 0 - c.V0;
                        c.V1 = a.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 << 8;
                        a.WriteU32(c.S0 + 12, c.V0);
                        c.V0 = 1;
                        a.WriteU16(c.S0 + 20, (ushort)c.V0);
                        // Child i has its +6 moved by 16*i - 16, so the three children sit at -16,
                        // 0 and +16 from the position they got at creation.
                        c.V0 = c.S1 << 4;
                        c.V1 = c.V1 - 16;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU16(c.S0 + 6, (ushort)c.V1);
                    }
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.S4;
                }
                c.A0 = c.S4;
                // Counts how many times this spawn has run.
                c.V0 = a.ReadU16(c.S2 + 132);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 132, (ushort)c.V0);
            }
            // Once the signed counter reaches 2, bit 2 is set in the byte at 0x8003BE1F, +60
            // becomes 1, and the step goes to 2. Bit 2 is what makes a later setup take the short
            // path.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                goto L1;
            }
            c.V1 = 0x80040000;
            c.V1 = c.V1 - 0x41e1;
            c.V0 = a.ReadU8(c.V1);
            c.V0 = c.V0 | 2;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 44);
            c.V1 = 1;
            a.WriteU16(c.S2 + 60, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L1;
// Step 2: while +72 is nonzero and bit 0 of the word at 0x80072F2C is set, sets bit 8 in the byte
// at 0x8003BE1F. Nothing here advances past step 2.
L0:
            c.V0 = a.ReadU8(c.S2 + 72);
            if (c.V0 != 0) {
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 0x2f2c);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V1 = 0x80040000;
                    c.V1 = c.V1 - 0x41e1;
                    c.V0 = a.ReadU8(c.V1);
                    c.V0 = c.V0 | 8;
                    a.WriteU8(c.V1, (byte)c.V0);
                }
            }
L1:
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Steps: 0 initializes and jumps to step 2 when the byte at 0x8003BE26 is nonzero. Step 1
        /// waits for bits 4 and 8 of the byte at 0x8003BE1F. Step 2 writes two 3x5 blocks, sets bit
        /// 1 at 0x8003BE26 and moves to step 3, which does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityJewelSwordDoor_np3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L2;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.T0 = 0;
                        goto L0;
                    }
                    c.T0 = 0;
                    goto L2;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xa6c;
                c.RA = 0x801b54e4;
                InitializeEntity_np3(c, m);
                // Bit 1 of this byte is set by step 2 below. A nonzero byte here sends a new
                // instance straight to step 2, which rewrites the blocks. With a zero byte, this
                // code leaves the step unchanged.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU8(c.V0 - 0x41da);
                if (c.V0 == 0) {
                    c.V0 = 2;
                    goto L2;
                }
                c.V0 = 2;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L2;
            }
            // Requires both bits 4 and 8 (mask 0xC). Bit 8 is set by
            // EntityMermanRockRightSide_np3's step 2. When both are set, PlaySfxPositional_np3 is
            // called with 0x644 and the step moves to 2.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU8(c.V0 - 0x41e1);
            c.V1 = 0xc;
            c.V0 = c.V0 & 0xc;
            if (c.V0 != c.V1) {
                goto L2;
            }
            c.A0 = 0x644;
            c.RA = 0x801b5520;
            PlaySfxPositional_np3(c, m);
            goto L1;
// Column t (0 to 2) and row r (0 to 4) write index 0x420 + t + 0x30*r of the 0x80073084 array. A3
// moves 2 bytes after every write, including the last row, so 15 consecutive halfwords from
// 0x801811AA are used in column order.
L0:
            c.A3 = 0x80180000;
            c.A3 = c.A3 + 0x11aa;
            c.A2 = c.T0 + 0x420;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A2 << 1;
                    c.A2 = c.A2 + 0x30;
                    c.A1 = c.A1 + 1;
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU32(c.V1 + 0x3084);
                    c.A0 = a.ReadU16(c.A3);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A3 = c.A3 + 2;
                }
                c.A3 = c.A3 + 2;
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.T0 + 0x420;
            }
            c.A2 = c.T0 + 0x420;
            // Same 3x5 pattern into the 0x800730D8 array, using 15 halfwords from 0x801811E6. T0
            // and A2 are reset because the first loop left them at 3 and 0x423.
            c.A3 = 0x80180000;
            c.A3 = c.A3 + 0x11e6;
            c.T0 = 0;
            c.A2 = c.T0 + 0x420;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A2 << 1;
                    c.A2 = c.A2 + 0x30;
                    c.A1 = c.A1 + 1;
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU32(c.V1 + 0x30d8);
                    c.A0 = a.ReadU16(c.A3);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A3 = c.A3 + 2;
                }
                c.A3 = c.A3 + 2;
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.T0 + 0x420;
            }
            c.A2 = c.T0 + 0x420;
            // Sets bit 1 in the byte at 0x8003BE26, then calls the function whose pointer is at
            // 0x8003C86C with A0=0x3A.
            c.A0 = 0x3a;
            c.V1 = 0x80040000;
            c.V1 = c.V1 - 0x41da;
            c.V0 = a.ReadU8(c.V1);
            c.A1 = 0x80040000;
            c.A1 = a.ReadU32(c.A1 - 0x3794);
            c.V0 = c.V0 | 1;
            a.WriteU8(c.V1, (byte)c.V0);
            c.RA = 0x801b55e8;
            Dispatcher.Call(c, m, c.A1);
// Shared by steps 1 and 2: adds one to the step, so the door ends at step 3.
L1:
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
L2:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
