/*
 * Entity routines that operate on the emulated CPU context: arguments arrive in A0–A2, results
 * leave in V0, and methods that call others spill their S registers and RA on the emulated stack
 * and reload them before returning. TE3_EntityEnemyBlood dispatches on the record halfword at
 * +0x2C. At 0 it obtains an index and seeds twelve 0x34-byte particle slots. At 1 it moves the
 * record and integrates those slots each frame until a 48-step counter runs out, then
 * TE3_DestroyEntity zeroes the 0xBC-byte record. The remaining helpers step byte-pair frame
 * scripts and compare the record a global pointer refers to with the first record of the table at
 * 0x80072E88.
 */
namespace Recompiled
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;
    using static ZalriVel.Runtime.Dispatch.Dispatcher;

    public static partial class SoTN_te3
    {
        /// <summary>
        /// A0 is the entity record and stays in S1 throughout. A +0x2C value other than 0 or 1 only
        /// saves and restores registers. The particle slots are addressed by the index kept at
        /// +0x64, so the update path depends on the init path having stored it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityEnemyBlood(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Reserves 0x28 bytes of emulated stack. Every path leaves through the shared epilogue
            // at the end, which reloads these same slots.
            c.SP = c.SP - 0x28;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x24, c.RA);
            mem.WriteU32(c.SP + 0x20, c.S4);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == 0)
            {
                // Indirect call through a function pointer held at a fixed address, with A0 = 0x11
                // and A1 = 0xC. The low 16 bits of the result are sign-extended, and -1 means no
                // index was obtained, so the record is destroyed at once.
                c.A0 = 0x11;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3924);
                c.A1 = 0xC;
                c.RA = 0x801BD84C;
                Call(c, m, c.V0);

                c.V0 <<= 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S2 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801BDA50;
                    TE3_DestroyEntity(c, m);
                }
                else
                {
                    // S3 starts at 0x300 and drops by 0x40 per particle. It feeds the first
                    // argument of TE3_UnkEntityFunc0.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x830;
                    c.S3 = 0x300;
                    c.RA = 0x801BD870;
                    TE3_InitializeEntity(c, m);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 + 0x6ACE;
                    // Multiplies the index by 0x34. S2·3, then <<2 gives 12·S2, then +S2 gives
                    // 13·S2, and the later <<2 gives 52·S2. Index 2 gives 0x68, so S0 = 0x80086ACE
                    // + 0x68 = 0x80086B36.
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.S2;
                    // The index is saved at +0x64. The update loop and TE3_DestroyEntity both read
                    // it back.
                    mem.WriteU32(c.S1 + 0x64, c.S2);
                    c.S2 = 0xC;
                    c.V0 <<= 2;
                    c.S0 = c.V0 + c.A0;
                    // S4 holds the halfword at +0x30. Nonzero versus zero selects the mirrored
                    // launch values here and the signs of the record's +8/+0x80 words after the
                    // loop.
                    c.S4 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = 0x1;
                    // +0x3C = 1 enables the motion block of the update path. +0x7C = 0x30 is the
                    // lifetime counter. The bytes at +0x46/+0x47 are later rewritten from the
                    // running total at +0x7E.
                    mem.WriteU16(c.S1 + 0x3C, (ushort)c.V0);
                    c.V0 = 0x30;
                    mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                    c.V0 = 0x8;
                    mem.WriteU8(c.S1 + 0x47, (byte)c.V0);
                    c.V0 = 0xC0;
                    mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                    // Setting bit 0x800000 in +0x34 makes TE3_DestroyEntity pass the stored index
                    // to its own indirect call.
                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x800000;
                    mem.WriteU16(c.S1 + 0x54, 0);
                    mem.WriteU8(c.S1 + 0x46, 0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.RA = 0x801BD8DC;
                        // (rand & 7) − 5 gives an offset in −5..+2, added to the halfword at +2.
                        // The next draw does the same for +6.
                        Random_te3(c, m);
                        c.V0 = c.V0 & 0x7;
                        c.V1 = mem.ReadU16(c.S1 + 0x2);
                        c.V0 = c.V0 - 0x5;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.S0 - 0x2A, (ushort)c.V1);
                        c.RA = 0x801BD8F4;
                        Random_te3(c, m);
                        c.V1 = 0x4;
                        c.V0 = c.V0 & 0x7;
                        c.A0 = mem.ReadU16(c.S1 + 0x6);
                        c.V0 = c.V0 - 0x5;
                        // These two words start at zero and are accumulated into by the update
                        // loop each frame.
                        mem.WriteU32(c.S0 - 0x22, 0);
                        mem.WriteU32(c.S0 - 0x1E, 0);
                        // Both bytes start at 4. They count the timer expiries that the update
                        // loop acts on.
                        mem.WriteU8(c.S0 - 0x26, (byte)c.V1);
                        mem.WriteU8(c.S0 - 0x25, (byte)c.V1);
                        c.A0 = c.A0 + c.V0;
                        mem.WriteU16(c.S0 - 0x28, (ushort)c.A0);
                        // With S4 nonzero, A0 = 0xCC0 + S3, which runs from 0xFC0 for the first
                        // particle down to 0xD00 for the twelfth. Otherwise A0 = 0xB40 − S3,
                        // running from 0x840 up to 0xB00.
                        if (c.S4 != 0)
                        {
                            c.RA = 0x801BD928;
                            Random_te3(c, m);
                            c.A0 = c.S3 + 0xCC0;
                        }
                        else
                        {
                            c.RA = 0x801BD938;
                            Random_te3(c, m);
                            c.A0 = 0xB40;
                            c.A0 = c.A0 - c.S3;
                        }

                        c.V0 = c.V0 & 0xF;
                        c.V0 <<= 4;
                        // A1 = 0x180 + 16·(rand & 0xF), which ranges over 0x180..0x270.
                        c.A1 = c.V0 + 0x180;
                        c.RA = 0x801BD950;
                        TE3_UnkEntityFunc0(c, m);
                        // Copies the record's +8 and +0xC words, as they stand after
                        // TE3_UnkEntityFunc0 returns, into the slot words that the update loop
                        // adds into its accumulators.
                        c.V0 = mem.ReadU32(c.S1 + 0x8);
                        mem.WriteU32(c.S0 - 0x1A, c.V0);
                        c.V0 = mem.ReadU32(c.S1 + 0xC);
                        c.A0 = mem.ReadU32(c.S0 - 0x1A);
                        mem.WriteU32(c.S0 - 0x16, c.V0);
                        // Adding 0x3F to a negative value before the arithmetic shift makes the
                        // division by 64 round toward zero. For −65: −65 + 63 = −2, and −2 >> 6 =
                        // −1. The quotient is negated and stored.
                        if ((int)c.A0 < 0)
                        {
                            c.A0 = c.A0 + 0x3F;
                        }

                        // Multiplying by 0x2AAAAAAB, taking HI >> 3 and subtracting the sign bit
                        // divides signed by 48, truncating. For 0x600 (1536): HI = 256, 256 >> 3 =
                        // 32, and 0xC00 − 32 = 0xBE0 is stored.
                        c.V0 = 0x2AAA0000;
                        c.V1 = mem.ReadU32(c.S0 - 0x16);
                        c.V0 = c.V0 | 0xAAAB;
                        long product = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.S3 = c.S3 - 0x40;
                        c.S2 = c.S2 - 0x1;
                        c.V0 = (uint)((int)c.A0 >> 6);
                        c.V0 = 0 - c.V0;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        mem.WriteU32(c.S0 - 0xA, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0 - c.V0;
                        c.V0 = c.V0 + 0xC00;
                        mem.WriteU32(c.S0 - 0x6, c.V0);
                        c.RA = 0x801BD9B8;
                        // A random reload value of 7..14 goes into both the reload halfword and
                        // the running timer halfword.
                        Random_te3(c, m);
                        c.V0 = c.V0 & 0x7;
                        c.V0 = c.V0 + 0x7;
                        mem.WriteU16(c.S0 - 0x10, (ushort)c.V0);
                        mem.WriteU16(c.S0 - 0x12, (ushort)c.V0);
                        c.V0 = 0x80;
                        mem.WriteU8(c.S0 - 0x2E, (byte)c.V0);
                        c.V0 = 0x10;
                        mem.WriteU8(c.S0 - 0x2C, (byte)c.V0);
                        mem.WriteU8(c.S0 - 0x2D, 0);
                        // The slot also takes the record's +0x24 value, which was just set to
                        // 0xC0, and a halfword 2.
                        c.V1 = mem.ReadU16(c.S1 + 0x24);
                        c.V0 = 0x2;
                        mem.WriteU16(c.S0, (ushort)c.V0);
                        mem.WriteU16(c.S0 - 0xC, (ushort)c.V1);
                        // The loop breaks before advancing, so after twelve passes S0 still points
                        // at the last slot.
                        if (c.S2 == 0)
                        {
                            break;
                        }

                        c.S0 = c.S0 + 0x34;
                    }

                    // The record's +8 word is set to 0x14000 with a per-frame step at +0x80 of
                    // −0x200, or the mirror of both, and +0xC is cleared. The update path adds the
                    // step at most 47 times, which leaves 0x14000 at 0xE200, so the sign never
                    // flips before destruction.
                    c.V0 = 0x10000;
                    if (c.S4 != 0)
                    {
                        c.V0 = c.V0 | 0x4000;
                        mem.WriteU32(c.S1 + 0x8, c.V0);
                        c.V0 = 0xFFFFFE00;
                    }
                    else
                    {
                        c.V0 = 0xFFFE0000;
                        c.V0 = c.V0 | 0xC000;
                        mem.WriteU32(c.S1 + 0x8, c.V0);
                        c.V0 = 0x200;
                    }

                    mem.WriteU32(c.S1 + 0x80, c.V0);
                    mem.WriteU32(c.S1 + 0xC, 0);
                }
            }
            else if (c.V1 == c.V0)
            {
                // The counter starts at 0x30. The 48th update brings it to zero and destroys the
                // record.
                c.V0 = mem.ReadU16(c.S1 + 0x7C);
                c.V0 = c.V0 - 0x1;
                mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801BDA50;
                    TE3_DestroyEntity(c, m);
                }
                else
                {
                    // The motion block runs only while +0x3C is nonzero. It is cleared when the
                    // global word's bit 0x2000000 is clear, when the counter is 0x10 or less, or
                    // after the +0x48 branch runs.
                    c.V0 = mem.ReadU16(c.S1 + 0x3C);
                    c.V1 = 0x2000000;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x29E0);
                        c.V0 = c.V0 & c.V1;
                        c.A0 = c.S1;
                        if (c.V0 == 0)
                        {
                            mem.WriteU16(c.S1 + 0x3C, 0);
                        }
                        else
                        {
                            // Adds the step at +0x80 to +8, then lets func_801BE058 move the
                            // record the global pointer refers to. S0 keeps the +2 halfword from
                            // before the move, so the difference is nonzero only when that record
                            // is this entity.
                            c.V0 = mem.ReadU32(c.S1 + 0x8);
                            c.V1 = mem.ReadU32(c.S1 + 0x80);
                            c.S0 = mem.ReadU16(c.S1 + 0x2);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S1 + 0x8, c.V0);
                            c.RA = 0x801BDA98;
                            func_801BE058(c, m);
                            c.V0 = mem.ReadU16(c.S1 + 0x2);
                            // The absolute value is judged by the sign of the low 16 bits. Old
                            // 0x0005 and new 0x0010 give 0xFFFFFFF5, which is negative, so S0 =
                            // 0x0B. Only the low half matters, because the +0x7E write truncates.
                            c.V1 = c.S0 - c.V0;
                            c.V0 = c.V1 << 16;
                            c.S0 = c.V1;
                            if ((int)c.V0 < 0)
                            {
                                c.S0 = 0 - c.V1;
                            }

                            c.V0 = mem.ReadU16(c.S1 + 0x7C);
                            // While the counter is at least 0x11, the distance moved is summed in
                            // +0x7E. Then +0x46 = total/2 and +0x47 = total/4 + 8, each truncated
                            // to a byte. A total of 40 gives 20 and 18.
                            c.V0 = (uint)(c.V0 < 0x11 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = mem.ReadU16(c.S1 + 0x7E);
                                c.V0 = c.S0 + c.V0;
                                mem.WriteU16(c.S1 + 0x7E, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 0x7E);
                                c.V1 = mem.ReadU16(c.S1 + 0x7E);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 >> 2;
                                c.V1 = c.V1 + 0x8;
                                mem.WriteU8(c.S1 + 0x46, (byte)c.V0);
                                mem.WriteU8(c.S1 + 0x47, (byte)c.V1);
                            }
                            else
                            {
                                mem.WriteU16(c.S1 + 0x3C, 0);
                            }

                            // When byte +0x48 is set and the halfword at 0x80072A2A is still zero,
                            // that halfword is latched to 1, 8 is stored at 0x80072A2C, and an
                            // indirect call is made with A0 = 0x3C and A1 = 4. A nonzero result
                            // doubles the stored 8 to 16.
                            c.V0 = mem.ReadU8(c.S1 + 0x48);
                            if (c.V0 != 0)
                            {
                                c.V1 = 0x80070000;
                                c.V1 = c.V1 + 0x2A2A;
                                c.V0 = mem.ReadU16(c.V1);
                                c.A0 = 0x3C;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 0x1;
                                    mem.WriteU16(c.V1, (ushort)c.V0);
                                    c.V1 = 0x80040000;
                                    c.V1 = mem.ReadU32(c.V1 - 0x38A0);
                                    c.V0 = 0x8;
                                    c.At = 0x80070000;
                                    mem.WriteU16(c.At + 0x2A2C, (ushort)c.V0);
                                    c.A1 = 0x4;
                                    c.RA = 0x801BDB48;
                                    Call(c, m, c.V1);

                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 0x80070000;
                                        c.V0 = mem.ReadU16(c.V0 + 0x2A2C);
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80070000;
                                        mem.WriteU16(c.At + 0x2A2C, (ushort)c.V0);
                                    }
                                }

                                // The global counter is bumped whether or not the latch fired.
                                // Clearing +0x3C keeps this branch from running again for this
                                // record.
                                c.V1 = 0x80070000;
                                c.V1 = c.V1 + 0x29E4;
                                c.V0 = mem.ReadU32(c.V1);
                                c.V0 = c.V0 + 0x1;
                                mem.WriteU32(c.V1, c.V0);
                                mem.WriteU16(c.S1 + 0x3C, 0);
                            }
                        }
                    }

                    // This base is 0x12 below the init base, so for the same index A2 equals
                    // init's S0 − 0x12. For example, A2 − 0x18 is S0 − 0x2A, A2 + 8 is S0 − 0xA,
                    // A2 is the running timer at S0 − 0x12, and A2 + 2 is the reload at S0 − 0x10.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 + 0x6ABC;
                    c.V1 = mem.ReadU32(c.S1 + 0x64);
                    c.S2 = 0xC;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 <<= 2;
                    c.A2 = c.V0 + c.A0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // The halfwords at A2−0x18/−0x16 are copied into A2−0xE/−0xA, which
                        // overlap the words at A2−0x10/−0xC. Each step word (A2−0x8/−0x4) is
                        // increased by its increment (A2+8/+0xC), and each overlapped word is
                        // increased by the new step. The halfwords re-read from A2−0xE/−0xA then
                        // become the new A2−0x18/−0x16 values.
                        c.V0 = mem.ReadU16(c.A2 - 0x18);
                        c.V1 = mem.ReadU16(c.A2 - 0x16);
                        c.A0 = mem.ReadU32(c.A2 + 0x8);
                        c.A1 = mem.ReadU32(c.A2 + 0xC);
                        mem.WriteU16(c.A2 - 0xE, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.A2 - 0x8);
                        mem.WriteU16(c.A2 - 0xA, (ushort)c.V1);
                        c.V1 = mem.ReadU32(c.A2 - 0x4);
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU32(c.A2 - 0x8, c.V0);
                        c.V0 = mem.ReadU32(c.A2 - 0x10);
                        c.A0 = mem.ReadU32(c.A2 - 0x8);
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU32(c.A2 - 0x4, c.V1);
                        c.V1 = mem.ReadU32(c.A2 - 0xC);
                        c.A1 = mem.ReadU32(c.A2 - 0x4);
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU32(c.A2 - 0x10, c.V0);
                        c.A0 = mem.ReadU16(c.A2 - 0xE);
                        c.V0 = mem.ReadU16(c.A2);
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU32(c.A2 - 0xC, c.V1);
                        c.V1 = mem.ReadU16(c.A2 - 0xA);
                        // The timer is decremented and tested on its low 16 bits. At zero, with
                        // byte A2−0x14 nonzero, both counter bytes drop by one. When the new count
                        // is even, both halfwords gain 1, so a count starting at 4 adds 1 after
                        // the 2nd and 4th expiries. The timer is then reloaded, but once the count
                        // reaches zero it is left to wrap to 0xFFFF.
                        c.V0 = c.V0 - 0x1;
                        mem.WriteU16(c.A2, (ushort)c.V0);
                        c.V0 <<= 16;
                        mem.WriteU16(c.A2 - 0x18, (ushort)c.A0);
                        mem.WriteU16(c.A2 - 0x16, (ushort)c.V1);
                        if (c.V0 == 0)
                        {
                            c.V0 = mem.ReadU8(c.A2 - 0x14);
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU8(c.A2 - 0x13);
                                c.V1 = mem.ReadU8(c.A2 - 0x14);
                                c.V0 = c.V0 - 0x1;
                                c.V1 = c.V1 + 0xFF;
                                mem.WriteU8(c.A2 - 0x14, (byte)c.V1);
                                c.V1 = c.V1 & 0x1;
                                mem.WriteU8(c.A2 - 0x13, (byte)c.V0);
                                if (c.V1 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.A2 - 0x18);
                                    c.V1 = mem.ReadU16(c.A2 - 0x16);
                                    c.V0 = c.V0 + 0x1;
                                    c.V1 = c.V1 + 0x1;
                                    mem.WriteU16(c.A2 - 0x18, (ushort)c.V0);
                                    mem.WriteU16(c.A2 - 0x16, (ushort)c.V1);
                                }

                                c.V0 = mem.ReadU16(c.A2 + 0x2);
                                mem.WriteU16(c.A2, (ushort)c.V0);
                            }
                        }

                        c.S2 = c.S2 - 0x1;
                        if (c.S2 == 0)
                        {
                            break;
                        }

                        c.A2 = c.A2 + 0x34;
                    }

                    c.A2 = c.A2 + 0x34;
                }
            }

            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// When bit 0x800000 of +0x34 is set, the record's +0x64 index is passed in A0 to an
        /// indirect call through a function pointer at a fixed address. The record is zeroed only
        /// after that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_DestroyEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3950);
                c.A0 = mem.ReadU32(c.S0 + 0x64);
                c.RA = 0x801BDCDC;
                Call(c, m, c.V0);
            }

            c.A0 = c.S0;
            c.A1 = 0x2F;
            // V1 runs from 0 to 46 before each test fails, so 47 words (0xBC bytes, offsets
            // 0..0xB8) are cleared. This matches the record stride used by
            // TE3_DestroyEntitiesFromIndex.
            c.V1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 0x1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }

                c.A0 = c.A0 + 0x4;
            }

            c.A0 = c.A0 + 0x4;
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// The index is sign-extended from 16 bits and multiplied by 0xBC: A0·3, then &lt;&lt;4
        /// gives 48·A0, then −A0 gives 47·A0, and &lt;&lt;2 gives 188·A0. Records are destroyed
        /// from base + index·0xBC up to the exclusive end 0x8007E9CC, which is 255 records past
        /// base. Index 0x40 starts at 0x80075D88 and clears 191 records. A start at or past the end
        /// destroys nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x20;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 <<= 4;
            c.V0 = c.V0 - c.A0;
            c.V0 <<= 2;
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x2E88;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 0x80080000;
            c.V1 = c.V1 - 0x1634;
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x14, c.S1);
            if (c.V0 != 0)
            {
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801BDD64;
                    TE3_DestroyEntity(c, m);
                    c.S0 = c.S0 + 0xBC;
                    c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
                }
                while (c.V0 != 0);
            }

            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// A halfword n at +0x32 of zero does nothing. Otherwise bit n−1 is set in the bit array at
        /// 0x80096ED8, in word (n−1) &gt;&gt; 5 at bit (n−1) &amp; 31. For n = 35 that is word 1 at
        /// 0x80096EDC with mask 4. This method only sets bits and never clears them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_PreventEntityFromRespawning(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + 0x32);
            if (c.A0 == 0)
            {
                c.A0 = c.A0 - 0x1;
                return;
            }

            c.A0 = c.A0 - 0x1;
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 0xFFFF;
            c.V0 = 0x80090000;
            c.V0 = c.V0 + 0x6ED8;
            c.V1 <<= 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 0x1F;
            c.V0 = 0x1;
            c.A1 = mem.ReadU32(c.V1);
            c.V0 <<= (int)(c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            mem.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// A0 points at a script of (duration, frame) byte pairs and A1 at a record. +0x50 is the
        /// index of the next pair, +0x52 the remaining count, and +0x56 the current frame. V0
        /// returns 1 while the count continues, 0x81 when a new pair starts, and 0 on a wrap or a
        /// 0xFF terminator. The script {3,10, 2,11, 0} returns 0x81, 1, 1, 0x81, 1, then 0 when it
        /// wraps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_AnimateEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A3 = 0;
            c.V0 = mem.ReadU16(c.A1 + 0x50);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0x52);
            c.V0 <<= 1;
            // Masking after the shift keeps the byte offset in 16 bits, so an index of 0x8000 or
            // more wraps to the start of the script.
            c.V0 = c.V0 & 0xFFFF;
            c.A2 = c.A0 + c.V0;
            if (c.V1 == 0)
            {
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 0xFF;
                // A zero duration restarts at the first pair. The count is loaded there without
                // the decrement, so after a wrap the first frame lasts one call longer.
                if (c.V1 == 0)
                {
                    c.A2 = c.A0;
                    mem.WriteU16(c.A1 + 0x50, 0);
                    mem.WriteU16(c.A1 + 0x52, 0);
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = 0;
                    mem.WriteU16(c.A1 + 0x52, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1 + 0x50);
                    c.A0 = mem.ReadU8(c.A2 + 0x1);
                    c.V1 = c.V1 + 0x1;
                    mem.WriteU16(c.A1 + 0x50, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 0x56, (ushort)c.A0);
                    return;
                }

                c.A3 = 0x80;
                // On 0xFF nothing is written and the function returns 0, so every later call stops
                // here again.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0;
                    return;
                }

                c.V0 = mem.ReadU8(c.A2);
                c.A2 = c.A2 + 0x1;
                mem.WriteU16(c.A1 + 0x52, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 0x50);
                c.A2 = c.A2 + 0x1;
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.A1 + 0x50, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x56, (ushort)c.V1);
            }

            // Shared step: counts down and reloads the frame byte just before A2, which is the
            // frame of the pair most recently started.
            c.V1 = mem.ReadU16(c.A1 + 0x52);
            c.V0 = c.A3 | 0x1;
            c.V1 = c.V1 - 0x1;
            mem.WriteU16(c.A1 + 0x52, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.A2 - 0x1);
            c.V0 = c.V0 & 0xFF;
            mem.WriteU16(c.A1 + 0x56, (ushort)c.V1);
        }

        /// <summary>
        /// Works like TE3_AnimateEntity, but every duration is lengthened by the byte at +0xBB.
        /// That byte is recomputed on each wrap as ((A2 &amp; 0xFF) × the Random_te3 result)
        /// &gt;&gt; 8, truncated to a byte. A scale of 0x20 with a draw of 0x40 gives 8. S0–S2 and
        /// RA are saved because Random_te3 is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_UnkAnimFunc(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 0x1C, c.RA);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 0x50);
            c.A1 = 0;
            c.V0 <<= 1;
            c.V0 = c.V0 & 0xFFFF;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x52);
            c.S2 = c.A2;
            // stepFrame is false on the wrap and terminator paths, so only a continuing count or a
            // newly started pair is stepped. A1 carries the 0x80 flag that becomes part of the
            // 0x81 result.
            var stepFrame = true;
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU8(c.S1);
                c.V0 = 0xFF;
                if (c.V1 == 0)
                {
                    c.S1 = c.A0;
                    mem.WriteU16(c.S0 + 0x50, 0);
                    mem.WriteU16(c.S0 + 0x52, 0);
                    c.RA = 0x801BDF2C;
                    Random_te3(c, m);
                    c.V1 = c.S2 & 0xFF;
                    // Only LO is used, and the arithmetic shift by 8 scales the product down to
                    // the byte stored at +0xBB.
                    long product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S0 + 0xBB, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = mem.ReadU8(c.S0 + 0xBB);
                    c.V0 = 0;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.S0 + 0x52, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 0x50);
                    c.A0 = mem.ReadU8(c.S1 + 0x1);
                    c.V1 = c.V1 + 0x1;
                    mem.WriteU16(c.S0 + 0x50, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0x56, (ushort)c.A0);
                    stepFrame = false;
                }
                else
                {
                    c.A1 = 0x80;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0;
                        stepFrame = false;
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.S1);
                        c.S1 = c.S1 + 0x1;
                        c.V1 = mem.ReadU8(c.S0 + 0xBB);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 0x52, (ushort)c.V0);
                        c.V1 = mem.ReadU8(c.S1);
                        c.V0 = mem.ReadU16(c.S0 + 0x50);
                        c.S1 = c.S1 + 0x1;
                        c.V0 = c.V0 + 0x1;
                        mem.WriteU16(c.S0 + 0x50, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x56, (ushort)c.V1);
                    }
                }
            }

            if (stepFrame)
            {
                c.V1 = mem.ReadU16(c.S0 + 0x52);
                c.V0 = c.A1 | 0x1;
                c.V1 = c.V1 - 0x1;
                mem.WriteU16(c.S0 + 0x52, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.S1 - 0x1);
                c.V0 = c.V0 & 0xFF;
                mem.WriteU16(c.S0 + 0x56, (ushort)c.V1);
            }

            c.RA = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Loads a record pointer from the global at 0x8006C26C and returns |pointed +2 − first
        /// record's +2| (0x80072E8A is 0x80072E88 + 2). The sign is judged on 16 bits: 0x0010 −
        /// 0x0030 = 0xFFFFFFE0, which is negative, so the result is 0x20, sign-extended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_GetDistanceToPlayerX(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94);
            c.V1 = mem.ReadU16(c.V0 + 0x2);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 16;
            c.A0 = c.V1;
            if ((int)c.V0 < 0)
            {
                c.A0 = 0 - c.V1;
            }

            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Same comparison on the halfwords at +6, but both are read as signed and the absolute
        /// value is taken on the full 32-bit difference with no later truncation. 50 − 60 gives 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BDFE0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x2E8E);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
        }

        /// <summary>
        /// Returns a value in 0..3 from signed compares. Bit 0 is set when the first record's +2 is
        /// less than the pointed record's +2, and bit 1 when the same holds for +6. Pointed (100,
        /// 50) against first (80, 60) gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_GetSideToPlayer(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3D94);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x2E8A);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x2);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x2E8E);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.A0 = c.A1;
            if (c.V0 != 0)
            {
                c.A0 = c.A1 | 0x2;
            }

            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds the pointed record's +8 word to its +0 word and its +0xC word to its +4 word. A0 is
        /// not read. TE3_EntityEnemyBlood reads the halfword at +2, inside the +0 word, before and
        /// after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BE058(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94);
            c.V1 = mem.ReadU32(c.V0);
            c.A1 = mem.ReadU32(c.V0 + 0x8);
            c.A0 = mem.ReadU32(c.V0 + 0x4);
            c.A2 = mem.ReadU32(c.V0 + 0xC);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0, c.V1);
            mem.WriteU32(c.V0 + 0x4, c.A0);
        }
    }
}
