/*
 * Probes a run of columns through func_801C4144_no3 for the entity passed in A0, then compares the
 * result with what the same entity stored on its previous call to decide whether to spawn effect
 * entities and to push a shared 32-bit word at FP. The main method saves registers on a 160-byte
 * frame and picks a depth threshold (S6) and a vertical offset (S7) from flag bits. It runs the
 * probe loop, branches to the spawn helpers and ApplyWaterCurrent, and finally writes this call's
 * probe values back into the entity at offsets 124–142. The helpers share state only through CPU
 * registers and the frame: S4 holds the entity, FP a fixed structure, S3 the probe depth, S0 the
 * newest spawned entity, and SP+16..SP+56 hold probe outputs. The helpers must run before the
 * write-back, because the splash helpers read the previous call's values from the entity.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_no3 {
    /// <summary>
    /// Keeps the entity pointer from A0 in S4 for the whole call; S0–S7, FP and RA are saved at
    /// SP+120..SP+156 and restored at the end, so the helpers may overwrite them freely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityAlucardWaterEffect_no3(CpuContext ctx, IMemory m) {
        var mem = (PSMemory)m;
        // Three words come from the block at 0x80070000 before the frame is set up; the 32-bit
        // word at offset 12076 is the flag set that chooses the thresholds here and again near the
        // end.
        ctx.V0 = 0x80070000u;
        ctx.V0 = mem.ReadU16(ctx.V0 + 13274u);
        ctx.V1 = 0x80070000u;
        ctx.V1 = mem.ReadU16(ctx.V1 + 12430u);
        ctx.T0 = 0x80070000u;
        ctx.T0 = mem.ReadU32(ctx.T0 + 12076u);
        ctx.SP = ctx.SP - 160u;
        mem.WriteU32(ctx.SP + 136u, ctx.S4);
        ctx.S4 = ctx.A0;
        mem.WriteU32(ctx.SP + 152u, ctx.FP);
        // FP points into the same block at offset 13272, so FP+2 is the word just read from offset
        // 13274.
        ctx.FP = 0x80070000u;
        ctx.FP = ctx.FP + 13272u;
        mem.WriteU32(ctx.SP + 156u, ctx.RA);
        mem.WriteU32(ctx.SP + 148u, ctx.S7);
        mem.WriteU32(ctx.SP + 144u, ctx.S6);
        mem.WriteU32(ctx.SP + 140u, ctx.S5);
        mem.WriteU32(ctx.SP + 132u, ctx.S3);
        mem.WriteU32(ctx.SP + 128u, ctx.S2);
        mem.WriteU32(ctx.SP + 124u, ctx.S1);
        mem.WriteU32(ctx.SP + 120u, ctx.S0);
        // SP+24 holds the 16-bit sum of the two words; it is the X passed to each probe and is
        // stored in the entity at the end for comparison on the next call.
        ctx.V0 = ctx.V0 + ctx.V1;
        mem.WriteU16(ctx.SP + 24u, (ushort)ctx.V0);
        // 39 combines the bit values 1, 2, 4 and 32. With none set, the defaults 40/25 apply;
        // otherwise bit 32, then bits 1|2, then bit 4 is tested, and since one of the four must be
        // set, the last test always succeeds when reached. Example: flags 0x24 give S6=10, S7=25;
        // flags 0x01 give 12 and 5.
        ctx.V0 = ctx.T0 & 39u;
        mem.WriteU32(ctx.SP + 56u, ctx.T0);
        if (ctx.V0 == 0u) {
            ctx.S6 = 40u;
            ctx.S7 = 25u;
        } else {
            ctx.V0 = ctx.T0 & 32u;
            if (ctx.V0 != 0u) {
                ctx.V0 = ctx.T0 & 4u;
                ctx.S6 = 20u;
                ctx.S7 = 25u;
                if (ctx.V0 != 0u) {
                    ctx.S6 = 10u;
                }
            } else {
                ctx.T0 = mem.ReadU32(ctx.SP + 56u);
                ctx.V0 = ctx.T0 & 3u;
                if (ctx.V0 != 0u) {
                    ctx.V0 = ctx.T0 & 4u;
                    ctx.S6 = 12u;
                    ctx.S7 = 5u;
                } else {
                    ctx.V0 = ctx.T0 & 4u;
                    if (ctx.V0 != 0u) {
                        ctx.S6 = 20u;
                        ctx.S7 = 25u;
                    }
                }
            }
        }
        ctx.S2 = 0u;

        // SP+32 = FP+6 + the word at 12434 + S7, truncated to 16 bits; it is the Y passed to each
        // probe.
        ctx.V0 = mem.ReadU16(ctx.FP + 6u);
        ctx.V1 = 0x80070000u;
        ctx.V1 = mem.ReadU16(ctx.V1 + 12434u);
        // The entity word at +48 packs two bytes: the signed high byte is how many probes to try,
        // the low byte the first column. Example: 0x0302 probes columns 2, 3 and 4; a high byte of
        // zero or above 0x7F skips the loop.
        ctx.S3 = mem.ReadU16(ctx.S4 + 48u);
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.S7 + ctx.V0;
        ctx.S1 = ctx.S3;
        mem.WriteU16(ctx.SP + 32u, (ushort)ctx.V0);
        ctx.V0 = ctx.S1 << 16;
        ctx.V0 = (uint)((int)ctx.V0 >> 24);
        ctx.S3 = ctx.S3 & 255u;
        if ((int)ctx.V0 > 0) {
            ctx.T0 = mem.ReadU16(ctx.SP + 24u);
            ctx.S1 = ctx.V0;
            ctx.S5 = ctx.T0 << 16;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.V0 = ctx.S3 << 16;
                ctx.S0 = (uint)((int)ctx.V0 >> 16);
                // A0 is the column, A1 and A2 the sign-extended X and Y, and A3 the area at SP+16
                // whose two words are later read by HasRippleClearance, LookUpSurfaceTile and the
                // entity write-back.
                ctx.A0 = ctx.S0;
                ctx.A1 = (uint)((int)ctx.S5 >> 16);
                ctx.T0 = mem.ReadU16(ctx.SP + 32u);
                ctx.A3 = ctx.SP + 16u;
                ctx.A2 = ctx.T0 << 16;
                ctx.A2 = (uint)((int)ctx.A2 >> 16);
                ctx.RA = 0x801D0C60u;
                func_801C4144_no3(ctx, m);
                // The 16-bit result goes to SP+40; its low 15 bits serve as the depth kept in S3,
                // and any nonzero value stops the search.
                mem.WriteU16(ctx.SP + 40u, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 40u);
                bool foundWater = ctx.V0 != 0u;
                ctx.V0 = ctx.S2 + 1u;
                if (foundWater) {
                    Interrupts.Poll(ctx, m);
                    // On the first hit SP+48 gets column*8, e.g. 24 for column 3; later code
                    // doubles it into a byte offset, so each column selects a block of eight
                    // halfwords in the tables at 0x80180000+5040 and +5050.
                    ctx.S0 = ctx.S0 << 3;
                    mem.WriteU16(ctx.SP + 48u, (ushort)ctx.S0);
                    break;
                }
                ctx.S2 = ctx.V0;
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                // Looping continues while the tried count is below the high-byte count; S3 steps
                // to the next column on every miss.
                ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.S1 ? 1 : 0);
                ctx.S3 = ctx.S3 + 1u;
                if (ctx.V0 == 0u) {
                    break;
                }
            }
        }

        // S3 keeps the result without bit 15 and stays live through every helper below.
        ctx.T0 = mem.ReadU16(ctx.SP + 40u);
        ctx.V0 = mem.ReadU16(ctx.S4 + 44u);
        ctx.A0 = ctx.T0 & 0x7FFFu;
        ctx.S3 = ctx.A0;
        // A zero word at entity +44 calls InitializeEntity_no3 with A0 at 0x80180000+2768 and
        // skips spawning, the cooldown and the depth stores; the write-back at the end still runs.
        if (ctx.V0 == 0u) {
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 2768u;
            ctx.RA = 0x801D1638u;
            InitializeEntity_no3(ctx, m);
        } else {
            // The signed word at FP+14 picks the case: negative may spawn the surfacing splash,
            // positive the diving splash; zero, or flag bits 1|2 set, goes to the ripple and
            // current step.
            ctx.V1 = (uint)(short)mem.ReadU16(ctx.FP + 14u);
            ctx.T0 = mem.ReadU32(ctx.SP + 56u);
            if (ctx.V1 != 0u && (ctx.T0 & 3u) == 0u) {
                if ((int)ctx.V1 < 0) {
                    ctx.V0 = mem.ReadU16(ctx.SP + 40u);
                    // Surfacing needs no hit now, a nonzero result stored by the last call at
                    // +124, and that result's low 15 bits below 17.
                    if (ctx.V0 == 0u) {
                        ctx.V0 = (uint)(short)mem.ReadU16(ctx.S4 + 124u);
                        ctx.S1 = ctx.V0;
                        if (ctx.V0 != 0u) {
                            ctx.V0 = ctx.S1 & 0x7FFFu;
                            ctx.V0 = (uint)((int)ctx.V0 < 17 ? 1 : 0);
                            if (ctx.V0 != 0u) {
                                SpawnSurfacingSplash(ctx, m);
                            }
                        }
                    }
                } else {
                    ctx.V0 = mem.ReadU16(ctx.SP + 40u);
                    bool inWater = ctx.V0 != 0u;
                    // A0 still holds the current result without bit 15; diving needs a hit now
                    // with depth under 9 and a zero result stored by the last call.
                    ctx.V0 = (uint)((int)ctx.A0 < 9 ? 1 : 0);
                    if (inWater && ctx.V0 != 0u) {
                        ctx.V0 = mem.ReadU16(ctx.S4 + 124u);
                        if (ctx.V0 == 0u) {
                            SpawnDivingSplash(ctx, m);
                        }
                    }
                }
            } else {
                // Ripple and current apply only with flag bit 2 clear and a hit now; the ripple
                // also waits for the cooldown at +126 to reach zero, while the current is tried on
                // every such call.
                ctx.V0 = ctx.T0 & 2u;
                if (ctx.V0 == 0u) {
                    ctx.V0 = mem.ReadU16(ctx.SP + 40u);
                    if (ctx.V0 != 0u) {
                        ctx.V0 = (uint)(short)mem.ReadU16(ctx.S4 + 126u);
                        if (ctx.V0 == 0u) {
                            TrySpawnRipple(ctx, m);
                        }
                        ApplyWaterCurrent(ctx, mem);
                    }
                }
            }

            // The cooldown drops by one per call while nonzero; TrySpawnRipple resets it to 8, so
            // ripples come at least eight calls apart.
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.S4 + 126u);
            ctx.V1 = ctx.V0;
            if (ctx.V0 != 0u) {
                ctx.V0 = ctx.V1 - 1u;
                mem.WriteU16(ctx.S4 + 126u, (ushort)ctx.V0);
            }
            ctx.V0 = ctx.S3 << 16;
            ctx.T0 = mem.ReadU32(ctx.SP + 56u);
            ctx.V1 = (uint)((int)ctx.V0 >> 16);
            // The sign-extended depth is stored and also left in V1, where StoreWaterDepth reads
            // it.
            ctx.At = 0x80090000u;
            mem.WriteU32(ctx.At + 29768u, ctx.V1);
            // Same flag cascade as at the top, so the limits follow the chosen S6; e.g. flags with
            // none of the bits in 39 use 16 and 48.
            if ((ctx.T0 & 39u) == 0u) {
                StoreWaterDepth(ctx, mem, 16u, 48u);
            } else if ((ctx.T0 & 32u) != 0u) {
                if ((ctx.T0 & 4u) != 0u) {
                    StoreWaterDepth(ctx, mem, 4u, 12u);
                } else {
                    StoreWaterDepth(ctx, mem, 8u, 24u);
                }
            } else if ((ctx.T0 & 3u) != 0u) {
                StoreWaterDepth(ctx, mem, 6u, 16u);
            } else if ((ctx.T0 & 4u) != 0u) {
                StoreWaterDepth(ctx, mem, 8u, 24u);
            }
        }

        // This call's values go into the entity: result at +124, X at +128, Y at +130, column*8 at
        // +136 and the probe words at +140/+142. The helpers above read these fields as the
        // previous call's values, so they must run before this point.
        ctx.T0 = mem.ReadU16(ctx.SP + 40u);
        mem.WriteU16(ctx.S4 + 124u, (ushort)ctx.T0);
        ctx.T0 = mem.ReadU16(ctx.SP + 24u);
        mem.WriteU16(ctx.S4 + 128u, (ushort)ctx.T0);
        ctx.T0 = mem.ReadU16(ctx.SP + 32u);
        mem.WriteU16(ctx.S4 + 130u, (ushort)ctx.T0);
        ctx.T0 = mem.ReadU16(ctx.SP + 48u);
        mem.WriteU16(ctx.S4 + 136u, (ushort)ctx.T0);
        ctx.V0 = mem.ReadU16(ctx.SP + 16u);
        mem.WriteU16(ctx.S4 + 140u, (ushort)ctx.V0);
        ctx.V0 = mem.ReadU16(ctx.SP + 18u);
        mem.WriteU16(ctx.S4 + 142u, (ushort)ctx.V0);
        ctx.RA = mem.ReadU32(ctx.SP + 156u);
        ctx.FP = mem.ReadU32(ctx.SP + 152u);
        ctx.S7 = mem.ReadU32(ctx.SP + 148u);
        ctx.S6 = mem.ReadU32(ctx.SP + 144u);
        ctx.S5 = mem.ReadU32(ctx.SP + 140u);
        ctx.S4 = mem.ReadU32(ctx.SP + 136u);
        ctx.S3 = mem.ReadU32(ctx.SP + 132u);
        ctx.S2 = mem.ReadU32(ctx.SP + 128u);
        ctx.S1 = mem.ReadU32(ctx.SP + 124u);
        ctx.S0 = mem.ReadU32(ctx.SP + 120u);
        ctx.SP = ctx.SP + 160u;
    }

    /// <summary>
    /// Works from the values stored on the previous call. A nonzero tile kind spawns up to eight
    /// id-55 entities, each with +48 = table entry + kind*16 + index and +6 moved by S7 minus the
    /// depth; kind zero spawns one id-53 entity placed from the stored X and Y.
    /// </summary>
    private static void SpawnSurfacingSplash(CpuContext ctx, IMemory m) {
        var mem = (PSMemory)m;
        ctx.S1 = mem.ReadU16(ctx.S4 + 136u);
        // (S1<<16)>>15 sign-extends the stored column*8 and doubles it into a byte offset.
        LookUpSurfaceTile(ctx, mem, ctx.S4 + 140u, (uint)((int)(ctx.S1 << 16) >> 15));
        SelectTileKind(ctx);
        ctx.S6 = ctx.S1 << 4;
        if (ctx.V0 != 0u) {
            ctx.S2 = 0u;
            ctx.S5 = 0x80080000u;
            ctx.S5 = ctx.S5 - 10152u;
            ctx.S1 = ctx.S7 - ctx.S3;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A0 = ctx.S5;
                // The loop stops when allocation returns zero or after eight entities.
                if (!AllocateEntity(ctx, m, 55u, 0x801D0E20u)) {
                    break;
                }
                CreateFromPlayer(ctx, m, 0x801D0E38u);
                ctx.T0 = 0x80180000u;
                ctx.T0 = ctx.T0 + 5050u;
                ctx.V0 = mem.ReadU16(ctx.S4 + 136u);
                ctx.V1 = mem.ReadU16(ctx.S0 + 6u);
                ctx.V0 = ctx.V0 << 1;
                ctx.V0 = ctx.V0 + ctx.T0;
                ctx.V0 = mem.ReadU16(ctx.V0);
                ctx.V1 = ctx.V1 + ctx.S1;
                mem.WriteU16(ctx.S0 + 6u, (ushort)ctx.V1);
                ctx.V0 = ctx.V0 + ctx.S6;
                ctx.V0 = ctx.S2 + ctx.V0;
                mem.WriteU16(ctx.S0 + 48u, (ushort)ctx.V0);
                if (!AdvanceDrop(ctx, mem)) {
                    break;
                }
            }
            return;
        }
        ctx.A0 = 0x80080000u;
        ctx.A0 = ctx.A0 - 10152u;
        if (!AllocateEntity(ctx, m, 53u, 0x801D0EA0u)) {
            return;
        }
        CreateFromPlayer(ctx, m, 0x801D0EB8u);
        // +2 gets the stored X minus the word at 12430, the same word added into SP+24, so it
        // equals the previous FP+2 whenever that word is unchanged; +6 likewise removes the stored
        // depth and the 12434 word from the stored Y.
        ctx.V0 = mem.ReadU16(ctx.S4 + 128u);
        ctx.V1 = 0x80070000u;
        ctx.V1 = mem.ReadU16(ctx.V1 + 12430u);
        ctx.V0 = ctx.V0 - ctx.V1;
        mem.WriteU16(ctx.S0 + 2u, (ushort)ctx.V0);
        ctx.V1 = mem.ReadU16(ctx.S4 + 124u);
        ctx.V0 = mem.ReadU16(ctx.S4 + 130u);
        ctx.A0 = 0x80070000u;
        ctx.A0 = mem.ReadU16(ctx.A0 + 12434u);
        ctx.V1 = ctx.V1 & 0x7FFFu;
        ctx.V0 = ctx.V0 - ctx.V1;
        ctx.V0 = ctx.V0 - ctx.A0;
        mem.WriteU16(ctx.S0 + 6u, (ushort)ctx.V0);
        ctx.V0 = mem.ReadU16(ctx.FP + 36u);
        mem.WriteU16(ctx.S0 + 36u, (ushort)ctx.V0);
        ctx.V1 = mem.ReadU32(ctx.FP + 12u);
        // Signed test V1 > -0x40000: +48 gets the packed tile value from LookUpSurfaceTile plus 1,
        // otherwise the value itself; e.g. V1 = 0 gives S2+1.
        ctx.V0 = 0xFFFC0000u;
        ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
        uint kind = ctx.V0 != 0u ? ctx.S2 + 1u : ctx.S2;
        ctx.V0 = ctx.S2 + 1u;
        mem.WriteU16(ctx.S0 + 48u, (ushort)kind);
    }

    /// <summary>
    /// Same shape as the surfacing splash but from this call's data: column*8 from SP+48 and probe
    /// words at SP+16, with each entity's +6 moved through PlaceBelowProbe.
    /// </summary>
    private static void SpawnDivingSplash(CpuContext ctx, IMemory m) {
        var mem = (PSMemory)m;
        ctx.V0 = mem.ReadU16(ctx.SP + 48u);
        LookUpSurfaceTile(ctx, mem, ctx.SP + 16u, ctx.V0 << 1);
        SelectTileKind(ctx);
        if (ctx.V0 != 0u) {
            ctx.S2 = 0u;
            ctx.S5 = 0x80080000u;
            ctx.S5 = ctx.S5 - 10152u;
            ctx.V0 = mem.ReadU16(ctx.SP + 48u);
            ctx.V1 = 0x80180000u;
            ctx.V1 = ctx.V1 + 5050u;
            ctx.V0 = ctx.V0 << 1;
            // S6 becomes the address of this column's entry in the 5050 table, read once per
            // spawned entity.
            ctx.S6 = ctx.V0 + ctx.V1;
            while (true) {
                Interrupts.Poll(ctx, m);
                ctx.A0 = ctx.S5;
                if (!AllocateEntity(ctx, m, 55u, 0x801D1080u)) {
                    break;
                }
                CreateFromPlayer(ctx, m, 0x801D1098u);
                ctx.V0 = mem.ReadU16(ctx.S6);
                ctx.V1 = ctx.S1 << 4;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.S2 + ctx.V0;
                mem.WriteU16(ctx.S0 + 48u, (ushort)ctx.V0);
                PlaceBelowProbe(ctx, mem);
                if (!AdvanceDrop(ctx, mem)) {
                    break;
                }
            }
            return;
        }
        ctx.A0 = 0x80080000u;
        ctx.A0 = ctx.A0 - 10152u;
        if (!AllocateEntity(ctx, m, 53u, 0x801D10F4u)) {
            return;
        }
        CreateFromPlayer(ctx, m, 0x801D110Cu);
        ctx.V1 = mem.ReadU32(ctx.FP + 12u);
        ctx.V0 = 0x40000u;
        ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
        if (ctx.V0 != 0u) {
            ctx.V0 = ctx.S2 + 1u;
        } else {
            ctx.V0 = ctx.S2 + 2u;
        }
        mem.WriteU16(ctx.S0 + 48u, (ushort)ctx.V0);
        mem.WriteU16(ctx.S0 + 48u, (ushort)ctx.S2);
        PlaceBelowProbe(ctx, mem);
        ctx.V0 = mem.ReadU16(ctx.FP + 36u);
        mem.WriteU16(ctx.S0 + 36u, (ushort)ctx.V0);
    }

    /// <summary>
    /// Spawns one id-54 entity when the depth does not exceed S6 and both probe words reach 6. The
    /// case depends on whether the current X in SP+24 equals the X stored by the last call at +128.
    /// </summary>
    private static void TrySpawnRipple(CpuContext ctx, IMemory m) {
        var mem = (PSMemory)m;
        ctx.S2 = 0x80180000u;
        ctx.S2 = ctx.S2 + 5050u;
        ctx.V0 = mem.ReadU16(ctx.SP + 48u);
        ctx.T0 = mem.ReadU16(ctx.SP + 24u);
        ctx.V1 = (uint)(short)mem.ReadU16(ctx.S4 + 128u);
        ctx.S5 = ctx.V0 << 1;
        ctx.V0 = ctx.T0 << 16;
        ctx.V0 = (uint)((int)ctx.V0 >> 16);
        ctx.At = 0x80180000u;
        ctx.At = ctx.At + ctx.S5;
        // S1 is this column's 5050-table entry, copied to the new entity's +138 in both cases.
        ctx.S1 = mem.ReadU16(ctx.At + 5050u);
        bool unmoved = ctx.V0 == ctx.V1;
        ctx.V0 = ctx.S3 << 16;
        if (!unmoved) {
            ctx.S5 = (uint)((int)ctx.V0 >> 16);
            ctx.S2 = ctx.S6 & 0xFFFFu;
            ctx.V0 = (uint)((int)ctx.S2 < (int)ctx.S5 ? 1 : 0);
            if (ctx.V0 != 0u || !HasRippleClearance(ctx, mem)) {
                return;
            }
            ctx.A0 = 0x80080000u;
            ctx.A0 = ctx.A0 - 10152u;
            if (!AllocateEntity(ctx, m, 54u, 0x801D11FCu)) {
                return;
            }
            CreateFromPlayer(ctx, m, 0x801D1214u);
            PlaceBelowProbe(ctx, mem);
            // With a nonzero word at FP+8, +48 = (S6 - depth)>>3, and 5 becomes 4; e.g. S6 40 and
            // depth 0 give 4, depth 12 gives 3. A zero word gives 0.
            ctx.V0 = mem.ReadU32(ctx.FP + 8u);
            if (ctx.V0 != 0u) {
                ctx.V0 = ctx.S2 - ctx.S5;
                ctx.V0 = (uint)((int)ctx.V0 >> 3);
                mem.WriteU16(ctx.S0 + 48u, (ushort)ctx.V0);
                ctx.V1 = mem.ReadU16(ctx.S0 + 48u);
                ctx.V0 = 5u;
                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = 4u;
                    mem.WriteU16(ctx.S0 + 48u, (ushort)ctx.V0);
                }
            } else {
                mem.WriteU16(ctx.S0 + 48u, (ushort)0);
            }
            ctx.V0 = mem.ReadU16(ctx.SP + 48u);
            ctx.T0 = mem.ReadU16(ctx.SP + 48u);
            ctx.V0 = ctx.V0 << 1;
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V1 = mem.ReadU16(ctx.At + 5040u);
            ctx.V0 = mem.ReadU16(ctx.S0 + 48u);
            mem.WriteU16(ctx.S0 + 136u, (ushort)ctx.T0);
            mem.WriteU16(ctx.S0 + 138u, (ushort)ctx.S1);
            // The final +48 puts the column's 5040-table entry in the high byte above that low
            // value.
            ctx.V1 = ctx.V1 << 8;
            ctx.V0 = ctx.V0 | ctx.V1;
        } else {
            // With X unchanged, a zero 5050-table entry for the column skips the ripple.
            ctx.V0 = ctx.S1 << 16;
            ctx.V1 = ctx.S3 << 16;
            if (ctx.V0 == 0u) {
                return;
            }
            ctx.V1 = (uint)((int)ctx.V1 >> 16);
            ctx.V0 = ctx.S6 & 0xFFFFu;
            ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.V1 ? 1 : 0);
            if (ctx.V0 != 0u || !HasRippleClearance(ctx, mem)) {
                return;
            }
            ctx.A0 = 0x80080000u;
            ctx.A0 = ctx.A0 - 10152u;
            if (!AllocateEntity(ctx, m, 54u, 0x801D12E8u)) {
                return;
            }
            CreateFromPlayer(ctx, m, 0x801D1300u);
            PlaceBelowProbe(ctx, mem);
            ctx.V0 = ctx.S2 + ctx.S5;
            // S2 still holds 0x80180000+5050 and S5 column*16, so subtracting 10 reads the same
            // 5040-table entry as the other case; here the low byte of +48 stays zero.
            ctx.V0 = mem.ReadU16(ctx.V0 - 10u);
            ctx.T0 = mem.ReadU16(ctx.SP + 48u);
            mem.WriteU16(ctx.S0 + 138u, (ushort)ctx.S1);
            ctx.V0 = ctx.V0 << 8;
            mem.WriteU16(ctx.S0 + 136u, (ushort)ctx.T0);
        }
        mem.WriteU16(ctx.S0 + 48u, (ushort)ctx.V0);
        ctx.V0 = mem.ReadU16(ctx.FP + 36u);
        mem.WriteU16(ctx.S0 + 36u, (ushort)ctx.V0);
        ctx.V0 = 8u;
        mem.WriteU16(ctx.S4 + 126u, (ushort)ctx.V0);
    }

    /// <summary>
    /// Adds the column's 5050-table entry, scaled and multiplied by 16, to the 32-bit word at FP,
    /// unless the entry lies within ±4096, the scaled amount is zero or a direction bit blocks it.
    /// </summary>
    private static void ApplyWaterCurrent(CpuContext ctx, PSMemory mem) {
        ctx.V0 = mem.ReadU16(ctx.SP + 40u);
        if (ctx.V0 == 0u) {
            return;
        }
        ctx.V0 = mem.ReadU16(ctx.SP + 48u);
        ctx.V0 = ctx.V0 << 1;
        ctx.At = 0x80180000u;
        ctx.At = ctx.At + ctx.V0;
        ctx.S1 = mem.ReadU16(ctx.At + 5050u);
        // (S1+4096)&0xFFFF < 8193 holds exactly when S1 read signed is in -4096..4096.
        ctx.V0 = ctx.S1 + 4096u;
        ctx.V0 = ctx.V0 & 0xFFFFu;
        ctx.V0 = (uint)(ctx.V0 < 8193u ? 1 : 0);
        bool weak = ctx.V0 != 0u;
        ctx.V0 = ctx.S3 << 16;
        if (weak) {
            return;
        }
        ctx.V1 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = ctx.S6 & 0xFFFFu;
        ctx.V0 = (uint)((int)ctx.V1 < (int)ctx.V0 ? 1 : 0);
        bool partlySubmerged = ctx.V0 != 0u;
        ctx.V0 = ctx.S1 << 16;
        // With depth below S6 the entry is scaled by depth/80: multiplying by 0x66666667, shifting
        // HI right by 5 and subtracting the sign divides by 80 toward zero. Example: entry 5000,
        // depth 16 gives 80000/80 = 1000.
        if (partlySubmerged) {
            ctx.V0 = (uint)((int)ctx.V0 >> 16);
            long product = (long)(int)ctx.V0 * (long)(int)ctx.V1;
            ctx.LO = (uint)product;
            ctx.HI = (uint)(product >> 32);
            ctx.V1 = ctx.LO;
            ctx.V0 = 0x66660000u;
            ctx.V0 = ctx.V0 | 0x6667u;
            long scaled = (long)(int)ctx.V1 * (long)(int)ctx.V0;
            ctx.LO = (uint)scaled;
            ctx.HI = (uint)(scaled >> 32);
            ctx.V1 = (uint)((int)ctx.V1 >> 31);
            ctx.V0 = ctx.HI;
            ctx.V0 = (uint)((int)ctx.V0 >> 5);
            ctx.S1 = ctx.V0 - ctx.V1;
        } else {
            ctx.T0 = mem.ReadU32(ctx.SP + 56u);
            ctx.V0 = ctx.T0 & 1u;
            bool reduced = ctx.V0 != 0u;
            ctx.V0 = ctx.S1 << 16;
            if (reduced) {
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V1 = ctx.V0 << 1;
                ctx.V1 = ctx.V1 + ctx.V0;
                if ((int)ctx.V1 < 0) {
                    ctx.V1 = ctx.V1 + 3u;
                }
                ctx.S1 = ctx.V1 >> 2;
            } else {
                ctx.V1 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = ctx.V0 >> 31;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.S1 = ctx.V1 >> 1;
            }
        }
        ctx.V0 = ctx.S1 << 16;
        ctx.V1 = (uint)((int)ctx.V0 >> 16);
        if (ctx.V1 == 0u) {
            return;
        }
        ctx.V0 = 0x80070000u;
        ctx.V0 = mem.ReadU32(ctx.V0 + 12064u);
        // A negative amount tests bit 8 and a positive one bit 4 of the word at 0x80070000+12064;
        // a set bit cancels the push.
        ctx.V0 = ctx.V0 & ((int)ctx.V1 < 0 ? 8u : 4u);
        bool blocked = ctx.V0 != 0u;
        ctx.V0 = ctx.S1 << 16;
        if (blocked) {
            return;
        }
        ctx.V1 = mem.ReadU32(ctx.FP);
        // (S1<<16)>>12 is S1*16 with sign; e.g. 1000 adds 16000 to the word at FP.
        ctx.V0 = (uint)((int)ctx.V0 >> 12);
        ctx.V0 = ctx.V0 + ctx.V1;
        mem.WriteU32(ctx.FP, ctx.V0);
    }

    /// <summary>
    /// Stores how far the signed depth in V1 exceeds each limit, or 0; e.g. depth 20 with limits 16
    /// and 48 stores 4 and 0.
    /// </summary>
    private static void StoreWaterDepth(CpuContext ctx, PSMemory mem, uint shallowLimit, uint deepLimit) {
        ctx.At = 0x80090000u;
        ctx.V0 = ctx.V1 - shallowLimit;
        mem.WriteU32(ctx.At + 29772u, (int)ctx.V1 > (int)shallowLimit ? ctx.V0 : 0u);
        ctx.V0 = ctx.V1 - deepLimit;
        mem.WriteU32(ctx.At + 29776u, (int)ctx.V1 > (int)deepLimit ? ctx.V0 : 0u);
    }

    /// <summary>
    /// Packs a value into S2: (14 - first word)&lt;&lt;11 if the first word is under 14, else
    /// (second word + 14)&lt;&lt;11 if the second is; plus the 5040 entry &lt;&lt;8 and the 5046 or
    /// 5048 entry &lt;&lt;5. Neither under 14 leaves only the 5040 entry &lt;&lt;8. Example: first
    /// word 10, entries 3 and 2 give 8192+768+64 = 9024.
    /// </summary>
    private static void LookUpSurfaceTile(CpuContext ctx, PSMemory mem, uint depthAddress, uint tileOffset) {
        ctx.A0 = (uint)(short)mem.ReadU16(depthAddress);
        if ((int)ctx.A0 < 14) {
            ctx.V1 = (14u - ctx.A0) << 11;
            ctx.At = 0x80180000u + tileOffset;
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.At + 5040u) << 8;
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.At + 5046u) << 5;
            ctx.V1 = ctx.V1 + ctx.A0;
            ctx.S2 = ctx.V1 + ctx.V0;
            return;
        }
        ctx.A0 = (uint)(short)mem.ReadU16(depthAddress + 2u);
        if ((int)ctx.A0 < 14) {
            ctx.A0 = (ctx.A0 + 14u) << 11;
            ctx.At = 0x80180000u + tileOffset;
            ctx.V1 = (uint)(short)mem.ReadU16(ctx.At + 5040u) << 8;
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.At + 5048u) << 5;
            ctx.A0 = ctx.A0 + ctx.V1;
            ctx.S2 = ctx.A0 + ctx.V0;
            return;
        }
        ctx.At = 0x80180000u + tileOffset;
        ctx.V0 = (uint)(short)mem.ReadU16(ctx.At + 5040u);
        ctx.S2 = ctx.V0 << 8;
    }

    /// <summary>
    /// Takes the kind from bits 8–10 of S2, falls back to bits 5–7 when that is 0 or 7, and uses 0
    /// if that is also 0 or 7; e.g. 9024 gives 3. V0 gets kind&lt;&lt;16 so callers can test it
    /// directly.
    /// </summary>
    private static void SelectTileKind(CpuContext ctx) {
        ctx.V0 = ctx.S2 >> 8;
        ctx.V0 = ctx.V0 & 7u;
        ctx.V1 = ctx.V0;
        ctx.S1 = ctx.V0;
        if (ctx.V1 == 0u || ctx.V1 == 7u) {
            ctx.V0 = ctx.S2 >> 5;
            ctx.V0 = ctx.V0 & 7u;
            ctx.V1 = ctx.V0;
            ctx.S1 = ctx.V0;
            if (ctx.V1 == 0u || ctx.V1 == 7u) {
                ctx.S1 = 0u;
            }
        }
        ctx.V0 = ctx.S1 << 16;
    }

    /// <summary>
    /// Both signed probe words at SP+16 and SP+18 must be at least 6.
    /// </summary>
    private static bool HasRippleClearance(CpuContext ctx, PSMemory mem) {
        ctx.V0 = (uint)(short)mem.ReadU16(ctx.SP + 16u);
        ctx.V0 = (uint)((int)ctx.V0 < 6 ? 1 : 0);
        if (ctx.V0 != 0u) {
            return false;
        }
        ctx.V0 = (uint)(short)mem.ReadU16(ctx.SP + 18u);
        ctx.V0 = (uint)((int)ctx.V0 < 6 ? 1 : 0);
        return ctx.V0 == 0u;
    }

    /// <summary>
    /// Calls the code at 0x801C54D4 through Dispatcher with A0 and A1 = A0+6016; the returned V0 is
    /// kept in S0 as the new entity. A0 is then set to the id that CreateFromPlayer passes on, so
    /// the two calls must stay in that order.
    /// </summary>
    private static bool AllocateEntity(CpuContext ctx, IMemory m, uint entityId, uint returnAddress) {
        ctx.A1 = ctx.A0 + 6016u;
        ctx.RA = returnAddress;
        Dispatcher.Call(ctx, m, 0x801C54D4u);
        ctx.S0 = ctx.V0;
        ctx.A0 = entityId;
        return ctx.S0 != 0u;
    }

    /// <summary>
    /// Passes the id from A0, the FP structure as A1 and the new entity as A2.
    /// </summary>
    private static void CreateFromPlayer(CpuContext ctx, IMemory m, uint returnAddress) {
        ctx.A1 = ctx.FP;
        ctx.A2 = ctx.S0;
        ctx.RA = returnAddress;
        CreateEntityFromEntity_no3(ctx, m);
    }

    /// <summary>
    /// Moves the new entity's +6 by S7 minus the depth.
    /// </summary>
    private static void PlaceBelowProbe(CpuContext ctx, PSMemory mem) {
        ctx.V0 = mem.ReadU16(ctx.S0 + 6u);
        ctx.V1 = ctx.S7 - ctx.S3;
        ctx.V0 = ctx.V0 + ctx.V1;
        mem.WriteU16(ctx.S0 + 6u, (ushort)ctx.V0);
    }

    /// <summary>
    /// Counts the entity just made, copies FP+36 into its +36, and returns true while fewer than
    /// eight have been made.
    /// </summary>
    private static bool AdvanceDrop(CpuContext ctx, PSMemory mem) {
        ctx.V0 = ctx.S2 + 1u;
        ctx.S2 = ctx.V0;
        ctx.V0 = ctx.V0 << 16;
        ctx.V0 = (uint)((int)ctx.V0 >> 16);
        ctx.V1 = mem.ReadU16(ctx.FP + 36u);
        ctx.V0 = (uint)((int)ctx.V0 < 8 ? 1 : 0);
        mem.WriteU16(ctx.S0 + 36u, (ushort)ctx.V1);
        return ctx.V0 != 0u;
    }
}
