// Stand-in: the sound library's calls that command the sound chip. No audio is made; the tone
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
    private const int VagAtrSize = 32, ProgAtrSize = 16, Voices = 24;

    private static readonly Dictionary<(uint Vab, uint Prog, uint Tone), byte[]> vagAttributes = new();

    /// <summary>SsUtGetProgAtr(vabId, progNum, ProgAtr* attr): zeros, since no call sets a program's attributes.</summary>
    public static void SsUtGetProgAtr(CpuContext c, IMemory m)
    {
        Copy(m, null, c.A2, ProgAtrSize);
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

    /// <summary>
    /// _SsSndSetVabAttr(vabId, progNum, toneNum, VagAtr attr, …): keeps the tone's attributes, which
    /// come by value (their first word in A3, the rest from SP+16).
    /// </summary>
    public static void SetVabAttr(CpuContext c, IMemory m)
    {
        var attr = Read(m, c.SP + 12, VagAtrSize);
        BitConverter.GetBytes(c.A3).CopyTo(attr, 0);
        vagAttributes[(c.A0 & 0xFFFF, c.A1 & 0xFFFF, c.A2 & 0xFFFF)] = attr;
        c.V0 = 0;
    }

    public static void SsUtReverbOn(CpuContext c, IMemory m) { }

    public static void SsUtReverbOff(CpuContext c, IMemory m) { }

    /// <summary>SsUtSetReverbType(type): returns the type.</summary>
    public static void SsUtSetReverbType(CpuContext c, IMemory m) => c.V0 = c.A0 & 0xFFFF;

    /// <summary>SsUtSetReverbDepth(left, right): there is no reverb to set.</summary>
    public static void SsUtSetReverbDepth(CpuContext c, IMemory m) { }

    /// <summary>SpuSetCommonAttr(SpuCommonAttr* attr): the volumes have no output to go to.</summary>
    public static void SpuSetCommonAttr(CpuContext c, IMemory m) { }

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
