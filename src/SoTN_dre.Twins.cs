using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_dre
    {
        /// <summary>Same routine as <see cref="SoTN_cen.BlinkItem_cen"/>.</summary>
        public static void BlinkItem_dre(CpuContext c, IMemory m) => SoTN_cen.BlinkItem_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.BlitChar_cen"/>.</summary>
        public static void BlitChar_dre(CpuContext c, IMemory m) => SoTN_cen.BlitChar_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cat.EntityExplosionVariantsSpawner_cat"/>.</summary>
        public static void EntityExplosionVariantsSpawner_dre(CpuContext c, IMemory m) => SoTN_cat.EntityExplosionVariantsSpawner_cat(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.EntityIsNearPlayer_cen"/>.</summary>
        public static void EntityIsNearPlayer_dre(CpuContext c, IMemory m) => SoTN_cen.EntityIsNearPlayer_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_are.UnkCollisionFunc5_are"/>.</summary>
        public static void UnkCollisionFunc5_dre(CpuContext c, IMemory m) => SoTN_are.UnkCollisionFunc5_are(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_dre"/>.CutsceneUnk4_dre_Body.</summary>
        public static void CutsceneUnk4_dre_Impl(CpuContext c, IMemory m) => Translation.ScriptFunctions_dre.CutsceneUnk4_dre_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_dre"/>.CutsceneSkip_dre_Body.</summary>
        public static void CutsceneSkip_dre(CpuContext c, IMemory m) => Translation.ScriptFunctions_dre.CutsceneSkip_dre_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_dre"/>.DrawCutsceneActorName_dre_Body.</summary>
        public static void DrawCutsceneActorName_dre(CpuContext c, IMemory m) => Translation.ScriptFunctions_dre.DrawCutsceneActorName_dre_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_dre"/>.SetCutsceneEnd_dre_Body.</summary>
        public static void SetCutsceneEnd_dre(CpuContext c, IMemory m) => Translation.ScriptFunctions_dre.SetCutsceneEnd_dre_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_dre"/>.ScaleCutsceneAvatar_dre_Body.</summary>
        public static void ScaleCutsceneAvatar_dre(CpuContext c, IMemory m) => Translation.ScriptFunctions_dre.ScaleCutsceneAvatar_dre_Body(c, m);
    }
}
