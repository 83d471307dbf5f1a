/*
 * Fills in an entity record and tests a record against two fixed positions. Each of the first two
 * methods clears the target record through DestroyEntity_no0. It then stores the 16-bit id from A0
 * at offset 38, loads a table word chosen by that id into offset 40, and copies the halfwords at
 * offsets 2 and 6 from a source record. The two differ only in that source: a pointer held at a
 * fixed address, or the record passed in A1. EntityIsNearPlayer_no0 sets V0 to 1 only when both
 * halfword differences fall within fixed limits.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no0
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_no0(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
                {
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 20, c.S1);
            // The target record goes into S1 and the id into S0 so both survive the
            // DestroyEntity_no0 call; the caller's S0 and S1 are saved first and restored before
            // returning.
            c.S1 = c.A1;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;

                p.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;

                c.RA = 0x801C5E20; // Call: DestroyEntity_no0
            DestroyEntity_no0(c, m);

                p.WriteU16(c.S1 + 38, (ushort)((ushort)c.S0));
            // The id is cut to 16 bits and scaled by 4 to index a table of words, so id 5 reads
            // the word at 0x80180000 + 20 + 2332.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32(c.At + 2332);
            c.V1 = 0x80070000; // 2147942400
            // The source record's pointer is read here, after the call, from a fixed address.
            c.V1 = p.ReadU32(c.V1 - 15432);
            p.WriteU32(c.S1 + 40, c.V0);
            c.V0 = p.ReadU16(c.V1 + 2);
            p.WriteU16(c.S1 + 2, (ushort)((ushort)c.V0));
            c.V0 = p.ReadU16(c.V1 + 6);
            p.WriteU16(c.S1 + 6, (ushort)((ushort)c.V0));

                c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;

            
                }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_no0(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
                {
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;

                p.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;

                c.RA = 0x801C5E9C; // Call: DestroyEntity_no0
            DestroyEntity_no0(c, m);

                p.WriteU16(c.S1 + 38, (ushort)((ushort)c.S0));
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32(c.At + 2332);
            p.WriteU32(c.S1 + 40, c.V0);
            c.V0 = p.ReadU16(c.S2 + 2);
            p.WriteU16(c.S1 + 2, (ushort)((ushort)c.V0));
            c.V0 = p.ReadU16(c.S2 + 6);
            p.WriteU16(c.S1 + 6, (ushort)((ushort)c.V0));

                c.RA = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;

            
                }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_no0(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000; // 2147942400
            c.V0 = p.ReadU16(c.V0 + 13274);
            c.V1 = p.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            // Shifting left and then arithmetically right by 16 sign-extends the 16-bit
            // difference, so 0xFFF0 becomes -16, whose absolute value 16 passes the test below 17.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            // A first difference of 17 or more returns 0 at once; otherwise V0 ends as 1 only if
            // the second difference is below 33.
            if (c.V0 == 0) {
                c.V0 = 0u;
                
                return;
            } else {
                c.V0 = 0u;
            }
            c.V0 = 0x80070000; // 2147942400
            c.V0 = p.ReadU16(c.V0 + 13278);
            c.V1 = p.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        }
    }
}
