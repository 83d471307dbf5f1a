/*
 * Game-state routines written against an emulated CPU context: each method takes its arguments in
 * A0–A3, leaves its result in V0, and reads or writes emulated memory directly. Two scans walk a
 * table of 188-byte records based at 2147942400 + 13272, one forward and one backward, looking for
 * the first record whose halfword at offset 38 is zero. RicCheckWallLeft adjusts the halfword at
 * offset 2 of the first record in that same table. RicSetSubweaponParams and RicCheckSubweapon
 * both read 20-byte entries from the table at 2148859904 + 18056, and RicSetSubweaponParams ends
 * by calling func_8015F9F0, which picks one of nine counters in the block at 2148990976 + 20352
 * that func_8015FA5C also writes into. func_8015FDB0 fills four coordinate pairs and their byte
 * fields in a record the caller passes, driven by a step counter it advances itself.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_ric {
        /// <summary>
        /// Returns at once when the word at 2148073472 + 29720 is nonzero. Otherwise it tests the
        /// masked flag word at S5 + 4, then up to seven table entries with indexes 7 through 13. On
        /// the first accepted entry it ORs 8 into the word at S5, adds a per-entry halfword to the
        /// halfword at S6, and returns. A 96-byte frame holds RA and S0–S7, and all of them are
        /// restored at the exit label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicCheckWallLeft(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 2148073472U;
            c.V0 = mem.ReadU32(c.V0 + 29720U);
            c.SP = c.SP - 96U;
            mem.WriteU32(c.SP + 84U, c.S7);
            c.S7 = 2147942400U;
            c.S7 = c.S7 + 13278U;
            mem.WriteU32(c.SP + 80U, c.S6);
            c.S6 = c.S7 - 4U;
            mem.WriteU32(c.SP + 76U, c.S5);
            c.S5 = 2147942400U;
            c.S5 = c.S5 + 12064U;
            mem.WriteU32(c.SP + 88U, c.RA);
            mem.WriteU32(c.SP + 72U, c.S4);
            mem.WriteU32(c.SP + 68U, c.S3);
            mem.WriteU32(c.SP + 64U, c.S2);
            mem.WriteU32(c.SP + 60U, c.S1);
            // Both arms store S0 in the frame; a nonzero word takes the first arm and drops
            // straight to the exit label.
            if (c.V0 != 0U) {
                mem.WriteU32(c.SP + 56U, c.S0);
            }
            else {
                mem.WriteU32(c.SP + 56U, c.S0);
                c.V0 = 2147942400U;
                c.V0 = mem.ReadU32(c.V0 + 12068U);
                // Only the bits in the mask 52227 count. If the masked value equals 49155, 3075 or
                // 52227, the word at S5 gets 8 ORed in and the method returns without running the
                // loop.
                c.S0 = c.V0 & 52227U;
                c.V0 = 49155U;
                if (c.S0 == c.V0) {
                    c.V0 = 3075U;
                }
                else {
                    c.V0 = 3075U;
                    if (c.S0 == c.V0) {
                        c.V0 = 52227U;
                    }
                    else {
                        c.V0 = 52227U;
                        if (c.S0 != c.V0) {
                            // S1 is the loop index and starts at 7; only the arm that matched none
                            // of the three values enters the loop.
                            c.S1 = 7U;
                            goto L_800C5D14;
                        }
                        c.S1 = 7U;
                    }
                }
                c.V0 = mem.ReadU32(c.S5);
                c.V0 = c.V0 | 8U;
                mem.WriteU32(c.S5, c.V0);
                goto L_800C6068;
            L_800C5B80:
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.S5);
                c.V0 = c.V0 | 8U;
                mem.WriteU32(c.S5, c.V0);
                c.V0 = mem.ReadU16(c.S6);
                c.At = 2147942400U;
                c.At = c.At + c.S4;
                c.V1 = mem.ReadU16(c.At + 11516U);
                c.V0 = c.V0 + c.V1;
                goto L_800C605C;
            L_800C5D14:
                c.S2 = c.S5 - 296U;
                c.S4 = 252U;
                c.S3 = 28U;
            L_800C5D20:
                Interrupts.Poll(c, m);
                c.At = 2147942400U;
                c.At = c.At + c.S4;
                c.V0 = mem.ReadU32(c.At + 11504U);
                c.S0 = c.V0 & 51203U;
                c.V0 = 32769U;
                if (c.S0 == c.V0) {
                    c.A2 = c.SP + 16U;
                }
                else {
                    c.A2 = c.SP + 16U;
                    c.V0 = 32771U;
                    if (c.S0 == c.V0) {
                        c.V0 = 2049U;
                    }
                    else {
                        c.V0 = 2049U;
                        if (c.S0 == c.V0) {
                            c.V0 = 2051U;
                        }
                        else {
                            c.V0 = 2051U;
                            if (c.S0 == c.V0) {
                                c.V0 = 49155U;
                            }
                            else {
                                c.V0 = 49155U;
                                if (c.S0 == c.V0) {
                                    c.V0 = 18435U;
                                }
                                else {
                                    c.V0 = 18435U;
                                    if (c.S0 == c.V0) {
                                        c.V0 = 3U;
                                    }
                                    else {
                                        c.V0 = 3U;
                                        if (c.S0 != c.V0) goto L_800C5E14;
                                    }
                                }
                            }
                        }
                    }
                }
                // A0 is the S6 halfword plus the first halfword of 4-byte entry S1 at 2148859904 +
                // 17924, plus the S2 halfword, plus 1. A1 is the S7 halfword plus the second
                // halfword of that entry. Each sum is sign-extended from 16 bits by the shift
                // pair, so 65535 becomes -1. A2 points the callback at a result word in this
                // frame, and A3 is zero.
                c.A3 = 0U;
                c.A0 = mem.ReadU16(c.S6);
                c.At = 2148859904U;
                c.At = c.At + c.S3;
                c.V0 = mem.ReadU16(c.At + 17924U);
                c.V1 = mem.ReadU16(c.S2);
                c.A1 = mem.ReadU16(c.S7);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + c.V1;
                c.A0 = c.A0 + 1U;
                c.A0 = c.A0 << 16;
                c.At = 2148859904U;
                c.At = c.At + c.S3;
                c.V0 = mem.ReadU16(c.At + 17926U);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.A1 + c.V0;
                c.A1 = c.A1 << 16;
                c.V0 = 2147745792U;
                // The call target is fetched from a function-pointer word in memory on every pass
                // and run through Dispatcher.Call. RA is set to the return address that call
                // expects.
                c.V0 = mem.ReadU32(c.V0 - 14404U);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2148923368U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U) {
                    goto L_800C5B80;
                }
            L_800C5E14:
                c.A0 = mem.ReadU32(c.S5);
                c.V0 = c.A0 & 1U;
                if (c.V0 != 0U) {
                    // V1 keeps the entry's bits under the mask 51200. Only 49152 and 18432 can be
                    // accepted below; any other value moves on to the next entry.
                    c.V1 = c.S0 & 51200U;
                    goto L_800C6080;
                }
                c.V1 = c.S0 & 51200U;
                c.V0 = 49152U;
                if (c.V1 != c.V0) {
                    c.V0 = 18432U;
                }
                else {
                    c.V0 = 18432U;
                    c.V0 = 7U;
                    if (c.S1 == c.V0) {
                        c.V0 = 18432U;
                    }
                    else {
                        c.V0 = 18432U;
                        c.V1 = 2147942400U;
                        // The word at 2147942400 + 11756 is entry 7 of the 36-byte table (11504 +
                        // 7 * 36), and it is read whichever entry is current. If bit value 2048 is
                        // set, the entry is accepted; otherwise it is accepted only when no bit of
                        // 34818 is set.
                        c.V1 = mem.ReadU32(c.V1 + 11756U);
                        c.V0 = c.V1 & 2048U;
                        if (c.V0 != 0U) {
                            c.V0 = c.A0 | 8U;
                            goto L_800C603C;
                        }
                        c.V0 = c.A0 | 8U;
                        c.V0 = c.V1 & 34818U;
                        if (c.V0 != 0U) {
                            c.V1 = c.S0 & 51200U;
                        }
                        else {
                            c.V1 = c.S0 & 51200U;
                            c.V0 = c.A0 | 8U;
                            goto L_800C603C;
                        }
                        c.V0 = 18432U;
                    }
                }
                // A value of 18432 is rejected when S1 is 13, the last index.
                if (c.V1 != c.V0) {
                    c.V0 = 13U;
                    goto L_800C6080;
                }
                c.V0 = 13U;
                if (c.S1 == c.V0) {
                    goto L_800C6080;
                }
                c.V1 = 2147942400U;
                // Entry 13 of the same table is tested here (11504 + 13 * 36 = 11972). If bit
                // value 32768 is set, the entry is accepted; otherwise any bit of 34818 rejects
                // it.
                c.V1 = mem.ReadU32(c.V1 + 11972U);
                c.V0 = c.V1 & 32768U;
                if (c.V0 != 0U) {
                    c.V0 = c.V1 & 34818U;
                }
                else {
                    c.V0 = c.V1 & 34818U;
                    if (c.V0 != 0U) {
                        goto L_800C6080;
                    }
                }
                c.V0 = mem.ReadU32(c.S5);
                c.V0 = c.V0 | 8U;
            L_800C603C:
                mem.WriteU32(c.S5, c.V0);
                // The S6 halfword grows by the current entry's halfword at S2, and control then
                // leaves through the exit label.
                c.V0 = mem.ReadU16(c.S6);
                c.V1 = mem.ReadU16(c.S2);
                c.V0 = c.V0 + c.V1;
            L_800C605C:
                mem.WriteU16(c.S6, (ushort)c.V0);
                goto L_800C6068;
            L_800C6080:
                c.S2 = c.S2 + 36U;
                c.S4 = c.S4 + 36U;
                c.S1 = c.S1 + 1U;
                c.V0 = (uint)((int)c.S1 < 14 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.S3 = c.S3 + 4U;
                    goto L_800C5D20;
                }
                c.S3 = c.S3 + 4U;
            }
        L_800C6068:
            c.RA = mem.ReadU32(c.SP + 88U);
            c.S7 = mem.ReadU32(c.SP + 84U);
            c.S6 = mem.ReadU32(c.SP + 80U);
            c.S5 = mem.ReadU32(c.SP + 76U);
            c.S4 = mem.ReadU32(c.SP + 72U);
            c.S3 = mem.ReadU32(c.SP + 68U);
            c.S2 = mem.ReadU32(c.SP + 64U);
            c.S1 = mem.ReadU32(c.SP + 60U);
            c.S0 = mem.ReadU32(c.SP + 56U);
            c.SP = c.SP + 96U;
        }

        /// <summary>
        /// Searches records A0 up to but not including A1 (both read as signed 16-bit) in the
        /// 188-byte-record table at 2147942400 + 13272. V0 returns the address of the first record
        /// whose halfword at offset 38 is zero, or 0 when none is found or A0 is not below A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicGetFreeEntity(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // V0 = A0 * 188, built from shifts: (3 * A0) << 4 gives 48 * A0, subtracting A0 gives
            // 47 * A0, and << 2 gives 188 * A0. For A0 = 2 the result is 376.
            c.V1 = c.A0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = 2147942400U;
            c.A2 = c.A2 + 13272U;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V1 == 0U) {
                c.A2 = c.V0 + c.A2;
            }
            else {
                c.A2 = c.V0 + c.A2;
            L_800C5951:
                Interrupts.Poll(c, m);
                // A zero halfword at offset 38 makes this record the result; V0 takes its address
                // and the method returns at once.
                c.V0 = mem.ReadU16(c.A2 + 38U);
                if (c.V0 != 0U) {
                    c.V0 = c.A0 + 1U;
                    goto L_800C5984;
                }
                c.V0 = c.A0 + 1U;
                c.V0 = c.A2;
                return;
            L_800C5984:
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0U) {
                    goto L_800C5978;
                }
                c.A2 = c.A2 + 188U;
                goto L_800C5951;
            L_800C5978:
                c.A2 = c.A2 + 188U;
            }
            // This line is reached only when the range is empty or exhausted.
            c.V0 = 0U;
        }

        /// <summary>
        /// Runs the same search downward. A0 is the lowest index and A1 is one past the highest, so
        /// records A1 - 1 down to A0 are checked. It returns the first record address with a zero
        /// halfword at offset 38, or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicGetFreeEntityReverse(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            // 13084 is 13272 - 188, so V1 = 2147942400 + 13272 + 188 * (A1 - 1), the last record
            // in range. With A0 = 5 and A1 = 8, records 7, 6 and 5 are checked in that order.
            c.V1 = 2147942400U;
            c.V1 = c.V1 + 13084U;
            c.A1 = c.A1 - 1U;
            c.A2 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // When A1 - 1 is below A0 the range is empty and the method returns 0.
            c.A1 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
            if (c.A1 != 0U) {
                c.V1 = c.V0 + c.V1;
            }
            else {
                c.V1 = c.V0 + c.V1;
            L_800C5A60:
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.V1 + 38U);
                if (c.V0 != 0U) {
                    c.V0 = c.A2 - 1U;
                    goto L_800C5A90;
                }
                c.V0 = c.A2 - 1U;
                c.V0 = c.V1;
                return;
            L_800C5A90:
                c.A2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 != 0U) {
                    goto L_800C5A84;
                }
                c.V1 = c.V1 - 188U;
                goto L_800C5A60;
            L_800C5A84:
                c.V1 = c.V1 - 188U;
            }
            c.V0 = 0U;
        }

        /// <summary>
        /// For a record address in A0 below 2147942400 + 19288 (an unsigned compare), it just
        /// stores 1 in the halfword at A0 + 58. Otherwise it looks at the nine words from
        /// 2148990976 + 20352 + 8 through + 40 (indexes 2 to 10). It finds the one holding the
        /// smallest value, taking the lowest index on ties, increments that word, and stores its
        /// index in the same halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8015F9F0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 2147942400U;
            c.V0 = c.V0 + 19288U;
            c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
            if (c.V0 == 0U) {
                c.V0 = 1U;
                goto L_8015FA38;
            }
            c.V0 = 1U;
            mem.WriteU16(c.A0 + 58U, (ushort)c.V0);
            return;
        L_8015FA30:
            Interrupts.Poll(c, m);
            mem.WriteU32(c.V1, c.V0);
            mem.WriteU16(c.A0 + 58U, (ushort)c.A1);
            return;
        L_8015FA38:
            c.A2 = 0U;
            // A2 is a candidate value that starts at 0. Each pass over indexes 2 to 10 looks for a
            // word equal to it, and a pass with no match raises it by one, so the first match is
            // the smallest value present. The search exits only on a match.
            c.A3 = 2148990976U;
            c.A3 = c.A3 + 20352U;
        L_8015FA4C:
            Interrupts.Poll(c, m);
            c.A1 = 2U;
            c.V1 = c.A3 + 8U;
        L_8015FA58:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.V1);
            // For words 3, 1, 1 at indexes 2, 3, 4, the pass with A2 = 1 stops at index 3. That
            // word becomes 2, and 3 is stored at A0 + 58.
            if (c.V0 == c.A2) {
                c.V0 = c.A2 + 1U;
                goto L_8015FA30;
            }
            c.V0 = c.A2 + 1U;
            c.A1 = c.A1 + 1U;
            c.V0 = (uint)((int)c.A1 < 11 ? 1 : 0);
            if (c.V0 == 0U) {
                goto L_8015FA98;
            }
            c.V1 = c.V1 + 4U;
            goto L_8015FA58;
        L_8015FA98:
            c.V1 = c.V1 + 4U;
            c.A2 = c.A2 + 1U;
            goto L_8015FA4C;
        }

        /// <summary>
        /// Copies the four bytes of entry A0 in a table with a 4-byte stride at 2148859904 + 18036.
        /// Each byte goes to 2148990976 + 20396, 20400, 20404 or 20408, which are words 11 to 14 of
        /// the block whose words 2 to 10 func_8015F9F0 scans. For A0 = 3 the source bytes are at
        /// offsets 18048 through 18051.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8015FA5C(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = c.A0 << 2;
            c.At = 2148859904U;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 18036U);
            c.At = 2148990976U;
            mem.WriteU8(c.At + 20396U, (byte)c.V0);
            c.At = 2148859904U;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 18037U);
            c.At = 2148990976U;
            mem.WriteU8(c.At + 20400U, (byte)c.V0);
            c.At = 2148859904U;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 18038U);
            c.At = 2148990976U;
            mem.WriteU8(c.At + 20404U, (byte)c.V0);
            c.At = 2148859904U;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 18039U);
            c.At = 2148990976U;
            mem.WriteU8(c.At + 20408U, (byte)c.V0);
        }

        /// <summary>
        /// Fills fields of the record in A0 from the 20-byte entry at 2148859904 + 18056 selected
        /// by the signed halfword at A0 + 176. It then calls the function whose pointer is at
        /// 2147745792 - 14192 and stores the result in the record. It ends with func_8015F9F0 on
        /// the same record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicSetSubweaponParams(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24U;
            mem.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20U, c.RA);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 176U);
            c.A0 = 2147942400U;
            // A nonzero signed halfword at 2147942400 + 12058 doubles the entry's first halfword
            // before it is stored at offset 64. The entry address is the table base plus 18056 +
            // 20 * index, so index 2 starts 40 bytes in, and a first halfword of 10 is stored as
            // 20.
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 12058U);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148859904U;
            c.V1 = c.V1 + 18056U;
            if (c.A0 != 0U) {
                c.V1 = c.V0 + c.V1;
                c.V0 = (uint)(short)mem.ReadU16(c.V1);
                c.V0 = c.V0 << 1;
                goto L_80151B7C;
            }
            c.V1 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.V1);
        L_80151B7C:
            mem.WriteU16(c.S0 + 64U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 4U);
            // A0 reloads the stored value as a signed halfword, so the callback receives it
            // sign-extended; the result it leaves in V0 replaces the halfword at offset 64.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 64U);
            mem.WriteU16(c.S0 + 66U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 12U);
            mem.WriteU16(c.S0 + 60U, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 7U);
            mem.WriteU8(c.S0 + 73U, (byte)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 8U);
            mem.WriteU16(c.S0 + 88U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 14U);
            mem.WriteU16(c.S0 + 106U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 18U);
            mem.WriteU16(c.S0 + 50U, (ushort)c.V0);
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14192U);
            c.RA = 2148924260U;
            Dispatcher.Call(c, m, c.V0);
            // func_8015F9F0 receives the same record in A0 and writes its halfword at offset 58.
            c.A0 = c.S0;
            mem.WriteU16(c.A0 + 64U, (ushort)c.V0);
            c.RA = 2148924272U;
            func_8015F9F0(c, m);
            c.RA = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        /// <summary>
        /// Copies a 20-byte entry of the table at 2148859904 + 18056 into the buffer in A0. It
        /// compares the entry's signed halfword at offset 2 against the signed word at 2148073472 +
        /// 31656. If that word is smaller, it returns -1 and changes nothing. Otherwise it
        /// subtracts the amount when A2 is nonzero and returns the index word at 2148073472 +
        /// 31740.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicCheckSubweapon(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 8U;
            c.A3 = c.A0;
            if (c.A1 != 0U) {
                c.T0 = c.A2;
            }
            else {
                c.T0 = c.A2;
                c.V1 = 2148073472U;
                c.V1 = mem.ReadU32(c.V1 + 31740U);
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                // The entry offset is the word at 2148073472 + 31740 times 20. Each
                // ReadWordLeft/ReadWordRight pair loads one 32-bit word that need not be 4-byte
                // aligned, and the Write pairs store it the same way. Five such words move the 20
                // bytes.
                c.V1 = mem.ReadWordLeft(c.V1, c.At + 18059U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.V1 = mem.ReadWordRight(c.V1, c.At + 18056U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadWordLeft(c.A0, c.At + 18063U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadWordRight(c.A0, c.At + 18060U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadWordLeft(c.A1, c.At + 18067U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadWordRight(c.A1, c.At + 18064U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.A2 = mem.ReadWordLeft(c.A2, c.At + 18071U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.A2 = mem.ReadWordRight(c.A2, c.At + 18068U);
                mem.WriteWordLeft(c.A3 + 3U, c.V1);
                mem.WriteWordRight(c.A3 + 0U, c.V1);
                mem.WriteWordLeft(c.A3 + 7U, c.A0);
                mem.WriteWordRight(c.A3 + 4U, c.A0);
                mem.WriteWordLeft(c.A3 + 11U, c.A1);
                mem.WriteWordRight(c.A3 + 8U, c.A1);
                mem.WriteWordLeft(c.A3 + 15U, c.A2);
                mem.WriteWordRight(c.A3 + 12U, c.A2);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.V1 = mem.ReadWordLeft(c.V1, c.At + 18075U);
                c.At = 2148859904U;
                c.At = c.At + c.V0;
                c.V1 = mem.ReadWordRight(c.V1, c.At + 18072U);
                mem.WriteWordLeft(c.A3 + 19U, c.V1);
                mem.WriteWordRight(c.A3 + 16U, c.V1);
                c.A1 = 2148073472U;
                c.A1 = c.A1 + 31656U;
                c.A0 = (uint)(short)mem.ReadU16(c.A3 + 2U);
                c.V1 = mem.ReadU32(c.A1);
                // Signed compare: when the stored amount is below the entry's amount the result is
                // -1.
                c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                if (c.V0 != 0U) {
                    goto L_8015FD90;
                }
                // A2, kept in T0, chooses between checking only and checking with deduction. With
                // a stored 50 and an amount of 20, the word becomes 30 only when A2 is nonzero.
                if (c.T0 == 0U) {
                    c.V0 = c.V1 - c.A0;
                }
                else {
                    c.V0 = c.V1 - c.A0;
                    mem.WriteU32(c.A1, c.V0);
                }
                c.V0 = 2148073472U;
                c.V0 = mem.ReadU32(c.V0 + 31740U);
                goto L_8015FDB4;
            }
            // With A1 nonzero, the entry copied is the one named by byte 16 of the current entry
            // (18072 = 18056 + 16). The returned value is still the index at 31740, read back
            // through T1.
            c.T1 = 2148073472U;
            c.T1 = c.T1 + 31740U;
            c.V1 = mem.ReadU32(c.T1);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 18072U);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadWordLeft(c.V1, c.At + 18059U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadWordRight(c.V1, c.At + 18056U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadWordLeft(c.A0, c.At + 18063U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadWordRight(c.A0, c.At + 18060U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadWordLeft(c.A1, c.At + 18067U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadWordRight(c.A1, c.At + 18064U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadWordLeft(c.A2, c.At + 18071U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadWordRight(c.A2, c.At + 18068U);
            mem.WriteWordLeft(c.A3 + 3U, c.V1);
            mem.WriteWordRight(c.A3 + 0U, c.V1);
            mem.WriteWordLeft(c.A3 + 7U, c.A0);
            mem.WriteWordRight(c.A3 + 4U, c.A0);
            mem.WriteWordLeft(c.A3 + 11U, c.A1);
            mem.WriteWordRight(c.A3 + 8U, c.A1);
            mem.WriteWordLeft(c.A3 + 15U, c.A2);
            mem.WriteWordRight(c.A3 + 12U, c.A2);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadWordLeft(c.V1, c.At + 18075U);
            c.At = 2148859904U;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadWordRight(c.V1, c.At + 18072U);
            mem.WriteWordLeft(c.A3 + 19U, c.V1);
            mem.WriteWordRight(c.A3 + 16U, c.V1);
            c.A0 = (uint)(short)mem.ReadU16(c.A3 + 2U);
            c.V1 = 2148073472U;
            c.V1 = mem.ReadU32(c.V1 + 31656U);
            c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0U) {
                if (c.T0 == 0U) {
                    c.V0 = c.V1 - c.A0;
                }
                else {
                    c.V0 = c.V1 - c.A0;
                    c.At = 2148073472U;
                    mem.WriteU32(c.At + 31656U, c.V0);
                }
                c.V0 = mem.ReadU32(c.T1);
                goto L_8015FDB4;
            }
        L_8015FD90:
            c.V0 = 4294967295U;
        L_8015FDB4:
            c.SP = c.SP + 8U;
        }

        /// <summary>
        /// Writes four coordinate pairs around the point (A1, A2) into the record at A0. It also
        /// copies eight bytes from the row chosen by the step counter byte at A0 + 6, in a table
        /// with an 8-byte stride at 2148859904 + 18676. The counter runs 0 to 5 and advances every
        /// second call. V0 is -1 on the call where it wrapped from 6 back to 0, and 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8015FDB0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.T0 = c.A0;
            c.V0 = mem.ReadU8(c.T0 + 6U);
            c.A3 = 2148859904U;
            c.A3 = c.A3 + 18676U;
            // A counter of 6 or more is reset to 0 before use and sets the -1 result.
            c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
            if (c.V0 != 0U) {
                c.T2 = 0U;
                goto L_8015FDF8;
            }
            c.T2 = 0U;
            mem.WriteU8(c.T0 + 6U, (byte)0);
            c.T2 = 4294967295U;
        L_8015FDF8:
            c.V0 = mem.ReadU8(c.T0 + 6U);
            c.T1 = 6U;
            c.V1 = c.V0 << 3;
            // The half-size h in T1 is 6 for steps 0 to 2 and 4 for steps 3 to 5.
            c.V0 = (uint)(c.V0 < 3U ? 1 : 0);
            if (c.V0 != 0U) {
                c.A3 = c.V1 + c.A3;
                goto L_8015FE3C;
            }
            c.A3 = c.V1 + c.A3;
            c.T1 = 4U;
        L_8015FE3C:
            c.A0 = c.A1 - c.T1;
            c.V0 = c.A2 - c.T1;
            c.V1 = c.A1 + c.T1;
            mem.WriteU16(c.T0 + 10U, (ushort)c.V0);
            mem.WriteU16(c.T0 + 22U, (ushort)c.V0);
            c.V0 = c.A2 + c.T1;
            mem.WriteU16(c.T0 + 8U, (ushort)c.A0);
            mem.WriteU16(c.T0 + 20U, (ushort)c.V1);
            mem.WriteU16(c.T0 + 32U, (ushort)c.A0);
            mem.WriteU16(c.T0 + 34U, (ushort)c.V0);
            mem.WriteU16(c.T0 + 44U, (ushort)c.V1);
            mem.WriteU16(c.T0 + 46U, (ushort)c.V0);
            // Row bytes 0 to 7 go in order to offsets 12, 13, 24, 25, 36, 37, 48 and 49, two bytes
            // right after each coordinate pair.
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1U;
            mem.WriteU8(c.T0 + 12U, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1U;
            mem.WriteU8(c.T0 + 13U, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1U;
            mem.WriteU8(c.T0 + 24U, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1U;
            mem.WriteU8(c.T0 + 25U, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1U;
            mem.WriteU8(c.T0 + 36U, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1U;
            mem.WriteU8(c.T0 + 37U, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A3);
            mem.WriteU8(c.T0 + 48U, (byte)c.V0);
            // The byte at offset 18 counts calls. The step counter advances only when that count
            // becomes even after the increment, so each step lasts two calls, and wrapping at 256
            // keeps the same alternation.
            c.V0 = mem.ReadU8(c.T0 + 18U);
            c.V1 = mem.ReadU8(c.A3 + 1U);
            c.V0 = c.V0 + 1U;
            mem.WriteU8(c.T0 + 18U, (byte)c.V0);
            c.V0 = c.V0 & 1U;
            if (c.V0 != 0U) {
                mem.WriteU8(c.T0 + 49U, (byte)c.V1);
                goto L_8015FF2C;
            }
            mem.WriteU8(c.T0 + 49U, (byte)c.V1);
            c.V0 = mem.ReadU8(c.T0 + 6U);
            c.V0 = c.V0 + 1U;
            mem.WriteU8(c.T0 + 6U, (byte)c.V0);
        L_8015FF2C:
            c.V0 = c.T2;
        }
    }
}
