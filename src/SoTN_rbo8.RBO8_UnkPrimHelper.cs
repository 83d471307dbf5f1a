/*
 * Works on a singly linked list of records, where each record's first word points to the next one
 * and byte +43 serves as a state and flag byte. RBO8_UnkPrimHelper builds a transform from fields
 * of the following record, loads it into the geometry engine and projects four corner points into
 * the current record. RBO8_UpdateAnimation steps a table of five-byte entries into four halfwords
 * of a record. The two finders and the toggler walk the list through the first word and test or
 * rewrite byte +43. The reset routines clear the following record and seed its flag bytes, and
 * RBO8_PrimDecreaseBrightness lowers the byte groups that the helper fills. Arguments arrive in A0
 * and A1 of the shared CpuContext, and results go back in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo8
{
    /// <summary>
    /// Projects the record in A0, kept in S0, through a transform built from the record its first
    /// word links to. The transform is a rotation from an eight-byte block copied from a fixed
    /// address, then X and Y rotations if byte +43 has the 32 flag, a Z rotation from link+26, a
    /// translation of (0, 0, 1024 - link+24), and scaling if the 16 flag is set. Four corners at
    /// plus or minus half of link+28 and link+30 are then projected, and their screen coordinates
    /// are stored at +8, +20, +32 and +44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_UnkPrimHelper(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // Saved registers.
        c.SP = c.SP - 144;
        // S0, S1 and S2 hold the record, the matrix buffer and the vector buffer across the
        // library calls. RA is overwritten before every call, so all four are saved at
        // SP+128..140.
        mem.WriteU32(c.SP + 128, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 140, c.RA);
        mem.WriteU32(c.SP + 136, c.S2);
        mem.WriteU32(c.SP + 132, c.S1);
        c.A1 = 2149122048u;
        c.A1 = c.A1 + 20932;
        // The left/right load and store pairs copy the two words byte-wise, so the copy to
        // SP+120..127 works whatever the alignment of the source address. That block becomes
        // RotMatrix's first argument.
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft((uint)((int)c.SP + 123), c.V0);
        mem.WriteWordRight((uint)((int)c.SP + 120), c.V0);
        mem.WriteWordLeft((uint)((int)c.SP + 127), c.V1);
        mem.WriteWordRight((uint)((int)c.SP + 124), c.V1);
        // The 8 flag of byte +43 enables an update step on the linked record before the transform
        // is built.
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 8;
        if (c.V0 == 0)
        {
            c.A1 = c.SP + 120;
        }
        else
        {
            // Link+20 and link+22 are staged at SP+18 and SP+16, so one word read at SP+16 holds
            // +22 in its low half and +20 in its high half. Adding the word at link+12 updates
            // both halves at once, and a carry out of the low half goes into the high half.
            // Example: +20 = 5, +22 = 0xFFFF and word +12 = 1 give +22 = 0 and +20 = 6.
            c.A1 = c.SP + 120;
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 20);
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 22);
            mem.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V1 = mem.ReadU32(c.V1 + 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.SP + 18);
            mem.WriteU16((uint)((int)c.V1 + 20), (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.SP + 16);
            mem.WriteU16((uint)((int)c.V1 + 22), (ushort)c.V0);
            // The word at link+8 then gains the word at link+16 as a plain 32-bit add.
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.V1 + 8);
            c.A0 = mem.ReadU32(c.V1 + 16);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32((uint)((int)c.V1 + 8), c.V0);
        }

        c.V0 = mem.ReadU32(c.S0);
        c.A0 = c.A1;
        c.V1 = mem.ReadU8(c.V0 + 42);
        c.S1 = c.SP + 88;
        // The byte at link+42 is doubled into a halfword, so 0x37 becomes 0x3737. Each halfword
        // store plus byte store fills three bytes, so +4..+6, +16..+18, +28..+30 and +40..+42 all
        // become that byte. Byte +43 is not written.
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        mem.WriteU16((uint)((int)c.S0 + 40), (ushort)c.V0);
        mem.WriteU16((uint)((int)c.S0 + 28), (ushort)c.V0);
        mem.WriteU16((uint)((int)c.S0 + 16), (ushort)c.V0);
        mem.WriteU16((uint)((int)c.S0 + 4), (ushort)c.V0);
        mem.WriteU8((uint)((int)c.S0 + 42), (byte)c.V1);
        mem.WriteU8((uint)((int)c.S0 + 30), (byte)c.V1);
        mem.WriteU8((uint)((int)c.S0 + 18), (byte)c.V1);
        mem.WriteU8((uint)((int)c.S0 + 6), (byte)c.V1);
        // SP+40..48 holds three words: 0, 0, and 1024 minus the sign-extended link+24. For link+24
        // = 200 the third word is 824, and for -200 it is 1224.
        mem.WriteU32(c.SP + 40, 0);
        mem.WriteU32(c.SP + 44, 0);
        c.V0 = mem.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24);
        c.V0 = 1024;
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.SP + 48, c.V0);
        c.RA = 2149210420u;
        // RotMatrix receives the angle block at SP+120 and the 32-byte matrix buffer at SP+88
        // (S1). Each axis rotation that follows takes an angle in A0 and the same buffer in A1.
        SoTN_main.RotMatrix(c, m);
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 32;
        // Link+44 and link+46 are sign-extended by shifting left and then arithmetically right by
        // 16. The copy at SP+34 lets the Y angle be reloaded after RotMatrixX has used the
        // registers.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = c.S1;
            mem.WriteU16(c.SP + 32, (ushort)c.A0);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16(c.V0 + 46);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 34, (ushort)c.V0);
            c.RA = 2149210484u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 34);
            c.A1 = c.S1;
            c.RA = 2149210496u;
            SoTN_main.RotMatrixY(c, m);
        }
        
        // The Z rotation is always applied, and always after the optional X and Y rotations, so
        // reordering these calls changes the matrix.
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 26);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.SP + 36, (ushort)c.V0);
        c.RA = 2149210528u;
        SoTN_main.RotMatrixZ(c, m);
        // TransMatrix is given the matrix and the vector at SP+40 (S2) that was filled above.
        c.A0 = c.S1;
        c.S2 = c.SP + 40;
        c.A1 = c.S2;
        c.RA = 2149210544u;
        SoTN_main.TransMatrix(c, m);
        // With the 16 flag set, the same vector slots are reused as the ScaleMatrix input
        // (link+32, link+34, 4096). This only happens after TransMatrix has run on them, so the
        // order of these two calls matters.
        c.V0 = mem.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 16;
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
            mem.WriteU32(c.SP + 40, c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
            c.V0 = 4096u;
            mem.WriteU32(c.SP + 48, c.V0);
            mem.WriteU32(c.SP + 44, c.V1);
            c.RA = 2149210612u;
            SoTN_main.ScaleMatrix(c, m);
        }
        
        // The finished matrix is loaded with a projection distance of 1024 and a screen offset
        // from the sign-extended link+20 and link+10. Link+20 therefore already includes any
        // change made by the 8-flag step.
        c.A0 = c.S1;
        c.RA = 2149210620u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149210628u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 1024u;
        c.RA = 2149210636u;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10);
        c.RA = 2149210660u;
        SoTN_main.SetGeomOffset(c, m);

        // Each corner coordinate is half of a signed halfword, rounded toward zero by adding the
        // sign bit before the arithmetic shift. For link+28 = 33 the negated x becomes -16, not
        // -17. Corners go to SP+56, 64, 72 and 80 as eight-byte blocks with z = 0 and sign pairs
        // (-,-), (+,-), (-,+), (+,+).
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 56, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 60, (ushort)0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 58, (ushort)c.V0);
        // The positive halves shift the raw halfword into the top 16 bits first, so the sign is
        // read from bit 31, giving the same rounding as the negated cases.
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 64, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 68, (ushort)0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 66, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 72, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 76, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 74, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 28);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 80, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.V0 + 30);
        mem.WriteU16(c.SP + 84, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((uint)((int)c.SP + 82), (ushort)c.V0);
        // For each corner, the block's two words go to engine data registers 0 and 1. Rtps
        // projects the point, and register 14, the most recent screen XY, is stored in turn at +8,
        // +20, +32 and +44.
        c.V0 = c.SP + 56;
        uint b = mem.ReadU32(c.V0);
        Gte.Write(0, b);
        uint e = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, e);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8;
        uint f = Gte.Read(14);
        mem.WriteU32(c.V0, f);
        c.V0 = c.SP + 64;
        uint g = mem.ReadU32(c.V0);
        Gte.Write(0, g);
        uint h = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, h);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20;
        uint i = Gte.Read(14);
        mem.WriteU32(c.V0, i);
        c.V0 = c.SP + 72;
        uint k = mem.ReadU32(c.V0);
        Gte.Write(0, k);
        uint l = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, l);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32;
        uint n = Gte.Read(14);
        mem.WriteU32(c.V0, n);
        c.V0 = c.SP + 80;
        uint p = mem.ReadU32(c.V0);
        Gte.Write(0, p);
        uint q = mem.ReadU32(c.V0 + 4);
        Gte.Write(1, q);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44;
        uint r = Gte.Read(14);
        mem.WriteU32(c.V0, r);

        // Restore saved registers.
        c.RA = mem.ReadU32(c.SP + 140);
        c.S2 = mem.ReadU32(c.SP + 136);
        c.S1 = mem.ReadU32(c.SP + 132);
        c.S0 = mem.ReadU32(c.SP + 128);
        c.SP = c.SP + 144;
    }

    /// <summary>
    /// Advances the frame state of the record in A1 using the table in A0, whose five-byte entries
    /// hold a duration byte followed by two little-endian halfwords, a base and a size. Byte +19 is
    /// the next entry index and byte +31 the remaining ticks. V0 returns 1 on an ordinary tick, 129
    /// when a new entry was loaded, and 0 when the table restarts or holds on a 255 entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_UpdateAnimation(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP = c.SP - 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        // The entry offset is index*5 masked to a byte. Index 3 gives 15, while index 52 gives 260
        // & 255 = 4, so indexes above 51 wrap.
        c.V0 = mem.ReadU8(c.A3 + 19);
        c.A2 = 0;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255;
        c.V0 = mem.ReadU8(c.A3 + 31);
        bool countDown = true;
        c.A1 = c.T0 + c.V1;
        // A new entry is only considered once the tick counter has reached 0; otherwise the
        // counter just drops by one in the tail.
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU8(c.A1);
            c.V0 = 255;
            // A duration of 0 marks the end of the table. The state restarts from entry 0, whose
            // duration is stored without the decrement, and the index becomes 1.
            if (c.V1 == 0)
            {
                mem.WriteU8((uint)((int)c.A3 + 19), (byte)0);
                mem.WriteU8((uint)((int)c.A3 + 31), (byte)0);
                c.V0 = mem.ReadU8(c.T0);
                mem.WriteU8((uint)((int)c.A3 + 31), (byte)c.V0);
                c.V0 = 0;
                // The size is stored at SP so its two bytes can be read back separately. +12 gets
                // the base, +24 the base plus the size's low byte, +36 the base plus the high byte
                // shifted up 8, and +48 the base plus the whole size. Example: base 0x2010 and
                // size 0x0818 give 0x2010, 0x2028, 0x2810 and 0x2828.
                c.A1 = mem.ReadU8(c.T0 + 4);
                c.A0 = mem.ReadU8(c.T0 + 1);
                c.A2 = mem.ReadU8(c.T0 + 3);
                c.V1 = mem.ReadU8(c.T0 + 2);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.SP, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16((uint)((int)c.A3 + 12), (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP);
                c.A1 = mem.ReadU8((uint)((int)c.A3 + 19));
                c.V1 = c.A0 + c.V1;
                mem.WriteU16((uint)((int)c.A3 + 24), (ushort)c.V1);
                c.V1 = mem.ReadU8((uint)((int)c.SP + 1));
                c.A1 = c.A1 + 1;
                mem.WriteU16((uint)((int)c.A3 + 48), (ushort)c.A2);
                mem.WriteU8((uint)((int)c.A3 + 19), (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16((uint)((int)c.A3 + 36), (ushort)c.A0);
                countDown = false;
            }
            else if (c.V1 == c.V0)
            {
                // A duration of 255 loads nothing and leaves the counter at 0, so every later call
                // lands on the same entry and the state holds.
                c.A2 = 128;
                c.V0 = 0;
                countDown = false;
            }
            else
            {
                // Any other entry is loaded the same way as entry 0, then falls through to the
                // decrement, so a duration d leaves d - 1 ticks.
                c.A2 = 128;
                c.V0 = mem.ReadU8(c.A1);
                c.A1 = c.A1 + 1;
                mem.WriteU8((uint)((int)c.A3 + 31), (byte)c.V0);
                c.V1 = mem.ReadU8(c.A1);
                c.A0 = mem.ReadU8(c.A1 + 1);
                c.A1 = c.A1 + 2;
                c.V0 = mem.ReadU8(c.A1 + 1);
                c.A1 = mem.ReadU8(c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.SP, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                mem.WriteU16((uint)((int)c.A3 + 12), (ushort)c.V1);
                c.V0 = mem.ReadU8(c.SP);
                c.A0 = mem.ReadU8((uint)((int)c.A3 + 19));
                c.V0 = c.V1 + c.V0;
                mem.WriteU16((uint)((int)c.A3 + 24), (ushort)c.V0);
                c.V0 = mem.ReadU8((uint)((int)c.SP + 1));
                c.A0 = c.A0 + 1;
                mem.WriteU16((uint)((int)c.A3 + 48), (ushort)c.A1);
                mem.WriteU8((uint)((int)c.A3 + 19), (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16((uint)((int)c.A3 + 36), (ushort)c.V1);
            }
        }

        // The decrement only runs with a counter of at least 1. A2 is 0 for a plain tick and 128
        // after a load, giving V0 = 1 or 129.
        if (countDown)
        {
            c.V0 = c.A2 | 1;
            c.V1 = mem.ReadU8(c.A3 + 31);
            c.V0 = c.V0 & 255;
            c.V1 = c.V1 - 1;
            mem.WriteU8((uint)((int)c.A3 + 31), (byte)c.V1);
        }

        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Returns in V0 the first record, following each first-word link from A0, whose byte +43 is 0.
    /// It returns 0 when A0 is 0 or no record qualifies.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_FindFirstUnkPrim(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        if (c.A0 == 0)
        {
            c.V0 = 0;
            return;

        }

        c.V0 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }

            c.V0 = c.A0;
            // A zero link ends the search with 0.
            c.A0 = mem.ReadU32(c.A0);
            if (c.A0 == 0)
            {
                break;
            }

            c.V0 = 0;
        }
        
        c.V0 = 0;
    }

    /// <summary>
    /// Returns in V0 the first record of a run of A1 (low byte) consecutive linked records whose
    /// byte +43 is all 0, or 0 if the list ends first. A count of 1 behaves like
    /// RBO8_FindFirstUnkPrim, and a count of 0 never matches, because every run starts at length 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_FindFirstUnkPrim2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        if (c.A0 == 0)
        {
            c.V0 = 0;
            return;
        }

        c.V0 = 0;
        c.T0 = c.A1 & 255;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 != 0)
            {
                c.V1 = 1;
            }
            else
            {
                c.V1 = 1;
                // V1 is the run length so far, counting this record, and A3 keeps the run's first
                // record. Only counts above 1 need the inner scan.
                c.V0 = ((int)c.V1 < (int)c.T0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 255;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Reaching the list end inside a run returns 0 at once.
                        c.A0 = mem.ReadU32(c.A0);
                        if (c.A0 == 0)
                        {
                            c.V0 = 0;
                            return;
                        }
                        
                        c.V0 = 0;
                        // A nonzero +43 breaks the run with V1 below the count, and the outer loop
                        // resumes from the record after the breaking one.
                        c.V0 = mem.ReadU8(c.A0 + 43);
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        
                        c.V1 = c.V1 + 1;
                        c.V0 = ((int)c.V1 < (int)c.A2) ? 1u : 0u;
                    }while (c.V0 != 0);
                }

                // Example: with count 3 and flags 0,0,1,0,0,0, the first run stops at the third
                // record, and the fourth record is returned.
                if (c.V1 == c.T0)
                {
                    c.V0 = c.A3;
                    return;
                }
                
                c.V0 = c.A3;
            }

            c.A0 = mem.ReadU32(c.A0);
            if (c.A0 == 0)
            {
                break;
            }

            c.V0 = 0;
        }
        
        c.V0 = 0;
    }

    /// <summary>
    /// Toggles byte +43 of the record in A0, turning 0 into 1 and any other value into 0, then
    /// walks A1 records from it. Each visited record whose +43 is 0 gets the 8 bit of halfword +50
    /// set, others have it cleared, and the next record's +43 is written as 1 after a 0 or 0
    /// otherwise, so the flags alternate. V0 returns the record after the last one visited, A0
    /// itself when A1 &lt;= 0, or 0 if the list ends first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_PrimToggleVisibility(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU8(c.A0 + 43);
        c.SP = c.SP - 8;
        if (c.V0 == 0)
        {
            c.V0 = 1;
            mem.WriteU8((uint)((int)c.A0 + 43), (byte)c.V0);
        }
        else
        {
            mem.WriteU8((uint)((int)c.A0 + 43), (byte)0);
        }

        // Example: A1 = 2 and first +43 = 1. The first record becomes 0 and gains the 8 bit, the
        // second gets 1 and loses it, and the third gets 0 and is returned.
        if ((int)c.A1 <= 0)
        {
            c.V1 = 0;
        }
        else
        {
            c.V1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                c.A2 = 0;
                // A2 is the value for the next record's +43. The mask 65527 is 0xFFF7, which
                // clears only the 8 bit.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.A0 + 50);
                    c.A2 = 1;
                    c.V0 = c.V0 | 8;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.A0 + 50);
                    c.V0 = c.V0 & 65527;
                }

                mem.WriteU16((uint)((int)c.A0 + 50), (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0);
                c.V1 = c.V1 + 1;
                // At the list end, 0 is returned and no pending flag is written.
                if (c.A0 == 0)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = 0;
                    c.SP = c.SP + 8;
                    return;
                }

                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }

                // The next record's flag is written before that record is visited, so its own +50
                // update sees the alternated value.
                mem.WriteU8((uint)((int)c.A0 + 43), (byte)c.A2);
            }

            // Leaving on the count, A0 is already the following record, which still receives the
            // alternated flag.
            mem.WriteU8((uint)((int)c.A0 + 43), (byte)c.A2);
        }

        c.V0 = c.A0;
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Clears bytes +19, +31 and +43 of the record in A0, which are RBO8_UpdateAnimation's index
    /// and counter plus the flag byte. Through the first-word link, which is reloaded before every
    /// store, it then zeroes every halfword from +8 to +34 and bytes +36, +37, +40 and +42. The
    /// link must be a valid record address. V0 is left holding it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_PrimResetNext(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU8((uint)((int)c.A0 + 19), (byte)0);
        mem.WriteU8((uint)((int)c.A0 + 31), (byte)0);
        mem.WriteU8((uint)((int)c.A0 + 43), (byte)0);
        mem.WriteU16((uint)((int)c.V0 + 20), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 22), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 10), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 8), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 14), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 12), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 18), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 16), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 24), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 26), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 28), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 30), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU8((uint)((int)c.V0 + 36), (byte)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU8((uint)((int)c.V0 + 37), (byte)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU8((uint)((int)c.V0 + 40), (byte)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU8((uint)((int)c.V0 + 42), (byte)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 32), (ushort)0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 34), (ushort)0);
    }

    /// <summary>
    /// Resets the record in A0 with RBO8_PrimResetNext. It then sets the record's +43 to 8, so
    /// RBO8_UnkPrimHelper takes its update-step branch, and sets the linked record's +43 to 1, byte
    /// +7 to 2 and halfword +50 to 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_UnkPolyFunc2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        mem.WriteU32(c.SP + 20, c.RA);
        c.S0 = c.A0;
        c.RA = 2149212008u;
        // The reset must come first because it zeroes this record's +43, which would wipe the 8
        // written next.
        RBO8_PrimResetNext(c, m);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 8;
        mem.WriteU8((uint)((int)c.S0 + 43), (byte)c.V0);
        c.V0 = 1;
        mem.WriteU8((uint)((int)c.V1 + 43), (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 2;
        mem.WriteU8((uint)((int)c.V1 + 7), (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 10;
        mem.WriteU16((uint)((int)c.V1 + 50), (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Clears +43 on the record in A0 and on its linked record, writes 8 to both records' halfword
    /// +50, and sets the linked record's byte +7 to 4. No reset call is made.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5FA8(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32(c.A0);
        c.A1 = 8;
        mem.WriteU8((uint)((int)c.A0 + 43), (byte)0);
        mem.WriteU16((uint)((int)c.A0 + 50), (ushort)c.A1);
        mem.WriteU8((uint)((int)c.V0 + 43), (byte)0);
        c.V1 = mem.ReadU32(c.A0);
        c.V0 = 4;
        mem.WriteU8((uint)((int)c.V1 + 7), (byte)c.V0);
        c.V0 = mem.ReadU32(c.A0);
        mem.WriteU16((uint)((int)c.V0 + 50), (ushort)c.A1);
        return;
    }

    /// <summary>
    /// Subtracts the byte in A1 from three bytes in each of the groups at +4, +16, +28 and +40 of
    /// the record in A0, clamping at 0. V0 is 1 if any byte was at least the amount, and 0 if every
    /// byte was below it and is now 0. Example: an amount of 8 turns 5 and 8 both into 0, but only
    /// the 8 sets the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        
        c.A2 = 0;
        c.A0 = c.A0 + 4;
        c.T0 = 0;
        c.A1 = c.A1 & 255;
        while (true)
        {
            Interrupts.Poll(c, m);
        
            c.V1 = c.A0;
            // Only three bytes per group are changed, so +7, +19, +31 and +43 keep their values.
            c.A3 = c.A0 + 3;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 - c.A1;
                // The result is tested as signed, so 3 minus 10 gives -7 and stores 0 instead of
                // wrapping to 249.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0;
                }
                else
                {
                    c.A2 = c.A2 | 1;
                }

                mem.WriteU8((uint)((int)c.V1), (byte)c.V0);
                c.V1 = c.V1 + 1;
                c.V0 = (int)c.V1 < (int)c.A3 ? 1u : 0u;
            } while (c.V0 != 0);

            c.T0 = c.T0 + 1;
            c.V0 = (int)c.T0 < 4 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }

            c.A0 = c.A0 + 12;
        }
        
        c.A0 = c.A0 + 12;
        // A2 only ever gains the 1 bit, so V0 is 0 or 1.
        c.V0 = c.A2;
    }
}
