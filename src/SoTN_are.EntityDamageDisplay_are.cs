/*
 * Runs entity routines on a register context and emulated memory. One is a per-call state machine
 * for a display entity. It splits a number into up to four decimal digits and builds a chain of
 * 52-byte elements that show it. It then animates those elements and finally destroys the entity.
 * Another routine fills an entity from a layout record, and a third spawns from a record only when
 * its y lies in a window around a global origin. Arguments arrive in A0/A1, S0–S2 hold values
 * across calls, and each routine saves and restores S0–S2 and RA on an emulated stack frame; the
 * two range entry points first run a widescreen pre-hook.
 */
namespace Recompiled {
public static partial class SoTN_are {

    /// <summary>
    /// Per-call update for the entity whose address arrives in A0 and is kept in S0. The u16 at +44
    /// is the step: 0 builds the display, 1 animates it, and any other value returns at once.
    /// Fields used: +48 is a packed value (low 14 bits a number, bits 14–15 a mode). +100 holds the
    /// index of the first element, +124 the element count to request and +126 the digits shown.
    /// +128..+131 hold the digit bytes from thousands to units, +132 a countdown and +46 a retry
    /// counter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves 32 bytes of emulated stack. S0, S1, S2 and RA are saved at +16..+28 and
        // reloaded at L13, which every exit path reaches.
        c.SP = (uint)(c.SP - 32u);
        a.WriteU32((uint)(c.SP + 16u), c.S0);
        c.S0 = (uint)c.A0;
        a.WriteU32((uint)(c.SP + 28u), c.RA);
        a.WriteU32((uint)(c.SP + 24u), c.S2);
        a.WriteU32((uint)(c.SP + 20u), c.S1);
        // A nonzero u16 at +136 pins the entity to two globals at 0x800733D8 and 0x800733DC. +0
        // takes the first word unchanged, and +4 takes the second plus 0xFFF00000, which is minus
        // 0x00100000 with 32-bit wrap.
        c.V0 = (uint)a.ReadU16((uint)(c.S0 + 136u));
        if (c.V0 == 0u) {
            c.V1 = 0xfff00000u;
        } else {
            c.V1 = 0xfff00000u;
            c.V0 = 0x80070000u;
            c.V0 = (uint)a.ReadU32((uint)(c.V0 + 13272u));
            a.WriteU32((uint)(c.S0), c.V0);
            c.V0 = 0x80070000u;
            c.V0 = (uint)a.ReadU32((uint)(c.V0 + 13276u));
            c.V0 = (uint)(c.V0 + c.V1);
            a.WriteU32((uint)(c.S0 + 4u), c.V0);
        }
        // V0 is set in both arms only for the comparison. Step 1 carries V0 = 65535 into L7, where
        // adding it to the 16-bit timer acts as −1.
        c.V1 = (uint)a.ReadU16((uint)(c.S0 + 44u));
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)65535u;
                goto L7;
            }
            c.V0 = (uint)65535u;
            goto L13;
        }
        // In step 0, +46 counts calls whose element request failed, and at 9 the entity is
        // destroyed instead of retrying. Only the pass with counter 0 initializes the entity and
        // splits the digits; later passes just retry at L2 with the counts already stored.
        c.V1 = (uint)a.ReadU16((uint)(c.S0 + 46u));
        c.V0 = (uint)9u;
        if (c.V1 == c.V0) {
            goto L8;
        }
        // The packed value is read into S1 before InitializeEntity_are runs, so the digit split
        // uses the value present on entry.
        c.S1 = (uint)a.ReadU16((uint)(c.S0 + 48u));
        if (c.V1 != 0u) {
            c.S2 = (uint)(c.S0 + 126u);
        } else {
            c.S2 = (uint)(c.S0 + 126u);
            c.A0 = 0x80180000u;
            c.A0 = (uint)(c.A0 + 2796u);
            c.RA = 0x801b9cb8u;
            InitializeEntity_are(c, m);
            c.V1 = (uint)(c.S1 & 65535u);
            c.V0 = (uint)49152u;
            // Mode 0xC000 (both top bits set) shows no digits. The split is skipped, and only the
            // single +124 increment after this block is applied.
            if (c.V1 == c.V0) {
                a.WriteU16((uint)(c.S0 + 44u), (ushort)0u);
            } else {
                a.WriteU16((uint)(c.S0 + 44u), (ushort)0u);
                // Multiplying by 0x10624DD3 and shifting the high word right 6 divides by 1000.
                // The 14-bit input is at most 16383, so the quotient is 0..16; for example, 1234
                // gives 1.
                c.V0 = 0x10620000u;
                c.V0 = (uint)(c.V0 | 19923u);
                c.A2 = (uint)(c.S1 & 16383u);
                ulong b = (ulong)c.A2*(ulong)c.V0;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.V0 = (uint)c.HI;
                c.A0 = (uint)(c.V0 >> 6);
                c.A1 = (uint)(c.A0 & 65535u);
                // A nonzero leading digit counts one element (+124) and one shown digit (+126).
                if (c.A1 == 0u) {
                    c.V0 = (uint)(c.A1 << 5);
                } else {
                    c.V0 = (uint)(c.A1 << 5);
                    c.V0 = (uint)a.ReadU16((uint)(c.S0 + 124u));
                    c.V1 = (uint)a.ReadU16((uint)(c.S0 + 126u));
                    c.V0 = (uint)(c.V0 + 1u);
                    c.V1 = (uint)(c.V1 + 1u);
                    a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
                    a.WriteU16((uint)(c.S0 + 126u), (ushort)c.V1);
                    c.V0 = (uint)(c.A1 << 5);
                }
                // (31·A1·4 + A1)·8 = 1000·A1, so T0 becomes the remainder below 1000 (1234 gives
                // 234).
                c.V0 = (uint)(c.V0 - c.A1);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = (uint)(c.V0 << 3);
                c.T0 = (uint)(c.A2 - c.V0);
                // Multiplying by 0x51EB851F with a 5-bit shift divides the remainder by 100 (234
                // gives 2).
                c.V1 = 0x51eb0000u;
                c.V1 = (uint)(c.V1 | 34079u);
                c.V0 = (uint)(c.T0 & 65535u);
                ulong e = (ulong)c.V0*(ulong)c.V1;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                a.WriteU8((uint)(c.S0 + 128u), (byte)c.A0);
                c.V0 = (uint)c.HI;
                c.A0 = (uint)(c.V0 >> 5);
                c.V0 = (uint)(c.A0 & 65535u);
                // Leading-zero suppression counts a zero hundreds digit only when a higher digit
                // was already shown (+126 nonzero). For 205 the hundreds digit 2 is counted, and
                // the later zero tens digit is counted too because +126 is then 1.
                if (c.V0 == 0u) {
                    c.V0 = (uint)a.ReadU16((uint)(c.S0 + 126u));
                    if (c.V0 == 0u) {
                        c.V1 = (uint)(c.A0 & 65535u);
                        goto L0;
                    }
                    c.V1 = (uint)(c.A0 & 65535u);
                }
                c.V0 = (uint)a.ReadU16((uint)(c.S0 + 124u));
                c.V1 = (uint)a.ReadU16((uint)(c.S0 + 126u));
                c.V0 = (uint)(c.V0 + 1u);
                c.V1 = (uint)(c.V1 + 1u);
                a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
                a.WriteU16((uint)(c.S0 + 126u), (ushort)c.V1);
                c.V1 = (uint)(c.A0 & 65535u);
                L0:;
                // ((3·V1)·8 + V1)·4 = 100·V1, which leaves the tens and units in T0 (234 gives
                // 34).
                c.V0 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 3);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 2);
                c.T0 = (uint)(c.T0 - c.V0);
                // Multiplying by 0xCCCCCCCD with a 3-bit shift divides by 10 (34 gives 3).
                c.V1 = 0xcccc0000u;
                c.V1 = (uint)(c.V1 | 52429u);
                c.V0 = (uint)(c.T0 & 65535u);
                ulong f = (ulong)c.V0*(ulong)c.V1;
                c.LO = (uint)f;
                c.HI = (uint)(f >> 32);
                a.WriteU8((uint)(c.S0 + 129u), (byte)c.A0);
                c.V0 = (uint)c.HI;
                c.A0 = (uint)(c.V0 >> 3);
                c.V0 = (uint)(c.A0 & 65535u);
                // The tens digit follows the same suppression rule, testing +126 through S2.
                if (c.V0 == 0u) {
                    c.V0 = (uint)a.ReadU16((uint)(c.S2));
                    if (c.V0 == 0u) {
                        goto L1;
                    }
                }
                c.V0 = (uint)a.ReadU16((uint)(c.S0 + 124u));
                c.V0 = (uint)(c.V0 + 1u);
                a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
                c.V0 = (uint)a.ReadU16((uint)(c.S2));
                c.V0 = (uint)(c.V0 + 1u);
                a.WriteU16((uint)(c.S2), (ushort)c.V0);
                L1:;
                // The units digit is always counted, so any value, zero included, shows at least
                // one digit.
                c.V0 = (uint)a.ReadU16((uint)(c.S0 + 124u));
                c.V1 = (uint)(c.A0 & 65535u);
                a.WriteU8((uint)(c.S0 + 130u), (byte)c.A0);
                c.V0 = (uint)(c.V0 + 1u);
                a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
                // (4·V1 + V1)·2 = 10·V1, so T0 ends as the units digit (34 gives 4). For 1234 the
                // bytes 1, 2, 3, 4 land at +128..+131 and both counters gain 4.
                c.V0 = (uint)(c.V1 << 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 1);
                c.T0 = (uint)(c.T0 - c.V0);
                c.V1 = (uint)a.ReadU16((uint)(c.S2));
                // Bit 0x4000 adds one more element to +124 for a header built in the first loop
                // pass. Without it the code jumps straight to L2.
                c.V0 = (uint)(c.S1 & 16384u);
                c.V1 = (uint)(c.V1 + 1u);
                a.WriteU16((uint)(c.S2), (ushort)c.V1);
                if (c.V0 == 0u) {
                    a.WriteU8((uint)(c.S0 + 131u), (byte)c.T0);
                    goto L2;
                }
                a.WriteU8((uint)(c.S0 + 131u), (byte)c.T0);
            }
            c.V0 = (uint)a.ReadU16((uint)(c.S0 + 124u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
        }
        L2:;
        // Calls through the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = the count
        // at +124. The result is sign-extended from 16 bits and used as an element index; 0 means
        // nothing was obtained, and only the retry counter is bumped.
        c.V0 = 0x80040000u;
        c.V0 = (uint)a.ReadU32((uint)(c.V0 - 14408u));
        c.A1 = (uint)a.ReadU16((uint)(c.S0 + 124u));
        c.A0 = (uint)4u;
        c.RA = 0x801b9e40u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.A0 = (uint)((int)c.V0 >> 16);
        if (c.A0 == 0u) {
            c.V0 = (uint)(c.A0 << 1);
        } else {
            // The first element sits at 0x80086FEC + 52·index, since ((3i)·4 + i)·4 = 52i.
            // Elements are chained through the word at their +0, and the walk stops when that word
            // is 0.
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A3 = (uint)(c.V0 + c.V1);
            c.T2 = (uint)0u;
            // On success the index is saved at +100 for step 1 and bit 0x00800000 is set in the
            // word at +52. A0 = 4 − shown digits picks the first digit byte, so 3 digits start at
            // +129. T0 = −2·digits is the first x offset, and each digit adds 4, giving −6, −2 and
            // 2 for three digits.
            c.V0 = (uint)a.ReadU32((uint)(c.S0 + 52u));
            c.V1 = (uint)8388608u;
            a.WriteU32((uint)(c.S0 + 100u), c.A0);
            c.A0 = (uint)4u;
            c.V0 = (uint)(c.V0 | c.V1);
            a.WriteU32((uint)(c.S0 + 52u), c.V0);
            c.V1 = (uint)a.ReadU16((uint)(c.S2));
            c.V0 = (uint)a.ReadU16((uint)(c.S2));
            c.A0 = (uint)(c.A0 - c.V1);
            c.V0 = (uint)(c.V0 << 1);
            if (c.A3 == 0u) {
                c.T0 = (uint)(0u - c.V0);
            } else {
                c.T0 = (uint)(0u - c.V0);
                // T5 holds the mode bits and V1 the 0x4000 bit. T1 and A2 are the bytes for the
                // header's +13/+25 and +37/+49, T3 is 5, and T4 is −16 (0xFFFFFFF0). T2 counts
                // passes, so V0 is zero only on the first pass.
                c.T5 = (uint)(c.S1 & 49152u);
                c.T1 = (uint)74u;
                c.A2 = (uint)82u;
                c.T3 = (uint)5u;
                c.T4 = (uint)4294967280u;
                c.V1 = (uint)(c.S1 & 16384u);
                c.V0 = (uint)(c.T2 & 65535u);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // On the first pass in mode 0xC000, the head element becomes the only element.
                    // Its byte pairs are 67/89 and 74/82, half-size 11×5 and offset (0, −16).
                    if (c.V0 != 0u) {
                        c.V0 = (uint)49152u;
                    } else {
                        c.V0 = (uint)49152u;
                        if (c.T5 != c.V0) {
                            c.T2 = (uint)(c.T2 + 1u);
                        } else {
                            c.T2 = (uint)(c.T2 + 1u);
                            c.V0 = (uint)67u;
                            a.WriteU8((uint)(c.A3 + 36u), (byte)c.V0);
                            a.WriteU8((uint)(c.A3 + 12u), (byte)c.V0);
                            c.V0 = (uint)89u;
                            a.WriteU8((uint)(c.A3 + 48u), (byte)c.V0);
                            a.WriteU8((uint)(c.A3 + 24u), (byte)c.V0);
                            c.V0 = (uint)11u;
                            a.WriteU8((uint)(c.A3 + 25u), (byte)c.T1);
                            a.WriteU8((uint)(c.A3 + 13u), (byte)c.T1);
                            a.WriteU8((uint)(c.A3 + 49u), (byte)c.A2);
                            a.WriteU8((uint)(c.A3 + 37u), (byte)c.A2);
                            a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
                            a.WriteU16((uint)(c.A3 + 30u), (ushort)c.T3);
                            a.WriteU16((uint)(c.A3 + 16u), (ushort)0u);
                            a.WriteU16((uint)(c.A3 + 18u), (ushort)c.T4);
                            goto L5;
                        }
                        // With bit 0x4000 clear, the jump to L6 skips filling and does not advance
                        // A3, so the same head element is filled as the first digit on the next
                        // pass. With the bit set, the head becomes a header of half-size 17×5 at
                        // offset (0, −24) (0xFFFFFFE8).
                        if (c.V1 == 0u) {
                            c.V0 = (uint)32u;
                            goto L6;
                        }
                        c.V0 = (uint)32u;
                        a.WriteU8((uint)(c.A3 + 36u), (byte)c.V0);
                        a.WriteU8((uint)(c.A3 + 12u), (byte)c.V0);
                        c.V0 = (uint)66u;
                        a.WriteU8((uint)(c.A3 + 48u), (byte)c.V0);
                        a.WriteU8((uint)(c.A3 + 24u), (byte)c.V0);
                        c.V0 = (uint)17u;
                        a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
                        c.V0 = (uint)4294967272u;
                        a.WriteU8((uint)(c.A3 + 25u), (byte)c.T1);
                        a.WriteU8((uint)(c.A3 + 13u), (byte)c.T1);
                        a.WriteU8((uint)(c.A3 + 49u), (byte)c.A2);
                        a.WriteU8((uint)(c.A3 + 37u), (byte)c.A2);
                        a.WriteU16((uint)(c.A3 + 30u), (ushort)c.T3);
                        a.WriteU16((uint)(c.A3 + 16u), (ushort)0u);
                        a.WriteU16((uint)(c.A3 + 18u), (ushort)c.V0);
                        goto L5;
                    }
                    // A digit element gets x offset T0 and y offset −16. With bit 0x4000 clear it
                    // starts at half-size 23×0, which step 1 later narrows toward 3 while growing
                    // the height toward 10; with the bit set it uses a fixed 3×5.
                    a.WriteU16((uint)(c.A3 + 16u), (ushort)c.T0);
                    if (c.V1 == 0u) {
                        a.WriteU16((uint)(c.A3 + 18u), (ushort)c.T4);
                    } else {
                        a.WriteU16((uint)(c.A3 + 18u), (ushort)c.T4);
                        c.V0 = (uint)3u;
                        a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
                        a.WriteU16((uint)(c.A3 + 30u), (ushort)c.T3);
                        goto L3;
                    }
                    c.V0 = (uint)23u;
                    a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
                    a.WriteU16((uint)(c.A3 + 30u), (ushort)0u);
                    L3:;
                    // The bytes at +12/+36 and +24/+48 come from the digit byte. A digit d of 1..9
                    // gives 8d+24 and 8d+30 (3 gives 48 and 54), and 0 gives 104 and 110, the slot
                    // after 9's 96 and 102.
                    c.V0 = (uint)(c.A0 & 65535u);
                    c.V0 = (uint)(c.S0 + c.V0);
                    c.V0 = (uint)a.ReadU8((uint)(c.V0 + 128u));
                    if (c.V0 == 0u) {
                        c.V0 = (uint)(c.V0 << 3);
                    } else {
                        c.V0 = (uint)(c.V0 << 3);
                        c.A1 = (uint)(c.V0 + 24u);
                        c.V0 = (uint)(c.V0 + 30u);
                        a.WriteU8((uint)(c.A3 + 36u), (byte)c.A1);
                        a.WriteU8((uint)(c.A3 + 12u), (byte)c.A1);
                        goto L4;
                    }
                    c.V0 = (uint)104u;
                    a.WriteU8((uint)(c.A3 + 36u), (byte)c.V0);
                    a.WriteU8((uint)(c.A3 + 12u), (byte)c.V0);
                    c.V0 = (uint)110u;
                    L4:;
                    a.WriteU8((uint)(c.A3 + 48u), (byte)c.V0);
                    a.WriteU8((uint)(c.A3 + 24u), (byte)c.V0);
                    c.T0 = (uint)(c.T0 + 4u);
                    c.A0 = (uint)(c.A0 + 1u);
                    c.V0 = (uint)64u;
                    a.WriteU8((uint)(c.A3 + 25u), (byte)c.V0);
                    a.WriteU8((uint)(c.A3 + 13u), (byte)c.V0);
                    c.V0 = (uint)73u;
                    a.WriteU8((uint)(c.A3 + 49u), (byte)c.V0);
                    a.WriteU8((uint)(c.A3 + 37u), (byte)c.V0);
                    // Every element, header included, gets the same u16 values at +26, +38 and +50
                    // before A3 follows the link word at +0.
                    L5:;
                    c.V0 = (uint)26u;
                    a.WriteU16((uint)(c.A3 + 26u), (ushort)c.V0);
                    c.V0 = (uint)504u;
                    a.WriteU16((uint)(c.A3 + 38u), (ushort)c.V0);
                    c.V0 = (uint)8u;
                    a.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
                    c.A3 = (uint)a.ReadU32((uint)(c.A3));
                    L6:;
                    if (c.A3 == 0u) {
                        break;
                    }
                    c.V0 = (uint)(c.T2 & 65535u);
                }
                c.V0 = (uint)(c.T2 & 65535u);
            }
            // After the chain is built, the retry counter is reset, the timer at +132 is set to 64
            // and the step moves to 1. The +46 increment that follows still runs and leaves it at
            // 1.
            c.V0 = (uint)a.ReadU16((uint)(c.S0 + 44u));
            c.V1 = (uint)64u;
            a.WriteU16((uint)(c.S0 + 46u), (ushort)0u);
            a.WriteU16((uint)(c.S0 + 132u), (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
        }
        // Both a build and a failed request reach this point. Only failures move toward the 9-try
        // limit, because a build changes the step to 1.
        c.V0 = (uint)a.ReadU16((uint)(c.S0 + 46u));
        c.V0 = (uint)(c.V0 + 1u);
        a.WriteU16((uint)(c.S0 + 46u), (ushort)c.V0);
        goto L13;
        L7:;
        // Step 1 decrements the 16-bit timer and destroys the entity when it reaches 0. Counting
        // from 64, that gives 63 animating calls, with destruction on the 64th.
        c.V1 = (uint)a.ReadU16((uint)(c.S0 + 132u));
        c.A0 = (uint)(c.V1 + c.V0);
        c.V0 = (uint)(c.A0);
        a.WriteU16((uint)(c.S0 + 132u), (ushort)c.V0);
        c.V0 = (uint)(c.V0 & 65535u);
        if (c.V0 != 0u) {
            goto L9;
        }
        L8:;
        c.A0 = (uint)(c.S0);
        c.RA = 0x801ba05cu;
        DestroyEntity_are(c, m);
        goto L13;
        L9:;
        // Rebuilds the head element address from the index saved at +100, using the same 52·i +
        // 0x80086FEC formula.
        c.V1 = (uint)a.ReadU32((uint)(c.S0 + 100u));
        c.V0 = (uint)(c.V1 << 1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 0x80080000u;
        c.V1 = (uint)(c.V1 + 28652u);
        c.A3 = (uint)(c.V0 + c.V1);
        // T0, later written to each element's +14, comes from eight u16 values at 0x801813F4. The
        // index is 2·(bits 14–15 of +48) + timer parity, so the value alternates between two
        // entries on successive calls; for example, 0x4005 with timer 63 gives index 3, byte
        // offset 6.
        c.V1 = (uint)a.ReadU16((uint)(c.S0 + 48u));
        c.V0 = (uint)(c.A0 & 1u);
        c.V1 = (uint)(c.V1 >> 13);
        c.V1 = (uint)(c.V1 & 6u);
        c.V0 = (uint)(c.V1 | c.V0);
        c.V0 = (uint)(c.V0 << 1);
        c.At = 0x80180000u;
        c.At = (uint)(c.At + c.V0);
        c.T0 = (uint)a.ReadU16((uint)(c.At + 5108u));
        // Mode bits 00 or 10 (V1 = 0 or 4) use the second loop, and 01 or 11 (V1 = 2 or 6) use the
        // first.
        if (c.V1 == 0u) {
            c.V0 = (uint)4u;
        } else {
            c.V0 = (uint)4u;
            if (c.V1 != c.V0) {
                if (c.A3 != 0u) {
                    c.T1 = (uint)65535u;
                    // While the timer is 63..60 both half-sizes grow by 1 per call, and at 59..56
                    // both shrink by 1 (65535 added in 16 bits). Below 56 they stay, so each
                    // element ends at its starting size.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = (uint)a.ReadU16((uint)(c.S0 + 132u));
                        c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                        } else {
                            c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            c.V0 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                            c.V1 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                            c.V0 = (uint)(c.V0 + 1u);
                            c.V1 = (uint)(c.V1 + 1u);
                            goto L10;
                        }
                        if (c.V0 != 0u) {
                            goto L11;
                        }
                        c.V0 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                        c.V1 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                        c.V0 = (uint)(c.V0 + c.T1);
                        c.V1 = (uint)(c.V1 + c.T1);
                        L10:;
                        a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
                        a.WriteU16((uint)(c.A3 + 30u), (ushort)c.V1);
                        L11:;
                        // Corners are centre ± half-size, where the centre is the entity position
                        // (+2, +6) plus the element offset (+16, +18). The x values go to +8/+32
                        // and +20/+44, and the y values to +10/+22 and +34/+46.
                        c.V1 = (uint)a.ReadU16((uint)(c.S0 + 2u));
                        c.A2 = (uint)a.ReadU16((uint)(c.S0 + 6u));
                        c.V0 = (uint)a.ReadU16((uint)(c.A3 + 16u));
                        c.A1 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                        c.A0 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                        c.V1 = (uint)(c.V1 + c.V0);
                        c.A1 = (uint)(c.V1 - c.A1);
                        c.A0 = (uint)(c.A0 + c.V1);
                        c.V0 = (uint)a.ReadU16((uint)(c.A3 + 18u));
                        c.V1 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                        a.WriteU16((uint)(c.A3 + 14u), (ushort)c.T0);
                        a.WriteU16((uint)(c.A3 + 32u), (ushort)c.A1);
                        a.WriteU16((uint)(c.A3 + 8u), (ushort)c.A1);
                        a.WriteU16((uint)(c.A3 + 44u), (ushort)c.A0);
                        a.WriteU16((uint)(c.A3 + 20u), (ushort)c.A0);
                        c.A2 = (uint)(c.A2 + c.V0);
                        c.V0 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                        c.V1 = (uint)(c.V1 + c.A2);
                        a.WriteU16((uint)(c.A3 + 46u), (ushort)c.V1);
                        a.WriteU16((uint)(c.A3 + 34u), (ushort)c.V1);
                        c.V0 = (uint)(c.A2 - c.V0);
                        a.WriteU16((uint)(c.A3 + 22u), (ushort)c.V0);
                        a.WriteU16((uint)(c.A3 + 10u), (ushort)c.V0);
                        // +50 becomes 19 for timer values below 6 and 2 otherwise.
                        c.V0 = (uint)a.ReadU16((uint)(c.S0 + 132u));
                        c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = (uint)19u;
                        } else {
                            c.V0 = (uint)19u;
                            c.V0 = (uint)2u;
                        }
                        a.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
                        c.A3 = (uint)a.ReadU32((uint)(c.A3));
                    } while (c.A3 != 0u);
                }
                // In this mode the position drifts at L12 only when +136 is zero. A pinned entity
                // returns keeping the position set at entry.
                c.V0 = (uint)a.ReadU16((uint)(c.S0 + 136u));
                if (c.V0 != 0u) {
                    goto L13;
                }
                goto L12;
            }
        }
        if (c.A3 != 0u) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // In modes 00 and 10, the top half-width at +28 shrinks by 1 per call down to 3
                // and the height at +30 grows by 1 up to 10.
                c.V0 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                    c.V0 = (uint)(c.V0 - 1u);
                    a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
                }
                c.V0 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                    c.V0 = (uint)(c.V0 + 1u);
                    a.WriteU16((uint)(c.A3 + 30u), (ushort)c.V0);
                }
                // The bottom edge stays at centre y + 5 and the top sits at centre y + 5 − height.
                // Top corners are ±half-width and bottom corners a fixed ±3; for example,
                // half-width 22 and height 1 put the top at ±22, cy+4 and the bottom at ±3, cy+5.
                c.A1 = (uint)a.ReadU16((uint)(c.S0 + 2u));
                c.A0 = (uint)a.ReadU16((uint)(c.S0 + 6u));
                c.V1 = (uint)a.ReadU16((uint)(c.A3 + 18u));
                c.V0 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                c.A2 = (uint)a.ReadU16((uint)(c.A3 + 30u));
                a.WriteU16((uint)(c.A3 + 14u), (ushort)c.T0);
                c.A0 = (uint)(c.A0 + c.V1);
                c.V0 = (uint)(c.V0 - 5u);
                c.A0 = (uint)(c.A0 - c.V0);
                c.A2 = (uint)(c.A2 + c.A0);
                c.V0 = (uint)a.ReadU16((uint)(c.A3 + 16u));
                c.V1 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                a.WriteU16((uint)(c.A3 + 22u), (ushort)c.A0);
                a.WriteU16((uint)(c.A3 + 10u), (ushort)c.A0);
                a.WriteU16((uint)(c.A3 + 46u), (ushort)c.A2);
                a.WriteU16((uint)(c.A3 + 34u), (ushort)c.A2);
                c.A1 = (uint)(c.A1 + c.V0);
                c.V0 = (uint)a.ReadU16((uint)(c.A3 + 28u));
                c.V1 = (uint)(c.A1 + c.V1);
                a.WriteU16((uint)(c.A3 + 20u), (ushort)c.V1);
                c.V0 = (uint)(c.A1 - c.V0);
                a.WriteU16((uint)(c.A3 + 8u), (ushort)c.V0);
                c.V0 = (uint)(c.A1 - 3u);
                c.A1 = (uint)(c.A1 + 3u);
                a.WriteU16((uint)(c.A3 + 32u), (ushort)c.V0);
                a.WriteU16((uint)(c.A3 + 44u), (ushort)c.A1);
                c.V0 = (uint)a.ReadU16((uint)(c.S0 + 132u));
                c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = (uint)19u;
                } else {
                    c.V0 = (uint)19u;
                    c.V0 = (uint)2u;
                }
                a.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
                c.A3 = (uint)a.ReadU32((uint)(c.A3));
            } while (c.A3 != 0u);
        }
        L12:;
        // Adding 0xFFFF8000 to the word at +4 lowers it by 0x8000 per call, with 32-bit wrap.
        c.V0 = (uint)a.ReadU32((uint)(c.S0 + 4u));
        c.V1 = (uint)4294934528u;
        c.V0 = (uint)(c.V0 + c.V1);
        a.WriteU32((uint)(c.S0 + 4u), c.V0);
        L13:;
        c.RA = (uint)a.ReadU32((uint)(c.SP + 28u));
        c.S2 = (uint)a.ReadU32((uint)(c.SP + 24u));
        c.S1 = (uint)a.ReadU32((uint)(c.SP + 20u));
        c.S0 = (uint)a.ReadU32((uint)(c.SP + 16u));
        c.SP = (uint)(c.SP + 32u);
    }

    /// <summary>
    /// Fills the entity at A0 from the layout record at A1 after calling DestroyEntity_are on that
    /// same entity, with A0 unchanged. Record u16 fields: +0 x, +2 y, +4 with an id in bits 0–9 and
    /// a 3-bit field in bits 10–12, +6 whose high byte is kept, and +8 copied whole.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = (uint)(c.SP - 32u);
        a.WriteU32((uint)(c.SP + 16u), c.S0);
        c.S0 = (uint)c.A0;
        a.WriteU32((uint)(c.SP + 20u), c.S1);
        a.WriteU32((uint)(c.SP + 24u), c.RA);
        c.S1 = (uint)c.A1;
        c.RA = 0x801ba2e0u;
        DestroyEntity_are(c, m);
        c.V0 = (uint)a.ReadU16((uint)(c.S1 + 4u));
        // +38 gets the 10-bit id and +40 the word at 0x80180954 + 4·id. For example, a +4 of
        // 0x1C05 gives id 5, and +104 later receives 7.
        c.V0 = (uint)(c.V0 & 1023u);
        a.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
        c.V0 = (uint)a.ReadU16((uint)(c.S0 + 38u));
        c.V0 = (uint)(c.V0 << 2);
        c.At = 0x80180000u;
        c.At = (uint)(c.At + c.V0);
        c.V0 = (uint)a.ReadU32((uint)(c.At + 2388u));
        a.WriteU32((uint)(c.S0 + 40u), c.V0);
        // The position is stored relative to the globals at 0x8007308E and 0x80073092, with 16-bit
        // wrap.
        c.V0 = (uint)a.ReadU16((uint)(c.S1));
        c.V1 = 0x80070000u;
        c.V1 = (uint)a.ReadU16((uint)(c.V1 + 12430u));
        c.V0 = (uint)(c.V0 - c.V1);
        a.WriteU16((uint)(c.S0 + 2u), (ushort)c.V0);
        c.V0 = (uint)a.ReadU16((uint)(c.S1 + 2u));
        c.V1 = 0x80070000u;
        c.V1 = (uint)a.ReadU16((uint)(c.V1 + 12434u));
        c.V0 = (uint)(c.V0 - c.V1);
        a.WriteU16((uint)(c.S0 + 6u), (ushort)c.V0);
        c.V0 = (uint)a.ReadU16((uint)(c.S1 + 8u));
        a.WriteU16((uint)(c.S0 + 48u), (ushort)c.V0);
        c.V0 = (uint)a.ReadU16((uint)(c.S1 + 6u));
        c.V0 = (uint)(c.V0 >> 8);
        a.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
        c.V0 = (uint)a.ReadU16((uint)(c.S1 + 4u));
        c.V0 = (uint)(c.V0 >> 10);
        c.V0 = (uint)(c.V0 & 7u);
        a.WriteU16((uint)(c.S0 + 104u), (ushort)c.V0);
        c.RA = (uint)a.ReadU32((uint)(c.SP + 24u));
        c.S1 = (uint)a.ReadU32((uint)(c.SP + 20u));
        c.S0 = (uint)a.ReadU32((uint)(c.SP + 16u));
        c.SP = (uint)(c.SP + 32u);
    }

    /// <summary>
    /// Runs the widescreen pre-hook for the vertical check. A false result skips the built-in
    /// check; otherwise the implementation runs with the same registers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
            return;
        }
        CreateEntityWhenInVerticalRange_are_Impl(c, m);
    }

    /// <summary>
    /// Spawns from the record at A0 only when its signed y (+2) lies in [origin − 64, origin +
    /// 288], where origin is the u16 at 0x80073092. The lower bound is clamped to 0 when it is
    /// negative as a 16-bit value; for example, origin 40 gives [0, 328], so y 100 passes and y 400
    /// does not.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_are_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = (uint)(c.SP - 24u);
        c.V1 = 0x80070000u;
        c.V1 = (uint)a.ReadU16((uint)(c.V1 + 12434u));
        c.A1 = (uint)(c.A0);
        a.WriteU32((uint)(c.SP + 16u), c.RA);
        c.V0 = (uint)(c.V1 - 64u);
        c.A0 = (uint)(c.V0);
        c.V0 = (uint)(c.V0 << 16);
        if ((int)c.V0 >= 0) {
            c.A2 = (uint)(c.V1 + 288u);
        } else {
            c.A2 = (uint)(c.V1 + 288u);
            c.A0 = (uint)0u;
        }
        c.V1 = (uint)(short)a.ReadU16((uint)(c.A1 + 2u));
        c.V0 = (uint)(c.A0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = (uint)(c.A2 << 16);
        } else {
            c.V0 = (uint)(c.A2 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                // Bits 13–15 of +4 pick the rule. 0x0000 creates only when the target slot's id
                // field (+38) is 0, 0xA000 creates regardless, and every other value, 0x8000
                // included, creates nothing.
                c.V0 = (uint)a.ReadU16((uint)(c.A1 + 4u));
                c.V1 = (uint)(c.V0 & 57344u);
                c.V0 = (uint)32768u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u) {
                        if (c.V1 != 0u) {
                            goto L2;
                        }
                    } else {
                        c.V0 = (uint)40960u;
                        if (c.V1 != c.V0) {
                            goto L2;
                        }
                        goto L0;
                    }
                    // The target slot is 0x800762D8 + 188·(byte at +6), since ((3b)·16 − b)·4 =
                    // 188b. For example, byte 2 gives 0x80076450.
                    c.V1 = (uint)a.ReadU8((uint)(c.A1 + 6u));
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V1 = 0x80070000u;
                    c.V1 = (uint)(c.V1 + 25304u);
                    c.A0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)a.ReadU16((uint)(c.A0 + 38u));
                    if (c.V0 != 0u) {
                        goto L2;
                    }
                    goto L1;
                    L0:;
                    c.V0 = (uint)a.ReadU8((uint)(c.A1 + 6u));
                    c.A0 = (uint)(c.V0 << 1);
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.A0 = (uint)(c.A0 << 4);
                    c.A0 = (uint)(c.A0 - c.V0);
                    c.A0 = (uint)(c.A0 << 2);
                    c.V0 = 0x80070000u;
                    c.V0 = (uint)(c.V0 + 25304u);
                    c.A0 = (uint)(c.A0 + c.V0);
                    L1:;
                    // A0 holds the slot and A1 still holds the record, matching
                    // CreateEntityFromLayout_are's inputs.
                    c.RA = (uint)0x801ba490u;
                    CreateEntityFromLayout_are(c, m);
                }
            }
        }
        L2:;
        c.RA = (uint)a.ReadU32((uint)(c.SP + 16u));
        c.SP = (uint)(c.SP + 24u);
    }

    /// <summary>
    /// Uses the same pre-hook pattern for the horizontal check. The implementation runs only when
    /// the widescreen hook returns true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
            return;
        }
        CreateEntityWhenInHorizontalRange_are_Impl(c, m);
    }
}
}
