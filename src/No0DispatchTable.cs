namespace Recompiled
{
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    /// <summary>
    /// Maps the no0 area's original machine addresses to their translated routines. Each instance
    /// builds its own dictionary once, when it is constructed, and the area values below are fixed
    /// constants.
    /// </summary>
    public sealed class No0DispatchTable : IOverlay
    {
        /// <summary>
        /// Area name used as the key for this table. It is fixed, so two tables that report the
        /// same name would describe the same area.
        /// </summary>
        public string Name => "no0";
        /// <summary>
        /// Disc position of the area's data, as a block number. It is a constant and has to match
        /// the disc image the runtime loads.
        /// </summary>
        public int LbaStart => 32534;
        /// <summary>
        /// 2149056512 is 0x80180000 in hex. Every key in Functions lies at or above this value. The
        /// first key, 2149324884, sits 268372 bytes (0x41854) in, so the start of the range has no
        /// translated entry points.
        /// </summary>
        public uint Base => 2149056512u;
        /// <summary>
        /// 390540 bytes is 0x5F58C, so the area spans 0x80180000 up to but not including 0x801DF58C
        /// (2149447052). The last key, 2149443688, is 3364 bytes below that end. If Base or Size
        /// shrinks, keys near the top fall outside the range.
        /// </summary>
        public uint Size => 390540u;
        /// <summary>
        /// Keys are absolute addresses written in decimal, not offsets from Base. For example,
        /// 2149326744 is 0x801C1F98, the same hex that func_us_801C1F98 carries in its name. Not
        /// every hex suffix in a routine name equals its key, so match routines by key, not by
        /// name. Lookup here is an exact key match. An address that falls inside a routine but
        /// isn't its first byte finds no entry. The property has no setter, but it hands out the
        /// dictionary object itself rather than a copy.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyDictionary<uint, global::System.Action<CpuContext, IMemory>> Functions { get; } = new global::System.Collections.Generic.Dictionary<uint, global::System.Action<CpuContext, IMemory>>()
        {
            // Entries use indexer assignment, not Add, so a repeated key silently replaces the
            // earlier routine instead of throwing. Check for duplicates when adding lines. Keys
            // only 4 bytes apart, such as 2149397492 and 2149397496, or 2149440416, 2149440420 and
            // 2149440424, are separate entries and each must keep its own routine.
            [2149324884u] = SoTN_no0.NO0_EntityBackgroundBlock,
            [2149325160u] = SoTN_no0.PlayerIsWithinHitbox_no0,
            [2149325292u] = SoTN_no0.NO0_EntityLockCamera,
            [2149326408u] = SoTN_no0.EntityBreakable_no0,
            [2149326744u] = SoTN_no0.func_us_801C1F98,
            [2149326916u] = SoTN_no0.func_us_801C2044,
            [2149327236u] = SoTN_no0.func_us_801C2184,
            [2149328568u] = SoTN_no0.func_us_801C26B8,
            [2149328804u] = SoTN_no0.func_us_801C27A4,
            [2149329460u] = SoTN_no0.func_us_801C2A34,
            [2149329700u] = SoTN_no0.func_us_801C2B24,
            [2149330136u] = SoTN_no0.func_us_801C2CD8,
            [2149330556u] = SoTN_no0.func_us_801C2E7C,
            [2149331720u] = SoTN_no0.func_us_801C3308,
            [2149331764u] = SoTN_no0.CreateExplosionPuff_no0,
            [2149331956u] = SoTN_no0.EntityExplosionPuffOpaque_no0,
            [2149332872u] = SoTN_no0.Random_no0,
            [2149332920u] = SoTN_no0.Update_no0,
            [2149333684u] = SoTN_no0.UpdateStageEntities_no0,
            [2149333948u] = SoTN_no0.HitDetection_no0,
            [2149338324u] = SoTN_no0.EntityDamageDisplay_no0,
            [2149340024u] = SoTN_no0.CreateEntityFromLayout_no0,
            [2149340220u] = SoTN_no0.CreateEntityWhenInVerticalRange_no0,
            [2149340500u] = SoTN_no0.CreateEntityWhenInHorizontalRange_no0,
            [2149340780u] = SoTN_no0.FindFirstEntityToTheRight_no0,
            [2149340856u] = SoTN_no0.FindFirstEntityToTheLeft_no0,
            [2149340944u] = SoTN_no0.CreateEntitiesToTheRight_no0,
            [2149341196u] = SoTN_no0.CreateEntitiesToTheLeft_no0,
            [2149341472u] = SoTN_no0.FindFirstEntityAbove_no0,
            [2149341548u] = SoTN_no0.FindFirstEntityBelow_no0,
            [2149341636u] = SoTN_no0.CreateEntitiesAbove_no0,
            [2149341888u] = SoTN_no0.CreateEntitiesBelow_no0,
            [2149342164u] = SoTN_no0.InitRoomEntities_no0,
            [2149342540u] = SoTN_no0.UpdateRoomPosition_no0,
            [2149342720u] = SoTN_no0.CreateEntityFromCurrentEntity_no0,
            [2149342836u] = SoTN_no0.CreateEntityFromEntity_no0,
            [2149342960u] = SoTN_no0.EntityIsNearPlayer_no0,
            [2149343080u] = SoTN_no0.NO0_EntityRedDoor,
            [2149346208u] = SoTN_no0.EntityRoomForeground_no0,
            [2149346444u] = SoTN_no0.BottomCornerText_no0,
            [2149347260u] = SoTN_no0.EntitySoulStealOrb_no0,
#if false // Left out of the build (see README): needs EntityEnemyBlood_no0, which nothing defines
            [2149348176u] = SoTN_no0.EntityEnemyBlood_no0,
#endif
            [2149349376u] = SoTN_no0.DestroyEntity_no0,
            [2149349484u] = SoTN_no0.DestroyEntitiesFromIndex_no0,
            [2149349608u] = SoTN_no0.PreventEntityFromRespawning_no0,
            [2149349680u] = SoTN_no0.AnimateEntity_no0,
            [2149349864u] = SoTN_no0.UnkAnimFunc_no0,
            [2149350144u] = SoTN_no0.GetDistanceToPlayerX_no0,
            [2149350204u] = SoTN_no0.GetDistanceToPlayerY_no0,
            [2149350256u] = SoTN_no0.GetSideToPlayer_no0,
            [2149350324u] = SoTN_no0.MoveEntity_no0,
            [2149350372u] = SoTN_no0.FallEntity_no0,
            [2149350416u] = SoTN_no0.UnkCollisionFunc3_no0,
            [2149351048u] = SoTN_no0.UnkCollisionFunc2_no0,
            [2149351536u] = SoTN_no0.AllocEntity_no0,
            [2149351632u] = SoTN_no0.GetSineScaled_no0,
            [2149351676u] = SoTN_no0.GetSine_no0,
            [2149351704u] = SoTN_no0.SetEntityVelocityFromAngle_no0,
            [2149351812u] = SoTN_no0.Ratan2Shifted_no0,
            [2149351868u] = SoTN_no0.GetAngleBetweenEntitiesShifted_no0,
            [2149351940u] = SoTN_no0.GetAnglePointToEntityShifted_no0,
            [2149352012u] = SoTN_no0.AdjustValueWithinThreshold_no0,
            [2149352100u] = SoTN_no0.UnkEntityFunc0_no0,
            [2149352240u] = SoTN_no0.Ratan2_no0,
            [2149352288u] = SoTN_no0.GetAngleBetweenEntities_no0,
            [2149352344u] = SoTN_no0.GetAnglePointToEntity_no0,
            [2149352416u] = SoTN_no0.GetNormalizedAngle_no0,
            [2149352512u] = SoTN_no0.SetStep_no0,
            [2149352544u] = SoTN_no0.SetSubStep_no0,
            [2149352572u] = SoTN_no0.EntityExplosionSpawn_no0,
            [2149352720u] = SoTN_no0.InitializeEntity_no0,
            [2149352972u] = SoTN_no0.EntityDummy_no0,
            [2149353012u] = SoTN_no0.UnkCollisionFunc_no0,
            [2149353308u] = SoTN_no0.CheckFieldCollision_no0,
            [2149353652u] = SoTN_no0.GetPlayerCollisionWith_no0,
            [2149354488u] = SoTN_no0.ReplaceBreakableWithItemDrop_no0,
            [2149354672u] = SoTN_no0.PrizeDropFall_no0,
            [2149354804u] = SoTN_no0.PrizeDropFall2_no0,
            [2149355152u] = SoTN_no0.CollectHeart_no0,
            [2149355280u] = SoTN_no0.CollectGold_no0,
            [2149355500u] = SoTN_no0.CollectSubweapon_no0,
            [2149355780u] = SoTN_no0.CollectHeartVessel_no0,
            [2149355944u] = SoTN_no0.CollectLifeVessel_no0,
            [2149356024u] = SoTN_no0.CollectDummy_no0,
            [2149356064u] = SoTN_no0.EntityPrizeDrop_no0,
            [2149358228u] = SoTN_no0.EntityExplosion_no0,
            [2149358480u] = SoTN_no0.BlinkItem_no0,
            [2149358644u] = SoTN_no0.EntityEquipItemDrop_no0,
            [2149360156u] = SoTN_no0.BlitChar_no0,
            [2149360844u] = SoTN_no0.EntityRelicOrb_no0,
            [2149363612u] = SoTN_no0.EntityHeartDrop_no0,
            [2149363896u] = SoTN_no0.EntityMessageBox_no0,
            [2149365268u] = SoTN_no0.CheckColliderOffsets_no0,
            [2149365508u] = SoTN_no0.EntityUnkId13_no0,
#if false // Left out of the build (see README): needs EntityExplosionVariantsSpawner_no0, which nothing defines
            [2149365780u] = SoTN_no0.EntityExplosionVariantsSpawner_no0,
#endif
#if false // Left out of the build (see README): needs EntityGreyPuffSpawner_no0, which nothing defines
            [2149366084u] = SoTN_no0.EntityGreyPuffSpawner_no0,
#endif
#if false // Left out of the build (see README): needs EntityExplosionVariants_no0, which nothing defines
            [2149366316u] = SoTN_no0.EntityExplosionVariants_no0,
#endif
#if false // Left out of the build (see README): needs EntityGreyPuff_no0, which nothing defines
            [2149366556u] = SoTN_no0.EntityGreyPuff_no0,
#endif
#if false // Left out of the build (see README): needs EntityOlroxDrool_no0, which nothing defines
            [2149366800u] = SoTN_no0.EntityOlroxDrool_no0,
#endif
            [2149367360u] = SoTN_no0.UnkCollisionFunc5_no0,
#if false // Left out of the build (see README): needs EntityIntenseExplosion_no0, which nothing defines
            [2149367612u] = SoTN_no0.EntityIntenseExplosion_no0,
#endif
            [2149367868u] = SoTN_no0.InitializeUnkEntity_no0,
            [2149368072u] = SoTN_no0.MakeEntityFromId_no0,
            [2149368272u] = SoTN_no0.MakeExplosions_no0,
            [2149368456u] = SoTN_no0.EntityBigRedFireball_no0,
            [2149368928u] = SoTN_no0.ClutLerp_no0,
            [2149369432u] = SoTN_no0.PlaySfxPositional_no0,
            [2149369680u] = SoTN_no0.func_us_801CC750,
            [2149370104u] = SoTN_no0.func_us_801CC8F8,
            [2149370292u] = SoTN_no0.func_us_801CC9B4,
            [2149370540u] = SoTN_no0.func_us_801CCAAC,
            [2149370852u] = SoTN_no0.UpdateBirdcages,
            [2149370924u] = SoTN_no0.UpdateClockHands,
            [2149370996u] = SoTN_no0.EntityClockRoomController_no0,
            [2149373776u] = SoTN_no0.EntityClockHands_no0,
            [2149374052u] = SoTN_no0.EntityBirdcageDoor_no0,
            [2149374676u] = SoTN_no0.UpdateStatueTiles_no0,
            [2149374752u] = SoTN_no0.EntityStatue_no0,
            [2149375560u] = SoTN_no0.EntityStatueGear_no0,
            [2149376088u] = SoTN_no0.UpdateStoneDoorTiles_no0,
            [2149376248u] = SoTN_no0.EntityStoneDoor_no0,
            [2149376728u] = SoTN_no0.EntityClockRoomUnused_no0,
            [2149376736u] = SoTN_no0.func_us_801CE2E0,
            [2149377620u] = SoTN_no0.StageNamePopupDissolver_no0,
#if false // Left out of the build (see README): needs EntityStageNamePopup_no0, itself left out
            [2149378084u] = SoTN_no0.EntityStageNamePopup_no0,
#endif
            [2149381288u] = SoTN_no0.EntityDiplocephalusFoot,
#if false // Left out of the build (see README): needs UpdateFoot, itself left out
            [2149381744u] = SoTN_no0.UpdateFoot,
#endif
            [2149382416u] = SoTN_no0.EntityDiplocephalusLeg,
#if false // Left out of the build (see README): needs EntityDiplocephalus, itself left out
            [2149383144u] = SoTN_no0.EntityDiplocephalus,
#endif
            [2149385732u] = SoTN_no0.func_801D0604,
            [2149385908u] = SoTN_no0.func_801D06B4,
            [2149386008u] = SoTN_no0.EntityDiplocephalusTorso,
            [2149386392u] = SoTN_no0.func_us_801D0898,
            [2149386640u] = SoTN_no0.EntityDiplocephalusFireball,
            [2149387900u] = SoTN_no0.EntityDiplocephalusTail,
            [2149390620u] = SoTN_no0.EntitySkelerang_no0,
            [2149392548u] = SoTN_no0.EntitySkelerangBoomerang_no0,
            [2149393176u] = SoTN_no0.EntitySkelerangUnknown_no0,
            [2149393268u] = SoTN_no0.func_801CD78C_no0,
            [2149393444u] = SoTN_no0.func_us_801D2424_no0,
            [2149394124u] = SoTN_no0.func_us_801D26CC_no0,
            [2149394252u] = SoTN_no0.func_us_801D274C_no0,
            [2149394372u] = SoTN_no0.func_us_801D27C4_no0,
            [2149394936u] = SoTN_no0.StepTowards_no0,
#if false // Left out of the build (see README): needs EntityPlateLord_no0, itself left out
            [2149395044u] = SoTN_no0.EntityPlateLord_no0,
#endif
            [2149397280u] = SoTN_no0.func_801D3320,
            [2149397492u] = SoTN_no0.func_801D33F4,
            [2149397496u] = SoTN_no0.func_801D33F8,
            [2149401124u] = SoTN_no0.func_801D4224,
            [2149401332u] = SoTN_no0.func_801D42F4,
            [2149401380u] = SoTN_no0.func_us_801D4324_no0,
            [2149401760u] = SoTN_no0.func_us_801D44A0_no0,
            [2149403300u] = SoTN_no0.func_us_801D4AA4_no0,
            [2149403820u] = SoTN_no0.func_us_801D4CAC_no0,
            [2149404208u] = SoTN_no0.func_us_801D4E30_no0,
            [2149404308u] = SoTN_no0.func_us_801D4E94_no0,
            [2149404620u] = SoTN_no0.func_us_801D4FCC_no0,
            [2149404788u] = SoTN_no0.func_us_801D5074_no0,
            [2149405164u] = SoTN_no0.func_us_801D51EC_no0,
            [2149405264u] = SoTN_no0.func_us_801D5250_no0,
            [2149405408u] = SoTN_no0.func_us_801D52E0_no0,
            [2149405572u] = SoTN_no0.func_us_801D5384_no0,
            [2149405740u] = SoTN_no0.func_us_801D542C_no0,
            [2149408280u] = SoTN_no0.func_801D5E18_no0,
            [2149408332u] = SoTN_no0.EntityGhostEnemy,
            [2149408876u] = SoTN_no0.EntityGhostEnemySpawner,
            [2149409364u] = SoTN_no0.func_us_801D6254,
            [2149409908u] = SoTN_no0.func_us_801D6474,
            [2149410552u] = SoTN_no0.EntityMarionette,
            [2149412452u] = SoTN_no0.func_801D6E64,
            [2149412456u] = SoTN_no0.func_801D6E68,
            [2149412524u] = SoTN_no0.func_801D6EAC,
            [2149414072u] = SoTN_no0.func_801D74B8,
            [2149414076u] = SoTN_no0.func_801D74BC,
            [2149414184u] = SoTN_no0.func_801D7528,
            [2149414372u] = SoTN_no0.SlingerAttackCheck,
            [2149414512u] = SoTN_no0.EntitySlinger,
            [2149415744u] = SoTN_no0.EntitySlingerPieces,
            [2149415968u] = SoTN_no0.EntitySlingerRib,
            [2149416192u] = SoTN_no0.spawnSeed,
            [2149416364u] = SoTN_no0.func_us_801D7DAC,
            [2149417296u] = SoTN_no0.func_us_801D8150,
            [2149419056u] = SoTN_no0.func_801D8830,
            [2149420092u] = SoTN_no0.func_801D8C3C,
            [2149420492u] = SoTN_no0.func_801D8DCC,
            [2149420528u] = SoTN_no0.func_us_801D8DF0,
            [2149421052u] = SoTN_no0.func_us_801D8FFC,
            [2149421508u] = SoTN_no0.func_us_801D91C4,
#if false // Left out of the build (see README): needs EntityCtulhu_no0, which nothing defines
            [2149421668u] = SoTN_no0.EntityCtulhu_no0,
#endif
#if false // Left out of the build (see README): needs EntityCtulhuFireball_no0, which nothing defines
            [2149426312u] = SoTN_no0.EntityCtulhuFireball_no0,
#endif
#if false // Left out of the build (see README): needs EntityCtulhuIceShockwave_no0, which nothing defines
            [2149426868u] = SoTN_no0.EntityCtulhuIceShockwave_no0,
#endif
            [2149428688u] = SoTN_no0.EntityCtulhuDeath_no0,
            [2149428924u] = SoTN_no0.AxeKnightUnkFunc1_no0,
            [2149429432u] = SoTN_no0.func_801C4198_no0,
            [2149430384u] = SoTN_no0.func_801C4550_no0,
            [2149430492u] = SoTN_no0.EntityAxeKnight_no0,
            [2149432288u] = SoTN_no0.EntityAxeKnightRotateAxe_no0,
            [2149432376u] = SoTN_no0.EntityAxeKnightThrowingAxe_no0,
#if false // Left out of the build (see README): needs EntityOuijaTable, which nothing defines
            [2149432780u] = SoTN_no0.EntityOuijaTable,
#endif
            [2149433748u] = SoTN_no0.EntityOuijaTableComponent,
            [2149434956u] = SoTN_no0.CheckFieldCollisionY_no0,
            [2149435220u] = SoTN_no0.UpdateFacingDirection_no0,
            [2149435272u] = SoTN_no0.EntityFleaMan_no0,
            [2149436080u] = SoTN_no0.SkeletonAttackCheck_no0,
            [2149436232u] = SoTN_no0.EntitySkeleton_no0,
            [2149437464u] = SoTN_no0.EntitySkeletonPieces_no0,
            [2149437688u] = SoTN_no0.EntitySkeletonThrownBone_no0,
            [2149437948u] = SoTN_no0.UnusedSkeletonEntity_no0,
            [2149438128u] = SoTN_no0.SealedDoorIsNearPlayer_no0,
            [2149438248u] = SoTN_no0.EntitySealedDoor_no0,
            [2149440416u] = SoTN_no0.func_801DDBA0,
            [2149440420u] = SoTN_no0.func_801DDBA4,
            [2149440424u] = SoTN_no0.func_801DDBA8,
            [2149441640u] = SoTN_no0.func_801DE068,
            [2149441692u] = SoTN_no0.UnkPrimHelper_no0,
            [2149442692u] = SoTN_no0.UpdateAnimation_no0,
            [2149443028u] = SoTN_no0.FindFirstUnkPrim_no0,
            [2149443076u] = SoTN_no0.FindFirstUnkPrim2_no0,
            [2149443200u] = SoTN_no0.PrimToggleVisibility_no0,
            [2149443336u] = SoTN_no0.PrimResetNext_no0,
            [2149443560u] = SoTN_no0.UnkPolyFunc2_no0,
            [2149443644u] = SoTN_no0.UnkPolyFunc0_no0,
            [2149443688u] = SoTN_no0.PrimDecreaseBrightness_no0,
        };
    }
}
