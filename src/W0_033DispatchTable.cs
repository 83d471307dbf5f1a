/*
 * Describes one overlay to the runtime: its name, starting block, the guest memory range it
 * occupies, and the handler that runs for each entry address inside it. A caller with a guest
 * address can look it up in Functions and run the matching action with the CPU context and memory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_033DispatchTable : IOverlay
{
    /// <summary>
    /// Matches the suffix on every handler method name in the table below.
    /// </summary>
    public string Name => "w0_033";
    public int LbaStart => 26456;
    /// <summary>
    /// The first Functions key, 0x8017AC58, lies 0xC58 bytes above this address.
    /// </summary>
    public uint Base => 0x8017A000u;
    /// <summary>
    /// The overlay spans Base up to Base + Size, exclusive: 0x8017A000 + 0x3000 = 0x8017D000. Every
    /// Functions key, 0x8017AC58 through 0x8017B2C0, must stay inside it.
    /// </summary>
    public uint Size => 0x3000u;

    /// <summary>
    /// Keys are absolute guest addresses, not offsets from Base. From 0x8017B258 onward, entries
    /// sit 8 bytes apart. The table is built once per instance and exposed only through a read-only
    /// interface. Looking up an unlisted address with the indexer throws KeyNotFoundException,
    /// while TryGetValue returns false.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017AC58u] = SoTN_w0_033.DestroyEntity_w0_033,
        [0x8017ACC4u] = SoTN_w0_033.LoadWeaponPalette_w0_033,
        [0x8017AD5Cu] = SoTN_w0_033.SetSpriteBank1_w0_033,
        [0x8017AD84u] = SoTN_w0_033.SetSpriteBank2_w0_033,
        [0x8017ADACu] = SoTN_w0_033.SetWeaponAnimation_w0_033,
        [0x8017ADD4u] = SoTN_w0_033.DecelerateX_w0_033,
        [0x8017AE1Cu] = SoTN_w0_033.DecelerateY_w0_033,
        [0x8017AE64u] = SoTN_w0_033.SetSpeedX_w0_033,
        [0x8017AE8Cu] = SoTN_w0_033.DestroyEntityWeapon_w0_033,
        [0x8017AEFCu] = SoTN_w0_033.SetWeaponProperties_w0_033,
        [0x8017AFF8u] = SoTN_w0_033.EntityWeaponAttack_w0_033,
        [0x8017B258u] = SoTN_w0_033.func_ptr_80170004_w0_033,
        [0x8017B260u] = SoTN_w0_033.func_ptr_80170008_w0_033,
        [0x8017B268u] = SoTN_w0_033.func_ptr_8017000C_w0_033,
        [0x8017B270u] = SoTN_w0_033.func_ptr_80170010_w0_033,
        [0x8017B278u] = SoTN_w0_033.func_ptr_80170014_w0_033,
        [0x8017B280u] = SoTN_w0_033.GetWeaponId_w0_033,
        [0x8017B288u] = SoTN_w0_033.EntityWeaponShieldSpell_w0_033,
        [0x8017B290u] = SoTN_w0_033.func_ptr_80170024_w0_033,
        [0x8017B298u] = SoTN_w0_033.func_ptr_80170028_w0_033,
        [0x8017B2A0u] = SoTN_w0_033.WeaponUnused2C_w0_033,
        [0x8017B2A8u] = SoTN_w0_033.WeaponUnused30_w0_033,
        [0x8017B2B0u] = SoTN_w0_033.WeaponUnused34_w0_033,
        [0x8017B2B8u] = SoTN_w0_033.WeaponUnused38_w0_033,
        [0x8017B2C0u] = SoTN_w0_033.WeaponUnused3C_w0_033,
    };

}
