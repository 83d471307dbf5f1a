/*
 * Registers a memory overlay with the dispatch runtime: its name, starting logical block, load
 * address and size, plus a table mapping absolute entry addresses to C# handlers that take a CPU
 * context and memory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_039DispatchTable : IOverlay {
    public string Name => "w0_039";
    public int LbaStart => 26540;
    /// <summary>
    /// Entry addresses below are absolute, so each handler's offset into the module is its key
    /// minus this base; for example, 0x8017B9E0 minus 0x8017A000 gives 0x19E0.
    /// </summary>
    public uint Base => 0x8017A000;
    /// <summary>
    /// 0x3000 is 12288 bytes, so the module spans 0x8017A000 through 0x8017CFFF.
    /// </summary>
    public uint Size => 0x3000;

    /// <summary>
    /// Every key lies inside Base to Base plus Size. From 0x8017B9C0 to 0x8017BA20 the entries sit
    /// only 8 bytes apart. Lookups are by exact address, so an address between entries matches
    /// nothing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
{0x8017ADEC, SoTN_w0_039.DestroyEntity_w0_039},
{0x8017AE58, SoTN_w0_039.LoadWeaponPalette_w0_039},
{0x8017AEF0, SoTN_w0_039.SetSpriteBank1_w0_039},
{0x8017AF18, SoTN_w0_039.SetSpriteBank2_w0_039},
{0x8017AF40, SoTN_w0_039.SetWeaponAnimation_w0_039},
{0x8017AF68, SoTN_w0_039.DecelerateX_w0_039},
{0x8017AFB0, SoTN_w0_039.DecelerateY_w0_039},
{0x8017AFF8, SoTN_w0_039.SetSpeedX_w0_039},
{0x8017B020, SoTN_w0_039.DestroyEntityWeapon_w0_039},
{0x8017B090, SoTN_w0_039.SetWeaponProperties_w0_039},
{0x8017B18C, SoTN_w0_039.EntityWeaponAttack_w0_039},
{0x8017B3E8, SoTN_w0_039.func_ptr_80170004_w0_039},
{0x8017B9C0, SoTN_w0_039.func_ptr_80170008_w0_039},
{0x8017B9C8, SoTN_w0_039.func_ptr_8017000C_w0_039},
{0x8017B9D0, SoTN_w0_039.func_ptr_80170010_w0_039},
{0x8017B9D8, SoTN_w0_039.func_ptr_80170014_w0_039},
{0x8017B9E0, SoTN_w0_039.GetWeaponId_w0_039},
{0x8017B9E8, SoTN_w0_039.EntityWeaponShieldSpell_w0_039},
{0x8017B9F0, SoTN_w0_039.func_ptr_80170024_w0_039},
{0x8017B9F8, SoTN_w0_039.func_ptr_80170028_w0_039},
{0x8017BA00, SoTN_w0_039.WeaponUnused2C_w0_039},
{0x8017BA08, SoTN_w0_039.WeaponUnused30_w0_039},
{0x8017BA10, SoTN_w0_039.WeaponUnused34_w0_039},
{0x8017BA18, SoTN_w0_039.WeaponUnused38_w0_039},
{0x8017BA20, SoTN_w0_039.WeaponUnused3C_w0_039}
    };
}
