/*
 * Four routines update an entity whose pointer arrives in A0, and two helper routines work on
 * halfword tables near 2149056512. Each entity routine keeps S0 and RA, plus S1 where used, in its
 * own stack frame and restores them before returning. func_801A032C, func_801A051C and
 * func_801A069C first run BO3_InitializeEntity whenever the halfword at entity offset 44 is zero.
 * func_801A032C steps offset 2 together with a global halfword and sets the byte at 2147745792 -
 * 16723 once offset 2 plus the halfword at 2147942400 + 12430 falls to 1824; func_801A051C reads
 * that byte at setup and increments it as its own count climbs. func_801A07CC runs a state machine
 * that raises or lowers the level at 2149056512 + 3172 and calls func_801A071C to rebuild table
 * slots from it, and func_801A09DC reads some of those slots as range bounds.
 */
#nullable disable
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3 {
    /// <summary>
    /// Moves the entity in A0 by one unit of offset 2 per step, in a direction chosen by comparing
    /// offset 2 with the halfword at 2147942400 + 13274, which moves by the same unit; offset 124
    /// paces the steps.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A032C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // A 48-byte frame holds S0 and RA at SP+40 and SP+44, so S0 can keep the entity pointer
        // across the calls below.
        c.SP -= 48;
        a.WriteU32(c.SP + 40, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 44, c.RA);
        // A nonzero offset 44 means setup already ran; zero runs the one-time setup branch.
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 != 0) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.A0 = 2149056512;
            c.A0 += 1380; // KL($0564);
            c.RA = 2149188444;
            BO3_InitializeEntity(c, m);
            // Only the low 16 bits are stored, so offset 84 gets 0x8001 (32769).
            c.V0 = 4294934529;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 6;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU8(c.V0 - 16723);
            // A zero byte at 2147745792 - 16723 sets offset 2 to 1888 minus the halfword at
            // 2147942400 + 12430, and a nonzero byte sets it to 1824 minus that halfword, so their
            // sum starts at 1888 or 1824; e.g. with the halfword at 20, offset 2 becomes 1868 or
            // 1804.
            if (c.V0 == 0) {
                c.V0 = 1824; // $0720
            } else {
                c.V0 = 1824; // $0720
                c.V1 = 2147942400; // KH($8007);
                c.V1 = a.ReadU16(c.V1 + 12430);
                c.V0 -= c.V1;
                goto L0;
            }
            c.V1 = 2147942400; // KH($8007);
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = 1888; // $0760
            c.V0 -= c.V1;
            L0: ;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.A0 = c.S0;
        }
        // The entity is in A0 on both paths; only bit 0 of the collision result is used.
        c.A1 = 16; // $0010
        c.A2 = 17; // $0011
        c.A3 = 5; // $0005
        c.RA = 2149188536;
        BO3_GetPlayerCollisionWith(c, m);
        c.V0 &= 1;
        // A step needs both bit 0 of the collision result and bit 0 of the word at 2147942400 +
        // 12064; otherwise offset 124 and the positions stay unchanged.
        if (c.V0 != 0) {
            c.V0 = 2147942400; // KH($8007);
            c.V0 = a.ReadU32(c.V0 + 12064);
            c.V0 &= 1;
            if (c.V0 != 0) {
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2);
                c.V0 = 2147942400; // KH($8007);
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
                // Signed compare: when the halfword at 2147942400 + 13274 is below offset 2, the
                // rising branch gated by bit 0x2000 of the halfword at 2148073472 + 29840 runs;
                // otherwise the falling branch gated by bit 0x8000 runs.
                c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0;
                if (c.V0 == 0) {
                    c.A1 = c.A0;
                } else {
                    c.A1 = c.A0;
                    c.V0 = 2148073472;
                    c.V0 = a.ReadU16(c.V0 + 29840);
                    c.V0 &= 8192; // $2000
                    if (c.V0 == 0) {
                        goto L3;
                    }
                    // Offset 124 is a step countdown that is only decremented while nonzero, so a
                    // move happens on one call in four while every check keeps passing (3, 2, 1,
                    // 0, then move and reload 3).
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 124);
                    if (c.V0 == 0) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        goto L2;
                    }
                    c.V0 = 2147942400; // KH($8007);
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430);
                    c.V0 += c.A0;
                    // A move happens only while offset 2 plus the halfword at 2147942400 + 12430
                    // stays below 1952; at that bound the countdown still reloads with 3, but
                    // nothing moves.
                    c.V0 = (int)c.V0 < 1952 ? 1u : 0;
                    if (c.V0 == 0) {
                        c.V0 = c.A1 + 1;
                        goto L1;
                    }
                    c.V0 = c.A1 + 1;
                    // Offset 2 and the halfword at 2147942400 + 13274 both rise by one, so their
                    // difference stays fixed.
                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = 2147942400; // KH($8007);
                    c.V0 = a.ReadU16(c.V0 + 13274);
                    c.V0 = c.V0 + 1;
                    c.At = 2147942400; // KH($8007);
                    a.WriteU16(c.At + 13274, (ushort)c.V0);
                    c.V0 = 3;
                    goto L2;
                }
                c.V0 = 2148073472;
                c.V0 = a.ReadU16(c.V0 + 29840);
                c.V0 &= 32768; // $8000
                if (c.V0 == 0) {
                    goto L3;
                }
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 124);
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    goto L2;
                }
                c.V1 = 2147942400; // KH($8007);
                c.V1 += 12430;
                c.V0 = (uint)(short)a.ReadU16(c.V1);
                c.V0 += c.A0;
                // A sum below 1825 blocks the move, so a downward step never takes the sum under
                // 1824.
                c.V0 = (int)c.V0 < 1825 ? 1u : 0;
                if (c.V0 != 0) {
                    c.V0 = 3;
                    goto L2;
                }
                c.V0 = 3;
                c.V0 = c.A1 - 1;
                // This mirrors the rising branch: offset 2 and the halfword at 2147942400 + 13274
                // both drop by one.
                a.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = 2147942400; // KH($8007);
                c.V0 = a.ReadU16(c.V0 + 13274);
                c.V0 = c.V0 - 1;
                c.At = 2147942400; // KH($8007);
                a.WriteU16(c.At + 13274, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
                c.V1 = (uint)(short)a.ReadU16(c.V1);
                c.V0 += c.V1;
                c.V1 = 1824; // $0720
                // Landing on a sum of exactly 1824 writes 1 to the byte at 2147745792 - 16723, so
                // a later setup starts at 1824; e.g. a sum of 1825 steps to 1824 and sets the
                // byte.
                if (c.V0 != c.V1) {
                    c.V0 = 3;
                    goto L2;
                }
                c.V0 = 3;
                c.V0 = 1; // $0001
                c.At = 2147745792;
                a.WriteU8(c.At - 16723, (byte)c.V0);
                L1: ;
                c.V0 = 3;
                L2: ;
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
        }
        L3: ;
        c.RA = a.ReadU32(c.SP + 44);
        c.S0 = a.ReadU32(c.SP + 40);
        c.SP += 48;
    }

    /// <summary>
    /// Sets up and animates an entity whose count at offset 124 climbs toward 64 while the byte at
    /// 2147745792 - 16723 is nonzero, publishes two values derived from the count, and destroys the
    /// entity at 64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A051C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 += 1380; // KL($0564);
            c.RA = 2149188940;
            BO3_InitializeEntity(c, m);
            // Offset 84 gets 0x8001 as in func_801A032C, and offset 2 is placed at 1810 minus the
            // halfword at 2147942400 + 12430.
            c.V0 = 4294934529;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 68; // $0044
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 16; // $0010
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V1 = 2147942400; // KH($8007);
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = 1810; // $0712
            c.V0 -= c.V1;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU8(c.V0 - 16723);
            // If the byte is already nonzero at setup, the count starts at 64, so the entity is
            // destroyed at the end of this same call; otherwise the count starts at 0.
            if (c.V0 == 0) {
                c.V0 = 64; // $0040
            } else {
                c.V0 = 64; // $0040
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
                goto L0;
            }
            a.WriteU16(c.S0 + 124, 0);
        }
        L0: ;
        c.A0 = 2149056512;
        c.A0 += 3152; // KL($0c50);
        c.A1 = c.S0;
        c.RA = 2149189032;
        BO3_AnimateEntity(c, m);
        c.A0 = 2147745792;
        c.A0 -= 16723;
        // Counting runs only while the byte is nonzero and the count is below 64.
        c.V0 = a.ReadU8(c.A0);
        if (c.V0 == 0) {
            c.V0 = 177; // $00b1
        } else {
            c.V0 = 177; // $00b1
            c.V0 = a.ReadU16(c.S0 + 124);
            c.V0 = c.V0 < 64 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = 177; // $00b1
            } else {
                c.V0 = 177; // $00b1
                // Offset 144 increments on every counting call, and the count advances only when
                // its low three bits are zero, which is once per 8 such calls.
                c.V0 = a.ReadU16(c.S0 + 144);
                c.V0 &= 7;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    // The byte is incremented when the count reaches 20 and again when it reaches
                    // 52.
                    c.V1 = a.ReadU16(c.S0 + 124);
                    c.V0 = 20; // $0014
                    if (c.V1 != c.V0) {
                        c.V0 = 52; // $0034
                    } else {
                        c.V0 = 52; // $0034
                        c.V0 = a.ReadU8(c.A0);
                        c.V0 += 1;
                        a.WriteU8(c.A0, (byte)c.V0);
                        c.V1 = a.ReadU16(c.S0 + 124);
                        c.V0 = 52; // $0034
                    }
                    if (c.V1 == c.V0) {
                        c.V0 = a.ReadU8(c.A0);
                        c.V0 += 1;
                        a.WriteU8(c.A0, (byte)c.V0);
                    }
                }
                c.V0 = a.ReadU16(c.S0 + 144);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 144, (ushort)c.V0);
                c.V0 = 177; // $00b1
            }
        }
        // V0 holds 177 on every path; the code stores 177 minus the count at 2149056512 + 2456 and
        // 176 minus the count at 2149056512 + 2230, e.g. a count of 20 gives 157 and 156.
        c.V1 = a.ReadU16(c.S0 + 124);
        c.A0 = a.ReadU16(c.S0 + 124);
        c.V0 -= c.V1;
        c.At = 2149056512;
        a.WriteU16(c.At + 2456, (ushort)c.V0);
        c.V0 = 176; // $00b0
        c.V1 = a.ReadU16(c.S0 + 124);
        c.V0 -= c.A0;
        c.At = 2149056512;
        a.WriteU16(c.At + 2230, (ushort)c.V0);
        c.V1 = c.V1 < 64 ? 1u : 0;
        if (c.V1 == 0) {
            c.A0 = c.S0;
            c.RA = 2149189256;
            DestroyEntity_bo3(c, m);
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Sets the entity up on its first call, using the offset 48 value as an index, then runs the
    /// collision check with two halfwords read from a table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A069C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.V0 = a.ReadU16(c.S0 + 44);
        // S1 is callee-saved, so it is stored in the frame first; holding the index there keeps it
        // across BO3_InitializeEntity.
        c.S1 = a.ReadU16(c.S0 + 48);
        if (c.V0 != 0) {
            c.V0 = (uint)c.S1 << 2;
        } else {
            c.V0 = (uint)c.S1 << 2;
            c.A0 = 2149056512;
            c.A0 += 1416; // KL($0588);
            c.RA = 2149189328;
            BO3_InitializeEntity(c, m);
            c.V0 = 4294934529;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            // Offset 86 becomes the index plus 25, e.g. index 2 gives 27.
            c.V0 = c.S1 + 25;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = (uint)c.S1 << 2;
        }
        // The table at 2149056512 + 3160 has 4-byte entries of two halfwords that become A1 and
        // A2; index 2 reads the entry at +3168.
        c.V1 = 2149056512;
        c.V1 += 3160; // KL($0c58);
        c.V0 += c.V1;
        c.A0 = c.S0;
        c.A1 = a.ReadU16(c.V0);
        c.A2 = a.ReadU16(c.V0 + 2);
        c.A3 = 4; // $0004
        c.RA = 2149189380;
        BO3_GetPlayerCollisionWith(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// A leaf routine with no frame or calls that rebuilds slots in three strided tables (+3180,
    /// +2320, +2568) from the level halfword at 2149056512 + 3172.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A071C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.A0 = 2149056512;
        c.A0 += 3180; // KL($0c6c);
        c.A2 = 2149056512;
        c.A2 += 2568; // KL($0a08);
        c.A1 = 2149056512;
        c.A1 += 2320; // KL($0910);
        c.A3 = 2149056512;
        c.A3 = a.ReadU16(c.A3 + 3172);
        // The first value is 216 minus the level, set to 0 when its signed 16-bit form is below
        // 24, and goes to the first slot of all three tables; e.g. level 100 gives 116, and level
        // 200 gives 16, which becomes 0.
        c.V0 = 216; // $00d8
        c.V0 -= c.A3;
        c.V1 = c.V0;
        c.V0 = (uint)c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 24 ? 1 : 0);
        if (c.V0 != 0) {
            c.V1 = 0; // $0000
        }
        a.WriteU16(c.A0, (ushort)c.V1);
        c.A0 = c.A0 + 8;
        a.WriteU16(c.A2, (ushort)c.V1);
        c.A2 = c.A2 + 8;
        a.WriteU16(c.A1, (ushort)c.V1);
        // The second value is 240 while the signed level is below 192 and otherwise 424 minus the
        // level; e.g. level 200 gives 224.
        c.V0 = (uint)c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
        if (c.V0 == 0) {
            c.A1 = c.A1 + 10;
        } else {
            c.A1 = c.A1 + 10;
            c.V1 = 240; // $00f0
            goto L0;
        }
        c.V0 = 424; // $01a8
        c.V1 = c.V0 - c.A3;
        L0: ;
        c.V0 = (uint)c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 233 ? 1u : 0;
        // The unclamped value goes to +3188 and +3196, the +2330 and +2340 slots get it capped at
        // 232, and +2576 and +2584 get the capped value plus one; e.g. 240 is written as 240, then
        // 232, then 233.
        a.WriteU16(c.A0, (ushort)c.V1);
        if (c.V0 != 0) {
            a.WriteU16(c.A0 + 8, (ushort)c.V1);
        } else {
            a.WriteU16(c.A0 + 8, (ushort)c.V1);
            c.V1 = 232; // $00e8
        }
        a.WriteU16(c.A1, (ushort)c.V1);
        a.WriteU16(c.A1 + 10, (ushort)c.V1);
        c.V1 = c.V1 + 1;
        a.WriteU16(c.A2, (ushort)c.V1);
        a.WriteU16(c.A2 + 8, (ushort)c.V1);
    }

    /// <summary>
    /// Runs a state machine held in offset 44 with offset 124 as a timer, moving the level at
    /// 2149056512 + 3172 and rebuilding the tables through func_801A071C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A07CC(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 56;
        a.WriteU32(c.SP + 48, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 52, c.RA);
        c.V1 = a.ReadU16(c.S0 + 44);
        c.A0 = 2147942400; // KH($8007);
        c.A0 += 13272; // KL($33d8);
        c.At = 2149253120;
        // Cleared on every call and set only to -1 while the level rises or 1 while it falls, so
        // it records this call's change.
        a.WriteU16(c.At + 10352, (ushort)0);
        // A state of 7 or above does nothing; a lower state reads a 4-byte address from the table
        // at 2149187584 - 13852, known addresses jump to the blocks below (one goes straight to
        // the exit), and any other is passed to Dispatcher.Call before the method returns.
        c.V0 = c.V1 < 7 ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = (uint)c.V1 << 2;
        } else {
            c.V0 = (uint)c.V1 << 2;
            c.At = 2149187584; // KH($801a);
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 13852);
            uint b = c.V0;
            if (b <= 2149189804) {
                if (b == 2149189652) {
                    goto L0;
                }
                if (b == 2149189756) {
                    goto L1;
                }
                if (b == 2149189804) {
                    goto L2;
                }
            } else if (b <= 2149189928) {
                if (b == 2149189852) {
                    goto L3;
                }
                if (b == 2149189928) {
                    goto L4;
                }
            } else {
                if (b == 2149189984) {
                    goto L6;
                }
                if (b == 2149190088) {
                    goto L11;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L0: ;
            // When the level is nonzero, offset 44 becomes 5 if the byte at 2147745792 - 16721 is
            // set and 3 otherwise; a zero level writes 6 only when the byte is set and otherwise
            // leaves offset 44 unwritten.
            c.A0 = 2149056512;
            c.A0 += 1380; // KL($0564);
            c.RA = 2149189668;
            BO3_InitializeEntity(c, m);
            c.V0 = 2149056512;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 3172);
            if (c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU8(c.V0 - 16721);
                if (c.V0 == 0) {
                    c.V0 = 5; // $0005
                } else {
                    c.V0 = 5; // $0005
                    a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L11;
                }
                c.V0 = 3; // $0003
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L11;
            }
            c.V0 = 2147745792;
            c.V0 = a.ReadU8(c.V0 - 16721);
            if (c.V0 == 0) {
                c.V0 = 6; // $0006
                goto L11;
            }
            c.V0 = 6; // $0006
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L11;
            L1: ;
            // Waits until the signed halfword at A0 + 2 reaches 56, then loads the timer with 16,
            // sets bit 0 of the halfword at 2149056512 + 3174 and advances the state.
            c.V0 = (uint)(short)a.ReadU16(c.A0 + 2);
            c.V0 = (int)c.V0 < 56 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 16; // $0010
                goto L11;
            }
            c.V0 = 16; // $0010
            c.V1 = a.ReadU16(c.S0 + 44);
            a.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = 2149056512;
            c.V0 = a.ReadU16(c.V0 + 3174);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 1;
            goto L5;
            L2: ;
            // Counts the timer down and advances the state once its low 16 bits reach zero, so a
            // timer of 16 takes 16 calls.
            c.V0 = a.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            if (c.V0 != 0) {
                goto L11;
            }
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L11;
            L3: ;
            // A nonzero timer is only decremented; at zero it reloads with 3 and the level rises
            // by one while it is below 208, so the level steps once per four calls. At 208 the
            // state advances instead, and every path here ends in func_801A071C.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 124);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                goto L7;
            }
            c.V1 = c.V0;
            c.V1 = 2149056512;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 3172);
            c.V0 = 3; // $0003
            a.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V1;
            c.V1 = (int)c.V1 < 208 ? 1u : 0;
            if (c.V1 == 0) {
                c.V0 = c.V0 + 1;
                goto L9;
            }
            c.V0 = c.V0 + 1;
            c.At = 2149056512;
            a.WriteU16(c.At + 3172, (ushort)c.V0);
            c.V0 = uint.MaxValue;
            c.At = 2149253120;
            a.WriteU16(c.At + 10352, (ushort)c.V0);
            goto L10;
            L4: ;
            c.V0 = 2147745792;
            // Waits for the byte at 2147745792 - 16721, then toggles bit 0 of the halfword at
            // 2149056512 + 3174 and advances the state.
            c.V0 = a.ReadU8(c.V0 - 16721);
            if (c.V0 == 0) {
                goto L11;
            }
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = 2149056512;
            c.V0 = a.ReadU16(c.V0 + 3174);
            c.V1 = c.V1 + 1;
            c.V0 ^= 1;
            L5: ;
            c.At = 2149056512;
            a.WriteU16(c.At + 3174, (ushort)c.V0);
            a.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L11;
            L6: ;
            // Works like the raising state, but the timer reloads with 1, so the level drops by
            // one every two calls until it is zero or below, and then the state advances.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 124);
            if (c.V0 == 0) {
                c.V1 = c.V0;
                goto L8;
            }
            c.V1 = c.V0;
            L7: ;
            c.V0 = c.V1 - 1;
            a.WriteU16(c.S0 + 124, (ushort)c.V0);
            goto L10;
            L8: ;
            c.V0 = 2149056512;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 3172);
            c.A0 = 1; // $0001
            a.WriteU16(c.S0 + 124, (ushort)c.A0);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                c.At = 2149056512;
                a.WriteU16(c.At + 3172, (ushort)c.V0);
                c.At = 2149253120;
                a.WriteU16(c.At + 10352, (ushort)c.A0);
                goto L10;
            }
            L9: ;
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            L10: ;
            c.RA = 2149190088;
            func_801A071C(c, m);
        }
        L11: ;
        c.RA = a.ReadU32(c.SP + 52);
        c.S0 = a.ReadU32(c.SP + 48);
        c.SP += 56;
    }

    /// <summary>
    /// Reads four halfwords h0 to h3 from the 8-byte entry at 2149056512 + 3176 chosen by A0, may
    /// write two halfwords through A3, and returns 0 in V0 or, for a hit, (A2 - h2 - 0x8000) masked
    /// to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A09DC(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Shifting left by 16 and arithmetically right by 13 sign-extends the index and multiplies
        // it by 8, so index 1 selects +3184; h2 of entries 0, 1 and 2 lie at +3180, +3188 and
        // +3196, which func_801A071C rewrites.
        c.A0 = (uint)c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 13);
        c.V0 = 2149056512;
        c.V0 += 3176; // KL($0c68);
        c.A0 = c.A0 + c.V0;
        c.V0 = a.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        // If A1 minus h0 has bit 15 set, 0 is returned and nothing is written; otherwise that
        // difference is stored at A3, and h1 minus it must be positive as a signed halfword to be
        // stored at A3 + 2.
        c.A1 = c.A1 - c.V0;
        c.V0 = (uint)c.A1 << 16;
        if ((int)c.V0 < 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            a.WriteU16(c.A3, (ushort)c.V1);
            c.A3 = c.A3 + 2;
            c.V0 = a.ReadU16(c.A0);
            c.V0 = c.V0 - c.A1;
            c.A1 = c.V0;
            c.V0 = (uint)c.V0 << 16;
            if ((int)c.V0 <= 0) {
                c.A0 = c.A0 + 2;
            } else {
                c.A0 = c.A0 + 2;
                a.WriteU16(c.A3, (ushort)c.A1);
                c.A1 = a.ReadU16(c.A0);
                // Signed halfword compares of A2 against h2 and h3 mean only h2 <= A2 < h3 gives a
                // nonzero result; e.g. h0 20, h1 100, h2 10, h3 60, A1 50 and A2 40 write 30 and
                // 70 and return 32798.
                c.V1 = (uint)c.A2 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = (uint)c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = c.A0 + 2;
                } else {
                    c.A0 = c.A0 + 2;
                    c.V0 = (uint)(short)a.ReadU16(c.A0);
                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 4294934528;
                    } else {
                        c.V0 = 4294934528;
                        c.V0 = c.A2 + c.V0;
                        c.V0 = c.V0 - c.A1;
                        c.V0 = c.V0 & 65535;
                        return;
                    }
                }
            }
        }
        c.V0 = 0; // $0000
    }
}
