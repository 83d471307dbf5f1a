/*
 * Runs one step of a per-call state machine for an entity whose address arrives in A0. A 16-bit
 * step counter at offset 44 selects a word from a seven-entry table, and the matching helper does
 * that step's work and reports whether the counter should move on. The helpers share the entity
 * pointer in S1 and a record pointer stored at offset 124, which heads a linked list of nodes.
 * They also share a countdown at offset 128, which Step_Raise reloads and Step_UpdateParts
 * consumes. func_80194CE0 is separate: it checks a sum of three positions against 208 and clamps
 * one of them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo7 {
    /// <summary>
    /// Expects the entity address in A0. S1 and S0 are saved and restored around the call, so the
    /// caller's copies survive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019477C(CpuContext c, IMemory m) {
        // The typed reads and writes need PSMemory, so the cast throws if another IMemory
        // implementation is passed.
        PSMemory a = (PSMemory)m;
        // Step_Fall uses SP+16 onward of this 80-byte frame as an output buffer and reads SP+40,
        // so the frame must keep at least this size.
        c.SP = c.SP - 80u;
        a.WriteU32(c.SP + 68u, c.S1);
        // Every helper reads the entity from S1 in the context rather than from a parameter.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 72u, c.RA);
        a.WriteU32(c.SP + 64u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        // Only steps 0 to 6 have table entries. At 7 or above no case runs and the frame is just
        // unwound.
        c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            // Loads the word at the fixed base plus 11800 plus step times 4; step 3 reads offset
            // 11812. The switch compares this word against known targets.
            c.V0 = a.ReadU32(c.At + 11800u);
            bool advance;
            switch (c.V0) {
                case 2149140412u:
                    // If Step_Init succeeds but bit 0 of the flag word is still clear, the counter
                    // stays put and the whole setup runs again on the next call.
                    advance = Step_Init(c, m, a) && Step_WaitFlag(c, a, 1u);
                    break;
                case 2149140916u:
                    advance = Step_WaitFlag(c, a, 1u);
                    break;
                case 2149140948u:
                    advance = Step_Fall(c, m, a);
                    break;
                case 2149141236u:
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    // Uses the same column choice as Step_Init: 192 when offset 48 is zero,
                    // otherwise 223.
                    c.A1 = c.V0 == 0u ? 192u : 223u;
                    FillColumn(c, m, a, 929u);
                    advance = true;
                    break;
                case 2149141304u:
                    advance = Step_WaitFlag(c, a, 16u);
                    break;
                case 2149141336u:
                    // Step_Raise reloads the countdown to 32 just before Step_UpdateParts
                    // decrements it. On this step, the counter therefore advances only through
                    // Step_Raise's own increment.
                    Step_Raise(c, m, a);
                    advance = Step_UpdateParts(c, m, a);
                    break;
                case 2149141564u:
                    advance = Step_UpdateParts(c, m, a);
                    break;
                default:
                    // Targets with no local case are called through Dispatcher, and the method
                    // returns right after that call.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // A false result leaves the step unchanged, so the same case runs again on the next
            // call.
            if (advance) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
        }
        c.RA = a.ReadU32(c.SP + 72u);
        c.S1 = a.ReadU32(c.SP + 68u);
        c.S0 = a.ReadU32(c.SP + 64u);
        c.SP = c.SP + 80u;
    }

    /// <summary>
    /// Writes tile to four grid entries at indices A1, A1+32, A1+64 and A1+96, with A1 set by the
    /// caller. A0 counts from 3 down to -1: the loop writes three times and the line after it
    /// writes the fourth. With A1 = 192 the byte offsets are 384, 448, 512 and 576, and A1 is left
    /// 128 higher.
    /// </summary>
    private static void FillColumn(CpuContext c, IMemory m, PSMemory a, uint tile) {
        c.A2 = tile;
        c.A0 = 3u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + 32u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12420u);
            c.A0 = c.A0 - 1u;
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 < 0) {
                break;
            }
            a.WriteU16(c.V0, (ushort)c.A2);
        }
        a.WriteU16(c.V0, (ushort)c.A2);
    }

    /// <summary>
    /// Returns true when any bit of mask is set in the word at the fixed base plus 2120. It only
    /// changes V0, so it can be polled every call.
    /// </summary>
    private static bool Step_WaitFlag(CpuContext c, PSMemory a, uint mask) {
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 2120u);
        c.V0 = c.V0 & mask;
        return c.V0 != 0u;
    }

    /// <summary>
    /// Returns false only when the slot call yields -1, after writing step 0.
    /// </summary>
    private static bool Step_Init(CpuContext c, IMemory m, PSMemory a) {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1108u;
        c.RA = 2149140428u;
        BO7_InitializeEntity(c, m);
        c.V1 = a.ReadU16(c.S1 + 48u);
        c.V0 = 106u;
        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        // Picks the column start in A1 for FillColumn and the x stored at offset 2. The x is 6 or
        // 506 minus the halfword at the fixed base plus 12430; a value of 2 there gives 4 or 504.
        if (c.V1 == 0u) {
            c.A1 = 192u;
            c.V0 = 5u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.V0 = 6u;
        } else {
            c.A1 = 223u;
            c.V0 = 6u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.V0 = 506u;
        }
        c.V0 = c.V0 - c.V1;
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        FillColumn(c, m, a, 814u);
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 16u;
        c.RA = 2149140568u;
        // Calls through the pointer at the fixed base minus 14408 with A0 = 4 and A1 = 16. Only
        // the low 16 bits of V0 are kept, sign-extended, so 65535 counts as -1.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = c.A0 << 1;
        if (c.A0 == uint.MaxValue) {
            a.WriteU16(c.S1 + 44u, (ushort)0);
            return false;
        }
        // Computes index times 52 with shifts and adds (3i, 12i, 13i, then 52i), so index 2 gives
        // record offset 104.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        // The index and record pointer are stored where Step_Raise and Step_UpdateParts find them.
        // Bit 23 (8388608) is then set in the flags at offset 52.
        a.WriteU32(c.S1 + 100u, c.A0);
        a.WriteU32(c.S1 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 15u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 27u;
        a.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 48u);
        if (c.V0 == 0u) {
            c.V0 = 212u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 228u;
        } else {
            c.V0 = 227u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 211u;
        }
        a.WriteU8(c.S0 + 48u, (byte)c.V0);
        a.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 156u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        a.WriteU8(c.S0 + 13u, (byte)c.V0);
        c.V0 = 220u;
        a.WriteU8(c.S0 + 49u, (byte)c.V0);
        a.WriteU8(c.S0 + 37u, (byte)c.V0);
        c.V0 = a.ReadU16(c.S1 + 48u);
        c.A0 = 2147942400u;
        c.A0 = a.ReadU16(c.A0 + 12430u);
        c.V1 = 28u;
        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
        a.WriteU16(c.S0 + 10u, (ushort)c.V1);
        c.V1 = 92u;
        a.WriteU16(c.S0 + 46u, (ushort)c.V1);
        a.WriteU16(c.S0 + 34u, (ushort)c.V1);
        c.V1 = 107u;
        a.WriteU16(c.S0 + 38u, (ushort)c.V1);
        c.V1 = 2u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V1);
        // Selects without branching: the comparison gives 1 when offset 48 is nonzero, negation
        // makes that all ones, and the AND keeps 496. The x base is therefore 496 or 0, and the
        // second pair of fields gets x plus 16.
        c.V0 = (uint)(0u < c.V0 ? 1 : 0);
        c.V0 = 0u - c.V0;
        c.V0 = c.V0 & 496u;
        c.V0 = c.V0 - c.A0;
        c.A2 = c.V0;
        c.V0 = c.V0 + 16u;
        a.WriteU16(c.S0 + 32u, (ushort)c.A2);
        a.WriteU16(c.S0 + 8u, (ushort)c.A2);
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        // The node walk starts from the record's first word, so the record itself is skipped. An
        // empty list skips the loop, and setup still succeeds.
        c.S0 = a.ReadU32(c.S0);
        c.V0 = 1u;
        if (c.S0 != 0u) {
            c.V1 = 32u;
            c.A2 = 64u;
            c.A1 = 108u;
            c.A0 = 8u;
            do {
                Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 7u, (byte)c.V0);
                a.WriteU8(c.S0 + 13u, (byte)c.V0);
                a.WriteU8(c.S0 + 12u, (byte)c.V0);
                a.WriteU8(c.S0 + 4u, (byte)c.V1);
                a.WriteU8(c.S0 + 5u, (byte)c.A2);
                a.WriteU8(c.S0 + 6u, (byte)c.V1);
                a.WriteU16(c.S0 + 38u, (ushort)c.A1);
                a.WriteU16(c.S0 + 50u, (ushort)c.A0);
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        return true;
    }

    /// <summary>
    /// Adds the velocity at offset 12 to the 32-bit position at offset 4, whose upper half is read
    /// at offset 6, then adds 32768 to the velocity. Positions below 97 stop here; otherwise a
    /// probe decides whether the entity bounces.
    /// </summary>
    private static bool Step_Fall(CpuContext c, IMemory m, PSMemory a) {
        c.V0 = a.ReadU32(c.S1 + 4u);
        c.V1 = a.ReadU32(c.S1 + 12u);
        c.A2 = a.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + c.V1;
        c.V1 = a.ReadU32(c.S1 + 12u);
        c.A0 = 32768u;
        a.WriteU32(c.S1 + 4u, c.V0);
        c.V0 = a.ReadU16(c.S1 + 6u);
        c.V1 = c.V1 + c.A0;
        c.A1 = c.V0 + 34u;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
        a.WriteU32(c.S1 + 12u, c.V1);
        if (c.V0 != 0u) {
            return false;
        }
        c.A0 = c.A2 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        // The probe writes into the frame buffer at SP+16. A zero first word means no bounce, and
        // the halfword at SP+40 is added to the integer position.
        c.A2 = c.SP + 16u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 2149141048u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        if (c.V0 == 0u) {
            return false;
        }
        c.V0 = a.ReadU32(c.S1 + 12u);
        c.V1 = a.ReadU16(c.S1 + 6u);
        c.A0 = a.ReadU16(c.SP + 40u);
        // Negates the velocity and divides it by 4, rounding toward zero, because the +3 bias on
        // negatives makes the shift truncate. A velocity of 10 becomes -10, then -7, then -2.
        c.V0 = 0u - c.V0;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S1 + 6u, (ushort)c.V1);
        a.WriteU32(c.S1 + 12u, c.V0);
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 3u;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        a.WriteU32(c.S1 + 12u, c.V0);
        c.A0 = 1621u;
        c.RA = 2149141116u;
        BO7_PlaySfxPositional(c, m);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149141132u;
        // Asks for a free entity between two addresses 6016 bytes apart. A zero result skips
        // spawning, but the bounce still counts.
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 6u;
        if (c.S0 != 0u) {
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149141156u;
            BO7_CreateEntityFromEntity(c, m);
            c.RA = 2149141164u;
            Random_bo7(c, m);
            c.V1 = 16u;
            // Random values 0 to 7 doubled give 0 to 14. The spawned x is therefore 8 left to 6
            // right of the source in even steps, and its y value is 32 greater.
            c.V0 = c.V0 & 7u;
            c.A0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 << 1;
            a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.A0 = c.A0 - 8u;
            c.A0 = c.A0 + c.V0;
            c.V1 = c.V1 + 32u;
            a.WriteU16(c.S0 + 2u, (ushort)c.A0);
            a.WriteU16(c.S0 + 6u, (ushort)c.V1);
        }
        c.V0 = a.ReadU32(c.S1 + 12u);
        // The step ends on the first bounce whose reversed, quartered velocity is -8191 or above.
        c.V0 = (uint)((int)c.V0 < -8191 ? 1 : 0);
        return c.V0 == 0u;
    }

    /// <summary>
    /// Lowers the position at offset 4 by 16384 each call and may release one node. It then
    /// rewrites the column under the entity and reloads the countdown.
    /// </summary>
    private static void Step_Raise(CpuContext c, IMemory m, PSMemory a) {
        c.V0 = a.ReadU32(c.S1 + 4u);
        c.V1 = 2147745792u;
        c.V1 = a.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 - 16384u;
        c.V1 = c.V1 & 1u;
        a.WriteU32(c.S1 + 4u, c.V0);
        // Releases a node only on calls where bit 0 of the word at the fixed base minus 13928 is
        // set. The call's V0 is used as a node address, and zero skips the release.
        if (c.V1 != 0u) {
            c.S0 = a.ReadU32(c.S1 + 124u);
            c.A0 = a.ReadU32(c.S0);
            c.RA = 2149141384u;
            Dispatcher.Call(c, m, 2149194748u);
            c.S0 = c.V0;
            c.V0 = 1u;
            if (c.S0 != 0u) {
                // Byte 43 marks the node for Step_UpdateParts. Its x gets a random offset from -8
                // to +7 around the entity, and offset 10 restarts at 92.
                a.WriteU8(c.S0 + 43u, (byte)c.V0);
                c.RA = 2149141404u;
                Random_bo7(c, m);
                c.A0 = a.ReadU16(c.S1 + 2u);
                c.V1 = 92u;
                a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                c.V1 = 2u;
                c.V0 = c.V0 & 15u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.A0 = c.A0 + c.V0;
                c.A2 = c.A0 - 8u;
                a.WriteU16(c.S0 + 8u, (ushort)c.A2);
            }
        }
        c.A1 = 288u;
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.V1 = 122u;
        c.V1 = c.V1 - c.V0;
        c.V0 = a.ReadU16(c.S1 + 48u);
        // The row count is (122 - y) shifted right by 4. With y = 90 it is 2, so 814 goes to index
        // 288, then 256 (or 319 and 287 when offset 48 is nonzero). A y of 107 or more writes
        // nothing.
        c.V1 = (uint)((int)c.V1 >> 4);
        if (c.V0 != 0u) {
            c.A1 = 319u;
        }
        c.A0 = 0u;
        if ((int)c.V1 > 0) {
            c.A3 = 814u;
            c.A2 = c.V1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.A1 << 1;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12420u);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A3);
                c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 - 32u;
            }
            c.A1 = c.A1 - 32u;
        }
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.V1 = 32u;
        c.V0 = (uint)((int)c.V0 < 58 ? 1 : 0);
        // The countdown is reloaded to 32 on every call. The step advances here once y is below
        // 58.
        a.WriteU16(c.S1 + 128u, (ushort)c.V1);
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Walks the list starting with the record itself, unlike Step_Init. Each marked node moves 2
    /// at offset 10; at a signed 161 or more it gets 8 at offset 50 and is unmarked. The countdown
    /// is then decremented and the method returns true when its low 16 bits reach zero, 32 calls
    /// after a reload. A counter already at zero wraps to 65535.
    /// </summary>
    private static bool Step_UpdateParts(CpuContext c, IMemory m, PSMemory a) {
        c.S0 = a.ReadU32(c.S1 + 124u);
        if (c.S0 != 0u) {
            c.V1 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S0 + 43u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 10u);
                    c.V0 = c.V0 + 2u;
                    a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
                    if (c.V0 == 0u) {
                        a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        a.WriteU8(c.S0 + 43u, (byte)0);
                    }
                }
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        return c.V0 == 0u;
    }

    /// <summary>
    /// Sums the signed halfwords at A0+2, at offset 6 of the object pointed to from the fixed base
    /// minus 15432, and at the fixed base plus 12434. It returns 0 in V0 while the sum is below
    /// 208. Otherwise it returns 1, lowers the offset-6 value so the sum is exactly 208, and zeroes
    /// that object's words at 8 and 12. For example, 40 + 150 + 30 = 220, so 150 becomes 138.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80194CE0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 8u;
        c.A2 = 2147942400u;
        c.A2 = a.ReadU32(c.A2 - 15432u);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 2u);
        c.A1 = (uint)(short)a.ReadU16(c.A2 + 6u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
        c.V0 = c.A1 + c.V0;
        c.A0 = c.V0 + c.V1;
        c.V0 = 208u;
        c.A0 = c.V0 - c.A0;
        c.V1 = c.A1;
        if ((int)c.A0 > 0) {
            c.V0 = 0u;
        } else {
            c.V0 = 1u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.A2 + 6u, (ushort)c.V1);
            a.WriteU32(c.A2 + 8u, 0u);
            a.WriteU32(c.A2 + 12u, 0u);
        }
        c.SP = c.SP + 8u;
    }
}
