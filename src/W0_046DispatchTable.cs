/*
 * Describes one overlay through the IOverlay members: a name, a starting LBA, a memory window and
 * an address-to-handler table. Each handler takes a CpuContext and an IMemory, so a caller holding
 * an address inside the window can look it up in Functions and run it.
 */
using System;
using System.Collections.Generic;
using Recompiled;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public sealed class W0_046DispatchTable : IOverlay
{
    public string Name => "w0_046";
    public int LbaStart => 26638;

    /// <summary>
    /// Base plus Size gives an end of 0x8017D000, and every key in Functions, from 0x8017AC64 to
    /// 0x8017BEB8, falls inside that window.
    /// </summary>
    public uint Base => 0x8017A000u;
    public uint Size => 0x00003000u;

    /// <summary>
    /// Built once per instance by an indexer initializer, so a repeated key would overwrite the
    /// earlier entry rather than throw. An address with no entry simply has no handler here.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017AC64u] = SoTN_w0_046.DestroyEntity_w0_046,
        [0x8017ACD0u] = SoTN_w0_046.LoadWeaponPalette_w0_046,
        [0x8017AD68u] = SoTN_w0_046.SetSpriteBank1_w0_046,
        [0x8017AD90u] = SoTN_w0_046.SetSpriteBank2_w0_046,
        [0x8017ADB8u] = SoTN_w0_046.SetWeaponAnimation_w0_046,
        [0x8017ADE0u] = SoTN_w0_046.DecelerateX_w0_046,
        [0x8017AE28u] = SoTN_w0_046.DecelerateY_w0_046,
        [0x8017AE70u] = SoTN_w0_046.SetSpeedX_w0_046,
        [0x8017AE98u] = SoTN_w0_046.DestroyEntityWeapon_w0_046,
        [0x8017AF08u] = SoTN_w0_046.SetWeaponProperties_w0_046,
        [0x8017B004u] = SoTN_w0_046.EntityWeaponAttack_w0_046,
        [0x8017B698u] = SoTN_w0_046.func_ptr_80170004_w0_046,
        [0x8017BE58u] = SoTN_w0_046.func_ptr_80170008_w0_046,
        [0x8017BE60u] = SoTN_w0_046.func_ptr_8017000C_w0_046,
        [0x8017BE68u] = SoTN_w0_046.func_ptr_80170010_w0_046,
        [0x8017BE70u] = SoTN_w0_046.func_ptr_80170014_w0_046,
        [0x8017BE78u] = SoTN_w0_046.GetWeaponId_w0_046,
        [0x8017BE80u] = SoTN_w0_046.EntityWeaponShieldSpell_w0_046,
        [0x8017BE88u] = SoTN_w0_046.func_ptr_80170024_w0_046,
        [0x8017BE90u] = SoTN_w0_046.func_ptr_80170028_w0_046,
        [0x8017BE98u] = SoTN_w0_046.WeaponUnused2C_w0_046,
        [0x8017BEA0u] = SoTN_w0_046.WeaponUnused30_w0_046,
        [0x8017BEA8u] = SoTN_w0_046.WeaponUnused34_w0_046,
        [0x8017BEB0u] = SoTN_w0_046.WeaponUnused38_w0_046,
        [0x8017BEB8u] = SoTN_w0_046.WeaponUnused3C_w0_046,
    };
}
