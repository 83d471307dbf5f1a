/*
 * Runs one frame of a blood-splash effect for the entity passed in A0, whose 16-bit state at +44
 * decides the phase. State 0 asks a function pointer from a fixed table for a block of 12
 * particles, 52 bytes each. If it gets one, it seeds each particle's position, velocity,
 * acceleration and shrink timers, and gives the entity a velocity and an opposing acceleration.
 * State 1 counts the entity's lifetime down, then moves and fades each particle. The other
 * routines tear entities down (DestroyEntity_te5 releases the particle block when bit 23 of +52 is
 * set), set a respawn-block bit, and step a duration/frame list; func_801C1320 and
 * func_801C1408_te5 re-enter the middle of the spawn loop and rely on the registers and 40-byte
 * stack frame it set up.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Per-frame update for one blood entity; A0 is the entity pointer and is kept in S1
        /// throughout. S0 to S4 and RA are callee-saved here, so the spawn loop can keep its
        /// particle pointer, counter, angle and facing in them across the Random_te5 and
        /// TE5_UnkEntityFunc0 calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityEnemyBlood(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory __psmem = (PSMemory)m;
            // The 40-byte frame holds S0 at +16, S1 at +20, S2 at +24, S3 at +28, S4 at +32 and RA
            // at +36; func_801C1408_te5 restores from the same layout.
            c.SP = (uint)(c.SP - 40);
            __psmem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            __psmem.WriteU32(c.SP + 36, c.RA);
            __psmem.WriteU32(c.SP + 32, c.S4);
            __psmem.WriteU32(c.SP + 28, c.S3);
            __psmem.WriteU32(c.SP + 24, c.S2);
            __psmem.WriteU32(c.SP + 16, c.S0);
            // State at +44: 0 runs the spawn branch, 1 runs the update branch, and any other value
            // falls straight through to the epilogue.
            c.V1 = __psmem.ReadU16(c.S1 + 44);
            c.V0 = 1u;
            if (c.V1 == 0u)
            {
                // not initialized: spawn blood particles
                c.A0 = 17u;
                // Calls the function pointer stored in a fixed table slot with A0 = 17 and A1 =
                // 12, which requests the 12 particles the loop below fills.
                c.V0 = 2147745792u;
                c.V0 = __psmem.ReadU32(c.V0 - 14628);
                c.A1 = 12u;
                c.RA = 2149323416u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits, so a returned 0xFFFF compares equal to
                // -1 and takes the failure path.
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S2 == c.V0)
                {
                    // No block was available: the entity is handed to the fixed-address routine
                    // that TE5_DestroyEntitiesFromIndex also calls per entity, and nothing is
                    // spawned.
                    c.A0 = c.S1;
                    c.RA = 2149323932u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                }
                else
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1904;
                    // S3 is the base angle for the first particle; it drops by 64 per particle, so
                    // the 12 particles use 768, 704, ... down to 64.
                    c.S3 = 768u;
                    c.RA = 2149323452u;
                    TE5_InitializeEntity(c, m);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 + 27342;
                    // Shifts and adds form index × 52, the particle stride, e.g. index 3 gives 156
                    // bytes past the base; S0 then points 42 bytes past a particle's first field
                    // used here.
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    // The block index is saved at +100; the update branch recomputes the same
                    // particle address from it, and DestroyEntity_te5 passes it back when
                    // releasing.
                    __psmem.WriteU32(c.S1 + 100, c.S2);
                    c.S2 = 12u;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.V0 + c.A0;
                    // The halfword at +48 picks one of two mirrored angle ranges and velocity
                    // signs, and stays in S4 for the whole spawn.
                    c.S4 = __psmem.ReadU16(c.S1 + 48);
                    c.V0 = 1u;
                    __psmem.WriteU16(c.S1 + 60, (ushort)c.V0);
                    c.V0 = 48u;
                    // Lifetime counter: 48 here, decremented once per update; the update that
                    // brings it to 0 destroys the entity.
                    __psmem.WriteU16(c.S1 + 124, (ushort)c.V0);
                    c.V0 = 8u;
                    __psmem.WriteU8(c.S1 + 71, (byte)c.V0);
                    c.V0 = 192u;
                    __psmem.WriteU16(c.S1 + 36, (ushort)c.V0);
                    c.V0 = __psmem.ReadU32(c.S1 + 52);
                    c.V1 = 8388608u;
                    __psmem.WriteU16(c.S1 + 84, (ushort)0);
                    __psmem.WriteU8(c.S1 + 70, (byte)0);
                    // Bit 23 of +52 tells DestroyEntity_te5 that +100 holds a block index which
                    // must be released.
                    c.V0 = c.V0 | c.V1;
                    __psmem.WriteU32(c.S1 + 52, c.V0);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.RA = 2149323560u;
                        Random_te5(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V1 = __psmem.ReadU16(c.S1 + 2);
                        // Random value masked to 0..7 minus 5 gives an offset of -5..+2 from the
                        // entity's x at +2.
                        c.V0 = c.V0 - 5u;
                        c.V1 = c.V1 + c.V0;
                        __psmem.WriteU16(c.S0 - 42, (ushort)c.V1);
                        c.RA = 2149323584u;
                        Random_te5(c, m);
                        c.V1 = 4u;
                        c.V0 = c.V0 & 7u;
                        c.A0 = __psmem.ReadU16(c.S1 + 6);
                        c.V0 = c.V0 - 5u;
                        // Both 32-bit position accumulators start at zero; the update loop writes
                        // the integer position into them before adding velocity.
                        __psmem.WriteU32(c.S0 - 34, 0);
                        __psmem.WriteU32(c.S0 - 30, 0);
                        // Both shrink counters start at 4; the update loop decrements them each
                        // time the particle's timer expires.
                        __psmem.WriteU8(c.S0 - 38, (byte)c.V1);
                        __psmem.WriteU8(c.S0 - 37, (byte)c.V1);
                        c.A0 = c.A0 + c.V0;
                        __psmem.WriteU16(c.S0 - 40, (ushort)c.A0);
                        // With S4 = 0 the angle is 2880 - S3 (2112 to 2816); otherwise it is S3 +
                        // 3264 (4032 down to 3328). Random_te5 runs first in both branches because
                        // its result feeds A1 below.
                        if (c.S4 == 0u)
                        {
                            c.RA = 2149323652u;
                            Random_te5(c, m);
                            c.A0 = 2880u;
                            c.A0 = c.A0 - c.S3;
                        }
                        else
                        {
                            c.RA = 2149323636u;
                            Random_te5(c, m);
                            c.A0 = c.S3 + 3264u;
                        }
                        c.V0 = c.V0 & 15u;
                        c.V0 = c.V0 << 4;
                        // Speed argument: (random & 15) × 16 + 384, so 384 to 624 in steps of 16.
                        c.A1 = c.V0 + 384u;
                        c.RA = 2149323676u;
                        TE5_UnkEntityFunc0(c, m);
                        // The entity's +8 and +12 words, as they stand after TE5_UnkEntityFunc0,
                        // become this particle's x and y velocity.
                        c.V0 = __psmem.ReadU32(c.S1 + 8);
                        __psmem.WriteU32(c.S0 - 26, c.V0);
                        c.V0 = __psmem.ReadU32(c.S1 + 12);
                        c.A0 = __psmem.ReadU32(c.S0 - 26);
                        __psmem.WriteU32(c.S0 - 22, c.V0);
                        // Adding 63 before the arithmetic shift by 6 makes this a signed divide by
                        // 64 rounding toward zero, e.g. -128 becomes -65 then -2.
                        if ((int)c.A0 < 0)
                            c.A0 = c.A0 + 63u;
                        c.V0 = 715784192u;
                        c.V1 = __psmem.ReadU32(c.S0 - 22);
                        c.V0 = c.V0 | 43691u;
                        // The high word of this multiply, shifted right by 3 and corrected by the
                        // sign bit, is a signed divide by 48 rounding toward zero. For y velocity
                        // 196608 the high word is 32768, giving 4096, so the stored acceleration
                        // is 3072 - 4096 = -1024.
                        long product = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.S3 = c.S3 - 64u;
                        c.S2 = c.S2 - 1u;
                        c.V0 = (uint)((int)c.A0 >> 6);
                        c.V0 = 0u - c.V0;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        // x acceleration is the negated x velocity / 64, so horizontal speed
                        // decays toward zero.
                        __psmem.WriteU32(c.S0 - 10, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0u - c.V0;
                        c.V0 = c.V0 + 3072u;
                        __psmem.WriteU32(c.S0 - 6, c.V0);
                        c.RA = 2149323780u;
                        Random_te5(c, m);
                        c.V0 = c.V0 & 7u;
                        // Timer reload value 7 to 14 frames, stored both as the running timer and
                        // as the value it reloads from.
                        c.V0 = c.V0 + 7u;
                        __psmem.WriteU16(c.S0 - 16, (ushort)c.V0);
                        __psmem.WriteU16(c.S0 - 18, (ushort)c.V0);
                        c.V0 = 128u;
                        __psmem.WriteU8(c.S0 - 46, (byte)c.V0);
                        c.V0 = 16u;
                        __psmem.WriteU8(c.S0 - 44, (byte)c.V0);
                        __psmem.WriteU8(c.S0 - 45, (byte)0);
                        c.V1 = __psmem.ReadU16(c.S1 + 36);
                        c.V0 = 2u;
                        __psmem.WriteU16(c.S0, (ushort)c.V0);
                        __psmem.WriteU16(c.S0 - 12, (ushort)c.V1);
                        // S2 counts down from 12, so the loop body runs exactly 12 times; S0 only
                        // advances when another particle remains.
                        if (c.S2 == 0u)
                            break;
                        c.S0 = c.S0 + 52;  // next particle
                    }
                    if (c.S4 == 0u)
                    {
                        // Entity velocity is set after the loop so the particles copied the values
                        // TE5_UnkEntityFunc0 left. With S4 = 0, +8 gets -81920 and +128 gets +512;
                        // otherwise +81920 and -512, so the per-update addition of +128 slows the
                        // entity.
                        c.V0 = 4294836224u;
                        c.V0 = c.V0 | 49152u;
                        __psmem.WriteU32(c.S1 + 8, c.V0);
                        c.V0 = 512u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V0 = c.V0 | 16384u;
                        __psmem.WriteU32(c.S1 + 8, c.V0);
                        c.V0 = 4294966784u;
                    }
                    __psmem.WriteU32(c.S1 + 128, c.V0);
                    __psmem.WriteU32(c.S1 + 12, 0);
                }
            }
            else if (c.V1 == c.V0)
            {
                // The decrement is masked to 16 bits before the zero test, so a stored 48 reaches
                // zero on the 48th update.
                c.V0 = __psmem.ReadU16(c.S1 + 124);
                c.V0 = c.V0 - 1u;
                __psmem.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = c.V0 & 65535u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S1;
                    c.RA = 2149323932u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                }
                else
                {
                    c.V0 = __psmem.ReadU16(c.S1 + 60);
                    c.V1 = 33554432u;
                    // +60, set to 1 at spawn, gates the growth and side effects below; once
                    // cleared it stays cleared for the rest of this code.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2147942400u;
                        c.V0 = __psmem.ReadU32(c.V0 + 10720);
                        // When bit 25 of this global word is clear, the flag at +60 is dropped and
                        // the entity stops moving and growing.
                        c.V0 = c.V0 & c.V1;
                        c.A0 = c.S1;
                        if (c.V0 == 0u)
                        {
                            __psmem.WriteU16(c.S1 + 60, (ushort)0);
                        }
                        else
                        {
                            c.V0 = __psmem.ReadU32(c.S1 + 8);
                            c.V1 = __psmem.ReadU32(c.S1 + 128);
                            c.S0 = __psmem.ReadU16(c.S1 + 2);
                            // +128 is added to the x velocity before func_801C1AA4 runs; the x at
                            // +2 is sampled before and after to measure the move.
                            c.V0 = c.V0 + c.V1;
                            __psmem.WriteU32(c.S1 + 8, c.V0);
                            c.RA = 2149324004u;
                            func_801C1AA4(c, m);
                            c.V0 = __psmem.ReadU16(c.S1 + 2);
                            c.V1 = c.S0 - c.V0;
                            c.V0 = c.V1 << 16;
                            c.S0 = c.V1;
                            // The distance is made positive by testing bit 15 of the 16-bit
                            // difference, e.g. old x 100, new x 94 gives 6.
                            if ((int)c.V0 < 0)
                                c.S0 = 0u - c.V1;
                            c.V0 = __psmem.ReadU16(c.S1 + 124);
                            // Growth runs while the remaining lifetime is 17 or more; since the
                            // first update leaves 47, that covers 31 updates before +60 is
                            // cleared.
                            c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = __psmem.ReadU16(c.S1 + 126);
                                c.V0 = c.S0 + c.V0;
                                // +126 accumulates distance travelled; +70 becomes half of it and
                                // +71 a quarter plus 8, e.g. 40 gives 20 and 18.
                                __psmem.WriteU16(c.S1 + 126, (ushort)c.V0);
                                c.V0 = __psmem.ReadU16(c.S1 + 126);
                                c.V1 = __psmem.ReadU16(c.S1 + 126);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 >> 2;
                                c.V1 = c.V1 + 8u;
                                __psmem.WriteU8(c.S1 + 70, (byte)c.V0);
                                __psmem.WriteU8(c.S1 + 71, (byte)c.V1);
                            }
                            else
                            {
                                __psmem.WriteU16(c.S1 + 60, (ushort)0);
                            }
                            c.V0 = __psmem.ReadU8(c.S1 + 72);
                            // Nonzero byte +72 triggers a one-shot effect; the global halfword
                            // checked next lets only the first such entity make the table call.
                            if (c.V0 != 0u)
                            {
                                c.V1 = 2147942400u;
                                c.V1 = c.V1 + 10794u;
                                c.V0 = __psmem.ReadU16(c.V1);
                                c.A0 = 60u;
                                if (c.V0 == 0u)
                                {
                                    // Sets the global flag to 1 and a second global halfword to 8,
                                    // then calls a function pointer from a fixed table slot with
                                    // A0 = 60, A1 = 4.
                                    c.V0 = 1u;
                                    __psmem.WriteU16(c.V1, (ushort)c.V0);
                                    c.V1 = 2147745792u;
                                    c.V1 = __psmem.ReadU32(c.V1 - 14496);
                                    c.V0 = 8u;
                                    c.At = 2147942400u;
                                    __psmem.WriteU16(c.At + 10796, (ushort)c.V0);
                                    c.A1 = 4u;
                                    c.RA = 2149324180u;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                                    if (c.V0 != 0u)
                                    {
                                        // A nonzero result doubles the second halfword, e.g. 8
                                        // becomes 16.
                                        c.V0 = 2147942400u;
                                        c.V0 = __psmem.ReadU16(c.V0 + 10796);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2147942400u;
                                        __psmem.WriteU16(c.At + 10796, (ushort)c.V0);
                                    }
                                }
                                c.V1 = 2147942400u;
                                c.V1 = c.V1 + 10724u;
                                c.V0 = __psmem.ReadU32(c.V1);
                                // A global 32-bit counter is bumped each time this path runs, and
                                // +60 is cleared so it runs at most once per entity.
                                c.V0 = c.V0 + 1u;
                                __psmem.WriteU32(c.V1, c.V0);
                                __psmem.WriteU16(c.S1 + 60, (ushort)0);
                            }
                        }
                    }

                    // per-particle move and fade
                    c.A0 = 2148007936u;
                    // This base is 18 bytes lower than the spawn loop's, so A2 = spawn S0 - 18 for
                    // the same block index; A2 is the particle's timer field.
                    c.A0 = c.A0 + 27324u;
                    c.V1 = __psmem.ReadU32(c.S1 + 100);
                    c.S2 = 12u;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.A2 = c.V0 + c.A0;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = __psmem.ReadU16(c.A2 - 24);
                        c.V1 = __psmem.ReadU16(c.A2 - 22);
                        c.A0 = __psmem.ReadU32(c.A2 + 8);
                        c.A1 = __psmem.ReadU32(c.A2 + 12);
                        // The integer x and y are written into halfwords that lie inside the
                        // 32-bit accumulators at A2-16 and A2-12, so a +1 shift applied below
                        // survives into the next frame.
                        __psmem.WriteU16(c.A2 - 14, (ushort)c.V0);
                        c.V0 = __psmem.ReadU32(c.A2 - 8);
                        __psmem.WriteU16(c.A2 - 10, (ushort)c.V1);
                        c.V1 = __psmem.ReadU32(c.A2 - 4);
                        c.V0 = c.V0 + c.A0;
                        // Velocity gets acceleration added first, then the accumulator gets the
                        // new velocity added, and the overlapping halfwords are read back as the
                        // new x and y.
                        __psmem.WriteU32(c.A2 - 8, c.V0);
                        c.V0 = __psmem.ReadU32(c.A2 - 16);
                        c.A0 = __psmem.ReadU32(c.A2 - 8);
                        c.V1 = c.V1 + c.A1;
                        __psmem.WriteU32(c.A2 - 4, c.V1);
                        c.V1 = __psmem.ReadU32(c.A2 - 12);
                        c.A1 = __psmem.ReadU32(c.A2 - 4);
                        c.V0 = c.V0 + c.A0;
                        __psmem.WriteU32(c.A2 - 16, c.V0);
                        c.A0 = __psmem.ReadU16(c.A2 - 14);
                        c.V0 = __psmem.ReadU16(c.A2);
                        c.V1 = c.V1 + c.A1;
                        __psmem.WriteU32(c.A2 - 12, c.V1);
                        c.V1 = __psmem.ReadU16(c.A2 - 10);
                        c.V0 = c.V0 - 1u;
                        __psmem.WriteU16(c.A2, (ushort)c.V0);
                        // Only the low 16 bits of the decremented timer are tested, so a timer of
                        // 0 wraps to 65535 instead of firing again immediately.
                        c.V0 = c.V0 << 16;
                        __psmem.WriteU16(c.A2 - 24, (ushort)c.A0);
                        __psmem.WriteU16(c.A2 - 22, (ushort)c.V1);
                        if (c.V0 == 0u)
                        {
                            c.V0 = __psmem.ReadU8(c.A2 - 20);
                            // Once the counter at A2-20 has reached 0, further expiries change
                            // nothing.
                            if (c.V0 != 0u)
                            {
                                c.V0 = __psmem.ReadU8(c.A2 - 19);
                                c.V1 = __psmem.ReadU8(c.A2 - 20);
                                c.V0 = c.V0 - 1u;
                                // Adding 255 as a byte decrements the counter. When the new count
                                // is even the particle moves one pixel in x and y: from 4 the
                                // moves happen at 2 and 0.
                                c.V1 = c.V1 + 255u;
                                __psmem.WriteU8(c.A2 - 20, (byte)c.V1);
                                c.V1 = c.V1 & 1u;
                                __psmem.WriteU8(c.A2 - 19, (byte)c.V0);
                                if (c.V1 == 0u)
                                {
                                    c.V0 = __psmem.ReadU16(c.A2 - 24);
                                    c.V1 = __psmem.ReadU16(c.A2 - 22);
                                    c.V0 = c.V0 + 1u;
                                    c.V1 = c.V1 + 1u;
                                    __psmem.WriteU16(c.A2 - 24, (ushort)c.V0);
                                    __psmem.WriteU16(c.A2 - 22, (ushort)c.V1);
                                }
                                // The timer restarts from the saved reload value at A2+2, so
                                // shrink steps are 7 to 14 frames apart.
                                c.V0 = __psmem.ReadU16(c.A2 + 2);
                                __psmem.WriteU16(c.A2, (ushort)c.V0);
                            }
                        }
                        c.S2 = c.S2 - 1u;
                        if (c.S2 == 0u)
                            break;
                        c.A2 = c.A2 + 52;
                    }
                    c.A2 = c.A2 + 52;
                }
            }

            // Epilogue mirrors the prologue's frame layout.
            c.RA = __psmem.ReadU32(c.SP + 36);
            c.S4 = __psmem.ReadU32(c.SP + 32);
            c.S3 = __psmem.ReadU32(c.SP + 28);
            c.S2 = __psmem.ReadU32(c.SP + 24);
            c.S1 = __psmem.ReadU32(c.SP + 20);
            c.S0 = __psmem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 40);
        }

        /// <summary>
        /// Repeats the first half of one spawn-loop pass (position jitter, counters, angle,
        /// velocity and acceleration) using S0, S1, S3, S4 and the stack frame as
        /// TE5_EntityEnemyBlood sets them up. It also decrements S2 and lowers S3, then dispatches
        /// to a fixed address with the timer's random value still in V0, masked to 0..7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1320(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory __psmem = (PSMemory)m;
            c.RA = 2149323560u;
            Random_te5(c, m);
            c.V0 = c.V0 & 7u;
            c.V1 = __psmem.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 5u;
            c.V1 = c.V1 + c.V0;
            __psmem.WriteU16(c.S0 - 42, (ushort)c.V1);
            c.RA = 2149323584u;
            Random_te5(c, m);
            c.V1 = 4u;
            c.V0 = c.V0 & 7u;
            c.A0 = __psmem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 - 5u;
            __psmem.WriteU32(c.S0 - 34, 0);
            __psmem.WriteU32(c.S0 - 30, 0);
            __psmem.WriteU8(c.S0 - 38, (byte)c.V1);
            __psmem.WriteU8(c.S0 - 37, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            __psmem.WriteU16(c.S0 - 40, (ushort)c.A0);
            if (c.S4 == 0u)
            {
                c.RA = 2149323652u;
                Random_te5(c, m);
                c.A0 = 2880u;
                c.A0 = c.A0 - c.S3;
            }
            else
            {
                c.RA = 2149323636u;
                Random_te5(c, m);
                c.A0 = c.S3 + 3264u;
            }
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384;
            c.RA = 2149323676u;
            TE5_UnkEntityFunc0(c, m);
            c.V0 = __psmem.ReadU32(c.S1 + 8);
            __psmem.WriteU32(c.S0 - 26, c.V0);
            c.V0 = __psmem.ReadU32(c.S1 + 12);
            c.A0 = __psmem.ReadU32(c.S0 - 26);
            __psmem.WriteU32(c.S0 - 22, c.V0);
            if ((int)c.A0 < 0)
                c.A0 = c.A0 + 63u;
            c.V0 = 715784192u;
            c.V1 = __psmem.ReadU32(c.S0 - 22);
            c.V0 = c.V0 | 43691u;
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.S3 -= 64;
            c.S2 -= 1;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            __psmem.WriteU32(c.S0 - 10, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 3072u;
            __psmem.WriteU32(c.S0 - 6, c.V0);
            c.RA = 2149323780u;
            Random_te5(c, m);
            c.V0 = (uint)(c.V0 & 7);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149323784u);
        }

        /// <summary>
        /// Finishes one spawn-loop pass: expects V0 in 0..7 and makes it the 7 to 14 timer, then
        /// fills the fixed particle fields. If S2 is nonzero it advances S0 by 52 and dispatches to
        /// a fixed address to do the next particle. Otherwise it sets the entity's velocity and
        /// acceleration as the spawn branch does, and unwinds the 40-byte frame that
        /// TE5_EntityEnemyBlood's prologue built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_te5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory __psmem = (PSMemory)m;
            // V0 is taken as already masked to 0..7 by the caller, giving a timer of 7 to 14.
            c.V0 = (uint)(c.V0 + 7);
            __psmem.WriteU16(c.S0 - 16, (ushort)c.V0);
            __psmem.WriteU16(c.S0 - 18, (ushort)c.V0);
            c.V0 = (128);
            __psmem.WriteU8(c.S0 - 46, (byte)c.V0);
            c.V0 = (16);
            __psmem.WriteU8(c.S0 - 44, (byte)c.V0);
            __psmem.WriteU8(c.S0 - 45, (byte)(0));
            c.V1 = (uint)(__psmem.ReadU16(c.S1 + 36));
            c.V0 = (2);
            __psmem.WriteU16(c.S0, (ushort)c.V0);
            __psmem.WriteU16(c.S0 - 12, (ushort)c.V1);
            if (c.S2 != 0)
            {
                c.S0 = (uint)(c.S0 + 52);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149323552u);
                return;
            }
            if (c.S4 == 0)
            {
                c.V0 = (4294836224);
                c.V0 = (uint)(c.V0 | 49152);
                __psmem.WriteU32(c.S1 + 8, (uint)c.V0);
                c.V0 = (512);
            }
            else
            {
                c.V0 = (65536);
                c.V0 = (uint)(c.V0 | 16384);
                __psmem.WriteU32(c.S1 + 8, (uint)c.V0);
                c.V0 = (4294966784);
            }
            __psmem.WriteU32(c.S1 + 128, (uint)c.V0);
            __psmem.WriteU32(c.S1 + 12, (0));
            // Restores S0 to S4 and RA from the frame built by TE5_EntityEnemyBlood and pops its
            // 40 bytes, so that frame must still be live.
            c.RA = (uint)__psmem.ReadU32(c.SP + 36);
            c.S4 = (uint)__psmem.ReadU32(c.SP + 32);
            c.S3 = (uint)__psmem.ReadU32(c.SP + 28);
            c.S2 = (uint)__psmem.ReadU32(c.SP + 24);
            c.S1 = (uint)__psmem.ReadU32(c.SP + 20);
            c.S0 = (uint)__psmem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 40);
        }

        /// <summary>
        /// Clears an entity whose pointer is in A0. If bit 23 of +52 is set, it first passes the
        /// index stored at +100 to a function pointer from a fixed table slot, releasing the
        /// particle block the blood effect recorded there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_te5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory __psmem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            __psmem.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = (uint)(c.A0);
            __psmem.WriteU32(c.SP + 20, (uint)c.RA);
            c.V0 = (uint)__psmem.ReadU32(c.S0 + 52);
            c.V1 = (8388608);
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0)
            {
                c.V0 = (2147745792);
                c.V0 = (uint)__psmem.ReadU32(c.V0 - 14672);
                c.A0 = (uint)__psmem.ReadU32(c.S0 + 100);
                c.RA = 2149324584;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = (uint)c.S0;
            // The loop writes a zero, then counts V1 from 1 upward and stops when V1 reaches 47,
            // so exactly 47 words (188 bytes) are zeroed, the stride TE5_DestroyEntitiesFromIndex
            // uses.
            c.A1 = (47);
            c.V1 = (0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                __psmem.WriteU32(c.A0, (0));
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)(((int)c.V1 < (int)c.A1)?1:0);
                if (c.V0 == 0)
                    break;
                c.A0 = (uint)(c.A0 + 4);
            }
            c.A0 = (uint)(c.A0 + 4);
            c.RA = (uint)__psmem.ReadU32(c.SP + 20);
            c.S0 = (uint)__psmem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Destroys every entity slot from a 16-bit index to a fixed end address, calling a
        /// fixed-address routine with each slot pointer in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_DestroyEntitiesFromIndex(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory __psmem = (PSMemory)m;
            c.SP = (uint)(c.SP - 32);
            // Sign-extends the index, then ((i × 3) << 4 - i) << 2 gives i × 188, e.g. index 2
            // starts 376 bytes past the array base.
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)(((int)c.A0 >> 16));
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 4);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = (2147942400);
            c.V1 = (uint)(c.V1 + 11912);
            __psmem.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V1 = (2148007936);
            c.V1 = (uint)(c.V1 - 5684);
            // An unsigned comparison is made before the first call, so a start at or past the end
            // address destroys nothing.
            c.V0 = (uint)((c.S0 < c.V1)?1:0);
            __psmem.WriteU32(c.SP + 24, (uint)c.RA);
            __psmem.WriteU32(c.SP + 20, (uint)c.S1);
            if (c.V0 != 0)
            {
                c.S1 = (uint)(c.V1);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = (uint)c.S0;
                    c.RA = 2149324720;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528);
                    c.S0 = (uint)(c.S0 + 188);
                    c.V0 = (uint)((c.S0 < c.S1)?1:0);
                } while (c.V0 != 0);
            }
            c.RA = (uint)__psmem.ReadU32(c.SP + 24);
            c.S1 = (uint)__psmem.ReadU32(c.SP + 20);
            c.S0 = (uint)__psmem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_PreventEntityFromRespawning(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory __psmem = (PSMemory)m;
            // Reads the halfword id at +50; 0 means the entity has no respawn bit, and the
            // function returns without writing.
            c.A0 = (uint)__psmem.ReadU16(c.A0 + 50);
            if (c.A0 == 0)
            {
                c.A0 = (uint)(c.A0 - 1);
                return;
            }
            // The id minus 1 selects a bit: the word index is n >> 5 and the bit is n & 31, e.g.
            // id 37 gives n = 36, word 1 (byte offset 4), bit 4, which is OR-ed into the fixed bit
            // array.
            c.A0 = (uint)(c.A0 - 1);
            c.V1 = (uint)(c.A0 >> 5);
            c.V1 = (uint)(c.V1 & 65535);
            c.V0 = (2148073472);
            c.V0 = (uint)(c.V0 + 28376);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.A0 = (uint)(c.A0 & 31);
            c.V0 = (1);
            c.A1 = (uint)__psmem.ReadU32(c.V1);
            c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
            c.V0 = (uint)(c.V0 | c.A1);
            __psmem.WriteU32(c.V1, (uint)c.V0);
        }

        /// <summary>
        /// Steps a frame list at A0 for the entity at A1: +80 is the list index, +82 the frames
        /// left on the current entry, and +86 the current frame value. Each entry is two bytes, a
        /// duration then a frame value. Returns in V0: 0 after a restart or a hold, 129 when this
        /// call loaded a new entry, 1 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_AnimateEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory __psmem = (PSMemory)m;
            c.A3 = (0);
            c.V0 = (uint)__psmem.ReadU16(c.A1 + 80);
            // +82 is read sign-extended; a new entry is read only when it is exactly 0.
            c.V1 = (uint)(short)__psmem.ReadU16(c.A1 + 82);
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 & 65535);
            c.A2 = (uint)(c.A0 + c.V0);
            if (c.V1 == 0)
            {
                c.V1 = (uint)__psmem.ReadU8(c.A2);
                c.V0 = (255);
                // A duration byte of 0 ends the list: index and duration are reset, the first
                // entry is loaded and the index set to 1, and V0 = 0. The duration is not
                // decremented on this call.
                if (c.V1 == 0)
                {
                    // end of frame list: restart from the first frame
                    c.A2 = (uint)c.A0;
                    __psmem.WriteU16(c.A1 + 80, (ushort)0);
                    __psmem.WriteU16(c.A1 + 82, (ushort)0);
                    c.V1 = (uint)__psmem.ReadU8(c.A2);
                    c.V0 = (0);
                    __psmem.WriteU16(c.A1 + 82, (ushort)c.V1);
                    c.V1 = (uint)__psmem.ReadU16(c.A1 + 80);
                    c.A0 = (uint)__psmem.ReadU8(c.A2 + 1);
                    c.V1 = (uint)(c.V1 + 1);
                    __psmem.WriteU16(c.A1 + 80, (ushort)c.V1);
                    __psmem.WriteU16(c.A1 + 86, (ushort)c.A0);
                    return;
                }
                c.A3 = (128);
                // A duration byte of 255 holds the current frame: nothing is changed and V0 = 0.
                if (c.V1 == c.V0)
                {
                    c.V0 = (0);
                    return;
                }
                // Loads the entry's duration and frame value, and advances A2 past both bytes and
                // the index by one.
                c.V0 = (uint)__psmem.ReadU8(c.A2);
                c.A2 = (uint)(c.A2 + 1);
                __psmem.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V1 = (uint)__psmem.ReadU8(c.A2);
                c.V0 = (uint)__psmem.ReadU16(c.A1 + 80);
                c.A2 = (uint)(c.A2 + 1);
                c.V0 = (uint)(c.V0 + 1);
                __psmem.WriteU16(c.A1 + 80, (ushort)c.V0);
                __psmem.WriteU16(c.A1 + 86, (ushort)c.V1);
            }
            c.V1 = (uint)__psmem.ReadU16(c.A1 + 82);
            // A3 is 128 only when a new entry was loaded, so the result is 129 in that case and 1
            // when the current entry is just counting down.
            c.V0 = (uint)(c.A3 | 1);
            // The duration is decremented and +86 is rewritten from the byte before A2, which is
            // the frame value of the entry the index last advanced past. For list {3,5, 2,6, 0}
            // the first call returns 129 with 2 frames left on frame 5.
            c.V1 = (uint)(c.V1 - 1);
            __psmem.WriteU16(c.A1 + 82, (ushort)c.V1);
            c.V1 = (uint)__psmem.ReadU8(c.A2 - 1);
            c.V0 = (uint)(c.V0 & 255);
            __psmem.WriteU16(c.A1 + 86, (ushort)c.V1);
        }
    }
}
