/*
 * Sets the byte at 2147942400+13297 and the halfword at 13354 to 4 and clears the words at 13284
 * and 13280 on every call. Only when the word at 2148073472+29728 is zero does it go on: bit 0 of
 * the word at 12064 picks func_8010E570_dra or func_8010E7AC, a factory spawns from the entity
 * stored at 2147942400-15432, and the byte at 32055 is cleared.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
// Function label: PlayerStepUnk17
[MethodImpl(MethodImplOptions.NoInlining)]
public static void PlayerStepUnk17(CpuContext c, IMemory m)
{
    PSMemory a = (PSMemory) m;
    c.SP -= 24u;
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29728));
    c.V0 = 4u;
    c.At = 2147942400u;
    a.WriteU8(c.At + unchecked((ushort)13297), (byte) c.V0);
    c.V0 = 4u;
    a.WriteU32(c.SP + 16u, c.RA);
    c.At = 2147942400u;
    a.WriteU32(c.At + unchecked((ushort)13284), 0u);
    c.At = 2147942400u;
    a.WriteU32(c.At + unchecked((ushort)13280), 0u);
    c.At = 2147942400u;
    a.WriteU16(c.At + unchecked((ushort)13354), (ushort) c.V0);
    // A nonzero word skips both calls and the spawn, so only the writes above take effect.
    if (c.V1 == 0) {
        goto LabelA_0;
    }
    goto LabelA_1;
    LabelA_0:
    c.V0 = 2147942400u;
    c.V0 = a.ReadU32(c.V0 + unchecked((ushort)12064));
    c.V0 = c.V0 & 1u;
    if (c.V0 == 0) {
        goto LabelA_2;
    }
    c.A0 = 0u;
    c.RA = 2148621328u;
    func_8010E570_dra(c, m);
    c.A1 = 4849664u;
    goto LabelA_3;
    LabelA_2:
    c.RA = 2148621344u;
    func_8010E7AC(c, m);
    c.A1 = 4849664u;
    LabelA_3:
    c.A1 = c.A1 | unchecked((ushort)44);
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
    c.A2 = 0u;
    c.RA = 2148621368u;
    CreateEntFactoryFromEntity_dra(c, m);
    c.At = 2148073472u;
    a.WriteU8(c.At + unchecked((ushort)32055), (byte) 0);
    goto LabelA_1;
    LabelA_1:
    c.RA = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
    return;
}

}
