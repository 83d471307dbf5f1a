/*
 * Spawns and updates effect entities for RBO2 on a CPU context: each routine takes arguments in
 * A0–A3 and in words above its stack frame, keeps working state in S registers it saves on entry
 * and restores on exit, and reaches entity records as byte offsets through PSMemory. The two
 * spawners call RBO2_AllocEntity a given number of times and fill each new record with a fixed
 * value at +38, a fixed address at +40 and table-driven fields. The matching update routines use
 * +44 as a step: the first call initialises, and later calls count at +82 until a limit and then
 * pass the entity to a fixed routine. The drool routine obtains an index, links a chain of 52-byte
 * nodes to the entity and moves them each call, and the last routine integrates words of a shared
 * object and reports a contact result in V0.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// Spawns (A1 &amp; 255) explosion records beside the source entity in A0. The first record
        /// gets source +2 plus A3 and source +6 plus the caller's first stack word; later records
        /// step along +2 by the 16-bit third stack word. A2's low byte goes to +48 of every record,
        /// and the second stack word (a byte) plus the loop index goes to +148 and picks the
        /// +26/+28 halfword from a table. Example: count 3, +2 base 100, step -8 gives 100, 92, 84.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityExplosionVariantsSpawner(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Callee-saved registers and RA are stored in the 64-byte frame so the loop can keep
            // its state in S0–S7 and FP across RBO2_AllocEntity and still hand the caller's values
            // back at exit.
            c.SP -= 64;
            // Caller stack arguments start at the caller's SP+16, which is SP+80 once this frame
            // is opened; this one is added to source +6.
            c.V1 = a.ReadU32(c.SP + 80);
            a.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 24, c.S0);
            c.S0 = 0;
            a.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A1;
            a.WriteU32(c.SP + 52, c.S7);
            a.WriteU32(c.SP + 60, c.RA);
            a.WriteU32(c.SP + 56, c.FP);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 44, c.S5);
            a.WriteU32(c.SP + 32, c.S2);
            a.WriteU32(c.SP + 28, c.S1);
            c.V0 = a.ReadU16(c.S3 + 6);
            // Only the low byte of the second stack word is read, so a base index above 255 wraps.
            c.S2 = a.ReadU8(c.SP + 84);
            c.FP = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S3 + 2);
            c.V1 = a.ReadU32(c.SP + 88);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 255U;
            // Because of the & 255 the count is 0..255 and never negative, so only 0 skips the
            // loop; A1 = 256 also spawns nothing.
            if ((int)(c.V0) <= 0)
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                c.S5 = 2148007936U;
                c.S5 -= 22184;
                // Shifting left 16 and arithmetically right 16 sign-extends the low halfword of
                // the step, so 0xFFF8 becomes -8 and positions can move backwards.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)(((int)(c.V0)) >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    // Interrupts are polled once per pass so pending ones are serviced during the
                    // loop.
                    ZalriVel.Runtime.Interrupts.Poll(c, a);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016;
                    c.RA = 2149224236U;
                    RBO2_AllocEntity(c, m);
                    c.A0 = c.V0;
                    // A zero result means no record was obtained; that pass writes nothing, but
                    // the index and position still advance, so later records keep their planned
                    // places and table entries.
                    if (c.A0 == 0)
                    {
                        c.V0 = 20U;
                    }
                    else
                    {
                        c.V0 = 20U;
                        // The new record gets fixed values at +38 and +40;
                        // RBO2_EntityGreyPuffSpawner uses 21 and another address in the same
                        // fields.
                        a.WriteU16(c.A0 + 38, (ushort)(c.V0));
                        c.V0 = 2149253120U;
                        c.V0 -= 28476;
                        a.WriteU32(c.A0 + 40, c.V0);
                        c.V0 = c.S7 & 255U;
                        a.WriteU16(c.A0 + 48, (ushort)(c.V0));
                        // +148 holds base plus index, truncated to a byte;
                        // RBO2_EntityExplosionVariants later uses it to pick the word it stores at
                        // +12.
                        c.V0 = c.S2 + c.S0;
                        a.WriteU8(c.A0 + 148, (byte)(c.V0));
                        c.V0 = c.S2 + c.S0;
                        // The same sum doubled indexes a halfword table at a fixed base + 5512:
                        // base 3 and index 1 read the halfword at offset 5512 + 8, which is copied
                        // to both +26 and +28.
                        c.V0 = c.V0 << 1;
                        a.WriteU16(c.A0 + 2, (ushort)(c.S1));
                        a.WriteU16(c.A0 + 6, (ushort)(c.FP));
                        c.At = 2149056512U;
                        c.At += c.V0;
                        c.V1 = a.ReadU16(c.At + 5512);
                        c.V0 = 3U;
                        a.WriteU8(c.A0 + 25, (byte)(c.V0));
                        a.WriteU16(c.A0 + 26, (ushort)(c.V1));
                        a.WriteU16(c.A0 + 28, (ushort)(c.V1));
                        // The record's +36 is set one above the source's +36; the grey puffs and
                        // drool nodes follow the same rule.
                        c.V0 = a.ReadU16(c.S3 + 36);
                        c.V0 += 1;
                        a.WriteU16(c.A0 + 36, (ushort)(c.V0));
                    }
                    // The count is checked after each pass, so the body runs count times and the
                    // step is added only when another pass follows.
                    c.S0 += 1;
                    c.V0 = c.S4 & 255U;
                    c.V0 = (uint)(((int)(c.S0)) < ((int)(c.V0)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 += c.S6;
                }
                c.S1 += c.S6;
            }
            // Saved registers come back from the same frame slots they were stored in before the
            // frame is popped.
            c.RA = a.ReadU32(c.SP + 60);
            c.FP = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 64;
        }

        /// <summary>
        /// Spawns (A1 &amp; 255) grey puff records around the source entity in A0, like
        /// RBO2_EntityExplosionVariantsSpawner but with 21 at +38, a different address at +40, and
        /// the loop index itself at +48, which RBO2_EntityGreyPuff later uses to pick its table
        /// entries. A3 offsets +2, the first caller stack word offsets +6, and the third stack word
        /// is the 16-bit step along +2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityGreyPuffSpawner(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 56;
            // The caller's SP+16 is SP+72 in this 56-byte frame; SP+80 below is the caller's
            // SP+24.
            c.V1 = a.ReadU32(c.SP + 72);
            a.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 24, c.S0);
            a.WriteU32(c.SP + 52, c.RA);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 44, c.S5);
            a.WriteU32(c.SP + 40, c.S4);
            a.WriteU32(c.SP + 36, c.S3);
            a.WriteU32(c.SP + 28, c.S1);
            c.V0 = a.ReadU16(c.S2 + 6);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S2 + 2);
            c.V1 = a.ReadU32(c.SP + 80);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 255U;
            // A zero count skips the loop.
            if ((int)(c.V0) <= 0)
            {
                c.S0 = 0U;
            }
            else
            {
                c.S0 = 0U;
                c.S4 = 2148007936U;
                c.S4 -= 22184;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)(((int)(c.V0)) >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, a);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 2149224524U;
                    RBO2_AllocEntity(c, m);
                    c.V1 = c.V0;
                    // On a failed allocation the index still advances, so +48 of later puffs keeps
                    // matching their pass number.
                    if (c.V1 == 0)
                    {
                        c.V0 = 21U;
                    }
                    else
                    {
                        c.V0 = 21U;
                        a.WriteU16(c.V1 + 38, (ushort)(c.V0));
                        c.V0 = 2149253120U;
                        c.V0 -= 28236;
                        a.WriteU32(c.V1 + 40, c.V0);
                        a.WriteU16(c.V1 + 2, (ushort)(c.S1));
                        a.WriteU16(c.V1 + 6, (ushort)(c.S6));
                        // +48 receives the pass index (0, 1, 2, ...), so each puff reads different
                        // rows of the halfword table at + 5528 and the word table at + 5544 when
                        // it initialises.
                        a.WriteU16(c.V1 + 48, (ushort)(c.S0));
                        c.V0 = a.ReadU16(c.S2 + 36);
                        c.V0 += 1;
                        a.WriteU16(c.V1 + 36, (ushort)(c.V0));
                    }
                    c.S0 += 1;
                    c.V0 = c.S3 & 255U;
                    c.V0 = (uint)(((int)(c.S0)) < ((int)(c.V0)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 += c.S5;
                }
                c.S1 += c.S5;
            }
            c.RA = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 56;
        }

        /// <summary>
        /// Per-call update of the explosion record in A0, driven by the step at +44. On the first
        /// call (+44 is 0) it writes fixed values to +22, +24, +52 and +84, takes +12 from a word
        /// table indexed by +148 and the starting +86 from a byte table indexed by +48, and raises
        /// +44. Later calls advance +82, subtract +12 from +4, and once +82 exceeds a limit chosen
        /// by +48 they pass the entity to a fixed routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityExplosionVariants(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44);
            if (c.V0 != 0)
            {
                c.A0 = 201326592U;
                c.V0 = a.ReadU16(c.A2 + 82);
                c.A0 = a.ReadU32(c.A2 + 12);
                // +82 is incremented before it is tested, so on the first update it reads 1.
                c.V0 += 1;
                a.WriteU16(c.A2 + 82, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.A2 + 4);
                c.V1 = a.ReadU16(c.A2 + 82);
                // The word at +12 is subtracted from +4 on every update, whichever branch runs
                // next.
                c.V0 -= c.A0;
                c.V1 &= 1U;
                // +86 advances only when the new +82 is even: counts 2, 4, 6 bump it and 1, 3, 5
                // do not, so it moves at half the call rate.
                if (c.V1 != 0)
                {
                    a.WriteU32(c.A2 + 4, c.V0);
                }
                else
                {
                    a.WriteU32(c.A2 + 4, c.V0);
                    c.V0 = a.ReadU16(c.A2 + 86);
                    c.V0 += 1;
                    a.WriteU16(c.A2 + 86, (ushort)(c.V0));
                }
                c.V0 = a.ReadU16(c.A2 + 48);
                // The counter is sign-extended while the limit at fixed base + 5596 + 2×(+48) is
                // read unsigned; with a limit of 20 the call happens when +82 reaches 21 and on
                // any later update that still finds it above the limit.
                c.V1 = (uint)(short)a.ReadU16(c.A2 + 82);
                c.V0 = c.V0 << 1;
                c.At = 2149056512U;
                c.At += c.V0;
                c.V0 = a.ReadU16(c.At + 5596);
                c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = c.A2;
                    c.RA = 2149224868U;
                    // The entity goes in A0 to a fixed routine; grey puffs and drool records reach
                    // the same address.
                    Dispatcher.Call(c, a, 2149207704U);
                }
            }
            else
            {
                // The combined constant is written whole to +52, replacing any earlier value
                // there.
                c.A0 = 201326592U;
                c.A0 |= 8192U;
                c.V0 = a.ReadU8(c.A2 + 148);
                c.V1 = a.ReadU16(c.A2 + 44);
                // +148 scaled by 4 picks a word from the table at fixed base + 5568; it becomes
                // +12, the amount later subtracted from +4 on each update.
                c.V0 = c.V0 << 2;
                c.At = 2149056512U;
                c.At += c.V0;
                c.A1 = a.ReadU32(c.At + 5568);
                c.V1 += 1;
                a.WriteU32(c.A2 + 52, c.A0);
                c.A0 = a.ReadU16(c.A2 + 48);
                c.V0 = 33173U;
                a.WriteU16(c.A2 + 22, (ushort)(c.V0));
                c.V0 = 2U;
                a.WriteU16(c.A2 + 84, (ushort)(c.V0));
                a.WriteU32(c.A2 + 12, c.A1);
                c.At = 2149056512U;
                // +48 is added unscaled, so the table at + 5592 holds one byte per +48 value and
                // gives the starting +86.
                c.At += c.A0;
                c.A0 = a.ReadU8(c.At + 5592);
                c.V0 = 16U;
                a.WriteU8(c.A2 + 24, (byte)(c.V0));
                // Raising +44 to 1 makes the next call take the update branch.
                a.WriteU16(c.A2 + 44, (ushort)(c.V1));
                a.WriteU16(c.A2 + 86, (ushort)(c.A0));
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Per-call update of the grey puff record in A0, shaped like RBO2_EntityExplosionVariants
        /// but with a fixed limit. The first call (+44 is 0) writes fixed values to +22, +24, +25,
        /// +52, +84 and +86, copies a halfword from the table at + 5528 indexed by +48 into +26 and
        /// +28, and a word from the table at + 5544 into +12. Later calls count +82, subtract +12
        /// from +4 and bump +86 on even counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityGreyPuff(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24;
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = a.ReadU16(c.A1 + 44);
            if (c.V0 != 0)
            {
                c.V0 = 201326592U;
                c.V0 = a.ReadU16(c.A1 + 82);
                c.A0 = a.ReadU32(c.A1 + 12);
                c.V0 += 1;
                a.WriteU16(c.A1 + 82, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.A1 + 4);
                c.V1 = a.ReadU16(c.A1 + 82);
                c.V0 -= c.A0;
                c.V1 &= 1U;
                if (c.V1 != 0)
                {
                    a.WriteU32(c.A1 + 4, c.V0);
                }
                else
                {
                    a.WriteU32(c.A1 + 4, c.V0);
                    c.V0 = a.ReadU16(c.A1 + 86);
                    c.V0 += 1;
                    a.WriteU16(c.A1 + 86, (ushort)(c.V0));
                }
                // The limit is fixed: counts 1 to 36 continue, and the fixed routine is first
                // called on the 37th update after initialisation.
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 82);
                c.V0 = (uint)(((int)(c.V0)) < 37 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 2149225112U;
                    Dispatcher.Call(c, a, 2149207704U);
                }
            }
            else
            {
                c.V0 = 201326592U;
                c.V0 |= 8192U;
                a.WriteU32(c.A1 + 52, c.V0);
                c.V0 = 33173U;
                a.WriteU16(c.A1 + 22, (ushort)(c.V0));
                c.V0 = 5U;
                a.WriteU16(c.A1 + 84, (ushort)(c.V0));
                c.V0 = 1U;
                a.WriteU16(c.A1 + 86, (ushort)(c.V0));
                c.V0 = 16U;
                a.WriteU8(c.A1 + 24, (byte)(c.V0));
                c.V0 = a.ReadU16(c.A1 + 48);
                c.V1 = 3U;
                a.WriteU8(c.A1 + 25, (byte)(c.V1));
                c.V1 = a.ReadU16(c.A1 + 48);
                c.V0 = c.V0 << 1;
                c.At = 2149056512U;
                c.At += c.V0;
                c.V0 = a.ReadU16(c.At + 5528);
                c.V1 = c.V1 << 2;
                a.WriteU16(c.A1 + 26, (ushort)(c.V0));
                a.WriteU16(c.A1 + 28, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.A1 + 44);
                c.At = 2149056512U;
                c.At += c.V1;
                c.V1 = a.ReadU32(c.At + 5544);
                c.V0 += 1;
                a.WriteU16(c.A1 + 44, (ushort)(c.V0));
                a.WriteU32(c.A1 + 12, c.V1);
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Per-call routine for the entity in A0 and a linked chain of 52-byte nodes. When +44 is 0
        /// it initialises the entity, obtains an index and, if one is given, links the matching
        /// chain, copying the entity's +2 and +6 into every node. When +44 is 1 it moves the head
        /// node's +22 either by 2 (when RBO2_CheckColliderOffsets reports a hit) or by letting +12
        /// grow into +4, and hands the entity to the fixed end routine once its +6 is below node
        /// +22. Other step values do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityOlroxDrool(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 56;
            a.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48, c.RA);
            a.WriteU32(c.SP + 40, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1U;
                // RBO2_InitializeEntity receives a fixed table address + 1088 in A0.
                c.A0 = 2149056512U;
                c.A0 += 1088;
                c.RA = 2149225196U;
                RBO2_InitializeEntity(c, m);
                // A routine whose pointer is read from a fixed memory word is called with A0 = 2
                // and A1 = 1; its 16-bit result, sign-extended, is the index, and -1 leaves the
                // entity with no chain and +100/+124 unset.
                c.A0 = 2U;
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 1U;
                c.RA = 2149225220U;
                Dispatcher.Call(c, a, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // The shifts and adds compute index × 52 without a multiply: 2i + i = 3i, ×4 =
                    // 12i, +i = 13i, ×4 = 52i; index 3 gives 156 bytes past the fixed base.
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936U;
                    c.V1 += 28652;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.V1 = 8388608U;
                    // +100 keeps the index for the pointer call made in state 1, +124 keeps the
                    // head node, and bit 23 is ORed into +52 without clearing other bits.
                    a.WriteU32(c.S1 + 100, c.A0);
                    a.WriteU16(c.S1 + 60, (ushort)(0));
                    a.WriteU32(c.S1 + 124, c.S0);
                    c.V0 |= c.V1;
                    if (c.S0 == 0)
                    {
                        a.WriteU32(c.S1 + 52, c.V0);
                    }
                    else
                    {
                        a.WriteU32(c.S1 + 52, c.V0);
                        c.A0 = 64U;
                        c.A2 = 255U;
                        c.A1 = 16U;
                        // Each node gets the entity's +2 in +8 and +20 and its +6 in +10 and +22,
                        // fixed bytes at +4..+6 and +16..+18, 0x37 ORed into +50, and +38 one
                        // above the entity's +36; the word at node +0 links to the next node and 0
                        // ends the chain.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, a);
                            c.V0 = a.ReadU16(c.S1 + 2);
                            a.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            a.WriteU16(c.S0 + 8, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S1 + 6);
                            a.WriteU8(c.S0 + 4, (byte)(c.A0));
                            a.WriteU8(c.S0 + 16, 0);
                            a.WriteU8(c.S0 + 5, (byte)(c.A0));
                            a.WriteU8(c.S0 + 17, 0);
                            a.WriteU8(c.S0 + 6, (byte)(c.A2));
                            a.WriteU8(c.S0 + 18, (byte)(c.A1));
                            a.WriteU16(c.S0 + 22, (ushort)(c.V0));
                            a.WriteU16(c.S0 + 10, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S0 + 50);
                            c.V1 = a.ReadU16(c.S1 + 36);
                            c.V0 |= 55U;
                            c.V1 += 1;
                            a.WriteU16(c.S0 + 50, (ushort)(c.V0));
                            a.WriteU16(c.S0 + 38, (ushort)(c.V1));
                            c.S0 = a.ReadU32(c.S0);
                        }
                        while (c.S0 != 0);
                    }
                }
            }
            else
            {
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    // S0 is the head node stored at +124 during initialisation.
                    c.S0 = a.ReadU32(c.S1 + 124);
                    c.A0 = 2149056512U;
                    c.A0 += 5604;
                    c.A1 = 0U;
                    c.RA = 2149225432U;
                    // RBO2_CheckColliderOffsets is called with a fixed table address + 5604 and A1
                    // = 0; only the low byte of its result is tested.
                    RBO2_CheckColliderOffsets(c, m);
                    c.V0 = c.V0 & 255U;
                    if (c.V0 != 0)
                    {
                        c.V0 = a.ReadU16(c.S0 + 22);
                        c.V0 += 2;
                        a.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        // +46 works as a once-only latch: the first call with a hit runs the fixed
                        // routine and sets it to 1, so later hits only keep moving +22.
                        c.V0 = a.ReadU16(c.S1 + 46);
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S1;
                        }
                        else
                        {
                            c.A0 = c.S1;
                            c.A1 = 1U;
                            c.V0 = 3U;
                            c.A2 = 2U;
                            c.A3 = 0U;
                            // The entity in A0, the values in A1–A3 and the words at SP+16, +20
                            // and +24 (the outgoing stack argument slots) go to the called
                            // routine.
                            a.WriteU32(c.SP + 16, 0U);
                            a.WriteU32(c.SP + 20, c.V0);
                            a.WriteU32(c.SP + 24, 0U);
                            c.RA = 2149225508U;
                            Dispatcher.Call(c, a, 2149224108U);
                            c.V0 = 1U;
                            a.WriteU16(c.S1 + 46, (ushort)(c.V0));
                        }
                    }
                    else
                    {
                        // Without a hit, +12 grows by 1024 and the new +12 is added to +4, so from
                        // a starting +12 of 0 the added amounts are 1024, 2048, 3072 on successive
                        // calls.
                        c.V0 = a.ReadU32(c.S1 + 12);
                        c.V1 = a.ReadU32(c.S1 + 4);
                        c.V0 += 1024;
                        c.V1 += c.V0;
                        a.WriteU32(c.S1 + 12, c.V0);
                        a.WriteU32(c.S1 + 4, c.V1);
                        // Node +22 is kept within 8 below node +10: with +10 = 100 and +22 = 90
                        // the gap 10 is at least 9, so +22 becomes 92; a gap of 8 or less, or a
                        // negative one, is left alone.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
                        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                        c.A0 = c.V0;
                        c.V0 -= c.V1;
                        c.V0 = (uint)(((int)(c.V0)) < 9 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A0 - 8;
                        }
                        else
                        {
                            c.V0 = c.A0 - 8;
                            a.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        }
                    }
                    // Node +8, +20 and +10 are refreshed from the entity, so the test below
                    // compares the entity's current +6 with the node's adjusted +22.
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                    a.WriteU16(c.S0 + 8, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S1 + 2);
                    a.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S1 + 6);
                    a.WriteU16(c.S0 + 10, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)(((int)(c.V0)) >> 16);
                    c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                    // When the entity's +6, sign-extended, is below node +22, the index kept at
                    // +100 goes to a routine loaded from a fixed word, and then the entity goes to
                    // the fixed end routine.
                    if (c.V0 != 0)
                    {
                        c.A0 = a.ReadU32(c.S1 + 100);
                        c.V0 = 2147745792U;
                        c.V0 = a.ReadU32(c.V0 - 14412);
                        c.RA = 2149225656U;
                        Dispatcher.Call(c, a, c.V0);
                        c.A0 = c.S1;
                        c.RA = 2149225664U;
                        Dispatcher.Call(c, a, 2149207704U);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 48);
            c.S1 = a.ReadU32(c.SP + 44);
            c.S0 = a.ReadU32(c.SP + 40);
            c.SP += 56;
        }

        /// <summary>
        /// Moves the object whose pointer is held in a fixed memory word and tests it against a
        /// point, returning 0 or 1 in V0. A0 points to two halfwords added to the object's +2 and
        /// +6 to form the point. After a fixed call it adds +8 to +0 and +12 to +4, and returns 0
        /// while +12 is negative. Otherwise it calls a routine through a fixed pointer with the
        /// point and a buffer at SP+16; if bit 0 of the buffer's first word is set, it moves +6 by
        /// the buffer halfword at offset 24 and reverses and halves +12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_UnkCollisionFunc5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 64;
            a.WriteU32(c.SP + 56, c.S0);
            a.WriteU32(c.SP + 60, c.RA);
            // A0 is kept in S0 because the first call may change the argument registers.
            c.S0 = c.A0;
            c.RA = 2149225708U;
            Dispatcher.Call(c, a, 2149208700U);
            c.A1 = 2147942400U;
            c.A1 = a.ReadU32(c.A1 - 15432);
            c.V0 = a.ReadU32(c.A1 + 0);
            c.V1 = a.ReadU32(c.A1 + 8);
            c.V0 += c.V1;
            a.WriteU32(c.A1 + 0, c.V0);
            c.V0 = a.ReadU32(c.A1 + 4);
            c.V1 = a.ReadU32(c.A1 + 12);
            c.A0 = a.ReadU32(c.A1 + 12);
            c.V0 += c.V1;
            // +12 is tested as it was before the add; a negative value stores the new +4 and
            // returns 0 without probing.
            if ((int)(c.A0) < 0)
            {
                a.WriteU32(c.A1 + 4, c.V0);
                c.V0 = 0U;
            }
            else
            {
                a.WriteU32(c.A1 + 4, c.V0);
                c.A2 = c.SP + 16;
                c.A3 = 0U;
                c.A0 = a.ReadU16(c.A1 + 2);
                c.A1 = a.ReadU16(c.A1 + 6);
                c.V0 = a.ReadU16(c.S0 + 0);
                c.V1 = a.ReadU16(c.S0 + 2);
                c.A0 += c.V0;
                c.A1 += c.V1;
                // Each sum is sign-extended from 16 bits: 0xFFFE plus 3 gives 1, not 65537.
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)(((int)(c.A0)) >> 16);
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A1 = (uint)(((int)(c.A1)) >> 16);
                c.RA = 2149225828U;
                Dispatcher.Call(c, a, c.V0);
                // Bit 0 of the first buffer word decides whether contact is handled; when it is
                // clear the result is 0.
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    c.V0 = 0U;
                }
                else
                {
                    c.V0 = 0U;
                    c.A0 = 2147942400U;
                    // A0 and A1 are not preserved across the call, so the object pointer is read
                    // again from the fixed word; SP+40 is offset 24 in the buffer.
                    c.A0 = a.ReadU32(c.A0 - 15432);
                    c.A1 = a.ReadU16(c.SP + 40);
                    c.V0 = a.ReadU16(c.A0 + 6);
                    c.V1 = a.ReadU32(c.A0 + 12);
                    c.V0 += c.A1;
                    // +12 (non-negative here) is negated and halved rounding toward zero: adding
                    // the sign bit before the arithmetic shift turns -5 into -2 instead of -3.
                    c.V1 = 0U - c.V1;
                    a.WriteU16(c.A0 + 6, (ushort)(c.V0));
                    c.V0 = c.V1 >> 31;
                    c.V1 += c.V0;
                    c.V1 = (uint)(((int)(c.V1)) >> 1);
                    c.V0 = 4294901760U;
                    // The result is 1 when the new +12 is above -65536 (original +12 at most
                    // 131071) and 0 otherwise; 65536 becomes -32768 and returns 1, while 196608
                    // becomes -98304 and returns 0.
                    c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        a.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 0U;
                    }
                    else
                    {
                        a.WriteU32(c.A0 + 12, c.V1);
                        c.V0 = 1U;
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP += 64;
        }
    }
}
