/*
 * Helper routines that work on a CpuContext register file and PSMemory. They take arguments in
 * A0–A3, return results in V0, and save S registers and RA in stack frames carved from SP,
 * restoring them before they return. Many of them share the record whose address is the word
 * stored at 0x80073C48. They read its halfwords at +2 and +6 as a position, store computed values
 * at +8 and +0xC, and set fields such as +0x2C and +0x2E. The angle helpers pass position
 * differences to SoTN_main.ratan2 and either rescale the result to 0..255 or mask it to 16 bits.
 * The lookup helpers index a table of signed halfwords at 0x80181234 by an 8-bit value.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    /// <summary>
    /// Scans 0xBC-byte records from A0 up to, but not including, A1 for the first one whose
    /// halfword at +0x26 is zero. That record goes to DestroyEntity_rbo0 and its address is
    /// returned in V0. The result is 0 if A0 &gt;= A1 (an unsigned compare) or if no record
    /// qualifies. With A0 = 0x1000 and A1 = 0x1178, the slots at 0x1000 and 0x10BC are checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocEntity_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.S0);
c.S0 = c.A0;
c.V0 = (uint)((c.S0 < c.A1) ? 1 : 0);
if (c.V0 == 0)
{
// RA is stored on both paths because the shared exit at the label reloads it from SP+0x14.
mem.WriteU32(c.SP + 0X14, c.RA);
goto L_800BE8CC_end;
}
mem.WriteU32(c.SP + 0X14, c.RA);
do
{
// Lets pending interrupts be handled on every pass of the scan.
Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.S0 + 0X26);
if (c.V0 == 0)
{
c.A0 = c.S0;
c.RA = 0X8019DD1C;
    DestroyEntity_rbo0(c, m);
// S0 is read after the call, so DestroyEntity_rbo0 must leave it unchanged for the found address
// to be returned.
c.V0 = c.S0;
goto L_800BE8CC_end;
}
c.S0 = (uint)(c.S0 + 0XBC);
c.V0 = (uint)((c.S0 < c.A1) ? 1 : 0);
} while (c.V0 != 0);
c.V0 = 0;
L_800BE8CC_end:
c.RA = mem.ReadU32(c.SP + 0X14);
c.S0 = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Uses the low 8 bits of A0 as an index into signed halfwords at 0x80181234 and multiplies the
    /// entry by A1, sign-extended from 16 bits. HI:LO receives the 64-bit product and V0 its low 32
    /// bits. Example: A0 = 0x140 keeps 0x40 and reads offset 0x80, and A1 = 0xFFFF multiplies by
    /// -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSineScaled_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.A0 = (uint)(c.A0 & 0XFF);
c.A0 = (uint)(c.A0 << 1);
c.At = 0X80180000;
c.At = (uint)(c.At + c.A0);
// Sign extension keeps negative table entries negative in the product.
c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 0X1234));
c.A1 = (uint)(c.A1 << 16);
c.A1 = (uint)((int)c.A1 >> 16);
long product = (long)(int)c.V0 * (long)(int)c.A1;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.V0 = c.LO;
    }


    /// <summary>
    /// Same lookup as GetSineScaled_rbo0 without the multiply; V0 gets the entry sign-extended to
    /// 32 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSine_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.A0 = (uint)(c.A0 & 0XFF);
c.A0 = (uint)(c.A0 << 1);
c.At = 0X80180000;
c.At = (uint)(c.At + c.A0);
c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 0X1234));
    }


    /// <summary>
    /// Looks up A0 and A0 - 0x40, both wrapped to 0..255, through GetSineScaled_rbo0 with the same
    /// scale A1. The two products are stored at +8 and +0xC of the shared record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X20);
mem.WriteU32(c.SP + 0X10, c.S0);
// S0 and S1 keep the index and scale across both calls, which is why their old values are saved
// first.
c.S0 = c.A0;
c.A0 = (uint)(c.S0 & 0XFF);
mem.WriteU32(c.SP + 0X14, c.S1);
c.S1 = (uint)(c.A1 << 16);
c.S1 = (uint)((int)c.S1 >> 16);
mem.WriteU32(c.SP + 0X18, c.RA);
c.A1 = c.S1;
c.RA = 0X8019DDBC;
GetSineScaled_rbo0(c, m);
// Subtracting before masking wraps below zero: (0x20 - 0x40) & 0xFF is 0xE0.
c.S0 = (uint)(c.S0 - 0X40);
c.A0 = (uint)(c.S0 & 0XFF);
c.V1 = 0X80070000;
c.V1 = mem.ReadU32((uint)(c.V1 - 0X3C48));
c.A1 = c.S1;
mem.WriteU32(c.V1 + 0X8, c.V0);
c.RA = 0X8019DDD8;
GetSineScaled_rbo0(c, m);
c.V1 = 0X80070000;
c.V1 = mem.ReadU32((uint)(c.V1 - 0X3C48));
mem.WriteU32(c.V1 + 0XC, c.V0);
c.RA = mem.ReadU32(c.SP + 0X18);
c.S1 = mem.ReadU32(c.SP + 0X14);
c.S0 = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X20);
    }


    /// <summary>
    /// Swaps the two arguments, sign-extends each from 16 bits and calls SoTN_main.ratan2. The
    /// result is then shifted right 4 (arithmetic), increased by 0x40 and cut to 8 bits. A ratan2
    /// result of 0x400 becomes 0x80, and -0x400 becomes 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.RA);
c.A1 = (uint)(c.A1 << 16);
c.V0 = (uint)(c.A0 << 16);
c.A0 = (uint)((int)c.A1 >> 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.RA = 0X8019DE1C;
SoTN_main.ratan2(c, m);
c.V0 = (uint)((int)c.V0 >> 4);
c.V0 = (uint)(c.V0 + 0X40);
c.V0 = (uint)(c.V0 & 0XFF);
c.RA = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Subtracts the first record's halfwords at +2 and +6 from the second's and truncates each
    /// difference to a signed 16-bit value. V0 receives Ratan2Shifted_rbo0 of these differences, in
    /// 0..255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.RA);
c.V0 = mem.ReadU16(c.A1 + 0X2);
c.A2 = mem.ReadU16(c.A0 + 0X2);
c.A1 = mem.ReadU16(c.A1 + 0X6);
c.V1 = mem.ReadU16(c.A0 + 0X6);
c.V0 = (uint)(c.V0 - c.A2);
c.A1 = (uint)(c.A1 - c.V1);
c.V0 = (uint)(c.V0 << 16);
c.A1 = (uint)(c.A1 << 16);
// A0 gets the +2 difference and A1 the +6 difference; Ratan2Shifted_rbo0 swaps them, so ratan2
// receives the +6 difference first.
c.A0 = (uint)((int)c.V0 >> 16);
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 0X8019DE6C;
Ratan2Shifted_rbo0(c, m);
c.V0 = (uint)(c.V0 & 0XFF);
c.RA = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Same as GetAngleBetweenEntitiesShifted_rbo0, but measured from the shared record's +2/+6
    /// position to the point in A0 and A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.V0 = 0X80070000;
c.V0 = mem.ReadU32((uint)(c.V0 - 0X3C48));
c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.RA);
c.V1 = mem.ReadU16(c.V0 + 0X2);
c.V0 = mem.ReadU16(c.V0 + 0X6);
c.A0 = (uint)(c.A0 - c.V1);
c.A1 = (uint)(c.A1 - c.V0);
c.A0 = (uint)(c.A0 << 16);
c.A1 = (uint)(c.A1 << 16);
c.A0 = (uint)((int)c.A0 >> 16);
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 0X8019DEB4;
Ratan2Shifted_rbo0(c, m);
c.V0 = (uint)(c.V0 & 0XFF);
c.RA = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Moves the 8-bit value A1 toward the target A2 by the step A0, going the short way around
    /// 256. Once the two are no more than A0 apart, the target itself is returned. The distance is
    /// the low byte of A2 - A1, negated when bit 7 is set; that bit also chooses whether the step
    /// is added or subtracted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_rbo0(CpuContext c, IMemory m)
    {
c.A3 = c.A1;
c.T0 = c.A2;
c.A2 = (uint)(c.A2 - c.A1);
// Shifting left by 24 puts bit 7 of the difference in the sign bit.
c.V0 = (uint)(c.A2 << 24);
if ((int)c.V0 >= 0)
{
c.A1 = c.A2;
}
else
{
c.A1 = c.A2;
c.V0 = (uint)((uint)0 - c.A2);
goto L_800BEB7C_end;
}
c.V0 = c.A1;
L_800BEB7C_end:
c.V1 = (uint)(c.V0 & 0XFF);
c.V0 = (uint)(c.A0 & 0XFF);
// Example: A1 = 0xF0, A2 = 0x10, A0 = 8 gives distance 0x20 and result 0xF8. With A1 = 0x10 and A2
// = 0xF0, the difference 0xE0 has bit 7 set, so the distance is 0x20 and the result is 0x08.
c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = (uint)(c.A1 << 24);
}
else
{
c.V0 = (uint)(c.A1 << 24);
if ((int)c.V0 >= 0)
{
c.V0 = (uint)(c.A3 + c.A0);
}
else
{
c.V0 = (uint)(c.A3 + c.A0);
c.V0 = (uint)(c.A3 - c.A0);
}
c.V0 = (uint)(c.V0 & 0XFF);
return;
}
// Within one step the target A2 is returned, masked to 8 bits.
c.V0 = (uint)(c.T0 & 0XFF);
    }


    /// <summary>
    /// Multiplies rcos and rsin of the 16-bit angle in A0 by the signed 16-bit value in A1. Each
    /// product is divided by 16, rounding toward zero, and stored at +8 and +0xC of the shared
    /// record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X20);
mem.WriteU32(c.SP + 0X10, c.S0);
// S0 and S1 hold the multiplier and angle across the rcos and rsin calls.
c.S0 = c.A1;
mem.WriteU32(c.SP + 0X14, c.S1);
c.S1 = (uint)(c.A0 & 0XFFFF);
mem.WriteU32(c.SP + 0X18, c.RA);
c.A0 = c.S1;
c.RA = 0X8019DF40;
SoTN_main.rcos(c, m);
c.S0 = (uint)(c.S0 << 16);
c.S0 = (uint)((int)c.S0 >> 16);
long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
c.LO = (uint)cosProduct;
c.HI = (uint)(cosProduct >> 32);
c.V1 = 0X80070000;
c.V1 = mem.ReadU32((uint)(c.V1 - 0X3C48));
c.V0 = c.LO;
if ((int)c.V0 >= 0)
{
c.A0 = c.S1;
}
else
{
c.A0 = c.S1;
// Adding 15 before the arithmetic shift rounds negative products toward zero: -17 gives -1 rather
// than -2.
c.V0 = (uint)(c.V0 + 0XF);
}
c.V0 = (uint)((int)c.V0 >> 4);
mem.WriteU32(c.V1 + 0X8, c.V0);
c.RA = 0X8019DF70;
SoTN_main.rsin(c, m);
long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
c.LO = (uint)sinProduct;
c.HI = (uint)(sinProduct >> 32);
c.V1 = 0X80070000;
c.V1 = mem.ReadU32((uint)(c.V1 - 0X3C48));
c.V0 = c.LO;
if ((int)c.V0 < 0)
{
c.V0 = (uint)(c.V0 + 0XF);
}
c.V0 = (uint)((int)c.V0 >> 4);
mem.WriteU32(c.V1 + 0XC, c.V0);
c.RA = mem.ReadU32(c.SP + 0X18);
c.S1 = mem.ReadU32(c.SP + 0X14);
c.S0 = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X20);
    }


    /// <summary>
    /// Same argument swap and sign extension as Ratan2Shifted_rbo0, but ratan2's result is only
    /// masked to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.RA);
c.A1 = (uint)(c.A1 << 16);
c.V0 = (uint)(c.A0 << 16);
c.A0 = (uint)((int)c.A1 >> 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.RA = 0X8019DFC8;
SoTN_main.ratan2(c, m);
c.V0 = (uint)(c.V0 & 0XFFFF);
c.RA = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Calls ratan2 directly with the second-minus-first differences of the records' +6 and +2
    /// halfwords, +6 first. The halfwords are sign-extended before subtracting, and the differences
    /// are not cut to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.RA);
c.A2 = unchecked((uint)(short)mem.ReadU16(c.A1 + 0X2));
c.V1 = unchecked((uint)(short)mem.ReadU16(c.A1 + 0X6));
c.V0 = unchecked((uint)(short)mem.ReadU16(c.A0 + 0X6));
c.A1 = unchecked((uint)(short)mem.ReadU16(c.A0 + 0X2));
c.A0 = (uint)(c.V1 - c.V0);
c.A1 = (uint)(c.A2 - c.A1);
c.RA = 0X8019E000;
SoTN_main.ratan2(c, m);
c.V0 = (uint)(c.V0 & 0XFFFF);
c.RA = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Passes point A1 minus the shared record's +6 halfword and point A0 minus its +2 halfword to
    /// ratan2, each truncated to signed 16 bits. The result keeps 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.V0 = 0X80070000;
c.V0 = mem.ReadU32((uint)(c.V0 - 0X3C48));
c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.RA);
c.V1 = mem.ReadU16(c.V0 + 0X2);
c.A2 = mem.ReadU16(c.V0 + 0X6);
c.V0 = (uint)(c.A0 - c.V1);
c.A0 = (uint)(c.A1 - c.A2);
c.A0 = (uint)(c.A0 << 16);
c.V0 = (uint)(c.V0 << 16);
c.A0 = (uint)((int)c.A0 >> 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.RA = 0X8019E048;
SoTN_main.ratan2(c, m);
c.V0 = (uint)(c.V0 & 0XFFFF);
c.RA = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Works like AdjustValueWithinThreshold_rbo0 on 12-bit values. Bit 0x800 of A2 - A1 picks the
    /// direction, and when it is set the distance is (0x800 - difference) &amp; 0x7FF. Example: A1
    /// = 0x100, A2 = 0xF00, A0 = 0x20 gives difference 0xE00, distance 0x200 and result 0xE0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_rbo0(CpuContext c, IMemory m)
    {
c.A3 = c.A1;
c.T0 = c.A2;
c.A2 = (uint)(c.A2 - c.A1);
c.V0 = (uint)(c.A2 & 0X800);
if (c.V0 == 0)
{
c.A1 = c.A2;
}
else
{
c.A1 = c.A2;
c.V0 = 0X800;
c.V0 = (uint)(c.V0 - c.A2);
c.V0 = (uint)(c.V0 & 0X7FF);
goto L_800BECE4_end;
}
// With bit 0x800 clear, the raw difference is the distance, before the 16-bit mask below.
c.V0 = c.A1;
L_800BECE4_end:
c.V1 = (uint)(c.V0 & 0XFFFF);
c.V0 = (uint)(c.A0 & 0XFFFF);
c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = (uint)(c.A1 & 0X800);
}
else
{
c.V0 = (uint)(c.A1 & 0X800);
if (c.V0 == 0)
{
c.V0 = (uint)(c.A3 + c.A0);
}
else
{
c.V0 = (uint)(c.A3 + c.A0);
c.V0 = (uint)(c.A3 - c.A0);
}
c.V0 = (uint)(c.V0 & 0XFFFF);
return;
}
// Within one step the target A2 is returned, masked to 16 bits.
c.V0 = (uint)(c.T0 & 0XFFFF);
    }


    /// <summary>
    /// Setting +0x2C of the shared record from the low byte of A0 also resets +0x2E, +0x50 and
    /// +0x52 to zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStep_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.V0 = 0X80070000;
c.V0 = mem.ReadU32((uint)(c.V0 - 0X3C48));
c.A0 = (uint)(c.A0 & 0XFF);
mem.WriteU16(c.V0 + 0X2C, (ushort)c.A0);
mem.WriteU16(c.V0 + 0X2E, (ushort)0);
mem.WriteU16(c.V0 + 0X50, (ushort)0);
mem.WriteU16(c.V0 + 0X52, (ushort)0);
    }


    /// <summary>
    /// Unlike SetStep_rbo0, this leaves +0x2C alone, sets +0x2E from A0 and clears +0x50 and +0x52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSubStep_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.V0 = 0X80070000;
c.V0 = mem.ReadU32((uint)(c.V0 - 0X3C48));
c.A0 = (uint)(c.A0 & 0XFF);
mem.WriteU16(c.V0 + 0X2E, (ushort)c.A0);
mem.WriteU16(c.V0 + 0X50, (ushort)0);
mem.WriteU16(c.V0 + 0X52, (ushort)0);
    }


    /// <summary>
    /// A nonzero low half of A1 is first passed to PlaySfxPositional_rbo0. If the low half of A0 is
    /// 0xFF, the shared record goes to DestroyEntity_rbo0. Otherwise the record is reset: +0x19 and
    /// +0x56 are cleared, +0x26 becomes 2, +0x28 becomes 0x8019F710, +0x30 gets A0, and +0x2C and
    /// +0x2E are cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.SP = (uint)(c.SP - 0X18);
mem.WriteU32(c.SP + 0X10, c.S0);
// S0 keeps A0 across the optional call.
c.S0 = c.A0;
c.A0 = (uint)(c.A1 & 0XFFFF);
if (c.A0 == 0)
{
mem.WriteU32(c.SP + 0X14, c.RA);
goto L_800BEDF4_end;
}
mem.WriteU32(c.SP + 0X14, c.RA);
c.RA = 0X8019E118;
    PlaySfxPositional_rbo0(c, m);
L_800BEDF4_end:
c.V1 = (uint)(c.S0 & 0XFFFF);
c.V0 = 0XFF;
if (c.V1 != c.V0)
{
// 0xFF - 0xFD leaves 2 in V0, the value stored at +0x26 below.
c.V0 = (uint)(c.V0 - 0XFD);
goto L_800BEE54_end;
}
c.V0 = (uint)(c.V0 - 0XFD);
c.A0 = 0X80070000;
c.A0 = mem.ReadU32((uint)(c.A0 - 0X3C48));
c.RA = 0X8019E138;
    DestroyEntity_rbo0(c, m);
goto L_800BEE9C_end;
L_800BEE54_end:
c.V1 = 0X80070000;
c.V1 = mem.ReadU32((uint)(c.V1 - 0X3C48));
mem.WriteU8(c.V1 + 0X19, (byte)0);
c.A0 = 0X80070000;
c.A0 = mem.ReadU32((uint)(c.A0 - 0X3C48));
mem.WriteU16(c.V1 + 0X26, (ushort)c.V0);
c.V0 = 0X801A0000;
c.V0 = (uint)(c.V0 - 0X8F0);
mem.WriteU32(c.V1 + 0X28, c.V0);
mem.WriteU16(c.V1 + 0X30, (ushort)c.S0);
mem.WriteU16(c.V1 + 0X56, (ushort)0);
mem.WriteU16(c.A0 + 0X2C, (ushort)0);
mem.WriteU16(c.A0 + 0X2E, (ushort)0);
L_800BEE9C_end:
c.RA = mem.ReadU32(c.SP + 0X14);
c.S0 = mem.ReadU32(c.SP + 0X10);
c.SP = (uint)(c.SP + 0X18);
    }


    /// <summary>
    /// Copies four halfwords from the list at A0 into +0x54, +0x56, +0x5A and +0x16 of the shared
    /// record. A fifth halfword goes to +0x3A and also selects a 40-byte entry in the table whose
    /// base pointer is stored at 0x8003C808.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.A1 = 0X80070000;
c.A1 = mem.ReadU32((uint)(c.A1 - 0X3C48));
c.V0 = mem.ReadU16(c.A0);
c.A0 = (uint)(c.A0 + 0X2);
mem.WriteU16(c.A1 + 0X54, (ushort)c.V0);
c.V0 = mem.ReadU16(c.A0);
c.A0 = (uint)(c.A0 + 0X2);
mem.WriteU16(c.A1 + 0X56, (ushort)c.V0);
c.V0 = mem.ReadU16(c.A0);
c.A0 = (uint)(c.A0 + 0X2);
mem.WriteU16(c.A1 + 0X5A, (ushort)c.V0);
c.V0 = mem.ReadU16(c.A0);
mem.WriteU16(c.A1 + 0X16, (ushort)c.V0);
c.V1 = mem.ReadU16(c.A0 + 0X2);
// index * 4 + index, then * 8 below, gives index * 40, so index 3 lands at offset 0x78.
c.V0 = (uint)(c.V1 << 2);
c.V0 = (uint)(c.V0 + c.V1);
mem.WriteU16(c.A1 + 0X3A, (ushort)c.V1);
c.V1 = 0X80040000;
c.V1 = mem.ReadU32((uint)(c.V1 - 0X37F8));
c.V0 = (uint)(c.V0 << 3);
c.V0 = (uint)(c.V0 + c.V1);
c.V1 = mem.ReadU16(c.V0 + 0X4);
mem.WriteU16(c.A1 + 0X3E, (ushort)c.V1);
c.V1 = mem.ReadU16(c.V0 + 0X6);
mem.WriteU16(c.A1 + 0X40, (ushort)c.V1);
c.V1 = mem.ReadU16(c.V0 + 0X8);
mem.WriteU16(c.A1 + 0X42, (ushort)c.V1);
c.V1 = mem.ReadU16(c.V0 + 0XC);
mem.WriteU16(c.A1 + 0X3C, (ushort)c.V1);
c.V1 = mem.ReadU8(c.V0 + 0X22);
mem.WriteU8(c.A1 + 0X46, (byte)c.V1);
c.A0 = 0X80070000;
c.A0 = mem.ReadU32((uint)(c.A0 - 0X3C48));
c.V1 = mem.ReadU8(c.V0 + 0X23);
mem.WriteU8(c.A0 + 0X47, (byte)c.V1);
c.A0 = 0X80070000;
c.A0 = mem.ReadU32((uint)(c.A0 - 0X3C48));
c.V0 = mem.ReadU32(c.V0 + 0X24);
mem.WriteU32(c.A0 + 0X34, c.V0);
// +0x2C advances by one, while +0x10, +0x12 and +0x2E are cleared.
c.V0 = mem.ReadU16(c.A0 + 0X2C);
c.V1 = mem.ReadU16(c.A0 + 0X24);
mem.WriteU16(c.A0 + 0X10, (ushort)0);
mem.WriteU16(c.A0 + 0X12, (ushort)0);
mem.WriteU16(c.A0 + 0X2E, (ushort)0);
c.V0 = (uint)(c.V0 + 1);
// A nonzero +0x24 is kept; a zero one becomes the halfword at 0x80097408 minus 12.
if (c.V1 != 0)
{
mem.WriteU16(c.A0 + 0X2C, (ushort)c.V0);
return;
}
mem.WriteU16(c.A0 + 0X2C, (ushort)c.V0);
c.V0 = 0X80090000;
c.V0 = mem.ReadU16(c.V0 + 0X7408);
c.V0 = (uint)(c.V0 - 0XC);
mem.WriteU16(c.A0 + 0X24, (ushort)c.V0);
    }


    /// <summary>
    /// Raises a zero halfword at A0+0x2C to 1 and leaves any other value unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.V0 = mem.ReadU16(c.A0 + 0X2C);
if (c.V0 == 0)
{
c.V0 = mem.ReadU16(c.A0 + 0X2C);
c.V0 = (uint)(c.V0 + 0X1);
mem.WriteU16(c.A0 + 0X2C, (ushort)c.V0);
}
    }


    /// <summary>
    /// Starting from the shared record's +2/+6 position, walks A1 pairs of halfword offsets at A0.
    /// For each point it calls the routine whose address is stored at 0x8003C7BC, with a result
    /// buffer at SP+0x10. Returns 2 at the first point whose result has bit 1 set, skipping a first
    /// point that also has bit 15 set. Returns 0 when the word at +8 is zero, the count is not
    /// positive, or no point matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_rbo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

c.V0 = c.A1;
c.A1 = 0X80070000;
c.A1 = mem.ReadU32((uint)(c.A1 - 0X3C48));
c.SP = (uint)(c.SP - 0X58);
mem.WriteU32(c.SP + 0X50, c.RA);
mem.WriteU32(c.SP + 0X4C, c.S5);
mem.WriteU32(c.SP + 0X48, c.S4);
mem.WriteU32(c.SP + 0X44, c.S3);
mem.WriteU32(c.SP + 0X40, c.S2);
mem.WriteU32(c.SP + 0X3C, c.S1);
mem.WriteU32(c.SP + 0X38, c.S0);
c.S4 = mem.ReadU32(c.A1 + 0X8);
if (c.S4 == 0)
{
c.S0 = c.A0;
}
else
{
c.S0 = c.A0;
c.V0 = (uint)(c.V0 << 16);
c.V0 = (uint)((int)c.V0 >> 16);
c.S1 = mem.ReadU16(c.A1 + 0X2);
c.S3 = mem.ReadU16(c.A1 + 0X6);
if ((int)c.V0 <= 0)
{
c.S2 = 0;
}
else
{
c.S2 = 0;
c.S5 = c.V0;
do
{
Interrupts.Poll(c, m);
// If the word at +8 is negative, each first offset is added; otherwise it is subtracted. The
// second offset is always added.
if ((int)c.S4 < 0)
{
c.V0 = mem.ReadU16(c.S0);
c.S0 = (uint)(c.S0 + 0X2);
c.V0 = (uint)(c.S1 + c.V0);
}
else
{
c.V0 = mem.ReadU16(c.S0);
c.S0 = (uint)(c.S0 + 0X2);
c.V0 = (uint)(c.S1 - c.V0);
}
c.S1 = c.V0;
// The running totals S1 and S3 stay 32-bit, but each call gets them sign-extended from 16 bits.
c.A0 = c.S1 << 16;
c.A0 = (uint)((int)c.A0 >> 16);
c.A2 = c.SP + 0X10;
c.A3 = 0;
// The second halfword is read without moving S0; the step after the call passes it, so pairs sit 4
// bytes apart.
c.A1 = mem.ReadU16(c.S0);
c.V0 = 0X80040000;
c.V0 = mem.ReadU32((uint)(c.V0 - 0X3844));
c.A1 = (uint)(c.S3 + c.A1);
c.S3 = c.A1;
c.A1 = (uint)(c.A1 << 16);
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 0X8019E360;
    // The callee fills the word at SP+0x10 that is tested next.
    Dispatcher.Call(c, m, c.V0);
c.V1 = mem.ReadU32(c.SP + 0X10);
c.V0 = (uint)(c.V1 & 0X2);
if (c.V0 == 0)
{
c.S0 = (uint)(c.S0 + 0X2);
}
else
{
c.S0 = (uint)(c.S0 + 0X2);
c.V0 = (uint)(c.V1 & 0X8000);
if (c.V0 == 0)
{
c.V0 = c.S2 << 16;
}
else
{
// On the first pair (S2 = 0), a result with both bits set does not end the walk.
c.V0 = c.S2 << 16;
if (c.V0 == 0)
{
c.V0 = (uint)(c.S2 + 0X1);
goto L_800BF100_end;
}
c.V0 = (uint)(c.S2 + 0X1);
}
c.V0 = 0X2;
goto L_800BF118_end;
}
c.V0 = (uint)(c.S2 + 0X1);
L_800BF100_end:
c.S2 = c.V0;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
} while (c.V0 != 0);
}
c.V0 = 0;
}
L_800BF118_end:
c.RA = mem.ReadU32(c.SP + 0X50);
c.S5 = mem.ReadU32(c.SP + 0X4C);
c.S4 = mem.ReadU32(c.SP + 0X48);
c.S3 = mem.ReadU32(c.SP + 0X44);
c.S2 = mem.ReadU32(c.SP + 0X40);
c.S1 = mem.ReadU32(c.SP + 0X3C);
c.S0 = mem.ReadU32(c.SP + 0X38);
c.SP = (uint)(c.SP + 0X58);
    }
}
