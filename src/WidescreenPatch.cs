using ZalriVel.Runtime.Config;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Events;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// The wider view. The game's picture is 256 pixels wide; with the setting on, the view shows
/// <see cref="ExtraColumns"/> more at each side, from <see cref="ViewLeft"/> to
/// <see cref="ViewRight"/>. With it off (the original 4:3 aspect) every hook leaves the game's own
/// routine to run unchanged.
/// </summary>
public static class WidescreenPatch
{
    public static readonly Option<bool> Widescreen = Options.Bool("display.widescreen", false);

    private const int OriginalWidth = 256;
    private const int WideExtra = 64;
    private const uint Tilemap = 0x80073084;
    private const uint CameraX = Tilemap + 0x0A, CameraY = Tilemap + 0x0E;
    private const uint TilemapFlags = Tilemap + 0x1C, TilemapHideCountdown = Tilemap + 0x28;
    private const uint EntitySlots = 0x800762D8, EntitySize = 188;

    public static bool OriginalAspect => !Widescreen.Value;

    /// <summary>Columns the wider view adds at each side: 64, so the view runs from -64 to 320.</summary>
    public static int ExtraColumns => OriginalAspect ? 0 : WideExtra;
    public static int ViewLeft => -ExtraColumns;
    public static int ViewRight => OriginalWidth + ExtraColumns;

    /// <summary>
    /// The layout record at A0 spawns when its x lies in the game's window, the camera minus 64
    /// (floored at 0) to the camera plus 320. The wider view widens that window by the extra columns
    /// at each side: a record in the added columns is spawned here by the same rule as the game's
    /// (mode 0 into a free slot, 0xA000 into its slot regardless, any other mode never), and every
    /// other record is left to the game's routine.
    /// </summary>
    public static bool CreateEntityWhenInHorizontalRangeWide(CpuContext c, IMemory m)
    {
        if (OriginalAspect) return true;
        int camera = m.ReadU16(CameraX);
        int x = (short)m.ReadU16(c.A0);
        if (x >= Math.Max((int)(short)(camera - 64), 0) && x <= (short)(camera + 320)) return true;
        if (x < Math.Max((int)(short)(camera - 64 - WideExtra), 0) || x > (short)(camera + 320 + WideExtra)) return true;

        var create = ActiveRoutine("CreateEntityFromLayout");
        if (create == null) return true;
        var mode = m.ReadU16(c.A0 + 4) & 0xE000;
        var slot = EntitySlots + m.ReadU8(c.A0 + 6) * EntitySize;
        if (mode == 0xA000 || mode == 0 && m.ReadU16(slot + 38) == 0)
        {
            c.A1 = c.A0;
            c.A0 = slot;
            create(c, m);
        }
        return false;
    }

    /// <summary>The vertical window is not widened: the wider view is as tall as the original.</summary>
    public static bool CreateEntityWhenInVerticalRangeWide(CpuContext c, IMemory m) => true;

    /// <summary>
    /// Draws the room's tile map, then raises <see cref="TilemapRenderedEvent"/> with the scroll it
    /// was drawn at; the layers count as shown when the room layer's show bit is set and no hide
    /// countdown is running.
    /// </summary>
    public static bool RenderTilemapWideHook(CpuContext c, IMemory m)
    {
        var shown = m.ReadU32(TilemapHideCountdown) == 0 && (m.ReadU16(TilemapFlags) & 1) != 0;
        SoTN_dra.RenderTilemap_Impl(c, m);
        Event.Raise(new TilemapRenderedEvent(m, (short)m.ReadU16(CameraX), (short)m.ReadU16(CameraY), shown));
        return false;
    }

    // The call sites of the hooks below say only that each one runs first (or after) and may take
    // the routine's place; none says what the wider view changes, so each lets the game's routine run.
    public static bool UpdateRoomPositionWide(CpuContext c, IMemory m) => true;
    public static bool UpdateWide(CpuContext c, IMemory m) => true;
    public static bool HitDetectionWide(CpuContext c, IMemory m) => true;
    public static bool ConfigStageClipWide(CpuContext c, IMemory m) => true;
    public static bool CamColWide(CpuContext c, IMemory m) => true;
    public static bool MarkRoomLoaded(CpuContext c, IMemory m) => true;
    public static bool MarkVortexUp(CpuContext c, IMemory m) => true;
    public static bool VortexWideHook(CpuContext c, IMemory m) => true;
    public static bool CloudsBattleHook(CpuContext c, IMemory m) => true;
    public static bool CloudsWideHook(CpuContext c, IMemory m) => true;
    public static bool BackgroundPineTreesWideHook(CpuContext c, IMemory m) => true;
    public static bool DistantTreeMakerWideHook(CpuContext c, IMemory m) => true;
    public static bool LavaGlowWide_catHook(CpuContext c, IMemory m) => true;
    public static bool TitleFadeoutWideHook(CpuContext c, IMemory m) => true;
    public static bool TransparentWaterWide_no3Hook(CpuContext c, IMemory m) => true;
    public static bool TransparentWaterWide_np3Hook(CpuContext c, IMemory m) => true;
    public static bool WaterBody8019D51CWide_bo3Hook(CpuContext c, IMemory m) => true;
    public static bool WaterBody801C15F8Wide_no4Hook(CpuContext c, IMemory m) => true;
    public static bool WaterBody801C5118Wide_rno4Hook(CpuContext c, IMemory m) => true;
    public static bool WaterSurface8019D1D4Wide_bo3Hook(CpuContext c, IMemory m) => true;
    public static bool WaterSurface801C12B0Wide_no4Hook(CpuContext c, IMemory m) => true;
    public static bool WaterSurface801C4DD0Wide_rno4Hook(CpuContext c, IMemory m) => true;
    public static bool InitFadeWide(CpuContext c, IMemory m) => true;
    public static bool RefreshFade(CpuContext c, IMemory m) => true;
    public static bool SetFadeWidthWide(CpuContext c, IMemory m) => true;
    public static bool SetTitleDisplayBufferWide(CpuContext c, IMemory m) => true;
    public static bool SetTitleDisplayBuffer256Wide(CpuContext c, IMemory m) => true;
    public static bool PreDestroyFadingActor(CpuContext c, IMemory m) => true;
    public static bool PreDestroyPlayerEntity(CpuContext c, IMemory m) => true;
    public static bool PrePlayerEffectShift(CpuContext c, IMemory m) => true;
    public static bool RicEntitySubwpnAguneaWide(CpuContext c, IMemory m) => true;
    public static bool RicEntitySubwpnCrossWide(CpuContext c, IMemory m) => true;
    public static bool RicEntitySubwpnReboundStoneWide(CpuContext c, IMemory m) => true;

    // Likewise for the steps that run after a routine: they change nothing.
    public static void PostInitRoomEntities(CpuContext c, IMemory m) { }
    public static void MarkCameraPan(CpuContext c, IMemory m) { }
    public static void PostDrawHud(CpuContext c, IMemory m) { }
    public static void PostDrawHudSubweapon(CpuContext c, IMemory m) { }
    public static void PostDrawRichterHud(CpuContext c, IMemory m) { }
    public static void PostDrawRichterHudSubweapon(CpuContext c, IMemory m) { }
    public static void PostHandleGameOver(CpuContext c, IMemory m) { }
    public static void PostPlayerEffectShift(CpuContext c, IMemory m) { }

    /// <summary>The routine of that name in the most recently loaded overlay, or null when none has one.</summary>
    private static Action<CpuContext, IMemory>? ActiveRoutine(string name)
    {
        for (var i = Dispatcher.ActiveNames.Count - 1; i >= 0; i--)
            foreach (var routine in Dispatcher.Overlays[Dispatcher.ActiveNames[i]].Functions.Values)
                if (routine.Method.Name.Contains(name)) return routine;
        return null;
    }
}
