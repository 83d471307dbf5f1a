/*
 * Walks a linked list of four-corner nodes starting at A2. Each node has some corner coordinates
 * shifted and its three bytes per corner lowered by 6 while a per-node counter at +19 climbs. The
 * methods hand control to one another by direct calls, so each further node adds a nested call.
 * They share an 80-byte stack frame whose saved registers at SP+48 to SP+72 are restored when the
 * list ends. A node whose +50 already equals A3 is passed to the routine at a fixed address
 * instead.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo0 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2B7C(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
    c.V0 = mem.ReadU16(c.A2 + 50);
    if (c.V0 != c.A3) goto LabelB0;
    Dispatcher.Call(c, m, 2149330008u);
    return;
LabelB0:
    c.V0 = mem.ReadU8(c.A2 + 19);
    c.V0 = c.V0 & 3;
    // When the low two bits of byte +19 are nonzero, +22 and +46 drop by 1, and +10 and +34 take
    // their previous values. Otherwise +46 drops by 2 into both +46 and +34, +32 rises by 1 and
    // +44 drops by 1, with +8 and +20 taking the previous +32 and +44.
    if (c.V0 == 0) goto LabelB1;
    c.V1 = mem.ReadU16(c.A2 + 22);
    c.A0 = mem.ReadU16(c.A2 + 46);
    c.V0 = c.V1 - 1;
    mem.WriteU16(c.A2 + 22, (ushort)((c.V0)));
    c.V0 = c.A0 - 1;
    mem.WriteU16(c.A2 + 10, (ushort)((c.V1)));
    mem.WriteU16(c.A2 + 46, (ushort)((c.V0)));
    mem.WriteU16(c.A2 + 34, (ushort)((c.A0)));
    goto LabelB2;
LabelB1:
    c.V0 = mem.ReadU16(c.A2 + 46);
    c.V1 = mem.ReadU16(c.A2 + 32);
    c.A0 = mem.ReadU16(c.A2 + 44);
    c.V0 = c.V0 - 2;
    mem.WriteU16(c.A2 + 46, (ushort)((c.V0)));
    mem.WriteU16(c.A2 + 34, (ushort)((c.V0)));
    c.V0 = c.V1 + 1;
    mem.WriteU16(c.A2 + 32, (ushort)((c.V0)));
    c.V0 = c.A0 - 1;
    mem.WriteU16(c.A2 + 8, (ushort)((c.V1)));
    mem.WriteU16(c.A2 + 44, (ushort)((c.V0)));
    mem.WriteU16(c.A2 + 20, (ushort)((c.A0)));
LabelB2:
    c.V1 = mem.ReadU8(c.A2 + 40);
    c.A0 = mem.ReadU8(c.A2 + 41);
    c.V0 = mem.ReadU8(c.A2 + 19);
    // Bytes +40, +41 and +42 each lose 6, and byte +19 is incremented, before func_801C2C18 copies
    // the results to all four corners.
    c.V1 = c.V1 - 6;
    c.V0 = c.V0 + 1;
    mem.WriteU8(c.A2 + 19, (byte)((c.V0)));
    c.V0 = mem.ReadU8(c.A2 + 42);
    c.A1 = mem.ReadU8(c.A2 + 19);
    c.A0 = c.A0 - 6;
    func_801C2C18(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2C18(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
    mem.WriteU8(c.A2 + 40, (byte)((c.V1)));
    mem.WriteU8(c.A2 + 28, (byte)((c.V1)));
    mem.WriteU8(c.A2 + 16, (byte)((c.V1)));
    mem.WriteU8(c.A2 + 4, (byte)((c.V1)));
    mem.WriteU8(c.A2 + 41, (byte)((c.A0)));
    mem.WriteU8(c.A2 + 29, (byte)((c.A0)));
    mem.WriteU8(c.A2 + 17, (byte)((c.A0)));
    mem.WriteU8(c.A2 + 5, (byte)((c.A0)));
    c.V0 = c.V0 - 6;
    // The counter is compared after its increment. So when it goes from 16 to 17, +50 is set to
    // A3, and later walks send that node to the fixed routine.
    c.A1 = (uint)((c.A1 < 17) ? 1 : 0);
    mem.WriteU8(c.A2 + 42, (byte)((c.V0)));
    mem.WriteU8(c.A2 + 30, (byte)((c.V0)));
    mem.WriteU8(c.A2 + 18, (byte)((c.V0)));
    if (c.A1 == 0) goto LabelB0;
    mem.WriteU8(c.A2 + 6, (byte)((c.V0)));
    goto LabelB1;
LabelB0:
    mem.WriteU8(c.A2 + 6, (byte)((c.V0)));
    mem.WriteU16(c.A2 + 50, (ushort)((c.A3)));
LabelB1:
    c.A2 = mem.ReadU32(c.A2);
    // A null next pointer ends the walk and unwinds the 80-byte frame; otherwise the next node is
    // processed.
    if (c.A2 != 0) goto LabelC0;
    c.RA = mem.ReadU32(c.SP + 72);
    c.S5 = mem.ReadU32(c.SP + 68);
    c.S4 = mem.ReadU32(c.SP + 64);
    c.S3 = mem.ReadU32(c.SP + 60);
    c.S2 = mem.ReadU32(c.SP + 56);
    c.S1 = mem.ReadU32(c.SP + 52);
    c.S0 = mem.ReadU32(c.SP + 48);
    c.SP = c.SP + 80;
    return;
LabelC0:
    func_801C2B7C(c, m);
    }

    /// <summary>
    /// Advances to the next node without changing the current one, and ends the walk on null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2C58_bo0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
    c.A2 = mem.ReadU32(c.A2);
    if (c.A2 != 0) goto LabelB0;
    c.RA = mem.ReadU32(c.SP + 72);
    c.S5 = mem.ReadU32(c.SP + 68);
    c.S4 = mem.ReadU32(c.SP + 64);
    c.S3 = mem.ReadU32(c.SP + 60);
    c.S2 = mem.ReadU32(c.SP + 56);
    c.S1 = mem.ReadU32(c.SP + 52);
    c.S0 = mem.ReadU32(c.SP + 48);
    c.SP = c.SP + 80;
    return;
LabelB0:
    func_801C2B7C(c, m);
    }

    /// <summary>
    /// Only restores S0 to S5 and RA from the frame and pops it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2C68(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
    c.RA = mem.ReadU32(c.SP + 72);
    c.S5 = mem.ReadU32(c.SP + 68);
    c.S4 = mem.ReadU32(c.SP + 64);
    c.S3 = mem.ReadU32(c.SP + 60);
    c.S2 = mem.ReadU32(c.SP + 56);
    c.S1 = mem.ReadU32(c.SP + 52);
    c.S0 = mem.ReadU32(c.SP + 48);
    c.SP = c.SP + 80;
    }
}
