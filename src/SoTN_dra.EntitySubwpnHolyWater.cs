/*
 * Two per-call update routines drive an entity record held in emulated memory. Each receives the
 * entity address in A0, keeps it in a saved register across calls, and restores every register it
 * saved before returning. The first advances a 16-bit step field at offset 44. Step 0 sets up the
 * entity, step 1 moves it while a per-call acceleration is applied, step 2 spawns through the
 * factory every fourth call, and step 3 counts down and then destroys the entity. The second
 * allocates a chain of primitives and gives the first eight random velocities. It ties each later
 * primitive to one of those eight through a stack array of points, then moves the eight under
 * constant vertical acceleration for 20 calls before destroying its entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Dispatches on the step at offset 44, using the halfword at 124 as a countdown in steps 2
        /// and 3. A step value above 3 falls through every branch and does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySubwpnHolyWater(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the memory object is not a PSMemory.
            var mem = (PSMemory)m;

            // Opens a 32-byte frame saving S0, S1 and RA at 16, 20 and 24. S0 holds the entity
            // address for the whole call because callees take their own arguments in A0.
            c.SP = c.SP - 32u;
            mem.WriteU32((c.SP+16u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((c.SP+24u), c.RA);
            mem.WriteU32((c.SP+20u), c.S1);
            c.V1 = mem.ReadU16((c.S0+44u));
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)(c.V1) < (int)(2u) ? 1u : 0u;
                // V0 becomes 0x3FFFF (262143), the bound for the velocity word at offset 12. The
                // velocity grows only while its old value is at most this bound.
                c.V0 = 0x30000u;
                c.V0 = c.V0 | 0xFFFFu;
                // The 32-bit position at offset 4 is advanced by the old velocity, and both
                // branches store the same sum. Because of this ordering, the acceleration below
                // first affects the next call.
                c.V1 = mem.ReadU32((c.S0+4u));
                c.A0 = mem.ReadU32((c.S0+12u));
                c.A1 = mem.ReadU32((c.S0+12u));
                c.V1 = c.V1 + c.A0;
                c.V0 = (int)(c.V0) < (int)(c.A1) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    mem.WriteU32((c.S0+4u), c.V1);
                }
                else
                {
                    mem.WriteU32((c.S0+4u), c.V1);
                    // Adds 14336 per call starting from -204800, which step 0 wrote. The velocity
                    // turns positive after 15 calls (10240). After 32 calls it is 253952, still
                    // within the bound, so it gets one more addition to 268288 and stays there.
                    c.V0 = c.A1 + 14336u;
                    mem.WriteU32((c.S0+12u), c.V0);
                }
                // CheckHolyWaterCollision is called with A0 and A1 both zero. Its V0 is kept in S1
                // as a set of flag bits.
                c.A0 = 0u;
                c.A1 = 0u;
                c.RA = 0x80125D30u;
                CheckHolyWaterCollision(c,m);
                c.S1 = c.V0;
                c.A1 = 4u;
                // The 32-bit position at offset 0 is advanced by the velocity at offset 8.
                c.V0 = mem.ReadU32((c.S0+0u));
                c.V1 = mem.ReadU32((c.S0+8u));
                c.A0 = mem.ReadU32((c.S0+8u));
                c.V0 = c.V0 + c.V1;
                // A1 is 4 when the velocity at offset 8 is zero or positive and -4 otherwise, so
                // the probe side follows the horizontal direction.
                if ((int)(c.A0) >= 0)
                {
                    mem.WriteU32((c.S0+0u), c.V0);
                }
                else
                {
                    mem.WriteU32((c.S0+0u), c.V0);
                    c.A1 = 0xFFFFFFFCu;
                }
                c.A0 = 0xFFFFFFF9u;
                // The shift pair sign-extends the low 16 bits, which leaves both 4 and -4
                // unchanged.
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 0x80125D64u;
                // func_80125B6C is called with A0 = -7 and the signed side offset. Its V0 is ORed
                // into the collision flags.
                func_80125B6C(c,m);
                c.S1 = c.S1 | c.V0;
                // Bit 1 collapses S1 to 1, so the entity triggers if either bit 0 or bit 1 is set.
                // For example, S1 = 2 triggers, while S1 = 4 does not.
                c.V0 = c.S1 & 2u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 & 1u;
                }
                else
                {
                    c.V0 = c.S1 & 1u;
                    c.S1 = 1u;
                    c.V0 = c.S1 & 1u;
                }
                if (c.V0 != 0u)
                {
                    // On a trigger it plays sound 0x69A and calls the factory with arguments 0x3B
                    // and 0. It then starts the timer at 16, clears the halfword at 84 and moves
                    // to step 2.
                    c.A0 = 0x69Au;
                    c.RA = 0x80125D8Cu;
                    PlaySfx(c,m);
                    c.A0 = c.S0;
                    c.A1 = 0x3Bu;
                    c.A2 = 0u;
                    c.RA = 0x80125D9Cu;
                    CreateEntFactoryFromEntity_dra(c,m);
                    c.V0 = 0x10u;
                    mem.WriteU16((c.S0+124u), (ushort)c.V0);
                    c.V0 = 2u;
                    mem.WriteU16((c.S0+84u), (ushort)0);
                    mem.WriteU16((c.S0+44u), (ushort)c.V0);
                }
            }
            else
            {
                // The step is read as a 16-bit value, so below 2 and not 1 leaves only step 0.
                c.V0 = (int)(c.V1) < (int)(2u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // A0 becomes 0x14000, the argument for SetSpeedX_dra. None of the stores
                        // in between touch A0.
                        c.A0 = 0x10000u;
                        c.A0 = c.A0 | 0x4000u;
                        c.V0 = 0x08000000u;
                        // Writes the flags word at offset 52 and the halfwords at 84 and 86.
                        mem.WriteU32((c.S0+52u), c.V0);
                        c.V0 = 9u;
                        mem.WriteU16((c.S0+84u), (ushort)c.V0);
                        c.V0 = 29u;
                        mem.WriteU16((c.S0+86u), (ushort)c.V0);
                        // Offset 36 gets a global halfword minus 2, and the halfword at offset 6
                        // is raised by 8. The second method reads the same global.
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU16((c.V0+13308u));
                        c.V1 = mem.ReadU16((c.S0+6u));
                        c.V0 = c.V0 - 2u;
                        c.V1 = c.V1 + 8u;
                        mem.WriteU16((c.S0+36u), (ushort)c.V0);
                        mem.WriteU16((c.S0+6u), (ushort)c.V1);
                        c.RA = 0x80125CC0u;
                        SetSpeedX_dra(c,m);
                        // 0xFFFCE000 is -204800, the starting value that step 1 accelerates.
                        c.V0 = 0xFFFC0000u;
                        c.V0 = c.V0 | 0xE000u;
                        c.A0 = c.S0;
                        mem.WriteU32((c.S0+12u), c.V0);
                        c.RA = 0x80125CD4u;
                        // func_8011A290 is called with the entity address.
                        func_8011A290(c,m);
                        c.V0 = 4u;
                        // Writes 4 to both bytes 70 and 71, then 4 to a global halfword.
                        mem.WriteU8((c.S0+71u), (byte)c.V0);
                        mem.WriteU8((c.S0+70u), (byte)c.V0);
                        c.V0 = 4u;
                        c.At = 0x80070000u;
                        mem.WriteU16((c.At+12052u), (ushort)c.V0);
                        // Advancing to step 1 makes this setup run only once.
                        c.V0 = mem.ReadU16((c.S0+44u));
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16((c.S0+44u), (ushort)c.V0);
                    }
                    else
                    {
                        c.A0 = 0x10000u;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        // The test runs before the decrement, so a timer starting at 16 spawns at
                        // 16, 12, 8 and 4. That gives four spawns over 16 calls.
                        c.V0 = mem.ReadU16((c.S0+124u));
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                        }
                        else
                        {
                            // A1 is the global counter shifted into the upper half and ORed with
                            // 0x1C. A2 is the signed halfword at offset 178 times 512. For
                            // example, a counter of 3 gives A1 = 0x3001C.
                            c.A0 = c.S0;
                            c.A1 = 0x80140000u;
                            c.A1 = mem.ReadU32((c.A1-31716u));
                            c.A2 = (uint)(short)(mem.ReadU16((c.S0+178u)));
                            c.A1 = c.A1 << 16;
                            c.A1 = c.A1 | 0x1Cu;
                            c.A2 = c.A2 << 9;
                            c.RA = 0x80125DE4u;
                            CreateEntFactoryFromEntity_dra(c,m);
                            // Incrementing the counter after the call gives each spawn the next
                            // counter value.
                            c.V0 = 0x80140000u;
                            c.V0 = mem.ReadU32((c.V0-31716u));
                            c.V0 = c.V0 + 1u;
                            c.At = 0x80140000u;
                            mem.WriteU32((c.At-31716u), c.V0);
                        }
                        // Only the low 16 bits are tested for zero, via the shift by 16.
                        c.V0 = mem.ReadU16((c.S0+124u));
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16((c.S0+124u), (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u)
                        {
                            c.V1 = 4u;
                        }
                        else
                        {
                            // When the timer reaches zero, it is reloaded with 4 and the step
                            // moves to 3.
                            c.V1 = 4u;
                            c.V0 = mem.ReadU16((c.S0+44u));
                            mem.WriteU16((c.S0+124u), (ushort)c.V1);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16((c.S0+44u), (ushort)c.V0);
                        }
                    }
                    else
                    {
                        // Step 3 counts the reloaded timer down over 4 calls and then destroys the
                        // entity.
                        c.V0 = 3u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = mem.ReadU16((c.S0+124u));
                            c.V0 = c.V0 - 1u;
                            mem.WriteU16((c.S0+124u), (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            if (c.V0 == 0u)
                            {
                                c.A0 = c.S0;
                                c.RA = 0x80125E50u;
                                DestroyEntity_dra(c,m);
                            }
                        }
                    }
                }
            }
            // Restores RA, S1 and S0 and releases the 32-byte frame.
            c.RA = mem.ReadU32((c.SP+24u));
            c.S1 = mem.ReadU32((c.SP+20u));
            c.S0 = mem.ReadU32((c.SP+16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Step 0 sets up the primitive chain, and step 1 animates it until the timer at offset 124
        /// runs out. The primitive index is kept at offset 100 so step 1 can find the chain again.
        /// Steps above 1 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySubwpnHolyWaterBreakGlass(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Opens a 72-byte frame. SP+16 through SP+47 hold eight 4-byte slots, each a halfword
            // x then y. S0 through S4 and RA are saved from offset 48 up.
            c.SP = c.SP - 72u;
            mem.WriteU32((c.SP+64u), c.S4);
            c.S4 = c.A0;
            mem.WriteU32((c.SP+68u), c.RA);
            mem.WriteU32((c.SP+60u), c.S3);
            mem.WriteU32((c.SP+56u), c.S2);
            mem.WriteU32((c.SP+52u), c.S1);
            mem.WriteU32((c.SP+48u), c.S0);
            c.V1 = mem.ReadU16((c.S4+44u));
            if (c.V1 == 0u)
            {
                // Calls AllocPrimitives with arguments 4 and 16. A result of -1 means nothing was
                // allocated.
                c.V0 = 1u;
                c.A0 = 4u;
                c.A1 = 16u;
                c.RA = 0x80125EB4u;
                AllocPrimitives(c,m);
                c.V1 = c.V0;
                c.V0 = 0xFFFFFFFFu;
                // On failure it stores -1 at offset 100 and destroys the entity without advancing
                // the step.
                if (c.V1 == c.V0)
                {
                    mem.WriteU32((c.S4+100u), c.V1);
                    c.A0 = c.S4;
                    c.RA = 0x80126110u;
                    DestroyEntity_dra(c,m);
                }
                else
                {
                    mem.WriteU32((c.S4+100u), c.V1);
                    // Multiplies the index by 52: 3v, then 12v, then 13v, then 52v. The product is
                    // added to a fixed base, so index 5 lands 260 bytes past the base.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S0 = c.V0 + c.V1;
                    // The halfwords at entity offsets 2 and 6 give the starting point for every
                    // record.
                    c.S2 = mem.ReadU16((c.S4+2u));
                    c.S1 = mem.ReadU16((c.S4+6u));
                    if (c.S0 == 0u)
                    {
                        c.S3 = 0u;
                    }
                    else
                    {
                        c.S3 = 0u;
                        // Walks the chain through the word at offset 0 of each record, with S3
                        // counting records. Poll runs each iteration so interrupts are serviced
                        // during the loop.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = (int)(c.S3) < 8 ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                // Slot S3 of the stack array receives the start point.
                                c.V1 = c.S3 << 2;
                                c.V0 = c.SP + 16u;
                                c.V0 = c.V0 + c.V1;
                                // The start point goes into halfwords 8/10 and 18/22. Step 1 reads
                                // 18 and 22 back after adding into the 32-bit words at offsets 16
                                // and 20.
                                mem.WriteU16((c.S0+8u), (ushort)c.S2);
                                mem.WriteU16((c.S0+18u), (ushort)c.S2);
                                mem.WriteU16((c.V0+0u), (ushort)c.S2);
                                mem.WriteU16((c.S0+10u), (ushort)c.S1);
                                mem.WriteU16((c.S0+22u), (ushort)c.S1);
                                mem.WriteU16((c.V0+2u), (ushort)c.S1);
                                c.RA = 0x80125F24u;
                                SoTN_main.rand(c,m);
                                // The horizontal velocity at offset 24 falls in 0x4000..0x7FFF. It
                                // is negated for odd S3, so neighbouring records move in opposite
                                // directions.
                                c.V0 = c.V0 & 0x3FFFu;
                                c.V1 = c.V0 + 0x4000u;
                                c.V0 = c.S3 & 1u;
                                if (c.V0 == 0u)
                                {
                                    mem.WriteU32((c.S0+24u), c.V1);
                                }
                                else
                                {
                                    mem.WriteU32((c.S0+24u), c.V1);
                                    c.V0 = 0u - c.V1;
                                    mem.WriteU32((c.S0+24u), c.V0);
                                }
                                c.RA = 0x80125F48u;
                                SoTN_main.rand(c,m);
                                // Offset 28 gets -(rand*2 + 0x28000). For example, rand 0x100
                                // gives -0x28200.
                                c.V1 = 0x20000u;
                                c.V1 = c.V1 | 0x8000u;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = 0u - c.V0;
                                mem.WriteU32((c.S0+28u), c.V0);
                                // Sets the halfword at 50 to 10 and byte 7 to 1.
                                c.V0 = 0xAu;
                                mem.WriteU16((c.S0+50u), (ushort)c.V0);
                                c.V0 = 1u;
                                mem.WriteU8((c.S0+7u), (byte)c.V0);
                            }
                            else
                            {
                                c.V1 = c.S3 << 2;
                                c.RA = 0x80125F7Cu;
                                SoTN_main.rand(c,m);
                                // Random bytes are written at the same position in four 12-byte
                                // groups (4, 16, 28, 40 and the next two columns). Their ranges
                                // are 0x30..0x3F, 0x80..0xFF and 0x30..0x4F.
                                c.V0 = c.V0 & 0xFu;
                                c.V0 = c.V0 | 0x30u;
                                mem.WriteU8((c.S0+40u), (byte)c.V0);
                                mem.WriteU8((c.S0+28u), (byte)c.V0);
                                mem.WriteU8((c.S0+16u), (byte)c.V0);
                                mem.WriteU8((c.S0+4u), (byte)c.V0);
                                c.RA = 0x80125F98u;
                                SoTN_main.rand(c,m);
                                c.V0 = c.V0 | 0x80u;
                                mem.WriteU8((c.S0+42u), (byte)c.V0);
                                mem.WriteU8((c.S0+30u), (byte)c.V0);
                                mem.WriteU8((c.S0+18u), (byte)c.V0);
                                mem.WriteU8((c.S0+6u), (byte)c.V0);
                                c.RA = 0x80125FB0u;
                                SoTN_main.rand(c,m);
                                c.V0 = c.V0 & 0x1Fu;
                                c.V0 = c.V0 + 0x30u;
                                mem.WriteU8((c.S0+41u), (byte)c.V0);
                                mem.WriteU8((c.S0+29u), (byte)c.V0);
                                mem.WriteU8((c.S0+17u), (byte)c.V0);
                                mem.WriteU8((c.S0+5u), (byte)c.V0);
                                c.RA = 0x80125FCCu;
                                SoTN_main.rand(c,m);
                                // The halfword at 50 becomes 0x37 when the random low bit is set,
                                // otherwise 6.
                                c.V0 = c.V0 & 1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 0x37u;
                                }
                                else
                                {
                                    c.V0 = 0x37u;
                                    c.V0 = 6u;
                                }
                                mem.WriteU16((c.S0+50u), (ushort)c.V0);
                                // Record S3 reads slot S3-8, so record 8 follows record 0 and
                                // record 15 follows record 7.
                                c.V1 = c.S3 - 8u;
                                c.V1 = c.V1 << 2;
                                c.V0 = c.SP + 16u;
                                c.V0 = c.V0 + c.V1;
                                c.S2 = mem.ReadU16((c.V0+0u));
                                c.S1 = mem.ReadU16((c.V0+2u));
                                // The corner set S3&3 is stored in byte 12 for step 1 to reuse.
                                // Each table row is set*12 bytes in and holds six halfword
                                // offsets.
                                c.V0 = c.S3 & 3u;
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = c.V1 << 2;
                                mem.WriteU8((c.S0+12u), (byte)c.V0);
                                c.At = 0x800B0000u;
                                c.At = c.At + c.V1;
                                // The six offsets are added to the partner point to form vertices
                                // at 8/10, 20/22 and 32/34, with the last also copied to 44/46.
                                // For example, S3 = 10 uses set 2, at row offset 24.
                                c.V0 = mem.ReadU16((c.At+1624u));
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16((c.S0+8u), (ushort)c.V0);
                                c.At = 0x800B0000u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16((c.At+1626u));
                                c.V0 = c.S1 + c.V0;
                                mem.WriteU16((c.S0+10u), (ushort)c.V0);
                                c.At = 0x800B0000u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16((c.At+1628u));
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16((c.S0+20u), (ushort)c.V0);
                                c.At = 0x800B0000u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16((c.At+1630u));
                                c.V0 = c.S1 + c.V0;
                                mem.WriteU16((c.S0+22u), (ushort)c.V0);
                                c.At = 0x800B0000u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16((c.At+1632u));
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16((c.S0+32u), (ushort)c.V0);
                                mem.WriteU16((c.S0+44u), (ushort)c.V0);
                                c.At = 0x800B0000u;
                                c.At = c.At + c.V1;
                                c.V1 = mem.ReadU16((c.At+1634u));
                                c.V0 = 3u;
                                // Sets byte 7 to 3 and writes the shared global halfword plus 2 to
                                // offset 38.
                                mem.WriteU8((c.S0+7u), (byte)c.V0);
                                c.V1 = c.S1 + c.V1;
                                mem.WriteU16((c.S0+34u), (ushort)c.V1);
                                mem.WriteU16((c.S0+46u), (ushort)c.V1);
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU16((c.V0+13308u));
                                c.V0 = c.V0 + 2u;
                                mem.WriteU16((c.S0+38u), (ushort)c.V0);
                            }
                            // A zero next pointer ends the walk.
                            c.S0 = mem.ReadU32((c.S0+0u));
                            if (c.S0 == 0u)
                            {
                                break;
                            }
                            c.S3 = c.S3 + 1u;
                        }
                        c.S3 = c.S3 + 1u;
                    }
                    // Writes the flags word at 52, starts the timer at 20 and moves to step 1.
                    c.V0 = 0x08800000u;
                    mem.WriteU32((c.S4+52u), c.V0);
                    c.V0 = mem.ReadU16((c.S4+44u));
                    c.V1 = 20u;
                    mem.WriteU16((c.S4+124u), (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16((c.S4+44u), (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // The timer counts down once per call, and the entity is destroyed when it
                    // reaches zero, so step 1 lasts 20 calls.
                    c.V0 = mem.ReadU16((c.S4+124u));
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16((c.S4+124u), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S4;
                        c.RA = 0x80126110u;
                        DestroyEntity_dra(c,m);
                    }
                    else
                    {
                        // Rebuilds the first record's address from the index saved at offset 100,
                        // using the same times-52 formula.
                        c.V0 = mem.ReadU32((c.S4+100u));
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 0x80080000u;
                        c.V0 = c.V0 + 0x6FECu;
                        c.S0 = c.V1 + c.V0;
                        if (c.S0 == 0u)
                        {
                            c.S3 = 0u;
                        }
                        else
                        {
                            c.S3 = 0u;
                            // A3 starts at -32 and T0 is the slot base, so T0 + A3 reaches slot
                            // S3-8 once S3 is 8 or more. At S3 = 8, A3 is 0, which is slot 0. A2
                            // walks slot S3.
                            c.A3 = 0xFFFFFFE0u;
                            c.T0 = c.SP + 16u;
                            c.A2 = c.T0;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = (int)(c.S3) < 8 ? 1u : 0u;
                                if (c.V0 != 0u)
                                {
                                    c.A0 = c.T0 + c.A3;
                                    // Copies halfwords 8/10 into 18/22 before integrating, so the
                                    // position resumes from the coordinates written last call.
                                    c.V0 = mem.ReadU16((c.S0+8u));
                                    c.V1 = mem.ReadU16((c.S0+10u));
                                    c.A0 = mem.ReadU32((c.S0+24u));
                                    c.A1 = mem.ReadU32((c.S0+28u));
                                    mem.WriteU16((c.S0+18u), (ushort)c.V0);
                                    // The velocity at offset 28 grows by 18432 each call. The
                                    // 32-bit word at offset 20 is advanced by the value read into
                                    // A1 before that addition.
                                    c.V0 = mem.ReadU32((c.S0+28u));
                                    mem.WriteU16((c.S0+22u), (ushort)c.V1);
                                    c.V1 = mem.ReadU32((c.S0+16u));
                                    c.V0 = c.V0 + 18432u;
                                    mem.WriteU32((c.S0+28u), c.V0);
                                    c.V0 = mem.ReadU32((c.S0+20u));
                                    // The 32-bit word at offset 16 is advanced by the horizontal
                                    // velocity at offset 24.
                                    c.V1 = c.V1 + c.A0;
                                    mem.WriteU32((c.S0+16u), c.V1);
                                    c.V1 = mem.ReadU16((c.S0+18u));
                                    c.V0 = c.V0 + c.A1;
                                    mem.WriteU32((c.S0+20u), c.V0);
                                    // The new whole coordinates go to slot S3 and to 8/10. Records
                                    // 0 to 7 come first in the walk, so later records in the same
                                    // pass see the moved points.
                                    mem.WriteU16((c.A2+0u), (ushort)c.V1);
                                    c.V0 = mem.ReadU16((c.S0+22u));
                                    mem.WriteU16((c.A2+2u), (ushort)c.V0);
                                    c.V0 = mem.ReadU16((c.S0+18u));
                                    c.V1 = mem.ReadU16((c.S0+22u));
                                    mem.WriteU16((c.S0+8u), (ushort)c.V0);
                                    mem.WriteU16((c.S0+10u), (ushort)c.V1);
                                }
                                else
                                {
                                    // Later records rebuild their vertices from the partner slot
                                    // and the stored corner set, using the same table as setup.
                                    c.A0 = c.T0 + c.A3;
                                    c.V0 = mem.ReadU8((c.S0+12u));
                                    c.S2 = mem.ReadU16((c.A0+0u));
                                    c.V1 = c.V0 << 1;
                                    c.V1 = c.V1 + c.V0;
                                    c.V1 = c.V1 << 2;
                                    c.At = 0x800B0000u;
                                    c.At = c.At + c.V1;
                                    c.V0 = mem.ReadU16((c.At+1624u));
                                    c.S1 = mem.ReadU16((c.A0+2u));
                                    c.V0 = c.S2 + c.V0;
                                    mem.WriteU16((c.S0+8u), (ushort)c.V0);
                                    c.At = 0x800B0000u;
                                    c.At = c.At + c.V1;
                                    c.V0 = mem.ReadU16((c.At+1626u));
                                    c.V0 = c.S1 + c.V0;
                                    mem.WriteU16((c.S0+10u), (ushort)c.V0);
                                    c.At = 0x800B0000u;
                                    c.At = c.At + c.V1;
                                    c.V0 = mem.ReadU16((c.At+1628u));
                                    c.V0 = c.S2 + c.V0;
                                    mem.WriteU16((c.S0+20u), (ushort)c.V0);
                                    c.At = 0x800B0000u;
                                    c.At = c.At + c.V1;
                                    c.V0 = mem.ReadU16((c.At+1630u));
                                    c.V0 = c.S1 + c.V0;
                                    mem.WriteU16((c.S0+22u), (ushort)c.V0);
                                    c.At = 0x800B0000u;
                                    c.At = c.At + c.V1;
                                    c.V0 = mem.ReadU16((c.At+1632u));
                                    c.V0 = c.S2 + c.V0;
                                    mem.WriteU16((c.S0+32u), (ushort)c.V0);
                                    mem.WriteU16((c.S0+44u), (ushort)c.V0);
                                    c.At = 0x800B0000u;
                                    c.At = c.At + c.V1;
                                    c.V0 = mem.ReadU16((c.At+1634u));
                                    c.V0 = c.S1 + c.V0;
                                    mem.WriteU16((c.S0+34u), (ushort)c.V0);
                                    mem.WriteU16((c.S0+46u), (ushort)c.V0);
                                }
                                // Both slot pointers advance by one 4-byte slot per record.
                                c.A3 = c.A3 + 4u;
                                c.A2 = c.A2 + 4u;
                                c.S0 = mem.ReadU32((c.S0+0u));
                                if (c.S0 == 0u)
                                {
                                    break;
                                }
                                c.S3 = c.S3 + 1u;
                            }
                            c.S3 = c.S3 + 1u;
                        }
                    }
                }
            }
            // Restores RA and S4 through S0 and releases the 72-byte frame.
            c.RA = mem.ReadU32((c.SP+68u));
            c.S4 = mem.ReadU32((c.SP+64u));
            c.S3 = mem.ReadU32((c.SP+60u));
            c.S2 = mem.ReadU32((c.SP+56u));
            c.S1 = mem.ReadU32((c.SP+52u));
            c.S0 = mem.ReadU32((c.SP+48u));
            c.SP = c.SP + 72u;
        }
    }
}
