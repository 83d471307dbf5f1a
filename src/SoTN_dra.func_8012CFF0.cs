using System.Collections.Concurrent;
using System.IO.Compression;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using System;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Enters state 3 (stored at 0x80073406) with animation 0xE3. It also clears the flag at
        /// 0x800B0914, so the idle check in func_8012D024 starts over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void
        func_8012CFF0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            c.V0 = 3;
            a.WriteU32(c.SP + 0x10, c.RA);
            c.At = 0x80070000;
            a.WriteU16(c.At + 0x3406, (ushort)c.V0);
            c.A0 = 0xE3;
            c.RA = (uint)0x8012D00C;
            SetPlayerAnim(c, m);
            c.At = 0x800B0000;
            a.WriteU32(c.At + 0x914, 0);
            c.RA = a.ReadU32(c.SP + 0x10);
            c.SP += 24;
        }
#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
        /// <summary>
        /// Each frame this decelerates by 8192, then hands off to the first test that matches. A
        /// later test runs only if every earlier one fails, so the order of the tests sets their
        /// priority.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void
        func_8012D024(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.RA);
            c.A0 = 8192;
            c.RA = (uint)0x8012D034;
            DecelerateX_dra(c, m);
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 + 12012);
            c.V0 = c.V1 & 64;
            if (c.V0 != 0) {
                c.RA = (uint)0x8012D054;
                func_8012CCE4(c, m);
            }
            else {
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1;
                // When bit 0 of 0x80072F20 is clear, func_8012CED4 takes over and no buttons are
                // examined.
                if (c.V0 != 0)
                    c.V0 = c.V1 & 128;
                else {
                    c.V0 = c.V1 & 128;
                    c.RA = (uint)0x8012D07C;
                    func_8012CED4(c, m);
                    goto L1;
                }
                if (c.V0 != 0) {
                    c.A0 = 0;
                    c.RA = (uint)0x8012D094;
                    func_8012CC30(c, m);
                }
                else {
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU32(c.V1 + 12008);
                    // 40960 is 0xA000, which tests two bits at once; either bit leads to
                    // func_8012CB4C.
                    c.V0 = c.V1 & 40960;
                    if (c.V0 == 0)
                        c.V0 = c.V1 & 16384;
                    else {
                        c.V0 = c.V1 & 16384;
                        c.RA = (uint)0x8012D0BC;
                        func_8012CB4C(c, m);
                        goto L1;
                    }
                    if (c.V0 != 0) {
                        c.RA = (uint)0x8012D0D4;
                        func_8012CFF0(c, m);
                    }
                    else {
                        // This runs only while the flag at 0x800B0914 is 0. Once the flag is set,
                        // later frames stop here and animation 0xE9 is not restarted.
                        c.V0 = 2148204544;
                        c.V0 = a.ReadU32(c.V0 + 0x914);
                        if (c.V0 == 0) {
                            c.V0 = 2147942400;
                            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278);
                            c.V1 = 2147942400;
                            c.V1 = (uint)(short)a.ReadU16(c.V1 + 16474);
                            // Absolute difference of two signed 16-bit values. For example, 100
                            // and 97 give 3, which is under 4.
                            c.V0 = c.V0 - c.V1;
                            if ((int)c.V0 < 0) {
                                c.V0 = 0 - c.V0;
                            }
                            c.V0 = ((int)c.V0 < 4) ? 1u : 0;
                            if (c.V0 != 0) {
                                // While the two values are within 3 of each other, the counter at
                                // 0x800B0918 drops by one per frame. Only reaching exactly 0 sets
                                // the flag; a counter already at 0 wraps to 0xFFFFFFFF.
                                c.V0 = 2148204544;
                                c.V0 = a.ReadU32(c.V0 + 0x918);
                                c.V0 = c.V0 - 1;
                                c.At = 2148204544;
                                a.WriteU32(c.At + 0x918, c.V0);
                                if (c.V0 == 0) {
                                    c.V0 = 1;
                                    goto L0;
                                }
                                c.V0 = 1;
                            }
                            // Failing the counter path, bit 64 of 0x80072F20 sets the flag at
                            // once.
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU32(c.V0 + 12064);
                            c.V0 = c.V0 & 64;
                            if (c.V0 == 0) {
                                c.V0 = 1;
                                goto L1;
                            }
                            c.V0 = 1;
                            L0:
                            c.At = 2148204544;
                            a.WriteU32(c.At + 0x914, c.V0);
                            c.A0 = 0xE9;
                            c.RA = (uint)0x8012D168;
                            SetPlayerAnim(c, m);
                        }
                    }
                }
            }
            L1:
            c.RA = a.ReadU32(c.SP + 0x10);
            c.SP += 24;
        }
#endif
#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
        /// <summary>
        /// Uses the same priority scheme as func_8012D024 but without deceleration. The halfword at
        /// 0x800733EC chooses whether bit 0x8000 or bit 0x2000 leads to func_8012CB4C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void
        func_8012D178(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 12012);
            c.SP -= 24;
            c.V0 = c.V0 & 64;
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 16, c.RA);
            }
            else {
                a.WriteU32(c.SP + 16, c.RA);
                c.RA = (uint)0x8012D198;
                func_8012CCE4(c, m);
                goto L0;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.RA = (uint)0x8012D1C0;
                func_8012CFA8(c, m);
            }
            else {
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13292);
                if (c.V0 != 0) {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 + 12008);
                    c.V0 = c.V0 & 32768;
                }
                else {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 + 12008);
                    c.V0 = c.V0 & 8192;
                }
                if (c.V0 != 0) {
                    c.RA = (uint)0x8012D20C;
                    func_8012CB4C(c, m);
                }
                else {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 + 12068);
                    c.V0 = c.V0 & 64;
                    if (c.V0 == 0) {
                        c.V0 = 2863267840;
                    }
                    else {
                        c.V0 = 2863267840;
                        c.RA = (uint)0x8012D234;
                        func_8012CA64(c, m);
                        goto L0;
                    }
                    c.A0 = 2147745792;
                    c.A0 = a.ReadU32(c.A0 - 14140);
                    c.V0 = c.V0 | 43691;
                    // Multiplying by 0xAAAAAAAB and shifting the high word right by 2 gives the
                    // unsigned quotient by 6. For example, 13 gives 2 and 2*6 is 12, so nothing
                    // spawns, while 12 matches. An effect spawns only when the counter at
                    // 0x8003C8C4 is a multiple of 6, including 0.
                    UInt64 aMultU_c_s = (UInt64)c.A0 * (UInt64)c.V0;
                    c.LO = (uint)aMultU_c_s;
                    c.HI = (uint)(aMultU_c_s >> 32);
                    c.V1 = c.HI;
                    c.V1 = c.V1 >> 2;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    if (c.A0 != c.V0) {
                        c.A1 = 65536;
                    }
                    else {
                        c.A1 = 65536;
                        // Spawns effect 0x10045 from the entity pointer stored at 0x8006C3B8.
                        c.A1 = c.A1 | 69;
                        c.A0 = 2147942400;
                        c.A0 = a.ReadU32(c.A0 - 15432);
                        c.A2 = 0;
                        c.RA = (uint)0x8012D27C;
                        CreateEntFactoryFromEntity_dra(c, m);
                    }
                }
            }
            L0:
            c.RA = a.ReadU32(c.SP + 0x10);
            c.SP += 24;
        }
#endif
#if false // Left out of the build (see README): needs WolfFormFinished, which nothing defines
        /// <summary>
        /// Ends the transformation. S0 is saved because it carries the argument across the calls
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void
        func_8012D28C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2;
            c.RA = (uint)0x8012D2A4;
            func_80102CD8(c, m);
            c.A0 = 0x644;
            c.RA = (uint)0x8012D2AC;
            PlaySfx(c, m);
            // 0x800733E0 and 0x80072EF4 are zeroed and 32 is stored at 0x80072EFC before the
            // branch, so both paths leave them reset.
            c.V0 = 32;
            c.At = 2147942400;
            a.WriteU32(c.At + 13280, 0);
            c.At = 2147942400;
            a.WriteU32(c.At + 12028, c.V0);
            c.At = 2147942400;
            a.WriteU32(c.At + 12020, 0);
            if (c.S0 == 0) {
                c.V0 = 2;
            }
            else {
                // A nonzero argument stores 2 at 0x80072EEC and hands off to WolfFormFinished. It
                // returns without the scan or the speed changes.
                c.V0 = 2;
                c.At = 2147942400;
                a.WriteU32(c.At + 12012, c.V0);
                c.RA = (uint)0x8012D2E0;
                WolfFormFinished(c, m);
                goto L2;
            }
            // S0 becomes 1 only when no 36-byte record with index 3..6 or 10..13 at 0x80072CF0 has
            // bit 2 set.
            c.S0 = 0;
            c.V1 = 3;
            // 108 is 3*36, the byte offset of record 3; V1 and A0 advance together.
            c.A0 = 108;
            while (true) {
                Interrupts.Poll(c, m);
                c.At = 2147942400;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU32(c.At + 11504);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0) {
                    c.V0 = 7;
                    goto L0;
                }
                c.V0 = 7;
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < 7) ? 1u : 0;
                if (c.V0 == 0) break;
                c.A0 = c.A0 + 36;
            }
            c.A0 = c.A0 + 36;
            c.V0 = 7;
            // V1 equals 7 only when the first scan found nothing, and only then is the second
            // range checked.
            L0:
            if (c.V1 != c.V0) {
                c.V0 = 14;
            }
            else {
                c.V0 = 14;
                c.V1 = 10;
                // 360 is 10*36, the byte offset of record 10.
                c.A0 = 360;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.At = 2147942400;
                    c.At = c.At + c.A0;
                    c.V0 = a.ReadU32(c.At + 11504);
                    c.V0 = c.V0 & 2;
                    if (c.V0 != 0) {
                        c.V0 = 14;
                        goto L1;
                    }
                    c.V0 = 14;
                    c.V1 = c.V1 + 1;
                    c.V0 = ((int)c.V1 < 14) ? 1u : 0;
                    if (c.V0 == 0) break;
                    c.A0 = c.A0 + 36;
                }
                c.A0 = c.A0 + 36;
                c.V0 = 14;
            }
            L1:
            if (c.V1 == c.V0) {
                c.S0 = c.S0 + 1;
            }
            c.A0 = 65536;
            c.RA = (uint)0x8012D378;
            SetSpeedX_dra(c, m);
            c.A1 = 589824;
            c.A1 = c.A1 | 4;
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.A2 = 0;
            c.RA = (uint)0x8012D390;
            // Spawns effect 0x90004 from the same entity pointer at 0x8006C3B8.
            CreateEntFactoryFromEntity_dra(c, m);
            c.At = 2148204544;
            a.WriteU32(c.At + 0x914, 0);
            // With every record clear, this calls func_8012CED4 with speed 0x10000. Otherwise it
            // calls func_8012CFA8 with 0xFFFF0000, which is -0x10000.
            if (c.S0 != 0) {
                c.RA = (uint)0x8012D3A8;
                func_8012CED4(c, m);
                c.A0 = 65536;
            }
            else {
                c.RA = (uint)0x8012D3B8;
                func_8012CFA8(c, m);
                c.A0 = 4294901760;
            }
            c.RA = (uint)0x8012D3C4;
            SetSpeedX_dra(c, m);
            // Stores 0xFFFC8000, which is -0x38000 as a signed value, at 0x800733E4.
            c.V0 = 4294705152;
            c.V0 = c.V0 | 32768;
            c.At = 2147942400;
            a.WriteU32(c.At + 13284, c.V0);
            L2:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }
#endif
    }
}
