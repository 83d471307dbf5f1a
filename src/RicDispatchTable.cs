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
        [0x80156c60] = DestroyEntity_ric, // @ 0x1ac60
        [0x80156ccc] = GetTeleportToOtherCastle_ric, // @ 0x1accc
        [0x80156de4] = func_80156DE4, // @ 0x1ade4
#if false // Left out of the build (see README): needs RicInit, itself left out
        [0x80156f40] = RicInit, // @ 0x1af40
#endif
#if false // Left out of the build (see README): needs CheckStageCollision_ric, itself left out
        [0x801572a8] = CheckStageCollision_ric, // @ 0x1b2a8
#endif
#if false // Left out of the build (see README): needs CheckBladeDashInput, itself left out
        [0x80157894] = CheckBladeDashInput, // @ 0x1b894
#endif
        [0x80157a50] = CheckHighJumpInput, // @ 0x1ba50
#if false // Left out of the build (see README): needs RicMain, which nothing defines
        [0x80157bfc] = RicMain, // @ 0x1bbfc
#endif
#if false // Left out of the build (see README): needs RicDebugOff, which nothing defines
        [0x801587c0] = RicDebugOff, // @ 0x1c7c0
#endif
#if false // Left out of the build (see README): needs RicDebugEnter, which nothing defines
        [0x801587d0] = RicDebugEnter, // @ 0x1c7d0
#endif
#if false // Left out of the build (see README): needs RicDebugExit, which nothing defines
        [0x80158814] = RicDebugExit, // @ 0x1c814
#endif
#if false // Left out of the build (see README): needs RicDebug, which nothing defines
        [0x8015885c] = RicDebug, // @ 0x1c85c
#endif
#if false // Left out of the build (see README): needs func_80158B04, which nothing defines
        [0x80158b04] = func_80158B04, // @ 0x1cb04
#endif
#if false // Left out of the build (see README): needs RicStepStand, which nothing defines
        [0x80158bfc] = RicStepStand, // @ 0x1cbfc
#endif
#if false // Left out of the build (see README): needs RicStepWalk, which nothing defines
        [0x80158f38] = RicStepWalk, // @ 0x1cf38
#endif
#if false // Left out of the build (see README): needs RicStepRun, which nothing defines
        [0x80158fa4] = RicStepRun, // @ 0x1cfa4
#endif
#if false // Left out of the build (see README): needs RicStepJump, which nothing defines
        [0x801590a0] = RicStepJump, // @ 0x1d0a0
#endif
#if false // Left out of the build (see README): needs RicStepFall, which nothing defines
        [0x801595d8] = RicStepFall, // @ 0x1d5d8
#endif
#if false // Left out of the build (see README): needs RicStepCrouch, which nothing defines
        [0x80159670] = RicStepCrouch, // @ 0x1d670
#endif
        [0x80159bc8] = RicResetPose, // @ 0x1dbc8
        [0x80159c04] = func_80159C04, // @ 0x1dc04
#if false // Left out of the build (see README): needs RicStepHit, itself left out
        [0x80159ce4] = RicStepHit, // @ 0x1dce4
#endif
#if false // Left out of the build (see README): needs RicStepBossGrab, which nothing defines
        [0x8015a7d0] = RicStepBossGrab, // @ 0x1e7d0
#endif
#if false // Left out of the build (see README): needs RicStepDead, which nothing defines
        [0x8015a9b0] = RicStepDead, // @ 0x1e9b0
#endif
#if false // Left out of the build (see README): needs RicStepStandInAir, which nothing defines
        [0x8015afe0] = RicStepStandInAir, // @ 0x1efe0
#endif
#if false // Left out of the build (see README): needs RicStepEnableFlameWhip, which nothing defines
        [0x8015b098] = RicStepEnableFlameWhip, // @ 0x1f098
#endif
#if false // Left out of the build (see README): needs RicStepHydrostorm, which nothing defines
        [0x8015b18c] = RicStepHydrostorm, // @ 0x1f18c
#endif
#if false // Left out of the build (see README): needs RicStepGenericSubwpnCrash, which nothing defines
        [0x8015b1e8] = RicStepGenericSubwpnCrash, // @ 0x1f1e8
#endif
#if false // Left out of the build (see README): needs RicStepThrowDaggers, which nothing defines
        [0x8015b244] = RicStepThrowDaggers, // @ 0x1f244
#endif
#if false // Left out of the build (see README): needs RicStepDeadPrologue, which nothing defines
        [0x8015b348] = RicStepDeadPrologue, // @ 0x1f348
#endif
#if false // Left out of the build (see README): needs RicStepSlide, which nothing defines
        [0x8015b898] = RicStepSlide, // @ 0x1f898
#endif
        [0x8015bb80] = func_8015BB80, // @ 0x1fb80
        [0x8015bcd0] = RicStepTeleport, // @ 0x1fcd0
        [0x8015be84] = RicStepSlideKick, // @ 0x1fe84
        [0x8015c178] = RicStepBladeDash, // @ 0x20178
#if false // Left out of the build (see README): needs RicStepHighJump, which nothing defines
        [0x8015c2a8] = RicStepHighJump, // @ 0x202a8
#endif
#if false // Left out of the build (see README): needs InitRicAfterImage, which nothing defines
        [0x8015c4ac] = InitRicAfterImage, // @ 0x204ac
#endif
#if false // Left out of the build (see README): needs DrawRicAfterImage, which nothing defines
        [0x8015c6d4] = DrawRicAfterImage, // @ 0x206d4
#endif
        [0x8015c908] = RicSetStep, // @ 0x20908
        [0x8015c920] = RicSetAnimation, // @ 0x20920
        [0x8015c93c] = RicDecelerateX, // @ 0x2093c
        [0x8015c984] = DecelerateY_ric, // @ 0x20984
#if false // Left out of the build (see README): needs RicCheckFacing, which nothing defines
        [0x8015c9cc] = RicCheckFacing, // @ 0x209cc
#endif
        [0x8015ca84] = RicSetSpeedX, // @ 0x20a84
#if false // Left out of the build (see README): needs func_8015CAAC, which nothing defines
        [0x8015caac] = func_8015CAAC, // @ 0x20aac
#endif
#if false // Left out of the build (see README): needs RicSetInvincibilityFrames, which nothing defines
        [0x8015cad4] = RicSetInvincibilityFrames, // @ 0x20ad4
#endif
#if false // Left out of the build (see README): needs DisableAfterImage, which nothing defines
        [0x8015cb58] = DisableAfterImage, // @ 0x20b58
#endif
        [0x8015cc28] = func_8015CC28, // @ 0x20c28
        [0x8015cc50] = RicSetDebug, // @ 0x20c50
        [0x8015cc70] = RicSetInit, // @ 0x20c70
        [0x8015ccc8] = RicSetCrouch, // @ 0x20cc8
        [0x8015cd98] = RicSetStand, // @ 0x20d98
        [0x8015cde0] = RicSetWalk, // @ 0x20de0
        [0x8015ce7c] = RicSetRun, // @ 0x20e7c
        [0x8015cf08] = RicSetFall, // @ 0x20f08
#if false // Left out of the build (see README): needs RicSetJump, itself left out
        [0x8015d020] = RicSetJump, // @ 0x21020
#endif
        [0x8015d120] = RicSetHighJump, // @ 0x21120
        [0x8015d1d0] = RicCheckSubwpnChainLimit, // @ 0x211d0
#if false // Left out of the build (see README): needs RicDoSubweapon, which nothing defines
        [0x8015d250] = RicDoSubweapon, // @ 0x21250
#endif
#if false // Left out of the build (see README): needs RicDoAttack, which nothing defines
        [0x8015d3cc] = RicDoAttack, // @ 0x213cc
#endif
#if false // Left out of the build (see README): needs RicDoCrash, which nothing defines
        [0x8015d678] = RicDoCrash, // @ 0x21678
#endif
#if false // Left out of the build (see README): needs RicSetDeadPrologue, which nothing defines
        [0x8015d9b4] = RicSetDeadPrologue, // @ 0x219b4
#endif
#if false // Left out of the build (see README): needs RicSetSlide, which nothing defines
        [0x8015d9d4] = RicSetSlide, // @ 0x219d4
#endif
#if false // Left out of the build (see README): needs RicSetSlideKick, which nothing defines
        [0x8015da60] = RicSetSlideKick, // @ 0x21a60
#endif
#if false // Left out of the build (see README): needs RicSetBladeDash, which nothing defines
        [0x8015db04] = RicSetBladeDash, // @ 0x21b04
#endif
#if false // Left out of the build (see README): needs RicCheckInput, which nothing defines
        [0x8015dbb0] = RicCheckInput, // @ 0x21bb0
#endif
#if false // Left out of the build (see README): needs DebugShowWaitInfo_ric, which nothing defines
        [0x8015e380] = DebugShowWaitInfo_ric, // @ 0x22380
#endif
#if false // Left out of the build (see README): needs DebugInputWait_ric, which nothing defines
        [0x8015e420] = DebugInputWait_ric, // @ 0x22420
#endif
        [0x8015e484] = func_8015E484, // @ 0x22484
        [0x8015e7b4] = RicGetPlayerSensor, // @ 0x227b4
        [0x8015e800] = RicCheckFloor, // @ 0x22800
#if false // Left out of the build (see README): needs RicCheckCeiling, which nothing defines
        [0x8015ee28] = RicCheckCeiling, // @ 0x22e28
#endif
#if false // Left out of the build (see README): needs RicCheckWallRight, which nothing defines
        [0x8015f414] = RicCheckWallRight, // @ 0x23414
#endif
        [0x8015f680] = RicCheckWallLeft, // @ 0x23680
        [0x8015f8f8] = RicGetFreeEntity, // @ 0x238f8
        [0x8015f96c] = RicGetFreeEntityReverse, // @ 0x2396c
        [0x8015f9f0] = func_8015F9F0, // @ 0x239f0
        [0x8015fa5c] = func_8015FA5C, // @ 0x23a5c
        [0x8015fab8] = RicSetSubweaponParams, // @ 0x23ab8
        [0x8015fb84] = RicCheckSubweapon, // @ 0x23b84
        [0x8015fdb0] = func_8015FDB0, // @ 0x23db0
#if false // Left out of the build (see README): needs RicEntityHitByHoly, which nothing defines
        [0x8015fea8] = RicEntityHitByHoly, // @ 0x23ea8
#endif
#if false // Left out of the build (see README): needs RicEntityHitByDark, which nothing defines
        [0x801601dc] = RicEntityHitByDark, // @ 0x241dc
#endif
        [0x801603b4] = RicEntityDummy, // @ 0x243b4
#if false // Left out of the build (see README): needs func_801603BC, which nothing defines
        [0x801603bc] = func_801603BC, // @ 0x243bc
#endif
#if false // Left out of the build (see README): needs RicUpdatePlayerEntities, which nothing defines
        [0x801603c4] = RicUpdatePlayerEntities, // @ 0x243c4
#endif
        [0x801606bc] = RicCreateEntFactoryFromEntity, // @ 0x246bc
        [0x80160788] = RicEntityFactory, // @ 0x24788
#if false // Left out of the build (see README): needs RicEntitySlideKick, which nothing defines
        [0x80160c38] = RicEntitySlideKick, // @ 0x24c38
#endif
#if false // Left out of the build (see README): needs func_80160D2C, which nothing defines
        [0x80160d2c] = func_80160D2C, // @ 0x24d2c
#endif
#if false // Left out of the build (see README): needs RicEntityBladeDash, which nothing defines
        [0x80160e4c] = RicEntityBladeDash, // @ 0x24e4c
#endif
#if false // Left out of the build (see README): needs func_80160F0C, which nothing defines
        [0x80160f0c] = func_80160F0C, // @ 0x24f0c
#endif
#if false // Left out of the build (see README): needs RicEntitySmokePuff, which nothing defines
        [0x80160fc4] = RicEntitySmokePuff, // @ 0x24fc4
#endif
#if false // Left out of the build (see README): needs RicEntityHitByCutBlood, which nothing defines
        [0x8016147c] = RicEntityHitByCutBlood, // @ 0x2547c
#endif
        [0x80161c2c] = func_80161C2C, // @ 0x25c2c
        [0x80161ef8] = func_80161EF8, // @ 0x25ef8
        [0x80161ff0] = RicEntityApplyMariaPowerAnim, // @ 0x25ff0
        [0x801623e0] = func_801623E0, // @ 0x263e0
        [0x80162604] = func_80162604, // @ 0x26604
        [0x80162870] = RicEntityMariaPowers, // @ 0x26870
        [0x80162c7c] = RicEntityNotImplemented4, // @ 0x26c7c
        [0x80162c84] = RicEntityMaria, // @ 0x26c84
        [0x80162e9c] = func_80162E9C, // @ 0x26e9c
#if false // Left out of the build (see README): needs RicEntityPlayerBlinkWhite, which nothing defines
        [0x80162ef8] = RicEntityPlayerBlinkWhite, // @ 0x26ef8
#endif
        [0x801641a0] = func_801641A0, // @ 0x281a0
        [0x80164444] = RicEntityShrinkingPowerUpRing, // @ 0x28444
#if false // Left out of the build (see README): needs RicEntityHitByIce, which nothing defines
        [0x80164df8] = RicEntityHitByIce, // @ 0x28df8
#endif
        [0x801656b0] = RicEntityHitByLightning, // @ 0x296b0
        [0x80165dd8] = func_80165DD8, // @ 0x29dd8
        [0x80166024] = func_80166024, // @ 0x2a024
        [0x80166044] = func_80166044, // @ 0x2a044
        [0x80166060] = RicEntityTeleport, // @ 0x2a060
        [0x80166784] = RicEntityWhip, // @ 0x2a784
        [0x8016779c] = RicEntityArmBrandishWhip, // @ 0x2b79c
        [0x80167964] = func_80167964, // @ 0x2b964
        [0x80167a58] = RicEntityNotImplemented1, // @ 0x2ba58
        [0x80167a60] = RicEntityNotImplemented2, // @ 0x2ba60
        [0x80167a68] = RicEntityNotImplemented3, // @ 0x2ba68
        [0x80167a70] = RicEntitySubwpnHolyWaterBreakGlass, // @ 0x2ba70
        [0x80167ec4] = RicEntityCrashHydroStorm, // @ 0x2bec4
        [0x80167fc0] = func_80167FC0, // @ 0x2bfc0
        [0x80168004] = func_80168004, // @ 0x2c004
        [0x801682b4] = RicCheckHolyWaterCollision, // @ 0x2c2b4
        [0x8016840c] = func_8016840C_ric, // @ 0x2c40c
        [0x801684d8] = RicEntitySubwpnHolyWater, // @ 0x2c4d8
        [0x801687a8] = func_801687A8, // @ 0x2c7a8
        [0x80168990] = func_80168990, // @ 0x2c990
        [0x80168998] = func_80168998, // @ 0x2c998
        [0x80168a20] = RicEntitySubwpnHolyWaterFlame, // @ 0x2ca20
        [0x8016902c] = RicEntitySubwpnCrashCross, // @ 0x2d02c
        [0x80169470] = RicEntityRevivalColumn, // @ 0x2d470
#if false // Left out of the build (see README): needs RicEntitySubwpnCross, itself left out
        [0x80169704] = RicEntitySubwpnCross, // @ 0x2d704
#endif
#if false // Left out of the build (see README): needs func_80169C10, which nothing defines
        [0x80169c10] = func_80169C10, // @ 0x2dc10
#endif
#if false // Left out of the build (see README): needs RicEntitySubwpnCrossTrail, which nothing defines
        [0x80169d74] = RicEntitySubwpnCrossTrail, // @ 0x2dd74
#endif
        [0x80169f04] = RicEntitySubwpnCrashCrossParticles, // @ 0x2df04
        [0x8016a26c] = RicEntitySubwpnThrownAxe, // @ 0x2e26c
        [0x8016a974] = RicEntityCrashAxe, // @ 0x2e974
        [0x8016b0c0] = RicEntitySubwpnKnife, // @ 0x2f0c0
        [0x8016b8e8] = ReboundStoneBounce1_ric, // @ 0x2f8e8
        [0x8016b92c] = ReboundStoneBounce2_ric, // @ 0x2f92c
        [0x8016b97c] = RicEntitySubwpnReboundStone, // @ 0x2f97c
        [0x8016c1bc] = RicEntitySubwpnThrownVibhuti, // @ 0x301bc
        [0x8016c6c4] = PrimDecreaseBrightness_ric, // @ 0x306c4
        [0x8016c734] = RicEntitySubwpnAgunea, // @ 0x30734
        [0x8016cc74] = RicEntityAguneaHitEnemy, // @ 0x30c74
        [0x8016d328] = RicEntityVibhutiCrashCloud, // @ 0x31328
        [0x8016d4d8] = RicEntityCrashVibhuti, // @ 0x314d8
        [0x8016d920] = RicEntityCrashReboundStoneParticles, // @ 0x31920
        [0x8016d9c4] = func_8016D9C4, // @ 0x319c4
        [0x8016dcb8] = func_8016DCB8, // @ 0x31cb8
        [0x8016dd08] = func_8016DD08, // @ 0x31d08
        [0x8016dd18] = func_8016DD18, // @ 0x31d18
        [0x8016dd2c] = func_8016DD2C, // @ 0x31d2c
        [0x8016dd50] = func_8016DD50, // @ 0x31d50
        [0x8016dd60] = func_8016DD60, // @ 0x31d60
        [0x8016df74] = RicEntityCrashReboundStoneExplosion, // @ 0x31f74
        [0x8016e324] = RicEntityCrashReboundStone, // @ 0x32324
        [0x8016e46c] = RicEntityCrashBibleBeam, // @ 0x3246c
        [0x8016e9e4] = RicEntityCrashBible, // @ 0x329e4
        [0x8016f198] = func_8016F198, // @ 0x33198
        [0x8016f6f0] = RicEntityCrashStopwatchDoneSparkle, // @ 0x336f0
        [0x80170224] = func_80170224, // @ 0x34224
        [0x80170524] = func_80170524, // @ 0x34524
        [0x80170548] = RicEntityStopwatchCrashLightning, // @ 0x34548
        [0x801705ec] = RicEntityCrashStopwatch, // @ 0x345ec
        [0x801706c0] = GetAguneaLightningAngle, // @ 0x346c0
        [0x80170874] = AguneaShuffleParams, // @ 0x34874
        [0x8017091c] = RicEntityAguneaLightning, // @ 0x3491c
        [0x80170f64] = RicEntityAguneaCircle, // @ 0x34f64
        [0x8017161c] = RicEntitySubwpnStopwatchCircle, // @ 0x3561c
        [0x801719a4] = RicEntitySubwpnStopwatch, // @ 0x359a4
        [0x80172ae8] = RicEntitySubwpnBibleTrail, // @ 0x36ae8
        [0x80172d00] = RicEntitySubwpnBible, // @ 0x36d00
        [0x8017328c] = RicEntityCrashCrossBeam, // @ 0x3728c
    };
}
