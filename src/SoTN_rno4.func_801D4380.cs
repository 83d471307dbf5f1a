/*
 * Per-frame update routines, each taking an entity record in A0 and switching on the halfword at
 * +44. Step 0 sets the entity up: it gets a record index from a call through a function table,
 * stores that index at entity+100, and fills a chain of 52-byte records starting at that index. On
 * later frames each routine reads +100 to find the same records again, lays out their coordinates
 * around the entity's position and lowers their byte fields. The entity goes to DestroyEntity_rno4
 * when setup gets index -1, a byte field falls below its threshold, or a position limit is
 * crossed.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4
{
    /// <summary>
    /// Updates one entity, which keeps exactly two chained records. Every step calls the
    /// fixed-address routine at L1, then checks position limits. While the entity survives, the
    /// records follow the vertical shift recorded at +130 and fade by 8 per frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D4380(CpuContext c, IMemory m)
    {
        var psMemory = (PSMemory)m;
        // Sets up a 56-byte frame with RA and S0–S4 saved at SP+32..52. Every exit path, both
        // destroy and normal, reaches L5, which restores these same slots.
        c.SP = c.SP - 56u;
        psMemory.WriteU32(c.SP + 32u, c.S0);
        // S0 holds the entity pointer for the whole method, because A0 is reused for call
        // arguments.
        c.S0 = c.A0;
        psMemory.WriteU32(c.SP + 52u, c.RA);
        psMemory.WriteU32(c.SP + 48u, c.S4);
        psMemory.WriteU32(c.SP + 44u, c.S3);
        psMemory.WriteU32(c.SP + 40u, c.S2);
        psMemory.WriteU32(c.SP + 36u, c.S1);
        c.V1 = psMemory.ReadU16(c.S0 + 44u);
        // S4 is a fixed base. Its halfwords at +10 and +14 are read later for the limit check and
        // for the stored value at +130.
        c.S4 = 2147942400u;
        c.S4 = c.S4 + 12420u;
        // Step 0 falls through to setup. Step 1 goes to L0 to add 16384 to the word at +132. Any
        // other step jumps straight to L1.
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L1;
            }
            goto L0;
        }

        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2864u;
        c.RA = 2149401556u;
        RNO4_InitializeEntity(c, m);
        // A table entry is called with A0=4 and A1=2. The low 16 bits of its result,
        // sign-extended, become the record index in S1. A result of -1 sends the entity to L2 for
        // destruction before any record is written.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = psMemory.ReadU32(c.V0 - 14408u);
        c.A1 = 2u;
        c.RA = 2149401580u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S1 == c.V0)
        {
            c.A0 = 8388608u;
            goto L2;
        }

        c.A0 = 8388608u;
        c.V0 = (uint)(short)psMemory.ReadU16(c.S0 + 2u);
        c.V1 = psMemory.ReadU32(c.S0 + 52u);
        // The index is stored at +100 so that L4 can find the same records on every later frame.
        psMemory.WriteU32(c.S0 + 100u, c.S1);
        // S2 = (signed x at +2 − 120) >> 4, an arithmetic shift that floors. For example, x=200
        // gives 5, x=0 gives −8, and x=300 gives 11.
        c.V0 = c.V0 - 120u;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.S2 = c.V0;
        c.V1 = c.V1 | c.A0;
        // This check and the one after it clamp S2 to [−8, 8], so x=300 ends as 8.
        c.V0 = ((int)c.V0 < -8) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            psMemory.WriteU32(c.S0 + 52u, c.V1);
        }
        else
        {
            psMemory.WriteU32(c.S0 + 52u, c.V1);
            c.S2 = 4294967288u;
        }

        c.V0 = (uint)((int)c.S2 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.S2 = 8u;
        }

        // Only when bit 15 of +48 is clear is the table entry at −14248 called, with A1=127 and A2
        // set to the clamped S2. Its V0 is overwritten straight afterwards.
        c.S3 = psMemory.ReadU16(c.S0 + 48u);
        c.V0 = c.S3 & 32768u;
        if (c.V0 != 0u)
        {
            c.V0 = (uint)((int)c.S3 >> 8);
        }
        else
        {
            c.V0 = (uint)((int)c.S3 >> 8);
            c.A1 = 127u;
            c.A2 = (uint)((int)c.S2 << 16);
            c.A0 = 2149056512u;
            c.A0 = psMemory.ReadU16(c.A0 + 3674u);
            c.V0 = 2147745792u;
            c.V0 = psMemory.ReadU32(c.V0 - 14248u);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149401724u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.S3 >> 8);
        }

        // S3 takes bits 8–14 of +48, so 0x0500 gives 5. S3 later picks a halfword divisor and
        // decides whether +12 is set.
        c.S3 = c.V0 & 127u;
        // These steps multiply the index by 52 through 3, 12, 13 and 52. Index 2 gives the base +
        // 104.
        c.V0 = c.S1 << 1;
        c.V0 = c.V0 + c.S1;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V0 = c.V0 + c.S1;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.A3 = 0u;
        c.S1 = 30u;
        c.T7 = 96u;
        c.T6 = 124u;
        c.T4 = c.S3 & 65535u;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 8720u;
        c.V0 = (uint)((int)c.T4 << 1);
        c.T8 = c.V0 + c.V1;
        c.T1 = 255u;
        c.T0 = 128u;
        c.T5 = 119u;
        // Each record spans x−9 to x+9 horizontally. T2 holds y.
        c.A2 = psMemory.ReadU16(c.S0 + 2u);
        c.T2 = psMemory.ReadU16(c.S0 + 6u);
        c.V0 = 2147942400u;
        c.V0 = psMemory.ReadU16(c.V0 + 12434u);
        c.T3 = (uint)(c.A2 - 9);
        c.A2 = (uint)(c.A2 + 9);
        // +130 is set to y plus the halfword at S4+14. L4 compares this stored sum with the new
        // one to get the per-frame shift.
        c.V0 = (uint)(c.T2 + c.V0);
        psMemory.WriteU16(c.S0 + 130u, (ushort)c.V0);
        // The loop runs exactly twice, with A3 counting 0 and 1. The word at offset 0 of each
        // record links it to the next one.
        do
        {
            Interrupts.Poll(c, m);
            psMemory.WriteU8(c.A1 + 36u, 0);
            psMemory.WriteU8(c.A1 + 12u, 0);
            psMemory.WriteU8(c.A1 + 48u, (byte)c.S1);
            psMemory.WriteU8(c.A1 + 24u, (byte)c.S1);
            psMemory.WriteU8(c.A1 + 25u, (byte)c.T7);
            psMemory.WriteU8(c.A1 + 13u, (byte)c.T7);
            psMemory.WriteU8(c.A1 + 49u, (byte)c.T6);
            psMemory.WriteU8(c.A1 + 37u, (byte)c.T6);
            psMemory.WriteU16(c.A1 + 46u, (ushort)c.T2);
            psMemory.WriteU16(c.A1 + 34u, (ushort)c.T2);
            psMemory.WriteU16(c.A1 + 8u, (ushort)c.T3);
            psMemory.WriteU16(c.A1 + 32u, (ushort)c.T3);
            psMemory.WriteU16(c.A1 + 20u, (ushort)c.A2);
            // When S3 is nonzero, +34 of each record rises and +46 falls by 9 divided by the table
            // halfword at 2*S3, truncated. With a table value of 3 they become y+3 and y−3. A zero
            // divisor calls Bios.Break.
            if (c.T4 == 0u)
            {
                psMemory.WriteU16(c.A1 + 44u, (ushort)c.A2);
            }
            else
            {
                psMemory.WriteU16(c.A1 + 44u, (ushort)c.A2);
                c.V0 = (uint)(short)psMemory.ReadU16(c.T8);
                c.A0 = 9u;
                if (c.V0 != 0u)
                {
                    if (c.A0 == 0x80000000u && c.V0 == 0xFFFFFFFFu)
                    {
                        c.LO = 0x80000000u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.A0 / (int)c.V0);
                        c.HI = (uint)((int)c.A0 % (int)c.V0);
                    }
                }

                if (c.V0 == 0u)
                {
                    Bios.Break(c, m);
                }

                c.At = 0xFFFFFFFFu;
                if (c.V0 != c.At)
                {
                    c.At = 0x80000000u;
                }
                else
                {
                    c.At = 0x80000000u;
                    if (c.A0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }

                c.A0 = c.LO;
                // S2 now holds the table value and no longer the clamped one. This path runs only
                // when S3 is nonzero, which matches the later S3==0 skip that leaves S2 unused.
                c.S2 = c.V0;
                c.V0 = psMemory.ReadU16(c.A1 + 34u);
                c.V1 = psMemory.ReadU16(c.A1 + 46u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - c.A0;
                psMemory.WriteU16(c.A1 + 34u, (ushort)c.V0);
                psMemory.WriteU16(c.A1 + 46u, (ushort)c.V1);
            }

            // The first record gets 354 at +14 and (+36)+2 at +38. The second record, where A3 is
            // nonzero, gets 353 and (+36)+4.
            c.V0 = 354u;
            psMemory.WriteU16(c.A1 + 14u, (ushort)c.V0);
            c.V0 = 26u;
            psMemory.WriteU8(c.A1 + 18u, (byte)c.T1);
            psMemory.WriteU8(c.A1 + 17u, (byte)c.T1);
            psMemory.WriteU8(c.A1 + 16u, (byte)c.T1);
            psMemory.WriteU8(c.A1 + 6u, (byte)c.T1);
            psMemory.WriteU8(c.A1 + 5u, (byte)c.T1);
            psMemory.WriteU8(c.A1 + 4u, (byte)c.T1);
            psMemory.WriteU8(c.A1 + 42u, (byte)c.T0);
            psMemory.WriteU8(c.A1 + 41u, (byte)c.T0);
            psMemory.WriteU8(c.A1 + 40u, (byte)c.T0);
            psMemory.WriteU8(c.A1 + 30u, (byte)c.T0);
            psMemory.WriteU8(c.A1 + 29u, (byte)c.T0);
            psMemory.WriteU8(c.A1 + 28u, (byte)c.T0);
            psMemory.WriteU16(c.A1 + 26u, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 36u);
            psMemory.WriteU16(c.A1 + 50u, (ushort)c.T5);
            c.V0 = c.V0 + 2u;
            if (c.A3 == 0u)
            {
                psMemory.WriteU16(c.A1 + 38u, (ushort)c.V0);
            }
            else
            {
                psMemory.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = 353u;
                psMemory.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = psMemory.ReadU16(c.S0 + 36u);
                psMemory.WriteU16(c.A1 + 50u, (ushort)c.T5);
                c.V0 = c.V0 + 4u;
                psMemory.WriteU16(c.A1 + 38u, (ushort)c.V0);
            }

            c.A1 = psMemory.ReadU32(c.A1);
            c.A3 = c.A3 + 1u;
            c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        } while (c.V0 != 0u);

        c.RA = 2149402120u;
        // The low bit of rand picks 12 or 13. This is added to the table halfword indexed by the
        // low byte of +48, and the negated sum goes to +134.
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 + 12u;
        c.V1 = psMemory.ReadU8(c.S0 + 48u);
        c.A0 = (uint)(short)psMemory.ReadU16(c.S0 + 138u);
        c.V1 = (uint)((int)c.V1 << 1);
        c.A0 = 0u - c.A0;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = psMemory.ReadU16(c.At + 8784u);
        // +8 = −(signed +138) × 16. For example, a value of 2 at +138 stores −32.
        c.A0 = (uint)((int)c.A0 << 4);
        psMemory.WriteU32(c.S0 + 8u, c.A0);
        c.V1 = c.V1 + c.V0;
        c.V1 = 0u - c.V1;
        // With S3 zero, +12 is left untouched and the method goes to L1.
        if (c.S3 == 0u)
        {
            psMemory.WriteU16(c.S0 + 134u, (ushort)c.V1);
            goto L1;
        }

        psMemory.WriteU16(c.S0 + 134u, (ushort)c.V1);
        // +12 = +8 / S2, truncated toward zero and forced non-positive. −32/4 stores −8, and
        // −32/−4 = 8 is negated to −8. A zero divisor calls Bios.Break.
        c.V0 = (uint)((int)c.S2 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != 0u)
        {
            if (c.A0 == 0x80000000u && c.V0 == 0xFFFFFFFFu)
            {
                c.LO = 0x80000000u;
                c.HI = 0u;
            }
            else
            {
                c.LO = (uint)((int)c.A0 / (int)c.V0);
                c.HI = (uint)((int)c.A0 % (int)c.V0);
            }
        }

        if (c.V0 == 0u)
        {
            Bios.Break(c, m);
        }

        c.At = 0xFFFFFFFFu;
        if (c.V0 != c.At)
        {
            c.At = 0x80000000u;
        }
        else
        {
            c.At = 0x80000000u;
            if (c.A0 == c.At)
            {
                Bios.Break(c, m);
            }
        }

        c.A0 = c.LO;
        if (((int)c.A0) <= 0)
        {
            psMemory.WriteU32(c.S0 + 12u, c.A0);
            goto L1;
        }

        psMemory.WriteU32(c.S0 + 12u, c.A0);
        c.V0 = 0u - c.A0;
        psMemory.WriteU32(c.S0 + 12u, c.V0);
        goto L1;
        L0:
        ;
        // This runs only on step 1 and then continues into L1.
        c.V0 = psMemory.ReadU32(c.S0 + 132u);
        c.V0 = c.V0 + 16384u;
        psMemory.WriteU32(c.S0 + 132u, c.V0);
        L1:
        ;
        c.A0 = c.S0;
        c.RA = 2149402280u;
        // The fixed-address routine is called with the entity on every step. A zero word at +8
        // skips the limit check and goes to L3.
        Dispatcher.Call(c, m, 2149374384u);
        c.A3 = psMemory.ReadU32(c.S0 + 8u);
        if (c.A3 == 0u)
        {
            goto L3;
        }

        // The halfword at +136 indexes two halfword tables, a at +3676 and b at +3678. R is the
        // halfword at 0x80070000+12488 and h is the halfword at S4+10.
        c.V0 = psMemory.ReadU16(c.S0 + 136u);
        c.V1 = 2147942400u;
        c.V1 = psMemory.ReadU16(c.V1 + 12488u);
        c.V0 = (uint)((int)c.V0 << 1);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A0 = psMemory.ReadU16(c.At + 3676u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A1 = psMemory.ReadU16(c.At + 3678u);
        c.V1 = (uint)(c.V1 - c.A0);
        // When +8 is negative, the limit is R−a−b+6−h and the entity is destroyed when signed x <
        // limit. When +8 is positive, b cancels and the limit is R−a−h−6; x must stay below it.
        // With R=300, a=10 and h=20, the limit is 264, so x=263 survives.
        if (((int)c.A3) >= 0)
        {
            c.V1 = (uint)(c.V1 - c.A1);
        }
        else
        {
            c.V1 = (uint)(c.V1 - c.A1);
            c.V0 = psMemory.ReadU16(c.S4 + 10u);
            c.V1 = c.V1 + 6u;
            c.V1 = (uint)(c.V1 - c.V0);
            c.V1 = (uint)((int)c.V1 << 16);
            c.V0 = (uint)(short)psMemory.ReadU16(c.S0 + 2u);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A3 = 0u;
                goto L4;
            }

            c.A3 = 0u;
            goto L2;
        }

        c.V0 = psMemory.ReadU16(c.S4 + 10u);
        c.V0 = c.V0 + 6u;
        c.V0 = (uint)(c.A1 - c.V0);
        c.V0 = c.V1 + c.V0;
        c.V0 = (uint)((int)c.V0 << 16);
        c.V1 = (uint)(short)psMemory.ReadU16(c.S0 + 2u);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V1 != 0u)
        {
            c.A3 = 0u;
            goto L4;
        }

        c.A3 = 0u;
        // Destruction skips the record update and goes straight to the register restore at L5.
        L2:
        ;
        Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 2149402444u;
        DestroyEntity_rno4(c, m);
        goto L5;
        L3:
        ;
        // A3 is reset because it serves as the record counter in the next loop.
        c.A3 = 0u;
        L4:
        ;
        // T2 = stored +130 − y − halfword at S4+14, which is how much that sum moved since it was
        // stored. For example, stored 150 with y=52 and 100 gives T2=−2, so +34 and +46 each rise
        // by 2.
        c.V0 = psMemory.ReadU16(c.S0 + 130u);
        c.V1 = psMemory.ReadU16(c.S0 + 6u);
        c.A2 = psMemory.ReadU16(c.S0 + 2u);
        c.A0 = psMemory.ReadU16(c.S4 + 14u);
        c.V0 = (uint)(c.V0 - c.V1);
        c.T2 = (uint)(c.V0 - c.A0);
        c.T0 = (uint)(c.A2 - 9);
        c.V1 = psMemory.ReadU32(c.S0 + 100u);
        c.A2 = (uint)(c.A2 + 9);
        c.V0 = (uint)((int)c.V1 << 1);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        // The record address is rebuilt from the index at +100 with the same 52-byte stride.
        c.A1 = c.V0 + c.V1;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = psMemory.ReadU16(c.A1 + 34u);
            c.V1 = psMemory.ReadU16(c.A1 + 46u);
            c.V0 = (uint)(c.V0 - c.T2);
            psMemory.WriteU16(c.A1 + 34u, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.A1 + 34u);
            c.V1 = (uint)(c.V1 - c.T2);
            psMemory.WriteU16(c.A1 + 46u, (ushort)c.V1);
            // +10 and +22 are +34 and +46 minus the halfword at +134.
            c.V1 = psMemory.ReadU16(c.S0 + 134u);
            c.V0 = (uint)(c.V0 - c.V1);
            psMemory.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.A0 = psMemory.ReadU16(c.S0 + 134u);
            c.V0 = psMemory.ReadU8(c.A1 + 18u);
            c.V1 = psMemory.ReadU8(c.A1 + 42u);
            psMemory.WriteU16(c.A1 + 8u, (ushort)c.T0);
            psMemory.WriteU16(c.A1 + 32u, (ushort)c.T0);
            psMemory.WriteU16(c.A1 + 20u, (ushort)c.A2);
            psMemory.WriteU16(c.A1 + 44u, (ushort)c.A2);
            // Bytes 4–6 and 16–18 drop by 8 each frame, since adding 248 mod 256 subtracts 8.
            // Bytes 28–30 and 40–42 drop by 4. Starting from 255, the first group reaches 7 after
            // 31 frames, while 128 falls to 4 and does not wrap first.
            c.V0 = c.V0 + 248u;
            psMemory.WriteU8(c.A1 + 18u, (byte)c.V0);
            psMemory.WriteU8(c.A1 + 17u, (byte)c.V0);
            psMemory.WriteU8(c.A1 + 16u, (byte)c.V0);
            psMemory.WriteU8(c.A1 + 6u, (byte)c.V0);
            psMemory.WriteU8(c.A1 + 5u, (byte)c.V0);
            psMemory.WriteU8(c.A1 + 4u, (byte)c.V0);
            c.V0 = psMemory.ReadU16(c.A1 + 46u);
            c.V1 = c.V1 + 252u;
            psMemory.WriteU8(c.A1 + 42u, (byte)c.V1);
            psMemory.WriteU8(c.A1 + 41u, (byte)c.V1);
            psMemory.WriteU8(c.A1 + 40u, (byte)c.V1);
            psMemory.WriteU8(c.A1 + 30u, (byte)c.V1);
            psMemory.WriteU8(c.A1 + 29u, (byte)c.V1);
            psMemory.WriteU8(c.A1 + 28u, (byte)c.V1);
            c.V1 = psMemory.ReadU8(c.A1 + 4u);
            c.V0 = (uint)(c.V0 - c.A0);
            // The test uses byte +4 just written. If it is below 9, the loop stops after writing
            // +22 and the entity is destroyed.
            c.V1 = (c.V1 < 9u) ? 1u : 0u;
            if (c.V1 != 0u)
            {
                psMemory.WriteU16(c.A1 + 22u, (ushort)c.V0);
                goto L2;
            }

            psMemory.WriteU16(c.A1 + 22u, (ushort)c.V0);
            c.A1 = psMemory.ReadU32(c.A1);
            c.A3 = c.A3 + 1u;
            c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        } while (c.V0 != 0u);

        // +130 is refreshed only when both records pass, so the next frame's T2 measures one frame
        // of movement.
        c.V0 = psMemory.ReadU16(c.S0 + 6u);
        c.V1 = psMemory.ReadU16(c.S4 + 14u);
        c.V0 = (uint)(c.V0 + c.V1);
        psMemory.WriteU16(c.S0 + 130u, (ushort)c.V0);
        L5:
        ;
        c.RA = psMemory.ReadU32(c.SP + 52u);
        c.S4 = psMemory.ReadU32(c.SP + 48u);
        c.S3 = psMemory.ReadU32(c.SP + 44u);
        c.S2 = psMemory.ReadU32(c.SP + 40u);
        c.S1 = psMemory.ReadU32(c.SP + 36u);
        c.S0 = psMemory.ReadU32(c.SP + 32u);
        c.SP = c.SP + 56u;
    }

    /// <summary>
    /// Updates a second kind of entity. On step 0 it sets every chained record and computes +8 and
    /// +12 from the parameter at +48. On step 1 it calls the fixed-address routine and subtracts
    /// +124 from +12. Each pass through L2 grows the records into squares around x,y and fades them
    /// until one falls below 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D4880(CpuContext c, IMemory m)
    {
        var psMemory = (PSMemory)m;
        // Sets up a 48-byte frame with RA and S0–S5 saved at SP+16..40. L3 restores them on every
        // exit.
        c.SP = c.SP - 48u;
        psMemory.WriteU32(c.SP + 32u, c.S4);
        c.S4 = c.A0;
        psMemory.WriteU32(c.SP + 40u, c.RA);
        psMemory.WriteU32(c.SP + 36u, c.S5);
        psMemory.WriteU32(c.SP + 28u, c.S3);
        psMemory.WriteU32(c.SP + 24u, c.S2);
        psMemory.WriteU32(c.SP + 20u, c.S1);
        psMemory.WriteU32(c.SP + 16u, c.S0);
        // Step 0 runs setup, step 1 jumps to L1, and any other step goes to L2.
        c.V1 = psMemory.ReadU16(c.S4 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L2;
            }
            goto L1;
        }

        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2864u;
        c.RA = 2149402836u;
        RNO4_InitializeEntity(c, m);
        // This is the same table call as the sibling method but with A1=1. A sign-extended result
        // of -1 sends the entity to L0 for destruction.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = psMemory.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149402860u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto L0;
        }

        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.V0 = psMemory.ReadU32(c.S4 + 52u);
        c.V1 = 8388608u;
        psMemory.WriteU32(c.S4 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        // Unlike the sibling, this loop follows the word at offset 0 until it reads zero, so it
        // handles chains of any length. Every colour byte starts at 128 and the counter at +19
        // starts at 0.
        if (c.A3 == 0u)
        {
            psMemory.WriteU32(c.S4 + 52u, c.V0);
        }
        else
        {
            psMemory.WriteU32(c.S4 + 52u, c.V0);
            c.T0 = 240u;
            c.A2 = 255u;
            c.A1 = 15u;
            c.T2 = 353u;
            c.T1 = 26u;
            c.A0 = 128u;
            do
            {
                Interrupts.Poll(c, m);
                psMemory.WriteU8(c.A3 + 36u, (byte)c.T0);
                psMemory.WriteU8(c.A3 + 12u, (byte)c.T0);
                psMemory.WriteU8(c.A3 + 48u, (byte)c.A2);
                psMemory.WriteU8(c.A3 + 24u, (byte)c.A2);
                psMemory.WriteU8(c.A3 + 25u, 0);
                psMemory.WriteU8(c.A3 + 13u, 0);
                psMemory.WriteU8(c.A3 + 49u, (byte)c.A1);
                psMemory.WriteU8(c.A3 + 37u, (byte)c.A1);
                psMemory.WriteU16(c.A3 + 14u, (ushort)c.T2);
                psMemory.WriteU16(c.A3 + 26u, (ushort)c.T1);
                psMemory.WriteU8(c.A3 + 18u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 17u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 16u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 6u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 5u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 4u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 42u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 41u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 40u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 30u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 29u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 28u, (byte)c.A0);
                psMemory.WriteU8(c.A3 + 19u, 0);
                c.V1 = psMemory.ReadU16(c.S4 + 36u);
                c.V0 = 55u;
                psMemory.WriteU16(c.A3 + 50u, (ushort)c.V0);
                c.V1 = c.V1 + 2u;
                psMemory.WriteU16(c.A3 + 38u, (ushort)c.V1);
                c.A3 = psMemory.ReadU32(c.A3);
            } while (c.A3 != 0u);
        }

        // S0 takes the low nibble of +48. Only when the nibble is zero is the table entry at
        // −14372 called, and its result is discarded.
        c.S5 = psMemory.ReadU16(c.S4 + 48u);
        c.S0 = c.S5 & 15u;
        if (c.S0 != 0u)
        {
            c.V0 = (uint)((int)c.S5 >> 3);
        }
        else
        {
            c.V0 = (uint)((int)c.S5 >> 3);
            c.A0 = 2149056512u;
            c.A0 = psMemory.ReadU16(c.A0 + 3672u);
            c.V0 = 2147745792u;
            c.V0 = psMemory.ReadU32(c.V0 - 14372u);
            c.RA = 2149403132u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.S5 >> 3);
        }

        // The low nibble times 8 selects a two-word pair p0,p1 in the table at +8796, and bits 4–7
        // times 2 select halfword S2 in the table at +8860. For +48 = 0x0035, that is pair offset
        // 40 and halfword offset 6.
        c.V0 = c.V0 & 30u;
        c.S0 = (uint)((int)c.S0 << 3);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 8796u;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.S2 = (uint)(short)psMemory.ReadU16(c.At + 8860u);
        c.S0 = c.S0 + c.V1;
        c.A0 = c.S2;
        c.RA = 2149403176u;
        // +8 = −(rcos(S2)·p0 + rsin(S2)·p1 + k) and +12 = −(rsin(S2+2048)·p0 + rcos(S2)·p1). Only
        // the low 32 bits of each product are kept.
        SoTN_main.rcos(c, m);
        c.V1 = psMemory.ReadU32(c.S0);
        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
        c.S1 = c.LO;
        c.A0 = c.S2 + 2048u;
        c.RA = 2149403200u;
        SoTN_main.rsin(c, m);
        c.V1 = psMemory.ReadU32(c.S0);
        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
        c.S0 = c.S0 + 4u;
        c.S3 = c.LO;
        c.A0 = c.S2;
        c.RA = 2149403228u;
        SoTN_main.rsin(c, m);
        c.V1 = psMemory.ReadU32(c.S0);
        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
        c.A0 = c.S2;
        c.V0 = c.LO;
        c.S1 = c.S1 + c.V0;
        c.RA = 2149403256u;
        SoTN_main.rcos(c, m);
        c.V1 = psMemory.ReadU32(c.S0);
        c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
        // k is the high byte of +48 taken as signed and multiplied by 1024. 0x0135 gives 1024 and
        // 0xFF35 gives −1024.
        c.V0 = c.S5 & 65280u;
        c.V0 = (uint)((int)c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 14);
        c.S1 = c.S1 + c.V0;
        c.S1 = 0u - c.S1;
        c.V0 = 11264u;
        psMemory.WriteU32(c.S4 + 8u, c.S1);
        // 11264 is stored at +124, and L1 subtracts it from +12 on every step-1 frame.
        psMemory.WriteU32(c.S4 + 124u, c.V0);
        c.V0 = c.LO;
        c.S3 = c.S3 + c.V0;
        c.S3 = 0u - c.S3;
        psMemory.WriteU32(c.S4 + 12u, c.S3);
        // Setup skips L1 and lays out the records on the same frame.
        goto L2;
        L0:
        ;
        // After destruction the method returns through L3 without touching the records.
        Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.RA = 2149403328u;
        DestroyEntity_rno4(c, m);
        goto L3;
        L1:
        ;
        c.A0 = c.S4;
        c.RA = 2149403344u;
        Dispatcher.Call(c, m, 2149374384u);
        c.V0 = psMemory.ReadU32(c.S4 + 12u);
        c.V1 = psMemory.ReadU32(c.S4 + 124u);
        c.V0 = c.V0 - c.V1;
        psMemory.WriteU32(c.S4 + 12u, c.V0);
        L2:
        ;
        // The records are found again through the index at +100. T1 holds x and T0 holds y.
        c.V0 = psMemory.ReadU32(c.S4 + 100u);
        c.T1 = psMemory.ReadU16(c.S4 + 2u);
        c.T0 = psMemory.ReadU16(c.S4 + 6u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 << 2);
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 << 2);
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A3 = c.V1 + c.V0;
        if (c.A3 != 0u)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = psMemory.ReadU8(c.A3 + 19u);
                c.A0 = psMemory.ReadU8(c.A3 + 19u);
                c.V1 = psMemory.ReadU8(c.A3 + 19u);
                c.V0 = psMemory.ReadU8(c.A3 + 19u);
                c.A2 = psMemory.ReadU8(c.A3 + 18u);
                // half = byte +19 >> 1, and the square spans x−half−4..x+half+4 and
                // y−half−4..y+half+4. A counter of 0 gives x−4..x+4, and a counter of 10 gives
                // x−9..x+9.
                c.A1 = (uint)((int)c.A1 >> 1);
                c.A1 = (uint)(c.T1 - c.A1);
                c.A1 = (uint)(c.A1 - 4);
                c.A0 = (uint)((int)c.A0 >> 1);
                c.A0 = (uint)(c.T1 + c.A0);
                c.A0 = c.A0 + 4u;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = (uint)(c.T0 - c.V1);
                c.V1 = (uint)(c.V1 - 4);
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = (uint)(c.T0 + c.V0);
                c.V0 = c.V0 + 4u;
                c.A2 = (c.A2 < 3u) ? 1u : 0u;
                psMemory.WriteU16(c.A3 + 32u, (ushort)c.A1);
                psMemory.WriteU16(c.A3 + 8u, (ushort)c.A1);
                psMemory.WriteU16(c.A3 + 44u, (ushort)c.A0);
                psMemory.WriteU16(c.A3 + 20u, (ushort)c.A0);
                psMemory.WriteU16(c.A3 + 22u, (ushort)c.V1);
                psMemory.WriteU16(c.A3 + 10u, (ushort)c.V1);
                psMemory.WriteU16(c.A3 + 46u, (ushort)c.V0);
                // If byte +18 is below 3, the entity is destroyed after the coordinates are
                // written.
                if (c.A2 != 0u)
                {
                    psMemory.WriteU16(c.A3 + 34u, (ushort)c.V0);
                    goto L0;
                }

                psMemory.WriteU16(c.A3 + 34u, (ushort)c.V0);
                c.V0 = psMemory.ReadU8(c.A3 + 18u);
                c.V1 = psMemory.ReadU8(c.A3 + 42u);
                // Bytes 4–6 and 16–18 drop by 3 per frame: 128 reaches 2 after 42 frames, so the
                // next frame destroys. Byte +42 drops by 4 only while it is at least 4, reaching 0
                // after 32 frames and staying there.
                c.V0 = c.V0 + 253u;
                psMemory.WriteU8(c.A3 + 18u, (byte)c.V0);
                c.V1 = (c.V1 < 4u) ? 1u : 0u;
                psMemory.WriteU8(c.A3 + 17u, (byte)c.V0);
                psMemory.WriteU8(c.A3 + 16u, (byte)c.V0);
                psMemory.WriteU8(c.A3 + 6u, (byte)c.V0);
                psMemory.WriteU8(c.A3 + 5u, (byte)c.V0);
                if (c.V1 != 0u)
                {
                    psMemory.WriteU8(c.A3 + 4u, (byte)c.V0);
                }
                else
                {
                    psMemory.WriteU8(c.A3 + 4u, (byte)c.V0);
                    c.V0 = psMemory.ReadU8(c.A3 + 42u);
                    c.V0 = c.V0 + 252u;
                    psMemory.WriteU8(c.A3 + 42u, (byte)c.V0);
                }

                c.V1 = psMemory.ReadU8(c.A3 + 19u);
                c.V0 = psMemory.ReadU8(c.A3 + 42u);
                c.V1 = c.V1 + 1u;
                psMemory.WriteU8(c.A3 + 41u, (byte)c.V0);
                psMemory.WriteU8(c.A3 + 40u, (byte)c.V0);
                psMemory.WriteU8(c.A3 + 30u, (byte)c.V0);
                psMemory.WriteU8(c.A3 + 29u, (byte)c.V0);
                psMemory.WriteU8(c.A3 + 28u, (byte)c.V0);
                // Byte +19 goes up by 1 per frame, so the square widens by 1 on each side every
                // two frames.
                psMemory.WriteU8(c.A3 + 19u, (byte)c.V1);
                c.A3 = psMemory.ReadU32(c.A3);
            } while (c.A3 != 0u);
        }

        L3:
        ;
        // Restores RA and S0–S5 from the slots saved on entry and releases the frame.
        c.RA = psMemory.ReadU32(c.SP + 40u);
        c.S5 = psMemory.ReadU32(c.SP + 36u);
        c.S4 = psMemory.ReadU32(c.SP + 32u);
        c.S3 = psMemory.ReadU32(c.SP + 28u);
        c.S2 = psMemory.ReadU32(c.SP + 24u);
        c.S1 = psMemory.ReadU32(c.SP + 20u);
        c.S0 = psMemory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
