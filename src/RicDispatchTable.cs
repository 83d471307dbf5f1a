using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_ric;

namespace Recompiled;

/// <summary>
/// Describes one overlay image and its entry points for the dispatcher. It holds no state beyond
/// constants and a table built once per instance, so any instance gives the same answers.
/// </summary>
public sealed class RicDispatchTable : IOverlay
{
    /// <summary>
    /// Short identifier for the overlay. It matches the "_ric" suffix on the translated routines
    /// and on the SoTN_ric class they come from.
    /// </summary>
    public string Name => "ric";
    /// <summary>
    /// Starting position of the overlay on the disc, counted in sectors rather than bytes.
    /// </summary>
    public int LbaStart => 25814;
    /// <summary>
    /// Address in the console's memory where this overlay sits. The keys in Functions are absolute
    /// addresses within this placement, not offsets.
    /// </summary>
    public uint Base => 0x8013C000;
    /// <summary>
    /// Length in bytes of the overlay's memory image. The exclusive end is 0x8013C000 + 0x39A58 =
    /// 0x80175A58, and every dispatch key must fall below that end.
    /// </summary>
    public uint Size => 0x39A58;

    /// <summary>
    /// Each trailing "@" comment is the key minus Base. For example, 0x80156c60 - 0x8013C000 =
    /// 0x1ac60. Every key must lie in [Base, Base + Size). The highest key, 0x8017328c, sits at
    /// offset 0x3728c, which is below Size 0x39A58. If Base changes, the keys and these offsets
    /// must move together. The initializer uses indexer assignment, so a repeated address does not
    /// throw: the later entry silently replaces the earlier one. An address absent from this table
    /// has no translated routine in this overlay, even when it falls inside the range.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x80159bc8] = RicResetPose, // @ 0x1dbc8
        [0x80159c04] = func_80159C04, // @ 0x1dc04
        [0x8015e484] = func_8015E484, // @ 0x22484
        [0x8015e7b4] = RicGetPlayerSensor, // @ 0x227b4
        [0x8015e800] = RicCheckFloor, // @ 0x22800
        [0x8015f680] = RicCheckWallLeft, // @ 0x23680
        [0x8015f8f8] = RicGetFreeEntity, // @ 0x238f8
        [0x8015f96c] = RicGetFreeEntityReverse, // @ 0x2396c
        [0x8015f9f0] = func_8015F9F0, // @ 0x239f0
        [0x8015fa5c] = func_8015FA5C, // @ 0x23a5c
        [0x8015fab8] = RicSetSubweaponParams, // @ 0x23ab8
        [0x8015fb84] = RicCheckSubweapon, // @ 0x23b84
        [0x8015fdb0] = func_8015FDB0, // @ 0x23db0
        [0x80165dd8] = func_80165DD8, // @ 0x29dd8
        [0x80166024] = func_80166024, // @ 0x2a024
        [0x80166044] = func_80166044, // @ 0x2a044
        [0x80167fc0] = func_80167FC0, // @ 0x2bfc0
        [0x80168004] = func_80168004, // @ 0x2c004
        [0x801682b4] = RicCheckHolyWaterCollision, // @ 0x2c2b4
        [0x8016840c] = func_8016840C_ric, // @ 0x2c40c
    };
}
