/*
 * Four handlers share registers through CpuContext and memory through PSMemory, and each keeps RA
 * in a 24-byte stack frame that it pops before returning. BO2_CollectSubweapon stores a
 * table-mapped replacement of its argument in a global halfword. It then uses the old value's own
 * mapping either to set several fields of an object or to pass that object to a routine at a fixed
 * address. BO2_CollectHeartVessel and BO2_CollectLifeVessel call routines stored in memory and end
 * with that same fixed-address call. func_801AC480 makes only that call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        /// <summary>
        /// Takes the new value in A0 and saves S0 as well as RA, because S0 carries the argument,
        /// and later a base address, across the calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CollectSubweapon(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP -24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 -14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            // 1660 is the only argument to a routine whose address is read from memory at run
            // time; its result is not used.
            c.A0 = 1660u;
            c.RA = 2149237396u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31740u;
            // Masks to 16 bits and doubles to get a byte offset into a halfword table, so an
            // argument of 3 reads offset 6 from base+5112.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 1;
            c.A0 = mem.ReadU16(c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU16(c.At + 5112u);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            // The stored value is replaced before the comparison, while A0 still holds the old
            // halfword.
            mem.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 65535u;
            // When old equals new, A0 is forced to 1 and the byte gets 16, so the nonzero path
            // always runs. Otherwise A0 comes from a second table at +5160 indexed by the old
            // value, and the byte gets 96.
            if (c.V1 != c.V0) {
                c.V0 = c.V1 << 1;
            }
            else {
                c.V0 = c.V1 << 1;
                c.A0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 -15432u);
                c.V0 = 16u;
                goto L0;
            }
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 5160u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 -15432u);
            c.V0 = 96u;
        // Both branches store the byte at +109 of the object before A0 chooses the path.
        L0:
            if (c.A0 == 0u) {
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
            }
            else {
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 -15432u);
                // The mapped old value goes to +48, and +6 gets the halfword at base+6 plus 12,
                // before func_801AB6C8 is called with A0 = 7.
                mem.WriteU16(c.V1 + 48u, (ushort)c.A0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.A0 = 7u;
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.V1 + 6u, (ushort)c.V0);
                c.RA = 2149237540u;
                func_801AB6C8(c, m);
                // The object pointer is reloaded because A0 was overwritten with 7 for the call.
                c.V0 = 4294770688u;
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 -15432u);
                // 4294770688 | 32768 gives 4294803456, which is -163840 as a signed 32-bit word.
                c.V0 = c.V0 | 32768u;
                mem.WriteU32(c.A0 + 12u, c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.A0 + 86u, (ushort)0);
                mem.WriteU16(c.A0 + 138u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 20u);
                c.V0 = 1u;
                // If the halfword at base+20 is 1, +8 gets 131072; otherwise it gets 4294836224,
                // which is -131072 signed, so only the sign differs.
                if (c.V1 == c.V0) {
                    c.V0 = 4294836224u;
                }
                else {
                    c.V0 = 4294836224u;
                    mem.WriteU32(c.A0 + 8u, c.V0);
                    goto L1;
                }
                c.V0 = 131072u;
                mem.WriteU32(c.A0 + 8u, c.V0);
                goto L1;
            }
            // When the mapping is zero, only the byte store and the shared call with the object
            // pointer happen.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 -15432u);
            c.RA = 2149237624u;
            Dispatcher.Call(c, m, 2149231240u);
        L1:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Branches on whether the word at -13920 from the base is zero. Both paths first call the
        /// stored routine with 1658 and end with the shared call on the object pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CollectHeartVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 -13920u);
            c.SP = c.SP -24u;
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 16u, c.RA);
            }
            else {
                mem.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 -14372u);
                c.A0 = 1658u;
                c.RA = 2149237684u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472u;
                c.V1 = c.V1 + 31656u;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32(c.A0 + 31660u);
                // Adds 30 and then caps the result at the next word, compared as signed: a counter
                // of 90 with a limit of 100 becomes 120, which exceeds the limit, so 100 is
                // stored.
                c.V0 = c.V0 + 30u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
                if (c.V0 == 0u) {
                    goto L0;
                }
                mem.WriteU32(c.V1, c.A0);
                goto L0;
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 -14372u);
            c.A0 = 1658u;
            c.RA = 2149237752u;
            Dispatcher.Call(c, m, c.V0);
            // When the word is zero the counter is left untouched, and the routine stored at
            // -14264 gets A0 = 5 and A1 = 16384 instead.
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 -14264u);
            c.A1 = 16384u;
            c.RA = 2149237776u;
            Dispatcher.Call(c, m, c.V0);
        L0:
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 -15432u);
            c.RA = 2149237792u;
            Dispatcher.Call(c, m, 2149231240u);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Runs the same sequence as the zero path above without any condition, but passes A1 =
        /// 32768.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CollectLifeVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP -24u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 -14372u);
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 1658u;
            c.RA = 2149237832u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 -14264u);
            c.A1 = 32768u;
            c.RA = 2149237856u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 -15432u);
            c.RA = 2149237872u;
            Dispatcher.Call(c, m, 2149231240u);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AC480(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 -15432u);
            c.SP = c.SP -24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149237912u;
            Dispatcher.Call(c, m, 2149231240u);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
