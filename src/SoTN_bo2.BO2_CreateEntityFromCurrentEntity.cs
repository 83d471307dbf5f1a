/*
 * Initializes an object passed by pointer and tests whether an object is near a global position,
 * working on emulated MIPS registers in CpuContext and on memory through PSMemory. The two setup
 * routines pass the object pointer to the routine at 0x801AAA88. They then store the low 16 bits
 * of A0 at offset 38 and a word from a table indexed by that value at offset 40. Last, they copy
 * the halfwords at offsets 2 and 6 from a source object. func_801A9DD8 compares offsets 2 and 6 of
 * the object in A0 against two global halfwords and returns 1 or 0 in V0.
 */
using System.Numerics;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;


#pragma warning disable CS0162

namespace Recompiled {
public static partial class SoTN_bo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_CreateEntityFromCurrentEntity(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        // S1, S0 and RA are saved on the guest stack because Dispatcher.Call may overwrite them,
        // and they are restored before returning.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;

        // RA is set to the guest return address that the dispatched routine expects.
        c.RA = 0x801A9D08u;
        Dispatcher.Call(c, m, 0x801AAA88u);
        a.WriteU16(c.S1 + 38u, (ushort)c.S0);
        // The index is masked to 16 bits and scaled by 4, so A0 = 3 reads the word at 0x80180000 +
        // 1040 + 12.
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 1040u);
        c.V1 = 0x80070000u;
        // The source object pointer comes from a global word, while BO2_CreateEntityFromEntity
        // takes it in A1.
        c.V1 = a.ReadU32(c.V1 - 15432u);
        a.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = a.ReadU16(c.V1 + 2u);
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 6u);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_CreateEntityFromEntity(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;

        c.RA = 0x801A9D84u;
        Dispatcher.Call(c, m, 0x801AAA88u);
        a.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 1040u);
        a.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = a.ReadU16(c.S2 + 2u);
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6u);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9DD8_bo2(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.V0 = 0x80070000u;
        c.V0 = a.ReadU16(c.V0 + 13274u);
        c.V1 = a.ReadU16(c.A0 + 2u);
        // The difference is sign-extended to 16 bits and made absolute, so 100 and 90 give 10,
        // which is under 17, and the second test runs.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if((int)c.V0 < 0) {
            c.V0 = 0U - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
        // Returns V0 = 0 early when the first distance is 17 or more.
        if(c.V0 == 0U) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU16(c.V0 + 13278u);
        c.V1 = a.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if((int)c.V0 < 0) {
            c.V0 = 0U - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // V0 is 1 only when the second distance is also below 33.
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        return;
    }




}
}
