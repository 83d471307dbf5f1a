/*
 * Three routines work on entity records in emulated memory through a register context, returning
 * through V0. The two creation routines first make a shared dispatched call on the target entity.
 * They then stamp it with an id and a word looked up from a table, and copy the halfwords at
 * offsets 2 and 6 from a source entity. The proximity test compares those same two halfwords
 * against two fixed global halfwords.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_bo4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        // A1 is the target entity and A0 the id; both move into callee-saved registers so they
        // survive the dispatched call.
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149290068u;
        Dispatcher.Call(c, m, 2149293524u);
        a.WriteU16(c.S1 + 38u, (ushort)c.S0);
        // The id is cut to 16 bits and scaled by 4 to index 32-bit words at 2149056512+812; id 3
        // reads offset 824, stored at entity+40.
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At += c.S0;
        c.V0 = a.ReadU32(c.At + 812u);
        c.V1 = 2147942400u;
        // The source entity pointer comes from a global word, not an argument.
        c.V1 = a.ReadU32(c.V1 - 15432u);
        a.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = a.ReadU16(c.V1 + 2u);
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 6u);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_bo4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 24u, c.S2);
        // Here A1 supplies the source entity and A2 the target.
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149290192u;
        Dispatcher.Call(c, m, 2149293524u);
        a.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At += c.S0;
        c.V0 = a.ReadU32(c.At + 812u);
        a.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = a.ReadU16(c.S2 + 2u);
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6u);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_bo4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13274u);
        c.V1 = a.ReadU16(c.A0 + 2u);
        c.V0 -= c.V1;
        // Sign-extending the 16-bit difference before the absolute value undoes unsigned
        // wraparound; values 100 and 90 give 10, under 17.
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
        // Failing the first axis returns 0 without reading the second.
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13278u);
        c.V1 = a.ReadU16(c.A0 + 6u);
        c.V0 -= c.V1;
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        // The second axis allows distances up to 32.
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
    }
}
