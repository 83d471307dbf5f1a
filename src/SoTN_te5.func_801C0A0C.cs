/*
 * Three routines work on entity records in the PSMemory address space and pass their arguments and
 * results through the shared CpuContext registers. Each one saves the callee-saved registers it
 * overwrites, plus RA, in its own stack frame and restores them on exit. func_801C0A0C and
 * TE5_EntitySoulStealOrb branch on the halfword at entity+0x2C, running TE5_InitializeEntity on
 * the zero step before later animation work. TE5_BottomCornerText unpacks an 0xFF-escaped byte
 * string into a stack buffer, requests a chain of records through the function pointer at
 * 0x8003C6B4, and fills a frame plus one record per non-zero byte. Both it and
 * TE5_EntitySoulStealOrb reach 52-byte records at 0x80086A9C through the sign-extended index that
 * call returns, treating -1 as no record.
 */
namespace Recompiled;

public static unsafe partial class SoTN_te5 {
    /// <summary>
    /// Takes the entity address in A0 and keeps it in S1. The 20-byte record selected by the
    /// halfword at entity+0x30 is kept in S0, a callee-saved register, so the pointer survives the
    /// TE5_InitializeEntity call and is still valid for the animation call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C0A0C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory ADDRESS_SPACE = ((ZalriVel.Runtime.Memory.PSMemory)m);
        // The 32-byte frame holds S0, S1 and RA at +16, +20 and +24, which are reloaded from the
        // same slots at the end. RA must be saved because every call below sets RA first.
        c.SP = c.SP - 32;
        ADDRESS_SPACE.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ADDRESS_SPACE.WriteU32(c.SP + 24, c.RA);
        ADDRESS_SPACE.WriteU32(c.SP + 16, c.S0);
        c.V1 = ADDRESS_SPACE.ReadU16(c.S1 + 0x30);
        c.A0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x2C);
        // V0 = index * 20, computed with shifts as (i*4 + i)*4. For index 3 this gives 60, so the
        // record starts 60 bytes past 0x80180EA8.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 3752;
        // A non-zero entity+0x2C skips setup, but the record pointer is still formed so the
        // animation call after the branch gets its data.
        if (c.A0 != 0) {
            c.S0 = c.V0 + c.V1;
        } else {
            c.S0 = c.V0 + c.V1;
            // Setup runs only when entity+0x2C is zero. TE5_InitializeEntity receives 0x801807E8
            // in A0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2024;
            c.RA = 0x801C0A54;
            TE5_InitializeEntity(c, m);
            // Copies the record into the entity: the halfwords at +0, +2, +4 and +6 go to +0x54,
            // +0x24, +0x5A and +0x16, and the bytes at +8 and +0xA go to +0x19 and +0x18. The
            // bytes at +9 and +0xB are not read.
            c.V0 = ADDRESS_SPACE.ReadU16(c.S0);
            ADDRESS_SPACE.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = ADDRESS_SPACE.ReadU16(c.S0 + 0x2);
            ADDRESS_SPACE.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = ADDRESS_SPACE.ReadU16(c.S0 + 0x4);
            ADDRESS_SPACE.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
            c.V0 = ADDRESS_SPACE.ReadU16(c.S0 + 0x6);
            ADDRESS_SPACE.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            c.V0 = ADDRESS_SPACE.ReadU8(c.S0 + 0x8);
            ADDRESS_SPACE.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = ADDRESS_SPACE.ReadU8(c.S0 + 0xA);
            ADDRESS_SPACE.WriteU8(c.S1 + 0x18, (byte)c.V0);
            // The word at +0xC replaces entity+0x34 only when it is non-zero, so a zero entry
            // keeps the entity's existing value.
            c.V0 = ADDRESS_SPACE.ReadU32(c.S0 + 0xC);
            if (c.V0 != 0) {
                ADDRESS_SPACE.WriteU32(c.S1 + 0x34, c.V0);
            }
        }
        // Runs on every call. The word at record+0x10 goes in A0 and the entity in A1 for
        // TE5_AnimateEntity.
        c.A0 = ADDRESS_SPACE.ReadU32(c.S0 + 0x10);
        c.A1 = c.S1;
        c.RA = 0x801C0ABC;
        TE5_AnimateEntity(c, m);
        c.RA = ADDRESS_SPACE.ReadU32(c.SP + 24);
        c.S1 = ADDRESS_SPACE.ReadU32(c.SP + 20);
        c.S0 = ADDRESS_SPACE.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Takes a source byte string in A0 and a flag in A1, whose low byte chooses the placement. The
    /// flag is held in S1 and the count of stored byte pairs in S0. T5 first counts the non-zero
    /// stored bytes and later holds the running glyph position.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_BottomCornerText(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory ADDRESS_SPACE = ((ZalriVel.Runtime.Memory.PSMemory)m);
        // The 96-byte frame puts the text buffer at SP+16 through SP+79, with the saved S0, S1 and
        // RA directly above it at +80, +84 and +88.
        c.SP = c.SP - 96;
        ADDRESS_SPACE.WriteU32(c.SP + 84, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        ADDRESS_SPACE.WriteU32(c.SP + 80, c.S0);
        c.S0 = 0;
        c.T5 = 0;
        // V0 counts from 63 down to 0 and a write comes before each decrement, so exactly 64 bytes
        // are zeroed. Any slot the parser skips therefore reads as zero later.
        c.V0 = 63;
        ADDRESS_SPACE.WriteU32(c.SP + 88, c.RA);
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ADDRESS_SPACE.WriteU8(c.A1, (byte)0);
            c.V0 = c.V0 - 1;
            if ((int)c.V0 < 0) {
                break;
            }
            c.A1 = c.A1 + 1;
        } while (true);
        c.A1 = c.A1 + 1;
        // Each pass of the parser stores one byte pair: the first byte at the current slot and the
        // second in the next slot. A1 advances by two per pass, whether or not the second slot is
        // filled.
        c.A1 = c.SP + 16;
        c.A3 = 255;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A byte other than 0xFF is taken as it is. 0xFF means the following byte is the
            // value, and 0xFF followed by 0x00 ends the string.
            c.V1 = ADDRESS_SPACE.ReadU8(c.A0);
            if (c.V1 != c.A3) {
                c.A0 = c.A0 + 1;
            } else {
                c.A0 = c.A0 + 1;
                c.V1 = ADDRESS_SPACE.ReadU8(c.A0);
                if (c.V1 == 0) {
                    c.A0 = c.A0 + 1;
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            ADDRESS_SPACE.WriteU8(c.A1, (byte)c.V1);
            c.A1 = c.A1 + 1;
            // S0 counts every pass, which is the number of pairs. T5 counts only the non-zero
            // bytes stored here and in the second slot below, which is how many glyph records are
            // needed.
            if (c.V1 == 0) {
                c.S0 = c.S0 + 1;
            } else {
                c.S0 = c.S0 + 1;
                c.T5 = c.T5 + 1;
            }
            // The second slot is filled only by an escaped byte; a plain following byte is left
            // for the next pass. For input 41 42 FF 00 the buffer becomes 41 00 42 00, with S0 = 2
            // and T5 = 2.
            c.A2 = ADDRESS_SPACE.ReadU8(c.A0);
            if (c.A2 == c.A3) {
                c.A0 = c.A0 + 1;
                c.V1 = ADDRESS_SPACE.ReadU8(c.A0);
                c.V0 = c.V1 & 0xFF;
                if (c.V0 == 0) {
                    c.A0 = c.A0 + 1;
                    break;
                }
                c.A0 = c.A0 + 1;
                // A second-slot 0xFF 0xFF moves A0 back to the first 0xFF. The next pass then
                // stores a literal 0xFF as its first byte.
                if (c.V0 != c.A2) {
                    ADDRESS_SPACE.WriteU8(c.A1, (byte)c.V1);
                    c.T5 = c.T5 + 1;
                } else {
                    c.A0 = c.A0 - 2;
                }
            }
            c.A1 = c.A1 + 1;
        } while (true);
        // Calls the function pointer stored at 0x8003C6B4 with A0 = 6 and A1 = T5 + 4, which is
        // one record per non-zero byte plus four for the frame built below.
        c.A1 = c.T5 & 0xFFFF;
        c.A0 = 0x6;
        c.V0 = 0x80040000;
        c.V0 = ADDRESS_SPACE.ReadU32(c.V0 - 0x394C);
        c.A1 = c.A1 + 4;
        c.RA = 0x801C0BA8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and stored at 0x80096EC4. A result of -1 skips
        // all record filling and leaves 0x80096EC0 unchanged.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80090000;
        ADDRESS_SPACE.WriteU32(c.At + 0x6EC4, c.V1);
        if (c.V1 == c.V0) {
            c.V0 = c.V1 << 1;
        } else {
            // The record address is 0x80086A9C + index * 52, computed as ((i*2 + i)*4 + i)*4.
            // Index 2 gives 0x80086B04.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6A9C;
            c.T4 = c.V0 + c.V1;
            c.V0 = 0x3;
            // The first record gets 3 in byte +7 and zero in the bytes at +4 to +6, +0x10 to
            // +0x12, +0x1C to +0x1E and +0x28 to +0x2A, except the bytes the flag sets next.
            ADDRESS_SPACE.WriteU8(c.T4 + 0x7, (byte)c.V0);
            c.V0 = c.S1 & 0xFF;
            ADDRESS_SPACE.WriteU8(c.T4 + 0x28, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x1C, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x10, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x4, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x29, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x1D, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x11, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x5, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x2A, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x1E, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x12, (byte)0);
            // A zero flag byte sets +5 and +0x11 to 0x5F. A non-zero flag byte sets +6 and +0x12
            // to 0xAF instead.
            if (c.V0 == 0) {
                ADDRESS_SPACE.WriteU8(c.T4 + 0x6, (byte)0);
            } else {
                ADDRESS_SPACE.WriteU8(c.T4 + 0x6, (byte)0);
                c.V0 = 0xAF;
                ADDRESS_SPACE.WriteU8(c.T4 + 0x12, (byte)c.V0);
                ADDRESS_SPACE.WriteU8(c.T4 + 0x6, (byte)c.V0);
                goto L0;
            }
            c.V0 = 0x5F;
            ADDRESS_SPACE.WriteU8(c.T4 + 0x11, (byte)c.V0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x5, (byte)c.V0);
            L0:;
            // Each stored pair adds 8 to the width. With a zero flag the start is 212 minus the
            // width, so the end plus 32 is always 244. With a non-zero flag the start is fixed at
            // 7 and the width gains 4. For ten pairs, a zero flag gives start 132 and 244; a
            // non-zero flag gives start 7, width 84 and 123.
            c.V1 = c.S0 << 3;
            // The flag is masked again because V0 now holds 0x5F or 0xAF.
            c.V0 = c.S1 & 0xFF;
            if (c.V0 == 0) {
                c.S0 = c.V1;
            } else {
                c.S0 = c.V1;
                c.S0 = c.V1 | 4;
                c.T5 = 7;
                goto L1;
            }
            c.V0 = 212;
            c.T5 = c.V0 - c.V1;
            L1:;
            // V1 = start + width. T2 and T3 keep start + 10 and start + width + 24 for the fourth
            // record.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            // In the first record, the start goes in +0x8 and +0x20 and end + 32 in +0x14 and
            // +0x2C. 0xD0 goes in +0xA and +0x16, and 0xDF in +0x22 and +0x2E.
            ADDRESS_SPACE.WriteU16(c.T4 + 0x2C, (ushort)c.V0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x14, (ushort)c.V0);
            c.V0 = 0xD0;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x16, (ushort)c.V0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0xA, (ushort)c.V0);
            c.V0 = 0xDF;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x2E, (ushort)c.V0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x22, (ushort)c.V0);
            c.V0 = 0x1EE;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x26, (ushort)c.V0);
            c.V0 = 0x11;
            c.A1 = 0x1F;
            c.A0 = 0x197;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x32, (ushort)c.V0);
            c.V0 = c.T5 - 6;
            c.T1 = 0xCB;
            c.T0 = 0x10;
            c.A2 = 0x18;
            c.A3 = 0x1EF;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x20, (ushort)c.T5);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x8, (ushort)c.T5);
            // T5 becomes the position of the first glyph, 16 past the start. The word at offset 0
            // of each record links to the next record, and that link is followed after each record
            // is filled.
            c.T5 = c.T5 + 16;
            c.T4 = ADDRESS_SPACE.ReadU32(c.T4);
            c.V1 = c.V1 + 22;
            // The second and third records share every constant written here. They differ only in
            // +0x8 (start - 6 against start + width + 22) and byte +0xC (0x80 against 0xA8).
            ADDRESS_SPACE.WriteU16(c.T4 + 0x8, (ushort)c.V0);
            c.V0 = 0x80;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
            ADDRESS_SPACE.WriteU16(c.T4 + 0xE, (ushort)c.A0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0xA, (ushort)c.T1);
            ADDRESS_SPACE.WriteU8(c.T4 + 0xC, (byte)c.V0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0xD, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x18, (byte)c.T0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x19, (byte)c.A2);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x26, (ushort)c.A3);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x32, (ushort)0);
            c.T4 = ADDRESS_SPACE.ReadU32(c.T4);
            c.V0 = 0xA8;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
            ADDRESS_SPACE.WriteU16(c.T4 + 0xE, (ushort)c.A0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x8, (ushort)c.V1);
            ADDRESS_SPACE.WriteU16(c.T4 + 0xA, (ushort)c.T1);
            ADDRESS_SPACE.WriteU8(c.T4 + 0xC, (byte)c.V0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0xD, (byte)0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x18, (byte)c.T0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x19, (byte)c.A2);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x26, (ushort)c.A3);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x32, (ushort)0);
            // The fourth record gets type byte 4 and spans T2 to T3 in +0x8/+0x20 and +0x14/+0x2C,
            // with 0xCD and 0xE1 in the other paired slots. It also gets fixed bytes 0x98, 0x9C,
            // 0x02 and 0x16.
            c.T4 = ADDRESS_SPACE.ReadU32(c.T4);
            c.V0 = 0x4;
            ADDRESS_SPACE.WriteU8(c.T4 + 0x7, (byte)c.V0);
            c.V0 = 0xCD;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x16, (ushort)c.V0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0xA, (ushort)c.V0);
            c.V0 = 0xE1;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x2E, (ushort)c.V0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x22, (ushort)c.V0);
            c.V0 = 0x98;
            ADDRESS_SPACE.WriteU8(c.T4 + 0x24, (byte)c.V0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0xC, (byte)c.V0);
            c.V0 = 0x9C;
            ADDRESS_SPACE.WriteU8(c.T4 + 0x30, (byte)c.V0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x18, (byte)c.V0);
            c.V0 = 0x2;
            ADDRESS_SPACE.WriteU8(c.T4 + 0x19, (byte)c.V0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0xD, (byte)c.V0);
            c.V0 = 0x16;
            ADDRESS_SPACE.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
            ADDRESS_SPACE.WriteU16(c.T4 + 0xE, (ushort)c.A0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x20, (ushort)c.T2);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x8, (ushort)c.T2);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x2C, (ushort)c.T3);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x14, (ushort)c.T3);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x31, (byte)c.V0);
            ADDRESS_SPACE.WriteU8(c.T4 + 0x25, (byte)c.V0);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x26, (ushort)c.A3);
            ADDRESS_SPACE.WriteU16(c.T4 + 0x32, (ushort)0);
            c.T4 = ADDRESS_SPACE.ReadU32(c.T4);
            // If the link after the fourth record is zero, no glyphs are placed. Otherwise the
            // loop stops only when the link checked at the end of a pass is zero, not when the
            // buffer ends.
            if (c.T4 == 0) {
                c.A1 = c.SP + 16;
            } else {
                c.A1 = c.SP + 16;
                c.T0 = 0x1E;
                c.A3 = 0x196;
                c.A0 = 0x8;
                c.A2 = 0x1F0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = ADDRESS_SPACE.ReadU8(c.A1);
                    if (c.V1 == 0) {
                        c.A1 = c.A1 + 1;
                    } else {
                        c.A1 = c.A1 + 1;
                        // A non-zero byte is split into multiples of 8: the low nibble * 8 goes to
                        // +0xC and the high nibble * 8 to +0xD, so byte 0x2A gives 80 and 16. A
                        // zero byte consumes no record.
                        c.V0 = c.V1 & 0xF;
                        c.V0 = c.V0 << 3;
                        ADDRESS_SPACE.WriteU8(c.T4 + 0xC, (byte)c.V0);
                        c.V0 = c.V1 & 0xF0;
                        c.V0 = c.V0 >> 1;
                        ADDRESS_SPACE.WriteU8(c.T4 + 0xD, (byte)c.V0);
                        c.V0 = 0xD4;
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x1A, (ushort)c.T0);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0xE, (ushort)c.A3);
                        ADDRESS_SPACE.WriteU8(c.T4 + 0x19, (byte)c.A0);
                        ADDRESS_SPACE.WriteU8(c.T4 + 0x18, (byte)c.A0);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x26, (ushort)c.A2);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x32, (ushort)0);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x8, (ushort)c.T5);
                        // The first byte of a pair is placed with 0xD4 in +0xA, and the second
                        // byte with 0xCC, both at the same T5.
                        ADDRESS_SPACE.WriteU16(c.T4 + 0xA, (ushort)c.V0);
                        c.T4 = ADDRESS_SPACE.ReadU32(c.T4);
                    }
                    c.V1 = ADDRESS_SPACE.ReadU8(c.A1);
                    if (c.V1 == 0) {
                        c.A1 = c.A1 + 1;
                    } else {
                        c.A1 = c.A1 + 1;
                        c.V0 = c.V1 & 0xF;
                        c.V0 = c.V0 << 3;
                        ADDRESS_SPACE.WriteU8(c.T4 + 0xC, (byte)c.V0);
                        c.V0 = c.V1 & 0xF0;
                        c.V0 = c.V0 >> 1;
                        ADDRESS_SPACE.WriteU8(c.T4 + 0xD, (byte)c.V0);
                        c.V0 = 0xCC;
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x1A, (ushort)c.T0);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0xE, (ushort)c.A3);
                        ADDRESS_SPACE.WriteU8(c.T4 + 0x19, (byte)c.A0);
                        ADDRESS_SPACE.WriteU8(c.T4 + 0x18, (byte)c.A0);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x26, (ushort)c.A2);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x32, (ushort)0);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0x8, (ushort)c.T5);
                        ADDRESS_SPACE.WriteU16(c.T4 + 0xA, (ushort)c.V0);
                        c.T4 = ADDRESS_SPACE.ReadU32(c.T4);
                    }
                    // The advance after each pair depends on its second byte. Values 0xF0 to 0xFC,
                    // where (b + 16) & 0xFF is below 13, move 12; every other value, including
                    // zero, moves 8.
                    c.V0 = c.V1 + 16;
                    c.V0 = c.V0 & 0xFF;
                    c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.T5 = c.T5 + 12;
                    } else {
                        c.T5 = c.T5 + 8;
                    }
                } while (c.T4 != 0);
            }
            // 0x130 is written to 0x80096EC0 only on the path where a record index was obtained.
            c.V0 = 0x130;
            c.At = 0x80090000;
            ADDRESS_SPACE.WriteU32(c.At + 0x6EC0, c.V0);
        }
        c.RA = ADDRESS_SPACE.ReadU32(c.SP + 88);
        c.S1 = ADDRESS_SPACE.ReadU32(c.SP + 84);
        c.S0 = ADDRESS_SPACE.ReadU32(c.SP + 80);
        c.SP = c.SP + 96;
    }
    /// <summary>
    /// Branches on the halfword at entity+0x2C: 0 runs setup, 1 runs the per-call update, and any
    /// other value returns at once. The entity at 0x80072E88 is the reference for both the starting
    /// angle and each later angle update.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_EntitySoulStealOrb(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory ADDRESS_SPACE = ((ZalriVel.Runtime.Memory.PSMemory)m);
        c.SP = c.SP - 32;
        ADDRESS_SPACE.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ADDRESS_SPACE.WriteU32(c.SP + 24, c.RA);
        ADDRESS_SPACE.WriteU32(c.SP + 16, c.S0);
        c.V1 = ADDRESS_SPACE.ReadU16(c.S1 + 0x2C);
        if (c.V1 == 0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V1 = 16;
                goto L0;
            }
            c.V1 = 16;
            goto L3;
        }
        // Requests one record from the function pointer at 0x8003C6B4 with A0 = 4 and A1 = 1. A
        // result of -1 skips setup and jumps to the call at 0x801C16F0 with this entity.
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = ADDRESS_SPACE.ReadU32(c.V0 - 0x394C);
        c.A1 = 0x1;
        c.RA = 0x801C0EF8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.S0 == c.V0) {
            goto L1;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1904;
        c.RA = 0x801C0F1C;
        // After TE5_InitializeEntity with 0x80180770, halfword +0x32 of the record is set to 8.
        // The record index is kept in entity+0x64 for the update step, and bit 0x800000 is added
        // to entity+0x34.
        TE5_InitializeEntity(c, m);
        c.A0 = c.S1;
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 11912;
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        ADDRESS_SPACE.WriteU16(c.At + 0x6ACE, (ushort)c.V1);
        c.V0 = ADDRESS_SPACE.ReadU32(c.S1 + 0x34);
        c.V1 = 0x800000;
        ADDRESS_SPACE.WriteU32(c.S1 + 0x64, c.S0);
        ADDRESS_SPACE.WriteU16(c.S1 + 0x54, (ushort)0);
        c.V0 = c.V0 | c.V1;
        ADDRESS_SPACE.WriteU32(c.S1 + 0x34, c.V0);
        c.RA = 0x801C0F68;
        TE5_GetAngleBetweenEntities(c, m);
        // A1 ends as 1 exactly when two signed tests agree: entity+6 is below 113, and entity+2 is
        // below the halfword at 0x80072E8A, which is offset +2 of the reference entity.
        c.S0 = c.V0;
        c.V1 = (uint)(short)ADDRESS_SPACE.ReadU16(c.S1 + 0x6);
        c.A0 = 0x80070000;
        c.A0 = (uint)(short)ADDRESS_SPACE.ReadU16(c.A0 + 11914);
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)ADDRESS_SPACE.ReadU16(c.S1 + 0x2);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0) {
            c.A1 = c.A2 ^ 1;
        } else {
            c.A1 = c.A2 ^ 1;
            c.A1 = c.A2;
        }
        // A random value masked to 0 through 7 picks one of eight halfwords at 0x80180EE4. That
        // value is subtracted from the angle when A1 is 1 and added otherwise, and the result is
        // stored in entity+0x7C.
        c.V0 = c.A1 & 0xFFFF;
        if (c.V0 != 0) {
            c.RA = 0x801C0FA8;
            Random_te5(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ADDRESS_SPACE.ReadU16(c.At + 3812);
            c.V0 = c.S0 - c.V0;
        } else {
            c.RA = 0x801C0FCC;
            Random_te5(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ADDRESS_SPACE.ReadU16(c.At + 3812);
            c.V0 = c.V0 + c.S0;
        }
        ADDRESS_SPACE.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
        // Sets entity+0x80 to 0x400 and clears +0x7E and +0x3C. This branch never writes the step
        // halfword at +0x2C.
        c.V0 = 0x400;
        ADDRESS_SPACE.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        ADDRESS_SPACE.WriteU16(c.S1 + 0x7E, (ushort)0);
        ADDRESS_SPACE.WriteU16(c.S1 + 0x3C, (ushort)0);
        goto L3;
        L0:;
        // entity+0x82 counts the update calls. entity+0x3C is set to 1 only on the call where the
        // count becomes exactly 16.
        c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x82);
        c.V0 = c.V0 + 1;
        ADDRESS_SPACE.WriteU16(c.S1 + 0x82, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            ADDRESS_SPACE.WriteU16(c.S1 + 0x3C, (ushort)c.V0);
        }
        // A non-zero byte at entity+0x48 ends the update. If the halfword at 0x80072A2A is zero,
        // it is set to 1 and 8 is stored at 0x80072A2C; then the call at 0x801C16F0 receives the
        // entity.
        c.V0 = ADDRESS_SPACE.ReadU8(c.S1 + 0x48);
        if (c.V0 == 0) {
            goto L2;
        }
        c.V1 = 0x80070000;
        c.V1 = c.V1 + 10794;
        c.V0 = ADDRESS_SPACE.ReadU16(c.V1);
        if (c.V0 != 0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            ADDRESS_SPACE.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 0x8;
            c.At = 0x80070000;
            ADDRESS_SPACE.WriteU16(c.At + 10796, (ushort)c.V0);
        }
        L1:;
        c.A0 = c.S1;
        c.RA = 0x801C1064;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
        goto L3;
        L2:;
        // While signed entity+0x1A is below 256, entity+0x1C grows by 16 and its new value is also
        // written to +0x1A.
        c.V0 = (uint)(short)ADDRESS_SPACE.ReadU16(c.S1 + 0x1A);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x1C);
            c.V0 = c.V0 + 16;
            ADDRESS_SPACE.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
            ADDRESS_SPACE.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        }
        // entity+0x7E grows by 2 until it reaches 512, and entity+0x80 by 4 until it reaches 2048.
        // Starting from 0 and 0x400, each limit is reached after 256 update calls.
        c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x7E);
        c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x7E);
            c.V0 = c.V0 + 2;
            ADDRESS_SPACE.WriteU16(c.S1 + 0x7E, (ushort)c.V0);
        }
        c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x80);
        c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 + 4;
            ADDRESS_SPACE.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        }
        // Recomputes the angle to the reference entity and passes it with +0x7E and +0x7C to
        // TE5_GetNormalizedAngle. The result replaces +0x7C and is then passed with +0x80 to
        // TE5_UnkEntityFunc0.
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 11912;
        c.A0 = c.S1;
        c.RA = 0x801C10EC;
        TE5_GetAngleBetweenEntities(c, m);
        c.A0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x7E);
        c.A1 = ADDRESS_SPACE.ReadU16(c.S1 + 0x7C);
        c.A2 = c.V0 & 0xFFFF;
        c.RA = 0x801C10FC;
        TE5_GetNormalizedAngle(c, m);
        c.A1 = ADDRESS_SPACE.ReadU16(c.S1 + 0x80);
        c.A0 = c.V0 & 0xFFFF;
        ADDRESS_SPACE.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
        c.RA = 0x801C110C;
        TE5_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = 0x801C1114;
        func_801C1AA4(c, m);
        // Animates the entity with 0x80180F54, then rewrites the record, found again from the
        // index in entity+0x64, using the entity's current fields.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 3924;
        c.V1 = ADDRESS_SPACE.ReadU32(c.S1 + 0x64);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6A9C;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801C1148;
        TE5_AnimateEntity(c, m);
        c.V0 = 0x18;
        ADDRESS_SPACE.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x194;
        ADDRESS_SPACE.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        // The row offset is (entity+0x56 * 8 - 8) halfwords, so value 1 selects the first 16-byte
        // row at 0x80180EF4 and value 3 the row at 0x80180F14.
        c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x56);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 3828;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The first two row entries offset entity+2 and entity+6 into +0x8/+0x20 and +0xA/+0x16.
        // The next two are added to those results for +0x14/+0x2C and +0x22/+0x2E. The last four,
        // read as bytes, are copied into +0xC/+0x24, +0xD/+0x19, +0x18/+0x30 and +0x25/+0x31.
        c.V1 = ADDRESS_SPACE.ReadU16(c.S1 + 0x2);
        c.A0 = ADDRESS_SPACE.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        ADDRESS_SPACE.WriteU16(c.S0 + 0x20, (ushort)c.V1);
        ADDRESS_SPACE.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        c.V1 = ADDRESS_SPACE.ReadU16(c.S1 + 0x6);
        c.A0 = ADDRESS_SPACE.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        ADDRESS_SPACE.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        ADDRESS_SPACE.WriteU16(c.S0 + 0xA, (ushort)c.V1);
        c.V1 = ADDRESS_SPACE.ReadU16(c.S0 + 0x8);
        c.A0 = ADDRESS_SPACE.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        ADDRESS_SPACE.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        ADDRESS_SPACE.WriteU16(c.S0 + 0x14, (ushort)c.V1);
        c.V1 = ADDRESS_SPACE.ReadU16(c.S0 + 0xA);
        c.A0 = ADDRESS_SPACE.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        ADDRESS_SPACE.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        ADDRESS_SPACE.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        c.V1 = ADDRESS_SPACE.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        ADDRESS_SPACE.WriteU8(c.S0 + 0x24, (byte)c.V1);
        ADDRESS_SPACE.WriteU8(c.S0 + 0xC, (byte)c.V1);
        c.V1 = ADDRESS_SPACE.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        ADDRESS_SPACE.WriteU8(c.S0 + 0x19, (byte)c.V1);
        ADDRESS_SPACE.WriteU8(c.S0 + 0xD, (byte)c.V1);
        c.V1 = ADDRESS_SPACE.ReadU8(c.V0);
        ADDRESS_SPACE.WriteU8(c.S0 + 0x30, (byte)c.V1);
        ADDRESS_SPACE.WriteU8(c.S0 + 0x18, (byte)c.V1);
        c.V0 = ADDRESS_SPACE.ReadU8(c.V0 + 2);
        ADDRESS_SPACE.WriteU8(c.S0 + 0x31, (byte)c.V0);
        ADDRESS_SPACE.WriteU8(c.S0 + 0x25, (byte)c.V0);
        // entity+0x24 is copied to +0x26, and +0x32 is cleared, replacing the 8 written at setup.
        c.V0 = ADDRESS_SPACE.ReadU16(c.S1 + 0x24);
        ADDRESS_SPACE.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        ADDRESS_SPACE.WriteU16(c.S0 + 0x32, (ushort)0);
        L3:;
        c.RA = ADDRESS_SPACE.ReadU32(c.SP + 24);
        c.S1 = ADDRESS_SPACE.ReadU32(c.SP + 20);
        c.S0 = ADDRESS_SPACE.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
