/*
 * Two routines drive an emulated CPU context: registers live in CpuContext and all loads, stores
 * and the stack go through PSMemory. Each non-trivial routine lowers SP on entry, saves the
 * registers it uses and RA there, and restores them before returning. BO6_DebugInputWait spins on
 * PadRead, polling interrupts and calling BO6_DebugShowWaitInfo on every pass.
 * BO6_RicCheckHolyWaterCollision tests a point, offset from an object found through the pointer at
 * 0x8006C3B8, against fixed limits. It may call a routine through the pointer at 0x8003C7BC, then
 * rewrite that object's halfword at offset 6 and return a result in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Waits until PadRead(0) returns zero, then until it returns nonzero. The caller's A0 is
        /// kept in S0 and passed to BO6_DebugShowWaitInfo on every pass of both loops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_DebugInputWait(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory) m;
            c.SP = c.SP - 24;
            r.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            r.WriteU32(c.SP + 20, c.RA);

            while (true)
            {
                // Polling before each read lets pending interrupts run while the loop spins.
                Interrupts.Poll(c, m);
                c.A0 = 0;
                c.RA = 0x801C30C0;
                SoTN_main.PadRead(c, m);

                if ((int) c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.S0;
                c.RA = 0x801C30D0;
                SoTN_bo6.BO6_DebugShowWaitInfo(c, m);
            }

            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0;
                c.RA = 0x801C30E0;
                SoTN_main.PadRead(c, m);

                if ((int) c.V0 != 0)
                {
                    break;
                }
                c.A0 = c.S0;
                c.RA = 0x801C30F0;
                SoTN_bo6.BO6_DebugShowWaitInfo(c, m);
            }
            // Restores S0 and RA from the frame in reverse of the entry saves, so the caller's S0
            // survives.
            c.RA = r.ReadU32(c.SP + 20);
            c.S0 = r.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;

        }

        /// <summary>
        /// Returns 1 after clamping at the 212 limit, 0 when nothing applies, and otherwise a value
        /// based on flag halfwords from the probe routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicCheckHolyWaterCollision(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory) m;
            c.SP = c.SP - 128;
            r.WriteU32(c.SP + 116, c.S3);
            c.A3 = 0x80070000;
            c.A3 = r.ReadU32(c.A3 - 0x3C48);
            c.V1 = (uint) ((int) c.A1 << 16);
            r.WriteU32(c.SP + 120, c.RA);
            r.WriteU32(c.SP + 112, c.S2);
            r.WriteU32(c.SP + 108, c.S1);
            r.WriteU32(c.SP + 104, c.S0);
            c.V0 = r.ReadU32(c.A3);
            // The shift pair sign-extends the low 16 bits of A1, so 0xFFFF becomes -1.
            c.V1 = (uint) ((int) c.V1 >> 16);
            c.V0 = c.V1 + c.V0;
            // A negative sum skips the probes and goes straight to the 212 check at offset 6.
            if ((int) c.V0 < 0)
            {
                c.S3 = c.A0;
            }
            else
            {
                c.S3 = c.A0;
                c.V0 = (uint) (short) r.ReadU16(c.A3 + 2);
                c.A0 = c.V0;
                c.V0 = c.V0 + c.V1;
                // Take the probe path when the halfword at offset 2 plus the A1 offset is at most
                // 256. For example, 200 + 50 = 250 qualifies, while 200 + 60 = 260 falls through
                // to the 212 check.
                c.V0 = ((int) c.V0) < 0x101 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.S1 = c.A1 + c.A0;
                    goto skip_4;
                }
                c.S1 = c.A1 + c.A0;
            }
            c.V1 = (uint) (short) r.ReadU16(c.A3 + 6);
            c.V0 = (uint) ((int) c.S3 << 16);
            c.V0 = (uint)((int) c.V0 >> 16);
            c.V1 = c.V1 + c.V0;
            // Worked case: offset-6 value 200 with S3 = 20 gives 220, not below 212. The code
            // stores 212 - 20 = 192 and returns 1; below 212 it returns 0.
            c.V1 = ((int)c.V1 < 212) ? 1u : 0u;
            if (c.V1 == 1)
            {
                c.V0 = 0xD4;
                goto skip_5;
            }
            c.V0 = 0xD4;
            c.V0 = c.V0 - c.S3;
            r.WriteU16(c.A3 + 6, (ushort) c.V0);
            c.V0 = 1;
            goto after_7;
            skip_4:;
            c.S1 = (uint) ((int) c.S1 << 16);
            c.S1 = (uint) ((int) c.S1 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16;
            c.S0 = r.ReadU16(c.A3 + 6);
            c.A3 = 0;
            c.S2 = 0x80040000;
            c.S2 = c.S2 - 0x3844;
            c.V0 = r.ReadU32(c.S2);
            c.S0 = c.S3 + c.S0;
            c.A1 = (uint) ((int) c.S0 << 16);
            c.A1 = (uint) ((int) c.A1 >> 16);
            c.RA = 0x801C31C0;
            // The first probe fills a buffer at SP+16; its first halfword gives the flags and the
            // halfword at SP+40 adjusts the second probe.
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.A2 = c.SP + 56;
            c.V0 = r.ReadU16(c.SP + 40);
            c.A3 = 0;
            c.V0 = c.V0 - 1;
            // The second probe uses the same X, with Y moved by the SP+40 value minus 1, and
            // writes to SP+56.
            c.S0 = c.S0 + c.V0;
            c.S0 = (uint) ((int) c.S0 << 16);
            c.A1 = (uint) ((int) c.S0 >> 16);
            c.S0 = r.ReadU16(c.SP + 16);
            c.V0 = r.ReadU32(c.S2);
            c.S0 = c.S0 & 0xF801;
            c.RA = 0x801C31F4;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = (uint) ((int) c.S0 << 16);
            // A1 carried call arguments, so the object pointer is read from memory again.
            c.A1 = 0x80070000;
            c.A1 = r.ReadU32(c.A1 - 0x3C48);
            c.V1 = r.ReadU16(c.SP + 40);
            c.V0 = r.ReadU16(c.A1 + 6);
            c.S0 = (uint) ((int) c.S0 >> 16);
            c.V0 = c.V0 + c.V1;
            c.A0 = c.S3 + c.V0;
            c.V1 = c.S0 & 0x8801;
            c.V0 = 1;
            // Continue at the second probe's flags only when the first probe's flags masked with
            // 0x8801 equal 1 or 0x801.
            if (c.V1 == c.V0)
            {
                c.A3 = c.A0;
            }
            else
            {
                c.A3 = c.A0;
                c.V0 = 0x801;
                if (c.V1 != c.V0)
                {
                    c.V1 = c.S0 & 0x8001;
                    goto skip_15;
                }
                c.V1 = c.S0 & 0x8001;
            }
            c.V0 = r.ReadU16(c.SP + 56);
            c.A2 = c.V0 & 0xF001;
            c.V0 = c.V0 & 1;
            // With bit 0 clear in the second flags, the object's offset-6 halfword is set to A3
            // and the routine returns 1.
            if (c.V0 != 0)
            {
                c.V1 = 0x8001;
            }
            else
            {
                c.V1 = 0x8001;
                r.WriteU16(c.A1 + 6, (ushort) c.A3);
                c.V0 = 1;
                goto after_7;
            }
            c.V0 = r.ReadU32(c.SP + 56);
            c.V0 = c.V0 & 0x8001;
            if (c.V0 != c.V1)
            {
                c.V0 = 0;
                goto after_7;
            }
            c.V0 = 0;
            // V0 ends as the second flags masked with 0xF001 and sign-extended, not the 0 set just
            // above.
            c.V0 = (uint) ((int) c.A2 << 16);
            c.V1 = r.ReadU16(c.SP + 80);
            c.V0 = (uint)((int) c.V0 >> 16);
            c.V1 = c.V1 - 1;
            c.V1 = c.A0 + c.V1;
            r.WriteU16(c.A1 + 6, (ushort) c.V1);
            goto after_7;
            skip_15:;
            c.V0 = 0x8001;
            // If the first flags hold 0x8001, offset 6 is set to A3 and the masked first flags are
            // returned; otherwise the result is 0.
            if (c.V1 == c.V0)
            {
                c.V0 = c.S0 & 0xF001;
                goto skip_19;
            }
            c.V0 = c.S0 & 0xF001;
            skip_5:;
            c.V0 = 0;
            goto after_7;
            skip_19:;
            r.WriteU16(c.A1 + 6, (ushort) c.A3);
            after_7:;
            c.RA = r.ReadU32(c.SP + 120);
            c.S3 = r.ReadU32(c.SP + 116);
            c.S2 = r.ReadU32(c.SP + 112);
            c.S1 = r.ReadU32(c.SP + 108);
            c.S0 = r.ReadU32(c.SP + 104);
            c.SP = c.SP + 128;
        }

        /// <summary>
        /// Sets the result register V0 to 0 and does nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8016840C_bo6(CpuContext c, IMemory m)
        {
            c.V0 = 0;
        }
    }
}
