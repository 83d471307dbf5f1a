using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Collections.Generic;

namespace Recompiled
{
    /// <summary>
    /// Describes one overlay image and the routines the runtime can dispatch into while it is
    /// loaded.
    /// </summary>
    public sealed class W1_010DispatchTable : IOverlay
    {
        public string Name => "w1_010";
        public int LbaStart => 26960;
        /// <summary>
        /// With Size this spans 0x8017D000 to 0x8017FFFF, so every key in Functions must fall in
        /// that range; the highest is 0x8017FC14.
        /// </summary>
        public uint Base => 0x8017D000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// Keys are absolute entry addresses, not offsets: 0x8017DCC0 is offset 0xCC0 from Base.
        /// The indexer initializer makes a repeated key silently replace the earlier entry instead
        /// of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, System.Action<CpuContext, IMemory>>
            {
                [0x8017DCC0] = SoTN_w1_010.DestroyEntity_w1_010,
                [0x8017DD2C] = SoTN_w1_010.LoadWeaponPalette_w1_010,
                [0x8017DDC4] = SoTN_w1_010.SetSpriteBank1_w1_010,
                [0x8017DDEC] = SoTN_w1_010.SetSpriteBank2_w1_010,
                [0x8017DE14] = SoTN_w1_010.SetWeaponAnimation_w1_010,
                [0x8017DE3C] = SoTN_w1_010.DecelerateX_w1_010,
                [0x8017DE84] = SoTN_w1_010.DecelerateY_w1_010,
                [0x8017DECC] = SoTN_w1_010.SetSpeedX_w1_010,
                [0x8017DEF4] = SoTN_w1_010.DestroyEntityWeapon_w1_010,
                [0x8017DF64] = SoTN_w1_010.SetWeaponProperties_w1_010,
                [0x8017E060] = SoTN_w1_010.DebugShowWaitInfo_w1_010,
                [0x8017E100] = SoTN_w1_010.DebugInputWait_w1_010,
                [0x8017E164] = SoTN_w1_010.EntityWeaponAttack_w1_010,
                [0x8017E5E4] = SoTN_w1_010.func_ptr_80170004_w1_010,
                [0x8017E6FC] = SoTN_w1_010.func_ptr_80170008_w1_010,
                [0x8017E704] = SoTN_w1_010.func_ptr_8017000C_w1_010,
                [0x8017E70C] = SoTN_w1_010.func_ptr_80170010_w1_010,
                [0x8017E714] = SoTN_w1_010.func_ptr_80170014_w1_010,
                [0x8017E71C] = SoTN_w1_010.GetWeaponId_w1_010,
                [0x8017E724] = SoTN_w1_010.EntityWeaponShieldSpell_w1_010,
                [0x8017F2E0] = SoTN_w1_010.func_ptr_80170024_w1_010,
                [0x8017FBEC] = SoTN_w1_010.func_ptr_80170028_w1_010,
                [0x8017FBF4] = SoTN_w1_010.WeaponUnused2C_w1_010,
                [0x8017FBFC] = SoTN_w1_010.WeaponUnused30_w1_010,
                [0x8017FC04] = SoTN_w1_010.WeaponUnused34_w1_010,
                [0x8017FC0C] = SoTN_w1_010.WeaponUnused38_w1_010,
                [0x8017FC14] = SoTN_w1_010.WeaponUnused3C_w1_010,
            };
    }
}
