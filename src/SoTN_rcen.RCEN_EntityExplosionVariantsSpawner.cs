/*
 * Spawns and updates short-lived effect entities and applies one bounce step to a falling record.
 * Each method takes its arguments from CpuContext registers (A0–A3, plus words above SP) and works
 * on entity records in PSMemory at fixed byte offsets. The two spawners allocate children in a
 * loop; RCEN_EntityExplosionVariants and RCEN_EntityGreyPuff then run per update on such children,
 * using offset 44 as a set-up flag and offset 82 as a counter until DestroyEntity_rcen removes
 * them. RCEN_EntityOlroxDrool fills a chain of 52-byte records and later spawns one explosion
 * child through RCEN_EntityExplosionVariantsSpawner. Each method saves the registers it overwrites
 * in its own stack frame and restores them and SP before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_rcen
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
w0:
        c.SP -= 64u;
        // The first stack argument is added to the parent's halfword at offset 6 to give FP, which
        // is the same for every child.
        c.V1 = a.ReadU32(c.SP + 80u);
        a.WriteU32((c.SP + 36u), c.S3);
        // S3 keeps the parent pointer from A0 and S4 keeps the count from A1; only the count's low
        // byte is ever used.
        c.S3 = c.A0;
        a.WriteU32((c.SP + 24u), c.S0);
        c.S0 = 0u;
        a.WriteU32((c.SP + 40u), c.S4);
        c.S4 = c.A1;
        a.WriteU32((c.SP + 52u), c.S7);
        a.WriteU32((c.SP + 60u), c.RA);
        a.WriteU32((c.SP + 56u), c.FP);
        a.WriteU32((c.SP + 48u), c.S6);
        a.WriteU32((c.SP + 44u), c.S5);
        a.WriteU32((c.SP + 32u), c.S2);
        a.WriteU32((c.SP + 28u), c.S1);
        c.V0 = a.ReadU16(c.S3 + 6u);
        // S2 is the base table index from the second stack argument; child i gets index S2+i.
        c.S2 = a.ReadU8(c.SP + 84u);
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2u);
        c.V1 = a.ReadU32(c.SP + 88u);
        // First child's coordinate: the parent's halfword at offset 2 plus A3.
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFFu;
        // A count whose low byte is zero goes straight to the register restore, so nothing is
        // allocated.
        if (((int)c.V0) <= 0) goto w29;
        c.S7 = c.A2;
        c.S5 = 2148007936u;
        c.S5 -= 22184u;
        // The third stack argument, sign-extended from 16 bits, is the step added after each
        // child; start 100 and step 16 give three children at 100, 116 and 132.
        c.V0 = c.V1 << 16;
        c.S6 = (uint)((int)c.V0 >> 16);
        c.S1 = c.A0;
w6:
        Interrupts.Poll(c, m);
        c.A0 = c.S5;
        c.A1 = (uint)(c.S5 + 6016u);
        c.RA = 2149218596u;
        RCEN_AllocEntity(c, m);
        c.A0 = c.V0;
        // A zero result from RCEN_AllocEntity skips this child, but the iteration still counts and
        // the coordinate still advances.
        if (c.A0 == 0u) goto w27;
        // RCEN_EntityGreyPuffSpawner writes 21 and a different fixed address into these same
        // offsets 38 and 40.
        c.V0 = 20u;
        a.WriteU16(c.A0 + 38u, (ushort)c.V0);
        c.V0 = 2149187584u;
        c.V0 += 31420u;
        a.WriteU32((c.A0 + 40u), c.V0);
        c.V0 = c.S7 & 0xFFu;
        a.WriteU16(c.A0 + 48u, (ushort)c.V0);
        // Offset 148 stores the child's index S2+S0, which RCEN_EntityExplosionVariants later uses
        // to choose its per-update value.
        c.V0 = c.S2 + c.S0;
        a.WriteU8(c.A0 + 148u, (byte)c.V0);
        // The same index, doubled, selects a halfword from the table at 2149056512+5092, which is
        // written to both offsets 26 and 28.
        c.V0 = c.S2 + c.S0;
        c.V0 = c.V0 << 1;
        a.WriteU16(c.A0 + 2u, (ushort)c.S1);
        a.WriteU16(c.A0 + 6u, (ushort)c.FP);
        c.At = 2149056512u;
        c.At += c.V0;
        c.V1 = a.ReadU16(c.At + 5092u);
        c.V0 = 3u;
        a.WriteU8(c.A0 + 25u, (byte)c.V0);
        a.WriteU16(c.A0 + 26u, (ushort)c.V1);
        a.WriteU16(c.A0 + 28u, (ushort)c.V1);
        // Each child's offset 36 is the parent's value plus one.
        c.V0 = a.ReadU16(c.S3 + 36u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A0 + 36u, (ushort)c.V0);
w26:
        c.S0 += 1u;
        c.V0 = c.S4 & 0xFFu;
        // Signed compare of the iteration number with the low byte of the count.
        c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0u) goto w28;
        c.S1 += c.S6;
        goto w6;
w27:
        c.V0 = 20u;
        goto w26;
w28:
        c.S1 += c.S6;
w29:
        c.RA = a.ReadU32(c.SP + 60u);
        c.FP = a.ReadU32(c.SP + 56u);
        c.S7 = a.ReadU32(c.SP + 52u);
        c.S6 = a.ReadU32(c.SP + 48u);
        c.S5 = a.ReadU32(c.SP + 44u);
        c.S4 = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP += 64u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityGreyPuffSpawner(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
w0:
        c.SP -= 56u;
        c.V1 = a.ReadU32(c.SP + 72u);
        a.WriteU32((c.SP + 32u), c.S2);
        c.S2 = c.A0;
        a.WriteU32((c.SP + 24u), c.S0);
        a.WriteU32((c.SP + 52u), c.RA);
        a.WriteU32((c.SP + 48u), c.S6);
        a.WriteU32((c.SP + 44u), c.S5);
        a.WriteU32((c.SP + 40u), c.S4);
        a.WriteU32((c.SP + 36u), c.S3);
        a.WriteU32((c.SP + 28u), c.S1);
        c.V0 = a.ReadU16(c.S2 + 6u);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S2 + 2u);
        c.V1 = a.ReadU32(c.SP + 80u);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFFu;
        // A zero low byte in the count ends the method without allocating.
        if (((int)c.V0) <= 0) goto w28;
        c.S0 = 0u;
        c.S4 = 2148007936u;
        c.S4 -= 22184u;
        // The step is sign-extended from 16 bits, so 0xFFF0 places each later puff 16 lower than
        // the one before.
        c.V0 = c.V1 << 16;
        c.S5 = (uint)((int)c.V0 >> 16);
        c.S1 = c.A0;
w5:
        Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.A1 = (uint)(c.S4 + 6016u);
        c.RA = 2149218884u;
        RCEN_AllocEntity(c, m);
        c.V1 = c.V0;
        if (c.V1 == 0u) goto w26;
        c.V0 = 21u;
        a.WriteU16(c.V1 + 38u, (ushort)c.V0);
        c.V0 = 2149187584u;
        c.V0 += 31660u;
        a.WriteU32((c.V1 + 40u), c.V0);
        a.WriteU16(c.V1 + 2u, (ushort)c.S1);
        a.WriteU16(c.V1 + 6u, (ushort)c.S6);
        // Offset 48 receives the loop index, so when an allocation fails, that index is missing
        // from the puffs that do exist.
        a.WriteU16(c.V1 + 48u, (ushort)c.S0);
        c.V0 = a.ReadU16(c.S2 + 36u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.V1 + 36u, (ushort)c.V0);
w25:
        c.S0 += 1u;
        c.V0 = c.S3 & 0xFFu;
        c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0u) goto w27;
        c.S1 += c.S5;
        goto w5;
w26:
        c.V0 = 21u;
        goto w25;
w27:
        c.S1 += c.S5;
w28:
        c.RA = a.ReadU32(c.SP + 52u);
        c.S6 = a.ReadU32(c.SP + 48u);
        c.S5 = a.ReadU32(c.SP + 44u);
        c.S4 = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP += 56u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityExplosionVariants(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
w0:
        c.SP -= 24u;
        // A2 holds the entity throughout; offset 44 equal to 0 selects the set-up path.
        c.A2 = c.A0;
        a.WriteU32((c.SP + 16u), c.RA);
        c.V0 = a.ReadU16(c.A2 + 44u);
        if (c.V0 != 0u) goto w5;
        // Stores the flag word 0x0C002000 at offset 52.
        c.A0 = 201326592u;
        c.A0 |= 8192u;
        c.V0 = a.ReadU8(c.A2 + 148u);
        c.V1 = a.ReadU16(c.A2 + 44u);
        // Offset 148 times 4 picks a word from the table at 2149056512+5148, stored at offset 12
        // as the amount subtracted from the word at offset 4 on each update.
        c.V0 = c.V0 << 2;
        c.At = 2149056512u;
        c.At += c.V0;
        c.A1 = a.ReadU32(c.At + 5148u);
        c.V1 = c.V1 + 1u;
        a.WriteU32((c.A2 + 52u), c.A0);
        c.A0 = a.ReadU16(c.A2 + 48u);
        c.V0 = 33173u;
        a.WriteU16(c.A2 + 22u, (ushort)c.V0);
        c.V0 = 2u;
        a.WriteU16(c.A2 + 84u, (ushort)c.V0);
        a.WriteU32((c.A2 + 12u), c.A1);
        // Offset 48 is used unscaled as a byte index into the table at +5172, giving the starting
        // value of offset 86.
        c.At = 2149056512u;
        c.At += c.A0;
        c.A0 = a.ReadU8(c.At + 5172u);
        c.V0 = 16u;
        a.WriteU8(c.A2 + 24u, (byte)c.V0);
        // Offset 44 becomes nonzero, so later calls take the update path.
        a.WriteU16(c.A2 + 44u, (ushort)c.V1);
        a.WriteU16(c.A2 + 86u, (ushort)c.A0);
w4:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
w5:
        c.V0 = a.ReadU16(c.A2 + 82u);
        c.A0 = a.ReadU32(c.A2 + 12u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A2 + 82u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A2 + 4u);
        c.V1 = a.ReadU16(c.A2 + 82u);
        // Both branches store the reduced word at offset 4; only when the new counter is even is
        // offset 86 also incremented.
        c.V0 = c.V0 - c.A0;
        c.V1 &= 1u;
        if (c.V1 != 0u) goto w10;
        a.WriteU32((c.A2 + 4u), c.V0);
        c.V0 = a.ReadU16(c.A2 + 86u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A2 + 86u, (ushort)c.V0);
w9:
        c.V0 = a.ReadU16(c.A2 + 48u);
        // The signed counter is compared with a halfword limit from the table at +5176, indexed by
        // offset 48 times 2; with a limit of 20, the entity is destroyed on the update where the
        // counter reaches 21.
        c.V1 = (uint)((short)a.ReadU16(c.A2 + 82u));
        c.V0 = c.V0 << 1;
        c.At = 2149056512u;
        c.At += c.V0;
        c.V0 = a.ReadU16(c.At + 5176u);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0u) goto w4;
        c.A0 = c.A2;
        c.RA = 2149219228u;
        DestroyEntity_rcen(c, m);
        goto w4;
w10:
        a.WriteU32((c.A2 + 4u), c.V0);
        goto w9;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityGreyPuff(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
w0:
        c.SP -= 24u;
        // Same state scheme as RCEN_EntityExplosionVariants, with the entity held in A1.
        c.A1 = c.A0;
        a.WriteU32((c.SP + 16u), c.RA);
        c.V0 = a.ReadU16(c.A1 + 44u);
        if (c.V0 != 0u) goto w4;
        c.V0 = 201326592u;
        c.V0 |= 8192u;
        a.WriteU32((c.A1 + 52u), c.V0);
        c.V0 = 33173u;
        a.WriteU16(c.A1 + 22u, (ushort)c.V0);
        // Here offset 84 is 5, and offset 86 starts at 1 instead of coming from a table.
        c.V0 = 5u;
        a.WriteU16(c.A1 + 84u, (ushort)c.V0);
        c.V0 = 1u;
        a.WriteU16(c.A1 + 86u, (ushort)c.V0);
        c.V0 = 16u;
        a.WriteU8(c.A1 + 24u, (byte)c.V0);
        // Offset 48 selects a halfword at +5108 (index times 2) for offsets 26 and 28, and a word
        // at +5124 (index times 4) for the per-update value at offset 12.
        c.V0 = a.ReadU16(c.A1 + 48u);
        c.V1 = 3u;
        a.WriteU8(c.A1 + 25u, (byte)c.V1);
        c.V1 = a.ReadU16(c.A1 + 48u);
        c.V0 = c.V0 << 1;
        c.At = 2149056512u;
        c.At += c.V0;
        c.V0 = a.ReadU16(c.At + 5108u);
        c.V1 = c.V1 << 2;
        a.WriteU16(c.A1 + 26u, (ushort)c.V0);
        a.WriteU16(c.A1 + 28u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A1 + 44u);
        c.At = 2149056512u;
        c.At += c.V1;
        c.V1 = a.ReadU32(c.At + 5124u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A1 + 44u, (ushort)c.V0);
        a.WriteU32((c.A1 + 12u), c.V1);
w3:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
w4:
        c.V0 = a.ReadU16(c.A1 + 82u);
        c.A0 = a.ReadU32(c.A1 + 12u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A1 + 82u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A1 + 4u);
        c.V1 = a.ReadU16(c.A1 + 82u);
        c.V0 = c.V0 - c.A0;
        c.V1 &= 1u;
        if (c.V1 != 0u) goto w9;
        a.WriteU32((c.A1 + 4u), c.V0);
        c.V0 = a.ReadU16(c.A1 + 86u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A1 + 86u, (ushort)c.V0);
w8:
        c.V0 = (uint)((short)a.ReadU16(c.A1 + 82u));
        c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
        if (c.V0 == 0u) goto w10;
w11:
        goto w3;
w9:
        a.WriteU32((c.A1 + 4u), c.V0);
        goto w8;
w10:
        c.A0 = c.A1;
        c.RA = 2149219472u;
        DestroyEntity_rcen(c, m);
        goto w3;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityOlroxDrool(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
w0:
        c.SP -= 56u;
        a.WriteU32((c.SP + 44u), c.S1);
        c.S1 = c.A0;
        a.WriteU32((c.SP + 48u), c.RA);
        a.WriteU32((c.SP + 40u), c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) goto w6;
        c.V0 = 1u;
        if (c.V1 != c.V0) goto w36;
        goto w9;
w6:
        c.V0 = 1u;
        // After a call to a fixed address with A0 = 2149056512+1296, the pointer stored at
        // 2147745792-14408 is called with A0 = 2 and A1 = 1, and its result is sign-extended from
        // 16 bits.
        c.A0 = 2149056512u;
        c.A0 += 1296u;
        c.RA = 2149219556u;
        Call(c, m, 2149205396u);
        c.A0 = 2u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149219580u;
        Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        // A result of -1 returns without touching the entity.
        if (c.A0 != c.V0) goto w5;
        c.V0 = c.A0 << 1;
        goto w36;
w5:
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        // The result is kept at offset 100 for the call made before destruction, and the record
        // pointer is kept at offset 124 for the update path.
        a.WriteU32((c.S1 + 100u), c.A0);
        a.WriteU16(c.S1 + 60u, (ushort)0);
        a.WriteU32((c.S1 + 124u), c.S0);
        // Bit 0x800000 is ORed into offset 52, and both branches store it.
        c.V0 |= c.V1;
        if (c.S0 == 0u) goto w8;
        a.WriteU32((c.S1 + 52u), c.V0);
        c.A0 = 64u;
        c.A2 = 255u;
        c.A1 = 16u;
// Walks records linked through their word at offset 0 until a zero link, copying the entity's
// halfword at 2 into offsets 8 and 20 and its halfword at 6 into 10 and 22, and setting bytes 4–6
// to 64, 64, 255 and bytes 16–18 to 0, 0, 16.
w7:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU16(c.S1 + 2u);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6u);
        a.WriteU8(c.S0 + 4u, (byte)c.A0);
        a.WriteU8(c.S0 + 16u, (byte)0);
        a.WriteU8(c.S0 + 5u, (byte)c.A0);
        a.WriteU8(c.S0 + 17u, (byte)0);
        a.WriteU8(c.S0 + 6u, (byte)c.A2);
        a.WriteU8(c.S0 + 18u, (byte)c.A1);
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 50u);
        c.V1 = a.ReadU16(c.S1 + 36u);
        // Each record also ORs 55 into its halfword at 50 and gets the entity's offset 36 plus one
        // at offset 38.
        c.V0 |= 55u;
        c.V1 = c.V1 + 1u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        a.WriteU16(c.S0 + 38u, (ushort)c.V1);
        c.S0 = a.ReadU32(c.S0);
        if (c.S0 != 0u) goto w7;
        goto w36;
w8:
        a.WriteU32((c.S1 + 52u), c.V0);
w36:
        c.RA = a.ReadU32(c.SP + 48u);
        c.S1 = a.ReadU32(c.SP + 44u);
        c.S0 = a.ReadU32(c.SP + 40u);
        c.SP += 56u;
        return;
w9:
        c.S0 = a.ReadU32(c.S1 + 124u);
        c.A0 = 2149056512u;
        c.A0 += 5184u;
        c.A1 = 0u;
        c.RA = 2149219792u;
        RCEN_CheckColliderOffsets(c, m);
        c.V0 &= 255u;
        if (c.V0 == 0u) goto w16;
w11:
        c.V0 = a.ReadU16(c.S0 + 22u);
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        // Offset 46 is a one-shot flag; the first hit spawns one child with count 1, A2 = 2 and
        // stack arguments 0, 3, 0, which places it at the entity's own coordinates with table
        // index 3.
        c.V0 = a.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u) goto w12;
        c.A0 = c.S1;
        c.A1 = 1u;
        c.V0 = 3u;
        c.A2 = 2u;
        c.A3 = 0u;
        a.WriteU32((c.SP + 16u), 0u);
        a.WriteU32((c.SP + 20u), c.V0);
        a.WriteU32((c.SP + 24u), 0u);
        c.RA = 2149219868u;
        RCEN_EntityExplosionVariantsSpawner(c, m);
        c.V0 = 1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
w13:
        c.V0 = a.ReadU16(c.S1 + 2u);
        c.V1 = (uint)((short)a.ReadU16(c.S0 + 22u));
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 2u);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6u);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0u) goto w44;
        goto w36;
w12:
        c.A0 = c.S1;
        goto w13;
w16:
        c.V0 = a.ReadU32(c.S1 + 12u);
        c.V1 = a.ReadU32(c.S1 + 4u);
        c.V0 = c.V0 + 1024u;
        c.V1 = c.V1 + c.V0;
        a.WriteU32((c.S1 + 12u), c.V0);
        a.WriteU32((c.S1 + 4u), c.V1);
        // Offset 10 still holds the previous update's value; if offset 22 is 9 or more below it,
        // offset 22 is set to offset 10 minus 8, so 100 and 80 give 92.
        c.V0 = (uint)((short)a.ReadU16(c.S0 + 10u));
        c.V1 = (uint)((short)a.ReadU16(c.S0 + 22u));
        c.A0 = c.V0;
        c.V0 = c.V0 - c.V1;
        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
        if (c.V0 != 0u) goto w35;
        c.V0 = c.A0 - 8u;
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        goto w13;
w35:
        c.V0 = c.A0 - 8u;
        goto w13;
w44:
        c.A0 = a.ReadU32(c.S1 + 100u);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14412);
        c.RA = 2149220016u;
        Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 2149220024u;
        DestroyEntity_rcen(c, m);
        goto w36;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_UnkCollisionFunc5(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
w0:
        c.SP -= 64u;
        // S0 keeps A0, whose halfwords at 0 and 2 are added to the coordinates for the probe; it
        // is also the argument RCEN_FallEntity receives first.
        a.WriteU32((c.SP + 56u), c.S0);
        a.WriteU32((c.SP + 60u), c.RA);
        c.S0 = c.A0;
        c.RA = 2149220068u;
        RCEN_FallEntity(c, m);
        // The word at 2147942400-15432 points to a record whose words at 0 and 4 are advanced by
        // its words at 8 and 12.
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432);
        c.V0 = a.ReadU32(c.A1 + 0u);
        c.V1 = a.ReadU32(c.A1 + 8u);
        c.V0 = c.V0 + c.V1;
        a.WriteU32((c.A1 + 0u), c.V0);
        c.V0 = a.ReadU32(c.A1 + 4u);
        c.V1 = a.ReadU32(c.A1 + 12u);
        c.A0 = a.ReadU32(c.A1 + 12u);
        c.V0 = c.V0 + c.V1;
        // If the word at 12 is negative before the add, the new value is stored and 0 is returned
        // without probing.
        if (((int)c.A0) < 0) goto w7;
        a.WriteU32((c.A1 + 4u), c.V0);
        // The probe is called through the pointer at 2147745792-14404 with the sign-extended sums
        // of the record's and S0's halfwords, A3 = 0, and a result buffer at SP+16.
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = a.ReadU16(c.A1 + 2u);
        c.A1 = a.ReadU16(c.A1 + 6u);
        c.V0 = a.ReadU16(c.S0 + 0u);
        c.V1 = a.ReadU16(c.S0 + 2u);
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A1 + c.V1;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149220188u;
        Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 &= 1u;
        // If bit 0 of the buffer's first word is clear, there is no contact and the method returns
        // 0.
        if (c.V0 != 0u) goto w11;
        c.V0 = 0u;
w9:
        c.RA = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP += 64u;
        return;
w7:
        a.WriteU32((c.A1 + 4u), c.V0);
        c.V0 = 0u;
        goto w9;
w11:
        c.V0 = 0u;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432);
        // On contact, the halfword at buffer offset 24 (SP+40) is added to the record's halfword
        // at 6.
        c.A1 = a.ReadU16(c.SP + 40u);
        c.V0 = a.ReadU16(c.A0 + 6u);
        c.V1 = a.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 + c.A1;
        // Negates and halves toward zero; adding the sign bit before the arithmetic shift turns -3
        // into -1 rather than -2.
        c.V1 = 0u - c.V1;
        a.WriteU16(c.A0 + 6u, (ushort)c.V0);
        c.V0 = c.V1 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        // Stores the halved value and returns 1 only if it exceeds -65536; 0x10000 gives -32768
        // and returns 1, while 0x30000 gives -98304 and returns 0.
        c.V0 = 4294901760u;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0u) goto w13;
        a.WriteU32((c.A0 + 12u), c.V1);
        c.V0 = 1u;
        goto w9;
w13:
        a.WriteU32((c.A0 + 12u), c.V1);
        c.V0 = 0u;
        goto w9;
    }
}
