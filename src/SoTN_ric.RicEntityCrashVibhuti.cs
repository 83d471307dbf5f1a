/*
 * Two per-frame entity routines, each run as a state machine keyed on the halfword step at entity
 * offset 44, with the entity pointer passed in A0 and kept in a saved register.
 * RicEntityCrashVibhuti gets a handle from an indirect call and uses it to find a chain of nine
 * 52-byte nodes. It emits up to eight live nodes at a time from a shared origin, moves them each
 * frame, and spawns a factory entity where each node expires. Entity fields 124 (live nodes), 126
 * (frame count) and 128 (nodes emitted) decide when to stop emitting, when to wait for the last
 * node and when to destroy itself. RicEntityCrashReboundStoneParticles sets its parameters once,
 * then destroys itself in step 1 after four frames.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_ric {
        /// <summary>
        /// Step 0 gets the handle and initialises the nodes, step 1 emits and updates, step 2 only
        /// updates until no node is live, and step 3 sets a global halfword and destroys the
        /// entity; any other step returns with no work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityCrashVibhuti(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // A 48-byte frame holds S0 to S3 and RA, since the method overwrites them and calls
            // other routines; every path leaves through the restore at the end.
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S2);
            mem.WriteU32(c.SP + 28u, c.S1);
            mem.WriteU32(c.SP + 24u, c.S0);
            // Step 1 skips this whole block and falls through to the emit code, step 2 jumps
            // straight to the update loop with V0 = 3, and step 3 jumps to the finish with V0 = 1.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 1u;
                        goto L_80180188;
                    }
                    c.A0 = 1u;
                    goto L_80180534;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L_801803A8;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 1u;
                    goto L_80180514;
                }
                c.V0 = 1u;
                goto L_80180534;
                L_80180188:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 9u;
                c.RA = 2148980044u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 != c.V1) {
                    mem.WriteU32(c.S3 + 100u, c.V0);
                } else {
                    // On failure the entity is destroyed at once and the same global halfword that
                    // step 3 writes is set to 1.
                    mem.WriteU32(c.S3 + 100u, c.V0);
                    c.A0 = c.S3;
                    c.RA = 2148980072u;
                    DestroyEntity_ric(c, m);
                    c.V0 = 1u;
                    c.At = 2147942400u;
                    mem.WriteU16(c.At + 12142u, (ushort)c.V0);
                    goto L_80180534;
                }
                c.S0 = 0u;
                c.A0 = 255u;
                c.A1 = 1u;
                c.A3 = 2147942400u;
                c.A3 = c.A3 + 13308u;
                c.A2 = 10u;
                c.V1 = mem.ReadU32(c.S3 + 100u);
                c.V0 = 75628544u;
                mem.WriteU32(c.S3 + 52u, c.V0);
                // Node address = base + handle * 52, because ((h * 3) * 4 + h) * 4 = 52h; for
                // example handle 2 gives offset 104.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S2 = c.V0 + c.V1;
                // Each of the nine nodes gets bytes 4 to 6 set to 255, bytes 12 and 13 set to 1,
                // halfword 50 set to 10 (which has bit value 8 set, marking the node idle), and
                // halfword 38 set to a global halfword plus 8; the next node comes from the word
                // at offset 0.
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S2 + 6u, (byte)c.A0);
                    mem.WriteU8(c.S2 + 5u, (byte)c.A0);
                    mem.WriteU8(c.S2 + 4u, (byte)c.A0);
                    mem.WriteU8(c.S2 + 13u, (byte)c.A1);
                    mem.WriteU8(c.S2 + 12u, (byte)c.A1);
                    c.V0 = mem.ReadU16(c.A3);
                    c.S0 = c.S0 + 1u;
                    mem.WriteU16(c.S2 + 50u, (ushort)c.A2);
                    c.V0 = c.V0 + 8u;
                    mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);
                    c.S2 = mem.ReadU32(c.S2);
                } while (c.V0 != 0u);
                // Clears the global frame counter used by the update loop, then advances step 0 to
                // 1 through the shared store below.
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.At = 2148990976u;
                mem.WriteU32(c.At + 22672u, 0u);
                c.V0 = c.V0 + 1u;
                goto L_80180518;
            }
            // Halfword 126 counts frames; emission is only tried when its new value is even, so
            // every second frame.
            c.V0 = mem.ReadU16(c.S3 + 126u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 126u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 126u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                // Emission needs fewer than 8 live nodes in signed field 124; at the limit nothing
                // is emitted this frame.
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = c.V1 + 1u;
                } else {
                    c.V1 = c.V1 + 1u;
                    // Field 128 counts emitted nodes; once it reaches 48 the step moves to 2, but
                    // this frame's node is still emitted.
                    c.V0 = mem.ReadU16(c.S3 + 128u);
                    mem.WriteU16(c.S3 + 124u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S0 = 0u;
                    } else {
                        c.S0 = 0u;
                        c.V0 = mem.ReadU16(c.S3 + 44u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU32(c.S3 + 100u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 28652u;
                    c.S2 = c.V1 + c.V0;
                    // Picks the first idle node, meaning bit value 8 of halfword 50 is set, among
                    // the nine.
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S2 + 50u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 != 0u) {
                            c.V1 = 4293394432u;
                            break;
                        }
                        c.V1 = 4293394432u;
                        c.S2 = mem.ReadU32(c.S2);
                        c.S0 = c.S0 + 1u;
                        c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);
                    } while (c.V0 != 0u);
                    // Position words 16 and 20 start at a shared global pair, and Y is offset by
                    // 4293394432, which as a signed value is -0x180000, or minus 24 in the upper
                    // halfword.
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 13272u);
                    mem.WriteU32(c.S2 + 16u, c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 13276u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S2 + 20u, c.V0);
                    c.RA = 2148980468u;
                    rand(c, m);
                    // Angle S1 = rand mod 512 + 768. Adding 511 before the arithmetic shift makes
                    // negative values truncate toward zero; for example rand 1000 leaves 488, so
                    // the angle is 1256.
                    if ((int)c.V0 >= 0) {
                        c.S1 = c.V0;
                    } else {
                        c.S1 = c.V0;
                        c.S1 = c.V0 + 511u;
                    }
                    c.S1 = (uint)((int)c.S1 >> 9);
                    c.S1 = c.S1 << 9;
                    c.S1 = c.V0 - c.S1;
                    c.S1 = c.S1 + 768u;
                    c.RA = 2148980500u;
                    rand(c, m);
                    // Speed S0 = rand mod 24 + 32. Taking HI of the product with 0x2AAAAAAB and
                    // shifting it right by 2 divides by 24, and subtracting the sign bit rounds
                    // toward zero; for example rand 100 gives quotient 4 and remainder 4, so the
                    // speed is 36.
                    c.V1 = 715784192u;
                    c.V1 = c.V1 | 43691u;
                    c.S0 = c.V0;
                    long var_801803D8 = (long)(int)c.S0 * (long)(int)c.V1;
                    c.LO = (uint)var_801803D8;
                    c.HI = (uint)(var_801803D8 >> 32);
                    c.A0 = c.S1;
                    c.V0 = (uint)((int)c.S0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.S0 = c.S0 - c.V0;
                    c.S0 = c.S0 + 32u;
                    c.RA = 2148980560u;
                    // X velocity (word 24) is rcos(angle) * speed and Y velocity (word 28) is the
                    // negated rsin product, each taken from the low 32 bits.
                    rcos(c, m);
                    long var_80180430 = (long)(int)c.V0 * (long)(int)c.S0;
                    c.LO = (uint)var_80180430;
                    c.HI = (uint)(var_80180430 >> 32);
                    c.A0 = c.S1;
                    c.V0 = c.LO;
                    mem.WriteU32(c.S2 + 24u, c.V0);
                    c.RA = 2148980580u;
                    rsin(c, m);
                    long var_80180478 = (long)(int)c.V0 * (long)(int)c.S0;
                    c.LO = (uint)var_80180478;
                    c.HI = (uint)(var_80180478 >> 32);
                    // Lifetime halfword 36 is set to 16, and bit value 8 is cleared so the update
                    // loop treats the node as live.
                    c.V0 = mem.ReadU16(c.S2 + 50u);
                    c.V1 = 16u;
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V1);
                    c.V0 = c.V0 & 65527u;
                    mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S2 + 28u, c.V0);
                }
            }
            // Shared update entry for steps 1 and 2.
            L_801803A8:
            c.V0 = 2148990976u;
            // Global counter bumped each frame; when its low three bits are zero, every eighth
            // frame, an indirect call runs with A0 = 1650.
            c.V0 = mem.ReadU32(c.V0 + 22672u);
            c.V0 = c.V0 + 1u;
            c.At = 2148990976u;
            mem.WriteU32(c.At + 22672u, c.V0);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                // S0 is zeroed on both paths because it counts the nine-node walk below.
                c.S0 = 0u;
            } else {
                c.S0 = 0u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1650u;
                c.RA = 2148980672u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU32(c.S3 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S2 = c.V1 + c.V0;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S2 + 50u);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u) {
                    // For a live node the lifetime is decremented, and only its low 16 bits are
                    // tested, so the node expires when it hits 0.
                    c.V0 = mem.ReadU16(c.S2 + 36u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0u) {
                        c.A0 = c.S3;
                    } else {
                        c.A0 = c.S3;
                        // On expiry the node is marked idle, live count 124 is decremented, the
                        // node position is copied to entity words 132 and 136, and halfword 140 is
                        // set to 1 when X velocity is zero or negative, before
                        // RicCreateEntFactoryFromEntity runs with A1 = 55 and A2 = 0.
                        c.V0 = mem.ReadU16(c.S2 + 50u);
                        c.V0 = c.V0 | 8u;
                        mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 124u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S2 + 16u);
                        mem.WriteU32(c.S3 + 132u, c.V0);
                        c.V0 = mem.ReadU32(c.S2 + 20u);
                        c.A1 = 55u;
                        mem.WriteU32(c.S3 + 136u, c.V0);
                        c.V0 = mem.ReadU32(c.S2 + 24u);
                        c.A2 = 0u;
                        c.V0 = (uint)((int)c.V0 < 1 ? 1 : 0);
                        mem.WriteU16(c.S3 + 140u, (ushort)c.V0);
                        c.RA = 2148980836u;
                        RicCreateEntFactoryFromEntity(c, m);
                        goto L_80180828;
                    }
                    // Otherwise position advances by velocity, Y velocity grows by 16384 each
                    // frame, and the upper halves at 18 and 22 are copied to halfwords 8 and 10.
                    c.V0 = mem.ReadU32(c.S2 + 16u);
                    c.A0 = mem.ReadU32(c.S2 + 24u);
                    c.V1 = mem.ReadU32(c.S2 + 20u);
                    c.A1 = mem.ReadU32(c.S2 + 28u);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU32(c.S2 + 16u, c.V0);
                    c.V0 = mem.ReadU32(c.S2 + 28u);
                    c.V1 = c.V1 + c.A1;
                    mem.WriteU32(c.S2 + 20u, c.V1);
                    c.V1 = mem.ReadU16(c.S2 + 18u);
                    c.A0 = mem.ReadU16(c.S2 + 22u);
                    c.V0 = c.V0 + 16384u;
                    mem.WriteU32(c.S2 + 28u, c.V0);
                    mem.WriteU16(c.S2 + 8u, (ushort)c.V1);
                    mem.WriteU16(c.S2 + 10u, (ushort)c.A0);
                }
                L_80180828:
                c.S2 = mem.ReadU32(c.S2);
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = 2u;
            } while (true);
            c.V0 = 2u;
            // Step 2 with no live nodes moves to step 3, so the destroy happens on the next frame.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            if (c.V1 != c.V0) {
                goto L_80180534;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
            if (c.V0 != 0u) {
                goto L_80180534;
            }
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = c.V0 + 1u;
            L_80180518:
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            goto L_80180534;
            // V0 is 1 here, so the global halfword is set to 1 before the entity is destroyed.
            L_80180514:
            c.At = 2147942400u;
            mem.WriteU16(c.At + 12142u, (ushort)c.V0);
            c.A0 = c.S3;
            c.RA = 2148980992u;
            DestroyEntity_ric(c, m);
            L_80180534:
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }
        /// <summary>
        /// Step 0 writes flags word 52 and sets halfword 176 to 25, calls RicSetSubweaponParams on
        /// the entity, sets bytes 70 and 71 to 4 and advances to step 1; any other step returns
        /// with no work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityCrashReboundStoneParticles(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L_80180A04;
                }
                goto L_80180980;
            }
            c.A0 = c.S0;
            c.V0 = 67108864u;
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 25u;
            mem.WriteU16(c.S0 + 176u, (ushort)c.V0);
            c.RA = 2148981096u;
            RicSetSubweaponParams(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V1 = 4u;
            mem.WriteU8(c.S0 + 70u, (byte)c.V1);
            mem.WriteU8(c.S0 + 71u, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_80180A04;
            L_80180980:
            c.V0 = mem.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2148981168u;
                DestroyEntity_ric(c, m);
            }
            L_80180A04:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
