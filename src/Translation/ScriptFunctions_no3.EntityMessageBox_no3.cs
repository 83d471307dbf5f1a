/*
 * Runs one frame of a message-box entity whose address arrives in A0, choosing what to do from the
 * halfword at entity offset 44 through a five-entry jump table. State 0 initializes the entity,
 * obtains a primitive index through a function pointer and reads the text header. State 1 lays out
 * the box primitives, state 2 renders the text into a buffer and passes it to LoadTPage, state 3
 * opens the box, and state 4 counts frames until the duration at offset 48 is exceeded and then
 * destroys the entity. The counter at offset 134 is shared by states 2 to 4, and every state
 * reaches the primitive list through the index stored at offset 100.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation {
    public static partial class ScriptFunctions_no3 {
        // EntityMessageBox: state machine selected by the entity's step field (offset 44).
        public static bool EntityMessageBox_no3(CpuContext c, IMemory m) {
            if (!ScriptMemory.Enabled("no3", m, false)) { return true; }
            EntityMessageBox_no3_Body(c, m);
            return false;
        }

        /// <summary>
        /// Mirrors a stack frame. Eighty bytes are reserved, S0 to S3 and RA are saved at SP+56..72
        /// and restored at the end, and S0 holds the entity pointer for the whole body.
        /// </summary>
        private static void EntityMessageBox_no3_Body(CpuContext c, IMemory m) {
            var s = new ScriptMemory(m, "no3", 0x801D7D24u, true);
            c.SP -= 80;
            s.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;                      // move $s0, $a0
            s.WriteU32(c.SP + 72, c.RA);
            s.WriteU32(c.SP + 68, c.S3);
            s.WriteU32(c.SP + 64, c.S2);
            s.WriteU32(c.SP + 60, c.S1);
            c.V1 = s.ReadU16(c.S0 + 44);      // entity "state"
            // Only states 0 to 4 have table entries; any larger state skips the switch and goes
            // straight to the register restore.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;             // state*4
            } else {
                c.V0 = c.V1 << 2;
                // The handler address comes from the word at 0x801B0000 + 30288 + state*4; each
                // case label is one of those handler addresses.
                c.At = 0x801B0000u;           // jump-table base
                c.At = c.At + c.V0;
                c.V0 = s.ReadU32(c.At + 30288u);
                switch (c.V0) {
                    case 0x801C8570u:
                        // spawn box
                        c.A0 = 0x80180000u; c.A0 = c.A0 + 2744u;
                        c.RA = 0x801C8580u;
                        SoTN_no3.InitializeEntity_no3(c, m);
                        // Sets bit 16 and flips bit 27 of the flags word at offset 52; both
                        // branches store it, and a zero duration at offset 48 is replaced by 96
                        // frames.
                        c.V1 = 65536u;
                        c.V0 = s.ReadU32(c.S0 + 52);
                        c.A0 = s.ReadU16(c.S0 + 48);
                        c.V0 = c.V0 | c.V1;
                        c.V1 = 134217728u;
                        c.V0 = c.V0 ^ c.V1;
                        if (c.A0 != 0u) {
                            s.WriteU32(c.S0 + 52, c.V0);
                        } else {
                            s.WriteU32(c.S0 + 52, c.V0);
                            c.V0 = 96u;
                            s.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                        // Calls the function whose address is stored at 0x80040000 - 14408, with
                        // A0 = 4 and A1 = 3; its V0 result is the primitive index used below.
                        c.A0 = 4u;
                        c.V0 = 0x80040000u;
                        c.V0 = s.ReadU32(c.V0 - 14408u);
                        c.A1 = 3u;
                        c.RA = 0x801C85C0u;
                        Dispatcher.Call(c, m, c.V0);

                        // Sign-extends the low 16 bits of the result, so a returned 0xFFFF
                        // compares equal to -1 and takes the failure branch.
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        if (c.A0 != c.V0) {
                            // Computes index*52 by shifts and adds: ((i*3)*4 + i)*4. For index 2
                            // this is (6*4 + 2)*4 = 104, so the entry starts 104 bytes past
                            // 0x80080000 + 28652.
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000u; c.V1 = c.V1 + 28652u;
                            c.A1 = c.V0 + c.V1;              // primitive buffer entry
                            c.V0 = s.ReadU32(c.S0 + 52);
                            c.V1 = 8388608u;
                            // Bit 23 is added to the flags in both branches; the list walk below
                            // only runs when the entry address is non-zero.
                            s.WriteU32(c.S0 + 100, c.A0);    // primitive index
                            c.V0 = c.V0 | c.V1;
                            if (c.A1 == 0u) {
                                s.WriteU32(c.S0 + 52, c.V0);
                            } else {
                                s.WriteU32(c.S0 + 52, c.V0);
                                c.V0 = 8u;
                                // Follows the chain through the word at offset 0 of each node,
                                // writing 8 into the halfword at offset 50 until a zero link ends
                                // the walk; interrupts are polled on each pass.
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    s.WriteU16(c.A1 + 50, (ushort)c.V0);
                                    c.A1 = s.ReadU32(c.A1 + 0);   // next
                                    if (c.A1 == 0u) break;
                                }
                            }
                            // The text pointer at offset 124 starts at a two-byte header. Its
                            // first byte goes to offset 128 and its second to offset 130, and the
                            // pointer is then moved past the header so later states see only the
                            // text.
                            c.A0 = s.ReadU32(c.S0 + 124);
                            c.V0 = s.ReadU8(c.A0 + 0);       // text width  (chars)
                            s.WriteU16(c.S0 + 128, (ushort)c.V0);
                            c.V0 = s.ReadU32(c.S0 + 124);
                            c.V1 = s.ReadU8(c.A0 + 1);       // text height (lines)
                            c.V0 = c.V0 + 2u;
                            s.WriteU32(c.S0 + 124, c.V0);    // text data ptr advanced past header
                            s.WriteU16(c.S0 + 130, (ushort)c.V1);
                        } else {
                            c.V0 = c.A0 << 1;
                            // When no primitive index is available, the state is set back to 0, so
                            // this setup runs again on the next call.
                            s.WriteU16(c.S0 + 44, 0);
                        }
                        break;

                    case 0x801C8654u:
                        // set up the box primitives
                        c.A0 = c.SP + 32u;
                        c.A1 = 0u; c.A2 = 0u;
                        c.V0 = 384u;
                        s.WriteU16(c.SP + 34, (ushort)c.V0);
                        c.V0 = 64u;
                        s.WriteU16(c.SP + 32, 0);
                        s.WriteU16(c.SP + 36, (ushort)c.V0);
                        c.V0 = s.ReadU16(c.S0 + 130);
                        c.A3 = 0u;
                        s.WriteU16(c.SP + 38, (ushort)c.V0);
                        c.RA = 0x801C8684u;
                        DialogueGlyphs.Clear(c, s);
                        // Recomputes the entry address as 0x80080000 + 28652 + index*52 from
                        // offset 100, the same arithmetic state 0 used.
                        c.V1 = s.ReadU32(c.S0 + 100);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u; c.V1 = c.V1 + 28652u;
                        c.A1 = c.V0 + c.V1;
                        if (c.A1 == 0u) {
                            c.A2 = 0u;
                        } else {
                            // A2 counts nodes from 0 and A0 holds 128, the byte value written into
                            // the per-node fields below.
                            c.A2 = 0u;
                            c.A0 = 128u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                // Every node after the first becomes an edge strip. Its left x is
                                // centre - width/2 - 4 and its right x is centre + width/2 + 4,
                                // taking the centre from offset 2. With width 20 at x 128 that
                                // gives 114 and 142.
                                if (c.A2 != 0u) {
                                    c.V0 = 3u;
                                    s.WriteU8(c.A1 + 7, (byte)c.V0);
                                    c.V1 = s.ReadU16(c.S0 + 128);
                                    c.V0 = s.ReadU16(c.S0 + 2);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 - 4u;
                                    s.WriteU16(c.A1 + 32, (ushort)c.V0);
                                    s.WriteU16(c.A1 + 8, (ushort)c.V0);
                                    c.V1 = s.ReadU16(c.S0 + 128);
                                    c.V0 = s.ReadU16(c.S0 + 2);
                                    s.WriteU8(c.A1 + 40, 0);
                                    s.WriteU8(c.A1 + 28, 0);
                                    s.WriteU8(c.A1 + 16, 0);
                                    s.WriteU8(c.A1 + 4, 0);
                                    s.WriteU8(c.A1 + 41, 0);
                                    s.WriteU8(c.A1 + 29, 0);
                                    s.WriteU8(c.A1 + 17, 0);
                                    s.WriteU8(c.A1 + 5, 0);
                                    s.WriteU8(c.A1 + 42, 0);
                                    s.WriteU8(c.A1 + 30, 0);
                                    s.WriteU8(c.A1 + 18, 0);
                                    s.WriteU8(c.A1 + 6, 0);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 4u;
                                    s.WriteU16(c.A1 + 44, (ushort)c.V0);
                                    s.WriteU16(c.A1 + 20, (ushort)c.V0);
                                    c.V0 = 1u;
                                    // The second node (A2 == 1) gets one y, centre - height/2 - 4,
                                    // and sets bytes 6, 18, 30 and 42 to 128. Later nodes get one
                                    // y, centre + height/2 + 4, and set bytes 5, 17, 29 and 41
                                    // instead. The centre comes from offset 6.
                                    if (c.A2 == c.V0) {
                                        c.V1 = s.ReadU16(c.S0 + 130);
                                        c.V0 = s.ReadU16(c.S0 + 6);
                                        s.WriteU8(c.A1 + 42, (byte)c.A0);
                                        s.WriteU8(c.A1 + 30, (byte)c.A0);
                                        s.WriteU8(c.A1 + 18, (byte)c.A0);
                                        s.WriteU8(c.A1 + 6, (byte)c.A0);
                                        c.V1 = c.V1 >> 1;
                                        c.V0 = c.V0 - c.V1;
                                        c.V0 = c.V0 - 4u;
                                    } else {
                                        c.V1 = s.ReadU16(c.S0 + 130);
                                        c.V0 = s.ReadU16(c.S0 + 6);
                                        s.WriteU8(c.A1 + 41, (byte)c.A0);
                                        s.WriteU8(c.A1 + 29, (byte)c.A0);
                                        s.WriteU8(c.A1 + 17, (byte)c.A0);
                                        s.WriteU8(c.A1 + 5, (byte)c.A0);
                                        c.V1 = c.V1 >> 1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 + 4u;
                                    }
                                    // The same y goes into all four corner slots, so each of these
                                    // strips starts flat; state 3 later moves two of the slots
                                    // apart.
                                    s.WriteU16(c.A1 + 46, (ushort)c.V0);
                                    s.WriteU16(c.A1 + 34, (ushort)c.V0);
                                    s.WriteU16(c.A1 + 22, (ushort)c.V0);
                                    s.WriteU16(c.A1 + 10, (ushort)c.V0);
                                    c.V0 = 508u;
                                    s.WriteU16(c.A1 + 38, (ushort)c.V0);
                                    c.V0 = 17u;
                                    s.WriteU16(c.A1 + 50, (ushort)c.V0);
                                } else {
                                    // The first node is set up as a single rectangle whose
                                    // top-left corner sits at half the width and half the height
                                    // from the centre. The width and height bytes go to offsets 24
                                    // and 25, and the halfwords at offsets 14, 38 and 50 receive
                                    // fixed values.
                                    c.V0 = 3u;
                                    c.V0 = 6u;
                                    s.WriteU8(c.A1 + 7, (byte)c.V0);
                                    c.V0 = 16u;
                                    s.WriteU16(c.A1 + 26, (ushort)c.V0);
                                    c.V0 = s.ReadU16(c.S0 + 128);
                                    c.V1 = s.ReadU16(c.S0 + 2);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    s.WriteU16(c.A1 + 8, (ushort)c.V1);
                                    c.V0 = s.ReadU16(c.S0 + 130);
                                    c.V1 = s.ReadU16(c.S0 + 6);
                                    s.WriteU8(c.A1 + 12, 0);
                                    s.WriteU8(c.A1 + 13, (byte)c.A0);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    s.WriteU16(c.A1 + 10, (ushort)c.V1);
                                    c.V0 = s.ReadU8(c.S0 + 128);
                                    s.WriteU8(c.A1 + 24, (byte)c.V0);
                                    c.V1 = s.ReadU8(c.S0 + 130);
                                    c.V0 = 417u;
                                    s.WriteU16(c.A1 + 14, (ushort)c.V0);
                                    c.V0 = 509u;
                                    s.WriteU16(c.A1 + 38, (ushort)c.V0);
                                    c.V0 = 8u;
                                    s.WriteU16(c.A1 + 50, (ushort)c.V0);
                                    s.WriteU8(c.A1 + 25, (byte)c.V1);
                                }
                                c.A1 = s.ReadU32(c.A1 + 0);   // next
                                if (c.A1 == 0u) break;
                                c.A2 = c.A2 + 1u;
                            }
                            c.A2 = c.A2 + 1u;
                        }
                        // The state advances whether or not any node was found.
                        c.V0 = s.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1u;
                        s.WriteU16(c.S0 + 44, (ushort)c.V0);
                        break;

                    case 0x801C8830u: {
                        // render the text into a buffer and upload it
                        c.V0 = s.ReadU16(c.S0 + 128);
                        c.V1 = s.ReadU16(c.S0 + 130);
                        c.V0 = c.V0 >> 1;
                        long area = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)area;
                        c.HI = (uint)(area >> 32);
                        // S2 is the fixed buffer start at 0x80080000 - 4124, and S1 is the write
                        // cursor that starts there.
                        c.S2 = 0x80080000u;
                        c.S2 = c.S2 - 4124u;
                        c.S1 = c.S2;
                        c.A0 = s.ReadU32(c.S0 + 124);
                        c.A2 = 0u;
                        c.V0 = c.LO;
                        // Zeroes the buffer one byte per pass, re-reading the size each pass; a
                        // size of zero or less skips clearing. The halfword at SP+40 is zeroed in
                        // both branches.
                        if ((int)c.V0 <= 0) {
                            s.WriteU16(c.SP + 40, 0);
                        } else {
                            s.WriteU16(c.SP + 40, 0);
                            while (true) {
                                Interrupts.Poll(c, m);
                                s.WriteU8(c.S1, 0);
                                c.V0 = s.ReadU16(c.S0 + 128);
                                c.V1 = s.ReadU16(c.S0 + 130);
                                c.V0 = c.V0 >> 1;
                                long size = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)size;
                                c.HI = (uint)(size >> 32);
                                c.A2 = c.A2 + 1u;
                                c.V0 = c.LO;
                                c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                                if (c.V0 == 0u) break;
                                c.S1 = c.S1 + 1u;
                            }
                            c.S1 = c.S1 + 1u;
                            // Rewinds the cursor to the buffer start before any character is
                            // drawn.
                            c.S1 = c.S2;
                        }
                        // S3 = 1 is the line-break code. A zero byte ends the text, a 1 byte
                        // starts a new row, and any other byte is drawn.
                        c.S3 = 1u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = s.ReadU8(c.A0);
                            if (c.V0 == 0u) {
                                c.A1 = 0u;
                                break;
                            }
                            c.A1 = 0u;
                            if (c.V0 != c.S3) {
                                c.A1 = c.SP + 40u;
                            } else {
                                // line break: continue on the next row
                                c.A1 = c.SP + 40u;
                                // On a line break the cursor becomes buffer start + width*8 (width
                                // 20 gives offset 160), the SP+40 halfword is reset to 0 and the
                                // text pointer skips the break byte.
                                c.V0 = s.ReadU16(c.S0 + 128);
                                c.A0 = c.A0 + 1u;
                                s.WriteU16(c.SP + 40, 0);
                                c.V0 = c.V0 << 3;
                                c.S1 = c.S2 + c.V0;
                                continue;
                            }
                            // BlitChar_no3 receives the text pointer in A0, the address of SP+40
                            // in A1, the cursor in A2 and half the width in A3. The V0 it returns
                            // is taken as the next text position.
                            c.A3 = s.ReadU16(c.S0 + 128);
                            c.A2 = c.S1;
                            c.A3 = c.A3 >> 1;
                            c.RA = 0x801C88D0u;
                            SoTN_no3.BlitChar_no3(c, m);
                            c.A0 = c.V0;
                        }
                        // LoadTPage gets the buffer in A0 with A2 and A3 zero. The fifth to
                        // seventh arguments go on the stack at SP+16, SP+20 and SP+24: 384, the
                        // width and the height.
                        c.A0 = c.S2;
                        c.V0 = 384u; s.WriteU32(c.SP + 16, c.V0);
                        c.V0 = s.ReadU16(c.S0 + 128); c.A2 = 0u; s.WriteU32(c.SP + 20, c.V0);
                        c.V0 = s.ReadU16(c.S0 + 130); c.A3 = 0u; s.WriteU32(c.SP + 24, c.V0);
                        c.RA = 0x801C8900u;
                        SoTN_main.LoadTPage(c, m);
                        c.V0 = s.ReadU16(c.S0 + 44);
                        // Clears the frame counter at offset 134 so state 3 starts counting from
                        // 1.
                        s.WriteU16(c.S0 + 134, 0);
                        c.V0 = c.V0 + 1u;
                        s.WriteU16(c.S0 + 44, (ushort)c.V0);
                        break;
                    }

                    case 0x801C8908u: {
                        // open the box over eight frames
                        c.V0 = s.ReadU16(c.S0 + 134);
                        c.V1 = s.ReadU32(c.S0 + 100);
                        c.V0 = c.V0 + 1u;
                        s.WriteU16(c.S0 + 134, (ushort)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80080000u;
                        c.At = c.At + c.V0;
                        // Unlike state 1, this reads the word stored in the table entry and uses
                        // that as the first node.
                        c.A1 = s.ReadU32(c.At + 28652u);
                        if (c.A1 == 0u) {
                            c.A2 = 0u;
                        } else {
                            c.A2 = 0u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                if (c.A2 == 0u) {
                                    c.V0 = s.ReadU16(c.S0 + 130);
                                    c.V1 = s.ReadU16(c.S0 + 134);
                                    c.V0 = c.V0 + 8u;
                                    // The opening offset is (height+8)*counter/8. Adding 7 to a
                                    // negative product makes the shift round toward zero like a
                                    // signed divide. For height 24 it is 4 pixels per frame,
                                    // reaching 32 at frame 8.
                                    long offset = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)offset;
                                    c.HI = (uint)(offset >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) {
                                        c.V0 = c.V0 + 7u;
                                    }
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    // The first node keeps its y at offset 10 and writes y10 +
                                    // offset into offsets 34 and 46, so its lower edge is
                                    // recomputed from a fixed base each frame. The byte at offset
                                    // 18 drops by 16 per frame and is copied to offset 6.
                                    c.V1 = s.ReadU16(c.A1 + 10);
                                    c.A0 = s.ReadU8(c.A1 + 18);
                                    c.V1 = c.V1 + c.V0;
                                    c.A0 = c.A0 - 16u;
                                    s.WriteU16(c.A1 + 46, (ushort)c.V1);
                                    s.WriteU16(c.A1 + 34, (ushort)c.V1);
                                    s.WriteU8(c.A1 + 18, (byte)c.A0);
                                    s.WriteU8(c.A1 + 6, (byte)c.A0);
                                } else {
                                    c.V0 = s.ReadU16(c.S0 + 130);
                                    c.V1 = s.ReadU16(c.S0 + 134);
                                    c.V0 = c.V0 + 8u;
                                    long offset = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)offset;
                                    c.HI = (uint)(offset >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) {
                                        c.V0 = c.V0 + 7u;
                                    }
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    // Later nodes keep y34 and write y34 - offset into offsets 10
                                    // and 22, moving their upper edge. Byte 41 drops by 16 per
                                    // frame and is copied to offset 29.
                                    c.V1 = s.ReadU16(c.A1 + 34);
                                    c.A0 = s.ReadU8(c.A1 + 41);
                                    c.V1 = c.V1 - c.V0;
                                    c.A0 = c.A0 - 16u;
                                    s.WriteU16(c.A1 + 22, (ushort)c.V1);
                                    s.WriteU16(c.A1 + 10, (ushort)c.V1);
                                    s.WriteU8(c.A1 + 41, (byte)c.A0);
                                    s.WriteU8(c.A1 + 29, (byte)c.A0);
                                }
                                c.A1 = s.ReadU32(c.A1 + 0);   // next
                                if (c.A1 == 0u) break;
                                c.A2 = c.A2 + 1u;
                            }
                            c.A2 = c.A2 + 1u;
                        }
                        // After the eighth frame the counter is reset for state 4 and the state
                        // advances; before that the state is left unchanged.
                        c.V1 = s.ReadU16(c.S0 + 134);
                        c.V0 = 8u;
                        if (c.V1 == c.V0) {
                            c.V0 = s.ReadU16(c.S0 + 44);
                            s.WriteU16(c.S0 + 134, 0);
                            c.V0 = c.V0 + 1u;
                            s.WriteU16(c.S0 + 44, (ushort)c.V0);
                        }
                        break;
                    }

                    case 0x801C8A0Cu:
                        // show the box until its duration runs out, then free the entity
                        c.V1 = s.ReadU32(c.S0 + 100);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80080000u;
                        c.At = c.At + c.V0;
                        s.WriteU16(c.At + 28702u, 0);
                        c.V0 = s.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 1u;
                        s.WriteU16(c.S0 + 134, (ushort)c.V0);
                        // Destroys the entity once the counter exceeds the duration. With the
                        // default of 96, frames 1 to 96 show the box and frame 97 calls
                        // DestroyEntity_no3.
                        c.V1 = s.ReadU16(c.S0 + 134);
                        c.V0 = s.ReadU16(c.S0 + 48);
                        c.V0 = c.V0 < c.V1 ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.A0 = c.S0; c.RA = 0x801C8A64u;
                            SoTN_no3.DestroyEntity_no3(c, m);
                        }
                        break;

                    // For a table value that matches none of the cases, control goes to
                    // Dispatcher.Call and the method returns at once, skipping the stack restore
                    // below.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

            // Restores RA and S0 to S3 from the slots saved on entry and releases the 80-byte
            // frame.
            c.RA = s.ReadU32(c.SP + 72);
            c.S3 = s.ReadU32(c.SP + 68);
            c.S2 = s.ReadU32(c.SP + 64);
            c.S1 = s.ReadU32(c.SP + 60);
            c.S0 = s.ReadU32(c.SP + 56);
            c.SP = c.SP + 80;
        }
    }
}
