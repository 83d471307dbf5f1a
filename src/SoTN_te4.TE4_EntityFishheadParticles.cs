/*
 * Three per-frame update routines for short-lived effect entities. Each gets the entity's address
 * in A0 and saves and restores the registers it uses in a frame on the emulated stack. Each
 * branches on the 16-bit step value at entity offset 44, and most steps end in a shared tail, so
 * one call can do a step's setup and its first update. Particles and FireBreath take an index
 * through a function pointer read from a fixed address, keep a 52-byte record at +124, and destroy
 * themselves when they get -1. Meanwhile DeathParts only moves the entity and counts down timers.
 */
namespace Recompiled
{
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime;

    public static partial class SoTN_te4
    {
        /// <summary>
        /// Handles one entity per call. Step 0 sets up and, on success, runs the update tail in the
        /// same call; step 1 runs only that tail; step 2 runs the animate tail. Steps of 3 or more
        /// do nothing. The entity address stays in S0 for the whole call, because the helper calls
        /// may overwrite A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityFishheadParticles(CpuContext c, IMemory m)
        {
            var memPS = (PSMemory)m;
            bool update = false;
            bool animate = false;
            bool destroy = false;
            // Reserves a 24-byte frame and saves S0 and RA, which the epilogue restores. RA must
            // be saved because every helper call below writes RA.
            c.SP = c.SP - 24u;
            memPS.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            memPS.WriteU32(c.SP + 20u, c.RA);
            // The step value is read as an unsigned 16-bit value. So the signed test below sends 0
            // and 1 to the first branches and every larger value to the step-2 check.
            c.V1 = memPS.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                update = true;
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // The entity is first set up from the table at this fixed address. The
                        // 16-bit value at +48 is read only after that call returns.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2720u;
                        c.RA = 2149406756u;
                        TE4_InitializeEntity(c, m);
                        c.V0 = memPS.ReadU16(c.S0 + 48u);
                        // A nonzero +48 skips the record setup entirely and only sets the step to
                        // 2. Only a zero takes an index and gets an update pass.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2u;
                            c.A0 = 1u;
                            c.V0 = 2147745792u;
                            c.V0 = memPS.ReadU32(c.V0 - 14668u);
                            c.A1 = 1u;
                            c.RA = 2149406804u;
                            // The function pointer is called with A0 = 1 and A1 = 1, and the low
                            // 16 bits of its result are sign-extended. A result of 0xFFFF
                            // therefore becomes -1 and sends the entity straight to destroy.
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.A1 = (uint)((int)c.V0 >> 16);
                            c.V0 = uint.MaxValue;
                            if (c.A1 == c.V0)
                            {
                                c.V0 = c.A1 << 1;
                                destroy = true;
                            }
                            else
                            {
                                // Multiplies the index by 52 with shifts and adds: 2i+i = 3i, then
                                // 12i, then 13i, then 52i. For index 3 the record is at the base
                                // address plus 156.
                                c.V0 = c.A1 << 1;
                                c.V0 = c.V0 + c.A1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.A1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936u;
                                c.V1 = c.V1 + 27292u;
                                c.A0 = c.V0 + c.V1;
                                c.V0 = memPS.ReadU32(c.S0 + 52u);
                                c.V1 = 8388608u;
                                // The index is kept at +100 and the record address at +124. The
                                // update tail reads the record back through +124, so it must be
                                // set before that tail runs.
                                memPS.WriteU32(c.S0 + 100u, c.A1);
                                memPS.WriteU32(c.S0 + 124u, c.A0);
                                // 8388608 is bit 23. It is ORed into the 32-bit value at +52, so
                                // no other bits there change.
                                c.V0 = c.V0 | c.V1;
                                memPS.WriteU32(c.S0 + 52u, c.V0);
                                // The three bytes at record+4..+6 start at 96, 64 and 192. The
                                // update loop subtracts 4 from each per pass, so these starting
                                // values decide the lifetime.
                                c.V0 = 96u;
                                memPS.WriteU8(c.A0 + 4u, (byte)c.V0);
                                c.V0 = 64u;
                                memPS.WriteU8(c.A0 + 5u, (byte)c.V0);
                                c.V0 = 192u;
                                memPS.WriteU8(c.A0 + 6u, (byte)c.V0);
                                c.V0 = 1u;
                                memPS.WriteU8(c.A0 + 13u, (byte)c.V0);
                                memPS.WriteU8(c.A0 + 12u, (byte)c.V0);
                                c.V1 = memPS.ReadU16(c.S0 + 36u);
                                c.V0 = 51u;
                                memPS.WriteU16(c.A0 + 50u, (ushort)c.V0);
                                memPS.WriteU16(c.A0 + 38u, (ushort)c.V1);
                                c.RA = 2149406932u;
                                Random_te4(c, m);
                                // The random value times 128, minus 16384, goes into the 32-bit
                                // value at +8. For a random value of 100 this gives 12800 - 16384
                                // = -3584.
                                c.V0 = c.V0 << 7;
                                c.V0 = c.V0 - 16384u;
                                memPS.WriteU32(c.S0 + 8u, c.V0);
                                // The step is not written here, so the update tail runs now and
                                // step 0 stays in place as far as this method goes.
                                update = true;
                            }
                        }
                        else
                        {
                            c.V0 = 2u;
                            memPS.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    // Only step 2 sets the animate flag. Steps of 3 or more leave every flag false
                    // and just return.
                    c.V0 = 2u;
                    animate = c.V1 == c.V0;
                }
            }

            if (update)
            {
                c.RA = 2149406952u;
                func_801C2B70(c, m);
                // While the signed value at +12 is above -131072, 1024 is subtracted from it. For
                // example, -130048 becomes -131072. From then on the test fails and the value
                // stays there.
                c.V1 = memPS.ReadU32(c.S0 + 12u);
                c.V0 = 4294836224u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                c.A2 = 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 1024u;
                    memPS.WriteU32(c.S0 + 12u, c.V0);
                }
                // Copies the entity's 16-bit values at +2 and +6 into record+8 and +10. The record
                // therefore follows the entity every pass.
                c.A0 = memPS.ReadU32(c.S0 + 124u);
                c.V0 = memPS.ReadU16(c.S0 + 2u);
                c.A1 = 0u;
                memPS.WriteU16(c.A0 + 8u, (ushort)c.V0);
                c.V0 = memPS.ReadU16(c.S0 + 6u);
                c.V1 = c.A0 + 4u;
                memPS.WriteU16(c.A0 + 10u, (ushort)c.V0);
                // Lowers each of the three bytes at record+4..+6 by 4, stopping at 0. A2 becomes 1
                // if any byte was at least 4. Starting from 192, that byte reaches 0 on the 48th
                // pass, and the 49th pass leaves A2 at 0.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = memPS.ReadU8(c.V1);
                    c.V0 = c.V0 - 4u;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.A2 = 1u;
                    }
                    memPS.WriteU8(c.V1, (byte)c.V0);
                    c.A1 = c.A1 + 1u;
                    c.V0 = (uint)((int)c.A1 < 3 ? 1 : 0);
                    c.V1 = c.V1 + 1u;
                } while (c.V0 != 0u);
                // The entity is destroyed on the first pass where all three bytes were already
                // below 4.
                destroy = c.A2 == 0u;
            }

            if (animate)
            {
                c.RA = 2149407084u;
                func_801C2B70(c, m);
                c.V1 = memPS.ReadU32(c.S0 + 12u);
                c.V0 = 4294836224u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // Uses the same -131072 limit as the update tail. Here, though, the decremented
                // value is written back only while the value is above the limit.
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 - 1024u;
                }
                else
                {
                    c.V0 = c.V1 - 1024u;
                    memPS.WriteU32(c.S0 + 12u, c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8964u;
                c.A1 = c.S0;
                c.RA = 2149407124u;
                // Plays the animation from the table at this fixed address. A return value of 0
                // destroys the entity.
                TE4_AnimateEntity(c, m);
                destroy = c.V0 == 0u;
            }

            // This shared tail is reached from three paths: a -1 index, all three bytes having
            // faded, or the animation returning 0.
            if (destroy)
            {
                c.A0 = c.S0;
                c.RA = 2149407140u;
                TE4_DestroyEntity(c, m);
            }

            // Restores RA and S0 and releases the 24-byte frame, in the reverse order of the
            // prologue.
            c.RA = memPS.ReadU32(c.SP + 20u);
            c.S0 = memPS.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// The four-step routine whose entity address stays in S1. Step 0 sets up a record and then
        /// runs the step-1 code. Step 1 animates and copies per-frame bytes into the record until
        /// the animation ends. Step 2 sets up every record in a linked list and then runs the
        /// step-3 code. Step 3 moves and dims those records for 48 passes and then destroys the
        /// entity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityFishheadFireBreath(CpuContext c, IMemory m)
        {
            var memPS = (PSMemory)m;
            bool update = false;
            bool spawn = false;
            bool burn = false;
            bool destroy = false;
            // Reserves a 40-byte frame and saves S0 through S3 and RA. S2 and S3 are used as
            // scratch across the Random_te4 calls in the list loop.
            c.SP = c.SP - 40u;
            memPS.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            memPS.WriteU32(c.SP + 32u, c.RA);
            memPS.WriteU32(c.SP + 28u, c.S3);
            memPS.WriteU32(c.SP + 24u, c.S2);
            memPS.WriteU32(c.SP + 16u, c.S0);
            c.V1 = memPS.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                update = true;
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2732u;
                        c.RA = 2149407272u;
                        TE4_InitializeEntity(c, m);
                        c.A0 = 4u;
                        memPS.WriteU16(c.S1 + 84u, (ushort)0);
                        c.V0 = 2147745792u;
                        c.V0 = memPS.ReadU32(c.V0 - 14668u);
                        c.A1 = 16u;
                        c.RA = 2149407300u;
                        // The same function pointer as in the particle routine is called, but with
                        // A0 = 4 and A1 = 16. Its sign-extended result is again checked for -1.
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            destroy = true;
                        }
                        else
                        {
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 27292u;
                            c.S0 = c.V0 + c.V1;
                            c.V0 = memPS.ReadU32(c.S1 + 52u);
                            c.V1 = 8388608u;
                            memPS.WriteU32(c.S1 + 100u, c.A0);
                            memPS.WriteU32(c.S1 + 124u, c.S0);
                            c.V0 = c.V0 | c.V1;
                            memPS.WriteU32(c.S1 + 52u, c.V0);
                            // Sets 30 at record+26, 736 at record+14 and 2 at record+50, and
                            // copies entity +36 to record+38.
                            c.V0 = 30u;
                            memPS.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            c.V0 = 736u;
                            memPS.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V1 = memPS.ReadU16(c.S1 + 36u);
                            c.V0 = 2u;
                            memPS.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            memPS.WriteU16(c.S0 + 38u, (ushort)c.V1);
                            c.A0 = (uint)(short)memPS.ReadU16(c.S1 + 2u);
                            c.V0 = memPS.ReadU16(c.S1 + 20u);
                            c.S2 = (uint)(short)memPS.ReadU16(c.S1 + 6u);
                            // The 16-bit value at +20 picks the side. When it is zero, the x
                            // values are the entity x minus 52 and minus 64; otherwise they are
                            // plus 52 and plus 64.
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.A0 - 52u;
                                c.V1 = c.A0;
                                memPS.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                c.V0 = c.A0 - 64u;
                            }
                            else
                            {
                                c.V0 = c.A0 + 52u;
                                c.V1 = c.A0;
                                memPS.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                c.V0 = c.A0 + 64u;
                            }
                            // Four (x, y) pairs are written 12 bytes apart, at record offsets
                            // 8/10, 20/22, 32/34 and 44/46. With x = 100 and +20 = 0, the x values
                            // are 48, 100, 36 and 100. The y values are y-48, y-16, y+12 and y+8.
                            memPS.WriteU16(c.S0 + 20u, (ushort)c.V1);
                            memPS.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            memPS.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            c.A0 = 1627u;
                            c.V0 = c.S2 - 48u;
                            memPS.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = c.S2 - 16u;
                            memPS.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            c.V0 = c.S2 + 12u;
                            memPS.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = c.S2 + 8u;
                            memPS.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            c.V0 = 20u;
                            memPS.WriteU8(c.S1 + 70u, (byte)c.V0);
                            c.V0 = 16u;
                            memPS.WriteU8(c.S1 + 71u, (byte)c.V0);
                            // Both constants are truncated to 16 bits, so +16 gets -32 and +18
                            // gets -8.
                            c.V0 = 4294967264u;
                            memPS.WriteU16(c.S1 + 16u, (ushort)c.V0);
                            c.V0 = 4294967288u;
                            memPS.WriteU16(c.S1 + 18u, (ushort)c.V0);
                            c.RA = 2149407540u;
                            // A0 was set to 1627 above and is the argument for this call.
                            TE4_PlaySfxPositional(c, m);
                            // The step is not advanced here, so the update tail below runs in this
                            // same call.
                            update = true;
                        }
                    }
                }
                else
                {
                    // Step 2 goes to the spawn code and step 3 goes straight to the burn code.
                    // Steps above 3 set no flag and return.
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        spawn = true;
                    }
                    else
                    {
                        c.V0 = 3u;
                        burn = c.V1 == c.V0;
                    }
                }
            }

            if (update)
            {
                // Reads a pointer from +156 and sets this entity's +6 to the 16-bit value at that
                // pointer's +6, plus 1.
                c.V0 = memPS.ReadU32(c.S1 + 156u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8980u;
                c.V0 = memPS.ReadU16(c.V0 + 6u);
                c.A1 = c.S1;
                c.V0 = c.V0 + 1u;
                memPS.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.RA = 2149407572u;
                TE4_AnimateEntity(c, m);
                // When the animation returns 0, +60 is cleared and the step goes from 1 to 2, so
                // the next call takes the spawn branch.
                if (c.V0 == 0u)
                {
                    c.V0 = memPS.ReadU16(c.S1 + 44u);
                    memPS.WriteU16(c.S1 + 60u, (ushort)0);
                    c.V0 = c.V0 + 1u;
                    memPS.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
                else
                {
                    // Uses the signed value at +86 times 4 as an index into a table of pointers at
                    // a fixed address. The bytes at offsets 16, 18, 20 and 22 of the chosen entry
                    // are then read in turn.
                    c.V0 = (uint)(short)memPS.ReadU16(c.S1 + 86u);
                    c.V0 = c.V0 << 2;
                    c.At = 2149318656u;
                    c.At = c.At + c.V0;
                    c.A0 = memPS.ReadU32(c.At - 15624u);
                    c.A0 = c.A0 + 16u;
                    c.V0 = memPS.ReadU8(c.A0);
                    c.S0 = memPS.ReadU32(c.S1 + 124u);
                    // Subtracts 128 from the byte and stores the result at record+12 and +36. For
                    // example, 200 becomes 72 and 127 wraps to 255. A byte of exactly 128 gives 0,
                    // which the next check replaces with 255.
                    c.V0 = c.V0 - 128u;
                    memPS.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V1 = memPS.ReadU8(c.S0 + 12u);
                    c.A0 = c.A0 + 2u;
                    memPS.WriteU8(c.S0 + 36u, (byte)c.V0);
                    if (c.V1 == 0u)
                    {
                        c.V0 = 255u;
                        memPS.WriteU8(c.S0 + 36u, (byte)c.V0);
                        memPS.WriteU8(c.S0 + 12u, (byte)c.V0);
                    }
                    // The byte at offset 18 is copied unchanged to record+25 and +13, and the byte
                    // at offset 22 to +49 and +37.
                    c.V0 = memPS.ReadU8(c.A0);
                    c.A0 = c.A0 + 2u;
                    memPS.WriteU8(c.S0 + 25u, (byte)c.V0);
                    memPS.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = memPS.ReadU8(c.A0);
                    // Handled the same way as the offset-16 byte, with the 128 case turned into
                    // 255 at +24 and +48.
                    c.V0 = c.V0 - 128u;
                    memPS.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V1 = memPS.ReadU8(c.S0 + 24u);
                    c.A0 = c.A0 + 2u;
                    memPS.WriteU8(c.S0 + 48u, (byte)c.V0);
                    if (c.V1 == 0u)
                    {
                        c.V0 = 255u;
                        memPS.WriteU8(c.S0 + 48u, (byte)c.V0);
                        memPS.WriteU8(c.S0 + 24u, (byte)c.V0);
                    }
                    c.V0 = memPS.ReadU8(c.A0);
                    memPS.WriteU8(c.S0 + 49u, (byte)c.V0);
                    memPS.WriteU8(c.S0 + 37u, (byte)c.V0);
                }
            }

            if (spawn)
            {
                // Walks the list of records starting at +124 and following the address in each
                // record's first word until it is 0. A zero start skips the loop.
                c.S0 = memPS.ReadU32(c.S1 + 124u);
                if (c.S0 != 0u)
                {
                    c.S3 = 1u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        memPS.WriteU8(c.S0 + 7u, (byte)c.S3);
                        c.V0 = memPS.ReadU16(c.S1 + 20u);
                        // The horizontal offset is 16..47 when +20 is nonzero and -47..-16 when it
                        // is zero. It is added to the entity's 16-bit x.
                        if (c.V0 != 0u)
                        {
                            c.RA = 2149407804u;
                            Random_te4(c, m);
                            c.V0 = c.V0 & 31u;
                            c.A0 = c.V0 + 16u;
                        }
                        else
                        {
                            c.RA = 2149407824u;
                            Random_te4(c, m);
                            c.V0 = c.V0 & 31u;
                            c.V0 = 0u - c.V0;
                            c.A0 = c.V0 - 16u;
                        }
                        c.V0 = memPS.ReadU16(c.S1 + 2u);
                        c.V0 = c.V0 + c.A0;
                        memPS.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.S2 = (uint)(short)memPS.ReadU16(c.S1 + 6u);
                        c.RA = 2149407864u;
                        Random_te4(c, m);
                        c.V1 = 224u;
                        memPS.WriteU8(c.S0 + 4u, (byte)c.V1);
                        c.V1 = 136u;
                        memPS.WriteU8(c.S0 + 6u, (byte)c.V1);
                        c.V1 = 160u;
                        c.V0 = c.V0 & 31u;
                        memPS.WriteU8(c.S0 + 12u, (byte)c.S3);
                        memPS.WriteU8(c.S0 + 13u, (byte)c.S3);
                        memPS.WriteU8(c.S0 + 5u, (byte)c.V1);
                        // The record's y is the entity y minus a random 0..31, plus 8, so it lands
                        // between y-23 and y+8.
                        c.V0 = c.S2 - c.V0;
                        c.V0 = c.V0 + 8u;
                        memPS.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        c.RA = 2149407916u;
                        Random_te4(c, m);
                        // Each record gets a random divisor of 1..8 at +31, which the burn loop
                        // uses to decide how often to move it.
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 + 1u;
                        memPS.WriteU8(c.S0 + 31u, (byte)c.V0);
                        c.V1 = memPS.ReadU16(c.S1 + 36u);
                        c.V0 = 51u;
                        memPS.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.V1 = c.V1 + 1u;
                        // Record +38 gets entity +36 plus 1 here, while step 0 copied +36
                        // unchanged.
                        memPS.WriteU16(c.S0 + 38u, (ushort)c.V1);
                        c.S0 = memPS.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                c.V0 = memPS.ReadU16(c.S1 + 44u);
                c.V1 = 48u;
                // Sets a 48-pass timer at +128 and moves the step to 3. It then falls into the
                // burn code, so the first burn pass happens in this same call.
                memPS.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                memPS.WriteU16(c.S1 + 44u, (ushort)c.V0);
                burn = true;
            }

            if (burn)
            {
                c.S0 = memPS.ReadU32(c.S1 + 124u);
                if (c.S0 != 0u)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = memPS.ReadU8(c.S0 + 31u);
                        c.V1 = 2147745792u;
                        // The 32-bit value at this fixed address is divided by the record's
                        // divisor from +31. When the remainder is 0, the record's y at +10 drops
                        // by 1. With a divisor of 4, that happens on every fourth value.
                        c.V1 = memPS.ReadU32(c.V1 - 14252u);
                        if (c.V0 != 0u)
                        {
                            c.LO = c.V1 / c.V0;
                            c.HI = c.V1 % c.V0;
                        }
                        // A divisor of 0 skips the division and calls Bios.Break, leaving HI as it
                        // was.
                        if (c.V0 == 0u)
                        {
                            Bios.Break(c, m);
                        }
                        c.V0 = c.HI;
                        if (c.V0 == 0u)
                        {
                            c.V0 = memPS.ReadU16(c.S0 + 10u);
                            c.V0 = c.V0 - 1u;
                            memPS.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        }
                        c.V0 = memPS.ReadU8(c.S0 + 4u);
                        c.V1 = memPS.ReadU8(c.S0 + 6u);
                        // Adding 254 to a byte wraps around, so it lowers each of the three bytes
                        // by 2 per pass. Over the 48 passes, 224, 160 and 136 fall to 128, 64 and
                        // 40.
                        c.V0 = c.V0 + 254u;
                        memPS.WriteU8(c.S0 + 4u, (byte)c.V0);
                        c.V0 = memPS.ReadU8(c.S0 + 5u);
                        c.V1 = c.V1 + 254u;
                        memPS.WriteU8(c.S0 + 6u, (byte)c.V1);
                        c.V0 = c.V0 + 254u;
                        memPS.WriteU8(c.S0 + 5u, (byte)c.V0);
                        c.S0 = memPS.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                // Counts the timer down. The destroy test uses only its low 16 bits, so it
                // triggers when 1 becomes 0. Starting from 48, that is on the 48th pass.
                c.V0 = memPS.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                memPS.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                destroy = c.V0 == 0u;
            }

            if (destroy)
            {
                c.A0 = c.S1;
                c.RA = 2149408152u;
                TE4_DestroyEntity(c, m);
            }

            // Restores RA and S0 through S3 from the 40-byte frame before releasing it.
            c.RA = memPS.ReadU32(c.SP + 32u);
            c.S3 = memPS.ReadU32(c.SP + 28u);
            c.S2 = memPS.ReadU32(c.SP + 24u);
            c.S1 = memPS.ReadU32(c.SP + 20u);
            c.S0 = memPS.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Never takes a record. Step 0 sets two timers from the +48 value. Step 1 counts down the
        /// +128 timer and then moves to step 2. Step 2 adds 10240 to +12 each pass and moves to
        /// step 3 once a function-pointer query sets bit 0 in a stack buffer. Step 3 counts down
        /// and then rewrites the entity so that it starts from step 0 again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityFishheadDeathParts(CpuContext c, IMemory m)
        {
            var memPS = (PSMemory)m;
            // Reserves 64 bytes. The space from SP+16 up is a result buffer filled by the step-2
            // call, and S0 and RA are saved at SP+56 and +60.
            c.SP = c.SP - 64u;
            memPS.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            memPS.WriteU32(c.SP + 60u, c.RA);
            c.V1 = memPS.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // In step 1, the timer at +128 counts down. When its low 16 bits reach 0, the step
                // becomes 2.
                c.V0 = memPS.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                memPS.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    c.V0 = memPS.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    memPS.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2720u;
                        c.RA = 2149408284u;
                        TE4_InitializeEntity(c, m);
                        // With +48 = 2, this sets +86 to 22 and +128 to 14 and clears +60. This
                        // method itself writes no new step value here.
                        c.V0 = memPS.ReadU16(c.S0 + 48u);
                        c.V1 = memPS.ReadU16(c.S0 + 48u);
                        memPS.WriteU16(c.S0 + 60u, (ushort)0);
                        c.V0 = c.V0 + 20u;
                        c.V1 = c.V1 + 12u;
                        memPS.WriteU16(c.S0 + 86u, (ushort)c.V0);
                        memPS.WriteU16(c.S0 + 128u, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        c.RA = 2149408372u;
                        func_801C2B70(c, m);
                        c.A2 = c.SP + 16u;
                        c.V0 = memPS.ReadU32(c.S0 + 12u);
                        c.V1 = memPS.ReadU16(c.S0 + 48u);
                        // Adds 10240 to the 32-bit value at +12 every step-2 pass. There is no
                        // limit on it in this method.
                        c.V0 = c.V0 + 10240u;
                        c.V1 = c.V1 << 1;
                        memPS.WriteU32(c.S0 + 12u, c.V0);
                        c.V0 = (uint)(short)memPS.ReadU16(c.S0 + 6u);
                        c.At = 2149056512u;
                        // Indexes a table of signed 16-bit values at the fixed base plus 9056 by
                        // the +48 value times 2. For +48 = 2, the entry at byte offset 4 is added
                        // to the entity's y.
                        c.At = c.At + c.V1;
                        c.A1 = (uint)(short)memPS.ReadU16(c.At + 9056u);
                        c.A0 = (uint)(short)memPS.ReadU16(c.S0 + 2u);
                        c.A1 = c.V0 + c.A1;
                        c.V0 = 2147745792u;
                        c.V0 = memPS.ReadU32(c.V0 - 14664u);
                        c.A3 = 0u;
                        c.RA = 2149408440u;
                        // The pointer is called with A0 = x, A1 = y plus that table offset, A2 =
                        // the stack buffer and A3 = 0. The result is then read back from that
                        // buffer.
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memPS.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 1u;
                        // When bit 0 of the buffer's first word is clear, nothing changes and step
                        // 2 repeats next call.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 14u;
                        }
                        else
                        {
                            c.V0 = 14u;
                            // The 16-bit value at SP+40, which is buffer offset 24, is added to
                            // the entity's y. The +128 timer is reset to 14 and the step goes to
                            // 3.
                            c.A0 = memPS.ReadU16(c.SP + 40u);
                            c.V1 = memPS.ReadU16(c.S0 + 44u);
                            memPS.WriteU16(c.S0 + 128u, (ushort)c.V0);
                            c.V0 = memPS.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            memPS.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            memPS.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        }
                    }
                    else
                    {
                        c.V0 = 3u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = memPS.ReadU16(c.S0 + 128u);
                            c.V0 = c.V0 - 1u;
                            memPS.WriteU16(c.S0 + 128u, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            // When the timer reaches 0, +40 gets an address at a fixed offset, the
                            // step goes back to 0 and +48 is set to 2. The next step-0 pass then
                            // uses 2 for its timers, provided +48 still holds 2 after the init
                            // call.
                            if (c.V0 == 0u)
                            {
                                c.V0 = 2149318656u;
                                c.V0 = c.V0 + 19608u;
                                memPS.WriteU32(c.S0 + 40u, c.V0);
                                c.V0 = 2u;
                                memPS.WriteU16(c.S0 + 44u, (ushort)0);
                                memPS.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            }
                        }
                    }
                }
            }
            // Restores RA and S0 and releases the 64-byte frame, which also drops the result
            // buffer.
            c.RA = memPS.ReadU32(c.SP + 60u);
            c.S0 = memPS.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
    } // class SoTN_te4
} // namespace Recompiled
