/*
 * Sets volume levels on sound voices and starts new ones, working on a shared table of 52-byte
 * voice records at fixed addresses. The guest CPU's registers are held in CpuContext, and all data
 * is read and written through PSMemory. SpuVmSetVol scans the records up to the count byte at
 * 0x80086fe8, picks those whose three key fields match its arguments, derives two 16-bit levels
 * from a chain of scaled products and stores them per voice. SsUtKeyOn guards itself with the word
 * at 0x8006c380, gathers settings into the scratch block near 0x800978c8, gets a voice from
 * SpuVmAlloc and fills the record fields that SpuVmSetVol later matches and reads. Both follow the
 * MIPS calling convention: arguments arrive in A0–A3 and on the stack, callee-saved registers are
 * spilled to a 0x38-byte frame and restored before return, and the result is left in V0.
 */
using StbImageSharp;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Net.Http;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static unsafe partial class SoTN_main {

// Original name: SpuVmSetVol
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SpuVmSetVol(CpuContext c, IMemory m) {
    // Takes a packed selector in A0, key values in A1 and A2, a level in A3 and a fifth argument
    // on the stack whose low byte scales the result. In the selector, the low byte picks a 32-bit
    // pointer from the table at 0x80097c9c and the high byte picks a 172-byte entry behind it.
    // Returns in V0 the number of voice records updated, which is 0 when the voice count byte is
    // zero or nothing matches.
    var ram = (PSMemory)m;
    // Opens a 0x38-byte frame; S0–S6 and RA are spilled into it here and reloaded from the same
    // slots before SP is restored at the end.
    c.SP -= 0x38u;
    ram.WriteU32(c.SP + 0x20u, c.S2);
    // S2 counts matched voices and becomes the return value.
    c.S2 = 0u;
    ram.WriteU32(c.SP + 0x2cu, c.S5);
    c.S5 = c.A0;
    ram.WriteU32(c.SP + 0x30u, c.S6);
    c.S6 = c.A1;
    ram.WriteU32(c.SP + 0x28u, c.S4);
    c.S4 = c.A3;
    // The selector's low byte times 4 is the byte offset of a pointer in the table read below.
    c.V1 = c.A0 & 0xffu;
    c.V1 <<= 0x2;
    c.A0 &= 0xff00u;
    c.A0 = (uint)((int)c.A0 >> 0x8);
    // The shift/add sequence multiplies the high byte by 172 (3, 12, 11, 44, 43, 172); a high byte
    // of 2 gives an offset of 344.
    c.V0 = c.A0 << 0x1;
    c.V0 += c.A0;
    c.V0 <<= 0x2;
    c.V0 -= c.A0;
    c.V0 <<= 0x2;
    c.V0 -= c.A0;
    c.V0 <<= 0x2;
    // A1 and A2 are narrowed to signed 16-bit values by shifting up 16 and arithmetically back
    // down, so 0xffff becomes -1.
    c.A1 <<= 0x10;
    c.A2 <<= 0x10;
    ram.WriteU32(c.SP + 0x18u, c.S0);
    c.S0 = (uint)((int)c.A2 >> 0x10);
    c.A0 = (uint)((int)c.A1 >> 0x10);
    c.A1 = c.S0;
    ram.WriteU32(c.SP + 0x34u, c.RA);
    ram.WriteU32(c.SP + 0x24u, c.S3);
    ram.WriteU32(c.SP + 0x1cu, c.S1);
    c.At = 0x80090000u;
    c.At += c.V1;
    c.V1 = ram.ReadU32(c.At + 0x7c9cu);
    // SP+0x48 in this frame is the caller's SP+0x10, the fifth-argument slot; only its low 16 bits
    // are loaded, and only the low byte is used later.
    c.S3 = ram.ReadU16(c.SP + 0x48u);
    // S1 points at the selected 172-byte entry: the table pointer plus the high byte times 172.
    c.S1 = c.V0 + c.V1;
    c.RA = 0x80025a5cu;
    // SpuVmVSetUp gets the sign-extended A1 in A0 and the sign-extended A2 in A1; its V0 result is
    // not examined here.
    SpuVmVSetUp(c, m);
    c.V0 = 0x80080000u;
    // The byte at 0x80086fe8 is the number of voice records to scan; zero skips the loop entirely.
    c.V0 = ram.ReadU8(c.V0 + 0x6fe8u);
    c.At = 0x80090000u;
    // The full selector is stored to the halfword at 0x800978de, the same location SsUtKeyOn sets
    // to 0x21.
    ram.WriteU16(c.At + 0x78deu, (ushort)c.S5);
    if (c.V0 == 0) {
        c.T0 = 0u;
    }
    else {
        c.T0 = 0u;
        // These values stay fixed for the whole loop: T4 is the sign-extended A2 key and T3 is
        // that key times 16. T2 and T1 are multiply-high constants and T5 is 127. T6 and T7
        // address the two halfwords of each 16-byte output slot at 0x8003b690.
        c.T4 = c.S0;
        c.T3 = c.T4 << 0x4;
        c.T2 = 0x02040000u;
        c.T2 |= 0x811u;
        c.T1 = 0x04100000u;
        c.T1 |= 0x4105u;
        c.T5 = 0x7fu;
        c.T6 = 0x80040000u;
        c.T6 -= 0x4970u;
        c.T7 = c.T6 + 0x2u;
        c.V1 = c.T0 & 0xffu;
        do {
            // Interrupts.Poll is called at the start of every iteration, before any record is
            // read.
            Interrupts.Poll(c, m);
            // The record offset is the index times 52 (3, 12, 13, 52), so record 3 starts 156
            // bytes past record 0; fields are reached by negative displacements from 0x80040000.
            c.V0 = c.V1 << 0x1;
            c.V0 += c.V1;
            c.V0 <<= 0x2;
            c.V0 += c.V1;
            c.A0 = c.V0 << 0x2;
            c.At = 0x80040000u;
            c.At += c.A0;
            // A record matches only if three signed halfwords agree: field -0x47ca with the
            // selector's low 16 bits, field -0x47c6 with the A2 key, and field -0x47c2 with the A1
            // key. A mismatch at any step goes straight to the loop increment.
            c.V1 = (uint)(short)ram.ReadU16(c.At - (ushort)0x47ca);
            c.V0 = c.S5 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            if (c.V1 == c.V0) {
                c.At = 0x80040000u;
                c.At += c.A0;
                c.V0 = (uint)(short)ram.ReadU16(c.At - (ushort)0x47c6);
                if (c.V0 != c.T4) {
                    c.V0 = c.S6 << 0x10;
                }
                else {
                    c.V0 = c.S6 << 0x10;
                    c.At = 0x80040000u;
                    c.At += c.A0;
                    c.V1 = (uint)(short)ram.ReadU16(c.At - (ushort)0x47c2);
                    c.V0 = (uint)((int)c.V0 >> 0x10);
                    if (c.V1 == c.V0) {
                        // The byte at entry+0x12 selects one of the halfwords starting at
                        // entry+0x4e, and that halfword is compared with the A3 level.
                        c.V0 = ram.ReadU8(c.S1 + 0x12u);
                        c.V0 <<= 0x1;
                        c.A0 = c.V0 + c.S1;
                        c.V1 = (uint)(short)ram.ReadU16(c.A0 + 0x4eu);
                        c.V0 = c.S4 & 0xffffu;
                        // If the halfword already equals the level, nothing is written; if it is
                        // zero, it is set to 1; any other value is left alone. The halfword is
                        // sign-extended but the level is zero-extended, so a negative halfword
                        // never counts as equal.
                        if (c.V1 != c.V0) {
                            if (c.V1 != 0) {
                                c.V0 = c.T0 & 0xffu;
                                goto L;
                            }
                            c.V0 = c.T0 & 0xffu;
                            c.V0 = 0x1u;
                            ram.WriteU16(c.A0 + 0x4eu, (ushort)c.V0);
                        }
                        c.V0 = c.T0 & 0xffu;
                        L:
                        c.A2 = c.V0 << 0x1;
                        c.A2 += c.V0;
                        c.A2 <<= 0x2;
                        c.A2 += c.V0;
                        c.A2 <<= 0x2;
                        c.At = 0x80040000u;
                        c.At += c.A2;
                        // Field -0x47d0 of the record times the A3 level starts the product chain.
                        c.V1 = (uint)(short)ram.ReadU16(c.At - (ushort)0x47d0);
                        c.V0 = c.S4 & 0xffffu;
                        {long r = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.A1 = c.LO;
                        // Multiply-high by a constant, add the dividend, shift right, then
                        // subtract the dividend's sign bit: this is a signed division by a
                        // constant that rounds toward zero. The same pattern with a shift of 13
                        // follows at the next constant.
                        c.V0 = 0x81020000u;
                        c.V0 |= 0x409u;
                        {long r = (long)(int)c.A1 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        // A byte at offset 0x18 of the structure pointed to by 0x8006c3c0 is
                        // multiplied by 16383 (shift left 14, minus itself); a byte of 2 gives
                        // 32766.
                        c.V0 = 0x80070000u;
                        c.V0 = ram.ReadU32(c.V0 - 0x3c40u);
                        c.A0 = ram.ReadU8(c.V0 + 0x18u);
                        c.V0 = c.A0 << 0xe;
                        c.V0 -= c.A0;
                        c.V1 = c.HI;
                        c.V1 += c.A1;
                        c.V1 = (uint)((int)c.V1 >> 0x6);
                        c.A1 = (uint)((int)c.A1 >> 0x1f);
                        c.V1 -= c.A1;
                        {long r = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.A0 = c.LO;
                        c.V0 = 0x82060000u;
                        c.V0 |= 0x1029u;
                        {long r = (long)(int)c.A0 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        // The next factor is byte +1 of the 16-byte entry selected by the A2 key,
                        // in the array pointed to by 0x8006c3b4.
                        c.V0 = 0x80070000u;
                        c.V0 = ram.ReadU32(c.V0 - 0x3c4cu);
                        c.V0 = c.T3 + c.V0;
                        c.V0 = ram.ReadU8(c.V0 + 0x1u);
                        c.V1 = c.HI;
                        c.V1 += c.A0;
                        c.V1 = (uint)((int)c.V1 >> 0xd);
                        c.A0 = (uint)((int)c.A0 >> 0x1f);
                        c.A0 = c.V1 - c.A0;
                        {long r = (long)(int)c.A0 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.At = 0x80040000u;
                        c.At += c.A2;
                        // Record field -0x47c4 plus the A2 key times 16 indexes a 32-byte entry in
                        // the array pointed to by 0x8006cbc8. Its byte +2 is the next factor, and
                        // its byte +3 is read below.
                        c.A1 = (uint)(short)ram.ReadU16(c.At - (ushort)0x47c4);
                        c.A2 = 0x80070000u;
                        c.A2 = ram.ReadU32(c.A2 - 0x3438u);
                        c.V0 = c.T3 + c.A1;
                        c.V0 <<= 0x5;
                        c.V0 += c.A2;
                        c.V1 = c.LO;
                        c.V0 = ram.ReadU8(c.V0 + 0x2u);
                        {long r = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V0 = c.LO;
                        c.V1 = 0x040c0000u;
                        c.V1 |= 0x2051u;
                        {ulong r = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V1 = c.HI;
                        c.V0 -= c.V1;
                        c.V0 >>= 0x1;
                        c.V1 += c.V0;
                        // A3 is scaled separately by the halfwords at entry+0x74 and entry+0x76,
                        // giving two levels: the +0x74 one ends in A0 and the +0x76 one in V1,
                        // then A3.
                        c.V0 = ram.ReadU16(c.S1 + 0x74u);
                        c.A3 = c.V1 >> 0xd;
                        {long r = (long)(int)c.A3 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V1 = c.LO;
                        {ulong r = (ulong)c.V1 * (ulong)c.T2;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.A0 = c.HI;
                        c.V0 = ram.ReadU16(c.S1 + 0x76u);
                        {long r = (long)(int)c.A3 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V0 = c.LO;
                        {ulong r = (ulong)c.V0 * (ulong)c.T2;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.A1 <<= 0x5;
                        c.A1 += c.A2;
                        c.A1 = ram.ReadU8(c.A1 + 0x3u);
                        c.V1 -= c.A0;
                        c.V1 >>= 0x1;
                        c.A0 = c.A0 + c.V1;
                        c.A0 >>= 0x6;
                        c.V1 = c.HI;
                        c.V0 = c.V0 - c.V1;
                        c.V0 >>= 0x1;
                        c.V1 += c.V0;
                        // Byte +3 of the 32-byte entry decides which level is scaled. Below 64,
                        // the +0x76 level is multiplied by the byte and rescaled, and the +0x74
                        // level moves to A2 unchanged. Otherwise the +0x76 level moves to A0 and
                        // the +0x74 level is multiplied by 127 minus the byte, so a byte of 64
                        // scales it by 63.
                        c.V0 = (uint)((int)c.A1 < (int)0x40u ? 1 : 0);
                        if (c.V0 == 0) {
                            c.A3 = c.V1 >> 0x6;
                        }
                        else {
                            c.A3 = c.V1 >> 0x6;
                            {long r = (long)(int)c.A3 * (long)(int)c.A1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                            c.V1 = c.LO;
                            {ulong r = (ulong)c.V1 * (ulong)c.T1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                            c.A2 = c.A0;
                            c.V0 = c.HI;
                            c.V1 = c.V1 - c.V0;
                            c.V1 >>= 0x1;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = c.V0 >> 0x5;
                            goto L2;
                        }
                        c.V0 = c.T5 - c.A1;
                        {long r = (long)(int)c.A0 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V1 = c.LO;
                        {ulong r = (ulong)c.V1 * (ulong)c.T1;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.A0 = c.A3;
                        c.V0 = c.HI;
                        c.V1 = c.V1 - c.V0;
                        c.V1 >>= 0x1;
                        c.V0 = c.V0 + c.V1;
                        c.A2 = c.V0 >> 0x5;
                        L2:
                        c.V1 = c.T0 & 0xffu;
                        c.V0 = c.V1 << 0x1;
                        c.V0 += c.V1;
                        c.V0 <<= 0x2;
                        c.V0 += c.V1;
                        c.V0 <<= 0x2;
                        c.At = 0x80040000u;
                        c.At += c.V0;
                        c.V0 = (uint)(short)ram.ReadU16(c.At - (ushort)0x47c8);
                        c.V1 = 0x80070000u;
                        c.V1 = ram.ReadU32(c.V1 - 0x3c4cu);
                        c.V0 <<= 0x4;
                        c.V0 += c.V1;
                        c.V1 = ram.ReadU8(c.V0 + 0x4u);
                        c.V0 = (uint)((int)c.V1 < (int)0x40u ? 1 : 0);
                        if (c.V0 == 0) {
                            {long r = (long)(int)c.A0 * (long)(int)c.V1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                        }
                        else {
                            {long r = (long)(int)c.A0 * (long)(int)c.V1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                            c.V0 = c.LO;
                            {ulong r = (ulong)c.V0 * (ulong)c.T1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                            c.V1 = c.HI;
                            c.V0 = c.V0 - c.V1;
                            c.V0 >>= 0x1;
                            c.V1 += c.V0;
                            c.A0 = c.V1 >> 0x5;
                            goto L3;
                        }
                        c.V0 = c.T5 - c.V1;
                        {long r = (long)(int)c.A2 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V0 = c.LO;
                        {ulong r = (ulong)c.V0 * (ulong)c.T1;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V1 = c.HI;
                        c.V0 = c.V0 - c.V1;
                        c.V0 >>= 0x1;
                        c.V1 += c.V0;
                        c.A2 = c.V1 >> 0x5;
                        L3:
                        c.V1 = c.S3 & 0xffu;
                        c.V0 = (uint)((int)c.V1 < (int)0x40u ? 1 : 0);
                        if (c.V0 == 0) {
                            {long r = (long)(int)c.A0 * (long)(int)c.V1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                        }
                        else {
                            {long r = (long)(int)c.A0 * (long)(int)c.V1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                            c.V0 = c.LO;
                            {ulong r = (ulong)c.V0 * (ulong)c.T1;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                            c.V1 = c.HI;
                            c.V0 = c.V0 - c.V1;
                            c.V0 >>= 0x1;
                            c.V1 += c.V0;
                            c.A0 = c.V1 >> 0x5;
                            goto L4;
                        }
                        c.V0 = c.T5 - c.V1;
                        {long r = (long)(int)c.A2 * (long)(int)c.V0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V0 = c.LO;
                        {ulong r = (ulong)c.V0 * (ulong)c.T1;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V1 = c.HI;
                        c.V0 = c.V0 - c.V1;
                        c.V0 >>= 0x1;
                        c.V1 += c.V0;
                        c.A2 = c.V1 >> 0x5;
                        L4:
                        c.V1 = 0x80070000u;
                        c.V1 = (uint)(short)ram.ReadU16(c.V1 - 0x4508u);
                        c.V0 = 0x1u;
                        if (c.V1 != c.V0) {
                            {long r = (long)(int)c.A2 * (long)(int)c.A2;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                        }
                        else {
                            {long r = (long)(int)c.A2 * (long)(int)c.A2;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                            c.V0 = (uint)((int)c.A2 < (int)c.A0 ? 1 : 0);
                            if (c.V0 != 0) {
                                c.A2 = c.A0;
                            }
                            else {
                                c.A0 = c.A2;
                            }
                            {long r = (long)(int)c.A2 * (long)(int)c.A2;
                            c.LO = (uint)r;
                            c.HI = (uint)(r >> 32);}
                        }
                        // Each level is squared and then divided by a constant using the unsigned
                        // pattern with a shift of 13, so the output grows with the square of the
                        // level.
                        c.V1 = c.LO;
                        c.A1 = 0x40000u;
                        c.A1 |= 0x11u;
                        {ulong r = (ulong)c.V1 * (ulong)c.A1;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V0 = c.HI;
                        {long r = (long)(int)c.A0 * (long)(int)c.A0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.A0 = c.LO;
                        {ulong r = (ulong)c.A0 * (ulong)c.A1;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);}
                        c.V1 -= c.V0;
                        c.V1 >>= 0x1;
                        c.V0 += c.V1;
                        c.A2 = c.V0 >> 0xd;
                        // Outputs go to this record index's 16-byte slot at 0x8003b690: the
                        // +0x74-derived value at +0 and the +0x76-derived value at +2.
                        c.A1 = c.T0 & 0xffu;
                        c.V1 = c.A1 << 0x4;
                        c.V0 = c.V1 + c.T6;
                        c.V1 += c.T7;
                        ram.WriteU16(c.V0, (ushort)c.A2);
                        c.V0 = c.HI;
                        c.A0 = c.A0 - c.V0;
                        c.A0 >>= 0x1;
                        c.V0 += c.A0;
                        c.A0 = c.V0 >> 0xd;
                        ram.WriteU16(c.V1, (ushort)c.A0);
                        c.At = 0x80040000u;
                        c.At += c.A1;
                        // Bits 0 and 1 are set in the byte at 0x8003b810 plus the record index,
                        // and the match count is incremented.
                        c.V0 = ram.ReadU8(c.At - (ushort)0x47f0);
                        c.S2 += 0x1u;
                        c.V0 |= 0x3u;
                        c.At = 0x80040000u;
                        c.At += c.A1;
                        ram.WriteU8(c.At - 0x47f0u, (byte)c.V0);
                    }
                }
            }
            // T0 counts records, and only its low byte is compared. The count byte is re-read on
            // every pass, so a change to it during the loop moves where the scan stops.
            c.T0 += 0x1u;
            c.V1 = 0x80080000u;
            c.V1 = ram.ReadU8(c.V1 + 0x6fe8u);
            c.V0 = c.T0 & 0xffu;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = c.T0 & 0xffu;
        } while (c.V0 != 0);
    }
    // The match count is returned in V0, and the spilled registers are restored.
    c.V0 = c.S2;
    c.RA = ram.ReadU32(c.SP + 0x34u);
    c.S6 = ram.ReadU32(c.SP + 0x30u);
    c.S5 = ram.ReadU32(c.SP + 0x2cu);
    c.S4 = ram.ReadU32(c.SP + 0x28u);
    c.S3 = ram.ReadU32(c.SP + 0x24u);
    c.S2 = ram.ReadU32(c.SP + 0x20u);
    c.S1 = ram.ReadU32(c.SP + 0x1cu);
    c.S0 = ram.ReadU32(c.SP + 0x18u);
    c.SP += 0x38u;
}

// Original name: SsUtKeyOn
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SsUtKeyOn(CpuContext c, IMemory m) {
    // A0 and A1 are keys stored into the new record, and A1 also selects a 16-byte entry. A2
    // selects a 32-byte entry, and A3 is stored and later passed with the fifth argument to
    // note2pitch2. Stack slots SP+0x48, +0x4c and +0x50 hold the caller's fifth to seventh
    // arguments. Returns the allocated voice index, or -1 when busy, when SpuVmVSetUp returns
    // non-zero, when the entry halfword is zero, or when no voice is free.
    var ram = (PSMemory)m;
    // FP, S0–S7 and RA are saved in the 0x38-byte frame; S0 and S1 are then loaded with the sixth
    // and seventh arguments.
    c.SP -= 0x38u;
    ram.WriteU32(c.SP + 0x10u, c.S0);
    c.S0 = ram.ReadU32(c.SP + 0x4cu);
    ram.WriteU32(c.SP + 0x14u, c.S1);
    c.S1 = ram.ReadU32(c.SP + 0x50u);
    // The word at 0x8006c380 is a busy flag. If it is already 1, the call returns -1 at once
    // without touching it; otherwise it is set to 1 here and cleared to 0 on every later exit
    // path.
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 0x3c80u);
    ram.WriteU32(c.SP + 0x30u, c.FP);
    c.FP = c.A0;
    ram.WriteU32(c.SP + 0x28u, c.S6);
    c.S6 = c.A1;
    ram.WriteU32(c.SP + 0x1cu, c.S3);
    c.S3 = c.A2;
    ram.WriteU32(c.SP + 0x24u, c.S5);
    c.S5 = c.A3;
    ram.WriteU32(c.SP + 0x2cu, c.S7);
    c.S7 = ram.ReadU16(c.SP + 0x48u);
    c.V1 = 0x1u;
    ram.WriteU32(c.SP + 0x34u, c.RA);
    ram.WriteU32(c.SP + 0x20u, c.S4);
    ram.WriteU32(c.SP + 0x18u, c.S2);
    c.S2 = c.S0;
    if (c.V0 != c.V1) {
        c.S4 = c.S1;
    }
    else {
        c.S4 = c.S1;
        c.V0 = 0xffffffffu;
        goto L3;
    }
    c.At = 0x80070000u;
    ram.WriteU32(c.At - 0x3c80u, c.V1);
    // A0 and A1 are narrowed to signed 16-bit values for SpuVmVSetUp; FP and S6 still hold the
    // original arguments.
    c.A0 <<= 0x10;
    c.A0 = (uint)((int)c.A0 >> 0x10);
    c.A1 <<= 0x10;
    c.A1 = (uint)((int)c.A1 >> 0x10);
    c.RA = 0x80025f8cu;
    SpuVmVSetUp(c, m);
    // A non-zero result from SpuVmVSetUp skips all setup and exits through the flag-clearing -1
    // path.
    if (c.V0 != 0) {
        c.V0 = 0x21u;
    }
    else {
        c.V0 = 0x21u;
        // 0x21 goes to the halfword at 0x800978de. The fourth, fifth and third arguments are
        // stored as bytes at 0x800978ca, 0x800978cb and 0x800978d4.
        c.At = 0x80090000u;
        ram.WriteU16(c.At + 0x78deu, (ushort)c.V0);
        c.V0 = c.S0 << 0x10;
        c.A0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = c.S1 << 0x10;
        c.V1 = (uint)((int)c.V0 >> 0x10);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78cau, (byte)c.S5);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78cbu, (byte)c.S7);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d4u, (byte)c.S3);
        // The sixth and seventh arguments, sign-extended, set two bytes: 0x800978cc gets the
        // larger one. 0x800978cd gets 64 when they are equal, seventh×64/sixth when the seventh is
        // smaller, or 127 − sixth×64/seventh when the sixth is smaller. For example, sixth 100 and
        // seventh 50 give 32, while sixth 50 and seventh 100 give 127 − 32 = 95.
        if (c.A0 != c.V1) {
            c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            c.V0 = 0x40u;
            c.At = 0x80090000u;
            ram.WriteU8(c.At + 0x78cdu, (byte)c.V0);
            c.At = 0x80090000u;
            ram.WriteU8(c.At + 0x78ccu, (byte)c.S2);
            c.V0 = c.S6 << 0x10;
            goto L0;
        }
        if (c.V0 == 0) {
            c.V0 = c.V1 << 0x6;
        }
        else {
            c.V0 = c.V1 << 0x6;
            // A zero divisor leaves LO and HI unchanged and calls Bios.Break. Dividing 0x80000000
            // by -1 sets LO to 0x80000000 and also calls Bios.Break.
            if (c.A0 != 0) {
                if (c.V0 == 0x80000000u && c.A0 == 0xffffffffu) {
                    c.LO = 0x80000000u;
                    c.HI = 0u;
                }
                else {
                    c.LO = (uint)((int)c.V0 / (int)c.A0);
                    c.HI = (uint)((int)c.V0 % (int)c.A0);
                }
            }
            if (c.A0 == 0) {
                Bios.Break(c, m);
            }
            c.At = 0xffffffffu;
            if (c.A0 != c.At) {
                c.At = 0x80000000u;
            }
            else {
                c.At = 0x80000000u;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.At = 0x80090000u;
            ram.WriteU8(c.At + 0x78ccu, (byte)c.S2);
            c.At = 0x80090000u;
            ram.WriteU8(c.At + 0x78cdu, (byte)c.V0);
            c.V0 = c.S6 << 0x10;
            goto L0;
        }
        c.V0 = c.A0 << 0x6;
        if (c.V1 != 0) {
            if (c.V0 == 0x80000000u && c.V1 == 0xffffffffu) {
                c.LO = 0x80000000u;
                c.HI = 0u;
            }
            else {
                c.LO = (uint)((int)c.V0 / (int)c.V1);
                c.HI = (uint)((int)c.V0 % (int)c.V1);
            }
        }
        if (c.V1 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xffffffffu;
        if (c.V1 != c.At) {
            c.At = 0x80000000u;
        }
        else {
            c.At = 0x80000000u;
            if (c.V0 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.V0 = c.LO;
        c.V1 = 0x7fu;
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78ccu, (byte)c.S4);
        c.V1 -= c.V0;
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78cdu, (byte)c.V1);
        c.V0 = c.S6 << 0x10;
        // The A1 argument times 16 (the value shifted up 16, then arithmetically down 12) indexes
        // a 16-byte entry in the array pointed to by 0x8006c3b4. Its bytes +1, +4 and +0 are
        // copied to 0x800978d2, 0x800978d3 and 0x800978c8.
        L0:
        c.V1 = 0x80070000u;
        c.V1 = ram.ReadU32(c.V1 - 0x3c4cu);
        c.V0 = (uint)((int)c.V0 >> 0xc);
        c.V0 = c.V0 + c.V1;
        c.V1 = ram.ReadU8(c.V0 + 0x1u);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d2u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0 + 0x4u);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d3u, (byte)c.V1);
        c.V0 = ram.ReadU8(c.V0);
        // A 32-byte entry is chosen at index (byte 0x800978cf × 16 + third-argument byte) in the
        // array pointed to by 0x8006cbc8. Its bytes 0–7 and its halfword at +0x16 are copied into
        // the scratch block.
        c.V1 = 0x80090000u;
        c.V1 = ram.ReadU8(c.V1 + 0x78cfu);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78c8u, (byte)c.V0);
        c.V0 = 0x80090000u;
        c.V0 = ram.ReadU8(c.V0 + 0x78d4u);
        c.V1 <<= 0x4;
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80070000u;
        c.V1 = ram.ReadU32(c.V1 - 0x3438u);
        c.V0 <<= 0x5;
        c.V0 = c.V0 + c.V1;
        c.V1 = ram.ReadU8(c.V0);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d7u, (byte)c.V1);
        c.A0 = ram.ReadU16(c.V0 + 0x16u);
        c.At = 0x80090000u;
        ram.WriteU16(c.At + 0x78e0u, (ushort)c.A0);
        c.V1 = ram.ReadU8(c.V0 + 0x2u);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d5u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0 + 0x3u);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d6u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0 + 0x4u);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d8u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0 + 0x5u);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78d9u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0 + 0x1u);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78dcu, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0 + 0x6u);
        c.A0 <<= 0x10;
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78dau, (byte)c.V1);
        c.V0 = ram.ReadU8(c.V0 + 0x7u);
        c.A0 = (uint)((int)c.A0 >> 0x10);
        c.At = 0x80090000u;
        ram.WriteU8(c.At + 0x78dbu, (byte)c.V0);
        // A zero halfword from entry+0x16 allocates nothing: control falls through to clear the
        // busy flag and return -1.
        if (c.A0 != 0) {
            c.RA = 0x80026160u;
            // SpuVmAlloc returns a voice index in the low byte of V0. A value equal to the voice
            // count byte at 0x80086fe8 is treated as no free voice and also exits with -1.
            SpuVmAlloc(c, m);
            c.S0 = c.V0 & 0xffu;
            c.V0 = 0x80080000u;
            c.V0 = ram.ReadU8(c.V0 + 0x6fe8u);
            c.V1 = c.S0;
            if (c.V1 != c.V0) {
                c.V0 = c.V1 << 0x1;
                goto L1;
            }
            c.V0 = c.V1 << 0x1;
        }
    }
    c.At = 0x80070000u;
    ram.WriteU32(c.At - 0x3c80u, 0);
    c.V0 = 0xffffffffu;
    goto L3;
    L1:
    c.V0 += c.V1;
    c.V0 <<= 0x2;
    c.V0 += c.V1;
    c.V0 <<= 0x2;
    c.V1 = 0x21u;
    c.At = 0x80090000u;
    // The record is filled: -0x47ca = 0x21, -0x47c2 = first argument, -0x47c6 = second argument,
    // -0x47c8 = byte 0x800978cf, -0x47d8 = halfword 0x800978e0, -0x47cc = fourth argument, byte
    // -0x47bd = 1, -0x47d6 = 0, and -0x47c4 = third-argument byte. The voice index is also kept at
    // 0x800978e2. SpuVmSetVol matches such a record only for a selector whose low 16 bits are
    // 0x21.
    ram.WriteU16(c.At + 0x78e2u, (ushort)c.S0);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47ca, (ushort)c.V1);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47c2, (ushort)c.FP);
    c.V1 = 0x80090000u;
    c.V1 = ram.ReadU8(c.V1 + 0x78cfu);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47c6, (ushort)c.S6);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47c8, (ushort)c.V1);
    c.V1 = 0x80090000u;
    c.V1 = ram.ReadU16(c.V1 + 0x78e0u);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47d8, (ushort)c.V1);
    c.A0 = 0x80090000u;
    c.A0 = ram.ReadU8(c.A0 + 0x78d4u);
    c.V1 = 0x1u;
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47cc, (ushort)c.S5);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU8(c.At - (ushort)0x47bd, (byte)c.V1);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47d6, (ushort)0u);
    c.At = 0x80040000u;
    c.At += c.V0;
    ram.WriteU16(c.At - (ushort)0x47c4, (ushort)c.A0);
    c.RA = 0x80026234u;
    // SpuVmDoAllocate runs after the record is written, and its result is not used.
    SpuVmDoAllocate(c, m);
    c.V1 = 0x80090000u;
    // If the copied halfword, sign-extended, equals 0xff, the voice is started through vmNoiseOn
    // with the voice index in A0. Otherwise note2pitch2 gets the fourth argument's low 16 bits and
    // the fifth argument, and its low 16-bit result goes to SpuVmKeyOnNow with A0 = 1.
    c.V1 = (uint)(short)ram.ReadU16(c.V1 + 0x78e0u);
    c.V0 = 0xffu;
    if (c.V1 != c.V0) {
        c.A0 = c.S5 & 0xffffu;
    }
    else {
        c.A0 = c.S5 & 0xffffu;
        c.A0 = c.S0;
        c.RA = 0x80026250u;
        vmNoiseOn(c, m);
        goto L2;
    }
    c.A1 = c.S7;
    c.RA = 0x80026260u;
    note2pitch2(c, m);
    c.A0 = 0x1u;
    c.A1 = c.V0 & 0xffffu;
    c.RA = 0x8002626cu;
    SpuVmKeyOnNow(c, m);
    L2:
    c.At = 0x80070000u;
    ram.WriteU32(c.At - 0x3c80u, 0);
    c.V0 = c.S0;
    L3:
    c.RA = ram.ReadU32(c.SP + 0x34u);
    c.FP = ram.ReadU32(c.SP + 0x30u);
    c.S7 = ram.ReadU32(c.SP + 0x2cu);
    c.S6 = ram.ReadU32(c.SP + 0x28u);
    c.S5 = ram.ReadU32(c.SP + 0x24u);
    c.S4 = ram.ReadU32(c.SP + 0x20u);
    c.S3 = ram.ReadU32(c.SP + 0x1cu);
    c.S2 = ram.ReadU32(c.SP + 0x18u);
    c.S1 = ram.ReadU32(c.SP + 0x14u);
    c.S0 = ram.ReadU32(c.SP + 0x10u);
    c.SP += 0x38u;
}
}
