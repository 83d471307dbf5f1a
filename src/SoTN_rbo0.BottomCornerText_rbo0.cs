/*
 * Builds and updates screen primitives held in lists of 52-byte nodes linked through the word at
 * offset 0. The code works on emulated CPU registers in CpuContext and emulated memory in
 * PSMemory. BottomCornerText_rbo0 decodes a byte string into a stack buffer and gets a block of
 * nodes through a function pointer held in a global. It then fills a frame node, three border
 * nodes and one 8x8 node per non-zero character. UnkPrimHelper_rbo0 builds a GTE transform from
 * the block that a node's first word points to and projects four corner points into that node.
 * UpdateAnimation_rbo0 steps a node through a frame table, and the two FindFirstUnkPrim methods
 * search a list for nodes whose byte +43 is zero. Arguments arrive in A0/A1 and results return in
 * V0; methods that call out or use S registers save them in an emulated stack frame and restore
 * them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_rbo0(CpuContext c, IMemory m)
        {
            // Reserves a 96-byte emulated stack frame. SP+16..SP+79 holds the decoded text, and
            // SP+80..SP+91 holds the saved S0, S1 and RA that are restored at the end.
            c.SP = c.SP - 96u;
            PSMemory ps = (PSMemory)m;
            ps.WriteU32(c.SP + 84u, c.S1);
            // S1 keeps the second argument, a flag whose low byte chooses the placement below. A0
            // stays the source string pointer.
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            ps.WriteU32(c.SP + 80u, c.S0);
            // S0 accumulates the text width in pixels and T5 counts non-zero characters. Both
            // start at zero.
            c.S0 = 0u;
            c.T5 = 0u;
            c.V0 = 63u;
            ps.WriteU32(c.SP + 88u, c.RA);
            // Clears the 64-byte buffer. V0 counts down from 63 and the loop runs until it goes
            // negative, so exactly 64 bytes are zeroed and unused slots read as 0 later.
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU8(c.A1, 0);
                c.V0 = c.V0 - 1u;
                if((int)(c.V0) >= 0)
                {
                    c.A1 = c.A1 + 1u;
                }
            }
            while((int)(c.V0) >= 0);
            c.A1 = c.A1 + 1u;
            c.A1 = c.SP + 16u;
            c.V0 = 255u;
            // Copies the source into the buffer. A byte 255 is an escape: 255 followed by 0 ends
            // the string, and 255 followed by any other byte stores that byte as it stands. Every
            // other byte, including 0, is stored directly.
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = ps.ReadU8(c.A0);
                if(c.V1 != c.V0)
                {
                    c.A0 = c.A0 + 1u;
                }
                else
                {
                    c.A0 = c.A0 + 1u;
                    c.V1 = ps.ReadU8(c.A0);
                    if(c.V1 == 0u)
                    {
                        c.A0 = c.A0 + 1u;
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                ps.WriteU8(c.A1, (byte)c.V1);
                // Non-zero bytes count as one character 8 pixels wide. Zero bytes add 4 pixels and
                // no character. For the bytes 41 00 42 then 255 0, T5 ends at 2 and S0 at 20.
                if(c.V1 != 0u)
                {
                    c.A1 = c.A1 + 1u;
                    c.T5 = c.T5 + 1u;
                    c.S0 = c.S0 + 8u;
                    continue;
                }
                c.A1 = c.A1 + 1u;
                c.S0 = c.S0 + 4u;
            }
            while(true);
            // Calls the function pointer stored at a fixed global with A0 = 6 and A1 = character
            // count + 4. The result comes back in V0 and is used below as a 16-bit node index.
            c.A1 = c.T5 & 65535u;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 + 4294952888u);
            c.A1 = c.A1 + 4u;
            c.RA = 2149207624u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the returned index, so 0xFFFF becomes -1. The index is stored in a
            // global either way, and -1 skips all drawing.
            c.V0 = c.V0 << 16;
            c.V1 = ((uint)(((int)(c.V0)) >> 16));
            c.V0 = 4294967295u;
            c.At = 2148073472u;
            ps.WriteU32(c.At + 29716u, c.V1);
            if(c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Multiplies the index by 52 with shifts and adds (3v, 12v, 13v, 52v). Index 2
                // therefore selects the node at table base + 104.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T4 = c.V0 + c.V1;
                // Frame node: byte +7 gets 3. The bytes at +4..+6, +16..+18, +28..+30 and +40..+42
                // are cleared, then the flag sets +5/+17 to 95 when zero or +6/+18 to 175
                // otherwise.
                c.V0 = 3u;
                ps.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = c.S1 & 255u;
                ps.WriteU8(c.T4 + 40u, 0);
                ps.WriteU8(c.T4 + 28u, 0);
                ps.WriteU8(c.T4 + 16u, 0);
                ps.WriteU8(c.T4 + 4u, 0);
                ps.WriteU8(c.T4 + 41u, 0);
                ps.WriteU8(c.T4 + 29u, 0);
                ps.WriteU8(c.T4 + 17u, 0);
                ps.WriteU8(c.T4 + 5u, 0);
                ps.WriteU8(c.T4 + 42u, 0);
                ps.WriteU8(c.T4 + 30u, 0);
                ps.WriteU8(c.T4 + 18u, 0);
                if(c.V0 == 0u)
                {
                    ps.WriteU8(c.T4 + 6u, 0);
                    c.V0 = 95u;
                    ps.WriteU8(c.T4 + 17u, (byte)c.V0);
                    ps.WriteU8(c.T4 + 5u, (byte)c.V0);
                }
                else
                {
                    ps.WriteU8(c.T4 + 6u, 0);
                    c.V0 = 175u;
                    ps.WriteU8(c.T4 + 18u, (byte)c.V0);
                    ps.WriteU8(c.T4 + 6u, (byte)c.V0);
                }
                c.V0 = c.S1 & 255u;
                // With flag 0 the text ends at x = 212 (T5 = 212 - width). Otherwise it starts at
                // x = 7 and the width gets 4 extra pixels. V1 = T5 + width is the right edge of
                // the text.
                if(c.V0 == 0u)
                {
                    c.T5 = 7u;
                    c.V0 = 212u;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 7u;
                    c.S0 = c.S0 + 4u;
                }
                // The frame spans x from T5 to V1+32 (halfwords +8/+32 and +20/+44) and y from 208
                // to 223 (+10/+22 and +34/+46). For flag 0 and width 20 that is x 192..244.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32u;
                c.T2 = c.T5 + 10u;
                c.T3 = c.V1 + 24u;
                ps.WriteU16(c.T4 + 44u, (ushort)c.V0);
                ps.WriteU16(c.T4 + 20u, (ushort)c.V0);
                c.V0 = 208u;
                ps.WriteU16(c.T4 + 22u, (ushort)c.V0);
                ps.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 223u;
                ps.WriteU16(c.T4 + 46u, (ushort)c.V0);
                ps.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 494u;
                ps.WriteU16(c.T4 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                ps.WriteU16(c.T4 + 50u, (ushort)c.V0);
                c.V0 = c.T5 - 6u;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                ps.WriteU16(c.T4 + 32u, (ushort)c.T5);
                ps.WriteU16(c.T4 + 8u, (ushort)c.T5);
                // From here T5 is the x of the first character, 16 pixels right of the left edge.
                // T2 and T3 were computed from the old values for the fourth node.
                c.T5 = c.T5 + 16u;
                // Follows the link word at +0 to the next node. The second node gets x = left - 6
                // and the third gets x = right + 22, with the shared values held in A0, A1, A3,
                // T0, T1 and A2.
                c.T4 = ps.ReadU32(c.T4);
                c.V1 = c.V1 + 22u;
                ps.WriteU16(c.T4 + 8u, (ushort)c.V0);
                c.V0 = 128u;
                ps.WriteU16(c.T4 + 26u, (ushort)c.A1);
                ps.WriteU16(c.T4 + 14u, (ushort)c.A0);
                ps.WriteU16(c.T4 + 10u, (ushort)c.T1);
                ps.WriteU8(c.T4 + 12u, (byte)c.V0);
                ps.WriteU8(c.T4 + 13u, 0);
                ps.WriteU8(c.T4 + 24u, (byte)c.T0);
                ps.WriteU8(c.T4 + 25u, (byte)c.A2);
                ps.WriteU16(c.T4 + 38u, (ushort)c.A3);
                ps.WriteU16(c.T4 + 50u, 0);
                c.T4 = ps.ReadU32(c.T4);
                c.V0 = 168u;
                ps.WriteU16(c.T4 + 26u, (ushort)c.A1);
                ps.WriteU16(c.T4 + 14u, (ushort)c.A0);
                ps.WriteU16(c.T4 + 8u, (ushort)c.V1);
                ps.WriteU16(c.T4 + 10u, (ushort)c.T1);
                ps.WriteU8(c.T4 + 12u, (byte)c.V0);
                ps.WriteU8(c.T4 + 13u, 0);
                ps.WriteU8(c.T4 + 24u, (byte)c.T0);
                ps.WriteU8(c.T4 + 25u, (byte)c.A2);
                ps.WriteU16(c.T4 + 38u, (ushort)c.A3);
                ps.WriteU16(c.T4 + 50u, 0);
                // Fourth node: type byte 4, x from left+10 to right+24 and y from 205 to 225. Its
                // byte pairs at +12, +24, +36 and +48 are set to (152,2), (156,2), (152,22) and
                // (156,22).
                c.T4 = ps.ReadU32(c.T4);
                c.V0 = 4u;
                ps.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = 205u;
                ps.WriteU16(c.T4 + 22u, (ushort)c.V0);
                ps.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 225u;
                ps.WriteU16(c.T4 + 46u, (ushort)c.V0);
                ps.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 152u;
                ps.WriteU8(c.T4 + 36u, (byte)c.V0);
                ps.WriteU8(c.T4 + 12u, (byte)c.V0);
                c.V0 = 156u;
                ps.WriteU8(c.T4 + 48u, (byte)c.V0);
                ps.WriteU8(c.T4 + 24u, (byte)c.V0);
                c.V0 = 2u;
                ps.WriteU8(c.T4 + 25u, (byte)c.V0);
                ps.WriteU8(c.T4 + 13u, (byte)c.V0);
                c.V0 = 22u;
                ps.WriteU16(c.T4 + 26u, (ushort)c.A1);
                ps.WriteU16(c.T4 + 14u, (ushort)c.A0);
                ps.WriteU16(c.T4 + 32u, (ushort)c.T2);
                ps.WriteU16(c.T4 + 8u, (ushort)c.T2);
                ps.WriteU16(c.T4 + 44u, (ushort)c.T3);
                ps.WriteU16(c.T4 + 20u, (ushort)c.T3);
                ps.WriteU8(c.T4 + 49u, (byte)c.V0);
                ps.WriteU8(c.T4 + 37u, (byte)c.V0);
                ps.WriteU16(c.T4 + 38u, (ushort)c.A3);
                ps.WriteU16(c.T4 + 50u, 0);
                // The nodes after the fourth take the characters. A null link here means there are
                // no character nodes.
                c.T4 = ps.ReadU32(c.T4);
                if(c.T4 == 0)
                {
                    c.A1 = c.SP + 16u;
                }
                else
                {
                    c.A1 = c.SP + 16u;
                    c.T1 = 30u;
                    c.T0 = 406u;
                    c.A0 = 8u;
                    c.A3 = 496u;
                    c.A2 = 212u;
                    // Walks buffer bytes and nodes together, ending only when a null link is
                    // reached. Zero bytes advance x by 4 without using a node.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = ps.ReadU8(c.A1);
                        if(c.V1 == 0u)
                        {
                            c.A1 = c.A1 + 1u;
                        }
                        else
                        {
                            c.A1 = c.A1 + 1u;
                            ps.WriteU16(c.T4 + 8u, (ushort)c.T5);
                            // The byte pair +12/+13 gets the low nibble and high nibble of the
                            // character, each times 8, so byte 0x41 gives 8 and 32. Each node is
                            // 8x8 at y = 212, and x advances by 8 per character.
                            c.V0 = c.V1 & 15u;
                            c.V0 = c.V0 << 3;
                            ps.WriteU8(c.T4 + 12u, (byte)c.V0);
                            c.V0 = c.V1 & 240u;
                            c.V0 = c.V0 >> 1;
                            ps.WriteU16(c.T4 + 26u, (ushort)c.T1);
                            ps.WriteU16(c.T4 + 14u, (ushort)c.T0);
                            ps.WriteU8(c.T4 + 13u, (byte)c.V0);
                            ps.WriteU8(c.T4 + 25u, (byte)c.A0);
                            ps.WriteU8(c.T4 + 24u, (byte)c.A0);
                            ps.WriteU16(c.T4 + 38u, (ushort)c.A3);
                            ps.WriteU16(c.T4 + 50u, 0);
                            ps.WriteU16(c.T4 + 10u, (ushort)c.A2);
                            c.T4 = ps.ReadU32(c.T4);
                            c.T5 = c.T5 + 8u;
                            continue;
                        }
                        c.T5 = c.T5 + 4u;
                    }
                    while(c.T4 != 0);
                }
                // Writes 304 to a global beside the stored index. This runs only when the index
                // was not -1.
                c.V0 = 304u;
                c.At = 2148073472u;
                ps.WriteU32(c.At + 29712u, c.V0);
            }
            // Restores the saved RA, S1 and S0 and frees the frame, on both the -1 path and the
            // drawn path.
            c.RA = ps.ReadU32(c.SP + 88u);
            c.S1 = ps.ReadU32(c.SP + 84u);
            c.S0 = ps.ReadU32(c.SP + 80u);
            c.SP = c.SP + 96u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_rbo0(CpuContext c, IMemory m)
        {
            // Sets up a 144-byte frame holding: the saved RA and S0-S2 at SP+128..143, an 8-byte
            // vector copied from a global at SP+120, the matrix at SP+88, a three-word vector at
            // SP+40, and four 8-byte corner vectors at SP+56..87. S0 keeps the node.
            c.SP = c.SP - 144u;
            PSMemory ps = (PSMemory)m;
            ps.WriteU32(c.SP + 128u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 140u, c.RA);
            ps.WriteU32(c.SP + 136u, c.S2);
            ps.WriteU32(c.SP + 132u, c.S1);
            c.A1 = 2149122048u;
            c.A1 = c.A1 + 14296u;
            // Copies 8 bytes from a global through unaligned left/right word reads and writes. The
            // copy gives the vector that RotMatrix takes as A0.
            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = ps.ReadWordRight(c.V0, c.A1);
            c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4u);
            ps.WriteWordLeft(c.SP + 123u, c.V0);
            ps.WriteWordRight(c.SP + 120u, c.V0);
            ps.WriteWordLeft(c.SP + 127u, c.V1);
            ps.WriteWordRight(c.SP + 124u, c.V1);
            // When bit 8 of byte +43 is set, the block at the node's first word is advanced. Its
            // 32-bit value made of halfwords +22 (low) and +20 (high) grows by the word at +12,
            // and its word +8 grows by the word at +16. Example: +20 = 1, +22 = 0xFFFF plus 1
            // gives +20 = 2, +22 = 0.
            c.V0 = ps.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 8u;
            if(c.V0 == 0u)
            {
                c.A1 = c.SP + 120u;
            }
            else
            {
                c.A1 = c.SP + 120u;
                c.V0 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.V0 + 20u);
                ps.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.V0 + 22u);
                ps.WriteU16(c.SP + 16u, (ushort)c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V1 = ps.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 + c.V1;
                ps.WriteU32(c.SP + 16u, c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.SP + 18u);
                ps.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.SP + 16u);
                ps.WriteU16(c.V1 + 22u, (ushort)c.V0);
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU32(c.V1 + 8u);
                c.A0 = ps.ReadU32(c.V1 + 16u);
                c.V0 = c.V0 + c.A0;
                ps.WriteU32(c.V1 + 8u, c.V0);
            }
            // Copies the block's byte +42 into all four three-byte groups of the node (+4..+6,
            // +16..+18, +28..+30, +40..+42). The first two bytes of each group are written as one
            // halfword v | v<<8.
            c.V0 = ps.ReadU32(c.S0);
            c.A0 = c.A1;
            c.V1 = ps.ReadU8(c.V0 + 42u);
            c.S1 = c.SP + 88u;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            ps.WriteU16(c.S0 + 40u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 28u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 4u, (ushort)c.V0);
            ps.WriteU8(c.S0 + 42u, (byte)c.V1);
            ps.WriteU8(c.S0 + 30u, (byte)c.V1);
            ps.WriteU8(c.S0 + 18u, (byte)c.V1);
            ps.WriteU8(c.S0 + 6u, (byte)c.V1);
            // Builds the translation (0, 0, 1024 - z), where z is the block's signed halfword +24.
            // So z = 0 gives the same 1024 later passed to SetGeomScreen.
            ps.WriteU32(c.SP + 40u, 0u);
            ps.WriteU32(c.SP + 44u, 0u);
            c.V0 = ps.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(((short)(ps.ReadU16(c.V0 + 24u))));
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            ps.WriteU32(c.SP + 48u, c.V0);
            // Builds the matrix at SP+88 (kept in S1) from the copied vector. Later calls with A1
            // = S1 change it in place, in this order: X and Y rotation, Z rotation, translation,
            // scale.
            c.RA = 2149208588u;
            SoTN_main.RotMatrix(c, m);
            c.V0 = ps.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 32u;
            // When bit 32 of byte +43 is set, adds X and Y rotations by the block's signed
            // halfwords +44 and +46. The copies at SP+32/34 keep the second value across the first
            // call.
            if(c.V0 != 0u)
            {
                c.V0 = ps.ReadU32(c.S0);
                c.A0 = ps.ReadU16(c.V0 + 44u);
                c.A1 = c.S1;
                ps.WriteU16(c.SP + 32u, (ushort)c.A0);
                c.V0 = ps.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = ps.ReadU16(c.V0 + 46u);
                c.A0 = ((uint)(((int)(c.A0)) >> 16));
                ps.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.RA = 2149208652u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(((short)(ps.ReadU16(c.SP + 34u))));
                c.A1 = c.S1;
                c.RA = 2149208664u;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V0 + 26u);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = ((uint)(((int)(c.A0)) >> 16));
            ps.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.RA = 2149208696u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 40u;
            c.A1 = c.S2;
            c.RA = 2149208712u;
            SoTN_main.TransMatrix(c, m);
            // When bit 16 is set, reuses the SP+40 vector, already consumed by TransMatrix, as the
            // scale (+32, +34, 4096). With 4096 as 1.0 in the library's fixed point, z keeps its
            // size.
            c.V0 = ps.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 16u;
            if(c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = ps.ReadU32(c.S0);
                c.V0 = (uint)(((short)(ps.ReadU16(c.V0 + 32u))));
                ps.WriteU32(c.SP + 40u, c.V0);
                c.V0 = ps.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(((short)(ps.ReadU16(c.V0 + 34u))));
                c.V0 = 4096u;
                ps.WriteU32(c.SP + 48u, c.V0);
                ps.WriteU32(c.SP + 44u, c.V1);
                c.RA = 2149208780u;
                SoTN_main.ScaleMatrix(c, m);
            }
            // Loads the finished matrix and translation into the GTE. It also sets the projection
            // distance to 1024 and the screen offset from the block's halfwords +20 and +10.
            c.A0 = c.S1;
            c.RA = 2149208788u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149208796u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024u;
            c.RA = 2149208804u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = ps.ReadU32(c.S0);
            c.A0 = (uint)(((short)(ps.ReadU16(c.V0 + 20u))));
            c.A1 = (uint)(((short)(ps.ReadU16(c.V0 + 10u))));
            c.RA = 2149208828u;
            SoTN_main.SetGeomOffset(c, m);
            // Builds four corners from width w (+28) and height h (+30), each halved toward zero
            // by adding the sign bit before the arithmetic shift, so 5 gives 2 and -5 gives -2.
            // The order is (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2), (w/2,h/2), all with z = 0.
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(((short)(ps.ReadU16(c.V0 + 28u))));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = ((uint)(((int)(c.V0)) >> 1));
            ps.WriteU16(c.SP + 56u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(((short)(ps.ReadU16(c.V0 + 30u))));
            ps.WriteU16(c.SP + 60u, 0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = ((uint)(((int)(c.V0)) >> 1));
            ps.WriteU16(c.SP + 58u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = ((uint)(((int)(c.V0)) >> 16));
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = ((uint)(((int)(c.V1)) >> 1));
            ps.WriteU16(c.SP + 64u, (ushort)c.V1);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(((short)(ps.ReadU16(c.V0 + 30u))));
            ps.WriteU16(c.SP + 68u, 0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = ((uint)(((int)(c.V0)) >> 1));
            ps.WriteU16(c.SP + 66u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = (uint)(((short)(ps.ReadU16(c.V0 + 28u))));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = ((uint)(((int)(c.V0)) >> 1));
            ps.WriteU16(c.SP + 72u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = ps.ReadU16(c.V0 + 30u);
            ps.WriteU16(c.SP + 76u, 0);
            c.V1 = c.V1 << 16;
            c.V0 = ((uint)(((int)(c.V1)) >> 16));
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = ((uint)(((int)(c.V0)) >> 1));
            ps.WriteU16(c.SP + 74u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = ((uint)(((int)(c.V0)) >> 16));
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = ((uint)(((int)(c.V1)) >> 1));
            ps.WriteU16(c.SP + 80u, (ushort)c.V1);
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = ps.ReadU16(c.V0 + 30u);
            ps.WriteU16(c.SP + 84u, 0);
            c.V1 = c.V1 << 16;
            c.V0 = ((uint)(((int)(c.V1)) >> 16));
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = ((uint)(((int)(c.V0)) >> 1));
            ps.WriteU16(c.SP + 82u, (ushort)c.V0);
            // Each corner goes through GTE registers 0 and 1 and Rtps. The projected screen XY
            // read from register 14 is stored at the node's +8, +20, +32 and +44, in corner order.
            c.V0 = c.SP + 56u;
            uint gte_0 = ps.ReadU32(c.V0);
            Gte.Write(0, gte_0);
            uint gte_4 = ps.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_4);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8u;
            uint gte_14 = Gte.Read(14);
            ps.WriteU32(c.V0, gte_14);
            c.V0 = c.SP + 64u;
            gte_0 = ps.ReadU32(c.V0);
            Gte.Write(0, gte_0);
            gte_4 = ps.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_4);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20u;
            gte_14 = Gte.Read(14);
            ps.WriteU32(c.V0, gte_14);
            c.V0 = c.SP + 72u;
            gte_0 = ps.ReadU32(c.V0);
            Gte.Write(0, gte_0);
            gte_4 = ps.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_4);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32u;
            gte_14 = Gte.Read(14);
            ps.WriteU32(c.V0, gte_14);
            c.V0 = c.SP + 80u;
            gte_0 = ps.ReadU32(c.V0);
            Gte.Write(0, gte_0);
            gte_4 = ps.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_4);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44u;
            gte_14 = Gte.Read(14);
            ps.WriteU32(c.V0, gte_14);
            c.RA = ps.ReadU32(c.SP + 140u);
            c.S2 = ps.ReadU32(c.SP + 136u);
            c.S1 = ps.ReadU32(c.SP + 132u);
            c.S0 = ps.ReadU32(c.SP + 128u);
            c.SP = c.SP + 144u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_rbo0(CpuContext c, IMemory m)
        {
            // A0 is a table of 5-byte entries and A1 a node, with byte +19 as the entry index and
            // byte +31 as the frames left. V0 returns 1 while an entry lasts, 129 when a new entry
            // is loaded, and 0 when the table ends or wraps.
            c.SP = c.SP - 8u;
            PSMemory ps = (PSMemory)m;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = ps.ReadU8(c.A3 + 19u);
            c.A2 = 0u;
            // The entry offset is index*5 kept to 8 bits, so index 3 reads from A0+15. Indexes
            // above 51 wrap the offset.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255u;
            c.V0 = ps.ReadU8(c.A3 + 31u);
            // While frames remain, the table is not read. A2 = 0 makes the result 1 below.
            if(c.V0 != 0u)
            {
                c.A1 = c.T0 + c.V1;
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = ps.ReadU8(c.A1);
                // A first byte of 0 restarts at entry 0. Its duration goes to +31 without the
                // decrement, its coordinates are applied, the index becomes 1 and V0 is 0.
                if(c.V1 == 0u)
                {
                    c.V0 = 255u;
                    ps.WriteU8(c.A3 + 19u, 0);
                    ps.WriteU8(c.A3 + 31u, 0);
                    c.V0 = ps.ReadU8(c.T0);
                    ps.WriteU8(c.A3 + 31u, (byte)c.V0);
                    c.V0 = 0u;
                    c.A1 = ps.ReadU8(c.T0 + 4u);
                    c.A0 = ps.ReadU8(c.T0 + 1u);
                    c.A2 = ps.ReadU8(c.T0 + 3u);
                    c.V1 = ps.ReadU8(c.T0 + 2u);
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    // The size halfword is spilled to SP so its low byte dx and high byte dy can
                    // be read apart. Halfwords +12, +24, +36 and +48 get base, base+dx,
                    // base+(dy<<8) and base+dx+(dy<<8). Base 0x0010 with dx 8 and dy 0x10 gives
                    // 0x0010, 0x0018, 0x1010 and 0x1018.
                    ps.WriteU16(c.SP, (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    ps.WriteU16(c.A3 + 12u, (ushort)c.A0);
                    c.V1 = ps.ReadU8(c.SP);
                    c.A1 = ps.ReadU8(c.A3 + 19u);
                    c.V1 = c.A0 + c.V1;
                    ps.WriteU16(c.A3 + 24u, (ushort)c.V1);
                    c.V1 = ps.ReadU8(c.SP + 1u);
                    c.A1 = c.A1 + 1u;
                    ps.WriteU16(c.A3 + 48u, (ushort)c.A2);
                    ps.WriteU8(c.A3 + 19u, (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    ps.WriteU16(c.A3 + 36u, (ushort)c.A0);
                    c.SP = c.SP + 8u;
                    return;
                }
                c.V0 = 255u;
                c.A2 = 128u;
                // A first byte of 255 leaves the node untouched and returns 0. Byte +31 stays 0,
                // so later calls reach this entry again.
                if(c.V1 == c.V0)
                {
                    c.V0 = 0u;
                    c.SP = c.SP + 8u;
                    return;
                }
                // Any other first byte is the duration and is stored in +31. Bytes 1..4 then give
                // base and size as in the restart case, and the index advances.
                c.V0 = ps.ReadU8(c.A1);
                c.A1 = c.A1 + 1u;
                ps.WriteU8(c.A3 + 31u, (byte)c.V0);
                c.V1 = ps.ReadU8(c.A1);
                c.A0 = ps.ReadU8(c.A1 + 1u);
                c.A1 = c.A1 + 2u;
                c.V0 = ps.ReadU8(c.A1 + 1u);
                c.A1 = ps.ReadU8(c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                ps.WriteU16(c.SP, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                ps.WriteU16(c.A3 + 12u, (ushort)c.V1);
                c.V0 = ps.ReadU8(c.SP);
                c.A0 = ps.ReadU8(c.A3 + 19u);
                c.V0 = c.V1 + c.V0;
                ps.WriteU16(c.A3 + 24u, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.SP + 1u);
                c.A0 = c.A0 + 1u;
                ps.WriteU16(c.A3 + 48u, (ushort)c.A1);
                ps.WriteU8(c.A3 + 19u, (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.A3 + 36u, (ushort)c.V1);
            }
            // The result is (A2 | 1) & 255: 129 after loading a new entry, 1 otherwise. The frame
            // count then drops by one, so a duration of 3 leaves 2.
            c.V0 = c.A2 | 1u;
            c.V1 = ps.ReadU8(c.A3 + 31u);
            c.V0 = c.V0 & 255u;
            c.V1 = c.V1 - 1u;
            ps.WriteU8(c.A3 + 31u, (byte)c.V1);
            c.SP = c.SP + 8u;
        }
        /// <summary>
        /// Walks the list from A0 through the link word at +0. Returns in V0 the first node whose
        /// byte +43 is 0, or 0 if A0 is null or no node matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_rbo0(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            if(c.A0 == 0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A0 + 43u);
                if(c.V0 == 0u)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = ps.ReadU32(c.A0);
                if(c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0u;
            }
            while(true);
            c.V0 = 0u;
        }
        /// <summary>
        /// Returns in V0 the first node that starts a run of n consecutive nodes with byte +43
        /// equal to 0, where n is the low byte of A1. Returns 0 if A0 is null or no such run
        /// exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_rbo0(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            if(c.A0 == 0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            // T0 holds n. A count of 0 never equals the starting run length of 1, so the whole
            // list is walked and 0 is returned.
            c.T0 = c.A1 & 255u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A0 + 43u);
                if(c.V0 != 0u)
                {
                    c.V1 = 1u;
                }
                else
                {
                    c.V1 = 1u;
                    // For n above 1, the inner loop extends the run from A3 one link at a time.
                    // Reaching a null link mid-run returns 0 at once, since no nodes remain.
                    c.V0 = (uint)((int)(c.V1) < (int)(c.T0) ? 1 : 0);
                    if(c.V0 != 0)
                    {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 255u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = ps.ReadU32(c.A0);
                            if(c.A0 == 0)
                            {
                                c.V0 = 0u;
                                return;
                            }
                            c.V0 = 0u;
                            c.V0 = ps.ReadU8(c.A0 + 43u);
                            if(c.V0 != 0u)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 1u;
                            c.V0 = (uint)((int)(c.V1) < (int)(c.A2) ? 1 : 0);
                        }
                        while(c.V0 != 0);
                    }
                    else
                    {
                        c.A3 = c.A0;
                    }
                    // A run that reached n returns its first node. A run cut short by a non-zero
                    // node resumes the outer walk from that node's link. For n = 3 and flags
                    // 0,0,1,0,0,0 the result is the fourth node.
                    if(c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = ps.ReadU32(c.A0);
                if(c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0u;
            }
            while(true);
            c.V0 = 0u;
        }
    }
}
