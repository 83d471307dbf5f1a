/*
 * Five entity routines that work on an emulated register file (CpuContext) and a PSMemory view.
 * Each takes its arguments in A0–A2, saves the S registers and RA it uses in a stack frame carved
 * from SP, and leaves any result in V0. UnkCollisionFunc4_cen moves the entity whose pointer is
 * stored at 0x8006C3B8, probes twice through a function pointer read from 0x8003C7BC, reflects or
 * rotates that entity's words at +8 and +12, and returns a packed byte. EntityIntenseExplosion_cen
 * and InitializeUnkEntity_cen both branch on the halfword at +44: zero runs setup through
 * InitializeEntity_cen with 0x8018041C, nonzero runs the per-call update. MakeEntityFromId_cen
 * fills a destination entity from a source entity plus a per-id table word, and MakeExplosions_cen
 * seeds up to six new entities from the 0x8006C3B8 entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cen
{
    /// <summary>
    /// Only the low two bits of A0 are used as the direction: 0 and 1 probe along the halfword at
    /// +6, while 2 and 3 probe along +2. V0 returns the low byte of S0+S2+S4+S5, where S0 is a
    /// direction code, S2 is 0, 64 or 128, S4 is 0, 4, 8 or 12, and S5 is 0, 16 or 32. Example:
    /// direction 2 with a second-probe hit, a positive word at +12 and probe halfword 0x9000 gives
    /// 0+64+8+0 = 72.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_cen(CpuContext c, IMemory m)
    {
    PSMemory a = (PSMemory)m;
    // The 88-byte frame saves S0–S5 and RA at SP+56..SP+80. SP+16 onward is the buffer both probes
    // fill, and its halfwords at SP+36, +40, +44 and +48 are read back as per-direction offsets,
    // so it must stay below the save slots.
    c.SP -= 88;
    a.WriteU32((uint)(c.SP + 56), c.S0)
    ;c.S0 = c.A0;
    a.WriteU32((uint)(c.SP + 80), c.RA)
    ;a.WriteU32((uint)(c.SP + 76), c.S5)
    ;a.WriteU32((uint)(c.SP + 72), c.S4)
    ;a.WriteU32((uint)(c.SP + 68), c.S3)
    ;a.WriteU32((uint)(c.SP + 64), c.S2)
    ;a.WriteU32((uint)(c.SP + 60), c.S1)
    ;c.RA = 0x801989D4u;
    MoveEntity_cen(c, m);
    // S1, S2, S4 and S5 start at zero, so a miss on the first probe, which never loads S1, adds no
    // flag bits and no 64/128 weight.
    c.S2 = 0u;
    c.S4 = 0u;
    c.S5 = 0u;
    c.S0 = c.S0 & 3u;
    c.V1 = c.S0 & 0xFFu;
    c.V0 = 1u;
    c.S1 = 0u;
    // Dispatch on the two-bit direction: 1 jumps straight to its case, values below 2 then test
    // for 0, and 2 or 3 are matched at the second label.
    if (c.V1 == c.V0)
    goto uCase1;
    c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
    if (c.V0 == 0u)
    goto uAbove1;
    c.A2 = c.SP + 16u;
    if (c.V1 == 0u)
    goto uCase0;
    c.V0 = c.S1 & 0x8000u;
    goto uFlags;
    uAbove1:
    c.V0 = 2u;
    if (c.V1 == c.V0)
    goto uCase2;
    c.V0 = 3u;
    c.A2 = c.SP + 16u;
    if (c.V1 == c.V0)
    goto uCase3;
    c.V0 = c.S1 & 0x8000u;
    goto uFlags;
    uCase0:
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.S3 = 0x80040000u;
    c.S3 = c.S3 - 14404u;
    c.A1 = a.ReadU16((uint)(c.V0 + 6));
    c.A0 = (uint)(short)a.ReadU16((uint)(c.V0 + 2));
    c.A1 = c.A1 + 3u;
    a.WriteU16((uint)(c.V0 + 6), (ushort)(c.A1));
    // Shifting left then arithmetic-right by 16 sign-extends the coordinate, so 0xFFFE is passed
    // as -2, not 65534.
    c.A1 = c.A1 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x80198A64u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    // A zero first word in the buffer means the first probe missed. That path steps the word at +0
    // back by the word at +8.
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    c.A2 = c.SP + 16u;
    if (c.V0 == 0u)
    goto uCase0Clear;
    // On a first-probe hit, S1 takes the buffer's first halfword for the flag decoding. The
    // halfword at SP+40 is added to +6 and stored, and a second probe runs 4 below that value.
    // Example: +6 = 103 with offset -5 stores 98 and probes 94.
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.S1 = a.ReadU16((uint)(c.SP + 16));
    c.V1 = a.ReadU16((uint)(c.SP + 40));
    c.A1 = a.ReadU16((uint)(c.V0 + 6));
    c.A0 = (uint)(short)a.ReadU16((uint)(c.V0 + 2));
    c.A1 = c.A1 + c.V1;
    a.WriteU16((uint)(c.V0 + 6), (ushort)(c.A1));
    c.A1 = c.A1 - 4u;
    c.A1 = c.A1 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x80198AB0u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    // Bit 1 of the second probe's word selects the reflect path; without it the velocity words
    // stay as they are, S2 stays 0 and S0 keeps the raw direction.
    c.V0 = c.V0 & 2u;
    if (c.V0 != 0u)
    goto uCase0Hit;
    c.V0 = c.S1 & 0x8000u;
    goto uFlags;
    uCase0Hit:
    c.V0 = c.S1 & 0x8000u;
    c.V1 = 0x80070000u;
    c.V1 = a.ReadU32((uint)(c.V1 - 15432));
    c.V0 = a.ReadU32((uint)(c.V1 + 8));
    c.S2 = 64u;
    if ((int)c.V0 <= 0)
    goto uCase0Negate;
    c.S0 = 2u;
    goto uYBounceStore;
    uCase0Negate:
    c.S0 = 3u;
    c.V0 = 0u - c.V0;
    a.WriteU32((uint)(c.V1 + 8), c.V0);
    goto uYBounce;
    uCase0Clear:
    c.A0 = 0x80070000u;
    c.A0 = a.ReadU32((uint)(c.A0 - 15432));
    c.S2 = 128u;
    c.V0 = a.ReadU32(c.A0);
    c.V1 = a.ReadU32((uint)(c.A0 + 8));
    c.A1 = a.ReadU32((uint)(c.A0 + 8));
    c.V0 = c.V0 - c.V1;
    a.WriteU32(c.A0, c.V0);
    if ((int)c.A1 <= 0)
    goto uCase0ClearNegate;
    c.S0 = 3u;
    goto uYSwap;
    uCase0ClearNegate:
    c.S0 = 2u;
    c.V0 = 0u - c.A1;
    a.WriteU32((uint)(c.A0 + 8), c.V0);
    goto uYSwap;
    uCase1:
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.S3 = 0x80040000u;
    c.S3 = c.S3 - 14404u;
    c.A1 = a.ReadU16((uint)(c.V0 + 6));
    c.A0 = (uint)(short)a.ReadU16((uint)(c.V0 + 2));
    c.A1 = c.A1 - 3u;
    a.WriteU16((uint)(c.V0 + 6), (ushort)(c.A1));
    c.A1 = c.A1 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x80198B70u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    c.A2 = c.SP + 16u;
    if (c.V0 == 0u)
    goto uCase1Clear;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.S1 = a.ReadU16((uint)(c.SP + 16));
    c.V1 = a.ReadU16((uint)(c.SP + 48));
    c.A1 = a.ReadU16((uint)(c.V0 + 6));
    c.A0 = (uint)(short)a.ReadU16((uint)(c.V0 + 2));
    c.A1 = c.A1 + c.V1;
    a.WriteU16((uint)(c.V0 + 6), (ushort)(c.A1));
    c.A1 = c.A1 + 4u;
    c.A1 = c.A1 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x80198BBCu;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    c.V0 = c.V0 & 2u;
    if (c.V0 != 0u)
    goto uCase1Hit;
    c.V0 = c.S1 & 0x8000u;
    goto uFlags;
    uCase1Hit:
    c.V0 = c.S1 & 0x8000u;
    c.V1 = 0x80070000u;
    c.V1 = a.ReadU32((uint)(c.V1 - 15432));
    c.V0 = a.ReadU32((uint)(c.V1 + 8));
    c.S2 = 64u;
    if ((int)c.V0 <= 0)
    goto uCase1Negate;
    c.S0 = 2u;
    goto uYSwap;
    uCase1Negate:
    c.S0 = 3u;
    c.V0 = 0u - c.V0;
    a.WriteU32((uint)(c.V1 + 8), c.V0);
    // This shared tail copies +8, which is non-negative on every path that reaches it, into +12
    // and clears +8.
    uYSwap:
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.V1 = a.ReadU32((uint)(c.V0 + 8));
    a.WriteU32((uint)(c.V0 + 8), 0u);
    a.WriteU32((uint)(c.V0 + 12), c.V1);
    goto uDone;
    uCase1Clear:
    c.A0 = 0x80070000u;
    c.A0 = a.ReadU32((uint)(c.A0 - 15432));
    c.S2 = 128u;
    c.V0 = a.ReadU32(c.A0);
    c.V1 = a.ReadU32((uint)(c.A0 + 8));
    c.A1 = a.ReadU32((uint)(c.A0 + 8));
    c.V0 = c.V0 - c.V1;
    a.WriteU32(c.A0, c.V0);
    if ((int)c.A1 <= 0)
    goto uCase1ClearNegate;
    c.S0 = 3u;
    goto uYBounce;
    uCase1ClearNegate:
    c.S0 = 2u;
    c.V0 = 0u - c.A1;
    a.WriteU32((uint)(c.A0 + 8), c.V0);
    // This shared tail clears +8 and stores the negation of its non-negative value in +12.
    // Entering at the store label skips the reload because V0 and V1 already hold the word and the
    // entity pointer.
    uYBounce:
    c.V1 = 0x80070000u;
    c.V1 = a.ReadU32((uint)(c.V1 - 15432));
    c.V0 = a.ReadU32((uint)(c.V1 + 8));
    uYBounceStore:
    a.WriteU32((uint)(c.V1 + 8), 0u);
    c.V0 = 0u - c.V0;
    a.WriteU32((uint)(c.V1 + 12), c.V0);
    goto uDone;
    uCase2:
    c.V0 = 3u;
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.S3 = 0x80040000u;
    c.S3 = c.S3 - 14404u;
    c.A0 = a.ReadU16((uint)(c.V0 + 2));
    c.A1 = (uint)(short)a.ReadU16((uint)(c.V0 + 6));
    c.A0 = c.A0 + 3u;
    a.WriteU16((uint)(c.V0 + 2), (ushort)(c.A0));
    c.A0 = c.A0 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x80198CB0u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    c.A2 = c.SP + 16u;
    if (c.V0 == 0u)
    goto uCase2Clear;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    // Direction 2 adds the halfword at SP+36 and probes 4 below the stored +2; direction 3 adds
    // SP+44 and probes 4 above.
    c.S1 = a.ReadU16((uint)(c.SP + 16));
    c.V1 = a.ReadU16((uint)(c.SP + 36));
    c.A0 = a.ReadU16((uint)(c.V0 + 2));
    c.A1 = (uint)(short)a.ReadU16((uint)(c.V0 + 6));
    c.A0 = c.A0 + c.V1;
    a.WriteU16((uint)(c.V0 + 2), (ushort)(c.A0));
    c.A0 = c.A0 - 4u;
    c.A0 = c.A0 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x80198CFCu;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    c.V0 = c.V0 & 1u;
    if (c.V0 != 0u)
    goto uCase2Hit;
    c.V0 = c.S1 & 0x8000u;
    goto uFlags;
    uCase2Hit:
    c.V0 = c.S1 & 0x8000u;
    c.V1 = 0x80070000u;
    c.V1 = a.ReadU32((uint)(c.V1 - 15432));
    c.V0 = a.ReadU32((uint)(c.V1 + 12));
    c.S2 = 64u;
    if ((int)c.V0 <= 0)
    goto uCase2Negate;
    c.S0 = 0u;
    goto uXBounceStore;
    uCase2Negate:
    c.S0 = 1u;
    c.V0 = 0u - c.V0;
    a.WriteU32((uint)(c.V1 + 12), c.V0);
    goto uXBounce;
    uCase2Clear:
    c.A0 = 0x80070000u;
    c.A0 = a.ReadU32((uint)(c.A0 - 15432));
    c.S2 = 128u;
    c.V0 = a.ReadU32((uint)(c.A0 + 4));
    c.V1 = a.ReadU32((uint)(c.A0 + 12));
    c.A1 = a.ReadU32((uint)(c.A0 + 12));
    c.V0 = c.V0 - c.V1;
    a.WriteU32((uint)(c.A0 + 4), c.V0);
    if ((int)c.A1 <= 0)
    goto uCase2ClearNegate;
    c.S0 = 1u;
    goto uXSwap;
    uCase2ClearNegate:
    c.S0 = 0u;
    c.V0 = 0u - c.A1;
    a.WriteU32((uint)(c.A0 + 12), c.V0);
    goto uXSwap;
    uCase3:
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.S3 = 0x80040000u;
    c.S3 = c.S3 - 14404u;
    c.A0 = a.ReadU16((uint)(c.V0 + 2));
    c.A1 = (uint)(short)a.ReadU16((uint)(c.V0 + 6));
    c.A0 = c.A0 - 3u;
    a.WriteU16((uint)(c.V0 + 2), (ushort)(c.A0));
    c.A0 = c.A0 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x80198DB8u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    c.A2 = c.SP + 16u;
    if (c.V0 == 0u)
    goto uCase3Clear;
    c.A3 = 0u;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.S1 = a.ReadU16((uint)(c.SP + 16));
    c.V1 = a.ReadU16((uint)(c.SP + 44));
    c.A0 = a.ReadU16((uint)(c.V0 + 2));
    c.A1 = (uint)(short)a.ReadU16((uint)(c.V0 + 6));
    c.A0 = c.A0 + c.V1;
    a.WriteU16((uint)(c.V0 + 2), (ushort)(c.A0));
    c.A0 = c.A0 + 4u;
    c.A0 = c.A0 << 16;
    c.V0 = a.ReadU32(c.S3);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x80198E04u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, c.V0 );
    c.V0 = a.ReadU32((uint)(c.SP + 16));
    c.V0 = c.V0 & 1u;
    if (c.V0 != 0u)
    goto uCase3Hit;
    c.V0 = c.S1 & 0x8000u;
    goto uFlags;
    uCase3Hit:
    c.V0 = c.S1 & 0x8000u;
    c.V1 = 0x80070000u;
    c.V1 = a.ReadU32((uint)(c.V1 - 15432));
    c.V0 = a.ReadU32((uint)(c.V1 + 12));
    c.S2 = 64u;
    if ((int)c.V0 <= 0)
    goto uCase3Negate;
    c.S0 = 0u;
    goto uXSwap;
    uCase3Negate:
    c.S0 = 1u;
    c.V0 = 0u - c.V0;
    a.WriteU32((uint)(c.V1 + 12), c.V0);
    // This shared tail moves the non-negative word at +12 into +8 and clears +12.
    uXSwap:
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU32((uint)(c.V0 - 15432));
    c.V1 = a.ReadU32((uint)(c.V0 + 12));
    a.WriteU32((uint)(c.V0 + 12), 0u);
    a.WriteU32((uint)(c.V0 + 8), c.V1);
    goto uDone;
    uCase3Clear:
    c.A0 = 0x80070000u;
    c.A0 = a.ReadU32((uint)(c.A0 - 15432));
    c.S2 = 128u;
    c.V0 = a.ReadU32((uint)(c.A0 + 4));
    c.V1 = a.ReadU32((uint)(c.A0 + 12));
    c.A1 = a.ReadU32((uint)(c.A0 + 12));
    c.V0 = c.V0 - c.V1;
    a.WriteU32((uint)(c.A0 + 4), c.V0);
    if ((int)c.A1 <= 0)
    goto uCase3ClearNegate;
    c.S0 = 1u;
    goto uXBounce;
    uCase3ClearNegate:
    c.S0 = 0u;
    c.V0 = 0u - c.A1;
    a.WriteU32((uint)(c.A0 + 12), c.V0);
    // This shared tail clears +12 and stores the negation of its non-negative value in +8.
    uXBounce:
    c.V1 = 0x80070000u;
    c.V1 = a.ReadU32((uint)(c.V1 - 15432));
    c.V0 = a.ReadU32((uint)(c.V1 + 12));
    uXBounceStore:
    a.WriteU32((uint)(c.V1 + 12), 0u);
    c.V0 = 0u - c.V0;
    a.WriteU32((uint)(c.V1 + 8), c.V0);
    uDone:
    c.V0 = c.S1 & 0x8000u;
    uFlags:
    if (c.V0 != 0u)
    c.S4 = 4u;
    c.V0 = c.S1 & 0x1000u;
    if (c.V0 != 0u)
    c.S4 = 8u;
    c.V0 = c.S1 & 0x2000u;
    if (c.V0 != 0u)
    c.S4 = 12u;
    c.V0 = c.S1 & 0x800u;
    if (c.V0 != 0u)
    c.S5 = 32u;
    c.V0 = c.S1 & 0x4000u;
    if (c.V0 != 0u)
    c.S5 = 16u;
    // The sum is at most 3+128+12+32 = 175, so masking to a byte never truncates it.
    c.V0 = c.S0 + c.S2;
    c.V0 = c.S4 + c.V0;
    c.S0 = c.S5 + c.V0;
    c.V0 = c.S0 & 0xFFu;
    c.RA = a.ReadU32((uint)(c.SP + 80));
    c.S5 = a.ReadU32((uint)(c.SP + 76));
    c.S4 = a.ReadU32((uint)(c.SP + 72));
    c.S3 = a.ReadU32((uint)(c.SP + 68));
    c.S2 = a.ReadU32((uint)(c.SP + 64));
    c.S1 = a.ReadU32((uint)(c.SP + 60));
    c.S0 = a.ReadU32((uint)(c.SP + 56));
    c.SP = (uint)(c.SP + 88);
    return;
    }
    
    /// <summary>
    /// This handles the entity in A0. When its halfword at +44 is zero it runs setup; otherwise it
    /// updates the entity and destroys it once the counter at +82 reaches 37.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_cen(CpuContext c, IMemory m)
    {
    PSMemory a = (PSMemory)m;
    c.SP -= 24;
    a.WriteU32((uint)(c.SP + 16), c.S0)
    ;c.S0 = c.A0;
    a.WriteU32((uint)(c.SP + 20), c.RA)
    ;c.V0 = a.ReadU16((uint)(c.S0 + 44));
    if (c.V0 == 0u)
    goto u80057288;
    c.V0 = a.ReadU16((uint)(c.S0 + 82));
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S0 + 82), (ushort)(c.V0));
    // +4 drops by 16384 on every update. Both branches store it, and only even counter values also
    // increment +86, so +86 advances every second call. Example: +82 going 1→2 bumps +86, while
    // 2→3 does not.
    c.V0 = a.ReadU32((uint)(c.S0 + 4));
    c.V1 = a.ReadU16((uint)(c.S0 + 82));
    c.V0 = c.V0 - 16384u;
    c.V1 = c.V1 & 1u;
    if (c.V1 != 0u)
    goto u800572C8;
    a.WriteU32((uint)(c.S0 + 4), c.V0);
    c.V0 = a.ReadU16((uint)(c.S0 + 86));
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S0 + 86), (ushort)(c.V0));
    goto u800572BC;
    u800572C8:
    a.WriteU32((uint)(c.S0 + 4), c.V0);
    u800572BC:
    c.V0 = (uint)(short)a.ReadU16((uint)(c.S0 + 82));
    c.V0 = ((int)c.V0 < (int)37u) ? 1u : 0u;
    if (c.V0 != 0u)
    goto u800572F4;
    c.A0 = c.S0;
    c.RA = 0x80199018u;
    DestroyEntity_cen(c, m);
    goto u800572F4;
    u80057288:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x41Cu;
    c.RA = 0x80198F5Cu;
    InitializeEntity_cen(c, m);
    // Setup writes 0x8170 to +22, 5 to +84, 1 to +86 and 48 to byte +24. If any of bits 4–7 of +48
    // are set, +22 becomes 0x8195 and +24 becomes 16.
    c.V0 = 0x8170u;
    a.WriteU16((uint)(c.S0 + 22), (ushort)(c.V0));
    c.V0 = 5u;
    a.WriteU16((uint)(c.S0 + 84), (ushort)(c.V0));
    c.V0 = 1u;
    a.WriteU16((uint)(c.S0 + 86), (ushort)(c.V0));
    c.V0 = a.ReadU16((uint)(c.S0 + 48));
    c.V1 = 48u;
    c.V0 = c.V0 & 0xF0u;
    a.WriteU8((uint)(c.S0 + 24), (byte)(c.V1));
    if (c.V0 == 0u)
    goto u800572CC;
    c.V0 = 0x8195u;
    a.WriteU16((uint)(c.S0 + 22), (ushort)(c.V0));
    c.V0 = 16u;
    a.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
    u800572CC:
    c.V0 = a.ReadU16((uint)(c.S0 + 48));
    c.V0 = c.V0 & 0xFF00u;
    c.V1 = c.V0;
    c.V0 = c.V0 >> 8;
    if (c.V1 == 0u)
    goto u8005730C;
    a.WriteU16((uint)(c.S0 + 36), (ushort)(c.V0));
    u8005730C:
    c.V0 = a.ReadU16((uint)(c.S0 + 36));
    c.V0 = c.V0 + 8u;
    a.WriteU16((uint)(c.S0 + 36), (ushort)(c.V0));
    u800572F4:
    c.RA = a.ReadU32((uint)(c.SP + 20));
    c.S0 = a.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 24);
    return;
    }
    
    /// <summary>
    /// This uses the same +44 gate. The update path calls MoveEntity_cen, then the routine at
    /// 0x80194394 with A0 = 0x80181174 and A1 = the entity, and destroys the entity when V0 comes
    /// back 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_cen(CpuContext c, IMemory m)
    {
    PSMemory a = (PSMemory)m;
    c.SP -= 24;
    a.WriteU32((uint)(c.SP + 16), c.S0)
    ;c.S0 = c.A0;
    a.WriteU32((uint)(c.SP + 20), c.RA)
    ;c.V0 = a.ReadU16((uint)(c.S0 + 44));
    if (c.V0 == 0u)
    goto u800579AC;
    c.RA = 0x801990C4u;
    MoveEntity_cen(c, m);
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x1174u;
    c.A1 = c.S0;
    c.RA = 0x801990D4u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call( c, m, 0x80194394u );
    if (c.V0 != 0u)
    goto u800579B4;
    c.A0 = c.S0;
    c.RA = 0x801990E4u;
    DestroyEntity_cen(c, m);
    goto u800579B4;
    u800579AC:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x41Cu;
    c.RA = 0x8019905Cu;
    InitializeEntity_cen(c, m);
    // Setup stores 0xF0 at byte +108, 0x1A0 in both +26 and +28, 8 at +84 and 1 at +86, and adds
    // 16 to +36.
    c.V0 = 0xF0u;
    a.WriteU8((uint)(c.S0 + 108), (byte)(c.V0));
    c.V0 = 0x1A0u;
    a.WriteU16((uint)(c.S0 + 26), (ushort)(c.V0));
    a.WriteU16((uint)(c.S0 + 28), (ushort)(c.V0));
    c.V0 = 8u;
    a.WriteU16((uint)(c.S0 + 84), (ushort)(c.V0));
    c.V0 = 1u;
    a.WriteU16((uint)(c.S0 + 86), (ushort)(c.V0));
    c.V0 = a.ReadU16((uint)(c.S0 + 36));
    // A nonzero +48 is copied into +22; zero leaves 0x8160. The +36 sum is computed before the
    // branch and stored on both sides.
    c.V1 = a.ReadU16((uint)(c.S0 + 48));
    c.V0 = c.V0 + 16u;
    if (c.V1 == 0u)
    goto u8005797C;
    a.WriteU16((uint)(c.S0 + 36), (ushort)(c.V0));
    c.V0 = a.ReadU16((uint)(c.S0 + 48));
    a.WriteU16((uint)(c.S0 + 22), (ushort)(c.V0));
    goto u80057988;
    u8005797C:
    a.WriteU16((uint)(c.S0 + 36), (ushort)(c.V0));
    c.V0 = 0x8160u;
    a.WriteU16((uint)(c.S0 + 22), (ushort)(c.V0));
    u80057988:
    c.V0 = a.ReadU16((uint)(c.S0 + 44));
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S0 + 44), (ushort)(c.V0));
    u800579B4:
    c.RA = a.ReadU32((uint)(c.SP + 20));
    c.S0 = a.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 24);
    return;
    }
    
    /// <summary>
    /// A0 is an id, A1 the source entity and A2 the destination. The destination goes through
    /// DestroyEntity_cen first, so every field below is written after that call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_cen(CpuContext c, IMemory m)
    {
    PSMemory a = (PSMemory)m;
    c.SP -= 32;
    a.WriteU32((uint)(c.SP + 24), c.S2)
    ;c.S2 = c.A1;
    a.WriteU32((uint)(c.SP + 20), c.S1)
    ;c.S1 = c.A2;
    a.WriteU32((uint)(c.SP + 16), c.S0)
    ;c.S0 = c.A0;
    a.WriteU32((uint)(c.SP + 28), c.RA)
    ;c.A0 = c.S1;
    c.RA = 0x80199120u;
    DestroyEntity_cen(c, m);
    a.WriteU16((uint)(c.S1 + 38), (ushort)(c.S0));
    // Only the low 16 bits of the id are kept, for +38 and for the four-byte table at 0x80180390;
    // id 5 reads 0x801803A4 into +40.
    c.S0 = c.S0 & 0xFFFFu;
    c.S0 = c.S0 << 2;
    c.At = 0x80180000u;
    c.At = c.At + c.S0;
    c.V0 = a.ReadU32((uint)(c.At + 912));
    a.WriteU32((uint)(c.S1 + 40), c.V0);
    // The halfwords +2, +6, +90, +36 and +84 are copied unchanged, and +52 gets the constant
    // 0xCD002000.
    c.V0 = a.ReadU16((uint)(c.S2 + 2));
    a.WriteU16((uint)(c.S1 + 2), (ushort)(c.V0));
    c.V0 = a.ReadU16((uint)(c.S2 + 6));
    a.WriteU16((uint)(c.S1 + 6), (ushort)(c.V0));
    c.V0 = a.ReadU16((uint)(c.S2 + 90));
    a.WriteU16((uint)(c.S1 + 90), (ushort)(c.V0));
    c.V0 = a.ReadU16((uint)(c.S2 + 36));
    c.V1 = 0xCD000000u;
    a.WriteU16((uint)(c.S1 + 36), (ushort)(c.V0));
    c.V0 = a.ReadU16((uint)(c.S2 + 84));
    c.V1 = c.V1 | 0x2000u;
    a.WriteU32((uint)(c.S1 + 52), c.V1);
    a.WriteU16((uint)(c.S1 + 84), (ushort)(c.V0));
    c.V1 = a.ReadU16((uint)(c.S2 + 22));
    // If bit 15 of the source's +22 is set, the destination's +22 comes from the source's +106;
    // otherwise the source's +22 is copied.
    c.V0 = c.V1 & 0x8000u;
    if (c.V0 == 0u)
    goto u80057B0C;
    c.V0 = a.ReadU16((uint)(c.S2 + 106));
    a.WriteU16((uint)(c.S1 + 22), (ushort)(c.V0));
    goto u80057B10;
    u80057B0C:
    a.WriteU16((uint)(c.S1 + 22), (ushort)(c.V1));
    u80057B10:
    c.RA = a.ReadU32((uint)(c.SP + 28));
    c.S2 = a.ReadU32((uint)(c.SP + 24));
    c.S1 = a.ReadU32((uint)(c.SP + 20));
    c.S0 = a.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 32);
    return;
    }
    
    /// <summary>
    /// This makes six allocation attempts. Each success is built from the entity at 0x8006C3B8 by
    /// CreateEntityFromEntity_cen with A0 = 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeExplosions_cen(CpuContext c, IMemory m)
    {
    PSMemory a = (PSMemory)m;
    c.SP -= 48;
    a.WriteU32((uint)(c.SP + 40), c.RA)
    ;a.WriteU32((uint)(c.SP + 36), c.S5)
    ;a.WriteU32((uint)(c.SP + 32), c.S4)
    ;a.WriteU32((uint)(c.SP + 28), c.S3)
    ;a.WriteU32((uint)(c.SP + 24), c.S2)
    ;a.WriteU32((uint)(c.SP + 20), c.S1)
    ;a.WriteU32((uint)(c.SP + 16), c.S0)
    ;c.RA = 0x801991E4u;
    // Both random draws happen once, before the loop, so every entity shares them. S4 is 0–3, and
    // S3 = (nibble << 8) - 2048 ranges from -2048 to 1792 in steps of 256. Example: nibble 3 gives
    // -1280, stored as 0xFB00.
    Random_cen(c, m);
    c.S4 = c.V0 & 3u;
    c.RA = 0x801991ECu;
    Random_cen(c, m);
    c.V0 = c.V0 & 0xFu;
    c.V0 = c.V0 << 8;
    c.S3 = c.V0 - 2048u;
    c.S1 = 0u;
    // AllocEntity_cen gets A0 = 0x8007D858 and A1 = 0x8007EFD8 on each attempt. A0 is reset to S2
    // before looping because the body sets it to 2.
    c.S2 = 0x80080000u;
    c.S2 = c.S2 - 10152u;
    c.S5 = 6u;
    c.A0 = c.S2;
    u80057C10:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A1 = c.S2 + 6016u;
    c.RA = 0x80199214u;
    AllocEntity_cen(c, m);
    c.S0 = c.V0;
    c.A0 = 2u;
    // When V0 is 0, setup is skipped but the attempt still counts toward the six, so fewer
    // entities can result.
    if (c.S0 == 0u)
    goto u80057C00;
    c.A1 = 0x80070000u;
    c.A1 = a.ReadU32((uint)(c.A1 - 15432));
    c.A2 = c.S0;
    c.RA = 0x80199230u;
    CreateEntityFromEntity_cen(c, m);
    // Byte +133 gets 6 minus the attempt index, so the attempts store 6 down to 1 even when some
    // are skipped.
    c.V0 = c.S5 - c.S1;
    a.WriteU8((uint)(c.S0 + 133), (byte)(c.V0));
    a.WriteU16((uint)(c.S0 + 128), (ushort)(c.S3));
    a.WriteU8((uint)(c.S0 + 132), (byte)(c.S4));
    u80057C00:
    c.S1 = c.S1 + 1u;
    c.V0 = ((int)c.S1 < (int)6u) ? 1u : 0u;
    if (c.V0 == 0u)
    goto u80057C44;
    c.A0 = c.S2;
    goto u80057C10;
    u80057C44:
    c.A0 = c.S2;
    c.RA = a.ReadU32((uint)(c.SP + 40));
    c.S5 = a.ReadU32((uint)(c.SP + 36));
    c.S4 = a.ReadU32((uint)(c.SP + 32));
    c.S3 = a.ReadU32((uint)(c.SP + 28));
    c.S2 = a.ReadU32((uint)(c.SP + 24));
    c.S1 = a.ReadU32((uint)(c.SP + 20));
    c.S0 = a.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 48);
    return;
    }
    
}
