/*
 * Builds and updates drawing records kept in the memory of an emulated MIPS machine. Each method
 * takes its arguments in A0 and A1 and leaves its result in V0. Methods that need local storage
 * carve a frame below SP and restore SP, RA and the S registers they used before returning. The
 * records form chains linked through the word at offset 0, hold corner data in slots 12 bytes
 * apart, and use byte +43 as a flag that the two finders test for zero. The text routine lays a
 * string out across a chain obtained through a stored function pointer, the projection routine
 * fills one record's corners through the geometry unit, and the animation routine writes four
 * corner halfwords from a frame table.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_bo3 {
    /// <summary>
    /// Takes a string pointer in A0 and a flag in the low byte of A1, which is kept in S1. Builds
    /// the text on the stack, obtains a chain index through a stored function pointer, then fills
    /// four frame records followed by one record per nonzero character. If the call returns -1,
    /// nothing is filled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_BottomCornerText(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // 96-byte frame: the text buffer spans SP+16 to SP+79, and the saved S0, S1 and RA sit at
        // SP+80, +84 and +88.
        c.SP = c.SP - 96u;
        a.WriteU32(c.SP + 84u, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16u;
        a.WriteU32(c.SP + 80u, c.S0);
        // S0 accumulates the pixel width of the text and T5 counts the nonzero characters; the
        // layout below uses both.
        c.S0 = 0u;
        c.T5 = 0u;
        c.V0 = 63u;
        a.WriteU32(c.SP + 88u, c.RA);
        // Clears 64 bytes: V0 counts down from 63 and the loop stops once it goes negative, after
        // the 64th write, so shorter text is zero-padded.
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU8(c.A1, (byte)0);
            c.V0 = c.V0 - 1u;
            if ((int)(c.V0) < 0) {
                break;
            }
            c.A1 = c.A1 + 1u;
        }
        c.A1 = c.A1 + 1u;
        c.A1 = c.SP + 16u;
        c.V0 = 255u;
        // Copies the source string. A 0xFF byte is an escape: 0xFF then 0 ends the string, and
        // 0xFF then any other byte stores that byte. A zero byte does not end the copy; it is
        // stored and adds 4 to the width, while any other stored byte adds 8 and bumps the count.
        // The bytes 0x41 0x00 0x42 0xFF 0x00 give width 20 and count 2.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A0);
            if (c.V1 != c.V0) {
                c.A0 = c.A0 + 1u;
            }
            else {
                c.A0 = c.A0 + 1u;
                c.V1 = a.ReadU8(c.A0);
                if (c.V1 == 0u) {
                    c.A0 = c.A0 + 1u;
                    break;
                }
                c.A0 = c.A0 + 1u;
            }
            a.WriteU8(c.A1, (byte)c.V1);
            if (c.V1 == 0u) {
                c.A1 = c.A1 + 1u;
            }
            else {
                c.A1 = c.A1 + 1u;
                c.T5 = c.T5 + 1u;
                c.S0 = c.S0 + 8u;
                continue;
            }
            c.S0 = c.S0 + 4u;
        }
        // Calls the function whose address is read from memory, passing A0 = 6 and A1 = count + 4.
        // The count is cut to 16 bits before the 4 is added. Four records go to the frame and one
        // goes to each nonzero character consumed at the end.
        c.A1 = c.T5 & 65535u;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 + 4u;
        c.RA = 2149258484u;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and stored in a global before the check, so a
        // failed call still leaves -1 there.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)(c.V0) >> 16);
        c.V0 = uint.MaxValue;
        c.At = 2148073472u;
        a.WriteU32(c.At + 29716u, c.V1);
        if (c.V1 == c.V0) {
            c.V0 = c.V1 << 1;
        }
        else {
            // Scales the index by 52 with shifts and adds, ((i*2+i)*4+i)*4, so index 3 lands 156
            // bytes past the table base. T4 is the first record; its word at +0 links to the next.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3u;
            a.WriteU8(c.T4 + 7u, (byte)c.V0);
            c.V0 = c.S1 & 255u;
            a.WriteU8(c.T4 + 40u, (byte)0);
            a.WriteU8(c.T4 + 28u, (byte)0);
            a.WriteU8(c.T4 + 16u, (byte)0);
            a.WriteU8(c.T4 + 4u, (byte)0);
            a.WriteU8(c.T4 + 41u, (byte)0);
            a.WriteU8(c.T4 + 29u, (byte)0);
            a.WriteU8(c.T4 + 17u, (byte)0);
            a.WriteU8(c.T4 + 5u, (byte)0);
            a.WriteU8(c.T4 + 42u, (byte)0);
            a.WriteU8(c.T4 + 30u, (byte)0);
            a.WriteU8(c.T4 + 18u, (byte)0);
            // The caller's flag picks which bytes get a nonzero value. With the flag, 175 goes to
            // +6 and +18; without it, 95 goes to +5 and +17. The others stay zero from the writes
            // just above.
            if (c.V0 == 0u) {
                a.WriteU8(c.T4 + 6u, (byte)0);
            }
            else {
                a.WriteU8(c.T4 + 6u, (byte)0);
                c.V0 = 175u;
                a.WriteU8(c.T4 + 18u, (byte)c.V0);
                a.WriteU8(c.T4 + 6u, (byte)c.V0);
                goto L0;
            }
            c.V0 = 95u;
            a.WriteU8(c.T4 + 17u, (byte)c.V0);
            a.WriteU8(c.T4 + 5u, (byte)c.V0);
            L0: ;
            c.V0 = c.S1 & 255u;
            // Horizontal placement. With the flag, the text starts at x 7 and the width gains 4.
            // Without it, the start is 212 minus the width, so the end V1 = start + width is
            // always 212. For example, width 40 without the flag starts at 172.
            if (c.V0 == 0u) {
                c.T5 = 7u;
            }
            else {
                c.T5 = 7u;
                c.S0 = c.S0 + 4u;
                goto L1;
            }
            c.V0 = 212u;
            c.T5 = c.V0 - c.S0;
            L1: ;
            // The frame reaches 32 past the text end. The second record sits 6 left of the start
            // and the third 22 past the end. T2 and T3 bound the fourth record from 10 past the
            // start to 24 past the end.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32u;
            c.T2 = c.T5 + 10u;
            c.T3 = c.V1 + 24u;
            // Halfword pairs at +8/+10, +20/+22, +32/+34 and +44/+46 take x and y. Here left x is
            // the start, right x is the end plus 32, and y runs from 208 to 223.
            a.WriteU16(c.T4 + 44u, (ushort)c.V0);
            a.WriteU16(c.T4 + 20u, (ushort)c.V0);
            c.V0 = 208u;
            a.WriteU16(c.T4 + 22u, (ushort)c.V0);
            a.WriteU16(c.T4 + 10u, (ushort)c.V0);
            c.V0 = 223u;
            a.WriteU16(c.T4 + 46u, (ushort)c.V0);
            a.WriteU16(c.T4 + 34u, (ushort)c.V0);
            c.V0 = 494u;
            a.WriteU16(c.T4 + 38u, (ushort)c.V0);
            c.V0 = 17u;
            c.A1 = 31u;
            c.A0 = 407u;
            a.WriteU16(c.T4 + 50u, (ushort)c.V0);
            c.V0 = c.T5 - 6u;
            c.T1 = 203u;
            c.T0 = 16u;
            c.A2 = 24u;
            c.A3 = 495u;
            a.WriteU16(c.T4 + 32u, (ushort)c.T5);
            a.WriteU16(c.T4 + 8u, (ushort)c.T5);
            // The first character goes 16 past the start. T4 follows the link word to the second
            // record.
            c.T5 = c.T5 + 16u;
            c.T4 = a.ReadU32(c.T4);
            c.V1 = c.V1 + 22u;
            // The second and third records share every fixed field. They differ only in x (start
            // minus 6 versus end plus 22) and in the byte at +12 (128 versus 168).
            a.WriteU16(c.T4 + 8u, (ushort)c.V0);
            c.V0 = 128u;
            a.WriteU16(c.T4 + 26u, (ushort)c.A1);
            a.WriteU16(c.T4 + 14u, (ushort)c.A0);
            a.WriteU16(c.T4 + 10u, (ushort)c.T1);
            a.WriteU8(c.T4 + 12u, (byte)c.V0);
            a.WriteU8(c.T4 + 13u, (byte)0);
            a.WriteU8(c.T4 + 24u, (byte)c.T0);
            a.WriteU8(c.T4 + 25u, (byte)c.A2);
            a.WriteU16(c.T4 + 38u, (ushort)c.A3);
            a.WriteU16(c.T4 + 50u, (ushort)0);
            c.T4 = a.ReadU32(c.T4);
            c.V0 = 168u;
            a.WriteU16(c.T4 + 26u, (ushort)c.A1);
            a.WriteU16(c.T4 + 14u, (ushort)c.A0);
            a.WriteU16(c.T4 + 8u, (ushort)c.V1);
            a.WriteU16(c.T4 + 10u, (ushort)c.T1);
            a.WriteU8(c.T4 + 12u, (byte)c.V0);
            a.WriteU8(c.T4 + 13u, (byte)0);
            a.WriteU8(c.T4 + 24u, (byte)c.T0);
            a.WriteU8(c.T4 + 25u, (byte)c.A2);
            a.WriteU16(c.T4 + 38u, (ushort)c.A3);
            a.WriteU16(c.T4 + 50u, (ushort)0);
            // The fourth record gets 4 at +7 and spans y 205 to 225, with the fixed byte values
            // 152, 156, 2 and 22 spread over its slots.
            c.T4 = a.ReadU32(c.T4);
            c.V0 = 4u;
            a.WriteU8(c.T4 + 7u, (byte)c.V0);
            c.V0 = 205u;
            a.WriteU16(c.T4 + 22u, (ushort)c.V0);
            a.WriteU16(c.T4 + 10u, (ushort)c.V0);
            c.V0 = 225u;
            a.WriteU16(c.T4 + 46u, (ushort)c.V0);
            a.WriteU16(c.T4 + 34u, (ushort)c.V0);
            c.V0 = 152u;
            a.WriteU8(c.T4 + 36u, (byte)c.V0);
            a.WriteU8(c.T4 + 12u, (byte)c.V0);
            c.V0 = 156u;
            a.WriteU8(c.T4 + 48u, (byte)c.V0);
            a.WriteU8(c.T4 + 24u, (byte)c.V0);
            c.V0 = 2u;
            a.WriteU8(c.T4 + 25u, (byte)c.V0);
            a.WriteU8(c.T4 + 13u, (byte)c.V0);
            c.V0 = 22u;
            a.WriteU16(c.T4 + 26u, (ushort)c.A1);
            a.WriteU16(c.T4 + 14u, (ushort)c.A0);
            a.WriteU16(c.T4 + 32u, (ushort)c.T2);
            a.WriteU16(c.T4 + 8u, (ushort)c.T2);
            a.WriteU16(c.T4 + 44u, (ushort)c.T3);
            a.WriteU16(c.T4 + 20u, (ushort)c.T3);
            a.WriteU8(c.T4 + 49u, (byte)c.V0);
            a.WriteU8(c.T4 + 37u, (byte)c.V0);
            a.WriteU16(c.T4 + 38u, (ushort)c.A3);
            a.WriteU16(c.T4 + 50u, (ushort)0);
            // Each remaining record takes one character. A zero buffer byte uses no record and
            // only moves x by 4. A nonzero byte c sets the record's x, puts (c & 15) * 8 at +12
            // and (c >> 4) * 8 at +13, and moves x by 8; for example, 0x4B gives 88 and 32. The
            // loop stops only when the link word is 0.
            c.T4 = a.ReadU32(c.T4);
            if (c.T4 == 0u) {
                c.A1 = c.SP + 16u;
            }
            else {
                c.A1 = c.SP + 16u;
                c.T1 = 30u;
                c.T0 = 406u;
                c.A0 = 8u;
                c.A3 = 496u;
                c.A2 = 212u;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.A1);
                    if (c.V1 == 0u) {
                        c.A1 = c.A1 + 1u;
                    }
                    else {
                        c.A1 = c.A1 + 1u;
                        a.WriteU16(c.T4 + 8u, (ushort)c.T5);
                        c.V0 = c.V1 & 15u;
                        c.V0 = c.V0 << 3;
                        a.WriteU8(c.T4 + 12u, (byte)c.V0);
                        c.V0 = c.V1 & 240u;
                        c.V0 = c.V0 >> 1;
                        a.WriteU16(c.T4 + 26u, (ushort)c.T1);
                        a.WriteU16(c.T4 + 14u, (ushort)c.T0);
                        a.WriteU8(c.T4 + 13u, (byte)c.V0);
                        a.WriteU8(c.T4 + 25u, (byte)c.A0);
                        a.WriteU8(c.T4 + 24u, (byte)c.A0);
                        a.WriteU16(c.T4 + 38u, (ushort)c.A3);
                        a.WriteU16(c.T4 + 50u, (ushort)0);
                        a.WriteU16(c.T4 + 10u, (ushort)c.A2);
                        c.T4 = a.ReadU32(c.T4);
                        c.T5 = c.T5 + 8u;
                        continue;
                    }
                    c.T5 = c.T5 + 4u;
                } while (c.T4 != 0u);
            }
            // Only the path where the call succeeded reaches this store of 304 beside the stored
            // index.
            c.V0 = 304u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 29712u, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 88u);
        c.S1 = a.ReadU32(c.SP + 84u);
        c.S0 = a.ReadU32(c.SP + 80u);
        c.SP = c.SP + 96u;
    }

    /// <summary>
    /// Handles the record passed in A0 (kept in S0), whose word at +0 points to a parameter block.
    /// Depending on flag bits in byte +43, it advances two block values, builds a rotation,
    /// translation and optional scale matrix, and loads it into the GTE. It then writes the
    /// projected screen XY of a rectangle centred on the origin into the record's four corner
    /// slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_UnkPrimHelper(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // 144-byte frame: rotation input at SP+120, vector at SP+40, corners at SP+56 to SP+87,
        // matrix at SP+88, saved registers from SP+128.
        c.SP = c.SP - 144u;
        a.WriteU32(c.SP + 128u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 140u, c.RA);
        a.WriteU32(c.SP + 136u, c.S2);
        a.WriteU32(c.SP + 132u, c.S1);
        // Copies 8 bytes from a fixed address to SP+120 using unaligned left/right word pairs;
        // this copy becomes the A0 argument to RotMatrix.
        c.A1 = 2149187584u;
        c.A1 = c.A1 - 13244u;
        c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.A1);
        c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
        a.WriteWordLeft(c.SP + 123u, c.V0);
        a.WriteWordRight(c.SP + 120u, c.V0);
        a.WriteWordLeft(c.SP + 127u, c.V1);
        a.WriteWordRight(c.SP + 124u, c.V1);
        // Flag value 8 advances the block before projecting. Halfwords +20 (high) and +22 (low)
        // form a 32-bit value that gains the word at +12, and the word at +8 gains the word at
        // +16. For example, +20 = 5 and +22 = 0xC000 plus 0x4000 gives 6 and 0.
        c.V0 = a.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 8u;
        if (c.V0 == 0u) {
            c.A1 = c.SP + 120u;
        }
        else {
            c.A1 = c.SP + 120u;
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.V0 + 20u);
            a.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.V0 + 22u);
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V1 = a.ReadU32(c.V1 + 12u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.SP + 16u, c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.SP + 18u);
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.SP + 16u);
            a.WriteU16(c.V1 + 22u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU32(c.V1 + 8u);
            c.A0 = a.ReadU32(c.V1 + 16u);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.V1 + 8u, c.V0);
        }
        c.V0 = a.ReadU32(c.S0);
        c.A0 = c.A1;
        // Byte +42 of the block is copied into bytes +4, +5 and +6 of each corner slot at +4, +16,
        // +28 and +40.
        c.V1 = a.ReadU8(c.V0 + 42u);
        c.S1 = c.SP + 88u;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        a.WriteU16(c.S0 + 40u, (ushort)c.V0);
        a.WriteU16(c.S0 + 28u, (ushort)c.V0);
        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
        a.WriteU16(c.S0 + 4u, (ushort)c.V0);
        a.WriteU8(c.S0 + 42u, (byte)c.V1);
        a.WriteU8(c.S0 + 30u, (byte)c.V1);
        a.WriteU8(c.S0 + 18u, (byte)c.V1);
        a.WriteU8(c.S0 + 6u, (byte)c.V1);
        // The translation vector is (0, 0, 1024 - z), with z the signed halfword at +24. z = 0
        // therefore gives depth 1024, equal to the screen distance set below.
        a.WriteU32(c.SP + 40u, 0u);
        a.WriteU32(c.SP + 44u, 0u);
        c.V0 = a.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)a.ReadU16(c.V0 + 24u);
        c.V0 = 1024u;
        c.V0 = c.V0 - c.V1;
        a.WriteU32(c.SP + 48u, c.V0);
        c.RA = 2149259448u;
        SoTN_main.RotMatrix(c, m);
        // Flag value 32 applies X and Y rotations by the signed halfwords at +44 and +46. The Z
        // rotation by +26 follows in every case.
        c.V0 = a.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU32(c.S0);
            c.A0 = a.ReadU16(c.V0 + 44u);
            c.A1 = c.S1;
            a.WriteU16(c.SP + 32u, (ushort)c.A0);
            c.V0 = a.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU16(c.V0 + 46u);
            c.A0 = (uint)((int)(c.A0) >> 16);
            a.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149259512u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.SP + 34u);
            c.A1 = c.S1;
            c.RA = 2149259524u;
            SoTN_main.RotMatrixY(c, m);
        }
        c.V0 = a.ReadU32(c.S0);
        c.V0 = a.ReadU16(c.V0 + 26u);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)(c.A0) >> 16);
        a.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.RA = 2149259556u;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 40u;
        c.A1 = c.S2;
        c.RA = 2149259572u;
        SoTN_main.TransMatrix(c, m);
        // Flag value 16 reuses SP+40 as the scale vector (sx, sy, 4096) from +32 and +34. This
        // happens after TransMatrix has already consumed the translation; 4096 is 1.0 in the 4.12
        // fixed point these matrix calls use, so z stays unscaled.
        c.V0 = a.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u) {
            c.A0 = c.S1;
        }
        else {
            c.A0 = c.S1;
            c.V0 = a.ReadU32(c.S0);
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 32u);
            a.WriteU32(c.SP + 40u, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)a.ReadU16(c.V0 + 34u);
            c.V0 = 4096u;
            a.WriteU32(c.SP + 48u, c.V0);
            a.WriteU32(c.SP + 44u, c.V1);
            c.RA = 2149259640u;
            SoTN_main.ScaleMatrix(c, m);
        }
        // The matrix, screen distance and screen offset (signed halfwords +20 and +10 of the
        // block) must be in the GTE before the Rtps calls below.
        c.A0 = c.S1;
        c.RA = 2149259648u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149259656u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 1024u;
        c.RA = 2149259664u;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = a.ReadU32(c.S0);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 20u);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 10u);
        c.RA = 2149259688u;
        SoTN_main.SetGeomOffset(c, m);
        // Corner offsets come from width +28 and height +30. Each is halved toward zero by adding
        // the sign bit before the arithmetic shift, so -7 becomes -3 and 7 becomes 3. The corners,
        // in order, are (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and (w/2,h/2), all with z 0.
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.SP + 56u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 60u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.SP + 58u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = a.ReadU16(c.V0 + 28u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)(c.V0) >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.SP + 64u, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 68u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.SP + 66u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.SP + 72u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V1 = a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 76u, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)(c.V1) >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.SP + 74u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = a.ReadU16(c.V0 + 28u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)(c.V0) >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.SP + 80u, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S0);
        c.V1 = a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 84u, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)(c.V1) >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.SP + 82u, (ushort)c.V0);
        // Each corner is loaded into GTE vector 0 (XY word, then Z word) and
        // perspective-transformed. The screen XY from data register 14 is stored in the record at
        // +8, +20, +32 and +44.
        c.V0 = c.SP + 56u;
        uint b = a.ReadU32(c.V0);
        Gte.Write(0, b);
        uint e = a.ReadU32(c.V0 + 4u);
        Gte.Write(1, e);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8u;
        uint f = Gte.Read(14);
        a.WriteU32(c.V0, f);
        c.V0 = c.SP + 64u;
        uint g = a.ReadU32(c.V0);
        Gte.Write(0, g);
        uint h = a.ReadU32(c.V0 + 4u);
        Gte.Write(1, h);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20u;
        uint i = Gte.Read(14);
        a.WriteU32(c.V0, i);
        c.V0 = c.SP + 72u;
        uint k = a.ReadU32(c.V0);
        Gte.Write(0, k);
        uint l = a.ReadU32(c.V0 + 4u);
        Gte.Write(1, l);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32u;
        uint n = Gte.Read(14);
        a.WriteU32(c.V0, n);
        c.V0 = c.SP + 80u;
        uint p = a.ReadU32(c.V0);
        Gte.Write(0, p);
        uint q = a.ReadU32(c.V0 + 4u);
        Gte.Write(1, q);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44u;
        uint r = Gte.Read(14);
        a.WriteU32(c.V0, r);
        c.RA = a.ReadU32(c.SP + 140u);
        c.S2 = a.ReadU32(c.SP + 136u);
        c.S1 = a.ReadU32(c.SP + 132u);
        c.S0 = a.ReadU32(c.SP + 128u);
        c.SP = c.SP + 144u;
    }

    /// <summary>
    /// Steps an animation for the object in A1 (kept in A3) using the frame table in A0 (kept in
    /// T0). Each entry is 5 bytes: a duration, a 16-bit base and a 16-bit size, both low byte
    /// first. Byte +19 is the next index and byte +31 the remaining duration. V0 is 1 while a frame
    /// runs, 129 when a new frame loads, and 0 on a restart or a stop entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_UpdateAnimation(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 8u;
        c.T0 = c.A0;
        c.A3 = c.A1;
        // The entry offset is index*5 cut to 8 bits, so index 51 gives 255 and index 52 wraps to
        // 4.
        c.V0 = a.ReadU8(c.A3 + 19u);
        c.A2 = 0u;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255u;
        c.V0 = a.ReadU8(c.A3 + 31u);
        if (c.V0 != 0u) {
            c.A1 = c.T0 + c.V1;
        }
        else {
            c.A1 = c.T0 + c.V1;
            // Duration 0 restarts from entry 0. Duration 0xFF stops: nothing is written and 0 is
            // returned, and since the index is unchanged, later calls stop the same way.
            c.V1 = a.ReadU8(c.A1);
            if (c.V1 == 0u) {
                c.V0 = 255u;
            }
            else {
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    c.A2 = 128u;
                } else {
                    c.A2 = 128u;
                    c.V0 = 0u;
                    goto L1;
                }
                // Loads a frame. The halfwords at +12, +24, +36 and +48 get base, base + low size
                // byte, base + (high size byte << 8), and base + size. Base 0x2010 with size
                // 0x1008 gives 0x2010, 0x2018, 0x3010 and 0x3018. The size is parked at SP so its
                // bytes can be read apart.
                c.V0 = a.ReadU8(c.A1);
                c.A1 = c.A1 + 1u;
                a.WriteU8(c.A3 + 31u, (byte)c.V0);
                c.V1 = a.ReadU8(c.A1);
                c.A0 = a.ReadU8(c.A1 + 1u);
                c.A1 = c.A1 + 2u;
                c.V0 = a.ReadU8(c.A1 + 1u);
                c.A1 = a.ReadU8(c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                a.WriteU16(c.SP, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                a.WriteU16(c.A3 + 12u, (ushort)c.V1);
                c.V0 = a.ReadU8(c.SP);
                c.A0 = a.ReadU8(c.A3 + 19u);
                c.V0 = c.V1 + c.V0;
                a.WriteU16(c.A3 + 24u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.SP + 1u);
                c.A0 = c.A0 + 1u;
                a.WriteU16(c.A3 + 48u, (ushort)c.A1);
                a.WriteU8(c.A3 + 19u, (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.A3 + 36u, (ushort)c.V1);
                goto L0;
            }
            // Restart: index and duration are cleared, then entry 0 is loaded the same way and the
            // index becomes 1. Its duration is not decremented and 0 is returned.
            a.WriteU8(c.A3 + 19u, (byte)0);
            a.WriteU8(c.A3 + 31u, (byte)0);
            c.V0 = a.ReadU8(c.T0);
            a.WriteU8(c.A3 + 31u, (byte)c.V0);
            c.V0 = 0u;
            c.A1 = a.ReadU8(c.T0 + 4u);
            c.A0 = a.ReadU8(c.T0 + 1u);
            c.A2 = a.ReadU8(c.T0 + 3u);
            c.V1 = a.ReadU8(c.T0 + 2u);
            c.A1 = c.A1 << 8;
            c.A2 = c.A2 + c.A1;
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.SP, (ushort)c.A2);
            c.A2 = c.A0 + c.A2;
            a.WriteU16(c.A3 + 12u, (ushort)c.A0);
            c.V1 = a.ReadU8(c.SP);
            c.A1 = a.ReadU8(c.A3 + 19u);
            c.V1 = c.A0 + c.V1;
            a.WriteU16(c.A3 + 24u, (ushort)c.V1);
            c.V1 = a.ReadU8(c.SP + 1u);
            c.A1 = c.A1 + 1u;
            a.WriteU16(c.A3 + 48u, (ushort)c.A2);
            a.WriteU8(c.A3 + 19u, (byte)c.A1);
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.A3 + 36u, (ushort)c.A0);
            goto L1;
        }
        L0: ;
        // A2 is 128 after a load and 0 otherwise. The duration drops by one in the same call as a
        // load, so a duration of d spans d calls.
        c.V0 = c.A2 | 1u;
        c.V1 = a.ReadU8(c.A3 + 31u);
        c.V0 = c.V0 & 255u;
        c.V1 = c.V1 - 1u;
        a.WriteU8(c.A3 + 31u, (byte)c.V1);
        L1: ;
        c.SP = c.SP + 8u;
    }

    /// <summary>
    /// Walks the chain from A0 through the link word at +0. V0 gets the first record whose byte +43
    /// is 0, or 0 when A0 is 0 or no record qualifies.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_FindFirstUnkPrim(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        if (c.A0 == 0u) {
            c.V0 = 0u;
        } else {
            c.V0 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A0 + 43u);
                if (c.V0 == 0u) {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = a.ReadU32(c.A0);
                if (c.A0 == 0u) {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }
    }

    /// <summary>
    /// Returns the first record that starts a run of n consecutive chain records whose byte +43 is
    /// 0, where n is the low byte of A1. The result is 0 if the chain ends first. A count of 0
    /// never matches, because each run starts at length 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_FindFirstUnkPrim2(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        if (c.A0 == 0u) {
            c.V0 = 0u;
        } else {
            c.V0 = 0u;
            c.T0 = c.A1 & 255u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A0 + 43u);
                if (c.V0 != 0u) {
                    c.V1 = 1u;
                }
                else {
                    c.V1 = 1u;
                    // Extends the run from A3 one link at a time. Hitting the chain end mid-run
                    // returns 0 at once, a nonzero flag ends the run, and V1 stops at n.
                    c.V0 = ((int)(c.V1) < (int)(c.T0)) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.A3 = c.A0;
                    } else {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 255u;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = a.ReadU32(c.A0);
                            if (c.A0 == 0u) {
                                c.V0 = 0u;
                                return;
                            }
                            c.V0 = 0u;
                            c.V0 = a.ReadU8(c.A0 + 43u);
                            if (c.V0 != 0u) {
                                break;
                            }
                            c.V1 = c.V1 + 1u;
                            c.V0 = ((int)(c.V1) < (int)(c.A2)) ? 1u : 0u;
                        } while (c.V0 != 0u);
                    }
                    // On a short run, A0 is the record that broke it, so the outer walk resumes
                    // just past it. With n = 3 and flags 0,0,1,0,0,0, the result is the fourth
                    // record.
                    if (c.V1 == c.T0) {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = a.ReadU32(c.A0);
                if (c.A0 == 0u) {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }
    }
}
