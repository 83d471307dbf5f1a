/*
 * Two update routines, each for an entity that owns a chain of 52-byte records obtained through a
 * function pointer read from a fixed address. On the first call (halfword at entity+44 is zero),
 * each routine initializes the entity and requests a block of records. If the request returns -1,
 * the entity is destroyed; otherwise the routine stores the index and chain head in the entity and
 * presets every record with state 8 at +50. Every call, the first included, then reads two signed
 * halfwords from a fixed block and bumps the counter at entity+128; when the second halfword is
 * large enough, it claims records in state 8 and seeds their position, color and motion. A second
 * walk advances every claimed record and sets it back to state 8 when its timer or fade runs out.
 * Records link through the word at offset 0, and each walk stops at a zero link.
 */
#pragma warning disable 8981, 439

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Recompiled function at 0x801C2B78.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C2B78(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Saves RA and S0–S6 in a 48-byte frame; the restore at after_loop runs on every exit
            // path, the destroy path included.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 24u, c.S2);
            // S2 keeps the entity pointer for the whole routine, since A0 is reused as an argument
            // register.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 44u, c.RA);
            a.WriteU32(c.SP + 40u, c.S6);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // The setup branch runs only while the halfword at +44 reads zero; otherwise control
            // goes straight to the spawn and update steps.
            c.V0 = a.ReadU16(c.S2 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3004u;
                c.RA = 2149329856u;
                InitializeEntity_no4(c, m);
                c.A0 = 1u;
                a.WriteU16(c.S2 + 84u, (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 128u;
                c.RA = 2149329884u;
                // Calls the routine whose address is stored at the fixed word, with A0 = 1 and A1
                // = 128; its low 16 bits are sign-extended below, and -1 sends the entity to
                // DestroyEntity_no4 and straight to the register restore.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)(((int)c.V0 >> 16));
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;

                } else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S2;
                    c.RA = 2149329912u;
                    DestroyEntity_no4(c, m);
                    goto after_loop;
                }
                // Builds index*52 in steps: i*2+i = 3i, <<2 = 12i, +i = 13i, <<2 = 52i; e.g. index
                // 5 puts the chain head 260 bytes past the table base.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                // The index goes to +100 and the head to +124, where later calls reload it, and
                // bit 0x800000 is set in the word at +52.
                a.WriteU32(c.S2 + 100u, c.A0);
                a.WriteU32(c.S2 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u)
                {
                    a.WriteU32(c.S2 + 52u, c.V0);

                } else
                {
                    a.WriteU32(c.S2 + 52u, c.V0);

                    // Writes 108 at +38 and state 8 at +50 in each record; 8 is the value the
                    // spawn search looks for and the update walk skips.
                    c.V1 = 108u;
                    c.V0 = 8u;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU16(c.S0 + 38u, (ushort)c.V1);
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }
            // Reloaded from the entity because S0 holds nothing useful when the setup branch was
            // skipped.
            c.S0 = a.ReadU32(c.S2 + 124u);

            c.S6 = 2147942400u;

            // S6 feeds the x of new records as S6 - 191, and V1 gates spawning and sets their base
            // y.
            c.S6 = (uint)((short)a.ReadU16(c.S6 + 12430u));
            c.V0 = a.ReadU16(c.S2 + 128u);

            c.V1 = 2147942400u;

            c.V1 = (uint)((short)a.ReadU16(c.V1 + 12434u));
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);

            // Spawning runs only when V1 is at least 1233 (signed); S5 = 1456 - V1 is then the
            // base y, e.g. V1 = 1300 gives 156.
            c.V0 = ((int)c.V1 < 1233) ? 1u : 0u;

            if (c.V0 == 0u)
            {
                c.S5 = 1456u;

                c.S5 = c.S5 - c.V1;
                c.S1 = 0u;

                c.S4 = 128u;

                c.S3 = 2u;

                // Up to four records are claimed per call, S1 running 0..3. S0 is not reset
                // between passes, so each pass resumes at the record the previous pass claimed
                // (now state 2 and skipped); once the chain runs out, S0 stays zero and the
                // remaining passes do nothing.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S0 != 0u)
                    {
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = a.ReadU16(c.S0 + 50u);

                            c.V0 = 8u;

                            if (c.V1 == c.V0)
                            {
                                // Bytes +4, +5 and +6 are set to 128.
                                a.WriteU8(c.S0 + 5u, (byte)c.S4);

                                a.WriteU8(c.S0 + 6u, (byte)c.S4);

                                a.WriteU8(c.S0 + 4u, (byte)c.S4);

                                c.RA = 2149330112u;

                                SoTN_main.rand(c, m);

                                // The high-word multiply, shift and sign correction form a signed
                                // division by 11, since the quotient q is then rebuilt as 11q
                                // (2q+q, shifted by 2, minus q) and subtracted, leaving rand mod
                                // 11; e.g. 25 gives q = 2, remainder 3, times 4 = 12.
                                c.V1 = 780861440u;
                                c.V1 = c.V1 | 41705u;
                                long mul0 = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)(mul0);
                                c.HI = (uint)(mul0 >> 32);
                                c.V1 = (uint)((int)c.V0 >> 31);
                                c.A0 = c.HI;
                                c.A0 = (uint)((int)c.A0 >> 1);
                                c.A0 = c.A0 - c.V1;

                                c.V1 = c.A0 << 1;

                                c.V1 = c.V1 + c.A0;

                                c.V1 = c.V1 << 2;

                                c.V1 = c.V1 - c.A0;
                                c.V0 = c.V0 - c.V1;

                                c.V0 = c.V0 << 2;

                                // x = (rand mod 11)*4 - (S6 - 191) + S1; e.g. remainder 3, S6 =
                                // 100, pass 1 gives 12 + 91 + 1 = 104.
                                c.V1 = c.S6 - 191u;

                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 + c.S1;

                                a.WriteU16(c.S0 + 8u, (ushort)c.V0);

                                c.RA = 2149330184u;

                                SoTN_main.rand(c, m);

                                // y = S5 + (rand & 7) - 4, so it lands between S5 - 4 and S5 + 3.
                                c.V0 = c.V0 & 7u;

                                c.V0 = c.V0 - 4u;

                                c.V0 = c.S5 + c.V0;

                                a.WriteU16(c.S0 + 10u, (ushort)c.V0);

                                // Zeroes the low halfwords of the words at +16 and +20, the
                                // fractions below the integer coordinates that the update walk
                                // copies into +18 and +22. The y velocity at +28 starts at
                                // 0x40000, four whole units per update, and the x velocity at +24
                                // at zero.
                                c.V0 = 262144u;

                                a.WriteU16(c.S0 + 20u, (ushort)0);

                                a.WriteU16(c.S0 + 16u, (ushort)0);

                                // Bytes +12 and +13 are set to 2.
                                a.WriteU8(c.S0 + 13u, (byte)c.S3);

                                a.WriteU8(c.S0 + 12u, (byte)c.S3);

                                a.WriteU32(c.S0 + 28u, c.V0);

                                a.WriteU32(c.S0 + 24u, 0u);

                                c.RA = 2149330232u;
                                SoTN_main.rand(c, m);
                                // +44 = 16384 - (rand & 0xFF0), in 12304..16384; it is taken off
                                // the y velocity on each update.
                                c.V0 = c.V0 & 4080u;
                                c.V1 = 16384u;
                                c.V1 = c.V1 - c.V0;
                                a.WriteU32(c.S0 + 44u, c.V1);
                                c.RA = 2149330252u;
                                SoTN_main.rand(c, m);
                                // +40 = (rand & 0x1F00) - 3968, in -3968..3968; it is taken off
                                // the x velocity on each update.
                                c.V0 = c.V0 & 7936u;
                                c.V0 = c.V0 - 3968u;
                                a.WriteU32(c.S0 + 40u, c.V0);
                                // A lifetime of 32 goes to +14 and state 2 to +50 marks the record
                                // claimed; break ends this pass's search with S0 still on that
                                // record.
                                c.V0 = 32u;
                                a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 50u, (ushort)c.S3);
                                break;
                            }

                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }

                    c.S1 = c.S1 + 1u;

                    c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
            }

            // Update walk over the whole chain; records seeded above are advanced in this same
            // call.
            c.S0 = a.ReadU32(c.S2 + 124u);

            if (c.S0 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;

                c.T0 = 65535u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);

                    // Records in state 8 are skipped untouched.
                    if (c.V0 != c.A3)
                    {
                        // Copies +8/+10 into the upper halfwords +18/+22 of the accumulators at
                        // +16/+20. It adds the velocities read before this step (+24 to +16, +28
                        // to +20), writes the new upper halfwords back to +8/+10, and lowers the
                        // velocities by +40 and +44. E.g. y 150 with fraction 0 and velocity
                        // 0x40000 becomes 154.
                        c.V0 = a.ReadU16(c.S0 + 10u);
                        c.V1 = a.ReadU16(c.S0 + 8u);
                        c.A1 = a.ReadU16(c.S0 + 14u);
                        c.A2 = a.ReadU32(c.S0 + 28u);
                        c.A0 = a.ReadU32(c.S0 + 24u);
                        a.WriteU16(c.S0 + 22u, (ushort)c.V0);

                        c.V0 = a.ReadU32(c.S0 + 28u);
                        a.WriteU16(c.S0 + 18u, (ushort)c.V1);

                        c.V1 = a.ReadU32(c.S0 + 44u);

                        // Adding 0xFFFF and keeping 16 bits subtracts one from the lifetime; when
                        // it reaches zero the record returns to state 8, so a lifetime of 32 lasts
                        // 32 updates.
                        c.A1 = c.A1 + c.T0;

                        a.WriteU16(c.S0 + 14u, (ushort)c.A1);

                        c.V0 = c.V0 - c.V1;

                        a.WriteU32(c.S0 + 28u, c.V0);

                        c.V0 = a.ReadU32(c.S0 + 20u);
                        c.V1 = a.ReadU32(c.S0 + 16u);
                        c.V0 = c.V0 + c.A2;
                        c.V1 = c.V1 + c.A0;

                        a.WriteU32(c.S0 + 16u, c.V1);

                        c.A2 = a.ReadU16(c.S0 + 18u);

                        c.A1 = c.A1 & 65535u;

                        a.WriteU32(c.S0 + 20u, c.V0);

                        c.V0 = a.ReadU32(c.S0 + 24u);
                        c.V1 = a.ReadU32(c.S0 + 40u);

                        c.A0 = a.ReadU16(c.S0 + 22u);

                        c.V0 = c.V0 - c.V1;

                        a.WriteU32(c.S0 + 24u, c.V0);

                        a.WriteU16(c.S0 + 8u, (ushort)c.A2);

                        if (c.A1 != 0u)
                        {
                            a.WriteU16(c.S0 + 10u, (ushort)c.A0);
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 10u, (ushort)c.A0);

                            a.WriteU16(c.S0 + 50u, (ushort)c.A3);
                        }
                    }

                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }

            // Restores the saved registers and frame on both the normal and the destroy path.
            after_loop:
            c.RA = a.ReadU32(c.SP + 44u);
            c.S6 = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
            return;
        }

        /// <summary>
        /// Recompiled function at 0x801C2E60.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C2E60(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Saves RA, S0, S1 and S2 in a 32-byte frame; every exit goes through L4 to restore
            // them.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            // Setup runs only while the halfword at +44 reads zero; otherwise control jumps to
            // NotFirstRun.
            c.V0 = a.ReadU16(c.S1 + 44u);

            if (c.V0 != 0u)
            {
                goto NotFirstRun;
            }

            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3004u;
            c.RA = 2149330584u;
            InitializeEntity_no4(c, m);
            // Requests records with A0 = 4 and A1 = 32; a sign-extended -1 destroys the entity and
            // jumps to L4, and any other value goes on to after_DestroyEntity.
            c.A0 = 4u;
            a.WriteU16(c.S1 + 84u, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 32u;

            c.RA = 2149330612u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0 >> 16));
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
                goto after_DestroyEntity;
            }
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 2149330640u;
            DestroyEntity_no4(c, m);
            goto L4;

            // Reached only from the search loop, with S0 on the first record in state 8 and V1 =
            // 1456 - A0. That y goes to +10, +22, +34 and +46, the y halves of four x,y pairs
            // spaced 12 bytes apart.
            L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V1;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.RA = 2149330672u;
            SoTN_main.rand(c, m);
            // V0 = (rand & 3) - 9, a jitter in -9..-6.
            c.V0 = c.V0 & 3u;
            // The counter at +128 (0..12 after the wrap below) indexes a halfword table at a fixed
            // address, doubled for the 2-byte stride.
            c.V1 = (uint)((short)a.ReadU16(c.S1 + 128u));
            c.V0 = c.V0 - 9u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A0 = a.ReadU16(c.At + 5420u);
            // The color bytes at +4..+6 and +16..+18 start at 255, those at +28..+30 and +40..+42
            // at 128, and the fade step count at +19 at zero.
            c.V1 = 255u;
            a.WriteU8(c.S0 + 18u, (byte)c.V1);
            a.WriteU8(c.S0 + 17u, (byte)c.V1);
            a.WriteU8(c.S0 + 16u, (byte)c.V1);
            a.WriteU8(c.S0 + 6u, (byte)c.V1);
            a.WriteU8(c.S0 + 5u, (byte)c.V1);
            a.WriteU8(c.S0 + 4u, (byte)c.V1);
            c.V1 = 128u;
            a.WriteU8(c.S0 + 42u, (byte)c.V1);
            a.WriteU8(c.S0 + 41u, (byte)c.V1);
            a.WriteU8(c.S0 + 40u, (byte)c.V1);
            a.WriteU8(c.S0 + 30u, (byte)c.V1);
            a.WriteU8(c.S0 + 29u, (byte)c.V1);
            a.WriteU8(c.S0 + 28u, (byte)c.V1);
            c.V1 = c.S2 - 187u;
            a.WriteU8(c.S0 + 19u, (byte)0);
            // x = table*4 - (S2 - 187) + jitter; e.g. table value 10, S2 = 200, rand & 3 = 1 gives
            // 40 - 13 - 8 = 19.
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 + c.V0;
            a.WriteU16(c.S0 + 8u, (ushort)c.A0);
            // +32 repeats that x and +20 and +44 get x + 18 (19 gives 37); state 119 at +50 marks
            // the record claimed.
            c.V1 = a.ReadU16(c.S0 + 8u);
            c.V0 = 119u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            a.WriteU16(c.S0 + 32u, (ushort)c.A0);
            c.V1 = c.V1 + 18u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V1);
            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
            // At most one record is claimed per call, so control goes straight to the update walk.
            goto L1;

            after_DestroyEntity:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                a.WriteU32(c.S1 + 52u, c.V0);

            }
            else
            {
                a.WriteU32(c.S1 + 52u, c.V0);

                            // Every record gets these fixed values, and state 8 at +50 makes it
                            // free for the search below.
                            c.T0 = 353u;
                            c.A3 = 26u;
                            c.A0 = 30u;
                            c.V1 = 96u;
                            c.V0 = 124u;
                            c.A2 = 157u;
                            c.A1 = 8u;

                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 14u, (ushort)c.T0);
                    a.WriteU16(c.S0 + 26u, (ushort)c.A3);
                    a.WriteU8(c.S0 + 36u, (byte)0);
                    a.WriteU8(c.S0 + 12u, (byte)0);
                    a.WriteU8(c.S0 + 48u, (byte)c.A0);
                    a.WriteU8(c.S0 + 24u, (byte)c.A0);
                    a.WriteU8(c.S0 + 25u, (byte)c.V1);
                    a.WriteU8(c.S0 + 13u, (byte)c.V1);
                    a.WriteU8(c.S0 + 49u, (byte)c.V0);
                    a.WriteU8(c.S0 + 37u, (byte)c.V0);
                    a.WriteU16(c.S0 + 38u, (ushort)c.A2);
                    a.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }

            // Also reached by falling through from setup, so the first call spawns and updates
            // too.
            NotFirstRun:
            c.S0 = a.ReadU32(c.S1 + 124u);

            c.S2 = 2147942400u;
            c.S2 = (uint)((short)a.ReadU16(c.S2 + 12430u));
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.A0 = 2147942400u;
            c.A0 = (uint)((short)a.ReadU16(c.A0 + 12434u));

            // The incremented counter is stored and, once it reaches 13, reset to 0, so it cycles
            // 1..12, 0; e.g. 12 becomes 13 and is stored as 0.
            c.V0 = c.V0 + 1u;

            a.WriteU16(c.S1 + 128u, (ushort)c.V0);

            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0 >> 16));

            c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = ((int)c.A0 < 1153) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < 1153) ? 1u : 0u;
                a.WriteU16(c.S1 + 128u, (ushort)0);
            }

            // Spawning runs only when A0 is at least 1153 (signed); V1 = 1456 - A0 is the y of the
            // new record, e.g. 1200 gives 256.
            if (c.V0 == 0u)
            {
                c.V1 = 1456u;
                if (c.S0 == 0u)
                {
                    c.V1 = c.V1 - c.A0;
                }
                else
                {
                    c.V1 = c.V1 - c.A0;
                    c.A0 = 8u;
                    // Finds the first record in state 8 and jumps to L0 to seed it; if none is
                    // found, control falls through to L1.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S0 + 50u);
                        if (c.V0 == c.A0)
                        {
                            goto L0;
                        }
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }

            // S1 no longer needs the entity pointer and holds the free state 8 for the walk.
            L1:
            c.S0 = a.ReadU32(c.S1 + 124u);
            if (c.S0 == 0u)
            {
                c.S1 = 8u;
            }
            else
            {
                c.S1 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.S1)
                    {
                        // The y at +10 drops by one, plus another one when rand & 7 is nonzero (7
                        // of 8 results), so one or two per update.
                        c.V0 = a.ReadU16(c.S0 + 10u);

                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.S0 + 10u, (ushort)c.V0);

                        c.RA = 2149331124u;
                        SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 7u;

                        if (c.V0 != 0u)
                        {
                            c.V0 = a.ReadU16(c.S0 + 10u);
                            c.V0 = c.V0 - 1u;
                            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        }

                        c.A0 = a.ReadU16(c.S0 + 10u);

                        // Counts fade steps in +19.
                        c.V1 = a.ReadU8(c.S0 + 19u);

                        c.V0 = a.ReadU8(c.S0 + 18u);

                        c.V1 = c.V1 + 1u;
                        a.WriteU8(c.S0 + 19u, (byte)c.V1);

                        c.V1 = a.ReadU8(c.S0 + 42u);

                        // Adding 240 to a byte subtracts 16 from the bright groups, and adding 248
                        // subtracts 8 from the dim groups; e.g. from 255 after 15 updates +4 is
                        // 15, below 17, so the record is freed, with the dim groups at 128 - 120 =
                        // 8.
                        c.V0 = c.V0 + 240u;
                        a.WriteU8(c.S0 + 18u, (byte)c.V0);
                        a.WriteU8(c.S0 + 17u, (byte)c.V0);
                        a.WriteU8(c.S0 + 16u, (byte)c.V0);
                        a.WriteU8(c.S0 + 6u, (byte)c.V0);
                        a.WriteU8(c.S0 + 5u, (byte)c.V0);
                        a.WriteU8(c.S0 + 4u, (byte)c.V0);

                        c.V0 = a.ReadU8(c.S0 + 4u);

                        // The y at +22 follows the updated +10, so both raised pairs stay level.
                        a.WriteU16(c.S0 + 22u, (ushort)c.A0);

                        c.V1 = c.V1 + 248u;

                        a.WriteU8(c.S0 + 42u, (byte)c.V1);

                        c.V0 = ((uint)c.V0 < 17) ? 1u : 0u;
                        a.WriteU8(c.S0 + 41u, (byte)c.V1);
                        a.WriteU8(c.S0 + 40u, (byte)c.V1);
                        a.WriteU8(c.S0 + 30u, (byte)c.V1);
                        a.WriteU8(c.S0 + 29u, (byte)c.V1);
                        if (c.V0 == 0u)
                        {
                            a.WriteU8(c.S0 + 28u, (byte)c.V1);
                        }
                        else
                        {
                            a.WriteU8(c.S0 + 28u, (byte)c.V1);
                            a.WriteU16(c.S0 + 50u, (ushort)c.S1);
                        }
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Shared exit for the destroy path and the normal path.
            L4:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
    }
}
