/*
 * Three routines work on records in emulated memory through a shared CpuContext, taking arguments
 * in A0 to A2 and returning in V0. Each create routine first passes its target record to
 * DestroyEntity_cen. It then stores the low 16 bits of A0 at offset 38, stores at offset 40 a word
 * read from a table at 0x80180390 indexed by that value, and copies the halfwords at offsets 2 and
 * 6 from a source record. EntityIsNearPlayer_cen compares those two halfwords of the record in A0
 * with two halfwords at fixed addresses and sets V0 to 1 only when both distances are small.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_cen {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_cen(CpuContext c, IMemory m) {
        var rdram = (PSMemory)m;
        // CreateEntityFromCurrentEntity
    
        c.SP = c.SP - 32;
        // S0, S1 and RA are saved in the 32-byte frame because they are overwritten here and
        // restored before returning; S1 keeps the target record across the call.
        rdram.WriteU32(c.SP + 20, (uint)c.S1);
        c.S1 = c.A1;
        rdram.WriteU32(c.SP + 16, (uint)c.S0);
        c.S0 = c.A0;
        rdram.WriteU32(c.SP + 24, (uint)c.RA);
        c.A0 = c.S1;
        c.RA = 0x801934e4;
        DestroyEntity_cen(c, m);
        // These stores follow the DestroyEntity_cen call, so they land after anything it writes to
        // the record.
        rdram.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = c.S0 & 0xffff;
        // Each table entry is four bytes, so an index of 3 reads 0x80180390 + 12 = 0x8018039C.
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = rdram.ReadU32(c.At + 0x390);
        c.V1 = 0x80070000;
        // The source record is a pointer loaded from 0x8006C3B8, not an argument.
        c.V1 = rdram.ReadU32(c.V1 - 0x3c48);
        rdram.WriteU32(c.S1 + 40, (uint)c.V0);
        c.V0 = rdram.ReadU16((uint)c.V1 + 2);
        rdram.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = rdram.ReadU16((uint)c.V1 + 6);
        rdram.WriteU16(c.S1 + 6, (ushort)c.V0);
    
        c.RA = rdram.ReadU32(c.SP + 24);
        c.S1 = rdram.ReadU32(c.SP + 20);
        c.S0 = rdram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_cen(CpuContext c, IMemory m) {
        var rdram = (PSMemory)m;
        // CreateEntityFromEntity
    
        c.SP = c.SP - 32;
        rdram.WriteU32(c.SP + 24, (uint)c.S2);
        // Here the source record comes from A1 and the target record from A2.
        c.S2 = c.A1;
        rdram.WriteU32(c.SP + 20, (uint)c.S1);
        c.S1 = c.A2;
        rdram.WriteU32(c.SP + 16, (uint)c.S0);
        c.S0 = c.A0;
        rdram.WriteU32(c.SP + 28, (uint)c.RA);
        c.A0 = c.S1;
        c.RA = 0x80193560;
        DestroyEntity_cen(c, m);
        rdram.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = c.S0 & 0xffff;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + (uint)c.S0;
        c.V0 = rdram.ReadU32(c.At + 0x390);
        rdram.WriteU32(c.S1 + 40, (uint)c.V0);
        c.V0 = rdram.ReadU16((uint)c.S2 + 2);
        rdram.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = rdram.ReadU16((uint)c.S2 + 6);
        rdram.WriteU16(c.S1 + 6, (ushort)c.V0);
    
        c.RA = rdram.ReadU32(c.SP + 28);
        c.S2 = rdram.ReadU32(c.SP + 24);
        c.S1 = rdram.ReadU32(c.SP + 20);
        c.S0 = rdram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_cen(CpuContext c, IMemory m) {
        var rdram = (PSMemory)m;
        // EntityIsNearPlayer
    
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU16(c.V0 + 0x33da);
        c.V1 = rdram.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        // Shifting left and then arithmetic right by 16 keeps the difference as a signed 16-bit
        // value, so 0x0100 minus 0x0105 gives -5, which the negation below turns into 5.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)  {
            // c.V0:s32 = -c.V0:s32
            c.V0 = (uint)(int)(0 - (int)c.V0);
        }
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        // Distances up to 16 pass; 17 or more returns 0 without checking the second pair.
        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
        if (c.V0 == 0) {
            // delay slot
            c.V0 = 0;
            return;
        }
        // delay slot
        c.V0 = 0;
        c.V0 = 0x80070000;
        c.V0 = rdram.ReadU16(c.V0 + 0x33de);
        c.V1 = rdram.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)  {
            // c.V0:s32 = -c.V0:s32
            c.V0 = (uint)(int)(0 - (int)c.V0);
        }
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        // The second pair allows distances up to 32, and this comparison leaves the final 1 or 0
        // in V0.
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
    }
}
