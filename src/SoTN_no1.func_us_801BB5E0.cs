/*
 * Moves edge fields of the first two records in a chain one unit per call toward targets based on
 * y, the halfword at offset 6 of the object whose address is stored at 0x80070000 - 15432; the
 * chain head is that object's offset-124 word. In the first record, offset 34 grows toward y + 10
 * and offset 46 toward y - 4, while offsets 10 and 22 are pinned at y - 24. In the second record,
 * reached through the offset-0 link, offsets 10 and 22 shrink toward y + 10 and y - 4, while 34
 * and 46 are pinned at y + 24. After each move, a paired byte field is recomputed from the new
 * low-byte span. func_us_801BB984 calls this while its entity's offset 86 is nonzero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BB5E0(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.SP -= 48;

            p.WriteU32(c.SP + 44, c.RA);
            p.WriteU32(c.SP + 40, c.S0);
            c.V0 = p.ReadU16(c.A0 + 6);
            c.S0 = p.ReadU32(c.A0 + 124);
            c.V1 = c.V0 + 10;
            c.A1 = c.V1;
            c.V0 = c.V0 - 24;
            c.V1 = c.V1 << 16;
            p.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 34);
            c.V1 = (uint)((int)c.V1 >> 16);
            // Offset 34 is compared, signed, with y + 10 after the target is truncated to 16 bits;
            // below the target the field grows by one, otherwise it is set to the target.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = p.ReadU8(c.A0 + 149);
                // At the target, the offset-149 flag byte of the global object is cleared, so a
                // later growth phase can make the call again.
                if (c.V0 != 0) {
                    p.WriteU8(c.A0 + 149, 0x00);
                }
                p.WriteU16(c.S0 + 34, (ushort)(c.A1));
                goto L_801BB708;
            } else {
                c.V0 = p.ReadU8(c.A0 + 149);
                // The routine at 0x801CA21C, called with A0 = 1969, runs only on the call that
                // switches the flag from 0 to 1, not on every growing call.
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L_801BB6F8;
                }
                c.V0 = 1;
                p.WriteU8(c.A0 + 149, unchecked((byte)(c.V0)));
                c.A0 = 1969;
                c.RA = 0x801BB65C;
                Dispatcher.Call(c, m, 0x801CA21C);
            L_801BB6F8:
                c.V0 = p.ReadU16(c.S0 + 34);
                c.V0 += 1;
                p.WriteU16(c.S0 + 34, (ushort)c.V0);
            }
        L_801BB708:
            c.V1 = p.ReadU8(c.S0 + 34);
            c.A0 = p.ReadU8(c.S0 + 10);
            c.V0 = p.ReadU8(c.S0 + 37);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 - c.V1;
            // Byte 13 becomes byte 37 minus the span from 10 to 34; for y = 100 as set up by
            // func_us_801BB984, 238 - (110 - 76) = 204.
            p.WriteU8(c.S0 + 13, unchecked((byte)(c.V0)));
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 - 15432);
            c.V0 = p.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 46);
            c.V1 = c.V0 - 4;
            c.A1 = c.V1;
            c.V0 = c.V0 - 24;
            p.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = c.A0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
            if (c.A0 != 0) {
                c.V0 += 1;
            } else {
                c.V0 += 1;
                p.WriteU16(c.S0 + 46, (ushort)c.A1);
                goto L_801BB7B0;
            }
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
        L_801BB7B0:
            c.V1 = p.ReadU8(c.S0 + 46);
            c.A0 = p.ReadU8(c.S0 + 22);
            c.V0 = p.ReadU8(c.S0 + 49);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 - c.V1;
            p.WriteU8(c.S0 + 25, unchecked((byte)(c.V0)));
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 - 15432);
            // From here S0 is the second record.
            c.S0 = p.ReadU32(c.S0 + 0);
            c.V1 = p.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 10);
            c.V0 = c.V1 + 10;
            c.A1 = c.V0;
            c.V1 = c.V1 + 24;
            p.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 = c.A0;
            } else {
                c.V1 = c.A0;
                p.WriteU16(c.S0 + 10, (ushort)c.A1);
                goto L_801BB880;
            }
            // The second record's offset 10 drops by one while it is above y + 10, then is clamped
            // to it.
            c.V0 = c.V1 - 1;
            p.WriteU16(c.S0 + 10, (ushort)c.V0);
        L_801BB880:
            c.V1 = p.ReadU8(c.S0 + 34);
            c.A0 = p.ReadU8(c.S0 + 10);
            c.V0 = p.ReadU8(c.S0 + 13);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 + c.V1;
            p.WriteU8(c.S0 + 37, unchecked((byte)(c.V0)));
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 - 15432);
            c.V1 = p.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 22);
            c.V0 = c.V1 - 4;
            c.A1 = c.V0;
            c.V1 = c.V1 + 24;
            p.WriteU16(c.S0 + 46, (ushort)c.V1);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 = c.A0;
            } else {
                c.V1 = c.A0;
                p.WriteU16(c.S0 + 22, (ushort)c.A1);
                goto L_801BB950;
            }
            c.V0 = c.V1 - 1;
            p.WriteU16(c.S0 + 22, (ushort)c.V0);
        L_801BB950:
            c.V0 = p.ReadU8(c.S0 + 46);
            c.A0 = p.ReadU8(c.S0 + 22);
            c.V1 = p.ReadU8(c.S0 + 25);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 + c.V0;
            p.WriteU8(c.S0 + 49, unchecked((byte)(c.V1)));
            c.RA = p.ReadU32(c.SP + 44);
            c.S0 = p.ReadU32(c.SP + 40);
            c.SP += 48;
        }
    }
}
