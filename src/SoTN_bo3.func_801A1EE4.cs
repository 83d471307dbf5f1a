/*
 * Runs one update of an entity that owns a linked chain of 52-byte records in the table at
 * 0x80080000 + 28652, driven by the step halfword at entity offset 44. Step 0 (func_801A1EE4_Init)
 * obtains a chain through a function pointer and lays out each record: even ones go through
 * func_801A1EE4_EvenPrim, and odd ones are copied from the preceding even one. It also spawns a
 * second entity and seeds the words at +12 and +124. Step 1 adds [+124] to [+12] until the sum
 * passes 0x28000, and step 2 destroys the entity once the first record's byte at +4 falls below 9.
 * On each call the entity survives, a common tail shifts and fades every record. The helpers share
 * state only through CpuContext registers: S1 holds the entity, S2 to S6 are filled from the
 * halfword at +48 before dispatch, and Init sets T0 to T9 before calling EvenPrim, so this order
 * of steps matters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Entry point of the update, with the entity pointer in A0. RA and S0 to S6 are saved in a
        /// 56-byte frame on the emulated stack and restored at the end, so every path must fall
        /// through to the epilogue rather than return early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1EE4(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Set by step 0 when no chain could be obtained, or by step 2 when the fade has
            // finished. When it is true, the common tail is skipped and the entity is destroyed
            // instead.
            bool destroy = false;

            // prologue: 56-byte frame
            c.SP -= 56;
            ram.WriteU32(c.SP + 28, c.S1);
            // S1 keeps the entity pointer for the whole call, including inside the helpers, which
            // address all entity fields relative to S1.
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 52, c.RA);
            ram.WriteU32(c.SP + 48, c.S6);
            ram.WriteU32(c.SP + 44, c.S5);
            ram.WriteU32(c.SP + 40, c.S4);
            ram.WriteU32(c.SP + 36, c.S3);
            ram.WriteU32(c.SP + 32, c.S2);
            ram.WriteU32(c.SP + 24, c.S0);

            // The halfword at +48 packs four fields. For example, 0x3A45 yields S2 = bits 15-11 =
            // 7, S5 = bits 10-8 = 2, S4 = bits 7-5 = 2 and, after the later mask, S3 = bits 3-0 =
            // 5.
            c.S3 = ram.ReadU16(c.S1 + 48);
            // S6 is a fixed base whose halfword at +14 feeds both the reference value Init stores
            // at +130 and the per-call shift in the tail.
            c.S6 = 0x80070000;
            c.S6 += 12420;
            c.V0 = c.S3 & 0xFFFF;
            c.S2 = c.V0 >> 11;
            c.V1 = c.V0 >> 8;
            c.S5 = c.V1 & 7;
            c.V0 = c.V0 >> 5;
            c.S4 = c.V0 & 7;

            // The step is read unsigned, so the less-than-2 test below can only mean step 0. Any
            // step above 2 does no step work and goes straight to the common tail.
            c.V1 = ram.ReadU16(c.S1 + 44);     // step
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // Both branches cut S3 to its low four bits before anything reads it, which gives
                // Init an index of 0 to 15 into its table of word pairs.
                c.S3 &= 0x0F;

                // step 1: accumulate [+124] into [+12], next step once it passes 0x28000
                c.A0 = c.S1;
                // RA is overwritten before every call; the caller's value is safe in the frame and
                // comes back in the epilogue.
                c.RA = 0x801A2600;
                func_801A9ED0(c, m);
                // The limit is 0x20000 | 0x8000 = 0x28000, compared signed. With [+12] = 0x27000
                // and [+124] = 0x2000, the sum 0x29000 exceeds it, so the sum is stored and the
                // step becomes 2 in the same call.
                c.V0 = 0x20000;
                c.V1 = ram.ReadU32(c.S1 + 12);
                c.A0 = ram.ReadU32(c.S1 + 124);
                c.V0 |= 0x8000;
                c.V1 = c.V1 + c.A0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    // At or below the limit the sum is still stored, so [+12] grows by [+124] on
                    // every call while in step 1.
                    ram.WriteU32(c.S1 + 12, c.V1);
                }
                else
                {
                    ram.WriteU32(c.S1 + 12, c.V1);
                    c.V0 = ram.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 44, (ushort)c.V0);
                }
            }
            else
            {
                c.S3 &= 0x0F;
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                        destroy = func_801A1EE4_Init(c, m, ram);
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // step 2: remove the entity once the primitive's byte at +4 drops below 9
                        c.A0 = c.S1;
                        c.RA = 0x801A263C;
                        func_801A9ED0(c, m);
                        // [+100] holds the index of the first record, stored by Init. The shifts
                        // and adds form 3x, 12x, 13x and then 52x, turning it into a byte offset;
                        // index 3 gives 156.
                        c.V0 = ram.ReadU32(c.S1 + 100);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.At = 0x80080000;
                        c.At = c.At + c.V1;
                        // Base + 28656 is the table base 28652 plus 4, so this reads byte +4 of
                        // the first record. Only the even-record fade in the tail lowers it, and
                        // only after byte +42 is below 9.
                        c.V0 = ram.ReadU8(c.At + 28656);
                        c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                        // With Init's starting values of 128 at +42 and 255 at +4..+18, byte +42
                        // drops by 4 per call and reaches 8 on the 30th. Byte +18 then drops by 8
                        // per call from 255 down to 7 and is copied to +4, so this test turns true
                        // when +4 reads 7.
                        destroy = c.V0 != 0;
                    }
                }
            }

            if (destroy)
            {
                c.A0 = c.S1;
                c.RA = 0x801A267C;
                // The epilogue still runs after this, so the saved registers are restored for a
                // destroyed entity too.
                DestroyEntity_bo3(c, m);
            }
            else
            {
                // common tail: shift the primitives by the scroll offset and fade their colours
                c.V0 = ram.ReadU16(c.S1 + 130);
                c.V1 = ram.ReadU16(c.S1 + 6);
                c.A0 = ram.ReadU16(c.S6 + 14);
                c.V0 = c.V0 - c.V1;
                c.V1 = ram.ReadU32(c.S1 + 100);
                // T3 is the reference at +130 minus the current [+6] and [S6+14], so it measures
                // how far their sum has moved since Init. A reference of 200 with [+6] = 150 and
                // [S6+14] = 60 gives T3 = -10, which adds 10 to each shifted halfword.
                c.T3 = c.V0 - c.A0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                // T0 counts records along the chain, and its low bit picks the even or odd fade,
                // matching the parity Init used when laying the records out.
                c.T0 = 0;
                if (c.A3 != 0)
                {
                    while (true)
                    {
                        // Interrupts are polled once per record, so a long chain still lets
                        // pending interrupts run.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Halfwords +34 and +46 are set by Init and never written here. Only their
                        // shifted copies at +10 and +22 change, so the shift does not add up
                        // across calls.
                        c.V0 = ram.ReadU16(c.A3 + 34);
                        c.V1 = ram.ReadU16(c.A3 + 46);
                        c.V0 = c.V0 - c.T3;
                        c.V1 = c.V1 - c.T3;
                        ram.WriteU16(c.A3 + 10, (ushort)c.V0);
                        c.V0 = c.T0 & 1;
                        ram.WriteU16(c.A3 + 22, (ushort)c.V1);
                        if (c.V0 == 0)
                        {
                            // Even records: byte +42 drops by 4 only while it is at least 8, so
                            // from 128 it settles at 4. The value is mirrored into the bytes +41,
                            // +40, +30, +29 and +28.
                            c.V0 = ram.ReadU8(c.A3 + 42);
                            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = ram.ReadU8(c.A3 + 42);
                                c.V0 = c.V0 + 252;  // -4
                                ram.WriteU8(c.A3 + 42, (byte)c.V0);
                            }
                            c.V1 = ram.ReadU8(c.A3 + 42);
                            c.V0 = ram.ReadU8(c.A3 + 42);
                            // The second group, +18 mirrored to +17, +16, +6, +5 and +4, starts
                            // fading only once byte +42 is below 9. It drops by 8 while at least
                            // 8, so from 255 it ends at 7.
                            c.V1 = (uint)(c.V1 < 9u ? 1 : 0);
                            ram.WriteU8(c.A3 + 41, (byte)c.V0);
                            ram.WriteU8(c.A3 + 40, (byte)c.V0);
                            ram.WriteU8(c.A3 + 30, (byte)c.V0);
                            ram.WriteU8(c.A3 + 29, (byte)c.V0);
                            ram.WriteU8(c.A3 + 28, (byte)c.V0);
                            if (c.V1 != 0)
                            {
                                c.V0 = ram.ReadU8(c.A3 + 18);
                                c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = ram.ReadU8(c.A3 + 18);
                                    c.V0 = c.V0 + 248;  // -8
                                    ram.WriteU8(c.A3 + 18, (byte)c.V0);
                                }
                                c.V0 = ram.ReadU8(c.A3 + 18);
                                ram.WriteU8(c.A3 + 17, (byte)c.V0);
                                ram.WriteU8(c.A3 + 16, (byte)c.V0);
                                ram.WriteU8(c.A3 + 6, (byte)c.V0);
                                ram.WriteU8(c.A3 + 5, (byte)c.V0);
                                ram.WriteU8(c.A3 + 4, (byte)c.V0);
                            }
                        }
                        else
                        {
                            // Odd records lower byte +42 by 4 while it is at least 4, so from
                            // Init's 96 it ends at 0. Their bytes +4..+18, zeroed by Init, are not
                            // touched here.
                            c.V0 = ram.ReadU8(c.A3 + 42);
                            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = ram.ReadU8(c.A3 + 42);
                                c.V0 = c.V0 + 252;  // -4
                                ram.WriteU8(c.A3 + 42, (byte)c.V0);
                            }
                            c.V0 = ram.ReadU8(c.A3 + 42);
                            ram.WriteU8(c.A3 + 41, (byte)c.V0);
                            ram.WriteU8(c.A3 + 40, (byte)c.V0);
                            ram.WriteU8(c.A3 + 30, (byte)c.V0);
                            ram.WriteU8(c.A3 + 29, (byte)c.V0);
                            ram.WriteU8(c.A3 + 28, (byte)c.V0);
                        }

                        c.A3 = ram.ReadU32(c.A3);  // [A3] = next
                        // The first word of each record links to the next; a zero link ends the
                        // walk after the current record has been updated.
                        if (c.A3 == 0) break;
                        c.T0 = c.T0 + 1;
                    }
                    c.T0 = c.T0 + 1;
                }
            }

            // epilogue
            c.RA = ram.ReadU32(c.SP + 52);
            c.S6 = ram.ReadU32(c.SP + 48);
            c.S5 = ram.ReadU32(c.SP + 44);
            c.S4 = ram.ReadU32(c.SP + 40);
            c.S3 = ram.ReadU32(c.SP + 36);
            c.S2 = ram.ReadU32(c.SP + 32);
            c.S1 = ram.ReadU32(c.SP + 28);
            c.S0 = ram.ReadU32(c.SP + 24);
            // Restoring SP last releases the 56-byte frame; the offsets above must match the ones
            // the prologue used.
            c.SP += 56;
        }

        // Step 0: allocate and lay out the primitive list, then spawn the companion entity.
        // Returns true when no primitives could be allocated and the entity has to go.
        static bool func_801A1EE4_Init(CpuContext c, IMemory m, PSMemory ram)
        {
            // S1, S2, S3, S4 and S6 are read here exactly as the caller set them, so this must
            // only be called from the step-0 branch after they are computed.
            c.A0 = 0x80180000;
            c.A0 += 1416;
            c.RA = 0x801A1F80;
            BO3_InitializeEntity(c, m);

            // A1 is 2 when S2 is 0 or S4 is 7 and 4 otherwise. It is passed with A0 = 4 to the
            // function pointer read from 0x80040000 - 14408.
            c.V1 = c.S4 & 0xFFFF;
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 14408);
            if (c.S2 != 0 && c.V1 != 7)
                c.A1 = 4;
            else
                c.A1 = 2;

            c.RA = 0x801A1FBC;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result are kept, sign-extended, so a returned 0xFFFF
            // counts as -1. That is the failure value that makes the caller destroy the entity
            // before anything is written.
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                return true;
            }

            // The index becomes a byte offset of index * 52 into the record table at 0x80080000 +
            // 28652, the same arithmetic the tail and step 2 apply to [+100].
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000; c.V1 += 28652;
            c.A3 = c.V0 + c.V1;

            c.V1 = 8388608;         // 0x800000
            // T3 here is the entity's +6 halfword, which EvenPrim uses as the default for +34 and
            // +46; it is not the tail's shift value.
            c.T3 = ram.ReadU16(c.S1 + 6);
            c.V0 = ram.ReadU32(c.S1 + 52);
            c.T0 = 0;

            // Saving the index at +100 is what lets the tail and step 2 find the chain on later
            // calls.
            ram.WriteU32(c.S1 + 100, c.A0);
            c.V0 |= c.V1;
            ram.WriteU32(c.S1 + 52, c.V0);  // flags |= 0x800000
            // The reference at +130 is [+6] + [S6+14] at this moment, stored as 16 bits. The tail
            // subtracts the current sum from it on each call.
            c.V0 = ram.ReadU16(c.S6 + 14);
            c.T8 = ram.ReadU16(c.S1 + 2);
            c.V0 = c.T3 + c.V0;
            ram.WriteU16(c.S1 + 130, (ushort)c.V0);

            if (c.A3 != 0)
            {
                // T4 = (segment * 32) / 7
                c.V0 = 0x92490000;
                c.V0 |= 0x2493;
                c.T7 = c.S2 & 0xFFFF;
                c.V1 = c.T7 << 5;
                // Only the high word HI of the signed product is used. It is added back to S2 *
                // 32, shifted right arithmetically by 4, and reduced by the dividend's sign bit,
                // which is the multiply-high form of a signed division by a constant.
                long mul = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)mul;
                c.HI = (uint)(mul >> 32);
                // T2 = 96 serves twice: as the byte EvenPrim writes to +13 and +25, and as the
                // starting value of the odd records' bytes +28..+42.
                c.T2 = 96;
                // T6 and the later T8 + 14 give the default span [+2] - 14 to [+2] + 14, written
                // to +8/+32 and +20/+44. T1 is [+2] sign-extended, the split point EvenPrim tests
                // against. T5 is 1 when S2 is below 15 and picks which side the first record
                // adjusts.
                c.T6 = c.T8 - 14;
                c.T9 = 0x80180000;
                // T9 points at a table of halfwords that EvenPrim indexes by S4 for later even
                // records and by S5 for the first one.
                c.T9 = c.T9 + 3384;
                c.T5 = (uint)(c.T7 < 15u ? 1 : 0);
                c.V0 = c.T8 << 16;
                c.T1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.HI;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.T4 = c.V0 - c.V1;

                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Index 0 is always even, so every odd record follows an even one and finds it
                    // in S0 to copy from.
                    c.V0 = c.T0 & 1;
                    c.V1 = c.T8 + 14;
                    if (c.V0 == 0)
                    {
                        func_801A1EE4_EvenPrim(c, m, ram);
                    }
                    else
                    {
                        // odd primitives copy the shape of the previous one
                        c.V0 = ram.ReadU8(c.S0 + 12);
                        ram.WriteU8(c.A3 + 36, (byte)c.V0);
                        ram.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 24);
                        ram.WriteU8(c.A3 + 48, (byte)c.V0);
                        ram.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 13);
                        ram.WriteU8(c.A3 + 25, (byte)c.V0);
                        ram.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 37);
                        ram.WriteU8(c.A3 + 49, (byte)c.V0);
                        ram.WriteU8(c.A3 + 37, (byte)c.V0);
                        // The halfword pairs +34/+46, +8/+32 and +20/+44 are copied as they are,
                        // so an odd record's position fields equal those of its even partner.
                        c.V0 = ram.ReadU16(c.S0 + 34);
                        ram.WriteU16(c.A3 + 34, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 46);
                        ram.WriteU16(c.A3 + 46, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 8);
                        ram.WriteU16(c.A3 + 8, (ushort)c.V0);
                        ram.WriteU16(c.A3 + 32, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 20);
                        ram.WriteU16(c.A3 + 20, (ushort)c.V0);
                        ram.WriteU16(c.A3 + 44, (ushort)c.V0);
                    }

                    // colours, clut/tpage and blend
                    c.V0 = 255;
                    ram.WriteU8(c.A3 + 18, (byte)c.V0);
                    ram.WriteU8(c.A3 + 17, (byte)c.V0);
                    ram.WriteU8(c.A3 + 16, (byte)c.V0);
                    ram.WriteU8(c.A3 + 6, (byte)c.V0);
                    ram.WriteU8(c.A3 + 5, (byte)c.V0);
                    ram.WriteU8(c.A3 + 4, (byte)c.V0);
                    c.V0 = 128;
                    ram.WriteU8(c.A3 + 42, (byte)c.V0);
                    ram.WriteU8(c.A3 + 41, (byte)c.V0);
                    ram.WriteU8(c.A3 + 40, (byte)c.V0);
                    ram.WriteU8(c.A3 + 30, (byte)c.V0);
                    ram.WriteU8(c.A3 + 29, (byte)c.V0);
                    ram.WriteU8(c.A3 + 28, (byte)c.V0);
                    // Even records keep 0x162 at +14, 26 at +26, 0x77 at +50 and [+36] + 2 at +38;
                    // the odd branch below overrides these.
                    c.V0 = 0x162;
                    ram.WriteU16(c.A3 + 14, (ushort)c.V0);
                    c.V0 = 26;
                    ram.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V1 = ram.ReadU16(c.S1 + 36);
                    c.V0 = 0x77;
                    ram.WriteU16(c.A3 + 50, (ushort)c.V0);  // blend = 0x77
                    c.V0 = c.T0 & 1;
                    c.V1 = c.V1 + 2;
                    ram.WriteU16(c.A3 + 38, (ushort)c.V1);
                    if (c.V0 != 0)
                    {
                        // For odd records, +38 is read back and raised by 2 again, giving [+36] +
                        // 4. Their bytes +4..+18 become 0, and +28..+42 take T2 = 96 instead of
                        // 128.
                        c.V1 = ram.ReadU16(c.A3 + 38);
                        c.V0 = 0x15F;
                        ram.WriteU16(c.A3 + 14, (ushort)c.V0);
                        c.V0 = 0x37;
                        ram.WriteU8(c.A3 + 18, (byte)0);
                        ram.WriteU8(c.A3 + 17, (byte)0);
                        ram.WriteU8(c.A3 + 16, (byte)0);
                        ram.WriteU8(c.A3 + 6, (byte)0);
                        ram.WriteU8(c.A3 + 5, (byte)0);
                        ram.WriteU8(c.A3 + 4, (byte)0);
                        ram.WriteU8(c.A3 + 42, (byte)c.T2);
                        ram.WriteU8(c.A3 + 41, (byte)c.T2);
                        ram.WriteU8(c.A3 + 40, (byte)c.T2);
                        ram.WriteU8(c.A3 + 30, (byte)c.T2);
                        ram.WriteU8(c.A3 + 29, (byte)c.T2);
                        ram.WriteU8(c.A3 + 28, (byte)c.T2);
                        ram.WriteU16(c.A3 + 50, (ushort)c.V0);  // blend = 0x37
                        c.V1 = c.V1 + 2;
                        ram.WriteU16(c.A3 + 38, (ushort)c.V1);
                    }

                    // S0 remembers this record so that the next odd record, and later even ones
                    // through EvenPrim, can copy from it. The caller's S0 comes back in the main
                    // epilogue.
                    c.S0 = c.A3;
                    c.A3 = ram.ReadU32(c.A3);  // [A3] = next
                    if (c.A3 == 0) break;
                    c.T0 = c.T0 + 1;
                }
                c.T0 = c.T0 + 1;
            }

            // spawn the companion entity
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 120;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A2 = c.V0;
            c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
            if (c.V0 == 0)
                c.V0 = c.A2 << 16;
            else
            {
                c.V0 = c.A2 << 16;
                c.A2 = 0xFFFFFFF8;  // -8
                c.V0 = c.A2 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 0x7C2;
            }
            else
            {
                c.A0 = 0x7C2;
                c.A2 = 8;
            }

            // The call through the pointer at 0x80040000 - 14248 receives A0 = 0x7C2, A1 = 127,
            // and in A2 the clamped value sign-extended from 16 bits.
            c.A1 = 127;
            c.A2 = c.A2 << 16;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 14248);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801A25A4;
            Dispatcher.Call(c, m, c.V0);

            // S3 (0 to 15) selects a pair of words 8 bytes apart in the table at 0x80180000 +
            // 3200. The first seeds [+12] and the second the step-1 increment [+124]; S3 = 5 reads
            // offsets 3240 and 3244.
            c.V1 = c.S3 << 3;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = ram.ReadU32(c.At + 3200);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            ram.WriteU32(c.S1 + 12, c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = ram.ReadU32(c.At + 3204);
            c.A1 = c.A0 + 6016;
            ram.WriteU32(c.S1 + 124, c.V0);
            c.RA = 0x801A25D8;
            // BO3_AllocEntity gets A0 = 0x80080000 - 10152 and A1 = A0 + 6016. A zero result skips
            // the setup of the second entity.
            BO3_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 27;
            if (c.S0 != 0)
            {
                c.A1 = c.S0;
                c.RA = 0x801A25EC;
                // The routine at 0x801A8D7C is called with A0 = 27 and the new entity in A1. The
                // new entity then receives a single copy of [+12] as it stands now.
                Dispatcher.Call(c, m, 0x801A8D7C);
                c.V0 = ram.ReadU32(c.S1 + 12);
                ram.WriteU32(c.S0 + 12, c.V0);
            }
            // Returning false keeps this entity alive even when no second entity was allocated.
            return false;
        }

        // Lays out an even primitive: the first from the segment count, later ones
        // from the previous primitive and the per-type slope table at T9.
        static void func_801A1EE4_EvenPrim(CpuContext c, IMemory m, PSMemory ram)
        {
            // Every even record first gets the default layout from Init's registers, and the
            // branches below then replace parts of it.
            c.V0 = 32;
            ram.WriteU8(c.A3 + 48, (byte)c.V0);
            ram.WriteU8(c.A3 + 24, (byte)c.V0);
            c.V0 = 124;
            ram.WriteU8(c.A3 + 49, (byte)c.V0);
            ram.WriteU8(c.A3 + 37, (byte)c.V0);
            // T0 below 2 means this is record 0, the first of the chain. Later even records are
            // built from the previous record in S0.
            c.V0 = (uint)((int)c.T0 < 2 ? 1 : 0);
            ram.WriteU8(c.A3 + 36, (byte)0);
            ram.WriteU8(c.A3 + 12, (byte)0);
            ram.WriteU8(c.A3 + 25, (byte)c.T2);
            ram.WriteU8(c.A3 + 13, (byte)c.T2);
            ram.WriteU16(c.A3 + 46, (ushort)c.T3);
            ram.WriteU16(c.A3 + 34, (ushort)c.T3);
            ram.WriteU16(c.A3 + 8, (ushort)c.T6);
            ram.WriteU16(c.A3 + 32, (ushort)c.T6);
            ram.WriteU16(c.A3 + 20, (ushort)c.V1);
            ram.WriteU16(c.A3 + 44, (ushort)c.V1);

            if (c.V0 == 0)
            {
                // A2 is the halfword table[S4] at T9. It is sign-extended before use, and a zero
                // entry means no division and a plain copy.
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.T9;
                c.A2 = ram.ReadU16(c.V0);
                // With S2 of 15 or more (T5 = 0), the new record starts from the previous record's
                // +20/+24 side; otherwise it starts from the previous record's +8/+12 side.
                if (c.T5 == 0)
                {
                    c.V0 = ram.ReadU8(c.S0 + 24);
                    ram.WriteU8(c.A3 + 36, (byte)c.V0);
                    ram.WriteU8(c.A3 + 12, (byte)c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 20);
                    ram.WriteU16(c.A3 + 32, (ushort)c.V0);
                    ram.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A2 << 16;
                    c.A1 = ram.ReadU16(c.S0 + 46);
                    c.A0 = (uint)((int)c.V0 >> 16);
                    ram.WriteU16(c.A3 + 34, (ushort)c.A1);
                    if (c.A0 == 0)
                    {
                        ram.WriteU16(c.A3 + 46, (ushort)c.A1);
                    }
                    else
                    {
                        // The quotient (own [+20] - own [+8]) / slope, truncated toward zero, is
                        // subtracted from the previous record's +46. A span of 28 with slope 4
                        // takes 7 off.
                        c.V0 = (uint)(short)ram.ReadU16(c.A3 + 20);
                        c.V1 = (uint)(short)ram.ReadU16(c.A3 + 8);
                        c.V0 = c.V0 - c.V1;
                        func_801A1EE4_Divide(c, m, c.V0, c.A0);
                        c.V0 = c.LO;
                        c.V0 = c.A1 - c.V0;
                        ram.WriteU16(c.A3 + 46, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = ram.ReadU8(c.S0 + 12);
                    ram.WriteU8(c.A3 + 48, (byte)c.V0);
                    ram.WriteU8(c.A3 + 24, (byte)c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 8);
                    ram.WriteU16(c.A3 + 44, (ushort)c.V0);
                    ram.WriteU16(c.A3 + 20, (ushort)c.V0);
                    c.V0 = c.A2 << 16;
                    c.A1 = ram.ReadU16(c.S0 + 34);
                    c.A0 = (uint)((int)c.V0 >> 16);
                    ram.WriteU16(c.A3 + 46, (ushort)c.A1);
                    if (c.A0 == 0)
                    {
                        ram.WriteU16(c.A3 + 34, (ushort)c.A1);
                    }
                    else
                    {
                        c.V0 = (uint)(short)ram.ReadU16(c.A3 + 20);
                        c.V1 = (uint)(short)ram.ReadU16(c.A3 + 8);
                        c.V0 = c.V0 - c.V1;
                        func_801A1EE4_Divide(c, m, c.V0, c.A0);
                        c.V0 = c.LO;
                        // Here the quotient is added instead, to the previous record's +34.
                        c.V0 = c.A1 + c.V0;
                        ram.WriteU16(c.A3 + 34, (ushort)c.V0);
                    }
                }
                return;
            }

            // first primitive
            c.V0 = c.S5 & 0xFFFF;
            if (c.T7 != 0)
            {
                if (c.T5 == 0)
                {
                    c.V0 = ram.ReadU8(c.A3 + 12);
                    c.V1 = ram.ReadU16(c.A3 + 8);
                    c.V0 = c.V0 + c.T4;
                    c.V1 = c.S2 + c.V1;
                    ram.WriteU8(c.A3 + 48, (byte)c.V0);
                    ram.WriteU8(c.A3 + 24, (byte)c.V0);
                    ram.WriteU16(c.A3 + 44, (ushort)c.V1);
                    ram.WriteU16(c.A3 + 20, (ushort)c.V1);
                }
                else
                {
                    c.V0 = ram.ReadU8(c.A3 + 36);
                    c.V1 = ram.ReadU16(c.A3 + 32);
                    c.V0 = c.V0 + c.T4;
                    c.V1 = c.S2 + c.V1;
                    ram.WriteU8(c.A3 + 36, (byte)c.V0);
                    ram.WriteU8(c.A3 + 12, (byte)c.V0);
                    ram.WriteU16(c.A3 + 32, (ushort)c.V1);
                    ram.WriteU16(c.A3 + 8, (ushort)c.V1);
                }
                c.V0 = c.S5 & 0xFFFF;
            }

            // S5 = 0 means no slope entry is used, so the record keeps the values set so far.
            if (c.V0 == 0)
            {
                c.V0 = c.V0 << 1;
                return;
            }

            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.T9;
            // The slope's sign picks the branch. In each one, if T1 lies inside the span, the span
            // is cut at T1 and each part is divided separately; otherwise the whole span is
            // divided and only one of +34 or +46 changes.
            c.A0 = (uint)(short)ram.ReadU16(c.V0);
            if ((int)c.A0 < 0)
            {
                c.V1 = (uint)(short)ram.ReadU16(c.A3 + 20);
                c.V0 = (uint)((int)c.T1 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(short)ram.ReadU16(c.A3 + 8);
                    c.V0 = c.V1 - c.V0;
                    func_801A1EE4_Divide(c, m, c.V0, c.A0);
                    c.V0 = c.LO;
                    c.V1 = ram.ReadU16(c.A3 + 34);
                    c.V1 = c.V1 + c.V0;
                    ram.WriteU16(c.A3 + 34, (ushort)c.V1);
                    return;
                }

                c.A1 = (uint)(short)ram.ReadU16(c.A3 + 8);
                c.A1 = c.T1 - c.A1;
                func_801A1EE4_Divide(c, m, c.A1, c.A0);
                c.A1 = c.LO;
                c.V1 = c.V1 - c.T1;
                func_801A1EE4_Divide(c, m, c.V1, c.A0);
                c.V1 = c.LO;
                c.V0 = ram.ReadU16(c.A3 + 34);
                c.A0 = ram.ReadU16(c.A3 + 46);
                c.V0 = c.V0 + c.A1;
                c.A0 = c.A0 - c.V1;
                ram.WriteU16(c.A3 + 34, (ushort)c.V0);
            }
            else
            {
                // Example with slope 4, S2 = 0 and [+2] = 100: +8 = 86 is below T1 = 100, so +34
                // grows by 14 / 4 = 3 and +46 drops by (114 - 100) / 4 = 3.
                c.V1 = (uint)(short)ram.ReadU16(c.A3 + 8);
                c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1 : 0);
                c.A1 = c.T1 - c.V1;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(short)ram.ReadU16(c.A3 + 20);
                    c.V0 = c.V0 - c.V1;
                    func_801A1EE4_Divide(c, m, c.V0, c.A0);
                    c.V0 = c.LO;
                    c.V1 = ram.ReadU16(c.A3 + 46);
                    c.V1 = c.V1 - c.V0;
                    ram.WriteU16(c.A3 + 46, (ushort)c.V1);
                    return;
                }

                func_801A1EE4_Divide(c, m, c.A1, c.A0);
                c.A1 = c.LO;
                c.V1 = (uint)(short)ram.ReadU16(c.A3 + 20);
                c.V1 = c.V1 - c.T1;
                func_801A1EE4_Divide(c, m, c.V1, c.A0);
                c.V1 = c.LO;
                c.V0 = ram.ReadU16(c.A3 + 34);
                c.A0 = ram.ReadU16(c.A3 + 46);
                c.V0 = c.V0 + c.A1;
                ram.WriteU16(c.A3 + 34, (ushort)c.V0);
                c.A0 = c.A0 - c.V1;
            }
            // Both split paths end here, writing the reduced +46 held in A0.
            ram.WriteU16(c.A3 + 46, (ushort)c.A0);
        }

        // MIPS DIV: signed quotient in LO, remainder in HI; division by zero or overflow breaks
        static void func_801A1EE4_Divide(CpuContext c, IMemory m, uint dividend, uint divisor)
        {
            if (divisor != 0)
            {
                // 0x80000000 / 0xFFFFFFFF is handled before the C# division because int.MinValue /
                // -1 throws OverflowException; here LO gets 0x80000000 and HI gets 0.
                if (dividend == 0x80000000 && divisor == 0xFFFFFFFF)
                {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else
                {
                    // Quotient and remainder both truncate toward zero, so -7 / 2 gives LO = -3
                    // and HI = -1.
                    c.LO = (uint)((int)dividend / (int)divisor);
                    c.HI = (uint)((int)dividend % (int)divisor);
                }
            }
            // A zero divisor leaves LO and HI as they were and calls Bios.Break.
            if (divisor == 0)
            {
                Bios.Break(c, m);
            }
            // At is overwritten as a side effect, so no caller may rely on At across a division.
            c.At = 0xFFFFFFFF;
            if (divisor != c.At)
            {
                c.At = 0x80000000;
            }
            else
            {
                c.At = 0x80000000;
                // The overflowing pair also calls Bios.Break, after LO and HI were already set
                // above.
                if (dividend == c.At)
                {
                    Bios.Break(c, m);
                }
            }
        }
    }
}
