/*
 * Creates entities from room layout lists as a position moves. There are two sorted lists of
 * 10-byte entries: one keyed by the halfword at offset 0 and one by the halfword at offset 2. Each
 * list has the markers 65534 and 65535 at its ends. InitRoomEntities_no2_Impl picks both lists for
 * a room and stores them in the cursor words at 2149384192-3856 and -3852.
 * UpdateRoomPosition_no2_Impl then calls a CreateEntities routine for each axis whose delta word
 * is nonzero. That routine re-aims its cursor whenever the walk direction flips, then steps the
 * cursor entry by entry and creates each entry whose bit is clear in the word array at
 * 2148073472+29736.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_no2 {
    /// <summary>
    /// Creates the layout entry passed in A0 only if its signed offset-0 halfword lies in the
    /// inclusive window [X-64, X+320], where X is the halfword at 2147942400+12430 and the lower
    /// bound is clamped at 0. The top three bits of the halfword at offset 4 then pick the case: 0
    /// creates only when the slot's halfword at offset 38 is zero, 40960 creates with no further
    /// check, and every other value creates nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_no2_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        // The 24-byte frame holds only RA, at SP+16, because the nested CreateEntityFromLayout_no2
        // call overwrites RA.
        c.SP = c.SP - 24u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 12430u);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16u, c.RA);
        // Shifting the difference left by 16 moves bit 15 into the sign bit, so the clamp tests
        // the 16-bit result. For X=40, 40-64 is -24, which is negative, so the lower bound becomes
        // 0.
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        c.V0 = c.V0 << (int) 16;
        c.A2 = c.V1 + 320u;
        if ((int) c.V0 < 0) {
            c.A0 = 0u;
        }
        // The key is sign-extended here, and both bounds are sign-extended just before their
        // compares, so the whole window test is done on signed 16-bit values.
        c.V1 = (uint) ((short) mem.ReadU16((c.A1)));
        c.V0 = c.A0 << (int) 16;
        c.V0 = ((uint) ((int) (c.V0) >> 16));
        c.V0 = (uint) ((int) (c.V1) < (int) (c.V0) ? 1 : 0);
        // A key below the lower bound falls straight through to the epilogue without creating
        // anything.
        if (c.V0 != 0u) {
            c.V0 = c.A2 << (int) 16;
        } else {
            c.V0 = c.A2 << (int) 16;
            c.V0 = ((uint) ((int) (c.V0) >> 16));
            c.V0 = (uint) ((int) (c.V0) < (int) (c.V1) ? 1 : 0);
            // Reached only when lower ≤ key ≤ upper.
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.A1 + 4u);
                // The mask 57344 keeps only bits 13 to 15.
                c.V1 = c.V0 & 57344u;
                c.V0 = 32768u;
                // The value 32768 leads to no call.
                if (c.V1 == c.V0) {
                    c.V0 = (uint) ((int) (c.V0) < (int) (c.V1) ? 1 : 0);
                } else {
                    c.V0 = (uint) ((int) (c.V0) < (int) (c.V1) ? 1 : 0);
                    if (c.V0 == 0u) {
                        if (c.V1 == 0u) {
                            // The slot index n is the byte at offset 6, scaled by 188 using
                            // shifts: ((n*2+n)<<4 - n)<<2 equals (48n-n)*4. For n=3 this gives
                            // 564, so the slot sits at 2147942400+25304+564.
                            c.V1 = mem.ReadU8(c.A1 + 6u);
                            c.V0 = c.V1 << (int) 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << (int) 4;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 << (int) 2;
                            c.V1 = 2147942400u;
                            c.V1 = c.V1 + 25304u;
                            c.A0 = c.V0 + c.V1;
                            // In the zero-flag case, a nonzero halfword at slot offset 38 blocks
                            // creation.
                            c.V0 = mem.ReadU16(c.A0 + 38u);
                            if (c.V0 == 0u) {
                                // CreateEntityFromLayout_no2 gets the slot address in A0 and the
                                // layout entry still in A1.
                                c.RA = 2149295592u;
                                Recompiled.SoTN_no2.CreateEntityFromLayout_no2(c, m);
                            }
                        }
                    } else {
                        // Of the masked values above 32768, only 40960 creates an entity, and it
                        // skips the offset-38 check.
                        c.V0 = 40960u;
                        if (c.V1 == c.V0) {
                            c.V0 = mem.ReadU8(c.A1 + 6u);
                            c.A0 = c.V0 << (int) 1;
                            c.A0 = c.A0 + c.V0;
                            c.A0 = c.A0 << (int) 4;
                            c.A0 = c.A0 - c.V0;
                            c.A0 = c.A0 << (int) 2;
                            c.V0 = 2147942400u;
                            c.V0 = c.V0 + 25304u;
                            c.A0 = c.A0 + c.V0;
                            c.RA = 2149295592u;
                            Recompiled.SoTN_no2.CreateEntityFromLayout_no2(c, m);
                        }
                    }
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    
    /// <summary>
    /// Moves the horizontal cursor forward in 10-byte steps, past the 65534 marker and past every
    /// entry whose zero-extended offset-0 key is below the sign-extended limit in A0. It stops on
    /// the first entry at or beyond the limit. The 65535 marker always stops it, because no limit
    /// exceeds 32767. Example: with keys 10, 50, 90 and a limit of 50, the cursor ends on 50. With
    /// a negative limit, it stops on the first entry that is not the 65534 marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.A1 = 65534u;
        c.A0 = c.A0 << (int) 16;
        c.A0 = ((uint) ((int) (c.A0) >> 16));
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = mem.ReadU32(c.V1 - 3856u);
            c.V0 = mem.ReadU16(c.V1 + 0u);
            bool isMarker = c.V0 == c.A1;
            c.V0 = (uint) ((int) (c.V0) < (int) (c.A0) ? 1 : 0);
            if (!isMarker && c.V0 == 0u) {
                break;
            }
            c.V0 = c.V1 + 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3856u, c.V0);
        }
    }
    
    /// <summary>
    /// Moves the horizontal cursor backward in 10-byte steps while the key is 65535 or greater than
    /// the limit. It stops on the first key ≤ the limit, or on the 65534 marker, which keeps it
    /// from running before the list start. Example: with keys 10, 50, 90, a limit of 60 and a start
    /// at 90, it stops on 50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.A3 = 65535u;
        c.A0 = c.A0 << (int) 16;
        c.A0 = ((uint) ((int) (c.A0) >> 16));
        c.A2 = 65534u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 - 3856u);
            c.V1 = mem.ReadU16(c.A1 + 0u);
            bool isEnd = c.V1 == c.A3;
            c.V0 = (uint) ((int) (c.A0) < (int) (c.V1) ? 1 : 0);
            if (!isEnd && (c.V0 == 0u || c.V1 == c.A2)) {
                break;
            }
            c.V0 = c.A1 - 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3856u, c.V0);
        }
    }
    
    /// <summary>
    /// Walks the horizontal cursor forward, creating each entry whose key is ≤ the sign-extended
    /// limit in A0. It stops on the first larger key, and both markers count as larger for any
    /// limit. It leaves the cursor on the first entry it has not reached. A nonzero byte at
    /// 2149384192-3848 means the last walk went backward. In that case the cursor is first re-aimed
    /// with FindFirstEntityToTheRight_no2, and the byte is cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 - 3848u);
        // The 32-byte frame saves S0, S1 and RA. The loop keeps the limit in S0 and the bit-array
        // base in S1 across calls.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if (c.V0 != 0u) {
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30984u);
            // The search starts at the limit minus the halfword at 2148073472+30984, wrapped to
            // signed 16 bits. Example: a limit of 400 and a halfword of 8 search from 392.
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << (int) 16;
            c.A0 = ((uint) ((int) (c.A0) >> 16));
            c.RA = 2149295832u;
            Recompiled.SoTN_no2.FindFirstEntityToTheRight_no2(c, m);
            c.At = 2149384192u;
            mem.WriteU8(c.At - 3848u, (byte)0);
        }
        c.V0 = c.S0 << (int) 16;
        c.S0 = ((uint) ((int) (c.V0) >> 16));
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 - 3856u);
            c.V1 = mem.ReadU16(c.A1 + 0u);
            c.V0 = 65535u;
            bool isEnd = c.V1 == c.V0;
            c.V0 = (uint) ((int) (c.S0) < (int) (c.V1) ? 1 : 0);
            if (isEnd || c.V0 != 0u) {
                break;
            }
            // h is the high byte of the halfword at offset 6, and n = (h+255)&255, which equals
            // h-1 for h ≥ 1. Bit n&31 of the word at S1+4*(n>>5) is tested. Example: h=40 gives
            // n=39, so bit 7 of the word at S1+4. For h=0, n is 255, which marks an entry that is
            // always created.
            c.V0 = mem.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> (int) 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            bool alwaysCreate = c.V1 == c.V0;
            c.V1 = c.V1 >> (int) 5;
            if (!alwaysCreate) {
                c.V1 = c.V1 << (int) 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1 + 0u);
                c.V0 = c.V0 << (int) ((c.A0 & 31));
                c.V0 = c.V0 & c.V1;
            }
            // The entry is created when its bit is clear. This routine only reads the bit array.
            if (alwaysCreate || c.V0 == 0u) {
                c.A0 = c.A1;
                c.RA = 2149295968u;
                // The called routine receives the entry address in both A0 and A1.
                Dispatcher.Call(c, m, 2149295048u);
            }
            // The cursor is advanced from its stored value rather than from A1, because A1 is not
            // kept across the call.
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 - 3856u);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3856u, c.V0);
        }
        // Restores S0, S1 and RA in reverse of the prologue, then pops the 32-byte frame.
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    
    /// <summary>
    /// The mirror of CreateEntitiesToTheRight_no2. The limit is clamped at 0. The walk goes
    /// backward, creating each entry whose key is ≥ the limit, and stops on the 65534 marker or the
    /// first smaller key. When the byte at -3848 is clear (the last walk went forward, or the room
    /// was just initialised), the cursor is re-aimed through the dispatched routine. The byte is
    /// then set to 1, so repeated leftward calls re-aim only once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << (int) 16;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        // Example: UpdateRoomPosition passes X-64. With X=40 that is -24, bit 15 is set, and the
        // limit becomes 0.
        if ((int) c.A0 < 0) {
            c.S0 = 0u;
        }
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 - 3848u);
        if (c.V0 != 0u) {
            c.V0 = c.S0 << (int) 16;
        } else {
            c.V0 = c.S0 << (int) 16;
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30984u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << (int) 16;
            c.A0 = ((uint) ((int) (c.A0) >> 16));
            c.RA = 2149296104u;
            // The dispatched routine gets the limit minus the halfword at 2148073472+30984,
            // sign-extended, in A0.
            Dispatcher.Call(c, m, 2149295684u);
            c.V0 = 1u;
            c.At = 2149384192u;
            mem.WriteU8(c.At - 3848u, (byte)c.V0);
            c.V0 = c.S0 << (int) 16;
        }
        c.S0 = ((uint) ((int) (c.V0) >> 16));
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 - 3856u);
            c.V1 = mem.ReadU16(c.A1 + 0u);
            c.V0 = 65534u;
            bool isEnd = c.V1 == c.V0;
            // The backward walk ends once a key falls below the limit. Entries that equal the
            // limit are still created.
            c.V0 = (uint) ((int) (c.V1) < (int) (c.S0) ? 1 : 0);
            if (isEnd || c.V0 != 0u) {
                break;
            }
            c.V0 = mem.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> (int) 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            bool alwaysCreate = c.V1 == c.V0;
            c.V1 = c.V1 >> (int) 5;
            if (!alwaysCreate) {
                c.V1 = c.V1 << (int) 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1 + 0u);
                c.V0 = c.V0 << (int) ((c.A0 & 31));
                c.V0 = c.V0 & c.V1;
            }
            if (alwaysCreate || c.V0 == 0u) {
                c.A0 = c.A1;
                c.RA = 2149296244u;
                Dispatcher.Call(c, m, 2149295048u);
            }
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 - 3856u);
            // The cursor steps back one 10-byte entry.
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3856u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    
    /// <summary>
    /// Works like FindFirstEntityToTheRight_no2, but on the vertical cursor at 2149384192-3852 and
    /// the halfword at entry offset 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.A1 = 65534u;
        c.A0 = c.A0 << (int) 16;
        c.A0 = ((uint) ((int) (c.A0) >> 16));
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = mem.ReadU32(c.V1 - 3852u);
            c.V0 = mem.ReadU16(c.V1 + 2u);
            bool isMarker = c.V0 == c.A1;
            c.V0 = (uint) ((int) (c.V0) < (int) (c.A0) ? 1 : 0);
            if (!isMarker && c.V0 == 0u) {
                break;
            }
            c.V0 = c.V1 + 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3852u, c.V0);
        }
    }
    
    /// <summary>
    /// Works like FindFirstEntityToTheLeft_no2, but on the vertical cursor at -3852 and the
    /// halfword at entry offset 2. The same 65534 and 65535 rules apply.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.A3 = 65535u;
        c.A0 = c.A0 << (int) 16;
        c.A0 = ((uint) ((int) (c.A0) >> 16));
        c.A2 = 65534u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 - 3852u);
            c.V1 = mem.ReadU16(c.A1 + 2u);
            bool isEnd = c.V1 == c.A3;
            c.V0 = (uint) ((int) (c.A0) < (int) (c.V1) ? 1 : 0);
            if (!isEnd && (c.V0 == 0u || c.V1 == c.A2)) {
                break;
            }
            c.V0 = c.A1 - 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3852u, c.V0);
        }
    }
    
    /// <summary>
    /// Follows the CreateEntitiesToTheRight_no2 pattern on the vertical list, using the direction
    /// byte at -3844 and the halfword at 2148073472+30988. Each unflagged entry goes to
    /// CreateEntityWhenInHorizontalRange_no2, so vertical streaming also requires the entry's
    /// offset-0 key to lie in the current horizontal window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 - 3844u);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if (c.V0 != 0u) {
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30988u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << (int) 16;
            c.A0 = ((uint) ((int) (c.A0) >> 16));
            c.RA = 2149296524u;
            Recompiled.SoTN_no2.FindFirstEntityAbove_no2(c, m);
            c.At = 2149384192u;
            mem.WriteU8(c.At - 3844u, (byte)0);
        }
        c.V0 = c.S0 << (int) 16;
        c.S0 = ((uint) ((int) (c.V0) >> 16));
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 - 3852u);
            c.V1 = mem.ReadU16(c.A1 + 2u);
            c.V0 = 65535u;
            bool isEnd = c.V1 == c.V0;
            c.V0 = (uint) ((int) (c.S0) < (int) (c.V1) ? 1 : 0);
            if (isEnd || c.V0 != 0u) {
                break;
            }
            c.V0 = mem.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> (int) 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            bool alwaysCreate = c.V1 == c.V0;
            c.V1 = c.V1 >> (int) 5;
            if (!alwaysCreate) {
                c.V1 = c.V1 << (int) 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1 + 0u);
                c.V0 = c.V0 << (int) ((c.A0 & 31));
                c.V0 = c.V0 & c.V1;
            }
            if (alwaysCreate || c.V0 == 0u) {
                c.A0 = c.A1;
                c.RA = 2149296660u;
                // The entry address is in A0, which is the parameter the horizontal-range check
                // reads.
                Recompiled.SoTN_no2.CreateEntityWhenInHorizontalRange_no2(c, m);
            }
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 - 3852u);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3852u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    
    /// <summary>
    /// Follows the CreateEntitiesToTheLeft_no2 pattern on the vertical list. It clamps the limit at
    /// 0, re-aims with FindFirstEntityBelow_no2 when the byte at -3844 is clear and then sets that
    /// byte, and passes each unflagged entry to CreateEntityWhenInHorizontalRange_no2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << (int) 16;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if ((int) c.A0 < 0) {
            c.S0 = 0u;
        }
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 - 3844u);
        if (c.V0 != 0u) {
            c.V0 = c.S0 << (int) 16;
        } else {
            c.V0 = c.S0 << (int) 16;
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30988u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << (int) 16;
            c.A0 = ((uint) ((int) (c.A0) >> 16));
            c.RA = 2149296796u;
            Recompiled.SoTN_no2.FindFirstEntityBelow_no2(c, m);
            c.V0 = 1u;
            c.At = 2149384192u;
            mem.WriteU8(c.At - 3844u, (byte)c.V0);
            c.V0 = c.S0 << (int) 16;
        }
        c.S0 = ((uint) ((int) (c.V0) >> 16));
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 - 3852u);
            c.V1 = mem.ReadU16(c.A1 + 2u);
            c.V0 = 65534u;
            bool isEnd = c.V1 == c.V0;
            c.V0 = (uint) ((int) (c.V1) < (int) (c.S0) ? 1 : 0);
            if (isEnd || c.V0 != 0u) {
                break;
            }
            c.V0 = mem.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> (int) 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            bool alwaysCreate = c.V1 == c.V0;
            c.V1 = c.V1 >> (int) 5;
            if (!alwaysCreate) {
                c.V1 = c.V1 << (int) 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1 + 0u);
                c.V0 = c.V0 << (int) ((c.A0 & 31));
                c.V0 = c.V0 & c.V1;
            }
            if (alwaysCreate || c.V0 == 0u) {
                c.A0 = c.A1;
                c.RA = 2149296936u;
                Recompiled.SoTN_no2.CreateEntityWhenInHorizontalRange_no2(c, m);
            }
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 - 3852u);
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3852u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    
    /// <summary>
    /// Runs the layout setup first, then WidescreenPatch.PostInitRoomEntities with the same context
    /// and memory, after the cursors and initial entities exist.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_no2(CpuContext c, IMemory m) {
        Recompiled.SoTN_no2.InitRoomEntities_no2_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }
    
    /// <summary>
    /// A0 holds a room index. Multiplied by 4, it indexes two word tables at 2149056512+1396 and
    /// +1608, which give the horizontal and vertical list data. At the end, both direction bytes
    /// are cleared, the horizontal cursor is aimed at X-64 (clamped at 0), entries up to X+320 are
    /// created, and the vertical cursor is aimed at Y+288 without creating anything.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_no2_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.SP = c.SP - 32u;
        c.A0 = c.A0 << (int) 2;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At + 1396u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU32(c.At + 1608u);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149384192u;
        mem.WriteU32(c.At - 3856u, c.A1);
        c.At = 2149384192u;
        mem.WriteU32(c.At - 3852u, c.V0);
        c.V1 = mem.ReadU16(c.A1 + 0u);
        c.V0 = 65534u;
        // When the horizontal data starts with 65534, the two table words are used directly as
        // list heads.
        if (c.V1 == c.V0) {
            c.V0 = c.A1 + 2u;
        } else {
            // Otherwise the first halfword is skipped, and the low byte of the dispatched
            // routine's V0 result becomes the choice value r.
            c.V0 = c.A1 + 2u;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3856u, c.V0);
            c.RA = 2149297092u;
            Dispatcher.Call(c, m, 2149287700u);
            c.A0 = c.V0 & 255u;
            c.A1 = 0u;
            // Records are 6 bytes: a weight, then the low and high halfwords of a list pointer.
            // The weights are subtracted from r until the 16-bit result goes negative, and A1
            // counts the records passed over. Example: r=5 with weights 3 and 4 gives 2 (kept),
            // then -2, so record 1 is chosen.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = mem.ReadU32(c.V1 - 3856u);
                c.V0 = c.V1 + 2u;
                c.At = 2149384192u;
                mem.WriteU32(c.At - 3856u, c.V0);
                c.V0 = mem.ReadU16(c.V1 + 0u);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << (int) 16;
                bool found = (int) c.V0 < 0;
                c.V0 = c.V1 + 6u;
                if (found) {
                    break;
                }
                c.At = 2149384192u;
                mem.WriteU32(c.At - 3856u, c.V0);
                c.A1 = c.A1 + 1u;
            }
            // The chosen record's two halfwords are joined as high<<16 + low to form the
            // horizontal list head.
            c.V0 = mem.ReadU16(c.V1 + 4u);
            c.V1 = mem.ReadU16(c.V1 + 2u);
            c.V0 = c.V0 << (int) 16;
            c.V0 = c.V0 + c.V1;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3856u, c.V0);
            // Shifting left by 16 and then right by 14 sign-extends the choice and multiplies it
            // by 4. The vertical data has a 4-byte header followed by 4-byte low/high pairs, so
            // choice k selects offset 4+4k (k=1 gives 8).
            c.V0 = c.A1 << (int) 16;
            c.V0 = ((uint) ((int) (c.V0) >> 14));
            c.V1 = 2149384192u;
            c.V1 = mem.ReadU32(c.V1 - 3852u);
            c.V0 = c.V0 + 4u;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.V0 + 2u);
            c.At = 2149384192u;
            // This stored address is replaced with the joined pointer two steps later.
            mem.WriteU32(c.At - 3852u, c.V0);
            c.V0 = mem.ReadU16(c.V0 + 0u);
            c.V1 = c.V1 << (int) 16;
            c.V1 = c.V1 + c.V0;
            c.At = 2149384192u;
            mem.WriteU32(c.At - 3852u, c.V1);
        }
        // X is read from the same address CreateEntityWhenInHorizontalRange_no2 uses (S1+10 =
        // 2147942400+12430), so the initial window matches the later range checks.
        c.A0 = mem.ReadU16(c.S1 + 10u);
        c.V0 = c.A0 - 64u;
        c.A1 = c.V0;
        c.V0 = c.V0 << (int) 16;
        c.S0 = c.A0 + 320u;
        if ((int) c.V0 < 0) {
            c.A1 = 0u;
        }
        c.A0 = c.A1 << (int) 16;
        c.At = 2149384192u;
        // Clearing both bytes records the last walk as forward on both axes, which matches the
        // forward positioning below. A later backward walk therefore re-aims first.
        mem.WriteU8(c.At - 3848u, (byte)0);
        c.At = 2149384192u;
        mem.WriteU8(c.At - 3844u, (byte)0);
        c.A0 = ((uint) ((int) (c.A0) >> 16));
        c.RA = 2149297308u;
        Recompiled.SoTN_no2.FindFirstEntityToTheRight_no2(c, m);
        c.A0 = c.S0 << (int) 16;
        c.A0 = ((uint) ((int) (c.A0) >> 16));
        c.RA = 2149297320u;
        Recompiled.SoTN_no2.CreateEntitiesToTheRight_no2(c, m);
        // Y is the halfword at S1+14. On this axis only the cursor is placed, and creation waits
        // for UpdateRoomPosition_no2.
        c.A0 = mem.ReadU16(c.S1 + 14u);
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << (int) 16;
        c.A0 = ((uint) ((int) (c.A0) >> 16));
        c.RA = 2149297344u;
        Recompiled.SoTN_no2.FindFirstEntityAbove_no2(c, m);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    
    /// <summary>
    /// When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the Impl is
    /// skipped entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_no2(CpuContext c, IMemory m) {
        if (!PreHook.Run((Func<CpuContext, IMemory, bool>) WidescreenPatch.UpdateRoomPositionWide, c, m)) {
            return;
        }
        Recompiled.SoTN_no2.UpdateRoomPosition_no2_Impl(c, m);
    }
    
    /// <summary>
    /// For each axis, reads a delta word. Zero does nothing. A positive delta calls the forward
    /// creator with the far edge (X+320, or Y+288). A negative delta calls the backward creator
    /// with the near edge (X-64, or Y-64). The horizontal axis is handled before the vertical one,
    /// and S0 keeps the base address across the first calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_no2_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) (m);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30984u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        mem.WriteU32(c.SP + 20u, c.RA);
        if (c.V0 != 0u) {
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 12430u);
            // The sign is taken from the whole 32-bit word, while the creators read only its
            // halfword at the same address when re-aiming.
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 320u;
                c.A0 = c.A0 << (int) 16;
                c.A0 = ((uint) ((int) (c.A0) >> 16));
                c.RA = 2149297432u;
                Recompiled.SoTN_no2.CreateEntitiesToTheRight_no2(c, m);
            } else {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << (int) 16;
                c.A0 = ((uint) ((int) (c.A0) >> 16));
                c.RA = 2149297456u;
                Recompiled.SoTN_no2.CreateEntitiesToTheLeft_no2(c, m);
            }
        }
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30988u);
        if (c.V0 != 0u) {
            // Y is at 2147942400+12434, the halfword that InitRoomEntities_no2_Impl also reads as
            // S1+14.
            c.A0 = mem.ReadU16(c.S0 + 14u);
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 288u;
                c.A0 = c.A0 << (int) 16;
                c.A0 = ((uint) ((int) (c.A0) >> 16));
                c.RA = 2149297504u;
                Recompiled.SoTN_no2.CreateEntitiesAbove_no2(c, m);
            } else {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << (int) 16;
                c.A0 = ((uint) ((int) (c.A0) >> 16));
                c.RA = 2149297528u;
                Recompiled.SoTN_no2.CreateEntitiesBelow_no2(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
