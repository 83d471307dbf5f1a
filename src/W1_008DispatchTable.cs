/*
 * Describes the w1_008 overlay to the runtime through IOverlay: a fixed name, start value, base
 * address and size, plus a table mapping guest addresses inside the overlay to the C# methods that
 * run the code there. A caller holding a target address looks it up in Functions and invokes the
 * method with the current CPU context and memory. Every property returns a constant or the one
 * table built when the instance is created.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_008DispatchTable : IOverlay
{
    public string Name => "w1_008";
    public int LbaStart => 26932;
    /// <summary>
    /// Base plus Size gives the exclusive end 0x80180000, and every key in Functions falls inside
    /// it; for example, 0x8017DB4C sits at offset 0xB4C.
    /// </summary>
    public uint Base => 0x8017D000u;
    public uint Size => 0x3000u;

    /// <summary>
    /// The keys are distinct, so each address has exactly one handler, and an address not listed
    /// has no entry at all.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017DB4Cu] = SoTN_w1_008.DestroyEntity_w1_008,
            [0x8017DBB8u] = SoTN_w1_008.LoadWeaponPalette_w1_008,
            [0x8017DC50u] = SoTN_w1_008.SetSpriteBank1_w1_008,
            [0x8017DC78u] = SoTN_w1_008.SetSpriteBank2_w1_008,
            [0x8017DCA0u] = SoTN_w1_008.SetWeaponAnimation_w1_008,
            [0x8017DCC8u] = SoTN_w1_008.DecelerateX_w1_008,
            [0x8017DD10u] = SoTN_w1_008.DecelerateY_w1_008,
            [0x8017DD58u] = SoTN_w1_008.SetSpeedX_w1_008,
            [0x8017DD80u] = SoTN_w1_008.DestroyEntityWeapon_w1_008,
            [0x8017DDF0u] = SoTN_w1_008.SetWeaponProperties_w1_008,
            [0x8017DEECu] = SoTN_w1_008.EntityWeaponAttack_w1_008,
            [0x8017E2FCu] = SoTN_w1_008.func_ptr_80170004_w1_008,
            [0x8017E304u] = SoTN_w1_008.func_ptr_80170008_w1_008,
            [0x8017E30Cu] = SoTN_w1_008.func_ptr_8017000C_w1_008,
            [0x8017E314u] = SoTN_w1_008.func_ptr_80170010_w1_008,
            [0x8017E31Cu] = SoTN_w1_008.func_ptr_80170014_w1_008,
            [0x8017E324u] = SoTN_w1_008.GetWeaponId_w1_008,
            [0x8017E32Cu] = SoTN_w1_008.EntityWeaponShieldSpell_w1_008,
            [0x8017EF40u] = SoTN_w1_008.func_ptr_80170024_w1_008,
            [0x8017EF48u] = SoTN_w1_008.func_ptr_80170028_w1_008,
            [0x8017EF50u] = SoTN_w1_008.WeaponUnused2C_w1_008,
            [0x8017EF58u] = SoTN_w1_008.WeaponUnused30_w1_008,
            [0x8017EF60u] = SoTN_w1_008.WeaponUnused34_w1_008,
            [0x8017EF68u] = SoTN_w1_008.WeaponUnused38_w1_008,
            [0x8017EF70u] = SoTN_w1_008.WeaponUnused3C_w1_008,
        };
}
