/*
 * Per-frame update routines for entities. Each takes an entity address in A0, keeps it in a saved
 * register and branches on the step halfword at +44 or on a flag bit. func_801D1FE0 gets a record
 * index through a dispatched call, keeps the record's address at +124 and works through setup and
 * two later steps, destroying the entity when TE1_AnimateEntity returns zero. func_801D22C4 either
 * breaks into up to nine children or runs setup, sine-driven motion or a counter driven by bits of
 * a halfword at a fixed address. TE1_EntityWingedGuardParts offsets itself from a table indexed by
 * +48 and sometimes spawns a child; TE1_EntityWingedGuardSpawner counts down +128 and spawns a
 * child inside a table-given range, while TE1_StepTowards moves one halfword toward a target.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_te1 {
/// <summary>
/// The halfword at +44 selects the step. Step 0 sets up and then runs straight on into step 1;
/// steps 1, 2 and 3 change the record whose address is stored at +124. Every path that does not
/// destroy the entity ends at the TE1_AnimateEntity call at L8.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D1FE0(CpuContext c, IMemory m) {
PSMemory mm = (PSMemory)m;
    // S0 and RA are saved in a 24-byte frame because the calls below overwrite both; the exit
    // restores them.
    c.SP = c.SP - 24u;
    mm.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mm.WriteU32(c.SP + 20u, c.RA);
    c.V1 = mm.ReadU16(c.S0 + 44u);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
    } else {
        // +44 is read unsigned, so a value below 2 that is not 1 can only be 0; the nonzero test
        // never jumps, and step 0 reaches the setup below.
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L8;
            }
        } else {
            // Step 2 goes to L4. Step 3 goes to L6 carrying 8 in V0, which is written to the
            // record's +50. Any other step goes straight to the animate call.
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto L4;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.V0 = 8u;
                goto L6;
            }
            c.V0 = 8u;
            goto L8;
        }
        // Clamps the signed halfword at +2 into -96..352 before setup: 400 is rewritten as 352 and
        // -120 as -96, while in-range values are left alone.
        c.V1 = (uint)((short)mm.ReadU16(c.S0 + 2u));
        c.V0 = (int)c.V1 < 353 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = (int)c.V1 < -96 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < -96 ? 1u : 0u;
            c.V0 = 352u;
            mm.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = (int)c.V1 < -96 ? 1u : 0u;
        }
        if (c.V0 == 0) {
            c.V0 = 4294967200u;
        } else {
            c.V0 = 4294967200u;
            mm.WriteU16(c.S0 + 2u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2840u;
        c.RA = 2149392496u;
        TE1_InitializeEntity(c, m);
        // A function pointer read from a fixed address is called with A0=2 and A1=1. Its result is
        // sign-extended from 16 bits, and -1 sends the entity straight to TE1_DestroyEntity at L9.
        c.A0 = 2u;
        c.V0 = 4294967288u;
        mm.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = 1u;
        mm.WriteU8(c.S0 + 71u, (byte)c.V0);
        c.V0 = 2147745792u;
        c.V0 = mm.ReadU32(c.V0 - 14668u);
        c.A1 = 1u;
        c.RA = 2149392536u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L9;
        }
        // Multiplies the index by 52 using shifts and adds: 3 becomes 6, 9, 36, 39 and then 156.
        // That product plus a base addresses the record; the index is stored at +100 and the
        // address at +124 for later steps.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 27292u;
        c.A1 = c.V0 + c.V1;
        c.V0 = mm.ReadU32(c.S0 + 52u);
        mm.WriteU32(c.S0 + 100u, c.A0);
        c.A0 = mm.ReadU16(c.S0 + 20u);
        c.V1 = 8388608u;
        mm.WriteU32(c.S0 + 124u, c.A1);
        // Sets bit 23 (8388608) of the +52 flags word; the store appears on both paths so it
        // happens whichever way facing goes.
        c.V0 = c.V0 | c.V1;
        // The record's halfwords +8 and +20 start 32 units from +2: a nonzero facing at +20 adds
        // 32, and zero subtracts 32.
        if (c.A0 == 0) {
            mm.WriteU32(c.S0 + 52u, c.V0);
        } else {
            mm.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = mm.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 32u;
            goto L0;
        }
        c.V0 = mm.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 32u;
        L0: ;
        mm.WriteU16(c.A1 + 20u, (ushort)c.V0);
        mm.WriteU16(c.A1 + 8u, (ushort)c.V0);
        // Fills the record: bytes 104, 104 and 112 at +4..+6 and again at +16..+18, the entity's
        // +6 minus 9 into +10 and +22, 10 into +50, and +38 copied from the entity's +36. Sound
        // 1658 then plays.
        c.A0 = 1658u;
        c.V1 = mm.ReadU16(c.S0 + 6u);
        c.V0 = 104u;
        mm.WriteU8(c.A1 + 16u, (byte)c.V0);
        mm.WriteU8(c.A1 + 4u, (byte)c.V0);
        mm.WriteU8(c.A1 + 17u, (byte)c.V0);
        mm.WriteU8(c.A1 + 5u, (byte)c.V0);
        c.V0 = 112u;
        mm.WriteU8(c.A1 + 18u, (byte)c.V0);
        mm.WriteU8(c.A1 + 6u, (byte)c.V0);
        c.V1 = c.V1 - 9u;
        mm.WriteU16(c.A1 + 22u, (ushort)c.V1);
        mm.WriteU16(c.A1 + 10u, (ushort)c.V1);
        c.V1 = mm.ReadU16(c.S0 + 36u);
        c.V0 = 10u;
        mm.WriteU16(c.A1 + 50u, (ushort)c.V0);
        mm.WriteU16(c.A1 + 38u, (ushort)c.V1);
        c.RA = 2149392720u;
        TE1_PlaySfxPositional(c, m);
    }
    // Step 1, also reached right after setup, picks an end value for the record's +20. With
    // nonzero facing it is the signed halfword at a fixed address if the record's +8 lies below
    // it, else 256. With zero facing it is that halfword if it lies below +8, else 0.
    c.A1 = mm.ReadU32(c.S0 + 124u);
    c.V0 = mm.ReadU16(c.S0 + 20u);
    c.V1 = 2147942400u;
    c.V1 = (uint)((short)mm.ReadU16(c.V1 + 11914u));
    if (c.V0 != 0) {
        c.V0 = (uint)((short)mm.ReadU16(c.A1 + 8u));
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 256u;
            goto L1;
        }
        c.V0 = 256u;
        mm.WriteU16(c.A1 + 20u, (ushort)c.V0);
        goto L3;
    }
    c.V0 = (uint)((short)mm.ReadU16(c.A1 + 8u));
    c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
    if (c.V0 == 0) {
        goto L2;
    }
    L1: ;
    mm.WriteU16(c.A1 + 20u, (ushort)c.V1);
    goto L3;
    L2: ;
    mm.WriteU16(c.A1 + 20u, (ushort)0);
    L3: ;
    c.V1 = (uint)((short)mm.ReadU16(c.A1 + 20u));
    c.A0 = (uint)((short)mm.ReadU16(c.A1 + 8u));
    c.V0 = 4u;
    mm.WriteU16(c.S0 + 60u, (ushort)c.V0);
    // Half the distance between the record's +20 and +8 goes to byte +70, truncated toward zero by
    // adding the sign bit before the arithmetic shift; 256 and 200 give 56, then 28.
    c.V1 = c.V1 - c.A0;
    if ((int)c.V1 < 0) {
        c.V1 = 0u - c.V1;
    }
    c.V0 = c.V1 >> 31;
    c.V0 = c.V1 + c.V0;
    c.V0 = (uint)((int)c.V0 >> 1);
    mm.WriteU8(c.S0 + 70u, (byte)c.V0);
    // +44 is re-read and advanced by one, and +16 gets -(+70) - 32, so 28 yields -60; +60 was set
    // to 4 just above.
    c.V0 = mm.ReadU16(c.S0 + 44u);
    c.V1 = mm.ReadU8(c.S0 + 70u);
    c.V0 = c.V0 + 1u;
    c.V1 = 0u - c.V1;
    c.V1 = c.V1 - 32u;
    mm.WriteU16(c.S0 + 44u, (ushort)c.V0);
    mm.WriteU16(c.S0 + 16u, (ushort)c.V1);
    goto L8;
    // Step 2 advances +44 and writes 2 to the record's +50. If +68 is nonzero it only clears +60
    // through L7. Otherwise it sets +60 to 9 and recomputes +70 and +16 as step 1 does, with the
    // end value fixed at 256 or 0 by facing.
    L4: ;
    c.V0 = mm.ReadU16(c.S0 + 44u);
    c.A1 = mm.ReadU32(c.S0 + 124u);
    c.V0 = c.V0 + 1u;
    mm.WriteU16(c.S0 + 44u, (ushort)c.V0);
    c.V0 = 2u;
    mm.WriteU16(c.A1 + 50u, (ushort)c.V0);
    c.V0 = mm.ReadU16(c.S0 + 68u);
    if (c.V0 != 0) {
        c.V0 = 9u;
        goto L7;
    }
    c.V0 = 9u;
    c.V1 = mm.ReadU16(c.S0 + 20u);
    if (c.V1 == 0) {
        mm.WriteU16(c.S0 + 60u, (ushort)c.V0);
    } else {
        mm.WriteU16(c.S0 + 60u, (ushort)c.V0);
        c.V0 = 256u;
        mm.WriteU16(c.A1 + 20u, (ushort)c.V0);
        goto L5;
    }
    mm.WriteU16(c.A1 + 20u, (ushort)0);
    L5: ;
    c.V0 = (uint)((short)mm.ReadU16(c.A1 + 20u));
    c.V1 = (uint)((short)mm.ReadU16(c.A1 + 8u));
    c.V0 = c.V0 - c.V1;
    if ((int)c.V0 >= 0) {
        c.V1 = c.V0;
    } else {
        c.V1 = c.V0;
        c.V1 = 0u - c.V1;
    }
    c.V0 = c.V1 >> 31;
    c.V0 = c.V1 + c.V0;
    c.V0 = (uint)((int)c.V0 >> 1);
    mm.WriteU8(c.S0 + 70u, (byte)c.V0);
    c.V0 = mm.ReadU8(c.S0 + 70u);
    c.V0 = 0u - c.V0;
    c.V0 = c.V0 - 32u;
    mm.WriteU16(c.S0 + 16u, (ushort)c.V0);
    goto L8;
    // Step 3 writes 8 to the record's +50 and clears +60 without touching +44, so the same step
    // repeats on every call.
    L6: ;
    c.A1 = mm.ReadU32(c.S0 + 124u);
    mm.WriteU16(c.A1 + 50u, (ushort)c.V0);
    L7: ;
    mm.WriteU16(c.S0 + 60u, (ushort)0);
    // TE1_AnimateEntity receives a fixed address and the entity in A1. A zero result falls through
    // to TE1_DestroyEntity; a nonzero result skips it.
    L8: ;
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 10108u;
    c.A1 = c.S0;
    c.RA = 2149393056u;
    TE1_AnimateEntity(c, m);
    if (c.V0 != 0) {
        goto L10;
    }
    L9: ;
    c.A0 = c.S0;
    c.RA = 2149393072u;
    TE1_DestroyEntity(c, m);
    L10: ;
    c.RA = mm.ReadU32(c.SP + 20u);
    c.S0 = mm.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}
/// <summary>
/// When bit 8 (256) of the +52 flags is set, the entity replaces itself with children. Otherwise
/// +44 selects setup (0), motion (1) or a counter (255), and any other step returns at once.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D22C4(CpuContext c, IMemory m) {
PSMemory mm = (PSMemory)m;
    // S0–S3 and RA are saved in a 40-byte frame because the burst keeps its loop state in S2 and
    // S3 across calls.
    c.SP = c.SP - 40u;
    mm.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    mm.WriteU32(c.SP + 32u, c.RA);
    mm.WriteU32(c.SP + 28u, c.S3);
    mm.WriteU32(c.SP + 24u, c.S2);
    mm.WriteU32(c.SP + 16u, c.S0);
    c.V0 = mm.ReadU32(c.S1 + 52u);
    c.V0 = c.V0 & 256u;
    if (c.V0 == 0) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        // Plays sound 1581, then asks TE1_AllocEntity for a slot between S3 and S3+6016. On
        // success the slot is created from this entity with argument 2 and gets +48 = 2; on
        // failure it is skipped.
        c.A0 = 1581u;
        c.RA = 2149393148u;
        TE1_PlaySfxPositional(c, m);
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 11512u;
        c.A0 = c.S3;
        c.A1 = c.S3 + 6016u;
        c.RA = 2149393168u;
        TE1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149393196u;
            TE1_CreateEntityFromEntity(c, m);
            c.V0 = 2u;
            mm.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        c.A0 = c.S3;
        // Makes eight more attempts with S2 counting 0 to 7. Each success is created with argument
        // 57, copies the words +8 and +12 and the halfwords +20 and +36 from the parent, and
        // stores its S2 in +48. A failed attempt therefore leaves a gap in those numbers.
        while(true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016u;
            c.RA = 2149393216u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 57u;
            } else {
                c.A0 = 57u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149393240u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = mm.ReadU32(c.S1 + 8u);
                mm.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mm.ReadU32(c.S1 + 12u);
                mm.WriteU16(c.S0 + 48u, (ushort)c.S2);
                mm.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = mm.ReadU16(c.S1 + 20u);
                mm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S1 + 36u);
                mm.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            c.S2 = c.S2 + 1u;
            c.V0 = (int)c.S2 < 8 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        // The parent is destroyed only after every child has copied its fields.
        c.A0 = c.S1;
        c.RA = 2149393312u;
        TE1_DestroyEntity(c, m);
        goto L1;
    }
    // Step 1 falls past this block to the animate code, step 0 runs setup, 255 jumps to L0 and any
    // other value returns.
    c.V1 = mm.ReadU16(c.S1 + 44u);
    if (c.V1 == c.V0) {
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
    } else {
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L1;
            }
        } else {
            c.V0 = 255u;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        // Setup stores the inverted low bit of TE1_GetSideToPlayer as facing at +20 and sets +18
        // to 2. The word +8 becomes 65536 for nonzero facing and -65536 for zero.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2852u;
        c.RA = 2149393396u;
        TE1_InitializeEntity(c, m);
        c.V0 = 2u;
        mm.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.RA = 2149393408u;
        TE1_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        mm.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V0 = mm.ReadU16(c.S1 + 20u);
        if (c.V0 == 0) {
            c.V0 = 65536u;
        } else {
            c.V0 = 65536u;
            mm.WriteU32(c.S1 + 8u, c.V0);
            goto L1;
        }
        c.V0 = 4294901760u;
        mm.WriteU32(c.S1 + 8u, c.V0);
        goto L1;
    }
    // Step 1 animates and plays sound 1537 when the word at +80 equals 2. It then calls
    // func_801C3A98 before the sine update.
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 10172u;
    c.A1 = c.S1;
    c.RA = 2149393472u;
    TE1_AnimateEntity(c, m);
    c.V1 = mm.ReadU32(c.S1 + 80u);
    c.V0 = 2u;
    if (c.V1 == c.V0) {
        c.A0 = 1537u;
        c.RA = 2149393496u;
        TE1_PlaySfxPositional(c, m);
    }
    c.RA = 2149393504u;
    func_801C3A98(c, m);
    // rsin of the signed +30 is shifted left 14 and then arithmetically right 12, which keeps 18
    // bits with sign and multiplies by 4: 4096 becomes 16384 and -4096 becomes -16384. The result
    // goes to +12, and +30 advances by 16 per call.
    c.A0 = (uint)((short)mm.ReadU16(c.S1 + 30u));
    c.RA = 2149393516u;
    SoTN_main.rsin(c, m);
    c.V0 = c.V0 << 14;
    c.V1 = mm.ReadU16(c.S1 + 30u);
    c.V0 = (uint)((int)c.V0 >> 12);
    mm.WriteU32(c.S1 + 12u, c.V0);
    c.V1 = c.V1 + 16u;
    mm.WriteU16(c.S1 + 30u, (ushort)c.V1);
    goto L1;
    L0: ;
    // Step 255 prints the signed +86 with FntPrint, using a format string at a fixed address.
    c.A1 = (uint)((short)mm.ReadU16(c.S1 + 86u));
    c.A0 = 2149318656u;
    c.A0 = c.A0 - 5044u;
    c.RA = 2149393564u;
    SoTN_main.FntPrint(c, m);
    // Bit 128 of the halfword raises +86 by one only on the first call that sees it, with +48
    // marking that it was handled. While the bit stays set and marked, the routine returns here,
    // so the bit-32 check below is not reached on that call.
    c.V0 = 2148073472u;
    c.V0 = mm.ReadU16(c.V0 + 28488u);
    c.V0 = c.V0 & 128u;
    if (c.V0 != 0) {
        c.V0 = mm.ReadU16(c.S1 + 48u);
        if (c.V0 != 0) {
            goto L1;
        }
        c.V0 = mm.ReadU16(c.S1 + 86u);
        c.V1 = mm.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 | 1u;
        mm.WriteU16(c.S1 + 86u, (ushort)c.V0);
        mm.WriteU16(c.S1 + 48u, (ushort)c.V1);
    } else {
        mm.WriteU16(c.S1 + 48u, (ushort)0);
    }
    // Bit 32 lowers +86 by one on its first call, with +46 as the marker; a clear bit resets the
    // marker.
    c.V0 = 2148073472u;
    c.V0 = mm.ReadU16(c.V0 + 28488u);
    c.V0 = c.V0 & 32u;
    if (c.V0 != 0) {
        c.V0 = mm.ReadU16(c.S1 + 46u);
        if (c.V0 == 0) {
            c.V0 = mm.ReadU16(c.S1 + 86u);
            c.V1 = mm.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 | 1u;
            mm.WriteU16(c.S1 + 86u, (ushort)c.V0);
            mm.WriteU16(c.S1 + 46u, (ushort)c.V1);
        }
    } else {
        mm.WriteU16(c.S1 + 46u, (ushort)0);
    }
    L1: ;
    c.RA = mm.ReadU32(c.SP + 32u);
    c.S3 = mm.ReadU32(c.SP + 28u);
    c.S2 = mm.ReadU32(c.SP + 24u);
    c.S1 = mm.ReadU32(c.SP + 20u);
    c.S0 = mm.ReadU32(c.SP + 16u);
    c.SP = c.SP + 40u;
}
/// <summary>
/// Step 0 places the entity using an offset table indexed by +48. Step 1 moves it and occasionally
/// spawns a child. Other steps do nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE1_EntityWingedGuardParts(CpuContext c, IMemory m) {
PSMemory mm = (PSMemory)m;
    c.SP = c.SP - 32u;
    mm.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mm.WriteU32(c.SP + 24u, c.RA);
    mm.WriteU32(c.SP + 20u, c.S1);
    c.V1 = mm.ReadU16(c.S0 + 44u);
    if (c.V1 == 0) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            goto L2;
        }
        goto L1;
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2864u;
    c.RA = 2149393808u;
    TE1_InitializeEntity(c, m);
    // Sets bit 30 of the +52 flags and stores +48 + 5 in +86. Part 0 also sets bit 2 of byte +25.
    c.V0 = mm.ReadU32(c.S0 + 52u);
    c.V1 = 1073741824u;
    c.V0 = c.V0 | c.V1;
    mm.WriteU32(c.S0 + 52u, c.V0);
    c.V0 = mm.ReadU16(c.S0 + 48u);
    c.V1 = mm.ReadU16(c.S0 + 48u);
    c.V0 = c.V0 + 5u;
    if (c.V1 != 0) {
        mm.WriteU16(c.S0 + 86u, (ushort)c.V0);
    } else {
        mm.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = mm.ReadU8(c.S0 + 25u);
        c.V0 = c.V0 | 4u;
        mm.WriteU8(c.S0 + 25u, (byte)c.V0);
    }
    // +48 picks an 8-byte entry at base+10188, so part 2 reads 16 bytes in. The entry's first word
    // is added to the word at +8 when facing +20 is nonzero and subtracted when it is zero.
    c.V0 = mm.ReadU16(c.S0 + 20u);
    if (c.V0 != 0) {
        c.V0 = mm.ReadU16(c.S0 + 48u);
        c.V1 = mm.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 << 3;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = mm.ReadU32(c.At + 10188u);
        c.V1 = c.V1 + c.V0;
    } else {
        c.V0 = mm.ReadU16(c.S0 + 48u);
        c.V1 = mm.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 << 3;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = mm.ReadU32(c.At + 10188u);
        c.V1 = c.V1 - c.V0;
    }
    mm.WriteU32(c.S0 + 8u, c.V1);
    c.RA = 2149393948u;
    // +8 then gains 32768 if TE1_GetSideToPlayer's low bit is set and loses 32768 if not. The
    // entry's second word is added to +12.
    TE1_GetSideToPlayer(c, m);
    c.V0 = c.V0 & 1u;
    if (c.V0 == 0) {
        c.V1 = 32768u;
    } else {
        c.V1 = 32768u;
        c.V0 = mm.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 + c.V1;
        goto L0;
    }
    c.V0 = mm.ReadU32(c.S0 + 8u);
    c.V1 = 4294934528u;
    c.V0 = c.V0 + c.V1;
    L0: ;
    mm.WriteU32(c.S0 + 8u, c.V0);
    c.V0 = mm.ReadU16(c.S0 + 48u);
    c.V1 = mm.ReadU32(c.S0 + 12u);
    c.V0 = c.V0 << 3;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V0 = mm.ReadU32(c.At + 10192u);
    c.V1 = c.V1 + c.V0;
    mm.WriteU32(c.S0 + 12u, c.V1);
    goto L2;
    L1: ;
    // Step 1 calls func_801C3A98 and on every call advances +30 by 128 and the word at +12 by
    // 12288.
    c.RA = 2149394036u;
    func_801C3A98(c, m);
    c.V0 = mm.ReadU16(c.S0 + 30u);
    c.V1 = mm.ReadU32(c.S0 + 12u);
    c.V0 = c.V0 + 128u;
    c.V1 = c.V1 + 12288u;
    mm.WriteU16(c.S0 + 30u, (ushort)c.V0);
    mm.WriteU32(c.S0 + 12u, c.V1);
    c.RA = 2149394064u;
    Random_te1(c, m);
    // A child is spawned only when the low six bits of Random_te1's result are all zero. It is
    // created with argument 2 and +48 = 0, and a failed allocation just skips it.
    c.V0 = c.V0 & 63u;
    if (c.V0 == 0) {
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 11512u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149394092u;
        TE1_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149394116u;
            TE1_CreateEntityFromEntity(c, m);
            mm.WriteU16(c.S1 + 48u, (ushort)0);
        }
    }
    L2: ;
    c.RA = mm.ReadU32(c.SP + 24u);
    c.S1 = mm.ReadU32(c.SP + 20u);
    c.S0 = mm.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
/// <summary>
/// Setup on step 0 sets the countdown at +128 to 1, so the first spawn check happens in the same
/// call.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE1_EntityWingedGuardSpawner(CpuContext c, IMemory m) {
PSMemory mm = (PSMemory)m;
    c.SP = c.SP - 40u;
    mm.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    mm.WriteU32(c.SP + 36u, c.RA);
    mm.WriteU32(c.SP + 32u, c.S4);
    mm.WriteU32(c.SP + 28u, c.S3);
    mm.WriteU32(c.SP + 24u, c.S2);
    mm.WriteU32(c.SP + 16u, c.S0);
    c.V0 = mm.ReadU16(c.S1 + 44u);
    if (c.V0 == 0) {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2420u;
        c.RA = 2149394208u;
        TE1_InitializeEntity(c, m);
        c.V0 = 1u;
        mm.WriteU16(c.S1 + 128u, (ushort)c.V0);
    }
    // Decrements the 16-bit countdown and acts only when it reaches zero. The reload is
    // (Random_te1 & 47) + 192; since 47 keeps bits 0–3 and 5, the delay is 192–207 or 224–239
    // calls.
    c.V0 = mm.ReadU16(c.S1 + 128u);
    c.V0 = c.V0 - 1u;
    mm.WriteU16(c.S1 + 128u, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 == 0) {
        c.RA = 2149394252u;
        Random_te1(c, m);
        c.V0 = c.V0 & 47u;
        c.V0 = c.V0 + 192u;
        // S3 and S2 each add a signed halfword at S4 (offset 0 or +4) to a signed halfword at a
        // fixed address; these sums are the values range-checked and stored below.
        c.S4 = 2147942400u;
        c.S4 = c.S4 + 11070u;
        mm.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V1 = (uint)((short)mm.ReadU16(c.S4 + 4u));
        c.V0 = 2147942400u;
        c.V0 = (uint)((short)mm.ReadU16(c.V0 + 11918u));
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 11912u;
        c.S2 = c.V1 + c.V0;
        c.V1 = (uint)((short)mm.ReadU16(c.S4));
        c.V0 = 2147942400u;
        c.V0 = (uint)((short)mm.ReadU16(c.V0 + 11914u));
        // A nonzero +48 selects entry +48−1 of an 8-byte table of four signed halfwords. Spawning
        // goes ahead only when entry[0] ≤ S3 ≤ entry[1] and entry[2] ≤ S2 ≤ entry[3]. A zero +48
        // skips the check.
        c.A0 = mm.ReadU16(c.S1 + 48u);
        if (c.A0 == 0) {
            c.S3 = c.V1 + c.V0;
        } else {
            c.S3 = c.V1 + c.V0;
            c.V0 = c.A0 - 1u;
            c.V0 = c.V0 << 3;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 10252u;
            c.V1 = c.V0 + c.V1;
            c.V0 = (uint)((short)mm.ReadU16(c.V1));
            c.V0 = (int)c.S3 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L0;
            }
            c.V0 = (uint)((short)mm.ReadU16(c.V1 + 2u));
            c.V0 = (int)c.V0 < (int)c.S3 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L0;
            }
            c.V0 = (uint)((short)mm.ReadU16(c.V1 + 4u));
            c.V0 = (int)c.S2 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L0;
            }
            c.V0 = (uint)((short)mm.ReadU16(c.V1 + 6u));
            c.V0 = (int)c.V0 < (int)c.S2 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L0;
            }
        }
        // The allocation range is given by two offsets from the same base held in S0.
        c.A0 = c.S0 + 31584u;
        c.A1 = c.S0 + 32336u;
        c.RA = 2149394436u;
        TE1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 56u;
        } else {
            c.A0 = 56u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149394460u;
            TE1_CreateEntityFromEntity(c, m);
            // The child gets +36 = 176 and has +2 and +6 written relative to the S4 halfwords. +2
            // is then replaced by 288 or -32 according to one random bit, and +6 is shifted by
            // (Random_te1 & 127) - 64, which lies in -64..63.
            c.V0 = 176u;
            mm.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.S4);
            c.V0 = c.S3 - c.V0;
            mm.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.S4 + 4u);
            c.V0 = c.S2 - c.V0;
            mm.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.RA = 2149394504u;
            Random_te1(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.V0 = 288u;
            } else {
                c.V0 = 288u;
                c.V0 = 4294967264u;
            }
            mm.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.RA = 2149394528u;
            Random_te1(c, m);
            c.V0 = c.V0 & 127u;
            c.V1 = mm.ReadU16(c.S0 + 6u);
            c.S2 = c.V0 - 64u;
            c.V1 = c.V1 + c.S2;
            mm.WriteU16(c.S0 + 6u, (ushort)c.V1);
        }
    }
    L0: ;
    c.RA = mm.ReadU32(c.SP + 36u);
    c.S4 = mm.ReadU32(c.SP + 32u);
    c.S3 = mm.ReadU32(c.SP + 28u);
    c.S2 = mm.ReadU32(c.SP + 24u);
    c.S1 = mm.ReadU32(c.SP + 20u);
    c.S0 = mm.ReadU32(c.SP + 16u);
    c.SP = c.SP + 40u;
}
/// <summary>
/// Moves the signed halfword at A0 toward A1 by A2. If the distance is already below A2 it snaps to
/// A1 and returns 1 in V0; otherwise it steps and returns 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE1_StepTowards(CpuContext c, IMemory m) {
PSMemory mm = (PSMemory)m;
    c.V1 = (uint)((short)mm.ReadU16(c.A0));
    c.SP = c.SP - 16u;
    c.V0 = c.V1 - c.A1;
    if ((int)c.V0 < 0) {
        c.V0 = 0u - c.V0;
    }
    // For example, current 10, target 3 and step 4 give distance 7, which is not below 4, so 6 is
    // written and 0 returned. The next call sees distance 3 and snaps to 3, returning 1.
    c.V0 = (int)c.V0 < (int)c.A2 ? 1u : 0u;
    if (c.V0 == 0) {
        c.A3 = c.V1;
    } else {
        c.A3 = c.V1;
        mm.WriteU16(c.A0, (ushort)c.A1);
        c.V0 = 1u;
        goto L0;
    }
    c.V0 = (int)c.A1 < (int)c.V1 ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.A3 - c.A2;
    } else {
        c.V0 = c.A3 - c.A2;
        mm.WriteU16(c.A0, (ushort)c.V0);
    }
    // The value is re-read after the downward step, so the upward step fires only when it started
    // below the target. With A2 zero and equal values, neither branch writes and 0 is returned.
    c.V0 = (uint)((short)mm.ReadU16(c.A0));
    c.V1 = c.V0;
    c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 + c.A2;
    } else {
        c.V0 = c.V1 + c.A2;
        mm.WriteU16(c.A0, (ushort)c.V0);
    }
    c.V0 = 0u;
    L0: ;
    c.SP = c.SP + 16u;
}
}
