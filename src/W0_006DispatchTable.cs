/*
 * Describes overlay w0_006 as an IOverlay: its name, an LBA start, the address window it occupies,
 * and a fixed table mapping entry addresses inside that window to static handlers that take a CPU
 * context and memory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Recompiled;

public sealed class W0_006DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "w0_006";
    public int LbaStart => 0x65DE;   // 26078
    /// <summary>
    /// Base and Size span 0x8017A000 up to, but not including, 0x8017D000, and every key in
    /// Functions falls inside that span, from 0x8017AC54 to 0x8017B9B0.
    /// </summary>
    public uint Base => 0x8017A000;
    public uint Size => 0x3000;

    /// <summary>
    /// Each instance builds this dictionary once and exposes it read-only. A repeated key in the
    /// initializer would throw on construction. From 0x8017B958 on, entries sit 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {    // Dispatch entry
    { 0x8017AC54, SoTN_w0_006.DestroyEntity_w0_006
},
    { 0x8017ACC0, SoTN_w0_006.LoadWeaponPalette_w0_006 },
    { 0x8017AD58, SoTN_w0_006.SetSpriteBank1_w0_006 },
    { 0x8017AD80, SoTN_w0_006.SetSpriteBank2_w0_006 },
    { 0x8017ADA8, SoTN_w0_006.SetWeaponAnimation_w0_006 },
    { 0x8017ADD0, SoTN_w0_006.DecelerateX_w0_006 },
    { 0x8017AE18, SoTN_w0_006.DecelerateY_w0_006 },
    { 0x8017AE60, SoTN_w0_006.SetSpeedX_w0_006 },
    { 0x8017AE88, SoTN_w0_006.DestroyEntityWeapon_w0_006 },
    { 0x8017AEF8, SoTN_w0_006.SetWeaponProperties_w0_006 },
    { 0x8017AFF4, SoTN_w0_006.EntityWeaponAttack_w0_006 },
    { 0x8017B210, SoTN_w0_006.func_ptr_80170004_w0_006 },
    { 0x8017B6A0, SoTN_w0_006.func_2E000_8017B6A0_w0_006 },
    { 0x8017B798, SoTN_w0_006.func_ptr_80170008_w0_006 },
    { 0x8017B958, SoTN_w0_006.func_ptr_8017000C_w0_006 },
    { 0x8017B960, SoTN_w0_006.func_ptr_80170010_w0_006 },
    { 0x8017B968, SoTN_w0_006.func_ptr_80170014_w0_006 },
    { 0x8017B970, SoTN_w0_006.GetWeaponId_w0_006 },
    { 0x8017B978, SoTN_w0_006.EntityWeaponShieldSpell_w0_006 },
    { 0x8017B980, SoTN_w0_006.func_ptr_80170024_w0_006 },
    { 0x8017B988, SoTN_w0_006.func_ptr_80170028_w0_006 },
    { 0x8017B990, SoTN_w0_006.WeaponUnused2C_w0_006 },
    { 0x8017B998, SoTN_w0_006.WeaponUnused30_w0_006 },
    { 0x8017B9A0, SoTN_w0_006.WeaponUnused34_w0_006 },
    { 0x8017B9A8, SoTN_w0_006.WeaponUnused38_w0_006 },
    { 0x8017B9B0, SoTN_w0_006.WeaponUnused3C_w0_006 }
};
}
