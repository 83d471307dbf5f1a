/*
 * Three routines work on the shared CPU context and memory. Each takes its arguments in A0/A1,
 * keeps working pointers in S0–S2, and saves those plus RA in a stack frame that it pops on exit.
 * The first sets up a room-foreground entity from a 20-byte table record the first time it runs,
 * then animates it on every call. The second unpacks a byte string and gets a chain of 52-byte
 * records from a function reached through a fixed pointer. It fills those records as a framed box
 * plus one record per visible character. The third builds a matrix from a parameter block and
 * projects a centred quad's four corners through the GTE into a primitive. None of them calls
 * another.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo7 {
        /// <summary>
        /// Takes the entity pointer in A0. Entity field 48 selects a 20-byte record in a table at a
        /// fixed base plus 5004. When entity field 44 is zero the setup path copies record fields
        /// into the entity. On every call, setup or not, the record's word at 16 and the entity are
        /// then handed to BO7_AnimateEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityRoomForeground(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.A0 = mem.ReadU16(c.S0 + 44u);
            // Index × 20 is built from shifts: (i<<2)+i is 5i, and <<2 gives 20i, so index 3 lands
            // 60 bytes into the table.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 5004u;
            if (c.A0 != 0u) {
                c.S1 = c.V0 + c.V1;
            } else {
                c.S1 = c.V0 + c.V1;
                // Setup path only: BO7_InitializeEntity gets a second address off the same base,
                // plus 1084, in A0, and S1 keeps the record pointer for the copies that follow.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1084u;
                c.RA = 2149192432u;
                BO7_InitializeEntity(c, m);
                // Record layout copied into the entity: halfwords 0, 2, 4, 6 go to entity offsets
                // 84, 36, 90, 22, and bytes 8 and 10 go to offsets 25 and 24.
                c.V0 = mem.ReadU16(c.S1);
                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2u);
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 4u);
                mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 8u);
                mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 10u);
                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                // A zero word at record offset 12 leaves entity field 52 as it was after
                // BO7_InitializeEntity; only a nonzero value overwrites it.
                c.V0 = mem.ReadU32(c.S1 + 12u);
                if (c.V0 != 0u) {
                    mem.WriteU32(c.S0 + 52u, c.V0);
                }
                // Field 48 is re-read because V1 now holds the table address. Indices 0–4 stop
                // here. Index 5 and above also get 2048 in field 30 and the value 4 ORed into byte
                // 25, which keeps the flags just copied from the record.
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V1 = 2048u;
                } else {
                    c.V1 = 2048u;
                    c.V0 = mem.ReadU8(c.S0 + 25u);
                    mem.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.V0 = c.V0 | 4u;
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                }
            }
            // Reached on both paths, so the animation call always uses the table record selected
            // by field 48, with A0 = record word 16 and A1 = entity.
            c.A0 = mem.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149192572u;
            BO7_AnimateEntity(c, m);
            // Restores S0, S1 and RA from offsets 16, 20 and 24 of the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Takes a source string in A0 and a flag in A1; the flag's low byte chooses right-aligned
        /// or left-placed text and the shading bytes. The string is unpacked into a 64-byte stack
        /// buffer while its width is measured, and a record chain sized to the text is requested.
        /// If a chain is granted, its records are filled as a frame plus glyphs. The returned index
        /// is stored to a global in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_BottomCornerText(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            mem.WriteU32(c.SP + 80u, c.S0);
            // S0 accumulates the text width in pixels (8 per nonzero byte, 4 per zero byte), and
            // T5 counts the nonzero bytes.
            c.S0 = 0u;
            c.T5 = 0u;
            c.V0 = 63u;
            mem.WriteU32(c.SP + 88u, c.RA);
            // V0 counts 63 down to 0 with a store on each pass, so SP+16..SP+79 (64 bytes) are
            // zeroed before the break at −1.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, (byte)0);
                c.V0 = c.V0 - 1u;
                if ((int)c.V0 < 0) {
                    break;
                }
                c.A1 = c.A1 + 1u;
            }
            c.A1 = c.A1 + 1u;
            c.A1 = c.SP + 16u;
            c.V0 = 255u;
            // 0xFF is an escape byte: 0xFF followed by 0 ends the string with both bytes consumed,
            // while 0xFF followed by any other byte stores that byte. Every other byte, including
            // 0, is stored as is.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 != c.V0) {
                    c.A0 = c.A0 + 1u;
                } else {
                    c.A0 = c.A0 + 1u;
                    c.V1 = mem.ReadU8(c.A0);
                    if (c.V1 == 0u) {
                        c.A0 = c.A0 + 1u;
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                mem.WriteU8(c.A1, (byte)c.V1);
                // Example: "AB", 0, "C" gives T5 = 3 and S0 = 8+8+4+8 = 28.
                if (c.V1 == 0u) {
                    c.A1 = c.A1 + 1u;
                    c.S0 = c.S0 + 4u;
                } else {
                    c.A1 = c.A1 + 1u;
                    c.T5 = c.T5 + 1u;
                    c.S0 = c.S0 + 8u;
                }
            }
            // A1 = nonzero bytes + 4 asks for four frame records plus one per visible character;
            // A0 = 6, and the callee's address is read from a fixed global.
            c.A1 = c.T5 & 65535u;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 + 4u;
            c.RA = 2149192748u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is taken as a signed 16-bit index and stored before it is tested; −1
            // skips all drawing.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29716u, c.V1);
            if (c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                // Index × 52 via shifts: 3i, then 12i, then 13i, then 52i, so index 2 starts 104
                // bytes in. The first word of each record links to the next record.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3u;
                // First record: byte 7 is set to 3, and three bytes in each 12-byte group at 4,
                // 16, 28 and 40 are cleared. The flag then sets the first two groups: 95 in their
                // second byte when the flag is zero, 175 in their third byte otherwise.
                mem.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = c.S1 & 255u;
                mem.WriteU8(c.T4 + 40u, (byte)0);
                mem.WriteU8(c.T4 + 28u, (byte)0);
                mem.WriteU8(c.T4 + 16u, (byte)0);
                mem.WriteU8(c.T4 + 4u, (byte)0);
                mem.WriteU8(c.T4 + 41u, (byte)0);
                mem.WriteU8(c.T4 + 29u, (byte)0);
                mem.WriteU8(c.T4 + 17u, (byte)0);
                mem.WriteU8(c.T4 + 5u, (byte)0);
                mem.WriteU8(c.T4 + 42u, (byte)0);
                mem.WriteU8(c.T4 + 30u, (byte)0);
                mem.WriteU8(c.T4 + 18u, (byte)0);
                if (c.V0 == 0u) {
                    mem.WriteU8(c.T4 + 6u, (byte)0);
                    c.V0 = 95u;
                    mem.WriteU8(c.T4 + 17u, (byte)c.V0);
                    mem.WriteU8(c.T4 + 5u, (byte)c.V0);
                } else {
                    mem.WriteU8(c.T4 + 6u, (byte)0);
                    c.V0 = 175u;
                    mem.WriteU8(c.T4 + 18u, (byte)c.V0);
                    mem.WriteU8(c.T4 + 6u, (byte)c.V0);
                }
                c.V0 = c.S1 & 255u;
                // Flag zero right-aligns the text so its width ends at x 212; for example, S0 = 28
                // gives a left edge T5 = 184. Otherwise the left edge is 7 and 4 is added to the
                // width.
                if (c.V0 == 0u) {
                    c.T5 = 7u;
                    c.V0 = 212u;
                    c.T5 = c.V0 - c.S0;
                } else {
                    c.T5 = 7u;
                    c.S0 = c.S0 + 4u;
                }
                // V1 is the right edge (212 when right-aligned). The first record becomes a
                // rectangle: left x at offsets 8 and 32, right + 32 at 20 and 44, y 208 at 10 and
                // 22, and y 223 at 34 and 46. With left 184 the far x is 244.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32u;
                c.T2 = c.T5 + 10u;
                c.T3 = c.V1 + 24u;
                mem.WriteU16(c.T4 + 44u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 20u, (ushort)c.V0);
                c.V0 = 208u;
                mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 223u;
                mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 494u;
                mem.WriteU16(c.T4 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                mem.WriteU16(c.T4 + 50u, (ushort)c.V0);
                // V0 is taken before T5 moves 16 right to become the glyph cursor. The second
                // record therefore sits at left − 6 (178 for left 184), and glyphs start at left +
                // 16 (200).
                c.V0 = c.T5 - 6u;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                mem.WriteU16(c.T4 + 32u, (ushort)c.T5);
                mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
                c.T5 = c.T5 + 16u;
                c.T4 = mem.ReadU32(c.T4);
                // The third record mirrors the second at right + 22 (234 when right is 212). Both
                // use y 203 and the same values at 14, 24, 25, 26 and 38; they differ only in byte
                // 12: 128 versus 168.
                c.V1 = c.V1 + 22u;
                mem.WriteU16(c.T4 + 8u, (ushort)c.V0);
                c.V0 = 128u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)0);
                mem.WriteU8(c.T4 + 24u, (byte)c.T0);
                mem.WriteU8(c.T4 + 25u, (byte)c.A2);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0);
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 168u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 8u, (ushort)c.V1);
                mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)0);
                mem.WriteU8(c.T4 + 24u, (byte)c.T0);
                mem.WriteU8(c.T4 + 25u, (byte)c.A2);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0);
                c.T4 = mem.ReadU32(c.T4);
                // Fourth record: byte 7 is 4, it spans (left + 10, 205) to (right + 24, 225), and
                // it gets fixed bytes at 12/36, 24/48, 13/25 and 37/49.
                c.V0 = 4u;
                mem.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = 205u;
                mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 225u;
                mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 152u;
                mem.WriteU8(c.T4 + 36u, (byte)c.V0);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                c.V0 = 156u;
                mem.WriteU8(c.T4 + 48u, (byte)c.V0);
                mem.WriteU8(c.T4 + 24u, (byte)c.V0);
                c.V0 = 2u;
                mem.WriteU8(c.T4 + 25u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)c.V0);
                c.V0 = 22u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 32u, (ushort)c.T2);
                mem.WriteU16(c.T4 + 8u, (ushort)c.T2);
                mem.WriteU16(c.T4 + 44u, (ushort)c.T3);
                mem.WriteU16(c.T4 + 20u, (ushort)c.T3);
                mem.WriteU8(c.T4 + 49u, (byte)c.V0);
                mem.WriteU8(c.T4 + 37u, (byte)c.V0);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0);
                c.T4 = mem.ReadU32(c.T4);
                // A zero next-word after the four frame records means no glyph records are linked,
                // so the loop is skipped.
                if (c.T4 == 0u) {
                    c.A1 = c.SP + 16u;
                } else {
                    c.A1 = c.SP + 16u;
                    c.T1 = 30u;
                    c.T0 = 406u;
                    c.A0 = 8u;
                    c.A3 = 496u;
                    c.A2 = 212u;
                    // The chain, not the buffer, ends this loop. Each nonzero byte fills and
                    // consumes one record and moves the cursor 8; a zero byte consumes no record
                    // and moves the cursor 4.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1);
                        if (c.V1 == 0u) {
                            c.A1 = c.A1 + 1u;
                            c.T5 = c.T5 + 4u;
                        } else {
                            c.A1 = c.A1 + 1u;
                            mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
                            // The glyph byte is split into nibbles: the low nibble × 8 goes to
                            // byte 12 and the high nibble × 8 to byte 13 (the masked nibble
                            // shifted right once). For example, 0x35 gives 40 and 24. Glyphs sit
                            // at y 212.
                            c.V0 = c.V1 & 15u;
                            c.V0 = c.V0 << 3;
                            mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                            c.V0 = c.V1 & 240u;
                            c.V0 = c.V0 >> 1;
                            mem.WriteU16(c.T4 + 26u, (ushort)c.T1);
                            mem.WriteU16(c.T4 + 14u, (ushort)c.T0);
                            mem.WriteU8(c.T4 + 13u, (byte)c.V0);
                            mem.WriteU8(c.T4 + 25u, (byte)c.A0);
                            mem.WriteU8(c.T4 + 24u, (byte)c.A0);
                            mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                            mem.WriteU16(c.T4 + 50u, (ushort)0);
                            mem.WriteU16(c.T4 + 10u, (ushort)c.A2);
                            c.T4 = mem.ReadU32(c.T4);
                            c.T5 = c.T5 + 8u;
                        }
                    } while (c.T4 != 0u);
                }
                // This global is written only when a chain was obtained; the −1 path leaves it
                // unchanged.
                c.V0 = 304u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 29712u, c.V0);
            }
            // Shared exit for both paths; pops the 96-byte frame.
            c.RA = mem.ReadU32(c.SP + 88u);
            c.S1 = mem.ReadU32(c.SP + 84u);
            c.S0 = mem.ReadU32(c.SP + 80u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// Takes a primitive pointer in A0 whose first word points to a parameter block P. Flag
        /// bits in primitive byte 43 first optionally advance P's fields. A byte from P is then
        /// copied into the primitive's four groups. A GTE matrix is built from P, and the corners
        /// of a quad of P's width and height are projected, with screen XY written at primitive
        /// offsets 8, 20, 32 and 44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_UnkPrimHelper(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 144u;
            mem.WriteU32(c.SP + 128u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140u, c.RA);
            mem.WriteU32(c.SP + 136u, c.S2);
            mem.WriteU32(c.SP + 132u, c.S1);
            // Copies an 8-byte constant from a fixed address to SP+120 using left/right word
            // pairs, which handle an unaligned source. This is the angle vector handed to
            // RotMatrix.
            c.A1 = 2149122048u;
            c.A1 = c.A1 + 12184u;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
            mem.WriteWordLeft(c.SP + 123u, c.V0);
            mem.WriteWordRight(c.SP + 120u, c.V0);
            mem.WriteWordLeft(c.SP + 127u, c.V1);
            mem.WriteWordRight(c.SP + 124u, c.V1);
            // Flag bit 8 treats P's halfwords 22 (low) and 20 (high) as one little-endian 32-bit
            // value and adds P's word at 12, so a carry spills from 22 into 20. For example, 20 =
            // 5, 22 = 0xFFFF and word 12 = 1 yield 6 and 0. P's word at 8 then gains P's word at
            // 16.
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u) {
                c.A1 = c.SP + 120u;
            } else {
                c.A1 = c.SP + 120u;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 20u);
                mem.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 22u);
                mem.WriteU16(c.SP + 16u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V1 = mem.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 16u, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 18u);
                mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 16u);
                mem.WriteU16(c.V1 + 22u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.V1 + 8u);
                c.A0 = mem.ReadU32(c.V1 + 16u);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 8u, c.V0);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            c.V1 = mem.ReadU8(c.V0 + 42u);
            c.S1 = c.SP + 88u;
            // P's byte 42 is written to bytes 4–6, 16–18, 28–30 and 40–42 of the primitive as one
            // halfword plus one byte per group; for example, 0x80 becomes halfword 0x8080 and then
            // byte 0x80.
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 40u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 4u, (ushort)c.V0);
            mem.WriteU8(c.S0 + 42u, (byte)c.V1);
            mem.WriteU8(c.S0 + 30u, (byte)c.V1);
            mem.WriteU8(c.S0 + 18u, (byte)c.V1);
            mem.WriteU8(c.S0 + 6u, (byte)c.V1);
            // SP+40..SP+51 holds the translation vector (0, 0, 1024 − P's signed halfword 24).
            // SP+88 holds the matrix that every later matrix call shares.
            mem.WriteU32(c.SP + 40u, 0u);
            mem.WriteU32(c.SP + 44u, 0u);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24u);
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48u, c.V0);
            c.RA = 2149193712u;
            SoTN_main.RotMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 32u;
            // Flag bit 32 applies extra X and Y rotations from P's halfwords 44 and 46 on top of
            // the RotMatrix result. The Z rotation from halfword 26 below is applied
            // unconditionally afterwards.
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 44u);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 32u, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 46u);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.RA = 2149193776u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 34u);
                c.A1 = c.S1;
                c.RA = 2149193788u;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 26u);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.RA = 2149193820u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 40u;
            c.A1 = c.S2;
            c.RA = 2149193836u;
            SoTN_main.TransMatrix(c, m);
            // Flag bit 16 reuses the SP+40 vector, after TransMatrix, as scale factors: P's signed
            // halfwords 32 and 34 for x and y, and 4096 for z, which is 1.0 in the GTE's 4.12
            // fixed point.
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
                mem.WriteU32(c.SP + 40u, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34u);
                c.V0 = 4096u;
                mem.WriteU32(c.SP + 48u, c.V0);
                mem.WriteU32(c.SP + 44u, c.V1);
                c.RA = 2149193904u;
                SoTN_main.ScaleMatrix(c, m);
            }
            // Rotation, translation, screen distance 1024 and geometry offset (P's signed
            // halfwords 20 and 10) must all be loaded before the RTPS calls below, which read this
            // GTE state.
            c.A0 = c.S1;
            c.RA = 2149193912u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149193920u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024u;
            c.RA = 2149193928u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10u);
            c.RA = 2149193952u;
            SoTN_main.SetGeomOffset(c, m);
            // Builds four 8-byte vertices at SP+56, 64, 72 and 80 with z 0. x is ±half of P's
            // halfword 28 and y is ±half of halfword 30, in the order (−,−), (+,−), (−,+), (+,+).
            // Adding the sign bit before the arithmetic shift rounds toward zero, so −7 halves to
            // −3. Width 100 and height 40 give corners (−50,−20), (50,−20), (−50,20), (50,20).
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 56u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 60u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 58u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 64u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 68u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 66u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 72u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 76u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 74u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 80u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30u);
            mem.WriteU16(c.SP + 84u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 82u, (ushort)c.V0);
            // For each vertex, GTE data registers 0 and 1 take XY and Z, RTPS projects the vertex,
            // and register 14 (SXY2) returns the screen XY, which is stored into the primitive.
            c.V0 = c.SP + 56u;
            uint vertexXY0 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY0);
            uint vertexZ0 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ0);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 8u;
            uint screenXY0 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY0);
            c.V0 = c.SP + 64u;
            uint vertexXY1 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY1);
            uint vertexZ1 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ1);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 20u;
            uint screenXY1 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY1);
            c.V0 = c.SP + 72u;
            uint vertexXY2 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY2);
            uint vertexZ2 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ2);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 32u;
            uint screenXY2 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY2);
            c.V0 = c.SP + 80u;
            uint vertexXY3 = mem.ReadU32(c.V0);
            ZalriVel.Runtime.Gte.Write(0, vertexXY3);
            uint vertexZ3 = mem.ReadU32(c.V0 + 4u);
            ZalriVel.Runtime.Gte.Write(1, vertexZ3);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 44u;
            uint screenXY3 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, screenXY3);
            // Restores S0–S2 and RA and pops the 144-byte frame.
            c.RA = mem.ReadU32(c.SP + 140u);
            c.S2 = mem.ReadU32(c.SP + 136u);
            c.S1 = mem.ReadU32(c.SP + 132u);
            c.S0 = mem.ReadU32(c.SP + 128u);
            c.SP = c.SP + 144u;
        }
    }
}
