/*
 * Maps fixed entry addresses inside one overlay's memory range to C# handlers, so a dispatcher
 * holding a CpuContext and an IMemory can look up a called address and run its handler.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W0_035DispatchTable : IOverlay
{
    public string Name => "w0_035";
    public int    LbaStart => 26484;
    /// <summary>
    /// Base and Size together cover 0x8017A000 up to, but not including, 0x8017D000, which is
    /// 0x3000 or 12288 bytes.
    /// </summary>
    public uint   Base => 0x8017A000;
    public uint   Size => 0x00003000;

    /// <summary>
    /// The dictionary is built once when the object is created and the same instance is returned on
    /// every read; all keys fall inside the Base and Size range, and an address without an entry
    /// has no handler here, so lookups should use TryGetValue or ContainsKey.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017A54C] = SoTN_w0_035.DestroyEntity_w0_035,
            [0x8017A5B8] = SoTN_w0_035.LoadWeaponPalette_w0_035,
            [0x8017A650] = SoTN_w0_035.SetSpriteBank1_w0_035,
            [0x8017A678] = SoTN_w0_035.SetSpriteBank2_w0_035,
            [0x8017A6A0] = SoTN_w0_035.SetWeaponAnimation_w0_035,
            [0x8017A6C8] = SoTN_w0_035.DecelerateX_w0_035,
            [0x8017A710] = SoTN_w0_035.DecelerateY_w0_035,
            [0x8017A758] = SoTN_w0_035.SetSpeedX_w0_035,
            [0x8017A780] = SoTN_w0_035.DestroyEntityWeapon_w0_035,
            [0x8017A7DC] = SoTN_w0_035.func_8017A7DC_w0_035,
            [0x8017A7F0] = SoTN_w0_035.SetWeaponProperties_w0_035,
            [0x8017A8EC] = SoTN_w0_035.EntityWeaponAttack_w0_035,
            [0x8017AB08] = SoTN_w0_035.func_ptr_80170004_w0_035,
            [0x8017AB10] = SoTN_w0_035.func_ptr_80170008_w0_035,
            [0x8017AB18] = SoTN_w0_035.func_ptr_8017000C_w0_035,
            [0x8017AB20] = SoTN_w0_035.func_ptr_80170010_w0_035,
            [0x8017AB28] = SoTN_w0_035.func_ptr_80170014_w0_035,
            [0x8017AB30] = SoTN_w0_035.GetWeaponId_w0_035,
            [0x8017AB38] = SoTN_w0_035.EntityWeaponShieldSpell_w0_035,
            [0x8017AB40] = SoTN_w0_035.func_ptr_80170024_w0_035,
            [0x8017AB48] = SoTN_w0_035.func_ptr_80170028_w0_035,
            [0x8017AB50] = SoTN_w0_035.WeaponUnused2C_w0_035,
            [0x8017AB58] = SoTN_w0_035.WeaponUnused30_w0_035,
            [0x8017AB60] = SoTN_w0_035.WeaponUnused34_w0_035,
            [0x8017AB68] = SoTN_w0_035.WeaponUnused38_w0_035,
            [0x8017AB70] = SoTN_w0_035.WeaponUnused3C_w0_035,
        };
}
