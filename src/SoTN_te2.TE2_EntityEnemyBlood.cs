/*
 * Runs a short-lived effect made of twelve 52-byte particle records, along with helpers that clear
 * 188-byte object slots, set a bit in a global bitmap, step byte-pair frame tables, and compare an
 * object's fields with the first slot. Each routine works as a register machine over the shared
 * CpuContext. Arguments arrive in A0–A3 and results leave in V0. Routines that make calls spill RA
 * and the S registers they use to a frame carved from SP and restore them before leaving.
 * TE2_EntityEnemyBlood has two steps keyed by halfword +44. Step 0 obtains a block index through a
 * function pointer and seeds the records. Step 1 counts a lifetime down and integrates the records
 * until TE2_DestroyEntity hands the index back and zeroes the slot.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    // Recompiled code from overlay section `te2`
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Step 0 seeds the particle block, step 1 updates it, and any other value of halfword +44
        /// returns immediately through L6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityEnemyBlood(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            // Reserves a 40-byte frame and spills S0–S4 and RA, since the body calls other
            // routines. L6 restores them from the same slots.
            c.SP = (c.SP - 40);
            ram.WriteU32(c.SP + 20, c.S1);
            // S1 holds the object pointer for the whole routine, and every +offset field below is
            // relative to it.
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 36, c.RA);
            ram.WriteU32(c.SP + 32, c.S4);
            ram.WriteU32(c.SP + 28, c.S3);
            ram.WriteU32(c.SP + 24, c.S2);
            ram.WriteU32(c.SP + 16, c.S0);
            // Halfword +44 picks the step: 0 falls into the seeding block, 1 jumps to L2, and
            // anything else goes straight to L6.
            c.V1 = ram.ReadU16(c.S1 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L6;
                }
                else
                {
                    goto L2;
                }
            }
            {
                // Calls a routine through a function pointer read from a fixed global word,
                // passing 17 and 12. The block index comes back in V0.
                c.A0 = 17;
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14628);
                c.A1 = 12;
                c.RA = 0x801C5900;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from its low 16 bits, so 0xFFFF becomes -1. That
                // value is treated as failure and jumps to L3, destroying the object without
                // seeding anything.
                c.V0 = (uint)((uint)c.V0 << 16);
                c.S2 = (uint)((int)c.V0 >> (int)16);
                c.V0 = 4294967295;
                if (c.S2 == c.V0)
                {
                    goto L3;
                }
                // A0 is a fixed address handed to TE2_InitializeEntity. S3 = 768 is the starting
                // offset that the loop lowers by 64 for each particle.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 2272);
                c.S3 = 768;
                c.RA = 0x801C5924;
                TE2_InitializeEntity(c, m);
                // S0 = base + 52 * index, built as 3i, 12i, 13i, then 52i. For index 2 it is base
                // + 104. S0 points into the record rather than at its start, so fields are reached
                // at offsets from -46 up to 0.
                c.A0 = 2148007936;
                c.A0 = (uint)(c.A0 + 27342);
                c.V0 = (uint)((uint)c.S2 << 1);
                c.V0 = (uint)(c.V0 + c.S2);
                c.V0 = (uint)((uint)c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.S2);
                // The index is kept at +100 so the update step at L5 and TE2_DestroyEntity can
                // find the same block again.
                ram.WriteU32(c.S1 + 100, c.S2);
                c.S2 = 12;
                c.V0 = (uint)((uint)c.V0 << 2);
                c.S0 = (uint)(c.V0 + c.A0);
                // S4, the halfword at +48, chooses which mirrored offset feeds TE2_UnkEntityFunc0
                // and the sign of the motion set after the loop.
                c.S4 = ram.ReadU16(c.S1 + 48);
                c.V0 = 1;
                // +60 = 1 arms the work at L4, and +124 = 48 is the lifetime that step 1 counts
                // down. +70, +71 and +36 get starting values that later code rewrites or copies.
                ram.WriteU16(c.S1 + 60, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 48;
                ram.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 8;
                ram.WriteU8(c.S1 + 71, (byte)(c.V0 & 0xFF));
                c.V0 = 192;
                ram.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
                c.V0 = ram.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                ram.WriteU16(c.S1 + 84, 0);
                ram.WriteU8(c.S1 + 70, 0);
                // Sets bit 0x800000 in the flag word at +52. TE2_DestroyEntity tests this bit to
                // decide whether the index at +100 must be handed back.
                c.V0 = (uint)(c.V0 | c.V1);
                ram.WriteU32(c.S1 + 52, c.V0);
                // Fills twelve records: S2 counts from 12 down to 0, and S0 advances 52 bytes per
                // record.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.RA = 0x801C5990;
                    Random_te2(c, m);
                    // The halfword at S0-42 becomes object halfword +2 plus (random & 7) - 5, a
                    // jitter of -5..+2. S0-40 gets the same treatment from +6.
                    c.V0 = (uint)(c.V0 & 0x7);
                    c.V1 = ram.ReadU16(c.S1 + 2);
                    c.V0 = (uint)(c.V0 - 5);
                    c.V1 = (uint)(c.V1 + c.V0);
                    ram.WriteU16(c.S0 - 42, (ushort)(c.V1 & 0xFFFF));
                    c.RA = 0x801C59A8;
                    Random_te2(c, m);
                    c.V1 = 4;
                    c.V0 = (uint)(c.V0 & 0x7);
                    c.A0 = ram.ReadU16(c.S1 + 6);
                    c.V0 = (uint)(c.V0 - 5);
                    // Clears the accumulators at S0-34 and S0-30 and sets both byte counters at
                    // S0-38 and S0-37 to 4. The update loop later reads and decrements these
                    // counters.
                    ram.WriteU32(c.S0 - 34, 0);
                    ram.WriteU32(c.S0 - 30, 0);
                    ram.WriteU8(c.S0 - 38, (byte)(c.V1 & 0xFF));
                    ram.WriteU8(c.S0 - 37, (byte)(c.V1 & 0xFF));
                    c.A0 = (uint)(c.A0 + c.V0);
                    // The first argument to TE2_UnkEntityFunc0 is S3 + 3264 when S4 is set, and
                    // 2880 - S3 otherwise, which mirrors the two cases about 3072. With S3 = 768
                    // these are 4032 and 2112, and after eleven steps of -64 they reach 3328 and
                    // 2816. Both branches make the random draw that feeds A1.
                    if (c.S4 == 0)
                    {
                        ram.WriteU16(c.S0 - 40, (ushort)(c.A0 & 0xFFFF));
                    }
                    else
                    {
                        ram.WriteU16(c.S0 - 40, (ushort)(c.A0 & 0xFFFF));
                        c.RA = 0x801C59DC;
                        Random_te2(c, m);
                        c.A0 = (uint)(c.S3 + 3264);
                        goto L0;
                    }
                    c.RA = 0x801C59EC;
                    Random_te2(c, m);
                    c.A0 = 2880;
                    c.A0 = (uint)(c.A0 - c.S3);
                    L0:;
                    // A1 = 384 + 16 * (random & 15), one of sixteen values from 384 to 624.
                    c.V0 = (uint)(c.V0 & 0xF);
                    c.V0 = (uint)((uint)c.V0 << 4);
                    c.A1 = (uint)(c.V0 + 384);
                    c.RA = 0x801C5A04;
                    TE2_UnkEntityFunc0(c, m);
                    // Copies the object's words at +8 and +12, read after the helper returns, into
                    // the record at S0-26 and S0-22.
                    c.V0 = ram.ReadU32(c.S1 + 8);
                    ram.WriteU32(c.S0 - 26, c.V0);
                    c.V0 = ram.ReadU32(c.S1 + 12);
                    c.A0 = ram.ReadU32(c.S0 - 26);
                    // Adding 63 to a negative value makes the arithmetic shift by 6 round toward
                    // zero like division by 64. For example, -100 becomes -37 >> 6 = -1 rather
                    // than -2. The negated quotient is stored at S0-10.
                    if ((int)c.A0 >= 0)
                    {
                        ram.WriteU32(c.S0 - 22, c.V0);
                    }
                    else
                    {
                        ram.WriteU32(c.S0 - 22, c.V0);
                        c.A0 = (uint)(c.A0 + 63);
                    }
                    // Multiplying by 0x2AAAAAAB, keeping HI, shifting right by 3 and subtracting
                    // the sign bit performs truncating division by 48. For 96, HI is 16 and 16 >>
                    // 3 = 2, so S0-6 becomes 3072 - 2 = 3070.
                    c.V0 = 715784192;
                    c.V1 = ram.ReadU32(c.S0 - 22);
                    c.V0 = (uint)(c.V0 | 43691);
                    ulong muldiv_0 = (ulong)((ulong)((long)(int)c.V1 * (long)(int)c.V0));
                    c.LO = (uint)(muldiv_0 & 0xFFFFFFFF); c.HI = (uint)(muldiv_0 >> 32);
                    c.S3 = (uint)(c.S3 - 64);
                    c.S2 = (uint)(c.S2 - 1);
                    c.V0 = (uint)((int)c.A0 >> (int)6);
                    c.V0 = (uint)(0 - c.V0);
                    c.V1 = (uint)((int)c.V1 >> (int)31);
                    ram.WriteU32(c.S0 - 10, c.V0);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> (int)3);
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = (uint)(0 - c.V0);
                    c.V0 = (uint)(c.V0 + 3072);
                    ram.WriteU32(c.S0 - 6, c.V0);
                    c.RA = 0x801C5A6C;
                    // Both S0-16 and S0-18 get 7 + (random & 7), a value from 7 to 14. S0-18 is
                    // the live countdown, and S0-16 is the reload value the update loop copies
                    // back.
                    Random_te2(c, m);
                    c.V0 = (uint)(c.V0 & 7);
                    c.V0 = (uint)(c.V0 + 7);
                    ram.WriteU16(c.S0 - 16, (ushort)(c.V0 & 0xFFFF));
                    ram.WriteU16(c.S0 - 18, (ushort)(c.V0 & 0xFFFF));
                    // Sets fixed bytes 128, 0 and 16 at S0-46, S0-45 and S0-44, and halfword 2 at
                    // S0. S0-12 copies object halfword +36, which was just set to 192.
                    c.V0 = 128;
                    ram.WriteU8(c.S0 - 46, (byte)(c.V0 & 0xFF));
                    c.V0 = 16;
                    ram.WriteU8(c.S0 - 44, (byte)(c.V0 & 0xFF));
                    ram.WriteU8(c.S0 - 45, 0);
                    c.V1 = ram.ReadU16(c.S1 + 36);
                    c.V0 = 2;
                    ram.WriteU16(c.S0, (ushort)(c.V0 & 0xFFFF));
                    // The store to S0-12 is made on both paths, so the last record is complete
                    // before the loop exits.
                    if (c.S2 == 0)
                    {
                        ram.WriteU16(c.S0 - 12, (ushort)(c.V1 & 0xFFFF));
                        break;
                    }
                    ram.WriteU16(c.S0 - 12, (ushort)(c.V1 & 0xFFFF));
                    c.S0 = (uint)(c.S0 + 52);
                }
                // After the loop, word +8 and its per-pass change at +128 get opposite signs. S4
                // zero gives +8 = 0xFFFEC000 (-81920) and +128 = 512. S4 set gives +8 = 81920 and
                // +128 = -512. Word +12 is then cleared.
                if (c.S4 == 0)
                {
                    c.V0 = 65536;
                }
                else
                {
                    c.V0 = 65536;
                    c.V0 = (uint)(c.V0 | 16384);
                    ram.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 4294966784;
                    goto L1;
                }
                c.V0 = 4294836224;
                c.V0 = (uint)(c.V0 | 49152);
                ram.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 512;
                L1:;
                ram.WriteU32(c.S1 + 128, c.V0);
                ram.WriteU32(c.S1 + 12, 0);
            }
            // The seeding step returns here, so no record update runs on the frame the block is
            // set up.
            goto L6;
            L2:;
            // Step 1 decrements the lifetime at +124 from 48. When it reaches 0, control falls
            // into L3, which destroys the object and returns.
            c.V0 = ram.ReadU16(c.S1 + 124);
            c.V0 = (uint)(c.V0 - 1);
            ram.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(c.V0 & 0xFFFF);
            if (c.V0 != 0)
            {
                goto L4;
            }
            L3:;
            c.A0 = c.S1;
            c.RA = 0x801C5B04;
            TE2_DestroyEntity(c, m);
            goto L6;
            L4:;
            // +60 stays set only when the global bit 0x2000000 is set, the lifetime is at least 17
            // and byte +72 is zero. Every other path through this block clears it.
            c.V0 = ram.ReadU16(c.S1 + 60);
            if (c.V0 == 0)
            {
                c.V1 = 33554432;
            }
            else
            {
                c.V1 = 33554432;
                // Tests bit 0x2000000 of a global word. When the bit is clear, only the clear of
                // +60 at the end of this block runs.
                c.V0 = 2147942400;
                c.V0 = ram.ReadU32(c.V0 + 10720);
                c.V0 = (uint)(c.V0 & c.V1);
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    // Adds +128 into +8 on each pass through here. Starting from 81920 with -512,
                    // the word reaches 0 after 160 passes.
                    c.V0 = ram.ReadU32(c.S1 + 8);
                    c.V1 = ram.ReadU32(c.S1 + 128);
                    // Remembers halfword +2, calls func_801C610C, then takes the absolute
                    // difference of +2 before and after, with the sign judged on the low 16 bits.
                    // Old 10 and new 13 give 3.
                    c.S0 = ram.ReadU16(c.S1 + 2);
                    c.V0 = (uint)(c.V0 + c.V1);
                    ram.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 0x801C5B4C;
                    func_801C610C(c, m);
                    c.V0 = ram.ReadU16(c.S1 + 2);
                    c.V1 = (uint)(c.S0 - c.V0);
                    c.V0 = (uint)((uint)c.V1 << 16);
                    if ((int)c.V0 >= 0)
                    {
                        c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = (uint)(0 - c.V1);
                    }
                    c.V0 = ram.ReadU16(c.S1 + 124);
                    // While the lifetime is 17 or more, the difference accumulates into +126. Then
                    // +70 = +126 >> 1 and +71 = (+126 >> 2) + 8, stored as bytes, so +126 = 40
                    // gives 20 and 18. Below 17, +60 is cleared instead.
                    c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 126);
                        c.V0 = (uint)(c.S0 + c.V0);
                        ram.WriteU16(c.S1 + 126, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = ram.ReadU16(c.S1 + 126);
                        c.V1 = ram.ReadU16(c.S1 + 126);
                        c.V0 = (uint)((int)c.V0 >> (int)1);
                        c.V1 = (uint)((int)c.V1 >> (int)2);
                        c.V1 = (uint)(c.V1 + 8);
                        ram.WriteU8(c.S1 + 70, (byte)(c.V0 & 0xFF));
                        ram.WriteU8(c.S1 + 71, (byte)(c.V1 & 0xFF));
                    }
                    else
                    {
                        ram.WriteU16(c.S1 + 60, 0);
                    }
                    // When byte +72 is zero, control jumps to L5 and skips the final clear of +60.
                    c.V0 = ram.ReadU8(c.S1 + 72);
                    if (c.V0 == 0)
                    {
                        goto L5;
                    }
                    c.V1 = 2147942400;
                    c.V1 = (uint)(c.V1 + 10794);
                    // A global halfword acts as a one-shot latch. The first pass sets it to 1,
                    // writes 8 to the next global halfword, and calls a function pointer with 60
                    // and 4. A nonzero result doubles that 8 to 16.
                    c.V0 = ram.ReadU16(c.V1);
                    if (c.V0 != 0)
                    {
                        c.A0 = 60;
                    }
                    else
                    {
                        c.A0 = 60;
                        c.V0 = 1;
                        ram.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                        c.V1 = 2147745792;
                        c.V1 = ram.ReadU32(c.V1 - 14496);
                        c.V0 = 8;
                        c.At = 2147942400;
                        ram.WriteU16(c.At + 10796, (ushort)(c.V0 & 0xFFFF));
                        c.A1 = 4;
                        c.RA = 0x801C5BFC;
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0)
                        {
                            c.V0 = 2147942400;
                            c.V0 = ram.ReadU16(c.V0 + 10796);
                            c.V0 = (uint)((uint)c.V0 << 1);
                            c.At = 2147942400;
                            ram.WriteU16(c.At + 10796, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                    // A global word is incremented on every pass that gets here, whether or not
                    // the latch was already set.
                    c.V1 = 2147942400;
                    c.V1 = (uint)(c.V1 + 10724);
                    c.V0 = ram.ReadU32(c.V1);
                    c.V0 = (uint)(c.V0 + 1);
                    ram.WriteU32(c.V1, c.V0);
                }
                ram.WriteU16(c.S1 + 60, 0);
            }
            L5:;
            // Recomputes base + 52 * index from +100 for the same block as the seeding step. This
            // base is 18 bytes lower, so A2 = S0 - 18, and for example A2-24 is the field seeded
            // at S0-42.
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 + 27324);
            c.V1 = ram.ReadU32(c.S1 + 100);
            c.S2 = 12;
            c.V0 = (uint)((uint)c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.A2 = (uint)(c.V0 + c.A0);
            // Updates twelve records. It copies halfwords -24 and -22 into -14 and -10 and adds
            // the rates at +8 and +12 into -8 and -4. It then adds -8 and -4 into -16 and -12.
            // With rate -1 and zeros elsewhere, -16 goes to -1, then -3.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.A2 - 24);
                c.V1 = ram.ReadU16(c.A2 - 22);
                c.A0 = ram.ReadU32(c.A2 + 8);
                c.A1 = ram.ReadU32(c.A2 + 12);
                ram.WriteU16(c.A2 - 14, (ushort)(c.V0 & 0xFFFF));
                c.V0 = ram.ReadU32(c.A2 - 8);
                ram.WriteU16(c.A2 - 10, (ushort)(c.V1 & 0xFFFF));
                c.V1 = ram.ReadU32(c.A2 - 4);
                c.V0 = (uint)(c.V0 + c.A0);
                ram.WriteU32(c.A2 - 8, c.V0);
                c.V0 = ram.ReadU32(c.A2 - 16);
                c.A0 = ram.ReadU32(c.A2 - 8);
                c.V1 = (uint)(c.V1 + c.A1);
                ram.WriteU32(c.A2 - 4, c.V1);
                c.V1 = ram.ReadU32(c.A2 - 12);
                c.A1 = ram.ReadU32(c.A2 - 4);
                c.V0 = (uint)(c.V0 + c.A0);
                ram.WriteU32(c.A2 - 16, c.V0);
                c.A0 = ram.ReadU16(c.A2 - 14);
                c.V0 = ram.ReadU16(c.A2);
                c.V1 = (uint)(c.V1 + c.A1);
                ram.WriteU32(c.A2 - 12, c.V1);
                c.V1 = ram.ReadU16(c.A2 - 10);
                // The halfword at A2 is the countdown seeded with 7..14. Only when it reaches 0 is
                // byte -20 consulted.
                c.V0 = (uint)(c.V0 - 1);
                ram.WriteU16(c.A2, (ushort)(c.V0 & 0xFFFF));
                c.V0 = (uint)((uint)c.V0 << 16);
                ram.WriteU16(c.A2 - 24, (ushort)(c.A0 & 0xFFFF));
                if (c.V0 != 0)
                {
                    ram.WriteU16(c.A2 - 22, (ushort)(c.V1 & 0xFFFF));
                }
                else
                {
                    ram.WriteU16(c.A2 - 22, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = ram.ReadU8(c.A2 - 20);
                    // While byte -20 is nonzero, it and byte -19 drop by 1 (adding 255 to a byte
                    // subtracts 1) and the countdown reloads from A2+2. Halfwords -24 and -22 grow
                    // by 1 when the new -20 is even, so starting from 4 they grow twice. Once -20
                    // is 0 there is no reload, and the next decrement wraps the countdown to
                    // 0xFFFF.
                    if (c.V0 != 0)
                    {
                        c.V0 = ram.ReadU8(c.A2 - 19);
                        c.V1 = ram.ReadU8(c.A2 - 20);
                        c.V0 = (uint)(c.V0 - 1);
                        c.V1 = (uint)(c.V1 + 255);
                        ram.WriteU8(c.A2 - 20, (byte)(c.V1 & 0xFF));
                        c.V1 = (uint)(c.V1 & 1);
                        if (c.V1 != 0)
                        {
                            ram.WriteU8(c.A2 - 19, (byte)(c.V0 & 0xFF));
                        }
                        else
                        {
                            ram.WriteU8(c.A2 - 19, (byte)(c.V0 & 0xFF));
                            c.V0 = ram.ReadU16(c.A2 - 24);
                            c.V1 = ram.ReadU16(c.A2 - 22);
                            c.V0 = (uint)(c.V0 + 1);
                            c.V1 = (uint)(c.V1 + 1);
                            ram.WriteU16(c.A2 - 24, (ushort)(c.V0 & 0xFFFF));
                            ram.WriteU16(c.A2 - 22, (ushort)(c.V1 & 0xFFFF));
                        }
                        c.V0 = ram.ReadU16(c.A2 + 2);
                        ram.WriteU16(c.A2, (ushort)(c.V0 & 0xFFFF));
                    }
                }
                c.S2 = (uint)(c.S2 - 1);
                if (c.S2 == 0)
                {
                    break;
                }
                c.A2 = (uint)(c.A2 + 52);
            }
            c.A2 = (uint)(c.A2 + 52);
            L6:;
            // L6 is the single exit: it restores the spilled registers and pops the 40-byte frame.
            c.RA = ram.ReadU32(c.SP + 36);
            c.S4 = ram.ReadU32(c.SP + 32);
            c.S3 = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (c.SP + 40);
        }
        /// <summary>
        /// If flag 0x800000 at +52 is set, this passes word +100 to a routine reached through a
        /// global function pointer. It then zeroes 47 words (188 bytes) from the slot start. The
        /// flag test must come first, because the zeroing erases both +52 and +100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_DestroyEntity(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.SP = (c.SP - 24);
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            c.V0 = ram.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14672);
                c.A0 = ram.ReadU32(c.S0 + 100);
                c.RA = 0x801C5D90;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            // V1 counts stores, and the loop ends after the 47th word, leaving A0 on the last word
            // written.
            while (true)
            {
                Interrupts.Poll(c, m);
                ram.WriteU32(c.A0, 0);
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = (uint)(c.A0 + 4);
            }
            c.A0 = (uint)(c.A0 + 4);
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (c.SP + 24);
        }
        /// <summary>
        /// Destroys each 188-byte slot from the given index to a fixed end address. The index is
        /// sign-extended from 16 bits and scaled as ((3i &lt;&lt; 4) - i) &lt;&lt; 2 = 188i, so
        /// index 3 lands 564 bytes in. The end is 47940 bytes past the table base, 255 slots, so an
        /// index of 255 or more skips the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.SP = (c.SP - 32);
            c.A0 = (uint)((uint)c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> (int)16);
            c.V0 = (uint)((uint)c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)((uint)c.V0 << 4);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.V1 = 2147942400;
            c.V1 = (uint)(c.V1 + 11912);
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 - 5684);
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            ram.WriteU32(c.SP + 24, c.RA);
            // S1 is spilled on both paths, but only the loop path loads it with the end address.
            if (c.V0 == 0)
            {
                ram.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                ram.WriteU32(c.SP + 20, c.S1);
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801C5E18;
                    TE2_DestroyEntity(c, m);
                    c.S0 = (uint)(c.S0 + 188);
                    c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (c.SP + 32);
        }
        /// <summary>
        /// Uses halfword +50 as a 1-based id n and sets bit (n-1) &amp; 31 of word (n-1) &gt;&gt; 5
        /// in a global bitmap. Id 40 sets bit 7 of the second word, 4 bytes past the base. Id 0
        /// returns without touching the bitmap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_PreventEntityFromRespawning(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.A0 = ram.ReadU16(c.A0 + 50);
            if (c.A0 == 0)
            {
                c.A0 = (uint)(c.A0 - 1);
                return;
            }
            c.A0 = (uint)(c.A0 - 1);
            c.V1 = (uint)((uint)c.A0 >> 5);
            c.V1 = (uint)(c.V1 & 0xFFFF);
            c.V0 = 2148073472;
            c.V0 = (uint)(c.V0 + 28376);
            c.V1 = (uint)((uint)c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.A0 = (uint)(c.A0 & 31);
            c.V0 = 1;
            c.A1 = ram.ReadU32(c.V1);
            c.V0 = (uint)((uint)c.V0 << ((int)c.A0 & 31));
            c.V0 = (uint)(c.V0 | c.A1);
            ram.WriteU32(c.V1, c.V0);
        }
        /// <summary>
        /// Steps a table of byte pairs (duration, value) at A0 for the object in A1. +80 is the
        /// pair index, +82 the remaining duration and +86 the current value. It returns 0 after a
        /// restart or a stop, 1 while counting down, and 129 (128 | 1) when a new pair loads.
        /// Duration 0 restarts at pair 0 without decrementing, and 0xFF stops with the fields
        /// unchanged. For example, pair 3,5 loads duration 3, decrements it to 2, sets value 5 and
        /// returns 129.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_AnimateEntity(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.A3 = 0;
            c.V0 = ram.ReadU16(c.A1 + 80);
            c.V1 = (uint)(short)ram.ReadU16(c.A1 + 82);
            c.V0 = (uint)((uint)c.V0 << 1);
            c.V0 = (uint)(c.V0 & 0xFFFF);
            if (c.V1 != 0)
            {
                c.A2 = (uint)(c.A0 + c.V0);
            }
            else
            {
                c.A2 = (uint)(c.A0 + c.V0);
                c.V1 = ram.ReadU8(c.A2);
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                }
                else
                {
                    c.V0 = 255;
                    if (c.V1 != c.V0)
                    {
                        c.A3 = 128;
                    }
                    else
                    {
                        c.A3 = 128;
                        c.V0 = 0;
                        return;
                    }
                    c.V0 = ram.ReadU8(c.A2);
                    c.A2 = (uint)(c.A2 + 1);
                    ram.WriteU16(c.A1 + 82, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = ram.ReadU8(c.A2);
                    c.V0 = ram.ReadU16(c.A1 + 80);
                    c.A2 = (uint)(c.A2 + 1);
                    c.V0 = (uint)(c.V0 + 1);
                    ram.WriteU16(c.A1 + 80, (ushort)(c.V0 & 0xFFFF));
                    ram.WriteU16(c.A1 + 86, (ushort)(c.V1 & 0xFFFF));
                    goto L0;
                }
                c.A2 = c.A0;
                ram.WriteU16(c.A1 + 80, 0);
                ram.WriteU16(c.A1 + 82, 0);
                c.V1 = ram.ReadU8(c.A2);
                c.V0 = 0;
                ram.WriteU16(c.A1 + 82, (ushort)(c.V1 & 0xFFFF));
                c.V1 = ram.ReadU16(c.A1 + 80);
                c.A0 = ram.ReadU8(c.A2 + 1);
                c.V1 = (uint)(c.V1 + 1);
                ram.WriteU16(c.A1 + 80, (ushort)(c.V1 & 0xFFFF));
                ram.WriteU16(c.A1 + 86, (ushort)(c.A0 & 0xFFFF));
                return;
            }
            // L0 decrements the duration and rereads the byte just behind A2. That byte is the
            // current pair's value whether A2 was just advanced or not, because the index already
            // points past the current pair.
            L0:;
            c.V1 = ram.ReadU16(c.A1 + 82);
            c.V0 = (uint)(c.A3 | 1);
            c.V1 = (uint)(c.V1 - 1);
            ram.WriteU16(c.A1 + 82, (ushort)(c.V1 & 0xFFFF));
            c.V1 = ram.ReadU8(c.A2 - 1);
            c.V0 = (uint)(c.V0 & 255);
            ram.WriteU16(c.A1 + 86, (ushort)(c.V1 & 0xFFFF));
        }
        /// <summary>
        /// Steps pairs the same way as TE2_AnimateEntity, with A1 as the object, but adds an extra
        /// delay held in byte +187 to every duration read. The delay is rerolled only on a restart,
        /// as (random * (A2 &amp; 255)) &gt;&gt; 8. With A2 = 16 and a random value of 128 the
        /// delay is 8. Sums are stored as halfwords, so durations can exceed 255. It returns 0, 1
        /// or 129 like its sibling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5F40_te2(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            // Spills S0–S2 and RA because Random_te2 is called on the restart path and the table,
            // object and range must survive it.
            c.SP = (c.SP - 32);
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            ram.WriteU32(c.SP + 28, c.RA);
            ram.WriteU32(c.SP + 24, c.S2);
            ram.WriteU32(c.SP + 20, c.S1);
            c.V0 = ram.ReadU16(c.S0 + 80);
            c.A1 = 0;
            c.V0 = (uint)((uint)c.V0 << 1);
            c.V0 = (uint)(c.V0 & 0xFFFF);
            c.S1 = (uint)(c.A0 + c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 82);
            if (c.V0 != 0)
            {
                c.S2 = c.A2;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = ram.ReadU8(c.S1);
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                }
                else
                {
                    c.V0 = 255;
                    if (c.V1 != c.V0)
                    {
                        c.A1 = 128;
                    }
                    else
                    {
                        c.A1 = 128;
                        c.V0 = 0;
                        goto L1;
                    }
                    c.V0 = ram.ReadU8(c.S1);
                    c.S1 = (uint)(c.S1 + 1);
                    c.V1 = ram.ReadU8(c.S0 + 187);
                    c.V0 = (uint)(c.V0 + c.V1);
                    ram.WriteU16(c.S0 + 82, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = ram.ReadU8(c.S1);
                    c.V0 = ram.ReadU16(c.S0 + 80);
                    c.S1 = (uint)(c.S1 + 1);
                    c.V0 = (uint)(c.V0 + 1);
                    ram.WriteU16(c.S0 + 80, (ushort)(c.V0 & 0xFFFF));
                    ram.WriteU16(c.S0 + 86, (ushort)(c.V1 & 0xFFFF));
                    goto L0;
                }
                c.S1 = c.A0;
                ram.WriteU16(c.S0 + 80, 0);
                ram.WriteU16(c.S0 + 82, 0);
                c.RA = 0x801C5FE0;
                Random_te2(c, m);
                c.V1 = (uint)(c.S2 & 255);
                ulong muldiv_0 = (ulong)((ulong)((long)(int)c.V1 * (long)(int)c.V0));
                c.LO = (uint)(muldiv_0 & 0xFFFFFFFF); c.HI = (uint)(muldiv_0 >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> (int)8);
                ram.WriteU8(c.S0 + 187, (byte)(c.V0 & 0xFF));
                c.V1 = ram.ReadU8(c.S1);
                c.A0 = ram.ReadU8(c.S0 + 187);
                c.V0 = 0;
                c.V1 = (uint)(c.V1 + c.A0);
                ram.WriteU16(c.S0 + 82, (ushort)(c.V1 & 0xFFFF));
                c.V1 = ram.ReadU16(c.S0 + 80);
                c.A0 = ram.ReadU8(c.S1 + 1);
                c.V1 = (uint)(c.V1 + 1);
                ram.WriteU16(c.S0 + 80, (ushort)(c.V1 & 0xFFFF));
                ram.WriteU16(c.S0 + 86, (ushort)(c.A0 & 0xFFFF));
                goto L1;
            }
            L0:;
            c.V1 = ram.ReadU16(c.S0 + 82);
            c.V0 = (uint)(c.A1 | 1);
            c.V1 = (uint)(c.V1 - 1);
            ram.WriteU16(c.S0 + 82, (ushort)(c.V1 & 0xFFFF));
            c.V1 = ram.ReadU8(c.S1 - 1);
            c.V0 = (uint)(c.V0 & 255);
            ram.WriteU16(c.S0 + 86, (ushort)(c.V1 & 0xFFFF));
            L1:;
            c.RA = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (c.SP + 32);
        }
        /// <summary>
        /// Returns in V0 the gap between halfword +2 of the object whose pointer sits in a global
        /// word and halfword +2 of the first 188-byte slot. That slot is at the table base used by
        /// TE2_DestroyEntitiesFromIndex. The sign is tested on the low 16 bits before negating,
        /// then the result is sign-extended: 100 - 300 = -200 gives 200.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_GetDistanceToPlayerX(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 - 15764);
            c.V1 = ram.ReadU16(c.V0 + 2);
            c.V0 = 2147942400;
            c.V0 = ram.ReadU16(c.V0 + 11914);
            c.V1 = (uint)(c.V1 - c.V0);
            c.V0 = (uint)((uint)c.V1 << 16);
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = (uint)(0 - c.V1);
            }
            c.V0 = (uint)((uint)c.A0 << 16);
            c.V0 = (uint)((int)c.V0 >> (int)16);
        }
        /// <summary>
        /// Computes the same gap for halfword +6, but both sides are sign-extended first and the
        /// absolute value is taken on the 32-bit difference. That way -30000 and 30000 give 60000
        /// rather than wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6094(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 - 15764);
            c.V1 = (uint)(short)ram.ReadU16(c.V0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 11918);
            c.V0 = (uint)(c.V1 - c.V0);
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(0 - c.V0);
            }
        }
        /// <summary>
        /// Returns a 2-bit code in V0. Bit 0 is set when the first slot's halfword +2 is less than
        /// the pointed-to object's +2, and bit 1 when the same holds for +6, both compared signed.
        /// A slot at (10, 50) against an object at (20, 40) gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_GetSideToPlayer(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.A0 = 2147942400;
            c.A0 = ram.ReadU32(c.A0 - 15764);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 11914);
            c.V1 = (uint)(short)ram.ReadU16(c.A0 + 2);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)ram.ReadU16(c.A0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 11918);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = (uint)(c.A1 | 2);
            }
            c.V0 = c.A0;
        }
        /// <summary>
        /// Adds the words at +8 and +12 of the object reached through the global pointer to its
        /// words at +0 and +4. TE2_EntityEnemyBlood measures the change in its own object's
        /// halfword +2 across this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C610C(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 - 15764);
            c.V1 = ram.ReadU32(c.V0);
            c.A1 = ram.ReadU32(c.V0 + 8);
            c.A0 = ram.ReadU32(c.V0 + 4);
            c.A2 = ram.ReadU32(c.V0 + 12);
            c.V1 = (uint)(c.V1 + c.A1);
            c.A0 = (uint)(c.A0 + c.A2);
            ram.WriteU32(c.V0, c.V1);
            ram.WriteU32(c.V0 + 4, c.A0);
        }
    }
}
