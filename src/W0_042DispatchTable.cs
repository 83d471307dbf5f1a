/*
 * Describes one overlay through IOverlay: its name, a start value, a memory window and a table
 * mapping entry addresses to handlers that take a CpuContext and an IMemory. Each key lies inside
 * the window set by Base and Size.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace Recompiled
{
    /// <summary>
    /// Sealed and stateless apart from the table, so every instance reports the same values.
    /// </summary>
    public sealed class W0_042DispatchTable : IOverlay
    {
        public string Name => "w0_042";
        public int LbaStart => 26582;
        public uint Base => 0x8017A000u;
        /// <summary>
        /// 0x3000 bytes from Base gives the window 0x8017A000 up to 0x8017D000, exclusive; the
        /// highest key, 0x8017B5E4, falls inside it.
        /// </summary>
        public uint Size => 0x3000u;
        /// <summary>
        /// The table is built once per instance. Because the indexer-style initializer assigns
        /// keys, a repeated key would overwrite the earlier handler instead of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>{[0x8017A764u] = SoTN_w0_042.DestroyEntity_w0_042, [0x8017A7D0u] = SoTN_w0_042.LoadWeaponPalette_w0_042, [0x8017A7DCu] = SoTN_w0_042.func_8017A7DC_w0_042, [0x8017A868u] = SoTN_w0_042.SetSpriteBank1_w0_042, [0x8017A890u] = SoTN_w0_042.SetSpriteBank2_w0_042, [0x8017A8B8u] = SoTN_w0_042.SetWeaponAnimation_w0_042, [0x8017A8E0u] = SoTN_w0_042.DecelerateX_w0_042, [0x8017A928u] = SoTN_w0_042.DecelerateY_w0_042, [0x8017A970u] = SoTN_w0_042.SetSpeedX_w0_042, [0x8017A998u] = SoTN_w0_042.DestroyEntityWeapon_w0_042, [0x8017AA08u] = SoTN_w0_042.SetWeaponProperties_w0_042, [0x8017AB04u] = SoTN_w0_042.DebugShowWaitInfo_w0_042, [0x8017ABA4u] = SoTN_w0_042.DebugInputWait_w0_042, [0x8017AC08u] = SoTN_w0_042.func_12A000_8017AC08_w0_042, [0x8017AC88u] = SoTN_w0_042.EntityWeaponAttack_w0_042, [0x8017B004u] = SoTN_w0_042.func_ptr_80170004_w0_042, [0x8017B2BCu] = SoTN_w0_042.func_ptr_80170008_w0_042, [0x8017B4E0u] = SoTN_w0_042.func_ptr_8017000C_w0_042, [0x8017B594u] = SoTN_w0_042.func_ptr_80170010_w0_042, [0x8017B59Cu] = SoTN_w0_042.func_ptr_80170014_w0_042, [0x8017B5A4u] = SoTN_w0_042.GetWeaponId_w0_042, [0x8017B5ACu] = SoTN_w0_042.EntityWeaponShieldSpell_w0_042, [0x8017B5B4u] = SoTN_w0_042.func_ptr_80170024_w0_042, [0x8017B5BCu] = SoTN_w0_042.func_ptr_80170028_w0_042, [0x8017B5C4u] = SoTN_w0_042.WeaponUnused2C_w0_042, [0x8017B5CCu] = SoTN_w0_042.WeaponUnused30_w0_042, [0x8017B5D4u] = SoTN_w0_042.WeaponUnused34_w0_042, [0x8017B5DCu] = SoTN_w0_042.WeaponUnused38_w0_042, [0x8017B5E4u] = SoTN_w0_042.WeaponUnused3C_w0_042 };
    }
}
