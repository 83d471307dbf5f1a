/*
 * Two routines of the same shape work on a record whose address arrives in A0 and is kept in S0.
 * When the record's halfword at +44 is zero, each runs a one-time setup: it calls
 * InitializeEntity_no4, gets a 16-bit index from a function pointer held in a global, turns it
 * into the head of a chain of nodes linked by a next pointer at offset 0, and stamps fixed values
 * into every node. On every call each routine then reads two signed 16-bit globals and walks a
 * coordinate table; each entry that passes bounds tests against those globals fills the next node
 * of the chain. Consumed nodes get 4 or 0 at +50, and every node left over at the end gets 8
 * there. Both follow MIPS calling conventions: they save callee-saved registers in a frame carved
 * from SP, set RA before each call and restore everything before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Takes the record address in A0. It clips the 8-byte entries of a table, chosen by the
        /// halfword at +48, against windows built from two signed globals. It writes one node per
        /// horizontal span and splits any span that crosses a 126-column wrap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C1844(CpuContext c, IMemory m)
        {
            var ctx = (PSMemory)m;
            // The 40-byte frame holds S0 at +16, S1 at +20, S2 at +24, S3 at +28 and RA at +32.
            // Both exit paths restore them the same way.
            c.SP = c.SP - 40u;
            ctx.WriteU32((c.SP + 16u), (uint)(c.S0));
            // S0 holds the record address until the span loop reuses it for a top coordinate. Its
            // caller value is restored from the frame at exit.
            c.S0 = c.A0;
            ctx.WriteU32((c.SP + 32u), (uint)(c.RA));
            ctx.WriteU32((c.SP + 28u), (uint)(c.S3));
            ctx.WriteU32((c.SP + 24u), (uint)(c.S2));
            ctx.WriteU32((c.SP + 20u), (uint)(c.S1));
            // A zero halfword at +44 selects the one-time setup. V0 is 8 on both paths because the
            // shared code below writes it into globals.
            c.V0 = ctx.ReadU16((c.S0 + 44u));
            if (c.V0 != 0)
            {
                c.V0 = (uint)(8);
            }
            else
            {
                c.V0 = (uint)(8);
                // A0 carries the table address argument, and RA is set to the return address the
                // emulated call expects.
                c.A0 = (uint)(2149056512 + 3004);
                c.RA = (uint)(2149324928);
                InitializeEntity_no4(c, m);
                c.A0 = (uint)(4);
                c.V0 = (uint)(4);
                // These stores come after the init call, so the 0 at +84 and the 4 at +128 are
                // what later calls see.
                ctx.WriteU16((c.S0 + 84u), (ushort)(0));
                ctx.WriteU16((c.S0 + 128u), (ushort)(c.V0));
                c.V0 = (uint)(2147745792);
                // Loads a function address from a global and calls it through Dispatcher with A0 =
                // 4 and A1 = 16. The result comes back in V0.
                c.V0 = (uint)(ctx.ReadU32((c.V0 - 14408u)));
                c.A1 = (uint)(16);
                c.RA = (uint)(2149324964);
                Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the result count: shifting left then arithmetically
                // right by 16 sign-extends them, so a return of 0xFFFF becomes -1.
                c.V0 = (uint)(c.V0 << 16);
                c.A0 = (uint)(((int)c.V0) >> (int)(16));
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    c.V0 = (uint)(c.A0 << 1);
                }
                else
                {
                    // On -1 the record goes to DestroyEntity_no4 and the frame is unwound here, so
                    // none of the shared code below runs on this call.
                    c.V0 = (uint)(c.A0 << 1);
                    c.A0 = (uint)(c.S0);
                    c.RA = (uint)(2149324992);
                    DestroyEntity_no4(c, m);
                    c.RA = (uint)(ctx.ReadU32((c.SP + 32u)));
                    c.S3 = (uint)(ctx.ReadU32((c.SP + 28u)));
                    c.S2 = (uint)(ctx.ReadU32((c.SP + 24u)));
                    c.S1 = (uint)(ctx.ReadU32((c.SP + 20u)));
                    c.S0 = (uint)(ctx.ReadU32((c.SP + 16u)));
                    c.SP = c.SP + 40u;
                    return;
                }
                // Multiplies the index by 52 in steps: 2i + i = 3i, times 4 is 12i, plus i is 13i,
                // times 4 is 52i. For i = 3 the head is base + 156.
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = (uint)(2148007936 + 28652);
                c.A1 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(ctx.ReadU32((c.S0 + 52u)));
                c.V1 = (uint)(8388608);
                // Stores the index at +100 and the head address at +124. Every later call reads
                // the head back from +124.
                ctx.WriteU32((c.S0 + 100u), (uint)(c.A0));
                ctx.WriteU32((c.S0 + 124u), (uint)(c.A1));
                // Bit 23 (0x800000) is ORed into the word at +52, and the write happens on both
                // branches.
                c.V0 = (uint)(c.V0 | c.V1);
                if (c.A1 == 0)
                {
                    ctx.WriteU32((c.S0 + 52u), (uint)(c.V0));
                }
                else
                {
                    ctx.WriteU32((c.S0 + 52u), (uint)(c.V0));
                    // Every node gets the same presets: 15 at +26, 133 at +14, 24 at +38 and 8 at
                    // +50. The walk follows the next pointer at offset 0 and stops at a null link.
                    c.A2 = (uint)(15);
                    c.A0 = (uint)(133);
                    c.V1 = (uint)(24);
                    c.V0 = (uint)(8);
                    do
                    {
                        // Interrupts are polled once per pass of this and every other loop in the
                        // file.
                        Interrupts.Poll(c, m);
                        ctx.WriteU16((c.A1 + 26u), (ushort)(c.A2));
                        ctx.WriteU16((c.A1 + 14u), (ushort)(c.A0));
                        ctx.WriteU16((c.A1 + 38u), (ushort)(c.V1));
                        ctx.WriteU16((c.A1 + 50u), (ushort)(c.V0));
                        c.A1 = (uint)(ctx.ReadU32((c.A1)));
                    } while (c.A1 != 0);
                }
                c.V0 = (uint)(8);
            }
            // Writes 8, 8 and 16 into three consecutive bytes of one global block, and the same
            // three values into three consecutive bytes of another. This runs on every call,
            // whether or not setup ran.
            c.V1 = (uint)(16);
            // S1 points to two bytes read again and again in the span loop. The byte at S1 offsets
            // the column, and the byte at S1+1 offsets the row.
            c.S1 = (uint)(2149056512 + 4416);
            c.At = (uint)(2147745792);
            ctx.WriteU8((c.At - 13531u), (byte)(c.V0));
            c.At = (uint)(2147745792);
            ctx.WriteU8((c.At - 13530u), (byte)(c.V0));
            c.At = (uint)(2147745792);
            ctx.WriteU8((c.At - 13529u), (byte)(c.V1));
            c.At = (uint)(2147811328);
            ctx.WriteU8((c.At + 17177u), (byte)(c.V0));
            c.At = (uint)(2147811328);
            ctx.WriteU8((c.At + 17178u), (byte)(c.V0));
            c.At = (uint)(2147811328);
            ctx.WriteU8((c.At + 17179u), (byte)(c.V1));
            // A1 walks the chain from its head. It advances once per written span and carries over
            // between table entries, so each span takes the next unused node.
            c.A1 = (uint)(ctx.ReadU32((c.S0 + 124u)));
            // The halfword at +48 selects the table: its high byte is the entry count (T9), and
            // its low byte times 8 is the offset of the first entry, since each entry is four
            // signed halfwords. For example, 0x0305 gives 3 entries starting at base + 40.
            c.V1 = (uint)(ctx.ReadU16((c.S0 + 48u)));
            c.V0 = (uint)(ctx.ReadU8((c.S0 + 48u)));
            c.T5 = (uint)(2147942400);
            c.T5 = (uint)((short)ctx.ReadU16((c.T5 + 12434u)));
            c.T9 = (uint)(c.V1 >> 8);
            c.V0 = (uint)(c.V0 << 3);
            c.V1 = (uint)(2149056512 + 4924);
            c.T4 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(2147942400);
            c.V0 = (uint)((short)ctx.ReadU16((c.V0 + 12430u)));
            // From the two signed globals the code builds a horizontal window [T8, S3] = [G − 16,
            // G + 272], where G is the global at 12430, and a vertical window [T5, T6] = [T5, T5 +
            // 224].
            c.T6 = (uint)(c.T5 + 224);
            c.T8 = (uint)(c.V0 - 16);
            // A count of zero or less skips the table walk, so the final loop sets 8 at +50 on
            // every node.
            if (((int)(c.T9)) <= 0)
            {
                c.S3 = (uint)(c.V0 + 272);
            }
            else
            {
                c.S3 = (uint)(c.V0 + 272);
                c.S2 = (uint)(128);
                do
                {
                    Interrupts.Poll(c, m);
                    // The first two halfwords of an entry (T2, T3) are tested against the
                    // horizontal window: T3 must exceed T8 and T2 must not exceed S3. On failure
                    // T4 skips the last four bytes to stay on the next entry.
                    c.T2 = (uint)((short)ctx.ReadU16((c.T4)));
                    c.T4 = (uint)(c.T4 + 2);
                    c.T3 = (uint)((short)ctx.ReadU16((c.T4)));
                    c.V0 = (uint)(((int)(c.T8)) < ((int)(c.T3)) ? 1 : 0);
                    bool inView = false;
                    if (c.V0 == 0)
                    {
                        c.T4 = (uint)(c.T4 + 2);
                    }
                    else
                    {
                        c.T4 = (uint)(c.T4 + 2);
                        c.V0 = (uint)(((int)(c.S3)) < ((int)(c.T2)) ? 1 : 0);
                        inView = c.V0 == 0;
                    }
                    if (!inView)
                    {
                        c.T4 = (uint)(c.T4 + 4);
                    }
                    else
                    {
                        // The last two halfwords (T1, T0) must satisfy T0 > T5 and T1 <= T6, or
                        // the entry is skipped with no node used.
                        c.T1 = (uint)((short)ctx.ReadU16((c.T4)));
                        c.T4 = (uint)(c.T4 + 2);
                        c.T0 = (uint)((short)ctx.ReadU16((c.T4)));
                        c.V0 = (uint)(((int)(c.T5)) < ((int)(c.T0)) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.T4 = (uint)(c.T4 + 2);
                        }
                        else
                        {
                            c.T4 = (uint)(c.T4 + 2);
                            c.V0 = (uint)(((int)(c.T6)) < ((int)(c.T1)) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(((int)(c.T2)) < ((int)(c.T8)) ? 1 : 0);
                            }
                            else
                            {
                                // Clamps the horizontal span to the window: T2 is raised to T8 and
                                // T3 lowered to S3, then T3 becomes the width. With G = 100 the
                                // window is [84, 372], so an entry 50..120 gives T2 = 84 and width
                                // 36.
                                c.V0 = (uint)(((int)(c.T2)) < ((int)(c.T8)) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)(((int)(c.S3)) < ((int)(c.T3)) ? 1 : 0);
                                }
                                else
                                {
                                    c.V0 = (uint)(((int)(c.S3)) < ((int)(c.T3)) ? 1 : 0);
                                    c.T2 = (uint)(c.T8);
                                }
                                if (c.V0 == 0)
                                {
                                    c.A0 = (uint)(c.T8);
                                }
                                else
                                {
                                    c.A0 = (uint)(c.T8);
                                    c.T3 = (uint)(c.S3);
                                }
                                c.T3 = (uint)(c.T3 - c.T2);
                                // T2 becomes (T2 − 16) − T8, which equals T2 − G. So 84 with G =
                                // 100 gives −16.
                                c.V0 = (uint)(c.T2 - 16);
                                // A0 becomes T8 / 4, truncated toward zero: adding 3 before the
                                // arithmetic shift makes negatives round like C division, so −10
                                // gives −2, not −3.
                                if (((int)(c.A0)) >= 0)
                                {
                                    c.T2 = (uint)(c.V0 - c.T8);
                                }
                                else
                                {
                                    c.T2 = (uint)(c.V0 - c.T8);
                                    c.A0 = (uint)(c.A0 + 3);
                                }
                                // 0x82082083 with multiply-high, add, shift by 6 and sign
                                // correction gives A0 / 126, truncated. Subtracting 126 ×
                                // quotient, built as (q·64 − q)·2, leaves A3 = A0 mod 126 with
                                // A0's sign. For example, A0 = 300 gives quotient 2 and A3 = 48.
                                c.V0 = (uint)(2181562368);
                                c.V0 = (uint)(c.V0 | 8323);
                                c.A0 = (uint)(((int)(c.A0)) >> (int)(2));
                                c.A0 = (uint)(c.A0 + c.T2);
                                long product = (long)(int)c.A0 * (int)c.V0;
                                c.LO = (uint)(product & 0xFFFFFFFF);
                                c.HI = (uint)((product >> 32) & 0xFFFFFFFF);
                                c.V1 = (uint)(((int)(c.A0)) >> (int)(31));
                                c.V0 = (uint)(c.HI);
                                c.V0 = (uint)(c.V0 + c.A0);
                                c.V0 = (uint)(((int)(c.V0)) >> (int)(6));
                                c.A3 = (uint)(c.V0 - c.V1);
                                c.V0 = (uint)(c.A3 << 6);
                                c.V0 = (uint)(c.V0 - c.A3);
                                c.V0 = (uint)(c.V0 << 1);
                                c.A3 = (uint)(c.A0 - c.V0);
                                // Vertical clamp: T1 is raised to T5 if smaller, and T0 is lowered
                                // to T6 if larger.
                                c.V0 = (uint)(((int)(c.T1)) < ((int)(c.T5)) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)(((int)(c.T6)) < ((int)(c.T0)) ? 1 : 0);
                                }
                                else
                                {
                                    c.V0 = (uint)(((int)(c.T6)) < ((int)(c.T0)) ? 1 : 0);
                                    c.T1 = (uint)(c.T5);
                                }
                                if (c.V0 == 0)
                                {
                                    c.A0 = (uint)(c.T5);
                                }
                                else
                                {
                                    c.A0 = (uint)(c.T5);
                                    c.T0 = (uint)(c.T6);
                                }
                                // A0 becomes T5 / 4 with the same round-toward-zero rule, and A2 =
                                // 88 − A0 serves as a lower limit for the relative top.
                                if (((int)(c.T5)) >= 0)
                                {
                                    c.V0 = (uint)(88);
                                }
                                else
                                {
                                    c.V0 = (uint)(88);
                                    c.A0 = (uint)(c.T5 + 3);
                                }
                                c.A0 = (uint)(((int)(c.A0)) >> (int)(2));
                                c.A2 = (uint)(c.V0 - c.A0);
                                // T6 becomes T5 + 294 and from here bounds the coordinates made
                                // relative to T5.
                                c.T6 = (uint)(c.T6 + 70);
                                // T0 and T1 are made relative to T5. The entry is written only if
                                // the relative bottom T0 exceeds A2 and the relative top T1 is at
                                // most T6.
                                c.T0 = (uint)(c.T0 - c.T5);
                                c.V0 = (uint)(((int)(c.A2)) < ((int)(c.T0)) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.T1 = (uint)(c.T1 - c.T5);
                                }
                                else
                                {
                                    c.T1 = (uint)(c.T1 - c.T5);
                                    c.V0 = (uint)(((int)(c.T6)) < ((int)(c.T1)) ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        // T1 is raised to A2 if smaller and T0 lowered to T6 if
                                        // larger. T0 then becomes the height T0 − T1.
                                        c.V0 = (uint)(((int)(c.T1)) < ((int)(c.A2)) ? 1 : 0);
                                    }
                                    else
                                    {
                                        c.V0 = (uint)(((int)(c.T1)) < ((int)(c.A2)) ? 1 : 0);
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = (uint)(((int)(c.T6)) < ((int)(c.T0)) ? 1 : 0);
                                        }
                                        else
                                        {
                                            c.V0 = (uint)(((int)(c.T6)) < ((int)(c.T0)) ? 1 : 0);
                                            c.T1 = (uint)(c.A2);
                                        }
                                        if (c.V0 == 0)
                                        {
                                            c.A0 = (uint)(c.A0 - 88);
                                        }
                                        else
                                        {
                                            c.A0 = (uint)(c.A0 - 88);
                                            c.T0 = (uint)(c.T6);
                                        }
                                        c.T0 = (uint)(c.T0 - c.T1);
                                        // 0xEA0EA0EB with the same multiply-high, add and
                                        // shift-by-6 pattern gives A0 / 70, truncated, where A0 =
                                        // T5/4 − 88 + T1. Subtracting 70 × quotient, built as
                                        // ((q·8 + q)·4 − q)·2, leaves A0 mod 70. For example, A0 =
                                        // 150 gives 10.
                                        c.V0 = (uint)(3926786048 + 41195);
                                        c.A0 = (uint)(c.A0 + c.T1);
                                        long quotient = (long)(int)c.A0 * (int)c.V0;
                                        c.LO = (uint)(quotient & 0xFFFFFFFF);
                                        c.HI = (uint)((quotient >> 32) & 0xFFFFFFFF);
                                        // S0 now holds the clamped relative top for the node
                                        // writes. The record address is not used again before the
                                        // restore.
                                        c.S0 = (uint)(c.T1);
                                        c.V0 = (uint)(ctx.ReadU8((c.S1)));
                                        c.V1 = (uint)(((int)(c.A0)) >> (int)(31));
                                        c.A3 = (uint)(c.A3 + c.V0);
                                        c.V0 = (uint)(c.HI);
                                        c.V0 = (uint)(c.V0 + c.A0);
                                        c.V0 = (uint)(((int)(c.V0)) >> (int)(6));
                                        c.A2 = (uint)(c.V0 - c.V1);
                                        c.V0 = (uint)(c.A2 << 3);
                                        c.V0 = (uint)(c.V0 + c.A2);
                                        c.V0 = (uint)(c.V0 << 2);
                                        c.V0 = (uint)(c.V0 - c.A2);
                                        c.V0 = (uint)(c.V0 << 1);
                                        c.V1 = (uint)(ctx.ReadU8((c.S1 + 1u)));
                                        c.A2 = (uint)(c.A0 - c.V0);
                                        c.A2 = (uint)(c.A2 + c.V1);
                                        // T7 keeps the row start: the remainder plus the byte at
                                        // S1+1. A2 and T1 do not change inside the span loop, so
                                        // every span of one entry shares the same vertical values.
                                        c.T7 = (uint)(c.A2);
                                        c.V0 = (uint)(c.A3);
                                        // Splits the width into spans that stop where the column
                                        // would pass 126 past the S1 byte b. The first span starts
                                        // at A3 with length min(T3, 126 − (A3 − b)), and later
                                        // spans start at b. With b = 0, A3 = 100 and width 60,
                                        // this gives spans of 26 and 34.
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // The span's start column goes to +36 and +12, and
                                            // start plus length goes to +48 and +24.
                                            ctx.WriteU8((c.A1 + 36u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 12u), (byte)(c.V0));
                                            c.V0 = (uint)(ctx.ReadU8((c.S1)));
                                            c.V1 = (uint)(126);
                                            c.V0 = (uint)(c.A3 - c.V0);
                                            c.A0 = (uint)(c.V1 - c.V0);
                                            c.V0 = (uint)(((int)(c.T3)) < ((int)(c.A0)) ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                c.V1 = (uint)(c.T2);
                                            }
                                            else
                                            {
                                                c.V1 = (uint)(c.T2);
                                                c.A0 = (uint)(c.T3);
                                            }
                                            c.V0 = (uint)(c.A3 + c.A0);
                                            c.T2 = (uint)(c.T2 + c.A0);
                                            ctx.WriteU8((c.A1 + 48u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 24u), (byte)(c.V0));
                                            c.V0 = (uint)(c.T2);
                                            // The old T2 is the span's start coordinate (+32, +8)
                                            // and the advanced T2 its end (+44, +20), so
                                            // consecutive spans meet exactly.
                                            ctx.WriteU16((c.A1 + 32u), (ushort)(c.V1));
                                            ctx.WriteU16((c.A1 + 8u), (ushort)(c.V1));
                                            ctx.WriteU16((c.A1 + 44u), (ushort)(c.V0));
                                            ctx.WriteU16((c.A1 + 20u), (ushort)(c.V0));
                                            c.A3 = (uint)(ctx.ReadU8((c.S1)));
                                            c.T3 = (uint)(c.T3 - c.A0);
                                            // The row start T7 goes to +25 and +13. The row end A2
                                            // + min(T0, 70 − (A2 − byte at S1+1)) goes to +49 and
                                            // +37, and the top plus that same height goes to +46
                                            // and +34.
                                            ctx.WriteU8((c.A1 + 25u), (byte)(c.T7));
                                            ctx.WriteU8((c.A1 + 13u), (byte)(c.T7));
                                            c.V1 = (uint)(ctx.ReadU8((c.S1 + 1u)));
                                            c.V0 = (uint)(70);
                                            c.V1 = (uint)(c.A2 - c.V1);
                                            c.A0 = (uint)(c.V0 - c.V1);
                                            c.V0 = (uint)(((int)(c.T0)) < ((int)(c.A0)) ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = (uint)(c.A2 + c.A0);
                                            }
                                            else
                                            {
                                                c.V0 = (uint)(c.A2 + c.A0);
                                                c.A0 = (uint)(c.T0);
                                                c.V0 = (uint)(c.A2 + c.A0);
                                            }
                                            c.V1 = (uint)(c.T1 + c.A0);
                                            ctx.WriteU8((c.A1 + 49u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 37u), (byte)(c.V0));
                                            ctx.WriteU16((c.A1 + 46u), (ushort)(c.V1));
                                            ctx.WriteU16((c.A1 + 34u), (ushort)(c.V1));
                                            c.V1 = (uint)(2147745792);
                                            c.V1 = (uint)(ctx.ReadU32((c.V1 - 13928u)));
                                            c.V0 = (uint)(4);
                                            // The relative top in S0 goes to +22 and +10, and 4
                                            // goes to +50, where the final loop puts 8 on
                                            // unconsumed nodes.
                                            ctx.WriteU16((c.A1 + 22u), (ushort)(c.S0));
                                            ctx.WriteU16((c.A1 + 10u), (ushort)(c.S0));
                                            ctx.WriteU16((c.A1 + 50u), (ushort)(c.V0));
                                            // The eight-offset byte comes from a global word: bit
                                            // 7 clear gives 0, bit 7 set with bit 6 clear gives
                                            // the low six bits, and both set gives 63 minus them.
                                            // Subtracting 128 stores (value + 128) mod 256, so low
                                            // bits 10 give 138 or 181.
                                            c.V0 = (uint)(c.V1 & 128);
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = (uint)(c.V1 & 64);
                                                c.V0 = (uint)(0);
                                            }
                                            else
                                            {
                                                c.V0 = (uint)(c.V1 & 64);
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = (uint)(63);
                                                    c.V0 = (uint)(c.V1 & 63);
                                                }
                                                else
                                                {
                                                    c.V0 = (uint)(63);
                                                    c.V1 = (uint)(c.V1 & 63);
                                                    c.V0 = (uint)(c.V0 - c.V1);
                                                }
                                            }
                                            c.V0 = (uint)(c.V0 - 128);
                                            ctx.WriteU8((c.A1 + 42u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 30u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 18u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 6u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 40u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 28u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 16u), (byte)(c.V0));
                                            ctx.WriteU8((c.A1 + 4u), (byte)(c.V0));
                                            // S2 stays 128 for the whole walk and fills the four
                                            // bytes beside those eight.
                                            ctx.WriteU8((c.A1 + 41u), (byte)(c.S2));
                                            ctx.WriteU8((c.A1 + 29u), (byte)(c.S2));
                                            ctx.WriteU8((c.A1 + 17u), (byte)(c.S2));
                                            ctx.WriteU8((c.A1 + 5u), (byte)(c.S2));
                                            // Each span takes one node. The loop ends when the
                                            // remaining width T3 reaches zero; otherwise the next
                                            // span starts at column A3, the byte at S1.
                                            c.A1 = (uint)(ctx.ReadU32((c.A1)));
                                            if (c.T3 == 0)
                                            {
                                                break;
                                            }
                                            c.V0 = (uint)(c.A3);
                                        }
                                        c.V0 = (uint)(c.A3);
                                    }
                                }
                            }
                        }
                    }
                    // One entry is finished, and the count from the high byte of +48 goes down by
                    // one.
                    c.T9 = (uint)(c.T9 - 1);
                } while (((int)(c.T9)) > 0);
            }
            // Every node from A1 to the end of the chain, meaning each one not consumed this call,
            // gets 8 at +50.
            if (c.A1 == 0)
            {
                c.V0 = (uint)(8);
            }
            else
            {
                c.V0 = (uint)(8);
                do
                {
                    Interrupts.Poll(c, m);
                    ctx.WriteU16((c.A1 + 50u), (ushort)(c.V0));
                    c.A1 = (uint)(ctx.ReadU32((c.A1)));
                } while (c.A1 != 0);
            }
            // Restores the saved registers and releases the 40-byte frame.
            c.RA = (uint)(ctx.ReadU32((c.SP + 32u)));
            c.S3 = (uint)(ctx.ReadU32((c.SP + 28u)));
            c.S2 = (uint)(ctx.ReadU32((c.SP + 24u)));
            c.S1 = (uint)(ctx.ReadU32((c.SP + 20u)));
            c.S0 = (uint)(ctx.ReadU32((c.SP + 16u)));
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Uses the same setup as the routine above but passes A1 = 10 to the index call. Each call
        /// then places fixed-size spans of 20 by 126 units from a table of 6-byte entries,
        /// positioned relative to halved globals, with edge order chosen by two flag bits per
        /// entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C1C94(CpuContext c, IMemory m)
        {
            var ctx = (PSMemory)m;
            // The 24-byte frame holds S0 at +16 and RA at +20.
            c.SP = c.SP - 24u;
            ctx.WriteU32((c.SP + 16u), (uint)(c.S0));
            c.S0 = c.A0;
            ctx.WriteU32((c.SP + 20u), (uint)(c.RA));
            // A zero halfword at +44 runs the one-time setup; otherwise the code goes straight to
            // the table scan.
            c.V0 = ctx.ReadU16((c.S0 + 44u));
            if (c.V0 == 0)
            {
                c.A0 = (uint)(2149056512 + 3004);
                c.RA = (uint)(2149326020);
                InitializeEntity_no4(c, m);
                c.A0 = (uint)(4);
                ctx.WriteU16((c.S0 + 84u), (ushort)(0));
                c.V0 = (uint)(2147745792);
                c.V0 = (uint)(ctx.ReadU32((c.V0 - 14408u)));
                // This is the same pointer call with A1 = 10. The sign-extended 16-bit result is
                // the index, and −1 sends the record to DestroyEntity_no4 with an immediate
                // return.
                c.A1 = (uint)(10);
                c.RA = (uint)(2149326048);
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.A1 = (uint)(((int)c.V0) >> (int)(16));
                c.V0 = uint.MaxValue;
                if (c.A1 != c.V0)
                {
                    c.V0 = (uint)(c.A1 << 1);
                }
                else
                {
                    c.V0 = (uint)(c.A1 << 1);
                    c.A0 = (uint)(c.S0);
                    c.RA = (uint)(2149326076);
                    DestroyEntity_no4(c, m);
                    c.RA = (uint)(ctx.ReadU32((c.SP + 20u)));
                    c.S0 = (uint)(ctx.ReadU32((c.SP + 16u)));
                    c.SP = c.SP + 24u;
                    return;
                }
                // The head address is base + 52 × index, built as in the routine above. It is
                // stored at +124 with the index at +100, and bit 23 is set in the word at +52.
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = (uint)(2148007936 + 28652);
                c.A0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(ctx.ReadU32((c.S0 + 52u)));
                c.V1 = (uint)(8388608);
                ctx.WriteU32((c.S0 + 100u), (uint)(c.A1));
                ctx.WriteU32((c.S0 + 124u), (uint)(c.A0));
                c.V0 = (uint)(c.V0 | c.V1);
                if (c.A0 == 0)
                {
                    ctx.WriteU32((c.S0 + 52u), (uint)(c.V0));
                }
                else
                {
                    ctx.WriteU32((c.S0 + 52u), (uint)(c.V0));
                    // Presets every node with halfwords 14 at +26, 132 at +14, 28 at +38 and 8 at
                    // +50, and bytes 233 at +36/+12, 253 at +48/+24, 1 at +25/+13 and 127 at
                    // +49/+37. Unlike in the first routine, the per-call scan does not rewrite
                    // these bytes.
                    c.T2 = (uint)(14);
                    c.T1 = (uint)(132);
                    c.A2 = (uint)(233);
                    c.A1 = (uint)(253);
                    c.V1 = (uint)(1);
                    c.V0 = (uint)(127);
                    c.T0 = (uint)(28);
                    c.A3 = (uint)(8);
                    do
                    {
                        Interrupts.Poll(c, m);
                        ctx.WriteU16((c.A0 + 26u), (ushort)(c.T2));
                        ctx.WriteU16((c.A0 + 14u), (ushort)(c.T1));
                        ctx.WriteU8((c.A0 + 36u), (byte)(c.A2));
                        ctx.WriteU8((c.A0 + 12u), (byte)(c.A2));
                        ctx.WriteU8((c.A0 + 48u), (byte)(c.A1));
                        ctx.WriteU8((c.A0 + 24u), (byte)(c.A1));
                        ctx.WriteU8((c.A0 + 25u), (byte)(c.V1));
                        ctx.WriteU8((c.A0 + 13u), (byte)(c.V1));
                        ctx.WriteU8((c.A0 + 49u), (byte)(c.V0));
                        ctx.WriteU8((c.A0 + 37u), (byte)(c.V0));
                        ctx.WriteU16((c.A0 + 38u), (ushort)(c.T0));
                        ctx.WriteU16((c.A0 + 50u), (ushort)(c.A3));
                        c.A0 = (uint)(ctx.ReadU32((c.A0)));
                    } while (c.A0 != 0);
                }
            }
            // A3 walks a table of 6-byte entries, each read as two signed coordinates and a flag
            // halfword.
            c.A3 = (uint)(2149056512 + 5348);
            c.V0 = (uint)(2147942400);
            // T2 becomes the global at 12430 divided by 2, truncated toward zero by adding the
            // sign bit before the arithmetic shift, then masked to its low 8 bits. So 600 gives
            // 44, and −5 gives 254.
            c.V0 = (uint)(ctx.ReadU16((c.V0 + 12430u)));
            c.A0 = (uint)(ctx.ReadU32((c.S0 + 124u)));
            c.V0 = (uint)(c.V0 << 16);
            c.T2 = (uint)(((int)c.V0) >> (int)(16));
            c.V0 = (uint)(c.V0 >> 31);
            c.V0 = (uint)(c.T2 + c.V0);
            c.T2 = (uint)(((int)c.V0) >> (int)(1));
            c.V0 = (uint)(2147942400);
            // If the global at 12434 is 176 or more, the table is not scanned and every node gets
            // 8 below. Otherwise it is halved into T3 the same way, without the mask.
            c.V0 = (uint)(ctx.ReadU16((c.V0 + 12434u)));
            c.V1 = (uint)(c.V0 << 16);
            c.T3 = (uint)(((int)c.V1) >> (int)(16));
            c.V0 = (uint)(((int)(c.T3)) < 176 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.T2 = (uint)(c.T2 & 255);
            }
            else
            {
                c.T2 = (uint)(c.T2 & 255);
                c.V0 = (uint)(c.V1 >> 31);
                c.V0 = (uint)(c.T3 + c.V0);
                c.T3 = (uint)(((int)c.V0) >> (int)(1));
                // The loop's only exit is an entry whose relative first coordinate is 256 or more.
                // Entries past that one are never read.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = (uint)((short)ctx.ReadU16((c.A3)));
                    c.A3 = (uint)(c.A3 + 2);
                    c.A2 = (uint)((short)ctx.ReadU16((c.A3)));
                    c.A3 = (uint)(c.A3 + 2);
                    c.T1 = (uint)((short)ctx.ReadU16((c.A3)));
                    c.A3 = (uint)(c.A3 + 2);
                    // Coordinates are made relative: A1 − T2 and A2 − T3. Entries with A1 < −20,
                    // A2 + 126 < 0 or A2 >= 224 are skipped without using a node.
                    c.A1 = (uint)(c.A1 - c.T2);
                    c.A2 = (uint)(c.A2 - c.T3);
                    c.V0 = (uint)(((int)(c.A1)) < -20 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.T0 = (uint)(c.A2 + 126);
                    }
                    else
                    {
                        c.T0 = (uint)(c.A2 + 126);
                        c.V0 = (uint)(((int)(c.A1)) < 256 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        if (((int)(c.T0)) < 0)
                        {
                            c.V0 = (uint)(((int)(c.A2)) < 224 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)(((int)(c.A2)) < 224 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)(c.T1 & 1);
                            }
                            else
                            {
                                c.V0 = (uint)(c.T1 & 1);
                                // Bit 0 of the flags sets the horizontal edge order. Clear puts A1
                                // at +32/+8 and A1 + 20 at +44/+20, and set swaps them, so A1 = 30
                                // gives 30 then 50, or 50 then 30.
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)(c.A1 + 20);
                                    c.V1 = (uint)(c.A1 + 20);
                                    c.V0 = (uint)(c.A1);
                                    ctx.WriteU16((c.A0 + 32u), (ushort)(c.V0));
                                    ctx.WriteU16((c.A0 + 8u), (ushort)(c.V0));
                                    ctx.WriteU16((c.A0 + 44u), (ushort)(c.V1));
                                    ctx.WriteU16((c.A0 + 20u), (ushort)(c.V1));
                                }
                                else
                                {
                                    c.V0 = (uint)(c.A1 + 20);
                                    ctx.WriteU16((c.A0 + 32u), (ushort)(c.V0));
                                    ctx.WriteU16((c.A0 + 8u), (ushort)(c.V0));
                                    c.V0 = (uint)(c.A1);
                                    ctx.WriteU16((c.A0 + 44u), (ushort)(c.V0));
                                    ctx.WriteU16((c.A0 + 20u), (ushort)(c.V0));
                                }
                                // Bit 1 sets the vertical order. Clear writes A2 + 126 to +22/+10
                                // and A2 to +46/+34, and set writes A2 first and A2 + 126 second.
                                c.V0 = (uint)(c.T1 & 2);
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)(c.A2);
                                    c.V0 = (uint)(c.T0);
                                    ctx.WriteU16((c.A0 + 22u), (ushort)(c.V0));
                                    ctx.WriteU16((c.A0 + 10u), (ushort)(c.V0));
                                    c.V0 = (uint)(c.A2);
                                }
                                else
                                {
                                    c.V0 = (uint)(c.A2);
                                    ctx.WriteU16((c.A0 + 22u), (ushort)(c.V0));
                                    ctx.WriteU16((c.A0 + 10u), (ushort)(c.V0));
                                    c.V0 = (uint)(c.T0);
                                }
                                ctx.WriteU16((c.A0 + 46u), (ushort)(c.V0));
                                ctx.WriteU16((c.A0 + 34u), (ushort)(c.V0));
                                // A consumed node gets 0 at +50, while the leftover nodes get 8
                                // after the scan. A0 then moves on to the next node.
                                ctx.WriteU16((c.A0 + 50u), (ushort)(0));
                                c.A0 = (uint)(ctx.ReadU32((c.A0)));
                            }
                        }
                    }
                }
            }
            // Sets 8 at +50 on every remaining node from A0 to the end of the chain.
            if (c.A0 == 0)
            {
                c.V0 = (uint)(8);
            }
            else
            {
                c.V0 = (uint)(8);
                do
                {
                    Interrupts.Poll(c, m);
                    ctx.WriteU16((c.A0 + 50u), (ushort)(c.V0));
                    c.A0 = (uint)(ctx.ReadU32((c.A0)));
                } while (c.A0 != 0);
            }
            // Restores S0 and RA and releases the 24-byte frame.
            c.RA = (uint)(ctx.ReadU32((c.SP + 20u)));
            c.S0 = (uint)(ctx.ReadU32((c.SP + 16u)));
            c.SP = c.SP + 24u;
        }
    }
}
