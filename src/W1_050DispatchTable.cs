/*
 * Maps addresses inside one overlay's memory window to the C# methods that implement the code
 * found there, so a dispatcher can look an address up and call the method with the CPU context and
 * memory. Name, start block, base and size describe that window through IOverlay.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public sealed class W1_050DispatchTable : IOverlay {
        public string Name                                 => "w1_050";
        public int LbaStart                                => 27520;
        /// <summary>
        /// Base and Size span 0x8017D000 up to 0x80180000 (exclusive), and every key in Functions
        /// falls inside that range.
        /// </summary>
        public uint Base                                   => 0x8017D000;
        public uint Size                                   => 0x3000;
        /// <summary>
        /// The 28 keys are exact entry addresses, not offsets from Base. An address with no entry
        /// has no match here. Indexer-style initializers overwrite silently, so a repeated key
        /// would keep only its last method instead of throwing. The final nine entries sit 8 bytes
        /// apart, from 0x8017FBB0 to 0x8017FBF0.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
            [0x8017E080] = SoTN_w1_050.DestroyEntity_w1_050,
            [0x8017E0EC] = SoTN_w1_050.LoadWeaponPalette_w1_050,
            [0x8017E184] = SoTN_w1_050.SetSpriteBank1_w1_050,
            [0x8017E1AC] = SoTN_w1_050.SetSpriteBank2_w1_050,
            [0x8017E1D4] = SoTN_w1_050.SetWeaponAnimation_w1_050,
            [0x8017E1FC] = SoTN_w1_050.DecelerateX_w1_050,
            [0x8017E244] = SoTN_w1_050.DecelerateY_w1_050,
            [0x8017E28C] = SoTN_w1_050.SetSpeedX_w1_050,
            [0x8017E2B4] = SoTN_w1_050.DestroyEntityWeapon_w1_050,
            [0x8017E324] = SoTN_w1_050.SetWeaponProperties_w1_050,
            [0x8017E420] = SoTN_w1_050.EntityWeaponAttack_w1_050,
            [0x8017E784] = SoTN_w1_050.func_162000_8017B784_w1_050,
            [0x8017E87C] = SoTN_w1_050.func_162000_8017B87C_w1_050,
            [0x8017EA38] = SoTN_w1_050.func_162000_8017BA38_w1_050,
            [0x8017EBF4] = SoTN_w1_050.func_ptr_80170004_w1_050,
            [0x8017EFDC] = SoTN_w1_050.func_ptr_80170008_w1_050,
            [0x8017F428] = SoTN_w1_050.func_ptr_8017000C_w1_050,
            [0x8017F790] = SoTN_w1_050.func_ptr_80170010_w1_050,
            [0x8017FBA8] = SoTN_w1_050.func_ptr_80170014_w1_050,
            [0x8017FBB0] = SoTN_w1_050.GetWeaponId_w1_050,
            [0x8017FBB8] = SoTN_w1_050.EntityWeaponShieldSpell_w1_050,
            [0x8017FBC0] = SoTN_w1_050.func_ptr_80170024_w1_050,
            [0x8017FBC8] = SoTN_w1_050.func_ptr_80170028_w1_050,
            [0x8017FBD0] = SoTN_w1_050.WeaponUnused2C_w1_050,
            [0x8017FBD8] = SoTN_w1_050.WeaponUnused30_w1_050,
            [0x8017FBE0] = SoTN_w1_050.WeaponUnused34_w1_050,
            [0x8017FBE8] = SoTN_w1_050.WeaponUnused38_w1_050,
            [0x8017FBF0] = SoTN_w1_050.WeaponUnused3C_w1_050,
        };
    }
}
