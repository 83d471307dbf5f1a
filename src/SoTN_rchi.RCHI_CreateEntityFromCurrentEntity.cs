/*
 * Sets up entity records in emulated memory and checks one entity's position against a stored
 * point. Both creation methods follow the same steps. They clear the target slot with
 * DestroyEntity_rchi and store the 16-bit ID at offset 38. They store the word at 0x801804F0 plus
 * ID times four at offset 40, then copy the halfwords at offsets 2 and 6 from a source record. The
 * two differ only in where that source record comes from. func_8019D35C leaves 1 or 0 in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rchi
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;

        // The frame saves S0, S1 and RA because the DestroyEntity_rchi call can overwrite them,
        // and restores all three before returning.
        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        // The target slot (A1) goes to DestroyEntity_rchi, and its fields are written after the
        // call so the call cannot overwrite them.
        c.A0 = c.S1;
        c.RA = 0x8019d28c;
        DestroyEntity_rchi(c, m);

        ram.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = (ushort)c.S0;
        // The ID is scaled by four to pick a word entry, so ID 3 reads 0x801804FC.
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = ram.ReadU32(c.At + 1264);
        c.V1 = 0x80070000;
        // The source record is the one whose address is held in the word at 0x8006C3B8.
        c.V1 = ram.ReadU32(c.V1 - 15432);
        ram.WriteU32(c.S1 + 40, c.V0);
        c.V0 = ram.ReadU16(c.V1 + 2);
        ram.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.V1 + 6);
        ram.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_rchi(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;

        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 24, c.S2);
        // Here the source record comes in A1 and the target slot in A2.
        c.S2 = c.A1;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x8019d308;
        DestroyEntity_rchi(c, m);
        ram.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = (ushort)c.S0;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = ram.ReadU32(c.At + 1264);
        ram.WriteU32(c.S1 + 40, c.V0);
        c.V0 = ram.ReadU16(c.S2 + 2);
        ram.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S2 + 6);
        ram.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = ram.ReadU32(c.SP + 28);
        c.S2 = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019D35C(CpuContext c, IMemory m)
    { 
        PSMemory ram = (PSMemory)m;

        c.V0 = 0x80070000;
        c.V0 = ram.ReadU16(c.V0 + 13274);
        c.V1 = ram.ReadU16(c.A0 + 2);
        // The horizontal distance is a signed 16-bit difference made absolute, so 100 against 90
        // gives 10.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // V0 is 1 only when the horizontal distance is at most 16. Otherwise V0 ends as 0 and the
        // vertical test is skipped.
        c.V0 = ((int)c.V0 < 17) ? 1u : 0u;

        if (c.V0 == 0)
        {
            c.V0 = 0;
        }
        else
        {
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 13278);
            c.V1 = ram.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The vertical distance must be at most 32, so 40 against 0 leaves V0 as 0.
            c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
        }
    }

}
