/*
 * Describes the overlay w1_000 as fixed values: a name, an LbaStart value, the address range it
 * occupies and a table that maps guest addresses to the C# methods run for them. Code holding it
 * through IOverlay can look up an address in Functions and call the method with the CPU context
 * and memory.
 */
using System;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using JetBrains.Annotations;
using System.Collections.Generic;

namespace Recompiled
{
    /// <summary>
    /// Tells JetBrains code analysis not to report this class as unused when nothing references it
    /// by name.
    /// </summary>
    [UsedImplicitly]
    public sealed class W1_000DispatchTable: IOverlay
    {
        public string Name => "w1_000";
        public int LbaStart => 26820;
        /// <summary>
        /// The range ends at Base + Size, so 0x8017D000 + 0x3000 = 0x80180000, and every key in
        /// Functions lies inside it.
        /// </summary>
        public uint Base => 0x8017D000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// Lookups match exact entry addresses only, not addresses inside a method's body.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>(){
[0x8017E0D4] = SoTN_w1_000.DestroyEntity_w1_000,
[0x8017E140] = SoTN_w1_000.LoadWeaponPalette_w1_000,
[0x8017E1D8] = SoTN_w1_000.SetSpriteBank1_w1_000,
[0x8017E200] = SoTN_w1_000.SetSpriteBank2_w1_000,
[0x8017E228] = SoTN_w1_000.SetWeaponAnimation_w1_000,
[0x8017E250] = SoTN_w1_000.DecelerateX_w1_000,
[0x8017E298] = SoTN_w1_000.DecelerateY_w1_000,
[0x8017E2E0] = SoTN_w1_000.SetSpeedX_w1_000,
[0x8017E308] = SoTN_w1_000.DestroyEntityWeapon_w1_000,
[0x8017E378] = SoTN_w1_000.SetWeaponProperties_w1_000,
[0x8017E474] = SoTN_w1_000.EntityWeaponAttack_w1_000,
[0x8017E690] = SoTN_w1_000.func_ptr_80170004_w1_000,
[0x8017E698] = SoTN_w1_000.func_ptr_80170008_w1_000,
[0x8017E6A0] = SoTN_w1_000.func_ptr_8017000C_w1_000,
[0x8017E6A8] = SoTN_w1_000.func_ptr_80170010_w1_000,
[0x8017E6B0] = SoTN_w1_000.func_ptr_80170014_w1_000,
[0x8017E6B8] = SoTN_w1_000.GetWeaponId_w1_000,
[0x8017E6C0] = SoTN_w1_000.EntityWeaponShieldSpell_w1_000,
[0x8017E6C8] = SoTN_w1_000.func_ptr_80170024_w1_000,
[0x8017E6D0] = SoTN_w1_000.func_ptr_80170028_w1_000,
[0x8017E6D8] = SoTN_w1_000.WeaponUnused2C_w1_000,
[0x8017E6E0] = SoTN_w1_000.WeaponUnused30_w1_000,
[0x8017E6E8] = SoTN_w1_000.WeaponUnused34_w1_000,
[0x8017E6F0] = SoTN_w1_000.WeaponUnused38_w1_000,
[0x8017E6F8] = SoTN_w1_000.WeaponUnused3C_w1_000,
        };
    }
}
