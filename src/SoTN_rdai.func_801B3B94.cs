/*
 * Runs step-driven update routines for entity records and builds entities from a 3×3 neighbourhood
 * of an index, all through CpuContext registers and PSMemory. Routines that take an entity receive
 * it in A0 and keep it in S0; its halfword at +44 is the current step and its halfword at +48
 * carries per-instance flag bits. The last two methods take an index instead, split it into a
 * column (index mod 80) and a row (index / 80), and scale each by 16 plus 8. Positions written to
 * records are offset by the halfwords at 0x8007308E and 0x80073092. Each method that calls out
 * saves S0, RA and any other saved registers it uses in a stack frame and restores them before
 * leaving.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled;
public static partial class SoTN_rdai {
    
    /// <summary>
    /// Runs one step of a state machine kept in the entity's halfword at +44; steps of 12 or more
    /// do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B3B94(CpuContext c, IMemory m) {
        PSMemory ram_mem = (PSMemory) m;
        // Reserves a 40-byte frame and saves S0 and RA at +32 and +36 for the shared exit at
        // L_0x801B3E6C.
        c.SP = c.SP - 40u;
        ram_mem.WriteU32(c.SP + 32u, c.S0);
        c.S0 = c.A0;
        ram_mem.WriteU32(c.SP + 36u, c.RA);
        c.V1 = ram_mem.ReadU16(c.S0 + 44u);
        // Unsigned compare, so only steps 0 to 11 index the table; any larger value goes straight
        // to the exit.
        c.V0 = (c.V1 < 12u) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            // Reads the table word for this step from 0x801B1088 + step*4; for step 3 that is
            // 0x801B1094.
            c.V0 = ram_mem.ReadU32(c.At + 0x1088);
            // Each table entry is a code address, and a matching address jumps to the label of the
            // same value, so the table's contents, not the order of blocks here, decide which step
            // runs which block.
            uint switch_v0 = c.V0;
            if (switch_v0 <= 0x801B3D38) {
                if (switch_v0 <= 0x801B3C8C) {
                    if (switch_v0 == 0x801B3BD0)
                        goto L_0x801B3BD0;
                    if (switch_v0 == 0x801B3C8C)
                        goto L_0x801B3C8C;
                } else {
                    if (switch_v0 == 0x801B3D04)
                        goto L_0x801B3D04;
                    if (switch_v0 == 0x801B3D38)
                        goto L_0x801B3D38;
                }
            } else if (switch_v0 <= 0x801B3DC4) {
                if (switch_v0 == 0x801B3D8C)
                    goto L_0x801B3D8C;
                if (switch_v0 == 0x801B3DC4)
                    goto L_0x801B3DC4;
            } else {
                if (switch_v0 == 0x801B3DF8)
                    goto L_0x801B3DF8;
                if (switch_v0 == 0x801B3E20)
                    goto L_0x801B3E20;
                if (switch_v0 == 0x801B3E6C)
                    goto L_0x801B3E6C;
            }
            // An entry matching none of the labels is handed to Dispatcher.Call, and the method
            // returns straight after without the register restore at the end.
            Dispatcher.Call(c, m, c.V0);
            return;
            L_0x801B3BD0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x860;
            c.RA = 0x801B3BE0;
            RDAI_InitializeEntity(c, m);
            // Flag bits at +48: bit 1 sets +86 to 14 and ends the step, bit 0 sets 13 with base
            // 48, otherwise 12 with base 496.
            c.V1 = ram_mem.ReadU16(c.S0 + 48u);
            c.V0 = 92u;
            ram_mem.WriteU16(c.S0 + 36u, (ushort) (c.V0));
            c.V0 = c.V1 & 2u;
            if (c.V0 == 0u) {
                c.V0 = 14u;
            } else {
                c.V0 = 14u;
                ram_mem.WriteU16(c.S0 + 86u, (ushort) (c.V0));
                goto L_0x801B3E6C;
            }
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 13u;
            } else {
                c.V0 = 13u;
                ram_mem.WriteU16(c.S0 + 86u, (ushort) (c.V0));
                c.V1 = 0x80070000;
                c.V1 = ram_mem.ReadU16(c.V1 + 0x308e);
                c.V0 = 48u;
                goto L_0x801B3C34;
            }
            c.V0 = 12u;
            ram_mem.WriteU16(c.S0 + 86u, (ushort) (c.V0));
            c.V1 = 0x80070000;
            c.V1 = ram_mem.ReadU16(c.V1 + 0x308e);
            c.V0 = 496u;
            // Shared tail for both bases: +2 becomes the base minus the halfword at 0x8007308E,
            // truncated to 16 bits. Example: base 48 and halfword 100 give -52, stored as 0xFFCC.
            L_0x801B3C34:;
            c.V0 = c.V0 - c.V1;
            ram_mem.WriteU16(c.S0 + 2u, (ushort) (c.V0));
            c.V1 = 0x80070000;
            c.V1 = ram_mem.ReadU16(c.V1 + 0x3092);
            // +6 is set the same way, as 224 minus the halfword at 0x80073092.
            c.V0 = 224u;
            c.V0 = c.V0 - c.V1;
            ram_mem.WriteU16(c.S0 + 6u, (ushort) (c.V0));
            // Creates an entity of kind 44 from this one into the record 188 bytes further on, so
            // the writes to +236, +194 and +190 below are that record's +48, +6 and +2.
            c.A0 = 44u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 188u;
            c.RA = 0x801B3C60;
            RDAI_CreateEntityFromEntity(c, m);
            c.V1 = ram_mem.ReadU16(c.S0 + 48u);
            c.V0 = 2u;
            ram_mem.WriteU16(c.S0 + 236u, (ushort) (c.V0));
            c.V0 = 96u;
            // The new record gets 96 at its +6 in both branches; with any nonzero +48 its +2 is
            // then lowered by 16 from what the create call left there.
            if (c.V1 == 0u) {
                ram_mem.WriteU16(c.S0 + 194u, (ushort) (c.V0));
                goto L_0x801B3E6C;
            }
            ram_mem.WriteU16(c.S0 + 194u, (ushort) (c.V0));
            c.V0 = ram_mem.ReadU16(c.S0 + 190u);
            c.V0 = c.V0 - 16u;
            ram_mem.WriteU16(c.S0 + 190u, (ushort) (c.V0));
            goto L_0x801B3E6C;
            L_0x801B3C8C:
            c.V0 = 0x80180000;
            c.V0 = ram_mem.ReadU32(c.V0 + 0xd58);
            if (c.V0 == 0u) {
                goto L_0x801B3E6C;
            }
            // With bit 1 of +48 set the step goes directly to 8 and the halfword writes are
            // skipped.
            c.V0 = ram_mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                ram_mem.WriteU16(c.S0 + 44u, (ushort) (c.V0));
                goto L_0x801B3E6C;
            }
            c.V0 = ram_mem.ReadU16(c.S0 + 48u);
            // Start index is 222 when +48 is zero and 193 otherwise.
            if (c.V0 == 0u) {
                c.A0 = 222u;
            } else {
                c.A0 = 222u;
                c.A0 = 193u;
            }
            c.A2 = 1203u;
            c.A1 = 3u;
            // Writes 1203 into four halfwords of the array based at the word at 0x80073084, at
            // indices start, start+32, start+64 and start+96: the counter runs 3, 2, 1, 0 with a
            // write each pass, and the fourth address is written after the break at -1. For start
            // 222 that covers 222, 254, 286 and 318.
            do {
                Interrupts.Poll(c, m);
                c.V0 = c.A0 << 1;
                c.A0 = c.A0 + 32u;
                c.V1 = 0x80070000;
                c.V1 = ram_mem.ReadU32(c.V1 + 0x3084);
                c.A1 = c.A1 - 1u;
                c.V0 = c.V0 + c.V1;
                if ((int) c.A1 < 0) {
                    break;
                }
                ram_mem.WriteU16(c.V0, (ushort) (c.A2));
            } while (true);
            ram_mem.WriteU16(c.V0, (ushort) (c.A2));
            // Assigns step 2 outright instead of incrementing.
            c.V0 = 2u;
            ram_mem.WriteU16(c.S0 + 44u, (ushort) (c.V0));
            goto L_0x801B3E6C;
            L_0x801B3D04:
            c.V1 = 0xfffe0000;
            c.V0 = ram_mem.ReadU32(c.S0 + 4u);
            c.V1 = c.V1 | 0xe000;
            c.V0 = c.V0 + c.V1;
            ram_mem.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = (uint) (int) (short) ram_mem.ReadU16(c.S0 + 6u);
            // Signed compare: at 186 or above nothing else happens; below it +6 is clamped to 186
            // and the step advances by one through L_0x801B3E14.
            c.V0 = ((int) c.V0 < 186) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V1 = 186u;
                goto L_0x801B3E6C;
            }
            c.V1 = 186u;
            c.V0 = ram_mem.ReadU16(c.S0 + 44u);
            ram_mem.WriteU16(c.S0 + 6u, (ushort) (c.V1));
            goto L_0x801B3E14;
            L_0x801B3D38:
            c.V0 = 0x80180000;
            c.V0 = ram_mem.ReadU32(c.V0 + 0xd58);
            if (c.V0 != 0u) {
                goto L_0x801B3E6C;
            }
            c.V0 = ram_mem.ReadU16(c.S0 + 48u);
            if (c.V0 == 0u) {
                c.A0 = 222u;
            } else {
                c.A0 = 222u;
                c.A0 = 193u;
            }
            c.A1 = 3u;
            // Same four-write loop with the same start indices, but writing 0 to the four entries;
            // the step then advances by one.
            do {
                Interrupts.Poll(c, m);
                c.V0 = c.A0 << 1;
                c.A0 = c.A0 + 32u;
                c.V1 = 0x80070000;
                c.V1 = ram_mem.ReadU32(c.V1 + 0x3084);
                c.A1 = c.A1 - 1u;
                c.V0 = c.V0 + c.V1;
                if ((int) c.A1 < 0) {
                    break;
                }
                ram_mem.WriteU16(c.V0, (ushort) (0));
            } while (true);
            ram_mem.WriteU16(c.V0, (ushort) (0));
            goto L_0x801B3E0C;
            L_0x801B3D8C:
            c.V0 = ram_mem.ReadU32(c.S0 + 4u);
            c.V1 = 0xc000;
            c.V0 = c.V0 + c.V1;
            ram_mem.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = (uint) (int) (short) ram_mem.ReadU16(c.S0 + 6u);
            c.V1 = 0x80070000;
            c.V1 = (uint) (int) (short) ram_mem.ReadU16(c.V1 + 0x3092);
            // Tests +6 plus the signed halfword at 0x80073092; from 225 on, +6 is set so that the
            // sum equals 224 and the step advances. Example: halfword 20 and +6 at 210 give sum
            // 230, so +6 becomes 204.
            c.V0 = c.V0 + c.V1;
            c.V0 = ((int) c.V0 < 225) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.V1;
                goto L_0x801B3E6C;
            }
            c.A0 = c.V1;
            c.V0 = 224u;
            goto L_0x801B3E58;
            L_0x801B3DC4:
            c.V1 = 0x10000;
            c.V0 = ram_mem.ReadU32(c.S0 + 4u);
            c.V1 = c.V1 | 0x2000;
            c.V0 = c.V0 + c.V1;
            ram_mem.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = (uint) (int) (short) ram_mem.ReadU16(c.S0 + 6u);
            // This clamp is on +6 alone: once it reaches 128 it is set to 127 and the step
            // advances.
            c.V0 = ((int) c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V1 = 127u;
                goto L_0x801B3E6C;
            }
            c.V1 = 127u;
            c.V0 = ram_mem.ReadU16(c.S0 + 44u);
            ram_mem.WriteU16(c.S0 + 6u, (ushort) (c.V1));
            goto L_0x801B3E14;
            L_0x801B3DF8:
            c.V0 = 0x80180000;
            c.V0 = ram_mem.ReadU32(c.V0 + 0xd58);
            if (c.V0 != 0u) {
                goto L_0x801B3E6C;
            }
            L_0x801B3E0C:
            c.V0 = ram_mem.ReadU16(c.S0 + 44u);
            // Common step increment; entered with V0 already holding the current value of +44.
            L_0x801B3E14:
            c.V0 = c.V0 + 1u;
            ram_mem.WriteU16(c.S0 + 44u, (ushort) (c.V0));
            goto L_0x801B3E6C;
            L_0x801B3E20:
            c.V1 = 0xffff0000;
            c.V0 = ram_mem.ReadU32(c.S0 + 4u);
            c.V1 = c.V1 | 0x4000;
            c.V0 = c.V0 + c.V1;
            ram_mem.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = (uint) (int) (short) ram_mem.ReadU16(c.S0 + 6u);
            c.V1 = 0x80070000;
            c.V1 = (uint) (int) (short) ram_mem.ReadU16(c.V1 + 0x3092);
            // Same sum test as at L_0x801B3D8C but as a lower bound: below 96, +6 is set so the
            // sum equals 96 and the step advances.
            c.V0 = c.V0 + c.V1;
            c.V0 = ((int) c.V0 < 96) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = c.V1;
                goto L_0x801B3E6C;
            }
            c.A0 = c.V1;
            c.V0 = 96u;
            // Shared clamp: +6 = V0 - A0, where V0 is the target sum and A0 the halfword at
            // 0x80073092, then the step is incremented.
            L_0x801B3E58:
            c.V1 = ram_mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - c.A0;
            ram_mem.WriteU16(c.S0 + 6u, (ushort) (c.V0));
            c.V1 = c.V1 + 1u;
            ram_mem.WriteU16(c.S0 + 44u, (ushort) (c.V1));
        }
        L_0x801B3E6C:
        c.RA = ram_mem.ReadU32(c.SP + 36u);
        c.S0 = ram_mem.ReadU32(c.SP + 32u);
        c.SP = c.SP + 40u;
    }
    
    
    /// <summary>
    /// With step +44 at zero, sets the entity up and gives it motion from an angle; with any other
    /// step, runs the call at 0x801B7DF8 and the animation, destroying the entity when the
    /// animation call returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntitySpikesDust(CpuContext c, IMemory m) {
        PSMemory ram_mem = (PSMemory) m;
        c.SP = c.SP - 24u;
        ram_mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ram_mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ram_mem.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            // Setup data is at 0x80180800; +36, +84, +86 and +22 are written after the call and
            // keep 160, 8, 1 and 33121.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x800;
            c.RA = 0x801B3EB0;
            RDAI_InitializeEntity(c, m);
            c.A0 = c.S0;
            // The angle is taken between this entity and the record at 0x800733D8.
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x33d8;
            c.V0 = 160u;
            ram_mem.WriteU16(c.A0 + 36u, (ushort) (c.V0));
            c.V0 = 8u;
            ram_mem.WriteU16(c.A0 + 84u, (ushort) (c.V0));
            c.V0 = 1u;
            ram_mem.WriteU16(c.A0 + 86u, (ushort) (c.V0));
            c.V0 = 33121u;
            ram_mem.WriteU16(c.A0 + 22u, (ushort) (c.V0));
            c.RA = 0x801B3EE0;
            RDAI_GetAngleBetweenEntitiesShifted(c, m);
            // Sign-extends the low 16 bits of the angle result and passes it with 40 in A1.
            c.V0 = c.V0 << 16;
            c.A0 = (uint) ((int) c.V0 >> 16);
            c.A1 = 40u;
            c.RA = 0x801B3EF0;
            RDAI_SetEntityVelocityFromAngle(c, m);
        } else {
            c.RA = 0x801B3F00;
            // A0 still holds the entity pointer from the caller, so the call at 0x801B7DF8
            // receives this entity.
            Dispatcher.Call(c, m, 0x801B7DF8);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xd5c;
            c.A1 = c.S0;
            c.RA = 0x801B3F10;
            // Steps the animation from the data at 0x80180D5C with this entity in A1.
            RDAI_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801B3F20;
                DestroyEntity_rdai(c, m);
            }
        }
        c.RA = ram_mem.ReadU32(c.SP + 20u);
        c.S0 = ram_mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    
    
    /// <summary>
    /// Step 0 sets the words at +8 and +12 and the halfwords +30 and +128 from flag bits plus
    /// random jitter; step 1 updates them, calls a routine through a pointer with a result buffer
    /// and reacts to the returned bits. Other step values do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntitySpikesParts(CpuContext c, IMemory m) {
        PSMemory ram_mem = (PSMemory) m;
        // 64-byte frame; SP+16 is the result word filled by the call through the pointer in step
        // 1.
        c.SP = c.SP - 64u;
        ram_mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        ram_mem.WriteU32(c.SP + 60u, c.RA);
        c.V1 = ram_mem.ReadU16(c.S0 + 44u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_0x801B41E0;
            } else {
                goto L_0x801B4114;
            }
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x854;
        c.RA = 0x801B3F74;
        RDAI_InitializeEntity(c, m);
        c.V1 = ram_mem.ReadU8(c.S0 + 25u);
        c.V0 = 15u;
        ram_mem.WriteU16(c.S0 + 86u, (ushort) (c.V0));
        c.V0 = 160u;
        ram_mem.WriteU16(c.S0 + 36u, (ushort) (c.V0));
        // After initialisation from 0x80180854, +8, +12, +30 and +128 start at zero, byte +25
        // gains bit 2 and word +52 gains its two top bits.
        c.V0 = ram_mem.ReadU32(c.S0 + 52u);
        c.A0 = ram_mem.ReadU16(c.S0 + 48u);
        ram_mem.WriteU32(c.S0 + 8u, 0u);
        ram_mem.WriteU32(c.S0 + 12u, 0u);
        ram_mem.WriteU16(c.S0 + 30u, (ushort) (0));
        ram_mem.WriteU16(c.S0 + 128u, (ushort) (0));
        c.V1 = c.V1 | 4u;
        ram_mem.WriteU8(c.S0 + 25u, (byte) (c.V1));
        c.V1 = 0xc0000000;
        c.V0 = c.V0 | c.V1;
        // High byte of +48: bit 0 sets +8 to 0x8000 with +30 up 16 and +128 up 8, bit 1 sets +8 to
        // -0x8000 with both reversed. These assign +8 rather than add, so with both bits set +8
        // ends at -0x8000 and +30 and +128 return to zero.
        c.A0 = c.A0 >> 8;
        ram_mem.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.A0 & 1u;
        if (c.V0 == 0u) {
            c.V0 = 32768u;
        } else {
            c.V0 = 32768u;
            ram_mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = ram_mem.ReadU16(c.S0 + 30u);
            c.V1 = ram_mem.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 + 16u;
            c.V1 = c.V1 + 8u;
            ram_mem.WriteU16(c.S0 + 30u, (ushort) (c.V0));
            ram_mem.WriteU16(c.S0 + 128u, (ushort) (c.V1));
        }
        c.V0 = c.A0 & 2u;
        if (c.V0 == 0u) {
            c.V0 = 0xffff8000;
        } else {
            c.V0 = 0xffff8000;
            ram_mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = ram_mem.ReadU16(c.S0 + 30u);
            c.V1 = ram_mem.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 - 8u;
            ram_mem.WriteU16(c.S0 + 30u, (ushort) (c.V0));
            ram_mem.WriteU16(c.S0 + 128u, (ushort) (c.V1));
        }
        // Low byte of +48 then adds: bit 1 adds -0xC000 to +8 (+30 -1024, +128 +64), bit 0 adds
        // 0xC000 (+30 +1024, +128 -64), bit 2 adds 0xC000 to +12 and takes 2048 from +30, bit 3
        // adds -0x28000 to +12.
        c.A1 = ram_mem.ReadU8(c.S0 + 48u);
        c.V0 = c.A1 & 2u;
        if (c.V0 == 0u) {
            c.V1 = 0xffff0000;
        } else {
            c.V1 = 0xffff0000;
            c.V0 = ram_mem.ReadU32(c.S0 + 8u);
            c.V1 = c.V1 | 0x4000;
            c.V0 = c.V0 + c.V1;
            ram_mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = ram_mem.ReadU16(c.S0 + 30u);
            c.V1 = ram_mem.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 1024u;
            c.V1 = c.V1 + 64u;
            ram_mem.WriteU16(c.S0 + 30u, (ushort) (c.V0));
            ram_mem.WriteU16(c.S0 + 128u, (ushort) (c.V1));
        }
        c.V0 = c.A1 & 1u;
        if (c.V0 == 0u) {
            c.V1 = 49152u;
        } else {
            c.V1 = 49152u;
            c.V0 = ram_mem.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 + c.V1;
            ram_mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = ram_mem.ReadU16(c.S0 + 30u);
            c.V1 = ram_mem.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 + 1024u;
            c.V1 = c.V1 - 64u;
            ram_mem.WriteU16(c.S0 + 30u, (ushort) (c.V0));
            ram_mem.WriteU16(c.S0 + 128u, (ushort) (c.V1));
        }
        c.V0 = c.A1 & 4u;
        if (c.V0 == 0u) {
            c.V0 = 49152u;
        } else {
            c.V0 = 49152u;
            c.V1 = ram_mem.ReadU32(c.S0 + 12u);
            c.A0 = ram_mem.ReadU16(c.S0 + 30u);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 - 2048u;
            ram_mem.WriteU32(c.S0 + 12u, c.V1);
            ram_mem.WriteU16(c.S0 + 30u, (ushort) (c.A0));
        }
        c.V0 = c.A1 & 8u;
        if (c.V0 == 0u) {
            c.V1 = 0xfffd0000;
        } else {
            c.V1 = 0xfffd0000;
            c.V0 = ram_mem.ReadU32(c.S0 + 12u);
            c.V1 = c.V1 | 0x8000;
            c.V0 = c.V0 + c.V1;
            ram_mem.WriteU32(c.S0 + 12u, c.V0);
        }
        c.RA = 0x801B40C0;
        // Jitter of (random & 3) << 13 minus 12288 adds one of -12288, -4096, 4096 or 12288 to +8;
        // the next call does the same for +12.
        Random_rdai(c, m);
        c.V0 = c.V0 & 3u;
        c.V1 = ram_mem.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 << 13;
        c.V1 = c.V1 - 12288u;
        c.V1 = c.V1 + c.V0;
        ram_mem.WriteU32(c.S0 + 8u, c.V1);
        c.RA = 0x801B40DC;
        Random_rdai(c, m);
        c.V0 = c.V0 & 3u;
        c.V1 = ram_mem.ReadU32(c.S0 + 12u);
        c.V0 = c.V0 << 13;
        c.V1 = c.V1 - 12288u;
        c.V1 = c.V1 + c.V0;
        ram_mem.WriteU32(c.S0 + 12u, c.V1);
        c.RA = 0x801B40F8;
        // Jitter for +128 is (random & 3) * 16 - 24, one of -24, -8, 8 or 24.
        Random_rdai(c, m);
        c.V0 = c.V0 & 3u;
        c.V1 = ram_mem.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 << 4;
        c.V1 = c.V1 - 24u;
        c.V1 = c.V1 + c.V0;
        ram_mem.WriteU16(c.S0 + 128u, (ushort) (c.V1));
        goto L_0x801B41E0;
        L_0x801B4114:
        c.RA = 0x801B411C;
        Dispatcher.Call(c, m, 0x801B7DF8);
        c.A2 = c.SP + 16u;
        c.A0 = (uint) (int) (short) ram_mem.ReadU16(c.S0 + 2u);
        c.V0 = ram_mem.ReadU32(c.S0 + 12u);
        c.V1 = ram_mem.ReadU16(c.S0 + 30u);
        c.A1 = ram_mem.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 + 10240u;
        c.V1 = c.V1 + c.A1;
        ram_mem.WriteU32(c.S0 + 12u, c.V0);
        ram_mem.WriteU16(c.S0 + 30u, (ushort) (c.V1));
        c.V0 = 0x80040000;
        // The routine called is read from the word at 0x8003C7BC; it gets signed +2 in A0, signed
        // +6 in A1, the stack result word in A2 and 0 in A3.
        c.V0 = ram_mem.ReadU32(c.V0 - 0x3844);
        c.A1 = (uint) (int) (short) ram_mem.ReadU16(c.S0 + 6u);
        c.A3 = 0u;
        c.RA = 0x801B4154;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram_mem.ReadU32(c.SP + 16u);
        // A zero result word skips every reaction, including the destroy check.
        if (c.V0 == 0u) {
            c.V0 = c.V0 & 1u;
        } else {
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                // Bit 0: +12 becomes minus half of itself, rounded toward zero by adding the sign
                // bit before the arithmetic shift, and +128 is multiplied by 4. Example: 20480
                // becomes -10240.
                c.V0 = ram_mem.ReadU32(c.S0 + 12u);
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V1 = (uint) (int) (short) ram_mem.ReadU16(c.S0 + 128u);
                c.V0 = (uint) ((int) c.V0 >> 1);
                ram_mem.WriteU32(c.S0 + 12u, c.V0);
                c.V1 = c.V1 << 2;
                ram_mem.WriteU16(c.S0 + 128u, (ushort) (c.V1));
            }
            c.V0 = ram_mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 2u;
            // Bit 1 negates +8.
            if (c.V0 != 0u) {
                c.V0 = ram_mem.ReadU32(c.S0 + 8u);
                c.V0 = 0u - c.V0;
                ram_mem.WriteU32(c.S0 + 8u, c.V0);
            }
            // An absolute +12 under 12288 then destroys the entity; -10240 above does, while 30000
            // would give -15000 and survive.
            c.V0 = ram_mem.ReadU32(c.S0 + 12u);
            if ((int) c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = ((int) c.V0 < 12288) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 0x801B41E0;
                DestroyEntity_rdai(c, m);
            }
        }
        L_0x801B41E0:
        c.RA = ram_mem.ReadU32(c.SP + 60u);
        c.S0 = ram_mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
    }
    
    
    /// <summary>
    /// Takes an index in A0, ORs bytes from a 9-byte table for each cell of the surrounding 3×3
    /// block whose lookup byte equals 3, and spawns up to five entities at the index's position.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_SpikesBreak(CpuContext c, IMemory m) {
        PSMemory ram_mem = (PSMemory) m;
        c.SP = c.SP - 48u;
        c.V0 = 0xcccc0000;
        c.V0 = c.V0 | 0xcccd;
        c.A3 = 0u;
        // Unsigned multiply by 0xCCCCCCCD; HI shifted right by 6 is A0 / 80, and A0 minus 80 times
        // that is A0 mod 80.
        ulong mul_result_lo = (ulong) c.A0 * (ulong) c.V0;
        c.LO = (uint) mul_result_lo;
        c.HI = (uint) (mul_result_lo >> 32);
        ram_mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 0u;
        c.T2 = 3u;
        c.V0 = 0x80070000;
        c.V0 = ram_mem.ReadU32(c.V0 + 0x3088);
        c.T0 = 0x80180000;
        c.T0 = c.T0 + 0xd6c;
        ram_mem.WriteU32(c.SP + 40u, c.RA);
        ram_mem.WriteU32(c.SP + 36u, c.S5);
        ram_mem.WriteU32(c.SP + 32u, c.S4);
        ram_mem.WriteU32(c.SP + 28u, c.S3);
        ram_mem.WriteU32(c.SP + 24u, c.S2);
        ram_mem.WriteU32(c.SP + 16u, c.S0);
        // T1 is the word at +0xC of the record addressed by the word at 0x80073088; halfwords from
        // the array are added to it to fetch the lookup byte.
        c.T1 = ram_mem.ReadU32(c.V0 + 0xc);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 6;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.A0 - c.V0;
        c.V0 = c.V0 << 4;
        // S3 = column*16 + 8 and S4 = row*16 + 8; the OR equals an add because the low four bits
        // are zero. Example: index 165 gives row 2, column 5, so 88 and 40.
        c.S3 = c.V0 | 8u;
        c.V1 = c.V1 << 4;
        c.S4 = c.V1 | 8u;
        // Start pointer is the halfword at index-81, one row of 80 back and one entry to the left,
        // in the array based at the word at 0x80073084.
        c.A0 = c.A0 - 81u;
        c.V0 = 0x80070000;
        c.V0 = ram_mem.ReadU32(c.V0 + 0x3084);
        c.A0 = c.A0 << 1;
        c.A0 = c.A0 + c.V0;
        // Outer loop walks three rows 160 bytes (80 halfwords) apart, inner loop three adjacent
        // halfwords; on a match the byte at 0x80180D6C + row*3 + column is ORed into A3.
        do {
            Interrupts.Poll(c, m);
            c.A2 = 0u;
            c.A1 = c.T0;
            c.V1 = c.A0;
            do {
                Interrupts.Poll(c, m);
                c.V0 = ram_mem.ReadU16(c.V1);
                c.V0 = c.T1 + c.V0;
                c.V0 = ram_mem.ReadU8(c.V0);
                if (c.V0 != c.T2) {
                    c.V1 = c.V1 + 2u;
                } else {
                    c.V1 = c.V1 + 2u;
                    c.V0 = ram_mem.ReadU8(c.A1);
                    c.V0 = c.A3 | c.V0;
                    c.A3 = c.V0;
                }
                c.A2 = c.A2 + 1u;
                c.V0 = ((int) c.A2 < 3) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 + 1u;
            } while (true);
            c.A1 = c.A1 + 1u;
            c.A0 = c.A0 + 160u;
            c.S1 = c.S1 + 1u;
            c.V0 = ((int) c.S1 < 3) ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.T0 = c.T0 + 3u;
        } while (true);
        c.T0 = c.T0 + 3u;
        c.S1 = 0u;
        // S5 = 0x8007D858, the start of the range given to RDAI_AllocEntity, with the end 6016
        // bytes further on.
        c.S5 = 0x80080000;
        c.S5 = c.S5 - 10152u;
        // Only the low 8 bits of the mask are kept; both positions are then offset by the
        // halfwords at 0x8007308E and 0x80073092.
        c.S2 = c.A3 & 255u;
        c.V1 = 0x80070000;
        c.V1 = ram_mem.ReadU16(c.V1 + 0x308e);
        c.V0 = 0x80070000;
        c.V0 = ram_mem.ReadU16(c.V0 + 0x3092);
        c.V1 = c.S3 - c.V1;
        c.S3 = c.V1;
        c.V0 = c.S4 - c.V0;
        c.S4 = c.V0;
        // Three attempts, each counted even when allocation returns zero. Each entity made is set
        // up through 0x801B6CA4 with kind 46 and gets the position and +48 = mask with a high byte
        // of 0, 1, then 2.
        do {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016u;
            c.RA = 0x801B4314;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.S1 = c.S1 + 1u;
            } else {
                c.S1 = c.S1 + 1u;
                c.A0 = 46u;
                c.A1 = c.S0;
                c.RA = 0x801B432C;
                Dispatcher.Call(c, m, 0x801B6CA4);
                ram_mem.WriteU16(c.S0 + 2u, (ushort) (c.S3));
                ram_mem.WriteU16(c.S0 + 6u, (ushort) (c.S4));
                ram_mem.WriteU16(c.S0 + 48u, (ushort) (c.S2));
            }
            c.V0 = ((int) c.S1 < 3) ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.S2 = c.S2 + 256u;
        } while (true);
        c.S2 = c.S2 + 256u;
        c.A0 = c.S5;
        c.S1 = c.A0 + 6016u;
        c.A1 = c.S1;
        c.RA = 0x801B4354;
        // One more entity of kind 6 with +48 = 16, then one of kind 47 with position only; either
        // is skipped when allocation returns zero.
        RDAI_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 6u;
        } else {
            c.A0 = 6u;
            c.A1 = c.S0;
            c.RA = 0x801B4368;
            Dispatcher.Call(c, m, 0x801B6CA4);
            c.V0 = 16u;
            ram_mem.WriteU16(c.S0 + 2u, (ushort) (c.S3));
            ram_mem.WriteU16(c.S0 + 6u, (ushort) (c.S4));
            ram_mem.WriteU16(c.S0 + 48u, (ushort) (c.V0));
        }
        c.A0 = c.S5;
        c.A1 = c.S1;
        c.RA = 0x801B4384;
        RDAI_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 47u;
        } else {
            c.A0 = 47u;
            c.A1 = c.S0;
            c.RA = 0x801B4398;
            Dispatcher.Call(c, m, 0x801B6CA4);
            ram_mem.WriteU16(c.S0 + 2u, (ushort) (c.S3));
            ram_mem.WriteU16(c.S0 + 6u, (ushort) (c.S4));
        }
        // Restores RA and S0 to S5 and releases the 48-byte frame.
        c.RA = ram_mem.ReadU32(c.SP + 40u);
        c.S5 = ram_mem.ReadU32(c.SP + 36u);
        c.S4 = ram_mem.ReadU32(c.SP + 32u);
        c.S3 = ram_mem.ReadU32(c.SP + 28u);
        c.S2 = ram_mem.ReadU32(c.SP + 24u);
        c.S1 = ram_mem.ReadU32(c.SP + 20u);
        c.S0 = ram_mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
    
    
    /// <summary>
    /// Splits the index in A0 by the same divide-by-80 as RDAI_SpikesBreak and writes column*16+8
    /// and row*16+8, offset by the halfwords at 0x8007308E and 0x80073092, to +190 and +194 of the
    /// record addressed by the word at 0x8006C3B8. Example: index 165 with both halfwords zero
    /// writes 88 and 40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_SpikesApplyDamage(CpuContext c, IMemory m) {
        PSMemory ram_mem = (PSMemory) m;
        c.V0 = 0xcccc0000;
        c.V0 = c.V0 | 0xcccd;
        ulong mul_result_lo = (ulong) c.A0 * (ulong) c.V0;
        c.LO = (uint) mul_result_lo;
        c.HI = (uint) (mul_result_lo >> 32);
        c.A1 = 0x80070000;
        c.A1 = ram_mem.ReadU32(c.A1 - 0x3c48);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 6;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 + 8u;
        c.V0 = 0x80070000;
        c.V0 = ram_mem.ReadU16(c.V0 + 0x308e);
        c.V1 = c.V1 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 0x80070000;
        c.V0 = ram_mem.ReadU16(c.V0 + 0x3092);
        c.V1 = c.V1 + 8u;
        ram_mem.WriteU16(c.A1 + 190u, (ushort) (c.A0));
        c.V1 = c.V1 - c.V0;
        ram_mem.WriteU16(c.A1 + 194u, (ushort) (c.V1));
    }
    
}
