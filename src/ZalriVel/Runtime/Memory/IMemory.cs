using ZalriVel.Runtime.Cdrom;

namespace ZalriVel.Runtime.Memory;

/// <summary>
/// The guest's address space as the recompiled routines see it: little-endian loads and stores,
/// the unaligned word merges of LWL/LWR/SWL/SWR, and the bulk copies the loaders make.
/// </summary>
public interface IMemory
{
    byte ReadU8(uint address);
    ushort ReadU16(uint address);
    uint ReadU32(uint address);
    void WriteU8(uint address, byte value);
    void WriteU16(uint address, ushort value);
    void WriteU32(uint address, uint value);

    /// <summary>LWL: merges the bytes from <paramref name="address"/> up to its word's end into the top of <paramref name="current"/>.</summary>
    uint ReadWordLeft(uint current, uint address);
    /// <summary>LWR: merges the bytes from <paramref name="address"/> down to its word's start into the bottom of <paramref name="current"/>.</summary>
    uint ReadWordRight(uint current, uint address);
    /// <summary>SWL: stores the top bytes of <paramref name="value"/> from <paramref name="address"/> down to its word's start.</summary>
    void WriteWordLeft(uint address, uint value);
    /// <summary>SWR: stores the bottom bytes of <paramref name="value"/> from <paramref name="address"/> up to its word's end.</summary>
    void WriteWordRight(uint address, uint value);

    void LoadBytes(uint address, byte[] data);
    void ZeroRange(uint address, uint length);

    /// <summary>Attaches the CD controller that the loaders read the disc through.</summary>
    void SetCd(CdController cd);

    // Some routines compute an address as a long, ulong or nuint (an int offset added to a uint
    // register, or a native-sized cast); the bus only sees its low 32 bits.
    byte ReadU8(long address) => ReadU8((uint)address);
    ushort ReadU16(long address) => ReadU16((uint)address);
    uint ReadU32(long address) => ReadU32((uint)address);
    void WriteU8(long address, byte value) => WriteU8((uint)address, value);
    void WriteU16(long address, ushort value) => WriteU16((uint)address, value);
    void WriteU32(long address, uint value) => WriteU32((uint)address, value);
    byte ReadU8(ulong address) => ReadU8((uint)address);
    ushort ReadU16(ulong address) => ReadU16((uint)address);
    uint ReadU32(ulong address) => ReadU32((uint)address);
    void WriteU8(ulong address, byte value) => WriteU8((uint)address, value);
    void WriteU16(ulong address, ushort value) => WriteU16((uint)address, value);
    void WriteU32(ulong address, uint value) => WriteU32((uint)address, value);
    byte ReadU8(nuint address) => ReadU8((uint)address);
    ushort ReadU16(nuint address) => ReadU16((uint)address);
    uint ReadU32(nuint address) => ReadU32((uint)address);
    void WriteU8(nuint address, byte value) => WriteU8((uint)address, value);
    void WriteU16(nuint address, ushort value) => WriteU16((uint)address, value);
    void WriteU32(nuint address, uint value) => WriteU32((uint)address, value);
}
