/*
 * Each call advances the record passed in A0 by one step of a small state machine whose step
 * number is the u16 at offset 44. Step 0 gets a chain of 52-byte entries through AllocPrimitives,
 * seeds the angles and counters, and fills every entry. Step 1 rewrites the words at offsets 0 and
 * 4 from two global words plus rsin/rcos products until a finish flag is raised. Step 2 counts a
 * timer down before DestroyEntity_dra removes the record. Unless the record is destroyed, every
 * path then runs a shared tail at L5, which shifts the chain one entry toward its head and
 * computes a fresh last entry. Everything that persists between calls lives in the record's
 * fields, chiefly 44, 100, 124, 128, 130, 144, 146, 148, 152 and 156.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHitByLightning(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Reserves 56 bytes below SP and saves RA and S0–S6 at offsets 24–52. The exit block
            // at L7 restores them from the same slots, so both sets of offsets must change
            // together.
            c.SP = c.SP - 56;
            ps.WriteU32(c.SP + 36, c.S3);
            // S3 keeps the record pointer for the whole call because A0 is overwritten before
            // later calls.
            c.S3 = c.A0;
            ps.WriteU32(c.SP + 52, c.RA);
            ps.WriteU32(c.SP + 48, c.S6);
            ps.WriteU32(c.SP + 44, c.S5);
            ps.WriteU32(c.SP + 40, c.S4);
            ps.WriteU32(c.SP + 32, c.S2);
            ps.WriteU32(c.SP + 28, c.S1);
            ps.WriteU32(c.SP + 24, c.S0);
            // S0 becomes the finish flag that step 1 reads. When the high byte of the u16 at
            // offset 48 is zero, the global check below sets it; otherwise the timer at offset 156
            // does.
            c.V0 = ps.ReadU16(c.S3 + 48);
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0)
            {
                c.S0 = 0;
            }
            else
            {
                // Increments the timer at 156 and compares it as a signed 16-bit value by shifting
                // both sides up 16 bits. 11010048 is 168<<16, so a timer of 168 becomes 169 and
                // sets S0 to 1, while 167 becoming 168 leaves it 0.
                c.S0 = 0;
                c.V0 = ps.ReadU16(c.S3 + 156);
                c.V1 = 11010048;
                c.V0 = c.V0 + 1;
                c.A0 = c.V0 << 16;
                c.S0 = (uint)(((int)c.V1 < (int)c.A0) ? 1 : 0);
                ps.WriteU16(c.S3 + 156, (ushort)(c.V0));
                goto L0;
            }
            // With a zero high byte, finishing depends only on the global u16 at 2147942400+13316
            // differing from 10.
            c.V1 = 2147942400;
            c.V1 = ps.ReadU16(c.V1 + 13316);
            c.V0 = 10;
            if (c.V1 != c.V0)
            {
                c.S0 = 1;
            }
            L0:
            c.V1 = ps.ReadU16(c.S3 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0U)
                    {
                        c.A0 = 4;
                        goto L1;
                    }
                    c.A0 = 4;
                    goto L5;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L5;
                }
                goto L2;
                L1:
                c.A1 = 6;
                c.RA = 0x8011F300U;
                AllocPrimitives(c, m);
                c.V1 = 0xFFFFFFFFU;
                if (c.V0 == c.V1)
                {
                    ps.WriteU32(c.S3 + 100, c.V0);
                    goto L3;
                }
                ps.WriteU32(c.S3 + 100, c.V0);
                c.V0 = 142737408;
                ps.WriteU32(c.S3 + 52, c.V0);
                c.RA = 0x8011F318U;
                SoTN_main.rand(c, m);
                // The angle at 124 is the low four bits of offset 48 times 512 plus rand&63. For
                // example, low bits 3 and rand 70 give 3*512+6 = 1542.
                c.V1 = ps.ReadU16(c.S3 + 48);
                c.V0 = c.V0 & 63U;
                c.V1 = c.V1 & 15U;
                c.V1 = c.V1 << 9;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S3 + 124, (ushort)(c.V1));
                c.RA = 0x8011F334U;
                SoTN_main.rand(c, m);
                ps.WriteU16(c.S3 + 128, (ushort)(c.V0));
                c.RA = 0x8011F33CU;
                // The step at 130 is rand&511 plus 256, so it lies in 256–767. Steps 1 and 2 add
                // it to the angle at 128 on every call.
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 511U;
                c.V1 = ps.ReadU32(c.S3 + 100);
                c.V0 = c.V0 + 256;
                ps.WriteU16(c.S3 + 130, (ushort)(c.V0));
                // Multiplies the index by 52 using shifts: ((3i<<2)+i)<<2 = 52i, so index 2 gives
                // 104. S2 then addresses that 52-byte entry in the table at 2148007936+28652, and
                // the tail repeats this computation from offset 100.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S2 = c.V0 + c.V1;
                if (c.S2 != 0)
                {
                    c.S1 = 2148204544;
                    c.S1 = c.S1 - 9092;
                    c.S0 = 128;
                    // Walks the chain through the next-pointer at offset 0 of each entry until it
                    // reads 0, giving every entry the same starting values.
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The u16 at offset 2 of the record goes into slots 8, 20, 32 and 44,
                        // which are 12 bytes apart. Offset 6 goes into the matching slots 10, 22,
                        // 34 and 46.
                        c.V0 = ps.ReadU16(c.S3 + 2);
                        ps.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        ps.WriteU16(c.S2 + 32, (ushort)(c.V0));
                        ps.WriteU16(c.S2 + 20, (ushort)(c.V0));
                        ps.WriteU16(c.S2 + 8, (ushort)(c.V0));
                        c.V1 = ps.ReadU16(c.S3 + 6);
                        c.V0 = 26;
                        ps.WriteU16(c.S2 + 26, (ushort)(c.V0));
                        ps.WriteU16(c.S2 + 46, (ushort)(c.V1));
                        ps.WriteU16(c.S2 + 34, (ushort)(c.V1));
                        ps.WriteU16(c.S2 + 22, (ushort)(c.V1));
                        ps.WriteU16(c.S2 + 10, (ushort)(c.V1));
                        c.RA = 0x8011F3B8U;
                        // rand&1, doubled, picks one of two u16s at 2148204544-9092, so each entry
                        // independently gets one of two values at offset 14.
                        SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 1U;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S1;
                        c.V0 = ps.ReadU16(c.V0);
                        ps.WriteU16(c.S2 + 14, (ushort)(c.V0));
                        c.V1 = 2147942400;
                        c.V1 = ps.ReadU16(c.V1 + 13308);
                        c.V0 = 307;
                        // Twelve bytes in four groups of three (4–6, 16–18, 28–30 and 40–42) take
                        // the 128 held in S0.
                        ps.WriteU8(c.S2 + 42, (byte)c.S0);
                        ps.WriteU8(c.S2 + 41, (byte)c.S0);
                        ps.WriteU8(c.S2 + 40, (byte)c.S0);
                        ps.WriteU8(c.S2 + 30, (byte)c.S0);
                        ps.WriteU8(c.S2 + 29, (byte)c.S0);
                        ps.WriteU8(c.S2 + 28, (byte)c.S0);
                        ps.WriteU8(c.S2 + 18, (byte)c.S0);
                        ps.WriteU8(c.S2 + 17, (byte)c.S0);
                        ps.WriteU8(c.S2 + 16, (byte)c.S0);
                        ps.WriteU8(c.S2 + 6, (byte)c.S0);
                        ps.WriteU8(c.S2 + 5, (byte)c.S0);
                        ps.WriteU8(c.S2 + 4, (byte)c.S0);
                        ps.WriteU16(c.S2 + 50, (ushort)(c.V0));
                        // Offset 38 gets the global u16 at 2147942400+13308 minus 2, the same base
                        // the tail later adjusts by plus or minus 2.
                        c.V1 = c.V1 - 2;
                        ps.WriteU16(c.S2 + 38, (ushort)(c.V1));
                        c.S2 = ps.ReadU32(c.S2 + 0);
                    } while (c.S2 != 0);
                }
                // Offset 146 is set to 1 only when the global word at +13284 is non-zero and the
                // global u16 at +13316 is not 16; otherwise it keeps its prior value. Step 1 reads
                // this flag.
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 13284);
                if (c.V0 == 0)
                {
                    c.A0 = 1693;
                }
                else
                {
                    c.A0 = 1693;
                    c.V1 = 2147942400;
                    c.V1 = ps.ReadU16(c.V1 + 13316);
                    c.V0 = 16;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        ps.WriteU16(c.S3 + 146, (ushort)(c.V0));
                    }
                }
                // The counter at 148 starts at 16. Step 2 counts it down to 0, and the tail scales
                // the spread of the last entry by it.
                c.V0 = 16;
                ps.WriteU16(c.S3 + 148, (ushort)(c.V0));
                c.RA = 0x8011F460U;
                // PlaySfx is called with 1693 and then 1637, after which the step advances to 1.
                PlaySfx(c, m);
                c.A0 = 1637;
                c.RA = 0x8011F468U;
                PlaySfx(c, m);
                c.V0 = ps.ReadU16(c.S3 + 44);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S3 + 44, (ushort)(c.V0));
                goto L5;
            }
            // Step 1 sets a new angle at 124 from rand&511 on each call. It then takes two
            // products with rsin of the angle at 128, which is read before 130 is added to it.
            c.RA = 0x8011F484U;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 511U;
            c.V1 = ps.ReadU16(c.S3 + 48);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 128);
            c.V1 = c.V1 & 15U;
            c.V1 = c.V1 << 9;
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S3 + 124, (ushort)(c.V1));
            c.RA = 0x8011F4A4U;
            SoTN_main.rsin(c, m);
            c.S2 = c.V0;
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V1 = ps.ReadU16(c.S3 + 130);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 124);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S3 + 128, (ushort)(c.V0));
            c.RA = 0x8011F4C0U;
            SoTN_main.rcos(c, m);
            // S1 = ((rcos(124)*rsin(128))>>7)*12, computed as (3v)<<2. For example, a product of
            // 1280 gives 10 and then 120.
            long HILO_temp_ = (long)((int)(c.V0)) * (long)((int)(c.S2));
            c.LO = (uint)(HILO_temp_);
            c.HI = (uint)(HILO_temp_ >> 32);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 124);
            c.V1 = c.LO;
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.S1 = c.V0 << 2;
            c.RA = 0x8011F4E0U;
            SoTN_main.rsin(c, m);
            long HILO_temp_2 = (long)((int)(c.V0)) * (long)((int)(c.S2));
            c.LO = (uint)(HILO_temp_2);
            c.HI = (uint)(HILO_temp_2 >> 32);
            // Words 0 and 4 are rewritten on each call as the global words at 2147942400+13272 and
            // +13276 plus these offsets, so the record tracks those globals.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 13272);
            c.V0 = c.S1 + c.V0;
            ps.WriteU32(c.S3 + 0, c.V0);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 7);
            // The second product is scaled by -14: v<<3 is 8v, v-8v is -7v, and doubling gives
            // -14v. For example, 10 gives -140.
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.A0 = c.V0 << 1;
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 13276);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 146);
            c.V0 = c.A0 + c.V0;
            // The finish flag can also be raised here when the flag at 146 is set and any of bits
            // 1–3 of the global word at +12064 is set.
            if (c.V1 == 0)
            {
                ps.WriteU32(c.S3 + 4, c.V0);
            }
            else
            {
                ps.WriteU32(c.S3 + 4, c.V0);
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 14U;
                if (c.V0 != 0)
                {
                    c.S0 = 1;
                }
            }
            // Once S0 is set, the timer at 144 is loaded with rand&15 plus 16 (16–31) and the step
            // advances to 2; otherwise the step stays at 1.
            if (c.S0 == 0)
            {
                goto L5;
            }
            c.RA = 0x8011F550U;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15U;
            c.V1 = ps.ReadU16(c.S3 + 44);
            c.V0 = c.V0 + 16;
            ps.WriteU16(c.S3 + 144, (ushort)(c.V0));
            c.V1 = c.V1 + 1;
            ps.WriteU16(c.S3 + 44, (ushort)(c.V1));
            goto L5;
            L2:
            c.V0 = ps.ReadU16(c.S3 + 144);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S3 + 144, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L4;
            }
            L3:
            c.A0 = c.S3;
            c.RA = 0x8011F590U;
            DestroyEntity_dra(c, m);
            goto L7;
            L4:
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 148);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                ps.WriteU16(c.S3 + 148, (ushort)(c.V0));
            }
            c.RA = 0x8011F5B8U;
            SoTN_main.rand(c, m);
            // This matches step 1 but uses rand&255, so the angle at 124 varies over a narrower
            // range.
            c.V0 = c.V0 & 255U;
            c.V1 = ps.ReadU16(c.S3 + 48);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 128);
            c.V1 = c.V1 & 15U;
            c.V1 = c.V1 << 9;
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S3 + 124, (ushort)(c.V1));
            c.RA = 0x8011F5D8U;
            SoTN_main.rsin(c, m);
            c.S2 = c.V0;
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V1 = ps.ReadU16(c.S3 + 130);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 124);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S3 + 128, (ushort)(c.V0));
            c.RA = 0x8011F5F4U;
            SoTN_main.rcos(c, m);
            c.S0 = c.V0;
            c.RA = 0x8011F5FCU;
            SoTN_main.rand(c, m);
            long HILO_temp_3 = (long)((int)(c.S0)) * (long)((int)(c.S2));
            c.LO = (uint)(HILO_temp_3);
            c.HI = (uint)(HILO_temp_3 >> 32);
            // Takes the signed remainder of rand by 8, truncated toward zero: a negative value
            // gets 7 added before the arithmetic shift. So 21 gives 5 and -3 gives -3, and adding
            // 8 turns these into multipliers of 13 and 5.
            c.V1 = c.V0;
            c.A0 = c.V1;
            c.V0 = c.LO;
            if ((int)c.V1 >= 0)
            {
                c.A1 = (uint)((int)c.V0 >> 7);
            }
            else
            {
                c.A1 = (uint)((int)c.V0 >> 7);
                c.A0 = c.V1 + 7;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 + 8;
            // S1 = ((rcos(124)*rsin(128))>>7) times that multiplier.
            long HILO_temp_4 = (long)((int)(c.A1)) * (long)((int)(c.V0));
            c.LO = (uint)(HILO_temp_4);
            c.HI = (uint)(HILO_temp_4 >> 32);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 124);
            c.S1 = c.LO;
            c.RA = 0x8011F63CU;
            SoTN_main.rsin(c, m);
            c.S0 = c.V0;
            c.RA = 0x8011F644U;
            SoTN_main.rand(c, m);
            // The rsin(124) term is negated and scaled by 10 plus a second remainder of rand by 8,
            // giving the offset for word 4.
            long HILO_temp_5 = (long)((int)(c.S0)) * (long)((int)(c.S2));
            c.LO = (uint)(HILO_temp_5);
            c.HI = (uint)(HILO_temp_5 >> 32);
            c.V1 = c.V0;
            c.A0 = c.V1;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 7);
            if ((int)c.V1 >= 0)
            {
                c.A1 = (uint)(0 - c.V0);
            }
            else
            {
                c.A1 = (uint)(0 - c.V0);
                c.A0 = c.V1 + 7;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 + 10;
            long HILO_temp_6 = (long)((int)(c.A1)) * (long)((int)(c.V0));
            c.LO = (uint)(HILO_temp_6);
            c.HI = (uint)(HILO_temp_6 >> 32);
            // The accumulator at 152 drops by 32768 (0xFFFF8000) on each call. Its value before
            // the drop is added to word 4, so that contribution changes by -32768 per call.
            c.A0 = 4294934528;
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 13272);
            c.A1 = ps.ReadU32(c.S3 + 152);
            c.V0 = c.S1 + c.V0;
            ps.WriteU32(c.S3 + 0, c.V0);
            c.V0 = ps.ReadU32(c.S3 + 152);
            c.V1 = 2147942400;
            c.V1 = ps.ReadU32(c.V1 + 13276);
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S3 + 152, c.V0);
            c.V0 = c.LO;
            c.A0 = c.V0 + c.A1;
            c.V1 = c.A0 + c.V1;
            ps.WriteU32(c.S3 + 4, c.V1);
            L5:
            c.S4 = 0;
            c.RA = 0x8011F6BCU;
            SoTN_main.rand(c, m);
            c.V1 = ps.ReadU16(c.S3 + 2);
            c.V0 = c.V0 & 7U;
            c.V1 = c.V1 + c.V0;
            c.S5 = c.V1 - 4;
            c.RA = 0x8011F6D0U;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31U;
            // S1 becomes (signed 148 * rsin(128))>>12. Only its low 16 bits are used after the
            // later sign extension, so the logical shift acts like an arithmetic one, and with 148
            // at 0 it is 0.
            c.S1 = ps.ReadU16(c.S3 + 148);
            c.V1 = ps.ReadU16(c.S3 + 6);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 128);
            c.V1 = c.V1 + c.V0;
            c.S6 = c.V1 - 24;
            c.RA = 0x8011F6ECU;
            SoTN_main.rsin(c, m);
            c.V1 = c.S1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            long HILO_temp_7 = (long)((int)(c.V1)) * (long)((int)(c.V0));
            c.LO = (uint)(HILO_temp_7);
            c.HI = (uint)(HILO_temp_7 >> 32);
            // T3 and T2 hold the constant bytes 192 and 207 written into every entry.
            c.T3 = 192;
            c.V1 = ps.ReadU32(c.S3 + 100);
            c.T2 = 207;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S2 = c.V0 + c.V1;
            c.V0 = c.LO;
            c.S1 = c.V0 >> 12;
            // Five passes shift the chain. Each entry is overwritten with all 52 bytes of its
            // successor (three 16-byte blocks plus a final word), then its own next-pointer is
            // restored, so values move one entry toward the head and S2 ends on the sixth entry.
            while(true)
            {
                Interrupts.Poll(c, m);
                c.T0 = c.S2;
                c.S2 = ps.ReadU32(c.S2 + 0);
                c.A3 = c.T0;
                c.A2 = c.S2;
                c.T1 = c.S2 + 48;
                while(true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.A2 + 0);
                    c.V1 = ps.ReadU32(c.A2 + 4);
                    c.A0 = ps.ReadU32(c.A2 + 8);
                    c.A1 = ps.ReadU32(c.A2 + 12);
                    ps.WriteU32(c.A3 + 0, c.V0);
                    ps.WriteU32(c.A3 + 4, c.V1);
                    ps.WriteU32(c.A3 + 8, c.A0);
                    ps.WriteU32(c.A3 + 12, c.A1);
                    c.A2 = c.A2 + 16;
                    if (c.A2 == c.T1)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 16;
                }
                c.A3 = c.A3 + 16;
                c.V0 = ps.ReadU32(c.A2 + 0);
                ps.WriteU32(c.A3 + 0, c.V0);
                // For pass k (0–4), offsets 12 and 36 get k*16-112 and offsets 24 and 48 get
                // (k+1)*16-112, truncated to a byte. So pass 0 writes 144 and 160, and pass 4
                // writes 208 and 224.
                c.A0 = c.S4 << 4;
                c.A0 = c.A0 - 112;
                c.V1 = c.S4 + 1;
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - 112;
                c.S4 = c.V1;
                ps.WriteU8(c.T0 + 48, (byte)c.V0);
                ps.WriteU8(c.T0 + 24, (byte)c.V0);
                c.V0 = (uint)(((int)c.S4 < 5) ? 1 : 0);
                ps.WriteU32(c.T0 + 0, c.S2);
                ps.WriteU8(c.T0 + 36, (byte)c.A0);
                ps.WriteU8(c.T0 + 12, (byte)c.A0);
                ps.WriteU8(c.T0 + 25, (byte)c.T3);
                ps.WriteU8(c.T0 + 13, (byte)c.T3);
                ps.WriteU8(c.T0 + 49, (byte)c.T2);
                // The write to offset 37 sits on both sides of the exit, so every pass, including
                // the last, sets it.
                if (c.V0 == 0)
                {
                    break;
                }
                ps.WriteU8(c.T0 + 37, (byte)c.T2);
            }
            ps.WriteU8(c.T0 + 37, (byte)c.T2);
            // The last entry's slots 20/22 and 44/46 move to 8/10 and 32/34 before new values are
            // computed.
            c.V0 = ps.ReadU16(c.S2 + 20);
            c.V1 = ps.ReadU16(c.S2 + 22);
            c.A0 = ps.ReadU16(c.S2 + 44);
            c.A1 = ps.ReadU16(c.S2 + 46);
            ps.WriteU16(c.S2 + 8, (ushort)(c.V0));
            ps.WriteU16(c.S2 + 10, (ushort)(c.V1));
            ps.WriteU16(c.S2 + 32, (ushort)(c.A0));
            ps.WriteU16(c.S2 + 34, (ushort)(c.A1));
            // The new values use angle 124 plus 1024 for slots 20/22 and minus 1024 for 44/46,
            // each sign-extended to 16 bits. The first slot of each pair gets S5 +
            // ((rcos>>4)*S1>>8), and the second gets S6 - ((rsin>>4)*S1>>8).
            c.S0 = ps.ReadU16(c.S3 + 124);
            c.S0 = c.S0 + 1024;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8011F7F8U;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S1 = c.S1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            long HILO_temp_8 = (long)((int)(c.V0)) * (long)((int)(c.S1));
            c.LO = (uint)(HILO_temp_8);
            c.HI = (uint)(HILO_temp_8 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            ps.WriteU16(c.S2 + 20, (ushort)(c.V0));
            c.RA = 0x8011F820U;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long HILO_temp_9 = (long)((int)(c.V0)) * (long)((int)(c.S1));
            c.LO = (uint)(HILO_temp_9);
            c.HI = (uint)(HILO_temp_9 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            ps.WriteU16(c.S2 + 22, (ushort)(c.V0));
            c.S0 = ps.ReadU16(c.S3 + 124);
            c.S0 = c.S0 - 1024;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8011F854U;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long HILO_temp_10 = (long)((int)(c.V0)) * (long)((int)(c.S1));
            c.LO = (uint)(HILO_temp_10);
            c.HI = (uint)(HILO_temp_10 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            ps.WriteU16(c.S2 + 44, (ushort)(c.V0));
            c.RA = 0x8011F874U;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long HILO_temp_11 = (long)((int)(c.V0)) * (long)((int)(c.S1));
            c.LO = (uint)(HILO_temp_11);
            c.HI = (uint)(HILO_temp_11 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            ps.WriteU16(c.S2 + 46, (ushort)(c.V0));
            // Offset 38 of the last entry is the global u16 at +13308 minus 2 when the low 12 bits
            // of angle 128 lie in 1024–3071, and plus 2 otherwise. For example, 2000 gives minus
            // 2, while 500 or 3500 give plus 2.
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V1 = c.V0 & 4095U;
            c.V0 = (uint)(((int)c.V1 < 1024) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(((int)c.V1 < 3072) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 3072) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU16(c.V0 + 13308);
                    c.V0 = c.V0 - 2;
                    goto L6;
                }
            }
            c.V0 = 2147942400;
            c.V0 = ps.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 + 2;
            L6:
            ps.WriteU16(c.S2 + 38, (ushort)(c.V0));
            // S4 is 5 after the loop, so the last entry gets 224 at 12/36 and 240 at 24/48,
            // continuing the 16-step sequence.
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 - 112;
            c.V1 = c.S4 << 4;
            c.V1 = c.V1 - 96;
            ps.WriteU8(c.S2 + 36, (byte)c.V0);
            ps.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = 192;
            ps.WriteU8(c.S2 + 25, (byte)c.V0);
            ps.WriteU8(c.S2 + 13, (byte)c.V0);
            c.V0 = 207;
            ps.WriteU8(c.S2 + 48, (byte)c.V1);
            ps.WriteU8(c.S2 + 24, (byte)c.V1);
            ps.WriteU8(c.S2 + 49, (byte)c.V0);
            ps.WriteU8(c.S2 + 37, (byte)c.V0);
            L7:
            c.RA = ps.ReadU32(c.SP + 52);
            c.S6 = ps.ReadU32(c.SP + 48);
            c.S5 = ps.ReadU32(c.SP + 44);
            c.S4 = ps.ReadU32(c.SP + 40);
            c.S3 = ps.ReadU32(c.SP + 36);
            c.S2 = ps.ReadU32(c.SP + 32);
            c.S1 = ps.ReadU32(c.SP + 28);
            c.S0 = ps.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }
    }
}
