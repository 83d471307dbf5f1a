/*
 * Spawns an entity from a layout entry only when the entry's Y lies in a window around a global
 * 16-bit value, and only for three patterns of its top three flag bits. Each public wrapper first
 * lets the widescreen PreHook take over. The vertical check passes the entry and a computed slot
 * to CreateEntityFromLayout_cat.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Host;

namespace Recompiled;

public static partial class SoTN_cat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_cat(CpuContext c, IMemory m)
    {
        // PreHook: replaces original when returning false
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
        CreateEntityWhenInVerticalRange_cat_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_cat_Impl(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.SP -= 24u;
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12434u);
c.A1 = c.A0;
mem.WriteU32(c.SP + 16u, c.RA);
// The window runs from base-64 to base+288. A low bound that is negative as a 16-bit value is
// clamped to 0, so base 40 gives 0 to 328.
c.V0 = c.V1 - 64u;
c.A0 = c.V0;
c.V0 = c.V0 << 16;
if ((int)c.V0 >= 0)
{
c.A2 = c.V1 + 288u;
}
else
{
c.A2 = c.V1 + 288u;
c.A0 = 0u;
}
c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2u);
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = c.A2 << 16;
}
else
{
c.V0 = c.A2 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = mem.ReadU16(c.A1 + 4u);
// Only bit 13-15 patterns 0x0000, 0x8000 and 0xA000 reach a spawn. Every other pattern returns
// without creating anything.
c.V1 = c.V0 & 57344u;
c.V0 = 32768u;
if (c.V1 == c.V0)
{
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
}
else
{
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0)
{
if (c.V1 != 0)
{
goto label_2;
}
}
else
{
c.V0 = 40960u;
if (c.V1 != c.V0)
{
goto label_2;
}
goto label_0;
}
c.V1 = mem.ReadU8(c.A1 + 6u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 4;
c.V0 = c.V0 - c.V1;
// The slot address is table + 188 * entry byte 6, built from shifts (3, 48, 47, then 188 times).
// For 0x0000 and 0x8000 the spawn is skipped when that slot's id halfword at offset 38 is nonzero.
// 0xA000 overwrites the slot unconditionally.
c.V0 = c.V0 << 2;
c.V1 = 2147942400u;
c.V1 = c.V1 + 25304u;
c.A0 = c.V0 + c.V1;
c.V0 = mem.ReadU16(c.A0 + 38u);
if (c.V0 != 0)
{
goto label_2;
}
goto label_1;
label_0:
c.V0 = mem.ReadU8(c.A1 + 6u);
c.A0 = c.V0 << 1;
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 << 4;
c.A0 = c.A0 - c.V0;
c.A0 = c.A0 << 2;
c.V0 = 2147942400u;
c.V0 = c.V0 + 25304u;
c.A0 = c.A0 + c.V0;
label_1:
c.RA = 2149307488u;
CreateEntityFromLayout_cat(c, m);
}
}
}
label_2:
c.RA = mem.ReadU32(c.SP + 16u);
c.SP = c.SP + 24u;
}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_cat(CpuContext c, IMemory m)
    {
        // PreHook: replaces original when returning false
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
        CreateEntityWhenInHorizontalRange_cat_Impl(c, m);
    }
}
