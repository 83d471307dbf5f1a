/*
 * Describes one loadable code overlay to the dispatch runtime: its name, a starting block number,
 * the address range it occupies, and a table from entry addresses to the methods that implement
 * them. It holds no mutable state; every property returns a fixed value, and the table is built
 * once per instance.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public sealed class W1_020DispatchTable : IOverlay {
        public string Name    => "w1_020";
        public int LbaStart => 27100;
        public uint Base    => 0x8017D000u;
        /// <summary>
        /// Base plus Size gives the range end: 0x8017D000 + 0x3000 = 0x80180000, and every key
        /// below lies between 0x8017DBC8 and 0x8017F230, inside it.
        /// </summary>
        public uint Size    => 0x3000u;
        /// <summary>
        /// Each handler receives the CPU context and memory interface. The indexer-style
        /// initializer lets a repeated key silently replace the earlier entry, so each address must
        /// appear once.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } =
            new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> {
                [0x8017DBC8u] = SoTN_w1_020.DestroyEntity_w1_020,
                [0x8017DC34u] = SoTN_w1_020.LoadWeaponPalette_w1_020,
                [0x8017DCCCu] = SoTN_w1_020.SetSpriteBank1_w1_020,
                [0x8017DCF4u] = SoTN_w1_020.SetSpriteBank2_w1_020,
                [0x8017DD1Cu] = SoTN_w1_020.SetWeaponAnimation_w1_020,
                [0x8017DD44u] = SoTN_w1_020.DecelerateX_w1_020,
                [0x8017DD8Cu] = SoTN_w1_020.DecelerateY_w1_020,
                [0x8017DDD4u] = SoTN_w1_020.SetSpeedX_w1_020,
                [0x8017DDFCu] = SoTN_w1_020.DestroyEntityWeapon_w1_020,
                [0x8017DE6Cu] = SoTN_w1_020.SetWeaponProperties_w1_020,
                [0x8017DF68u] = SoTN_w1_020.EntityWeaponAttack_w1_020,
                [0x8017EFD0u] = SoTN_w1_020.func_ptr_80170004_w1_020,
                [0x8017EFD8u] = SoTN_w1_020.func_ptr_80170008_w1_020,
                [0x8017F1D8u] = SoTN_w1_020.func_ptr_8017000C_w1_020,
                [0x8017F1E0u] = SoTN_w1_020.func_ptr_80170010_w1_020,
                [0x8017F1E8u] = SoTN_w1_020.func_ptr_80170014_w1_020,
                [0x8017F1F0u] = SoTN_w1_020.GetWeaponId_w1_020,
                [0x8017F1F8u] = SoTN_w1_020.EntityWeaponShieldSpell_w1_020,
                [0x8017F200u] = SoTN_w1_020.func_ptr_80170024_w1_020,
                [0x8017F208u] = SoTN_w1_020.func_ptr_80170028_w1_020,
                [0x8017F210u] = SoTN_w1_020.WeaponUnused2C_w1_020,
                [0x8017F218u] = SoTN_w1_020.WeaponUnused30_w1_020,
                [0x8017F220u] = SoTN_w1_020.WeaponUnused34_w1_020,
                [0x8017F228u] = SoTN_w1_020.WeaponUnused38_w1_020,
                [0x8017F230u] = SoTN_w1_020.WeaponUnused3C_w1_020,
            };
    }
}
