/*
 * Runs one per-frame update for the entity whose address comes in A0, using the fields of
 * CpuContext as registers and PSMemory as memory. The step halfword at entity +44 selects a
 * handler: for steps 0 to 4, a 32-bit target read from a table at 0x801B0000 + 2260 is matched
 * against fixed label addresses. The handlers up to L_SetStep keep the entity in S0 and return
 * through a 24-byte stack frame. The handlers from L_801C7DC4 on work on the entity held in S1,
 * build and animate a linked chain of 52-byte records, write four halfwords into a grid and return
 * through a 64-byte frame. Shared globals near 0x80072EF4 and 0x80072EFC are written by several of
 * the later handlers.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz0
{
    /// <summary>
    /// Takes the entity pointer in A0 and returns nothing; all results are writes to entity fields,
    /// to linked records, to globals and to the grid. Helpers are called with RA set to the address
    /// after each call site, and their results come back in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBloodSkeleton_nz0(CpuContext c, IMemory m)
    {
        // The IMemory passed in must be a PSMemory; any other implementation makes this cast throw
        // InvalidCastException.
        var ram = (PSMemory)m;

        // The 24-byte frame holds S0 at +16 and RA at +20; L_Return reads them back from the same
        // offsets, so these offsets and the size must stay in step.
        c.SP -= 24u;

        ram.WriteU32(c.SP + 16, c.S0);
        // The entity pointer moves into S0 because every helper call below reuses A0 for its own
        // arguments.
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20, c.RA);

        // Bit 0x100 of the 32-bit flags word at +52 triggers an interrupt only while the step is
        // 0, 1 or 2, so a step-3 or step-4 entity ignores it.
        c.V0 = ram.ReadU32(c.S0 + 52);
        c.V0 &= 0x100u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 3u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                // After sound 1739 and clearing +60, SetStep_nz0 gets 3. The step is read again
                // below, so whatever it leaves in +44 is what gets dispatched in this same call.
                c.A0 = 0x6CBu; // 1739
                c.RA = 0x801C7998u;
                PlaySfxPositional_nz0(c, m);
                ram.WriteU16(c.S0 + 60, (ushort)0);
                c.A0 = 0x3u;
                c.RA = 0x801C79A4u;
                SetStep_nz0(c, m);
            }
        }
        // Step 5 and above skip the table; only a shift runs and control falls through to
        // L_Return.
        c.V1 = ram.ReadU16(c.S0 + 44);
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Table slot address is 0x801B0000 + 2260 + step*4; for step 2 that is 0x801B08DC.
            c.At = 0x801B0000u;
            c.At += c.V0;
            c.V0 = ram.ReadU32(c.At + 2260);

            // The comparisons split the known targets into ranges and jump to the matching label.
            // Any other target is run through Dispatcher.Call and the method returns right after
            // it.
            var jr_switch = c.V0;
            if (jr_switch <= 0x801C7B84u)
            {
                if (jr_switch <= 0x801C7A20u)
                {
                    if (jr_switch == 0x801C79D0u) goto L_801C79D0;
                    if (jr_switch == 0x801C7A20u) goto L_801C7A20;
                }
                else
                {
                    if (jr_switch == 0x801C7A50u) goto L_801C7A50;
                    if (jr_switch == 0x801C7B40u) goto L_801C7B40;
                    if (jr_switch == 0x801C7B84u) goto L_801C7B84;
                }
            }
            else if (jr_switch <= 0x801C8374u)
            {
                if (jr_switch == 0x801C7DC4u) goto L_801C7DC4;
                if (jr_switch == 0x801C8110u) goto L_801C8110;
                if (jr_switch == 0x801C8374u) goto L_801C8374;
            }
            else
            {
                if (jr_switch == 0x801C8424u) goto L_801C8424;
                if (jr_switch == 0x801C8478u) goto L_801C8478;
                if (jr_switch == 0x801C84E0u) goto L_801C84E0;
            }
            Dispatcher.Call(c, m, c.V0);
            return;

        // First-time setup: InitializeEntity_nz0 gets 0x80180C40. Bit 0 of Random_nz0 picks the
        // direction halfword at +20 (0 or 1), and +86 is set to 1.
        L_801C79D0: // 0x801C79D0
            c.A0 = 0x80180000u;
            c.A0 += 3136u;
            c.RA = 0x801C79E0u;
            InitializeEntity_nz0(c, m);
            c.RA = 0x801C79E8u;
            Random_nz0(c, m);
            // 0x1FFFFFFF clears the top three bits of the +52 flags word before it is stored back.
            c.A1 = 0x1FFF0000u;
            c.A1 |= 0xFFFFu;
            c.V0 &= 0x1u;
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 0x1u;
            ram.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 52);

            // Adds the halfword at +48 to +22; both are 16-bit, so the sum wraps at 65536.
            c.V1 = ram.ReadU16(c.S0 + 22);

            c.A0 = ram.ReadU16(c.S0 + 48);

            c.V0 &= c.A1;
            c.V1 += c.A0;
            ram.WriteU32(c.S0 + 52, c.V0);
            ram.WriteU16(c.S0 + 22, (ushort)c.V1);
            goto L_Return;

        // UnkCollisionFunc3_nz0 gets the table at 0x80182694. Only bit 0 of its result matters:
        // when set, the sub-step at +46 is reset and the step advances by one. Otherwise nothing
        // changes, and the same check repeats on the next call.
        L_801C7A20: // 0x801C7A20
            c.A0 = 0x80180000u;
            c.A0 += 9876u;
            c.RA = 0x801C7A30u;
            UnkCollisionFunc3_nz0(c, m);
            c.V0 &= 0x1u;
            if (c.V0 == 0u) goto L_Return;
            c.V0 = ram.ReadU16(c.S0 + 44);

            ram.WriteU16(c.S0 + 46, (ushort)0);
            c.V0 += 1u;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_Return;

        // The X halfword at +2 moves only while the signed halfword at +82 is zero. The distance
        // is the halfword at 0x80182624 + (+80)*2; for +80 = 3 that reads 0x8018262A. It is added
        // when direction +20 is nonzero and subtracted when it is zero.
        L_801C7A50: // 0x801C7A50
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 82);

            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU16(c.S0 + 20);

                if (c.V0 != 0u)
                {
                    c.V0 = ram.ReadU16(c.S0 + 80);

                    c.V1 = ram.ReadU16(c.S0 + 2);

                    c.V0 <<= 1;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = ram.ReadU16(c.At + 9764);

                    c.V1 += c.V0;
                }
                else
                {
                    c.V0 = ram.ReadU16(c.S0 + 80);

                    c.V1 = ram.ReadU16(c.S0 + 2);

                    c.V0 <<= 1;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = ram.ReadU16(c.At + 9764);

                    c.V1 -= c.V0;
                }
                ram.WriteU16(c.S0 + 2, (ushort)c.V1);
            }
            // AnimateEntity_nz0 gets the table 0x80182610 and the entity in A1. A zero result
            // opens a chance to turn. The entity turns only when GetDistanceToPlayerY_nz0,
            // compared as signed, is below 48 and the two low bits of Random_nz0 are both zero.
            // Direction then becomes the inverse of bit 0 of GetSideToPlayer_nz0.
            c.A0 = 0x80180000u;
            c.A0 += 9744u;
            c.A1 = c.S0;
            c.RA = 0x801C7AC4u;
            AnimateEntity_nz0(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 0x801C7AD4u;
                GetDistanceToPlayerY_nz0(c, m);
                c.V0 = (int)c.V0 < 48 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.RA = 0x801C7AE8u;
                    Random_nz0(c, m);
                    c.V0 &= 0x3u;
                    if (c.V0 == 0u)
                    {
                        c.RA = 0x801C7AFCu;
                        GetSideToPlayer_nz0(c, m);
                        c.V0 &= 0x1u;
                        c.V0 ^= 0x1u;
                        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                    }
                }
            }
            // The routine at 0x801C070C gets the table 0x801826AC and the current direction. When
            // the low byte of its result is 2 the direction is kept; any other value flips bit 0
            // of +20.
            c.A1 = ram.ReadU16(c.S0 + 20);

            c.A0 = 0x80180000u;
            c.A0 += 9900u;
            c.RA = 0x801C7B1Cu;
            Dispatcher.Call(c, m, 0x801C070Cu);
            c.V0 &= 0xFFu;
            c.V1 = 0x2u;
            if (c.V0 == c.V1) goto L_Return;
            c.V0 = ram.ReadU16(c.S0 + 20);

            c.V0 ^= 0x1u;
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            goto L_Return;

        // Waits for AnimateEntity_nz0 on table 0x80182638 to return zero. The halfword timer at
        // +128 is then armed to 240 (0xF0), or to 4 when +48 is nonzero, and bit 0x100 of +52 is
        // cleared, so the check at the top cannot fire again until something sets it. SetStep_nz0
        // then gets 4.
        L_801C7B40: // 0x801C7B40
            c.A0 = 0x80180000u;
            c.A0 += 9784u;
            c.A1 = c.S0;
            c.RA = 0x801C7B50u;
            AnimateEntity_nz0(c, m);
            if (c.V0 != 0u)
            {
                c.V0 = 0xF0u;
                goto L_Return;
            }
            c.V0 = 0xF0u;
            c.V1 = 0xFFFFFEFFu;
            ram.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 52);

            c.A0 = ram.ReadU16(c.S0 + 48);
            c.V0 &= c.V1;
            if (c.A0 == 0u)
            {
                ram.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                ram.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 0x4u;
                ram.WriteU16(c.S0 + 128, (ushort)c.V0);
            }
            c.A0 = 0x4u;
            goto L_SetStep;

        // Sub-step +46 takes the values 0, 1 and 2. Value 1 falls to the divisibility code below,
        // 0 runs the countdown, 2 jumps to L_SubStepCollapse, and any other value returns at once.
        L_801C7B84: // 0x801C7B84
            c.V1 = ram.ReadU16(c.S0 + 46);

            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L_Return;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 != c.V0) goto L_Return;
                    goto L_SubStepCollapse;
                }
                // Countdown: only the low 16 bits of the decremented timer are tested, via the
                // shift. A timer of 240 expires on the 240th call, and a timer of 4 on the 4th.
                c.V0 = ram.ReadU16(c.S0 + 128);

                c.V0 -= 1u;
                ram.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x6CCu; // 1740
                    goto L_Return;
                }
                // On expiry, the halfword at +30 is zeroed, bit 0x04 is set in byte +25, sound
                // 1740 is played and the sub-step becomes 1.
                c.A0 = 0x6CCu;
                c.V0 = ram.ReadU8(c.S0 + 25);

                ram.WriteU16(c.S0 + 30, (ushort)0);
                c.V0 |= 0x4u;
                ram.WriteU8(c.S0 + 25, (byte)c.V0);
                c.RA = 0x801C7BF0u;
                PlaySfxPositional_nz0(c, m);
                c.V0 = ram.ReadU16(c.S0 + 46);

                c.V0 += 1u;
                goto L_StoreSubStep;
            }
            // The word at 0x8003C998 is divided by 3 with a multiply by 0xAAAAAAAB, keeping HI >>
            // 1. For 9, HI is 6, the quotient is 3 and 3*3 equals 9, so the branch runs. For 10,
            // HI is also 6 and 9 differs from 10, so it does not.
            c.V0 = 0xAAAA0000u;
            c.A0 = 0x80040000u;
            c.A0 = ram.ReadU32(c.A0 - 13928);

            c.V0 |= 0xAAABu;
            var product = (ulong)c.A0 * c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = c.HI;

            c.V1 >>= 1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            if (c.A0 == c.V0)
            {
                // Each time the branch runs, +128 counts up from 0. Odd counts store 16 in +30 and
                // even counts store 0xFFF0, so the offset alternates between +16 and -16.
                c.V0 = ram.ReadU16(c.S0 + 128);

                c.V0 += 1u;
                ram.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S0 + 128);

                c.V0 &= 0x1u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x10u;
                }
                else
                {
                    c.V0 = 0x10u;
                    c.V0 = 0xFFFFFFF0u;
                }
                ram.WriteU16(c.S0 + 30, (ushort)c.V0);
            }
            // At the ninth count (signed +128 of 9 or more), byte +25 and halfword +30 are cleared
            // and the sub-step becomes 2.
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 128);

            c.V0 = (int)c.V0 < 9 ? 1u : 0u;
            if (c.V0 != 0u) goto L_Return;
            c.V0 = ram.ReadU16(c.S0 + 46);

            ram.WriteU8(c.S0 + 25, (byte)0);
            ram.WriteU16(c.S0 + 30, (ushort)0);
            c.V0 += 1u;
        L_StoreSubStep:
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L_Return;
        // Collapse animation: table 0x80182670 when +48 is nonzero, else 0x80182654. While
        // AnimateEntity_nz0 returns nonzero the method just returns. When it returns zero, +62 is
        // set to 0 and +60 to 3. +52 is then replaced by the masked word found 2836 bytes past the
        // pointer stored at 0x8003C808, and SetStep_nz0 gets 2.
        L_SubStepCollapse:
            c.V0 = ram.ReadU16(c.S0 + 48);

            c.A0 = 0x80180000u;
            c.A0 += 9840u;
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 += 9812u;
            }
            c.A1 = c.S0;
            c.RA = 0x801C7CA4u;
            AnimateEntity_nz0(c, m);
            if (c.V0 != 0u)
            {
                c.V1 = 0x1FFF0000u;
                goto L_Return;
            }
            c.V1 = 0x1FFF0000u;
            c.V0 = 0x3u;
            ram.WriteU16(c.S0 + 62, (ushort)0);
            ram.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 14328);

            c.V1 |= 0xFFFFu;
            c.V0 = ram.ReadU32(c.V0 + 2836);

            c.A0 = 0x2u;
            c.V0 &= c.V1;
            ram.WriteU32(c.S0 + 52, c.V0);
        // A0 already holds the new step here: 4 from the step-3 handler or 2 from the collapse
        // path.
        L_SetStep:
            c.RA = 0x801C7CDCu;
            SetStep_nz0(c, m);
        }
    // Restores RA and S0 from the 24-byte frame laid out at the top and releases it.
    L_Return:
        c.RA = ram.ReadU32(c.SP + 20);

        c.S0 = ram.ReadU32(c.SP + 16);

        c.SP += 24u;
        return;

    // Setup for the S1 entity: InitializeEntity_nz0 gets 0x80180C1C. It sets +84 = 0, +86 = 1, +22
    // = 0x233 and +20 = 0. +36 becomes the halfword at 0x800733FC minus 32, and Y at +6 moves down
    // by 31.
    L_801C7DC4: // 0x801C7DC4
        c.A0 = 0x80180000u;
        c.A0 += 3100u;
        c.RA = 0x801C7DD4u;
        InitializeEntity_nz0(c, m);
        c.V0 = 0x1u;
        ram.WriteU16(c.S1 + 84, (ushort)0);
        ram.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V1 = 0x80070000u;
        c.V1 = ram.ReadU16(c.V1 + 13308);

        c.V0 = 0x233u;
        ram.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 6);

        ram.WriteU16(c.S1 + 20, (ushort)0);
        c.V1 -= 32u;
        ram.WriteU16(c.S1 + 36, (ushort)c.V1);
        c.V1 = ram.ReadU16(c.S1 + 48);

        c.V0 += 31u;
        c.V1 &= 0x100u;
        // +134 becomes -4 (stored as 0xFFFC) when +48 has bit 0x100, else 4, and is added to X.
        // L_Update subtracts +134 again, so the drawing origin goes back to the original X.
        if (c.V1 == 0u)
        {
            ram.WriteU16(c.S1 + 6, (ushort)c.V0);
        }
        else
        {
            ram.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = 0xFFFFFFFCu;
            goto L_SetSpeed;
        }
        c.V0 = 0x4u;
    L_SetSpeed:
        ram.WriteU16(c.S1 + 134, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 2);

        c.V1 = ram.ReadU16(c.S1 + 134);

        c.A0 = 0x4u;
        c.V0 += c.V1;
        ram.WriteU16(c.S1 + 2, (ushort)c.V0);
        // The function pointer at 0x8003C7B8 is called with A0 = A1 = 4. Its result is
        // sign-extended from 16 bits and kept at +100 as a record index. A result of -1 destroys
        // the entity and leaves through L_Exit.
        c.V0 = 0x80040000u;
        c.V0 = ram.ReadU32(c.V0 - 14408);

        c.A1 = 0x4u;
        c.RA = 0x801C7E4Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFFu;
        if (c.V0 != c.V1)
        {
            ram.WriteU32(c.S1 + 100, c.V0);
        }
        else
        {
            ram.WriteU32(c.S1 + 100, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801C7E68u;
            DestroyEntity_nz0(c, m);
            goto L_Exit;
        }
        // Record address is 0x80086FEC + index*52: the shifts and adds give 3, 12, 13, then 52
        // times the index. Index 2 gives 0x80087054.
        c.V1 = ram.ReadU32(c.S1 + 100);

        c.T1 = 0x80180000u;
        c.T1 += 9912u;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S1 + 52);

        // Sets bit 0x800000 in the +52 flags word.
        c.V1 = 0x800000u;
        c.V0 |= c.V1;
        c.V1 = ram.ReadU16(c.S1 + 6);

        c.S2 = 0u;
        ram.WriteU32(c.S1 + 52, c.V0);
        c.V0 = ram.ReadU32(c.S0);

        // Each record's first word links to the next. The loop stops once the next record's link
        // is zero, so the last record is left for the fixed setup after the loop. A first record
        // with a zero link skips the loop entirely.
        if (c.V0 == 0u)
        {
            c.T0 = c.V1 - 31u;
        }
        else
        {
            c.T0 = c.V1 - 31u;
            c.A3 = c.V1 + 31u;
            c.T2 = 0x7Fu;
            // Each record gets eight bytes from the table at 0x801826B8: the first through T1, the
            // other seven through A2-6 to A2. T1 and A2 both advance by 8 per record.
            c.A2 = c.T1 + 7u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.T1);

                ram.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = ram.ReadU8(c.A2 - 6);

                ram.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = ram.ReadU8(c.A2 - 5);

                ram.WriteU8(c.S0 + 36, (byte)c.V0);
                c.V0 = ram.ReadU8(c.A2 - 4);

                ram.WriteU8(c.S0 + 48, (byte)c.V0);
                c.V0 = ram.ReadU8(c.A2 - 3);

                ram.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = ram.ReadU8(c.A2 - 2);

                ram.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = ram.ReadU8(c.A2 - 1);

                ram.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V1 = ram.ReadU8(c.A2);

                c.V0 = 0x15u;
                ram.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 0x232u;
                ram.WriteU16(c.S0 + 14, (ushort)c.V0);
                ram.WriteU8(c.S0 + 49, (byte)c.V1);
                c.V0 = 0x80070000u;
                c.V0 = ram.ReadU16(c.V0 + 13308);

                // Writes Y-31 to halfwords +10 and +22 and Y+31 to +34 and +46. +38 gets the
                // global at 0x800733FC minus 32.
                ram.WriteU16(c.S0 + 22, (ushort)c.T0);
                ram.WriteU16(c.S0 + 10, (ushort)c.T0);
                ram.WriteU16(c.S0 + 46, (ushort)c.A3);
                ram.WriteU16(c.S0 + 34, (ushort)c.A3);
                c.V0 -= 32u;
                if (c.S2 != 0u)
                {
                    ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                }
                else
                {
                    ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                    ram.WriteU16(c.S0 + 22, (ushort)c.T0);
                    ram.WriteU16(c.S0 + 10, (ushort)c.T0);
                    ram.WriteU16(c.S0 + 46, (ushort)c.A3);
                    ram.WriteU16(c.S0 + 34, (ushort)c.A3);
                }
                // Bytes +4 to +6 become 0x7F. The whole word at +4, including byte +7, is then
                // copied to +16, +28 and +40.
                ram.WriteU8(c.S0 + 5, (byte)c.T2);
                ram.WriteU8(c.S0 + 6, (byte)c.T2);
                ram.WriteU8(c.S0 + 4, (byte)c.T2);
                c.V1 = ram.ReadU32(c.S0 + 4);

                c.A0 = ram.ReadU32(c.S0 + 4);

                c.A1 = ram.ReadU32(c.S0 + 4);

                // +50 starts as 6. Bit 0x8 is then ORed in for record 2 when +48 lacks bit 0x100,
                // and for record 1 when it has it; record 0 never gets it here.
                c.V0 = 0x6u;
                ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 0x2u;
                ram.WriteU32(c.S0 + 16, c.V1);
                ram.WriteU32(c.S0 + 28, c.A0);
                if (c.S2 != c.V0)
                {
                    ram.WriteU32(c.S0 + 40, c.A1);
                }
                else
                {
                    ram.WriteU32(c.S0 + 40, c.A1);
                    c.V0 = ram.ReadU16(c.S1 + 48);

                    c.V0 &= 0x100u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x1u;
                        goto L_CheckSecondSegment;
                    }
                    c.V0 = 0x1u;
                    c.V0 = ram.ReadU16(c.S0 + 50);

                    c.V0 |= 0x8u;
                    ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                c.V0 = 0x1u;
            L_CheckSecondSegment:
                if (c.S2 != c.V0)
                {
                    c.A2 += 8u;
                }
                else
                {
                    c.A2 += 8u;
                    c.V0 = ram.ReadU16(c.S1 + 48);

                    c.V0 &= 0x100u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 50);

                        c.V0 |= 0x8u;
                        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                }
                c.S2 += 1u;
                c.S0 = ram.ReadU32(c.S0);

                c.V0 = ram.ReadU32(c.S0);

                if (c.V0 == 0u) break;
                c.T1 += 8u;
            }
            c.T1 += 8u;
        }
        // The last record gets fixed values: +26 = 0x15, +14 from entity +22, and halfwords at X-8
        // and X+8. It also gets Y-36 and Y+36, +38 = 0xAA and +50 = 0x33.
        c.V0 = 0x15u;
        ram.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V1 = ram.ReadU16(c.S1 + 22);

        c.V0 = 0x40u;
        ram.WriteU8(c.S0 + 36, (byte)c.V0);
        ram.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = 0x50u;
        ram.WriteU8(c.S0 + 48, (byte)c.V0);
        ram.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = 0x48u;
        ram.WriteU8(c.S0 + 25, (byte)0);
        ram.WriteU8(c.S0 + 13, (byte)0);
        ram.WriteU8(c.S0 + 49, (byte)c.V0);
        ram.WriteU8(c.S0 + 37, (byte)c.V0);
        ram.WriteU16(c.S0 + 14, (ushort)c.V1);
        c.V0 = ram.ReadU16(c.S1 + 2);

        c.V0 -= 8u;
        ram.WriteU16(c.S0 + 32, (ushort)c.V0);
        ram.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 2);

        c.V0 += 8u;
        ram.WriteU16(c.S0 + 44, (ushort)c.V0);
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 6);

        c.A0 = c.S1;
        c.V0 -= 36u;
        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V1 = ram.ReadU16(c.S1 + 6);

        c.V0 = 0xAAu;
        ram.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 0x33u;
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V1 += 36u;
        ram.WriteU16(c.S0 + 46, (ushort)c.V1);
        ram.WriteU16(c.S0 + 34, (ushort)c.V1);
        c.RA = 0x801C80B0u;
        // When SealedDoorIsNearPlayer_nz0 returns zero, setup continues straight into the
        // collision code with A0 still holding the entity. When it returns nonzero, angle +132 is
        // preset to 0x800 (flag 0x100 set) or 0x1000 (clear) and the step becomes 4.
        SealedDoorIsNearPlayer_nz0(c, m);
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
            goto L_CheckCollision;
        }
        c.A0 = c.S1;
        c.V0 = ram.ReadU16(c.S1 + 48);

        c.V0 &= 0x100u;
        if (c.V0 != 0u)
        {
            c.V0 = 0x800u;
        }
        else
        {
            c.V0 = 0x800u;
            c.V0 = ram.ReadU16(c.S1 + 48);

            c.V1 = 0x1000u;
            c.V0 &= 0x100u;
            if (c.V0 == 0u)
            {
                ram.WriteU16(c.S1 + 132, (ushort)c.V1);
                goto L_SetDoorState;
            }
            ram.WriteU16(c.S1 + 132, (ushort)c.V1);
            c.V0 = 0x800u;
        }
        ram.WriteU16(c.S1 + 132, (ushort)c.V0);
    L_SetDoorState:
        c.V0 = 0x18u;
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12028, c.V0);
        c.V0 = 0x4u;
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 13284, 0u);
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12020, 0u);
        ram.WriteU16(c.S1 + 86, (ushort)0);
        goto L_StoreStep;

    // GetPlayerCollisionWith_nz0 gets the entity plus 8, 0x20 and 5. The angle at +132 is then
    // reset to 0xC00 on each pass through here.
    L_801C8110: // 0x801C8110
        c.A0 = c.S1;
    L_CheckCollision:
        c.A1 = 0x8u;
        c.A2 = 0x20u;
        c.A3 = 0x5u;
        c.RA = 0x801C8124u;
        GetPlayerCollisionWith_nz0(c, m);
        c.V1 = ram.ReadU32(c.S1 + 100);

        c.V0 = 0xC00u;
        ram.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S0);

        if (c.V0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.V1 = 0x6u;
            // Record 0 gets +50 = 6 and later records get bit 0x8 ORed in. The last record gets
            // 0x33 after the loop.
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.S2 != 0u)
                {
                    c.V0 = ram.ReadU16(c.S0 + 50);

                    c.V0 |= 0x8u;
                    ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                else
                {
                    ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                }
                c.S0 = ram.ReadU32(c.S0);

                c.V0 = ram.ReadU32(c.S0);

                if (c.V0 == 0u) break;
                c.S2 += 1u;
            }
            c.S2 += 1u;
        }
        c.V0 = 0x33u;
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        // When the halfword at 0x800733EC equals GetSideToPlayer_nz0's result, the rest is skipped
        // and L_Update runs.
        c.S0 = 0x80070000u;
        c.S0 = ram.ReadU16(c.S0 + 13292);

        c.RA = 0x801C81B4u;
        GetSideToPlayer_nz0(c, m);
        if (c.S0 == c.V0)
        {
            c.V0 = 0x19u;
            goto L_Update;
        }
        // Continues to the proximity check only when the halfword at 0x80073404 is 1, or is 0x19
        // with a nonzero word at 0x8003C9A0.
        c.V0 = 0x19u;
        c.V1 = 0x80070000u;
        c.V1 = ram.ReadU16(c.V1 + 13316);

        if (c.V1 != c.V0)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 13920);

            if (c.V0 != 0u)
            {
                c.V0 = 0x1u;
                goto L_CheckNear;
            }
            c.V0 = 0x1u;
        }
        if (c.V1 != c.V0) goto L_Update;
    L_CheckNear:
        c.A0 = c.S1;
        c.RA = 0x801C81F4u;
        SealedDoorIsNearPlayer_nz0(c, m);
        if (c.V0 == 0u) goto L_Update;
        // With bit 0x2 of byte 0x80097974 clear, one spawn is attempted, guarded by byte +137.
        // AllocEntity_nz0 gets the range 0x8007D858 to 0x8007D858+6016. A zero result leaves +137
        // at 0, so the attempt repeats on a later call.
        c.V0 = 0x80090000u;
        c.V0 = ram.ReadU8(c.V0 + 31092);

        c.V0 &= 0x2u;
        if (c.V0 == 0u)
        {
            c.V0 = ram.ReadU8(c.S1 + 137);

            if (c.V0 != 0u) goto L_Update;
            c.A0 = 0x80080000u;
            c.A0 -= 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801C8234u;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0xEu;
                goto L_Update;
            }
            c.A0 = 0xEu;
            c.A1 = c.S0;
            c.V0 = 0x1u;
            ram.WriteU8(c.S1 + 137, (byte)c.V0);
            c.RA = 0x801C8250u;
            // The new entity gets type 0xE from CreateEntityFromCurrentEntity_nz0, X 0x80, Y 0xB0
            // and the word 0x80182710 at +124.
            CreateEntityFromCurrentEntity_nz0(c, m);
            c.V0 = 0x80u;
            ram.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = 0xB0u;
            ram.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = 0x80180000u;
            c.V0 += 10000u;
            ram.WriteU32(c.S0 + 124, c.V0);
            goto L_Update;
        }
        // With bit 0x2 set, bit 0x8 is cleared on the records the setup marked: record 0 always,
        // record 1 when +48 lacks 0x100, record 2 when it has it. This loop ends on a null pointer
        // rather than a zero link, so it also visits the last record.
        c.V0 = ram.ReadU32(c.S1 + 100);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000u;
        c.V0 += 28652u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.A0 = 0x1u;
            c.V1 = 0x2u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.S2 == c.A0)
                {
                    c.V0 = ram.ReadU16(c.S1 + 48);

                    c.V0 &= 0x100u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 50);

                        c.V0 &= 0xFFF7u;
                        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                }
                if (c.S2 == c.V1)
                {
                    c.V0 = ram.ReadU16(c.S1 + 48);

                    c.V0 &= 0x100u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 50);

                        c.V0 &= 0xFFF7u;
                        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                }
                if (c.S2 == 0u)
                {
                    c.V0 = ram.ReadU16(c.S0 + 50);

                    c.V0 &= 0xFFF7u;
                    ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                c.S0 = ram.ReadU32(c.S0);

                if (c.S0 == 0u) break;
                c.S2 += 1u;
            }
            c.S2 += 1u;
        }
        // Clears +86, stores 0 at 0x80072EF4 and 2 at 0x80072EFC, and sets byte +136 to the
        // inverse of bit 0 of GetSideToPlayer_nz0. It then calls the pointer at 0x8003C7DC with
        // 1602 and advances the step.
        c.V0 = 0x2u;
        ram.WriteU16(c.S1 + 86, (ushort)0);
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12020, 0u);
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12028, c.V0);
        c.RA = 0x801C8348u;
        GetSideToPlayer_nz0(c, m);
        c.V0 &= 0x1u;
        c.V0 ^= 0x1u;
        ram.WriteU8(c.S1 + 136, (byte)c.V0);
        c.V0 = 0x80040000u;
        c.V0 = ram.ReadU32(c.V0 - 14372);

        c.A0 = 0x642u; // 1602
        c.RA = 0x801C8368u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 44);

        c.V0 += 1u;
        goto L_StoreStep;

    // Moves the angle at +132 by 32 per call: up to 0x1000 when +48 lacks 0x100, down to 0x800
    // when it has it, clamping at the limit. The step advances only on reaching the limit. From
    // 0xC00 either way takes 32 calls.
    L_801C8374: // 0x801C8374
        c.V0 = 0x18u;
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12020, 0u);
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12028, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 48);

        c.V0 &= 0x100u;
        if (c.V0 == 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 132);

            c.V0 += 32u;
            ram.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 4096 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 0x1000u;
            }
            else
            {
                c.V0 = 0x1000u;
                ram.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 132);

            c.V0 = 0x1000u;
            if (c.V1 != c.V0) goto L_Update;
            c.V0 = ram.ReadU16(c.S1 + 44);

            c.V0 += 1u;
            goto L_StoreStep;
        }
        c.V0 = ram.ReadU16(c.S1 + 132);

        c.V0 -= 32u;
        ram.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 2049 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 0x800u;
        }
        else
        {
            c.V0 = 0x800u;
            ram.WriteU16(c.S1 + 132, (ushort)c.V0);
        }
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 132);

        c.V0 = 0x800u;
        if (c.V1 != c.V0) goto L_Update;
        c.V0 = ram.ReadU16(c.S1 + 44);

        c.V0 += 1u;
        goto L_StoreStep;

    // While the signed word at 0x80072EFC is 4 or more, this leaves through L_Exit and skips
    // L_Update. Otherwise 0x80072EF4 gets 0x8000 when +136 is set, else 0x2000, 0x80072EFC gets 3
    // and the step advances.
    L_801C8424: // 0x801C8424
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 + 12028);

        c.V0 = (int)c.V0 < 4 ? 1u : 0u;
        if (c.V0 == 0u) goto L_Exit;
        c.V0 = ram.ReadU8(c.S1 + 136);

        if (c.V0 != 0u)
        {
            c.V0 = 0x8000u;
        }
        else
        {
            c.V0 = 0x2000u;
        }
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12020, c.V0);
        c.V0 = 0x3u;
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12028, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 44);

        c.V0 += 1u;
        goto L_StoreStep;

    // Stores the same 0x8000 or 0x2000 value and writes 4 to 0x80072EFC through S0. It holds here
    // while SealedDoorIsNearPlayer_nz0 returns nonzero. Once it returns zero, the pointer at
    // 0x8003C7DC is called with 1602, the step advances and 0x80072EFC is zeroed.
    L_801C8478: // 0x801C8478
        c.V0 = ram.ReadU8(c.S1 + 136);

        if (c.V0 != 0u)
        {
            c.V0 = 0x8000u;
        }
        else
        {
            c.V0 = 0x8000u;
            c.V0 = 0x2000u;
        }
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12020, c.V0);
        c.S0 = 0x80070000u;
        c.S0 += 12028u;
        c.V0 = 0x4u;
        ram.WriteU32(c.S0, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801C84ACu;
        SealedDoorIsNearPlayer_nz0(c, m);
        if (c.V0 != 0u) goto L_Update;
        c.V0 = 0x80040000u;
        c.V0 = ram.ReadU32(c.V0 - 14372);

        c.A0 = 0x642u;
        c.RA = 0x801C84C8u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 44);

        c.V0 += 1u;
        ram.WriteU16(c.S1 + 44, (ushort)c.V0);
        ram.WriteU32(c.S0, 0u);
        goto L_Update;

    // Moves the angle back toward 0xC00 by 32 per call, from above when +48 lacks 0x100 and from
    // below when it has it, clamping at 0xC00. Only an angle of exactly 0xC00 lets the closing
    // steps run.
    L_801C84E0: // 0x801C84E0
        c.V0 = 0x4u;
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12020, 0u);
        c.At = 0x80070000u;
        ram.WriteU32(c.At + 12028, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 48);

        c.V0 &= 0x100u;
        if (c.V0 == 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 132);

            c.V0 -= 32u;
            ram.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 3073 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0xC00u;
                goto L_CheckClosed;
            }
            c.V0 = 0xC00u;
        }
        else
        {
            c.V0 = ram.ReadU16(c.S1 + 132);

            c.V0 += 32u;
            ram.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 3072 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 0xC00u;
                goto L_CheckClosed;
            }
            c.V0 = 0xC00u;
        }
        ram.WriteU16(c.S1 + 132, (ushort)c.V0);
    L_CheckClosed:
        c.V1 = (uint)(short)ram.ReadU16(c.S1 + 132);

        c.V0 = 0xC00u;
        if (c.V1 != c.V0) goto L_Update;
        c.V0 = ram.ReadU32(c.S1 + 100);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000u;
        c.V0 += 28652u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            // Sets bit 0x8 in +50 of every record, except record 0 when +48 has bit 0x1000.
            // Afterwards +86 becomes 1 and the step is set to 1.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.S1 + 48);

                c.V0 &= 0x1000u;
                if (c.V0 == 0u || c.S2 != 0u)
                {
                    c.V0 = ram.ReadU16(c.S0 + 50);

                    c.V0 |= 0x8u;
                    ram.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                c.S0 = ram.ReadU32(c.S0);

                if (c.S0 == 0u) break;
                c.S2 += 1u;
            }
            c.S2 += 1u;
        }
        c.V0 = 0x1u;
        ram.WriteU16(c.S1 + 86, (ushort)c.V0);
    // Every path that reaches here has the new step in V0; L_Update then runs with it.
    L_StoreStep:
        ram.WriteU16(c.S1 + 44, (ushort)c.V0);
    // For any step other than 1, two function pointers are called: the one at 0x8003C820 with (1,
    // 0x20) and the one at 0x8003C824 with (1, 1).
    L_Update:
        c.V1 = ram.ReadU16(c.S1 + 44);

        c.V0 = 0x1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 0x1u;
        }
        else
        {
            c.A0 = 0x1u;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 14304);

            c.A1 = 0x20u;
            c.RA = 0x801C8608u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x1u;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 14300);

            c.A1 = 0x1u;
            c.RA = 0x801C8620u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is X minus +134, then minus 1 when +48 has 0x100 or plus 1 when it lacks it. For X =
        // 100 and +134 = 4 (flag clear) that is 97.
        c.A0 = ram.ReadU16(c.S1 + 2);

        c.V1 = ram.ReadU16(c.S1 + 134);

        c.V0 = ram.ReadU16(c.S1 + 48);

        c.V0 &= 0x100u;
        if (c.V0 == 0u)
        {
            c.A0 -= c.V1;
        }
        else
        {
            c.A0 -= c.V1;
            c.S4 = c.A0 - 1u;
            goto L_DrawSegments;
        }
        c.S4 = c.A0 + 1u;
    L_DrawSegments:
        c.V1 = ram.ReadU32(c.S1 + 100);

        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S0);

        c.V1 = ram.ReadU16(c.S1 + 132);

        if (c.V0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            // S3 is the signed angle. T3 records whether it is below 3585 and is saved in stack
            // slot +16, because it is read back after the rcos and rsin calls. FP = (angle &
            // 0x3FF) >> 4 ranges 0 to 63; S5 = FP + 63. For 0xE20 (3616), FP is 34 and S5 is 97.
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T3 = (int)c.S3 < 3585 ? 1u : 0u;
            ram.WriteU32(c.SP + 16, c.T3);
            c.V0 = c.V1 & 0x3FFu;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 0x3Fu;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Records with bit 0x8 in +50 get no writes this frame.
                c.V0 = ram.ReadU16(c.S0 + 50);

                c.V0 &= 0x8u;
                if (c.V0 == 0u)
                {
                    c.V0 = ram.ReadU16(c.S1 + 48);

                    c.V0 &= 0x100u;
                    if (c.V0 == 0u)
                    {
                        if (c.S2 != 0u)
                        {
                            c.V0 = 0x1000u;
                        }
                        else
                        {
                            // Record 0, flag clear: S7 = S4 + 2*(rcos >> 8), so a cosine of 2048
                            // gives S4 + 16. The second halfword pair is that value minus (3*(rsin
                            // >> 4)) >> 7; a sine of 4096 gives a drop of 6. At 3969 and above the
                            // drop is replaced by +1.
                            c.V0 = 0x1000u;
                            c.A0 = c.S3;
                            c.RA = 0x801C86D8u;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 <<= 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            ram.WriteU16(c.S0 + 32, (ushort)c.S7);
                            ram.WriteU16(c.S0 + 8, (ushort)c.S7);
                            c.RA = 0x801C86F8u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 += c.V0;
                            c.V0 = ram.ReadU16(c.S0 + 8);

                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 -= c.V1;
                            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                            c.V0 = (int)c.S3 < 3969 ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = ram.ReadU16(c.S0 + 8);

                                c.V0 += 1u;
                                ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                                ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            // Angles below 3585 (T3 set) take bytes 3 and 0x0D, others 4 and 0x0C.
                            c.T3 = ram.ReadU32(c.SP + 16);

                            if (c.T3 != 0u)
                            {
                                c.V0 = 0x4u;
                            }
                            else
                            {
                                c.V0 = 0x4u;
                                ram.WriteU8(c.S0 + 36, (byte)c.V0);
                                ram.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xCu;
                                goto L_SetBottomV;
                            }
                            c.V0 = 0x3u;
                            ram.WriteU8(c.S0 + 36, (byte)c.V0);
                            ram.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xDu;
                        L_SetBottomV:
                            ram.WriteU8(c.S0 + 48, (byte)c.V0);
                            ram.WriteU8(c.S0 + 24, (byte)c.V0);
                            // Lower colour bytes become 0x3F at exactly 0x1000, else 0x7F - FP;
                            // with FP = 34 that is 93.
                            c.V0 = 0x1000u;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x7Fu;
                                goto L_FadeLower;
                            }
                            c.V0 = 0x7Fu;
                            c.V0 = 0x3Fu;
                            goto L_SetLowerColor;
                        }
                        // Later records, flag clear, span S4 to the S7 last computed for record 0.
                        // Their upper colour bytes are 0x3F at exactly 0x1000, else FP.
                        ram.WriteU16(c.S0 + 32, (ushort)c.S4);
                        ram.WriteU16(c.S0 + 8, (ushort)c.S4);
                        ram.WriteU16(c.S0 + 44, (ushort)c.S7);
                        if (c.S3 != c.V0)
                        {
                            ram.WriteU16(c.S0 + 20, (ushort)c.S7);
                        }
                        else
                        {
                            ram.WriteU16(c.S0 + 20, (ushort)c.S7);
                            c.V0 = 0x3Fu;
                            goto L_SetUpperColor;
                        }
                        ram.WriteU8(c.S0 + 5, (byte)c.S6);
                        ram.WriteU8(c.S0 + 6, (byte)c.S6);
                        ram.WriteU8(c.S0 + 4, (byte)c.S6);
                        ram.WriteU8(c.S0 + 29, (byte)c.S6);
                        ram.WriteU8(c.S0 + 30, (byte)c.S6);
                        ram.WriteU8(c.S0 + 28, (byte)c.S6);
                        goto L_NextSegment;
                    }
                    // With the flag set, records after 0 go to L_StraightSegment with S7 - 1.
                    if (c.S2 != 0u)
                    {
                        c.V0 = c.S7 - 1u;
                        goto L_StraightSegment;
                    }
                    c.V0 = c.S7 - 1u;
                    // Record 0, flag set: S7 goes to +20/+44, and +8/+32 is that value plus
                    // (3*(rsin >> 4)) >> 7. Below 2176 this is replaced by S7 - 1.
                    c.A0 = c.S3;
                    c.RA = 0x801C87CCu;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 <<= 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    ram.WriteU16(c.S0 + 44, (ushort)c.S7);
                    ram.WriteU16(c.S0 + 20, (ushort)c.S7);
                    c.RA = 0x801C87ECu;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V0 = ram.ReadU16(c.S0 + 20);

                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 += c.V1;
                    ram.WriteU16(c.S0 + 32, (ushort)c.V0);
                    ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                    // Bytes 4/0x0C below 2560, 3/0x0D from 2561; exactly 2560 leaves whichever
                    // bytes the record already held.
                    c.V0 = (int)c.S3 < 2176 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                        c.V0 = ram.ReadU16(c.S0 + 20);

                        c.V0 -= 1u;
                        ram.WriteU16(c.S0 + 32, (ushort)c.V0);
                        ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = (int)c.S3 < 2560 ? 1u : 0u;
                    }
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x4u;
                    }
                    else
                    {
                        c.V0 = 0x4u;
                        ram.WriteU8(c.S0 + 36, (byte)c.V0);
                        ram.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xCu;
                        ram.WriteU8(c.S0 + 48, (byte)c.V0);
                        ram.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                    c.V0 = (int)c.S3 < 2561 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x800u;
                    }
                    else
                    {
                        c.V0 = 0x800u;
                        c.V0 = 0x3u;
                        ram.WriteU8(c.S0 + 36, (byte)c.V0);
                        ram.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 0xDu;
                        ram.WriteU8(c.S0 + 48, (byte)c.V0);
                        ram.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 0x800u;
                    }
                    // Upper colour bytes are 0x7F at exactly 0x800, else S5 (FP + 63).
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 0x7Fu;
                        goto L_SetUpperFade;
                    }
                    c.V0 = 0x7Fu;
                L_SetUpperColor:
                    ram.WriteU8(c.S0 + 5, (byte)c.V0);
                    ram.WriteU8(c.S0 + 6, (byte)c.V0);
                    ram.WriteU8(c.S0 + 4, (byte)c.V0);
                    ram.WriteU8(c.S0 + 29, (byte)c.V0);
                    ram.WriteU8(c.S0 + 30, (byte)c.V0);
                    ram.WriteU8(c.S0 + 28, (byte)c.V0);
                    goto L_NextSegment;
                L_SetUpperFade:
                    ram.WriteU8(c.S0 + 5, (byte)c.S5);
                    ram.WriteU8(c.S0 + 6, (byte)c.S5);
                    ram.WriteU8(c.S0 + 4, (byte)c.S5);
                    ram.WriteU8(c.S0 + 29, (byte)c.S5);
                    ram.WriteU8(c.S0 + 30, (byte)c.S5);
                    ram.WriteU8(c.S0 + 28, (byte)c.S5);
                    goto L_NextSegment;
                // Spans S7 - 1 to S4. Lower colour bytes are 0x3F at exactly 0x800, else 0x3F -
                // FP; with FP = 34 that gives 29.
                L_StraightSegment:
                    ram.WriteU16(c.S0 + 32, (ushort)c.V0);
                    ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = 0x800u;
                    ram.WriteU16(c.S0 + 44, (ushort)c.S4);
                    if (c.S3 != c.V0)
                    {
                        ram.WriteU16(c.S0 + 20, (ushort)c.S4);
                    }
                    else
                    {
                        ram.WriteU16(c.S0 + 20, (ushort)c.S4);
                        c.V0 = 0x3Fu;
                        goto L_SetLowerColor;
                    }
                    c.V0 = 0x3Fu;
                L_FadeLower:
                    c.V0 -= c.FP;
                L_SetLowerColor:
                    ram.WriteU8(c.S0 + 17, (byte)c.V0);
                    ram.WriteU8(c.S0 + 18, (byte)c.V0);
                    ram.WriteU8(c.S0 + 16, (byte)c.V0);
                    ram.WriteU8(c.S0 + 41, (byte)c.V0);
                    ram.WriteU8(c.S0 + 42, (byte)c.V0);
                    ram.WriteU8(c.S0 + 40, (byte)c.V0);
                }
            // The loop ends on the record whose link is zero, so the last record gets only the
            // writes after the loop.
            L_NextSegment:
                c.S0 = ram.ReadU32(c.S0);

                c.V0 = ram.ReadU32(c.S0);

                if (c.V0 == 0u) break;
                c.S2 += 1u;
            }
            c.S2 += 1u;
        }
        // The last record gets +50 = 0x33 while +86 is nonzero, else 0x0A, and +14 from entity
        // +22.
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 86);

        if (c.V0 != 0u)
        {
            c.V0 = 0x33u;
        }
        else
        {
            c.V0 = 0x33u;
            c.V0 = 0xAu;
        }
        ram.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 22);

        ram.WriteU16(c.S0 + 14, (ushort)c.V0);
        // +130 rises by 32 per call. A sum of 897 or more as signed is stored negated, so 896 is
        // kept but 928 becomes -928, and the value climbs back from there. +22 becomes |+130| >> 8
        // plus 563, giving 563 to 566; 600 gives 565.
        c.V0 = ram.ReadU16(c.S1 + 130);

        c.V1 = c.V0 + 32u;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 897 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            ram.WriteU16(c.S1 + 130, (ushort)c.V1);
        }
        else
        {
            ram.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V0 = 0u - c.V1;
            ram.WriteU16(c.S1 + 130, (ushort)c.V0);
        }
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 130);

        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 += 563u;
        ram.WriteU16(c.S1 + 22, (ushort)c.V0);
        // Writes four halfwords at rows Y-24, Y-8, Y+8 and Y+24. The row is ((Y + offset +
        // halfword at 0x80073092) as signed 16) >> 4, and the column is ((X + halfword at
        // 0x8007308E) as signed 16) >> 4. The address is the word at 0x80073084 plus 2*(column +
        // row * word at 0x800730A4 * 16).
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 86);

        c.A0 = ram.ReadU8(c.S1 + 48);

        if (c.V0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.A3 = 0x80070000u;
            c.A3 += 12430u;
            c.V1 = 0x80180000u;
            c.V1 += 9936u;
            // The source row is 0x801826D0 + (low byte of +48)*16. When +86 is nonzero, entries 0
            // to 3 of the row are used; at Y = 128 with a zero offset, the first write lands in
            // row 6.
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.S1 + 6);

                c.V1 = ram.ReadU16(c.A3 + 4);

                c.V0 += c.A1;
                c.V0 += c.V1;
                c.V0 <<= 16;
                c.V1 = ram.ReadU32(c.A3 + 22);

                c.V0 = (uint)((int)c.V0 >> 20);
                var row = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)row;
                c.HI = (uint)(row >> 32);
                c.A0 = ram.ReadU16(c.A2);

                c.A2 += 2u;
                c.S2 += 1u;
                c.S4 = ram.ReadU16(c.S1 + 2);

                c.V1 = ram.ReadU16(c.A3);

                c.V1 = c.S4 + c.V1;
                c.V1 <<= 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 <<= 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000u;
                c.V1 = ram.ReadU32(c.V1 + 12420);

                c.V0 <<= 1;
                c.V0 += c.V1;
                ram.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A1 += 16u;
            }
            c.A1 += 16u;
            goto L_Exit;
        }
        // Same grid writes as above but reading entries 4 to 7 of the row, at A2+8, because +86 is
        // zero.
        c.A3 = 0x80070000u;
        c.A3 += 12430u;
        c.V1 = 0x80180000u;
        c.V1 += 9936u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU16(c.S1 + 6);

            c.V1 = ram.ReadU16(c.A3 + 4);

            c.V0 += c.A1;
            c.V0 += c.V1;
            c.V0 <<= 16;
            c.V1 = ram.ReadU32(c.A3 + 22);

            c.V0 = (uint)((int)c.V0 >> 20);
            var row = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)row;
            c.HI = (uint)(row >> 32);
            c.A0 = ram.ReadU16(c.A2 + 8);

            c.A2 += 2u;
            c.S2 += 1u;
            c.S4 = ram.ReadU16(c.S1 + 2);

            c.V1 = ram.ReadU16(c.A3);

            c.V1 = c.S4 + c.V1;
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 <<= 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000u;
            c.V1 = ram.ReadU32(c.V1 + 12420);

            c.V0 <<= 1;
            c.V0 += c.V1;
            ram.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (int)c.S2 < 4 ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.A1 += 16u;
        }
        c.A1 += 16u;
    // Restores RA, FP, S7 to S0 from offsets 60 down to 24 and releases 64 bytes; this frame
    // layout differs from the 24-byte one at L_Return.
    L_Exit:
        c.RA = ram.ReadU32(c.SP + 60);

        c.FP = ram.ReadU32(c.SP + 56);

        c.S7 = ram.ReadU32(c.SP + 52);

        c.S6 = ram.ReadU32(c.SP + 48);

        c.S5 = ram.ReadU32(c.SP + 44);

        c.S4 = ram.ReadU32(c.SP + 40);

        c.S3 = ram.ReadU32(c.SP + 36);

        c.S2 = ram.ReadU32(c.SP + 32);

        c.S1 = ram.ReadU32(c.SP + 28);

        c.S0 = ram.ReadU32(c.SP + 24);

        c.SP += 64u;
    }
}
