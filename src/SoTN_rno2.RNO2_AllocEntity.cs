/*
 * Helpers for records stored in memory. Many of them work on the object whose address is held in
 * the word at 0x8006C3B8. Arguments arrive in A0–A3 and results leave in V0. Angle helpers turn
 * position differences into ratan2 angles, step one angle toward another on a 256- or 4096-unit
 * circle, or turn an angle and magnitude into the pair of values at +8 and +0xC. Methods that call
 * others first lower SP to save RA and the S values they use, set RA before each call, and restore
 * everything before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled 
{
public static partial class SoTN_rno2
{

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_AllocEntity(CpuContext c, IMemory m)
{
    // Scans records of 0xBC bytes from A0 up to, but not including, A1. It returns in V0 the first
    // record whose halfword at +0x26 is zero, after passing it to DestroyEntity_rno2. If no record
    // qualifies, or A0 >= A1, it returns 0. For example, A0=0x1000 and A1=0x1178 test only 0x1000
    // and 0x10BC.
    var mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.S0);
    c.S0 = c.A0;
    c.V0 = c.S0 < c.A1 ? 1u : 0u;
    mem.WriteU32(c.SP + 0x14u, c.RA);
    bool found = false;
    while (c.V0 != 0u)
    {
        // Polled once per record, so a long scan still services interrupts.
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 0x26u);
        if (c.V0 == 0u)
        {
            c.A0 = c.S0;
            c.RA = 0x801BA9A8u;
            DestroyEntity_rno2(c, m);
            // S0 still holds the record address after the call, so it becomes the result.
            c.V0 = c.S0;
            found = true;
            break;
        }
        c.S0 = (uint)((int)c.S0 + 0xBC);
        c.V0 = c.S0 < c.A1 ? 1u : 0u;
    }
    if (!found)
        c.V0 = 0u;
    c.RA = mem.ReadU32(c.SP + 0x14u);
    c.S0 = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BA9D8(CpuContext c, IMemory m)
{
    // Looks up a signed halfword in the table at 0x8018134C, indexed by the low byte of A0, and
    // multiplies it by the sign-extended low 16 bits of A1. The low word of the product goes to
    // V0. For example, index 3 reads 0x80181352; an entry of -2 and A1=0x10005 give -10.
    var mem = (PSMemory)m;
    c.A0 = c.A0 & 0xFFu;
    c.A0 = c.A0 << 1;
    c.At = 0x80180000u;
    c.At = c.At + c.A0;
    c.V0 = (uint)(short)mem.ReadU16(c.At + 0x134Cu);
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    long lo = (long)(int)c.V0 * (int)c.A1;
    c.LO = (uint)lo;
    c.HI = (uint)(lo >> 32);
    c.V0 = c.LO;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BAA04(CpuContext c, IMemory m)
{
    // Performs the same table lookup as func_801BA9D8 but returns the sign-extended entry without
    // multiplying.
    var mem = (PSMemory)m;
    c.A0 = c.A0 & 0xFFu;
    c.A0 = c.A0 << 1;
    c.At = 0x80180000u;
    c.At = c.At + c.A0;
    c.V0 = (uint)(short)mem.ReadU16(c.At + 0x134Cu);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
{
    // Calls func_801BA9D8 twice with the same sign-extended magnitude from A1. The first call uses
    // the angle byte, and its result goes to +8 of the object at 0x8006C3B8. The second uses the
    // angle minus 0x40, wrapped to a byte, and its result goes to +0xC. Angle 0x20, for example,
    // makes the second lookup use index 0xE0.
    var mem = (PSMemory)m;
    c.SP -= 0x20u;
    mem.WriteU32(c.SP + 0x10u, c.S0);
    c.S0 = c.A0;
    c.A0 = c.S0 & 0xFFu;
    mem.WriteU32(c.SP + 0x14u, c.S1);
    c.S1 = c.A1 << 16;
    c.S1 = (uint)((int)c.S1 >> 16);
    mem.WriteU32(c.SP + 0x18u, c.RA);
    c.A1 = c.S1;
    c.RA = 0x801BAA48u;
    func_801BA9D8(c, m);
    c.S0 = c.S0 - 0x40u;
    c.A0 = c.S0 & 0xFFu;
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32(0x8006C3B8u);
    c.A1 = c.S1;
    mem.WriteU32(c.V1 + 8u, c.V0);
    c.RA = 0x801BAA64u;
    func_801BA9D8(c, m);
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32(0x8006C3B8u);
    c.RA = mem.ReadU32(c.SP + 0x18u);
    c.S1 = mem.ReadU32(c.SP + 0x14u);
    c.S0 = mem.ReadU32(c.SP + 0x10u);
    mem.WriteU32(c.V1 + 0xCu, c.V0);
    c.SP += 0x20u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_Ratan2Shifted(CpuContext c, IMemory m)
{
    // Sign-extends the low 16 bits of both arguments and swaps them, so ratan2 receives the old A1
    // first. Its result is shifted right arithmetically by 4, raised by 0x40 and kept to one byte.
    // A ratan2 result of 0x400, for example, gives 0x80.
    var mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.RA);
    c.A1 = c.A1 << 16;
    c.V0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A1 >> 16); // SRA
    c.A1 = (uint)((int)c.V0 >> 16); // SRA
    c.RA = 0x801BAAA8u;
    SoTN_main.ratan2(c, m);
    c.V0 = (uint)((int)c.V0 >> 4); // SRA
    c.V0 = c.V0 + 0x40u;
    c.V0 = c.V0 & 0xFFu;
    c.RA = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
{
    // Subtracts the first record's halfwords at +2 and +6 from the second record's. The
    // differences are truncated to signed 16 bits and handed to RNO2_Ratan2Shifted.
    var mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.RA);
    c.V0 = mem.ReadU16(c.A1 + 2u);
    c.A2 = mem.ReadU16(c.A0 + 2u);
    c.A1 = mem.ReadU16(c.A1 + 6u);
    c.V1 = mem.ReadU16(c.A0 + 6u);
    c.V0 = c.V0 - c.A2; // SUBU
    c.A1 = c.A1 - c.V1; // SUBU
    c.V0 = c.V0 << 16; // SLL
    c.A1 = c.A1 << 16; // SLL
    c.A0 = (uint)((int)c.V0 >> 16); // SRA
    c.A1 = (uint)((int)c.A1 >> 16); // SRA
    c.RA = 0x801BAAF8u;
    RNO2_Ratan2Shifted(c, m);
    c.V0 = c.V0 & 0xFFu;
    c.RA = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
{
    // Measures from the object at 0x8006C3B8 to the point (A0, A1). Each difference is truncated
    // to signed 16 bits before RNO2_Ratan2Shifted swaps the pair.
    var mem = (PSMemory)m;
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32(0x8006C3B8u);
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.RA);
    c.V1 = mem.ReadU16(c.V0 + 2u);
    c.V0 = mem.ReadU16(c.V0 + 6u);
    c.A0 = c.A0 - c.V1; // SUBU
    c.A1 = c.A1 - c.V0; // SUBU
    c.A0 = c.A0 << 16; // SLL
    c.A1 = c.A1 << 16; // SLL
    c.A0 = (uint)((int)c.A0 >> 16); // SRA
    c.A1 = (uint)((int)c.A1 >> 16); // SRA
    c.RA = 0x801BAB40u;
    RNO2_Ratan2Shifted(c, m);
    c.V0 = c.V0 & 0xFFu;
    c.RA = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_AdjustValueWithinThreshold(CpuContext c, IMemory m)
{
    // Moves the byte angle A1 toward the target A2 by the step A0, taking the shorter way around
    // 256. Bit 7 of the difference picks the direction. If the step is at least the distance, the
    // target byte is returned instead.
    c.A3 = c.A1;
    c.T0 = c.A2;
    c.A2 = c.A2 - c.A1; // SUBU
    c.V0 = c.A2 << 24; // SLL
    if ((int)c.V0 >= 0)
    {
        c.A1 = c.A2;
        c.V0 = c.A1;
    }
    else
    {
        c.A1 = c.A2;
        // Takes the distance the other way round. For current 0x10 and target 0xF0, the difference
        // 0xE0 has bit 7 set, and 0 - 0xE0 keeps 0x20 in its low byte.
        c.V0 = 0u - c.A2; // SUBU
    }
    c.V1 = c.V0 & 255u;
    c.V0 = c.A0 & 255u;
    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0); // SLTU
    if (c.V0 == 0u)
    {
        c.V0 = c.T0 & 0xFFu;
        return;
    }
    // A1 holds the difference on both branches, so its bit 7 gives the direction. For current
    // 0xF0, target 0x10 and step 8, the difference is 0x20 and the result is 0xF8.
    c.V0 = c.A1 << 24; // SLL
    if ((int)c.V0 < 0)
    {
        c.V0 = c.A3 - c.A0;
    }
    else
    {
        c.V0 = c.A3 + c.A0; // ADDU
    }
    c.V0 = c.V0 & 0xFFu;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_UnkEntityFunc0(CpuContext c, IMemory m)
{
    // Multiplies the sign-extended magnitude in A1 by rcos and then rsin of the 16-bit angle in
    // A0. Each product is divided by 16, rounding toward zero, and stored at +8 and +0xC of the
    // object at 0x8006C3B8.
    var mem = (PSMemory)m;
    c.SP -= 0x20u;
    mem.WriteU32(c.SP + 0x10u, c.S0);
    c.S0 = c.A1;
    mem.WriteU32(c.SP + 0x14u, c.S1);
    c.S1 = c.A0 & 0xFFFFu;
    mem.WriteU32(c.SP + 0x18u, c.RA);
    c.A0 = c.S1;
    c.RA = 0x801BABCCu;
    SoTN_main.rcos(c, m);
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    long lo = (long)(int)c.V0 * (int)c.S0;
    c.LO = (uint)lo;
    c.HI = (uint)(lo >> 32);
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32(0x8006C3B8u);
    c.V0 = c.LO;
    if ((int)c.V0 >= 0)
    {
        c.A0 = c.S1;
    }
    else
    {
        c.A0 = c.S1;
        // Adding 15 before the arithmetic shift makes negative products round toward zero, so -17
        // gives -1 rather than -2.
        c.V0 = c.V0 + 0xFu;
    }
    c.V0 = (uint)((int)c.V0 >> 4); // SRA
    mem.WriteU32(c.V1 + 8u, c.V0);
    c.RA = 0x801BABFCu;
    SoTN_main.rsin(c, m);
    long lo2 = (long)(int)c.V0 * (int)c.S0;
    c.LO = (uint)lo2;
    c.HI = (uint)(lo2 >> 32);
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32(0x8006C3B8u);
    c.V0 = c.LO;
    if ((int)c.V0 < 0)
        c.V0 = c.V0 + 0xFu;
    c.V0 = (uint)((int)c.V0 >> 4); // SRA
    mem.WriteU32(c.V1 + 0xCu, c.V0);
    c.RA = mem.ReadU32(c.SP + 0x18u);
    c.S1 = mem.ReadU32(c.SP + 0x14u);
    c.S0 = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x20u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_Ratan2(CpuContext c, IMemory m)
{
    // Takes the same argument swap and sign extension as RNO2_Ratan2Shifted, but returns the
    // ratan2 result kept to 16 bits with no scaling.
    var mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.RA);
    c.A1 = c.A1 << 16;
    c.V0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A1 >> 16); // SRA
    c.A1 = (uint)((int)c.V0 >> 16); // SRA
    c.RA = 0x801BAC54u;
    SoTN_main.ratan2(c, m);
    c.V0 = c.V0 & 0xFFFFu;
    c.RA = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_GetAngleBetweenEntities(CpuContext c, IMemory m)
{
    // Unlike the shifted version, the positions are sign-extended before subtracting. The full
    // 32-bit differences reach ratan2: the +6 difference comes first and the +2 difference second.
    var mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.RA);
    c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2u);
    c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6u);
    c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6u);
    c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
    c.A0 = c.V1 - c.V0; // SUBU
    c.A1 = c.A2 - c.A1; // SUBU
    c.RA = 0x801BAC8Cu;
    SoTN_main.ratan2(c, m);
    c.V0 = c.V0 & 0xFFFFu;
    c.RA = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_GetAnglePointToEntity(CpuContext c, IMemory m)
{
    // Measures from the object at 0x8006C3B8 to the point (A0, A1). The y difference is passed
    // first and the x difference second, each truncated to signed 16 bits.
    var mem = (PSMemory)m;
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32(0x8006C3B8u);
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.RA);
    c.V1 = mem.ReadU16(c.V0 + 2u);
    c.A2 = mem.ReadU16(c.V0 + 6u);
    c.V0 = c.A0 - c.V1; // SUBU
    c.A0 = c.A1 - c.A2; // SUBU
    c.A0 = c.A0 << 16; // SLL
    c.V0 = c.V0 << 16; // SLL
    c.A0 = (uint)((int)c.A0 >> 16); // SRA
    c.A1 = (uint)((int)c.V0 >> 16); // SRA
    c.RA = 0x801BACD4u;
    SoTN_main.ratan2(c, m);
    c.V0 = c.V0 & 0xFFFFu;
    c.RA = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_GetNormalizedAngle(CpuContext c, IMemory m)
{
    // Works like RNO2_AdjustValueWithinThreshold on a 4096-unit circle, with bit 11 of the
    // difference choosing the direction. For current 0x100 and target 0xF00, the difference 0xE00
    // has bit 11 set, so the distance is (0x800 - 0xE00) & 0x7FF = 0x200. A step of 0x10 then
    // gives 0xF0.
    c.A3 = c.A1;
    c.T0 = c.A2;
    c.A2 = c.A2 - c.A1; // SUBU
    c.V0 = c.A2 & 2048u;
    if (c.V0 == 0u)
    {
        c.A1 = c.A2;
        c.V0 = c.A1;
    }
    else
    {
        c.A1 = c.A2;
        c.V0 = 2048u;
        c.V0 = c.V0 - c.A2; // SUBU
        c.V0 = c.V0 & 2047u;
    }
    c.V1 = c.V0 & 65535u;
    c.V0 = c.A0 & 65535u;
    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0); // SLTU
    if (c.V0 == 0u)
    {
        c.V0 = c.T0 & 0xFFFFu;
        return;
    }
    c.V0 = c.A1 & 2048u;
    if (c.V0 == 0u)
    {
        c.V0 = c.A3 + c.A0; // ADDU
    }
    else
    {
        c.V0 = c.A3 - c.A0;
    }
    c.V0 = c.V0 & 0xFFFFu;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BAD48(CpuContext c, IMemory m)
{
    // Sets halfword +0x2C of the object at 0x8006C3B8 to the low byte of A0, and clears +0x2E,
    // +0x50 and +0x52.
    var mem = (PSMemory)m;
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32(0x8006C3B8u);
    c.A0 = c.A0 & 255u;
    mem.WriteU16(c.V0 + 0x2Cu, (ushort)c.A0);
    mem.WriteU16(c.V0 + 0x2Eu, (ushort)0u);
    mem.WriteU16(c.V0 + 0x50u, (ushort)0u);
    mem.WriteU16(c.V0 + 0x52u, (ushort)0u);
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BAD68(CpuContext c, IMemory m)
{
    // Sets +0x2E from the low byte of A0 and clears +0x50 and +0x52, leaving +0x2C as it was.
    var mem = (PSMemory)m;
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32(0x8006C3B8u);
    c.A0 = c.A0 & 255u;
    mem.WriteU16(c.V0 + 0x2Eu, (ushort)c.A0);
    mem.WriteU16(c.V0 + 0x50u, (ushort)0u);
    mem.WriteU16(c.V0 + 0x52u, (ushort)0u);
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_EntityExplosionSpawn(CpuContext c, IMemory m)
{
    // A nonzero low halfword in A1 is first passed to RNO2_PlaySfxPositional. The low halfword of
    // A0, kept in S0 across that call, then decides the path. At 0xFF the object at 0x8006C3B8
    // goes to DestroyEntity_rno2. Any other value sets up several of the object's fields.
    var mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.S0);
    c.S0 = c.A0;
    c.A0 = c.A1 & 65535u;
    mem.WriteU32(c.SP + 0x14u, c.RA);
    if (c.A0 != 0u)
    {
        c.RA = 0x801BADA4u;
        RNO2_PlaySfxPositional(c, m);
    }
    c.V1 = c.S0 & 65535u;
    c.V0 = 255u;
    if (c.V1 == c.V0)
    {
        c.V0 = 2u;
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(0x8006C3B8u);
        c.RA = 0x801BADC4u;
        DestroyEntity_rno2(c, m);
    }
    else
    {
        c.V0 = 2u;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(0x8006C3B8u);
        mem.WriteU8(c.V1 + 25u, (byte)0);
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(0x8006C3B8u);
        // Writes 2 to +0x26, a halfword that RNO2_AllocEntity treats as occupied whenever it is
        // nonzero.
        mem.WriteU16(c.V1 + 0x26u, (ushort)c.V0);
        c.V0 = 0x801BC39Cu;
        mem.WriteU32(c.V1 + 0x28u, c.V0);
        mem.WriteU16(c.V1 + 0x30u, (ushort)c.S0);
        mem.WriteU16(c.V1 + 0x56u, (ushort)0u);
        mem.WriteU16(c.A0 + 0x2Cu, (ushort)0u);
        mem.WriteU16(c.A0 + 0x2Eu, (ushort)0u);
    }
    c.RA = mem.ReadU32(c.SP + 0x14u);
    c.S0 = mem.ReadU32(c.SP + 0x10u);
    c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_InitializeEntity(CpuContext c, IMemory m)
{
    // Copies four halfwords from the list at A0 into +0x54, +0x56, +0x5A and +0x16 of the object
    // at 0x8006C3B8. The fifth halfword is an index into 40-byte records whose base is read from
    // 0x8003C808.
    var mem = (PSMemory)m;
    c.A1 = 0x80070000u;
    c.A1 = mem.ReadU32(0x8006C3B8u);
    c.V0 = mem.ReadU16(c.A0);
    c.A0 = c.A0 + 2u;
    mem.WriteU16(c.A1 + 0x54u, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A0);
    c.A0 = c.A0 + 2u;
    mem.WriteU16(c.A1 + 0x56u, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A0);
    c.A0 = c.A0 + 2u;
    mem.WriteU16(c.A1 + 0x5Au, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A0);
    mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
    c.V1 = mem.ReadU16(c.A0 + 2u);
    // Computes (v<<2)+v and then shifts it left 3, giving 40 times the index. Index 3, for
    // example, selects base+120.
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.A1 + 0x3Au, (ushort)c.V1);
    c.V1 = 0x80040000u;
    c.V1 = mem.ReadU32(0x8003C808u);
    c.V0 = c.V0 << 3;
    c.V0 = c.V0 + c.V1;
    c.V1 = mem.ReadU16(c.V0 + 4u);
    mem.WriteU16(c.A1 + 0x3Eu, (ushort)c.V1);
    c.V1 = mem.ReadU16(c.V0 + 6u);
    mem.WriteU16(c.A1 + 0x40u, (ushort)c.V1);
    c.V1 = mem.ReadU16(c.V0 + 8u);
    mem.WriteU16(c.A1 + 0x42u, (ushort)c.V1);
    c.V1 = mem.ReadU16(c.V0 + 12u);
    mem.WriteU16(c.A1 + 0x3Cu, (ushort)c.V1);
    c.V1 = mem.ReadU8(c.V0 + 34u);
    mem.WriteU8(c.A1 + 70u, (byte)c.V1);
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32(0x8006C3B8u);
    c.V1 = mem.ReadU8(c.V0 + 35u);
    mem.WriteU8(c.A0 + 71u, (byte)c.V1);
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32(0x8006C3B8u);
    c.V0 = mem.ReadU32(c.V0 + 36u);
    mem.WriteU32(c.A0 + 0x34u, c.V0);
    c.V0 = mem.ReadU16(c.A0 + 0x2Cu);
    c.V1 = mem.ReadU16(c.A0 + 0x24u);
    mem.WriteU16(c.A0 + 0x10u, (ushort)0u);
    mem.WriteU16(c.A0 + 0x12u, (ushort)0u);
    mem.WriteU16(c.A0 + 0x2Eu, (ushort)0u);
    // Increments +0x2C after the fields at +0x10, +0x12 and +0x2E are cleared.
    c.V0 = c.V0 + 1u;
    mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
    if (c.V1 != 0u)
        return;
    // Only a zero +0x24 is replaced, with the halfword at 0x80097408 minus 12.
    c.V0 = 0x80090000u;
    c.V0 = mem.ReadU16(c.V0 + 0x7408u);
    c.V0 = c.V0 - 0xCu;
    mem.WriteU16(c.A0 + 0x24u, (ushort)c.V0);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BAF14(CpuContext c, IMemory m)
{
    // Raises +0x2C of the record at A0 from 0 to 1. Any nonzero value is left alone.
    var mem = (PSMemory)m;
    c.V0 = mem.ReadU16(c.A0 + 0x2Cu);
    if (c.V0 == 0u)
    {
        c.V0 = mem.ReadU16(c.A0 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
    }
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO2_UnkCollisionFunc(CpuContext c, IMemory m)
{
    // Walks A1 pairs of halfword offsets from A0, starting at +2 and +6 of the object at
    // 0x8006C3B8. Each probe point is passed to the function whose address is at 0x8003C7BC. A
    // result of 2 means a probe's flags matched; 0 means the loop ran out, including when the
    // count is not positive. When +8 of the object is zero, no probing happens.
    var mem = (PSMemory)m;
    c.V0 = c.A1;
    c.A1 = 0x80070000u;
    c.A1 = mem.ReadU32(0x8006C3B8u);
    c.SP -= 0x58u;
    mem.WriteU32(c.SP + 0x50u, c.RA);
    mem.WriteU32(c.SP + 0x4Cu, c.S5);
    mem.WriteU32(c.SP + 0x48u, c.S4);
    mem.WriteU32(c.SP + 0x44u, c.S3);
    mem.WriteU32(c.SP + 0x40u, c.S2);
    mem.WriteU32(c.SP + 0x3Cu, c.S1);
    mem.WriteU32(c.SP + 0x38u, c.S0);
    c.S4 = mem.ReadU32(c.A1 + 8u);
    c.S0 = c.A0;
    if (c.S4 != 0u)
    {
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = mem.ReadU16(c.A1 + 2u);
        c.S3 = mem.ReadU16(c.A1 + 6u);
        c.S2 = 0u;
        bool collided = false;
        if ((int)c.V0 > 0)
        {
            c.S5 = c.V0;
            do
            {
                Interrupts.Poll(c, m);
                // The sign of +8 chooses whether the first offset is added to or subtracted from
                // x. From x=100 with offset 8, this gives 108 when +8 is negative and 92
                // otherwise. The offsets build on the previous probe rather than the start point.
                if ((int)c.S4 < 0)
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.S1 + c.V0;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.S1 - c.V0; // SUBU
                }
                c.S1 = c.V0;
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                // The called function receives x and y as signed 16-bit values, the buffer at
                // SP+16 and 0. It leaves the flags word that is read back afterwards.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A1 = mem.ReadU16(c.S0);
                c.V0 = mem.ReadU32(0x8003C7BCu);
                c.A1 = c.S3 + c.A1;
                c.S3 = c.A1;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801BAFECu;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V1 & 2u;
                c.S0 = c.S0 + 2u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 & 32768u;
                    // Bit 1 counts only if bit 15 is clear or this is not the first probe. For
                    // example, 0x8002 is ignored on probe 0 but returns 2 on probe 1.
                    if (c.V0 == 0u || (c.S2 << 16) != 0u)
                    {
                        c.V0 = 2u;
                        collided = true;
                        break;
                    }
                }
                c.V0 = c.S2 + 1u;
                c.S2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
            } while (c.V0 != 0u);
        }
        if (!collided)
            c.V0 = 0u;
    }
    c.RA = mem.ReadU32(c.SP + 0x50u);
    c.S5 = mem.ReadU32(c.SP + 0x4Cu);
    c.S4 = mem.ReadU32(c.SP + 0x48u);
    c.S3 = mem.ReadU32(c.SP + 0x44u);
    c.S2 = mem.ReadU32(c.SP + 0x40u);
    c.S1 = mem.ReadU32(c.SP + 0x3Cu);
    c.S0 = mem.ReadU32(c.SP + 0x38u);
    c.SP += 0x58u;
}
}
}
