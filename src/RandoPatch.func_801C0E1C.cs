/*
 * Runs one update of a multi-step entity whose address arrives in A0 and stays in S2 for the whole
 * call. Before the step logic it runs a repeat timer at offsets 132/134. It also edge-detects a
 * global word into the flag at 19272 and sets the flag at 19274 from bit 0 of a gated table word.
 * The halfword at offset 44 then selects one of four steps: child-entity creation (0), the running
 * update (1), a sequence driven by the sub-step at offset 46 (2), or a shorter countdown sequence
 * (3). S3 holds the base of a shared table that RNO0_UpdateClockHands and RNO0_UpdateBirdcages
 * receive. Indirect calls go through Dispatcher.Call with a function pointer loaded from a fixed
 * memory slot.
 */
namespace Recompiled
{
    public static partial class RandoPatch
    {
        public static void func_801C0E1C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Reserves a 40-byte frame and saves S0–S3 and RA at offsets 16–32, so the calls below
            // can reuse those registers; L18 restores them from the same slots.
            c.SP = c.SP - 40u;
            m.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 32u, c.RA);
            m.WriteU32(c.SP + 28u, c.S3);
            m.WriteU32(c.SP + 20u, c.S1);
            m.WriteU32(c.SP + 16u, c.S0);
            // Repeat timer: offset 132 counts the triggers still due and offset 134 the wait
            // before the next one. With 132 = 3 and 134 = 0, the dispatched call fires now, 132
            // drops to 2 and 134 becomes 64. The next trigger then comes 65 updates later, once
            // 134 has counted back to 0.
            c.V0 = m.ReadU16(c.S2 + 132u);
            // S3 = base + 31076 stays fixed for the rest of the call. The words at S3+716, +720,
            // +724 and +728 and the bytes at S3+25 to S3+29 are read through it below.
            c.S3 = 2148073472u;
            c.S3 = c.S3 + 31076u;
            if (c.V0 != 0u)
            {
                c.V0 = m.ReadU16(c.S2 + 134u);
                if (c.V0 == 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 14372u);
                    c.A0 = 1958u;
                    c.RA = 2149322352u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = m.ReadU16(c.S2 + 132u);
                    c.V0 = c.V0 - 1u;
                    m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                    c.V0 = c.V0 & 65535;
                    // After the last trigger 134 is left at 0, so the timer stays idle until
                    // offset 132 is set again.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 64u;
                    }
                    else
                    {
                        c.V0 = 64u;
                        m.WriteU16(c.S2 + 134u, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = m.ReadU16(c.S2 + 134u);
                    c.V0 = c.V0 - 1u;
                    m.WriteU16(c.S2 + 134u, (ushort)c.V0);
                }
            }
            // Edge detection: the flag at 19272 becomes 1 only when this global word is nonzero
            // now and the copy saved at offset 138 on the previous update was 0. When the word is
            // 0, the flag is cleared instead, but only while the signed halfword at 13278 is below
            // 144.
            c.V0 = 2148073472u;
            c.V0 = m.ReadU32(c.V0 + 29692u);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 13272u;
            if (c.V0 == 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)m.ReadU16(c.V0 + 13278u);
                c.V0 = (uint)(((int)c.V0 < 144) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.At = 2149384192u;
                    m.WriteU16(c.At + 19272u, (ushort)0);
                }
            }
            else
            {
                c.V0 = m.ReadU16(c.S2 + 138u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.At = 2149384192u;
                    m.WriteU16(c.At + 19272u, (ushort)c.V0);
                }
            }
            c.V0 = 2148073472u;
            // Saves a halfword read from the same global address, so the next update can compare
            // against it.
            c.V0 = m.ReadU16(c.V0 + 29692u);
            m.WriteU16(c.S2 + 138u, (ushort)c.V0);
            // Bit 0 of the table word at S3+720 counts only when the word at the fixed address
            // 2149322508 holds the constant compared here; any other content forces it to 0. A
            // clear bit sets flag 19274 to 1. A set bit clears it only while the halfword at 13278
            // is below 144, and otherwise leaves it unchanged.
            c.V0 = m.ReadU32(c.S3 + 720u);
            if (m.ReadU32(2149322508u) != 2388787920u)
            {
                c.V0 = 0u;
            }
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = (uint)(short)m.ReadU16(c.S1 + 6u);
                c.V0 = (uint)(((int)c.V0 < 144) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L0;
                }
                c.At = 2149384192u;
                m.WriteU16(c.At + 19274u, (ushort)0);
                goto L0;
            }
            c.At = 2149384192u;
            m.WriteU16(c.At + 19274u, (ushort)c.V0);
        L0:
            c.V1 = m.ReadU16(c.S2 + 44u);
            c.S1 = 1u;
            if (c.V1 == c.S1)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 2290614272u;
                        goto L1;
                    }
                    else
                    {
                        c.V0 = 2290614272u;
                        goto L18;
                    }
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L3;
                }
                else
                {
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L18;
                    }
                    goto L16;
                }
            L1:
                c.A0 = 2147745792u;
                c.A0 = m.ReadU32(c.A0 - 13928u);
                // The high word of the product, shifted right 5, is the slot's value divided by 60
                // and rounded down; multiplied back by 60 it equals the value only for multiples
                // of 60. For 120 the quotient is 2 and 2 × 60 = 120, so the call with 1961 fires;
                // for 121 it does not.
                c.V0 = c.V0 | 34953u;
                ulong a = (ulong)c.A0 * (ulong)c.V0;
                c.LO = (uint)a;
                c.HI = (uint)(a >> 32);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 5;
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                if (c.A0 != c.V0)
                {
                    c.A0 = 3u;
                }
                else
                {
                    c.A0 = 3u;
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 14372u);
                    c.A0 = 1961u;
                    c.RA = 2149322704u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 3u;
                }
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14408u);
                // Dispatched call with A0 = 3 and A1 = 1. Its result is sign-extended from 16
                // bits, and −1 ends the call before anything is written to the entity, so step 0
                // runs again on the next update.
                c.A1 = 1u;
                c.RA = 2149322728u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S0 == c.V0)
                {
                    goto L18;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2736u;
                c.RA = 2149322764u;
                SoTN_rno0.RNO0_InitializeEntity(c, m);
                // The index times 52 (×3, ×4, +1, ×4) plus the table base gives A3, the record for
                // the returned index. The index is also kept at offset 100 so that L8 and L9 can
                // find the same record; for index 2, A3 = base + 104.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.V0 = m.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                m.WriteU32(c.S2 + 100u, c.S0);
                // Sets bit 8388608 in the word at offset 52 and keeps its other bits.
                c.V0 = c.V0 | c.V1;
                m.WriteU32(c.S2 + 52u, c.V0);
                // Zeroes bytes 4–6, then copies the four bytes at +4 into +16, +28 and +40, so all
                // three slots start from the same word.
                m.WriteU8(c.A3 + 6u, (byte)0);
                m.WriteU8(c.A3 + 5u, (byte)0);
                m.WriteU8(c.A3 + 4u, (byte)0);
                c.V1 = m.ReadU32(c.A3 + 4u);
                c.A0 = m.ReadU32(c.A3 + 4u);
                c.A1 = m.ReadU32(c.A3 + 4u);
                c.V0 = 256u;
                m.WriteU16(c.A3 + 46u, (ushort)c.V0);
                m.WriteU16(c.A3 + 34u, (ushort)c.V0);
                m.WriteU16(c.A3 + 44u, (ushort)c.V0);
                m.WriteU16(c.A3 + 20u, (ushort)c.V0);
                c.V0 = 496u;
                m.WriteU16(c.A3 + 38u, (ushort)c.V0);
                c.V0 = 8u;
                m.WriteU16(c.A3 + 22u, (ushort)0);
                m.WriteU16(c.A3 + 10u, (ushort)0);
                m.WriteU16(c.A3 + 32u, (ushort)0);
                m.WriteU16(c.A3 + 8u, (ushort)0);
                m.WriteU16(c.A3 + 50u, (ushort)c.V0);
                m.WriteU32(c.A3 + 16u, c.V1);
                m.WriteU32(c.A3 + 28u, c.A0);
                m.WriteU32(c.A3 + 40u, c.A1);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 10u;
                c.RA = 2149322924u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Stores 1 at 31016 and 0 at 30992. Flag 19272 is cleared when the signed halfword
                // at 13278 is below 193. Otherwise 19272 becomes 1 when the halfword at 13274 is
                // below 64, and 19274 becomes 1 when 13274 is 193 or more. Example: 13278 = 200
                // and 13274 = 50 sets 19272 to 1 and skips the 19274 test.
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)m.ReadU16(c.V0 + 13278u);
                c.A0 = 2149384192u;
                c.A0 = c.A0 + 19272u;
                c.At = 2148073472u;
                m.WriteU32(c.At + 31016u, c.S1);
                c.At = 2148073472u;
                m.WriteU32(c.At + 30992u, 0u);
                c.V0 = (uint)(((int)c.V0 < 193) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    m.WriteU16(c.A0, (ushort)0);
                }
                else
                {
                    m.WriteU16(c.A0, (ushort)0);
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)m.ReadU16(c.V1 + 13274u);
                    c.V0 = (uint)(((int)c.V1 < 64) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        m.WriteU16(c.A0, (ushort)c.V0);
                        goto L2;
                    }
                    c.V0 = (uint)(((int)c.V1 < 193) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        c.At = 2149384192u;
                        m.WriteU16(c.At + 19274u, (ushort)c.V0);
                    }
                }
            // Sets offsets 84, 86 and 36 on this entity, then creates children in 188-byte slots
            // after it. Two of type 26 go at +940 and +1128, two of type 27 at +1316 and +1504,
            // and one of type 32 at +1692. Pairs of types 28, 29 and 30 go at +188, +2256 and
            // +2632.
            L2:
                c.S1 = c.S2 + 940u;
                c.S0 = 0u;
                // Only the low 16 bits of this constant, 32770, are stored.
                c.V0 = 4294934530u;
                m.WriteU16(c.S2 + 84u, (ushort)c.V0);
                c.V0 = 23u;
                m.WriteU16(c.S2 + 86u, (ushort)c.V0);
                c.V0 = 64u;
                m.WriteU16(c.S2 + 36u, (ushort)c.V0);
                while (true)
                {
                    c.A0 = 26u;
                    c.A1 = c.S1;
                    c.RA = 2149323064u;
                    SoTN_rno0.RNO0_CreateEntityFromCurrentEntity(c, m);
                    m.WriteU16(c.S1 + 48u, (ushort)c.S0);
                    // Each child gets its pair index at slot offset 48. The counter is compared as
                    // a 16-bit value, so every loop runs exactly twice, for 0 and 1.
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188u;
                }
                // This extra advance moves S1 past the second slot; S1 is reassigned before it is
                // read again.
                c.S1 = c.S1 + 188u;
                c.A0 = c.S2;
                c.A1 = c.S3;
                c.RA = 2149323100u;
                SoTN_rno0.RNO0_UpdateClockHands(c, m);
                c.S1 = c.S2 + 1316u;
                c.S0 = 0u;
                while (true)
                {
                    c.A0 = 27u;
                    c.A1 = c.S1;
                    c.RA = 2149323120u;
                    SoTN_rno0.RNO0_CreateEntityFromCurrentEntity(c, m);
                    m.WriteU16(c.S1 + 48u, (ushort)c.S0);
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
                c.A0 = c.S2;
                c.S1 = c.S2 + 188u;
                // S1 and S0 are set before RNO0_UpdateBirdcages and are read by the type-28 loop
                // after it. A1 passes the table word at S3+720.
                c.A1 = m.ReadU32(c.S3 + 720u);
                c.S0 = 0u;
                c.RA = 2149323164u;
                SoTN_rno0.RNO0_UpdateBirdcages(c, m);
                c.A0 = 32u;
                c.A1 = c.S2 + 1692u;
                c.RA = 2149323176u;
                SoTN_rno0.RNO0_CreateEntityFromCurrentEntity(c, m);
                // The type-32 child at +1692 gets the same 32770/23/64 values at its offsets
                // 84/86/36 as this entity did. It also gets 32843 at its offset 22, bytes 16 and 8
                // at offsets 24 and 25, and its halfword at offset 6 raised by 4.
                c.V0 = 4294934530u;
                m.WriteU16(c.S2 + 1776u, (ushort)c.V0);
                c.V0 = 23u;
                m.WriteU16(c.S2 + 1778u, (ushort)c.V0);
                c.V0 = 64u;
                m.WriteU16(c.S2 + 1728u, (ushort)c.V0);
                c.V0 = 32843u;
                m.WriteU16(c.S2 + 1714u, (ushort)c.V0);
                c.V0 = 8u;
                m.WriteU8(c.S2 + 1717u, (byte)c.V0);
                c.V0 = m.ReadU16(c.S2 + 1698u);
                c.V1 = 16u;
                m.WriteU8(c.S2 + 1716u, (byte)c.V1);
                c.V0 = c.V0 + 4u;
                m.WriteU16(c.S2 + 1698u, (ushort)c.V0);
                while (true)
                {
                    c.A0 = 28u;
                    c.A1 = c.S1;
                    c.RA = 2149323248u;
                    SoTN_rno0.RNO0_CreateEntityFromCurrentEntity(c, m);
                    m.WriteU16(c.S1 + 48u, (ushort)c.S0);
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
                c.S1 = c.S2 + 2256u;
                c.S0 = 0u;
                while (true)
                {
                    c.A0 = 29u;
                    c.A1 = c.S1;
                    c.RA = 2149323292u;
                    SoTN_rno0.RNO0_CreateEntityFromCurrentEntity(c, m);
                    m.WriteU16(c.S1 + 48u, (ushort)c.S0);
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
                c.S1 = c.S2 + 2632u;
                c.S0 = 0u;
                while (true)
                {
                    c.A0 = 30u;
                    c.A1 = c.S1;
                    c.RA = 2149323336u;
                    SoTN_rno0.RNO0_CreateEntityFromCurrentEntity(c, m);
                    m.WriteU16(c.S1 + 48u, (ushort)c.S0);
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
                goto L18;
            }
            // Step 1. While the word at S3+728 is 0, the dispatched call with 1961 runs on every
            // update. RNO0_UpdateClockHands then runs either way.
            c.V0 = m.ReadU32(c.S3 + 728u);
            if (c.V0 != 0u)
            {
                c.A0 = c.S2;
            }
            else
            {
                c.A0 = c.S2;
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 1961u;
                c.RA = 2149323404u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S2;
            }
            c.A1 = c.S3;
            c.RA = 2149323416u;
            SoTN_rno0.RNO0_UpdateClockHands(c, m);
            // Offset 132 is reloaded from S3+716 only when the words at S3+724, +728 and +720 are
            // all 0. This arms the repeat timer at the top of the next update.
            c.V0 = m.ReadU32(c.S3 + 724u);
            if (c.V0 == 0u)
            {
                c.V0 = m.ReadU32(c.S3 + 728u);
                if (c.V0 == 0u)
                {
                    c.V0 = m.ReadU32(c.S3 + 720u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 715784192u;
                    }
                    else
                    {
                        c.V0 = 715784192u;
                        c.A0 = m.ReadU32(c.S3 + 716u);
                        // Signed division by 12 takes the high word of a multiply, shifts it right
                        // 1 and corrects for sign; subtracting 12 × quotient leaves the remainder.
                        // Offset 132 becomes (S3+716 + 11) mod 12 + 1, so 0 gives 12, 1 gives 1, 5
                        // gives 5 and 14 gives 2. A 0 result, possible only for negative input
                        // such as −12, is replaced by 12.
                        c.V0 = c.V0 | 43691u;
                        c.A0 = c.A0 + 11u;
                        long b = (long)(int)c.A0 * (long)(int)c.V0;
                        c.LO = (uint)b;
                        c.HI = (uint)(b >> 32);
                        c.V0 = (uint)((int)c.A0 >> 31);
                        c.V1 = c.HI;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        c.V1 = c.V1 - c.V0;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 + 1u;
                        m.WriteU16(c.S2 + 132u, (ushort)c.A0);
                        c.V0 = m.ReadU16(c.S2 + 132u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 12u;
                        }
                        else
                        {
                            c.V0 = 12u;
                            m.WriteU16(c.S2 + 132u, (ushort)c.V0);
                        }
                    }
                }
            }
            c.A1 = m.ReadU32(c.S3 + 720u);
            c.A0 = c.S2;
            c.RA = 2149323552u;
            SoTN_rno0.RNO0_UpdateBirdcages(c, m);
            c.V0 = 2147745792u;
            // A nonzero byte at this fixed address, which L15 sets to 1, ends step 1 here.
            c.V0 = m.ReadU8(c.V0 - 16688u);
            if (c.V0 != 0u)
            {
                goto L18;
            }
            c.V0 = 2147942400u;
            c.V0 = m.ReadU16(c.V0 + 13274u);
            // Subtracting 96 and comparing unsigned against 65 accepts only values 96 to 160.
            // Smaller values wrap to large numbers and fail the test.
            c.V0 = c.V0 - 96u;
            c.V0 = (uint)(c.V0 < 65u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 0u;
                goto L18;
            }
            // Counts how many of the bytes S3+25 to S3+29 have bit 0 clear; At plus 31076 lands on
            // the same table that S3 points to. Only when the count is 0, meaning all five have
            // bit 0 set, is func_801BB37C called with A0 = 2 through L17.
            c.V1 = 0u;
            c.S0 = 25u;
            c.V0 = c.S0 & 65535;
            while (true)
            {
                c.At = 2148073472u;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU8(c.At + 31076u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.S0 = c.S0 + 1u;
                }
                else
                {
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 + 1u;
                }
                c.V0 = c.S0 & 65535;
                c.V0 = (uint)(c.V0 < 30u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 & 65535;
            }
            c.V0 = c.S0 & 65535;
            c.V0 = c.V1 << 16;
            if (c.V0 != 0u)
            {
                c.A0 = 2u;
                goto L18;
            }
            else
            {
                c.A0 = 2u;
                goto L17;
            }
        // Step 2. Clears both flags, writes 0 at 12020 and 1 at 12028, and snaps the signed
        // halfword at 13274 to 96 if it was 128 or less, else to 160; for example, 140 becomes
        // 160.
        L3:
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 13274u);
            c.At = 2149384192u;
            m.WriteU16(c.At + 19272u, (ushort)0);
            c.At = 2149384192u;
            m.WriteU16(c.At + 19274u, (ushort)0);
            c.At = 2147942400u;
            m.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            m.WriteU32(c.At + 12028u, c.S1);
            c.V0 = (uint)(((int)c.V0 < 129) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 96u;
            }
            else
            {
                c.V0 = 96u;
                c.V0 = 160u;
            }
            c.At = 2147942400u;
            m.WriteU16(c.At + 13274u, (ushort)c.V0);
            // The sub-step at offset 46 indexes a ten-entry table of 4-byte code addresses, and a
            // value of 10 or more ends the call. Each loaded address is matched against the known
            // targets, each of which maps to one of the labels below.
            c.V1 = m.ReadU16(c.S2 + 46u);
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L18;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32(c.At + 23532u);
            uint switchV = c.V0;
            if (switchV <= 2149323832u)
            {
                if (switchV <= 2149323796u)
                {
                    if (switchV == 2149323784u)
                    {
                        goto L4;
                    }
                    if (switchV == 2149323796u)
                    {
                        goto L5;
                    }
                }
                else
                {
                    if (switchV == 2149323808u)
                    {
                        goto L6;
                    }
                    if (switchV == 2149323820u)
                    {
                        goto L7;
                    }
                    if (switchV == 2149323832u)
                    {
                        goto L8;
                    }
                }
            }
            else if (switchV <= 2149324072u)
            {
                if (switchV == 2149323952u)
                {
                    goto L9;
                }
                if (switchV == 2149324072u)
                {
                    goto L10;
                }
            }
            else
            {
                if (switchV == 2149324104u)
                {
                    goto L11;
                }
                if (switchV == 2149324320u)
                {
                    goto L12;
                }
                if (switchV == 2149324376u)
                {
                    goto L15;
                }
            }
            // An address matching none of the targets is passed to the dispatcher as the code to
            // run.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // L4 clears the countdown at offset 136 and advances the sub-step through L13; L5, L6 and
        // L7 only advance it by one.
        L4:
            c.V0 = m.ReadU16(c.S2 + 46u);
            m.WriteU16(c.S2 + 136u, (ushort)0);
            goto L13;
        L5:
            c.V0 = m.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto L14;
        L6:
            c.V0 = m.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto L14;
        L7:
            c.V0 = m.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto L14;
        // Raises bytes 4–6 of the record found through offset 100 by 16 together, copies the word
        // at +4 to +16, +28 and +40, and sets +50 to 49. The sub-step advances once byte 4 is 193
        // or more after the add. From 0 that takes 13 updates: 16, 32, …, 192, 208.
        L8:
            c.V1 = m.ReadU32(c.S2 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = m.ReadU8(c.A3 + 6u);
            c.V0 = c.V0 + 16u;
            m.WriteU8(c.A3 + 6u, (byte)c.V0);
            m.WriteU8(c.A3 + 5u, (byte)c.V0);
            m.WriteU8(c.A3 + 4u, (byte)c.V0);
            c.A0 = m.ReadU32(c.A3 + 4u);
            c.A1 = m.ReadU32(c.A3 + 4u);
            c.A2 = m.ReadU32(c.A3 + 4u);
            c.V1 = m.ReadU8(c.A3 + 4u);
            c.V0 = 49u;
            m.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V1 = (uint)(((int)c.V1 < 193) ? 1 : 0);
            m.WriteU32(c.A3 + 16u, c.A0);
            m.WriteU32(c.A3 + 28u, c.A1);
            if (c.V1 != 0u)
            {
                m.WriteU32(c.A3 + 40u, c.A2);
                goto L18;
            }
            m.WriteU32(c.A3 + 40u, c.A2);
            c.V0 = m.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto L14;
        // Lowers the same bytes by 4 each update. Once byte 4 is below 8, +50 is set to 8 and the
        // sub-step advances; from 208 that takes 51 updates and ends at 4.
        L9:
            c.V1 = m.ReadU32(c.S2 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = m.ReadU8(c.A3 + 6u);
            c.V0 = c.V0 - 4u;
            m.WriteU8(c.A3 + 6u, (byte)c.V0);
            m.WriteU8(c.A3 + 5u, (byte)c.V0);
            m.WriteU8(c.A3 + 4u, (byte)c.V0);
            c.V1 = m.ReadU32(c.A3 + 4u);
            c.A0 = m.ReadU32(c.A3 + 4u);
            c.V0 = m.ReadU8(c.A3 + 4u);
            c.A1 = m.ReadU32(c.A3 + 4u);
            c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
            m.WriteU32(c.A3 + 16u, c.V1);
            m.WriteU32(c.A3 + 28u, c.A0);
            if (c.V0 == 0u)
            {
                m.WriteU32(c.A3 + 40u, c.A1);
                goto L18;
            }
            m.WriteU32(c.A3 + 40u, c.A1);
            c.V0 = 8u;
            m.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto L14;
        // Offsets 1444 and 1632 are offset 128 of the two type-27 children; both are set to 1.
        // Offset 136 is also set to 1, so the countdown at L11 ends on its first update.
        L10:
            c.V1 = m.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            m.WriteU16(c.S2 + 1444u, (ushort)c.V0);
            m.WriteU16(c.S2 + 1632u, (ushort)c.V0);
            m.WriteU16(c.S2 + 136u, (ushort)c.V0);
            c.V1 = c.V1 + 1u;
            m.WriteU16(c.S2 + 46u, (ushort)c.V1);
            goto L18;
        // Offsets 1064 and 1252 are offset 124 of the two type-26 children, and 1068/1256 and
        // 1072/1260 are their offsets 128 and 132. When the countdown reaches 0, each child's 124
        // is copied into its 128, and 132 is derived from the low 16 bits of 124.
        L11:
            c.V0 = m.ReadU16(c.S2 + 136u);
            c.V0 = c.V0 - 1u;
            m.WriteU16(c.S2 + 136u, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0u)
            {
                c.T0 = 2443313152u;
                goto L18;
            }
            c.T0 = 2443313152u;
            // Signed division by 3600 adds the dividend to the high word, shifts right 11 and
            // subtracts the sign; 3600 × quotient is built as ((q × 7) × 32 + q) × 16. Offset 1072
            // becomes 5400 − (value mod 3600) and offset 1260 becomes (value mod 3600) + 1800. For
            // example, 4000 gives 5000 and 100 gives 1900.
            c.T0 = c.T0 | 46021u;
            c.V1 = m.ReadU32(c.S2 + 1064u);
            c.V0 = m.ReadU16(c.S2 + 46u);
            c.A3 = c.V1 << 16;
            c.A1 = (uint)((int)c.A3 >> 16);
            long f = (long)(int)c.A1 * (long)(int)c.T0;
            c.LO = (uint)f;
            c.HI = (uint)(f >> 32);
            c.A2 = m.ReadU32(c.S2 + 1252u);
            m.WriteU16(c.S2 + 136u, (ushort)0);
            c.V0 = c.V0 + 1u;
            m.WriteU32(c.S2 + 1256u, c.A2);
            c.A2 = c.A2 << 16;
            c.A0 = (uint)((int)c.A2 >> 16);
            c.A3 = (uint)((int)c.A3 >> 31);
            c.A2 = (uint)((int)c.A2 >> 31);
            m.WriteU32(c.S2 + 1068u, c.V1);
            m.WriteU16(c.S2 + 46u, (ushort)c.V0);
            c.V1 = c.HI;
            c.V1 = c.V1 + c.A1;
            c.V1 = (uint)((int)c.V1 >> 11);
            c.V1 = c.V1 - c.A3;
            long g = (long)(int)c.A0 * (long)(int)c.T0;
            c.LO = (uint)g;
            c.HI = (uint)(g >> 32);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 5400u;
            c.V0 = c.V0 - c.A1;
            m.WriteU32(c.S2 + 1072u, c.V0);
            c.V1 = c.HI;
            c.V1 = c.V1 + c.A0;
            c.V1 = (uint)((int)c.V1 >> 11);
            c.V1 = c.V1 - c.A2;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = c.A0 + 1800u;
            m.WriteU32(c.S2 + 1260u, c.A0);
            goto L18;
        // Calls func_801C0C54 on the entity every update until offset 136 is 512 or more. Then
        // offset 132 is set to 13, which arms the repeat timer at the top for 13 triggers; 136 is
        // set to 896 and the sub-step advances.
        L12:
            c.A0 = c.S2;
            c.RA = 2149324328u;
            SoTN_rno0.func_801C0C54(c, m);
            c.V0 = m.ReadU16(c.S2 + 136u);
            c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 13u;
                goto L18;
            }
            c.V0 = 13u;
            m.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S2 + 46u);
            c.V1 = 896u;
            m.WriteU16(c.S2 + 136u, (ushort)c.V1);
        // L13 adds one to the sub-step held in V0 and L14 stores it; sub-step branches that
        // advance converge here.
        L13:
            c.V0 = c.V0 + 1u;
        L14:
            m.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L18;
        // Counts offset 136 down. At 0 it sets the byte that ends step 1 early, makes the
        // dispatched call with 228, calls func_801BB37C with 3 and reloads 136 with 320. The
        // sub-step is not advanced, so this repeats every 320 updates.
        L15:
            c.V0 = m.ReadU16(c.S2 + 136u);
            c.V0 = c.V0 - 1u;
            m.WriteU16(c.S2 + 136u, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0u)
            {
                c.V1 = 1u;
                goto L18;
            }
            c.V1 = 1u;
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14228u);
            c.At = 2147745792u;
            m.WriteU8(c.At - 16688u, (byte)c.V1);
            c.A0 = 228u;
            c.RA = 2149324428u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 3u;
            c.RA = 2149324436u;
            SoTN_rno0.func_801BB37C(c, m);
            c.V0 = 320u;
            m.WriteU16(c.S2 + 136u, (ushort)c.V0);
            goto L18;
        // Step 3. Clears both flags. In sub-step 0, offset 136 counts down; at 0 the children's
        // 124 values are copied into their 128, and 1072 is set to 60 × (S3+720), taken as signed
        // 16 bits, plus 1800. Offset 1260 is set to 5400 − (300 × (S3+716) + 5 × (S3+720)), also
        // taken as signed 16 bits. Example: 3 and 10 give 2400 and 4450.
        L16:
            c.At = 2149384192u;
            m.WriteU16(c.At + 19272u, (ushort)0);
            c.At = 2149384192u;
            m.WriteU16(c.At + 19274u, (ushort)0);
            c.V0 = m.ReadU16(c.S2 + 46u);
            if (c.V0 != 0u)
            {
                if (c.V0 != c.S1)
                {
                    goto L18;
                }
            }
            else
            {
                c.V0 = m.ReadU16(c.S2 + 136u);
                c.V0 = c.V0 - 1u;
                m.WriteU16(c.S2 + 136u, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 != 0u)
                {
                    goto L18;
                }
                c.V0 = m.ReadU32(c.S2 + 1064u);
                m.WriteU32(c.S2 + 1068u, c.V0);
                c.V0 = m.ReadU32(c.S2 + 1252u);
                c.V1 = m.ReadU32(c.S3 + 720u);
                m.WriteU32(c.S2 + 1256u, c.V0);
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 18;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 + 1800u;
                m.WriteU32(c.S2 + 1072u, c.V0);
                c.A0 = m.ReadU32(c.S3 + 716u);
                c.V0 = m.ReadU16(c.S2 + 46u);
                c.A1 = m.ReadU32(c.S3 + 720u);
                m.WriteU16(c.S2 + 136u, (ushort)0);
                c.V0 = c.V0 + 1u;
                c.V1 = c.A0 << 2;
                c.V1 = c.V1 + c.A0;
                m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = c.A1 << 2;
                c.V1 = c.V1 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 5400u;
                c.V1 = c.V1 - c.V0;
                m.WriteU32(c.S2 + 1260u, c.V1);
                goto L18;
            }
            // In sub-step 1, func_801C0C54 runs every update until offset 136 is 512 or more, then
            // func_801BB37C is called with A0 = 1. Any other sub-step does nothing here.
            c.A0 = c.S2;
            c.RA = 2149324660u;
            SoTN_rno0.func_801C0C54(c, m);
            c.V0 = m.ReadU16(c.S2 + 136u);
            c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 1u;
                goto L18;
            }
            c.A0 = 1u;
        // Shared call site: A0 arrives as 2 from step 1 or 1 from step 3.
        L17:
            c.RA = 2149324688u;
            SoTN_rno0.func_801BB37C(c, m);
        // Common exit: restores S0–S3 and RA from the frame and releases the 40 bytes.
        L18:
            c.RA = m.ReadU32(c.SP + 32u);
            c.S3 = m.ReadU32(c.SP + 28u);
            c.S2 = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
