/*
 * Helpers for a chain of records linked through a pointer at offset 0, with a per-record byte at
 * offset 43. FindFirstUnkPrim and FindFirstUnkPrim2 pick records by that byte,
 * PrimToggleVisibility rewrites it along the chain, and the reset and setup helpers zero or seed
 * the record linked after a given one. UnkPrimHelper reads that linked record to build rotation,
 * translation and optional scale matrices, loads them into the GTE, and projects four rectangle
 * corners into four 12-byte slots of the given record. UpdateAnimation steps a 5-byte-per-frame
 * table into the same 12-byte-spaced slots, and PrimDecreaseBrightness lowers the three bytes per
 * slot that UnkPrimHelper fills. Arguments arrive in A0 and A1, results return in V0, and every
 * loop polls interrupts on each pass.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_rcat {
    /// <summary>
    /// Takes a record in A0, kept in S0, whose offset 0 points to a second record, called the
    /// linked record here. If bit 8 of byte 43 is set, it first advances the linked record's 32-bit
    /// accumulators. It then copies the linked record's byte 42 into each slot's three bytes and
    /// builds GTE rotation, translation and screen state from the linked record's fields. Last, it
    /// projects four corners of a rectangle centered on the origin, storing each packed screen XY
    /// in the given record at 8, 20, 32 and 44.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        // The 144-byte frame holds locals at SP+16..SP+127 and the saved S0, S1, S2 and RA at
        // SP+128..SP+143.
        c.SP = c.SP - 144u;
        mem.WriteU32(c.SP + 128u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 140u, c.RA);
        mem.WriteU32(c.SP + 136u, c.S2);
        mem.WriteU32(c.SP + 132u, c.S1);
        c.A1 = 2149253120u;
        c.A1 = c.A1 - 1952u;
        // Copies 8 bytes from a fixed global address into SP+120 with left/right word pairs, which
        // work at unaligned addresses; this copy becomes the first argument to RotMatrix below.
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0u);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.SP + 123u, c.V0);
        mem.WriteWordRight(c.SP + 120u, c.V0);
        mem.WriteWordLeft(c.SP + 127u, c.V1);
        mem.WriteWordRight(c.SP + 124u, c.V1);
        c.V0 = mem.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 8u;
        if (c.V0 == 0u) {
            c.A1 = c.SP + 120u;
        } else {
            c.A1 = c.SP + 120u;
            // The halfwords at 22 and 20 are staged at SP+16 and SP+18, so the word at SP+16 reads
            // them as one 32-bit value with 22 as the low half and 20 as the high half. The 32-bit
            // value at 12 is added and the halves are written back. Example: 20=5, 22=0x8000 and a
            // step of 0x00018000 give 20=7, 22=0.
            c.V0 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.V0 + 20u);
            mem.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.V0 + 22u);
            mem.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V1 = mem.ReadU32(c.V1 + 12u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.SP + 18u);
            mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.SP + 16u);
            mem.WriteU16(c.V1 + 22u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0u);
            // Same accumulation for the plain 32-bit field at 8, stepped by the 32-bit field at
            // 16.
            c.V0 = mem.ReadU32(c.V1 + 8u);
            c.A0 = mem.ReadU32(c.V1 + 16u);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.V1 + 8u, c.V0);
        }
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.A0 = c.A1;
        c.V1 = mem.ReadU8(c.V0 + 42u);
        c.S1 = c.SP + 88u;
        // Replicates the byte into a halfword, so one 16-bit store and one byte store fill three
        // consecutive bytes in each slot at 4, 16, 28 and 40; for 0x80 the halfword is 0x8080.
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
        // SP+40..SP+51 is a three-word vector (0, 0, 1024 minus the signed halfword at 24) passed
        // to TransMatrix; SP+88 (S1) is the matrix that every later call works on.
        mem.WriteU32(c.SP + 40u, 0u);
        mem.WriteU32(c.SP + 44u, 0u);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24u);
        c.V0 = 1024u;
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.SP + 48u, c.V0);
        c.RA = 2149329536u;
        RotMatrix(c, m);
        // Bit 32 of the flag byte adds X then Y rotations from the signed halfwords at 44 and 46.
        // They come after RotMatrix and before the Z rotation, which always runs.
        c.V0 = mem.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.S0 + 0u);
            c.A0 = mem.ReadU16(c.V0 + 44u);
            c.A1 = c.S1;
            mem.WriteU16(c.SP + 32u, (ushort)c.A0);
            c.V0 = mem.ReadU32(c.S0 + 0u);
            // Shifting left 16 and then arithmetically right 16 sign-extends the halfword, so
            // 0xFFF0 becomes -16.
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16(c.V0 + 46u);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149329600u;
            RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 34u);
            c.A1 = c.S1;
            c.RA = 2149329612u;
            RotMatrixY(c, m);
        }
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.V0 + 26u);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.RA = 2149329644u;
        RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 40u;
        c.A1 = c.S2;
        c.RA = 2149329660u;
        TransMatrix(c, m);
        // Bit 16 reuses the SP+40 buffer as a scale vector: the signed halfwords at 32 and 34,
        // with 4096 as the third word. TransMatrix is called before these stores, so it runs with
        // the translation values.
        c.V0 = mem.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S0 + 0u);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
            mem.WriteU32(c.SP + 40u, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0u);
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34u);
            c.V0 = 4096u;
            mem.WriteU32(c.SP + 48u, c.V0);
            mem.WriteU32(c.SP + 44u, c.V1);
            c.RA = 2149329728u;
            ScaleMatrix(c, m);
        }
        // The finished matrix is loaded into the GTE rotation and translation state before any
        // projection below.
        c.A0 = c.S1;
        c.RA = 2149329736u;
        SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149329744u;
        SetTransMatrix(c, m);
        c.A0 = 1024u;
        c.RA = 2149329752u;
        SetGeomScreen(c, m);
        // The offset uses the signed halfword at 20, the high half updated by the bit-8 step, so
        // that step must stay ahead of this call.
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20u);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10u);
        c.RA = 2149329776u;
        SetGeomOffset(c, m);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        // Builds corner vectors at SP+56, 64, 72 and 80 from w (signed halfword at 28) and h (at
        // 30): (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and (w/2,h/2), each with z 0.
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        // Adding the sign bit before the arithmetic shift halves toward zero: -7 gives (-7+1)>>1 =
        // -3, not -4. For w=10 and h=6 the corners are (-5,-3), (5,-3), (-5,3) and (5,3).
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 56u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
        mem.WriteU16(c.SP + 60u, 0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 58u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.V0 + 28u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 64u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30u);
        mem.WriteU16(c.SP + 68u, 0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 66u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 72u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V1 = mem.ReadU16(c.V0 + 30u);
        mem.WriteU16(c.SP + 76u, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 74u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V0 = mem.ReadU16(c.V0 + 28u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 80u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0 + 0u);
        c.V1 = mem.ReadU16(c.V0 + 30u);
        mem.WriteU16(c.SP + 84u, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 82u, (ushort)c.V0);
        // Each corner goes into GTE data registers 0 and 1 (packed x,y, then z) and is transformed
        // by Rtps. Data register 14 is then stored as the packed screen XY at 8, 20, 32 or 44, 4
        // bytes after each color slot filled above.
        c.V0 = c.SP + 56u;
        uint _t0 = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, _t0);
        uint _t1 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, _t1);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8u;
        uint _t2 = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, _t2);
        c.V0 = c.SP + 64u;
        uint _t3 = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, _t3);
        uint _t4 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, _t4);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20u;
        uint _t5 = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, _t5);
        c.V0 = c.SP + 72u;
        uint _t6 = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, _t6);
        uint _t7 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, _t7);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32u;
        uint _t8 = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, _t8);
        c.V0 = c.SP + 80u;
        uint _t9 = mem.ReadU32(c.V0 + 0);
        Gte.Write(0, _t9);
        uint _t10 = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, _t10);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44u;
        uint _t11 = Gte.Read(14);
        mem.WriteU32(c.V0 + 0, _t11);
        c.RA = mem.ReadU32(c.SP + 140u);
        c.S2 = mem.ReadU32(c.SP + 136u);
        c.S1 = mem.ReadU32(c.SP + 132u);
        c.S0 = mem.ReadU32(c.SP + 128u);
        c.SP = c.SP + 144;
        return;
    }
    /// <summary>
    /// Steps a frame table at A0 for the record in A1, whose byte 19 is the frame index and byte 31
    /// the remaining count. Each frame is 5 bytes: a count, a halfword b and a halfword d, both
    /// little-endian. V0 returns 1 while the count runs down, 129 when a new frame is loaded, and 0
    /// on a 255 entry (nothing changes) or when a 0 entry restarts at frame 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        c.SP = c.SP - 8u;
        c.T0 = c.A0;
        c.A3 = c.A1;
        // The offset is index*5 kept to 8 bits, so index 3 reads bytes 15..19 but index 52 wraps
        // to offset 4.
        c.V0 = mem.ReadU8(c.A3 + 19u);
        c.A2 = 0u;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255u;
        c.V0 = mem.ReadU8(c.A3 + 31u);
        // A nonzero count skips loading and only decrements at L0.
        if (c.V0 != 0u) {
            c.A1 = c.T0 + c.V1;
        } else {
            c.A1 = c.T0 + c.V1;
            c.V1 = mem.ReadU8(c.A1 + 0u);
            if (c.V1 == 0u) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    c.A2 = 128u;
                } else {
                    c.A2 = 128u;
                    c.V0 = 0u;
                    goto L1;
                }
                // Loads count into byte 31 and writes b at 12, b plus d's low byte at 24, b plus
                // d's high byte shifted by 8 at 36, and b plus d at 48, then advances the index.
                // The sums are 16-bit, so a low-byte carry spills upward. Example: b=0x1020,
                // d=0x0810 give 0x1020, 0x1030, 0x1820 and 0x1830.
                c.V0 = mem.ReadU8(c.A1 + 0u);
                c.A1 = c.A1 + 1u;
                mem.WriteU8(c.A3 + 31u, (byte)c.V0);
                c.V1 = mem.ReadU8(c.A1 + 0u);
                c.A0 = mem.ReadU8(c.A1 + 1u);
                c.A1 = c.A1 + 2u;
                c.V0 = mem.ReadU8(c.A1 + 1u);
                c.A1 = mem.ReadU8(c.A1 + 0u);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                // Storing d at SP+0 and reading it back byte by byte splits it into its low and
                // high bytes.
                mem.WriteU16(c.SP + 0u, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                mem.WriteU16(c.A3 + 12u, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.SP + 0u);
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
                goto L0;
            }
            // A first byte of 0 clears the index and count and loads frame 0 the same way, leaving
            // the index at 1. It returns 0 without decrementing the new count.
            mem.WriteU8(c.A3 + 19u, (byte)(0));
            mem.WriteU8(c.A3 + 31u, (byte)(0));
            c.V0 = mem.ReadU8(c.T0 + 0u);
            mem.WriteU8(c.A3 + 31u, (byte)c.V0);
            c.V0 = 0u;
            c.A1 = mem.ReadU8(c.T0 + 4u);
            c.A0 = mem.ReadU8(c.T0 + 1u);
            c.A2 = mem.ReadU8(c.T0 + 3u);
            c.V1 = mem.ReadU8(c.T0 + 2u);
            c.A1 = c.A1 << 8;
            c.A2 = c.A2 + c.A1;
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.SP + 0u, (ushort)c.A2);
            c.A2 = c.A0 + c.A2;
            mem.WriteU16(c.A3 + 12u, (ushort)c.A0);
            c.V1 = mem.ReadU8(c.SP + 0u);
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
            goto L1;
        }
L0: ;
        // A loaded count of 3 returns 129 once, then 1 twice, before the next load.
        c.V0 = c.A2 | 1u;
        c.V1 = mem.ReadU8(c.A3 + 31u);
        c.V0 = c.V0 & 255u;
        c.V1 = c.V1 - 1u;
        mem.WriteU8(c.A3 + 31u, (byte)c.V1);
L1: ;
        c.SP = c.SP + 8u;
        return;
    }
    /// <summary>
    /// Walks from A0 along the offset-0 pointers and returns the first record whose byte 43 is 0.
    /// It returns 0 if A0 is 0 or no record matches.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        if (c.A0 == 0u) {
            goto L1;
        }
        c.V0 = 0u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43u);
            if (c.V0 == 0u) {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = mem.ReadU32(c.A0 + 0u);
        } while (c.A0 != 0u);
L1: ;
        c.V0 = 0u;
    }
    /// <summary>
    /// Returns the first record that starts a run of n consecutive records with byte 43 equal to 0,
    /// where n is A1's low 8 bits. It returns 0 if the chain ends first; n of 0, including 256
    /// after masking, never matches.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        if (c.A0 == 0u) {
            goto L3;
        }
        c.V0 = 0u;
        c.T0 = c.A1 & 255u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43u);
            if (c.V0 != 0u) {
                c.V1 = 1u;
            } else {
                c.V1 = 1u;
                // The run counts from 1. When a nonzero record cuts a run short, the search
                // resumes after that record. Example: n=3 and flags 0,0,1,0,0,0: the first run
                // stops at 2, the search resumes at the fourth record, and the fourth record is
                // returned.
                c.V0 = (uint) ((int) c.V1 < (int) c.T0 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A3 = c.A0;
                } else {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 255u;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32(c.A0 + 0u);
                        // Hitting the end of the chain mid-run returns 0 even though a partial run
                        // was found.
                        if (c.A0 == 0u) {
                            goto L3;
                        }
                        c.V0 = 0u;
                        c.V0 = mem.ReadU8(c.A0 + 43u);
                        if (c.V0 != 0u) {
                            break;
                        }
                        c.V1 = c.V1 + 1u;
                        c.V0 = (uint) ((int) c.V1 < (int) c.A2 ? 1 : 0);
                    } while (c.V0 != 0u);
                }
                if (c.V1 == c.T0) {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            c.A0 = mem.ReadU32(c.A0 + 0u);
        } while (c.A0 != 0u);
L3: ;
        c.V0 = 0u;
    }
    /// <summary>
    /// First flips the start record's byte 43 between 0 and 1. For A1 records from the start, bit 8
    /// of the halfword at 50 is set when byte 43 is 0 and cleared otherwise. The next record's byte
    /// 43 gets 1 if this one's was 0, else 0. The return is the record A1 steps past the start, the
    /// start when A1 ≤ 0 (signed), or 0 if the chain ends.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        c.V0 = mem.ReadU8(c.A0 + 43u);
        if (c.V0 == 0u) {
            c.SP = c.SP - 8u;
            goto L1;
        }
        c.SP = c.SP - 8u;
        mem.WriteU8(c.A0 + 43u, (byte)(0));
        goto L2;
L0: ;
        Interrupts.Poll(c, m);
        c.V0 = 0u;
        goto L6;
L1: ;
        c.V0 = 1u;
        mem.WriteU8(c.A0 + 43u, (byte)c.V0);
L2: ;
        if ((int) c.A1 <= 0) {
            c.V1 = 0u;
            c.V0 = c.A0;
            goto L6;
        }
        // Example with start byte 1 and A1=2: the start becomes 0 and gets bit 8 set, the next
        // record gets 1 and bit 8 cleared, and the record after gets 0 and is returned with its
        // halfword at 50 untouched.
        c.V1 = 0u;
L3: ;
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0 + 43u);
        if (c.V0 == 0u) {
            c.A2 = 0u;
        } else {
            c.A2 = 0u;
            c.V0 = mem.ReadU16(c.A0 + 50u);
            // 65527 is the 16-bit mask with only bit 8 clear.
            c.V0 = c.V0 & 65527u;
            goto L4;
        }
        c.V0 = mem.ReadU16(c.A0 + 50u);
        c.A2 = 1u;
        c.V0 = c.V0 | 8u;
L4: ;
        mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
        c.A0 = mem.ReadU32(c.A0 + 0u);
        if (c.A0 == 0u) {
            c.V1 = c.V1 + 1u;
            goto L0;
        }
        c.V1 = c.V1 + 1u;
        c.V0 = (uint) ((int) c.V1 < (int) c.A1 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L5;
        }
        mem.WriteU8(c.A0 + 43u, (byte)c.A2);
        goto L3;
L5: ;
        mem.WriteU8(c.A0 + 43u, (byte)c.A2);
        c.V0 = c.A0;
L6: ;
        c.SP = c.SP + 8u;
        return;
    }
    /// <summary>
    /// Clears bytes 19, 31 and 43 of the record in A0 and zeroes fields of the record linked at
    /// offset 0, read with no null check. Pairs 8/10, 12/14, 16/18 and 20/22 clear the 32-bit
    /// values UnkPrimHelper accumulates; 24 through 34 and byte 42 are also inputs it reads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrimResetNext_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU8(c.A0 + 19u, (byte)(0));
        mem.WriteU8(c.A0 + 31u, (byte)(0));
        mem.WriteU8(c.A0 + 43u, (byte)(0));
        mem.WriteU16(c.V0 + 20u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 22u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 10u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 8u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 14u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 12u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 18u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 16u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 24u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 26u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 28u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 30u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU8(c.V0 + 36u, (byte)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU8(c.V0 + 37u, (byte)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU8(c.V0 + 40u, (byte)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU8(c.V0 + 42u, (byte)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 32u, (ushort)(0));
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 34u, (ushort)(0));
    }
    /// <summary>
    /// Resets the linked record, then sets this record's byte 43 to 8, the bit that makes
    /// UnkPrimHelper advance the accumulators. Sets the linked record's byte 43 to 1, byte 7 to 2
    /// and halfword 50 to 10, which has bit 8 set. S0 carries the record pointer across the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc2_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        mem.WriteU32(c.SP + 20u, c.RA);
        c.S0 = c.A0;
        c.RA = 2149331124u;
        PrimResetNext_rcat(c, m);
        c.V1 = mem.ReadU32(c.S0 + 0u);
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 43u, (byte)c.V0);
        c.V0 = 1u;
        mem.WriteU8(c.V1 + 43u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0u);
        c.V0 = 2u;
        mem.WriteU8(c.V1 + 7u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0u);
        c.V0 = 10u;
        mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Clears byte 43 on the record and on its linked record and sets halfword 50 on both to 8. It
    /// also sets the linked record's byte 7 to 4 and runs no reset, so other fields keep their
    /// values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc0_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        c.V0 = mem.ReadU32(c.A0 + 0u);
        c.A1 = 8u;
        mem.WriteU8(c.A0 + 43u, (byte)(0));
        mem.WriteU16(c.A0 + 50u, (ushort)c.A1);
        mem.WriteU8(c.V0 + 43u, (byte)(0));
        c.V1 = mem.ReadU32(c.A0 + 0u);
        c.V0 = 4u;
        mem.WriteU8(c.V1 + 7u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.A0 + 0u);
        mem.WriteU16(c.V0 + 50u, (ushort)c.A1);
    }
    /// <summary>
    /// Subtracts A1's low 8 bits from bytes 4-6 of each slot at 4, 16, 28 and 40, clamping at 0. V0
    /// returns 1 if any byte was at least the amount, else 0. Example with amount 16: a byte of 10
    /// becomes 0 and does not count, while a byte of 16 becomes 0 and counts.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_rcat(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m; // codegen cast

        c.A2 = 0u;
        c.A0 = c.A0 + 4u;
        c.T0 = 0u;
        c.A1 = c.A1 & 255u;
        do {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 3u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.V1 + 0u);
                c.V0 = c.V0 - c.A1;
                // The byte and the amount are both 0..255, so a negative signed difference means
                // the subtraction would go below zero.
                if ((int) c.V0 < 0) {
                    c.V0 = 0u;
                } else {
                    c.A2 = c.A2 | 1u;
                }
                mem.WriteU8(c.V1 + 0u, (byte)c.V0);
                c.V1 = c.V1 + 1u;
                c.V0 = (uint) ((int) c.V1 < (int) c.A3 ? 1 : 0);
            } while (c.V0 != 0u);
            c.T0 = c.T0 + 1u;
            c.V0 = (uint) ((int) c.T0 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L0;
            }
            c.A0 = c.A0 + 12u;
        } while (true);
L0: ;
        c.A0 = c.A0 + 12u;
        c.V0 = c.A2;
        return;
    }
}
