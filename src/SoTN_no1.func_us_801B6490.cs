/*
 * Builds and updates a chain of 52-byte records for the object passed in A0. It first derives two
 * 16-bit limits, S4 and S3, from a per-selector table entry minus a global offset. When the
 * object's halfword at +44 is zero, a setup pass runs first: it picks a 16-byte descriptor by a
 * global index, calls two routines through function-pointer words and fills a 14-entry table with
 * i*4096/7. It stores the second routine's result at +100, or passes the object to
 * DestroyEntity_no1 when that result is -1. The rest then writes fixed values and the two limits
 * into the leading records, positions up to 39 further records from rsin-based offsets clipped to
 * S4 and S3, and copies three descriptor bytes into two global triples. Some table-selected cases
 * instead hand control to other routines.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

// ReSharper disable All

#pragma warning disable CS0162, CS0164, CS0219, CS0414

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B6490(CpuContext c, IMemory m)
        {
            // The cast expects m to be a PSMemory; any other IMemory implementation makes this
            // explicit cast throw InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // Reserves an 88-byte frame. S0 to S6 and RA are saved at offsets 56 to 84, and the
            // path through L19 restores them from the same slots before it returns.
            c.SP = c.SP - 88u;
            // S1 is saved before anything else because the next line overwrites it with the
            // argument.
            mem.WriteU32(c.SP + 60u, c.S1);
            // S1 keeps the object pointer for the rest of the method, because A0 is reused below
            // as both a scratch and an argument register.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 84u, c.RA);
            mem.WriteU32(c.SP + 80u, c.S6);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 56u, c.S0);
            // The object's halfword at +48 is the selector. It picks a 4-byte entry, two
            // halfwords, in the table at 2149056512+3796, so selector 3 reads offsets 3808 and
            // 3810.
            c.A1 = mem.ReadU16(c.S1 + 48u);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 12430u);
            c.V1 = c.A1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // A3, which later becomes A2, is the first halfword minus the global halfword at
            // 2147942400+12430, and A0 is the second halfword minus the same value. Both reads are
            // unsigned, so a difference below zero wraps, and only its low 16 bits matter to the
            // signed tests below.
            c.V0 = mem.ReadU16(c.At + 3796u);
            c.A3 = c.V0 - c.A0;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 3798u);
            c.V0 = c.V0 - c.A0;
            c.A0 = c.V0;
            c.V0 = 4;
            // Only selector 4 is adjusted here, by the signed global at +12434. Below 608 adds 80
            // to A2, below 128 adds a further 16, and 401 or more forces A0 to 28672. For example,
            // 100 gives A2+96 with A0 unchanged, and 500 gives A2+80 with A0 = 28672.
            if (c.A1 != c.V0) {
                c.A2 = c.A3;
            } else {
                c.A2 = c.A3;
                c.V1 = 2147942400u;
                // The global is sign-extended, so the comparisons with 608, 128 and 401 are
                // signed.
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
                c.V0 = (uint)((int)c.V1 < 608 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
                    c.A2 = c.A3 + 80u;
                }
                if (c.V0 == 0u) {
                    c.V0 = (uint)((int)c.V1 < 401 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 401 ? 1 : 0);
                    c.A2 = c.A2 + 16u;
                }
                if (c.V0 == 0u) {
                    // 28672 is far above the limit of 256 tested below, so a bound set to it is
                    // replaced and then loses the minimum taken at L1.
                    c.A0 = 28672u;
                }
            }
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.V0 = 2u;
            // Selector 2 has its own rule. Once the signed global at +12434 reaches 433, A2 is
            // lowered by 528 and A0 is forced to 28672, so 500 with A2 = 600 gives A2 = 72.
            if (c.V1 != c.V0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434u);
                c.V0 = (uint)((int)c.V0 < 433 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.A2 << 16;
                } else {
                    c.V0 = c.A2 << 16;
                    c.A2 = c.A2 - 528u;
                    c.A0 = 28672u;
                    c.V0 = c.A2 << 16;
                }
            }
            // The sign of A2's low 16 bits decides the clamp: a negative A2 becomes 0. S3 starts
            // at 255 on both paths.
            if ((int)c.V0 >= 0) {
                c.S3 = 255u;
            } else {
                c.S3 = 255u;
                c.A2 = 0u;
            }
            // A0 is read as a signed 16-bit value and kept only when it lies in -31..255, since
            // V1+32 must be positive and V1 below 256. Negative values in that range become 0.
            c.V0 = c.A0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V1 + 32u;
            if ((int)c.V0 <= 0) {
                c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                if (c.V0 != 0u) {
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.A2 << 16;
                    } else {
                        c.V0 = c.A2 << 16;
                        c.A0 = 0u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // If A2 is below 256, S4 = A2 and S3 stays 255. Otherwise S4 is still A2, and
                    // S3 becomes A0+32 when A0 is below 224, so A0 = 100 gives S3 = 132.
                    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S4 = c.A2;
                        goto L0;
                    }
                    c.S4 = c.A2;
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 224 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V1 = c.S4 << 16;
                        goto L1;
                    }
                    c.V1 = c.S4 << 16;
                    c.S3 = c.A0 + 32u;
                    goto L1;
                }
            }
            // Reached when A0 was out of range. Setting A0 to 28672 makes the comparison at L1
            // keep S4 = A2 unless A2 exceeds 28672 as a 16-bit value.
            c.A0 = 28672u;
            c.S4 = c.A2;
            L0:;
            c.V1 = c.S4 << 16;
            L1:;
            // S4 ends as the smaller of A2 and A0, compared as signed 16-bit values, so A2 = 200
            // and A0 = 90 give S4 = 90. S4 and S3 are the two limits that every later record write
            // and clipping test uses.
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                c.S4 = c.A0;
            }
            // S0 is the base of 16-byte descriptors. S5 selects one by the word at 2149056512+3820
            // times 16. Descriptor words +0, +4 and +8 feed the setup, +8 is also the record
            // count, and bytes +12..+14 are copied out at L18.
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 3832u;
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 3820u);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 << 4;
            // The setup pass runs only when the object's halfword at +44 is zero. Otherwise this
            // step only computes S5.
            if (c.V1 != 0u) {
                c.S5 = c.V0 + c.S0;
            } else {
                c.S5 = c.V0 + c.S0;
                // InitializeEntity_no1 receives the address 2149056512+2396 in A0. S2 is cleared
                // first because it counts the table loop that follows the call.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2396u;
                c.S2 = 0u;
                c.RA = 2149279264u;
                InitializeEntity_no1(c, m);
                // The byte at 2147745792-16897 supplies the descriptor index. Its low 7 bits
                // choose the descriptor and are stored to the word at +3820, and the byte is
                // written back with its top bit set, so 5 selects descriptor 5 and becomes 133,
                // and 133 also selects 5.
                c.A0 = 2147745792u;
                c.A0 = c.A0 - 16897u;
                c.V0 = mem.ReadU8(c.A0);
                c.A1 = c.V0 & 127u;
                c.V1 = c.A1 << 4;
                c.S5 = c.V1 + c.S0;
                c.V0 = c.V0 | 128u;
                mem.WriteU8(c.A0, (byte)c.V0);
                // Calls through the function address in the word at 2147745792-14380, with the
                // descriptor's word +0 in A0. The index is already stored at +3820, and the rest
                // of the method reads it from there.
                c.A0 = mem.ReadU32(c.S5);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14380u);
                c.At = 2149056512u;
                mem.WriteU32(c.At + 3820u, c.A1);
                c.RA = 2149279328u;
                Dispatcher.Call(c, m, c.V0);
                // The loop computes S2*4096/7 with a multiply-high. The high word plus the
                // dividend, shifted right by 2, minus the sign bit, is the truncated quotient. The
                // 14 results go to consecutive halfwords from 2149384192+25408, so S2 = 1 gives
                // 585 and S2 = 7 gives 4096.
                c.A1 = 2454257664u;
                c.A1 = c.A1 | 9363u;
                c.V0 = mem.ReadU32(c.S5 + 4u);
                c.A0 = 2149384192u;
                c.A0 = c.A0 + 25408u;
                // The descriptor's word +4 is copied into the object at +76.
                mem.WriteU32(c.S1 + 76u, c.V0);
                while (true) {
                    // Each loop in this method calls Interrupts.Poll at the start of every
                    // iteration.
                    Interrupts.Poll(c, m);
                    c.V0 = c.S2 << 12;
                    {
                        long _prod = (long)(int)c.V0 * (long)(int)c.A1;
                        c.LO = (uint)_prod;
                        c.HI = (uint)(_prod >> 32);
                    }
                    c.S2 = c.S2 + 1u;
                    c.V1 = c.HI;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V0 = (uint)((int)c.V0 >> 31);
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A0, (ushort)c.V1);
                    c.V0 = (uint)((int)c.S2 < 14 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.A0 + 2u;
                }
                c.A0 = c.A0 + 2u;
                // Calls through the word at 2147745792-14408 with A0 = 4 and A1 = the descriptor's
                // count at +8. The result is sign-extended from 16 bits, so a low half of 65535
                // counts as -1, and the result is stored at +100 either way.
                c.A1 = mem.ReadU32(c.S5 + 8u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A0 = 4u;
                c.RA = 2149279424u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 4294967295u;
                if (c.V0 != c.V1) {
                    mem.WriteU32(c.S1 + 100u, c.V0);
                } else {
                    // On -1 the object goes to DestroyEntity_no1, and the code jumps straight to
                    // the register restore at L19, skipping all record work.
                    mem.WriteU32(c.S1 + 100u, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149279452u;
                    DestroyEntity_no1(c, m);
                    goto L19;
                }
                // On success, bit 23 (8388608) is set in the object's word at +52. S0 points at
                // 2148007936+28652 plus 52 times the result, built as ((v*3)*4+v)*4, so index 2 is
                // at offset 104.
                c.A2 = 0u;
                c.S2 = 0u;
                c.A0 = 8388608u;
                c.V0 = mem.ReadU32(c.S1 + 52u);
                c.V1 = mem.ReadU32(c.S1 + 100u);
                c.V0 = c.V0 | c.A0;
                mem.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = mem.ReadU32(c.S5 + 8u);
                // Walks the descriptor's count of records through the link word at offset 0 of
                // each record; a count of zero or less skips the loop. S2 counts records and A2
                // counts only those taking the generic path. T0 to T5 and A3 hold constants
                // several cases store.
                if ((int)c.A0 <= 0) {
                    c.S0 = c.V0 + c.V1;
                } else {
                    c.S0 = c.V0 + c.V1;
                    c.T5 = 1u;
                    c.T4 = 20u;
                    c.T3 = 180u;
                    c.T2 = 70u;
                    c.T1 = 64u;
                    c.T0 = 15u;
                    c.A3 = 128u;
                    c.V0 = (uint)(c.S2 < 5u ? 1 : 0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.V0 == 0u) {
                            c.V0 = c.S2 << 2;
                        } else {
                            c.V0 = c.S2 << 2;
                            // For the first five records, S2 picks a word from the table at
                            // 2149253120+18088, which is compared with fixed addresses. Four
                            // values select L2, L4, L5 and L6, four others jump to the tail
                            // handlers L20 to L23, and any other value is run through
                            // Dispatcher.Call, after which this method returns at once.
                            c.At = 2149253120u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU32(c.At + 18088u);
                            uint _ms = c.V0;
                            if (_ms <= 2149279884u) {
                                if (_ms <= 2149279744u) {
                                    if (_ms == 2149279596u) {
                                        goto L2;
                                    } else if (_ms == 2149279744u) {
                                        goto L4;
                                    }
                                } else {
                                    if (_ms == 2149279832u) {
                                        goto L5;
                                    } else if (_ms == 2149279884u) {
                                        goto L6;
                                    }
                                }
                            } else if (_ms <= 2149286076u) {
                                if (_ms == 2149286052u) {
                                    goto L20;
                                } else if (_ms == 2149286076u) {
                                    goto L21;
                                }
                            } else {
                                if (_ms == 2149286136u) {
                                    goto L22;
                                } else if (_ms == 2149286236u) {
                                    goto L23;
                                }
                            }
                            Dispatcher.Call(c, m, c.V0);
                            return;
                            L2:
                            c.V0 = 2149056512u;
                            c.V0 = mem.ReadU32(c.V0 + 3820u);
                            if (c.V0 != c.T5) {
                                c.V0 = 142u;
                            } else {
                                c.V0 = 142u;
                                c.V0 = 79u;
                                mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                c.V0 = 69u;
                                mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                c.V0 = 241u;
                                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 246u;
                                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                c.V0 = 202u;
                                mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                                c.V0 = 252u;
                                mem.WriteU16(c.S0 + 10u, (ushort)c.T4);
                                goto L3;
                            }
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = 249u;
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            c.V0 = 253u;
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            c.V0 = 217u;
                            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                            c.V0 = 254u;
                            mem.WriteU16(c.S0 + 34u, (ushort)c.T3);
                            mem.WriteU16(c.S0 + 14u, (ushort)c.T2);
                            L3:
                            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                            c.V0 = 14u;
                            mem.WriteU16(c.S0 + 38u, (ushort)c.T1);
                            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            goto L7;
                            L4:
                            c.V0 = 48u;
                            mem.WriteU8(c.S0 + 40u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 28u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                            c.V0 = 8u;
                            mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                            c.V0 = 136u;
                            mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                            c.V0 = 188u;
                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = 3u;
                            mem.WriteU16(c.S0 + 10u, (ushort)c.T3);
                            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                            mem.WriteU16(c.S0 + 38u, (ushort)c.T1);
                            goto L7;
                            L5:
                            c.V0 = 181u;
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = 227u;
                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = 47u;
                            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                            c.V0 = 66u;
                            mem.WriteU8(c.S0 + 25u, (byte)0);
                            mem.WriteU8(c.S0 + 13u, (byte)0);
                            mem.WriteU16(c.S0 + 26u, (ushort)c.T0);
                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            goto L7;
                            L6:
                            c.V0 = 116u;
                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            c.V0 = 95u;
                            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                            c.V0 = 58u;
                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V0 = 68u;
                            mem.WriteU16(c.S0 + 10u, (ushort)c.T4);
                            mem.WriteU8(c.S0 + 13u, (byte)0);
                            mem.WriteU16(c.S0 + 26u, (ushort)c.T0);
                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            mem.WriteU8(c.S0 + 42u, (byte)c.A3);
                            mem.WriteU8(c.S0 + 41u, (byte)c.A3);
                            mem.WriteU8(c.S0 + 40u, (byte)c.A3);
                            mem.WriteU8(c.S0 + 30u, (byte)c.A3);
                            mem.WriteU8(c.S0 + 29u, (byte)c.A3);
                            mem.WriteU8(c.S0 + 28u, (byte)c.A3);
                            goto L7;
                        }
                        // The generic path is taken once S2 reaches 5. Index 0 gives S6 = 0 and
                        // writes 254 at +14; index 1 gives S6 = 80 and writes 59 at +14.
                        c.V0 = 2149056512u;
                        c.V0 = mem.ReadU32(c.V0 + 3820u);
                        if (c.V0 == 0u) {
                            c.S6 = 0u;
                            c.V0 = 254u;
                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V0 = 2149056512u;
                            c.V0 = mem.ReadU32(c.V0 + 3820u);
                        }
                        if (c.V0 != c.T5) {
                            c.V0 = 1321467904u;
                        } else {
                            c.V0 = 1321467904u;
                            c.S6 = 80u;
                            c.V0 = 59u;
                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V0 = 1321467904u;
                        }
                        // A2 mod 13 comes from a multiply-high by 1321528399: the high word
                        // shifted right by 2, minus the sign, is A2/13. The code builds 13*q as
                        // ((q*2+q)*4+q) and subtracts it, so A2 = 27 gives q = 2 and remainder 1.
                        c.V0 = c.V0 | 60495u;
                        {
                            long _prod = (long)(int)c.A2 * (long)(int)c.V0;
                            c.LO = (uint)_prod;
                            c.HI = (uint)(_prod >> 32);
                        }
                        c.V0 = (uint)((int)c.A2 >> 31);
                        mem.WriteU16(c.S0 + 26u, (ushort)c.T0);
                        mem.WriteU16(c.S0 + 38u, (ushort)c.T2);
                        c.V1 = c.HI;
                        c.V1 = (uint)((int)c.V1 >> 2);
                        c.V1 = c.V1 - c.V0;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.A2 - c.V0;
                        c.A2 = c.A2 + 1u;
                        // The remainder times 8 sets the fields. +10 = S6+8r and +34 is 8 more,
                        // byte +13 = 8r-104 and byte +37 = 8r-97, both mod 256. So r = 1 with S6 =
                        // 80 gives 88, 96, 160 and 167, and the pattern repeats every 13 generic
                        // records.
                        c.V0 = c.V0 << 3;
                        c.V1 = c.S6 + c.V0;
                        mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                        c.V1 = c.V1 + 8u;
                        mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
                        c.V1 = c.V0 - 104u;
                        c.V0 = c.V0 - 97u;
                        mem.WriteU8(c.S0 + 13u, (byte)c.V1);
                        mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                        L7:
                        c.V0 = mem.ReadU16(c.S0 + 10u);
                        c.V1 = mem.ReadU16(c.S0 + 34u);
                        c.A0 = mem.ReadU8(c.S0 + 13u);
                        c.A1 = mem.ReadU8(c.S0 + 37u);
                        c.S2 = c.S2 + 1u;
                        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        mem.WriteU8(c.S0 + 25u, (byte)c.A0);
                        mem.WriteU8(c.S0 + 49u, (byte)c.A1);
                        c.V0 = mem.ReadU32(c.S5 + 8u);
                        c.S0 = mem.ReadU32(c.S0);
                        c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.V0 = (uint)(c.S2 < 5u ? 1 : 0);
                    }
                    c.V0 = (uint)(c.S2 < 5u ? 1 : 0);
                }
            }
            // Runs whenever the code above did not leave the method. It first calls through the
            // word at 2147745792-14396 with A0 and A1 both zero.
            c.A0 = 0u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14396u);
            c.A1 = 0u;
            c.RA = 2149280196u;
            Dispatcher.Call(c, m, c.V0);
            // Walks the records again from the one indexed by +100, writing 8 at +50 in each.
            // Records 2 and 3 also get the object's byte +86 in halfword +14. The test S2-2 < 2 is
            // unsigned, so S2 = 0 wraps to a huge value and fails, and only 2 and 3 pass.
            c.S2 = 0u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A0 = mem.ReadU32(c.S5 + 8u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            if ((int)c.A0 <= 0) {
                c.S0 = c.V0 + c.V1;
            } else {
                c.S0 = c.V0 + c.V1;
                c.V1 = 8u;
                c.V0 = c.S2 - 2u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.S2 = c.S2 + 1u;
                    } else {
                        c.S2 = c.S2 + 1u;
                        c.V0 = mem.ReadU8(c.S1 + 86u);
                        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    }
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.V0 = mem.ReadU32(c.S5 + 8u);
                    c.S0 = mem.ReadU32(c.S0);
                    c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = c.S2 - 2u;
                }
                c.V0 = c.S2 - 2u;
            }
            // Restarts at the object's first record. If S4 is below 256, record 0 gets S4 at +8
            // and +32, S3 at +20 and +44, and 0 at +50. Unless the index is 1, record 1 gets the
            // same with 4 at +50.
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = c.S4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(c.V1 + 3820u);
                mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 50u, (ushort)0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V1 == c.V0) {
                    c.V0 = 4u;
                    goto L8;
                }
                c.V0 = 4u;
                mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                goto L8;
            }
            // On every branch, the extra link reads leave S0 at record 2 after L8.
            c.S0 = mem.ReadU32(c.S0);
            L8:
            c.S0 = mem.ReadU32(c.S0);
            // Record 2 takes S4 and S3, with their low 7 bits in bytes +12/+36 and +24/+48. If S4
            // is below 128 and S3 is 128 or more, the span is split: record 2 takes S4 and 128
            // with byte 127, and record 3 takes 128 and S3 with byte 0. So S4 = 100 and S3 = 200
            // give bytes 100 and 127, then 0 and 72.
            c.V0 = c.S4 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S4 & 127u;
            } else {
                c.V0 = c.S4 & 127u;
                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = c.S3 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                mem.WriteU16(c.S0 + 50u, (ushort)0);
                mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                if (c.V0 == 0u) {
                    mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                } else {
                    mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                    c.V0 = c.S3 & 127u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                    mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                    goto L9;
                }
                c.V0 = 128u;
                c.V1 = 127u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                c.V1 = c.S3 & 127u;
                mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                mem.WriteU8(c.S0 + 36u, (byte)0);
                mem.WriteU8(c.S0 + 12u, (byte)0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                mem.WriteU16(c.S0 + 50u, (ushort)0);
                goto L10;
            }
            // For S4 in 128..255, record 2 alone takes both limits. For 256 or more it is left
            // unwritten. Every branch reaches record 4 after L10.
            c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S4 & 127u;
            } else {
                c.V0 = c.S4 & 127u;
                c.V1 = c.S3 & 127u;
                mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                mem.WriteU16(c.S0 + 50u, (ushort)0);
            }
            L9:
            c.S0 = mem.ReadU32(c.S0);
            L10:
            c.S0 = mem.ReadU32(c.S0);
            // Record 4 is handled only when the index is 1. A2 is S4 if the signed global at
            // 2147942400+12430 is below 193. Otherwise A2 is rebuilt from the selector's first
            // table halfword minus that global, with selector 4 again adding 80 below 608 and 16
            // below 128.
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 + 3820u);
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < 193 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A2 = c.S4;
                } else {
                    c.A2 = c.S4;
                    c.V1 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 3796u);
                    c.A0 = c.V0 - c.A0;
                    c.V0 = 4u;
                    if (c.V1 != c.V0) {
                        c.A2 = c.A0;
                    } else {
                        c.A2 = c.A0;
                        c.V1 = 2147942400u;
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
                        c.V0 = (uint)((int)c.V1 < 608 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
                        } else {
                            c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
                            c.A2 = c.A0 + 80u;
                        }
                        if (c.V0 == 0u) {
                            c.V0 = c.S3 << 16;
                            goto L11;
                        }
                        c.V0 = c.S3 << 16;
                        c.A2 = c.A2 + 16u;
                    }
                }
                c.V0 = c.S3 << 16;
                L11:
                c.V0 = (uint)((int)c.V0 >> 16);
                // Record 4 changes only if S3 is 161 or more and A2 is below 249. Then +8 =
                // max(A2, 160) with byte +12 = that plus 7, and +20 = min(S3, 248) with byte +24 =
                // that plus 7. So A2 = 100 and S3 = 255 give 160, 167, 248 and 255.
                c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    c.V0 = c.A2 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V1 < 249 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.V1 < 161 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.V1 < 161 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 160u;
                        } else {
                            c.V0 = 160u;
                            c.V0 = c.A2 + 7u;
                            mem.WriteU16(c.S0 + 8u, (ushort)c.A2);
                            goto L12;
                        }
                        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = 167u;
                        L12:
                        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 249 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 248u;
                        } else {
                            c.V0 = 248u;
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            c.V0 = 255u;
                            goto L13;
                        }
                        c.V0 = c.S3 + 7u;
                        mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                        L13:
                        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                        // The pair is mirrored into +32, +36, +44 and +48, and 4 goes to +50.
                        c.V0 = mem.ReadU8(c.S0 + 24u);
                        c.V1 = mem.ReadU8(c.S0 + 12u);
                        c.A0 = mem.ReadU16(c.S0 + 20u);
                        c.A1 = mem.ReadU16(c.S0 + 8u);
                        mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 36u, (byte)c.V1);
                        // Bit 0 of the byte at 2147745792-14140 picks the value for the six bytes
                        // at +4..+6 and +16..+18: clear gives 48, set gives 48+16 = 64.
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU8(c.V0 - 14140u);
                        c.V1 = 4u;
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        mem.WriteU16(c.S0 + 44u, (ushort)c.A0);
                        mem.WriteU16(c.S0 + 32u, (ushort)c.A1);
                        c.V0 = c.V0 & 1u;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 + 48u;
                        mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                    }
                    c.V0 = 2u;
                }
                // V0 is 2 on every path here, so the test after the next link read is index != 2.
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(c.V1 + 3820u);
            }
            // S0 moves to record 5. The rest of the record work up to L18 runs only when the index
            // at +3820 is not 2.
            c.S0 = mem.ReadU32(c.S0);
            if (c.V1 != c.V0) {
                c.S2 = 0u;
                c.S1 = 2149384192u;
                c.S1 = c.S1 + 25408u;
                // Each of the 14 phase halfwords at 2149384192+25408 is advanced by 16, wrapping
                // at 16 bits. The new value, sign-extended, is passed to rsin in A0.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1);
                    c.V0 = c.V0 + 16u;
                    c.A0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    mem.WriteU16(c.S1, (ushort)c.V0);
                    c.RA = 2149281048u;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S2 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = mem.ReadU16(c.At + 3880u);
                    // rsin's V0 is shifted right by 10 and multiplied by the halfword at
                    // 2149056512+3880+2i. The low word is taken as 16 bits signed and shifted
                    // right by 3, so 2048 with a table value of 40 gives 2*40 = 80 and stores 10.
                    c.V0 = (uint)((int)c.V0 >> 10);
                    {
                        long _prod = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)_prod;
                        c.HI = (uint)(_prod >> 32);
                    }
                    c.S2 = c.S2 + 1u;
                    c.V1 = 2149384192u;
                    c.V1 = c.V1 + 25436u;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 19);
                    c.At = 2149384192u;
                    c.At = c.At + c.A0;
                    // The results land in the 14 halfwords right after the phase table, since
                    // 25436 = 25408+28.
                    mem.WriteU16(c.At + 25436u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S2 < 14 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 2u;
                }
                c.S1 = c.S1 + 2u;
                // Sets up the loop over 39 records from record 5. T1 points at the 14 offsets and
                // T4 two bytes later, A1 and A3 are S4 and S3 sign-extended, T3 and T2 hold
                // whether S3 is below 112 and below 240, and A2 = 128 is the floor for clipped
                // bytes.
                c.S2 = 0u;
                c.A2 = 128u;
                c.T1 = c.V1;
                c.T4 = c.T1 + 2u;
                c.V0 = c.S4 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.T0 = c.S3;
                c.V0 = c.S3 << 16;
                c.A3 = (uint)((int)c.V0 >> 16);
                c.T3 = (uint)((int)c.A3 < 112 ? 1 : 0);
                c.T2 = (uint)((int)c.A3 < 240 ? 1 : 0);
                c.V0 = (uint)((int)c.S2 < 13 ? 1 : 0);
                while (true) {
                    Interrupts.Poll(c, m);
                    // Records 0..12 of this loop use base -16 (4294967280 as 32 bits), 13..25 use
                    // 111, and 26..38 use 238.
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.S2 < 26 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.S2 < 26 ? 1 : 0);
                        c.A0 = 4294967280u;
                        goto L14;
                    }
                    if (c.V0 == 0u) {
                        c.A0 = 238u;
                    } else {
                        c.A0 = 238u;
                        c.A0 = 111u;
                    }
                    L14:
                    c.V0 = 1321467904u;
                    c.V0 = c.V0 | 60495u;
                    {
                        long _prod = (long)(int)c.S2 * (long)(int)c.V0;
                        c.LO = (uint)_prod;
                        c.HI = (uint)(_prod >> 32);
                    }
                    c.V0 = 255u;
                    c.V1 = (uint)((int)c.S2 >> 31);
                    // Before clipping, bytes +12 and +36 start at 128, and bytes +24 and +48 start
                    // at 255.
                    mem.WriteU8(c.S0 + 36u, (byte)c.A2);
                    mem.WriteU8(c.S0 + 12u, (byte)c.A2);
                    mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V0 - c.V1;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.S2 - c.V1;
                    c.V1 = c.V1 << 1;
                    c.V0 = c.V1 + c.T1;
                    c.V0 = mem.ReadU16(c.V0);
                    c.V1 = c.V1 + c.T4;
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 8u);
                    c.V1 = mem.ReadU16(c.S0 + 32u);
                    c.V0 = c.V0 + 128u;
                    c.V1 = c.V1 + 128u;
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S2 < 13 ? 1 : 0);
                    if (c.V0 == 0u) {
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    } else {
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        // First band: clipping needs S4 below 112. Byte +50 is cleared, and if S4
                        // is at least +20 minus 128, +8 is raised to S4. Byte +12 becomes low(S4)
                        // - low(+20) - 1 mod 256, raised to 128 if lower, so +20 = 200 and S4 =
                        // 150 give 205.
                        c.V0 = (uint)((int)c.A1 < 112 ? 1 : 0);
                        if (c.V0 == 0u) {
                            goto L17;
                        }
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20u);
                        c.V0 = c.V0 - 128u;
                        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 != 0u) {
                            mem.WriteU16(c.S0 + 50u, (ushort)0);
                        } else {
                            mem.WriteU16(c.S0 + 50u, (ushort)0);
                            c.V0 = mem.ReadU8(c.S0 + 20u);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                            c.V1 = mem.ReadU8(c.S0 + 8u);
                            c.V0 = c.V0 - c.V1;
                            // OR with zero and then complement is a bitwise NOT, so ~(a-b) equals
                            // b-a-1, and only the low byte is stored.
                            c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S0 + 12u);
                            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                            if (c.V0 != 0u) {
                                mem.WriteU8(c.S0 + 12u, (byte)c.A2);
                            }
                        }
                        // If S3 is below +20, +20 is lowered to S3. Byte +24 becomes S3 - low(+20)
                        // - 1 mod 256, raised to 128 if lower, so +20 = 244 and S3 = 200 give 211.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20u);
                        c.V0 = (uint)((int)c.A3 < (int)c.V0 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU8(c.S0 + 20u);
                            c.V0 = c.V0 - c.T0;
                            c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S0 + 24u);
                            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                            if (c.V0 != 0u) {
                                mem.WriteU8(c.S0 + 24u, (byte)c.A2);
                            }
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                        }
                        // The same S4 test is then applied to the second position at +44 and +32,
                        // writing byte +36. The S3 test for that position follows at L15.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 - 128u;
                        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 != 0u) {
                            goto L15;
                        }
                        c.V0 = mem.ReadU8(c.S0 + 44u);
                        mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                        c.V1 = mem.ReadU8(c.S0 + 32u);
                        c.V0 = c.V0 - c.V1;
                        c.V1 = mem.ReadU8(c.S0 + 12u);
                        c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                        c.V1 = (uint)(c.V1 < 128u ? 1 : 0);
                        if (c.V1 == 0u) {
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            goto L15;
                        }
                        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12u, (byte)c.A2);
                        goto L15;
                    }
                    // Second band (S2 13..25): if S3 is below 112, the loop ends at once and
                    // control goes to L18. If S4 is 240 or more, the record stays unclipped;
                    // otherwise the same tests as the first band apply.
                    c.V0 = (uint)((int)c.S2 < 26 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L16;
                    }
                    if (c.T3 != 0u) {
                        c.V0 = (uint)((int)c.A1 < 240 ? 1 : 0);
                        goto L18;
                    }
                    c.V0 = (uint)((int)c.A1 < 240 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L17;
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 - 128u;
                    c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 != 0u) {
                        mem.WriteU16(c.S0 + 50u, (ushort)0);
                    } else {
                        mem.WriteU16(c.S0 + 50u, (ushort)0);
                        c.V0 = mem.ReadU8(c.S0 + 20u);
                        mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                        c.V1 = mem.ReadU8(c.S0 + 8u);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 12u);
                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                        if (c.V0 != 0u) {
                            mem.WriteU8(c.S0 + 12u, (byte)c.A2);
                        }
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20u);
                    c.V0 = (uint)((int)c.A3 < (int)c.V0 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU8(c.S0 + 20u);
                        c.V0 = c.V0 - c.T0;
                        c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 24u);
                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                        if (c.V0 != 0u) {
                            mem.WriteU8(c.S0 + 24u, (byte)c.A2);
                        }
                        mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 - 128u;
                    c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU8(c.S0 + 44u);
                        mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                        c.V1 = mem.ReadU8(c.S0 + 32u);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 36u);
                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                        if (c.V0 != 0u) {
                            mem.WriteU8(c.S0 + 36u, (byte)c.A2);
                        }
                    }
                    // Clips the second position against S3: byte +48 becomes S3 - low(+44) - 1 mod
                    // 256, raised to 128 if lower, and +44 becomes S3.
                    L15:
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 44u);
                    c.V0 = (uint)((int)c.A3 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L17;
                    }
                    c.V0 = mem.ReadU8(c.S0 + 44u);
                    c.V0 = c.V0 - c.T0;
                    c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                    mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S0 + 48u);
                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                    if (c.V0 != 0u) {
                        mem.WriteU8(c.S0 + 48u, (byte)c.A2);
                    }
                    mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                    goto L17;
                    // Third band (S2 26..38): with S4 below 256, an S3 below 240 ends the loop and
                    // goes to L18. Otherwise only the S4 tests on +20 and +44 apply, with no S3
                    // clipping. With S4 of 256 or more, the record is untouched.
                    L16:
                    c.V0 = (uint)((int)c.A1 < 256 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.T2 != 0u) {
                            goto L18;
                        }
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20u);
                        c.V0 = c.V0 - 128u;
                        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 != 0u) {
                            mem.WriteU16(c.S0 + 50u, (ushort)0);
                        } else {
                            mem.WriteU16(c.S0 + 50u, (ushort)0);
                            c.V0 = mem.ReadU8(c.S0 + 20u);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                            c.V1 = mem.ReadU8(c.S0 + 8u);
                            c.V0 = c.V0 - c.V1;
                            c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S0 + 12u);
                            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                            if (c.V0 != 0u) {
                                mem.WriteU8(c.S0 + 12u, (byte)c.A2);
                            }
                        }
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 - 128u;
                        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU8(c.S0 + 44u);
                            mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                            c.V1 = mem.ReadU8(c.S0 + 32u);
                            c.V0 = c.V0 - c.V1;
                            c.V1 = mem.ReadU8(c.S0 + 12u);
                            c.V0 = 0u | c.V0; c.V0 = ~c.V0;
                            c.V1 = (uint)(c.V1 < 128u ? 1 : 0);
                            if (c.V1 == 0u) {
                                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            } else {
                                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12u, (byte)c.A2);
                            }
                        }
                    }
                    // Moves to the next record through the link word; the loop stops after 39
                    // records.
                    L17:
                    c.S0 = mem.ReadU32(c.S0);
                    c.S2 = c.S2 + 1u;
                    c.V0 = (uint)((int)c.S2 < 39 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = (uint)((int)c.S2 < 13 ? 1 : 0);
                }
                c.V0 = (uint)((int)c.S2 < 13 ? 1 : 0);
            }
            // Copies the descriptor's bytes +12, +13 and +14 into the three bytes at
            // 2147745792-13531 and the three at 2147811328+17177.
            L18:
            c.V0 = mem.ReadU8(c.S5 + 12u);
            c.At = 2147745792u;
            mem.WriteU8(c.At - 13531u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 13u);
            c.At = 2147745792u;
            mem.WriteU8(c.At - 13530u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 14u);
            c.At = 2147745792u;
            mem.WriteU8(c.At - 13529u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 12u);
            c.At = 2147811328u;
            mem.WriteU8(c.At + 17177u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 13u);
            c.At = 2147811328u;
            mem.WriteU8(c.At + 17178u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 14u);
            c.At = 2147811328u;
            mem.WriteU8(c.At + 17179u, (byte)c.V0);
            // Restores RA and S0 to S6 from the frame slots written at entry and releases the 88
            // bytes.
            L19:
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S6 = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
            return;
            // In these tail handlers, reached from the table-selected cases, S0 is the current
            // record. L20 calls InitializeEntity_no1 with 2149056512+2480, then continues in
            // func_801B81C0 with A0 = 0.
            L20:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2480u;
            c.RA = 2149286068u;
            InitializeEntity_no1(c, m);
            c.A0 = 0u;
            func_801B81C0(c, m);
            return;
            // L21 passes the record to func_us_801BEDD8_no1. If V0 is zero, it continues in
            // func_801B81BC with V0 = 10. Otherwise it stores 10 at 2147942400+12028, 4096 at
            // +12020 and the record's +48 at +12084, then continues in func_801B81B8 with V0 = the
            // record's +44 plus 1.
            L21:
            c.A0 = c.S0;
            c.RA = 2149286084u;
            func_us_801BEDD8_no1(c, m);
            if (c.V0 == 0u) {
                c.V0 = 10u;
                func_801B81BC(c, m);
                return;
            }
            c.V0 = 10u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, c.V0);
            c.V0 = 4096u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12084u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            func_801B81B8(c, m);
            return;
            // L22 stores the record's +48 at +12084. It then moves the halfword at
            // 2147942400+13274 one step toward the record's halfword +2, comparing them as signed
            // 16-bit values, so 7 with a target of 10 becomes 8.
            L22:
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13274u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12084u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.A0 = mem.ReadU16(c.A1);
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            if ((int)c.V1 <= 0) {
                c.V0 = c.A0 + 1u;
            } else {
                c.V0 = c.A0 + 1u;
                mem.WriteU16(c.A1, (ushort)c.V0);
            }
            // The difference was taken before any change, so at most one adjustment happens per
            // call.
            if ((int)c.V1 < 0) {
                c.V0 = mem.ReadU16(c.A1);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.A1, (ushort)c.V0);
            }
            // While the two values differ, control continues in func_801B81C0. When they already
            // match, it continues in func_801B81B8 with V0 = the record's +44 plus 1.
            if (c.V1 != 0u) {
                c.A0 = 0u;
                func_801B81C0(c, m);
                return;
            }
            c.A0 = 0u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            func_801B81B8(c, m);
            return;
            // L23 stores the record's +48 at +12084. If the signed halfword at 2147942400+13354 is
            // negative, it also writes 2560 at +124 and increments +44. Both paths continue in
            // func_801B8188 with V1 = 2560.
            L23:
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13354u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12084u, c.V0);
            if ((int)c.V1 >= 0) {
                c.V1 = 2560u;
                func_801B8188(c, m);
                return;
            }
            c.V1 = 2560u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            func_801B8188(c, m);
        }
    }
}
