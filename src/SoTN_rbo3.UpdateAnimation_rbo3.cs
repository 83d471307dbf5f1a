/*
 * Steps a frame animation for the record at A1 through a table at A0 made of 5-byte frames: a
 * duration byte followed by two little-endian halfwords. Record byte +0x13 is the frame index and
 * +0x1F the remaining duration. When the duration runs out, the next frame's values are written to
 * the halfwords +0xC, +0x18, +0x24 and +0x30. V0 returns 0x81 when a new frame was loaded, 1 when
 * only counting down, and 0 on a restart or at the 0xFF end marker.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    // SoTN overlay rbo3.
    // Update animation state.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_rbo3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP -= 8;
        c.T0 = c.A0;
        c.A3 = c.A1;

        c.V0 = mem.ReadU8(c.A3 + 0x13);
        c.A2 = 0;

        // The frame offset is index * 5 kept to 8 bits, so index 3 reads from table + 15.
        c.V1 = c.V0 << 0x2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 0xFF;
        c.V0 = mem.ReadU8(c.A3 + 0x1F);
        if (c.V0 != 0)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            // When the duration is zero, the current frame's first byte selects the action. A
            // value of 0 restarts at frame 0, 0xFF stops with V0 = 0 and nothing changed, and any
            // other value loads that frame.
            c.A1 = c.T0 + c.V1;
            c.V1 = mem.ReadU8(c.A1);
            if (c.V1 == 0)
            {
                // A restart loads frame 0 directly, sets the index to 1 and returns 0 without the
                // countdown below, so frame 0 keeps its full duration.
                c.V0 = 0xFF;

                mem.WriteU8(c.A3 + 0x13, 0);
                mem.WriteU8(c.A3 + 0x1F, 0);
                c.V0 = mem.ReadU8(c.T0);
                mem.WriteU8(c.A3 + 0x1F, (byte)c.V0);
                c.V0 = 0;
                c.A1 = mem.ReadU8(c.T0 + 0x4);
                c.A0 = mem.ReadU8(c.T0 + 0x1);
                c.A2 = mem.ReadU8(c.T0 + 0x3);
                c.V1 = mem.ReadU8(c.T0 + 0x2);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                // The second halfword passes through the stack scratch to split it into bytes:
                // +0xC = base, +0x18 = base + low byte, +0x24 = base + high byte * 256, +0x30 =
                // base + whole value. Base 0x10 with 0x0408 gives 0x10, 0x18, 0x410 and 0x418.
                mem.WriteU16(c.SP, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16(c.A3 + 0xC, (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP);
                c.A1 = mem.ReadU8(c.A3 + 0x13);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 0x18, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.SP + 1);
                c.A1 = c.A1 + 1;
                mem.WriteU16(c.A3 + 0x30, (ushort)c.A2);
                mem.WriteU8(c.A3 + 0x13, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 0x24, (ushort)c.A0);
                c.SP += 8;
                return;
            }

            c.V0 = 0xFF;
            if (c.V1 != c.V0)
            {
                c.A2 = 0x80;
            }
            else
            {
                c.A2 = 0x80;
                c.V0 = 0;
                c.SP += 8;
                return;
            }
            // A normal load uses the same layout from the current frame and raises the index by
            // one. A2 = 0x80 makes the final result 0x81.
            c.V0 = mem.ReadU8(c.A1);
            c.A1 = c.A1 + 1;
            mem.WriteU8(c.A3 + 0x1F, (byte)c.V0);
            c.V1 = mem.ReadU8(c.A1);
            c.A0 = mem.ReadU8(c.A1 + 1);
            c.A1 = c.A1 + 2;
            c.V0 = mem.ReadU8(c.A1 + 1);
            c.A1 = mem.ReadU8(c.A1);
            c.V0 = c.V0 << 8;
            c.A1 = c.A1 + c.V0;
            c.A0 = c.A0 << 8;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.SP, (ushort)c.A1);
            c.A1 = c.V1 + c.A1;
            mem.WriteU16(c.A3 + 0xC, (ushort)c.V1);
            c.V0 = mem.ReadU8(c.SP);
            c.A0 = mem.ReadU8(c.A3 + 0x13);
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A3 + 0x18, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.SP + 1);
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.A3 + 0x30, (ushort)c.A1);
            mem.WriteU8(c.A3 + 0x13, (byte)c.A0);
            c.V0 = c.V0 << 8;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A3 + 0x24, (ushort)c.V1);
        }

        // The duration is decremented here even for a freshly loaded frame. A frame with duration
        // 3 therefore lasts this call plus two countdown calls before the next load.
        c.V0 = c.A2 | 0x1;
        c.V1 = mem.ReadU8(c.A3 + 0x1F);
        c.V0 = c.V0 & 0xFF;
        c.V1 = c.V1 - 1;
        mem.WriteU8(c.A3 + 0x1F, (byte)c.V1);
        c.SP += 8;
    }
}
