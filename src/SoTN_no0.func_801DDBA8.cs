/*
 * Updates a chain of 52-byte-stride records and fills four-vertex buffers, working directly on
 * emulated PlayStation memory through a CpuContext register file and a PSMemory view.
 * func_801DDBA8 selects a chain record by an index held in the structure at S1. It walks the
 * chain, writing mirrored coordinate and byte fields into each node from libgte rcos/rsin of a
 * signed 16-bit angle. It then sets fields on the tail node, advances an oscillating counter in
 * S1, and stores four table halfwords into a halfword grid. It relies on S1, V1 and SP being set
 * by its caller and ends by unwinding a 0x40-byte frame, which func_801DE068 also does alone;
 * UnkPrimHelper_no0 sets up GTE matrices from a record reached through A0's first word and
 * projects a centred rectangle into four vertex slots of the buffer at A0.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no0 {
        /// <summary>
        /// Requires S1 to point at the controlling structure, V1 to hold a selector compared with
        /// 1, and SP to address a 0x40-byte frame whose slots 0x18..0x3C hold the registers
        /// restored at the end; slot 0x10 of that frame is reused as scratch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DDBA8(CpuContext c, IMemory m) {
            var ms = (PSMemory)m;
            c.V0 = 1u;
            // When V1 equals 1 both indirect calls are skipped; otherwise the function pointers
            // stored at 0x8003C820 and 0x8003C824 are called in that order, both with A0 = 1,
            // first with A1 = 0x20 and then with A1 = 1.
            if (c.V1 != c.V0) goto L_801DDBB8;
            c.A0 = 1u;
            goto L_801DDBE0;
        L_801DDBB8:
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = ms.ReadU32(c.V0 - 0x37E0u);
            c.A1 = 0x20u;
            c.RA = 0x801DDBC8u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 0x80040000u;
            c.V0 = ms.ReadU32(c.V0 - 0x37DCu);
            c.A1 = 0x1u;
            c.RA = 0x801DDBE0u;
            Dispatcher.Call(c, m, c.V0);
        L_801DDBE0:
            c.A0 = ms.ReadU16(c.S1 + 0x2u);
            c.V1 = ms.ReadU16(c.S1 + 0x86u);
            c.V0 = ms.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0u) goto L_801DDC80;
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto L_801DDC88;
        L_801DDC80:
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 + 1u;
        L_801DDC88:
            c.V1 = ms.ReadU32(c.S1 + 0x64u);
            c.V0 = (uint)((int)c.V1 << 1);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = c.V0 + c.V1;
            c.V0 = ms.ReadU32(c.S0);
            c.V1 = ms.ReadU16(c.S1 + 0x84u);
            if (c.V0 != 0u) goto L_801DDCC0;
            c.S2 = 0u;
            goto L_801DE0C8;
        L_801DDCC0:
            c.S2 = 0u;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T3 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
            ms.WriteU32(c.SP + 0x10u, c.T3);
            c.V0 = c.V1 & 0x3FFu;
            c.FP = (uint)((int)c.V0 >> 4);
            c.S6 = c.FP;
            c.S5 = c.FP + 0x3Fu;
        // Each pass handles the node at S0, with S2 as its position in the walk; a node whose
        // halfword at +0x32 has bit 3 set is left untouched but still counted.
        L_801DDD38:
            Interrupts.Poll(c, m);
            c.V0 = ms.ReadU16(c.S0 + 0x32u);
            c.V0 = c.V0 & 0x8u;
            if (c.V0 != 0u) goto L_801DE0A8;
            c.V0 = ms.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 & 0x100u;
            // Bit 0x100 of S1+0x30, the same bit that chose the sign of the S4 adjustment, picks
            // which mirrored pair of coordinate slots receives the rotated values.
            if (c.V0 != 0u) goto L_801DDEEC;
            c.V0 = 0x1000u;
            // Only the node at position 0 calls rcos and rsin; the S7 it computes is reused by
            // every later node in the walk.
            if (c.S2 != 0u) goto L_801DDE68;
            c.A0 = c.S3;
            c.RA = 0x801DDC98u;
            SoTN_main.rcos(c, m);
            // The cosine is shifted right 8 and doubled before adding to S4; rcos(0) = 4096 adds
            // 16·2 = 32, so S7 = S4 + 32 at angle 0.
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)((int)c.V0 << 1);
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            // Every coordinate and byte written during the walk goes to two or more offsets at
            // once, keeping the mirrored slots equal.
            ms.WriteU16(c.S0 + 0x20u, (ushort)c.S7);
            ms.WriteU16(c.S0 + 0x8u, (ushort)c.S7);
            c.RA = 0x801DDCB8u;
            SoTN_main.rsin(c, m);
            // The sine is reduced to (3·(sin >> 4)) >> 7 and subtracted from the new +0x8 value;
            // at angle 0x400 the sine is 4096, giving 3·256 >> 7 = 6.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = (uint)((int)c.V0 << 1);
            c.V1 = c.V1 + c.V0;
            c.V0 = ms.ReadU16(c.S0 + 0x8u);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 - c.V1;
            ms.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            // From angle 0xF81 upward the second coordinate is instead forced to one more than the
            // first.
            c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
            if (c.V0 != 0u) goto L_801DDED0;
            c.V0 = ms.ReadU16(c.S0 + 0x8u);
            c.V0 = c.V0 + 1u;
            ms.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
        L_801DDED0:
            c.T3 = ms.ReadU32(c.SP + 0x10u);
            if (c.T3 != 0u) goto L_801DDEF8;
            c.V0 = 0x4u;
            ms.WriteU8(c.S0 + 0x24u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0xCu, (byte)c.V0);
            c.V0 = 0xCu;
            goto L_801DDF04;
        L_801DDEF8:
            c.V0 = 0x4u;
            c.V0 = 0x3u;
            ms.WriteU8(c.S0 + 0x24u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0xCu, (byte)c.V0);
            c.V0 = 0xDu;
        L_801DDF04:
            ms.WriteU8(c.S0 + 0x30u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x18u, (byte)c.V0);
            c.V0 = 0x1000u;
            // At exactly 0x1000 the six bytes at +0x10..+0x12 and +0x28..+0x2A get 0x3F; any other
            // angle gives 0x7F - FP, so FP 0x20 gives 0x5F.
            if (c.S3 != c.V0) goto L_801DDF20;
            c.V0 = 0x7Fu;
            c.V0 = 0x3Fu;
            goto L_801DE024;
        L_801DDF20:
            c.V0 = 0x7Fu;
            goto L_801DE01C;
        L_801DDE68:
            ms.WriteU16(c.S0 + 0x20u, (ushort)c.S4);
            ms.WriteU16(c.S0 + 0x8u, (ushort)c.S4);
            ms.WriteU16(c.S0 + 0x2Cu, (ushort)c.S7);
            // V0 still holds 0x1000 from before the position test; at that angle the bytes at
            // +0x4..+0x6 and +0x1C..+0x1E get 0x3F, otherwise FP.
            if (c.S3 != c.V0) goto L_801DDE90;
            ms.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
            c.V0 = 0x3Fu;
            goto L_801DDFC0;
        L_801DDE90:
            ms.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
            ms.WriteU8(c.S0 + 0x5u, (byte)c.S6);
            ms.WriteU8(c.S0 + 0x6u, (byte)c.S6);
            ms.WriteU8(c.S0 + 0x4u, (byte)c.S6);
            ms.WriteU8(c.S0 + 0x1Du, (byte)c.S6);
            ms.WriteU8(c.S0 + 0x1Eu, (byte)c.S6);
            ms.WriteU8(c.S0 + 0x1Cu, (byte)c.S6);
            goto L_801DE0A8;
        L_801DDEEC:
            c.V0 = c.S7 - 1u;
            if (c.S2 != 0u) goto L_801DDFF0;
            // Mirror of the clear-flag first node: S7 goes to +0x2C/+0x14 and the sine term is
            // added rather than subtracted to produce +0x20/+0x8.
            c.A0 = c.S3;
            c.RA = 0x801DDD8Cu;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)((int)c.V0 << 1);
            c.V0 = c.S4 + c.V0;
            c.S7 = c.V0;
            c.A0 = c.S3;
            ms.WriteU16(c.S0 + 0x2Cu, (ushort)c.S7);
            ms.WriteU16(c.S0 + 0x14u, (ushort)c.S7);
            c.RA = 0x801DDDACu;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = (uint)((int)c.V0 << 1);
            c.V1 = c.V1 + c.V0;
            c.V0 = ms.ReadU16(c.S0 + 0x14u);
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V0 + c.V1;
            ms.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
            // Below 0x880 the +0x20/+0x8 value is forced to one less than +0x14.
            c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
            if (c.V0 == 0u) goto L_801DDFE4;
            c.V0 = ms.ReadU16(c.S0 + 0x14u);
            c.V0 = c.V0 - 1u;
            ms.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
        L_801DDFE4:
            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
            if (c.V0 == 0u) goto L_801DDFA0;
            c.V0 = 0x4u;
            ms.WriteU8(c.S0 + 0x24u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0xCu, (byte)c.V0);
            c.V0 = 0xCu;
            ms.WriteU8(c.S0 + 0x30u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x18u, (byte)c.V0);
        L_801DDFA0:
            c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
            if (c.V0 != 0u) goto L_801DE000;
            c.V0 = 0x3u;
            ms.WriteU8(c.S0 + 0x24u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0xCu, (byte)c.V0);
            c.V0 = 0xDu;
            ms.WriteU8(c.S0 + 0x30u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x18u, (byte)c.V0);
        L_801DE000:
            c.V0 = 0x800u;
            if (c.S3 != c.V0) goto L_801DDFD8;
            c.V0 = 0x7Fu;
        L_801DDFC0:
            ms.WriteU8(c.S0 + 0x5u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x6u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x4u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1Du, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1Eu, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1Cu, (byte)c.V0);
            goto L_801DE0A8;
        L_801DDFD8:
            c.V0 = 0x7Fu;
            ms.WriteU8(c.S0 + 0x5u, (byte)c.S5);
            ms.WriteU8(c.S0 + 0x6u, (byte)c.S5);
            ms.WriteU8(c.S0 + 0x4u, (byte)c.S5);
            ms.WriteU8(c.S0 + 0x1Du, (byte)c.S5);
            ms.WriteU8(c.S0 + 0x1Eu, (byte)c.S5);
            ms.WriteU8(c.S0 + 0x1Cu, (byte)c.S5);
            goto L_801DE0A8;
        L_801DDFF0:
            ms.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
            c.V0 = 0x800u;
            ms.WriteU16(c.S0 + 0x2Cu, (ushort)c.S4);
            if (c.S3 != c.V0) goto L_801DE014;
            ms.WriteU16(c.S0 + 0x14u, (ushort)c.S4);
            c.V0 = 0x3Fu;
            goto L_801DE024;
        L_801DE014:
            ms.WriteU16(c.S0 + 0x14u, (ushort)c.S4);
            c.V0 = 0x3Fu;
        L_801DE01C:
            c.V0 = c.V0 - c.FP;
        L_801DE024:
            ms.WriteU8(c.S0 + 0x11u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x12u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x10u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x29u, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x2Au, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x28u, (byte)c.V0);
        L_801DE0A8:
            c.S0 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) goto L_801DE0C0;
            c.S2 = c.S2 + 1u;
            goto L_801DDD38;
        L_801DE0C0:
            c.S2 = c.S2 + 1u;
        L_801DE0C8:
            c.V0 = (uint)(short)ms.ReadU16(c.S1 + 0x56u);
            if (c.V0 == 0u) goto L_801DE0E0;
            c.V0 = 0x33u;
            goto L_801DE0E8;
        L_801DE0E0:
            c.V0 = 0x33u;
            c.V0 = 0xAu;
        L_801DE0E8:
            ms.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
            // The tail takes S1+0x16 before it is recomputed below, so it holds the previous
            // call's value.
            c.V0 = ms.ReadU16(c.S1 + 0x16u);
            ms.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
            // S1+0x82 steps by 0x20 each call and is negated once the sign-extended sum passes
            // 0x380, so it climbs again from the negative side: 0x380 becomes 0x3A0, stored as
            // -0x3A0.
            c.V0 = ms.ReadU16(c.S1 + 0x82u);
            c.V1 = (uint)((int)c.V0 + 0x20u);
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x381 ? 1 : 0);
            if (c.V0 == 0u) goto L_801DE130;
            ms.WriteU16(c.S1 + 0x82u, (ushort)c.V1);
            goto L_801DE144;
        L_801DE130:
            ms.WriteU16(c.S1 + 0x82u, (ushort)c.V1);
            c.V0 = 0u - c.V1;
            ms.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
        L_801DE144:
            c.V0 = (uint)(short)ms.ReadU16(c.S1 + 0x82u);
            if ((int)c.V0 >= 0) goto L_801DE15C;
            c.V0 = 0u - c.V0;
        L_801DE15C:
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 0x245u;
            ms.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            c.V0 = (uint)(short)ms.ReadU16(c.S1 + 0x56u);
            // Both grid loops index a table of 16-byte rows at 0x80182788 by the byte at S1+0x30
            // (byte 2 selects 0x801827A8); nonzero S1+0x56 reads halfwords 0..3 of the row, zero
            // reads halfwords 4..7.
            c.A0 = ms.ReadU8(c.S1 + 0x30u);
            if (c.V0 == 0u) goto L_801DE234;
            c.S2 = 0u;
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x2788u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8u;
        // Per pass: (S1+0x6 + A1 + halfword at 0x80073092), sign-extended and shifted right 4, is
        // multiplied by the word at 0x800730A4. (S1+0x2 + halfword at 0x8007308E), treated the
        // same way, is added to 16 times that product. The table halfword is stored at the word at
        // 0x80073084 plus twice this index; 7 times 2 and 3 give 3 + 16·14 = 227, byte offset
        // 0x1C6.
        L_801DE1B8:
            Interrupts.Poll(c, m);
            c.V0 = ms.ReadU16(c.S1 + 0x6u);
            c.V1 = ms.ReadU16(c.A3 + 0x4u);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = ms.ReadU32(c.A3 + 0x16u);
            c.V0 = (uint)((int)c.V0 >> 20);
            // Only the low 32 bits of the product, via LO, feed the address.
            long mulResult_0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mulResult_0; c.HI = (uint)(mulResult_0 >> 32);
            c.A0 = ms.ReadU16(c.A2 + 0x0u);
            // A2 steps 2 bytes and A1 0x10 per pass, so the four passes use A1 = -0x18, -0x8, 0x8
            // and 0x18 with consecutive table halfwords.
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = ms.ReadU16(c.S1 + 0x2u);
            c.V1 = ms.ReadU16(c.A3 + 0x0u);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000u;
            c.V1 = ms.ReadU32(c.V1 + 0x3084u);
            c.V0 = (uint)((int)c.V0 << 1);
            c.V0 = c.V0 + c.V1;
            ms.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            c.A1 = c.A1 + 0x10u;
            if (c.V0 != 0u) goto L_801DE1B8;
            goto L_801DE2AC;
        L_801DE234:
            c.S2 = 0u;
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x2788u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8u;
        // Same four stores as the loop above, but reading halfwords from offset 8 of the row.
        L_801DE26C:
            Interrupts.Poll(c, m);
            c.V0 = ms.ReadU16(c.S1 + 0x6u);
            c.V1 = ms.ReadU16(c.A3 + 0x4u);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = ms.ReadU32(c.A3 + 0x16u);
            c.V0 = (uint)((int)c.V0 >> 20);
            long mulResult_1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mulResult_1; c.HI = (uint)(mulResult_1 >> 32);
            c.A0 = ms.ReadU16(c.A2 + 0x8u);
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = ms.ReadU16(c.S1 + 0x2u);
            c.V1 = ms.ReadU16(c.A3 + 0x0u);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000u;
            c.V1 = ms.ReadU32(c.V1 + 0x3084u);
            c.V0 = (uint)((int)c.V0 << 1);
            c.V0 = c.V0 + c.V1;
            ms.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            c.A1 = c.A1 + 0x10u;
            if (c.V0 != 0u) goto L_801DE26C;
        L_801DE2AC:
            c.RA = ms.ReadU32(c.SP + 0x3Cu);
            c.FP = ms.ReadU32(c.SP + 0x38u);
            c.S7 = ms.ReadU32(c.SP + 0x34u);
            c.S6 = ms.ReadU32(c.SP + 0x30u);
            c.S5 = ms.ReadU32(c.SP + 0x2Cu);
            c.S4 = ms.ReadU32(c.SP + 0x28u);
            c.S3 = ms.ReadU32(c.SP + 0x24u);
            c.S2 = ms.ReadU32(c.SP + 0x20u);
            c.S1 = ms.ReadU32(c.SP + 0x1Cu);
            c.S0 = ms.ReadU32(c.SP + 0x18u);
            c.SP = c.SP + 0x40;
        }
        /// <summary>
        /// Performs only the frame unwind that ends func_801DDBA8, reloading RA, FP and S7..S0 from
        /// SP+0x3C down to SP+0x18 and adding 0x40 to SP; SP must address such a frame on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DE068(CpuContext c, IMemory m) {
            var ms = (PSMemory)m;
            c.RA = ms.ReadU32(c.SP + 0x3Cu);
            c.FP = ms.ReadU32(c.SP + 0x38u);
            c.S7 = ms.ReadU32(c.SP + 0x34u);
            c.S6 = ms.ReadU32(c.SP + 0x30u);
            c.S5 = ms.ReadU32(c.SP + 0x2Cu);
            c.S4 = ms.ReadU32(c.SP + 0x28u);
            c.S3 = ms.ReadU32(c.SP + 0x24u);
            c.S2 = ms.ReadU32(c.SP + 0x20u);
            c.S1 = ms.ReadU32(c.SP + 0x1Cu);
            c.S0 = ms.ReadU32(c.SP + 0x18u);
            c.SP = c.SP + 0x40;
        }
        /// <summary>
        /// A0 is a buffer whose first word points to a parameter record, called P here; S0..S2 and
        /// RA are saved in a 0x90-byte frame and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_no0(CpuContext c, IMemory m) {
            var ms = (PSMemory)m;
            c.SP = c.SP - 0x90u;
            ms.WriteU32(c.SP + 0x80u, c.S0);
            c.S0 = c.A0;
            ms.WriteU32(c.SP + 0x8Cu, c.RA);
            ms.WriteU32(c.SP + 0x88u, c.S2);
            ms.WriteU32(c.SP + 0x84u, c.S1);
            c.A1 = 0x801C0000u;
            c.A1 = c.A1 + 0x184Cu;
            // The left/right word pairs copy 8 bytes from 0x801C184C to SP+0x78 regardless of
            // alignment; that copy is the vector RotMatrix reads.
            c.V0 = ms.ReadWordLeft(c.V0, c.A1 + 0x3u);
            c.V0 = ms.ReadWordRight(c.V0, c.A1 + 0x0u);
            c.V1 = ms.ReadWordLeft(c.V1, c.A1 + 0x7u);
            c.V1 = ms.ReadWordRight(c.V1, c.A1 + 0x4u);
            ms.WriteWordLeft(c.SP + 0x7Bu, c.V0);
            ms.WriteWordRight(c.SP + 0x78u, c.V0);
            ms.WriteWordLeft(c.SP + 0x7Fu, c.V1);
            ms.WriteWordRight(c.SP + 0x7Cu, c.V1);
            // Bit 3 of A0+0x2B steps P. The halfwords at P+0x14 (high) and P+0x16 (low) are joined
            // on the stack into one 32-bit value, the word at P+0xC is added, and the halves are
            // written back, so a carry out of P+0x16 reaches P+0x14; the word at P+0x8 then grows
            // by the word at P+0x10.
            c.V0 = ms.ReadU8(c.S0 + 0x2Bu);
            c.V0 = c.V0 & 0x8u;
            if (c.V0 != 0u) goto L_801DE19C;
            c.A1 = c.SP + 0x78u;
            goto L_801DE298;
        L_801DE19C:
            c.A1 = c.SP + 0x78u;
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU16(c.V0 + 0x14u);
            ms.WriteU16(c.SP + 0x12u, (ushort)c.V0);
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU16(c.V0 + 0x16u);
            ms.WriteU16(c.SP + 0x10u, (ushort)c.V0);
            c.V1 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU32(c.SP + 0x10u);
            c.V1 = ms.ReadU32(c.V1 + 0xCu);
            c.V0 = c.V0 + c.V1;
            ms.WriteU32(c.SP + 0x10u, c.V0);
            c.V1 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU16(c.SP + 0x12u);
            ms.WriteU16(c.V1 + 0x14u, (ushort)c.V0);
            c.V1 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU16(c.SP + 0x10u);
            ms.WriteU16(c.V1 + 0x16u, (ushort)c.V0);
            c.V1 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU32(c.V1 + 0x8u);
            c.A0 = ms.ReadU32(c.V1 + 0x10u);
            c.V0 = c.V0 + c.A0;
            ms.WriteU32(c.V1 + 0x8u, c.V0);
        L_801DE298:
            c.V0 = ms.ReadU32(c.S0);
            c.A0 = c.A1;
            // The byte at P+0x2A fills the three bytes at +0x4, +0x10, +0x1C and +0x28 of the
            // buffer (0x80 gives halfword 0x8080 plus byte 0x80); each group's fourth byte,
            // including the flag byte at +0x2B, is left unchanged.
            c.V1 = ms.ReadU8(c.V0 + 0x2Au);
            c.S1 = c.SP + 0x58u;
            c.V0 = (uint)((int)c.V1 << 8);
            c.V0 = c.V1 | c.V0;
            ms.WriteU16(c.S0 + 0x28u, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x4u, (ushort)c.V0);
            ms.WriteU8(c.S0 + 0x2Au, (byte)c.V1);
            ms.WriteU8(c.S0 + 0x1Eu, (byte)c.V1);
            ms.WriteU8(c.S0 + 0x12u, (byte)c.V1);
            ms.WriteU8(c.S0 + 0x6u, (byte)c.V1);
            // The vector at SP+0x28 starts as (0, 0, 0x400 - signed halfword at P+0x18), giving
            // the translation installed by TransMatrix below.
            ms.WriteU32(c.SP + 0x28u, 0u);
            ms.WriteU32(c.SP + 0x2Cu, 0u);
            c.V0 = ms.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)ms.ReadU16(c.V0 + 0x18u);
            c.V0 = 0x400u;
            c.V0 = c.V0 - c.V1;
            ms.WriteU32(c.SP + 0x30u, c.V0);
            c.RA = 0x801DE1C8u;
            // RotMatrix fills the matrix at SP+0x58 from the copied vector; the optional X/Y
            // rotations and the Z rotation below then act on that same matrix in order.
            SoTN_main.RotMatrix(c, m);
            c.V0 = ms.ReadU8(c.S0 + 0x2Bu);
            c.V0 = c.V0 & 0x20u;
            // Bit 0x20 adds rotations about X and Y by the signed halfwords at P+0x2C and P+0x2E.
            if (c.V0 == 0u) goto L_801DE3AC;
            c.V0 = ms.ReadU32(c.S0);
            c.A0 = ms.ReadU16(c.V0 + 0x2Cu);
            c.A1 = c.S1;
            ms.WriteU16(c.SP + 0x20u, (ushort)c.A0);
            c.V0 = ms.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = ms.ReadU16(c.V0 + 0x2Eu);
            c.A0 = (uint)((int)c.A0 >> 16);
            ms.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.RA = 0x801DE208u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)ms.ReadU16(c.SP + 0x22u);
            c.A1 = c.S1;
            c.RA = 0x801DE214u;
            SoTN_main.RotMatrixY(c, m);
        L_801DE3AC:
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU16(c.V0 + 0x1Au);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            ms.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.RA = 0x801DE234u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 0x28u;
            c.A1 = c.S2;
            c.RA = 0x801DE244u;
            SoTN_main.TransMatrix(c, m);
            // Bit 0x10 reuses the vector slots as a scale of (P+0x20, P+0x22, 0x1000), 0x1000
            // being 1.0 in 4.12 fixed point, so Z is unscaled; the translation was already copied,
            // so this overwrite does not alter it.
            c.V0 = ms.ReadU8(c.S0 + 0x2Bu);
            c.V0 = c.V0 & 0x10u;
            if (c.V0 == 0u) goto L_801DE46C;
            c.A0 = c.S1;
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x20u);
            ms.WriteU32(c.SP + 0x28u, c.V0);
            c.V0 = ms.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)ms.ReadU16(c.V0 + 0x22u);
            c.V0 = 0x1000u;
            ms.WriteU32(c.SP + 0x30u, c.V0);
            ms.WriteU32(c.SP + 0x2Cu, c.V1);
            c.RA = 0x801DE288u;
            SoTN_main.ScaleMatrix(c, m);
        L_801DE46C:
            c.A0 = c.S1;
            c.RA = 0x801DE290u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801DE298u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400u;
            c.RA = 0x801DE2A0u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = ms.ReadU32(c.S0);
            c.A0 = (uint)(short)ms.ReadU16(c.V0 + 0x14u);
            c.A1 = (uint)(short)ms.ReadU16(c.V0 + 0xAu);
            c.RA = 0x801DE2B8u;
            SoTN_main.SetGeomOffset(c, m);
            // Four corners are built at SP+0x38, 0x40, 0x48 and 0x50 with X = ∓half of P+0x1C, Y =
            // ∓half of P+0x1E and Z = 0, in order (-,-), (+,-), (-,+), (+,+). Adding the sign bit
            // before the arithmetic shift rounds toward zero, so 9 gives -4 and 4 rather than -5
            // and 4.
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x1Cu);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ms.WriteU16(c.SP + 0x38u, (ushort)c.V0);
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x1Eu);
            ms.WriteU16(c.SP + 0x3Cu, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ms.WriteU16(c.SP + 0x3Au, (ushort)c.V0);
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU16(c.V0 + 0x1Cu);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            ms.WriteU16(c.SP + 0x40u, (ushort)c.V1);
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x1Eu);
            ms.WriteU16(c.SP + 0x44u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ms.WriteU16(c.SP + 0x42u, (ushort)c.V0);
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x1Cu);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ms.WriteU16(c.SP + 0x48u, (ushort)c.V0);
            c.V0 = ms.ReadU32(c.S0);
            c.V1 = ms.ReadU16(c.V0 + 0x1Eu);
            ms.WriteU16(c.SP + 0x4Cu, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ms.WriteU16(c.SP + 0x4Au, (ushort)c.V0);
            c.V0 = ms.ReadU32(c.S0);
            c.V0 = ms.ReadU16(c.V0 + 0x1Cu);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            ms.WriteU16(c.SP + 0x50u, (ushort)c.V1);
            c.V0 = ms.ReadU32(c.S0);
            c.V1 = ms.ReadU16(c.V0 + 0x1Eu);
            ms.WriteU16(c.SP + 0x54u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ms.WriteU16(c.SP + 0x52u, (ushort)c.V0);
            c.V0 = c.SP + 0x38u;
            // Each corner is loaded into GTE data registers 0 and 1 and projected with Rtps. The
            // screen XY read from register 14 is stored at +0x8, +0x14, +0x20 and +0x2C of the
            // buffer, the same offsets func_801DDBA8 writes coordinates into.
            uint mtc2Val_22 = ms.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, mtc2Val_22);
            uint mtc2Val_23 = ms.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, mtc2Val_23);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x8u;
            uint cfc2Val_24 = Gte.Read(14);
            ms.WriteU32(c.V0, cfc2Val_24);
            c.V0 = c.SP + 0x40u;
            uint mtc2Val_25 = ms.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, mtc2Val_25);
            uint mtc2Val_26 = ms.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, mtc2Val_26);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x14u;
            uint cfc2Val_27 = Gte.Read(14);
            ms.WriteU32(c.V0, cfc2Val_27);
            c.V0 = c.SP + 0x48u;
            uint mtc2Val_28 = ms.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, mtc2Val_28);
            uint mtc2Val_29 = ms.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, mtc2Val_29);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x20u;
            uint cfc2Val_30 = Gte.Read(14);
            ms.WriteU32(c.V0, cfc2Val_30);
            c.V0 = c.SP + 0x50u;
            uint mtc2Val_31 = ms.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, mtc2Val_31);
            uint mtc2Val_32 = ms.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, mtc2Val_32);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x2Cu;
            uint cfc2Val_33 = Gte.Read(14);
            ms.WriteU32(c.V0, cfc2Val_33);
            // Restores the registers saved on entry and releases the 0x90-byte frame.
            c.RA = ms.ReadU32(c.SP + 0x8Cu);
            c.S2 = ms.ReadU32(c.SP + 0x88u);
            c.S1 = ms.ReadU32(c.SP + 0x84u);
            c.S0 = ms.ReadU32(c.SP + 0x80u);
            c.SP = c.SP + 0x90;
        }
    }
}
