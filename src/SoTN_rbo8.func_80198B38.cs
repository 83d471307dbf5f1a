/*
 * Per-frame update routines for objects passed in A0. Each one runs a small state machine whose
 * step is the halfword at offset 44, using emulated registers in CpuContext and memory through
 * PSMemory. func_80198B38 builds a linked chain of 52-byte records from a slot index returned by
 * an indirect call. Then, on each call, it re-anchors the chain at the object and walks it,
 * turning every following record toward a target point and placing its points with rcos and rsin.
 * func_801991D4, func_8019921C and func_801992F4 are shorter: they initialize on step 0, then
 * move, animate or destroy the object. Each routine lowers SP, stores RA and any S registers it
 * uses, and reloads them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        /// <summary>
        /// Drives the chain object held in A0. Step 0 builds the chain, step 1 re-anchors it and
        /// picks a starting heading, step 2 walks it and steers each record, and step 3 writes 8 to
        /// every record's offset 50 and returns to step 1. Steps 0 and 1 fall through into step 2
        /// in the same call, and step 2 always ends by setting step 1, so a normal call rebuilds
        /// and re-traces the whole chain. Steps above 3 return unchanged. A nonzero global word, or
        /// an owner whose halfword at 38 is not 28, destroys the entity instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80198B38(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 3084u);
            // Reserves 48 bytes of stack; RA and S0 to S6 go to offsets 16 to 44 and are reloaded
            // in the same layout at L9.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 32u, c.S4);
            // S4 keeps the entity pointer for the whole routine, since A0 is overwritten by the
            // calls made later.
            c.S4 = c.A0;
            a.WriteU32(c.SP + 44u, c.RA);
            a.WriteU32(c.SP + 40u, c.S6);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            // A nonzero word at this fixed global address destroys the entity at once; A0 still
            // holds the entity for DestroyEntity_rbo8 on this path.
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 16u, c.S0);
                c.RA = 2149157748u;
                DestroyEntity_rbo8(c, m);
                goto L9;
            }
            // S0 is the object pointed to by the word at offset 160. Its halfwords at 2 and 6 and
            // its byte at 136 are copied onto this entity on every call before any step runs, so
            // the chain always starts from that object's current values.
            c.S0 = a.ReadU32(c.S4 + 160u);
            c.V0 = a.ReadU16(c.S0 + 2u);
            a.WriteU16(c.S4 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            a.WriteU16(c.S4 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 136u);
            a.WriteU8(c.S4 + 136u, (byte)c.V0);
            // The step machine runs only while that object's halfword at 38 equals 28; any other
            // value falls through to the destroy call below.
            c.V1 = a.ReadU16(c.S0 + 38u);
            c.V0 = 28u;
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                // Dispatches on the step: 1 jumps to L1, 0 runs the setup below, 2 enters the walk
                // loop at L3, 3 goes to L6, and any other value returns. The step is read
                // unsigned, so the less-than-2 test below can only see 0 here.
                c.V1 = a.ReadU16(c.S4 + 44u);
                if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); goto L1; }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) { goto L9; }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L3;
                    }
                    else
                    {
                        c.V0 = 3u;
                        if (c.V1 != c.V0) { goto L9; }
                        goto L6;
                    }
                }
                // Step 0 calls RBO8_InitializeEntity with a fixed data address in A0. It then
                // makes an indirect call through a function pointer read from a fixed global word,
                // with A0 = 4 and A1 = 16.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2604u;
                c.RA = 2149157900u;
                RBO8_InitializeEntity(c, m);
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 16u;
                c.RA = 2149157924u;
                Dispatcher.Call(c, m, c.V0);
                // The low 16 bits of the result are sign-extended. A result of -1 sends control to
                // the destroy call; any other value is used as a record index, and V0 carries
                // twice that index on the way to L0.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0) { c.V0 = c.A0 << 1; goto L0; }
                c.V0 = c.A0 << 1;
            }
            // Reached when the owner's halfword at 38 is not 28, or when the indirect call
            // returned -1.
            c.A0 = c.S4;
            c.RA = 2149157952u;
            DestroyEntity_rbo8(c, m);
            goto L9;

            L0: ;
            // Turns index i into a byte offset of 52i, going from 2i to 3i, 12i, 13i and then 52i.
            // Index 3 therefore lands 156 bytes past the fixed base, and S1 becomes the first
            // record of the chain.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            // A3 counts records modulo 6 and selects the byte pattern written into each record by
            // the loop below.
            c.A3 = 0u;
            c.V0 = a.ReadU32(c.S4 + 52u);
            c.V1 = 8388608u;
            // Stores the index at offset 100 and the first record at both 124 (the chain head) and
            // 128 (the walk cursor), and sets bit 23 of the flag word at 52.
            a.WriteU32(c.S4 + 100u, c.A0);
            a.WriteU32(c.S4 + 124u, c.S1);
            a.WriteU32(c.S4 + 128u, c.S1);
            c.V0 = c.V0 | c.V1;
            if (c.S1 == 0u)
            {
                a.WriteU32(c.S4 + 52u, c.V0);
            }
            else
            {
                a.WriteU32(c.S4 + 52u, c.V0);
                c.T4 = 26u;
                c.T3 = 404u;
                c.T2 = 208u;
                c.T1 = 192u;
                c.T0 = 80u;
                // Each pass fills one record and then follows the next pointer kept in its first
                // word; a null pointer ends the loop.
                c.V0 = c.A3 << 4;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // With k as the count before increment, the bytes at 12 and 24 get 16k-112 and
                    // those at 36 and 48 get 16k-96, truncated to 8 bits. So k = 0 gives 144 and
                    // 160, k = 2 gives 176 and 192, and k = 5 gives 224 and 240.
                    c.V1 = c.V0 - 112u;
                    c.V0 = c.V0 - 96u;
                    // Sets bytes 4 to 6 to 80, then copies the word at 4, with its new low three
                    // bytes, to offsets 16, 28 and 40.
                    a.WriteU8(c.S1 + 6u, (byte)c.T0);
                    a.WriteU8(c.S1 + 5u, (byte)c.T0);
                    a.WriteU8(c.S1 + 4u, (byte)c.T0);
                    c.A0 = a.ReadU32(c.S1 + 4u);
                    c.A1 = a.ReadU32(c.S1 + 4u);
                    c.A2 = a.ReadU32(c.S1 + 4u);
                    c.A3 = c.A3 + 1u;
                    a.WriteU16(c.S1 + 26u, (ushort)c.T4);
                    a.WriteU16(c.S1 + 14u, (ushort)c.T3);
                    a.WriteU8(c.S1 + 24u, (byte)c.V1);
                    a.WriteU8(c.S1 + 12u, (byte)c.V1);
                    a.WriteU8(c.S1 + 48u, (byte)c.V0);
                    a.WriteU8(c.S1 + 36u, (byte)c.V0);
                    a.WriteU8(c.S1 + 37u, (byte)c.T2);
                    a.WriteU8(c.S1 + 13u, (byte)c.T2);
                    a.WriteU8(c.S1 + 49u, (byte)c.T1);
                    a.WriteU8(c.S1 + 25u, (byte)c.T1);
                    a.WriteU32(c.S1 + 16u, c.A0);
                    a.WriteU32(c.S1 + 28u, c.A1);
                    a.WriteU32(c.S1 + 40u, c.A2);
                    // Each record's halfword at 38 becomes the entity's halfword at 36 minus 1,
                    // and its halfword at 50 becomes 8.
                    c.V1 = a.ReadU16(c.S4 + 36u);
                    c.V0 = 8u;
                    a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
                    c.V1 = c.V1 - 1u;
                    a.WriteU16(c.S1 + 38u, (ushort)c.V1);
                    c.S1 = a.ReadU32(c.S1);
                    // When the counter reaches 6 it goes back to 0, so the pattern repeats every
                    // six records.
                    if (c.V0 == 0u) { c.A3 = 0u; }
                    if (c.S1 == 0u) { break; }
                    c.V0 = c.A3 << 4;
                }
                c.V0 = c.A3 << 4;
            }

            // Step 1, also reached straight after setup, re-anchors the head record at the
            // entity's halfwords 2 and 6. The head's pairs 8/10 and 32/34 both take those values,
            // 20 copies 8, and 22 loses 16 from its previous value. The pair 44/46 is 32/34 with
            // 16 subtracted from the second coordinate.
            L1: ;
            c.S1 = a.ReadU32(c.S4 + 124u);
            c.V0 = a.ReadU16(c.S4 + 2u);
            a.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S4 + 6u);
            c.V0 = a.ReadU16(c.S1 + 22u);
            c.A0 = a.ReadU16(c.S1 + 8u);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S1 + 10u, (ushort)c.V1);
            a.WriteU16(c.S1 + 20u, (ushort)c.A0);
            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S4 + 2u);
            a.WriteU16(c.S1 + 32u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S4 + 6u);
            c.V1 = a.ReadU16(c.S1 + 32u);
            a.WriteU16(c.S1 + 34u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 34u);
            a.WriteU16(c.S1 + 44u, (ushort)c.V1);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // Moves the walk cursor back to the head, so step 2 traces the chain from its start.
            a.WriteU32(c.S4 + 128u, c.S1);
            c.RA = 2149158276u;
            // Sets the starting heading at 132 to the random result times 16; this is replaced
            // below when the byte at 136 is nonzero.
            Random_rbo8(c, m);
            c.V1 = a.ReadU8(c.S4 + 136u);
            c.V0 = c.V0 << 4;
            if (c.V1 == 0u)
            {
                a.WriteU16(c.S4 + 132u, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S4 + 132u, (ushort)c.V0);
                // With that byte set, the heading depends on the halfword at 20 and on h, the
                // halfword at 48. If 20 is nonzero the heading is 256 + 128h + 2r; if it is zero
                // the heading is 1792 - 128h - 2r, where r is a fresh random value. For h = 2 and
                // r = 5 these give 522 and 1526.
                c.V0 = a.ReadU16(c.S4 + 20u);
                if (c.V0 == 0u)
                {
                    c.V1 = 256u;
                }
                else
                {
                    c.V1 = 256u;
                    c.V0 = a.ReadU16(c.S4 + 48u);
                    a.WriteU16(c.S4 + 132u, (ushort)c.V1);
                    c.V0 = c.V0 << 7;
                    c.V0 = c.V0 + 256u;
                    a.WriteU16(c.S4 + 132u, (ushort)c.V0);
                    c.RA = 2149158332u;
                    Random_rbo8(c, m);
                    c.V1 = a.ReadU16(c.S4 + 132u);
                    c.V0 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    goto L2;
                }
                c.V1 = a.ReadU16(c.S4 + 48u);
                c.V0 = 1792u;
                a.WriteU16(c.S4 + 132u, (ushort)c.V0);
                c.V1 = c.V1 << 7;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S4 + 132u, (ushort)c.V0);
                c.RA = 2149158376u;
                Random_rbo8(c, m);
                c.V1 = a.ReadU16(c.S4 + 132u);
                c.V0 = c.V0 << 1;
                c.V1 = c.V1 - c.V0;
                L2: ;
                a.WriteU16(c.S4 + 132u, (ushort)c.V1);
            }
            if (c.S1 == 0u)
            {
                c.A1 = 80u;
            }
            else
            {
                // Refreshes every record in the chain and sets its offset 50 to 8. The bytes at 4
                // to 6 become 80, or 80 - 8h when the byte at 136 is set (56 for h = 3), and their
                // word is copied to 16, 28 and 40.
                c.A1 = 80u;
                c.A2 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.S1 + 6u, (byte)c.A1);
                    a.WriteU8(c.S1 + 5u, (byte)c.A1);
                    a.WriteU8(c.S1 + 4u, (byte)c.A1);
                    c.V0 = a.ReadU8(c.S4 + 136u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU16(c.S4 + 48u);
                        c.V0 = c.V0 << 3;
                        c.V0 = c.A1 - c.V0;
                        a.WriteU8(c.S1 + 6u, (byte)c.V0);
                        a.WriteU8(c.S1 + 5u, (byte)c.V0);
                        a.WriteU8(c.S1 + 4u, (byte)c.V0);
                    }
                    c.V0 = a.ReadU32(c.S1 + 4u);
                    c.V1 = a.ReadU32(c.S1 + 4u);
                    c.A0 = a.ReadU32(c.S1 + 4u);
                    a.WriteU16(c.S1 + 50u, (ushort)c.A2);
                    a.WriteU32(c.S1 + 16u, c.V0);
                    a.WriteU32(c.S1 + 28u, c.V1);
                    a.WriteU32(c.S1 + 40u, c.A0);
                    c.S1 = a.ReadU32(c.S1);
                } while (c.S1 != 0u);
            }
            // Clears the countdown at 140 so the first walk pass recomputes the turn rate, then
            // advances the step to 2.
            c.V0 = a.ReadU16(c.S4 + 44u);
            a.WriteU16(c.S4 + 140u, (ushort)0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S4 + 44u, (ushort)c.V0);

            // Step 2 makes one pass per record, starting at the cursor in 128. dx (S3) and dy (A1)
            // are the owner's halfwords at 190 and 194 minus the record's 32/34 point, all
            // sign-extended; S5 is the heading.
            L3: ;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = a.ReadU32(c.S4 + 128u);
                c.S0 = a.ReadU32(c.S4 + 160u);
                c.S5 = a.ReadU16(c.S4 + 132u);
                c.S0 = c.S0 + 188u;
                c.S3 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 32u);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 34u);
                c.S3 = c.S3 - c.V0;
                c.A1 = c.A1 - c.V1;
                // If both |dx| and |dy| are below 16, the record has reached the target: L8 sets
                // step 1 and the call returns, leaving the rest of the chain as it was.
                if ((int)c.S3 >= 0) { c.V1 = c.S3; }
                else
                {
                    c.V1 = c.S3;
                    c.V1 = 0u - c.V1;
                }
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if ((int)c.A1 >= 0) { c.V0 = c.A1; }
                    else
                    {
                        c.V0 = c.A1;
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1u;
                        goto L8;
                    }
                    c.V0 = 1u;
                }
                // When the byte at 136 is zero, S6 becomes 1 if both distances are below 32 and 0
                // otherwise; it marks a near record.
                c.V0 = a.ReadU8(c.S4 + 136u);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.S6 = 0u;
                    }
                    else
                    {
                        c.S6 = 0u;
                        if ((int)c.A1 >= 0) { c.V0 = c.A1; }
                        else
                        {
                            c.V0 = c.A1;
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                        c.S6 = c.V0;
                    }
                }
                // The turn rate at 134 is recomputed only when the signed countdown at 140 is
                // zero. Otherwise the stored rate is reused, and the countdown drops by one at the
                // end of each completed pass. The reload value is 4, or 2 when S6 is set.
                c.V0 = (uint)(short)a.ReadU16(c.S4 + 140u);
                if (c.V0 != 0u)
                {
                    c.V0 = 4u;
                }
                else
                {
                    c.V0 = 4u;
                    c.S0 = c.S6 & 255u;
                    if (c.S0 == 0u)
                    {
                        a.WriteU16(c.S4 + 140u, (ushort)c.V0);
                    }
                    else
                    {
                        a.WriteU16(c.S4 + 140u, (ushort)c.V0);
                        c.V0 = 2u;
                        a.WriteU16(c.S4 + 140u, (ushort)c.V0);
                    }
                    c.A0 = 0u - c.A1;
                    c.A1 = c.S3;
                    c.RA = 2149158700u;
                    // ratan2 receives -dy and dx. The difference from the current heading is
                    // folded into -2048..2048 by subtracting or adding 4096. For example, a
                    // heading of 4000 and a target of 100 give a raw difference of -3900, which
                    // becomes 196.
                    SoTN_main.ratan2(c, m);
                    c.A0 = c.V0 - c.S5;
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V1 = c.A0;
                    }
                    else
                    {
                        c.V1 = c.A0;
                        c.V1 = c.A0 - 4096u;
                    }
                    c.V0 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V1 = c.V1 + 4096u;
                    }
                    // With the byte at 136 set, the countdown becomes 16 and the rate is the
                    // difference divided by 8. Otherwise near records divide by 2 and the rest by
                    // 4. Negative values get a bias of the divisor minus 1 before the shift, so
                    // division rounds toward zero: -13 / 8 gives -1, not -2.
                    c.V0 = a.ReadU8(c.S4 + 136u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 16u;
                    }
                    else
                    {
                        c.V0 = 16u;
                        a.WriteU16(c.S4 + 140u, (ushort)c.V0);
                        c.V0 = c.V1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if ((int)c.V0 >= 0)
                        {
                            c.V1 = c.V0 >> 3;
                            goto L4;
                        }
                        c.V1 = c.V0 >> 3;
                        c.V0 = c.V0 + 7u;
                        c.V1 = c.V0 >> 3;
                        goto L4;
                    }
                    if (c.S0 != 0u)
                    {
                        c.V0 = c.V1 << 16;
                    }
                    else
                    {
                        c.V0 = c.V1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if ((int)c.V0 >= 0)
                        {
                            c.V1 = c.V0 >> 2;
                            goto L4;
                        }
                        c.V1 = c.V0 >> 2;
                        c.V0 = c.V0 + 3u;
                        c.V1 = c.V0 >> 2;
                        goto L4;
                    }
                    // Divides by 2 rounding toward zero by adding the sign bit before the shift;
                    // the low 16 bits stored at 134 are the correct signed result.
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 >> 1;

                    L4: ;
                    a.WriteU16(c.S4 + 134u, (ushort)c.V1);
                }
                // The new heading is the old one plus the rate. When S6 is clear and the byte at
                // 136 is zero, the heading also gets a random swing of 288 - 192·(r & 3), that is
                // 288, 96, -96 or -288, before it is wrapped to 0..4095.
                c.V0 = a.ReadU16(c.S4 + 134u);
                c.S0 = c.S5 + c.V0;
                c.V0 = c.S6 & 255u;
                if (c.V0 != 0u)
                {
                    c.S5 = c.S0;
                }
                else
                {
                    c.S5 = c.S0;
                    c.V0 = a.ReadU8(c.S4 + 136u);
                    if (c.V0 == 0u)
                    {
                        c.RA = 2149158900u;
                        Random_rbo8(c, m);
                        c.A0 = c.S0 + 288u;
                        c.V0 = c.V0 & 3u;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 6;
                        c.S5 = c.A0 - c.V1;
                    }
                }
                c.S0 = c.S5 & 4095u;
                c.S2 = a.ReadU32(c.S1);
                // If there is no next record the chain is finished, and L7 sets step 1.
                if (c.S2 == 0u) { c.S5 = c.S0; goto L7; }
                c.S5 = c.S0;
                // Copies the current record's 32/34 and 44/46 pairs, as whole words, into the next
                // record's 8/10 and 20/22, so each record starts where the previous one ended. The
                // heading and the cursor are then saved for the next pass.
                c.V0 = a.ReadU32(c.S1 + 32u);
                a.WriteU32(c.S2 + 8u, c.V0);
                c.V0 = a.ReadU32(c.S1 + 44u);
                c.A0 = c.S0;
                a.WriteU32(c.S2 + 20u, c.V0);
                a.WriteU16(c.S4 + 132u, (ushort)c.S5);
                a.WriteU32(c.S4 + 128u, c.S2);
                c.RA = 2149158980u;
                // Sets the next record's 32/34 to its start plus 12·rcos(h)/4096 on the first
                // coordinate and minus 12·rsin(h)/4096 on the second. The factor of 12 is built as
                // (v*2+v)*4, and the >> 12 is arithmetic, so a cosine result of 4096 adds exactly
                // 12.
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.S3 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S0;
                c.RA = 2149159004u;
                SoTN_main.rsin(c, m);
                // Heading minus 1024, a quarter of the 4096 wrap, gives the side direction. The
                // 44/46 pair is 32/34 offset by 16 along it, using the same sign pattern.
                c.S0 = c.S0 - 1024u;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.V1 = a.ReadU16(c.S2 + 8u);
                c.A0 = c.S0;
                c.V1 = c.V1 + c.S3;
                a.WriteU16(c.S2 + 32u, (ushort)c.V1);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = a.ReadU16(c.S2 + 10u);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S2 + 34u, (ushort)c.V0);
                c.RA = 2149159064u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.S3 = (uint)((int)c.V0 >> 12);
                c.A0 = c.S0;
                c.RA = 2149159080u;
                SoTN_main.rsin(c, m);
                // Compares the new 44/46 point with the halfwords at two fixed global addresses.
                // If both differences are below 12 in magnitude, RBO8_AllocEntity is called with
                // two fixed addresses. A non-null result is set up by
                // RBO8_CreateEntityFromCurrentEntity with 29 in A0 and placed at that point; a
                // null result is skipped.
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 13272u;
                c.A0 = a.ReadU16(c.S2 + 32u);
                c.V0 = c.V0 << 4;
                c.A0 = c.A0 + c.S3;
                c.V1 = c.A0 << 16;
                c.S3 = (uint)((int)c.V1 >> 16);
                c.V1 = a.ReadU16(c.S2 + 34u);
                c.V0 = (uint)((int)c.V0 >> 12);
                a.WriteU16(c.S2 + 44u, (ushort)c.A0);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                a.WriteU16(c.S2 + 46u, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
                c.S3 = c.S3 - c.V0;
                if ((int)c.S3 >= 0) { c.V0 = c.S3; }
                else
                {
                    c.V0 = c.S3;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A1 = c.A1 - c.V1;
                }
                else
                {
                    c.A1 = c.A1 - c.V1;
                    if ((int)c.A1 >= 0) { c.V0 = c.A1; }
                    else
                    {
                        c.V0 = c.A1;
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
                    if (c.V0 == 0u) { c.V0 = 55u; goto L5; }
                    c.V0 = 55u;
                    c.A1 = 2148007936u;
                    c.A1 = c.A1 - 16168u;
                    c.A0 = c.S0 + 30080u;
                    c.RA = 2149159220u;
                    RBO8_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 29u;
                    }
                    else
                    {
                        c.A0 = 29u;
                        c.A1 = c.S0;
                        c.RA = 2149159240u;
                        RBO8_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = a.ReadU16(c.S2 + 44u);
                        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 46u);
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                }
                // Every record that is walked gets 55 at offset 50, whether or not it was near
                // that point, and the countdown at 140 then drops by one.
                c.V0 = 55u;
                L5: ;
                a.WriteU16(c.S2 + 50u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S4 + 140u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S4 + 140u, (ushort)c.V0);
            }

            // Step 3 writes 8 to offset 50 of every record from the head, then falls into setting
            // step 1.
            L6: ;
            c.S1 = a.ReadU32(c.S4 + 124u);
            if (c.S1 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.S1 = a.ReadU32(c.S1);
                } while (c.S1 != 0u);
            }

            L7: ;
            c.V0 = 1u;

            L8: ;
            a.WriteU16(c.S4 + 44u, (ushort)c.V0);

            // Reloads RA and S0 to S6 from the frame and releases the 48 bytes.
            L9: ;
            c.RA = a.ReadU32(c.SP + 44u);
            c.S6 = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }

        /// <summary>
        /// On step 0 the entity is initialized from a fixed data address; on any other step it is
        /// destroyed, with A0 still holding the entity because only the init path overwrites it.
        /// This routine never writes the step itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801991D4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2712u;
                c.RA = 2149159420u;
                RBO8_InitializeEntity(c, m);
            }
            else
            {
                c.RA = 2149159436u;
                DestroyEntity_rbo8(c, m);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Step 0 initializes, sets byte 25 to 4, copies the halfword at 48 to 86, and falls into
        /// step 1 in the same call; steps above 1 return at once. Step 1 calls a fixed routine,
        /// lowers the halfword at 30 by 32, and adds 8192 to the word at 12. It then sets the word
        /// at 8 to 32768 when the halfword at 20 is nonzero, or to -32768 when it is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019921C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 60u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) { c.V0 = 1u; }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) { goto L2; }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2676u;
            c.RA = 2149159516u;
            RBO8_InitializeEntity(c, m);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = 4u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU16(c.S0 + 86u, (ushort)c.V1);

            L0: ;
            c.RA = 2149159540u;
            Dispatcher.Call(c, m, 2149176676u);
            c.V0 = a.ReadU16(c.S0 + 30u);
            c.V0 = c.V0 - 32u;
            a.WriteU16(c.S0 + 30u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = c.V0 + 8192u;
            if (c.V1 == 0u)
            {
                a.WriteU32(c.S0 + 12u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = 32768u;
                goto L1;
            }
            c.V0 = 4294934528u;

            L1: ;
            a.WriteU32(c.S0 + 8u, c.V0);
            c.A0 = c.S0;
            c.V0 = 32u;
            // Passes the entity and a stack area at SP+16 to func_801955A0, with 32 stored in the
            // area's word at offset 24.
            c.A1 = c.SP + 16u;
            a.WriteU32(c.SP + 40u, c.V0);
            c.RA = 2149159612u;
            func_801955A0(c, m);
            // If the halfword at 134 is nonzero afterwards, the halfword at 36 becomes 95 and the
            // top bit of the flag word at 52 is set.
            c.V0 = a.ReadU16(c.S0 + 134u);
            if (c.V0 == 0u)
            {
                c.V0 = 95u;
            }
            else
            {
                c.V0 = 95u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 2147483648u;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
            }

            L2: ;
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Step 0 initializes, negates the halfword at 30 if the halfword at 20 is nonzero, then
        /// clears 20. That value plus 256, minus twice a random value, becomes the angle a. The
        /// word at 8 becomes 40·rsin(a) and the word at 12 becomes -40·rcos(a), with the factor
        /// built as (v*4+v)*8. Bytes 24, 25 and 108 and halfwords 26 and 28 get fixed start values,
        /// and control falls into step 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801992F4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) { c.V0 = 1u; }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) { goto L1; }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2724u;
            c.RA = 2149159736u;
            RBO8_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S1 + 30u);
                c.V0 = 0u - c.V0;
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
            }
            a.WriteU16(c.S1 + 20u, (ushort)0);
            c.RA = 2149159776u;
            Random_rbo8(c, m);
            c.V1 = a.ReadU16(c.S1 + 30u);
            c.V0 = c.V0 << 1;
            c.V1 = c.V1 + 256u;
            c.V1 = c.V1 - c.V0;
            c.S0 = c.V1 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            a.WriteU16(c.S1 + 30u, (ushort)c.V1);
            c.RA = 2149159812u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            a.WriteU32(c.S1 + 8u, c.V1);
            c.RA = 2149159836u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = 0u - c.V1;
            c.V0 = 48u;
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 15u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 256u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.V0 = 128u;
            a.WriteU32(c.S1 + 12u, c.V1);
            a.WriteU8(c.S1 + 108u, (byte)c.V0);

            // Step 1 runs on each call. After a fixed routine, the halfwords at 26 and 28 grow by
            // 12 and 2, and the byte at 108 drops by 1 (adding 255 wraps in 8 bits), so 128 reads
            // 127 after the first pass. A second fixed routine gets a data address in A0 and the
            // entity in A1; a zero result destroys the entity. Steps above 1 return untouched.
            L0: ;
            c.RA = 2149159904u;
            Dispatcher.Call(c, m, 2149176676u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3148u;
            c.A1 = c.S1;
            c.V0 = a.ReadU16(c.S1 + 26u);
            c.V1 = a.ReadU8(c.S1 + 108u);
            c.V0 = c.V0 + 12u;
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V1 = c.V1 + 255u;
            a.WriteU8(c.S1 + 108u, (byte)c.V1);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.RA = 2149159956u;
            Dispatcher.Call(c, m, 2149176032u);
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                c.RA = 2149159972u;
                DestroyEntity_rbo8(c, m);
            }

            L1: ;
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
