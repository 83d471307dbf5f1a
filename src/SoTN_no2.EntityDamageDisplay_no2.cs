/*
 * Runs three entity routines on emulated MIPS registers in CpuContext and a PSMemory view of
 * memory; the three routines that do the work save the registers they use in a stack frame and
 * restore them on exit. EntityDamageDisplay_no2 is a per-call state machine for the entity at A0,
 * keyed by the halfword at +44. Step 0 splits a number into decimal digits, gets a chain of
 * 52-byte nodes through an indirect call and fills one node per digit. Step 1 counts a timer down
 * while resizing and positioning those nodes around the entity, and the entity is destroyed when
 * the timer or a retry counter runs out. CreateEntityWhenInVerticalRange_no2_Impl filters a layout
 * entry by vertical position and flag bits, then hands it with a target record to
 * CreateEntityFromLayout_no2, which copies layout fields into that record; the public wrappers run
 * their Impl only when PreHook.Run returns true.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// The entity pointer is kept in S0 throughout. S1 holds the value split into digits (+48), and
    /// S2 points at the digit counter +126. Other fields: +46 frame counter, +124 total node count,
    /// +128..+131 thousands, hundreds, tens and ones digits, +100 first node index, +132 timer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_no2(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        // Reserves a 32-byte frame; S0, S1, S2 and RA are reloaded at L13, which every exit path
        // reaches.
        c.SP -= 32;
        ps_m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps_m.WriteU32(c.SP + 28, c.RA);
        ps_m.WriteU32(c.SP + 24, c.S2);
        ps_m.WriteU32(c.SP + 20, c.S1);
        // While +136 is nonzero, the words at +0 and +4 are recopied each call from the words at
        // 0x800733D8 and 0x800733DC. The second is lowered by 0x100000, because adding 0xFFF00000
        // wraps.
        c.V0 = ps_m.ReadU16(c.S0 + 136);
        if (c.V0 == 0)
        {
            c.V1 = 0xFFF00000;
        }
        else
        {
            c.V1 = 0xFFF00000;
            c.V0 = 0x80070000;
            c.V0 = ps_m.ReadU32(c.V0 + 13272);
            ps_m.WriteU32(c.S0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ps_m.ReadU32(c.V0 + 13276);
            c.V0 = c.V0 + c.V1;
            ps_m.WriteU32(c.S0 + 4, c.V0);
        }
        // Step 0 runs setup, step 1 runs the countdown at L7, and any other step returns with
        // nothing changed.
        c.V1 = ps_m.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = 65535;
                goto L7;
            }
            c.V0 = 65535;
            goto L13;
        }

        // A frame counter of 9 in step 0 destroys the entity, which caps how many calls may retry
        // getting a node chain.
        c.V1 = ps_m.ReadU16(c.S0 + 46);
        c.V0 = 9;
        if (c.V1 == c.V0)
        {
            goto L8;
        }

        c.S1 = ps_m.ReadU16(c.S0 + 48);
        // Only the first call (+46 == 0) initializes the entity and computes digits; later step-0
        // calls reuse +124 and +126 and just retry the request at L2.
        if (c.V1 != 0)
        {
            c.S2 = c.S0 + 126;
        }
        else
        {
            c.S2 = c.S0 + 126;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2176;
            c.RA = 0x801B9CF8;
            // S1 was read before this call, so the digits come from the pre-initialization +48.
            // The counters +124 and +126 are incremented from whatever this call leaves, never set
            // directly.
            InitializeEntity_no2(c, m);
            c.V1 = c.S1 & 65535;
            c.V0 = 49152;
            // A value of exactly 0xC000 skips digit extraction, and only the single increment
            // after this block is counted.
            if (c.V1 == c.V0)
            {
                ps_m.WriteU16(c.S0 + 44, 0);
            }
            else
            {
                ps_m.WriteU16(c.S0 + 44, 0);
                c.V0 = 0x10620000;
                c.V0 = c.V0 | 19923;
                c.A2 = c.S1 & 16383;
                // HI of the product with 0x10624DD3, shifted right by 6, divides by 1000. For
                // example, 1234 gives 1. For 14-bit values up to 16383 the quotient can reach 16.
                ulong __mult = (ulong)c.A2 * c.V0; c.LO = (uint)__mult; c.HI = (uint)(__mult >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = c.A0 & 65535;
                // A nonzero thousands digit counts one node in both +124 and +126.
                if (c.A1 == 0)
                {
                    c.V0 = c.A1 << 5;
                }
                else
                {
                    c.V0 = c.A1 << 5;
                    c.V0 = ps_m.ReadU16(c.S0 + 124);
                    c.V1 = ps_m.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
                    ps_m.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V0 = c.A1 << 5;
                }

                // Builds 1000·thousands as ((32t−t)·4+t)·8 and leaves the remainder in T0: 1234
                // leaves 234.
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;
                c.T0 = c.A2 - c.V0;
                c.V1 = 0x51EB0000;
                c.V1 = c.V1 | 34079;
                c.V0 = c.T0 & 65535;
                // HI of the product with 0x51EB851F, shifted right by 5, divides by 100: 234 gives
                // 2.
                ulong __mult1 = (ulong)c.V0 * c.V1; c.LO = (uint)__mult1; c.HI = (uint)(__mult1 >> 32);
                ps_m.WriteU8(c.S0 + 128, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = c.A0 & 65535;
                // The hundreds digit counts if it is nonzero or a higher digit already counted
                // (+126 nonzero). So 1034 counts its 0, but 34 does not.
                if (c.V0 == 0)
                {
                    c.V0 = ps_m.ReadU16(c.S0 + 126);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A0 & 65535;
                        goto L0;
                    }

                    c.V1 = c.A0 & 65535;
                }

                c.V0 = ps_m.ReadU16(c.S0 + 124);
                c.V1 = ps_m.ReadU16(c.S0 + 126);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 126, (ushort)c.V1);
                c.V1 = c.A0 & 65535;
                L0:
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // Subtracts 100·h, built as ((2h+h)·8+h)·4: 234 leaves 34.
                c.T0 = c.T0 - c.V0;
                c.V1 = 0xCCCD0000;
                c.V1 = c.V1 | 52429;
                c.V0 = c.T0 & 65535;
                // HI of the product with 0xCCCCCCCD, shifted right by 3, divides by 10: 34 gives
                // 3.
                ulong __mult2 = (ulong)c.V0 * c.V1; c.LO = (uint)__mult2; c.HI = (uint)(__mult2 >> 32);
                ps_m.WriteU8(c.S0 + 129, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = c.A0 & 65535;
                // The tens digit uses the same rule as hundreds, through +126.
                if (c.V0 == 0)
                {
                    c.V0 = ps_m.ReadU16(c.S2);
                    if (c.V0 == 0)
                    {
                        goto L1;
                    }
                }

                c.V0 = ps_m.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = ps_m.ReadU16(c.S2);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S2, (ushort)c.V0);
                // The ones digit is always counted, so every value has at least one digit. 1234
                // ends with +124 and +126 each 4 above their start.
                L1:
                c.V0 = ps_m.ReadU16(c.S0 + 124);
                c.V1 = c.A0 & 65535;
                ps_m.WriteU8(c.S0 + 130, (byte)c.A0);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                // Subtracts 10·tens, built as (4t+t)·2, leaving the ones digit: 34−30 = 4.
                c.T0 = c.T0 - c.V0;
                c.V1 = ps_m.ReadU16(c.S2);
                c.V0 = c.S1 & 16384;
                c.V1 = c.V1 + 1;
                ps_m.WriteU16(c.S2, (ushort)c.V1);
                // Bit 14 of the value adds one node to +124 only, for the leading node written in
                // the fill loop.
                if (c.V0 == 0)
                {
                    ps_m.WriteU8(c.S0 + 131, (byte)c.T0);
                    goto L2;
                }

                ps_m.WriteU8(c.S0 + 131, (byte)c.T0);
            }

            // Reached for exactly 0xC000 or when bit 14 is set.
            c.V0 = ps_m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
        }

        L2:
        c.V0 = 0x80040000;
        // Calls indirectly through the pointer at 0x8003C7B8 with A0 = 4 and A1 = node count. The
        // 16-bit result, sign-extended, is the first node index; 0 skips filling and leaves step
        // 0, so the request repeats on the next call.
        c.V0 = ps_m.ReadU32(c.V0 - 14408);
        c.A1 = ps_m.ReadU16(c.S0 + 124);
        c.A0 = 4;
        c.RA = 0x801B9E80;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        if (c.A0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // Node address is index·52 + 0x800870EC; index 3 gives 0x80087188.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = ps_m.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            // Keeps the index at +100 so step 1 can find the chain again, and sets bit 0x800000 in
            // the word at +52.
            ps_m.WriteU32(c.S0 + 100, c.A0);
            c.A0 = 4;
            c.V0 = c.V0 | c.V1;
            ps_m.WriteU32(c.S0 + 52, c.V0);
            c.V1 = ps_m.ReadU16(c.S2);
            c.V0 = ps_m.ReadU16(c.S2);
            // A0 = 4 − digits picks the first significant digit byte at +128+A0. T0 starts the
            // horizontal offset at −2·digits and advances 4 per digit, so 3 digits get −6, −2 and
            // 2.
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0)
            {
                c.T0 = 0x0 - c.V0;
            }
            else
            {
                c.T0 = 0x0 - c.V0;
                c.T5 = c.S1 & 49152;
                c.T1 = 74;
                c.A2 = 82;
                c.T3 = 5;
                c.T4 = 4294967280;
                c.V1 = c.S1 & 16384;
                c.V0 = c.T2 & 65535;
                // Walks the chain through the next pointer at offset 0 until it is 0; T2 == 0
                // marks the first node.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.V0 != 0)
                    {
                        c.V0 = 49152;
                    }
                    else
                    {
                        c.V0 = 49152;
                        // For a value with both bits 14 and 15 set, the first node gets a fixed
                        // leading entry.
                        if (c.T5 != c.V0)
                        {
                            c.T2 = c.T2 + 1;
                        }
                        else
                        {
                            c.T2 = c.T2 + 1;
                            c.V0 = 67;
                            ps_m.WriteU8(c.A3 + 36, (byte)c.V0);
                            ps_m.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 89;
                            ps_m.WriteU8(c.A3 + 48, (byte)c.V0);
                            ps_m.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 11;
                            ps_m.WriteU8(c.A3 + 25, (byte)c.T1);
                            ps_m.WriteU8(c.A3 + 13, (byte)c.T1);
                            ps_m.WriteU8(c.A3 + 49, (byte)c.A2);
                            ps_m.WriteU8(c.A3 + 37, (byte)c.A2);
                            ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                            ps_m.WriteU16(c.A3 + 30, (ushort)c.T3);
                            ps_m.WriteU16(c.A3 + 16, 0);
                            ps_m.WriteU16(c.A3 + 18, (ushort)c.T4);
                            goto L5;
                        }
                        // Without bit 14, the first pass jumps to the end test without advancing
                        // A3. The same node is then processed again as the first digit, because T2
                        // is now 1.
                        if (c.V1 == 0)
                        {
                            c.V0 = 32;
                            goto L6;
                        }

                        c.V0 = 32;
                        ps_m.WriteU8(c.A3 + 36, (byte)c.V0);
                        ps_m.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 66;
                        ps_m.WriteU8(c.A3 + 48, (byte)c.V0);
                        ps_m.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.V0 = 17;
                        ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                        c.V0 = 4294967272;
                        ps_m.WriteU8(c.A3 + 25, (byte)c.T1);
                        ps_m.WriteU8(c.A3 + 13, (byte)c.T1);
                        ps_m.WriteU8(c.A3 + 49, (byte)c.A2);
                        ps_m.WriteU8(c.A3 + 37, (byte)c.A2);
                        ps_m.WriteU16(c.A3 + 30, (ushort)c.T3);
                        ps_m.WriteU16(c.A3 + 16, 0);
                        ps_m.WriteU16(c.A3 + 18, (ushort)c.V0);
                        goto L5;
                    }

                    // Digit nodes take offsets T0 and −16 at +16/+18. +28/+30 start at 3/5 with
                    // bit 14, or 23/0 without it.
                    ps_m.WriteU16(c.A3 + 16, (ushort)c.T0);
                    if (c.V1 == 0)
                    {
                        ps_m.WriteU16(c.A3 + 18, (ushort)c.T4);
                    }
                    else
                    {
                        ps_m.WriteU16(c.A3 + 18, (ushort)c.T4);
                        c.V0 = 3;
                        ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                        ps_m.WriteU16(c.A3 + 30, (ushort)c.T3);
                        goto L3;
                    }

                    c.V0 = 23;
                    ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                    ps_m.WriteU16(c.A3 + 30, 0);
                    L3:
                    c.V0 = c.A0 & 65535;
                    c.V0 = c.S0 + c.V0;
                    // Digit d sets the bytes at +12/+36 to 8d+24 and at +24/+48 to 8d+30, so d = 3
                    // gives 48 and 54. A zero digit uses 104 and 110.
                    c.V0 = ps_m.ReadU8(c.V0 + 128);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 << 3;
                    }
                    else
                    {
                        c.V0 = c.V0 << 3;
                        c.A1 = c.V0 + 24;
                        c.V0 = c.V0 + 30;
                        ps_m.WriteU8(c.A3 + 36, (byte)c.A1);
                        ps_m.WriteU8(c.A3 + 12, (byte)c.A1);
                        goto L4;
                    }

                    c.V0 = 104;
                    ps_m.WriteU8(c.A3 + 36, (byte)c.V0);
                    ps_m.WriteU8(c.A3 + 12, (byte)c.V0);
                    c.V0 = 110;
                    L4:
                    ps_m.WriteU8(c.A3 + 48, (byte)c.V0);
                    ps_m.WriteU8(c.A3 + 24, (byte)c.V0);
                    c.T0 = c.T0 + 4;
                    c.A0 = c.A0 + 1;
                    c.V0 = 64;
                    ps_m.WriteU8(c.A3 + 25, (byte)c.V0);
                    ps_m.WriteU8(c.A3 + 13, (byte)c.V0);
                    c.V0 = 73;
                    ps_m.WriteU8(c.A3 + 49, (byte)c.V0);
                    ps_m.WriteU8(c.A3 + 37, (byte)c.V0);
                    L5:
                    c.V0 = 26;
                    ps_m.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V0 = 504;
                    ps_m.WriteU16(c.A3 + 38, (ushort)c.V0);
                    c.V0 = 8;
                    ps_m.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = ps_m.ReadU32(c.A3);
                    L6:
                    if (c.A3 == 0)
                    {
                        break;
                    }

                    c.V0 = c.T2 & 65535;
                }

                c.V0 = c.T2 & 65535;
            }

            // Setup is done. +46 is cleared so the shared increment makes it 1, the timer gets 64,
            // and the step becomes 1.
            c.V0 = ps_m.ReadU16(c.S0 + 44);
            c.V1 = 64;
            ps_m.WriteU16(c.S0 + 46, (ushort)0);
            ps_m.WriteU16(c.S0 + 132, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S0 + 44, (ushort)c.V0);
        }

        // Every step-0 call ends here, counting toward the limit of 9.
        c.V0 = ps_m.ReadU16(c.S0 + 46);
        c.V0 = c.V0 + 1;
        ps_m.WriteU16(c.S0 + 46, (ushort)c.V0);
        goto L13;
        L7:
        c.V1 = ps_m.ReadU16(c.S0 + 132);
        // Adding 65535 decrements the 16-bit timer; from 64 it reaches 0 and destroys the entity
        // on the 64th step-1 call.
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        ps_m.WriteU16(c.S0 + 132, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0)
        {
            goto L9;
        }

        L8:
        c.A0 = c.S0;
        c.RA = 0x801BA09C;
        DestroyEntity_no2(c, m);
        goto L13;
        L9:
        c.V1 = ps_m.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V1 = ps_m.ReadU16(c.S0 + 48);
        c.V0 = c.A0 & 1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        // T0 is a halfword from 0x80181404 indexed by ((+48 >> 13) & 6) | (timer & 1). Bits 14–15
        // pick a pair, and the timer's low bit alternates between the two entries each call.
        c.T0 = ps_m.ReadU16(c.At + 5124);
        // Bits 14–15 of +48 equal to 0 or 0x8000 use the second loop; 0x4000 or 0xC000 use the
        // first.
        if (c.V1 == 0)
        {
            c.V0 = 4;
        }
        else
        {
            c.V0 = 4;
            if (c.V1 != c.V0)
            {
                if (c.A3 != 0)
                {
                    c.T1 = 65535;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = ps_m.ReadU16(c.S0 + 132);
                        // From timer 60 up, +28/+30 grow by 1. Below 56 they shrink by 1 (adding
                        // 0xFFFF), and 56–59 leave them unchanged.
                        c.V0 = (c.V1 < 60) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = (c.V1 < 56) ? 1u : 0u;
                        }
                        else
                        {
                            c.V0 = (c.V1 < 56) ? 1u : 0u;
                            c.V0 = ps_m.ReadU16(c.A3 + 28);
                            c.V1 = ps_m.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            goto L10;
                        }

                        if (c.V0 != 0)
                        {
                            goto L11;
                        }

                        c.V0 = ps_m.ReadU16(c.A3 + 28);
                        c.V1 = ps_m.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;
                        L10:
                        ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                        ps_m.WriteU16(c.A3 + 30, (ushort)c.V1);
                        L11:
                        c.V1 = ps_m.ReadU16(c.S0 + 2);
                        c.A2 = ps_m.ReadU16(c.S0 + 6);
                        c.V0 = ps_m.ReadU16(c.A3 + 16);
                        c.A1 = ps_m.ReadU16(c.A3 + 28);
                        c.A0 = ps_m.ReadU16(c.A3 + 28);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = ps_m.ReadU16(c.A3 + 18);
                        c.V1 = ps_m.ReadU16(c.A3 + 30);
                        ps_m.WriteU16(c.A3 + 14, (ushort)c.T0);
                        ps_m.WriteU16(c.A3 + 32, (ushort)c.A1);
                        ps_m.WriteU16(c.A3 + 8, (ushort)c.A1);
                        ps_m.WriteU16(c.A3 + 44, (ushort)c.A0);
                        ps_m.WriteU16(c.A3 + 20, (ushort)c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = ps_m.ReadU16(c.A3 + 30);
                        c.V1 = c.V1 + c.A2;
                        ps_m.WriteU16(c.A3 + 46, (ushort)c.V1);
                        ps_m.WriteU16(c.A3 + 34, (ushort)c.V1);
                        c.V0 = c.A2 - c.V0;
                        ps_m.WriteU16(c.A3 + 22, (ushort)c.V0);
                        ps_m.WriteU16(c.A3 + 10, (ushort)c.V0);
                        c.V0 = ps_m.ReadU16(c.S0 + 132);
                        // +50 is 19 for timer values below 6 and 2 otherwise.
                        c.V0 = (c.V0 < 6) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 19;
                        }
                        else
                        {
                            c.V0 = 19;
                            c.V0 = 2;
                        }

                        ps_m.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = ps_m.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }

                // With +136 set the entity returns here, because +0/+4 were already refreshed at
                // entry. Otherwise it also rises at L12.
                c.V0 = ps_m.ReadU16(c.S0 + 136);
                if (c.V0 != 0)
                {
                    goto L13;
                }

                goto L12;
            }
        }

        // Width +28 shrinks to 3 and height +30 grows to 10. Top is y−(h−5) and bottom is top+h,
        // so the bottom stays at y+5; +32/+44 stay at x±3.
        if (c.A3 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps_m.ReadU16(c.A3 + 28);
                c.V0 = (c.V0 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = ps_m.ReadU16(c.A3 + 28);
                    c.V0 = c.V0 - 1;
                    ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                }

                c.V0 = ps_m.ReadU16(c.A3 + 30);
                c.V0 = (c.V0 < 10) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = ps_m.ReadU16(c.A3 + 30);
                    c.V0 = c.V0 + 1;
                    ps_m.WriteU16(c.A3 + 30, (ushort)c.V0);
                }

                c.A1 = ps_m.ReadU16(c.S0 + 2);
                c.A0 = ps_m.ReadU16(c.S0 + 6);
                c.V1 = ps_m.ReadU16(c.A3 + 18);
                c.V0 = ps_m.ReadU16(c.A3 + 30);
                c.A2 = ps_m.ReadU16(c.A3 + 30);
                ps_m.WriteU16(c.A3 + 14, (ushort)c.T0);
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 - 5;
                c.A0 = c.A0 - c.V0;
                c.A2 = c.A2 + c.A0;
                c.V0 = ps_m.ReadU16(c.A3 + 16);
                c.V1 = ps_m.ReadU16(c.A3 + 28);
                ps_m.WriteU16(c.A3 + 22, (ushort)c.A0);
                ps_m.WriteU16(c.A3 + 10, (ushort)c.A0);
                ps_m.WriteU16(c.A3 + 46, (ushort)c.A2);
                ps_m.WriteU16(c.A3 + 34, (ushort)c.A2);
                c.A1 = c.A1 + c.V0;
                c.V0 = ps_m.ReadU16(c.A3 + 28);
                c.V1 = c.A1 + c.V1;
                ps_m.WriteU16(c.A3 + 20, (ushort)c.V1);
                c.V0 = c.A1 - c.V0;
                ps_m.WriteU16(c.A3 + 8, (ushort)c.V0);
                c.V0 = c.A1 - 3;
                c.A1 = c.A1 + 3;
                ps_m.WriteU16(c.A3 + 32, (ushort)c.V0);
                ps_m.WriteU16(c.A3 + 44, (ushort)c.A1);
                c.V0 = ps_m.ReadU16(c.S0 + 132);
                c.V0 = (c.V0 < 6) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 19;
                }
                else
                {
                    c.V0 = 19;
                    c.V0 = 2;
                }

                ps_m.WriteU16(c.A3 + 50, (ushort)c.V0);
                c.A3 = ps_m.ReadU32(c.A3);
            } while (c.A3 != 0);
        }

        L12:
        c.V0 = ps_m.ReadU32(c.S0 + 4);
        // Lowers the word at +4 by 0x8000 per call by adding 0xFFFF8000.
        c.V1 = 4294934528;
        c.V0 = c.V0 + c.V1;
        ps_m.WriteU32(c.S0 + 4, c.V0);
        L13:
        c.RA = ps_m.ReadU32(c.SP + 28);
        c.S2 = ps_m.ReadU32(c.SP + 24);
        c.S1 = ps_m.ReadU32(c.SP + 20);
        c.S0 = ps_m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// A0 is the record to fill and A1 the layout entry. A0 is passed to DestroyEntity_no2 before
    /// any layout field is copied.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_no2(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 32;
        ps_m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps_m.WriteU32(c.SP + 20, c.S1);
        ps_m.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 0x801BA320;
        DestroyEntity_no2(c, m);
        c.V0 = ps_m.ReadU16(c.S1 + 4);
        // The low 10 bits of layout +4 become the id at +38. The id also indexes the word table at
        // 0x80180718 for +40, so id 5 reads 0x8018072C.
        c.V0 = c.V0 & 1023;
        ps_m.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.S0 + 38);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = ps_m.ReadU32(c.At + 1816);
        ps_m.WriteU32(c.S0 + 40, c.V0);
        c.V0 = ps_m.ReadU16(c.S1);
        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU16(c.V1 + 12430);
        // Layout coordinates minus the halfwords at 0x8007308E and 0x80073092 give +2 and +6.
        c.V0 = c.V0 - c.V1;
        ps_m.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.S1 + 2);
        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 - c.V1;
        ps_m.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.S1 + 8);
        ps_m.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.S1 + 6);
        // +50 takes the high byte of layout +6, and +104 takes bits 10–12 of layout +4.
        c.V0 = c.V0 >> 8;
        ps_m.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.S1 + 4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 7;
        ps_m.WriteU16(c.S0 + 104, (ushort)c.V0);
        c.RA = ps_m.ReadU32(c.SP + 24);
        c.S1 = ps_m.ReadU32(c.SP + 20);
        c.S0 = ps_m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_no2(CpuContext c, IMemory m)
    {
        // The Impl runs only when PreHook.Run returns true.
        if (PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
        {
            CreateEntityWhenInVerticalRange_no2_Impl(c, m);
        }
    }

    /// <summary>
    /// A0 on entry is the layout entry; it moves to A1 so that A0 can carry the target record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_no2_Impl(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 24;
        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU16(c.V1 + 12434);
        c.A1 = c.A0;
        ps_m.WriteU32(c.SP + 16, c.RA);
        // The window is [g−64, g+288], with g the halfword at 0x80073092. The lower bound is
        // clamped to 0 when g−64 is negative in 16 bits, so g = 40 gives [0, 328].
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.V1 + 288;
        }
        else
        {
            c.A2 = c.V1 + 288;
            c.A0 = 0;
        }

        // Layout y at +2 is compared signed; an entry outside the inclusive window creates
        // nothing.
        c.V1 = (uint)(short)ps_m.ReadU16(c.A1 + 2);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = ps_m.ReadU16(c.A1 + 4);
                // The top three bits of layout +4 decide creation. 0x8000 never creates, and
                // 0x0000 creates only when the record's +38 halfword is 0. 0xA000 always creates,
                // and any other value skips.
                c.V1 = c.V0 & 57344;
                c.V0 = 32768;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L2;
                        }
                    }
                    else
                    {
                        c.V0 = 40960;
                        if (c.V1 != c.V0)
                        {
                            goto L2;
                        }

                        goto L0;
                    }

                    c.V1 = ps_m.ReadU8(c.A1 + 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    // The target record is 0x800762D8 + slot·188, with the slot taken from layout
                    // byte +6 as ((3s·16)−s)·4; slot 2 gives 0x80076450.
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 25304;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = ps_m.ReadU16(c.A0 + 38);
                    if (c.V0 != 0)
                    {
                        goto L2;
                    }

                    goto L1;

                    L0:
                    c.V0 = ps_m.ReadU8(c.A1 + 6);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = c.V0 + 25304;
                    c.A0 = c.A0 + c.V0;
                    L1:
                    c.RA = 0x801BA4D0;
                    CreateEntityFromLayout_no2(c, m);
                }
            }
        }

        L2:
        c.RA = ps_m.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_no2(CpuContext c, IMemory m)
    {
        // Like the vertical wrapper, this runs its Impl only when PreHook.Run returns true.
        if (PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
        {
            CreateEntityWhenInHorizontalRange_no2_Impl(c, m);
        }
    }
}
