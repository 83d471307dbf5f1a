/*
 * Describes one loadable code overlay through the IOverlay members: a name, a starting disc
 * sector, the address it occupies in memory, its byte length and a table of handlers. The handler
 * table maps absolute entry addresses to static methods that take a CpuContext and an IMemory.
 * Every key lies inside the span from Base to Base plus Size.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

// ---------------------------------------------------------------------------
// WEAPON OVERLAY w0_024
//
// Disc: LBA 26330.
//
// Size: 12,288 bytes
// ---------------------------------------------------------------------------
public sealed class W0_024DispatchTable : IOverlay
{
    public string Name => "w0_024";
    /// <summary>
    /// Logical block address where the overlay starts, the same 26330 given in the header.
    /// </summary>
    public int LbaStart => 26330;
    /// <summary>
    /// Load address the table keys are measured from: 0x8017ADE0 minus this base is 0xDE0, the
    /// offset of the first handler.
    /// </summary>
    public uint Base => 0x8017A000;
    /// <summary>
    /// 0x3000 is the 12,288 bytes in the header, so the span ends at 0x8017D000; the highest key,
    /// 0x8017CBEC, sits at offset 0x2BEC.
    /// </summary>
    public uint Size => 0x3000;

    /// <summary>
    /// Keys are written in decimal and equal the hex after each entry, e.g. 2149035488 is
    /// 0x8017ADE0. The final five run from 0x8017CBCC to 0x8017CBEC, 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [2149035488] = SoTN_w0_024.DestroyEntity_w0_024,  // 0x8017ADE0
        [2149035596] = SoTN_w0_024.LoadWeaponPalette_w0_024,  // 0x8017AE4C
        [2149035748] = SoTN_w0_024.SetSpriteBank1_w0_024,  // 0x8017AEE4
        [2149035788] = SoTN_w0_024.SetSpriteBank2_w0_024,  // 0x8017AF0C
        [2149035828] = SoTN_w0_024.SetWeaponAnimation_w0_024,  // 0x8017AF34
        [2149035868] = SoTN_w0_024.DecelerateX_w0_024,  // 0x8017AF5C
        [2149035940] = SoTN_w0_024.DecelerateY_w0_024,  // 0x8017AFA4
        [2149036012] = SoTN_w0_024.SetSpeedX_w0_024,  // 0x8017AFEC
        [2149036052] = SoTN_w0_024.DestroyEntityWeapon_w0_024,  // 0x8017B014
        [2149036164] = SoTN_w0_024.SetWeaponProperties_w0_024,  // 0x8017B084
        [2149036416] = SoTN_w0_024.EntityWeaponAttack_w0_024,  // 0x8017B180
        [2149037724] = SoTN_w0_024.func_ptr_80170004_w0_024,  // 0x8017B69C
        [2149037732] = SoTN_w0_024.func_ptr_80170008_w0_024,  // 0x8017B6A4
        [2149037740] = SoTN_w0_024.func_ptr_8017000C_w0_024,  // 0x8017B6AC
        [2149037748] = SoTN_w0_024.func_ptr_80170010_w0_024,  // 0x8017B6B4
        [2149037756] = SoTN_w0_024.func_ptr_80170014_w0_024,  // 0x8017B6BC
        [2149037764] = SoTN_w0_024.GetWeaponId_w0_024,  // 0x8017B6C4
        [2149037772] = SoTN_w0_024.EntityWeaponShieldSpell_w0_024,  // 0x8017B6CC
        [2149041620] = SoTN_w0_024.func_ptr_80170024_w0_024,  // 0x8017C5D4
        [2149043140] = SoTN_w0_024.func_ptr_80170028_w0_024,  // 0x8017CBC4
        [2149043148] = SoTN_w0_024.WeaponUnused2C_w0_024,
        [2149043156] = SoTN_w0_024.WeaponUnused30_w0_024,
        [2149043164] = SoTN_w0_024.WeaponUnused34_w0_024,
        [2149043172] = SoTN_w0_024.WeaponUnused38_w0_024,
        [2149043180] = SoTN_w0_024.WeaponUnused3C_w0_024,
    };
}
