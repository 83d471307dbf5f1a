/*
 * These methods run on a shared CpuContext register set and a PSMemory, and take their inputs from
 * A0 and from fixed memory words. Each one opens a 24-byte stack frame, saves RA (and S0 where it
 * is used), and restores them before returning. Calls go through Dispatcher.Call, either to a
 * fixed address or to a function pointer read from memory. The first method replaces a stored
 * halfword with an entry from a lookup table, and the second adds to a counter capped by a limit.
 * Each method can end by passing the structure address held at 2147942400-15432 to the routine at
 * 2149228376. The first method does so only when its looked-up value is zero; otherwise it fills
 * fields of that structure and calls SetStep_rare.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Keeps the low 16 bits of A0 as an index into a halfword table, and replaces the halfword
        /// at 2148073472+31740 with the entry found there. S0 holds the index and later a base
        /// address, so it is saved at SP+16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_rare(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Calls a function pointer read from memory with A0 = 1660. RA is saved at SP+20 first
            // because setting RA for the call overwrites it.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1660u;
            c.RA = 2149234532u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31740u;
            c.S0 = c.S0 & 65535u;
            // Doubling turns the index into a byte offset for 16-bit entries. For example, an
            // argument of 0x10003 keeps 3 and reads the halfword at 2149056512+4628+6.
            c.S0 = c.S0 << 1;
            c.A0 = mem.ReadU16(c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU16(c.At + 4628u);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            // This is a 32-bit store, so it writes four bytes, two more than the halfword read
            // just before.
            mem.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 65535u;
            // The new entry is compared with the old value's low 16 bits. On a match, A0 becomes 1
            // and byte 16 goes to offset 109. Otherwise A0 comes from a second table indexed by
            // the old value, and byte 96 goes to offset 109.
            bool sameSubweapon = c.V1 == c.V0;
            c.V0 = c.V1 << 1;
            if (sameSubweapon) {
                c.A0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 16u;
            } else {
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU16(c.At + 4676u);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 96u;
            }
            mem.WriteU8(c.V1 + 109u, (byte)c.V0);
            // A zero A0, which can come only from the second table, skips all field setup.
            if (c.A0 == 0u) {
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                c.RA = 2149234760u;
                Dispatcher.Call(c, m, 2149228376u);
            } else {
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                mem.WriteU16(c.V1 + 48u, (ushort)c.A0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.A0 = 7u;
                // S0 now points at 2147942400+13272 instead of holding the index.
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.V1 + 6u, (ushort)c.V0);
                c.RA = 2149234676u;
                SetStep_rare(c, m);
                // The structure address is read again after the call instead of being kept in a
                // register.
                c.V0 = 4294770688u;
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                // 4294770688 | 32768 gives 0xFFFD8000, which is -163840 as a signed word.
                c.V0 = c.V0 | 32768u;
                mem.WriteU32(c.A0 + 12u, c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.A0 + 86u, (ushort)0);
                mem.WriteU16(c.A0 + 138u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 20u);
                c.V0 = 1u;
                // The two results are +131072 and -131072 as signed words, so the halfword at
                // S0+20 being 1 only chooses the sign written to offset 8.
                if (c.V1 == c.V0) {
                    c.V0 = 131072u;
                } else {
                    c.V0 = 4294836224u;
                }
                mem.WriteU32(c.A0 + 8u, c.V0);
            }
            // Restores RA and S0 from the frame and releases its 24 bytes.
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Branches on whether the word at 2147745792-13920 is zero. Both branches first call the
        /// same loaded pointer with A0 = 1658.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_rare(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1658u;
                c.RA = 2149234820u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472u;
                c.V1 = c.V1 + 31656u;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32(c.A0 + 31660u);
                // Adds 30 and writes the sum, then overwrites it with the word at +31660 when that
                // is smaller by signed compare. For example, 80 with a cap of 99 gives 110, so 99
                // is stored.
                c.V0 = c.V0 + 30u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0u) {
                    mem.WriteU32(c.V1, c.A0);
                }
            } else {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1658u;
                c.RA = 2149234888u;
                Dispatcher.Call(c, m, c.V0);
                // Calls a second loaded pointer with A0 = 5 and A1 = 16384.
                c.A0 = 5u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14264u);
                c.A1 = 16384u;
                c.RA = 2149234912u;
                Dispatcher.Call(c, m, c.V0);
            }
            // Both branches end at the routine at 2149228376.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149234928u;
            Dispatcher.Call(c, m, 2149228376u);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Does the same as the zero branch of CollectHeartVessel_rare, except that A1 is 32768.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_rare(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 1658u;
            c.RA = 2149234968u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 32768u;
            c.RA = 2149234992u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149235008u;
            Dispatcher.Call(c, m, 2149228376u);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Only hands the structure address to the routine at 2149228376, keeping RA in the frame
        /// across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDummy_rare(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149235048u;
            Dispatcher.Call(c, m, 2149228376u);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
