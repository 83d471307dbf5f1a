/*
 * Describes one overlay to the runtime's dispatch layer through the IOverlay interface. It gives a
 * fixed name, a starting value, a base address and a byte size. It also holds a read-only table
 * that maps code addresses to static handlers in SoTN_w0_050, each taking a CpuContext and an
 * IMemory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// SkipLocalsInit drops the zero-initialisation of locals in this type's methods.
/// </summary>
[SkipLocalsInit]
public sealed class W0_050DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string               Name         => "w0_050";
    public int                  LbaStart     => 26694;
    /// <summary>
    /// Base plus Size gives the address span: 0x8017A000 + 0x3000 = 0x8017D000 is the exclusive
    /// end, and every key in Functions, up to 0x8017CBF0, lies inside it.
    /// </summary>
    public uint                 Base         => 0x8017A000;
    public uint                 Size         => 0x3000;
    /// <summary>
    /// Built once per instance by the property initializer and exposed only as read-only. Keys are
    /// set through the indexer, so a repeated address would silently replace the earlier handler
    /// instead of throwing. From 0x8017CBA8 onward, entries sit 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017B080] = SoTN_w0_050.DestroyEntity_w0_050,
        [0x8017B0EC] = SoTN_w0_050.LoadWeaponPalette_w0_050,
        [0x8017B184] = SoTN_w0_050.SetSpriteBank1_w0_050,
        [0x8017B1AC] = SoTN_w0_050.SetSpriteBank2_w0_050,
        [0x8017B1D4] = SoTN_w0_050.SetWeaponAnimation_w0_050,
        [0x8017B1FC] = SoTN_w0_050.DecelerateX_w0_050,
        [0x8017B244] = SoTN_w0_050.DecelerateY_w0_050,
        [0x8017B28C] = SoTN_w0_050.SetSpeedX_w0_050,
        [0x8017B2B4] = SoTN_w0_050.DestroyEntityWeapon_w0_050,
        [0x8017B324] = SoTN_w0_050.SetWeaponProperties_w0_050,
        [0x8017B420] = SoTN_w0_050.EntityWeaponAttack_w0_050,
        [0x8017B784] = SoTN_w0_050.func_162000_8017B784_w0_050,
        [0x8017B87C] = SoTN_w0_050.func_162000_8017B87C_w0_050,
        [0x8017BA38] = SoTN_w0_050.func_162000_8017BA38_w0_050,
        [0x8017BBF4] = SoTN_w0_050.func_ptr_80170004_w0_050,
        [0x8017BFDC] = SoTN_w0_050.func_ptr_80170008_w0_050,
        [0x8017C428] = SoTN_w0_050.func_ptr_8017000C_w0_050,
        [0x8017C50C] = SoTN_w0_050.func_8017C50C,
        [0x8017C5D4] = SoTN_w0_050.func_8017C5D4_w0_050,
        [0x8017C790] = SoTN_w0_050.func_ptr_80170010_w0_050,
        [0x8017CBA8] = SoTN_w0_050.func_ptr_80170014_w0_050,
        [0x8017CBB0] = SoTN_w0_050.GetWeaponId_w0_050,
        [0x8017CBB8] = SoTN_w0_050.EntityWeaponShieldSpell_w0_050,
        [0x8017CBC0] = SoTN_w0_050.func_ptr_80170024_w0_050,
        [0x8017CBC8] = SoTN_w0_050.func_ptr_80170028_w0_050,
        [0x8017CBD0] = SoTN_w0_050.WeaponUnused2C_w0_050,
        [0x8017CBD8] = SoTN_w0_050.WeaponUnused30_w0_050,
        [0x8017CBE0] = SoTN_w0_050.WeaponUnused34_w0_050,
        [0x8017CBE8] = SoTN_w0_050.WeaponUnused38_w0_050,
        [0x8017CBF0] = SoTN_w0_050.WeaponUnused3C_w0_050,
    };
}
