/*
 * Describes one loadable code overlay to the dispatch runtime: its name, an LbaStart value, the
 * address window it occupies, and a table from entry addresses to C# handlers. A caller holding a
 * target address can look it up in Functions and invoke the handler with the CPU context and
 * memory. Each property returns a constant or the single dictionary built when the instance is
 * created.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public sealed class W1_054DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        public string Name => "w1_054";
        public int LbaStart => 27576;
        /// <summary>
        /// Base plus Size gives the window from 0x8017D000 up to, but not including, 0x80180000;
        /// every key in Functions lies inside it.
        /// </summary>
        public uint Base => 0x8017D000;
        public uint Size => 0x3000;

        /// <summary>
        /// Keys are exact entry addresses, so a lookup only succeeds at a handler's first address;
        /// an address partway into a function finds no entry.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x8017DF0C] = SoTN_w1_054.DestroyEntity_w1_054,
            [0x8017DF78] = SoTN_w1_054.LoadWeaponPalette_w1_054,
            [0x8017E010] = SoTN_w1_054.SetSpriteBank1_w1_054,
            [0x8017E038] = SoTN_w1_054.SetSpriteBank2_w1_054,
            [0x8017E060] = SoTN_w1_054.SetWeaponAnimation_w1_054,
            [0x8017E088] = SoTN_w1_054.DecelerateX_w1_054,
            [0x8017E0D0] = SoTN_w1_054.DecelerateY_w1_054,
            [0x8017E118] = SoTN_w1_054.SetSpeedX_w1_054,
            [0x8017E140] = SoTN_w1_054.DestroyEntityWeapon_w1_054,
            [0x8017E1B0] = SoTN_w1_054.SetWeaponProperties_w1_054,
            [0x8017E2AC] = SoTN_w1_054.EntityWeaponAttack_w1_054,
            [0x8017E888] = SoTN_w1_054.func_ptr_80170004_w1_054,
            [0x8017E890] = SoTN_w1_054.func_ptr_80170008_w1_054,
            [0x8017E898] = SoTN_w1_054.func_ptr_8017000C_w1_054,
            [0x8017E8A0] = SoTN_w1_054.func_ptr_80170010_w1_054,
            [0x8017E8A8] = SoTN_w1_054.func_ptr_80170014_w1_054,
            [0x8017E8B0] = SoTN_w1_054.GetWeaponId_w1_054,
            [0x8017E8B8] = SoTN_w1_054.EntityWeaponShieldSpell_w1_054,
            [0x8017E8C0] = SoTN_w1_054.func_ptr_80170024_w1_054,
            [0x8017E8C8] = SoTN_w1_054.func_ptr_80170028_w1_054,
            [0x8017E8D0] = SoTN_w1_054.WeaponUnused2C_w1_054,
            [0x8017E8D8] = SoTN_w1_054.WeaponUnused30_w1_054,
            [0x8017E8E0] = SoTN_w1_054.WeaponUnused34_w1_054,
            [0x8017E8E8] = SoTN_w1_054.WeaponUnused38_w1_054,
            [0x8017E8F0] = SoTN_w1_054.WeaponUnused3C_w1_054
        };
    }
}
