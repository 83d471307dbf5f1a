namespace Recompiled;

/// <summary>
/// Operations of the console's processor that the recompiled routines call by name.
/// </summary>
public static class OpHelpers
{
    /// <summary>Arithmetic shift right (SRA/SRAV): the sign bit fills the vacated bits.</summary>
    public static int ArithShiftR32(int value, int shift) => value >> shift;
}
