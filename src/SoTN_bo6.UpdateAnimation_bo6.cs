/*
 * Steps a frame animation for the state at A1 using a table at A0 of 5-byte records. Each record
 * is a duration byte followed by two little-endian 16-bit values. The frame index is at state byte
 * 0x13 and the countdown at 0x1F. V0 returns 0x81 when a new frame is loaded, 1 while a frame is
 * still counting down, and 0 on a restart or at the end.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            c.SP -= 0x8u;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = m.ReadU8(c.A3 + 0x13u);
            c.A2 = 0x0u;
            // The record offset is the index times 5, computed as the index shifted left by 2 plus
            // the index and cut to a byte, so index 3 gives 15.
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 &= 0xFFu;
            c.V0 = m.ReadU8(c.A3 + 0x1Fu);
            c.A1 = c.T0 + c.V1;
            if (c.V0 == 0u)
            {
                c.V1 = m.ReadU8(c.A1);
                c.V0 = 0xFFu;
                // A zero duration byte sends the animation back to record 0. That record is loaded
                // and the index becomes 1, and its countdown is not decremented on this path.
                if (c.V1 == 0u)
                {
                    m.WriteU8(c.A3 + 0x13u, (byte)0);
                    m.WriteU8(c.A3 + 0x1Fu, (byte)0x0);
                    c.V0 = m.ReadU8(c.T0);
                    m.WriteU8(c.A3 + 0x1Fu, (byte)c.V0);
                    c.V0 = 0x0u;
                    c.A1 = m.ReadU8(c.T0 + 0x4u);
                    c.A0 = m.ReadU8(c.T0 + 0x1u);
                    c.A2 = m.ReadU8(c.T0 + 0x3u);
                    c.V1 = m.ReadU8(c.T0 + 0x2u);
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    // The second value is parked on the stack so its low and high bytes can be
                    // read back separately for 0x18 and 0x24.
                    m.WriteU16(c.SP + 0x0u, (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    m.WriteU16(c.A3 + 0xCu, (ushort)c.A0);
                    c.V1 = m.ReadU8(c.SP + 0x0u);
                    c.A1 = m.ReadU8(c.A3 + 0x13u);
                    c.V1 = c.A0 + c.V1;
                    m.WriteU16(c.A3 + 0x18u, (ushort)c.V1);
                    c.V1 = m.ReadU8(c.SP + 0x1u);
                    c.A1 = c.A1 + 0x1u;
                    m.WriteU16(c.A3 + 0x30u, (ushort)c.A2);
                    m.WriteU8(c.A3 + 0x13u, (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    m.WriteU16(c.A3 + 0x24u, (ushort)c.A0);
                    c.SP += 0x8u;
                    return;
                }
                c.A2 = 0x80u;
                // A duration byte of 0xFF leaves the state untouched, holding the current frame.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x0u;
                    c.SP += 0x8u;
                    return;
                }
                // Example record 3, 0x10, 0x00, 0x08, 0x04: the countdown is 3 and becomes 2
                // below. Field 0xC gets 0x10, 0x18 gets 0x18, 0x30 gets 0x418, 0x24 gets 0x410,
                // and 0x81 is returned.
                c.V0 = m.ReadU8(c.A1);
                c.A1 = c.A1 + 0x1u;
                m.WriteU8(c.A3 + 0x1Fu, (byte)c.V0);
                c.V1 = m.ReadU8(c.A1);
                c.A0 = m.ReadU8(c.A1 + 0x1u);
                c.A1 = c.A1 + 0x2u;
                c.V0 = m.ReadU8(c.A1 + 0x1u);
                c.A1 = m.ReadU8(c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                m.WriteU16(c.SP + 0x0u, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                m.WriteU16(c.A3 + 0xCu, (ushort)c.V1);
                c.V0 = m.ReadU8(c.SP + 0x0u);
                c.A0 = m.ReadU8(c.A3 + 0x13u);
                c.V0 = c.V1 + c.V0;
                m.WriteU16(c.A3 + 0x18u, (ushort)c.V0);
                c.V0 = m.ReadU8(c.SP + 0x1u);
                c.A0 = c.A0 + 0x1u;
                m.WriteU16(c.A3 + 0x30u, (ushort)c.A1);
                m.WriteU8(c.A3 + 0x13u, (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                m.WriteU16(c.A3 + 0x24u, (ushort)c.V1);
            }
            // Both an ongoing frame and a newly loaded one decrement the countdown here. A2 is 0
            // or 0x80, giving a return of 1 or 0x81.
            c.V0 = c.A2 | 0x1u;
            c.V1 = m.ReadU8(c.A3 + 0x1Fu);
            c.V0 &= 0xFFu;
            c.V1 = c.V1 - 0x1u;
            m.WriteU8(c.A3 + 0x1Fu, (byte)c.V1);
            c.SP += 0x8u;
        }
    }
}
