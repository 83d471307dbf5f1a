/*
 * Maintains a short-lived entity that shows a number. On its first successful step it splits a
 * 14-bit value into up to four decimal digits. It then asks a routine, reached through a stored
 * function pointer, for a chain of 52-byte records, and fills one record per digit plus an
 * optional leading record. On later steps it counts a timer down from 64, resizes each record's
 * rectangle and destroys the entity when the timer hits zero. A second path builds an entity from
 * a layout record, and a range check on the layout's vertical coordinate decides whether to build
 * it and into which 188-byte slot; the two public range entry points first run a WidescreenPatch
 * pre-hook. Arguments travel in A0/A1 of the shared CpuContext, and the bodies save RA and any S
 * registers they use in a stack frame, restoring them on exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_mad {
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S0 throughout. The u16 at +44 is the step: 0
    /// runs setup and record allocation, 1 runs the timed animation, and any other value returns at
    /// once. The u16 at +46 numbers setup attempts, and reading 9 there destroys the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_mad(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 32-byte frame with S0, S1, S2 and RA at +16, +20, +24 and +28. L13 restores
        // that same layout, so every exit path must pass through L13.
        c.SP = (uint)(c.SP - (uint)32);
        mem.WriteU32((uint)(c.SP + (uint)16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((uint)(c.SP + (uint)28), c.RA);
        mem.WriteU32((uint)(c.SP + (uint)24), c.S2);
        mem.WriteU32((uint)(c.SP + (uint)20), c.S1);
        // A nonzero u16 at +136 makes the entity copy two u32 globals into +0 and +4 on each call.
        // The second one is reduced by 1048576, because adding 4294918720 wraps modulo 2^32.
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)136));
        if (c.V0 == (uint)0) {
            c.V1 = (uint)4293918720;
        } else {
            c.V1 = (uint)4293918720;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32((uint)(c.V0 + (uint)11912));
            mem.WriteU32((uint)c.S0, c.V0);
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32((uint)(c.V0 + (uint)11916));
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((uint)(c.S0 + (uint)4), c.V0);
        }
        // Step 0 falls through to setup. Step 1 jumps to L7 with V0 = 65535, which L7 adds to the
        // timer as a 16-bit decrement. Any other step returns.
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)44));
        if (c.V1 == (uint)0) {
            c.V0 = (uint)1;
        } else {
            c.V0 = (uint)1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)65535;
                goto L7;
            }
            c.V0 = (uint)65535;
            goto L13;
        }
        // A sub-counter of 9 means nine allocation attempts (sub-counter values 0 to 8) have
        // failed, so the entity is destroyed. S1 keeps the raw u16 at +48, which supplies flag
        // bits 0x4000 and 0xC000 and the low 14-bit value.
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)46));
        c.V0 = (uint)9;
        if (c.V1 == c.V0) {
            goto L8;
        }
            c.S1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)48));
        // Digits are computed only when +46 is 0. Later attempts go straight to the allocation at
        // L2 and reuse the digit bytes and counts stored by the first attempt.
        if (c.V1 != (uint)0) {
            c.S2 = (uint)(c.S0 + (uint)126);
        } else {
            c.S2 = (uint)(c.S0 + (uint)126);
            // InitializeEntity_mad receives a fixed address in A0, not this entity.
            c.A0 = (uint)2149056512;
            c.A0 = (uint)(c.A0 + (uint)1360);
            c.RA = (uint)2149121848;
            InitializeEntity_mad(c, m);
            // A value of exactly 0xC000 (both flag bits set, zero value) skips digit extraction.
            // Only +124 is bumped, by the shared increment after this block.
            c.V1 = (uint)(c.S1 & 65535);
            c.V0 = (uint)49152;
            if (c.V1 == c.V0) {
                mem.WriteU16((uint)(c.S0 + (uint)44), (ushort)0);
            } else {
                mem.WriteU16((uint)(c.S0 + (uint)44), (ushort)0);
                // Division by 1000 without a divide instruction. A2 (the low 14 bits, at most
                // 16383) is multiplied by 0x10624DD3, and the high word shifted right by 6 equals
                // A2 / 1000. Example: 1234 gives a thousands digit of 1.
                c.V0 = (uint)274857984;
                c.V0 = (uint)(c.V0 | 19923);
                c.A2 = (uint)(c.S1 & 16383);
                ulong byThousand = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)byThousand;
                    c.HI = (uint)(byThousand >> 32);
                c.V0 = (uint)c.HI;
                c.A0 = (uint)(c.V0 >> 6);
                c.A1 = (uint)(c.A0 & 65535);
                // +124 and +126 count the digits emitted, and a nonzero thousands digit bumps
                // both. A nonzero +126 also forces every lower digit to be counted, which is how
                // leading zeros are dropped only before the first counted digit.
                if (c.A1 == (uint)0) {
                    c.V0 = (uint)(c.A1 << 5);
                } else {
                    c.V0 = (uint)(c.A1 << 5);
                    c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)124));
                    c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)126));
                    c.V0 = (uint)(c.V0 + (uint)1);
                    c.V1 = (uint)(c.V1 + (uint)1);
                    mem.WriteU16((uint)(c.S0 + (uint)124), (ushort)c.V0);
                    mem.WriteU16((uint)(c.S0 + (uint)126), (ushort)c.V1);
                    c.V0 = (uint)(c.A1 << 5);
                }
                // T0 = value - 1000 * thousands, with 1000x built as ((32x - x) * 4 + x) * 8. For
                // 1234 this leaves 234.
                c.V0 = (uint)(c.V0 - c.A1);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = (uint)(c.V0 << 3);
                c.T0 = (uint)(c.A2 - c.V0);
                // The same trick gives division by 100: multiply by 0x51EB851F and shift the high
                // word right by 5. 234 gives 2.
                c.V1 = (uint)1374355456;
                c.V1 = (uint)(c.V1 | 34079);
                c.V0 = (uint)(c.T0 & 65535);
                ulong byHundred = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)byHundred;
                    c.HI = (uint)(byHundred >> 32);
                // Digit bytes are stored at +128..+131, thousands first. The display loop indexes
                // them starting from +128.
                mem.WriteU8((uint)(c.S0 + (uint)128), (byte)c.A0);
                c.V0 = (uint)c.HI;
                c.A0 = (uint)(c.V0 >> 5);
                c.V0 = (uint)(c.A0 & 65535);
                // A zero hundreds digit is counted only when +126 is already nonzero. So if +126
                // starts at 0, the value 50 yields two counted digits rather than four.
                if (c.V0 == (uint)0) {
                    c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)126));
                    if (c.V0 == (uint)0) {
                        c.V1 = (uint)(c.A0 & 65535);
                        goto L0;
                    }
                    c.V1 = (uint)(c.A0 & 65535);
                }
                c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)124));
                c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)126));
                c.V0 = (uint)(c.V0 + (uint)1);
                c.V1 = (uint)(c.V1 + (uint)1);
                mem.WriteU16((uint)(c.S0 + (uint)124), (ushort)c.V0);
                mem.WriteU16((uint)(c.S0 + (uint)126), (ushort)c.V1);
                c.V1 = (uint)(c.A0 & 65535);
                L0:
                c.V0 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 3);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 2);
                c.T0 = (uint)(c.T0 - c.V0);
                // Division by 10 uses 0xCCCCCCCD with the high word shifted right by 3: 34 gives
                // 3.
                c.V1 = (uint)3435921408;
                c.V1 = (uint)(c.V1 | 52429);
                c.V0 = (uint)(c.T0 & 65535);
                ulong byTen = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)byTen;
                    c.HI = (uint)(byTen >> 32);
                mem.WriteU8((uint)(c.S0 + (uint)129), (byte)c.A0);
                c.V0 = (uint)c.HI;
                c.A0 = (uint)(c.V0 >> 3);
                c.V0 = (uint)(c.A0 & 65535);
                if (c.V0 == (uint)0) {
                    c.V0 = (uint)mem.ReadU16((uint)c.S2);
                    if (c.V0 == (uint)0) {
                        goto L1;
                    }
                }
                c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)124));
                c.V0 = (uint)(c.V0 + (uint)1);
                mem.WriteU16((uint)(c.S0 + (uint)124), (ushort)c.V0);
                c.V0 = (uint)mem.ReadU16((uint)c.S2);
                c.V0 = (uint)(c.V0 + (uint)1);
                mem.WriteU16((uint)c.S2, (ushort)c.V0);
                L1:
                c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)124));
                c.V1 = (uint)(c.A0 & 65535);
                mem.WriteU8((uint)(c.S0 + (uint)130), (byte)c.A0);
                c.V0 = (uint)(c.V0 + (uint)1);
                mem.WriteU16((uint)(c.S0 + (uint)124), (ushort)c.V0);
                // T0 -= 10 * tens leaves the units digit. For 1234, bytes 1, 2, 3 and 4 end up at
                // +128..+131.
                c.V0 = (uint)(c.V1 << 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 1);
                c.T0 = (uint)(c.T0 - c.V0);
                c.V1 = (uint)mem.ReadU16((uint)c.S2);
                c.V0 = (uint)(c.S1 & 16384);
                c.V1 = (uint)(c.V1 + (uint)1);
                mem.WriteU16((uint)c.S2, (ushort)c.V1);
                if (c.V0 == (uint)0) {
                    mem.WriteU8((uint)(c.S0 + (uint)131), (byte)c.T0);
                    goto L2;
                }
                mem.WriteU8((uint)(c.S0 + (uint)131), (byte)c.T0);
            }
            // This extra +124 increment is reached for values with bit 0x4000 set and for the
            // exact 0xC000 value. Values without bit 0x4000 jump past it to L2.
            c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)124));
            c.V0 = (uint)(c.V0 + (uint)1);
            mem.WriteU16((uint)(c.S0 + (uint)124), (ushort)c.V0);
        }
        // Calls through the function pointer stored at the global slot, with A0 = 4 and A1 = +124.
        // The sign-extended low 16 bits of V0 are then treated as a record index, where 0 means no
        // records.
        L2:
        c.V0 = (uint)2147745792;
        c.V0 = (uint)mem.ReadU32((uint)(c.V0 - (uint)14668));
        c.A1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)124));
        c.A0 = (uint)4;
        c.RA = (uint)2149122240;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        // A zero result skips to the sub-counter increment and returns, so the next call of this
        // method retries from L2.
        if (c.A0 == (uint)0) {
            c.V0 = (uint)(c.A0 << 1);
        } else {
            // Record address = base + 52 * index, with 52x built as ((2x + x) * 4 + x) * 4. The
            // index is also saved at +100 so the timed step can find the chain again.
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = (uint)2148007936;
            c.V1 = (uint)(c.V1 + (uint)27292);
            c.A3 = (uint)(c.V0 + c.V1);
            c.T2 = (uint)0;
            c.V0 = (uint)mem.ReadU32((uint)(c.S0 + (uint)52));
            c.V1 = (uint)8388608;
            mem.WriteU32((uint)(c.S0 + (uint)100), c.A0);
            c.A0 = (uint)4;
            c.V0 = (uint)(c.V0 | c.V1);
            mem.WriteU32((uint)(c.S0 + (uint)52), c.V0);
            // With n = +126 counted digits, A0 = 4 - n points at the first counted byte in
            // +128..+131 and T0 = -2n is the first x offset. Each digit record adds 4, so three
            // digits sit at -6, -2 and 2.
            c.V1 = (uint)mem.ReadU16((uint)c.S2);
            c.V0 = (uint)mem.ReadU16((uint)c.S2);
            c.A0 = (uint)(c.A0 - c.V1);
            c.V0 = (uint)(c.V0 << 1);
            if (c.A3 == (uint)0) {
                c.T0 = (uint)((uint)0 - c.V0);
            } else {
                c.T0 = (uint)((uint)0 - c.V0);
                // T2 is nonzero once the first record has been handled, and only that first pass
                // can write a leading record. T1, A2, T3 and T4 hold constants written into record
                // fields below.
                c.T5 = (uint)(c.S1 & 49152);
                c.T1 = (uint)74;
                c.A2 = (uint)82;
                c.T3 = (uint)5;
                c.T4 = (uint)4294967280;
                c.V1 = (uint)(c.S1 & 16384);
                c.V0 = (uint)(c.T2 & 65535);
                while (true) {
                    Interrupts.Poll(c, m);
                    // On the first pass, both flag bits set gives the first record one fixed
                    // layout, and only 0x4000 set gives it another. With 0x4000 clear, no leading
                    // record is written and L6 is reached without advancing A3, so the same record
                    // takes the first digit on the next pass.
                    if (c.V0 != (uint)0) {
                        c.V0 = (uint)49152;
                    } else {
                        c.V0 = (uint)49152;
                        if (c.T5 != c.V0) {
                            c.T2 = (uint)(c.T2 + (uint)1);
                        } else {
                            c.T2 = (uint)(c.T2 + (uint)1);
                            c.V0 = (uint)67;
                            mem.WriteU8((uint)(c.A3 + (uint)36), (byte)c.V0);
                            mem.WriteU8((uint)(c.A3 + (uint)12), (byte)c.V0);
                            c.V0 = (uint)89;
                            mem.WriteU8((uint)(c.A3 + (uint)48), (byte)c.V0);
                            mem.WriteU8((uint)(c.A3 + (uint)24), (byte)c.V0);
                            c.V0 = (uint)11;
                            mem.WriteU8((uint)(c.A3 + (uint)25), (byte)c.T1);
                            mem.WriteU8((uint)(c.A3 + (uint)13), (byte)c.T1);
                            mem.WriteU8((uint)(c.A3 + (uint)49),  (byte)c.A2);
                            mem.WriteU8((uint)(c.A3 + (uint)37),  (byte)c.A2);
                            mem.WriteU16((uint)(c.A3 + (uint)28), (ushort)c.V0);
                            mem.WriteU16((uint)(c.A3 + (uint)30), (ushort)c.T3);
                            mem.WriteU16((uint)(c.A3 + (uint)16), (ushort)0);
                            mem.WriteU16((uint)(c.A3 + (uint)18), (ushort)c.T4);
                            goto L5;
                        }
                        if (c.V1 == (uint)0) {
                            c.V0 = (uint)32;
                            goto L6;
                        }
                        c.V0 = (uint)32;
                        mem.WriteU8((uint)(c.A3 + (uint)36), (byte)c.V0);
                        mem.WriteU8((uint)(c.A3 + (uint)12), (byte)c.V0);
                        c.V0 = (uint)66;
                        mem.WriteU8((uint)(c.A3 + (uint)48), (byte)c.V0);
                        mem.WriteU8((uint)(c.A3 + (uint)24), (byte)c.V0);
                        c.V0 = (uint)17;
                        mem.WriteU16((uint)(c.A3 + (uint)28), (ushort)c.V0);
                        c.V0 = (uint)4294967272;
                        mem.WriteU8((uint)(c.A3 + (uint)25), (byte)c.T1);
                        mem.WriteU8((uint)(c.A3 + (uint)13), (byte)c.T1);
                        mem.WriteU8((uint)(c.A3 + (uint)49), (byte)c.A2);
                        mem.WriteU8((uint)(c.A3 + (uint)37), (byte)c.A2);
                        mem.WriteU16((uint)(c.A3 + (uint)30), (ushort)c.T3);
                        mem.WriteU16((uint)(c.A3 + (uint)16), (ushort)0);
                        mem.WriteU16((uint)(c.A3 + (uint)18), (ushort)c.V0);
                        goto L5;
                    }
                    // For a digit record, +16 gets the x offset from T0 and +18 gets -16. The u16
                    // pair at +28/+30 is 23/0 without bit 0x4000 and 3/5 with it.
                    mem.WriteU16((uint)(c.A3 + (uint)16), (ushort)c.T0);
                    if (c.V1 == (uint)0) {
                        mem.WriteU16((uint)(c.A3 + (uint)18), (ushort)c.T4);
                    } else {
                        mem.WriteU16((uint)(c.A3 + (uint)18), (ushort)c.T4);
                        c.V0 = (uint)3;
                        mem.WriteU16((uint)(c.A3 + (uint)28), (ushort)c.V0);
                        mem.WriteU16((uint)(c.A3 + (uint)30), (ushort)c.T3);
                        goto L3;
                    }
                    c.V0 = (uint)23;
                    mem.WriteU16((uint)(c.A3 + (uint)28), (ushort)c.V0);
                    mem.WriteU16((uint)(c.A3 + (uint)30), (ushort)0);
                    L3:
                    c.V0 = (uint)(c.A0 & 65535);
                    c.V0 = (uint)(c.S0 + c.V0);
                    c.V0 = (uint)mem.ReadU8((uint)(c.V0 + (uint)128));
                    if (c.V0 == (uint)0) {
                        c.V0 = (uint)(c.V0 << 3);
                    } else {
                        c.V0 = (uint)(c.V0 << 3);
                        c.A1 = (uint)(c.V0 + (uint)24);
                        c.V0 = (uint)(c.V0 + (uint)30);
                        mem.WriteU8((uint)(c.A3 + (uint)36), (byte)c.A1);
                        mem.WriteU8((uint)(c.A3 + (uint)12), (byte)c.A1);
                        goto L4;
                    }
                    c.V0 = (uint)104;
                    mem.WriteU8((uint)(c.A3 + (uint)36), (byte)c.V0);
                    mem.WriteU8((uint)(c.A3 + (uint)12), (byte)c.V0);
                    c.V0 = (uint)110;
                    L4:
                    mem.WriteU8((uint)(c.A3 + (uint)48), (byte)c.V0);
                    mem.WriteU8((uint)(c.A3 + (uint)24), (byte)c.V0);
                    // Moves to the next x offset and the next digit byte.
                    c.T0 = (uint)(c.T0 + (uint)4);
                    c.A0 = (uint)(c.A0 + (uint)1);
                    c.V0 = (uint)64;
                    mem.WriteU8((uint)(c.A3 + (uint)25), (byte)c.V0);
                    mem.WriteU8((uint)(c.A3 + (uint)13), (byte)c.V0);
                    c.V0 = (uint)73;
                    mem.WriteU8((uint)(c.A3 + (uint)49), (byte)c.V0);
                    mem.WriteU8((uint)(c.A3 + (uint)37), (byte)c.V0);
                    L5:
                    c.V0 = (uint)26;
                    mem.WriteU16((uint)(c.A3 + (uint)26), (ushort)c.V0);
                    c.V0 = (uint)(504);
                    mem.WriteU16((uint)(c.A3 + (uint)38), (ushort)c.V0);
                    c.V0 = (uint)8;
                    mem.WriteU16((uint)(c.A3 + (uint)50), (ushort)c.V0);
                    c.A3 = (uint)mem.ReadU32((uint)c.A3);
                    L6: ;
                    if (c.A3 == (uint)0) {
                        break;
                    }
                    c.V0 = (uint)(c.T2 & 65535);
                }
                c.V0 = (uint)(c.T2 & 65535);
            }
            // On success the sub-counter is reset to 0 (and bumped to 1 just below), the timer at
            // +132 is set to 64, and the step advances to 1.
            c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)44));
            c.V1 = (uint)(64);
            mem.WriteU16((uint)(c.S0 + (uint)46), (ushort)0);
            mem.WriteU16((uint)(c.S0+ (uint)132), (ushort)c.V1);
            c.V0 = (uint)(c.V0 + (uint)1);
            mem.WriteU16((uint)(c.S0 + (uint)44), (ushort)c.V0);
        }
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)46));
        c.V0 = (uint)(c.V0 + (uint)1);
        mem.WriteU16((uint)(c.S0 + (uint)46), (ushort)c.V0);
        goto L13;
        // Each call decrements the 16-bit timer before testing it, so starting from 64 the entity
        // is destroyed on the 64th timed call.
        L7:
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)132));
        c.A0 = (uint)(c.V1 + c.V0);
        c.V0 = (uint)c.A0;
        mem.WriteU16((uint)(c.S0 + (uint)132), (ushort)c.V0);
        c.V0 = (uint)(c.V0 & 65535);
        if (c.V0 != (uint)0) {
            goto L9;
        }
        L8:
        c.A0 = (uint)c.S0;
        c.RA = (uint)2149122780;
        DestroyEntity_mad(c, m);
        goto L13;
        L9:
        c.V1 = (uint)mem.ReadU32((uint)(c.S0 + (uint)100));
        c.V0 = (uint)(c.V1 << 1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = (uint)2148007936;
        c.V1 = (uint)(c.V1 + (uint)27292);
        c.A3 = (uint)(c.V0 + c.V1);
        // Bits 14 and 15 of +48 become V1 = (x >> 13) & 6, which is 0, 2, 4 or 6. V1 is OR'd with
        // the new timer's low bit and doubled to index u16s at table offset 2500. The value
        // therefore alternates every call, and T0 goes into +14 of each record.
        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)48));
        c.V0 = (uint)(c.A0 & 1);
        c.V1 = (uint)(c.V1 >> 13);
        c.V1 = (uint)(c.V1 & 6);
        c.V0 = (uint)(c.V1 | c.V0);
        c.V0 = (uint)(c.V0 << 1);
        c.At = (uint)2149056512;
        c.At = (uint)(c.At + c.V0);
        c.T0 = (uint)mem.ReadU16((uint)(c.At + (uint)2500));
        // V1 of 2 or 6 (bit 0x4000 set) runs the grow-and-shrink loop below. V1 of 0 or 4 falls
        // through to the second loop after it.
        if (c.V1 == (uint)0) {
            c.V0 = (uint)4;
        } else {
            c.V0 = (uint)4;
            if (c.V1 != c.V0) {
                if (c.A3 != (uint)0) {
                    c.T1 = (uint)65535;
                    do {
                        Interrupts.Poll(c, m);
                        // For timer values 63..60, +28 and +30 grow by 1. For 59..56 they shrink
                        // by 1, since adding 65535 acts as a 16-bit decrement. Below 56 they stay
                        // put, so the four growth steps and four shrink steps cancel out.
                        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)132));
                        c.V0 = (uint)(c.V1 < (uint)60 ? 1 : 0);
                        if (c.V0 != (uint)0) {
                            c.V0 = (uint)(c.V1 < (uint)56 ? 1 : 0);
                        } else {
                            c.V0 = (uint)(c.V1 < (uint)56 ? 1 : 0);
                            c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                            c.V1 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                            c.V0 = (uint)(c.V0 + (uint)1);
                            c.V1 = (uint)(c.V1 + (uint)1);
                            goto L10;
                        }
                        if (c.V0 != (uint)0) {
                            goto L11;
                        }
                        c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                        c.V1 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                        c.V0 = (uint)(c.V0 + c.T1);
                        c.V1 = (uint)(c.V1 + c.T1);
                        L10:
                        mem.WriteU16((uint)(c.A3 + (uint)28), (ushort)c.V0);
                        mem.WriteU16((uint)(c.A3 + (uint)30), (ushort)c.V1);
                        L11:
                        c.V1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)2));
                        c.A2 = (uint)mem.ReadU16((uint)(c.S0 + (uint)6));
                        c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)16));
                        c.A1 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                        c.A0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                        c.V1 = (uint)(c.V1 + c.V0);
                        c.A1 = (uint)(c.V1 - c.A1);
                        c.A0 = (uint)(c.A0 + c.V1);
                        c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)18));
                        c.V1 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                        mem.WriteU16((uint)(c.A3 + (uint)14), (ushort)c.T0);
                        mem.WriteU16((uint)(c.A3 + (uint)32), (ushort)c.A1);
                        mem.WriteU16((uint)(c.A3 + (uint)8), (ushort)c.A1);
                        mem.WriteU16((uint)(c.A3 + (uint)44), (ushort)c.A0);
                        mem.WriteU16((uint)(c.A3 + (uint)20), (ushort)c.A0);
                        c.A2 = (uint)(c.A2 + c.V0);
                        c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                        c.V1 = (uint)(c.V1 + c.A2);
                        mem.WriteU16((uint)(c.A3 + (uint)46), (ushort)c.V1);
                        mem.WriteU16((uint)(c.A3 + (uint)34), (ushort)c.V1);
                        c.V0 = (uint)(c.A2 - c.V0);
                        mem.WriteU16((uint)(c.A3 + (uint)22), (ushort)c.V0);
                        mem.WriteU16((uint)(c.A3 + (uint)10), (ushort)c.V0);
                        // +50 becomes 19 during the last five timer values (below 6) and 2
                        // otherwise.
                        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)132));
                        c.V0 = (uint)(c.V0 < (uint)6 ? 1 : 0);
                        if (c.V0 != (uint)0) {
                            c.V0 = (uint)19;
                        } else {
                            c.V0 = (uint)19;
                            c.V0 = (uint)2;
                        }
                        mem.WriteU16((uint)(c.A3 + (uint)50), (ushort)c.V0);
                        c.A3 = (uint)mem.ReadU32((uint)c.A3);
                    } while (c.A3 != (uint)0);
                }
                // On this path, the adjustment of +4 at L12 happens only when +136 is 0.
                c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)136));
                if (c.V0 != (uint)0) {
                    goto L13;
                }
                goto L12;
            }
        }
        // Each call steps the width at +28 down toward 3 and the height at +30 up toward 10.
        if (c.A3 != (uint)0) {
            do {
                Interrupts.Poll(c, m);
                c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                c.V0 = (uint)(c.V0 < (uint)4 ? 1 : 0);
                if (c.V0 == (uint)0) {
                    c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                    c.V0 = (uint)(c.V0 - (uint)1);
                    mem.WriteU16((uint)(c.A3 + (uint)28), (ushort)c.V0);
                }
                c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                c.V0 = (uint)(c.V0 < (uint)10 ? 1 : 0);
                if (c.V0 != (uint)0) {
                    c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                    c.V0 = (uint)(c.V0 + (uint)1);
                    mem.WriteU16((uint)(c.A3 + (uint)30), (ushort)c.V0);
                }
                // Here the bottom edge stays at y + 5: +10/+22 get y - (h - 5) and +34/+46 get y +
                // 5. +8 and +20 use x - w and x + w, while +32 and +44 use a fixed x - 3 and x +
                // 3.
                c.A1 = (uint)mem.ReadU16((uint)(c.S0 + (uint)2));
                c.A0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)6));
                c.V1 = (uint)mem.ReadU16((uint)(c.A3 + (uint)18));
                c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                c.A2 = (uint)mem.ReadU16((uint)(c.A3 + (uint)30));
                mem.WriteU16((uint)(c.A3 + (uint)14), (ushort)c.T0);
                c.A0 = (uint)(c.A0 + c.V1);
                c.V0 = (uint)(c.V0 - (uint)5);
                c.A0 = (uint)(c.A0 - c.V0);
                c.A2 = (uint)(c.A2 + c.A0);
                c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)16));
                c.V1 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                mem.WriteU16((uint)(c.A3 + (uint)22), (ushort)c.A0);
                mem.WriteU16((uint)(c.A3 + (uint)10), (ushort)c.A0);
                mem.WriteU16((uint)(c.A3 + (uint)46), (ushort)c.A2);
                mem.WriteU16((uint)(c.A3 + (uint)34), (ushort)c.A2);
                c.A1 = (uint)(c.A1 + c.V0);
                c.V0 = (uint)mem.ReadU16((uint)(c.A3 + (uint)28));
                c.V1 = (uint)(c.A1 + c.V1);
                mem.WriteU16((uint)(c.A3 + (uint)20), (ushort)c.V1);
                c.V0 = (uint)(c.A1 - c.V0);
                mem.WriteU16((uint)(c.A3 + (uint)8), (ushort)c.V0);
                c.V0 = (uint)(c.A1 - (uint)3);
                c.A1 = (uint)(c.A1 + (uint)3);
                mem.WriteU16((uint)(c.A3 + (uint)32), (ushort)c.V0);
                mem.WriteU16((uint)(c.A3 + (uint)44), (ushort)c.A1);
                c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)132));
                c.V0 = (uint)(c.V0 < (uint)6 ? 1 : 0);
                if (c.V0 != (uint)0) {
                    c.V0 = (uint)19;
                } else {
                    c.V0 = (uint)19;
                    c.V0 = (uint)2;
                }
                mem.WriteU16((uint)(c.A3 + (uint)50), (ushort)c.V0);
                c.A3 = (uint)mem.ReadU32((uint)c.A3);
            } while (c.A3 != (uint)0);
        }
        L12:
        c.V0 = (uint)mem.ReadU32((uint)(c.S0 + (uint)4));
        c.V1 = (uint)4294934528;
        c.V0 = (uint)(c.V0 + c.V1);
        mem.WriteU32((uint)(c.S0 + (uint)4), c.V0);
        L13:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + (uint)28));
        c.S2 = (uint)mem.ReadU32((uint)(c.SP + (uint)24));
        c.S1 = (uint)mem.ReadU32((uint)(c.SP + (uint)20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + (uint)16));
        c.SP = (uint)(c.SP + (uint)32);
    }

    /// <summary>
    /// Fills the entity in A0 from the layout record in A1. Layout +4 packs a 10-bit id in bits
    /// 0..9 and a 3-bit value in bits 10..12, while its top three bits are read by the range check
    /// instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_mad(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)32);
        mem.WriteU32((uint)(c.SP + (uint)16), (uint)(c.S0));
        c.S0 = (uint)c.A0;
        mem.WriteU32((uint)(c.SP + (uint)20), (uint)(c.S1));
        mem.WriteU32((uint)(c.SP + (uint)24), (uint)(c.RA));
        c.S1 = (uint)c.A1;
        // DestroyEntity_mad runs before any field is written, so every field set below ends up
        // with its layout-derived value whatever that call left.
        c.RA = (uint)2149123424;
        DestroyEntity_mad(c, m);
        // The id is stored at +38, read back, and used to pick a u32 into +40 from a table of
        // 4-byte entries; id 5 reads table offset 20.
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + (uint)4));
        c.V0 = (uint)(c.V0 & 1023);
        mem.WriteU16((uint)(c.S0 + (uint)38), (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.S0 + (uint)38));
        c.V0 = (uint)(c.V0 << 2);
        c.At = (uint)2149056512;
        c.At = (uint)(c.At + c.V0);
        c.V0 = (uint)mem.ReadU32((uint)(c.At + (uint)1176));
        mem.WriteU32((uint)(c.S0 + (uint)40), (uint)(c.V0));
        // Positions are stored relative to two global u16s: +2 = layout x minus the global at
        // 11070, and +6 = layout y minus the global at 11074, both truncated to 16 bits.
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + (uint)0));
        c.V1 = (uint)2147942400;
        c.V1 = (uint)mem.ReadU16((uint)(c.V1 + (uint)11070));
        c.V0 = (uint)(c.V0 - c.V1);
        mem.WriteU16((uint)(c.S0 + (uint)2), (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + (uint)2));
        c.V1 = (uint)2147942400;
        c.V1 = (uint)mem.ReadU16((uint)(c.V1 + (uint)11074));
        c.V0 = (uint)(c.V0 - c.V1);
        mem.WriteU16((uint)(c.S0 + (uint)6), (ushort)c.V0);
        // +48 copies layout +8 unchanged, +50 takes the high byte of layout +6, and +104 takes
        // bits 10..12 of layout +4.
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + (uint)8));
        mem.WriteU16((uint)(c.S0 + (uint)48), (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + (uint)6));
        c.V0 = (uint)(c.V0 >> 8);
        mem.WriteU16((uint)(c.S0 + (uint)50), (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.S1 + (uint)4));
        c.V0 = (uint)(c.V0 >> 10);
        c.V0 = (uint)(c.V0 & 7);
        mem.WriteU16((uint)(c.S0 + (uint)104), (ushort)c.V0);
        c.RA = (uint)mem.ReadU32((uint)(c.SP + (uint)24));
        c.S1 = (uint)mem.ReadU32((uint)(c.SP + (uint)20));
        c.S0 = (uint)mem.ReadU32((uint)(c.SP + (uint)16));
        c.SP = (uint)(c.SP + (uint)32);
    }

    /// <summary>
    /// Runs the WidescreenPatch pre-hook for the vertical check. A false result skips the body, and
    /// true runs it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_mad(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
            return;
        }
        CreateEntityWhenInVerticalRange_mad_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_mad_Impl(CpuContext c, IMemory m) {
        // The layout record arrives in A0 and moves to A1, because A0 later becomes the
        // destination entity for CreateEntityFromLayout_mad.
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)24);
        c.V1 = (uint)2147942400;
        c.V1 = (uint)mem.ReadU16((uint)(c.V1 + (uint)11074));
        c.A1 = (uint)c.A0;
        mem.WriteU32((uint)(c.SP + (uint)16), (uint)(c.RA));
        // The accepted range is g - 64 to g + 288, where g is the global u16 at 11074, compared as
        // signed 16-bit values. A negative lower bound is clamped to 0, so g = 100 gives 36..388
        // and g = 20 gives 0..308.
        c.V0 = (uint)(c.V1 - (uint)64);
        c.A0 = (uint)c.V0;
        c.V0 = (uint)c.V0 << 16;
        if ((int)c.V0 >= (int)0) {
            c.A2 = (uint)(c.V1 + (uint)288);
        } else {
            c.A2 = (uint)(c.V1 + (uint)288);
            c.A0 = (uint)0;
        }
        // Layout y at +2 is sign-extended. If it is below the lower bound or above the upper
        // bound, the method returns without creating anything.
        c.V1 = (uint)((short)mem.ReadU16((uint)(c.A1 + (uint)2)));
        c.V0 = (uint)(c.A0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != (uint)0) {
            c.V0 = (uint)(c.A2 << 16);
        } else {
            c.V0 = (uint)(c.A2 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == (uint)0) {
                // The top three bits of layout +4 decide the outcome. 0 creates only into a slot
                // whose +38 is 0, 0xA000 creates unconditionally, and every other value, 0x8000
                // included, returns without creating.
                c.V0 = (uint)mem.ReadU16((uint)(c.A1 + (uint)4));
                c.V1 = (uint)(c.V0 & 57344);
                c.V0 = (uint)32768;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == (uint)0) {
                        if (c.V1 !=  (uint)0) {
                            goto L2;
                        }
                    } else {
                        c.V0 = (uint)40960;
                        if (c.V1 != c.V0) {
                            goto L2;
                        }
                        goto L0;
                    }
                    // Slot address = base + 188 * (layout byte +6), with 188x built as ((2x + x) *
                    // 16 - x) * 4, so slot 2 is base + 376. +38 is the id field that
                    // CreateEntityFromLayout_mad writes, and a slot with a nonzero id there is
                    // left alone.
                    c.V1 = (uint)mem.ReadU8((uint)(c.A1 + (uint)6));
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V1 = (uint)2147942400;
                    c.V1 = (uint)(c.V1 + (uint)23944);
                    c.A0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)mem.ReadU16((uint)(c.A0 + (uint)38));
                    if (c.V0 != (uint)0) {
                        goto L2;
                    }
                    goto L1;
                    L0:
                    c.V0 = (uint)mem.ReadU8((uint)(c.A1 + (uint)6));
                    c.A0 = (uint)(c.V0 << 1);
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.A0 = (uint)(c.A0 << 4);
                    c.A0 = (uint)(c.A0 - c.V0);
                    c.A0 = (uint)(c.A0 << 2);
                    c.V0 = (uint)2147942400;
                    c.V0 = (uint)(c.V0 + (uint)23944);
                    c.A0 = (uint)(c.A0 + c.V0);
                    // At this point A0 holds the slot entity and A1 the layout record, as
                    // CreateEntityFromLayout_mad expects.
                    L1:
                    c.RA = (uint)2149123856;
                    CreateEntityFromLayout_mad(c, m);
                }
            }
        }
        L2:
        c.RA = (uint)mem.ReadU32((uint)(c.SP + (uint)16));
        c.SP = (uint)(c.SP + (uint)24);
    }

    /// <summary>
    /// Follows the same hook-then-body pattern as the vertical wrapper, using the horizontal hook
    /// and CreateEntityWhenInHorizontalRange_mad_Impl.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_mad(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
            return;
        }
        CreateEntityWhenInHorizontalRange_mad_Impl(c, m);
    }
}
}
