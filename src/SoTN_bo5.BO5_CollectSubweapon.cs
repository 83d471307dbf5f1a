/*
 * Collection routines for the current object, run on the emulated registers in c and the memory in
 * m. Arguments are passed in A0 and A1, and each routine uses a 24-byte stack frame that saves RA,
 * and S0 where S0 is reused. Each routine starts with an indirect call through a function pointer
 * read from a fixed memory word, passing a code in A0. The heart and life routines then update a
 * capped counter or make a second pointer-read call, and finish by passing the object pointer held
 * in a fixed global word to DestroyEntity_bo5. The subweapon routine swaps a stored index for a
 * table value and, when the result is nonzero, rewrites fields of that object instead of
 * destroying it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// A0 carries an index; only its low 16 bits are used, doubled to step through tables of
        /// 16-bit entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CollectSubweapon(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            // S0 is saved because it holds the index across the indirect call; the epilogue at L1
            // restores it.
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = (uint)(short)1660; // 0x67C
            c.RA = 2149234648u; // 0x801AB7D8
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u; // 0x80090000
            c.V1 = c.V1 + 31740;
            // For example, A0 = 3 gives a byte offset of 6, so the new value is the table entry
            // six bytes past the table start.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 1;
            // The previous halfword is read before the new table value overwrites that word, so
            // the two can be compared.
            c.A0 = mem.ReadU16(c.V1);
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU16(c.At + 5268);
            // S0 is repointed at a fixed global structure, so the index is gone from here on; the
            // later reads at offsets 6 and 20 come from this structure.
            c.S0 = 2147942400u; // 0x80070000
            c.S0 = c.S0 + 13272;
            mem.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 65535u;
            // If the old value equals the new one, A0 is set to 1, so the object is kept and its
            // byte at offset 109 gets 16. Otherwise the doubled old value picks an entry from a
            // second halfword table, and the byte gets 96.
            if (c.V1 != c.V0) 
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.A0 = 1u;
                c.V1 = 2147942400u; // 0x80070000
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 16u;
                goto L0;
            }
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 5316);
            c.V1 = 2147942400u; // 0x80070000
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.V0 = 96u;
L0:
            if (c.A0 == 0) 
            {
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.V1 = 2147942400u; // 0x80070000
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                mem.WriteU16(c.V1 + 48u, (ushort)(c.A0 & 0xFFFF));
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.A0 = 7;
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.V1 + 6u, (ushort)(c.V0 & 0xFFFF));
                c.RA = 2149234792u; // 0x801AB868
                func_801AAC0C(c, m);
                c.V0 = 4294770688u; // 0xFFFD0000
                c.A0 = 2147942400u; // 0x80070000
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                // 0xFFFD0000 | 0x8000 gives 0xFFFD8000, which is -163840 as a signed 32-bit word.
                c.V0 = c.V0 | 32768;
                mem.WriteU32(c.A0 + 12u, c.V0);
                c.V0 = 5;
                mem.WriteU16(c.A0 + 86u, (ushort)0);
                mem.WriteU16(c.A0 + 138u, (ushort)(c.V0 & 0xFFFF));
                c.V1 = mem.ReadU16(c.S0 + 20u);
                c.V0 = 1;
                // If the halfword at offset 20 equals 1, the word at offset 8 becomes 0x20000
                // (131072). Any other value leaves 0xFFFE0000, its 32-bit negative. The value
                // loaded in the first branch is overwritten before use.
                if (c.V1 == c.V0) 
                {
                    c.V0 = 4294836224u; // 0xFFFE0000
                }
                else
                {
                    c.V0 = 4294836224u; // 0xFFFE0000
                    mem.WriteU32(c.A0 + 8u, c.V0);
                    goto L1;
                }
                c.V0 = 131072u; // 0x20000
                mem.WriteU32(c.A0 + 8u, c.V0);
                goto L1;
            }
            c.A0 = 2147942400u; // 0x80070000
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149234876u; // 0x801AB8BC
            SoTN_bo5.DestroyEntity_bo5(c, m);
L1:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// A global word read at entry picks the path: nonzero adds to a capped counter, while zero
        /// makes a second pointer-read call. Both paths end by destroying the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CollectHeartVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            c.SP = c.SP - 24;
            if (c.V0 == 0) 
            {
                mem.WriteU32(c.SP + 16u, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 2147745792u; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = (uint)(short)1658; // 0x67A
                c.RA = 2149234936u; // 0x801AB8F8
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472u; // 0x80090000
                c.V1 = c.V1 + 31656;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 2148073472u; // 0x80090000
                c.A0 = mem.ReadU32(c.A0 + 31660);
                c.V0 = c.V0 + 30u;
                mem.WriteU32(c.V1, c.V0);
                // The counter and its cap are adjacent words. The counter gains 30 and is clamped
                // with a signed compare; for example, 80 with a cap of 99 becomes 110 and is then
                // stored as 99.
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0) 
                {
                    goto L0;
                }
                mem.WriteU32(c.V1, c.A0);
                goto L0;
            }
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = (uint)(short)1658; // 0x67A
            c.RA = 2149235004u; // 0x801AB93C
            Dispatcher.Call(c, m, c.V0);
            // The second function pointer is called with A0 = 5 and A1 = 0x4000.
            c.A0 = 5;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 16384u; // 0x4000
            c.RA = 2149235028u; // 0x801AB954
            Dispatcher.Call(c, m, c.V0);
L0:
            c.A0 = 2147942400u; // 0x80070000
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149235044u; // 0x801AB964
            SoTN_bo5.DestroyEntity_bo5(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Same sequence as the zero-flag path of BO5_CollectHeartVessel, but with A1 = 0x8000 and
        /// no flag check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CollectLifeVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = (uint)(short)1658; // 0x67A
            c.RA = 2149235084u; // 0x801AB98C
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 32768u; // 0x8000
            c.RA = 2149235108u; // 0x801AB9A4
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400u; // 0x80070000
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149235124u; // 0x801AB9B4
            SoTN_bo5.DestroyEntity_bo5(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Only removes the current object, passing the pointer from the fixed global word to
        /// DestroyEntity_bo5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AB9C4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 2147942400u; // 0x80070000
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149235164u; // 0x801AB9DC
            SoTN_bo5.DestroyEntity_bo5(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24;
        }
    }
} // namespace Recompiled
