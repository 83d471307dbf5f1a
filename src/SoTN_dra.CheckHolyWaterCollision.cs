/*
 * Adjusts the halfword at +6 of the object behind the pointer at 0x80070000 - 15432, using two
 * CheckCollision probes. The probe point is that object's +2 and +6 halfwords plus the second and
 * first arguments. The halfword 24 bytes into the first result sets the height of the second
 * probe. The flags from both results decide which height, if any, is written back, and V0 returns
 * 0, 1 or a masked flag halfword.
 */
namespace Recompiled;

public static partial class SoTN_dra
{

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void CheckHolyWaterCollision(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
c.SP = c.SP - 112u;
m.WriteU32(c.SP + 104u, c.S2);
c.S2 = c.A0;
c.A2 = c.SP + 16u;
c.V0 = 0x80070000u;
c.V0 = m.ReadU32(c.V0 - 15432u);
c.A3 = 0u;
m.WriteU32(c.SP + 108u, c.RA);
m.WriteU32(c.SP + 100u, c.S1);
m.WriteU32(c.SP + 96u, c.S0);
c.S0 = m.ReadU16(c.V0 + 2u);
c.S1 = m.ReadU16(c.V0 + 6u);
c.S0 = c.S0 + c.A1;
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.S1 = c.S2 + c.S1;
c.A1 = c.S1 << 16;
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 0x80125A80u;
CheckCollision(c, m);
c.A0 = c.S0;
c.A2 = c.SP + 56u;
c.A3 = 0u;
// The second probe uses the same x and the first probe's y plus the +24 halfword of the first
// result, minus 1; for example, y 108 with a value of 5 probes y 112.
c.V0 = m.ReadU16(c.SP + 40u);
c.S0 = m.ReadU16(c.SP + 16u);
c.V0 = c.V0 - 1u;
c.S1 = c.S1 + c.V0;
c.S1 = c.S1 << 16;
c.A1 = (uint)((int)c.S1 >> 16);
c.S0 = c.S0 & 63489u;
c.RA = 0x80125AACu;
CheckCollision(c, m);
c.S0 = c.S0 << 16;
c.A0 = 0x80070000u;
c.A0 = m.ReadU32(c.A0 - 15432u);
c.V1 = m.ReadU16(c.SP + 40u);
c.V0 = m.ReadU16(c.A0 + 6u);
c.S0 = (uint)((int)c.S0 >> 16);
c.V0 = c.V0 + c.V1;
// The candidate height S2 is arg0 + the current +6 + that same halfword, for example 8 + 100 + 5 =
// 113.
c.S2 = c.S2 + c.V0;
c.V1 = c.S0 & 34817u;
c.V0 = 1u;
bool checkFloor;
// Only first-result flags of 1 or 0x0801 under mask 0x8801 go on to test the second probe's flags.
if (c.V1 == c.V0) {
    c.A2 = c.S2;
    checkFloor = true;
} else {
    c.A2 = c.S2;
    c.V0 = 2049u;
    if (c.V1 != c.V0) {
        c.V1 = c.S0 & 32769u;
        checkFloor = false;
    } else {
        c.V1 = c.S0 & 32769u;
        checkFloor = true;
    }
}
if (checkFloor) {
    c.V0 = m.ReadU16(c.SP + 56u);
    c.A1 = c.V0 & 61441u;
    c.V0 = c.V0 & 1u;
    if (c.V0 != 0u) {
        c.V1 = 32769u;
        c.V0 = m.ReadU32(c.SP + 56u);
        c.V0 = c.V0 & 32769u;
        if (c.V0 != c.V1) {
            c.V0 = 0u;
        } else {
            c.V0 = 0u;
            c.V0 = c.A1 << 16;
            c.V1 = m.ReadU16(c.SP + 80u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 - 1u;
            c.V1 = c.S2 + c.V1;
            m.WriteU16(c.A0 + 6u, (ushort)c.V1);
        }
    } else {
        c.V1 = 32769u;
        m.WriteU16(c.A0 + 6u, (ushort)c.A2);
        c.V0 = 1u;
    }
} else {
    c.V0 = 32769u;
    if (c.V1 != c.V0) {
        c.V0 = 0u;
    } else {
        c.V0 = 0u;
        m.WriteU16(c.A0 + 6u, (ushort)c.A2);
        c.V0 = c.S0 & 61441u;
    }
}
c.RA = m.ReadU32(c.SP + 108u);
c.S2 = m.ReadU32(c.SP + 104u);
c.S1 = m.ReadU32(c.SP + 100u);
c.S0 = m.ReadU32(c.SP + 96u);
c.SP = c.SP + 112u;
}

}
