/*
 * Reads the halfword fields of the block at S1, which may first trigger two dispatched calls, and
 * derives a base value S4 from them. It then walks a linked chain of nodes that starts at a
 * 52-byte record chosen by S1+100, writing halfword pairs and byte groups into each node. Only the
 * first node gets values from rcos and rsin of the signed angle-like value at S1+132; later nodes
 * reuse S7 from it. Afterwards it tags the last node, bounces the counter at S1+130, and stores
 * four halfwords from a 16-byte row into a grid.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_no0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void func_801DDBA4(CpuContext c, IMemory m) {
            PSMemory A = (PSMemory)m;
            // When the halfword at S1+44 equals 1 both dispatched calls are skipped. Otherwise
            // each call takes its target from a word at 0x80040000-14304 (then -14300), with A0=1
            // and A1=32, then A0=1 and A1=1.
            c.V1 = A.ReadU16(c.S1 + 44U);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                goto L_801DDBD4;
            }
            c.A0 = 1U;
            c.V0 = 0X80040000U;
            c.V0 = A.ReadU32(c.V0 - 14304U);
            c.A1 = 32U;
            // RA carries the return address that the dispatched code sees.
            c.RA = 0X801DDBC8U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1U;
            c.V0 = 0X80040000U;
            c.V0 = A.ReadU32(c.V0 - 14300U);
            c.A1 = 1U;
            c.RA = 0X801DDBE0U;
            Dispatcher.Call(c, m, c.V0);
        L_801DDBD4:
            c.A0 = A.ReadU16(c.S1 + 2U);
            c.V1 = A.ReadU16(c.S1 + 134U);
            c.V0 = A.ReadU16(c.S1 + 48U);
            c.V0 = c.V0 & 256U;
            if (c.V0 == 0U) {
                goto L_801DDC00;
            }
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1U;
            goto L_801DDC08;
        L_801DDC00:
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 + 1U;
        L_801DDC08:
            c.V1 = A.ReadU32(c.S1 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0X80080000U;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = A.ReadU32(c.S0);
            c.V1 = A.ReadU16(c.S1 + 132U);
            // A zero first word means there is no chain: the loop is skipped, and the tail writes
            // below land on this record itself.
            if (c.V0 == 0U) {
                goto L_801DDE44;
            }
            // S2 counts the nodes visited. Only node 0 computes S7; later nodes read S7 as left by
            // that computation.
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            // Sign-extending makes every later comparison of S3 signed. The S3 < 3585 flag is
            // parked at SP+16 and reloaded there after the rcos and rsin calls.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T3 = (uint)((int)c.S3 < 3585 ? 1 : 0);
            A.WriteU32(c.SP + 16U, c.T3);
            // FP takes bits 4..9 of S1[132], so it ranges 0..63. For example, 0x0A50 gives
            // FP=S6=37 and S5=100.
            c.V0 = c.V1 & 1023U;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63U;
        L_801DDC64:
            Interrupts.Poll(c, m);
            // A node whose halfword at +50 has bit 8 set gets no writes, but the walk still
            // advances past it.
            c.V0 = A.ReadU16(c.S0 + 50U);
            c.V0 = c.V0 & 8U;
            if (c.V0 != 0U) {
                goto L_801DDE1C;
            }
            c.V0 = A.ReadU16(c.S1 + 48U);
            c.V0 = c.V0 & 256U;
            if (c.V0 != 0U) {
                goto L_801DDD88;
            }
            if (c.S2 != 0) {
                c.V0 = 4096U;
                goto L_801DDCF8;
            }
            c.V0 = 4096U;
            // For the first node with the flag clear, S7 = S4 + (rcos(S3)>>8)*2. A result of 4096
            // adds 32. S7 is stored at +32 and +8; each value in this routine goes to two offsets
            // 24 bytes apart.
            c.A0 = c.S3;
            c.RA = 0X801DDC98U;
            rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            A.WriteU16(c.S0 + 32U, (ushort)c.S7);
            A.WriteU16(c.S0 + 8U, (ushort)c.S7);
            c.RA = 0X801DDCB8U;
            rsin(c, m);
            // The sine term is ((rsin>>4)*3)>>7, so 4096 gives 6. It is subtracted from the +8
            // halfword to form +44 and +20.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = A.ReadU16(c.S0 + 8U);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 - c.V1;
            A.WriteU16(c.S0 + 44U, (ushort)c.V0);
            A.WriteU16(c.S0 + 20U, (ushort)c.V0);
            // When S3 ≥ 3969 the sine result is discarded, and +44/+20 become the +8 value plus 1.
            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
            if (c.V0 != 0U) {
                goto L_801DDD54;
            }
            c.V0 = A.ReadU16(c.S0 + 8U);
            c.V0 = c.V0 + 1U;
            A.WriteU16(c.S0 + 44U, (ushort)c.V0);
            A.WriteU16(c.S0 + 20U, (ushort)c.V0);
        L_801DDD54:
            c.T3 = A.ReadU32(c.SP + 16U);
            if (c.T3 != 0U) {
                goto L_801DDD6C;
            }
            c.V0 = 4U;
            A.WriteU8(c.S0 + 36U, (byte)c.V0);
            A.WriteU8(c.S0 + 12U, (byte)c.V0);
            c.V0 = 12U;
            goto L_801DDD7C;
        L_801DDD6C:
            c.V0 = 3U;
            A.WriteU8(c.S0 + 36U, (byte)c.V0);
            A.WriteU8(c.S0 + 12U, (byte)c.V0);
            c.V0 = 13U;
        L_801DDD7C:
            A.WriteU8(c.S0 + 48U, (byte)c.V0);
            A.WriteU8(c.S0 + 24U, (byte)c.V0);
            c.V0 = 4096U;
            // When S3 is exactly 4096, bytes 16,17,18,40,41,42 get 63; any other S3 gives 127-FP
            // there, e.g. 90 for FP 37.
            if (c.S3 != c.V0) {
                c.V0 = 127U;
                goto L_801DDDF8;
            }
            c.V0 = 127U;
            c.V0 = 63U;
            goto L_801DDDFC;
        L_801DDCF8:
            A.WriteU16(c.S0 + 32U, (ushort)c.S4);
            A.WriteU16(c.S0 + 8U, (ushort)c.S4);
            A.WriteU16(c.S0 + 44U, (ushort)c.S7);
            A.WriteU16(c.S0 + 20U, (ushort)c.S7);
            if (c.S3 == c.V0) {
                c.V0 = 63U;
                goto L_801DDD98;
            }
            A.WriteU8(c.S0 + 5U, (byte)c.S6);
            A.WriteU8(c.S0 + 6U, (byte)c.S6);
            A.WriteU8(c.S0 + 4U, (byte)c.S6);
            A.WriteU8(c.S0 + 29U, (byte)c.S6);
            A.WriteU8(c.S0 + 30U, (byte)c.S6);
            A.WriteU8(c.S0 + 28U, (byte)c.S6);
            goto L_801DDE1C;
        L_801DDD88:
            if (c.S2 != 0) {
                c.V0 = c.S7 - 1U;
                goto L_801DDDC4;
            }
            c.V0 = c.S7 - 1U;
            c.A0 = c.S3;
            c.RA = 0X801DDD8CU;
            rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 1;
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            A.WriteU16(c.S0 + 44U, (ushort)c.S7);
            A.WriteU16(c.S0 + 20U, (ushort)c.S7);
            c.RA = 0X801DDDACU;
            rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = A.ReadU16(c.S0 + 20U);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 + c.V1;
            A.WriteU16(c.S0 + 32U, (ushort)c.V0);
            A.WriteU16(c.S0 + 8U, (ushort)c.V0);
            // When S3 < 2176, +32/+8 are replaced by the +20 value minus 1.
            c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
            if (c.V0 == 0U) {
                goto L_801DDDE4;
            }
            c.V0 = A.ReadU16(c.S0 + 20U);
            c.V0 = c.V0 - 1U;
            A.WriteU16(c.S0 + 32U, (ushort)c.V0);
            A.WriteU16(c.S0 + 8U, (ushort)c.V0);
        L_801DDDE4:
            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
            if (c.V0 == 0U) {
                goto L_801DDE00;
            }
            c.V0 = 4U;
            A.WriteU8(c.S0 + 36U, (byte)c.V0);
            A.WriteU8(c.S0 + 12U, (byte)c.V0);
            c.V0 = 12U;
            A.WriteU8(c.S0 + 48U, (byte)c.V0);
            A.WriteU8(c.S0 + 24U, (byte)c.V0);
        L_801DDE00:
            c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
            if (c.V0 != 0U) {
                goto L_801DDE20;
            }
            c.V0 = 3U;
            A.WriteU8(c.S0 + 36U, (byte)c.V0);
            A.WriteU8(c.S0 + 12U, (byte)c.V0);
            c.V0 = 13U;
            A.WriteU8(c.S0 + 48U, (byte)c.V0);
            A.WriteU8(c.S0 + 24U, (byte)c.V0);
        L_801DDE20:
            c.V0 = 2048U;
            // Bytes 4,5,6,28,29,30 get 127 when S3 is 2048 and S5 (FP+63) otherwise.
            if (c.S3 != c.V0) {
                c.V0 = 127U;
                goto L_801DDDB0;
            }
            c.V0 = 127U;
        L_801DDD98:
            A.WriteU8(c.S0 + 5U, (byte)c.V0);
            A.WriteU8(c.S0 + 6U, (byte)c.V0);
            A.WriteU8(c.S0 + 4U, (byte)c.V0);
            A.WriteU8(c.S0 + 29U, (byte)c.V0);
            A.WriteU8(c.S0 + 30U, (byte)c.V0);
            A.WriteU8(c.S0 + 28U, (byte)c.V0);
            goto L_801DDE1C;
        L_801DDDB0:
            A.WriteU8(c.S0 + 5U, (byte)c.S5);
            A.WriteU8(c.S0 + 6U, (byte)c.S5);
            A.WriteU8(c.S0 + 4U, (byte)c.S5);
            A.WriteU8(c.S0 + 29U, (byte)c.S5);
            A.WriteU8(c.S0 + 30U, (byte)c.S5);
            A.WriteU8(c.S0 + 28U, (byte)c.S5);
            goto L_801DDE1C;
        L_801DDDC4:
            A.WriteU16(c.S0 + 32U, (ushort)c.V0);
            A.WriteU16(c.S0 + 8U, (ushort)c.V0);
            c.V0 = 2048U;
            A.WriteU16(c.S0 + 44U, (ushort)c.S4);
            A.WriteU16(c.S0 + 20U, (ushort)c.S4);
            if (c.S3 == c.V0) {
                c.V0 = 63U;
                goto L_801DDDFC;
            }
            c.V0 = 63U;
        L_801DDDF8:
            c.V0 = c.V0 - c.FP;
        L_801DDDFC:
            A.WriteU8(c.S0 + 17U, (byte)c.V0);
            A.WriteU8(c.S0 + 18U, (byte)c.V0);
            A.WriteU8(c.S0 + 16U, (byte)c.V0);
            A.WriteU8(c.S0 + 41U, (byte)c.V0);
            A.WriteU8(c.S0 + 42U, (byte)c.V0);
            A.WriteU8(c.S0 + 40U, (byte)c.V0);
        L_801DDE1C:
            c.S0 = A.ReadU32(c.S0);
            c.V0 = A.ReadU32(c.S0);
            if (c.V0 == 0U) {
                goto L_801DDE34;
            }
            c.S2 = c.S2 + 1;
            goto L_801DDC64;
        L_801DDE34:
            c.S2 = c.S2 + 1;
        L_801DDE44:
            c.V0 = (uint)(short)A.ReadU16(c.S1 + 86U);
            if (c.V0 == 0U) {
                goto L_801DDE5C;
            }
            c.V0 = 51U;
            A.WriteU16(c.S0 + 50U, (ushort)c.V0);
            goto L_801DDE68;
        L_801DDE5C:
            c.V0 = 51U;
            c.V0 = 10U;
            A.WriteU16(c.S0 + 50U, (ushort)c.V0);
        L_801DDE68:
            c.V0 = A.ReadU16(c.S1 + 22U);
            A.WriteU16(c.S0 + 14U, (ushort)c.V0);
            // S1+130 grows by 32 per call. When the signed result reaches 897 or more, it is
            // stored negated. For example, 880 becomes 912, which is stored as -912; from there it
            // climbs by 32 again.
            c.V0 = A.ReadU16(c.S1 + 130U);
            c.V1 = c.V0 + 32U;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 897 ? 1 : 0);
            if (c.V0 != 0U) {
                goto L_801DDEA4;
            }
            A.WriteU16(c.S1 + 130U, (ushort)c.V1);
            c.V0 = 0U - c.V1;
            A.WriteU16(c.S1 + 130U, (ushort)c.V0);
            goto L_801DDEB0;
        L_801DDEA4:
            A.WriteU16(c.S1 + 130U, (ushort)c.V1);
        L_801DDEB0:
            c.V0 = (uint)(short)A.ReadU16(c.S1 + 130U);
            if ((int)c.V0 >= 0) {
                goto L_801DDEC8;
            }
            c.V0 = 0U - c.V0;
        L_801DDEC8:
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 581U;
            A.WriteU16(c.S1 + 22U, (ushort)c.V0);
            // When S1+86 is nonzero, entries 0..3 are taken from the 16-byte row at 0x80182788 +
            // (byte S1+48)*16. When it is zero, entries 4..7 are taken, through the +8 offset.
            c.V0 = (uint)(short)A.ReadU16(c.S1 + 86U);
            c.A0 = A.ReadU8(c.S1 + 48U);
            if (c.V0 == 0U) {
                goto L_801DDF38;
            }
            c.S2 = 0;
            c.A3 = 0X80070000U;
            c.A3 = c.A3 + 12430;
            c.V1 = 0X80180000U;
            c.V1 = c.V1 + 10120;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 steps through -24, -8, 8, 24, so the four cells sit 16 units apart around S1[6].
            c.A1 = 0xFFFFFFE8U;
        L_801DDEFC:
            Interrupts.Poll(c, m);
            // The row is (S1[6]+A1+[A3+4]) sign-extended and shifted right by 4, times the word at
            // A3+22, times 16; the column is (S1[2]+[A3])>>4. For example, a column sum of 160, a
            // row sum of 48 and a word of 20 give index 10+960=970, which is byte 1940 past the
            // base word read at 0x80073084.
            c.V0 = A.ReadU16(c.S1 + 6U);
            c.V1 = A.ReadU16(c.A3 + 4U);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = A.ReadU32(c.A3 + 22U);
            c.V0 = (uint)((int)c.V0 >> 20);
            { long res = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)res; c.HI = (uint)(res >> 32); };
            c.A0 = A.ReadU16(c.A2);
            c.A2 = c.A2 + 2U;
            c.S2 = c.S2 + 1;
            c.S4 = A.ReadU16(c.S1 + 2U);
            c.V1 = A.ReadU16(c.A3 + 0U);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0X80070000U;
            c.V1 = A.ReadU32(c.V1 + 12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            A.WriteU16(c.V0, (ushort)c.A0);
            // The loop exits after four passes, with S2 running 0..3.
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0U) {
                goto L_801DDFA0;
            }
            c.A1 = c.A1 + 16;
            goto L_801DDEFC;
        L_801DDF38:
            c.S2 = 0;
            c.A3 = 0X80070000U;
            c.A3 = c.A3 + 12430;
            c.V1 = 0X80180000U;
            c.V1 = c.V1 + 10120;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8U;
        L_801DDF50:
            Interrupts.Poll(c, m);
            c.V0 = A.ReadU16(c.S1 + 6U);
            c.V1 = A.ReadU16(c.A3 + 4U);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = A.ReadU32(c.A3 + 22U);
            c.V0 = (uint)((int)c.V0 >> 20);
            { long res = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)res; c.HI = (uint)(res >> 32); };
            c.A0 = A.ReadU16(c.A2 + 8U);
            c.A2 = c.A2 + 2U;
            c.S2 = c.S2 + 1;
            c.S4 = A.ReadU16(c.S1 + 2U);
            c.V1 = A.ReadU16(c.A3 + 0U);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0X80070000U;
            c.V1 = A.ReadU32(c.V1 + 12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            A.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0U) {
                goto L_801DDFA0;
            }
            c.A1 = c.A1 + 16;
            goto L_801DDF50;
        L_801DDFA0:
            c.A1 = c.A1 + 16;
            // Restores RA, FP and S7..S0 from the stack and pops its 64 bytes, so SP must point at
            // that frame when this code runs.
            c.RA = A.ReadU32(c.SP + 60);
            c.FP = A.ReadU32(c.SP + 56);
            c.S7 = A.ReadU32(c.SP + 52);
            c.S6 = A.ReadU32(c.SP + 48);
            c.S5 = A.ReadU32(c.SP + 44);
            c.S4 = A.ReadU32(c.SP + 40);
            c.S3 = A.ReadU32(c.SP + 36);
            c.S2 = A.ReadU32(c.SP + 32);
            c.S1 = A.ReadU32(c.SP + 28);
            c.S0 = A.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
            return;
        }

    }
}
