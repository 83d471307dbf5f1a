/*
 * Serves translated scripts from a window at 0x40000000–0x5FFFFFFF split into 16 MB slots, one per
 * registered script, while other accesses fall through to the wrapped memory. Load and Register
 * fill static tables shared by every instance. Enabled calls Activate, which compares each of the
 * overlay's scripts against memory and, on a match, records label mappings from original addresses
 * to slot addresses. Words at the cursor are remapped through those labels, so pointers into an
 * original script land in its replacement. Byte and halfword accesses outside the window pass
 * through the DialogueGlyphs layout hooks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZalriVel.Runtime.Cdrom;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// Supplies translated scripts in place of the ROM script, passes glyphs
/// and layout values through as the game decodes them, and serves scripts mapped above main RAM.
/// </summary>
internal readonly struct ScriptMemory : IMemory
{
    private readonly IMemory _native;
    private readonly string _overlay;
    /// <summary>
    /// Guest address of the pointer word; IsCursor also treats cursor+0x3C and cursor+0x40 as
    /// pointer words.
    /// </summary>
    private readonly uint _cursor;
    private readonly bool _layout;
    // Tracks whether dialogue was handled since the last frame ended
    private static bool _executing;

    public ScriptMemory(IMemory memory, string overlay, uint cursor, bool layout = true)
    {
        _native = memory;
        _overlay = overlay;
        _cursor = cursor;
        _layout = layout;
    }
    /// <summary>
    /// Returns whether Enabled was called with dialogue set since the last call, and clears the
    /// flag.
    /// </summary>
    internal static bool EndFrame() 
    { bool executed = _executing; _executing = false; return executed; }
    // Per overlay script tables
    private static readonly Dictionary<string, Buffer[]> Scripts = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Per overlay, the merged label mappings from original addresses to slot addresses, filled by
    /// Activate and read by Resolve and GetAddress.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<uint, uint>> Active = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// A script's index here is its slot id, which is stored in bits 24 and up of its slot address.
    /// </summary>
    private static readonly List<Buffer> Buffers = [];
    // Installs scripts
    internal static void Load(IEnumerable<ScriptWrite> scripts)
    {
        DialogueGlyphs.Reset();

        // All three tables are cleared together so slot ids stay consistent with Scripts and
        // Active.
        Scripts.Clear();
        Active.Clear();
        Buffers.Clear();
        foreach (ScriptWrite script in scripts) Register(script);
    }
    // Registers scripts for their overlay
    internal static uint Register(ScriptWrite script)
    {
        // Keys must be unique across all overlays, since every buffer is scanned.
        if (Buffers.Any(b => b.Script.Key == script.Key))
            throw new InvalidDataException($"Script already registered: {script.Key}.");
        if (Buffers.Count >= 32) throw new InvalidDataException("The script buffer capacity is 32 scripts.");
        // Each slot is 16 MB, so 32 slots end exactly at 0x60000000. For example, a third script
        // (count 2) gets 0x42000000, and a label at offset 0x10 maps to 0x42000010.
        uint address = 0x40000000 + (uint)Buffers.Count * (16u << 20);
        Buffer buffer = new(script, address, script.Labels.ToDictionary(p => p.Key, p => address + (uint)p.Value));
        Buffers.Add(buffer);
        Buffer[] all = Scripts.TryGetValue(script.Overlay, out Buffer[]? entries) ? entries : [];
        Scripts[script.Overlay] = [.. all, buffer];
        return address;
    }
    internal static uint GetAddress(string id, string overlay)
    {
        Buffer buffer = Buffers.FirstOrDefault(b => b.Script.Key == id
                                               && b.Script.Overlay.Equals(overlay, StringComparison.OrdinalIgnoreCase))
                      ?? throw new KeyNotFoundException($"No script {id} for overlay {overlay}.");
        // Scripts with no original bytes skip this check. The others need Activate to have
        // recorded a label keyed by the script's own address, which happens only after their bytes
        // matched memory.
        if (buffer.Script.Original.Length != 0 &&
           (!Active.TryGetValue(overlay, out Dictionary<uint, uint>? entries) ||
            !entries.ContainsKey(buffer.Script.Address)))
            throw new InvalidOperationException($"The script overlay has not been loaded or doesnt match the disc.");
        return buffer.Base;
    }

    internal static void Activate(string overlay, IMemory memory)
    {
        // Overlays without scripts get no Active entry.
        if (!Scripts.TryGetValue(overlay, out Buffer[]? scripts)) return;
        if (!Active.TryGetValue(overlay, out Dictionary<uint, uint>? labels))
            Active.Add(overlay, labels = []);
        foreach (Buffer script in scripts)
        {
            // A label at the script's address marks it as already matched. Scripts with empty
            // originals are merged again on every call.
            if (script.Script.Original.Length != 0 && labels.ContainsKey(script.Script.Address))
                continue;
            bool matches = true;
            // The loop stops at the first differing byte. An empty original always matches.
            for (int i = 0; matches && i < script.Script.Original.Length; i++)
                matches = memory.ReadU8(script.Script.Address + (uint)i) == script.Script.Original[i];
            if (matches)
                foreach (KeyValuePair<uint, uint> label in script.Labels)
                    if (labels.TryGetValue(label.Key, out uint existing) && existing != label.Value)
                        throw new InvalidDataException($"Conflicting script label at {label.Key:X8}.");
                    else labels[label.Key] = label.Value;
        }
    }
    /// <summary>
    /// A failed match is retried on each call, so labels appear once the overlay's bytes are in
    /// memory.
    /// </summary>
    internal static bool Enabled(string overlay, IMemory memory, bool dialogue = false)
    { GameLanguage.EnsureLoaded(); _executing |= dialogue; Activate(overlay, memory); return Scripts.ContainsKey(overlay); }
    internal IMemory Native => _native;
    internal uint Cursor => _cursor;
    internal bool Layout => _layout;
    internal int LineCount => Ferryman ? 3 : 5;
    internal bool Richter => _overlay.Equals("st0", StringComparison.OrdinalIgnoreCase);
    internal bool Ferryman => _overlay.Equals("no4", StringComparison.OrdinalIgnoreCase);

    internal bool TryGlyph(out int code)
    {
        uint script = _native.ReadU32(_cursor);
        // The exclusive lower bound keeps the address inside the window after one is subtracted.
        if (script > 0x40000000 && script < 0x60000000)
        {
            // The pointer is stepped back one byte. For example, 0x42000011 gives slot 2 and
            // offset 0x10, which is then looked up in that script's glyph table.
            uint address = script - 1, offset = address & 0xffffff;
            int id = ((int)address - 0x40000000) >> 24;
            if (id < Buffers.Count && Buffers[id].Script.Glyphs.TryGetValue((int)offset, out code)) return true;
        }
        code = 0;
        return false;
    }

    private uint Resolve(uint address)
    {
        // Addresses below 2 MB get the 0x80000000 bit so both forms find the same label. When
        // nothing matches, the address is returned without the added bit.
        uint virt = address < 0x200000 ? address | 0x80000000 : address;
        return Active.TryGetValue(_overlay, out Dictionary<uint, uint>? entries) && entries.TryGetValue(virt, out uint target)
            ? target : address;
    }

    private bool IsCursor(uint address) => address == _cursor || address == _cursor + 0x40 || address == _cursor + 0x3C;
    private static bool Virtual(uint address) => address >= 0x40000000 && address < 0x60000000;

    public byte ReadU8(uint address)
    {
        // Outside the window, the native byte passes through the DialogueGlyphs read hook.
        if (!Virtual(address)) return (byte)DialogueGlyphs.ReadLayout(this, address, _native.ReadU8(address));
        int id = ((int)address - 0x40000000) >> 24;
        uint offset = address & 0xffffff;
        // Reads past the slot count or past the replacement length throw rather than returning
        // stray bytes.
        if (id >= Buffers.Count || offset >= Buffers[id].Script.Replacement.Length)
            throw new InvalidDataException($"Script read outside its buffer at {address:X8}.");
        return Buffers[id].Script.Replacement[offset];
    }
    /// <summary>
    /// Window halfwords are built little-endian from two checked byte reads.
    /// </summary>
    public ushort ReadU16(uint address) => Virtual(address)
        ? (ushort)(ReadU8(address) | (ReadU8(address + 1) << 8))
        : (ushort)DialogueGlyphs.ReadLayout(this, address, _native.ReadU16(address));
    public uint ReadU32(uint address)
    {
        if (Virtual(address))
            return ReadU8(address) | ((uint)ReadU8(address + 1) << 8) | ((uint)ReadU8(address + 2) << 16)
                | ((uint)ReadU8(address + 3) << 24);
        // Native words bypass the layout hook; only cursor words are remapped.
        uint value = _native.ReadU32(address);
        return IsCursor(address) ? Resolve(value) : value;
    }
    /// <summary>
    /// Storing an original script address at a cursor word writes its slot address instead.
    /// </summary>
    public void WriteU32(uint address, uint value) => _native.WriteU32(address, IsCursor(address) ? Resolve(value) : value);
    public byte ReadU8(nuint address) => ReadU8((uint)address);
    public ushort ReadU16(nuint address) => ReadU16((uint)address);
    public uint ReadU32(nuint address) => ReadU32((uint)address);
    public void WriteU8(nuint address, byte value) => WriteU8((uint)address, value);
    public void WriteU16(nuint address, ushort value) => WriteU16((uint)address, value);
    public void WriteU32(nuint address, uint value) => WriteU32((uint)address, value);
    /// <summary>
    /// Byte and halfword writes go through the layout hook and are not checked against the window.
    /// </summary>
    public void WriteU8(uint address, byte value) => _native.WriteU8(address, (byte)DialogueGlyphs.WriteLayout(this, address, value));
    public void WriteU16(uint address, ushort value) => _native.WriteU16(address, (ushort)DialogueGlyphs.WriteLayout(this, address, value));
    /// <summary>
    /// Unaligned word access, bulk loads, zeroing and CD attachment reach native memory without
    /// resolving or layout hooks.
    /// </summary>
    public uint ReadWordLeft(uint current, uint address) => _native.ReadWordLeft(current, address);
    public uint ReadWordRight(uint current, uint address) => _native.ReadWordRight(current, address);
    public void WriteWordLeft(uint address, uint value) => _native.WriteWordLeft(address, value);
    public void WriteWordRight(uint address, uint value) => _native.WriteWordRight(address, value);
    public void LoadBytes(uint address, byte[] data) => _native.LoadBytes(address, data);
    public void ZeroRange(uint address, uint length) => _native.ZeroRange(address, length);
    public void SetCd(CdController cd) => _native.SetCd(cd);

    /// <summary>
    /// Labels maps original guest addresses to addresses inside this buffer's slot.
    /// </summary>
    private sealed record Buffer(ScriptWrite Script, uint Base, Dictionary<uint, uint> Labels);
}
