using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs WolfFormFinished, which nothing defines
        /// <summary>
        /// Advances the wolf form by one frame. If WolfFormFinished reports nonzero, only the
        /// header stores run before the epilogue. Otherwise this runs the state handler, then speed
        /// and heading selection, the slope and wall probes, and the animation lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepMorphWolf(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V1 = 2148073472u;
            c.V1 = mem.ReadU16(c.V1 + 29704u);
            c.V0 = 260u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.At = 2147942400u;
            // These stores and the one at 13308 come before WolfFormFinished, so they apply even
            // on a frame where the form ends.
            mem.WriteU16(c.At + 13294u, (ushort)c.V0);
            c.At = 2147942400u;
            mem.WriteU8(c.At + 13296u, (byte)0);
            c.V1 = c.V1 - 2u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 13308u, (ushort)c.V1);
            c.RA = 2148724580u;
            WolfFormFinished(c, m);
            // Zero from WolfFormFinished means the form goes on this frame.
            if (c.V0 == 0u)
            {
                c.V0 = 2148794368u;
                // The timer is decremented only while nonzero, so it stops at 0 instead of
                // wrapping to 0xFFFFFFFF. The zero branch changes only the scratch register.
                c.V0 = mem.ReadU32(c.V0 - 31700u);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V0 - 1u;
                }
                else
                {
                    c.V0 = c.V0 - 1u;
                    c.At = 2148794368u;
                    mem.WriteU32(c.At - 31700u, c.V0);
                }
                c.V0 = 2148794368u;
                // This is the same stop-at-zero countdown for a second timer.
                c.V0 = mem.ReadU32(c.V0 - 31680u);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V0 - 1u;
                }
                else
                {
                    c.V0 = c.V0 - 1u;
                    c.At = 2148794368u;
                    mem.WriteU32(c.At - 31680u, c.V0);
                }
                c.At = 2148794368u;
                // Cleared every frame, before the state handler runs.
                mem.WriteU32(c.At - 31676u, 0u);
                c.RA = 2148724660u;
                func_8012C97C(c, m);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 13318u);
                // Base speed 14 is written before dispatch; the blocks after the epilogue lower or
                // raise it for some states.
                c.V0 = 14u;
                c.At = 2148204544u;
                mem.WriteU32(c.At + 2336u, c.V0);
                // Only states 0-9 index the ten-entry jump table at 0x800E0000+7880. A larger
                // state runs no handler and goes straight to the eight-entry loop with A2 = 0.
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 2148401152u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 7880u);
                    uint dispatchTarget = c.V0;
                    switch (dispatchTarget)
                    {
                        case 2148724716u: goto L_8012CC9C;
                        case 2148724732u: goto L_8012CCB8;
                        case 2148724748u: goto L_8012CCD4;
                        case 2148724764u: goto L_8012CCF0;
                        case 2148724780u: goto L_8012CD0C;
                        case 2148724796u: goto L_8012CD28;
                        case 2148724812u: goto L_8012CD44;
                        case 2148724828u: goto L_8012CD60;
                        case 2148724844u: goto L_8012CD7C;
                        case 2148724860u: goto L_8012CD98;
                        // These entries lead to the speed and heading blocks after the epilogue
                        // rather than to a handler, so those states call no handler this frame.
                        case 2148727420u: goto L_8012CFFC;
                        case 2148727448u: goto L_8012D018;
                        case 2148727532u: goto L_8012CFE0;
                        case 2148727632u: goto L_8012CFA0;
                        case 2148727640u: goto L_8012CF80;
                        case 2148727680u: goto L_8012CFB0;
                        case 2148727732u: goto L_8012D068;
                    }
                    // A table entry outside the listed targets goes to the runtime dispatcher, and
                    // this method returns at once.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    L_8012CC9C:
                    c.RA = 2148724724u;
                    func_8012E7A4(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CCB8:
                    c.RA = 2148724740u;
                    func_8012D024(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CCD4:
                    c.RA = 2148724756u;
                    func_8012D3E8(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CCF0:
                    c.RA = 2148724772u;
                    func_8012E550(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CD0C:
                    c.RA = 2148724788u;
                    func_8012E040(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CD28:
                    c.RA = 2148724804u;
                    func_8012DBBC(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CD44:
                    c.RA = 2148724820u;
                    func_8012D178(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CD60:
                    c.RA = 2148724836u;
                    func_8012DF04(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CD7C:
                    c.RA = 2148724852u;
                    func_8012E9C0(c, m);
                    c.A2 = 0u;
                    goto L_8012D118;
                    L_8012CD98:
                    c.RA = 2148724868u;
                    func_8012ED30(c, m);
                }
                // A2 counts the eight stores below; every path into the loop sets it to 0.
                c.A2 = 0u;
                L_8012D118:
                c.T2 = 2147942400u;
                // T2 stays fixed, so all eight entries come from the same word at 13280.
                c.T2 = c.T2 + 13280u;
                // The thresholds 0x3FFFF, 0x4FFFF and 0x5FFFF are each built from an upper half
                // ORed with 0xFFFF.
                c.T1 = 196608u;
                c.T1 = c.T1 | 65535u;
                c.T0 = 262144u;
                c.T0 = c.T0 | 65535u;
                c.A3 = 327680u;
                c.A3 = c.A3 | 65535u;
                c.V0 = 2147942400u;
                // Copies the word at 12068 into the slot at -31688 ahead of the heading clamps.
                c.V0 = mem.ReadU32(c.V0 + 12068u);
                c.A1 = 2148204544u;
                c.A1 = c.A1 - 72u;
                c.At = 2148794368u;
                mem.WriteU32(c.At - 31688u, c.V0);
                for (;;)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.T2);
                    // Takes the absolute value. 0x80000000 stays negative after negation, so it
                    // counts as below every threshold and gives 4.
                    if (((int)c.V0) >= 0)
                    {
                        c.A0 = c.V0;
                    }
                    else
                    {
                        c.A0 = c.V0;
                        c.A0 = 0u - c.A0;
                    }
                    // Starts at 4 and subtracts 1 for each threshold that |v| exceeds: up to
                    // 0x3FFFF gives 4, up to 0x4FFFF gives 3, up to 0x5FFFF gives 2, and above
                    // that gives 1. For example, 0x48000 passes only the first threshold, giving
                    // 3.
                    c.V0 = (uint)((int)c.T1 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 4u;
                    }
                    else
                    {
                        c.V1 = 4u;
                        c.V1 = 3u;
                    }
                    c.V0 = (uint)((int)c.T0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)((int)c.A3 < (int)c.A0 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.A3 < (int)c.A0 ? 1 : 0);
                        c.V1 = c.V1 - 1u;
                    }
                    if (c.V0 == 0u)
                    {
                        c.A2 = c.A2 + 1u;
                    }
                    else
                    {
                        c.A2 = c.A2 + 1u;
                        c.V1 = c.V1 - 1u;
                    }
                    // Halfword stores go at a 4-byte stride from 0x800B0000 - 72, one each for A2
                    // = 0..7.
                    mem.WriteU16(c.A1, (ushort)c.V1);
                    c.V0 = (uint)((int)c.A2 < 8 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 4u;
                }
                c.A1 = c.A1 + 4u;
                c.V0 = 2148794368u;
                // Clamps the heading at -31696 to 1536..2560; 1400 becomes 1536 and 3000 becomes
                // 2560. A value already in range is not rewritten.
                c.V0 = mem.ReadU32(c.V0 - 31696u);
                c.V0 = (uint)((int)c.V0 < 1536 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 1536u;
                }
                else
                {
                    c.V0 = 1536u;
                    c.At = 2148794368u;
                    mem.WriteU32(c.At - 31696u, c.V0);
                }
                c.V0 = 2148794368u;
                c.V0 = mem.ReadU32(c.V0 - 31696u);
                c.V0 = (uint)((int)c.V0 < 2561 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 2560u;
                }
                else
                {
                    c.V0 = 2560u;
                    c.At = 2148794368u;
                    mem.WriteU32(c.At - 31696u, c.V0);
                }
                c.V0 = 2148073472u;
                c.V0 = mem.ReadU16(c.V0 + 29704u);
                c.V0 = c.V0 - 2u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 13308u, (ushort)c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
            // Speed becomes 8 only when the word at 0x800B0914 equals 1; otherwise the base 14
            // stays.
            L_8012CFFC:
            c.V1 = 2148204544u;
            c.V1 = mem.ReadU32(c.V1 + 2324u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = 8u;
                goto L_8012D068;
            }
            c.V0 = 8u;
            goto L_8012D050;
            L_8012D018:
            c.V1 = 2148204544u;
            c.V1 = mem.ReadU32(c.V1 + 2324u);
            // Values 0-4 pick from the five-entry table at 0x800E0000+7960; 5 or more leave the
            // speed unchanged.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_8012D068;
            }
            c.V0 = c.V1 << 2;
            c.At = 2148401152u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 7960u);
            uint dispatchTarget2 = c.V0;
            switch (dispatchTarget2)
            {
                case 2148727496u: goto L_8012CF60;
                case 2148727680u: goto L_8012CFB0;
                case 2148727732u: goto L_8012D068;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_8012CF60:
            c.V0 = 2147942400u;
            // Subtracts a signed halfword from the table at 0x800B0000+2636, indexed by the value
            // at 13352, which the animation lookup also uses.
            c.V0 = mem.ReadU16(c.V0 + 13352u);
            c.V0 = c.V0 << 1;
            c.At = 2148204544u;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 2636u);
            goto L_8012CF74;
            L_8012CFE0:
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 13284u;
            c.V0 = mem.ReadU32(c.V0);
            // If the word at 13284 is nonnegative, the heading turns up by 32 while below 1984 (at
            // most 2015 is written) and speed is 12. If it is negative, the heading turns down by
            // 32 while at least 1793 (at least 1761 is written) and speed is 10.
            if (((int)c.V0) >= 0)
            {
                c.V1 = 2148794368u;
                c.V1 = mem.ReadU32(c.V1 - 31696u);
                c.V0 = (uint)((int)c.V1 < 1984 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 32u;
                }
                else
                {
                    c.V0 = c.V1 + 32u;
                    c.At = 2148794368u;
                    mem.WriteU32(c.At - 31696u, c.V0);
                }
                c.V0 = 12u;
                goto L_8012D050;
            }
            else
            {
                c.V1 = 2148794368u;
                c.V1 = mem.ReadU32(c.V1 - 31696u);
                c.V0 = (uint)((int)c.V1 < 1793 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 32u;
                }
                else
                {
                    c.V0 = c.V1 - 32u;
                    c.At = 2148794368u;
                    mem.WriteU32(c.At - 31696u, c.V0);
                }
                c.V0 = 10u;
                goto L_8012D050;
            }
            L_8012CFA0:
            c.V0 = 12u;
            goto L_8012D050;
            L_8012CF80:
            c.V1 = 2148794368u;
            // Raises the heading by 32 while below 2304, so the highest value written is 2335;
            // speed keeps its current value.
            c.V1 = mem.ReadU32(c.V1 - 31696u);
            c.V0 = (uint)((int)c.V1 < 2304 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 32u;
                goto L_8012D068;
            }
            c.V0 = c.V1 + 32u;
            c.At = 2148794368u;
            mem.WriteU32(c.At - 31696u, c.V0);
            goto L_8012D068;
            L_8012CFB0:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13352u);
            c.V0 = c.V0 << 1;
            c.At = 2148204544u;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 2620u);
            L_8012CF74:
            c.V0 = 2148204544u;
            c.V0 = mem.ReadU32(c.V0 + 2336u);
            c.V0 = c.V0 - c.V1;
            L_8012D050:
            c.At = 2148204544u;
            mem.WriteU32(c.At + 2336u, c.V0);
            L_8012D068:
            c.A0 = 2147942400u;
            // S4 and A1 are the signed halfwords at 13274 and 13278, the upper halves of the words
            // at 13272 and 13276. FP = A1 + 25 is the reference y.
            c.A0 = c.A0 + 13274u;
            c.A1 = 2147942400u;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 13278u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12064u);
            c.S4 = (uint)(short)mem.ReadU16(c.A0);
            // If bit 0 of the word at 12064 is set and the state is not 7, the probe loop runs;
            // otherwise the heading comes straight from the stored angle.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.FP = c.A1 + 25u;
            }
            else
            {
                c.FP = c.A1 + 25u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 13318u);
                c.V0 = 7u;
                if (c.V1 != c.V0)
                {
                    c.S2 = 1u;
                    goto L_8012D120;
                }
                c.S2 = 1u;
            }
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 13292u);
            c.S0 = 2148794368u;
            c.S0 = mem.ReadU32(c.S0 - 31696u);
            // A nonzero facing flag at 13292 mirrors the angle about 2048; 1800 becomes 248.
            if (c.V1 == 0u)
            {
                c.V0 = 2048u;
            }
            else
            {
                c.V0 = 2048u;
                c.S0 = c.V0 - c.S0;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12068u);
            // Bit 6 of the word at 12068 forces a level heading: 2048 when facing is 0, otherwise
            // 0.
            c.V0 = c.V0 & 64u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 < 1u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.V1 < 1u ? 1 : 0);
                c.S0 = c.V0 << 11;
            }
            c.A0 = c.S0;
            c.RA = 2148727856u;
            SoTN_main.rcos(c, m);
            c.V1 = 2148204544u;
            c.V1 = mem.ReadU32(c.V1 + 2336u);
            // With the cosine scaled so that 4096 is 1.0, the >> 4 and >> 8 together divide by
            // 4096, giving speed × cos. For rcos 4096 and speed 14: 256 × 14 = 3584, and >> 8
            // gives 14.
            c.V0 = (uint)((int)c.V0 >> 4);
            long mult1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult1;
            c.HI = (uint)(mult1 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S3 = c.V0 + c.S4;
            c.RA = 2148727892u;
            SoTN_main.rsin(c, m);
            c.V1 = 2148204544u;
            c.V1 = mem.ReadU32(c.V1 + 2336u);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mult2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult2;
            c.HI = (uint)(mult2 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            // The sine term is subtracted from FP, so a positive sine gives a smaller y.
            c.S1 = c.FP - c.V0;
            goto L_8012CE04;
            L_8012D120:
            c.S1 = c.A1 + 27u;
            // S7 points at the state halfword (13274 + 44 = 13318). S7 - 26, -38, -40 and -44
            // reach the facing flag, the word at 13280, and the halfwords at 13278 and 13274.
            c.S7 = c.A0 + 44u;
            for (;;)
            {
                Interrupts.Poll(c, m);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13292u);
                // The probe sits S2 units ahead: x + S2 when facing is nonzero, x - S2 when it is
                // zero.
                if (c.V0 != 0u)
                {
                    c.S3 = c.S4 + c.S2;
                }
                else
                {
                    c.S3 = c.S4 + c.S2;
                    c.S3 = c.S4 - c.S2;
                }
                // S1 gains 2 here and loses 2 at the bottom on a miss, so misses keep probing at
                // A1 + 29. A retry through continue keeps the +2, moving the next probe 2 further.
                c.S1 = c.S1 + 2u;
                c.A0 = c.S3;
                c.A1 = c.S1;
                c.A2 = c.SP + 24u;
                c.A3 = 0u;
                c.RA = 2148727980u;
                CheckCollision(c, m);
                // Bit 0 of the flags word written by CheckCollision marks a hit. The word 24 bytes
                // into the result (SP+48) serves as a y offset.
                c.V0 = mem.ReadU32(c.SP + 24u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S3;
                }
                else
                {
                    c.A0 = c.S3;
                    // The second probe goes at y + offset - 1 and writes its result to SP+64.
                    c.A2 = c.SP + 64u;
                    c.A1 = mem.ReadU32(c.SP + 48u);
                    c.A3 = 0u;
                    c.A1 = c.S1 + c.A1;
                    c.A1 = c.A1 - 1u;
                    c.RA = 2148728024u;
                    CheckCollision(c, m);
                    c.V1 = mem.ReadU32(c.SP + 64u);
                    c.V0 = c.V1 & 1u;
                    if (c.V0 != 0u)
                    {
                        // When the second probe also hits, only flags equal to 0x8001 under mask
                        // 0x8003 go on to the contact step; any other pattern retries.
                        c.V1 = c.V1 & 32771u;
                    }
                    else
                    {
                        c.V1 = c.V1 & 32771u;
                        c.A0 = c.S4;
                        c.A1 = c.FP;
                        c.V0 = mem.ReadU32(c.SP + 48u);
                        c.A2 = c.S3;
                        c.S1 = c.S1 + c.V0;
                        c.V0 = 2148204544u;
                        c.V0 = mem.ReadU32(c.V0 + 2336u);
                        c.A3 = c.S1;
                        // The speed is passed as the fifth argument in the stack slot at SP+16.
                        mem.WriteU32(c.SP + 16u, c.V0);
                        c.RA = 2148728084u;
                        func_8012F83C(c, m);
                        // A zero from func_8012F83C rejects this contact: S2 grows by 1 and the
                        // loop probes again.
                        if (c.V0 == 0u)
                        {
                            goto L_8012D258;
                        }
                        // S5 records the slope kind for the animation lookup. It is 1 when bit
                        // 0x8000 of the first flags is clear. Otherwise it is 3 when bit 0x4000 is
                        // set with facing 0, or clear with facing nonzero, and 2 in the other two
                        // cases.
                        c.V1 = mem.ReadU32(c.SP + 24u);
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0u)
                        {
                            c.S5 = 1u;
                            goto L_8012D218;
                        }
                        c.S5 = 1u;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13292u);
                        if (c.V0 == 0u)
                        {
                            c.S5 = 3u;
                        }
                        else
                        {
                            c.S5 = 3u;
                            c.V0 = c.V1 & 16384u;
                            if (c.V0 == 0u)
                            {
                                c.A0 = c.FP - c.S1;
                                goto L_8012CDEC;
                            }
                            c.A0 = c.FP - c.S1;
                            c.S5 = 2u;
                            goto L_8012CDEC;
                        }
                        c.V0 = c.V1 & 16384u;
                        goto L_8012D28C;
                    }
                    c.V0 = 32769u;
                    if (c.V1 != c.V0)
                    {
                        c.A0 = c.S4;
                        continue;
                    }
                    c.A0 = c.S4;
                    c.A1 = c.FP;
                    c.A2 = c.S3;
                    // This contact y uses both offsets: S1 + (word at SP+88 - 1) + word at SP+48.
                    c.V0 = mem.ReadU32(c.SP + 88u);
                    c.V1 = mem.ReadU32(c.SP + 48u);
                    c.V0 = c.V0 - 1u;
                    c.V0 = c.V0 + c.V1;
                    c.S1 = c.S1 + c.V0;
                    c.V0 = 2148204544u;
                    c.V0 = mem.ReadU32(c.V0 + 2336u);
                    c.A3 = c.S1;
                    mem.WriteU32(c.SP + 16u, c.V0);
                    c.RA = 2148728220u;
                    func_8012F83C(c, m);
                    if (c.V0 == 0u)
                    {
                        goto L_8012D258;
                    }
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(c.V0 + 13292u);
                    if (c.V0 == 0u)
                    {
                        c.S5 = 3u;
                    }
                    else
                    {
                        c.S5 = 3u;
                        c.V0 = mem.ReadU32(c.SP + 24u);
                        c.V0 = c.V0 & 16384u;
                        if (c.V0 == 0u)
                        {
                            c.A0 = c.FP - c.S1;
                            goto L_8012CDEC;
                        }
                        c.A0 = c.FP - c.S1;
                        c.S5 = 2u;
                        goto L_8012CDEC;
                    }
                    c.V0 = mem.ReadU32(c.SP + 24u);
                    c.V0 = c.V0 & 16384u;
                    L_8012D28C:
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.FP - c.S1;
                        goto L_8012CDEC;
                    }
                    c.A0 = c.FP - c.S1;
                    c.S5 = 2u;
                    L_8012D218:
                    c.A0 = c.FP - c.S1;
                    L_8012CDEC:
                    c.A1 = c.S3 - c.S4;
                    // The new heading is ratan2 from (S4, FP) to the contact (S3, S1), with the y
                    // difference taken as FP - S1.
                    c.RA = 2148728312u;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.V0;
                    goto L_8012CE04;
                    L_8012D258:
                    c.S2 = c.S2 + 1u;
                    continue;
                }
                // Exits after five misses in a row, leaving S2 at 5 or more.
                c.V0 = (uint)((int)c.S2 < 5 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S1 = c.S1 - 2u;
                    break;
                }
                c.S1 = c.S1 - 2u;
                c.S2 = c.S2 + 1u;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12064u);
            // Bits 12-15 of the word at 12064 pick a fixed heading: 0xE000 gives 1888, 0xD000
            // 1746, 0xC000 1536, 0x8000 2560, 0x9000 2350, 0xA000 2208, and anything else 2048.
            // The tests are not chained, but only one can match.
            c.V1 = c.V0 & 61440u;
            c.V0 = 57344u;
            if (c.V1 != c.V0)
            {
                c.S0 = 2048u;
            }
            else
            {
                c.S0 = 2048u;
                c.S0 = 1888u;
            }
            c.V0 = 53248u;
            if (c.V1 != c.V0)
            {
                c.V0 = 49152u;
            }
            else
            {
                c.V0 = 49152u;
                c.S0 = 1746u;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                c.S0 = 1536u;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = 36864u;
            }
            else
            {
                c.V0 = 36864u;
                c.S0 = 2560u;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = 40960u;
            }
            else
            {
                c.V0 = 40960u;
                c.S0 = 2350u;
            }
            if (c.V1 == c.V0)
            {
                c.S0 = 2208u;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13292u);
            // Facing nonzero subtracts 2048 rather than mirroring; 1888 becomes -160.
            if (c.V0 == 0u)
            {
                c.S5 = 0u;
            }
            else
            {
                c.S5 = 0u;
                c.S0 = c.S0 - 2048u;
            }
            c.A0 = c.S0;
            c.RA = 2148728476u;
            SoTN_main.rcos(c, m);
            c.V1 = 2148204544u;
            c.V1 = mem.ReadU32(c.V1 + 2336u);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mult3 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult3;
            c.HI = (uint)(mult3 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S3 = c.V0 + c.S4;
            c.RA = 2148728512u;
            SoTN_main.rsin(c, m);
            c.V1 = 2148204544u;
            c.V1 = mem.ReadU32(c.V1 + 2336u);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mult4 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult4;
            c.HI = (uint)(mult4 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S1 = c.FP - c.V0;
            // The ledge check runs only when S2 is below 11 and the step stays in range: S4 -
            // speed ≥ 0 with facing 0, or S4 + speed ≤ 256 otherwise.
            c.V0 = (uint)((int)c.S2 < 11 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13292u);
                if (c.V0 != 0u)
                {
                    c.V0 = c.S4 + c.V1;
                }
                else
                {
                    c.V0 = c.S4 + c.V1;
                    c.V0 = c.S4 - c.V1;
                    if (((int)c.V0) >= 0)
                    {
                        goto L_8012D424;
                    }
                    goto L_8012CE04;
                }
                c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L_8012CE04;
                }
                L_8012D424:
                c.V1 = mem.ReadU16(c.S7);
                // The ledge check applies only in states 1 and 3.
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L_8012CE04;
                    }
                }
                c.V0 = mem.ReadU16(c.S7 - 26u);
                if (c.V0 != 0u)
                {
                    c.A2 = c.SP + 24u;
                }
                else
                {
                    c.A2 = c.SP + 24u;
                    c.A3 = 0u;
                    // With facing 0, this probes at x - speed - 1 and y + 23. No hit writes
                    // 0xFFFF0000 to the word at 13280 and calls func_8012CB0C.
                    c.A0 = (uint)(short)mem.ReadU16(c.S7 - 44u);
                    c.V0 = 2148204544u;
                    c.V0 = mem.ReadU32(c.V0 + 2336u);
                    c.A1 = (uint)(short)mem.ReadU16(c.S7 - 40u);
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 - 1u;
                    c.A1 = c.A1 + 23u;
                    c.RA = 2148728680u;
                    CheckCollision(c, m);
                    c.V0 = mem.ReadU32(c.SP + 24u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 4294901760u;
                        goto L_8012CE04;
                    }
                    c.V0 = 4294901760u;
                    goto L_8012D4E0;
                }
                c.A3 = 0u;
                // With facing nonzero, the probe is at x + speed + 1, and no hit writes 0x10000
                // instead.
                c.A0 = (uint)(short)mem.ReadU16(c.S7 - 44u);
                c.V0 = 2148204544u;
                c.V0 = mem.ReadU32(c.V0 + 2336u);
                c.A1 = (uint)(short)mem.ReadU16(c.S7 - 40u);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1u;
                c.A1 = c.A1 + 23u;
                c.RA = 2148728744u;
                CheckCollision(c, m);
                c.V0 = mem.ReadU32(c.SP + 24u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = 65536u;
                    goto L_8012CE04;
                }
                c.V0 = 65536u;
                L_8012D4E0:
                mem.WriteU32(c.S7 - 38u, c.V0);
                c.RA = 2148728772u;
                func_8012CB0C(c, m);
            }
            L_8012CE04:
            c.V0 = 2147942400u;
            // Past 0 with facing 0, or past 256 with facing nonzero, the result becomes a level
            // step. x moves by speed, y becomes FP, and the stored heading is 2048 either way.
            c.V0 = mem.ReadU16(c.V0 + 13292u);
            if (c.V0 == 0u)
            {
                c.V0 = 2148204544u;
                c.V0 = mem.ReadU32(c.V0 + 2336u);
                c.V0 = c.S4 - c.V0;
                if (((int)c.V0) < 0)
                {
                    c.S3 = c.V0;
                    c.S1 = c.FP;
                    c.S0 = 2048u;
                }
                c.At = 2148794368u;
                mem.WriteU32(c.At - 31696u, c.S0);
                c.V0 = c.S1 - 23u;
            }
            else
            {
                c.V0 = 2148204544u;
                c.V0 = mem.ReadU32(c.V0 + 2336u);
                c.A0 = c.S4 + c.V0;
                c.V0 = (uint)((int)c.A0 < 257 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 2048u;
                }
                else
                {
                    c.V0 = 2048u;
                    c.S3 = c.A0;
                    c.S1 = c.FP;
                    c.S0 = 0u;
                }
                // Undoes the mirror before storing; a probe angle of 300 is stored as 1748.
                c.V0 = c.V0 - c.S0;
                c.At = 2148794368u;
                mem.WriteU32(c.At - 31696u, c.V0);
                c.V0 = c.S1 - 23u;
            }
            // Offsets 0 and 4 take the low halfwords at 13272 and 13276, while offsets 2 and 6
            // take the new x and y - 23. Each pair therefore forms a 32-bit value with a new upper
            // half.
            mem.WriteU16(c.S6 + 2u, (ushort)c.S3);
            mem.WriteU16(c.S6 + 6u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13272u);
            mem.WriteU16(c.S6, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13276u);
            mem.WriteU16(c.S6 + 4u, (ushort)c.V0);
            c.V0 = 2148794368u;
            c.V0 = mem.ReadU32(c.V0 - 31696u);
            c.V1 = 2147942400u;
            // The animation entry is the byte at 13444 minus 222, so 224 gives entry 2. In state 1
            // with the word at 0x800B0914 equal to 0, S5 overrides this: 1 gives entry 0, 2 gives
            // entry 1, 3 gives entry 16, and 0 keeps the byte-derived entry.
            c.V1 = mem.ReadU8(c.V1 + 13444u);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 13318u);
            // The mask keeps the stored heading in 0..4095; 2048 - 2560 = -512 is stored as 3584.
            c.V0 = c.V0 & 4095u;
            c.At = 2148794368u;
            mem.WriteU32(c.At - 31696u, c.V0);
            c.V0 = 1u;
            if (c.A0 != c.V0)
            {
                c.V1 = c.V1 - 222u;
            }
            else
            {
                c.V1 = c.V1 - 222u;
                c.V0 = 2148204544u;
                c.V0 = mem.ReadU32(c.V0 + 2324u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.S5 == c.V0)
                    {
                        c.V1 = 1u;
                    }
                    if (c.S5 != c.A0)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V1 = 0u;
                    }
                    if (c.S5 != c.V0)
                    {
                        c.V1 = c.V1 << 2;
                        goto L_8012D7A8;
                    }
                    c.V1 = c.V1 << 2;
                    c.V1 = 16u;
                }
            }
            c.V1 = c.V1 << 2;
            L_8012D7A8:
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13352u;
            c.V0 = mem.ReadU16(c.A1);
            c.At = 2148204544u;
            c.At = c.At + c.V1;
            // Each entry points to a halfword frame list indexed by the value at 13352. The chosen
            // frame goes to offset 86 of the S6 record.
            c.A0 = mem.ReadU32(c.At + 2552u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = mem.ReadU16(c.V0);
            c.V1 = 4294967295u;
            mem.WriteU16(c.S6 + 86u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A frame of -1 ends the list; the previous entry is used instead, so the last frame
            // is held.
            if (c.V0 != c.V1)
            {
                c.V1 = 131072u;
            }
            else
            {
                c.V1 = 131072u;
                c.V0 = mem.ReadU16(c.A1);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = mem.ReadU16(c.V0 - 2u);
                mem.WriteU16(c.S6 + 86u, (ushort)c.V0);
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 13280u);
            // The limit is 0x20000 | 0x8000 = 0x28000. If |word at 13280| is at most 0x28000,
            // control passes to func_801301BC with A1 = -1; larger values take the division below.
            c.V1 = c.V1 | 32768u;
            if (((int)c.V0) < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0u)
            {
                c.A1 = 4294967295u;
                func_801301BC(c, m);
                return;
            }
            c.A1 = 4294967295u;
            // An unsigned multiply by 0xAAAAAAAB followed by HI >> 2 gives floor(x / 6), and V0
            // becomes three times that. For x = 20: V1 = 3 and V0 = 9.
            c.V0 = 2863267840u;
            c.A0 = 2147745792u;
            c.A0 = mem.ReadU32(c.A0 - 14140u);
            c.V0 = c.V0 | 43691u;
            ulong mult5 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)mult5;
            c.HI = (uint)(mult5 >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            Dispatcher.Call(c, m, 2148729208u);
        }
#endif
    }
}
