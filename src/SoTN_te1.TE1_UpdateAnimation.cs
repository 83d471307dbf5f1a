/*
 * Steps a frame-table animation and manages chains of records in emulated memory. Each method
 * takes its arguments from A0–A3 of the CpuContext and leaves its result in V0. Records are linked
 * through a 32-bit address at offset 0 and carry a flag byte at offset 43, which the search,
 * toggle and reset methods read or write. The remaining methods subtract from groups of bytes and
 * step a halfword toward a target. Every loop calls Interrupts.Poll on each pass, and each stack
 * pointer change is undone before return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te1{
    /// <summary>
    /// Advances the animation of the entity at A1 using the frame table at A0. Entry n starts at
    /// offset n*5, masked to 8 bits, and begins with a duration byte. Entity byte 19 holds the
    /// frame index and byte 31 the countdown. The result is 1 while counting down, 129 when a new
    /// entry was just loaded, and 0 when the table restarted or a duration of 255 holds the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_UpdateAnimation(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        c.SP = c.SP - 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = rdram.ReadU8(c.A3 + 19);
        c.A2 = 0u;
        // The offset is index*5 kept to a byte, so index 2 gives 10 and index 52 wraps to 4.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255u;
        c.V0 = rdram.ReadU8(c.A3 + 31);
        c.A1 = c.T0 + c.V1;
        bool countDown = true;
        // A zero countdown means the current entry has run out, so the entry at the index is
        // examined.
        if(c.V0 == 0u) {
            c.V1 = rdram.ReadU8(c.A1);
            c.V0 = 255u;
            // A zero duration ends the table. The index restarts and entry 0 is loaded, leaving
            // the index at 1 and the countdown at entry 0's duration with no decrement.
            if(c.V1 == 0u) {
                rdram.WriteU8(c.A3 + 19, (byte) 0);
                rdram.WriteU8(c.A3 + 31, (byte) 0);
                c.V0 = rdram.ReadU8(c.T0);
                rdram.WriteU8(c.A3 + 31, (byte) c.V0);
                c.V0 = 0u;
                c.A1 = rdram.ReadU8(c.T0 + 4);
                c.A0 = rdram.ReadU8(c.T0 + 1);
                c.A2 = rdram.ReadU8(c.T0 + 3);
                c.V1 = rdram.ReadU8(c.T0 + 2);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                // The second halfword is spilled to the stack so its two bytes can be read
                // separately. Field 24 gets the base plus the byte at SP, field 36 gets the base
                // plus the byte at SP+1 shifted by 8, and field 48 gets the base plus the whole
                // halfword.
                rdram.WriteU16(c.SP, (ushort) c.A2);
                c.A2 = c.A0 + c.A2;
                rdram.WriteU16(c.A3 + 12, (ushort) c.A0);
                c.V1 = rdram.ReadU8(c.SP);
                // This is read after the reset above, so the index becomes 1.
                c.A1 = rdram.ReadU8(c.A3 + 19);
                c.V1 = c.A0 + c.V1;
                rdram.WriteU16(c.A3 + 24, (ushort) c.V1);
                c.V1 = rdram.ReadU8(c.SP + 1);
                c.A1 = c.A1 + 1u;
                rdram.WriteU16(c.A3 + 48, (ushort) c.A2);
                rdram.WriteU8(c.A3 + 19, (byte) c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                rdram.WriteU16(c.A3 + 36, (ushort) c.A0);
                countDown = false;
            } else {
                // A2 = 128 becomes the 129 result when this path falls through to the countdown.
                c.A2 = 128u;
                // A duration of 255 holds the frame: nothing is written and 0 is returned.
                if(c.V1 == c.V0) {
                    c.V0 = 0u;
                    countDown = false;
                } else {
                    // This uses the same field layout as the restart path, taken from the current
                    // entry. countDown stays true, so the new duration is decremented at once; a
                    // duration of 3 is stored as 2.
                    c.V0 = rdram.ReadU8(c.A1);
                    c.A1 = c.A1 + 1u;
                    rdram.WriteU8(c.A3 + 31, (byte) c.V0);
                    c.V1 = rdram.ReadU8(c.A1);
                    c.A0 = rdram.ReadU8(c.A1 + 1);
                    c.A1 = c.A1 + 2u;
                    c.V0 = rdram.ReadU8(c.A1 + 1);
                    c.A1 = rdram.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    rdram.WriteU16(c.SP, (ushort) c.A1);
                    c.A1 = c.V1 + c.A1;
                    rdram.WriteU16(c.A3 + 12, (ushort) c.V1);
                    c.V0 = rdram.ReadU8(c.SP);
                    c.A0 = rdram.ReadU8(c.A3 + 19);
                    c.V0 = c.V1 + c.V0;
                    rdram.WriteU16(c.A3 + 24, (ushort) c.V0);
                    c.V0 = rdram.ReadU8(c.SP + 1);
                    c.A0 = c.A0 + 1u;
                    rdram.WriteU16(c.A3 + 48, (ushort) c.A1);
                    rdram.WriteU8(c.A3 + 19, (byte) c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    rdram.WriteU16(c.A3 + 36, (ushort) c.V1);
                }
            }
        }
        // Decrements the countdown byte. A2 is 0 on the plain countdown path, which gives a result
        // of 1.
        if(countDown) {
            c.V0 = c.A2 | 1u;
            c.V1 = rdram.ReadU8(c.A3 + 31);
            c.V0 = c.V0 & 255u;
            c.V1 = c.V1 - 1u;
            rdram.WriteU8(c.A3 + 31, (byte) c.V1);
        }
        c.SP = c.SP + 8;
    }
    /// <summary>
    /// Returns the first record whose byte 43 is zero, starting at A0 and following the link at
    /// offset 0. Returns 0 for a null start, or when the chain ends without a match.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_FindFirstUnkPrim(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        if(c.A0 == 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        while(true) {
            Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU8(c.A0 + 43);
            if(c.V0 == 0u) {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = rdram.ReadU32(c.A0);
            if(c.A0 == 0u) {
                break;
            }
            c.V0 = 0u;
        }
        c.V0 = 0u;
    }
    /// <summary>
    /// Returns the first record that starts a run of consecutive records with byte 43 zero, the run
    /// length being the low byte of A1. Returns 0 if no such run exists before the chain ends. With
    /// a count of 0 the run check never succeeds, so the result is always 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_FindFirstUnkPrim2(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        if(c.A0 == 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.T0 = c.A1 & 255u;
        while(true) {
            Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU8(c.A0 + 43);
            if(c.V0 != 0u) {
                c.V1 = 1u;
            } else {
                c.V1 = 1u;
                // For a count of 1 the first zero-flag record is the answer, and the inner scan is
                // skipped.
                c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                if(c.V0 == 0u) {
                    c.A3 = c.A0;
                } else {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 255u;
                    // Counts the following zero-flag records. A nonzero flag ends the run, and a
                    // null link ends the search with 0.
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = rdram.ReadU32(c.A0);
                        if(c.A0 == 0u) {
                            c.V0 = 0u;
                            return;
                        }
                        c.V0 = 0u;
                        c.V0 = rdram.ReadU8(c.A0 + 43);
                        if(c.V0 != 0u) {
                            break;
                        }
                        c.V1 = c.V1 + 1u;
                        c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                    } while(c.V0 != 0u);
                }
                if(c.V1 == c.T0) {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            // After a broken run this steps past the record whose nonzero flag ended it, since no
            // run can include that record. Example: a count of 3 over flags 0,0,1,0,0,0 returns
            // the fourth record.
            c.A0 = rdram.ReadU32(c.A0);
            if(c.A0 == 0u) {
                break;
            }
            c.V0 = 0u;
        }
        c.V0 = 0u;
    }
    /// <summary>
    /// Flips byte 43 of the record at A0. Then, for up to A1 records, it sets bit 3 of halfword 50
    /// where the flag is zero (clearing it otherwise) and writes the opposite flag into the next
    /// record, so flags alternate down the chain. Returns the record after the last one processed,
    /// the start record when A1 is not positive, or 0 if the chain ends first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_PrimToggleVisibility(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        c.V0 = rdram.ReadU8(c.A0 + 43);
        c.SP = c.SP - 8;
        if(c.V0 == 0u) {
            c.V0 = 1u;
            rdram.WriteU8(c.A0 + 43, (byte) c.V0);
        } else {
            rdram.WriteU8(c.A0 + 43, (byte) 0);
        }
        c.V1 = 0u;
        bool reachedEnd = false;
        if((int)c.A1 > 0) {
            while(true) {
                Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU8(c.A0 + 43);
                c.A2 = 0u;
                if(c.V0 == 0u) {
                    c.V0 = rdram.ReadU16(c.A0 + 50);
                    c.A2 = 1u;
                    c.V0 = c.V0 | 8u;
                } else {
                    c.V0 = rdram.ReadU16(c.A0 + 50);
                    c.V0 = c.V0 & 65527u;
                }
                rdram.WriteU16(c.A0 + 50, (ushort) c.V0);
                c.A0 = rdram.ReadU32(c.A0);
                c.V1 = c.V1 + 1u;
                if(c.A0 == 0u) {
                    reachedEnd = true;
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                // The next record's flag is written before the count check, so the returned record
                // already has its flag. Example: head flag 1 and A1 = 2 leave flags 0,1,0 and
                // return the third record.
                rdram.WriteU8(c.A0 + 43, (byte) c.A2);
                if(c.V0 == 0u) {
                    break;
                }
            }
        }
        if(reachedEnd) {
            Interrupts.Poll(c, m);
            c.V0 = 0u;
        } else {
            c.V0 = c.A0;
        }
        c.SP = c.SP + 8;
    }
    /// <summary>
    /// Clears bytes 19, 31 and 43 of the record at A0. Through its link word it then zeroes
    /// halfwords at offsets 8 to 34 and bytes 36, 37, 40 and 42 of the linked record. The link is
    /// reloaded before each write, so the link word must address a record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_PrimResetNext(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU8(c.A0 + 19, (byte) 0);
        rdram.WriteU8(c.A0 + 31, (byte) 0);
        rdram.WriteU8(c.A0 + 43, (byte) 0);
        rdram.WriteU16(c.V0 + 20, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 22, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 10, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 8, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 14, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 12, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 18, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 16, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 24, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 26, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 28, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 30, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU8(c.V0 + 36, (byte) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU8(c.V0 + 37, (byte) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU8(c.V0 + 40, (byte) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU8(c.V0 + 42, (byte) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 32, (ushort) 0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 34, (ushort) 0);
    }
    /// <summary>
    /// Resets the record at A0 and its linked record through TE1_PrimResetNext. It then sets the
    /// first record's flag to 8, the linked record's flag to 1, its byte 7 to 2 and its halfword 50
    /// to 10. S0 keeps the record across the call and is saved with RA in a 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_UnkPolyFunc2(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        c.SP = c.SP - 24;
        rdram.WriteU32(c.SP + 16, c.S0);
        rdram.WriteU32(c.SP + 20, c.RA);
        c.S0 = c.A0;
        // RA is set before the call, as the emulated jump-and-link would set it.
        c.RA = 2149431732u;
        TE1_PrimResetNext(c, m);
        c.V1 = rdram.ReadU32(c.S0);
        c.V0 = 8u;
        rdram.WriteU8(c.S0 + 43, (byte) c.V0);
        c.V0 = 1u;
        rdram.WriteU8(c.V1 + 43, (byte) c.V0);
        c.V1 = rdram.ReadU32(c.S0);
        c.V0 = 2u;
        rdram.WriteU8(c.V1 + 7, (byte) c.V0);
        c.V1 = rdram.ReadU32(c.S0);
        c.V0 = 10u;
        rdram.WriteU16(c.V1 + 50, (ushort) c.V0);
        c.RA = rdram.ReadU32(c.SP + 20);
        c.S0 = rdram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// Clears flag byte 43 of the record at A0 and of the record it links to, and sets halfword 50
    /// of both to 8. Byte 7 of the linked record is set to 4, and no reset call is made.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DB9F4(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        c.V0 = rdram.ReadU32(c.A0);
        c.A1 = 8u;
        rdram.WriteU8(c.A0 + 43, (byte) 0);
        rdram.WriteU16(c.A0 + 50, (ushort) c.A1);
        rdram.WriteU8(c.V0 + 43, (byte) 0);
        c.V1 = rdram.ReadU32(c.A0);
        c.V0 = 4u;
        rdram.WriteU8(c.V1 + 7, (byte) c.V0);
        c.V0 = rdram.ReadU32(c.A0);
        rdram.WriteU16(c.V0 + 50, (ushort) c.A1);
    }
    /// <summary>
    /// Subtracts A1 from twelve bytes of the record at A0, in four groups of three at offsets 4–6,
    /// 16–18, 28–30 and 40–42. A result that reads back as 249 to 255 is treated as having wrapped
    /// below zero and is set to 0. Returns 1 if any byte kept a value under 249, and 0 if every
    /// byte was zeroed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_PrimDecreaseBrightness(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        c.A2 = 0u;
        c.A0 = c.A0 + 4u;
        c.T0 = 0u;
        while(true) {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 3u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU8(c.V1);
                c.V0 = c.V0 - c.A1;
                rdram.WriteU8(c.V1, (byte) c.V0);
                c.V0 = rdram.ReadU8(c.V1);
                // Example: 100 minus 8 stores 92 and sets the result flag, while 3 minus 4 wraps
                // to 255 and is cleared.
                c.V0 = (uint)(c.V0 < 249u ? 1 : 0);
                if(c.V0 == 0u) {
                    rdram.WriteU8(c.V1, (byte) 0);
                } else {
                    c.A2 = c.A2 | 1u;
                }
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
            } while(c.V0 != 0u);
            c.T0 = c.T0 + 1u;
            c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
            if(c.V0 == 0u) {
                break;
            }
            c.A0 = c.A0 + 12u;
        }
        // This last advance does not affect the result.
        c.A0 = c.A0 + 12u;
        c.V0 = c.A2 & 255u;
    }
    /// <summary>
    /// Moves the signed halfword at A0 toward the target A1 by step A2. When the distance is under
    /// the step, the target is stored and 1 is returned; otherwise the value moves one step and 0
    /// is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DBA8C(CpuContext c, IMemory m){
        PSMemory rdram = (PSMemory)m;
        c.V1 = (uint)(short)rdram.ReadU16(c.A0);
        c.SP = c.SP - 16;
        c.V0 = c.V1 - c.A1;
        if((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
        c.A3 = c.V1;
        if(c.V0 != 0u) {
            rdram.WriteU16(c.A0, (ushort) c.A1);
            c.V0 = 1u;
        } else {
            // Only one of the two adjustments fires. After a step down the value stays at or above
            // the target, because the distance was at least the step; a value already above the
            // target is never raised.
            c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = c.A3 - c.A2;
            } else {
                c.V0 = c.A3 - c.A2;
                rdram.WriteU16(c.A0, (ushort) c.V0);
            }
            c.V0 = (uint)(short)rdram.ReadU16(c.A0);
            c.V1 = c.V0;
            // Example: value 10, target 30 and step 4 writes 14 and returns 0. Value 28 with the
            // same target and step writes 30 and returns 1.
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = c.V1 + c.A2;
            } else {
                c.V0 = c.V1 + c.A2;
                rdram.WriteU16(c.A0, (ushort) c.V0);
            }
            c.V0 = 0u;
        }
        c.SP = c.SP + 16;
    }
}
