/*
 * Nudges the halfword at 2147942400+13274 by one, based on a distance. The word at 12464, shifted
 * left by 8, plus the word at 2148073472+29680 gives a signed sum. Its absolute value is compared
 * with a bound picked by the word at 29856: 8000 when that word is 11, and 8384 when it is 43. Any
 * other value changes nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
// Function label: func_80115C50
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80115C50(CpuContext c, IMemory m)
{
    PSMemory a = (PSMemory) m;
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29856));
    c.V0 = 11u;
    if (c.V1 != c.V0) {
        c.V0 = 43u;
        goto LabelA_0;
    }
    c.V0 = 43u;
    // Above the bound the halfword drops by one, below it rises by one, and exactly at the bound
    // it stays. For example, 40 and -2000 give 10240 - 2000 = 8240, which lowers it here.
    c.A0 = 2147942400u;
    c.A0 = c.A0 + unchecked((ushort)12464);
    c.V0 = a.ReadU32(c.A0);
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29680));
    c.V0 = c.V0 << 8;
    c.V0 = c.V0 + c.V1;
    if ((int) c.V0 >= 0) {
        goto LabelA_1;
    }
    c.V0 = 0u - c.V0;
    LabelA_1:
    c.V0 = c.V0 - 8000u;
    if ((int) c.V0 <= 0) {
        goto LabelA_2;
    }
    c.V1 = 2147942400u;
    c.V1 = c.V1 + unchecked((ushort)13274);
    c.V0 = a.ReadU16(c.V1);
    c.V0 = c.V0 - 1u;
    a.WriteU16(c.V1, (ushort) c.V0);
    LabelA_2:
    c.V0 = a.ReadU32(c.A0);
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29680));
    c.V0 = c.V0 << 8;
    c.V0 = c.V0 + c.V1;
    if ((int) c.V0 >= 0) {
        goto LabelA_3;
    }
    c.V0 = 0u - c.V0;
    LabelA_3:
    c.V0 = c.V0 - 8000u;
    if ((int) c.V0 >= 0) {
        goto LabelA_4;
    }
    c.V1 = 2147942400u;
    c.V1 = c.V1 + unchecked((ushort)13274);
    c.V0 = a.ReadU16(c.V1);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.V1, (ushort) c.V0);
    LabelA_4:
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29856));
    c.V0 = 43u;
    LabelA_0:
    if (c.V1 != c.V0) {
        goto LabelA_5;
    }
    c.A0 = 2147942400u;
    c.A0 = c.A0 + unchecked((ushort)12464);
    c.V0 = a.ReadU32(c.A0);
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29680));
    c.V0 = c.V0 << 8;
    c.V0 = c.V0 + c.V1;
    if ((int) c.V0 >= 0) {
        goto LabelA_6;
    }
    c.V0 = 0u - c.V0;
    LabelA_6:
    c.V0 = c.V0 - 8384u;
    if ((int) c.V0 <= 0) {
        goto LabelA_7;
    }
    c.V1 = 2147942400u;
    c.V1 = c.V1 + unchecked((ushort)13274);
    c.V0 = a.ReadU16(c.V1);
    c.V0 = c.V0 - 1u;
    a.WriteU16(c.V1, (ushort) c.V0);
    LabelA_7:
    c.V0 = a.ReadU32(c.A0);
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29680));
    c.V0 = c.V0 << 8;
    c.V0 = c.V0 + c.V1;
    if ((int) c.V0 >= 0) {
        goto LabelA_8;
    }
    c.V0 = 0u - c.V0;
    LabelA_8:
    c.V0 = c.V0 - 8384u;
    if ((int) c.V0 >= 0) {
        goto LabelA_9;
    }
    c.V1 = 2147942400u;
    c.V1 = c.V1 + unchecked((ushort)13274);
    c.V0 = a.ReadU16(c.V1);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.V1, (ushort) c.V0);
    goto LabelA_9;
    LabelA_5:
    LabelA_9:
    return;
}

}
