/*
 * Draws an entity's 3D model by projecting two byte scripts, one of triangles and one of quads,
 * onto a chain of primitive nodes that the entity owns. When the halfword at offset 44 is zero,
 * setup runs first. Setup initializes the entity, places it relative to two global halfwords and
 * gets a chain index through an indirect call, then pre-fills every node; a result of -1 destroys
 * the entity instead. Each pass that gets past setup loads a rotation and translation built from
 * entity fields into the GTE. It then gives each script record the next chain node, with its
 * texture bytes and projected screen coordinates, and marks it with 2. Nodes left over are marked
 * with 8.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rtop {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityClockTower3D_rtop(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Opens an 88-byte frame: S0, S1, S2 and RA are saved at offsets 72, 76, 80 and 84 and
            // restored on both return paths. Offsets 16 to 71 hold the angle vector, the
            // translation vector and the rotation matrix built later.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 76u, c.S1);
            // S1 holds the entity pointer for the whole function, so every entity field below is
            // addressed from it.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 84u, c.RA);
            mem.WriteU32(c.SP + 80u, c.S2);
            mem.WriteU32(c.SP + 72u, c.S0);
            // A zero halfword at offset 44 selects the setup branch; otherwise only the projection
            // part runs.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1400u;
                // RA is set to a return address before each call, as a jal would, so callees that
                // save or read it see a consistent value.
                c.RA = 2149253108u;
                InitializeEntity_rtop(c, m);
                c.A0 = 4u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12430u);
                // Start position: X at offset 2 is 256 minus one global halfword and Y at offset 6
                // is 1088 minus another; a global of 100 gives X = 156. Both results are cut to 16
                // bits.
                c.V0 = 256u;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12434u);
                c.V0 = 1088u;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                // Indirect call through a function pointer read from a global word, with A0 = 4
                // and A1 = 40; its V0 result is used as an index.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 40u;
                c.RA = 2149253172u;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left and then arithmetic right by 16 sign-extends the low halfword, so
                // 0xFFFF becomes uint.MaxValue and takes the destroy branch.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    // On failure the entity is destroyed, the saved registers are restored and
                    // nothing is drawn.
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149253200u;
                    DestroyEntity_rtop(c, m);
                    c.RA = mem.ReadU32(c.SP + 84u);
                    c.S2 = mem.ReadU32(c.SP + 80u);
                    c.S1 = mem.ReadU32(c.SP + 76u);
                    c.S0 = mem.ReadU32(c.SP + 72u);
                    c.SP = c.SP + 88u;
                    return;
                }
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // The index is kept at offset 100 and the chain head at offset 124, and the
                // projection part reads the head back from 124 on every call.
                mem.WriteU32(c.S1 + 100u, c.A0);
                mem.WriteU32(c.S1 + 124u, c.A1);
                // Bit 0x800000 is set in the word at offset 52 whether or not the chain head is
                // zero.
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0u) {
                    mem.WriteU32(c.S1 + 52u, c.V0);
                } else {
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    c.A3 = 15u;
                    c.A2 = 128u;
                    // Walks the chain through the next pointer at node offset 0. Bytes 4 to 6
                    // become 128, and the word at offset 4, byte 7 included, is copied to offsets
                    // 16, 28 and 40. Halfword 26 becomes 15.
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.A1 + 6u, (byte)c.A2);
                        mem.WriteU8(c.A1 + 5u, (byte)c.A2);
                        mem.WriteU8(c.A1 + 4u, (byte)c.A2);
                        c.V0 = mem.ReadU32(c.A1 + 4u);
                        c.V1 = mem.ReadU32(c.A1 + 4u);
                        c.A0 = mem.ReadU32(c.A1 + 4u);
                        mem.WriteU16(c.A1 + 26u, (ushort)c.A3);
                        mem.WriteU32(c.A1 + 16u, c.V0);
                        mem.WriteU32(c.A1 + 28u, c.V1);
                        mem.WriteU32(c.A1 + 40u, c.A0);
                        c.A1 = mem.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
            }
            // GTE projection for every call: screen distance 768 and screen offset (128, 128).
            c.A0 = 768u;
            c.RA = 2149253336u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 128u;
            c.A1 = 128u;
            c.RA = 2149253348u;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = 144u;
            mem.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 2048u;
            mem.WriteU16(c.SP + 16u, (ushort)0);
            mem.WriteU16(c.SP + 20u, (ushort)c.V0);
            // Angle vector at SP+16: entity halfwords 156, 158 plus 144 and 160 plus 2048, each
            // wrapping at 16 bits; the constants stored just before are replaced by these values.
            c.V0 = mem.ReadU16(c.S1 + 156u);
            c.A0 = c.SP + 16u;
            mem.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 158u);
            c.S0 = c.SP + 40u;
            c.V0 = c.V0 + 144u;
            mem.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 160u);
            c.A1 = c.S0;
            c.V0 = c.V0 + 2048u;
            mem.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.RA = 2149253416u;
            // RotMatrix turns the angle vector into a matrix at SP+40 (held in S0), and
            // SetRotMatrix loads it into the GTE.
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149253424u;
            SoTN_main.SetRotMatrix(c, m);
            // Translation vector at SP+24, as 32-bit words: X and Y are the sign-extended position
            // halfwords minus 128, and Z is halfword 174 plus 1408. X = 156 gives 28.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
            c.A0 = c.S0;
            c.V0 = c.V0 - 128u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
            c.V1 = 1408u;
            mem.WriteU32(c.SP + 32u, c.V1);
            c.V0 = c.V0 - 128u;
            mem.WriteU32(c.SP + 28u, c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 174u);
            c.A1 = c.SP + 24u;
            c.V0 = c.V0 + 1408u;
            mem.WriteU32(c.SP + 32u, c.V0);
            c.RA = 2149253480u;
            // TransMatrix puts the vector into the matrix's translation part and SetTransMatrix
            // loads it, so every RTPT and RTPS below uses this pose.
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149253488u;
            SoTN_main.SetTransMatrix(c, m);
            // The triangle script starts at a fixed address, and a first byte of 255 means it is
            // empty. A1 starts at the chain head saved at offset 124.
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 6536u;
            c.V0 = 255u;
            c.V1 = mem.ReadU8(c.A2);
            c.A1 = mem.ReadU32(c.S1 + 124u);
            if (c.V1 != c.V0) {
                c.T0 = 2149056512u;
                c.T0 = c.T0 + 6708u;
                // A3 stays three bytes ahead of A2 throughout, so A3-2 and A3-1 address the second
                // and third vertex indices of a record.
                c.A3 = c.A2 + 3u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // A byte with bit 0x80 set is a header. The byte after it indexes a table of
                    // 4-byte pointers to pick the vertex array in S2, and both cursors skip the
                    // two header bytes. Without a header, S2 keeps the value from the previous
                    // one.
                    c.V0 = mem.ReadU8(c.A2);
                    c.V0 = c.V0 & 128u;
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU8(c.A3 - 2u);
                        c.A3 = c.A3 + 2u;
                        c.A2 = c.A2 + 2u;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.T0;
                        c.S2 = mem.ReadU32(c.V0);
                    }
                    // The record's first byte indexes 8-byte entries. Bytes 0 to 5 go in pairs to
                    // node offsets 12/13, 24/25 and 36/37, halfword 6 goes to offset 14, and node
                    // byte 7 is set to 5.
                    c.V0 = mem.ReadU8(c.A2);
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 5812u;
                    c.V0 = c.V0 << 3;
                    c.V1 = c.V0 + c.V1;
                    c.V0 = mem.ReadU8(c.V1);
                    mem.WriteU8(c.A1 + 12u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.V1 + 1u);
                    mem.WriteU8(c.A1 + 13u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.V1 + 2u);
                    mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.V1 + 3u);
                    mem.WriteU8(c.A1 + 25u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.V1 + 4u);
                    c.A2 = c.A2 + 1u;
                    mem.WriteU8(c.A1 + 36u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.V1 + 5u);
                    c.A3 = c.A3 + 1u;
                    mem.WriteU8(c.A1 + 37u, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.V1 + 6u);
                    c.V0 = 5u;
                    mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                    mem.WriteU16(c.A1 + 14u, (ushort)c.V1);
                    // The next three bytes are vertex indices, scaled by 8 because each vertex is
                    // an XY word followed by a Z word from S2.
                    c.A0 = mem.ReadU8(c.A2);
                    c.V1 = mem.ReadU8(c.A3 - 2u);
                    c.V0 = mem.ReadU8(c.A3 - 1u);
                    c.A0 = c.A0 << 3;
                    c.A0 = c.S2 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.V1 = c.S2 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S2 + c.V0;
                    // The three vertices fill GTE data registers 0 to 5. RTPT projects them, and
                    // their screen XY values are read from registers 12 to 14 into node offsets 8,
                    // 20 and 32.
                    uint vertex0Xy = mem.ReadU32(c.A0);
                    Gte.Write(0, vertex0Xy);
                    uint vertex0Z = mem.ReadU32(c.A0 + 4u);
                    Gte.Write(1, vertex0Z);
                    uint vertex1Xy = mem.ReadU32(c.V1);
                    Gte.Write(2, vertex1Xy);
                    uint vertex1Z = mem.ReadU32(c.V1 + 4u);
                    Gte.Write(3, vertex1Z);
                    uint vertex2Xy = mem.ReadU32(c.V0);
                    Gte.Write(4, vertex2Xy);
                    uint vertex2Z = mem.ReadU32(c.V0 + 4u);
                    Gte.Write(5, vertex2Z);
                    Gte.Rtpt(12, false);
                    uint screen0 = Gte.Read(12);
                    mem.WriteU32(c.A1 + 8u, screen0);
                    uint screen1 = Gte.Read(13);
                    mem.WriteU32(c.A1 + 20u, screen1);
                    uint screen2 = Gte.Read(14);
                    mem.WriteU32(c.A1 + 32u, screen2);
                    // Halfword 50 becomes 2, and the record's fifth byte plus 64 goes to halfword
                    // 38. A2 then moves to the next 5-byte record, and a 255 byte ends the loop.
                    c.V0 = 2u;
                    mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A3);
                    c.A2 = c.A2 + 4u;
                    c.V0 = c.V0 + 64u;
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 255u;
                    c.V1 = mem.ReadU8(c.A2);
                    // Each record uses up one chain node, and A1 is followed without a zero check
                    // inside the loops, so the chain must hold at least one node per record of
                    // both scripts.
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.V1 == c.V0) {
                        break;
                    }
                    c.A3 = c.A3 + 4u;
                }
                c.A3 = c.A3 + 4u;
            }
            // The quad script is handled the same way, but A3 runs four bytes ahead of A2 and each
            // record is six bytes.
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 6592u;
            c.V1 = mem.ReadU8(c.A2);
            c.V0 = 255u;
            if (c.V1 != c.V0) {
                c.T0 = 2149056512u;
                c.T0 = c.T0 + 6708u;
                c.A3 = c.A2 + 4u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A2);
                    c.V0 = c.V0 & 128u;
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU8(c.A3 - 3u);
                        c.A3 = c.A3 + 2u;
                        c.A2 = c.A2 + 2u;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.T0;
                        c.S2 = mem.ReadU32(c.V0);
                    }
                    // The texture index selects a 6-byte entry (index times 6 by shift, add,
                    // shift). Bytes b0 and b1 form a base pair, and b2 and b3 are added to it,
                    // giving (b0,b1), (b0+b2,b1), (b0,b1+b3) and (b0+b2,b1+b3) at node offsets 12,
                    // 24, 36 and 48. The sums are cut to 8 bits, so 200 + 100 stores 44.
                    c.V1 = mem.ReadU8(c.A2);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 5836u;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.V0 + c.A0;
                    c.V0 = mem.ReadU8(c.A0);
                    mem.WriteU8(c.A1 + 36u, (byte)c.V0);
                    mem.WriteU8(c.A1 + 12u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 + 1u);
                    mem.WriteU8(c.A1 + 25u, (byte)c.V0);
                    mem.WriteU8(c.A1 + 13u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0);
                    c.V1 = mem.ReadU8(c.A0 + 2u);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU8(c.A1 + 48u, (byte)c.V0);
                    mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 + 1u);
                    c.V1 = mem.ReadU8(c.A0 + 3u);
                    c.A3 = c.A3 + 1u;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU8(c.A1 + 49u, (byte)c.V0);
                    mem.WriteU8(c.A1 + 37u, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.A0 + 4u);
                    c.V0 = 4u;
                    mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                    mem.WriteU16(c.A1 + 14u, (ushort)c.V1);
                    // Four vertex indices follow, and the first three go through RTPT as in the
                    // triangle loop.
                    c.A0 = mem.ReadU8(c.A2);
                    c.V1 = mem.ReadU8(c.A3 - 3u);
                    c.V0 = mem.ReadU8(c.A3 - 2u);
                    c.A0 = c.A0 << 3;
                    c.A0 = c.S2 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.V1 = c.S2 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S2 + c.V0;
                    uint vertex0Xy = mem.ReadU32(c.A0);
                    Gte.Write(0, vertex0Xy);
                    uint vertex0Z = mem.ReadU32(c.A0 + 4u);
                    Gte.Write(1, vertex0Z);
                    uint vertex1Xy = mem.ReadU32(c.V1);
                    Gte.Write(2, vertex1Xy);
                    uint vertex1Z = mem.ReadU32(c.V1 + 4u);
                    Gte.Write(3, vertex1Z);
                    uint vertex2Xy = mem.ReadU32(c.V0);
                    Gte.Write(4, vertex2Xy);
                    uint vertex2Z = mem.ReadU32(c.V0 + 4u);
                    Gte.Write(5, vertex2Z);
                    Gte.Rtpt(12, false);
                    uint screen0 = Gte.Read(12);
                    mem.WriteU32(c.A1 + 8u, screen0);
                    uint screen1 = Gte.Read(13);
                    mem.WriteU32(c.A1 + 20u, screen1);
                    uint screen2 = Gte.Read(14);
                    mem.WriteU32(c.A1 + 32u, screen2);
                    // The fourth vertex is projected alone with RTPS, which leaves its screen XY
                    // in register 14, so that register is read into node offset 44.
                    c.V0 = mem.ReadU8(c.A3 - 1u);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.S2 + c.V0;
                    uint vertex3Xy = mem.ReadU32(c.V0);
                    Gte.Write(0, vertex3Xy);
                    uint vertex3Z = mem.ReadU32(c.V0 + 4u);
                    Gte.Write(1, vertex3Z);
                    Gte.Rtps(12, false);
                    c.V0 = c.A1 + 44u;
                    uint screen3 = Gte.Read(14);
                    mem.WriteU32(c.V0, screen3);
                    // The sixth byte plus 64 goes to halfword 38 and halfword 50 becomes 2; A2
                    // ends six bytes past the record's start.
                    c.V1 = mem.ReadU8(c.A3);
                    c.A2 = c.A2 + 5u;
                    c.V0 = 2u;
                    mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.V0 = 255u;
                    c.V1 = c.V1 + 64u;
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V1);
                    c.V1 = mem.ReadU8(c.A2);
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.V1 == c.V0) {
                        break;
                    }
                    c.A3 = c.A3 + 5u;
                }
                c.A3 = c.A3 + 5u;
            }
            // Every node left after both scripts gets halfword 50 set to 8, which sets unused
            // nodes apart from filled ones, which hold 2.
            if (c.A1 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // Restores the saved registers and frame for the normal return.
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S2 = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }
    }
}
