/*
 * Moves records in emulated memory through a register context. func_801C20A8 computes a new x and
 * y for the record at S1 and writes them back. BO6_RicEntityArmBrandishWhip and func_us_801C2688
 * refresh or tick the record at A0, and call DestroyEntity_bo6 when the halfword at 0x801D165E is
 * zero. State carries between calls in the record itself, such as the previous x and y at +124 and
 * +128 and a rate at +12. It also carries in the word at 0x801D0874, which func_801C20A8 fills
 * from S4 and BO6_RicEntityArmBrandishWhip reads as a table index. func_801C20A8 and func_801C248C
 * need a 136-byte frame set up by their caller, and they release it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_bo6 {

        /// <summary>
        /// Expects S1 to point at the record whose x and y words are at +0 and +4, FP to choose the
        /// mode and S3/S5 to hold an anchor point. S4 and S7 as left on entry are also used, and
        /// RA, FP and S0 to S7 are reloaded from SP+96..SP+132 at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C20A8(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            // A2 keeps the halfword at +140 until the ring test at L2; only the FP >= 8 branch
            // overwrites it.
            c.A2 = ps.ReadU16(c.S1 + 140);
            // S6 and T0 are x and y before this call; T0 is parked at SP+56 because T0 is reused
            // and L3 still needs the old y.
            c.S6 = ps.ReadU32(c.S1);
            c.T0 = ps.ReadU32(c.S1 + 4);
            c.V0 = c.FP;
            if (c.V0 != 0) {
                ps.WriteU32(c.SP + 56, c.T0);
            }
            else {
                // FP of zero snaps the record to (S3, S5) and skips all motion.
                ps.WriteU32(c.SP + 56, c.T0);
                ps.WriteU32(c.S1, c.S3);
                ps.WriteU32(c.S1 + 4, c.S5);
                goto L3;
            }
            // Signed compare, so a negative FP also takes the 1..7 path.
            c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
            if (c.V0 == 0) {
                // FP >= 8: the position becomes the midpoint of the word pairs at S1-1504/-1500
                // and S1-1316/-1312, and S7 is taken from S1-1312.
                c.S0 = ps.ReadU32(c.S1 - 1504);
                c.A2 = ps.ReadU32(c.S1 - 1500);
                c.A3 = ps.ReadU32(c.S1 - 1316);
                c.S7 = ps.ReadU32(c.S1 - 1312);
                c.V0 = c.S0 + c.A3;
                // Adding the sign bit before the arithmetic shift halves toward zero: 7 gives 3,
                // and -7 gives -6 >> 1 = -3.
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU32(c.S1, c.V0);
                c.V0 = c.A2 + c.S7;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
            }
            else {
                // dx and dy are measured against the x and y that the previous call stored at +124
                // and +128 in L3.
                c.V0 = ps.ReadU32(c.S1 + 124);
                c.V1 = ps.ReadU32(c.S1 + 128);
                c.T0 = ps.ReadU32(c.SP + 56);
                c.A3 = c.S6 - c.V0;
                c.S7 = c.T0 - c.V1;
                c.V1 = ps.ReadU16(c.S1 + 44);
                c.V0 = 1;
                // When +44 is not 1, control skips the rate-dependent block and adds 3*dx/4 and
                // 3*dy/4, rounded toward zero.
                if (c.V1 != c.V0) {
                    c.V0 = c.A3 << 1;
                }
                else {
                    c.V0 = c.A3 << 1;
                    // +44 equal to 1: three steps keyed on the word at +12 each add a share of
                    // (dx, dy). From 0 to 32767 the full dx, dy is added, from 32768 to 81919
                    // 15/16 of it, and above 81919 (unsigned) 13/16.
                    c.V1 = ps.ReadU32(c.S1 + 12);
                    c.V0 = 32767;
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V1 = c.A3 + c.S6;
                    }
                    else {
                        c.V1 = c.A3 + c.S6;
                        c.V0 = ps.ReadU32(c.S1 + 4);
                        ps.WriteU32(c.S1, c.V1);
                        c.V0 = c.S7 + c.V0;
                        ps.WriteU32(c.S1 + 4, c.V0);
                    }
                    c.V0 = ps.ReadU32(c.S1 + 12);
                    // Subtracting 32768 and comparing unsigned against 49151 tests 32768 <= +12 <=
                    // 81919 in one step; smaller values wrap to huge numbers and fail.
                    c.V1 = 0xFFFF8000;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 49151;
                    c.V1 = (uint)(((uint)c.V1 < (uint)c.V0) ? 1 : 0);
                    if (c.V1 != 0) {
                        c.V0 = 65536;
                    }
                    else {
                        c.V0 = 65536;
                        // 15*dx is built as (dx << 4) - dx; adding 15 for negatives divides by 16
                        // toward zero, e.g. dx = -4: -60 + 15 = -45 >> 4 = -3.
                        c.V0 = c.A3 << 4;
                        c.A0 = c.V0 - c.A3;
                        c.V0 = c.S7 << 4;
                        if ((int)c.A0 < 0) {
                            c.A0 = c.A0 + 15;
                        }
                        c.A1 = c.V0 - c.S7;
                        c.V1 = ps.ReadU32(c.S1);
                        c.V0 = (uint)((int)c.A0 >> 4);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU32(c.S1, c.V0);
                        if ((int)c.A1 < 0) {
                            c.A1 = c.A1 + 15;
                        }
                        c.V1 = ps.ReadU32(c.S1 + 4);
                        c.V0 = (uint)((int)c.A1 >> 4);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU32(c.S1 + 4, c.V0);
                        c.V0 = 65536;
                    }
                    c.V1 = ps.ReadU32(c.S1 + 12);
                    // 65536 | 16383 = 81919; values of +12 up to this bound jump straight to L1.
                    c.V0 = c.V0 | 16383;
                    c.V0 = (uint)(((uint)c.V0 < (uint)c.V1) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = c.A3 << 1;
                        goto L1;
                    }
                    // 13*dx is built as ((dx*2 + dx) << 2) + dx and is rounded toward zero the
                    // same way.
                    c.V0 = c.A3 << 1;
                    c.V0 = c.V0 + c.A3;
                    c.V0 = c.V0 << 2;
                    c.A0 = c.V0 + c.A3;
                    c.V0 = c.S7 << 1;
                    if ((int)c.A0 < 0) {
                        c.A0 = c.A0 + 15;
                    }
                    c.V0 = c.V0 + c.S7;
                    c.V0 = c.V0 << 2;
                    c.A1 = c.V0 + c.S7;
                    c.V1 = ps.ReadU32(c.S1);
                    c.V0 = (uint)((int)c.A0 >> 4);
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU32(c.S1, c.V0);
                    if ((int)c.A1 < 0) {
                        c.A1 = c.A1 + 15;
                    }
                    c.V1 = ps.ReadU32(c.S1 + 4);
                    c.V0 = (uint)((int)c.A1 >> 4);
                    goto L0;
                }
                // Three-quarter step: (2*dx + dx) / 4 toward zero, e.g. dx = 8 moves x by 6, and
                // dx = -5 moves it by -3.
                c.V0 = c.V0 + c.A3;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 + c.S6;
                ps.WriteU32(c.S1, c.V0);
                c.V0 = c.S7 << 1;
                c.V0 = c.V0 + c.S7;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 3;
                }
                c.V1 = ps.ReadU32(c.S1 + 4);
                c.V0 = (uint)((int)c.V0 >> 2);
            L0:
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.S1 + 4, c.V0);
            L1:
                c.V0 = 458752;
                c.V1 = ps.ReadU32(c.S1 + 12);
                c.V0 = c.V0 | 65535;
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0) {
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.A2 << 16;
                        goto L2;
                    }
                    c.V0 = c.A2 << 16;
                }
                c.V0 = c.V1 + 0xA00;
                ps.WriteU32(c.S1 + 12, c.V0);
                c.V0 = c.A2 << 16;
            L2:
                c.S2 = (uint)((int)c.V0 >> 16);
                long s12 = (long)(int)c.S2 * (long)(int)c.S2;
                c.LO = (uint)(s12);
                c.HI = (uint)(s12 >> 32);
                c.A0 = ps.ReadU32(c.S1 + 4);
                c.V0 = ps.ReadU32(c.S1 + 12);
                // y advances by the word at +12 and x by the word at +8 before the bound test.
                c.A0 = c.A0 + c.V0;
                c.A1 = c.LO;
                c.A2 = c.A0 - c.S5;
                c.V0 = (uint)((int)c.A2 >> 16);
                // d * (d >> 16) keeps the low 32 bits of the product before >> 16; an offset of
                // 0x50000 gives 0x50000*5 >> 16 = 25.
                long m15 = (long)(int)c.A2 * (long)(int)c.V0;
                c.LO = (uint)(m15);
                c.HI = (uint)(m15 >> 32);
                c.V1 = ps.ReadU32(c.S1 + 8);
                c.V0 = ps.ReadU32(c.S1);
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.S1, c.V0);
                c.V0 = ps.ReadU32(c.S1);
                c.V1 = c.LO;
                c.S0 = c.V0 - c.S3;
                c.V0 = (uint)((int)c.S0 >> 16);
                long m16 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)(m16);
                c.HI = (uint)(m16 >> 32);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V1 + c.V0;
                // Example: +140 = 1024 gives 1048576 >> 16 = 16, while an x offset of 0x50000 with
                // zero y offset gives 25, so 16 < 25 and the point is pulled back. Otherwise the
                // new y is stored and control goes to L3.
                c.A1 = (uint)(((int)c.A1 < (int)c.V1) ? 1 : 0);
                if (c.A1 == 0) {
                    ps.WriteU32(c.S1 + 4, c.A0);
                    goto L3;
                }
                ps.WriteU32(c.S1 + 4, c.A0);
                // The y offset goes to ratan2 negated, with the x offset as the second argument,
                // and the rsin term is negated again on output, so y is mirrored the same way both
                // times. The result is cut to a signed 16-bit value for rcos and rsin.
                c.A0 = (uint)(0 - c.A2);
                c.A1 = c.S0;
                c.RA = 0x801C22FC;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801C230C;
                SoTN_main.rcos(c, m);
                // New x = S3 + ((rcos result * S2) >> 4), and new y = S5 + ((-(rsin result * S2))
                // >> 4), both from the angle in S0.
                long m17 = (long)(int)c.V0 * (long)(int)c.S2;
                c.LO = (uint)(m17);
                c.HI = (uint)(m17 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.S0 = (uint)((int)c.V0 >> 4);
                c.RA = 0x801C2320;
                SoTN_main.rsin(c, m);
                long m18 = (long)(int)c.V0 * (long)(int)c.S2;
                c.LO = (uint)(m18);
                c.HI = (uint)(m18 >> 32);
                c.V0 = c.S3 + c.S0;
                ps.WriteU32(c.S1, c.V0);
                c.V0 = c.LO;
                c.V0 = (uint)(0 - c.V0);
                c.A2 = (uint)((int)c.V0 >> 4);
                c.V0 = c.S5 + c.A2;
            }
            // Stores y for the FP >= 8 and pull-back paths; the other paths have already written
            // +4 and jumped past this.
            ps.WriteU32(c.S1 + 4, c.V0);

            L3:
            ps.WriteU32(c.S1 + 124, c.S6);
            c.T0 = ps.ReadU32(c.SP + 56);
            c.V0 = ps.ReadU32(c.S1);
            c.V1 = ps.ReadU32(c.S1 + 4);
            ps.WriteU32(c.S1 + 128, c.T0);
            ps.WriteU32(c.S1 + 160, c.S7);
            ps.WriteU32(c.S1 + 152, c.V0);
            if (c.FP != 0) goto L19;
                // Only when FP is 0 are S4 and the word at +136 published to 0x801D0874 and
                // 0x801D0878.
                ps.WriteU32(c.S1 + 156, c.V1);
                c.V0 = ps.ReadU32(c.S1 + 136);
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x874, c.S4);
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x878, c.V0);
            goto L20;
            L19:
                ps.WriteU32(c.S1 + 156, c.V1);
            L20:
            c.A0 = ps.ReadU32(c.S1 + 100);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0) {
                c.V1 = 0x800000;
                goto L23;
            }
                c.V1 = 0x800000;
                c.V0 = ps.ReadU32(c.S1 + 52);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto L24;
                c.V0 = c.A0 << 1;
            goto L25;
            L24:
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                // Copies the halfwords at +2, +6, +126 and +130 into the linked record at +8, +10,
                // +20 and +22.
                c.A0 = ps.ReadU16(c.S1 + 2);
                c.A1 = c.V0 + c.V1;
                ps.WriteU16(c.A1 + 8, (ushort)(c.A0));
                c.V0 = ps.ReadU16(c.S1 + 6);
                ps.WriteU16(c.A1 + 10, (ushort)(c.V0));
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 126);
                ps.WriteU16(c.A1 + 20, (ushort)(c.V0));
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130);
                ps.WriteU16(c.A1 + 22, (ushort)(c.V0));
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16(c.V1 + 0x6328);
                c.V0 = 4;
                // +38 gets the halfword at 0x800762FC plus 4 when the halfword at 0x80076328 is 4,
                // else plus 2.
                if (c.V1 == c.V0) {
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU16(c.V0 + 0x62FC);
                    c.V0 = c.V0 + 4;
                goto L26;
                }
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x62FC);
                c.V0 = c.V0 + 2;
            L26:
            ps.WriteU16(c.A1 + 38, (ushort)(c.V0));
            L25:
            L23:
            c.T0 = ps.ReadU16(c.SP + 64);
            if (c.T0 == 0) goto L27;
                c.V1 = c.FP;
                c.V0 = 7;
                // FP of 7 skips the rsin write and the +24/+25 updates but still sets +22.
                if (c.V1 == c.V0) {
                    c.V0 = c.V1 << 1;
                    goto L28;
                }
                c.V0 = c.V1 << 1;
                c.A0 = 0x80040000;
                // The angle is ((word at 0x8003C8C4 >> 2) & 7) plus the halfword at 0x801827D8 +
                // 2*FP. << 25 then arithmetic >> 16 keeps its low 7 bits as a signed value times
                // 512: 3 gives 1536, and 64 gives -32768.
                c.A0 = ps.ReadU32(c.A0 - 0x373C);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x27D8);
                c.A0 = c.A0 >> 2;
                c.A0 = c.A0 & 7;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 25;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801C2464;
                SoTN_main.rsin(c, m);
                // The rsin result >> 6, minus 128, is stored as a byte at +108, so only its low 8
                // bits survive.
                c.V0 = (uint)((int)c.V0 >> 6);
                c.V0 = c.V0 - 128;
                ps.WriteU8(c.S1 + 108, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S1 + 25);
                c.V1 = 48;
                ps.WriteU8(c.S1 + 24, (byte)(c.V1));
                c.V0 = c.V0 | 8;
                ps.WriteU8(c.S1 + 25, (byte)(c.V0));
            L28:
                c.V0 = 33120;
                ps.WriteU16(c.S1 + 22, (ushort)(c.V0));
            goto L29;
            L27:
                c.V1 = c.FP;
            L29:
            c.RA = ps.ReadU32(c.SP + 132);
            c.FP = ps.ReadU32(c.SP + 128);
            c.S7 = ps.ReadU32(c.SP + 124);
            c.S6 = ps.ReadU32(c.SP + 120);
            c.S5 = ps.ReadU32(c.SP + 116);
            c.S4 = ps.ReadU32(c.SP + 112);
            c.S3 = ps.ReadU32(c.SP + 108);
            c.S2 = ps.ReadU32(c.SP + 104);
            c.S1 = ps.ReadU32(c.SP + 100);
            c.S0 = ps.ReadU32(c.SP + 96);
            c.SP = c.SP + 136;
        }

        /// <summary>
        /// Only reloads RA, FP and S0 to S7 from a 136-byte frame at SP and pops it, so SP must
        /// point at a frame with that layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C248C(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.RA = ps.ReadU32(c.SP + 132);
            c.FP = ps.ReadU32(c.SP + 128);
            c.S7 = ps.ReadU32(c.SP + 124);
            c.S6 = ps.ReadU32(c.SP + 120);
            c.S5 = ps.ReadU32(c.SP + 116);
            c.S4 = ps.ReadU32(c.SP + 112);
            c.S3 = ps.ReadU32(c.SP + 108);
            c.S2 = ps.ReadU32(c.SP + 104);
            c.S1 = ps.ReadU32(c.SP + 100);
            c.S0 = ps.ReadU32(c.SP + 96);
            c.SP = c.SP + 136;
        }

        /// <summary>
        /// Updates the record at A0. If the halfword at 0x801D165E is zero, it calls
        /// DestroyEntity_bo6 with A0 unchanged and stops. Otherwise it refreshes +20, +86, +0 and
        /// +4 from globals, with one-time setup when +44 is zero. A 24-byte frame keeps RA across
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityArmBrandishWhip(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = ps.ReadU16(c.V0 + 0x165E);
            c.SP = c.SP - 24;
            if (c.V0 != 0) goto L0;
                ps.WriteU32(c.SP + 16, c.RA);
                c.RA = 0x801C24DC;
                DestroyEntity_bo6(c, m);
            goto L1;
            L0:
                ps.WriteU32(c.SP + 16, c.RA);
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x62EC;
                // The halfword at 0x800762EC is written to +20 and later selects between the two
                // tables of each pair.
                c.V0 = ps.ReadU16(c.A1);
                c.V1 = ps.ReadU16(c.A0 + 44);
            if (c.V1 == 0) goto L2;
                ps.WriteU16(c.A0 + 20, (ushort)(c.V0));
            goto L3;
            L2:
                ps.WriteU16(c.A0 + 20, (ushort)(c.V0));
                // Setup when +44 is zero writes +52, +84 (0x8003 after truncation to 16 bits),
                // +90, +22 and +36 (halfword at 0x800762FC plus 2); nothing here changes +44.
                c.V0 = 0x18000000;
                ps.WriteU32(c.A0 + 52, c.V0);
                c.V0 = 0xFFFF8003;
                ps.WriteU16(c.A0 + 84, (ushort)(c.V0));
                c.V0 = 36;
                ps.WriteU16(c.A0 + 90, (ushort)(c.V0));
                c.V0 = 33312;
                ps.WriteU16(c.A0 + 22, (ushort)(c.V0));
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x62FC);
                c.V0 = c.V0 + 2;
                ps.WriteU16(c.A0 + 36, (ushort)(c.V0));
            L3:
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16(c.V1 + 0x6304);
                c.V0 = 3;
                if (c.V1 == c.V0) goto L4;
                c.V0 = 1;
                if (c.V1 == c.V0) goto L5;
                c.V0 = ps.ReadU16(c.A1);
                if (c.V0 == 0) goto L11;
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x874);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x285C);
                ps.WriteU16(c.A0 + 86, (ushort)(c.V0));
                goto L6;
            L11:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x874);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x2848);
                ps.WriteU16(c.A0 + 86, (ushort)(c.V0));
                goto L6;
            L4:
                c.V0 = 1;
                c.V0 = ps.ReadU16(c.A1);
            if (c.V0 == 0) goto L7;
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x874);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x280C);
                ps.WriteU16(c.A0 + 86, (ushort)(c.V0));
            goto L8;
            L7:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x874);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x27F8);
                ps.WriteU16(c.A0 + 86, (ushort)(c.V0));
            L8:
            goto L6;
            L5:
                c.V0 = ps.ReadU16(c.A1);
                if (c.V0 == 0) goto L9;
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x874);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x2834);
                ps.WriteU16(c.A0 + 86, (ushort)(c.V0));
            goto L6;
            L9:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x874);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x2820);
                ps.WriteU16(c.A0 + 86, (ushort)(c.V0));
            L6:
            c.V0 = 0x80070000;
            // On every path that does not destroy the record, +0 and +4 take the words at
            // 0x800762D8 and 0x800762DC.
            c.V0 = ps.ReadU32(c.V0 + 0x62D8);
            ps.WriteU32(c.A0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 0x62DC);
            ps.WriteU32(c.A0 + 4, c.V0);
            L1:
            c.RA = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Ticks the counter at +82 of the record at A0 and destroys the record when the halfword
        /// at 0x801D165E is zero or the counter reaches 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C2688(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = ps.ReadU16(c.V0 + 0x165E);
            c.SP = c.SP - 24;
            if (c.V0 == 0) goto L0;
                ps.WriteU32(c.SP + 16, c.RA);
                c.V0 = ps.ReadU16(c.A0 + 44);
            if (c.V0 != 0) goto L1;
                c.V0 = 0x18000000;
                ps.WriteU32(c.A0 + 52, c.V0);
            L1:
                c.V0 = ps.ReadU16(c.A0 + 48);
                c.V0 = c.V0 & 0xFF00;
            if (c.V0 != 0) goto L2;
                c.V0 = (uint)(short)ps.ReadU16(c.A0 + 82);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                // The record index v comes from the signed halfword table at 0x80182870, indexed
                // by +82. 188*v is built as (((v*2 + v) << 4) - v) << 2, e.g. v = 2 gives 376; 188
                // is also the gap between S1-1504 and S1-1316 in func_801C20A8.
                c.V1 = (uint)(short)ps.ReadU16(c.At + 0x2870);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 33344;
                c.At = 0x80070000;
                c.At = c.At + c.V0;
                ps.WriteU16(c.At + 0x33EE, (ushort)(c.V1));
            L2:
                c.V0 = (uint)(short)ps.ReadU16(c.A0 + 82);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)ps.ReadU16(c.At + 0x2870);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 4;
                c.At = 0x80070000;
                c.At = c.At + c.V0;
                // Every call that keeps the record writes 4 to the halfword 0x8E bytes further
                // into the same record (0x8007347C + 188*v).
                ps.WriteU16(c.At + 0x347C, (ushort)(c.V1));
                c.V0 = ps.ReadU16(c.A0 + 82);
                c.V1 = 15;
                // +82 is incremented as 16 bits and compared sign-extended. Starting from 0, the
                // call using entry 14 raises it to 15 and destroys the record, so table entries 0
                // to 14 are used.
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.A0 + 82, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 == c.V1) goto L3;
            goto L4;
            L0:
                ps.WriteU32(c.SP + 16, c.RA);
            L3:
                c.RA = 0x801C276C;
                DestroyEntity_bo6(c, m);
            L4:
            c.RA = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C277C(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C2784(CpuContext c, IMemory m) {
        }
    }
}
