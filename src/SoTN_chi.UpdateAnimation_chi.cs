/*
 * Steps a frame animation for the record in A1 through a table in A0 of 5-byte entries: a duration
 * byte, a 16-bit base, and two offset bytes. The record's byte at 19 indexes the table and its
 * byte at 31 counts down the current frame. V0 is 0x81 when a new entry loads, 1 while a frame is
 * still counting, and 0 at a 0xFF entry or on restart.
 */
#nullable disable

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8(c.A3 + 19);
            c.A2 = 0;
            // The entry offset is the index times 5, truncated to a byte, so index 52 gives 260 &
            // 0xFF = 4.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)(byte)c.V1;
            c.V0 = mem.ReadU8(c.A3 + 31);
            if (c.V0 != 0)
            {
                c.A1 = c.T0 + c.V1;
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = mem.ReadU8(c.A1);
                if (c.V1 == 0)
                {
                    c.V0 = 0xFF;
                }
                else
                {
                    c.V0 = 0xFF;
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 0x80;
                    }
                    else
                    {
                        // A duration of 0xFF holds the animation: nothing advances, so each later
                        // call comes back here and returns 0.
                        c.A2 = 0x80;
                        c.V0 = 0;
                        goto L_1;
                    }
                    // Bytes 1–2 form the base and bytes 3–4 a pair, low byte first. With base
                    // 0x1020 and bytes 0x10 and 0x08, the record gets 0x1020 at 12, 0x1030 at 24,
                    // 0x1820 at 36 and 0x1830 at 48.
                    c.V0 = mem.ReadU8(c.A1);
                    c.A1 = c.A1 + 1;
                    mem.WriteU8(c.A3 + 31, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A1);
                    c.A0 = mem.ReadU8(c.A1 + 1);
                    c.A1 = c.A1 + 2;
                    c.V0 = mem.ReadU8(c.A1 + 1);
                    c.A1 = mem.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.SP + 0, (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    mem.WriteU16(c.A3 + 12, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 0);
                    c.A0 = mem.ReadU8(c.A3 + 19);
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 24, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 1);
                    c.A0 = c.A0 + 1;
                    mem.WriteU16(c.A3 + 48, (ushort)c.A1);
                    mem.WriteU8(c.A3 + 19, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 36, (ushort)c.V1);
                    goto L_0;
                }
                // A duration of 0 restarts from entry 0. The timer takes entry 0's duration
                // without the decrement below, and the index ends at 1.
                mem.WriteU8(c.A3 + 19, 0);
                mem.WriteU8(c.A3 + 31, 0);
                c.V0 = mem.ReadU8(c.T0);
                mem.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V0 = 0;
                c.A1 = mem.ReadU8(c.T0 + 4);
                c.A0 = mem.ReadU8(c.T0 + 1);
                c.A2 = mem.ReadU8(c.T0 + 3);
                c.V1 = mem.ReadU8(c.T0 + 2);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.SP + 0, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16(c.A3 + 12, (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP + 0);
                c.A1 = mem.ReadU8(c.A3 + 19);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 24, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.SP + 1);
                c.A1 = c.A1 + 1;
                mem.WriteU16(c.A3 + 48, (ushort)c.A2);
                mem.WriteU8(c.A3 + 19, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 36, (ushort)c.A0);
                goto L_1;
            }
        L_0:
            c.V0 = c.A2 | 1;
            c.V1 = mem.ReadU8(c.A3 + 31);
            c.V0 = (uint)(byte)c.V0;
            c.V1 = c.V1 - 1;
            mem.WriteU8(c.A3 + 31, (byte)c.V1);
        L_1:
            c.SP = c.SP + 8;
            return;
        }
    }
}
