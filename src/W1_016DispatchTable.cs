/*
 * Describes one overlay through IOverlay: a name, an LbaStart value, an address range given by
 * Base and Size, and a read-only table that maps each of 25 absolute addresses to a static method
 * taking a CpuContext and an IMemory.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using static ZalriVel.Runtime.Runtime;

namespace Recompiled;

public sealed class W1_016DispatchTable : IOverlay
{
    public string Name => "w1_016";
    
    public int LbaStart => 27044;

    /// <summary>
    /// Base and Size together span 0x8017D000 to 0x8017FFFF (0x8017D000 + 0x3000 - 1). Every key in
    /// Functions lies inside this span; the highest is 0x8017ED6C.
    /// </summary>
    public uint Base => 0x8017D000;
    /// <summary>
    /// 0x3000 is 12288 bytes; the highest key, 0x8017ED6C, sits 0x1D6C bytes above Base, so the
    /// table's entries fill only the lower part of the range.
    /// </summary>
    public uint Size => 0x00003000;

    /// <summary>
    /// Keys are full addresses, not offsets from Base. The indexer-style initializer would
    /// overwrite a repeated key rather than throw. Looking up an address with no entry through the
    /// indexer throws KeyNotFoundException. The last nine keys lie 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017D60C] = SoTN_w1_016.DestroyEntity_w1_016,
        [0x8017D678] = SoTN_w1_016.LoadWeaponPalette_w1_016,
        [0x8017D710] = SoTN_w1_016.SetSpriteBank1_w1_016,
        [0x8017D738] = SoTN_w1_016.SetSpriteBank2_w1_016,
        [0x8017D760] = SoTN_w1_016.SetWeaponAnimation_w1_016,
        [0x8017D788] = SoTN_w1_016.DecelerateX_w1_016,
        [0x8017D7D0] = SoTN_w1_016.DecelerateY_w1_016,
        [0x8017D818] = SoTN_w1_016.SetSpeedX_w1_016,
        [0x8017D840] = SoTN_w1_016.DestroyEntityWeapon_w1_016,
        [0x8017D8B0] = SoTN_w1_016.SetWeaponProperties_w1_016,
        [0x8017D9AC] = SoTN_w1_016.EntityWeaponAttack_w1_016,
        [0x8017DD90] = SoTN_w1_016.func_ptr_80170004_w1_016,
        [0x8017DEA0] = SoTN_w1_016.func_ptr_80170008_w1_016,
        [0x8017E234] = SoTN_w1_016.func_ptr_8017000C_w1_016,
        [0x8017E448] = SoTN_w1_016.func_ptr_80170010_w1_016,
        [0x8017E5C4] = SoTN_w1_016.func_ptr_80170014_w1_016,
        [0x8017ED2C] = SoTN_w1_016.GetWeaponId_w1_016,
        [0x8017ED34] = SoTN_w1_016.EntityWeaponShieldSpell_w1_016,
        [0x8017ED3C] = SoTN_w1_016.func_ptr_80170024_w1_016,
        [0x8017ED44] = SoTN_w1_016.func_ptr_80170028_w1_016,
        [0x8017ED4C] = SoTN_w1_016.WeaponUnused2C_w1_016,
        [0x8017ED54] = SoTN_w1_016.WeaponUnused30_w1_016,
        [0x8017ED5C] = SoTN_w1_016.WeaponUnused34_w1_016,
        [0x8017ED64] = SoTN_w1_016.WeaponUnused38_w1_016,
        [0x8017ED6C] = SoTN_w1_016.WeaponUnused3C_w1_016
    };
}
