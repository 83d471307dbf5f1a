/*
 * Walks singly linked lists of records in the memory behind m, where each record holds its
 * successor's address at offset 0 and a one-byte flag at offset 43; inputs arrive in A0 and A1,
 * and results are returned in V0. Two finders return the first record whose flag is zero, or the
 * start of the first run of such records. Other routines flip the flags along a chain, zero fields
 * of the record after a head, or fill in the head and its successor. A last routine lowers twelve
 * colour bytes of a record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_mad
    {

        #region gfx Category

        //Start of FindFirstUnkPrim
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_mad(CpuContext c, IMemory m)
        {
            // m must actually be a PSMemory; any other IMemory makes this cast throw.
            PSMemory mem = (PSMemory)m;

            // A zero head address means an empty list, so the result is 0 and no memory is read.
            if (c.A0 == 0u)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            while (true)
            {
                // Interrupts are polled on every pass, so a long list walk does not hold them off.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A zero flag marks the record that is returned, e.g. head flag 1 and successor
                // flag 0 returns the successor's address.
                c.V0 = mem.ReadU8(c.A0 + 43u);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                // Follows the link at offset 0; reaching a zero link without finding a zero flag
                // ends with V0 = 0.
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0u)
                {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }

        //end of FindFirstUnkPrim


        //Start of FindFirstUnkPrim2
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_mad(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            if (c.A0 == 0u)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            // T0 is the wanted run length, taken from the low byte of A1, so it is 0–255.
            c.T0 = (uint)((byte)c.A1);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43u);
                if (c.V0 != 0u)
                {
                    // A record with a nonzero flag cannot start a run; the outer step moves to its
                    // successor.
                    c.V1 = 1u;
                }
                else
                {
                    c.V1 = 1u;
                    // A run of one record is already found, so the inner walk is needed only when
                    // T0 is above 1.
                    c.V0 = (uint)((int)(c.V1) < (int)(c.T0) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        // A3 keeps the run's first record, which is what gets returned.
                        c.A3 = c.A0;
                        c.A2 = (uint)((byte)c.A1);
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // If the list ends before the run reaches T0 records, no run can
                            // complete and the result is 0.
                            c.A0 = mem.ReadU32(c.A0);
                            if (c.A0 == 0u)
                            {
                                c.V0 = 0u;
                                return;
                            }
                            c.V0 = 0u;
                            c.V0 = mem.ReadU8(c.A0 + 43u);
                            if (c.V0 != 0u)
                            {
                                // A nonzero flag ends the run with V1 records counted; the outer
                                // step then skips this record through its link.
                                break;
                            }
                            c.V1 = (uint)((int)(c.V1) + 1);
                            c.V0 = (uint)((int)(c.V1) < (int)(c.A2) ? 1 : 0);
                        } while (c.V0 != 0u);
                    }
                    // Example: T0 = 3 and flags 0, 0, 0 count V1 to 3 and return the first; flags
                    // 0, 0, 1 stop at 2 and the search resumes after the third.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0u)
                {
                    break;
                }
                c.V0 = 0u;
            }
            c.V0 = 0u;
        }

        //end of FindFirstUnkPrim2


        //Start of PrimToggleVisibility
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_mad(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // The head's flag is flipped: zero becomes 1, and any nonzero value becomes 0.
            c.V0 = mem.ReadU8(c.A0 + 43u);
            if (c.V0 == 0u)
            {
                // Eight bytes of stack are reserved and released on both return paths; nothing is
                // stored in them.
                c.SP = c.SP - 8;
                c.V0 = 0x1u;
                mem.WriteU8(c.A0 + 43u, ((byte)(c.V0 & 0xFFu)));
            }
            else
            {
                c.SP = c.SP - 8;
                mem.WriteU8(c.A0 + 43u, ((byte)"\0"[0]));
            }

            // A1 is a signed count of records to process; zero or negative leaves only the head
            // flipped and returns the head.
            if ((int)(c.A1) <= 0)
            {
                c.V1 = 0u;
            }
            else
            {
                c.V1 = 0u;

                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A0 + 43u);
                    // A2 becomes the opposite of this record's flag, and bit 3 of the halfword at
                    // offset 50 is set when the flag is zero and cleared otherwise.
                    if (c.V0 == 0u)
                    {
                        c.A2 = 0u;
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        c.A2 = 1u;
                        c.V0 = (uint)((c.V0 | 0x8u));
                    }
                    else
                    {
                        c.A2 = 0u;
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        c.V0 = (uint)((c.V0 & 0xFFF7u));
                    }
                    mem.WriteU16(c.A0 + 50u, ((ushort)(c.V0 & 0xFFFFu)));
                    c.A0 = mem.ReadU32(c.A0);

                    // Running off the list end returns 0 instead of a record address.
                    if ((uint)((c.A0)) == 0u)
                    {
                        c.V1 = ((uint)((c.V1) + 1));
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = 0u;
                        c.SP = c.SP + 8;
                        return;
                    }
                    c.V1 = ((uint)((c.V1) + 1));
                    // Processing continues while fewer than A1 records are done.
                    c.V0 = (uint)(((int)(c.V1)) < ((int)(c.A1)) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    // The successor takes A2 as its flag before being processed, so flags
                    // alternate: with A1 = 2 and head flag 0, head stays 0, the next gets 1, and
                    // the one after gets 0.
                    mem.WriteU8(c.A0 + 43u, ((byte)c.A2));
                }
                // The record after the last processed one gets its flag but not its offset-50 bit,
                // and its address is returned.
                mem.WriteU8(c.A0 + 43u, ((byte)c.A2));
            }

            c.V0 = c.A0;
            c.SP = c.SP + 8;
        }
        //End of PrimToggleVisibility

        //Start of PrimResetNext
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_mad(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // V0 is the head's successor; it is written through without a zero check, so the head
            // must have one.
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.A0 + 19u, ((byte)"\0"[0]));

            mem.WriteU8(c.A0 + 31u, ((byte)"\0"[0]));

            mem.WriteU8(c.A0 + 43u, ((byte)"\0"[0]));

            // The successor's halfwords at even offsets 8–34 and bytes at 36, 37, 40 and 42 are
            // zeroed; its flag at 43 and halfword at 50 are left alone.
            mem.WriteU16(c.V0 + 20u, ((ushort)0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 22u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 10u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 8u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 14u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 12u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 18u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 16u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 24u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 26u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 28u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 30u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 36u, ((byte)"\0"[0]));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 37u, ((byte)"\0"[0]));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 40u, ((byte)"\0"[0]));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 42u, ((byte)"\0"[0]));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 32u, ((ushort)0));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 34u, ((ushort)0));

        }
        //End of PrimResetNext


        //Start of UnkPolyFunc2
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_mad(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // A 24-byte frame saves the caller's S0 and RA at offsets 16 and 20; both are restored
            // at the end.
            c.SP = c.SP - 24;
            mem.WriteU32((c.SP + 16u), c.S0);
            mem.WriteU32((c.SP + 20u), c.RA);
            // S0 keeps the head address so it is still at hand after the reset call.
            c.S0 = c.A0;
            c.RA = 0x80199700u;
            PrimResetNext_mad(c, m);

            // After the reset, the head's flag becomes 8, and the successor gets flag 1, byte 7
            // set to 2 and halfword 50 set to 10.
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 8u;
            mem.WriteU8(c.S0 + 43u, ((byte)(c.V0 & 0xFFu)));

            c.V0 = 1u;
            mem.WriteU8(c.V1 + 43u, ((byte)(c.V0 & 0xFFu)));

            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 2u;
            mem.WriteU8(c.V1 + 7u, ((byte)(c.V0 & 0xFFu)));

            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 10u;
            mem.WriteU16(c.V1 + 50u, ((ushort)(c.V0 & 0xFFFFu)));

            c.RA = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24;
        }
        //End of UnkPolyFunc2


        //Start of UnkPolyFunc0
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_mad(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // V0 holds the successor here and again at the end, so that address is what remains in
            // V0.
            c.V0 = mem.ReadU32(c.A0);
            // A1 is set to 8 once and used for both offset-50 stores; it stays 8 afterwards.
            c.A1 = 8u;
            mem.WriteU8(c.A0 + 43u, ((byte)"\0"[0]));

            mem.WriteU16(c.A0 + 50u, ((ushort)(c.A1 & 0xFFFFu)));

            mem.WriteU8(c.V0 + 43u, ((byte)"\0"[0]));

            c.V1 = mem.ReadU32(c.A0);
            c.V0 = 4u;
            mem.WriteU8(c.V1 + 7u, ((byte)(c.V0 & 0xFFu)));

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 50u, ((ushort)(c.A1 & 0xFFFFu)));

        }
        //End of UnkPolyFunc0

        #endregion

        #region unknown Category

        //Start of PrimDecreaseBrightness
        /// <summary>
        /// Decreases the three color channels of each of the four vertices of the primitive at A0 by A1, clamping wrapped values to zero. Sets V0 to 1 if any channel ends below 249.
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_mad(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.A2 = 0u;
            // The first group starts at offset 4, and groups are 12 bytes apart, so they lie at
            // offsets 4, 16, 28 and 40.
            c.A0 = ((uint)((c.A0) + 4));
            c.T0 = 0u;

            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = ((uint)c.A0);
                c.A3 = ((uint)((c.A0) + 3));

                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.V1);
                    // Only the low 8 bits of the difference are stored.
                    c.V0 = ((uint)((c.V0) - (c.A1)));
                    mem.WriteU8((c.V1), ((byte)(c.V0 & 0xFFu)));

                    c.V0 = mem.ReadU8(c.V1);
                    // The test uses the stored byte: 3 minus 5 stores 254, which is at least 249
                    // and becomes 0, while 100 minus 8 stores 92 and stays.
                    c.V0 = ((c.V0) < (249u) ? 1u : 0u);
                    if ((uint)((c.V0)) == 0u)
                    {
                        mem.WriteU8((c.V1), ((byte)(0u)));
                    }
                    else
                    {
                        // Any byte left below 249, including an exact 0, sets the result bit.
                        c.A2 = ((uint)((c.A2) | (1u)));
                    }

                    c.V1 = ((uint)((c.V1) + 1));
                    // Each group covers three consecutive bytes.
                    c.V0 = (uint)(((int)(c.V1)) < ((int)(c.A3)) ? 1 : 0);
                } while (c.V0 != 0u);

                // Four groups are processed in all.
                c.T0 = ((uint)((c.T0) + 1));
                c.V0 = (uint)(((int)(c.T0)) < 4 ? 1 : 0);
                if ((uint)((c.V0)) == 0u)
                {
                    break;
                }
                c.A0 = ((uint)((c.A0) + 12));
            }

            // A0 ends 52 bytes past its starting value; this has no effect on V0.
            c.A0 = ((uint)((c.A0) + 12));
            // The result is 0 only when every one of the twelve bytes was forced to zero.
            c.V0 = ((uint)((c.A2) & (255u)));
        }
        //End of PrimDecreaseBrightness
        #endregion

    }
}
