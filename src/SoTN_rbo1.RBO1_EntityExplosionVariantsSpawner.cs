/*
 * Spawns and runs short-lived child entities through register-level routines that take arguments
 * in A0-A3 and extra ones on the stack from SP+16. Each routine saves RA and any S registers or FP
 * it uses in its own frame and restores them before returning. RBO1_EntityExplosionVariantsSpawner
 * and RBO1_EntityGreyPuffSpawner allocate children in a loop and stamp each with a type, an
 * address constant, a position and a per-child index. RBO1_EntityExplosionVariants and
 * RBO1_EntityGreyPuff initialise a child on the first call when +44 is zero, then count calls at
 * +82, move it and destroy it past a limit. RBO1_EntityOlroxDrool binds a record chain to its
 * entity, calls the first spawner once when contact starts, and ends when its y drops below a
 * tracked value. RBO1_UnkCollisionFunc5 integrates a globally referenced object and, on a probe
 * hit, corrects it and halves and reverses +12.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS8600, CS8601, CS8602, CS8603, CS8604, CS8618, CS8625
namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        /// <summary>
        /// Spawns A1&amp;255 children of the entity in A0. A2's low byte goes to each child's +48
        /// and A3 is the x offset. Caller stack words: SP+16 is the y offset, the byte at SP+20 is
        /// the base table index, and the low 16 bits of SP+24 are a signed x step. Example: parent
        /// x 90, A3 10, step -8 and count 3 place children at x 100, 92 and 84.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // 64-byte frame, so the caller's stack arguments now sit at SP+80 onward.
            c.SP = c.SP - 64;
            // Caller's SP+16 is added to the parent's y, giving every child the same y in FP.
            c.V1 = mem.ReadU32(c.SP + 80);
            mem.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 24, c.S0);
            c.S0 = 0;
            mem.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A1;
            mem.WriteU32(c.SP + 52, c.S7);
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.FP);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 28, c.S1);
            c.V0 = mem.ReadU16(c.S3 + 6);
            // Caller's SP+20 as a byte is the base index; the loop counter is added to it for +148
            // and for the halfword table lookup.
            c.S2 = mem.ReadU8(c.SP + 84);
            c.FP = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S3 + 2);
            // Caller's SP+24; only its low 16 bits are used, sign-extended, as the per-child x
            // step.
            c.V1 = mem.ReadU32(c.SP + 88);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 255;
            c.S7 = c.A2;
            // The count is the low byte of A1, so 0 skips the loop and the loop runs at most 255
            // times.
            if ((int)c.V0 > 0)
            {
                // This constant address pair goes in A0 and A1 for every RBO1_AllocEntity call and
                // is held in S5 so it survives the call.
                c.S5 = 0x80080000;
                c.S5 = c.S5 - 22184;
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                // S1 is the current child x, starting at parent x plus A3.
                c.S1 = c.A0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016;
                    c.RA = 0x8019C5F0;
                    RBO1_AllocEntity(c, m);
                    c.A0 = c.V0;
                    c.V0 = 20;
                    // A zero result means no entity was obtained. That slot is skipped, but S0 and
                    // S1 still advance, so later children keep their positions and table indices.
                    if (c.A0 != 0)
                    {
                        // Type 20 goes at +38 and an address constant at +40. The grey-puff
                        // spawner writes 21 and a different constant.
                        mem.WriteU16(c.A0 + 38, (ushort)c.V0);
                        c.V0 = 0x801A0000;
                        c.V0 = c.V0 - 14456;
                        mem.WriteU32(c.A0 + 40, c.V0);
                        c.V0 = c.S7 & 255;
                        mem.WriteU16(c.A0 + 48, (ushort)c.V0);
                        // +148 gets the base index plus the loop counter, truncated to a byte;
                        // base 3 with counter 1 gives 4.
                        c.V0 = c.S2 + c.S0;
                        mem.WriteU8(c.A0 + 148, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        // The same sum is doubled to index a halfword table at 0x80180000+4936;
                        // sum 4 reads offset 4944.
                        c.V0 = c.V0 << 1;
                        mem.WriteU16(c.A0 + 2, (ushort)c.S1);
                        mem.WriteU16(c.A0 + 6, (ushort)c.FP);
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V1 = mem.ReadU16(c.At + 4936);
                        c.V0 = 3;
                        // +25 is fixed at 3, and the table halfword is written to both +26 and
                        // +28.
                        mem.WriteU8(c.A0 + 25, (byte)c.V0);
                        mem.WriteU16(c.A0 + 26, (ushort)c.V1);
                        mem.WriteU16(c.A0 + 28, (ushort)c.V1);
                        // Child +36 is the parent's +36 plus 1, truncated to 16 bits.
                        c.V0 = mem.ReadU16(c.S3 + 36);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A0 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S4 & 255;
                    // A signed compare against the byte count ends the loop after exactly count
                    // iterations.
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    c.S1 = c.S1 + c.S6;
                }
                while (c.V0 != 0);
            }
            // The epilogue reloads every saved register and releases the frame, so the caller's
            // S0-S7, FP and RA are as they were.
            c.RA = mem.ReadU32(c.SP + 60);
            c.FP = mem.ReadU32(c.SP + 56);
            c.S7 = mem.ReadU32(c.SP + 52);
            c.S6 = mem.ReadU32(c.SP + 48);
            c.S5 = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }

        /// <summary>
        /// Follows the same loop as RBO1_EntityExplosionVariantsSpawner in a 56-byte frame. It
        /// spawns A1&amp;255 children typed 21 at parent x (+2) plus A3, stepping by the signed low
        /// half of the caller's SP+24, and at parent y (+6) plus the caller's SP+16. Each child's
        /// +48 is its loop index (0, 1, 2...), which RBO1_EntityGreyPuff uses to pick its table
        /// entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 56;
            // Caller's SP+16, since the frame here is 56 bytes; this is added to the parent's y.
            c.V1 = mem.ReadU32(c.SP + 72);
            mem.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 24, c.S0);
            mem.WriteU32(c.SP + 52, c.RA);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 40, c.S4);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 28, c.S1);
            c.V0 = mem.ReadU16(c.S2 + 6);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S2 + 2);
            // Caller's SP+24, whose low 16 bits become the signed x step.
            c.V1 = mem.ReadU32(c.SP + 80);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 255;
            c.S0 = 0;
            if ((int)c.V0 > 0)
            {
                c.S4 = 0x80080000;
                c.S4 = c.S4 - 22184;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 0x8019C710;
                    RBO1_AllocEntity(c, m);
                    // The result moves to V1 because V0 is reused for the value 21. Zero skips the
                    // slot, yet S0 and x still advance.
                    c.V1 = c.V0;
                    c.V0 = 21;
                    if (c.V1 != 0)
                    {
                        mem.WriteU16(c.V1 + 38, (ushort)c.V0);
                        c.V0 = 0x801A0000;
                        c.V0 = c.V0 - 14216;
                        mem.WriteU32(c.V1 + 40, c.V0);
                        mem.WriteU16(c.V1 + 2, (ushort)c.S1);
                        mem.WriteU16(c.V1 + 6, (ushort)c.S6);
                        // Stores the loop index rather than a caller argument, so the children get
                        // consecutive values starting at 0.
                        mem.WriteU16(c.V1 + 48, (ushort)c.S0);
                        c.V0 = mem.ReadU16(c.S2 + 36);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.V1 + 36, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S3 & 255;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    c.S1 = c.S1 + c.S5;
                }
                while (c.V0 != 0);
            }
            c.RA = mem.ReadU32(c.SP + 52);
            c.S6 = mem.ReadU32(c.SP + 48);
            c.S5 = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Per-call update for a child of RBO1_EntityExplosionVariantsSpawner, with the entity in
        /// A0. The first call, when +44 is 0, fills fields from tables keyed by +148 and +48 and
        /// sets +44 to 1. Each later call advances +82, subtracts +12 from the word at +4, bumps
        /// +86 every second call, and destroys the entity once +82 exceeds a per-variant limit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A2 + 44);
            // This value 0x0C000000, with 0x2000 ORed in below, becomes the flag word at +52;
            // RBO1_EntityGreyPuff writes the same value.
            c.A0 = 201326592;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 | 8192;
                c.V0 = mem.ReadU8(c.A2 + 148);
                c.V1 = mem.ReadU16(c.A2 + 44);
                // +148 is scaled by 4 to pick a word from the table at 0x80180000+4992; index 4
                // reads offset 5008. That word becomes +12, the amount subtracted from +4 on each
                // later call.
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU32(c.At + 4992);
                c.V1 = c.V1 + 1;
                mem.WriteU32(c.A2 + 52, c.A0);
                c.A0 = mem.ReadU16(c.A2 + 48);
                c.V0 = 33173;
                mem.WriteU16(c.A2 + 22, (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16(c.A2 + 84, (ushort)c.V0);
                mem.WriteU32(c.A2 + 12, c.A1);
                c.At = 0x80180000;
                // +48 is used unscaled as a byte offset into the table at 0x80180000+5016, giving
                // the starting value of +86.
                c.At = c.At + c.A0;
                c.A0 = mem.ReadU8(c.At + 5016);
                c.V0 = 16;
                mem.WriteU8(c.A2 + 24, (byte)c.V0);
                mem.WriteU16(c.A2 + 44, (ushort)c.V1);
                mem.WriteU16(c.A2 + 86, (ushort)c.A0);
            }
            else
            {
                // +82 is incremented before the parity and limit checks, so the first call after
                // initialisation sees 1.
                c.V0 = mem.ReadU16(c.A2 + 82);
                c.A0 = mem.ReadU32(c.A2 + 12);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A2 + 82, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A2 + 4);
                c.V1 = mem.ReadU16(c.A2 + 82);
                // The 32-bit word at +4 overlaps the halfword at +6 that the spawner set as y, so
                // this subtraction moves that position field.
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;
                mem.WriteU32(c.A2 + 4, c.V0);
                // +86 advances only on even counts (2, 4, 6...), which is once every second call.
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU16(c.A2 + 86);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A2 + 86, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.A2 + 48);
                c.V1 = (uint)((int)(short)mem.ReadU16(c.A2 + 82));
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                // +48 is doubled to pick a halfword limit from the table at 0x80180000+5020. The
                // entity is destroyed on the call where +82 first exceeds it; a limit of 12 means
                // destruction at 13.
                c.V0 = mem.ReadU16(c.At + 5020);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = c.A2;
                    c.RA = 0x8019C868;
                    DestroyEntity_rbo1(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Per-call update for a child of RBO1_EntityGreyPuffSpawner, with the entity in A0. The
        /// first call, when +44 is 0, sets fixed flags and fields, picks +26/+28 and +12 from
        /// tables keyed by the loop index at +48, and sets +44 to 1. Each later call advances +82,
        /// subtracts +12 from the word at +4, bumps +86 on even counts, and destroys the entity at
        /// a fixed count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityGreyPuff(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A1 + 44);
            if (c.V0 == 0)
            {
                c.V0 = 201326592;
                c.V0 = c.V0 | 8192;
                mem.WriteU32(c.A1 + 52, c.V0);
                c.V0 = 33173;
                mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                c.V0 = 5;
                mem.WriteU16(c.A1 + 84, (ushort)c.V0);
                c.V0 = 1;
                mem.WriteU16(c.A1 + 86, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 48);
                c.V1 = 3;
                mem.WriteU8(c.A1 + 25, (byte)c.V1);
                c.V1 = mem.ReadU16(c.A1 + 48);
                // +48 is doubled to index the halfword table at 0x80180000+4952 and quadrupled to
                // index the word table at 0x80180000+4968; index 2 reads offsets 4956 and 4976.
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 4952);
                c.V1 = c.V1 << 2;
                mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                mem.WriteU16(c.A1 + 28, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 44);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU32(c.At + 4968);
                // +44 is known to be 0 in this branch, so the re-read and increment leave it at 1.
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                mem.WriteU32(c.A1 + 12, c.V1);
            }
            else
            {
                c.V0 = mem.ReadU16(c.A1 + 82);
                c.A0 = mem.ReadU32(c.A1 + 12);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A1 + 4);
                c.V1 = mem.ReadU16(c.A1 + 82);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;
                mem.WriteU32(c.A1 + 4, c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU16(c.A1 + 86);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A1 + 86, (ushort)c.V0);
                }
                c.V0 = (uint)((int)(short)mem.ReadU16(c.A1 + 82));
                // The lifetime is fixed: +82 below 37 keeps the entity alive. If +82 starts at 0,
                // it is destroyed on the 37th call after initialisation.
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 0x8019C95C;
                    DestroyEntity_rbo1(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// State machine on +44 for the entity in A0. In state 0 it initialises the entity, gets a
        /// handle from a dispatched call, and ties the entity to a chain of records found by
        /// scaling that handle by 52. In state 1 it keeps the first record's positions tied to the
        /// entity, either raising +22 during contact or accelerating the entity through +4. Once
        /// the entity's y is below the record's +22, it passes the handle to another dispatched
        /// call and destroys the entity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityOlroxDrool(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // A 56-byte frame; only S0, S1 and RA are saved, and S1 keeps the entity across calls.
            c.SP = c.SP - 56;
            mem.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 48, c.RA);
            mem.WriteU32(c.SP + 40, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == 0)
            {
                c.A0 = 0x80180000 + 1088;
                c.RA = 0x8019C9B0;
                RBO1_InitializeEntity(c, m);
                c.A0 = 2;
                // The call target is read at run time from the word at 0x80040000-14408 and
                // invoked with A0=2 and A1=1.
                c.V0 = 0x80040000 - 14408;
                c.V0 = mem.ReadU32(c.V0);
                c.A1 = 1;
                c.RA = 0x8019C9C8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                // Only the low 16 bits of the result are kept, sign-extended. A result of -1 skips
                // all further setup.
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // The shift-and-add sequence computes ((h*3)*4+h)*4 = h*52, so handle 2 gives
                    // 104, which is then added to the base 0x80080000+28652.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 28652;
                    c.V0 = c.V0 + c.V1;
                    c.S0 = c.V0;
                    c.V0 = mem.ReadU32(c.S1 + 52);
                    c.V1 = 8388608;
                    // The handle is kept at +100 for the final dispatched call, and the record
                    // address at +124 for state 1.
                    mem.WriteU32(c.S1 + 100, c.A0);
                    mem.WriteU16(c.S1 + 60, (ushort)0);
                    mem.WriteU32(c.S1 + 124, c.S0);
                    // Sets bit 0x800000 in the flag word at +52 while keeping its other bits.
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52, c.V0);
                    // Each record's word at +0 holds the next record's address, and a zero link
                    // ends the walk.
                    if (c.S0 != 0)
                    {
                        c.A0 = 64;
                        c.A2 = 255;
                        c.A1 = 16;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // Every record in the chain starts at the entity's position: +8 and
                            // +20 take x, and +10 and +22 take y.
                            c.V0 = mem.ReadU16(c.S1 + 2);
                            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 6);
                            mem.WriteU8(c.S0 + 4, (byte)c.A0);
                            mem.WriteU8(c.S0 + 16, 0);
                            mem.WriteU8(c.S0 + 5, (byte)c.A0);
                            mem.WriteU8(c.S0 + 17, 0);
                            mem.WriteU8(c.S0 + 6, (byte)c.A2);
                            mem.WriteU8(c.S0 + 18, (byte)c.A1);
                            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V1 = mem.ReadU16(c.S1 + 36);
                            // Bits 0x37 are ORed into +50, keeping its other bits.
                            c.V0 = c.V0 | 55;
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                            // +38 is the entity's +36 plus 1, re-read for every record.
                            mem.WriteU16(c.S0 + 38, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0 + 0);
                        }
                        while (c.S0 != 0);
                    }
                }
            }
            else if (c.V1 == c.V0)
            {
                // State 1 works on the first record only, reloaded from +124 on each call.
                c.S0 = mem.ReadU32(c.S1 + 124);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 5028;
                c.A1 = 0;
                c.RA = 0x8019CA9C;
                // RBO1_CheckColliderOffsets is called with the table at 0x80180000+5028 and A1=0;
                // a nonzero low byte in its result takes the contact path.
                RBO1_CheckColliderOffsets(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 22);
                    // During contact, the record's +22 grows by 2 per call while the entity does
                    // not move, until it passes the entity's y and the end check fires.
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 46);
                    c.A0 = c.S1;
                    // +46 latches after the first contact, so the spawner runs once. It makes one
                    // child (A1=1) with 2 at +48, no x or y offset, table index 3 and step 0.
                    if (c.V0 == 0)
                    {
                        c.A1 = 1;
                        c.V0 = 3;
                        c.A3 = 0;
                        c.A2 = 2;
                        mem.WriteU32(c.SP + 16, c.A3);
                        mem.WriteU32(c.SP + 20, c.V0);
                        mem.WriteU32(c.SP + 24, c.A3);
                        c.RA = 0x8019CAE8;
                        RBO1_EntityExplosionVariantsSpawner(c, m);
                        c.V0 = 1;
                        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    c.V1 = mem.ReadU32(c.S1 + 4);
                    // Without contact, +12 grows by 1024 per call and the new value is added to
                    // +4, so the change per call is 1024, 2048, 3072... when +12 starts at 0.
                    c.V0 = c.V0 + 1024;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU32(c.S1 + 12, c.V0);
                    mem.WriteU32(c.S1 + 4, c.V1);
                    c.V0 = (uint)((int)(short)mem.ReadU16(c.S0 + 10));
                    c.V1 = (uint)((int)(short)mem.ReadU16(c.S0 + 22));
                    c.A0 = c.V0;
                    c.V0 = c.V0 - c.V1;
                    // If the record's +10 minus +22 is 9 or more, +22 becomes +10-8 so the gap
                    // stays at most 8; for example, +10=100 and +22=90 give 92.
                    c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 8;
                    }
                    else
                    {
                        c.V0 = c.A0 - 8;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    }
                }
                c.V0 = mem.ReadU16(c.S1 + 2);
                // +22 is read before +10 is refreshed from the entity's current y, so the end test
                // compares the new y with the +22 left by this call's branch.
                c.V1 = (uint)((int)(short)mem.ReadU16(c.S0 + 22));
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                // When the entity's signed y is below +22, the stored handle goes to the call read
                // from 0x80040000-14412, and then the entity is destroyed.
                if (c.V0 != 0)
                {
                    c.A0 = mem.ReadU32(c.S1 + 100);
                    c.V0 = 0x80040000 - 14412;
                    c.V0 = mem.ReadU32(c.V0);
                    c.RA = 0x8019CB7C;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x8019CB84;
                    DestroyEntity_rbo1(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 48);
            c.S1 = mem.ReadU32(c.SP + 44);
            c.S0 = mem.ReadU32(c.SP + 40);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// A0 points to two halfword offsets. After a fixed dispatched call, the routine loads an
        /// object pointer from 0x80070000-15432 and adds the words at +8 and +12 to those at +0 and
        /// +4. While +12 is not negative, it probes at the object's position halfwords (+2, +6)
        /// plus the offsets. On a hit it corrects +6 and reverses and halves +12.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 64;
            mem.WriteU32(c.SP + 56, c.S0);
            mem.WriteU32(c.SP + 60, c.RA);
            c.S0 = c.A0;
            c.RA = 0x8019CBB0;
            // This call runs before the object pointer is loaded, so the integration below sees
            // whatever state it leaves.
            Dispatcher.Call(c, m, 0x80198940);
            c.A1 = 0x80070000 - 15432;
            c.A1 = mem.ReadU32(c.A1);
            c.V0 = mem.ReadU32(c.A1 + 0);
            c.V1 = mem.ReadU32(c.A1 + 8);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1 + 0, c.V0);
            c.V0 = mem.ReadU32(c.A1 + 4);
            c.V1 = mem.ReadU32(c.A1 + 12);
            c.A0 = mem.ReadU32(c.A1 + 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1 + 4, c.V0);
            // A negative +12 skips the probe, and this routine then changes nothing more.
            if ((int)c.A0 < (int)0)
            {
                c.V0 = 0;
            }
            else
            {
                // SP+16 in this frame is passed as the result buffer; afterwards the routine reads
                // its flag word at SP+16 and a halfword at SP+40.
                c.A2 = c.SP + 16;
                c.A3 = 0;
                // A1 still holds the object pointer here, so +2 must be read before A1 is
                // overwritten with +6.
                c.A0 = mem.ReadU16(c.A1 + 2);
                c.A1 = mem.ReadU16(c.A1 + 6);
                c.V0 = mem.ReadU16(c.S0 + 0);
                c.V1 = mem.ReadU16(c.S0 + 2);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                // Both sums are truncated to 16 bits and sign-extended, so 0x7FFF plus 1 becomes
                // -32768.
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80040000 - 14404;
                c.V0 = mem.ReadU32(c.V0);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x8019CC28;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0)
                {
                    // The pointer is reloaded because A0 and A1 served as argument registers for
                    // the probe.
                    c.A0 = 0x80070000 - 15432;
                    c.A0 = mem.ReadU32(c.A0);
                    c.A1 = mem.ReadU16(c.SP + 40);
                    c.V0 = mem.ReadU16(c.A0 + 6);
                    c.V1 = mem.ReadU32(c.A0 + 12);
                    c.V0 = c.V0 + c.A1;
                    // This negates and halves toward zero: adding the sign bit before the
                    // arithmetic shift rounds negatives up, so +12 = 5 gives -5+1 = -4, which
                    // shifts to -2.
                    c.V1 = 0 - c.V1;
                    mem.WriteU16(c.A0 + 6, (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = 0xFFFF0000;
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    mem.WriteU32(c.A0 + 12, c.V1);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
    }
}
