/*
 * Entity update routines that work on raw entity memory through a register context: arguments
 * arrive in A0 to A3, results leave in V0, and S0 to S2 and RA are saved in a frame on the
 * emulated stack. func_8019FE9C is a state machine that spawns two partner entities, claims a
 * chain of 52-byte records and, on every call, lays those records out around its own position
 * through func_8019FE00. RCEN_EntityUnkId1B locates a partner at 188 bytes times its +48 value
 * above itself, the same spacing func_8019FE9C uses when spawning. A small pseudo-random generator
 * and a hooked update entry complete the set.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// While the halfword at +44 is zero, this makes a dispatched call with a data address and then
    /// sets fields +84, +86, +25 and +30 and increments +36; this method never writes +44 itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019FCDC(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // Saves S0 and RA because the dispatched call may overwrite them.
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20u, c.RA);
        c.V0 = p.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1356u;
            c.RA = 2149186828u;
            Dispatcher.Call(c, m, 2149205396u);
            c.V0 = 4294934529u;
            p.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 7u;
            p.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 4u;
            p.WriteU8(c.S0 + 25u, (byte)c.V0);
            // +36 is read before the dispatched call's effects are added to, then bumped by one,
            // so a value of 5 becomes 6.
            c.V0 = p.ReadU16(c.S0 + 36u);
            c.V1 = 2048u;
            p.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        c.RA = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Fills a record whose fields come in pairs 24 bytes apart, with A1 as the value at +8/+32,
    /// and clips the span that starts at A1 - 32 against 80; it returns the new start in V0, or 0
    /// when clipping occurred.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019FD4C(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.A2 = c.A1;
        c.A1 = c.A1 - 32u;
        p.WriteU16(c.A0 + 32u, (ushort)c.A2);
        p.WriteU16(c.A0 + 8u, (ushort)c.A2);
        c.V0 = 2u;
        p.WriteU16(c.A0 + 50u, (ushort)c.V0);
        c.V0 = 80u;
        p.WriteU8(c.A0 + 25u, (byte)c.V0);
        p.WriteU8(c.A0 + 13u, (byte)c.V0);
        c.V0 = 96u;
        p.WriteU8(c.A0 + 49u, (byte)c.V0);
        p.WriteU8(c.A0 + 37u, (byte)c.V0);
        c.V0 = 188u;
        p.WriteU16(c.A0 + 22u, (ushort)c.V0);
        p.WriteU16(c.A0 + 10u, (ushort)c.V0);
        c.V0 = 204u;
        p.WriteU16(c.A0 + 46u, (ushort)c.V0);
        p.WriteU16(c.A0 + 34u, (ushort)c.V0);
        c.V0 = 2u;
        p.WriteU8(c.A0 + 36u, (byte)c.V0);
        p.WriteU8(c.A0 + 12u, (byte)c.V0);
        // The comparison treats A1 - 32 as a signed 16-bit value, so wrapped inputs below 32 count
        // as negative and are clipped.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A2 = c.A1;
        }
        else
        {
            c.A2 = c.A1;
            c.V0 = 80u;
            // Clip case: the start moves up to 80 and the byte at +24/+48 shrinks from 34 by the
            // overshoot. For A1 = 100, the start is 68, the overshoot is 12, and 22 and 80 are
            // stored, with 0 returned.
            c.V0 = c.V0 - c.A1;
            c.V1 = 34u;
            c.V1 = c.V1 - c.V0;
            c.A2 = 0u;
            c.V0 = 80u;
            p.WriteU8(c.A0 + 48u, (byte)c.V1);
            p.WriteU8(c.A0 + 24u, (byte)c.V1);
            p.WriteU16(c.A0 + 44u, (ushort)c.V0);
            p.WriteU16(c.A0 + 20u, (ushort)c.V0);
            goto L0;
        }
        // No clip: for A1 = 150, 34 and 118 are stored and 118 is returned.
        c.V0 = 34u;
        p.WriteU8(c.A0 + 48u, (byte)c.V0);
        p.WriteU8(c.A0 + 24u, (byte)c.V0);
        p.WriteU16(c.A0 + 44u, (ushort)c.A2);
        p.WriteU16(c.A0 + 20u, (ushort)c.A2);
        L0:
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>
    /// Fills one record of a vertical band: +22/+10 get A1 + 32, +46/+34 get A1, and the other
    /// sides are 8 units left and right of the halfword at +2 of the record that a global pointer
    /// refers to. It returns A1 + 32 while that stays below 257 (signed 16-bit), else 0. For
    /// example, A1 = 100 returns 132, and A1 = 230 gives 262 and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019FE00(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.V0 = 80u;
        p.WriteU8(c.A0 + 36u, (byte)c.V0);
        p.WriteU8(c.A0 + 12u, (byte)c.V0);
        c.V0 = 96u;
        p.WriteU8(c.A0 + 48u, (byte)c.V0);
        p.WriteU8(c.A0 + 24u, (byte)c.V0);
        c.V1 = 2147942400u;
        c.V1 = p.ReadU32(c.V1 - 15432u);
        c.V0 = 2u;
        p.WriteU16(c.A0 + 50u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.V1 + 2u);
        // A2 keeps the caller's A1 for the +34/+46 fields before A1 is advanced by 32.
        c.A2 = c.A1;
        c.V0 = c.V0 - 8u;
        p.WriteU16(c.A0 + 32u, (ushort)c.V0);
        p.WriteU16(c.A0 + 8u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.V1 + 2u);
        c.A1 = c.A1 + 32u;
        p.WriteU16(c.A0 + 46u, (ushort)c.A2);
        p.WriteU16(c.A0 + 34u, (ushort)c.A2);
        c.A2 = c.A1;
        c.V0 = 38u;
        p.WriteU8(c.A0 + 49u, (byte)c.V0);
        p.WriteU8(c.A0 + 37u, (byte)c.V0);
        c.V0 = 6u;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.A1 < 257 ? 1 : 0);
        p.WriteU8(c.A0 + 25u, (byte)c.V0);
        p.WriteU8(c.A0 + 13u, (byte)c.V0);
        p.WriteU16(c.A0 + 22u, (ushort)c.A2);
        p.WriteU16(c.A0 + 10u, (ushort)c.A2);
        c.V1 = c.V1 + 8u;
        p.WriteU16(c.A0 + 44u, (ushort)c.V1);
        // +20 is written in both branches; only the returned value differs.
        if (c.A1 != 0u)
        {
            p.WriteU16(c.A0 + 20u, (ushort)c.V1);
        }
        else
        {
            p.WriteU16(c.A0 + 20u, (ushort)c.V1);
            c.A2 = 0u;
        }
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>
    /// State machine keyed on the halfword at +44 with a substate at +46. State 0 spawns two
    /// partners and claims records, state 1 waits for a partner hit and closeness, and states 2 and
    /// 3 move the entity by half steps at +4 while animating. Every path except a failed claim ends
    /// at L7, which repositions the records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019FE9C(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP = c.SP - 40u;
        p.WriteU32(c.SP + 28u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 32u, c.S2);
        // S2 points at a shared global block; its +2 and +6 halfwords are read and written below.
        c.S2 = 2147942400u;
        c.S2 = c.S2 + 13272u;
        p.WriteU32(c.SP + 36u, c.RA);
        p.WriteU32(c.SP + 24u, c.S0);
        // Only 0, 1, 2 and 3 select work; any other value goes straight to L7.
        c.V1 = p.ReadU16(c.S1 + 44u);
        c.A1 = 1u;
        if (c.V1 == c.A1)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L7;
                }
            }
            else
            {
                c.A0 = 2u;
                if (c.V1 == c.A0)
                {
                    c.V0 = 3u;
                    goto L1;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L7;
                }
                goto L3;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1440u;
            c.RA = 2149187344u;
            Dispatcher.Call(c, m, 2149205396u);
            c.A0 = 37u;
            c.V0 = 3u;
            p.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = p.ReadU16(c.V0 + 13308u);
            // Partners are spawned 188 and 376 bytes below this entity, and their +48 halfwords
            // (at -140 and -328) are set to 1 and 2. RCEN_EntityUnkId1B multiplies its +48 value
            // by 188 to get back to this entity.
            c.A1 = c.S1 - 188u;
            c.V0 = c.V0 + 12u;
            p.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.RA = 2149187380u;
            RCEN_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 37u;
            c.A1 = c.S1 - 376u;
            c.V0 = 1u;
            p.WriteU16(c.S1 - 140u, (ushort)c.V0);
            c.RA = 2149187400u;
            RCEN_CreateEntityFromCurrentEntity(c, m);
            // The dispatched routine takes 4 and 12 and returns a 16-bit index, or -1 when it
            // fails; on -1 the entity is destroyed and L7 is skipped.
            c.A0 = 4u;
            c.V0 = 2u;
            p.WriteU16(c.S1 - 328u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 12u;
            c.RA = 2149187432u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // The index is scaled by 52 (shifts and adds: 2A+A=3A, 12A, 13A, 52A) into a
                // record table; the index goes to +100 and the record pointer to +124, which L7
                // reads later.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                // Sets bit 23 of the word at +52.
                c.V0 = p.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                p.WriteU32(c.S1 + 100u, c.A0);
                p.WriteU32(c.S1 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                p.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 18u;
                p.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = 576u;
                c.V1 = 40u;
                p.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 56u;
                p.WriteU8(c.S0 + 48u, (byte)c.V0);
                p.WriteU8(c.S0 + 24u, (byte)c.V0);
                p.WriteU8(c.S0 + 49u, (byte)c.V0);
                p.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = 107u;
                p.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 8u;
                p.WriteU8(c.S0 + 36u, (byte)c.V1);
                p.WriteU8(c.S0 + 12u, (byte)c.V1);
                p.WriteU8(c.S0 + 25u, (byte)c.V1);
                p.WriteU8(c.S0 + 13u, (byte)c.V1);
                p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                // Records form a list linked through the word at offset 0; each later node gets
                // the same setup as the head, but with 106 at +38.
                c.S0 = p.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    c.A1 = 18u;
                    goto L0;
                }
                c.A1 = 18u;
                c.A0 = 576u;
                c.V1 = 106u;
                p.WriteU16(c.S0 + 26u, (ushort)c.A1);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 14u, (ushort)c.A0);
                    p.WriteU16(c.S0 + 38u, (ushort)c.V1);
                    p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        goto L0;
                    }
                    p.WriteU16(c.S0 + 26u, (ushort)c.A1);
                }
            }
            c.A0 = c.S1;
            c.RA = 2149187648u;
            DestroyEntity_rcen(c, m);
            goto L9;
            L0:
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 6u);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 193 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L7;
            }
            c.V0 = p.ReadU16(c.S1 + 2u);
            p.WriteU16(c.S1 + 6u, (ushort)c.V1);
            p.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = 10u;
            p.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 1u;
            c.At = 2147942400u;
            p.WriteU8(c.At + 13584u, (byte)c.V0);
            c.A0 = 2u;
            c.RA = 2149187720u;
            func_801A44C4(c, m);
            goto L7;
        }
        // The byte at -248 is offset +128 of the partner 376 bytes below, where RCEN_EntityUnkId1B
        // stores its collision result.
        c.V0 = p.ReadU8(c.S1 - 248u);
        if (c.V0 == 0u)
        {
            goto L7;
        }
        c.A0 = p.ReadU16(c.S1 + 2u);
        c.V1 = 2147942400u;
        c.V1 = p.ReadU16(c.V1 + 13274u);
        c.V0 = 2148073472u;
        c.V0 = p.ReadU16(c.V0 + 29840u);
        // Bit 14 of a global halfword must also be set before the distance test runs.
        c.V0 = c.V0 & 16384u;
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 - c.V1;
            goto L7;
        }
        c.A0 = c.A0 - c.V1;
        // The absolute signed distance between +2 and the shared block's +2 must be under 8;
        // differences of 5 and -7 pass, while -9 does not.
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
            goto L7;
        }
        // On success, the shared globals are reset and the state jumps to 3.
        c.V0 = 1u;
        c.At = 2147942400u;
        p.WriteU8(c.At + 13584u, (byte)c.V0);
        c.V0 = 2u;
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028u, c.V0);
        c.V0 = 3u;
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020u, 0u);
        c.At = 2147942400u;
        p.WriteU32(c.At + 13280u, 0u);
        c.At = 2147942400u;
        p.WriteU32(c.At + 13284u, 0u);
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L7;
        L1:
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028u, c.A0);
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020u, 0u);
        c.V0 = p.ReadU16(c.S1 + 46u);
        if (c.V0 == 0u)
        {
            c.V1 = 4294934528u;
        }
        else
        {
            c.V1 = 4294934528u;
            if (c.V0 != c.A1)
            {
                goto L7;
            }
            goto L2;
        }
        // Adding 4294934528 wraps around, so it subtracts 32768 from the 32-bit word at +4.
        c.V0 = p.ReadU32(c.S1 + 4u);
        c.V0 = c.V0 + c.V1;
        p.WriteU32(c.S1 + 4u, c.V0);
        c.A0 = 2147942400u;
        c.A0 = p.ReadU16(c.A0 + 12434u);
        c.V0 = p.ReadU16(c.S1 + 6u);
        c.V0 = c.A0 + c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // When +6 plus a global offset falls below 397, +6 is set so that the sum is exactly 396
        // and the substate advances. For an offset of 100 and +6 = 290, +6 becomes 296.
        c.V0 = (uint)((int)c.V0 < 397 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 396u;
        }
        else
        {
            c.V0 = 396u;
            c.V1 = p.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - c.A0;
            p.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V1 = c.V1 + 1u;
            p.WriteU16(c.S1 + 46u, (ushort)c.V1);
        }
        // func_801A9948 runs only when the low four bits of a global word are zero.
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 15u;
        if (c.V0 != 0u)
        {
            goto L7;
        }
        goto L6;
        L2:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2644u;
        c.A1 = c.S1;
        c.RA = 2149188040u;
        RCEN_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
            goto L4;
        }
        // A zero result from RCEN_AnimateEntity ends substate 1: the counters at +80/+82, a global
        // flag and +46 are cleared, and the state returns to 1.
        c.V0 = 1u;
        p.WriteU16(c.S1 + 80u, (ushort)0);
        p.WriteU16(c.S1 + 82u, (ushort)0);
        c.At = 2147942400u;
        p.WriteU8(c.At + 13584u, (byte)0);
        p.WriteU16(c.S1 + 46u, (ushort)0);
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L4;
        L3:
        c.At = 2147942400u;
        p.WriteU32(c.At + 12028u, c.A0);
        c.At = 2147942400u;
        p.WriteU32(c.At + 12020u, 0u);
        c.V0 = p.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
            if (c.V0 == c.A1)
            {
                c.V1 = 32768u;
                goto L5;
            }
            c.V1 = 32768u;
            goto L7;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2620u;
        c.A1 = c.S1;
        c.RA = 2149188140u;
        RCEN_AnimateEntity(c, m);
        // The same zero result in state 3 clears +80/+82 and moves the substate from 0 to 1.
        if (c.V0 == 0u)
        {
            c.V0 = p.ReadU16(c.S1 + 46u);
            p.WriteU16(c.S1 + 80u, (ushort)0);
            p.WriteU16(c.S1 + 82u, (ushort)0);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        L4:
        c.V1 = p.ReadU32(c.S1 + 80u);
        c.V0 = 4u;
        if (c.V1 != c.V0)
        {
            goto L7;
        }
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14372u);
        c.A0 = 1653u;
        c.RA = 2149188204u;
        Dispatcher.Call(c, m, c.V0);
        goto L7;
        L5:
        c.V0 = p.ReadU32(c.S1 + 4u);
        c.V0 = c.V0 + c.V1;
        p.WriteU32(c.S1 + 4u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU16(c.V0 + 13278u);
        c.V1 = 2147745792u;
        c.V1 = p.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 & 15u;
        c.At = 2147942400u;
        p.WriteU16(c.At + 13278u, (ushort)c.V0);
        if (c.V1 != 0u)
        {
            goto L7;
        }
        L6:
        c.A0 = 1549u;
        c.RA = 2149188276u;
        func_801A9948(c, m);
        L7:
        c.V0 = p.ReadU16(c.S1 + 2u);
        c.S0 = p.ReadU32(c.S1 + 124u);
        c.V0 = c.V0 - 8u;
        p.WriteU16(c.S0 + 32u, (ushort)c.V0);
        p.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + 8u;
        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
        p.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.S1 + 6u);
        c.V0 = 2u;
        p.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = c.V1 + 31u;
        c.V1 = c.V1 + 47u;
        p.WriteU16(c.S0 + 46u, (ushort)c.V0);
        p.WriteU16(c.S0 + 34u, (ushort)c.V0);
        p.WriteU16(c.S0 + 22u, (ushort)c.V1);
        p.WriteU16(c.S0 + 10u, (ushort)c.V1);
        c.V0 = p.ReadU16(c.S1 + 6u);
        // Later nodes are stacked in 32-unit bands from +6 + 40 through func_8019FE00 until it
        // reports a band start below 32 (signed), including its 0 for passing 256.
        c.S0 = p.ReadU32(c.S0);
        if (c.S0 == 0u)
        {
            c.A1 = c.V0 + 40u;
        }
        else
        {
            c.A1 = c.V0 + 40u;
            c.A0 = c.S0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149188388u;
                func_8019FE00(c, m);
                c.A1 = c.V0;
                c.S0 = p.ReadU32(c.S0);
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L8;
                }
                if (c.S0 == 0u)
                {
                    break;
                }
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
            // S0 already points past the last filled node, so every remaining node gets 8 at +50
            // instead of the 2 written to filled ones.
            L8:
            if (c.S0 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);
                }
                while (c.S0 != 0u);
            }
        }
        L9:
        c.RA = p.ReadU32(c.SP + 36u);
        c.S2 = p.ReadU32(c.SP + 32u);
        c.S1 = p.ReadU32(c.SP + 28u);
        c.S0 = p.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Partner update: A3 is found 188 times the +48 value above this entity (3V, 48V, 47V, 188V).
    /// State 0 initialises and state 1 follows A3 and stores a player collision result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityUnkId1B(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP = c.SP - 24u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20u, c.RA);
        c.V1 = p.ReadU16(c.S0 + 48u);
        c.A0 = p.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        if (c.A0 == 0u)
        {
            c.A3 = c.S0 + c.V0;
        }
        else
        {
            c.A3 = c.S0 + c.V0;
            c.V0 = 1u;
            if (c.A0 != c.V0)
            {
                goto L2;
            }
            goto L0;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1440u;
        c.RA = 2149188568u;
        Dispatcher.Call(c, m, 2149205396u);
        c.V1 = p.ReadU16(c.S0 + 48u);
        c.V0 = c.V1 & 16u;
        // When bit 4 of +48 is set, its low four bits go to +86, +36 becomes 106 and the state
        // jumps to 2; otherwise +86 is cleared.
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 & 15u;
        }
        else
        {
            c.V0 = c.V1 & 15u;
            p.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 106u;
            p.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = 2u;
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L2;
        }
        p.WriteU16(c.S0 + 86u, (ushort)0);
        goto L2;
        L0:
        c.V0 = p.ReadU16(c.A3 + 2u);
        // V1 still holds +48. A value of 1 places this entity 27 below A3's +6 with a last
        // argument of 4, and any other value places it 32 above with 6.
        if (c.V1 != c.A0)
        {
            p.WriteU16(c.S0 + 2u, (ushort)c.V0);
        }
        else
        {
            p.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = 12u;
            c.A2 = 8u;
            c.V0 = p.ReadU16(c.A3 + 6u);
            c.A3 = 4u;
            c.V0 = c.V0 + 27u;
            goto L1;
        }
        c.A0 = c.S0;
        c.A1 = 12u;
        c.A2 = 8u;
        c.V0 = p.ReadU16(c.A3 + 6u);
        c.A3 = 6u;
        c.V0 = c.V0 - 32u;
        L1:
        p.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.RA = 2149188692u;
        // The collision result byte at +128 is what func_8019FE9C checks for the partner with +48
        // = 2.
        RCEN_GetPlayerCollisionWith(c, m);
        p.WriteU8(c.S0 + 128u, (byte)c.V0);
        L2:
        c.RA = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Linear congruential step: the seed becomes seed * 257 * 65537 + 1 modulo 2^32, and the top 8
    /// bits are returned (0 to 255). A seed of 1 becomes 16843010 and returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_rcen(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = p.ReadU32(c.V1 + 30904u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        p.WriteU32(c.At + 30904u, c.V0);
        c.V0 = c.V0 >> 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_Update(CpuContext c, IMemory m)
    {
        // When the hook returns false, RCEN_Update_Impl is not called for this update.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }

        RCEN_Update_Impl(c, m);
    }
}
