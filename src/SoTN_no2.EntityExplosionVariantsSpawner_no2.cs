/*
 * Implements entity spawn and per-call update routines, plus one falling and landing helper, as
 * register operations on a shared CpuContext and a PSMemory view of memory. Arguments arrive in A0
 * to A3, extra arguments in the caller's stack slots from SP+16, and results return in V0. The two
 * spawner methods loop a count taken from the low byte of A1, ask a routine at a fixed address for
 * a new entity, and fill its fields from the parent. The update methods use the halfword at offset
 * 44 as a step: step 0 sets up fields, later steps advance state until a limit leads to
 * DestroyEntity_no2. EntityOlroxDrool_no2 spawns one explosion through
 * EntityExplosionVariantsSpawner_no2 the first time its collision check hits. Each method reserves
 * a stack frame, saves the callee-saved registers it reuses and restores them before returning.
 */
namespace Recompiled
{
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_no2
    {
        /// <summary>
        /// Spawns child entities from the parent in A0, at most 255 because the count is A1 &amp;
        /// 255. A2's low byte is copied to each child, and A3 is added to the parent's halfword at
        /// 2. Three stack arguments follow: an offset added to the parent's halfword at 6, a base
        /// index byte, and a per-child step. Children get values at offset 2 spaced by the step;
        /// example: parent 100, A3 = 4, step 16, count 3 gives 104, 120, 136.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_no2(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // Frame of 64 bytes, so the caller's stack arguments at its SP+16, +20 and +24 are
            // read at SP+80, +84 and +88.
            c.SP = c.SP - 64;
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
            // FP holds the parent's halfword at 6 plus the first stack argument; the sum is
            // truncated to 16 bits when written to each child.
            c.V0 = a.ReadU16(c.S3 + 6);
            // Only the low byte of the second stack argument is used, as the base index that each
            // child adds its loop index to.
            c.S2 = a.ReadU8(c.SP + 84);
            c.FP = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S3 + 2);
            c.V1 = a.ReadU32(c.SP + 88);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 255;
            c.S7 = c.A2;
            // A count byte of 0 skips the loop entirely, so no entity is requested; the do-while
            // below relies on this check for its first pass.
            if ((int)c.V0 > 0)
            {
                // S5 is the fixed base passed in A0 to the allocation routine, and A1 gets this
                // base plus 6016.
                c.S5 = 2148007936;
                c.S5 = c.S5 - 22184;
                // Shifting left then arithmetically right sign-extends the low 16 bits of the
                // third stack argument, so 65520 steps by -16.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                do
                {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016;
                    // RA holds the return address for the call, which is why it was saved in the
                    // prologue; the result in V0 is used as an entity pointer, with 0 meaning
                    // none.
                    c.RA = 2149317580;
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BC39C);
                    c.A0 = c.V0;
                    c.V0 = 20;
                    // When no entity comes back the child is skipped, but S0 and S1 still advance,
                    // so later children keep their indices and spacing.
                    if (c.A0 != 0)
                    {
                        // Halfword 38 gets 20 here, against 21 in the grey puff spawner.
                        a.WriteU16(c.A0 + 38, (ushort)c.V0);
                        c.V0 = 2149318656;
                        c.V0 = c.V0 - 668;
                        a.WriteU32(c.A0 + 40, c.V0);
                        c.V0 = c.S7 & 255;
                        a.WriteU16(c.A0 + 48, (ushort)c.V0);
                        // Byte 148 and the table lookup below both use base index plus loop index;
                        // the halfword read at At + 6528 + 2 * index goes to offsets 26 and 28.
                        // Example: base 3, loop index 1 gives index 4 and a read at At + 6536.
                        c.V0 = c.S2 + c.S0;
                        a.WriteU8(c.A0 + 148, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        c.V0 = c.V0 << 1;
                        a.WriteU16(c.A0 + 2, (ushort)c.S1);
                        a.WriteU16(c.A0 + 6, (ushort)c.FP);
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V1 = a.ReadU16(c.At + 6528);
                        c.V0 = 3;
                        a.WriteU8(c.A0 + 25, (byte)c.V0);
                        a.WriteU16(c.A0 + 26, (ushort)c.V1);
                        a.WriteU16(c.A0 + 28, (ushort)c.V1);
                        // Each child's halfword 36 is one more than the parent's.
                        c.V0 = a.ReadU16(c.S3 + 36);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.A0 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S4 & 255;
                    // Signed compare of the loop index with the count byte ends the loop after
                    // exactly count passes.
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    // S1 advances by the sign-extended step whether or not an entity was obtained.
                    c.S1 = c.S1 + c.S6;
                } while (c.V0 != 0);
            }
            // Restores the caller's registers, including S3 and S4 that held the parent and the
            // count.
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
            c.SP = c.SP + 64;
        }

        /// <summary>
        /// Same loop shape as the explosion spawner, but each child gets its loop index at offset
        /// 48 instead of A2. Only two stack arguments are read: the caller's SP+16 value added to
        /// the parent's halfword at 6, and SP+24 as the sign-extended step. A2 and the SP+20 slot
        /// are not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_no2(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // Frame of 56 bytes, so the caller's SP+16 and SP+24 appear at SP+72 and SP+80.
            c.SP = c.SP - 56;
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
            c.V0 = c.S3 & 255;
            c.S0 = 0;
            if ((int)c.V0 > 0)
            {
                c.S4 = 2148007936;
                c.S4 = c.S4 - 22184;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                do
                {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 2149317868;
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BC39C);
                    c.V1 = c.V0;
                    c.V0 = 21;
                    // A failed request still consumes a loop index, so offset-48 values can skip,
                    // e.g. 0 then 2 if the second request returns 0.
                    if (c.V1 != 0)
                    {
                        // Word 40 gets a different address here, 428 rather than 668 below the
                        // same constant.
                        a.WriteU16(c.V1 + 38, (ushort)c.V0);
                        c.V0 = 2149318656;
                        c.V0 = c.V0 - 428;
                        a.WriteU32(c.V1 + 40, c.V0);
                        a.WriteU16(c.V1 + 2, (ushort)c.S1);
                        a.WriteU16(c.V1 + 6, (ushort)c.S6);
                        a.WriteU16(c.V1 + 48, (ushort)c.S0);
                        c.V0 = a.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.V1 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S3 & 255;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    c.S1 = c.S1 + c.S5;
                } while (c.V0 != 0);
            }
            c.RA = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Step 0 (halfword 44) fills drawing fields from two tables and moves to step 1. Later
        /// calls subtract word 12 from word 4 and advance the counter at 82. They also bump
        /// halfword 86 every second call, and destroy the entity once the counter passes a limit
        /// chosen by halfword 48.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_no2(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44);
            // A0 starts as a constant that the setup branch ORs with 8192 and stores as the word
            // at 52.
            c.A0 = 201326592;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 | 8192;
                // Byte 148, the offset the spawner writes, indexes a word table at 6584 with
                // stride 4 for the value stored at offset 12; byte 2 reads At + 6592.
                c.V0 = a.ReadU8(c.A2 + 148);
                c.V1 = a.ReadU16(c.A2 + 44);
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 6584);
                c.V1 = c.V1 + 1;
                a.WriteU32(c.A2 + 52, c.A0);
                // Halfword 48 indexes a byte table at 6608 with stride 1, giving the initial value
                // at 86.
                c.A0 = a.ReadU16(c.A2 + 48);
                c.V0 = 33173;
                a.WriteU16(c.A2 + 22, (ushort)c.V0);
                c.V0 = 2;
                a.WriteU16(c.A2 + 84, (ushort)c.V0);
                a.WriteU32(c.A2 + 12, c.A1);
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.A0 = a.ReadU8(c.At + 6608);
                c.V0 = 16;
                a.WriteU8(c.A2 + 24, (byte)c.V0);
                // Writing step 1 makes every later call take the update branch.
                a.WriteU16(c.A2 + 44, (ushort)c.V1);
                a.WriteU16(c.A2 + 86, (ushort)c.A0);
            }
            else
            {
                c.V0 = a.ReadU16(c.A2 + 82);
                c.A0 = a.ReadU32(c.A2 + 12);
                // The counter at 82 is written back before being re-read, so the parity test and
                // limit compare both use the new value.
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A2 + 82, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A2 + 4);
                c.V1 = a.ReadU16(c.A2 + 82);
                // Word 4 decreases by word 12 each call, with unsigned 32-bit wraparound.
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                a.WriteU32(c.A2 + 4, c.V0);
                // Even counter values bump halfword 86, so counters 1, 2, 3, 4 give two bumps.
                if (c.V1 == 0)
                {
                    c.V0 = a.ReadU16(c.A2 + 86);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.A2 + 86, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.A2 + 48);
                c.V1 = (uint)(short)a.ReadU16(c.A2 + 82);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                // The limit is the halfword at 6612 + 2 * (halfword 48), compared as signed ints;
                // with a limit of 10 the entity is destroyed on the call where the counter becomes
                // 11.
                c.V0 = a.ReadU16(c.At + 6612);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = c.A2;
                    c.RA = 2149318212;
                    SoTN_no2.DestroyEntity_no2(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Same step pattern as EntityExplosionVariants_no2. Step 0 sets fixed drawing fields and
        /// takes halfwords 26 and 28 and word 12 from tables indexed by halfword 48. Later calls
        /// move word 4 by word 12 and bump 86 on even counters. The entity is destroyed once the
        /// counter at 82 reaches 37.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_no2(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = a.ReadU16(c.A1 + 44);
            if (c.V0 == 0)
            {
                c.V0 = 201326592;
                c.V0 = c.V0 | 8192;
                a.WriteU32(c.A1 + 52, c.V0);
                c.V0 = 33173;
                a.WriteU16(c.A1 + 22, (ushort)c.V0);
                c.V0 = 5;
                a.WriteU16(c.A1 + 84, (ushort)c.V0);
                c.V0 = 1;
                a.WriteU16(c.A1 + 86, (ushort)c.V0);
                c.V0 = 16;
                a.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = a.ReadU16(c.A1 + 48);
                c.V1 = 3;
                a.WriteU8(c.A1 + 25, (byte)c.V1);
                c.V1 = a.ReadU16(c.A1 + 48);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                // The halfword table at 6544 uses stride 2 and the word table at 6560 stride 4,
                // both indexed by halfword 48; index 1 reads At + 6546 and At + 6564.
                c.V0 = a.ReadU16(c.At + 6544);
                c.V1 = c.V1 << 2;
                a.WriteU16(c.A1 + 26, (ushort)c.V0);
                a.WriteU16(c.A1 + 28, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 44);
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU32(c.At + 6560);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A1 + 44, (ushort)c.V0);
                a.WriteU32(c.A1 + 12, c.V1);
            }
            else
            {
                c.V0 = 201326592;
                c.V0 = a.ReadU16(c.A1 + 82);
                c.A0 = a.ReadU32(c.A1 + 12);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A1 + 4);
                c.V1 = a.ReadU16(c.A1 + 82);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1;
                a.WriteU32(c.A1 + 4, c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = a.ReadU16(c.A1 + 86);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.A1 + 86, (ushort)c.V0);
                }
                // The counter is sign-extended and the entity survives while it is below 37, so it
                // is destroyed on the call where it becomes 37 or more.
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 82);
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 2149318456;
                    SoTN_no2.DestroyEntity_no2(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Step 0 (halfword 44) initialises the entity, calls a function loaded from memory with A0
        /// = 2 and A1 = 1, and treats the 16-bit result as an index. From that index it seeds every
        /// record of a linked list. Step 1 tracks the first record against the entity and spawns
        /// one explosion on the first collision hit. When the entity's halfword 6 drops below the
        /// record's halfword 22, step 1 passes the index to a second loaded function and destroys
        /// the entity. Any other step value does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_no2(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 56;
            a.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48, c.RA);
            a.WriteU32(c.SP + 40, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == 0)
            {
                // InitializeEntity_no2 receives a pointer 2104 past the At base.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2104;
                c.RA = 2149318540;
                SoTN_no2.InitializeEntity_no2(c, m);
                c.A0 = 2;
                c.V0 = 2147745792;
                // The routine is loaded from memory at run time, so the dispatcher gets the loaded
                // address rather than a fixed one.
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149318564;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits; -1 (from 65535) leaves the entity with
                // none of the fields below set.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // Shifts and adds compute index * 52: 2i + i = 3i, shifted gives 12i, plus i
                    // is 13i, shifted gives 52i; index 5 gives 260, added to a fixed base for S0.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.V1 = 8388608;
                    // The index is kept at word 100 for the second loaded call, and the record
                    // address at word 124 for step 1.
                    a.WriteU32(c.S1 + 100, c.A0);
                    a.WriteU16(c.S1 + 60, (ushort)0);
                    a.WriteU32(c.S1 + 124, c.S0);
                    // Sets bit 8388608 in the word at 52, keeping its other bits.
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S1 + 52, c.V0);
                    // Each record's first word links to the next; the walk stops at a 0 link, and
                    // a zero start address skips it.
                    if (c.S0 != 0)
                    {
                        c.A0 = 64;
                        c.A2 = 255;
                        c.A1 = 16;
                        do
                        {
                            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // Halfwords 8 and 20 of each record get the entity's halfword at 2,
                            // and 10 and 22 its halfword at 6.
                            c.V0 = a.ReadU16(c.S1 + 2);
                            a.WriteU16(c.S0 + 20, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 6);
                            a.WriteU8(c.S0 + 4, (byte)c.A0);
                            a.WriteU8(c.S0 + 16, (byte)0);
                            a.WriteU8(c.S0 + 5, (byte)c.A0);
                            a.WriteU8(c.S0 + 17, (byte)0);
                            a.WriteU8(c.S0 + 6, (byte)c.A2);
                            a.WriteU8(c.S0 + 18, (byte)c.A1);
                            a.WriteU16(c.S0 + 22, (ushort)c.V0);
                            a.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 50);
                            c.V1 = a.ReadU16(c.S1 + 36);
                            // ORs 55 into the record's halfword 50 without clearing other bits,
                            // and sets its halfword 38 to the entity's halfword 36 plus 1.
                            c.V0 = c.V0 | 55;
                            c.V1 = c.V1 + 1;
                            a.WriteU16(c.S0 + 50, (ushort)c.V0);
                            a.WriteU16(c.S0 + 38, (ushort)c.V1);
                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }
            }
            else if (c.V1 == c.V0)
            {
                // Only the first record, found through word 124, is updated in step 1.
                c.S0 = a.ReadU32(c.S1 + 124);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6620;
                c.A1 = 0;
                c.RA = 2149318776;
                // Collision check against data 6620 past the At base; the low byte of its result
                // picks the hit branch or the falling branch.
                SoTN_no2.CheckColliderOffsets_no2(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0)
                {
                    // On a hit the record's halfword 22 grows by 2 each call.
                    c.V0 = a.ReadU16(c.S0 + 22);
                    c.V0 = c.V0 + 2;
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.A0 = c.S1;
                    // Halfword 46 latches the spawn: it is 0 only until the first hit, so one
                    // explosion spawns however many hits follow.
                    if (c.V0 == 0)
                    {
                        // Spawner arguments: parent in A0, count 1, A2 = 2 for the child's
                        // halfword 48, A3 = 0; stack slots 16, 20 and 24 give offset 0, base index
                        // 3 and step 0.
                        c.A1 = 1;
                        c.V0 = 3;
                        c.A2 = 2;
                        c.A3 = 0;
                        a.WriteU32(c.SP + 16, 0);
                        a.WriteU32(c.SP + 20, c.V0);
                        a.WriteU32(c.SP + 24, 0);
                        c.RA = 2149318852;
                        SoTN_no2.EntityExplosionVariantsSpawner_no2(c, m);
                        c.V0 = 1;
                        a.WriteU16(c.S1 + 46, (ushort)c.V0);
                    }
                }
                else
                {
                    // Without a hit, word 12 grows by 1024 and word 4 by the new word 12, so
                    // starting from 0 word 4 rises by 1024, then 2048, then 3072.
                    c.V0 = a.ReadU32(c.S1 + 12);
                    c.V1 = a.ReadU32(c.S1 + 4);
                    c.V0 = c.V0 + 1024;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU32(c.S1 + 12, c.V0);
                    a.WriteU32(c.S1 + 4, c.V1);
                    // Keeps halfword 22 at most 8 below halfword 10: with 10 = 100 and 22 = 90 the
                    // gap of 10 is not under 9, so 22 becomes 92; a gap of 8 or less is left
                    // alone.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                    c.A0 = c.V0;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 8;
                    }
                    else
                    {
                        c.V0 = c.A0 - 8;
                        a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    }
                }
                // V1 takes halfword 22 before the writes below; halfwords 8, 20 and 10 then follow
                // the entity's current halfwords 2, 2 and 6.
                c.V0 = a.ReadU16(c.S1 + 2);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 2);
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6);
                a.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Signed 16-bit compare of the entity's halfword 6 with the record's halfword 22
                // taken above.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = a.ReadU32(c.S1 + 100);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14412);
                    c.RA = 2149319000;
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149319008;
                    SoTN_no2.DestroyEntity_no2(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 48);
            c.S1 = a.ReadU32(c.SP + 44);
            c.S0 = a.ReadU32(c.SP + 40);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Calls FallEntity_no2, then adds word 8 to word 0 and word 12 to word 4 of the entity
        /// whose pointer is loaded from a fixed address. V0 returns 0 unless word 12 was
        /// non-negative and a loaded collision routine sets bit 0 of its result. The test point is
        /// the entity's halfwords 2 and 6 plus the two halfwords at A0. On that hit it adds a
        /// returned amount to halfword 6, replaces word 12 with minus half of itself, and returns 1
        /// if that value is above -65536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_no2(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 64;
            a.WriteU32(c.SP + 56, c.S0);
            a.WriteU32(c.SP + 60, c.RA);
            // S0 keeps the offset pair across the call to FallEntity_no2.
            c.S0 = c.A0;
            c.RA = 2149319052;
            SoTN_no2.FallEntity_no2(c, m);
            c.A1 = 2147942400;
            // The entity pointer is reread from memory here, and again after the collision call.
            c.A1 = a.ReadU32(c.A1 - 15432);
            c.V0 = a.ReadU32(c.A1);
            c.V1 = a.ReadU32(c.A1 + 8);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            c.V0 = a.ReadU32(c.A1 + 4);
            c.V1 = a.ReadU32(c.A1 + 12);
            // Word 12 read before the update decides the path; a negative value returns 0 without
            // any collision test.
            c.A0 = a.ReadU32(c.A1 + 12);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1 + 4, c.V0);
            if ((int)c.A0 < 0)
            {
                c.V0 = 0;
            }
            else
            {
                // A2 points at a result buffer at SP+16; its first word's bit 0 and its halfword
                // at SP+40 (buffer offset 24) are read after the call.
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = a.ReadU16(c.A1 + 2);
                c.A1 = a.ReadU16(c.A1 + 6);
                c.V0 = a.ReadU16(c.S0 + 0);
                c.V1 = a.ReadU16(c.S0 + 2);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                // Both sums are truncated to signed 16 bits before being passed in A0 and A1.
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149319172;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                }
                else
                {
                    c.V0 = 0;
                    c.A0 = 2147942400;
                    c.A0 = a.ReadU32(c.A0 - 15432);
                    // The halfword from buffer offset 24 is added to the entity's halfword 6,
                    // wrapping at 16 bits.
                    c.A1 = a.ReadU16(c.SP + 40);
                    c.V0 = a.ReadU16(c.A0 + 6);
                    c.V1 = a.ReadU32(c.A0 + 12);
                    c.V0 = c.V0 + c.A1;
                    // Negate then halve toward zero: adding the sign bit before the arithmetic
                    // shift turns -5 into -2 rather than -3, so a word 12 of 5 becomes -2.
                    c.V1 = 0u - c.V1;
                    a.WriteU16(c.A0 + 6, (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    // V0 becomes 1 when the new word 12 is above -65536 as a signed int; 262144
                    // halves to -131072 and returns 0, while 5 gives -2 and returns 1.
                    c.V0 = 4294901760;
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    a.WriteU32(c.A0 + 12, c.V1);
                }
            }
            c.RA = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
    }
}
