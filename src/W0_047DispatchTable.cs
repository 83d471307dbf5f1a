/*
 * Describes one loadable overlay to the runtime: its name, a start value, the guest memory window
 * it occupies, and a table that maps guest entry addresses to C# handlers. A caller can resolve a
 * jump target through Functions and invoke the handler with the current CPU context and memory.
 */
namespace Recompiled;

using Recompiled;

public sealed class W0_047DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "w0_047";
    public int LbaStart => 26652;
    /// <summary>
    /// Base plus Size spans 0x8017A000 up to, but not including, 0x8017D000, and every key in
    /// Functions lies inside that window.
    /// </summary>
    public uint Base => 0x8017A000;
    public uint Size => 0x00003000;

    /// <summary>
    /// Keys are absolute guest addresses, not offsets from Base. Index initializers use the
    /// dictionary setter, so a repeated key would silently overwrite the earlier entry rather than
    /// throw.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017A568] = SoTN_w0_047.DestroyEntity_w0_047,
        [0x8017A5D4] = SoTN_w0_047.LoadWeaponPalette_w0_047,
        [0x8017A66C] = SoTN_w0_047.SetSpriteBank1_w0_047,
        [0x8017A694] = SoTN_w0_047.SetSpriteBank2_w0_047,
        [0x8017A6BC] = SoTN_w0_047.SetWeaponAnimation_w0_047,
        [0x8017A6E4] = SoTN_w0_047.DecelerateX_w0_047,
        [0x8017A72C] = SoTN_w0_047.DecelerateY_w0_047,
        [0x8017A774] = SoTN_w0_047.SetSpeedX_w0_047,
        [0x8017A79C] = SoTN_w0_047.DestroyEntityWeapon_w0_047,
        [0x8017A7DC] = SoTN_w0_047.func_8017A7DC_w0_047,
        [0x8017A80C] = SoTN_w0_047.SetWeaponProperties_w0_047,
        [0x8017A908] = SoTN_w0_047.EntityWeaponAttack_w0_047,
        [0x8017B470] = SoTN_w0_047.func_ptr_80170004_w0_047,
        [0x8017B63C] = SoTN_w0_047.func_ptr_80170008_w0_047,
        [0x8017B644] = SoTN_w0_047.func_ptr_8017000C_w0_047,
        [0x8017B64C] = SoTN_w0_047.func_ptr_80170010_w0_047,
        [0x8017B654] = SoTN_w0_047.func_ptr_80170014_w0_047,
        [0x8017B65C] = SoTN_w0_047.GetWeaponId_w0_047,
        [0x8017B664] = SoTN_w0_047.EntityWeaponShieldSpell_w0_047,
        [0x8017B66C] = SoTN_w0_047.func_ptr_80170024_w0_047,
        [0x8017B674] = SoTN_w0_047.func_ptr_80170028_w0_047,
        [0x8017B67C] = SoTN_w0_047.WeaponUnused2C_w0_047,
        [0x8017B684] = SoTN_w0_047.WeaponUnused30_w0_047,
        [0x8017B68C] = SoTN_w0_047.WeaponUnused34_w0_047,
        [0x8017B694] = SoTN_w0_047.WeaponUnused38_w0_047,
        [0x8017B69C] = SoTN_w0_047.WeaponUnused3C_w0_047,
    };
}
