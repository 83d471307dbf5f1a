/*
 * Describes one overlay and maps addresses inside it to handler delegates, each taking a
 * CpuContext and an IMemory. A caller can use the address it wants to run as the key into
 * Functions to get the handler. The name, LbaStart, Base and Size properties are fixed constants.
 */
namespace Recompiled;

public sealed class W1_029DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "w1_029";
    public int LbaStart => 27226;
    /// <summary>
    /// Base plus Size covers 0x8017D000 up to but not including 0x80180000, and every key in
    /// Functions falls in that range.
    /// </summary>
    public uint Base => 0x8017_D000u;
    public uint Size => 0x3000u;

    /// <summary>
    /// Keys are absolute addresses, not offsets from Base, so 0x8017DDD8 sits 0xDD8 into the
    /// overlay. The indexer-style initializer assigns entries, so a repeated key would overwrite
    /// the earlier entry rather than throw.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017DDD8u] = SoTN_w1_029.DestroyEntity_w1_029, // 8017DDD8
        [0x8017DE44u] = SoTN_w1_029.LoadWeaponPalette_w1_029, // 8017DE44
        [0x8017DEE8u] = SoTN_w1_029.SetSpriteBank1_w1_029, // 8017DEE8
        [0x8017DF10u] = SoTN_w1_029.SetSpriteBank2_w1_029, // 8017DF10
        [0x8017DF38u] = SoTN_w1_029.DecelerateX_w1_029, // 8017DF38
        [0x8017DF80u] = SoTN_w1_029.DecelerateY_w1_029, // 8017DF80
        [0x8017DFC8u] = SoTN_w1_029.SetSpeedX_w1_029, // 8017DFC8
        [0x8017DFF8u] = SoTN_w1_029.DestroyEntityWeapon_w1_029, // 8017DFF8
        [0x8017E06Cu] = SoTN_w1_029.SetWeaponProperties_w1_029, // 8017E06C
        [0x8017E168u] = SoTN_w1_029.EntityWeaponAttack_w1_029, // 8017E168
        [0x8017E650u] = SoTN_w1_029.func_ptr_80170004_w1_029, // 8017E650
        [0x8017E7E0u] = SoTN_w1_029.func_ptr_80170008_w1_029, // 8017E7E0
        [0x8017E7E8u] = SoTN_w1_029.func_ptr_8017000C_w1_029, // 8017E7E8
        [0x8017E7F0u] = SoTN_w1_029.func_ptr_80170010_w1_029, // 8017E7F0
        [0x8017E7F8u] = SoTN_w1_029.func_ptr_80170014_w1_029, // 8017E7F8
        [0x8017E800u] = SoTN_w1_029.GetWeaponId_w1_029, // 8017E800
        [0x8017E808u] = SoTN_w1_029.EntityWeaponShieldSpell_w1_029, // 8017E808
        [0x8017EE78u] = SoTN_w1_029.func_ptr_80170024_w1_029, // 8017EE78
        [0x8017F8C4u] = SoTN_w1_029.func_ptr_80170028_w1_029, // 8017F8C4
        [0x8017F978u] = SoTN_w1_029.WeaponUnused2C_w1_029, // 8017F978
        [0x8017F980u] = SoTN_w1_029.WeaponUnused30_w1_029, // 8017F980
        [0x8017F988u] = SoTN_w1_029.WeaponUnused34_w1_029, // 8017F988
        [0x8017F990u] = SoTN_w1_029.WeaponUnused38_w1_029, // 8017F990
        [0x8017F998u] = SoTN_w1_029.WeaponUnused3C_w1_029, // 8017F998
    };
}
