/*
 * Runs routines over 188-byte records held in emulated memory: clearing one record or a run of
 * them, setting one bit in a bitmap, stepping byte-pair animation tables, comparing two records'
 * positions, and applying motion, gravity and terrain probes. Every method takes its arguments
 * from the CpuContext registers, leaves its results there, and reads and writes memory only
 * through the PSMemory cast of the IMemory argument. Most position and motion methods act on the
 * record whose address is stored in the same fixed global word. UnkCollisionFunc3_cen therefore
 * runs MoveEntity_cen and FallEntity_cen before its probes, so they see the updated position.
 * Methods that make calls lower SP, save the registers they overwrite, and restore them before
 * returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_cen {
    /// <summary>
    /// Clears the 188-byte record whose address arrives in A0. If bit 0x800000 of the word at
    /// offset 52 is set, it first calls the routine whose address is stored at a fixed global,
    /// passing the word at offset 100 in A0, so that routine sees the record before it is wiped. It
    /// then writes 47 zero words, 47 × 4 = 188 bytes, covering offsets 0 through 184.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_cen(CpuContext c, IMemory m) {
        // Reserves a 24-byte frame and saves S0 and RA, because S0 keeps the record address across
        // the dispatched call and the call sequence overwrites RA.
        c.SP = unchecked(c.SP - 24);
        ((PSMemory)m).WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ((PSMemory)m).WriteU32(c.SP + 20, c.RA);
        c.V0 = ((PSMemory)m).ReadU32(c.S0 + 52);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = 2147745792u;
            c.V0 = unchecked(((PSMemory)m).ReadU32(c.V0 - 14412));
            c.A0 = ((PSMemory)m).ReadU32(c.S0 + 100);
            c.RA = 2149139100u;
            Dispatcher.Call(c, m, c.V0);
        }
        // V1 counts stores from 0. The test after each increment exits once V1 reaches 47, so
        // exactly 47 words are written and A0 is last advanced to offset 184.
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
            ((PSMemory)m).WriteU32(c.A0, 0u);
            c.V1 = unchecked(c.V1 + 1);
            c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = unchecked(c.A0 + 4);
        }
        // Leaves A0 at the record address plus 188, where the following record begins when this is
        // called from DestroyEntitiesFromIndex_cen.
        c.A0 = unchecked(c.A0 + 4);
        // Restores RA and S0 from the frame and releases it, so the caller sees both unchanged.
        c.RA = ((PSMemory)m).ReadU32(c.SP + 20);
        c.S0 = ((PSMemory)m).ReadU32(c.SP + 16);
        c.SP = unchecked(c.SP + 24);
    }

    /// <summary>
    /// Clears each record from a signed 16-bit index up to a fixed end address, calling
    /// DestroyEntity_cen at each 188-byte step. The start address is the array base plus index ×
    /// 188. If that start is not below the end address in an unsigned compare, nothing is cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntitiesFromIndex_cen(CpuContext c, IMemory m) {
        c.SP = unchecked(c.SP - 32);
        // Sign-extends the low 16 bits of the index, so 0xFFFF becomes −1.
        c.A0 = unchecked(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        // Computes index × 188 with shifts and adds: ((3i << 4) − i) << 2 = 47i × 4. For index 3
        // the steps give 9, 144, 141 and 564.
        c.V0 = unchecked(c.A0 << 1);
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = unchecked(c.V0 << 4);
        c.V0 = unchecked(c.V0 - c.A0);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 2147942400u;
        c.V1 = unchecked(c.V1 + 13272);
        ((PSMemory)m).WriteU32(c.SP + 16, c.S0);
        c.S0 = unchecked(c.V0 + c.V1);
        c.V1 = 2148007936u;
        c.V1 = unchecked(c.V1 - 4324);
        c.V0 = c.S0 < c.V1 ? 1u : 0u;
        ((PSMemory)m).WriteU32(c.SP + 24, c.RA);
        ((PSMemory)m).WriteU32(c.SP + 20, c.S1);
        if (c.V0 != 0) {
            // S1 keeps the end address because DestroyEntity_cen overwrites V1. S0 advances by 188
            // after each call, and the loop stops once it is no longer below S1.
            c.S1 = c.V1;
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149139236u;
                DestroyEntity_cen(c, m);
                c.S0 = unchecked(c.S0 + 188);
                c.V0 = c.S0 < c.S1 ? 1u : 0u;
            } while (c.V0 != 0);
        }
        // Restores RA, S1 and S0 saved in the prologue and releases the 32-byte frame.
        c.RA = ((PSMemory)m).ReadU32(c.SP + 24);
        c.S1 = ((PSMemory)m).ReadU32(c.SP + 20);
        c.S0 = ((PSMemory)m).ReadU32(c.SP + 16);
        c.SP = unchecked(c.SP + 32);
    }

    /// <summary>
    /// Sets one bit in a bitmap of 32-bit words at a fixed address, chosen by the halfword at
    /// offset 50 of the record in A0. A value of 0 returns with nothing written. Any other value n
    /// sets bit (n − 1) mod 32 of word (n − 1) / 32. For n = 37, 36 gives word 1 (byte offset 4)
    /// and bit 4, so that word is ORed with 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PreventEntityFromRespawning_cen(CpuContext c, IMemory m) {
        c.A0 = ((PSMemory)m).ReadU16(c.A0 + 50);
        if (c.A0 == 0) {
            // On this early exit A0 is left as 0xFFFFFFFF, the same decrement the other path
            // performs.
            c.A0 = unchecked(c.A0 - 1);
            return;
        }
        c.A0 = unchecked(c.A0 - 1);
        c.V1 = c.A0 >> 5;
        c.V1 = c.V1 & 65535u;
        c.V0 = 2148073472u;
        c.V0 = unchecked(c.V0 + 29736);
        c.V1 = unchecked(c.V1 << 2);
        c.V1 = unchecked(c.V1 + c.V0);
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        // Read-modify-write with OR keeps the other 31 bits; setting a bit that is already set
        // changes nothing.
        c.A1 = ((PSMemory)m).ReadU32(c.V1);
        c.V0 = unchecked(c.V0 << ((int)c.A0 & 31));
        c.V0 = c.V0 | c.A1;
        ((PSMemory)m).WriteU32(c.V1, c.V0);
    }

    /// <summary>
    /// Steps the frame script of the record in A1 through a table in A0 of byte pairs (duration,
    /// frame). Offset 80 holds the pair index, offset 82 the remaining count and offset 86 the
    /// current frame. V0 ends as 0 when the table restarts or holds on duration 255. It ends as 1
    /// while the count runs down, and as 129 when a new pair was just loaded, since A3 becomes 128
    /// on a load.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AnimateEntity_cen(CpuContext c, IMemory m) {
        c.A3 = 0u;
        c.V0 = ((PSMemory)m).ReadU16(c.A1 + 80);
        c.V1 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.A1 + 82));
        // Pair index × 2, masked to 16 bits, is the byte offset of the current pair in the table.
        c.V0 = unchecked(c.V0 << 1);
        c.V0 = c.V0 & 65535u;
        c.A2 = unchecked(c.A0 + c.V0);
        bool countDown = c.V1 != 0;
        // The next pair is read only when the count has run out; a nonzero count goes straight to
        // the countdown below.
        if (!countDown) {
            c.V1 = ((PSMemory)m).ReadU8(c.A2);
            c.V0 = 255u;
            // A duration of 0 ends the table. Index and count are reset, the first pair is loaded
            // again and the index is set to 1. This call returns 0 without decrementing, so after
            // a restart the first pair lasts one call longer than its byte states.
            if (c.V1 == 0) {
                c.A2 = c.A0;
                ((PSMemory)m).WriteU16(c.A1 + 80, (ushort)0);
                ((PSMemory)m).WriteU16(c.A1 + 82, (ushort)0);
                c.V1 = ((PSMemory)m).ReadU8(c.A2);
                c.V0 = 0u;
                ((PSMemory)m).WriteU16(c.A1 + 82, (ushort)c.V1);
                c.V1 = ((PSMemory)m).ReadU16(c.A1 + 80);
                c.A0 = ((PSMemory)m).ReadU8(c.A2 + 1);
                c.V1 = unchecked(c.V1 + 1);
                ((PSMemory)m).WriteU16(c.A1 + 80, (ushort)c.V1);
                ((PSMemory)m).WriteU16(c.A1 + 86, (ushort)c.A0);
            } else {
                c.A3 = 128u;
                // A duration of 255 holds the animation: nothing is stored and 0 is returned, so
                // later calls land here again until offset 80 or 82 changes.
                if (c.V1 == c.V0) {
                    c.V0 = 0u;
                } else {
                    // Loads the new pair: the count takes the duration, the frame takes the second
                    // byte, the index moves on by one and A2 ends just past the pair. The
                    // countdown below then takes the first step. For the table {4,10,2,11,0} at
                    // index 0, this gives count 3, frame 10, index 1 and a return of 129.
                    c.V0 = ((PSMemory)m).ReadU8(c.A2);
                    c.A2 = unchecked(c.A2 + 1);
                    ((PSMemory)m).WriteU16(c.A1 + 82, (ushort)c.V0);
                    c.V1 = ((PSMemory)m).ReadU8(c.A2);
                    c.V0 = ((PSMemory)m).ReadU16(c.A1 + 80);
                    c.A2 = unchecked(c.A2 + 1);
                    c.V0 = unchecked(c.V0 + 1);
                    ((PSMemory)m).WriteU16(c.A1 + 80, (ushort)c.V0);
                    ((PSMemory)m).WriteU16(c.A1 + 86, (ushort)c.V1);
                    countDown = true;
                }
            }
        }
        if (countDown) {
            // Decrements the count and rewrites the frame from the byte before A2, which is the
            // frame byte of the pair loaded most recently, keeping offset 86 in step with the
            // index.
            c.V1 = ((PSMemory)m).ReadU16(c.A1 + 82);
            c.V0 = c.A3 | 1u;
            c.V1 = unchecked(c.V1 - 1);
            ((PSMemory)m).WriteU16(c.A1 + 82, (ushort)c.V1);
            c.V1 = ((PSMemory)m).ReadU8(unchecked(c.A2 - 1));
            c.V0 = c.V0 & 255u;
            ((PSMemory)m).WriteU16(c.A1 + 86, (ushort)c.V1);
        }
    }

    /// <summary>
    /// Steps the same kind of pair table as AnimateEntity_cen for the record in A1 with the table
    /// in A0, but each loaded duration is lengthened by the byte at offset 187. That byte is
    /// recomputed only when the table restarts on a 0 duration: the value Random_cen leaves in V0
    /// is multiplied by the low byte of A2 and shifted right by 8. V0 ends as 0, 1 or 129 under the
    /// same rules, with A1 carrying the 128 flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkAnimFunc_cen(CpuContext c, IMemory m) {
        // Saves S0 through S2 and RA because S0 holds the record, S1 the table cursor and S2 the
        // scale across the call to Random_cen.
        c.SP = unchecked(c.SP - 32);
        ((PSMemory)m).WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        ((PSMemory)m).WriteU32(c.SP + 28, c.RA);
        ((PSMemory)m).WriteU32(c.SP + 24, c.S2);
        ((PSMemory)m).WriteU32(c.SP + 20, c.S1);
        c.V0 = ((PSMemory)m).ReadU16(c.S0 + 80);
        c.A1 = 0u;
        c.V0 = unchecked(c.V0 << 1);
        c.V0 = c.V0 & 65535u;
        c.S1 = unchecked(c.A0 + c.V0);
        c.V0 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.S0 + 82));
        bool countDown = c.V0 != 0;
        c.S2 = c.A2;
        if (!countDown) {
            c.V1 = ((PSMemory)m).ReadU8(c.S1);
            c.V0 = 255u;
            if (c.V1 == 0) {
                c.S1 = c.A0;
                ((PSMemory)m).WriteU16(c.S0 + 80, (ushort)0);
                ((PSMemory)m).WriteU16(c.S0 + 82, (ushort)0);
                c.RA = 2149139692u;
                Random_cen(c, m);
                c.V1 = c.S2 & 255u;
                // The signed 64-bit product is split into LO and HI. Only LO is used: it is
                // shifted right arithmetically by 8 and stored as a byte at offset 187. With a V0
                // of 128 and a scale byte of 10, 1280 >> 8 gives 5.
                long product = unchecked((long)(int)c.V1 * (long)(int)c.V0);
                c.LO = unchecked((uint)product);
                c.HI = unchecked((uint)(product >> 32));
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                ((PSMemory)m).WriteU8(c.S0 + 187, (byte)c.V0);
                c.V1 = ((PSMemory)m).ReadU8(c.S1);
                c.A0 = ((PSMemory)m).ReadU8(c.S0 + 187);
                c.V0 = 0u;
                // The restart count is the first duration plus the new extra. The sum can exceed
                // 255, up to 510, and is stored as a halfword.
                c.V1 = unchecked(c.V1 + c.A0);
                ((PSMemory)m).WriteU16(c.S0 + 82, (ushort)c.V1);
                c.V1 = ((PSMemory)m).ReadU16(c.S0 + 80);
                c.A0 = ((PSMemory)m).ReadU8(c.S1 + 1);
                c.V1 = unchecked(c.V1 + 1);
                ((PSMemory)m).WriteU16(c.S0 + 80, (ushort)c.V1);
                ((PSMemory)m).WriteU16(c.S0 + 86, (ushort)c.A0);
            } else {
                c.A1 = 128u;
                if (c.V1 == c.V0) {
                    c.V0 = 0u;
                } else {
                    c.V0 = ((PSMemory)m).ReadU8(c.S1);
                    c.S1 = unchecked(c.S1 + 1);
                    // A normal load adds the extra already stored at offset 187 instead of drawing
                    // a new one, so every pair in one pass through the table is lengthened by the
                    // same amount.
                    c.V1 = ((PSMemory)m).ReadU8(c.S0 + 187);
                    c.V0 = unchecked(c.V0 + c.V1);
                    ((PSMemory)m).WriteU16(c.S0 + 82, (ushort)c.V0);
                    c.V1 = ((PSMemory)m).ReadU8(c.S1);
                    c.V0 = ((PSMemory)m).ReadU16(c.S0 + 80);
                    c.S1 = unchecked(c.S1 + 1);
                    c.V0 = unchecked(c.V0 + 1);
                    ((PSMemory)m).WriteU16(c.S0 + 80, (ushort)c.V0);
                    ((PSMemory)m).WriteU16(c.S0 + 86, (ushort)c.V1);
                    countDown = true;
                }
            }
        }
        if (countDown) {
            c.V1 = ((PSMemory)m).ReadU16(c.S0 + 82);
            // A1 is 128 only when a pair was just loaded, giving 129; otherwise the result is 1.
            c.V0 = c.A1 | 1u;
            c.V1 = unchecked(c.V1 - 1);
            ((PSMemory)m).WriteU16(c.S0 + 82, (ushort)c.V1);
            c.V1 = ((PSMemory)m).ReadU8(unchecked(c.S1 - 1));
            c.V0 = c.V0 & 255u;
            ((PSMemory)m).WriteU16(c.S0 + 86, (ushort)c.V1);
        }
        // Restores RA and S2 through S0 and releases the 32-byte frame.
        c.RA = ((PSMemory)m).ReadU32(c.SP + 28);
        c.S2 = ((PSMemory)m).ReadU32(c.SP + 24);
        c.S1 = ((PSMemory)m).ReadU32(c.SP + 20);
        c.S0 = ((PSMemory)m).ReadU32(c.SP + 16);
        c.SP = unchecked(c.SP + 32);
    }

    /// <summary>
    /// Leaves in V0 the absolute difference between two offset-2 halfwords. One belongs to the
    /// record whose address is stored at a fixed global word. The other belongs to the first record
    /// of the array walked by DestroyEntitiesFromIndex_cen (base + 13272 + 2). Both are read
    /// unsigned, so 100 and 300 give −200, negated to 200, and the result is sign-extended from 16
    /// bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerX_cen(CpuContext c, IMemory m) {
        c.V0 = 2147942400u;
        c.V0 = unchecked(((PSMemory)m).ReadU32(c.V0 - 15432));
        c.V1 = ((PSMemory)m).ReadU16(c.V0 + 2);
        c.V0 = 2147942400u;
        c.V0 = ((PSMemory)m).ReadU16(c.V0 + 13274);
        c.V1 = unchecked(c.V1 - c.V0);
        // Testing bit 15 through the shift treats the wrapped 32-bit difference as a signed 16-bit
        // value, so only the low halves decide the sign.
        c.V0 = unchecked(c.V1 << 16);
        c.A0 = c.V1;
        if ((int)c.V0 < 0) {
            c.A0 = unchecked(0 - c.V1);
        }
        c.V0 = unchecked(c.A0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>
    /// Makes the same comparison on the offset-6 halfwords, but both are sign-extended first and
    /// the difference stays 32-bit, so the result is not truncated: −100 and 200 give 300.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerY_cen(CpuContext c, IMemory m) {
        c.V0 = 2147942400u;
        c.V0 = unchecked(((PSMemory)m).ReadU32(c.V0 - 15432));
        c.V1 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.V0 + 6));
        c.V0 = 2147942400u;
        c.V0 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.V0 + 13278));
        c.V0 = unchecked(c.V1 - c.V0);
        if ((int)c.V0 < 0) {
            c.V0 = unchecked(0 - c.V0);
        }
    }

    /// <summary>
    /// Returns in V0 a two-bit mask comparing the same two records, with all four halfwords
    /// sign-extended. Bit value 1 is set when the first array record's offset-2 halfword is less
    /// than the pointed-to record's, and bit value 2 when the same holds at offset 6. Equal values
    /// leave a bit clear, so V0 ranges from 0 to 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSideToPlayer_cen(CpuContext c, IMemory m) {
        c.A0 = 2147942400u;
        c.A0 = unchecked(((PSMemory)m).ReadU32(c.A0 - 15432));
        c.V0 = 2147942400u;
        c.V0 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.V0 + 13274));
        c.V1 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.A0 + 2));
        c.A1 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        c.V1 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.A0 + 6));
        c.V0 = 2147942400u;
        c.V0 = unchecked((uint)(short)((PSMemory)m).ReadU16(c.V0 + 13278));
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        c.A0 = c.A1;
        if (c.V0 != 0) {
            c.A0 = c.A1 | 2u;
        }
        c.V0 = c.A0;
    }

    /// <summary>
    /// Adds the word at offset 8 to the word at offset 0, and the word at offset 12 to the word at
    /// offset 4, of the record named by the fixed global pointer, with 32-bit wraparound. V1 and A0
    /// are left holding the new values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MoveEntity_cen(CpuContext c, IMemory m) {
        c.V0 = 2147942400u;
        c.V0 = unchecked(((PSMemory)m).ReadU32(c.V0 - 15432));
        c.V1 = ((PSMemory)m).ReadU32(c.V0);
        c.A1 = ((PSMemory)m).ReadU32(c.V0 + 8);
        c.A0 = ((PSMemory)m).ReadU32(c.V0 + 4);
        c.A2 = ((PSMemory)m).ReadU32(c.V0 + 12);
        c.V1 = unchecked(c.V1 + c.A1);
        c.A0 = unchecked(c.A0 + c.A2);
        ((PSMemory)m).WriteU32(c.V0, c.V1);
        ((PSMemory)m).WriteU32(c.V0 + 4, c.A0);
    }

    /// <summary>
    /// Adds 16384 to the offset-12 word of the same record while it is at most 393215 (0x5FFFF),
    /// compared signed. Once above that, the sum is put in V0 but not stored, so the word stops
    /// changing. Starting from 393215 it becomes 409599 and stays there; negative values keep
    /// rising by 16384 per call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FallEntity_cen(CpuContext c, IMemory m) {
        c.A0 = 2147942400u;
        c.A0 = unchecked(((PSMemory)m).ReadU32(c.A0 - 15432));
        c.V0 = 327680u;
        c.V1 = ((PSMemory)m).ReadU32(c.A0 + 12);
        c.V0 = c.V0 | 65535u;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = unchecked(c.V1 + 16384);
            return;
        }
        c.V0 = unchecked(c.V1 + 16384);
        ((PSMemory)m).WriteU32(c.A0 + 12, c.V0);
    }

    /// <summary>
    /// Moves and accelerates the record named by the fixed global pointer. Unless its offset-12
    /// word is negative, it probes up to four points formed by adding successive halfword (x, y)
    /// pairs from the list in A0 to its offset-2 and offset-6 halfwords, each pair adding onto the
    /// previous point. Probes call a routine whose address is stored at a fixed global, which fills
    /// a stack block of flags with a correction halfword at block offset 24. An accepted point
    /// clears bit 0x10000000 of the offset-52 word and leaves V0 as 1 or 4; otherwise that bit is
    /// set and V0 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_cen(CpuContext c, IMemory m) {
        // Sets up a 136-byte frame: the first result block is at SP+16, a second block at SP+56,
        // and RA and S0 through S7 are saved from SP+96 upward.
        c.SP = unchecked(c.SP - 136);
        ((PSMemory)m).WriteU32(c.SP + 104, c.S2);
        c.S2 = c.A0;
        ((PSMemory)m).WriteU32(c.SP + 128, c.RA);
        ((PSMemory)m).WriteU32(c.SP + 124, c.S7);
        ((PSMemory)m).WriteU32(c.SP + 120, c.S6);
        ((PSMemory)m).WriteU32(c.SP + 116, c.S5);
        ((PSMemory)m).WriteU32(c.SP + 112, c.S4);
        ((PSMemory)m).WriteU32(c.SP + 108, c.S3);
        ((PSMemory)m).WriteU32(c.SP + 100, c.S1);
        ((PSMemory)m).WriteU32(c.SP + 96, c.S0);
        // These two calls must come first so every probe is measured from the position and
        // velocity already updated in this call.
        c.RA = 2149140132u;
        MoveEntity_cen(c, m);
        c.RA = 2149140140u;
        FallEntity_cen(c, m);
        c.A1 = 2147942400u;
        c.A1 = unchecked(((PSMemory)m).ReadU32(c.A1 - 15432));
        c.V0 = ((PSMemory)m).ReadU32(c.A1 + 12);
        bool landed = false;
        // A negative offset-12 word skips every probe and falls to the path below that sets bit
        // 0x10000000.
        if ((int)c.V0 >= 0) {
            c.S3 = 0u;
            c.S7 = 2147745792u;
            c.S7 = unchecked(c.S7 - 14404);
            // S6 = 0xEFFF0000 | 0xFFFF = 0xEFFFFFFF, the mask that clears bit 0x10000000 of the
            // offset-52 word when a point is accepted.
            c.S6 = 4026466304u;
            c.S6 = c.S6 | 65535u;
            c.S4 = ((PSMemory)m).ReadU16(c.A1 + 2);
            c.S5 = ((PSMemory)m).ReadU16(c.A1 + 6);
            do {
                Interrupts.Poll(c, m);
                // S4 and S5 accumulate the raw halfwords. Their sign-extended low 16 bits, in S1
                // and S0, are the probe coordinates passed in A0 and A1, with A2 pointing at the
                // result block and A3 zero.
                c.V1 = ((PSMemory)m).ReadU16(c.S2);
                c.S2 = unchecked(c.S2 + 2);
                c.A2 = c.SP + 16;
                c.A3 = 0u;
                c.V0 = ((PSMemory)m).ReadU16(c.S2);
                c.V1 = unchecked(c.S4 + c.V1);
                c.S4 = c.V1;
                c.V0 = unchecked(c.S5 + c.V0);
                c.S5 = c.V0;
                c.V1 = unchecked(c.V1 << 16);
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 = unchecked(c.V0 << 16);
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((PSMemory)m).ReadU32(c.S7);
                c.A1 = c.S0;
                c.RA = 2149140268u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = ((PSMemory)m).ReadU32(c.SP + 16);
                // Flag 0x8000 on the second point (S3 = 1) takes its own path. A second probe at y
                // − 8 is made only if flag value 1 is also set, and the general checks below are
                // skipped for that point either way.
                c.V0 = c.A0 & 32768u;
                c.S2 = unchecked(c.S2 + 2);
                bool checkSides = true;
                if (c.V0 != 0) {
                    c.V0 = unchecked(c.S3 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 == c.V1) {
                        checkSides = false;
                        c.V0 = c.A0 & 1u;
                        if (c.V0 != 0) {
                            c.A0 = c.S1;
                            c.A1 = unchecked(c.S0 - 8);
                            c.A2 = c.SP + 56;
                            c.V0 = ((PSMemory)m).ReadU32(c.S7);
                            c.A3 = 0u;
                            c.RA = 2149140348u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = ((PSMemory)m).ReadU32(c.SP + 56);
                            c.V0 = c.V0 & 1u;
                            // A clear flag value 1 at y − 8 accepts the point. Both velocity words
                            // are zeroed, and offset 6 becomes itself plus 4 plus the halfword at
                            // SP+40. That halfword is offset 24 of the first block, not of the
                            // block the second probe filled at SP+56.
                            if (c.V0 == 0) {
                                c.A1 = 2147942400u;
                                c.A1 = unchecked(((PSMemory)m).ReadU32(c.A1 - 15432));
                                c.A2 = ((PSMemory)m).ReadU16(c.SP + 40);
                                c.A0 = ((PSMemory)m).ReadU16(c.A1 + 6);
                                c.V1 = ((PSMemory)m).ReadU32(c.A1 + 52);
                                c.V0 = 1u;
                                ((PSMemory)m).WriteU32(c.A1 + 8, 0u);
                                ((PSMemory)m).WriteU32(c.A1 + 12, 0u);
                                c.A0 = unchecked(c.A0 + 4);
                                c.A0 = unchecked(c.A0 + c.A2);
                                c.V1 = c.V1 & c.S6;
                                ((PSMemory)m).WriteU16(c.A1 + 6, (ushort)c.A0);
                                ((PSMemory)m).WriteU32(c.A1 + 52, c.V1);
                                landed = true;
                                break;
                            }
                        }
                        c.V0 = unchecked(c.S3 + 1);
                    }
                }
                if (checkSides) {
                    // For the remaining cases, flags with neither value 1 nor value 4 set, and any
                    // flags on the second point, just move on to the next point.
                    c.V0 = c.A0 & 5u;
                    if (c.V0 == 0) {
                        c.V0 = unchecked(c.S3 + 1);
                    } else {
                        c.V0 = unchecked(c.S3 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 == c.V1) {
                            c.V0 = unchecked(c.S3 + 1);
                        } else {
                            // Flag 4 accepts at once with V0 = 4, clearing only the bit in the
                            // offset-52 word and leaving position and velocity unchanged.
                            c.V0 = c.A0 & 4u;
                            if (c.V0 != 0) {
                                c.V0 = 4u;
                                c.A0 = 2147942400u;
                                c.A0 = unchecked(((PSMemory)m).ReadU32(c.A0 - 15432));
                                c.V1 = ((PSMemory)m).ReadU32(c.A0 + 52);
                                c.V1 = c.V1 & c.S6;
                                ((PSMemory)m).WriteU32(c.A0 + 52, c.V1);
                                landed = true;
                                break;
                            }
                            // Here flag value 1 is set. The code probes again at y − 8 and accepts
                            // when that probe's flag value 1 is clear, zeroing velocities and
                            // adding the first block's correction to offset 6 without the extra 4.
                            c.A0 = unchecked(c.S4 << 16);
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = unchecked(c.S5 << 16);
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = unchecked(c.A1 - 8);
                            c.A2 = c.SP + 56;
                            c.V0 = 2147745792u;
                            c.V0 = unchecked(((PSMemory)m).ReadU32(c.V0 - 14404));
                            c.A3 = 0u;
                            c.RA = 2149140544u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = ((PSMemory)m).ReadU32(c.SP + 56);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 == 0) {
                                c.A1 = 2147942400u;
                                c.A1 = unchecked(((PSMemory)m).ReadU32(c.A1 - 15432));
                                c.A2 = ((PSMemory)m).ReadU16(c.SP + 40);
                                c.V1 = ((PSMemory)m).ReadU16(c.A1 + 6);
                                c.A0 = ((PSMemory)m).ReadU32(c.A1 + 52);
                                c.V0 = 1u;
                                ((PSMemory)m).WriteU32(c.A1 + 8, 0u);
                                ((PSMemory)m).WriteU32(c.A1 + 12, 0u);
                                c.V1 = unchecked(c.V1 + c.A2);
                                c.A0 = c.A0 & c.S6;
                                ((PSMemory)m).WriteU16(c.A1 + 6, (ushort)c.V1);
                                ((PSMemory)m).WriteU32(c.A1 + 52, c.A0);
                                landed = true;
                                break;
                            }
                            c.V0 = unchecked(c.S3 + 1);
                        }
                    }
                }
                // S3 counts points; the loop ends after the fourth, comparing its sign-extended
                // low 16 bits with 4.
                c.S3 = c.V0;
                c.V0 = unchecked(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 4 ? 1u : 0u;
            } while (c.V0 != 0);
        }
        // This path is reached when the offset-12 word was negative or none of the four points was
        // accepted: bit 0x10000000 is set and V0 is left as 0.
        if (!landed) {
            c.V1 = 2147942400u;
            c.V1 = unchecked(((PSMemory)m).ReadU32(c.V1 - 15432));
            c.V0 = 0u;
            c.A0 = ((PSMemory)m).ReadU32(c.V1 + 52);
            c.A1 = 268435456u;
            c.A0 = c.A0 | c.A1;
            ((PSMemory)m).WriteU32(c.V1 + 52, c.A0);
        }
        // Restores RA and S7 through S0 from the frame and releases all 136 bytes.
        c.RA = ((PSMemory)m).ReadU32(c.SP + 128);
        c.S7 = ((PSMemory)m).ReadU32(c.SP + 124);
        c.S6 = ((PSMemory)m).ReadU32(c.SP + 120);
        c.S5 = ((PSMemory)m).ReadU32(c.SP + 116);
        c.S4 = ((PSMemory)m).ReadU32(c.SP + 112);
        c.S3 = ((PSMemory)m).ReadU32(c.SP + 108);
        c.S2 = ((PSMemory)m).ReadU32(c.SP + 104);
        c.S1 = ((PSMemory)m).ReadU32(c.SP + 100);
        c.S0 = ((PSMemory)m).ReadU32(c.SP + 96);
        c.SP = unchecked(c.SP + 136);
    }

    /// <summary>
    /// Adds the offset-8 word to the offset-0 word of the record named by the fixed global pointer
    /// and adds 3 to its offset-6 halfword. It then probes at the point given by the first two
    /// halfwords of the list in A0 added to offsets 2 and 6. A clear flag value 1 returns 0 and
    /// keeps the +3. Otherwise the block's correction is applied and, when the offset-8 word is
    /// nonzero, a side probe uses the third and fourth halfwords. The result is 1, 97, 128 or 255;
    /// 128 and 255 also undo this call's horizontal step and zero the offset-8 word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc2_cen(CpuContext c, IMemory m) {
        // Sets up a 72-byte frame with the result block at SP+16. S0, S1, S2 and RA are saved
        // above it, because S0 walks the list and S1 and S2 hold probe coordinates across calls.
        c.SP = unchecked(c.SP - 72);
        ((PSMemory)m).WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16;
        c.V1 = 2147942400u;
        c.V1 = unchecked(((PSMemory)m).ReadU32(c.V1 - 15432));
        c.A3 = 0u;
        ((PSMemory)m).WriteU32(c.SP + 68, c.RA);
        ((PSMemory)m).WriteU32(c.SP + 64, c.S2);
        ((PSMemory)m).WriteU32(c.SP + 60, c.S1);
        // The update happens before any probe, so offset 2 is read after the write to offset 0,
        // and offset 6 has already been raised by 3.
        c.V0 = ((PSMemory)m).ReadU32(c.V1);
        c.A0 = ((PSMemory)m).ReadU32(c.V1 + 8);
        c.T0 = ((PSMemory)m).ReadU16(c.V1 + 6);
        c.V0 = unchecked(c.V0 + c.A0);
        c.T0 = unchecked(c.T0 + 3);
        ((PSMemory)m).WriteU32(c.V1, c.V0);
        ((PSMemory)m).WriteU16(c.V1 + 6, (ushort)c.T0);
        c.V1 = ((PSMemory)m).ReadU16(c.V1 + 2);
        c.V0 = ((PSMemory)m).ReadU16(c.S0);
        c.S0 = unchecked(c.S0 + 2);
        // S1 = offset 2 + first halfword and S2 = new offset 6 + second halfword are kept without
        // sign extension. A0 and A1 receive their sign-extended low 16 bits.
        c.S1 = unchecked(c.V1 + c.V0);
        c.A0 = unchecked(c.S1 << 16);
        c.V0 = ((PSMemory)m).ReadU16(c.S0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = unchecked(c.T0 + c.V0);
        c.A1 = unchecked(c.T0 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792u;
        c.V0 = unchecked(((PSMemory)m).ReadU32(c.V0 - 14404));
        c.S2 = c.T0;
        c.RA = 2149140844u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ((PSMemory)m).ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1u;
        c.S0 = unchecked(c.S0 + 2);
        if (c.V0 == 0) {
            c.V0 = 0u;
        } else {
            c.V0 = 2147942400u;
            c.V0 = unchecked(((PSMemory)m).ReadU32(c.V0 - 15432));
            c.A0 = ((PSMemory)m).ReadU16(c.SP + 40);
            // Adds the correction halfword at SP+40 (block offset 24) to offset 6. With a zero
            // offset-8 word no side probe is made and 1 is returned.
            c.V1 = ((PSMemory)m).ReadU16(c.V0 + 6);
            c.A1 = ((PSMemory)m).ReadU32(c.V0 + 8);
            c.V1 = unchecked(c.V1 + c.A0);
            ((PSMemory)m).WriteU16(c.V0 + 6, (ushort)c.V1);
            if (c.A1 == 0) {
                c.V0 = 1u;
            } else {
                // The sign of the offset-8 word picks the side: if negative, the third halfword is
                // subtracted from S1, otherwise it is added. For S1 = 100 and a third halfword of
                // 6, a value of −2 probes at x 94 and a value of 3 at x 106.
                if ((int)c.A1 < 0) {
                    c.V0 = ((PSMemory)m).ReadU16(c.S0);
                    c.S0 = unchecked(c.S0 + 2);
                    c.V0 = unchecked(c.S1 - c.V0);
                } else {
                    c.V0 = ((PSMemory)m).ReadU16(c.S0);
                    c.S0 = unchecked(c.S0 + 2);
                    c.V0 = unchecked(c.V0 + c.S1);
                }
                c.V0 = unchecked(c.V0 << 16);
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16;
                c.V0 = ((PSMemory)m).ReadU16(c.S0);
                c.A3 = 0u;
                // The side probe's y is S2 plus the fourth halfword minus 7. S0 keeps that sum
                // without the −7 for the later probe, and S2 switches to the address holding the
                // probe routine pointer.
                c.S0 = unchecked(c.S2 + c.V0);
                c.A1 = unchecked(c.S0 - 7);
                c.S2 = 2147745792u;
                c.S2 = unchecked(c.S2 - 14404);
                c.A1 = unchecked(c.A1 << 16);
                c.V0 = ((PSMemory)m).ReadU32(c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149141000u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = ((PSMemory)m).ReadU32(c.SP + 16);
                c.V0 = c.V1 & 1u;
                c.V1 = c.V1 & 32770u;
                bool pushBack = false;
                // If flag value 1 is set at y − 7, only flag 2 alone among 0x8002 gives 255 with
                // push-back; any other combination gives 97.
                if (c.V0 != 0) {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        c.V0 = 97u;
                    } else {
                        c.V1 = 2147942400u;
                        c.V1 = unchecked(((PSMemory)m).ReadU32(c.V1 - 15432));
                        c.A0 = ((PSMemory)m).ReadU32(c.V1);
                        c.A1 = ((PSMemory)m).ReadU32(c.V1 + 8);
                        c.V0 = 255u;
                        pushBack = true;
                    }
                } else {
                    // If flag value 1 is clear at y − 7, the code probes again at y + 8. There a
                    // set flag value 1 gives 1 without 0x8000 and 97 with it, and a clear one
                    // gives 128 with push-back.
                    c.A0 = c.S1;
                    c.A1 = unchecked(c.S0 + 8);
                    c.A1 = unchecked(c.A1 << 16);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16;
                    c.V0 = ((PSMemory)m).ReadU32(c.S2);
                    c.A3 = 0u;
                    c.RA = 2149141096u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = ((PSMemory)m).ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 1u;
                    c.V1 = c.V1 & 32768u;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 == 0 ? 1u : 97u;
                    } else {
                        c.V1 = 2147942400u;
                        c.V1 = unchecked(((PSMemory)m).ReadU32(c.V1 - 15432));
                        c.A0 = ((PSMemory)m).ReadU32(c.V1);
                        c.A1 = ((PSMemory)m).ReadU32(c.V1 + 8);
                        c.V0 = 128u;
                        pushBack = true;
                    }
                }
                // Push-back zeroes the offset-8 word and subtracts its earlier value, read just
                // before, from the offset-0 word, undoing the step added at the start. V1 still
                // holds the record address here.
                if (pushBack) {
                    ((PSMemory)m).WriteU32(c.V1 + 8, 0u);
                    c.A0 = unchecked(c.A0 - c.A1);
                    ((PSMemory)m).WriteU32(c.V1, c.A0);
                }
            }
        }
        c.RA = ((PSMemory)m).ReadU32(c.SP + 68);
        c.S2 = ((PSMemory)m).ReadU32(c.SP + 64);
        c.S1 = ((PSMemory)m).ReadU32(c.SP + 60);
        c.S0 = ((PSMemory)m).ReadU32(c.SP + 56);
        c.SP = unchecked(c.SP + 72);
    }
}
