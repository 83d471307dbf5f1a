/*
 * Gives the SoTN_bo1 class a set of routines that run on a CpuContext register set and a PSMemory
 * view. Arguments arrive in A0–A3 and the result leaves in V0; any routine that calls another
 * first saves RA and the S registers it uses on the stack at SP, and restores them before
 * returning. Most routines work on the object whose address is held in the word at 0x8006C3B8,
 * reading its halfword coordinates at +0x2 and +0x6 and writing other fields. Angle helpers pass
 * coordinate differences to SoTN_main.ratan2, rcos or rsin, and two stepping helpers move a byte
 * or 12-bit angle toward a target by a bounded amount. Other routines find a slot in an array with
 * a 0xBC-byte stride, fill an object from a data record, or probe a chain of points through a
 * function pointer fetched from memory.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo1
{
    /// <summary>
    /// Scans slots 0xBC bytes apart, from A0 up to but not including A1, and finds the first one
    /// whose halfword at +0x26 is zero. That slot is passed to DestroyEntity_bo1 and returned in
    /// V0. V0 is 0 when no slot qualifies or when A0 is not below A1. For A0 = 0x1000 and A1 =
    /// 0x1178, only 0x1000 and 0x10BC are tested, since 0x1178 is not below A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_AllocEntity(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        // The comparison is unsigned, so addresses at or above 0x80000000 are ordered as plain
        // addresses, not as negative numbers.
        c.V0 = c.S0 < c.A1 ? 1u : 0u;
        p.WriteU32(c.SP + 0x14u, c.RA);
        bool found = false;
        if (c.V0 != 0u)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 0x26u);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801A9258u;
                    DestroyEntity_bo1(c, m);
                    // The result is the slot address kept in S0, whatever DestroyEntity_bo1 left
                    // in V0; this relies on the callee keeping S0.
                    c.V0 = c.S0;
                    found = true;
                    break;
                }
                c.S0 = c.S0 + 0xBCu;
                c.V0 = c.S0 < c.A1 ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        if (!found) c.V0 = 0u;
        c.RA = p.ReadU32(c.SP + 0x14u);
        c.S0 = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Takes the low byte of A0 as an index into a table of signed halfwords at 0x80181444, then
    /// multiplies the entry by the sign-extended low 16 bits of A1. The 64-bit product goes to
    /// HI/LO and its low 32 bits to V0. For index 3, the entry is read from 0x8018144A; an entry of
    /// -100 times A1 = 0x00010005 (taken as 5) gives V0 = 0xFFFFFE0C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9288(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A0 = c.A0 & 0xFFu;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)p.ReadU16(c.At + 0x1444u);
        // The left shift followed by an arithmetic right shift sign-extends the low halfword and
        // drops the upper bits.
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        long prod = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = unchecked((uint)prod);
        c.HI = unchecked((uint)(prod >> 32));
        c.V0 = c.LO;
    }

    /// <summary>
    /// Reads the same halfword table as func_801A9288 at index A0 &amp; 0xFF and returns the entry
    /// sign-extended to 32 bits, with no scaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A92B4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A0 = c.A0 & 0xFFu;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)p.ReadU16(c.At + 0x1444u);
    }

    /// <summary>
    /// Writes two scaled table values into the object at 0x8006C3B8. Entry (A0 &amp; 0xFF) times
    /// the signed low halfword of A1 goes to +0x8, and entry ((A0 - 0x40) &amp; 0xFF) times the
    /// same factor goes to +0xC. For A0 = 0x10, the second index wraps to 0xD0. S0 and S1 carry the
    /// index and the factor across both calls to func_801A9288.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32u;
        p.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 0xFFu;
        p.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        p.WriteU32(c.SP + 0x18u, c.RA);
        c.A1 = c.S1;
        c.RA = 0x801A92F8u;
        func_801A9288(c, m);
        c.S0 = c.S0 - 0x40u;
        c.A0 = c.S0 & 0xFFu;
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU32(c.V1 - 0x3C48u);
        c.A1 = c.S1;
        p.WriteU32(c.V1 + 0x8u, c.V0);
        c.RA = 0x801A9314u;
        func_801A9288(c, m);
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU32(c.V1 - 0x3C48u);
        p.WriteU32(c.V1 + 0xCu, c.V0);
        c.RA = p.ReadU32(c.SP + 0x18u);
        c.S1 = p.ReadU32(c.SP + 0x14u);
        c.S0 = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sign-extends the low halfwords of A0 and A1 and swaps them, so ratan2 receives (A1, A0). It
    /// then turns the result into a byte: arithmetic shift right by 4, add 0x40, keep the low 8
    /// bits. A ratan2 result of 0x400 gives 0x80; a result of -0x400 gives -0x40 + 0x40 = 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_Ratan2Shifted(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801A9358u;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 0x40u;
        c.V0 = c.V0 & 0xFFu;
        c.RA = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Takes the differences of the halfwords at +0x2 and +0x6 from the object at A0 to the object
    /// at A1, truncated to signed 16 bits. It returns the byte angle that BO1_Ratan2Shifted gives
    /// for that vector. With +0x2 values of 100 at A0 and 90 at A1, the first difference is -10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.RA);
        c.V0 = p.ReadU16(c.A1 + 0x2u);
        c.A2 = p.ReadU16(c.A0 + 0x2u);
        c.A1 = p.ReadU16(c.A1 + 0x6u);
        c.V1 = p.ReadU16(c.A0 + 0x6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801A93A8u;
        BO1_Ratan2Shifted(c, m);
        // This mask repeats the one BO1_Ratan2Shifted already applied, so V0 stays within 0–0xFF.
        c.V0 = c.V0 & 0xFFu;
        c.RA = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Works like BO1_GetAngleBetweenEntitiesShifted, except the vector runs from the object at
    /// 0x8006C3B8 to the point (A0, A1). The object's position at +0x2/+0x6 is subtracted from the
    /// point before the byte-angle conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.RA);
        c.V1 = p.ReadU16(c.V0 + 0x2u);
        c.V0 = p.ReadU16(c.V0 + 0x6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801A93F0u;
        BO1_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 0xFFu;
        c.RA = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Steps the byte value A1 toward the byte value A2 by at most A0 &amp; 0xFF, going the short
    /// way around the 256 wrap. The sign of the low byte of A2 - A1 picks the direction, and its
    /// magnitude is the distance. If the step is smaller than the distance, the result is A1 plus
    /// or minus A0, masked to a byte; otherwise it is A2 &amp; 0xFF. With A0 = 4, A1 = 0xF0 and A2
    /// = 0x10, the difference's low byte is 0x20 (positive), so V0 = 0xF4; with A0 = 0x30, V0 =
    /// 0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9404_bo1(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Shifting left by 24 moves bit 7 of the difference's low byte into the sign bit, so the
        // test reads that byte as signed.
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0u - c.A2;
        }
        c.V1 = c.V0 & 0xFFu;
        c.V0 = c.A0 & 0xFFu;
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0xFFu;
            return;
        }
        c.V0 = c.A1 << 24;
        c.V0 = c.T0 & 0xFFu;
    }

    /// <summary>
    /// Splits the signed low halfword of A1 along the angle in the low halfword of A0. rcos(angle)
    /// times the factor, divided by 16, goes to +0x8 of the object at 0x8006C3B8; rsin(angle) times
    /// the factor, divided by 16, goes to +0xC. Only the low 32 bits of each product are kept, and
    /// S0/S1 hold the factor and angle across both calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_UnkEntityFunc0(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32u;
        p.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A1;
        p.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0 & 0xFFFFu;
        p.WriteU32(c.SP + 0x18u, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801A947Cu;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        long prod = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = unchecked((uint)prod);
        c.HI = unchecked((uint)(prod >> 32));
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU32(c.V1 - 0x3C48u);
        c.V0 = c.LO;
        c.A0 = c.S1;
        // Adding 15 before the arithmetic shift makes the division by 16 round toward zero for
        // negative products. For example, -33 becomes -18 and shifts to -2, where a bare shift
        // would give -3.
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 0xFu;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        p.WriteU32(c.V1 + 0x8u, c.V0);
        c.RA = 0x801A94ACu;
        SoTN_main.rsin(c, m);
        long prod2 = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = unchecked((uint)prod2);
        c.HI = unchecked((uint)(prod2 >> 32));
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU32(c.V1 - 0x3C48u);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 0xFu;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        p.WriteU32(c.V1 + 0xCu, c.V0);
        c.RA = p.ReadU32(c.SP + 0x18u);
        c.S1 = p.ReadU32(c.SP + 0x14u);
        c.S0 = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sign-extends the low halfwords of A0 and A1 and swaps them, so ratan2 receives (A1, A0).
    /// Unlike BO1_Ratan2Shifted, it returns the result masked to 16 bits with no shift or offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_Ratan2(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801A9504u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFFu;
        c.RA = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Calls ratan2 directly with (dy, dx), where dx and dy are the differences of the signed
    /// halfwords at +0x2 and +0x6 from the object at A0 to the object at A1, and returns the low 16
    /// bits. The differences stay full 32-bit values: 0x7FFF minus -0x8000 passes 65535, where
    /// BO1_GetAngleBetweenEntitiesShifted would pass -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_GetAngleBetweenEntities(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.RA);
        c.A2 = (uint)((short)p.ReadU16(c.A1 + 0x2u));
        c.V1 = (uint)((short)p.ReadU16(c.A1 + 0x6u));
        c.V0 = (uint)((short)p.ReadU16(c.A0 + 0x6u));
        c.A1 = (uint)((short)p.ReadU16(c.A0 + 0x2u));
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801A953Cu;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFFu;
        c.RA = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Returns the low 16 bits of ratan2(A1 - y, A0 - x), where x and y are the halfwords at +0x2
    /// and +0x6 of the object at 0x8006C3B8. Both differences are cut to signed 16 bits first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9550_bo1(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.RA);
        c.V1 = p.ReadU16(c.V0 + 0x2u);
        c.A2 = p.ReadU16(c.V0 + 0x6u);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801A9584u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFFu;
        c.RA = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Steps the angle A1 toward A2 by at most A0 &amp; 0xFFFF, with bit 0x800 of A2 - A1 choosing
    /// the direction. The result is A1 plus or minus A0, masked to 16 bits, or A2 &amp; 0xFFFF once
    /// the step reaches the distance. With A0 = 0x20, A1 = 0x100 and A2 = 0x180, the distance is
    /// 0x80 and V0 = 0x120. With A2 = 0xF00, the difference 0xE00 has bit 0x800 set, so the
    /// distance is (0x800 - 0xE00) &amp; 0x7FF = 0x200 and V0 = 0xE0, moving downward.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_GetNormalizedAngle(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 0x800u;
        if (c.V0 == 0u)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0x800u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 0x7FFu;
        }
        c.V1 = c.V0 & 0xFFFFu;
        c.V0 = c.A0 & 0xFFFFu;
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = c.A1 & 0x800u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0xFFFFu;
            return;
        }
        c.V0 = c.A1 & 0x800u;
        c.V0 = c.T0 & 0xFFFFu;
    }

    /// <summary>
    /// Sets the halfword at +0x2C of the object at 0x8006C3B8 to A0 &amp; 0xFF and clears the
    /// halfwords at +0x2E, +0x50 and +0x52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A95F8(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 & 0xFFu;
        p.WriteU16(c.V0 + 0x2Cu, (ushort)c.A0);
        p.WriteU16(c.V0 + 0x2Eu, (ushort)0);
        p.WriteU16(c.V0 + 0x50u, (ushort)0);
        p.WriteU16(c.V0 + 0x52u, (ushort)0);
    }

    /// <summary>
    /// Same as func_801A95F8, except it writes A0 &amp; 0xFF to +0x2E and leaves +0x2C unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9618(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 & 0xFFu;
        p.WriteU16(c.V0 + 0x2Eu, (ushort)c.A0);
        p.WriteU16(c.V0 + 0x50u, (ushort)0);
        p.WriteU16(c.V0 + 0x52u, (ushort)0);
    }

    /// <summary>
    /// Plays a sound through BO1_PlaySfxPositional when the low halfword of A1 is nonzero. If the
    /// low halfword of A0 is 0xFF, it then destroys the object at 0x8006C3B8. Otherwise it reworks
    /// that object: byte +0x19 and halfwords +0x56, +0x2C and +0x2E are cleared, +0x26 is set to 2,
    /// +0x28 gets the address 0x801ACFE8, and +0x30 gets the low halfword of A0. S0 keeps A0 across
    /// the sound call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_EntityExplosionSpawn(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 0xFFFFu;
        p.WriteU32(c.SP + 0x14u, c.RA);
        if (c.A0 != 0u)
        {
            c.RA = 0x801A9654u;
            BO1_PlaySfxPositional(c, m);
        }
        c.V1 = c.S0 & 0xFFFFu;
        c.V0 = 0xFFu;
        if (c.V1 != c.V0)
        {
            c.V0 = 2u;
            c.V1 = 0x80070000u;
            c.V1 = p.ReadU32(c.V1 - 0x3C48u);
            p.WriteU8(c.V1 + 0x19u, (byte)0);
            c.A0 = 0x80070000u;
            c.A0 = p.ReadU32(c.A0 - 0x3C48u);
            // Because +0x26 is now nonzero, BO1_AllocEntity passes over this object whenever its
            // slot falls in a scanned range.
            p.WriteU16(c.V1 + 0x26u, (ushort)c.V0);
            c.V0 = 0x801B0000u;
            c.V0 = c.V0 - 0x3018u;
            p.WriteU32(c.V1 + 0x28u, c.V0);
            p.WriteU16(c.V1 + 0x30u, (ushort)c.S0);
            p.WriteU16(c.V1 + 0x56u, (ushort)0);
            p.WriteU16(c.A0 + 0x2Cu, (ushort)0);
            p.WriteU16(c.A0 + 0x2Eu, (ushort)0);
        }
        else
        {
            c.V0 = 2u;
            c.A0 = 0x80070000u;
            c.A0 = p.ReadU32(c.A0 - 0x3C48u);
            c.RA = 0x801A9674u;
            DestroyEntity_bo1(c, m);
        }
        c.RA = p.ReadU32(c.SP + 0x14u);
        c.S0 = p.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Fills the object at 0x8006C3B8 from a list of halfwords at A0 and from a 40-byte record
    /// those halfwords select. The first four halfwords go to +0x54, +0x56, +0x5A and +0x16. The
    /// fifth goes to +0x3A and indexes records in the table whose address is stored in the word at
    /// 0x8003C808. Afterwards, +0x10, +0x12 and +0x2E are cleared, +0x2C is incremented, and +0x24
    /// is set only if it was zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_InitializeEntity(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A1 = 0x80070000u;
        c.A1 = p.ReadU32(c.A1 - 0x3C48u);
        c.V0 = p.ReadU16(c.A0 + 0x0u);
        c.A0 = c.A0 + 2u;
        p.WriteU16(c.A1 + 0x54u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.A0 + 0x0u);
        c.A0 = c.A0 + 2u;
        p.WriteU16(c.A1 + 0x56u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.A0 + 0x0u);
        c.A0 = c.A0 + 2u;
        p.WriteU16(c.A1 + 0x5Au, (ushort)c.V0);
        c.V0 = p.ReadU16(c.A0 + 0x0u);
        p.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.A0 + 0x2u);
        // Index times 5 here, shifted left by 3 below, gives index × 40; for example, index 3
        // yields 15 and then 120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.A1 + 0x3Au, (ushort)c.V1);
        c.V1 = 0x80040000u;
        c.V1 = p.ReadU32(c.V1 - 0x37F8u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = p.ReadU16(c.V0 + 0x4u);
        p.WriteU16(c.A1 + 0x3Eu, (ushort)c.V1);
        c.V1 = p.ReadU16(c.V0 + 0x6u);
        p.WriteU16(c.A1 + 0x40u, (ushort)c.V1);
        c.V1 = p.ReadU16(c.V0 + 0x8u);
        p.WriteU16(c.A1 + 0x42u, (ushort)c.V1);
        c.V1 = p.ReadU16(c.V0 + 0xCu);
        p.WriteU16(c.A1 + 0x3Cu, (ushort)c.V1);
        c.V1 = p.ReadU8(c.V0 + 0x22u);
        p.WriteU8(c.A1 + 0x46u, (byte)c.V1);
        c.A0 = 0x80070000u;
        c.A0 = p.ReadU32(c.A0 - 0x3C48u);
        c.V1 = p.ReadU8(c.V0 + 0x23u);
        p.WriteU8(c.A0 + 0x47u, (byte)c.V1);
        c.A0 = 0x80070000u;
        c.A0 = p.ReadU32(c.A0 - 0x3C48u);
        c.V0 = p.ReadU32(c.V0 + 0x24u);
        p.WriteU32(c.A0 + 0x34u, c.V0);
        c.V0 = p.ReadU16(c.A0 + 0x2Cu);
        c.V1 = p.ReadU16(c.A0 + 0x24u);
        p.WriteU16(c.A0 + 0x10u, (ushort)0);
        p.WriteU16(c.A0 + 0x12u, (ushort)0);
        p.WriteU16(c.A0 + 0x2Eu, (ushort)0);
        // The increment is done on a 16-bit field, so 0xFFFF at +0x2C wraps to 0.
        c.V0 = c.V0 + 1u;
        // Both paths store the incremented +0x2C; the branch only decides whether +0x24 gets the
        // halfword at 0x80097408 minus 0xC.
        if (c.V1 != 0u)
        {
            p.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
            return;
        }
        p.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
        c.V0 = 0x80090000u;
        c.V0 = p.ReadU16(c.V0 + 0x7408u);
        c.V0 = c.V0 - 0xCu;
        p.WriteU16(c.A0 + 0x24u, (ushort)c.V0);
    }

    /// <summary>
    /// Sets the halfword at +0x2C of the object at A0 to 1 if it is zero, and leaves any other
    /// value unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A97C4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = p.ReadU16(c.A0 + 0x2Cu);
        if (c.V0 == 0u)
        {
            c.V0 = p.ReadU16(c.A0 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Walks a chain of points starting from the position at +0x2/+0x6 of the object at 0x8006C3B8,
    /// testing each one with a function whose address is read from 0x8003C7BC and called through
    /// Dispatcher.Call. A0 points to pairs of halfword offsets, and the low halfword of A1, taken
    /// as a signed count, says how many pairs to use. V0 becomes 2 as soon as a point's result word
    /// has bit 0x2 set without bit 0x8000, or bit 0x2 set on any point after the first. When every
    /// point passes or the count is not positive, V0 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_UnkCollisionFunc(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000u;
        c.A1 = p.ReadU32(c.A1 - 0x3C48u);
        c.SP = c.SP - 88u;
        p.WriteU32(c.SP + 0x50u, c.RA);
        p.WriteU32(c.SP + 0x4Cu, c.S5);
        p.WriteU32(c.SP + 0x48u, c.S4);
        p.WriteU32(c.SP + 0x44u, c.S3);
        p.WriteU32(c.SP + 0x40u, c.S2);
        p.WriteU32(c.SP + 0x3Cu, c.S1);
        p.WriteU32(c.SP + 0x38u, c.S0);
        c.S4 = p.ReadU32(c.A1 + 0x8u);
        c.S0 = c.A0;
        // If the word at +0x8 is zero, no point is tested.
        if (c.S4 != 0u)
        {
            bool blocked = false;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = p.ReadU16(c.A1 + 0x2u);
            c.S3 = p.ReadU16(c.A1 + 0x6u);
            c.S2 = 0u;
            if ((int)c.V0 > 0)
            {
                c.S5 = c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.S0 + 0x0u);
                    c.S0 = c.S0 + 2u;
                    // The sign of the word at +0x8 sets the horizontal direction: a negative word
                    // adds each x offset, otherwise the offset is subtracted. Offsets accumulate,
                    // so with x = 100, two offsets of 8 and a non-negative word, the points land
                    // at 92 and 84.
                    if ((int)c.S4 < 0)
                    {
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // The called function receives the point in A0/A1, a pointer in A2 to a result
                    // word at SP+0x10 in this frame, and A3 = 0.
                    c.A2 = c.SP + 0x10u;
                    c.A3 = 0u;
                    c.A1 = p.ReadU16(c.S0 + 0x0u);
                    c.V0 = 0x80040000u;
                    c.V0 = p.ReadU32(c.V0 - 0x3844u);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801A989Cu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = p.ReadU32(c.SP + 0x10u);
                    c.V0 = c.V1 & 0x2u;
                    c.S0 = c.S0 + 2u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.V1 & 0x8000u;
                        // Bit 0x8000 excuses bit 0x2 only on the first point, while the low
                        // halfword of the counter S2 is still zero.
                        if (c.V0 == 0u || (c.S2 << 16) != 0u)
                        {
                            c.V0 = 0x2u;
                            blocked = true;
                            break;
                        }
                    }
                    c.V0 = c.S2 + 1u;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
                } while (c.V0 != 0u);
            }
            if (!blocked) c.V0 = 0u;
        }
        c.RA = p.ReadU32(c.SP + 0x50u);
        c.S5 = p.ReadU32(c.SP + 0x4Cu);
        c.S4 = p.ReadU32(c.SP + 0x48u);
        c.S3 = p.ReadU32(c.SP + 0x44u);
        c.S2 = p.ReadU32(c.SP + 0x40u);
        c.S1 = p.ReadU32(c.SP + 0x3Cu);
        c.S0 = p.ReadU32(c.SP + 0x38u);
        c.SP = c.SP + 88u;
    }
}
