using ZalriVel.Runtime;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Host.Window;
using ZalriVel.Runtime.Memory;
using Recompiled.Stubs;
using Recompiled.Translation;

namespace Recompiled;

public static class Program
{
    /// <summary>
    /// Starts the game from a disc image: <c>Recompiled path/to/disc.cue</c>. The path is kept in
    /// the settings, so later runs can leave it out.
    /// </summary>
    public static int Main(string[] args)
    {
        var cuePath = args.Length > 0 ? args[0] : null;
        if (cuePath != null) Runtime.CdPath = cuePath;

        var memory = new PSMemory();
        memory.Io = new StandInIo(memory);
        Runtime.Mem = memory;
        Event.AddListener<RuntimeReadyEvent>(_ => Runtime.Gpu!.Drawing = new StandInDrawing());
        var window = new HeadlessWindow { Draw = WindowUi.Frame };
        Interrupts.Frame += window.Present;
        // The interrupt entry resumes inside the routine that set its jump buffer, which has no
        // table entry of its own: the handler it goes on to call is named here.
        Interrupts.Handler = SoTN_main.trapIntr;
        WindowUi.Start();
        PopupManager.Register(new UpdatePopup());
        _ = AutoUpdater.Start();
        RandoMenu.Register();
        GameLanguage.Register();
        RoomExtension.Register();
        TextureSourcesPatch.Register();
        Event.AddListener<OverlayLoadedEvent>(e => Console.WriteLine($"[overlay] {e.Name} loaded"));

        try
        {
            Entry.Run(memory, cuePath);
            return 0;
        }
        catch (DiscMissingException)
        {
            Console.Error.WriteLine("usage: Recompiled <path to the disc's .cue file>  (or set \"cd.path\" in settings.json)");
            return 2;
        }
    }
}
