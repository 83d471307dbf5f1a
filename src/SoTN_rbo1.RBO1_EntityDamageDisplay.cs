/*
 * Entity routines that work on a shared CpuContext register set and PSMemory. Arguments arrive in
 * A0 and A1, and each routine saves S0–S2 and RA in its own stack frame and restores them before
 * returning. RBO1_EntityDamageDisplay first splits a number from the entity into up to four
 * decimal digits. It then takes an index from an indirect dispatch, which selects the first of a
 * chain of 52-byte records linked through their first word, and fills one record per digit. On
 * later calls it counts a timer down from 64, reshapes and places those records, and destroys the
 * entity when the timer reaches zero. RBO1_CreateEntityWhenInVerticalRange tests a layout record
 * against a window around a global vertical value and against its flag bits, then passes the
 * record and a slot to RBO1_CreateEntityFromLayout, which fills the slot from the record. The
 * public range entry points go through PreHook.Run and skip their _Impl when it returns false.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        /// <summary>
        /// The step halfword at +44 selects the phase. At 0 the display is built, at 1 it is
        /// animated, and any other value returns at once. S0 holds the entity for the whole body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_EntityDamageDisplay(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            // This reserves a 32-byte frame. S0, S1, S2 and RA are saved because the body reuses
            // them and calls other routines, and the code at L13 restores them.
            c.SP = c.SP - 32u;
            r.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            r.WriteU32((uint)(c.SP + 28), c.RA);
            r.WriteU32((uint)(c.SP + 24), c.S2);
            r.WriteU32((uint)(c.SP + 20), c.S1);
            // When +136 is nonzero, the words at +0 and +4, which hold the halfwords at +2 and +6
            // used as base coordinates below, are reloaded on every call from two globals.
            // 0x100000 is subtracted from the second word, which lowers its upper halfword by 16.
            c.V0 = r.ReadU16((uint)(c.S0 + 136));
            if (c.V0 == 0u)
            {
                c.V1 = 4293918720u;
            }
            else
            {
                c.V1 = 4293918720u;
                c.V0 = 2147942400u;
                c.V0 = r.ReadU32((uint)(c.V0 + 13272));
                r.WriteU32((uint)(c.S0), c.V0);
                c.V0 = 2147942400u;
                c.V0 = r.ReadU32((uint)(c.V0 + 13276));
                c.V0 = c.V0 + c.V1;
                r.WriteU32((uint)(c.S0 + 4), c.V0);
            }
            // At step 0 the code continues to the setup below. At step 1 it jumps to L7 with V0 =
            // 0xFFFF as the decrement. Any other step goes straight to the epilogue.
            c.V1 = r.ReadU16((uint)(c.S0 + 44));
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 65535u;
                    goto L7;
                }

                c.V0 = 65535u;
                goto L13;
            }

            // The halfword at +46 counts calls spent in step 0. A value of 9 destroys the entity
            // through L8, and any other nonzero value only increments it at the bottom and
            // returns.
            c.V1 = r.ReadU16((uint)(c.S0 + 46));
            c.V0 = 9u;
            if (c.V1 == c.V0)
            {
                goto L8;
            }

            // S1 keeps the parameter from +48 for the rest of the method. Its bits 14 and 15
            // select the variant and its low 14 bits are the number to show. S2 points at the
            // digit counter at +126.
            c.S1 = r.ReadU16((uint)(c.S0 + 48));
            if (c.V1 != 0u)
            {
                c.S2 = c.S0 + 126;
            }
            else
            {
                c.S2 = c.S0 + 126;
                // Setup runs only when +46 is zero. RBO1_InitializeEntity receives a fixed address
                // in A0 before any digit field is written.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1160;
                c.RA = 2149148456u;
                RBO1_InitializeEntity(c, m);
                // A parameter of exactly 0xC000 skips digit extraction and only gets the single
                // extra record counted after the digit block.
                c.V1 = c.S1 & 65535u;
                c.V0 = 49152u;
                if (c.V1 == c.V0)
                {
                    r.WriteU16((uint)(c.S0 + 44), 0);
                }
                else
                {
                    // +44 is zeroed here, and it becomes 1 when setup finishes.
                    r.WriteU16((uint)(c.S0 + 44), 0);
                    c.V0 = 274857984u;
                    c.V0 = c.V0 | 19923u;
                    c.A2 = c.S1 & 16383u;
                    // An unsigned multiply by 0x10624DD3 followed by HI >> 6 divides by 1000. For
                    // example, 1234 gives HI = 78, and 78 >> 6 = 1. Because the value can reach
                    // 16383, this first digit can reach 16.
                    ulong product1 = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)product1;
                    c.HI = (uint)(product1 >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535u;
                    // Leading-zero rule: a digit adds 1 to both +124 (records needed) and +126
                    // (digits shown), unless it is zero and no digit has been counted yet.
                    if (c.A1 == 0u)
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = r.ReadU16((uint)(c.S0 + 124));
                        c.V1 = r.ReadU16((uint)(c.S0 + 126));
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        r.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                        r.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }

                    // ((32a − a) × 4 + a) × 8 = 1000a, so T0 becomes the remainder below 1000.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    c.V0 = c.T0 & 65535u;
                    // A multiply by 0x51EB851F followed by HI >> 5 divides by 100. For example, a
                    // remainder of 234 gives a hundreds digit of 2.
                    ulong product2 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)product2;
                    c.HI = (uint)(product2 >> 32);
                    // The bytes at +128, +129, +130 and +131 receive the thousands, hundreds, tens
                    // and ones digits. The record loop reads them back by index.
                    r.WriteU8((uint)(c.S0 + 128), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535u;
                    // A zero hundreds digit is skipped only while +126 is still zero. So 1005
                    // counts four digits, while 42 skips the thousands and hundreds digits and
                    // counts only two.
                    if (c.V0 == 0u)
                    {
                        c.V0 = r.ReadU16((uint)(c.S0 + 126));
                        if (c.V0 == 0u)
                        {
                            c.V1 = c.A0 & 65535u;
                            goto L0;
                        }

                        c.V1 = c.A0 & 65535u;
                    }

                    c.V0 = r.ReadU16((uint)(c.S0 + 124));
                    c.V1 = r.ReadU16((uint)(c.S0 + 126));
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 1u;
                    r.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    r.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                    c.V1 = c.A0 & 65535u;
                    L0:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = 3435921408u;
                    c.V1 = c.V1 | 52429u;
                    c.V0 = c.T0 & 65535u;
                    // A multiply by 0xCCCCCCCD followed by HI >> 3 divides by 10 and gives the
                    // tens digit.
                    ulong product3 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)product3;
                    c.HI = (uint)(product3 >> 32);
                    r.WriteU8((uint)(c.S0 + 129), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = r.ReadU16((uint)(c.S2));
                        if (c.V0 == 0u)
                        {
                            goto L1;
                        }
                    }

                    c.V0 = r.ReadU16((uint)(c.S0 + 124));
                    c.V0 = c.V0 + 1u;
                    r.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    c.V0 = r.ReadU16((uint)(c.S2));
                    c.V0 = c.V0 + 1u;
                    r.WriteU16((uint)(c.S2), (ushort)c.V0);
                    L1:
                    c.V0 = r.ReadU16((uint)(c.S0 + 124));
                    c.V1 = c.A0 & 65535u;
                    r.WriteU8((uint)(c.S0 + 130), (byte)c.A0);
                    c.V0 = c.V0 + 1u;
                    r.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    // ((4t + t) × 2) = 10t, so T0 becomes the ones digit.
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = r.ReadU16((uint)(c.S2));
                    // Bit 14 (0x4000) adds one more record to +124 beyond the digits. That record
                    // becomes the leading record in the loop below.
                    c.V0 = c.S1 & 16384u;
                    c.V1 = c.V1 + 1u;
                    r.WriteU16((uint)(c.S2), (ushort)c.V1);
                    if (c.V0 == 0u)
                    {
                        r.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                        goto L2;
                    }

                    r.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                }

                c.V0 = r.ReadU16((uint)(c.S0 + 124));
                c.V0 = c.V0 + 1u;
                r.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            }

            L2:
            c.V0 = 2147745792u;
            // A code address read from a global is called through the dispatcher with A0 = 4 and
            // A1 = the record count from +124.
            c.V0 = r.ReadU32((uint)(c.V0 - 14408));
            c.A1 = r.ReadU16((uint)(c.S0 + 124));
            c.A0 = 4u;
            c.RA = 2149148848u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)(c.V0));
            // Shifting left and then arithmetically right by 16 sign-extends the returned halfword
            // into an index. Zero skips all record writing, but the step still advances.
            c.V0 = (uint)(int)c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0u)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // ((2i + i) × 4 + i) × 4 = 52i, so the index selects a 52-byte record past a fixed
                // base. Step 1 rebuilds the same address from +100.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0u;
                // The index is kept at +100, and bit 23 (0x800000) is set in the word at +52.
                c.V0 = r.ReadU32((uint)(c.S0 + 52));
                c.V1 = 8388608u;
                r.WriteU32((uint)(c.S0 + 100), c.A0);
                c.A0 = 4u;
                c.V0 = c.V0 | c.V1;
                r.WriteU32((uint)(c.S0 + 52), c.V0);
                c.V1 = r.ReadU16((uint)(c.S2));
                c.V0 = r.ReadU16((uint)(c.S2));
                // A0 = 4 − (digits shown) is the first index into +128..+131 to draw, so unshown
                // leading digits are passed over. T0 = −2 × (digits shown) is the starting
                // horizontal offset, and it advances by 4 per digit. For example, two digits start
                // at +130 with offsets −4 and 0.
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0u)
                {
                    c.T0 = 0u - c.V0;
                }
                else
                {
                    c.T0 = 0u - c.V0;
                    // T5 holds both variant bits and V1 holds bit 14. T1, A2, T3 and T4 are
                    // constants for the leading record, and T2 counts passes.
                    c.T5 = c.S1 & 49152u;
                    c.T1 = 74u;
                    c.A2 = 82u;
                    c.T3 = 5u;
                    c.T4 = 4294967280u;
                    c.V1 = c.S1 & 16384u;
                    c.V0 = c.T2 & 65535u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Only the first pass, when T2 is 0, takes the leading-record branches.
                        // Every later pass fills a digit record.
                        if (c.V0 != 0u)
                        {
                            c.V0 = 49152u;
                        }
                        else
                        {
                            c.V0 = 49152u;
                            // With both variant bits set (0xC000), the first record gets fixed
                            // bytes, sizes of 11 at +28 and 5 at +30, and an offset of (0, −16),
                            // with no digit.
                            if (c.T5 != c.V0)
                            {
                                c.T2 = c.T2 + 1u;
                            }
                            else
                            {
                                c.T2 = c.T2 + 1u;
                                c.V0 = 67u;
                                r.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                                r.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                                c.V0 = 89u;
                                r.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                                r.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                                c.V0 = 11u;
                                r.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                                r.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                                r.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                                r.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                                r.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                r.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                                r.WriteU16((uint)(c.A3 + 16), 0);
                                r.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                                goto L5;
                            }

                            // Without bit 14, the first pass writes nothing and jumps to L6
                            // without following the link. The same record is then reused as the
                            // first digit record, which matches +124 counting no extra record.
                            if (c.V1 == 0u)
                            {
                                c.V0 = 32u;
                                goto L6;
                            }

                            // With bit 14, the first record gets sizes of 17 and 5 and an offset
                            // of (0, −24).
                            c.V0 = 32u;
                            r.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                            r.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                            c.V0 = 66u;
                            r.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                            r.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                            c.V0 = 17u;
                            r.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            c.V0 = 4294967272u;
                            r.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                            r.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                            r.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                            r.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                            r.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            r.WriteU16((uint)(c.A3 + 16), 0);
                            r.WriteU16((uint)(c.A3 + 18), (ushort)c.V0);
                            goto L5;
                        }

                        // A digit record takes the horizontal offset T0 and a vertical offset of
                        // −16. Its sizes at +28/+30 are 23 and 0 without bit 14, or 3 and 5 with
                        // it, and step 1 later changes them.
                        r.WriteU16((uint)(c.A3 + 16), (ushort)c.T0);
                        if (c.V1 == 0u)
                        {
                            r.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                        }
                        else
                        {
                            r.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                            c.V0 = 3u;
                            r.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            r.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            goto L3;
                        }

                        c.V0 = 23u;
                        r.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                        r.WriteU16((uint)(c.A3 + 30), 0);
                        L3:
                        c.V0 = c.A0 & 65535u;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = r.ReadU8((uint)(c.V0 + 128));
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24u;
                            c.V0 = c.V0 + 30u;
                            r.WriteU8((uint)(c.A3 + 36), (byte)c.A1);
                            r.WriteU8((uint)(c.A3 + 12), (byte)c.A1);
                            goto L4;
                        }

                        c.V0 = 104u;
                        r.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                        r.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                        c.V0 = 110u;
                        L4:
                        r.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                        r.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                        // The offset moves 4 to the right, and A0 moves to the next digit byte.
                        c.T0 = c.T0 + 4u;
                        c.A0 = c.A0 + 1u;
                        c.V0 = 64u;
                        r.WriteU8((uint)(c.A3 + 25), (byte)c.V0);
                        r.WriteU8((uint)(c.A3 + 13), (byte)c.V0);
                        c.V0 = 73u;
                        r.WriteU8((uint)(c.A3 + 49), (byte)c.V0);
                        r.WriteU8((uint)(c.A3 + 37), (byte)c.V0);
                        L5:
                        c.V0 = 26u;
                        r.WriteU16((uint)(c.A3 + 26), (ushort)c.V0);
                        c.V0 = 504u;
                        r.WriteU16((uint)(c.A3 + 38), (ushort)c.V0);
                        c.V0 = 8u;
                        r.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                        c.A3 = r.ReadU32((uint)(c.A3));
                        L6:
                        if (c.A3 == 0u)
                        {
                            break;
                        }

                        c.V0 = c.T2 & 65535u;
                    }

                    c.V0 = c.T2 & 65535u;
                }

                // Setup always ends here. +46 is cleared, the timer at +132 starts at 64, and +44
                // goes from 0 to 1. The increment of +46 that follows leaves it at 1.
                c.V0 = r.ReadU16((uint)(c.S0 + 44));
                c.V1 = 64u;
                r.WriteU16((uint)(c.S0 + 46), 0);
                r.WriteU16((uint)(c.S0 + 132), (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                r.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            }

            c.V0 = r.ReadU16((uint)(c.S0 + 46));
            c.V0 = c.V0 + 1u;
            r.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
            goto L13;
            // Step 1 adds 0xFFFF to the 16-bit timer, which decrements it. A0 keeps the unmasked
            // sum, whose low bit alternates on each call. When the timer reaches 0, the code falls
            // into L8.
            L7:
            c.V1 = r.ReadU16((uint)(c.S0 + 132));
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            r.WriteU16((uint)(c.S0 + 132), (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u)
            {
                goto L9;
            }

            L8:
            c.A0 = c.S0;
            c.RA = 2149149388u;
            DestroyEntity_rbo1(c, m);
            goto L13;
            L9:
            c.V1 = r.ReadU32((uint)(c.S0 + 100));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // (param >> 13) & 6 maps bits 14–15 to 0, 2, 4 or 6. OR-ing in the timer parity and
            // doubling gives a halfword offset of 0–14 into a fixed table. So T0 switches between
            // two table values on each call and is written to +14 of every record.
            c.V1 = r.ReadU16((uint)(c.S0 + 48));
            c.V0 = c.A0 & 1u;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6u;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.T0 = r.ReadU16((uint)(c.At + 3532));
            // Variants 0 (no bits) and 4 (bit 15 only) use the second loop. Variants 2 (bit 14
            // only) and 6 (both bits) use the first.
            if (c.V1 == 0u)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    if (c.A3 != 0u)
                    {
                        c.T1 = 65535u;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // While the timer is 60 or more, which covers the first four step-1
                            // calls from 63 down to 60, both sizes grow by 1. From 59 to 56 they
                            // shrink by 1 through T1 = 0xFFFF. Below 56 they stay the same.
                            c.V1 = r.ReadU16((uint)(c.S0 + 132));
                            c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                                c.V0 = r.ReadU16((uint)(c.A3 + 28));
                                c.V1 = r.ReadU16((uint)(c.A3 + 30));
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + 1u;
                                goto L10;
                            }

                            if (c.V0 != 0u)
                            {
                                goto L11;
                            }

                            c.V0 = r.ReadU16((uint)(c.A3 + 28));
                            c.V1 = r.ReadU16((uint)(c.A3 + 30));
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            L10:
                            r.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            r.WriteU16((uint)(c.A3 + 30), (ushort)c.V1);
                            L11:
                            c.V1 = r.ReadU16((uint)(c.S0 + 2));
                            c.A2 = r.ReadU16((uint)(c.S0 + 6));
                            c.V0 = r.ReadU16((uint)(c.A3 + 16));
                            c.A1 = r.ReadU16((uint)(c.A3 + 28));
                            c.A0 = r.ReadU16((uint)(c.A3 + 28));
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = r.ReadU16((uint)(c.A3 + 18));
                            c.V1 = r.ReadU16((uint)(c.A3 + 30));
                            r.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                            r.WriteU16((uint)(c.A3 + 32), (ushort)c.A1);
                            r.WriteU16((uint)(c.A3 + 8), (ushort)c.A1);
                            r.WriteU16((uint)(c.A3 + 44), (ushort)c.A0);
                            r.WriteU16((uint)(c.A3 + 20), (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = r.ReadU16((uint)(c.A3 + 30));
                            c.V1 = c.V1 + c.A2;
                            r.WriteU16((uint)(c.A3 + 46), (ushort)c.V1);
                            r.WriteU16((uint)(c.A3 + 34), (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            r.WriteU16((uint)(c.A3 + 22), (ushort)c.V0);
                            r.WriteU16((uint)(c.A3 + 10), (ushort)c.V0);
                            // +50 becomes 19 for the last five timer values, 5 down to 1, and 2
                            // otherwise.
                            c.V0 = r.ReadU16((uint)(c.S0 + 132));
                            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 19u;
                            }
                            else
                            {
                                c.V0 = 19u;
                                c.V0 = 2u;
                            }

                            r.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                            c.A3 = r.ReadU32((uint)(c.A3));
                        } while (c.A3 != 0u);
                    }

                    // In this variant, a nonzero +136 returns without the drift at L12. The other
                    // loop always reaches L12.
                    c.V0 = r.ReadU16((uint)(c.S0 + 136));
                    if (c.V0 != 0u)
                    {
                        goto L13;
                    }

                    goto L12;
                }
            }

            if (c.A3 != 0u)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The width at +28 shrinks by 1 per call until it is below 4, so 23 reaches 3
                    // after 20 calls. The height at +30 grows by 1 while it is below 10, so 0
                    // reaches 10 after 10 calls.
                    c.V0 = r.ReadU16((uint)(c.A3 + 28));
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = r.ReadU16((uint)(c.A3 + 28));
                        c.V0 = c.V0 - 1u;
                        r.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                    }

                    c.V0 = r.ReadU16((uint)(c.A3 + 30));
                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = r.ReadU16((uint)(c.A3 + 30));
                        c.V0 = c.V0 + 1u;
                        r.WriteU16((uint)(c.A3 + 30), (ushort)c.V0);
                    }

                    // The top edge is cy − (h − 5) and the bottom is top + h, so a height of 10
                    // spans cy − 5 to cy + 5. The top corners at +8 and +20 use ± width, while the
                    // bottom corners at +32 and +44 stay at cx ± 3.
                    c.A1 = r.ReadU16((uint)(c.S0 + 2));
                    c.A0 = r.ReadU16((uint)(c.S0 + 6));
                    c.V1 = r.ReadU16((uint)(c.A3 + 18));
                    c.V0 = r.ReadU16((uint)(c.A3 + 30));
                    c.A2 = r.ReadU16((uint)(c.A3 + 30));
                    r.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5u;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = r.ReadU16((uint)(c.A3 + 16));
                    c.V1 = r.ReadU16((uint)(c.A3 + 28));
                    r.WriteU16((uint)(c.A3 + 22), (ushort)c.A0);
                    r.WriteU16((uint)(c.A3 + 10), (ushort)c.A0);
                    r.WriteU16((uint)(c.A3 + 46), (ushort)c.A2);
                    r.WriteU16((uint)(c.A3 + 34), (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = r.ReadU16((uint)(c.A3 + 28));
                    c.V1 = c.A1 + c.V1;
                    r.WriteU16((uint)(c.A3 + 20), (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    r.WriteU16((uint)(c.A3 + 8), (ushort)c.V0);
                    c.V0 = c.A1 - 3u;
                    c.A1 = c.A1 + 3u;
                    r.WriteU16((uint)(c.A3 + 32), (ushort)c.V0);
                    r.WriteU16((uint)(c.A3 + 44), (ushort)c.A1);
                    c.V0 = r.ReadU16((uint)(c.S0 + 132));
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 19u;
                    }
                    else
                    {
                        c.V0 = 19u;
                        c.V0 = 2u;
                    }

                    r.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                    c.A3 = r.ReadU32((uint)(c.A3));
                } while (c.A3 != 0u);
            }

            L12:
            c.V0 = r.ReadU32((uint)(c.S0 + 4));
            c.V1 = 4294934528u;
            c.V0 = c.V0 + c.V1;
            r.WriteU32((uint)(c.S0 + 4), c.V0);
            L13:
            c.RA = r.ReadU32((uint)(c.SP + 28));
            c.S2 = r.ReadU32((uint)(c.SP + 24));
            c.S1 = r.ReadU32((uint)(c.SP + 20));
            c.S0 = r.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// A0 is the slot to fill and A1 is a layout record of halfwords at +0, +2, +4, +6 and +8.
        /// DestroyEntity_rbo1 runs on the slot, still in A0, before any field is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CreateEntityFromLayout(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.SP = c.SP - 32u;
            r.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            r.WriteU32((uint)(c.SP + 20), c.S1);
            r.WriteU32((uint)(c.SP + 24), c.RA);
            c.S1 = c.A1;
            c.RA = 2149150032u;
            DestroyEntity_rbo1(c, m);
            // The low 10 bits of record +4 become the id at +38 (0–1023). The id selects a 4-byte
            // table entry that is stored at +40. For example, id 5 reads the entry 20 bytes past
            // the table start.
            c.V0 = r.ReadU16((uint)(c.S1 + 4));
            c.V0 = c.V0 & 1023u;
            r.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            c.V0 = r.ReadU16((uint)(c.S0 + 38));
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32((uint)(c.At + 932));
            r.WriteU32((uint)(c.S0 + 40), c.V0);
            // The coordinates are stored as record values minus two global halfwords. The second
            // global is the same value that RBO1_CreateEntityWhenInVerticalRange_Impl centres its
            // window on.
            c.V0 = r.ReadU16((uint)(c.S1));
            c.V1 = 2147942400u;
            c.V1 = r.ReadU16((uint)(c.V1 + 12430));
            c.V0 = c.V0 - c.V1;
            r.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = r.ReadU16((uint)(c.S1 + 2));
            c.V1 = 2147942400u;
            c.V1 = r.ReadU16((uint)(c.V1 + 12434));
            c.V0 = c.V0 - c.V1;
            r.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            c.V0 = r.ReadU16((uint)(c.S1 + 8));
            r.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
            // The upper byte of record +6 goes to +50, and bits 10–12 of +4 go to +104. Bits 13–15
            // of +4 are not stored.
            c.V0 = r.ReadU16((uint)(c.S1 + 6));
            c.V0 = c.V0 >> 8;
            r.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = r.ReadU16((uint)(c.S1 + 4));
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7u;
            r.WriteU16((uint)(c.S0 + 104), (ushort)c.V0);
            c.RA = r.ReadU32((uint)(c.SP + 24));
            c.S1 = r.ReadU32((uint)(c.SP + 20));
            c.S0 = r.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
        {
            // The _Impl body runs only when PreHook.Run returns true for this widescreen hook.
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            RBO1_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// A0 is a layout record. Its signed halfword at +2 is checked against a window around a
        /// global halfword g, and its top three flag bits then decide whether
        /// RBO1_CreateEntityFromLayout is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
        {
            var r = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            c.V1 = r.ReadU16((uint)(c.V1 + 12434));
            c.A1 = c.A0;
            r.WriteU32((uint)(c.SP + 16), c.RA);
            // The low bound is g − 64. Shifting it left by 16 and testing the sign checks it as a
            // 16-bit value, and a negative bound is clamped to 0. The high bound is g + 288.
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 288u;
            }
            else
            {
                c.A2 = c.V1 + 288u;
                c.A0 = 0u;
            }

            // Both bounds are inclusive. For example, g = 32 gives 0..320 and g = 500 gives
            // 436..788. A value outside the window returns without creating anything.
            c.V1 = (uint)(int)((short)r.ReadU16((uint)(c.A1 + 2)));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = r.ReadU16((uint)(c.A1 + 4));
                    // With the top three bits of +4, 0x8000 never creates, 0 creates only when the
                    // slot's id at +38 is zero, 0xA000 creates unconditionally, and every other
                    // value returns.
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            if (c.V1 != 0u)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0)
                            {
                                goto L2;
                            }

                            goto L0;
                        }

                        // Byte +6 of the record selects a slot 188 bytes wide, since (((3i) × 16 −
                        // i) × 4) = 188i past a fixed base. For example, index 2 is 376 bytes in.
                        c.V1 = r.ReadU8((uint)(c.A1 + 6));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 25304u;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = r.ReadU16((uint)(c.A0 + 38));
                        if (c.V0 != 0u)
                        {
                            goto L2;
                        }

                        goto L1;
                        L0:
                        c.V0 = r.ReadU8((uint)(c.A1 + 6));
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 25304u;
                        c.A0 = c.A0 + c.V0;
                        L1:
                        c.RA = 2149150464u;
                        RBO1_CreateEntityFromLayout(c, m);
                    }
                }
            }

            L2:
            c.RA = r.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
        {
            // As with the vertical entry, the _Impl body runs only when PreHook.Run returns true.
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            RBO1_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
