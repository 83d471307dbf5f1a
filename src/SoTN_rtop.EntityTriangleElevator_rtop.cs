/*
 * Runs one frame of the entity whose record is passed in A0 and kept in S0, with the work chosen
 * by the state halfword at offset 44. In state 0 it calls InitializeEntity_rtop, sets fields, and
 * calls a routine through the pointer at 0x80040000 - 14408 to get an index. A result of -1
 * destroys the entity; any other result fills four records reached through a pointer chain and
 * keeps the last one at offset 156. In state 1 the entity moves back and forth between two bounds
 * through MoveEntity_rtop, then GetPlayerCollisionWith_rtop decides which extra steps to apply to
 * offset 6 and to two other halfwords. Unless the entity was destroyed, every call ends by
 * refreshing the last record and storing offsets 132 and 134, which the next state-1 call reads.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
    public static partial class SoTN_rtop {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTriangleElevator_rtop(CpuContext c, IMemory m) {
            // m is cast to PSMemory, so callers must pass that type; any other IMemory throws
            // InvalidCastException here.
            PSMemory p = (PSMemory)m;
            // Set only on the destroy path, so the closing block that writes through the pointer
            // at offset 156 is skipped when this call never stored one.
            bool destroyed = false;
            // Reserves a 40-byte frame and saves S0, S1, S2 and RA at SP+24..36, because the
            // callees below may change them and S0 must hold the entity pointer across every call.
            c.SP -= 40;
            p.WriteU32(c.SP + 24, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 36, c.RA);
            p.WriteU32(c.SP + 32, c.S2);
            p.WriteU32(c.SP + 28, c.S1);
            // State 0 runs setup, state 1 runs the per-frame movement, and any other value only
            // runs the closing refresh; this method never writes offset 44.
            c.V1 = p.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == 0) {
                // A0 = 0x80180000 + 1472 is the argument to InitializeEntity_rtop, and RA carries
                // the return address for the callee.
                c.A0 = 0x80180000;
                c.A0 += 1472;
                c.RA = 0x801A1408;
                InitializeEntity_rtop(c, m);
                c.A0 = 4;
                // The low bit of byte 48 seeds the direction flag at offset 126, so a set bit
                // starts state 1 on the +0x8000 velocity.
                c.V1 = p.ReadU8(c.S0 + 48);
                c.V0 = 13;
                p.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 1;
                p.WriteU16(c.S0 + 60, (ushort)c.V0);
                p.WriteU16(c.S0 + 136, (ushort)0);
                p.WriteU8(c.S0 + 124, (byte)0);
                c.V1 &= 1;
                p.WriteU8(c.S0 + 126, (byte)c.V1);
                c.V0 = 0x80040000;
                // Loads a function address from 0x80040000 - 14408 and calls it through the
                // dispatcher with A0 = 4 and A1 = 4.
                c.V0 = p.ReadU32(c.V0 - 14408);
                c.A1 = 4;
                c.RA = 0x801A1444;
                Dispatcher.Call(c, m, c.V0);
                // The low 16 bits of the result are sign-extended, so 0xFFFF becomes -1
                // (uint.MaxValue), and only that value takes the destroy path.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A1 != c.V0) {
                    // Computes A1 * 52 with shifts and adds: 2A1 + A1 = 3A1, then 12A1, then 13A1,
                    // then 52A1. For A1 = 2 the record starts 104 bytes into the table at
                    // 0x80080000 + 28652.
                    c.V0 = c.A1 << 1;
                    c.V0 += c.A1;
                    c.V0 <<= 2;
                    c.V0 += c.A1;
                    c.V0 <<= 2;
                    c.V1 = 0x80080000;
                    c.V1 += 28652;
                    c.T8 = c.V0 + c.V1;
                    // 128 << 16 is 0x00800000, which is ORed into the word at offset 52 below.
                    c.V1 = 128;
                    c.V1 = (uint)((int)c.V1 << 16);
                    c.T7 = 0x80070000;
                    c.T7 += 12434;
                    c.T6 = 14;
                    c.T5 = 209;
                    c.T2 = 56;
                    c.T1 = 63;
                    c.T0 = 48;
                    // The obtained index is kept at offset 100.
                    p.WriteU32(c.S0 + 100, c.A1);
                    c.A1 = 54;
                    c.T4 = 108;
                    c.T3 = 2;
                    c.A2 = 64;
                    // A3 and A0 are the signed halfword at offset 2 plus 4 and minus 4. They go to
                    // offsets 8/32 and 20/44 of each of the first three records.
                    c.A0 = (uint)((short)p.ReadU16(c.S0 + 2));
                    c.V0 = p.ReadU32(c.S0 + 52);
                    c.A3 = c.A0 + 4;
                    c.A0 -= 4;
                    c.V0 |= c.V1;
                    p.WriteU32(c.S0 + 52, c.V0);
                    // The first record's values are 313 minus the signed halfword at 0x80070000 +
                    // 12434, plus 4 at offsets 10/22 and minus 4 at 34/46. With that halfword at
                    // 0, they are 317 and 309.
                    c.V1 = (uint)((short)p.ReadU16(c.T7));
                    c.V0 = 313;
                    p.WriteU16(c.T8 + 26, (ushort)c.T6);
                    p.WriteU16(c.T8 + 14, (ushort)c.T5);
                    p.WriteU8(c.T8 + 36, (byte)c.T2);
                    p.WriteU8(c.T8 + 12, (byte)c.T2);
                    p.WriteU8(c.T8 + 48, (byte)c.T1);
                    p.WriteU8(c.T8 + 24, (byte)c.T1);
                    p.WriteU8(c.T8 + 25, (byte)c.T0);
                    p.WriteU8(c.T8 + 13, (byte)c.T0);
                    p.WriteU8(c.T8 + 49, (byte)c.A1);
                    p.WriteU8(c.T8 + 37, (byte)c.A1);
                    p.WriteU16(c.T8 + 32, (ushort)c.A3);
                    p.WriteU16(c.T8 + 8, (ushort)c.A3);
                    p.WriteU16(c.T8 + 44, (ushort)c.A0);
                    p.WriteU16(c.T8 + 20, (ushort)c.A0);
                    p.WriteU16(c.T8 + 38, (ushort)c.T4);
                    p.WriteU16(c.T8 + 50, (ushort)c.T3);
                    c.V1 = c.V0 - c.V1;
                    c.V0 = c.V1 + 4;
                    c.V1 -= 4;
                    p.WriteU16(c.T8 + 22, (ushort)c.V0);
                    p.WriteU16(c.T8 + 10, (ushort)c.V0);
                    p.WriteU16(c.T8 + 46, (ushort)c.V1);
                    p.WriteU16(c.T8 + 34, (ushort)c.V1);
                    // The first word of each record is read as the address of the next one, so a
                    // single chain walk fills the second, third and fourth records in turn.
                    c.T8 = p.ReadU32(c.T8);
                    c.V0 = 71;
                    p.WriteU8(c.T8 + 48, (byte)c.V0);
                    p.WriteU8(c.T8 + 24, (byte)c.V0);
                    c.V0 = 49;
                    p.WriteU16(c.T8 + 26, (ushort)c.T6);
                    p.WriteU16(c.T8 + 14, (ushort)c.T5);
                    p.WriteU8(c.T8 + 36, (byte)c.A2);
                    p.WriteU8(c.T8 + 12, (byte)c.A2);
                    p.WriteU8(c.T8 + 25, (byte)c.V0);
                    p.WriteU8(c.T8 + 13, (byte)c.V0);
                    p.WriteU8(c.T8 + 49, (byte)c.A1);
                    p.WriteU8(c.T8 + 37, (byte)c.A1);
                    p.WriteU16(c.T8 + 32, (ushort)c.A3);
                    p.WriteU16(c.T8 + 8, (ushort)c.A3);
                    p.WriteU16(c.T8 + 44, (ushort)c.A0);
                    p.WriteU16(c.T8 + 20, (ushort)c.A0);
                    p.WriteU16(c.T8 + 22, (ushort)c.V1);
                    p.WriteU16(c.T8 + 10, (ushort)c.V1);
                    // The same halfword is read again, and the third record's values are 105 minus
                    // it, plus 4 at offsets 34/46 and minus 4 at 10/22.
                    c.V1 = (uint)((short)p.ReadU16(c.T7));
                    c.V0 = 105;
                    p.WriteU16(c.T8 + 38, (ushort)c.T4);
                    p.WriteU16(c.T8 + 50, (ushort)c.T3);
                    c.V1 = c.V0 - c.V1;
                    c.V0 = c.V1 + 4;
                    p.WriteU16(c.T8 + 46, (ushort)c.V0);
                    p.WriteU16(c.T8 + 34, (ushort)c.V0);
                    c.T8 = p.ReadU32(c.T8);
                    c.V1 -= 4;
                    p.WriteU16(c.T8 + 26, (ushort)c.T6);
                    p.WriteU16(c.T8 + 14, (ushort)c.T5);
                    p.WriteU8(c.T8 + 36, (byte)c.T2);
                    p.WriteU8(c.T8 + 12, (byte)c.T2);
                    p.WriteU8(c.T8 + 48, (byte)c.T1);
                    p.WriteU8(c.T8 + 24, (byte)c.T1);
                    p.WriteU8(c.T8 + 25, (byte)c.T0);
                    p.WriteU8(c.T8 + 13, (byte)c.T0);
                    p.WriteU8(c.T8 + 49, (byte)c.A1);
                    p.WriteU8(c.T8 + 37, (byte)c.A1);
                    p.WriteU16(c.T8 + 32, (ushort)c.A3);
                    p.WriteU16(c.T8 + 8, (ushort)c.A3);
                    p.WriteU16(c.T8 + 44, (ushort)c.A0);
                    p.WriteU16(c.T8 + 20, (ushort)c.A0);
                    p.WriteU16(c.T8 + 22, (ushort)c.V1);
                    p.WriteU16(c.T8 + 10, (ushort)c.V1);
                    p.WriteU16(c.T8 + 46, (ushort)c.V0);
                    p.WriteU16(c.T8 + 34, (ushort)c.V0);
                    p.WriteU16(c.T8 + 38, (ushort)c.T4);
                    p.WriteU16(c.T8 + 50, (ushort)c.T3);
                    // The fourth record is stored at offset 156 and only some of its fields are
                    // set here; its offsets 8, 10, 20, 22, 32, 34, 44 and 46 are written by the
                    // closing block on every call.
                    c.T8 = p.ReadU32(c.T8);
                    c.V0 = 210;
                    p.WriteU32(c.S0 + 156, c.T8);
                    p.WriteU16(c.T8 + 14, (ushort)c.V0);
                    c.V0 = 95;
                    p.WriteU8(c.T8 + 48, (byte)c.V0);
                    p.WriteU8(c.T8 + 24, (byte)c.V0);
                    c.V0 = 112;
                    p.WriteU8(c.T8 + 25, (byte)c.V0);
                    p.WriteU8(c.T8 + 13, (byte)c.V0);
                    c.V0 = 127;
                    p.WriteU8(c.T8 + 49, (byte)c.V0);
                    p.WriteU8(c.T8 + 37, (byte)c.V0);
                    c.V0 = 109;
                    p.WriteU16(c.T8 + 38, (ushort)c.V0);
                    c.V0 = 19;
                    p.WriteU16(c.T8 + 26, (ushort)c.T6);
                    p.WriteU8(c.T8 + 36, (byte)c.A2);
                    p.WriteU8(c.T8 + 12, (byte)c.A2);
                    p.WriteU16(c.T8 + 50, (ushort)c.V0);
                } else {
                    c.V0 = c.A1 << 1;
                    // A negative result hands the entity to DestroyEntity_rtop and marks it
                    // destroyed, so the closing block is skipped.
                    c.A0 = c.S0;
                    c.RA = 0x801A1460;
                    DestroyEntity_rtop(c, m);
                    destroyed = true;
                }
            } else if (c.V1 == c.V0) {
                // Offset 134 holds the value stored by the previous call's closing block. Below
                // 105 the flag at 126 is set, at 314 or above it is cleared, and in between it
                // keeps its value; for example, 100 sets it and 320 clears it, so the entity turns
                // at each bound.
                c.V0 = (uint)((short)p.ReadU16(c.S0 + 134));
                c.S2 = 0x80070000;
                c.S2 += 13272;
                c.V0 = (uint)((int)c.V0 < (int)105 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    p.WriteU8(c.S0 + 126, (byte)c.V0);
                }
                c.V0 = (uint)((short)p.ReadU16(c.S0 + 134));
                c.V0 = (uint)((int)c.V0 < (int)314 ? 1 : 0);
                if (c.V0 == 0) {
                    p.WriteU8(c.S0 + 126, (byte)0);
                }
                // The flag picks the signed word at offset 12, +0x8000 when set and -0x8000
                // (0xFFFF8000) when clear, and offset 8 is zeroed before MoveEntity_rtop.
                c.V0 = p.ReadU8(c.S0 + 126);
                if (c.V0 != 0) {
                    c.V0 = 32768;
                } else {
                    c.V0 = 32768;
                    c.V0 = 0xFFFF8000;
                }
                p.WriteU32(c.S0 + 12, c.V0);
                p.WriteU32(c.S0 + 8, 0);
                c.RA = 0x801A16A0;
                MoveEntity_rtop(c, m);
                // The counter at offset 136 goes up on every state-1 call. If byte 124, the
                // collision result saved by the previous call, has bit 4 set, a step since that
                // call is also applied.
                c.V0 = p.ReadU16(c.S0 + 136);
                c.V1 = p.ReadU8(c.S0 + 124);
                c.V0 += 1;
                c.V1 &= 4;
                if (c.V1 == 0) {
                    p.WriteU16(c.S0 + 136, (ushort)c.V0);
                } else {
                    p.WriteU16(c.S0 + 136, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S0 + 6);
                    c.V1 = 0x80070000;
                    c.V1 = p.ReadU16(c.V1 + 12434);
                    // A1 is offset 6 plus the halfword at 0x80070000 + 12434, minus offset 134,
                    // which is how far that sum has moved since last call's closing block; for
                    // example, 206 now against 204 stored gives 2.
                    c.A0 = p.ReadU16(c.S0 + 134);
                    c.V0 += c.V1;
                    c.A1 = c.V0 - c.A0;
                    c.V0 = c.A1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // A positive step always applies, and zero never does. A negative step applies
                    // only when bit 1 of the word at 0x80070000 + 12064 is clear, because the XOR
                    // with 2 and then the AND with 2 leaves 2.
                    bool carry = (int)c.V0 > 0;
                    if ((int)c.V0 < 0) {
                        c.V0 = 0x80070000;
                        c.V0 = p.ReadU32(c.V0 + 12064);
                        c.V0 ^= 2;
                        c.V0 &= 2;
                        carry = c.V0 != 0;
                    }
                    if (carry) {
                        // The step is added to the halfword at S2 + 6 (S2 = 0x80070000 + 13272)
                        // and to the halfword at 0x80090000 + 29838.
                        c.V0 = 0x80090000;
                        c.V0 += 29838;
                        c.V1 = p.ReadU16(c.S2 + 6);
                        c.A0 = p.ReadU16(c.V0);
                        c.V1 = c.A1 + c.V1;
                        c.A0 = c.A1 + c.A0;
                        p.WriteU16(c.S2 + 6, (ushort)c.V1);
                        p.WriteU16(c.V0, (ushort)c.A0);
                    }
                }
                // Offset 138 is a countdown: while it is nonzero it is decremented and A3 starts
                // at 0, otherwise A3 starts at 4. Bit 16 is added only when offset 128 has both a
                // nonzero low nibble and nonzero bits 4-7.
                c.V0 = (uint)((short)p.ReadU16(c.S0 + 138));
                c.A3 = 4;
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    p.WriteU16(c.S0 + 138, (ushort)c.V0);
                    c.A3 = 0;
                }
                c.V1 = p.ReadU16(c.S0 + 128);
                c.V0 = c.V1 & 15;
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.V0 = c.V1 & 240;
                    if (c.V0 != 0) {
                        c.A1 = 16;
                        c.A3 |= 16;
                    }
                }
                // GetPlayerCollisionWith_rtop receives the entity in A0, 16 in A1, 7 in A2 and the
                // flags in A3 cut to 16 bits. Its result is kept in S1 for the rest of this call.
                c.A1 = 16;
                c.A2 = 7;
                c.A3 &= 65535;
                c.RA = 0x801A1774;
                GetPlayerCollisionWith_rtop(c, m);
                // Offset 128 drives a stepped move: its low nibble counts down by one table entry
                // per call, and bits 4-7 choose the sign.
                c.V1 = p.ReadU16(c.S0 + 128);
                c.A0 = c.V1 & 15;
                if (c.A0 == 0) {
                    c.S1 = c.V0;
                } else {
                    c.S1 = c.V0;
                    c.V0 = c.V1 & 240;
                    // With bits 4-7 clear, the whole halfword is sign-extended and doubled to
                    // index the halfword table at 0x80180000 + 2246 as a positive step; for 128 =
                    // 8, the entry at byte 16 is used.
                    if (c.V0 == 0) {
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.At = 0x80180000;
                        c.At += c.V0;
                        c.A1 = p.ReadU16(c.At + 2246);
                    } else {
                        // With bits 4-7 set, only the low nibble indexes the table and the entry
                        // is negated. For 128 = 24 (0x18), the entry at byte 16 becomes a negative
                        // step, and later calls run 0x17 down to 0x10, where the low nibble is 0.
                        c.V0 = c.A0 << 1;
                        c.At = 0x80180000;
                        c.At += c.V0;
                        c.V0 = p.ReadU16(c.At + 2246);
                        c.A1 = 0u - c.V0;
                    }
                    // The step moves offset 6, and when collision bit 4 is set it also moves the
                    // same two halfwords as the earlier step.
                    c.V0 = p.ReadU16(c.S0 + 6);
                    c.V0 = c.A1 + c.V0;
                    p.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = c.S1 & 4;
                    if (c.V0 != 0) {
                        c.V0 = 0x80090000;
                        c.V0 += 29838;
                        c.V1 = p.ReadU16(c.S2 + 6);
                        c.A0 = p.ReadU16(c.V0);
                        c.V1 = c.A1 + c.V1;
                        c.A0 = c.A1 + c.A0;
                        p.WriteU16(c.S2 + 6, (ushort)c.V1);
                        p.WriteU16(c.V0, (ushort)c.A0);
                    }
                    // Each decrement uses up one table entry, and the sequence stops once the low
                    // nibble reaches 0.
                    c.V0 = p.ReadU16(c.S0 + 128);
                    c.V0 -= 1;
                    p.WriteU16(c.S0 + 128, (ushort)c.V0);
                }
                // Without collision bit 4, a bit 4 in the previous result at byte 124 starts an
                // 8-call countdown at offset 138.
                c.V0 = c.S1 & 4;
                if (c.V0 == 0) {
                    c.A0 = 0;
                    c.V0 = p.ReadU8(c.S0 + 124);
                    c.V0 = c.V0 & 4;
                    if (c.V0 == 0) {
                        c.V0 = 8;
                    } else {
                        c.V0 = 8;
                        p.WriteU16(c.S0 + 138, (ushort)c.V0);
                    }
                    c.V0 = c.S1 & 2;
                } else {
                    c.A0 = 0;
                    // With collision bit 4, the routine whose address is stored at 0x80040000 -
                    // 14300 is called with A0 = 0 and A1 = 1.
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 14300);
                    c.A1 = 1;
                    c.RA = 0x801A1828;
                    Dispatcher.Call(c, m, c.V0);
                    // Offset 128 becomes 8, starting a positive sequence, only when the previous
                    // byte 124 is not exactly 4, no step is running, and the signed halfword at S2
                    // + 14 is positive.
                    c.V1 = p.ReadU8(c.S0 + 124);
                    c.V0 = 4;
                    if (c.V1 == c.V0) {
                        c.V0 = c.S1 & 2;
                    } else {
                        c.V0 = c.S1 & 2;
                        c.V0 = p.ReadU16(c.S0 + 128);
                        c.V0 = c.V0 & 15;
                        if (c.V0 != 0) {
                            c.V0 = c.S1 & 2;
                        } else {
                            c.V0 = c.S1 & 2;
                            c.V0 = (uint)((short)p.ReadU16(c.S2 + 14));
                            if ((int)c.V0 <= 0) {
                                c.V0 = 8;
                            } else {
                                c.V0 = 8;
                                p.WriteU16(c.S0 + 128, (ushort)c.V0);
                            }
                            c.V0 = c.S1 & 2;
                        }
                    }
                }
                // Collision bit 2 starts a negative sequence at 24 (0x18), but only when no step
                // is running.
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 + 128);
                    c.V0 = c.V0 & 15;
                    if (c.V0 != 0) {
                        c.V0 = 24;
                    } else {
                        c.V0 = 24;
                        p.WriteU16(c.S0 + 128, (ushort)c.V0);
                    }
                }
                // The collision result is saved in byte 124 so that the next call can test its
                // bits.
                p.WriteU8(c.S0 + 124, (byte)c.S1);
            }
            if (!destroyed) {
                // Offsets 8/32 and 20/44 of the record at offset 156 become offset 2 plus 16 and
                // minus 16. Offsets 10/22 and 34/46 become offset 6 plus 4 and minus 28.
                c.V0 = p.ReadU16(c.S0 + 2);
                c.T8 = p.ReadU32(c.S0 + 156);
                c.V0 += 16;
                p.WriteU16(c.T8 + 32, (ushort)c.V0);
                p.WriteU16(c.T8 + 8, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V0 -= 16;
                p.WriteU16(c.T8 + 44, (ushort)c.V0);
                p.WriteU16(c.T8 + 20, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 6);
                c.V0 += 4;
                p.WriteU16(c.T8 + 22, (ushort)c.V0);
                p.WriteU16(c.T8 + 10, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 6);
                c.V0 -= 28;
                p.WriteU16(c.T8 + 46, (ushort)c.V0);
                p.WriteU16(c.T8 + 34, (ushort)c.V0);
                // Offsets 132 and 134 get offsets 2 and 6 plus the halfwords at 0x80070000 + 12430
                // and + 12434. State 1 reads offset 134 on the next call for its bounds and its
                // step.
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V1 = 0x80070000;
                c.V1 = p.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 132, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 6);
                c.V1 = 0x80070000;
                c.V1 = p.ReadU16(c.V1 + 12434);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 134, (ushort)c.V0);
            }
            // Restores the saved registers and frees the 40-byte frame, on the destroy path as
            // well.
            c.RA = p.ReadU32(c.SP + 36);
            c.S2 = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP += 40;
        }
    }
}
