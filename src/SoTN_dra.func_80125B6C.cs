/*
 * Probes CheckCollision at the object behind the pointer at 0x80070000 - 15432, offset by the
 * second argument on +2 and the first on +6, only while its word at +8 is nonzero. If bit 1 of the
 * result word is set, halfword +0 is cleared, a result halfword is added to +2 and 2 is returned;
 * otherwise 0.
 */
namespace Recompiled;

public static partial class SoTN_dra
{

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80125B6C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
c.V1 = 0x80070000u;
c.V1 = m.ReadU32(c.V1 - 15432u);
c.SP = c.SP - 64u;
m.WriteU32(c.SP + 56u, c.RA);
c.V0 = m.ReadU32(c.V1 + 8u);
bool collided = false;
if (c.V0 == 0u) {
    c.A2 = c.A0;
} else {
    c.A2 = c.A0;
    c.A0 = c.A1 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = c.A2 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.V0 = (uint)(short)m.ReadU16(c.V1 + 2u);
    c.V1 = (uint)(short)m.ReadU16(c.V1 + 6u);
    c.A0 = c.V0 + c.A0;
    c.A1 = c.V1 + c.A1;
    c.RA = 0x80125BB8u;
    CheckCollision(c, m);
    c.V0 = 0x80070000u;
    c.V0 = m.ReadU32(c.V0 - 15432u);
    c.V0 = m.ReadU32(c.V0 + 8u);
    // A positive +8 selects the result halfword at +20; otherwise +28 is used.
    if ((int)c.V0 > 0) {
        c.A1 = m.ReadU16(c.SP + 36u);
    } else {
        c.A1 = m.ReadU16(c.SP + 44u);
    }
    c.V0 = m.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 2u;
    if (c.V0 != 0u) {
        c.V0 = 2u;
        collided = true;
    } else {
        c.V0 = 2u;
    }
}
if (collided) {
    c.A0 = 0x80070000u;
    c.A0 = m.ReadU32(c.A0 - 15432u);
    c.V1 = m.ReadU16(c.A0 + 2u);
    m.WriteU16(c.A0 + 0u, (ushort)0u);
    c.V1 = c.A1 + c.V1;
    m.WriteU16(c.A0 + 2u, (ushort)c.V1);
} else {
    c.V0 = 0u;
}
c.RA = m.ReadU32(c.SP + 56u);
c.SP = c.SP + 64u;
}

}
