/*
 * Helpers that work on emulated memory through a CPU register context: each method takes its
 * arguments in A0 and A1, returns its result in V0, and moves SP as a stack would. The structures
 * are linked nodes whose first word points to the next node and whose byte at offset 43 acts as a
 * flag. The two searches and the toggle walk that chain and poll interrupts on every step.
 * UpdateAnimation_no0 steps a frame table into a node, the reset and setup methods clear or fill
 * fields of the node linked from A0, and the brightness method lowers four three-byte groups.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_no0
{
    /// <summary>
    /// Steps a table of five-byte entries at A0 for the node at A1, whose byte 19 is the entry
    /// index and byte 31 the remaining timer. While the timer is nonzero it only counts down and
    /// returns 1. At zero it reads the indexed entry: a first byte of 0 restarts from entry 0 and
    /// returns 0, 0xFF holds still and returns 0, and any other value loads that entry, advances
    /// the index and returns 0x81 after counting the new timer down once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 8;
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = mem.ReadU8(c.A3 + 19);
        c.A2 = 0u;
        // The index is multiplied by five and kept to 8 bits: index 2 gives offset 10, but index
        // 52 gives 260, which wraps to 4.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 0xFFu;
        c.V0 = mem.ReadU8(c.A3 + 31);
        bool countDown = true;
        if (c.V0 != 0)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            c.A1 = c.T0 + c.V1;
            c.V1 = mem.ReadU8(c.A1);
            c.V0 = 0xFFu;
            if (c.V1 == 0)
            {
                // Entry 0 replaces the zero-marked one, and its first byte becomes the timer. The
                // index ends at 1 because it is reread after being cleared.
                mem.WriteU8(c.A3 + 19, (byte)0u);
                mem.WriteU8(c.A3 + 31, (byte)0u);
                c.V0 = mem.ReadU8(c.T0 + 0u);
                mem.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V0 = 0u;
                // Bytes 1-2 and 3-4 of the entry form two 16-bit values: A0 is a base and A2 an
                // offset.
                c.A1 = mem.ReadU8(c.T0 + 4u);
                c.A0 = mem.ReadU8(c.T0 + 1u);
                c.A2 = mem.ReadU8(c.T0 + 3u);
                c.V1 = mem.ReadU8(c.T0 + 2u);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                // The offset is parked in the stack slot so its two bytes can be reread
                // separately. Field 24 gets the base plus the first byte, field 36 the base plus
                // the second byte shifted up by 8, and field 48 the base plus the whole offset.
                mem.WriteU16(c.SP + 0u, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16(c.A3 + 12u, (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP + 0u);
                c.A1 = mem.ReadU8(c.A3 + 19);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 24u, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.SP + 1u);
                c.A1 = c.A1 + 1;
                mem.WriteU16(c.A3 + 48u, (ushort)c.A2);
                mem.WriteU8(c.A3 + 19, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 36u, (ushort)c.A0);
                countDown = false;
            }
            else if (c.V1 != c.V0)
            {
                // A2 is 0x80 so the shared countdown below returns 0x81. The entry's first byte
                // becomes the timer, and bytes 1-4 are decoded as in the restart case.
                c.A2 = 0x80u;
                c.V0 = mem.ReadU8(c.A1);
                c.A1 = c.A1 + 1;
                mem.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V1 = mem.ReadU8(c.A1);
                c.A0 = mem.ReadU8(c.A1 + 1u);
                c.A1 = c.A1 + 2;
                c.V0 = mem.ReadU8(c.A1 + 1u);
                c.A1 = mem.ReadU8(c.A1);
                c.V0 = c.V0 << 8;
                c.A1 = c.A1 + c.V0;
                c.A0 = c.A0 << 8;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.SP + 0u, (ushort)c.A1);
                c.A1 = c.V1 + c.A1;
                mem.WriteU16(c.A3 + 12u, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.SP + 0u);
                c.A0 = mem.ReadU8(c.A3 + 19);
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.A3 + 24u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.SP + 1u);
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.A3 + 48u, (ushort)c.A1);
                mem.WriteU8(c.A3 + 19, (byte)c.A0);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A3 + 36u, (ushort)c.V1);
            }
            else
            {
                // An 0xFF entry leaves the index, the timer and all fields untouched.
                c.A2 = 0x80u;
                c.V0 = 0u;
                countDown = false;
            }
        }
        if (countDown)
        {
            // With A2 at 0 this yields 1, and after a freshly loaded entry 0x81. The stored timer
            // drops by one, so a newly loaded timer of 3 is saved as 2.
            c.V0 = c.A2 | 1;
            c.V1 = mem.ReadU8(c.A3 + 31);
            c.V0 = c.V0 & 0xFFu;
            c.V1 = c.V1 - 1;
            mem.WriteU8(c.A3 + 31, (byte)c.V1);
        }
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Walks the chain from A0 through the pointer at offset 0 and returns the first node whose
    /// byte 43 is zero. It returns 0 for a null start or when every node has the byte set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        if (c.A0 == 0)
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.V0 = c.A0;
                return;
            }
            c.V0 = c.A0;
            c.A0 = mem.ReadU32(c.A0 + 00000000);
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0u;
        }
        c.V0 = 0u;
    }

    /// <summary>
    /// Returns the first node that starts a run of A1 (low byte) consecutive nodes with byte 43
    /// zero. It returns 0 if no such run exists, which is always the case when A1 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        if (c.A0 == 0)
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.T0 = c.A1 & 0xFFu;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 != 0)
            {
                c.V1 = 1u;
            }
            else
            {
                c.V1 = 1u;
                // A count of 1 is met by this node alone; a longer count scans ahead from it while
                // A3 keeps the run's start.
                c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 0xFFu;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32(c.A0 + 00000000);
                        // If the chain ends partway through a run, the result is 0 even though the
                        // run had started.
                        if (c.A0 == 0)
                        {
                            c.V0 = 0u;
                            return;
                        }
                        c.V0 = 0u;
                        c.V0 = mem.ReadU8(c.A0 + 43);
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 1;
                        c.V0 = (int)c.V1 < (int)c.A2 ? 1u : 0u;
                    } while (c.V0 != 0u);
                }
                // With a count of 3 and flags 0,1,0,0,0, the first run stops at the 1, scanning
                // resumes after that node, and the third node is returned.
                if (c.V1 == c.T0)
                {
                    c.V0 = c.A3;
                    return;
                }
                c.V0 = c.A3;
            }
            // After a failed run, A0 is the node that broke it and its flag is set, so stepping
            // past it skips no candidate.
            c.A0 = mem.ReadU32(c.A0 + 00000000);
            if (c.A0 == 0)
            {
                break;
            }
            c.V0 = 0u;
        }
        c.V0 = 0u;
    }

    /// <summary>
    /// Flips byte 43 of the node at A0 between 1 and 0. Then, for A1 nodes from there, it sets bit
    /// 3 of halfword 50 when that node's byte 43 is zero and clears it otherwise, and writes 1
    /// after a zero or 0 otherwise into the next node's byte 43. It returns the start node when A1
    /// is 0 or negative, 0 if the chain ends within A1 nodes, and otherwise the node after the last
    /// one processed, whose flag is written but whose bit 3 is not.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU8(c.A0 + 43);
        if (c.V0 == 0)
        {
            c.SP = c.SP - 8;
            c.V0 = 1u;
            mem.WriteU8(c.A0 + 43, (byte)c.V0);
        }
        else
        {
            c.SP = c.SP - 8;
            mem.WriteU8(c.A0 + 43, (byte)0u);
        }
        if ((int)c.A1 <= 0)
        {
            c.V1 = 0u;
        }
        else
        {
            c.V1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 == 0)
                {
                    c.A2 = 0u;
                    c.V0 = mem.ReadU16(c.A0 + 50);
                    c.A2 = 1u;
                    c.V0 = c.V0 | 0x8u;
                }
                else
                {
                    c.A2 = 0u;
                    c.V0 = mem.ReadU16(c.A0 + 50);
                    c.V0 = c.V0 & 0xFFF7u;
                }
                mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0 + 00000000);
                if (c.A0 == 0)
                {
                    c.V1 = c.V1 + 1;
                    Interrupts.Poll(c, m);
                    c.V0 = 0u;
                    c.SP = c.SP + 8;
                    return;
                }
                c.V1 = c.V1 + 1;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                // The next node's flag is written only after its pointer is known to be nonzero.
                mem.WriteU8(c.A0 + 43, (byte)c.A2);
            }
            mem.WriteU8(c.A0 + 43, (byte)c.A2);
        }
        c.V0 = c.A0;
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Clears bytes 19, 31 and 43 of the node at A0. It then zeroes halfwords 8 through 34 and
    /// bytes 36, 37, 40 and 42 of the node named by A0's offset-0 pointer, which must be nonzero.
    /// V0 is left holding that pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimResetNext_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU8(c.A0 + 19, (byte)0u);
        mem.WriteU8(c.A0 + 31, (byte)0u);
        mem.WriteU8(c.A0 + 43, (byte)0u);
        mem.WriteU16(c.V0 + 20u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 22u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 10u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 8u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 14u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 12u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 18u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 16u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 24u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 26u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 28u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 30u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU8(c.V0 + 36u, (byte)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU8(c.V0 + 37u, (byte)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU8(c.V0 + 40u, (byte)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU8(c.V0 + 42u, (byte)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 32u, (ushort)0u);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 34u, (ushort)0u);
    }

    /// <summary>
    /// Resets the node at A0 and its successor through PrimResetNext_no0. It then sets A0's byte 43
    /// to 8, and the successor's byte 43 to 1, byte 7 to 2 and halfword 50 to 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc2_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        // S0 and RA are saved because S0 carries the node across the call and RA is overwritten
        // before it; both are restored before returning.
        mem.WriteU32(c.SP + 16u, c.S0);
        mem.WriteU32(c.SP + 20u, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801DE7FCu;
        PrimResetNext_no0(c, m);
        c.V1 = mem.ReadU32(c.S0 + 00000000);
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 43, (byte)c.V0);
        c.V0 = 1u;
        mem.WriteU8(c.V1 + 43, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 00000000);
        c.V0 = 2u;
        mem.WriteU8(c.V1 + 7, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 00000000);
        c.V0 = 10u;
        mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Sets byte 43 to 0 and halfword 50 to 8 on the node at A0. On its successor it sets byte 43
    /// to 0, byte 7 to 4 and halfword 50 to 8. It calls nothing, so it needs no stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc0_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        c.A1 = 8u;
        mem.WriteU8(c.A0 + 43, (byte)0u);
        mem.WriteU16(c.A0 + 50u, (ushort)c.A1);
        mem.WriteU8(c.V0 + 43, (byte)0u);
        c.V1 = mem.ReadU32(c.A0 + 00000000);
        c.V0 = 4u;
        mem.WriteU8(c.V1 + 7, (byte)c.V0);
        c.V0 = mem.ReadU32(c.A0 + 00000000);
        mem.WriteU16(c.V0 + 50u, (ushort)c.A1);
    }

    /// <summary>
    /// Lowers four three-byte groups at offsets 4-6, 16-18, 28-30 and 40-42 from A0 by the low byte
    /// of A1, clamping each byte at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A2 = 0u;
        c.A0 = c.A0 + 4;
        c.T0 = 0u;
        c.A1 = c.A1 & 0xFFu;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 3;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.V1 + 00000000);
                c.V0 = c.V0 - c.A1;
                // Bit 0 of A2 is set whenever a byte was at least the step, even if it lands on 0.
                // With step 16, a byte of 10 becomes 0 without setting it, and a byte of 20
                // becomes 4 and sets it. V0 returns this bit, so 0 means all twelve bytes were
                // below the step, and a step of 0 always returns 1.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u;
                }
                else
                {
                    c.A2 = c.A2 | 1;
                }
                mem.WriteU8(c.V1 + 00000000, (byte)c.V0);
                c.V1 = c.V1 + 1;
                c.V0 = (int)c.V1 < (int)c.A3 ? 1u : 0u;
            } while (c.V0 != 0u);
            c.T0 = c.T0 + 1;
            // After the fourth group the loop stops; otherwise A0 moves 12 bytes to the next
            // group.
            c.V0 = (int)c.T0 < 4 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A0 = c.A0 + 12;
        }
        c.A0 = c.A0 + 12;
        c.V0 = c.A2;
    }
}
