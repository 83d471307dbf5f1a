/*
 * Describes one overlay to the runtime through IOverlay: fixed identifying values, the memory
 * window it occupies, and a table from addresses in that window to handler methods taking the CPU
 * context and memory. A caller reaching one of these addresses can look it up in Functions and
 * invoke its handler.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W0_017DispatchTable : IOverlay
    {
        public string Name => "w0_017";
        public int LbaStart => 26232;
        /// <summary>
        /// Base plus Size gives the window 0x8017A000 up to, but not including, 0x8017D000 (0x3000
        /// bytes); every key in Functions falls inside it.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 12288;

        /// <summary>
        /// Indexer-style initializers assign rather than add, so a repeated address would silently
        /// replace the earlier handler instead of throwing. From 0x8017B084 on, entries sit eight
        /// bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017A3ACu] = SoTN_w0_017.DestroyEntity_w0_017,
            [0x8017A418u] = SoTN_w0_017.LoadWeaponPalette_w0_017,
            [0x8017A4B0u] = SoTN_w0_017.SetSpriteBank1_w0_017,
            [0x8017A4D8u] = SoTN_w0_017.SetSpriteBank2_w0_017,
            [0x8017A500u] = SoTN_w0_017.SetWeaponAnimation_w0_017,
            [0x8017A528u] = SoTN_w0_017.DecelerateX_w0_017,
            [0x8017A570u] = SoTN_w0_017.DecelerateY_w0_017,
            [0x8017A5B8u] = SoTN_w0_017.SetSpeedX_w0_017,
            [0x8017A5E0u] = SoTN_w0_017.DestroyEntityWeapon_w0_017,
            [0x8017A650u] = SoTN_w0_017.SetWeaponProperties_w0_017,
            [0x8017A74Cu] = SoTN_w0_017.EntityWeaponAttack_w0_017,
            [0x8017A7DCu] = SoTN_w0_017.func_8017A7DC_w0_017,
            [0x8017B084u] = SoTN_w0_017.func_ptr_80170004_w0_017,
            [0x8017B08Cu] = SoTN_w0_017.func_ptr_80170008_w0_017,
            [0x8017B094u] = SoTN_w0_017.func_ptr_8017000C_w0_017,
            [0x8017B09Cu] = SoTN_w0_017.func_ptr_80170010_w0_017,
            [0x8017B0A4u] = SoTN_w0_017.func_ptr_80170014_w0_017,
            [0x8017B0ACu] = SoTN_w0_017.GetWeaponId_w0_017,
            [0x8017B0B4u] = SoTN_w0_017.EntityWeaponShieldSpell_w0_017,
            [0x8017B0BCu] = SoTN_w0_017.func_ptr_80170024_w0_017,
            [0x8017B0C4u] = SoTN_w0_017.func_ptr_80170028_w0_017,
            [0x8017B0CCu] = SoTN_w0_017.WeaponUnused2C_w0_017,
            [0x8017B0D4u] = SoTN_w0_017.WeaponUnused30_w0_017,
            [0x8017B0DCu] = SoTN_w0_017.WeaponUnused34_w0_017,
            [0x8017B0E4u] = SoTN_w0_017.WeaponUnused38_w0_017,
            [0x8017B0ECu] = SoTN_w0_017.WeaponUnused3C_w0_017,
        };
        /// <summary>
        /// Functions is built by its initializer, so each instance gets its own dictionary.
        /// </summary>
        public W0_017DispatchTable() { }
    }
}
