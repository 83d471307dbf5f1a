/*
 * Probes collision in one of four directions for the entity record whose pointer sits at the fixed
 * word 2147942400 - 15432, and returns a packed byte code in V0. UnkCollisionFunc4_bo6 shifts a
 * halfword of that record by 3 and calls a probe through a stored function pointer into a stack
 * buffer. On a hit it probes again, and in the end it moves a word field into its partner field.
 * The other routines set up, update, copy or spawn entity records through InitializeEntity_bo6,
 * AnimateEntity_bo6, DestroyEntity_bo6, AllocEntity_bo6 and CreateEntityFromEntity_bo6. Every
 * routine takes arguments in A0–A2, spills RA and the S registers it uses into a frame cut from
 * SP, and restores them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
  public static partial class SoTN_bo6
  {
    // Recompilation of function UnkCollisionFunc4_bo6
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_bo6(CpuContext c, IMemory mem)
    {
      // The low two bits of A0 choose the direction: 0 and 1 move the halfword at +6 by +3 and -3,
      // and 2 and 3 move the halfword at +2 likewise. The result is S0 + S2 + S4 + S5 masked to a
      // byte. S0 ends as a code from 0 to 3, and S2 is 64 for a second-probe hit or 128 for a
      // first-probe miss. S4 and S5 come from flag bits of the first probe's halfword.
      PSMemory m = (PSMemory)mem;
        // The 88-byte frame holds the saved registers at SP+56..SP+80 and, from SP+16, the buffer
        // the probe fills; the probe output must stay below SP+56 or it overwrites the saved S0.
        c.SP = c.SP - 88;
        m.WriteU32(c.SP + 56, c.S0);
        // S0 keeps the caller's A0 across the following call so the direction bits survive it.
        c.S0 = c.A0;
        m.WriteU32(c.SP + 80, c.RA);
        m.WriteU32(c.SP + 76, c.S5);
        m.WriteU32(c.SP + 72, c.S4);
        m.WriteU32(c.SP + 68, c.S3);
        m.WriteU32(c.SP + 64, c.S2);
        m.WriteU32(c.SP + 60, c.S1);
        c.RA = 0x801b16d0;
        // The routine at 0x801ad320 still sees the caller's A0; its V0 is never read, since V0 and
        // V1 are recomputed from S0 right after.
        Dispatcher.Call(c, mem, 0x801ad320);
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // S2, S4 and S5 start at 0 so a path that never sets them adds nothing to the sum; S0
        // keeps only the direction, e.g. A0 = 6 gives 2.
        c.S0 = c.S0 & 3;
        c.V1 = c.S0 & 255;
        c.V0 = 1;
        // Direction 1 falls through to the -3 vertical probe after the else block; S1 is cleared
        // on every path so a first-probe miss reports no flag bits.
        if (c.V1 == c.V0) // Branch
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            if (c.V0 != 0)
            {
                // Direction 0 jumps to the +3 vertical probe; directions 2 and 3 are matched
                // below.
                if (c.V1 == 0) // Branch
                {
                    c.A2 = c.SP + 16;
                    goto L_800E3C2C;
                }
                c.A2 = c.SP + 16;
                c.V0 = c.S1 & 32768;
                goto L_800E3F6C;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) // Branch
            {
                c.V0 = 3;
                goto L_800E3D6C;
            }
            c.V0 = 3;
            if (c.V1 == c.V0) // Branch
            {
                c.A2 = c.SP + 16;
                goto L_800E3E6C;
            }
            c.A2 = c.SP + 16;
            c.V0 = c.S1 & 32768;
            goto L_800E3F6C;
            // Probe setup used by all four directions: A2 points at the stack buffer, A3 is 0, and
            // S3 holds the address of the function pointer, which is reread before each call. A0
            // and A1 carry the record's +2 and +6 halfwords sign-extended, and the record pointer
            // is reloaded because V0 was reused.
            L_800E3C2C:
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = m.ReadU32(c.V0 - 15432);
            c.S3 = 2147745792;
            c.S3 = c.S3 - 14404;
            c.A1 = m.ReadU16(c.V0 + 6);
            c.A0 = unchecked((uint)(short)m.ReadU16(c.V0 + 2));
            c.A1 = c.A1 + 3;
            // The adjusted halfword is written back before probing, so the shift of 3 stays in the
            // record whether or not the probe hits.
            m.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = m.ReadU32(c.S3);
            // The shift pair sign-extends the 16-bit sum, e.g. 0xFFFF + 3 stores 0x0002 and passes
            // 2.
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.RA = 0x801b1760;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = m.ReadU32(c.SP + 16);
            // A zero first word in the buffer means no hit and leads to the miss handling;
            // otherwise the halfword at SP+16 is kept in S1 for the flag tests at the end.
            if (c.V0 == 0) // Branch
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = 2147942400;
                c.V0 = m.ReadU32(c.V0 - 15432);
                c.S1 = m.ReadU16(c.SP + 16);
                // The second probe moves the halfword by the buffer halfword at SP+40 (other
                // directions use SP+48, SP+36 and SP+44), then probes 4 back from the new value;
                // this offset also stays in the record.
                c.V1 = m.ReadU16(c.SP + 40);
                c.A1 = m.ReadU16(c.V0 + 6);
                c.A0 = unchecked((uint)(short)m.ReadU16(c.V0 + 2));
                c.A1 = c.A1 + c.V1;
                m.WriteU16(c.V0 + 6, (ushort)c.A1);
                c.A1 = c.A1 - 4;
                c.A1 = c.A1 << 16;
                c.V0 = m.ReadU32(c.S3);
                c.A1 = unchecked((uint)((int)c.A1 >> 16));
                c.RA = 0x801b17ac;
                Dispatcher.Call(c, mem, c.V0);
                c.V0 = m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 2;
                // Vertical directions test only bit value 2 of the second result, horizontal ones
                // bit value 1; without it control goes straight to the flag tests with S2 still 0
                // and S0 still the direction.
                if (c.V0 == 0) // Branch
                {
                    c.V0 = c.S1 & 32768;
                    goto L_800E3F6C;
                }
                c.V0 = c.S1 & 32768;
                c.V1 = 2147942400;
                c.V1 = m.ReadU32(c.V1 - 15432);
                c.V0 = m.ReadU32(c.V1 + 8);
                // The word at +8 moves into +12 as -|value| and +8 is cleared: 5 takes the >0
                // branch with S0 = 2 and gives +12 = -5, while -5 is first negated to 5 at +8, S0
                // = 3, and the tail also stores -5.
                if ((int)c.V0 <= 0) // Branch
                {
                    c.S2 = 64;
                }
                else
                {
                    c.S2 = 64;
                    c.S0 = 2;
                    goto L_800E3E68;
                }
                c.S0 = 3;
                c.V0 = 0u - c.V0;
                m.WriteU32(c.V1 + 8, c.V0);
                goto L_800E3E60;
            }
            // Miss path: S2 = 128, and the word at +0 drops by the word at +8. Then +8 moves to
            // +12 as |value| and is cleared; e.g. +8 = -4 gives S0 = 2, +8 briefly 4, then +12 =
            // 4.
            c.A0 = 2147942400;
            c.A0 = m.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = m.ReadU32(c.A0);
            c.V1 = m.ReadU32(c.A0 + 8);
            c.A1 = m.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) // Branch
            {
                m.WriteU32(c.A0, c.V0);
            }
            else
            {
                m.WriteU32(c.A0, c.V0);
                c.S0 = 3;
                goto L_800E3D60;
            }
            c.S0 = 2;
            c.V0 = 0u - c.A1;
            m.WriteU32(c.A0 + 8, c.V0);
            goto L_800E3D60;
        }
        // Direction 1 mirrors direction 0 with the signs flipped: the first probe uses +6 minus 3,
        // and the second adds the SP+48 halfword and probes 4 further on. The value left at +12 is
        // |value| on a hit and -|value| on a miss.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 = c.S3 - 14404;
        c.A1 = m.ReadU16(c.V0 + 6);
        c.A0 = unchecked((uint)(short)m.ReadU16(c.V0 + 2));
        c.A1 = c.A1 - 3;
        m.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = m.ReadU32(c.S3);
        c.A1 = unchecked((uint)((int)c.A1 >> 16));
        c.RA = 0x801b186c;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        if (c.V0 == 0) // Branch
        {
            c.A2 = c.SP + 16;
            goto L_800E3DF8;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 - 15432);
        c.S1 = m.ReadU16(c.SP + 16);
        c.V1 = m.ReadU16(c.SP + 48);
        c.A1 = m.ReadU16(c.V0 + 6);
        c.A0 = unchecked((uint)(short)m.ReadU16(c.V0 + 2));
        c.A1 = c.A1 + c.V1;
        m.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 + 4;
        c.A1 = c.A1 << 16;
        c.V0 = m.ReadU32(c.S3);
        c.A1 = unchecked((uint)((int)c.A1 >> 16));
        c.RA = 0x801b18b8;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) // Branch
        {
            c.V0 = c.S1 & 32768;
            goto L_800E3F6C;
        }
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = m.ReadU32(c.V1 - 15432);
        c.V0 = m.ReadU32(c.V1 + 8);
        // E.g. +8 = 7 takes the >0 branch with S0 = 2 and the tail copies 7 to +12; +8 = -7 is
        // negated first, so +12 again gets 7, with S0 = 3.
        if ((int)c.V0 <= 0) // Branch
        {
            c.S2 = 64;
        }
        else
        {
            c.S2 = 64;
            c.S0 = 2;
            goto L_800E3D60;
        }
        c.S0 = 3;
        c.V0 = 0u - c.V0;
        m.WriteU32(c.V1 + 8, c.V0);
        // Shared tail: copies +8 into +12 unchanged and clears +8; every path reaching it has
        // already made +8 non-negative.
        L_800E3D60:
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 - 15432);
        c.V1 = m.ReadU32(c.V0 + 8);
        m.WriteU32(c.V0 + 8, 0);
        m.WriteU32(c.V0 + 12, c.V1);
        goto L_800E3F5C;
        // Miss path for direction 1: the same +0 decrease as direction 0, but the value left at
        // +12 is -|value|.
        L_800E3DF8:
        c.A0 = 2147942400;
        c.A0 = m.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = m.ReadU32(c.A0);
        c.V1 = m.ReadU32(c.A0 + 8);
        c.A1 = m.ReadU32(c.A0 + 8);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) // Branch
        {
            m.WriteU32(c.A0, c.V0);
        }
        else
        {
            m.WriteU32(c.A0, c.V0);
            c.S0 = 3;
            goto L_800E3E60;
        }
        c.S0 = 2;
        c.V0 = 0u - c.A1;
        m.WriteU32(c.A0 + 8, c.V0);
        // This entry reloads the pointer and the word at +8, which is non-negative on every path
        // here. L_800E3E68 then clears +8 and stores the negation at +12, so +12 ends as -|value|.
        L_800E3E60:
        c.V1 = 2147942400;
        c.V1 = m.ReadU32(c.V1 - 15432);
        c.V0 = m.ReadU32(c.V1 + 8);
        L_800E3E68:
        m.WriteU32(c.V1 + 8, 0);
        c.V0 = 0u - c.V0;
        m.WriteU32(c.V1 + 12, c.V0);
        goto L_800E3F5C;
        // Direction 2 runs the same two-probe scheme on the +2 halfword: +3, then the SP+36
        // halfword, probing 4 back, with +6 passed unchanged in A1. On a hit the word at +12 moves
        // into +8 as -|value|, and S0 becomes 0 when it was positive or 1 otherwise.
        L_800E3D6C:
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 = c.S3 - 14404;
        c.A0 = m.ReadU16(c.V0 + 2);
        c.A1 = unchecked((uint)(short)m.ReadU16(c.V0 + 6));
        c.A0 = c.A0 + 3;
        m.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = m.ReadU32(c.S3);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = 0x801b19ac;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        if (c.V0 == 0) // Branch
        {
            c.A2 = c.SP + 16;
        }
        else
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = m.ReadU32(c.V0 - 15432);
            c.S1 = m.ReadU16(c.SP + 16);
            c.V1 = m.ReadU16(c.SP + 36);
            c.A0 = m.ReadU16(c.V0 + 2);
            c.A1 = unchecked((uint)(short)m.ReadU16(c.V0 + 6));
            c.A0 = c.A0 + c.V1;
            m.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 4;
            c.A0 = c.A0 << 16;
            c.V0 = m.ReadU32(c.S3);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 0x801b19f8;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = m.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) // Branch
            {
                c.V0 = c.S1 & 32768;
                goto L_800E3F6C;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400;
            c.V1 = m.ReadU32(c.V1 - 15432);
            c.V0 = m.ReadU32(c.V1 + 12);
            if ((int)c.V0 <= 0) // Branch
            {
                c.S2 = 64;
            }
            else
            {
                c.S2 = 64;
                c.S0 = 0;
                goto L_800E3EF4;
            }
            c.S0 = 1;
            c.V0 = 0u - c.V0;
            m.WriteU32(c.V1 + 12, c.V0);
            goto L_800E3EE8;
        }
        // Miss path for direction 2: the word at +4 drops by the word at +12, and +12 moves into
        // +8 as |value|; e.g. +12 = 6 gives S0 = 1 and +8 = 6.
        c.A0 = 2147942400;
        c.A0 = m.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = m.ReadU32(c.A0 + 4);
        c.V1 = m.ReadU32(c.A0 + 12);
        c.A1 = m.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) // Branch
        {
            m.WriteU32(c.A0 + 4, c.V0);
        }
        else
        {
            m.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto L_800E3DF4;
        }
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        m.WriteU32(c.A0 + 12, c.V0);
        goto L_800E3DF4;
        // Direction 3 mirrors direction 2: -3 on +2, then the SP+44 halfword, probing 4 further
        // on; a hit leaves |value| in +8 and a miss leaves -|value|.
        L_800E3E6C:
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 = c.S3 - 14404;
        c.A0 = m.ReadU16(c.V0 + 2);
        c.A1 = unchecked((uint)(short)m.ReadU16(c.V0 + 6));
        c.A0 = c.A0 - 3;
        m.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = m.ReadU32(c.S3);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = 0x801b1ab4;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        if (c.V0 == 0) // Branch
        {
            c.A2 = c.SP + 16;
            goto L_800E3EF0;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 - 15432);
        c.S1 = m.ReadU16(c.SP + 16);
        c.V1 = m.ReadU16(c.SP + 44);
        c.A0 = m.ReadU16(c.V0 + 2);
        c.A1 = unchecked((uint)(short)m.ReadU16(c.V0 + 6));
        c.A0 = c.A0 + c.V1;
        m.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 + 4;
        c.A0 = c.A0 << 16;
        c.V0 = m.ReadU32(c.S3);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = 0x801b1b00;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) // Branch
        {
            c.V0 = c.S1 & 32768;
            goto L_800E3F6C;
        }
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = m.ReadU32(c.V1 - 15432);
        c.V0 = m.ReadU32(c.V1 + 12);
        if ((int)c.V0 <= 0) // Branch
        {
            c.S2 = 64;
        }
        else
        {
            c.S2 = 64;
            c.S0 = 0;
            goto L_800E3DF4;
        }
        c.S0 = 1;
        c.V0 = 0u - c.V0;
        m.WriteU32(c.V1 + 12, c.V0);
        // Shared tail for horizontal paths: copies +12 into +8 unchanged and clears +12.
        L_800E3DF4:
        c.V0 = 2147942400;
        c.V0 = m.ReadU32(c.V0 - 15432);
        c.V1 = m.ReadU32(c.V0 + 12);
        m.WriteU32(c.V0 + 12, 0);
        m.WriteU32(c.V0 + 8, c.V1);
        goto L_800E3F5C;
        L_800E3EF0:
        c.A0 = 2147942400;
        c.A0 = m.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = m.ReadU32(c.A0 + 4);
        c.V1 = m.ReadU32(c.A0 + 12);
        c.A1 = m.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) // Branch
        {
            m.WriteU32(c.A0 + 4, c.V0);
        }
        else
        {
            m.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto L_800E3EE8;
        }
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        m.WriteU32(c.A0 + 12, c.V0);
        // This entry reloads +12; L_800E3EF4 stores its negation in +8 and clears +12.
        L_800E3EE8:
        c.V1 = 2147942400;
        c.V1 = m.ReadU32(c.V1 - 15432);
        c.V0 = m.ReadU32(c.V1 + 12);
        L_800E3EF4:
        m.WriteU32(c.V1 + 12, 0);
        c.V0 = 0u - c.V0;
        m.WriteU32(c.V1 + 8, c.V0);
        L_800E3F5C:
        c.V0 = c.S1 & 32768;
        L_800E3F6C:
        if (c.V0 == 0) // Branch
        {
            c.V0 = c.S1 & 4096;
        }
        else
        {
            c.V0 = c.S1 & 4096;
            c.S4 = 4;
        }
        if (c.V0 == 0) // Branch
        {
            c.V0 = c.S1 & 8192;
        }
        else
        {
            c.V0 = c.S1 & 8192;
            c.S4 = 8;
        }
        if (c.V0 == 0) // Branch
        {
            c.V0 = c.S1 & 2048;
        }
        else
        {
            c.V0 = c.S1 & 2048;
            c.S4 = 12;
        }
        if (c.V0 == 0) // Branch
        {
            c.V0 = c.S1 & 16384;
        }
        else
        {
            c.V0 = c.S1 & 16384;
            c.S5 = 32;
        }
        if (c.V0 == 0) // Branch
        {
            c.V0 = c.S0 + c.S2;
        }
        else
        {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16;
        }
        // Example: direction 0, first halfword 0x8000, second probe bit 2 set and +8 = 5 give S0 =
        // 2, S2 = 64 and S4 = 4, so V0 = 70; a direction-1 miss with +8 = -3 gives 2 + 128 = 130.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 255;
        // Saved registers come back from the slots used at entry, so callers see S0–S5 and RA
        // unchanged; V0 is the only result.
        c.RA = m.ReadU32(c.SP + 80);
        c.S5 = m.ReadU32(c.SP + 76);
        c.S4 = m.ReadU32(c.SP + 72);
        c.S3 = m.ReadU32(c.SP + 68);
        c.S2 = m.ReadU32(c.SP + 64);
        c.S1 = m.ReadU32(c.SP + 60);
        c.S0 = m.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    // Recompilation of function EntityIntenseExplosion_bo6
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_bo6(CpuContext c, IMemory mem)
    {
      // A0 is the record. A zero halfword at +44 selects setup through InitializeEntity_bo6 with
      // 2149056512 + 940 in A0, the same table InitializeUnkEntity_bo6 uses. Any other value runs
      // an update that counts in +82 and destroys the record at 37.
      PSMemory m = (PSMemory)mem;
        c.SP = c.SP - 24;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 20, c.RA);
        c.V0 = m.ReadU16(c.S0 + 44);
        if (c.V0 == 0) // Branch
        {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 940;
            c.RA = 0x801b1c58;
            InitializeEntity_bo6(c, mem);
            c.V0 = 33136;
            m.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 5;
            m.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            m.WriteU16(c.S0 + 86, (ushort)c.V0);
            // Bits 0xF0 of +48 pick the variant: nonzero gives +22 = 33173 and byte +24 = 16, zero
            // keeps 33136 and 48; the byte write of 48 runs in both branches before the override.
            c.V0 = m.ReadU16(c.S0 + 48);
            c.V1 = 48;
            c.V0 = c.V0 & 240;
            if (c.V0 == 0) // Branch
            {
                m.WriteU8(c.S0 + 24, (byte)c.V1);
            }
            else
            {
                m.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 33173;
                m.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 16;
                m.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            // When the high byte of +48 is nonzero it replaces +36; either way +36 then gains 8,
            // e.g. +48 = 0x0300 gives 3 + 8 = 11.
            c.V0 = m.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0) // Branch
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                m.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.V0 = m.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 8;
            m.WriteU16(c.S0 + 36, (ushort)c.V0);
        }
        else
        {
            // Update: +82 counts calls, the word at +4 drops by 16384 each call, and +86 gains 1
            // whenever the new count is even.
            c.V0 = m.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 82, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 4);
            c.V1 = m.ReadU16(c.S0 + 82);
            c.V0 = c.V0 - 16384;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) // Branch
            {
                m.WriteU32(c.S0 + 4, c.V0);
            }
            else
            {
                m.WriteU32(c.S0 + 4, c.V0);
                c.V0 = m.ReadU16(c.S0 + 86);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            // The count is compared as a signed 16-bit value, so the record is destroyed once +82
            // reaches 37. Starting from 0 that is the 37th update, by which point +4 has dropped
            // by 37 × 16384 = 606208 and +86 has risen 18 times.
            c.V0 = ((int)unchecked((uint)(short)m.ReadU16(c.S0 + 82)) < 37) ? 1U : 0U;
            if (c.V0 == 0) // Branch
            {
                c.A0 = c.S0;
                c.RA = 0x801b1d14;
                DestroyEntity_bo6(c, mem);
            }
        }
        c.RA = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    // Recompilation of function InitializeUnkEntity_bo6
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_bo6(CpuContext c, IMemory mem)
    {
      // Same two-phase shape as EntityIntenseExplosion_bo6: while +44 is 0 it initializes from the
      // same table and then increments +44, so later calls take the animate branch.
      PSMemory m = (PSMemory)mem;
        c.SP = c.SP - 24;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 20, c.RA);
        c.V0 = m.ReadU16(c.S0 + 44);
        if (c.V0 == 0) // Branch
        {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 940;
            c.RA = 0x801b1d58;
            InitializeEntity_bo6(c, mem);
            // Fixed setup values: byte +108 = 240, halfwords +26 and +28 both 416, +84 = 8 and +86
            // = 1; +36 is then raised by 16.
            c.V0 = 240;
            m.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 416;
            m.WriteU16(c.S0 + 26, (ushort)c.V0);
            m.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 8;
            m.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            m.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 36);
            c.V1 = m.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 16;
            // A nonzero +48 is copied to +22 as is; zero falls back to 33120.
            if (c.V1 == 0) // Branch
            {
                m.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            else
            {
                m.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S0 + 48);
                m.WriteU16(c.S0 + 22, (ushort)c.V0);
                goto L_8010735C;
            }
            c.V0 = 33120;
            m.WriteU16(c.S0 + 22, (ushort)c.V0);
            L_8010735C:
            c.V0 = m.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 44, (ushort)c.V0);
        }
        else
        {
            // The routine at 0x801ad320, also called by UnkCollisionFunc4_bo6, runs first with the
            // record in A0. AnimateEntity_bo6 then gets the table at 2149056512 + 4260 in A0 and
            // the record in A1, and a zero V0 from it destroys the record.
            c.RA = 0x801b1dc0;
            Dispatcher.Call(c, mem, 0x801ad320);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4260;
            c.A1 = c.S0;
            c.RA = 0x801b1dd0;
            AnimateEntity_bo6(c, mem);
            if (c.V0 == 0) // Branch
            {
                c.A0 = c.S0;
                c.RA = 0x801b1de0;
                DestroyEntity_bo6(c, mem);
            }
        }
        c.RA = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    // Recompilation of function MakeEntityFromId_bo6
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_bo6(CpuContext c, IMemory mem)
    {
      // A0 is an id, A1 a source record and A2 the target. The target goes to DestroyEntity_bo6
      // first, so every field write below lands after whatever that call does to it.
      PSMemory m = (PSMemory)mem;
        c.SP = c.SP - 32;
        m.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801b1e1c;
        DestroyEntity_bo6(c, mem);
        // The id is stored at +38, and its low 16 bits index 4-byte words at 2149056512 + 804;
        // e.g. id 3 reads the word at offset 816, which goes to +40.
        m.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.S0;
        c.V0 = m.ReadU32(c.At + 804);
        m.WriteU32(c.S1 + 40, c.V0);
        // Halfwords +2, +6, +90, +36 and +84 are copied from source to target.
        c.V0 = m.ReadU16(c.S2 + 2);
        m.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 6);
        m.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 90);
        m.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 36);
        // The word written to +52 is 3439329280 ORed with 8192, i.e. 3439337472, whatever the
        // source holds.
        c.V1 = 3439329280;
        m.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 84);
        c.V1 = c.V1 | 8192;
        m.WriteU32(c.S1 + 52, c.V1);
        m.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V1 = m.ReadU16(c.S2 + 22);
        // If bit 0x8000 of the source's +22 is set, the target's +22 takes the source's +106;
        // otherwise +22 is copied directly.
        c.V0 = c.V1 & 32768;
        if (c.V0 != 0) // Branch
        {
            c.V0 = m.ReadU16(c.S2 + 106);
            m.WriteU16(c.S1 + 22, (ushort)c.V0);
        }
        else
        {
            m.WriteU16(c.S1 + 22, (ushort)c.V1);
        }
        c.RA = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    // Recompilation of function MakeExplosions_bo6
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeExplosions_bo6(CpuContext c, IMemory mem)
    {
      // Spawns up to six records. Two calls to the routine at 0x801a9b54 give one value masked to
      // 0–3 and one turned into a signed step, and every record spawned gets both values.
      PSMemory m = (PSMemory)mem;
        c.SP = c.SP - 48;
        m.WriteU32(c.SP + 40, c.RA);
        m.WriteU32(c.SP + 36, c.S5);
        m.WriteU32(c.SP + 32, c.S4);
        m.WriteU32(c.SP + 28, c.S3);
        m.WriteU32(c.SP + 24, c.S2);
        m.WriteU32(c.SP + 20, c.S1);
        m.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801b1ee0;
        Dispatcher.Call(c, mem, 0x801a9b54);
        // Each call's V0 is read right after it returns; S4 keeps the low two bits of the first.
        c.S4 = c.V0 & 3;
        c.RA = 0x801b1ee8;
        Dispatcher.Call(c, mem, 0x801a9b54);
        // The low four bits of the second result times 256, minus 2048, give -2048 to 1792 in
        // steps of 256; e.g. 5 gives 1280 - 2048 = -768, stored later as the halfword 64768.
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        // S2 and S2 + 6016 are the bounds passed to AllocEntity_bo6 on every pass; S5 = 6 numbers
        // the spawns.
        c.S2 = 2148007936;
        c.S2 = c.S2 - 10152;
        c.S5 = 6;
        c.A0 = c.S2;
        while (true)
        {
            Interrupts.Poll(c, mem);
            c.A1 = c.S2 + 6016;
            c.RA = 0x801b1f10;
            AllocEntity_bo6(c, mem);
            c.S0 = c.V0;
            // A zero V0 from AllocEntity_bo6 skips setup for that pass, but the counter still
            // advances, so fewer than six records can result.
            if (c.S0 == 0) // Branch
            {
                c.A0 = 2;
            }
            else
            {
                // CreateEntityFromEntity_bo6 gets 2 in A0 and, in A1, the record pointer from the
                // same 2147942400 - 15432 word UnkCollisionFunc4_bo6 reads. The new record goes in
                // A2.
                c.A0 = 2;
                c.A1 = 2147942400;
                c.A1 = m.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 0x801b1f2c;
                CreateEntityFromEntity_bo6(c, mem);
                c.V0 = c.S5 - c.S1;
                // Byte +133 counts down 6, 5, ..., 1 across passes; +128 and +132 receive the
                // shared values.
                m.WriteU8(c.S0 + 133, (byte)c.V0);
                m.WriteU16(c.S0 + 128, (ushort)c.S3);
                m.WriteU8(c.S0 + 132, (byte)c.S4);
            }
            c.S1 = c.S1 + 1;
            // The signed compare ends the loop after the sixth pass; A0 is reset to S2 for the
            // next allocation.
            c.V0 = ((int)c.S1 < 6) ? 1U : 0U;
            if (c.V0 == 0) // Branch
            {
                break;
            }
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = m.ReadU32(c.SP + 40);
        c.S5 = m.ReadU32(c.SP + 36);
        c.S4 = m.ReadU32(c.SP + 32);
        c.S3 = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }

  }
}
