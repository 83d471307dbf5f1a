/*
 * Runs emulated MIPS-style routines over a CpuContext and PSMemory, taking arguments in A0–A2 and
 * returning results in V0. The two create routines clear a target entity with DestroyEntity_cat,
 * then store a 16-bit id at +0x26. They also store, at +0x28, a word looked up by that id, and
 * copy the halfwords at +2 and +6 from a source entity. The third routine measures an entity's +2
 * and +6 halfwords against fixed globals.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{   public static partial class  SoTN_cat
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_cat( CpuContext c, IMemory m)
        {   var mem = (PSMemory)m;
            
            // The arguments move into S0/S1 because the call below may overwrite the A registers.
            // The previous S values and RA are kept in this 32-byte frame and restored before
            // returning.
            c.SP -= 32;
            mem.WriteU32(c.SP + 32 - 12, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 32 - 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 32 - 8, c.RA);
            
 
            c.A0 = c.S1;
            c.RA = 0x801BDD3Cu;
            DestroyEntity_cat( c, m);
            // The id's low 16 bits also index a word table. For example, id 5 scales to 20 and
            // reads the word at 0x80180FDC.
            mem.WriteU16(c.S1 + 0x26, (ushort)(c.S0 & 0xFFFF));
            c.S0 = (c.S0 & 0xFFFF);
            c.S0 = (c.S0 << 2);
            c.At = 0x80180000u;
            c.At += c.S0;
            c.V0 = mem.ReadU32(c.At + 0xFC8);
            c.V1 = 0x80070000u;
            // The source entity is the pointer held at 0x8006C3B8, not an argument.
            c.V1 = mem.ReadU32(c.V1 - 0x3C48);
            mem.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = mem.ReadU16(c.V1 + 0x2);
            mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.V1 + 0x6);
            mem.WriteU16(c.S1 + 0x6, (ushort)(c.V0 & 0xFFFF));
            

            c.RA = mem.ReadU32(c.SP + 32 - 8);
            c.S1 = mem.ReadU32(c.SP + 32 - 12);
            c.S0 = mem.ReadU32(c.SP + 32 - 16);
            c.SP += 32;
            return;
            
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_cat( CpuContext c, IMemory m)
        {   var mem = (PSMemory)m;
            
            c.SP -= 32;
            mem.WriteU32(c.SP + 32 - 8, c.S2);
            // This follows the same steps as the routine above, but the source entity comes from
            // A1 and the target from A2.
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 32 - 12, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 32 - 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 32 - 4, c.RA);
            
 
            c.A0 = c.S1;
            c.RA = 0x801BDDB8u;
            DestroyEntity_cat( c, m);
            mem.WriteU16(c.S1 + 0x26, (ushort)(c.S0 & 0xFFFF));
            c.S0 = (c.S0 & 0xFFFF);
            c.S0 = (c.S0 << 2);
            c.At = 0x80180000u;
            c.At += c.S0;
            c.V0 = mem.ReadU32(c.At + 0xFC8);
            mem.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0x2);
            mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S2 + 0x6);
            mem.WriteU16(c.S1 + 0x6, (ushort)(c.V0 & 0xFFFF));

            c.RA = mem.ReadU32(c.SP + 32 - 4);
            c.S2 = mem.ReadU32(c.SP + 32 - 8);
            c.S1 = mem.ReadU32(c.SP + 32 - 12);
            c.S0 = mem.ReadU32(c.SP + 32 - 16);
            c.SP += 32;
            return;
            
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_cat( CpuContext c, IMemory m)
        {   var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33DAu);
            c.V1 = mem.ReadU16(c.A0 + 0x2);
            c.V0 = (c.V0 - c.V1);
            // The shift pair truncates the difference to 16 bits and sign-extends it. For example,
            // 100−90 gives 10 and 90−100 gives −10 before the absolute value is taken.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
            c.V0 = (0 - c.V0);
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The +2 distance must be at most 16; otherwise 0 is returned without checking the
            // second axis.
            c.V0 = ((int)c.V0 < 17) ? 1u : 0;
            if (c.V0 == 0) {
            c.V0 = 0;
            return;
            }
            c.V0 = 0;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33DEu);
            c.V1 = mem.ReadU16(c.A0 + 0x6);
            c.V0 = (c.V0 - c.V1);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
            c.V0 = (0 - c.V0);
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 ends as 1 only when the +6 distance is also at most 32.
            c.V0 = ((int)c.V0 < 33) ? 1u : 0;
            return;
        }
    }
}
