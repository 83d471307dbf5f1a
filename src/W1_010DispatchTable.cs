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
        /// With Size this spans 0x80180000 to 0x80182FFF, so every key in Functions must fall in
        /// that range; the highest is 0x80182C14.
        /// </summary>
        public uint Base => 0x80180000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// Keys are absolute entry addresses, not offsets: 0x80180CC0 is offset 0xCC0 from Base.
        /// The indexer initializer makes a repeated key silently replace the earlier entry instead
        /// of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, System.Action<CpuContext, IMemory>>
            {
                [0x80180CC0] = SoTN_w1_010.DestroyEntity_w1_010,
                [0x80180D2C] = SoTN_w1_010.LoadWeaponPalette_w1_010,
                [0x80180DC4] = SoTN_w1_010.SetSpriteBank1_w1_010,
                [0x80180DEC] = SoTN_w1_010.SetSpriteBank2_w1_010,
                [0x80180E14] = SoTN_w1_010.SetWeaponAnimation_w1_010,
                [0x80180E3C] = SoTN_w1_010.DecelerateX_w1_010,
                [0x80180E84] = SoTN_w1_010.DecelerateY_w1_010,
                [0x80180ECC] = SoTN_w1_010.SetSpeedX_w1_010,
                [0x80180EF4] = SoTN_w1_010.DestroyEntityWeapon_w1_010,
                [0x80180F64] = SoTN_w1_010.SetWeaponProperties_w1_010,
                [0x80181060] = SoTN_w1_010.DebugShowWaitInfo_w1_010,
                [0x80181100] = SoTN_w1_010.DebugInputWait_w1_010,
                [0x80181164] = SoTN_w1_010.EntityWeaponAttack_w1_010,
                [0x801815E4] = SoTN_w1_010.func_ptr_80170004_w1_010,
                [0x801816FC] = SoTN_w1_010.func_ptr_80170008_w1_010,
                [0x80181704] = SoTN_w1_010.func_ptr_8017000C_w1_010,
                [0x8018170C] = SoTN_w1_010.func_ptr_80170010_w1_010,
                [0x80181714] = SoTN_w1_010.func_ptr_80170014_w1_010,
                [0x8018171C] = SoTN_w1_010.GetWeaponId_w1_010,
                [0x80181724] = SoTN_w1_010.EntityWeaponShieldSpell_w1_010,
                [0x801822E0] = SoTN_w1_010.func_ptr_80170024_w1_010,
                [0x80182BEC] = SoTN_w1_010.func_ptr_80170028_w1_010,
                [0x80182BF4] = SoTN_w1_010.WeaponUnused2C_w1_010,
                [0x80182BFC] = SoTN_w1_010.WeaponUnused30_w1_010,
                [0x80182C04] = SoTN_w1_010.WeaponUnused34_w1_010,
                [0x80182C0C] = SoTN_w1_010.WeaponUnused38_w1_010,
                [0x80182C14] = SoTN_w1_010.WeaponUnused3C_w1_010,
            };
    }
}
