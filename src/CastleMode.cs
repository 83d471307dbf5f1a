/// <summary>
/// Three castle modes, with None as the zero default value.
/// </summary>
public enum CastleMode
{
    None = 0,
    Dark = 1,
    Dim = 2,
}
