using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;

namespace Recompiled;

public static partial class SoTN_main
{
    // ---- libgpu: the command queue's timeout, reset and sync, and the GPU type.

    /// <summary>Vertical blanks a queue wait may take before get_alarm reports the timeout (4 seconds).</summary>
    private const long AlarmFields = 240;
    private static long alarmAt;

    /// <summary>set_alarm(): starts the queue wait's timeout.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void set_alarm(CpuContext c, IMemory m) => alarmAt = Interrupts.VBlankCount + AlarmFields;

    /// <summary>get_alarm(): 1 once the timeout set by set_alarm has passed, else 0.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void get_alarm(CpuContext c, IMemory m) => c.V0 = Interrupts.VBlankCount > alarmAt ? 1u : 0u;

    /// <summary>_sync(mode): DrawSync's body.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _sync(CpuContext c, IMemory m) => LibGpu.DrawSync(c, m);

    /// <summary>_reset(mode): ResetGraph's GPU reset: 0 resets the whole GPU, 1 cancels the command under way.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _reset(CpuContext c, IMemory m) => ZalriVel.Runtime.Runtime.Gpu?.WriteGp1(c.A0 == 0 ? 0x00000000u : 0x01000000u);

    /// <summary>GetGraphType(): the GPU is the standard one, whose texture-page layout is type 0.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetGraphType(CpuContext c, IMemory m) => c.V0 = 0;

    /// <summary>_exeque after its error message (0x80014AD0): S0 is the result, S2 the saved mask, its 32-byte frame still up.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80014AD0(CpuContext c, IMemory m) {
        Interrupts.Poll(c, m);
        c.V0 = 0x80030000u;
        c.V0 = m.ReadU32(c.V0 - 15752);
        func_80014AD8(c, m);
    }

    /// <summary>
    /// _exeque's end (0x80014AD8), with V0 = the callback word at -15752: a pending callback runs
    /// once the queue has drained, then the mask in S2 is put back and S0 returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80014AD8(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        if (c.V0 == 0) goto L_exit;
        c.RA = 0x80014AECu;
        CheckCallback(c, m);
        if (c.V0 == 0) goto L_exit;
        if (c.S0 != 0) goto L_exit;
        c.V0 = 0x80030000u;
        c.V0 = mem.ReadU32(c.V0 - 15732);
        c.V0 = mem.ReadU32(c.V0 + 0x00u);
        if ((c.V0 & 0x01000000u) != 0) goto L_exit;
        c.RA = 0x80014B24u;
        set_alarm(c, m);
        c.S1 = 0x04000000u;
        c.V0 = 0x80030000u;
        c.V0 = mem.ReadU32(c.V0 - 15744);
        c.V0 = mem.ReadU32(c.V0 + 0x00u) & c.S1;
        while (c.V0 == 0) {
            Interrupts.Poll(c, m);
            c.RA = 0x80014B4Cu;
            get_alarm(c, m);
            if (c.V0 != 0) break;
            c.V0 = 0x80030000u;
            c.V0 = mem.ReadU32(c.V0 - 15744);
            c.V0 = mem.ReadU32(c.V0 + 0x00u) & c.S1;
        }
        c.A0 = c.S2;
        c.RA = 0x80014B7Cu;
        SetIntrMask(c, m);
        c.V0 = 0x80030000u;
        c.V0 = mem.ReadU32(c.V0 - 15752);
        c.RA = 0x80014B90u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0;
        goto L_return;
        L_exit: ;
        c.A0 = c.S2;
        c.RA = 0x80014BB8u;
        SetIntrMask(c, m);
        c.V0 = c.S0;
        L_return: ;
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    /// <summary>_exeque when the GPU is still busy (0x80014B98): the DMA-end callback 0x800148D8 is set, S0 = 1, and _exeque ends.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80014B98(CpuContext c, IMemory m) {
        c.A1 = 0x80010000u;
        c.A1 = c.A1 + 18648;
        c.A0 = 2u;
        c.RA = 0x80014BA8u;
        DMACallback(c, m);
        c.S0 = 1u;
        func_80014AD0(c, m);
    }

    // ---- libcd: the low-level calls the CD library's own code makes.

    /// <summary>CD_sync(mode, result): CdSync's body.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CD_sync(CpuContext c, IMemory m) => LibCd.CdSync(c, m);

    /// <summary>getintr(): the drive's pending interrupt bits; the CD library delivers its own interrupts, so none is pending (0).</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void getintr(CpuContext c, IMemory m) => c.V0 = 0;

    // ---- libspu / libsnd.

    /// <summary>
    /// _spu_note2pitch(centre note, centre fine, note, fine): the voice pitch (0x1000 plays the
    /// sample at its own rate at the centre note; fine is in 1/128 semitones), at most 0x3FFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _spu_note2pitch(CpuContext c, IMemory m) {
        double semitones = (int)(c.A2 & 0xFF) - (int)(c.A0 & 0xFF) + ((int)(c.A3 & 0xFF) - (int)(c.A1 & 0xFF)) / 128.0;
        c.V0 = (uint)Math.Min(0x3FFF, Math.Round(0x1000 * Math.Pow(2, semitones / 12)));
    }

    /// <summary>
    /// _spu_pitch2note(centre note, centre fine, pitch): the note (high byte) and fine (low byte)
    /// _spu_note2pitch turns into that pitch; -1 when there is none (pitch 0, or below note 0).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _spu_pitch2note(CpuContext c, IMemory m) {
        uint pitch = c.A2 & 0xFFFF;
        double note = (c.A0 & 0xFF) + (c.A1 & 0xFF) / 128.0 + 12 * Math.Log2(pitch / 4096.0);
        int fine = (int)Math.Round(note * 128);
        c.V0 = pitch == 0 || fine < 0 ? uint.MaxValue : (uint)((fine >> 7) << 8 | (fine & 127));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtGetProgAtr(CpuContext c, IMemory m) => SoundLibrary.SsUtGetProgAtr(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtGetVagAtr(CpuContext c, IMemory m) => SoundLibrary.SsUtGetVagAtr(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtSetVagAtr(CpuContext c, IMemory m) => SoundLibrary.SsUtSetVagAtr(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SsSndSetVabAttr(CpuContext c, IMemory m) => SoundLibrary.SetVabAttr(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtReverbOn(CpuContext c, IMemory m) => SoundLibrary.SsUtReverbOn(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtReverbOff(CpuContext c, IMemory m) => SoundLibrary.SsUtReverbOff(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtSetReverbType(CpuContext c, IMemory m) => SoundLibrary.SsUtSetReverbType(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsUtSetReverbDepth(CpuContext c, IMemory m) => SoundLibrary.SsUtSetReverbDepth(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuSetCommonAttr(CpuContext c, IMemory m) => SoundLibrary.SpuSetCommonAttr(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuGetAllKeysStatus(CpuContext c, IMemory m) => SoundLibrary.SpuGetAllKeysStatus(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmVSetUp(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmKeyOn(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmKeyOff(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmSeKeyOn(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmSeKeyOff(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SeAutoPan(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SeAutoVol(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetAutoVol(CpuContext c, IMemory m) => SoundLibrary.Silent(c, m);
}
