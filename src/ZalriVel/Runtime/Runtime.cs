using ZalriVel.Runtime.Cdrom;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime;

/// <summary>
/// The running program's shared state: its title, the disc it runs from, the CPU context and
/// memory the game code runs on, the GPU, and the vertical blanks counted so far.
/// </summary>
public static class Runtime
{
    private static readonly Option<string> cdPath = Options.String("cd.path", "");
    private static bool initialized;

    public static string Title { get; private set; } = "";

    /// <summary>The CPU context the game runs on, once <see cref="SetContext"/> has been called.</summary>
    public static CpuContext? Cpu { get; private set; }

    /// <summary>
    /// The guest memory. The host sets it when it creates the memory, so that overlays can be
    /// loaded before the game starts; <see cref="SetContext"/> sets it too.
    /// </summary>
    public static IMemory? Mem { get; set; }

    public static Gpu? Gpu { get; private set; }

    /// <summary>The disc's .cue file, kept in the settings so it is remembered between runs.</summary>
    public static string CdPath
    {
        get => cdPath.Value;
        set => cdPath.Value = value;
    }

    /// <summary>
    /// Sets up the runtime before anything else runs: the title, the GPU and the overlay-loaded
    /// event. A second call only changes the title.
    /// </summary>
    public static void Initialize(string title)
    {
        Title = title;
        if (initialized) return;
        initialized = true;
        Gpu = new Gpu();
        Dispatcher.Loaded += overlay => Event.Raise(new OverlayLoadedEvent(overlay.Name));
        Console.WriteLine($"[{Title}] runtime initialized");
    }

    /// <summary>
    /// Returns once <see cref="CdPath"/> names a disc image that opens. While it does not, the
    /// player is asked for the .cue file's path on the console; when no answer can come (the
    /// input has ended), this throws <see cref="DiscMissingException"/> saying what is needed.
    /// </summary>
    public static void WaitForValidDisc()
    {
        string? problem = Check(CdPath);
        while (problem != null)
        {
            Console.Error.WriteLine($"[{Title}] {problem}");
            Console.Error.Write($"[{Title}] Enter the path of the disc's .cue file: ");
            var answer = Console.In.ReadLine();
            if (answer == null)
            {
                Console.Error.WriteLine();
                throw new DiscMissingException(problem);
            }
            answer = answer.Trim().Trim('"');
            problem = Check(answer);
            if (problem == null) CdPath = answer;
        }
    }

    private static string? Check(string path)
    {
        if (string.IsNullOrWhiteSpace(path)) return "No disc image is set: give the path of the disc's .cue file.";
        try
        {
            using var disc = DiscFs.Open(path);
            return null;
        }
        catch (Exception e) when (e is IOException or InvalidDataException or ArgumentException or UnauthorizedAccessException)
        {
            return $"The disc image can't be used: {e.Message}";
        }
    }

    /// <summary>Hands the runtime the context and memory the game code runs on, and announces that it is ready.</summary>
    public static void SetContext(CpuContext ctx, IMemory m)
    {
        Cpu = ctx;
        Mem = m;
        Event.Raise(new RuntimeReadyEvent(m));
    }
}

/// <summary>No usable disc image was given and none can be asked for.</summary>
public sealed class DiscMissingException(string message) : Exception(message);
