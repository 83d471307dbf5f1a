/*
 * Dims the RGB bytes of all four vertices of a primitive by A1, clamping each channel to at least
 * 16, and returns 1 if any channel stayed at or above 16, otherwise 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void PrimDecreaseBrightness_dra(CpuContext c, IMemory m) {
PSMemory p = (PSMemory) m; 
c.A2 = 0;
// The colours start at +4, and each vertex's three bytes sit 12 bytes after the previous one.
c.A0 = c.A0 + 4;
c.T0 = 0;
c.T1 = 16;
L_8C9DC50C:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V1 = c.A0;
c.A3 = c.A0 + 3;
L_8C9DC514:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = p.ReadU8((ulong)(c.V1));
c.V0 = c.V0 - c.A1;
p.WriteU8((ulong)(c.V1), (byte)(c.V0));
c.V0 = p.ReadU8((ulong)(c.V1));
// For example, with A1=8 a byte of 20 becomes 12 and is clamped to 16, while a byte of 200 becomes
// 192 and sets the flag.
c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
if (c.V0 != 0u) {
p.WriteU8((ulong)(c.V1), (byte)(c.T1));
} else {
c.A2 = c.A2 | 1;
}
c.V1 = c.V1 + 1;
c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
if (c.V0 != 0u) goto L_8C9DC514;
c.T0 = c.T0 + 1;
c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
if (c.V0 == 0u) goto L_8C9DC5A0;
c.A0 = c.A0 + 12;
goto L_8C9DC50C;
L_8C9DC5A0:
c.A0 = c.A0 + 12;
c.V0 = c.A2 & 255;
}
}
