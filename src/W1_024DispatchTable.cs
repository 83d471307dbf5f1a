/*
 * Describes one loadable code overlay through its IOverlay members: a name, a starting disc block,
 * where it sits in guest memory and how long it is, plus a table mapping guest entry addresses to
 * the C# methods that run them. A dispatcher can look up an address in Functions and call the
 * handler with the current CPU context and memory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W1_024DispatchTable : IOverlay
    {
        public string Name => "w1_024";
        public int LbaStart => 27156;
        /// <summary>
        /// Base plus Size marks the region's end, 0x8017D000 + 0x3000 = 0x80180000; every key in
        /// Functions falls below it, the last at offset 0x2BEC.
        /// </summary>
        public uint Base => 0x8017D000;
        public uint Size => 0x3000;

        /// <summary>
        /// The entries use indexer initializers, so a repeated address would silently replace the
        /// earlier handler rather than throw.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017dde0] = SoTN_w1_024.DestroyEntity_w1_024,
                [0x8017de4c] = SoTN_w1_024.LoadWeaponPalette_w1_024,
                [0x8017dee4] = SoTN_w1_024.SetSpriteBank1_w1_024,
                [0x8017df0c] = SoTN_w1_024.SetSpriteBank2_w1_024,
                [0x8017df34] = SoTN_w1_024.SetWeaponAnimation_w1_024,
                [0x8017df5c] = SoTN_w1_024.DecelerateX_w1_024,
                [0x8017dfa4] = SoTN_w1_024.DecelerateY_w1_024,
                [0x8017dfec] = SoTN_w1_024.SetSpeedX_w1_024,
                [0x8017e014] = SoTN_w1_024.DestroyEntityWeapon_w1_024,
                [0x8017e084] = SoTN_w1_024.SetWeaponProperties_w1_024,
                [0x8017e180] = SoTN_w1_024.EntityWeaponAttack_w1_024,
                [0x8017e69c] = SoTN_w1_024.func_ptr_80170004_w1_024,
                [0x8017e6a4] = SoTN_w1_024.func_ptr_80170008_w1_024,
                [0x8017e6ac] = SoTN_w1_024.func_ptr_8017000C_w1_024,
                [0x8017e6b4] = SoTN_w1_024.func_ptr_80170010_w1_024,
                [0x8017e6bc] = SoTN_w1_024.func_ptr_80170014_w1_024,
                [0x8017e6c4] = SoTN_w1_024.GetWeaponId_w1_024,
                [0x8017e6cc] = SoTN_w1_024.EntityWeaponShieldSpell_w1_024,
                [0x8017f5d4] = SoTN_w1_024.func_ptr_80170024_w1_024,
                [0x8017fbc4] = SoTN_w1_024.func_ptr_80170028_w1_024,
                [0x8017fbcc] = SoTN_w1_024.WeaponUnused2C_w1_024,
                [0x8017fbd4] = SoTN_w1_024.WeaponUnused30_w1_024,
                [0x8017fbdc] = SoTN_w1_024.WeaponUnused34_w1_024,
                [0x8017fbe4] = SoTN_w1_024.WeaponUnused38_w1_024,
                [0x8017fbec] = SoTN_w1_024.WeaponUnused3C_w1_024,
            };
    }
}
