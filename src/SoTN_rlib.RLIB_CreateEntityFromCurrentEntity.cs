/*
 * Routines act on an emulated register set and memory to set up and compare entity records. The
 * two creation routines save S0, S1 (and S2) and RA on the stack, clear the target record with
 * DestroyEntity_rlib, then store the low 16 bits of A0 at +38. They also store a table word chosen
 * by that value at +40 and copy the halfwords at +2 and +6 from a source record. func_801A52C8
 * only reads memory and returns its answer in V0.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rlib {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CreateEntityFromCurrentEntity(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x20;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        // The target pointer is kept in S1, so it is still available after DestroyEntity_rlib
        // returns.
        c.A0 = c.S1;
        c.RA = 0x801a51f8;
        DestroyEntity_rlib(c, m);
        a.WriteU16(c.S1 + 38, (ushort)c.S0);
        // Worked example: A0 = 0x10005 stores 5 at +38, then index 5*4 = 20 reads the word at
        // 0x80180000 + 0x52C + 20.
        c.S0 &= 0xffff;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = a.ReadU32(c.At + 0x52C);
        c.V1 = 0x80070000;
        // The source record pointer is read from a fixed word, whereas CreateEntityFromEntity_rlib
        // takes it from A1.
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        a.WriteU32(c.S1 + 40, c.V0);
        c.V0 = a.ReadU16(c.V1 + 2);
        a.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 6);
        a.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_rlib(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x20;
        a.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801a5274;
        DestroyEntity_rlib(c, m);
        a.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 &= 0xffff;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = a.ReadU32(c.At + 0x52C);
        a.WriteU32(c.S1 + 40, c.V0);
        c.V0 = a.ReadU16(c.S2 + 2);
        a.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6);
        a.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 0x20;
    }

    /// <summary>
    /// Sets V0 to 1 only if the halfword at +2 is within 16 of one fixed halfword and the one at +6
    /// is within 32 of another, otherwise 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A52C8(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU16(c.V0 + 0x33DA);
        c.V1 = a.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        // Differences wrap to signed 16 bits, e.g. 3 - 10 gives -7, so distance 7; -32768 stays
        // negative after negation and passes.
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 0x11) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU16(c.V0 + 0x33DE);
        c.V1 = a.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.V1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 0x21) ? 1 : 0);
    }
}
