using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_lib
{
}
