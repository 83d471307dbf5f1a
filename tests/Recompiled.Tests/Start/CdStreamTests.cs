using ZalriVel.Runtime;
using ZalriVel.Runtime.Cdrom;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Start;

/// <summary>The streaming library served from a disc of streamed sectors, called as the movie player calls it.</summary>
[Collection("Start")]
public sealed class CdStreamTests : IDisposable
{
    private const uint Ring = 0x80100000, Loc = 0x80120000, Player = 0x80120100, Out = 0x80120200;
    private readonly string directory = Directory.CreateTempSubdirectory("stream-").FullName;

    public void Dispose() => Directory.Delete(directory, true);

    [Fact]
    public void Frames_come_from_the_disc_into_the_ring_and_are_freed_for_the_next()
    {
        byte[][] stream = [Sector(0, 3, 1), Sector(1, 3, 1), Sector(2, 3, 1), Sector(0, 3, 2), Sector(1, 3, 2), Sector(2, 3, 2)];
        var (memory, disc, c) = Start(stream, ringSectors: 4);
        using (disc)
        {
            SoTN_sel.StreamNext(c, memory);     // the player's wait for a frame: StGetNext, then its header
            uint first = c.V0;
            Assert.Equal(Ring + 4 * 32, first);
            Assert.Equal(Data(stream[..3]), memory.Ram[(int)(first & 0xFFFFFF)..(int)((first & 0xFFFFFF) + 3 * 2016)]);
            Assert.Equal(480, memory.ReadU16(Player + 0x1C));   // width 320 * 3/2
            Assert.Equal(240, memory.ReadU16(Player + 0x1E));

            // The second frame fits only where the first lies, so it waits until that is freed.
            Next(c, memory);
            Assert.Equal(1u, c.V0);
            c.A0 = first;
            SoTN_main.StFreeRing(c, memory);
            Assert.Equal(0u, c.V0);
            Next(c, memory);
            Assert.Equal(0u, c.V0);
            Assert.Equal(first, memory.ReadU32(Out));
            Assert.Equal(2u, memory.ReadU32(memory.ReadU32(Out + 4) + 8));
            Assert.Equal(Data(stream[3..]), memory.Ram[(int)(first & 0xFFFFFF)..(int)((first & 0xFFFFFF) + 3 * 2016)]);
        }
    }

    [Fact]
    public void Other_sectors_are_passed_over_and_a_frame_out_of_order_is_dropped()
    {
        var foreign = new byte[2048];
        Array.Fill(foreign, (byte)0x55);
        byte[][] stream = [Sector(0, 3, 1), foreign, Sector(1, 3, 1), Sector(2, 3, 1), Sector(0, 3, 2), Sector(2, 3, 2), Sector(1, 3, 2), Sector(0, 2, 3), Sector(1, 2, 3)];
        var (memory, disc, c) = Start(stream, ringSectors: 8);
        using (disc)
        {
            Next(c, memory);
            Assert.Equal(0u, c.V0);
            uint data = memory.ReadU32(Out);
            Assert.Equal(Data([stream[0], stream[2], stream[3]]), memory.Ram[(int)(data & 0xFFFFFF)..(int)((data & 0xFFFFFF) + 3 * 2016)]);

            Next(c, memory);
            Assert.Equal(0u, c.V0);
            Assert.Equal(3u, memory.ReadU32(memory.ReadU32(Out + 4) + 8));
            data = memory.ReadU32(Out);
            Assert.Equal(Data(stream[7..]), memory.Ram[(int)(data & 0xFFFFFF)..(int)((data & 0xFFFFFF) + 2 * 2016)]);
        }
    }

    // The disc holds the stream at its raw sectors and some empty ones after; the ring and stream are
    // set and the read started as the movie player does: StSetRing, StSetStream(mode, 1, -1, 0, 0),
    // then CdlReadS at the position CdIntToPos makes.
    private (PSMemory, DiscFs, CpuContext) Start(byte[][] stream, uint ringSectors)
    {
        var memory = new PSMemory();
        var disc = DiscFs.Open(TestDisc.Write(directory, 2352, TestDisc.Executable(16), Data(stream, 0).Concat(new byte[4 * 2048]).ToArray()));
        memory.SetCd(new CdController(disc, memory));
        Runtime.Mem = memory;
        var c = new CpuContext { SP = 0x801FFF00, A0 = Ring, A1 = ringSectors };
        SoTN_main.StSetRing(c, memory);
        c.A0 = 1; c.A1 = 1; c.A2 = uint.MaxValue; c.A3 = 0;
        SoTN_main.StSetStream(c, memory);
        c.A0 = TestDisc.RawLba; c.A1 = Loc;
        SoTN_main.CdIntToPos(c, memory);
        c.A0 = 0x1B; c.A1 = Loc; c.A2 = 0;
        SoTN_main.CdControl(c, memory);
        c.A0 = Player;
        return (memory, disc, c);
    }

    private static void Next(CpuContext c, IMemory memory)
    {
        c.A0 = Out; c.A1 = Out + 4;
        SoTN_main.StGetNext(c, memory);
    }

    private static byte[] Sector(int number, int count, uint frame)
    {
        var sector = new byte[2048];
        for (int i = 32; i < sector.Length; i++) sector[i] = (byte)(frame * 31 + number * 7 + i);
        BitConverter.GetBytes((ushort)0x0160).CopyTo(sector, 0);
        BitConverter.GetBytes((ushort)0x8001).CopyTo(sector, 2);
        BitConverter.GetBytes((ushort)number).CopyTo(sector, 4);
        BitConverter.GetBytes((ushort)count).CopyTo(sector, 6);
        BitConverter.GetBytes(frame).CopyTo(sector, 8);
        BitConverter.GetBytes(count * 2016).CopyTo(sector, 12);
        BitConverter.GetBytes((ushort)320).CopyTo(sector, 16);
        BitConverter.GetBytes((ushort)240).CopyTo(sector, 18);
        return sector;
    }

    // The sectors' data (or, from 0, the whole sectors) one after another.
    private static byte[] Data(byte[][] sectors, int skip = 32) => sectors.SelectMany(s => s[skip..]).ToArray();
}
