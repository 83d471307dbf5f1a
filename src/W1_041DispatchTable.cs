/*
 * Describes one loadable code region, w1_041, as fixed values and maps entry addresses inside it
 * to C# methods that each take a CpuContext and an IMemory. A caller can look up a target address
 * in Functions and invoke the matching action. The class holds no mutable state.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public sealed class W1_041DispatchTable : IOverlay {
        /// <summary>
        /// The same "w1_041" tag ends the name of every method in the table below.
        /// </summary>
        public string Name                                           => "w1_041";
        public int LbaStart                                          => 27394;
        /// <summary>
        /// Base and Size set the span 0x8017D000 up to, but not including, 0x80180000 (0x8017D000 +
        /// 0x3000). Every key below, from 0x8017D574 to 0x8017E1F8, lies inside it.
        /// </summary>
        public uint Base                                           => 0x8017D000;
        public uint Size                                           => 0x3000;
        /// <summary>
        /// Built once per instance and exposed only as a read-only interface. The [key] =
        /// initializer form means a repeated address would silently replace the earlier entry
        /// rather than throw. Reading an absent address through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
            [0x8017D574] = SoTN_w1_041.DestroyEntity_w1_041,
            [0x8017D5D4] = SoTN_w1_041.func_8017D5D4_w1_041,
            [0x8017D5E0] = SoTN_w1_041.LoadWeaponPalette_w1_041,
            [0x8017D678] = SoTN_w1_041.SetSpriteBank1_w1_041,
            [0x8017D6A0] = SoTN_w1_041.SetSpriteBank2_w1_041,
            [0x8017D6C8] = SoTN_w1_041.SetWeaponAnimation_w1_041,
            [0x8017D6F0] = SoTN_w1_041.DecelerateX_w1_041,
            [0x8017D738] = SoTN_w1_041.DecelerateY_w1_041,
            [0x8017D780] = SoTN_w1_041.SetSpeedX_w1_041,
            [0x8017D7A8] = SoTN_w1_041.DestroyEntityWeapon_w1_041,
            [0x8017D818] = SoTN_w1_041.SetWeaponProperties_w1_041,
            [0x8017D914] = SoTN_w1_041.func_123000_8017A914_w1_041,
            [0x8017D994] = SoTN_w1_041.func_123000_8017A994_w1_041,
            [0x8017DC08] = SoTN_w1_041.EntityWeaponAttack_w1_041,
            [0x8017DE8C] = SoTN_w1_041.func_ptr_80170004_w1_041,
            [0x8017E198] = SoTN_w1_041.func_ptr_80170008_w1_041,
            [0x8017E1A0] = SoTN_w1_041.func_ptr_8017000C_w1_041,
            [0x8017E1A8] = SoTN_w1_041.func_ptr_80170010_w1_041,
            [0x8017E1B0] = SoTN_w1_041.func_ptr_80170014_w1_041,
            [0x8017E1B8] = SoTN_w1_041.GetWeaponId_w1_041,
            [0x8017E1C0] = SoTN_w1_041.EntityWeaponShieldSpell_w1_041,
            [0x8017E1C8] = SoTN_w1_041.func_ptr_80170024_w1_041,
            [0x8017E1D0] = SoTN_w1_041.func_ptr_80170028_w1_041,
            [0x8017E1D8] = SoTN_w1_041.WeaponUnused2C_w1_041,
            [0x8017E1E0] = SoTN_w1_041.WeaponUnused30_w1_041,
            [0x8017E1E8] = SoTN_w1_041.WeaponUnused34_w1_041,
            [0x8017E1F0] = SoTN_w1_041.WeaponUnused38_w1_041,
            [0x8017E1F8] = SoTN_w1_041.WeaponUnused3C_w1_041,
        };
    }
}
