/*
 * Five entity routines and one collision helper run on an emulated CPU context (c) and memory (m).
 * Each routine saves the callee-saved registers it uses into its own stack frame and restores them
 * before returning. The two spawners allocate children in a loop, place them in a row next to a
 * parent entity, and seed +48 and +148. The matching update routines later use those fields as
 * indexes into tables at one shared fixed base. The two effect update routines set themselves up
 * on the first call, selected by the halfword at +44. After that they advance a counter at +82
 * until they destroy themselves. The drool routine seeds and moves a linked chain of records, and
 * the helper moves an object and halves a reversed velocity on contact.
 */
namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Spawns as many children as the low byte of A1, from the parent in A0. X starts at parent
        /// +2 plus A3, and Y is parent +6 plus the first stack argument. The byte at caller stack
        /// +20 is a base index, and caller stack +24 is the X spacing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityExplosionVariantsSpawner(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // With a 64-byte frame, SP+80, +84 and +88 are the caller's stack arguments at +16,
            // +20 and +24.
            c.SP = c.SP - 64u;
            c.V1 = a.ReadU32(c.SP + 80u);
            a.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = 0u;
            a.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.A1;
            a.WriteU32(c.SP + 52u, c.S7);
            a.WriteU32(c.SP + 60u, c.RA);
            a.WriteU32(c.SP + 56u, c.FP);
            a.WriteU32(c.SP + 48u, c.S6);
            a.WriteU32(c.SP + 44u, c.S5);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU16(c.S3 + 6u);
            // This is the base index; each child's index is this value plus its loop position.
            c.S2 = a.ReadU8(c.SP + 84u);
            c.FP = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S3 + 2u);
            c.V1 = a.ReadU32(c.SP + 88u);
            c.A0 = c.V0 + c.A3;
            c.V0 = (c.S4 & 255u);
            // Only a low byte of 0 skips the loop, because the mask leaves 0..255 and none of
            // those is negative.
            if ((int)c.V0 <= 0)
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                // S5 holds the start of the range passed to the allocator; the end of the range is
                // 6016 bytes later.
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 22184u;
                // Shifting left and then arithmetically right by 16 sign-extends the spacing. A
                // stack value of 65532 gives a step of -4.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    // Pending interrupts are polled once per iteration.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016u;
                    // RA is set to the emulated return address before each call.
                    c.RA = 2149239144u;
                    // V0 returns a free entity, or 0 when none is found. On 0 the child is
                    // skipped, but the index and X still advance, so fewer children than requested
                    // may exist.
                    RBO6_AllocEntity(c, m);
                    c.A0 = c.V0;
                    if (c.A0 == 0u)
                    {
                        c.V0 = 20u;
                    }
                    else
                    {
                        c.V0 = 20u;
                        a.WriteU16(c.A0 + 38u, (ushort)c.V0);
                        c.V0 = 2149253120u;
                        c.V0 = c.V0 - 13568u;
                        a.WriteU32(c.A0 + 40u, c.V0);
                        // +48 gets the low byte of A2, which RBO6_EntityExplosionVariants uses as
                        // the index into its tables at +4844 and +4848.
                        c.V0 = (c.S7 & 255u);
                        a.WriteU16(c.A0 + 48u, (ushort)c.V0);
                        // Byte +148 is the base plus the loop index, and
                        // RBO6_EntityExplosionVariants uses it to pick a 4-byte entry at +4820.
                        // For example, base 3 with the second child (S0 = 1) stores 4.
                        c.V0 = c.S2 + c.S0;
                        a.WriteU8(c.A0 + 148u, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        // The same index doubled selects a halfword from the table at +4764, which
                        // is copied to +26 and +28. For example, index 4 reads +4772.
                        c.V0 = c.V0 << 1;
                        a.WriteU16(c.A0 + 2u, (ushort)c.S1);
                        a.WriteU16(c.A0 + 6u, (ushort)c.FP);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V1 = a.ReadU16(c.At + 4764u);
                        c.V0 = 3u;
                        a.WriteU8(c.A0 + 25u, (byte)c.V0);
                        a.WriteU16(c.A0 + 26u, (ushort)c.V1);
                        a.WriteU16(c.A0 + 28u, (ushort)c.V1);
                        // The child's +36 is the parent's +36 plus one.
                        c.V0 = a.ReadU16(c.S3 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A0 + 36u, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1u;
                    c.V0 = (c.S4 & 255u);
                    // A signed compare of the next index against the masked count ends the loop
                    // after that many iterations.
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + c.S6;
                }
                c.S1 = c.S1 + c.S6;
            }
            // RA and every saved register are restored from the frame before it is released.
            c.RA = a.ReadU32(c.SP + 60u);
            c.FP = a.ReadU32(c.SP + 56u);
            c.S7 = a.ReadU32(c.SP + 52u);
            c.S6 = a.ReadU32(c.SP + 48u);
            c.S5 = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Spawns as many grey-puff children as the low byte of A1, using the same row layout as
        /// RBO6_EntityExplosionVariantsSpawner. X starts at parent +2 plus A3 and Y is parent +6
        /// plus the caller's first stack argument. The caller's third stack argument gives a signed
        /// 16-bit X step. Each child's +48 is its loop index 0, 1, 2, and RBO6_EntityGreyPuff uses
        /// it to choose table rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityGreyPuffSpawner(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // With a 56-byte frame, SP+72 and SP+80 are the caller's stack arguments at +16 and
            // +24.
            c.SP = c.SP - 56u;
            c.V1 = a.ReadU32(c.SP + 72u);
            a.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 24u, c.S0);
            a.WriteU32(c.SP + 52u, c.RA);
            a.WriteU32(c.SP + 48u, c.S6);
            a.WriteU32(c.SP + 44u, c.S5);
            a.WriteU32(c.SP + 40u, c.S4);
            a.WriteU32(c.SP + 36u, c.S3);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.V1 = a.ReadU32(c.SP + 80u);
            c.A0 = c.V0 + c.A3;
            c.V0 = (c.S3 & 255u);
            if ((int)c.V0 <= 0)
            {
                c.S0 = 0u;
            }
            else
            {
                c.S0 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 22184u;
                // The low 16 bits of the spacing are sign-extended, as in the other spawner.
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149239432u;
                    // A zero result skips the child, but the index and X still advance, so the
                    // puff at position n keeps index n even if an earlier allocation failed.
                    RBO6_AllocEntity(c, m);
                    c.V1 = c.V0;
                    if (c.V1 == 0u)
                    {
                        c.V0 = 21u;
                    }
                    else
                    {
                        c.V0 = 21u;
                        // +38 gets 21 and +40 gets a fixed address, which differ from the 20 and
                        // the address written by the explosion spawner.
                        a.WriteU16(c.V1 + 38u, (ushort)c.V0);
                        c.V0 = 2149253120u;
                        c.V0 = c.V0 - 13328u;
                        a.WriteU32(c.V1 + 40u, c.V0);
                        a.WriteU16(c.V1 + 2u, (ushort)c.S1);
                        a.WriteU16(c.V1 + 6u, (ushort)c.S6);
                        // +48 takes the loop index here, not an argument.
                        a.WriteU16(c.V1 + 48u, (ushort)c.S0);
                        c.V0 = a.ReadU16(c.S2 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.V1 + 36u, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1u;
                    c.V0 = (c.S3 & 255u);
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.RA = a.ReadU32(c.SP + 52u);
            c.S6 = a.ReadU32(c.SP + 48u);
            c.S5 = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Update routine for an explosion child in A0. On the first call (+44 zero) it sets flags
        /// and fields +22, +24 and +84. It also loads the 32-bit +12 from a table indexed by byte
        /// +148, loads +86 from a byte table indexed by +48, and raises +44 to 1. Later calls count
        /// +82 up, subtract +12 from the 32-bit +4, and add one to +86 on every even count. The
        /// entity is destroyed once the count passes a limit chosen by +48.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityExplosionVariants(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u)
            {
                c.A0 = 201326592u;
                // The counter at +82 is incremented and written first, so the parity test below
                // sees the new value.
                c.V0 = a.ReadU16(c.A2 + 82u);
                c.A0 = a.ReadU32(c.A2 + 12u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A2 + 82u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A2 + 4u);
                c.V1 = a.ReadU16(c.A2 + 82u);
                // The 32-bit +4 drops by +12 on every call; for example, +4 = 100000 with +12 =
                // 2048 gives 97952.
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;
                // Odd counts leave +86 unchanged and even counts add one, so +86 rises at half the
                // rate of +82.
                if (c.V1 != 0u)
                {
                    a.WriteU32(c.A2 + 4u, c.V0);
                }
                else
                {
                    a.WriteU32(c.A2 + 4u, c.V0);
                    c.V0 = a.ReadU16(c.A2 + 86u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A2 + 86u, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.A2 + 48u);
                // The counter is read sign-extended and compared signed against an unsigned
                // halfword limit taken from +4848 and indexed by +48 doubled.
                c.V1 = (uint)(short)a.ReadU16(c.A2 + 82u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4848u);
                // The entity is destroyed once limit < counter; with a limit of 8 it is removed on
                // the update that makes the counter 9.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = c.A2;
                    c.RA = 2149239776u;
                    DestroyEntity_rbo6(c, m);
                }
            }
            else
            {
                c.A0 = 201326592u;
                // The flag word for +52 is the first constant with bit 13 also set, and it
                // replaces the whole word rather than being OR-ed in.
                c.A0 = c.A0 | 8192u;
                c.V0 = a.ReadU8(c.A2 + 148u);
                c.V1 = a.ReadU16(c.A2 + 44u);
                // Byte +148 times 4 selects a 32-bit entry, while +48 below indexes bytes
                // unscaled, so the two tables use different element sizes.
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 4820u);
                c.V1 = c.V1 + 1u;
                a.WriteU32(c.A2 + 52u, c.A0);
                c.A0 = a.ReadU16(c.A2 + 48u);
                c.V0 = 33173u;
                a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16(c.A2 + 84u, (ushort)c.V0);
                a.WriteU32(c.A2 + 12u, c.A1);
                c.At = 2149056512u;
                c.At = c.At + c.A0;
                c.A0 = a.ReadU8(c.At + 4844u);
                c.V0 = 16u;
                a.WriteU8(c.A2 + 24u, (byte)c.V0);
                a.WriteU16(c.A2 + 44u, (ushort)c.V1);
                a.WriteU16(c.A2 + 86u, (ushort)c.A0);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Update routine for a grey-puff child in A0, following the same two-phase pattern as
        /// RBO6_EntityExplosionVariants. Setup fixes +84 at 5, +86 at 1 and +25 at 3. It takes +26,
        /// +28 and the 32-bit +12 from two tables indexed by +48. Later calls subtract +12 from +4
        /// and advance +82 and +86 in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityGreyPuff(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A1 + 44u);
            if (c.V0 != 0u)
            {
                c.V0 = 201326592u;
                c.V0 = a.ReadU16(c.A1 + 82u);
                c.A0 = a.ReadU32(c.A1 + 12u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 82u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A1 + 4u);
                c.V1 = a.ReadU16(c.A1 + 82u);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u)
                {
                    a.WriteU32(c.A1 + 4u, c.V0);
                }
                else
                {
                    a.WriteU32(c.A1 + 4u, c.V0);
                    c.V0 = a.ReadU16(c.A1 + 86u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A1 + 86u, (ushort)c.V0);
                }
                // The limit here is the constant 37, compared signed. A counter at 37 or more
                // destroys the entity, so a puff whose counter starts at 0 lasts 37 update calls
                // after setup.
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 82u);
                c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = c.A1;
                    c.RA = 2149240020u;
                    DestroyEntity_rbo6(c, m);
                }
            }
            else
            {
                c.V0 = 201326592u;
                c.V0 = c.V0 | 8192u;
                a.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 33173u;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU8(c.A1 + 24u, (byte)c.V0);
                // +48 doubled picks a halfword from +4780 for +26 and +28, and +48 times 4 picks a
                // 32-bit entry from +4796 for +12. For example, index 2 reads +4784 and +4804.
                c.V0 = a.ReadU16(c.A1 + 48u);
                c.V1 = 3u;
                a.WriteU8(c.A1 + 25u, (byte)c.V1);
                c.V1 = a.ReadU16(c.A1 + 48u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4780u);
                c.V1 = c.V1 << 2;
                a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                a.WriteU16(c.A1 + 28u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 44u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU32(c.At + 4796u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU32(c.A1 + 12u, c.V1);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Update routine selected by the halfword at +44. In state 0 it initialises the entity and
        /// gets a 16-bit index through a fixed function-pointer slot. Unless that index is -1, it
        /// stores it at +100, points +124 at a 52-byte record chosen by it, and seeds each record
        /// in the chain linked through word 0. In state 1 it handles the record's collision, then
        /// destroys the entity when its Y is less than record +22. Any other state does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityOlroxDrool(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 40u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1248u;
                c.RA = 2149240104u;
                // A0 points 1248 bytes into the shared table area.
                RBO6_InitializeEntity(c, m);
                c.A0 = 2u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149240128u;
                // This calls the function whose address is stored in the fixed slot, with
                // arguments 2 and 1. Only the low 16 bits of the result are kept, sign-extended.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // An index of -1 skips the rest of the setup.
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // Shifts and adds multiply the index by 52: i*2+i = 3i, <<2 = 12i, +i = 13i,
                    // <<2 = 52i. For example, index 3 gives 156 from the fixed record base.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    // Bit 23 is OR-ed into +52 and +60 is cleared. The index kept at +100 is used
                    // again by the call that ends state 1.
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    a.WriteU32(c.S1 + 100u, c.A0);
                    a.WriteU16(c.S1 + 60u, (ushort)0);
                    a.WriteU32(c.S1 + 124u, c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0u)
                    {
                        a.WriteU32(c.S1 + 52u, c.V0);
                    }
                    else
                    {
                        a.WriteU32(c.S1 + 52u, c.V0);
                        c.A0 = 64u;
                        c.A2 = 255u;
                        c.A1 = 16u;
                        // For each record, entity X goes to +8 and +20 and entity Y to +10 and
                        // +22. Bytes +4 and +5 get 64, +6 gets 255, +16 and +17 get 0 and +18 gets
                        // 16. 55 is OR-ed into +50 and +38 gets the entity's +36 plus one.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16(c.S1 + 2u);
                            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 6u);
                            a.WriteU8(c.S0 + 4u, (byte)c.A0);
                            a.WriteU8(c.S0 + 16u, (byte)0);
                            a.WriteU8(c.S0 + 5u, (byte)c.A0);
                            a.WriteU8(c.S0 + 17u, (byte)0);
                            a.WriteU8(c.S0 + 6u, (byte)c.A2);
                            a.WriteU8(c.S0 + 18u, (byte)c.A1);
                            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 50u);
                            c.V1 = a.ReadU16(c.S1 + 36u);
                            c.V0 = c.V0 | 55u;
                            c.V1 = c.V1 + 1u;
                            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 38u, (ushort)c.V1);
                            // The loop follows word 0 until it reaches a null link, and it visits
                            // at least one record because the test comes after the body.
                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                }
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S0 = a.ReadU32(c.S1 + 124u);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 4856u;
                    c.A1 = 0u;
                    c.RA = 2149240340u;
                    // The collision check gets a parameter block 4856 bytes into the shared table
                    // area and A1 = 0, and only the low byte of its result is tested.
                    RBO6_CheckColliderOffsets(c, m);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU16(c.S0 + 22u);
                        c.V0 = c.V0 + 2u;
                        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 46u);
                        // +46 works as a once-only latch. The first colliding update spawns one
                        // explosion variant (count 1, A2 = 2, no offsets, base index 3, spacing 0)
                        // and sets +46 to 1.
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S1;
                        }
                        else
                        {
                            c.A0 = c.S1;
                            c.A1 = 1u;
                            c.V0 = 3u;
                            c.A2 = 2u;
                            c.A3 = 0u;
                            // Stack words at SP+16, +20 and +24 become the spawner's Y offset,
                            // base index and spacing.
                            a.WriteU32(c.SP + 16u, 0u);
                            a.WriteU32(c.SP + 20u, c.V0);
                            a.WriteU32(c.SP + 24u, 0u);
                            c.RA = 2149240416u;
                            RBO6_EntityExplosionVariantsSpawner(c, m);
                            c.V0 = 1u;
                            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = a.ReadU32(c.S1 + 12u);
                        c.V1 = a.ReadU32(c.S1 + 4u);
                        // Without a collision, +12 grows by 1024 and is then added to +4. Starting
                        // from +12 = 0, the steps are 1024, 2048 and 3072, leaving +4 higher by
                        // 1024, 3072 and 6144.
                        c.V0 = c.V0 + 1024u;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU32(c.S1 + 12u, c.V0);
                        a.WriteU32(c.S1 + 4u, c.V1);
                        // The previous update's Y at +10, which is overwritten below, keeps +22
                        // within 8 of it. With +10 = 100 and +22 = 80 the gap of 20 is at least 9,
                        // so +22 becomes 92.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
                        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
                        c.A0 = c.V0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.A0 - 8u;
                        }
                        else
                        {
                            c.V0 = c.A0 - 8u;
                            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        }
                    }
                    // X for both points and the first point's Y follow the entity on every state-1
                    // update.
                    c.V0 = a.ReadU16(c.S1 + 2u);
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
                    a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 2u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 6u);
                    a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // When entity Y, compared signed, is less than record +22, the index from +100
                    // is passed to the function in a second fixed slot and the entity is
                    // destroyed.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = a.ReadU32(c.S1 + 100u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14412u);
                        c.RA = 2149240564u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 2149240572u;
                        DestroyEntity_rbo6(c, m);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Moves the object reached through a fixed pointer slot by its velocity, then tests a
        /// point offset by the two halfwords at A0. V0 is 0 when +12 is negative, when the test
        /// result has bit 0 clear, or when the new +12 is -65536 or less. On contact it adds the
        /// reported amount to halfword +6 and replaces +12 with minus half its value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_UnkCollisionFunc5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            a.WriteU32(c.SP + 60u, c.RA);
            c.S0 = c.A0;
            c.RA = 2149240616u;
            // The routine at a fixed address is called first, with A0 still holding the caller's
            // argument.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149223608u);
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32(c.A1 - 15432u);
            // The 32-bit +0 gains +8 and the 32-bit +4 gains +12, before any test runs.
            c.V0 = a.ReadU32(c.A1);
            c.V1 = a.ReadU32(c.A1 + 8u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            c.V0 = a.ReadU32(c.A1 + 4u);
            c.V1 = a.ReadU32(c.A1 + 12u);
            c.A0 = a.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + c.V1;
            // A negative +12 returns 0 without calling the test.
            if ((int)c.A0 < 0)
            {
                a.WriteU32(c.A1 + 4u, c.V0);
                c.V0 = 0u;
            }
            else
            {
                a.WriteU32(c.A1 + 4u, c.V0);
                // The test writes its result into a buffer at SP+16 in this frame, and A3 is 0.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                // The test point is halfwords +2 and +6, each plus the matching halfword at A0 or
                // A0+2, sign-extended to 16 bits.
                c.A0 = a.ReadU16(c.A1 + 2u);
                c.A1 = a.ReadU16(c.A1 + 6u);
                c.V0 = a.ReadU16(c.S0);
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149240736u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0u;
                }
                else
                {
                    c.V0 = 0u;
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15432u);
                    // The halfword at buffer offset 24 (SP+40) is added to +6.
                    c.A1 = a.ReadU16(c.SP + 40u);
                    c.V0 = a.ReadU16(c.A0 + 6u);
                    c.V1 = a.ReadU32(c.A0 + 12u);
                    c.V0 = c.V0 + c.A1;
                    c.V1 = 0u - c.V1;
                    a.WriteU16(c.A0 + 6u, (ushort)c.V0);
                    // Adding the sign bit before the arithmetic shift makes this a signed divide
                    // by 2 that rounds toward zero. For example, +12 = 65537 becomes -65537 and
                    // then -32768.
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = 4294901760u;
                    // 1 is returned only if the new +12 is greater than -65536. An old +12 of
                    // 65536 gives -32768 and returns 1, while 196608 gives -98304 and returns 0.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        a.WriteU32(c.A0 + 12u, c.V1);
                        c.V0 = 0u;
                    }
                    else
                    {
                        a.WriteU32(c.A0 + 12u, c.V1);
                        c.V0 = 1u;
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
    }
}
