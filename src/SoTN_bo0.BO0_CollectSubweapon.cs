/*
 * Four routines work on emulated machine state held in a CpuContext and PSMemory. Each one
 * reserves 24 bytes of stack and saves RA (the first also saves S0), does its work, then restores
 * them before returning. The work consists of loading function pointers from fixed memory words
 * and running them through Dispatcher.Call with arguments in A0 and A1, and of reading or updating
 * fields of the object whose pointer sits in one fixed word. Three routines end by passing that
 * object to DestroyEntity_bo0. The first routine either destroys the object or rewrites its
 * fields, depending on two 16-bit table lookups.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_CollectSubweapon(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + 16, c.S0);
            // A0 is kept in S0 because the dispatched call below may overwrite the argument
            // registers; S0 was saved to the stack first so the caller's value comes back on exit.
            c.S0 = c.A0;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14372U);
            // RA is overwritten before each call, so the caller's RA is saved on the stack here
            // and reloaded at exit.
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 1660U;
            c.RA = 2149321984U;
            // The call's result in V0 is not used, because V0 is reloaded right after it.
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472U;
            c.V1 = (uint)(c.V1 + (uint)31740);
            // The low 16 bits of the argument, doubled, index a table of 16-bit entries: for A0 =
            // 0x10003 the index is 3, so the entry is read at the table base plus 7084 plus 6.
            c.S0 = (uint)(c.S0 & (uint)65535);
            c.S0 = (uint)(c.S0 << (int)1);
            c.A0 = mem.ReadU16(c.V1);
            c.At = 2149056512U;
            c.At = (uint)(c.At + c.S0);
            c.V0 = mem.ReadU16(c.At + (uint)7084);
            c.S0 = 2147942400U;
            c.S0 = (uint)(c.S0 + (uint)13272);
            // The new entry is stored as a full 32-bit word at the address whose old halfword was
            // read into A0 above.
            mem.WriteU32(c.V1, c.V0);
            c.V1 = (uint)(c.A0 & 65535);
            // When the new entry differs from the old one, the old value indexes a second table at
            // offset 7132, that entry decides what happens next, and 96 becomes the byte to store.
            // When they are equal, A0 is forced to 1 and the byte is 16, so the object is always
            // kept.
            if (c.V1 != c.V0) {
                c.V0 = (uint)(c.V1 << (int)1);
                c.At = 2149056512U;
                c.At = (uint)(c.At + c.V0);
                c.A0 = mem.ReadU16(c.At + (uint)7132);
                c.V1 = 2147942400U;
                c.V1 = mem.ReadU32(c.V1 - 15432U);
                c.V0 = 96U;
            } else {
                c.V0 = (uint)(c.V1 << (int)1);
                c.A0 = 1U;
                c.V1 = 2147942400U;
                c.V1 = mem.ReadU32(c.V1 - 15432U);
                c.V0 = 16U;
            }
            // A zero entry from the second table means the object at the fixed pointer gets V0 in
            // its byte at offset 109 and is then destroyed.
            if (c.A0 == 0) {
                mem.WriteU8(c.V1 + 109, (byte)c.V0);
                c.A0 = 2147942400U;
                c.A0 = mem.ReadU32(c.A0 - 15432U);
                c.RA = 2149322212U;
                DestroyEntity_bo0(c, m);
            } else {
                mem.WriteU8(c.V1 + 109, (byte)c.V0);
                // Otherwise the object is kept: the nonzero entry goes into its halfword at 48,
                // and the halfword at offset 6 of the record in S0, plus 12, goes into its
                // halfword at 6.
                c.V1 = 2147942400U;
                c.V1 = mem.ReadU32(c.V1 - 15432U);
                mem.WriteU16(c.V1 + 48, (ushort)c.A0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.A0 = 7U;
                c.V0 = (uint)(c.V0 + (uint)12);
                mem.WriteU16(c.V1 + 6, (ushort)c.V0);
                c.RA = 2149322128U;
                func_801C0134(c, m);
                // A0 is reloaded because func_801C0134 may change it; the object then gets a fixed
                // word at 12, zero at 86 and 5 at 138.
                c.V0 = 4294770688U;
                c.A0 = 2147942400U;
                c.A0 = mem.ReadU32(c.A0 - 15432U);
                c.V0 = (uint)(c.V0 | (uint)32768);
                mem.WriteU32(c.A0 + 12, c.V0);
                c.V0 = 5U;
                mem.WriteU16(c.A0 + 86, (ushort)0);
                mem.WriteU16(c.A0 + 138, (ushort)c.V0);
                // The halfword at offset 20 of the record in S0 selects the word written at offset
                // 8: 131072 when it equals 1, otherwise 4294836224.
                c.V1 = mem.ReadU16(c.S0 + 20);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.V0 = 4294836224U;
                    c.V0 = 131072U;
                    mem.WriteU32(c.A0 + 8, c.V0);
                } else {
                    c.V0 = 4294836224U;
                    mem.WriteU32(c.A0 + 8, c.V0);
                }
            }
            // Restores RA and S0 from the slots they were saved to at entry, and returns SP to its
            // entry value.
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_CollectHeartVessel(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 13920U);
            c.SP = (uint)(c.SP - 24);
            // A zero word at this fixed address selects a second dispatched call with A0 = 5 and
            // A1 = 16384; a nonzero word raises a counter instead.
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 16, c.RA);
                c.V0 = 2147745792U;
                c.V0 = mem.ReadU32(c.V0 - 14372U);
                c.A0 = 1658U;
                c.RA = 2149322340U;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 5U;
                c.V0 = 2147745792U;
                c.V0 = mem.ReadU32(c.V0 - 14264U);
                c.A1 = 16384U;
                c.RA = 2149322364U;
                Dispatcher.Call(c, m, c.V0);
            } else {
                mem.WriteU32(c.SP + 16, c.RA);
                c.V0 = 2147745792U;
                c.V0 = mem.ReadU32(c.V0 - 14372U);
                c.A0 = 1658U;
                c.RA = 2149322272U;
                Dispatcher.Call(c, m, c.V0);
                // The word at offset 31656 is raised by 30 and then clamped to the word after it,
                // using a signed compare: 50 with a limit of 70 becomes 80, then 70.
                c.V1 = 2148073472U;
                c.V1 = (uint)(c.V1 + (uint)31656);
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 2148073472U;
                c.A0 = mem.ReadU32(c.A0 + (uint)31660);
                c.V0 = (uint)(c.V0 + (uint)30);
                mem.WriteU32(c.V1, c.V0);
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0) {
                    mem.WriteU32(c.V1, c.A0);
                }
            }
            // Both branches meet here, and the object pointer is loaded from its fixed word into
            // A0 for DestroyEntity_bo0.
            c.A0 = 2147942400U;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.RA = 2149322380U;
            DestroyEntity_bo0(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_CollectLifeVessel(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14372U);
            mem.WriteU32(c.SP + 16, c.RA);
            c.A0 = 1658U;
            c.RA = 2149322420U;
            Dispatcher.Call(c, m, c.V0);
            // This follows the zero-word branch of BO0_CollectHeartVessel, except that A1 is
            // 32768.
            c.A0 = 5U;
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 14264U);
            c.A1 = 32768U;
            c.RA = 2149322444U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400U;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.RA = 2149322460U;
            DestroyEntity_bo0(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0EEC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Only destroys the object whose pointer is held at the fixed word, with RA saved
            // around the call.
            c.A0 = 2147942400U;
            c.A0 = mem.ReadU32(c.A0 - 15432U);
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + 16, c.RA);
            c.RA = 2149322500U;
            DestroyEntity_bo0(c, m);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 24);
            return;
        }
    }
}
