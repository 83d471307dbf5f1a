using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Cutscene routines of this stage that no file of the stage holds: the translation files hold the same
    /// routines under the name suffix _Body, so these run those.
    /// </summary>
    public static partial class SoTN_no3
    {
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_no3"/>.CutsceneRun_no3_Body.</summary>
        public static void CutsceneRun_no3(CpuContext c, IMemory m) => Translation.ScriptFunctions_no3.CutsceneRun_no3_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_no3"/>.CutsceneSkip_no3_Body.</summary>
        public static void CutsceneSkip_no3(CpuContext c, IMemory m) => Translation.ScriptFunctions_no3.CutsceneSkip_no3_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_no3"/>.CutsceneUnk4_no3_Body.</summary>
        public static void CutsceneUnk4_no3(CpuContext c, IMemory m) => Translation.ScriptFunctions_no3.CutsceneUnk4_no3_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_no3"/>.DrawCutsceneActorName_no3_Body.</summary>
        public static void DrawCutsceneActorName_no3(CpuContext c, IMemory m) => Translation.ScriptFunctions_no3.DrawCutsceneActorName_no3_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_no3"/>.ScaleCutsceneAvatar_no3_Body.</summary>
        public static void ScaleCutsceneAvatar_no3(CpuContext c, IMemory m) => Translation.ScriptFunctions_no3.ScaleCutsceneAvatar_no3_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_no3"/>.SetCutsceneEnd_no3_Body.</summary>
        public static void SetCutsceneEnd_no3(CpuContext c, IMemory m) => Translation.ScriptFunctions_no3.SetCutsceneEnd_no3_Body(c, m);
        /// <summary>Same routine as <see cref="Translation.ScriptFunctions_no3"/>.SetCutsceneScript_no3_Body.</summary>
        public static void SetCutsceneScript_no3_Impl(CpuContext c, IMemory m) => Translation.ScriptFunctions_no3.SetCutsceneScript_no3_Body(c, m);
    }
}
