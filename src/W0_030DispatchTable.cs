/*
 * Describes one overlay through IOverlay: a name, a fixed start value, a base address and size
 * that bound its memory window, and a read-only map from addresses in that window to handlers that
 * each take the CPU context and memory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    /// <summary>
    /// Overlay dispatch table for w0_030.
    /// </summary>
    public sealed class W0_030DispatchTable : IOverlay
    {
        /// <summary>
        /// Overlay name; each handler in Functions carries the same text as a suffix.
        /// </summary>
        public string Name => "w0_030";
        /// <summary>
        /// Fixed start value reported as-is; this class neither computes nor checks it.
        /// </summary>
        public int LbaStart => 26414;
        /// <summary>
        /// Lowest address of the window; the lowest key in Functions, 0x8017A6DC, sits above it.
        /// </summary>
        public uint Base => 0x8017A000u;
        /// <summary>
        /// The window ends before 0x8017A000 + 0x3000 = 0x8017D000, so the highest key, 0x8017CC3C,
        /// falls inside.
        /// </summary>
        public uint Size => 0x3000u;
        /// <summary>
        /// The map is built once per instance and exposed only as read-only. Index-initializer
        /// entries use the indexer, so a repeated key would silently replace the earlier handler
        /// rather than throw.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017A6DCu] = SoTN_w0_030.DestroyEntity_w0_030,
            [0x8017A748u] = SoTN_w0_030.LoadWeaponPalette_w0_030,
            [0x8017A7DCu] = SoTN_w0_030.func_8017A7DC_w0_030,
            [0x8017A7E0u] = SoTN_w0_030.SetSpriteBank1_w0_030,
            [0x8017A808u] = SoTN_w0_030.SetSpriteBank2_w0_030,
            [0x8017A830u] = SoTN_w0_030.DecelerateX_w0_030,
            [0x8017A878u] = SoTN_w0_030.DecelerateY_w0_030,
            [0x8017A8C0u] = SoTN_w0_030.SetSpeedX_w0_030,
            [0x8017A8E8u] = SoTN_w0_030.SetWeaponProperties_w0_030,
            [0x8017A9E4u] = SoTN_w0_030.EntityWeaponAttack_w0_030,
            [0x8017ABE0u] = SoTN_w0_030.func_ptr_80170004_w0_030,
            [0x8017B7ECu] = SoTN_w0_030.func_ptr_80170008_w0_030,
            [0x8017C3FCu] = SoTN_w0_030.func_ptr_8017000C_w0_030,
            [0x8017C5D4u] = SoTN_w0_030.func_8017C5D4_w0_030,
            [0x8017C87Cu] = SoTN_w0_030.func_ptr_80170010_w0_030,
            [0x8017CBF4u] = SoTN_w0_030.func_ptr_80170014_w0_030,
            [0x8017CBFCu] = SoTN_w0_030.GetWeaponId_w0_030,
            [0x8017CC04u] = SoTN_w0_030.EntityWeaponShieldSpell_w0_030,
            [0x8017CC0Cu] = SoTN_w0_030.func_ptr_80170024_w0_030,
            [0x8017CC14u] = SoTN_w0_030.func_ptr_80170028_w0_030,
            [0x8017CC1Cu] = SoTN_w0_030.WeaponUnused2C_w0_030,
            [0x8017CC24u] = SoTN_w0_030.WeaponUnused30_w0_030,
            [0x8017CC2Cu] = SoTN_w0_030.WeaponUnused34_w0_030,
            [0x8017CC34u] = SoTN_w0_030.WeaponUnused38_w0_030,
            [0x8017CC3Cu] = SoTN_w0_030.WeaponUnused3C_w0_030,
        };
    }
}
