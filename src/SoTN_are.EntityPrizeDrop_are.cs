/*
 * Runs one update of the entity whose address arrives in A0, using the shared register context and
 * PSMemory for all state. The 16-bit step at entity +0x2C picks a handler label through a table.
 * Setup handlers initialise the entity, falling handlers probe the ground and move it, and
 * countdown handlers tick the byte at +0x80. The collection handler calls a Collect method chosen
 * by the number in S1. The quad handlers build and resize a 52-byte record whose index is kept at
 * +0x64. Handlers hand over by writing a new step or sub-step, so each call runs one handler and
 * the next call continues from there. The earlier handlers leave through L_Return and the later
 * ones through L_UpdateFlash and L_ReturnLarge.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// Takes the entity address in A0 and leaves results only in memory and the register
        /// context. Callees get arguments in A0-A3, return values in V0, and the ground probe fills
        /// a buffer that starts at SP+0x10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPrizeDrop_are(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException when m is another IMemory implementation; every
            // read and write below goes through ps.
            PSMemory ps = (PSMemory)m;

            // The 88-byte frame keeps S0 at +72, S1 at +76 and RA at +80. SP+0x10 onward is
            // scratch space for the probe result. L_Return reads the three registers back from the
            // same offsets (0x48, 0x4C, 0x50).
            c.SP -= 88u;
            ps.WriteU32(c.SP + 72u, c.S0);
            // From here S0 holds the entity address, and every "+offset" below is relative to it
            // until the epilogue restores the caller's S0.
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 80u, c.RA);
            ps.WriteU32(c.SP + 76u, c.S1);
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V1 = ps.ReadU16(c.S0 + 44u);
            // S1 becomes the low 15 bits of +0x30, the number that later selects the Collect call;
            // bit 15 is tested on its own in the countdown handlers. The animation runs only when
            // the step is nonzero, with A0 taken from the 4-byte entry at 0x801817E0 + S1*4. For
            // example, +0x30 = 0x8003 gives S1 = 3 and the entry at 0x801817EC.
            if (c.V1 == 0u)
            {
                c.S1 = c.V0 & 0x7FFFu;
            }
            else
            {
                c.S1 = c.V0 & 0x7FFFu;
                c.V0 = c.S1 << 2;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A0 = ps.ReadU32(c.At + 0x17E0u);
                c.A1 = c.S0;
                c.RA = 0x801BD54Cu;
                AnimateEntity_are(c, m);
            }
            // The unsigned test (step - 2) < 3 admits only steps 2, 3 and 4; step 0 gives
            // 0xFFFFFFFE and fails. For those steps a nonzero byte at +0x48 forces the step to 5
            // before the table lookup, so the step-5 handler runs in this same call.
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 0x2u;
            c.V0 = (uint)(c.V0 < 0x3u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU8(c.S0 + 0x48u);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x5u;
                }
                else
                {
                    c.V0 = 0x5u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            // +0x16 is cleared on every path. It gets 0x815F only when byte +0x6D is at least 24,
            // bit 1 of the word at 0x8003C8C4 is clear, and the full 16-bit +0x30 is not 1.
            c.V0 = ps.ReadU8(c.S0 + 109u);
            c.V0 = (uint)(c.V0 < 0x18u ? 1 : 0);
            if (c.V0 != 0u)
            {
                ps.WriteU16(c.S0 + 22u, (ushort)0);
            }
            else
            {
                ps.WriteU16(c.S0 + 22u, (ushort)0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x373Cu);
                c.V0 = c.V0 & 0x2u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x1u;
                }
                else
                {
                    c.V0 = 0x1u;
                    c.V1 = ps.ReadU16(c.S0 + 48u);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x815Fu;
                    }
                    else
                    {
                        c.V0 = 0x815Fu;
                        ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                }
            }
            // Steps 0-7 read a handler address from 0x801B5380 + step*4 (step 3 reads 0x801B538C)
            // and jump to the matching label. Steps 8 and above skip every handler and fall
            // straight to L_Return.
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 0x8u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 0x5380u);
                switch (c.V0)
                {
                    case 0x801BD5E4u: goto L_0x801BD5E4;
                    case 0x801BD678u: goto L_0x801BD678;
                    case 0x801BD720u: goto L_0x801BD720;
                    case 0x801BD854u: goto L_0x801BD854;
                    case 0x801BD8B4u: goto L_0x801BD8B4;
                    case 0x801BD8ECu: goto L_0x801BD8EC;
                    case 0x801BD994u: goto L_0x801BD994;
                    case 0x801BDFA0u: goto L_0x801BDFA0;
                    case 0x801BDFF8u: goto L_0x801BDFF8;
                    case 0x801BE220u: goto L_0x801BE220;
                    case 0x801BE304u: goto L_0x801BE304;
                    case 0x801BE370u: goto L_0x801BE370;
                    case 0x801BE3E0u: goto L_0x801BE3E0;
                    // An address not listed here goes to Dispatcher.Call with the same context,
                    // and this method returns at once without passing through L_Return.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            // InitializeEntity_are receives 0x80180A98. Byte +0x18 is then cleared, and +0x24 is
            // set to the 16-bit value at 0x80097408 minus 0x14.
            L_0x801BD5E4:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xA98u;
                c.RA = 0x801BD5F4u;
                InitializeEntity_are(c, m);
                c.V0 = 0x80090000u;
                c.V0 = ps.ReadU16(c.V0 + 0x7408u);
                ps.WriteU8(c.S0 + 0x18u, (byte)0u);
                c.V0 = c.V0 - 0x14u;
                ps.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                // Numbers of 24 or more are reset to 0, both in S1 and in +0x30. Numbers 14-22,
                // found by the unsigned test (S1 - 14) < 9, are compared with the 16-bit entry at
                // 0x8018177C indexed by the word at 0x80097BFC; on a match the number becomes 1.
                // Example: S1 = 30 becomes 0, and 0 - 14 wraps around and fails the range test.
                c.V0 = (uint)(c.S1 < 0x18u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.S1 - 0xEu;
                }
                else
                {
                    c.V0 = c.S1 - 0xEu;
                    ps.WriteU16(c.S0 + 48u, (ushort)0u);
                    c.S1 = 0u;
                    c.V0 = c.S1 - 0xEu;
                }
                c.V0 = (uint)(c.V0 < 0x9u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S1 & 0xFFFFu;
                }
                else
                {
                    c.A0 = c.S1 & 0xFFFFu;
                    c.V0 = 0x80090000u;
                    c.V0 = ps.ReadU32(c.V0 + 0x7BFCu);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU16(c.At + 0x177Cu);
                    if (c.S1 != c.V0)
                    {
                        c.S1 = 0x1u;
                    }
                    else
                    {
                        c.S1 = 0x1u;
                        ps.WriteU16(c.S0 + 48u, (ushort)c.S1);
                        c.A0 = c.S1 & 0xFFFFu;
                    }
                }
                // Only a final number of 0 or 2 writes 4 into byte +0x46; any other number returns
                // with +0x46 unchanged.
                if (c.A0 == 0u)
                {
                    c.V0 = 0x2u;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.A0 != c.V0)
                    {
                        goto L_Return;
                    }
                }
                c.V0 = 0x4u;
                ps.WriteU8(c.S0 + 0x46u, (byte)c.V0);
                goto L_Return;
            // The probe function, whose address is stored at 0x8003C7BC, gets the signed x (+2)
            // and y (+6) in A0/A1, A3 = 0, and the buffer SP+0x10 in A2. The first word of that
            // buffer is masked afterwards.
            L_0x801BD678:
                c.A2 = c.SP + 0x10u;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3844u);
                c.A3 = 0x0u;
                c.RA = 0x801BD698u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 0x10u);
                c.V0 = c.V0 & 0x7u;
                // If any of bits 0-2 is set in the probe result, the entity is destroyed;
                // otherwise the step advances by one. The S1 check further down runs on both
                // paths.
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801BD6B4u;
                    DestroyEntity_are(c, m);
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S0 + 44u);
                    c.V1 = (uint)(short)ps.ReadU16(c.S0 + 148u);
                    c.V0 = c.V0 + 1u;
                    c.A2 = c.V1;
                    // A nonzero signed +0x94 value n sets one bit in the byte array at 0x8003BF9C:
                    // byte (n-1)>>3, bit (n-1)&7. The shift pair sign-extends the low 16 bits
                    // before dividing by 8. Example: n = 10 gives 9, so bit 1 (value 2) is ORed
                    // into byte 0x8003BF9D.
                    if (c.V1 == 0u)
                    {
                        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    else
                    {
                        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.A0 = c.A2 - 1u;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 0x7u;
                        c.V0 = 0x1u;
                        c.At = 0x80040000u;
                        c.At = c.At + c.A1;
                        c.V1 = ps.ReadU8(c.At - 0x4064u);
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000u;
                        c.At = c.At + c.A1;
                        ps.WriteU8(c.At - 0x4064u, (byte)c.V1);
                    }
                }
                // Only number 0 sets +0x84 to 0xFFFF0000 and +0x88 to 0x800 before returning;
                // other numbers return directly.
                if (c.S1 != 0u)
                {
                    c.V0 = 0xFFFF0000u;
                    goto L_Return;
                }
                else
                {
                    c.V0 = 0xFFFF0000u;
                    ps.WriteU32(c.S0 + 0x84u, c.V0);
                    c.V0 = 0x800u;
                    ps.WriteU16(c.S0 + 0x88u, (ushort)c.V0);
                    goto L_Return;
                }
            // While the signed word at +0xC is negative, the probe runs at y - 7. Bit 0 or bit 2
            // in its result zeroes +0xC before MoveEntity_are runs.
            L_0x801BD720:
                c.V0 = ps.ReadU32(c.S0 + 0xCu);
                if ((Int32)c.V0 >= 0)
                {
                    c.A2 = c.SP + 0x10u;
                }
                else
                {
                    c.A2 = c.SP + 0x10u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x3844u);
                    c.A1 = c.A1 - 0x7u;
                    c.RA = 0x801BD750u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU32(c.SP + 0x10u);
                    c.V0 = c.V0 & 0x5u;
                    if (c.V0 != 0u)
                    {
                        ps.WriteU32(c.S0 + 0xCu, 0u);
                    }
                }
                // After MoveEntity_are the probe runs at y + 7. Its result in SP+0x10 drives both
                // the nonzero-number branch and the number-0 branch that follow.
                c.RA = 0x801BD770u;
                MoveEntity_are(c, m);
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3844u);
                c.A1 = c.A1 + 0x7u;
                c.RA = 0x801BD794u;
                Dispatcher.Call(c, m, c.V0);
                // For nonzero numbers, a hit on bit 0 or 2 while +0xC is positive zeroes +8 and
                // +0xC and adds the 16-bit value at SP+0x28 (offset 0x18 in the probe buffer) to
                // y. It also loads 0xF0 into the countdown byte +0x80, advances the step and skips
                // FallEntity_are. Every other case calls FallEntity_are. Both paths then call
                // CheckFieldCollision_are with 0x80181840 and 2.
                if (c.S1 != 0u)
                {
                    c.V0 = ps.ReadU32(c.SP + 0x10u);
                    c.V0 = c.V0 & 0x5u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = ps.ReadU32(c.S0 + 0xCu);
                        if ((Int32)c.V0 <= 0)
                        {
                            c.V0 = 0xF0u;
                        }
                        else
                        {
                            c.V0 = 0xF0u;
                            ps.WriteU32(c.S0 + 0x8u, (uint)0u);
                            ps.WriteU32(c.S0 + 0xCu, (uint)0u);
                            c.A0 = ps.ReadU16(c.SP + 0x28u);
                            c.V1 = ps.ReadU16(c.S0 + 0x2Cu);
                            ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                            c.V0 = ps.ReadU16(c.S0 + 0x6u);
                            c.V1 = c.V1 + 0x1u;
                            c.V0 = c.V0 + c.A0;
                            ps.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                            goto L_0x801BD7F4;
                        }
                    }
                    c.RA = 0x801BD7F4u;
                    FallEntity_are(c, m);
                L_0x801BD7F4:
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x1840u;
                    c.A1 = 0x2u;
                    c.RA = 0x801BD804u;
                    CheckFieldCollision_are(c, m);
                    goto L_Return;
                }
                // Number 0 tests only the probe bits, not +0xC. A hit adds SP+0x28 to y, sets the
                // countdown to 0x60 and advances the step; a miss passes the entity to
                // PrizeDropFall_are instead.
                c.V0 = ps.ReadU32(c.SP + 0x10u);
                c.V0 = c.V0 & 0x5u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x60u;
                }
                else
                {
                    c.V0 = 0x60u;
                    c.A0 = ps.ReadU16(c.SP + 0x28u);
                    c.V1 = ps.ReadU16(c.S0 + 0x2Cu);
                    ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 0x6u);
                    c.V1 = c.V1 + 0x1u;
                    c.V0 = c.V0 + c.A0;
                    ps.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                    goto L_Return;
                }
                c.RA = 0x801BD84Cu;
                PrizeDropFall_are(c, m);
                goto L_Return;
            // PrizeDropFall2_are gets the number in A0. If bit 15 of +0x30 is set, the countdown
            // does not move.
            L_0x801BD854:
                c.S1 = c.S1 & 0xFFFFu;
                c.A0 = c.S1;
                c.RA = 0x801BD860u;
                PrizeDropFall2_are(c, m);
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 0x8000u;
                if (c.V0 != 0u)
                {
                    goto L_Return;
                }
                // The byte wraps around, so a countdown that starts at 0 becomes 0xFF and runs 255
                // more calls before it reaches zero.
                c.V0 = ps.ReadU8(c.S0 + 128u);
                c.V0 = c.V0 - 0x1u;
                ps.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 != 0u)
                {
                    goto L_Return;
                }
                // On reaching zero the countdown is reloaded, with 0x50 for nonzero numbers and
                // 0x40 for number 0, and the step advances.
                if (c.S1 != 0u)
                {
                    c.V0 = 0x50u;
                }
                else
                {
                    c.V0 = 0x50u;
                    c.V0 = 0x40u;
                }
                ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                goto L_Return;
            // Adding 0xFF to the byte is a decrement modulo 256; for example, 5 + 0xFF = 0x104,
            // whose low byte is 4. At zero the entity is destroyed through L_DestroyPrize.
            // Otherwise bit 1 of the new count clears +0x56, which happens on counts 2, 3, 6, 7,
            // 10, 11 and so on.
            L_0x801BD8B4:
                c.A0 = c.S1;
                c.RA = 0x801BD8BCu;
                PrizeDropFall2_are(c, m);
                c.V0 = ps.ReadU8(c.S0 + 128u);
                c.V1 = c.V0 + 0xFFu;
                c.V0 = c.V1;
                ps.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 & 0x2u;
                    goto L_DestroyPrize;
                }
                else
                {
                    c.V0 = c.V1 & 0x2u;
                    if (c.V0 == 0u)
                    {
                        goto L_Return;
                    }
                    ps.WriteU16(c.S0 + 86u, (ushort)0u);
                    goto L_Return;
                }
            // Chooses by the low 16 bits of S1: 0-1 CollectHeart_are, 2-11 CollectGold_are, 12
            // CollectHeartVessel_are, 13 the routine at 0x801BD4E4, 14-22 CollectSubweapon_are, 23
            // CollectLifeVessel_are. Each choice returns through L_Return. The unsigned bounds are
            // checked in rising order, so each test only sees numbers the earlier ones let
            // through.
            L_0x801BD8EC:
                c.A0 = c.S1 & 0xFFFFu;
                c.V0 = (uint)(c.A0 < 0x2u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.A0 < 0xCu ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 0xCu ? 1 : 0);
                    c.RA = 0x801BD904u;
                    CollectHeart_are(c, m);
                    goto L_Return;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 0xCu;
                }
                else
                {
                    c.V0 = 0xCu;
                    c.RA = 0x801BD91Cu;
                    CollectGold_are(c, m);
                    goto L_Return;
                }
                if (c.A0 != c.V0)
                {
                    c.V0 = (uint)(c.A0 < 0xEu ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 0xEu ? 1 : 0);
                    c.RA = 0x801BD934u;
                    CollectHeartVessel_are(c, m);
                    goto L_Return;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.A0 < 0x17u ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 0x17u ? 1 : 0);
                    c.RA = 0x801BD94Cu;
                    Dispatcher.Call(c, m, 0x801BD4E4u);
                    goto L_Return;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 0x17u;
                }
                else
                {
                    c.V0 = 0x17u;
                    c.RA = 0x801BD964u;
                    CollectSubweapon_are(c, m);
                    goto L_Return;
                }
                if (c.A0 == c.V0)
                {
                    c.RA = 0x801BD97Cu;
                    CollectLifeVessel_are(c, m);
                    goto L_Return;
                }
            // Reached when the number is above 23 and when the countdown above expires.
            L_DestroyPrize:
                c.A0 = c.S0;
                c.RA = 0x801BD98Cu;
                DestroyEntity_are(c, m);
                goto L_Return;
            // The 16-bit value at +0x2E picks the sub-step: 0 sets up a draw record, 1 moves the
            // entity and places a small quad, 2 resizes the quad, and anything larger returns.
            // +0x2E is read unsigned, so the signed "< 2" test can only see 0 or 1.
            L_0x801BD994:
                c.V1 = ps.ReadU16(c.S0 + 46u);
                c.V0 = 0x1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((Int32)c.V1 < 0x2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((Int32)c.V1 < 0x2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = c.S1 - 0xEu;
                            goto L_CheckHeartType;
                        }
                        else
                        {
                            c.V0 = c.S1 - 0xEu;
                            goto L_Return;
                        }
                    }
                    else
                    {
                        c.V0 = 0x2u;
                        if (c.V1 != c.V0)
                        {
                            goto L_Return;
                        }
                        goto L_GrowSparkle;
                    }
                // Sub-step 0 repeats the setup check on numbers 14-22 against the table at
                // 0x8018177C and turns a matching number into 1. It clears +0x56 in every case.
                L_CheckHeartType:
                    c.V0 = (uint)(c.V0 < 0x9u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        ps.WriteU16(c.S0 + 86u, (ushort)0u);
                    }
                    else
                    {
                        ps.WriteU16(c.S0 + 86u, (ushort)0u);
                        c.V0 = 0x80090000u;
                        c.V0 = ps.ReadU32(c.V0 + 0x7BFCu);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        c.V0 = ps.ReadU16(c.At + 0x177Cu);
                        if (c.S1 != c.V0)
                        {
                            c.A0 = 0x4u;
                            goto L_AllocPrimitive;
                        }
                        else
                        {
                            c.A0 = 0x4u;
                            c.S1 = 0x1u;
                            ps.WriteU16(c.S0 + 48u, (ushort)c.S1);
                        }
                    }
                    c.A0 = 0x4u;
                // The allocator at 0x8003C7B8 is called with A0 = 4 and A1 = 1, and its 16-bit
                // result is sign-extended into a record index. A result of -1 returns at once with
                // the sub-step still 0.
                L_AllocPrimitive:
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 0x1u;
                    c.RA = 0x801BDA24u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((Int32)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        goto L_Return;
                    }
                    else
                    {
                        // The shift-and-add chain computes index*52 as ((i*3)*4 + i)*4, so record
                        // i starts at 0x80086FEC + 52*i; for example, index 2 gives 0x80087054.
                        // The index is stored at +0x64, and bit 23 (0x800000) is set in +0x34.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FECu;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = ps.ReadU32(c.S0 + 0x34u);
                        c.V1 = 0x800000u;
                        ps.WriteU32(c.S0 + 0x64u, c.A0);
                        c.V0 = c.V0 | c.V1;
                        ps.WriteU32(c.S0 + 0x34u, c.V0);
                        // The record is filled with fixed values: 0x1A at +26 and 0x170 at +14.
                        // Bytes +24, +37, +48 and +49 get 0x20. The four three-byte groups at +4,
                        // +16, +28 and +40 (12 bytes apart) get 0x80. Bytes +12, +13, +25 and +36
                        // get 0. +50 gets 8, and +38 gets entity +0x24 plus one.
                        c.V0 = 0x1Au;
                        ps.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = 0x170u;
                        ps.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 0x20u;
                        ps.WriteU8(c.A1 + 49u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 37u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 48u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V0 = 0x80u;
                        ps.WriteU8(c.A1 + 42u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 30u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 18u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 6u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 41u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 29u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 17u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 5u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 40u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 28u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 16u, (byte)c.V0);
                        ps.WriteU8(c.A1 + 4u, (byte)c.V0);
                        c.V0 = 0x8u;
                        ps.WriteU8(c.A1 + 25u, (byte)0u);
                        ps.WriteU8(c.A1 + 13u, (byte)0u);
                        ps.WriteU8(c.A1 + 36u, (byte)0u);
                        ps.WriteU8(c.A1 + 12u, (byte)0u);
                        ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 36u);
                        c.V0 = c.V0 + 0x1u;
                        ps.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        // Moving +0x2E to 1 makes the next call take the move-and-place path
                        // instead of allocating again.
                        c.V0 = ps.ReadU16(c.S0 + 46u);
                        c.V0 = c.V0 + 0x1u;
                        ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
                        goto L_Return;
                    }
                }
                // MoveEntity_are runs, then the probe at y + 7. A hit while +0xC is positive
                // zeroes +8 and +0xC, adds SP+0x28 to y, moves the sub-step to 2 and skips
                // FallEntity_are.
                c.RA = 0x801BDB04u;
                MoveEntity_are(c, m);
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3844u);
                c.A1 = c.A1 + 0x7u;
                c.RA = 0x801BDB28u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 0x10u);
                c.V0 = c.V0 & 0x5u;
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU32(c.S0 + 0xCu);
                    if ((Int32)c.V0 > 0)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 6u);
                        c.V1 = ps.ReadU16(c.S0 + 46u);
                        ps.WriteU32(c.S0 + 0x8u, (uint)0u);
                        ps.WriteU32(c.S0 + 0xCu, (uint)0u);
                        c.A0 = ps.ReadU16(c.SP + 0x28u);
                        c.V1 = c.V1 + 0x1u;
                        c.V0 = c.V0 + c.A0;
                        ps.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
                        goto L_0x801BDB7C;
                    }
                }
                c.RA = 0x801BDB7Cu;
                FallEntity_are(c, m);
            L_0x801BDB7C:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1840u;
                c.A1 = 0x2u;
                c.RA = 0x801BDB8Cu;
                CheckFieldCollision_are(c, m);
                // +0x56 is cleared on every pass. A nonzero signed counter at +0x8A is only
                // decremented. Once it is 0, the record's corners are placed one unit around the
                // position: (x-1,y-1) at +8/+10, (x+1,y-1) at +20/+22, (x-1,y+1) at +32/+34 and
                // (x+1,y+1) at +44/+46; +50 becomes 0x37.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x8Au);
                ps.WriteU16(c.S0 + 0x56u, (ushort)0u);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 0x1u;
                    ps.WriteU16(c.S0 + 0x8Au, (ushort)c.V0);
                    goto L_Return;
                }
                c.V1 = ps.ReadU32(c.S0 + 0x64u);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 + 0x6FECu;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = ps.ReadU16(c.S0 + 0x2u);
                c.A1 = c.V0 + c.A0;
                c.V1 = c.V1 - 0x1u;
                ps.WriteU16(c.A1 + 32u, (ushort)c.V1);
                ps.WriteU16(c.A1 + 8u, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x6u);
                c.V0 = c.V0 - 0x1u;
                ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x6u);
                c.V1 = 0x37u;
                ps.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 34u, (ushort)c.V0);
                goto L_Return;
            // Sub-step 2 counts +0x8A up by one per call. For counts up to 16 the half-size A2
            // equals the count and +0x56 is cleared. From 17 on, A2 is 32 minus the count, and the
            // three bytes at +40..+42 drop by 8 and are copied to all four groups. Example: count
            // 20 gives half-size 12. The bytes start at 0x80 from setup and reach 0 at count 32,
            // after 16 drops.
            L_GrowSparkle:
                c.A0 = c.S1;
                c.RA = 0x801BDC28u;
                PrizeDropFall2_are(c, m);
                c.V1 = ps.ReadU32(c.S0 + 0x64u);
                c.A0 = ps.ReadU16(c.S0 + 0x8Au);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.A1 = c.V0 + c.V1;
                c.A0 = c.A0 + 0x1u;
                c.V1 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((Int32)c.V0 >> 16);
                c.V0 = (uint)((Int32)c.V0 < 0x11 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    ps.WriteU16(c.S0 + 0x8Au, (ushort)c.V1);
                }
                else
                {
                    ps.WriteU16(c.S0 + 0x8Au, (ushort)c.V1);
                    c.A2 = c.V1;
                    ps.WriteU16(c.S0 + 0x56u, (ushort)0u);
                    goto L_SetSparkleQuad;
                }
                c.V1 = 0x20u;
                c.A2 = c.V1 - c.A0;
                c.V0 = ps.ReadU8(c.A1 + 40u);
                c.V1 = ps.ReadU8(c.A1 + 41u);
                c.A0 = ps.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 - 0x8u;
                c.V1 = c.V1 - 0x8u;
                c.A0 = c.A0 - 0x8u;
                ps.WriteU8(c.A1 + 40u, (byte)c.V0);
                ps.WriteU8(c.A1 + 28u, (byte)c.V0);
                ps.WriteU8(c.A1 + 16u, (byte)c.V0);
                ps.WriteU8(c.A1 + 4u, (byte)c.V0);
                ps.WriteU8(c.A1 + 41u, (byte)c.V1);
                ps.WriteU8(c.A1 + 29u, (byte)c.V1);
                ps.WriteU8(c.A1 + 17u, (byte)c.V1);
                ps.WriteU8(c.A1 + 5u, (byte)c.V1);
                ps.WriteU8(c.A1 + 42u, (byte)c.A0);
                ps.WriteU8(c.A1 + 30u, (byte)c.A0);
                ps.WriteU8(c.A1 + 18u, (byte)c.A0);
                ps.WriteU8(c.A1 + 6u, (byte)c.A0);
            // The corners are written as x - A2, x + A2, y - A2 and y + A2, in the same layout as
            // sub-step 1, so the quad is 2*A2 units across. Count 10 gives a 20-unit square.
            L_SetSparkleQuad:
                c.V0 = ps.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - c.A2;
                ps.WriteU16(c.A1 + 32u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 2u);
                c.V0 = c.A2 + c.V0;
                ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - c.A2;
                ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 6u);
                c.V0 = c.A2 + c.V0;
                ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 34u, (ushort)c.V0);
                // The counter is read back signed from +0x8A, so only the exact value 32 ends the
                // resize.
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x8Au);
                c.V0 = 0x20u;
                // At count 32 the box has shrunk to nothing. The primitive index is passed to the
                // function at 0x8003C7B4, the timer gets 0xD0, and the step goes back to 3 with
                // sub-step 0. The mask 0xFF7FFFFF clears bit 23 of +0x34.
                if (c.V1 == c.V0)
                {
                    c.A0 = ps.ReadU32(c.S0 + 0x64u);
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x384Cu);
                    c.RA = 0x801BDD40u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0xFF7F0000u;
                    c.A0 = c.A0 | 0xFFFFu;
                    c.V1 = ps.ReadU32(c.S0 + 0x34u);
                    c.V0 = 0xD0u;
                    ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                    c.V0 = 0x3u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x2Eu, (ushort)0u);
                    c.V1 = c.V1 & c.A0;
                    ps.WriteU32(c.S0 + 0x34u, c.V1);
                }
            }
        // RA, S1 and S0 come back from the offsets saved at entry, and the 88-byte frame is
        // released.
        L_Return:
            c.RA = ps.ReadU32(c.SP + 0x50u);
            c.S1 = ps.ReadU32(c.SP + 0x4Cu);
            c.S0 = ps.ReadU32(c.SP + 0x48u);
            c.SP = c.SP + 0x58u;
            return;
        // If the word at 0x8003C9A0 is nonzero, the entity is set up again: 0x801BD50C goes to
        // +0x28, +0x30 is cleared, +0x26 is set to 3, SetStep_are is called with A0 = 0, and this
        // method runs again for the same entity. If the word is zero, InitializeEntity_are runs
        // with 0x80180A98 and the counter +0x7C is cleared.
        L_0x801BDFA0:
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3660u);
            if (c.V0 == 0u)
            {
                c.A0 = 0x0u;
            }
            else
            {
                c.A0 = 0x0u;
                c.V0 = 0x801C0000u;
                c.V0 = c.V0 - 0x2AF4u;
                ps.WriteU32(c.S0 + 0x28u, c.V0);
                c.V0 = 0x3u;
                ps.WriteU16(c.S0 + 48u, (ushort)0u);
                ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 0x801BDFD0u;
                SetStep_are(c, m);
                c.A0 = c.S0;
                c.RA = 0x801BDFD8u;
                EntityPrizeDrop_are(c, m);
                goto L_ReturnLarge;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA98u;
            c.RA = 0x801BDFF0u;
            InitializeEntity_are(c, m);
            ps.WriteU16(c.S0 + 0x7Cu, (ushort)0u);
            goto L_UpdateFlash;
        // The probe runs at the bare position, and any of bits 0-2 destroys the entity. Otherwise
        // the 32 16-bit entries at 0x801D613C are scanned for the first zero. S1 ends as that
        // index, or 32 when every entry is nonzero. Interrupts.Poll runs once per scanned entry.
        L_0x801BDFF8:
            c.A2 = c.SP + 0x10u;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3844u);
            c.A3 = 0x0u;
            c.RA = 0x801BE018u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x7u;
            if (c.V0 != 0u)
            {
                c.S1 = 0x0u;
                goto L_Destroy;
            }
            c.S1 = 0x0u;
            c.S5 = 0x801D0000u;
            c.S5 = c.S5 + 0x613Cu;
            c.V0 = c.S1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The <<16 then >>15 pair turns the 16-bit index into a signed byte offset of
                // index*2; for example, index 5 reads 0x801D6146.
                c.V0 = (uint)((Int32)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = ps.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 + 0x1u;
                    goto L_FoundSlot;
                }
                else
                {
                    c.V0 = c.S1 + 0x1u;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((Int32)c.V0 >> 16);
                    c.V0 = (uint)((Int32)c.V0 < 0x20 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = c.S1 << 16;
                }
            }
            c.V0 = c.S1 << 16;
        // A found slot (S4 < 32) first marks the +0x94 bit, using the same byte-and-bit rule as
        // the earlier handler. It then asks the allocator at 0x8003C7B8 for a record (A0 = 4, A1 =
        // 1). A full array or a -1 result destroys the entity.
        L_FoundSlot:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((Int32)c.V0 >> 16);
            c.V0 = (uint)((Int32)c.S4 < 0x20 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 148u);
                if (c.V0 == 0u)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 0x1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 0x7u;
                    c.V0 = 0x1u;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    c.V1 = ps.ReadU8(c.At - 0x4064u);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    ps.WriteU8(c.At - 0x4064u, (byte)c.V1);
                }
                c.A0 = 0x4u;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x1u;
                c.RA = 0x801BE0D8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((Int32)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S3 != c.V0)
                {
                    c.V1 = 0x800000u;
                    goto L_InitSlot;
                }
                else
                {
                    c.V1 = 0x800000u;
                }
            }
            c.A0 = c.S0;
            c.RA = 0x801BE0F4u;
            DestroyEntity_are(c, m);
            goto L_ReturnLarge;
        // The record index goes to +0x64 and bit 23 of +0x34 is set. The chosen slot entry is set
        // to 0x1E0, so later scans pass over it. The slot index is kept at +0x8C for
        // L_SetSlotTimer.
        L_InitSlot:
            c.V0 = ps.ReadU32(c.S0 + 0x34u);
            ps.WriteU32(c.S0 + 0x64u, c.S3);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S0 + 0x34u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x1E0u;
            ps.WriteU16(c.V0, (ushort)c.V1);
            // The low 16 bits of S2 pick a source table. Values below 169 index 52-byte entries
            // from the pointer at 0x8003C830 and read +0x2C/+0x2E. Values of 169 and up have 169
            // subtracted and index 32-byte entries from the pointer at 0x8003C834, reading
            // +0x18/+0x1A. Example: 170 becomes 1 and reads at base + 32.
            c.V1 = c.S2 & 0xFFFFu;
            c.V0 = (uint)(c.V1 < 0xA9u ? 1 : 0);
            if (c.V0 == 0u)
            {
                ps.WriteU16(c.S0 + 0x8Cu, (ushort)c.S1);
            }
            else
            {
                ps.WriteU16(c.S0 + 0x8Cu, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000u;
                c.V1 = ps.ReadU32(c.V1 - 0x37D0u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = ps.ReadU16(c.V0 + 0x2Cu);
                c.A1 = ps.ReadU16(c.V0 + 0x2Eu);
                goto L_LoadIcon;
            }
            c.S2 = c.S2 - 0xA9u;
            c.V0 = c.S2 & 0xFFFFu;
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 0x37CCu);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.V0 + 0x18u);
            c.A1 = ps.ReadU16(c.V0 + 0x1Au);
        // The function at 0x8003C82C gets the two 16-bit table values in A0/A1 and the slot index
        // in A2.
        L_LoadIcon:
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x37D4u);
            c.A2 = c.S4;
            c.RA = 0x801BE190u;
            Dispatcher.Call(c, m, c.V0);
            // Record S3 is filled from the slot index s. (s&7)*16 ORed with 1 and with 0xF goes to
            // bytes +12/+36 and +24/+48. ((s>>3)&3)*16 ORed with 0x81 and with 0x8F goes to
            // +13/+25 and +37/+49. +14 becomes s + 0x1D0. Example: s = 11 gives 0x31, 0x3F, 0x91
            // and 0x9F, and +14 = 0x1DB.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            c.A0 = c.V1 & 0x7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 0x1u;
            c.A0 = c.A0 | 0xFu;
            c.V1 = c.V1 & 0x18u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81u;
            c.V1 = c.V1 | 0x8Fu;
            c.V0 = 0x1Au;
            ps.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S1 + 0x1D0u;
            ps.WriteU8(c.A3 + 49u, (byte)c.V1);
            ps.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 0x80u;
            ps.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 0x6u;
            ps.WriteU8(c.A3 + 36u, (byte)c.A1);
            ps.WriteU8(c.A3 + 12u, (byte)c.A1);
            ps.WriteU8(c.A3 + 48u, (byte)c.A0);
            ps.WriteU8(c.A3 + 24u, (byte)c.A0);
            ps.WriteU8(c.A3 + 25u, (byte)c.A2);
            ps.WriteU8(c.A3 + 13u, (byte)c.A2);
            // V1 was reloaded with 0x80 above, so both +38 and the counter +0x7C get 0x80. +50
            // gets 6, and V0 carries the current step into L_NextStep.
            ps.WriteU16(c.A3 + 38u, (ushort)c.V1);
            ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V1);
            goto L_NextStep;
        // Uses the same probe, move, land-or-fall and field-collision sequence as the
        // nonzero-number branch earlier, but ends at L_UpdateFlash. Landing sets the countdown to
        // 0xF0 and advances the step.
        L_0x801BE220:
            c.V0 = ps.ReadU32(c.S0 + 0xCu);
            if ((Int32)c.V0 >= 0)
            {
                c.A2 = c.SP + 0x10u;
            }
            else
            {
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3844u);
                c.A1 = c.A1 - 0x7u;
                c.RA = 0x801BE250u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 0x10u);
                c.V0 = c.V0 & 0x5u;
                if (c.V0 != 0u)
                {
                    ps.WriteU32(c.S0 + 0xCu, 0u);
                }
            }
            c.RA = 0x801BE270u;
            MoveEntity_are(c, m);
            c.A2 = c.SP + 0x10u;
            c.A3 = 0u;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3844u);
            c.A1 = c.A1 + 0x7u;
            c.RA = 0x801BE294u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x5u;
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU32(c.S0 + 0xCu);
                if ((Int32)c.V0 <= 0)
                {
                    c.V0 = 0xF0u;
                }
                else
                {
                    c.V0 = 0xF0u;
                    ps.WriteU32(c.S0 + 0x8u, (uint)0u);
                    ps.WriteU32(c.S0 + 0xCu, (uint)0u);
                    c.A0 = ps.ReadU16(c.SP + 0x28u);
                    c.V1 = ps.ReadU16(c.S0 + 0x2Cu);
                    ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 0x6u);
                    c.V1 = c.V1 + 0x1u;
                    c.V0 = c.V0 + c.A0;
                    ps.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                    goto L_0x801BE2EC;
                }
            }
            c.RA = 0x801BE2ECu;
            FallEntity_are(c, m);
        L_0x801BE2EC:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1840u;
            c.A1 = 0x2u;
            c.RA = 0x801BE2FCu;
            CheckFieldCollision_are(c, m);
            goto L_UpdateFlash;
        // PrizeDropFall2_are gets A0 = 1. If bit 15 of +0x30 is set, this entity's slot entry is
        // set to 0x10 and the countdown is left alone.
        L_0x801BE304:
            c.A0 = 0x1u;
            c.RA = 0x801BE30Cu;
            PrizeDropFall2_are(c, m);
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 0x8000u;
            if (c.V0 != 0u)
            {
                c.V1 = 0x10u;
                goto L_SetSlotTimer;
            }
            c.V1 = 0x10u;
            // Otherwise byte +0x80 counts down. At zero it is reloaded with 0x50 and the step
            // advances; a nonzero count goes straight to L_UpdateFlash.
            c.V0 = ps.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 0x1u;
            ps.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 != 0u)
            {
                c.V1 = 0x50u;
                goto L_UpdateFlash;
            }
            c.V1 = 0x50u;
            c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
            ps.WriteU8(c.S0 + 0x80u, (byte)c.V1);
        // Shared by the slot setup and the countdown; V0 must already hold the current step read
        // from +0x2C.
        L_NextStep:
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto L_UpdateFlash;
        // +0x8C is read signed and doubled to address this entity's own entry in the slot array at
        // 0x801D613C.
        L_SetSlotTimer:
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x8Cu);
            c.V0 = c.V0 << 1;
            c.At = 0x801D0000u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At + 0x613Cu, (ushort)c.V1);
            goto L_UpdateFlash;
        // After PrizeDropFall2_are with A0 = 1, the countdown at +0x80 drops by one (adding 0xFF
        // modulo 256), and zero destroys the entity.
        L_0x801BE370:
            c.A0 = 0x1u;
            c.RA = 0x801BE378u;
            PrizeDropFall2_are(c, m);
            c.V0 = ps.ReadU8(c.S0 + 128u);
            c.A0 = c.V0 + 0xFFu;
            c.V0 = c.A0;
            ps.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 == 0u)
            {
                goto L_Destroy;
            }
            c.V1 = ps.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the new count sets +50 of the record at +0x64: 8 when set, 2 when clear.
            // For example, count 3 gives 8 and count 4 gives 2.
            c.V0 = c.A0 & 0x2u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x8u;
            }
            else
            {
                c.V0 = 0x8u;
                ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
                goto L_UpdateFlash;
            }
            c.V0 = 0x2u;
            ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto L_UpdateFlash;
        // If the word at 0x80097410 is nonzero, the word at 0x80097414 is passed to the function
        // at 0x8003C7B4, the one the count-32 step of L_GrowSparkle also calls. The word at
        // 0x80097410 is then zeroed, so this call happens only once for each nonzero value stored
        // there. Next, the function at 0x8003C7DC is called with 0x67C.
        L_0x801BE3E0:
            c.S1 = 0x80090000u;
            c.S1 = c.S1 + 0x7410u;
            c.V0 = ps.ReadU32(c.S1);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = ps.ReadU32(c.A0 + 0x7414u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801BE414u;
                Dispatcher.Call(c, m, c.V0);
                ps.WriteU32(c.S1, (uint)0u);
            }
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x67Cu;
            c.RA = 0x801BE42Cu;
            Dispatcher.Call(c, m, c.V0);
            // Uses the same 169 split as the slot setup. Below it, A1 = 0 and the entry is at base
            // + 52*n from 0x8003C830. Otherwise A1 = 2, and n - 169 indexes 32-byte entries from
            // 0x8003C834.
            c.A0 = c.S2 & 0xFFFFu;
            c.V0 = (uint)(c.A0 < 0xA9u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0x0u;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000u;
                c.V1 = ps.ReadU32(c.V1 - 0x37D0u);
                c.V0 = c.V0 << 2;
                goto L_ShowName;
            }
            c.S2 = c.S2 - 0xA9u;
            c.A0 = c.S2 & 0xFFFFu;
            c.A1 = 0x2u;
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 0x37CCu);
            c.V0 = c.A0 << 5;
        // The entry's first word is kept in S1. The function at 0x8003C84C gets the index in A0
        // and 0 or 2 in A1. BottomCornerText_are then receives that first word with A1 = 1, and
        // the entity is destroyed.
        L_ShowName:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 0x37B4u);
            c.S1 = ps.ReadU32(c.V0);
            c.RA = 0x801BE48Cu;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 0x1u;
            c.RA = 0x801BE498u;
            BottomCornerText_are(c, m);
        // After DestroyEntity_are, control falls through to L_UpdateFlash instead of returning, so
        // the counter update below still runs when the step at +0x2C is 2 or more.
        L_Destroy:
            c.A0 = c.S0;
            c.RA = 0x801BE4A0u;
            DestroyEntity_are(c, m);
        // For steps 2 and above, the 16-bit counter at +0x7C is decremented only while it is
        // nonzero, so it stops at 0. It is then passed, with the entity address, to the routine at
        // 0x801BDE7C. Steps 0 and 1 skip both.
        L_UpdateFlash:
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = ps.ReadU16(c.S0 + 0x7Cu);
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU16(c.S0 + 0x7Cu);
                    c.V0 = c.V0 - 0x1u;
                    ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                }
                c.A1 = ps.ReadU16(c.S0 + 0x7Cu);
                c.A0 = c.S0;
                c.RA = 0x801BE4E0u;
                Dispatcher.Call(c, m, 0x801BDE7Cu);
            }
        // RA and S0-S5 are read back from SP+0x40..0x58, and 0x60 bytes are released.
        L_ReturnLarge:
            c.RA = ps.ReadU32(c.SP + 0x58u);
            c.S5 = ps.ReadU32(c.SP + 0x54u);
            c.S4 = ps.ReadU32(c.SP + 0x50u);
            c.S3 = ps.ReadU32(c.SP + 0x4Cu);
            c.S2 = ps.ReadU32(c.SP + 0x48u);
            c.S1 = ps.ReadU32(c.SP + 0x44u);
            c.S0 = ps.ReadU32(c.SP + 0x40u);
            c.SP = c.SP + 0x60u;
        }
    }
}
