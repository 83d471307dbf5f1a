/*
 * Three per-frame entity routines run a winged enemy, the pieces it creates, and a timed spawner.
 * Each takes an entity address in A0 and keeps its state in fields at fixed offsets from it. Each
 * saves the callee-saved registers and RA in its own stack frame and restores them before
 * returning. EntityWingedGuardSpawner counts down a timer and, within optional bounds, creates
 * entity 53 at a randomized offset. EntityWingedGuard moves its entity on a sine wave; when bit
 * 256 of its flags is set, it creates one entity 2 and eight entity 54s, each with an index 0 to 7
 * in field +48. EntityWingedGuardParts uses field +48 to read offsets from an 8-byte-per-entry
 * table, then falls and sometimes creates entity 2.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_dai {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWingedGuard(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 40-byte frame and saves S0 to S3 and RA, so the S registers can hold the
        // entity pointer and loop state across the calls below.
        c.SP -= 40;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 32, c.RA);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        // Bit 256 of the 32-bit flags at +52 picks the path: clear runs the step value in the
        // halfword at +44, set runs the spawning burst below and ignores the step.
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 &= 256u;
        // The animate and debug flags are only set here and acted on after both branches, so step
        // 0 does its setup and then reaches the same per-frame update as step 1 in the same call.
        bool animate = false;
        bool debug = false;
        if (c.V0 == 0x0u) {
            c.V0 = 1u;
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                animate = true;
            }
            else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0u) {
                    // Step 0 initializes with the address built from the two constants, writes 2
                    // to +18, then animates in this same call.
                    if (c.V1 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 += 2624u;
                        c.RA = 2149398772u;
                        InitializeEntity_dai(c, m);
                        c.V0 = 2u;
                        a.WriteU16(c.S1 + 18, (ushort)c.V0);
                        c.RA = 2149398784u;
                        GetSideToPlayer_dai(c, m);
                        // Bit 0 of GetSideToPlayer's result is inverted before it is stored at
                        // +20, so 0 stores 1 and 1 stores 0.
                        c.V0 &= 1u;
                        c.V0 ^= 1u;
                        a.WriteU16(c.S1 + 20, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 20);
                        // Field +20 sets the sign of the word at +8: nonzero gives 65536, zero
                        // gives 4294901760, which is -65536 in two's complement.
                        if (c.V0 != 0u) {
                            c.V0 = 65536u;
                        }
                        else {
                            c.V0 = 65536u;
                            c.V0 = 4294901760u;
                        }
                        a.WriteU32(c.S1 + 8, c.V0);
                        animate = true;
                    }
                }
                else {
                    // Any step from 2 up, except 255, does nothing; only 255 turns on the debug
                    // display.
                    c.V0 = 255u;
                    debug = c.V1 == c.V0;
                }
            }
        }
        else {
            // Sound 1579 plays first; S3 holds the allocation range start in a saved register so
            // it survives every call in the loop.
            c.V0 = 1u;
            c.A0 = 1579u;
            c.RA = 2149398524u;
            PlaySfxPositional_dai(c, m);
            c.S3 = 2148007936u;
            c.S3 -= 10152;
            c.A0 = c.S3;
            c.A1 = c.S3 + 6016;
            c.RA = 2149398544u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            // S2 is cleared on both paths so the loop always starts at index 0, even if this first
            // allocation returned 0.
            if (c.S0 == 0x0u) {
                c.S2 = 0u;
            }
            else {
                c.S2 = 0u;
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149398572u;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = 2u;
                a.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.A0 = c.S3;
            // Runs exactly eight times with S2 going 0 to 7. A failed allocation skips only that
            // entity while the index still advances. Each entity 54 copies +8, +12, +20 and +36
            // from this one and stores its index in +48.
            do {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 2149398592u;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0u) {
                    c.A0 = 54u;
                }
                else {
                    c.A0 = 54u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149398616u;
                    CreateEntityFromEntity_dai(c, m);
                    c.V0 = a.ReadU32(c.S1 + 8);
                    a.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = a.ReadU32(c.S1 + 12);
                    a.WriteU16(c.S0 + 48, (ushort)c.S2);
                    a.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20);
                    a.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 36);
                    a.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                c.S2 += 1u;
                // Signed compare; once S2 reaches 8 the result is 0 and the loop ends.
                c.V0 = (uint)(((int)c.S2 < 8) ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S3;
                }
            } while (c.V0 != 0u);
            c.A0 = c.S3;
            // The entity address is the only argument passed in A0 to the routine reached through
            // Dispatcher.Call by its fixed address.
            c.A0 = c.S1;
            c.RA = 2149398688u;
            Dispatcher.Call(c, m, 2149356448u);
        }

        if (animate) {
            c.A0 = 2149056512u;
            c.A0 += 7872u;
            c.A1 = c.S1;
            c.RA = 2149398836u;
            // AnimateEntity gets the table address built from the constants plus 7872, with the
            // entity in A1.
            AnimateEntity_dai(c, m);
            c.V1 = a.ReadU32(c.S1 + 80);
            c.V0 = 2u;
            // If the word at +80 equals 2 after animating, sound 1676 plays.
            if (c.V1 == c.V0) {
                c.A0 = 1676u;
                c.RA = 2149398860u;
                PlaySfxPositional_dai(c, m);
            }
            c.RA = 2149398868u;
            MoveEntity_dai(c, m);
            // The halfword at +30 is sign-extended and passed to rsin. The result is written to
            // +12 after MoveEntity has already run this frame.
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 30);
            c.RA = 2149398880u;
            SoTN_main.rsin(c, m);
            // Shifting left 14 and then arithmetically right 12 keeps the low 18 bits as a signed
            // value times 4. For example, 1024 becomes 4096 and -1024 becomes -4096.
            c.V0 <<= 14;
            c.V1 = a.ReadU16(c.S1 + 30);
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S1 + 12, c.V0);
            // The angle advances 16 per call and wraps at 16 bits when stored.
            c.V1 += 16u;
            a.WriteU16(c.S1 + 30, (ushort)c.V1);
        }
        else if (debug) {
            // The sign-extended halfword at +86 is passed to FntPrint as its second argument.
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.A0 = 2149318656u;
            c.A0 += 384u;
            c.RA = 2149398928u;
            SoTN_main.FntPrint(c, m);
            // Bit 128 of the halfword at the built address raises +86 by 1 once per press. Field
            // +48 latches on the first frame the bit is seen and is cleared when the bit is clear.
            // For example, 5 becomes 6 and stays 6 while the bit is held.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29848);
            c.V0 &= 128u;
            bool upHeld = false;
            // Once the latch is already set, upHeld becomes true and the bit-32 check below is
            // skipped that call, so +46 is neither set nor cleared then.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 48);
                upHeld = c.V0 != 0u;
                if (!upHeld) {
                    c.V0 = a.ReadU16(c.S1 + 86);
                    c.V1 = a.ReadU16(c.S1 + 48);
                    c.V0 += 1u;
                    c.V1 |= 1u;
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);
                    a.WriteU16(c.S1 + 48, (ushort)c.V1);
                }
            }
            else {
                a.WriteU16(c.S1 + 48, (ushort)0);
            }
            if (!upHeld) {
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29848);
                c.V0 &= 32u;
                // Bit 32 lowers +86 by 1 with the same one-per-press latch, kept at +46.
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S1 + 46);
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S1 + 86);
                        c.V1 = a.ReadU16(c.S1 + 46);
                        c.V0 -= 1u;
                        c.V1 |= 1u;
                        a.WriteU16(c.S1 + 86, (ushort)c.V0);
                        a.WriteU16(c.S1 + 46, (ushort)c.V1);
                    }
                }
                else {
                    a.WriteU16(c.S1 + 46, (ushort)0);
                }
            }
        }

        // Restores the saved registers from the same slots and releases the frame.
        c.RA = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 40;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWingedGuardParts(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 32-byte frame and saves S0, S1 and RA.
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        // Step +44: 0 initializes and positions the entity, 1 makes it fall, and any other value
        // does nothing.
        c.V1 = a.ReadU16(c.S0 + 44);
        if (c.V1 == 0u) {
            c.V0 = 1u;
            c.A0 = 2149056512u;
            c.A0 += 2636u;
            c.RA = 2149399172u;
            InitializeEntity_dai(c, m);
            c.V0 = a.ReadU32(c.S0 + 52);
            // Sets bit 1073741824 of the flags at +52 and leaves the other bits as they were.
            c.V1 = 1073741824u;
            c.V0 |= c.V1;
            a.WriteU32(c.S0 + 52, c.V0);
            // +86 becomes the index plus 5, so index 0 gets 5 and index 7 gets 12. Only index 0
            // also sets bit 4 of the byte at +25.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 += 5u;
            if (c.V1 != 0u) {
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            else {
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 25);
                c.V0 |= 4u;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            // Entries are 8 bytes, so index 3 reads at byte 24. The word at +0 is added to +8 when
            // +20 is nonzero and subtracted when it is zero; the word at +4 is always added to
            // +12.
            c.V0 = a.ReadU16(c.S0 + 20);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 48);
                c.V1 = a.ReadU32(c.S0 + 8);
                c.V0 = c.V0 << 3;
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 7888);
                c.V1 = c.V1 + c.V0;
            }
            else {
                c.V0 = a.ReadU16(c.S0 + 48);
                c.V1 = a.ReadU32(c.S0 + 8);
                c.V0 = c.V0 << 3;
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 7888);
                c.V1 = c.V1 - c.V0;
            }
            a.WriteU32(c.S0 + 8, c.V1);
            c.RA = 2149399312u;
            // Bit 0 of GetSideToPlayer then shifts +8 by 32768: 0 adds 4294934528, which is
            // -32768, and 1 adds +32768.
            GetSideToPlayer_dai(c, m);
            c.V0 &= 1u;
            if (c.V0 == 0u) {
                c.V1 = 32768u;
                c.V0 = a.ReadU32(c.S0 + 8);
                c.V1 = 4294934528u;
                c.V0 = c.V0 + c.V1;
            }
            else {
                c.V1 = 32768u;
                c.V0 = a.ReadU32(c.S0 + 8);
                c.V0 = c.V0 + c.V1;
            }
            a.WriteU32(c.S0 + 8, c.V0);
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V1 = a.ReadU32(c.S0 + 12);
            c.V0 = c.V0 << 3;
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At + 7892);
            c.V1 = c.V1 + c.V0;
            a.WriteU32(c.S0 + 12, c.V1);
        }
        else {
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.RA = 2149399400u;
                MoveEntity_dai(c, m);
                // Each call adds 128 to +30 and 12288 to +12, both after MoveEntity has run.
                c.V0 = a.ReadU16(c.S0 + 30);
                c.V1 = a.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + 128u;
                c.V1 = c.V1 + 12288u;
                a.WriteU16(c.S0 + 30, (ushort)c.V0);
                a.WriteU32(c.S0 + 12, c.V1);
                c.RA = 2149399428u;
                Random_dai(c, m);
                // Only one of the 64 possible low-bit patterns from Random_dai creates entity 2,
                // and it gets 0 in +48.
                c.V0 &= 63u;
                if (c.V0 == 0u) {
                    c.A0 = 2148007936u;
                    c.A0 -= 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149399456u;
                    AllocEntity_dai(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0x0u) {
                        c.A0 = 2u;
                    }
                    else {
                        c.A0 = 2u;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149399480u;
                        CreateEntityFromEntity_dai(c, m);
                        a.WriteU16(c.S1 + 48, (ushort)0);
                    }
                }
            }
        }

        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWingedGuardSpawner(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 40-byte frame and saves S0 to S4 and RA.
        c.SP -= 40;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36, c.RA);
        a.WriteU32(c.SP + 32, c.S4);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        // Step 0 initializes and sets the timer at +128 to 1, so the first call already counts it
        // down to 0 and spawns.
        c.V0 = a.ReadU16(c.S1 + 44);
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 += 2396u;
            c.RA = 2149399572u;
            InitializeEntity_dai(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        // Decrements the 16-bit timer. Shifting left 16 tests only the low halfword, so a stored 0
        // would wrap to 65535 rather than spawn.
        c.V0 = a.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
            c.RA = 2149399616u;
            Random_dai(c, m);
            // Random & 47 has bit 4 clear, so it adds 0 to 15 or 32 to 47, and the timer reloads
            // to 192 to 207 or 224 to 239.
            c.V0 = c.V0 & 47u;
            c.V0 += 192u;
            c.S4 = 2147942400u;
            c.S4 += 12430u;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
            // S2 and S3 are each the sum of two sign-extended halfwords: S2 uses S4+4 and
            // base+13278, and S3 uses S4 and base+13274.
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 4);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278);
            c.S0 = 2147942400u;
            c.S0 += 13272u;
            c.S2 = c.V1 + c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.S4);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
            // If +48 is 0, the spawn is unconditional. Otherwise entry +48 minus 1 of an 8-byte
            // table holds four signed bounds, and it spawns only if b0 <= S3 <= b1 and b2 <= S2 <=
            // b3. For bounds 100, 300, 50, 150 with S3 = 200 and S2 = 160, the last test 150 < 160
            // blocks it.
            c.A0 = a.ReadU16(c.S1 + 48);
            bool spawn = true;
            if (c.A0 == 0u) {
                c.S3 = c.V1 + c.V0;
            }
            else {
                c.S3 = c.V1 + c.V0;
                c.V0 = c.A0 - 1u;
                c.V0 = c.V0 << 3;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 7952u;
                c.V1 = c.V0 + c.V1;
                c.V0 = (uint)(short)a.ReadU16(c.V1);
                c.V0 = (uint)(((int)c.S3 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(short)a.ReadU16(c.V1 + 2);
                    c.V0 = (uint)(((int)c.V0 < (int)c.S3) ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)(short)a.ReadU16(c.V1 + 4);
                        c.V0 = (uint)(((int)c.S2 < (int)c.V0) ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = (uint)(short)a.ReadU16(c.V1 + 6);
                            c.V0 = (uint)(((int)c.V0 < (int)c.S2) ? 1 : 0);
                        }
                    }
                }
                spawn = c.V0 == 0u;
            }
            if (spawn) {
                // The allocation range is relative to S0, which is base+13272.
                c.A0 = c.S0 + 31584;
                c.A1 = c.S0 + 32336;
                c.RA = 2149399800u;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0x0u) {
                    c.A0 = 53u;
                }
                else {
                    c.A0 = 53u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149399824u;
                    CreateEntityFromEntity_dai(c, m);
                    // +36 gets 176, and +2 and +6 start as S3 and S2 minus the halfwords at S4 and
                    // S4+4.
                    c.V0 = 176u;
                    a.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S4);
                    c.V0 = c.S3 - c.V0;
                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S4 + 4);
                    c.V0 = c.S2 - c.V0;
                    a.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 2149399868u;
                    Random_dai(c, m);
                    c.V0 &= 1u;
                    if (c.V0 != 0u) {
                        // +2 then takes 288 when Random's bit 0 is set; otherwise it takes
                        // 4294967264, stored as 65504, which is -32 as a signed halfword.
                        c.V0 = 288u;
                    }
                    else {
                        c.V0 = 288u;
                        c.V0 = 4294967264u;
                    }
                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.RA = 2149399892u;
                    Random_dai(c, m);
                    // (Random & 127) - 64 ranges from -64 to 63 and is added to +6; for example,
                    // 10 gives -54.
                    c.V0 &= 127u;
                    c.V1 = a.ReadU16(c.S0 + 6);
                    c.S2 = c.V0 - 64u;
                    c.V1 = c.V1 + c.S2;
                    a.WriteU16(c.S0 + 6, (ushort)c.V1);
                }
            }
        }

        // Restores S0 to S4 and RA and releases the frame.
        c.RA = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 40;
    }
}
