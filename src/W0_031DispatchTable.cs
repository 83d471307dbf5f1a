/*
 * Describes one loadable code overlay, "w0_031", to the runtime through IOverlay: its name, start
 * position, load address, byte size and a table of entry points. The table maps absolute entry
 * addresses to C# handlers that take the CPU context and memory, so a caller holding a target
 * address can find and run the matching handler.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace Recompiled;

public sealed class W0_031DispatchTable : IOverlay
{
    public string Name => "w0_031";
    public int LbaStart => 26428;
    /// <summary>
    /// Base and Size span 0x8017A000 up to 0x8017D000; every table key falls inside that range,
    /// e.g. 0x8017A918 is 0x918 past Base.
    /// </summary>
    public uint Base => 0x8017A000;
    public uint Size => 0x3000;
    /// <summary>
    /// Keys are absolute addresses, not offsets from Base. Looking up an address absent from the
    /// table throws with the indexer, while TryGetValue returns false. From 0x8017AF18 onward the
    /// entries are 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>()
    {
        [0x8017A918] = SoTN_w0_031.DestroyEntity_w0_031,
        [0x8017A984] = SoTN_w0_031.LoadWeaponPalette_w0_031,
        [0x8017AA1C] = SoTN_w0_031.SetSpriteBank1_w0_031,
        [0x8017AA44] = SoTN_w0_031.SetSpriteBank2_w0_031,
        [0x8017AA6C] = SoTN_w0_031.SetWeaponAnimation_w0_031,
        [0x8017AA94] = SoTN_w0_031.DecelerateX_w0_031,
        [0x8017AADC] = SoTN_w0_031.DecelerateY_w0_031,
        [0x8017AB24] = SoTN_w0_031.SetSpeedX_w0_031,
        [0x8017AB4C] = SoTN_w0_031.DestroyEntityWeapon_w0_031,
        [0x8017ABBC] = SoTN_w0_031.SetWeaponProperties_w0_031,
        [0x8017ACB8] = SoTN_w0_031.EntityWeaponAttack_w0_031,
        [0x8017AF18] = SoTN_w0_031.func_ptr_80170004_w0_031,
        [0x8017AF20] = SoTN_w0_031.func_ptr_80170008_w0_031,
        [0x8017AF28] = SoTN_w0_031.func_ptr_8017000C_w0_031,
        [0x8017AF30] = SoTN_w0_031.func_ptr_80170010_w0_031,
        [0x8017AF38] = SoTN_w0_031.func_ptr_80170014_w0_031,
        [0x8017AF40] = SoTN_w0_031.GetWeaponId_w0_031,
        [0x8017AF48] = SoTN_w0_031.EntityWeaponShieldSpell_w0_031,
        [0x8017AF50] = SoTN_w0_031.func_ptr_80170024_w0_031,
        [0x8017AF58] = SoTN_w0_031.func_ptr_80170028_w0_031,
        [0x8017AF60] = SoTN_w0_031.WeaponUnused2C_w0_031,
        [0x8017AF68] = SoTN_w0_031.WeaponUnused30_w0_031,
        [0x8017AF70] = SoTN_w0_031.WeaponUnused34_w0_031,
        [0x8017AF78] = SoTN_w0_031.WeaponUnused38_w0_031,
        [0x8017AF80] = SoTN_w0_031.WeaponUnused3C_w0_031,
    };
}
