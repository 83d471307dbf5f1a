/*
 * Streams data in 2048-byte chunks out of an eight-slot ring buffer that runs from 0x801EC000 up
 * to 0x801F0000, one chunk per call. All progress lives in shared words near 0x80137F70 rather
 * than in locals: 0x80137F70 is the slot index, 0x80137F74 the chunks-done counter, 0x80137F8C the
 * full chunks left, 0x80137F90 the tail byte count, 0x80137F80 and 0x80137F84 the running source
 * and destination, and 0x80137F78 a status word. Three handlers copy bytes, one hands chunks to
 * SsVabTransBodyPartly, and one passes four halfwords at 0x80137F60 to LoadImage; each calls
 * CdDataCallback once its count runs out. func_80107EF0 loads those counts for the
 * SsVabTransBodyPartly phase. The last three methods set and step a separate group of words near
 * 0x8006C398 and 0x8013AE9C.
 */
namespace Recompiled {
public static partial class SoTN_dra {
/// <summary>
/// Copies one chunk from the current ring slot to 0x80080000 - 4124 plus counter × 2048, then
/// advances the slot, the counter and the remaining count. For example, with counter 3 and slot 5
/// the destination is 0x80080000 - 4124 + 6144 and the source is 0x801EC000 + 10240.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CopyMonsterPreviewCallback(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32652);
    c.SP -= 48;
    // RA is saved on the stack in both branches. While full chunks remain (the word is nonzero)
    // the byte count in A2 is a whole chunk of 2048.
    if (c.V0 == 0) { a.WriteU32(c.SP + 40, c.RA); } else { a.WriteU32(c.SP + 40, c.RA);
        c.A2 = 2048;
        goto L0;
    }
    // With no full chunks left, the tail count from 0x80137F90 is copied instead. A tail of zero
    // leaves the loop below with nothing to copy.
    c.A2 = 2148728832u /* 0x80130000 */;
    c.A2 = a.ReadU32(c.A2 + 32656);
L0:
    c.A3 = 2148728832u /* 0x80130000 */;
    c.A3 += 32644;
    c.A0 = 2148007936u /* 0x80080000 */;
    c.A0 -= 4124;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32624);
    // The shift by 11 multiplies by 2048, so the destination base steps one chunk per counter
    // value. The result is stored at 0x80137F84 before the loop starts.
    c.V0 <<= 11;
    c.V0 += c.A0;
    c.V1 <<= 11;
    a.WriteU32(c.A3, c.V0);
    c.V0 = 2149515264u /* 0x801F0000 */;
    // 0x801F0000 - 16384 is 0x801EC000. Eight slots of 2048 bytes fill exactly 16384 bytes, so
    // slot 7 ends at 0x801F0000.
    c.V0 -= 16384;
    c.V1 += c.V0;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32640, c.V1);
    // The signed test skips the loop for a zero or negative count. A1 counts the bytes copied.
    if ((int)c.A2 <= 0) { c.A1 = 0;
    } else { c.A1 = 0;
        // A0 points at 0x80137F80, so A0 and A0 + 4 address the stored source and destination.
        // Both pointers are advanced in memory on every byte, so after the loop they point one
        // past the last byte copied.
        c.A0 = c.A3 - 4;
        do {
    // Pending interrupts are polled once per byte, so a 2048-byte copy polls 2048 times.
    ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 2148728832u /* 0x80130000 */;
            c.V0 = a.ReadU32(c.V0 + 32640);
            c.V1 = 2148728832u /* 0x80130000 */;
            c.V1 = a.ReadU32(c.V1 + 32644);
            c.V0 = a.ReadU8(c.V0);
            c.A1 += 1;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 4);
            c.V0 += 1;
            c.V1 += 1;
            a.WriteU32(c.A0, c.V0);
            // The destination word is written on both exits, whether the loop continues or breaks.
            c.V0 = (int)c.A1 < (int)c.A2 ? 1u : 0u;
            if (c.V0 == 0) { break; }
            a.WriteU32(c.A0 + 4, c.V1);
        } while (true);
        a.WriteU32(c.A0 + 4, c.V1);
    }
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 += 32624;
    // Slot index plus one, masked with 7, so slot 7 wraps to 0.
    c.V0 = a.ReadU32(c.V1);
    c.V0 += 1;
    c.V0 &= 7;
    a.WriteU32(c.V1, c.V0);
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32652);
    c.V0 += 1;
    c.V1 -= 1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32628, c.V0);
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32652, c.V1);
    // Finishes when the remaining count has gone negative, or has reached zero with no tail. Trace
    // with remaining 1 and tail 500: this call copies 2048, remaining becomes 0 and the tail is
    // nonzero, so it returns. The next call copies 500, remaining becomes -1, and it finishes.
    if ((int)c.V1 < 0) { c.A1 = 2;
    } else { c.A1 = 2;
        if (c.V1 != 0) { goto L1; }
        c.V0 = 2148728832u /* 0x80130000 */;
        c.V0 = a.ReadU32(c.V0 + 32656);
        if (c.V0 != 0) { goto L1; }
    }
    // On finishing, LoadTPage gets A0 equal to the destination base, A1 = 2, A2 = 0 and A3 = 32.
    // The words 256, 96 and 112 at SP+16..24 are its further arguments. Status is then set to 1
    // before CdDataCallback(0).
    c.A0 = 2148007936u /* 0x80080000 */;
    c.A0 -= 4124;
    c.V0 = 256;
    a.WriteU32(c.SP + 16, c.V0);
    c.V0 = 96;
    a.WriteU32(c.SP + 20, c.V0);
    c.V0 = 112;
    c.A2 = 0;
    c.A3 = 32;
    a.WriteU32(c.SP + 24, c.V0);
    c.RA = 2148564040u /* 0x80107C48 */; SoTN_main.LoadTPage(c, m);
    c.V0 = 1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32632, c.V0);
    c.A0 = 0;
    c.RA = 2148564060u /* 0x80107C5C */; SoTN_main.CdDataCallback(c, m);
L1:
    c.RA = a.ReadU32(c.SP + 40);
    c.SP += 48;
}
/// <summary>
/// Hands one ring chunk per call to SsVabTransBodyPartly. When the counter is nonzero, it first
/// needs SsVabTransCompleted(0) to return 1 in its low 16 bits. Any other value calls
/// func_801073C0, stores -1 as status and returns without advancing anything. Finishing follows the
/// same rule as the copy handlers.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80107C6C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.SP -= 24;
    if (c.V0 == 0) { a.WriteU32(c.SP + 16, c.RA); } else { a.WriteU32(c.SP + 16, c.RA);
        c.A0 = 0;
        c.RA = 2148564104u /* 0x80107C88 */; SoTN_main.SsVabTransCompleted(c, m);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 1;
        if (c.V0 != c.V1) {
            c.RA = 2148564132u /* 0x80107CA4 */; func_801073C0(c, m);
            c.V0 = uint.MaxValue /* 0xFFFFFFFF */;
            goto L0;
        }
    }
    // The source is slot × 2048 + 0x801EC000. It is stored at 0x80137F80 and then reloaded as the
    // first argument.
    c.V1 = 2149515264u /* 0x801F0000 */;
    c.V1 -= 16384;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32624);
    c.A0 = 2148728832u /* 0x80130000 */;
    c.A0 = a.ReadU32(c.A0 + 32652);
    c.V0 <<= 11;
    c.V0 += c.V1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32640, c.V0);
    // The length is 2048 while full chunks remain, else the tail count.
    if (c.A0 != 0) { c.A1 = 2048;
    } else { c.A1 = 2048;
        c.A1 = 2148728832u /* 0x80130000 */;
        c.A1 = a.ReadU32(c.A1 + 32656);
    }
    c.A0 = 2148728832u /* 0x80130000 */;
    c.A0 = a.ReadU32(c.A0 + 32640);
    c.A2 = 2148728832u /* 0x80130000 */;
    // The third argument is the sign-extended halfword at 0x80137F94, the same halfword
    // func_80107EF0 uses as a table index.
    c.A2 = (uint)(short)a.ReadU16(c.A2 + 32660);
    c.RA = 2148564220u /* 0x80107CFC */; SoTN_main.SsVabTransBodyPartly(c, m);
    c.At = 2148728832u /* 0x80130000 */;
    // The low 16 bits of the result are kept at 0x80137FA8. A result of -1 calls CdDataCallback(0)
    // and sets status -3. The bookkeeping below still runs, so the slot, remaining count and
    // counter advance on this result too.
    a.WriteU16(c.At + 32680, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = uint.MaxValue /* 0xFFFFFFFF */;
    if (c.V0 == c.V1) {
        c.A0 = 0;
        c.RA = 2148564256u /* 0x80107D20 */; SoTN_main.CdDataCallback(c, m);
        c.V0 = 4294967293u /* 0xFFFFFFFD */;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU32(c.At + 32632, c.V0);
    }
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32624);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32652);
    c.V0 += 1;
    c.V0 &= 7;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32624, c.V0);
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.V1 -= 1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32652, c.V1);
    c.V0 += 1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32628, c.V0);
    // On finishing, CdDataCallback(0) runs first. Status 1 is then stored at L0, the same store
    // the -1 path above uses.
    if ((int)c.V1 >= 0) {
        if (c.V1 != 0) { goto L1; }
        c.V0 = 2148728832u /* 0x80130000 */;
        c.V0 = a.ReadU32(c.V0 + 32656);
        if (c.V0 != 0) { goto L1; }
    }
    c.A0 = 0;
    c.RA = 2148564376u /* 0x80107D98 */; SoTN_main.CdDataCallback(c, m);
    c.V0 = 1;
L0:
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32632, c.V0);
L1:
    c.RA = a.ReadU32(c.SP + 16);
    c.SP += 24;
}
/// <summary>
/// Same chunk copy as CopyMonsterPreviewCallback, except the destination base is read from the word
/// at 0x80137F88. On finishing it stores status 1 before calling CdDataCallback(0) and does no
/// LoadTPage.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80107DB4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32652);
    c.SP -= 32;
    if (c.V0 == 0) { a.WriteU32(c.SP + 24, c.RA); } else { a.WriteU32(c.SP + 24, c.RA);
        c.A2 = 2048;
        goto L0;
    }
    c.A2 = 2148728832u /* 0x80130000 */;
    c.A2 = a.ReadU32(c.A2 + 32656);
L0:
    c.A3 = 2148728832u /* 0x80130000 */;
    c.A3 += 32644;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.A0 = 2148728832u /* 0x80130000 */;
    c.A0 = a.ReadU32(c.A0 + 32648);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32624);
    c.V0 <<= 11;
    c.V0 += c.A0;
    c.V1 <<= 11;
    a.WriteU32(c.A3, c.V0);
    c.V0 = 2149515264u /* 0x801F0000 */;
    c.V0 -= 16384;
    c.V1 += c.V0;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32640, c.V1);
    if ((int)c.A2 <= 0) { c.A1 = 0;
    } else { c.A1 = 0;
        c.A0 = c.A3 - 4;
        do {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 2148728832u /* 0x80130000 */;
            c.V0 = a.ReadU32(c.V0 + 32640);
            c.V1 = 2148728832u /* 0x80130000 */;
            c.V1 = a.ReadU32(c.V1 + 32644);
            c.V0 = a.ReadU8(c.V0);
            c.A1 += 1;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 4);
            c.V0 += 1;
            c.V1 += 1;
            a.WriteU32(c.A0, c.V0);
            c.V0 = (int)c.A1 < (int)c.A2 ? 1u : 0u;
            if (c.V0 == 0) { break; }
            a.WriteU32(c.A0 + 4, c.V1);
        } while (true);
        a.WriteU32(c.A0 + 4, c.V1);
    }
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 += 32624;
    c.V0 = a.ReadU32(c.V1);
    c.V0 += 1;
    c.V0 &= 7;
    a.WriteU32(c.V1, c.V0);
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32652);
    c.V0 += 1;
    c.V1 -= 1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32628, c.V0);
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32652, c.V1);
    if ((int)c.V1 >= 0) {
        if (c.V1 != 0) { goto L1; }
        c.V0 = 2148728832u /* 0x80130000 */;
        c.V0 = a.ReadU32(c.V0 + 32656);
        if (c.V0 != 0) { goto L1; }
    }
    c.V0 = 1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32632, c.V0);
    c.A0 = 0;
    c.RA = 2148564704u /* 0x80107EE0 */; SoTN_main.CdDataCallback(c, m);
L1:
    c.RA = a.ReadU32(c.SP + 24);
    c.SP += 32;
}
/// <summary>
/// Same chunk copy into the base at 0x80137F88. On finishing, it passes the copied data to
/// SsVabOpenHeadSticky and loads the counts for the SsVabTransBodyPartly phase.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80107EF0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32652);
    c.SP -= 32;
    if (c.V0 == 0) { a.WriteU32(c.SP + 24, c.RA); } else { a.WriteU32(c.SP + 24, c.RA);
        c.A2 = 2048;
        goto L0;
    }
    c.A2 = 2148728832u /* 0x80130000 */;
    c.A2 = a.ReadU32(c.A2 + 32656);
L0:
    c.A3 = 2148728832u /* 0x80130000 */;
    c.A3 += 32644;
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.A0 = 2148728832u /* 0x80130000 */;
    c.A0 = a.ReadU32(c.A0 + 32648);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32624);
    c.V0 <<= 11;
    c.V0 += c.A0;
    c.V1 <<= 11;
    a.WriteU32(c.A3, c.V0);
    c.V0 = 2149515264u /* 0x801F0000 */;
    c.V0 -= 16384;
    c.V1 += c.V0;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32640, c.V1);
    if ((int)c.A2 <= 0) { c.A1 = 0;
    } else { c.A1 = 0;
        c.A0 = c.A3 - 4;
        do {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 2148728832u /* 0x80130000 */;
            c.V0 = a.ReadU32(c.V0 + 32640);
            c.V1 = 2148728832u /* 0x80130000 */;
            c.V1 = a.ReadU32(c.V1 + 32644);
            c.V0 = a.ReadU8(c.V0);
            c.A1 += 1;
            a.WriteU8(c.V1, (byte)c.V0);
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 4);
            c.V0 += 1;
            c.V1 += 1;
            a.WriteU32(c.A0, c.V0);
            c.V0 = (int)c.A1 < (int)c.A2 ? 1u : 0u;
            if (c.V0 == 0) { break; }
            a.WriteU32(c.A0 + 4, c.V1);
        } while (true);
        a.WriteU32(c.A0 + 4, c.V1);
    }
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 += 32624;
    c.V0 = a.ReadU32(c.V1);
    c.V0 += 1;
    c.V0 &= 7;
    a.WriteU32(c.V1, c.V0);
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32652);
    c.V0 += 1;
    c.V1 -= 1;
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32628, c.V0);
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32652, c.V1);
    if ((int)c.V1 >= 0) {
        if (c.V1 != 0) { goto L2; }
        c.V0 = 2148728832u /* 0x80130000 */;
        c.V0 = a.ReadU32(c.V0 + 32656);
        if (c.V0 != 0) { goto L2; }
    }
    // A1 is the sign-extended index halfword at 0x80137F94. A2 is the entry at that index × 4 in
    // the word table at 0x800C0000 - 11832. A0 is the base the data was copied to.
    c.A1 = 2148728832u /* 0x80130000 */;
    c.A1 = (uint)(short)a.ReadU16(c.A1 + 32660);
    c.A0 = 2148728832u /* 0x80130000 */;
    c.A0 = a.ReadU32(c.A0 + 32648);
    c.V0 = c.A1 << 2;
    c.At = 2148270080u /* 0x800C0000 */;
    c.At += c.V0;
    c.A2 = a.ReadU32(c.At - 11832);
    c.RA = 2148565040u /* 0x80108030 */; SoTN_main.SsVabOpenHeadSticky(c, m);
    // Shifting left by 16 tests bit 15, so a negative 16-bit result takes the failure path. That
    // path sets status -2 and calls CdDataCallback with A0 = 0.
    c.V0 <<= 16;
    if ((int)c.V0 >= 0) { c.V0 = 4294967294u /* 0xFFFFFFFE */;
    } else { c.V0 = 4294967294u /* 0xFFFFFFFE */;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU32(c.At + 32632, c.V0);
        c.A0 = 0;
        goto L1;
    }
    // The byte at 0x80137F96, times 4, picks a pointer from the table at 0x800B0000 - 13196. The
    // word at that pointer + 8 is the size split below.
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU8(c.V0 + 32662);
    c.V0 <<= 2;
    c.At = 2148204544u /* 0x800B0000 */;
    c.At += c.V0;
    c.V1 = a.ReadU32(c.At - 13196);
    c.V0 = a.ReadU32(c.V1 + 8);
    // Adding 2047 before the arithmetic shift makes a negative size round toward zero, as signed
    // division by 2048 does.
    if ((int)c.V0 < 0) {
        c.V0 = c.V0 + 2047;
    }
    c.V0 = (uint)((int)c.V0 >> 11);
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32652, c.V0);
    c.V1 = a.ReadU32(c.V1 + 8);
    if ((int)c.V1 >= 0) {
        c.V0 = c.V1;
    } else {
        c.V0 = c.V1;
        c.V0 = c.V1 + 2047;
    }
    // A0 becomes 0x80107C6C, the same value as in the name func_80107C6C, and is handed to
    // CdDataCallback. The counter is reset to 0 so the next SsVabTransBodyPartly call skips the
    // completion check.
    c.A0 = 2148532224u /* 0x80100000 */;
    c.A0 += 31852;
    // Remaining = size / 2048, and tail = size minus remaining × 2048. A size of 5000 gives 2 and
    // 904, so func_80107C6C sends 2048, 2048 and 904 and finishes on the third call. A size of
    // 4096 gives 2 and 0 and finishes after the second call.
    c.V0 = (uint)((int)c.V0 >> 11);
    c.V0 <<= 11;
    c.V0 = (uint)(c.V1 - c.V0);
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32656, c.V0);
    c.At = 2148728832u /* 0x80130000 */;
    a.WriteU32(c.At + 32628, 0);
L1:
    c.RA = 2148565196u /* 0x801080CC */; SoTN_main.CdDataCallback(c, m);
L2:
    c.RA = a.ReadU32(c.SP + 24);
    c.SP += 32;
}
/// <summary>
/// The body runs only when PreHook.Run, given FontPatches.PrepareCdGraphics, returns true.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801080DC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    if (ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.FontPatches.PrepareCdGraphics, c, m)) { func_801080DC_Impl(c, m); }
}

/// <summary>
/// Does its work only when the slot index is 3 or 7; any other index just advances it. The mode
/// word at 0x80137F58 chooses how the halfwords at 0x80137F60..66 are filled. LoadImage is then
/// called with A0 = 0x80137F60 and one half of the ring, and the counter is incremented. Once the
/// counter reaches the limit word, it signals completion.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801080DC_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP -= 24;
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32624);
    c.V0 = 3;
    a.WriteU32(c.SP + 20, c.RA);
    if (c.V1 == c.V0) { a.WriteU32(c.SP + 16, c.S0);
    } else { a.WriteU32(c.SP + 16, c.S0);
        c.V0 = 7;
        if (c.V1 != c.V0) { goto L5; }
    }
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32600);
    // An unsigned mode below 7 jumps through the target table at 0x800E0000 + 3384. Mode 7 or
    // above goes straight to L4 and keeps the previous halfwords. A target other than the four
    // listed goes to Dispatcher.Call, and the method returns at once.
    c.V0 = c.V1 < 7 ? 1u : 0u;
    if (c.V0 == 0) { c.V0 = c.V1 << 2;
    } else { c.V0 = c.V1 << 2;
        c.At = 2148401152u /* 0x800E0000 */;
        c.At += c.V0;
        c.V0 = a.ReadU32(c.At + 3384);
        switch (c.V0) {
            case 2148565300u: goto L0;
            case 2148565456u: goto L1;
            case 2148565556u: goto L2;
            case 2148565596u: goto L4;
        }
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
L0:
        c.A0 = 2148728832u /* 0x80130000 */;
        c.A0 = a.ReadU32(c.A0 + 32628);
        c.A1 = 2148728832u /* 0x80130000 */;
        c.A1 += 32608;
        c.V1 = c.A0 << 1;
        c.V0 = c.A0 << 6;
        c.V0 &= 128;
        c.At = 2148204544u /* 0x800B0000 */;
        c.At += c.V1;
        c.V1 = a.ReadU16(c.At - 13992);
        c.V0 += 256;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32610, (ushort)c.V0);
        c.V0 = 32;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32612, (ushort)c.V0);
        c.V0 = 128;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32614, (ushort)c.V0);
        // Counter 26 keeps the table value but overrides the second and fourth halfwords with 385
        // and 127.
        c.V0 = 26;
        if (c.A0 != c.V0) { a.WriteU16(c.A1, (ushort)c.V1);
        } else { a.WriteU16(c.A1, (ushort)c.V1);
            c.V0 = 385;
            c.At = 2148728832u /* 0x80130000 */;
            a.WriteU16(c.At + 32610, (ushort)c.V0);
            c.V0 = 127;
            c.At = 2148728832u /* 0x80130000 */;
            a.WriteU16(c.At + 32614, (ushort)c.V0);
        }
        // Counter 32 overrides all four with 0, 240, 256 and 16. Any other counter goes straight
        // to L4 with the values set above.
        c.V0 = 32;
        if (c.A0 != c.V0) { c.V0 = 240;
            goto L4;
        }
        c.V0 = 240;
        a.WriteU16(c.A1, (ushort)0);
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32610, (ushort)c.V0);
        c.V0 = 256;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32612, (ushort)c.V0);
        c.V0 = 16;
        goto L3;
L1:
        c.V1 = 2148728832u /* 0x80130000 */;
        c.V1 = a.ReadU32(c.V1 + 32628);
        c.V0 = c.V1 & 31;
        c.V0 <<= 1;
        c.A0 = c.V1 << 6;
        c.A0 &= 128;
        c.At = 2148204544u /* 0x800B0000 */;
        c.At += c.V0;
        c.V0 = a.ReadU16(c.At - 13928);
        c.V1 = (int)c.V1 < 32 ? 1u : 0u;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32610, (ushort)c.A0);
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32608, (ushort)c.V0);
        if (c.V1 == 0) { c.V0 = c.A0 + 256;
            c.At = 2148728832u /* 0x80130000 */;
            a.WriteU16(c.At + 32610, (ushort)c.V0);
        }
        c.V0 = 32;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32612, (ushort)c.V0);
        c.V0 = 128;
        goto L3;
L2:
        c.V0 = 256;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32608, (ushort)c.V0);
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32610, (ushort)c.V0);
        c.V0 = 64;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32612, (ushort)c.V0);
L3:
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU16(c.At + 32614, (ushort)c.V0);
    }
L4:
    c.S0 = 2148728832u /* 0x80130000 */;
    c.S0 += 32624;
    c.V1 = a.ReadU32(c.S0);
    c.V0 = 7;
    if (c.V1 != c.V0) { c.V0 = 3;
    } else { c.V0 = 3;
        c.A1 = 2149515264u /* 0x801F0000 */;
        c.A1 -= 8192;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU32(c.At + 32640, c.A1);
        c.A0 = c.S0 - 16;
        c.RA = 2148565644u /* 0x8010828C */; SoTN_main.LoadImage(c, m);
        c.V0 = 2148728832u /* 0x80130000 */;
        c.V0 = a.ReadU32(c.V0 + 32628);
        c.V0 += 1;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU32(c.At + 32628, c.V0);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 3;
    }
    // At index 3, the source is 0x801EC000, the lower four slots. It is stored at 0x80137F84.
    if (c.V1 == c.V0) {
        c.A1 = 2149515264u /* 0x801F0000 */;
        c.A1 -= 16384;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU32(c.At + 32644, c.A1);
        c.A0 = c.S0 - 16;
        c.RA = 2148565708u /* 0x801082CC */; SoTN_main.LoadImage(c, m);
        c.V0 = 2148728832u /* 0x80130000 */;
        c.V0 = a.ReadU32(c.V0 + 32628);
        c.V0 += 1;
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU32(c.At + 32628, c.V0);
    }
    // Once the counter reaches the signed limit at 0x80137F68, status becomes 1. In mode 1, one
    // extra LoadImage runs with halfwords 896, 384, 16 and 1 and A1 = 0x800A04CC.
    // CdDataCallback(0) follows.
    c.V0 = 2148728832u /* 0x80130000 */;
    c.V0 = a.ReadU32(c.V0 + 32628);
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 = a.ReadU32(c.V1 + 32616);
    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
    if (c.V0 != 0) { c.V0 = 1;
    } else { c.V0 = 1;
        c.V1 = 2148728832u /* 0x80130000 */;
        c.V1 = a.ReadU32(c.V1 + 32600);
        c.At = 2148728832u /* 0x80130000 */;
        a.WriteU32(c.At + 32632, c.V0);
        if (c.V1 != c.V0) { c.V0 = 896;
        } else { c.V0 = 896;
            c.A1 = 2148139008u /* 0x800A0000 */;
            c.A1 += 1228;
            a.WriteU16(c.S0 - 16, (ushort)c.V0);
            c.V0 = 384;
            c.At = 2148728832u /* 0x80130000 */;
            a.WriteU16(c.At + 32610, (ushort)c.V0);
            c.V0 = 16;
            c.At = 2148728832u /* 0x80130000 */;
            a.WriteU16(c.At + 32612, (ushort)c.V0);
            c.V0 = 1;
            c.At = 2148728832u /* 0x80130000 */;
            a.WriteU16(c.At + 32614, (ushort)c.V0);
            c.A0 = c.S0 - 16;
            c.RA = 2148565844u /* 0x80108354 */; SoTN_main.LoadImage(c, m);
        }
        c.A0 = 0;
        c.RA = 2148565852u /* 0x8010835C */; SoTN_main.CdDataCallback(c, m);
    }
L5:
    c.V1 = 2148728832u /* 0x80130000 */;
    c.V1 += 32624;
    c.V0 = a.ReadU32(c.V1);
    c.V0 += 1;
    c.V0 &= 7;
    a.WriteU32(c.V1, c.V0);
    c.RA = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP += 24;
}
/// <summary>
/// Calls func_801073C0, then stores the incoming A0 at 0x8006C398. A0 is held in S0 across the
/// call, and S0 itself is saved and restored on the stack.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_8010838C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP -= 24;
    a.WriteU32(c.SP + 16, c.S0);
    a.WriteU32(c.SP + 20, c.RA);
    c.S0 = c.A0;
    c.RA = 2148565920u /* 0x80108398 */; func_801073C0(c, m);
    c.At = 2147942400u /* 0x80070000 */;
    a.WriteU32(c.At - 15464, c.S0);
    c.RA = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP += 24;
}
/// <summary>
/// Sets 0x8006C398 to 1, 0x8006BAFC to 25, the counter at 0x8013AE9C to 10, and the word at
/// 0x800ACC64 to 0. func_801083F0 steps this counter.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801083BC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.V0 = 1;
    c.At = 2147942400u /* 0x80070000 */;
    a.WriteU32(c.At - 15464, c.V0);
    c.V0 = 25;
    c.At = 2147942400u /* 0x80070000 */;
    a.WriteU32(c.At - 17668, c.V0);
    c.V0 = 10;
    c.At = 2148794368u /* 0x80140000 */;
    a.WriteU32(c.At - 20836, c.V0);
    c.At = 2148204544u /* 0x800B0000 */;
    a.WriteU32(c.At - 13212, 0);
}
/// <summary>
/// Repeats the writes of 1 and 25, then steps the counter. While the counter is nonzero, it
/// decrements it, adds 4 to 0x800ACC64 and returns V0 = 1; when the counter is zero it returns 0.
/// After func_801083BC, ten calls return 1 and leave 0x800ACC64 at 40, and the eleventh returns 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801083F0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.A1 = 2148794368u /* 0x80140000 */;
    c.A1 = a.ReadU32(c.A1 - 20836);
    c.V0 = 1;
    c.At = 2147942400u /* 0x80070000 */;
    a.WriteU32(c.At - 15464, c.V0);
    c.V0 = 25;
    c.At = 2147942400u /* 0x80070000 */;
    a.WriteU32(c.At - 17668, c.V0);
    if (c.A1 == 0) { c.V0 = 1;
    } else { c.V0 = 1;
        c.V1 = 2148204544u /* 0x800B0000 */;
        c.V1 -= 13212;
        c.A0 = a.ReadU32(c.V1);
        c.A1 -= 1;
        c.At = 2148794368u /* 0x80140000 */;
        a.WriteU32(c.At - 20836, c.A1);
        c.A0 += 4;
        a.WriteU32(c.V1, c.A0);
        return;
    }
    c.V0 = 0;
}
}
}
