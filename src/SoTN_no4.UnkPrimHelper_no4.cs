using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Helpers for chained nodes. Word 0 links to the next node, and byte +43 marks a node as in
    /// use. Four 12-byte vertex blocks start at +4, each with three colour bytes first, XY at +4
    /// into the block and a 16-bit pair at +8.
    /// </summary>
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Builds a transform from the parameters in the node at word 0 and projects a quad of that
        /// node's size into this node's four XY fields. Word 0 must not be null. Bits of byte +43
        /// select optional steps: 8 advances the position, 32 adds X and Y rotation, and 16 applies
        /// scale.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (c.SP - 144); // addiu       $sp, $sp, -0x90
            mem.WriteU32(c.SP + 128, c.S0); // sw          $s0, 0x80($sp)
            c.S0 = c.A0; // addu        $s0, $a0, $zero
            mem.WriteU32(c.SP + 140, c.RA); // sw          $ra, 0x8c($sp)
            mem.WriteU32(c.SP + 136, c.S2); // sw          $s2, 0x88($sp)
            mem.WriteU32(c.SP + 132, c.S1); // sw          $s1, 0x84($sp)
            // Copies 8 bytes from a fixed table to SP+120 with unaligned loads and stores, so the
            // source needs no 4-byte alignment.
            c.A1 = 2149318656u;
            c.A1 = c.A1 + 3388u; // addiu       $a1, $a1, 0xd3c
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3); // lwl         $v0, 0x3($a1)
            c.V0 = mem.ReadWordRight(c.V0, c.A1); // lwr         $v0, 0x0($a1)
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7); // lwl         $v1, 0x7($a1)
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4); // lwr         $v1, 0x4($a1)
            mem.WriteWordLeft(c.SP + 123, c.V0); // swl         $v0, 0x7b($sp)
            mem.WriteWordRight(c.SP + 120, c.V0); // swr         $v0, 0x78($sp)
            mem.WriteWordLeft(c.SP + 127, c.V1); // swl         $v1, 0x7f($sp)
            mem.WriteWordRight(c.SP + 124, c.V1); // swr         $v1, 0x7c($sp)
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 8;
            c.A1 = c.SP + 120; // addiu       $a1, $sp, 0x78
            if (c.V0 != 0)
            {
                // X is kept as integer at +20 and fraction at +22, the reverse of a little-endian
                // word. The halves are swapped into SP+16, the 32-bit step at +12 is added, and
                // the halves are split back, so a carry out of the fraction reaches the integer.
                // Example: +20 = 100, +22 = 0xC000 and step 0x8000 give +20 = 101 and +22 = 0.
                c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
                c.V0 = mem.ReadU16(c.V0 + 20); // lhu         $v0, 0x14($v0)
                mem.WriteU16(c.SP + 18, (ushort)(c.V0)); // sh          $v0, 0x12($sp)
                c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
                c.V0 = mem.ReadU16(c.V0 + 22); // lhu         $v0, 0x16($v0)
                mem.WriteU16(c.SP + 16, (ushort)(c.V0)); // sh          $v0, 0x10($sp)
                c.V1 = mem.ReadU32(c.S0); // lw          $v1, 0x0($s0)
                c.V0 = mem.ReadU32(c.SP + 16); // lw          $v0, 0x10($sp)
                c.V1 = mem.ReadU32(c.V1 + 12); // lw          $v1, 0xc($v1)
                c.V0 = c.V0 + c.V1; // addu        $v0, $v0, $v1
                mem.WriteU32(c.SP + 16, c.V0); // sw          $v0, 0x10($sp)
                c.V1 = mem.ReadU32(c.S0); // lw          $v1, 0x0($s0)
                c.V0 = mem.ReadU16(c.SP + 18); // lhu         $v0, 0x12($sp)
                mem.WriteU16(c.V1 + 20, (ushort)(c.V0)); // sh          $v0, 0x14($v1)
                c.V1 = mem.ReadU32(c.S0); // lw          $v1, 0x0($s0)
                c.V0 = mem.ReadU16(c.SP + 16); // lhu         $v0, 0x10($sp)
                mem.WriteU16(c.V1 + 22, (ushort)(c.V0)); // sh          $v0, 0x16($v1)
                c.V1 = mem.ReadU32(c.S0); // lw          $v1, 0x0($s0)
                // Same step for the word at +8, whose upper half at +10 is the Y later passed to
                // SetGeomOffset. Here the halves are already in little-endian order, so one 32-bit
                // add is enough.
                c.V0 = mem.ReadU32(c.V1 + 8); // lw          $v0, 0x8($v1)
                c.A0 = mem.ReadU32(c.V1 + 16); // lw          $a0, 0x10($v1)
                c.V0 = c.V0 + c.A0; // addu        $v0, $v0, $a0
                mem.WriteU32(c.V1 + 8, c.V0); // sw          $v0, 0x8($v1)
            }
            // A0 points at the copied vector, and A1 at the 32-byte matrix at SP+88 that every
            // later matrix call reuses.
            c.A0 = c.A1; // addu        $a0, $a1, $zero
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V1 = mem.ReadU8(c.V0 + 42); // lbu         $v1, 0x2a($v0)
            c.S1 = c.SP + 88; // addiu       $s1, $sp, 0x58
            // Replicates the level at +42 of the word-0 node into all three colour bytes of every
            // vertex. For example, 0x80 becomes the halfword 0x8080 plus the byte 0x80.
            c.V0 = c.V1 << 8; // sll         $v0, $v1, 8
            c.V0 = c.V1 | c.V0; // or          $v0, $v1, $v0
            mem.WriteU16(c.S0 + 40, (ushort)(c.V0)); // sh          $v0, 0x28($s0)
            mem.WriteU16(c.S0 + 28, (ushort)(c.V0)); // sh          $v0, 0x1c($s0)
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0)); // sh          $v0, 0x10($s0)
            mem.WriteU16(c.S0 + 4, (ushort)(c.V0)); // sh          $v0, 0x4($s0)
            mem.WriteU8(c.S0 + 42, (byte)(c.V1)); // sb          $v1, 0x2a($s0)
            mem.WriteU8(c.S0 + 30, (byte)(c.V1)); // sb          $v1, 0x1e($s0)
            mem.WriteU8(c.S0 + 18, (byte)(c.V1)); // sb          $v1, 0x12($s0)
            mem.WriteU8(c.S0 + 6, (byte)(c.V1)); // sb          $v1, 0x6($s0)
            // The translation vector at SP+40 is (0, 0, 1024 - signed depth at +24). With depth 0
            // it equals the 1024 screen distance set below. Depth 200 gives 824, which is nearer,
            // so the quad projects larger.
            mem.WriteU32(c.SP + 40, 0); // sw          $zero, 0x28($sp)
            mem.WriteU32(c.SP + 44, 0); // sw          $zero, 0x2c($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.A1 = c.S1; // addu        $a1, $s1, $zero
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24); // lh          $v1, 0x18($v0)
            c.V0 = 1024u; // ori         $v0, $zero, 0x400
            c.V0 = c.V0 - c.V1; // subu        $v0, $v0, $v1
            mem.WriteU32(c.SP + 48, c.V0); // sw          $v0, 0x30($sp)
            c.RA = 2149442572u;
            SoTN_main.RotMatrix(c, mem);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
                c.A0 = mem.ReadU16(c.V0 + 44); // lhu         $a0, 0x2c($v0)
                c.A1 = c.S1; // addu        $a1, $s1, $zero
                mem.WriteU16(c.SP + 32, (ushort)(c.A0)); // sh          $a0, 0x20($sp)
                c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
                // The X angle at +44 and the Y angle at +46 are treated as signed 16-bit values.
                c.A0 = c.A0 << 16; // sll         $a0, $a0, 16
                c.V0 = mem.ReadU16(c.V0 + 46); // lhu         $v0, 0x2e($v0)
                c.A0 = (uint)((int)c.A0 >> 16); // sra         $a0, $a0, 16
                mem.WriteU16(c.SP + 34, (ushort)(c.V0)); // sh          $v0, 0x22($sp)
                c.RA = 2149442636u;
                SoTN_main.RotMatrixX(c, mem);
                // A0 is caller-saved across the call, so the Y angle is read back from its stack
                // copy with a sign-extending load.
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 34); // lh          $a0, 0x22($sp)
                c.A1 = c.S1; // addu        $a1, $s1, $zero
                c.RA = 2149442648u;
                SoTN_main.RotMatrixY(c, mem);
            }
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            // The Z rotation from +26 always applies, and it comes after X and Y when bit 32 is
            // set.
            c.V0 = mem.ReadU16(c.V0 + 26); // lhu         $v0, 0x1a($v0)
            c.A1 = c.S1; // addu        $a1, $s1, $zero
            c.A0 = c.V0 << 16; // sll         $a0, $v0, 16
            c.A0 = (uint)((int)c.A0 >> 16); // sra         $a0, $a0, 16
            mem.WriteU16(c.SP + 36, (ushort)(c.V0)); // sh          $v0, 0x24($sp)
            c.RA = 2149442680u;
            SoTN_main.RotMatrixZ(c, mem);
            c.A0 = c.S1; // addu        $a0, $s1, $zero
            c.S2 = c.SP + 40; // addiu       $s2, $sp, 0x28
            c.A1 = c.S2; // addu        $a1, $s2, $zero
            c.RA = 2149442696u;
            SoTN_main.TransMatrix(c, mem);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 16;
            if (c.V0 != 0)
            {
                // The scale vector (+32, +34, 4096) reuses SP+40..+51 and overwrites the depth at
                // SP+48, so this block must stay after the TransMatrix call.
                c.A0 = c.S1; // addu        $a0, $s1, $zero
                c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32); // lh          $v0, 0x20($v0)
                mem.WriteU32(c.SP + 40, c.V0); // sw          $v0, 0x28($sp)
                c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
                c.A1 = c.S2; // addu        $a1, $s2, $zero
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34); // lh          $v1, 0x22($v0)
                c.V0 = 4096u; // ori         $v0, $zero, 0x1000
                mem.WriteU32(c.SP + 48, c.V0); // sw          $v0, 0x30($sp)
                mem.WriteU32(c.SP + 44, c.V1); // sw          $v1, 0x2c($sp)
                c.RA = 2149442764u;
                SoTN_main.ScaleMatrix(c, mem);
            }
            c.A0 = c.S1; // addu        $a0, $s1, $zero
            c.RA = 2149442772u;
            SoTN_main.SetRotMatrix(c, mem);
            c.A0 = c.S1; // addu        $a0, $s1, $zero
            c.RA = 2149442780u;
            SoTN_main.SetTransMatrix(c, mem);
            // The screen distance matches the 1024 base depth above.
            c.A0 = 1024u; // ori         $a0, $zero, 0x400
            c.RA = 2149442788u;
            SoTN_main.SetGeomScreen(c, mem);
            // The integer X from +20 and Y from +10, advanced by the bit-8 step, become the screen
            // offset. The corners are therefore built around the origin.
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20); // lh          $a0, 0x14($v0)
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10); // lh          $a1, 0xa($v0)
            c.RA = 2149442812u;
            SoTN_main.SetGeomOffset(c, mem);
            // Builds four 8-byte corner vectors at SP+56, +64, +72 and +80: (-w/2,-h/2),
            // (w/2,-h/2), (-w/2,h/2) and (w/2,h/2), with w from +28, h from +30 and z 0. Adding
            // the sign bit before the arithmetic shift halves toward zero, so w = 5 gives -2 and
            // 2, and an odd size loses one unit.
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28); // lh          $v0, 0x1c($v0)
            c.V0 = 0 - c.V0; // subu        $v0, $zero, $v0
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1; // addu        $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1); // sra         $v0, $v0, 1
            mem.WriteU16(c.SP + 56, (ushort)(c.V0)); // sh          $v0, 0x38($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30); // lh          $v0, 0x1e($v0)
            mem.WriteU16(c.SP + 60, (ushort)(0)); // sh          $zero, 0x3c($sp)
            c.V0 = 0 - c.V0; // subu        $v0, $zero, $v0
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1; // addu        $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1); // sra         $v0, $v0, 1
            mem.WriteU16(c.SP + 58, (ushort)(c.V0)); // sh          $v0, 0x3a($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V0 = mem.ReadU16(c.V0 + 28); // lhu         $v0, 0x1c($v0)
            c.V0 = c.V0 << 16; // sll         $v0, $v0, 16
            c.V1 = (uint)((int)c.V0 >> 16); // sra         $v1, $v0, 16
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0; // addu        $v1, $v1, $v0
            c.V1 = (uint)((int)c.V1 >> 1); // sra         $v1, $v1, 1
            mem.WriteU16(c.SP + 64, (ushort)(c.V1)); // sh          $v1, 0x40($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30); // lh          $v0, 0x1e($v0)
            mem.WriteU16(c.SP + 68, (ushort)(0)); // sh          $zero, 0x44($sp)
            c.V0 = 0 - c.V0; // subu        $v0, $zero, $v0
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1; // addu        $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1); // sra         $v0, $v0, 1
            mem.WriteU16(c.SP + 66, (ushort)(c.V0)); // sh          $v0, 0x42($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28); // lh          $v0, 0x1c($v0)
            c.V0 = 0 - c.V0; // subu        $v0, $zero, $v0
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1; // addu        $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1); // sra         $v0, $v0, 1
            mem.WriteU16(c.SP + 72, (ushort)(c.V0)); // sh          $v0, 0x48($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V1 = mem.ReadU16(c.V0 + 30); // lhu         $v1, 0x1e($v0)
            mem.WriteU16(c.SP + 76, (ushort)(0)); // sh          $zero, 0x4c($sp)
            c.V1 = c.V1 << 16; // sll         $v1, $v1, 16
            c.V0 = (uint)((int)c.V1 >> 16); // sra         $v0, $v1, 16
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1; // addu        $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1); // sra         $v0, $v0, 1
            mem.WriteU16(c.SP + 74, (ushort)(c.V0)); // sh          $v0, 0x4a($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V0 = mem.ReadU16(c.V0 + 28); // lhu         $v0, 0x1c($v0)
            c.V0 = c.V0 << 16; // sll         $v0, $v0, 16
            c.V1 = (uint)((int)c.V0 >> 16); // sra         $v1, $v0, 16
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0; // addu        $v1, $v1, $v0
            c.V1 = (uint)((int)c.V1 >> 1); // sra         $v1, $v1, 1
            mem.WriteU16(c.SP + 80, (ushort)(c.V1)); // sh          $v1, 0x50($sp)
            c.V0 = mem.ReadU32(c.S0); // lw          $v0, 0x0($s0)
            c.V1 = mem.ReadU16(c.V0 + 30); // lhu         $v1, 0x1e($v0)
            mem.WriteU16(c.SP + 84, (ushort)(0)); // sh          $zero, 0x54($sp)
            c.V1 = c.V1 << 16; // sll         $v1, $v1, 16
            c.V0 = (uint)((int)c.V1 >> 16); // sra         $v0, $v1, 16
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1; // addu        $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1); // sra         $v0, $v0, 1
            mem.WriteU16(c.SP + 82, (ushort)(c.V0)); // sh          $v0, 0x52($sp)
            // Each corner is projected on its own. Register 14 holds the projected XY and is
            // stored to +8, +20, +32 and +44, so the corner order sets the vertex order of the
            // quad.
            c.V0 = c.SP + 56; // addiu       $v0, $sp, 0x38
            uint tmp0 = mem.ReadU32(c.V0); // lwc2        $0, 0x0($v0)
            ZalriVel.Runtime.Gte.Write(0, tmp0);
            uint tmp1 = mem.ReadU32(c.V0 + 4); // lwc2        $1, 0x4($v0)
            ZalriVel.Runtime.Gte.Write(1, tmp1);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 8; // addiu       $v0, $s0, 0x8
            uint tmp2 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, tmp2); // swc2        $14, 0x0($v0)
            c.V0 = c.SP + 64; // addiu       $v0, $sp, 0x40
            uint tmp3 = mem.ReadU32(c.V0); // lwc2        $0, 0x0($v0)
            ZalriVel.Runtime.Gte.Write(0, tmp3);
            uint tmp4 = mem.ReadU32(c.V0 + 4); // lwc2        $1, 0x4($v0)
            ZalriVel.Runtime.Gte.Write(1, tmp4);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 20; // addiu       $v0, $s0, 0x14
            uint tmp5 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, tmp5); // swc2        $14, 0x0($v0)
            c.V0 = c.SP + 72; // addiu       $v0, $sp, 0x48
            uint tmp6 = mem.ReadU32(c.V0); // lwc2        $0, 0x0($v0)
            ZalriVel.Runtime.Gte.Write(0, tmp6);
            uint tmp7 = mem.ReadU32(c.V0 + 4); // lwc2        $1, 0x4($v0)
            ZalriVel.Runtime.Gte.Write(1, tmp7);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 32; // addiu       $v0, $s0, 0x20
            uint tmp8 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, tmp8); // swc2        $14, 0x0($v0)
            c.V0 = c.SP + 80; // addiu       $v0, $sp, 0x50
            uint tmp9 = mem.ReadU32(c.V0); // lwc2        $0, 0x0($v0)
            ZalriVel.Runtime.Gte.Write(0, tmp9);
            uint tmp10 = mem.ReadU32(c.V0 + 4); // lwc2        $1, 0x4($v0)
            ZalriVel.Runtime.Gte.Write(1, tmp10);
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 44; // addiu       $v0, $s0, 0x2c
            uint tmp11 = ZalriVel.Runtime.Gte.Read(14);
            mem.WriteU32(c.V0, tmp11); // swc2        $14, 0x0($v0)
            c.RA = mem.ReadU32(c.SP + 140); // lw          $ra, 0x8c($sp)
            c.S2 = mem.ReadU32(c.SP + 136); // lw          $s2, 0x88($sp)
            c.S1 = mem.ReadU32(c.SP + 132); // lw          $s1, 0x84($sp)
            c.S0 = mem.ReadU32(c.SP + 128); // lw          $s0, 0x80($sp)
            c.SP = c.SP + 144;
            return;
        }

        /// <summary>
        /// Steps the frame table at A0 for the node at A1, using +19 as the frame index and +31 as
        /// the countdown. Entries are 5 bytes: a duration, a 16-bit base and a 16-bit size, each
        /// low byte first. Returns 1 while counting down, 0x81 after loading a later frame, and 0
        /// on a restart or a 0xFF duration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (c.SP - 8); // addiu       $sp, $sp, -0x8
            c.T0 = c.A0; // addu        $t0, $a0, $zero
            c.A3 = c.A1; // addu        $a3, $a1, $zero
            c.V0 = mem.ReadU8(c.A3 + 19); // lbu         $v0, 0x13($a3)
            c.A2 = 0; // or          $a2, $zero, $zero
            // The entry offset is index * 5 kept to 8 bits, so index 52 wraps to offset 4, and
            // only entries 0 to 51 can be reached.
            c.V1 = c.V0 << 2; // sll         $v1, $v0, 2
            c.V1 = c.V1 + c.V0; // addu        $v1, $v1, $v0
            c.V1 = c.V1 & 255; // andi        $v1, $v1, 0xff
            c.V0 = mem.ReadU8(c.A3 + 31); // lbu         $v0, 0x1f($a3)
            c.A1 = c.T0 + c.V1; // addu        $a1, $t0, $v1
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU8(c.A1); // lbu         $v1, 0x0($a1)
                c.V0 = 255u; // ori         $v0, $zero, 0xff
                // A duration of 0 restarts at entry 0 and leaves the index at 1. This path returns
                // before the decrement, so the countdown starts at the full duration.
                if (c.V1 == 0)
                {
                    mem.WriteU8(c.A3 + 19, (byte)(0)); // sb          $zero, 0x13($a3)
                    mem.WriteU8(c.A3 + 31, (byte)(0)); // sb          $zero, 0x1f($a3)
                    c.V0 = mem.ReadU8(c.T0 + 0); // lbu         $v0, 0x0($t0)
                    mem.WriteU8(c.A3 + 31, (byte)(c.V0)); // sb          $v0, 0x1f($a3)
                    c.V0 = 0; // or          $v0, $zero, $zero
                    c.A1 = mem.ReadU8(c.T0 + 4); // lbu         $a1, 0x4($t0)
                    c.A0 = mem.ReadU8(c.T0 + 1); // lbu         $a0, 0x1($t0)
                    c.A2 = mem.ReadU8(c.T0 + 3); // lbu         $a2, 0x3($t0)
                    c.V1 = mem.ReadU8(c.T0 + 2); // lbu         $v1, 0x2($t0)
                    c.A1 = c.A1 << 8; // sll         $a1, $a1, 8
                    c.A2 = c.A2 + c.A1; // addu        $a2, $a2, $a1
                    c.V1 = c.V1 << 8; // sll         $v1, $v1, 8
                    c.A0 = c.A0 + c.V1; // addu        $a0, $a0, $v1
                    // The size is parked on the stack so its two bytes can be read separately. The
                    // base goes to +12, +24 adds the low size byte, +36 adds the high byte shifted
                    // by 8, and +48 adds both. These are 16-bit adds, so a low-byte sum above 255
                    // carries into the high byte.
                    mem.WriteU16(c.SP + 0, (ushort)(c.A2)); // sh          $a2, 0x0($sp)
                    c.A2 = c.A0 + c.A2; // addu        $a2, $a0, $a2
                    mem.WriteU16(c.A3 + 12, (ushort)(c.A0)); // sh          $a0, 0xc($a3)
                    c.V1 = mem.ReadU8(c.SP + 0); // lbu         $v1, 0x0($sp)
                    c.A1 = mem.ReadU8(c.A3 + 19); // lbu         $a1, 0x13($a3)
                    c.V1 = c.A0 + c.V1; // addu        $v1, $a0, $v1
                    mem.WriteU16(c.A3 + 24, (ushort)(c.V1)); // sh          $v1, 0x18($a3)
                    c.V1 = mem.ReadU8(c.SP + 1); // lbu         $v1, 0x1($sp)
                    c.A1 = c.A1 + 1; // addiu       $a1, $a1, 0x1
                    mem.WriteU16(c.A3 + 48, (ushort)(c.A2)); // sh          $a2, 0x30($a3)
                    mem.WriteU8(c.A3 + 19, (byte)(c.A1)); // sb          $a1, 0x13($a3)
                    c.V1 = c.V1 << 8; // sll         $v1, $v1, 8
                    c.A0 = c.A0 + c.V1; // addu        $a0, $a0, $v1
                    mem.WriteU16(c.A3 + 36, (ushort)(c.A0)); // sh          $a0, 0x24($a3)
                    c.SP = c.SP + 8; // addiu       $sp, $sp, 0x8
                    return;
                }
                c.A2 = 128u; // ori         $a2, $zero, 0x80
                // A duration of 0xFF holds the current frame: nothing is loaded and the countdown
                // is not decremented.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0; // or          $v0, $zero, $zero
                    c.SP = c.SP + 8; // addiu       $sp, $sp, 0x8
                    return;
                }
                c.V0 = mem.ReadU8(c.A1); // lbu         $v0, 0x0($a1)
                c.A1 = c.A1 + 1; // addiu       $a1, $a1, 0x1
                mem.WriteU8(c.A3 + 31, (byte)(c.V0)); // sb          $v0, 0x1f($a3)
                c.V1 = mem.ReadU8(c.A1); // lbu         $v1, 0x0($a1)
                c.A0 = mem.ReadU8(c.A1 + 1); // lbu         $a0, 0x1($a1)
                c.A1 = c.A1 + 2; // addiu       $a1, $a1, 0x2
                c.V0 = mem.ReadU8(c.A1 + 1); // lbu         $v0, 0x1($a1)
                c.A1 = mem.ReadU8(c.A1); // lbu         $a1, 0x0($a1)
                c.V0 = c.V0 << 8; // sll         $v0, $v0, 8
                c.A1 = c.A1 + c.V0; // addu        $a1, $a1, $v0
                c.A0 = c.A0 << 8; // sll         $a0, $a0, 8
                c.V1 = c.V1 + c.A0; // addu        $v1, $v1, $a0
                mem.WriteU16(c.SP + 0, (ushort)(c.A1)); // sh          $a1, 0x0($sp)
                c.A1 = c.V1 + c.A1; // addu        $a1, $v1, $a1
                mem.WriteU16(c.A3 + 12, (ushort)(c.V1)); // sh          $v1, 0xc($a3)
                c.V0 = mem.ReadU8(c.SP + 0); // lbu         $v0, 0x0($sp)
                c.A0 = mem.ReadU8(c.A3 + 19); // lbu         $a0, 0x13($a3)
                c.V0 = c.V1 + c.V0; // addu        $v0, $v1, $v0
                mem.WriteU16(c.A3 + 24, (ushort)(c.V0)); // sh          $v0, 0x18($a3)
                c.V0 = mem.ReadU8(c.SP + 1); // lbu         $v0, 0x1($sp)
                c.A0 = c.A0 + 1; // addiu       $a0, $a0, 0x1
                mem.WriteU16(c.A3 + 48, (ushort)(c.A1)); // sh          $a1, 0x30($a3)
                mem.WriteU8(c.A3 + 19, (byte)(c.A0)); // sb          $a0, 0x13($a3)
                c.V0 = c.V0 << 8; // sll         $v0, $v0, 8
                c.V1 = c.V1 + c.V0; // addu        $v1, $v1, $v0
                mem.WriteU16(c.A3 + 36, (ushort)(c.V1)); // sh          $v1, 0x24($a3)
            }
            // Loading a frame sets the countdown and decrements it in the same call, so a duration
            // of 3 shows the frame for 3 calls.
            c.V0 = c.A2 | 1; // ori         $v0, $a2, 0x1
            c.V1 = mem.ReadU8(c.A3 + 31); // lbu         $v1, 0x1f($a3)
            c.V0 = c.V0 & 255; // andi        $v0, $v0, 0xff
            c.V1 = c.V1 - 1; // addiu       $v1, $v1, -0x1
            mem.WriteU8(c.A3 + 31, (byte)(c.V1)); // sb          $v1, 0x1f($a3)
            c.SP = c.SP + 8; // addiu       $sp, $sp, 0x8
            return;
        }

        /// <summary>
        /// Walks the chain through word 0 from A0 and returns the first node whose +43 is 0.
        /// Returns 0 when A0 is 0 or no node qualifies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0; // or          $v0, $zero, $zero
                return;
            }
            c.V0 = 0; // or          $v0, $zero, $zero
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                c.V0 = mem.ReadU8(c.A0 + 43); // lbu         $v0, 0x2b($a0)
                if (c.V0 == 0)
                {
                    c.V0 = c.A0; // addu        $v0, $a0, $zero
                    return;
                }
                c.V0 = c.A0; // addu        $v0, $a0, $zero
                c.A0 = mem.ReadU32(c.A0); // lw          $a0, 0x0($a0)
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0; // or          $v0, $zero, $zero
            }
            c.V0 = 0; // or          $v0, $zero, $zero
            return;
        }

        /// <summary>
        /// Returns the first node that starts a run of A1 (low byte) consecutive nodes with +43
        /// zero, or 0. A count of 0 never matches, so the whole chain is walked and 0 is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0; // or          $v0, $zero, $zero
                return;
            }
            c.V0 = 0; // or          $v0, $zero, $zero
            c.T0 = c.A1 & 255; // andi        $t0, $a1, 0xff
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                c.V0 = mem.ReadU8(c.A0 + 43); // lbu         $v0, 0x2b($a0)
                c.V1 = 1u; // ori         $v1, $zero, 0x1
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0); // slt         $v0, $v1, $t0
                    c.A3 = c.A0; // addu        $a3, $a0, $zero
                    if (c.V0 != 0)
                    {
                        // Extends the run one node at a time. Reaching the end of the chain first
                        // ends the whole search with 0.
                        c.A2 = c.A1 & 255; // andi        $a2, $a1, 0xff
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, mem);
                            c.A0 = mem.ReadU32(c.A0); // lw          $a0, 0x0($a0)
                            if (c.A0 == 0)
                            {
                                c.V0 = 0; // or          $v0, $zero, $zero
                                return;
                            }
                            c.V0 = 0; // or          $v0, $zero, $zero
                            c.V0 = mem.ReadU8(c.A0 + 43); // lbu         $v0, 0x2b($a0)
                            if (c.V0 != 0)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 1; // addiu       $v1, $v1, 0x1
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0); // slt         $v0, $v1, $a2
                        } while (c.V0 != 0);
                    }
                    c.V0 = c.A3; // addu        $v0, $a3, $zero
                    if (c.V1 == c.T0)
                    {
                        return;
                    }
                }
                // After a broken run, A0 sits on the busy node, so the search resumes past it.
                c.A0 = mem.ReadU32(c.A0); // lw          $a0, 0x0($a0)
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0; // or          $v0, $zero, $zero
            }
            c.V0 = 0; // or          $v0, $zero, $zero
            return;
        }

        /// <summary>
        /// Flips +43 of the node at A0 between 0 and 1. Then, for up to A1 nodes, sets bit 8 of +50
        /// when the node's +43 is 0 and clears it otherwise. The next node's +43 is written as 1
        /// when this one's was 0, and 0 otherwise. Returns 0 if the chain ends first; otherwise
        /// returns the node after the last one handled, which has had only its +43 written. A
        /// non-positive A1 returns A0 after the flip alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 43); // lbu         $v0, 0x2b($a0)
            if (c.V0 == 0)
            {
                c.SP = (c.SP - 8); // addiu       $sp, $sp, -0x8
                c.V0 = 1; // ori         $v0, $zero, 0x1
                mem.WriteU8(c.A0 + 43, (byte)(c.V0)); // sb          $v0, 0x2b($a0)
            }
            else
            {
                c.SP = (c.SP - 8); // addiu       $sp, $sp, -0x8
                mem.WriteU8(c.A0 + 43, (byte)(0)); // sb          $zero, 0x2b($a0)
            }
            c.V1 = 0; // or          $v1, $zero, $zero
            if ((int)(c.A1) > 0)
            {
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU8(c.A0 + 43); // lbu         $v0, 0x2b($a0)
                    c.A2 = 0; // or          $a2, $zero, $zero
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.A0 + 50); // lhu         $v0, 0x32($a0)
                        c.V0 = c.V0 & 65527; // andi        $v0, $v0, 0xfff7
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 50); // lhu         $v0, 0x32($a0)
                        c.A2 = 1u; // ori         $a2, $zero, 0x1
                        c.V0 = c.V0 | 8; // ori         $v0, $v0, 0x8
                    }
                    mem.WriteU16(c.A0 + 50, (ushort)(c.V0)); // sh          $v0, 0x32($a0)
                    c.A0 = mem.ReadU32(c.A0); // lw          $a0, 0x0($a0)
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V1 + 1; // addiu       $v1, $v1, 0x1
                        ZalriVel.Runtime.Interrupts.Poll(c, mem);
                        c.V0 = 0; // or          $v0, $zero, $zero
                        c.SP = c.SP + 8; // addiu       $sp, $sp, 0x8
                        return;
                    }
                    c.V1 = c.V1 + 1; // addiu       $v1, $v1, 0x1
                    c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0); // slt         $v0, $v1, $a1
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    mem.WriteU8(c.A0 + 43, (byte)(c.A2)); // sb          $a2, 0x2b($a0)
                }
                mem.WriteU8(c.A0 + 43, (byte)(c.A2)); // sb          $a2, 0x2b($a0)
            }
            c.V0 = c.A0; // addu        $v0, $a0, $zero
            c.SP = c.SP + 8; // addiu       $sp, $sp, 0x8
            return;
        }

        /// <summary>
        /// Clears the index, countdown and in-use byte of the node at A0. Also zeroes what the
        /// helper reads from the word-0 node: the positions at +8 and +20, the steps at +12 and
        /// +16, depth, Z angle, size, scale and the level at +42. The angles at +44 and +46 are
        /// left unchanged. Word 0 must not be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrimResetNext_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU8(c.A0 + 19, (byte)(0)); // sb          $zero, 0x13($a0)
            mem.WriteU8(c.A0 + 31, (byte)(0)); // sb          $zero, 0x1f($a0)
            mem.WriteU8(c.A0 + 43, (byte)(0)); // sb          $zero, 0x2b($a0)
            mem.WriteU16(c.V0 + 20, (ushort)(0)); // sh          $zero, 0x14($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 22, (ushort)(0)); // sh          $zero, 0x16($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 10, (ushort)(0)); // sh          $zero, 0xa($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 8, (ushort)(0)); // sh          $zero, 0x8($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 14, (ushort)(0)); // sh          $zero, 0xe($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 12, (ushort)(0)); // sh          $zero, 0xc($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 18, (ushort)(0)); // sh          $zero, 0x12($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 16, (ushort)(0)); // sh          $zero, 0x10($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 24, (ushort)(0)); // sh          $zero, 0x18($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 26, (ushort)(0)); // sh          $zero, 0x1a($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 28, (ushort)(0)); // sh          $zero, 0x1c($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 30, (ushort)(0)); // sh          $zero, 0x1e($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU8(c.V0 + 36, (byte)(0)); // sb          $zero, 0x24($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU8(c.V0 + 37, (byte)(0)); // sb          $zero, 0x25($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU8(c.V0 + 40, (byte)(0)); // sb          $zero, 0x28($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU8(c.V0 + 42, (byte)(0)); // sb          $zero, 0x2a($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 32, (ushort)(0)); // sh          $zero, 0x20($v0)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 34, (ushort)(0)); // sh          $zero, 0x22($v0)
            return;
        }

        /// <summary>
        /// Resets the node, then writes 8 to its +43 so the helper advances its position. Writes 1
        /// to +43 of the word-0 node so searches for a free node skip it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (c.SP - 24); // addiu       $sp, $sp, -0x18
            mem.WriteU32(c.SP + 16, c.S0); // sw          $s0, 0x10($sp)
            mem.WriteU32(c.SP + 20, c.RA); // sw          $ra, 0x14($sp)
            c.S0 = c.A0; // addu        $s0, $a0, $zero
            c.RA = 2149444160u;
            PrimResetNext_no4(c, mem);
            c.V1 = mem.ReadU32(c.S0); // lw          $v1, 0x0($s0)
            c.V0 = 8u; // ori         $v0, $zero, 0x8
            mem.WriteU8(c.S0 + 43, (byte)(c.V0)); // sb          $v0, 0x2b($s0)
            c.V0 = 1u; // ori         $v0, $zero, 0x1
            mem.WriteU8(c.V1 + 43, (byte)(c.V0)); // sb          $v0, 0x2b($v1)
            c.V1 = mem.ReadU32(c.S0); // lw          $v1, 0x0($s0)
            c.V0 = 2u; // ori         $v0, $zero, 0x2
            mem.WriteU8(c.V1 + 7, (byte)(c.V0)); // sb          $v0, 0x7($v1)
            c.V1 = mem.ReadU32(c.S0); // lw          $v1, 0x0($s0)
            c.V0 = 10u; // ori         $v0, $zero, 0xa
            mem.WriteU16(c.V1 + 50, (ushort)(c.V0)); // sh          $v0, 0x32($v1)
            c.RA = mem.ReadU32(c.SP + 20); // lw          $ra, 0x14($sp)
            c.S0 = mem.ReadU32(c.SP + 16); // lw          $s0, 0x10($sp)
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Clears the in-use byte of this node and of its word-0 node, so both count as free for
        /// the searches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            c.A1 = 8u; // ori         $a1, $zero, 0x8
            mem.WriteU8(c.A0 + 43, (byte)(0)); // sb          $zero, 0x2b($a0)
            mem.WriteU16(c.A0 + 50, (ushort)(c.A1)); // sh          $a1, 0x32($a0)
            mem.WriteU8(c.V0 + 43, (byte)(0)); // sb          $zero, 0x2b($v0)
            c.V1 = mem.ReadU32(c.A0); // lw          $v1, 0x0($a0)
            c.V0 = 4u; // ori         $v0, $zero, 0x4
            mem.WriteU8(c.V1 + 7, (byte)(c.V0)); // sb          $v0, 0x7($v1)
            c.V0 = mem.ReadU32(c.A0); // lw          $v0, 0x0($a0)
            mem.WriteU16(c.V0 + 50, (ushort)(c.A1)); // sh          $a1, 0x32($v0)
            return;
        }

        /// <summary>
        /// Subtracts A1 (low byte) from the three colour bytes of each vertex at +4, +16, +28 and
        /// +40, clamping at 0. Returns 1 if any byte was at least A1 beforehand. With all bytes at
        /// 8 and A1 = 4, it returns 1 twice (leaving 4, then 0) and 0 on the third call. With A1 =
        /// 0 it always returns 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_no4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A2 = 0; // or          $a2, $zero, $zero
            c.A0 = c.A0 + 4; // addiu       $a0, $a0, 0x4
            c.T0 = 0; // or          $t0, $zero, $zero
            c.A1 = c.A1 & 255; // andi        $a1, $a1, 0xff
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                c.V1 = c.A0; // addu        $v1, $a0, $zero
                c.A3 = c.A0 + 3; // addiu       $a3, $a0, 0x3
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU8(c.V1); // lbu         $v0, 0x0($v1)
                    c.V0 = c.V0 - c.A1; // subu        $v0, $v0, $a1
                    // A byte below A1 goes negative here; it is clamped and does not set the
                    // result flag.
                    if ((int)(c.V0) < 0)
                    {
                        c.V0 = 0;
                    }
                    else
                    {
                        c.A2 = c.A2 | 1; // ori         $a2, $a2, 0x1
                    }
                    mem.WriteU8(c.V1, (byte)(c.V0)); // sb          $v0, 0x0($v1)
                    c.V1 = c.V1 + 1; // addiu       $v1, $v1, 0x1
                    c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0); // slt         $v0, $v1, $a3
                } while (c.V0 != 0);
                c.T0 = c.T0 + 1; // addiu       $t0, $t0, 0x1
                c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0); // slti        $v0, $t0, 0x4
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 12; // addiu       $a0, $a0, 0xc
            }
            c.A0 = c.A0 + 12; // addiu       $a0, $a0, 0xc
            c.V0 = c.A2; // addu        $v0, $a2, $zero
            return;
        }
    }
}
