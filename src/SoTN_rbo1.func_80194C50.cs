/*
 * Runs two per-frame entity state machines, a pseudo-random step and a hooked update.
 * func_80194C50 keeps its state in the entity's halfword at +44. It spawns twelve children from a
 * 6-byte record table plus one child at a fixed slot. It then waits for a position sum to fall in
 * set ranges and for bits in a shared flag word at 2149187584+7964. Along the way it calls
 * function pointers read from fixed words. RBO1_EntityBossRoomBlock reads bits 8 and 16 of that
 * same flag word to time its own states. The pointer calls and the values stored at 30992 and
 * 31016 link the controller's steps.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80194C50(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Opens a 48-byte frame holding S0–S6 and RA. S5 keeps the entity pointer for the whole
        // call, and L_80196CF0 restores everything.
        c.SP -= 48u;
        mem.WriteU32(c.SP + 36u, c.S5);
        c.S5 = c.A0;
        mem.WriteU32(c.SP + 44u, c.RA);
        mem.WriteU32(c.SP + 40u, c.S6);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // Only states 0–7 use the jump table. A larger state leaves the if-block and goes straight
        // to the epilogue, so nothing happens that frame.
        c.V1 = mem.ReadU16(c.S5 + 44u);
        c.V0 = (c.V1 < 8u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At += c.V0;
            // Each table entry is a word at 2149122048+7776+state*4. For example, state 3 reads
            // the word at offset 7788.
            c.V0 = mem.ReadU32(c.At + 7776u);
            uint _switchVal = c.V0;
            // Each known table target is matched to its label here. Any other value is passed to
            // Dispatcher.Call, and the method returns.
            if (_switchVal <= 2149142188u)
            {
                if (_switchVal <= 2149141940u)
                {
                    if (_switchVal == 2149141668u)
                    {
                        goto L_80196628;
                    }
                    if (_switchVal == 2149141856u)
                    {
                        goto L_80196724;
                    }
                    if (_switchVal == 2149141940u)
                    {
                        goto L_80196918;
                    }
                }
                else
                {
                    if (_switchVal == 2149142024u)
                    {
                        goto L_80196B3C;
                    }
                    if (_switchVal == 2149142100u)
                    {
                        goto L_80196C44;
                    }
                    if (_switchVal == 2149142188u)
                    {
                        goto L_80196CC4;
                    }
                }
            }
            else if (_switchVal <= 2149142536u)
            {
                if (_switchVal == 2149142220u)
                {
                    goto L_80196838;
                }
                if (_switchVal == 2149142356u)
                {
                    goto L_80196934;
                }
                if (_switchVal == 2149142536u)
                {
                    goto L_801969FC;
                }
            }
            else if (_switchVal <= 2149142596u)
            {
                if (_switchVal == 2149142560u)
                {
                    goto L_80196A94;
                }
                if (_switchVal == 2149142596u)
                {
                    goto L_80196AD8;
                }
            }
            else
            {
                if (_switchVal == 2149142724u)
                {
                    goto L_80196B94;
                }
                if (_switchVal == 2149142788u)
                {
                    goto L_80196D14;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L_80196628:
            c.A0 = 2149056512u;
            c.A0 += 1112u;
            c.S1 = c.S5 + 188u;
            c.RA = 2149141684u;
            RBO1_InitializeEntity(c, m);
            // S3 walks 6-byte records made of x, y and a parameter, and S2 = S3+2 tracks the y
            // field. S0 = S5+194 is the child's +6 field (188+6), so S0-4 is the child's +2 and
            // S0+42 is its +48.
            c.S3 = 2149056512u;
            c.S3 += 2440u;
            c.S4 = 0u;
            c.S6 = 2147942400u;
            c.S6 += 12430u;
            c.S2 = c.S3 + 2u;
            c.S0 = c.S5 + 194u;
            while (true)
            {
                // Lets pending interrupts run on every pass of the spawn loop.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 31u;
                c.A1 = c.S1;
                c.RA = 2149141724u;
                // Spawns a type-31 entity into slot S1. S1 then moves on by 188 for the next pass.
                RBO1_CreateEntityFromCurrentEntity(c, m);
                c.S4 = c.S4 + 1u;
                // The record's third halfword (S2+2) goes into the child's +48 field.
                c.V0 = mem.ReadU16(c.S2 + 2u);
                c.S1 = c.S1 + 188u;
                mem.WriteU16(c.S0 + 42u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3);
                c.V1 = mem.ReadU16(c.S6);
                c.S3 = c.S3 + 6u;
                // Child x is the record x minus the halfword at 12430, and child y is the record y
                // minus the halfword at 12434. Both are truncated to 16 bits; for example, x 300
                // minus 100 gives 200.
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S0 - 4u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2);
                c.V1 = mem.ReadU16(c.S6 + 4u);
                c.S2 = c.S2 + 6u;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S0, (ushort)c.V0);
                // This is a signed count compare. After the twelfth spawn S4 equals 12 and the
                // loop exits, so S0 is advanced only when another pass follows.
                c.V0 = ((int)c.S4 < 12) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
            // Spawns one type-22 child at a fixed slot (28312). Its +2 field gets 576 minus the
            // offset at 12430, and its +6 field gets 216 minus the offset at 12434.
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 28312u;
            c.A0 = 22u;
            c.RA = 2149141808u;
            RBO1_CreateEntityFromCurrentEntity(c, m);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12430u);
            c.V0 = 576u;
            c.V0 = c.V0 - c.V1;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12434u);
            c.At = 2147942400u;
            mem.WriteU16(c.At + 28314u, (ushort)c.V0);
            c.V0 = 216u;
            c.V0 = c.V0 - c.V1;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 28318u, (ushort)c.V0);
            // State 0 falls through to here on the same frame, and its state advance happens only
            // through L_80196C7C below.
            L_80196724:
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)(mem.ReadU16(c.V1 + 13274u));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 12430u));
            // S0 is the sum of two sign-extended halfwords.
            c.S0 = c.V1 + c.V0;
            c.V0 = c.S0 - 25u;
            // One unsigned compare covers the range 25–983. S0=983 gives 958 and passes. S0=10
            // wraps to a huge value and fails, so the state stays put.
            c.V0 = (c.V0 < 959u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                goto L_80196CF0;
            }
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14372u);
            // Sets bit 8 in the shared flag word, which RBO1_EntityBossRoomBlock waits for in its
            // state 1.
            c.V0 = c.V0 | 8u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 7964u, c.V0);
            c.A0 = 144u;
            c.RA = 2149141932u;
            // Calls the function pointer stored at -14372 with A0=144, then advances the state.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            goto L_80196C7C;
            L_80196918:
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)(mem.ReadU16(c.V1 + 13274u));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 12430u));
            c.S0 = c.V1 + c.V0;
            // Same check as above but for the range 321–799. A sum outside it leaves the state
            // unchanged.
            c.V0 = c.S0 - 321u;
            c.V0 = (c.V0 < 479u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = 8u;
                goto L_80196CF0;
            }
            c.A0 = 8u;
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14272u);
            // Sets flag bit 1 and calls the pointer at -14272 with A0=8 and A1=2.
            c.V0 = c.V0 | 1u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 7964u, c.V0);
            c.A1 = 2u;
            c.RA = 2149142016u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            goto L_80196C7C;
            L_80196B3C:
            c.V0 = 2147745792u;
            // Calls the pointer at -14344. A nonzero result skips straight to the bit-2 check
            // without advancing. A zero result clears 31016, stores 820 in 30992, calls the -14372
            // pointer with 820 and advances. It then still runs the C44 check on the same frame.
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149142044u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u)
            {
                c.V0 = 820u;
            }
            else
            {
                c.V0 = 820u;
                c.V1 = 2147745792u;
                c.V1 = mem.ReadU32(c.V1 - 14372u);
                c.At = 2148073472u;
                mem.WriteU32(c.At + 31016u, 0u);
                c.At = 2148073472u;
                mem.WriteU32(c.At + 30992u, c.V0);
                c.A0 = 820u;
                c.RA = 2149142084u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.V0 = mem.ReadU16(c.S5 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S5 + 44u, (ushort)c.V0);
            }
            L_80196C44:
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A0 = 8u;
                goto L_80196CF0;
            }
            c.A0 = 8u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14272u);
            c.A1 = 1u;
            c.RA = 2149142144u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 144u;
            c.RA = 2149142164u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S5 + 44u);
            c.V1 = 824u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 30992u, c.V1);
            c.V0 = c.V0 + 1u;
            goto L_80196CD4;
            L_80196CC4:
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0u)
            {
                goto L_80196C7C;
            }
            goto L_80196CF0;
            L_80196838:
            c.S0 = 128u;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)(mem.ReadU16(c.V1 + 12434u));
            c.V0 = 384u;
            c.S2 = c.V0 - c.V1;
            c.RA = 2149142256u;
            RBO1_AllocEntity(c, m);
            c.S1 = c.V0;
            // If no slot is returned, the state does not advance, so allocation is retried on the
            // next call.
            if (c.S1 == 0u)
            {
                c.A0 = 32u;
                goto L_80196CF0;
            }
            c.A0 = 32u;
            c.A1 = c.S5;
            c.A2 = c.S1;
            c.RA = 2149142280u;
            // Spawns type 32 from this entity into the new slot, with x fixed at 128, y set to S2
            // and +48 set to 5.
            RBO1_CreateEntityFromEntity(c, m);
            c.V0 = 5u;
            mem.WriteU16(c.S1 + 2u, (ushort)c.S0);
            mem.WriteU16(c.S1 + 6u, (ushort)c.S2);
            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S5 + 44u);
            c.V0 = 1u;
            c.At = 2148073472u;
            // Sets 31016=1 and 30992=824, then flag bit 16. RBO1_EntityBossRoomBlock waits for bit
            // 16 in its state 3.
            mem.WriteU32(c.At + 31016u, c.V0);
            c.V0 = 824u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 30992u, c.V0);
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 16u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 7964u, c.V0);
            mem.WriteU16(c.S5 + 44u, (ushort)c.V1);
            goto L_80196CF0;
            L_80196934:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149142376u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u)
            {
                goto L_80196CF0;
            }
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 30992u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.At = 2148073472u;
            mem.WriteU32(c.At + 31016u, 0u);
            c.RA = 2149142416u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            L_80196C7C:
            c.V0 = mem.ReadU16(c.S5 + 44u);
            c.V0 = c.V0 + 1u;
            L_80196CD4:
            mem.WriteU16(c.S5 + 44u, (ushort)c.V0);
        }
        L_80196CF0:
        c.RA = mem.ReadU32(c.SP + 44u);
        c.S6 = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
        return;
        L_801969FC:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1244u;
        c.RA = 2149142552u;
        RBO1_InitializeEntity(c, m);
        c.V0 = 8u;
        mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
        L_80196A94:
        c.V0 = 2149187584u;
        c.V0 = mem.ReadU32(c.V0 + 7964u);
        c.V0 = c.V0 & 8u;
        if (c.V0 == 0u)
        {
            c.V1 = 16u;
            goto L_80196C88;
        }
        c.V1 = 16u;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
        goto L_80196B90;
        L_80196AD8:
        c.V0 = mem.ReadU16(c.S0 + 48u);
        if (c.V0 != 0u)
        {
            c.V0 = 4294901760u;
        }
        else
        {
            c.V0 = 4294901760u;
            c.V0 = 65536u;
        }
        mem.WriteU32(c.S0 + 8u, c.V0);
        c.RA = 2149142624u;
        func_80198910(c, m);
        c.A0 = c.S0;
        c.A1 = 8u;
        c.A2 = 8u;
        c.A3 = 5u;
        c.RA = 2149142644u;
        RBO1_GetPlayerCollisionWith(c, m);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 3u;
        if (c.V0 == 0u)
        {
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1544u;
            c.RA = 2149142688u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            goto L_80196C88;
        }
        goto L_80196B8C;
        L_80196B94:
        c.A0 = c.S0;
        c.A1 = 8u;
        c.A2 = 8u;
        c.A3 = 5u;
        c.RA = 2149142744u;
        RBO1_GetPlayerCollisionWith(c, m);
        c.V0 = 2149187584u;
        c.V0 = mem.ReadU32(c.V0 + 7964u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u)
        {
            goto L_80196C88;
        }
        L_80196B8C:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        L_80196B90:
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_80196C88;
        L_80196D14:
        c.V0 = 2147483648u;
        c.V1 = mem.ReadU32(c.S0 + 52u);
        c.A0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = c.V1 | c.V0;
        if (c.A0 == 0u)
        {
            mem.WriteU32(c.S0 + 52u, c.V1);
        }
        else
        {
            mem.WriteU32(c.S0 + 52u, c.V1);
            c.V0 = 65536u;
            goto L_80196D60;
        }
        c.V0 = 4294901760u;
        L_80196D60:
        mem.WriteU32(c.S0 + 8u, c.V0);
        c.RA = 2149142832u;
        func_80198910(c, m);
        L_80196C88:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_EntityBossRoomBlock(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Opens a 24-byte frame. S0 holds the entity for the whole call.
        c.SP -= 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        // Only states 0–4 use the table at +7808. State 5 or higher returns without acting.
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (c.V1 < 5u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 7808u);
            uint _switchVal = c.V0;
            if (_switchVal <= 2149142560u)
            {
                if (_switchVal == 2149142536u)
                {
                    goto L_80196A14;
                }
                if (_switchVal == 2149142560u)
                {
                    goto L_80196A94;
                }
            }
            else
            {
                if (_switchVal == 2149142596u)
                {
                    goto L_80196AD8;
                }
                if (_switchVal == 2149142724u)
                {
                    goto L_80196B94;
                }
                if (_switchVal == 2149142788u)
                {
                    goto L_80196D14;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L_80196A14:
            c.A0 = 2149056512u;
            c.A0 += 1244u;
            c.RA = 2149142552u;
            RBO1_InitializeEntity(c, m);
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            L_80196A94:
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u)
            {
                c.V1 = 16u;
                goto L_80196D50;
            }
            c.V1 = 16u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
            goto L_80196C88;
            L_80196AD8:
            c.V0 = mem.ReadU16(c.S0 + 48u);
            if (c.V0 != 0u)
            {
                c.V0 = 4294901760u;
            }
            else
            {
                c.V0 = 4294901760u;
                c.V0 = 65536u;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149142624u;
            func_80198910(c, m);
            // Checks player collision for this entity with 8, 8 and 5 as arguments.
            c.A0 = c.S0;
            c.A1 = 8u;
            c.A2 = 8u;
            c.A3 = 5u;
            c.RA = 2149142644u;
            RBO1_GetPlayerCollisionWith(c, m);
            c.V0 = 2147745792u;
            // Calls the -14372 pointer with 1544 only when both low bits of the word at -13928 are
            // clear.
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1544u;
                c.RA = 2149142688u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // The timer is decremented, and the shift tests only its low 16 bits. Starting from
            // 16, the sixteenth call reaches 0 and advances. A timer of 0 would wrap to 65535.
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                goto L_80196D50;
            }
            goto L_80196C7C;
            L_80196B94:
            c.A0 = c.S0;
            c.A1 = 8u;
            c.A2 = 8u;
            c.A3 = 5u;
            c.RA = 2149142744u;
            RBO1_GetPlayerCollisionWith(c, m);
            // Waits for flag bit 16, which the controller sets after spawning its type-32 child.
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u)
            {
                goto L_80196D50;
            }
            L_80196C7C:
            c.V0 = mem.ReadU16(c.S0 + 44u);
            L_80196C88:
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_80196D50;
            L_80196D14:
            c.V0 = 2147483648u;
            c.V1 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = c.V1 | c.V0;
            if (c.A0 == 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V1);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V1);
                c.V0 = 65536u;
                goto L_80196D60;
            }
            c.V0 = 4294901760u;
            L_80196D60:
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149142832u;
            func_80198910(c, m);
        }
        L_80196D50:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_rbo1(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2148073472u;
        // Loads the 32-bit seed, which is shared through this fixed word.
        c.V1 = mem.ReadU32(c.V1 + 30904u);
        // The new seed is seed*257*65537+1, wrapping mod 2^32. V0 returns its top byte. Example:
        // seed 1 becomes 16843010, and V0 = 1.
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 30904u, c.V0);
        c.V0 = c.V0 >> 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_Update(CpuContext c, IMemory m)
    {
        // If the widescreen pre-hook returns false, the normal update is skipped for this call.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m))
            return;
        RBO1_Update_Impl(c, m);
    }
}
