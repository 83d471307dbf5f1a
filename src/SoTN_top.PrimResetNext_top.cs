/*
 * These methods act on an emulated CPU register context and memory, each taking a record address
 * in A0. PrimResetNext_top and UnkPolyFunc0_top write fixed byte and halfword fields in the record
 * at A0 and in the record whose address is stored in A0's first word. UnkPolyFunc2_top saves S0
 * and RA on the emulated stack and dispatches a call. It then sets fields the same way and
 * restores the saved registers. PrimDecreaseBrightness_top lowers four three-byte groups by an
 * amount and returns a flag in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_top(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            // V0 holds the linked record's address. Offsets 19, 31 and 43 are cleared in the
            // record at A0 itself, while the later writes go through V0.
            c.V0 = M.ReadU32(c.A0);
            M.WriteU8(c.A0 + 19, 0);
            M.WriteU8(c.A0 + 31, 0);
            M.WriteU8(c.A0 + 43, 0);
            M.WriteU16(c.V0 + 20, 0);
            // The address is read again from A0 before every write. If a write changes the word at
            // A0, later writes follow the new address.
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 22, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 10, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 8, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 14, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 12, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 18, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 16, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 24, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 26, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 28, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 30, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU8(c.V0 + 36, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU8(c.V0 + 37, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU8(c.V0 + 40, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU8(c.V0 + 42, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 32, 0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 34, 0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_top(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            // This reserves 24 stack bytes for S0 at +16 and RA at +20, which are reloaded before
            // SP is restored.
            c.SP = c.SP - 24;
            M.WriteU32(c.SP + 16, c.S0);
            M.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 0x80018328;
            Dispatcher.Call(c, m, 0x800181F4);
            // S0 still holds the caller's A0 after the call, so these writes reach the caller's
            // record whatever A0 the callee leaves.
            c.V1 = M.ReadU32(c.S0);
            c.V0 = 8;
            // Byte 43 becomes 8 in the record at A0 and 1 in the linked record.
            M.WriteU8(c.S0 + 43, (byte)c.V0);
            c.V0 = 1;
            M.WriteU8(c.V1 + 43, (byte)c.V0);
            c.V1 = M.ReadU32(c.S0);
            c.V0 = 2;
            M.WriteU8(c.V1 + 7, (byte)c.V0);
            c.V1 = M.ReadU32(c.S0);
            c.V0 = 0xa;
            M.WriteU16(c.V1 + 50, (ushort)c.V0);
            c.RA = M.ReadU32(c.SP + 20);
            c.S0 = M.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_top(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            c.V0 = M.ReadU32(c.A0);
            // The same value 8 in A1 feeds both halfword-50 writes, one in each record.
            c.A1 = 0x8;
            M.WriteU8(c.A0 + 43, 0);
            M.WriteU16(c.A0 + 50, (ushort)c.A1);
            M.WriteU8(c.V0 + 43, 0);
            c.V1 = M.ReadU32(c.A0);
            c.V0 = 4;
            M.WriteU8(c.V1 + 7, (byte)c.V0);
            c.V0 = M.ReadU32(c.A0);
            M.WriteU16(c.V0 + 50, (ushort)c.A1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_top(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            // A2 collects the result flag, T0 counts groups up to four, and A1 is cut to 0..255.
            c.A2 = 0x0;
            // The groups cover bytes +4..+6, +16..+18, +28..+30 and +40..+42, a stride of 12.
            c.A0 = c.A0 + 0x4;
            c.T0 = 0x0;
            c.A1 = c.A1 & 0xff;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 0x3;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = M.ReadU8(c.V1);
                    // Byte 5 minus 10 gives -5, which is clamped to 0 with no flag set. Byte 20
                    // minus 10 stores 10 and sets the flag, and an exact 0 also sets it.
                    c.V0 = c.V0 - c.A1;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0x0;
                    }
                    else
                    {
                        c.A2 = c.A2 | 0x1;
                    }
                    M.WriteU8(c.V1, (byte)c.V0);
                    c.V1 = c.V1 + 0x1;
                    c.V0 = (int)c.V1 < (int)c.A3 ? 1u : 0u;
                } while (c.V0 != 0x0);
                c.T0 = c.T0 + 0x1;
                c.V0 = (int)c.T0 < (int)0x4 ? 1u : 0u;
                if (c.V0 == 0x0)
                {
                    break;
                }
                c.A0 = c.A0 + 0xc;
            }
            c.A0 = c.A0 + 0xc;
            // V0 returns 1 if any byte's difference was zero or more, else 0.
            c.V0 = c.A2;
        }
    }
}
