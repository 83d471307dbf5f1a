/*
 * Registers two entity handlers with the module. Each one is entered twice: under its numeric
 * address with a MipsFuncInfo that wraps the C# method, and under its name mapped to that same
 * address.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class Register
{
    static void Register_SoTN_cat_wrappers(RecompiledModule module)
    {
        module.Register(0x0187CE90u, new MipsFuncInfo("EntityCorpseweedProjectile_cat", SoTN_cat.EntityCorpseweedProjectile_cat, null, null, false));
        module.Register("EntityCorpseweedProjectile_cat", 0x0187CE90u);
        module.Register(0x01859B44u, new MipsFuncInfo("EntityBloodSkeleton_cat", SoTN_cat.EntityBloodSkeleton_cat, null, null, false));
        module.Register("EntityBloodSkeleton_cat", 0x01859B44u);
    }

}
