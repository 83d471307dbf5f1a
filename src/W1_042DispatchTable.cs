/*
 * Describes one memory overlay to the runtime: its name, a fixed LbaStart value, the address range
 * it occupies, and a table of its callable code. Each table entry pairs an absolute address with a
 * static handler that takes the CPU context and memory, so the runtime can find the handler for a
 * given address in this overlay.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// All members return fixed values, so every instance describes the same overlay.
    /// </summary>
    public sealed class W1_042DispatchTable : IOverlay
    {
        public string Name => "w1_042";
        public int LbaStart => 27408;
        /// <summary>
        /// Base plus Size gives 0x8017D000 + 0x3000 = 0x80180000, so the overlay covers addresses
        /// from Base up to, but not including, 0x80180000.
        /// </summary>
        public uint Base => 0x8017D000u;
        public uint Size => (uint)0x3000;

        /// <summary>
        /// The keys are absolute addresses, not offsets from Base, and all of them lie inside the
        /// range above, from 0x8017D764 to 0x8017E5E4. If Base changes, every key must change with
        /// it. The last eleven keys are 8 bytes apart, from 0x8017E594 to 0x8017E5E4.
        /// Index-initializer syntax means a repeated key silently replaces the earlier entry
        /// instead of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017D764] = SoTN_w1_042.DestroyEntity_w1_042, // DestroyEntity w1_042
                [0x8017D7D0] = SoTN_w1_042.LoadWeaponPalette_w1_042, // LoadWeaponPalette_w1_042
                [0x8017D868] = SoTN_w1_042.SetSpriteBank1_w1_042, // SetSpriteBank1 w1_042
                [0x8017D890] = SoTN_w1_042.SetSpriteBank2_w1_042, // SetSpriteBank2 w1_042
                [0x8017D8B8] = SoTN_w1_042.SetWeaponAnimation_w1_042, // SetWeaponAnimation w1_042
                [0x8017D8E0] = SoTN_w1_042.DecelerateX_w1_042, // DecelerateX w1_042
                [0x8017D928] = SoTN_w1_042.DecelerateY_w1_042, // DecelerateY w1_042
                [0x8017D970] = SoTN_w1_042.SetSpeedX_w1_042, // SetSpeedX w1_042
                [0x8017D998] = SoTN_w1_042.DestroyEntityWeapon_w1_042, // DestroyEntityWeapon w1_042
                [0x8017DA08] = SoTN_w1_042.SetWeaponProperties_w1_042, // SetWeaponProperties_w1_042
                [0x8017DB04] = SoTN_w1_042.DebugShowWaitInfo_w1_042, // DebugShowWaitInfo
                [0x8017DBA4] = SoTN_w1_042.DebugInputWait_w1_042, // DebugInputWait
                [0x8017DC08] = SoTN_w1_042.func_12A000_8017AC08_w1_042, // func_12A000_8017AC08_w1_042
                [0x8017DC88] = SoTN_w1_042.EntityWeaponAttack_w1_042, // EntityWeaponAttack_w1_042
                [0x8017E004] = SoTN_w1_042.func_ptr_80170004_w1_042, // func_ptr_80170004_w1_042
                [0x8017E2BC] = SoTN_w1_042.func_ptr_80170008_w1_042, // func_ptr_80170008_w1_042
                [0x8017E4E0] = SoTN_w1_042.func_ptr_8017000C_w1_042, // func_ptr_8017000C_w1_042
                [0x8017E594] = SoTN_w1_042.func_ptr_80170010_w1_042, // func_ptr_80170010_w1_042
                [0x8017E59C] = SoTN_w1_042.func_ptr_80170014_w1_042, // func_ptr_80170014_w1_042
                [0x8017E5A4] = SoTN_w1_042.GetWeaponId_w1_042, // GetWeaponId_w1_042
                [0x8017E5AC] = SoTN_w1_042.EntityWeaponShieldSpell_w1_042, // EntityWeaponShieldSpell_w1_042
                [0x8017E5B4] = SoTN_w1_042.func_ptr_80170024_w1_042, // func_ptr_80170024_w1_042
                [0x8017E5BC] = SoTN_w1_042.func_ptr_80170028_w1_042, // func_ptr_80170028_w1_042
                [0x8017E5C4] = SoTN_w1_042.WeaponUnused2C_w1_042, // WeaponUnused2C_w1_042
                [0x8017E5CC] = SoTN_w1_042.WeaponUnused30_w1_042, // WeaponUnused30_w1_042
                [0x8017E5D4] = SoTN_w1_042.WeaponUnused34_w1_042, // WeaponUnused34_w1_042
                [0x8017E5DC] = SoTN_w1_042.WeaponUnused38_w1_042, // WeaponUnused38_w1_042
                [0x8017E5E4] = SoTN_w1_042.WeaponUnused3C_w1_042, // WeaponUnused3C_w1_042
            };
    }
}
