using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_dra {
    /// <summary>
    /// Unpacks 30 bytes found for the 16-bit id in A0 into a 48-halfword table at 0x80137EF8
    /// (2148728832 + 32504), reshapes it by the mode in A1, and returns that address in V0. Modes 0
    /// and 3 remap through a lookup table, mode 1 blends groups of 8 entries to 7, and mode 2
    /// blends groups of 4 to 3. Mode 3 then runs a spreading pass. Any other mode leaves the raw 45
    /// unpacked halfwords.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80106A28_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // S0, S1, S2 and RA are overwritten below, so they are spilled to the 32-byte frame and
        // restored in the epilogue.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 24u, c.S2);
        // The mode is kept in S2 so it survives the Krom2RawAdd calls.
        c.S2 = c.A1;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0 & 65535u;
        c.A0 = c.S0;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        // RA is loaded with this call's return address only after the caller's RA was saved at
        // SP+28.
        c.RA = 2148559436u;
        SoTN_main.Krom2RawAdd(c, m);
        c.T5 = c.V0;
        // A result of all ones means no address. Only then is the halfword id table at 0x800AC910
        // scanned.
        c.V0 = uint.MaxValue;
        if (c.T5 != c.V0) {
            c.T9 = 0u;
        } else {
            c.T9 = 0u;
            c.T6 = 2148204544u;
            c.T6 = c.T6 - 14064u;
            c.A0 = c.S0;
            c.A1 = 2148204544u;
            c.A1 = c.A1 - 14060u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.T6);
                if (c.A0 != c.V0) {
                    c.T6 = c.T6 + 2u;
                } else {
                    c.T6 = c.T6 + 2u;
                    // A matching id at index n selects a 30-byte record at 0x800AC914 + n*30,
                    // computed as ((n << 4) - n) << 1; n = 3 gives 90. Thirty bytes is exactly
                    // what the unpack consumes.
                    c.V1 = c.T9 & 65535u;
                    c.V0 = c.V1 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 1;
                    c.T5 = c.V0 + c.A1;
                }
                c.T9 = c.T9 + 1u;
                c.V0 = c.T9 & 65535u;
                if (c.V0 != 0u) {
                    break;
                }
                c.V0 = uint.MaxValue;
            }
            c.V0 = uint.MaxValue;
            // If T5 is still all ones, the source address comes from Krom2RawAdd with the fixed id
            // 33178.
            if (c.T5 == c.V0) {
                c.A0 = 33178u;
                c.RA = 2148559540u;
                SoTN_main.Krom2RawAdd(c, m);
                c.T5 = c.V0;
            }
        }
        // There are 15 rounds of two bytes in and three halfwords out, so 30 bytes become 45
        // halfwords (90 bytes).
        c.T6 = 2148728832u;
        c.T6 = c.T6 + 32504u;
        c.T9 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A2 = a.ReadU8(c.T5);
            c.T5 = c.T5 + 1u;
            c.T9 = c.T9 + 1u;
            // Each output nibble is 3*x + y for two neighbouring bits, giving 0, 1, 3 or 4. The
            // nibbles between those are twice the sum of two bits, giving 0, 2 or 4. Two 0xFF
            // bytes become three 0x4444 halfwords; two zero bytes become three zeros.
            c.V1 = c.A2 & 1u;
            c.V0 = c.A2 >> 1;
            c.T2 = c.V0 & 1u;
            c.V0 = c.V0 >> 1;
            c.T3 = c.V0 & 1u;
            c.V0 = c.V0 >> 1;
            c.A1 = c.V0 >> 1;
            c.V1 = c.V1 & 65535u;
            c.T0 = c.V1 << 1;
            c.T0 = c.T0 + c.V1;
            c.T0 = c.T2 + c.T0;
            c.T1 = c.T3 & 65535u;
            c.T1 = c.T2 + c.T1;
            c.V1 = c.A1 >> 1;
            c.T2 = c.V1 & 1u;
            c.V0 = c.V0 & 1u;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.T3 + c.A0;
            c.V1 = c.V1 & 255u;
            c.V1 = c.V1 >> 1;
            c.T3 = c.V1 & 1u;
            c.A0 = c.A0 << 12;
            c.V1 = c.V1 >> 1;
            c.A1 = c.A1 & 1u;
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.T2 + c.V0;
            c.V0 = c.V0 << 8;
            c.A0 = c.A0 | c.V0;
            c.V0 = c.T3 & 65535u;
            c.V0 = c.T2 + c.V0;
            c.V0 = c.V0 << 5;
            c.A0 = c.A0 | c.V0;
            c.V1 = c.V1 & 1u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.T3 + c.V0;
            // The second byte is read before the first halfword is stored because the middle
            // halfword mixes bits of both bytes.
            c.A2 = a.ReadU8(c.T5);
            c.T4 = c.A0 | c.V0;
            a.WriteU16(c.T6, (ushort)c.T4);
            c.T6 = c.T6 + 2u;
            c.T5 = c.T5 + 1u;
            c.T0 = c.T0 << 4;
            c.T1 = c.T1 << 1;
            c.T0 = c.T0 | c.T1;
            c.V1 = c.A2 & 1u;
            c.V0 = c.A2 >> 1;
            c.T2 = c.V0 & 1u;
            c.V0 = c.V0 & 255u;
            c.V0 = c.V0 >> 1;
            c.T3 = c.V0 & 1u;
            c.V0 = c.V0 >> 1;
            c.A3 = c.V0 >> 1;
            c.V1 = c.V1 & 65535u;
            c.A0 = c.V1 << 1;
            c.A0 = c.A0 + c.V1;
            c.A0 = c.T2 + c.A0;
            c.A2 = c.T3 & 65535u;
            c.A2 = c.T2 + c.A2;
            c.A1 = c.A3 >> 1;
            c.T2 = c.A1 & 1u;
            c.V0 = c.V0 & 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.T3 + c.V1;
            c.A1 = c.A1 & 255u;
            c.A1 = c.A1 >> 1;
            c.T3 = c.A1 & 1u;
            c.A0 = c.A0 << 12;
            c.A2 = c.A2 << 9;
            c.A0 = c.A0 | c.A2;
            c.V1 = c.V1 << 4;
            c.A0 = c.A0 | c.V1;
            c.A3 = c.A3 & 1u;
            c.V0 = c.A3 << 1;
            c.V0 = c.V0 + c.A3;
            c.V0 = c.T2 + c.V0;
            c.T7 = c.A0 | c.V0;
            c.A1 = c.A1 >> 1;
            c.V0 = c.T3 & 65535u;
            c.V0 = c.T2 + c.V0;
            c.V0 = c.V0 << 13;
            c.T0 = c.T0 | c.V0;
            c.A1 = c.A1 & 1u;
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.T3 + c.V0;
            c.V0 = c.V0 << 8;
            c.V0 = c.T0 | c.V0;
            a.WriteU16(c.T6, (ushort)c.V0);
            c.T6 = c.T6 + 2u;
            a.WriteU16(c.T6, (ushort)c.T7);
            c.V0 = c.T9 & 65535u;
            c.V0 = (uint)(c.V0 < 15u ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.T6 = c.T6 + 2u;
        }
        c.T6 = c.T6 + 2u;
        c.T5 = 2148728832u;
        c.T5 = c.T5 + 32504u;
        // Dispatch is on the low 16 bits of the mode. Mode 1 falls through to the 8-to-7 blend, 0
        // and 3 go to the remap, and 2 goes to the 4-to-3 blend. Any other value skips to the
        // final mode check.
        c.V1 = c.S2 & 65535u;
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            // The read pointer T6 and write pointer T5 both start at the table base, and every
            // mode rewrites the table in place.
            c.T6 = c.T5;
        } else {
            c.T6 = c.T5;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V0 = 3u;
                    goto block_21;
                }
                c.V0 = 3u;
                goto block_23;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto block_22;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                c.V1 = c.S2 & 65535u;
                goto block_23;
            }
            c.V1 = c.S2 & 65535u;
            block_21:
            c.T9 = 0u;
            c.A1 = 2148204544u;
            c.A1 = c.A1 - 14028u;
            while (true) {
                Interrupts.Poll(c, m);
                c.T4 = a.ReadU16(c.T6);
                c.T6 = c.T6 + 2u;
                c.T9 = c.T9 + 1u;
                c.A0 = c.T4 & 65535u;
                // (x >> 5) & 120 and (x >> 1) & 120 are nibbles 2 and 1 already multiplied by 8.
                c.V1 = c.A0 >> 12;
                c.V1 = c.V1 << 3;
                c.V1 = c.V1 + c.A1;
                c.V0 = c.A0 >> 5;
                c.V0 = c.V0 & 120u;
                c.V0 = c.V0 + c.A1;
                c.A0 = c.A0 >> 1;
                c.A0 = c.A0 & 120u;
                c.A0 = c.A0 + c.A1;
                c.V1 = a.ReadU16(c.V1);
                c.V0 = a.ReadU16(c.V0);
                c.A0 = a.ReadU16(c.A0);
                // Table values are ORed in unmasked, so the packing relies on each one being below
                // 16.
                c.V1 = c.V1 << 12;
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 | c.V0;
                c.A0 = c.A0 << 4;
                c.V0 = c.T4 & 15u;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A1;
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 | c.A0;
                c.V0 = c.V0 | c.V1;
                a.WriteU16(c.T5, (ushort)c.V0);
                c.V0 = c.T9 & 65535u;
                c.V0 = (uint)(c.V0 < 45u ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T5 = c.T5 + 2u;
            }
            c.T5 = c.T5 + 2u;
            // Three zero halfwords pad the 45 results to the 48 that every blending mode leaves.
            c.T9 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                a.WriteU16(c.T5, (ushort)0);
                c.T9 = c.T9 + 1u;
                c.V0 = c.T9 & 65535u;
                c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T5 = c.T5 + 2u;
            }
            c.T5 = c.T5 + 2u;
            c.V1 = c.S2 & 65535u;
            goto block_25;
        }
        // This is the 8-to-7 blend, with table S1 = 0x800AC934. Entries are three halfwords at a
        // 6-byte stride. In each group of 8 entries and each of the 3 columns, step j (0..6) mixes
        // entry j with weight 7 - j against entry j + 1 with weight j + 1. Two groups read entries
        // 0-7 and 8-15 and write entries 0-6 and 7-13. Each write lands at or behind the entries
        // already read.
        c.T9 = 0u;
        c.S1 = 2148204544u;
        c.S1 = c.S1 - 14028u;
        while (true) {
            Interrupts.Poll(c, m);
            c.S0 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.T8 = 7u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.T4 = a.ReadU16(c.T6);
                    c.A2 = c.T8 & 65535u;
                    c.A0 = c.T4 & 65535u;
                    c.V0 = c.A0 >> 12;
                    long b = (long)(int)c.V0 * (long)(int)c.A2;
                    c.LO = (uint)b;
                    c.HI = (uint)(b >> 32);
                    c.T6 = c.T6 + 6u;
                    c.T0 = 8u;
                    c.T0 = c.T0 - c.A2;
                    c.T7 = a.ReadU16(c.T6);
                    c.A3 = c.LO;
                    c.A1 = c.T7 & 65535u;
                    c.V0 = c.A1 >> 12;
                    long e = (long)(int)c.V0 * (long)(int)c.T0;
                    c.LO = (uint)e;
                    c.HI = (uint)(e >> 32);
                    c.T2 = c.LO;
                    c.V0 = c.A0 >> 8;
                    c.V0 = c.V0 & 15u;
                    long f = (long)(int)c.V0 * (long)(int)c.A2;
                    c.LO = (uint)f;
                    c.HI = (uint)(f >> 32);
                    c.V1 = c.LO;
                    c.V0 = c.A1 >> 8;
                    c.V0 = c.V0 & 15u;
                    long g = (long)(int)c.V0 * (long)(int)c.T0;
                    c.LO = (uint)g;
                    c.HI = (uint)(g >> 32);
                    c.T1 = c.LO;
                    c.A0 = c.A0 >> 4;
                    c.A0 = c.A0 & 15u;
                    long h = (long)(int)c.A0 * (long)(int)c.A2;
                    c.LO = (uint)h;
                    c.HI = (uint)(h >> 32);
                    c.A0 = c.LO;
                    c.A1 = c.A1 >> 4;
                    c.A1 = c.A1 & 15u;
                    long i = (long)(int)c.A1 * (long)(int)c.T0;
                    c.LO = (uint)i;
                    c.HI = (uint)(i >> 32);
                    c.T3 = c.LO;
                    c.V0 = c.T4 & 15u;
                    long k = (long)(int)c.V0 * (long)(int)c.A2;
                    c.LO = (uint)k;
                    c.HI = (uint)(k >> 32);
                    c.T8 = c.T8 - 1u;
                    c.A3 = c.A3 + c.T2;
                    c.V1 = c.V1 + c.T1;
                    c.A2 = c.LO;
                    c.V0 = c.T7 & 15u;
                    c.A0 = c.A0 + c.T3;
                    long l = (long)(int)c.V0 * (long)(int)c.T0;
                    c.LO = (uint)l;
                    c.HI = (uint)(l >> 32);
                    // The weighted sum runs 0..120 because the weights add to 8. Adding the sign
                    // bit before the arithmetic shift halves it toward zero, and << 1 makes it an
                    // even byte offset. Equal nibbles n give 8n, the same entry the table remap
                    // uses. Nibble 4 weighted 7 against 0 gives 28, halved to 14, offset 28, which
                    // falls between the entries for 3 and 4.
                    c.V0 = c.A3 >> 31;
                    c.A3 = c.A3 + c.V0;
                    c.A3 = (uint)((int)c.A3 >> 1);
                    c.A3 = c.A3 << 1;
                    c.A3 = c.A3 + c.S1;
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V1 = c.V1 << 1;
                    c.V1 = c.V1 + c.S1;
                    c.V0 = c.A0 >> 31;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = (uint)((int)c.A0 >> 1);
                    c.A0 = c.A0 << 1;
                    c.A0 = c.A0 + c.S1;
                    c.A1 = a.ReadU16(c.A3);
                    c.V1 = a.ReadU16(c.V1);
                    c.A0 = a.ReadU16(c.A0);
                    c.A1 = c.A1 << 12;
                    c.V1 = c.V1 << 8;
                    c.A1 = c.A1 | c.V1;
                    c.A0 = c.A0 << 4;
                    c.V0 = c.LO;
                    c.A2 = c.A2 + c.V0;
                    c.V0 = c.A2 >> 31;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = (uint)((int)c.A2 >> 1);
                    c.A2 = c.A2 << 1;
                    c.A2 = c.A2 + c.S1;
                    c.V0 = a.ReadU16(c.A2);
                    c.A1 = c.A1 | c.A0;
                    c.V0 = c.V0 | c.A1;
                    a.WriteU16(c.T5, (ushort)c.V0);
                    c.V0 = c.T8 & 65535u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.T5 = c.T5 + 6u;
                }
                c.T5 = c.T5 + 6u;
                // Seven steps of 6 bytes moved both pointers 42; stepping back 40 reaches the next
                // column.
                c.T6 = c.T6 - 40u;
                c.S0 = c.S0 + 1u;
                c.V0 = c.S0 & 65535u;
                c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T5 = c.T5 - 40u;
            }
            c.T5 = c.T5 - 40u;
            // After three columns, T6 moves to source entry 8 (6 + 42 = 48 bytes) and T5 to output
            // entry 7 (6 + 36 = 42 bytes).
            c.T6 = c.T6 + 42u;
            c.T9 = c.T9 + 1u;
            c.V0 = c.T9 & 65535u;
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.T5 = c.T5 + 36u;
        }
        c.T5 = c.T5 + 36u;
        // The 14 entries fill 84 bytes, and six zero halfwords pad them to 96.
        c.T9 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU16(c.T5, (ushort)0);
            c.T9 = c.T9 + 1u;
            c.V0 = c.T9 & 65535u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.T5 = c.T5 + 2u;
        }
        c.T5 = c.T5 + 2u;
        c.V1 = c.S2 & 65535u;
        goto block_25;
        block_22:
        c.T9 = 0u;
        c.S1 = 2148204544u;
        c.S1 = c.S1 - 14028u;
        while (true) {
            Interrupts.Poll(c, m);
            c.S0 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.T8 = 3u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.T4 = a.ReadU16(c.T6);
                    c.A1 = c.T8 & 65535u;
                    c.A0 = c.T4 & 65535u;
                    c.V0 = c.A0 >> 12;
                    long n = (long)(int)c.V0 * (long)(int)c.A1;
                    c.LO = (uint)n;
                    c.HI = (uint)(n >> 32);
                    c.T6 = c.T6 + 6u;
                    c.T0 = 4u;
                    c.T0 = c.T0 - c.A1;
                    c.T7 = a.ReadU16(c.T6);
                    c.A3 = c.LO;
                    c.V1 = c.T7 & 65535u;
                    c.V0 = c.V1 >> 12;
                    long p = (long)(int)c.V0 * (long)(int)c.T0;
                    c.LO = (uint)p;
                    c.HI = (uint)(p >> 32);
                    c.T3 = c.LO;
                    c.V0 = c.A0 >> 8;
                    c.V0 = c.V0 & 15u;
                    long q = (long)(int)c.V0 * (long)(int)c.A1;
                    c.LO = (uint)q;
                    c.HI = (uint)(q >> 32);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 8;
                    c.V0 = c.V0 & 15u;
                    long r = (long)(int)c.V0 * (long)(int)c.T0;
                    c.LO = (uint)r;
                    c.HI = (uint)(r >> 32);
                    c.T2 = c.LO;
                    c.A0 = c.A0 >> 4;
                    c.A0 = c.A0 & 15u;
                    long s = (long)(int)c.A0 * (long)(int)c.A1;
                    c.LO = (uint)s;
                    c.HI = (uint)(s >> 32);
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 4;
                    c.V1 = c.V1 & 15u;
                    long v = (long)(int)c.V1 * (long)(int)c.T0;
                    c.LO = (uint)v;
                    c.HI = (uint)(v >> 32);
                    c.T1 = c.LO;
                    c.V0 = c.T4 & 15u;
                    long w = (long)(int)c.V0 * (long)(int)c.A1;
                    c.LO = (uint)w;
                    c.HI = (uint)(w >> 32);
                    c.T8 = c.T8 - 1u;
                    // There is no halving here. The weighted sum (0..60) times 2 is the byte
                    // offset, so equal nibbles n again give 8n. Nibble 4 weighted 3 against 0
                    // gives 12, offset 24, the entry for 3.
                    c.A3 = c.A3 + c.T3;
                    c.A3 = c.A3 << 1;
                    c.A3 = c.A3 + c.S1;
                    c.A2 = c.A2 + c.T2;
                    c.A1 = c.LO;
                    c.A2 = c.A2 << 1;
                    c.V0 = c.T7 & 15u;
                    long x = (long)(int)c.V0 * (long)(int)c.T0;
                    c.LO = (uint)x;
                    c.HI = (uint)(x >> 32);
                    c.V1 = a.ReadU16(c.A3);
                    c.A2 = c.A2 + c.S1;
                    c.V1 = c.V1 << 12;
                    c.A0 = c.A0 + c.T1;
                    c.A0 = c.A0 << 1;
                    c.A0 = c.A0 + c.S1;
                    c.A0 = a.ReadU16(c.A0);
                    c.V0 = a.ReadU16(c.A2);
                    c.A0 = c.A0 << 4;
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 | c.V0;
                    c.V0 = c.LO;
                    c.A1 = c.A1 + c.V0;
                    c.A1 = c.A1 << 1;
                    c.A1 = c.A1 + c.S1;
                    c.V0 = a.ReadU16(c.A1);
                    c.V1 = c.V1 | c.A0;
                    c.V0 = c.V0 | c.V1;
                    a.WriteU16(c.T5, (ushort)c.V0);
                    c.V0 = c.T8 & 65535u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.T5 = c.T5 + 6u;
                }
                c.T5 = c.T5 + 6u;
                // Three steps of 6 bytes moved both pointers 18; stepping back 16 reaches the next
                // column.
                c.T6 = c.T6 - 16u;
                c.S0 = c.S0 + 1u;
                c.V0 = c.S0 & 65535u;
                c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T5 = c.T5 - 16u;
            }
            c.T5 = c.T5 - 16u;
            // T6 moves to the next group of 4 (+24 bytes) and T5 to the next 3 outputs (+18
            // bytes).
            c.T6 = c.T6 + 18u;
            c.T9 = c.T9 + 1u;
            c.V0 = c.T9 & 65535u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.T5 = c.T5 + 12u;
        }
        c.T5 = c.T5 + 12u;
        // The 12 entries fill 72 bytes, and twelve zero halfwords pad them to 96.
        c.T9 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU16(c.T5, (ushort)0);
            c.T9 = c.T9 + 1u;
            c.V0 = c.T9 & 65535u;
            c.V0 = (uint)(c.V0 < 12u ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.T5 = c.T5 + 2u;
        }
        c.T5 = c.T5 + 2u;
        c.V1 = c.S2 & 65535u;
        // Every path arrives here with the mode in V1, and only mode 3 runs the spreading pass.
        block_25:
        c.V0 = 3u;
        block_23:
        if (c.V1 == c.V0) {
            // This spreading pass covers 66 halfwords from the table base. Bit 2, 6 or 10 set in
            // the value first read puts a 1 into the nibble above, but only when that nibble is
            // zero. Bit 14 does the same for nibble 0 of the next halfword. For example, 0x0004
            // becomes 0x0014.
            c.T9 = 0u;
            c.A2 = 2148728832u;
            c.A2 = c.A2 + 32504u;
            c.A3 = c.A2 + 2u;
            c.V0 = c.T9 & 65535u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = c.V0 + c.A2;
                c.A1 = a.ReadU16(c.V1);
                c.V0 = c.A1 & 4u;
                if (c.V0 == 0u) {
                    c.V0 = c.A1 & 240u;
                } else {
                    c.V0 = c.A1 & 240u;
                    if (c.V0 != 0u) {
                        c.V0 = c.A1 & 64u;
                        goto block_32;
                    }
                    c.V0 = c.A1 & 64u;
                    c.V0 = c.A1 | 16u;
                    a.WriteU16(c.V1, (ushort)c.V0);
                }
                c.V0 = c.A1 & 64u;
                block_32:
                if (c.V0 == 0u) {
                    c.V0 = c.T9 & 65535u;
                } else {
                    c.V0 = c.T9 & 65535u;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.V0 + c.A2;
                    // The halfword is read again so the 16 already ORed in by the nibble-1 step is
                    // kept.
                    c.V1 = a.ReadU16(c.A0);
                    c.V0 = c.V1 & 3840u;
                    if (c.V0 != 0u) {
                        c.V0 = c.A1 & 1024u;
                        goto block_34;
                    }
                    c.V0 = c.A1 & 1024u;
                    c.V0 = c.V1 | 256u;
                    a.WriteU16(c.A0, (ushort)c.V0);
                }
                c.V0 = c.A1 & 1024u;
                block_34:
                if (c.V0 == 0u) {
                    c.V0 = c.T9 & 65535u;
                } else {
                    c.V0 = c.T9 & 65535u;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.V0 + c.A2;
                    c.V1 = a.ReadU16(c.A0);
                    c.V0 = c.V1 & 61440u;
                    if (c.V0 != 0u) {
                        c.V0 = c.A1 & 16384u;
                        goto block_36;
                    }
                    c.V0 = c.A1 & 16384u;
                    c.V0 = c.V1 | 4096u;
                    a.WriteU16(c.A0, (ushort)c.V0);
                }
                c.V0 = c.A1 & 16384u;
                block_36:
                if (c.V0 == 0u) {
                    c.V1 = c.T9 & 65535u;
                } else {
                    c.V1 = c.T9 & 65535u;
                    // Index 65 gets no carry, so writes stop at halfword 65.
                    c.V0 = (uint)(c.V1 < 65u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 << 1;
                    } else {
                        c.V0 = c.V1 << 1;
                        c.A0 = c.V0 + c.A3;
                        c.V1 = a.ReadU16(c.A0);
                        c.V0 = c.V1 & 15u;
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 | 1u;
                        } else {
                            c.V0 = c.V1 | 1u;
                            a.WriteU16(c.A0, (ushort)c.V0);
                        }
                    }
                }
                c.T9 = c.T9 + 1u;
                c.V0 = c.T9 & 65535u;
                c.V0 = (uint)(c.V0 < 66u ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.T9 & 65535u;
            }
            c.V0 = c.T9 & 65535u;
        }
        // V0 returns the table address whatever the mode.
        c.V0 = 2148728832u;
        c.V0 = c.V0 + 32504u;
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

#if false // Left out of the build (see README): needs LoadFileSim, itself left out
    /// <summary>
    /// Returns 1 in V0 when a load starts and 0 otherwise. A nonzero word at 0x8006C3B0 (2147942400
    /// - 15440) returns 0 at once. If that word is zero, a nonzero word at 0x800978AC takes the
    /// deferred path. A zero word there calls LoadFileSim with the caller's A0 and A1 = 13, and a
    /// negative result returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadMonsterLibrarianPreview(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15440u);
        c.SP = c.SP - 24u;
        if (c.V0 != 0u) {
            a.WriteU32(c.SP + 16u, c.RA);
        } else {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30892u);
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto block_3;
            }
            c.V0 = 1u;
            c.A1 = 13u;
            c.RA = 2148561292u;
            LoadFileSim(c, m);
            if ((int)c.V0 >= 0) {
                c.V0 = 1u;
                goto block_4;
            }
            c.V0 = 1u;
        }
        c.V0 = 0u;
        goto block_4;
        // The deferred path stores 1 at 0x8006C398, 28 at 0x8006BAFC and the caller's A0 at
        // 0x80097918, then returns 1 without calling LoadFileSim.
        block_3:
        c.At = 2147942400u;
        a.WriteU32(c.At - 15464u, c.V0);
        c.V0 = 28u;
        c.At = 2147942400u;
        a.WriteU32(c.At - 17668u, c.V0);
        c.At = 2148073472u;
        a.WriteU32(c.At + 31000u, c.A0);
        c.V0 = 1u;
        block_4:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
#endif

    /// <summary>
    /// Writes the low byte of A1 to three consecutive bytes for vertex A2 of the primitive at A0,
    /// starting at offset 4 + 12 * A2: 4, 16, 28 or 40. Any A2 outside 0..3, negative included,
    /// writes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DRA_SetPrimVertexGrey(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 1u;
        if (c.A2 == c.V0) {
            c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.A2 != 0u) {
                    goto block_4;
                }
            } else {
                c.V0 = 2u;
                if (c.A2 == c.V0) {
                    c.V0 = 3u;
                    goto block_2;
                }
                c.V0 = 3u;
                if (c.A2 != c.V0) {
                    goto block_4;
                }
                goto block_3;
            }
            a.WriteU8(c.A0 + 6u, (byte)c.A1);
            a.WriteU8(c.A0 + 5u, (byte)c.A1);
            a.WriteU8(c.A0 + 4u, (byte)c.A1);
            return;
        }
        a.WriteU8(c.A0 + 18u, (byte)c.A1);
        a.WriteU8(c.A0 + 17u, (byte)c.A1);
        a.WriteU8(c.A0 + 16u, (byte)c.A1);
        return;
        block_2:
        a.WriteU8(c.A0 + 30u, (byte)c.A1);
        a.WriteU8(c.A0 + 29u, (byte)c.A1);
        a.WriteU8(c.A0 + 28u, (byte)c.A1);
        return;
        block_3:
        a.WriteU8(c.A0 + 42u, (byte)c.A1);
        a.WriteU8(c.A0 + 41u, (byte)c.A1);
        a.WriteU8(c.A0 + 40u, (byte)c.A1);
        block_4:
        ;
    }

    /// <summary>
    /// Sets all four vertices of the primitive at A0 to the grey level in the low byte of A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DRA_SetPrimGrey(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        // A0 and A1 are kept in S1 and S0 and reloaded before each call because argument registers
        // are not preserved across calls.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1 & 255u;
        c.A1 = c.S0;
        a.WriteU32(c.SP + 24u, c.RA);
        c.A2 = 0u;
        c.RA = 2148561524u;
        DRA_SetPrimVertexGrey(c, m);
        c.A0 = c.S1;
        c.A1 = c.S0;
        c.A2 = 1u;
        c.RA = 2148561540u;
        DRA_SetPrimVertexGrey(c, m);
        c.A0 = c.S1;
        c.A1 = c.S0;
        c.A2 = 2u;
        c.RA = 2148561556u;
        DRA_SetPrimVertexGrey(c, m);
        c.A0 = c.S1;
        c.A1 = c.S0;
        c.A2 = 3u;
        c.RA = 2148561572u;
        DRA_SetPrimVertexGrey(c, m);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sets all four vertices of the primitive at A0 to level 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801072BC(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.A1 = 0u;
        c.RA = 2148561612u;
        DRA_SetPrimGrey(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}

}
