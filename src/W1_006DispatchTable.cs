/*
 * Describes the code overlay named w1_006 to the runtime's dispatch layer: its name, start block,
 * base address, size, and a table that maps guest entry addresses to the C# methods for the code
 * there. A caller can look up a target address in Functions and invoke the handler with the CPU
 * context and memory. Every property returns a fixed value, so the class holds no changing state.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W1_006DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        public string Name => "w1_006";
        public int LbaStart => 26904;
        /// <summary>
        /// Base plus Size ends the covered range at 0x8017d000 + 0x3000 = 0x80180000, and every key
        /// in Functions lies inside it, from 0x8017dc54 to 0x8017e9b0.
        /// </summary>
        public uint Base => 0x8017d000u;
        public uint Size => 0x00003000u;

        /// <summary>
        /// The table is built once per instance and exposed read-only, and a duplicate key here
        /// would throw during construction. Lookups match exact entry addresses only. The entries
        /// from 0x8017e958 onward are 8 bytes apart, so each of those spans at most 8 bytes.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
            { 0x8017dc54u, SoTN_w1_006.DestroyEntity_w1_006 },
            { 0x8017dcc0u, SoTN_w1_006.LoadWeaponPalette_w1_006 },
            { 0x8017dd58u, SoTN_w1_006.SetSpriteBank1_w1_006 },
            { 0x8017dd80u, SoTN_w1_006.SetSpriteBank2_w1_006 },
            { 0x8017dda8u, SoTN_w1_006.SetWeaponAnimation_w1_006 },
            { 0x8017ddd0u, SoTN_w1_006.DecelerateX_w1_006 },
            { 0x8017de18u, SoTN_w1_006.DecelerateY_w1_006 },
            { 0x8017de60u, SoTN_w1_006.SetSpeedX_w1_006 },
            { 0x8017de88u, SoTN_w1_006.DestroyEntityWeapon_w1_006 },
            { 0x8017def8u, SoTN_w1_006.SetWeaponProperties_w1_006 },
            { 0x8017dff4u, SoTN_w1_006.EntityWeaponAttack_w1_006 },
            { 0x8017e210u, SoTN_w1_006.func_ptr_80170004_w1_006 },
            { 0x8017e6a0u, SoTN_w1_006.func_2E000_8017B6A0_w1_006 },
            { 0x8017e798u, SoTN_w1_006.func_ptr_80170008_w1_006 },
            { 0x8017e958u, SoTN_w1_006.func_ptr_8017000C_w1_006 },
            { 0x8017e960u, SoTN_w1_006.func_ptr_80170010_w1_006 },
            { 0x8017e968u, SoTN_w1_006.func_ptr_80170014_w1_006 },
            { 0x8017e970u, SoTN_w1_006.GetWeaponId_w1_006 },
            { 0x8017e978u, SoTN_w1_006.EntityWeaponShieldSpell_w1_006 },
            { 0x8017e980u, SoTN_w1_006.func_ptr_80170024_w1_006 },
            { 0x8017e988u, SoTN_w1_006.func_ptr_80170028_w1_006 },
            { 0x8017e990u, SoTN_w1_006.WeaponUnused2C_w1_006 },
            { 0x8017e998u, SoTN_w1_006.WeaponUnused30_w1_006 },
            { 0x8017e9a0u, SoTN_w1_006.WeaponUnused34_w1_006 },
            { 0x8017e9a8u, SoTN_w1_006.WeaponUnused38_w1_006 },
            { 0x8017e9b0u, SoTN_w1_006.WeaponUnused3C_w1_006 },
        };
    }
}
