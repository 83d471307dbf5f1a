/*
 * Parses a small YAML subset. It finds one top-level key whose value must be a block list and
 * turns each list item, written as a bracketed flow sequence, into a string array. Read walks the
 * lines and strips comments with StripComment. It joins continuation lines until Balanced reports
 * that brackets and quotes are closed, then hands the text to Row. Row splits it into cells, using
 * DoubleQuoted and SingleQuoted for quoted values. Every syntax problem becomes an
 * InvalidDataException tagged with a 1-based line number, and Number and IsNumber parse signed
 * decimal or 0x-prefixed hexadecimal cell values.
 */
using System.Globalization;
using System.Text;

namespace Recompiled.Translation;

/// <summary>Flow-only YAML reader: block reference plus one explicit row per line.</summary>
internal static class ScriptYaml
{
    public static List<string[]> Read(string text, string key)
    {
        var rows = new List<string[]>();
        var inKey = false;
        var foundKey = false;
        var lines = text.Replace("\r\n", "\n").Split('\n');
        var index = 0;
        while (index < lines.Length)
        {
            var original = lines[index++];
            // number keeps the 1-based line of an item's first line, so errors in a row spanning
            // several lines point at where it began.
            var number = index;
            var line = StripComment(original);
            if (line.Trim().Length == 0) continue;

            // A line starting in column zero with anything but '-' begins a new top-level key.
            // Lines under other keys, nested ones included, are skipped while inKey is false, and
            // a key repeated later appends its rows to the same result.
            if (!char.IsWhiteSpace(line[0]) && !line.StartsWith('-'))
            {
                var colon = line.IndexOf(':');
                if (colon < 0) throw Error(index, "expected a top-level key.");
                inKey = line[..colon].Trim() == key;
                foundKey |= inKey;
                // Anything after the colon, such as an inline list, is rejected; the key must be
                // followed by indented '- [...]' items.
                if (inKey && line[(colon + 1)..].Trim().Length != 0)
                    throw Error(index, $"{key} must be a block list.");
            }
            else if (inKey)
            {
                var item = line.TrimStart();
                if (!item.StartsWith('-')) throw Error(index, "expected a list item.");
                var flow = new StringBuilder(item[1..].Trim());
                // Continuation lines are comment-stripped, trimmed and joined with one space, so a
                // quoted value broken across lines gets a single space at the break.
                while (!Balanced(flow.ToString()))
                {
                    if (index >= lines.Length) throw Error(number, "unterminated row.");
                    flow.Append(' ').Append(StripComment(lines[index++]).Trim());
                }
                rows.Add(Row(flow.ToString(), number));
            }
        }
        if (!foundKey) throw new InvalidDataException($"Missing '{key}:' list.");
        return rows;
    }

    /// <summary>
    /// Accepts an optional sign, then either 0x plus hex digits or plain decimal digits;
    /// NumberStyles.None rejects inner spaces, separators and a second sign. For example " -0x10 "
    /// gives -16 and "+42" gives 42.
    /// </summary>
    public static long Number(string value)
    {
        var text = value.Trim();
        var negative = text.StartsWith('-');
        if (negative || text.StartsWith('+')) text = text[1..];
        var result = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
            ? long.Parse(text[2..], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture)
            : long.Parse(text, NumberStyles.None, CultureInfo.InvariantCulture);
        return negative ? -result : result;
    }

    public static bool IsNumber(string value)
    {
        // Any value Number rejects by format or range, including an empty string or a lone sign,
        // yields false.
        try { Number(value); return true; }
        catch (FormatException) { return false; }
        catch (OverflowException) { return false; }
    }

    private static string[] Row(string flow, int line)
    {
        // Cells lie between the opening bracket and the closing one at end. Each cell is
        // double-quoted, single-quoted or plain text up to the next comma, so [SAY, "hi, you", 3]
        // gives SAY, hi, you and 3 as three cells, keeping the comma inside quotes.
        if (!flow.StartsWith('[') || !flow.EndsWith(']'))
            throw Error(line, "rows must be written as [COMMAND, arguments...].");
        var cells = new List<string>();
        var i = 1; var end = flow.Length - 1;
        while (true)
        {
            while (i < end && flow[i] == ' ') i++;
            // Reaching the closing bracket while expecting a value ends an empty [] (then rejected
            // as an empty row) but means a trailing comma otherwise.
            if (i >= end) { if (cells.Count == 0) break; throw Error(line, "trailing comma."); }
            string cell;
            if (flow[i] == '"') cell = DoubleQuoted(flow, ref i, line);
            else if (flow[i] == '\'') cell = SingleQuoted(flow, ref i, line);
            else
            {
                var start = i;
                while (i < end && flow[i] != ',') i++;
                // Plain cells are trimmed and must not be empty, so [A,,B] fails; quoted cells
                // keep their spaces and may be empty.
                cell = flow[start..i].Trim();
                if (cell.Length == 0) throw Error(line, "empty value.");
            }
            cells.Add(cell);
            while (i < end && flow[i] == ' ') i++;
            if (i >= end) break;
            if (flow[i] != ',') throw Error(line, "expected ',' between values.");
            i++;
        }
        return cells.Count == 0 ? throw Error(line, "empty row.") : [.. cells];
    }

    /// <summary>
    /// Starts with i on the opening quote and returns with i just past the closing one.
    /// </summary>
    private static string DoubleQuoted(string flow, ref int i, int line)
    {
        var value = new StringBuilder();
        i++;
        while (i < flow.Length)
        {
            var c = flow[i];
            if (c == '"') { i++; return value.ToString(); }
            if (c != '\\') { value.Append(c); i++; continue; }
            if (++i >= flow.Length) break;
            switch (flow[i])
            {
                case '0': value.Append('\0'); break;
                case 'a': value.Append('\a'); break;
                case 'b': value.Append('\b'); break;
                case 't': value.Append('\t'); break;
                case 'n': value.Append('\n'); break;
                case 'v': value.Append('\v'); break;
                case 'f': value.Append('\f'); break;
                case 'r': value.Append('\r'); break;
                case 'e': value.Append('\x1B'); break;
                case ' ': value.Append(' '); break;
                case '"': value.Append('"'); break;
                case '/': value.Append('/'); break;
                case '\\': value.Append('\\'); break;
                case 'N': value.Append('\x85'); break;
                case '_': value.Append('\xA0'); break;
                case 'L': value.Append('\x2028'); break;
                case 'P': value.Append('\x2029'); break;
                case 'x': value.Append(Hex(flow, ref i, 2, line)); break;
                case 'u': value.Append(Hex(flow, ref i, 4, line)); break;
                case 'U': value.Append(Hex(flow, ref i, 8, line)); break;
                default: throw Error(line, $"unknown escape \\{flow[i]}.");
            }
            i++;
        }
        throw Error(line, "unterminated string.");
    }

    private static string Hex(string flow, ref int i, int digits, int line)
    {
        if (i + digits >= flow.Length) throw Error(line, "truncated escape.");
        // i sits on the escape letter; the digits after it form one hex scalar. i is left on the
        // last digit so the caller's step moves past it, and \x41 yields "A".
        var scalar = int.Parse(flow.AsSpan(i + 1, digits), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        i += digits;
        return char.ConvertFromUtf32(scalar);
    }

    private static string SingleQuoted(string flow, ref int i, int line)
    {
        var value = new StringBuilder();
        i++;
        while (i < flow.Length)
        {
            // Inside single quotes the only escape is a doubled quote, so 'it''s' yields it's.
            if (flow[i] != '\'') value.Append(flow[i]);
            else if (i + 1 < flow.Length && flow[i + 1] == '\'') { value.Append('\''); i++; }
            else { i++; return value.ToString(); }
            i++;
        }
        throw Error(line, "unterminated string.");
    }

    private static bool Balanced(string flow)
    {
        // Depth counts brackets outside quotes; a row is complete once every opened bracket is
        // closed and no string is open. A backslash inside double quotes skips the next character,
        // so an escaped quote does not end the string.
        var depth = 0;
        var quote = '\0';
        for (var i = 0; i < flow.Length; i++)
        {
            var c = flow[i];
            if (quote == '"')
            {
                if (c == '\\') i++; else if (c == '"') quote = '\0'; continue;
            }
            if (quote == '\'') { if (c == '\'') quote = '\0'; continue; }
            if (c is '"' or '\'') { quote = c; continue; }
            if (c == '[') depth++;
            else if (c == ']') depth--;
        }
        return depth <= 0 && quote == '\0';
    }

    private static string StripComment(string line)
    {
        var quote = '\0';
        for (var i = 0; i < line.Length; i++)
        {
            var c = line[i];
            if (quote == '"')
            {
                if (c == '\\') i++; else if (c == '"') quote = '\0'; continue;
            }
            if (quote == '\'') { if (c == '\'') quote = '\0'; continue; }
            if (c is '"' or '\'') { quote = c; continue; }
            // '#' starts a comment only outside quotes and at line start or after whitespace, so
            // a#b in a plain value is kept.
            if (c == '#' && (i == 0 || char.IsWhiteSpace(line[i - 1]))) return line[..i];
        }
        return line;
    }

    private static InvalidDataException Error(int line, string message) => new($"line {line}: {message}");
}
