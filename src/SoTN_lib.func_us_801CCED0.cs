/*
 * Obtains a record by calling the routine whose address is stored at 0x80040000-0x3834 with
 * arguments 0xE0 and 0x100. When that call returns a nonzero address, the record is filled from
 * A0, a table word and the record pointed to by the word at 0x80070000-0x3C48, and its address is
 * returned in V0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib {
    // 0x801CCED0
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801CCED0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        
        c.SP -= 0x20;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        c.A0 = 0xE0;
        c.V0 = 0x80040000;
        // lw $v0, -0x3834($v0)
        c.V0 = a.ReadU32(c.V0 - 0x3834);
        c.A1 = 0x100;
        a.WriteU32(c.SP + 0x18, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801CCEF8;
        // jalr $v0
        Dispatcher.Call(c, m, c.V0);
        c.S0 = c.V0;
        // A zero result leaves V0 at 0 and writes nothing outside the stack frame.
        if (c.S0 == 0) {
            c.V0 = 0;
        } else {
            c.V0 = 0;
            c.A0 = c.S0;
            c.RA = 0x801CCF0C;
            // DestroyEntity_lib runs first, so the stores below come after whatever it writes to
            // the record.
            DestroyEntity_lib(c, m);  // jal	DestroyEntity
            c.V0 = 0x39;
            a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x80180000;
            c.V0 = a.ReadU32(c.V0 + 0x7A8);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            a.WriteU16(c.S0 + 0x30, (ushort)c.S1);
            a.WriteU32(c.S0 + 0x28, c.V0);
            // The pointer is kept at +0x8C, and words 0 and 4 and the halfword at 0x14 are copied
            // from the record it points to.
            a.WriteU32(c.S0 + 0x8C, c.V1);
            c.V0 = a.ReadU32(c.V1);
            a.WriteU32(c.S0, c.V0);
            c.V0 = a.ReadU32(c.V1 + 0x4);
            a.WriteU32(c.S0 + 0x4, c.V0);
            c.V1 = a.ReadU16(c.V1 + 0x14);
            c.V0 = c.S0;
            a.WriteU16(c.V0 + 0x14, (ushort)c.V1);
        }

        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
        return;
    }
}
