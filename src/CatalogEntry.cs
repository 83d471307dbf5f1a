/// <summary>One preset of the catalogue: its file, its shown name, its category and its folder.</summary>
internal sealed record CatalogEntry(string Path, string Name, string Category, string Folder);
