/*
 * Maintains a linked list of records in the memory image, in which the word at +0 of each record
 * points to the next one, and drives per-record state through it. TE5_FindFirstUnkPrim and
 * TE5_FindFirstUnkPrim2 search the list for records whose byte +43 is zero. TE5_PrimResetNext,
 * TE5_UnkPolyFunc2 and func_801DD650 prepare a record and the record it links to.
 * TE5_UnkPrimHelper then reads that linked record to build a matrix and project a rectangle's four
 * corners into four 12-byte slots of the first record. TE5_UpdateAnimation steps a frame table,
 * TE5_PrimToggleVisibility rewrites flags along a run, and TE5_PrimDecreaseBrightness lowers the
 * bytes in those same slots. The methods take arguments in the A0 and A1 registers of the shared
 * CpuContext and return results, where they have any, in V0.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Takes a record in A0, kept in S0 throughout, whose word at +0 points to a linked record
    /// holding the inputs. It builds a matrix on the stack, loads it into the geometry unit and
    /// projects four rectangle corners. The four projected words are written to the record at +8,
    /// +20, +32 and +44. The word at +0 must point to a valid record, and it is reread before every
    /// use.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_UnkPrimHelper(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 144-byte frame holds the saved S0–S2 and RA at +128..+140, an 8-byte block at +120,
        // the matrix at SP+88, a three-word vector at +40 and four 8-byte corners at +56..+87.
        c.SP -= 144;
        mem.WriteU32((c.SP + 128), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 140), c.RA);
        mem.WriteU32((c.SP + 136), c.S2);
        mem.WriteU32((c.SP + 132), c.S1);
        // Copies eight bytes from a fixed global address into SP+120 using left and right word
        // loads and stores, so neither side needs 4-byte alignment. SP+120 becomes A0 for the
        // RotMatrix call.
        c.A1 = 0x801C0000;
        c.A1 = (c.A1 - 12568) & 0xFFFFFFFF;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
        mem.WriteWordLeft((c.SP + 123), c.V0);
        mem.WriteWordRight((c.SP + 120), c.V0);
        mem.WriteWordLeft((c.SP + 127), c.V1);
        mem.WriteWordRight((c.SP + 124), c.V1);
        // Bit 0x8 of flag byte +43 enables an update of the linked record before any of its fields
        // are used for the matrix.
        c.V0 = mem.ReadU8((c.S0 + 43));
            c.V0 = c.V0 & 0x8;
        
        if (c.V0 == 0)
        {
            c.A1 = (c.SP + 120);
        }
        else
        {
            c.A1 = (c.SP + 120);
            // Halves +20 and +22 are copied to SP+18 and SP+16, so the word at SP+16 has +22 low
            // and +20 high. Adding the word at +12 and splitting the result back updates both
            // halves in one add, with any carry out of +22 passing into +20. Example: +22=0xFFFF,
            // +20=1 and +12=1 give +22=0 and +20=2.
            c.V0 = mem.ReadU32((c.S0 + 0));
            c.V0 = mem.ReadU16((c.V0 + 20));
            mem.WriteU16((c.SP + 18), (ushort)c.V0);
            c.V0 = mem.ReadU32((c.S0 + 0));
            c.V0 = mem.ReadU16((c.V0 + 22));
            mem.WriteU16((c.SP + 16), (ushort)c.V0);
            c.V1 = mem.ReadU32((c.S0 + 0));
            c.V0 = mem.ReadU32((c.SP + 16));
            c.V1 = mem.ReadU32((c.V1 + 12));
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU32((c.SP + 16), c.V0);
            c.V1 = mem.ReadU32((c.S0 + 0));
            c.V0 = mem.ReadU16((c.SP + 18));
            mem.WriteU16((c.V1 + 20), (ushort)c.V0);
            c.V1 = mem.ReadU32((c.S0 + 0));
            c.V0 = mem.ReadU16((c.SP + 16));
            mem.WriteU16((c.V1 + 22), (ushort)c.V0);
            // The word at +8 then advances by the word at +16, using a 32-bit add that wraps.
            c.V1 = mem.ReadU32((c.S0 + 0));
            c.V0 = mem.ReadU32((c.V1 + 8));
            c.A0 = mem.ReadU32((c.V1 + 16));
            c.V0 = unchecked(c.V0 + c.A0);
            mem.WriteU32((c.V1 + 8), c.V0);
        }
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.A0 = c.A1;
        // The byte b at linked +42 is written as b|b<<8 to +4, +16, +28 and +40, and as a byte to
        // +6, +18, +30 and +42. This makes bytes 4–6, 16–18, 28–30 and 40–42 all equal b; for
        // example, 0x80 fills all twelve with 0x80.
        c.V1 = mem.ReadU8((c.V0 + 42));
        c.S1 = (c.SP + 88);
        c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
        mem.WriteU16((c.S0 + 40), (ushort)c.V0);
        mem.WriteU16((c.S0 + 28), (ushort)c.V0);
        mem.WriteU16((c.S0 + 16), (ushort)c.V0);
        mem.WriteU16((c.S0 + 4), (ushort)c.V0);
        mem.WriteU8((c.S0 + 42), (byte)c.V1);
        mem.WriteU8((c.S0 + 30), (byte)c.V1);
        mem.WriteU8((c.S0 + 18), (byte)c.V1);
        mem.WriteU8((c.S0 + 6), (byte)c.V1);
        // The vector at SP+40 is 0, 0 and 0x400 minus the sign-extended half at linked +24; for
        // example, +24=0x100 gives 0x300. It is passed to TransMatrix below.
        mem.WriteU32((c.SP + 40), 0x0);
        mem.WriteU32((c.SP + 44), 0x0);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16((c.V0 + 24));
        c.V0 = 0x400;
        c.V0 = unchecked(c.V0 - c.V1);
        mem.WriteU32((c.SP + 48), c.V0);
        // RotMatrix is called with A0=SP+120 and A1=SP+88. S1 keeps SP+88 as the matrix argument
        // for every later matrix call.
        c.RA = 0x801DCFDC;
        SoTN_main.RotMatrix(c, m);
        // Bit 0x20 adds RotMatrixX and RotMatrixY calls using the sign-extended halves at linked
        // +44 and +46. Both halves are first stored at SP+32 and SP+34, and the second is reloaded
        // from the stack because A0 is not kept across the call.
        c.V0 = mem.ReadU8((c.S0 + 43));
            c.V0 = c.V0 & 0x20;
        
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32((c.S0 + 0));
            c.A0 = mem.ReadU16((c.V0 + 44));
            c.A1 = c.S1;
            mem.WriteU16((c.SP + 32), (ushort)c.A0);
            c.V0 = mem.ReadU32((c.S0 + 0));
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16((c.V0 + 46));
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16((c.SP + 34), (ushort)c.V0);
            c.RA = 0x801DD01C;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16((c.SP + 34));
            c.A1 = c.S1;
            c.RA = 0x801DD028;
            SoTN_main.RotMatrixY(c, m);
        }
        // The RotMatrixZ call always runs, using the sign-extended half at linked +26, which is
        // also stored at SP+36. TransMatrix with the SP+40 vector follows it.
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V0 = mem.ReadU16((c.V0 + 26));
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16((c.SP + 36), (ushort)c.V0);
        c.RA = 0x801DD048;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = (c.SP + 40);
        c.A1 = c.S2;
        c.RA = 0x801DD058;
        SoTN_main.TransMatrix(c, m);
        // Bit 0x10 reuses the SP+40 vector after the TransMatrix call as a scale vector. Its x and
        // y come from the sign-extended halves at linked +32 and +34, its z is fixed at 0x1000,
        // and it goes to ScaleMatrix with the same matrix.
        c.V0 = mem.ReadU8((c.S0 + 43));
            c.V0 = c.V0 & 0x10;
        
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32((c.S0 + 0));
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 32));
            mem.WriteU32((c.SP + 40), c.V0);
            c.V0 = mem.ReadU32((c.S0 + 0));
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16((c.V0 + 34));
            c.V0 = 0x1000;
            mem.WriteU32((c.SP + 48), c.V0);
            mem.WriteU32((c.SP + 44), c.V1);
            c.RA = 0x801DD09C;
            SoTN_main.ScaleMatrix(c, m);
        }
        // The finished matrix is passed to both SetRotMatrix and SetTransMatrix, SetGeomScreen
        // gets 0x400, and SetGeomOffset gets the sign-extended halves at linked +20 and +10.
        // Because of this, the +20 update in the 0x8 branch shifts the offset used by this
        // projection.
        c.A0 = c.S1;
        c.RA = 0x801DD0A4;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801DD0AC;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x400;
        c.RA = 0x801DD0B4;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.A0 = (uint)(short)mem.ReadU16((c.V0 + 20));
        c.A1 = (uint)(short)mem.ReadU16((c.V0 + 10));
        c.RA = 0x801DD0CC;
        SoTN_main.SetGeomOffset(c, m);
        // Builds four corners from w and h, the sign-extended halves at linked +28 and +30: SP+56
        // is (-w/2,-h/2), SP+64 is (w/2,-h/2), SP+72 is (-w/2,h/2) and SP+80 is (w/2,h/2). Each
        // corner's z half is 0, and the fourth half is not written.
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V0 = (uint)(short)mem.ReadU16((c.V0 + 28));
        c.V0 = unchecked(0u - c.V0);
        // Adding the sign bit before the arithmetic shift makes the halving round toward zero. For
        // example, -101 gives (-101+1)>>1 = -50 and 101 gives 50, so opposite corners stay
        // symmetric.
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((c.SP + 56), (ushort)c.V0);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V0 = (uint)(short)mem.ReadU16((c.V0 + 30));
        mem.WriteU16((c.SP + 60), (ushort)0);
        c.V0 = unchecked(0u - c.V0);
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((c.SP + 58), (ushort)c.V0);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V0 = mem.ReadU16((c.V0 + 28));
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((c.SP + 64), (ushort)c.V1);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V0 = (uint)(short)mem.ReadU16((c.V0 + 30));
        mem.WriteU16((c.SP + 68), (ushort)0);
        c.V0 = unchecked(0u - c.V0);
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((c.SP + 66), (ushort)c.V0);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V0 = (uint)(short)mem.ReadU16((c.V0 + 28));
        c.V0 = unchecked(0u - c.V0);
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((c.SP + 72), (ushort)c.V0);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V1 = mem.ReadU16((c.V0 + 30));
        mem.WriteU16((c.SP + 76), (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((c.SP + 74), (ushort)c.V0);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V0 = mem.ReadU16((c.V0 + 28));
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16((c.SP + 80), (ushort)c.V1);
        c.V0 = mem.ReadU32((c.S0 + 0));
        c.V1 = mem.ReadU16((c.V0 + 30));
        mem.WriteU16((c.SP + 84), (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16((c.SP + 82), (ushort)c.V0);
        // For each corner, its two words go to Gte registers 0 and 1, Rtps runs, and the word read
        // from register 14 is stored. The four results land at a 12-byte stride, the same stride
        // as the replicated byte groups, giving one word per slot.
        c.V0 = unchecked(c.SP + 56);
        ZalriVel.Runtime.Gte.Write(0, (uint)mem.ReadU32((c.V0 + 0)));
        ZalriVel.Runtime.Gte.Write(1, (uint)mem.ReadU32((c.V0 + 4)));
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = unchecked(c.S0 + 8);
        uint projectedXy0 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, (uint)projectedXy0);
        c.V0 = unchecked(c.SP + 64);
        ZalriVel.Runtime.Gte.Write(0, (uint)mem.ReadU32((c.V0 + 0)));
        ZalriVel.Runtime.Gte.Write(1, (uint)mem.ReadU32((c.V0 + 4)));
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = unchecked(c.S0 + 20);
        uint projectedXy1 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, (uint)projectedXy1);
        c.V0 = unchecked(c.SP + 72);
        ZalriVel.Runtime.Gte.Write(0, (uint)mem.ReadU32((c.V0 + 0)));
        ZalriVel.Runtime.Gte.Write(1, (uint)mem.ReadU32((c.V0 + 4)));
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = unchecked(c.S0 + 32);
        uint projectedXy2 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, (uint)projectedXy2);
        c.V0 = unchecked(c.SP + 80);
        ZalriVel.Runtime.Gte.Write(0, (uint)mem.ReadU32((c.V0 + 0)));
        ZalriVel.Runtime.Gte.Write(1, (uint)mem.ReadU32((c.V0 + 4)));
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = unchecked(c.S0 + 44);
        uint projectedXy3 = ZalriVel.Runtime.Gte.Read(14);
        mem.WriteU32(c.V0, (uint)projectedXy3);
        c.RA = mem.ReadU32((c.SP + 140));
        c.S2 = mem.ReadU32((c.SP + 136));
        c.S1 = mem.ReadU32((c.SP + 132));
        c.S0 = mem.ReadU32((c.SP + 128));
        c.SP += 144;
        return;
    }

    /// <summary>
    /// Steps a frame table at A0 for the record at A1, using record +19 as the entry index and +31
    /// as a countdown. Each entry is 5 bytes: a duration, then two little-endian 16-bit values,
    /// base and extra. V0 is 1 while the countdown runs, 0x81 when a new entry was loaded, and 0 on
    /// an 0xFF entry or a restart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_UpdateAnimation(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 8-byte frame is scratch space: SP+0 holds extra so that its low and high bytes can
        // be reread separately.
        c.SP -= 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = mem.ReadU8((c.A3 + 19));
        c.A2 = 0x0;
        // The entry offset is the index times 5, masked to 8 bits. Index 3 gives 15, and index 52
        // would wrap to 4.
        c.V1 = c.V0 << 2;
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = unchecked(c.V1 & 0xFF);
        c.V0 = mem.ReadU8((c.A3 + 31));
        bool countDown;
        
        // A nonzero countdown skips the table. The count drops by one and V0 becomes 1, since A2
        // is still 0 on this path.
        if (c.V0 != 0)
        {
            c.A1 = unchecked(c.T0 + c.V1);
            countDown = true;
        }
        else
        {
            c.A1 = unchecked(c.T0 + c.V1);
            c.V1 = mem.ReadU8((c.A1 + 0));
            // A zero duration restarts the table. The index and countdown are cleared, the
            // countdown is reloaded from the table's first byte, bytes 1–4 are applied as entry 0
            // and the index becomes 1. V0 is 0 here, and the new count is not decremented.
            if (c.V1 == 0)
            {
                c.V0 = 0xFF;
                mem.WriteU8((c.A3 + 19), (byte)0);
                mem.WriteU8((c.A3 + 31), (byte)0);
                c.V0 = mem.ReadU8((c.T0 + 0));
                mem.WriteU8((c.A3 + 31), (byte)c.V0);
                c.V0 = 0x0;
                c.A1 = mem.ReadU8((c.T0 + 4));
                c.A0 = mem.ReadU8((c.T0 + 1));
                c.A2 = mem.ReadU8((c.T0 + 3));
                c.V1 = mem.ReadU8((c.T0 + 2));
                c.A1 = c.A1 << 8;
                c.A2 = unchecked(c.A2 + c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = unchecked(c.A0 + c.V1);
                // With b1..b4 as the entry bytes, base=b1|b2<<8 and extra=b3|b4<<8. The record
                // gets +12=base, +24=base+b3, +36=base+(b4<<8) and +48=base+extra. For example,
                // base 0x10 with b3=8 and b4=4 gives 0x10, 0x18, 0x410 and 0x418.
                mem.WriteU16((c.SP + 0), (ushort)c.A2);
                c.A2 = unchecked(c.A0 + c.A2);
                mem.WriteU16((c.A3 + 12), (ushort)c.A0);
                c.V1 = mem.ReadU8((c.SP + 0));
                c.A1 = mem.ReadU8((c.A3 + 19));
                c.V1 = unchecked(c.A0 + c.V1);
                mem.WriteU16((c.A3 + 24), (ushort)c.V1);
                c.V1 = mem.ReadU8((c.SP + 1));
                c.A1 = c.A1 + 1;
                mem.WriteU16((c.A3 + 48), (ushort)c.A2);
                mem.WriteU8((c.A3 + 19), (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = unchecked(c.A0 + c.V1);
                mem.WriteU16((c.A3 + 36), (ushort)c.A0);
                countDown = false;
            }
            else
            {
                c.V0 = 0xFF;
                // Any other duration except 0xFF loads that entry in the same way: the duration
                // goes into +31, the four fields are written and the index goes up by one. It then
                // falls through to the countdown step, so a duration of 5 is left at 4 and V0 is
                // 0x81.
                if (c.V1 != c.V0)
                {
                    c.A2 = 0x80;
                    c.V0 = mem.ReadU8((c.A1 + 0));
                    c.A1 = c.A1 + 1;
                    mem.WriteU8((c.A3 + 31), (byte)c.V0);
                    c.V1 = mem.ReadU8((c.A1 + 0));
                    c.A0 = mem.ReadU8((c.A1 + 1));
                    c.A1 = c.A1 + 2;
                    c.V0 = mem.ReadU8((c.A1 + 1));
                    c.A1 = mem.ReadU8((c.A1 + 0));
                    c.V0 = c.V0 << 8;
                    c.A1 = unchecked(c.A1 + c.V0);
                    c.A0 = c.A0 << 8;
                    c.V1 = unchecked(c.V1 + c.A0);
                    mem.WriteU16((c.SP + 0), (ushort)c.A1);
                    c.A1 = unchecked(c.V1 + c.A1);
                    mem.WriteU16((c.A3 + 12), (ushort)c.V1);
                    c.V0 = mem.ReadU8((c.SP + 0));
                    c.A0 = mem.ReadU8((c.A3 + 19));
                    c.V0 = unchecked(c.V1 + c.V0);
                    mem.WriteU16((c.A3 + 24), (ushort)c.V0);
                    c.V0 = mem.ReadU8((c.SP + 1));
                    c.A0 = c.A0 + 1;
                    mem.WriteU16((c.A3 + 48), (ushort)c.A1);
                    mem.WriteU8((c.A3 + 19), (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = unchecked(c.V1 + c.V0);
                    mem.WriteU16((c.A3 + 36), (ushort)c.V1);
                    countDown = true;
                }
                else
                {
                    // An 0xFF duration leaves the index and count unchanged and returns 0, so
                    // later calls return 0 again while +19 and +31 are not changed.
                    c.A2 = 0x80;
                    c.V0 = 0x0;
                    countDown = false;
                }
            }
        }
        if (countDown)
        {
            c.V0 = unchecked(c.A2 | 1);
            c.V1 = mem.ReadU8((c.A3 + 31));
                c.V0 = c.V0 & 255;
            c.V1 = unchecked(c.V1 - 1);
            mem.WriteU8((c.A3 + 31), (byte)c.V1);
        }
        c.SP += 8;
    }

    /// <summary>
    /// Walks the list from A0 through the word at +0 and returns in V0 the first record whose byte
    /// +43 is zero. It returns 0 when A0 is 0 or the list ends without such a record. Interrupts
    /// are polled once per record visited.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_FindFirstUnkPrim(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        if (c.A0 == 0x0)
        {
            c.V0 = 0x0;
            return;
        }
        c.V0 = 0x0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8((c.A0 + 43));
            
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = mem.ReadU32((c.A0 + 0));
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0x0;
        }
        c.V0 = 0x0;
    }

    /// <summary>
    /// Returns in V0 the first record that starts a run of A1&amp;255 consecutive records whose
    /// byte +43 is zero, or 0 if the list ends first. A count of 1 behaves like
    /// TE5_FindFirstUnkPrim, and a count of 0 never matches, so it walks the whole list and returns
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_FindFirstUnkPrim2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        if (c.A0 == 0x0)
        {
            c.V0 = 0x0;
            return;
        }
        c.V0 = 0x0;
        c.T0 = c.A1 & 255;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8((c.A0 + 43));
            if (c.V0 != 0)
            {
                c.V1 = 0x1;
            }
            else
            {
                c.V1 = 0x1;
                // V1 counts the zero-flag records found in the current run. The inner loop moves
                // through the following records until the run reaches the count or a nonzero flag
                // ends it.
                c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0u;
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
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32((c.A0 + 0));
                        // Reaching the end of the list in the middle of a run returns 0 at once,
                        // even though the run had started.
                        if (c.A0 == 0)
                        {
                            c.V0 = 0x0;
                            return;
                        }
                        c.V0 = 0x0;
                        c.V0 = mem.ReadU8((c.A0 + 43));
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 1;
                        c.V0 = (int)c.V1 < (int)c.A2 ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                // If the run fell short, A0 is left on the record whose flag ended it, and the
                // outer step moves past that record. Example with count 3 and flags 0,0,1,0,0,0:
                // the first run stops at the third record, and the search resumes at the fourth
                // record and returns it.
                if (c.V1 == c.T0)
                {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            c.A0 = mem.ReadU32((c.A0 + 0));
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0x0;
        }
        c.V0 = 0x0;
    }

    /// <summary>
    /// Flips byte +43 of the record at A0, so 0 becomes 1 and any nonzero value becomes 0. Then,
    /// for A1 records starting there, it sets bit 0x8 of the half at +50 when that record's +43 is
    /// zero and clears it otherwise. It writes 1 or 0 into the next record's +43 to match. V0 is
    /// the record after the run, or 0 if the list ends; a count of zero or less returns A0 after
    /// only the flip.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_PrimToggleVisibility(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU8((c.A0 + 43));
        if (c.V0 == 0)
        {
            c.SP -= 8;
            c.V0 = 0x1;
            mem.WriteU8((c.A0 + 43), (byte)c.V0);
        }
        else
        {
            c.SP -= 8;
            mem.WriteU8((c.A0 + 43), (byte)0);
        }
        bool reachedEnd = false;
        // The count is compared as signed, so negative values behave like zero.
        if ((int)c.A1 <= 0)
        {
            c.V1 = 0x0;
        }
        else
        {
            c.V1 = 0x0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((c.A0 + 43));
                if (c.V0 == 0)
                {
                    c.A2 = 0x0;
                    c.V0 = mem.ReadU16((c.A0 + 50));
                    c.A2 = 0x1;
                        c.V0 = c.V0 | 8;
                }
                else
                {
                    c.A2 = 0x0;
                    c.V0 = mem.ReadU16((c.A0 + 50));
                        // 65527 is 0xFFF7, which keeps every bit except 0x8.
                        c.V0 = c.V0 & 65527;
                }
                mem.WriteU16((c.A0 + 50), (ushort)c.V0);
                c.A0 = mem.ReadU32((c.A0 + 0));
                if (c.A0 == 0)
                {
                    c.V1 = c.V1 + 1;
                    reachedEnd = true;
                    break;
                }
                c.V1 = c.V1 + 1;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                // The next record's +43 is written before that record is examined, so each flag
                // decides its own bit and the flag after it. For example, a first flag flipped to
                // 1 gives bit clear and next flag 0, then bit set and the following flag 1.
                mem.WriteU8((c.A0 + 43), (byte)c.A2);
            }
            // When the count ran out before the list did, the record after the last one processed
            // still receives A2.
            if (!reachedEnd)
            {
                mem.WriteU8((c.A0 + 43), (byte)c.A2);
            }
        }
        if (reachedEnd)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 0x0;
        }
        else
        {
            c.V0 = c.A0;
        }
        c.SP += 8;
        return;
    }

    /// <summary>
    /// Clears bytes +19, +31 and +43 of the record at A0, which are the offsets TE5_UpdateAnimation
    /// uses for index and countdown, plus the flag byte. It also zeroes the linked record's halves
    /// +8 through +34 and its bytes +36, +37, +40 and +42. These cover all the linked fields
    /// TE5_UnkPrimHelper reads except +44 and +46, so a reset record projects a zero-sized
    /// rectangle. The word at +0 must point to a valid record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_PrimResetNext(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU8((c.A0 + 19), (byte)0);
        mem.WriteU8((c.A0 + 31), (byte)0);
        mem.WriteU8((c.A0 + 43), (byte)0);
        mem.WriteU16((c.V0 + 20), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 22), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 10), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 8), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 14), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 12), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 18), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 16), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 24), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 26), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 28), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 30), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU8((c.V0 + 36), (byte)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU8((c.V0 + 37), (byte)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU8((c.V0 + 40), (byte)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU8((c.V0 + 42), (byte)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 32), (ushort)0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 34), (ushort)0);
    }

    /// <summary>
    /// Resets the record at A0 and its linked record, then sets the record's +43 to 0x8. It also
    /// sets the linked record's +43 to 1, its byte +7 to 2 and its half +50 to 0xA. The reset has
    /// to come first because it clears the record's +43, which would erase the 0x8 that enables
    /// TE5_UnkPrimHelper's +20/+22 and +8 updates.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_UnkPolyFunc2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.S0);
        mem.WriteU32((c.SP + 20), c.RA);
        c.S0 = c.A0;
        c.RA = 0x801DD610;
        TE5_PrimResetNext(c, m);
        c.V1 = mem.ReadU32((c.S0 + 0));
        c.V0 = 0x8;
        mem.WriteU8((c.S0 + 43), (byte)c.V0);
        c.V0 = 0x1;
        mem.WriteU8((c.V1 + 43), (byte)c.V0);
        c.V1 = mem.ReadU32((c.S0 + 0));
        c.V0 = 0x2;
        mem.WriteU8((c.V1 + 7), (byte)c.V0);
        c.V1 = mem.ReadU32((c.S0 + 0));
        c.V0 = 0xA;
        mem.WriteU16((c.V1 + 50), (ushort)c.V0);
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Clears flag byte +43 on the record at A0 and on its linked record, sets the half +50 on both
    /// to 8, and sets the linked record's byte +7 to 4. It calls nothing, so it keeps no stack
    /// frame and leaves the other linked fields unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DD650(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32((c.A0 + 0));
        c.A1 = 0x8;
        mem.WriteU8((c.A0 + 43), (byte)0);
        mem.WriteU16((c.A0 + 50), (ushort)c.A1);
        mem.WriteU8((c.V0 + 43), (byte)0);
        c.V1 = mem.ReadU32((c.A0 + 0));
        c.V0 = 0x4;
        mem.WriteU8((c.V1 + 7), (byte)c.V0);
        c.V0 = mem.ReadU32((c.A0 + 0));
        mem.WriteU16((c.V0 + 50), (ushort)c.A1);
    }

    /// <summary>
    /// Subtracts A1 from the bytes at +4..+6, +16..+18, +28..+30 and +40..+42 of the record at A0,
    /// the groups that TE5_UnkPrimHelper fills. Each result wraps to 8 bits, and a result from 249
    /// to 255 is stored as 0. V0 is 1 if any byte ended below 249, including one that reached
    /// exactly 0, and 0 only if all twelve were zeroed this way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A2 = 0x0;
        c.A0 = c.A0 + 4;
        c.T0 = 0x0;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 3;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((c.V1 + 0));
                c.V0 = unchecked(c.V0 - c.A1);
                mem.WriteU8((c.V1 + 0), (byte)c.V0);
                c.V0 = mem.ReadU8((c.V1 + 0));
                // Example with A1=8: 5 becomes 253 and is stored as 0 without setting the flag; 20
                // becomes 12 and sets it; 8 becomes 0 and also sets it.
                c.V0 = (c.V0 < 249) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    mem.WriteU8((c.V1 + 0), (byte)0);
                }
                else
                {
                    c.A2 = c.A2 | 1;
                }
                c.V1 = c.V1 + 1;
                // The inner bound is A0+3, so each group has exactly three bytes. T0 counts four
                // groups, and A0 moves 12 bytes between them.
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
        c.V0 = c.A2 & 255;
    }
}
