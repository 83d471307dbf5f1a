/*
 * Describes one overlay, w0_013, through IOverlay. It gives a fixed name, an LbaStart value, a
 * base address, a size, and a table that maps absolute addresses to the C# methods run for code at
 * those addresses. Every member returns a constant, and each instance builds its table once, when
 * it is constructed.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_013DispatchTable : IOverlay
{
    public string Name => "w0_013";
    public int LbaStart => 26176;
    public uint Base => 2149031936u; /* 0x8017A000 */
    /// <summary>
    /// Base 0x8017A000 plus Size 0x3000 gives 0x8017D000, so the overlay spans 0x8017A000 up to,
    /// but not including, 0x8017D000.
    /// </summary>
    public uint Size => 12288u; /* 0x3000 */

    /// <summary>
    /// Keys are absolute addresses, not offsets from Base, and every key falls within that span,
    /// from 0x8017A62C to 0x8017BC08. Because the initializer uses indexer assignment, a repeated
    /// key would silently replace the earlier entry instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>()
    {
        [2149033516u] = SoTN_w0_013.DestroyEntity_w0_013, /* 0x8017A62C */
        [2149033624u] = SoTN_w0_013.LoadWeaponPalette_w0_013, /* 0x8017A698 */
        [2149033776u] = SoTN_w0_013.SetSpriteBank1_w0_013, /* 0x8017A730 */
        [2149033816u] = SoTN_w0_013.SetSpriteBank2_w0_013, /* 0x8017A758 */
        [2149033856u] = SoTN_w0_013.SetWeaponAnimation_w0_013, /* 0x8017A780 */
        [2149033896u] = SoTN_w0_013.DecelerateX_w0_013, /* 0x8017A7A8 */
        [2149033948u] = SoTN_w0_013.func_8017A7DC_w0_013, /* 0x8017A7DC */
        [2149033968u] = SoTN_w0_013.DecelerateY_w0_013, /* 0x8017A7F0 */
        [2149034040u] = SoTN_w0_013.SetSpeedX_w0_013, /* 0x8017A838 */
        [2149034080u] = SoTN_w0_013.DestroyEntityWeapon_w0_013, /* 0x8017A860 */
        [2149034192u] = SoTN_w0_013.SetWeaponProperties_w0_013, /* 0x8017A8D0 */
        [2149034444u] = SoTN_w0_013.func_5F000_8017A9CC_w0_013, /* 0x8017A9CC */
        [2149034692u] = SoTN_w0_013.EntityWeaponAttack_w0_013, /* 0x8017AAC4 */
        [2149036360u] = SoTN_w0_013.func_ptr_80170004_w0_013, /* 0x8017B148 */
        [2149036608u] = SoTN_w0_013.func_ptr_80170008_w0_013, /* 0x8017B240 */
        [2149038420u] = SoTN_w0_013.func_ptr_8017000C_w0_013, /* 0x8017B954 */
        [2149039032u] = SoTN_w0_013.func_ptr_80170010_w0_013, /* 0x8017BBB8 */
        [2149039040u] = SoTN_w0_013.func_ptr_80170014_w0_013, /* 0x8017BBC0 */
        [2149039048u] = SoTN_w0_013.GetWeaponId_w0_013, /* 0x8017BBC8 */
        [2149039056u] = SoTN_w0_013.EntityWeaponShieldSpell_w0_013, /* 0x8017BBD0 */
        [2149039064u] = SoTN_w0_013.func_ptr_80170024_w0_013, /* 0x8017BBD8 */
        [2149039072u] = SoTN_w0_013.func_ptr_80170028_w0_013, /* 0x8017BBE0 */
        [2149039080u] = SoTN_w0_013.WeaponUnused2C_w0_013, /* 0x8017BBE8 */
        [2149039088u] = SoTN_w0_013.WeaponUnused30_w0_013, /* 0x8017BBF0 */
        [2149039096u] = SoTN_w0_013.WeaponUnused34_w0_013, /* 0x8017BBF8 */
        [2149039104u] = SoTN_w0_013.WeaponUnused38_w0_013, /* 0x8017BC00 */
        [2149039112u] = SoTN_w0_013.WeaponUnused3C_w0_013, /* 0x8017BC08 */
    };
}
