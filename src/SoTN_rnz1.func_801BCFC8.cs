/*
 * On each call, updates a record that works in step with the record 188 bytes before it. On first
 * use, while the halfword at +44 is zero, it runs RNZ1_InitializeEntity and points two fields back
 * at that earlier record. It then copies three halfwords from the earlier record and fills four
 * fields from a 4-byte entry in a table at 0x80180000+8912, picked through one of two byte index
 * tables. It destroys itself once the earlier record's halfword at +38 is no longer 65. S0 holds
 * the record address throughout and is restored from the 24-byte stack frame on exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BCFC8(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20u, c.RA);
            c.V0 = p.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3132u;
                c.RA = 2149306360u;
                RNZ1_InitializeEntity(c, m);
                // Builds 0x202000 (2097152 | 8192), so both bits are ORed into the flag word at
                // +52 below and its other bits are kept.
                c.V0 = 2097152u;
                c.V0 = c.V0 | 8192u;
                c.V1 = p.ReadU32(c.S0 + 52u);
                c.A0 = c.S0 - 188u;
                p.WriteU16(c.S0 + 84u, (ushort)0u);
                p.WriteU16(c.S0 + 86u, (ushort)0u);
                // Both +92 and +96 point at the record 188 bytes earlier, the same record read
                // below through negative offsets.
                p.WriteU32(c.S0 + 92u, c.A0);
                p.WriteU32(c.S0 + 96u, c.A0);
                c.V1 = c.V1 | c.V0;
                p.WriteU32(c.S0 + 52u, c.V1);
            }
            // Offsets -168, -186 and -182 are the earlier record's +20, +2 and +6, copied into the
            // same fields here on every call.
            c.V0 = p.ReadU16(c.S0 - 168u);
            c.V1 = p.ReadU16(c.S0 - 186u);
            c.A0 = p.ReadU16(c.S0 - 182u);
            p.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 8912u;
            p.WriteU16(c.S0 + 2u, (ushort)(c.V1));
            c.V1 = c.S0 - 188u;
            p.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            // The halfword at +48 picks the index table: zero uses 0x80180000+9056, any other
            // value uses +9044, and both are indexed by the earlier record's signed +86 (S0-102).
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(short)p.ReadU16(c.S0 - 102u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 9056u);
                // The index byte times 4 is the entry offset; for example, index 3 reads the entry
                // at 0x80180000+8912+12.
                c.V0 = c.V0 << 2;
            }
            else
            {
                c.V0 = (uint)(short)p.ReadU16(c.S0 - 102u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 9044u);
                c.V0 = c.V0 << 2;
            }
            c.A1 = c.A1 + c.V0;
            c.V0 = p.ReadU8(c.A1);
            c.A1 = c.A1 + 1u;
            // A left shift and then an arithmetic right shift by 24 sign-extend the byte, so 0xFE
            // is stored as -2 (0xFFFE).
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.S0 + 16u, (ushort)(c.V0));
            c.V0 = p.ReadU8(c.A1);
            c.A1 = c.A1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.S0 + 18u, (ushort)(c.V0));
            c.V0 = p.ReadU8(c.A1);
            p.WriteU8(c.S0 + 70u, (byte)(c.V0));
            c.V0 = p.ReadU8(c.A1 + 1u);
            p.WriteU8(c.S0 + 71u, (byte)(c.V0));
            c.V1 = p.ReadU16(c.V1 + 38u);
            c.V0 = 65u;
            // V1 is the earlier record's +38 (S0-150); any value other than 65 ends this record.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149306584u;
                DestroyEntity_rnz1(c, m);
            }
            c.RA = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
    }
}
