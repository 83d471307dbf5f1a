/*
 * Sets up and tests game entity records in emulated PlayStation memory, with CpuContext serving as
 * the register file and stack. The two create methods take an id in A0 and a target entity in A1
 * or A2, and save the registers they reuse in a 32-byte stack frame. They then clear the target
 * through DestroyEntity_top and fill in the id, a word looked up by that id, and two halfwords
 * copied from a source entity. The proximity check compares an entity's halfwords at offsets 2 and
 * 6 with two global halfwords and returns 1 or 0 in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_top
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_top(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; 
            // The saved S0, S1 and RA are reloaded from these same slots before SP is restored.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, (uint)c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, (uint)c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AFCC8u;
            DestroyEntity_top(c, m);
            // The id is written after the destroy call, so clearing the record cannot wipe it.
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            // Masking to 16 bits keeps the table index equal to the stored halfword; id 3 reads
            // the word at 0x80180000 + 2276 + 12.
            c.S0 = (uint)(c.S0 & 0xFFFF);
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 2276);
            c.V1 = 0x80070000u;
            // The copy source is the entity whose pointer sits in this global word, not an
            // argument.
            c.V1 = (uint)mem.ReadU32(c.V1 - 15432);
            mem.WriteU32(c.S1 + 40, (uint)c.V0);
            c.V0 = (uint)mem.ReadU16(c.V1 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.V1 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
            } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_top(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; 
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 24, (uint)c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, (uint)c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, (uint)c.RA);
            c.A0 = c.S1;
            c.RA = 0x801AFD44u;
            DestroyEntity_top(c, m);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = (uint)(c.S0 & 0xFFFF);
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 2276);
            mem.WriteU32(c.S1 + 40, (uint)c.V0);
            // Here the source entity comes from A1 and the destination from A2.
            c.V0 = (uint)mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
            } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_top(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; 
            c.V0 = 0x80070000u;
            c.V0 = (uint)mem.ReadU16(c.V0 + 13274);
            c.V1 = (uint)mem.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            // Shifting left and then arithmetically right wraps the difference to signed 16 bits,
            // so 5 - 65534 becomes 7.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A distance of 16 or less passes; otherwise V0 is 0 and offset 6 is never read.
            c.V0 = (uint)((int)c.V0 < 0x11 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = (uint)mem.ReadU16(c.V0 + 13278);
            c.V1 = (uint)mem.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Offset 6 passes at 32 or less, so V0 is 1 only when both checks pass.
            c.V0 = (uint)((int)c.V0 < 0x21 ? 1 : 0);
            return;
            } 
    } 
}
