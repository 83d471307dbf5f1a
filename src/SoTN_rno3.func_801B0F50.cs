/*
 * Three entity routines over a shared CPU context and memory, each taking the entity pointer in A0
 * and branching on the halfword at entity+0x2C. On their first pass, the first two obtain a chain
 * of graphics nodes linked through each node's word at +0x0 and store its head at +0x7C. On every
 * pass they then project a point, tile quads across x below 320, and write 8 to +0x32 of any nodes
 * left over. The third spawns two child entities and runs a timed substate sequence. Each saves
 * the callee-saved registers it uses on a stack frame and restores them at one exit label.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Draws four horizontal rows of quads for the entity in A0, each tiled from a repeating
        /// sequence of sprite records until its x reaches 320. Row parameters come from the 8-byte
        /// rows at 0x80180EB8: a depth at byte 0, two halfwords at bytes 2 and 4 that are copied
        /// into nodes, and a tile period at byte 6. Each row's sequence pointer comes from the
        /// table at 0x80180ED8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0F50(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // The 0x88-byte frame holds the saved registers at 0x60..0x84, the matrix at 0x28, the
            // translation vector at 0x18..0x20 and the RotTransPers outputs at 0x48..0x50.
            c.SP -= 0x88u;
            a.WriteU32(c.SP + 0x70, c.S4);
            // S4 keeps the entity pointer for the whole call because A0 is reused for arguments.
            c.S4 = c.A0;
            a.WriteU32(c.SP + 0x84, c.RA);
            a.WriteU32(c.SP + 0x80, c.FP);
            a.WriteU32(c.SP + 0x7C, c.S7);
            a.WriteU32(c.SP + 0x78, c.S6);
            a.WriteU32(c.SP + 0x74, c.S5);
            a.WriteU32(c.SP + 0x6C, c.S3);
            a.WriteU32(c.SP + 0x68, c.S2);
            a.WriteU32(c.SP + 0x64, c.S1);
            a.WriteU32(c.SP + 0x60, c.S0);
            c.V0 = a.ReadU16(c.S4 + 0x2C);
            // A zero step marks the first pass; setup runs once and then falls into the drawing
            // below in the same call.
            if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 += 0x8FC;
            c.RA = 0x801B0FA0u;
            RNO3_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            // The callee comes from the pointer stored at 0x8003C7B8 and is called with A0=4 and
            // A1=0x48; its result is used as a node-block index.
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC7B8);
            c.A1 = 0x48u;
            c.RA = 0x801B0FB8u;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetic right by 16 sign-extends the low half, so a
            // returned 0xFFFF compares equal to -1.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // A result of -1 means no block was obtained; 0x801B72C8 is then called with the
            // entity and the routine leaves without drawing.
            if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
            } else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S4;
            c.RA = 0x801B0FD4u;
            Dispatcher.Call(c, m, 0x801B72C8u);
            goto L_801B5AF4;
            }
            // These shifts and adds multiply the index by 52 (2, 3, 12, 13, 52) to address records
            // from 0x80086FEC; index 3 gives 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.S1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S4 + 0x34);
            c.V1 = 0x800000u;
            // The index and head pointer are kept on the entity so later passes, which skip setup,
            // walk the same chain from +0x7C.
            a.WriteU32(c.S4 + 0x64, c.A0);
            a.WriteU32(c.S4 + 0x7C, c.S1);
            // Sets bit 0x800000 in the word at entity+0x34 while keeping its other bits.
            c.V0 = c.V0 | c.V1;
            if (c.S1 == 0u) { a.WriteU32(c.S4 + 0x34, c.V0); } else {
            a.WriteU32(c.S4 + 0x34, c.V0);
            c.V1 = 0xFu;
            c.V0 = 8u;
            // Each node gets 0xF at +0x1A and 8 at +0x32, the same value later written to nodes
            // left unused.
            do {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
            a.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            c.S1 = a.ReadU32(c.S1 + 0x0);
            } while (c.S1 != 0u);
            }
            }
            c.A0 = 0x400u;
            c.RA = 0x801B103Cu;
            SoTN_main.SetGeomScreen(c, m);
            // The geometry offset is x 0x80 and, for y, the entity's sign-extended halfword at
            // +0x6.
            c.A1 = (uint)(short)a.ReadU16(c.S4 + 0x6);
            c.A0 = 0x80u;
            c.RA = 0x801B1048u;
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = 0x80180000u;
            c.A0 += 0xF00;
            c.S0 = c.SP + 0x28;
            c.A1 = c.S0;
            c.RA = 0x801B105Cu;
            // RotMatrix fills the buffer at SP+0x28 from the vector at 0x80180F00, and
            // SetRotMatrix loads that same buffer; the per-row TransMatrix below reuses it.
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B1064u;
            SoTN_main.SetRotMatrix(c, m);
            c.V0 = a.ReadU16(c.S4 + 0x30);
            // A nonzero halfword at +0x30 shifts the translation x by -0x200 instead of +0x200, so
            // x 0x100 becomes -0x100 rather than 0x300.
            if (c.V0 != 0u) {
            c.V0 = (uint)(short)a.ReadU16(c.S4 + 0x2);
            c.V0 = c.V0 + 0xFFFFFE00u;
            } else {
            c.V0 = (uint)(short)a.ReadU16(c.S4 + 0x2);
            c.V0 = c.V0 + 0x200u;
            }
            a.WriteU32(c.SP + 0x18, c.V0);
            c.S6 = 0x80180000u;
            c.S6 += 0xEB8;
            c.S5 = 0x80180000u;
            c.S5 += 0xED8;
            // Row cursors: S3 counts rows 0..3 and S6 walks the row table. S2 sits 2 bytes into
            // the same row, so S2+0, +2 and +4 read row bytes 2, 4 and 6. S5 walks the
            // sequence-pointer table, S7 starts at -8 and rises by 4 per row, and FP holds the 2
            // written to +0x32 of used nodes.
            c.S3 = 0u;
            c.FP = 2u;
            c.S2 = c.S6 + 2u;
            c.S7 = 0xFFFFFFF8u;
            a.WriteU32(c.SP + 0x1C, 0u);
            // S1 walks one node chain across all rows, so later rows use whatever nodes earlier
            // rows left.
            c.S1 = a.ReadU32(c.S4 + 0x7C);
            while (true) {
            Interrupts.Poll(c, m);
            c.S0 = c.SP + 0x28;
            c.A0 = c.S0;
            c.V0 = (uint)(short)a.ReadU16(c.S6 + 0x0);
            c.A1 = c.SP + 0x18;
            // The translation z is the row's signed depth halfword plus 0x400; y stays 0.
            c.V0 = c.V0 + 0x400u;
            a.WriteU32(c.SP + 0x20, c.V0);
            c.RA = 0x801B10D4u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B10DCu;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x80180000u;
            c.A0 += 0xF00;
            c.A1 = c.SP + 0x48;
            c.A2 = c.SP + 0x4C;
            c.A3 = c.SP + 0x50;
            c.RA = 0x801B10F4u;
            SoTN_main.RotTransPers(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.SP + 0x48);
            // The divisor is the row's tile period, the signed halfword at row byte 6.
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 0x4);
            if (c.A0 != 0u) {
            if (c.V1 == 0x80000000u && c.A0 == 0xFFFFFFFFu) {
            c.LO = 0x80000000u;
            c.HI = 0u;
            } else {
            c.LO = (uint)((int)c.V1 / (int)c.A0);
            c.HI = (uint)((int)c.V1 % (int)c.A0);
            }
            }
            // A zero divisor, or -0x80000000 divided by -1, raises a break; otherwise HI holds the
            // remainder.
            if (c.A0 == 0u) {
            Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFFu;
            if (c.A0 != c.At) {
            c.At = 0x80000000u;
            } else {
            c.At = 0x80000000u;
            if (c.V1 == c.At) {
            Bios.Break(c, m);
            }
            }
            c.V0 = c.HI;
            c.A2 = a.ReadU32(c.S5 + 0x0);
            c.T0 = a.ReadU16(c.S4 + 0x6);
            // Remainder minus period gives the first tile x: projected x 100 with period 64 leaves
            // 36, so the row starts at -28, left of the screen edge.
            c.V0 = c.V0 - c.A0;
            c.A3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A row whose start is already at or past 320 draws nothing and keeps its nodes for
            // later rows.
            c.V0 = (uint)((int)c.V0 < 320 ? 1 : 0);
            if (c.V0 != 0u) {
            c.T1 = c.S7;
            do {
            Interrupts.Poll(c, m);
            // Each sequence entry indexes a 4-byte record at 0x80180E58. Bytes 0 and 1 are base
            // values, and bytes 2 and 3 are added to them for the opposite corner and also size
            // the quad.
            c.V0 = (uint)(short)a.ReadU16(c.A2 + 0x0);
            c.A1 = 0x80180000u;
            c.A1 += 0xE58;
            c.V0 = c.V0 << 2;
            c.A1 = c.V0 + c.A1;
            c.V0 = a.ReadU8(c.A1 + 0x0);
            // The quad spans x from the current position minus half the width to plus half, and y
            // from the entity's +0x6 down by the height; width 20 at x -28 gives -38..-18.
            a.WriteU8(c.S1 + 0x24, (byte)c.V0);
            a.WriteU8(c.S1 + 0xC, (byte)c.V0);
            c.V1 = a.ReadU8(c.A1 + 0x2);
            c.V0 = c.V0 + c.V1;
            a.WriteU8(c.S1 + 0x30, (byte)c.V0);
            a.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = a.ReadU8(c.A1 + 0x1);
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            a.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V1 = a.ReadU8(c.A1 + 0x3);
            c.V0 = c.V0 + c.V1;
            a.WriteU8(c.S1 + 0x31, (byte)c.V0);
            a.WriteU8(c.S1 + 0x25, (byte)c.V0);
            c.V0 = a.ReadU8(c.A1 + 0x2);
            c.V0 = c.V0 >> 1;
            c.V0 = c.A3 - c.V0;
            a.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A1 + 0x2);
            c.V0 = c.V0 >> 1;
            c.V0 = c.V0 + c.A3;
            a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A1 + 0x3);
            a.WriteU16(c.S1 + 0x2E, (ushort)c.T0);
            a.WriteU16(c.S1 + 0x22, (ushort)c.T0);
            c.V0 = c.V0 + c.T0;
            a.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            a.WriteU16(c.S1 + 0xA, (ushort)c.V0);
            // The row's halfwords at bytes 4 and 2 go to +0xE and +0x26.
            c.V0 = a.ReadU16(c.S2 + 0x2);
            a.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x0);
            a.WriteU16(c.S1 + 0x32, (ushort)c.FP);
            a.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.S1 = a.ReadU32(c.S1 + 0x0);
            // Running out of nodes ends the whole call at the exit, skipping the remaining rows
            // and the final pass.
            if (c.S1 == 0u) { c.A2 = c.A2 + 2u; goto L_801B5AF4; }
            c.A2 = c.A2 + 2u;
            // Rows 2 and 3 stack a second quad under each sequence quad, taking one more node.
            c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
            if (c.V0 == 0u) {
            // A0 takes the height of the record just drawn, read before A1 is repointed, so the
            // second quad's top sits at that record's bottom.
            c.A0 = a.ReadU8(c.A1 + 0x3);
            c.A1 = 0x80180000u;
            c.A1 += 0xE70;
            c.V0 = a.ReadU8(c.A1 + 0x0);
            a.WriteU8(c.S1 + 0x24, (byte)c.V0);
            a.WriteU8(c.S1 + 0xC, (byte)c.V0);
            c.V1 = 0x80180000u;
            c.V1 = a.ReadU8(c.V1 + 0xE72);
            c.V0 = c.V0 + c.V1;
            a.WriteU8(c.S1 + 0x30, (byte)c.V0);
            a.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU8(c.V0 + 0xE71);
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            a.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V1 = 0x80180000u;
            c.V1 = a.ReadU8(c.V1 + 0xE73);
            // T1 is S7 at row start, 0 on row 2 and 4 on row 3. The second quad's width and height
            // therefore come from 0x80180E70 or 0x80180E74, while its base bytes always come from
            // 0x80180E70.
            c.A1 = c.T1 + c.A1;
            c.V0 = c.V0 + c.V1;
            a.WriteU8(c.S1 + 0x31, (byte)c.V0);
            a.WriteU8(c.S1 + 0x25, (byte)c.V0);
            c.V0 = a.ReadU8(c.A1 + 0x2);
            c.V0 = c.V0 >> 1;
            c.V0 = c.A3 - c.V0;
            a.WriteU16(c.S1 + 0x20, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x8, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A1 + 0x2);
            c.A0 = c.T0 + c.A0;
            c.V0 = c.V0 >> 1;
            c.V0 = c.V0 + c.A3;
            a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V1 = a.ReadU8(c.A1 + 0x3);
            c.V0 = c.A0;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x22, (ushort)c.V0);
            // +0xE gets 0x17 on row 2 and 0x49 on row 3.
            c.V0 = 0x17u;
            a.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            if (c.V0 != 0u) {
            a.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            } else { a.WriteU16(c.S1 + 0xA, (ushort)c.V1);
            c.V0 = 0x49u;
            a.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 0x0);
            a.WriteU16(c.S1 + 0x32, (ushort)c.FP);
            a.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.S1 = a.ReadU32(c.S1 + 0x0);
            if (c.S1 == 0u) goto L_801B5AF4;
            }
            // An unsigned advance halfword follows each index and is added to x. If the next entry
            // is -1, the sequence restarts from the row's table pointer, so index, advance pairs
            // repeat until x reaches 320.
            c.V0 = a.ReadU16(c.A2 + 0x0);
            c.A2 = c.A2 + 2u;
            c.V1 = (uint)(short)a.ReadU16(c.A2 + 0x0);
            c.A0 = c.A3 + c.V0;
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 != c.V0) {
            c.A3 = c.A0;
            } else {
            c.A3 = c.A0;
            c.A2 = a.ReadU32(c.S5 + 0x0);
            }
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 320 ? 1 : 0);
            } while (c.V0 != 0u);
            }
            // Advance every row cursor together; the loop ends after the fourth row.
            c.S7 = c.S7 + 4u;
            c.S3 = c.S3 + 1u;
            c.S5 = c.S5 + 4u;
            c.S2 = c.S2 + 8u;
            c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
            if (c.V0 == 0u) break;
            c.S6 = c.S6 + 8u;
            }
            // Nodes not used by any row get 8 at +0x32.
            c.S6 = c.S6 + 8u;
            if (c.S1 == 0u) { c.V0 = 8u; } else {
            c.V0 = 8u;
            do {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            c.S1 = a.ReadU32(c.S1 + 0x0);
            } while (c.S1 != 0u);
            }
            // Single exit: restores the saved registers and pops the 0x88-byte frame; setup
            // failure and node exhaustion also land here.
            L_801B5AF4:
            c.RA = a.ReadU32(c.SP + 0x84);
            c.FP = a.ReadU32(c.SP + 0x80);
            c.S7 = a.ReadU32(c.SP + 0x7C);
            c.S6 = a.ReadU32(c.SP + 0x78);
            c.S5 = a.ReadU32(c.SP + 0x74);
            c.S4 = a.ReadU32(c.SP + 0x70);
            c.S3 = a.ReadU32(c.SP + 0x6C);
            c.S2 = a.ReadU32(c.SP + 0x68);
            c.S1 = a.ReadU32(c.SP + 0x64);
            c.S0 = a.ReadU32(c.SP + 0x60);
            c.SP += 0x88u;
            return;
        }
        /// <summary>
        /// Lays a strip of 64-wide quads at the entity's projected position. The low four bits of
        /// +0x30 pick a variant from 0x80180EE8 (depth and x shift, 4 bytes each) and from
        /// 0x80180EF8 (the +0xE value, 2 bytes each). Node setup mirrors func_801B0F50, except that
        /// the block request passes A1=0x20 and the nodes get fixed byte values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityBackgroundTrees(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP -= 0x70u;
            a.WriteU32(c.SP + 0x60, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 0x68, c.RA);
            a.WriteU32(c.SP + 0x64, c.S3);
            a.WriteU32(c.SP + 0x5C, c.S1);
            a.WriteU32(c.SP + 0x58, c.S0);
            c.V0 = a.ReadU16(c.S2 + 0x2C);
            if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 += 0x8FC;
            c.RA = 0x801B13E8u;
            RNO3_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC7B8);
            c.A1 = 0x20u;
            c.RA = 0x801B1400u;
            // A -1 result calls 0x801B72C8 and exits; otherwise the index times 52 from 0x80086FEC
            // becomes the chain head.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
            } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S2;
            c.RA = 0x801B141Cu;
            Dispatcher.Call(c, m, 0x801B72C8u);
            goto L_801B622C;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 0x34);
            c.V1 = 0x800000u;
            a.WriteU32(c.S2 + 0x64, c.A1);
            a.WriteU32(c.S2 + 0x7C, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A0 == 0u) { a.WriteU32(c.S2 + 0x34, c.V0); } else {
            a.WriteU32(c.S2 + 0x34, c.V0);
            c.T3 = 0xFu;
            c.T2 = 0x80180000u;
            c.T2 += 0xEF8;
            c.A3 = 0xBFu;
            c.A2 = 0xFFu;
            c.A1 = 0x80u;
            c.V1 = 0xB8u;
            c.T1 = 0x5Au;
            c.T0 = 8u;
            do {
            Interrupts.Poll(c, m);
            // Per-node constants: 0xF at +0x1A, bytes 0xBF, 0xFF, 0x80 and 0xB8 at the paired
            // offsets, 0x5A at +0x26 and 8 at +0x32, with +0xE from the variant's halfword.
            a.WriteU16(c.A0 + 0x1A, (ushort)c.T3);
            c.V0 = a.ReadU16(c.S2 + 0x30);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.T2;
            c.V0 = a.ReadU16(c.V0 + 0x0);
            a.WriteU8(c.A0 + 0x24, (byte)c.A3);
            a.WriteU8(c.A0 + 0xC, (byte)c.A3);
            a.WriteU8(c.A0 + 0x30, (byte)c.A2);
            a.WriteU8(c.A0 + 0x18, (byte)c.A2);
            a.WriteU8(c.A0 + 0x19, (byte)c.A1);
            a.WriteU8(c.A0 + 0xD, (byte)c.A1);
            a.WriteU8(c.A0 + 0x31, (byte)c.V1);
            a.WriteU8(c.A0 + 0x25, (byte)c.V1);
            a.WriteU16(c.A0 + 0x26, (ushort)c.T1);
            a.WriteU16(c.A0 + 0x32, (ushort)c.T0);
            a.WriteU16(c.A0 + 0xE, (ushort)c.V0);
            c.A0 = a.ReadU32(c.A0 + 0x0);
            } while (c.A0 != 0u);
            }
            }
            c.V0 = a.ReadU16(c.S2 + 0x30);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At += c.V0;
            // S3 is the variant's signed depth, later plus 0x400 as the translation z.
            c.S3 = (uint)(short)a.ReadU16(c.At + 0xEE8);
            c.A0 = 0x400u;
            c.RA = 0x801B14FCu;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = a.ReadU16(c.S2 + 0x30);
            c.V0 = c.V0 & 0x100;
            // Bit 0x100 of +0x30 lowers the geometry offset y from 0x80 to 0x68.
            if (c.V0 != 0u) {
            c.A0 = 0x80u;
            c.A1 = 0x68u;
            } else {
            c.A0 = 0x80u;
            c.A1 = 0x80u;
            }
            c.RA = 0x801B152Cu;
            SoTN_main.SetGeomOffset(c, m);
            c.S1 = 0x80180000u;
            c.S1 += 0xF08;
            c.A0 = c.S1;
            c.S0 = c.SP + 0x28;
            c.A1 = c.S0;
            c.RA = 0x801B1544u;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            // The translation x and y are the entity's signed +0x2 and +0x6, each minus 0x80.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x2);
            c.A1 = c.SP + 0x18;
            c.V0 = c.V0 + 0xFFFFFF80u;
            a.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x6);
            c.V1 = c.S3 + 0x400u;
            a.WriteU32(c.SP + 0x20, c.V1);
            c.V0 = c.V0 + 0xFFFFFF80u;
            a.WriteU32(c.SP + 0x1C, c.V0);
            c.RA = 0x801B1570u;
            // Rotation and translation are both built in the buffer at SP+0x28 before either is
            // loaded, and one vector, 0x80180F08, is projected.
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B1578u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B1580u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = c.S1;
            c.A1 = c.SP + 0x48;
            c.A2 = c.SP + 0x4C;
            c.A3 = c.SP + 0x50;
            c.RA = 0x801B1594u;
            SoTN_main.RotTransPers(c, m);
            // The projected position is read as one word: the low half is x and the high half is
            // y, sign-extended into A2.
            c.V0 = a.ReadU32(c.SP + 0x48);
            // A1 holds the low 16 bits, so subtracting (A1>>6)<<6 leaves x mod 64.
            c.A1 = c.V0 & 0xFFFF;
            c.V1 = c.A1;
            if ((int)c.A1 >= 0) {
            c.A2 = (uint)((int)c.V0 >> 16);
            } else {
            c.A2 = (uint)((int)c.V0 >> 16);
            c.V1 = c.A1 + 0x3Fu;
            }
            c.V0 = (uint)((int)c.V1 >> 6);
            c.V0 = c.V0 << 6;
            c.A1 = c.A1 - c.V0;
            c.V0 = a.ReadU16(c.S2 + 0x30);
            // The start is x mod 64 minus 64 minus the variant's signed x shift from 0x80180EEA; a
            // low half of 261 with shift 0 gives 5 - 64 = -59.
            c.A1 = c.A1 - 0x40u;
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.At + 0xEEA);
            c.A0 = a.ReadU32(c.S2 + 0x7C);
            c.A1 = c.A1 - c.V0;
            // A start at or beyond 320 skips the strip and parks every node.
            c.V0 = (uint)((int)c.A1 < 320 ? 1 : 0);
            if (c.V0 == 0u) {
            c.V1 = c.A1;
            } else {
            c.V1 = c.A1;
            // Each quad spans V1 to V1+64 in x and the projected y to y+0x38.
            c.A3 = c.A2;
            c.A2 = c.A2 + 0x38u;
            c.T0 = 2u;
            while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.A1 + 0x40u;
            c.A1 = c.V0;
            c.V0 = c.A1;
            a.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
            a.WriteU16(c.A0 + 0x14, (ushort)c.V0);
            // The loop stops after the quad whose right edge reaches 320; from -59 that is six
            // quads, the last covering 261..325.
            c.V0 = (uint)((int)c.A1 < 320 ? 1 : 0);
            a.WriteU16(c.A0 + 0x20, (ushort)c.V1);
            a.WriteU16(c.A0 + 0x8, (ushort)c.V1);
            a.WriteU16(c.A0 + 0x16, (ushort)c.A2);
            a.WriteU16(c.A0 + 0xA, (ushort)c.A2);
            a.WriteU16(c.A0 + 0x2E, (ushort)c.A3);
            a.WriteU16(c.A0 + 0x22, (ushort)c.A3);
            // Used quads get 2 at +0x32.
            a.WriteU16(c.A0 + 0x32, (ushort)c.T0);
            c.A0 = a.ReadU32(c.A0 + 0x0);
            if (c.V0 == 0u) break;
            c.V1 = c.A1;
            }
            c.V1 = c.A1;
            }
            // Nodes after the strip get 8 at +0x32.
            if (c.A0 == 0u) { c.V0 = 8u; } else {
            c.V0 = 8u;
            do {
            Interrupts.Poll(c, m);
            a.WriteU16(c.A0 + 0x32, (ushort)c.V0);
            c.A0 = a.ReadU32(c.A0 + 0x0);
            } while (c.A0 != 0u);
            }
            // Single exit restoring the registers and the 0x70-byte frame.
            L_801B622C:
            c.RA = a.ReadU32(c.SP + 0x68);
            c.S3 = a.ReadU32(c.SP + 0x64);
            c.S2 = a.ReadU32(c.SP + 0x60);
            c.S1 = a.ReadU32(c.SP + 0x5C);
            c.S0 = a.ReadU32(c.SP + 0x58);
            c.SP += 0x70u;
            return;
        }
        /// <summary>
        /// State machine on +0x2C: 0 initialises and falls into 1, 1 runs substates on +0x2E, 4
        /// only rewrites two byte triples, and other values return. Substate 0 spawns two children
        /// and becomes 1. Substate 1 waits for the animation at 0x80180F84 to report zero, arms a
        /// random timer at +0x80 and becomes 2. Substate 2 rewrites the triples and, when the timer
        /// reaches zero, calls func_801B7F28(0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1674(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP -= 0x28u;
            a.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x24, c.RA);
            a.WriteU32(c.SP + 0x20, c.S4);
            a.WriteU32(c.SP + 0x1C, c.S3);
            a.WriteU32(c.SP + 0x18, c.S2);
            a.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            c.V0 = 1u;
            // Step 1 skips initialisation, 0 runs it, 4 goes to L_801B1768 with V1 = 0x28, and any
            // other value exits.
            if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
            if (c.V1 != 0u) goto L_801B27FC;
            } else {
            c.V0 = 4u;
            if (c.V1 == c.V0) { c.V1 = 0x28u; goto L_801B1768; }
            c.V1 = 0x28u;
            goto L_801B27FC;
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x8FC;
            c.RA = 0x801B16E0u;
            RNO3_InitializeEntity(c, m);
            c.V0 = 0x80u;
            // The timer at +0x80 starts at 0x80, and +0x56 is set to 0xF.
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x30);
            c.V1 = 0xFu;
            c.V0 = c.V0 & 0x100;
            // With bit 0x100 of +0x30 set, the entity switches to step 4 and returns; otherwise it
            // continues into step 1 in the same call.
            if (c.V0 == 0u) {
            a.WriteU16(c.S1 + 0x56, (ushort)c.V1);
            } else {
            a.WriteU16(c.S1 + 0x56, (ushort)c.V1);
            c.V0 = 4u;
            a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L_801B27FC;
            }
            }
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = 1u;
            // Substate 1 goes straight to the animation, 2 goes to L_801B1700 with V1 = 0x28, 0
            // spawns, and others exit.
            if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
            if (c.V1 != 0u) goto L_801B27FC;
            } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) { c.V1 = 0x28u; goto L_801B1700; }
            c.V1 = 0x28u;
            goto L_801B27FC;
            }
            // Both children are allocated from the range 0x8007D858 to 0x8007EFD8 (S2 plus
            // 0x1780); a zero result skips that child.
            c.S2 = 0x80080000u;
            c.S2 += 0xFFFFD858u;
            c.A0 = c.S2;
            c.S4 = c.S2 + 0x1780u;
            c.A1 = c.S4;
            c.RA = 0x801B175Cu;
            RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
            c.A0 = 0x1Bu;
            } else {
            c.A0 = 0x1Bu;
            c.A1 = c.S0;
            c.RA = 0x801B1770u;
            RNO3_CreateEntityFromCurrentEntity(c, m);
            c.RA = 0x801B1778u;
            Random_rno3(c, m);
            // The first child, type 0x1B, gets a random choice 0..3; its +0x2 and +0x6 are the two
            // bytes at 0x80180F94 + choice*2.
            c.S3 = c.V0 & 3;
            c.V0 = c.S3 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8(c.At + 0xF94);
            a.WriteU16(c.S0 + 0x2, (ushort)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 0xF95);
            a.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            }
            c.A0 = c.S2;
            c.A1 = c.S4;
            c.RA = 0x801B17B4u;
            RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
            c.A0 = 0x1Cu;
            } else {
            c.A0 = 0x1Cu;
            c.A1 = c.S0;
            c.RA = 0x801B17C8u;
            RNO3_CreateEntityFromCurrentEntity(c, m);
            // The second child, type 0x1C, gets the same choice at +0x30, except that 3 becomes 0.
            c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
            if (c.V0 == 0u) {
            c.S3 = 0u;
            }
            a.WriteU16(c.S0 + 0x30, (ushort)c.S3);
            }
            // The substate moves to 1, and the same call goes on to the animation.
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 += 0xF84;
            c.A1 = c.S1;
            c.RA = 0x801B17FCu;
            RNO3_AnimateEntity(c, m);
            // While RNO3_AnimateEntity returns nonzero, the substate stays 1.
            if (c.V0 != 0u) goto L_801B27FC;
            c.RA = 0x801B180Cu;
            Random_rno3(c, m);
            // The timer becomes 0x40 plus a random 0..0x7F, so 64..191 calls, and the substate
            // becomes 2.
            c.V0 = c.V0 & 0x7F;
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 0x40u;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            goto L_801B27FC;
            // Writes the byte triple 0x28, 0, 0x38 to 0x8003CB25..27 and again to 0x80054319..1B
            // on every call in this substate.
            L_801B1700:
            c.V0 = 0x38u;
            c.At = 0x80040000u;
            a.WriteU8(c.At + 0xFFFFCB25, (byte)c.V1);
            c.At = 0x80040000u;
            a.WriteU8(c.At + 0xFFFFCB26, (byte)0);
            c.At = 0x80040000u;
            a.WriteU8(c.At + 0xFFFFCB27, (byte)c.V0);
            c.At = 0x80050000u;
            a.WriteU8(c.At + 0x4319, (byte)c.V1);
            c.At = 0x80050000u;
            a.WriteU8(c.At + 0x431A, (byte)0);
            c.At = 0x80050000u;
            a.WriteU8(c.At + 0x431B, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            // Only the low 16 bits of the decremented timer are tested; at zero, func_801B7F28 is
            // called with A0 = 0.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801B27FC;
            c.A0 = 0u;
            c.RA = 0x801B1880u;
            func_801B7F28(c, m);
            goto L_801B27FC;
            // Step 4 writes the same two byte triples, with no timer.
            L_801B1768:
            c.V0 = 0x38u;
            c.At = 0x80040000u;
            a.WriteU8(c.At + 0xFFFFCB25, (byte)c.V1);
            c.At = 0x80040000u;
            a.WriteU8(c.At + 0xFFFFCB26, (byte)0);
            c.At = 0x80040000u;
            a.WriteU8(c.At + 0xFFFFCB27, (byte)c.V0);
            c.At = 0x80050000u;
            a.WriteU8(c.At + 0x4319, (byte)c.V1);
            c.At = 0x80050000u;
            a.WriteU8(c.At + 0x431A, (byte)0);
            c.At = 0x80050000u;
            a.WriteU8(c.At + 0x431B, (byte)c.V0);
            // Single exit restoring the registers and the 0x28-byte frame.
            L_801B27FC:
            c.RA = a.ReadU32(c.SP + 0x24);
            c.S4 = a.ReadU32(c.SP + 0x20);
            c.S3 = a.ReadU32(c.SP + 0x1C);
            c.S2 = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP += 0x28u;
            return;
        }
    }
}
