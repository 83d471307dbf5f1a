/*
 * Describes one overlay through the IOverlay members: a name, an LbaStart value, a base address
 * with a byte size, and a table mapping addresses inside that range to static handler methods that
 * take a CpuContext and an IMemory. Every value is fixed when an instance is built, and no member
 * changes afterwards.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS8019

namespace Recompiled {
  /// <summary>
  /// Sealed and holds only get-only properties.
  /// </summary>
  public sealed class W0_054DispatchTable : IOverlay {
    public string Name { get; } = "w0_054";
    public int LbaStart { get; } = 26750;
    public uint Base { get; } = 0x8017A000u;
    /// <summary>
    /// With Base 0x8017A000 and Size 0x3000, the range ends at 0x8017D000 exclusive, and every key
    /// below (0x8017AF0C to 0x8017B8F0) falls inside it.
    /// </summary>
    public uint Size { get; } = 0x3000u;
    /// <summary>
    /// Entries use indexer assignment, so a repeated address would silently replace the earlier
    /// handler instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>() {
      [0x8017AF0Cu] = SoTN_w0_054.DestroyEntity_w0_054,
      [0x8017AF78u] = SoTN_w0_054.LoadWeaponPalette_w0_054,
      [0x8017B010u] = SoTN_w0_054.SetSpriteBank1_w0_054,
      [0x8017B038u] = SoTN_w0_054.SetSpriteBank2_w0_054,
      [0x8017B060u] = SoTN_w0_054.SetWeaponAnimation_w0_054,
      [0x8017B088u] = SoTN_w0_054.DecelerateX_w0_054,
      [0x8017B0D0u] = SoTN_w0_054.DecelerateY_w0_054,
      [0x8017B118u] = SoTN_w0_054.SetSpeedX_w0_054,
      [0x8017B140u] = SoTN_w0_054.DestroyEntityWeapon_w0_054,
      [0x8017B1B0u] = SoTN_w0_054.SetWeaponProperties_w0_054,
      [0x8017B2ACu] = SoTN_w0_054.EntityWeaponAttack_w0_054,
      [0x8017B888u] = SoTN_w0_054.func_ptr_80170004_w0_054,
      [0x8017B890u] = SoTN_w0_054.func_ptr_80170008_w0_054,
      [0x8017B898u] = SoTN_w0_054.func_ptr_8017000C_w0_054,
      [0x8017B8A0u] = SoTN_w0_054.func_ptr_80170010_w0_054,
      [0x8017B8A8u] = SoTN_w0_054.func_ptr_80170014_w0_054,
      [0x8017B8B0u] = SoTN_w0_054.GetWeaponId_w0_054,
      [0x8017B8B8u] = SoTN_w0_054.EntityWeaponShieldSpell_w0_054,
      [0x8017B8C0u] = SoTN_w0_054.func_ptr_80170024_w0_054,
      [0x8017B8C8u] = SoTN_w0_054.func_ptr_80170028_w0_054,
      [0x8017B8D0u] = SoTN_w0_054.WeaponUnused2C_w0_054,
      [0x8017B8D8u] = SoTN_w0_054.WeaponUnused30_w0_054,
      [0x8017B8E0u] = SoTN_w0_054.WeaponUnused34_w0_054,
      [0x8017B8E8u] = SoTN_w0_054.WeaponUnused38_w0_054,
      [0x8017B8F0u] = SoTN_w0_054.WeaponUnused3C_w0_054
    };
  }
}
