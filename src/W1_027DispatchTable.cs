/*
 * Ties one overlay to the runtime by giving its name, LBA start, base address, size and a
 * read-only map from absolute addresses to C# methods. Each method takes a CPU context and a
 * memory interface, so a caller holding a target address can look it up in Functions and run it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Collections.Generic;

namespace Recompiled;

public sealed class W1_027DispatchTable : IOverlay
{
    public string Name => "w1_027";
    public int LbaStart => 27198;
    /// <summary>
    /// Base plus Size ends at 0x80180000. Every key in Functions lies inside that range; for
    /// example, 0x8017DD54 is 0xD54 past Base.
    /// </summary>
    public uint Base => 0x8017D000;
    public uint Size => 0x3000;

    /// <summary>
    /// The keys are absolute addresses, not offsets from Base. The initializer assigns through the
    /// indexer, so a repeated key would silently replace the earlier method instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, System.Action<CpuContext, IMemory>>
        {
            [0x8017DD54] = SoTN_w1_027.DestroyEntity_w1_027,
            [0x8017DDC0] = SoTN_w1_027.LoadWeaponPalette_w1_027,
            [0x8017DE58] = SoTN_w1_027.SetSpriteBank1_w1_027,
            [0x8017DE80] = SoTN_w1_027.SetSpriteBank2_w1_027,
            [0x8017DEA8] = SoTN_w1_027.SetWeaponAnimation_w1_027,
            [0x8017DED0] = SoTN_w1_027.DecelerateX_w1_027,
            [0x8017DF18] = SoTN_w1_027.DecelerateY_w1_027,
            [0x8017DF60] = SoTN_w1_027.SetSpeedX_w1_027,
            [0x8017DF88] = SoTN_w1_027.DestroyEntityWeapon_w1_027,
            [0x8017DFF8] = SoTN_w1_027.SetWeaponProperties_w1_027,
            [0x8017E0F4] = SoTN_w1_027.DebugShowWaitInfo_w1_027,
            [0x8017E194] = SoTN_w1_027.DebugInputWait_w1_027,
            [0x8017E1F8] = SoTN_w1_027.EntityWeaponAttack_w1_027,
            [0x8017E608] = SoTN_w1_027.func_ptr_80170004_w1_027,
            [0x8017E610] = SoTN_w1_027.func_ptr_80170008_w1_027,
            [0x8017E618] = SoTN_w1_027.func_ptr_8017000C_w1_027,
            [0x8017E620] = SoTN_w1_027.func_ptr_80170010_w1_027,
            [0x8017E628] = SoTN_w1_027.func_ptr_80170014_w1_027,
            [0x8017E630] = SoTN_w1_027.GetWeaponId_w1_027,
            [0x8017E638] = SoTN_w1_027.EntityWeaponShieldSpell_w1_027,
            [0x8017EBA4] = SoTN_w1_027.func_ptr_80170024_w1_027,
            [0x8017F5B4] = SoTN_w1_027.func_ptr_80170028_w1_027,
            [0x8017F6AC] = SoTN_w1_027.WeaponUnused2C_w1_027,
            [0x8017F6B4] = SoTN_w1_027.WeaponUnused30_w1_027,
            [0x8017F6BC] = SoTN_w1_027.WeaponUnused34_w1_027,
            [0x8017F6C4] = SoTN_w1_027.WeaponUnused38_w1_027,
            [0x8017F6CC] = SoTN_w1_027.WeaponUnused3C_w1_027
        };
}
