/*
 * Maps fixed addresses inside one memory window to C# handlers that each take a CpuContext and an
 * IMemory, and exposes that window's name, start block number, base address and size through
 * IOverlay. The table is built once, when the instance is created, and is only read after that.
 */
using System;
using System.Collections.Generic;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_037DispatchTable : IOverlay
{
    public string Name => "w1_037";
    public int LbaStart => 27338;
    /// <summary>
    /// With Size, this spans 0x8017D000 up to but not including 0x80180000, and every key in
    /// Functions lies inside that range.
    /// </summary>
    public uint Base => 0x8017D000;
    public uint Size => 0x3000;

    /// <summary>
    /// The indexer-style initializer means a repeated key would replace the earlier entry rather
    /// than throw. The same instance is returned on every get. From 0x8017EB84 on, the keys are
    /// spaced 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017D7C4] = SoTN_w1_037.DestroyEntity_w1_037,
            [0x8017D830] = SoTN_w1_037.LoadWeaponPalette_w1_037,
            [0x8017D8C8] = SoTN_w1_037.SetSpriteBank1_w1_037,
            [0x8017D8F0] = SoTN_w1_037.SetSpriteBank2_w1_037,
            [0x8017D918] = SoTN_w1_037.SetWeaponAnimation_w1_037,
            [0x8017D940] = SoTN_w1_037.DecelerateX_w1_037,
            [0x8017D988] = SoTN_w1_037.DecelerateY_w1_037,
            [0x8017D9D0] = SoTN_w1_037.SetSpeedX_w1_037,
            [0x8017D9F8] = SoTN_w1_037.DestroyEntityWeapon_w1_037,
            [0x8017DA68] = SoTN_w1_037.SetWeaponProperties_w1_037,
            [0x8017DB64] = SoTN_w1_037.EntityWeaponAttack_w1_037,
            [0x8017DDF8] = SoTN_w1_037.func_107000_8017ADF8_w1_037,
            [0x8017DEF0] = SoTN_w1_037.func_107000_8017AEF0_w1_037,
            [0x8017E0AC] = SoTN_w1_037.func_107000_8017B0AC_w1_037,
            [0x8017E268] = SoTN_w1_037.func_ptr_80170004_w1_037,
            [0x8017E83C] = SoTN_w1_037.func_ptr_80170008_w1_037,
            [0x8017EB84] = SoTN_w1_037.func_ptr_8017000C_w1_037,
            [0x8017EB8C] = SoTN_w1_037.func_ptr_80170010_w1_037,
            [0x8017EB94] = SoTN_w1_037.func_ptr_80170014_w1_037,
            [0x8017EB9C] = SoTN_w1_037.GetWeaponId_w1_037,
            [0x8017EBA4] = SoTN_w1_037.EntityWeaponShieldSpell_w1_037,
            [0x8017EBAC] = SoTN_w1_037.func_ptr_80170024_w1_037,
            [0x8017EBB4] = SoTN_w1_037.func_ptr_80170028_w1_037,
            [0x8017EBBC] = SoTN_w1_037.WeaponUnused2C_w1_037,
            [0x8017EBC4] = SoTN_w1_037.WeaponUnused30_w1_037,
            [0x8017EBCC] = SoTN_w1_037.WeaponUnused34_w1_037,
            [0x8017EBD4] = SoTN_w1_037.WeaponUnused38_w1_037,
            [0x8017EBDC] = SoTN_w1_037.WeaponUnused3C_w1_037,
        };
}
