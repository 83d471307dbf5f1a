/*
 * CD-ROM helper routines that work on an emulated MIPS register context: arguments arrive in A0 to
 * A3 and in stack slots of c, results leave in V0, and memory is reached by casting m to PSMemory.
 * Many entry points only forward to LibCd. The others read and write words at fixed offsets from
 * one base address: a swapped setting word, pointer tables indexed by a code byte, and a word that
 * the retry loop in func_8001960C clears during each attempt and restores on exit. CdIntToPos and
 * CdPosToInt convert between a plain integer and a three-byte BCD minute, second and frame
 * position.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Builds a 24-byte stack frame and keeps RA at SP+16 across the call. It passes
        /// DeliverEvent A0 = 4026531840 with the low bits 3 ORed in, and A1 = 64. Adding the same
        /// 24 bytes back leaves SP unchanged on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void def_cbread(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 4026531840u;
            c.A0 = c.A0 | 3u;
            c.A1 = 64u;
            // RA is loaded with a fixed return address before each outgoing call, as a
            // jump-and-link would do. The real return address was saved above and is reloaded
            // after the call.
            c.RA = 2147587076u;
            DeliverEvent(c, m);
            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Puts 176 in T2 and 7 in T1, then hands control to Dispatcher.Call keyed by T2. T1 and
        /// the A0 and A1 values set by the caller reach the callee only through the shared context
        /// c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeliverEvent(CpuContext c, IMemory m)
        {
            c.T2 = 176u;
            c.T1 = 7u;
            Dispatcher.Call(c, m, (uint)(c.T2));
        }

        /// <summary>
        /// This method and the other one-line members below pass c and m unchanged to the LibCd
        /// routine of the same name. Arguments and results therefore travel only through the
        /// register context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdStatus(CpuContext c, IMemory m)
        {
            LibCd.CdStatus(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdMode(CpuContext c, IMemory m)
        {
            LibCd.CdMode(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdLastCom(CpuContext c, IMemory m)
        {
            LibCd.CdLastCom(c, m);
        }

        /// <summary>
        /// Returns in V0 the address base+10944, not the word stored there. Callers read the value
        /// through the pointer themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdLastPos(CpuContext c, IMemory m)
        {
            c.V0 = 2147680256u;
            c.V0 = c.V0 + 10944u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdReset(CpuContext c, IMemory m)
        {
            LibCd.CdReset(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdFlush(CpuContext c, IMemory m)
        {
            LibCd.CdFlush(c, m);
        }

        /// <summary>
        /// Swaps one word at base+10928: V0 receives the previous value and A0 is stored as the new
        /// one. Passing V0 back in a second call restores the old setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdSetDebug(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = ram.ReadU32(c.V0 + 10928u);
            c.At = 2147680256u;
            ram.WriteU32(c.At + 10928u, c.A0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdComstr(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Only the low byte of A0 counts, so 0x103 behaves as 3. After masking, the signed
            // compare never sees a negative value.
            c.A0 = c.A0 & 255u;
            c.V0 = (uint)((int)(c.A0) < 28 ? 1 : 0);
            if (!(c.V0 != 0u))
            {
                c.V0 = c.A0 << 2;
            }
            else
            {
                // Codes 0 to 27 index a 28-word table at base+10952. For example, code 3 reads the
                // word at base+10952+12.
                c.V0 = c.A0 << 2;
                c.At = 2147680256u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32(c.At + 10952u);
                return;
            }
            // Every code from 28 to 255 returns the same fixed address, 2147549184+1376, instead
            // of a table entry.
            c.V0 = 2147549184u;
            c.V0 = c.V0 + 1376u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdIntstr(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Same lookup as CdComstr, but with a 7-entry table at base+11080. Masked codes 0 to 6
            // return a table word; code 2, for example, reads base+11088. Codes 7 to 255 return
            // the fixed address that CdComstr also uses.
            c.A0 = c.A0 & 255u;
            c.V0 = (uint)((int)(c.A0) < 7 ? 1 : 0);
            if (!(c.V0 != 0u))
            {
                c.V0 = c.A0 << 2;
            }
            else
            {
                c.V0 = c.A0 << 2;
                c.At = 2147680256u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32(c.At + 11080u);
                return;
            }
            c.V0 = 2147549184u;
            c.V0 = c.V0 + 1376u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdSync(CpuContext c, IMemory m)
        {
            LibCd.CdSync(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdReady(CpuContext c, IMemory m)
        {
            LibCd.CdReady(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdSyncCallback(CpuContext c, IMemory m)
        {
            LibCd.CdSyncCallback(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdReadyCallback(CpuContext c, IMemory m)
        {
            LibCd.CdReadyCallback(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdControl(CpuContext c, IMemory m)
        {
            LibCd.CdControl(c, m);
        }

        /// <summary>
        /// Retry loop around CD_cw. On entry SP must already point at a 56-byte frame whose slots
        /// 16 to 32 hold the caller's S0 to S4. The routine adds S5 to S7 and RA at slots 36 to 48,
        /// then pops all 56 bytes on exit. S0 is the retry budget, S1 and S2 are arguments, S3
        /// selects a table slot, and the low byte of S4 is the first argument of the main call. V0
        /// returns 1 when the main call yields 0, and 0 when the budget runs out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001960C(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.V1 = 2147680256u;
            c.V1 = c.V1 + 10788u;
            ram.WriteU32(c.SP + 36u, c.S5);
            // The word at base+10916 is read once here and cleared at the start of each attempt.
            // It is put back before the main CD_cw call and on the give-up path, so every exit
            // leaves it as it was on entry.
            c.S5 = 2147680256u;
            c.S5 = ram.ReadU32(c.S5 + 10916u);
            c.V0 = c.S3 << 2;
            ram.WriteU32(c.SP + 40u, c.S6);
            // S6 points at word S3 of a table at base+10788; for example, S3 = 2 gives base+10796.
            // A zero word in that slot skips the pre-call with code 2.
            c.S6 = c.V0 + c.V1;
            ram.WriteU32(c.SP + 44u, c.S7);
            c.S7 = 0u;
            ram.WriteU32(c.SP + 48u, c.RA);
L0:
            Interrupts.Poll(c, m);
            c.At = 2147680256u;
            ram.WriteU32(c.At + 10916u, 0u);
            c.V0 = 1u;
            // Unless S3 is 1, a set 0x10 bit in the byte at base+10932 triggers an extra CD_cw(1,
            // 0, 0, 0) call, and its result is ignored.
            if (!(c.S3 == c.V0))
            {
                c.V0 = 2147680256u;
                c.V0 = ram.ReadU8(c.V0 + 10932u);
                c.V0 = c.V0 & 16u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1u;
                }
                else
                {
                    c.A0 = 1u;
                    c.A1 = 0u;
                    c.A2 = 0u;
                    c.A3 = 0u;
                    c.RA = 2147587700u;
                    CD_cw(c, m);
                }
            }
            // When S1 and the table word are both nonzero, CD_cw(2, S1, S2, 0) runs first. A
            // nonzero result counts as a failed attempt, and the main call is skipped.
            if (!(c.S1 == 0u))
            {
                c.V0 = ram.ReadU32(c.S6);
                if (c.V0 == 0u)
                {
                    c.A0 = 2u;
                    goto L2;
                }
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.A3 = 0u;
                c.RA = 2147587740u;
                CD_cw(c, m);
                if (!(c.V0 == 0u))
                {
                    goto L3;
                }
            }
L2:
            c.At = 2147680256u;
            ram.WriteU32(c.At + 10916u, c.S5);
            c.A0 = c.S4 & 255u;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.A3 = 0u;
            c.RA = 2147587776u;
            CD_cw(c, m);
            // A zero result means success. V0 becomes S7+1, which is 1 because S7 stays 0 on this
            // path.
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)(c.S7) + 1);
                goto L4;
            }
            c.V0 = (uint)((int)(c.S7) + 1);
L3:
            c.S0 = (uint)((int)(c.S0) - 1);
            c.V0 = uint.MaxValue;
            if (!(c.S0 != c.V0))
            {
                goto L5;
            }
            goto L0;
L5:
            c.At = 2147680256u;
            ram.WriteU32(c.At + 10916u, c.S5);
            // Setting S7 to -1 makes the shared S7+1 expression yield 0, the failure result.
            c.S7 = uint.MaxValue;
            c.V0 = (uint)((int)(c.S7) + 1);
L4:
            c.RA = ram.ReadU32(c.SP + 48u);
            c.S7 = ram.ReadU32(c.SP + 44u);
            c.S6 = ram.ReadU32(c.SP + 40u);
            c.S5 = ram.ReadU32(c.SP + 36u);
            c.S4 = ram.ReadU32(c.SP + 32u);
            c.S3 = ram.ReadU32(c.SP + 28u);
            c.S2 = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 56u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdControlF(CpuContext c, IMemory m)
        {
            LibCd.CdControlF(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdControlB(CpuContext c, IMemory m)
        {
            LibCd.CdControlB(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdMix(CpuContext c, IMemory m)
        {
            LibCd.CdMix(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdGetSector(CpuContext c, IMemory m)
        {
            LibCd.CdGetSector(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdDataCallback(CpuContext c, IMemory m)
        {
            LibCd.CdDataCallback(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdDataSync(CpuContext c, IMemory m)
        {
            LibCd.CdDataSync(c, m);
        }

        /// <summary>
        /// Converts the integer in A0 into three BCD bytes written at A1, with minutes at offset 0,
        /// seconds at 1 and frames at 2, and returns A1 in V0. The value is first raised by 150,
        /// then split by 75 and by 60, and each part x is stored as (x/10)&lt;&lt;4 plus x%10.
        /// Example: A0 = 1000 gives 1150, which is 15 remainder 25; 15 seconds is 0 minutes 15
        /// seconds, so the bytes are 0x00, 0x15, 0x25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdIntToPos(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.V1 = 458096640u;
            c.V1 = c.V1 | 33205u;
            c.A0 = c.A0 + 150u;
            // The high half of this product, shifted right by 3 and corrected by the sign bit,
            // gives A0/75 in A2. A0 then keeps the remainder by subtracting A2*75, built as
            // (A2*5)*16 - (A2*5).
            long temp_s0 = (long)(int)(c.A0) * (long)(int)(c.V1);
            c.LO = (uint)temp_s0;
            c.HI = (uint)(temp_s0 >> 32);
            c.V0 = c.A1;
            c.A3 = 1717960704u;
            c.A3 = c.A3 | 26215u;
            c.V1 = (uint)((int)(c.A0) >> 31);
            c.A2 = c.HI;
            c.A2 = (uint)((int)(c.A2) >> 3);
            c.A2 = c.A2 - c.V1;
            c.A1 = c.A2 << 2;
            c.A1 = c.A1 + c.A2;
            c.V1 = c.A1 << 4;
            c.V1 = c.V1 - c.A1;
            c.A0 = c.A0 - c.V1;
            // The constant in A3 divides by 10 through HI>>2 with the same sign correction. It is
            // reused for every tens digit below.
            long temp_t1 = (long)(int)(c.A0) * (long)(int)(c.A3);
            c.LO = (uint)temp_t1;
            c.HI = (uint)(temp_t1 >> 32);
            c.T0 = c.HI;
            c.V1 = 2290614272u;
            c.V1 = c.V1 | 34953u;
            // This product, added back to A2 and shifted right by 5, gives T1 = A2/60, the
            // minutes. A2 keeps A2 - T1*60, the seconds, where T1*60 is computed as (T1*16 -
            // T1)*4.
            long temp_t3 = (long)(int)(c.A2) * (long)(int)(c.V1);
            c.LO = (uint)temp_t3;
            c.HI = (uint)(temp_t3 >> 32);
            c.V1 = (uint)((int)(c.A2) >> 31);
            c.T1 = c.HI;
            c.T1 = c.T1 + c.A2;
            c.T1 = (uint)((int)(c.T1) >> 5);
            c.T1 = c.T1 - c.V1;
            c.V1 = c.T1 << 4;
            c.V1 = c.V1 - c.T1;
            c.V1 = c.V1 << 2;
            c.A2 = c.A2 - c.V1;
            long temp_t5 = (long)(int)(c.A2) * (long)(int)(c.A3);
            c.LO = (uint)temp_t5;
            c.HI = (uint)(temp_t5 >> 32);
            c.T0 = (uint)((int)(c.T0) >> 2);
            c.V1 = (uint)((int)(c.A0) >> 31);
            // T0 now holds frames/10, and A3 = T0*16 plus frames%10 packs the frame count as BCD.
            c.T0 = c.T0 - c.V1;
            c.V1 = c.T0 << 2;
            c.V1 = c.V1 + c.T0;
            c.V1 = c.V1 << 1;
            c.A1 = c.HI;
            c.A0 = c.A0 - c.V1;
            c.V1 = (uint)((int)(c.A2) >> 31);
            long temp_t9 = (long)(int)(c.T1) * (long)(int)(c.A3);
            c.LO = (uint)temp_t9;
            c.HI = (uint)(temp_t9 >> 32);
            c.A3 = c.T0 << 4;
            c.A3 = c.A3 + c.A0;
            c.A1 = (uint)((int)(c.A1) >> 2);
            c.A1 = c.A1 - c.V1;
            c.A0 = c.A1 << 4;
            c.V1 = c.A1 << 2;
            c.V1 = c.V1 + c.A1;
            c.V1 = c.V1 << 1;
            c.A2 = c.A2 - c.V1;
            c.A0 = c.A0 + c.A2;
            ram.WriteU8(c.V0 + 1u, (byte)(c.A0));
            c.A0 = (uint)((int)(c.T1) >> 31);
            ram.WriteU8(c.V0 + 2u, (byte)(c.A3));
            c.V1 = c.HI;
            c.V1 = (uint)((int)(c.V1) >> 2);
            c.V1 = c.V1 - c.A0;
            c.A1 = c.V1 << 4;
            c.A0 = c.V1 << 2;
            c.A0 = c.A0 + c.V1;
            c.A0 = c.A0 << 1;
            c.T1 = c.T1 - c.A0;
            c.A1 = c.A1 + c.T1;
            ram.WriteU8(c.V0 + 0u, (byte)(c.A1));
        }

        /// <summary>
        /// Reverses CdIntToPos. Each BCD byte at A0 is decoded as high nibble*10 plus low nibble,
        /// and V0 returns (minutes*60 + seconds)*75 + frames - 150. Example: 0x00, 0x15, 0x25 gives
        /// 15*75 + 25 - 150 = 1000, and 0x00, 0x02, 0x00 gives 0. Nibbles above 9 are not rejected;
        /// they simply add into the total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CdPosToInt(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            c.V1 = ram.ReadU8(c.A0 + 0u);
            c.A2 = ram.ReadU8(c.A0 + 1u);
            c.A1 = c.V1 >> 4;
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 1;
            c.V1 = c.V1 & 15u;
            c.V0 = c.V0 + c.V1;
            // A1 becomes minutes*60, computed as (m*16 - m)*4.
            c.A1 = c.V0 << 4;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 2;
            c.V1 = c.A2 >> 4;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A2 = c.A2 & 15u;
            c.V0 = c.V0 + c.A2;
            c.A1 = c.A1 + c.V0;
            // The total seconds are scaled to frames as (s*5)*16 - (s*5), which is s*75.
            c.V1 = c.A1 << 2;
            c.V1 = c.V1 + c.A1;
            c.V0 = c.V1 << 4;
            c.A1 = ram.ReadU8(c.A0 + 2u);
            c.V0 = c.V0 - c.V1;
            c.A0 = c.A1 >> 4;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 1;
            c.A1 = c.A1 & 15u;
            c.V1 = c.V1 + c.A1;
            c.V0 = c.V0 + c.V1;
            // Subtracting 150 mirrors the addition in CdIntToPos. Positions below 00:02:00
            // therefore give a value that is negative when read as signed.
            c.V0 = c.V0 - 150u;
        }
    }
}
