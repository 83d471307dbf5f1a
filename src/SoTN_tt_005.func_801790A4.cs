using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_tt_005 {
        /// <summary>
        /// Returns 1 in V0 as soon as any test below fires, else 0. The signed words at 0x800733E4
        /// and 0x800733E0 are each checked by sign against the bits of the word at 0x80072F20:
        /// negative needs bit 1 or 8, positive needs bit 2 or 4, and a missing bit returns 1 at
        /// once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801790A4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 13284);
            if ((int)c.V0 < 0) {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    return;
                }
                c.V0 = 1u;
                // The mask test overwrote V0, so the signed word is read again before the positive
                // test.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 13284);
            }
            if ((int)c.V0 > 0) {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    return;
                }
                c.V0 = 1u;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 13280);
            if ((int)c.V0 < 0) {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    return;
                }
                c.V0 = 1u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 13280);
            }
            if ((int)c.V0 > 0) {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 4;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    return;
                }
                c.V0 = 1u;
            }
            // With A0 zero, only the bit tests above decide the result.
            if (c.A0 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12144);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13316);
            // Halfwords at 0x80072F70 and 0x80073404. If they differ, the check below returns 1,
            // and an equal nonzero pair also returns 1. Only an equal pair of zeros goes on to the
            // second pair at 0x80072F72 and 0x80073406.
            if (c.V1 == c.V0) {
                if (c.V1 != 0u) {
                    c.V0 = 1u;
                    return;
                }
                c.V0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12146);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13318);
            }
            if (c.V1 != c.V0) {
                c.V0 = 1u;
                return;
            }
            // Equal second pair: 0 gives 0, 4 gives 0, and any other value gives 1.
            if (c.V1 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V0 = c.V1 ^ 4;
            c.V0 = (uint)(0u < c.V0 ? 1 : 0);
        }
        
        /// <summary>
        /// Scans 128 entries of 188 bytes (24064 bytes), starting at 0x80076316. Returns 1 in V0
        /// for the first entry that passes every test, else 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801791BC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A1 = 0u;
            c.A2 = 2097152u;
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 25366;
            while (true) {
                // Runs once per entry, so a full scan polls 128 times.
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A0 - 24);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.A0 - 2);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU32(c.A0 - 10);
                        // 2097152 is the single bit 0x200000, and entries with it set are skipped.
                        c.V0 = c.V0 & c.A2;
                        if (c.V0 == 0u) {
                            c.V1 = (uint)(short)a.ReadU16(c.A0 - 60);
                            // An x below -16 never qualifies, because that path ends without
                            // testing y.
                            c.V0 = (uint)((int)c.V1 < -16 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                            }
                            else {
                                // Accepted: x in -16..272, y in 0..240, and the halfword at A0
                                // below 28672. All three are read as signed.
                                c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V1 = (uint)(short)a.ReadU16(c.A0 - 56);
                                    c.V0 = (uint)((int)c.V1 < 241 ? 1 : 0);
                                    if (c.V0 != 0u && (int)c.V1 >= 0) {
                                        c.V0 = (uint)(short)a.ReadU16(c.A0);
                                        c.V0 = (uint)((int)c.V0 < 28672 ? 1 : 0);
                                        if (c.V0 != 0u) {
                                            c.V0 = 1u;
                                            return;
                                        }
                                        c.V0 = 1u;
                                    }
                                }
                            }
                        }
                    }
                }
                c.A1 = c.A1 + 1;
                c.V0 = (uint)((int)c.A1 < 128 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.A0 + 188;
            }
            c.A0 = c.A0 + 188;
            c.V0 = 0u;
        }
        
        /// <summary>
        /// Returns 0, 1 or 2 in V0, from the halfword at 0x8003C708 and from whether the word at
        /// 0x800874A0 lies in 32..52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80179268(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29856);
            // Values below 32 wrap to large unsigned numbers and fail the < 21 test, so one
            // compare covers 32..52.
            c.V0 = c.V0 - 32u;
            c.V0 = (uint)(c.V0 < 21u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 34u;
            }
            else {
                // In range: 34 gives 1, 32 gives 0, and any other value gives 2.
                c.V0 = 34u;
                c.V1 = 2147745792u;
                c.V1 = a.ReadU16(c.V1 - 14584);
                if (c.V1 != c.V0) {
                    c.V0 = c.V1 ^ 32u;
                }
                else {
                    c.V0 = c.V1 ^ 32u;
                    c.V0 = 1u;
                    return;
                }
                c.V0 = (uint)(0u < c.V0 ? 1 : 0);
                c.V0 = c.V0 << 1;
                return;
            }
            // Out of range, the first two results swap: 34 gives 0, 32 gives 1, and any other
            // value gives 2.
            c.A0 = 2147745792u;
            c.A0 = a.ReadU16(c.A0 - 14584);
            if (c.A0 != c.V0) {
                c.V1 = 32u;
            }
            else {
                c.V1 = 32u;
                c.V0 = 0u;
                return;
            }
            if (c.A0 == c.V1) {
                c.V0 = 1u;
                return;
            }
            c.V0 = 1u;
            c.V0 = 2u;
        }

    }
}
