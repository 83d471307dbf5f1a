using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dra
{
#if false // Left out of the build (see README): needs SetReleaseRate2, which nothing defines
    /// <summary>
    /// Fades the music master volume each call, then stops the sequence and releases voices after a
    /// short wait.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void CdSoundCommand10(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.SP = c.SP - 32u;
        c.V1 = c.V0 & 255u;
        c.V0 = 1u;
        // RA is saved in the 32-byte frame because the calls below overwrite it.
        mem.WriteU32(c.SP + 24u, c.RA);
        // The state byte is shared with CdSoundCommand8. State 0 arms the fade, 1 fades each call,
        // 2 stops the sequence and queues CD command 3, and 3 waits. Any other value resets to 0.
        if (c.V1 == c.V0) goto label0;
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0u) goto label1;
        c.V0 = 2u;
        if (c.V1 == c.V0) goto label4;
        c.V0 = 3u;
        if (c.V1 != c.V0) goto label2;
        goto label5;
    label1:
        if (c.V1 != 0u) goto label2;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.V1 = 1u;
        c.At = 2148794368u;
        mem.WriteU8(c.At - 28512u, (byte)c.V1);
        c.At = 2148794368u;
        mem.WriteU16(c.At - 25992u, 0);
        c.V0 = c.V0 + 1u;
        goto label3;
    label0:
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU16(c.V0 - 25992u);
        c.V1 = 2148794368u;
        c.V1 = (uint)(short)(mem.ReadU16(c.V1 - 20852u));
        c.A1 = c.V0 + 1u;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 25992u, (ushort)c.A1);
        if ((int)c.V1 <= 0) goto label6;
        c.A0 = 2148794368u;
        // This uses the start level, not the current one, so each frame's level is computed afresh
        // and the fade is linear in the frame count.
        c.A0 = (uint)(short)(mem.ReadU16(c.A0 - 18792u));
        c.V0 = 2148794368u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 - 26004u));
        { var r = (long)(int)c.A0 * (long)(int)c.V0; c.LO = (uint)r; c.HI = (uint)(r >> 32); }
        c.V1 = c.LO;
        // The frame counter is sign-extended from 16 bits, so past 32767 it goes negative and the
        // fade would rise again.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        { var r = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)r; c.HI = (uint)(r >> 32); }
        c.V0 = c.LO;
        // An arithmetic shift rounds a negative product toward minus infinity, so adding 511 first
        // makes the shift match division by 512 truncated toward zero. For example, -513 becomes
        // -1, not -2.
        if ((int)c.V0 >= 0) goto label7;
        c.V0 = c.V0 + 511u;
    label7:
        c.V0 = (uint)((int)c.V0 >> 9);
        c.V0 = c.A0 - c.V0;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 20852u, (ushort)c.V0);
        // The result can go below zero. If its low 16 bits are negative as a signed value, the
        // stored level is forced to 0.
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) goto label9;
    label6:
        c.At = 2148794368u;
        mem.WriteU16(c.At - 20852u, 0);
    label9:
        c.A0 = 2148794368u;
        c.A0 = (uint)(short)(mem.ReadU16(c.A0 - 20852u));
        c.A1 = c.A0;
        c.RA = 2148745916u;
        SoTN_main.SsSetMVol(c, m);
        c.V0 = 2148794368u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 - 20852u));
        if (c.V0 != 0u) goto label8;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.V0 = c.V0 + 1u;
        goto label3;
    label4:
        c.V0 = 3u;
        c.A0 = 0u;
        c.RA = 2148745960u;
        SetReverbDepth(c, m);
        c.RA = 2148745968u;
        StopSeq(c, m);
        c.A0 = 3u;
        c.RA = 2148745976u;
        AddCdSoundCommand(c, m);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.V1 = 3u;
        c.At = 2148270080u;
        // The wait counter starts at 3. State 3 decrements it per call, so SetReleaseRate2 runs on
        // the third call, when it reaches 0.
        mem.WriteU32(c.At - 11836u, c.V1);
        c.V0 = c.V0 + 1u;
    label3:
        c.At = 2148794368u;
        mem.WriteU8(c.At - 20864u, (byte)c.V0);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        goto label8;
    label5:
        c.V0 = 2148270080u;
        c.V0 = mem.ReadU32(c.V0 - 11836u);
        c.V0 = c.V0 - 1u;
        c.At = 2148270080u;
        mem.WriteU32(c.At - 11836u, c.V0);
        if (c.V0 != 0u) goto label8;
        c.RA = 2148746064u;
        SetReleaseRate2(c, m);
    // The reset writes the state back to 0, then copies it into the busy flag, so the flag always
    // ends at 0 here.
    label2:
        c.At = 2148794368u;
        mem.WriteU8(c.At - 20864u, 0);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.At = 2148794368u;
        mem.WriteU32(c.At - 18916u, 0u);
        c.At = 2148794368u;
        mem.WriteU8(c.At - 28512u, (byte)c.V0);
        c.RA = 2148746104u;
        AdvanceCdSoundCommandQueue(c, m);
    label8:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
    }
#endif

    /// <summary>
    /// Fades the CD volume each call, then queues CD command 2 and finishes.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void CdSoundCommand8(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.SP = c.SP - 32u;
        c.V1 = c.V0 & 255u;
        c.V0 = 1u;
        // States 0 and 1 mirror CdSoundCommand10, using the level at -18840 and the start at
        // -26592. State 2 finishes immediately without a wait.
        mem.WriteU32(c.SP + 24u, c.RA);
        if (c.V1 == c.V0) goto label0;
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0u) goto label1;
        c.V0 = 2u;
        if (c.V1 != c.V0) goto label2;
        goto label4;
    label1:
        if (c.V1 != 0u) goto label2;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.V1 = 1u;
        c.At = 2148794368u;
        mem.WriteU8(c.At - 28512u, (byte)c.V1);
        c.At = 2148794368u;
        mem.WriteU16(c.At - 25992u, 0);
        c.V0 = c.V0 + 1u;
        goto label3;
    label0:
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU16(c.V0 - 25992u);
        c.V1 = 2148794368u;
        c.V1 = (uint)(short)(mem.ReadU16(c.V1 - 18840u));
        c.A1 = c.V0 + 1u;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 25992u, (ushort)c.A1);
        if ((int)c.V1 <= 0) goto label5;
        c.A0 = 2148794368u;
        c.A0 = (uint)(short)(mem.ReadU16(c.A0 - 26592u));
        c.V0 = 2148794368u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 - 26004u));
        { var r = (long)(int)c.A0 * (long)(int)c.V0; c.LO = (uint)r; c.HI = (uint)(r >> 32); }
        c.V1 = c.LO;
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        { var r = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)r; c.HI = (uint)(r >> 32); }
        c.V0 = c.LO;
        if ((int)c.V0 >= 0) goto label6;
        c.V0 = c.V0 + 511u;
    label6:
        c.V0 = (uint)((int)c.V0 >> 9);
        c.V0 = c.A0 - c.V0;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 18840u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) goto label7;
    label5:
        c.At = 2148794368u;
        mem.WriteU16(c.At - 18840u, 0);
    label7:
        c.A1 = 2148794368u;
        c.A1 = (uint)(short)(mem.ReadU16(c.A1 - 18840u));
        c.A0 = 0u;
        c.A2 = c.A1;
        c.RA = 2148746380u;
        SetCdVolume(c, m);
        c.V0 = 2148794368u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 - 18840u));
        if (c.V0 != 0u) goto label8;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.V0 = c.V0 + 1u;
    label3:
        c.At = 2148794368u;
        mem.WriteU8(c.At - 20864u, (byte)c.V0);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        goto label8;
    label4:
        c.A0 = 2u;
        c.RA = 2148746448u;
        AddCdSoundCommand(c, m);
    label2:
        c.At = 2148794368u;
        mem.WriteU8(c.At - 20864u, 0);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20864u);
        c.At = 2148794368u;
        mem.WriteU32(c.At - 18916u, 0u);
        c.At = 2148794368u;
        mem.WriteU8(c.At - 28512u, (byte)c.V0);
        c.RA = 2148746488u;
        AdvanceCdSoundCommandQueue(c, m);
    label8:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sets a release rate of 14 on voices 20 and 21 and records them in the word at -28888.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void SetReleaseRateHigh20_21(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        // The voice mask (bits 20 and 21) is kept in S0 because S0 survives the call under the
        // MIPS convention. The same bits are then ORed into the word at -28888.
        c.S0 = 3145728u;
        c.A0 = 2148794368u;
        c.A0 = mem.ReadU32(c.A0 - 28472u);
        c.V0 = 16384u;
        mem.WriteU32(c.SP + 20u, c.RA);
        mem.WriteU32(c.A0 + 4u, c.V0);
        c.V0 = 14u;
        // Only the field selected by mask 16384 is applied. Voice bits go at +0, the mask at +4,
        // and the release rate of 14 at +54.
        mem.WriteU32(c.A0 + 0u, c.S0);
        mem.WriteU16(c.A0 + 54u, (ushort)c.V0);
        c.RA = 2148746552u;
        SoTN_main.SpuSetVoiceAttr(c, m);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU32(c.V0 - 28888u);
        c.V0 = c.V0 | c.S0;
        c.At = 2148794368u;
        mem.WriteU32(c.At - 28888u, c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void SetReleaseRateHigh22_23(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        // The mask here is bits 22 and 23, and the attribute block pointer is read from -28468.
        c.S0 = 12582912u;
        c.A0 = 2148794368u;
        c.A0 = mem.ReadU32(c.A0 - 28468u);
        c.V0 = 16384u;
        mem.WriteU32(c.SP + 20u, c.RA);
        mem.WriteU32(c.A0 + 4u, c.V0);
        c.V0 = 14u;
        mem.WriteU32(c.A0 + 0u, c.S0);
        mem.WriteU16(c.A0 + 54u, (ushort)c.V0);
        c.RA = 2148746644u;
        SoTN_main.SpuSetVoiceAttr(c, m);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU32(c.V0 - 28888u);
        c.V0 = c.V0 | c.S0;
        c.At = 2148794368u;
        mem.WriteU32(c.At - 28888u, c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void SetReleaseRateLow_20_21(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 3145728u;
        c.A0 = 2148794368u;
        c.A0 = mem.ReadU32(c.A0 - 28472u);
        c.V0 = 16384u;
        mem.WriteU32(c.SP + 20u, c.RA);
        mem.WriteU32(c.A0 + 4u, c.V0);
        // Same as the high variant but with release rate 8.
        c.V0 = 8u;
        mem.WriteU32(c.A0 + 0u, c.S0);
        mem.WriteU16(c.A0 + 54u, (ushort)c.V0);
        c.RA = 2148746736u;
        SoTN_main.SpuSetVoiceAttr(c, m);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU32(c.V0 - 28888u);
        c.V0 = c.V0 | c.S0;
        c.At = 2148794368u;
        mem.WriteU32(c.At - 28888u, c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void SetReleaseRateLow_22_23(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 12582912u;
        c.A0 = 2148794368u;
        c.A0 = mem.ReadU32(c.A0 - 28468u);
        c.V0 = 16384u;
        mem.WriteU32(c.SP + 20u, c.RA);
        mem.WriteU32(c.A0 + 4u, c.V0);
        c.V0 = 8u;
        mem.WriteU32(c.A0 + 0u, c.S0);
        mem.WriteU16(c.A0 + 54u, (ushort)c.V0);
        c.RA = 2148746828u;
        SoTN_main.SpuSetVoiceAttr(c, m);
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU32(c.V0 - 28888u);
        c.V0 = c.V0 | c.S0;
        c.At = 2148794368u;
        mem.WriteU32(c.At - 28888u, c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Records a command and a value clamped to -8..8, then queues a marker. Returns 0, -1 or -2.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void SetVolumeCommand22_23(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 8u;
        c.V1 = c.A1;
        c.V0 = 2148794368u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 - 26620u));
        c.A2 = 4294967294u;
        // A zero flag at -26620 returns -2 and queues nothing.
        if (c.V0 == 0u) goto label0;
        c.V0 = c.A1 + 8u;
        c.V0 = c.V0 & 65535u;
        // Adding 8 and comparing unsigned against 17 accepts only -8..8. Out of range, the value
        // is stored as 0 and the call returns -1, but it is still queued.
        c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
        c.A2 = 0u;
        if (c.V0 != 0u) goto label1;
        c.V1 = 0u;
        c.A2 = 4294967295u;
    label1:
        c.V0 = 2148794368u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 - 26000u));
        c.At = 2148794368u;
        mem.WriteU16(c.At - 20844u, (ushort)c.V1);
        c.V1 = 1u;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 20768u, (ushort)c.A0);
        c.A0 = c.V0 << 1;
        c.V0 = c.V0 + 1u;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 26000u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        // The ring slot receives the constant 1, not the command. The ring at -19480 is the same
        // one PlaySfx fills with ids.
        mem.WriteU16(c.At - 19480u, (ushort)c.V1);
        c.V1 = 256u;
        // The ring index wraps from 256 to 0, and the slot was written before the wrap, so slots
        // 0..255 are used.
        if (c.V0 != c.V1) goto label0;
        c.V0 = c.A2;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 26000u, 0);
    label0:
        c.V0 = c.A2;
        c.SP = c.SP + 8u;
    }

    /// <summary>
    /// Queues sound effect A0 with volume A1 and pan A2. Returns 0, or -1 for bad pan, -2 when
    /// disabled, -3 for a bad id.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void PlaySfxVolPan(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.T0 = c.A0;
        c.A3 = 0u;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20756u);
        // A zero byte at -20756 returns -2 without touching the queue.
        if (c.V0 != 0u) goto label0;
        c.T1 = c.A2;
        c.V0 = 4294967294u;
        goto label1;
    label0:
        c.T1 = c.A2;
        // Unsigned compare after subtracting 1537 accepts only ids 1537..2272. Anything else
        // returns -3.
        c.V0 = c.T0 - 1537u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 736u ? 1 : 0);
        c.V1 = c.A2 + 8u;
        if (c.V0 == 0u) goto label2;
        c.V1 = c.V1 & 65535u;
        c.A0 = 2148794368u;
        c.A0 = (uint)(short)(mem.ReadU16(c.A0 - 28672u));
        c.V1 = (uint)(c.V1 < 17u ? 1 : 0);
        // Entries are 6 bytes (index * 3 * 2), holding id - 1536, volume and pan.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.A0 = c.V0 << 1;
        c.V0 = c.T0 - 1536u;
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At - 28452u, (ushort)c.V0);
        // Volume keeps only its low 7 bits, so 200 is stored as 72.
        c.V0 = c.A1 & 127u;
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At - 28450u, (ushort)c.V0);
        // Pan outside -8..8 is stored as 0 and the call returns -1, but the entry is still queued.
        if (c.V1 != 0u) goto label3;
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At - 28448u, 0);
        c.A3 = 4294967295u;
        goto label4;
    label3:
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At - 28448u, (ushort)c.T1);
    label4:
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU16(c.V0 - 28672u);
        c.V1 = 256u;
        c.V0 = c.V0 + 1u;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 28672u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) goto label5;
        c.V0 = c.A3;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 28672u, 0);
    label5:
        c.V0 = c.A3;
        goto label1;
    label2:
        c.A3 = 4294967293u;
        c.V0 = c.A3;
    label1:
        return;
    }

    /// <summary>
    /// Queues A0 either as a sound effect with default volume or, for other ids, into the command
    /// ring.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void PlaySfx(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 16u;
        c.V0 = 2148794368u;
        c.V0 = mem.ReadU8(c.V0 - 20756u);
        c.A1 = c.A0;
        // When the byte at -20756 is zero, nothing is queued.
        if (c.V0 == 0u) goto label1;
        c.V0 = c.A0 - 1537u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 736u ? 1 : 0);
        if (c.V0 == 0u) goto label2;
        c.V0 = c.A0 << 16;
        c.V1 = 2148794368u;
        c.V1 = (uint)(short)(mem.ReadU16(c.V1 - 28672u));
        c.A0 = c.A0 - 1536u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 28452u, (ushort)c.A0);
        c.A0 = 65535u;
        c.V1 = c.V1 + 1u;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 28672u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        // Volume 65535 lies outside the 0..127 that PlaySfxVolPan stores, and pan is always 0.
        mem.WriteU16(c.At - 28450u, (ushort)c.A0);
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 28448u, 0);
        c.V0 = 256u;
        if (c.V1 != c.V0) goto label1;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 28672u, 0);
        goto label1;
    label2:
        c.V0 = c.A0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Ids 16..17 set the word at -26612. Ids 128..132 and 144..148 set the word at -18916,
        // which the CdSoundCommand resets clear. All ids outside the sound-effect range are then
        // queued.
        c.V0 = (uint)((int)c.V1 < 133 ? 1 : 0);
        if (c.V0 == 0u) goto label3;
        c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
        if (c.V0 == 0u) goto label4;
        c.V0 = (uint)((int)c.V1 < 18 ? 1 : 0);
        if (c.V0 == 0u) goto label5;
        c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
        if (c.V0 != 0u) goto label5;
        c.V0 = 1u;
        c.At = 2148794368u;
        mem.WriteU32(c.At - 26612u, c.V0);
        goto label5;
    label3:
        c.V0 = (uint)((int)c.V1 < 149 ? 1 : 0);
        if (c.V0 == 0u) goto label5;
        c.V0 = (uint)((int)c.V1 < 144 ? 1 : 0);
        if (c.V0 != 0u) goto label5;
    label4:
        c.V0 = 1u;
        c.At = 2148794368u;
        mem.WriteU32(c.At - 18916u, c.V0);
    label5:
        c.V0 = 2148794368u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 - 26000u));
        c.V1 = c.V0 << 1;
        c.V0 = c.V0 + 1u;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 26000u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 2148794368u;
        c.At = c.At + c.V1;
        mem.WriteU16(c.At - 19480u, (ushort)c.A1);
        c.V1 = 256u;
        if (c.V0 != c.V1) goto label1;
        c.At = 2148794368u;
        mem.WriteU16(c.At - 26000u, 0);
    label1:
        c.SP = c.SP + 16u;
    }

    /// <summary>
    /// Copies the saved script fields of slot A0 into the live fields of slot A1.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RestoreSfxScriptData(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Both slot numbers are sign-extended from 16 bits before use as indices.
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU16(c.At - 18824u);
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU16(c.At - 28500u);
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        c.T0 = mem.ReadU16(c.At - 26604u);
        c.V0 = c.A1 << 1;
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        c.A3 = mem.ReadU8(c.At - 28584u);
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        c.T1 = mem.ReadU8(c.At - 28648u);
        // The scale is set per table: byte arrays use the slot directly, halfword arrays use slot
        // * 2, and the word array uses slot * 4.
        c.A0 = c.A0 << 2;
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 20860u, (ushort)c.V1);
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 18912u, (ushort)c.A2);
        c.At = 2148794368u;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 18836u, (ushort)c.T0);
        c.At = 2148794368u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU32(c.At - 28492u);
        c.At = 2148794368u;
        c.At = c.At + c.A1;
        mem.WriteU8(c.At - 18924u, (byte)c.A3);
        c.At = 2148794368u;
        c.At = c.At + c.A1;
        mem.WriteU8(c.At - 18964u, (byte)c.T1);
        c.A1 = c.A1 << 2;
        c.At = 2148794368u;
        c.At = c.At + c.A1;
        mem.WriteU32(c.At - 18904u, c.V0);
    }
}
