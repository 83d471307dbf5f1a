using System.Text.Json;

namespace Recompiled.Translation;

internal static partial class TranslationBindings
{
    /// <summary>
    /// The file beside the program that ties script ids to the disc's scripts ("scripts": id to
    /// overlay, kind, base, hex offset, loadOffset and originalHex), names each overlay's event base
    /// address ("events": overlay to hex address) and its entity names ("entities": overlay to
    /// [name, id] rows).
    /// </summary>
    internal const string FileName = "translation-bindings.json";

    /// <summary>
    /// Without the file every registry is empty: pack scripts are then unbound and placed at their
    /// overlay base as dialogue.
    /// </summary>
    static TranslationBindings()
    {
        var path = Path.Combine(AppContext.BaseDirectory, FileName);
        using var document = JsonDocument.Parse(File.Exists(path) ? File.ReadAllText(path) : """{"scripts":{},"events":{},"entities":{}}""");
        Root = document.RootElement.Clone();
    }
}
