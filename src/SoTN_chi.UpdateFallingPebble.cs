/*
 * Per-frame update routines for two entities whose state lives in emulated memory at the entity
 * base passed in A0. Each routine saves S0 and RA in a 24-byte stack frame, keeps the entity base
 * in S0, and branches on a step field in that entity. The demon switch shares a global byte flag
 * with itself, so once one instance sets it, later initialisations start in the already-switched
 * state.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateFallingPebble(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // Frame layout: S0 at SP+16 and RA at SP+20, restored in the same order at every exit.
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V1 = memory.ReadU8(c.S0 + 43);
            c.V0 = 1;
            // Step 1 initialises and then falls through to the step-2 motion in the same call; any
            // step other than 1 or 2 returns without changes.
            if (c.V1 != c.V0)
            {
                c.V0 = 2;
                if (c.V1 != c.V0) goto L0;
            }
            else
            {
                c.RA = 0x8019BD48;
                Random_chi(c, m);
                // Random result masked to 0 or 1, plus 1, so both bytes at +12 and +13 get the
                // same value, 1 or 2.
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 + 1;
                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                memory.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = 96;
                memory.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = 128;
                memory.WriteU8(c.S0 + 5, (byte)c.V0);
                c.V0 = 48;
                memory.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V0 = 160;
                memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2;
                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.RA = 0x8019BD84;
                Random_chi(c, m);
                // Countdown at +31 starts in the range 16 to 47.
                c.V0 = c.V0 & 31;
                c.V0 = c.V0 + 16;
                memory.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 2;
                memory.WriteU8(c.S0 + 43, (byte)c.V0);
            }
            c.V0 = memory.ReadU16(c.S0 + 10);
            c.V1 = memory.ReadU8(c.S0 + 31);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 - 1;
            memory.WriteU16(c.S0 + 10, (ushort)c.V0);
            // Shift left then arithmetic shift right sign-extends the 16-bit position before it is
            // added to the signed global halfword.
            c.V0 = c.V0 << 16;
            c.A0 = 0x80070000;
            c.A0 = (uint)(short)memory.ReadU16(c.A0 + 12434);
            c.V0 = (uint)((int)c.V0 >> 16);
            // The stored countdown wraps from 0 to 255, so only a stored value of 1 reaches zero
            // here.
            memory.WriteU8(c.S0 + 31, (byte)c.V1);
            c.V1 = c.V1 & 0xFF;
            if (c.V1 == 0) {
                c.V0 = c.A0 + c.V0;
            }
            else
            {
                c.V0 = c.A0 + c.V0;
                // Stops when the sum reaches 161 or more: position 120 plus a global of 40 gives
                // 162, which ends the fall, while 100 plus 40 gives 140 and continues.
                c.V0 = (uint)(((int)c.V0 < 161) ? 1 : 0);
                if (c.V0 != 0) goto L0;
            }
            // Reached when the countdown hits zero or the limit is passed: +50 becomes 8 and the
            // step resets to 0.
            c.V0 = 8;
            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
            memory.WriteU8(c.S0 + 43, (byte)0);
            L0:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDemonSwitch(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V1 = memory.ReadU16(c.S0 + 44);
            // Step 0 initialises and then continues into the step-1 check in the same call; steps
            // other than 0 or 1 return at once.
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0) goto L1;
                goto L0;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1660;
            c.RA = 0x8019BE38;
            InitializeEntity_chi(c, m);
            c.V1 = 3;
            c.V0 = 32767;
            memory.WriteU16(c.S0 + 62, (ushort)c.V0);
            c.V0 = 6;
            memory.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = 8;
            memory.WriteU16(c.S0 + 86, (ushort)c.V1);
            memory.WriteU16(c.S0 + 60, (ushort)c.V1);
            memory.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU8(c.V0 - 16836);
            // If the shared flag is already set, +86 is overwritten from 3 to 4.
            if (c.V0 == 0) {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            L0:
            c.V1 = memory.ReadU16(c.S0 + 68);
            c.V0 = 7;
            // Only when the halfword at +68 equals 7 does the switch fire: it calls two routines
            // through pointers read from globals, with arguments 1600 and 80.
            if (c.V1 == c.V0) {
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14372);
                c.A0 = 1600;
                c.RA = 0x8019BE98;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80040000;
                c.V1 = memory.ReadU32(c.V1 - 14228);
                c.V0 = 1;
                c.At = 0x80040000;
                // Setting the shared flag between the two calls makes later step-0 initialisations
                // take the value-4 branch.
                memory.WriteU8(c.At - 16836, (byte)c.V0);
                c.A0 = 80;
                c.RA = 0x8019BEB4;
                Dispatcher.Call(c, m, c.V1);
                c.V0 = memory.ReadU16(c.S0 + 44);
                c.V1 = 4;
                memory.WriteU16(c.S0 + 86, (ushort)c.V1);
                // Advancing the step to 2 stops further checks.
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            L1:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
