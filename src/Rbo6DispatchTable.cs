using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one loadable stage module: where its data sits on the disc, where it loads, how large
/// it is, and which handler replaces each of its routines. Every member returns a fixed value.
/// Functions is built once per instance and is exposed only through a read-only interface.
/// </summary>
public sealed class Rbo6DispatchTable : IOverlay
{
    /// <summary>
    /// Identifier for this stage module. The handler names in the table share its suffix.
    /// </summary>
    public string Name => "rbo6";
    /// <summary>
    /// Logical block address on the disc where the module's data begins. It is counted in sectors,
    /// not bytes. At 2,048 bytes per sector, that is byte offset 46,887 × 2,048 = 96,024,576.
    /// </summary>
    public int LbaStart => 46887;
    /// <summary>
    /// Address the image is loaded at in the emulated address space. Dispatch keys are absolute
    /// addresses that assume this base, so moving the base without rebuilding the table would send
    /// calls to the wrong handlers.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Byte length of the loaded image, 0x34044 = 213,060. It sets the end of the module's range:
    /// 0x80180000 + 0x34044 = 0x801B4044, exclusive. At 2,048 bytes per sector, it spans 105
    /// sectors from LbaStart, because 213,060 / 2,048 ≈ 104.03 rounds up.
    /// </summary>
    public uint Size => 0x34044;

    /// <summary>
    /// Keys are the original entry addresses of routines in this module, and each value is the
    /// handler that runs in place of that routine. Only entry points are listed, so an address
    /// inside a routine has no key. The collection initializer calls Add for each pair, so a
    /// repeated address throws ArgumentException when the table is constructed. Every key lies
    /// between 0x8019D0E4 and 0x801B2864, which is inside Base to Base + Size. The first key is
    /// 0x1D0E4 bytes past Base.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, System.Action<CpuContext, IMemory>>
    {
            {0x8019D0E4, SoTN_rbo6.RBO6_EntityBackgroundBlock},
    {0x8019D1C4, SoTN_rbo6.RBO6_PlayerIsWithinHitbox},
    {0x8019D248, SoTN_rbo6.RBO6_EntityLockCamera},
    {0x8019D690, SoTN_rbo6.RBO6_EntityBreakable},
    {0x8019D7C4, SoTN_rbo6.func_8019D7C4},
    {0x8019D894, SoTN_rbo6.func_8019D894},
    {0x8019DB9C, SoTN_rbo6.func_8019DB9C},
    {0x8019EADC, SoTN_rbo6.func_8019EADC},
    {0x8019EE30, SoTN_rbo6.func_8019EE30},
    {0x8019F1CC, SoTN_rbo6.func_8019F1CC},
    {0x8019FA78, SoTN_rbo6.func_8019FA78},
    {0x8019FB04, SoTN_rbo6.func_8019FB04},
    {0x8019FBC0, SoTN_rbo6.func_8019FBC0},
    {0x8019FCB4, SoTN_rbo6.func_8019FCB4},
    {0x801A01A4, SoTN_rbo6.func_801A01A4},
    {0x801A0710, SoTN_rbo6.func_801A0710},
    {0x801A0860, SoTN_rbo6.func_801A0860_rbo6},
    {0x801A0AB4, SoTN_rbo6.func_801A0AB4},
    {0x801A0DC0, SoTN_rbo6.func_801A0DC0},
    {0x801A1150, SoTN_rbo6.func_801A1150},
    {0x801A11DC, SoTN_rbo6.func_801A11DC},
    {0x801A1B04, SoTN_rbo6.func_801A1B04},
    {0x801A1B38, SoTN_rbo6.func_801A1B38},
    {0x801A1BE0, SoTN_rbo6.func_801A1BE0},
    {0x801A1C30, SoTN_rbo6.RBO6_SetCutsceneScript},
    {0x801A1DF4, SoTN_rbo6.RBO6_CutsceneUnk3},
    {0x801A1E50, SoTN_rbo6.RBO6_CutsceneUnk4},
    {0x801A1F08, SoTN_rbo6.RBO6_DrawCutsceneActorName},
    {0x801A208C, SoTN_rbo6.func_801A208C},
    {0x801A20B8, SoTN_rbo6.RBO6_CutsceneRun},
    {0x801A2394, SoTN_rbo6.RBO6_CutsceneSkip},
    {0x801A2474, SoTN_rbo6.RBO6_ScaleCutsceneAvatar},
    {0x801A2578, SoTN_rbo6.func_801A2578},
    {0x801A362C, SoTN_rbo6.func_801A362C},
    {0x801A367C, SoTN_rbo6.func_801A367C},
    {0x801A37B4, SoTN_rbo6.func_801A37B4},
    {0x801A399C, SoTN_rbo6.func_801A399C},
    {0x801A3BE0, SoTN_rbo6.func_801A3BE0},
    {0x801A4028, SoTN_rbo6.func_801A4028},
    {0x801A4148, SoTN_rbo6.func_801A4148},
    {0x801A4530, SoTN_rbo6.func_801A4530},
    {0x801A4594, SoTN_rbo6.func_801A4594_rbo6},
    {0x801A4F14, SoTN_rbo6.func_801A4F14_rbo6},
    {0x801A54BC, SoTN_rbo6.Random_rbo6},
    {0x801A54EC, SoTN_rbo6.RBO6_Update},
    {0x801A57E8, SoTN_rbo6.RBO6_UpdateStageEntities},
    {0x801A58F0, SoTN_rbo6.RBO6_HitDetection},
    {0x801A6A08, SoTN_rbo6.RBO6_EntityDamageDisplay},
    {0x801A70AC, SoTN_rbo6.RBO6_CreateEntityFromLayout},
    {0x801A7170, SoTN_rbo6.RBO6_CreateEntityWhenInVerticalRange},
    {0x801A7288, SoTN_rbo6.RBO6_CreateEntityWhenInHorizontalRange},
    {0x801A73A0, SoTN_rbo6.RBO6_FindFirstEntityToTheRight},
    {0x801A73EC, SoTN_rbo6.RBO6_FindFirstEntityToTheLeft},
    {0x801A7444, SoTN_rbo6.RBO6_CreateEntitiesToTheRight},
    {0x801A7540, SoTN_rbo6.RBO6_CreateEntitiesToTheLeft},
    {0x801A7654, SoTN_rbo6.RBO6_FindFirstEntityAbove},
    {0x801A76A0, SoTN_rbo6.FindFirstEntityBelow_rbo6},
    {0x801A76F8, SoTN_rbo6.RBO6_CreateEntitiesAbove},
    {0x801A77F4, SoTN_rbo6.RBO6_CreateEntitiesBelow},
    {0x801A7908, SoTN_rbo6.RBO6_InitRoomEntities},
    {0x801A7A80, SoTN_rbo6.RBO6_UpdateRoomPosition},
    {0x801A7B34, SoTN_rbo6.CreateEntityFromCurrentEntity_rbo6},
    {0x801A7BA8, SoTN_rbo6.RBO6_CreateEntityFromEntity},
    {0x801A7C24, SoTN_rbo6.func_801A7C24},
    {0x801A7C9C, SoTN_rbo6.RBO6_EntityRedDoor},
    {0x801A88D4, SoTN_rbo6.DestroyEntity_rbo6},
    {0x801A8940, SoTN_rbo6.func_801A8940},
    {0x801A89BC, SoTN_rbo6.RBO6_PreventEntityFromRespawning},
    {0x801A8A04, SoTN_rbo6.RBO6_AnimateEntity},
    {0x801A8ABC, SoTN_rbo6.RBO6_UnkAnimFunc},
    {0x801A8BD4, SoTN_rbo6.RBO6_GetDistanceToPlayerX},
    {0x801A8C10, SoTN_rbo6.func_801A8C10},
    {0x801A8C44, SoTN_rbo6.func_801A8C44_rbo6},
    {0x801A8C88, SoTN_rbo6.func_801A8C88},
    {0x801A8CB8, SoTN_rbo6.func_801A8CB8_rbo6},
    {0x801A8CE4, SoTN_rbo6.RBO6_UnkCollisionFunc3},
    {0x801A8F5C, SoTN_rbo6.RBO6_UnkCollisionFunc2},
    {0x801A9144, SoTN_rbo6.RBO6_AllocEntity},
    {0x801A91A4, SoTN_rbo6.func_801A91A4},
    {0x801A91D0, SoTN_rbo6.func_801A91D0},
    {0x801A91EC, SoTN_rbo6.RBO6_SetEntityVelocityFromAngle},
    {0x801A9258, SoTN_rbo6.RBO6_Ratan2Shifted},
    {0x801A9290, SoTN_rbo6.RBO6_GetAngleBetweenEntitiesShifted},
    {0x801A92D8, SoTN_rbo6.RBO6_GetAnglePointToEntityShifted},
    {0x801A9320, SoTN_rbo6.RBO6_AdjustValueWithinThreshold},
    {0x801A9378, SoTN_rbo6.RBO6_UnkEntityFunc0},
    {0x801A9404, SoTN_rbo6.func_801A9404_rbo6},
    {0x801A9434, SoTN_rbo6.RBO6_GetAngleBetweenEntities},
    {0x801A946C, SoTN_rbo6.RBO6_GetAnglePointToEntity},
    {0x801A94B4, SoTN_rbo6.RBO6_GetNormalizedAngle},
    {0x801A9514, SoTN_rbo6.func_801A9514_rbo6},
    {0x801A9534, SoTN_rbo6.func_801A9534},
    {0x801A9550, SoTN_rbo6.func_801A9550_rbo6},
    {0x801A95E4, SoTN_rbo6.RBO6_InitializeEntity},
    {0x801A96E0, SoTN_rbo6.func_801A96E0},
    {0x801A9708, SoTN_rbo6.RBO6_UnkCollisionFunc},
    {0x801A9830, SoTN_rbo6.RBO6_CheckFieldCollision},
    {0x801A9988, SoTN_rbo6.RBO6_GetPlayerCollisionWith},
    {0x801A9CCC, SoTN_rbo6.func_801A9CCC},
    {0x801A9D84, SoTN_rbo6.func_801A9D84_rbo6},
    {0x801A9E08, SoTN_rbo6.RBO6_PrizeDropFall2},
    {0x801A9F64, SoTN_rbo6.RBO6_CollectHeart},
    {0x801A9FE4, SoTN_rbo6.RBO6_CollectGold},
    {0x801AA0C0, SoTN_rbo6.RBO6_CollectSubweapon},
    {0x801AA1D8, SoTN_rbo6.RBO6_CollectHeartVessel},
    {0x801AA27C, SoTN_rbo6.RBO6_CollectLifeVessel},
    {0x801AA2CC, SoTN_rbo6.func_801AA2CC_rbo6},
    {0x801AA2F4, SoTN_rbo6.RBO6_EntityPrizeDrop},
    {0x801AAB68, SoTN_rbo6.RBO6_EntityExplosion},
    {0x801AAC64, SoTN_rbo6.RBO6_BlinkItem},
    {0x801AAD08, SoTN_rbo6.RBO6_EntityEquipItemDrop},
    {0x801AB2F0, SoTN_rbo6.RBO6_BlitChar},
    {0x801AB5A0, SoTN_rbo6.func_801AB5A0_rbo6},
    {0x801AC070, SoTN_rbo6.RBO6_EntityHeartDrop},
    {0x801AC18C, SoTN_rbo6.RBO6_EntityMessageBox},
    {0x801AC6E8, SoTN_rbo6.RBO6_CheckColliderOffsets},
    {0x801AC7D8, SoTN_rbo6.RBO6_EntityUnkId13},
    {0x801AC8E8, SoTN_rbo6.RBO6_EntityExplosionVariantsSpawner},
    {0x801ACA18, SoTN_rbo6.RBO6_EntityGreyPuffSpawner},
    {0x801ACB00, SoTN_rbo6.RBO6_EntityExplosionVariants},
    {0x801ACBF0, SoTN_rbo6.RBO6_EntityGreyPuff},
    {0x801ACCE4, SoTN_rbo6.RBO6_EntityOlroxDrool},
    {0x801ACF14, SoTN_rbo6.RBO6_UnkCollisionFunc5},
    {0x801AD010, SoTN_rbo6.RBO6_UnkCollisionFunc4},
    {0x801AD590, SoTN_rbo6.func_801AD590_rbo6},
    {0x801AD690, SoTN_rbo6.RBO6_InitializeUnkEntity},
    {0x801AD75C, SoTN_rbo6.RBO6_MakeEntityFromId},
    {0x801AD824, SoTN_rbo6.RBO6_MakeExplosions},
    {0x801AD8DC, SoTN_rbo6.RBO6_EntityBigRedFireball},
    {0x801ADAB4, SoTN_rbo6.RBO6_UnkRecursivePrimFunc1},
    {0x801AE094, SoTN_rbo6.RBO6_UnkRecursivePrimFunc2},
    {0x801AE794, SoTN_rbo6.func_801AE794_rbo6},
    {0x801AE98C, SoTN_rbo6.func_801AE98C_rbo6},
    {0x801AEA84, SoTN_rbo6.RBO6_StageNamePopupDissolver},
    {0x801AEC54, SoTN_rbo6.RBO6_EntityStageNamePopup},
#if false // Left out of the build (see README): needs RBO6_EntitySoulStealOrb, which nothing defines
    {0x801AF8D8, SoTN_rbo6.RBO6_EntitySoulStealOrb},
#endif
#if false // Left out of the build (see README): needs RBO6_EntityEnemyBlood, which nothing defines
    {0x801AFC6C, SoTN_rbo6.RBO6_EntityEnemyBlood},
#endif
#if false // Left out of the build (see README): needs RBO6_EntityRoomForeground, which nothing defines
    {0x801B011C, SoTN_rbo6.RBO6_EntityRoomForeground},
#endif
    {0x801B0208, SoTN_rbo6.RBO6_BottomCornerText},
    {0x801B0538, SoTN_rbo6.RBO6_UnkPrimHelper},
    {0x801B0920, SoTN_rbo6.RBO6_UpdateAnimation},
    {0x801B0A70, SoTN_rbo6.RBO6_FindFirstUnkPrim},
    {0x801B0AA0, SoTN_rbo6.RBO6_FindFirstUnkPrim2},
    {0x801B0B1C, SoTN_rbo6.RBO6_PrimToggleVisibility},
    {0x801B0BA4, SoTN_rbo6.RBO6_PrimResetNext},
    {0x801B0C84, SoTN_rbo6.RBO6_UnkPolyFunc2},
    {0x801B0CD8, SoTN_rbo6.func_801B0CD8},
    {0x801B0D04, SoTN_rbo6.func_801B0D04_rbo6},
    {0x801B0D68, SoTN_rbo6.func_801B0D68_rbo6},
    {0x801B1738, SoTN_rbo6.func_801B1738},
    {0x801B2864, SoTN_rbo6.func_801B2864},
    };
}
