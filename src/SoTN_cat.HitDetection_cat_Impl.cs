/*
 * Runs one frame of box-overlap hit checks over two fixed tables of 188-byte records and applies
 * the results. First it walks 48 slots and, for each one, writes a flag word and a 16-byte box
 * record into a fixed area, zeroing the flag when the box is off screen or has a zero extent. It
 * then walks 128 entities and, for each one, ticks down its per-slot hit counters and computes its
 * own box. It tests that box against slots 1..47 chosen by its flag mask, and against slot 0, and
 * on a hit applies the outcome to the entity or to the entity it points to at offset 92. Finally
 * it advances the animation of every node in a linked list, including nodes the hit code claimed.
 * State passes between steps through the CpuContext registers, the fixed tables and six stack
 * slots, so the three passes must run in this order within one call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// HitDetection_cat entity hitbox per frame.
/// </summary>
public static partial class SoTN_cat {
    /// <summary>
    /// Takes no inputs in argument registers: the first A and V registers are written before they
    /// are read, so everything comes from fixed memory. It spills and restores S0..S7, FP and RA
    /// itself, so its caller sees only memory changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_cat_Impl(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
        // Reserves a 96-byte frame. Besides the saved registers at 56..92, the body uses these
        // slots: 16 for the hit box y (u16), 24 for a 16-bit scratch and later the attacker kind,
        // 32 for the entity's x extent minus one, 40 for the current record pointer, and 48 for
        // the one-byte hit result.
        c.SP = c.SP - 96u;
        // A2 walks a table of one 32-bit flag word per slot, and S4 walks the box records that
        // start 192 bytes further on. Both advance once per slot, by 4 and 16 bytes, so slot i
        // always owns flag word i and record i.
        c.A2 = 528482304u;
        mem.WriteU32(c.SP + 72u, c.S4);
        c.S4 = 528482304u;
        c.S4 = c.S4 | 192u;
        // The first pass covers slots from base+13272 up to, but not including, base+22296,
        // stepping 188 bytes. That is (22296 - 13272) / 188 = 48 slots.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 13272u;
        c.V0 = 1u;
        // The callee-saved registers go into fixed frame offsets, and the epilogue reloads the
        // same offsets. Any new use of S0..S7 or FP must keep to this frame.
        mem.WriteU32(c.SP + 92u, c.RA);
        mem.WriteU32(c.SP + 88u, c.FP);
        mem.WriteU32(c.SP + 84u, c.S7);
        mem.WriteU32(c.SP + 80u, c.S6);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 40u, c.A3);
        } else {
            // SP+40 holds the slot pointer because A3 is reused inside the loop. A1 = slot + 71,
            // so A1-11, -69, -51, -55, -65, -53, -1 and A1 itself reach slot offsets 60, 2, 20,
            // 16, 6, 18, 70 and 71.
            mem.WriteU32(c.SP + 40u, c.A3);
            c.A1 = c.A3 + 71u;
            while (true) {
                // Each pass of every loop here polls the runtime for interrupts, so long walks do
                // not hold them off.
                Interrupts.Poll(c, m);
                // The slot's u16 at offset 60 is copied into its flag word as it stands. A zero
                // flag leaves a zero word, and the record is skipped.
                c.V0 = mem.ReadU16(c.A1 - 11u);
                if (c.V0 == 0u) {
                    mem.WriteU32(c.A2, c.V0);
                } else {
                    mem.WriteU32(c.A2, c.V0);
                    // When bit 128 of the flag is set, no geometry is written, but the flag word
                    // keeps the bit and S4 still advances through SkipHitbox. The attacker loop
                    // tests this bit before any geometry, so the stale record contents are never
                    // compared.
                    c.V0 = c.V0 & 128u;
                    if (c.V0 == 0u) {
                        // Box x starts as the signed x at offset 2. A nonzero u16 at offset 20
                        // mirrors the signed offset at offset 16: with x=100 and an offset of 12,
                        // the result is 88 when offset 20 is set and 112 when it is clear.
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
                        mem.WriteU32(c.S4, c.V1);
                        c.V0 = mem.ReadU16(c.A1 - 51u);
                        if (c.V0 != 0u) {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                            c.V0 = c.V1 - c.V0;
                        } else {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                            c.V0 = c.V0 + c.V1;
                        }
                        mem.WriteU32(c.S4, c.V0);
                        // Signed y comes from offset 6, and its signed offset from offset 18.
                        // These are summed into S3 only after the x range check.
                        c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
                        c.V0 = mem.ReadU32(c.S4);
                        c.V0 = c.V0 + 32u;
                        // Adding 32 and comparing unsigned against 321 accepts x from -32 through
                        // 288 in one test. For example x=-40 becomes 0xFFFFFFF8 after the add and
                        // fails as a huge unsigned value.
                        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.S3 = c.A0 + c.V1;
                        } else {
                            c.S3 = c.A0 + c.V1;
                            c.V0 = c.S3 + 32u;
                            // The same trick bounds box y to -32..256.
                            c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                            if (c.V0 != 0u) {
                                // The bytes at offsets 70 and 71 must both be nonzero for a usable
                                // box. Later code treats them as half-extents on x and y.
                                c.V1 = mem.ReadU8(c.A1 - 1u);
                                if (c.V1 != 0u) {
                                    c.V0 = mem.ReadU8(c.A1);
                                    if (c.V0 != 0u) {
                                        goto StoreHitbox;
                                    }
                                }
                            }
                        }
                        // An off-screen or zero-extent slot gets its flag word cleared. The entity
                        // loop's mask test then never selects it as an attacker.
                        mem.WriteU32(c.A2, 0u);
                        goto SkipHitbox;
                    // Record layout, in 32-bit words: 0 = box x, 1 = x extent (offset 70), 2 = box
                    // y, 3 = y extent (offset 71). Readers take the words in that order and step
                    // 16 bytes per slot.
                    StoreHitbox:
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.S3);
                        c.V0 = mem.ReadU8(c.A1);
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4u;
                        goto NextHitbox;
                    }
                }
            // Skipped slots still consume 16 bytes. This keeps record i at 192 + 16*i even when
            // earlier slots wrote nothing.
            SkipHitbox:
                c.S4 = c.S4 + 16u;
            NextHitbox:
                c.A2 = c.A2 + 4u;
                c.A1 = c.A1 + 188u;
                // The loop bound is recomputed from constants each pass. The cursor is only
                // written back to SP+40 while more slots remain.
                c.A3 = mem.ReadU32(c.SP + 40u);
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 22296u;
                c.A3 = c.A3 + 188u;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            mem.WriteU32(c.SP + 40u, c.A3);
        }
        // The entity pass covers 188-byte records from base+25304 up to 2148007936-16168. Since
        // 2148007936 - base = 65536, the end is base+49368, giving (49368 - 25304) / 188 = 128
        // entities.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 25304u;
        c.V0 = 1u;
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 40u, c.A3);
        } else {
            mem.WriteU32(c.SP + 40u, c.A3);
            // S7 points 62 bytes into the current entity E, and every E field below is reached
            // relative to it. S7-2 is offset 60, +8 and +9 are 70 and 71, -10 is 52, -60 is 2, +2
            // is 64, +4 is 66, +6 is 68, +10 is 72 and +30 is 92.
            c.S7 = c.A3 + 62u;
            while (true) {
                Interrupts.Poll(c, m);
                // S5 keeps E's u16 flags from offset 60 for the whole visit. Bits 1..5 select
                // attacker slots, bit 0 selects slot 0, and bits 3 and 5 steer later choices. A
                // zero value, a zero extent byte or bit 256 of offset 52 skips the entity.
                c.S5 = mem.ReadU16(c.S7 - 2u);
                if (c.S5 != 0u) {
                    c.V0 = mem.ReadU8(c.S7 + 8u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU8(c.S7 + 9u);
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU32(c.S7 - 10u);
                            c.V0 = c.V0 & 256u;
                            if (c.V0 != 0u) {
                                c.S0 = 0u;
                            } else {
                                c.S0 = 0u;
                                // Ticks down eleven one-byte counters at E+109..E+119, each toward
                                // zero without wrapping. An attacker's u16 at offset 58 picks
                                // which of these bytes blocks a repeat hit from it.
                                do {
                                    Interrupts.Poll(c, m);
                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                    c.V0 = c.S0 & 65535u;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V1 + 109u);
                                    if (c.V0 == 0u) {
                                        c.S0 = c.S0 + 1u;
                                    } else {
                                        c.S0 = c.S0 + 1u;
                                        c.V0 = mem.ReadU8(c.V1 + 109u);
                                        c.V0 = c.V0 - 1u;
                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                } while (c.V0 != 0u);
                                // The entity's box x is computed the same way as in the first
                                // pass: x at offset 2, plus or minus the offset at 16 depending on
                                // offset 20.
                                c.V0 = mem.ReadU16(c.S7 - 42u);
                                c.S6 = mem.ReadU16(c.S7 - 60u);
                                if (c.V0 == 0u) {
                                    goto AddOffsetX;
                                }
                                c.V0 = mem.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 - c.V0;
                                goto CheckOnScreen;
                            // Reached from the attacker loop when the attacker's flag word has bit
                            // 128 and E's counter for it is zero. No overlap test is made. FP is
                            // that attacker slot, A3 holds 255 as the hit result, and the low
                            // seven bits of the attacker's offset 106 become E's offset 68.
                            TakeGuardedHit:
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.FP + 106u);
                                mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                c.V0 = c.V0 & 127u;
                                mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                goto AfterAttackers;
                            AddOffsetX:
                                c.V0 = mem.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 + c.V0;
                            // S6 keeps E's box x for all later overlap tests and effects. Masking
                            // to 16 bits and comparing against 319 accepts x from -31 through 287.
                            CheckOnScreen:
                                c.S6 = c.V0;
                                c.V0 = c.S6 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.A0 = mem.ReadU16(c.S7 - 56u);
                                c.V1 = mem.ReadU16(c.S7 - 44u);
                                c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0u) {
                                    mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    goto NextEntity;
                                }
                                // E's box y (offset 6 plus offset 18) lives in SP+16 as a u16. It
                                // must pass a -31..255 range test before any attacker is tried.
                                mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                c.V0 = c.A0 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    // Bits 1..5 of E's flags form the mask S2. A zero mask skips
                                    // the attacker slots and goes straight to the slot-0 check.
                                    c.S2 = c.S5 & 62u;
                                    goto NextEntity;
                                }
                                c.S2 = c.S5 & 62u;
                                // The hit result byte starts at zero for each entity. A nonzero
                                // value after both checks is what sends control to ApplyHit.
                                mem.WriteU8(c.SP + 48u, (byte)0);
                                c.V0 = mem.ReadU8(c.S7 + 9u);
                                c.V1 = mem.ReadU8(c.S7 + 8u);
                                // Stores the extents minus one: x in SP+32 and y in S3. Adding an
                                // attacker extent to these gives the overlap half-width used
                                // below.
                                c.S3 = c.V0 - 1u;
                                c.V1 = c.V1 - 1u;
                                if (c.S2 == 0u) {
                                    mem.WriteU32(c.SP + 32u, c.V1);
                                } else {
                                    mem.WriteU32(c.SP + 32u, c.V1);
                                    // Starts at slot 1: flag word 1 at +4, record 1 at +208
                                    // (192+16), slot pointer FP = base+13460 (13272+188). S1 =
                                    // FP+72, so S1-14, -20, +34 and +112 reach attacker offsets
                                    // 58, 52, 106 and 184.
                                    c.A2 = 528482304u;
                                    c.A2 = c.A2 | 4u;
                                    c.S4 = 528482304u;
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 13460u;
                                    c.V0 = 1u;
                                    if (c.V0 == 0u) {
                                        c.S4 = c.S4 | 208u;
                                    } else {
                                        c.S4 = c.S4 | 208u;
                                        c.S1 = c.FP + 72u;
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.V1 = mem.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535u;
                                            c.V0 = c.V0 & c.V1;
                                            // An attacker counts only when its flag word shares a
                                            // bit with E's mask. If E's counter byte for that
                                            // attacker is still nonzero, the attacker is skipped
                                            // this frame.
                                            if (c.V0 != 0u) {
                                                c.V0 = mem.ReadU16(c.S1 - 14u);
                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = mem.ReadU8(c.V0 + 109u);
                                                if (c.V0 != 0u) {
                                                    c.V0 = c.V1 & 128u;
                                                } else {
                                                    c.V0 = c.V1 & 128u;
                                                    if (c.V0 != 0u) {
                                                        c.A3 = 255u;
                                                        goto TakeGuardedHit;
                                                    }
                                                    c.A3 = 255u;
                                                    // X overlap test. With sum = attacker extent + E
                                                    // extent - 1, and d = attacker x - S6 + sum
                                                    // truncated to 16 bits, there is a hit only when d
                                                    // <= 2*sum. Example: S6=100, E extent 8, attacker
                                                    // extent 4 gives sum 11. Attacker x=105 gives d=16
                                                    // <= 22, a hit. x=120 gives d=31, a miss. x=85 gives
                                                    // d=0xFFFC, a miss.
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4u;
                                                    c.V1 = mem.ReadU32(c.S4);
                                                    c.A3 = mem.ReadU32(c.SP + 32u);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 24u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    // On an x miss S4 has moved 8 bytes. The extra 8
                                                    // added before NextAttacker completes the 16-byte
                                                    // step to the next record.
                                                    if (c.V0 != 0u) {
                                                        c.S4 = c.S4 + 4u;
                                                    } else {
                                                        c.S4 = c.S4 + 4u;
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        // Y overlap test, the same form using record words 2
                                                        // and 3, E's box y from SP+16 and E's y extent minus
                                                        // one in S3.
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0u) {
                                                            c.S4 = c.S4 + 4u;
                                                        } else {
                                                            c.S4 = c.S4 + 4u;
                                                            // After both overlaps, S0 becomes the low seven bits
                                                            // of the attacker's offset 106. If the attacker's
                                                            // and E's offset-52 flags share bit 0x100000, the
                                                            // attacker slot is left unmarked and only E is
                                                            // updated.
                                                            c.A0 = mem.ReadU16(c.S1 + 34u);
                                                            c.V0 = mem.ReadU32(c.S1 - 20u);
                                                            c.V1 = mem.ReadU32(c.S7 - 10u);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576u;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0u) {
                                                                c.S0 = c.A0 & 127u;
                                                            } else {
                                                                c.S0 = c.A0 & 127u;
                                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                                c.V0 = c.S5 & 8u;
                                                                if (c.V0 == 0u) {
                                                                    // Otherwise E's address goes into the attacker's
                                                                    // offset 184, and its offset-72 byte is set to 3
                                                                    // when E's flag bit 3 is set, else 1.
                                                                    mem.WriteU32(c.S1 + 112u, c.A3);
                                                                } else {
                                                                    mem.WriteU32(c.S1 + 112u, c.A3);
                                                                    c.A3 = 3u;
                                                                    mem.WriteU8(c.S1, (byte)c.A3);
                                                                    goto CheckHitKind;
                                                                }
                                                                c.V0 = 1u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                            CheckHitKind:
                                                                c.V0 = c.S0 & 65535u;
                                                                c.A3 = 3u;
                                                                if (c.V0 != c.A3) {
                                                                    c.V1 = c.S0 & 65535u;
                                                                } else {
                                                                    c.V1 = c.S0 & 65535u;
                                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & 32768u;
                                                                    if (c.V0 == 0u) {
                                                                        c.V0 = 4u;
                                                                        goto CheckKind4;
                                                                    }
                                                                    c.V0 = 4u;
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    // RA is set before each call to the value the callee
                                                                    // receives as its return address.
                                                                    c.RA = 2149301908u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                c.V0 = 4u;
                                                            CheckKind4:
                                                                if (c.V1 != c.V0) {
                                                                    c.A3 = 255u;
                                                                    goto StoreHitKind;
                                                                }
                                                                c.A3 = 255u;
                                                                c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                c.V0 = c.V0 & 16384u;
                                                                if (c.V0 == 0u) {
                                                                    goto StoreHitKind;
                                                                }
                                                                c.V0 = 2147745792u;
                                                                c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                c.A0 = 1553u;
                                                                c.RA = 2149301972u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255u;
                                                        // Records the attack kind in E's offset 68 and sets
                                                        // the result byte to 255. The first attacker to hit
                                                        // ends the scan, so later slots are not tested this
                                                        // frame.
                                                        StoreHitKind:
                                                            mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                            mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                            goto AfterAttackers;
                                                        }
                                                        // A y miss has moved S4 by 12, and this path adds
                                                        // the last 4 through the shared NextAttacker step.
                                                        // Paths that never reach the geometry add the full
                                                        // 16 at the fallthrough below.
                                                        c.A2 = c.A2 + 4u;
                                                        goto NextAttacker;
                                                    }
                                                    c.A2 = c.A2 + 4u;
                                                    c.S4 = c.S4 + 8u;
                                                    goto NextAttacker;
                                                }
                                            }
                                            c.A2 = c.A2 + 4u;
                                            c.S4 = c.S4 + 16u;
                                        NextAttacker:
                                            c.FP = c.FP + 188u;
                                            c.V0 = 2147942400u;
                                            c.V0 = c.V0 + 22296u;
                                            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                break;
                                            }
                                            c.S1 = c.S1 + 188u;
                                        }
                                        c.S1 = c.S1 + 188u;
                                    }
                                }
                            AfterAttackers:
                                c.V0 = c.S5 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = mem.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u) {
                                        c.A2 = 528482304u;
                                        goto ApplyHit;
                                    }
                                    c.A2 = 528482304u;
                                    // Slot 0's own u16 at offset 58 picks E's counter byte. A
                                    // nonzero counter blocks a slot-0 hit this frame just as it
                                    // does for other slots.
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 13272u;
                                    c.V0 = 2147942400u;
                                    c.V0 = mem.ReadU16(c.V0 + 13330u);
                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                    c.S4 = 528482304u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V0 + 109u);
                                    if (c.V0 != 0u) {
                                        c.S4 = c.S4 | 192u;
                                    } else {
                                        c.S4 = c.S4 | 192u;
                                        c.V0 = mem.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u) {
                                            // Same x and y overlap tests as in the attacker loop,
                                            // using record 0 at 192..204. S4 ends at 208, one
                                            // record past slot 0, which the hit-point averaging
                                            // below depends on.
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S4 = 528482304u;
                                            c.V1 = 528482304u;
                                            c.V1 = mem.ReadU32(c.V1 + 196u);
                                            c.A3 = mem.ReadU32(c.SP + 32u);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V0 = mem.ReadU16(c.SP + 24u);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                            if (c.V0 != 0u) {
                                                c.S4 = c.S4 | 200u;
                                            } else {
                                                c.S4 = c.S4 | 200u;
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = mem.ReadU32(c.V1 + 204u);
                                                c.A3 = mem.ReadU16(c.SP + 16u);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0u) {
                                                    c.S4 = c.S4 | 208u;
                                                } else {
                                                    c.S4 = c.S4 | 208u;
                                                    // When E's signed offset 64 is nonzero and exceeds
                                                    // slot 0's signed offset 62, E is written into slot
                                                    // 0's offset 184 and a marker of 3 or 1 into slot
                                                    // 0's offset 72. E's offsets 66 and 64 are then
                                                    // copied into slot 0's offsets 68 and 62. Otherwise
                                                    // slot 0 is left unchanged.
                                                    c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
                                                    if (c.V1 != 0u) {
                                                        c.V0 = 2147942400u;
                                                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334u);
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0u) {
                                                            c.V0 = c.S5 & 8u;
                                                        } else {
                                                            c.V0 = c.S5 & 8u;
                                                            c.A3 = mem.ReadU32(c.SP + 40u);
                                                            c.At = 2147942400u;
                                                            mem.WriteU32(c.At + 13456u, c.A3);
                                                            if (c.V0 == 0u) {
                                                                c.A3 = 3u;
                                                            } else {
                                                                c.A3 = 3u;
                                                                c.At = 2147942400u;
                                                                mem.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                goto CopyPlayerHit;
                                                            }
                                                            c.V0 = 1u;
                                                            c.At = 2147942400u;
                                                            mem.WriteU8(c.At + 13344u, (byte)c.V0);
                                                        CopyPlayerHit:
                                                            c.V0 = mem.ReadU16(c.S7 + 4u);
                                                            mem.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.S7 + 2u);
                                                            mem.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Any slot-0 overlap, whether or not the copy above
                                                    // ran, marks E hit with result 255. It also stores
                                                    // 128 in E's offset 72 and the low seven bits of
                                                    // slot 0's offset 106 in E's offset 68.
                                                    c.A3 = 255u;
                                                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    c.V1 = mem.ReadU16(c.FP + 106u);
                                                    c.V0 = 128u;
                                                    mem.WriteU8(c.S7 + 10u, (byte)c.V0);
                                                    c.V1 = c.V1 & 127u;
                                                    mem.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                c.V0 = mem.ReadU8(c.SP + 48u);
                                if (c.V0 == 0u) {
                                    goto NextEntity;
                                }
                            // A nonzero pointer at E+92 redirects the effects to that entity (S3),
                            // which first receives E's offsets 68 and 72. Without one, S3 is E
                            // itself.
                            ApplyHit:
                                c.A0 = mem.ReadU32(c.S7 + 30u);
                                if (c.A0 == 0u) {
                                    c.S3 = c.A0;
                                } else {
                                    c.S3 = c.A0;
                                    c.V0 = mem.ReadU16(c.S7 + 6u);
                                    mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                    c.V0 = mem.ReadU8(c.S7 + 10u);
                                    mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    goto HaveTarget;
                                }
                                c.S3 = mem.ReadU32(c.SP + 40u);
                            HaveTarget:
                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u) {
                                    c.V0 = mem.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u) {
                                        // SP+24 keeps the attacker kind (offset 106, low seven
                                        // bits) for the rest of this hit, including the KillEntity
                                        // branch that tests it for 5.
                                        c.V0 = mem.ReadU16(c.FP + 106u);
                                        c.V0 = c.V0 & 127u;
                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                        c.V1 = mem.ReadU16(c.SP + 24u);
                                        c.V0 = 2u;
                                        // Kind 2, or kind 6 when E's flag bit 5 is set, spawns an
                                        // extra entity. Any other kind skips to AfterSpark.
                                        if (c.V1 == c.V0) {
                                            c.V0 = 6u;
                                        } else {
                                            c.V0 = 6u;
                                            if (c.V1 != c.V0) {
                                                c.V0 = c.S5 & 32u;
                                                goto AfterSpark;
                                            }
                                            c.V0 = c.S5 & 32u;
                                            if (c.V0 == 0u) {
                                                goto AfterSpark;
                                            }
                                        }
                                        // AllocEntity_cat receives a start address in A0 and that
                                        // address plus 6016 in A1, and returns a pointer in V0.
                                        // Zero means nothing was allocated and the spawn call is
                                        // skipped.
                                        c.A0 = 2148007936u;
                                        c.A0 = c.A0 - 22184u;
                                        c.A1 = c.A0 + 6016u;
                                        c.RA = 2149302560u;
                                        AllocEntity_cat(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u) {
                                            c.A0 = 7u;
                                        } else {
                                            c.A0 = 7u;
                                            c.A1 = mem.ReadU32(c.SP + 40u);
                                            c.A2 = c.S1;
                                            c.RA = 2149302584u;
                                            // The routine at this fixed address is called as
                                            // (code, E, new entity): here with 7, and later with
                                            // 13, 3 and 10.
                                            Dispatcher.Call(c, m, 2149309840u);
                                        }
                                    AfterSpark:
                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.S5 = mem.ReadU16(c.At + 6084u);
                                        if (c.S5 == 0u) {
                                            c.V0 = 65535u;
                                        } else {
                                            c.V0 = 65535u;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7u;
                                            c.A0 = 1u;
                                            c.V0 = c.V0 & 65535u;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            c.V1 = mem.ReadU8(c.At - 16516u);
                                            c.A0 = c.A0 << ((int)c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            mem.WriteU8(c.At - 16516u, (byte)c.V1);
                                        }
                                        // When bit 1 of a fixed flag byte is set and the target
                                        // lacks bit 0x1000000, any pending word is passed to the
                                        // pointed-to function and cleared. BottomCornerText_cat is
                                        // then called once with the first word of the target's
                                        // 40-byte record, and the bit is set so this runs once per
                                        // target.
                                        c.V0 = 2148073472u;
                                        c.V0 = mem.ReadU8(c.V0 + 31091u);
                                        c.V0 = c.V0 & 2u;
                                        if (c.V0 == 0u) {
                                            c.S1 = 16777216u;
                                        } else {
                                            c.S1 = 16777216u;
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0u) {
                                                c.S0 = 2148073472u;
                                                c.S0 = c.S0 + 29712u;
                                                c.V0 = mem.ReadU32(c.S0);
                                                if (c.V0 != 0u) {
                                                    c.A0 = 2148073472u;
                                                    c.A0 = mem.ReadU32(c.A0 + 29716u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14412u);
                                                    c.RA = 2149302768u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    mem.WriteU32(c.S0, 0u);
                                                }
                                                // Index times 40 is built as ((n<<2)+n)<<3. For
                                                // example, n=3 gives (12+3)*8 = 120 bytes into the
                                                // table whose address is loaded from a fixed
                                                // pointer.
                                                c.V1 = mem.ReadU16(c.S3 + 58u);
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792u;
                                                c.V1 = mem.ReadU32(c.V1 - 14328u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = mem.ReadU32(c.V0);
                                                c.A1 = 0u;
                                                c.RA = 2149302816u;
                                                BottomCornerText_cat(c, m);
                                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 | c.S1;
                                                mem.WriteU32(c.S3 + 52u, c.V0);
                                            }
                                        }
                                        // The result byte is reset here so that only the element
                                        // and code steps below set what the parts receive. E's
                                        // flag bit 3 together with the attacker's offset-60 bit 2
                                        // kills the target outright.
                                        c.V0 = mem.ReadU16(c.S7 - 2u);
                                        c.V0 = c.V0 & 8u;
                                        if (c.V0 == 0u) {
                                            mem.WriteU8(c.SP + 48u, (byte)0);
                                        } else {
                                            mem.WriteU8(c.SP + 48u, (byte)0);
                                            c.V0 = mem.ReadU16(c.FP + 60u);
                                            c.V0 = c.V0 & 4u;
                                            if (c.V0 != 0u) {
                                                goto KillEntity;
                                            }
                                        }
                                        // A target whose signed offset 62 is already zero goes
                                        // straight to KillEntity without damage.
                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                        if (c.V0 != 0u) {
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                            if (c.V0 == 0u) {
                                                c.S5 = 0u;
                                            } else {
                                                c.S5 = 0u;
                                                c.V0 = mem.ReadU16(c.FP + 60u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0u) {
                                                    // Unless the attacker's offset 60 has bit 7 set, the
                                                    // hit point moves to the midpoint of E's box and the
                                                    // attacker's box. The sum is sign-extended and
                                                    // rounded toward zero before halving, for example
                                                    // 100 + (-3) = 97 gives 48. Only the low 16 bits are
                                                    // used later.
                                                    c.S4 = c.S4 - 16u;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 8u;
                                                    c.A3 = mem.ReadU16(c.SP + 16u);
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    mem.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                }
                                                // The list head is a fixed base plus a fixed word
                                                // times 52, computed as ((3n<<2)+n)<<2, so n=2
                                                // starts 104 bytes in. Nodes chain through their
                                                // first word until a zero.
                                                c.V0 = 2148073472u;
                                                c.V0 = mem.ReadU32(c.V0 + 29688u);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 2148007936u;
                                                c.V0 = c.V0 + 28652u;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0u) {
                                                    do {
                                                        Interrupts.Poll(c, m);
                                                        // Claims the first node whose state at offset 50 is
                                                        // 8. It then fills in four coordinate pairs: (8,10),
                                                        // (20,22), (32,34) and (44,46).
                                                        c.V1 = mem.ReadU16(c.S0 + 50u);
                                                        c.V0 = 8u;
                                                        if (c.V1 != c.V0) {
                                                            c.V0 = 409u;
                                                        } else {
                                                            c.V0 = 409u;
                                                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                            c.RA = 2149303072u;
                                                            // X gets a random shift: v = S6 + (r&7) - 13, then
                                                            // left = v-3 and right = v+29, always 32 apart. With
                                                            // r&7 = 5, left = S6-11 and right = S6+21.
                                                            Random_cat(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.V0 = c.V0 - 13u;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                            c.RA = 2149303112u;
                                                            // Y is placed the same way from SP+16, with a base
                                                            // of -10 instead of -13. The node's byte at 19
                                                            // restarts at 0, and the end-of-call pass uses it as
                                                            // a frame counter.
                                                            Random_cat(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.A3 = mem.ReadU16(c.SP + 16u);
                                                            c.V0 = c.V0 - 10u;
                                                            mem.WriteU8(c.S0 + 19u, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                            // The node's offset 38 becomes one more than the
                                                            // larger of the attacker's and E's offsets 36.
                                                            c.V1 = mem.ReadU16(c.FP + 36u);
                                                            c.V0 = mem.ReadU16(c.S7 - 26u);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 != 0u) {
                                                                c.V0 = mem.ReadU16(c.FP + 36u);
                                                                c.V0 = c.V0 + 1u;
                                                            } else {
                                                                c.V0 = mem.ReadU16(c.S7 - 26u);
                                                                c.V0 = c.V0 + 1u;
                                                            }
                                                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                            c.V0 = 2u;
                                                            // State 2 marks the node in use. The break means a
                                                            // hit claims at most one node.
                                                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = mem.ReadU32(c.S0);
                                                    } while (c.S0 != 0u);
                                                }
                                                // No damage is computed when the attacker's signed
                                                // offset 64 is zero or the target's offset 62 is
                                                // 32767.
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0u) {
                                                    c.A3 = 32767u;
                                                } else {
                                                    c.A3 = 32767u;
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                    if (c.V0 == c.A3) {
                                                        c.S5 = 0u;
                                                        goto DamageReady;
                                                    }
                                                    c.S5 = 0u;
                                                    // The damage word comes from a function reached
                                                    // through a fixed pointer, called with (E,
                                                    // attacker). An attacker whose offset 60 equals 4
                                                    // has its damage forced to zero.
                                                    c.A0 = mem.ReadU32(c.SP + 40u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14296u);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149303292u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = mem.ReadU16(c.FP + 60u);
                                                    c.V0 = 4u;
                                                    if (c.V1 == c.V0) {
                                                        c.S5 = 0u;
                                                    }
                                                    // When a fixed flag byte has bit 1 set, the target
                                                    // lacks bit 0x4000000, and the damage is nonzero, an
                                                    // entity is allocated from a second range. It is
                                                    // passed to DestroyEntity_cat and then given code 4
                                                    // at offset 38, a fixed address at 40, the hit point
                                                    // at 2 and 6, and the damage word at 48.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = mem.ReadU8(c.V0 + 31087u);
                                                    c.V0 = c.V0 & 2u;
                                                    if (c.V0 == 0u) {
                                                        c.V1 = 67108864u;
                                                        goto DamageReady;
                                                    }
                                                    c.V1 = 67108864u;
                                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0u) {
                                                        c.V0 = c.S5 & 65535u;
                                                        goto DamageReady;
                                                    }
                                                    c.V0 = c.S5 & 65535u;
                                                    if (c.V0 == 0u) {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto CheckDamage;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 10152u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149303384u;
                                                    AllocEntity_cat(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u) {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto CheckDamage;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149303404u;
                                                    DestroyEntity_cat(c, m);
                                                    c.V0 = 4u;
                                                    mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                    c.V0 = 2149318656u;
                                                    c.V0 = c.V0 - 13328u;
                                                    mem.WriteU32(c.S1 + 40u, c.V0);
                                                    mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                    c.A3 = mem.ReadU16(c.SP + 16u);
                                                    mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                    mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                    goto DamageReady;
                                                }
                                                c.S5 = 0u;
                                            }
                                        DamageReady:
                                            c.V1 = c.S5 & 65535u;
                                        CheckDamage:
                                            c.V0 = 49152u;
                                            if (c.V1 == c.V0) {
                                                c.V0 = c.S5 & 32768u;
                                            } else {
                                                c.V0 = c.S5 & 32768u;
                                                // Bit 15 without the 0xC000 pattern stores 9 as the
                                                // result byte and takes the adding branch below.
                                                if (c.V0 == 0u) {
                                                    c.A3 = 9u;
                                                } else {
                                                    c.A3 = 9u;
                                                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    goto LoadDamage;
                                                }
                                                // Bits 6..15 of the attacker's offset 66 are matched
                                                // against ten u16 masks in order. The first matching
                                                // index i selects byte i of a parallel table as the
                                                // result. If none match, the result stays 0.
                                                c.S2 = mem.ReadU16(c.FP + 66u);
                                                c.V0 = c.S2 & 65472u;
                                                if (c.V0 == 0u) {
                                                    c.S0 = 0u;
                                                    goto LoadDamage;
                                                }
                                                c.S0 = 0u;
                                                c.A0 = 2149056512u;
                                                c.A0 = c.A0 + 6904u;
                                                c.V1 = c.S0 & 65535u;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = mem.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0u) {
                                                        c.S0 = c.S0 + 1u;
                                                        goto FoundElement;
                                                    }
                                                    c.S0 = c.S0 + 1u;
                                                    c.V0 = c.S0 & 65535u;
                                                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                    if (c.V0 == 0u) {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 65535u;
                                                }
                                                c.V1 = c.S0 & 65535u;
                                                c.V0 = c.S5 & 65535u;
                                                goto HaveDamage;
                                            FoundElement:
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.V1 = mem.ReadU8(c.At + 6924u);
                                                mem.WriteU8(c.SP + 48u, (byte)c.V1);
                                                goto LoadDamage;
                                            }
                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                            c.S5 = 0u;
                                            c.V0 = c.V0 | 32u;
                                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        LoadDamage:
                                            c.V0 = c.S5 & 65535u;
                                        HaveDamage:
                                            if (c.V0 == 0u) {
                                                c.V0 = c.S5 & 32768u;
                                                goto NoDamage;
                                            }
                                            c.V0 = c.S5 & 32768u;
                                            if (c.V0 == 0u) {
                                                c.V0 = c.S5 & 16383u;
                                            } else {
                                                // A damage word with bit 15 adds its low 14 bits to
                                                // offset 62 and caps the result at the u16 at offset
                                                // 4 of the target's 40-byte record. For example 50 +
                                                // 20 = 70 becomes 64 when the cap is 64. Control
                                                // then goes straight to PropagateToParts.
                                                c.V0 = c.S5 & 16383u;
                                                c.V1 = mem.ReadU16(c.S3 + 62u);
                                                c.A0 = mem.ReadU16(c.S3 + 58u);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                mem.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                c.A0 = 2147745792u;
                                                c.A0 = mem.ReadU32(c.A0 - 14328u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = mem.ReadU16(c.V0 + 4u);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0u) {
                                                    goto PropagateToParts;
                                                }
                                                mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                goto PropagateToParts;
                                            }
                                            // For targets with bit 4 of offset 52, the
                                            // PlayHitSound call gets A0 = 1797 when a fixed word
                                            // is nonzero, 1582 when the attacker's offset 106 has
                                            // bit 7, and 1656 otherwise.
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0u) {
                                                c.S5 = c.S5 & 16383u;
                                            } else {
                                                c.S5 = c.S5 & 16383u;
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 13920u);
                                                if (c.V0 == 0u) {
                                                    c.A0 = 1797u;
                                                } else {
                                                    c.A0 = 1797u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = mem.ReadU16(c.FP + 106u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0u) {
                                                    c.A0 = 1582u;
                                                } else {
                                                    c.A0 = 1582u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1656u;
                                            PlayHitSound:
                                                c.RA = 2149303804u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A target at 32766 takes no subtraction. Otherwise
                                            // bits in offset 72 grade the hit: value < 2*damage
                                            // ORs in 3, < 4*damage ORs in 2, and anything larger
                                            // ORs in 1. With damage 20, a value of 30 gets 3, 60
                                            // gets 2 and 100 gets 1.
                                            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            c.V0 = 32766u;
                                            if (c.V1 == c.V0) {
                                                c.A0 = c.S5 & 65535u;
                                            } else {
                                                c.A0 = c.S5 & 65535u;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0u) {
                                                    c.V0 = mem.ReadU8(c.S3 + 72u);
                                                    c.V0 = c.V0 | 3u;
                                                } else {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 2u;
                                                    } else {
                                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 1u;
                                                    }
                                                }
                                                mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                // Subtraction is done on 16 bits. A result at or
                                                // below zero, read as signed, sends control to
                                                // KillEntity at PropagateToParts.
                                                c.V0 = mem.ReadU16(c.S3 + 62u);
                                                c.V0 = c.V0 - c.S5;
                                                mem.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                            }
                                            // The attacker's offset-66 bit 6 together with the
                                            // target's offset-60 bit 4 spawns an entity with code
                                            // 13 at the hit point, with offset 36 = 192. Its
                                            // offset 48 is set to 1 only when E's signed x is left
                                            // of the hit x.
                                            c.V0 = mem.ReadU16(c.FP + 66u);
                                            c.V0 = c.V0 & 64u;
                                            if (c.V0 != 0u) {
                                                c.V0 = mem.ReadU16(c.S3 + 60u);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 != 0u) {
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149303964u;
                                                    AllocEntity_cat(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u) {
                                                        c.A0 = 13u;
                                                    } else {
                                                        c.A0 = 13u;
                                                        c.A1 = mem.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149303988u;
                                                        Dispatcher.Call(c, m, 2149309840u);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0u) {
                                                            c.V0 = 1u;
                                                        } else {
                                                            c.V0 = 1u;
                                                            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                        }
                                                        mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        c.V0 = 192u;
                                                        mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                        // The target survives, so each part in the ring starting
                                        // at S3 and linked through offset 96 gets its counter for
                                        // this attacker reset to the attacker's offset-73 byte.
                                        // The walk ends when the link is zero or returns to S3.
                                        PropagateToParts:
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            if ((int)c.V0 <= 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A1 = mem.ReadU16(c.FP + 58u);
                                                c.A2 = 4194304u;
                                                c.V1 = c.S1 + c.A1;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = mem.ReadU8(c.FP + 73u);
                                                    // Parts at higher addresses than S3 get one extra
                                                    // tick. The entity loop reaches them later this
                                                    // frame and may count them down once more.
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                    if (c.V0 == 0u) {
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    } else {
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        c.V0 = c.A0 + 1u;
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                    }
                                                    // Unless E's flags have bit 0x400000, each part
                                                    // copies the attacker's offset 88. A part with zero
                                                    // at 106 and no low-nibble bits in 52 gets 106
                                                    // loaded from its offset 22.
                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0u) {
                                                        c.V0 = mem.ReadU16(c.FP + 88u);
                                                        mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                    }
                                                    c.V0 = mem.ReadU16(c.S1 + 106u);
                                                    if (c.V0 == 0u) {
                                                        c.V0 = mem.ReadU32(c.S1 + 52u);
                                                        c.V0 = c.V0 & 15u;
                                                        if (c.V0 == 0u) {
                                                            c.V0 = mem.ReadU16(c.S1 + 22u);
                                                            mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Every part receives the hit result byte at offset
                                                    // 73 and has the low four bits of offset 52 set.
                                                    c.V0 = mem.ReadU32(c.S1 + 52u);
                                                    c.A3 = mem.ReadU8(c.SP + 48u);
                                                    c.V0 = c.V0 | 15u;
                                                    mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                    mem.WriteU32(c.S1 + 52u, c.V0);
                                                    c.S1 = mem.ReadU32(c.S1 + 96u);
                                                    if (c.S1 == 0u) {
                                                        goto NextEntity;
                                                    }
                                                    if (c.S1 == c.S3) {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                // S7 is advanced here because CheckEntityEnd skips
                                                // the advance that NextEntity does.
                                                c.S7 = c.S7 + 188u;
                                                goto CheckEntityEnd;
                                            }
                                        }
                                    // Runs PreventEntityFromRespawning_cat on the target, then
                                    // loads its 40-byte record into S6. Unless bit 7 of offset 72
                                    // is set, the u16s at record offsets 24 and 22 go to a
                                    // function reached through a fixed pointer.
                                    KillEntity:
                                        c.A0 = c.S3;
                                        c.RA = 2149304228u;
                                        PreventEntityFromRespawning_cat(c, m);
                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                        c.A0 = 2147745792u;
                                        c.A0 = mem.ReadU32(c.A0 - 14328u);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V0 & 128u;
                                        if (c.V0 != 0u) {
                                            c.S6 = c.V1 + c.A0;
                                        } else {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = mem.ReadU16(c.S6 + 24u);
                                            c.A1 = mem.ReadU16(c.S6 + 22u);
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14264u);
                                            c.RA = 2149304300u;
                                            Dispatcher.Call(c, m, c.V0);
                                            // Targets with bit 12 of offset 52 bump a fixed
                                            // counter that stops at 999999. The signed test
                                            // against 999998 lets 999998 become 999999 and blocks
                                            // any further increment.
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 4096u;
                                            if (c.V0 == 0u) {
                                                c.V0 = 983040u;
                                            } else {
                                                c.V0 = 983040u;
                                                c.A0 = 2148073472u;
                                                c.A0 = c.A0 + 31732u;
                                                c.V1 = mem.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958u;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0u) {
                                                    c.V0 = c.V1 + 1u;
                                                } else {
                                                    c.V0 = c.V1 + 1u;
                                                    mem.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10..11 of the target's offset 52 pick byte 1..3 of
                                        // a small table. That byte is passed to a pointed-to
                                        // function, and a drop happens when rand's low eight bits
                                        // are below its signed result.
                                        c.V0 = mem.ReadU16(c.S3 + 52u);
                                        c.S0 = c.V0 & 3072u;
                                        if (c.S0 == 0u) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.RA = 2149304380u;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V1;
                                            c.A0 = mem.ReadU8(c.At + 6884u);
                                            c.V1 = 2147745792u;
                                            c.V1 = mem.ReadU32(c.V1 - 14216u);
                                            c.S0 = c.V0 & 255u;
                                            c.RA = 2149304416u;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                            if (c.S0 == 0u) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A0 = 2148007936u;
                                                c.A0 = c.A0 - 22184u;
                                                c.A1 = c.A0 + 6016u;
                                                c.RA = 2149304444u;
                                                AllocEntity_cat(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0u) {
                                                    c.S5 = 0u;
                                                } else {
                                                    c.S5 = 0u;
                                                    // Attacker kind 5 draws r = rand & 4095 and scans
                                                    // (threshold, value) u16 pairs for the first
                                                    // threshold not below r. With pairs (100,a) and
                                                    // (300,b), r=250 yields b.
                                                    c.V1 = mem.ReadU16(c.SP + 24u);
                                                    c.V0 = 5u;
                                                    if (c.V1 == c.V0) {
                                                        c.S0 = 2149056512u;
                                                        c.S0 = c.S0 + 7000u;
                                                        c.RA = 2149304488u;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 4095u;
                                                        while (true) {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = mem.ReadU16(c.S0);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 == 0u) {
                                                                c.S0 = c.S0 + 2u;
                                                                break;
                                                            }
                                                            c.S0 = c.S0 + 2u;
                                                            c.S0 = c.S0 + 2u;
                                                        }
                                                    } else {
                                                        // Any other kind passes the record to a pointed-to
                                                        // function. Bit 6 of its result takes the record's
                                                        // u16 at 26, with 371 replaced by 362 when a fixed
                                                        // word is zero. Otherwise it also loads the
                                                        // bit-array index into S5.
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14212u);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149304540u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 64u;
                                                        if (c.V0 == 0u) {
                                                            c.S2 = c.V1;
                                                        } else {
                                                            c.S2 = c.V1;
                                                            c.S2 = mem.ReadU16(c.S6 + 26u);
                                                            c.V0 = 371u;
                                                            c.V1 = c.S2 & 65535u;
                                                            if (c.V1 == c.V0) {
                                                                c.V0 = 2147745792u;
                                                                c.V0 = mem.ReadU32(c.V0 - 16928u);
                                                                if (c.V0 == 0u) {
                                                                    c.S2 = 362u;
                                                                    goto DropChosen;
                                                                }
                                                            }
                                                            c.V0 = mem.ReadU16(c.S3 + 58u);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 2149056512u;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = mem.ReadU16(c.At + 6084u);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto SpawnDrop;
                                                        }
                                                        // Bit 5 of that result takes the record's u16 at 28.
                                                        // Otherwise the result itself indexes a u16 table.
                                                        c.V0 = c.V1 & 32u;
                                                        if (c.V0 == 0u) {
                                                            c.V0 = c.S2 & 65535u;
                                                            goto LookupDrop;
                                                        }
                                                        c.V0 = c.S2 & 65535u;
                                                        c.S2 = mem.ReadU16(c.S6 + 28u);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto SpawnDrop;
                                                    }
                                                    c.S2 = mem.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 65535u;
                                                    goto SpawnDrop;
                                                LookupDrop:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = mem.ReadU16(c.At + 6936u);
                                                DropChosen:
                                                    c.V0 = c.S2 & 65535u;
                                                // Values below 128 spawn with code 3. Higher values
                                                // spawn with code 10 after subtracting 128, so 130
                                                // becomes 2.
                                                SpawnDrop:
                                                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.A0 = 3u;
                                                    } else {
                                                        c.A0 = 3u;
                                                        c.S2 = c.S2 - 128u;
                                                        c.A0 = 10u;
                                                    }
                                                    c.A1 = mem.ReadU32(c.SP + 40u);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149304728u;
                                                    Dispatcher.Call(c, m, 2149309840u);
                                                    c.V1 = 4294705152u;
                                                    c.V1 = c.V1 | 32768u;
                                                    c.V0 = c.S5 & 65535u;
                                                    // The new entity gets the bit-array index (zero
                                                    // outside the record-26 branch) at 148, the chosen
                                                    // value at 48 and a fixed word at 12.
                                                    mem.WriteU32(c.S1 + 148u, c.V0);
                                                    mem.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                    mem.WriteU32(c.S1 + 12u, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Every part in the ring has offset 52 ORed with 0x10C100
                                        // and then masked with 0xE000FFFF. It also gets offset 106
                                        // filled from 22 when zero, the result byte at 73 and the
                                        // low four bits of 52 set.
                                        c.A1 = 1048576u;
                                        c.A1 = c.A1 | 49408u;
                                        c.A0 = 3758030848u;
                                        c.A0 = c.A0 | 65535u;
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                            c.V1 = mem.ReadU16(c.S1 + 106u);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0u) {
                                                mem.WriteU32(c.S1 + 52u, c.V0);
                                            } else {
                                                mem.WriteU32(c.S1 + 52u, c.V0);
                                                c.V0 = mem.ReadU16(c.S1 + 22u);
                                                mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                            }
                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                            c.A3 = mem.ReadU8(c.SP + 48u);
                                            c.V0 = c.V0 | 15u;
                                            mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                            mem.WriteU32(c.S1 + 52u, c.V0);
                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                            if (c.S1 == 0u) {
                                                goto NextEntity;
                                            }
                                        } while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 188u;
                                        goto CheckEntityEnd;
                                    // When nothing was dealt, bit 4 of offset 72 is set only if
                                    // its low four bits are clear. A target with bit 4 of offset
                                    // 52 also triggers the 1553 call when the attacker's offset 64
                                    // is nonzero.
                                    NoDamage:
                                        c.V1 = mem.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V1 & 15u;
                                        if (c.V0 != 0u) {
                                            c.V0 = c.V1 | 16u;
                                        } else {
                                            c.V0 = c.V1 | 16u;
                                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        }
                                        c.V0 = mem.ReadU32(c.S3 + 52u);
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 == 0u) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                            if (c.V0 != 0u) {
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1553u;
                                                c.RA = 2149304940u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Counters are still refreshed on every part, with the
                                        // same +1 for parts at higher addresses. When E's offset
                                        // 62 is 32767, parts whose own offset 62 is not 32767 are
                                        // passed over.
                                        c.A1 = mem.ReadU16(c.FP + 58u);
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                            c.A3 = 32767u;
                                            if (c.V1 == c.A3) {
                                                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
                                                if (c.V0 != c.V1) {
                                                    goto NextPart;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = mem.ReadU8(c.FP + 73u);
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                            } else {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                c.V0 = c.A0 + 1u;
                                                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                            }
                                        NextPart:
                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                        } while (c.S1 != 0u && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            // Advances S7 and the SP+40 cursor by one 188-byte record together, so every
            // E-relative offset stays aligned.
            NextEntity:
                c.S7 = c.S7 + 188u;
            CheckEntityEnd:
                c.A3 = mem.ReadU32(c.SP + 40u);
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 16168u;
                c.A3 = c.A3 + 188u;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            mem.WriteU32(c.SP + 40u, c.A3);
        }
        // After all entities, the same 52-byte-stride list head is walked again. Every node not in
        // state 8 advances one animation step.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 29688u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u) {
            c.A1 = 8u;
        } else {
            c.A1 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                if (c.V0 != c.A1) {
                    // The node's byte at 19 indexes two byte tables. The first gives u for (12,13)
                    // and (36,37), and the second gives v, each with u+32 or v+32 for the far
                    // corners at 24, 48, 37 and 49.
                    c.A3 = mem.ReadU8(c.S0 + 19u);
                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.A0 = mem.ReadU8(c.SP + 48u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 6888u);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 6896u);
                    c.A3 = c.A3 + 1u;
                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 37u, (byte)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 48u);
                    // The counter runs 0..6, so a node shows seven frames. On the seventh update
                    // it reaches 7 and the node returns to state 8, ready to be claimed again.
                    c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                    if (c.V0 == 0u) {
                        mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    } else {
                        c.A3 = mem.ReadU8(c.SP + 48u);
                        mem.WriteU8(c.S0 + 19u, (byte)c.A3);
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Reloads the saved registers from the frame offsets used in the prologue and releases the
        // 96 bytes.
        c.RA = mem.ReadU32(c.SP + 92u);
        c.FP = mem.ReadU32(c.SP + 88u);
        c.S7 = mem.ReadU32(c.SP + 84u);
        c.S6 = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 96u;
    }
}
