/*
 * Three entity helpers, translated instruction by instruction from MIPS, that work on emulated
 * registers in CpuContext and on memory through PSMemory. The two Create methods reset a target
 * entity with DestroyEntity_are, store a 16-bit id at offset 38, and store at offset 40 the 32-bit
 * entry that id selects from a table at 0x80180954. They then copy the halfwords at offsets 2 and
 * 6 from a source entity. EntityIsNearPlayer_are compares the fields at offsets 2 and 6 of A0 with
 * halfwords at 0x800733DA and 0x800733DE, and returns a 0 or 1 flag in V0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_are {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_are(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // Callee-saved S0, S1 and RA are kept in a 32-byte frame so the caller's values survive
        // the DestroyEntity_are call.
        c.SP -= 32;
        ps.WriteU32(c.SP + 20, c.S1);
        // Arguments move into S registers before the call: S1 holds the target entity and S0 holds
        // the id.
        c.S1 = c.A1;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801BAD6C;
        DestroyEntity_are(c, m);
        ps.WriteU16(c.S1 + 38, (ushort)c.S0);
        // The id is masked and scaled by 4 to index 32-bit entries, so id 3 reads from 0x80180000
        // + 12 + 0x954 = 0x80180960.
        c.S0 &= 0xFFFF;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = ps.ReadU32(c.At + 0x954);
        c.V1 = 0x80070000;
        // V1 becomes the pointer stored at 0x8006C3B8 (0x80070000 - 0x3C48), and that is the
        // source entity for the copied fields.
        c.V1 = ps.ReadU32(c.V1 - 0x3C48);
        ps.WriteU32(c.S1 + 40, c.V0);
        c.V0 = ps.ReadU16(c.V1 + 2);
        ps.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.V1 + 6);
        ps.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = ps.ReadU32(c.SP + 24);       // lw       $ra, 24 ($sp)
        c.S1 = ps.ReadU32(c.SP + 20);       // lw       $s1, 20 ($sp)
        c.S0 = ps.ReadU32(c.SP + 16);       // lw       $s0, 16 ($sp)
        c.SP += 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_are(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP -= 32;                                     // Function prologue
        ps.WriteU32(c.SP + 24, c.S2);
        // S2 holds the source entity, S1 the target and S0 the id.
        c.S2 = c.A1;
        ps.WriteU32(c.SP + 20, c.S1);       // sw       $s1, 20 ($sp)
        c.S1 = c.A2;
        ps.WriteU32(c.SP + 16, c.S0);       // sw       $s0, 16 ($sp)
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 28, c.RA);       // sw       $ra, 28 ($sp)
        c.A0 = c.S1;
        c.RA = 0x801BADE8;                                  // Function call return address
        DestroyEntity_are(c, m);
        ps.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 &= 0xFFFF;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = ps.ReadU32(c.At + 0x954);
        ps.WriteU32(c.S1 + 40, c.V0);
        // The source fields come from the A1 argument rather than from the fixed global pointer.
        c.V0 = ps.ReadU16(c.S2 + 2);
        ps.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S2 + 6);
        ps.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = ps.ReadU32(c.SP + 28);       // lw       $ra, 28 ($sp)
        c.S2 = ps.ReadU32(c.SP + 24);       // lw       $s2, 24 ($sp)
        c.S1 = ps.ReadU32(c.SP + 20);       // lw       $s1, 20 ($sp)
        c.S0 = ps.ReadU32(c.SP + 16);       // lw       $s0, 16 ($sp)
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_are(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 0x33DA);
        c.V1 = ps.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        // The shift pair sign-extends the 16-bit difference, so 5 - 10 becomes -5 and is then
        // negated to 5.
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 17) ? 1u : 0;
        // If the first distance is over 16, V0 returns 0 without checking the second field.
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 0x33DE);
        c.V1 = ps.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.V1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // V0 is 1 only when the second distance is also at most 32, so differences of 16 and 32
        // give 1.
        c.V0 = ((int)c.V0 < 33) ? 1u : 0;
    }
}
