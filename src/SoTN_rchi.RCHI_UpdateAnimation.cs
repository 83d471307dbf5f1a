/*
 * Steps, searches and edits records chained through their first word, taking arguments in A0 and
 * A1 of the CpuContext and returning results in V0. RCHI_UpdateAnimation moves a record through a
 * table of 5-byte entries. It keeps a frame index at +19 and a countdown at +31, and
 * RCHI_PrimResetNext clears both. The search and toggle routines follow links until they reach a
 * null one, testing or rewriting the byte at +43 and the 8 bit of the half-word at +50. Every loop
 * pass calls Interrupts.Poll.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        /// <summary>
        /// A0 is the entry table and A1 the record. While the countdown is non-zero it is only
        /// decremented, and V0 returns 1. When it is 0, the entry at index*5 decides what happens:
        /// a first byte of 0 restarts at entry 0, 255 holds the current entry, and any other value
        /// becomes the new countdown and loads that entry. The first two cases return 0 and the
        /// last returns 129.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_UpdateAnimation(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Eight stack bytes hold an entry's second half-word so that its two bytes can be read
            // back one at a time.
            c.SP = c.SP - 8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8((uint)(c.A3 + 19));
            c.A2 = 0;
            // Index*5 is built as (index<<2)+index and masked to 8 bits, so index 3 gives offset
            // 15 and index 52 gives 260&255 = 4.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255;
            c.V0 = mem.ReadU8((uint)(c.A3 + 31));
            c.A1 = c.T0 + c.V1;
            bool countDown = true;
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU8((uint)c.A1);
                c.V0 = 255;
                // End of table: entry 0's first byte becomes the countdown and skips the decrement
                // below. Entry 0 is loaded and index 1 is stored, so the next expiry reads offset
                // 5.
                if (c.V1 == 0)
                {
                    mem.WriteU8((uint)(c.A3 + 19), (byte)0);
                    mem.WriteU8((uint)(c.A3 + 31), (byte)0);
                    c.V0 = mem.ReadU8((uint)c.T0);
                    mem.WriteU8((uint)(c.A3 + 31), (byte)c.V0);
                    c.V0 = 0;
                    c.A1 = mem.ReadU8((uint)(c.T0 + 4));
                    c.A0 = mem.ReadU8((uint)(c.T0 + 1));
                    c.A2 = mem.ReadU8((uint)(c.T0 + 3));
                    c.V1 = mem.ReadU8((uint)(c.T0 + 2));
                    c.A1 = c.A1 << 8;
                    // Bytes 1-2 and 3-4 each form a half-word, low byte first. For example,
                    // 16,0,8,16 give 16 and 4104, so +12 gets 16 and +48 gets 4120. +24 gets the
                    // first value plus the second half-word's byte at SP, and +36 gets the first
                    // value plus its byte at SP+1 shifted left 8.
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16((uint)(c.SP), (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    mem.WriteU16((uint)(c.A3 + 12), (ushort)c.A0);
                    c.V1 = mem.ReadU8((uint)c.SP);
                    c.A1 = mem.ReadU8((uint)(c.A3 + 19));
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU16((uint)(c.A3 + 24), (ushort)c.V1);
                    c.V1 = mem.ReadU8((uint)(c.SP + 1));
                    c.A1 = c.A1 + 1;
                    mem.WriteU16((uint)(c.A3 + 48), (ushort)c.A2);
                    mem.WriteU8((uint)(c.A3 + 19), (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16((uint)(c.A3 + 36), (ushort)c.A0);
                    countDown = false;
                }
                else if (c.V1 == c.V0)
                {
                    // A first byte of 255 changes neither the index nor the countdown, so each
                    // later call reads this entry again and returns 0.
                    c.A2 = 128;
                    c.V0 = 0;
                    countDown = false;
                }
                else
                {
                    // The first byte is the frame length. It is stored and then decremented once
                    // below, so a length of 3 returns 129 now and 1 on the next two calls before
                    // the following entry is read.
                    c.A2 = 128;
                    c.V0 = mem.ReadU8((uint)c.A1);
                    c.A1 = c.A1 + 1;
                    mem.WriteU8((uint)(c.A3 + 31), (byte)c.V0);
                    c.V1 = mem.ReadU8((uint)c.A1);
                    c.A0 = mem.ReadU8((uint)(c.A1 + 1));
                    c.A1 = c.A1 + 2;
                    c.V0 = mem.ReadU8((uint)(c.A1 + 1));
                    c.A1 = mem.ReadU8((uint)c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16((uint)(c.SP), (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    mem.WriteU16((uint)(c.A3 + 12), (ushort)c.V1);
                    c.V0 = mem.ReadU8((uint)c.SP);
                    c.A0 = mem.ReadU8((uint)(c.A3 + 19));
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU16((uint)(c.A3 + 24), (ushort)c.V0);
                    c.V0 = mem.ReadU8((uint)(c.SP + 1));
                    c.A0 = c.A0 + 1;
                    mem.WriteU16((uint)(c.A3 + 48), (ushort)c.A1);
                    mem.WriteU8((uint)(c.A3 + 19), (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16((uint)(c.A3 + 36), (ushort)c.V1);
                }
            }
            if (countDown)
            {
                c.V0 = c.A2 | 1;
                c.V1 = mem.ReadU8((uint)(c.A3 + 31));
                c.V0 = c.V0 & 255;
                c.V1 = c.V1 - 1;
                mem.WriteU8((uint)(c.A3 + 31), (byte)c.V1);
            }
            c.SP = c.SP + 8;
        }

        /// <summary>
        /// Returns the first record, starting at A0, whose byte at +43 is 0. Returns 0 for a null
        /// A0 or when the chain ends without such a record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_FindFirstUnkPrim(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((uint)(c.A0 + 43));
                if (c.V0 == 0)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32((uint)c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
        }

        /// <summary>
        /// Returns the first record of the first run of A1&amp;255 consecutive records whose byte
        /// at +43 is 0, or 0 if there is none. A count of 0 never equals a run length, which starts
        /// at 1, so it always returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_FindFirstUnkPrim2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.T0 = c.A1 & 255;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((uint)(c.A0 + 43));
                if (c.V0 != 0)
                {
                    c.V1 = 1;
                }
                else
                {
                    c.V1 = 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        // A3 keeps the start of the run. For example, count 3 over flags
                        // 0,0,1,0,0,0 breaks at the third record, resumes past it and returns the
                        // fourth.
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 255;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32((uint)c.A0);
                            if (c.A0 == 0)
                            {
                                // The chain ended inside a run, so no later run can exist.
                                c.V0 = 0;
                                return;
                            }
                            c.V0 = 0;
                            c.V0 = mem.ReadU8((uint)(c.A0 + 43));
                            if (c.V0 != 0)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 1;
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                        } while (c.V0 != 0);
                    }
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32((uint)c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
        }

        /// <summary>
        /// Flips the A0 record's +43 between 0 and 1. Then, for A1 records, it sets the 8 bit of
        /// +50 where +43 is 0 and clears it otherwise, and gives each next record the opposite +43,
        /// so the flags alternate. Returns the record reached after A1 steps, which gets its +43
        /// but not its +50; returns A0 when A1 is at most 0, or 0 if the chain ends first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_PrimToggleVisibility(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU8((uint)(c.A0 + 43));
            c.SP = c.SP - 8;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                mem.WriteU8((uint)(c.A0 + 43), (byte)c.V0);
            }
            else
            {
                mem.WriteU8((uint)(c.A0 + 43), (byte)0);
            }
            if ((int)c.A1 <= 0)
            {
                c.V1 = 0;
                c.V0 = c.A0;
            }
            else
            {
                c.V1 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8((uint)(c.A0 + 43));
                    if (c.V0 == 0)
                    {
                        c.A2 = 0;
                        c.V0 = mem.ReadU16((uint)(c.A0 + 50));
                        c.A2 = 1;
                        c.V0 = c.V0 | 8;
                    }
                    else
                    {
                        c.A2 = 0;
                        c.V0 = mem.ReadU16((uint)(c.A0 + 50));
                        c.V0 = c.V0 & 65527;
                    }
                    mem.WriteU16((uint)(c.A0 + 50), (ushort)c.V0);
                    c.A0 = mem.ReadU32((uint)c.A0);
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V1 + 1;
                        Interrupts.Poll(c, m);
                        c.V0 = 0;
                        break;
                    }
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        mem.WriteU8((uint)(c.A0 + 43), (byte)c.A2);
                        c.V0 = c.A0;
                        break;
                    }
                    mem.WriteU8((uint)(c.A0 + 43), (byte)c.A2);
                }
            }
            c.SP = c.SP + 8;
        }

        /// <summary>
        /// Zeroes the A0 record's bytes at +19, +31 and +43, so RCHI_UpdateAnimation given this
        /// record next reads entry 0. Also zeroes the linked record's half-words at every even
        /// offset from 8 to 34 and its bytes at 36, 37, 40 and 42. The link at +0 must hold a
        /// record's address, because every write to the linked record goes through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_PrimResetNext(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU8((uint)(c.A0 + 19), (byte)0);
            mem.WriteU8((uint)(c.A0 + 31), (byte)0);
            mem.WriteU8((uint)(c.A0 + 43), (byte)0);
            mem.WriteU16((uint)(c.V0 + 20), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 22), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 10), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 8), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 14), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 12), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 18), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 16), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 24), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 26), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 28), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 30), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU8((uint)(c.V0 + 36), (byte)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU8((uint)(c.V0 + 37), (byte)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU8((uint)(c.V0 + 40), (byte)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU8((uint)(c.V0 + 42), (byte)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 32), (ushort)0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 34), (ushort)0);
        }

        /// <summary>
        /// Resets the record and its successor via RCHI_PrimResetNext, then sets the record's +43
        /// to 8 and the successor's +43 to 1, +7 to 2 and +50 to 10. The reset must come first
        /// because it zeroes the record's +43.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A9D84_rchi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            // S0 keeps the record across the call, and both S0 and RA are restored before
            // returning.
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            c.S0 = c.A0;
            c.RA = 2149227928;
            RCHI_PrimResetNext(c, m);
            c.V1 = mem.ReadU32((uint)c.S0);
            c.V0 = 8;
            mem.WriteU8((uint)(c.S0 + 43), (byte)c.V0);
            c.V0 = 1;
            mem.WriteU8((uint)(c.V1 + 43), (byte)c.V0);
            c.V1 = mem.ReadU32((uint)c.S0);
            c.V0 = 2;
            mem.WriteU8((uint)(c.V1 + 7), (byte)c.V0);
            c.V1 = mem.ReadU32((uint)c.S0);
            c.V0 = 10;
            mem.WriteU16((uint)(c.V1 + 50), (ushort)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Writes the same fields as func_801A9D84_rchi, without a reset. It sets +43 of the record
        /// and its successor to 0, +50 of both to 8, and the successor's +7 to 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A9DD8_rchi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU32((uint)c.A0);
            c.A1 = 8;
            mem.WriteU8((uint)(c.A0 + 43), (byte)0);
            mem.WriteU16((uint)(c.A0 + 50), (ushort)c.A1);
            mem.WriteU8((uint)(c.V0 + 43), (byte)0);
            c.V1 = mem.ReadU32((uint)c.A0);
            c.V0 = 4;
            mem.WriteU8((uint)(c.V1 + 7), (byte)c.V0);
            c.V0 = mem.ReadU32((uint)c.A0);
            mem.WriteU16((uint)(c.V0 + 50), (ushort)c.A1);
        }

        /// <summary>
        /// Subtracts A1&amp;255 from the three bytes at each of A0+4, +16, +28 and +40, clamping at
        /// 0. V0 is 1 if any byte was at least the amount. For example, amount 16 turns 48 into 32
        /// and sets the flag, and turns 10 into 0. Amount 0 changes nothing and returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_PrimDecreaseBrightness(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A2 = 0;
            c.A0 = c.A0 + 4;
            c.T0 = 0;
            c.A1 = c.A1 & 255;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 3;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8((uint)c.V1);
                    c.V0 = c.V0 - c.A1;
                    // When a byte is below the amount, the unsigned difference wraps to a value
                    // that is negative as int, so 0 is stored.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0;
                    }
                    else
                    {
                        c.A2 = c.A2 | 1;
                    }
                    mem.WriteU8((uint)c.V1, (byte)c.V0);
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                } while (c.V0 != 0);
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 12;
            }
            c.A0 = c.A0 + 12;
            c.V0 = c.A2;
        }
    }
}
