/*
 * Updates an entity whose state word is at offset 44. In state 0 it tests one bit of a shared flag
 * array, chosen by the u16 at +48. If the bit is set, the entity is destroyed. Otherwise a handler
 * address is stored at +184 and +48 is rewritten. In states 1 to 4, a nonzero byte at +72 sets
 * that same bit and moves the entity to state 5. Every path except the destroy path ends by
 * calling the handler at +184 with the entity in A0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo0 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityHeartDrop(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
    c.SP = c.SP - 24;
    c.A2 = c.A0;
    mem.WriteU32(c.SP + 16, c.RA);
    c.V0 = mem.ReadU16(c.A2 + 44);
    if (c.V0 == 0) goto LabelB0;
    c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
    goto LabelB1;
LabelB0:
    c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
    c.V0 = mem.ReadU16(c.A2 + 48);
    c.V1 = c.V0;
    c.A0 = c.V1 & 65535;
    c.V0 = c.A0 >> 3;
    // Keeps the original parameter at +180, because +48 is overwritten below and later states find
    // the flag bit again from +180.
    mem.WriteU16(c.A2 + 180, (ushort)(c.V1));
    c.At = 2147745792;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU8(c.At - 16660);
    // The byte index is parameter>>3 and the bit number is parameter&7; for example, parameter 13
    // tests bit 5 of byte 1.
    c.V1 = c.V1 & 7;
    c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) goto LabelB2;
    c.V0 = c.A0 << 1;
    goto LabelB3;
LabelB2:
    c.V0 = c.A0 << 1;
    c.A0 = c.A2;
    c.RA = 2149330156;
    DestroyEntity_bo0(c, m);
    goto LabelB4;
LabelB3:
    c.At = 2149056512;
    c.At = c.At + c.V0;
    c.V1 = mem.ReadU16(c.At + 5188);
    // Table values of 128 or more select the second handler and have 128 removed. For example, 130
    // ends up as 2 + 32768 = 32770 in +48, while 100 keeps the first handler and becomes 32868.
    c.V0 = (uint)((c.V1 < 128) ? 1 : 0);
    if (c.V0 == 0) goto LabelB5;
    c.V0 = 2149318656;
    c.V0 = c.V0 + 3860;
    mem.WriteU32(c.A2 + 184, c.V0);
    goto LabelB6;
LabelB5:
    c.V0 = 2149318656;
    c.V0 = c.V0 + 6440;
    mem.WriteU32(c.A2 + 184, c.V0);
    c.V1 = c.V1 - 128;
LabelB6:
    c.V0 = 32768;
    c.V0 = c.V1 + c.V0;
    mem.WriteU16(c.A2 + 48, (ushort)(c.V0));
    goto LabelB7;
LabelB1:
    c.V1 = mem.ReadU16(c.A2 + 180);
    // States 5 and above skip straight to the handler call. For states 1 to 4, the flag is set
    // only when byte +72 is nonzero.
    if (c.V0 == 0) goto LabelB7;
    c.V0 = mem.ReadU8(c.A2 + 72);
    if (c.V0 != 0) goto LabelB8;
    c.A1 = c.V1 >> 3;
    goto LabelB9;
LabelB8:
    c.A1 = c.V1 >> 3;
    c.A0 = c.V1 & 7;
    c.V0 = 1;
    c.At = 2147745792;
    c.At = c.At + c.A1;
    c.V1 = mem.ReadU8(c.At - 16660);
    c.V0 = c.V0 << ((int)c.A0 & 31);
    c.V1 = c.V1 | c.V0;
    c.V0 = 5;
    c.At = 2147745792;
    c.At = c.At + c.A1;
    mem.WriteU8(c.At - 16660, (byte)(c.V1));
    mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
LabelB9:
LabelB7:
    c.V0 = mem.ReadU32(c.A2 + 184);
    c.A0 = c.A2;
    c.RA = 2149330332;
    Dispatcher.Call(c, m, c.V0);
LabelB4:
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    }
}
