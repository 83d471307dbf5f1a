/*
 * Moves the same fields as func_us_801BB5E0 in the opposite direction, one unit per call. It uses
 * y, the halfword at offset 6 of the object whose address is stored at 0x80070000 - 15432, and
 * that object's offset-124 chain. In the first record, offset 34 shrinks toward y - 10 and offset
 * 46 toward y - 24, with 10 and 22 pinned at y - 24. In the second record, reached through the
 * offset-0 link, offset 10 grows toward y + 24 and offset 22 toward y + 10, with 34 and 46 pinned
 * at y + 24. Each move is followed by recomputing its paired byte field from the new span.
 * func_us_801BB984 calls this while its entity's offset 86 is zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BB7B8(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.SP -= 48;

            p.WriteU32(c.SP + 44, c.RA);
            p.WriteU32(c.SP + 40, c.S0);
            c.V0 = p.ReadU16(c.A0 + 6);
            c.S0 = p.ReadU32(c.A0 + 124);
            c.V1 = c.V0 - 10;
            c.A1 = c.V1;
            c.V0 = c.V0 - 24;
            c.V1 = c.V1 << 16;
            p.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 34);
            c.V1 = (uint)((int)c.V1 >> 16);
            // Here the test is reversed: while offset 34 is above y - 10 it drops by one,
            // otherwise it is set to y - 10.
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0;
            if (c.V1 == 0) {
                c.V0 = p.ReadU8(c.A0 + 149);
                if (c.V0 != 0) {
                    p.WriteU8(c.A0 + 149, 0x00);
                }
                p.WriteU16(c.S0 + 34, (ushort)(c.A1));
                goto L_801BB8B8;
            } else {
                c.V0 = p.ReadU8(c.A0 + 149);
                // As in func_us_801BB5E0, the call to 0x801CA21C with A0 = 1969 happens only when
                // the offset-149 flag switches from 0 to 1. The flag is cleared again once the
                // target is reached.
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L_801BB8A8;
                }
                c.V0 = 1;
                p.WriteU8(c.A0 + 149, unchecked((byte)(c.V0)));
                c.A0 = 1969;
                c.RA = 0x801BB834;
                Dispatcher.Call(c, m, 0x801CA21C);
            L_801BB8A8:
                c.V0 = p.ReadU16(c.S0 + 34);
                c.V0 = c.V0 - 1;
                p.WriteU16(c.S0 + 34, (ushort)c.V0);
            }
        L_801BB8B8:
            c.V1 = p.ReadU8(c.S0 + 34);
            c.A0 = p.ReadU8(c.S0 + 10);
            c.V0 = p.ReadU8(c.S0 + 37);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 - c.V1;
            p.WriteU8(c.S0 + 13, unchecked((byte)(c.V0)));
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 - 15432);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 46);
            c.V0 = p.ReadU16(c.V0 + 6);
            c.A0 = c.V1;
            c.V0 = c.V0 - 24;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // When offset 46 is at or below y - 24 it is set to y - 24, making it equal to offset
            // 22; with y = 100 both become 76, and byte 25 becomes byte 49 unchanged.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
            if (c.V0 != 0) {
                p.WriteU16(c.S0 + 22, (ushort)c.A1);
                goto L_801BB960;
            }
            p.WriteU16(c.S0 + 22, (ushort)c.A1);
            p.WriteU16(c.S0 + 46, (ushort)c.A1);
            goto L_801BB96C;
        L_801BB960:
            c.V0 = c.A0 - 1;
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
        L_801BB96C:
            c.V1 = p.ReadU8(c.S0 + 46);
            c.A0 = p.ReadU8(c.S0 + 22);
            c.V0 = p.ReadU8(c.S0 + 49);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 - c.V1;
            p.WriteU8(c.S0 + 25, unchecked((byte)(c.V0)));
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 - 15432);
            // From here S0 is the second record, reached through the first record's offset-0 link.
            c.S0 = p.ReadU32(c.S0 + 0);
            c.V0 = p.ReadU16(c.V0 + 6);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 10);
            c.V0 = c.V0 + 24;
            c.A1 = c.V0;
            c.A0 = c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Offset 10 rises by one while it is below y + 24; at or above that value it is set to
            // y + 24, equal to offset 34.
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0;
            if (c.V1 != 0) {
                p.WriteU16(c.S0 + 34, (ushort)c.A1);
                goto L_801BBA20;
            }
            p.WriteU16(c.S0 + 34, (ushort)c.A1);
            p.WriteU16(c.S0 + 10, (ushort)c.A1);
            goto L_801BBA34;
        L_801BBA20:
            c.V0 = c.A0 + 1;
            p.WriteU16(c.S0 + 10, (ushort)c.V0);
        L_801BBA34:
            c.V1 = p.ReadU8(c.S0 + 34);
            c.A0 = p.ReadU8(c.S0 + 10);
            c.V0 = p.ReadU8(c.S0 + 13);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 + c.V1;
            p.WriteU8(c.S0 + 37, unchecked((byte)(c.V0)));
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 - 15432);
            c.V0 = p.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 22);
            c.V1 = c.V0 + 10;
            c.A1 = c.V1;
            c.V0 = c.V0 + 24;
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = c.A0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
            if (c.A0 != 0) {
                c.V0 = c.V0 + 1;
            } else {
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 22, (ushort)c.A1);
                goto L_801BBB00;
            }
            p.WriteU16(c.S0 + 22, (ushort)c.V0);
        L_801BBB00:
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
