/*
 * Three routines work on a register context and emulated memory. The two creation routines first
 * pass the target record to DestroyEntity_np3. They then store a 16-bit id at offset 38 and, at
 * offset 40, a word from a table with 4 bytes per id. Last, they copy the halfwords at offsets 2
 * and 6 from a source record. The first routine reads its source pointer from a fixed address,
 * while the second takes it from A1. EntityIsNearPlayer_np3 returns 1 in V0 only when both
 * distance tests pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

    public static partial class SoTN_np3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_np3(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            // S0, S1 and RA go into a 32-byte frame and are restored before returning, so the
            // caller's values survive.
            c.SP = c.SP - 32;
            M.WriteU32(c.SP + 20, c.S1);
            // The target and id move into S registers because A0 is reused to pass the target to
            // DestroyEntity_np3.
            c.S1 = c.A1;
            M.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            M.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801BB754;
            DestroyEntity_np3(c, m);
            // Only the low 16 bits of the id are written, before masking.
            M.WriteU16(c.S1 + 38, (ushort)c.S0);
            // Example: id 3 gives 12, so the word is read from 0x801808D8.
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = M.ReadU32(c.At + 2252);
            c.V1 = 0x80070000;
            // Loads the source pointer stored at 0x8006C3B8.
            c.V1 = M.ReadU32(c.V1 - 15432);
            M.WriteU32(c.S1 + 40, c.V0);
            c.V0 = M.ReadU16(c.V1 + 2);
            M.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = M.ReadU16(c.V1 + 6);
            M.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = M.ReadU32(c.SP + 24);
            c.S1 = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_np3(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            c.SP = c.SP - 32;
            M.WriteU32(c.SP + 24, c.S2);
            // A1 is the source, A2 the target and A0 the id.
            c.S2 = c.A1;
            M.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            M.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            M.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801BB7D0;
            DestroyEntity_np3(c, m);
            M.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = M.ReadU32(c.At + 2252);
            M.WriteU32(c.S1 + 40, c.V0);
            c.V0 = M.ReadU16(c.S2 + 2);
            M.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S2 + 6);
            M.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = M.ReadU32(c.SP + 28);
            c.S2 = M.ReadU32(c.SP + 24);
            c.S1 = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_np3(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = M.ReadU16(c.V0 + 13274);
            c.V1 = M.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            // Sign-extending, taking the absolute value and sign-extending again gives the 16-bit
            // distance, and -32768 stays negative and passes.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) { c.V0 = 0 - c.V0; }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Example: 0x0005 minus 0x0010 is -11, whose distance 11 is under 17, giving 1.
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);

            // A failed first test returns 0 without reading offset 6.
            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }

            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = M.ReadU16(c.V0 + 13278);
            c.V1 = M.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) { c.V0 = 0 - c.V0; }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
            return;
        }

    }
