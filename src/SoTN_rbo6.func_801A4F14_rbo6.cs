/*
 * Drives one entity, whose base address arrives in A0 and is kept in S2, through a state chosen by
 * the halfword at +44. State 0 rolls several values by reducing repeated call results modulo
 * derived divisors, obtains a record index through an indirect call, and fills seven 52-byte
 * records linked by their first word. State 1 adds the word at +144 to the word at +12. Every path
 * that keeps the entity then shifts a six-slot halfword history at +156..+166 and rewrites the
 * coordinate halfwords of those seven records from it. The entity is destroyed when no record
 * index is obtained or when the final lower coordinate falls below 16.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static unsafe partial class SoTN_rbo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4F14_rbo6(CpuContext c, IMemory m)
        {
            PSMemory _mem = (PSMemory)m;
            // Reserves a 32-byte frame and saves S0–S2 and RA, which the calls below may
            // overwrite; every exit passes through L_801A5400, which restores them.
            c.SP = c.SP - 32;
            _mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            _mem.WriteU32(c.SP + 28, c.RA);
            _mem.WriteU32(c.SP + 20, c.S1);
            _mem.WriteU32(c.SP + 16, c.S0);
            // Step value: 0 runs the setup below, 1 jumps to the advance at L_801A4F64, and any
            // other value skips both and only shifts the history and refreshes the records,
            // starting from slot +166.
            c.V1 = _mem.ReadU16(c.S2 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    goto L_801A4F64;
                }
                c.A1 = c.S2 + 166;
                goto L_801A5070;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1248;
            c.RA = 2149207900u;
            RBO6_InitializeEntity(c, m);
            _mem.WriteU16(c.S2 + 86, (ushort)(0));
            c.RA = 2149207908u;
            // The routine at this address is called four times; each result in V0 is reduced
            // modulo a divisor derived from the word at 0x80180914 (called N here), and only the
            // remainder in HI is kept.
            Dispatcher.Call(c, m, 2149209276u);
            c.V1 = 2149056512u;
            c.V1 = _mem.ReadU32(c.V1 + 2324);
            // Emulates signed division: LO gets the quotient and HI the remainder, INT_MIN / -1 is
            // pinned to LO=INT_MIN and HI=0, and a zero divisor or that overflow pair calls
            // Bios.Break; the later three divisions repeat this pattern.
            if (c.V1 != 0u) { if (c.V0 == 2147483648u && c.V1 == 4294967295u) { c.LO = 2147483648u; c.HI = 0u; } else { c.LO = (uint)((int)c.V0 / (int)c.V1); c.HI = (uint)((int)c.V0 % (int)c.V1); } }
            if (c.V1 == 0u){Bios.Break(c, m);}
            c.At = 4294967295u;
            if (c.V1 != c.At)
            {
                c.At = 2147483648u;
            }
            else
            {
                c.At = 2147483648u;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            // S0 holds the remainder r1, which is in 0..N-1 when both operands are non-negative;
            // the byte at +70 becomes r1+2, e.g. N=6 and r1=3 give 5.
            c.S0 = c.HI;
            c.S1 = c.S0 + 2;
            _mem.WriteU8(c.S2 + 70, (byte)(c.S1));
            c.RA = 2149207980u;
            Dispatcher.Call(c, m, 2149209276u);
            // The divisor r1+3 keeps the second remainder r2 in 0..r1+2 for non-negative results.
            c.V1 = c.S0 + 3;
            if (c.V1 != 0u) { if (c.V0 == 2147483648u && c.V1 == 4294967295u) { c.LO = 2147483648u; c.HI = 0u; } else { c.LO = (uint)((int)c.V0 / (int)c.V1); c.HI = (uint)((int)c.V0 % (int)c.V1); } }
            if (c.V1 == 0u){Bios.Break(c, m);}
            c.At = 4294967295u;
            if (c.V1 != c.At)
            {
                c.At = 2147483648u;
            }
            else
            {
                c.At = 2147483648u;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            // The word at +12 becomes 0xFFFE8000 - (r2 << 17), that is -98304 - 131072*r2; r2=1
            // gives -229376.
            c.V1 = c.HI;
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 32768u;
            c.V1 = c.V1 << 17;
            c.V0 = c.V0 - c.V1;
            _mem.WriteU32(c.S2 + 12, c.V0);
            c.RA = 2149208052u;
            Dispatcher.Call(c, m, 2149209276u);
            // The third remainder r3 uses S1, which is r1+2, as its divisor.
            if (c.S1 != 0u) { if (c.V0 == 2147483648u && c.S1 == 4294967295u) { c.LO = 2147483648u; c.HI = 0u; } else { c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1); } }
            if (c.S1 == 0u){Bios.Break(c, m);}
            c.At = 4294967295u;
            if (c.S1 != c.At)
            {
                c.At = 2147483648u;
            }
            else
            {
                c.At = 2147483648u;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            // The word at +144 becomes -4096 - 12288*r3, since the shifts compute (3*r3) << 12;
            // r3=2 gives -28672.
            c.A0 = c.HI;
            c.V0 = 4294963200u;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 12;
            c.V0 = c.V0 - c.V1;
            _mem.WriteU32(c.S2 + 144, c.V0);
            c.RA = 2149208124u;
            Dispatcher.Call(c, m, 2149209276u);
            // S0 becomes r1+1; it serves as the fourth divisor and again below in the comparison
            // against half of N.
            c.S0 = c.S0 + 1;
            if (c.S0 != 0u) { if (c.V0 == 2147483648u && c.S0 == 4294967295u) { c.LO = 2147483648u; c.HI = 0u; } else { c.LO = (uint)((int)c.V0 / (int)c.S0); c.HI = (uint)((int)c.V0 % (int)c.S0); } }
            if (c.S0 == 0u){Bios.Break(c, m);}
            c.At = 4294967295u;
            if (c.S0 != c.At)
            {
                c.At = 2147483648u;
            }
            else
            {
                c.At = 2147483648u;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            // The byte at +108 becomes r4*8 + 32, so r4=3 gives 56; the records copy this byte
            // into their bytes +4..+6.
            c.V1 = c.HI;
            c.V1 = c.V1 << 3;
            c.V1 = c.V1 + 32;
            _mem.WriteU8(c.S2 + 108, (byte)(c.V1));
            // Halves N with rounding toward zero by adding its sign bit before the arithmetic
            // shift: N=9 gives 4 and N=-5 gives -2.
            c.V0 = 2149056512u;
            c.V0 = _mem.ReadU32(c.V0 + 2324);
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            // The halfword at +36 becomes 84 when r1+1 < N/2 (signed) and 144 otherwise; with
            // N=10, r1=3 picks 84 and r1=4 picks 144.
            c.S0 = (uint)(((int)(c.S0) < (int)(c.V0)) ? 1 : 0);
            if (c.S0 != 0)
            {
                c.V0 = 84;
            }
            else
            {
                c.V0 = 84;
                c.V0 = 144;
            }
            _mem.WriteU16(c.S2 + 36, (ushort)(c.V0));
            // Calls through the function pointer stored at 0x8003C7B8 with A0=4 and A1=7, then
            // sign-extends the low 16 bits of the result into an index.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32(c.V0 - 14408);
            c.A1 = 7u;
            c.RA = 2149208256u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // An index of -1 sends control to L_801A5214, which destroys the entity before any
            // record is written.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_801A5214;
            }
            // The record address is 0x80086FEC + 52*index, since the shifts build 13*index and
            // then multiply by 4; index 2 gives 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.T0 = c.V0 + c.V1;
            c.A2 = 0u;
            c.T4 = 26u;
            c.T3 = 748u;
            c.T1 = 64u;
            c.A3 = 224u;
            // Stores the index at +100 and record 1's address at +124, and sets bit 23 (0x800000)
            // of the word at +52.
            c.V0 = _mem.ReadU32(c.S2 + 52);
            c.V1 = 8388608u;
            _mem.WriteU32(c.S2 + 100, c.A0);
            _mem.WriteU32(c.S2 + 124, c.T0);
            c.V0 = c.V0 | c.V1;
            _mem.WriteU32(c.S2 + 52, c.V0);
            c.V0 = 26u;
            _mem.WriteU16(c.T0 + 26, (ushort)(c.V0));
            c.V0 = 748u;
            _mem.WriteU16(c.T0 + 14, (ushort)(c.V0));
            c.V0 = 64u;
            _mem.WriteU8(c.T0 + 48, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 24, (byte)(c.V0));
            c.V0 = 192u;
            _mem.WriteU8(c.T0 + 25, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 13, (byte)(c.V0));
            c.V0 = 224u;
            _mem.WriteU8(c.T0 + 36, (byte)(0));
            _mem.WriteU8(c.T0 + 12, (byte)(0));
            _mem.WriteU8(c.T0 + 49, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 37, (byte)(c.V0));
            // The word at +4 is read back after its low three bytes are set to the +108 byte, so
            // +16, +28 and +40 all receive that same word.
            c.V0 = _mem.ReadU8(c.S2 + 108);
            c.A1 = 226u;
            _mem.WriteU8(c.T0 + 6, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 5, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 4, (byte)(c.V0));
            c.V0 = _mem.ReadU32(c.T0 + 4);
            c.V1 = _mem.ReadU32(c.T0 + 4);
            c.A0 = _mem.ReadU32(c.T0 + 4);
            c.T2 = 55u;
            _mem.WriteU32(c.T0 + 16, c.V0);
            _mem.WriteU32(c.T0 + 28, c.V1);
            _mem.WriteU32(c.T0 + 40, c.A0);
            c.V1 = _mem.ReadU16(c.S2 + 36);
            c.V0 = 55u;
            _mem.WriteU16(c.T0 + 50, (ushort)(c.V0));
            _mem.WriteU16(c.T0 + 38, (ushort)(c.V1));
            // Records are linked through their first word, and each such load moves to the next
            // record in the chain.
            c.T0 = _mem.ReadU32(c.T0);
            // Fills records 2–5 with the same layout, except that bytes +13/+25 hold 224 and
            // +37/+49 hold 226. A2 counts 1..4, so the body runs exactly four times.
            while (true)
            {
                // Gives the runtime a chance to service pending interrupts on each pass, as the
                // other loops here also do.
                Interrupts.Poll(c, m);
                _mem.WriteU16(c.T0 + 26, (ushort)(c.T4));
                _mem.WriteU16(c.T0 + 14, (ushort)(c.T3));
                _mem.WriteU8(c.T0 + 36, (byte)(0));
                _mem.WriteU8(c.T0 + 12, (byte)(0));
                _mem.WriteU8(c.T0 + 48, (byte)(c.T1));
                _mem.WriteU8(c.T0 + 24, (byte)(c.T1));
                _mem.WriteU8(c.T0 + 25, (byte)(c.A3));
                _mem.WriteU8(c.T0 + 13, (byte)(c.A3));
                _mem.WriteU8(c.T0 + 49, (byte)(c.A1));
                _mem.WriteU8(c.T0 + 37, (byte)(c.A1));
                c.V0 = _mem.ReadU8(c.S2 + 108);
                _mem.WriteU8(c.T0 + 6, (byte)(c.V0));
                _mem.WriteU8(c.T0 + 5, (byte)(c.V0));
                _mem.WriteU8(c.T0 + 4, (byte)(c.V0));
                c.V0 = _mem.ReadU32(c.T0 + 4);
                c.V1 = _mem.ReadU32(c.T0 + 4);
                c.A0 = _mem.ReadU32(c.T0 + 4);
                _mem.WriteU32(c.T0 + 16, c.V0);
                _mem.WriteU32(c.T0 + 28, c.V1);
                _mem.WriteU32(c.T0 + 40, c.A0);
                // The +36 halfword is re-read on every pass, so each of these records gets that
                // value plus 1, not an accumulating count.
                c.V0 = _mem.ReadU16(c.S2 + 36);
                c.A2 = c.A2 + 1;
                _mem.WriteU16(c.T0 + 50, (ushort)(c.T2));
                c.V0 = c.V0 + 1;
                _mem.WriteU16(c.T0 + 38, (ushort)(c.V0));
                c.V0 = (uint)(((int)(c.A2) < 4) ? 1 : 0);
                c.T0 = _mem.ReadU32(c.T0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = 64u;
            }
            // Record 6 repeats the layout, but with 255 in bytes +37/+49 and 55 in +50.
            c.V0 = 64u;
            c.A3 = 26u;
            c.A2 = 748u;
            _mem.WriteU8(c.T0 + 48, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 24, (byte)(c.V0));
            c.V0 = 224u;
            c.A1 = 255u;
            _mem.WriteU16(c.T0 + 26, (ushort)(c.A3));
            _mem.WriteU16(c.T0 + 14, (ushort)(c.A2));
            _mem.WriteU8(c.T0 + 36, (byte)(0));
            _mem.WriteU8(c.T0 + 12, (byte)(0));
            _mem.WriteU8(c.T0 + 25, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 13, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 49, (byte)(c.A1));
            _mem.WriteU8(c.T0 + 37, (byte)(c.A1));
            c.V0 = _mem.ReadU8(c.S2 + 108);
            _mem.WriteU8(c.T0 + 6, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 5, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 4, (byte)(c.V0));
            c.V0 = _mem.ReadU32(c.T0 + 4);
            c.V1 = _mem.ReadU32(c.T0 + 4);
            c.A0 = _mem.ReadU32(c.T0 + 4);
            _mem.WriteU32(c.T0 + 16, c.V0);
            _mem.WriteU32(c.T0 + 28, c.V1);
            _mem.WriteU32(c.T0 + 40, c.A0);
            c.V1 = _mem.ReadU16(c.S2 + 36);
            c.V0 = 55u;
            _mem.WriteU16(c.T0 + 50, (ushort)(c.V0));
            _mem.WriteU16(c.T0 + 38, (ushort)(c.V1));
            // Record 7's address is kept at +132 so the update code can reach it directly. It uses
            // 63 and 192 in its paired bytes, the +108 byte plus 32 in bytes +4..+6 (56 becomes
            // 88), and 119 in +50.
            c.T0 = _mem.ReadU32(c.T0);
            c.V0 = 63u;
            _mem.WriteU32(c.S2 + 132, c.T0);
            _mem.WriteU8(c.T0 + 48, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 24, (byte)(c.V0));
            c.V0 = 192u;
            _mem.WriteU16(c.T0 + 26, (ushort)(c.A3));
            _mem.WriteU16(c.T0 + 14, (ushort)(c.A2));
            _mem.WriteU8(c.T0 + 36, (byte)(0));
            _mem.WriteU8(c.T0 + 12, (byte)(0));
            _mem.WriteU8(c.T0 + 25, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 13, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 49, (byte)(c.A1));
            _mem.WriteU8(c.T0 + 37, (byte)(c.A1));
            c.V0 = _mem.ReadU8(c.S2 + 108);
            c.V0 = c.V0 + 32;
            _mem.WriteU8(c.T0 + 6, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 5, (byte)(c.V0));
            _mem.WriteU8(c.T0 + 4, (byte)(c.V0));
            c.V0 = _mem.ReadU32(c.T0 + 4);
            c.V1 = _mem.ReadU32(c.T0 + 4);
            c.A0 = _mem.ReadU32(c.T0 + 4);
            _mem.WriteU32(c.T0 + 16, c.V0);
            _mem.WriteU32(c.T0 + 28, c.V1);
            _mem.WriteU32(c.T0 + 40, c.A0);
            c.V1 = _mem.ReadU16(c.S2 + 36);
            c.V0 = 119u;
            _mem.WriteU16(c.T0 + 50, (ushort)(c.V0));
            _mem.WriteU16(c.T0 + 38, (ushort)(c.V1));
            // When the byte at +70 is below 4, meaning r1 is 0 or 1, record 7's +50 is replaced
            // with 8.
            c.V0 = _mem.ReadU8(c.S2 + 70);
            c.V0 = (uint)((c.V0 < 4u) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A1 = c.S2 + 156;
            }
            else
            {
                c.A1 = c.S2 + 156;
                c.V0 = 8u;
                _mem.WriteU16(c.T0 + 50, (ushort)(c.V0));
            }
            // Seeds all six history halfwords +156..+166 with the current +6 halfword; A2 runs
            // from 5 down to -1, so six writes happen before the break.
            c.A2 = 5u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = _mem.ReadU16(c.S2 + 6);
                c.A2 = c.A2 - 1;
                _mem.WriteU16(c.A1, (ushort)(c.V0));
                if ((int)c.A2 < 0)
                {
                    break;
                }
                c.A1 = c.A1 + 2;
            }
            c.A1 = c.A1 + 2;
            // Setup then joins the shared path, which starts shifting from the top slot +166.
            c.A1 = c.S2 + 166;
            goto L_801A5070;
        L_801A4F64:
            c.RA = 2149208904u;
            // State 1: after func_801A8C88 returns, adds the word at +144 to the word at +12; e.g.
            // -229376 + -28672 gives -258048.
            func_801A8C88(c, m);
            c.V0 = _mem.ReadU32(c.S2 + 12);
            c.V1 = _mem.ReadU32(c.S2 + 144);
            c.V0 = c.V0 + c.V1;
            _mem.WriteU32(c.S2 + 12, c.V0);
            c.A1 = c.S2 + 166;
        // Shifts the history up one slot from the top down (164→166 through 156→158), dropping the
        // old +166 value. Copying in this order means no value is overwritten before it has moved.
        // After the five copies, +156 receives the current +6 halfword.
        L_801A5070:
            c.A2 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = _mem.ReadU16(c.A1 - 2);
                c.A2 = c.A2 + 1;
                _mem.WriteU16(c.A1, (ushort)(c.V0));
                c.V0 = (uint)(((int)(c.A2) < 5) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 - 2;
            }
            c.A1 = c.A1 - 2;
            c.A1 = c.S2 + 156;
            c.A2 = 0u;
            c.T5 = 53u;
            // T2 is the +70 byte (r1+2), and T1 and the +6 halfword are sign-extended. Record 1
            // gets T1-T2 and T1+T2 in +8/+20 and (+6)-T2 in +10/+22. Record 7 gets T1±2*T2 and
            // (+6)-2*T2. With T1=100, +6 holding 50 and T2=3, these are 97, 103, 47 and 94, 106,
            // 44.
            c.T2 = _mem.ReadU8(c.S2 + 70);
            c.V0 = (uint)(short)(_mem.ReadU16(c.S2 + 6));
            c.T0 = _mem.ReadU32(c.S2 + 124);
            c.T1 = (uint)(short)(_mem.ReadU16(c.S2 + 2));
            c.V1 = _mem.ReadU16(c.S2 + 6);
            c.A3 = c.V0 - c.T2;
            c.A0 = c.A3 - c.T2;
            c.V0 = c.T1 - c.T2;
            c.T4 = c.V0;
            c.V0 = c.T1 + c.T2;
            c.T3 = c.V0;
            c.V0 = c.A3;
            _mem.WriteU16(c.S2 + 156, (ushort)(c.V1));
            _mem.WriteU16(c.T0 + 22, (ushort)(c.V0));
            _mem.WriteU16(c.T0 + 10, (ushort)(c.V0));
            c.V0 = c.T2 << 1;
            c.V1 = c.T1 - c.V0;
            _mem.WriteU16(c.T0 + 8, (ushort)(c.T4));
            _mem.WriteU16(c.T0 + 20, (ushort)(c.T3));
            c.T0 = _mem.ReadU32(c.S2 + 132);
            c.V0 = c.T1 + c.V0;
            _mem.WriteU16(c.T0 + 8, (ushort)(c.V1));
            _mem.WriteU16(c.T0 + 20, (ushort)(c.V0));
            _mem.WriteU16(c.T0 + 22, (ushort)(c.A0));
            _mem.WriteU16(c.T0 + 10, (ushort)(c.A0));
            c.T0 = _mem.ReadU32(c.S2 + 124);
            // For k=0..4 the history halfword at +156+2k goes into +34/+46 of record k+1 and
            // +10/+22 of record k+2, so consecutive records share these values. Their +32/+44 and
            // +8/+20 get T1-T2 and T1+T2, and +50 gets 53. A2 stops the loop after five passes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A3 = (uint)(short)(_mem.ReadU16(c.A1));
                c.A1 = c.A1 + 2;
                _mem.WriteU16(c.T0 + 32, (ushort)(c.T4));
                _mem.WriteU16(c.T0 + 44, (ushort)(c.T3));
                _mem.WriteU16(c.T0 + 50, (ushort)(c.T5));
                c.V0 = c.A3;
                _mem.WriteU16(c.T0 + 46, (ushort)(c.V0));
                _mem.WriteU16(c.T0 + 34, (ushort)(c.V0));
                c.T0 = _mem.ReadU32(c.T0);
                c.A2 = c.A2 + 1;
                _mem.WriteU16(c.T0 + 22, (ushort)(c.V0));
                _mem.WriteU16(c.T0 + 10, (ushort)(c.V0));
                c.V0 = (uint)(((int)(c.A2) < 5) ? 1 : 0);
                _mem.WriteU16(c.T0 + 8, (ushort)(c.T4));
                if (c.V0 == 0)
                {
                    break;
                }
                _mem.WriteU16(c.T0 + 20, (ushort)(c.T3));
            }
            // Record 6's +20 is written here because the last pass breaks before writing it. Its
            // lower pair uses the +164 sample plus T2.
            _mem.WriteU16(c.T0 + 20, (ushort)(c.T3));
            c.V1 = _mem.ReadU8(c.S2 + 70);
            c.V0 = c.T1 - c.T2;
            _mem.WriteU16(c.T0 + 32, (ushort)(c.V0));
            c.V0 = c.T1 + c.T2;
            _mem.WriteU16(c.T0 + 44, (ushort)(c.V0));
            c.V0 = 53u;
            _mem.WriteU16(c.T0 + 50, (ushort)(c.V0));
            c.A3 = c.A3 + c.V1;
            c.V0 = c.A3;
            _mem.WriteU16(c.T0 + 46, (ushort)(c.V0));
            _mem.WriteU16(c.T0 + 34, (ushort)(c.V0));
            // Record 7's lower pair widens by another T2, to A3 + 2*T2 and T1±2*T2; e.g. a sample
            // of 40 with T2=3 gives A3=43 and 49.
            c.V0 = c.T2 << 1;
            c.V1 = c.T1 - c.V0;
            c.T0 = _mem.ReadU32(c.S2 + 132);
            c.V0 = c.T1 + c.V0;
            _mem.WriteU16(c.T0 + 32, (ushort)(c.V1));
            _mem.WriteU16(c.T0 + 44, (ushort)(c.V0));
            c.V0 = _mem.ReadU8(c.S2 + 70);
            c.V0 = c.V0 << 1;
            c.V0 = c.A3 + c.V0;
            _mem.WriteU16(c.T0 + 46, (ushort)(c.V0));
            _mem.WriteU16(c.T0 + 34, (ushort)(c.V0));
            // When A3 (the +164 sample plus T2) is below 16 as a signed value, control falls into
            // L_801A5214 and the entity is destroyed; otherwise it jumps to the epilogue. For
            // example, a sample of 10 with T2=3 gives 13, which destroys the entity.
            c.V0 = (uint)(((int)(c.A3) < 16) ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L_801A5400;
            }
        L_801A5214:
            c.A0 = c.S2;
            c.RA = 2149209248u;
            DestroyEntity_rbo6(c, m);
        L_801A5400:
            c.RA = _mem.ReadU32(c.SP + 28);
            c.S2 = _mem.ReadU32(c.SP + 24);
            c.S1 = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

    }
}
