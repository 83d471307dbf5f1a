/*
 * Runs routines on chains of nodes held in emulated memory, where each node's word at offset 0
 * points to the next node, byte 0x2B is a flag and halfword 0x32 holds state bits. Arguments
 * arrive in the CpuContext registers A0–A3 and results leave in V0. The routines step a
 * table-driven animation into a node, search the chain for nodes with a zero flag (singly or in
 * runs), alternate flags along it, and reset or prepare node pairs. Others fade colour-like bytes
 * and project a vertex table through the GTE into twelve nodes. Methods that need stack space
 * lower SP on entry and restore it before returning.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te3
{
    /// <summary>
    /// Steps a frame animation: A0 points to a table of 5-byte entries (a duration byte, then two
    /// little-endian halfwords), and A1 points to a node whose byte 0x13 is the frame index and
    /// byte 0x1F the remaining duration. V0 ends as 1 while a frame is still counting down, 0x81
    /// when a new entry was loaded, and 0 when the table restarted or reached the 0xFF stop entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_UpdateAnimation(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        // These 8 bytes hold one halfword so that its low and high bytes can be read back
        // separately below; they are released at L1 on every exit path.
        c.SP = c.SP - 0x00000008;
        c.T0 = c.A0;
        c.A3 = c.A1;
        c.V0 = ms.ReadU8(c.A3 + 0x00000013);
        c.A2 = 0x00000000;
        // The entry offset is index*5 kept to a byte. Index 2 gives 10, but index 52 gives 260 &
        // 0xFF = 4, so indexes above 51 wrap back into the table.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 0x000000FF;
        c.V0 = ms.ReadU8(c.A3 + 0x0000001F);
        // A nonzero remaining duration skips loading and only counts down at L0.
        if (c.V0 == 0x00000000) goto L2;
        c.A1 = c.T0 + c.V1;
        goto L0;
L2:
        c.A1 = c.T0 + c.V1;
        c.V1 = ms.ReadU8(c.A1);
        // A duration byte of 0 marks the end of the table and jumps to L4, which restarts from
        // entry 0.
        if (c.V1 != 0x00000000) goto L3;
        c.V0 = 0x000000FF;
        goto L4;
L3:
        c.V0 = 0x000000FF;
        // A duration byte of 0xFF returns 0 with the index unchanged and the duration still 0, so
        // every later call lands here again.
        if (c.V1 != c.V0) goto L5;
        c.A2 = 0x00000080;
        c.V0 = 0x00000000;
        goto L1;
L5:
        c.A2 = 0x00000080;
        c.V0 = ms.ReadU8(c.A1);
        c.A1 = c.A1 + 0x00000001;
        ms.WriteU8(c.A3 + 0x0000001F, (byte)c.V0);
        // The four bytes after the duration form base = b1 + b2*256 and extent = b3 + b4*256.
        c.V1 = ms.ReadU8(c.A1);
        c.A0 = ms.ReadU8(c.A1 + 0x00000001);
        c.A1 = c.A1 + 0x00000002;
        c.V0 = ms.ReadU8(c.A1 + 0x00000001);
        c.A1 = ms.ReadU8(c.A1);
        c.V0 = c.V0 << 8;
        c.A1 = c.A1 + c.V0;
        c.A0 = c.A0 << 8;
        c.V1 = c.V1 + c.A0;
        // Parking the extent on the stack lets its low byte (SP+0) and high byte (SP+1) be added
        // separately. For bytes 10 00 08 20: base 0x0010 and extent 0x2008 give 0x0C=0x0010,
        // 0x18=0x0018, 0x24=0x2010 and 0x30=0x2018.
        ms.WriteU16(c.SP + 0x00000000, (ushort)c.A1);
        c.A1 = c.V1 + c.A1;
        ms.WriteU16(c.A3 + 0x0000000C, (ushort)c.V1);
        c.V0 = ms.ReadU8(c.SP + 0x00000000);
        c.A0 = ms.ReadU8(c.A3 + 0x00000013);
        c.V0 = c.V1 + c.V0;
        ms.WriteU16(c.A3 + 0x00000018, (ushort)c.V0);
        c.V0 = ms.ReadU8(c.SP + 0x00000001);
        c.A0 = c.A0 + 0x00000001;
        ms.WriteU16(c.A3 + 0x00000030, (ushort)c.A1);
        ms.WriteU8(c.A3 + 0x00000013, (byte)c.A0);
        c.V0 = c.V0 << 8;
        c.V1 = c.V1 + c.V0;
        ms.WriteU16(c.A3 + 0x00000024, (ushort)c.V1);
        // Falling into L0 means the freshly loaded duration is already decremented once in this
        // call.
        goto L0;
L4:
        ms.WriteU8(c.A3 + 0x00000013, 0x00);
        ms.WriteU8(c.A3 + 0x0000001F, 0x00);
        c.V0 = ms.ReadU8(c.T0 + 0x00000000);
        ms.WriteU8(c.A3 + 0x0000001F, (byte)c.V0);
        c.V0 = 0x00000000;
        c.A1 = ms.ReadU8(c.T0 + 0x00000004);
        c.A0 = ms.ReadU8(c.T0 + 0x00000001);
        c.A2 = ms.ReadU8(c.T0 + 0x00000003);
        c.V1 = ms.ReadU8(c.T0 + 0x00000002);
        c.A1 = c.A1 << 8;
        c.A2 = c.A2 + c.A1;
        c.V1 = c.V1 << 8;
        c.A0 = c.A0 + c.V1;
        ms.WriteU16(c.SP + 0x00000000, (ushort)c.A2);
        c.A2 = c.A0 + c.A2;
        ms.WriteU16(c.A3 + 0x0000000C, (ushort)c.A0);
        c.V1 = ms.ReadU8(c.SP + 0x00000000);
        c.A1 = ms.ReadU8(c.A3 + 0x00000013);
        c.V1 = c.A0 + c.V1;
        ms.WriteU16(c.A3 + 0x00000018, (ushort)c.V1);
        c.V1 = ms.ReadU8(c.SP + 0x00000001);
        c.A1 = c.A1 + 0x00000001;
        ms.WriteU16(c.A3 + 0x00000030, (ushort)c.A2);
        ms.WriteU8(c.A3 + 0x00000013, (byte)c.A1);
        c.V1 = c.V1 << 8;
        c.A0 = c.A0 + c.V1;
        ms.WriteU16(c.A3 + 0x00000024, (ushort)c.A0);
        goto L1;
L0:
        c.V0 = c.A2 | 0x00000001;
        c.V1 = ms.ReadU8(c.A3 + 0x0000001F);
        c.V0 = c.V0 & 0x000000FF;
        // L0 is reached only with a nonzero duration or a freshly loaded one that is neither 0 nor
        // 0xFF, so this decrement does not wrap.
        c.V1 = c.V1 - 0x00000001;
        ms.WriteU8(c.A3 + 0x0000001F, (byte)c.V1);
L1:
        c.SP = c.SP + 0x00000008;
    }

    /// <summary>
    /// Walks from A0 along the next pointers and returns in V0 the first node, starting with A0
    /// itself, whose byte 0x2B is zero. It returns 0 when A0 is null or the chain ends first; the
    /// chain must end in a null pointer for the loop to stop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_FindFirstUnkPrim(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        if (c.A0 != 0x00000000) goto L0;
        c.V0 = 0x00000000;
        goto L1;
L0:
        c.V0 = 0x00000000;
L2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ms.ReadU8(c.A0 + 0x0000002B);
        if (c.V0 != 0x00000000) goto L3;
        c.V0 = c.A0;
        goto L1;
L3:
        c.V0 = c.A0;
        c.A0 = ms.ReadU32(c.A0 + 0x00000000);
        if (c.A0 == 0x00000000) goto L4;
        c.V0 = 0x00000000;
        goto L2;
L4:
        c.V0 = 0x00000000;
L1:
        ;
    }

    /// <summary>
    /// Looks for a run of consecutive nodes with byte 0x2B zero whose length equals the low byte of
    /// A1, and returns the run's first node in V0. It returns 0 when A0 is null, when the chain
    /// ends before a run completes, or when the count is 0. Example: with count 3 and flags
    /// 0,0,1,0,0,0, the first run stops at length 2 on the third node, and the search then returns
    /// the fourth node.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_FindFirstUnkPrim2(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        if (c.A0 != 0x00000000) goto L0;
        c.V0 = 0x00000000;
        goto L1;
L0:
        c.V0 = 0x00000000;
        c.T0 = c.A1 & 0x000000FF;
L2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ms.ReadU8(c.A0 + 0x0000002B);
        if (c.V0 == 0x00000000) goto L3;
        c.V1 = 0x00000001;
        goto L6;
L3:
        c.V1 = 0x00000001;
        // With a count of 1 the node itself is the answer; the inner loop runs only for counts
        // above 1.
        c.V0 = ((int)c.V1 < (int)c.T0) ? 1u : 0u;
        if (c.V0 != 0x00000000) goto L4;
        // A3 remembers where the current run began.
        c.A3 = c.A0;
        goto L5;
L4:
        c.A3 = c.A0;
        c.A2 = c.A1 & 0x000000FF;
L7:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = ms.ReadU32(c.A0 + 0x00000000);
        // A null next pointer in the middle of a run ends the search with 0, even when part of the
        // run was found.
        if (c.A0 != 0x00000000) goto L8;
        c.V0 = 0x00000000;
        goto L1;
L8:
        c.V0 = 0x00000000;
        c.V0 = ms.ReadU8(c.A0 + 0x0000002B);
        if (c.V0 != 0x00000000) goto L5;
        c.V1 = c.V1 + 0x00000001;
        c.V0 = ((int)c.V1 < (int)c.A2) ? 1u : 0u;
        if (c.V0 != 0x00000000) goto L7;
L5:
        if (c.V1 != c.T0) goto L11;
        c.V0 = c.A3;
        goto L1;
L11:
        c.V0 = c.A3;
L6:
        c.A0 = ms.ReadU32(c.A0 + 0x00000000);
        if (c.A0 == 0x00000000) goto L12;
        c.V0 = 0x00000000;
        goto L2;
L12:
        c.V0 = 0x00000000;
L1:
        ;
    }

    /// <summary>
    /// Inverts byte 0x2B of the node at A0 (nonzero becomes 0, zero becomes 1), then walks A1
    /// nodes. Each node gets bit 3 of halfword 0x32 cleared if its flag is nonzero and set if it is
    /// zero, and the next node's flag is written as the opposite, so flags alternate along the
    /// chain. Example with A1 = 2 and a head flag of 0: the head becomes 1 with bit 3 cleared, the
    /// second node gets 0 with bit 3 set, and the third node gets 1 and is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_PrimToggleVisibility(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        c.V0 = ms.ReadU8(c.A0 + 0x0000002B);
        if (c.V0 != 0x00000000) goto L0;
        c.SP = c.SP - 0x00000008;
        goto L3;
L0:
        c.SP = c.SP - 0x00000008;
        ms.WriteU8(c.A0 + 0x0000002B, 0x00);
        goto L2;
L12:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = 0x00000000;
        goto L1;
L3:
        c.V0 = 0x00000001;
        ms.WriteU8(c.A0 + 0x0000002B, (byte)c.V0);
L2:
        if ((int)c.A1 > 0) goto L4;
        c.V1 = 0x00000000;
        goto L11;
L4:
        c.V1 = 0x00000000;
L5:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ms.ReadU8(c.A0 + 0x0000002B);
        if (c.V0 != 0x00000000) goto L6;
        c.A2 = 0x00000000;
        goto L7;
L6:
        c.A2 = 0x00000000;
        c.V0 = ms.ReadU16(c.A0 + 0x00000032);
        c.V0 = c.V0 & 0x0000FFF7;
        goto L8;
L7:
        c.V0 = ms.ReadU16(c.A0 + 0x00000032);
        c.A2 = 0x00000001;
        c.V0 = c.V0 | 0x00000008;
L8:
        ms.WriteU16(c.A0 + 0x00000032, (ushort)c.V0);
        // If the chain ends here, L12 returns 0 and no further flag is written.
        c.A0 = ms.ReadU32(c.A0 + 0x00000000);
        if (c.A0 != 0x00000000) goto L9;
        c.V1 = c.V1 + 0x00000001;
        goto L12;
L9:
        c.V1 = c.V1 + 0x00000001;
        c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
        if (c.V0 == 0x00000000) goto L10;
        // The next node's flag is written even when the count is reached, so the returned node
        // already carries its alternated flag while its 0x32 bit is left as it was.
        ms.WriteU8(c.A0 + 0x0000002B, (byte)c.A2);
        goto L5;
L10:
        ms.WriteU8(c.A0 + 0x0000002B, (byte)c.A2);
L11:
        c.V0 = c.A0;
L1:
        c.SP = c.SP + 0x00000008;
    }

    /// <summary>
    /// Clears bytes 0x13, 0x1F and 0x2B of the node at A0, then zeroes the halfwords 0x08–0x22 and
    /// the bytes 0x24, 0x25, 0x28 and 0x2A of the node its next pointer names. The next pointer
    /// must be non-null. Byte 0x07, flag 0x2B and halfword 0x32 of the next node are left
    /// untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_PrimResetNext(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU8(c.A0 + 0x00000013, 0x00);
        ms.WriteU8(c.A0 + 0x0000001F, 0x00);
        ms.WriteU8(c.A0 + 0x0000002B, 0x00);
        ms.WriteU16(c.V0 + 0x00000014, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000016, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x0000000A, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000008, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x0000000E, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x0000000C, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000012, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000010, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000018, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x0000001A, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x0000001C, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x0000001E, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU8(c.V0 + 0x00000024, 0x00);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU8(c.V0 + 0x00000025, 0x00);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU8(c.V0 + 0x00000028, 0x00);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU8(c.V0 + 0x0000002A, 0x00);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000020, (ushort)0x0000);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000022, (ushort)0x0000);
    }

    /// <summary>
    /// Resets the node at A0 and its successor with TE3_PrimResetNext, then sets flag 8 at 0x2B of
    /// the node. The successor gets flag 1, byte 0x07 = 2 and halfword 0x32 = 0x0A. S0 carries A0
    /// across the call, so S0 and RA are saved in a 0x18-byte frame and restored before return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_UnkPolyFunc2(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        c.SP = c.SP - 0x00000018;
        ms.WriteU32(c.SP + 0x00000010,c.S0);
        ms.WriteU32(c.SP + 0x00000014,c.RA);
        c.S0 = c.A0;
        c.RA = 0x801D2FFC;
        TE3_PrimResetNext(c, m);
        // These writes must follow the reset, which clears the node's 0x2B; done earlier, the 8
        // would be lost.
        c.V1 = ms.ReadU32(c.S0 + 0x00000000);
        c.V0 = 0x00000008;
        ms.WriteU8(c.S0 + 0x0000002B, (byte)c.V0);
        c.V0 = 0x00000001;
        ms.WriteU8(c.V1 + 0x0000002B, (byte)c.V0);
        c.V1 = ms.ReadU32(c.S0 + 0x00000000);
        c.V0 = 0x00000002;
        ms.WriteU8(c.V1 + 0x00000007, (byte)c.V0);
        c.V1 = ms.ReadU32(c.S0 + 0x00000000);
        c.V0 = 0x0000000A;
        ms.WriteU16(c.V1 + 0x00000032, (ushort)c.V0);
        c.RA = ms.ReadU32(c.SP + 0x00000014);
        c.S0 = ms.ReadU32(c.SP + 0x00000010);
        c.SP = c.SP + 0x00000018;
    }

    /// <summary>
    /// Sets flag 0x2B to 0 and halfword 0x32 to 8 on the node at A0 and on the node its next
    /// pointer names, and sets byte 0x07 of that next node to 4. No other fields are reset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D303C(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        c.A1 = 0x00000008;
        ms.WriteU8(c.A0 + 0x0000002B, (byte)0);
        ms.WriteU16(c.A0 + 0x00000032, (ushort)c.A1);
        ms.WriteU8(c.V0 + 0x0000002B, (byte)0);
        c.V1 = ms.ReadU32(c.A0 + 0x00000000);
        c.V0 = 0x00000004;
        ms.WriteU8(c.V1 + 0x00000007, (byte)c.V0);
        c.V0 = ms.ReadU32(c.A0 + 0x00000000);
        ms.WriteU16(c.V0 + 0x00000032, (ushort)c.A1);
    }

    /// <summary>
    /// Subtracts A1 from twelve bytes: three consecutive bytes at each of offsets 0x04, 0x10, 0x1C
    /// and 0x28 from A0. A result of 0xF9 or more after byte wraparound is forced to 0, so a value
    /// that drops 1 to 7 below zero ends at 0; for example, 5 minus 8 gives 0xFD and becomes 0. V0
    /// returns 1 if any byte ended in 0..0xF8, with an exact 0 counting, and 0 only when all twelve
    /// were forced to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        c.A2 = 0x00000000;
        c.A0 = c.A0 + 0x00000004;
        c.T0 = 0x00000000;
L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = c.A0;
        // A3 marks the end of the current three-byte group.
        c.A3 = c.A0 + 0x00000003;
L1:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ms.ReadU8(c.V1 + 0x00000000);
        c.V0 = c.V0 - c.A1;
        ms.WriteU8(c.V1 + 0x00000000, (byte)c.V0);
        c.V0 = ms.ReadU8(c.V1 + 0x00000000);
        c.V0 = (c.V0 < 0x000000F9) ? 1u : 0u;
        if (c.V0 != 0x00000000) goto L2;
        ms.WriteU8(c.V1 + 0x00000000, 0x00);
        goto L3;
L2:
        c.A2 = c.A2 | 0x00000001;
L3:
        c.V1 = c.V1 + 0x00000001;
        c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
        if (c.V0 != 0x00000000) goto L1;
        c.T0 = c.T0 + 0x00000001;
        c.V0 = ((int)c.T0 < 0x00000004) ? 1u : 0u;
        if (c.V0 == 0x00000000) goto L4;
        c.A0 = c.A0 + 0x0000000C;
        goto L0;
L4:
        c.A0 = c.A0 + 0x0000000C;
        c.V0 = c.A2 & 0x000000FF;
    }

    /// <summary>
    /// Projects 12 consecutive chain nodes through the GTE in two passes of six. P, a structure
    /// read from a fixed global, supplies the screen offset, the rotation angles and the
    /// translation (0, 0, P[0x8A] + 0x200). Each node takes four vertex pointers from a 16-byte
    /// table entry and receives four screen points, a facing value in 0x32 and a depth in 0x26. A
    /// final point from a separate table is stored in P at 0x84, relative to the screen offset,
    /// with its depth at 0x88.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D30D4(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory) m;

        // The frame holds the saved RA and S0–S6, the angle vector at SP+0x10, the translation at
        // SP+0x18 and the matrix at SP+0x28.
        c.SP = c.SP - 0x00000068;
        c.A0 = 0x00000200;
        ms.WriteU32(c.SP + 0x00000064,c.RA);
        ms.WriteU32(c.SP + 0x00000060,c.S6);
        ms.WriteU32(c.SP + 0x0000005C,c.S5);
        ms.WriteU32(c.SP + 0x00000058,c.S4);
        ms.WriteU32(c.SP + 0x00000054,c.S3);
        ms.WriteU32(c.SP + 0x00000050,c.S2);
        ms.WriteU32(c.SP + 0x0000004C,c.S1);
        ms.WriteU32(c.SP + 0x00000048,c.S0);
        c.RA = 0x801D3100;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        c.S6 = 0x1F800000;
        c.A0 = (uint)(short)ms.ReadU16(c.V0 + 0x00000002);
        c.A1 = (uint)(short)ms.ReadU16(c.V0 + 0x00000006);
        c.S3 = 0x1F800000;
        c.RA = 0x801D311C;
        SoTN_main.SetGeomOffset(c, m);
        // S3 is four bytes past S6: S6 receives each NCLIP result and S3 each depth average.
        c.S3 = c.S3 | 0x00000004;
        c.V1 = 0x80070000;
        c.V1 = ms.ReadU32(c.V1 - 0x00003D94);
        c.S2 = 0x801C0000;
        c.S2 = c.S2 - 0x00007194;
        c.V0 = ms.ReadU16(c.V1 + 0x0000009C);
        c.S4 = 0x00000000;
        ms.WriteU16(c.SP + 0x00000010, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.V1 + 0x0000009E);
        c.A0 = c.SP + 0x00000010;
        ms.WriteU16(c.SP + 0x00000012, (ushort)c.V0);
        c.A2 = ms.ReadU16(c.V1 + 0x000000A0);
        c.S0 = c.SP + 0x00000028;
        ms.WriteU16(c.SP + 0x00000014, (ushort)c.A2);
        c.V1 = ms.ReadU16(c.V1 + 0x00000082);
        c.A1 = c.S0;
        // Sign-extends P[0x82] and halves it, rounding toward zero. Adding the sign bit before the
        // arithmetic shift turns -5 into -4 >> 1 = -2 rather than -3.
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        // With P[0xA0]=0x400 and P[0x82]=0x100, the z angle is 0x380 for the first pass and 0x480
        // for the second.
        c.A2 = c.A2 - c.V0;
        ms.WriteU16(c.SP + 0x00000014, (ushort)c.A2);
        c.RA = 0x801D317C;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801D3184;
        SoTN_main.SetRotMatrix(c, m);
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        c.A0 = c.S0;
        ms.WriteU32(c.SP + 0x00000018,0x00000000);
        ms.WriteU32(c.SP + 0x0000001C,0x00000000);
        c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x0000008A);
        c.A1 = c.SP + 0x00000018;
        c.V0 = c.V0 + 0x00000200;
        ms.WriteU32(c.SP + 0x00000020, c.V0);
        c.RA = 0x801D31AC;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801D31B4;
        SoTN_main.SetTransMatrix(c, m);
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        // S5 holds 8, the 0x32 value for skipped nodes and negative NCLIP results.
        c.S5 = 0x00000008;
        // S0 starts at the chain head stored at P+0x7C and follows next pointers through both
        // passes without being reset.
        c.S0 = ms.ReadU32(c.V0 + 0x0000007C);
        c.A2 = 0x00000000;
L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // A1 is S2+0x0C, so A1-8, A1-4 and A1 read the second, third and fourth pointers of the
        // entry at S2.
        c.A1 = c.S2 + 0x0000000C;
        c.V0 = 0x00000005;
L1:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // The sixth node of a pass (A2 = 5) is not projected when P[0x82] is zero; it only gets 8
        // in 0x32, and the table pointers still advance.
        if (c.A2 != c.V0) goto L2;
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x00000082);
        if (c.V0 != 0x00000000) goto L2;
        c.A1 = c.A1 + 0x00000010;
        c.S2 = c.S2 + 0x00000010;
        ms.WriteU16(c.S0 + 0x00000032, (ushort)c.S5);
        goto L3;
L2:
        c.T0 = ms.ReadU32(c.S2 + 0x00000000);
        c.T1 = ms.ReadU32(c.A1 - 0x00000008);
        c.A3 = ms.ReadU32(c.A1 - 0x00000004);
        uint t0;
        t0 = ms.ReadU32(c.T0 + 0x00000000);
        ZalriVel.Runtime.Gte.Write(0, t0);
        uint t1;
        t1 = ms.ReadU32(c.T0 + 0x00000004);
        ZalriVel.Runtime.Gte.Write(1, t1);
        uint t2;
        t2 = ms.ReadU32(c.T1 + 0x00000000);
        ZalriVel.Runtime.Gte.Write(2, t2);
        uint t3;
        t3 = ms.ReadU32(c.T1 + 0x00000004);
        ZalriVel.Runtime.Gte.Write(3, t3);
        uint t4;
        t4 = ms.ReadU32(c.A3 + 0x00000000);
        ZalriVel.Runtime.Gte.Write(4, t4);
        uint t5;
        t5 = ms.ReadU32(c.A3 + 0x00000004);
        ZalriVel.Runtime.Gte.Write(5, t5);
        // RTPT projects the three vertices in GTE data registers 0–5; their screen points are read
        // from registers 12–14 into 0x08, 0x14 and 0x20.
        ZalriVel.Runtime.Gte.Rtpt(12, false);
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        // Halfword 0x0E gets the low 12 bits of P[0x16] when bit 15 is set. Otherwise it gets
        // P[0x16] for the first two nodes and P[0x16]+1 for the rest; for example, 0x0123 gives
        // 0x0124 for A2 = 2..5.
        c.V1 = ms.ReadU16(c.V0 + 0x00000016);
        c.V0 = c.V1 & 0x00008000;
        if (c.V0 == 0x00000000) goto L4;
        c.V0 = c.V1 & 0x00000FFF;
        goto L6;
L4:
        c.V0 = c.V1 & 0x00000FFF;
        c.V0 = ((int)c.A2 < 0x00000002) ? 1u : 0u;
        if (c.V0 == 0x00000000) goto L7;
        ms.WriteU16(c.S0 + 0x0000000E, (ushort)c.V1);
        goto L5;
L7:
        ms.WriteU16(c.S0 + 0x0000000E, (ushort)c.V1);
        c.V0 = c.V1 + 0x00000001;
L6:
        ms.WriteU16(c.S0 + 0x0000000E, (ushort)c.V0);
L5:
        uint t6;
        t6 = ZalriVel.Runtime.Gte.Read(12);
        ms.WriteU32(c.S0 + 0x00000008, t6);
        uint t7;
        t7 = ZalriVel.Runtime.Gte.Read(13);
        ms.WriteU32(c.S0 + 0x00000014, t7);
        uint t8;
        t8 = ZalriVel.Runtime.Gte.Read(14);
        ms.WriteU32(c.S0 + 0x00000020, t8);
        // The NCLIP result (register 24) passes through the word at S6; a non-negative value
        // stores 2 in 0x32 and a negative one stores 8.
        ZalriVel.Runtime.Gte.Nclip();
        uint t9;
        t9 = ZalriVel.Runtime.Gte.Read(24);
        ms.WriteU32(c.S6, t9);
        c.V0 = ms.ReadU32(c.S6 + 0x00000000);
        if ((int)c.V0 < 0) goto L8;
        c.V0 = 0x00000002;
        ms.WriteU16(c.S0 + 0x00000032, (ushort)c.V0);
        goto L9;
L8:
        c.V0 = 0x00000002;
        ms.WriteU16(c.S0 + 0x00000032, (ushort)c.S5);
L9:
        c.T0 = ms.ReadU32(c.A1 + 0x00000000);
        uint t10;
        t10 = ms.ReadU32(c.T0 + 0x00000000);
        ZalriVel.Runtime.Gte.Write(0, t10);
        uint t11;
        t11 = ms.ReadU32(c.T0 + 0x00000004);
        ZalriVel.Runtime.Gte.Write(1, t11);
        // RTPS projects the fourth vertex alone into 0x2C, and AVSZ4 then averages the four depths
        // into register 7.
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 0x0000002C;
        uint t12;
        t12 = ZalriVel.Runtime.Gte.Read(14);
        ms.WriteU32(c.V0 + 0x00000000, t12);
        ZalriVel.Runtime.Gte.Avsz4();
        uint t13;
        t13 = ZalriVel.Runtime.Gte.Read(7);
        ms.WriteU32(c.S3 + 0x00000000, t13);
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        c.V0 = (uint)(short)ms.ReadU16(c.V0 + 0x0000008A);
        // Depth = (P[0x8A]+0x200)/4, rounded toward zero by adding 3 when negative, minus the low
        // halfword of the average, plus 0xC0. For example, 0x100 and an average of 0x50 give 0xC0
        // - 0x50 + 0xC0 = 0x130.
        c.A0 = c.V0 + 0x00000200;
        if ((int)c.A0 >= 0) goto L10;
        c.A1 = c.A1 + 0x00000010;
        c.A0 = c.V0 + 0x00000203;
        goto L11;
L10:
        c.A1 = c.A1 + 0x00000010;
L11:
        c.S2 = c.S2 + 0x00000010;
        c.V1 = ms.ReadU16(c.S3 + 0x00000000);
        c.V0 = (uint)((int)c.A0 >> 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 + 0x000000C0;
        ms.WriteU16(c.S0 + 0x00000026, (ushort)c.V0);
L3:
        c.S0 = ms.ReadU32(c.S0 + 0x00000000);
        c.A2 = c.A2 + 0x00000001;
        c.V0 = ((int)c.A2 < 0x00000006) ? 1u : 0u;
        if (c.V0 == 0x00000000) goto L12;
        c.V0 = 0x00000005;
        goto L1;
L12:
        c.V0 = 0x00000005;
        c.A0 = c.SP + 0x00000010;
        c.S1 = c.SP + 0x00000028;
        c.A1 = c.S1;
        c.V1 = 0x80070000;
        c.V1 = ms.ReadU32(c.V1 - 0x00003D94);
        c.V0 = ms.ReadU16(c.SP + 0x00000014);
        c.V1 = ms.ReadU16(c.V1 + 0x00000082);
        c.S4 = c.S4 + 0x00000001;
        // Adding the full P[0x82] to the first-pass angle makes the two passes differ by exactly
        // P[0x82].
        c.V0 = c.V0 + c.V1;
        ms.WriteU16(c.SP + 0x00000014, (ushort)c.V0);
        c.RA = 0x801D3350;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801D3358;
        SoTN_main.SetRotMatrix(c, m);
        // S2 is not reset, so the second pass reads the next six table entries.
        c.V0 = ((int)c.S4 < 0x00000002) ? 1u : 0u;
        if (c.V0 == 0x00000000) goto L14;
        c.A2 = 0x00000000;
        goto L0;
L14:
        c.A2 = 0x00000000;
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        c.A0 = c.SP + 0x00000010;
        c.V0 = ms.ReadU16(c.V0 + 0x000000A0);
        c.A1 = c.S1;
        // The final point uses the plain P[0xA0] z angle, which overwrites the value accumulated
        // by the passes.
        ms.WriteU16(c.SP + 0x00000014, (ushort)c.V0);
        c.RA = 0x801D3380;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801D3388;
        SoTN_main.SetRotMatrix(c, m);
        c.T1 = 0x801C0000;
        c.T1 = c.T1 - 0x0000719C;
        uint t14;
        t14 = ms.ReadU32(c.T1 + 0x00000000);
        ZalriVel.Runtime.Gte.Write(0, t14);
        uint t15;
        t15 = ms.ReadU32(c.T1 + 0x00000004);
        ZalriVel.Runtime.Gte.Write(1, t15);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        c.V0 = c.V0 + 0x00000084;
        uint t16;
        t16 = ZalriVel.Runtime.Gte.Read(14);
        ms.WriteU32(c.V0 + 0x00000000, t16);
        c.V0 = 0x80070000;
        c.V0 = ms.ReadU32(c.V0 - 0x00003D94);
        c.V1 = ms.ReadU16(c.V0 + 0x00000084);
        c.A1 = ms.ReadU16(c.V0 + 0x00000002);
        c.A0 = ms.ReadU16(c.V0 + 0x00000086);
        c.A2 = ms.ReadU16(c.V0 + 0x00000006);
        // Subtracts the same values given to SetGeomOffset, so P+0x84 ends relative to that
        // offset.
        c.V1 = c.V1 - c.A1;
        c.A0 = c.A0 - c.A2;
        ms.WriteU16(c.V0 + 0x00000084, (ushort)c.V1);
        ms.WriteU16(c.V0 + 0x00000086, (ushort)c.A0);
        // A quarter of register 19, the last screen Z, replaces the AVSZ4 average in the same
        // depth formula, and the result goes to P+0x88.
        c.T4 = ZalriVel.Runtime.Gte.Read(19);
        c.T4 = (uint)((int)c.T4 >> 2);
        ms.WriteU32(c.S3 + 0x00000000, c.T4);
        c.A0 = 0x80070000;
        c.A0 = ms.ReadU32(c.A0 - 0x00003D94);
        c.V1 = (uint)(short)ms.ReadU16(c.A0 + 0x0000008A);
        c.V0 = c.V1 + 0x00000200;
        if ((int)c.V0 >= 0) goto L15;
        c.V0 = c.V1 + 0x00000203;
        goto L16;
L15:
L16:
        c.V1 = ms.ReadU16(c.S3 + 0x00000000);
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 + 0x000000C0;
        ms.WriteU16(c.A0 + 0x00000088, (ushort)c.V0);
        c.RA = ms.ReadU32(c.SP + 0x00000064);
        c.S6 = ms.ReadU32(c.SP + 0x00000060);
        c.S5 = ms.ReadU32(c.SP + 0x0000005C);
        c.S4 = ms.ReadU32(c.SP + 0x00000058);
        c.S3 = ms.ReadU32(c.SP + 0x00000054);
        c.S2 = ms.ReadU32(c.SP + 0x00000050);
        c.S1 = ms.ReadU32(c.SP + 0x0000004C);
        c.S0 = ms.ReadU32(c.SP + 0x00000048);
        c.SP = c.SP + 0x00000068;
    }
}
