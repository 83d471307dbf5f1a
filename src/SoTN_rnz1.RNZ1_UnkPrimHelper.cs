/*
 * Works on chains of records in emulated memory, where the word at +0x00 links to another record
 * and the byte at +0x2B is a flag field. RNZ1_UnkPrimHelper reads size, position, rotation and
 * scale fields from the linked record and loads a GTE transform from them. It then projects four
 * corner vertices into the record's coordinate slots at 0x08, 0x14, 0x20 and 0x2C, and fills the
 * colour slots at 0x04, 0x10, 0x1C and 0x28, which RNZ1_PrimDecreaseBrightness later lowers.
 * RNZ1_UpdateAnimation steps a record through a table of 5-byte entries using the index at 0x13
 * and the timer at 0x1F. The search methods and RNZ1_PrimToggleVisibility walk the chain testing
 * or rewriting byte 0x2B, and RNZ1_PrimResetNext clears the fields the others read, which
 * RNZ1_UnkPolyFunc2 does before setting new flags.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_UnkPrimHelper(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // The 0x90-byte frame saves S0, S1, S2 and RA at 0x80..0x8C and also holds an 8-byte
        // vector at 0x78, a matrix at 0x58, a translation/scale vector at 0x28 and four vertices
        // at 0x38..0x57.
        c.SP -= 0x90U;
        ps.WriteU32(c.SP + 0x80U, c.S0);
        // S0 keeps the record pointer for the whole call; the word at S0+0x00 is re-read each time
        // as the parameter record, called P below.
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x8CU, c.RA);
        ps.WriteU32(c.SP + 0x88U, c.S2);
        ps.WriteU32(c.SP + 0x84U, c.S1);
        // Eight bytes at 0x801A62A8 are copied into SP+0x78 with left/right word accesses, which
        // do not depend on alignment; that copy is the first argument later passed to RotMatrix.
        c.A1 = 0x801A0000U;
        c.A1 += 0x62A8U;
        c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3U);
        c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0U);
        c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7U);
        c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4U);
        ps.WriteWordLeft(c.SP + 0x7BU, c.V0);
        ps.WriteWordRight(c.SP + 0x78U, c.V0);
        ps.WriteWordLeft(c.SP + 0x7FU, c.V1);
        ps.WriteWordRight(c.SP + 0x7CU, c.V1);
        c.V0 = ps.ReadU8(c.S0 + 0x2BU);
        c.V0 &= 8U;
        c.A1 = c.SP + 0x78U;
        // Flag bit 0x08 enables a fixed-point step: P+0x14 (high half) and P+0x16 (low half) are
        // joined on the stack into one 32-bit value, P+0x0C is added, and the halves are written
        // back. Example: 5 and 0x8000 give 0x00058000; adding 0x00018000 yields 0x00070000, so
        // P+0x14 becomes 7 and P+0x16 becomes 0.
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU32(c.S0 + 0x00U);
            c.V0 = ps.ReadU16(c.V0 + 0x14U);
            ps.WriteU16(c.SP + 0x12U, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0 + 0x00U);
            c.V0 = ps.ReadU16(c.V0 + 0x16U);
            ps.WriteU16(c.SP + 0x10U, (ushort)c.V0);
            c.V1 = ps.ReadU32(c.S0 + 0x00U);
            c.V0 = ps.ReadU32(c.SP + 0x10U);
            c.V1 = ps.ReadU32(c.V1 + 0x0CU);
            c.V0 += c.V1;
            ps.WriteU32(c.SP + 0x10U, c.V0);
            c.V1 = ps.ReadU32(c.S0 + 0x00U);
            c.V0 = ps.ReadU16(c.SP + 0x12U);
            ps.WriteU16(c.V1 + 0x14U, (ushort)c.V0);
            c.V1 = ps.ReadU32(c.S0 + 0x00U);
            c.V0 = ps.ReadU16(c.SP + 0x10U);
            ps.WriteU16(c.V1 + 0x16U, (ushort)c.V0);
            c.V1 = ps.ReadU32(c.S0 + 0x00U);
            // The word at P+0x08 advances by P+0x10 in the same way; its upper half at P+0x0A is
            // later used as the Y screen offset.
            c.V0 = ps.ReadU32(c.V1 + 0x08U);
            c.A0 = ps.ReadU32(c.V1 + 0x10U);
            c.V0 += c.A0;
            ps.WriteU32(c.V1 + 0x08U, c.V0);
        }
        // A0 is set back to SP+0x78 here because the branch above overwrote it.
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.A0 = c.A1;
        // The byte at P+0x2A goes into the three bytes of each colour slot by one halfword and one
        // byte store, so the fourth byte of each slot, including the flag byte 0x2B, keeps its
        // value. Example: 0x40 writes the halfword 0x4040 and then the byte 0x40.
        c.V1 = ps.ReadU8(c.V0 + 0x2AU);
        c.S1 = c.SP + 0x58U;
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        ps.WriteU16(c.S0 + 0x28U, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x1CU, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x10U, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x04U, (ushort)c.V0);
        ps.WriteU8(c.S0 + 0x2AU, (byte)c.V1);
        ps.WriteU8(c.S0 + 0x1EU, (byte)c.V1);
        ps.WriteU8(c.S0 + 0x12U, (byte)c.V1);
        ps.WriteU8(c.S0 + 0x06U, (byte)c.V1);
        // The vector at SP+0x28 starts as (0, 0, 0x400 minus signed P+0x18), so P+0x18 = 0x100
        // gives a Z of 0x300; TransMatrix later receives it.
        ps.WriteU32(c.SP + 0x28U, 0U);
        ps.WriteU32(c.SP + 0x2CU, 0U);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.A1 = c.S1;
        c.V1 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x18U);
        c.V0 = 0x400U;
        c.V0 -= c.V1;
        ps.WriteU32(c.SP + 0x30U, c.V0);
        c.RA = 0x801BDE74;
        // RotMatrix gets the copied vector in A0 and the matrix buffer SP+0x58, kept in S1 for
        // every later matrix call, in A1.
        SoTN_main.RotMatrix(c, m);
        c.V0 = ps.ReadU8(c.S0 + 0x2BU);
        c.V0 &= 0x20U;
        // With flag bit 0x20 the matrix is also rotated about X by signed P+0x2C and about Y by
        // signed P+0x2E. The halfword at SP+0x22 is stored only so that it can be reloaded after
        // RotMatrixX.
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU32(c.S0 + 0x00U);
            c.A0 = ps.ReadU16(c.V0 + 0x2CU);
            c.A1 = c.S1;
            ps.WriteU16(c.SP + 0x20U, (ushort)c.A0);
            c.V0 = ps.ReadU32(c.S0 + 0x00U);
            c.A0 <<= 16;
            c.V0 = ps.ReadU16(c.V0 + 0x2EU);
            c.A0 = (uint)((int)c.A0 >> 16);
            ps.WriteU16(c.SP + 0x22U, (ushort)c.V0);
            c.RA = 0x801BDEB4;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(int)(short)ps.ReadU16(c.SP + 0x22U);
            c.A1 = c.S1;
            c.RA = 0x801BDEC0;
            SoTN_main.RotMatrixY(c, m);
        }
        // Rotation about Z by signed P+0x1A is always applied, after any X/Y rotation.
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = ps.ReadU16(c.V0 + 0x1AU);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        ps.WriteU16(c.SP + 0x24U, (ushort)c.V0);
        c.RA = 0x801BDEE0;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 0x28U;
        c.A1 = c.S2;
        c.RA = 0x801BDEF0;
        SoTN_main.TransMatrix(c, m);
        // With flag bit 0x10 the SP+0x28 vector is refilled as (P+0x20, P+0x22, 0x1000) after
        // TransMatrix has used it, and ScaleMatrix takes it as a scale. 0x1000 is 1.0 in the GTE's
        // 4.12 fixed point, so Z stays unscaled.
        c.V0 = ps.ReadU8(c.S0 + 0x2BU);
        c.V0 &= 0x10U;
        c.A0 = c.S1;
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU32(c.S0 + 0x00U);
            c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x20U);
            ps.WriteU32(c.SP + 0x28U, c.V0);
            c.V0 = ps.ReadU32(c.S0 + 0x00U);
            c.A1 = c.S2;
            c.V1 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x22U);
            c.V0 = 0x1000U;
            ps.WriteU32(c.SP + 0x30U, c.V0);
            ps.WriteU32(c.SP + 0x2CU, c.V1);
            c.RA = 0x801BDF34;
            SoTN_main.ScaleMatrix(c, m);
        }
        // The rotation, translation, projection distance 0x400 and screen offset (signed P+0x14,
        // signed P+0x0A) must all be loaded before the four Rtps steps below, which use them.
        c.A0 = c.S1;
        c.RA = 0x801BDF3C;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801BDF44;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x400U;
        c.RA = 0x801BDF4C;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.A0 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x14U);
        c.A1 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x0AU);
        c.RA = 0x801BDF64;
        SoTN_main.SetGeomOffset(c, m);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        // Half-sizes come from signed P+0x1C (w) and P+0x1E (h). Adding the sign bit before the
        // arithmetic shift rounds toward zero, so w = 7 gives -w/2 = -3 and w/2 = 3, not -4.
        c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x1CU);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x38U, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x1EU);
        ps.WriteU16(c.SP + 0x3CU, (ushort)0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x3AU, (ushort)c.V0);
        // Each vertex holds x at +0, y at +2 and z = 0 at +4: SP+0x38 is (-w/2, -h/2), SP+0x40 is
        // (w/2, -h/2), SP+0x48 is (-w/2, h/2) and SP+0x50 is (w/2, h/2). With w = 10 and h = 6
        // they are (-5,-3), (5,-3), (-5,3) and (5,3).
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = ps.ReadU16(c.V0 + 0x1CU);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 += c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16(c.SP + 0x40U, (ushort)c.V1);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x1EU);
        ps.WriteU16(c.SP + 0x44U, (ushort)0);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x42U, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 0x1CU);
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x48U, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V1 = ps.ReadU16(c.V0 + 0x1EU);
        ps.WriteU16(c.SP + 0x4CU, (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x4AU, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = ps.ReadU16(c.V0 + 0x1CU);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 += c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16(c.SP + 0x50U, (ushort)c.V1);
        c.V0 = ps.ReadU32(c.S0 + 0x00U);
        c.V1 = ps.ReadU16(c.V0 + 0x1EU);
        ps.WriteU16(c.SP + 0x54U, (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16(c.SP + 0x52U, (ushort)c.V0);
        c.V0 = c.SP + 0x38U;
        // Each vertex is loaded into GTE registers 0 and 1 and transformed with Rtps. The
        // projected X/Y read from register 14 is stored in the record at 0x08, 0x14, 0x20 and
        // 0x2C, in that vertex order.
        uint vxy0 = ps.ReadU32(c.V0 + 0x00U);
        Gte.Write(0, vxy0);
        uint vz0 = ps.ReadU32(c.V0 + 0x04U);
        Gte.Write(1, vz0);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x08U;
        uint sxy2 = Gte.Read(14);
        ps.WriteU32(c.V0 + 0x00U, sxy2);
        c.V0 = c.SP + 0x40U;
        vxy0 = ps.ReadU32(c.V0 + 0x00U);
        Gte.Write(0, vxy0);
        vz0 = ps.ReadU32(c.V0 + 0x04U);
        Gte.Write(1, vz0);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x14U;
        sxy2 = Gte.Read(14);
        ps.WriteU32(c.V0 + 0x00U, sxy2);
        c.V0 = c.SP + 0x48U;
        vxy0 = ps.ReadU32(c.V0 + 0x00U);
        Gte.Write(0, vxy0);
        vz0 = ps.ReadU32(c.V0 + 0x04U);
        Gte.Write(1, vz0);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x20U;
        sxy2 = Gte.Read(14);
        ps.WriteU32(c.V0 + 0x00U, sxy2);
        c.V0 = c.SP + 0x50U;
        vxy0 = ps.ReadU32(c.V0 + 0x00U);
        Gte.Write(0, vxy0);
        vz0 = ps.ReadU32(c.V0 + 0x04U);
        Gte.Write(1, vz0);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x2CU;
        sxy2 = Gte.Read(14);
        ps.WriteU32(c.V0 + 0x00U, sxy2);
        // The saved registers and SP are restored in the reverse of the prologue, so the caller
        // sees them unchanged.
        c.RA = ps.ReadU32(c.SP + 0x8CU);
        c.S2 = ps.ReadU32(c.SP + 0x88U);
        c.S1 = ps.ReadU32(c.SP + 0x84U);
        c.S0 = ps.ReadU32(c.SP + 0x80U);
        c.SP += 0x90U;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_UpdateAnimation(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 0x8U;
        // A0 is a table of 5-byte entries and A1 the record; record byte 0x13 is the next entry
        // index and byte 0x1F the count left on the current entry. The 8-byte frame is used only
        // as scratch at SP+0.
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = ps.ReadU8(c.A3 + 0x13U);
        c.A2 = 0U;
        // The entry offset is index * 5 cut to a byte, so index 3 gives 15 and index 52 wraps to
        // 4.
        c.V1 = c.V0 << 2;
        c.V1 += c.V0;
        c.V1 &= 0xFFU;
        c.V0 = ps.ReadU8(c.A3 + 0x1FU);
        // While the timer is non-zero no entry is read; the tail decrements the timer and returns
        // 1.
        if (c.V0 != 0)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            c.A1 = c.T0 + c.V1;
            c.V1 = ps.ReadU8(c.A1 + 0x0U);
            c.V0 = 0xFFU;
            // A zero duration restarts the animation. The index is cleared, the timer takes entry
            // 0's duration and entry 0 is applied, after which the index becomes 1. It returns 0
            // without decrementing the timer.
            if (c.V1 == 0)
            {
                ps.WriteU8(c.A3 + 0x13U, (byte)0);
                ps.WriteU8(c.A3 + 0x1FU, (byte)0);
                c.V0 = ps.ReadU8(c.T0 + 0x0U);
                ps.WriteU8(c.A3 + 0x1FU, (byte)c.V0);
                c.V0 = 0U;
                c.A1 = ps.ReadU8(c.T0 + 0x4U);
                c.A0 = ps.ReadU8(c.T0 + 0x1U);
                c.A2 = ps.ReadU8(c.T0 + 0x3U);
                c.V1 = ps.ReadU8(c.T0 + 0x2U);
                // Entry bytes 1..2 form a little-endian base B, and bytes 3..4 an offset D, split
                // into dx (low) and dy (high) through the stack. The record gets B at 0x0C, B+dx
                // at 0x18, B+dy*256 at 0x24 and B+D at 0x30, with 16-bit sums. Example: B =
                // 0x2010, D = 0x1008 gives 0x2010, 0x2018, 0x3010, 0x3018.
                c.A1 <<= 8;
                c.A2 += c.A1;
                c.V1 <<= 8;
                c.A0 += c.V1;
                ps.WriteU16(c.SP + 0x0U, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                ps.WriteU16(c.A3 + 0xCU, (ushort)c.A0);
                c.V1 = ps.ReadU8(c.SP + 0x0U);
                c.A1 = ps.ReadU8(c.A3 + 0x13U);
                c.V1 = c.A0 + c.V1;
                ps.WriteU16(c.A3 + 0x18U, (ushort)c.V1);
                c.V1 = ps.ReadU8(c.SP + 0x1U);
                c.A1 += 1U;
                ps.WriteU16(c.A3 + 0x30U, (ushort)c.A2);
                ps.WriteU8(c.A3 + 0x13U, (byte)c.A1);
                c.V1 <<= 8;
                c.A0 += c.V1;
                ps.WriteU16(c.A3 + 0x24U, (ushort)c.A0);
                c.SP += 0x8U;
                return;
            }
            c.A2 = 0x80U;
            // A duration byte of 0xFF holds the current state: nothing is written and 0 is
            // returned.
            if (c.V1 == c.V0)
            {
                c.V0 = 0U;
                c.SP += 0x8U;
                return;
            }
            // Otherwise this entry's duration becomes the timer, the same four halfwords are
            // written from its bytes 1..4, and the index advances.
            c.V0 = ps.ReadU8(c.A1 + 0x0U);
            c.A1 += 1U;
            ps.WriteU8(c.A3 + 0x1FU, (byte)c.V0);
            c.V1 = ps.ReadU8(c.A1 + 0x0U);
            c.A0 = ps.ReadU8(c.A1 + 0x1U);
            c.A1 += 2U;
            c.V0 = ps.ReadU8(c.A1 + 0x1U);
            c.A1 = ps.ReadU8(c.A1 + 0x0U);
            c.V0 <<= 8;
            c.A1 += c.V0;
            c.A0 <<= 8;
            c.V1 += c.A0;
            ps.WriteU16(c.SP + 0x0U, (ushort)c.A1);
            c.A1 = c.V1 + c.A1;
            ps.WriteU16(c.A3 + 0xCU, (ushort)c.V1);
            c.V0 = ps.ReadU8(c.SP + 0x0U);
            c.A0 = ps.ReadU8(c.A3 + 0x13U);
            c.V0 = c.V1 + c.V0;
            ps.WriteU16(c.A3 + 0x18U, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.SP + 0x1U);
            c.A0 += 1U;
            ps.WriteU16(c.A3 + 0x30U, (ushort)c.A1);
            ps.WriteU8(c.A3 + 0x13U, (byte)c.A0);
            c.V0 <<= 8;
            c.V1 += c.V0;
            ps.WriteU16(c.A3 + 0x24U, (ushort)c.V1);
        }
        // A2 is 0x80 only when an entry was just applied, giving 0x81, and 0 while counting,
        // giving 1. The timer is decremented in both cases, so a duration of 3 leaves 2 after the
        // loading call.
        c.V0 = c.A2 | 0x1U;
        c.V1 = ps.ReadU8(c.A3 + 0x1FU);
        c.V0 &= 0xFFU;
        c.V1 -= 1U;
        ps.WriteU8(c.A3 + 0x1FU, (byte)c.V1);
        c.SP += 0x8U;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_FindFirstUnkPrim(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Returns in V0 the first record, following the word at +0x00 as the link, whose byte 0x2B
        // is zero; a null head or reaching a null link returns 0.
        if (c.A0 == 0)
        {
            c.V0 = 0U;
            return;
        }
        c.V0 = 0U;
        while (true)
        {
            // Interrupts.Poll is called at the start of every pass of each loop in these methods.
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.A0 + 0x2BU);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = ps.ReadU32(c.A0 + 0x00U);
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0U;
        }
        c.V0 = 0U;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_FindFirstUnkPrim2(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        if (c.A0 == 0)
        {
            c.V0 = 0U;
            return;
        }
        c.V0 = 0U;
        // T0 is the run length n from the low byte of A1. The result is the first record of the
        // first run of n linked records whose byte 0x2B is zero, or 0 if there is none.
        c.T0 = c.A1 & 0xFFU;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.A0 + 0x2BU);
            c.V1 = 0x1U;
            if (c.V0 == 0)
            {
                // A zero byte starts a run of length 1. When n exceeds 1 the following records are
                // counted until a non-zero byte is found, n is reached, or the list ends, which
                // returns 0 at once.
                c.V0 = (int)c.V1 < (int)c.T0 ? 1U : 0U;
                c.A3 = c.A0;
                if (c.V0 != 0)
                {
                    c.A2 = c.A1 & 0xFFU;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = ps.ReadU32(c.A0 + 0x00U);
                        if (c.A0 == 0)
                        {
                            c.V0 = 0U;
                            return;
                        }
                        c.V0 = 0U;
                        c.V0 = ps.ReadU8(c.A0 + 0x2BU);
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.V1 += 1;
                        c.V0 = (int)c.V1 < (int)c.A2 ? 1U : 0U;
                    } while (c.V0 != 0);
                }
                // Example with n = 3 over zero, zero, non-zero, zero, zero, zero: the first run
                // stops at 2, the walk resumes after the non-zero record, and the fourth record is
                // returned. With n = 0 the count of 1 never matches, so the result is 0.
                if (c.V1 == c.T0)
                {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            // After a failed run A0 is the record that broke it, so this step moves past it.
            c.A0 = ps.ReadU32(c.A0 + 0x00U);
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0U;
        }
        c.V0 = 0U;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_PrimToggleVisibility(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // The first record's byte 0x2B is flipped: zero becomes 1 and any non-zero value becomes
        // 0.
        c.V0 = ps.ReadU8(c.A0 + 0x2BU);
        c.SP -= 0x8U;
        if (c.V0 == 0)
        {
            c.V0 = 0x1U;
            ps.WriteU8(c.A0 + 0x2BU, (byte)c.V0);
        }
        else
        {
            ps.WriteU8(c.A0 + 0x2BU, (byte)0);
        }
        c.V1 = 0U;
        // For A1 steps, and none if A1 is zero or negative, each record has bit 0x8 of halfword
        // 0x32 set if its 0x2B byte is zero and cleared otherwise. The next record's 0x2B is then
        // set to 1 if the current one was zero and to 0 otherwise, so the flags alternate along
        // the chain.
        if ((int)c.A1 > 0)
        {
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A0 + 0x2BU);
                c.A2 = 0U;
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU16(c.A0 + 0x32U);
                    c.A2 = 0x1U;
                    c.V0 |= 0x8U;
                }
                else
                {
                    c.V0 = ps.ReadU16(c.A0 + 0x32U);
                    c.V0 &= 0xFFF7U;
                }
                ps.WriteU16(c.A0 + 0x32U, (ushort)c.V0);
                c.A0 = ps.ReadU32(c.A0 + 0x00U);
                // Reaching a null link returns 0. Otherwise V0 is the record after the last one
                // updated. Example: A1 = 2 with a first byte of 0 leaves record 0 at 1 with bit
                // 0x8 cleared, record 1 at 0 with bit 0x8 set, record 2 at 1, and returns record
                // 2.
                if (c.A0 == 0)
                {
                    c.V1 += 1;
                    Interrupts.Poll(c, m);
                    c.V0 = 0U;
                    c.SP += 0x8U;
                    return;
                }
                c.V1 += 1;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                ps.WriteU8(c.A0 + 0x2BU, (byte)c.A2);
            }
            ps.WriteU8(c.A0 + 0x2BU, (byte)c.A2);
        }
        // With A1 not positive, the first record itself is returned.
        c.V0 = c.A0;
        c.SP += 0x8U;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_PrimResetNext(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Clears the record's bytes 0x13, 0x1F and 0x2B, which RNZ1_UpdateAnimation and the
        // searches read. It then zeroes, in the record the word at +0x00 points to, the fields
        // RNZ1_UnkPrimHelper reads: words 0x08, 0x0C and 0x10, halfwords 0x14..0x1E, 0x20, 0x22
        // and byte 0x2A. That pointer is used without a null test, so it must be valid.
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU8(c.A0 + 0x13U, (byte)0);
        ps.WriteU8(c.A0 + 0x1FU, (byte)0);
        ps.WriteU8(c.A0 + 0x2BU, (byte)0);
        ps.WriteU16(c.V0 + 0x14U, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x16U, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x0AU, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x08U, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x0EU, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x0CU, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x12U, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x10U, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x18U, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x1AU, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x1CU, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x1EU, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        // Bytes 0x24, 0x25 and 0x28 are cleared too; halfwords 0x2C and 0x2E, read by
        // RNZ1_UnkPrimHelper for X and Y rotation, are left as they were.
        ps.WriteU8(c.V0 + 0x24U, (byte)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU8(c.V0 + 0x25U, (byte)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU8(c.V0 + 0x28U, (byte)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU8(c.V0 + 0x2AU, (byte)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x20U, (ushort)0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x22U, (ushort)0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_UnkPolyFunc2(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.S0);
        ps.WriteU32(c.SP + 0x14U, c.RA);
        // S0 holds the record across the reset call and is saved and restored for the caller.
        c.S0 = c.A0;
        c.RA = 0x801BE4A8;
        // The reset must run first, since it clears byte 0x2B, which is set to 8 right after.
        RNZ1_PrimResetNext(c, m);
        c.V1 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = 0x8U;
        // Flag 8 alone turns on RNZ1_UnkPrimHelper's fixed-point step and leaves its scale (0x10)
        // and X/Y rotation (0x20) branches off.
        ps.WriteU8(c.S0 + 0x2BU, (byte)c.V0);
        c.V0 = 0x1U;
        ps.WriteU8(c.V1 + 0x2BU, (byte)c.V0);
        c.V1 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = 0x2U;
        // The linked record gets 0x2B = 1, byte 0x07 = 2 and halfword 0x32 = 0x0A, whose bit 0x8
        // is the one RNZ1_PrimToggleVisibility sets and clears.
        ps.WriteU8(c.V1 + 0x07U, (byte)c.V0);
        c.V1 = ps.ReadU32(c.S0 + 0x00U);
        c.V0 = 0xAU;
        ps.WriteU16(c.V1 + 0x32U, (ushort)c.V0);
        c.RA = ps.ReadU32(c.SP + 0x14U);
        c.S0 = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801BE4E8(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // With no reset, clears 0x2B on the record and on its linked record and stores 8 in both
        // halfwords at 0x32, the bit RNZ1_PrimToggleVisibility manages. It also sets the linked
        // record's byte 0x07 to 4.
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        c.A1 = 0x8U;
        ps.WriteU8(c.A0 + 0x2BU, (byte)0);
        ps.WriteU16(c.A0 + 0x32U, (ushort)c.A1);
        ps.WriteU8(c.V0 + 0x2BU, (byte)0);
        c.V1 = ps.ReadU32(c.A0 + 0x00U);
        c.V0 = 0x4U;
        ps.WriteU8(c.V1 + 0x07U, (byte)c.V0);
        c.V0 = ps.ReadU32(c.A0 + 0x00U);
        ps.WriteU16(c.V0 + 0x32U, (ushort)c.A1);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ1_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A2 = 0U;
        // Starts at the colour slot at +0x04 and visits four slots 12 bytes apart (0x04, 0x10,
        // 0x1C, 0x28), lowering the first three bytes of each by the low byte of A1; the fourth
        // byte of each slot is untouched.
        c.A0 = c.A0 + 0x4U;
        c.T0 = 0U;
        c.A1 = c.A1 & 0xFFU;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 0x3U;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.V1 + 0x0U);
                c.V0 -= c.A1;
                // A negative difference is clamped to 0, and any byte that stays at 0 or above
                // sets A2. So the result is 1 unless every byte was smaller than the amount: 5
                // minus 8 becomes 0 and does not count, 8 minus 8 is 0 but counts, and an amount
                // of 0 always returns 1.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0U;
                }
                else
                {
                    c.A2 |= 0x1U;
                }
                ps.WriteU8(c.V1 + 0x0U, (byte)c.V0);
                c.V1 += 1;
                c.V0 = (int)c.V1 < (int)c.A3 ? 1U : 0U;
            } while (c.V0 != 0);
            c.T0 += 1;
            c.V0 = (int)c.T0 < 4 ? 1U : 0U;
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 0xCU;
        }
        c.A0 = c.A0 + 0xCU;
        c.V0 = c.A2;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801BE578(CpuContext c, IMemory m)
    {
        // All the work is handed to RandoPatch.func_801BE578 with the same context and memory.
        RandoPatch.func_801BE578(c, m);
    }
}
