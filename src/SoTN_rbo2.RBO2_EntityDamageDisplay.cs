/*
 * Turns a 14-bit number into a floating display of up to four decimal digits, and places entities
 * from layout records, all through emulated registers in CpuContext and emulated memory.
 * RBO2_EntityDamageDisplay is a small state machine driven by the entity halfword at +44. On its
 * first pass it splits the value into digit bytes and digit counts. It then asks a routine, called
 * through a global function pointer, for a chain of 52-byte records, and afterwards animates and
 * moves those records until a timer runs out. RBO2_CreateEntityFromLayout fills an entity slot
 * from a layout record. The vertical-range method calls it only when the record lies in a window
 * around a global reference value and its flag bits allow it. Both public range methods run a
 * PreHook first, and that hook can cancel the real body.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// Per-call update for a digit-display entity whose address arrives in A0. State 0 builds
        /// the display, retrying up to nine times. State 1 counts a timer down, animates and lifts
        /// the records, and on timer zero hands the entity to the fixed release routine at
        /// 2149207704. Any other state returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityDamageDisplay(CpuContext c, IMemory m)
        {
            // Reserves 32 bytes of emulated stack and saves S0–S2 and RA. Every path ends at
            // loc_8008C364, which restores them from the same slots.
            PSMemory d = (PSMemory)m;
            c.SP = c.SP - 32;
            d.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the entity address for the whole routine, because A0 is reused as an
            // argument and a scratch register.
            c.S0 = c.A0;
            d.WriteU32(c.SP + 28, c.RA);
            d.WriteU32(c.SP + 24, c.S2);
            d.WriteU32(c.SP + 20, c.S1);
            // When the halfword at +136 is nonzero, the entity's words at +0 and +4 are refreshed
            // from two global words at 0x80070000+13272 and +13276.
            c.V0 = (uint)(int)(short)d.ReadU16(c.S0 + 136);
            if (c.V0 == 0)
            {
                c.V1 = 4293918720;
            }
            else
            {
                c.V1 = 4293918720;
                c.V0 = 2147942400;
                c.V0 = d.ReadU32(c.V0 + 13272);
                d.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400;
                c.V0 = d.ReadU32(c.V0 + 13276);
                // Adding 0xFFF00000 subtracts 1048576 from the word at +4, which lowers its upper
                // halfword, the one read at +6, by 16.
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                d.WriteU32(c.S0 + 4, c.V0);
            }
            // The halfword at +44 is the state: 0 is setup, 1 jumps to loc_8008C244, and anything
            // else jumps straight to the epilogue.
            c.V1 = d.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    // This 65535 reaches loc_8008C244 in V0, where adding it to the 16-bit timer
                    // at +132 takes one off.
                    c.V0 = 65535;
                    goto loc_8008C244;
                }
                c.V0 = 65535;
                goto loc_8008C364;
            }
            // The halfword at +46 counts setup attempts. A value of 9 sends the entity to release.
            // Any other nonzero value skips initialisation and the digit split, and only retries
            // the record request with the counts already stored at +124 and +126.
            c.V1 = d.ReadU16(c.S0 + 46);
            c.V0 = 9;
            if (c.V1 == c.V0)
            {
                goto loc_8008C22C;
            }
            // S1 is the signed halfword at +48. Bits 14 and 15 are flags, and the low 14 bits
            // (mask 16383, so at most 16383) are the value to show.
            c.S1 = (uint)(int)(short)d.ReadU16(c.S0 + 48);
            if (c.V1 != 0)
            {
                // S2 keeps the address of the +126 counter for the rest of the routine, including
                // after the call below.
                c.S2 = (uint)(c.S0 + 126);
            }
            else
            {
                c.S2 = (uint)(c.S0 + 126);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1160;
                c.RA = 2149199972;
                RBO2_InitializeEntity(c, m);
                c.V1 = c.S1 & 65535;
                c.V0 = 49152;
                if (c.V1 == c.V0)
                {
                    d.WriteU16(c.S0 + 44, (ushort)((int)0));
                }
                else
                {
                    d.WriteU16(c.S0 + 44, (ushort)((int)0));
                    c.V0 = 274857984;
                    c.V0 = c.V0 | 19923;
                    c.A2 = c.S1 & 16383;
                    // Multiplying by 0x10624DD3 and shifting the high word right by 6 gives A2 /
                    // 1000 for every 14-bit A2. For example, 1234 gives 1, the thousands digit.
                    ulong u = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)(u & 0xFFFFFFFF);
                    c.HI = (uint)(u >> 32);
                    c.V0 = (uint)(int)c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535;
                    // A nonzero thousands digit adds one to both digit counters at +124 and +126.
                    if (c.A1 == 0)
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = d.ReadU16(c.S0 + 124);
                        c.V1 = d.ReadU16(c.S0 + 126);
                        c.V0 = (uint)((int)c.V0 + 1);
                        c.V1 = (uint)((int)c.V1 + 1);
                        d.WriteU16(c.S0 + 124, (ushort)c.V0);
                        d.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }

                    // Rebuilds 1000*A1 with shifts (31, 124, 125, 1000 times A1), so T0 becomes
                    // the remainder. For 1234 that is 234.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;

                    c.T0 = (uint)((int)c.A2 - (int)c.V0);

                    // 0x51EB851F followed by a right shift of 5 divides by 100, so 234 gives
                    // hundreds digit 2. The thousands digit is stored at +128 meanwhile.
                    c.V1 = 1374355456;
                    c.V1 = c.V1 | 34079;
                    c.V0 = c.T0 & 65535;
                    ulong v = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)(v & 0xFFFFFFFF);
                    c.HI = (uint)(v >> 32);
                    d.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = (uint)(int)c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535;
                    // The hundreds digit is counted if it is nonzero or if a higher digit was
                    // already counted (+126 nonzero). Inner zeros are therefore counted and
                    // leading zeros are not. For 1034, the hundreds digit 0 still counts.
                    if (c.V0 == 0)
                    {
                        c.V0 = d.ReadU16(c.S0 + 126);
                        if (c.V0 == 0)
                        {
                            c.V1 = c.A0 & 65535;
                            goto loc_8008C0AC;
                        }
                        c.V1 = c.A0 & 65535;
                    }
                    c.V0 = d.ReadU16(c.S0 + 124);
                    c.V1 = d.ReadU16(c.S0 + 126);
                    c.V0 = (uint)((int)c.V0 + 1);
                    c.V1 = (uint)((int)c.V1 + 1);
                    d.WriteU16(c.S0 + 124, (ushort)c.V0);
                    d.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 65535;
                    loc_8008C0AC:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;

                    c.T0 = (uint)((int)c.T0 - (int)c.V0);

                    // 0xCCCCCCCD followed by a right shift of 3 divides by 10, so 34 gives tens
                    // digit 3. The hundreds digit is stored at +129 meanwhile.
                    c.V1 = 3435921408;
                    c.V1 = c.V1 | 52429;
                    c.V0 = c.T0 & 65535;
                    ulong k = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)(k & 0xFFFFFFFF);
                    c.HI = (uint)(k >> 32);
                    d.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = (uint)(int)c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535;
                    // The tens digit follows the same rule, checking the +126 counter through S2.
                    if (c.V0 == 0)
                    {
                        c.V0 = d.ReadU16(c.S2);
                        if (c.V0 == 0)
                        {
                            goto loc_8008C134;
                        }
                    }
                    c.V0 = d.ReadU16(c.S0 + 124);
                    c.V0 = (uint)((int)c.V0 + 1);
                    d.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = d.ReadU16(c.S2);
                    c.V0 = (uint)((int)c.V0 + 1);
                    d.WriteU16(c.S2, (ushort)c.V0);
                    loc_8008C134:
                    c.V0 = d.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 65535;
                    d.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = (uint)((int)c.V0 + 1);
                    d.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;

                    // 10*V1 is built as 5 then 10 times V1. What is left in T0 is the units digit,
                    // which is written to +131.
                    c.T0 = (uint)((int)c.T0 - (int)c.V0);

                    c.V1 = d.ReadU16(c.S2);
                    // Bit 14 adds one more to +124 only. That extra record is the lead record
                    // filled in the loop below. When bit 14 is clear, this step is skipped.
                    c.V0 = c.S1 & 16384;
                    c.V1 = (uint)((int)c.V1 + 1);
                    d.WriteU16(c.S2, (ushort)c.V1);
                    if (c.V0 == 0)
                    {
                        d.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto loc_8008C1BC;
                    }
                    d.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                c.V0 = d.ReadU16(c.S0 + 124);
                c.V0 = (uint)((int)c.V0 + 1);
                d.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            loc_8008C1BC:
            c.V0 = 2147745792;
            c.V0 = d.ReadU32(c.V0 - 14408);
            c.A1 = d.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 2149200364;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // The nonzero result is an index into 52-byte records at 0x80086FEC. The *52 is
                // built as 13*4, so index 3 lands 156 bytes in. The index is kept at +100 for
                // state 1, and bit 0x800000 is set in the word at +52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = d.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                d.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                c.V0 = c.V0 | c.V1;
                d.WriteU32(c.S0 + 52, c.V0);
                c.V1 = d.ReadU16(c.S2);
                c.V0 = d.ReadU16(c.S2);
                // A0 = 4 − digit count picks the first significant digit byte among +128..+131. T0
                // = −2 × count is the first x offset and grows by 4 per digit. For 3 digits, A0 =
                // 1 reads +129..+131 at offsets −6, −2 and 2.
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0)
                {
                    c.T0 = (uint)(0 - (int)c.V0);
                }
                else
                {
                    c.T0 = (uint)(0 - (int)c.V0);
                    c.T5 = c.S1 & 49152;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 4294967280;
                    c.V1 = c.S1 & 16384;
                    // T2 is zero only on the first pass and goes up once there. So only the first
                    // record can become the lead record, and every later record is treated as a
                    // digit.
                    c.V0 = c.T2 & 65535;
                    do
                    {
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0)
                        {
                            c.V0 = 49152;
                        }
                        else
                        {
                            c.V0 = 49152;
                            // With both flag bits set, the first record gets the fixed lead-record
                            // values, then the loop moves to the next link.
                            if (c.T5 != c.V0)
                            {
                                c.T2 = (uint)((int)c.T2 + 1);
                            }
                            else
                            {
                                c.T2 = (uint)((int)c.T2 + 1);
                                c.V0 = 67;
                                d.WriteU8(c.A3 + 36, (byte)c.V0);
                                d.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89;
                                d.WriteU8(c.A3 + 48, (byte)c.V0);
                                d.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11;
                                d.WriteU8(c.A3 + 25, (byte)c.T1);
                                d.WriteU8(c.A3 + 13, (byte)c.T1);
                                d.WriteU8(c.A3 + 49, (byte)c.A2);
                                d.WriteU8(c.A3 + 37, (byte)c.A2);
                                d.WriteU16(c.A3 + 28, (ushort)c.V0);
                                d.WriteU16(c.A3 + 30, (ushort)c.T3);
                                d.WriteU16(c.A3 + 16, (ushort)((int)0));
                                d.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto loc_8008C2D0;
                            }
                            // With bit 14 clear, the jump to loc_8008C2EC does not advance A3. The
                            // same first record is filled as a digit on the next pass, and the 32
                            // is discarded.
                            if (c.V1 == 0)
                            {
                                c.V0 = 32;
                                goto loc_8008C2EC;
                            }
                            // With only bit 14 set, the lead record gets a second set of
                            // constants, and +28 is 17 instead of 11.
                            c.V0 = 32;
                            d.WriteU8(c.A3 + 36, (byte)c.V0);
                            d.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66;
                            d.WriteU8(c.A3 + 48, (byte)c.V0);
                            d.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17;
                            d.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 4294967272;
                            d.WriteU8(c.A3 + 25, (byte)c.T1);
                            d.WriteU8(c.A3 + 13, (byte)c.T1);
                            d.WriteU8(c.A3 + 49, (byte)c.A2);
                            d.WriteU8(c.A3 + 37, (byte)c.A2);
                            d.WriteU16(c.A3 + 30, (ushort)c.T3);
                            d.WriteU16(c.A3 + 16, (ushort)((int)0));
                            d.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto loc_8008C2D0;
                        }
                        // A digit record gets x offset T0 at +16 and −16 at +18. With bit 14 set,
                        // +28 and +30 become 3 and 5; otherwise they become 23 and 0.
                        d.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0)
                        {
                            d.WriteU16(c.A3 + 18, (ushort)c.T4);
                        }
                        else
                        {
                            d.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3;
                            d.WriteU16(c.A3 + 28, (ushort)c.V0);
                            d.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto loc_8008C2D8;
                        }
                        c.V0 = 23;
                        d.WriteU16(c.A3 + 28, (ushort)c.V0);
                        d.WriteU16(c.A3 + 30, (ushort)((int)0));
                        loc_8008C2D8:
                        c.V0 = c.A0 & 65535;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = d.ReadU8(c.V0 + 128);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            d.WriteU8(c.A3 + 36, (byte)c.A1);
                            d.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto loc_8008C2E8;
                        }
                        c.V0 = 104;
                        d.WriteU8(c.A3 + 36, (byte)c.V0);
                        d.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110;
                        loc_8008C2E8:
                        d.WriteU8(c.A3 + 48, (byte)c.V0);
                        d.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.T0 = (uint)((int)c.T0 + 4);
                        c.A0 = (uint)((int)c.A0 + 1);
                        c.V0 = 64;
                        d.WriteU8(c.A3 + 25, (byte)c.V0);
                        d.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73;
                        d.WriteU8(c.A3 + 49, (byte)c.V0);
                        d.WriteU8(c.A3 + 37, (byte)c.V0);
                        loc_8008C2D0:
                        c.V0 = 26;
                        d.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504;
                        d.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        d.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = d.ReadU32(c.A3);
                        loc_8008C2EC:
                        if (c.A3 == 0)
                        {
                            break;
                        }
                        c.V0 = c.T2 & 65535;
                    } while (true);
                    c.V0 = c.T2 & 65535;
                }
                c.V0 = d.ReadU16(c.S0 + 44);
                c.V1 = 64;
                d.WriteU16(c.S0 + 46, (ushort)((int)0));
                d.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = (uint)((int)c.V0 + 1);
                d.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = d.ReadU16(c.S0 + 46);
            c.V0 = (uint)((int)c.V0 + 1);
            d.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto loc_8008C364;
            loc_8008C244:
            c.V1 = d.ReadU16(c.S0 + 132);
            // Takes one off the 16-bit timer. When it reaches zero, the entity goes to release
            // instead of being drawn.
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            d.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0)
            {
                goto loc_8008C250;
            }
            loc_8008C22C:
            c.A0 = c.S0;
            c.RA = 2149200904;
            Dispatcher.Call(c, m, 2149207704);
            goto loc_8008C364;
            loc_8008C250:
            c.V1 = d.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // ((+48) >> 13) & 6 turns flag bits 14 and 15 into 0, 2, 4 or 6. OR-ing in the new
            // timer's low bit makes alternate frames read alternate entries of the halfword table
            // at 0x80180000+4108. For bit 14 only and timer 63, the index is 3 and the byte offset
            // is 6. T0 is then written to +14 of each record.
            c.V1 = d.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            c.V1 = (uint)((int)c.V1 >> 13);
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.T0 = d.ReadU16(c.At + 4108);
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
                            // While the timer is at least 60, +28 and +30 grow by one. From 56 to
                            // 59 they shrink by one, through adding 65535. Below 56 they stay put.
                            // From 64, the timer values 63..60 grow them four times and 59..56
                            // shrink them back.
                            c.V1 = d.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
                                c.V0 = d.ReadU16(c.A3 + 28);
                                c.V1 = d.ReadU16(c.A3 + 30);
                                c.V0 = (uint)((int)c.V0 + 1);
                                c.V1 = (uint)((int)c.V1 + 1);
                                goto loc_8008C2B0;
                            }
                            if (c.V0 != 0)
                            {
                                goto loc_8008C2B8;
                            }
                            c.V0 = d.ReadU16(c.A3 + 28);
                            c.V1 = d.ReadU16(c.A3 + 30);
                            c.V0 = (uint)((int)c.V0 + (int)c.T1);
                            c.V1 = (uint)((int)c.V1 + (int)c.T1);
                            loc_8008C2B0:
                            d.WriteU16(c.A3 + 28, (ushort)c.V0);
                            d.WriteU16(c.A3 + 30, (ushort)c.V1);
                            loc_8008C2B8:
                            c.V1 = d.ReadU16(c.S0 + 2);
                            c.A2 = d.ReadU16(c.S0 + 6);
                            c.V0 = d.ReadU16(c.A3 + 16);
                            c.A1 = d.ReadU16(c.A3 + 28);
                            c.A0 = d.ReadU16(c.A3 + 28);
                            c.V1 = (uint)((int)c.V1 + (int)c.V0);
                            c.A1 = (uint)((int)c.V1 - (int)c.A1);
                            c.A0 = (uint)((int)c.A0 + (int)c.V1);
                            c.V0 = d.ReadU16(c.A3 + 18);
                            c.V1 = d.ReadU16(c.A3 + 30);
                            d.WriteU16(c.A3 + 14, (ushort)c.T0);
                            d.WriteU16(c.A3 + 32, (ushort)c.A1);
                            d.WriteU16(c.A3 + 8, (ushort)c.A1);
                            d.WriteU16(c.A3 + 44, (ushort)c.A0);
                            d.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = (uint)((int)c.A2 + (int)c.V0);
                            c.V0 = d.ReadU16(c.A3 + 30);
                            c.V1 = (uint)((int)c.V1 + (int)c.A2);
                            d.WriteU16(c.A3 + 46, (ushort)c.V1);
                            d.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = (uint)((int)c.A2 - (int)c.V0);
                            d.WriteU16(c.A3 + 22, (ushort)c.V0);
                            d.WriteU16(c.A3 + 10, (ushort)c.V0);
                            c.V0 = d.ReadU16(c.S0 + 132);
                            // +50 stays 2 while the timer is 6 or more. It switches to 19 for the
                            // last five timer values, 5 down to 1.
                            c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 19;
                            }
                            else
                            {
                                c.V0 = 19;
                                c.V0 = 2;
                            }
                            d.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = d.ReadU32(c.A3);
                        }
                        while (c.A3 != 0);
                    }
                    // In the bit-14 cases, the upward move at loc_8008C35C happens only while +136
                    // is zero.
                    c.V0 = d.ReadU16(c.S0 + 136);
                    if (c.V0 != 0)
                    {
                        goto loc_8008C364;
                    }
                    goto loc_8008C35C;
                }
            }
            if (c.A3 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // +28 narrows by one down to a minimum of 3, and +30 grows by one up to a
                    // maximum of 10.
                    c.V0 = d.ReadU16(c.A3 + 28);
                    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = d.ReadU16(c.A3 + 28);
                        c.V0 = (uint)((int)c.V0 - 1);
                        d.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = d.ReadU16(c.A3 + 30);
                    c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = d.ReadU16(c.A3 + 30);
                        c.V0 = (uint)((int)c.V0 + 1);
                        d.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // The top y is centre y + [+18] − ([+30] − 5), and the bottom is top + [+30].
                    // The top corners sit at ±[+28] and the bottom corners at ±3. With centre y
                    // 100, +18 of −16 and +30 of 10, the top is 79 and the bottom is 89.
                    c.A1 = d.ReadU16(c.S0 + 2);
                    c.A0 = d.ReadU16(c.S0 + 6);
                    c.V1 = d.ReadU16(c.A3 + 18);
                    c.V0 = d.ReadU16(c.A3 + 30);
                    c.A2 = d.ReadU16(c.A3 + 30);
                    d.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = (uint)((int)c.A0 + (int)c.V1);
                    c.V0 = (uint)((int)c.V0 - 5);
                    c.A0 = (uint)((int)c.A0 - (int)c.V0);
                    c.A2 = (uint)((int)c.A2 + (int)c.A0);
                    c.V0 = d.ReadU16(c.A3 + 16);
                    c.V1 = d.ReadU16(c.A3 + 28);
                    d.WriteU16(c.A3 + 22, (ushort)c.A0);
                    d.WriteU16(c.A3 + 10, (ushort)c.A0);
                    d.WriteU16(c.A3 + 46, (ushort)c.A2);
                    d.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = (uint)((int)c.A1 + (int)c.V0);
                    c.V0 = d.ReadU16(c.A3 + 28);
                    c.V1 = (uint)((int)c.A1 + (int)c.V1);
                    d.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = (uint)((int)c.A1 - (int)c.V0);
                    d.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A1 - 3);
                    c.A1 = (uint)((int)c.A1 + 3);
                    d.WriteU16(c.A3 + 32, (ushort)c.V0);
                    d.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = d.ReadU16(c.S0 + 132);
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 19;
                    }
                    else
                    {
                        c.V0 = 19;
                        c.V0 = 2;
                    }
                    d.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = d.ReadU32(c.A3);
                }
                while (c.A3 != 0);
            }
            loc_8008C35C:
            c.V0 = d.ReadU32(c.S0 + 4);
            c.V1 = 4294934528;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            d.WriteU32(c.S0 + 4, c.V0);
            loc_8008C364:
            c.RA = (uint)d.ReadU32(c.SP + 28);
            c.S2 = (uint)d.ReadU32(c.SP + 24);
            c.S1 = (uint)d.ReadU32(c.SP + 20);
            c.S0 = (uint)d.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Fills the entity slot in A0 from the layout record in A1 after running the fixed routine
        /// at 2149207704 on the slot. The record supplies x at +0, y at +2, an id and flags
        /// halfword at +4, a halfword at +6 and another at +8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntityFromLayout(CpuContext c, IMemory m)
        {
            PSMemory d = (PSMemory)m;
            c.SP = c.SP - 32;
            d.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            d.WriteU32(c.SP + 20, c.S1);
            d.WriteU32(c.SP + 24, c.RA);
            // A1 is copied into S1 because argument registers do not survive the call. S1 and S0
            // are saved first so they can be restored on return.
            c.S1 = c.A1;
            c.RA = 2149201548;
            Dispatcher.Call(c, m, 2149207704);



            c.V0 = d.ReadU16(c.S1 + 4);
            // The low 10 bits of +4 become the id at +38. It indexes a word table at
            // 0x80180000+916 whose entry is stored at +40; id 5 reads offset 936.
            c.V0 = c.V0 & 1023;
            d.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = d.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = d.ReadU32(c.At + 916);
            d.WriteU32(c.S0 + 40, c.V0);
            c.V0 = d.ReadU16(c.S1);
            // x and y are stored relative to the global halfwords at 0x80070000+12430 and +12434.
            // The second is the same reference the vertical-range check reads.
            c.V1 = 2147942400;
            c.V1 = d.ReadU16(c.V1 + 12430);
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            d.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = d.ReadU16(c.S1 + 2);
            c.V1 = 2147942400;
            c.V1 = d.ReadU16(c.V1 + 12434);
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            d.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = d.ReadU16(c.S1 + 8);
            d.WriteU16(c.S0 + 48, (ushort)c.V0);
            // +50 gets the upper byte of the record's +6 halfword, and +48 gets the record's +8
            // halfword unchanged.
            c.V0 = d.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            d.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = d.ReadU16(c.S1 + 4);
            // Bits 10–12 of the +4 halfword, a value from 0 to 7, go to +104.
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            d.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = (uint)d.ReadU32(c.SP + 24);
            c.S1 = (uint)d.ReadU32(c.SP + 20);
            c.S0 = (uint)d.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Runs PreHook.Run with the hook named here. When it returns false, the body is skipped
        /// entirely and nothing is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
            {
                return;
            }
            RBO2_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// Creates an entity from the layout record in A0 when the record's y lies in a window
        /// around the global reference halfword and its flag bits allow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory d = (PSMemory)m;
            c.SP = c.SP - 24;
            // The window is reference − 64 up to reference + 288, with the lower bound clamped to
            // 0 when it goes negative as a 16-bit value. A reference of 100 gives 36..388, and 40
            // gives 0..328.
            c.V1 = 2147942400;
            c.V1 = d.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            d.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if (((int)c.V0 >= 0))
            {
                c.A2 = c.V1 + 288;
            }
            else
            {
                c.A2 = c.V1 + 288;
                c.A0 = (uint)0;
            }
            // The record's y is read signed. Anything below the lower bound or above the upper
            // bound jumps to the epilogue.
            c.V1 = (uint)(int)(short)d.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    // The top three bits of +4 select the case. A value of 0 creates only into a
                    // free slot, 0xA000 creates regardless, and 0x8000 or any other value creates
                    // nothing.
                    c.V0 = d.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            if (c.V1 != 0)
                            {
                                goto loc_8008DC98;
                            }
                        }
                        else
                        {
                            c.V0 = 40960;
                            if (c.V1 != c.V0)
                            {
                                goto loc_8008DC98;
                            }
                            goto loc_8008DC84;
                        }
                        // The slot address is base 0x80070000+25304 plus the byte at record +6
                        // times 188, built as 3, 48, 47, 188. Index 2 lands 376 bytes in.
                        c.V1 = d.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = d.ReadU16(c.A0 + 38);
                        // A nonzero +38, the halfword CreateEntityFromLayout fills with the id,
                        // skips creation in the flag-0 case.
                        if (c.V0 != 0)
                        {
                            goto loc_8008DC98;
                        }
                        goto loc_8008DC8C;
                        loc_8008DC84:
                        c.V0 = d.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                        loc_8008DC8C:
                        c.RA = 2149201980;
                        RBO2_CreateEntityFromLayout(c, m);
                    }
                }
            }
            loc_8008DC98:
            c.RA = (uint)d.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }

        /// <summary>
        /// Uses the same PreHook gate as the vertical wrapper, with its own hook. The _Impl body
        /// runs only when Run returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
            {
                return;
            }
            RBO2_CreateEntityWhenInHorizontalRange_Impl(c, m);
            return;
        }
    }
}
