/*
 * Writes fixed starting values into six memory words, and fills a chain of eight records from
 * parallel tables, passing inputs and results through the shared CpuContext registers.
 * func_801AC084 takes an index in A0 and a bias in A1, looks up a starting slot, then walks the
 * records by the link word at each record's offset 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using global::System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_sel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupFileChoose(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // One word gets 1 and the other five are cleared. Each store reloads At with its base
            // first.
            c.V0 = (uint)1;
            c.At = (uint)2149384192;
            mem.WriteU32(c.At + 27404, c.V0);
            c.At = (uint)2149384192;
            mem.WriteU32(c.At + 27400, (uint)0);
            c.At = (uint)2149318656;
            mem.WriteU32(c.At - 15392, (uint)0);
            c.At = (uint)2149384192;
            mem.WriteU32(c.At + 27396, (uint)0);
            c.At = (uint)2149318656;
            mem.WriteU32(c.At - 15400, (uint)0);
            c.At = (uint)2149318656;
            mem.WriteU32(c.At - 15396, (uint)0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AC084(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A2 = (uint)0;
            // A1 is biased once by 88, so each value read from the T0 table gets the caller's A1
            // plus 88.
            c.A1 = c.A1 + 88;
            c.T2 = (uint)2149056512;
            c.T2 = c.T2 + 200;
            c.T1 = (uint)2149056512;
            c.T1 = c.T1 + 168;
            c.T0 = (uint)2149056512;
            c.T0 = c.T0 + 136;
            // The index times 8 selects an 8-byte entry, and the word at -20712 in it gives the
            // starting slot.
            c.A0 = c.A0 << 3;
            c.At = (uint)2149318656;
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU32(c.At - 20712);
            c.A3 = (uint)2149056512;
            c.A3 = c.A3 + 104;
            // Shifts and adds give V1 times 52 through the steps 2, 3, 12, 13, 52, so slot 2
            // starts 104 bytes past the base.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = (uint)2148007936;
            c.V1 = c.V1 + 28652;
            c.A0 = c.V0 + c.V1;

            // Each pass fills one record. A3, T0, T1 and T2 step 4 bytes per pass, so they read
            // element A2 of parallel tables.
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A3);
                c.A3 = c.A3 + 4;
                c.V1 = c.A2 << 2;
                c.V0 = c.V0 + 104;
                mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.T0);
                c.A2 = c.A2 + 1;
                c.V0 = c.V0 + c.A1;
                mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.T1);
                c.T0 = c.T0 + 4;
                mem.WriteU8(c.A0 + 12, (byte)c.V0);
                c.V0 = mem.ReadU8(c.T2);
                c.T1 = c.T1 + 4;
                mem.WriteU8(c.A0 + 13, (byte)c.V0);
                c.At = (uint)2149056512;
                // Two more byte tables are indexed by V1, which is A2 times 4.
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 232);
                mem.WriteU8(c.A0 + 24, (byte)c.V0);
                c.At = (uint)2149056512;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU8(c.At + 264);
                c.V0 = (uint)12;
                mem.WriteU16(c.A0 + 26, (ushort)c.V0);
                c.V0 = (uint)512;
                mem.WriteU16(c.A0 + 14, (ushort)c.V0);
                c.V0 = (uint)17;
                mem.WriteU16(c.A0 + 38, (ushort)c.V0);
                c.V0 = (uint)8;
                mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                // A2 has already been incremented, so this test fails after the eighth pass, when
                // A2 reaches 8.
                c.V0 = (uint)((int)c.A2 < 8 ? 1 : 0);
                mem.WriteU8(c.A0 + 25, (byte)c.V1);
                // The next record comes from this link word, so the records need not be adjacent.
                c.A0 = mem.ReadU32(c.A0);
                if (c.V0 == 0) break;
                c.T2 = c.T2 + 4;
            } while (true);
            // The break skips T2's last advance. This step makes it up, so T2 ends eight steps on,
            // like A3, T0 and T1.
            c.T2 = c.T2 + 4;
        }
    }
}
