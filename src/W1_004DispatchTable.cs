/*
 * Maps addresses inside one memory region to C# methods that each take a CpuContext and an
 * IMemory, so a caller holding an address can look up the matching method and run it. The region
 * metadata and the table are fixed values exposed through the IOverlay members.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_004DispatchTable : IOverlay
{
    /// <summary>
    /// Name, LbaStart, Base and Size are expression-bodied, so every read returns the same
    /// constant.
    /// </summary>
    public string Name => "w1_004";
    public int LbaStart => 26876;
    /// <summary>
    /// With Size, the region runs from 0x80170000 up to, but not including, 0x80173000; every key
    /// in Functions falls inside it, from 0x8017131C to 0x80171964.
    /// </summary>
    public uint Base => 0x80170000;
    public uint Size => 0x3000;

    /// <summary>
    /// Built once per instance by the property initializer and exposed only as a read-only
    /// dictionary. The indexer syntax would let a repeated key overwrite an earlier entry instead
    /// of throwing, but all 25 keys here are distinct.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } 
        = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017131C] = SoTN_w1_004.DestroyEntity_w1_004,
        [0x80171388] = SoTN_w1_004.LoadWeaponPalette_w1_004,
        [0x80171420] = SoTN_w1_004.SetSpriteBank1_w1_004,
        [0x80171448] = SoTN_w1_004.SetSpriteBank2_w1_004,
        [0x80171470] = SoTN_w1_004.SetWeaponAnimation_w1_004,
        [0x80171498] = SoTN_w1_004.DecelerateX_w1_004,
        [0x801714E0] = SoTN_w1_004.DecelerateY_w1_004,
        [0x80171528] = SoTN_w1_004.SetSpeedX_w1_004,
        [0x80171550] = SoTN_w1_004.DestroyEntityWeapon_w1_004,
        [0x801715C0] = SoTN_w1_004.SetWeaponProperties_w1_004,
        [0x801716BC] = SoTN_w1_004.EntityWeaponAttack_w1_004,
        [0x801718FC] = SoTN_w1_004.func_ptr_80170004_w1_004,
        [0x80171904] = SoTN_w1_004.func_ptr_80170008_w1_004,
        [0x8017190C] = SoTN_w1_004.func_ptr_8017000C_w1_004,
        [0x80171914] = SoTN_w1_004.func_ptr_80170010_w1_004,
        [0x8017191C] = SoTN_w1_004.func_ptr_80170014_w1_004,
        [0x80171924] = SoTN_w1_004.GetWeaponId_w1_004,
        [0x8017192C] = SoTN_w1_004.EntityWeaponShieldSpell_w1_004,
        [0x80171934] = SoTN_w1_004.func_ptr_80170024_w1_004,
        [0x8017193C] = SoTN_w1_004.func_ptr_80170028_w1_004,
        [0x80171944] = SoTN_w1_004.WeaponUnused2C_w1_004,
        [0x8017194C] = SoTN_w1_004.WeaponUnused30_w1_004,
        [0x80171954] = SoTN_w1_004.WeaponUnused34_w1_004,
        [0x8017195C] = SoTN_w1_004.WeaponUnused38_w1_004,
        [0x80171964] = SoTN_w1_004.WeaponUnused3C_w1_004,
    };
}
