using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_no4
{
    /// <summary>
    /// Blocking piece for the spear guard. It expects A0 to point at its own entity record and
    /// reads the record 0xBC bytes below it. Each negative offset here is that record's own field:
    /// -0xBA is its +2, -0xB6 its +6, -0xA8 its +0x14, -0x96 its +0x26 and -0x66 its +0x56.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpearGuardBlock_no4(CpuContext c, IMemory m)
    {
        var _mem = (PSMemory)m;
        // Reserves a 0x18-byte frame and saves S0 at +16 (RA goes at +20). Both are reloaded
        // before the frame is released, so callers get back the S0 they passed in.
        c.SP -= 0x18;
        _mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        /* sd                $ra, 0x14($sp) */
        _mem.WriteU32(c.SP + 20, c.RA);
        /* lhu               $v0, 0x002C($s0) */
        c.V0 = _mem.ReadU16(c.S0 + 0x2C);
        // A zero step field at 0x2C means first run. InitializeEntity takes its parameter block
        // from 0x80180BBC, then 0x3C is set to 1.
        if (c.V0 == 0)
        {
            /* lui               $a0, 0x8018 */
            c.A0 = 0x80180000;
            /* addiu             $a0, $a0, 0x0BBC */
            c.A0 = (uint)((int)c.A0 + 0x0BBC);
            /* jal               InitializeEntity */
            c.RA = 0x801DC854;
            InitializeEntity_no4(c, _mem);
            /* addiu             $v0, $zero, 0x0001 */
            c.V0 = 0x0001;
            /* sh                $v0, 0x003C($s0) */
            _mem.WriteU16(c.S0 + 0x3C, (ushort)(c.V0 & 0xFFFF));
        }
        /* lbu               $v0, 0x0048($s0) */
        c.V0 = _mem.ReadU8(c.S0 + 0x48);
        /* andi              $v0, $v0, 0x0080 */
        c.V0 = (uint)(c.V0 & 0x0080);
        // The sound plays only while the byte at 0x48 is 1..0x7F. Zero and any value with bit 0x80
        // set stay silent.
        if (c.V0 == 0)
        {
            /* lbu               $v0, 0x0048($s0) */
            c.V0 = _mem.ReadU8(c.S0 + 0x48);
            if (c.V0 != 0)
            {
                /* addiu             $a0, $zero, 0x0611 */
                c.A0 = 0x0611;
                /* jal               PlaySfxPositional */
                c.RA = 0x801DC888;
                PlaySfxPositional_no4(c, _mem);
            }
        }
        /* lhu               $v0, -0x0066($s0) */
        c.V0 = _mem.ReadU16(c.S0 - 0x66);
        /* addiu             $v1, $v0, 0xFFFD */
        c.V1 = (uint)((int)c.V0 + -3);
        /* andi              $v0, $v1, 0xFFFF */
        c.V0 = (uint)(c.V1 & 0xFFFF);
        /* sltiu             $v0, $v0, 0x002B */
        c.V0 = (uint)(c.V0 < 0x002B ? 1 : 0);
        // The index is the lower record's 0x56 minus 3, wrapped to 16 bits and clamped to 0 unless
        // below 43. For example, 3 gives 0, 45 gives 42, 46 gives 0, and 2 wraps to 0xFFFF and so
        // gives 0. Entries are 4 bytes apart, so index 42 reads 0x80182C88 + 168.
        if (c.V0 != 0)
        {
            /* andi              $v1, $v1, 0xFFFF */
            c.V1 = (uint)(c.V1 & 0xFFFF);
        }
        else
        {
            /* andi              $v1, $v1, 0xFFFF */
            c.V1 = (uint)(c.V1 & 0xFFFF);
            /* addu              $v1, $zero, $zero */
            c.V1 = 0;
            /* andi              $v1, $v1, 0xFFFF */
            c.V1 = (uint)(c.V1 & 0xFFFF);
        }
        /* sll               $v1, $v1, 2 */
        c.V1 = (uint)((int)c.V1 << 2);
        /* lui               $at, 0x8018 */
        c.At = 0x80180000;
        /* addu              $at, $at, $v1 */
        c.At = (uint)(c.At + c.V1);
        /* lhu               $v0, 0x2C88($at) */
        c.V0 = _mem.ReadU16(c.At + 0x2C88);
        /* lhu               $a0, -0x00A8($s0) */
        c.A0 = _mem.ReadU16(c.S0 - 168);
        /* sh                $v0, 0x0010($s0) */
        _mem.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
        /* lui               $at, 0x8018 */
        c.At = 0x80180000;
        /* addu              $at, $at, $v1 */
        c.At = (uint)(c.At + c.V1);
        /* lhu               $v0, 0x2C8A($at) */
        c.V0 = _mem.ReadU16(c.At + 0x2C8A);
        /* sh                $v0, 0x0012($s0) */
        _mem.WriteU16(c.S0 + 18, (ushort)(c.V0 & 0xFFFF));
        /* lui               $at, 0x8018 */
        c.At = 0x80180000;
        /* addu              $at, $at, $v1 */
        c.At = (uint)(c.At + c.V1);
        /* lbu               $v0, 0x2D34($at) */
        c.V0 = _mem.ReadU8(c.At + 0x2D34);
        /* sb                $v0, 0x0046($s0) */
        _mem.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
        /* lui               $at, 0x8018 */
        c.At = 0x80180000;
        /* addu              $at, $at, $v1 */
        c.At = (uint)(c.At + c.V1);
        /* lbu               $a1, 0x2D36($at) */
        c.A1 = _mem.ReadU8(c.At + 0x2D36);
        /* lhu               $v1, -0x00B6($s0) */
        c.V1 = _mem.ReadU16(c.S0 - 182);
        /* lhu               $v0, -0x00BA($s0) */
        c.V0 = _mem.ReadU16(c.S0 - 186);
        /* sh                $v1, 0x0006($s0) */
        _mem.WriteU16(c.S0 + 6, (ushort)(c.V1 & 0xFFFF));
        /* lhu               $v1, -0x0096($s0) */
        c.V1 = _mem.ReadU16(c.S0 - 150);
        /* sh                $a0, 0x0014($s0) */
        _mem.WriteU16(c.S0 + 20, (ushort)(c.A0 & 0xFFFF));
        /* sh                $v0, 0x0002($s0) */
        _mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        /* addiu             $v0, $zero, 0x004A */
        c.V0 = 0x004A;
        // The piece survives only while the lower record's 0x26 is 0x4A or 0x3A. Byte 0x47 is
        // written on both paths first, so it is also set on the frame the piece is destroyed.
        if (c.V1 == c.V0)
        {
            /* sb                $a1, 0x0047($s0) */
            _mem.WriteU8(c.S0 + 71, (byte)(c.A1 & 0xFF));
        }
        else
        {
            /* sb                $a1, 0x0047($s0) */
            _mem.WriteU8(c.S0 + 71, (byte)(c.A1 & 0xFF));
            /* addiu             $v0, $zero, 0x003A */
            c.V0 = 0x003A;
            if (c.V1 != c.V0)
            {
                /* or                $a0, $s0, $zero */
                c.A0 = c.S0;
                /* jal               DestroyEntity */
                c.RA = 0x801DC930;
                DestroyEntity_no4(c, _mem);
            }
        }
        /* ld                $ra, 0x14($sp) */
        c.RA = _mem.ReadU32(c.SP + 20);
        /* ld                $s0, 0x10($sp) */
        c.S0 = _mem.ReadU32(c.SP + 16);
        /* jr                $ra */
        /* addiu             $sp, $sp, 0x0018 */
        c.SP += 0x18;
        return;
    }

    /// <summary>
    /// Thrown spear, driven by the step field at 0x2C: 0 initialise, 1 check the linked entity, 2
    /// place and launch, 3 fly. Other values do nothing. The word at 0x7C is read as a pointer to a
    /// linked entity before the step is examined.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityThrownSpear_no4(CpuContext c, IMemory m)
    {
        var _mem = (PSMemory)m;
        c.SP -= 0x18;
        _mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        /* addiu             $v0, $zero, 0x0001 */
        c.V0 = 0x0001;
        /* sd                $ra, 0x14($sp) */
        _mem.WriteU32(c.SP + 20, c.RA);
        /* lhu               $v1, 0x002C($s0) */
        c.V1 = _mem.ReadU16(c.S0 + 0x2C);
        /* lw                $a0, 0x007C($s0) */
        c.A0 = _mem.ReadU32(c.S0 + 0x7C);
        // In step 1, bit 0x100 of the linked entity's word at 0x34 destroys the spear. The step
        // still advances to 2 after DestroyEntity returns.
        if (c.V1 == c.V0)
        {
            /* slti              $v0, $v1, 0x0002 */
            c.V0 = (uint)((int)c.V1 < 0x0002 ? 1 : 0);
            /* lw                $v0, 0x0034($a0) */
            c.V0 = _mem.ReadU32(c.A0 + 0x34);
            /* andi              $v0, $v0, 0x0100 */
            c.V0 = (uint)(c.V0 & 0x0100);
            if (c.V0 != 0)
            {
                /* or                $a0, $s0, $zero */
                c.A0 = c.S0;
                /* jal               DestroyEntity */
                c.RA = 0x801DC9D8;
                DestroyEntity_no4(c, _mem);
            }
            /* lhu               $v0, 0x002C($s0) */
            c.V0 = _mem.ReadU16(c.S0 + 0x2C);
            /* addiu             $v0, $v0, 0x0001 */
            c.V0 = (uint)(c.V0 + 1);
            /* sh                $v0, 0x002C($s0) */
            _mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
        }
        else
        {
            /* slti              $v0, $v1, 0x0002 */
            c.V0 = (uint)((int)c.V1 < 0x0002 ? 1 : 0);
            // The step is read unsigned, so this branch is only ever step 0. It initialises from
            // the block at 0x80180C94, sets byte 0x19 to 4 and clears the angle at 0x1E.
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    /* lui               $a0, 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu             $a0, $a0, 0x0C94 */
                    c.A0 = (uint)((int)c.A0 + 0x0C94);
                    /* jal               InitializeEntity */
                    c.RA = 0x801DC9AC;
                    InitializeEntity_no4(c, _mem);
                    /* addiu             $v0, $zero, 0x0004 */
                    c.V0 = 0x0004;
                    /* sb                $v0, 0x0019($s0) */
                    _mem.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
                    /* sh                $zero, 0x001E($s0) */
                    _mem.WriteU16(c.S0 + 30, (ushort)0);
                }
            }
            else
            {
                /* addiu             $v0, $zero, 0x0002 */
                c.V0 = 0x0002;
                // Starts 16 units above the linked entity. For example, a linked position of (100,
                // 80) gives (60, 64) when 0x14 is 0 and (140, 64) otherwise. The horizontal word
                // at 8 becomes -0x60000 or +0x60000 to match.
                if (c.V1 == c.V0)
                {
                    /* addiu             $v0, $zero, 0x0003 */
                    c.V0 = 0x0003;
                    /* lhu               $v0, 0x0002($a0) */
                    c.V0 = _mem.ReadU16(c.A0 + 0x2);
                    /* sh                $v0, 0x0002($s0) */
                    _mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
                    /* lhu               $v0, 0x0006($a0) */
                    c.V0 = _mem.ReadU16(c.A0 + 0x6);
                    /* lhu               $v1, 0x0014($s0) */
                    c.V1 = _mem.ReadU16(c.S0 + 0x14);
                    /* addiu             $v0, $v0, 0xFFF0 */
                    c.V0 = (uint)((int)c.V0 + -16);
                    // 0x14 picks the side. The spear's own +2, just copied from the linked entity,
                    // is read back before the ±40 offset is added.
                    if (c.V1 == 0)
                    {
                        /* sh                $v0, 0x0006($s0) */
                        _mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                        /* lhu               $v0, 0x0002($s0) */
                        c.V0 = _mem.ReadU16(c.S0 + 0x2);
                        /* lui               $v1, 0xFFFA */
                        c.V1 = 0xFFFA0000;
                        /* sw                $v1, 0x0008($s0) */
                        _mem.WriteU32(c.S0 + 8, c.V1);
                        /* addiu             $v0, $v0, 0xFFD8 */
                        c.V0 = (uint)((int)c.V0 + -40);
                    }
                    else
                    {
                        /* sh                $v0, 0x0006($s0) */
                        _mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                        /* lhu               $v0, 0x0002($s0) */
                        c.V0 = _mem.ReadU16(c.S0 + 0x2);
                        /* lui               $v1, 0x0006 */
                        c.V1 = 0x00060000;
                        /* sw                $v1, 0x0008($s0) */
                        _mem.WriteU32(c.S0 + 8, c.V1);
                        /* addiu             $v0, $v0, 0x0028 */
                        c.V0 = (uint)((int)c.V0 + 40);
                    }
                    /* sh                $v0, 0x0002($s0) */
                    _mem.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
                    /* addiu             $v0, $zero, 0x0036 */
                    c.V0 = 0x0036;
                    /* sh                $v0, 0x0056($s0) */
                    _mem.WriteU16(c.S0 + 86, (ushort)(c.V0 & 0xFFFF));
                    /* lhu               $v0, 0x002C($s0) */
                    c.V0 = _mem.ReadU16(c.S0 + 0x2C);
                    /* addiu             $v1, $zero, 0x0001 */
                    c.V1 = 0x0001;
                    /* sh                $v1, 0x003C($s0) */
                    _mem.WriteU16(c.S0 + 0x3C, (ushort)(c.V1 & 0xFFFF));
                    /* addiu             $v0, $v0, 0x0001 */
                    c.V0 = (uint)((int)c.V0 + 1);
                    /* sh                $v0, 0x002C($s0) */
                    _mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                }
                else
                {
                    /* addiu             $v0, $zero, 0x0003 */
                    c.V0 = 0x0003;
                    // Each frame the word at 0x0C grows by 0x400, so four frames add 0x1000.
                    // ratan2 is given the negated new value in A0 and the word at 8 in A1, and
                    // returns the flight angle in V0.
                    if (c.V1 == c.V0)
                    {
                        /* lw                $v0, 0x000C($s0) */
                        c.V0 = _mem.ReadU32(c.S0 + 0x0C);
                        /* lw                $a1, 0x0008($s0) */
                        c.A1 = _mem.ReadU32(c.S0 + 0x08);
                        /* addiu             $v0, $v0, 0x0400 */
                        c.V0 = (uint)((int)c.V0 + 0x400);
                        /* subu              $a0, $zero, $v0 */
                        c.A0 = unchecked(0u - c.V0);
                        /* sw                $v0, 0x000C($s0) */
                        _mem.WriteU32(c.S0 + 0x0C, c.V0);
                        /* jal               ratan2 */
                        c.RA = 0x801DCA64;
                        SoTN_main.ratan2(c, _mem);
                        /* lhu               $v1, 0x0014($s0) */
                        c.V1 = _mem.ReadU16(c.S0 + 0x14);
                        /* or                $a0, $v0, $zero */
                        c.A0 = c.V0;
                        // With 0x14 zero the angle is mirrored as 0x800 minus it, so 0x200 becomes
                        // 0x600. The unmirrored store is overwritten on that path.
                        if (c.V1 != 0)
                        {
                            /* sh                $a0, 0x001E($s0) */
                            _mem.WriteU16(c.S0 + 30, (ushort)(c.A0 & 0xFFFF));
                        }
                        else
                        {
                            /* sh                $a0, 0x001E($s0) */
                            _mem.WriteU16(c.S0 + 30, (ushort)(c.A0 & 0xFFFF));
                            /* addiu             $v0, $zero, 0x0800 */
                            c.V0 = 0x0800;
                            /* subu              $v0, $v0, $a0 */
                            c.V0 = (uint)(c.V0 - c.A0);
                            /* sh                $v0, 0x001E($s0) */
                            _mem.WriteU16(c.S0 + 30, (ushort)(c.V0 & 0xFFFF));
                        }
                        /* jal               MoveEntity */
                        c.RA = 0x801DCA88;
                        // Runs after the angle store, using the velocity just updated.
                        MoveEntity_no4(c, _mem);
                    }
                }
            }
        }
        /* ld                $ra, 0x14($sp) */
        c.RA = _mem.ReadU32(c.SP + 20);
        /* ld                $s0, 0x10($sp) */
        c.S0 = _mem.ReadU32(c.SP + 16);
        /* jr                $ra */
        /* addiu             $sp, $sp, 0x0018 */
        c.SP += 0x18;
        return;
    }
}
