using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_039DispatchTable : IOverlay {
    public string Name => "w0_039";
    /// <summary>
    /// The disc position where this module's image starts.
    /// </summary>
    public int LbaStart => 26540;
    public uint Base => 0x80170000;
    /// <summary>
    /// 0x3000 is 12288 bytes, so the module spans 0x80170000 through 0x80172FFF.
    /// </summary>
    public uint Size => 0x3000;

    /// <summary>
    /// Keys are absolute original addresses, all inside Base to Base+Size. A duplicate key makes
    /// the initializer throw when the table is built.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
{0x80170DEC, SoTN_w0_039.DestroyEntity_w0_039},
{0x80170E58, SoTN_w0_039.LoadWeaponPalette_w0_039},
{0x80170EF0, SoTN_w0_039.SetSpriteBank1_w0_039},
{0x80170F18, SoTN_w0_039.SetSpriteBank2_w0_039},
{0x80170F40, SoTN_w0_039.SetWeaponAnimation_w0_039},
{0x80170F68, SoTN_w0_039.DecelerateX_w0_039},
{0x80170FB0, SoTN_w0_039.DecelerateY_w0_039},
{0x80170FF8, SoTN_w0_039.SetSpeedX_w0_039},
{0x80171020, SoTN_w0_039.DestroyEntityWeapon_w0_039},
{0x80171090, SoTN_w0_039.SetWeaponProperties_w0_039},
{0x8017118C, SoTN_w0_039.EntityWeaponAttack_w0_039},
{0x801713E8, SoTN_w0_039.func_ptr_80170004_w0_039},
{0x801719C0, SoTN_w0_039.func_ptr_80170008_w0_039},
{0x801719C8, SoTN_w0_039.func_ptr_8017000C_w0_039},
{0x801719D0, SoTN_w0_039.func_ptr_80170010_w0_039},
{0x801719D8, SoTN_w0_039.func_ptr_80170014_w0_039},
{0x801719E0, SoTN_w0_039.GetWeaponId_w0_039},
{0x801719E8, SoTN_w0_039.EntityWeaponShieldSpell_w0_039},
{0x801719F0, SoTN_w0_039.func_ptr_80170024_w0_039},
{0x801719F8, SoTN_w0_039.func_ptr_80170028_w0_039},
{0x80171A00, SoTN_w0_039.WeaponUnused2C_w0_039},
{0x80171A08, SoTN_w0_039.WeaponUnused30_w0_039},
{0x80171A10, SoTN_w0_039.WeaponUnused34_w0_039},
{0x80171A18, SoTN_w0_039.WeaponUnused38_w0_039},
{0x80171A20, SoTN_w0_039.WeaponUnused3C_w0_039}
    };
}
