/*
 * Entity and palette routines that work on a shared register context (ctx) and emulated memory:
 * arguments arrive in A0–A3, results come back in V0, and each method saves the callee-saved
 * registers and RA in a frame cut from SP, then restores them before returning. The per-entity
 * routines branch on the halfword at entity+44. When it is zero they run one-time setup through
 * InitializeEntity_no0. InitializeUnkEntity_no0 and EntityBigRedFireball_no0 otherwise move the
 * entity with MoveEntity_no0 and destroy it when the routine at 0x801C7930 returns zero.
 * MakeExplosions_no0 spawns entities and seeds +128, +132 and +133, the same offsets
 * EntityBigRedFireball_no0 turns into the words at +8 and +12. ClutLerp_no0 uploads blended
 * palettes, and PlaySfxPositional_no0 derives pan and volume from an entity position.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_no0 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_no0(CpuContext ctx, IMemory mem) {
        PSMemory psMem = (PSMemory)mem;
        // Frame of 24 bytes holds S0 and RA, because the nested calls overwrite both and the
        // caller expects them unchanged.
        ctx.SP -= 24;
        psMem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.S0 = ctx.A0;
        psMem.WriteU32(ctx.SP + 20, ctx.RA);
        ctx.V0 = psMem.ReadU16(ctx.S0 + 44);
        if (ctx.V0 == 0) {
            ctx.A0 = 0x80180000;
            ctx.A0 += 2684;
            // RA is loaded with the address the callee would return to, so any callee that reads
            // or saves RA sees a consistent value.
            ctx.RA = 0x801CC06C;
            InitializeEntity_no0(ctx, mem);
            ctx.V0 = 240;
            psMem.WriteU8(ctx.S0 + 108, (byte)ctx.V0);
            ctx.V0 = 416;
            psMem.WriteU16(ctx.S0 + 26, (ushort)ctx.V0);
            psMem.WriteU16(ctx.S0 + 28, (ushort)ctx.V0);
            ctx.V0 = 8;
            psMem.WriteU16(ctx.S0 + 84, (ushort)ctx.V0);
            ctx.V0 = 1;
            psMem.WriteU16(ctx.S0 + 86, (ushort)ctx.V0);
            // The two branches below differ only in how +22 is set. Both store +36 plus 16 back to
            // +36.
            ctx.V0 = psMem.ReadU16(ctx.S0 + 36);
            ctx.V1 = psMem.ReadU16(ctx.S0 + 48);
            ctx.V0 += 16;
            // A zero halfword at +48 selects the constant 33120 for +22; any nonzero value at +48
            // is copied into +22 instead.
            if (ctx.V1 == 0) {
                psMem.WriteU16(ctx.S0 + 36, (ushort)ctx.V0);
                ctx.V0 = 33120;
                psMem.WriteU16(ctx.S0 + 22, (ushort)ctx.V0);
            } else {
                psMem.WriteU16(ctx.S0 + 36, (ushort)ctx.V0);
                ctx.V0 = psMem.ReadU16(ctx.S0 + 48);
                psMem.WriteU16(ctx.S0 + 22, (ushort)ctx.V0);
            }
            // Incrementing +44 makes the next call take the move-and-check path rather than
            // repeating setup.
            ctx.V0 = psMem.ReadU16(ctx.S0 + 44);
            ctx.V0 += 1;
            psMem.WriteU16(ctx.S0 + 44, (ushort)ctx.V0);
        } else {
            ctx.RA = 0x801CC0D4;
            MoveEntity_no0(ctx, mem);
            ctx.A0 = 0x80180000;
            ctx.A0 += 7172;
            ctx.A1 = ctx.S0;
            ctx.RA = 0x801CC0E4;
            Dispatcher.Call(ctx, mem, 0x801C7930);
            // A zero V0 from the check routine ends the entity through DestroyEntity_no0; any
            // other value leaves it alive.
            if (ctx.V0 == 0) {
                ctx.A0 = ctx.S0;
                ctx.RA = 0x801CC0F4;
                DestroyEntity_no0(ctx, mem);
            }
        }
        ctx.RA = psMem.ReadU32(ctx.SP + 20);
        ctx.S0 = psMem.ReadU32(ctx.SP + 16);
        ctx.SP += 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_no0(CpuContext ctx, IMemory mem) {
        PSMemory psMem = (PSMemory)mem;
        ctx.SP -= 32;
        psMem.WriteU32(ctx.SP + 24, ctx.S2);
        ctx.S2 = ctx.A1;
        psMem.WriteU32(ctx.SP + 20, ctx.S1);
        ctx.S1 = ctx.A2;
        psMem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.S0 = ctx.A0;
        psMem.WriteU32(ctx.SP + 28, ctx.RA);
        ctx.A0 = ctx.S1;
        ctx.RA = 0x801CC130;
        DestroyEntity_no0(ctx, mem);
        // The id is stored at +38 before masking; WriteU16 keeps the same low 16 bits either way.
        psMem.WriteU16(ctx.S1 + 38, (ushort)ctx.S0);
        // The id is masked to 16 bits and scaled by 4 to index a table of words at
        // 0x80180000+2332. For example, id 5 reads the word at 0x80180000+2352, and that word is
        // stored at +40.
        ctx.S0 = ctx.S0 & 0xFFFF;
        ctx.S0 <<= 2;
        ctx.At = 0x80180000;
        ctx.At += ctx.S0;
        ctx.V0 = psMem.ReadU32(ctx.At + 2332);
        psMem.WriteU32(ctx.S1 + 40, ctx.V0);
        // Halfwords +2, +6, +90, +36 and +84 are copied from the source to the destination
        // unchanged.
        ctx.V0 = psMem.ReadU16(ctx.S2 + 2);
        psMem.WriteU16(ctx.S1 + 2, (ushort)ctx.V0);
        ctx.V0 = psMem.ReadU16(ctx.S2 + 6);
        psMem.WriteU16(ctx.S1 + 6, (ushort)ctx.V0);
        ctx.V0 = psMem.ReadU16(ctx.S2 + 90);
        psMem.WriteU16(ctx.S1 + 90, (ushort)ctx.V0);
        ctx.V0 = psMem.ReadU16(ctx.S2 + 36);
        // +52 receives the fixed word 0xCD002000, built from 0xCD000000 and 0x2000.
        ctx.V1 = 0xCD000000;
        psMem.WriteU16(ctx.S1 + 36, (ushort)ctx.V0);
        ctx.V0 = psMem.ReadU16(ctx.S2 + 84);
        ctx.V1 |= 0x2000;
        psMem.WriteU32(ctx.S1 + 52, ctx.V1);
        psMem.WriteU16(ctx.S1 + 84, (ushort)ctx.V0);
        ctx.V1 = psMem.ReadU16(ctx.S2 + 22);
        // When bit 0x8000 of the source's +22 is set, the destination takes the source's +106
        // instead; otherwise the source's +22 is copied as is.
        ctx.V0 = ctx.V1 & 0x8000;
        if (ctx.V0 != 0) {
            ctx.V0 = psMem.ReadU16(ctx.S2 + 106);
            psMem.WriteU16(ctx.S1 + 22, (ushort)ctx.V0);
        } else {
            psMem.WriteU16(ctx.S1 + 22, (ushort)ctx.V1);
        }
        ctx.RA = psMem.ReadU32(ctx.SP + 28);
        ctx.S2 = psMem.ReadU32(ctx.SP + 24);
        ctx.S1 = psMem.ReadU32(ctx.SP + 20);
        ctx.S0 = psMem.ReadU32(ctx.SP + 16);
        ctx.SP += 32;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeExplosions_no0(CpuContext ctx, IMemory mem) {
        PSMemory psMem = (PSMemory)mem;
        ctx.SP -= 48;
        psMem.WriteU32(ctx.SP + 40, ctx.RA);
        psMem.WriteU32(ctx.SP + 36, ctx.S5);
        psMem.WriteU32(ctx.SP + 32, ctx.S4);
        psMem.WriteU32(ctx.SP + 28, ctx.S3);
        psMem.WriteU32(ctx.SP + 24, ctx.S2);
        psMem.WriteU32(ctx.SP + 20, ctx.S1);
        psMem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.RA = 0x801CC1F4;
        Random_no0(ctx, mem);
        // S4 keeps the low two bits of the first random value, 0..3.
        ctx.S4 = ctx.V0 & 3;
        ctx.RA = 0x801CC1FC;
        Random_no0(ctx, mem);
        // (rand & 0xF) << 8 minus 2048 spans -2048 to 1792 in steps of 256. For example, 9 gives
        // 2304 - 2048 = 256.
        ctx.V0 = ctx.V0 & 0xF;
        ctx.V0 <<= 8;
        ctx.S3 = ctx.V0 - 2048;
        ctx.S1 = 0;
        // S2 = 0x80080000-10152 and S2+6016 are the two bounds passed to AllocEntity_no0 on every
        // pass. A0 is reloaded each pass because the calls overwrite it.
        ctx.S2 = 0x80080000;
        ctx.S2 -= 10152;
        ctx.S5 = 6;
        ctx.A0 = ctx.S2;
        while (true) {
            Interrupts.Poll(ctx, mem);
            ctx.A1 = ctx.S2 + 6016;
            ctx.RA = 0x801CC224;
            AllocEntity_no0(ctx, mem);
            ctx.S0 = ctx.V0;
            ctx.A0 = 2;
            // AllocEntity_no0 returning zero skips this pass; the loop still counts it, so fewer
            // than six entities may be created.
            if (ctx.S0 != 0) {
                ctx.A1 = 0x80070000;
                ctx.A1 = psMem.ReadU32(ctx.A1 - 15432);
                ctx.A2 = ctx.S0;
                ctx.RA = 0x801CC240;
                CreateEntityFromEntity_no0(ctx, mem);
                // +133 counts down 6, 5, 4, 3, 2, 1 as S1 runs from 0 to 5.
                ctx.V0 = ctx.S5 - ctx.S1;
                psMem.WriteU8(ctx.S0 + 133, (byte)ctx.V0);
                psMem.WriteU16(ctx.S0 + 128, (ushort)ctx.S3);
                psMem.WriteU8(ctx.S0 + 132, (byte)ctx.S4);
            }
            ctx.S1 += 1;
            ctx.V0 = (int)ctx.S1 < 6 ? 1u : 0u;
            if (ctx.V0 == 0) break;
            ctx.A0 = ctx.S2;
        }
        ctx.A0 = ctx.S2;
        ctx.RA = psMem.ReadU32(ctx.SP + 40);
        ctx.S5 = psMem.ReadU32(ctx.SP + 36);
        ctx.S4 = psMem.ReadU32(ctx.SP + 32);
        ctx.S3 = psMem.ReadU32(ctx.SP + 28);
        ctx.S2 = psMem.ReadU32(ctx.SP + 24);
        ctx.S1 = psMem.ReadU32(ctx.SP + 20);
        ctx.S0 = psMem.ReadU32(ctx.SP + 16);
        ctx.SP += 48;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_no0(CpuContext ctx, IMemory mem) {
        PSMemory psMem = (PSMemory)mem;
        ctx.SP -= 32;
        psMem.WriteU32(ctx.SP + 20, ctx.S1);
        ctx.S1 = ctx.A0;
        psMem.WriteU32(ctx.SP + 24, ctx.RA);
        psMem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.V0 = psMem.ReadU16(ctx.S1 + 44);
        if (ctx.V0 == 0) {
            ctx.A0 = 0x80180000;
            ctx.A0 += 2684;
            ctx.RA = 0x801CC2BC;
            InitializeEntity_no0(ctx, mem);
            ctx.V1 = psMem.ReadU8(ctx.S1 + 24);
            ctx.V0 = 2;
            psMem.WriteU16(ctx.S1 + 84, (ushort)ctx.V0);
            ctx.V0 = 33206;
            psMem.WriteU16(ctx.S1 + 22, (ushort)ctx.V0);
            ctx.V0 = 112;
            psMem.WriteU8(ctx.S1 + 108, (byte)ctx.V0);
            ctx.V0 = 192;
            psMem.WriteU16(ctx.S1 + 36, (ushort)ctx.V0);
            ctx.V0 = psMem.ReadU8(ctx.S1 + 25);
            // Bits 0x30 are OR-ed into byte +24 and bits 0xC into byte +25, keeping whatever those
            // bytes already held.
            ctx.V1 |= 0x30;
            psMem.WriteU8(ctx.S1 + 24, (byte)ctx.V1);
            ctx.V1 = psMem.ReadU8(ctx.S1 + 132);
            ctx.V0 |= 0xC;
            psMem.WriteU8(ctx.S1 + 25, (byte)ctx.V0);
            ctx.V0 = 1;
            // Byte +132 selects the adjustment. Value 1 lowers +133 by 3 (adding 253 wraps within
            // the byte) and subtracts 2048 from +128 when +133 is at least 4. Value 2 adds
            // +133*192 to +128. Any other value changes neither.
            if (ctx.V1 == ctx.V0) {
                ctx.V0 = 2;
                ctx.V0 = psMem.ReadU8(ctx.S1 + 133);
                ctx.V0 = (int)ctx.V0 < 4 ? 1u : 0u;
                if (ctx.V0 != 0) {
                    ctx.A0 = 0x2AAA0000;
                } else {
                    ctx.A0 = 0x2AAA0000;
                    ctx.V0 = psMem.ReadU8(ctx.S1 + 133);
                    ctx.V1 = psMem.ReadU16(ctx.S1 + 128);
                    ctx.V0 += 253;
                    ctx.V1 -= 2048;
                    psMem.WriteU8(ctx.S1 + 133, (byte)ctx.V0);
                    psMem.WriteU16(ctx.S1 + 128, (ushort)ctx.V1);
                }
            } else {
                ctx.V0 = 2;
                if (ctx.V1 == ctx.V0) {
                    ctx.A0 = 0x2AAA0000;
                    ctx.V0 = psMem.ReadU8(ctx.S1 + 133);
                    // (v<<1)+v gives v*3, and the shift by 6 makes it v*192. For example, +133 = 3
                    // adds 576 to +128.
                    ctx.V1 = (uint)ctx.V0 << 1;
                    ctx.V1 += ctx.V0;
                    ctx.V0 = psMem.ReadU16(ctx.S1 + 128);
                    ctx.V1 <<= 6;
                    ctx.V0 += ctx.V1;
                    psMem.WriteU16(ctx.S1 + 128, (ushort)ctx.V0);
                } else {
                    ctx.A0 = 0x2AAA0000;
                }
            }
            // Speed S0 = (+133 * 320) / 24, rounded toward zero. The multiply-high by 0x2AAAAAAB
            // divides by 6, the shift by 2 divides by 4, and subtracting the sign bit corrects
            // negative results. For example, +133 = 3 gives 960/24 = 40.
            ctx.V0 = psMem.ReadU8(ctx.S1 + 133);
            ctx.A0 |= 0xAAAB;
            ctx.V1 = (uint)ctx.V0 << 2;
            ctx.V1 += ctx.V0;
            ctx.V1 = (uint)((uint)ctx.V1 << 6);
            ctx.LO = (uint)((long)(int)ctx.V1 * (long)(int)ctx.A0); ctx.HI = (uint)(((long)(int)ctx.V1 * (long)(int)ctx.A0) >> 32);
            ctx.V0 = psMem.ReadU16(ctx.S1 + 128);
            // The value at +128 is wrapped to 0..4095, and the same masked value is written to
            // +30.
            ctx.V0 &= 0xFFF;
            psMem.WriteU16(ctx.S1 + 128, (ushort)ctx.V0);
            ctx.A0 = (uint)(short)psMem.ReadU16(ctx.S1 + 128);
            ctx.V1 = (uint)((int)ctx.V1 >> 31);
            psMem.WriteU16(ctx.S1 + 30, (ushort)ctx.V0);
            ctx.S0 = ctx.HI;
            ctx.S0 = (uint)((int)ctx.S0 >> 2);
            ctx.S0 = (uint)((uint)ctx.S0 - ctx.V1);
            ctx.RA = 0x801CC3A8;
            // rsin(+128) times the speed is stored as the word at +8, and the negated rcos product
            // as the word at +12. For example, speed 40 with rcos result 4096 stores -163840 at
            // +12.
            SoTN_main.rsin(ctx, mem);
            ctx.LO = (uint)((long)(int)ctx.S0 * (long)(int)ctx.V0); ctx.HI = (uint)(((long)(int)ctx.S0 * (long)(int)ctx.V0) >> 32);
            ctx.A0 = (uint)(short)psMem.ReadU16(ctx.S1 + 128);
            ctx.V0 = ctx.LO;
            psMem.WriteU32(ctx.S1 + 8, ctx.V0);
            ctx.RA = 0x801CC3BC;
            SoTN_main.rcos(ctx, mem);
            ctx.LO = (uint)((long)(int)ctx.S0 * (long)(int)ctx.V0); ctx.HI = (uint)(((long)(int)ctx.S0 * (long)(int)ctx.V0) >> 32);
            ctx.V0 = ctx.LO;
            ctx.V0 = (uint)(0 - ctx.V0);
            psMem.WriteU32(ctx.S1 + 12, ctx.V0);
        }
        ctx.V0 = psMem.ReadU16(ctx.S1 + 80);
        // Once +80 reaches 13, every call scales the words at +8 and +12 to three quarters,
        // dividing by 4 toward zero first. Adding 3 to negatives before the arithmetic shift
        // gives, for example, -10 → -2 → -6, and 10 → 2 → 6.
        ctx.V0 = (int)ctx.V0 < 13 ? 1u : 0u;
        if (ctx.V0 == 0) {
            ctx.V1 = psMem.ReadU32(ctx.S1 + 8);
            if ((int)ctx.V1 < 0) {
                ctx.V1 += 3;
            }
            ctx.V1 = (uint)((int)ctx.V1 >> 2);
            ctx.V0 = ctx.V1 << 1;
            ctx.A0 = psMem.ReadU32(ctx.S1 + 12);
            ctx.V0 += ctx.V1;
            if ((int)ctx.A0 >= 0) {
                psMem.WriteU32(ctx.S1 + 8, ctx.V0);
            } else {
                psMem.WriteU32(ctx.S1 + 8, ctx.V0);
                ctx.A0 += 3;
            }
            ctx.V1 = (uint)((int)ctx.A0 >> 2);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 += ctx.V1;
            psMem.WriteU32(ctx.S1 + 12, ctx.V0);
        }
        ctx.RA = 0x801CC428;
        MoveEntity_no0(ctx, mem);
        ctx.A0 = 0x80180000;
        ctx.A0 += 6820;
        ctx.A1 = ctx.S1;
        ctx.RA = 0x801CC438;
        Dispatcher.Call(ctx, mem, 0x801C7930);
        if (ctx.V0 == 0) {
            ctx.A0 = ctx.S1;
            ctx.RA = 0x801CC448;
            DestroyEntity_no0(ctx, mem);
        }
        ctx.RA = psMem.ReadU32(ctx.SP + 24);
        ctx.S1 = psMem.ReadU32(ctx.SP + 20);
        ctx.S0 = psMem.ReadU32(ctx.SP + 16);
        ctx.SP += 32;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ClutLerp_no0(CpuContext ctx, IMemory mem) {
        PSMemory psMem = (PSMemory)mem;
        ctx.SP -= 96;
        psMem.WriteU32(ctx.SP + 84, ctx.S5);
        // The fifth argument, at caller SP+16 and so at SP+112 after this 96-byte frame, is the
        // first slot written in the result table.
        ctx.S5 = psMem.ReadU16(ctx.SP + 112);
        psMem.WriteU32(ctx.SP + 72, ctx.S2);
        ctx.S2 = ctx.A0;
        psMem.WriteU32(ctx.SP + 64, ctx.S0);
        ctx.S0 = 0;
        psMem.WriteU32(ctx.SP + 92, ctx.RA);
        psMem.WriteU32(ctx.SP + 88, ctx.S6);
        psMem.WriteU32(ctx.SP + 80, ctx.S4);
        psMem.WriteU32(ctx.SP + 76, ctx.S3);
        psMem.WriteU32(ctx.SP + 68, ctx.S1);
        // The image rectangle at SP+48 is x from the first halfword of A0, width 16 and height 1.
        // Its y is rewritten on each step.
        ctx.V1 = psMem.ReadU16(ctx.S2);
        ctx.V0 = 16;
        psMem.WriteU16(ctx.SP + 52, (ushort)ctx.V0);
        ctx.V0 = 1;
        ctx.S1 = ctx.A3;
        ctx.A1 = ctx.A1 & 0xFFFF;
        ctx.A1 <<= 5;
        psMem.WriteU16(ctx.SP + 54, (ushort)ctx.V0);
        ctx.V0 = 0x80070000;
        ctx.V0 -= 13364;
        ctx.S4 = ctx.A1 + ctx.V0;
        ctx.A2 = ctx.A2 & 0xFFFF;
        ctx.A2 <<= 5;
        ctx.S3 = ctx.A2 + ctx.V0;
        // A step count of zero or less stores only the x and produces no palettes.
        if ((int)ctx.S1 <= 0) {
            psMem.WriteU16(ctx.SP + 48, (ushort)ctx.V1);
        } else {
            psMem.WriteU16(ctx.SP + 48, (ushort)ctx.V1);
            ctx.S6 = 0x1000;
            // Step S0 uses weight t = (S0 * 4096) / S1 in 4.12 fixed point. For example, S1 = 4
            // and S0 = 1 give t = 1024 and a start weight of 3072.
            ctx.V0 = ctx.S0 << 12;
            while (true) {
                Interrupts.Poll(ctx, mem);
                if (ctx.S1 != 0) {
                    if (ctx.V0 == 0x80000000 && ctx.S1 == 0xFFFFFFFF) {
                        ctx.LO = 0x80000000;
                        ctx.HI = 0;
                    } else {
                        ctx.LO = (uint)((int)ctx.V0 / (int)ctx.S1);
                        ctx.HI = (uint)((int)ctx.V0 % (int)ctx.S1);
                    }
                }
                // Bios.Break is raised for a zero divisor or for 0x80000000 / -1. A positive step
                // count reaches neither case.
                if (ctx.S1 == 0) {
                    Bios.Break(ctx, mem);
                }
                ctx.At = 0xFFFFFFFF;
                if (ctx.S1 != ctx.At) {
                    ctx.At = 0x80000000;
                } else {
                    ctx.At = 0x80000000;
                    if (ctx.V0 == ctx.At) {
                        Bios.Break(ctx, mem);
                    }
                }
                ctx.T5 = ctx.LO;
                ctx.T4 = 0;
                ctx.T3 = ctx.S3;
                ctx.T2 = ctx.S4;
                ctx.T6 = ctx.S6 - ctx.T5;
                while (true) {
                    Interrupts.Poll(ctx, mem);
                    // Each 15-bit colour is split into 5-bit fields at bits 0, 5 and 10. Each
                    // field becomes (start*(4096-t) + end*t) >> 12. For example, red 31 blended
                    // toward 0 with t = 1024 gives 95232 >> 12 = 23.
                    ctx.A1 = psMem.ReadU16(ctx.T2);
                    ctx.V0 = ctx.A1 & 0x1F;
                    ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.T6); ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.T6) >> 32);
                    ctx.T0 = psMem.ReadU16(ctx.T3);
                    ctx.A3 = ctx.LO;
                    ctx.V0 = ctx.T0 & 0x1F;
                    ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.T5); ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.T5) >> 32);
                    ctx.A0 = psMem.ReadU16(ctx.T2);
                    ctx.T1 = ctx.LO;
                    ctx.V0 = ctx.A0 >> 5;
                    ctx.V0 &= 0x1F;
                    ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.T6); ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.T6) >> 32);
                    ctx.V1 = psMem.ReadU16(ctx.T3);
                    ctx.A2 = ctx.LO;
                    ctx.V0 = ctx.V1 >> 5;
                    ctx.V0 &= 0x1F;
                    ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.T5); ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.T5) >> 32);
                    ctx.V0 = ctx.LO;
                    ctx.A0 = (uint)ctx.A0 >> 10;
                    ctx.A0 &= 0x1F;
                    ctx.LO = (uint)((long)(int)ctx.A0 * (long)(int)ctx.T6); ctx.HI = (uint)(((long)(int)ctx.A0 * (long)(int)ctx.T6) >> 32);
                    ctx.T3 = (uint)((uint)ctx.T3 + 2);
                    ctx.T2 = (uint)((uint)ctx.T2 + 2);
                    // Bit 15 of the output is set when either input colour has it set.
                    ctx.A1 &= 0x8000;
                    ctx.T0 &= 0x8000;
                    ctx.A1 |= ctx.T0;
                    ctx.A0 = ctx.LO;
                    ctx.V1 = ctx.V1 >> 10;
                    ctx.V1 &= 0x1F;
                    ctx.LO = (uint)((long)(int)ctx.V1 * (long)(int)ctx.T5); ctx.HI = (uint)(((long)(int)ctx.V1 * (long)(int)ctx.T5) >> 32);
                    ctx.T0 = ctx.SP + 16;
                    ctx.A3 = (uint)((uint)ctx.A3 + ctx.T1);
                    ctx.A3 = ctx.A3 >> 12;
                    ctx.A1 |= ctx.A3;
                    ctx.A2 = (uint)((uint)ctx.A2 + ctx.V0);
                    ctx.A2 = ctx.A2 >> 12;
                    ctx.A2 = ctx.A2 << 5;
                    ctx.A1 |= ctx.A2;
                    ctx.V1 = ctx.T4 << 1;
                    ctx.T4 += 1;
                    ctx.V1 += ctx.T0;
                    ctx.V0 = ctx.LO;
                    ctx.A0 = (uint)((uint)ctx.A0 + ctx.V0);
                    ctx.A0 = ctx.A0 >> 12;
                    ctx.A0 = ctx.A0 << 10;
                    ctx.A1 |= ctx.A0;
                    // The loop leaves before storing the sixteenth colour, and the store after the
                    // loop writes it, so all 16 halfwords at SP+16..SP+47 are filled.
                    ctx.V0 = (int)ctx.T4 < 16 ? 1u : 0u;
                    if (ctx.V0 == 0) break;
                    psMem.WriteU16(ctx.V1, (ushort)ctx.A1);
                }
                psMem.WriteU16(ctx.V1, (ushort)ctx.A1);
                ctx.A0 = ctx.SP + 48;
                ctx.V0 = psMem.ReadU16(ctx.S2 + 2);
                ctx.A1 = ctx.T0;
                // The upload row is the second halfword of A0 plus the step number, so each blend
                // occupies its own row.
                ctx.V0 += ctx.S0;
                psMem.WriteU16(ctx.SP + 50, (ushort)ctx.V0);
                ctx.RA = 0x801CC5F8;
                SoTN_main.LoadImage(ctx, mem);
                ctx.A0 = (uint)(int)(short)psMem.ReadU16(ctx.SP + 48);
                ctx.A1 = (uint)(int)(short)psMem.ReadU16(ctx.SP + 50);
                ctx.RA = 0x801CC608;
                SoTN_main.GetClut(ctx, mem);
                // The GetClut result for step S0 is stored at index S5+S0 of the halfword table.
                ctx.V1 = ctx.S5 + ctx.S0;
                ctx.S0 = ctx.S0 + 1;
                ctx.V1 <<= 1;
                ctx.At = 0x80040000;
                ctx.At = ctx.At + ctx.V1;
                psMem.WriteU16(ctx.At - 16124, (ushort)ctx.V0);
                ctx.V0 = (int)ctx.S0 < (int)ctx.S1 ? 1u : 0u;
                if (ctx.V0 == 0) break;
                ctx.V0 = ctx.S0 << 12;
            }
            ctx.V0 = ctx.S0 << 12;
        }
        ctx.RA = psMem.ReadU32(ctx.SP + 92);
        ctx.S6 = psMem.ReadU32(ctx.SP + 88);
        ctx.S5 = psMem.ReadU32(ctx.SP + 84);
        ctx.S4 = psMem.ReadU32(ctx.SP + 80);
        ctx.S3 = psMem.ReadU32(ctx.SP + 76);
        ctx.S2 = psMem.ReadU32(ctx.SP + 72);
        ctx.S1 = psMem.ReadU32(ctx.SP + 68);
        ctx.S0 = psMem.ReadU32(ctx.SP + 64);
        ctx.SP += 96;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_no0(CpuContext ctx, IMemory mem) {
        PSMemory psMem = (PSMemory)mem;
        ctx.V0 = 0x80070000;
        ctx.V0 = psMem.ReadU32(ctx.V0 - 15432);
        ctx.SP -= 24;
        psMem.WriteU32(ctx.SP + 16, ctx.RA);
        ctx.V0 = (uint)(short)psMem.ReadU16(ctx.V0 + 2);
        // Pan = (|x-128| - 32) >> 5, limited to 0..8 after truncation to 16 bits and then negated
        // when x is below 128. For example, x = 256 gives 3, x = 0 gives -3, and x = 128 gives -1,
        // which is raised to 0.
        ctx.A1 = ctx.V0 - 128;
        if ((int)ctx.A1 >= 0) {
            ctx.V0 = ctx.A1;
        } else {
            ctx.V0 = ctx.A1;
            ctx.V0 = (uint)(0 - ctx.V0);
        }
        ctx.V0 -= 32;
        ctx.V0 = (uint)((int)ctx.V0 >> 5);
        ctx.A2 = ctx.V0;
        ctx.V0 <<= 16;
        ctx.V1 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = (int)ctx.V1 < 9 ? 1u : 0u;
        if (ctx.V0 == 0) {
            ctx.A2 = 8;
        } else if ((int)ctx.V1 < 0) {
            ctx.A2 = 0;
        }
        if ((int)ctx.A1 < 0) {
            ctx.A2 = (uint)(0 - ctx.A2);
        }
        if ((int)ctx.A1 >= 0) {
            ctx.V0 = ctx.A1;
        } else {
            ctx.V0 = ctx.A1;
            ctx.V0 = (uint)(0 - ctx.V0);
        }
        ctx.V1 = 0x80070000;
        ctx.V1 = psMem.ReadU32(ctx.V1 - 15432);
        // Distance = |x-128| - 96, plus |y-128| - 112 only when that second term is positive.
        ctx.A1 = ctx.V0 - 96;
        ctx.V0 = (uint)(short)psMem.ReadU16(ctx.V1 + 6);
        ctx.V0 -= 128;
        if ((int)ctx.V0 < 0) {
            ctx.V0 = 0 - ctx.V0;
        }
        ctx.V0 -= 112;
        if ((int)ctx.V0 <= 0) {
            ctx.V1 = ctx.A1;
        } else {
            ctx.V1 = ctx.A1;
            ctx.V1 = ctx.A1 + ctx.V0;
        }
        // Half the 16-bit distance is taken, and a negative distance counts as 0. Volume = 127
        // minus that half. For example, x = 256 and y = 128 give 32 → 16 → 111, and x = 400 gives
        // 176 → 88 → 39.
        ctx.V0 = ctx.V1 << 16;
        if ((int)ctx.V0 >= 0) {
            ctx.V0 = (uint)((int)ctx.V0 >> 17);
        } else {
            ctx.V0 = (uint)((int)ctx.V0 >> 17);
            ctx.V1 = 0;
            ctx.V0 = ctx.V1 << 16;
            ctx.V0 = (uint)((int)ctx.V0 >> 17);
        }
        ctx.V1 = 127;
        ctx.A1 = ctx.V1 - ctx.V0;
        // A volume of 0 or less skips the call entirely, so sounds far enough from the centre stay
        // silent.
        if ((int)ctx.A1 <= 0) {
            ctx.A0 <<= 16;
        } else {
            ctx.A0 <<= 16;
            ctx.A2 <<= 16;
            ctx.V0 = 0x80040000;
            ctx.V0 = psMem.ReadU32(ctx.V0 - 14248);
            // The id and pan are sign-extended from 16 bits before the indirect call; A1 carries
            // the volume.
            ctx.A0 = (uint)((int)ctx.A0 >> 16);
            ctx.A2 = (uint)((int)ctx.A2 >> 16);
            ctx.RA = 0x801CC740;
            Dispatcher.Call(ctx, mem, ctx.V0);
        }
        ctx.RA = psMem.ReadU32(ctx.SP + 16);
        ctx.SP += 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801CC750(CpuContext ctx, IMemory mem) {
        PSMemory psMem = (PSMemory)mem;
        ctx.SP -= 48;
        psMem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.S0 = ctx.A0;
        psMem.WriteU32(ctx.SP + 40, ctx.RA);
        psMem.WriteU32(ctx.SP + 36, ctx.S5);
        psMem.WriteU32(ctx.SP + 32, ctx.S4);
        psMem.WriteU32(ctx.SP + 28, ctx.S3);
        psMem.WriteU32(ctx.SP + 24, ctx.S2);
        psMem.WriteU32(ctx.SP + 20, ctx.S1);
        ctx.V0 = psMem.ReadU16(ctx.S0 + 44);
        if (ctx.V0 == 0) {
            ctx.A0 = 0x80180000;
            ctx.A0 += 2696;
            ctx.RA = 0x801CC794;
            InitializeEntity_no0(ctx, mem);
            ctx.A0 = 4;
            ctx.V0 = 0x80040000;
            ctx.V0 = psMem.ReadU32(ctx.V0 - 14408);
            ctx.A1 = 9;
            ctx.RA = 0x801CC7AC;
            Dispatcher.Call(ctx, mem, ctx.V0);
            // The result is sign-extended from 16 bits. -1 skips the record setup, and both +100
            // and bit 0x800000 of +52 are then left unchanged.
            ctx.V0 = ctx.V0 << 16;
            ctx.A1 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 0xFFFFFFFF;
            if (ctx.A1 == ctx.V0) {
                ctx.V0 = ctx.A1 << 1;
            } else {
                // The record address is 0x80080000+28652 plus index*52, built as ((i*3)*4 + i)*4.
                // For example, index 2 lands 104 bytes in.
                ctx.V0 = ctx.A1 << 1;
                ctx.V0 += ctx.A1;
                ctx.V0 <<= 2;
                ctx.V0 += ctx.A1;
                ctx.V0 <<= 2;
                ctx.V1 = 0x80080000;
                ctx.V1 += 28652;
                ctx.A0 = ctx.V0 + ctx.V1;
                ctx.S1 = 0xFFFFFFF0;
                ctx.V0 = psMem.ReadU32(ctx.S0 + 52);
                ctx.V1 = 0x800000;
                psMem.WriteU32(ctx.S0 + 100, ctx.A1);
                ctx.V0 |= ctx.V1;
                psMem.WriteU32(ctx.S0 + 52, ctx.V0);
                if (ctx.A0 != 0) {
                    ctx.T3 = 0xF;
                    ctx.T2 = 0x2A;
                    ctx.T1 = 0xC0;
                    ctx.T0 = 0xE0;
                    ctx.A3 = 0x80;
                    ctx.A2 = 0xB0;
                    ctx.A1 = 0x91;
                    ctx.V1 = 0xC1;
                    // Each record in the chain, linked through the word at its offset 0, receives
                    // the same constants in paired fields. The halfwords at +8/+32 get S1 and
                    // those at +20/+44 get S1+32, with S1 starting at -16 and rising 30 per
                    // record. For example, the second record gets 14 and 46.
                    do {
                        Interrupts.Poll(ctx, mem);
                        ctx.V0 = ctx.S1 + 32;
                        psMem.WriteU16(ctx.A0 + 26, (ushort)ctx.T3);
                        psMem.WriteU16(ctx.A0 + 14, (ushort)ctx.T2);
                        psMem.WriteU8(ctx.A0 + 36, (byte)ctx.T1);
                        psMem.WriteU8(ctx.A0 + 12, (byte)ctx.T1);
                        psMem.WriteU8(ctx.A0 + 48, (byte)ctx.T0);
                        psMem.WriteU8(ctx.A0 + 24, (byte)ctx.T0);
                        psMem.WriteU8(ctx.A0 + 25, (byte)ctx.A3);
                        psMem.WriteU8(ctx.A0 + 13, (byte)ctx.A3);
                        psMem.WriteU8(ctx.A0 + 49, (byte)ctx.A2);
                        psMem.WriteU8(ctx.A0 + 37, (byte)ctx.A2);
                        psMem.WriteU16(ctx.A0 + 32, (ushort)ctx.S1);
                        psMem.WriteU16(ctx.A0 + 8, (ushort)ctx.S1);
                        psMem.WriteU16(ctx.A0 + 44, (ushort)ctx.V0);
                        psMem.WriteU16(ctx.A0 + 20, (ushort)ctx.V0);
                        psMem.WriteU16(ctx.A0 + 22, (ushort)ctx.A1);
                        psMem.WriteU16(ctx.A0 + 10, (ushort)ctx.A1);
                        psMem.WriteU16(ctx.A0 + 46, (ushort)ctx.V1);
                        psMem.WriteU16(ctx.A0 + 34, (ushort)ctx.V1);
                        psMem.WriteU16(ctx.A0 + 38, 0);
                        psMem.WriteU16(ctx.A0 + 50, 0);
                        ctx.A0 = psMem.ReadU32(ctx.A0);
                        if (ctx.A0 == 0) break;
                        ctx.S1 += 30;
                    } while (true);
                    ctx.S1 += 30;
                }
            }
            // Slots of 188 bytes follow the entity. S2 points at a slot and S0 at that slot+2, so
            // the stores below hit slot+2, slot+6, slot+38 and slot+40, the offsets
            // MakeEntityFromId_no0 fills with position, id and the table word.
            ctx.S2 = ctx.S0 + 188;
            ctx.S1 = 0xFFFFFFF0;
            ctx.S5 = 0x16;
            ctx.S4 = 0x801D0000;
            ctx.S4 -= 14088;
            ctx.S3 = 0x8E;
            ctx.S0 = ctx.S0 + 190;
            // S1 takes the values -16, 80, 176 and 272 and stops once it reaches 304. As a result,
            // exactly four slots (entity+188 through entity+752) are reset and given id 0x16, the
            // word 0x801D0000-14088 and 0x8E at slot+6.
            do {
                Interrupts.Poll(ctx, mem);
                ctx.A0 = ctx.S2;
                ctx.RA = 0x801CC8A0;
                DestroyEntity_no0(ctx, mem);
                psMem.WriteU16(ctx.S0 + 36, (ushort)ctx.S5);
                psMem.WriteU32(ctx.S0 + 38, ctx.S4);
                psMem.WriteU16(ctx.S0 + 4, (ushort)ctx.S3);
                psMem.WriteU16(ctx.S0 + 0, (ushort)ctx.S1);
                ctx.S0 = ctx.S0 + 188;
                ctx.V0 = ctx.S1 + 96;
                ctx.S1 = ctx.V0;
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = (int)ctx.V0 < 304 ? 1u : 0u;
                if (ctx.V0 == 0) break;
                ctx.S2 = ctx.S2 + 188;
            } while (true);
            ctx.S2 = ctx.S2 + 188;
        }
        ctx.RA = psMem.ReadU32(ctx.SP + 40);
        ctx.S5 = psMem.ReadU32(ctx.SP + 36);
        ctx.S4 = psMem.ReadU32(ctx.SP + 32);
        ctx.S3 = psMem.ReadU32(ctx.SP + 28);
        ctx.S2 = psMem.ReadU32(ctx.SP + 24);
        ctx.S1 = psMem.ReadU32(ctx.SP + 20);
        ctx.S0 = psMem.ReadU32(ctx.SP + 16);
        ctx.SP += 48;
        return;
    }
}
