/*
 * Describes one loadable code overlay, named w0_005, to the runtime through IOverlay: its starting
 * logical block address, the guest address range it occupies, and a table that maps guest entry
 * addresses to the C# methods that stand in for them. Every member returns a fixed value set here,
 * and the table is built once per instance.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using i64 = System.Int64;
using u64 = System.UInt64;
using i32 = System.Int32;
using u32 = System.UInt32;
using i16 = System.Int16;
using u16 = System.UInt16;
using i8  = System.SByte;
using u8  = System.Byte;
using f32 = System.Single;
using f64 = System.Double;

namespace Recompiled;

public sealed class W0_005DispatchTable : IOverlay {
  public string Name     => "w0_005";
  public int    LbaStart => 0x65D0;
  /// <summary>
  /// Base plus Size gives the range 0x8017A000 up to 0x8017D000; every key in Functions falls
  /// inside it.
  /// </summary>
  public u32    Base     => 0x8017A000;
  public u32    Size     => 0x00003000;

  /// <summary>
  /// Keys are distinct guest addresses, and the indexer-style initializer would let a repeated key
  /// silently replace the earlier entry instead of throwing. From 0x8017B928 onward, entries sit 8
  /// bytes apart.
  /// </summary>
  public IReadOnlyDictionary<u32, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<u32, Action<CpuContext, IMemory>> {
    [0x8017B31C] = SoTN_w0_005.DestroyEntity_w0_005,
    [0x8017B388] = SoTN_w0_005.LoadWeaponPalette_w0_005,
    [0x8017B420] = SoTN_w0_005.SetSpriteBank1_w0_005,
    [0x8017B448] = SoTN_w0_005.SetSpriteBank2_w0_005,
    [0x8017B470] = SoTN_w0_005.SetWeaponAnimation_w0_005,
    [0x8017B498] = SoTN_w0_005.DecelerateX_w0_005,
    [0x8017B4E0] = SoTN_w0_005.DecelerateY_w0_005,
    [0x8017B528] = SoTN_w0_005.SetSpeedX_w0_005,
    [0x8017B550] = SoTN_w0_005.DestroyEntityWeapon_w0_005,
    [0x8017B5C0] = SoTN_w0_005.SetWeaponProperties_w0_005,
    [0x8017B6BC] = SoTN_w0_005.EntityWeaponAttack_w0_005,
    [0x8017B928] = SoTN_w0_005.func_ptr_80170004_w0_005,
    [0x8017B930] = SoTN_w0_005.func_ptr_80170008_w0_005,
    [0x8017B938] = SoTN_w0_005.func_ptr_8017000C_w0_005,
    [0x8017B940] = SoTN_w0_005.func_ptr_80170010_w0_005,
    [0x8017B948] = SoTN_w0_005.func_ptr_80170014_w0_005,
    [0x8017B950] = SoTN_w0_005.GetWeaponId_w0_005,
    [0x8017B958] = SoTN_w0_005.EntityWeaponShieldSpell_w0_005,
    [0x8017B960] = SoTN_w0_005.func_ptr_80170024_w0_005,
    [0x8017B968] = SoTN_w0_005.func_ptr_80170028_w0_005,
    [0x8017B970] = SoTN_w0_005.WeaponUnused2C_w0_005,
    [0x8017B978] = SoTN_w0_005.WeaponUnused30_w0_005,
    [0x8017B980] = SoTN_w0_005.WeaponUnused34_w0_005,
    [0x8017B988] = SoTN_w0_005.WeaponUnused38_w0_005,
    [0x8017B990] = SoTN_w0_005.WeaponUnused3C_w0_005
  };
}
