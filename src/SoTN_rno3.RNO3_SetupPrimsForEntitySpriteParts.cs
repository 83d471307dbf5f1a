/*
 * Builds one textured quad per part of an entity's sprite. A halfword at entity +86 picks a
 * pointer from a table. That pointer leads to a signed halfword count followed by 22-byte part
 * records. Each part fills the primitive at A1, then A1 moves to the next primitive through the
 * pointer stored at that primitive's offset 0. Quad positions combine the entity's halfwords at +2
 * and +6 with the part's offsets and are mirrored when entity +20 is nonzero. Texture bytes are
 * trimmed by flag bits and swapped for flips, and V0 returns the first primitive left unfilled.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_SetupPrimsForEntitySpriteParts(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
            c.T4 = c.A0;
            // The index is sign-extended and then shifted left by two, so each table entry is a
            // 32-bit pointer.
            c.V0 = (uint)(short)pm.ReadU16(c.T4 + 86);
            c.SP = c.SP - 8;
            c.V0 = (uint)((int)(c.V0) << (int)(2));
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.T5 = pm.ReadU32(c.At - 6320);
            c.T6 = 0;
            c.T7 = (uint)(short)pm.ReadU16(c.T5);
            // With a count of zero or less, no primitive is touched and V0 returns A1 unchanged.
            if ((int)c.T7 <= 0) {
                c.T5 = c.T5 + 2;
                goto L_80018F40;
            }
            c.T5 = c.T5 + 2;
            // T5 addresses the part's flags halfword and T3 sits 20 bytes further on. T3-18
            // through T3 therefore reach the record's fields at +2 to +20, and both pointers step
            // by 22 per part.
            c.T3 = c.T5 + 20;
        L_80018C74:
            Interrupts.Poll(c, m);
            c.V1 = pm.ReadU16(c.T3 - 18);
            c.T0 = pm.ReadU16(c.T3 - 16);
            c.T1 = pm.ReadU16(c.T3 - 14);
            c.A3 = pm.ReadU16(c.T5);
            c.T2 = pm.ReadU16(c.T3 - 12);
            // Flag bits 4 and 16 each take one off the width; bit 4 also shifts the x offset by
            // one when bit 2 is set, and bit 16 does so when bit 2 is clear. Bits 8 and 32 do the
            // same for the height and y offset, keyed on bit 1.
            c.V0 = c.A3 & 4;
            if (c.V0 == 0) {
                c.V0 = c.A3 & 2;
                goto L_80018CA0;
            }
            c.V0 = c.A3 & 2;
            if (c.V0 != 0) {
                c.V1 = c.V1 + 1;
            }
            c.T1 = c.T1 - 1;
        L_80018CA0:
            c.V0 = c.A3 & 8;
            if (c.V0 == 0) {
                c.V0 = c.A3 & 1;
                goto L_80018CC8;
            }
            c.V0 = c.A3 & 1;
            if (c.V0 != 0) {
                c.T0 = c.T0 + 1;
            }
            c.T2 = c.T2 - 1;
        L_80018CC8:
            c.V0 = c.A3 & 16;
            if (c.V0 == 0) {
                c.V0 = c.A3 & 2;
                goto L_80018CF0;
            }
            c.V0 = c.A3 & 2;
            if (c.V0 == 0) {
                c.V1 = c.V1 + 1;
            }
            c.T1 = c.T1 - 1;
        L_80018CF0:
            c.V0 = c.A3 & 32;
            if (c.V0 == 0) {
                c.V0 = c.A3 & 1;
                goto L_80018D18;
            }
            c.V0 = c.A3 & 1;
            if (c.V0 == 0) {
                c.T0 = c.T0 + 1;
            }
            c.T2 = c.T2 - 1;
        L_80018D18:
            c.A0 = pm.ReadU16(c.T4 + 2);
            c.V0 = pm.ReadU16(c.T4 + 20);
            c.A2 = pm.ReadU16(c.T4 + 6);
            // When entity +20 is nonzero the x offset is subtracted from the entity x, otherwise
            // it is added.
            if (c.V0 != 0) {
                c.V0 = c.A0 - c.V1;
                goto L_80018D38;
            }
            c.V0 = c.A0 - c.V1;
            c.V0 = c.A0 + c.V1;
        L_80018D38:
            c.A0 = c.V0;
            c.T0 = c.A2 + c.T0;
            c.V0 = pm.ReadU16(c.T4 + 20);
            if (c.V0 == 0) {
                c.A2 = c.T0;
                  goto L_80018D80;
            }
            // Mirrored example: entity x 100, offset 5 and width 16 give x 95. The left edge is
            // 95-16+1=80 at +8 and +32, and the right edge is 96 at +20 and +44.
            c.A2 = c.T0;
            c.V0 = c.A0 - c.T1;
            c.V0 = c.V0 + 1;
            c.V1 = c.A0 + 1;
            pm.WriteU16(c.A1 + 8, (ushort)c.V0);
            pm.WriteU16(c.A1 + 32, (ushort)c.V0);
            c.V0 = c.T0 + c.T2;
            pm.WriteU16(c.A1 + 10, (ushort)c.A2);
            pm.WriteU16(c.A1 + 20, (ushort)c.V1);
            pm.WriteU16(c.A1 + 22, (ushort)c.A2);
            goto L_80018D94;
        L_80018D80:
            c.V1 = c.A0 + c.T1;
            c.V0 = c.T0 + c.T2;
            pm.WriteU16(c.A1 + 8, (ushort)c.A0);
            pm.WriteU16(c.A1 + 10, (ushort)c.A2);
            pm.WriteU16(c.A1 + 20, (ushort)c.V1);
            pm.WriteU16(c.A1 + 22, (ushort)c.A2);
            pm.WriteU16(c.A1 + 32, (ushort)c.A0);
        L_80018D94:
            pm.WriteU16(c.A1 + 34, (ushort)c.V0);
            pm.WriteU16(c.A1 + 44, (ushort)c.V1);
            pm.WriteU16(c.A1 + 46, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.T4 + 22);
            c.V1 = pm.ReadU16(c.T3 - 10);
            c.V0 = c.V0 + c.V1;
            // The halfword at +14 is entity +22 plus the part's field at +10.
            pm.WriteU16(c.A1 + 14, (ushort)c.V0);
            c.V0 = c.A3 & 4;
            // A2 and T1 are the first u and v, and A0 and T0 are the second. Flags 4 and 8 pull
            // the second pair in by one, and flags 16 and 32 push the first pair in by one.
            c.A2 = pm.ReadU8(c.T3 - 6);
            c.T1 = pm.ReadU8(c.T3 - 4);
            c.A0 = pm.ReadU8(c.T3 - 2);
            c.T0 = pm.ReadU8(c.T3);
            if (c.V0 == 0) {
                c.V0 = c.A3 & 8;
                goto L_80018DE8;
            }
            c.V0 = c.A3 & 8;
            c.A0 = c.A0 - 1;
        L_80018DE8:
            if (c.V0 == 0) {
                c.V0 = c.A3 & 16;
                goto L_80018E10;
            }
            c.V0 = c.A3 & 16;
            c.T0 = c.T0 - 1;
        L_80018E10:
            if (c.V0 == 0) {
                c.V0 = c.A3 & 32;
                goto L_80018E38;
            }
            c.V0 = c.A3 & 32;
            c.A2 = c.A2 + 1;
        L_80018E38:
            if (c.V0 != 0) {
                c.T1 = c.T1 + 1;
            }
            c.V1 = pm.ReadU16(c.T4 + 20);
            c.V0 = c.A3 & 2;
            // A horizontal swap happens when flag bit 2 XOR entity +20 is nonzero, and flag bit 1
            // selects a vertical swap.
            c.V0 = c.V0 ^ c.V1;
            if (c.V0 != 0) {
                c.V0 = c.A3 & 1;
                goto L_80018E88;
            }
            c.V0 = c.A3 & 1;
            if (c.V0 != 0) {
                // Adding 255 and keeping the low byte subtracts one: a v of 32 becomes 287, which
                // stores as 31. This places swapped edges one texel inward.
                c.V0 = c.T0 + 255;
                goto L_80018E64;
            }
            c.V0 = c.T0 + 255;
            pm.WriteU8(c.A1 + 12, (byte)c.A2);
            pm.WriteU8(c.A1 + 13, (byte)c.T1);
            pm.WriteU8(c.A1 + 24, (byte)c.A0);
            pm.WriteU8(c.A1 + 25, (byte)c.T1);
            pm.WriteU8(c.A1 + 36, (byte)c.A2);
            pm.WriteU8(c.A1 + 37, (byte)c.T0);
            pm.WriteU8(c.A1 + 48, (byte)c.A0);
            pm.WriteU8(c.A1 + 49, (byte)c.T0);
            goto L_80018EEC;
        L_80018E64:
            pm.WriteU8(c.A1 + 13, (byte)c.V0);
            pm.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = c.T1 + 255;
            pm.WriteU8(c.A1 + 12, (byte)c.A2);
            pm.WriteU8(c.A1 + 24, (byte)c.A0);
            pm.WriteU8(c.A1 + 36, (byte)c.A2);
            pm.WriteU8(c.A1 + 37, (byte)c.V0);
            pm.WriteU8(c.A1 + 48, (byte)c.A0);
            goto L_80018EE8;
        L_80018E88:
            if (c.V0 != 0) {
                c.V0 = c.T0 + 255;
                goto L_80018EC4;
            }
            c.V0 = c.T0 + 255;
            // The horizontal swap puts the second u minus one on the left corners and the first u
            // minus one on the right corners.
            c.V1 = c.A0 + 255;
            c.V0 = c.A2 + 255;
            pm.WriteU8(c.A1 + 12, (byte)c.V1);
            pm.WriteU8(c.A1 + 13, (byte)c.T1);
            pm.WriteU8(c.A1 + 24, (byte)c.V0);
            pm.WriteU8(c.A1 + 25, (byte)c.T1);
            pm.WriteU8(c.A1 + 36, (byte)c.V1);
            pm.WriteU8(c.A1 + 37, (byte)c.T0);
            pm.WriteU8(c.A1 + 48, (byte)c.V0);
            pm.WriteU8(c.A1 + 49, (byte)c.T0);
            goto L_80018EEC;
        L_80018EC4:
            c.A0 = c.A0 + 255;
            c.V1 = c.A2 + 255;
            pm.WriteU8(c.A1 + 13, (byte)c.V0);
            pm.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = c.T1 + 255;
            pm.WriteU8(c.A1 + 12, (byte)c.A0);
            pm.WriteU8(c.A1 + 24, (byte)c.V1);
            pm.WriteU8(c.A1 + 36, (byte)c.A0);
            pm.WriteU8(c.A1 + 37, (byte)c.V0);
            pm.WriteU8(c.A1 + 48, (byte)c.V1);
        L_80018EE8:
            pm.WriteU8(c.A1 + 49, (byte)c.V0);
        L_80018EEC:
            c.T6 = c.T6 + 1;
            c.T3 = c.T3 + 22;
            c.V0 = 20;
            // Every primitive also gets the constant 20 at +26 and entity +36 plus one at +38.
            pm.WriteU16(c.A1 + 26, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.T4 + 36);
            c.V0 = c.V0 + 1;
            pm.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = (uint)(((int)(c.T6) < (int)(c.T7))? 1 : 0);
            // The link is followed only after this part's writes, so each part uses exactly one
            // primitive. The loop stops once T6 reaches the count.
            c.A1 = pm.ReadU32(c.A1);
            if (c.V0 == 0) {
                c.T5 = c.T5 + 22;
                  goto L_80018F40;
            }
            c.T5 = c.T5 + 22;
            goto L_80018C74;
        L_80018F40:
            c.V0 = c.A1;
            c.SP = c.SP + 8;
            return;
        }
    }
}
