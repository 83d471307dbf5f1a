/*
 * Describes one overlay to the runtime through IOverlay: its name, its LbaStart value, the guest
 * address span it occupies, and a table from guest entry addresses to C# methods that run against
 * a CpuContext and IMemory. All values are fixed, and the table is built once per instance and
 * exposed read-only.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public sealed class W1_043DispatchTable : IOverlay
    {
        public string Name => "w1_043";
        public int LbaStart => 27422;
        /// <summary>
        /// Base plus Size gives an exclusive end of 0x80180000 (0x8017D000 + 0x3000).
        /// </summary>
        public uint Base => 0x8017D000u;
        public uint Size => 0x3000u;
        /// <summary>
        /// Keys are guest addresses from 0x8017E05C to 0x8017ED6C, all inside Base to Base plus
        /// Size. The dictionary initializer throws on a duplicate key when the instance is built,
        /// so each address maps to exactly one method.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017E05C] = SoTN_w1_043.DestroyEntity_w1_043,
                [0x8017E0C8] = SoTN_w1_043.LoadWeaponPalette_w1_043,
                [0x8017E160] = SoTN_w1_043.SetSpriteBank1_w1_043,
                [0x8017E188] = SoTN_w1_043.SetSpriteBank2_w1_043,
                [0x8017E1B0] = SoTN_w1_043.SetWeaponAnimation_w1_043,
                [0x8017E1D8] = SoTN_w1_043.DecelerateX_w1_043,
                [0x8017E220] = SoTN_w1_043.DecelerateY_w1_043,
                [0x8017E268] = SoTN_w1_043.SetSpeedX_w1_043,
                [0x8017E290] = SoTN_w1_043.DestroyEntityWeapon_w1_043,
                [0x8017E300] = SoTN_w1_043.SetWeaponProperties_w1_043,
                [0x8017E3FC] = SoTN_w1_043.EntityWeaponAttack_w1_043,
                [0x8017E920] = SoTN_w1_043.func_ptr_80170004_w1_043,
                [0x8017EB74] = SoTN_w1_043.func_ptr_80170008_w1_043,
                [0x8017ED14] = SoTN_w1_043.func_ptr_8017000C_w1_043,
                [0x8017ED1C] = SoTN_w1_043.func_ptr_80170010_w1_043,
                [0x8017ED24] = SoTN_w1_043.func_ptr_80170014_w1_043,
                [0x8017ED2C] = SoTN_w1_043.GetWeaponId_w1_043,
                [0x8017ED34] = SoTN_w1_043.EntityWeaponShieldSpell_w1_043,
                [0x8017ED3C] = SoTN_w1_043.func_ptr_80170024_w1_043,
                [0x8017ED44] = SoTN_w1_043.func_ptr_80170028_w1_043,
                [0x8017ED4C] = SoTN_w1_043.WeaponUnused2C_w1_043,
                [0x8017ED54] = SoTN_w1_043.WeaponUnused30_w1_043,
                [0x8017ED5C] = SoTN_w1_043.WeaponUnused34_w1_043,
                [0x8017ED64] = SoTN_w1_043.WeaponUnused38_w1_043,
                [0x8017ED6C] = SoTN_w1_043.WeaponUnused3C_w1_043
            };
    }
}
