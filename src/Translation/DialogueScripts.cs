/*
 * Assembles YAML dialogue scripts into bytecode and starts them on an overlay's cutscene entity.
 * Register compiles a script once and keeps its source so Reset can recompile every registration
 * from a new label counter. Play checks the overlay, sets up an entity slot, and calls the
 * cutscene handler while the _starting fields are set. During that call ResolveStart returns the
 * registered script's address in place of the one the handler would use. Whether the call succeeds
 * or throws, Play clears those fields and restores the two memory words it overwrote and the CPU
 * snapshot.
 */
using Sotn;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Text.Json;

namespace Recompiled.Translation;

/// <summary>Dialogue loaded from a registered YAML script.</summary>
public static class DialogueScripts
{
    /// <summary>
    /// Source text and absolute pack directory, kept so Reset can compile the script again.
    /// </summary>
    private sealed record Registration(string Yaml, string Directory);

    private static readonly Dictionary<string, Registration> Registrations = new(StringComparer.Ordinal);
    /// <summary>
    /// Next free text label. Compile passes it by ref into ScriptData.Compile and stores the
    /// advanced value, so labels keep counting across scripts.
    /// </summary>
    private static uint _nextLabel = TextPack.FirstLabel;
    /// <summary>
    /// Nonzero only while Play is calling the cutscene handler; the busy check and ResolveStart
    /// read it.
    /// </summary>
    private static uint _startingEntity;
    private static uint _startingScript;
    private static string? _startingOverlay;

    /// <summary>
    /// Recompiles every registered script in dictionary order from the given label, so addresses
    /// and labels can differ from the ones Register returned.
    /// </summary>
    internal static void Reset(uint nextLabel)
    {
        _nextLabel = nextLabel;
        foreach (var (id, registration) in Registrations)
            Compile(id, registration.Yaml, registration.Directory);
    }

    /// <summary>Registers and immediately assembles script YAML for the active overlay.</summary>
    /// <remarks>The pack directory's pack.json decodes {text:N}.</remarks>
    public static uint Register(string id, string scriptYaml, string packDirectory)
    {
        GameLanguage.EnsureLoaded();
        ArgumentException.ThrowIfNullOrWhiteSpace(id);
        // Rejects ids already registered here or already listed under "scripts" in the translation
        // bindings.
        if (Registrations.ContainsKey(id) || TranslationBindings.Root.GetProperty("scripts").TryGetProperty(id, out _))
            throw new ArgumentException($"Script already registered: {id}.", nameof(id));
        // Compile runs before Add, so a script that fails to compile is never registered.
        var address = Compile(id, scriptYaml, packDirectory);
        Registrations.Add(id, new Registration(scriptYaml, Path.GetFullPath(packDirectory)));
        return address;
    }

    private static uint Compile(string id, string yaml, string directory)
    {
        // Splits at the first colon only, so "st0:intro" gives overlay "st0". An id with no colon
        // yields one part equal to the whole id and is rejected, as is an empty overlay part such
        // as ":intro".
        var split = id.Split(':', 2);
        var overlayName = split[0];
        if (overlayName.Length == 0 || overlayName.Length == id.Length)
            throw new ArgumentException("Script IDs must be written as overlay:name.", nameof(id));
        var lines = ScriptYaml.Read(yaml, "script");
        var label = _nextLabel;
        // Compiles with kind "dialogue" at the 0x80180000 overlay base that Play's active-overlay
        // check also uses.
        var address = ScriptMemory.Register(ScriptData.Compile(id, overlayName.ToLowerInvariant(), "dialogue", lines, 0x80180000u, [], null, new TextCodec(directory), ref label));
        _nextLabel = label;
        return address;
    }

    /// <summary>Returns the KVM bytecode address for a registered script in an active overlay.</summary>
    /// <remarks>The address is stable while the matching overlay image is resident.</remarks>
    public static uint GetAddress(string id, string overlay, IMemory memory)
    {
        GameLanguage.EnsureLoaded();
        // Loads this overlay's compiled scripts into memory before the address is looked up.
        ScriptMemory.Activate(overlay, memory);
        return ScriptMemory.GetAddress(id, overlay);
    }

    /// <summary>Starts a raw YAML script as the retail character-dialogue entity.</summary>
    /// <exception cref="InvalidOperationException">Requested overlay is not active, another dialogue is active, or no entity is free.</exception>
    public static Entity Play(string id, string overlay)
    {
        var cpu = Runtime.Cpu ?? throw new InvalidOperationException("The game is not running.");
        var mem = Runtime.Mem ?? throw new InvalidOperationException("The game is not running.");
        overlay = overlay.ToLowerInvariant();
        switch (overlay)
        {
            case "st0": case "cen": case "lib": case "mar": case "no3": case "nz0":
                break;
            default:
                throw new NotSupportedException($"Overlay {overlay} does not use the standard dialogue entity.");
        }

        // Takes the last active overlay whose base is 0x80180000. If there is none, or it is a
        // different overlay, playback is refused.
        if (!string.Equals(Dispatcher.ActiveNames.LastOrDefault(name => Dispatcher.Overlays[name].Base == 0x80180000u),
            overlay, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException($"Overlay {overlay} is not active.");
        }

        // Single throws unless exactly one function of the overlay is named like
        // "NO3_EntityCutscene".
        var handler = Dispatcher.Overlays[overlay].Functions
            .Single(p => p.Value.Method.Name == overlay.ToUpperInvariant() + "_EntityCutscene").Key;
        // Refuses while another Play is mid-start or when any entity already runs this handler.
        if (_startingEntity != 0 || Entities.All().Any(entity => entity.Update == handler))
            throw new InvalidOperationException("A dialogue is already running.");
        // Scripts known only through Register are absent from the bindings and pass this check;
        // bound scripts must have kind "dialogue".
        if (TranslationBindings.Root.GetProperty("scripts").TryGetProperty(id, out var script) &&
            script.GetProperty("kind").GetString() != "dialogue")
        {
            throw new ArgumentException("Only dialogue scripts can be played as an entity.", nameof(id));
        }

        // All overlay images share virtual addresses, so capture their bytecode before advancing.
        var address = GetAddress(id, overlay, mem);
        // The handler runs on the live CPU, so registers are saved here and restored in finally.
        var snapshot = cpu.Snapshot();
        var previousPersistent = mem.ReadU32(0x8006C3B8u);
        var previousPauseOwner = mem.ReadU16(0x80097494u);
        try
        {
            var entity = Entities.GetFreeStage();
            if (!entity.IsValid) throw new InvalidOperationException("no free entity slot for the dialogue is avaialble");
            // Clears the slot before setting id, handler and flags, so no state from a previous
            // entity carries over.
            mem.ZeroRange(entity.Addr, Entity.Size);
            mem.WriteU16(entity.Addr + Layout.EntityId, (ushort)Engine.EntityIds.Prim);
            entity.Update = handler;
            entity.FlagBits = EntityFlags.KeepAliveOffCamera | EntityFlags.PosCameraLocked;
            _startingEntity = entity.Addr;
            _startingScript = address;
            _startingOverlay = overlay;
            // ResolveStart compares against the entity address written here while the handler
            // runs.
            mem.WriteU32(0x8006C3B8u, entity.Addr);
            mem.WriteU16(0x80097494u, 0);
            cpu.A0 = entity.Addr;
            Dispatcher.Call(cpu, mem, handler);
            // A step still at zero means the handler did not get past setup, so the slot is
            // cleared and the call fails.
            if (entity.Step == 0)
            {
                mem.ZeroRange(entity.Addr, Entity.Size);
                throw new InvalidOperationException("couldnt allocate the dialogue prims.");
            }
            return entity;
        }
        finally
        {
            // Once cleared, ResolveStart passes original addresses through again.
            _startingEntity = _startingScript = 0;
            _startingOverlay = null;
            mem.WriteU32(0x8006C3B8u, previousPersistent);
            mem.WriteU16(0x80097494u, previousPauseOwner);
            cpu.Restore(ref snapshot);
        }
    }

    internal static uint ResolveStart(string overlay, uint original, IMemory memory)
    {
        // Substitutes the script only for the overlay being started, and only while this address
        // still holds the entity Play wrote; otherwise the caller's address is kept. The overlay
        // comparison is ordinal and case-sensitive, and Play lowercases its name.
        if (_startingOverlay == overlay && _startingEntity != 0 && memory.ReadU32(0x8006C3B8u) == _startingEntity)
            return _startingScript;
        return original;
    }
}
