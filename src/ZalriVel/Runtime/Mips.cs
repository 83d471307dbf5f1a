using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime;

/// <summary>
/// The bare MIPS operations that instruction-by-instruction translations call by name, such as
/// <c>ADDIU(ref c.SP, c.SP, -0x40)</c> or <c>c.V0 = SLL(c.A0, 16)</c>. They are imported into
/// every file by a <c>global using static</c> in GlobalUsings.cs. Immediates arrive as the assembler wrote
/// them: ADDIU and SLTI sign-extend their 16-bit immediate, ORI zero-extends it.
/// </summary>
public static class Mips
{
    // Plain conversions a translator writes around literals, e.g. `c.V0 = U32(1)`.
    [MethodImpl(MethodImplOptions.AggressiveInlining)] public static uint U32(uint value) => value;
    [MethodImpl(MethodImplOptions.AggressiveInlining)] public static uint U32(int value) => (uint)value;
    [MethodImpl(MethodImplOptions.AggressiveInlining)] public static uint U32(long value) => (uint)value;
    [MethodImpl(MethodImplOptions.AggressiveInlining)] public static ushort U16(int value) => (ushort)value;
    [MethodImpl(MethodImplOptions.AggressiveInlining)] public static byte U8(int value) => (byte)value;

    /// <summary>ADDIU: rt = rs + sign-extended 16-bit immediate, wrapping, never trapping.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void ADDIU(ref uint rt, uint rs, int imm) => rt = rs + (uint)(short)imm;

    /// <summary>ADDU: rd = rs + rt, wrapping, never trapping.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void ADDU(ref uint rd, uint rs, uint rt) => rd = rs + rt;

    /// <summary>MOVE (the assembler's ADDU rd, rs, $zero).</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void MOVE(ref uint rd, uint rs) => rd = rs;

    /// <summary>LUI: rt = immediate &lt;&lt; 16.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void LUI(ref uint rt, int imm) => rt = (uint)(ushort)imm << 16;

    /// <summary>ORI: rt = rs | zero-extended 16-bit immediate.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void ORI(ref uint rt, uint rs, int imm) => rt = rs | (ushort)imm;

    /// <summary>SLTI: rt = 1 when rs is less than the sign-extended immediate (signed compare), else 0.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SLTI(ref uint rt, uint rs, int imm) => rt = (int)rs < (short)imm ? 1u : 0u;

    /// <summary>SLL: rd = rt shifted left by the low five bits of <paramref name="sa"/>.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SLL(ref uint rd, uint rt, int sa) => rd = rt << (sa & 31);

    /// <summary>SRA: rd = rt shifted right arithmetically (the sign bit is copied in).</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SRA(ref uint rd, uint rt, int sa) => rd = (uint)((int)rt >> (sa & 31));

    /// <summary>SLL as a value: <paramref name="rt"/> shifted left.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint SLL(uint rt, int sa) => rt << (sa & 31);

    /// <summary>SRL as a value: <paramref name="rt"/> shifted right logically (zeros come in).</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static uint SRL(uint rt, int sa) => rt >> (sa & 31);
    // Loads and stores: the effective address is computed by the caller (offset + base).

    /// <summary>LB: rt = the sign-extended byte at the address.</summary>
    public static void LB(IMemory m, ref uint rt, uint address) => rt = (uint)(sbyte)m.ReadU8(address);

    /// <summary>LBU: rt = the zero-extended byte at the address.</summary>
    public static void LBU(IMemory m, ref uint rt, uint address) => rt = m.ReadU8(address);

    /// <summary>LH: rt = the sign-extended halfword at the address.</summary>
    public static void LH(IMemory m, ref uint rt, uint address) => rt = (uint)(short)m.ReadU16(address);

    /// <summary>LHU: rt = the zero-extended halfword at the address.</summary>
    public static void LHU(IMemory m, ref uint rt, uint address) => rt = m.ReadU16(address);

    /// <summary>LW: rt = the word at the address.</summary>
    public static void LW(IMemory m, ref uint rt, uint address) => rt = m.ReadU32(address);

    /// <summary>LWL: merges the bytes from the address up to its word's end into the top of rt.</summary>
    public static void LWL(IMemory m, ref uint rt, uint address) => rt = m.ReadWordLeft(rt, address);

    /// <summary>LWR: merges the bytes from the address down to its word's start into the bottom of rt.</summary>
    public static void LWR(IMemory m, ref uint rt, uint address) => rt = m.ReadWordRight(rt, address);

    /// <summary>SB: stores the low byte of rt.</summary>
    public static void SB(IMemory m, uint rt, uint address) => m.WriteU8(address, (byte)rt);

    /// <summary>SH: stores the low halfword of rt.</summary>
    public static void SH(IMemory m, uint rt, uint address) => m.WriteU16(address, (ushort)rt);

    /// <summary>SW: stores rt.</summary>
    public static void SW(IMemory m, uint rt, uint address) => m.WriteU32(address, rt);

    /// <summary>SWL: stores the top bytes of rt from the address down to its word's start (rt is only read).</summary>
    public static void SWL(IMemory m, ref uint rt, uint address) => m.WriteWordLeft(address, rt);

    /// <summary>SWR: stores the bottom bytes of rt from the address up to its word's end (rt is only read).</summary>
    public static void SWR(IMemory m, ref uint rt, uint address) => m.WriteWordRight(address, rt);
}
