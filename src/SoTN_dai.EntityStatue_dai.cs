/*
 * Runs each frame for one entity whose address arrives in A0 and is held in S1 throughout. On
 * first use it initializes the entity and sets its fields. Whenever a flag bit is set, it tries to
 * spawn a copy offset by 8 in two fields, then makes two further calls.
 */
namespace Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_dai {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityStatue_dai(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 32-byte frame; S1, RA and S0 are saved here and restored before returning, so
        // the caller sees them unchanged.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.S1 + 44u);
        // A zero halfword at offset 44 selects first-time setup; otherwise only the flag check
        // below runs.
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2480u;
            c.RA = 2149323192u;
            InitializeEntity_dai(c, m);
            c.V0 = 2u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 4u;
            a.WriteU16(c.S1 + 62u, (ushort)c.V0);
            // Stored as 16 bits these become 0xFFF8 and 0xFFE0, which are -8 and -32 as signed
            // halfwords.
            c.V0 = 4294967288u;
            a.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = 4294967264u;
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
            // Signed comparison: a global value of 127 or any negative value clears the 2 just
            // written at offset 60, while 128 or more keeps it.
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU16(c.S1 + 60u, (ushort)0);
            }
        }
        c.V0 = a.ReadU32(c.S1 + 52u);
        // Bit 8 (mask 256) of the word at offset 52 gates the spawn and both calls below.
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149323308u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            // A zero result means no entity was allocated; the copy is skipped, but both calls
            // below still run.
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149323332u;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = a.ReadU16(c.S0 + 6u);
                // Both halfwords drop by 8, so 100 becomes 92, and a value below 8 wraps around in
                // 16 bits.
                c.V0 = c.V0 - 8u;
                c.V1 = c.V1 - 8u;
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
            c.V0 = 2147745792u;
            // A function pointer read from a global word is called with 1621 in A0.
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1621u;
            c.RA = 2149323384u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149323392u;
            Dispatcher.Call(c, m, 2149356448u);
        }
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
