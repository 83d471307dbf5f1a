/*
 * Drives language packs end to end. The constructor moves the working folder into a fresh
 * temporary root and initialises the runtime. Once per process, it also registers GameLanguage and
 * raises RuntimeReadyEvent. Pack writes a manifest under translations/<id>, ActiveLib gives a
 * reset dispatcher with the lib overlay active and fresh memory, and Choose selects a pack and
 * raises VSync events until it is applied. Each test then checks one effect: strings patched or
 * moved, a rejected string, a compiled script, a cutscene glyph's rectangle, a font atlas in VRAM,
 * a voice clip replacing a CD voice, or a bad manifest or pack reported.
 */
using System.Buffers.Binary;
using System.IO.Compression;
using System.Text;
using Recompiled.Translation;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Translation;

/// <summary>
/// Language packs as the program uses them: chosen through GameLanguage and applied on a later
/// frame. Each test writes its own small pack into a temporary working folder.
/// </summary>
public sealed class TranslationTests : IDisposable
{
    /// <summary>
    /// Static, so the registration and the ready event run once even though each test builds a new
    /// instance.
    /// </summary>
    private static bool _registered;
    /// <summary>
    /// Taken before the constructor changes folders, and restored in Dispose before the root is
    /// deleted.
    /// </summary>
    private readonly string _previous = Directory.GetCurrentDirectory();
    private readonly string _root = Directory.CreateTempSubdirectory("packs").FullName;

    public TranslationTests()
    {
        // Packs are looked up in translations/ under the working folder.
        Directory.SetCurrentDirectory(_root);
        Runtime.Initialize("tests");
        if (_registered) return;
        _registered = true;
        GameLanguage.Register();
        Event.Raise(new RuntimeReadyEvent(new PSMemory()));
    }

    public void Dispose()
    {
        // The working folder goes back first, so the root is no longer the current directory when
        // it is deleted.
        Directory.SetCurrentDirectory(_previous);
        Directory.Delete(_root, true);
    }

    private string Pack(string id, string manifest)
    {
        var directory = Path.Combine(_root, "translations", id);
        Directory.CreateDirectory(directory);
        File.WriteAllText(Path.Combine(directory, "manifest.json"), manifest);
        return directory;
    }

    private static PSMemory ActiveLib()
    {
        Dispatcher.Reset();
        // The registration is skipped when an earlier test already made it; only the activation is
        // repeated.
        if (!Dispatcher.Overlays.ContainsKey("lib")) Dispatcher.Register("lib", new LibDispatchTable());
        Dispatcher.Activate("lib");
        var memory = new PSMemory();
        // Runtime code that reads Runtime.Mem then sees the same memory the test writes and
        // checks.
        Runtime.Mem = memory;
        return memory;
    }

    /// <summary>Selects a pack and runs the frame that applies it.</summary>
    private static void Choose(string id, IMemory memory)
    {
        GameLanguage.Select(id);
        // Each pass waits 5 ms and raises one VSync, until GameLanguage reports that nothing is
        // pending any more.
        while (GameLanguage.Pending)
        {
            Thread.Sleep(5);
            Event.Raise(new VSyncEvent(memory));
        }
    }

    [Fact]
    public void SelectedPack_PatchesStringsInPlace_AndMovesATooLongOne()
    {
        var memory = ActiveLib();
        // The originals: "ABC" takes 4 bytes with its terminator and "XY" takes 3. The word at
        // 0x801A0100 points at "XY".
        memory.LoadBytes(0x801A0000, "ABC\0"u8.ToArray());
        memory.LoadBytes(0x801A0010, "XY\0"u8.ToArray());
        memory.WriteU32(0x801A0100, 0x801A0010);
        var directory = Pack("test", """{ "language": "Test", "strings": "strings.json" }""");
        File.WriteAllText(Path.Combine(directory, "strings.json"), """
            { "lib": {
                "short": { "address": "801A0000", "originalHex": "41424300", "text": "ab", "encoding": "ascii" },
                "long": { "address": "801A0010", "originalHex": "585900", "text": "LONGER", "encoding": "ascii", "pointers": ["801A0100"] }
            } }
            """);

        Choose("test", memory);

        Assert.Equal("test", GameLanguage.Active);
        // The shorter text is padded over the whole original.
        Assert.Equal(0x00006261u, memory.ReadU32(0x801A0000));
        // The longer one is copied to the text area and its pointer follows it.
        Assert.Equal(0x80400000u, memory.ReadU32(0x801A0100));
        Assert.Equal("LONGER\0"u8.ToArray(), Enumerable.Range(0, 7).Select(i => memory.ReadU8(0x80400000 + (uint)i)).ToArray());
        // The old "XY" stays in place; only the pointer stops using it.
        Assert.Equal((byte)'X', memory.ReadU8(0x801A0010));
    }

    [Fact]
    public void TooLongStringWithoutPointers_IsRejectedAndTheRestLoads()
    {
        var directory = Pack("long", """{ "strings": "strings.json" }""");
        File.WriteAllText(Path.Combine(directory, "strings.json"), """
            { "lib": {
                "bad": { "address": "801A0010", "originalHex": "585900", "text": "LONGER", "encoding": "ascii" },
                "good": { "address": "801A0000", "originalHex": "41424300", "text": "abc", "encoding": "ascii" }
            } }
            """);

        var pack = TextPack.Load(directory);

        // "bad" needs 7 bytes where the original held 3, and it lists no pointers to move it by,
        // so only "good" is counted.
        Assert.Equal(1, pack.StringCount);
        Assert.Contains(pack.Errors, error => error.StartsWith("lib:bad: "));
    }

    [Fact]
    public void PackScript_IsCompiledToDialogueBytecode()
    {
        // The base 2149056512 is 0x80180000, and end 262144 is 0x40000.
        var directory = Pack("script", """{ "scripts": "scripts", "overlays": { "lib": { "base": 2149056512, "loadOffset": 0, "end": 262144 } } }""");
        Directory.CreateDirectory(Path.Combine(directory, "scripts"));
        File.WriteAllText(Path.Combine(directory, "scripts", "lib_intro.yaml"), """
            script:
              - [SET_SPEED, 2]
              - [TEXT, "Hi"]
              - [END_CUTSCENE]
            """);

        var pack = TextPack.Load(directory);

        var script = Assert.Single(pack.Scripts);
        Assert.Empty(pack.Errors);
        // The key comes from the file name lib_intro: the overlay, a colon, then the rest.
        Assert.Equal("lib:intro", script.Key);
        // Unbound, it sits at the overlay base; each glyph is a placeholder byte 33.
        Assert.Equal(0x80180000u, script.Address);
        // SET_SPEED 2 gives the first two bytes, "Hi" gives one placeholder per letter, and
        // END_CUTSCENE gives the final 0. Glyphs is indexed by byte offset, so offset 3 holds 'i'.
        Assert.Equal(new byte[] { 2, 2, 33, 33, 0 }, script.Replacement);
        Assert.Equal('i', script.Glyphs[3]);
    }

    [Fact]
    public void CutsceneGlyph_BuildsItsSourceRectangleInTheOwnFrame()
    {
        Dispatcher.Reset();
        if (!Dispatcher.Overlays.ContainsKey("sel")) Dispatcher.Register("sel", new SelDispatchTable());
        Dispatcher.Activate("sel");
        var memory = new PSMemory();
        Runtime.Mem = memory;
        var directory = Pack("sel", """{ "scripts": "scripts", "overlays": { "sel": { "base": 2149056512, "loadOffset": 0, "end": 262144 } } }""");
        Directory.CreateDirectory(Path.Combine(directory, "scripts"));
        File.WriteAllText(Path.Combine(directory, "scripts", "sel_intro.yaml"), """
            script:
              - [TEXT, "A"]
              - [END_CUTSCENE]
            """);
        Choose("sel", memory);
        const uint Entity = 0x80074000, Text = 0x80075000, Elsewhere = 0x80076000;
        memory.WriteU16(Entity + 44, 1); // step 1: run the script
        memory.WriteU32(0x801A7CF8, 0x801B6AB4); // the step table's entry for step 1
        memory.WriteU32(0x801BC354, Text); // the script pointer
        memory.WriteU8(Text, 0x41); // a plain character
        var c = new CpuContext { SP = 0x801FFF00, A0 = Entity, S5 = Elsewhere };

        Dispatcher.Call(c, memory, 0x801B69F8); // SEL_EntityCutscene
        // Switching back to no pack after the call keeps later tests from running with this script
        // selected.
        Choose("", memory);

        // The routine's stack frame is 72 bytes below SP, and its source rectangle sits 32 bytes
        // into that frame.
        uint rectangle = 0x801FFF00 - 72 + 32;
        Assert.Equal(898, memory.ReadU16(rectangle)); // 0x41: x = 1 * 2 + 896
        Assert.Equal(272, memory.ReadU16(rectangle + 2)); // y = 0x40 / 2 + 240
        // The routine has S5 pointing at Elsewhere; a zero there and an unchanged S5 show the
        // glyph was built in the frame.
        Assert.Equal(0u, memory.ReadU32(Elsewhere)); // the caller's S5 is left alone
        Assert.Equal(Elsewhere, c.S5);
        Assert.Equal(0x801FFF00u, c.SP);
    }

    [Fact]
    public void SmallFontAtlas_IsUploadedIntoVram()
    {
        var memory = ActiveLib();
        // Starts from no pack, so the font pack below is a fresh selection.
        Choose("", memory);
        // The game reads the small font's block (05:35:63, file offset 0x30000) to 0x801EC000.
        memory.LoadBytes(0x80137F5C, [0x05, 0x35, 0x63]);
        memory.WriteU32(0x80137F58, 1);
        memory.WriteU32(0x80137F70, 3);
        // 0x30000 / 8192 is 24.
        memory.WriteU32(0x80137F74, 0x30000 / 8192);
        FontPatches.PrepareCdGraphics(new CpuContext(), memory);

        var directory = Pack("font", """{ "fonts": { "small-alucard": { "manifest": "small/font.json" } } }""");
        Directory.CreateDirectory(Path.Combine(directory, "small"));
        File.WriteAllText(Path.Combine(directory, "small", "font.json"), """{ "width": 128, "height": 128, "glyphs": [] }""");
        var palette = new byte[32];
        // Bytes 0xFF then 0x7F form the little-endian BGR555 word 0x7FFF.
        palette[2] = 0xFF; palette[3] = 0x7F; // entry 1 is opaque white
        File.WriteAllBytes(Path.Combine(directory, "small", "palette.bgr555"), palette);
        // A white dot at (1, 0) is index 1 in the high nibble of the first byte.
        File.WriteAllBytes(Path.Combine(directory, "small", "atlas.png"), Png(128, 128, (x, y) => x == 1 && y == 0));

        Choose("font", memory);

        Assert.Equal("font", GameLanguage.Active);
        // Row 256, column 896 of VRAM. Pixel 0 has index 0 in the low nibble and pixel 1 has index
        // 1 in the high nibble, which gives the word 0x0010.
        Assert.Equal(0x0010, Runtime.Gpu!.Vram[256 * 1024 + 896]);
    }

    [Fact]
    public void PackClip_IsPlayedInsteadOfTheCdVoice_AndAnIndexWithoutOneGoesToTheCd()
    {
        var memory = ActiveLib();
        var directory = Pack("voice", """{ "audio": { "5": "5.wav" } }""");
        // A one-byte file is enough: the test checks only which path is played.
        File.WriteAllBytes(Path.Combine(directory, "5.wav"), [0]);
        Choose("voice", memory);
        if (!Dispatcher.Overlays.ContainsKey("dra")) Dispatcher.Register("dra", new DraDispatchTable());
        Dispatcher.Activate("dra");
        var c = new CpuContext { SP = 0x801FFF00 };
        var played = SoundOutput.Played.Count;
        memory.WriteU16(0x801396F4, 2); // two CD sound commands queued
        memory.WriteU16(0x80139064, 5);

        Dispatcher.Call(c, memory, 0x80132F60);

        // Index 5 has a clip in the pack, so its full path is played.
        Assert.Equal(Path.GetFullPath("translations/voice/5.wav"), Assert.Single(SoundOutput.Played.Skip(played)));
        // The command left the queue without the original running.
        Assert.Equal(1, memory.ReadU16(0x801396F4));

        // Index 6 has no clip, so the original routine runs. This entry gives its jump table a
        // step 0 target.
        memory.WriteU32(0x800E2034, 0x80132F9C); // the routine's jump-table entry for step 0
        memory.WriteU16(0x80139064, 6);
        Dispatcher.Call(c, memory, 0x80132F60);

        // Still one more than before, from index 5: index 6 played nothing from the pack.
        Assert.Equal(played + 1, SoundOutput.Played.Count);
        Assert.Equal(6, memory.ReadU16(0x80138458));
    }

    [Fact]
    public void BadManifest_IsReportedByTheScan_AndOtherPacksStayListed()
    {
        Pack("good", """{ "language": "Good" }""");
        Pack("broken", "{ not json");

        // A manifest that fails to parse is left out of the list and reported through error,
        // prefixed with its folder name.
        var packs = LanguagePacks.Scan(out var error);

        Assert.Equal("good", Assert.Single(packs).Id);
        Assert.StartsWith("broken: ", error);
    }

    [Fact]
    public void BadPack_IsReportedAfterSelection_AndTheActivePackStays()
    {
        var memory = ActiveLib();
        Choose("", memory);
        // The strings path leads out of the pack's own folder.
        Pack("broken", """{ "strings": "../outside.json" }""");

        Choose("broken", memory);

        // The failed selection leaves the earlier empty choice in place and sets Error.
        Assert.Equal("", GameLanguage.Active);
        Assert.Equal("", (string)GameLanguage.Pack);
        Assert.NotNull(GameLanguage.Error);
    }

    /// <summary>An RGBA PNG with the chosen pixels white and the rest transparent.</summary>
    private static byte[] Png(int width, int height, Func<int, int, bool> white)
    {
        var raw = new MemoryStream();
        for (var y = 0; y < height; y++)
        {
            // Each row starts with filter byte 0 (None), followed by four RGBA bytes per pixel.
            raw.WriteByte(0);
            for (var x = 0; x < width; x++) raw.Write(white(x, y) ? [255, 255, 255, 255] : [0, 0, 0, 0]);
        }
        var packed = new MemoryStream();
        // leaveOpen is true, so packed stays readable after the using block disposes the zlib
        // stream and flushes it.
        using (var zlib = new ZLibStream(packed, CompressionLevel.Fastest, true)) raw.WriteTo(zlib);
        var header = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(header, width);
        BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
        // Bit depth 8 and colour type 6 (RGBA). The remaining header bytes stay 0: deflate
        // compression, standard filtering and no interlace.
        header[8] = 8; header[9] = 6;
        var png = new MemoryStream();
        png.Write([137, 80, 78, 71, 13, 10, 26, 10]);
        foreach (var (type, data) in new[] { ("IHDR", header), ("IDAT", packed.ToArray()), ("IEND", Array.Empty<byte>()) })
        {
            // A chunk's CRC covers its type and data, while its length field counts the data
            // alone.
            var chunk = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            var length = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(length, data.Length);
            png.Write(length);
            png.Write(chunk);
            var crc = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(crc, Crc(chunk));
            png.Write(crc);
        }
        return png.ToArray();
    }

    private static uint Crc(byte[] bytes)
    {
        var crc = 0xFFFFFFFFu;
        foreach (var b in bytes)
        {
            crc ^= b;
            // The PNG CRC-32: the reflected polynomial 0xEDB88320, started at all ones and
            // inverted at the end.
            for (var k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
        }
        return ~crc;
    }
}
