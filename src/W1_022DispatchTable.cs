/*
 * Maps entry addresses inside the "w1_022" overlay to C# handlers that take a CPU context and
 * memory, so a dispatcher holding this IOverlay can run the handler for an address in place of the
 * code at that address.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_w1_022;

namespace Recompiled;

public sealed class W1_022DispatchTable : IOverlay
{
    public string Name => "w1_022";
    public int LbaStart => 27128;
    public uint Base => 0x8017D000;
    /// <summary>
    /// 12288 bytes is 0x3000, so the overlay spans 0x8017D000 up to but excluding 0x80180000.
    /// </summary>
    public uint Size => 12288;

    /// <summary>
    /// Keys are absolute addresses, not offsets from Base; for example, 0x8017D814 lies 0x814 bytes
    /// past Base, and every key here falls inside the Base-plus-Size span.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017D814] = DestroyEntity_w1_022,
        [0x8017D880] = LoadWeaponPalette_w1_022,
        [0x8017D918] = SetSpriteBank1_w1_022,
        [0x8017D940] = SetSpriteBank2_w1_022,
        [0x8017D968] = SetWeaponAnimation_w1_022,
        [0x8017D990] = DecelerateX_w1_022,
        [0x8017D9D8] = DecelerateY_w1_022,
        [0x8017DA20] = SetSpeedX_w1_022,
        [0x8017DA48] = DestroyEntityWeapon_w1_022,
        [0x8017DAB8] = SetWeaponProperties_w1_022,
        [0x8017DBB4] = EntityWeaponAttack_w1_022,
        [0x8017DDB0] = func_ptr_80170004_w1_022,
        [0x8017DF18] = func_ptr_80170008_w1_022,
        [0x8017DF20] = func_ptr_8017000C_w1_022,
        [0x8017DF28] = func_ptr_80170010_w1_022,
        [0x8017DF30] = func_ptr_80170014_w1_022,
        [0x8017DF38] = GetWeaponId_w1_022,
        [0x8017DF40] = EntityWeaponShieldSpell_w1_022,
        [0x8017DF48] = func_ptr_80170024_w1_022,
        [0x8017DF50] = func_ptr_80170028_w1_022,
        [0x8017DF58] = WeaponUnused2C_w1_022,
        [0x8017DF60] = WeaponUnused30_w1_022,
        [0x8017DF68] = WeaponUnused34_w1_022,
        [0x8017DF70] = WeaponUnused38_w1_022,
        [0x8017DF78] = WeaponUnused3C_w1_022,
    };
}
