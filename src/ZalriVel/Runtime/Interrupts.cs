using System.Diagnostics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime;

/// <summary>
/// Time and interrupts for code that never yields: every loop in the recompiled routines calls
/// <see cref="Poll"/>. Time is the wall clock: every <see cref="PollsPerClockCheck"/> polls the
/// clock is read, and once an NTSC field (1/59.94 s) has passed a vertical blank is counted, the
/// guest's interrupt handler runs (when the guest has one and has interrupts enabled), the
/// <see cref="VSyncEvent"/> is raised and <see cref="Frame"/> lets the host present a frame.
/// A host that falls far behind drops the missed fields instead of delivering a burst of them.
/// </summary>
public static class Interrupts
{
    /// <summary>Polls between two reads of the clock; a poll is otherwise a decrement and a test.</summary>
    public const int PollsPerClockCheck = 64;

    /// <summary>The NTSC field rate.</summary>
    public const double FieldsPerSecond = 60000.0 / 1001.0;

    /// <summary>SR bits the BIOS critical sections clear and set: IEc (bit 0) and IM2, the hardware-interrupt mask (bit 10).</summary>
    public const uint InterruptEnableBits = 0x401;

    private static readonly long ticksPerField = (long)(Stopwatch.Frequency / FieldsPerSecond);
    private static int countdown = PollsPerClockCheck;
    private static long nextField = Stopwatch.GetTimestamp() + ticksPerField;
    private static bool pending, delivering;

    /// <summary>Vertical blanks counted since start.</summary>
    public static long VBlankCount { get; private set; }

    /// <summary>Raised after each vertical blank's guest handler and VSyncEvent: the host presents a frame here.</summary>
    public static event Action? Frame;

    /// <summary>
    /// The guest routine that takes an interrupt, run with the registers saved by HookEntryInt's
    /// jump buffer. When null, the jump buffer's return address is looked up in the dispatcher.
    /// (A routine that setjmp's its own buffer resumes in the middle of itself, which has no
    /// entry, so the host names the handler the resumed code calls, e.g. libetc's trapIntr.)
    /// </summary>
    public static Action<CpuContext, IMemory>? Handler { get; set; }

    /// <summary>Called in every loop of the recompiled code; cheap unless a field has passed.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void Poll(CpuContext c, IMemory m)
    {
        if (--countdown > 0) return;
        countdown = PollsPerClockCheck;
        CheckClock(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void CheckClock(CpuContext c, IMemory m)
    {
        long now = Stopwatch.GetTimestamp();
        if (now >= nextField)
        {
            nextField += ticksPerField;
            if (now - nextField > 4 * ticksPerField) nextField = now + ticksPerField;
            VBlank(c, m);
        }
        else if (pending) Deliver(c, m);
    }

    /// <summary>Counts one vertical blank now, whatever the clock says (the host's frame step and tests use it).</summary>
    public static void VBlank(CpuContext c, IMemory m)
    {
        VBlankCount++;
        if (m is PSMemory { Io: IInterruptRequests irq }) irq.Request(0);
        pending = true;
        Deliver(c, m);
        Event.Raise(new VSyncEvent(m));
        Frame?.Invoke();
    }

    /// <summary>
    /// Runs the guest's interrupt entry as the BIOS does after its own handlers: interrupts
    /// off, the hooked jump buffer's registers loaded, and every register put back afterwards
    /// (ReturnFromException). An interrupt raised while the guest has them disabled waits.
    /// </summary>
    private static void Deliver(CpuContext c, IMemory m)
    {
        if (delivering || (c.SR & InterruptEnableBits) != InterruptEnableBits) return;
        uint hook = Bios.Bios.InterruptHook;
        if (hook == 0) { pending = false; return; }
        Action<CpuContext, IMemory>? handler = Handler;
        uint ra = m.ReadU32(hook);
        if (handler == null && !Dispatch.Dispatcher.TryFind(ra, out handler)) { pending = false; return; }

        pending = false;
        delivering = true;
        var saved = c.Snapshot();
        try
        {
            // Exception entry pushes the interrupt-enable stack: interrupts are off in the handler.
            c.SR = (c.SR & ~0x3Fu) | ((c.SR & 0xF) << 2);
            c.RA = ra;
            c.SP = m.ReadU32(hook + 4);
            c.FP = m.ReadU32(hook + 8);
            for (int i = 0; i < 8; i++) c.Registers[16 + i] = m.ReadU32(hook + 12 + (uint)i * 4);
            c.GP = m.ReadU32(hook + 44);
            c.V0 = 1;   // what setjmp returns when the buffer is jumped to
            handler(c, m);
        }
        catch (ExceptionReturn)
        {
            // ReturnFromException: the handler is done.
        }
        finally
        {
            c.Restore(ref saved);
            delivering = false;
        }
    }

    /// <summary>
    /// The SYSCALL instruction. A0 names the function: 1 EnterCriticalSection (returns in V0
    /// whether interrupts were enabled, then disables them), 2 ExitCriticalSection (enables them),
    /// 0 and 3 (ChangeThreadSubFunction) do nothing here.
    /// </summary>
    public static void Syscall(CpuContext c, IMemory m)
    {
        switch (c.A0)
        {
            case 1:
                c.V0 = (c.SR & InterruptEnableBits) == InterruptEnableBits ? 1u : 0u;
                c.SR &= ~InterruptEnableBits;
                break;
            case 2:
                c.SR |= InterruptEnableBits;
                if (pending) Deliver(c, m);
                break;
        }
    }

    /// <summary>Forgets pending interrupts and restarts the field clock (tests and restarts).</summary>
    public static void Reset()
    {
        pending = delivering = false;
        VBlankCount = 0;
        countdown = PollsPerClockCheck;
        nextField = Stopwatch.GetTimestamp() + ticksPerField;
    }
}

/// <summary>
/// Thrown by the BIOS's ReturnFromException to leave the guest's interrupt handler, whose code
/// never returns normally; the interrupt delivery catches it and restores the registers.
/// </summary>
public sealed class ExceptionReturn() : Exception("ReturnFromException outside an interrupt");
