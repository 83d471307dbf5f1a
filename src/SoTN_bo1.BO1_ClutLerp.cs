/*
 * These routines run on a shared CpuContext register set and PSMemory. Arguments arrive in A0–A3,
 * and BO1_ClutLerp also reads one from the caller's stack. Each routine that calls others lowers
 * SP, saves RA and any S registers it uses, and restores them before returning. Nine of the ten
 * work on the object whose address is stored at 0x80070000 - 15432, and most collect routines end
 * by passing it to DestroyEntity_bo1. Counters at 0x80090000 offsets get amounts added and are
 * then capped, and outside routines are reached through Dispatcher.Call after RA is set, using
 * either an address read near 0x80040000 or a fixed one. BO1_ClutLerp stands apart: it blends two
 * 16-entry color rows over several steps, uploads each step with LoadImage and records the GetClut
 * results.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Blends two 16-colour rows step by step and uploads each blend. A1 and A2 pick 32-byte
        /// rows in the table at 0x80070000 - 13364, and A3 is the step count. A0 points at two
        /// halfwords used as x and base y. The halfword in the caller's SP+16 slot is the first
        /// index written in the halfword table at 0x80040000 - 16124. Step k runs from 0 to A3-1
        /// with weight k·4096/A3, so step 0 reproduces the A1 row's colour fields and no step fully
        /// reaches the A2 row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_ClutLerp(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Frame layout: SP+16..SP+47 holds the 16 blended halfwords, SP+48..SP+55 holds the x,
            // y, width and height halfwords passed to LoadImage, and SP+64..SP+95 keeps the saved
            // registers.
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S5);
            // SP has already been lowered by 96, so SP+112 is the caller's SP+16 slot.
            c.S5 = mem.ReadU16(c.SP + 112u);
            mem.WriteU32(c.SP + 72u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u;
            mem.WriteU32(c.SP + 92u, c.RA);
            mem.WriteU32(c.SP + 88u, c.S6);
            mem.WriteU32(c.SP + 80u, c.S4);
            mem.WriteU32(c.SP + 76u, c.S3);
            mem.WriteU32(c.SP + 68u, c.S1);
            c.V1 = mem.ReadU16(c.S2);
            // The rectangle at SP+48 is one row of 16 entries: width 16 at SP+52 and height 1 at
            // SP+54. x is stored from [A0], and y is rewritten on every step.
            c.V0 = 16u;
            mem.WriteU16(c.SP + 52u, (ushort)c.V0);
            c.V0 = 1u;
            c.S1 = c.A3;
            // Only the low 16 bits of each row index count, and shifting by 5 turns the index into
            // a byte offset in steps of 32, the size of 16 halfword colours. Example: index 3
            // gives offset 96 from 0x80070000 - 13364.
            c.A1 = c.A1 & 65535u;
            c.A1 = c.A1 << 5;
            mem.WriteU16(c.SP + 54u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = c.V0 - 13364u;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // A step count of zero or below skips all blending, uploads and table writes; only the
            // x halfword is stored.
            if ((int)c.S1 <= 0)
            {
                mem.WriteU16(c.SP + 48u, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.SP + 48u, (ushort)c.V1);
                c.S6 = 4096u;
                // V0 holds k·4096 for the division below and is recomputed at the end of the loop
                // for the next k.
                c.V0 = c.S0 << 12;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Signed divide of k·4096 by the step count. The zero divisor and the
                    // 0x80000000 / -1 case are kept out of the C# division, which would throw, and
                    // go to Bios.Break below instead. Example: 4 steps give weights 0, 1024, 2048
                    // and 3072.
                    if (c.S1 != 0)
                    {
                        if (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu)
                        {
                            c.LO = 0x80000000u;
                            c.HI = 0u;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFFu;
                    if (c.S1 != c.At)
                    {
                        c.At = 0x80000000u;
                    }
                    else
                    {
                        c.At = 0x80000000u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    // T5 weights the A2 row and T6 = 4096 - T5 weights the A1 row, so each weight
                    // pair sums to 4096 and a shift by 12 scales the sum back down. T2 walks the
                    // A1 row and T3 walks the A2 row, two bytes per entry.
                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Each entry splits into 5-bit fields at bits 0, 5 and 10, and each field
                        // becomes (from·T6 + to·T5) >> 12. Example: from 31, to 0, T5 1024 gives
                        // (31·3072) >> 12 = 95232 >> 12 = 23. Products stay small because fields
                        // are at most 31 and weights at most 4096.
                        c.A1 = mem.ReadU16(c.T2);
                        c.V0 = c.A1 & 31u;
                        long redFrom = (long)((int)c.V0) * ((int)c.T6);
                        c.LO = (uint)redFrom;
                        c.HI = (uint)(redFrom >> 32);
                        c.T0 = mem.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        long redTo = (long)((int)c.V0) * ((int)c.T5);
                        c.LO = (uint)redTo;
                        c.HI = (uint)(redTo >> 32);
                        c.A0 = mem.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        long greenFrom = (long)((int)c.V0) * ((int)c.T6);
                        c.LO = (uint)greenFrom;
                        c.HI = (uint)(greenFrom >> 32);
                        c.V1 = mem.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        long greenTo = (long)((int)c.V0) * ((int)c.T5);
                        c.LO = (uint)greenTo;
                        c.HI = (uint)(greenTo >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        long blueFrom = (long)((int)c.A0) * ((int)c.T6);
                        c.LO = (uint)blueFrom;
                        c.HI = (uint)(blueFrom >> 32);
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // Bit 15 is not blended: the result has it set if either source entry
                        // does.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        long blueTo = (long)((int)c.V1) * ((int)c.T5);
                        c.LO = (uint)blueTo;
                        c.HI = (uint)(blueTo >> 32);
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // V1 is taken from T4 before the increment, so it addresses entry T4 of
                        // the SP+16 buffer. The store happens inside the loop, or just after the
                        // break for entry 15, so all 16 entries are written.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = ((int)c.T4 < 16) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        mem.WriteU16(c.V1, (ushort)c.A1);
                    }
                    mem.WriteU16(c.V1, (ushort)c.A1);
                    c.A0 = c.SP + 48u;
                    // y for step k is the second halfword at A0 plus k, so each step fills its own
                    // row while x stays fixed.
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    mem.WriteU16(c.SP + 50u, (ushort)c.V0);
                    c.RA = 0x801AC0ACu;
                    // LoadImage gets the rectangle at SP+48 in A0 and the blended buffer at SP+16
                    // in A1.
                    SoTN_main.LoadImage(c, m);
                    // x and y are re-read sign-extended from the stack as GetClut's arguments,
                    // because the argument registers are not kept across LoadImage.
                    c.A0 = (uint)((int)(short)mem.ReadU16(c.SP + 48u));
                    c.A1 = (uint)((int)(short)mem.ReadU16(c.SP + 50u));
                    c.RA = 0x801AC0BCu;
                    SoTN_main.GetClut(c, m);
                    // The GetClut result in V0 goes to halfword slot S5 + k of the table at
                    // 0x80040000 - 16124. Example: S5 = 10 and k = 2 write at 0x80040000 + 24 -
                    // 16124.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80040000u;
                    c.At = c.At + c.V1;
                    mem.WriteU16(c.At - 16124u, (ushort)c.V0);
                    c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // Restores RA and S0–S6 and releases the 96 bytes, so callers see their S registers
            // unchanged.
            c.RA = mem.ReadU32(c.SP + 92u);
            c.S6 = mem.ReadU32(c.SP + 88u);
            c.S5 = mem.ReadU32(c.SP + 84u);
            c.S4 = mem.ReadU32(c.SP + 80u);
            c.S3 = mem.ReadU32(c.SP + 76u);
            c.S2 = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// Reads the signed halfwords at +2 (x) and +6 (y) of the object at 0x80070000 - 15432,
        /// each measured from 128, and then calls the function stored at 0x80040000 - 14248. That
        /// call gets A0 as the low 16 bits of its own A0 sign-extended, A1 as 127 minus half a
        /// distance, and A2 as a signed side value from -8 to 8. When the computed A1 is zero or
        /// below, nothing is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_PlaySfxPositional(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 2u));
            // A2 = (|x - 128| - 32) >> 5, clamped to 0..8, then given the sign of x - 128.
            // Example: x = 300 gives (172 - 32) >> 5 = 4; x = 100 gives (28 - 32) >> 5 = -1, which
            // is clamped to 0.
            c.A1 = c.V0 - 128u;
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 32u;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // The clamp tests the low 16 bits sign-extended, and that 16-bit value is what the
            // call finally receives.
            c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A2 = 8u;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0u;
            }
            if ((int)c.A1 < 0)
            {
                c.A2 = 0u - c.A2;
            }
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            // Distance is |x - 128| - 96 plus the amount by which |y - 128| exceeds 112, so
            // vertical offsets up to 112 add nothing.
            c.A1 = c.V0 - 96u;
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V1 + 6u));
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 112u;
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The low 16 bits of the distance, sign-extended and shifted by 17, give half the
            // distance, and a negative 16-bit distance counts as 0. Example: x = 300, y = 128
            // gives distance 76, half of that is 38, and A1 = 127 - 38 = 89.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127u;
            c.A1 = c.V1 - c.V0;
            // A distance of 254 or more makes A1 zero or negative, and then no call is made.
            if ((int)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801AC1F4u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// While the word at +12 of the object at 0x80070000 - 15432 is not negative, the signed
        /// halfword at +136 is added to the word at +132. The sum is copied to +8, and +136 is
        /// negated when the sum is exactly 65536 or -65536, so +132 swings between those bounds.
        /// After that, +12 grows by 8192 per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_PrizeDropFall(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = mem.ReadU32(c.A0 + 12u);
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((int)(short)mem.ReadU16(c.A0 + 136u));
                c.V1 = mem.ReadU32(c.A0 + 132u);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                mem.WriteU32(c.A0 + 132u, c.V1);
                // Reversal needs exact equality. Example: a step of 16384 from 0 reaches 65536 on
                // the fourth call and then heads back down.
                if (c.V1 == c.V0)
                {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                }
                else
                {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                    c.V0 = 4294901760u;
                }
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.A0 + 136u);
                    c.V0 = 0u - c.V0;
                    mem.WriteU16(c.A0 + 136u, (ushort)c.V0);
                }
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
            }
            c.V1 = mem.ReadU32(c.A0 + 12u);
            // Any value below 16384, negative ones included, gets 8192 added. For example, 0
            // becomes 8192 and then 16384 and stays there, because the return at 16384 or more
            // writes nothing.
            c.V0 = ((int)c.V1 < 16384) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 8192u;
                return;
            }
            c.V0 = c.V1 + 8192u;
            mem.WriteU32(c.A0 + 12u, c.V0);
        }

        /// <summary>
        /// Probes around the object at 0x80070000 - 15432 through the function stored at 0x80040000
        /// - 14404, passing x and y ± 7 with a result block at SP+16 in A2. Bits 0 and 2 (mask 5)
        /// of the block's first word count as a hit. The low 16 bits of A0, kept in S0 across the
        /// calls, choose the follow-up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_PrizeDropFall2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.S0);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            // The probe at y - 7 runs only when the word at +8 is negative, and a hit there clears
            // the word at +12.
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)((int)(short)mem.ReadU16(c.V1 + 2u));
                c.A1 = (uint)((int)(short)mem.ReadU16(c.V1 + 6u));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 0x801AC2D0u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16u;
                }
                else
                {
                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                    mem.WriteU32(c.V0 + 12u, 0u);
                }
            }
            // The probe at y + 7 always runs and reuses the SP+16 block, so the checks below see
            // only its result.
            c.A2 = c.SP + 16u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.A3 = 0u;
            c.A0 = (uint)((int)(short)mem.ReadU16(c.V0 + 2u));
            c.A1 = (uint)((int)(short)mem.ReadU16(c.V0 + 6u));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 0x801AC320u;
            Dispatcher.Call(c, m, c.V0);
            // Nonzero low bits with a hit clear +8 and +12. Bit 2 then adds 8192 to the word at
            // +4; otherwise the halfword at +6 is moved by the halfword at SP+40, offset 24 in the
            // block. Without a hit, 0x801A8D6C and then 0x801A8D9C are called.
            c.V0 = c.S0 & 65535u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801AC348u;
                    Dispatcher.Call(c, m, 0x801A8D6Cu);
                    c.RA = 0x801AC350u;
                    Dispatcher.Call(c, m, 0x801A8D9Cu);
                }
                else
                {
                    c.A0 = 0x80070000u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    mem.WriteU32(c.A0 + 8u, 0u);
                    mem.WriteU32(c.A0 + 12u, 0u);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.A0 + 4u);
                        c.V0 = c.V0 + 8192u;
                        mem.WriteU32(c.A0 + 4u, c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 6u);
                        c.V1 = mem.ReadU16(c.SP + 40u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 6u, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // Zero low bits with a hit do nothing here; without a hit, 0x801A8D6C and then
                // BO1_PrizeDropFall run.
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801AC3C8u;
                    Dispatcher.Call(c, m, 0x801A8D6Cu);
                    c.RA = 0x801AC3D0u;
                    BO1_PrizeDropFall(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Calls the function stored at 0x80040000 - 14372 with 1658. It then adds a signed byte
        /// from the table at 0x80180000 + 6436, indexed by the low 16 bits of A0, to the word at
        /// 0x80090000 + 31656, and caps the result at the word at 0x80090000 + 31660. Finally it
        /// passes the object at 0x80070000 - 15432 to DestroyEntity_bo1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CollectHeart(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // A0 is kept in S0 because the dispatched call may change the argument registers.
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1658u;
            c.RA = 0x801AC404u;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000u;
            c.A1 = c.A1 + 31656u;
            c.S0 = c.S0 & 65535u;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = (uint)((sbyte)mem.ReadU8(c.At + 6436u));
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 31660u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1, c.V0);
            // The cap uses a signed compare. Example: count 50, cap 55 and byte 10 give 60, which
            // is replaced by 55. A negative byte lowers the count, and the cap leaves that result
            // alone.
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801AC450u;
            DestroyEntity_bo1(c, m);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Calls the function stored at 0x80040000 - 14372 with 1705 and adds a word from the table
        /// at 0x80180000 + 6292 to the word at 0x80090000 + 31728, capped. It then handles a
        /// pending flag word, shows a table text through BO1_BottomCornerText and destroys the
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CollectGold(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1705u;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.RA = 0x801AC488u;
            Dispatcher.Call(c, m, c.V0);
            // The table index is ((A0 - 2) & 0xFFFF) × 4, so A0 = 2 selects entry 0, while A0 of 0
            // or 1 wraps to entry 65534 or 65535.
            c.S0 = c.S0 - 2u;
            c.A1 = 983040u;
            c.A0 = 0x80090000u;
            c.A0 = c.A0 + 31728u;
            c.S0 = c.S0 & 65535u;
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 0x80180000u;
            c.At = c.At + c.S1;
            c.V1 = mem.ReadU32(c.At + 6292u);
            // 0xF0000 | 0x423F = 0xF423F = 999999, the cap. Example: 999990 plus 50 gives 1000040,
            // which is replaced by 999999.
            c.A1 = c.A1 | 16959u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.A0, c.A1);
            }
            c.S0 = 0x80090000u;
            c.S0 = c.S0 + 29712u;
            // When the word at 0x80090000 + 29712 is nonzero, the word at +29716 goes to the
            // function stored at 0x80040000 - 14412, and the first word is then set to 0.
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 29716u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 0x801AC500u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S0, 0u);
            }
            c.At = 0x80180000u;
            c.At = c.At + c.S1;
            // The text word comes from the table at 0x80180000 + 6252 at the same index, which S1
            // keeps across the earlier calls.
            c.A0 = mem.ReadU32(c.At + 6252u);
            c.A1 = 1u;
            c.RA = 0x801AC518u;
            BO1_BottomCornerText(c, m);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801AC528u;
            DestroyEntity_bo1(c, m);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Puts a halfword from the table at 0x80180000 + 6184, indexed by A0, into the word at
        /// 0x80090000 + 31740 and compares it with the value held there before. Depending on the
        /// result, the object at 0x80070000 - 15432 is either destroyed or given new fields and
        /// motion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CollectSubweapon(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1660u;
            c.RA = 0x801AC560u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 31740u;
            // The index is (A0 & 0xFFFF) × 2 bytes. The old halfword is read before the store, and
            // the store writes a full word, so the bytes at +31742 are overwritten too.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 1;
            c.A0 = mem.ReadU16(c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU16(c.At + 6184u);
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 13272u;
            mem.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 65535u;
            // If the value changed, A0 becomes the old value's entry in the table at 0x80180000 +
            // 6232 and byte +109 gets 96. If it is the same, A0 = 1 and +109 gets 16. Only a zero
            // entry from that table leads to DestroyEntity_bo1.
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU16(c.At + 6232u);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 96u;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.A0 = 1u;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 16u;
            }
            if (c.A0 == 0u)
            {
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                c.RA = 0x801AC644u;
                DestroyEntity_bo1(c, m);
            }
            else
            {
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                // Halfword +48 takes A0, and +6 is set to 12 more than the halfword at 0x80070000
                // + 13272 + 6 before 0x801A95F8 is called with 7.
                mem.WriteU16(c.V1 + 48u, (ushort)c.A0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.A0 = 7u;
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.V1 + 6u, (ushort)c.V0);
                c.RA = 0x801AC5F0u;
                Dispatcher.Call(c, m, 0x801A95F8u);
                // 0xFFFD0000 | 0x8000 = 0xFFFD8000, which is -163840 as a signed word, stored at
                // +12. +86 is cleared and +138 is set to 5.
                c.V0 = 4294770688u;
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                c.V0 = c.V0 | 32768u;
                mem.WriteU32(c.A0 + 12u, c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.A0 + 86u, (ushort)0);
                mem.WriteU16(c.A0 + 138u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 20u);
                c.V0 = 1u;
                // When the halfword at 0x80070000 + 13272 + 20 is 1, +8 gets 131072; otherwise it
                // gets 0xFFFE0000, which is -131072.
                if (c.V1 == c.V0)
                {
                    c.V0 = 4294836224u;
                    c.V0 = 131072u;
                    mem.WriteU32(c.A0 + 8u, c.V0);
                }
                else
                {
                    c.V0 = 4294836224u;
                    mem.WriteU32(c.A0 + 8u, c.V0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Branches on the word at 0x80040000 - 13920, and both paths first call the function at
        /// 0x80040000 - 14372 with 1658. When the word is zero, the function at 0x80040000 - 14264
        /// follows with A0 = 5 and A1 = 16384. Otherwise 30 is added to the word at 0x80090000 +
        /// 31656 with the same cap as BO1_CollectHeart. Both paths then destroy the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CollectHeartVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            c.SP = c.SP - 24u;
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1658u;
                c.RA = 0x801AC6C4u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 5u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14264u);
                c.A1 = 16384u;
                c.RA = 0x801AC6DCu;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                mem.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1658u;
                c.RA = 0x801AC680u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80090000u;
                c.V1 = c.V1 + 31656u;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 31660u);
                // Example: 90 with a cap of 99 becomes 120, which the signed compare replaces by
                // 99.
                c.V0 = c.V0 + 30u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.V1, c.A0);
                }
            }
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801AC6ECu;
            DestroyEntity_bo1(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Runs the same two calls as the zero branch of BO1_CollectHeartVessel but with A1 =
        /// 32768, then destroys the object at 0x80070000 - 15432. It reads no flag and changes no
        /// counter itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CollectLifeVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 1658u;
            c.RA = 0x801AC714u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 32768u;
            c.RA = 0x801AC72Cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801AC73Cu;
            DestroyEntity_bo1(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Passes the object pointer stored at 0x80070000 - 15432 to DestroyEntity_bo1 inside a
        /// 24-byte frame that keeps RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AC74C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.RA = 0x801AC764u;
            DestroyEntity_bo1(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
