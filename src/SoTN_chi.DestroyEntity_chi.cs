/*
 * Clears and manages 188-byte records in a table, steps frame sequences stored in a record,
 * compares positions, and moves a record reached through a pointer held at a fixed global address,
 * checking it for collisions. Each method uses CpuContext as a register file. Arguments arrive in
 * A0–A3 and results leave in V0. Saved S registers and RA are spilled to a frame below SP and
 * restored before return, and RA is set to a fixed return address before every call. The distance
 * and side routines compare halfwords at offsets 2 and 6 of the global record with the same
 * offsets of the table's first slot. Both collision routines move that record and then call a
 * probe function, reached through a pointer in a global slot, and read its result back from a
 * stack buffer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        /// <summary>
        /// Clears one 188-byte record whose address is in A0. If bit 23 of its word at +52 is set,
        /// a function taken from a global slot is first called with the record's word at +100.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 holds the record pointer across the optional call, so the old S0 and RA are saved
            // in the 24-byte frame first.
            c.SP = c.SP - (uint)24;
            mem.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + (uint)20, c.RA);
            c.V0 = mem.ReadU32(c.S0 + (uint)52);
            c.V1 = (uint)8388608;
            // 8388608 is 1 << 23, so only that single bit of the +52 word decides whether the call
            // happens.
            c.V0 = c.V0 & c.V1;
            if (c.V0 != (uint)0)
            {
                c.V0 = (uint)2147745792;
                // V0 receives a code address read from memory, and Dispatcher.Call jumps to
                // whatever address that slot holds.
                c.V0 = mem.ReadU32(c.V0 - (uint)14412);
                c.A0 = mem.ReadU32(c.S0 + (uint)100);
                c.RA = (uint)2149192388;
                Dispatcher.Call(c, m, c.V0);
            }
            // A0 is reloaded from S0 because the called function may have changed A0, and the
            // clearing must start at the record itself.
            c.A0 = c.S0;
            c.A1 = (uint)47;
            c.V1 = (uint)0;
            // Writes zero at A0, then counts: after the 47th write V1 is 47, 47 < 47 fails and the
            // loop exits. That covers offsets 0..184, exactly 188 bytes, the same stride
            // DestroyEntitiesFromIndex_chi steps by.
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, (uint)0);
                c.V1 = c.V1 + (uint)1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == (uint)0)
                {
                    c.A0 = c.A0 + (uint)4;
                    break;
                }
                c.A0 = c.A0 + (uint)4;
            } while (true);
            // Restores RA and S0 in the reverse order of the prologue before the frame is
            // released.
            c.RA = mem.ReadU32(c.SP + (uint)20);
            c.S0 = mem.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)24;
        }
        /// <summary>
        /// Clears every 188-byte slot from a 16-bit index up to a fixed end address by calling
        /// DestroyEntity_chi on each slot. The table starts at a fixed base address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - (uint)32;
            // The shift pair sign-extends the low 16 bits of A0, so only the low halfword of the
            // argument matters.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Computes 188 × index with shifts and adds: ((3i << 4) − i) << 2 = 47i × 4. For i =
            // 2: 6, 96, 94, then 376 = 188 × 2.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = (uint)2147942400;
            c.V1 = c.V1 + (uint)13272;
            mem.WriteU32(c.SP + (uint)16, c.S0);
            // S0 is the first slot to clear: the table base plus 188 bytes per index.
            c.S0 = c.V0 + c.V1;
            c.V1 = (uint)2148007936;
            c.V1 = c.V1 - (uint)4324;
            // The bound check is unsigned. When the start is already at or past the end address,
            // nothing is cleared.
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            mem.WriteU32(c.SP + (uint)24, c.RA);
            if (c.V0 != (uint)0)
            {
                // S1 is callee-saved, so it is spilled before it holds the end address for the
                // loop.
                mem.WriteU32(c.SP + (uint)20, c.S1);
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = (uint)2149192524;
                    // DestroyEntity_chi restores S0 before returning, so the cursor in S0 and the
                    // bound in S1 survive each call.
                    DestroyEntity_chi(c, m);
                    // Advances one record. The loop stops as soon as the cursor is no longer below
                    // the end address.
                    c.S0 = c.S0 + (uint)188;
                    c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
                } while (c.V0 != (uint)0);
                c.RA = mem.ReadU32(c.SP + (uint)24);
                c.S1 = mem.ReadU32(c.SP + (uint)20);
                c.S0 = mem.ReadU32(c.SP + (uint)16);
                c.SP = c.SP + (uint)32;
                return;
            }
            // On the no-loop path S1 is written to its slot and read straight back, so S1 leaves
            // unchanged.
            mem.WriteU32(c.SP + (uint)20, c.S1);
            c.RA = mem.ReadU32(c.SP + (uint)24);
            c.S1 = mem.ReadU32(c.SP + (uint)20);
            c.S0 = mem.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)32;
        }
        /// <summary>
        /// Uses the 16-bit value at +50 of the record in A0 as a 1-based bit number, and sets that
        /// bit in a word array at a fixed address. A value of 0 sets nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + (uint)50);
            // Zero means no bit: the else branch only changes A0 and writes no memory.
            if (c.A0 != (uint)0)
            {
                c.A0 = c.A0 - (uint)1;
                // After subtracting 1, bits 5 and up pick the 32-bit word and the low 5 bits pick
                // the bit. For a value of 40: n = 39, word 1 (byte offset 4), bit 7, so 0x80 is
                // ORed into the word at table + 4.
                c.V1 = c.A0 >> 5;
                c.V1 = c.V1 & 65535;
                c.V0 = (uint)2148073472;
                c.V0 = c.V0 + (uint)29736;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 & 31;
                c.V0 = (uint)1;
                c.A1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 | c.A1;
                // The word is read, ORed and written back, so bits set earlier stay set. Setting
                // the same bit twice changes nothing.
                mem.WriteU32(c.V1, c.V0);
            }
            else
            {
                c.A0 = c.A0 - (uint)1;
            }
        }
        /// <summary>
        /// Steps a frame sequence for the record in A1 through byte pairs at A0. Each pair is
        /// (duration, value). The u16 at +80 is the pair index, the s16 at +82 is the remaining
        /// count, and +86 receives the pair's second byte. V0 ends as 0 on wrap or stop, 1 while
        /// counting down, and 129 when a new pair was loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AnimateEntity_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A3 = (uint)0;
            // The pair index is doubled and masked to 16 bits to give the byte offset of the
            // current pair.
            c.V0 = mem.ReadU16(c.A1 + (uint)80);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + (uint)82);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            // While the count is nonzero, no new pair is read. The common tail only counts down
            // and rewrites +86.
            if (c.V1 != (uint)0)
            {
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                c.A2 = c.A0 + c.V0;
                // When the count has run out, the duration byte of the current pair decides what
                // happens.
                c.V1 = mem.ReadU8(c.A2);
                // A zero duration marks the end of the data: the sequence restarts from the first
                // pair.
                if (c.V1 == (uint)0)
                {
                    c.V0 = (uint)255;
                    c.A2 = c.A0;
                    mem.WriteU16(c.A1 + (uint)80, (ushort)0);
                    mem.WriteU16(c.A1 + (uint)82, (ushort)0);
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = (uint)0;
                    // The first pair is loaded and the index becomes 1. Unlike the new-pair path,
                    // the count is not decremented in this call, and V0 is 0.
                    mem.WriteU16(c.A1 + (uint)82, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1 + (uint)80);
                    c.A0 = mem.ReadU8(c.A2 + (uint)1);
                    c.V1 = c.V1 + (uint)1;
                    mem.WriteU16(c.A1 + (uint)80, (ushort)c.V1);
                    mem.WriteU16(c.A1 + (uint)86, (ushort)c.A0);
                    return;
                }
                else
                {
                    c.V0 = (uint)255;
                    // A duration of 255 stops the sequence. Nothing is written, so every later
                    // call with a zero count returns 0 again.
                    if (c.V1 != c.V0)
                    {
                        c.A3 = (uint)128;
                    }
                    else
                    {
                        c.A3 = (uint)128;
                        c.V0 = (uint)0;
                        return;
                    }
                    // Loads the pair at A2: the count gets the duration, the index moves to the
                    // next pair, and A2 ends just past this pair.
                    c.V0 = mem.ReadU8(c.A2);
                    c.A2 = c.A2 + (uint)1;
                    mem.WriteU16(c.A1 + (uint)82, (ushort)c.V0);
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = mem.ReadU16(c.A1 + (uint)80);
                    c.A2 = c.A2 + (uint)1;
                    c.V0 = c.V0 + (uint)1;
                    mem.WriteU16(c.A1 + (uint)80, (ushort)c.V0);
                    mem.WriteU16(c.A1 + (uint)86, (ushort)c.V1);
                }
            }
            // In the common tail the count drops by one and +86 is rewritten from the byte at A2 −
            // 1, the value byte of the pair last loaded. Example: data [3, 7], index 0, count 0
            // sets count 3, index 1, +86 = 7, then count 2, and returns 129. The next call finds
            // count 2, reads A0 + 2 − 1 = 7, leaves count 1, and returns 1.
            c.V1 = mem.ReadU16(c.A1 + (uint)82);
            c.V0 = c.A3 | (uint)1;
            c.V1 = c.V1 - (uint)1;
            mem.WriteU16(c.A1 + (uint)82, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.A2 - (uint)1);
            // V0 is A3 | 1, so it is 1 when no pair was loaded this call and 129 (128 | 1) when
            // one was.
            c.V0 = c.V0 & 255;
            mem.WriteU16(c.A1 + (uint)86, (ushort)c.V1);
        }
        /// <summary>
        /// Works like AnimateEntity_chi, but adds a per-record extra, stored as a byte at +187, to
        /// every duration. The extra is drawn again only when the sequence wraps: Random_chi's V0
        /// is scaled by the low byte of the A2 argument, which is kept in S2. S0–S2 are spilled
        /// because the wrap path makes a call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - (uint)32;
            mem.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + (uint)28, c.RA);
            mem.WriteU32(c.SP + (uint)24, c.S2);
            mem.WriteU32(c.SP + (uint)20, c.S1);
            c.V0 = mem.ReadU16(c.S0 + (uint)80);
            c.A1 = (uint)0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + (uint)82);
            // A nonzero count takes the inline countdown tail: the count drops by one, +86 comes
            // from the previous pair's value byte, and V0 is 1.
            if (c.V0 != (uint)0)
            {
                c.S2 = c.A2;
                c.V1 = mem.ReadU16(c.S0 + (uint)82);
                c.V0 = c.A1 | (uint)1;
                c.V1 = c.V1 - (uint)1;
                mem.WriteU16(c.S0 + (uint)82, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.S1 - (uint)1);
                c.V0 = c.V0 & 255;
                mem.WriteU16(c.S0 + (uint)86, (ushort)c.V1);
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = mem.ReadU8(c.S1);
                // A zero duration byte wraps to the first pair and draws a new extra.
                if (c.V1 == (uint)0)
                {
                    c.V0 = (uint)255;
                    c.S1 = c.A0;
                    mem.WriteU16(c.S0 + (uint)80, (ushort)0);
                    mem.WriteU16(c.S0 + (uint)82, (ushort)0);
                    c.RA = (uint)2149192980;
                    // S1 and S2 hold the data pointer and scale across the call. Only V0 from
                    // Random_chi is used afterwards.
                    Random_chi(c, m);
                    c.V1 = c.S2 & 255;
                    // Signed product of the scale byte and the random value, shifted right by 8.
                    // If S2 is 64 and Random_chi leaves 200, 12800 >> 8 = 50 is stored at +187.
                    long l = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)l;
                    c.HI = (uint)(l >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S0 + (uint)187, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = mem.ReadU8(c.S0 + (uint)187);
                    c.V0 = (uint)0;
                    // The first pair's duration plus the extra becomes the count, which can reach
                    // 510 since both are bytes. As in AnimateEntity_chi, the count is not
                    // decremented on this call, and V0 is 0.
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.S0 + (uint)82, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + (uint)80);
                    c.A0 = mem.ReadU8(c.S1 + (uint)1);
                    c.V1 = c.V1 + (uint)1;
                    mem.WriteU16(c.S0 + (uint)80, (ushort)c.V1);
                    mem.WriteU16(c.S0 + (uint)86, (ushort)c.A0);
                }
                else
                {
                    c.V0 = (uint)255;
                    // 255 stops the sequence with V0 = 0 and no fields written.
                    if (c.V1 != c.V0)
                    {
                        c.A1 = (uint)128;
                        c.V0 = mem.ReadU8(c.S1);
                        c.S1 = c.S1 + (uint)1;
                        // A normal pair: its duration plus the extra stored at +187 becomes the
                        // count, and the index advances.
                        c.V1 = mem.ReadU8(c.S0 + (uint)187);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + (uint)82, (ushort)c.V0);
                        c.V1 = mem.ReadU8(c.S1);
                        c.V0 = mem.ReadU16(c.S0 + (uint)80);
                        c.S1 = c.S1 + (uint)1;
                        c.V0 = c.V0 + (uint)1;
                        mem.WriteU16(c.S0 + (uint)80, (ushort)c.V0);
                        mem.WriteU16(c.S0 + (uint)86, (ushort)c.V1);
                        // The countdown tail runs inline, so this call ends with the count at
                        // duration + extra − 1 and V0 = 129.
                        c.V1 = mem.ReadU16(c.S0 + (uint)82);
                        c.V0 = c.A1 | (uint)1;
                        c.V1 = c.V1 - (uint)1;
                        mem.WriteU16(c.S0 + (uint)82, (ushort)c.V1);
                        c.V1 = mem.ReadU8(c.S1 - (uint)1);
                        c.V0 = c.V0 & 255;
                        mem.WriteU16(c.S0 + (uint)86, (ushort)c.V1);
                    }
                    else
                    {
                        c.A1 = (uint)128;
                        c.V0 = (uint)0;
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + (uint)28);
            c.S2 = mem.ReadU32(c.SP + (uint)24);
            c.S1 = mem.ReadU32(c.SP + (uint)20);
            c.S0 = mem.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)32;
        }
        /// <summary>
        /// Returns in V0 the distance between the halfword at +2 of the global record and the
        /// halfword at +2 of the table's first slot, using 16-bit arithmetic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)2147942400;
            // The same global pointer slot is read by every position routine below.
            c.V0 = mem.ReadU32(c.V0 - (uint)15432);
            c.V1 = mem.ReadU16(c.V0 + (uint)2);
            c.V0 = (uint)2147942400;
            // The address is the table base (+13272) plus 2, so this is offset 2 of the table's
            // first slot.
            c.V0 = mem.ReadU16(c.V0 + (uint)13274);
            c.V1 = c.V1 - c.V0;
            // The sign is taken from bit 15 of the difference. Example: 10 − 30 = 0xFFFFFFEC,
            // whose low half is negative, so A0 becomes 20 and V0 ends as 20.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = (uint)0 - c.V1;
            }
            // The absolute value is cut to 16 bits and sign-extended into V0.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }
        /// <summary>
        /// Returns in V0 the absolute difference of the signed halfwords at +6 of the global record
        /// and of the table's first slot (+13278 = base + 6).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - (uint)15432);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + (uint)6);
            c.V0 = (uint)2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + (uint)13278);
            // Both values are sign-extended first and subtracted in 32 bits. So unlike the +2
            // version there is no 16-bit wrap: 30000 − (−30000) gives 60000.
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)0 - c.V0;
            }
        }
        /// <summary>
        /// Returns a 2-bit code in V0 comparing the global record with the table's first slot. Bit
        /// 0 is set when the record's signed halfword at +2 is larger, and bit 1 when its halfword
        /// at +6 is larger. Equal values leave the bit clear.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = (uint)2147942400;
            c.A0 = mem.ReadU32(c.A0 - (uint)15432);
            c.V0 = (uint)2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + (uint)13274);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + (uint)2);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + (uint)6);
            c.V0 = (uint)2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + (uint)13278);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != (uint)0)
            {
                c.A0 = c.A1;
                // Example: the record's +2 is larger and its +6 is larger, giving A1 = 1, then 1 |
                // 2 = 3.
                c.A0 = c.A1 | (uint)2;
                c.V0 = c.A0;
            }
            else
            {
                c.A0 = c.A1;
                c.V0 = c.A0;
            }
        }
        /// <summary>
        /// Adds the word at +8 of the global record to its word at +0, and the word at +12 to the
        /// word at +4. Sums wrap modulo 2^32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MoveEntity_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - (uint)15432);
            c.V1 = mem.ReadU32(c.V0 + (uint)0);
            c.A1 = mem.ReadU32(c.V0 + (uint)8);
            c.A0 = mem.ReadU32(c.V0 + (uint)4);
            c.A2 = mem.ReadU32(c.V0 + (uint)12);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0 + (uint)0, c.V1);
            mem.WriteU32(c.V0 + (uint)4, c.A0);
        }
        /// <summary>
        /// Adds 16384 to the word at +12 of the global record unless that word already exceeds
        /// 393215.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FallEntity_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = (uint)2147942400;
            c.A0 = mem.ReadU32(c.A0 - (uint)15432);
            c.V0 = (uint)327680;
            c.V1 = mem.ReadU32(c.A0 + (uint)12);
            // 327680 | 65535 = 393215 (0x5FFFF), the signed limit the +12 word is compared
            // against.
            c.V0 = c.V0 | 65535;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Example: 393215 is not above the limit, so it becomes 409599. At the next call
            // 409599 is above it, and nothing is written. The +12 word never grows past 409599
            // through this path.
            if (c.V0 != (uint)0)
            {
                // The sum is only left in V0. The record is not updated on this path.
                c.V0 = c.V1 + (uint)16384;
                return;
            }
            c.V0 = c.V1 + (uint)16384;
            mem.WriteU32(c.A0 + (uint)12, c.V0);
        }
        /// <summary>
        /// Moves the global record, applies the +12 step from FallEntity_chi, and then, if +12 is
        /// not negative, probes up to four points from a list of s16 (dx, dy) pairs at A0. Bit 28
        /// of the record's +52 word is cleared on a hit and set otherwise. Some hits also zero the
        /// +8 and +12 words and shift +6 by a value from the probe buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Records whether a hit ended the loop. The clear path after the loop (bit 28 set)
            // runs only when it stays false.
            bool landed = false;
            c.SP = c.SP - (uint)136;
            mem.WriteU32(c.SP + (uint)104, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + (uint)128, c.RA);
            mem.WriteU32(c.SP + (uint)124, c.S7);
            mem.WriteU32(c.SP + (uint)120, c.S6);
            mem.WriteU32(c.SP + (uint)116, c.S5);
            mem.WriteU32(c.SP + (uint)112, c.S4);
            mem.WriteU32(c.SP + (uint)108, c.S3);
            mem.WriteU32(c.SP + (uint)100, c.S1);
            mem.WriteU32(c.SP + (uint)96, c.S0);
            c.RA = (uint)2149193420;
            // Order matters: +12 is read after both calls, so the step just added by
            // FallEntity_chi decides whether probing happens.
            MoveEntity_chi(c, m);
            c.RA = (uint)2149193428;
            FallEntity_chi(c, m);
            c.A1 = (uint)2147942400;
            c.A1 = mem.ReadU32(c.A1 - (uint)15432);
            c.V0 = mem.ReadU32(c.A1 + (uint)12);
            // A negative +12 word skips all probes, and bit 28 is set below.
            if ((int)c.V0 >= 0)
            {
                c.S3 = (uint)0;
                c.S7 = (uint)2147745792;
                // S7 holds the address of the probe function's pointer slot. The pointer is
                // reloaded from it before each call.
                c.S7 = c.S7 - (uint)14404;
                // 0xEFFF0000 | 0xFFFF = 0xEFFFFFFF, a mask that clears only bit 28 (268435456) in
                // the +52 word.
                c.S6 = (uint)4026466304;
                c.S6 = c.S6 | 65535;
                // S4 and S5 start at the record's +2 and +6 halfwords. Each pair is added to the
                // running values, so the offsets add up along the list and are not each relative
                // to the start.
                c.S4 = mem.ReadU16(c.A1 + (uint)2);
                c.S5 = mem.ReadU16(c.A1 + (uint)6);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2);
                    c.S2 = c.S2 + (uint)2;
                    // The probe gets x in A0, y in A1, a buffer at SP+16 in A2 and 0 in A3. It
                    // leaves a flag word at the start of the buffer.
                    c.A2 = c.SP + (uint)16;
                    c.A3 = (uint)0;
                    c.V0 = mem.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = (uint)2149193556;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + (uint)16);
                    c.V0 = c.A0 & 32768;
                    bool probeAbove = false;
                    if (c.V0 == (uint)0)
                    {
                        // Both branches advance S2 past the dy just read, so each iteration
                        // consumes one 4-byte pair.
                        c.S2 = c.S2 + (uint)2;
                    }
                    else
                    {
                        c.S2 = c.S2 + (uint)2;
                        // The extra check applies only when bit 15 (0x8000) of the flags is set
                        // and this is the second pair (S3 == 1).
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = (uint)1;
                        probeAbove = c.V0 == c.V1;
                    }
                    c.V0 = c.A0 & 5;
                    if (probeAbove)
                    {
                        // On that path, only flag bit 0 leads to a second probe. Otherwise the
                        // loop moves on to the next pair.
                        c.V0 = c.A0 & 1;
                        if (c.V0 == (uint)0)
                        {
                            c.V0 = c.S3 + (uint)1;
                        }
                        else
                        {
                            c.V0 = c.S3 + (uint)1;
                            c.A0 = c.S1;
                            // The second probe is 8 below the hit point in y and writes its flags
                            // to a separate buffer at SP+56.
                            c.A1 = c.S0 - (uint)8;
                            c.A2 = c.SP + (uint)56;
                            c.V0 = mem.ReadU32(c.S7);
                            c.A3 = (uint)0;
                            c.RA = (uint)2149193636;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + (uint)56);
                            c.V0 = c.V0 & 1;
                            // If the point 8 below also reports bit 0, the loop continues to the
                            // next pair.
                            if (c.V0 != (uint)0)
                            {
                                c.V0 = c.S3 + (uint)1;
                            }
                            else
                            {
                                c.V0 = c.S3 + (uint)1;
                                c.A1 = (uint)2147942400;
                                c.A1 = mem.ReadU32(c.A1 - (uint)15432);
                                // SP+40 lies 24 bytes into the first buffer, so the adjustment
                                // comes from the first probe's result, not the second.
                                c.A2 = mem.ReadU16(c.SP + (uint)40);
                                c.A0 = mem.ReadU16(c.A1 + (uint)6);
                                c.V1 = mem.ReadU32(c.A1 + (uint)52);
                                c.V0 = (uint)1;
                                mem.WriteU32(c.A1 + (uint)8, (uint)0);
                                mem.WriteU32(c.A1 + (uint)12, (uint)0);
                                // The record's +6 becomes +6 + 4 + that halfword. The +8 and +12
                                // words are zeroed and bit 28 is cleared.
                                c.A0 = c.A0 + (uint)4;
                                c.A0 = c.A0 + c.A2;
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU16(c.A1 + (uint)6, (ushort)c.A0);
                                mem.WriteU32(c.A1 + (uint)52, c.V1);
                                landed = true;
                                break;
                            }
                        }
                    }
                    else if (c.V0 == (uint)0)
                    {
                        // With neither bit 0 nor bit 2 set, this pair counts as a miss.
                        c.V0 = c.S3 + (uint)1;
                    }
                    else
                    {
                        c.V0 = c.S3 + (uint)1;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = (uint)1;
                        // The second pair (S3 == 1) never hits on this path, whatever its flags.
                        if (c.V0 == c.V1)
                        {
                            c.V0 = c.S3 + (uint)1;
                        }
                        else
                        {
                            c.V0 = c.S3 + (uint)1;
                            c.V0 = c.A0 & 4;
                            // With bit 2 set, only bit 28 is cleared: position and the +8 and +12
                            // words stay as they are. V0 is left at 4.
                            if (c.V0 == (uint)0)
                            {
                                c.V0 = (uint)4;
                            }
                            else
                            {
                                c.V0 = (uint)4;
                                c.A0 = (uint)2147942400;
                                c.A0 = mem.ReadU32(c.A0 - (uint)15432);
                                c.V1 = mem.ReadU32(c.A0 + (uint)52);
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU32(c.A0 + (uint)52, c.V1);
                                landed = true;
                                break;
                            }
                            // With only bit 0, the running point is probed again 8 lower in y, the
                            // same probe as on the bit 15 path.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - (uint)8;
                            c.A2 = c.SP + (uint)56;
                            c.V0 = (uint)2147745792;
                            c.V0 = mem.ReadU32(c.V0 - (uint)14404);
                            c.A3 = (uint)0;
                            c.RA = (uint)2149193832;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + (uint)56);
                            c.V0 = c.V0 & 1;
                            if (c.V0 != (uint)0)
                            {
                                c.V0 = c.S3 + (uint)1;
                            }
                            else
                            {
                                c.V0 = c.S3 + (uint)1;
                                c.A1 = (uint)2147942400;
                                c.A1 = mem.ReadU32(c.A1 - (uint)15432);
                                c.A2 = mem.ReadU16(c.SP + (uint)40);
                                c.V1 = mem.ReadU16(c.A1 + (uint)6);
                                c.A0 = mem.ReadU32(c.A1 + (uint)52);
                                c.V0 = (uint)1;
                                mem.WriteU32(c.A1 + (uint)8, (uint)0);
                                mem.WriteU32(c.A1 + (uint)12, (uint)0);
                                // Unlike the bit 15 path, +6 is shifted by the SP+40 halfword with
                                // no added 4.
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                mem.WriteU16(c.A1 + (uint)6, (ushort)c.V1);
                                mem.WriteU32(c.A1 + (uint)52, c.A0);
                                landed = true;
                                break;
                            }
                        }
                    }
                    // S3 counts probed pairs. Its sign-extended low half must stay below 4, so at
                    // most four pairs are read.
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                } while (c.V0 != (uint)0);
            }
            // Reached when probing was skipped or all four pairs missed: bit 28 of +52 is set and
            // V0 is 0.
            if (!landed)
            {
                c.V1 = (uint)2147942400;
                c.V1 = mem.ReadU32(c.V1 - (uint)15432);
                c.V0 = (uint)0;
                c.A0 = mem.ReadU32(c.V1 + (uint)52);
                c.A1 = (uint)268435456;
                c.A0 = c.A0 | c.A1;
                mem.WriteU32(c.V1 + (uint)52, c.A0);
            }
            c.RA = mem.ReadU32(c.SP + (uint)128);
            c.S7 = mem.ReadU32(c.SP + (uint)124);
            c.S6 = mem.ReadU32(c.SP + (uint)120);
            c.S5 = mem.ReadU32(c.SP + (uint)116);
            c.S4 = mem.ReadU32(c.SP + (uint)112);
            c.S3 = mem.ReadU32(c.SP + (uint)108);
            c.S2 = mem.ReadU32(c.SP + (uint)104);
            c.S1 = mem.ReadU32(c.SP + (uint)100);
            c.S0 = mem.ReadU32(c.SP + (uint)96);
            c.SP = c.SP + (uint)136;
        }
        /// <summary>
        /// Moves the global record along +8 into +0 and lowers +6 by 3, then probes from s16 offset
        /// pairs at A0. It returns a code in V0: 0 for no hit at the first point, 1, 97, 128 or 255
        /// otherwise. Results 128 and 255 also undo the horizontal step and zero +8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - (uint)72;
            mem.WriteU32(c.SP + (uint)56, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + (uint)16;
            c.V1 = (uint)2147942400;
            c.V1 = mem.ReadU32(c.V1 - (uint)15432);
            c.A3 = (uint)0;
            mem.WriteU32(c.SP + (uint)68, c.RA);
            mem.WriteU32(c.SP + (uint)64, c.S2);
            mem.WriteU32(c.SP + (uint)60, c.S1);
            c.V0 = mem.ReadU32(c.V1 + (uint)0);
            c.A0 = mem.ReadU32(c.V1 + (uint)8);
            c.T0 = mem.ReadU16(c.V1 + (uint)6);
            // Only the +0 word gets the +8 velocity here. +6 is raised by 3 directly as a 16-bit
            // value and written back at once.
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + (uint)3;
            mem.WriteU32(c.V1 + (uint)0, c.V0);
            mem.WriteU16(c.V1 + (uint)6, (ushort)c.T0);
            c.V1 = mem.ReadU16(c.V1 + (uint)2);
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + (uint)2;
            // The first pair gives the probe point: x = record's +2 plus dx, y = the already
            // raised +6 plus dy.
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = (uint)2147745792;
            c.V0 = mem.ReadU32(c.V0 - (uint)14404);
            // S2 keeps this y (before any later adjustment) as the base for the second pair's dy.
            c.S2 = c.T0;
            c.RA = (uint)2149194132;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + (uint)16);
            c.V0 = c.V0 & 1;
            // Without bit 0 at the first point, the function returns 0. The +3 written to +6
            // stays.
            if (c.V0 != (uint)0)
            {
                c.S0 = c.S0 + (uint)2;
                c.V0 = (uint)2147942400;
                c.V0 = mem.ReadU32(c.V0 - (uint)15432);
                c.A0 = mem.ReadU16(c.SP + (uint)40);
                c.V1 = mem.ReadU16(c.V0 + (uint)6);
                c.A1 = mem.ReadU32(c.V0 + (uint)8);
                // +6 is shifted by the halfword 24 bytes into the probe buffer.
                c.V1 = c.V1 + c.A0;
                // With a zero +8 word there is no side check: +6 is written and 1 is returned.
                if (c.A1 != (uint)0)
                {
                    mem.WriteU16(c.V0 + (uint)6, (ushort)c.V1);
                    // The sign of +8 picks the side: negative subtracts the second pair's dx from
                    // x, positive adds it.
                    if ((int)c.A1 < 0)
                    {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + (uint)2;
                        c.V0 = c.S1 - c.V0;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + (uint)2;
                        c.V0 = c.V0 + c.S1;
                    }
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S1;
                    c.A2 = c.SP + (uint)16;
                    c.V0 = mem.ReadU16(c.S0);
                    c.A3 = (uint)0;
                    c.S0 = c.S2 + c.V0;
                    // Probes the side point 7 above the second pair's y, and again 8 below it if
                    // the first probe misses.
                    c.A1 = c.S0 - (uint)7;
                    c.S2 = (uint)2147745792;
                    c.S2 = c.S2 - (uint)14404;
                    c.A1 = c.A1 << 16;
                    c.V0 = mem.ReadU32(c.S2);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = (uint)2149194288;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + (uint)16);
                    c.V0 = c.V1 & 1;
                    if (c.V0 == (uint)0)
                    {
                        c.V1 = c.V1 & 32770;
                        c.A0 = c.S1;
                        c.A1 = c.S0 + (uint)8;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A2 = c.SP + (uint)16;
                        c.V0 = mem.ReadU32(c.S2);
                        c.A3 = (uint)0;
                        c.RA = (uint)2149194384;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32(c.SP + (uint)16);
                        c.V0 = c.V1 & 1;
                        if (c.V0 == (uint)0)
                        {
                            // Both side probes clear: +0 loses the +8 amount added at the start,
                            // undoing the step, then +8 is zeroed and 128 is returned.
                            c.V1 = c.V1 & 32768;
                            c.V1 = (uint)2147942400;
                            c.V1 = mem.ReadU32(c.V1 - (uint)15432);
                            c.A0 = mem.ReadU32(c.V1 + (uint)0);
                            c.A1 = mem.ReadU32(c.V1 + (uint)8);
                            c.V0 = (uint)128;
                            mem.WriteU32(c.V1 + (uint)8, (uint)0);
                            c.A0 = c.A0 - c.A1;
                            mem.WriteU32(c.V1 + (uint)0, c.A0);
                        }
                        else
                        {
                            c.V1 = c.V1 & 32768;
                            // Only the lower probe hits: 97 if its flags have bit 15, else 1.
                            // Position is left as is.
                            if (c.V1 == (uint)0)
                            {
                                c.V0 = (uint)1;
                            }
                            else
                            {
                                c.V0 = (uint)1;
                                c.V0 = (uint)97;
                            }
                        }
                    }
                    else
                    {
                        c.V1 = c.V1 & 32770;
                        c.V0 = (uint)2;
                        // Upper probe hit: only when bits 15 and 1 give exactly 2 (bit 1 set, bit
                        // 15 clear) is the step undone and 255 returned. Any other mix returns 97.
                        if (c.V1 != c.V0)
                        {
                            c.V0 = (uint)97;
                        }
                        else
                        {
                            c.V0 = (uint)97;
                            c.V1 = (uint)2147942400;
                            c.V1 = mem.ReadU32(c.V1 - (uint)15432);
                            c.A0 = mem.ReadU32(c.V1 + (uint)0);
                            c.A1 = mem.ReadU32(c.V1 + (uint)8);
                            c.V0 = (uint)255;
                            mem.WriteU32(c.V1 + (uint)8, (uint)0);
                            c.A0 = c.A0 - c.A1;
                            mem.WriteU32(c.V1 + (uint)0, c.A0);
                        }
                    }
                }
                else
                {
                    mem.WriteU16(c.V0 + (uint)6, (ushort)c.V1);
                    c.V0 = (uint)1;
                }
            }
            else
            {
                c.S0 = c.S0 + (uint)2;
                c.V0 = (uint)0;
            }
            // Restores RA and S0–S2 from the 72-byte frame on every path.
            c.RA = mem.ReadU32(c.SP + (uint)68);
            c.S2 = mem.ReadU32(c.SP + (uint)64);
            c.S1 = mem.ReadU32(c.SP + (uint)60);
            c.S0 = mem.ReadU32(c.SP + (uint)56);
            c.SP = c.SP + (uint)72;
        }
    }
}
