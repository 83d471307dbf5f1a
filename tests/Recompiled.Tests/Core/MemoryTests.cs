/*
 * Checks PSMemory's address decoding. RAM is shared across the KUSEG, KSEG0 and KSEG1 views and
 * the 2 MB mirror, and the scratchpad is separate from it. I/O addresses go to the IIoPorts object
 * as physical addresses with a width, and ROM writes are ignored. The Mips helpers merge unaligned
 * loads and stores. Memory is little-endian, so the word written by WithWord holds the bytes 11 22
 * 33 44 from its lowest address up.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Core;

[Collection(RuntimeStatics.Name)]
public class MemoryTests
{
    private const uint Word = 0x80001000;

    private static PSMemory WithWord()
    {
        var m = new PSMemory();
        m.WriteU32(Word, 0x44332211);   // bytes 11 22 33 44
        return m;
    }

    [Theory]
    [InlineData(1u, 0x2211CCDDu)]
    public void LwlMergesFromTheAddressDownToTheWordStartIntoTheTop(uint offset, uint expected)
    {
        var m = WithWord();
        uint rt = 0xAABBCCDD;
        ZalriVel.Runtime.Mips.LWL(m, ref rt, Word + offset);
        Assert.Equal(expected, rt);
        // ReadWordLeft performs the same merge but returns the value instead of updating a ref.
        Assert.Equal(expected, m.ReadWordLeft(0xAABBCCDD, Word + offset));
    }

    [Theory]
    [InlineData(1u, 0xAA443322u)]
    public void LwrMergesFromTheAddressUpToTheWordEndIntoTheBottom(uint offset, uint expected)
    {
        var m = WithWord();
        uint rt = 0xAABBCCDD;
        ZalriVel.Runtime.Mips.LWR(m, ref rt, Word + offset);
        Assert.Equal(expected, rt);
    }

    [Theory]
    [InlineData(1u, 0x4433AABBu)]
    public void SwlStoresTheTopBytes(uint offset, uint expected)
    {
        var m = WithWord();
        uint rt = 0xAABBCCDD;
        ZalriVel.Runtime.Mips.SWL(m, ref rt, Word + offset);
        Assert.Equal(expected, m.ReadU32(Word));
        // rt is passed by ref but stays unchanged.
        Assert.Equal(0xAABBCCDDu, rt);
    }

    [Theory]
    [InlineData(1u, 0xBBCCDD11u)]
    public void SwrStoresTheBottomBytes(uint offset, uint expected)
    {
        var m = WithWord();
        uint rt = 0xAABBCCDD;
        ZalriVel.Runtime.Mips.SWR(m, ref rt, Word + offset);
        Assert.Equal(expected, m.ReadU32(Word));
    }

    [Fact]
    public void RamIsTheSameThroughEverySegmentAndMirror()
    {
        var m = new PSMemory();
        m.WriteU32(0x80012340, 0xDEADBEEF);
        Assert.Equal(0xDEADBEEFu, m.ReadU32(0x00012340));
        Assert.Equal(0xDEADBEEFu, m.ReadU32(0xA0012340));
        Assert.Equal(0xDEADBEEFu, m.ReadU32(0x80212340));   // 2 MB mirror
        Assert.Equal(0u, m.ReadU32(0x80412340));              // the extra RAM is apart
    }

    [Fact]
    public void ScratchpadIsSeparateFromRam()
    {
        var m = new PSMemory();
        m.WriteU16(0x1F800010, 0x8001);
        // 0x8001 reads back as -32767, and its low byte 0x01 sits at Scratchpad[0x10].
        Assert.Equal((short)-32767, m.ReadS16(0x1F800010));
        Assert.Equal(0x01, m.Scratchpad[0x10]);
        // The same low offset in RAM is untouched.
        Assert.Equal(0u, m.ReadU32(0x80000010));
    }

    private sealed class RecordingIo : IIoPorts
    {
        public readonly List<(uint Address, uint Value, int Width)> Writes = [];
        /// <summary>
        /// Returns 0x1C000000 only for 0x1F801814 and 0 for every other address; it records each
        /// write in order.
        /// </summary>
        public uint Read(uint physical, int width) => physical == 0x1F801814 ? 0x1C000000u : 0;
        public void Write(uint physical, uint value, int width) => Writes.Add((physical, value, width));
    }

    [Fact]
    public void TheIoRangeGoesToTheHardwareStandIn()
    {
        var io = new RecordingIo();
        var m = new PSMemory { Io = io };
        m.WriteU32(0x1F801810, 0xE1000000);
        // The KSEG1 address reaches the I/O object as physical 0x1F801070 with width 2.
        m.WriteU16(0xBF801070, 0x0001);
        Assert.Equal(0x1C000000u, m.ReadU32(0x1F801814));
        Assert.Equal([(0x1F801810u, 0xE1000000u, 4), (0x1F801070u, 1u, 2)], io.Writes);
    }

    [Fact]
    public void TheBiosRomIsReadOnly()
    {
        var m = new PSMemory();
        // Fills the ROM array directly; 0xBFC00010 maps to Rom[0x10].
        m.Rom[0x10] = 0x5A;
        Assert.Equal(0x5A, m.ReadU8(0xBFC00010));
        m.WriteU8(0xBFC00010, 0);
        Assert.Equal(0x5A, m.ReadU8(0xBFC00010));
    }
}

/// <summary>The runtime's GTE, dispatcher, BIOS and interrupt state are static: their tests run one at a time.</summary>
[CollectionDefinition(Name, DisableParallelization = true)]
public sealed class RuntimeStatics
{
    /// <summary>
    /// The shared name that the [Collection] attributes refer to.
    /// </summary>
    public const string Name = "runtime statics";
}
