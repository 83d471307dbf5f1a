/*
 * Describes one overlay as a name, a start value, an address window and a table that maps entry
 * addresses to handler methods. Each handler takes a CpuContext and an IMemory, so a caller that
 * implements the IOverlay contract can look up an address and invoke the matching method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    /// <summary>
    /// Sealed, and every member is a fixed value, so each instance describes the same overlay.
    /// </summary>
    public sealed class W1_040DispatchTable : IOverlay
    {
        public string Name => "w1_040";
        public int LbaStart => 27380;
        /// <summary>
        /// Base and Size together give the window 0x8017D000 up to 0x80180000, exclusive.
        /// </summary>
        public uint Base => 0x8017D000;
        public uint Size => 0x00003000;
        /// <summary>
        /// Every key lies inside the Base/Size window; the highest, 0x8017E538, is below
        /// 0x80180000. An address that is not a key has no entry, so lookups must handle a miss.
        /// The dictionary is built once per instance.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017D874] = SoTN_w1_040.DestroyEntity_w1_040,
                [0x8017D8E0] = SoTN_w1_040.LoadWeaponPalette_w1_040,
                [0x8017D978] = SoTN_w1_040.SetSpriteBank1_w1_040,
                [0x8017D9A0] = SoTN_w1_040.SetSpriteBank2_w1_040,
                [0x8017D9C8] = SoTN_w1_040.SetWeaponAnimation_w1_040,
                [0x8017D9F0] = SoTN_w1_040.DecelerateX_w1_040,
                [0x8017DA38] = SoTN_w1_040.DecelerateY_w1_040,
                [0x8017DA80] = SoTN_w1_040.SetSpeedX_w1_040,
                [0x8017DAA8] = SoTN_w1_040.DestroyEntityWeapon_w1_040,
                [0x8017DB18] = SoTN_w1_040.SetWeaponProperties_w1_040,
                [0x8017DC14] = SoTN_w1_040.func_11C000_8017AC14_w1_040,
                [0x8017DC94] = SoTN_w1_040.EntityWeaponAttack_w1_040,
                [0x8017E010] = SoTN_w1_040.func_ptr_80170004_w1_040,
                [0x8017E2DC] = SoTN_w1_040.func_ptr_80170008_w1_040,
                [0x8017E434] = SoTN_w1_040.func_ptr_8017000C_w1_040,
                [0x8017E4E8] = SoTN_w1_040.func_ptr_80170010_w1_040,
                [0x8017E4F0] = SoTN_w1_040.func_ptr_80170014_w1_040,
                [0x8017E4F8] = SoTN_w1_040.GetWeaponId_w1_040,
                [0x8017E500] = SoTN_w1_040.EntityWeaponShieldSpell_w1_040,
                [0x8017E508] = SoTN_w1_040.func_ptr_80170024_w1_040,
                [0x8017E510] = SoTN_w1_040.func_ptr_80170028_w1_040,
                [0x8017E518] = SoTN_w1_040.WeaponUnused2C_w1_040,
                [0x8017E520] = SoTN_w1_040.WeaponUnused30_w1_040,
                [0x8017E528] = SoTN_w1_040.WeaponUnused34_w1_040,
                [0x8017E530] = SoTN_w1_040.WeaponUnused38_w1_040,
                [0x8017E538] = SoTN_w1_040.WeaponUnused3C_w1_040
            };
    }
}
