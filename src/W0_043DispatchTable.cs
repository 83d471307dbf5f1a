/*
 * Describes one loadable overlay to the runtime through IOverlay: a name, a start value, a memory
 * window given by a base address and size, and a table that maps entry addresses to handlers
 * taking a CPU context and memory. The class holds only fixed values and that table.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public sealed class W0_043DispatchTable : IOverlay {
        public string Name => "w0_043";
        public int LbaStart => 0x67E4;
        /// <summary>
        /// Base and Size give the window 0x8017A000 to 0x8017CFFF, and every key in Functions lies
        /// inside it, from 0x8017B05C to 0x8017BD6C.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 0x3000;

        /// <summary>
        /// Keys are absolute addresses, not offsets from Base. With index-initializer syntax a
        /// repeated key would silently replace the earlier entry rather than throw.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>() {
            [0x8017B05C] = SoTN_w0_043.DestroyEntity_w0_043,
            [0x8017B0C8] = SoTN_w0_043.LoadWeaponPalette_w0_043,
            [0x8017B160] = SoTN_w0_043.SetSpriteBank1_w0_043,
            [0x8017B188] = SoTN_w0_043.SetSpriteBank2_w0_043,
            [0x8017B1B0] = SoTN_w0_043.SetWeaponAnimation_w0_043,
            [0x8017B1D8] = SoTN_w0_043.DecelerateX_w0_043,
            [0x8017B220] = SoTN_w0_043.DecelerateY_w0_043,
            [0x8017B268] = SoTN_w0_043.SetSpeedX_w0_043,
            [0x8017B290] = SoTN_w0_043.DestroyEntityWeapon_w0_043,
            [0x8017B300] = SoTN_w0_043.SetWeaponProperties_w0_043,
            [0x8017B3FC] = SoTN_w0_043.EntityWeaponAttack_w0_043,
            [0x8017B920] = SoTN_w0_043.func_ptr_80170004_w0_043,
            [0x8017BB74] = SoTN_w0_043.func_ptr_80170008_w0_043,
            [0x8017BD14] = SoTN_w0_043.func_ptr_8017000C_w0_043,
            [0x8017BD1C] = SoTN_w0_043.func_ptr_80170010_w0_043,
            [0x8017BD24] = SoTN_w0_043.func_ptr_80170014_w0_043,
            [0x8017BD2C] = SoTN_w0_043.GetWeaponId_w0_043,
            [0x8017BD34] = SoTN_w0_043.EntityWeaponShieldSpell_w0_043,
            [0x8017BD3C] = SoTN_w0_043.func_ptr_80170024_w0_043,
            [0x8017BD44] = SoTN_w0_043.func_ptr_80170028_w0_043,
            [0x8017BD4C] = SoTN_w0_043.WeaponUnused2C_w0_043,
            [0x8017BD54] = SoTN_w0_043.WeaponUnused30_w0_043,
            [0x8017BD5C] = SoTN_w0_043.WeaponUnused34_w0_043,
            [0x8017BD64] = SoTN_w0_043.WeaponUnused38_w0_043,
            [0x8017BD6C] = SoTN_w0_043.WeaponUnused3C_w0_043,
        };
    }
}
