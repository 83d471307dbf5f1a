/*
 * Two entity update routines that follow the MIPS register and stack convention on CpuContext and
 * PSMemory, with A0 pointing at the entity record. Each calls InitializeEntity_are with a fixed
 * argument when the halfword at offset 44 is zero. The sword routine then copies three halfwords
 * from negative offsets relative to itself. It reads a four-byte table entry chosen by a byte
 * lookup and stores its fields. It destroys itself unless the halfword at -150 equals 43.
 */
namespace Recompiled {
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_are {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityOwlKnightSword_are(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The 24-byte frame saves S0 and RA, which are restored at the end because the callees
            // may overwrite them.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the entity pointer across both calls, since A0 is reused for arguments.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2916u;
                c.RA = 2149351296u;
                InitializeEntity_are(c, (IMemory)m);
            }
            c.V0 = a.ReadU16(c.S0 - 168u);
            c.V1 = a.ReadU16(c.S0 - 186u);
            c.A0 = a.ReadU16(c.S0 - 182u);
            // This signed halfword indexes the byte table at base+8665.
            c.A1 = (uint)((short)a.ReadU16(c.S0 - 102u));
            a.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            a.WriteU16(c.S0 + 2u, (ushort)(c.V1 & 0xFFFFu));
            a.WriteU16(c.S0 + 6u, (ushort)(c.A0 & 0xFFFFu));
            c.At = 2149056512u;
            c.At = c.At + c.A1;
            c.V0 = a.ReadU8(c.At + 8665u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 8632u;
            // Negative results clamp to entry 0: a byte of 6 selects entry 2 at offset 8, and a
            // byte of 3 selects entry 0.
            c.V0 = c.V0 - 4u;
            if ((((int)c.V0) >= 0)) {
                c.V0 = c.V0 << 2;
            } else {
                c.V0 = c.V0 << 2;
                c.V0 = 0u;
                c.V0 = c.V0 << 2;
            }
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            // The shift pair sign-extends the byte, so 0xFF is stored as 0xFFFF.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)(((int)c.V0) >> 24);
            a.WriteU16(c.S0 + 16u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)(((int)c.V0) >> 24);
            a.WriteU16(c.S0 + 18u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0xFFu));
            c.V0 = a.ReadU8(c.V1 + 1u);
            c.V1 = a.ReadU16(c.S0 - 150u);
            a.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0xFFu));
            c.V0 = 43u;
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149351452u;
                DestroyEntity_are(c, (IMemory)m);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityOwlTarget_are(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            // S0 is not saved because the entity pointer is not needed after the call.
            c.V0 = a.ReadU16(c.A0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2748u;
                c.RA = 2149351512u;
                InitializeEntity_are(c, (IMemory)m);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
