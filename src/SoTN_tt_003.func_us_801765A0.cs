/*
 * Runs two per-call state machines for an object whose address arrives in A0 and stays in S0. The
 * halfword at offset 44 picks the step: 0 is setup, 1 and 2 are timed steps, and any other value
 * only runs the per-call update. In both methods, setup either saves the object's first two words
 * to a fixed global pair (when the halfword at 48 is zero) or copies that pair back into the
 * object. Setup then fills fields, calls a routine through a pointer table and advances the step
 * by one, or by two when the halfword at 48 is 2 or more. func_us_801765A0 then drives
 * ServantUpdateAnim_tt_003 and keeps its result at offset 124. func_us_80176814 gets a record
 * index from a table call during setup, then positions twelve linked 52-byte records around the
 * object on later calls.
 */
using System;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_tt_003
    {
        /// <summary>
        /// Function: func_us_801765A0
        /// </summary>
        /// <param name="c">CPU Context</param>
        /// <param name="m">Memory accessor. Use .ReadXX and .WriteXX to access memory by address.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801765A0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 24-byte frame; S0 is saved at SP+16 and RA at SP+20, and both are restored
            // at L_801768F8 on every exit.
            c.SP = (uint)(c.SP - 24);
            a.WriteU32(c.SP + 16, (uint)(c.S0));
            // S0 holds the object pointer for the whole method because A0 is reused for call
            // arguments below.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, (uint)(c.RA));
            // The step at 44 selects the path: 1 runs the movement block after this if, 0 runs
            // setup at L_801765F0, 2 runs L_801765D4, and any other value goes straight to the
            // animation update at L_80176608.
            c.V1 = (uint)(a.ReadU16(c.S0 + 44));
            c.V0 = (uint)(1);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                // V1 is a zero-extended halfword and 1 was handled above, so being below 2 here
                // means it is 0.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = c.S0;
                        goto L_801765F0;
                    }
                    c.A0 = c.S0;
                    goto L_80176608;
                }
                c.V0 = (uint)(2);
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S0;
                    goto L_801765D4;
                }
                c.A0 = c.S0;
                goto L_80176608;
            L_801765F0:
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(a.ReadU32(c.S0));
                    c.V1 = (uint)(a.ReadU32(c.S0 + 4));
                    c.At = (uint)(2149056512U);
                    a.WriteU32(c.At - 31120U, (uint)(c.V0));
                    c.At = (uint)(2149056512U);
                    a.WriteU32(c.At - 31116U, (uint)(c.V1));
                    c.V0 = (uint)(201326592U);
                }
                else
                {
                    c.V0 = (uint)(2149056512U);
                    c.V0 = (uint)(a.ReadU32(c.V0 - 31120U));
                    c.V1 = (uint)(2149056512U);
                    c.V1 = (uint)(a.ReadU32(c.V1 - 31116U));
                    a.WriteU32(c.S0, (uint)(c.V0));
                    a.WriteU32(c.S0 + 4, (uint)(c.V1));
                    c.V0 = (uint)(201326592U);
                }
                // Both branches store the same constant at 52. The following writes give fields
                // 22, 24, 84, 90 and 28 fixed values, set 76 to a fixed base plus 7384, and clear
                // 80 and 82.
                a.WriteU32(c.S0 + 52, (uint)(c.V0));
                c.V0 = (uint)(33091U);
                a.WriteU16(c.S0 + 22, (ushort)(c.V0));
                c.V0 = (uint)(48U);
                a.WriteU8(c.S0 + 24, (byte)(c.V0));
                c.V0 = (uint)(14U);
                a.WriteU16(c.S0 + 84, (ushort)(c.V0));
                c.V0 = (uint)(121U);
                a.WriteU16(c.S0 + 90, (ushort)(c.V0));
                c.V0 = (uint)(2148990976U);
                c.V0 = c.V0 + 7384U;
                a.WriteU32(c.S0 + 76, (uint)(c.V0));
                c.V0 = (uint)(192U);
                a.WriteU16(c.S0 + 28, (ushort)(c.V0));
                c.V0 = (uint)(a.ReadU8(c.S0 + 25));
                c.V1 = (uint)(a.ReadU16(c.S0 + 20));
                c.A0 = (uint)(49152U);
                a.WriteU16(c.S0 + 80, (ushort)(0));
                a.WriteU16(c.S0 + 82, (ushort)(0));
                // Sets bit 1 of the byte at 25 and leaves its other bits unchanged.
                c.V0 = (uint)(c.V0 | 2);
                // The per-call step stored at 8 is 49152 when the halfword at 20 is zero.
                // Otherwise it is 4294901760 | 16384, which is -49152 as a signed word. Steps 1
                // and 2 add it to the word at 0, so the halfword at 20 chooses the direction.
                if (c.V1 == 0)
                {
                    a.WriteU8(c.S0 + 25, (byte)(c.V0));
                }
                else
                {
                    a.WriteU8(c.S0 + 25, (byte)(c.V0));
                    c.A0 = (uint)(4294901760U);
                    c.A0 = c.A0 | 16384;
                }
                // The halfword at 48 picks further adjustments. A value of 0 only shifts offset 2,
                // 1 adds 8 to offset 6 and shifts 2, and 2 adds 8 twice (16 in all) and shifts 2.
                // A value of 3 or more skips both.
                c.V1 = (uint)(a.ReadU16(c.S0 + 48));
                c.V0 = (uint)(1);
                if (c.V1 == c.V0)
                {
                    a.WriteU32(c.S0 + 8, (uint)(c.A0));
                }
                else
                {
                    a.WriteU32(c.S0 + 8, (uint)(c.A0));
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.A0 = c.S0;
                            goto L_8017685C;
                        }
                        c.A0 = c.S0;
                        goto L_80176880;
                    }
                    c.V0 = (uint)(2);
                    if (c.V1 != c.V0)
                    {
                        c.A0 = c.S0;
                        goto L_80176880;
                    }
                    c.A0 = c.S0;
                    c.V0 = (uint)(a.ReadU16(c.S0 + 6));
                    c.V0 = c.V0 + 8;
                    a.WriteU16(c.S0 + 6, (ushort)(c.V0));
                }
                c.V0 = (uint)(a.ReadU16(c.S0 + 6));
                c.V0 = c.V0 + 8;
                a.WriteU16(c.S0 + 6, (ushort)(c.V0));
            L_8017685C:
                c.V0 = (uint)(a.ReadU16(c.S0 + 20));
                // The signed halfword at 2 moves by 32: down when 20 is nonzero and up when it is
                // zero, so 100 becomes 68 or 132. The result is stored back truncated to 16 bits.
                c.V1 = (uint)(unchecked((short)a.ReadU16(c.S0 + 2)));
                if (c.V0 != 0)
                {
                    c.V0 = unchecked((uint)((int)c.V1 - (int)32));
                }
                else
                {
                    // The subtraction is replaced at once, so only the addition reaches the store
                    // on this path.
                    c.V0 = unchecked((uint)((int)c.V1 - (int)32));
                    c.V0 = unchecked((uint)((int)c.V1 + (int)32));
                }
                a.WriteU16(c.S0 + 2, (ushort)(c.V0));
                c.A0 = c.S0;
            L_80176880:
                c.A1 = (uint)(24U);
                // Calls through a pointer read from a fixed table slot, passing the object in A0,
                // 24 in A1, 1 in A2 and a fixed address in A3.
                c.V0 = (uint)(2147745792U);
                c.V0 = (uint)(a.ReadU32(c.V0 - 14220U));
                c.A3 = (uint)(2149056512U);
                c.A3 = c.A3 - 31084U;
                c.A2 = (uint)(1U);
                c.RA = (uint)(2149017384U);
                Dispatcher.Call(c, m, c.V0);
                // The step is re-read after the call. If the halfword at 48 is below 2 (unsigned),
                // the step becomes old+1, so step 0 moves to 1. Otherwise it becomes old+2,
                // skipping step 1 and going straight to 2.
                c.A0 = (uint)(a.ReadU16(c.S0 + 44));
                c.V0 = (uint)(12U);
                a.WriteU8(c.S0 + 70, (byte)(c.V0));
                c.V0 = (uint)(10U);
                a.WriteU8(c.S0 + 71, (byte)(c.V0));
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                a.WriteU16(c.S0 + 16, (ushort)(0));
                a.WriteU16(c.S0 + 18, (ushort)(0));
                c.V1 = c.A0 + 1;
                c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
                if (c.V0 != 0)
                {
                    a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                    goto L_801768F4;
                }
                a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                c.V0 = c.A0 + 2;
                a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                goto L_801768F4;
            }
            // Step 1: the word at 0 advances by the step at 8, and the counter at 126 is
            // incremented. While that count, read as signed 16 bits, stays below 7, only the
            // animation update runs. Setup does not reset this counter.
            c.V0 = (uint)(a.ReadU32(c.S0));
            c.A0 = (uint)(a.ReadU32(c.S0 + 8));
            c.V1 = (uint)(a.ReadU16(c.S0 + 126));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 1;
            a.WriteU16(c.S0 + 126, (ushort)(c.V1));
            // Shifting left and then arithmetically right by 16 sign-extends the stored halfword,
            // so counts of 0x8000 and above compare as negative and keep the step waiting.
            c.V1 = (uint)((int)c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 7 ? 1 : 0);
            if (c.V1 != 0)
            {
                a.WriteU32(c.S0, (uint)(c.V0));
                goto L_801768F4;
            }
            a.WriteU32(c.S0, (uint)(c.V0));
            // Once the count reaches 7, CreateEventEntity_tt_003 is called with the object, 219
            // and the halfword at 48 plus one. The step then advances by one, normally to 2.
            c.A0 = c.S0;
            c.A2 = (uint)(a.ReadU16(c.S0 + 48));
            c.A1 = (uint)(219U);
            c.A2 = c.A2 + 1;
            c.RA = (uint)(2149017508U);
            CreateEventEntity_tt_003(c, m);
            c.V0 = (uint)(a.ReadU16(c.S0 + 44));
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L_801768F4;
        L_801765D4:
            c.V0 = (uint)(a.ReadU32(c.S0));
            c.V1 = (uint)(a.ReadU32(c.S0 + 8));
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)(unchecked((short)a.ReadU16(c.S0 + 124)));
            a.WriteU32(c.S0, (uint)(c.V0));
            c.V0 = uint.MaxValue;
            if (c.V1 != c.V0)
            {
                goto L_80176608;
            }
            // At the end of step 2, a fixed routine is called with the object, and the animation
            // update is skipped for this call.
            c.A0 = c.S0;
            c.RA = (uint)(2149017572U);
            Dispatcher.Call(c, m, 2149021944U);
            goto L_801768F8;
        L_801768F4:
            c.A0 = c.S0;
        L_80176608:
            c.A1 = (uint)(0U);
            c.A2 = (uint)(0U);
            c.RA = (uint)(2149017596U);
            ServantUpdateAnim_tt_003(c, m);
            a.WriteU16(c.S0 + 124, (ushort)(c.V0));
        L_801768F8:
            c.RA = (uint)(a.ReadU32(c.SP + 20));
            c.S0 = (uint)(a.ReadU32(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Function: func_us_80176814
        /// </summary>
        /// <param name="c">CPU Context</param>
        /// <param name="m">Memory accessor. Use .ReadXX and .WriteXX to access memory by address.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80176814(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            a.WriteU32(c.SP + 16, (uint)(c.S0));
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, (uint)(c.RA));
            // The step is selected as in func_us_801765A0, except that A0 is cleared on every path
            // because the layout loop uses it as a pass counter from 0.
            c.V1 = (uint)(a.ReadU16(c.S0 + 44));
            c.V0 = (uint)(1);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = (uint)(0U);
                        goto L_801765F0;
                    }
                    c.A0 = (uint)(0U);
                    goto L_801768F4_2;
                }
                c.V0 = (uint)(2);
                if (c.V1 == c.V0)
                {
                    c.A0 = (uint)(0U);
                    goto L_801767EC_2;
                }
                c.A0 = (uint)(0U);
                goto L_801768F4_2;
            L_801765F0:
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                if (c.V0 != 0)
                {
                    // Both branches set A0 to 4 as the first argument of the table call below.
                    c.A0 = (uint)(4U);
                }
                else
                {
                    c.A0 = (uint)(4U);
                    c.V0 = (uint)(a.ReadU32(c.S0));
                    c.V1 = (uint)(a.ReadU32(c.S0 + 4));
                    c.At = (uint)(2149056512U);
                    a.WriteU32(c.At - 31112U, (uint)(c.V0));
                    c.At = (uint)(2149056512U);
                    a.WriteU32(c.At - 31108U, (uint)(c.V1));
                    goto L_80176634;
                }
                c.V0 = (uint)(2149056512U);
                c.V0 = (uint)(a.ReadU32(c.V0 - 31112U));
                c.V1 = (uint)(2149056512U);
                c.V1 = (uint)(a.ReadU32(c.V1 - 31108U));
                a.WriteU32(c.S0, (uint)(c.V0));
                a.WriteU32(c.S0 + 4, (uint)(c.V1));
            L_80176634:
                c.V0 = (uint)(2147745792U);
                c.V0 = (uint)(a.ReadU32(c.V0 - 14408U));
                c.A1 = (uint)(12U);
                c.RA = (uint)(2149017788U);
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                // A result of -1 takes the same exit as the end of step 2. The fixed routine is
                // called, nothing else is set, and the step at 44 stays 0 here, so the next call
                // runs setup again.
                if (c.V0 == c.V1)
                {
                    a.WriteU32(c.S0 + 100, (uint)(c.V0));
                    goto L_801768C8;
                }
                a.WriteU32(c.S0 + 100, (uint)(c.V0));
                c.A0 = (uint)(0U);
                c.T2 = (uint)(26U);
                c.T1 = (uint)(326U);
                c.T0 = (uint)(55U);
                c.A3 = (uint)(96U);
                c.A2 = (uint)(128U);
                c.V1 = (uint)(a.ReadU32(c.S0 + 100));
                c.V0 = (uint)(209715200U);
                a.WriteU32(c.S0 + 52, (uint)(c.V0));
                // Builds index × 52 from shifts and adds (2v, 3v, 12v, 13v, 52v). Index 3 gives
                // 156, and A1 becomes that offset from a fixed base, the first 52-byte record.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = (uint)(2148007936U);
                c.V1 = c.V1 + 28652U;
                c.A1 = c.V0 + c.V1;
            L_801766CC:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU16(c.A1 + 26, (ushort)(c.T2));
                a.WriteU16(c.A1 + 14, (ushort)(c.T1));
                // The halfword at 38 of each record gets the object's halfword at 36 plus one.
                c.V0 = (uint)(a.ReadU16(c.S0 + 36));
                c.V1 = c.A0;
                a.WriteU16(c.A1 + 50, (ushort)(c.T0));
                c.V0 = c.V0 + 1;
                // With the shifts below, this computes 4 × (A0 mod 4) using signed division; the
                // +3 makes a negative A0 round toward zero.
                if ((int)c.A0 >= 0)
                {
                    a.WriteU16(c.A1 + 38, (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    c.V1 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V0 << 2;
                c.V0 = c.A0 - c.V0;
                c.V0 = c.V0 << 2;
                // Bytes 12 and 36 get that value plus 8, and bytes 24 and 48 get it plus 12. For
                // A0 = 5, 4 × 1 = 4, giving 12 and 16.
                c.V1 = c.V0 + 8;
                c.V0 = c.V0 + 12;
                c.A0 = c.A0 + 1;
                a.WriteU8(c.A1 + 48, (byte)(c.V0));
                a.WriteU8(c.A1 + 24, (byte)(c.V0));
                c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
                a.WriteU8(c.A1 + 36, (byte)(c.V1));
                a.WriteU8(c.A1 + 12, (byte)(c.V1));
                // Bytes 13 and 25 get 96; bytes 37 and 49 and the twelve bytes at 4–6, 16–18,
                // 28–30 and 40–42 get 128.
                a.WriteU8(c.A1 + 25, (byte)(c.A3));
                a.WriteU8(c.A1 + 13, (byte)(c.A3));
                a.WriteU8(c.A1 + 49, (byte)(c.A2));
                a.WriteU8(c.A1 + 37, (byte)(c.A2));
                a.WriteU8(c.A1 + 42, (byte)(c.A2));
                a.WriteU8(c.A1 + 30, (byte)(c.A2));
                a.WriteU8(c.A1 + 18, (byte)(c.A2));
                a.WriteU8(c.A1 + 6, (byte)(c.A2));
                a.WriteU8(c.A1 + 41, (byte)(c.A2));
                a.WriteU8(c.A1 + 29, (byte)(c.A2));
                a.WriteU8(c.A1 + 17, (byte)(c.A2));
                a.WriteU8(c.A1 + 5, (byte)(c.A2));
                a.WriteU8(c.A1 + 40, (byte)(c.A2));
                a.WriteU8(c.A1 + 28, (byte)(c.A2));
                a.WriteU8(c.A1 + 16, (byte)(c.A2));
                a.WriteU8(c.A1 + 4, (byte)(c.A2));
                c.A1 = (uint)(a.ReadU32(c.A1));
                if (c.V0 != 0) goto L_801766CC;
                // The step at 8 is 262144 when 20 is zero and 4294705152 (-262144 as a signed
                // word) otherwise.
                c.V0 = (uint)(a.ReadU16(c.S0 + 20));
                if (c.V0 == 0)
                {
                    c.V1 = (uint)(262144U);
                }
                else
                {
                    c.V1 = (uint)(262144U);
                    c.V1 = (uint)(4294705152U);
                }
                c.A0 = c.S0;
                c.A1 = (uint)(25U);
                a.WriteU32(c.S0 + 8, (uint)(c.V1));
                // Makes the same table call as setup in func_us_801765A0, but with 25 in A1.
                c.V0 = (uint)(2147745792U);
                c.V0 = (uint)(a.ReadU32(c.V0 - 14220U));
                c.A3 = (uint)(2149056512U);
                c.A3 = c.A3 - 31084U;
                c.A2 = (uint)(1U);
                c.RA = (uint)(2149018092U);
                Dispatcher.Call(c, m, c.V0);
                // The next step is chosen as in the other method: +1 when the halfword at 48 is
                // below 2, otherwise +2. Offset 16 is set to 28 instead of cleared.
                c.A0 = (uint)(a.ReadU16(c.S0 + 44));
                c.V0 = (uint)(28U);
                a.WriteU16(c.S0 + 16, (ushort)(c.V0));
                c.V0 = (uint)(12U);
                a.WriteU8(c.S0 + 70, (byte)(c.V0));
                c.V0 = (uint)(10U);
                a.WriteU8(c.S0 + 71, (byte)(c.V0));
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                a.WriteU16(c.S0 + 18, (ushort)(0));
                c.V1 = c.A0 + 1;
                c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
                if (c.V0 != 0)
                {
                    a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                    goto L_801768F4;
                }
                a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                c.V0 = c.A0 + 2;
                a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                goto L_801768F4;
            }
            // Step 1: moves by the step at 8 and counts with the halfword at 124. At a signed
            // count of 3, CreateEventEntity_tt_003 gets the object, 220 and the halfword at 48
            // plus one, and the step advances.
            c.V0 = (uint)(a.ReadU32(c.S0));
            c.A0 = (uint)(a.ReadU32(c.S0 + 8));
            c.V1 = (uint)(a.ReadU16(c.S0 + 124));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 1;
            a.WriteU16(c.S0 + 124, (ushort)(c.V1));
            c.V1 = (uint)((int)c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V1 != 0)
            {
                a.WriteU32(c.S0, (uint)(c.V0));
                goto L_801768F4;
            }
            a.WriteU32(c.S0, (uint)(c.V0));
            c.A0 = c.S0;
            c.A2 = (uint)(a.ReadU16(c.S0 + 48));
            c.A1 = (uint)(220U);
            c.A2 = c.A2 + 1;
            c.RA = (uint)(2149018220U);
            CreateEventEntity_tt_003(c, m);
            c.V0 = (uint)(a.ReadU16(c.S0 + 44));
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L_801768F4;
        L_801767EC_2:
            c.V0 = (uint)(a.ReadU32(c.S0));
            c.A0 = (uint)(a.ReadU32(c.S0 + 8));
            c.V1 = (uint)(a.ReadU16(c.S0 + 124));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 1;
            a.WriteU16(c.S0 + 124, (ushort)(c.V1));
            c.V1 = (uint)((int)c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V1 != 0)
            {
                a.WriteU32(c.S0, (uint)(c.V0));
                goto L_801768F4;
            }
            a.WriteU32(c.S0, (uint)(c.V0));
        L_801768C8:
            c.A0 = c.S0;
            c.RA = (uint)(2149018292U);
            Dispatcher.Call(c, m, 2149021944U);
            goto L_801768F8;
        L_801768F4:
            c.A0 = (uint)(0U);
        L_801768F4_2:
            c.T0 = (uint)(2148990976U);
            c.T0 = c.T0 + 7440U;
            c.T2 = (uint)(c.T0 + 2);
            c.T1 = (uint)(11U);
            // A2 is the object's signed halfword at 2, and A3 is its signed halfword at 6 minus
            // 12.
            c.A2 = (uint)(unchecked((short)a.ReadU16(c.S0 + 2)));
            c.V0 = (uint)(unchecked((short)a.ReadU16(c.S0 + 6)));
            // Rebuilds the first record address from the index at 100, as index × 52 plus the same
            // fixed base as setup.
            c.V1 = (uint)(a.ReadU32(c.S0 + 100));
            c.A3 = unchecked((uint)((int)c.V0 - (int)12));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = (uint)(2148007936U);
            c.V1 = c.V1 + 28652U;
            c.A1 = c.V0 + c.V1;
        L_8017690C:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The halfword at 20 picks the side: zero adds table entries to A2, nonzero subtracts
            // them, and the end offsets flip sign to match.
            c.V0 = (uint)(a.ReadU16(c.S0 + 20));
            if (c.V0 == 0)
            {
                c.V1 = c.A0 << 1;
            }
            else
            {
                c.V1 = c.A0 << 1;
                c.V0 = c.V1 + c.T0;
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 + c.T2;
                // Mirrored side: 32 = A2 − entry i and 44 = A2 − entry i+1. Offset 8 is 16 below
                // 32 on the first pass and 32 below it otherwise.
                c.V0 = c.A2 - c.V0;
                a.WriteU16(c.A1 + 32, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.V1);
                c.V0 = c.A2 - c.V0;
                if (c.A0 != 0)
                {
                    a.WriteU16(c.A1 + 44, (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16(c.A1 + 44, (ushort)(c.V0));
                    c.V0 = (uint)(a.ReadU16(c.A1 + 32));
                    c.V0 = c.V0 - 16;
                    goto L_8017694C;
                }
                c.V0 = (uint)(a.ReadU16(c.A1 + 32));
                c.V0 = c.V0 - 32;
            L_8017694C:
                if (c.A0 != c.T1)
                {
                    a.WriteU16(c.A1 + 8, (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16(c.A1 + 8, (ushort)(c.V0));
                    c.V0 = (uint)(a.ReadU16(c.A1 + 44));
                    c.V0 = c.V0 - 16;
                    goto L_80176964;
                }
                // Offset 20 is 16 below 44 on the last pass (A0 = 11) and 32 below it otherwise.
                c.V0 = (uint)(a.ReadU16(c.A1 + 44));
                c.V0 = c.V0 - 32;
                goto L_80176964;
            }
            // Unmirrored side: 32 = A2 + entry i and 44 = A2 + entry i+1, with 8 and 20 moved
            // outward by 16 at the ends or by 32. With A2 = 100 and entries 0 and 6 on pass 0, 32
            // = 100, 44 = 106 and 8 = 116.
            c.V0 = c.V1 + c.T0;
            c.V0 = (uint)(a.ReadU16(c.V0));
            c.V1 = c.V1 + c.T2;
            c.V0 = c.A2 + c.V0;
            a.WriteU16(c.A1 + 32, (ushort)(c.V0));
            c.V0 = (uint)(a.ReadU16(c.V1));
            c.V0 = c.A2 + c.V0;
            if (c.A0 != 0)
            {
                a.WriteU16(c.A1 + 44, (ushort)(c.V0));
            }
            else
            {
                a.WriteU16(c.A1 + 44, (ushort)(c.V0));
                c.V0 = (uint)(a.ReadU16(c.A1 + 32));
                c.V0 = c.V0 + 16;
                goto L_8017695C;
            }
            c.V0 = (uint)(a.ReadU16(c.A1 + 32));
            c.V0 = c.V0 + 32;
        L_8017695C:
            if (c.A0 != c.T1)
            {
                a.WriteU16(c.A1 + 8, (ushort)(c.V0));
            }
            else
            {
                a.WriteU16(c.A1 + 8, (ushort)(c.V0));
                c.V0 = (uint)(a.ReadU16(c.A1 + 44));
                c.V0 = c.V0 + 16;
                goto L_80176964;
            }
            c.V0 = (uint)(a.ReadU16(c.A1 + 44));
            c.V0 = c.V0 + 32;
        L_80176964:
            a.WriteU16(c.A1 + 20, (ushort)(c.V0));
            // Halfwords 10 and 34 get A3 + 2i, and 22 and 46 get A3 + 2(i+1). With the halfword at
            // 6 equal to 100 and i = 3, these are 94 and 96.
            c.V1 = c.A0 << 1;
            c.V1 = c.A3 + c.V1;
            c.A0 = c.A0 + 1;
            c.V0 = c.A0 << 1;
            c.V0 = c.A3 + c.V0;
            a.WriteU16(c.A1 + 46, (ushort)(c.V0));
            a.WriteU16(c.A1 + 22, (ushort)(c.V0));
            c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
            a.WriteU16(c.A1 + 34, (ushort)(c.V1));
            a.WriteU16(c.A1 + 10, (ushort)(c.V1));
            // Follows the chain link at offset 0 and repeats until twelve records are done.
            c.A1 = (uint)(a.ReadU32(c.A1));
            if (c.V0 != 0) goto L_8017690C;
        L_801768F8:
            c.RA = (uint)(a.ReadU32(c.SP + 20));
            c.S0 = (uint)(a.ReadU32(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }
    }
}
