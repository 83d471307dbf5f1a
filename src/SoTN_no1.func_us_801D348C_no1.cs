/*
 * Holds several routines that work on entity records through a register-style context. Each
 * routine takes its record pointer in A0, keeps the saved registers and RA in a stack frame on
 * c.SP, and restores them before returning. One routine mirrors fields from a record 188 bytes
 * before its own and fills display values from tables chosen by that record's byte at +86. Another
 * counts a short lifetime, then clears a byte reached through a pointer and destroys itself. The
 * rest pick the next step from distances, timers and call results, or adjust the 32-bit value at
 * +8 and undo the move on collision.
 */
namespace Recompiled;

using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_no1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D348C_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 32-byte frame; S0, S1 and RA are stored in it and reloaded at the end, so
        // their values survive the calls below.
        c.SP = c.SP - 32U;
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24U, c.RA);
        a.WriteU32(c.SP + 20U, c.S1);
        // S0 points at this entity and S1 is set below to S0 - 188. Offsets -186, -168 and -182
        // are therefore that record's +2, +20 and +6, which are copied into the same fields of
        // this entity.
        c.V1 = a.ReadU16(c.S0 - 186U);
        c.V0 = a.ReadU16(c.S0 - 168U);
        c.A0 = a.ReadU16(c.S0 - 182U);
        a.WriteU16(c.S0 + 2U, (ushort)(c.V1 & 65535));
        c.V1 = a.ReadU16(c.S0 + 44U);
        c.S1 = c.S0 - 188U;
        a.WriteU16(c.S0 + 20U, (ushort)(c.V0 & 65535));
        c.V0 = 1U;
        // Branches on the step halfword at +44: 1 continues past this block, 0 initializes, 2 and
        // 3 run countdowns, and any other value goes straight to the shared tail.
        if (c.V1 == c.V0)
        {
            a.WriteU16(c.S0 + 6U, (ushort)(c.A0 & 65535));
        }
        else
        {
            a.WriteU16(c.S0 + 6U, (ushort)(c.A0 & 65535));
            c.V0 = (c.V1 < 2U) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                if (c.V1 != 0U)
                {
                    goto L_801D3700_800_3;
                }
            }
            else
            {
                c.V0 = 2U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3U;
                    goto L_801D3638_800;
                }
                c.V0 = 3U;
                if (c.V1 != c.V0)
                {
                    goto L_801D3700_800_3;
                }

                goto L_801D35FC_800;
            }

            // Step 0 initializes from the data at this fixed address, then clears +86 and sets
            // bits 0x30 of byte +24 and 0x08 of byte +25 before the tail.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2792U;
            c.RA = 2149397776U;
            InitializeEntity_no1(c, m);
            c.V0 = a.ReadU8(c.S0 + 24U);
            c.V1 = a.ReadU8(c.S0 + 25U);
            a.WriteU16(c.S0 + 86U, (ushort)(0U & 65535));
            c.V0 = c.V0 | 48U;
            c.V1 = c.V1 | 8U;
            a.WriteU8(c.S0 + 24U, (byte)(c.V0 & 255));
            a.WriteU8(c.S0 + 25U, (byte)(c.V1 & 255));
            goto L_801D3700_800_3;
        }

        // Step 1 waits until the other record's halfword at +86 reads 16 and its halfword at +44
        // is 6. This entity then moves to step 2 with +86 = 32, byte +108 = 96, byte +25 = 11 and
        // both +26 and +28 = 456.
        c.V1 = (uint)(short)a.ReadU16(c.S0 - 102U);
        c.V0 = 16U;
        if (c.V1 != c.V0)
        {
            c.V0 = 6U;
        }
        else
        {
            c.V0 = 6U;
            c.V1 = a.ReadU16(c.S0 - 144U);
            if (c.V1 != c.V0)
            {
                c.V0 = 2U;
            }
            else
            {
                c.V0 = 2U;
                a.WriteU16(c.S0 + 44U, (ushort)(c.V0 & 65535));
                c.V0 = 32U;
                a.WriteU16(c.S0 + 86U, (ushort)(c.V0 & 65535));
                c.V0 = 96U;
                a.WriteU8(c.S0 + 108U, (byte)(c.V0 & 255));
                c.V0 = 11U;
                a.WriteU8(c.S0 + 25U, (byte)(c.V0 & 255));
                c.V0 = 456U;
                a.WriteU16(c.S0 + 26U, (ushort)(c.V0 & 65535));
                a.WriteU16(c.S0 + 28U, (ushort)(c.V0 & 65535));
            }
        }

        // A value of 21 in the other record's +86 instead selects step 3, with +86 = 33 and 440
        // for +26 and +28.
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 86U);
        c.V0 = 21U;
        if (c.V1 != c.V0)
        {
            c.V0 = 3U;
        }
        else
        {
            c.V0 = 3U;
            a.WriteU16(c.S0 + 44U, (ushort)(c.V0 & 65535));
            c.V0 = 33U;
            a.WriteU16(c.S0 + 86U, (ushort)(c.V0 & 65535));
            c.V0 = 96U;
            a.WriteU8(c.S0 + 108U, (byte)(c.V0 & 255));
            c.V0 = 11U;
            a.WriteU8(c.S0 + 25U, (byte)(c.V0 & 255));
            c.V0 = 440U;
            a.WriteU16(c.S0 + 26U, (ushort)(c.V0 & 65535));
            a.WriteU16(c.S0 + 28U, (ushort)(c.V0 & 65535));
            c.V0 = 3U;
        }

        // Every path of step 1 reaches here with V0 = 3, so the countdown at +128 is reset to 3
        // even when neither value matched.
        a.WriteU16(c.S0 + 128U, (ushort)(c.V0 & 65535));
        goto L_801D3700_800_3;
        // Step 2 decrements the countdown at +128. When its low 16 bits reach zero, +86 is
        // cleared; otherwise byte +108 gets 224 added, which wraps to a decrease of 32. Starting
        // from 3 and 96, the values go to 2 and 64, then 1 and 32, then 0 with +86 cleared.
        L_801D3638_800:
        c.V0 = a.ReadU16(c.S0 + 128U);
        c.V0 = c.V0 - 1U;
        a.WriteU16(c.S0 + 128U, (ushort)(c.V0 & 65535));
        c.V0 = c.V0 << 16;
        if (c.V0 == 0U)
        {
            a.WriteU16(c.S0 + 86U, (ushort)(0U & 65535));
        }
        else
        {
            c.V0 = a.ReadU8(c.S0 + 108U);
            c.V0 = c.V0 + 224U;
            a.WriteU8(c.S0 + 108U, (byte)(c.V0 & 255));
        }

        // Step 2 stays while the other record's +86 is still 16; on any other value it drops back
        // to step 1.
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 86U);
        c.V0 = 16U;
        goto L_801D36C0_800;
        // Step 3 runs the same countdown and fade, then compares against 21 instead of 16 in the
        // shared test below.
        L_801D35FC_800:
        c.V0 = a.ReadU16(c.S0 + 128U);
        c.V0 = c.V0 - 1U;
        a.WriteU16(c.S0 + 128U, (ushort)(c.V0 & 65535));
        c.V0 = c.V0 << 16;
        if (c.V0 == 0U)
        {
            a.WriteU16(c.S0 + 86U, (ushort)(0U & 65535));
        }
        else
        {
            c.V0 = a.ReadU8(c.S0 + 108U);
            c.V0 = c.V0 + 224U;
            a.WriteU8(c.S0 + 108U, (byte)(c.V0 & 255));
        }

        c.V1 = (uint)(short)a.ReadU16(c.S1 + 86U);
        c.V0 = 21U;
        // Shared exit test for steps 2 and 3: V1 holds the other record's +86 and V0 the value
        // that keeps the current step.
        L_801D36C0_800:
        if (c.V1 == c.V0)
        {
            c.V0 = 1U;
        }
        else
        {
            c.V0 = 1U;
            a.WriteU16(c.S0 + 44U, (ushort)(c.V0 & 65535));
        }

        // Runs for every step: the other record's byte at +86 chooses the values copied below.
        L_801D3700_800_3:
        c.A0 = a.ReadU8(c.S1 + 86U);
        // Sets +60 to 3 when that byte is 30, otherwise to 1.
        c.V0 = 30U;
        c.V1 = c.A0 & 255U;
        if (c.V1 != c.V0)
        {
            c.V0 = 1U;
        }
        else
        {
            c.V0 = 1U;
            c.V0 = 3U;
        }

        a.WriteU16(c.S0 + 60U, (ushort)(c.V0 & 65535));
        // Bytes 5 through 30 map to index byte - 4 (1 to 26). Any other value, including those
        // below 5 that wrap when 5 is subtracted, uses index 0. For example, 30 gives index 26 and
        // a 4-byte-stride offset of 104.
        c.V0 = c.A0 - 5U;
        c.V0 = c.V0 & 255U;
        c.V0 = (c.V0 < 26U) ? 1U : 0U;
        if (c.V0 != 0U)
        {
            c.A0 = c.A0 - 4U;
        }
        else
        {
            c.A0 = c.A0 - 4U;
            c.A0 = 0U;
        }

        // Each table entry spans 4 bytes. Halfwords at 11928 and 11930 go to +16 and +18, and
        // bytes at 11820 and 11822 go to +70 and +71, all from the same fixed base.
        c.V1 = c.A0 & 255U;
        c.V1 = c.V1 << 2;
        c.At = 2149056512U;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU16(c.At + 11928U);
        a.WriteU16(c.S0 + 16U, (ushort)(c.V0 & 65535));
        c.At = 2149056512U;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU16(c.At + 11930U);
        a.WriteU16(c.S0 + 18U, (ushort)(c.V0 & 65535));
        c.At = 2149056512U;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU8(c.At + 11820U);
        a.WriteU8(c.S0 + 70U, (byte)(c.V0 & 255));
        c.At = 2149056512U;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU8(c.At + 11822U);
        a.WriteU8(c.S0 + 71U, (byte)(c.V0 & 255));
        // This entity is destroyed unless the other record's halfword at +38 equals 74.
        c.V1 = a.ReadU16(c.S1 + 38U);
        c.V0 = 74U;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149398248U;
            DestroyEntity_no1(c, m);
        }

        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D3700_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Uses a 32-byte frame holding S0, S1, S2 and RA; S2 keeps the entity pointer across the
        // calls.
        c.SP = c.SP - 32U;
        a.WriteU32(c.SP + 24U, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 28U, c.RA);
        a.WriteU32(c.SP + 20U, c.S1);
        a.WriteU32(c.SP + 16U, c.S0);
        c.V0 = a.ReadU16(c.S2 + 44U);
        // On step 0, byte +71 and halfword +18 are held in S0 and S1 around InitializeEntity and
        // written back afterwards, so values set before initialization survive it. +70 and +16 are
        // then forced to 8.
        if (c.V0 == 0U)
        {
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2804U;
            c.S0 = a.ReadU8(c.S2 + 71U);
            c.S1 = (uint)(short)a.ReadU16(c.S2 + 18U);
            c.RA = 2149398336U;
            InitializeEntity_no1(c, m);
            c.V0 = 8U;
            a.WriteU8(c.S2 + 70U, (byte)(c.V0 & 255));
            c.V0 = 8U;
            a.WriteU16(c.S2 + 16U, (ushort)(c.V0 & 65535));
            a.WriteU8(c.S2 + 71U, (byte)(c.S0 & 255));
            a.WriteU16(c.S2 + 18U, (ushort)(c.S1 & 65535));
        }

        // Re-reads the step after initialization and advances it by one per call. If
        // initialization leaves it at 0, calls one to six only count up, and the seventh call,
        // seeing 6, stores 7 and takes the destroy path.
        c.V0 = a.ReadU16(c.S2 + 44U);
        c.V1 = c.V0 + 1U;
        c.V0 = (c.V0 < 6U) ? 1U : 0U;
        if (c.V0 != 0U)
        {
            a.WriteU16(c.S2 + 44U, (ushort)(c.V1 & 65535));
        }
        else
        {
            a.WriteU16(c.S2 + 44U, (ushort)(c.V1 & 65535));
            // The word at +124 is a pointer to a pointer; byte +37 of the final record is cleared
            // before this entity is destroyed.
            c.V0 = a.ReadU32(c.S2 + 124U);
            c.V0 = a.ReadU32(c.V0);
            c.A0 = c.S2;
            a.WriteU8(c.V0 + 37U, (byte)(0U & 255));
            c.RA = 2149398408U;
            DestroyEntity_no1(c, m);
        }

        c.RA = a.ReadU32(c.SP + 28U);
        c.S2 = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D37A4_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Tests bits 0x1C00 of a global word at a fixed address. If any is set, only the step-9
        // check runs; otherwise the countdown path below runs.
        c.V0 = 2147942400U;
        c.V0 = a.ReadU32(c.V0 + 12076U);
        c.SP = c.SP - 24U;
        c.V0 = c.V0 & 7168U;
        if (c.V0 == 0U)
        {
            a.WriteU32(c.SP + 16U, c.RA);
        }
        else
        {
            a.WriteU32(c.SP + 16U, c.RA);
            c.RA = 2149398468U;
            // Calls the routine at this fixed address. Only a signed result of 73 or more lets the
            // next call's low bit decide whether SetStep(9) is made.
            Dispatcher.Call(c, m, 2149336152U);
            c.V0 = ((int)c.V0 < 73) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                goto L_801D3874_800;
            }

            c.RA = 2149398488U;
            Dispatcher.Call(c, m, 2149325296U);
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U)
            {
                goto L_801D3874_800;
            }

            c.A0 = 9U;
            c.RA = 2149398508U;
            SetStep_no1(c, m);
            goto L_801D3874_800;
        }

        // The global word at this address points to the current record. Its byte +124 is a
        // countdown decremented on each call, and nothing more happens until it reaches zero (a 0
        // wraps to 255).
        c.V1 = 2147942400U;
        c.V1 = a.ReadU32(c.V1 - 15432U);
        c.V0 = a.ReadU8(c.V1 + 124U);
        c.V0 = c.V0 - 1U;
        a.WriteU8(c.V1 + 124U, (byte)(c.V0 & 255));
        c.V0 = c.V0 & 255U;
        if (c.V0 == 0U)
        {
            c.A0 = 2147942400U;
            c.A0 = a.ReadU32(c.A0 - 15432U);
            // Byte +132 is a running counter. Its old value masked to 0-7 picks one of eight step
            // numbers from a byte table, so expiries cycle through the table; a counter of 9
            // selects entry 1 and leaves 10.
            c.V0 = a.ReadU8(c.A0 + 132U);
            c.V1 = c.V0 + 1U;
            c.V0 = c.V0 & 7U;
            a.WriteU8(c.A0 + 132U, (byte)(c.V1 & 255));
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.A0 = a.ReadU8(c.At + 12036U);
            c.RA = 2149398608U;
            SetStep_no1(c, m);
            c.RA = 2149398616U;
            // The low two bits of this call's result pick one of four bytes as the new countdown
            // for +124.
            Dispatcher.Call(c, m, 2149325296U);
            c.V0 = c.V0 & 3U;
            c.V1 = 2147942400U;
            c.V1 = a.ReadU32(c.V1 - 15432U);
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 12044U);
            a.WriteU8(c.V1 + 124U, (byte)(c.V0 & 255));
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            // When halfword +48 is nonzero, a result of 81 or more from the first routine and a
            // set low bit from the second replace the chosen step with 11.
            c.V0 = a.ReadU16(c.V0 + 48U);
            if (c.V0 != 0U)
            {
                c.RA = 2149398684U;
                Dispatcher.Call(c, m, 2149336152U);
                c.V0 = ((int)c.V0 < 81) ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.RA = 2149398704U;
                    Dispatcher.Call(c, m, 2149325296U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 != 0U)
                    {
                        c.A0 = 11U;
                        c.RA = 2149398724U;
                        SetStep_no1(c, m);
                    }
                }
            }

            // The record pointer is read again because V0 and V1 were reused by the calls; the
            // word at +8 is then zeroed on each expiry.
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            a.WriteU32(c.V0 + 8U, 0U);
        }

        L_801D3874_800:
        c.RA = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D38E4_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24U;
        a.WriteU32(c.SP + 16U, c.RA);
        c.RA = 2149398772U;
        GetDistanceToPlayerY_no1(c, m);
        // Moves to step 3 when the signed vertical distance returned is 65 or more; smaller or
        // negative values leave the step unchanged.
        c.V0 = ((int)c.V0 < 65) ? 1U : 0U;
        if (c.V0 == 0U)
        {
            c.A0 = 3U;
            c.RA = 2149398792U;
            SetStep_no1(c, m);
        }

        c.RA = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D3918_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // S0 holds the entity and S1 the index passed in A1; only the index's low byte is used, to
        // select entries from several tables at one fixed base.
        c.SP = c.SP - 32U;
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20U, c.S1);
        c.S1 = c.A1;
        c.V0 = c.S1 & 255U;
        c.V0 = c.V0 << 2;
        a.WriteU32(c.SP + 24U, c.RA);
        // Takes the 4-byte entry for this index from the table at +12372 and passes it with the
        // entity to AnimateEntity.
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.A0 = a.ReadU32(c.At + 12372U);
        c.A1 = c.S0;
        c.RA = 2149398860U;
        AnimateEntity_no1(c, m);
        // Applies when bit 0x80 of the animation result is set, the step at +44 is 7 and +80 is
        // not 3. In that case, the value at +8 is negated if byte +136 differs from the halfword
        // at +20, and +136 then takes the low byte of +20.
        c.V0 = c.V0 & 128U;
        if (c.V0 == 0U)
        {
            c.V0 = 7U;
        }
        else
        {
            c.V0 = 7U;
            c.V1 = a.ReadU16(c.S0 + 44U);
            if (c.V1 != c.V0)
            {
                c.V0 = 3U;
            }
            else
            {
                c.V0 = 3U;
                c.V1 = a.ReadU16(c.S0 + 80U);
                if (c.V1 != c.V0)
                {
                    c.V1 = a.ReadU8(c.S0 + 136U);
                    c.V0 = a.ReadU16(c.S0 + 20U);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = a.ReadU32(c.S0 + 8U);
                        c.V0 = 0U - c.V0;
                        a.WriteU32(c.S0 + 8U, c.V0);
                    }

                    c.V0 = a.ReadU8(c.S0 + 20U);
                    a.WriteU8(c.S0 + 136U, (byte)(c.V0 & 255));
                }
            }
        }

        // Compares +80 against a per-index halfword limit (2-byte stride from 12148). Then adjusts
        // the 32-bit value at +8 by a per-index amount (4-byte stride from 12156).
        c.A1 = c.S1 & 255U;
        c.V0 = c.A1 << 1;
        c.V1 = a.ReadU16(c.S0 + 80U);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 12148U);
        c.S1 = a.ReadU32(c.S0 + 8U);
        c.V1 = (c.V1 < c.V0) ? 1U : 0U;
        // At or above the limit, a zero value stays zero; otherwise it is increased when +136 is
        // nonzero and decreased when it is zero. Below the limit the choice is reversed: increased
        // when +136 is zero, decreased otherwise.
        if (c.V1 == 0U)
        {
            if (c.S1 == 0U)
            {
                goto L_801D3A28_800;
            }

            c.V0 = a.ReadU8(c.S0 + 136U);
            if (c.V0 != 0U)
            {
                c.V0 = c.A1 << 2;
                goto L_801D3A18_800;
            }

            c.V0 = c.A1 << 2;
        }
        else
        {
            c.V0 = a.ReadU8(c.S0 + 136U);
            if (c.V0 == 0U)
            {
                c.V0 = c.A1 << 2;
                goto L_801D3A18_800;
            }

            c.V0 = c.A1 << 2;
        }

        c.V0 = c.A1 << 2;
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 12156U);
        c.S1 = c.S1 - c.V0;
        goto L_801D3A28_800;
        L_801D3A18_800:
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 12156U);
        c.S1 = c.S1 + c.V0;
        L_801D3A28_800:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 12388U;
        a.WriteU32(c.S0 + 8U, c.S1);
        c.RA = 2149399100U;
        UnkCollisionFunc2_no1(c, m);
        // Only when both bits 0x20 and 0x40 of the result are set is the word at offset 0 reduced
        // by the new +8 value.
        c.V0 = c.V0 & 96U;
        c.V1 = 96U;
        if (c.V0 == c.V1)
        {
            c.V0 = a.ReadU32(c.S0);
            c.V0 = c.V0 - c.S1;
            a.WriteU32(c.S0, c.V0);
        }

        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }
}
