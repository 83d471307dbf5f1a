/*
 * Three routines work on shared game state in emulated memory, using a CpuContext register set and
 * a PSMemory view. CutsceneRun_top increments a 16-bit counter and then reads a byte script whose
 * read pointer is kept two bytes after that counter. It runs each record whose 16-bit start time
 * has been reached, and the records can pass entities from a 188-byte-stride table to
 * DestroyEntity_top, refill their fields, or test, clear and set bits of a 32-bit flag word.
 * CutsceneSkip_top acts only when a fixed halfword equals 2048, and then makes several indirect
 * calls through function pointers read from memory. ScaleCutsceneAvatar_top picks one of five
 * table entries from a stored index and shifts byte and halfword fields of that entry and of the
 * other four by its argument.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_top
{
    /// <summary>
    /// Each call runs records until one is not yet due or an opcode-2 test fails, and then stores a
    /// resume address in the pointer slot. A record is two start-time bytes (high byte first), an
    /// opcode byte, then operands.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneRun_top(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.A0 = 2149318656u;
        c.A0 = c.A0 - 15198u;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        // The counter is raised before any record is checked, so a record with start time N runs
        // on the call that brings the counter to N or later.
        c.V0 = a.ReadU16(c.A0);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = a.ReadU16(c.A0);
        c.V0 = 65534u;
        // V0 becomes 1 only when the incremented value is 65535. In that case the halfword two
        // bytes below the counter is cleared and no record is read on this call.
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.S1 = c.A0 + 2u;
            goto L_8000B098;
        }
        else
        {
            c.S1 = c.A0 + 2u;
            c.At = 2149318656u;
            a.WriteU16(c.At - 15200u, (ushort)0);
            goto L_8000B168;
        }
// Reached when the current record is not yet due. The pointer is set back to the record's first
// byte, so the next call reads its start time again.
L_8000B08C:
        Interrupts.Poll(c,m);
        a.WriteU32(c.S1, c.A1);
        goto L_8000B168;
// Reached when the opcode-2 bit test fails. The pointer is left at A1+2 and the call ends.
L_8000B090:
        Interrupts.Poll(c,m);
        a.WriteU32(c.S1, c.A2);
        goto L_8000B168;
L_8000B098:
        c.S2 = 1u;
L_8000B09C:
        Interrupts.Poll(c,m);
        // The pointer slot is rewritten after each read, so on every return it holds the address
        // where the next call resumes.
        c.A1 = a.ReadU32(c.S1);
        c.V1 = a.ReadU16(c.S1 - 2u);
        c.V0 = c.A1 + 1u;
        a.WriteU32(c.S1, c.V0);
        c.A0 = a.ReadU8(c.A1);
        c.A2 = c.A1 + 2u;
        a.WriteU32(c.S1, c.A2);
        c.V0 = a.ReadU8(c.A1 + 1u);
        c.A0 = c.A0 << 8;
        c.V0 = c.V0 | c.A0;
        // Example: a counter of 10 against bytes 0x00 0x0C (time 12) gives V1 = 1, so the call
        // stops. At counter 12 the record runs.
        c.V1 = (uint)((c.V1 < c.V0) ? 1 : 0);
        if (c.V1 != 0u)
        {
            c.V0 = c.A1 + 3u;
            goto L_8000B08C;
        }
        c.V0 = c.A1 + 3u;
        a.WriteU32(c.S1, c.V0);
        c.V1 = a.ReadU8(c.A1 + 2u);
        // Opcode 1 falls through to the block after this if. That block passes the entity chosen
        // by the fourth byte to DestroyEntity_top, so the record is four bytes long.
        if (c.V1 == c.S2)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    // Opcode 0 is a nine-byte record: after DestroyEntity_top it fills the
                    // entity's fields from five more bytes.
                    c.V0 = c.A1 + 4u;
                }
                else
                {
                    c.V0 = c.A1 + 4u;
                    goto L_8000B09C;
                }
                {
                    a.WriteU32(c.S1, c.V0);
                    c.V1 = a.ReadU8(c.A1 + 3u);
                    // These shift-and-add steps compute index * 188, as ((3v << 4) - v) << 2. For
                    // index 2 the entity lies 376 bytes past the table base.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304u;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.RA = 2149236056u;
                    DestroyEntity_top(c, m);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    // The fifth byte is stored at offset 38. It also selects a 4-byte entry of a
                    // fixed table, and that entry's word is copied to offset 40.
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 38u);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 2276u);
                    a.WriteU32(c.S0 + 40u, c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    // Each 16-bit coordinate is built as (first byte << 4) | second byte; for
                    // example, 0x12 and 0x05 give 0x125. Then a halfword at a fixed address is
                    // subtracted from it.
                    c.V0 = c.V0 << 4;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    c.V0 = c.V0 << 4;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 12430u);
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 12434u);
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    goto L_8000B09C;
                }
            }
            else
            {
                // Opcode 2 tests a bit and opcode 3 sets one. Any other value leaves the pointer
                // at A1+3, so the next record is read from this record's fourth byte.
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L_8000B254;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A1 + 4u;
                    goto L_8000B2E4;
                }
                c.V0 = c.A1 + 4u;
                goto L_8000B09C;
            }
        }
        c.V0 = c.A1 + 4u;
        a.WriteU32(c.S1, c.V0);
        c.V0 = a.ReadU8(c.A1 + 3u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 2147942400u;
        c.V0 = c.V0 + 25304u;
        c.A0 = c.A0 + c.V0;
        c.RA = 2149236356u;
        DestroyEntity_top(c, m);
        goto L_8000B09C;
// The bit number tested here is the low five bits of a byte reached through a pointer stored at a
// fixed address, not a record byte. If that bit of the flag word is set, the bit named by the
// record's fourth byte is cleared and the script goes on.
L_8000B254:
        c.V0 = 2149318656u;
        c.V0 = a.ReadU32(c.V0 - 15196u);
        c.V1 = 2149318656u;
        c.V1 = a.ReadU32(c.V1 - 15088u);
        c.V0 = a.ReadU8(c.V0);
        c.V0 = c.V1 >> (int)(c.V0 & 31);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            c.V0 = c.A1 + 4u;
            goto L_8000B090;
        }
        c.V0 = c.A1 + 4u;
        a.WriteU32(c.S1, c.V0);
        c.V0 = a.ReadU8(c.A1 + 3u);
        // Example: operand 5 gives the mask ~(1 << 5), which clears only bit 5 of the flag word
        // read above.
        c.V0 = c.S2 << (int)(c.V0 & 31);
        c.V0 = ~(0u | c.V0);
        c.V0 = c.V0 & c.V1;
        c.At = 2149318656u;
        a.WriteU32(c.At - 15088u, c.V0);
        goto L_8000B09C;
// Opcode 3 ORs in the bit named by the fourth byte; operand 3, for example, sets value 8. The
// script then continues.
L_8000B2E4:
        a.WriteU32(c.S1, c.V0);
        c.V0 = a.ReadU8(c.A1 + 3u);
        c.V1 = 2149318656u;
        c.V1 = a.ReadU32(c.V1 - 15088u);
        c.V0 = c.S2 << (int)(c.V0 & 31);
        c.V0 = c.V0 | c.V1;
        c.At = 2149318656u;
        a.WriteU32(c.At - 15088u, c.V0);
        goto L_8000B09C;
// Shared exit for every return path: restores the saved registers and pops the 32-byte frame.
L_8000B168:
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Expects an object pointer in A0 and keeps it in S0 across the calls. Does nothing unless the
    /// halfword at a fixed address is exactly 2048.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneSkip_top(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V1 = 2148073472u;
        c.V1 = a.ReadU16(c.V1 + 29844u);
        c.V0 = 2048u;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        if (c.V1 != c.V0)
        {
            // S1 is saved on both paths because the exit reloads it unconditionally.
            a.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the address of a function-pointer slot. The pointer is read again before
            // each indirect call, so a value changed by a callee is the one used.
            c.S1 = 2147745792u;
            c.S1 = c.S1 - 14412u;
            c.A0 = a.ReadU32(c.S0 + 100u);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 1u;
            c.At = 2149318656u;
            a.WriteU32(c.At - 15264u, c.V0);
            // With S2 = 0xFFFFFFFF, each of the two following words is passed to the routine only
            // when it differs from that value.
            c.S2 = uint.MaxValue;
            c.RA = 2149236588u;
            Dispatcher.Call(c,m,c.V1);
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // XOR with 1 << 23 toggles that bit of the word at offset 52, so taking this path
            // twice restores it.
            c.V0 = c.V0 ^ c.V1;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.A0 = 2149318656u;
            c.A0 = a.ReadU32(c.A0 - 15208u);
            if (c.A0 != c.S2)
            {
                c.V0 = a.ReadU32(c.S1);
                c.RA = 2149236640u;
                Dispatcher.Call(c,m,c.V0);
            }
            c.A0 = 2149318656u;
            c.A0 = a.ReadU32(c.A0 - 15212u);
            if (c.A0 != c.S2)
            {
                c.V0 = a.ReadU32(c.S1);
                c.RA = 2149236676u;
                Dispatcher.Call(c,m,c.V0);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            // Calls a second routine, read from another fixed slot, with argument 10.
            c.A0 = 10u;
            c.RA = 2149236696u;
            Dispatcher.Call(c,m,c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            a.WriteU16(c.S0 + 46u, (ushort)0);
        }
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Takes an amount in A0 and adjusts a five-entry pointer table starting at a fixed address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_top(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.V0 = 2149318656u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 - 15246u);
        // The repeated subtraction reduces stored value + 1 modulo 5; a stored 7 gives 8, then 3.
        // A stored value below -1 leaves A3 negative, because the loop only runs while A3 >= 5.
        c.A3 = c.V0 + 1u;
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
        if (c.V0 != 0u)
        {
            goto L_8000B368;
        }
        c.A3 = c.A3 - 5u;
L_8000B358:
        Interrupts.Poll(c,m);
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
        if (c.V0 != 0u)
        {
            goto L_8000B368;
        }
        c.A3 = c.A3 - 5u;
        goto L_8000B358;
L_8000B368:
        c.A3 = c.A3 - 5u;
        c.A3 = c.A3 + 5u;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V0 = a.ReadU16(c.V0 + 46u);
        // While the halfword at offset 46 of the object reached through a fixed pointer is
        // nonzero, the selected entry is left alone. The loop below still adjusts the other
        // entries.
        if (c.V0 != 0u)
        {
            c.V1 = 0u;
        }
        else
        {
            c.V1 = 0u;
            c.V0 = c.A3 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU32(c.At - 15236u);
            c.V0 = a.ReadU8(c.A1 + 25u);
            // The byte at offset 25 drops by the amount and offset 13 gains it. Byte arithmetic
            // wraps: 3 minus 4 gives 255, which is nonzero, so the step below is skipped.
            c.V0 = c.V0 - c.A0;
            a.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = a.ReadU8(c.A1 + 13u);
            c.V1 = a.ReadU8(c.A1 + 25u);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0u)
            {
                a.WriteU8(c.A1 + 13u, (byte)c.V0);
            }
            else
            {
                // When offset 25 reaches exactly 0, the halfword at offset 46 is incremented and 8
                // is stored at offset 50 of the entry. Later calls skip this block while offset 46
                // stays nonzero.
                a.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.V1 = a.ReadU16(c.V0 + 46u);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.V0 + 46u, (ushort)c.V1);
                c.V0 = 8u;
                a.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            c.V1 = 0u;
        }
        // Only the low byte of the amount is subtracted from the other entries.
        c.A0 = c.A0 & 255u;
        c.A2 = 2149318656u;
        c.A2 = c.A2 - 15236u;
        goto L_8000B524;
L_8000B4F4:
        Interrupts.Poll(c,m);
        // Every entry except the selected one loses the amount at offset 10. With amount 4 and A3
        // = 2, entries 0, 1, 3 and 4 each drop by 4.
        if (c.V1 != c.A3)
        {
            c.A1 = a.ReadU32(c.A2);
            c.V0 = a.ReadU16(c.A1 + 10u);
            c.V0 = c.V0 - c.A0;
            a.WriteU16(c.A1 + 10u, (ushort)c.V0);
        }
        c.V1 = c.V1 + 1u;
        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto L_8000B538;
        }
        c.A2 = c.A2 + 4u;
L_8000B524:
        goto L_8000B4F4;
L_8000B538:
        c.A2 = c.A2 + 4u;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 15244u;
        // A halfword at a fixed address is incremented once per call, whichever path was taken.
        c.V0 = a.ReadU16(c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.V1, (ushort)c.V0);
    }
}
