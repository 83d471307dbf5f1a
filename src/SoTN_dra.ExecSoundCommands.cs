using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled;

public static partial class SoTN_dra
{
#if false // Left out of the build (see README): needs PauseSfxScripts, which nothing defines
    /// <summary>
    /// Drains the 256-entry ring of 16-bit sound commands. It stops when the read index equals the
    /// write index. Commands 513..517 go to PlaySeq, 769..1330 to the CD track path, and 1..168
    /// through a jump table; any other value is consumed and dropped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExecSoundCommands(CpuContext c, IMemory m)
    {
        var bus = (PSMemory)m;
        c.V1 = (uint)0x80140000;
        // Read index (signed) and write index. When they are equal the buffer is empty and nothing
        // is touched.
        c.V1 = (uint)(short)bus.ReadU16(c.V1 - 26008);
        c.V0 = (uint)0x80140000;
        c.V0 = (uint)(short)bus.ReadU16(c.V0 - 26000);
        c.A0 = (uint)0x80140000;
        c.A0 = bus.ReadU16(c.A0 - 26008);
        c.SP = c.SP - 40;
        bus.WriteU32(c.SP + 36, c.RA);
        bus.WriteU32(c.SP + 32, c.S0);
        if (c.V1 == c.V0) goto loc_80147C58;
        c.V0 = c.A0 << 16;
    loc_80147650:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = (uint)0x80140000;
        c.V1 = c.V1 - 19480;
        // Shifting the index from bit 16 down by 15 sign-extends it and doubles it, giving the
        // halfword offset of the slot. For example, index 5 gives offset 10.
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.V1;
        c.S0 = bus.ReadU16(c.V0);
        // The slot is cleared before it is dispatched, so a consumed entry reads as 0 afterwards.
        bus.WriteU16(c.V0, (ushort)0);
        c.V0 = c.A0 + 1;
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 26008, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 256;
        // The index wraps after 255 back to 0. This check must use the sign-extended 16-bit value
        // written just above.
        if (c.V0 != c.V1) goto loc_801476B0;
        c.V0 = c.S0 - 513;
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 26008, (ushort)0);
        goto loc_801476B8;
    loc_801476B0:
        c.V0 = c.S0 - 513;
    loc_801476B8:
        c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
        if (c.V0 == 0u) goto loc_801476F8;
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2148749264;
        PlaySeq(c, m);
        goto loc_8013536C;
    loc_801476F8:
        c.A0 = c.S0 << 16;
        c.V0 = c.S0 - 769;
        // 769 + 561 = 1330, so this range selects track 1..562 once 768 is subtracted.
        c.V0 = (uint)(c.V0 < 562 ? 1 : 0);
        if (c.V0 == 0u) goto loc_80147788;
        c.V1 = (uint)0x80140000;
        c.V1 = (uint)(short)bus.ReadU16(c.V1 - 28644);
        // A nonzero halfword here makes the path first queue CD command 2 before the new track.
        // With zero, command 2 is skipped.
        if (c.V1 == 0u) goto loc_80147730;
        c.V0 = c.S0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 - 768;
        // Asking for the track already stored here returns at once. Any entries after it stay in
        // the ring until the next call.
        if (c.V1 == c.V0) goto loc_80147C58;
        c.A0 = 2;
        c.RA = 2148749332;
        AddCdSoundCommand(c, m);
        goto loc_80147738;
    loc_80147730:
        c.V0 = c.S0 << 16;
    loc_80147738:
        c.V0 = c.S0 - 768;
        c.At = (uint)0x80140000;
        // The track number (command minus 768) is stored before CD command 4 is queued, so that
        // command can read it.
        bus.WriteU16(c.At - 28572, (ushort)c.V0);
        c.A0 = 4;
        c.RA = 2148749352;
        AddCdSoundCommand(c, m);
        goto loc_8013536C;
    loc_80147788:
        c.V0 = c.S0 - 1;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Command 0 becomes -1 here and fails the unsigned compare, so it is ignored like any
        // value above 168.
        c.V0 = (uint)(c.V1 < 168 ? 1 : 0);
        if (c.V0 == 0u) goto loc_801477F4;
        c.V0 = c.V1 << 2;
        c.At = (uint)0x800E0000;
        c.At = c.At + c.V0;
        c.V0 = bus.ReadU32(c.At + 8372);
        // Each table word holds the label address for command number minus 1. A word that matches
        // no label goes to the runtime dispatcher and returns from here.
        switch (c.V0)
        {
            case 0x80135060u: goto loc_80135060;
            case 0x80135070u: goto loc_80135070;
            case 0x80135080u: goto loc_80135080;
            case 0x80135090u: goto loc_80135090;
            case 0x801350A0u: goto loc_801350A0;
            case 0x801350B0u: goto loc_801350B0;
            case 0x801350C0u: goto loc_801350C0;
            case 0x801350D0u: goto loc_801350D0;
            case 0x801350D8u: goto loc_801350D8;
            case 0x801350E0u: goto loc_801350E0;
            case 0x801350E8u: goto loc_801350E8;
            case 0x801350F0u: goto loc_801350F0;
            case 0x8013510Cu: goto loc_8013510C;
            case 0x80135114u: goto loc_80135114;
            case 0x8013511Cu: goto loc_8013511C;
            case 0x80135124u: goto loc_80135124;
            case 0x8013512Cu: goto loc_8013512C;
            case 0x80135148u: goto loc_80135148;
            case 0x80135158u: goto loc_80135158;
            case 0x80135170u: goto loc_80135170;
            case 0x80135188u: goto loc_80135188;
            case 0x801351A0u: goto loc_801351A0;
            case 0x801351C4u: goto loc_801351C4;
            case 0x801351E8u: goto loc_801351E8;
            case 0x80135200u: goto loc_80135200;
            case 0x80135224u: goto loc_80135224;
            case 0x80135248u: goto loc_80135248;
            case 0x80135258u: goto loc_80135258;
            case 0x80135268u: goto loc_80135268;
            case 0x80135278u: goto loc_80135278;
            case 0x80135288u: goto loc_80135288;
            case 0x80135298u: goto loc_80135298;
            case 0x801352A8u: goto loc_801352A8;
            case 0x801352C8u: goto loc_801352C8;
            case 0x801352D8u: goto loc_801352D8;
            case 0x801352E8u: goto loc_801352E8;
            case 0x801352F0u: goto loc_801352F0;
            case 0x801352F8u: goto loc_801352F8;
            case 0x80135300u: goto loc_80135300;
            case 0x80135308u: goto loc_80135308;
            case 0x80135310u: goto loc_80135310;
            case 0x80135318u: goto loc_80135318;
            case 0x80135320u: goto loc_80135320;
            case 0x80135328u: goto loc_80135328;
            case 0x80135330u: goto loc_80135330;
            case 0x80135338u: goto loc_80135338;
            case 0x80135340u: goto loc_80135340;
            case 0x80135348u: goto loc_80135348;
            case 0x80135350u: goto loc_80135350;
            case 0x80135358u: goto loc_80135358;
            case 0x80135360u: goto loc_80135360;
            case 0x8013536Cu: goto loc_8013536C;
            case 0x801353E4u: goto loc_801353E4;
            case 0x801353F4u: goto loc_801353F4;
            case 0x80135404u: goto loc_80135404;
            case 0x80135414u: goto loc_80135414;
            case 0x80135424u: goto loc_80135424;
            case 0x80135434u: goto loc_80135434;
            case 0x80135444u: goto loc_80135444;
            case 0x80135454u: goto loc_80135454;
            case 0x80135464u: goto loc_80135464;
            case 0x8013546Cu: goto loc_8013546C;
            case 0x80135474u: goto loc_80135474;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
    // Unhandled commands fall through to the empty check for the next entry.
    loc_801477F4:
        c.V0 = c.V1 << 2;
        goto loc_8013536C;
    loc_80135060:
        c.RA = 2148749416;
        SoundWait(c, m);
        goto loc_8013536C;
    loc_80135070:
        c.A0 = 0;
        c.RA = 2148749432;
        SetMonoStereo(c, m);
        goto loc_8013536C;
    loc_80135080:
        c.A0 = 1;
        c.RA = 2148749448;
        SetMonoStereo(c, m);
        goto loc_8013536C;
    loc_80135090:
        c.RA = 2148749464;
        StopSeq(c, m);
        goto loc_8013536C;
    loc_801350A0:
        c.A0 = 2;
        c.RA = 2148749480;
        AddCdSoundCommand(c, m);
        goto loc_8013536C;
    loc_801350B0:
        c.RA = 2148749496;
        PauseSfxScripts(c, m);
        goto loc_8013536C;
    loc_801350C0:
        c.RA = 2148749512;
        UnpauseSfxScripts(c, m);
        goto loc_8013536C;
    loc_801350D0:
        c.V0 = 128;
        goto loc_801350F8;
    loc_801350D8:
        c.V0 = 8;
        goto loc_801350F8;
    loc_801350E0:
        c.V0 = 4;
        goto loc_801350F8;
    loc_801350E8:
        c.V0 = 2;
        goto loc_801350F8;
    loc_801350F0:
        c.V0 = 1;
    loc_801350F8:
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 26004, (ushort)c.V0);
        c.A0 = 10;
        c.RA = 2148749572;
        AddCdSoundCommand(c, m);
        goto loc_8013536C;
    loc_8013510C:
        c.V0 = 128;
        goto loc_80135134;
    loc_80135114:
        c.V0 = 8;
        goto loc_80135134;
    loc_8013511C:
        c.V0 = 4;
        goto loc_80135134;
    loc_80135124:
        c.V0 = 2;
        goto loc_80135134;
    loc_8013512C:
        c.V0 = 1;
    loc_80135134:
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 26004, (ushort)c.V0);
        c.A0 = 8;
        c.RA = 2148749632;
        AddCdSoundCommand(c, m);
        goto loc_8013536C;
    loc_80135148:
        c.RA = 2148749648;
        SetReleaseRate1(c, m);
        goto loc_8013536C;
    loc_80135158:
        c.RA = 2148749664;
        SetReleaseRateHigh20_21(c, m);
        // Releasing channels 20/21 clears their flag. The conditional cases below act only while
        // that flag is nonzero.
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 18844, (ushort)0);
        goto loc_8013536C;
    loc_80135170:
        c.RA = 2148749688;
        SetReleaseRateHigh22_23(c, m);
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 26620, (ushort)0);
        goto loc_8013536C;
    loc_80135188:
        c.RA = 2148749712;
        SetReleaseRateLow_20_21(c, m);
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 18844, (ushort)0);
        goto loc_8013536C;
    loc_801351A0:
        c.V0 = (uint)0x80140000;
        c.V0 = (uint)(short)bus.ReadU16(c.V0 - 18844);
        if (c.V0 == 0u) goto loc_8013536C;
        c.RA = 2148749756;
        SetReleaseRateLow_20_21(c, m);
        goto loc_8013536C;
    loc_801351C4:
        c.V0 = (uint)0x80140000;
        c.V0 = (uint)(short)bus.ReadU16(c.V0 - 18844);
        if (c.V0 == 0u) goto loc_8013536C;
        c.RA = 2148749792;
        KeyOnChannels20_21(c, m);
        goto loc_8013536C;
    loc_801351E8:
        c.RA = 2148749808;
        SetReleaseRateLow_22_23(c, m);
        c.At = (uint)0x80140000;
        bus.WriteU16(c.At - 26620, (ushort)0);
        goto loc_8013536C;
    loc_80135200:
        c.V0 = (uint)0x80140000;
        // Same gating as above, using the flag for channels 22/23.
        c.V0 = (uint)(short)bus.ReadU16(c.V0 - 26620);
        if (c.V0 == 0u) goto loc_8013536C;
        c.RA = 2148749852;
        SetReleaseRateLow_22_23(c, m);
        goto loc_8013536C;
    loc_80135224:
        c.V0 = (uint)0x80140000;
        c.V0 = (uint)(short)bus.ReadU16(c.V0 - 26620);
        if (c.V0 == 0u) goto loc_8013536C;
        c.RA = 2148749888;
        KeyOnChannels22_23(c, m);
        goto loc_8013536C;
    loc_80135248:
        c.RA = 2148749904;
        SetVolume22_23(c, m);
        goto loc_8013536C;
    loc_80135258:
        c.A0 = 12;
        c.RA = 2148749920;
        AddCdSoundCommand(c, m);
        goto loc_8013536C;
    loc_80135268:
        c.A0 = 14;
        c.RA = 2148749936;
        AddCdSoundCommand(c, m);
        goto loc_8013536C;
    loc_80135278:
        c.A0 = 16;
        c.RA = 2148749952;
        AddCdSoundCommand(c, m);
        goto loc_8013536C;
    loc_80135288:
        c.A0 = 2;
        c.RA = 2148749968;
        AddCdSoundCommand(c, m);
        // Falls into the next label, so this case also runs SetReleaseRate2 after StopSeq.
        c.RA = 2148749976;
        StopSeq(c, m);
    loc_80135298:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.RA = 2148749984;
        SetReleaseRate2(c, m);
        goto loc_8013536C;
    loc_801352A8:
        c.A0 = 2;
        c.RA = 2148750000;
        AddCdSoundCommand(c, m);
        c.RA = 2148750008;
        StopSeq(c, m);
        c.RA = 2148750016;
        SoundWait(c, m);
        // Shares the SetReleaseRate2 tail, with SoundWait added between StopSeq and it.
        goto loc_80135298;
    loc_801352C8:
        c.A0 = 1;
        c.RA = 2148750032;
        EnableCdReverb(c, m);
        goto loc_8013536C;
    loc_801352D8:
        c.A0 = 0;
        c.RA = 2148750048;
        EnableCdReverb(c, m);
        goto loc_8013536C;
    loc_801352E8:
        c.A0 = 8;
        goto loc_80135368;
    loc_801352F0:
        c.A0 = 16;
        goto loc_80135368;
    loc_801352F8:
        c.A0 = 24;
        goto loc_80135368;
    loc_80135300:
        c.A0 = 32;
        goto loc_80135368;
    loc_80135308:
        c.A0 = 40;
        goto loc_80135368;
    loc_80135310:
        c.A0 = 48;
        goto loc_80135368;
    loc_80135318:
        c.A0 = 56;
        goto loc_80135368;
    loc_80135320:
        c.A0 = 64;
        goto loc_80135368;
    loc_80135328:
        c.A0 = 72;
        goto loc_80135368;
    loc_80135330:
        c.A0 = 80;
        goto loc_80135368;
    loc_80135338:
        c.A0 = 88;
        goto loc_80135368;
    loc_80135340:
        c.A0 = 96;
        goto loc_80135368;
    loc_80135348:
        c.A0 = 104;
        goto loc_80135368;
    loc_80135350:
        c.A0 = 112;
        goto loc_80135368;
    loc_80135358:
        c.A0 = 120;
        goto loc_80135368;
    loc_80135360:
        c.A0 = 127;
    loc_80135368:
        c.RA = 2148750188;
        SetReverbDepth(c, m);
    loc_8013536C:
        c.V1 = (uint)0x80140000;
        c.V1 = (uint)(short)bus.ReadU16(c.V1 - 26008);
        c.V0 = (uint)0x80140000;
        c.V0 = (uint)(short)bus.ReadU16(c.V0 - 26000);
        c.A0 = (uint)0x80140000;
        c.A0 = bus.ReadU16(c.A0 - 26008);
        // The indices are reloaded after every command, because handlers may queue more entries.
        // The loop continues until they meet.
        if (c.V1 == c.V0) goto loc_80147C50;
        c.V0 = c.A0 << 16;
        goto loc_80147650;
    loc_80147C50:
        c.V0 = c.A0 << 16;
    loc_80147C58:
        c.RA = bus.ReadU32(c.SP + 36);
        c.S0 = bus.ReadU32(c.SP + 32);
        c.SP = c.SP + 40;
        return;
    loc_801353E4:
        c.RA = 2148750316;
        CdFadeOut2(c, m);
        goto loc_80135474;
    loc_801353F4:
        c.RA = 2148750332;
        CdFadeOut1(c, m);
        goto loc_80135474;
    loc_80135404:
        c.RA = 2148750348;
        CdSoundCommand4(c, m);
        goto loc_80135474;
    loc_80135414:
        c.RA = 2148750364;
        CdSoundCommand6(c, m);
        goto loc_80135474;
    loc_80135424:
        c.RA = 2148750380;
        CdSoundCommand8(c, m);
        goto loc_80135474;
    loc_80135434:
        c.RA = 2148750396;
        CdSoundCommand10(c, m);
        goto loc_80135474;
    loc_80135444:
        c.RA = 2148750412;
        CdSoundCommand12(c, m);
        goto loc_80135474;
    loc_80135454:
        c.RA = 2148750428;
        CdSoundCommand14(c, m);
        goto loc_80135474;
    loc_80135464:
        c.At = (uint)0x80140000;
        bus.WriteU8(c.At - 18812, (byte)0);
    loc_8013546C:
        c.RA = 2148750452;
        AdvanceCdSoundCommandQueue(c, m);
    loc_80135474:
        c.RA = bus.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
#endif

#if false // Left out of the build (see README): needs CdSoundCommand12, which nothing defines
    /// <summary>
    /// Runs only while the halfword flag is nonzero. It dispatches the current CD sound command
    /// through a 17-entry jump table and leaves any other value untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExecCdSoundCommands(CpuContext c, IMemory m)
    {
        var bus = (PSMemory)m;
        c.V0 = (uint)0x80140000;
        c.V0 = bus.ReadU16(c.V0 - 26892);
        c.SP = c.SP - 24;
        bus.WriteU32(c.SP + 16, c.RA);
        // Flag zero means no CD command is pending, so the function returns after only building
        // its frame.
        if (c.V0 == 0u) goto loc_80135474;
        c.V1 = (uint)0x80140000;
        c.V1 = (uint)(short)bus.ReadU16(c.V1 - 26520);
        // The command is read signed, so negatives fail this unsigned compare and are skipped.
        c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
        if (c.V0 == 0u) goto loc_80147D24;
        c.V0 = c.V1 << 2;
        c.At = (uint)0x800E0000;
        c.At = c.At + c.V0;
        c.V0 = bus.ReadU32(c.At + 9044);
        switch (c.V0)
        {
            case 0x801353E4u: goto loc_801353E4;
            case 0x801353F4u: goto loc_801353F4;
            case 0x80135404u: goto loc_80135404;
            case 0x80135414u: goto loc_80135414;
            case 0x80135424u: goto loc_80135424;
            case 0x80135434u: goto loc_80135434;
            case 0x80135444u: goto loc_80135444;
            case 0x80135454u: goto loc_80135454;
            case 0x80135464u: goto loc_80135464;
            case 0x8013546Cu: goto loc_8013546C;
            case 0x80135474u: goto loc_80135474;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
    loc_801353E4:
        c.RA = 2148750316;
        CdFadeOut2(c, m);
        goto loc_80135474;
    loc_801353F4:
        c.RA = 2148750332;
        CdFadeOut1(c, m);
        goto loc_80135474;
    loc_80135404:
        c.RA = 2148750348;
        CdSoundCommand4(c, m);
        goto loc_80135474;
    loc_80135414:
        c.RA = 2148750364;
        CdSoundCommand6(c, m);
        goto loc_80135474;
    loc_80135424:
        c.RA = 2148750380;
        CdSoundCommand8(c, m);
        goto loc_80135474;
    loc_80135434:
        c.RA = 2148750396;
        CdSoundCommand10(c, m);
        goto loc_80135474;
    loc_80135444:
        c.RA = 2148750412;
        CdSoundCommand12(c, m);
        goto loc_80135474;
    loc_80135454:
        c.RA = 2148750428;
        CdSoundCommand14(c, m);
        goto loc_80135474;
    loc_80135464:
        c.At = (uint)0x80140000;
        bus.WriteU8(c.At - 18812, (byte)0);
    loc_8013546C:
        c.RA = 2148750452;
        AdvanceCdSoundCommandQueue(c, m);
        goto loc_80135474;
    loc_80147D24:
        c.V0 = c.V1 << 2;
    loc_80135474:
        c.RA = bus.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
#endif

    /// <summary>
    /// Starts sound-effect table entry A0 in slot A1 (T0), with A3 as a volume scale and a fifth
    /// argument read from the caller's stack. It fills that slot's per-slot arrays from the 7-byte
    /// entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxScript(CpuContext c, IMemory m)
    {
        var bus = (PSMemory)m;
        c.T1 = c.A0;
        c.T0 = c.A1;
        // The fifth argument is read at SP+16 with no frame of its own, since this function makes
        // no calls.
        c.T3 = bus.ReadU16(c.SP + 16);
        // When A2 is nonzero, the four mask bits 4*slot..4*slot+3 are ORed in. For slot 2 these
        // are bits 8..11, which is 0xF00. The bits are distinct, so adding them equals ORing them.
        if (c.A2 == 0u) goto loc_80147E38;
        c.T2 = c.T1;
        c.A0 = c.T0 << 2;
        c.A1 = 1u;
        c.V1 = c.A1 << ((int)c.A0 & 31);
        c.V0 = c.A0 + 1;
        c.V0 = c.A1 << ((int)c.V0 & 31);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.A0 + 2;
        c.V0 = c.A1 << ((int)c.V0 & 31);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 + 3;
        c.A1 = c.A1 << ((int)c.A0 & 31);
        c.V0 = (uint)0x80140000;
        c.V0 = bus.ReadU32(c.V0 - 28888);
        c.V1 = c.V1 + c.A1;
        c.V1 = c.V1 | c.V0;
        c.At = (uint)0x80140000;
        bus.WriteU32(c.At - 28888, c.V1);
        goto loc_80147E40;
    loc_80147E38:
        c.T2 = c.T1;
    loc_80147E40:
        c.A3 = c.A3 & 65535;
        c.V0 = 65535;
        // A scale of 0xFFFF means no per-call scaling. Volume is then (global * entry byte 3) >> 7
        // and the per-slot byte is set to 0. For global 127 and byte 100: 12700 >> 7 = 99.
        if (c.A3 != c.V0) goto loc_80147E8C;
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Entries are 7 bytes wide (id*8 - id). Offsets -2732..-2726 address bytes 0..6 of an
        // entry.
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.A0 = (uint)0x80140000;
        c.A0 = bus.ReadU16(c.A0 - 20868);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.V1;
        c.V0 = (uint)(sbyte)bus.ReadU8(c.At - 2729);
        /* mult */ { long _r = (long)(int)c.A0 * (int)c.V0; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
        c.At = (uint)0x80140000;
        c.At = c.At + c.T0;
        bus.WriteU8(c.At - 18924, (byte)0);
        c.V1 = c.T0 << 1;
        goto loc_80147EC0;
    loc_80147E8C:
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.A0 = (uint)0x80140000;
        c.A0 = bus.ReadU16(c.A0 - 20868);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.V1;
        c.V0 = (uint)(sbyte)bus.ReadU8(c.At - 2729);
        /* mult */ { long _r = (long)(int)c.A0 * (int)c.V0; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
        c.V0 = c.LO;
        // Here the first product is shifted logically and masked to 16 bits before scaling. For
        // example, 99 * 64 = 6336, and 6336 >> 7 = 49.
        c.V0 = c.V0 >> 7;
        c.V0 = c.V0 & 65535;
        /* mult */ { long _r = (long)(int)c.V0 * (long)(int)c.A3; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
        c.V1 = c.T0 << 1;
        c.At = (uint)0x80140000;
        c.At = c.At + c.T0;
        // Only the scaled path keeps the stack argument. The 0xFFFF path stores 0 instead.
        bus.WriteU8(c.At - 18924, (byte)c.T3);
    loc_80147EC0:
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 7);
        c.At = (uint)0x80140000;
        c.At = c.At + c.V1;
        bus.WriteU16(c.At - 18912, (ushort)c.V0);
        c.A1 = c.T0 << 1;
        c.V0 = c.T2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.At = (uint)0x80140000;
        c.At = c.At + c.A1;
        bus.WriteU16(c.At - 20860, (ushort)c.T2);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.V1;
        c.V0 = bus.ReadU8(c.At - 2728);
        c.At = (uint)0x80140000;
        c.At = c.At + c.T0;
        bus.WriteU8(c.At - 18964, (byte)c.V0);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.V1;
        c.V0 = bus.ReadU8(c.At - 2731);
        c.At = (uint)0x80140000;
        c.At = c.At + c.A1;
        bus.WriteU16(c.At - 18836, (ushort)0);
        c.At = (uint)0x80140000;
        c.At = c.At + c.A1;
        bus.WriteU16(c.At - 18872, (ushort)c.T2);
        // Entry byte 1 plus 1 selects a word in the pointer table. The word is stored as the
        // slot's 32-bit script pointer.
        c.V0 = c.V0 + 1;
        c.V0 = c.V0 << 2;
        c.At = (uint)0x800C0000;
        c.At = c.At + c.V0;
        c.A0 = bus.ReadU32(c.At + 7884);
        c.V0 = c.T0 << 2;
        c.At = (uint)0x80140000;
        c.At = c.At + c.V0;
        bus.WriteU32(c.At - 18904, c.A0);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.V1;
        c.V0 = bus.ReadU8(c.At - 2726);
        c.At = (uint)0x80140000;
        c.At = c.At + c.A1;
        // Halfword arrays are indexed by slot*2 and the byte arrays by slot.
        bus.WriteU16(c.At - 20832, (ushort)c.V0);
    }

    /// <summary>
    /// Keys on the voice pair 12+2*A1 and 13+2*A1 for table entry A0. A1 is 0..3 for voices 12..19.
    /// Table bytes and the caller's arguments are passed on to func_80132A04.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void KeyOn12_19(CpuContext c, IMemory m)
    {
        var bus = (PSMemory)m;
        c.SP = c.SP - 48;
        // The fifth argument sits at the caller's SP+16, which is SP+64 after this 48-byte frame.
        c.T1 = bus.ReadU32(c.SP + 64);
        c.T0 = c.A0;
        bus.WriteU32(c.SP + 36, c.S1);
        c.S1 = c.A1;
        bus.WriteU32(c.SP + 40, c.S2);
        c.S2 = c.T0;
        bus.WriteU32(c.SP + 44, c.RA);
        bus.WriteU32(c.SP + 32, c.S0);
        // When A2 is nonzero, it ORs in the mask bits for both voices of the pair. For A1 = 0
        // these are bits 12 and 13, which is 0x3000.
        if (c.A2 == 0u) goto loc_801480B4;
        c.V0 = c.S1 + 6;
        c.V0 = c.V0 << 1;
        c.V1 = 1u;
        c.A0 = c.V1 << ((int)c.V0 & 31);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 << ((int)c.V0 & 31);
        c.V0 = (uint)0x80140000;
        c.V0 = bus.ReadU32(c.V0 - 28888);
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 | c.V0;
        c.At = (uint)0x80140000;
        bus.WriteU32(c.At - 28888, c.A0);
    loc_801480B4:
        c.V0 = c.T0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S0 = c.V0 << 3;
        c.S0 = c.S0 - c.V0;
        c.V0 = c.A3 << 16;
        c.At = (uint)0x800C0000;
        c.At = c.At + c.S0;
        c.A1 = bus.ReadU8(c.At - 2732);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.S0;
        c.A2 = bus.ReadU8(c.At - 2731);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.S0;
        c.A3 = bus.ReadU8(c.At - 2727);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.S0;
        c.V1 = bus.ReadU8(c.At - 2730);
        c.V0 = (uint)((int)c.V0 >> 16);
        // Outgoing stack arguments: entry byte 2 at SP+16, and the sign-extended A3 and fifth
        // argument at SP+20 and SP+24. Registers carry the voice, byte 0, byte 1 and byte 5.
        bus.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // From here S1 holds the pair index times 2. It serves both as the voice offset and as the
        // halfword index stored below.
        c.S1 = c.S1 << 1;
        c.A0 = c.S1 + 12;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        bus.WriteU32(c.SP + 24, c.V0);
        bus.WriteU32(c.SP + 16, c.V1);
        c.RA = 2148751084;
        func_80132A04(c, m);
        c.At = (uint)0x80140000;
        c.At = c.At + c.S1;
        // These stores run after the call, so they use S1 and S2, which survive it, rather than
        // argument registers.
        bus.WriteU16(c.At - 18864, (ushort)c.S2);
        c.At = (uint)0x800C0000;
        c.At = c.At + c.S0;
        c.V0 = bus.ReadU8(c.At - 2726);
        c.At = (uint)0x80140000;
        c.At = c.At + c.S1;
        bus.WriteU16(c.At - 20780, (ushort)c.V0);
        c.RA = bus.ReadU32(c.SP + 44);
        c.S2 = bus.ReadU32(c.SP + 40);
        c.S1 = bus.ReadU32(c.SP + 36);
        c.S0 = bus.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
    }
}
