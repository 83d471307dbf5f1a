/*
 * Implements IOverlay for the overlay named w0_037, giving a fixed address window and a table that
 * maps each entry address to the C# method emulating the code there. Every property returns a
 * constant, and the dictionary is built once per instance.
 */
using System;
using System.Collections.Generic;

namespace Recompiled
{
    public sealed class W0_037DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        public string Name => "w0_037";
        public int LbaStart => 26512;
        /// <summary>
        /// Base and Size define the window 0x8017A000 up to 0x8017D000 exclusive. Every key in
        /// Functions falls inside it: the lowest is 0x8017A7C4 and the highest is 0x8017BBDC.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 0x3000;

        /// <summary>
        /// Each handler receives the CPU context and memory. The indexer-style initializer
        /// overwrites a repeated key silently instead of throwing, so keys must stay unique. The
        /// entries from 0x8017BB84 onward are spaced eight bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x8017a7c4] = SoTN_w0_037.DestroyEntity_w0_037,
            [0x8017a7dc] = SoTN_w0_037.func_8017A7DC_w0_037,
            [0x8017a830] = SoTN_w0_037.LoadWeaponPalette_w0_037,
            [0x8017a8c8] = SoTN_w0_037.SetSpriteBank1_w0_037,
            [0x8017a8f0] = SoTN_w0_037.SetSpriteBank2_w0_037,
            [0x8017a918] = SoTN_w0_037.SetWeaponAnimation_w0_037,
            [0x8017a940] = SoTN_w0_037.DecelerateX_w0_037,
            [0x8017a988] = SoTN_w0_037.DecelerateY_w0_037,
            [0x8017a9d0] = SoTN_w0_037.SetSpeedX_w0_037,
            [0x8017a9f8] = SoTN_w0_037.DestroyEntityWeapon_w0_037,
            [0x8017aa68] = SoTN_w0_037.SetWeaponProperties_w0_037,
            [0x8017ab64] = SoTN_w0_037.EntityWeaponAttack_w0_037,
            [0x8017adf8] = SoTN_w0_037.func_107000_8017ADF8_w0_037,
            [0x8017aef0] = SoTN_w0_037.func_107000_8017AEF0_w0_037,
            [0x8017b0ac] = SoTN_w0_037.func_107000_8017B0AC_w0_037,
            [0x8017b268] = SoTN_w0_037.func_ptr_80170004_w0_037,
            [0x8017b83c] = SoTN_w0_037.func_ptr_80170008_w0_037,
            [0x8017bb84] = SoTN_w0_037.func_ptr_8017000C_w0_037,
            [0x8017bb8c] = SoTN_w0_037.func_ptr_80170010_w0_037,
            [0x8017bb94] = SoTN_w0_037.func_ptr_80170014_w0_037,
            [0x8017bb9c] = SoTN_w0_037.GetWeaponId_w0_037,
            [0x8017bba4] = SoTN_w0_037.EntityWeaponShieldSpell_w0_037,
            [0x8017bbac] = SoTN_w0_037.func_ptr_80170024_w0_037,
            [0x8017bbb4] = SoTN_w0_037.func_ptr_80170028_w0_037,
            [0x8017bbbc] = SoTN_w0_037.WeaponUnused2C_w0_037,
            [0x8017bbc4] = SoTN_w0_037.WeaponUnused30_w0_037,
            [0x8017bbcc] = SoTN_w0_037.WeaponUnused34_w0_037,
            [0x8017bbd4] = SoTN_w0_037.WeaponUnused38_w0_037,
            [0x8017bbdc] = SoTN_w0_037.WeaponUnused3C_w0_037,
        };
    }
}
