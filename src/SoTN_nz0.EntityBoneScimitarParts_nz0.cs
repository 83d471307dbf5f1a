/*
 * Four routines that update records in emulated memory through a CpuContext register file and a
 * PSMemory view. Each one follows the same register discipline: it moves SP down to make a frame,
 * saves the callee-saved S registers and RA there, and restores them at its single exit. Arguments
 * go in A0–A3 and results come back in V0. Before each call, RA is set to the return address the
 * callee will see. Every routine is a small state machine keyed on a field of the record it is
 * handed: halfword +44, byte +36, halfword +46 or halfword +130. func_801C4198_nz0 stores a chain
 * head at +132 during its step 0 and walks that chain during step 1, so step 0 must run first on
 * the same record.
 */
using System.Runtime.CompilerServices;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Updates the record passed in A0. When halfword +44 is zero it runs the setup path.
        /// Otherwise it counts byte +136 down, and on each nonzero count it adds a table value to
        /// +30 and calls FallEntity_nz0 and then MoveEntity_nz0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneScimitarParts_nz0(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is not a PSMemory. Callees receive the
            // same object back as IMemory.
            PSMemory a = (PSMemory)m;
            // The frame is 24 bytes, with S0 saved at SP+16 and RA at SP+20. The exit code reads
            // the same offsets, so the frame size and these slots must change together.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) {
                // The countdown byte wraps. A value of 0 decrements to 255 after the mask, so it
                // only reaches the reset path again after 255 more calls.
                c.V0 = a.ReadU8(c.S0 + 136u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 136u, (byte)(c.V0));
                c.V0 = c.V0 & 255u;
                // Example: if the byte was 1, it becomes 0 and this branch writes the reset
                // fields. If the byte was 3, it becomes 2 and the movement path below runs.
                if (c.V0 == 0u) {
                    c.V0 = 2u;
                }
                else {
                    c.V0 = 2u;
                    // Halfword +48 indexes a table of halfwords, so the index is doubled. For
                    // example, +48 = 3 reads the entry at base+8420+6, and that value is added to
                    // +30.
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    c.V1 = a.ReadU16(c.S0 + 30u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU16(c.At + 8420u);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S0 + 30u, (ushort)(c.V1));
                    // Both callees get S0 unchanged, and the code after them relies on S0 still
                    // holding the record. This path skips the reset writes.
                    c.RA = 2149334776u;
                    FallEntity_nz0(c, (IMemory)a);
                    c.RA = 2149334784u;
                    MoveEntity_nz0(c, (IMemory)a);
                    goto L0;
                }
                // Stores 2 into +38, stores a fixed address into word +40, and clears +48 and +44.
                // With +44 cleared, the next call takes the setup branch.
                a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 5248u;
                a.WriteU32(c.S0 + 40u, c.V0);
                a.WriteU16(c.S0 + 48u, (ushort)(0));
                a.WriteU16(c.S0 + 44u, (ushort)(0));
            }
            else {
                // The setup path passes a fixed address in A0 to InitializeEntity_nz0. The record
                // stays in S0 across the call.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3160u;
                c.RA = 2149334836u;
                InitializeEntity_nz0(c, (IMemory)a);
                c.V0 = 4u;
                a.WriteU8(c.S0 + 25u, (byte)(c.V0));
                // Both sub-branches store byte +48 plus 16 into +86. For example, byte 2 gives 18.
                c.V0 = a.ReadU8(c.S0 + 48u);
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 + 16u;
                if (c.V1 == 0u) {
                    a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                }
                else {
                    // When +20 is nonzero, word +8 is also replaced by its two's-complement
                    // negation, so 0x00010000 becomes 0xFFFF0000.
                    a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                    c.V0 = a.ReadU32(c.S0 + 8u);
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.S0 + 8u, c.V0);
                }
                c.V0 = a.ReadU16(c.S0 + 48u);
                // The mask 3840 tests bits 8–11 of +48. If any of them is set, the whole value
                // shifted right by 8 is added to +22. For example, 0x0305 adds 3.
                c.V0 = c.V0 & 3840u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    c.V1 = a.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 >> 8;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
                }
            }
            L0:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Handles a record reached through the pointer stored at A0's first word, and always calls
        /// UnkPrimHelper_nz0 first. Byte +36 is the step: 0 initialises, 1 runs a per-call update,
        /// and any other value returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AxeKnightUnkFunc1_nz0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The frame is 72 bytes, with S0, S1 and RA saved at SP+56, +60 and +64. SP+16 upward
            // is scratch space filled by the indirect call below.
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            // S1 keeps the incoming pointer. Every later access re-reads the record pointer
            // through it rather than keeping it in a register.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            c.RA = 2149334964u;
            UnkPrimHelper_nz0(c, (IMemory)a);
            c.A1 = a.ReadU32(c.S1);
            c.V1 = a.ReadU8(c.A1 + 36u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    // A0 is preloaded with 1431633920, and the code at L0 ORs in 21846 to get
                    // 1431655766.
                    c.A0 = 1431633920u;
                    goto L0;
                }
                c.A0 = 1431633920u;
                goto L1;
            }
            // Step 0 clears word +12, stores 4294901760 (-65536 as signed) in +16, sets the step
            // to 1 and puts 256 in the +44 countdown. It then returns without running step 1 on
            // this call.
            a.WriteU32(c.A1 + 12u, 0u);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 4294901760u;
            a.WriteU32(c.V1 + 16u, c.V0);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 1u;
            a.WriteU8(c.V1 + 36u, (byte)(c.V0));
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 256u;
            a.WriteU16(c.V1 + 44u, (ushort)(c.V0));
            goto L1;
            L0:
            c.V1 = a.ReadU16(c.A1 + 30u);
            c.A0 = c.A0 | 21846u;
            c.V1 = c.V1 << 16;
            c.V0 = c.V1;
            c.V0 = (uint)((int)c.V0 >> 16);
            long axe = ((long)(int)(c.V0) * (long)(int)(c.A0));
            c.LO = (uint)(axe);
            c.HI = (uint)(axe >> 32);
            // A2 points the callee at the SP+16 scratch area and A3 is 0. A0 is +20 sign-extended.
            // A1 is the low 16 bits of +10 plus the quotient, sign-extended. For example, +10 =
            // 100 and +30 = -9 give A1 = 97.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V1 = (uint)((int)c.V1 >> 31);
            c.A0 = (uint)(short)(a.ReadU16(c.A1 + 20u));
            c.A1 = a.ReadU16(c.A1 + 10u);
            c.V0 = c.HI;
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            // The callee address is read from a fixed memory word, and Dispatcher.Call jumps to
            // that address.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149335124u;
            Dispatcher.Call(c, (IMemory)a, c.V0);
            // If bit 0 of the first scratch word is set, the halfword at SP+40 (scratch offset 24)
            // is added to +10, and word +16 is reversed and scaled.
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.A0 = a.ReadU32(c.S1);
                c.V1 = a.ReadU16(c.SP + 40u);
                c.V0 = a.ReadU16(c.A0 + 10u);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.A0 + 10u, (ushort)(c.V0));
                c.V1 = a.ReadU32(c.S1);
                c.V0 = a.ReadU32(c.V1 + 16u);
                // The test is a signed comparison. Below 16384, +44 is set to 1 so that the
                // decrement further down brings it to 0 on this same call.
                c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                }
                else {
                    c.V0 = 1u;
                    a.WriteU16(c.V1 + 44u, (ushort)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                }
                // +16 is negated and then reduced by half of itself, rounded toward zero. Example:
                // 20000 becomes -20000, then -20000 minus -10000 gives -10000.
                c.V0 = a.ReadU32(c.V1 + 16u);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.V1 + 16u, c.V0);
                c.A0 = a.ReadU32(c.S1);
                c.V1 = a.ReadU32(c.A0 + 16u);
                c.V0 = c.V1 >> 31;
                c.V0 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = c.V1 - c.V0;
                a.WriteU32(c.A0 + 16u, c.V1);
            }
            c.V1 = a.ReadU32(c.S1);
            c.V0 = a.ReadU32(c.V1 + 16u);
            // On every step-1 call, 6144 is added to +16 after any change made above.
            c.V0 = c.V0 + 6144u;
            a.WriteU32(c.V1 + 16u, c.V0);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = a.ReadU16(c.V1 + 44u);
            c.V0 = c.V0 - 1u;
            // When +44 is already 0 it wraps to 65535, which is -1 sign-extended. It then reaches
            // 0 again only through the bounce rule above or after 65536 more decrements.
            a.WriteU16(c.V1 + 44u, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S1);
            c.V0 = (uint)(short)(a.ReadU16(c.V0 + 44u));
            if (c.V0 == 0u) {
                // AllocEntity_nz0 takes a fixed address in A0 and that address plus 6016 in A1. It
                // returns a record in V0, or 0, in which case the copy step is skipped.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149335348u;
                AllocEntity_nz0(c, (IMemory)a);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                }
                else {
                    // The new record is built by CreateEntityFromCurrentEntity_nz0 with A0 = 2. It
                    // then copies position-like halfwords: its +2 gets the source record's +20 and
                    // its +6 gets +10, and its +48 is cleared.
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.RA = 2149335368u;
                    CreateEntityFromCurrentEntity_nz0(c, (IMemory)a);
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V0 + 20u);
                    a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.V0 + 10u);
                    a.WriteU16(c.S0 + 48u, (ushort)(0));
                    a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                }
                // The sound 1621 and the UnkPolyFunc0_nz0 call on the incoming pointer both run
                // whether or not the allocation succeeded.
                c.A0 = 1621u;
                c.RA = 2149335416u;
                PlaySfxPositional_nz0(c, (IMemory)a);
                c.A0 = c.S1;
                c.RA = 2149335424u;
                UnkPolyFunc0_nz0(c, (IMemory)a);
            }
            L1:
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
        /// <summary>
        /// A two-step builder driven by halfword +46 of the record in A0. Step 0 gets a chain of
        /// records from an indirect call and fills each one from a halfword stream. Step 1 walks
        /// the same chain. It returns 1 in V0 when the indirect call yields -1 or when step 1 finds
        /// no flagged record, and 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4198_nz0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The frame is 72 bytes, with S0–S3 and RA saved at SP+48 through SP+64.
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 56u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 60u, c.S3);
            a.WriteU32(c.SP + 52u, c.S1);
            a.WriteU32(c.SP + 48u, c.S0);
            c.V1 = a.ReadU16(c.S2 + 46u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = 0u;
                    goto L3;
                }
                c.V0 = 0u;
                goto L6;
            }
            // Halfword +86, sign-extended, indexes a table of word pointers, so the index is
            // multiplied by 4. S0 becomes the data stream, and S3 takes a halfword from a fixed
            // address that is added to every record's +14.
            c.V0 = (uint)(short)(a.ReadU16(c.S2 + 86u));
            c.A0 = 4u;
            c.V0 = c.V0 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.S0 = a.ReadU32(c.At + 31204u);
            c.S3 = 2149056512u;
            c.S3 = a.ReadU16(c.S3 + 3178u);
            // The callee receives A0 = 4 and A1 = the stream's first halfword, sign-extended and
            // doubled. Its V0 is treated as a signed 16-bit index.
            c.A1 = (uint)(short)(a.ReadU16(c.S0));
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 << 1;
            c.RA = 2149335564u;
            Dispatcher.Call(c, (IMemory)a, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = c.V0;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 4294967295u;
            // A result of -1 returns 1 before any record is written. +46 stays 0, so the next call
            // tries again.
            if (c.A0 == c.V0) {
                c.V0 = c.A0;
                c.V0 = c.V0 << 1;
                goto L4;
            }
            // The shifts and adds compute index*52, so the chain head is base + 52*index. For
            // example, index 3 gives base+156.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.S0 = c.S0 + 2u;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // Stores the index at +100 and the chain head at +132, which step 1 reads back, and
            // sets bit 23 (8388608) of word +52.
            a.WriteU32(c.S2 + 100u, c.A0);
            a.WriteU32(c.S2 + 132u, c.S1);
            c.V0 = c.V0 | c.V1;
            if (c.S1 == 0u) {
                a.WriteU32(c.S2 + 52u, c.V0);
            }
            else {
                a.WriteU32(c.S2 + 52u, c.V0);
                // Each pass fills the record in S1 and the object P named by S1's first word. The
                // next record is P's first word, and the loop ends when that word is 0.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149335652u;
                    UnkPolyFunc2_nz0(c, (IMemory)a);
                    // P+20 starts as the builder's +2, and then the next stream halfword is added
                    // to it, or subtracted when +20 is nonzero.
                    c.V0 = a.ReadU32(c.S1);
                    c.V1 = a.ReadU16(c.S2 + 2u);
                    a.WriteU16(c.V0 + 20u, (ushort)(c.V1));
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    if (c.V0 == 0u) {
                        // Each pass consumes 22 bytes of the stream. The first halfword of each
                        // 22-byte group is stepped over without being read.
                        c.S0 = c.S0 + 2u;
                    }
                    else {
                        c.S0 = c.S0 + 2u;
                        c.V0 = a.ReadU32(c.S1);
                        c.A0 = a.ReadU16(c.S0);
                        c.V1 = a.ReadU16(c.V0 + 20u);
                        c.S0 = c.S0 + 2u;
                        c.V1 = c.V1 - c.A0;
                        goto L0;
                    }
                    c.V0 = a.ReadU32(c.S1);
                    c.A0 = a.ReadU16(c.S0);
                    c.V1 = a.ReadU16(c.V0 + 20u);
                    c.S0 = c.S0 + 2u;
                    c.V1 = c.V1 + c.A0;
                    L0:
                    a.WriteU16(c.V0 + 20u, (ushort)(c.V1));
                    // P+10 becomes the builder's +6 plus the next stream halfword.
                    c.A0 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = a.ReadU16(c.S2 + 6u);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.V1 + 10u, (ushort)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    // P+28 takes a stream halfword. Half of it, sign-extended and rounded toward
                    // zero, then moves P+20 the same way as above: for example, -5 moves it by -2.
                    c.V0 = a.ReadU16(c.S0);
                    a.WriteU16(c.V1 + 28u, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    if (c.V0 == 0u) {
                        c.S0 = c.S0 + 2u;
                    }
                    else {
                        c.S0 = c.S0 + 2u;
                        c.A0 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.A0 + 28u);
                        c.V0 = c.V0 << 16;
                        c.V1 = c.V0;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU16(c.A0 + 20u);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 - c.V1;
                        goto L1;
                    }
                    c.A0 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.A0 + 28u);
                    c.V0 = c.V0 << 16;
                    c.V1 = c.V0;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.A0 + 20u);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    L1:
                    a.WriteU16(c.A0 + 20u, (ushort)(c.V0));
                    c.V1 = a.ReadU32(c.S1);
                    // P+30 takes a stream halfword, and half of it, rounded toward zero, is added
                    // to P+10.
                    c.V0 = a.ReadU16(c.S0);
                    a.WriteU16(c.V1 + 30u, (ushort)(c.V0));
                    c.A0 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU16(c.A0 + 30u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 << 16;
                    c.V1 = c.V0;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.A0 + 10u);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.A0 + 10u, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S0);
                    c.V1 = c.S3 + c.V0;
                    // +14 is the fixed halfword plus a stream value, with 2 more added when the
                    // builder's +48 is nonzero.
                    a.WriteU16(c.S1 + 14u, (ushort)(c.V1));
                    c.V0 = a.ReadU16(c.S2 + 48u);
                    if (c.V0 == 0u) {
                        c.S0 = c.S0 + 2u;
                    }
                    else {
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V1 + 2u;
                        a.WriteU16(c.S1 + 14u, (ushort)(c.V0));
                    }
                    c.V1 = a.ReadU16(c.S2 + 90u);
                    c.V0 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    // The builder's +90 plus a stream value gives a sum S. +26 gets (S & 0xFFFF)
                    // >> 2. Bit 0 of S selects an offset of 0 or 127 for one byte pair, and bit 1
                    // selects 0 or 127 for the other. For example, S = 6 gives +26 = 1, offsets 0
                    // and 127.
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.V1 & 1u;
                    c.V0 = c.A0 << 7;
                    c.A1 = c.V0 - c.A0;
                    c.V0 = c.V1 & 65535u;
                    c.V0 = c.V0 >> 2;
                    c.V1 = c.V1 & 2u;
                    c.V1 = c.V1 >> 1;
                    a.WriteU16(c.S1 + 26u, (ushort)(c.V0));
                    c.V0 = c.V1 << 7;
                    c.A0 = a.ReadU16(c.S2 + 20u);
                    // Four stream bytes fill the corner pairs +12/+13, +24/+25, +36/+37 and
                    // +48/+49. When the builder's +20 is nonzero, the two bytes that take the
                    // bit-0 offset trade places between +12/+36 and +24/+48.
                    if (c.A0 == 0u) {
                        c.V1 = c.V0 - c.V1;
                    }
                    else {
                        c.V1 = c.V0 - c.V1;
                        c.V0 = a.ReadU8(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V0 + c.A1;
                        a.WriteU8(c.S1 + 48u, (byte)(c.V0));
                        a.WriteU8(c.S1 + 24u, (byte)(c.V0));
                        c.V0 = a.ReadU8(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V0 + c.V1;
                        a.WriteU8(c.S1 + 25u, (byte)(c.V0));
                        a.WriteU8(c.S1 + 13u, (byte)(c.V0));
                        c.V0 = a.ReadU8(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V0 + c.A1;
                        a.WriteU8(c.S1 + 36u, (byte)(c.V0));
                        a.WriteU8(c.S1 + 12u, (byte)(c.V0));
                        goto L2;
                    }
                    c.V0 = a.ReadU8(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.A1;
                    a.WriteU8(c.S1 + 36u, (byte)(c.V0));
                    a.WriteU8(c.S1 + 12u, (byte)(c.V0));
                    c.V0 = a.ReadU8(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S1 + 25u, (byte)(c.V0));
                    a.WriteU8(c.S1 + 13u, (byte)(c.V0));
                    c.V0 = a.ReadU8(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.A1;
                    a.WriteU8(c.S1 + 48u, (byte)(c.V0));
                    a.WriteU8(c.S1 + 24u, (byte)(c.V0));
                    L2:
                    c.V0 = a.ReadU8(c.S0);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S1 + 49u, (byte)(c.V0));
                    a.WriteU8(c.S1 + 37u, (byte)(c.V0));
                    c.V1 = a.ReadU16(c.S2 + 36u);
                    // Every record gets +50 = 2 and +38 = the builder's +36 plus 2.
                    c.V0 = 2u;
                    a.WriteU16(c.S1 + 50u, (ushort)(c.V0));
                    c.V1 = c.V1 + 2u;
                    a.WriteU16(c.S1 + 38u, (ushort)(c.V1));
                    c.S1 = a.ReadU32(c.S1);
                    c.S1 = a.ReadU32(c.S1);
                    if (c.S1 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 2u;
                }
                c.S0 = c.S0 + 2u;
            }
            // The sound 1627 plays whether or not any record was filled. The step then advances to
            // 1 and the function returns 0.
            c.A0 = 1627u;
            c.RA = 2149336252u;
            PlaySfxPositional_nz0(c, (IMemory)a);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
            goto L5;
            L3:
            c.S1 = a.ReadU32(c.S2 + 132u);
            if (c.S1 == 0u) {
                c.V1 = 0u;
            }
            else {
                c.V1 = 0u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.S1 + 43u);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 != 0u) {
                        c.A0 = c.S1;
                        c.RA = 2149336316u;
                        Dispatcher.Call(c, (IMemory)a, 2149334940u);
                        c.V1 = 1u;
                    }
                    c.S1 = a.ReadU32(c.S1);
                    c.S1 = a.ReadU32(c.S1);
                } while (c.S1 != 0u);
            }
            // If any record was flagged the function returns 0, and an empty or unflagged chain
            // returns 1. The step is not changed here.
            c.V0 = c.V1 & 255u;
            if (c.V0 != 0u) {
                c.V0 = 0u;
                goto L6;
            }
            c.V0 = 0u;
            L4:
            c.V0 = 1u;
            goto L6;
            L5:
            c.V0 = 0u;
            L6:
            c.RA = a.ReadU32(c.SP + 64u);
            c.S3 = a.ReadU32(c.SP + 60u);
            c.S2 = a.ReadU32(c.SP + 56u);
            c.S1 = a.ReadU32(c.SP + 52u);
            c.S0 = a.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
        }
        /// <summary>
        /// Works on the record named by a word at a fixed address. While its halfword +130 is
        /// positive, each call subtracts 3. Starting from 256, 86 calls take it to -2, and the next
        /// call picks a new step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4550_nz0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.RA);
            // The sign extension makes values of 0x8000 and above count as negative, so they also
            // trigger a new pick.
            c.V0 = (uint)(short)(a.ReadU16(c.A0 + 130u));
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            }
            else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 3u;
                a.WriteU16(c.A0 + 130u, (ushort)(c.V0));
                goto L0;
            }
            c.RA = 2149336452u;
            Random_nz0(c, (IMemory)a);
            // Random_nz0's result is masked to 0–7, and that value selects one of eight bytes in a
            // table. The selected byte is passed to SetStep_nz0.
            c.V0 = c.V0 & 7u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = a.ReadU8(c.At + 8884u);
            c.RA = 2149336476u;
            SetStep_nz0(c, (IMemory)a);
            // The record pointer is read again because A0 and V1 were overwritten across the two
            // calls. The countdown is then restarted at 256.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 256u;
            a.WriteU16(c.V1 + 130u, (ushort)(c.V0));
            L0:
            c.RA = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }
    }
}
