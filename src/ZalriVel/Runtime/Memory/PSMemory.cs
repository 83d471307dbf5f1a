using System.Buffers.Binary;
using ZalriVel.Runtime.Cdrom;

namespace ZalriVel.Runtime.Memory;

/// <summary>
/// The console's memory map: 2 MB of main RAM seen at KUSEG 0x00000000, KSEG0 0x80000000 and
/// KSEG1 0xA0000000 (mirrored once above it, up to 4 MB), 4 MB of extra RAM from 0x00400000 that
/// the program's own patches place their data in (relocated strings at 0x80400000), the 1 KB
/// scratchpad at 0x1F800000, and the I/O ports from 0x1F801000, which are handed to <see cref="Io"/>.
/// </summary>
public sealed class PSMemory : IMemory
{
    public const int RamSize = 2 * 1024 * 1024;
    public const int ScratchSize = 1024;

    public readonly byte[] Ram = new byte[RamSize];
    public const int ExtraRamSize = 4 * 1024 * 1024;
    public readonly byte[] ExtraRam = new byte[ExtraRamSize];
    public readonly byte[] Scratchpad = new byte[ScratchSize];

    public const int RomSize = 512 * 1024;

    /// <summary>The BIOS ROM at 0x1FC00000 (seen at 0xBFC00000): read-only to the guest; the runtime's BIOS fills it (the kanji font).</summary>
    public readonly byte[] Rom = new byte[RomSize];

    /// <summary>The hardware registers (0x1F801000–0x1F802FFF), a stand-in for the console's devices.</summary>
    public IIoPorts Io { get; set; } = new OpenBusIo();

    /// <summary>The CD controller attached by <see cref="SetCd"/>, or null before the disc is opened.</summary>
    public CdController? Cd { get; private set; }

    public void SetCd(CdController cd) => Cd = cd;

    // The same accesses with a long, ulong or nuint address (see IMemory): the low 32 bits count.
    public byte ReadU8(long address) => ReadU8((uint)address);
    public ushort ReadU16(long address) => ReadU16((uint)address);
    public uint ReadU32(long address) => ReadU32((uint)address);
    public void WriteU8(long address, byte value) => WriteU8((uint)address, value);
    public void WriteU16(long address, ushort value) => WriteU16((uint)address, value);
    public void WriteU32(long address, uint value) => WriteU32((uint)address, value);
    public byte ReadU8(ulong address) => ReadU8((uint)address);
    public ushort ReadU16(ulong address) => ReadU16((uint)address);
    public uint ReadU32(ulong address) => ReadU32((uint)address);
    public void WriteU8(ulong address, byte value) => WriteU8((uint)address, value);
    public void WriteU16(ulong address, ushort value) => WriteU16((uint)address, value);
    public void WriteU32(ulong address, uint value) => WriteU32((uint)address, value);
    public byte ReadU8(nuint address) => ReadU8((uint)address);
    public ushort ReadU16(nuint address) => ReadU16((uint)address);
    public uint ReadU32(nuint address) => ReadU32((uint)address);
    public void WriteU8(nuint address, byte value) => WriteU8((uint)address, value);
    public void WriteU16(nuint address, ushort value) => WriteU16((uint)address, value);
    public void WriteU32(nuint address, uint value) => WriteU32((uint)address, value);

    // Region of a physical address: RAM (with its mirrors), scratchpad or I/O.
    private static bool IsRam(uint phys) => phys < 0x00800000;
    private static bool IsScratch(uint phys) => phys - 0x1F800000 < ScratchSize;
    private static bool IsIo(uint phys) => phys - 0x1F801000 < 0x2000;
    private static bool IsRom(uint phys) => phys - 0x1FC00000 < RomSize;

    /// <summary>Strips the segment bits: KUSEG, KSEG0 and KSEG1 all reach the same physical bytes.</summary>
    private static uint Physical(uint address) => address & 0x1FFFFFFF;

    /// <summary>Returns the backing array and offset for a byte address, or null for I/O or unmapped space.</summary>
    private byte[]? Locate(uint address, out int offset)
    {
        uint phys = Physical(address);
        if (phys >= 0x00400000 && IsRam(phys)) { offset = (int)(phys - 0x00400000); return ExtraRam; }
        if (IsRam(phys)) { offset = (int)(phys & (RamSize - 1)); return Ram; }
        if (IsScratch(phys)) { offset = (int)(phys - 0x1F800000); return Scratchpad; }
        offset = 0;
        return null;
    }

    private static InvalidOperationException Unmapped(uint address, string op) =>
        new($"{op} at 0x{address:X8} falls outside RAM and the scratchpad");

    public byte ReadU8(uint address)
    {
        var a = Locate(address, out int o);
        if (a != null) return a[o];
        if (IsIo(Physical(address))) return (byte)Io.Read(Physical(address), 1);
        if (IsRom(Physical(address))) return Rom[Physical(address) - 0x1FC00000];
        return 0xFF;
    }

    public ushort ReadU16(uint address)
    {
        var a = Locate(address, out int o);
        if (a != null && o + 2 <= a.Length) return BinaryPrimitives.ReadUInt16LittleEndian(a.AsSpan(o));
        if (a != null) return (ushort)(ReadU8(address) | (ReadU8(address + 1) << 8));
        if (IsIo(Physical(address))) return (ushort)Io.Read(Physical(address), 2);
        if (IsRom(Physical(address))) return (ushort)(ReadU8(address) | (ReadU8(address + 1) << 8));
        return 0xFFFF;
    }

    public uint ReadU32(uint address)
    {
        var a = Locate(address, out int o);
        if (a != null && o + 4 <= a.Length) return BinaryPrimitives.ReadUInt32LittleEndian(a.AsSpan(o));
        if (a != null) return ReadU16(address) | ((uint)ReadU16(address + 2) << 16);
        if (IsIo(Physical(address))) return Io.Read(Physical(address), 4);
        if (IsRom(Physical(address))) return ReadU16(address) | ((uint)ReadU16(address + 2) << 16);
        return 0xFFFFFFFF;
    }

    public sbyte ReadS8(uint address) => (sbyte)ReadU8(address);
    public short ReadS16(uint address) => (short)ReadU16(address);
    public int ReadS32(uint address) => (int)ReadU32(address);

    public void WriteU8(uint address, byte value)
    {
        var a = Locate(address, out int o);
        if (a != null) { a[o] = value; return; }
        if (IsIo(Physical(address))) Io.Write(Physical(address), value, 1);
    }

    public void WriteU16(uint address, ushort value)
    {
        var a = Locate(address, out int o);
        if (a != null && o + 2 <= a.Length) { BinaryPrimitives.WriteUInt16LittleEndian(a.AsSpan(o), value); return; }
        if (a != null) { WriteU8(address, (byte)value); WriteU8(address + 1, (byte)(value >> 8)); return; }
        if (IsIo(Physical(address))) Io.Write(Physical(address), value, 2);
    }

    public void WriteU32(uint address, uint value)
    {
        var a = Locate(address, out int o);
        if (a != null && o + 4 <= a.Length) { BinaryPrimitives.WriteUInt32LittleEndian(a.AsSpan(o), value); return; }
        if (a != null) { WriteU16(address, (ushort)value); WriteU16(address + 2, (ushort)(value >> 16)); return; }
        if (IsIo(Physical(address))) Io.Write(Physical(address), value, 4);
    }

    // LWL/LWR/SWL/SWR on a little-endian R3000: the aligned word is read or written whole, and
    // the byte offset within it decides how many bytes are merged.
    public uint ReadWordLeft(uint current, uint address)
    {
        int shift = (int)(address & 3);
        uint word = ReadU32(address & ~3u);
        return (current & (0x00FFFFFFu >> (shift * 8))) | (word << ((3 - shift) * 8));
    }

    public uint ReadWordRight(uint current, uint address)
    {
        int shift = (int)(address & 3);
        uint word = ReadU32(address & ~3u);
        return (current & ~(0xFFFFFFFFu >> (shift * 8))) | (word >> (shift * 8));
    }

    public void WriteWordLeft(uint address, uint value)
    {
        int shift = (int)(address & 3);
        uint aligned = address & ~3u;
        uint word = ReadU32(aligned);
        WriteU32(aligned, (word & ~(0xFFFFFFFFu >> ((3 - shift) * 8))) | (value >> ((3 - shift) * 8)));
    }

    public void WriteWordRight(uint address, uint value)
    {
        int shift = (int)(address & 3);
        uint aligned = address & ~3u;
        uint word = ReadU32(aligned);
        WriteU32(aligned, (word & ~(0xFFFFFFFFu << (shift * 8))) | (value << (shift * 8)));
    }

    public void LoadBytes(uint address, byte[] data)
    {
        var a = Locate(address, out int o);
        if (a == null || o + data.Length > a.Length) throw Unmapped(address, $"load of {data.Length} bytes");
        data.CopyTo(a, o);
    }

    public void ZeroRange(uint address, uint length)
    {
        var a = Locate(address, out int o);
        if (a == null || o + length > a.Length) throw Unmapped(address, $"clear of {length} bytes");
        Array.Clear(a, o, (int)length);
    }
}

/// <summary>The device registers behind 0x1F801000; the console's hardware is a stand-in.</summary>
public interface IIoPorts
{
    uint Read(uint physical, int width);
    void Write(uint physical, uint value, int width);
}

/// <summary>
/// Implemented by a hardware stand-in that keeps the interrupt status register (I_STAT,
/// 0x1F801070): <see cref="Interrupts"/> raises the vblank request (IRQ 0) through it before it
/// runs the guest's interrupt handler.
/// </summary>
public interface IInterruptRequests
{
    void Request(int irq);
}

/// <summary>I/O with no device attached: reads float high, writes are dropped.</summary>
public sealed class OpenBusIo : IIoPorts
{
    public uint Read(uint physical, int width) => 0;
    public void Write(uint physical, uint value, int width) { }
}
