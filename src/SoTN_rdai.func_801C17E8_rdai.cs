/*
 * Runs one update of a step-driven state machine for the record whose address arrives in A0. The
 * 16-bit step at offset 44 picks the branch: step 0 initializes the record, step 2 steers toward
 * the point held at offsets 138/142, and steps 4 and 8 run short sequences counted by the sub-step
 * at offset 46. Each branch writes a 32-bit pair at offsets 8 and 12 or adjusts the angle at
 * offset 30. Every branch then reaches L13, which turns that angle into the 16-bit pair at offsets
 * 16 and 18. Registers live in CpuContext, and S0–S3 and RA are saved in a 40-byte stack frame and
 * restored before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rdai
{
    /* RDAI AI Function */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C17E8_rdai(CpuContext c, IMemory m)
    {
        // The cast assumes the memory object is a PSMemory; any other IMemory makes it throw
        // InvalidCastException.
        PSMemory p = (PSMemory) m;
        long product;
        
        // S0–S3 and RA are stored at SP+16..32 because the calls below overwrite them and the
        // caller expects them back; each call first loads RA with its return point.
        c.SP -= 40;

        p.WriteU32(c.SP + 24, c.S2);
        // S2 keeps the record address for the whole method, since A0 is reused to pass arguments.
        c.S2 = c.A0;
        p.WriteU32(c.SP + 32, c.RA);
        p.WriteU32(c.SP + 28, c.S3);
        p.WriteU32(c.SP + 20, c.S1);
        p.WriteU32(c.SP + 16, c.S0);

        // If bit 256 of the word at +52 is set and the step is below 8, 0x801B8684 is called with
        // 8. The step is then read again rather than reused.
        c.V0 = p.ReadU32(c.S2 + 52);

        c.V0 = c.V0 & 256;

        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V0 < 8 ? 1 : 0);

            if (c.V0 != 0)
            {
                c.A0 = 8;

                c.RA = 0x801C1834;

                Dispatcher.Call(c, m, 0x801B8684);
            }
        }

        // Step dispatch: 2 falls through to the steering code below, 0 goes to L0, 4 to L2 and 8
        // to L8. Step 1 and any other value skip to L13 with a speed of 22.
        c.V1 = p.ReadU16(c.S2 + 44);

        c.A0 = 2;

        if (c.V1 == c.A0)
        {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);

            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.S1 = 22;

                    goto L0;
                }

                c.S1 = 22;

                goto L13;
            }

            c.V0 = 4;

            if (c.V1 == c.V0)
            {
                c.V0 = 8;

                goto L2;
            }

            c.V0 = 8;

            if (c.V1 == c.V0)
            {
                c.V0 = 1;

                goto L8;
            }

            c.V0 = 1;
            c.S1 = 22;

            goto L13;

            L0:

            c.A0 = 0x80180000;
            // The address 0x80180000 + 2228 is the argument to RDAI_InitializeEntity.
            c.A0 = c.A0 + 2228;

            c.RA = 0x801C1888;

            RDAI_InitializeEntity(c, m);

            // Offset 25 gets 4 in both cases. Offset 86 gets 4 when bit 256 of the halfword at +48
            // is set, otherwise 5. L7 then calls 0x801B8684 with 2.
            c.V0 = p.ReadU16(c.S2 + 48);
            c.V1 = 4;
            c.V0 = c.V0 & 256;

            if (c.V0 == 0)
            {
                p.WriteU8(c.S2 + 25, (byte)c.V1);
            }
            else
            {
                p.WriteU8(c.S2 + 25, (byte)c.V1);
                c.V0 = 4;

                goto L1;
            }

            c.V0 = 5;

            L1:

            p.WriteU16(c.S2 + 86, (ushort)c.V0);

            goto L7;
        }

        c.RA = 0x801C18B8;

        Dispatcher.Call(c, m, 0x801B7DF8);

        c.V1 = (uint)(short)p.ReadU16(c.S2 + 138);
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 2);
        // S0 = dx and S1 = dy are the signed 16-bit differences between the point at +138/+142 and
        // the coordinates at +2/+6. For example, dx 30 and dy 40 give 900 + 1600 = 2500 for
        // SquareRoot0.
        c.S0 = (uint)((int)c.V1 - (int)c.V0);

        product = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);

        c.V1 = (uint)(short)p.ReadU16(c.S2 + 142);
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 6);
        c.A1 = c.LO;
        c.S1 = (uint)((int)c.V1 - (int)c.V0);

        product = (long)(int)c.S1 * (long)(int)c.S1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);

        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;

        c.RA = 0x801C18F0;

        SoTN_main.SquareRoot0(c, m);

        c.S3 = c.V0;
        // A SquareRoot0 result of 57 or more is capped at 56, so the pair written to +8/+12 never
        // exceeds 56 times what rcos/rsin return.
        c.V0 = (uint)((int)c.S3 < 57 ? 1 : 0);

        if (c.V0 != 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.S3 = 56;
        }

        c.A1 = c.S0;

        c.RA = 0x801C190C;

        // ratan2 takes dy in A0 and dx in A1; its result is cut to 16 bits and sign-extended
        // before rcos and rsin use it.
        SoTN_main.ratan2(c, m);

        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;

        c.RA = 0x801C191C;

        SoTN_main.rcos(c, m);

        // These products are stored as full words with no shift, unlike the >>12 scaling at L13.
        product = (long)(int)c.S3 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);

        c.A0 = c.S0;
        c.V0 = c.LO;

        p.WriteU32(c.S2 + 8, c.V0);

        c.RA = 0x801C1930;

        SoTN_main.rsin(c, m);

        product = (long)(int)c.S3 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);

        c.A0 = c.S2;
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 13272;
        c.V0 = c.LO;

        p.WriteU32(c.S2 + 12, c.V0);

        c.RA = 0x801C194C;

        // The angle toward the record at 0x80070000 + 13272, minus 1024 and sign-extended, is the
        // target that RDAI_StepTowards moves the halfword at +30 toward by 16.
        RDAI_GetAngleBetweenEntities(c, m);

        c.A0 = c.S2 + 30;
        c.V0 = c.V0 - 1024;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.A2 = 16;

        c.RA = 0x801C1964;

        RDAI_StepTowards(c, m);

        // A zero byte at +148 leaves the step unchanged. With bit 4 set, the counter at +150 is
        // decremented and the code waits while its low 16 bits are nonzero. With bit 4 clear, or
        // once the counter hits zero, 0x801B8684 is called with 4.
        c.V0 = p.ReadU8(c.S2 + 148);

        if (c.V0 == 0)
            goto L12;

        c.V0 = p.ReadU8(c.S2 + 148);
        c.V0 = c.V0 & 4;

        if (c.V0 == 0)
        {
            c.S1 = 22;
        }
        else
        {
            c.S1 = 22;

            c.V0 = p.ReadU16(c.S2 + 150);
            c.V0 = c.V0 - 1;

            p.WriteU16(c.S2 + 150, (ushort)c.V0);

            c.V0 = c.V0 << 16;

            if (c.V0 != 0)
                goto L13;
        }

        c.A0 = 4;

        c.RA = 0x801C19AC;

        Dispatcher.Call(c, m, 0x801B8684);
        goto L13;

        L2:

        c.V1 = p.ReadU16(c.S2 + 46);

        c.V0 = 1;

        if (c.V1 != c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);

            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.S1 = 22;

                    goto L3;
                }

                c.S1 = 22;

                goto L13;
            }

            if (c.V1 == c.A0)
            {
                c.V0 = 3;

                goto L5;
            }

            c.V0 = 3;

            if (c.V1 == c.V0)
            {
                c.S1 = 22;

                goto L6;
            }

            c.S1 = 22;

            goto L13;

            L3:

            c.V0 = p.ReadU8(c.S2 + 148);
            c.V0 = c.V0 & 2;

            if (c.V0 == 0)
            {
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 13272;
                c.A0 = c.S2;

                c.RA = 0x801C1A1C;

                RDAI_GetAngleBetweenEntities(c, m);

                p.WriteU16(c.S2 + 144, (ushort)c.V0);
            }

            // The stored angle minus 2048 feeds rcos and rsin, and each result is multiplied by 32
            // (<<5) into +8 and +12.
            c.A0 = (uint)(short)p.ReadU16(c.S2 + 144);
            c.A0 = c.A0 - 2048;

            c.RA = 0x801C1A2C;

            SoTN_main.rcos(c, m);
            
            c.A0 = (uint)(short)p.ReadU16(c.S2 + 144);
            c.V0 = c.V0 << 5;

            p.WriteU32(c.S2 + 8, c.V0);
            c.A0 = c.A0 - 2048;

            c.RA = 0x801C1A40;

            SoTN_main.rsin(c, m);

            // The high word of 4*b times this constant, less the sign of 4*b, is 4*b/6 rounded
            // toward zero. For b = 3: 12 * 715827883 = 2*2^32 + 4, so q = 2.
            c.A0 = 715784192;
            c.A1 = p.ReadU8(c.S2 + 48);
            c.A0 = c.A0 | 43691;
            c.V1 = c.A1 << 2;

            product = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);

            c.V0 = c.V0 << 5;

            p.WriteU32(c.S2 + 12, c.V0);
            c.A0 = c.A1;
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.A1 = c.V0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 4;
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 << 2;
            // S0 = S2 − 188*b + 188*q + 1128. For b = 3 and q = 2 that is S2 + 940, so the byte
            // written at +148 belongs to a record at that address.
            c.V1 = c.S2 - c.V1;
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 1128;

            c.A0 = p.ReadU8(c.S2 + 148);
            c.A0 = c.A0 & 2;

            // That byte gets 2 if this record's +148 has bit 2 set, otherwise 1, and the sub-step
            // then advances through L10.
            if (c.A0 == 0)
            {
                c.S0 = c.V1 + c.V0;
            }
            else
            {
                c.S0 = c.V1 + c.V0;
                c.V0 = 2;

                goto L4;
            }

            c.V0 = 1;

            L4:

            p.WriteU8(c.S0 + 148, (byte)c.V0);
            c.V0 = p.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;

            goto L10;
        }

        c.RA = 0x801C1AD4;

        // Each component becomes x − x/16, with negatives biased by 15 so the shift rounds toward
        // zero. For example, −100 becomes −100 − (−6) = −94.
        Dispatcher.Call(c, m, 0x801B7DF8);
        
        c.V1 = p.ReadU32(c.S2 + 8);

        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15;
        }

        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V1 - c.V0;
        c.V1 = p.ReadU32(c.S2 + 12);
        c.S0 = c.V0;

        p.WriteU32(c.S2 + 8, c.S0);

        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15;
        }

        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V1 - c.V0;

        p.WriteU32(c.S2 + 12, c.V0);

        c.S1 = c.V0;

        // The sub-step advances only when both components are below 8192 in magnitude, checked on
        // the already-reduced values.
        if ((int)c.S0 >= 0)
        {
            c.V0 = c.S0;
        }
        else
        {
            c.V0 = c.S0;
            c.V0 = 0 - c.V0;
        }

        c.V0 = (uint)((int)c.V0 < 8192 ? 1 : 0);

        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;

            if ((int)c.S1 >= 0)
            {
                c.V0 = c.S1;
            }
            else
            {
                c.V0 = c.S1;
                c.V0 = 0 - c.V0;
            }

            c.V0 = (uint)((int)c.V0 < 8192 ? 1 : 0);

            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;

                p.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
        }

        c.A1 = c.S0;

        c.RA = 0x801C1B60;

        // The reduced pair (A0 = +12, A1 = +8) gives a heading; minus 1024, it is approached by 8
        // per call at +30.
        SoTN_main.ratan2(c, m);

        c.A0 = c.S2 + 30;
        c.V0 = c.V0 - 1024;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.A2 = 8;

        c.RA = 0x801C1B78;

        RDAI_StepTowards(c, m);

        c.S1 = 22;

        goto L13;

        L5:

        c.A0 = c.S2 + 30;
        // Unlike the other StepTowards targets, this one is +144 minus 1024 without sign
        // extension; StepTowards turns by up to 32.
        c.S0 = (uint)(short)p.ReadU16(c.S2 + 144);
        c.A2 = 32;
        c.A1 = c.S0 - 1024;

        c.RA = 0x801C1B94;

        RDAI_StepTowards(c, m);

        // A zero return from RDAI_StepTowards keeps waiting. Otherwise the pair is set from the
        // stored angle times 128, a 48-tick countdown is put at +128, sound 1546 is played and the
        // sub-step advances.
        if (c.V0 == 0)
        {
            c.S1 = 22;

            goto L13;
        }

        c.S1 = 22;
        c.A0 = c.S0;

        c.RA = 0x801C1BA4;

        SoTN_main.rcos(c, m);

        c.A0 = c.S0;
        c.V0 = c.V0 << 7;

        p.WriteU32(c.S2 + 8, c.V0);

        c.RA = 0x801C1BB4;

        SoTN_main.rsin(c, m);

        c.A0 = 1546;
        c.V0 = c.V0 << 7;

        p.WriteU32(c.S2 + 12, c.V0);

        c.V0 = 48;

        p.WriteU16(c.S2 + 128, (ushort)c.V0);

        c.RA = 0x801C1BCC;

        RDAI_PlaySfxPositional(c, m);

        c.V0 = p.ReadU16(c.S2 + 46);
        c.V0 = c.V0 + 1;

        goto L10;

        L6:

        c.RA = 0x801C1BE0;

        Dispatcher.Call(c, m, 0x801B7DF8);

        c.RA = 0x801C1BE8;

        // The value returned by 0x801B7DB4 is tested as a bit mask against the larger component's
        // direction.
        Dispatcher.Call(c, m, 0x801B7DB4);

        c.A0 = c.V0;
        c.A2 = p.ReadU32(c.S2 + 8);
        c.A1 = p.ReadU32(c.S2 + 12);

        if ((int)c.A2 >= 0)
        {
            c.V1 = c.A2;
        }
        else
        {
            c.V1 = c.A2;
            c.V1 = 0 - c.V1;
        }

        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0 - c.V0;
        }

        // If |+12| < |+8|, bit 1 is tested, inverted when +8 is negative; otherwise bit 2,
        // inverted when +12 is negative.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);

        if (c.V0 != 0)
        {
            if ((int)c.A2 >= 0)
            {
                c.A0 = c.A0 & 1;
            }
            else
            {
                c.A0 = c.A0 & 1;
                c.A0 = c.A0 ^ 1;
            }
        }
        else if ((int)c.A1 >= 0)
        {
            c.A0 = c.A0 & 2;
        }
        else
        {
            c.A0 = c.A0 & 2;
            c.A0 = c.A0 ^ 2;
        }

        // When the tested bit is clear, the countdown at +128 decrements and L13 is taken while
        // its low 16 bits stay nonzero. A set bit or a count reaching zero clears +148 and falls
        // into L7.
        if (c.A0 == 0)
        {
            c.V0 = p.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;

            p.WriteU16(c.S2 + 128, (ushort)c.V0);

            c.V0 = c.V0 << 16;

            if (c.V0 != 0)
            {
                c.S1 = 22;

                goto L13;
            }

            c.S1 = 22;
        }

        p.WriteU8(c.S2 + 148, (byte)0);

        L7:

        c.A0 = 2;

        c.RA = 0x801C1C64;

        Dispatcher.Call(c, m, 0x801B8684);

        c.S1 = 22;

        goto L13;

        L8:

        c.V1 = p.ReadU16(c.S2 + 46);
            
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);

            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A0 = 1667;

                    goto L9;
                }
            
                c.A0 = 1667;
                c.S1 = 22;

                goto L13;
            }

            if (c.V1 == c.A0)
            {
                c.S1 = 22;

                goto L11;
            }

            c.S1 = 22;

            goto L13;

            L9:

            c.V1 = p.ReadU8(c.S2 + 48);
            // S0 = S2 − (188*b + 188); for b = 2 that is S2 − 564.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 188;
            c.S0 = c.S2 - c.V0;
            c.V0 = p.ReadU8(c.S0 + 134);
            // Adding 255 to the byte at S0+134 lowers it by one modulo 256, e.g. 5 + 255 = 260,
            // stored as 4.
            c.V0 = c.V0 + 255;

            p.WriteU8(c.S0 + 134, (byte)c.V0);
            p.WriteU16(c.S2 + 60, (ushort)0);

            c.RA = 0x801C1CE0;

            RDAI_PlaySfxPositional(c, m);

            c.V0 = p.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;

            p.WriteU16(c.S2 + 46, (ushort)c.V0);
        }

        c.RA = 0x801C1CF8;

        Dispatcher.Call(c, m, 0x801B7DF8);

        // +12 grows by 8192 on every call in this sub-step.
        c.V0 = p.ReadU32(c.S2 + 12);

        c.V1 = 0x80040000;
        // Only when the low 3 bits of the global word at 0x80040000 − 13928 are zero is a new
        // record requested.
        c.V1 = p.ReadU32(c.V1 - 13928);

        c.V0 = c.V0 + 8192;
        c.V1 = c.V1 & 7;

        if (c.V1 != 0)
        {
            p.WriteU32(c.S2 + 12, c.V0);
        }
        else
        {
            p.WriteU32(c.S2 + 12, c.V0);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;

            c.RA = 0x801C1D24;

            // A zero result from RDAI_AllocEntity skips creation. Otherwise the new record is set
            // up from this one with kind 2 and its halfword +48 is set to 1.
            RDAI_AllocEntity(c, m);

            c.S0 = c.V0;

            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S0;

                c.RA = 0x801C1D3C;

                RDAI_CreateEntityFromEntity(c, m);

                c.V0 = 1;

                p.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
        }

        c.V0 = (uint)(short)p.ReadU16(c.S2 + 6);
        // The sub-step advances and +86 is cleared only once the signed coordinate at +6 reaches
        // 321.
        c.V0 = (uint)((int)c.V0 < 321 ? 1 : 0);

        if (c.V0 != 0)
        {
            c.S1 = 22;

            goto L13;
        }

        c.S1 = 22;
        c.V0 = p.ReadU16(c.S2 + 46);

        p.WriteU16(c.S2 + 86, (ushort)0);

        c.V0 = c.V0 + 1;

        // L10 stores the incremented sub-step computed by whichever branch jumped here.
        L10:

        p.WriteU16(c.S2 + 46, (ushort)c.V0);

        goto L12;

        L11:

        p.WriteU16(c.S2 + 86, (ushort)0);

        L12:

        c.S1 = 22;
        
        L13:

        c.V1 = p.ReadU16(c.S2 + 30);
        c.V0 = p.ReadU16(c.S2 + 48);

        c.V0 = c.V0 & 256;

        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 1024;
        }
        else
        {
            c.V1 = c.V1 + 1024;
            c.S1 = 24;
        }

        c.S0 = c.V1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;

        c.RA = 0x801C1DA0;

        SoTN_main.rcos(c, m);

        product = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);

        c.A0 = c.S0;
        c.V0 = c.LO;
        // Each product is shifted right by 12. If rcos returns 4096, speed 22 gives 22*4096 >> 12
        // = 22 at +16.
        c.V0 = (uint)((int)c.V0 >> 12);

        p.WriteU16(c.S2 + 16, (ushort)c.V0);

        c.RA = 0x801C1DB8;

        SoTN_main.rsin(c, m);

        product = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);

        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        
        p.WriteU16(c.S2 + 18, (ushort)c.V0);

        // The saved registers and SP are restored in the same slots so the caller sees them
        // unchanged.
        c.RA = p.ReadU32(c.SP + 32);
        c.S3 = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;

        return;
    }
}
