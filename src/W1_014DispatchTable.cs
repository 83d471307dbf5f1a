/*
 * Registers one loadable code region with the runtime. The class reports a name, a start block, a
 * load address and a size. Functions maps each entry address in that region to a C# routine that
 * takes the CPU context and memory, so a lookup turns a guest call target into a direct method
 * call. The table is built once for each instance and is read-only after that.
 */
using System.Numerics;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_014DispatchTable : IOverlay
{
    public string Name => "w1_014";
    public int LbaStart => 27016;
    /// <summary>
    /// Base plus Size gives the end of the region: 0x8017D000 + 0x3000 = 0x80180000, and every key
    /// below falls between the two.
    /// </summary>
    public uint Base => 0x8017D000u;
    public uint Size => 0x00003000u;

    /// <summary>
    /// The index initializer assigns through the indexer, so a repeated address would quietly
    /// replace the earlier entry instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        // =====================================================================
        // Functions (0x8017D5BC - 0x8017E57C)
        // =====================================================================
        [0x8017D5BCu] = SoTN_w1_014.DestroyEntity_w1_014,
        [0x8017D5D4u] = SoTN_w1_014.func_8017D5D4_w1_014,
        [0x8017D628u] = SoTN_w1_014.LoadWeaponPalette_w1_014,
        [0x8017D6C0u] = SoTN_w1_014.SetSpriteBank1_w1_014,
        [0x8017D6E8u] = SoTN_w1_014.SetSpriteBank2_w1_014,
        [0x8017D710u] = SoTN_w1_014.SetWeaponAnimation_w1_014,
        [0x8017D738u] = SoTN_w1_014.DecelerateX_w1_014,
        [0x8017D780u] = SoTN_w1_014.DecelerateY_w1_014,
        [0x8017D7C8u] = SoTN_w1_014.SetSpeedX_w1_014,
        [0x8017D7F0u] = SoTN_w1_014.DestroyEntityWeapon_w1_014,
        [0x8017D860u] = SoTN_w1_014.SetWeaponProperties_w1_014,
        [0x8017D95Cu] = SoTN_w1_014.EntityWeaponAttack_w1_014,
        [0x8017E2C8u] = SoTN_w1_014.func_ptr_80170004_w1_014,
        [0x8017E51Cu] = SoTN_w1_014.func_ptr_80170008_w1_014,
        [0x8017E524u] = SoTN_w1_014.func_ptr_8017000C_w1_014,
        [0x8017E52Cu] = SoTN_w1_014.func_ptr_80170010_w1_014,
        [0x8017E534u] = SoTN_w1_014.func_ptr_80170014_w1_014,
        [0x8017E53Cu] = SoTN_w1_014.GetWeaponId_w1_014,
        [0x8017E544u] = SoTN_w1_014.EntityWeaponShieldSpell_w1_014,
        [0x8017E54Cu] = SoTN_w1_014.func_ptr_80170024_w1_014,
        [0x8017E554u] = SoTN_w1_014.func_ptr_80170028_w1_014,
        [0x8017E55Cu] = SoTN_w1_014.WeaponUnused2C_w1_014,
        [0x8017E564u] = SoTN_w1_014.WeaponUnused30_w1_014,
        [0x8017E56Cu] = SoTN_w1_014.WeaponUnused34_w1_014,
        [0x8017E574u] = SoTN_w1_014.WeaponUnused38_w1_014,
        [0x8017E57Cu] = SoTN_w1_014.WeaponUnused3C_w1_014,
    };
}
