/*
 * Runs a per-frame numeric display entity and spawns stage entities from layout records. It works
 * on emulated registers in CpuContext and on memory through PSMemory. RBO6_EntityDamageDisplay
 * takes the entity in A0 and branches on a state halfword at +44. In state 0 it splits the number
 * in the halfword at +48 into decimal digits, gets a chain of 52-byte records through an indirect
 * call and lays the digits out on them; in state 1 it counts a timer at +132 down, reshapes the
 * records and moves the entity up, then destroys the entity when the timer ends. The
 * vertical-range spawner checks a layout record against a window around a global vertical offset
 * and against slot state, then hands it to RBO6_CreateEntityFromLayout, which resets the entity
 * and copies position, id and parameters from the record; both range entry points run a widescreen
 * pre-hook first.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_EntityDamageDisplay(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException.
            PSMemory p = (PSMemory)m;
            // Reserves a 32-byte frame and saves S0, S1, S2 and RA in it; the epilogue restores
            // the same slots, so every exit must pass through the epilogue label. S0 holds the
            // entity pointer for the whole method.
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 28, c.RA);
            p.WriteU32(c.SP + 24, c.S2);
            p.WriteU32(c.SP + 20, c.S1);
            // When the halfword at +136 is nonzero, the entity is pinned each call to the words at
            // 0x800733D8 and 0x800733DC, with the second lowered by 0x100000; in the little-endian
            // layout that takes 16 off the halfword at +6, which later code uses as the vertical
            // position.
            c.V0 = p.ReadU16(c.S0 + 136);
            if (c.V0 == 0)
            {
                c.V1 = 0xFFF00000;
            }
            else
            {
                c.V1 = 0xFFF00000u;
                c.V0 = 0x80070000;
                c.V0 = p.ReadU32(c.V0 + 13272);
                p.WriteU32(c.S0, c.V0);
                c.V0 = 0x80070000;
                c.V0 = p.ReadU32(c.V0 + 13276);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 4, c.V0);
            }
            // State machine on +44: 0 runs the setup below, 1 jumps to fadeOut with V0 = 0xFFFF as
            // a 16-bit decrement, and any other value returns at once.
            c.V1 = p.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xFFFF;
                    goto fadeOut;
                }
                c.V0 = 0xFFFF;
                goto epilogue;
            }
            // +46 counts setup attempts; when it reaches 9, nine attempts have got no records and
            // the entity is destroyed.
            c.V1 = p.ReadU16(c.S0 + 46);
            c.V0 = 9u;
            if (c.V1 == c.V0)
            {
                goto destroy;
            }
            // S1 keeps the whole +48 halfword: bits 0-13 hold the number, and bit 14 and the top
            // two bits select extra handling below.
            c.S1 = p.ReadU16(c.S0 + 48);
            // Digit splitting runs only on the first attempt (+46 == 0); retries reuse the digits
            // and counters already stored and go straight to the indirect call.
            if (c.V1 != 0)
            {
                c.S2 = c.S0 + 126;
            }
            else
            {
                c.S2 = c.S0 + 126;
                // A0 is set to 0x80180528 for the call; the entity pointer stays in S0 across it.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1320u;
                c.RA = 0x801A0000 | 0x6A20;
                RBO6_InitializeEntity(c, m);
                c.V1 = c.S1 & 0xFFFF;
                c.V0 = 49152u;
                // An exact value of 0xC000 skips digit splitting; only +124, later passed as the
                // count argument, is bumped once below.
                if (c.V1 == c.V0)
                {
                    p.WriteU16(c.S0 + 44, 0);
                }
                else
                {
                    p.WriteU16(c.S0 + 44, 0);
                    // Multiplying by 0x10624DD3 and shifting the high word right by 6 divides by
                    // 1000 for any 14-bit input, so A0 gets the thousands digit; 1234 gives 1.
                    c.V0 = 0x10620000u;
                    c.V0 = c.V0 | 19923u;
                    c.A2 = c.S1 & 16383;
                    ulong thousandsProduct = (ulong)c.A2 * c.V0;
                    c.LO = (uint)thousandsProduct;
                    c.HI = (uint)(thousandsProduct >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 0xFFFF;
                    // +124 and +126 count digits from the first nonzero one onward; a nonzero
                    // thousands digit starts both counters.
                    if (c.A1 == 0)
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = p.ReadU16(c.S0 + 124);
                        c.V1 = p.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        p.WriteU16(c.S0 + 124, (ushort)c.V0);
                        p.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    // Builds A1*1000 as ((A1*32 - A1)*4 + A1)*8 and subtracts it, leaving T0 as
                    // the remainder below 1000; 1234 leaves 234.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // 0x51EB851F with a shift of 5 divides by 100, so 234 gives hundreds digit 2.
                    c.V1 = 0x51EB0000u;
                    c.V1 = c.V1 | 34079u;
                    c.V0 = c.T0 & 0xFFFF;
                    ulong hundredsProduct = (ulong)c.V0 * c.V1;
                    c.LO = (uint)hundredsProduct;
                    c.HI = (uint)(hundredsProduct >> 32);
                    // Digits are stored one per byte, from +128 (thousands) through +131 (ones).
                    p.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 0xFFFF;
                    // A zero hundreds digit is counted only if an earlier digit was already
                    // counted (+126 nonzero), so leading zeros are dropped; for 34 neither counter
                    // moves here.
                    if (c.V0 == 0)
                    {
                        c.V0 = p.ReadU16(c.S0 + 126);
                        if (c.V0 == 0)
                        {
                            c.V1 = c.A0 & 0xFFFF;
                            goto tensDigit;
                        }
                        c.V1 = c.A0 & 0xFFFF;
                    }
                    c.V0 = p.ReadU16(c.S0 + 124);
                    c.V1 = p.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    p.WriteU16(c.S0 + 124, (ushort)c.V0);
                    p.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 0xFFFF;
                tensDigit:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // 0xCCCCCCCD with a shift of 3 divides by 10, so 34 gives tens digit 3.
                    c.V1 = 0xCCCC0000u;
                    c.V1 = c.V1 | 52429u;
                    c.V0 = c.T0 & 0xFFFF;
                    ulong tensProduct = (ulong)c.V0 * c.V1;
                    c.LO = (uint)tensProduct;
                    c.HI = (uint)(tensProduct >> 32);
                    p.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 0xFFFF;
                    // Same leading-zero rule for the tens digit, tested against +126 through S2.
                    if (c.V0 == 0)
                    {
                        c.V0 = p.ReadU16(c.S2);
                        if (c.V0 == 0)
                        {
                            goto onesCounted;
                        }
                    }
                    c.V0 = p.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S2, (ushort)c.V0);
                // The ones digit is always counted, so a value of 0 still gets one digit; T0 ends
                // as the ones digit (34 - 3*10 = 4).
                onesCounted:
                    c.V0 = p.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 0xFFFF;
                    p.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = p.ReadU16(c.S2);
                    // Bit 14 of +48 adds one more to +124 but not to +126, reserving a record that
                    // holds no digit. For 1234 both counters rise by 4; for 34 by 2.
                    c.V0 = c.S1 & 16384;
                    c.V1 = c.V1 + 1;
                    p.WriteU16(c.S2, (ushort)c.V1);
                    if (c.V0 == 0)
                    {
                        p.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto digitsCounted;
                    }
                    p.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                c.V0 = p.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
        digitsCounted:
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14408);
            c.A1 = p.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 0x801A0000 | 0x6BA8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // The index becomes the address 0x80086FEC + index*52 (13*4 built by shifts); the
                // index itself is kept at +100 for the animate phase.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = p.ReadU32(c.S0 + 52);
                c.V1 = 8388608u;
                p.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                // Sets bit 0x800000 in the flag word at +52.
                c.V0 = c.V0 | c.V1;
                p.WriteU32(c.S0 + 52, c.V0);
                // A0 starts at 4 minus the significant-digit count, so it indexes the first shown
                // digit byte; T0 starts at -2*count and steps by 4 per digit, so 3 digits get
                // offsets -6, -2 and 2.
                c.V1 = p.ReadU16(c.S2);
                c.V0 = p.ReadU16(c.S2);
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0)
                {
                    c.T0 = 0 - c.V0;
                }
                else
                {
                    c.T0 = 0 - c.V0;
                    // Walks the chain through the next pointer in each record's first word, with
                    // T2 counting records. The first record (T2 == 0) gets a fixed layout when
                    // both top bits of +48 are set, a different fixed layout when only bit 14 is
                    // set, and otherwise is revisited as a digit, because nextPrimitive does not
                    // advance A3.
                    c.T5 = c.S1 & 49152;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 0xFFFFFFF0;
                    c.V1 = c.S1 & 16384;
                    c.V0 = c.T2 & 0xFFFF;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if (c.V0 != 0)
                        {
                            c.V0 = 49152u;
                        }
                        else
                        {
                            c.V0 = 49152u;
                            if (c.T5 != c.V0)
                            {
                                c.T2 = c.T2 + 1u;
                            }
                            else
                            {
                                c.T2 = c.T2 + 1u;
                                c.V0 = 67;
                                p.WriteU8(c.A3 + 36, (byte)c.V0);
                                p.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89;
                                p.WriteU8(c.A3 + 48, (byte)c.V0);
                                p.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11;
                                p.WriteU8(c.A3 + 25, (byte)c.T1);
                                p.WriteU8(c.A3 + 13, (byte)c.T1);
                                p.WriteU8(c.A3 + 49, (byte)c.A2);
                                p.WriteU8(c.A3 + 37, (byte)c.A2);
                                p.WriteU16(c.A3 + 28, (ushort)c.V0);
                                p.WriteU16(c.A3 + 30, (ushort)c.T3);
                                p.WriteU16(c.A3 + 16, 0);
                                p.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto primitiveDone;
                            }
                            if (c.V1 == 0)
                            {
                                c.V0 = 32;
                                goto nextPrimitive;
                            }
                            c.V0 = 32;
                            p.WriteU8(c.A3 + 36, (byte)c.V0);
                            p.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66;
                            p.WriteU8(c.A3 + 48, (byte)c.V0);
                            p.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17;
                            p.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 0xFFFFFFE8;
                            p.WriteU8(c.A3 + 25, (byte)c.T1);
                            p.WriteU8(c.A3 + 13, (byte)c.T1);
                            p.WriteU8(c.A3 + 49, (byte)c.A2);
                            p.WriteU8(c.A3 + 37, (byte)c.A2);
                            p.WriteU16(c.A3 + 30, (ushort)c.T3);
                            p.WriteU16(c.A3 + 16, 0);
                            p.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto primitiveDone;
                        }
                        // Digit records get x offset T0 and y offset -16; their sizes at +28/+30
                        // are 3 and 5 with bit 14 set, otherwise 23 and 0.
                        p.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0)
                        {
                            p.WriteU16(c.A3 + 18, (ushort)c.T4);
                        }
                        else
                        {
                            p.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3;
                            p.WriteU16(c.A3 + 28, (ushort)c.V0);
                            p.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto sizeSet;
                        }
                        c.V0 = 23;
                        p.WriteU16(c.A3 + 28, (ushort)c.V0);
                        p.WriteU16(c.A3 + 30, (ushort)0);
                    sizeSet:
                        c.V0 = c.A0 & 0xFFFF;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = p.ReadU8(c.V0 + 128);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            p.WriteU8(c.A3 + 36, (byte)c.A1);
                            p.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto uvSet;
                        }
                        c.V0 = 104u;
                        p.WriteU8(c.A3 + 36, (byte)c.V0);
                        p.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110;
                    uvSet:
                        p.WriteU8(c.A3 + 48, (byte)c.V0);
                        p.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.T0 = c.T0 + 4;
                        c.A0 = c.A0 + 1;
                        c.V0 = 64;
                        p.WriteU8(c.A3 + 25, (byte)c.V0);
                        p.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73;
                        p.WriteU8(c.A3 + 49, (byte)c.V0);
                        p.WriteU8(c.A3 + 37, (byte)c.V0);
                    primitiveDone:
                        c.V0 = 26;
                        p.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504;
                        p.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        p.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = p.ReadU32(c.A3);
                    nextPrimitive:
                        if (c.A3 == 0)
                        {
                            break;
                        }
                        c.V0 = c.T2 & 0xFFFF;
                    }
                    c.V0 = c.T2 & 0xFFFF;
                }
                // On success: move to state 1, reset the attempt counter and start the +132 timer
                // at 64; the shared increment below then leaves +46 at 1.
                c.V0 = p.ReadU16(c.S0 + 44);
                c.V1 = 64;
                p.WriteU16(c.S0 + 46, 0);
                p.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // Reached after success and after a failed call alike; after a failure it counts the
            // attempt toward the limit of 9.
            c.V0 = p.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto epilogue;
        fadeOut:
            c.V1 = p.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            p.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0)
            {
                goto animate;
            }
        destroy:
            c.A0 = c.S0;
            c.RA = 0x801A0000 | 0x6DC4;
            DestroyEntity_rbo6(c, m);
            goto epilogue;
        animate:
            c.V1 = p.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // V1 is bits 14-15 of +48 moved to bits 1-2 (0, 2, 4 or 6). Together with the timer's
            // low bit it indexes a halfword table at 0x80180D20, whose entry goes to +14 of each
            // record and so alternates every call. Bit 14 set (2 or 6) selects the first loop; 0
            // or 4 selects the second.
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.T0 = p.ReadU16(c.At + 3360);
            if (c.V1 == 0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    if (c.A3 != 0)
                    {
                        c.T1 = 65535;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // While the timer is 64..60 both sizes grow by 1; at 59..56 they
                            // shrink by 1 (adding 0xFFFF); below 56 they hold.
                            c.V1 = p.ReadU16(c.S0 + 132);
                            c.V0 = Convert.ToUInt32(c.V1 < 60);
                            if (c.V0 != 0)
                            {
                                c.V0 = Convert.ToUInt32(c.V1 < 56);
                            }
                            else
                            {
                                c.V0 = Convert.ToUInt32(c.V1 < 56);
                                c.V0 = p.ReadU16(c.A3 + 28);
                                c.V1 = p.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                goto storeSize;
                            }
                            if (c.V0 != 0)
                            {
                                goto placeVertices;
                            }
                            c.V0 = p.ReadU16(c.A3 + 28);
                            c.V1 = p.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                        storeSize:
                            p.WriteU16(c.A3 + 28, (ushort)c.V0);
                            p.WriteU16(c.A3 + 30, (ushort)c.V1);
                        placeVertices:
                            c.V1 = p.ReadU16(c.S0 + 2);
                            c.A2 = p.ReadU16(c.S0 + 6);
                            c.V0 = p.ReadU16(c.A3 + 16);
                            c.A1 = p.ReadU16(c.A3 + 28);
                            c.A0 = p.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = p.ReadU16(c.A3 + 18);
                            c.V1 = p.ReadU16(c.A3 + 30);
                            p.WriteU16(c.A3 + 14, (ushort)c.T0);
                            p.WriteU16(c.A3 + 32, (ushort)c.A1);
                            p.WriteU16(c.A3 + 8, (ushort)c.A1);
                            p.WriteU16(c.A3 + 44, (ushort)c.A0);
                            p.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = p.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            p.WriteU16(c.A3 + 46, (ushort)c.V1);
                            p.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            p.WriteU16(c.A3 + 22, (ushort)c.V0);
                            p.WriteU16(c.A3 + 10, (ushort)c.V0);
                            // +50 becomes 19 once the timer is below 6, and 2 before that.
                            c.V0 = p.ReadU16(c.S0 + 132);
                            c.V0 = Convert.ToUInt32(c.V0 < 6);
                            if (c.V0 != 0)
                            {
                                c.V0 = 19;
                            }
                            else
                            {
                                c.V0 = 19;
                                c.V0 = 2;
                            }
                            p.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = p.ReadU32(c.A3);
                        } while (c.A3 != 0);
                    }
                    // In this mode the entity rises only when +136 is zero.
                    c.V0 = p.ReadU16(c.S0 + 136);
                    if (c.V0 != 0)
                    {
                        goto epilogue;
                    }
                    goto rise;
                }
            }
            // Second mode: the +28 size shrinks to 3 and the +30 size grows to 10, one step per
            // call. The bottom edge stays at y + offset + 5 while the top moves up, and the lower
            // corners stay 3 either side of centre.
            if (c.A3 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.A3 + 28);
                    c.V0 = Convert.ToUInt32(c.V0 < 4);
                    if (c.V0 == 0)
                    {
                        c.V0 = p.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1;
                        p.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = p.ReadU16(c.A3 + 30);
                    c.V0 = Convert.ToUInt32(c.V0 < 10);
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    c.A1 = p.ReadU16(c.S0 + 2);
                    c.A0 = p.ReadU16(c.S0 + 6);
                    c.V1 = p.ReadU16(c.A3 + 18);
                    c.V0 = p.ReadU16(c.A3 + 30);
                    c.A2 = p.ReadU16(c.A3 + 30);
                    p.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = p.ReadU16(c.A3 + 16);
                    c.V1 = p.ReadU16(c.A3 + 28);
                    p.WriteU16(c.A3 + 22, (ushort)c.A0);
                    p.WriteU16(c.A3 + 10, (ushort)c.A0);
                    p.WriteU16(c.A3 + 46, (ushort)c.A2);
                    p.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = p.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    p.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    p.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    p.WriteU16(c.A3 + 32, (ushort)c.V0);
                    p.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = p.ReadU16(c.S0 + 132);
                    c.V0 = Convert.ToUInt32(c.V0 < 6);
                    if (c.V0 != 0)
                    {
                        c.V0 = 19;
                    }
                    else
                    {
                        c.V0 = 19;
                        c.V0 = 2;
                    }
                    p.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = p.ReadU32(c.A3);
                } while (c.A3 != 0);
            }
        rise:
            c.V0 = p.ReadU32(c.S0 + 4);
            c.V1 = 0xFFFF8000;
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.S0 + 4, c.V0);
        epilogue:
            c.RA = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntityFromLayout(CpuContext c, IMemory m)
        {
            // A0 is the entity and A1 the layout record; S0 and S1 keep them across
            // DestroyEntity_rbo6, which runs first so the fields below are written after it.
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.S1);
            p.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 0x801A0000 | 0x70C8;
            DestroyEntity_rbo6(c, m);
            // The low 10 bits of the record's +4 halfword become the id at +38, and id*4 indexes a
            // word table at 0x801803FC whose entry is stored at +40.
            c.V0 = p.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 1023;
            p.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 1020);
            p.WriteU32(c.S0 + 40, (uint)c.V0);
            // Positions are stored relative to the global offsets at 0x8007308E and 0x80073092;
            // for example, record x 300 with offset 256 gives +2 = 44.
            c.V0 = p.ReadU16(c.S1);
            c.V1 = 0x80070000;
            c.V1 = p.ReadU16(c.V1 + 12430);
            c.V0 = c.V0 - c.V1;
            p.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 2);
            c.V1 = 0x80070000;
            c.V1 = p.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            p.WriteU16(c.S0 + 6, (ushort)c.V0);
            // +48 copies the record's +8 halfword, +50 takes the high byte of +6, and +104 takes
            // bits 10-12 of +4.
            c.V0 = p.ReadU16(c.S1 + 8);
            p.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            p.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
        {
            // PreHook.Run runs the widescreen variant first; a false return skips the _Impl body
            // entirely.
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) { return; }
            RBO6_CreateEntityWhenInVerticalRange_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // The window is [offset-64, offset+288] around the 16-bit offset at 0x80073092, the
            // same one RBO6_CreateEntityFromLayout subtracts; a negative lower bound is clamped to
            // 0, so offset 40 gives 0..328.
            c.SP -= 24;
            c.V1 = 0x80070000;
            c.V1 = p.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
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
            // Record y is read as signed and kept only if it lies inside the window, bounds
            // included.
            c.V1 = (uint)(short)p.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = Convert.ToUInt32((int)c.V1 < (int)c.V0);
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = Convert.ToUInt32((int)c.V0 < (int)c.V1);
                if (c.V0 == 0)
                {
                    // The top three bits of the record's +4 halfword set the spawn rule: 0x0000
                    // and 0x8000 spawn only into a free slot, 0xA000 spawns unconditionally, and
                    // every other value is skipped.
                    c.V0 = p.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = Convert.ToUInt32((int)c.V0 < (int)c.V1);
                    }
                    else
                    {
                        c.V0 = Convert.ToUInt32((int)c.V0 < (int)c.V1);
                        if (c.V0 == 0)
                        {
                            if (c.V1 != 0)
                            {
                                goto epilogue;
                            }
                        }
                        else
                        {
                            c.V0 = 40960;
                            if (c.V1 != c.V0)
                            {
                                goto epilogue;
                            }
                            goto layoutByIndex;
                        }
                        // The byte at +6 selects a slot in an array of 188-byte entities at
                        // 0x800762D8 (47*4 built by shifts); a nonzero id at +38 marks the slot as
                        // taken.
                        c.V1 = p.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = p.ReadU16(c.A0 + 38);
                        if (c.V0 != 0)
                        {
                            goto epilogue;
                        }
                        goto spawn;
                    layoutByIndex:
                        c.V0 = p.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                    spawn:
                        c.RA = 0x801A0000 | 0x7278u;
                        RBO6_CreateEntityFromLayout(c, m);
                    }
                }
            }
        epilogue:
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
        {
            // Same hook-then-body pattern as the vertical variant.
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) { return; }
            RBO6_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
