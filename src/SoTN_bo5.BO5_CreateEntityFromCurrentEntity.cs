/*
 * Sets up an entity slot. DestroyEntity_bo5 first clears the target. The target then gets a 16-bit
 * id at offset 38, a word looked up from a table by that id at offset 40, and copies of the
 * halfwords at offsets 2 and 6 of a source entity. The two creators differ only in where that
 * source comes from. func_801A931C instead sets V0 to show whether an entity's halfwords at 2 and
 * 6 lie near two global halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo5
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // S0, S1 and RA are saved in the stack frame because the call below may overwrite them,
        // and they are restored before returning.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801a924c;
        DestroyEntity_bo5(c, m);
        // The id is stored before masking. The table index is the low 16 bits times four, so id 3
        // reads the word at 0x80180398 + 12.
        mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU32(c.At + 920u);
        c.V1 = 0x80070000;
        // The source entity is the one addressed by the pointer word held at this fixed global
        // address.
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        mem.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = mem.ReadU16(c.V1 + 2u);
        mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CreateEntityFromEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 24u, c.S2);
        // Here the source entity comes from A1 and the target from A2.
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801a92c8;
        DestroyEntity_bo5(c, m);
        mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU32(c.At + 920u);
        mem.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A931C(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13274u);
        c.V1 = mem.ReadU16(c.A0 + 2u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        // Sign-extending keeps the difference in signed 16-bit range. A global value of 100 and an
        // entity value of 90 give 10, which passes the under-17 test.
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }

        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 17 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 0u;
            return;
        }

        c.V0 = 0u;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13278u);
        c.V1 = mem.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }

        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // V0 ends as 1 only when the first distance is at most 16 and the second at most 32, and
        // otherwise as 0.
        c.V0 = (int)c.V0 < 33 ? 1u : 0u;
    }
}
