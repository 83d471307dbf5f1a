/*
 * Fills a chain of linked records, each with its link word at offset 0, with vertex bytes and
 * fixed halfwords, and returns the next link in V0. When A0 is zero it fills one record: it takes
 * one endpoint of a segment from a 52-byte entry chosen through one of two index tables, and the
 * point halfway along that segment. Otherwise it fills four records forming concentric bands 8
 * units wide between two angles. Those angles come from a 16-entry table of 20-byte rows, and the
 * points are placed with rcos and rsin. Registers S0–S7 and RA are saved in a 0x38-byte frame and
 * restored on both exits.
 */
using Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using f32 = System.Single;
using f64 = System.Double;

namespace Recompiled {
    public static partial class SoTN_rbo5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80121F58_rbo5(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            long p;
            c.SP -= 0x38;
            a.WriteU32(c.SP + 0x14, c.S1);
            // S1 walks the record chain, starting at the record passed in A2, and is advanced
            // through each record's offset-0 link after it is filled.
            c.S1 = c.A2;
            a.WriteU32(c.SP + 0x30, c.RA);
            a.WriteU32(c.SP + 0x2C, c.S7);
            a.WriteU32(c.SP + 0x28, c.S6);
            a.WriteU32(c.SP + 0x24, c.S5);
            a.WriteU32(c.SP + 0x20, c.S4);
            a.WriteU32(c.SP + 0x1C, c.S3);
            a.WriteU32(c.SP + 0x18, c.S2);
            // A nonzero A0 selects the four-band path; zero selects the single-record path below,
            // which saves S0 only after this branch.
            if (c.A0 != 0) {
                goto L_80121F98;
            }
            a.WriteU32(c.SP + 0x10, c.S0);
            // Only the low halfword of A3 is tested. Nonzero uses the table at +8228 with the
            // entry's vertices in stored order; zero uses the table at +8260 with the two vertices
            // swapped.
            c.V0 = c.A3 << 16;
            if (c.V0 == 0) {
                goto L_80121FF0;
            }
            // A1>>1 picks the table word, so A1 values 4 and 5 both read entry 2 at byte offset 8.
            c.V0 = (uint)((int)c.A1 >> 1);
            c.V0 = c.V0 << 2;
            c.At = (uint)0x80180000;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU32(c.At + 8228);
            // Multiplies the table value by 52 as ((v*3)<<2 + v)<<2. For example, value 3 gives
            // 156 bytes past 0x801D34D8.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = (uint)0x801D0000;
            c.V1 = c.V1 + 13528;
            c.A2 = c.V0 + c.V1;
            // T0/A3 hold the near endpoint (x at +12, y at +13) and T2/T1 the far one (+24/+25).
            c.T0 = a.ReadU8(c.A2 + 12);
            c.T2 = a.ReadU8(c.A2 + 24);
            c.A3 = a.ReadU8(c.A2 + 13);
            c.T1 = a.ReadU8(c.A2 + 25);
            goto L_80122028;
            L_80121FF0:
            c.V0 = (uint)((int)c.A1 >> 1);
            c.V0 = c.V0 << 2;
            c.At = (uint)0x80180000;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU32(c.At + 8260);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = (uint)0x801D0000;
            c.V1 = c.V1 + 13528;
            c.A2 = c.V0 + c.V1;
            // This path reads the same bytes, but the near and far endpoints are swapped.
            c.T0 = a.ReadU8(c.A2 + 24);
            c.T2 = a.ReadU8(c.A2 + 12);
            c.A3 = a.ReadU8(c.A2 + 25);
            c.T1 = a.ReadU8(c.A2 + 13);
            L_80122028:
            c.V1 = a.ReadU8(c.A2 + 12);
            c.V0 = a.ReadU8(c.A2 + 24);
            c.A0 = a.ReadU8(c.A2 + 25);
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU8(c.A2 + 13);
            c.V0 = c.V0 + c.A0;
            c.A0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.A1 & 0x1;
            // Even A1 keeps the near endpoint and puts the midpoint second; odd A1 puts the
            // midpoint first and the far endpoint second, so consecutive A1 values fill the two
            // halves of the segment.
            if (c.V0 == 0) {
                c.V1 = (uint)((int)c.V1 >> 1);
                goto L_8012204C;
            } else {
                c.V1 = (uint)((int)c.V1 >> 1);
                c.T0 = c.V1;
                c.V1 = c.T2;
                c.A3 = c.A0;
                c.A0 = c.T1;
            }
            L_8012204C:
            a.WriteU8(c.S1 + 12, (byte) c.T0);
            a.WriteU8(c.S1 + 13, (byte) c.A3);
            a.WriteU8(c.S1 + 24, (byte) c.V1);
            a.WriteU8(c.S1 + 25, (byte) c.A0);
            // Bytes 36/37 of the entry are copied to both +36/+37 and +48/+49, so the record's
            // last two points coincide.
            c.V0 = a.ReadU8(c.A2 + 36);
            a.WriteU8(c.S1 + 36, (byte) c.V0);
            a.WriteU8(c.S1 + 48, (byte) c.V0);
            c.V0 = a.ReadU8(c.A2 + 37);
            a.WriteU8(c.S1 + 37, (byte) c.V0);
            a.WriteU8(c.S1 + 49, (byte) c.V0);
            c.V1 = 0x80070000;
            // The halfword at 0x8007632C is read sign-extended; 0xF selects 0x118 for +26, and any
            // other value selects 0x10.
            c.V1 = (uint)(short) a.ReadU16(c.V1 + 0x632C);
            c.V0 = 0xF;
            if (c.V1 != c.V0) {
                c.V0 = 0x10;
                goto L_80122110;
            }
            c.V0 = 0x10;
            c.V0 = 0x118;
            L_80122110:
            a.WriteU16(c.S1 + 26, (ushort) c.V0);
            c.V0 = 0x20F;
            a.WriteU16(c.S1 + 14, (ushort) c.V0);
            c.V0 = 0x80070000;
            // The halfword at 0x800762FC plus 2 goes to +38; the four-band path uses plus 4.
            c.V0 = (ushort) a.ReadU16(c.V0 + 0x62FC);
            c.V1 = 0x537;
            a.WriteU16(c.S1 + 50, (ushort) c.V1);
            c.V0 = c.V0 + 2;
            a.WriteU16(c.S1 + 38, (ushort) c.V0);
            // The record's link becomes both the new S1 and the return value.
            c.S1 = a.ReadU32(c.S1 + 0x0);
            c.V0 = c.S1;
            goto L_80122534;
            L_80121F98:
            a.WriteU32(c.SP + 0x10, c.S0);
            // A0 is the next table index. Rows are 20 bytes (A1*5*4), and the halfword at +0x3380
            // gives the starting angle.
            c.A0 = c.A1 + 1;
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.At = (uint)0x801D0000;
            c.At = c.At + c.V0;
            c.V0 = (ushort) a.ReadU16(c.At + 0x3380);
            // Turns A0 into a signed remainder modulo 16. Negative values get 15 added before the
            // shift pair truncates them; for A1=15, A0=16 gives 16-16 = 0, wrapping to row 0.
            if ((int)c.A0 >= 0) {
                c.V1 = c.A0;
                goto L_80121FCC;
            } else {
                c.V1 = c.A0;
            }
            c.V1 = c.A1 + 16;
            L_80121FCC:
            c.S3 = 0;
            c.V0 = c.V0 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S7 = 0xFFFFFFA0;
            c.V1 = (uint)((int)c.V1 >> 4);
            c.V1 = c.V1 << 4;
            c.V1 = c.A0 - c.V1;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = (uint)0x801D0000;
            c.At = c.At + c.V0;
            c.S4 = (uint)(short) a.ReadU16(c.At + 0x3380);
            c.S6 = 0xFF;
            c.S2 = 8;
            L_8012203C:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each x is ((rcos(angle)>>4)*radius>>8)+96. If rcos returns 4096, radius 8 gives
            // (256*8)>>8 = 8, so the x byte is 104.
            c.A0 = c.S5;
            c.RA = 0x801CE22C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            p = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            c.A0 = c.S5;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 96;
            a.WriteU8(c.S1 + 12, (byte) c.V0);
            c.RA = 0x801CE24C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            p = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            // Each y is -96 minus the scaled sine. As a byte this is 160 minus the value modulo
            // 256, so a zero sine stores 160.
            c.V0 = c.S7 - c.V0;
            a.WriteU8(c.S1 + 13, (byte) c.V0);
            c.RA = 0x801CE26C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            p = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 96;
            a.WriteU8(c.S1 + 24, (byte) c.V0);
            c.RA = 0x801CE28C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            p = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 - c.V0;
            a.WriteU8(c.S1 + 25, (byte) c.V0);
            c.V0 = 3;
            // Only on the fourth band, with outer radius 32, is any outer coordinate byte below 4
            // replaced with 0xFF.
            if (c.S3 != c.V0) {
                goto L_80122168;
            }
            c.V0 = a.ReadU8(c.S1 + 12);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_80122114;
            }
            a.WriteU8(c.S1 + 12, (byte) c.S6);
            L_80122114:
            c.V0 = a.ReadU8(c.S1 + 24);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_80122130;
            }
            a.WriteU8(c.S1 + 24, (byte) c.S6);
            L_80122130:
            c.V0 = a.ReadU8(c.S1 + 13);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_8012214C;
            }
            a.WriteU8(c.S1 + 13, (byte) c.S6);
            L_8012214C:
            c.V0 = a.ReadU8(c.S1 + 25);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_80122168;
            }
            a.WriteU8(c.S1 + 25, (byte) c.S6);
            L_80122168:
            c.A0 = c.S5;
            c.RA = 0x801CE318;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            // The inner radius S0 = S3*8 trails the outer by 8, so the first band's inner points
            // sit at radius 0, at (96,160).
            c.S0 = c.S3 << 3;
            p = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            c.A0 = c.S5;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 96;
            a.WriteU8(c.S1 + 36, (byte) c.V0);
            c.RA = 0x801CE33C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            p = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 - c.V0;
            a.WriteU8(c.S1 + 37, (byte) c.V0);
            c.RA = 0x801CE35C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            p = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 96;
            a.WriteU8(c.S1 + 48, (byte) c.V0);
            c.RA = 0x801CE37C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            p = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
            // S3 is incremented here, before the loop test. S0 already holds the radius for this
            // band, so the inner y written at +49 still uses the old count.
            c.S3 = c.S3 + 1;
            c.V0 = 0x18;
            a.WriteU16(c.S1 + 26, (ushort) c.V0);
            c.V0 = 0x20F;
            a.WriteU16(c.S1 + 14, (ushort) c.V0);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 - c.V0;
            a.WriteU8(c.S1 + 49, (byte) c.V0);
            c.V1 = 0x80070000;
            c.V1 = (ushort) a.ReadU16(c.V1 + 0x62FC);
            c.V0 = 0x537;
            a.WriteU16(c.S1 + 50, (ushort) c.V0);
            c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
            // The loop writes 0x18 at +26 unconditionally, unlike the single-record path's
            // 0x10/0x118 choice, and writes the 0x800762FC halfword plus 4 at +38.
            c.V1 = c.V1 + 4;
            a.WriteU16(c.S1 + 38, (ushort) c.V1);
            c.S1 = a.ReadU32(c.S1 + 0x0);
            // The loop ends after four records. V0 returns the link of the fourth, which is the
            // first record left unfilled.
            if (c.V0 == 0) {
                goto L_80122528;
            }
            c.S2 = c.S2 + 8;
            goto L_8012203C;
            L_80122528:
            c.S2 = c.S2 + 8;
            c.V0 = c.S1;
            L_80122534:
            c.RA = a.ReadU32(c.SP + 0x30);
            c.S7 = a.ReadU32(c.SP + 0x2C);
            c.S6 = a.ReadU32(c.SP + 0x28);
            c.S5 = a.ReadU32(c.SP + 0x24);
            c.S4 = a.ReadU32(c.SP + 0x20);
            c.S3 = a.ReadU32(c.SP + 0x1C);
            c.S2 = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x38;
        }
    }
}
