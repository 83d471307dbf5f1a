/*
 * Describes one code overlay by giving its name, load position, its address window and a table
 * that maps addresses inside that window to C# methods taking a CPU context and memory. A caller
 * can look up an address in Functions to find the method to run.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_015DispatchTable : IOverlay
{
    public string Name => "w0_015";
    public int LbaStart => 26204;
    /// <summary>
    /// Base plus Size gives the window 0x8017A000 up to, but not including, 0x8017D000. Every key
    /// in Functions falls inside it, from 0x8017A7E4 to 0x8017BFC0.
    /// </summary>
    public uint Base => 0x8017A000;
    public uint Size => 0x00003000;

    /// <summary>
    /// Keys are absolute addresses, not offsets; 0x8017A7E4 is offset 0x7E4 from Base. The
    /// indexer-style initializer means a repeated key would silently replace the earlier entry
    /// instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x8017A7E4] = SoTN_w0_015.DestroyEntity_w0_015,
            [0x8017A850] = SoTN_w0_015.LoadWeaponPalette_w0_015,
            [0x8017A8E8] = SoTN_w0_015.SetSpriteBank1_w0_015,
            [0x8017A910] = SoTN_w0_015.SetSpriteBank2_w0_015,
            [0x8017A938] = SoTN_w0_015.SetWeaponAnimation_w0_015,
            [0x8017A960] = SoTN_w0_015.DecelerateX_w0_015,
            [0x8017A9A8] = SoTN_w0_015.DecelerateY_w0_015,
            [0x8017A9F0] = SoTN_w0_015.SetSpeedX_w0_015,
            [0x8017AA18] = SoTN_w0_015.DestroyEntityWeapon_w0_015,
            [0x8017AA88] = SoTN_w0_015.SetWeaponProperties_w0_015,
            [0x8017AB84] = SoTN_w0_015.EntityWeaponAttack_w0_015,
            [0x8017AF14] = SoTN_w0_015.func_ptr_80170004_w0_015,
            [0x8017B00C] = SoTN_w0_015.func_ptr_80170008_w0_015,
            [0x8017B17C] = SoTN_w0_015.func_ptr_8017000C_w0_015,
            [0x8017BA04] = SoTN_w0_015.func_ptr_80170010_w0_015,
            [0x8017BD34] = SoTN_w0_015.func_ptr_80170014_w0_015,
            [0x8017BF80] = SoTN_w0_015.GetWeaponId_w0_015,
            [0x8017BF88] = SoTN_w0_015.EntityWeaponShieldSpell_w0_015,
            [0x8017BF90] = SoTN_w0_015.func_ptr_80170024_w0_015,
            [0x8017BF98] = SoTN_w0_015.func_ptr_80170028_w0_015,
            [0x8017BFA0] = SoTN_w0_015.WeaponUnused2C_w0_015,
            [0x8017BFA8] = SoTN_w0_015.WeaponUnused30_w0_015,
            [0x8017BFB0] = SoTN_w0_015.WeaponUnused34_w0_015,
            [0x8017BFB8] = SoTN_w0_015.WeaponUnused38_w0_015,
            [0x8017BFC0] = SoTN_w0_015.WeaponUnused3C_w0_015,
        };
}
