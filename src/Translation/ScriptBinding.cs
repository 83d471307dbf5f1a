/*
 * Immutable record holding an overlay name, a kind, an address and a byte array.
 */
namespace Recompiled.Translation;
internal sealed record ScriptBinding(string Overlay,string Kind,uint Address,byte[] Original);
