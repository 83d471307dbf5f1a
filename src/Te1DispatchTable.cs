using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Describes one stage segment, te1, to the runtime through IOverlay. It gives where the
    /// segment is read from, where it sits in memory, how large it is and which translated routines
    /// it holds. Every value is fixed in the code, so each instance reports the same segment for
    /// its whole life. Several instances would each build their own table.
    /// </summary>
    public sealed class Te1DispatchTable : IOverlay
    {
        /// <summary>
        /// Returns the same string on every read. It is the segment's name as given to the runtime
        /// and is spelled in lower case, unlike the TE1 prefix on the method names.
        /// </summary>
        public string Name => "te1";
        /// <summary>
        /// First disc sector of the segment's data. This is an int while the address values are
        /// uint, and nothing here combines the two, so the sector number is never mixed into
        /// address arithmetic.
        /// </summary>
        public int LbaStart => 40804;
        /// <summary>
        /// Address where the segment is loaded. The keys in Functions are absolute addresses, not
        /// offsets from this value, so moving Base would leave every key pointing at the old
        /// location. The type has to be uint because 0x80180000 is above int.MaxValue and would
        /// turn negative as an int. The keys use uint for the same reason, so the two compare
        /// without any sign conversion.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Length of the segment in bytes. 382240 is 0x5D520, so the segment covers 0x80180000 up
        /// to but not including 0x801DD520. Every key in Functions lies inside that span, from the
        /// lowest, 0x80181948, to the highest, 0x801DC96C. A new entry outside the span would name
        /// an address this segment does not occupy. The end value stays far below uint.MaxValue, so
        /// Base + Size does not wrap.
        /// </summary>
        public uint Size => 382240u;

        /// <summary>
        /// Maps each routine's entry address to the translated method that runs it. Lookups match
        /// the key exactly. An address inside a routine's body, or one between two entries, finds
        /// nothing, because nothing here rounds down to the nearest entry. Entries can sit as close
        /// as 4 bytes apart, for example 0x801C2C20 and 0x801C2C24, and each still reaches only its
        /// own method. This initializer uses the indexer form, which calls the setter. A repeated
        /// address would therefore silently keep the last method instead of throwing as Add would.
        /// Each method group must match Action&lt;CpuContext, IMemory&gt; exactly: it takes the
        /// context and the memory and returns nothing, or the file will not compile. The entries
        /// are written in ascending address order, but Dictionary does not define its enumeration
        /// order, so callers must not depend on it. The table is built once for each instance and
        /// is exposed only through the read-only interface.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } =
            new Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
            {
                [0x80181948u] = SoTN_te1.func_80181948,
                [0x801829A0u] = SoTN_te1.func_801829A0,
                [0x80182C14u] = SoTN_te1.func_80182C14_te1,
                [0x80182C34u] = SoTN_te1.func_80182C34,
                [0x801B24A0u] = SoTN_te1.func_801B24A0,
                [0x801B24E4u] = SoTN_te1.func_801B24E4,
                [0x801B257Cu] = SoTN_te1.func_801B257C,
                [0x801B3A54u] = SoTN_te1.func_801B3A54_te1,
                [0x801B4640u] = SoTN_te1.func_801B4640,
                [0x801B48F8u] = SoTN_te1.func_801B48F8,
                [0x801B4954u] = SoTN_te1.func_801B4954,
                [0x801B49B0u] = SoTN_te1.func_801B49B0,
                [0x801B49DCu] = SoTN_te1.func_801B49DC,
                [0x801B49FCu] = SoTN_te1.func_801B49FC,
                [0x801B4A24u] = SoTN_te1.func_801B4A24,
                [0x801B4A50u] = SoTN_te1.func_801B4A50,
                [0x801B4A7Cu] = SoTN_te1.func_801B4A7C,
                [0x801B4B3Cu] = SoTN_te1.func_801B4B3C,
                [0x801B5E08u] = SoTN_te1.func_801B5E08_te1,
                [0x801B6240u] = SoTN_te1.func_801B6240,
                [0x801B62B4u] = SoTN_te1.func_801B62B4,
                [0x801B6328u] = SoTN_te1.func_801B6328_te1,
                [0x801B6C74u] = SoTN_te1.func_801B6C74,
                [0x801B6CE8u] = SoTN_te1.func_801B6CE8,
                [0x801B6D9Cu] = SoTN_te1.func_801B6D9C,
                [0x801B702Cu] = SoTN_te1.func_801B702C,
                [0x801B740Cu] = SoTN_te1.func_801B740C,
                [0x801B74D0u] = SoTN_te1.func_801B74D0,
                [0x801B9AA8u] = SoTN_te1.func_801B9AA8,
                [0x801B9B94u] = SoTN_te1.func_801B9B94,
                [0x801BEEE4u] = SoTN_te1.TE1_EntityBackgroundBlock,
                [0x801BEFF8u] = SoTN_te1.TE1_PlayerIsWithinHitbox,
                [0x801BF07Cu] = SoTN_te1.TE1_EntityLockCamera,
                [0x801BF4D8u] = SoTN_te1.TE1_EntityBreakable,
                [0x801BF628u] = SoTN_te1.Random_te1,
                [0x801BF658u] = SoTN_te1.TE1_Update,
                [0x801BF954u] = SoTN_te1.TE1_UpdateStageEntities,
#if false // Left out of the build (see README): needs TE1_HitDetection_mad_Impl, which nothing defines
                [0x801BFA7Cu] = SoTN_te1.TE1_HitDetection_mad_Impl,
#endif
                [0x801C0B64u] = SoTN_te1.TE1_EntityDamageDisplay,
                [0x801C1208u] = SoTN_te1.TE1_CreateEntityFromLayout,
                [0x801C12CCu] = SoTN_te1.TE1_CreateEntityWhenInVerticalRange,
                [0x801C13E4u] = SoTN_te1.TE1_CreateEntityWhenInHorizontalRange_mad_Impl,
                [0x801C1408u] = SoTN_te1.func_801C1408_te1,
                [0x801C14FCu] = SoTN_te1.TE1_FindFirstEntityToTheRight,
                [0x801C1548u] = SoTN_te1.TE1_FindFirstEntityToTheLeft,
                [0x801C15A0u] = SoTN_te1.TE1_CreateEntitiesToTheRight,
                [0x801C169Cu] = SoTN_te1.TE1_CreateEntitiesToTheLeft,
                [0x801C179Cu] = SoTN_te1.TE1_FindFirstEntityAbove,
                [0x801C17E8u] = SoTN_te1.func_801C17E8_te1,
                [0x801C1840u] = SoTN_te1.TE1_CreateEntitiesAbove,
                [0x801C193Cu] = SoTN_te1.TE1_CreateEntitiesBelow,
                [0x801C1A50u] = SoTN_te1.func_801C1A50,
                [0x801C1BC8u] = SoTN_te1.TE1_UpdateRoomPosition_mad_Impl,
                [0x801C1C7Cu] = SoTN_te1.TE1_CreateEntityFromCurrentEntity,
                [0x801C1CF0u] = SoTN_te1.TE1_CreateEntityFromEntity,
                [0x801C1D6Cu] = SoTN_te1.TE1_EntityIsNearPlayer,
                [0x801C1DE4u] = SoTN_te1.TE1_EntityRedDoor,
                [0x801C2A00u] = SoTN_te1.func_801C2A00,
                [0x801C2AC8u] = SoTN_te1.func_801C2AC8,
                [0x801C2C20u] = SoTN_te1.func_801C2C20,
                [0x801C2C24u] = SoTN_te1.func_801C2C24,
                [0x801C2C30u] = SoTN_te1.func_801C2C30,
                [0x801C2E88u] = SoTN_te1.func_801C2E88_te1,
                [0x801C2EA0u] = SoTN_te1.TE1_EntitySoulStealOrb,
                [0x801C3234u] = SoTN_te1.func_801C3234,
                [0x801C3314u] = SoTN_te1.func_801C3314,
                [0x801C3420u] = SoTN_te1.func_801C3420,
                [0x801C346Cu] = SoTN_te1.func_801C346C,
                [0x801C3488u] = SoTN_te1.func_801C3488,
                [0x801C36C0u] = SoTN_te1.func_801C36C0,
                [0x801C36E4u] = SoTN_te1.TE1_DestroyEntity,
                [0x801C3750u] = SoTN_te1.TE1_DestroyEntitiesFromIndex,
                [0x801C37CCu] = SoTN_te1.TE1_PreventEntityFromRespawning,
                [0x801C3814u] = SoTN_te1.TE1_AnimateEntity,
                [0x801C38CCu] = SoTN_te1.TE1_UnkAnimFunc,
                [0x801C39E4u] = SoTN_te1.TE1_GetDistanceToPlayerX,
                [0x801C3A20u] = SoTN_te1.func_801C3A20,
                [0x801C3A54u] = SoTN_te1.TE1_GetSideToPlayer,
                [0x801C3A98u] = SoTN_te1.func_801C3A98,
                [0x801C3AC8u] = SoTN_te1.TE1_FallEntity,
                [0x801C3AF4u] = SoTN_te1.func_801C3AF4,
                [0x801C3B38u] = SoTN_te1.TE1_UnkCollisionFunc3,
                [0x801C3DB0u] = SoTN_te1.func_801C3DB0,
                [0x801C3FC0u] = SoTN_te1.TE1_UnkCollisionFunc2,
                [0x801C41A8u] = SoTN_te1.TE1_AllocEntity,
                [0x801C4208u] = SoTN_te1.func_801C4208,
                [0x801C4234u] = SoTN_te1.func_801C4234,
                [0x801C4250u] = SoTN_te1.TE1_SetEntityVelocityFromAngle,
                [0x801C42BCu] = SoTN_te1.TE1_Ratan2Shifted,
                [0x801C42F4u] = SoTN_te1.TE1_GetAngleBetweenEntitiesShifted,
                [0x801C433Cu] = SoTN_te1.TE1_GetAnglePointToEntityShifted,
                [0x801C4384u] = SoTN_te1.TE1_AdjustValueWithinThreshold,
                [0x801C43DCu] = SoTN_te1.TE1_UnkEntityFunc0,
                [0x801C4468u] = SoTN_te1.func_801C4468_te1,
                [0x801C4498u] = SoTN_te1.TE1_GetAngleBetweenEntities,
                [0x801C44D0u] = SoTN_te1.TE1_GetAnglePointToEntity,
                [0x801C4518u] = SoTN_te1.TE1_GetNormalizedAngle,
                [0x801C4578u] = SoTN_te1.func_801C4578_te1,
                [0x801C4598u] = SoTN_te1.func_801C4598,
                [0x801C45B4u] = SoTN_te1.TE1_EntityExplosionSpawn,
                [0x801C4654u] = SoTN_te1.TE1_InitializeEntity,
                [0x801C4750u] = SoTN_te1.func_801C4750,
                [0x801C4778u] = SoTN_te1.TE1_UnkCollisionFunc,
                [0x801C48A0u] = SoTN_te1.TE1_CheckFieldCollision,
                [0x801C49F8u] = SoTN_te1.TE1_GetPlayerCollisionWith,
                [0x801C4D3Cu] = SoTN_te1.TE1_ReplaceBreakableWithItemDrop,
                [0x801C4DF4u] = SoTN_te1.TE1_PrizeDropFall,
                [0x801C4E78u] = SoTN_te1.TE1_PrizeDropFall2,
                [0x801C4FD4u] = SoTN_te1.TE1_CollectHeart,
                [0x801C5088u] = SoTN_te1.TE1_CollectGold,
                [0x801C5164u] = SoTN_te1.func_801C5164,
                [0x801C516Cu] = SoTN_te1.func_801C516C,
                [0x801C5194u] = SoTN_te1.TE1_CollectSubweapon,
                [0x801C52A4u] = SoTN_te1.func_801C52A4,
                [0x801C52F4u] = SoTN_te1.func_801C52F4,
                [0x801C5344u] = SoTN_te1.func_801C5344,
                [0x801C536Cu] = SoTN_te1.func_801C536C,
                [0x801C5388u] = SoTN_te1.TE1_EntityPrizeDrop,
                [0x801C5BC0u] = SoTN_te1.TE1_EntityExplosion,
                [0x801C5CBCu] = SoTN_te1.TE1_Unreferenced_MAD_ST0_func,
                [0x801C5D94u] = SoTN_te1.TE1_EntityEquipItemDrop,
                [0x801C6368u] = SoTN_te1.TE1_EntityRelicOrb,
                [0x801C6EC8u] = SoTN_te1.TE1_EntityHeartDrop,
                [0x801C6FE4u] = SoTN_te1.func_801C6FE4_te1,
                [0x801C70D4u] = SoTN_te1.TE1_EntityUnkId13,
                [0x801C71E4u] = SoTN_te1.TE1_EntityExplosionVariantsSpawner,
                [0x801C7314u] = SoTN_te1.TE1_EntityGreyPuffSpawner,
                [0x801C73FCu] = SoTN_te1.TE1_EntityExplosionVariants,
                [0x801C74ECu] = SoTN_te1.func_801C74EC_te1,
                [0x801C75E0u] = SoTN_te1.TE1_EntityOlroxDrool,
                [0x801C7810u] = SoTN_te1.TE1_UnkCollisionFunc5,
                [0x801C790Cu] = SoTN_te1.TE1_UnkCollisionFunc4,
                [0x801C7E8Cu] = SoTN_te1.TE1_EntityIntenseExplosion,
                [0x801C7F8Cu] = SoTN_te1.TE1_InitializeUnkEntity,
                [0x801C8058u] = SoTN_te1.func_801C8058,
                [0x801C8214u] = SoTN_te1.TE1_MakeEntityFromId,
                [0x801C82DCu] = SoTN_te1.TE1_MakeExplosions,
                [0x801C8394u] = SoTN_te1.TE1_EntityBigRedFireball,
                [0x801C856Cu] = SoTN_te1.TE1_UnkRecursivePrimFunc1,
                [0x801C8B4Cu] = SoTN_te1.TE1_UnkRecursivePrimFunc2,
                [0x801C924Cu] = SoTN_te1.TE1_ClutLerp,
                [0x801C9444u] = SoTN_te1.TE1_PlaySfxPositional,
                [0x801C953Cu] = SoTN_te1.func_801C953C_te1,
                [0x801C9C64u] = SoTN_te1.func_801C9C64,
                [0x801CA110u] = SoTN_te1.TE1_BoneScimitarAttackCheck,
                [0x801CA1ECu] = SoTN_te1.TE1_EntityBoneScimitar,
                [0x801CA89Cu] = SoTN_te1.TE1_EntityBoneScimitarParts,
                [0x801CA9A4u] = SoTN_te1.TE1_EntityToad,
                [0x801CAC64u] = SoTN_te1.func_801CAC64,
                [0x801CACB0u] = SoTN_te1.func_801CACB0,
                [0x801CADB0u] = SoTN_te1.func_801CADB0,
                [0x801CAFA4u] = SoTN_te1.func_801CAFA4,
                [0x801CAFC8u] = SoTN_te1.TE1_FrogJump,
                [0x801CB1CCu] = SoTN_te1.func_801CB1CC,
                [0x801CB5B4u] = SoTN_te1.func_801CB5B4,
                [0x801CBD90u] = SoTN_te1.TE1_EntityBoneArcherArrow,
                [0x801CC008u] = SoTN_te1.TE1_SpawnDustParticles,
                [0x801CC0CCu] = SoTN_te1.func_801CC0CC,
                [0x801CC5B8u] = SoTN_te1.func_801CC5B8,
                [0x801CC5C8u] = SoTN_te1.func_801CC5C8,
                [0x801CC62Cu] = SoTN_te1.func_801CC62C,
                [0x801CCB28u] = SoTN_te1.func_801CCB28,
                [0x801CCB40u] = SoTN_te1.TE1_EntityGraveKeeperHitbox,
                [0x801CCC38u] = SoTN_te1.func_801CCC38,
                [0x801CCEA8u] = SoTN_te1.func_801CCEA8_te1,
                [0x801CD270u] = SoTN_te1.func_801CD270,
                [0x801CD52Cu] = SoTN_te1.func_801CD52C,
                [0x801CD5D0u] = SoTN_te1.func_801CD5D0,
                [0x801CDAB8u] = SoTN_te1.func_801CDAB8,
                [0x801CDB98u] = SoTN_te1.func_801CDB98,
                [0x801CDE3Cu] = SoTN_te1.TE1_BoneHalberdMove,
                [0x801CDF3Cu] = SoTN_te1.TE1_EntityBoneHalberd,
                [0x801CE540u] = SoTN_te1.func_801CE540,
                [0x801CE564u] = SoTN_te1.func_801CE564,
                [0x801CE58Cu] = SoTN_te1.func_801CE58C,
                [0x801CE684u] = SoTN_te1.TE1_EntityBoneHalberdAttack,
                [0x801CE75Cu] = SoTN_te1.func_801CE75C,
                [0x801CEABCu] = SoTN_te1.func_801CEABC,
                [0x801CEC54u] = SoTN_te1.func_801CEC54,
                [0x801CEC7Cu] = SoTN_te1.TE1_EntityYorickSkull,
                [0x801CEFF4u] = SoTN_te1.func_801CEFF4_te1,
                [0x801CF0E8u] = SoTN_te1.TE1_CheckPlayerApproaching,
                [0x801CF1D0u] = SoTN_te1.TE1_EntityBladeMaster,
                [0x801CFB78u] = SoTN_te1.TE1_EntityBladeMasterAttackHitbox,
                [0x801CFC8Cu] = SoTN_te1.TE1_EntityBladeMasterDeathParts,
                [0x801CFF3Cu] = SoTN_te1.TE1_EntityBladeMasterDeathExplosion,
                [0x801CFFD4u] = SoTN_te1.func_801CFFD4_te1,
                [0x801D00ACu] = SoTN_te1.func_801D00AC,
                [0x801D0170u] = SoTN_te1.TE1_EntityBladeSoldier,
                [0x801D0770u] = SoTN_te1.func_801D0770,
                [0x801D0868u] = SoTN_te1.TE1_EntityBladeSoldierAttackHitbox,
                [0x801D0960u] = SoTN_te1.TE1_CheckSurroundings,
                [0x801D0A38u] = SoTN_te1.func_801D0A38,
                [0x801D0C68u] = SoTN_te1.func_801D0C68,
                [0x801D1150u] = SoTN_te1.func_801D1150,
                [0x801D1248u] = SoTN_te1.func_801D1248,
                [0x801D16F8u] = SoTN_te1.func_801D16F8,
                [0x801D1870u] = SoTN_te1.TE1_EntityBoneMusket,
                [0x801D1FE0u] = SoTN_te1.func_801D1FE0,
                [0x801D22C4u] = SoTN_te1.func_801D22C4,
                [0x801D254Cu] = SoTN_te1.TE1_EntityWingedGuardParts,
                [0x801D26E0u] = SoTN_te1.TE1_EntityWingedGuardSpawner,
                [0x801D2898u] = SoTN_te1.TE1_StepTowards,
                [0x801D2904u] = SoTN_te1.func_801D2904,
                [0x801D33C0u] = SoTN_te1.TE1_EntitySpectralSwordAura,
                [0x801D3498u] = SoTN_te1.func_801D3498,
                [0x801D37C4u] = SoTN_te1.TE1_EntityValhallaKnight,
                [0x801D3FB0u] = SoTN_te1.func_801D3FB0,
                [0x801D4108u] = SoTN_te1.func_801D4108,
                [0x801D42D4u] = SoTN_te1.func_801D42D4,
                [0x801D4340u] = SoTN_te1.func_801D4340_te1,
                [0x801D4E0Cu] = SoTN_te1.func_801D4E0C,
                [0x801D4EE0u] = SoTN_te1.func_801D4EE0,
                [0x801D54E4u] = SoTN_te1.func_801D54E4,
                [0x801D58D0u] = SoTN_te1.func_801D58D0,
                [0x801D609Cu] = SoTN_te1.func_801D609C,
                [0x801D6328u] = SoTN_te1.func_801D6328,
                [0x801D6434u] = SoTN_te1.func_801D6434,
                [0x801D65E8u] = SoTN_te1.func_801D65E8,
                [0x801D671Cu] = SoTN_te1.func_801D671C,
                [0x801D6B74u] = SoTN_te1.func_801D6B74,
                [0x801D6DE0u] = SoTN_te1.func_801D6DE0,
                [0x801D6EECu] = SoTN_te1.func_801D6EEC,
                [0x801D6FB4u] = SoTN_te1.TE1_SetupPrimsForEntitySpriteParts,
                [0x801D7238u] = SoTN_te1.func_801D7238,
                [0x801D7AD4u] = SoTN_te1.TE1_EntityVenusWeedFlower,
                [0x801D8190u] = SoTN_te1.TE1_EntityVenusWeedTendril,
                [0x801D85CCu] = SoTN_te1.TE1_EntityVenusWeedDart,
                [0x801D8954u] = SoTN_te1.TE1_EntityVenusWeedSpike,
                [0x801D8B4Cu] = SoTN_te1.func_801D8B4C,
                [0x801D92F0u] = SoTN_te1.func_801D92F0,
                [0x801D96E8u] = SoTN_te1.func_801D96E8,
                [0x801D9828u] = SoTN_te1.func_801D9828,
                [0x801D9A0Cu] = SoTN_te1.func_801D9A0C,
                [0x801D9AD8u] = SoTN_te1.func_801D9AD8,
                [0x801D9C54u] = SoTN_te1.func_801D9C54,
                [0x801D9D64u] = SoTN_te1.TE1_EntityThornweed,
                [0x801DA0D4u] = SoTN_te1.func_801DA0D4,
                [0x801DADCCu] = SoTN_te1.TE1_EntityCorpseweedProjectile,
                [0x801DB254u] = SoTN_te1.TE1_UnkPrimHelper,
                [0x801DB63Cu] = SoTN_te1.TE1_UpdateAnimation,
                [0x801DB78Cu] = SoTN_te1.TE1_FindFirstUnkPrim,
                [0x801DB7BCu] = SoTN_te1.TE1_FindFirstUnkPrim2,
                [0x801DB838u] = SoTN_te1.TE1_PrimToggleVisibility,
                [0x801DB8C0u] = SoTN_te1.TE1_PrimResetNext,
                [0x801DB9A0u] = SoTN_te1.TE1_UnkPolyFunc2,
                [0x801DB9F4u] = SoTN_te1.func_801DB9F4,
                [0x801DBA20u] = SoTN_te1.TE1_PrimDecreaseBrightness,
                [0x801DBA8Cu] = SoTN_te1.func_801DBA8C,
                [0x801DBAF8u] = SoTN_te1.func_801DBAF8,
                [0x801DC898u] = SoTN_te1.func_801DC898,
                [0x801DC96Cu] = SoTN_te1.func_801DC96C,
            };
    }
}
