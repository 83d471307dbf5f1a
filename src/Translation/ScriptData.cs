/*
 * Compiles tabular script rows into the byte form of dialogue, prologue and credits scripts, and
 * builds the event timelines that SET_EVENTS rows point at. Compile makes two passes. Size first
 * measures every row to fix its offset, then the rows are emitted. During emission, jump and
 * switch targets and timeline addresses are swapped for labels taken from the caller's shared
 * counter, each mapped to an output position. Both passes share the Text, Sizes and Encode rules,
 * and a final length check catches any drift between them. CompileEvents produces the ScriptEvents
 * that Compile takes; its bytes are appended after the script body when a SET_EVENTS value points
 * into them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Recompiled.Translation;

/// <summary>
/// Timelines holds every absolute address where a timeline may start: Address itself and each
/// offset right after an END.
/// </summary>
internal sealed record ScriptEvents(uint Address, byte[] Data, HashSet<uint> Timelines);

internal static class ScriptData
{
    /// <summary>
    /// Opcode indices into Dialogue: 12 is SET_EVENTS, 14 is SCRIPT_SWITCH and 15 is
    /// SCRIPT_UNKNOWN_15.
    /// </summary>
    private const int SetEvents = 12, Switch = 14, Jump = 15;

    /// <summary>
    /// A command's index in its table is its opcode byte, and its numbers are the byte widths of
    /// its arguments as Encode writes them. Dialogue covers opcodes 0 to 24, so SceneStarts rejects
    /// bytes 25 to 31.
    /// </summary>
    private static readonly Command[] Dialogue =
    [
        new("END_CUTSCENE"), new("LINE_BREAK"), new("SET_SPEED", 1), new("SET_WAIT", 1),
        new("HIDE_DIALOG"), new("SET_PORTRAIT", 1, 1), new("NEXT_DIALOG"), new("SET_POS", 1, 1),
        new("CLOSE_DIALOG"), new("PLAY_SOUND", 2), new("WAIT_FOR_SOUND"), new("SCRIPT_UNKNOWN_11"),
        new("SET_EVENTS", 4), new("SCRIPT_UNKNOWN_13"), new("SCRIPT_SWITCH", 4, 4, 4),
        new("SCRIPT_UNKNOWN_15", 4), new("WAIT_FOR_FLAG", 1), new("SET_FLAG", 1),
        new("SCRIPT_UNKNOWN_18"), new("LOAD_PORTRAIT", 4, 1), new("SCRIPT_UNKNOWN_20", 2),
        new("SCRIPT_UNKNOWN_21"), new("RESET_FLAG", 1), new("SCRIPT_UNKNOWN_23"),
        new("WAIT_FOR_FLAG_RESET", 1),
    ];

    private static readonly Command[] Prologue =
        [new("END"), new("LINE_BREAK", 1), new("PARAGRAPH_BREAK", 1)];

    private static readonly Command[] Credits =
    [
        new("END_CREDITS"), new("CREDITS_SUBTEXT", 1), new("CREDITS_ENTRY", 1),
        new("CREDITS_SECTION", 1),
    ];

    /// <summary>
    /// The index is the command byte CompileEvents writes; SPAWN_ENTITY at index 0 takes four
    /// arguments, every other command one.
    /// </summary>
    private static readonly string[] Timeline =
        ["SPAWN_ENTITY", "DESTROY_ENTITY", "WAIT_FOR_FLAG", "SET_FLAG"];

    /// <summary>
    /// nextLabel is advanced past every label this script uses, so the next call continues the
    /// numbering; labels maps each label or original address to an offset in the returned bytes.
    /// </summary>
    public static ScriptWrite Compile(
        string key, string overlay, string kind, IReadOnlyList<string[]> rows, uint address,
        byte[] original, ScriptEvents events, TextCodec codec, ref uint nextLabel
    )
    {
        var commands = Commands(kind);
        var layout = new int[rows.Count];
        var rowAt = new Dictionary<uint, int>();
        var length = 0;
        for (var i = 0; i < rows.Count; i++)
        {
            layout[i] = length;
            // TryAdd keeps the earliest row when zero-length rows, such as an empty TEXT, share an
            // address.
            rowAt.TryAdd(address + (uint)length, i);
            length += Size(key, kind, commands, rows[i], codec, i);
        }

        var output = new List<byte>(length);
        var labels = new Dictionary<uint, int>();
        var glyphs = new Dictionary<int, int>();
        var targets = new Dictionary<int, uint>();
        var timelines = new Dictionary<uint, uint>();
        uint counter = nextLabel;
        // Hands out consecutive label numbers and records the output position each one stands for.
        uint Label(int position)
        {
            // The cap keeps every label below 0x80180000, inside the 0x801xxxxx window that Encode
            // accepts for 4-byte arguments.
            if (counter >= 0x8018_0000u)
                throw new InvalidDataException("Too many script labels.");

            var label = counter++;
            labels.Add(label, position);
            return label;
        }
        // With address 0x80120000 and row 3 at offset 10, a jump to 0x8012000A becomes a label for
        // position 10, reused by later jumps to the same row. A jump to 0x8012000B throws, and an
        // address past the script end is kept unchanged.
        uint Target(uint value, int row)
        {
            if (rowAt.TryGetValue(value, out var index))
            {
                if (!targets.TryGetValue(index, out var label))
                    targets[index] = label = Label(layout[index]);
                return label;
            }
            if (value >= address && value < address + length)
                throw Error(key, row, $"jump target 0x{value:x8} is not at the start of row.");
            return value;
        }
        // Timeline bytes are appended right after the script body, so a timeline at events.Address
        // + 9 in a 200-byte script gets a label for position 209.
        uint Events(uint value, int row)
        {
            if (events == null || value < events.Address || value >= events.Address + events.Data.Length)
                return value;
            if (!events.Timelines.Contains(value))
                throw Error(key, row, $"0x{value:x8} is not the start of an event timeline");

            if (!timelines.TryGetValue(value, out var label))
                timelines[value] = label = Label(length + (int)(value - events.Address));
            return label;
        }

        for (var i = 0; i < rows.Count; i++)
        {
            var row = rows[i];
            var name = row[0];
            if (name == "TEXT")
            {
                Text(key, kind, row, i, codec, output, glyphs);
                continue;
            }
            if (name == "BYTE")
            {
                output.Add(Byte(key, row, i));
                continue;
            }
            var op = Opcode(commands, name);
            var sizes = Sizes(kind, commands, op, row.Length - 1);
            output.Add((byte)op);
            for (var i2 = 0; i2 < sizes.Length; i2++)
            {
                var value = (uint)Value(key, row, i, i2 + 1);
                // SCRIPT_SWITCH's first argument is not a target, but each later one is, as is
                // SCRIPT_UNKNOWN_15's single argument.
                if (kind == "dialogue"
                    && (op == Switch && i2 > 0 || op == Jump))
                    value = Target(value, i);
                else if (kind == "dialogue" && op == SetEvents)
                    value = Events(value, i);
                Encode(key, i, value, sizes[i2], output);
            }
        }

        // Labels were placed using the offsets from Size, so any difference here would leave them
        // pointing at the wrong bytes.
        if (output.Count != length)
            throw new InvalidDataException(key + ": script layout changed while compiling.");
        // timelines is filled only by Events, which returns early when events is null, so events
        // is set whenever this runs.
        if (timelines.Count != 0)
            output.AddRange(events.Data);
        if (output.Count == 0)
            throw new InvalidDataException(key + ": an empty script cannot be executed.");
        if (output.Count > 0xFF_FFFF)
        {
            throw new InvalidDataException(
                key + ": script exceeds the 16 MiB buffer capacity."
            );
        }

        // The original script's own start address resolves to the first byte of the new script.
        if (original.Length != 0)
            labels[address] = 0;
        if (original.Length != 0 && kind == "dialogue")
            MapScenes(key, rows, layout, original, address, labels);
        // Written back only after every check has passed, so a failing script leaves the caller's
        // counter untouched.
        nextLabel = counter;
        return new ScriptWrite(key, overlay, address, original, output.ToArray(), labels) { Glyphs = glyphs };
    }

    /// <summary>
    /// Each row is either END, which writes ff ff and opens a new timeline at the next offset, or a
    /// timer, a command and its arguments. The timer is written as two big-endian bytes and the
    /// command as one byte.
    /// </summary>
    public static ScriptEvents CompileEvents(
        string key,
        IReadOnlyList<string[]> rows,
        uint address,
        IReadOnlyDictionary<string, int> entities
    )
    {
        var bytes = new List<byte>();
        var timelines = new HashSet<uint> { address };
        for (var r = 0; r < rows.Count; r++)
        {
            var row = rows[r];
            if (row[0] == "END")
            {
                if (row.Length != 1)
                    throw Error(key, r, "END takes no arguments.");
                bytes.AddRange([0xff, 0xff]);
                // After the last END this is the end-of-data address, which Events treats as
                // outside the data.
                timelines.Add(address + (uint)bytes.Count);
                continue;
            }
            if (row.Length < 2)
                throw Error(key, r, "an event needs a timer and a command.");
            var timer = Value(key, row, r, 0);
            // A timer of 65535 would write ff ff, the same bytes as END.
            if (timer is < 0 or >= 65535)
                throw Error(key, r, "the timer must be between 0 and 65534.");
            var command = Array.IndexOf(Timeline, row[1]);
            if (command < 0)
                throw Error(key, r, "unknown event " + row[1] + ".");
            // SPAWN_ENTITY takes 9 bytes (timer 2, command 1, two 1-byte arguments, two 2-byte
            // positions); the others take 4.
            var count = command == 0 ? 4 : 1;
            if (row.Length - 2 != count)
                throw Error(key, r, $"{row[1]} expects {count} argument(s).");
            bytes.AddRange([(byte)(timer >> 8), (byte)timer, (byte)command]);
            for (var i = 0; i < count; i++)
            {
                var text = row[i + 2];
                long value;
                // Only SPAWN_ENTITY's second argument may be an entity name instead of a number.
                if (command != 0 || i != 1 || ScriptYaml.IsNumber(text))
                    value = Value(key, row, r, i + 2);
                else if (entities.TryGetValue(text, out var entity))
                    value = entity;
                else
                    throw Error(key, r, "unknown entity " + text + ".");
                if (command == 0 && i >= 2)
                {
                    if (value is < 0 or > 4095)
                        throw Error(key, r, "positions must be between 0 and 4095.");
                    // Same split as Encode's 2-byte case, e.g. 0x123 becomes 0x12, 0x23.
                    bytes.AddRange([(byte)((value & 4080) >> 4), (byte)(value & 255)]);
                    continue;
                }
                if (value is < 0 or > 255)
                    throw Error(key, r, "the value must fit in one byte.");
                bytes.Add((byte)value);
            }
        }
        return new ScriptEvents(address, [.. bytes], timelines);
    }

    /// <summary>
    /// Pairs the i-th scene start found in the original bytes with the row after the i-th
    /// END_CUTSCENE. first ends up holding the last END_CUTSCENE's offset and is the fallback for
    /// any surplus scenes.
    /// </summary>
    private static void MapScenes(
        string key, IReadOnlyList<string[]> rows, int[] layout, byte[] original, uint address,
        Dictionary<uint, int> labels
    )
    {
        var afterEnd = new List<int>();
        var first = -1;
        var limit = address + (uint)original.Length;
        for (var index = 0; index < rows.Count; index++)
        {
            if (rows[index][0] == "SET_EVENTS")
            {
                var value = (uint)Value(key, rows[index], index, 1);
                // A SET_EVENTS value above the script start lowers the limit, so original scene
                // starts at or beyond it are not mapped.
                if (value > address)
                    limit = Math.Min(limit, value);
            }
            if (rows[index][0] != "END_CUTSCENE")
                continue;
            first = layout[index];
            if (index + 1 < rows.Count)
                afterEnd.Add(layout[index + 1]);
        }
        if (first < 0)
            return;
        var starts = SceneStarts(original);
        // TryAdd leaves existing entries, such as the start address set in Compile, as they are.
        for (var i = 0; i < starts.Count && (uint)(address + starts[i]) < limit; i++)
            labels.TryAdd((uint)(address + starts[i]), i < afterEnd.Count ? afterEnd[i] : first);
    }

    /// <summary>
    /// Walks the original bytes as dialogue code, where each byte of 32 or above takes one byte. An
    /// opcode outside the table yields no starts at all.
    /// </summary>
    private static List<int> SceneStarts(byte[] original)
    {
        var starts = new List<int>();
        for (var position = 0; position < original.Length;)
        {
            var opcode = original[position++];
            if (opcode >= 32)
                continue;
            if (opcode >= Dialogue.Length)
                return new List<int>();
            if (opcode == Switch)
            {
                position += 4;
                // A switch reads its first 4-byte group, then further groups while one fits and
                // its leading byte is at least 128.
                while (position + 4 <= original.Length && original[position] >= 128)
                    position += 4;
            }
            else
            {
                position += Dialogue[opcode].Sizes.Sum();
            }
            // A start is recorded after END_CUTSCENE only if some later byte is neither 0 nor 255,
            // so trailing filler never counts as a scene.
            if (opcode == 0 && position < original.Length
                && original.AsSpan(position).IndexOfAnyExcept((byte)0, (byte)255) >= 0)
                starts.Add(position);
        }
        return starts;
    }

    private static Command[] Commands(string kind) => kind switch
    {
        "dialogue" => Dialogue,
        "prologue" => Prologue,
        "credits" => Credits,
        _ => throw new InvalidDataException("Unsupported script kind: " + kind + "."),
    };

    private static int Size(
        string key, string kind, Command[] commands, string[] row, TextCodec codec, int index
    )
    {
        if (row[0] == "TEXT")
        {
            var output = new List<byte>();
            Text(key, kind, row, index, codec, output, null);
            return output.Count;
        }
        if (row[0] == "BYTE")
            return 1;
        var op = Opcode(commands, row[0]);
        var sizes = Sizes(kind, commands, op, row.Length - 1);
        if (sizes.Length != row.Length - 1)
        {
            throw Error(
                key, index,
                $"{row[0]} expects {sizes.Length} argument(s) but got {row.Length - 1}."
            );
        }
        return 1 + sizes.Sum();
    }

    /// <summary>
    /// A dialogue SCRIPT_SWITCH with two or more arguments gets a 4-byte width for each. With fewer
    /// it gets the table's three widths, so Size rejects the count.
    /// </summary>
    private static int[] Sizes(string kind, Command[] commands, int op, int count)
        => kind == "dialogue" && op == Switch && count >= 2 ? Enumerable.Repeat(4, count).ToArray()
            : commands[op].Sizes;

    private static int Opcode(Command[] commands, string name)
    {
        var index = Array.FindIndex(commands, c => c.Name == name);
        if (index < 0)
            throw new InvalidDataException("unknown command " + name + ".");
        return index;
    }

    private static void Text(
        string key, string kind, string[] row, int index, TextCodec codec, List<byte> output,
        Dictionary<int, int> glyphs
    )
    {
        if (row.Length != 2)
            throw Error(key, index, "TEXT expects exactly one string.");
        var pending = new System.Text.StringBuilder();
        void Flush()
        {
            if (pending.Length == 0)
                return;
            // The codec profile depends on kind; dialogue text never collects here, because it
            // returns before the Append below.
            output.AddRange(codec.Encode(pending.ToString(), kind == "prologue" ? "prologue-ascii" : "credits-mixed", false));
            pending.Clear();
        }
        foreach (var rune in row[1].EnumerateRunes())
        {
            // Control characters are written as raw bytes, with pending text flushed first so the
            // order is kept.
            if (rune.Value < 32)
            {
                Flush();
                output.Add((byte)rune.Value);
                continue;
            }
            if (kind != "dialogue")
            {
                pending.Append(rune.ToString());
                continue;
            }
            // Each dialogue rune becomes the byte 33, and its code point is recorded at its output
            // position. glyphs is null while sizing, so only the emitting pass records entries.
            glyphs?.Add(output.Count, rune.Value);
            output.Add(33);
        }
        Flush();
    }

    private static byte Byte(string key, string[] row, int index)
    {
        if (row.Length != 2)
            throw Error(key, index, "BYTE expects exactly one argument.");
        var value = Value(key, row, index, 1);
        if (value is < 0 or > 255)
            throw Error(key, index, "BYTE must be between 0 and 0xFF.");
        return (byte)value;
    }

    /// <summary>
    /// Width 1 is a plain byte, width 2 a 12-bit value over two bytes, and width 4 an address in
    /// 0x801xxxxx written as four bytes.
    /// </summary>
    private static void Encode(string key, int index, uint value, int size, List<byte> output)
    {
        if (size == 1)
        {
            if (value > 255)
                throw Error(key, index, "argument must be between 0 and 255.");
            output.Add((byte)value);
            return;
        }
        if (size == 2)
        {
            if (value > 4095)
                throw Error(key, index, "argument must be between 0 and 0xFFF.");
            // For 0x123 this writes 0x12, 0x23; the middle nibble appears in both bytes.
            output.AddRange([(byte)((value & 4080) >> 4), (byte)(value & 255)]);
            return;
        }
        if ((value & 0xfff0_0000) != 0x8010_0000)
            throw Error(key, index, $"address 0x{value:x8} is outside 0x80100000..0x801FFFFF.");
        // The low 20 bits are written as four overlapping bytes, so 0x80112345 becomes 12 23 34
        // 45.
        value &= 0x000f_ffff;
        output.AddRange(
        [
            (byte)((value & 0x000f_f000) >> 12), (byte)((value & 0x00000ff00) >> 8),
            (byte)((value & 0x00000000ff0) >> 4), (byte)(value & 0x000000000ff)
        ]);
    }

    /// <summary>
    /// argument indexes the whole row; Compile skips the command name at 0, while CompileEvents
    /// reads the timer at 0.
    /// </summary>
    private static long Value(string key, string[] row, int index, int argument)
    {
        try
        {
            return ScriptYaml.Number(row[argument]);
        }
        catch (Exception ex) when (ex is FormatException or OverflowException)
        {
            throw Error(key, index, "'" + row[argument] + "' is not a number.");
        }
    }

    /// <summary>
    /// Row numbers in messages count from 1.
    /// </summary>
    private static InvalidDataException Error(string key, int row, string message)
        => new($"{key}: row {row + 1}: {message}");

    /// <summary>
    /// Sizes holds one byte width per argument, in order.
    /// </summary>
    private sealed record Command(string Name, params int[] Sizes);
}
