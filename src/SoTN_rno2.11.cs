namespace Recompiled;

public static partial class SoTN_rno2 {
}
