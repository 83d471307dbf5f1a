/*
 * Entity routines that work on emulated memory through a register context. Arguments arrive in
 * A0/A1, results are left in V0, and routines that make calls save S0/RA on a 24-byte stack frame.
 * FindValidTarget_tt_003 scans 128 entity slots for one that lies in a screen window and within
 * range of entity A0, and falls back to a shared round-robin cursor. CheckEntityValid_tt_003
 * applies the same window bounds to one entity. ExecuteAbilityInitialize_tt_003 and
 * func_us_80172EF8 are per-call steps keyed on entity halfwords; they reset animation through
 * SetAnimationFrame_tt_003 or end the entity through the routine at 0x801778F8, which
 * DestroyEntityPassthrough also forwards to.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_003
    {
        /// <summary>
        /// Reads one word from a table with 4-byte entries indexed by A1 and installs it at entity
        /// A0 +76. The halfwords at +80 and +82 are zeroed only when the stored word actually
        /// changes, so calling each frame with the same index does not restart them. Example: A1 =
        /// 3 shifts to 12, so the word comes from the base constant + 12 + 8208.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAnimationFrame_tt_003(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = c.A1 << 2;
            c.V0 = mem.ReadU32(c.A0 + 76);
            c.At = 2148990976u;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU32(c.At + 8208);
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.A0 + 76, c.V1);
                mem.WriteU16(c.A0 + 80, (ushort)(0));
                mem.WriteU16(c.A0 + 82, (ushort)(0));
            }
        }

        /// <summary>
        /// Scans 128 slots, 188 bytes apart from base T2, and leaves in V0 a slot address or 0. A
        /// slot qualifies when: halfwords +38 and +60 are nonzero; bit 0x200000 of word +52 is
        /// clear; x at +2 is in -16..272 and y at +6 is in 0..240; |dx| and |dy| to entity A0 are
        /// within a table range; the slot lies on the side given by A0 +20; and signed +62 is below
        /// 28672. The first qualifying slot lacking bit 0x80000 in +52 is marked and returned at
        /// once, while already-marked ones feed a round-robin pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindValidTarget_tt_003(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // T4 counts marked candidates accepted for the round-robin pass. T1 is the slot index,
            // and T3 walks a 128-word per-slot flag array in step with it.
            c.T4 = 0u;
            c.T2 = 2147942400u;
            c.T2 = c.T2 + 25304u;
            c.T1 = 0u;
            c.T7 = 2149056512u;
            c.T7 = c.T7 - 31084u;
            // T5 becomes 0x66666667. Taking the high word of a signed multiply by it, shifting
            // right 2 and subtracting the sign bit divides by 10, truncating toward zero.
            c.T5 = 1717960704u;
            c.T5 = c.T5 | 26215u;
            c.T6 = 524288u;
            // A2 points 52 bytes into the current slot, so the offsets below reach slot fields:
            // A2-14 is +38, A2-50 is +2, A2-46 is +6, A2+8 is +60 and A2+10 is +62.
            c.A2 = c.T2 + 52u;
            c.T3 = 2149056512u;
            c.T3 = c.T3 - 31804u;
            do
            {
                Interrupts.Poll(c, m);
                // Each visited slot's flag is cleared before testing, so a flag of 1 means the
                // slot qualified during this call.
                mem.WriteU32(c.T3, 0u);
                c.V0 = mem.ReadU16(c.A2 - 14);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.A2 + 8);
                    if (c.V0 == 0)
                    {
                        c.V1 = 2097152u;
                    }
                    else
                    {
                        c.V1 = 2097152u;
                        c.V0 = mem.ReadU32(c.A2);
                        c.V0 = c.V0 & c.V1;
                        if (c.V0 == 0)
                        {
                            // The x test is -16 <= x < 273. A slot outside it falls through to the
                            // next slot without touching T4 or its flag.
                            c.A3 = (uint)((short)(mem.ReadU16(c.A2 - 50)));
                            c.V0 = (uint)((int)c.A3 < (int)-16 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)((int)c.A3 < (int)273u ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)((int)c.A3 < (int)273u ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.T0 = (uint)((short)(mem.ReadU16(c.A2 - 46)));
                                    c.V0 = (uint)((int)c.T0 < (int)241u ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        if ((int)c.T0 >= (int)0)
                                        {
                                            // The word at T7 divided by 10 and scaled by 16
                                            // selects a 16-byte table entry. For example, 25 gives
                                            // 2 and offset 32. That entry's words at +6764, +6768
                                            // and +6772 supply the +62 threshold, the enable word
                                            // tested here and the distance range.
                                            c.V0 = mem.ReadU32(c.T7);
                                            c.LO = (uint)(unchecked((int)c.V0 * (int)c.T5));
                                            c.HI = (uint)(unchecked((int)(((long)((int)c.V0) * (long)((int)c.T5)) >> 32)));
                                            c.V0 = (uint)((int)c.V0 >> 31);
                                            c.V1 = c.HI;
                                            c.V1 = (uint)((int)c.V1 >> 2);
                                            c.V1 = c.V1 - c.V0;
                                            c.V1 = c.V1 << 4;
                                            c.At = 2148990976u;
                                            c.At = c.At + c.V1;
                                            c.V0 = mem.ReadU32(c.At + 6768);
                                            // When the entry's +6768 word is zero, slots with bit
                                            // 8 set in halfword +60 are skipped. When it is
                                            // nonzero, that bit is not examined.
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = mem.ReadU16(c.A2 + 8);
                                                c.V0 = c.V0 & 8u;
                                                if (c.V0 != 0)
                                                {
                                                    goto L_NextSlot;
                                                }
                                            }
                                            c.A1 = (uint)((short)(mem.ReadU16(c.A0 + 2)));
                                            c.At = 2148990976u;
                                            c.At = c.At + c.V1;
                                            c.V1 = mem.ReadU32(c.At + 6772);
                                            // The absolute x difference and then the absolute y
                                            // difference must each be no greater than the range
                                            // word. For example, range 40 with caller x 100
                                            // accepts slot x from 60 to 140.
                                            c.V0 = c.A1 - c.A3;
                                            if ((int)c.V0 < (int)0)
                                            {
                                                c.V0 = 0u - c.V0;
                                            }
                                            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = (uint)((short)(mem.ReadU16(c.A0 + 6)));
                                                c.V0 = c.V0 - c.T0;
                                                if ((int)c.V0 < (int)0)
                                                {
                                                    c.V0 = 0u - c.V0;
                                                }
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 == 0)
                                                {
                                                    // With +20 nonzero, the slot must not be right of
                                                    // the caller (A1 >= A3). With +20 zero, it must not
                                                    // be left of the caller (A3 >= A1). Equal x passes
                                                    // either way.
                                                    c.V0 = mem.ReadU16(c.A0 + 20);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
                                                    }
                                                    else
                                                    {
                                                        c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
                                                        c.V0 = (uint)((int)c.A3 < (int)c.A1 ? 1 : 0);
                                                    }
                                                    if (c.V0 == 0)
                                                    {
                                                        // Only the upper bound of 28672 is applied to signed
                                                        // +62 in this scan.
                                                        c.A1 = (uint)((short)(mem.ReadU16(c.A2 + 10)));
                                                        c.V0 = (uint)((int)c.A1 < (int)28672 ? 1 : 0);
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V1 = mem.ReadU32(c.A2);
                                                            c.V0 = c.V1 & c.T6;
                                                            // Bit 0x80000 of word +52 separates fresh candidates
                                                            // from ones already marked by an earlier call.
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = c.V1 | c.T6;
                                                            }
                                                            else
                                                            {
                                                                // A fresh candidate is claimed immediately: the bit
                                                                // is written back into the slot and the slot address
                                                                // in T2 is returned in V0.
                                                                c.V0 = c.V1 | c.T6;
                                                                mem.WriteU32(c.A2, c.V0);
                                                                c.V0 = c.T2;
                                                                return;
                                                            }
                                                            // A marked slot counts only when its +62 value is at
                                                            // least the entry's +6764 threshold. In that case T4
                                                            // rises and the slot's flag becomes 1.
                                                            c.V0 = mem.ReadU32(c.T7);
                                                            c.LO = (uint)(unchecked((int)c.V0 * (int)c.T5));
                                                            c.HI = (uint)(unchecked((int)(((long)((int)c.V0) * (long)((int)c.T5)) >> 32)));
                                                            c.V0 = (uint)((int)c.V0 >> 31);
                                                            c.V1 = c.HI;
                                                            c.V1 = (uint)((int)c.V1 >> 2);
                                                            c.V1 = c.V1 - c.V0;
                                                            c.V1 = c.V1 << 4;
                                                            c.At = 2148990976u;
                                                            c.At = c.At + c.V1;
                                                            c.V0 = mem.ReadU32(c.At + 6764);
                                                            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = 1u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 1u;
                                                                c.T4 = c.T4 + 1;
                                                                mem.WriteU32(c.T3, c.V0);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                L_NextSlot:
                c.T3 = c.T3 + 4;
                c.T1 = c.T1 + 1;
                c.A2 = c.A2 + 188;
                c.V0 = (uint)((int)c.T1 < (int)128 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.T2 = c.T2 + 188;
            }
            while(true);
            c.T2 = c.T2 + 188;
            // The round-robin pass runs only when no fresh candidate was claimed and at least one
            // marked slot was flagged.
            if (c.T4 != 0)
            {
                c.V1 = 2149056512u;
                // The shared cursor is reduced with a C-style remainder by 128. Negative values
                // get 127 added before the shift, so 130 becomes 2 and -3 stays -3.
                c.V1 = mem.ReadU32(c.V1 - 31008);
                if ((int)c.V1 >= (int)0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 127;
                }
                c.A0 = (uint)((int)c.V0 >> 7);
                c.V0 = c.A0 << 7;
                c.A0 = c.V1 - c.V0;
                c.T1 = 0u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 - 31804;
                c.A2 = 2147942400u;
                c.A2 = c.A2 + 25304;
                c.V0 = c.A0 << 2;
                do
                {
                    Interrupts.Poll(c, m);
                    // Each step reads slot A0's flag. When the flag is zero, A0 moves to (A0+1)
                    // mod 128 and the next slot is tried.
                    c.V0 = c.V0 + c.A1;
                    c.V0 = mem.ReadU32(c.V0);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A0 + 1;
                    }
                    else
                    {
                        c.V1 = c.A0 + 1;
                        // The slot address is A2 + 188*A0, formed as ((A0*3)<<4 - A0)<<2. For
                        // example, slot 5 is 940 bytes past the base.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.A0;
                        c.V0 = c.V0 << 2;
                        c.T2 = c.V0 + c.A2;
                        if ((int)c.V1 >= (int)0)
                        {
                            c.V0 = c.V1;
                        }
                        else
                        {
                            c.V0 = c.V1;
                            c.V0 = c.A0 + 128;
                        }
                        c.V0 = (uint)((int)c.V0 >> 7);
                        c.V0 = c.V0 << 7;
                        c.V0 = c.V1 - c.V0;
                        c.At = 2149056512u;
                        // The cursor is saved as one past the returned slot, modulo 128, so the
                        // next call resumes after it. A hit at slot 127 stores 0.
                        mem.WriteU32(c.At - 31008, c.V0);
                        c.V0 = c.T2;
                        return;
                    }
                    if ((int)c.V1 >= (int)0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = c.A0 + 128;
                    }
                    c.A0 = (uint)((int)c.V0 >> 7);
                    c.V0 = c.A0 << 7;
                    c.A0 = c.V1 - c.V0;
                    c.T1 = c.T1 + 1;
                    // After 128 steps every slot has been visited once, and the search stops.
                    c.V0 = (uint)((int)c.T1 < (int)128 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.A0 << 2;
                }
                while(true);
                c.V0 = c.A0 << 2;
            }
            // V0 = 0 reports that nothing was selected, whether no candidate existed or the
            // round-robin pass found no flag.
            c.V0 = 0u;
        }

        /// <summary>
        /// Leaves 1 in V0 when entity A0 passes these tests, otherwise 0: +60 is nonzero, signed x
        /// at +2 is in -16..272, signed y at +6 is in 0..240, and signed +62 is strictly between 0
        /// and 28672. For example, x 100, y 50, +62 10 gives 1, while the same entity with +62 of 0
        /// or 28672 gives 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckEntityValid_tt_003(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU16(c.A0 + 60);
            if (c.V0 == 0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V1 = (uint)((short)(mem.ReadU16(c.A0 + 2)));
            c.V0 = (uint)((int)c.V1 < (int)-16 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V0 = (uint)((int)c.V1 < (int)273u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            c.V1 = (uint)((short)(mem.ReadU16(c.A0 + 6)));
            c.V0 = (uint)((int)c.V1 < (int)241u ? 1 : 0);
            // A y of 241 or more skips this block and reaches the 0 at the end.
            if (c.V0 != 0)
            {
                if ((int)c.V1 < (int)0)
                {
                    c.V0 = 0u;
                    return;
                }
                c.V0 = 0u;
                c.A0 = (uint)((short)(mem.ReadU16(c.A0 + 62)));
                // Values of 28672 and above end at the final 0. Below that, the comparison with 0
                // rejects zero and negative values.
                c.V0 = (uint)((int)c.A0 < (int)28672 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(0 < (int)c.A0 ? 1 : 0);
                    return;
                }
                c.V0 = (uint)(0 < (int)c.A0 ? 1 : 0);
            }
            c.V0 = 0u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void unused_2DBC(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Runs once per call for entity A0, kept in S0. It chooses a reset path from the current
        /// +38 halfword and from whether +126 is zero. On every path it finishes by copying +38
        /// into +126 and clearing a global word, so +126 holds the +38 value seen on the previous
        /// call. With +126 zero, only +38 values 209 and 216 act; they also seed +132 from rand and
        /// set +134 to 0, +136 to 8 and +138 to 32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExecuteAbilityInitialize_tt_003(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The frame keeps S0 and RA across the calls to SetAnimationFrame_tt_003 and rand, and
            // both are restored before returning.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            if (c.V0 != 0)
            {
                c.V0 = 214u;
            }
            else
            {
                c.V0 = 214u;
                c.V1 = mem.ReadU16(c.S0 + 38);
                c.V0 = 209u;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.V0 = 216u;
                    if (c.V1 != c.V0)
                    {
                        goto L_802C2F6C;
                    }
                }
                c.V0 = 201457664u;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.A1 = 0u;
                c.RA = 0x80172E10;
                SetAnimationFrame_tt_003(c, m);
                c.RA = 0x80172E18;
                {SoTN_main.rand(c, m);}
                c.V1 = c.V0;
                // rand's result is reduced by a C-style remainder of 4096, with 4095 added first
                // when negative. So 5000 stores 904, and a negative result stays negative.
                if ((int)c.V1 >= (int)0)
                {
                    c.V0 = (uint)((int)c.V0 >> 12);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.V1 + 4095;
                    c.V0 = (uint)((int)c.V0 >> 12);
                }
                // Both reset paths also write 201457664 to word +52 and reset the animation with
                // index 0 before incrementing +44.
                c.V0 = c.V0 << 12;
                c.V0 = c.V1 - c.V0;
                mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
                c.V0 = 8u;
                mem.WriteU16(c.S0 + 136, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = 32u;
                mem.WriteU16(c.S0 + 134, (ushort)(0));
                mem.WriteU16(c.S0 + 138, (ushort)(c.V1));
                goto L_802C2F28;
            }
            // With +126 nonzero, +38 values 209 to 211, 214 and 216 take the shorter reset, which
            // leaves +132..+138 untouched. The values 212, 213, 215, anything below 209 and
            // anything above 216 go straight to the common exit.
            c.V1 = mem.ReadU16(c.S0 + 38);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)215u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < (int)215u ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)212u ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < (int)212u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)((int)c.V1 < (int)209u ? 1 : 0);
                        goto L_802C2F6C;
                    }
                    c.V0 = (uint)((int)c.V1 < (int)209u ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        goto L_802C2F6C;
                    }
                    c.A0 = c.S0;
                    goto L_802C2F00;
                }
                c.V0 = 216u;
                if (c.V1 != c.V0)
                {
                    goto L_802C2F6C;
                }
            }
            c.A0 = c.S0;
            L_802C2F00:
            c.A1 = 0u;
            c.V0 = 201457664u;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.RA = 0x80172EA4;
            SetAnimationFrame_tt_003(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44);
            L_802C2F28:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            L_802C2F6C:
            c.V0 = mem.ReadU16(c.S0 + 38);
            // The global word is cleared and +126 is updated on every path.
            c.At = 2149056512u;
            mem.WriteU32(c.At - 31024, 0u);
            mem.WriteU16(c.S0 + 126, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Keeps RA on a 24-byte frame and forwards A0-A3 unchanged to the routine dispatched at
        /// 0x801778F8. func_us_80172EF8 calls the same address with its entity when it ends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntityPassthrough(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.RA = 0x80172EE8;
            Dispatcher.Call(c, m, 0x801778F8);
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Per-call step for entity A0, driven by halfword +44. State 0 configures two linked
        /// 52-byte records. State 1 grows signed +126 by 8 per call up to 256. State 2 counts +128
        /// up to 51, then spawns an entity and ends. Before dispatching, words +0 and +4 are copied
        /// from the record that word +140 points to, on every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_80172EF8(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 140);
            c.V1 = mem.ReadU32(c.S0 + 140);
            c.V0 = mem.ReadU32(c.V0);
            mem.WriteU32(c.S0 + 0, c.V0);
            c.V0 = mem.ReadU32(c.V1 + 4);
            c.V1 = mem.ReadU16(c.S0 + 44);
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = 1u;
            // Dispatch on +44: 0 goes to setup, 1 to grow, 2 to hold, and any other value runs
            // only the drawing step.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)2u ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < (int)2u ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 4u;
                        goto L_802C3214;
                    }
                    c.A0 = 4u;
                    goto L_802C361C;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L_802C361C;
                }
                goto L_802C3418;
                L_802C3214:
                c.V0 = 2147745792u;
                // The function pointer read from a global is called with A0 4 and A1 2. Its low 16
                // bits, sign-extended, are stored in +100 as a record index. A result of -1 sends
                // the entity straight to the ending call with nothing configured or drawn.
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 2u;
                c.RA = 0x80172F74;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 4294967295u;
                if (c.V0 == c.V1)
                {
                    mem.WriteU32(c.S0 + 100, c.V0);
                    goto L_802C354C;
                }
                mem.WriteU32(c.S0 + 100, c.V0);
                c.V0 = 75497472u;
                c.A2 = 26u;
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.A1 = 323u;
                mem.WriteU32(c.S0 + 52, c.V0);
                // The record address is the base + 52*index, formed as ((i*3)<<2 + i)<<2. For
                // example, index 2 lies 104 bytes in.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V0 = 53u;
                mem.WriteU16(c.A3 + 26, (ushort)(c.A2));
                mem.WriteU16(c.A3 + 14, (ushort)(c.A1));
                c.A0 = mem.ReadU16(c.S0 + 36);
                c.V1 = 192u;
                mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                // All twelve bytes in the four three-byte groups at +4, +16, +28 and +40 of the
                // first record get 192. Halfword +38 of each record becomes the entity's +36 plus
                // 1.
                mem.WriteU8(c.A3 + 42, (byte)(c.V1));
                mem.WriteU8(c.A3 + 30, (byte)(c.V1));
                mem.WriteU8(c.A3 + 18, (byte)(c.V1));
                mem.WriteU8(c.A3 + 6, (byte)(c.V1));
                mem.WriteU8(c.A3 + 41, (byte)(c.V1));
                mem.WriteU8(c.A3 + 29, (byte)(c.V1));
                mem.WriteU8(c.A3 + 17, (byte)(c.V1));
                mem.WriteU8(c.A3 + 5, (byte)(c.V1));
                mem.WriteU8(c.A3 + 40, (byte)(c.V1));
                mem.WriteU8(c.A3 + 28, (byte)(c.V1));
                mem.WriteU8(c.A3 + 16, (byte)(c.V1));
                mem.WriteU8(c.A3 + 4, (byte)(c.V1));
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.A3 + 38, (ushort)(c.A0));
                // The word at +0 of the first record locates the second record. It gets the same
                // +14 and +26 values but a different +50, plus byte values 63, 0, 192 and 255
                // written at paired offsets.
                c.A3 = mem.ReadU32(c.A3 + 0);
                mem.WriteU16(c.A3 + 26, (ushort)(c.A2));
                mem.WriteU16(c.A3 + 14, (ushort)(c.A1));
                c.A0 = mem.ReadU16(c.S0 + 36);
                c.V0 = 1077u;
                mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
                c.V0 = 63u;
                mem.WriteU8(c.A3 + 48, (byte)(c.V0));
                mem.WriteU8(c.A3 + 24, (byte)(c.V0));
                c.V0 = 255u;
                mem.WriteU8(c.A3 + 36, (byte)(0));
                mem.WriteU8(c.A3 + 12, (byte)(0));
                mem.WriteU8(c.A3 + 25, (byte)(c.V1));
                mem.WriteU8(c.A3 + 13, (byte)(c.V1));
                mem.WriteU8(c.A3 + 49, (byte)(c.V0));
                mem.WriteU8(c.A3 + 37, (byte)(c.V0));
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.A3 + 38, (ushort)(c.A0));
                // Zeroing +124 and +126 starts state 1 from size 0. +44 becomes 1, and drawing
                // still runs on this same call.
                mem.WriteU16(c.S0 + 124, (ushort)(0));
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S0 + 126, (ushort)(0));
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                goto L_802C361C;
            }
            // State 1: +124 cycles through 0..7 and +126 grows by 8. When the signed new value
            // reaches 256 (after 32 calls from 0), +44 moves to 2. +128 is also advanced here, and
            // state 0 does not reset it.
            c.V1 = mem.ReadU16(c.S0 + 124);
            c.V0 = mem.ReadU16(c.S0 + 126);
            c.V1 = c.V1 + 1;
            c.V1 = c.V1 & 7u;
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.S0 + 126, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)256u ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 124, (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16(c.S0 + 124, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
            goto L_802C361C;
            L_802C3418:
            c.V1 = mem.ReadU16(c.S0 + 124);
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = c.V1 + 1;
            c.V1 = c.V1 & 7u;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)51u ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 124, (ushort)(c.V1));
                goto L_802C361C;
            }
            mem.WriteU16(c.S0 + 124, (ushort)(c.V1));
            // CreateEventEntity_tt_003 receives the entity with A1 219 and A2 0. The ending call
            // follows, and this call returns without drawing.
            c.A0 = c.S0;
            c.A1 = 219u;
            c.A2 = 0u;
            c.RA = 0x801730FC;
            CreateEventEntity_tt_003(c, m);
            L_802C354C:
            c.A0 = c.S0;
            c.RA = 0x80173104;
            Dispatcher.Call(c, m, 0x801778F8);
            goto L_802C3870;
            L_802C361C:
            c.V0 = mem.ReadU16(c.S0 + 20);
            c.V1 = (uint)((short)(mem.ReadU16(c.S0 + 2)));
            if (c.V0 != 0)
            {
                c.A2 = c.V1 + 6;
            }
            else
            {
                c.A2 = c.V1 + 6;
                c.A2 = c.V1 - 6;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652;
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A1 = (uint)((short)(mem.ReadU16(c.S0 + 6)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            // +124 indexes 16-byte entries. The bytes at +7028, +7032, +7036 and +7040 of the
            // entry are copied into pairs of first-record bytes.
            c.V1 = (uint)((short)(mem.ReadU16(c.S0 + 124)));
            c.V0 = c.V0 << 2;
            c.V1 = c.V1 << 4;
            c.At = 2148990976u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8(c.At + 7028);
            c.A3 = c.V0 + c.A0;
            mem.WriteU8(c.A3 + 24, (byte)(c.V1));
            mem.WriteU8(c.A3 + 12, (byte)(c.V1));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 124)));
            c.V0 = c.V0 << 4;
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 7032);
            mem.WriteU8(c.A3 + 48, (byte)(c.V0));
            mem.WriteU8(c.A3 + 36, (byte)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 124)));
            c.V0 = c.V0 << 4;
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 7036);
            mem.WriteU8(c.A3 + 37, (byte)(c.V0));
            mem.WriteU8(c.A3 + 13, (byte)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 124)));
            c.V0 = c.V0 << 4;
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 7040);
            mem.WriteU8(c.A3 + 49, (byte)(c.V0));
            mem.WriteU8(c.A3 + 25, (byte)(c.V0));
            // Dividing signed +126 by 32 or 8 first adds 31 or 7 when the value is negative, so
            // the result rounds toward zero like C division.
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            if ((int)c.V0 >= (int)0)
            {
                c.A1 = c.A1 - 12;
            }
            else
            {
                c.A1 = c.A1 - 12;
                c.V0 = c.V0 + 31;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.A2 - c.V0;
            // With s = +126, the first record spans A2 ± s/32 horizontally and A1 - s/8 to A1
            // vertically. For example, s 256, x 100, +20 nonzero and y 50 give x from 98 to 114
            // and y from 6 to 38.
            mem.WriteU16(c.A3 + 32, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 8, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 31;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A3 + 44, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 20, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.A3 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 10, (ushort)(c.V0));
            c.V0 = c.A1;
            mem.WriteU16(c.A3 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 34, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 126);
            // For the second record, s is halved toward zero using its sign bit and written to all
            // twelve group bytes, so s 256 writes 128.
            c.A3 = mem.ReadU32(c.A3 + 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.A3 + 42, (byte)(c.V0));
            mem.WriteU8(c.A3 + 30, (byte)(c.V0));
            mem.WriteU8(c.A3 + 18, (byte)(c.V0));
            mem.WriteU8(c.A3 + 6, (byte)(c.V0));
            mem.WriteU8(c.A3 + 41, (byte)(c.V0));
            mem.WriteU8(c.A3 + 29, (byte)(c.V0));
            mem.WriteU8(c.A3 + 17, (byte)(c.V0));
            mem.WriteU8(c.A3 + 5, (byte)(c.V0));
            mem.WriteU8(c.A3 + 40, (byte)(c.V0));
            mem.WriteU8(c.A3 + 28, (byte)(c.V0));
            mem.WriteU8(c.A3 + 16, (byte)(c.V0));
            mem.WriteU8(c.A3 + 4, (byte)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            // The second record is a square of half-size d = (256 - s)/8 around (A2, A1). d falls
            // from 32 at s 0 to 0 at s 256, while the first record grows.
            c.V1 = 256u;
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A2 - c.V0;
            mem.WriteU16(c.A3 + 32, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 8, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A3 + 44, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 20, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.A3 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 10, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S0 + 126)));
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.V0 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.A3 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 34, (ushort)(c.V0));
            L_802C3870:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
