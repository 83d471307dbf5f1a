/*
 * Describes one loadable code overlay through the IOverlay members: a name, an LbaStart value, the
 * address range it occupies, and a table mapping addresses to handlers in SoTN_w1_047. Each
 * handler takes a CpuContext and an IMemory. Every member is fixed, so each read returns the same
 * values, and Functions always returns the same dictionary instance.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public sealed class W1_047DispatchTable : IOverlay
    {
        public string Name => "w1_047";
        public int LbaStart => 27478;
        /// <summary>
        /// The overlay spans from Base for Size bytes: 0x8017D000 + 0x3000 ends at 0x80180000.
        /// </summary>
        public uint Base => 0x8017D000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// All keys lie inside that span, from 0x8017D568 up to 0x8017E69C. The indexer-style
        /// initializer assigns through the indexer, so a repeated key would replace the earlier
        /// handler instead of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017D568u] = SoTN_w1_047.DestroyEntity_w1_047,
            [0x8017D5D4u] = SoTN_w1_047.LoadWeaponPalette_w1_047,
            [0x8017D66Cu] = SoTN_w1_047.SetSpriteBank1_w1_047,
            [0x8017D694u] = SoTN_w1_047.SetSpriteBank2_w1_047,
            [0x8017D6BCu] = SoTN_w1_047.SetWeaponAnimation_w1_047,
            [0x8017D6E4u] = SoTN_w1_047.DecelerateX_w1_047,
            [0x8017D72Cu] = SoTN_w1_047.DecelerateY_w1_047,
            [0x8017D774u] = SoTN_w1_047.SetSpeedX_w1_047,
            [0x8017D79Cu] = SoTN_w1_047.DestroyEntityWeapon_w1_047,
            [0x8017D80Cu] = SoTN_w1_047.SetWeaponProperties_w1_047,
            [0x8017D908u] = SoTN_w1_047.EntityWeaponAttack_w1_047,
            [0x8017E470u] = SoTN_w1_047.func_ptr_80170004_w1_047,
            [0x8017E63Cu] = SoTN_w1_047.func_ptr_80170008_w1_047,
            [0x8017E644u] = SoTN_w1_047.func_ptr_8017000C_w1_047,
            [0x8017E64Cu] = SoTN_w1_047.func_ptr_80170010_w1_047,
            [0x8017E654u] = SoTN_w1_047.func_ptr_80170014_w1_047,
            [0x8017E65Cu] = SoTN_w1_047.GetWeaponId_w1_047,
            [0x8017E664u] = SoTN_w1_047.EntityWeaponShieldSpell_w1_047,
            [0x8017E66Cu] = SoTN_w1_047.func_ptr_80170024_w1_047,
            [0x8017E674u] = SoTN_w1_047.func_ptr_80170028_w1_047,
            [0x8017E67Cu] = SoTN_w1_047.WeaponUnused2C_w1_047,
            [0x8017E684u] = SoTN_w1_047.WeaponUnused30_w1_047,
            [0x8017E68Cu] = SoTN_w1_047.WeaponUnused34_w1_047,
            [0x8017E694u] = SoTN_w1_047.WeaponUnused38_w1_047,
            [0x8017E69Cu] = SoTN_w1_047.WeaponUnused3C_w1_047,
        };
    }
}
