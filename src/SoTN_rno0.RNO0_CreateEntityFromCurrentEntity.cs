/*
 * Recompiled MIPS routines that work on a CpuContext register file and PSMemory. The two spawn
 * routines first clear the target entity (A2 in the second, A1 in the first) with
 * DestroyEntity_rno0. They then store the 16-bit index from A0 at offset 38 and copy a word from a
 * table at 0x801808F8, indexed by that value, to offset 40. Finally they copy the halfwords at
 * offsets 2 and 6 from a source entity. func_801B9A8C returns a 0/1 proximity flag in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rno0 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO0_CreateEntityFromCurrentEntity(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    // Reserve a 32-byte frame and spill S0, S1 and RA, because S0 and S1 carry the arguments
    // across the DestroyEntity_rno0 call.
    c.SP -= 32;
    ps.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A1;
    ps.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 24, c.RA);

    // Set the next entity's entity index to the new index
    c.A0 = c.S1;
    c.RA = 0x801B99BC;
    DestroyEntity_rno0(c, m); // DestroyEntity_rno0()
    ps.WriteU16(c.S1 + 38, (ushort)c.S0);

    // Update entity to use the new prefab
    c.S0 &= 0xFFFF; // zero-extend 16-bit S0
    // Scale the index to a word offset: index 5 becomes 20, so the word is read from 0x801808F8 +
    // 20.
    c.S0 <<= 2;
    c.At = 0x8018_0000;
    c.At += c.S0;
    c.V0 = ps.ReadU32(c.At + 0x8F8);
    c.V1 = 0x8007_0000;
    // The source entity pointer comes from the global word at 0x8006C3B8.
    c.V1 = ps.ReadU32(c.V1 - 0x3C48);
    ps.WriteU32(c.S1 + 40, c.V0);

    // Move entity to position of current entity
    c.V0 = ps.ReadU16(c.V1 + 2);
    ps.WriteU16(c.S1 + 2, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.V1 + 6);
    ps.WriteU16(c.S1 + 6, (ushort)c.V0);

    // Restore the spilled registers and release the frame in reverse of the prologue.
    c.RA = ps.ReadU32(c.SP + 24);
    c.S1 = ps.ReadU32(c.SP + 20);
    c.S0 = ps.ReadU32(c.SP + 16);
    c.SP += 32;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO0_CreateEntityFromEntity(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 32;
    ps.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A1;
    ps.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A2;
    ps.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 28, c.RA);

    // Set the next entity's entity index to the new index
    c.A0 = c.S1;
    c.RA = 0x801B9A38;
    DestroyEntity_rno0(c, m); // DestroyEntity_rno0()
    ps.WriteU16(c.S1 + 38, (ushort)c.S0);

    // Update entity to use the new prefab
    c.S0 &= 0xFFFF; // zero-extend 16-bit S0
    c.S0 <<= 2;
    c.At = 0x8018_0000;
    c.At += c.S0;
    c.V0 = ps.ReadU32(c.At + 0x8F8);
    ps.WriteU32(c.S1 + 40, c.V0);

    // Move entity to position of input entity (arg2)
    c.V0 = ps.ReadU16(c.S2 + 2);
    ps.WriteU16(c.S1 + 2, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S2 + 6);
    ps.WriteU16(c.S1 + 6, (ushort)c.V0);

    c.RA = ps.ReadU32(c.SP + 28);
    c.S2 = ps.ReadU32(c.SP + 24);
    c.S1 = ps.ReadU32(c.SP + 20);
    c.S0 = ps.ReadU32(c.SP + 16);
    c.SP += 32;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B9A8C(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.V0 = 0x8007_0000;
    c.V0 = ps.ReadU16(c.V0 + 0x33DA);
    c.V1 = ps.ReadU16(c.A0 + 2);
    c.V0 -= c.V1;
    c.V0 <<= 16;
    // Sign-extend the 16-bit difference, so 5 - 10 yields -5, whose absolute value is 5.
    c.V0 = (uint)((int)c.V0 >> 16);
    if ((int)c.V0 < 0) { c.V0 = (uint)0-c.V0; }
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // The horizontal distance must be at most 16; otherwise the function returns 0.
    c.V0 = ((int)c.V0 < 0x11) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = 0;
        return;
    }
    c.V0 = 0;
    c.V0 = 0x8007_0000;
    c.V0 = ps.ReadU16(c.V0 + 0x33DE);
    c.V1 = ps.ReadU16(c.A0 + 6);
    c.V0 -= c.V1;
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if ((int)c.V0 < 0) { c.V0 = (uint)0-c.V0; }
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // V0 ends as 1 only if the vertical distance is also at most 32.
    c.V0 = ((int)c.V0 < 0x21) ? 1u : 0u;
}
}
}
