/*
 * Walks 256 table entries spaced 0xBC bytes apart, starting at 0x800733D8. For each entry that
 * passes its checks, it builds 52-byte four-corner records in scratch memory at 0x1F800000, copies
 * them to an output buffer and links them into chains held in a word table. A control block at
 * 0x1F800034 carries the per-entry state: position, size, flip word, flags, loop counters, and the
 * output and table pointers. Every stage reads and writes that block instead of passing values. An
 * entry emits either one record, whose frame header has bit 15 set and which can first call
 * LoadImage and ClearImage, or a list of 22-byte parts; each part emits one record and, for one
 * entry kind, a shifted second copy. The word at 0x80097930 counts emitted records, fixes where
 * output starts and caps the part path at 0x300.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
    /// <summary>
    /// Takes no arguments beyond the context and memory, and its effect is the memory it writes.
    /// The 0x60-byte frame keeps S0–S7, FP and RA at SP+0x38..0x5C, reloaded at the end. The lower
    /// part holds stack arguments for func_800EB758 (SP+0x10, SP+0x14), the entry cursor (SP+0x18),
    /// the copy end address (SP+0x20) and T1–T3 spilled across calls (SP+0x28..0x30).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderEntities_Impl(CpuContext c, IMemory m) {
        // Every access goes through PSMemory, so this cast throws InvalidCastException if m is any
        // other IMemory implementation.
        PSMemory ps = (PSMemory) m;
        c.SP -= 96u;
        ps.WriteU32(c.SP + 0x3Cu, c.S1);
        // S1 is the 0x34-byte record under construction at the start of scratch memory. S0 is the
        // control block directly after it at 0x1F800034, so record bytes 0x00..0x33 and the block
        // never overlap. Offsets written as S0+n below are into this block.
        c.S1 = 0x1F800000u;
        ps.WriteU32(c.SP + 0x38u, c.S0);
        c.S0 = 0x1F800000u;
        c.S0 |= 0x34u;
        // T4 = 0x800733D8 is the first entry's base. It is kept at SP+0x18 as the cursor that
        // advances 0xBC per entry and is passed to func_800EB758. T1 holds 0x80 for the
        // per-channel colour overrides further down.
        c.T4 = 0x80070000u;
        c.T4 += 0x33D8u;
        c.T1 = 0x80u;
        ps.WriteU32(c.SP + 0x18u, c.T4);
        // SP+0x20 gets 0x1F800030, the source address at which each 16-byte copy loop stops. T3 =
        // 0x00FFFFFF is the low-24-bit mask used when linking records.
        c.T4 = 0x1F800000u;
        c.T4 |= 0x30u;
        c.T3 = 0xFF0000u;
        c.T3 |= 0xFFFFu;
        ps.WriteU32(c.SP + 0x20u, c.T4);
        c.T4 = ps.ReadU32(c.SP + 0x18u);
        // V1 is the running record count from 0x80097930. It is used below to place this call's
        // first record that many slots into the output buffer.
        c.V1 = 0x80090000u;
        c.V1 = ps.ReadU32(c.V1 + 0x7930u);
        // Record byte 3 is set to 0x0C here and byte 7 to 0x3C further down. Later code in this
        // method never writes byte 3 again and changes only bits 0 and 1 of byte 7, so every
        // copied record carries these header bytes.
        c.V0 = 0xCu;
        c.At = 0x1F800000u;
        ps.WriteU8(c.At + 0x3u, (byte) c.V0);
        c.V0 = 0x3Cu;
        ps.WriteU32(c.SP + 0x5Cu, c.RA);
        ps.WriteU32(c.SP + 0x58u, c.FP);
        ps.WriteU32(c.SP + 0x54u, c.S7);
        ps.WriteU32(c.SP + 0x50u, c.S6);
        ps.WriteU32(c.SP + 0x4Cu, c.S5);
        ps.WriteU32(c.SP + 0x48u, c.S4);
        ps.WriteU32(c.SP + 0x44u, c.S3);
        ps.WriteU32(c.SP + 0x40u, c.S2);
        c.At = 0x1F800000u;
        ps.WriteU8(c.At + 0x7u, (byte) c.V0);
        // 0x1F800048 is S0+0x14, the entry index; zeroing it starts the outer loop at entry 0 and
        // it is also the value tested for parity below.
        c.At = 0x1F800000u;
        ps.WriteU32(c.At + 0x48u, 0u);
        // FP points 0x24 bytes into the current entry, so entry fields appear at negative offsets
        // (FP-0x22 is entry byte 2, FP-0x1E byte 6) and positive ones (FP+0x30, FP+0x48). It moves
        // 0xBC per entry, in step with the cursor at SP+0x18.
        c.FP = c.T4 + 0x24u;
        // Multiplies the count by 0x34 with shifts and adds: 2c+c = 3c, then <<2 gives 12c, +c
        // gives 13c, <<2 gives 52c. For a count of 10 this yields 520 (0x208), one record size per
        // record already emitted.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        // The word at 0x8006C37C is a base pointer. Output starts at base + 0x3C74 + count*0x34,
        // and the link table begins at base + 0x474.
        c.V1 = 0x80070000u;
        c.V1 = ps.ReadU32(c.V1 - 0x3C84u);
        c.V0 += 0x3C74u;
        c.V0 += c.V1;
        c.V1 += 0x474u;
        // These two words are S0+0x2C (output pointer, advanced 0x34 per emitted record) and
        // S0+0x28 (link table base); both are re-read from the block every time they are needed.
        c.At = 0x1F800000u;
        ps.WriteU32(c.At + 0x60u, c.V0);
        c.At = 0x1F800000u;
        ps.WriteU32(c.At + 0x5Cu, c.V1);
        // One pass per table entry; every rejection and emission path ends at L12, where the
        // cursor, FP and index advance. Interrupts.Poll is called at the top of this loop and of
        // every inner loop.
        while (true) {
            Interrupts.Poll(c, m);
            // Copies the halfwords at FP+0x30 and FP+0x32 into S0+2 and S0+4, then forms V1 =
            // (first == 0) | (second == 0). Only when both are non-zero does the entry go on;
            // otherwise it falls through to L12 and emits nothing.
            c.V1 = ps.ReadU16(c.FP + 0x30u);
            ps.WriteU16(c.S0 + 0x2u, (ushort) c.V1);
            c.V0 = ps.ReadU16(c.FP + 0x32u);
            c.V1 = c.V1 < 1u ? 1u : 0u;
            ps.WriteU16(c.S0 + 0x4u, (ushort) c.V0);
            c.V0 = c.V0 < 1u ? 1u : 0u;
            c.V1 |= c.V0;
            if (c.V1 == 0) {
                // The flag byte at FP-0xB is widened into the word at S0+0x24. Its bits choose the
                // parity check here, whether func_800EB758 runs for parts (mask 7), the colour
                // fill (0x8) and the 0x80 channel overrides (0x10, 0x20, 0x40).
                c.V0 = ps.ReadU8(c.FP + 0xFFFFFFF5u);
                ps.WriteU32(c.S0 + 0x24u, c.V0);
                // With bit 0x80 set, the entry is skipped when the low bit of the entry index
                // differs from the low bit of the word at 0x8003C998. Such entries are processed
                // only at indices of one parity for a given value of that word. Example: index 5
                // with word 2 gives (5 ^ 2) & 1 = 1, so it skips.
                c.V0 &= 0x80u;
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU32(c.S0 + 0x14u);
                    c.V1 = 0x80040000u;
                    c.V1 = ps.ReadU32(c.V1 - 0x3668u);
                    c.V0 ^= c.V1;
                    c.V0 &= 1u;
                    if (c.V0 != 0) {
                        goto L12;
                    }
                }
                // The halfword at FP-0x10, doubled, becomes the flip word at S0+0x20; a value of 1
                // becomes 2, matching the bit-1 tests further on. Bits above 15 can appear for
                // large values, and some later tests check the whole word rather than bit 1.
                c.V0 = ps.ReadU16(c.FP + 0xFFFFFFF0u);
                c.V1 = 0x80070000u;
                c.V1 = ps.ReadU16(c.V1 - 0x3C64u);
                c.V0 <<= 1;
                ps.WriteU32(c.S0 + 0x20u, c.V0);
                // x = halfword at FP-0x22 plus the halfword at 0x8006C39C, kept to 16 bits at
                // S0+0xA and re-read as a halfword before its range test.
                c.V0 = ps.ReadU16(c.FP + 0xFFFFFFDEu);
                c.V0 += c.V1;
                ps.WriteU16(c.S0 + 0xAu, (ushort) c.V0);
                // y is built the same way from FP-0x1E and the halfword at 0x8006C3A0, but stays
                // in A0 until it is stored in the branches below.
                c.A0 = ps.ReadU16(c.FP + 0xFFFFFFE2u);
                c.V0 = ps.ReadU16(c.S0 + 0xAu);
                c.V1 = 0x80070000u;
                c.V1 = ps.ReadU16(c.V1 - 0x3C60u);
                // Adding 0x200 and masking to 16 bits maps a signed x in -0x200..0x200 onto
                // 0..0x400, so one unsigned compare with 0x401 tests both ends. Example: x =
                // 0xFE80 (-384) gives 0x0080 and passes; x = 0x0250 gives 0x0450 and fails, ending
                // the entry at L12.
                c.V0 += 0x200u;
                c.A0 += c.V1;
                c.V0 &= 0xFFFFu;
                c.V0 = c.V0 < 0x401u ? 1u : 0u;
                // y is stored to S0+0xC in both branches, so the block holds the new y even for an
                // entry rejected on x.
                if (c.V0 == 0) {
                    ps.WriteU16(c.S0 + 0xCu, (ushort) c.A0);
                } else {
                    ps.WriteU16(c.S0 + 0xCu, (ushort) c.A0);
                    // The same ±0x200 window test is applied to y: for example y = 0x0190 becomes
                    // 0x0390 and passes, while y = 0xFD00 becomes 0xFF00 and drops the entry.
                    c.V0 = c.A0 + 0x200u;
                    c.V0 &= 0xFFFFu;
                    c.V0 = c.V0 < 0x401u ? 1u : 0u;
                    if (c.V0 != 0) {
                        // The low 15 bits of S0+4 select the frame, and a zero frame number emits
                        // nothing. Bit 15 stays in S0+4 and later decides whether the
                        // single-record path calls LoadImage and ClearImage.
                        c.V0 = ps.ReadU16(c.S0 + 0x4u);
                        c.A0 = c.V0 & 0x7FFFu;
                        if (c.A0 != 0) {
                            // S0+2, sign-extended, picks the table. A positive value v reads an
                            // array address from slot v of the array at 0x800A3B70, then the
                            // frame-data pointer from slot frame of that array. Example: v = 3
                            // reads the word at 0x800A3B7C; frame 2 then reads 8 bytes into the
                            // array it names.
                            c.V1 = ps.ReadU16(c.S0 + 0x2u);
                            c.V0 = c.V1 << 0x10;
                            c.V0 = (uint)((int) c.V0 >> 0x10);
                            if ((int) c.V0 <= 0) {
                                c.V0 <<= 2;
                            } else {
                                c.V0 <<= 2;
                                c.At = 0x800A0000u;
                                c.At += c.V0;
                                c.V1 = ps.ReadU32(c.At + 0x3B70u);
                                c.V0 = c.A0 << 2;
                                c.V0 += c.V1;
                                c.T2 = ps.ReadU32(c.V0);
                                goto L0;
                            }
                            // Values not above zero have bit 15 set, since zero was rejected at
                            // the top. Their low 15 bits index the array whose address is the word
                            // at 0x8003C788, and the array found there is indexed by frame in the
                            // same way.
                            c.V1 &= 0x7FFFu;
                            c.V0 = 0x80040000u;
                            c.V0 = ps.ReadU32(c.V0 - 0x3878u);
                            c.V1 <<= 2;
                            c.V0 += c.V1;
                            c.V0 = ps.ReadU32(c.V0);
                            c.V1 = c.A0 << 2;
                            c.V1 += c.V0;
                            c.T2 = ps.ReadU32(c.V1);
                            L0: ;
                            // T2 now walks the frame data. Its first halfword, sign-extended, is a
                            // header: with bit 15 set it describes one record whose low 15 bits
                            // index the image tables below; with it clear it is a count of 22-byte
                            // parts. T2 is moved past the header in both cases.
                            c.V0 = (uint)(short) ps.ReadU16(c.T2);
                            c.T2 += 0x2u;
                            c.V1 = c.V0 & 0x8000u;
                            if (c.V1 == 0) {
                                ps.WriteU32(c.S0 + 0x1Cu, c.V0);
                            } else {
                                ps.WriteU32(c.S0 + 0x1Cu, c.V0);
                                // S2 = 0x80097D1C + 40 * (halfword at FP+0x36), a 40-byte record
                                // per entry. 5n is built as n<<2 + n and then <<3 gives 40n, so a
                                // value of 3 selects 0x80097D94. This record supplies the
                                // rectangle for LoadImage, the byte-coordinate origin, colours and
                                // an extra flip bit.
                                c.V1 = ps.ReadU16(c.FP + 0x36u);
                                c.A1 = ps.ReadU16(c.S0 + 0x2u);
                                c.V0 = c.V1 << 2;
                                c.V0 += c.V1;
                                c.V0 <<= 3;
                                c.V1 = 0x80090000u;
                                c.V1 += 0x7D1Cu;
                                c.S2 = c.V0 + c.V1;
                                // The header's low 15 bits replace S0+0x1C for use as the image
                                // index. The flip word is XORed with byte 0x23 of the S2 record,
                                // so that byte can toggle mirroring for single records; the part
                                // path never applies it.
                                c.V0 = ps.ReadU32(c.S0 + 0x1Cu);
                                c.V1 = ps.ReadU8(c.S2 + 0x23u);
                                c.A0 = c.V0 & 0x7FFFu;
                                c.V0 = ps.ReadU32(c.S0 + 0x20u);
                                ps.WriteU32(c.S0 + 0x1Cu, c.A0);
                                c.V1 ^= c.V0;
                                // A1 is S0+2 sign-extended. The branches below choose an image
                                // pointer table by its value, and each leaves A1 pointing at a
                                // 4-byte size and offset header followed by the data later passed
                                // to LoadImage.
                                c.V0 = c.A1 << 0x10;
                                ps.WriteU32(c.S0 + 0x20u, c.V1);
                                c.V1 = (uint)((int) c.V0 >> 0x10);
                                // Positive values other than 0xD index the array at 0x8013C020
                                // directly (via L1). The value 0xD instead takes its array address
                                // from the word at 0x8013C004 (via L4). In both cases the slot is
                                // the image index times 4.
                                if ((int) c.V1 <= 0) {
                                    c.V0 = 0xDu;
                                } else {
                                    c.V0 = 0xDu;
                                    if (c.V1 != c.V0) {
                                        c.V0 = c.A0 << 2;
                                        goto L1;
                                    }
                                    c.V0 = c.A0 << 2;
                                    c.V1 = 0x80140000u;
                                    c.V1 = ps.ReadU32(c.V1 - 0x3FFCu);
                                    c.V0 += c.V1;
                                    goto L4;
                                }
                                // For negative values the low 15 bits decide. A value of 1 uses
                                // the array addressed by the word at 0x8003C7A0 (L3). A value of
                                // 0x10 falls through to the direct array at 0x8013C020 (L1).
                                // Anything else uses the array addressed by the word at 0x8003C7A4
                                // (L2 then L3).
                                c.V1 = c.A1 & 0x7FFFu;
                                c.V0 = 0x1u;
                                if (c.V1 != c.V0) {
                                    c.V0 = 0x10u;
                                } else {
                                    c.V0 = 0x10u;
                                    c.V1 = 0x80040000u;
                                    c.V1 = ps.ReadU32(c.V1 - 0x3860u);
                                    c.V0 = c.A0 << 2;
                                    goto L3;
                                }
                                if (c.V1 != c.V0) {
                                    c.V0 = c.A0 << 2;
                                    goto L2;
                                }
                                c.V0 = c.A0 << 2;
                                L1: ;
                                c.At = 0x80140000u;
                                c.At = c.V0 + c.At;
                                c.A1 = ps.ReadU32(c.At - 0x3FE0u);
                                goto L5;
                                L2: ;
                                c.V1 = 0x80040000u;
                                c.V1 = ps.ReadU32(c.V1 - 0x385Cu);
                                L3: ;
                                c.V0 += c.V1;
                                L4: ;
                                c.A1 = ps.ReadU32(c.V0);
                                L5: ;
                                // Image header bytes 2 and 3 are added to the two halfwords after
                                // the frame header, giving the x and y offsets at S0+0xE and
                                // S0+0x10. Header bytes 0 and 1 become the width and height at
                                // S0+6 and S0+8.
                                c.V0 = ps.ReadU8(c.A1 + 0x2u);
                                c.V1 = ps.ReadU16(c.T2);
                                c.V0 += c.V1;
                                ps.WriteU16(c.S0 + 0xEu, (ushort) c.V0);
                                c.V0 = ps.ReadU8(c.A1 + 0x3u);
                                c.V1 = ps.ReadU16(c.T2 + 0x2u);
                                c.V0 += c.V1;
                                ps.WriteU16(c.S0 + 0x10u, (ushort) c.V0);
                                c.V0 = ps.ReadU8(c.A1);
                                ps.WriteU16(c.S0 + 0x6u, (ushort) c.V0);
                                c.V0 = ps.ReadU8(c.A1 + 0x1u);
                                ps.WriteU16(c.S0 + 0x8u, (ushort) c.V0);
                                // Byte 0x1F of the S2 record seeds record halfword 0x1A; the
                                // FP-0xC step further down may add to it.
                                c.V0 = ps.ReadU8(c.S2 + 0x1Fu);
                                ps.WriteU16(c.S1 + 0x1Au, (ushort) c.V0);
                                // S6 = (S2 halfword 0 & 0x3F) * 4 is the left byte coordinate and
                                // S4 = S2 byte 2 the top. S3 = S6 + width and S5 = S4 + height
                                // give the right and bottom. Example: halfword 0x0145 and width 32
                                // give S6 = 20 and S3 = 52.
                                c.V0 = ps.ReadU16(c.S2);
                                c.S4 = ps.ReadU8(c.S2 + 0x2u);
                                c.A0 = ps.ReadU8(c.S0 + 0x6u);
                                c.V1 = ps.ReadU8(c.S0 + 0x8u);
                                c.V0 &= 0x3Fu;
                                c.V0 <<= 2;
                                c.S6 = c.V0;
                                c.S3 = c.A0 + c.V0;
                                c.V1 = c.S4 + c.V1;
                                // Bit 15 of S0+4 skips the LoadImage/ClearImage block; with it
                                // clear, those three calls run before this record is laid out.
                                c.V0 = (uint)(short) ps.ReadU16(c.S0 + 0x4u);
                                c.V0 &= 0x8000u;
                                if (c.V0 != 0) {
                                    c.S5 = c.V1;
                                } else {
                                    c.S5 = c.V1;
                                    // The S2 record starts with halfwords x, y, w, h at offsets
                                    // 0..6. Here w is set to the image width / 4 and h to the
                                    // image height. LoadImage then gets A0 = S2 and A1 = the data
                                    // just past the 4-byte image header.
                                    c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                    c.A0 = c.S2;
                                    c.V0 >>= 2;
                                    ps.WriteU16(c.S2 + 0x4u, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S0 + 0x8u);
                                    c.A1 += 0x4u;
                                    ps.WriteU16(c.S2 + 0x6u, (ushort) c.V0);
                                    // T1, T2 and T3 are spilled around the calls and reloaded
                                    // afterwards. The code after them still needs the 0x80
                                    // constant, the frame-data pointer (T2+4 is read later) and
                                    // the 24-bit link mask.
                                    ps.WriteU32(c.SP + 0x28u, c.T1);
                                    ps.WriteU32(c.SP + 0x2Cu, c.T2);
                                    ps.WriteU32(c.SP + 0x30u, c.T3);
                                    c.RA = 0x800EBF20u;
                                    SoTN_main.LoadImage(c, m);
                                    // The second rectangle at S2+8 is (x + w, y - 1) with width 1
                                    // and height h + 4: one column right of the first rectangle,
                                    // from one row above it to three rows below it. Example: x
                                    // 0x140, w 8, y 0x100, h 0x20 gives (0x148, 0xFF, 1, 0x24).
                                    // ClearImage receives it with A1..A3 zero.
                                    c.A0 = c.S2 + 0x8u;
                                    c.A1 = 0u;
                                    c.A2 = 0u;
                                    c.A3 = 0u;
                                    c.V1 = ps.ReadU16(c.S2);
                                    c.T0 = ps.ReadU16(c.S2 + 0x4u);
                                    c.V0 = 0x1u;
                                    ps.WriteU16(c.S2 + 0xCu, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S2 + 0x2u);
                                    c.V1 += c.T0;
                                    ps.WriteU16(c.S2 + 0x8u, (ushort) c.V1);
                                    c.V1 = ps.ReadU16(c.S2 + 0x6u);
                                    c.V0 -= 0x1u;
                                    ps.WriteU16(c.S2 + 0xAu, (ushort) c.V0);
                                    c.V1 += 0x4u;
                                    ps.WriteU16(c.S2 + 0xEu, (ushort) c.V1);
                                    c.RA = 0x800EBF64u;
                                    SoTN_main.ClearImage(c, m);
                                    // The third rectangle at S2+0x10 is (x - 1, y + h) with width
                                    // w + 2 and height 4: a strip directly under the first
                                    // rectangle, extending one column past it on each side. It
                                    // goes to ClearImage with A1..A3 zero.
                                    c.A0 = c.S2 + 0x10u;
                                    c.A1 = 0u;
                                    c.A2 = 0u;
                                    c.A3 = 0u;
                                    c.V1 = ps.ReadU16(c.S2);
                                    c.V0 = 0x4u;
                                    ps.WriteU16(c.S2 + 0x16u, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S2 + 0x2u);
                                    c.T0 = ps.ReadU16(c.S2 + 0x6u);
                                    c.V1 -= 0x1u;
                                    ps.WriteU16(c.S2 + 0x10u, (ushort) c.V1);
                                    c.V1 = ps.ReadU16(c.S2 + 0x4u);
                                    c.V0 += c.T0;
                                    ps.WriteU16(c.S2 + 0x12u, (ushort) c.V0);
                                    c.V1 += 0x2u;
                                    ps.WriteU16(c.S2 + 0x14u, (ushort) c.V1);
                                    c.RA = 0x800EBFA8u;
                                    SoTN_main.ClearImage(c, m);
                                    c.T3 = ps.ReadU32(c.SP + 0x30u);
                                    c.T2 = ps.ReadU32(c.SP + 0x2Cu);
                                    c.T1 = ps.ReadU32(c.SP + 0x28u);
                                }
                                // With bit 1 of the flip word set, the x offset is subtracted from
                                // x instead of added. A0 is the resulting anchor and A2 = y + y
                                // offset the top edge.
                                c.V0 = ps.ReadU32(c.S0 + 0x20u);
                                c.V0 &= 0x2u;
                                if (c.V0 != 0) {
                                    c.V0 = ps.ReadU16(c.S0 + 0xAu);
                                    c.V1 = ps.ReadU16(c.S0 + 0xEu);
                                    c.V0 -= c.V1;
                                } else {
                                    c.V0 = ps.ReadU16(c.S0 + 0xAu);
                                    c.V1 = ps.ReadU16(c.S0 + 0xEu);
                                    c.V0 += c.V1;
                                }
                                c.A0 = c.V0;
                                c.V0 = ps.ReadU16(c.S0 + 0xCu);
                                c.V1 = ps.ReadU16(c.S0 + 0x10u);
                                c.A2 = c.V0 + c.V1;
                                // A non-zero flip word mirrors the corners about A0. The corners
                                // at 0x14 and 0x2C go to A0 + 1 and those at 0x08 and 0x20 to A0 -
                                // width + 1. Example: A0 = 100 and width 16 span 85..101 instead
                                // of 100..116. The corners at 0x22 and 0x2E sit at A2 + height
                                // either way.
                                c.V0 = ps.ReadU32(c.S0 + 0x20u);
                                if (c.V0 == 0u) {
                                    c.A1 = c.A2;
                                } else {
                                    c.A1 = c.A2;
                                    ps.WriteU16(c.S1 + 0xAu, (ushort) c.A1);
                                    c.V1 = ps.ReadU16(c.S0 + 0x6u);
                                    c.V0 = c.A0 + 0x1u;
                                    ps.WriteU16(c.S1 + 0x14u, (ushort) c.V0);
                                    ps.WriteU16(c.S1 + 0x16u, (ushort) c.A1);
                                    ps.WriteU16(c.S1 + 0x2Cu, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                    c.V1 = c.A0 - c.V1;
                                    c.V1 += 0x1u;
                                    c.V0 = c.A0 - c.V0;
                                    c.V0 += 0x1u;
                                    ps.WriteU16(c.S1 + 0x8u, (ushort) c.V1);
                                    ps.WriteU16(c.S1 + 0x20u, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S0 + 0x8u);
                                    c.V1 = ps.ReadU16(c.S0 + 0x8u);
                                    c.V0 = c.A2 + c.V0;
                                    c.V1 = c.A2 + c.V1;
                                    ps.WriteU16(c.S1 + 0x22u, (ushort) c.V0);
                                    goto L6;
                                }
                                // Unmirrored layout: the corners at 0x08/0x0A and 0x20 start at
                                // A0, those at 0x14 and 0x2C at A0 + width; the top pair uses A2
                                // and the bottom pair A2 + height.
                                ps.WriteU16(c.S1 + 0x8u, (ushort) c.A0);
                                ps.WriteU16(c.S1 + 0xAu, (ushort) c.A1);
                                ps.WriteU16(c.S1 + 0x16u, (ushort) c.A1);
                                ps.WriteU16(c.S1 + 0x20u, (ushort) c.A0);
                                c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                c.V1 = ps.ReadU16(c.S0 + 0x8u);
                                c.V0 = c.A0 + c.V0;
                                c.V1 = c.A2 + c.V1;
                                ps.WriteU16(c.S1 + 0x14u, (ushort) c.V0);
                                ps.WriteU16(c.S1 + 0x22u, (ushort) c.V1);
                                c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                c.V1 = ps.ReadU16(c.S0 + 0x8u);
                                c.V0 = c.A0 + c.V0;
                                c.V1 = c.A2 + c.V1;
                                ps.WriteU16(c.S1 + 0x2Cu, (ushort) c.V0);
                                L6: ;
                                ps.WriteU16(c.S1 + 0x2Eu, (ushort) c.V1);
                                // Byte coordinates follow the same choice. Unmirrored corners take
                                // S6 on the left and S3 on the right; mirrored ones take S3 - 1
                                // and S6 - 1, since adding 0xFF and truncating to a byte subtracts
                                // one. With S6 = 20 and S3 = 52, a mirrored record gets 51 and 19.
                                // The top corners get S4 and the bottom corners S5.
                                c.V0 = ps.ReadU32(c.S0 + 0x20u);
                                if (c.V0 == 0u) {
                                    c.V1 = c.S3 + 0xFFu;
                                } else {
                                    c.V1 = c.S3 + 0xFFu;
                                    c.V0 = c.S6 + 0xFFu;
                                    ps.WriteU8(c.S1 + 0xCu, (byte) c.V1);
                                    ps.WriteU8(c.S1 + 0xDu, (byte) c.S4);
                                    ps.WriteU8(c.S1 + 0x18u, (byte) c.V0);
                                    ps.WriteU8(c.S1 + 0x19u, (byte) c.S4);
                                    ps.WriteU8(c.S1 + 0x24u, (byte) c.V1);
                                    ps.WriteU8(c.S1 + 0x25u, (byte) c.S5);
                                    ps.WriteU8(c.S1 + 0x30u, (byte) c.V0);
                                    goto L7;
                                }
                                ps.WriteU8(c.S1 + 0xCu, (byte) c.S6);
                                ps.WriteU8(c.S1 + 0xDu, (byte) c.S4);
                                ps.WriteU8(c.S1 + 0x18u, (byte) c.S3);
                                ps.WriteU8(c.S1 + 0x19u, (byte) c.S4);
                                ps.WriteU8(c.S1 + 0x24u, (byte) c.S6);
                                ps.WriteU8(c.S1 + 0x25u, (byte) c.S5);
                                ps.WriteU8(c.S1 + 0x30u, (byte) c.S3);
                                L7: ;
                                ps.WriteU8(c.S1 + 0x31u, (byte) c.S5);
                                // func_800EB758 receives A0 = x and A1 = y (both sign-extended),
                                // A2 = the entry cursor and A3 = the low byte of the flag word.
                                // Its stack arguments are SP+0x10 = the record address and SP+0x14
                                // = the low byte of the flip word. Here it is called for each
                                // single record; the part path calls it only under flag mask 7.
                                c.A0 = ps.ReadU16(c.S0 + 0xAu);
                                c.A2 = ps.ReadU32(c.SP + 0x18u);
                                ps.WriteU32(c.SP + 0x10u, c.S1);
                                c.A1 = (uint)(short) ps.ReadU16(c.S0 + 0xCu);
                                c.A3 = ps.ReadU8(c.S0 + 0x24u);
                                c.V0 = ps.ReadU8(c.S0 + 0x20u);
                                ps.WriteU32(c.SP + 0x28u, c.T1);
                                ps.WriteU32(c.SP + 0x2Cu, c.T2);
                                ps.WriteU32(c.SP + 0x30u, c.T3);
                                c.A0 <<= 0x10;
                                c.A0 = (uint)((int) c.A0 >> 0x10);
                                ps.WriteU32(c.SP + 0x14u, c.V0);
                                c.RA = 0x800EC120u;
                                func_800EB758(c, m);
                                // Record halfword 0xE comes from the halfword table at 0x8003C104.
                                // With bit 15 of FP-0xE set, the index is its low 15 bits;
                                // otherwise it is FP-0xE plus the signed halfword at T2+4.
                                // Example: FP-0xE = 0x8007 reads the halfword at 0x8003C112.
                                c.V1 = ps.ReadU16(c.FP + 0xFFFFFFF2u);
                                c.T1 = ps.ReadU32(c.SP + 0x28u);
                                c.T2 = ps.ReadU32(c.SP + 0x2Cu);
                                c.T3 = ps.ReadU32(c.SP + 0x30u);
                                c.V0 = c.V1 & 0x8000u;
                                if (c.V0 != 0) {
                                    c.V0 = c.V1 & 0x7FFFu;
                                } else {
                                    c.V0 = c.V1 & 0x7FFFu;
                                    c.V0 = (uint)(short) ps.ReadU16(c.T2 + 0x4u);
                                    c.V0 = c.V1 + c.V0;
                                }
                                c.V0 <<= 1;
                                c.At = 0x80040000u;
                                c.At += c.V0;
                                c.V0 = ps.ReadU16(c.At - 0x3EFCu);
                                ps.WriteU16(c.S1 + 0xEu, (ushort) c.V0);
                                // A non-zero byte at FP-0xC sets bit 1 of record byte 7 and adds
                                // its 0x60 bits to halfword 0x1A; for example 0x45 adds 0x40. A
                                // zero byte clears bit 1.
                                c.V0 = ps.ReadU8(c.FP + 0xFFFFFFF4u);
                                if (c.V0 != 0) {
                                    c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                    c.V0 |= 0x2u;
                                    ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.FP + 0xFFFFFFF4u);
                                    c.V1 = ps.ReadU16(c.S1 + 0x1Au);
                                    c.V0 &= 0x60u;
                                    c.V1 += c.V0;
                                    ps.WriteU16(c.S1 + 0x1Au, (ushort) c.V1);
                                } else {
                                    c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                    c.V0 &= 0xFDu;
                                    ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                }
                                // When byte 0x1B of the S2 record is non-zero, the twelve colour
                                // bytes come from S2+0x18..0x26, one 4-byte group per corner. The
                                // second and third source bytes are swapped, so the first corner
                                // takes 0x18, 0x1A, 0x19. Bit 0 of record byte 7 is then cleared.
                                c.V0 = ps.ReadU8(c.S2 + 0x1Bu);
                                if (c.V0 != 0) {
                                    c.V0 = ps.ReadU8(c.S2 + 0x18u);
                                    ps.WriteU8(c.S1 + 0x4u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x1Au);
                                    ps.WriteU8(c.S1 + 0x5u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x19u);
                                    ps.WriteU8(c.S1 + 0x6u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x1Cu);
                                    ps.WriteU8(c.S1 + 0x10u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x1Eu);
                                    ps.WriteU8(c.S1 + 0x11u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x1Du);
                                    ps.WriteU8(c.S1 + 0x12u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x20u);
                                    ps.WriteU8(c.S1 + 0x1Cu, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x22u);
                                    ps.WriteU8(c.S1 + 0x1Du, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x21u);
                                    ps.WriteU8(c.S1 + 0x1Eu, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x24u);
                                    ps.WriteU8(c.S1 + 0x28u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S2 + 0x26u);
                                    ps.WriteU8(c.S1 + 0x29u, (byte) c.V0);
                                    c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                    c.V1 = ps.ReadU8(c.S2 + 0x25u);
                                    c.V0 &= 0xFEu;
                                    ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                    ps.WriteU8(c.S1 + 0x2Au, (byte) c.V1);
                                } else {
                                    // Without that source, flag bit 0x8 fills all twelve colour
                                    // bytes with the entry byte at FP+0x48. Bits 0x10, 0x20 and
                                    // 0x40 then overwrite the first, second and third byte of each
                                    // corner with 0x80 from T1, and bit 0 of byte 7 is cleared.
                                    // Without bit 0x8 the colour bytes are not written and bit 0
                                    // is set.
                                    c.V0 = ps.ReadU32(c.S0 + 0x24u);
                                    c.V0 &= 0x8u;
                                    if (c.V0 != 0) {
                                        c.V1 = ps.ReadU32(c.S0 + 0x24u);
                                        c.V0 = ps.ReadU8(c.FP + 0x48u);
                                        c.V1 &= 0x10u;
                                        ps.WriteU8(c.S1 + 0x2Au, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x29u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x28u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x1Eu, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x1Du, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x1Cu, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x12u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x11u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x10u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x6u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x5u, (byte) c.V0);
                                        if (c.V1 == 0) {
                                            ps.WriteU8(c.S1 + 0x4u, (byte) c.V0);
                                        } else {
                                            ps.WriteU8(c.S1 + 0x4u, (byte) c.V0);
                                            ps.WriteU8(c.S1 + 0x28u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x1Cu, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x10u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x4u, (byte) c.T1);
                                        }
                                        c.V0 = ps.ReadU32(c.S0 + 0x24u);
                                        c.V0 &= 0x20u;
                                        if (c.V0 != 0) {
                                            ps.WriteU8(c.S1 + 0x29u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x1Du, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x11u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x5u, (byte) c.T1);
                                        }
                                        c.V0 = ps.ReadU32(c.S0 + 0x24u);
                                        c.V0 &= 0x40u;
                                        if (c.V0 != 0) {
                                            ps.WriteU8(c.S1 + 0x2Au, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x1Eu, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x12u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x6u, (byte) c.T1);
                                        }
                                        c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                        c.V0 &= 0xFEu;
                                    } else {
                                        c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                        c.V0 |= 0x1u;
                                    }
                                    ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                }
                                // Copies the record 16 bytes at a time to the output pointer until
                                // the source reaches the end address at SP+0x20 (0x1F800030);
                                // three passes move 48 bytes. A3 is not advanced on the final
                                // pass, so it gets the extra 0x10 afterwards before the last word
                                // goes out, for 52 bytes in total.
                                c.A3 = ps.ReadU32(c.S0 + 0x2Cu);
                                c.A2 = c.S1;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V0 = ps.ReadU32(c.A2);
                                    c.V1 = ps.ReadU32(c.A2 + 0x4u);
                                    c.A0 = ps.ReadU32(c.A2 + 0x8u);
                                    c.A1 = ps.ReadU32(c.A2 + 0xCu);
                                    ps.WriteU32(c.A3 + 0u, c.V0);
                                    ps.WriteU32(c.A3 + 0x4u, c.V1);
                                    ps.WriteU32(c.A3 + 0x8u, c.A0);
                                    ps.WriteU32(c.A3 + 0xCu, c.A1);
                                    c.A2 += 0x10u;
                                    c.T4 = ps.ReadU32(c.SP + 0x20u);
                                    if (c.A2 == c.T4) {
                                        break;
                                    }
                                    c.A3 += 0x10u;
                                }
                                c.A3 += 0x10u;
                                c.V0 = ps.ReadU32(c.T4);
                                ps.WriteU32(c.A3 + 0u, c.V0);
                                // Links the new record into slot FP+0 of the table at S0+0x28. The
                                // record's first word keeps its top byte and takes the slot's low
                                // 24 bits; the slot keeps its top byte and takes the record
                                // address's low 24 bits, so the newest record heads that slot's
                                // chain. Example: slot 0x00123456 and record 0x80185000 with word
                                // 0x0C000000 give 0x0C123456 and slot 0x00185000.
                                c.T4 = 0xFF000000u;
                                c.V0 = ps.ReadU16(c.FP + 0x0u);
                                c.V1 = ps.ReadU32(c.S0 + 0x28u);
                                c.A0 = ps.ReadU32(c.S0 + 0x2Cu);
                                c.V0 <<= 2;
                                c.V0 += c.V1;
                                c.V1 = ps.ReadU32(c.A0 + 0u);
                                c.V0 = ps.ReadU32(c.V0 + 0u);
                                c.V1 &= c.T4;
                                c.V0 &= c.T3;
                                c.V1 |= c.V0;
                                ps.WriteU32(c.A0 + 0u, c.V1);
                                c.A0 = ps.ReadU16(c.FP + 0x0u);
                                c.V0 = ps.ReadU32(c.S0 + 0x28u);
                                c.A0 <<= 2;
                                c.A0 += c.V0;
                                c.V1 = ps.ReadU32(c.A0 + 0u);
                                c.V0 = ps.ReadU32(c.S0 + 0x2Cu);
                                c.V1 &= c.T4;
                                c.V0 &= c.T3;
                                c.V1 |= c.V0;
                                ps.WriteU32(c.A0 + 0u, c.V1);
                                // Moves the output pointer one record (0x34) forward and
                                // increments the count at 0x80097930. This path does not test the
                                // count against 0x300, unlike the part loop.
                                c.A0 = 0x80090000u;
                                c.A0 += 0x7930u;
                                c.V0 = ps.ReadU32(c.S0 + 0x2Cu);
                                c.V1 = ps.ReadU32(c.A0 + 0u);
                                c.V0 += 0x34u;
                                c.V1 += 0x1u;
                                ps.WriteU32(c.S0 + 0x2Cu, c.V0);
                                ps.WriteU32(c.A0 + 0u, c.V1);
                                goto L12;
                            }
                            // Reached with a part count in S0+0x1C and V1 = 0 from the bit-15
                            // test, so the compare means count > 0. S0+0x18, the part index, is
                            // zeroed on both sides; a zero count emits nothing.
                            c.V0 = ps.ReadU32(c.S0 + 0x1Cu);
                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                            if (c.V0 == 0) {
                                ps.WriteU32(c.S0 + 0x18u, 0u);
                            } else {
                                ps.WriteU32(c.S0 + 0x18u, 0u);
                                // S7 points 0x14 bytes into the current 22-byte part. Its fields
                                // are read at S7-0x14..S7: flags, x and y offsets, width, height,
                                // a table delta, a value added to FP+0x36, and the low bytes of
                                // four halfwords giving left, top, right and bottom byte
                                // coordinates.
                                c.S7 = c.T2 + 0x14u;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    // Each part first checks the record count. At 0x300 or more
                                    // the remaining parts and the rest of the entry are dropped,
                                    // so the part path emits nothing once the count has reached
                                    // 0x300.
                                    c.V0 = 0x80090000u;
                                    c.V0 = ps.ReadU32(c.V0 + 0x7930u);
                                    c.V0 = c.V0 < 0x300u ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        goto L12;
                                    }
                                    // The part halfword at S7-8 plus FP+0x36 is split after
                                    // truncation to 16 bits. The low two bits go to S0+0 and the
                                    // rest, shifted right by 2, to record halfword 0x1A. Example:
                                    // 5 + 6 = 11 gives 3 and 2.
                                    c.V0 = ps.ReadU16(c.S7 - 0x8u);
                                    c.S2 = (uint)(short) ps.ReadU16(c.T2);
                                    ps.WriteU16(c.S1 + 0x1Au, (ushort) c.V0);
                                    c.V1 = ps.ReadU16(c.FP + 0x36u);
                                    c.V0 += c.V1;
                                    ps.WriteU16(c.S1 + 0x1Au, (ushort) c.V0);
                                    c.V1 = ps.ReadU16(c.S1 + 0x1Au);
                                    c.V0 &= 0x3u;
                                    ps.WriteU16(c.S0 + 0x0u, (ushort) c.V0);
                                    c.V1 >>= 2;
                                    ps.WriteU16(c.S1 + 0x1Au, (ushort) c.V1);
                                    // The part's own x and y offsets and width and height
                                    // overwrite S0+0xE, S0+0x10, S0+6 and S0+8 for this record.
                                    c.V0 = ps.ReadU16(c.S7 - 0x12u);
                                    ps.WriteU16(c.S0 + 0xEu, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S7 - 0x10u);
                                    ps.WriteU16(c.S0 + 0x10u, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S7 - 0xEu);
                                    ps.WriteU16(c.S0 + 0x6u, (ushort) c.V0);
                                    c.V0 = ps.ReadU16(c.S7 - 0xCu);
                                    ps.WriteU16(c.S0 + 0x8u, (ushort) c.V0);
                                    // Trims the part by its flag bits: 0x4 and 0x10 each remove
                                    // one column, 0x8 and 0x20 one row. Bit 0x4 moves the x offset
                                    // by one only with bit 0x2 set, and bit 0x10 only with it
                                    // clear; 0x8 and 0x20 do the same for y using bit 0x1.
                                    // Example: flags 0x14 with 0x2 clear shrink width by 2 and add
                                    // 1 to the x offset.
                                    c.V0 = c.S2 & 0x4u;
                                    if (c.V0 == 0) {
                                        c.V0 = c.S2 & 0x8u;
                                    } else {
                                        c.V0 = c.S2 & 0x8u;
                                        c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                        c.V0 -= 0x1u;
                                        ps.WriteU16(c.S0 + 0x6u, (ushort) c.V0);
                                        c.V0 = c.S2 & 0x2u;
                                        if (c.V0 == 0) {
                                            c.V0 = c.S2 & 0x8u;
                                        } else {
                                            c.V0 = c.S2 & 0x8u;
                                            c.V0 = ps.ReadU16(c.S0 + 0xEu);
                                            c.V0 += 0x1u;
                                            ps.WriteU16(c.S0 + 0xEu, (ushort) c.V0);
                                            c.V0 = c.S2 & 0x8u;
                                        }
                                    }
                                    if (c.V0 == 0) {
                                        c.V0 = c.S2 & 0x10u;
                                    } else {
                                        c.V0 = c.S2 & 0x10u;
                                        c.V0 = ps.ReadU16(c.S0 + 0x8u);
                                        c.V0 -= 0x1u;
                                        ps.WriteU16(c.S0 + 0x8u, (ushort) c.V0);
                                        c.V0 = c.S2 & 0x1u;
                                        if (c.V0 == 0) {
                                            c.V0 = c.S2 & 0x10u;
                                        } else {
                                            c.V0 = c.S2 & 0x10u;
                                            c.V0 = ps.ReadU16(c.S0 + 0x10u);
                                            c.V0 += 0x1u;
                                            ps.WriteU16(c.S0 + 0x10u, (ushort) c.V0);
                                            c.V0 = c.S2 & 0x10u;
                                        }
                                    }
                                    if (c.V0 == 0) {
                                        c.V0 = c.S2 & 0x20u;
                                    } else {
                                        c.V0 = c.S2 & 0x20u;
                                        c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                        c.V0 -= 0x1u;
                                        ps.WriteU16(c.S0 + 0x6u, (ushort) c.V0);
                                        c.V0 = c.S2 & 0x2u;
                                        if (c.V0 != 0) {
                                            c.V0 = c.S2 & 0x20u;
                                        } else {
                                            c.V0 = c.S2 & 0x20u;
                                            c.V0 = ps.ReadU16(c.S0 + 0xEu);
                                            c.V0 += 0x1u;
                                            ps.WriteU16(c.S0 + 0xEu, (ushort) c.V0);
                                            c.V0 = c.S2 & 0x20u;
                                        }
                                    }
                                    if (c.V0 != 0) {
                                        c.V0 = ps.ReadU16(c.S0 + 0x8u);
                                        c.V0 -= 0x1u;
                                        ps.WriteU16(c.S0 + 0x8u, (ushort) c.V0);
                                        c.V0 = c.S2 & 0x1u;
                                        if (c.V0 == 0) {
                                            c.V0 = ps.ReadU16(c.S0 + 0x10u);
                                            c.V0 += 0x1u;
                                            ps.WriteU16(c.S0 + 0x10u, (ushort) c.V0);
                                        }
                                    }
                                    // Here the sign of the x offset comes straight from FP-0x10
                                    // rather than from the flip word. The corner layout below
                                    // still tests the whole flip word at S0+0x20, which in this
                                    // path is just FP-0x10 doubled.
                                    c.V0 = ps.ReadU16(c.FP + 0xFFFFFFF0u);
                                    if (c.V0 != 0) {
                                        c.V0 = ps.ReadU16(c.S0 + 0xAu);
                                        c.V1 = ps.ReadU16(c.S0 + 0xEu);
                                        c.V0 -= c.V1;
                                    } else {
                                        c.V0 = ps.ReadU16(c.S0 + 0xAu);
                                        c.V1 = ps.ReadU16(c.S0 + 0xEu);
                                        c.V0 += c.V1;
                                    }
                                    c.A0 = c.V0;
                                    c.V0 = ps.ReadU16(c.S0 + 0xCu);
                                    c.V1 = ps.ReadU16(c.S0 + 0x10u);
                                    c.A2 = c.V0 + c.V1;
                                    // Same corner layout as for single records: mirrored about A0
                                    // when the flip word is non-zero, otherwise spanning A0..A0 +
                                    // width and A2..A2 + height.
                                    c.V0 = ps.ReadU32(c.S0 + 0x20u);
                                    if (c.V0 == 0u) {
                                        c.A1 = c.A2;
                                    } else {
                                        c.A1 = c.A2;
                                        ps.WriteU16(c.S1 + 0xAu, (ushort) c.A1);
                                        c.V1 = ps.ReadU16(c.S0 + 0x6u);
                                        c.V0 = c.A0 + 0x1u;
                                        ps.WriteU16(c.S1 + 0x14u, (ushort) c.V0);
                                        ps.WriteU16(c.S1 + 0x16u, (ushort) c.A1);
                                        ps.WriteU16(c.S1 + 0x2Cu, (ushort) c.V0);
                                        c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                        c.V1 = c.A0 - c.V1;
                                        c.V1 += 0x1u;
                                        c.V0 = c.A0 - c.V0;
                                        c.V0 += 0x1u;
                                        ps.WriteU16(c.S1 + 0x8u, (ushort) c.V1);
                                        ps.WriteU16(c.S1 + 0x20u, (ushort) c.V0);
                                        c.V0 = ps.ReadU16(c.S0 + 0x8u);
                                        c.V1 = ps.ReadU16(c.S0 + 0x8u);
                                        c.V0 = c.A2 + c.V0;
                                        c.V1 = c.A2 + c.V1;
                                        ps.WriteU16(c.S1 + 0x22u, (ushort) c.V0);
                                        goto L8;
                                    }
                                    ps.WriteU16(c.S1 + 0x8u, (ushort) c.A0);
                                    ps.WriteU16(c.S1 + 0xAu, (ushort) c.A1);
                                    ps.WriteU16(c.S1 + 0x16u, (ushort) c.A1);
                                    ps.WriteU16(c.S1 + 0x20u, (ushort) c.A0);
                                    c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                    c.V1 = ps.ReadU16(c.S0 + 0x8u);
                                    c.V0 = c.A0 + c.V0;
                                    c.V1 = c.A2 + c.V1;
                                    ps.WriteU16(c.S1 + 0x14u, (ushort) c.V0);
                                    ps.WriteU16(c.S1 + 0x22u, (ushort) c.V1);
                                    c.V0 = ps.ReadU16(c.S0 + 0x6u);
                                    c.V1 = ps.ReadU16(c.S0 + 0x8u);
                                    c.V0 = c.A0 + c.V0;
                                    c.V1 = c.A2 + c.V1;
                                    ps.WriteU16(c.S1 + 0x2Cu, (ushort) c.V0);
                                    L8: ;
                                    ps.WriteU16(c.S1 + 0x2Eu, (ushort) c.V1);
                                    // func_800EB758 runs for a part only when the flag word has
                                    // any of bits 0..2 set, with the same register and stack
                                    // arguments as on the single-record path; T1–T3 are spilled
                                    // around it.
                                    c.V0 = ps.ReadU32(c.S0 + 0x24u);
                                    c.V0 &= 0x7u;
                                    if (c.V0 != 0) {
                                        c.A0 = ps.ReadU16(c.S0 + 0xAu);
                                        c.A2 = ps.ReadU32(c.SP + 0x18u);
                                        ps.WriteU32(c.SP + 0x10u, c.S1);
                                        c.A1 = (uint)(short) ps.ReadU16(c.S0 + 0xCu);
                                        c.A3 = ps.ReadU8(c.S0 + 0x24u);
                                        c.V0 = ps.ReadU8(c.S0 + 0x20u);
                                        ps.WriteU32(c.SP + 0x28u, c.T1);
                                        ps.WriteU32(c.SP + 0x2Cu, c.T2);
                                        ps.WriteU32(c.SP + 0x30u, c.T3);
                                        c.A0 <<= 0x10;
                                        c.A0 = (uint)((int) c.A0 >> 0x10);
                                        ps.WriteU32(c.SP + 0x14u, c.V0);
                                        c.RA = 0x800EC678u;
                                        func_800EB758(c, m);
                                        c.T3 = ps.ReadU32(c.SP + 0x30u);
                                        c.T2 = ps.ReadU32(c.SP + 0x2Cu);
                                        c.T1 = ps.ReadU32(c.SP + 0x28u);
                                    }
                                    // Same table lookup for record halfword 0xE as before, except
                                    // that with bit 15 of FP-0xE clear the delta comes from the
                                    // part (S7-0xA) rather than from the frame data.
                                    c.V1 = ps.ReadU16(c.FP + 0xFFFFFFF2u);
                                    c.V0 = c.V1 & 0x8000u;
                                    if (c.V0 != 0) {
                                        c.V0 = c.V1 & 0x7FFFu;
                                    } else {
                                        c.V0 = c.V1 & 0x7FFFu;
                                        c.V0 = (uint)(short) ps.ReadU16(c.S7 - 0xAu);
                                        c.V0 = c.V1 + c.V0;
                                    }
                                    c.V0 <<= 1;
                                    c.At = 0x80040000u;
                                    c.At += c.V0;
                                    c.V0 = ps.ReadU16(c.At - 0x3EFCu);
                                    ps.WriteU16(c.S1 + 0xEu, (ushort) c.V0);
                                    c.S6 = ps.ReadU8(c.S7 - 0x6u);
                                    c.S4 = ps.ReadU8(c.S7 - 0x4u);
                                    c.S3 = ps.ReadU8(c.S7 - 0x2u);
                                    // The two bits saved at S0+0 move byte coordinates by 0x80:
                                    // bit 0 shifts left and right, bit 1 top and bottom. Example:
                                    // S6 = 0x10 and S3 = 0x30 with bit 0 become 0x90 and 0xB0 once
                                    // truncated to bytes.
                                    c.V1 = ps.ReadU16(c.S0 + 0x0u);
                                    c.S5 = ps.ReadU8(c.S7 + 0x0u);
                                    c.V0 = c.V1 & 0x1u;
                                    if (c.V0 == 0) {
                                        c.V0 = c.V1 & 0x2u;
                                    } else {
                                        c.V0 = c.V1 & 0x2u;
                                        c.S6 -= 0x80u;
                                        c.S3 -= 0x80u;
                                    }
                                    if (c.V0 == 0) {
                                        c.V0 = c.S2 & 0x4u;
                                    } else {
                                        c.V0 = c.S2 & 0x4u;
                                        c.S4 -= 0x80u;
                                        c.S5 -= 0x80u;
                                    }
                                    // The trim bits then adjust the coordinates to match the size
                                    // cuts: 0x4 pulls the right edge in by one, 0x8 the bottom,
                                    // 0x10 moves the left edge in by one and 0x20 the top.
                                    if (c.V0 == 0) {
                                        c.V0 = c.S2 & 0x8u;
                                    } else {
                                        c.V0 = c.S2 & 0x8u;
                                        c.S3 -= 0x1u;
                                    }
                                    if (c.V0 == 0) {
                                        c.V0 = c.S2 & 0x10u;
                                    } else {
                                        c.V0 = c.S2 & 0x10u;
                                        c.S5 -= 0x1u;
                                    }
                                    if (c.V0 == 0) {
                                        c.V0 = c.S2 & 0x20u;
                                    } else {
                                        c.V0 = c.S2 & 0x20u;
                                        c.S6 += 0x1u;
                                    }
                                    if (c.V0 != 0) {
                                        c.S4 += 0x1u;
                                    }
                                    // Bit 0x2 of the part XORed with the flip word decides
                                    // horizontal mirroring of the byte coordinates, and bit 0x1 of
                                    // the part vertical mirroring. Mirrored edges swap and drop by
                                    // one. Example: with only bit 0x1, the top corners get S5 - 1
                                    // and the bottom ones S4 - 1, while left and right stay S6 and
                                    // S3.
                                    c.V1 = ps.ReadU32(c.S0 + 0x20u);
                                    c.V0 = c.S2 & 0x2u;
                                    c.V0 ^= c.V1;
                                    if (c.V0 != 0) {
                                        c.V0 = c.S2 & 0x1u;
                                    } else {
                                        c.V0 = c.S2 & 0x1u;
                                        if (c.V0 != 0) {
                                            c.V0 = c.S5 + 0xFFu;
                                        } else {
                                            c.V0 = c.S5 + 0xFFu;
                                            ps.WriteU8(c.S1 + 0xCu, (byte) c.S6);
                                            ps.WriteU8(c.S1 + 0xDu, (byte) c.S4);
                                            ps.WriteU8(c.S1 + 0x18u, (byte) c.S3);
                                            ps.WriteU8(c.S1 + 0x19u, (byte) c.S4);
                                            ps.WriteU8(c.S1 + 0x24u, (byte) c.S6);
                                            ps.WriteU8(c.S1 + 0x25u, (byte) c.S5);
                                            ps.WriteU8(c.S1 + 0x30u, (byte) c.S3);
                                            ps.WriteU8(c.S1 + 0x31u, (byte) c.S5);
                                            goto L10;
                                        }
                                        ps.WriteU8(c.S1 + 0xDu, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x19u, (byte) c.V0);
                                        c.V0 = c.S4 + 0xFFu;
                                        ps.WriteU8(c.S1 + 0xCu, (byte) c.S6);
                                        ps.WriteU8(c.S1 + 0x18u, (byte) c.S3);
                                        ps.WriteU8(c.S1 + 0x24u, (byte) c.S6);
                                        ps.WriteU8(c.S1 + 0x25u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x30u, (byte) c.S3);
                                        goto L9;
                                    }
                                    if (c.V0 != 0) {
                                        c.A0 = c.S3 + 0xFFu;
                                    } else {
                                        c.A0 = c.S3 + 0xFFu;
                                        c.V1 = c.S3 + 0xFFu;
                                        c.V0 = c.S6 + 0xFFu;
                                        ps.WriteU8(c.S1 + 0xCu, (byte) c.V1);
                                        ps.WriteU8(c.S1 + 0xDu, (byte) c.S4);
                                        ps.WriteU8(c.S1 + 0x18u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x19u, (byte) c.S4);
                                        ps.WriteU8(c.S1 + 0x24u, (byte) c.V1);
                                        ps.WriteU8(c.S1 + 0x25u, (byte) c.S5);
                                        ps.WriteU8(c.S1 + 0x30u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x31u, (byte) c.S5);
                                        goto L10;
                                    }
                                    c.V0 = c.S5 + 0xFFu;
                                    c.V1 = c.S6 + 0xFFu;
                                    ps.WriteU8(c.S1 + 0xDu, (byte) c.V0);
                                    ps.WriteU8(c.S1 + 0x19u, (byte) c.V0);
                                    c.V0 = c.S4 + 0xFFu;
                                    ps.WriteU8(c.S1 + 0xCu, (byte) c.A0);
                                    ps.WriteU8(c.S1 + 0x18u, (byte) c.V1);
                                    ps.WriteU8(c.S1 + 0x24u, (byte) c.A0);
                                    ps.WriteU8(c.S1 + 0x25u, (byte) c.V0);
                                    ps.WriteU8(c.S1 + 0x30u, (byte) c.V1);
                                    L9: ;
                                    ps.WriteU8(c.S1 + 0x31u, (byte) c.V0);
                                    L10: ;
                                    // Same FP-0xC handling and flag-0x8 colour fill as for single
                                    // records; parts never read colours from the S2 record.
                                    c.V0 = ps.ReadU8(c.FP + 0xFFFFFFF4u);
                                    if (c.V0 != 0) {
                                        c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                        c.V0 |= 0x2u;
                                        ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                        c.V0 = ps.ReadU8(c.FP + 0xFFFFFFF4u);
                                        c.V1 = ps.ReadU16(c.S1 + 0x1Au);
                                        c.V0 &= 0x60u;
                                        c.V1 += c.V0;
                                        ps.WriteU16(c.S1 + 0x1Au, (ushort) c.V1);
                                    } else {
                                        c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                        c.V0 &= 0xFDu;
                                        ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                    }
                                    c.V0 = ps.ReadU32(c.S0 + 0x24u);
                                    c.V0 &= 0x8u;
                                    if (c.V0 != 0) {
                                        c.V1 = ps.ReadU32(c.S0 + 0x24u);
                                        c.V0 = ps.ReadU8(c.FP + 0x48u);
                                        c.V1 &= 0x10u;
                                        ps.WriteU8(c.S1 + 0x2Au, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x29u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x28u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x1Eu, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x1Du, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x1Cu, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x12u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x11u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x10u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x6u, (byte) c.V0);
                                        ps.WriteU8(c.S1 + 0x5u, (byte) c.V0);
                                        if (c.V1 == 0) {
                                            ps.WriteU8(c.S1 + 0x4u, (byte) c.V0);
                                        } else {
                                            ps.WriteU8(c.S1 + 0x4u, (byte) c.V0);
                                            ps.WriteU8(c.S1 + 0x28u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x1Cu, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x10u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x4u, (byte) c.T1);
                                        }
                                        c.V0 = ps.ReadU32(c.S0 + 0x24u);
                                        c.V0 &= 0x20u;
                                        if (c.V0 != 0) {
                                            ps.WriteU8(c.S1 + 0x29u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x1Du, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x11u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x5u, (byte) c.T1);
                                        }
                                        c.V0 = ps.ReadU32(c.S0 + 0x24u);
                                        c.V0 &= 0x40u;
                                        if (c.V0 != 0) {
                                            ps.WriteU8(c.S1 + 0x2Au, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x1Eu, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x12u, (byte) c.T1);
                                            ps.WriteU8(c.S1 + 0x6u, (byte) c.T1);
                                        }
                                        c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                        c.V0 &= 0xFEu;
                                    } else {
                                        c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                        c.V0 |= 0x1u;
                                    }
                                    ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                    c.A3 = ps.ReadU32(c.S0 + 0x2Cu);
                                    c.A2 = c.S1;
                                    while (true) {
                                        Interrupts.Poll(c, m);
                                        c.V0 = ps.ReadU32(c.A2);
                                        c.V1 = ps.ReadU32(c.A2 + 0x4u);
                                        c.A0 = ps.ReadU32(c.A2 + 0x8u);
                                        c.A1 = ps.ReadU32(c.A2 + 0xCu);
                                        ps.WriteU32(c.A3 + 0u, c.V0);
                                        ps.WriteU32(c.A3 + 0x4u, c.V1);
                                        ps.WriteU32(c.A3 + 0x8u, c.A0);
                                        ps.WriteU32(c.A3 + 0xCu, c.A1);
                                        c.A2 += 0x10u;
                                        c.T4 = ps.ReadU32(c.SP + 0x20u);
                                        if (c.A2 == c.T4) {
                                            break;
                                        }
                                        c.A3 += 0x10u;
                                    }
                                    c.A3 += 0x10u;
                                    c.V0 = ps.ReadU32(c.T4);
                                    ps.WriteU32(c.A3 + 0u, c.V0);
                                    // The link slot is FP+0, plus 4 when part flag 0x100 is set.
                                    // Shifting left 16 and arithmetically right 14 sign-extends
                                    // the halfword and multiplies it by 4. Example: 0x10 with
                                    // 0x100 set becomes 0x14, a byte offset of 0x50.
                                    c.A0 = ps.ReadU16(c.FP + 0x0u);
                                    c.V0 = c.S2 & 0x100u;
                                    if (c.V0 == 0) {
                                        c.T4 = 0xFF000000u;
                                    } else {
                                        c.T4 = 0xFF000000u;
                                        c.A0 += 0x4u;
                                    }
                                    c.A0 <<= 0x10;
                                    c.A0 = (uint)((int) c.A0 >> 0xE);
                                    c.V1 = ps.ReadU32(c.S0 + 0x28u);
                                    c.A1 = ps.ReadU32(c.S0 + 0x2Cu);
                                    c.V1 = c.A0 + c.V1;
                                    c.V0 = ps.ReadU32(c.A1 + 0u);
                                    c.V1 = ps.ReadU32(c.V1 + 0u);
                                    c.V0 &= c.T4;
                                    c.V1 &= c.T3;
                                    c.V0 |= c.V1;
                                    ps.WriteU32(c.A1 + 0u, c.V0);
                                    c.V0 = ps.ReadU32(c.S0 + 0x28u);
                                    c.V1 = ps.ReadU32(c.S0 + 0x2Cu);
                                    c.A0 += c.V0;
                                    c.V0 = ps.ReadU32(c.A0 + 0u);
                                    c.V1 &= c.T3;
                                    c.V0 &= c.T4;
                                    c.V0 |= c.V1;
                                    ps.WriteU32(c.A0 + 0u, c.V0);
                                    // Advances output and count as for single records; A0 keeps
                                    // the new count for the cap test on the second copy.
                                    c.V0 = ps.ReadU32(c.S0 + 0x2Cu);
                                    c.V1 = 0x80090000u;
                                    c.V1 += 0x7930u;
                                    c.V0 += 0x34u;
                                    ps.WriteU32(c.S0 + 0x2Cu, c.V0);
                                    c.A0 = ps.ReadU32(c.V1 + 0u);
                                    // Only entries whose S0+2 value is 0xF emit a second record
                                    // per part, and only while the new count is still below 0x300.
                                    c.V0 = ps.ReadU16(c.S0 + 0x2u);
                                    c.A0 += 0x1u;
                                    c.V0 <<= 16;
                                    c.V0 = (uint)((int) c.V0 >> 16);
                                    ps.WriteU32(c.V1 + 0u, c.A0);
                                    c.V1 = 0xFu;
                                    if (c.V0 != c.V1) {
                                        c.V0 = c.A0 < 0x300u ? 1u : 0u;
                                    } else {
                                        c.V0 = c.A0 < 0x300u ? 1u : 0u;
                                        if (c.V0 == 0) {
                                            goto L12;
                                        }
                                        // The copy is shifted horizontally by (FP-0x10 non-zero ?
                                        // 0x14 : 0x2C) minus the halfword at 0x800733DA. That
                                        // address is entry 0's byte 2, the field each entry reads
                                        // as FP-0x22 for its x. Example: 0x2C - 0x20 = 0xC moves
                                        // all four corner x values 12 to the right.
                                        c.V0 = ps.ReadU16(c.FP + 0xFFFFFFF0u);
                                        if (c.V0 == 0) {
                                            c.V0 = 0x14u;
                                        } else {
                                            c.V0 = 0x14u;
                                            c.V1 = 0x80070000u;
                                            c.V1 = ps.ReadU16(c.V1 + 0x33DAu);
                                            c.A0 = c.V0 - c.V1;
                                            goto L11;
                                        }
                                        c.V1 = 0x80070000u;
                                        c.V1 = ps.ReadU16(c.V1 + 0x33DAu);
                                        c.V0 = 0x2Cu;
                                        c.A0 = c.V0 - c.V1;
                                        L11: ;
                                        c.A2 = c.S1;
                                        c.A3 = ps.ReadU32(c.S0 + 0x2Cu);
                                        c.V0 = ps.ReadU16(c.S1 + 0x8u);
                                        c.V1 = ps.ReadU16(c.S1 + 0x14u);
                                        c.V0 = c.A0 + c.V0;
                                        ps.WriteU16(c.S1 + 0x8u, (ushort) c.V0);
                                        c.V0 = ps.ReadU16(c.S1 + 0x20u);
                                        c.V1 = c.A0 + c.V1;
                                        ps.WriteU16(c.S1 + 0x14u, (ushort) c.V1);
                                        c.V1 = ps.ReadU16(c.S1 + 0x2Cu);
                                        c.V0 = c.A0 + c.V0;
                                        c.V1 = c.A0 + c.V1;
                                        // The vertical shift is 0x18 minus the halfword at
                                        // 0x800733DE, entry 0's byte 6 (the field read as FP-0x1E
                                        // for y). It is added to all four corner y values.
                                        c.A0 = 0x18u;
                                        ps.WriteU16(c.S1 + 0x20u, (ushort) c.V0);
                                        ps.WriteU16(c.S1 + 0x2Cu, (ushort) c.V1);
                                        c.V1 = 0x80070000u;
                                        c.V1 = ps.ReadU16(c.V1 + 0x33DEu);
                                        c.V0 = ps.ReadU16(c.S1 + 0xAu);
                                        c.A0 -= c.V1;
                                        c.V0 = c.A0 + c.V0;
                                        ps.WriteU16(c.S1 + 0xAu, (ushort) c.V0);
                                        c.V0 = ps.ReadU16(c.S1 + 0x16u);
                                        c.V1 = ps.ReadU16(c.S1 + 0x22u);
                                        c.V0 = c.A0 + c.V0;
                                        ps.WriteU16(c.S1 + 0x16u, (ushort) c.V0);
                                        c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
                                        c.V1 = c.A0 + c.V1;
                                        ps.WriteU16(c.S1 + 0x22u, (ushort) c.V1);
                                        // For the copy, halfword 0xE comes from 0x8003C30C, bit 1
                                        // of byte 7 is set and 0x20 is added to halfword 0x1A.
                                        // Colours and byte coordinates are reused from the first
                                        // record; the next part rewrites every one of these fields
                                        // before its own copy.
                                        c.V1 = 0x80040000u;
                                        c.V1 = ps.ReadU16(c.V1 - 0x3CF4u);
                                        c.A0 = c.A0 + c.V0;
                                        ps.WriteU16(c.S1 + 0x2Eu, (ushort) c.A0);
                                        ps.WriteU16(c.S1 + 0xEu, (ushort) c.V1);
                                        c.V0 = ps.ReadU8(c.S1 + 0x7u);
                                        c.V1 = ps.ReadU16(c.S1 + 0x1Au);
                                        c.V0 |= 0x2u;
                                        c.V1 += 0x20u;
                                        ps.WriteU8(c.S1 + 0x7u, (byte) c.V0);
                                        ps.WriteU16(c.S1 + 0x1Au, (ushort) c.V1);
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.V0 = ps.ReadU32(c.A2);
                                            c.V1 = ps.ReadU32(c.A2 + 0x4u);
                                            c.A0 = ps.ReadU32(c.A2 + 0x8u);
                                            c.A1 = ps.ReadU32(c.A2 + 0xCu);
                                            ps.WriteU32(c.A3 + 0u, c.V0);
                                            ps.WriteU32(c.A3 + 0x4u, c.V1);
                                            ps.WriteU32(c.A3 + 0x8u, c.A0);
                                            ps.WriteU32(c.A3 + 0xCu, c.A1);
                                            c.A2 += 0x10u;
                                            c.T4 = ps.ReadU32(c.SP + 0x20u);
                                            if (c.A2 == c.T4) {
                                                break;
                                            }
                                            c.A3 += 0x10u;
                                        }
                                        c.A3 += 0x10u;
                                        c.V0 = ps.ReadU32(c.A2);
                                        ps.WriteU32(c.A3 + 0u, c.V0);
                                        // The copy's list slot is FP+0 + 0x1A0 minus the halfword
                                        // at 0x800733FC, which is entry 0's FP+0 field, plus 4
                                        // under part flag 0x100. Example: FP+0 = 0x30 and entry
                                        // 0's 0x40 give slot 0x190. After linking, output and
                                        // count advance without another cap test.
                                        c.V0 = ps.ReadU16(c.FP + 0x0u);
                                        c.V1 = 0x80070000u;
                                        c.V1 = ps.ReadU16(c.V1 + 0x33FCu);
                                        c.V0 += 0x1A0u;
                                        c.V1 = c.V0 - c.V1;
                                        c.V0 = c.S2 & 0x100u;
                                        if (c.V0 == 0) {
                                            c.A0 = c.V1;
                                        } else {
                                            c.A0 = c.V1;
                                            c.A0 += 0x4u;
                                        }
                                        c.A0 <<= 0x10;
                                        c.A0 = (uint)((int) c.A0 >> 0xE);
                                        c.T4 = 0xFF000000u;
                                        c.V1 = ps.ReadU32(c.S0 + 0x28u);
                                        c.A1 = ps.ReadU32(c.S0 + 0x2Cu);
                                        c.V1 = c.A0 + c.V1;
                                        c.V0 = ps.ReadU32(c.A1 + 0u);
                                        c.V1 = ps.ReadU32(c.V1 + 0u);
                                        c.V0 &= c.T4;
                                        c.V1 &= c.T3;
                                        c.V0 |= c.V1;
                                        ps.WriteU32(c.A1 + 0u, c.V0);
                                        c.V0 = ps.ReadU32(c.S0 + 0x28u);
                                        c.V1 = ps.ReadU32(c.S0 + 0x2Cu);
                                        c.A0 += c.V0;
                                        c.V0 = ps.ReadU32(c.A0 + 0u);
                                        c.V1 &= c.T3;
                                        c.V0 &= c.T4;
                                        c.V0 |= c.V1;
                                        ps.WriteU32(c.A0 + 0u, c.V0);
                                        c.A0 = 0x80090000u;
                                        c.A0 += 0x7930u;
                                        c.V0 = ps.ReadU32(c.S0 + 0x2Cu);
                                        c.V1 = ps.ReadU32(c.A0 + 0u);
                                        c.V0 += 0x34u;
                                        c.V1 += 0x1u;
                                        ps.WriteU32(c.S0 + 0x2Cu, c.V0);
                                        ps.WriteU32(c.A0 + 0u, c.V1);
                                    }
                                    // S7 and T2 both step 22 bytes per part so that their field
                                    // offsets stay aligned. The loop ends when S0+0x18 reaches the
                                    // count at S0+0x1C.
                                    c.S7 += 0x16u;
                                    c.V0 = ps.ReadU32(c.S0 + 0x18u);
                                    c.V1 = ps.ReadU32(c.S0 + 0x1Cu);
                                    c.V0 += 0x1u;
                                    ps.WriteU32(c.S0 + 0x18u, c.V0);
                                    c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        break;
                                    }
                                    c.T2 += 0x16u;
                                }
                                c.T2 += 0x16u;
                            }
                        }
                    }
                }
            }
            // Every path of an entry ends here. The cursor at SP+0x18 steps 0xBC and the index at
            // S0+0x14 is incremented; the loop repeats while the index is below 0x100 in a signed
            // compare.
            L12: ;
            c.T4 = ps.ReadU32(c.SP + 0x18u);
            c.V0 = ps.ReadU32(c.S0 + 0x14u);
            c.T4 += 0xBCu;
            c.V0 += 0x1u;
            ps.WriteU32(c.SP + 0x18u, c.T4);
            ps.WriteU32(c.S0 + 0x14u, c.V0);
            c.V0 = (int) c.V0 < 0x100 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.FP += 0xBCu;
        }
        c.FP += 0xBCu;
        // Reloads RA, FP and S0–S7 from the offsets where the prologue stored them, then releases
        // the 0x60-byte frame.
        c.RA = ps.ReadU32(c.SP + 0x5Cu);
        c.FP = ps.ReadU32(c.SP + 0x58u);
        c.S7 = ps.ReadU32(c.SP + 0x54u);
        c.S6 = ps.ReadU32(c.SP + 0x50u);
        c.S5 = ps.ReadU32(c.SP + 0x4Cu);
        c.S4 = ps.ReadU32(c.SP + 0x48u);
        c.S3 = ps.ReadU32(c.SP + 0x44u);
        c.S2 = ps.ReadU32(c.SP + 0x40u);
        c.S1 = ps.ReadU32(c.SP + 0x3Cu);
        c.S0 = ps.ReadU32(c.SP + 0x38u);
        c.SP += 0x60u;
    }
}
