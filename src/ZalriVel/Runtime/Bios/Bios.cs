using System.Text;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Bios;

/// <summary>
/// The console BIOS as the game sees it: the function tables behind 0xA0, 0xB0 and 0xC0 (the
/// function number in T1, arguments in A0-A3 and on the stack from SP+16, the result in V0),
/// SYSCALL and BREAK. Only the functions the game's library stubs name are provided; any other
/// number fails loudly. Memory cards are reported absent, and files on them can't be opened.
/// </summary>
public static class Bios
{
    /// <summary>Where <see cref="Init"/> puts the C0 table that GetC0Table (B0:56h) returns, as the real BIOS does.</summary>
    public const uint C0TableAddress = 0x00000674;
    /// <summary>The exception handler the C0 table's seventh entry points at (patched by the game's patch_gte).</summary>
    public const uint ExceptionHandlerAddress = 0x00000C80;

    /// <summary>The jump buffer given to HookEntryInt (B0:19h), 0 when none.</summary>
    public static uint InterruptHook { get; private set; }

    private static uint randState = 0x18;
    private static uint heapStart, heapEnd;
    private static readonly SortedDictionary<uint, uint> heapBlocks = new();
    private static uint clearPad, clearRCnt;
    private static readonly List<EventSlot> events = [];

    private sealed class EventSlot
    {
        public uint Class, Spec, Mode, Function, Status;
    }

    private const uint EvStUnused = 0x0000, EvStWait = 0x1000, EvStActive = 0x2000, EvStAlready = 0x4000;

    /// <summary>Sets the BIOS up over <paramref name="m"/>: the ROM's font and the kernel's C0 table.</summary>
    public static void Init(IMemory m)
    {
        if (m is PSMemory ps) KromFont.Attach(ps.Rom);
        m.WriteU32(C0TableAddress + 6 * 4, ExceptionHandlerAddress);
        InterruptHook = 0;
        events.Clear();
        heapBlocks.Clear();
        heapStart = heapEnd = 0;
        randState = 0x18;
    }

    /// <summary>SYSCALL: handled by <see cref="Interrupts.Syscall"/>.</summary>
    public static void Syscall(CpuContext c, IMemory m) => Interrupts.Syscall(c, m);

    /// <summary>BREAK: the BIOS has no debugger attached, so it does nothing.</summary>
    public static void Break(CpuContext c, IMemory m) { }

    private static uint Arg(CpuContext c, IMemory m, int n) => n switch
    {
        0 => c.A0, 1 => c.A1, 2 => c.A2, 3 => c.A3,
        _ => m.ReadU32(c.SP + 16 + (uint)(n - 4) * 4),
    };

    private static Exception Unknown(string table, uint function) =>
        new NotSupportedException($"BIOS function {table}:{function:X2}h is not provided");

    /// <summary>The A0 table.</summary>
    public static void CallA0(CpuContext c, IMemory m)
    {
        uint f = c.T1;
        switch (f)
        {
            case 0x13: SetJmp(c, m); break;
            case 0x15: c.V0 = StrCat(m, c.A0, c.A1); break;
            case 0x17: c.V0 = (uint)StrCmp(m, c.A0, c.A1, int.MaxValue); break;
            case 0x18: c.V0 = (uint)StrCmp(m, c.A0, c.A1, (int)c.A2); break;
            case 0x19: c.V0 = StrCpy(m, c.A0, c.A1); break;
            case 0x1B: c.V0 = c.A0 == 0 ? 0 : (uint)StrLen(m, c.A0); break;
            case 0x2A: c.V0 = MemCpy(m, c.A0, c.A1, (int)c.A2); break;
            case 0x2B: c.V0 = MemSet(m, c.A0, (byte)c.A1, (int)c.A2); break;
            case 0x2E: c.V0 = MemChr(m, c.A0, (byte)c.A1, (int)c.A2); break;
            case 0x2F: randState = randState * 0x41C64E6D + 0x3039; c.V0 = (randState >> 16) & 0x7FFF; break;
            case 0x30: randState = c.A0; break;
            case 0x33: c.V0 = Malloc(c.A0); break;
            case 0x34: heapBlocks.Remove(c.A0); break;
            case 0x39: heapStart = c.A0; heapEnd = c.A0 + c.A1; heapBlocks.Clear(); break;
            case 0x3F: Console.Write(Format(c, m)); break;
            case 0x42:
            case 0x43:
                Console.Error.WriteLine($"[bios] {(f == 0x42 ? "Load" : "Exec")} of \"{ReadString(m, c.A0)}\" refused: executables are recompiled, not loaded");
                c.V0 = 0;
                break;
            case 0x44: break;                                        // FlushCache: no cache to flush
            case 0x49: m.WriteU32(0x1F801810, c.A0); break;         // GPU_cw: a GP0 command word
            case 0x70: break;                                        // _bu_init
            case 0x72: break;                                        // _96_remove (CdRemove)
            case 0xAB: case 0xAC: CardAbsent(); c.V0 = 1; break;     // _card_info, _card_load
            default: throw Unknown("A0", f);
        }
    }

    /// <summary>The B0 table.</summary>
    public static void CallB0(CpuContext c, IMemory m)
    {
        uint f = c.T1;
        switch (f)
        {
            case 0x07: DeliverEvent(c.A0, c.A1); break;
            case 0x08: c.V0 = OpenEvent(c.A0, c.A1, c.A2, c.A3); break;
            case 0x09: if (Slot(c.A0) is { } closed) closed.Status = EvStUnused; c.V0 = 1; break;
            case 0x0A: case 0x0B: c.V0 = TestEvent(c.A0); break;   // WaitEvent never blocks: nothing else would run
            case 0x0C: if (Slot(c.A0) is { } on) on.Status = EvStActive; c.V0 = 1; break;
            case 0x0D: if (Slot(c.A0) is { } off) off.Status = EvStWait; c.V0 = 1; break;
            case 0x14: break;                                        // StopPAD
            case 0x15: c.V0 = 1; break;                              // PAD_init
            case 0x16: c.V0 = 0xFFFFFFFF; break;                     // PAD_dr: active-low pad bits, no pad plugged in
            case 0x17: throw new ExceptionReturn();                 // ReturnFromException
            case 0x18: InterruptHook = 0; break;                     // ResetEntryInt
            case 0x19: InterruptHook = c.A0; break;                  // HookEntryInt
            case 0x32: c.V0 = 0xFFFFFFFF; break;                     // open: no memory card
            case 0x33: case 0x34: case 0x35: c.V0 = 0xFFFFFFFF; break; // lseek, read, write
            case 0x36: c.V0 = 0xFFFFFFFF; break;                     // close
            case 0x38:
                throw new InvalidOperationException($"the game called the BIOS exit({(int)c.A0})");
            case 0x3F: Console.WriteLine(ReadString(m, c.A0)); break;
            case 0x41: c.V0 = 0; break;                              // format: fails without a card
            case 0x42: case 0x43: c.V0 = 0; break;                   // firstfile/nextfile: none
            case 0x45: c.V0 = 0; break;                              // erase
            case 0x4A: case 0x4B: break;                             // InitCARD, StartCARD
            case 0x4E: case 0x50: CardAbsent(); c.V0 = 1; break;     // _card_write, _new_card
            case 0x51: c.V0 = KromFont.RawAddress(c.A0 & 0xFFFF); break;
            case 0x56: c.V0 = C0TableAddress; break;                 // GetC0Table
            case 0x5B: clearPad = c.A0; break;                       // ChangeClearPAD
            default: throw Unknown("B0", f);
        }
    }

    /// <summary>The C0 table.</summary>
    public static void CallC0(CpuContext c, IMemory m)
    {
        uint f = c.T1;
        switch (f)
        {
            case 0x0A: c.V0 = clearRCnt; clearRCnt = c.A1; break;   // ChangeClearRCnt(timer, flag): the old flag
            default: throw Unknown("C0", f);
        }
    }

    // ---------------------------------------------------------------- setjmp

    /// <summary>setjmp: saves RA, SP, FP, S0-S7 and GP in the buffer at A0; returns 0.</summary>
    private static void SetJmp(CpuContext c, IMemory m)
    {
        uint b = c.A0;
        m.WriteU32(b, c.RA);
        m.WriteU32(b + 4, c.SP);
        m.WriteU32(b + 8, c.FP);
        for (int i = 0; i < 8; i++) m.WriteU32(b + 12 + (uint)i * 4, c.Registers[16 + i]);
        m.WriteU32(b + 44, c.GP);
        c.V0 = 0;
    }

    // ---------------------------------------------------------------- events

    private static uint OpenEvent(uint cls, uint spec, uint mode, uint function)
    {
        int index = events.FindIndex(e => e.Status == EvStUnused);
        if (index < 0) { index = events.Count; events.Add(new EventSlot()); }
        var slot = events[index];
        slot.Class = cls; slot.Spec = spec; slot.Mode = mode; slot.Function = function; slot.Status = EvStWait;
        return 0xF1000000u | (uint)index;
    }

    private static EventSlot? Slot(uint handle)
    {
        int index = (int)(handle & 0xFFFF);
        return (handle & 0xFFFF0000) == 0xF1000000 && index < events.Count ? events[index] : null;
    }

    private static uint TestEvent(uint handle)
    {
        if (Slot(handle) is not { Status: EvStAlready } slot) return 0;
        slot.Status = EvStActive;
        return 1;
    }

    /// <summary>DeliverEvent: marks enabled events of this class and spec as having happened.</summary>
    public static void DeliverEvent(uint cls, uint spec)
    {
        foreach (var e in events)
            if (e.Status == EvStActive && e.Class == cls && e.Spec == spec) e.Status = EvStAlready;
    }

    /// <summary>A card operation on an empty slot ends in a timeout on both the software and hardware card events.</summary>
    private static void CardAbsent()
    {
        DeliverEvent(0xF4000001, 0x0100);
        DeliverEvent(0xF0000011, 0x0100);
    }

    // ---------------------------------------------------------------- heap

    private static uint Malloc(uint size)
    {
        size = (size + 3) & ~3u;
        uint at = heapStart;
        foreach (var (start, length) in heapBlocks)
        {
            if (start - at >= size) break;
            at = Math.Max(at, start + length);
        }
        if (heapEnd == 0 || at + size > heapEnd || at + size < at) return 0;
        heapBlocks[at] = size;
        return at;
    }

    // ---------------------------------------------------------------- strings and memory

    private static int StrLen(IMemory m, uint s)
    {
        int n = 0;
        while (m.ReadU8(s + (uint)n) != 0) n++;
        return n;
    }

    public static string ReadString(IMemory m, uint s)
    {
        if (s == 0) return "(null)";
        var bytes = new List<byte>();
        for (byte b; (b = m.ReadU8(s)) != 0 && bytes.Count < 4096; s++) bytes.Add(b);
        return Encoding.Latin1.GetString(bytes.ToArray());
    }

    private static uint StrCpy(IMemory m, uint dst, uint src)
    {
        if (dst == 0 || src == 0) return 0;
        uint d = dst;
        byte b;
        do { b = m.ReadU8(src++); m.WriteU8(d++, b); } while (b != 0);
        return dst;
    }

    private static uint StrCat(IMemory m, uint dst, uint src)
    {
        if (dst == 0 || src == 0) return 0;
        StrCpy(m, dst + (uint)StrLen(m, dst), src);
        return dst;
    }

    private static int StrCmp(IMemory m, uint a, uint b, int limit)
    {
        if (a == 0 || b == 0) return a == b ? 0 : a == 0 ? -1 : 1;
        for (int i = 0; i < limit; i++)
        {
            byte x = m.ReadU8(a + (uint)i), y = m.ReadU8(b + (uint)i);
            if (x != y) return x - y;
            if (x == 0) return 0;
        }
        return 0;
    }

    private static uint MemCpy(IMemory m, uint dst, uint src, int n)
    {
        if (dst == 0 || n <= 0) return dst;
        for (int i = 0; i < n; i++) m.WriteU8(dst + (uint)i, m.ReadU8(src + (uint)i));
        return dst;
    }

    private static uint MemSet(IMemory m, uint dst, byte value, int n)
    {
        if (dst == 0 || n <= 0) return dst;
        for (int i = 0; i < n; i++) m.WriteU8(dst + (uint)i, value);
        return dst;
    }

    private static uint MemChr(IMemory m, uint s, byte value, int n)
    {
        if (s == 0) return 0;
        for (int i = 0; i < n; i++) if (m.ReadU8(s + (uint)i) == value) return s + (uint)i;
        return 0;
    }

    /// <summary>printf: the format at A0 with its arguments from A1 on (%d %i %u %x %X %o %c %s %p %%, flags, width, precision).</summary>
    public static string Format(CpuContext c, IMemory m)
    {
        string fmt = ReadString(m, c.A0);
        var sb = new StringBuilder();
        int arg = 1;
        for (int i = 0; i < fmt.Length; i++)
        {
            char ch = fmt[i];
            if (ch != '%') { sb.Append(ch); continue; }
            int start = i++;
            bool left = false, zero = false;
            for (; i < fmt.Length && "-0 +#".Contains(fmt[i]); i++) { if (fmt[i] == '-') left = true; if (fmt[i] == '0') zero = true; }
            int width = 0;
            for (; i < fmt.Length && char.IsDigit(fmt[i]); i++) width = width * 10 + fmt[i] - '0';
            int precision = -1;
            if (i < fmt.Length && fmt[i] == '.') { precision = 0; for (i++; i < fmt.Length && char.IsDigit(fmt[i]); i++) precision = precision * 10 + fmt[i] - '0'; }
            while (i < fmt.Length && (fmt[i] == 'l' || fmt[i] == 'h')) i++;
            if (i >= fmt.Length) { sb.Append(fmt, start, fmt.Length - start); break; }
            string text;
            switch (fmt[i])
            {
                case 'd': case 'i': text = ((int)Arg(c, m, arg++)).ToString(); break;
                case 'u': text = Arg(c, m, arg++).ToString(); break;
                case 'x': text = Arg(c, m, arg++).ToString("x"); break;
                case 'X': text = Arg(c, m, arg++).ToString("X"); break;
                case 'p': text = Arg(c, m, arg++).ToString("x8"); break;
                case 'o': text = Convert.ToString(Arg(c, m, arg++), 8); break;
                case 'c': text = ((char)(byte)Arg(c, m, arg++)).ToString(); break;
                case 's':
                    text = ReadString(m, Arg(c, m, arg++));
                    if (precision >= 0 && text.Length > precision) text = text[..precision];
                    break;
                case '%': text = "%"; break;
                default: text = fmt.Substring(start, i - start + 1); break;
            }
            if (text.Length < width)
                text = left ? text.PadRight(width) : zero && fmt[i] != 's' ? (text.StartsWith('-') ? "-" + text[1..].PadLeft(width - 1, '0') : text.PadLeft(width, '0')) : text.PadLeft(width);
            sb.Append(text);
        }
        return sb.ToString();
    }
}
