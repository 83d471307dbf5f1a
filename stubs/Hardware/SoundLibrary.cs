// Stand-in: the sound library's calls that command the sound chip. No audio is made; the
// attributes the callers set are kept and handed back when they ask for them.
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace ZalriVel.Runtime.Sdk;

/// <summary>
/// The sound library's voice and attribute calls over a silent sound chip. Arguments come in
/// A0..A3 as the callers pass them; nothing is playing, so no voice is ever keyed on.
/// </summary>
public static class SoundLibrary
{
    private const int VagAtrSize = 32, ProgAtrSize = 16, CommonAttrSize = 40, Voices = 24;

    private static readonly Dictionary<(uint Vab, uint Prog, uint Tone), byte[]> vagAttributes = new();
    private static readonly Dictionary<(uint Vab, uint Prog), byte[]> progAttributes = new();
    private static readonly byte[] commonAttr = new byte[CommonAttrSize];
    private static bool reverb;
    private static uint reverbType, reverbDepthLeft, reverbDepthRight;

    /// <summary>SsUtGetProgAtr(vabId, progNum, ProgAtr* attr): the program's attributes as last set, else zeros.</summary>
    public static void SsUtGetProgAtr(CpuContext c, IMemory m)
    {
        Copy(m, progAttributes.GetValueOrDefault((c.A0 & 0xFFFF, c.A1 & 0xFFFF)), c.A2, ProgAtrSize);
        c.V0 = 0;
    }

    /// <summary>SsUtGetVagAtr(vabId, progNum, toneNum, VagAtr* attr): the tone's attributes as last set, else zeros.</summary>
    public static void SsUtGetVagAtr(CpuContext c, IMemory m)
    {
        Copy(m, vagAttributes.GetValueOrDefault((c.A0 & 0xFFFF, c.A1 & 0xFFFF, c.A2 & 0xFFFF)), c.A3, VagAtrSize);
        c.V0 = 0;
    }

    /// <summary>SsUtSetVagAtr(vabId, progNum, toneNum, VagAtr* attr): keeps the tone's attributes.</summary>
    public static void SsUtSetVagAtr(CpuContext c, IMemory m)
    {
        vagAttributes[(c.A0 & 0xFFFF, c.A1 & 0xFFFF, c.A2 & 0xFFFF)] = Read(m, c.A3, VagAtrSize);
        c.V0 = 0;
    }

    /// <summary>_SsSndSetVabAttr(vabId, progNum, toneNum, VagAtr* attr): as SsUtSetVagAtr.</summary>
    public static void SetVabAttr(CpuContext c, IMemory m) => SsUtSetVagAtr(c, m);

    public static void SsUtReverbOn(CpuContext c, IMemory m) => reverb = true;

    public static void SsUtReverbOff(CpuContext c, IMemory m) => reverb = false;

    /// <summary>SsUtSetReverbType(type): returns the type.</summary>
    public static void SsUtSetReverbType(CpuContext c, IMemory m) { reverbType = c.A0 & 0xFFFF; c.V0 = reverbType; }

    /// <summary>SsUtSetReverbDepth(left, right).</summary>
    public static void SsUtSetReverbDepth(CpuContext c, IMemory m) { reverbDepthLeft = c.A0 & 0xFFFF; reverbDepthRight = c.A1 & 0xFFFF; }

    /// <summary>SpuSetCommonAttr(SpuCommonAttr* attr): keeps the master and CD volumes.</summary>
    public static void SpuSetCommonAttr(CpuContext c, IMemory m) => Read(m, c.A0, CommonAttrSize).CopyTo(commonAttr, 0);

    /// <summary>SpuGetAllKeysStatus(char* status): every voice off (SPU_OFF, 0).</summary>
    public static void SpuGetAllKeysStatus(CpuContext c, IMemory m)
    {
        for (uint i = 0; i < Voices; i++) m.WriteU8(c.A0 + i, 0);
    }

    /// <summary>The voice calls (set-up, key on and off, automatic volume and pan): no voice sounds, 0.</summary>
    public static void Silent(CpuContext c, IMemory m) => c.V0 = 0;

    private static byte[] Read(IMemory m, uint address, int size)
    {
        var data = new byte[size];
        for (int i = 0; i < size; i++) data[i] = m.ReadU8(address + (uint)i);
        return data;
    }

    private static void Copy(IMemory m, byte[]? data, uint address, int size)
    {
        for (int i = 0; i < size; i++) m.WriteU8(address + (uint)i, data == null ? (byte)0 : data[i]);
    }
}
