/*
 * Entity and prim routines run on an emulated CPU: arguments arrive in A0 and A1, results leave in
 * V0, and methods that make nested calls spill callee-saved registers and RA to a stack frame
 * carved from SP in the emulated memory, setting RA before each call. Two entity updaters either
 * mirror a related entity's state or spawn a child entity. One helper builds a rotation,
 * translation and optional scale matrix and projects a quad's four corners through the Gte, and
 * another steps a frame table into a prim's countdown and coordinate fields. The remaining helpers
 * walk singly linked prim chains whose first word is the next pointer and whose byte at 0x2b is a
 * per-node flag: they find zero-flag runs, flip that flag, or clear a node and the record it links
 * to.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Gte;
using f32 = float;
using i8 = sbyte;
using u8 = byte;
using i16 = short;
using u16 = ushort;
using i32 = int;
using u32 = uint;
using i64 = long;
using u64 = ulong;

namespace Recompiled;

public static partial class SoTN_are {
    /// <summary>
    /// Updates the entity at A0 (kept in S0) by mirroring a second entity that sits 0xBC bytes
    /// below it in memory. It copies three halfwords from that entity and picks one of four 8-byte
    /// rows from a fixed table, using a signed state halfword of that entity. It destroys itself
    /// once that entity's halfword at 0x26 is no longer 0x4B.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGraveKeeperHitbox_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 0x18;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = ps.ReadU16(c.S0 + 0x2e);
        // A zero halfword at 0x2e means the entity has not been set up yet, so
        // InitializeEntity_are runs once with a fixed data address; the per-frame work below still
        // runs in the same call.
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xC78;
            c.RA = 0x801D4AE4;
            InitializeEntity_are(c, m);
        }
        // Negative offsets read the entity at S0-0xBC: -0xB6, -0xBA and -0xA8 are its fields 0x6,
        // 0x2 and 0x14, copied into the same offsets here, and -0x66 is its field 0x56.
        c.V1 = ps.ReadU16((uint)(c.S0 + -0xB6));
        c.V0 = ps.ReadU16((uint)(c.S0 + -0xBA));
        c.A0 = ps.ReadU16((uint)(c.S0 + -0xA8));
        ps.WriteU16(c.S0 + 0x6, (u16)c.V1);
        c.V1 = (uint)((i16)ps.ReadU16((uint)(c.S0 + -0x66)));
        ps.WriteU16(c.S0 + 0x14, (u16)c.A0);
        ps.WriteU16(c.S0 + 0x2, (u16)c.V0);
        // The state maps to a halfword index: 9 gives 8, 5 gives 4, 10 gives 12, and every other
        // value, negative ones included, gives 0. The comparison against 0xA is signed, so values
        // below 10 are only tested for 5 and the rest only for 10.
        c.V0 = 9;
        if (c.V1 == c.V0) {
            c.A0 = c.S0 - 0xBC;
        } else {
            c.A0 = c.S0 - 0xBC;
            c.V0 = ((int)c.V1 < 0xA) ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                if (c.V1 == c.V0) {
                    c.V0 = 4;
                    goto skip_0;
                }
                c.V0 = 4;
                c.V0 = 0;
                goto skip_0;
            }
            c.V0 = 0xA;
            if (c.V1 == c.V0) {
                c.V0 = 0xC;
                goto skip_0;
            }
            c.V0 = 0xC;
            c.V0 = 0;
            goto skip_0;
        }
        c.V0 = 8;
        // Doubling turns the index into a byte offset, so rows are 8 bytes apart: state 10 gives
        // index 12, offset 24, the fourth row. Each row yields two halfwords for fields 0x10 and
        // 0x12, and its bytes at offsets 4 and 6 go to 0x46 and 0x47.
        skip_0:
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x2DFC;
        c.V0 = c.V0 + c.V1;
        c.V1 = ps.ReadU16(c.V0);
        c.V0 = c.V0 + 0x2;
        ps.WriteU16(c.S0 + 0x10, (u16)c.V1);
        c.V1 = ps.ReadU16(c.V0);
        c.V0 = c.V0 + 0x2;
        ps.WriteU16(c.S0 + 0x12, (u16)c.V1);
        c.V1 = ps.ReadU8(c.V0);
        ps.WriteU8(c.S0 + 0x46, (u8)c.V1);
        c.V0 = ps.ReadU8(c.V0 + 0x2);
        ps.WriteU8(c.S0 + 0x47, (u8)c.V0);
        // A0 still holds the other entity's address, set in both branches above, so this check
        // reads that entity's halfword at 0x26.
        c.V1 = ps.ReadU16(c.A0 + 0x26);
        c.V0 = 0x4B;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801D4B98;
            DestroyEntity_are(c, m);
        }
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }
    /// <summary>
    /// Sets up a door entity at A0 (kept in S1) on its first call and, while its byte at 0x48 is
    /// nonzero, tries to spawn a child entity. InitializeEntity_are runs only when the halfword at
    /// 0x2c is zero, so the defaults written after it (0x3c = 1, 0x3e = 0x7FFF, 0x40 = 0, 0x46 =
    /// 0x0C, 0x47 = 0x18) are applied only at setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMistDoor_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 0x20;
        ps.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x18, c.RA);
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = ps.ReadU16(c.S1 + 0x2c);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xABC;
            c.RA = 0x801D4BE0;
            InitializeEntity_are(c, m);
            c.V0 = 1;
            ps.WriteU16(c.S1 + 0x3c, (u16)c.V0);
            c.V0 = 0x7FFF;
            ps.WriteU16(c.S1 + 0x3e, (u16)c.V0);
            c.V0 = 0xC;
            ps.WriteU8(c.S1 + 0x46, (u8)c.V0);
            c.V0 = 0x18;
            ps.WriteU16(c.S1 + 0x40, (u16)0);
            ps.WriteU8(c.S1 + 0x47, (u8)c.V0);
        }
        c.V0 = ps.ReadU8(c.S1 + 0x48);
        if (c.V0 != 0) {
            // AllocEntity_are gets a range of slots in A0 and A1, the end lying 0x1780 bytes past
            // the start, and returns a slot in V0; when it returns zero nothing else changes.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D4C24;
            AllocEntity_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 14;
            } else {
                c.A0 = 14;
                c.A1 = c.S0;
                c.RA = 0x801D4C38;
                CreateEntityFromCurrentEntity_are(c, m);
                // The child's field 0x7c receives one of two fixed addresses, chosen by whether a
                // global word is nonzero; field 0x6 is 0xB0 on both paths, written before the
                // branch.
                c.V1 = 0x80040000;
                c.V1 = ps.ReadU32((uint)(c.V1 + -0x3660));
                c.V0 = 0x80;
                ps.WriteU16(c.S0 + 0x2, (u16)c.V0);
                c.V0 = 0xB0;
                if (c.V1 == 0) {
                    ps.WriteU16(c.S0 + 0x6, (u16)c.V0);
                } else {
                    ps.WriteU16(c.S0 + 0x6, (u16)c.V0);
                    c.V0 = 0x80180000;
                    c.V0 = c.V0 + 0x2E30;
                    ps.WriteU32(c.S0 + 0x7c, c.V0);
                    goto skip_0;
                }
                c.V0 = 0x80180000;
                c.V0 = c.V0 + 0x2E1C;
                ps.WriteU32(c.S0 + 0x7c, c.V0);
                skip_0:
                c.V0 = 0x100;
                ps.WriteU16(c.S0 + 0x30, (u16)c.V0);
                // The door's halfword 0x3c, set to 1 at setup, is cleared only after a child has
                // been created.
                ps.WriteU16(c.S1 + 0x3c, (u16)0);
            }
        }
        c.RA = ps.ReadU32(c.SP + 0x18);
        c.S1 = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
        return;
    }
    /// <summary>
    /// Projects a quad centred on a position held in the record that prim A0 points to with its
    /// first word, and writes the four screen points back into the prim. Bits of the prim's flag
    /// byte at 0x2b select optional steps: 0x8 first advances the record's position, 0x20 adds X
    /// and Y rotation, and 0x10 adds scaling. The matrix is built in a stack buffer at SP+0x58
    /// (S1), loaded into the Gte, and then each corner goes through one Rtps.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 0x90;
        ps.WriteU32(c.SP + 0x80, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x8c, c.RA);
        ps.WriteU32(c.SP + 0x88, c.S2);
        ps.WriteU32(c.SP + 0x84, c.S1);
        c.A1 = 0x801B0000;
        c.A1 = c.A1 + 0x5908;
        // The left/right word pairs copy 8 bytes from a fixed address, which may be unaligned,
        // into SP+0x78; that copy is the angle vector later passed to RotMatrix. Every byte of V0
        // and V1 is overwritten, so their earlier values do not matter.
        c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0u);
        c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4u);
        ps.WriteWordLeft(c.SP + 0x7b, c.V0);
        ps.WriteWordRight(c.SP + 0x78, c.V0);
        ps.WriteWordLeft(c.SP + 0x7f, c.V1);
        ps.WriteWordRight(c.SP + 0x7c, c.V1);
        c.V0 = ps.ReadU8(c.S0 + 0x2b);
        c.V0 = c.V0 & 0x8;
        if (c.V0 == 0) {
            c.A1 = c.SP + 0x78;
            goto skip_0;
        }
        c.A1 = c.SP + 0x78;
        // The halfwords at 0x14 and 0x16 are stored at SP+0x12 and SP+0x10 and read back as one
        // 32-bit word, so on this little-endian memory 0x14 is the high half. Adding the word at
        // 0xC and splitting the sum steps that value: 5 with low half 0x8000, plus 0x8000, gives 6
        // with low half 0.
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.V0 + 0x14);
        ps.WriteU16(c.SP + 0x12, (u16)c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.V0 + 0x16);
        ps.WriteU16(c.SP + 0x10, (u16)c.V0);
        c.V1 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU32(c.SP + 0x10);
        c.V1 = ps.ReadU32(c.V1 + 0xC);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.SP + 0x10, c.V0);
        c.V1 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.SP + 0x12);
        ps.WriteU16(c.V1 + 0x14, (u16)c.V0);
        c.V1 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.SP + 0x10);
        ps.WriteU16(c.V1 + 0x16, (u16)c.V0);
        c.V1 = ps.ReadU32(c.S0);
        // The word at 0x8 is advanced by the word at 0x10 as a plain 32-bit add.
        c.V0 = ps.ReadU32(c.V1 + 0x8);
        c.A0 = ps.ReadU32(c.V1 + 0x10);
        c.V0 = c.V0 + c.A0;
        ps.WriteU32(c.V1 + 0x8, c.V0);
        skip_0:
        c.V0 = ps.ReadU32(c.S0);
        c.A0 = c.A1;
        // The record's byte at 0x2a is copied into three consecutive bytes at 0x4, 0x10, 0x1c and
        // 0x28 of the prim. These are 12-byte groups, and the word that follows each one receives
        // a projected point.
        c.V1 = ps.ReadU8(c.V0 + 0x2a);
        c.S1 = c.SP + 0x58;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        ps.WriteU16(c.S0 + 0x28, (u16)c.V0);
        ps.WriteU16(c.S0 + 0x1c, (u16)c.V0);
        ps.WriteU16(c.S0 + 0x10, (u16)c.V0);
        ps.WriteU16(c.S0 + 0x04, (u16)c.V0);
        ps.WriteU8(c.S0 + 0x2a, (u8)c.V1);
        ps.WriteU8(c.S0 + 0x1e, (u8)c.V1);
        ps.WriteU8(c.S0 + 0x12, (u8)c.V1);
        ps.WriteU8(c.S0 + 0x06, (u8)c.V1);
        // The translation vector at SP+0x28 is (0, 0, 0x400 minus the record's signed halfword at
        // 0x18). TransMatrix consumes it before the scale branch reuses the same three words.
        ps.WriteU32(c.SP + 0x28, 0);
        ps.WriteU32(c.SP + 0x2c, 0);
        c.V0 = ps.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)((i16)ps.ReadU16(c.V0 + 0x18));
        c.V0 = 0x400;
        c.V0 = c.V0 - c.V1;
        ps.WriteU32(c.SP + 0x30, c.V0);
        c.RA = 0x801D4DC0;
        SoTN_main.RotMatrix(c, m);
        c.V0 = ps.ReadU8(c.S0 + 0x2b);
        c.V0 = c.V0 & 0x20;
        // RotMatrixX and RotMatrixY take their angles as sign-extended halfwords from the record's
        // 0x2c and 0x2e and modify the matrix at S1 in place.
        if (c.V0 != 0) {
            c.V0 = ps.ReadU32(c.S0);
            c.A0 = ps.ReadU16(c.V0 + 0x2c);
            c.A1 = c.S1;
            ps.WriteU16(c.SP + 0x20, (u16)c.A0);
            c.V0 = ps.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = ps.ReadU16(c.V0 + 0x2e);
            c.A0 = (uint)((i32)c.A0 >> 16);
            ps.WriteU16(c.SP + 0x22, (u16)c.V0);
            c.RA = 0x801D4E00;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)((i16)ps.ReadU16(c.SP + 0x22));
            c.A1 = c.S1;
            c.RA = 0x801D4E0C;
            SoTN_main.RotMatrixY(c, m);
        }
        // Z rotation is applied on every path, after the optional X and Y rotations, so the order
        // of composition stays fixed.
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.V0 + 0x1a);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((i32)c.A0 >> 16);
        ps.WriteU16(c.SP + 0x24, (u16)c.V0);
        c.RA = 0x801D4E2C;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 0x28;
        c.A1 = c.S2;
        c.RA = 0x801D4E3C;
        SoTN_main.TransMatrix(c, m);
        // Scaling reuses SP+0x28 as (signed 0x20, signed 0x22, 0x1000). Because TransMatrix has
        // already run, overwriting the translation here does not change it.
        c.V0 = ps.ReadU8(c.S0 + 0x2b);
        c.V0 = c.V0 & 0x10;
        if (c.V0 == 0) {
            c.A0 = c.S1;
            goto skip_1;
        }
        c.A0 = c.S1;
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = (uint)((i16)ps.ReadU16(c.V0 + 0x20));
        ps.WriteU32(c.SP + 0x28, c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.A1 = c.S2;
        c.V1 = (uint)((i16)ps.ReadU16(c.V0 + 0x22));
        c.V0 = 0x1000;
        ps.WriteU32(c.SP + 0x30, c.V0);
        ps.WriteU32(c.SP + 0x2c, c.V1);
        c.RA = 0x801D4E80;
        SoTN_main.ScaleMatrix(c, m);
        skip_1:
        c.A0 = c.S1;
        c.RA = 0x801D4E88;
        // The finished matrix becomes both the Gte rotation and the Gte translation. The
        // projection distance is set to 0x400, and the screen offset comes from the record's
        // signed halfwords at 0x14 and 0xA.
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801D4E90;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x400;
        c.RA = 0x801D4E98;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = ps.ReadU32(c.S0);
        c.A0 = (uint)((i16)ps.ReadU16(c.V0 + 0x14));
        c.A1 = (uint)((i16)ps.ReadU16(c.V0 + 0xA));
        c.RA = 0x801D4EB0;
        SoTN_main.SetGeomOffset(c, m);
        // Builds four vectors at SP+0x38, 0x40, 0x48 and 0x50 from width w (0x1c) and height h
        // (0x1e): (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and (w/2,h/2), each with z set to 0. Adding
        // the sign bit before the arithmetic shift halves toward zero, so w = 5 gives 2 and -2,
        // not -3.
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = (uint)((i16)ps.ReadU16(c.V0 + 0x1c));
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((i32)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x38, (u16)c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = (uint)((i16)ps.ReadU16(c.V0 + 0x1e));
        ps.WriteU16(c.SP + 0x3c, (u16)0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((i32)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x3a, (u16)c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.V0 + 0x1c);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((i32)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((i32)c.V1 >> 1);
        ps.WriteU16(c.SP + 0x40, (u16)c.V1);
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = (uint)((i16)ps.ReadU16(c.V0 + 0x1e));
        ps.WriteU16(c.SP + 0x44, (u16)0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((i32)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x42, (u16)c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = (uint)((i16)ps.ReadU16(c.V0 + 0x1c));
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((i32)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x48, (u16)c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V1 = ps.ReadU16(c.V0 + 0x1e);
        ps.WriteU16(c.SP + 0x4c, (u16)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((i32)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((i32)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x4a, (u16)c.V0);
        c.V0 = ps.ReadU32(c.S0);
        c.V0 = ps.ReadU16(c.V0 + 0x1c);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((i32)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((i32)c.V1 >> 1);
        ps.WriteU16(c.SP + 0x50, (u16)c.V1);
        c.V0 = ps.ReadU32(c.S0);
        c.V1 = ps.ReadU16(c.V0 + 0x1e);
        ps.WriteU16(c.SP + 0x54, (u16)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((i32)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((i32)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x52, (u16)c.V0);
        // Each corner is loaded into Gte vector 0 as two words (x and y, then z) and transformed
        // with Rtps. The result read from register 14 is stored at prim offsets 0x8, 0x14, 0x20
        // and 0x2C in corner order.
        c.V0 = c.SP + 0x38;
        u32 t17 = ps.ReadU32(c.V0);
        Gte.Write(0, t17);
        Gte.Write(1, ps.ReadU32(c.V0 + 0x4u));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x8;
        ps.WriteU32(c.V0, Gte.Read(14));
        c.V0 = c.SP + 0x40;
        u32 t18 = ps.ReadU32(c.V0);
        Gte.Write(0, t18);
        Gte.Write(1, ps.ReadU32(c.V0 + 0x4u));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x14;
        ps.WriteU32(c.V0, Gte.Read(14));
        c.V0 = c.SP + 0x48;
        u32 t19 = ps.ReadU32(c.V0);
        Gte.Write(0, t19);
        Gte.Write(1, ps.ReadU32(c.V0 + 0x4u));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x20;
        ps.WriteU32(c.V0, Gte.Read(14));
        c.V0 = c.SP + 0x50;
        u32 t20 = ps.ReadU32(c.V0);
        Gte.Write(0, t20);
        Gte.Write(1, ps.ReadU32(c.V0 + 0x4u));
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x2C;
        ps.WriteU32(c.V0, Gte.Read(14));
        c.RA = ps.ReadU32(c.SP + 0x8C);
        c.S2 = ps.ReadU32(c.SP + 0x88);
        c.S1 = ps.ReadU32(c.SP + 0x84);
        c.S0 = ps.ReadU32(c.SP + 0x80);
        c.SP += 0x90;
        return;
    }
    /// <summary>
    /// Advances a frame animation for prim A1 using the table at A0, whose 5-byte entries hold a
    /// duration byte, a base halfword and a size halfword. The prim's byte 0x13 is the frame index
    /// and byte 0x1f the countdown. V0 returns 1 while a frame is still counting down, 0x81 when a
    /// new frame was loaded, and 0 when the table wrapped to its start or reached an end marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.SP -= 0x8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = ps.ReadU8(c.A3 + 0x13);
        c.A2 = 0;
        // The entry offset is index*5 truncated to a byte, so it wraps past 255: index 52 gives
        // offset 4, not 260.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 0xFF;
        c.V0 = ps.ReadU8(c.A3 + 0x1f);
        // A nonzero countdown skips the table entirely; it is only decremented below, and the call
        // returns 1.
        if (c.V0 != 0) {
            c.A1 = c.T0 + c.V1;
        } else {
            c.A1 = c.T0 + c.V1;
            c.V1 = ps.ReadU8(c.A1);
            // A duration byte of 0 restarts at entry 0. A byte of 0xFF stops with the index and
            // countdown unchanged, so every later call returns 0 again. Any other value starts
            // that entry.
            if (c.V1 == 0) {
                c.V0 = 0xFF;
            } else {
                c.V0 = 0xFF;
                if (c.V1 != c.V0) {
                    c.A2 = 0x80;
                } else {
                    c.A2 = 0x80;
                    c.V0 = 0;
                    goto l_pos_0_exit;
                }
                // Loads the entry: the countdown gets its duration, 0x0C the base, 0x18 the base
                // plus the size's low byte, 0x24 the base plus the size's high byte times 256, and
                // 0x30 the base plus the whole size. Base 0x1020 with size 0x0810 gives 0x1020,
                // 0x1030, 0x1820 and 0x1830. The size is parked at SP+0 so its two bytes can be
                // read back separately.
                c.V0 = ps.ReadU8(c.A1);
                c.A1 = c.A1 + 0x1;
                ps.WriteU8(c.A3 + 0x1f, (u8)c.V0);
                c.V1 = ps.ReadU8(c.A1);
                c.A0 = ps.ReadU8(c.A1 + 0x1);
                c.A1 = c.A1 + 0x2;
                c.V0 = ps.ReadU8(c.A1 + 0x1);
                c.A1 = ps.ReadU8(c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                ps.WriteU16(c.SP + 0x0, (u16)c.A1);
                c.A1 = c.V1 + c.A1;
                ps.WriteU16(c.A3 + 0x0C, (u16)c.V1);
                c.V0 = ps.ReadU8(c.SP + 0x0);
                c.A0 = ps.ReadU8(c.A3 + 0x13);
                c.V0 = c.V1 + c.V0;
                ps.WriteU16(c.A3 + 0x18, (u16)c.V0);
                c.V0 = ps.ReadU8(c.SP + 0x1);
                c.A0 = c.A0 + 0x1;
                ps.WriteU16(c.A3 + 0x30, (u16)c.A1);
                ps.WriteU8(c.A3 + 0x13, (u8)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.A3 + 0x24, (u16)c.V1);
                goto after;
            }
            // On wrap, the index and countdown are cleared and entry 0 is loaded the same way.
            // This leaves the index at 1 and returns 0 without decrementing the new countdown.
            ps.WriteU8(c.A3 + 0x13, (u8)0);
            ps.WriteU8(c.A3 + 0x1f, (u8)0);
            c.V0 = ps.ReadU8(c.T0);
            ps.WriteU8(c.A3 + 0x1f, (u8)c.V0);
            c.V0 = 0;
            c.A1 = ps.ReadU8(c.T0 + 0x4);
            c.A0 = ps.ReadU8(c.T0 + 0x1);
            c.A2 = ps.ReadU8(c.T0 + 0x3);
            c.V1 = ps.ReadU8(c.T0 + 0x2);
            c.A1 = c.A1 << 8;
            c.A2 = c.A2 + c.A1;
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            ps.WriteU16(c.SP + 0x0, (u16)c.A2);
            c.A2 = c.A0 + c.A2;
            ps.WriteU16(c.A3 + 0x0C, (u16)c.A0);
            c.V1 = ps.ReadU8(c.SP + 0x0);
            c.A1 = ps.ReadU8(c.A3 + 0x13);
            c.V1 = c.A0 + c.V1;
            ps.WriteU16(c.A3 + 0x18, (u16)c.V1);
            c.V1 = ps.ReadU8(c.SP + 0x1);
            c.A1 = c.A1 + 0x1;
            ps.WriteU16(c.A3 + 0x30, (u16)c.A2);
            ps.WriteU8(c.A3 + 0x13, (u8)c.A1);
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            ps.WriteU16(c.A3 + 0x24, (u16)c.A0);
            goto l_pos_0_exit;
        }
        // A2 is 0 on the countdown path and 0x80 on the new-frame path, so V0 becomes 1 or 0x81.
        // The countdown decremented here includes a duration that was just loaded.
        after:
        c.V0 = c.A2 | 0x1;
        c.V1 = ps.ReadU8(c.A3 + 0x1f);
        c.V0 = c.V0 & 0xFF;
        c.V1 = c.V1 - 0x1;
        ps.WriteU8(c.A3 + 0x1f, (u8)c.V1);
        l_pos_0_exit:;
        c.SP += 0x8;
        return;
    }
    /// <summary>
    /// Walks the chain from A0 through each node's first word and returns in V0 the first node
    /// whose byte at 0x2b is zero. It returns 0 when A0 is null or the chain ends first, and
    /// interrupts are polled once per node.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        if (c.A0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        while(true) { Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.A0 + 0x2b);
            if (c.V0 == 0) {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = ps.ReadU32(c.A0);
            if (c.A0 == 0) {
                c.V0 = 0;
                goto skip_0;
            }
            c.V0 = 0;
        }
        skip_0:
        return;
    }
    /// <summary>
    /// Returns in V0 the first node that starts a run of n consecutive nodes whose byte at 0x2b is
    /// zero, n being the low byte of A1. It returns 0 when A0 is null or the chain ends first. With
    /// n of 0 no run ever matches, so the result is 0 once the chain ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        if (c.A0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.T0 = c.A1 & 0xFF;
        while(true) { Interrupts.Poll(c, m);
            // A flagged node is skipped. A zero-flag node is remembered in A3 and counted as 1;
            // when n exceeds 1, the inner loop follows links and counts further zero-flag nodes
            // until n is reached or a flagged node breaks the run.
            c.V0 = ps.ReadU8(c.A0 + 0x2b);
            if (c.V0 != 0) {
                c.V1 = 1;
            } else {
                c.V1 = 1;
                c.V0 = ((int)c.V1 < (int)c.T0) ? 1u : 0;
                if (c.V0 == 0) {
                    c.A3 = c.A0;
                } else {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 0xFF;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = ps.ReadU32(c.A0);
                        if (c.A0 == 0) {
                            c.V0 = 0;
                            goto skip_0;
                        }
                        c.V0 = 0;
                        c.V0 = ps.ReadU8(c.A0 + 0x2b);
                        if (c.V0 != 0) {
                            goto break_2;
                        }
                        c.V1 = c.V1 + 0x1;
                        c.V0 = ((int)c.V1 < (int)c.A2) ? 1u : 0;
                    } while (c.V0 != 0);
                    break_2:;
                }
                // A completed run returns its first node. After a broken run, the walk resumes
                // past the flagged node that broke it: for flags 1,0,0,1,0,0,0 and n = 3 the
                // result is the fifth node.
                if (c.V1 == c.T0) {
                    c.V0 = c.A3;
                    goto skip_0;
                }
                c.V0 = c.A3;
            }
            c.A0 = ps.ReadU32(c.A0);
            if (c.A0 == 0) {
                c.V0 = 0;
                goto skip_0;
            }
            c.V0 = 0;
        }
        skip_0:
        return;
    }
    /// <summary>
    /// Flips the flag byte at 0x2b of node A0 between 0 and 1. Then, for A1 nodes starting there,
    /// it sets bit 0x8 of the halfword at 0x32 when the node's flag is zero and clears it
    /// otherwise. The next node's flag, including the one after the last node handled, is written
    /// as 1 after a set and 0 after a clear. V0 returns the node after the last one handled, or A0
    /// itself when A1 is zero or negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.V0 = ps.ReadU8(c.A0 + 0x2b);
        if (c.V0 == 0) {
            c.SP -= 0x8;
            goto skip_0;
        }
        c.SP -= 0x8;
        ps.WriteU8(c.A0 + 0x2b, (u8)0);
        goto l_2;
        l_0:;
        Interrupts.Poll(c, m);
        c.V0 = 0;
        goto end;
        skip_0:
        c.V0 = 1;
        ps.WriteU8(c.A0 + 0x2b, (u8)c.V0);
        // The count is compared as a signed value, so a negative A1 behaves like zero.
        l_2:
        if ((i32)c.A1 <= 0) {
            c.V1 = 0;
        } else {
            c.V1 = 0;
            while(true) { Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A0 + 0x2b);
                if (c.V0 == 0) {
                    c.A2 = 0;
                } else {
                    c.A2 = 0;
                    c.V0 = ps.ReadU16(c.A0 + 0x32);
                    c.V0 = c.V0 & 0xFFF7;
                    goto skip_2;
                }
                c.V0 = ps.ReadU16(c.A0 + 0x32);
                c.A2 = 1;
                c.V0 = c.V0 | 0x8;
                skip_2:
                ps.WriteU16(c.A0 + 0x32, (u16)c.V0);
                c.A0 = ps.ReadU32(c.A0);
                // Reaching the end of the chain before A1 nodes have been handled returns 0,
                // polling interrupts once on the way out.
                if (c.A0 == 0) {
                    c.V1 = c.V1 + 0x1;
                    goto l_0;
                }
                c.V1 = c.V1 + 0x1;
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                ps.WriteU8(c.A0 + 0x2b, (u8)c.A2);
            }
            ps.WriteU8(c.A0 + 0x2b, (u8)c.A2);
        }
        c.V0 = c.A0;
        end:
        c.SP += 0x8;
        return;
    }
    /// <summary>
    /// Clears node A0's bytes at 0x13, 0x1f and 0x2b, which are the frame index and countdown
    /// UpdateAnimation_are uses and the flag the chain walkers test. It then zeroes fields of the
    /// record the node's first word points to: the words at 0x8, 0xC and 0x10 as two halfwords
    /// each, the halfwords 0x14 to 0x1e, 0x20 and 0x22, and the bytes 0x24, 0x25, 0x28 and 0x2a.
    /// The link is read again before every store and is not changed. Bytes 0x2c to 0x2f, which
    /// UnkPrimHelper_are reads as X and Y angles, are left as they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimResetNext_are(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU8(c.A0 + 0x13, (u8)0);
        ps.WriteU8(c.A0 + 0x1f, (u8)0);
        ps.WriteU8(c.A0 + 0x2b, (u8)0);
        ps.WriteU16(c.V0 + 0x14, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x16, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0xA, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x8, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0xE, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0xC, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x12, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x10, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x18, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x1a, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x1c, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x1e, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU8(c.V0 + 0x24, (u8)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU8(c.V0 + 0x25, (u8)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU8(c.V0 + 0x28, (u8)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU8(c.V0 + 0x2a, (u8)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x20, (u16)0);
        c.V0 = ps.ReadU32(c.A0);
        ps.WriteU16(c.V0 + 0x22, (u16)0);
        return;
    }
}
