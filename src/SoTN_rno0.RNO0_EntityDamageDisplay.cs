using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Drives one floating damage number. Step 0x2C = 0 builds a chain of records from the
        /// value in 0x30, step 1 animates it for 64 frames, and any other step returns untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_EntityDamageDisplay(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0–S2 and RA go into a 32-byte frame. Every path ends at L_80093DD8, so the restore
            // there must keep the same slots.
            c.SP = c.SP - 32u;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 28u, c.RA);
            m.WriteU32(c.SP + 24u, c.S2);
            m.WriteU32(c.SP + 20u, c.S1);
            // When 0x88 is nonzero, the position is recopied from the two global words on every
            // frame, before the step is looked at.
            c.V0 = m.ReadU16(c.S0 + 0x88u);
            if (c.V0 == 0u)
            {
                c.V1 = 4293918720u;
                goto L_8009338C;
            }
            c.V1 = 4293918720u;
            c.V0 = 2147942400u;
            c.V0 = m.ReadU32(c.V0 + 13272u);
            m.WriteU32(c.S0 + 0u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = m.ReadU32(c.V0 + 13276u);
            // Adding 0xFFF00000 to the word at +4 lowers the halfword at +6 by 16, which places
            // the number 16 above the copied point.
            c.V0 = c.V0 + c.V1;
            m.WriteU32(c.S0 + 4u, c.V0);
        // The equal assignments on both sides of each branch leave the same register value
        // whichever way the branch goes.
        L_8009338C:
            c.V1 = m.ReadU16(c.S0 + 0x2Cu);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                goto L_800933B0;
            }
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 65535u;
                goto L_800933F0;
            }
            c.V0 = 65535u;
            goto L_80093DD8;
        L_800933B0:
            c.V1 = m.ReadU16(c.S0 + 0x2Eu);
            c.V0 = 9u;
            // 0x2E counts frames on which no records could be had (see L_80093C48). Once it
            // reaches 9, the entity removes itself.
            if (c.V1 == c.V0)
            {
                goto L_800933F8;
            }
            c.S1 = m.ReadU16(c.S0 + 0x30u);
            // Only the first attempt (0x2E == 0) initializes and splits the digits. Later retries
            // go straight to the request.
            if (c.V1 != 0u)
            {
                c.S2 = c.S0 + 0x7Eu;
                goto L_80093438;
            }
            c.S2 = c.S0 + 0x7Eu;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2748u;
            c.RA = 2149288200u;
            RNO0_InitializeEntity(c, m);
            c.V1 = c.S1 & 65535u;
            c.V0 = 49152u;
            // Exactly 0xC000 carries no digits. It counts one record in 0x7C and skips the split.
            if (c.V1 == c.V0)
            {
                m.WriteU16(c.S0 + 0x2Cu, (ushort)0);
                goto L_80093424;
            }
            m.WriteU16(c.S0 + 0x2Cu, (ushort)0);
            // Multiplying by 0x10624DD3 and keeping HI >> 6 divides by 1000 for any value up to
            // 16383. For example, 1234 gives 1.
            c.V0 = 274857984u;
            c.V0 = c.V0 | 19923u;
            c.A2 = c.S1 & 16383u;
            {
                ulong product = (ulong)c.A2 * (ulong)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.V0 = c.HI;
            c.A0 = c.V0 >> 6;
            c.A1 = c.A0 & 65535u;
            // 0x7E counts shown digits and 0x7C counts records. A zero digit adds to them only
            // after a nonzero digit has been counted, so leading zeros are dropped.
            if (c.A1 == 0u)
            {
                c.V0 = c.A1 << 5;
                goto L_800934F4;
            }
            c.V0 = c.A1 << 5;
            c.V0 = m.ReadU16(c.S0 + 0x7Cu);
            c.V1 = m.ReadU16(c.S0 + 0x7Eu);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            m.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x7Eu, (ushort)c.V1);
            c.V0 = c.A1 << 5;
        // (((32a − a)·4 + a)·8) is 1000·a. For 1234, T0 becomes 234.
        L_800934F4:
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.T0 = c.A2 - c.V0;
            // 0x51EB851F with HI >> 5 divides by 100, so 234 gives 2.
            c.V1 = 1374355456u;
            c.V1 = c.V1 | 34079u;
            c.V0 = c.T0 & 65535u;
            {
                ulong product = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            m.WriteU8(c.S0 + 0x80u, (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 5;
            c.V0 = c.A0 & 65535u;
            if (c.V0 == 0u)
            {
                c.V0 = m.ReadU16(c.S0 + 0x7Eu);
                if (c.V0 == 0u)
                {
                    c.V1 = c.A0 & 65535u;
                    goto L_8009356C;
                }
                c.V1 = c.A0 & 65535u;
            }
            c.V0 = m.ReadU16(c.S0 + 0x7Cu);
            c.V1 = m.ReadU16(c.S0 + 0x7Eu);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            m.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x7Eu, (ushort)c.V1);
            c.V1 = c.A0 & 65535u;
        // (((3d·8) + d)·4) is 100·d. For 234, T0 becomes 34.
        L_8009356C:
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.T0 = c.T0 - c.V0;
            // 0xCCCCCCCD with HI >> 3 divides by 10, so 34 gives 3.
            c.V1 = 3435921408u;
            c.V1 = c.V1 | 52429u;
            c.V0 = c.T0 & 65535u;
            {
                ulong product = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            m.WriteU8(c.S0 + 0x81u, (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 3;
            c.V0 = c.A0 & 65535u;
            if (c.V0 == 0u)
            {
                c.V0 = m.ReadU16(c.S2 + 0u);
                if (c.V0 == 0u)
                {
                    goto L_800935D0;
                }
            }
            c.V0 = m.ReadU16(c.S0 + 0x7Cu);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S2 + 0u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S2 + 0u, (ushort)c.V0);
        // The ones digit is always counted, so 0 still shows as one digit.
        L_800935D0:
            c.V0 = m.ReadU16(c.S0 + 0x7Cu);
            c.V1 = c.A0 & 65535u;
            m.WriteU8(c.S0 + 0x82u, (byte)c.A0);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
            // 10·d is taken off, which leaves the ones digit in T0. 34 becomes 4, stored at 0x83.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = c.T0 - c.V0;
            c.V1 = m.ReadU16(c.S2 + 0u);
            c.V0 = c.S1 & 16384u;
            c.V1 = c.V1 + 1u;
            m.WriteU16(c.S2 + 0u, (ushort)c.V1);
            // With bit 0x4000 set, 0x7C gets one more record for a leading glyph ahead of the
            // digits.
            if (c.V0 == 0u)
            {
                m.WriteU8(c.S0 + 0x83u, (byte)c.T0);
                goto L_80093438;
            }
            m.WriteU8(c.S0 + 0x83u, (byte)c.T0);
        L_80093424:
            c.V0 = m.ReadU16(c.S0 + 0x7Cu);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
            goto L_80093438;
        L_80093438:
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14408u);
            c.A1 = m.ReadU16(c.S0 + 0x7Cu);
            c.A0 = 4u;
            c.RA = 2149288592u;
            Dispatcher.Call(c, m, c.V0);
            // The result is taken as a signed 16-bit index. 0 means no records were handed out,
            // and the code retries on the next frame.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0u)
            {
                c.V0 = c.A0 << 1;
                goto L_80093C48;
            }
            // (((3i·4) + i)·4) is 52·i, so records are 52 bytes apart in the table.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0u;
            c.V0 = m.ReadU32(c.S0 + 0x34u);
            c.V1 = 8388608u;
            // The index is kept in 0x64 so that step 1 can walk the same chain again.
            m.WriteU32(c.S0 + 0x64u, c.A0);
            c.A0 = 4u;
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S0 + 0x34u, c.V0);
            c.V1 = m.ReadU16(c.S2 + 0u);
            c.V0 = m.ReadU16(c.S2 + 0u);
            // A0 = 4 − 0x7E is the first digit byte to use, and T0 = −2·0x7E is the first x
            // offset. For 57, digits 0,0,5,7 give 0x7E = 2, a start at 0x82, and offsets −4 and 0.
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0u)
            {
                c.T0 = (uint)(0u - c.V0);
                goto L_80093C30;
            }
            c.T0 = (uint)(0u - c.V0);
            c.T5 = c.S1 & 49152u;
            c.T1 = 74u;
            c.A2 = 82u;
            c.T3 = 5u;
            c.T4 = 4294967280u;
            c.V1 = c.S1 & 16384u;
            c.V0 = c.T2 & 65535u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.V0 != 0u)
                {
                    c.V0 = 49152u;
                    goto L_80093690;
                }
                c.V0 = 49152u;
                // On the first record only, 0xC000 in the top bits writes one fixed glyph layout.
                if (c.T5 != c.V0)
                {
                    c.T2 = c.T2 + 1u;
                    goto L_80093640;
                }
                c.T2 = c.T2 + 1u;
                c.V0 = 67u;
                m.WriteU8(c.A3 + 36u, (byte)c.V0);
                m.WriteU8(c.A3 + 12u, (byte)c.V0);
                c.V0 = 89u;
                m.WriteU8(c.A3 + 48u, (byte)c.V0);
                m.WriteU8(c.A3 + 24u, (byte)c.V0);
                c.V0 = 11u;
                m.WriteU8(c.A3 + 25u, (byte)c.T1);
                m.WriteU8(c.A3 + 13u, (byte)c.T1);
                m.WriteU8(c.A3 + 49u, (byte)c.A2);
                m.WriteU8(c.A3 + 37u, (byte)c.A2);
                m.WriteU16(c.A3 + 28u, (ushort)c.V0);
                m.WriteU16(c.A3 + 30u, (ushort)c.T3);
                m.WriteU16(c.A3 + 16u, (ushort)0);
                m.WriteU16(c.A3 + 18u, (ushort)c.T4);
                goto L_80093760;
            // With neither flag set, the first pass writes nothing and does not follow the link.
            // The same record then takes the first digit.
            L_80093640:
                if (c.V1 == 0u)
                {
                    c.V0 = 32u;
                    goto L_80093780;
                }
                c.V0 = 32u;
                m.WriteU8(c.A3 + 36u, (byte)c.V0);
                m.WriteU8(c.A3 + 12u, (byte)c.V0);
                c.V0 = 66u;
                m.WriteU8(c.A3 + 48u, (byte)c.V0);
                m.WriteU8(c.A3 + 24u, (byte)c.V0);
                c.V0 = 17u;
                m.WriteU16(c.A3 + 28u, (ushort)c.V0);
                c.V0 = 4294967272u;
                m.WriteU8(c.A3 + 25u, (byte)c.T1);
                m.WriteU8(c.A3 + 13u, (byte)c.T1);
                m.WriteU8(c.A3 + 49u, (byte)c.A2);
                m.WriteU8(c.A3 + 37u, (byte)c.A2);
                m.WriteU16(c.A3 + 30u, (ushort)c.T3);
                m.WriteU16(c.A3 + 16u, (ushort)0);
                m.WriteU16(c.A3 + 18u, (ushort)c.V0);
                goto L_80093760;
            L_80093690:
                m.WriteU16(c.A3 + 16u, (ushort)c.T0);
                if (c.V1 != 0u)
                {
                    m.WriteU16(c.A3 + 18u, (ushort)c.T4);
                    c.V0 = 3u;
                    m.WriteU16(c.A3 + 28u, (ushort)c.V0);
                    m.WriteU16(c.A3 + 30u, (ushort)c.T3);
                    goto L_800936C0;
                }
                m.WriteU16(c.A3 + 18u, (ushort)c.T4);
                c.V0 = 23u;
                m.WriteU16(c.A3 + 28u, (ushort)c.V0);
                m.WriteU16(c.A3 + 30u, (ushort)0);
            L_800936C0:
                c.V0 = c.A0 & 65535u;
                c.V0 = c.S0 + c.V0;
                c.V0 = m.ReadU8(c.V0 + 0x80u);
                if (c.V0 != 0u)
                {
                    // Digit d starts at 8·d + 24 and ends 6 further on. Zero uses 104, the slot
                    // that 10 would take.
                    c.V0 = c.V0 << 3;
                    c.A1 = c.V0 + 24u;
                    c.V0 = c.V0 + 30u;
                    m.WriteU8(c.A3 + 36u, (byte)c.A1);
                    m.WriteU8(c.A3 + 12u, (byte)c.A1);
                    goto L_80093720;
                }
                c.V0 = c.V0 << 3;
                c.V0 = 104u;
                m.WriteU8(c.A3 + 36u, (byte)c.V0);
                m.WriteU8(c.A3 + 12u, (byte)c.V0);
                c.V0 = 110u;
            L_80093720:
                m.WriteU8(c.A3 + 48u, (byte)c.V0);
                m.WriteU8(c.A3 + 24u, (byte)c.V0);
                // Each digit sits 4 further right than the one before, and the next digit byte is
                // taken.
                c.T0 = c.T0 + 4u;
                c.A0 = c.A0 + 1u;
                c.V0 = 64u;
                m.WriteU8(c.A3 + 25u, (byte)c.V0);
                m.WriteU8(c.A3 + 13u, (byte)c.V0);
                c.V0 = 73u;
                m.WriteU8(c.A3 + 49u, (byte)c.V0);
                m.WriteU8(c.A3 + 37u, (byte)c.V0);
            L_80093760:
                c.V0 = 26u;
                m.WriteU16(c.A3 + 26u, (ushort)c.V0);
                c.V0 = 504u;
                m.WriteU16(c.A3 + 38u, (ushort)c.V0);
                c.V0 = 8u;
                m.WriteU16(c.A3 + 50u, (ushort)c.V0);
                // +0 links to the next record, and a zero link ends the chain.
                c.A3 = m.ReadU32(c.A3 + 0u);
            L_80093780:
                if (c.A3 == 0u)
                {
                    break;
                }
                c.V0 = c.T2 & 65535u;
            }
            c.V0 = c.T2 & 65535u;
        // After success the timer 0x84 is set to 64, step 1 follows, and 0x2E ends at 1.
        L_80093C30:
            c.V0 = m.ReadU16(c.S0 + 0x2Cu);
            c.V1 = 64u;
            m.WriteU16(c.S0 + 0x2Eu, (ushort)0);
            m.WriteU16(c.S0 + 0x84u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        L_80093C48:
            c.V0 = m.ReadU16(c.S0 + 0x2Eu);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
            goto L_80093DD8;
        // Adding 0xFFFF counts the timer down by one. When it reaches 0, the entity is destroyed,
        // so step 1 animates for 63 frames.
        L_800933F0:
            c.V1 = m.ReadU16(c.S0 + 0x84u);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            m.WriteU16(c.S0 + 0x84u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u)
            {
                goto L_80093440;
            }
        L_800933F8:
            c.A0 = c.S0;
            c.RA = 2149289132u;
            DestroyEntity_rno0(c, m);
            goto L_80093DD8;
        // The chain is recovered from the index saved in 0x64.
        L_80093440:
            c.V1 = m.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = m.ReadU16(c.S0 + 0x30u);
            // Bits 14–15 of 0x30 become 0, 2, 4 or 6. ORing in the timer's parity picks one of 8
            // halfwords, so each style alternates between two values frame by frame.
            c.V0 = c.A0 & 1u;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6u;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.T0 = m.ReadU16(c.At + 5188u);
            // 0 and 4 (bit 0x4000 clear) take the stretch path. 2 and 6 take the pop path.
            if (c.V1 == 0u)
            {
                c.V0 = 4u;
                goto L_800935DC;
            }
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                if (c.A3 != 0u)
                {
                    c.T1 = 65535u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = m.ReadU16(c.S0 + 0x84u);
                        // Pop: for timer values 63–60 the half sizes grow by 1 each frame. For
                        // 59–56 they shrink by 1, then hold. The net change is zero.
                        c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            c.V0 = m.ReadU16(c.A3 + 28u);
                            c.V1 = m.ReadU16(c.A3 + 30u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                            m.WriteU16(c.A3 + 28u, (ushort)c.V0);
                            m.WriteU16(c.A3 + 30u, (ushort)c.V1);
                            goto L_800934E4;
                        }
                        c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            goto L_800934E4;
                        }
                        c.V0 = m.ReadU16(c.A3 + 28u);
                        c.V1 = m.ReadU16(c.A3 + 30u);
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;
                        m.WriteU16(c.A3 + 28u, (ushort)c.V0);
                        m.WriteU16(c.A3 + 30u, (ushort)c.V1);
                    // Corners are the entity position plus the record offset, ± the half sizes.
                    // The pairs at +8, +20, +32 and +44 are left-top, right-top, left-bottom and
                    // right-bottom.
                    L_800934E4:
                        c.V1 = m.ReadU16(c.S0 + 0x2u);
                        c.A2 = m.ReadU16(c.S0 + 0x6u);
                        c.V0 = m.ReadU16(c.A3 + 16u);
                        c.A1 = m.ReadU16(c.A3 + 28u);
                        c.A0 = m.ReadU16(c.A3 + 28u);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = m.ReadU16(c.A3 + 18u);
                        c.V1 = m.ReadU16(c.A3 + 30u);
                        m.WriteU16(c.A3 + 14u, (ushort)c.T0);
                        m.WriteU16(c.A3 + 32u, (ushort)c.A1);
                        m.WriteU16(c.A3 + 8u, (ushort)c.A1);
                        m.WriteU16(c.A3 + 44u, (ushort)c.A0);
                        m.WriteU16(c.A3 + 20u, (ushort)c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = m.ReadU16(c.A3 + 30u);
                        c.V1 = c.V1 + c.A2;
                        m.WriteU16(c.A3 + 46u, (ushort)c.V1);
                        m.WriteU16(c.A3 + 34u, (ushort)c.V1);
                        c.V0 = c.A2 - c.V0;
                        m.WriteU16(c.A3 + 22u, (ushort)c.V0);
                        m.WriteU16(c.A3 + 10u, (ushort)c.V0);
                        // For the last five timer values (1–5), +50 is written as 19 instead of 2.
                        c.V0 = m.ReadU16(c.S0 + 0x84u);
                        c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 19u;
                        }
                        else
                        {
                            c.V0 = 19u;
                            c.V0 = 2u;
                        }
                        m.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        c.A3 = m.ReadU32(c.A3 + 0u);
                    } while (c.A3 != 0u);
                }
                // A number tied to 0x88 skips the upward drift, because its position is recopied
                // at the top anyway.
                c.V0 = m.ReadU16(c.S0 + 0x88u);
                if (c.V0 != 0u)
                {
                    goto L_80093DD8;
                }
                goto L_80093C14;
            }
        // Stretch: the half width narrows to 3 and the half height grows to 10, while +32/+44 stay
        // fixed at ±3 around the center. This path always drifts.
        L_800935DC:
            if (c.A3 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = m.ReadU16(c.A3 + 28u);
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = m.ReadU16(c.A3 + 28u);
                        c.V0 = c.V0 - 1u;
                        m.WriteU16(c.A3 + 28u, (ushort)c.V0);
                    }
                    c.V0 = m.ReadU16(c.A3 + 30u);
                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = m.ReadU16(c.A3 + 30u);
                        c.V0 = c.V0 + 1u;
                        m.WriteU16(c.A3 + 30u, (ushort)c.V0);
                    }
                    c.A1 = m.ReadU16(c.S0 + 0x2u);
                    c.A0 = m.ReadU16(c.S0 + 0x6u);
                    c.V1 = m.ReadU16(c.A3 + 18u);
                    c.V0 = m.ReadU16(c.A3 + 30u);
                    c.A2 = m.ReadU16(c.A3 + 30u);
                    m.WriteU16(c.A3 + 14u, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5u;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = m.ReadU16(c.A3 + 16u);
                    c.V1 = m.ReadU16(c.A3 + 28u);
                    m.WriteU16(c.A3 + 22u, (ushort)c.A0);
                    m.WriteU16(c.A3 + 10u, (ushort)c.A0);
                    m.WriteU16(c.A3 + 46u, (ushort)c.A2);
                    m.WriteU16(c.A3 + 34u, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = m.ReadU16(c.A3 + 28u);
                    c.V1 = c.A1 + c.V1;
                    m.WriteU16(c.A3 + 20u, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    m.WriteU16(c.A3 + 8u, (ushort)c.V0);
                    c.V0 = c.A1 - 3u;
                    c.A1 = c.A1 + 3u;
                    m.WriteU16(c.A3 + 32u, (ushort)c.V0);
                    m.WriteU16(c.A3 + 44u, (ushort)c.A1);
                    c.V0 = m.ReadU16(c.S0 + 0x84u);
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 19u;
                    }
                    else
                    {
                        c.V0 = 19u;
                        c.V0 = 2u;
                    }
                    m.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.A3 = m.ReadU32(c.A3 + 0u);
                } while (c.A3 != 0u);
            }
        // Subtracting 0x8000 from the 16.16 word raises the number by half a pixel per frame.
        L_80093C14:
            c.V0 = m.ReadU32(c.S0 + 0x4u);
            c.V1 = 4294934528u;
            c.V0 = c.V0 + c.V1;
            m.WriteU32(c.S0 + 0x4u, c.V0);
        L_80093DD8:
            c.RA = m.ReadU32(c.SP + 28u);
            c.S2 = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Fills an entity slot (A0) from a layout record (A1). Bits 0–9 of +4 hold the id, bits
        /// 10–12 go to 0x68, +6 high byte goes to 0x32, and +8 goes to 0x30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_CreateEntityFromLayout(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            m.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 20u, c.S1);
            m.WriteU32(c.SP + 24u, c.RA);
            c.S1 = c.A1;
            c.RA = 2149289776u;
            // This runs before any field is written, so the writes below land on the slot as
            // DestroyEntity_rno0 leaves it.
            DestroyEntity_rno0(c, m);
            c.V0 = m.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 & 1023u;
            m.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 0x26u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The id indexes a table of 4-byte entries, and the result is stored in 0x28.
            c.V0 = m.ReadU32(c.At + 2296u);
            m.WriteU32(c.S0 + 0x28u, c.V0);
            c.V0 = m.ReadU16(c.S1 + 0u);
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 12430u);
            // Layout coordinates are made relative to the two global halfwords. The 16-bit store
            // wraps when the layout value is smaller.
            c.V0 = c.V0 - c.V1;
            m.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 2u);
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 - c.V1;
            m.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 8u);
            m.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 >> 8;
            m.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7u;
            m.WriteU16(c.S0 + 0x68u, (ushort)c.V0);
            c.RA = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Spawns a layout record when its y lies in the window around the global vertical
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
        {
            // If PreHook.Run returns false, the range check does not run at all.
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            RNO0_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 12434u);
            c.A1 = c.A0;
            m.WriteU32(c.SP + 16u, c.RA);
            // The top edge is 64 above, clamped to 0 when it goes negative as a signed 16-bit
            // value. A position of 40 gives the window 0..328.
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 288u;
                goto L_800A50A8;
            }
            c.A2 = c.V1 + 288u;
            c.A0 = 0u;
        L_800A50A8:
            c.V1 = (uint)(short)m.ReadU16(c.A1 + 2u);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A2 << 16;
                goto L_800A5180;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = m.ReadU16(c.A1 + 4u);
                // Bits 13–15 of +4 choose the mode. 0x8000 never spawns, 0xA000 always spawns, 0
                // spawns only into an empty slot, and all other values do nothing.
                c.V1 = c.V0 & 57344u;
                c.V0 = 32768u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    goto L_800A5180;
                }
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L_800A5170;
                    }
                    goto L_800A50F8;
                }
                c.V0 = 40960u;
                if (c.V1 != c.V0)
                {
                    goto L_800A5170;
                }
                goto L_800A5148;
            L_800A50F8:
                c.V1 = m.ReadU8(c.A1 + 6u);
                // (((3s·16) − s)·4) is 188·s, so the low byte of +6 selects a 188-byte entity
                // slot.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 25304u;
                c.A0 = c.V0 + c.V1;
                // The slot counts as empty when its id halfword (0x26, written by
                // CreateEntityFromLayout) is 0.
                c.V0 = m.ReadU16(c.A0 + 38u);
                if (c.V0 != 0u)
                {
                    goto L_800A5170;
                }
                goto L_800A5158;
            L_800A5148:
                c.V0 = m.ReadU8(c.A1 + 6u);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 25304u;
                c.A0 = c.A0 + c.V0;
            // A0 holds the slot and A1 still holds the layout record for CreateEntityFromLayout.
            L_800A5158:
                c.RA = 2149290208u;
                RNO0_CreateEntityFromLayout(c, m);
                goto L_800A5180;
            }
        L_800A5170:
        L_800A5180:
            c.RA = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
#if false // Left out of the build (see README): needs RNO0_CreateEntityWhenInHorizontalRange_Impl, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
        {
            // As above, a false return from PreHook.Run skips the horizontal check.
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            RNO0_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
#endif
    }
}
