/*
 * Entity routines here share one CpuContext and PSMemory. Each one takes a frame off c.SP, saves
 * the callee-saved registers and RA it uses, and restores them and SP before returning; any result
 * is left in c.V0. UnkCollisionFunc4_dre shifts the structure whose address is stored at
 * 0x80070000 - 15432, probes through a function pointer, rewrites that structure's words at +8 and
 * +12 from the outcome, and packs the result into one byte. EntityIntenseExplosion_dre and
 * InitializeUnkEntity_dre choose between a setup pass and a per-call pass by the halfword at +44.
 * MakeEntityFromId_dre fills an entity slot from a source entity and an id-indexed table.
 * MakeExplosions_dre allocates up to six entities and hands each one to CreateEntityFromEntity_dre
 * together with that same stored pointer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_dre
{

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void UnkCollisionFunc4_dre(CpuContext c, IMemory m)
{
    // The cast throws InvalidCastException if m is some other IMemory implementation; every method
    // below casts the same way.
    var ram = (PSMemory)m;
    // The 88-byte frame holds the saved registers at SP+56..SP+80. From SP+16 it holds the buffer
    // each probe fills, and A2 points at that buffer whenever a probe is called.
    c.SP = c.SP - 88u;
    ram.WriteU32(c.SP + 56u, c.S0);
    // The argument is kept in S0 so it survives the call; A0 still holds it when MoveEntity_dre
    // runs.
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 80u, c.RA);
    ram.WriteU32(c.SP + 76u, c.S5);
    ram.WriteU32(c.SP + 72u, c.S4);
    ram.WriteU32(c.SP + 68u, c.S3);
    ram.WriteU32(c.SP + 64u, c.S2);
    ram.WriteU32(c.SP + 60u, c.S1);
    c.RA = 0x8019EB18u;
    MoveEntity_dre(c, m);
    // S2, S4 and S5 add to the returned sum only where set below, and S1 holds no flag bits until
    // a probe hits.
    c.S2 = 0u;
    c.S4 = 0u;
    c.S5 = 0u;
    // Only the low two bits pick the branch. 0 goes to L0, which raises the halfword at +6 by 3. 1
    // runs the block after this if/else, which lowers +6 by 3. 2 goes to L5 (+2 raised by 3) and 3
    // goes to L6 (+2 lowered by 3). An argument of 6 therefore acts as 2.
    c.S0 = c.S0 & 0x3u;
    c.V1 = c.S0 & 0xFFu;
    c.V0 = 0x1u;
    if (c.V1 == c.V0)
    {
        c.S1 = 0u;
    }
    else
    {
        c.S1 = 0u;
        c.V0 = (uint)((int)c.V1 < (int)0x2u ? 1 : 0);
        if (c.V0 != 0u)
        {
            if (c.V1 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto L0;
            }
            c.A2 = c.SP + 16u;
            c.V0 = c.S1 & 0x8000u;
            goto L12;
        }
        c.V0 = 0x2u;
        if (c.V1 == c.V0)
        {
            c.V0 = 0x3u;
            goto L5;
        }
        c.V0 = 0x3u;
        if (c.V1 == c.V0)
        {
            c.A2 = c.SP + 16u;
            goto L6;
        }
        c.A2 = c.SP + 16u;
        c.V0 = c.S1 & 0x8000u;
        goto L12;
        // The probe gets A0 = the signed halfword at +2 and A1 = the halfword at +6 plus 3. That
        // sum is written back first, so the shift stays in memory whether or not anything is hit.
        // The probe address is reread from the word at 0x80040000 - 14404, and S3 keeps that
        // location for the second probe.
        L0:;
        c.A3 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 - 15432u);
        c.S3 = 0x80040000u;
        c.S3 = c.S3 - 14404u;
        c.A1 = ram.ReadU16(c.V0 + 6u);
        c.A0 = (uint)(short)ram.ReadU16(c.V0 + 2u);
        c.A1 = c.A1 + 3u;
        ram.WriteU16(c.V0 + 6u, (ushort)c.A1);
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so
        // 0xFFFE becomes -2.
        c.A1 = c.A1 << 16;
        c.V0 = ram.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8019EBA8u;
        Dispatcher.Call(c, m, c.V0);
        // A zero word at SP+16 means the first probe found nothing, and control drops to the miss
        // handling after this if/else.
        c.V0 = ram.ReadU32(c.SP + 16u);
        if (c.V0 == 0u)
        {
            c.A2 = c.SP + 16u;
        }
        else
        {
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 15432u);
            // S1 keeps the first probe's flag halfword for the bit tests at L12. On miss paths S1
            // stays 0, so no flag bits count.
            c.S1 = ram.ReadU16(c.SP + 16u);
            // The second probe goes at +6 plus the halfword at SP+40, minus 4. The other
            // directions take this halfword from SP+48, SP+36 and SP+44.
            c.V1 = ram.ReadU16(c.SP + 40u);
            c.A1 = ram.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 + c.V1;
            ram.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 - 4u;
            c.A1 = c.A1 << 16;
            c.V0 = ram.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019EBF4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU32(c.SP + 16u);
            // A hit needs bit 0x2 in the second result. Without it the code jumps to L12 with S2
            // still 0, S0 still the direction and +8/+12 untouched, although +6 keeps both
            // additions.
            c.V0 = c.V0 & 0x2u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x8000u;
                goto L12;
            }
            c.V0 = c.S1 & 0x8000u;
            c.V1 = 0x80070000u;
            c.V1 = ram.ReadU32(c.V1 - 15432u);
            // On a hit, S2 becomes 0x40 and, through L3 and L4, +8 is cleared and +12 becomes
            // -|old +8|. S0 is 2 if the old word was positive, else 3. Example: old 5 gives +12 =
            // -5 and S0 = 2. Old -5 is first flipped to 5, then L4 negates it, again giving +12 =
            // -5, with S0 = 3.
            c.V0 = ram.ReadU32(c.V1 + 8u);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0x40u;
            }
            else
            {
                c.S2 = 0x40u;
                c.S0 = 0x2u;
                goto L4;
            }
            c.S0 = 0x3u;
            c.V0 = 0u - c.V0;
            ram.WriteU32(c.V1 + 8u, c.V0);
            goto L3;
        }
        // On a miss, S2 is 0x80 and the word at +0 loses the word at +8 before L1 moves |+8| into
        // +12. Example: +8 = -7 raises +0 by 7 and stores 7 back in +8; L1 then gives +12 = 7, +8
        // = 0 and S0 = 2.
        c.A0 = 0x80070000u;
        c.A0 = ram.ReadU32(c.A0 - 15432u);
        c.S2 = 0x80u;
        c.V0 = ram.ReadU32(c.A0);
        c.V1 = ram.ReadU32(c.A0 + 8u);
        c.A1 = ram.ReadU32(c.A0 + 8u);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0)
        {
            ram.WriteU32(c.A0, c.V0);
        }
        else
        {
            ram.WriteU32(c.A0, c.V0);
            c.S0 = 0x3u;
            goto L1;
        }
        c.S0 = 0x2u;
        c.V0 = 0u - c.A1;
        ram.WriteU32(c.A0 + 8u, c.V0);
        goto L1;
    }
    // Direction 1 mirrors direction 0 but lowers +6 by 3. Its miss runs through L2 to +12 = -|old
    // +8|, and its hit through L1 to +12 = |old +8|, the reverse of direction 0.
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 15432u);
    c.S3 = 0x80040000u;
    c.S3 = c.S3 - 14404u;
    c.A1 = ram.ReadU16(c.V0 + 6u);
    c.A0 = (uint)(short)ram.ReadU16(c.V0 + 2u);
    c.A1 = c.A1 - 3u;
    ram.WriteU16(c.V0 + 6u, (ushort)c.A1);
    c.A1 = c.A1 << 16;
    c.V0 = ram.ReadU32(c.S3);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x8019ECB4u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = ram.ReadU32(c.SP + 16u);
    if (c.V0 == 0u)
    {
        c.A2 = c.SP + 16u;
        goto L2;
    }
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 15432u);
    c.S1 = ram.ReadU16(c.SP + 16u);
    c.V1 = ram.ReadU16(c.SP + 48u);
    c.A1 = ram.ReadU16(c.V0 + 6u);
    c.A0 = (uint)(short)ram.ReadU16(c.V0 + 2u);
    c.A1 = c.A1 + c.V1;
    ram.WriteU16(c.V0 + 6u, (ushort)c.A1);
    c.A1 = c.A1 + 4u;
    c.A1 = c.A1 << 16;
    c.V0 = ram.ReadU32(c.S3);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x8019ED00u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = ram.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 0x2u;
    if (c.V0 == 0u)
    {
        c.V0 = c.S1 & 0x8000u;
        goto L12;
    }
    c.V0 = c.S1 & 0x8000u;
    c.V1 = 0x80070000u;
    c.V1 = ram.ReadU32(c.V1 - 15432u);
    c.V0 = ram.ReadU32(c.V1 + 8u);
    if ((int)c.V0 <= 0)
    {
        c.S2 = 0x40u;
    }
    else
    {
        c.S2 = 0x40u;
        c.S0 = 0x2u;
        goto L1;
    }
    c.S0 = 0x3u;
    c.V0 = 0u - c.V0;
    ram.WriteU32(c.V1 + 8u, c.V0);
    // L1 copies +8 into +12 unchanged and clears +8; each path reaching it has already flipped +8
    // where needed.
    L1:;
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 15432u);
    c.V1 = ram.ReadU32(c.V0 + 8u);
    ram.WriteU32(c.V0 + 8u, 0x0u);
    ram.WriteU32(c.V0 + 12u, c.V1);
    goto L11;
    L2:;
    c.A0 = 0x80070000u;
    c.A0 = ram.ReadU32(c.A0 - 15432u);
    c.S2 = 0x80u;
    c.V0 = ram.ReadU32(c.A0);
    c.V1 = ram.ReadU32(c.A0 + 8u);
    c.A1 = ram.ReadU32(c.A0 + 8u);
    c.V0 = c.V0 - c.V1;
    if ((int)c.A1 <= 0)
    {
        ram.WriteU32(c.A0, c.V0);
    }
    else
    {
        ram.WriteU32(c.A0, c.V0);
        c.S0 = 0x3u;
        goto L3;
    }
    c.S0 = 0x2u;
    c.V0 = 0u - c.A1;
    ram.WriteU32(c.A0 + 8u, c.V0);
    // Entering at L3 rereads +8 after a flip, while entering at L4 uses the unflipped value
    // already in V0. Either way L4 stores its negation in +12 and clears +8.
    L3:;
    c.V1 = 0x80070000u;
    c.V1 = ram.ReadU32(c.V1 - 15432u);
    c.V0 = ram.ReadU32(c.V1 + 8u);
    L4:;
    ram.WriteU32(c.V1 + 8u, 0x0u);
    c.V0 = 0u - c.V0;
    ram.WriteU32(c.V1 + 12u, c.V0);
    goto L11;
    // Directions 2 and 3 swap roles. +2 is shifted by 3 and passed as A0, +6 goes unchanged as A1,
    // and the second probe needs bit 0x1. +12, +4 and +8 take the places of +8, +0 and +12, and S0
    // ends as 1 or 0.
    L5:;
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 15432u);
    c.S3 = 0x80040000u;
    c.S3 = c.S3 - 14404u;
    c.A0 = ram.ReadU16(c.V0 + 2u);
    c.A1 = (uint)(short)ram.ReadU16(c.V0 + 6u);
    c.A0 = c.A0 + 3u;
    ram.WriteU16(c.V0 + 2u, (ushort)c.A0);
    c.A0 = c.A0 << 16;
    c.V0 = ram.ReadU32(c.S3);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x8019EDF4u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = ram.ReadU32(c.SP + 16u);
    if (c.V0 == 0u)
    {
        c.A2 = c.SP + 16u;
    }
    else
    {
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = ram.ReadU32(c.V0 - 15432u);
        c.S1 = ram.ReadU16(c.SP + 16u);
        c.V1 = ram.ReadU16(c.SP + 36u);
        c.A0 = ram.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)ram.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 + c.V1;
        ram.WriteU16(c.V0 + 2u, (ushort)c.A0);
        c.A0 = c.A0 - 4u;
        c.A0 = c.A0 << 16;
        c.V0 = ram.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019EE40u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u)
        {
            c.V0 = c.S1 & 0x8000u;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000u;
        c.V1 = 0x80070000u;
        c.V1 = ram.ReadU32(c.V1 - 15432u);
        c.V0 = ram.ReadU32(c.V1 + 12u);
        if ((int)c.V0 <= 0)
        {
            c.S2 = 0x40u;
        }
        else
        {
            c.S2 = 0x40u;
            c.S0 = 0x0u;
            goto L10;
        }
        c.S0 = 0x1u;
        c.V0 = 0u - c.V0;
        ram.WriteU32(c.V1 + 12u, c.V0);
        goto L9;
    }
    // On a direction 2 miss, +4 loses the word at +12, and L7 leaves +8 = |old +12|, with S0 = 1
    // if the old word was positive, else 0.
    c.A0 = 0x80070000u;
    c.A0 = ram.ReadU32(c.A0 - 15432u);
    c.S2 = 0x80u;
    c.V0 = ram.ReadU32(c.A0 + 4u);
    c.V1 = ram.ReadU32(c.A0 + 12u);
    c.A1 = ram.ReadU32(c.A0 + 12u);
    c.V0 = c.V0 - c.V1;
    if ((int)c.A1 <= 0)
    {
        ram.WriteU32(c.A0 + 4u, c.V0);
    }
    else
    {
        ram.WriteU32(c.A0 + 4u, c.V0);
        c.S0 = 0x1u;
        goto L7;
    }
    c.S0 = 0x0u;
    c.V0 = 0u - c.A1;
    ram.WriteU32(c.A0 + 12u, c.V0);
    goto L7;
    // Direction 3 lowers +2 by 3. Its miss ends with +8 = -|old +12| through L8 to L10, and its
    // hit ends with +8 = |old +12| through L7.
    L6:;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 15432u);
    c.S3 = 0x80040000u;
    c.S3 = c.S3 - 14404u;
    c.A0 = ram.ReadU16(c.V0 + 2u);
    c.A1 = (uint)(short)ram.ReadU16(c.V0 + 6u);
    c.A0 = c.A0 - 3u;
    ram.WriteU16(c.V0 + 2u, (ushort)c.A0);
    c.A0 = c.A0 << 16;
    c.V0 = ram.ReadU32(c.S3);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x8019EEFCu;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = ram.ReadU32(c.SP + 16u);
    if (c.V0 == 0u)
    {
        c.A2 = c.SP + 16u;
        goto L8;
    }
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 15432u);
    c.S1 = ram.ReadU16(c.SP + 16u);
    c.V1 = ram.ReadU16(c.SP + 44u);
    c.A0 = ram.ReadU16(c.V0 + 2u);
    c.A1 = (uint)(short)ram.ReadU16(c.V0 + 6u);
    c.A0 = c.A0 + c.V1;
    ram.WriteU16(c.V0 + 2u, (ushort)c.A0);
    c.A0 = c.A0 + 4u;
    c.A0 = c.A0 << 16;
    c.V0 = ram.ReadU32(c.S3);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x8019EF48u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = ram.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 0x1u;
    if (c.V0 == 0u)
    {
        c.V0 = c.S1 & 0x8000u;
        goto L12;
    }
    c.V0 = c.S1 & 0x8000u;
    c.V1 = 0x80070000u;
    c.V1 = ram.ReadU32(c.V1 - 15432u);
    c.V0 = ram.ReadU32(c.V1 + 12u);
    if ((int)c.V0 <= 0)
    {
        c.S2 = 0x40u;
    }
    else
    {
        c.S2 = 0x40u;
        c.S0 = 0x0u;
        goto L7;
    }
    c.S0 = 0x1u;
    c.V0 = 0u - c.V0;
    ram.WriteU32(c.V1 + 12u, c.V0);
    // L7 mirrors L1: it moves +12 into +8 unchanged and clears +12.
    L7:;
    c.V0 = 0x80070000u;
    c.V0 = ram.ReadU32(c.V0 - 15432u);
    c.V1 = ram.ReadU32(c.V0 + 12u);
    ram.WriteU32(c.V0 + 12u, 0x0u);
    ram.WriteU32(c.V0 + 8u, c.V1);
    goto L11;
    L8:;
    c.A0 = 0x80070000u;
    c.A0 = ram.ReadU32(c.A0 - 15432u);
    c.S2 = 0x80u;
    c.V0 = ram.ReadU32(c.A0 + 4u);
    c.V1 = ram.ReadU32(c.A0 + 12u);
    c.A1 = ram.ReadU32(c.A0 + 12u);
    c.V0 = c.V0 - c.V1;
    if ((int)c.A1 <= 0)
    {
        ram.WriteU32(c.A0 + 4u, c.V0);
    }
    else
    {
        ram.WriteU32(c.A0 + 4u, c.V0);
        c.S0 = 0x1u;
        goto L9;
    }
    c.S0 = 0x0u;
    c.V0 = 0u - c.A1;
    ram.WriteU32(c.A0 + 12u, c.V0);
    L9:;
    c.V1 = 0x80070000u;
    c.V1 = ram.ReadU32(c.V1 - 15432u);
    c.V0 = ram.ReadU32(c.V1 + 12u);
    // L10 mirrors L4: it stores the negation of V0 in +8 and clears +12.
    L10:;
    ram.WriteU32(c.V1 + 12u, 0x0u);
    c.V0 = 0u - c.V0;
    ram.WriteU32(c.V1 + 8u, c.V0);
    L11:;
    c.V0 = c.S1 & 0x8000u;
    // The flag bits of S1 map to S4 and S5 in order, with later tests overriding earlier ones. S4
    // is 4 for 0x8000, 8 for 0x1000 and 0xC for 0x2000, so flags 0x9000 give 8. S5 is 0x20 for
    // 0x800 and 0x10 for 0x4000.
    L12:;
    if (c.V0 == 0u)
    {
        c.V0 = c.S1 & 0x1000u;
    }
    else
    {
        c.V0 = c.S1 & 0x1000u;
        c.S4 = 0x4u;
    }
    if (c.V0 == 0u)
    {
        c.V0 = c.S1 & 0x2000u;
    }
    else
    {
        c.V0 = c.S1 & 0x2000u;
        c.S4 = 0x8u;
    }
    if (c.V0 == 0u)
    {
        c.V0 = c.S1 & 0x800u;
    }
    else
    {
        c.V0 = c.S1 & 0x800u;
        c.S4 = 0xCu;
    }
    if (c.V0 == 0u)
    {
        c.V0 = c.S1 & 0x4000u;
    }
    else
    {
        c.V0 = c.S1 & 0x4000u;
        c.S5 = 0x20u;
    }
    if (c.V0 == 0u)
    {
        c.V0 = c.S0 + c.S2;
    }
    else
    {
        c.V0 = c.S0 + c.S2;
        c.S5 = 0x10u;
    }
    // The returned byte is S0 + S2 + S4 + S5. Example: direction 0, flags 0x8800, a second-probe
    // hit and +8 = 5 give 2 + 0x40 + 4 + 0x20 = 0x66.
    c.V0 = c.S4 + c.V0;
    c.S0 = c.S5 + c.V0;
    c.V0 = c.S0 & 0xFFu;
    // S0 is restored only after V0 is formed, so the caller's S0 comes back intact.
    c.RA = ram.ReadU32(c.SP + 80u);
    c.S5 = ram.ReadU32(c.SP + 76u);
    c.S4 = ram.ReadU32(c.SP + 72u);
    c.S3 = ram.ReadU32(c.SP + 68u);
    c.S2 = ram.ReadU32(c.SP + 64u);
    c.S1 = ram.ReadU32(c.SP + 60u);
    c.S0 = ram.ReadU32(c.SP + 56u);
    c.SP = c.SP + 88u;
}

/// <summary>
/// Takes the entity in A0. When its halfword at +44 is zero it runs setup; otherwise it counts
/// calls in +82 and destroys the entity once the count reaches 37.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityIntenseExplosion_dre(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    c.SP = c.SP - 24u;
    ram.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 20u, c.RA);
    // This method never writes +44 itself.
    c.V0 = ram.ReadU16(c.S0 + 44u);
    if (c.V0 == 0u)
    {
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1136u;
        c.RA = 0x8019F0A0u;
        InitializeEntity_dre(c, m);
        c.V0 = 33136u;
        ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = 0x5u;
        ram.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 0x1u;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 48u);
        c.V1 = 0x30u;
        // If any of bits 0xF0 of +48 are set, +22 and byte +24 get 33173 and 0x10 instead of 33136
        // and 0x30.
        c.V0 = c.V0 & 0xF0u;
        if (c.V0 == 0u)
        {
            ram.WriteU8(c.S0 + 24u, (byte)c.V1);
        }
        else
        {
            ram.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.V0 = 33173u;
            ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 0x10u;
            ram.WriteU8(c.S0 + 24u, (byte)c.V0);
        }
        // A nonzero high byte of +48 replaces +36 before 8 is added. For example, +48 = 0x0310
        // gives +36 = 3 + 8 = 11, while +48 = 0x0010 adds 8 to the existing +36.
        c.V0 = ram.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 0xFF00u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V0 >> 8;
        }
        else
        {
            c.V0 = c.V0 >> 8;
            ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        c.V0 = ram.ReadU16(c.S0 + 36u);
        c.V0 = c.V0 + 8u;
        ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
    }
    else
    {
        // In the per-call pass, +82 counts calls and each call lowers the word at +4 by 16384.
        c.V0 = ram.ReadU16(c.S0 + 82u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S0 + 82u, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0 + 4u);
        c.V1 = ram.ReadU16(c.S0 + 82u);
        c.V0 = c.V0 - 16384u;
        c.V1 = c.V1 & 0x1u;
        // +86 rises only when the new count is even, so it goes up once every two calls.
        if (c.V1 != 0u)
        {
            ram.WriteU32(c.S0 + 4u, c.V0);
        }
        else
        {
            ram.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 86u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
        }
        // The compare is signed. The entity is destroyed on the call that brings +82 to 37 or
        // more, which is the 37th call for a count starting at 0.
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 82u);
        c.V0 = (uint)((int)c.V0 < (int)0x25u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A0 = c.S0;
            c.RA = 0x8019F15Cu;
            DestroyEntity_dre(c, m);
        }
    }
    c.RA = ram.ReadU32(c.SP + 20u);
    c.S0 = ram.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

/// <summary>
/// Takes the entity in A0. A setup pass is followed by per-call moves and animation until
/// AnimateEntity_dre returns 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void InitializeUnkEntity_dre(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    c.SP = c.SP - 24u;
    ram.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 20u, c.RA);
    c.V0 = ram.ReadU16(c.S0 + 44u);
    if (c.V0 == 0u)
    {
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1136u;
        c.RA = 0x8019F1A0u;
        InitializeEntity_dre(c, m);
        // Setup increments +44 at its end, so the next call takes the animate branch.
        c.V0 = 0xF0u;
        ram.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = 0x1A0u;
        ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
        c.V0 = 0x8u;
        ram.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 0x1u;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
        // +36 always gains 16. +22 takes the halfword at +48 when that is nonzero, else 33120.
        c.V0 = ram.ReadU16(c.S0 + 36u);
        c.V1 = ram.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 + 16u;
        if (c.V1 == 0u)
        {
            ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        else
        {
            ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 48u);
            ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
            goto L0;
        }
        c.V0 = 33120u;
        ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
        L0:;
        c.V0 = ram.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
    }
    else
    {
        // MoveEntity_dre runs with A0 still the entity, since A0 is unchanged since entry.
        // AnimateEntity_dre then gets 0x80180000 + 4920 in A0 and the entity in A1.
        c.RA = 0x8019F208u;
        MoveEntity_dre(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4920u;
        c.A1 = c.S0;
        c.RA = 0x8019F218u;
        AnimateEntity_dre(c, m);
        // A zero V0 from AnimateEntity_dre destroys the entity.
        if (c.V0 == 0u)
        {
            c.A0 = c.S0;
            c.RA = 0x8019F228u;
            DestroyEntity_dre(c, m);
        }
    }
    c.RA = ram.ReadU32(c.SP + 20u);
    c.S0 = ram.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

/// <summary>
/// Takes A0 = id, A1 = source entity and A2 = destination. DestroyEntity_dre runs on the
/// destination before any field is written, so the copies below land after it.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void MakeEntityFromId_dre(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    c.SP = c.SP - 32u;
    ram.WriteU32(c.SP + 24u, c.S2);
    c.S2 = c.A1;
    ram.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A2;
    ram.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 28u, c.RA);
    c.A0 = c.S1;
    c.RA = 0x8019F264u;
    DestroyEntity_dre(c, m);
    ram.WriteU16(c.S1 + 38u, (ushort)c.S0);
    c.S0 = c.S0 & 0xFFFFu;
    // The id is masked to 16 bits and scaled by 4 to index the word table at 0x80180000 + 964; for
    // example, id 5 reads 0x80180000 + 984.
    c.S0 = c.S0 << 2;
    c.At = 0x80180000u;
    c.At = c.At + c.S0;
    c.V0 = ram.ReadU32(c.At + 964u);
    ram.WriteU32(c.S1 + 40u, c.V0);
    c.V0 = ram.ReadU16(c.S2 + 2u);
    ram.WriteU16(c.S1 + 2u, (ushort)c.V0);
    c.V0 = ram.ReadU16(c.S2 + 6u);
    ram.WriteU16(c.S1 + 6u, (ushort)c.V0);
    c.V0 = ram.ReadU16(c.S2 + 90u);
    ram.WriteU16(c.S1 + 90u, (ushort)c.V0);
    c.V0 = ram.ReadU16(c.S2 + 36u);
    // The word at +52 gets 0xCD000000 | 0x2000 = 0xCD002000, interleaved with the +36 and +84
    // copies.
    c.V1 = 0xCD000000u;
    ram.WriteU16(c.S1 + 36u, (ushort)c.V0);
    c.V0 = ram.ReadU16(c.S2 + 84u);
    c.V1 = c.V1 | 0x2000u;
    ram.WriteU32(c.S1 + 52u, c.V1);
    ram.WriteU16(c.S1 + 84u, (ushort)c.V0);
    // When the source's +22 has bit 0x8000, the destination's +22 takes the source's +106 instead.
    c.V1 = ram.ReadU16(c.S2 + 22u);
    c.V0 = c.V1 & 0x8000u;
    if (c.V0 != 0u)
    {
        c.V0 = ram.ReadU16(c.S2 + 106u);
        ram.WriteU16(c.S1 + 22u, (ushort)c.V0);
    }
    else
    {
        ram.WriteU16(c.S1 + 22u, (ushort)c.V1);
    }
    c.RA = ram.ReadU32(c.SP + 28u);
    c.S2 = ram.ReadU32(c.SP + 24u);
    c.S1 = ram.ReadU32(c.SP + 20u);
    c.S0 = ram.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}

/// <summary>
/// Both random values are drawn once before the loop, so all six spawned entities share the same
/// +128 and +132, while +133 counts down.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void MakeExplosions_dre(CpuContext c, IMemory m)
{
    var ram = (PSMemory)m;
    c.SP = c.SP - 48u;
    ram.WriteU32(c.SP + 40u, c.RA);
    ram.WriteU32(c.SP + 36u, c.S5);
    ram.WriteU32(c.SP + 32u, c.S4);
    ram.WriteU32(c.SP + 28u, c.S3);
    ram.WriteU32(c.SP + 24u, c.S2);
    ram.WriteU32(c.SP + 20u, c.S1);
    ram.WriteU32(c.SP + 16u, c.S0);
    c.RA = 0x8019F328u;
    Random_dre(c, m);
    // S4 is in the range 0..3 and goes to byte +132 of each entity.
    c.S4 = c.V0 & 0x3u;
    c.RA = 0x8019F330u;
    Random_dre(c, m);
    // (r & 0xF) << 8 minus 2048 spans -2048 to 1792 in steps of 256. For example, r = 10 gives 512
    // and r = 3 gives -1280; only the low 16 bits are stored at +128.
    c.V0 = c.V0 & 0xFu;
    c.V0 = c.V0 << 8;
    c.S3 = c.V0 - 2048u;
    c.S1 = 0u;
    // S2 = 0x80080000 - 10152 is passed as A0 to AllocEntity_dre, with A1 = S2 + 6016.
    c.S2 = 0x80080000u;
    c.S2 = c.S2 - 10152u;
    c.S5 = 0x6u;
    c.A0 = c.S2;
    while (true)
    {
        // Interrupts.Poll runs once per iteration, before each allocation.
        Interrupts.Poll(c, m);
        c.A1 = c.S2 + 6016u;
        c.RA = 0x8019F358u;
        AllocEntity_dre(c, m);
        c.S0 = c.V0;
        // A zero from AllocEntity_dre skips setup for that pass, but the pass still counts toward
        // the six.
        if (c.S0 == 0u)
        {
            c.A0 = 0x2u;
        }
        else
        {
            c.A0 = 0x2u;
            c.A1 = 0x80070000u;
            c.A1 = ram.ReadU32(c.A1 - 15432u);
            c.A2 = c.S0;
            c.RA = 0x8019F374u;
            CreateEntityFromEntity_dre(c, m);
            // Byte +133 gets 6 - S1, which is 6 on the first pass down to 1 on the sixth.
            c.V0 = c.S5 - c.S1;
            ram.WriteU8(c.S0 + 133u, (byte)c.V0);
            ram.WriteU16(c.S0 + 128u, (ushort)c.S3);
            ram.WriteU8(c.S0 + 132u, (byte)c.S4);
        }
        c.S1 = c.S1 + 1u;
        c.V0 = (uint)((int)c.S1 < (int)0x6u ? 1 : 0);
        if (c.V0 == 0u)
        {
            break;
        }
        // Both branches set A0 to 2, so A0 must be reloaded from S2 before the next
        // AllocEntity_dre call.
        c.A0 = c.S2;
    }
    c.A0 = c.S2;
    c.RA = ram.ReadU32(c.SP + 40u);
    c.S5 = ram.ReadU32(c.SP + 36u);
    c.S4 = ram.ReadU32(c.SP + 32u);
    c.S3 = ram.ReadU32(c.SP + 28u);
    c.S2 = ram.ReadU32(c.SP + 24u);
    c.S1 = ram.ReadU32(c.SP + 20u);
    c.S0 = ram.ReadU32(c.SP + 16u);
    c.SP = c.SP + 48u;
}

}
