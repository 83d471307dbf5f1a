namespace ZalriVel.Runtime.Modding;

/// <summary>A mod: a class the loader creates once and loads after every overlay is registered.</summary>
public interface IMod
{
    void OnLoad();
    void OnUnload();

    /// <summary>The mod's own settings page; a mod without settings draws nothing.</summary>
    void DrawSettings() { }
}

/// <summary>A loaded mod: its id, the folder it comes from (null when it has none) and the instance.</summary>
public sealed record LoadedMod(string Id, string? SourcePath, IMod Mod);
