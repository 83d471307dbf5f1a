/*
 * Three routines that update entity records in emulated memory through CpuContext registers and a
 * PSMemory view. The first two take an entity address in A0 and keep it in S0, and use the
 * halfword at +44 as a step counter. Step 0 fills in sprite fields and a start position, then
 * advances the step. On later calls, the words at +8 and +12 are added to the words at +0 and +4,
 * and DestroyEntity_dra is called when the signed halfword at +82 is negative. The first routine
 * picks among subtypes from the high byte of +48, and both use rand from SoTN_main for jitter. The
 * third routine only reads memory: it scans a block of 188-byte records for another record that
 * shares two halfwords with the given entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Updates one entity whose address arrives in A0. Step 0 runs setup, step 1 moves the
        /// entity and destroys it once the signed halfword at +82 is negative, and any other step
        /// returns at once. Setup reads the high byte of +48 as a subtype that picks the horizontal
        /// offset, the speed words and the +26/+28 values. Subtypes 4 and 8 take their position
        /// from a table scan, and the entity is destroyed when the scan finds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySmokePuff_dra(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // Reserves an 88-byte frame. S0–S4 and RA are stored at +64..+84 and reloaded from the
            // same offsets at L7, so every path leaves through L7.
            c.SP = ((uint)((int)c.SP + -88));
            a.WriteU32((uint)((int)c.SP + 64), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)((int)c.SP + 84), c.RA);
            a.WriteU32((uint)((int)c.SP + 80), c.S4);
            a.WriteU32((uint)((int)c.SP + 76), c.S3);
            a.WriteU32((uint)((int)c.SP + 72), c.S2);
            a.WriteU32((uint)((int)c.SP + 68), c.S1);
            // The step halfword: 0 falls into setup, 1 jumps to the move code at L5, and any other
            // value goes straight to the epilogue.
            c.V1 = a.ReadU16((uint)((int)c.S0 + 44));
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L7;
                goto L5;
            }
            // Setup first tests bit 0x20000 of a global word. When the bit is set, setup goes on
            // only if the low half of S3, sign-extended, equals 9; otherwise the entity is
            // destroyed at L6. S3 has not been written yet in this routine, so it holds the
            // caller's value.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32((uint)((int)c.V0 + 12076));
            c.V1 = 131072u;
            c.V0 = ((c.V0 & c.V1));
            if (c.V0 == 0u)
            {
                c.V0 = c.S3 << 16;
            }
            else
            {
                c.V0 = c.S3 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 9u;
                if (c.V0 != c.V1) goto L6;
            }
            // Fixed setup fields: +84, the pointer at +76, +52, +22, +24 and +25 get constants,
            // and +36 gets a global halfword plus 2.
            c.V0 = 5u;
            a.WriteU16((uint)((int)c.S0 + 84), (ushort)c.V0);
            c.V0 = 2148204544u;
            c.V0 = ((uint)((int)c.V0 + -10884));
            a.WriteU32((uint)((int)c.S0 + 76), c.V0);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU16((uint)((int)c.A0 + 13308));
            // The low byte of +48 goes to S2 and indexes a halfword table at 0x80074000 - 10932 +
            // 2*S2. The entry seeds S1, the horizontal offset that is later added to X at +2.
            c.V1 = a.ReadU8((uint)((int)c.S0 + 48));
            c.V0 = 135331840u;
            a.WriteU32((uint)((int)c.S0 + 52), c.V0);
            c.V0 = 33173u;
            a.WriteU16((uint)((int)c.S0 + 22), (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU8((uint)((int)c.S0 + 24), (byte)c.V0);
            c.V0 = 3u;
            a.WriteU8((uint)((int)c.S0 + 25), (byte)c.V0);
            // The high byte of +48 becomes the subtype in S3 and V1. The chain below adjusts S1 by
            // subtype: 0 adds 6, 1 subtracts 8, 2 and 10 subtract 2, 5 forces -6, and 6 forces
            // -24.
            c.V0 = a.ReadU16((uint)((int)c.S0 + 48));
            c.S2 = c.V1;
            c.A0 = ((uint)((int)c.A0 + 2));
            c.V1 = c.V1 << 1;
            c.V0 = (uint)((int)c.V0 >> 8);
            a.WriteU16((uint)((int)c.S0 + 36), (ushort)c.A0);
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.V1));
            c.S1 = a.ReadU16((uint)((int)c.At + -10932));
            c.V1 = c.V0;
            if (c.V1 != 0u)
            {
                c.S3 = c.V0;
            }
            else
            {
                c.S3 = c.V0;
                c.S1 = ((uint)((int)c.S1 + 6));
            }
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                c.S1 = ((uint)((int)c.S1 + -8));
            }
            if (c.V1 == c.V0)
            {
                c.V0 = 10u;
            }
            else
            {
                c.V0 = 10u;
                if (c.V1 != c.V0)
                {
                    c.V1 = c.S3;
                    goto L0;
                }
                c.V1 = c.S3;
            }
            c.S1 = ((uint)((int)c.S1 + -2));
            c.V1 = c.S3;
        L0: ;
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                c.V0 = 6u;
            }
            else
            {
                c.V0 = 6u;
                // 4294967290 is -6 as a 32-bit value; only its low 16 bits matter, because S1 ends
                // up added into a halfword.
                c.S1 = 4294967290u;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                // 4294967272 is -24 as a 32-bit value.
                c.S1 = 4294967272u;
            }
            if (c.V1 != c.V0)
            {
                c.V1 = c.S3;
            }
            else
            {
                // Subtype 3: S1 gets rand mod 30 minus 14 (range -14..15), S2 gets (rand & 3) + 2
                // (range 2..5), and Y at +6 drops by a third rand mod 4.
                c.V1 = c.S3;
                c.RA = 2148644564u;
                SoTN_main.rand(c, m);
                // A multiply-high by 0x88888889, plus the dividend, shifted right by 4 and
                // corrected by the sign bit, gives the quotient by 30 truncated toward zero. For
                // example, rand = 100 gives quotient 3; 3*15*2 = 90, the remainder is 10, so S1 =
                // -4.
                c.V1 = 2290614272u;
                c.V1 = ((uint)((int)c.V1 | 34953));
                long t0 = ((long)((int)c.V0)) * ((long)((int)c.V1));
                c.LO = (uint)t0;
                c.HI = (uint)(t0 >> 32);
                c.A0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                c.V1 = (uint)((int)c.V1 >> 4);
                c.V1 = ((c.V1 - c.A0));
                c.A0 = c.V1 << 4;
                c.A0 = ((c.A0 - c.V1));
                c.A0 = c.A0 << 1;
                c.V0 = ((c.V0 - c.A0));
                c.S1 = ((uint)((int)c.V0 + -14));
                c.RA = 2148644620u;
                SoTN_main.rand(c, m);
                c.V0 = ((c.V0 & 3u));
                c.S2 = ((uint)((int)c.V0 + 2));
                c.RA = 2148644632u;
                SoTN_main.rand(c, m);
                // Signed modulo 4: a negative value gets +3 before the shift so the quotient
                // truncates toward zero. For example, 7 gives 7 - 4 = 3, which is subtracted from
                // Y.
                c.A0 = c.V0;
                if (((int)c.A0) >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = ((uint)((int)c.A0 + 3));
                    c.V0 = (uint)((int)c.V0 >> 2);
                }
                c.V0 = c.V0 << 2;
                c.V1 = a.ReadU16((uint)((int)c.S0 + 6));
                c.V0 = ((c.A0 - c.V0));
                c.V1 = ((c.V1 - c.V0));
                a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V1);
                c.V1 = c.S3;
            }
            c.V0 = 7u;
            if (c.V1 != c.V0)
            {
                c.V1 = c.S3;
            }
            else
            {
                // Subtype 7 repeats subtype 3 with a wider range. The shift by 5 and the factor
                // 15*4 give rand mod 60, so S1 runs -30..29; S2 and the Y drop are computed as for
                // subtype 3.
                c.V1 = c.S3;
                c.RA = 2148644696u;
                SoTN_main.rand(c, m);
                c.V1 = 2290614272u;
                c.V1 = ((uint)((int)c.V1 | 34953));
                long t1 = ((long)((int)c.V0)) * ((long)((int)c.V1));
                c.LO = (uint)t1;
                c.HI = (uint)(t1 >> 32);
                c.A0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                c.V1 = (uint)((int)c.V1 >> 5);
                c.V1 = ((c.V1 - c.A0));
                c.A0 = c.V1 << 4;
                c.A0 = ((c.A0 - c.V1));
                c.A0 = c.A0 << 2;
                c.V0 = ((c.V0 - c.A0));
                c.S1 = ((uint)((int)c.V0 + -30));
                c.RA = 2148644752u;
                SoTN_main.rand(c, m);
                c.V0 = ((c.V0 & 3u));
                c.S2 = ((uint)((int)c.V0 + 2));
                c.RA = 2148644764u;
                SoTN_main.rand(c, m);
                c.A0 = c.V0;
                if (((int)c.A0) >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = ((uint)((int)c.A0 + 3));
                    c.V0 = (uint)((int)c.V0 >> 2);
                }
                c.V0 = c.V0 << 2;
                c.V1 = a.ReadU16((uint)((int)c.S0 + 6));
                c.V0 = ((c.A0 - c.V0));
                c.V1 = ((c.V1 - c.V0));
                a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V1);
                c.V1 = c.S3;
            }
            c.V0 = 9u;
            if (c.V1 != c.V0)
            {
                c.V1 = c.S3;
            }
            else
            {
                // Subtype 9: S1 is rand mod 16 (truncating toward zero) minus 8, giving -8..7, and
                // S2 is again 2..5. Y at +6 drops by 20 plus rand mod 4.
                c.V1 = c.S3;
                c.RA = 2148644828u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if (((int)c.V1) >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = ((uint)((int)c.V1 + 15));
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                c.V0 = c.V0 << 4;
                c.V0 = ((c.V1 - c.V0));
                c.S1 = ((uint)((int)c.V0 + -8));
                c.RA = 2148644864u;
                SoTN_main.rand(c, m);
                c.V0 = ((c.V0 & 3u));
                c.S2 = ((uint)((int)c.V0 + 2));
                c.RA = 2148644876u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                c.V0 = a.ReadU16((uint)((int)c.S0 + 6));
                c.A0 = c.V1;
                if (((int)c.V1) >= 0)
                {
                    c.A1 = ((uint)((int)c.V0 + -20));
                }
                else
                {
                    c.A1 = ((uint)((int)c.V0 + -20));
                    c.A0 = ((uint)((int)c.V1 + 3));
                }
                c.V0 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V0 << 2;
                c.V0 = ((c.V1 - c.V0));
                c.V0 = ((c.A1 - c.V0));
                a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V0);
                c.V1 = c.S3;
            }
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 8u;
            }
            else
            {
                // Subtype 4 walks a byte table at 0x80074000 - 10784 from index S2*2 up to index
                // 13. It stops at the first entry whose 36-byte record at 0x80070000 + 11504 has
                // either of the low two bits set in its first word.
                c.V0 = 8u;
                c.A0 = c.S2 << 1;
                c.V0 = (uint)((((int)c.A0) < 14) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 14u;
                }
                else
                {
                    c.V0 = 14u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.At = 2148204544u;
                        c.At = ((uint)((int)c.At + (int)c.A0));
                        c.V0 = a.ReadU8((uint)((int)c.At + -10784));
                        // The record offset is value*36, built as ((v<<3)+v)<<2; for example, v =
                        // 3 gives 108.
                        c.V1 = c.V0 << 3;
                        c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                        c.V1 = c.V1 << 2;
                        c.At = 2147942400u;
                        c.At = ((uint)((int)c.At + (int)c.V1));
                        c.V0 = a.ReadU32((uint)((int)c.At + 11504));
                        c.V0 = ((c.V0 & 3u));
                        if (c.V0 != 0u)
                        {
                            c.V0 = 14u;
                            goto L1;
                        }
                        c.V0 = 14u;
                        c.A0 = ((uint)((int)c.A0 + 1));
                        c.V0 = (uint)((((int)c.A0) < 14) ? 1 : 0);
                        if (c.V0 == 0u) break;
                        c.V0 = 14u;
                    }
                    c.V0 = 14u;
                }
            L1: ;
                // A0 reaching 14 means no record qualified, so the entity is destroyed.
                if (c.A0 == c.V0) goto L6;
                // The position comes from the chosen entry's 4-byte slot in the table at -12576. X
                // at +2 is global halfword 13274 plus the slot's first halfword, and Y at +6 is
                // global halfword 13278 plus its second halfword.
                c.At = 2148204544u;
                c.At = ((uint)((int)c.At + (int)c.A0));
                c.V0 = a.ReadU8((uint)((int)c.At + -10784));
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16((uint)((int)c.V1 + 13274));
                c.V0 = c.V0 << 2;
                c.At = 2148204544u;
                c.At = ((uint)((int)c.At + (int)c.V0));
                c.V0 = a.ReadU16((uint)((int)c.At + -12576));
                c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                a.WriteU16((uint)((int)c.S0 + 2), (ushort)c.V1);
                c.At = 2148204544u;
                c.At = ((uint)((int)c.At + (int)c.A0));
                c.V0 = a.ReadU8((uint)((int)c.At + -10784));
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16((uint)((int)c.V1 + 13278));
                c.V0 = c.V0 << 2;
                c.At = 2148204544u;
                c.At = ((uint)((int)c.At + (int)c.V0));
                c.A0 = a.ReadU16((uint)((int)c.At + -12574));
                // -16384 (0xFFFFC000) goes to +12, the word that step 1 adds to +4 on each call.
                // The step then moves to 1, and L3 writes a global halfword + 64 to +26 and +28.
                c.V0 = 4294950912u;
                a.WriteU32((uint)((int)c.S0 + 12), c.V0);
                c.V0 = a.ReadU16((uint)((int)c.S0 + 44));
                c.V1 = ((uint)((int)c.V1 + (int)c.A0));
                a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V1);
                c.V1 = 2148204544u;
                c.V1 = a.ReadU16((uint)((int)c.V1 + -10894));
                c.V0 = ((uint)((int)c.V0 + 1));
                a.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
                c.V1 = ((uint)((int)c.V1 + 64));
                goto L3;
            }
            // Subtypes other than 4 and 8 go to L4 with V0 = 1 set for its first compare.
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
                goto L4;
            }
            // Subtype 8 repeats the subtype-4 scan with a second byte table at -10768 and a limit
            // of 10, starting at index S2*2.
            c.V0 = 1u;
            c.A0 = c.S2 << 1;
            c.V0 = (uint)((((int)c.A0) < 10) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 10u;
            }
            else
            {
                c.V0 = 10u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.At = 2148204544u;
                    c.At = ((uint)((int)c.At + (int)c.A0));
                    c.V0 = a.ReadU8((uint)((int)c.At + -10768));
                    c.V1 = c.V0 << 3;
                    c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                    c.V1 = c.V1 << 2;
                    c.At = 2147942400u;
                    c.At = ((uint)((int)c.At + (int)c.V1));
                    c.V0 = a.ReadU32((uint)((int)c.At + 11504));
                    c.V0 = ((c.V0 & 3u));
                    if (c.V0 != 0u)
                    {
                        c.V0 = 10u;
                        goto L2;
                    }
                    c.V0 = 10u;
                    c.A0 = ((uint)((int)c.A0 + 1));
                    c.V0 = (uint)((((int)c.A0) < 10) ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.V0 = 10u;
                }
                c.V0 = 10u;
            }
        L2: ;
            if (c.A0 == c.V0) goto L6;
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.A0));
            c.V0 = a.ReadU8((uint)((int)c.At + -10768));
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16((uint)((int)c.V1 + 13274));
            c.V0 = c.V0 << 2;
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.V0));
            c.V0 = a.ReadU16((uint)((int)c.At + -12576));
            c.V1 = ((uint)((int)c.V1 + (int)c.V0));
            a.WriteU16((uint)((int)c.S0 + 2), (ushort)c.V1);
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.A0));
            c.V0 = a.ReadU8((uint)((int)c.At + -10768));
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16((uint)((int)c.V1 + 13278));
            c.V0 = c.V0 << 2;
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.V0));
            c.V0 = a.ReadU16((uint)((int)c.At + -12574));
            c.V1 = ((uint)((int)c.V1 + (int)c.V0));
            a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V1);
            // Unlike subtype 4, subtype 8 takes +12 from a word table at -10920 indexed by S2. It
            // takes +26/+28 from a halfword table at -10896 indexed by S2, plus 32.
            c.V1 = c.S2;
            c.V0 = c.V1 << 2;
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.V0));
            c.V0 = a.ReadU32((uint)((int)c.At + -10920));
            c.V1 = c.V1 << 1;
            a.WriteU32((uint)((int)c.S0 + 12), c.V0);
            c.V0 = a.ReadU16((uint)((int)c.S0 + 44));
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.V1));
            c.V1 = a.ReadU16((uint)((int)c.At + -10896));
            c.V0 = ((uint)((int)c.V0 + 1));
            c.V1 = ((uint)((int)c.V1 + 32));
            a.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
        // L3 writes the same value to +26 and +28 and leaves setup through the epilogue.
        L3: ;
            a.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V1);
            a.WriteU16((uint)((int)c.S0 + 28), (ushort)c.V1);
            goto L7;
        L4: ;
            // Subtype 1 halves S1 toward zero when bit 0x8000 of a global word is set: the sign
            // bit is added before the shift, so -9 becomes -4 in the low 16 bits.
            if (c.V1 == c.V0)
            {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32((uint)((int)c.V0 + 12064));
                c.V0 = ((c.V0 & 32768u));
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 << 16;
                }
                else
                {
                    c.V0 = c.S1 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                    c.S1 = c.V1 >> 1;
                }
            }
            // Subtype 6 negates S1 when a global signed word is positive; every other subtype
            // negates it when the halfword at +20 is nonzero. The result is then added to X, and Y
            // gains 24.
            c.V1 = c.S3;
            c.V0 = 6u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32((uint)((int)c.V0 + 13280));
                if (((int)c.V0) > 0)
                {
                    c.S1 = 0u - c.S1;
                }
            }
            else
            {
                c.V0 = a.ReadU16((uint)((int)c.S0 + 20));
                if (c.V0 != 0u)
                {
                    c.S1 = 0u - c.S1;
                }
            }
            c.V0 = a.ReadU16((uint)((int)c.S0 + 2));
            c.V1 = a.ReadU16((uint)((int)c.S0 + 6));
            c.V0 = ((uint)((int)c.S1 + (int)c.V0));
            c.V1 = ((uint)((int)c.V1 + 24));
            a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V1);
            // S4 = 2*S2 and V1 = 4*S2 index the halfword table at -10896 (plus 64, into +26) and
            // the word table at -10920 (into +12). S2 is then reused to hold the word table's base
            // address.
            c.V1 = c.S2;
            c.S4 = c.V1 << 1;
            c.V1 = c.V1 << 2;
            a.WriteU16((uint)((int)c.S0 + 2), (ushort)c.V0);
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.S4));
            c.V0 = a.ReadU16((uint)((int)c.At + -10896));
            c.S2 = 2148204544u;
            c.S2 = ((uint)((int)c.S2 + -10920));
            c.V0 = ((uint)((int)c.V0 + 64));
            a.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V0);
            c.At = 2148204544u;
            c.At = ((uint)((int)c.At + (int)c.V1));
            c.V0 = a.ReadU32((uint)((int)c.At + -10920));
            // From here on, S1 holds the subtype rather than the offset.
            c.S1 = c.S3;
            a.WriteU32((uint)((int)c.S0 + 12), c.V0);
            c.V0 = 1u;
            if (c.S1 != c.V0)
            {
                c.V0 = 5u;
            }
            else
            {
                // Subtype 1 overrides +12 with -16384 and calls SetSpeedX_dra with A0 = -12288
                // (0xFFFFD000). It then replaces +26 with global halfword -10894 plus 64.
                c.V0 = 5u;
                c.A0 = 4294955008u;
                c.V0 = 4294950912u;
                a.WriteU32((uint)((int)c.S0 + 12), c.V0);
                c.RA = 2148645652u;
                SetSpeedX_dra(c, m);
                c.V0 = 2148204544u;
                c.V0 = a.ReadU16((uint)((int)c.V0 + -10894));
                c.V0 = ((uint)((int)c.V0 + 64));
                a.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V0);
                c.V0 = 5u;
            }
            if (c.S1 != c.V0)
            {
                c.V0 = 4u;
            }
            else
            {
                // Subtype 5 takes +12 from the same word table at index 4 - 2*S2, using S4 for
                // 2*S2; for example, S2 = 1 reads entry 2, 8 bytes in.
                c.V0 = 4u;
                c.V0 = ((c.V0 - c.S4));
                c.V0 = c.V0 << 2;
                c.V0 = ((uint)((int)c.V0 + (int)c.S2));
                c.V0 = a.ReadU32((uint)((int)c.V0));
                a.WriteU32((uint)((int)c.S0 + 12), c.V0);
            }
            // +28 copies +26 only after the subtype 1 override, so both fields end up equal.
            c.V0 = a.ReadU16((uint)((int)c.S0 + 26));
            a.WriteU16((uint)((int)c.S0 + 28), (ushort)c.V0);
            c.V0 = 10u;
            // Subtype 10 lowers Y by 6 on top of the earlier +24.
            if (c.S1 == c.V0)
            {
                c.V0 = a.ReadU16((uint)((int)c.S0 + 6));
                c.V0 = ((uint)((int)c.V0 + -6));
                a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V0);
            }
            // The step advances to 1, so the next call takes the move path at L5.
            c.V0 = a.ReadU16((uint)((int)c.S0 + 44));
            c.V0 = ((uint)((int)c.V0 + 1));
            a.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
            goto L7;
        L5: ;
            // Step 1: word +4 gains word +12, and word +0 gains word +8.
            c.V0 = a.ReadU32((uint)((int)c.S0 + 4));
            c.V1 = a.ReadU32((uint)((int)c.S0 + 12));
            c.V0 = ((uint)((int)c.V0 + (int)c.V1));
            a.WriteU32((uint)((int)c.S0 + 4), c.V0);
            c.V0 = a.ReadU32((uint)((int)c.S0 + 0));
            c.V1 = a.ReadU32((uint)((int)c.S0 + 8));
            // The signed halfword at +82 is read before the new +0 is stored. Both paths store it,
            // and a negative value falls into L6 to destroy the entity.
            c.A0 = ((uint)(short)a.ReadU16((uint)((int)c.S0 + 82)));
            c.V0 = ((uint)((int)c.V0 + (int)c.V1));
            if (((int)c.A0) >= 0)
            {
                a.WriteU32((uint)((int)c.S0 + 0), c.V0);
                goto L7;
            }
            a.WriteU32((uint)((int)c.S0 + 0), c.V0);
        L6: ;
            // DestroyEntity_dra receives the entity address in A0.
            c.A0 = c.S0;
            c.RA = 2148645820u;
            DestroyEntity_dra(c, m);
        L7: ;
            c.RA = a.ReadU32((uint)((int)c.SP + 84));
            c.S4 = a.ReadU32((uint)((int)c.SP + 80));
            c.S3 = a.ReadU32((uint)((int)c.SP + 76));
            c.S2 = a.ReadU32((uint)((int)c.SP + 72));
            c.S1 = a.ReadU32((uint)((int)c.SP + 68));
            c.S0 = a.ReadU32((uint)((int)c.SP + 64));
            c.SP = ((uint)((int)c.SP + 88));
            return;
        }

        /// <summary>
        /// Updates an entity passed in A0 with the same step halfword at +44. Step 0 sets fields,
        /// scatters the position randomly and advances the step. Any nonzero step adds the velocity
        /// words, calling DestroyEntity_dra first if the signed halfword at +82 is negative. The
        /// high byte of +48 picks between two setups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId24(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // A 24-byte frame holds S0 and RA, which are reloaded at L4.
            c.SP = ((uint)((int)c.SP + -24));
            a.WriteU32((uint)((int)c.SP + 16), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)((int)c.SP + 20), c.RA);
            // +48 is read before the step test; A0 gets its high byte, which only setup uses.
            c.V0 = a.ReadU16((uint)((int)c.S0 + 48));
            c.V1 = a.ReadU16((uint)((int)c.S0 + 44));
            if (c.V1 != 0u)
            {
                c.A0 = c.V0 >> 8;
            }
            else
            {
                c.A0 = c.V0 >> 8;
                // Shared setup: +84 = 2, a pointer at +76, +52 set, and +36 = global halfword + 2.
                // +12 = -65536 (0xFFFF0000), the amount added to +4 on each later call.
                c.V0 = 2u;
                a.WriteU16((uint)((int)c.S0 + 84), (ushort)c.V0);
                c.V0 = 2148204544u;
                c.V0 = ((uint)((int)c.V0 + -10756));
                a.WriteU32((uint)((int)c.S0 + 76), c.V0);
                c.V0 = 135266304u;
                a.WriteU32((uint)((int)c.S0 + 52), c.V0);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16((uint)((int)c.V1 + 13308));
                a.WriteU32((uint)((int)c.S0 + 52), c.V0);
                c.V0 = 4294901760u;
                a.WriteU32((uint)((int)c.S0 + 12), c.V0);
                c.V1 = ((uint)((int)c.V1 + 2));
                // High byte 0: X at +2 moves by (rand & 63) - 32 (range -32..31), and Y at +6 by
                // (rand & 63) - 48 (range -48..15). +24 and +22 are set, while +25, +26 and +28
                // keep their earlier values.
                if (c.A0 != 0u)
                {
                    a.WriteU16((uint)((int)c.S0 + 36), (ushort)c.V1);
                }
                else
                {
                    a.WriteU16((uint)((int)c.S0 + 36), (ushort)c.V1);
                    c.RA = 2148645960u;
                    SoTN_main.rand(c, m);
                    c.V1 = a.ReadU16((uint)((int)c.S0 + 2));
                    c.V0 = ((c.V0 & 63u));
                    c.V1 = ((uint)((int)c.V1 + -32));
                    c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                    a.WriteU16((uint)((int)c.S0 + 2), (ushort)c.V1);
                    c.RA = 2148645984u;
                    SoTN_main.rand(c, m);
                    c.V1 = 16u;
                    c.A0 = 33173u;
                    a.WriteU8((uint)((int)c.S0 + 24), (byte)c.V1);
                    c.V1 = a.ReadU16((uint)((int)c.S0 + 6));
                    c.V0 = ((c.V0 & 63u));
                    a.WriteU16((uint)((int)c.S0 + 22), (ushort)c.A0);
                    c.V1 = ((uint)((int)c.V1 + -48));
                    c.V1 = ((uint)((int)c.V1 + (int)c.V0));
                    a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.V1);
                    goto L3;
                }
                // Nonzero high byte: Y moves by rand mod 24 minus 12 (range -12..11). +25 = 3, +26
                // and +28 = 128, and +22 takes a different constant.
                c.RA = 2148646032u;
                SoTN_main.rand(c, m);
                // A multiply-high by 0x2AAAAAAB, shifted by 2 with sign correction, divides by 24,
                // and (3*q)<<3 rebuilds 24q. For example, rand = 50 gives q = 2 and remainder 2,
                // so Y changes by -10.
                c.V1 = 715784192u;
                c.V1 = ((uint)((int)c.V1 | 43691));
                long t1 = ((long)((int)c.V0)) * ((long)((int)c.V1));
                c.LO = (uint)t1;
                c.HI = (uint)(t1 >> 32);
                c.A1 = a.ReadU16((uint)((int)c.S0 + 6));
                c.V1 = 3u;
                a.WriteU8((uint)((int)c.S0 + 25), (byte)c.V1);
                c.V1 = 128u;
                a.WriteU16((uint)((int)c.S0 + 28), (ushort)c.V1);
                a.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V1);
                c.V1 = 33136u;
                a.WriteU16((uint)((int)c.S0 + 22), (ushort)c.V1);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A1 = ((uint)((int)c.A1 + -12));
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 2);
                c.A0 = ((c.A0 - c.V1));
                c.V1 = c.A0 << 1;
                c.V1 = ((c.V1 + c.A0));
                c.V1 = c.V1 << 3;
                c.V0 = ((c.V0 - c.V1));
                c.A1 = ((uint)((int)c.A1 + (int)c.V0));
                a.WriteU16((uint)((int)c.S0 + 6), (ushort)c.A1);
            // Both setup branches meet here to set the step to 1, then return without moving.
            L3: ;
                c.V0 = a.ReadU16((uint)((int)c.S0 + 44));
                c.V0 = ((uint)((int)c.V0 + 1));
                a.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
                goto L4;
            }
            // The position update below still runs after DestroyEntity_dra returns, on the same
            // entity memory.
            c.V0 = ((uint)(short)a.ReadU16((uint)((int)c.S0 + 82)));
            if (((int)c.V0) < 0)
            {
                c.A0 = c.S0;
                c.RA = 2148646164u;
                DestroyEntity_dra(c, m);
            }
            // Word +4 gains word +12 and word +0 gains word +8, the same move as the first
            // routine's step 1.
            c.V0 = a.ReadU32((uint)((int)c.S0 + 4));
            c.A0 = a.ReadU32((uint)((int)c.S0 + 12));
            c.V1 = a.ReadU32((uint)((int)c.S0 + 0));
            c.A1 = a.ReadU32((uint)((int)c.S0 + 8));
            c.V0 = ((uint)((int)c.V0 + (int)c.A0));
            c.V1 = ((uint)((int)c.V1 + (int)c.A1));
            a.WriteU32((uint)((int)c.S0 + 4), c.V0);
            a.WriteU32((uint)((int)c.S0 + 0), c.V1);
        L4: ;
            c.RA = a.ReadU32((uint)((int)c.SP + 20));
            c.S0 = a.ReadU32((uint)((int)c.SP + 16));
            c.SP = ((uint)((int)c.SP + 24));
            return;
        }

        /// <summary>
        /// Returns 1 in V0 when another record, among 48 spaced 188 bytes apart, has the same
        /// halfwords at +38 and +48 as the entity in A0; otherwise returns 0. It uses no stack and
        /// writes no memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8011BD48_dra(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.A1 = 16u;
            c.V1 = 2147942400u;
            // V1 points at the +48 field of the first scanned record (based at 0x80070000 +
            // 16280), so V1 - 10 is that record's +38.
            c.V1 = ((uint)((int)c.V1 + 16328));
            // A3 is the entity's own +48 address; a match at that address is the entity itself and
            // is skipped.
            c.A3 = ((uint)((int)c.A0 + 48));
            // A2 and A0 hold the two keys; A0 can be overwritten because the entity address is
            // already captured in A3.
            c.A2 = ((uint)(short)a.ReadU16((uint)((int)c.A0 + 38)));
            c.A0 = ((uint)(short)a.ReadU16((uint)((int)c.A0 + 48)));
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16((uint)((int)c.V1 + -10));
                if (c.A2 == c.V0)
                {
                    c.V0 = a.ReadU16((uint)((int)c.V1 + 0));
                    if (c.A0 == c.V0)
                    {
                        // Returns on the first match with a different address, so a match later in
                        // the block is not examined.
                        if (c.V1 != c.A3)
                        {
                            c.V0 = 1u;
                            return;
                        }
                        c.V0 = 1u;
                    }
                }
                // A1 runs from 16 to 63, so 48 records are checked; V1 advances only when another
                // pass follows.
                c.A1 = ((uint)((int)c.A1 + 1));
                c.V0 = (uint)((((int)c.A1) < 64) ? 1 : 0);
                if (c.V0 == 0u) break;
                c.V1 = ((uint)((int)c.V1 + 188));
            }
            c.V1 = ((uint)((int)c.V1 + 188));
            c.V0 = 0u;
            return;
        }
    }
}
