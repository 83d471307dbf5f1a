/*
 * Registers one code overlay with the runtime's dispatcher by exposing its name, a fixed start
 * value, its load address range, and a table that maps each entry address in that range to the
 * handler run for it. The table is built once per instance and only read afterwards, and each
 * handler receives the CPU context and memory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W0_018DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        public string Name => "w0_018";
        public int LbaStart => 26246;
        /// <summary>
        /// Base plus Size gives the range 0x8017A000 up to 0x8017D000, and every key below lies
        /// inside it, from 0x8017A740 to 0x8017B1AC.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 0x3000;
        /// <summary>
        /// Keys are absolute addresses and all distinct; the entries from 0x8017B14C onward sit 8
        /// bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017A740] = SoTN_w0_018.DestroyEntity_w0_018,
            [0x8017A7AC] = SoTN_w0_018.LoadWeaponPalette_w0_018,
            [0x8017A7DC] = SoTN_w0_018.func_8017A7DC_w0_018,
            [0x8017A844] = SoTN_w0_018.SetSpriteBank1_w0_018,
            [0x8017A86C] = SoTN_w0_018.SetSpriteBank2_w0_018,
            [0x8017A894] = SoTN_w0_018.SetWeaponAnimation_w0_018,
            [0x8017A8BC] = SoTN_w0_018.DecelerateX_w0_018,
            [0x8017A904] = SoTN_w0_018.DecelerateY_w0_018,
            [0x8017A94C] = SoTN_w0_018.SetSpeedX_w0_018,
            [0x8017A974] = SoTN_w0_018.DestroyEntityWeapon_w0_018,
            [0x8017A9E4] = SoTN_w0_018.SetWeaponProperties_w0_018,
            [0x8017AAE0] = SoTN_w0_018.DebugShowWaitInfo_w0_018,
            [0x8017AB80] = SoTN_w0_018.DebugInputWait_w0_018,
            [0x8017ABE4] = SoTN_w0_018.EntityWeaponAttack_w0_018,
            [0x8017AF10] = SoTN_w0_018.func_ptr_80170004_w0_018,
            [0x8017B14C] = SoTN_w0_018.func_ptr_80170008_w0_018,
            [0x8017B154] = SoTN_w0_018.func_ptr_8017000C_w0_018,
            [0x8017B15C] = SoTN_w0_018.func_ptr_80170010_w0_018,
            [0x8017B164] = SoTN_w0_018.func_ptr_80170014_w0_018,
            [0x8017B16C] = SoTN_w0_018.GetWeaponId_w0_018,
            [0x8017B174] = SoTN_w0_018.EntityWeaponShieldSpell_w0_018,
            [0x8017B17C] = SoTN_w0_018.func_ptr_80170024_w0_018,
            [0x8017B184] = SoTN_w0_018.func_ptr_80170028_w0_018,
            [0x8017B18C] = SoTN_w0_018.WeaponUnused2C_w0_018,
            [0x8017B194] = SoTN_w0_018.WeaponUnused30_w0_018,
            [0x8017B19C] = SoTN_w0_018.WeaponUnused34_w0_018,
            [0x8017B1A4] = SoTN_w0_018.WeaponUnused38_w0_018,
            [0x8017B1AC] = SoTN_w0_018.WeaponUnused3C_w0_018,
        };
    }
}
