/*
 * Both routines work on fixed addresses above 0x80070000 in emulated memory and use CpuContext
 * registers as scratch. RicResetPose zeroes four halfwords and clears one status bit, while
 * func_80159C04 turns a pointed-to record and global values into a signed 16-bit difference and
 * stores a 0 or 1 flag from a sign test.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_ric
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RicResetPose(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        // The byte is read first and written back last with only bit 0x04 cleared, so its other
        // bits are kept.
        c.V0 = mem.ReadU8(c.V0 + 13297);
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 13354, 0);
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 13352, 0);
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 12132, 0);
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 12134, 0);
        c.V0 = c.V0 & 0xfbu;
        c.At = 0x80070000u;
        mem.WriteU8(c.At + 13297, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_80159C04(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = 0x80070000u;
        // A1 holds a record pointer, and the record's +20 halfword decides whether its +16 value
        // is negated.
        c.A1 = mem.ReadU32(c.A1 + 13456);
        c.V0 = mem.ReadU16(c.A1 + 20);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.A1 + 16);
            c.A2 = 0u - c.V0;
        } else {
            c.A2 = mem.ReadU16(c.A1 + 16);
        }
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 13292);
        if (c.V0 != 0) {
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 13288);
            c.A0 = 0u - c.V0;
        } else {
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU16(c.A0 + 13288);
        }
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 13274);
        c.V1 = mem.ReadU16(c.A1 + 2);
        // The difference is the global +13274 value plus the signed +13288 value, minus record +2
        // and the signed record +16 value, and only its low 16 bits are used, so 0xFFEC becomes
        // -20.
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - c.A2;
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        // If the magnitude is under 16, a nonzero word at record +8 decides the flag by its own
        // sign; otherwise the difference's sign decides, so -20 stores 0.
        c.V0 = ((int)c.V0 < (int)0x10u) ? 1u : 0u;
        bool clear;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 16;
            clear = (int)c.V0 < 0;
        } else {
            c.V0 = c.V1 << 16;
            c.V0 = mem.ReadU32(c.A1 + 8);
            if (c.V0 != 0) {
                clear = (int)c.V0 < 0;
            } else {
                c.V0 = c.V1 << 16;
                clear = (int)c.V0 < 0;
            }
        }
        c.V0 = 1u;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 13322, clear ? (ushort)0 : (ushort)c.V0);
    }
}
