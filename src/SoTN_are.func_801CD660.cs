/*
 * Runs per-frame update steps for a record at S1, plus a spawn routine and a step setter.
 * func_801CD660, func_801CD6A0 and func_801CD918 first adjust S1's fields: a coordinate at +6 or a
 * counter at +46, or the flag at +20 with SetStep_are. func_801CDA50 starts directly at the shared
 * tail. That tail calls AnimateEntity_are on S1, places the three following 188-byte records along
 * a line whose angle comes from +30 and +20, and walks a linked list at S1+148, lowering three
 * bytes per node. None of these push a stack frame, but each restores seven registers from
 * SP+32..56 and pops 64 bytes (func_801CDBD0 does only that), so S1 and that frame must be in
 * place on entry. EntityHuntingGirlAttack_are sets up its record once, recomputes +64 from a base
 * at +164, and destroys the record unless the record +48 slots back holds 58 at +38;
 * ParanthropusSetStep writes a step through a global pointer.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_are
{
    /// <summary>
    /// Entry needs S1 pointing at the record, and S3 and V0 whose difference picks the adjustment.
    /// Positive S3-V0 lowers +6 by one, negative raises it, and zero bumps +46 instead. For
    /// example, S3=10 and V0=7 give 3, so +6 goes from 100 to 99. S3 is overwritten by the
    /// difference and reused later for the cos step, so its entry value does not survive.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CD660(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.S3 -= c.V0;
        if ((c.S3 != 0))
        {
            // The (int) cast makes this a signed test: 7-10 is 0xFFFFFFFD as a uint but negative
            // here, so it lands in the increment branch.
            if ((int)(c.S3) > 0)
            {
                // This is a 16-bit read-modify-write; the ushort cast wraps 0 to 0xFFFF on
                // decrement.
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V0 -= 1;
                a.WriteU16(c.S1 + 6, (ushort)(c.V0));
            }
            else
            {
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V0 += 1;
                a.WriteU16(c.S1 + 6, (ushort)(c.V0));
            }
        }
        else
        {
            // A zero difference leaves +6 alone and bumps the 16-bit counter at +46, so 0xFFFF
            // wraps to 0.
            c.V0 = a.ReadU16(c.S1 + 46);
            c.V0 += 1;
            a.WriteU16(c.S1 + 46, (ushort)(c.V0));
        }
        // AnimateEntity_are gets A0 = 0x80182700 (0x80180000 + 9984) and A1 = the record; the +52
        // test follows the call, so it sees +52 as the call leaves it.
        c.A0 = 0x80180000;
        c.A0 += 9984;
        c.A1 = c.S1;
        // RA is loaded with the address after the call site before each callee, so a callee that
        // saves or reads RA sees that value.
        c.RA = 0x801CDA60;
        AnimateEntity_are(c, m);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 &= 0x100;
        if ((c.V0 == 0))
        {
            // S5 and S2 are the record's +2 and +6, sign-extended; every position written in the
            // loop below is offset from them.
            c.S0 = a.ReadU16(c.S1 + 30);
            c.S5 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V0 = a.ReadU16(c.S1 + 20);
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 6);
            // A nonzero flag at +20 negates the angle from +30, mirroring the line of placed
            // records.
            if ((c.V0 != 0))
            {
                c.S0 = 0 - c.S0;
            }
            // Shifting left then arithmetic right by 16 keeps the low 16 bits sign-extended, so a
            // negated 0x0100 becomes -256 rather than a huge uint.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CDAA0;
            rsin(c, m);
            // ((v<<1)+v)<<4 is v*48, negated and shifted down 12 bits with flooring; a sin result
            // of 4096 gives S4 = -48, and 2048 gives -24.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0 - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 0x801CDABC;
            rcos(c, m);
            // The cos result gets the same scaling without the negation: S3 = (cos*48) >> 12, so
            // 4096 gives 48.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            // S0 counts 1 to 3, so the loop runs three passes, and on pass k, A0 and V1 hold k
            // times S3 and S4. A1 starts at S1+194, which is offset +6 of the record 188 bytes
            // after S1; A1-4 is that record's +2.
            c.S0 = 1;
            c.A1 = c.S1 + 194;
            c.A0 = c.S3;
            c.V1 = c.S4;
            do
            {
                Interrupts.Poll(c, m);
                // Adding 3 before the arithmetic shift by 2 makes negatives divide by 4 rounding
                // toward zero, like positives: -50 becomes -12, where a bare shift would give -13.
                if ((int)(c.V1) >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                // Record k after S1 gets +2 = S5 + (k*S4)/4; with S4 = -48 the three records get
                // base -12, -24 and -36.
                a.WriteU16(c.A1 - 4, (ushort)(c.V0));
                if ((int)(c.A0) >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                // The same record's +6 gets S2 + (k*S3)/4, keeping only the low 16 bits.
                a.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 += c.S3;
                c.V1 += c.S4;
                c.S0 += 1;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if ((c.V0 == 0))
                {
                    break;
                }
                c.A1 += 188;
            } while (true);
            c.A1 += 188;
        }
        // The word at +148 heads a singly linked list whose next pointer is at node offset 0. A
        // null head skips the walk; T0 is 2 on both paths.
        c.A1 = a.ReadU32(c.S1 + 148);
        if ((c.A1 == 0))
        {
            c.T0 = 2;
        }
        else
        {
            c.T0 = 2;
            c.T1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                // Only nodes whose byte +43 equals 2 are processed; other nodes pass unchanged.
                c.V0 = a.ReadU8(c.A1 + 43);
                if ((c.V0 != c.T0))
                {
                    c.A3 = 0;
                }
                else
                {
                    c.A3 = 0;
                    c.A2 = 0;
                    // The word at +16 is copied to +4 before the bytes at +16 are lowered, and
                    // byte +7 is then cleared. In little-endian memory, the word at +4 therefore
                    // holds the old bytes +16..+18 under a zero top byte.
                    c.V0 = a.ReadU32(c.A1 + 16);
                    c.V1 = c.A1 + 16;
                    a.WriteU32(c.A1 + 4, (uint)(c.V0));
                    a.WriteU8(c.A1 + 7, (byte)(0));
                    // For i = 0..2, byte +16+i is reduced by the byte at 0x80182720+i (0x80180000
                    // + 10016) and clamped at 0.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = a.ReadU8(c.V1);
                        c.At = 0x80180000;
                        c.At += c.A2;
                        c.V0 = a.ReadU8(c.At + 10016);
                        c.A0 -= c.V0;
                        // The difference is taken in 32 bits, so a byte below its table value
                        // shows as negative. Any result of zero or more sets A3, so A3 stays 0
                        // only if all three went negative. For example, bytes 5,0,0 against a
                        // table of 4,4,4 become 1,0,0 with A3 = 1.
                        if ((int)(c.A0) < 0)
                        {
                            c.A0 = 0;
                        }
                        else
                        {
                            c.A3 = 1;
                        }
                        a.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 += 1;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if ((c.V0 == 0))
                        {
                            break;
                        }
                        c.V1 += 1;
                    } while (true);
                    c.V1 += 1;
                    // A node is retired (+50 set to 8, +43 cleared) only if every subtraction went
                    // negative and the saved old bytes at +4 were all zero. Old bytes 0,0,0
                    // against three nonzero table bytes meet both conditions; a zero table byte
                    // sets A3 and prevents retirement.
                    if ((c.A3 == 0))
                    {
                        c.V0 = a.ReadU32(c.A1 + 4);
                        if ((c.V0 == 0))
                        {
                            a.WriteU16(c.A1 + 50, (ushort)(c.T1));
                            a.WriteU8(c.A1 + 43, (byte)(0));
                        }
                    }
                    // Byte +7 ends as 2 whether or not the node was retired.
                    a.WriteU8(c.A1 + 7, (byte)(c.T0));
                }
                // The walk follows the offset-0 pointer and stops when it is null.
                c.A1 = a.ReadU32(c.A1);
            } while ((c.A1 != 0));
        }
        // This restores RA and S0..S5 from a 64-byte frame and pops it. The method never pushed
        // that frame, so it must be present on entry.
        c.RA = a.ReadU32(c.SP + 56);
        c.S5 = a.ReadU32(c.SP + 52);
        c.S4 = a.ReadU32(c.SP + 48);
        c.S3 = a.ReadU32(c.SP + 44);
        c.S2 = a.ReadU32(c.SP + 40);
        c.S1 = a.ReadU32(c.SP + 36);
        c.S0 = a.ReadU32(c.SP + 32);
        c.SP += 64;
    }

    /// <summary>
    /// Turns the record toward the side that GetSideToPlayer_are reports, then runs the same tail
    /// as func_801CD660. SetStep_are receives +140 sign-extended, and the new facing flag is stored
    /// at +20 before that call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CD6A0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.RA = 0x801CD6A8;
        GetSideToPlayer_are(c, m);
        // Only bit 0 of the side value is used, inverted, so 0 becomes 1 and 1 becomes 0.
        c.V0 = c.V0 & 1;
        c.V1 = a.ReadU16(c.S1 + 20);
        c.A3 = c.V0 ^ 1;
        // Negating +30 whenever +20 changes keeps the angle the tail uses the same, provided +20
        // held 0 or 1. For example, +30 = 256 with +20 = 0 gives 256; after a flip, +30 = -256
        // with +20 = 1 is negated back to 256.
        if ((c.A3 != c.V1))
        {
            c.V0 = a.ReadU16(c.S1 + 30);
            c.V0 = 0 - c.V0;
            a.WriteU16(c.S1 + 30, (ushort)(c.V0));
        }
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 140);
        a.WriteU16(c.S1 + 20, (ushort)(c.A3));
        c.RA = 0x801CD6D8;
        SetStep_are(c, m);
        // From here on, the steps match the tail of func_801CD660: animate, place three records
        // while bit 0x100 of +52 is clear, then walk the list at +148.
        c.A0 = 0x80180000;
        c.A0 += 9984;
        c.A1 = c.S1;
        c.RA = 0x801CDA60;
        AnimateEntity_are(c, m);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 &= 0x100;
        if ((c.V0 == 0))
        {
            c.S0 = a.ReadU16(c.S1 + 30);
            c.S5 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V0 = a.ReadU16(c.S1 + 20);
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 6);
            if ((c.V0 != 0))
            {
                c.S0 = 0 - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CDAA0;
            rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0 - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 0x801CDABC;
            rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.S0 = 1;
            // As before, A1 targets +6 and A1-4 targets +2 of each of the next three records, at
            // 188-byte steps.
            c.A1 = c.S1 + 194;
            c.A0 = c.S3;
            c.V1 = c.S4;
            do
            {
                Interrupts.Poll(c, m);
                if ((int)(c.V1) >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                a.WriteU16(c.A1 - 4, (ushort)(c.V0));
                if ((int)(c.A0) >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                a.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 += c.S3;
                c.V1 += c.S4;
                c.S0 += 1;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if ((c.V0 == 0))
                {
                    break;
                }
                c.A1 += 188;
            } while (true);
            c.A1 += 188;
        }
        c.A1 = a.ReadU32(c.S1 + 148);
        if ((c.A1 == 0))
        {
            c.T0 = 2;
        }
        else
        {
            c.T0 = 2;
            c.T1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                // A node is processed only when +43 is 2; it is retired only if all three byte
                // subtractions go negative and its old bytes were zero.
                c.V0 = a.ReadU8(c.A1 + 43);
                if ((c.V0 != c.T0))
                {
                    c.A3 = 0;
                }
                else
                {
                    c.A3 = 0;
                    c.A2 = 0;
                    c.V0 = a.ReadU32(c.A1 + 16);
                    c.V1 = c.A1 + 16;
                    a.WriteU32(c.A1 + 4, (uint)(c.V0));
                    a.WriteU8(c.A1 + 7, (byte)(0));
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = a.ReadU8(c.V1);
                        c.At = 0x80180000;
                        c.At += c.A2;
                        c.V0 = a.ReadU8(c.At + 10016);
                        c.A0 -= c.V0;
                        if ((int)(c.A0) < 0)
                        {
                            c.A0 = 0;
                        }
                        else
                        {
                            c.A3 = 1;
                        }
                        a.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 += 1;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if ((c.V0 == 0))
                        {
                            break;
                        }
                        c.V1 += 1;
                    } while (true);
                    c.V1 += 1;
                    if ((c.A3 == 0))
                    {
                        c.V0 = a.ReadU32(c.A1 + 4);
                        if ((c.V0 == 0))
                        {
                            a.WriteU16(c.A1 + 50, (ushort)(c.T1));
                            a.WriteU8(c.A1 + 43, (byte)(0));
                        }
                    }
                    a.WriteU8(c.A1 + 7, (byte)(c.T0));
                }
                c.A1 = a.ReadU32(c.A1);
            } while ((c.A1 != 0));
        }
        // This restores the seven registers from the 64-byte frame that was in place on entry.
        c.RA = a.ReadU32(c.SP + 56);
        c.S5 = a.ReadU32(c.SP + 52);
        c.S4 = a.ReadU32(c.SP + 48);
        c.S3 = a.ReadU32(c.SP + 44);
        c.S2 = a.ReadU32(c.SP + 40);
        c.S1 = a.ReadU32(c.SP + 36);
        c.S0 = a.ReadU32(c.SP + 32);
        c.SP += 64;
    }

    /// <summary>
    /// Bumps the 16-bit counter at +46 (wrapping at 0xFFFF) and then runs the shared tail. It does
    /// the same work as the zero-difference path of func_801CD660, without needing S3 or V0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CD918(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = a.ReadU16(c.S1 + 46);
        c.V0 += 1;
        a.WriteU16(c.S1 + 46, (ushort)(c.V0));
        c.A0 = 0x80180000;
        c.A0 += 9984;
        c.A1 = c.S1;
        c.RA = 0x801CDA60;
        AnimateEntity_are(c, m);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 &= 0x100;
        // The placement block runs only when bit 0x100 of +52 is clear after animation; the list
        // pass at +148 runs either way.
        if ((c.V0 == 0))
        {
            c.S0 = a.ReadU16(c.S1 + 30);
            c.S5 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V0 = a.ReadU16(c.S1 + 20);
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 6);
            if ((c.V0 != 0))
            {
                c.S0 = 0 - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CDAA0;
            rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0 - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 0x801CDABC;
            rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.S0 = 1;
            c.A1 = c.S1 + 194;
            c.A0 = c.S3;
            c.V1 = c.S4;
            do
            {
                Interrupts.Poll(c, m);
                if ((int)(c.V1) >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                a.WriteU16(c.A1 - 4, (ushort)(c.V0));
                if ((int)(c.A0) >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                a.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 += c.S3;
                c.V1 += c.S4;
                c.S0 += 1;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if ((c.V0 == 0))
                {
                    break;
                }
                c.A1 += 188;
            } while (true);
            c.A1 += 188;
        }
        c.A1 = a.ReadU32(c.S1 + 148);
        if ((c.A1 == 0))
        {
            c.T0 = 2;
        }
        else
        {
            c.T0 = 2;
            c.T1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A1 + 43);
                if ((c.V0 != c.T0))
                {
                    c.A3 = 0;
                }
                else
                {
                    c.A3 = 0;
                    c.A2 = 0;
                    c.V0 = a.ReadU32(c.A1 + 16);
                    c.V1 = c.A1 + 16;
                    a.WriteU32(c.A1 + 4, (uint)(c.V0));
                    a.WriteU8(c.A1 + 7, (byte)(0));
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = a.ReadU8(c.V1);
                        c.At = 0x80180000;
                        c.At += c.A2;
                        c.V0 = a.ReadU8(c.At + 10016);
                        c.A0 -= c.V0;
                        if ((int)(c.A0) < 0)
                        {
                            c.A0 = 0;
                        }
                        else
                        {
                            c.A3 = 1;
                        }
                        a.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 += 1;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if ((c.V0 == 0))
                        {
                            break;
                        }
                        c.V1 += 1;
                    } while (true);
                    c.V1 += 1;
                    if ((c.A3 == 0))
                    {
                        c.V0 = a.ReadU32(c.A1 + 4);
                        if ((c.V0 == 0))
                        {
                            a.WriteU16(c.A1 + 50, (ushort)(c.T1));
                            a.WriteU8(c.A1 + 43, (byte)(0));
                        }
                    }
                    a.WriteU8(c.A1 + 7, (byte)(c.T0));
                }
                c.A1 = a.ReadU32(c.A1);
            } while ((c.A1 != 0));
        }
        c.RA = a.ReadU32(c.SP + 56);
        c.S5 = a.ReadU32(c.SP + 52);
        c.S4 = a.ReadU32(c.SP + 48);
        c.S3 = a.ReadU32(c.SP + 44);
        c.S2 = a.ReadU32(c.SP + 40);
        c.S1 = a.ReadU32(c.SP + 36);
        c.S0 = a.ReadU32(c.SP + 32);
        c.SP += 64;
    }

    /// <summary>
    /// Starts straight at the shared tail, so on entry it needs only S1 and the 64-byte frame at
    /// SP.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CDA50(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.A0 = 0x80180000;
        c.A0 += 9984;
        c.A1 = c.S1;
        c.RA = 0x801CDA60;
        AnimateEntity_are(c, m);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 &= 0x100;
        if ((c.V0 == 0))
        {
            c.S0 = a.ReadU16(c.S1 + 30);
            c.S5 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V0 = a.ReadU16(c.S1 + 20);
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 6);
            if ((c.V0 != 0))
            {
                c.S0 = 0 - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CDAA0;
            rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0 - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 0x801CDABC;
            rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.S0 = 1;
            c.A1 = c.S1 + 194;
            c.A0 = c.S3;
            c.V1 = c.S4;
            do
            {
                Interrupts.Poll(c, m);
                if ((int)(c.V1) >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                a.WriteU16(c.A1 - 4, (ushort)(c.V0));
                if ((int)(c.A0) >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                a.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 += c.S3;
                c.V1 += c.S4;
                c.S0 += 1;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if ((c.V0 == 0))
                {
                    break;
                }
                c.A1 += 188;
            } while (true);
            c.A1 += 188;
        }
        // Nodes hanging off +148 have their three bytes at +16 lowered by the table at 0x80182720
        // on every call while +43 stays 2.
        c.A1 = a.ReadU32(c.S1 + 148);
        if ((c.A1 == 0))
        {
            c.T0 = 2;
        }
        else
        {
            c.T0 = 2;
            c.T1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A1 + 43);
                if ((c.V0 != c.T0))
                {
                    c.A3 = 0;
                }
                else
                {
                    c.A3 = 0;
                    c.A2 = 0;
                    c.V0 = a.ReadU32(c.A1 + 16);
                    c.V1 = c.A1 + 16;
                    a.WriteU32(c.A1 + 4, (uint)(c.V0));
                    a.WriteU8(c.A1 + 7, (byte)(0));
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = a.ReadU8(c.V1);
                        c.At = 0x80180000;
                        c.At += c.A2;
                        c.V0 = a.ReadU8(c.At + 10016);
                        c.A0 -= c.V0;
                        if ((int)(c.A0) < 0)
                        {
                            c.A0 = 0;
                        }
                        else
                        {
                            c.A3 = 1;
                        }
                        a.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 += 1;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if ((c.V0 == 0))
                        {
                            break;
                        }
                        c.V1 += 1;
                    } while (true);
                    c.V1 += 1;
                    if ((c.A3 == 0))
                    {
                        c.V0 = a.ReadU32(c.A1 + 4);
                        if ((c.V0 == 0))
                        {
                            a.WriteU16(c.A1 + 50, (ushort)(c.T1));
                            a.WriteU8(c.A1 + 43, (byte)(0));
                        }
                    }
                    a.WriteU8(c.A1 + 7, (byte)(c.T0));
                }
                c.A1 = a.ReadU32(c.A1);
            } while ((c.A1 != 0));
        }
        c.RA = a.ReadU32(c.SP + 56);
        c.S5 = a.ReadU32(c.SP + 52);
        c.S4 = a.ReadU32(c.SP + 48);
        c.S3 = a.ReadU32(c.SP + 44);
        c.S2 = a.ReadU32(c.SP + 40);
        c.S1 = a.ReadU32(c.SP + 36);
        c.S0 = a.ReadU32(c.SP + 32);
        c.SP += 64;
    }

    /// <summary>
    /// Only restores RA and S0..S5 from the 64-byte frame at SP and pops it, which is the same exit
    /// every update method above ends with.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CDBD0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.RA = a.ReadU32(c.SP + 56);
        c.S5 = a.ReadU32(c.SP + 52);
        c.S4 = a.ReadU32(c.SP + 48);
        c.S3 = a.ReadU32(c.SP + 44);
        c.S2 = a.ReadU32(c.SP + 40);
        c.S1 = a.ReadU32(c.SP + 36);
        c.S0 = a.ReadU32(c.SP + 32);
        c.SP += 64;
    }

    /// <summary>
    /// Works on the record passed in A0, which is kept in S0 after S0 and RA are saved in a 24-byte
    /// frame. A zero at +44 triggers one-time setup, and every call then rebuilds +64 from the base
    /// at +164 before checking for a partner record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityHuntingGirlAttack_are(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, (uint)(c.S0));
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, (uint)(c.RA));
        c.V0 = a.ReadU16(c.S0 + 44);
        // Setup calls InitializeEntity_are with A0 = 0x80180BE8. The +64 value left by that call
        // is then sign-extended and saved as a word at +164, bytes +70 and +71 are set to 2, and
        // +60 is set to 1.
        if ((c.V0 == 0))
        {
            c.A0 = 0x80180000;
            c.A0 += 3048;
            c.RA = 0x801CDC28;
            InitializeEntity_are(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 64);
            c.V0 = 2;
            a.WriteU8(c.S0 + 71, (byte)(c.V0));
            a.WriteU8(c.S0 + 70, (byte)(c.V0));
            c.V0 = 1;
            a.WriteU16(c.S0 + 60, (ushort)(c.V0));
            a.WriteU32(c.S0 + 164, (uint)(c.V1));
        }
        // Mask 5 tests bits 0 and 2 of the word at 0x80072F2C; if either is set, +64 becomes twice
        // the base, so 10 becomes 20. Since +164 is not changed here, the doubling does not
        // compound across calls. The 16-bit write drops overflow, so a base of 0x9000 becomes
        // 0x2000.
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 12076);
        c.V0 &= 5;
        if ((c.V0 != 0))
        {
            c.V0 = a.ReadU16(c.S0 + 164);
            c.V0 = c.V0 << 1;
        }
        else
        {
            c.V0 = a.ReadU16(c.S0 + 164);
        }
        a.WriteU16(c.S0 + 64, (ushort)(c.V0));
        // Computes 188 * +48 with shifts: ((v*3)<<4 - v)<<2 is (48v - v)*4. A +48 of 2 therefore
        // looks 376 bytes before this record.
        c.V1 = a.ReadU16(c.S0 + 48);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 4;
        c.V0 -= c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 - c.V0;
        c.V1 = a.ReadU16(c.V0 + 38);
        c.V0 = 58;
        // Any value other than 58 at +38 of that record calls DestroyEntity_are on this record; a
        // +48 of 0 makes the record check its own +38.
        if ((c.V1 != c.V0))
        {
            c.A0 = c.S0;
            c.RA = 0x801CDCAC;
            DestroyEntity_are(c, m);
        }
        // This restores S0 and RA and pops the 24-byte frame pushed at entry.
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Writes the step in A0 to +44 of the record whose address is the word at 0x8006C3B8
    /// (0x80070000 - 15432), after clearing bytes +124 and +126 and halfwords +80 and +82. The
    /// pointer is reloaded from that global before the +126 write and again before the +44 write.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ParanthropusSetStep(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 15432);
        a.WriteU8(c.V0 + 124, (byte)(0));
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 15432);
        a.WriteU16(c.V0 + 80, (ushort)(0));
        a.WriteU16(c.V0 + 82, (ushort)(0));
        a.WriteU8(c.V1 + 126, (byte)(0));
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 15432);
        // Only the low 16 bits of A0 are stored. +44 is the same offset that
        // EntityHuntingGirlAttack_are treats as zero before setup on its own record.
        a.WriteU16(c.V0 + 44, (ushort)(c.A0));
    }
}
