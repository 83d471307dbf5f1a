using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_st0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityClockTower3D_st0(CpuContext c, IMemory m)
    {
        // The 88-byte frame holds the rotation vector at 16, the translation vector at 24 and the
        // matrix at 40, all below the saved S0 to S2 and RA. S2 keeps the entity pointer
        // throughout.
        c.SP = c.SP - 88;
        var s = (PSMemory)m;

        s.WriteU32(c.SP + 80, c.S2);
        c.S2 = c.A0;
        s.WriteU32(c.SP + 84, c.RA);
        s.WriteU32(c.SP + 76, c.S1);
        s.WriteU32(c.SP + 72, c.S0);
        // Setup runs only while the halfword at offset 44 is zero.
        c.V0 = s.ReadU16(c.S2 + 44);
        if (c.V0 == 0) {
            c.A0 = 2149056512; // lui       $a0, 0x8018
            c.A0 = c.A0 + 1492; // addiu     $a0, $a0, 0x5d4
            c.RA = 2149298916;
            InitializeEntity_st0(c, m);
            c.A0 = 4; // addiu     $a0, $zero, 0x4
            c.V1 = 2147942400; // lui       $v1, 0x8007
            c.V1 = s.ReadU16(c.V1 + 12430); // lhu       $v1, 0x308e($v1)
            // Initial X is 1152 minus a global halfword, and Y is 128 minus another. With the
            // first global at 1000, X becomes 152.
            c.V0 = 1152; // addiu     $v0, $zero, 0x480
            c.V0 = c.V0 - c.V1; // subu      $v0, $v0, $v1
            s.WriteU16(c.S2 + 2, (ushort)c.V0); // sh        $v0, 0x2($s2)
            c.V1 = 2147942400; // lui       $v1, 0x8007
            c.V1 = s.ReadU16(c.V1 + 12434); // lhu       $v1, 0x3092($v1)
            c.V0 = 128; // addiu     $v0, $zero, 0x80
            c.V0 = c.V0 - c.V1; // subu      $v0, $v0, $v1
            s.WriteU16(c.S2 + 6, (ushort)c.V0); // sh        $v0, 0x6($s2)
            c.V0 = 2147745792; // lui       $v0, 0x8004
            c.V0 = s.ReadU32(c.V0 - 14408); // lw        $v0, -0x3848($v0)
            c.A1 = 40; // addiu     $a1, $zero, 0x28
            c.RA = 2149298980;
            Dispatcher.Call(c, m, c.V0);
            // The call's result is taken as a signed 16-bit index. A value of -1 means no slots
            // were granted, and the entity is then destroyed at once, skipping all frame work.
            c.V0 = c.V0 << 16; // sll       $v0, $v0, 16
            c.A0 = (uint)((int)c.V0 >> 16); // sra       $a0, $v0, 16
            c.V0 = 4294967295; // addiu     $v0, $zero, -0x1
            if (c.A0 == c.V0) { c.V0 = c.A0 << 1; goto label_destroy; }
            // Multiplies the slot index by 52 using shifts and adds: ((i*3)*4+i)*4. Index 3
            // therefore sits 156 bytes past the slot table base.
            c.V0 = c.A0 << 1; // sll       $v0, $a0, 1
            c.V0 = c.V0 + c.A0; // addu      $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll       $v0, $v0, 2
            c.V0 = c.V0 + c.A0; // addu      $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll       $v0, $v0, 2
            c.V1 = 2148007936; // lui       $v1, 0x8008
            c.V1 = c.V1 + 28652; // addiu     $v1, $v1, 0x6fec
            c.A1 = c.V0 + c.V1; // addu      $a1, $v0, $v1
            // Bit 0x800000 is set in the word at offset 52 only when slots were granted.
            c.V0 = s.ReadU32(c.S2 + 52); // lw        $v0, 0x34($s2)
            c.V1 = 8388608; // lui       $v1, 0x80
            s.WriteU32(c.S2 + 100, c.A0); // sw        $a0, 0x64($s2)
            s.WriteU32(c.S2 + 124, c.A1); // sw        $a1, 0x7c($s2)
            c.V0 = c.V0 | c.V1; // or        $v0, $v0, $v1
            if (c.A1 == 0) { s.WriteU32(c.S2 + 52, c.V0); } else {
                s.WriteU32(c.S2 + 52, c.V0); // sw        $v0, 0x34($s2)
                c.A3 = 15; // addiu     $a3, $zero, 0xf
                c.A2 = 128; // addiu     $a2, $zero, 0x80
                do {
                    Interrupts.Poll(c, m);
                    // The three bytes are set to 128 before the word at offset 4 is read. The
                    // copies at 16, 28 and 40 therefore carry them, along with byte 7.
                    s.WriteU8(c.A1 + 6, (byte)c.A2); // sb        $a2, 0x6($a1)
                    s.WriteU8(c.A1 + 5, (byte)c.A2); // sb        $a2, 0x5($a1)
                    s.WriteU8(c.A1 + 4, (byte)c.A2); // sb        $a2, 0x4($a1)
                    c.V0 = s.ReadU32(c.A1 + 4); // lw        $v0, 0x4($a1)
                    c.V1 = s.ReadU32(c.A1 + 4); // lw        $v1, 0x4($a1)
                    c.A0 = s.ReadU32(c.A1 + 4); // lw        $a0, 0x4($a1)
                    s.WriteU16(c.A1 + 26, (ushort)c.A3); // sh        $a3, 0x1a($a1)
                    s.WriteU32(c.A1 + 16, c.V0); // sw        $v0, 0x10($a1)
                    s.WriteU32(c.A1 + 28, c.V1); // sw        $v1, 0x1c($a1)
                    s.WriteU32(c.A1 + 40, c.A0); // sw        $a0, 0x28($a1)
                    // The chain ends at a zero next pointer stored at offset 0.
                    c.A1 = s.ReadU32(c.A1); // lw        $a1, 0x0($a1)
                } while (c.A1 != 0);
            }
        }
        // The projection distance and screen center are set every frame, before the rotation and
        // translation are built.
        c.A0 = 768; // addiu     $a0, $zero, 0x300
        c.RA = 2149299128;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = 128; // addiu     $a0, $zero, 0x80
        c.A1 = 128; // addiu     $a1, $zero, 0x80
        c.RA = 2149299140;
        SoTN_main.SetGeomOffset(c, m);
        c.V0 = 4294967152; // addiu     $v0, $zero, -0x90
        s.WriteU16(c.SP + 16, 0); // sh        $zero, 0x10($sp)
        s.WriteU16(c.SP + 18, (ushort)c.V0); // sh        $v0, 0x12($sp)
        s.WriteU16(c.SP + 20, 0); // sh        $zero, 0x14($sp)
        // The rotation angles come from offsets 156, 158 and 160, with 144 subtracted from the
        // second one.
        c.V0 = s.ReadU16(c.S2 + 156); // lhu       $v0, 0x9c($s2)
        c.A0 = c.SP + 16; // addiu     $a0, $sp, 0x10
        s.WriteU16(c.SP + 16, (ushort)c.V0); // sh        $v0, 0x10($sp)
        c.V0 = s.ReadU16(c.S2 + 158); // lhu       $v0, 0x9e($s2)
        c.S0 = c.SP + 40; // addiu     $s0, $sp, 0x28
        c.V0 = c.V0 - 144; // addiu     $v0, $v0, -0x90
        s.WriteU16(c.SP + 18, (ushort)c.V0); // sh        $v0, 0x12($sp)
        c.V0 = s.ReadU16(c.S2 + 160); // lhu       $v0, 0xa0($s2)
        c.A1 = c.S0; // or        $a1, $zero, $s0
        s.WriteU16(c.SP + 20, (ushort)c.V0); // sh        $v0, 0x14($sp)
        c.RA = 2149299200;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0; // or        $a0, $zero, $s0
        c.RA = 2149299208;
        SoTN_main.SetRotMatrix(c, m);
        c.V0 = (uint)(short)s.ReadU16(c.S2 + 2); // lh        $v0, 0x2($s2)
        c.A0 = c.S0; // or        $a0, $zero, $s0
        // The translation is (X-128, Y-128, offset 174 value+1408), with all three read
        // sign-extended. With X at 152 this gives 24, which is 1024 minus the global read during
        // setup while offset 2 stays unchanged.
        c.V0 = c.V0 - 128; // addiu     $v0, $v0, -0x80
        s.WriteU32(c.SP + 24, c.V0); // sw        $v0, 0x18($sp)
        c.V0 = (uint)(short)s.ReadU16(c.S2 + 6); // lh        $v0, 0x6($s2)
        c.V1 = 1408; // addiu     $v1, $zero, 0x580
        s.WriteU32(c.SP + 32, c.V1); // sw        $v1, 0x20($sp)
        c.V0 = c.V0 - 128; // addiu     $v0, $v0, -0x80
        s.WriteU32(c.SP + 28, c.V0); // sw        $v0, 0x1c($sp)
        c.V0 = (uint)(short)s.ReadU16(c.S2 + 174); // lh        $v0, 0xae($s2)
        c.A1 = c.SP + 24; // addiu     $a1, $sp, 0x18
        c.V0 = c.V0 + 1408; // addiu     $v0, $v0, 0x580
        s.WriteU32(c.SP + 32, c.V0); // sw        $v0, 0x20($sp)
        c.RA = 2149299264;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0; // or        $a0, $zero, $s0
        c.RA = 2149299272;
        SoTN_main.SetTransMatrix(c, m);
        c.A2 = 2149056512; // lui       $a2, 0x8018
        c.A2 = c.A2 + 9112; // addiu     $a2, $a2, 0x2398
        c.V0 = 255; // addiu     $v0, $zero, 0xff
        // A leading 0xFF marks an empty list and skips the loop entirely. Each list ends at a 0xFF
        // byte in the place where the next record would start.
        c.V1 = s.ReadU8(c.A2); // lbu       $v1, 0x0($a2)
        c.A1 = s.ReadU32(c.S2 + 124); // lw        $a1, 0x7c($s2)
        if (c.V1 != c.V0) {
            c.T0 = 2149056512; // lui       $t0, 0x8018
            c.T0 = c.T0 + 9236; // addiu     $t0, $t0, 0x2414
            c.A3 = c.A2 + 3; // addiu     $a3, $a2, 0x3
            do {
                Interrupts.Poll(c, m);
                c.V0 = s.ReadU8(c.A2); // lbu       $v0, 0x0($a2)
                c.V0 = c.V0 & 128; // andi      $v0, $v0, 0x80
                // A byte with bit 0x80 starts a header whose next byte picks a vertex table from
                // the pointer table, at 4 bytes per entry. The stream then skips those 2 bytes.
                // The chosen table stays in S1 for all later records, including those in the quad
                // list, until another header appears.
                if (c.V0 != 0) {
                    c.V0 = s.ReadU8(c.A3 - 2); // lbu       $v0, -0x2($a3)
                    c.A3 = c.A3 + 2; // addiu     $a3, $a3, 0x2
                    c.A2 = c.A2 + 2; // addiu     $a2, $a2, 0x2
                    c.V0 = c.V0 << 2; // sll       $v0, $v0, 2
                    c.V0 = c.V0 + c.T0; // addu      $v0, $v0, $t0

                    c.S1 = s.ReadU32(c.V0); // lw        $s1, 0x0($v0)
                }
                // Triangle texture entries are 8 bytes: three u,v pairs plus a halfword stored at
                // slot offset 14.
                c.V0 = s.ReadU8(c.A2); // lbu       $v0, 0x0($a2)
                c.V1 = 2149056512; // lui       $v1, 0x8018
                c.V1 = c.V1 + 8580; // addiu     $v1, $v1, 0x2184
                c.V0 = c.V0 << 3; // sll       $v0, $v0, 3
                c.V1 = c.V0 + c.V1; // addu      $v1, $v0, $v1
                c.V0 = s.ReadU8(c.V1); // lbu       $v0, 0x0($v1)
                s.WriteU8(c.A1 + 12, (byte)c.V0); // sb        $v0, 0xc($a1)
                c.V0 = s.ReadU8(c.V1 + 1); // lbu       $v0, 0x1($v1)
                s.WriteU8(c.A1 + 13, (byte)c.V0); // sb        $v0, 0xd($a1)
                c.V0 = s.ReadU8(c.V1 + 2); // lbu       $v0, 0x2($v1)
                s.WriteU8(c.A1 + 24, (byte)c.V0); // sb        $v0, 0x18($a1)
                c.V0 = s.ReadU8(c.V1 + 3); // lbu       $v0, 0x3($v1)
                s.WriteU8(c.A1 + 25, (byte)c.V0); // sb        $v0, 0x19($a1)
                c.V0 = s.ReadU8(c.V1 + 4); // lbu       $v0, 0x4($v1)
                // A triangle record is 5 bytes: a texture index, three vertex indices, and a value
                // stored plus 64 at offset 38. After these steps A2 points at the first vertex
                // index and A3 at the record's last byte, so the other two indices sit at A3-2 and
                // A3-1.
                c.A2 = c.A2 + 1; // addiu     $a2, $a2, 0x1
                s.WriteU8(c.A1 + 36, (byte)c.V0); // sb        $v0, 0x24($a1)
                c.V0 = s.ReadU8(c.V1 + 5); // lbu       $v0, 0x5($v1)
                c.A3 = c.A3 + 1; // addiu     $a3, $a3, 0x1
                s.WriteU8(c.A1 + 37, (byte)c.V0); // sb        $v0, 0x25($a1)
                c.V1 = s.ReadU16(c.V1 + 6); // lhu       $v1, 0x6($v1)
                c.V0 = 5; // addiu     $v0, $zero, 0x5
                // Byte 7 is set to 5 for triangle slots and 4 for quad slots. Offset 50 becomes 2
                // for every slot filled this frame.
                s.WriteU8(c.A1 + 7, (byte)c.V0); // sb        $v0, 0x7($a1)
                s.WriteU16(c.A1 + 14, (ushort)c.V1); // sh        $v1, 0xe($a1)
                c.A0 = s.ReadU8(c.A2); // lbu       $a0, 0x0($a2)
                c.V1 = s.ReadU8(c.A3 - 2); // lbu       $v1, -0x2($a3)
                c.V0 = s.ReadU8(c.A3 - 1); // lbu       $v0, -0x1($a3)
                // Each vertex is 8 bytes, an XY word followed by a Z word, so index 7 is 56 bytes
                // into the table.
                c.A0 = c.A0 << 3; // sll       $a0, $a0, 3
                c.A0 = c.S1 + c.A0; // addu      $a0, $s1, $a0
                c.V1 = c.V1 << 3; // sll       $v1, $v1, 3
                c.V1 = c.S1 + c.V1; // addu      $v1, $s1, $v1
                c.V0 = c.V0 << 3; // sll       $v0, $v0, 3
                c.V0 = c.S1 + c.V0; // addu      $v0, $s1, $v0
                uint gte_vxy0 = s.ReadU32(c.A0);
                ZalriVel.Runtime.Gte.Write(0, gte_vxy0);
                uint gte_vz0 = s.ReadU32(c.A0 + 4);
                ZalriVel.Runtime.Gte.Write(1, gte_vz0);
                uint gte_vxy1 = s.ReadU32(c.V1);
                ZalriVel.Runtime.Gte.Write(2, gte_vxy1);
                uint gte_vz1 = s.ReadU32(c.V1 + 4);
                ZalriVel.Runtime.Gte.Write(3, gte_vz1);
                uint gte_vxy2 = s.ReadU32(c.V0);
                ZalriVel.Runtime.Gte.Write(4, gte_vxy2);
                uint gte_vz2 = s.ReadU32(c.V0 + 4);
                ZalriVel.Runtime.Gte.Write(5, gte_vz2);
                ZalriVel.Runtime.Gte.Rtpt(12, false);
                uint gte_sxy0 = ZalriVel.Runtime.Gte.Read(12);
                s.WriteU32(c.A1 + 8, gte_sxy0);
                uint gte_sxy1 = ZalriVel.Runtime.Gte.Read(13);
                s.WriteU32(c.A1 + 20, gte_sxy1);
                uint gte_sxy2 = ZalriVel.Runtime.Gte.Read(14);
                s.WriteU32(c.A1 + 32, gte_sxy2);
                c.V0 = 2; // addiu     $v0, $zero, 0x2
                s.WriteU16(c.A1 + 50, (ushort)c.V0); // sh        $v0, 0x32($a1)
                c.V0 = s.ReadU8(c.A3); // lbu       $v0, 0x0($a3)
                c.A2 = c.A2 + 4; // addiu     $a2, $a2, 0x4
                c.V0 = c.V0 + 64; // addiu     $v0, $v0, 0x40
                s.WriteU16(c.A1 + 38, (ushort)c.V0); // sh        $v0, 0x26($a1)
                c.V0 = 255; // addiu     $v0, $zero, 0xff
                c.V1 = s.ReadU8(c.A2); // lbu       $v1, 0x0($a2)
                // Both lists write through the same chain, so triangles fill the first slots and
                // quads the ones after. The loops never test A1 for zero, so the chain must hold
                // at least one slot per record.
                c.A1 = s.ReadU32(c.A1); // lw        $a1, 0x0($a1)
                c.A3 = c.A3 + 4; // addiu     $a3, $a3, 0x4
            } while (c.V1 != c.V0);
        }
        c.A2 = 2149056512; // lui       $a2, 0x8018
        c.A2 = c.A2 + 9168; // addiu     $a2, $a2, 0x23d0
        c.V1 = s.ReadU8(c.A2); // lbu       $v1, 0x0($a2)
        c.V0 = 255; // addiu     $v0, $zero, 0xff
        if (c.V1 != c.V0) {
            c.T0 = 2149056512; // lui       $t0, 0x8018
            c.T0 = c.T0 + 9236; // addiu     $t0, $t0, 0x2414
            c.A3 = c.A2 + 4; // addiu     $a3, $a2, 0x4
            do {
                Interrupts.Poll(c, m);
                c.V0 = s.ReadU8(c.A2); // lbu       $v0, 0x0($a2)
                c.V0 = c.V0 & 128; // andi      $v0, $v0, 0x80
                if (c.V0 != 0) {
                    c.V0 = s.ReadU8(c.A3 - 3); // lbu       $v0, -0x3($a3)
                    c.A3 = c.A3 + 2; // addiu     $a3, $a3, 0x2
                    c.A2 = c.A2 + 2; // addiu     $a2, $a2, 0x2
                    c.V0 = c.V0 << 2; // sll       $v0, $v0, 2
                    c.V0 = c.V0 + c.T0; // addu      $v0, $v0, $t0

                    c.S1 = s.ReadU32(c.V0); // lw        $s1, 0x0($v0)
                }
                c.V1 = s.ReadU8(c.A2); // lbu       $v1, 0x0($a2)
                c.A0 = 2149056512; // lui       $a0, 0x8018
                c.A0 = c.A0 + 8604; // addiu     $a0, $a0, 0x219c
                // Quad texture entries are 6 bytes, so the offset is index*6, built as
                // ((i*2)+i)*2. Index 5 lands 30 bytes in.
                c.V0 = c.V1 << 1; // sll       $v0, $v1, 1
                c.V0 = c.V0 + c.V1; // addu      $v0, $v0, $v1
                c.V0 = c.V0 << 1; // sll       $v0, $v0, 1
                c.A0 = c.V0 + c.A0; // addu      $a0, $v0, $a0
                c.V0 = s.ReadU8(c.A0); // lbu       $v0, 0x0($a0)
                // The corners take (u,v), (u+du,v), (u,v+dv) and (u+du,v+dv) from the entry's
                // first four bytes. The sums are stored as bytes and wrap, so u 200 with du 60
                // gives 4.
                s.WriteU8(c.A1 + 36, (byte)c.V0); // sb        $v0, 0x24($a1)
                s.WriteU8(c.A1 + 12, (byte)c.V0); // sb        $v0, 0xc($a1)
                c.V0 = s.ReadU8(c.A0 + 1); // lbu       $v0, 0x1($a0)
                s.WriteU8(c.A1 + 25, (byte)c.V0); // sb        $v0, 0x19($a1)
                s.WriteU8(c.A1 + 13, (byte)c.V0); // sb        $v0, 0xd($a1)
                c.V0 = s.ReadU8(c.A0); // lbu       $v0, 0x0($a0)
                c.V1 = s.ReadU8(c.A0 + 2); // lbu       $v1, 0x2($a0)
                c.A2 = c.A2 + 1; // addiu     $a2, $a2, 0x1
                c.V0 = c.V0 + c.V1; // addu      $v0, $v0, $v1
                s.WriteU8(c.A1 + 48, (byte)c.V0); // sb        $v0, 0x30($a1)
                s.WriteU8(c.A1 + 24, (byte)c.V0); // sb        $v0, 0x18($a1)
                c.V0 = s.ReadU8(c.A0 + 1); // lbu       $v0, 0x1($a0)
                c.V1 = s.ReadU8(c.A0 + 3); // lbu       $v1, 0x3($a0)
                c.A3 = c.A3 + 1; // addiu     $a3, $a3, 0x1
                c.V0 = c.V0 + c.V1; // addu      $v0, $v0, $v1
                s.WriteU8(c.A1 + 49, (byte)c.V0); // sb        $v0, 0x31($a1)
                s.WriteU8(c.A1 + 37, (byte)c.V0); // sb        $v0, 0x25($a1)
                c.V1 = s.ReadU16(c.A0 + 4); // lhu       $v1, 0x4($a0)
                c.V0 = 4; // addiu     $v0, $zero, 0x4
                s.WriteU8(c.A1 + 7, (byte)c.V0); // sb        $v0, 0x7($a1)
                s.WriteU16(c.A1 + 14, (ushort)c.V1); // sh        $v1, 0xe($a1)
                // A quad record is 6 bytes: a texture index, four vertex indices, and a value
                // stored plus 64 at offset 38.
                c.A0 = s.ReadU8(c.A2); // lbu       $a0, 0x0($a2)
                c.V1 = s.ReadU8(c.A3 - 3); // lbu       $v1, -0x3($a3)
                c.V0 = s.ReadU8(c.A3 - 2); // lbu       $v0, -0x2($a3)
                c.A0 = c.A0 << 3; // sll       $a0, $a0, 3
                c.A0 = c.S1 + c.A0; // addu      $a0, $s1, $a0
                c.V1 = c.V1 << 3; // sll       $v1, $v1, 3
                c.V1 = c.S1 + c.V1; // addu      $v1, $s1, $v1
                c.V0 = c.V0 << 3; // sll       $v0, $v0, 3
                c.V0 = c.S1 + c.V0; // addu      $v0, $s1, $v0
                uint gte_vxy0 = s.ReadU32(c.A0);
                ZalriVel.Runtime.Gte.Write(0, gte_vxy0);
                uint gte_vz0 = s.ReadU32(c.A0 + 4);
                ZalriVel.Runtime.Gte.Write(1, gte_vz0);
                uint gte_vxy1 = s.ReadU32(c.V1);
                ZalriVel.Runtime.Gte.Write(2, gte_vxy1);
                uint gte_vz1 = s.ReadU32(c.V1 + 4);
                ZalriVel.Runtime.Gte.Write(3, gte_vz1);
                uint gte_vxy2 = s.ReadU32(c.V0);
                ZalriVel.Runtime.Gte.Write(4, gte_vxy2);
                uint gte_vz2 = s.ReadU32(c.V0 + 4);
                ZalriVel.Runtime.Gte.Write(5, gte_vz2);
                ZalriVel.Runtime.Gte.Rtpt(12, false);
                uint gte_sxy0 = ZalriVel.Runtime.Gte.Read(12);
                s.WriteU32(c.A1 + 8, gte_sxy0);
                uint gte_sxy1 = ZalriVel.Runtime.Gte.Read(13);
                s.WriteU32(c.A1 + 20, gte_sxy1);
                uint gte_sxy2 = ZalriVel.Runtime.Gte.Read(14);
                s.WriteU32(c.A1 + 32, gte_sxy2);
                c.V0 = s.ReadU8(c.A3 - 1); // lbu       $v0, -0x1($a3)
                c.V0 = c.V0 << 3; // sll       $v0, $v0, 3
                c.V0 = c.S1 + c.V0; // addu      $v0, $s1, $v0
                // The fourth corner reuses input registers 0 and 1. This works only because Rtpt
                // has already consumed the first three.
                uint gte_vxy3 = s.ReadU32(c.V0);
                ZalriVel.Runtime.Gte.Write(0, gte_vxy3);
                uint gte_vz3 = s.ReadU32(c.V0 + 4);
                ZalriVel.Runtime.Gte.Write(1, gte_vz3);
                ZalriVel.Runtime.Gte.Rtps(12, false);
                c.V0 = c.A1 + 44; // addiu     $v0, $a1, 0x2c
                // A single-vertex transform leaves its result in the last screen-XY register, 14,
                // so the fourth point is read from there rather than from 12.
                uint gte_sxy3 = ZalriVel.Runtime.Gte.Read(14);
                s.WriteU32(c.V0, gte_sxy3);
                c.V1 = s.ReadU8(c.A3); // lbu       $v1, 0x0($a3)
                c.A2 = c.A2 + 5; // addiu     $a2, $a2, 0x5
                c.V0 = 2; // addiu     $v0, $zero, 0x2
                s.WriteU16(c.A1 + 50, (ushort)c.V0); // sh        $v0, 0x32($a1)
                c.V0 = 255; // addiu     $v0, $zero, 0xff
                c.V1 = c.V1 + 64; // addiu     $v1, $v1, 0x40
                s.WriteU16(c.A1 + 38, (ushort)c.V1); // sh        $v1, 0x26($a1)
                c.V1 = s.ReadU8(c.A2); // lbu       $v1, 0x0($a2)
                c.A1 = s.ReadU32(c.A1); // lw        $a1, 0x0($a1)
                c.A3 = c.A3 + 5; // addiu     $a3, $a3, 0x5
            } while (c.V1 != c.V0);
        }
        // Slots left over after both lists get 8 at offset 50 instead of 2, which marks them apart
        // from the ones filled this frame.
        if (c.A1 == 0) { c.V0 = 8; // addiu     $v0, $zero, 0x8
        } else {
            c.V0 = 8; // addiu     $v0, $zero, 0x8
            do {
                Interrupts.Poll(c, m);
                s.WriteU16(c.A1 + 50, (ushort)c.V0); // sh        $v0, 0x32($a1)
                c.A1 = s.ReadU32(c.A1); // lw        $a1, 0x0($a1)
            } while (c.A1 != 0);
        }
        c.V0 = 2147942400; // lui       $v0, 0x8007
        c.V0 = (uint)((short)s.ReadU16(c.V0 + 12430)); // lh        $v0, 0x308e($v0)
        c.V1 = 2147942400; // lui       $v1, 0x8007
        c.V1 = (uint)((short)s.ReadU16(c.V1 + 13274)); // lh        $v1, 0x33da($v1)
        c.V0 = c.V0 + c.V1; // addu      $v0, $v0, $v1
        // The backdrop is destroyed when the two signed halfwords sum to less than 256. For
        // example, 200 plus 40 gives 240 and destroys it, while a sum of 300 keeps it.
        c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0); // slti      $v0, $v0, 0x100
        if (c.V0 == 0) { goto label_return; }
        label_destroy:
        c.A0 = c.S2; // or        $a0, $zero, $s2
        c.RA = 2149300040;
        DestroyEntity_st0(c, m);
        label_return:
        c.RA = s.ReadU32(c.SP + 84); // lw        $ra, 0x54($sp)
        c.S2 = s.ReadU32(c.SP + 80); // lw        $s2, 0x50($sp)
        c.S1 = s.ReadU32(c.SP + 76); // lw        $s1, 0x4c($sp)
        c.S0 = s.ReadU32(c.SP + 72); // lw        $s0, 0x48($sp)
        c.SP = c.SP + 88;

        return;
    }
}
