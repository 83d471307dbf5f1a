/*
 * Works on linked records in emulated memory, where each record's first word links to the next
 * record, the byte at +43 is a per-record flag, and the halfword at +50 holds bits that these
 * routines set or clear. Arguments arrive in A0 (the record) and A1, and results come back in V0
 * of the shared CpuContext. PrimToggleVisibility_cen walks the chain. PrimResetNext_cen,
 * UnkPolyFunc0_cen and UnkPolyFunc2_cen touch one record and its direct successor, and
 * UnkPolyFunc2_cen runs the reset before its own writes. PrimDecreaseBrightness_cen works on byte
 * triples inside one record.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cen
{
    /// <summary>
    /// Flips the flag of the record in A0. Then, for up to A1 records along the chain, it sets bit
    /// 3 (value 8) of +50 when the record's flag is 0 and clears it otherwise, and writes the
    /// opposite flag into the next record. Returns in V0 the record after the last one processed,
    /// or 0 if a zero link ends the walk first.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_cen(CpuContext c, IMemory m)
    {
        PSMemory memoryContext = (PSMemory)m;

        c.V0 = memoryContext.ReadU8((c.A0 + 43u));
        if (c.V0 == 0u) goto block_1;
        goto block_2;
    block_1:
        c.SP = c.SP - 8u;

        c.V0 = 1u; // branch-delay slot
        memoryContext.WriteU8((c.A0 + 43u), (byte)c.V0);
        goto block_3;
    block_2:
        c.SP = c.SP - 8u;

        memoryContext.WriteU8((c.A0 + 43u), (byte)0);
        goto block_3;
    block_3:
        c.V1 = 0u; // branch-delay slot
        // A count of zero or less, read as signed, skips the loop and returns the record in A0
        // itself.
        if (((int)c.A1) <= 0) goto block_15;

    block_4:
        Interrupts.Poll(c, m);
        c.V0 = memoryContext.ReadU8((c.A0 + 43u));
        if (c.V0 == 0u) goto block_5;
        c.A2 = 0u;

        c.V0 = memoryContext.ReadU16((c.A0 + 50u));
        // 65527 keeps every bit except the value-8 bit.
        c.V0 = c.V0 & 65527u;
        goto block_6;
    block_5:
        c.V0 = memoryContext.ReadU16((c.A0 + 50u));
        c.A2 = 1u;

        c.V0 = c.V0 | 8u;
        goto block_6;
    block_6:
        memoryContext.WriteU16((c.A0 + 50u), (ushort)c.V0);

        c.A0 = memoryContext.ReadU32(c.A0);
        // A zero link ends the walk and returns 0.
        if (c.A0 == 0u) goto block_10;

        c.V1 = c.V1 + 1u;

        // Example with A1 = 2 and a starting flag of 0: the flag becomes 1, record 0 clears bit 3
        // and gives 0 to record 1, record 1 sets bit 3 and gives 1 to record 2, and record 2 is
        // returned with only its flag written.
        c.V0 = ((int)c.V1 < (int)c.A1 ? 1u : 0);
        if (c.V0 == 0u) goto block_13;

        memoryContext.WriteU8((c.A0 + 43u), (byte)c.A2);

        goto block_4;
    block_10:
        c.V1 = c.V1 + 1u;
        Interrupts.Poll(c, m);
        c.V0 = 0u;
        goto block_16;
    block_13:
        memoryContext.WriteU8((c.A0 + 43u), (byte)c.A2);
    block_15:
        c.V0 = c.A0;
    block_16:
        c.SP = c.SP + 8u;
    }

    /// <summary>
    /// Clears bytes +19, +31 and +43 of the record in A0, then zeroes fixed halfword and byte
    /// fields of the record its first word links to. The link is not tested for zero, so the caller
    /// must pass a linked record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrimResetNext_cen(CpuContext c, IMemory m)
    {
        PSMemory memoryContext = (PSMemory)m;

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU8((c.A0 + 19u), (byte)0);

        memoryContext.WriteU8((c.A0 + 31u), (byte)0);

        memoryContext.WriteU8((c.A0 + 43u), (byte)0);

        memoryContext.WriteU16((c.V0 + 20u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 22u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 10u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 8u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 14u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 12u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 18u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 16u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 24u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 26u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 28u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 30u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU8((c.V0 + 36u), (byte)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU8((c.V0 + 37u), (byte)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU8((c.V0 + 40u), (byte)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU8((c.V0 + 42u), (byte)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 32u), (ushort)0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 34u), (ushort)0);
    }

    /// <summary>
    /// Keeps the record in S0 across the call to PrimResetNext_cen, with S0 and RA saved in a
    /// 24-byte frame. It then sets its own flag to 8, and sets the successor's flag to 1, its byte
    /// at +7 to 2 and its +50 halfword to 10.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc2_cen(CpuContext c, IMemory m)
    {
        PSMemory memoryContext = (PSMemory)m;

        c.SP = c.SP - 24u;

        memoryContext.WriteU32((c.SP + 16u), c.S0);

        memoryContext.WriteU32((c.SP + 20u), c.RA);

        c.S0 = c.A0;

        c.RA = 2149172788u; // branch-delay slot
        PrimResetNext_cen(c, m);

        c.V1 = memoryContext.ReadU32(c.S0);

        c.V0 = 8u;
        memoryContext.WriteU8((c.S0 + 43u), (byte)c.V0);

        c.V0 = 1u; // branch-delay slot
        memoryContext.WriteU8((c.V1 + 43u), (byte)c.V0);

        c.V1 = memoryContext.ReadU32(c.S0);

        c.V0 = 2u; // branch-delay slot
        memoryContext.WriteU8((c.V1 + 7u), (byte)c.V0);

        c.V1 = memoryContext.ReadU32(c.S0);

        c.V0 = 10u;
        memoryContext.WriteU16((c.V1 + 50u), (ushort)c.V0);

        c.RA = memoryContext.ReadU32((c.SP + 20u));

        c.S0 = memoryContext.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Leaf routine: clears the flags of the record and its successor, writes 8 (held in A1) to
    /// both +50 halfwords, and sets the successor's byte at +7 to 4.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc0_cen(CpuContext c, IMemory m)
    {
        PSMemory memoryContext = (PSMemory)m;

        c.V0 = memoryContext.ReadU32(c.A0);

        c.A1 = 8u;
        memoryContext.WriteU8((c.A0 + 43u), (byte)0);

        memoryContext.WriteU16((c.A0 + 50u), (ushort)c.A1);
        memoryContext.WriteU8((c.V0 + 43u), (byte)0);

        c.V1 = memoryContext.ReadU32(c.A0);

        c.V0 = 4u; // branch-delay slot
        memoryContext.WriteU8((c.V1 + 7u), (byte)c.V0);

        c.V0 = memoryContext.ReadU32(c.A0);

        memoryContext.WriteU16((c.V0 + 50u), (ushort)c.A1);
    }

    /// <summary>
    /// Subtracts the low byte of A1 from bytes 4–6, 16–18, 28–30 and 40–42 of the record, clamping
    /// at 0. V0 returns 1 if any byte was at least that amount, else 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_cen(CpuContext c, IMemory m)
    {
        PSMemory memoryContext = (PSMemory)m;

        c.A2 = 0u;

        c.A0 = c.A0 + 4u;

        c.T0 = 0u; // branch-delay slot
        c.A1 = c.A1 & 255u;

    block_1:
        Interrupts.Poll(c, m);
        c.V1 = c.A0;

        c.A3 = c.A0 + 3u;
        goto block_2;

        // NOTE: loop
    block_2:
        Interrupts.Poll(c, m);
        c.V0 = memoryContext.ReadU8(c.V1);

        c.V0 = c.V0 - c.A1;

        // Example: 10 − 5 stores 5 and sets the result bit. 3 − 5 reads as −2 when signed and is
        // stored as 0. A result of exactly 0 still sets the bit.
        if (((int)c.V0) >= 0) goto block_4;
        c.V0 = 0u;
        goto block_5;
    block_4:
        c.A2 = c.A2 | 1u;
        goto block_5;
    block_5:
        memoryContext.WriteU8(c.V1, (byte)c.V0);

        c.V1 = c.V1 + 1u;

        c.V0 = ((int)c.V1 < (int)c.A3 ? 1u : 0);
        if (c.V0 != 0u) goto block_2;

        c.T0 = c.T0 + 1u;

        c.V0 = ((int)c.T0 < 4 ? 1u : 0);
        if (c.V0 == 0u) goto block_7;

        c.A0 = c.A0 + 12u;
        goto block_1;

    block_7:
        c.A0 = c.A0 + 12u;

        c.V0 = c.A2;
    }
}
