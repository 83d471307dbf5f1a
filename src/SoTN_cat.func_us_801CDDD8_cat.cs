using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled 
{
public static partial class SoTN_cat
{
    /// <summary>
    /// Clears several state fields of the current player object and stores the caller's byte as its
    /// facing value. The object pointer is a word at 0x8006C3B8 (0x80070000 - 0x3C48). Bytes +0x7C,
    /// +0x7D and +0x7E and halfwords +0x50 and +0x52 are set to 0. Halfword +0x2C gets A0 &amp;
    /// 0xFF, so A0 = 0x1234 stores 0x0034, and its high byte is always 0. On return, A0 holds the
    /// masked value and V0 and V1 hold the pointer, so the caller sees those registers changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CDDD8_cat(CpuContext c, IMemory m)
    {
        // This is a direct cast, so an IMemory that is not a PSMemory throws InvalidCastException
        // before any write. The pointer is read from its slot again before each group of stores
        // rather than kept in a local. A store that changed the slot would therefore show up in
        // the later stores, so keep these reloads and their order.
        var mem = (PSMemory)m;
        // 0x801CDDD8: lui         $v0, 0x8007
        c.V0 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDDDC: lw          $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32(c.V0 - 15432);
        // 0x801CDDE0: sb          $zero, 0x7c($v0)
        mem.WriteU8(c.V0 + 124, (byte)((byte)((c.Zero) & 0xFF)));
        // 0x801CDDE4: lui         $v1, 0x8007
        c.V1 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDDE8: lw          $v1, -0x3c48($v1)
        c.V1 = mem.ReadU32(c.V1 - 15432);
        // 0x801CDDEC: sh          $zero, 0x50($v0)
        mem.WriteU16(c.V0 + 80, (ushort)((ushort)((c.Zero) & 0xFFFF)));
        // 0x801CDDF0: sh          $zero, 0x52($v0)
        mem.WriteU16(c.V0 + 82, (ushort)((ushort)((c.Zero) & 0xFFFF)));
        // 0x801CDDF4: sb          $zero, 0x7d($v1)
        mem.WriteU8(c.V1 + 125, (byte)((byte)((c.Zero) & 0xFF)));
        // 0x801CDDF8: lui         $v0, 0x8007
        c.V0 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDDFC: lw          $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32(c.V0 - 15432);
        // 0x801CDE00: sb          $zero, 0x7e($v0)
        mem.WriteU8(c.V0 + 126, (byte)((byte)((c.Zero) & 0xFF)));
        // 0x801CDE04: lui         $v0, 0x8007
        c.V0 = unchecked((uint)((int)0x8007 << 16));
        // 0x801CDE08: lw          $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32(c.V0 - 15432);
        // 0x801CDE0C: andi        $a0, $a0, 0xff
        c.A0 = c.A0 & 255u;
        // 0x801CDE10: sh          $a0, 0x2c($v0)
        mem.WriteU16(c.V0 + 44, (ushort)((ushort)((c.A0) & 0xFFFF)));
        // 0x801CDE14: jr          $ra
        // 0x801CDE18: nop
        return;
    }
}

}
