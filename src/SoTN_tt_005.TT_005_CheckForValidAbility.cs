/*
 * Decides, once per call for the entity whose pointer arrives in A0, whether it should switch into
 * one of the states 210 to 215, and keeps the input and health histories those decisions read.
 * Each call first updates a held-button mask, a hold count and an idle timer, then a five-slot
 * ring of recent health losses with its own calm counter, all stored in words just below
 * 2149056512. The state checks then run in a fixed priority order. Most are gated by rand() modulo
 * 100 against a threshold taken from a 14-byte row, chosen by one tenth of the word at
 * 2149056512-27920. The first check that succeeds writes the new state at entity offset 38 and
 * clears offset 44, and the countdown at entity offset 150 lets everything after the 210 check run
 * only when it reaches zero. The register frame saved on entry is restored at Epilogue, which
 * every path reaches.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_tt_005 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TT_005_CheckForValidAbility(CpuContext c, IMemory m) {
        // The cast throws if m is not a PSMemory; every read and write below goes through ps.
        PSMemory ps = (PSMemory)m;
        // Reserves a 56-byte frame; S0 to S3 and RA go into offsets 32 to 48 and are restored from
        // the same slots at Epilogue.
        c.SP = c.SP - 56u;
        ps.WriteU32(c.SP + 36u, c.S1);
        // S1 keeps the entity pointer for the whole method; every +38, +44, +48 and +142 to +150
        // access is relative to it.
        c.S1 = c.A0;
        c.A1 = 0u;
        c.A2 = 0u;
        // Calls the function pointer stored at 2147745792-14220 with A0 still the entity, A1 and
        // A2 zero, and A3 the address of the word at -27920, the word every later row lookup
        // divides by ten. Its return value is not kept.
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14220u);
        c.A3 = 2149056512u;
        c.A3 = c.A3 - 27920u;
        ps.WriteU32(c.SP + 48u, c.RA);
        ps.WriteU32(c.SP + 44u, c.S3);
        ps.WriteU32(c.SP + 40u, c.S2);
        ps.WriteU32(c.SP + 32u, c.S0);
        // RA is loaded with an emulated return address before each call, so callee code that saves
        // or reads RA finds one.
        c.RA = 2149006756u;
        Dispatcher.Call(c, m, c.V0);

        // Track the button history.
        c.V0 = 2147942400u;
        // Reads the input word at 2147942400+12088 and keeps only bits 32768, 16384, 8192, 4096,
        // 2048 and 512, the same six bits CheckButtonAbility tests.
        c.V0 = ps.ReadU32(c.V0 + 12088u);
        c.V1 = c.V0 & 64000u;
        if (c.V1 != 0u) {
            c.A0 = 2149056512u;
            // The word at -27908 is the accumulated mask of held bits, and -27904 counts calls in
            // which no new bit appeared.
            c.A0 = ps.ReadU32(c.A0 - 27908u);
            c.V0 = c.V1 & c.A0;
            // A held bit not yet in the mask restarts the hold count at zero and ORs the bit into
            // the mask; the idle timer at -27900 is left as it was.
            if (c.V0 != c.V1) {
                c.V0 = c.V1 | c.A0;
            } else {
                // All current bits are already in the mask: the idle timer is cleared, the mask
                // narrows to exactly the current bits, and the hold count goes up by one. Example:
                // mask 32768|16384 with only 32768 held gives mask 32768 and count+1.
                c.V0 = c.V1 | c.A0;
                c.V0 = 2149056512u;
                c.V0 = ps.ReadU32(c.V0 - 27904u);
                c.At = 2149056512u;
                ps.WriteU32(c.At - 27900u, 0u);
                c.At = 2149056512u;
                ps.WriteU32(c.At - 27908u, c.V1);
                c.V0 = c.V0 + 1u;
                c.At = 2149056512u;
                ps.WriteU32(c.At - 27904u, c.V0);
                goto HistoryUpdated;
            }
            c.At = 2149056512u;
            ps.WriteU32(c.At - 27904u, 0u);
            c.At = 2149056512u;
            ps.WriteU32(c.At - 27908u, c.V0);
        } else {
            c.V0 = 2149056512u;
            // No watched bit is held, so the idle timer grows; the compare is signed, and once the
            // timer reaches 3601 the timer, hold count and mask are all reset to zero.
            c.V0 = ps.ReadU32(c.V0 - 27900u);
            c.V0 = c.V0 + 1u;
            c.At = 2149056512u;
            ps.WriteU32(c.At - 27900u, c.V0);
            c.V0 = ((int)c.V0 < 3601) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.At = 2149056512u;
                ps.WriteU32(c.At - 27900u, 0u);
                c.At = 2149056512u;
                ps.WriteU32(c.At - 27904u, 0u);
                c.At = 2149056512u;
                ps.WriteU32(c.At - 27908u, 0u);
            }
        }

    HistoryUpdated:
        // Track the health lost over time.
        c.A2 = 2148073472u;
        c.A2 = c.A2 + 31648u;
        c.A0 = 2149056512u;
        c.A0 = ps.ReadU32(c.A0 - 27876u);
        c.A1 = ps.ReadU32(c.A2);
        c.V0 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.A0 = c.A0 - c.A1;
        } else {
            // A drop: the loss (previous minus current) is written into the five-word ring at
            // -27896, in the slot given by the halfword index at -27872.
            c.A0 = c.A0 - c.A1;
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU16(c.V0 - 27872u);
            c.V1 = c.V0 + 1u;
            // Shifting left 16 and then arithmetic right 14 sign-extends the 16-bit index and
            // multiplies it by 4, so index 3 writes -27896+12 = -27884.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.At = 2149056512u;
            ps.WriteU16(c.At - 27872u, (ushort)c.V1);
            // The incremented index is sign-extended, and once it reaches 5 it is stored back as
            // 0, so slots -27896 to -27880 are reused in order.
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = ((int)c.V1 < 5) ? 1u : 0u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            ps.WriteU32(c.At - 27896u, c.A0);
            if (c.V1 == 0u) {
                c.At = 2149056512u;
                ps.WriteU16(c.At - 27872u, (ushort)0);
            }
            // A drop also resets the calm counter at -27868 and makes the current health the new
            // baseline.
            c.V0 = ps.ReadU32(c.A2);
            c.At = 2149056512u;
            ps.WriteU16(c.At - 27868u, (ushort)0);
            c.At = 2149056512u;
            ps.WriteU32(c.At - 27876u, c.V0);
            goto HealthSampled;
        }
        c.V0 = 2149056512u;
        // No drop: the calm counter at -27868 counts up. At 121 the ring index and counter are
        // zeroed, the baseline moves to the current health and the ring is cleared. Until then a
        // rise in health does not move the baseline.
        c.V0 = ps.ReadU16(c.V0 - 27868u);
        c.V0 = c.V0 + 1u;
        c.At = 2149056512u;
        ps.WriteU16(c.At - 27868u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 121) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V1 = 4u;
        } else {
            c.V1 = 4u;
            c.V0 = 2149056512u;
            c.V0 = c.V0 - 27880u;
            c.At = 2149056512u;
            ps.WriteU16(c.At - 27872u, (ushort)0);
            c.At = 2149056512u;
            ps.WriteU16(c.At - 27868u, (ushort)0);
            c.At = 2149056512u;
            ps.WriteU32(c.At - 27876u, c.A1);
            // Clears five words, V1 counting 4 down to -1, from -27880 down to -27896, the whole
            // ring; Interrupts.Poll runs once per pass.
            while (true) {
                Interrupts.Poll(c, m);
                ps.WriteU32(c.V0, 0u);
                c.V1 = c.V1 - 1u;
                if ((int)c.V1 < 0) {
                    break;
                }
                c.V0 = c.V0 - 4u;
            }
            c.V0 = c.V0 - 4u;
        }

    HealthSampled:
        c.V0 = 2147942400u;
        // State 210 is checked on every call, before the countdown, and only when bit 262144 of
        // the word at 2147942400+12076 is set.
        c.V0 = ps.ReadU32(c.V0 + 12076u);
        c.V1 = 262144u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) {
            c.RA = 2149007192u;
            SoTN_main.rand(c, m);
            // The two multiplies give two results used together: A0 becomes rand() minus 100 times
            // its quotient by 100, a roll from 0 to 99 for non-negative rand(), and V1 becomes 14
            // times one tenth of the word at -27920.
            c.V1 = 1374355456u;
            c.V1 = c.V1 | 34079u;
            long mult_result_0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult_result_0;
            c.HI = (uint)(mult_result_0 >> 32);
            c.V1 = 1717960704u;
            c.A0 = c.HI;
            c.A2 = 2149056512u;
            c.A2 = ps.ReadU32(c.A2 - 27920u);
            c.V1 = c.V1 | 26215u;
            long mult_result_1 = (long)(int)c.A2 * (long)(int)c.V1;
            c.LO = (uint)mult_result_1;
            c.HI = (uint)(mult_result_1 >> 32);
            c.A0 = (uint)((int)c.A0 >> 5);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.A0 - c.V1;
            // A1 = ((q*3)*8 + q)*4 = 100*q, so A0 below is the remainder. Example: rand() 1234
            // gives q 12, A1 1200, roll 34.
            c.A1 = c.A0 << 1;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 3;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 2;
            c.A2 = (uint)((int)c.A2 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.A2;
            // (q*8 - q)*2 = 14*q: rows are seven halfwords starting at 2148990976+9224. Example:
            // 37 at -27920 selects row 3, byte offset 42.
            c.V1 = c.A0 << 3;
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 << 1;
            c.At = 2148990976u;
            c.At = c.At + c.V1;
            // Field +2 of the row is the 210 threshold. The state is entered when the roll is not
            // above it, so a threshold of 99 or more passes every roll from 0 to 99 and a negative
            // one never does.
            c.V1 = (uint)(short)ps.ReadU16(c.At + 9226u);
            c.A0 = c.V0 - c.A1;
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            if (c.V1 == 0u) {
                c.V0 = 210u;
                goto SetState;
            }
        }
        // The signed halfword at entity+150 is a countdown that gates all remaining checks: a
        // negative value returns at once and is left unchanged, and a positive value is
        // decremented before returning.
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 150u);
        if ((int)c.V1 < 0) {
            c.V0 = c.V1;
            goto Epilogue;
        }
        c.V0 = c.V1;
        if (c.V1 == 0u) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S1 + 150u, (ushort)c.V0);
            goto Epilogue;
        }
        // At zero the countdown is reloaded from field +0 of the current row, so the checks below
        // run once every N+1 calls. With N = 5, the next five calls count 5 down to 0 and the
        // sixth call runs the checks again.
        c.S0 = 1717960704u;
        // S2 and S0 keep the -27920 address and the divide-by-ten multiplier so the 211 roll can
        // reuse them without rebuilding them.
        c.S2 = 2149056512u;
        c.S2 = c.S2 - 27920u;
        c.V0 = ps.ReadU32(c.S2);
        c.S0 = c.S0 | 26215u;
        long mult_result_2 = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)mult_result_2;
        c.HI = (uint)(mult_result_2 >> 32);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 3;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 1;
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16(c.At + 9224u);
        c.V1 = ps.ReadU16(c.S1 + 38u);
        ps.WriteU16(c.S1 + 150u, (ushort)c.V0);
        c.V0 = 211u;
        // An entity already in state 211 stops here, after the countdown has been reloaded.
        if (c.V1 == c.V0) {
            c.V0 = 11u;
            goto Epilogue;
        }
        c.V0 = 11u;
        c.V1 = 2147942400u;
        // State 211 is tried only when the halfword at 2147942400+13316 equals 11, func_801790A4
        // called with A0 = 0 returns zero, and the byte at 2148073472+31261 is nonzero.
        c.V1 = ps.ReadU16(c.V1 + 13316u);
        if (c.V1 == c.V0) {
            c.A0 = 0u;
            c.RA = 2149007468u;
            func_801790A4(c, m);
            if (c.V0 == 0u) {
                c.V0 = 2148073472u;
                c.V0 = ps.ReadU8(c.V0 + 31261u);
                if (c.V0 != 0u) {
                    c.RA = 2149007504u;
                    SoTN_main.rand(c, m);
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    long mult_result_3 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mult_result_3;
                    c.HI = (uint)(mult_result_3 >> 32);
                    c.A0 = c.HI;
                    c.A2 = ps.ReadU32(c.S2);
                    long mult_result_4 = (long)(int)c.A2 * (long)(int)c.S0;
                    c.LO = (uint)mult_result_4;
                    c.HI = (uint)(mult_result_4 >> 32);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = (uint)((int)c.A0 >> 5);
                    c.A0 = c.A0 - c.V1;
                    c.A1 = c.A0 << 1;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 3;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 2;
                    c.A2 = (uint)((int)c.A2 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.A2;
                    c.V1 = c.A0 << 3;
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 << 1;
                    c.At = 2148990976u;
                    c.At = c.At + c.V1;
                    // Field +4 is the 211 threshold; on success entity+142 is cleared before the
                    // state is set.
                    c.V1 = (uint)(short)ps.ReadU16(c.At + 9228u);
                    c.A0 = c.V0 - c.A1;
                    c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                    if (c.V1 != 0u) {
                        c.V0 = 211u;
                    } else {
                        c.V0 = 211u;
                        ps.WriteU16(c.S1 + 142u, (ushort)0);
                        goto SetState;
                    }
                }
            }
        }
        // Entities in state 212 stop here. With bit 32768 of the +12076 word clear, V0 becomes 213
        // while V1 still holds the current state, so the shared test further down returns for
        // entities in state 213.
        c.V1 = ps.ReadU16(c.S1 + 38u);
        c.V0 = 212u;
        if (c.V1 == c.V0) {
            goto Epilogue;
        }
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 12076u);
        c.V0 = c.V0 & 32768u;
        if (c.V0 == 0u) {
            c.V0 = 213u;
        } else {
            c.V0 = 213u;
            c.V0 = 2148073472u;
            // With the byte at +31259 set, a roll against field +6 can enter 212, and success
            // clears entity+144.
            c.V0 = ps.ReadU8(c.V0 + 31259u);
            if (c.V0 != 0u) {
                c.RA = 2149007696u;
                SoTN_main.rand(c, m);
                c.V1 = 1374355456u;
                c.V1 = c.V1 | 34079u;
                long mult_result_5 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult_result_5;
                c.HI = (uint)(mult_result_5 >> 32);
                c.V1 = 1717960704u;
                c.A0 = c.HI;
                c.A2 = 2149056512u;
                c.A2 = ps.ReadU32(c.A2 - 27920u);
                c.V1 = c.V1 | 26215u;
                long mult_result_6 = (long)(int)c.A2 * (long)(int)c.V1;
                c.LO = (uint)mult_result_6;
                c.HI = (uint)(mult_result_6 >> 32);
                c.A0 = (uint)((int)c.A0 >> 5);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.A0 - c.V1;
                c.A1 = c.A0 << 1;
                c.A1 = c.A1 + c.A0;
                c.A1 = c.A1 << 3;
                c.A1 = c.A1 + c.A0;
                c.A1 = c.A1 << 2;
                c.A2 = (uint)((int)c.A2 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 2);
                c.A0 = c.A0 - c.A2;
                c.V1 = c.A0 << 3;
                c.V1 = c.V1 - c.A0;
                c.V1 = c.V1 << 1;
                c.At = 2148990976u;
                c.At = c.At + c.V1;
                c.V1 = (uint)(short)ps.ReadU16(c.At + 9230u);
                c.A0 = c.V0 - c.A1;
                c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                if (c.V1 != 0u) {
                    c.V0 = 212u;
                } else {
                    c.V0 = 212u;
                    ps.WriteU16(c.S1 + 144u, (ushort)0);
                    goto SetState;
                }
            }
            // When the roll is skipped or fails, entity+144 acts as a one-shot latch: zero enters
            // 212 anyway and sets it to 1, and nonzero blocks entry until a later successful roll
            // clears it.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 144u);
            if (c.V0 != 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                ps.WriteU16(c.S1 + 144u, (ushort)c.V0);
                c.V0 = 212u;
                goto SetState;
            }
            // Reloads the state so the shared test below can compare it with 213.
            c.V1 = ps.ReadU16(c.S1 + 38u);
            c.V0 = 213u;
        }
        if (c.V1 == c.V0) {
            goto Epilogue;
        }
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 12076u);
        // Without bit 16384 the 213 check is skipped and control goes straight to the button
        // check.
        c.V0 = c.V0 & 16384u;
        if (c.V0 == 0u) {
            goto CheckButtonAbility;
        }
        c.V0 = 2148073472u;
        // Same pattern as 212: the byte at +31258 enables a roll against field +8, success clears
        // entity+146, and otherwise entity+146 latches the single free entry.
        c.V0 = ps.ReadU8(c.V0 + 31258u);
        if (c.V0 != 0u) {
            c.RA = 2149007924u;
            SoTN_main.rand(c, m);
            c.V1 = 1374355456u;
            c.V1 = c.V1 | 34079u;
            long mult_result_7 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult_result_7;
            c.HI = (uint)(mult_result_7 >> 32);
            c.V1 = 1717960704u;
            c.A0 = c.HI;
            c.A2 = 2149056512u;
            c.A2 = ps.ReadU32(c.A2 - 27920u);
            c.V1 = c.V1 | 26215u;
            long mult_result_8 = (long)(int)c.A2 * (long)(int)c.V1;
            c.LO = (uint)mult_result_8;
            c.HI = (uint)(mult_result_8 >> 32);
            c.A0 = (uint)((int)c.A0 >> 5);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A0 << 1;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 3;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 2;
            c.A2 = (uint)((int)c.A2 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.A2;
            c.V1 = c.A0 << 3;
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 << 1;
            c.At = 2148990976u;
            c.At = c.At + c.V1;
            c.V1 = (uint)(short)ps.ReadU16(c.At + 9232u);
            c.A0 = c.V0 - c.A1;
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            if (c.V1 != 0u) {
                c.V0 = 213u;
            } else {
                c.V0 = 213u;
                ps.WriteU16(c.S1 + 146u, (ushort)0);
                goto SetState;
            }
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 146u);
        if (c.V0 != 0u) {
            c.V0 = 1u;
            goto CheckButtonAbility;
        }
        c.V0 = 1u;
        ps.WriteU16(c.S1 + 146u, (ushort)c.V0);
        c.V0 = 213u;

    SetState:
        ps.WriteU16(c.S1 + 38u, (ushort)c.V0);
        ps.WriteU16(c.S1 + 44u, (ushort)0);
        goto Epilogue;

    CheckButtonAbility:
        c.V0 = 2149056512u;
        // A button ability is considered only once the hold count at -27904 is at least 10. The
        // mask is then searched from 32768 down, giving index 0 to 5 for bits 32768, 16384, 8192,
        // 4096, 2048 and 512.
        c.V0 = ps.ReadU32(c.V0 - 27904u);
        c.V0 = ((int)c.V0 < 10) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V1 = 2149056512u;
            c.V1 = ps.ReadU32(c.V1 - 27908u);
            c.V0 = c.V1 & 32768u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 16384u;
            } else {
                c.V0 = c.V1 & 16384u;
                c.S3 = 0u;
                goto ButtonPicked;
            }
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 8192u;
            } else {
                c.V0 = c.V1 & 8192u;
                c.S3 = 1u;
                goto ButtonPicked;
            }
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 4096u;
            } else {
                c.V0 = c.V1 & 4096u;
                c.S3 = 2u;
                goto ButtonPicked;
            }
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 2048u;
            } else {
                c.V0 = c.V1 & 2048u;
                c.S3 = 3u;
                goto ButtonPicked;
            }
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 512u;
            } else {
                c.V0 = c.V1 & 512u;
                c.S3 = 4u;
                goto ButtonPicked;
            }
            if (c.V0 == 0u) {
                c.S2 = c.S3 << 3;
                goto ButtonOffset;
            }
            c.S2 = c.S3 << 3;
            c.S3 = 5u;

        ButtonPicked:
            c.S2 = c.S3 << 3;

        ButtonOffset:
            c.At = 2148990976u;
            c.At = c.At + c.S2;
            // Halfword +0 of the entry is passed in A0 to the function pointer at
            // 2147745792-14196; S0 keeps the table base across that call.
            c.A0 = (uint)(short)ps.ReadU16(c.At + 9364u);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14196u);
            c.S0 = 2148990976u;
            c.S0 = c.S0 + 9364u;
            c.RA = 2149008264u;
            Dispatcher.Call(c, m, c.V0);
            // A nonzero result skips the ability. On zero, halfword +2 of the entry indexes the
            // byte flags at 2148073472+31114, and a nonzero flag allows a roll against row field
            // +10.
            if (c.V0 != 0u) {
                c.V0 = c.S0 + c.S2;
            } else {
                c.V0 = c.S0 + c.S2;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 2u);
                c.At = 2148073472u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8(c.At + 31114u);
                if (c.V0 != 0u) {
                    c.RA = 2149008308u;
                    SoTN_main.rand(c, m);
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    long mult_result_9 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mult_result_9;
                    c.HI = (uint)(mult_result_9 >> 32);
                    c.V1 = 1717960704u;
                    c.A0 = c.HI;
                    c.A2 = 2149056512u;
                    c.A2 = ps.ReadU32(c.A2 - 27920u);
                    c.V1 = c.V1 | 26215u;
                    long mult_result_10 = (long)(int)c.A2 * (long)(int)c.V1;
                    c.LO = (uint)mult_result_10;
                    c.HI = (uint)(mult_result_10 >> 32);
                    c.A0 = (uint)((int)c.A0 >> 5);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.A0 - c.V1;
                    c.A1 = c.A0 << 1;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 3;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 2;
                    c.A2 = (uint)((int)c.A2 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.A2;
                    c.V1 = c.A0 << 3;
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 << 1;
                    c.At = 2148990976u;
                    c.At = c.At + c.V1;
                    c.V1 = (uint)(short)ps.ReadU16(c.At + 9234u);
                    c.A0 = c.V0 - c.A1;
                    c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                    if (c.V1 != 0u) {
                        c.V0 = 214u;
                    } else {
                        c.V0 = 214u;
                        // Success writes state 214 with the button index at entity+48, and zeroes
                        // the idle timer and hold count, so the same held mask needs ten more
                        // calls before it can fire again.
                        ps.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 44u, (ushort)0);
                        ps.WriteU16(c.S1 + 48u, (ushort)c.S3);
                        c.At = 2149056512u;
                        ps.WriteU32(c.At - 27900u, 0u);
                        c.At = 2149056512u;
                        ps.WriteU32(c.At - 27904u, 0u);
                        goto Epilogue;
                    }
                }
            }
        }
        // The healing check runs for any state except 215; S3 starts at 0, meaning no level.
        c.V1 = ps.ReadU16(c.S1 + 38u);
        c.V0 = 215u;
        if (c.V1 == c.V0) {
            c.A2 = 0u;
        } else {
            c.A2 = 0u;
            c.S3 = 0u;
            c.V1 = 0u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 - 27896u;
            // Adds the five ring slots from -27896 up to -27880 into A2, the health lost over the
            // recent window.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A0);
                c.V1 = c.V1 + 1u;
                c.A2 = c.A2 + c.V0;
                c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.A0 + 4u;
            }
            c.A0 = c.A0 + 4u;
            // The word at 2148073472+31652 is halved, rounding toward zero. Losses of at least
            // that half pick a level: 1 when the word is below 100, and 2 otherwise.
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU32(c.V1 + 31652u);
            c.V0 = c.V1 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 1717960704u;
            } else {
                c.V0 = 1717960704u;
                c.V0 = ((int)c.V1 < 100) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.S3 = 2u;
                } else {
                    c.S3 = 2u;
                    c.S3 = 1u;
                }
                c.V0 = 1717960704u;
            }
            // The high word of A1 times the multiplier, shifted right 2 and sign-corrected, is A1
            // divided by 10. Current health at or below that tenth picks the level the same way.
            c.A1 = 2148073472u;
            c.A1 = ps.ReadU32(c.A1 + 31652u);
            c.V0 = c.V0 | 26215u;
            long mult_result_11 = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)mult_result_11;
            c.HI = (uint)(mult_result_11 >> 32);
            c.A0 = 2148073472u;
            c.A0 = ps.ReadU32(c.A0 + 31648u);
            c.V1 = (uint)((int)c.A1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 - c.V1;
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = ((int)c.A1 < 100) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.A1 < 100) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.S3 = 2u;
                } else {
                    c.S3 = 2u;
                    c.S3 = 1u;
                }
            }
            // When current health is at or below a quarter of the +31652 word, losses of at least
            // an eighth force level 2, and otherwise losses of at least a sixteenth set level 1.
            // Example: 200 and 40 with losses of 30 give quarter 50 and eighth 25, so level 2.
            c.A0 = 2148073472u;
            c.A0 = ps.ReadU32(c.A0 + 31652u);
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU32(c.V1 + 31648u);
            c.V0 = (uint)((int)c.A0 >> 2);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                // Adding 7, or 15 below, before the arithmetic shift makes the division round
                // toward zero for negative values.
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                } else {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = c.A0;
                } else {
                    c.V0 = c.A0;
                    c.S3 = 2u;
                    goto HealThresholdsChecked;
                }
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 15u;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.S3 = 1u;
                }
            }

        HealThresholdsChecked:
            if (c.S3 != 0u) {
                c.V0 = 2148073472u;
                c.V0 = ps.ReadU8(c.V0 + 31273u);
                c.V1 = 2148073472u;
                c.V1 = ps.ReadU8(c.V1 + 31274u);
                c.V0 = c.V0 | c.V1;
                if (c.V0 != 0u) {
                    c.RA = 2149008792u;
                    SoTN_main.rand(c, m);
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    long mult_result_12 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mult_result_12;
                    c.HI = (uint)(mult_result_12 >> 32);
                    c.V1 = 1717960704u;
                    c.A0 = c.HI;
                    c.A2 = 2149056512u;
                    c.A2 = ps.ReadU32(c.A2 - 27920u);
                    c.V1 = c.V1 | 26215u;
                    long mult_result_13 = (long)(int)c.A2 * (long)(int)c.V1;
                    c.LO = (uint)mult_result_13;
                    c.HI = (uint)(mult_result_13 >> 32);
                    c.A0 = (uint)((int)c.A0 >> 5);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.A0 - c.V1;
                    c.A1 = c.A0 << 1;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 3;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 2;
                    c.A2 = (uint)((int)c.A2 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.A2;
                    c.V1 = c.A0 << 3;
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 << 1;
                    c.At = 2148990976u;
                    c.At = c.At + c.V1;
                    c.V1 = (uint)(short)ps.ReadU16(c.At + 9236u);
                    c.A0 = c.V0 - c.A1;
                    c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                    if (c.V1 != 0u) {
                        c.V1 = 4u;
                    } else {
                        c.V1 = 4u;
                        // Entering 215 sets entity+148 to 1 and stores the level minus one at +48.
                        // It also rebases the health history on the current value and clears the
                        // ring, so the next window starts empty.
                        c.V0 = 1u;
                        ps.WriteU16(c.S1 + 148u, (ushort)c.V0);
                        c.V0 = 215u;
                        ps.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.V0 = c.S3 - 1u;
                        ps.WriteU16(c.S1 + 44u, (ushort)0);
                        ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        c.V0 = 2148073472u;
                        c.V0 = ps.ReadU32(c.V0 + 31648u);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 27880u;
                        c.At = 2149056512u;
                        ps.WriteU16(c.At - 27872u, (ushort)0);
                        c.At = 2149056512u;
                        ps.WriteU16(c.At - 27868u, (ushort)0);
                        c.At = 2149056512u;
                        ps.WriteU32(c.At - 27876u, c.V0);
                        while (true) {
                            Interrupts.Poll(c, m);
                            ps.WriteU32(c.A0, 0u);
                            c.V1 = c.V1 - 1u;
                            if ((int)c.V1 < 0) {
                                break;
                            }
                            c.A0 = c.A0 - 4u;
                        }
                        c.A0 = c.A0 - 4u;
                    }
                } else {
                    // With both bytes clear, 215 is entered only while entity+148 is zero; nothing
                    // in this method sets it back to zero.
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 148u);
                    if (c.V0 != 0u) {
                        c.V1 = 4u;
                    } else {
                        c.V1 = 4u;
                        c.V0 = 1u;
                        ps.WriteU16(c.S1 + 148u, (ushort)c.V0);
                        c.V0 = 215u;
                        ps.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.V0 = c.S3 - 1u;
                        ps.WriteU16(c.S1 + 44u, (ushort)0);
                        ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        c.V0 = 2148073472u;
                        c.V0 = ps.ReadU32(c.V0 + 31648u);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 27880u;
                        c.At = 2149056512u;
                        ps.WriteU16(c.At - 27872u, (ushort)0);
                        c.At = 2149056512u;
                        ps.WriteU16(c.At - 27868u, (ushort)0);
                        c.At = 2149056512u;
                        ps.WriteU32(c.At - 27876u, c.V0);
                        while (true) {
                            Interrupts.Poll(c, m);
                            ps.WriteU32(c.A0, 0u);
                            c.V1 = c.V1 - 1u;
                            if ((int)c.V1 < 0) {
                                break;
                            }
                            c.A0 = c.A0 - 4u;
                        }
                        c.A0 = c.A0 - 4u;
                    }
                }
            }
        }

    Epilogue:
        c.RA = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP = c.SP + 56u;
    }
}
