/// <summary>One preset on this machine: its path under the library's root ('/'-separated), its shown name and its folder.</summary>
internal sealed record InstalledPreset(string Relative, string Name, string Folder);
