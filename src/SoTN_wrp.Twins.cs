using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_wrp
    {
        /// <summary>Same routine as <see cref="SoTN_cen.CollectDummy_cen"/>.</summary>
        public static void CollectDummy_wrp(CpuContext c, IMemory m) => SoTN_cen.CollectDummy_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectHeartVessel_cen"/>.</summary>
        public static void CollectHeartVessel_wrp(CpuContext c, IMemory m) => SoTN_cen.CollectHeartVessel_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectLifeVessel_cen"/>.</summary>
        public static void CollectLifeVessel_wrp(CpuContext c, IMemory m) => SoTN_cen.CollectLifeVessel_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkCollisionFunc4_cen"/>.</summary>
        public static void UnkCollisionFunc4_wrp(CpuContext c, IMemory m) => SoTN_cen.UnkCollisionFunc4_cen(c, m);
    }
}
