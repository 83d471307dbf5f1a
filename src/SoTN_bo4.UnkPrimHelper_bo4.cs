// Recompiled C# output for file bo4
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    public static partial class SoTN_bo4
    {
        // Recompiled function UnkPrimHelper_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_bo4(CpuContext c, IMemory m) {
            // Takes the record at A0 (kept in S0), whose first word points to a second, linked
            // record holding the shape's parameters, and computes the record's four screen
            // corners. A quad whose width and height come from the linked record's halfwords 28
            // and 30 is rotated, optionally scaled, translated and projected. The four screen
            // positions land at offsets 8, 20, 32 and 44 of the first record. Order matters here:
            // the matrix must be fully built before SetRotMatrix and SetTransMatrix load it, and
            // every projection uses that loaded state.
            var mem = (PSMemory)m;
            // The 144-byte frame holds the saved S0..S2 and RA at 128..140, an 8-byte vector at
            // 120, the matrix at 88, four 8-byte vertices at 56..84, a translation/scale vector at
            // 40 and scratch halfwords at 16 and 32.
            c.SP = c.SP - 144u;
            mem.WriteU32(c.SP + 128u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140u, c.RA);
            mem.WriteU32(c.SP + 136u, c.S2);
            mem.WriteU32(c.SP + 132u, c.S1);
            // Copies eight bytes from a fixed address into the stack vector at 120. The left/right
            // word pairs let the source sit at any byte alignment. This vector is the first
            // argument to RotMatrix below.
            c.A1 = 2149253120u;
            c.A1 = c.A1 + 18452u;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
            mem.WriteWordLeft(c.SP + 123u, c.V0);
            mem.WriteWordRight(c.SP + 120u, c.V0);
            mem.WriteWordLeft(c.SP + 127u, c.V1);
            mem.WriteWordRight(c.SP + 124u, c.V1);
            // When byte 43 has the bit of value 8 set (UnkPolyFunc2_bo4 sets it), the linked
            // record's fields are stepped before drawing.
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 8u;
            c.A1 = c.SP + 120u;
            if (c.V0 != 0u) {
                // Halfwords 22 and 20 are laid into one word at SP+16 (22 low, 20 high), the word
                // at offset 12 is added, and the halves are written back. A carry out of field 22
                // therefore reaches field 20: for example, 22 = 0xFFFF plus 1 gives 22 = 0 and 20
                // one higher.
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
                // Word 8 of the linked record also gains word 16 on each call through this branch.
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.V1 + 8u);
                c.A0 = mem.ReadU32(c.V1 + 16u);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 8u, c.V0);
            }
            // Byte 42 of the linked record is repeated into both bytes of a halfword (0x40 becomes
            // 0x4040), then written again as a byte. This makes the three bytes at 4, 16, 28 and
            // 40 all equal it; PrimDecreaseBrightness_bo4 lowers these same triples.
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1 + 0U;
            c.V1 = mem.ReadU8(c.V0 + 42u);
            c.S1 = c.SP + 88u;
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
            // The translation vector is (0, 0, 1024 minus the sign-extended halfword 24). With
            // halfword 24 at 256 the depth is 768; at 0 it equals the screen distance of 1024 set
            // below.
            mem.WriteU32(c.SP + 40u, 0u);
            mem.WriteU32(c.SP + 44u, 0u);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24u);
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48u, c.V0);
            // A0 is the vector at 120 and A1 the matrix at 88.
            c.RA = 2149392716u;
            SoTN_main.RotMatrix(c, m);
            // The bit of value 32 adds X and Y rotations from halfwords 44 and 46 of the linked
            // record, each sign-extended to 16 bits before the call.
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 32u;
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
                c.RA = 2149392780u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 34u);
                c.A1 = c.S1;
                c.RA = 2149392792u;
                SoTN_main.RotMatrixY(c, m);
            }
            // The Z rotation from halfword 26 is applied on every call, after the optional X and Y
            // ones.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 26u);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.RA = 2149392824u;
            SoTN_main.RotMatrixZ(c, m);
            // TransMatrix reads the vector at 40 here, before the scale branch below overwrites
            // that same buffer.
            c.A0 = c.S1;
            c.S2 = c.SP + 40u;
            c.A1 = c.S2;
            c.RA = 2149392840u;
            SoTN_main.TransMatrix(c, m);
            // The bit of value 16 reuses the buffer at 40 as scale factors: X from halfword 32, Y
            // from halfword 34, and a fixed 4096 for Z.
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 16u;
            c.A0 = c.S1;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
                mem.WriteU32(c.SP + 40u, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34u);
                c.V0 = 4096u;
                mem.WriteU32(c.SP + 48u, c.V0);
                mem.WriteU32(c.SP + 44u, c.V1);
                c.RA = 2149392908u;
                SoTN_main.ScaleMatrix(c, m);
            }
            c.A0 = c.S1;
            c.RA = 2149392916u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149392924u;
            SoTN_main.SetTransMatrix(c, m);
            // This screen distance of 1024 matches the 1024 base used for the translation depth
            // above.
            c.A0 = 1024u;
            c.RA = 2149392932u;
            SoTN_main.SetGeomScreen(c, m);
            // The projection offset comes from halfwords 20 and 10 of the linked record. Halfword
            // 20 is read after the stepping branch, so it already includes this call's increment.
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10u);
            c.RA = 2149392956u;
            SoTN_main.SetGeomOffset(c, m);
            // Builds four 8-byte corner vertices (x, y, then z = 0 at +4) at 56, 64, 72 and 80, in
            // the order (-w/2, -h/2), (w/2, -h/2), (-w/2, h/2), (w/2, h/2), where w is halfword 28
            // and h is halfword 30.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
            // Adding the sign bit before the arithmetic shift halves toward zero: for w = 5, -5 +
            // 1 = -4, which shifts to -2, while 5 shifts to 2.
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
            // Each vertex goes into GTE register 0 (XY) and register 1 (Z). RTPS then projects it
            // through the loaded rotation, translation, screen distance and offset. Register 14
            // yields the screen XY, which is stored into the first record's 12-byte entries at 8,
            // 20, 32 and 44.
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
            // Restores the callee-saved registers and releases the frame.
            c.RA = mem.ReadU32(c.SP + 140u);
            c.S2 = mem.ReadU32(c.SP + 136u);
            c.S1 = mem.ReadU32(c.SP + 132u);
            c.S0 = mem.ReadU32(c.SP + 128u);
            c.SP = c.SP + 144u;
        }
        // Recompiled function SoTN_bo4.UpdateAnimation_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_bo4(CpuContext c, IMemory m) {
            // Steps a frame timer on the record at A1, using a table at A0 of 5-byte entries: a
            // duration byte, then two little-endian halfwords. Byte 19 of the record is the next
            // entry index and byte 31 the remaining ticks. V0 returns 1 while a frame is still
            // counting down, 129 when a new entry was loaded, and 0 when the table restarted
            // (duration 0) or stopped (duration 255).
            var mem = (PSMemory)m;
            c.SP = c.SP - 8u;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8(c.A3 + 19u);
            c.A2 = 0u;
            // The offset is index*5 masked to 8 bits; for example, index 3 gives 15. Past index 51
            // the offset wraps.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255u;
            c.V0 = mem.ReadU8(c.A3 + 31u);
            c.A1 = c.T0 + c.V1;
            bool countDown = true;
            // The next entry is read only once the timer has run out.
            if (c.V0 == 0u) {
                c.V1 = mem.ReadU8(c.A1);
                c.V0 = 255u;
                // A duration of 0 restarts from entry 0. The timer is loaded from table[0] but not
                // decremented on this call, and the index becomes 1.
                if (c.V1 == 0u) {
                    mem.WriteU8(c.A3 + 19u, (byte)0);
                    mem.WriteU8(c.A3 + 31u, (byte)0);
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.A3 + 31u, (byte)c.V0);
                    c.V0 = 0u;
                    // The first halfword is a base and the second a size. The record's halfwords
                    // at 12, 24, 36 and 48 receive the base, the base plus the size's low byte,
                    // the base plus (size & 0xFF00), and the base plus the whole size. For
                    // example, base 0x1020 and size 0x0810 give 0x1020, 0x1030, 0x1820 and 0x1830.
                    c.A1 = mem.ReadU8(c.T0 + 4u);
                    c.A0 = mem.ReadU8(c.T0 + 1u);
                    c.A2 = mem.ReadU8(c.T0 + 3u);
                    c.V1 = mem.ReadU8(c.T0 + 2u);
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    // The two stack bytes split the size into its low and high bytes.
                    mem.WriteU16(c.SP, (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    mem.WriteU16(c.A3 + 12u, (ushort)c.A0);
                    c.V1 = mem.ReadU8(c.SP);
                    c.A1 = mem.ReadU8(c.A3 + 19u);
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 24u, (ushort)c.V1);
                    c.V1 = mem.ReadU8(c.SP + 1u);
                    c.A1 = c.A1 + 1u;
                    mem.WriteU16(c.A3 + 48u, (ushort)c.A2);
                    mem.WriteU8(c.A3 + 19u, (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 36u, (ushort)c.A0);
                    countDown = false;
                } else {
                    // A duration of 255 ends the animation: nothing is written, the timer stays 0,
                    // and every later call returns 0 again.
                    c.A2 = 128u;
                    if (c.V1 == c.V0) {
                        c.V0 = 0u;
                        countDown = false;
                    } else {
                        // Loads an ordinary entry the same way as the restart path, but here the
                        // new timer is decremented immediately below.
                        c.V0 = mem.ReadU8(c.A1);
                        c.A1 = c.A1 + 1u;
                        mem.WriteU8(c.A3 + 31u, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.A1);
                        c.A0 = mem.ReadU8(c.A1 + 1u);
                        c.A1 = c.A1 + 2u;
                        c.V0 = mem.ReadU8(c.A1 + 1u);
                        c.A1 = mem.ReadU8(c.A1);
                        c.V0 = c.V0 << 8;
                        c.A1 = c.A1 + c.V0;
                        c.A0 = c.A0 << 8;
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.SP, (ushort)c.A1);
                        c.A1 = c.V1 + c.A1;
                        mem.WriteU16(c.A3 + 12u, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.SP);
                        c.A0 = mem.ReadU8(c.A3 + 19u);
                        c.V0 = c.V1 + c.V0;
                        mem.WriteU16(c.A3 + 24u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.SP + 1u);
                        c.A0 = c.A0 + 1u;
                        mem.WriteU16(c.A3 + 48u, (ushort)c.A1);
                        mem.WriteU8(c.A3 + 19u, (byte)c.A0);
                        c.V0 = c.V0 << 8;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.A3 + 36u, (ushort)c.V1);
                    }
                }
            }
            // V0 is 1 when the frame was only counting down, or 129 (A2 = 128, plus 1) right after
            // a new entry was loaded.
            if (countDown) {
                c.V0 = c.A2 | 1u;
                c.V1 = mem.ReadU8(c.A3 + 31u);
                c.V0 = c.V0 & 255u;
                c.V1 = c.V1 - 1u;
                mem.WriteU8(c.A3 + 31u, (byte)c.V1);
            }
            c.SP = c.SP + 8u;
        }
        // Recompiled function SoTN_bo4.FindFirstUnkPrim_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_bo4(CpuContext c, IMemory m) {
            // Walks the list whose link sits at offset 0 of each node. Returns in V0 the first
            // node whose byte 43 is 0, or 0 if the head is null or every node has a nonzero byte
            // 43. Interrupts are polled once per node.
            var mem = (PSMemory)m;
            if (c.A0 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43u);
                if (c.V0 == 0u) {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0u) {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }
        // Recompiled function SoTN_bo4.FindFirstUnkPrim2_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_bo4(CpuContext c, IMemory m) {
            // Searches the same list for the first run of n consecutive nodes whose byte 43 is 0,
            // where n is the low byte of A1, and returns the run's first node, or 0. For n = 3 and
            // flags 0, 0, 1, 0, 0, 0, the first run stops at the third node with a count of 2, the
            // search resumes after it, and the fourth node is returned.
            var mem = (PSMemory)m;
            if (c.A0 == 0u) {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.T0 = c.A1 & 255u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43u);
                c.V1 = 1u;
                if (c.V0 == 0u) {
                    // The count starts at 1 for the start node. The inner walk runs only while
                    // more nodes are needed, so n = 1 returns the start node at once.
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                    c.A3 = c.A0;
                    if (c.V0 != 0u) {
                        c.A2 = c.A1 & 255u;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0);
                            // Reaching the end of the list partway through a run returns 0 without
                            // searching further.
                            if (c.A0 == 0u) {
                                c.V0 = 0u;
                                return;
                            }
                            c.V0 = mem.ReadU8(c.A0 + 43u);
                            if (c.V0 != 0u) {
                                break;
                            }
                            c.V1 = c.V1 + 1u;
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                        } while (c.V0 != 0u);
                    }
                    c.V0 = c.A3;
                    // Only a run that reaches exactly n counts. With n = 0 the count of 1 never
                    // matches, so the search always ends with 0.
                    if (c.V1 == c.T0) {
                        return;
                    }
                }
                // After a broken run, A0 is the node with the nonzero byte, so following its link
                // skips that node as well.
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0u) {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }
        // Recompiled function SoTN_bo4.PrimToggleVisibility_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_bo4(CpuContext c, IMemory m) {
            // Flips byte 43 of the node at A0 between 0 and 1 (any nonzero value becomes 0). Then,
            // for A1 nodes along the list, it sets bit 3 of halfword 50 exactly when byte 43 is 0,
            // and gives the next node the opposite byte 43, so the flags alternate along the
            // chain. For A1 = 2 and a first flag of 0: the first node becomes 1 with bit 3
            // cleared, the second becomes 0 with bit 3 set, and the third receives 1 and is
            // returned.
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 43u);
            c.SP = c.SP - 8u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                mem.WriteU8(c.A0 + 43u, (byte)c.V0);
            } else {
                mem.WriteU8(c.A0 + 43u, (byte)0);
            }
            c.V1 = 0u;
            // If A1 is zero or negative, only the first flip happens and that same node is
            // returned.
            if ((int)c.A1 > 0) {
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A0 + 43u);
                    c.A2 = 0u;
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        // The mask 65527 clears only bit 3 of the halfword.
                        c.V0 = c.V0 & 65527u;
                    } else {
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        c.A2 = 1u;
                        c.V0 = c.V0 | 8u;
                    }
                    mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0);
                    c.V1 = c.V1 + 1u;
                    // Running off the end of the list returns 0 instead of a node.
                    if (c.A0 == 0u) {
                        Interrupts.Poll(c, m);
                        c.V0 = 0u;
                        c.SP = c.SP + 8u;
                        return;
                    }
                    c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    mem.WriteU8(c.A0 + 43u, (byte)c.A2);
                }
                // The node after the last processed one also receives the flag before being
                // returned in V0.
                mem.WriteU8(c.A0 + 43u, (byte)c.A2);
            }
            c.V0 = c.A0;
            c.SP = c.SP + 8u;
        }
        // Recompiled function SoTN_bo4.PrimResetNext_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_bo4(CpuContext c, IMemory m) {
            // Zeroes bytes 19, 31 and 43 of the node at A0 (the animation index, timer and flag
            // byte used by the other routines). It then clears the linked record's halfwords 8
            // through 34 and its bytes 36, 37, 40 and 42, so the size, steps, offsets, Z angle and
            // brightness read by UnkPrimHelper_bo4 start at zero. The link at offset 0 must be
            // valid; it is left intact and reread before each write.
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.A0 + 19u, (byte)0);
            mem.WriteU8(c.A0 + 31u, (byte)0);
            mem.WriteU8(c.A0 + 43u, (byte)0);
            mem.WriteU16(c.V0 + 20u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 22u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 10u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 8u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 14u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 12u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 18u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 16u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 24u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 26u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 28u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 30u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 36u, (byte)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 37u, (byte)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 40u, (byte)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 42u, (byte)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 32u, (ushort)0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 34u, (ushort)0);
        }
        // Recompiled function SoTN_bo4.UnkPolyFunc2_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_bo4(CpuContext c, IMemory m) {
            // Resets the node through PrimResetNext_bo4, then arms it. Byte 43 becomes 8, which
            // enables the stepping branch in UnkPrimHelper_bo4 and makes both FindFirstUnkPrim
            // routines skip this node. The linked record gets byte 43 = 1, byte 7 = 2 and halfword
            // 50 = 10.
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            mem.WriteU32(c.SP + 20u, c.RA);
            // S0 keeps the node across the call, because by convention the callee does not
            // preserve A0.
            c.S0 = c.A0;
            c.RA = 2149394304u;
            PrimResetNext_bo4(c, m);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 8u;
            mem.WriteU8(c.S0 + 43u, (byte)c.V0);
            c.V0 = 1u;
            mem.WriteU8(c.V1 + 43u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 2u;
            mem.WriteU8(c.V1 + 7u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 10u;
            mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        // Recompiled function SoTN_bo4.UnkPolyFunc0_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_bo4(CpuContext c, IMemory m) {
            // Clears byte 43 of both the node and its linked record, so the FindFirstUnkPrim
            // routines accept the node again. It sets halfword 50 of both records to 8 and byte 7
            // of the linked record to 4; no other fields are reset here.
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0);
            c.A1 = 8u;
            mem.WriteU8(c.A0 + 43u, (byte)0);
            mem.WriteU16(c.A0 + 50u, (ushort)c.A1);
            mem.WriteU8(c.V0 + 43u, (byte)0);
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = 4u;
            mem.WriteU8(c.V1 + 7u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 50u, (ushort)c.A1);
        }
        // Recompiled function SoTN_bo4.PrimDecreaseBrightness_bo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_bo4(CpuContext c, IMemory m) {
            // Subtracts the low byte of A1 from the three bytes of each 12-byte entry at 4, 16, 28
            // and 40 (the triples UnkPrimHelper_bo4 fills from byte 42), clamping at 0. Returns 1
            // if any byte was at least the amount before subtracting, and 0 once every byte was
            // below it, at which point all twelve bytes are 0.
            var mem = (PSMemory)m;
            c.A2 = 0u;
            c.A0 = c.A0 + 4u;
            c.T0 = 0u;
            c.A1 = c.A1 & 255u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 3u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V0 = c.V0 - c.A1;
                    // Example with an amount of 16: bytes 20, 16 and 8 become 4, 0 and 0, and the
                    // first two set the result bit because they did not go negative.
                    if ((int)c.V0 < 0) {
                        c.V0 = 0u;
                    } else {
                        c.A2 = c.A2 | 1u;
                    }
                    mem.WriteU8(c.V1, (byte)c.V0);
                    c.V1 = c.V1 + 1u;
                    c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                } while (c.V0 != 0u);
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.A0 + 12u;
            }
            c.A0 = c.A0 + 12u;
            c.V0 = c.A2;
        }
    }
}
