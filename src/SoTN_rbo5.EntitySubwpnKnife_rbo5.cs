/*
 * Runs one update of a moving entity whose record pointer arrives in A0, as a state machine keyed
 * on the 16-bit step field at offset 44. Step 0 sets the entity up and obtains an index into a
 * table of 52-byte drawing records. Step 1 probes ahead for collisions while moving, step 2 spins
 * and fades the records over a countdown, and step 3 waits out a short countdown. The index at
 * offset 100 and the countdown at offset 124 link the steps. Steps 2 and 3 destroy the entity at a
 * zero countdown, as does step 0 when no index is returned, and every path leaves through one
 * shared epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo5 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySubwpnKnife_rbo5(CpuContext c, IMemory m) {
        // The memory is used as PSMemory throughout, and the explicit cast throws if m is another
        // implementation.
        PSMemory psMemory = (PSMemory)m;
        // Reserves a 96-byte stack frame: offsets 56 to 92 hold the saved registers and return
        // address, and offset 16 is the result buffer filled by the collision probe in step 1.
        c.SP -= 96U;
        psMemory.WriteU32(c.SP + 64, c.S2);
        // S2 keeps the entity pointer for the whole update, because A0 is overwritten for every
        // call.
        c.S2 = c.A0;
        psMemory.WriteU32(c.SP + 92, c.RA);
        psMemory.WriteU32(c.SP + 88, c.FP);
        psMemory.WriteU32(c.SP + 84, c.S7);
        psMemory.WriteU32(c.SP + 80, c.S6);
        psMemory.WriteU32(c.SP + 76, c.S5);
        psMemory.WriteU32(c.SP + 72, c.S4);
        psMemory.WriteU32(c.SP + 68, c.S3);
        psMemory.WriteU32(c.SP + 60, c.S1);
        psMemory.WriteU32(c.SP + 56, c.S0);
        // Dispatch on the step: 0 falls through to setup, 1 goes to the probe loop below, 2 and 3
        // go to their labels, and any other value returns with nothing changed.
        c.V1 = psMemory.ReadU16(c.S2 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L_00047724;
                }
            } else {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    c.V0 = 3U;
                    goto L_0008AD88;
                }

                c.V0 = 3U;
                if (c.V1 != c.V0) {
                    goto L_00047724;
                }

                goto L_000EA688;
            }

            // Setup begins here. RA is set before each call to the address the callee would return
            // to.
            c.A0 = 2149056512U;
            c.A0 += 1084U;
            c.RA = 2149387804U;
            InitializeEntity_rbo5(c, m);

            c.S0 = 2149384192U;
            c.S0 += 17228U;
            c.V0 = psMemory.ReadU32(c.S0);
            // When bit 16384 of the global word at S0 is set, the signed 16-bit field at offset 64
            // is halved, rounding toward zero. Adding the sign bit before the arithmetic shift
            // turns -5 into -4 >> 1 = -2 rather than -3, while 7 gives 3.
            c.V0 &= 16384U;
            if (c.V0 != 0) {
                c.A0 = 4U;
                c.V0 = psMemory.ReadU16(c.S2 + 64);
                c.V0 <<= 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 >>= 31;
                c.V1 += c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                psMemory.WriteU16(c.S2 + 64, (ushort)c.V1);
            } else {
                c.A0 = 4U;
            }

            // This is an indirect call through a pointer read from a fixed table, with A0 = 4 and
            // A1 = 2. Its V0 result, sign-extended from 16 bits, is the record index, and -1 means
            // none was returned.
            c.V0 = 2147745792U;
            c.V0 = psMemory.ReadU32((uint)((int)c.V0 - 14408));
            c.A1 = 2U;
            c.RA = 2149387884U;
            Dispatcher.Call(c, m, c.V0);

            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295U;
            if (c.V0 != c.V1) {
                // The index is saved at offset 100 so that steps 1 and 2 reach the same record on
                // later updates.
                psMemory.WriteU32(c.S2 + 100, c.V0);
                c.V1 = 8388608U;
                c.A1 = 2U;
                c.V0 = psMemory.ReadU32(c.S2 + 52);
                c.S3 = 4U;
                c.V0 |= c.V1;
                psMemory.WriteU32(c.S2 + 52, c.V0);
                c.V1 = 2147942400U;
                c.V1 = psMemory.ReadU16(c.V1 + 25324);
                c.V0 = 4U;
                psMemory.WriteU8(c.S2 + 70, (byte)c.V0);
                psMemory.WriteU8(c.S2 + 71, (byte)c.A1);
                psMemory.WriteU16(c.S2 + 16, (ushort)c.S3);
                psMemory.WriteU16(c.S2 + 18, 0);
                // Offset 20 is copied from a global 16-bit value. Later steps choose the sign of
                // the record offsets and the spin direction by whether it is zero.
                psMemory.WriteU16(c.S2 + 20, (ushort)c.V1);
                c.V0 = psMemory.ReadU32(c.S0);
                // Unless bit 32 of the same global word is set, the Y value at offset 6 is reduced
                // by 9.
                c.V0 &= 32U;
                if (c.V0 != 0) {
                    c.A0 = 524288U;
                } else {
                    c.A0 = 524288U;
                    c.V0 = psMemory.ReadU16(c.S2 + 6);
                    c.V0 -= 9U;
                    psMemory.WriteU16(c.S2 + 6, (ushort)c.V0);
                }

                // Record address = base + index * 52, built as ((2i + i) * 4 + i) * 4. For index 3
                // this gives 9, 36, 39, then 156 bytes past the base.
                c.V1 = psMemory.ReadU32(c.S2 + 100);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 2148007936U;
                c.V1 += 28652U;
                c.S1 = c.V0 + c.V1;
                c.V0 = 28U;
                psMemory.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = 427U;
                psMemory.WriteU16(c.S1 + 14, (ushort)c.V0);
                c.V0 = 24U;
                psMemory.WriteU8(c.S1 + 24, (byte)c.V0);
                psMemory.WriteU8(c.S1 + 12, (byte)c.V0);
                psMemory.WriteU8(c.S1 + 37, (byte)c.V0);
                psMemory.WriteU8(c.S1 + 13, (byte)c.V0);
                c.V0 = 32U;
                psMemory.WriteU8(c.S1 + 48, (byte)c.V0);
                psMemory.WriteU8(c.S1 + 36, (byte)c.V0);
                psMemory.WriteU8(c.S1 + 49, 0);
                psMemory.WriteU8(c.S1 + 25, 0);
                c.V0 = 2147942400U;
                c.V0 = psMemory.ReadU16(c.V0 + 25340);
                c.V1 = 10U;
                psMemory.WriteU16(c.S1 + 50, (ushort)c.V1);
                c.V0 += 2U;
                psMemory.WriteU16(c.S1 + 38, (ushort)c.V0);
                // The first word of the record points to a second record, which gets its own
                // fields. S1 is replaced by that pointer, so the first record is not written again
                // in setup.
                c.S1 = psMemory.ReadU32(c.S1);
                psMemory.WriteU8(c.S1 + 7, (byte)c.A1);
                c.V1 = 2147942400U;
                c.V1 = psMemory.ReadU16(c.V1 + 25340);
                c.V0 = 59U;
                psMemory.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.V0 = 127U;
                psMemory.WriteU8(c.S1 + 4, (byte)c.V0);
                c.V0 = 63U;
                psMemory.WriteU8(c.S1 + 5, (byte)c.V0);
                psMemory.WriteU8(c.S1 + 6, 0);
                c.V1 += 2U;
                psMemory.WriteU16(c.S1 + 38, (ushort)c.V1);
                c.RA = 2149388176U;
                // In step 1, the sign of the word at offset 8 picks the probe direction.
                SetSpeedX_rbo5(c, m);

                c.V0 = 2147745792U;
                c.V0 = psMemory.ReadU32((uint)((int)c.V0 - 14372));
                c.A0 = 1548U;
                c.RA = 2149388196U;
                // This is another table call, with A0 = 1548. Afterwards S3, still 4, is stored to
                // a global 16-bit value.
                Dispatcher.Call(c, m, c.V0);

                c.At = 2149384192U;
                psMemory.WriteU16(c.At + 17204, (ushort)c.S3);
                goto L_00047724;
            }

            psMemory.WriteU32(c.S2 + 100, c.V0);
            goto L_00047704;
        }

        // Step 1 starts here, and the countdown at offset 124 rises by one each update.
        c.V0 = psMemory.ReadU16(c.S2 + 124);
        // S1 becomes the probe reach: 8 when the 32-bit word at offset 8 is positive, and -8
        // (4294967288) when it is negative.
        c.V1 = psMemory.ReadU32(c.S2 + 8);
        c.V0 += 1U;
        if ((int)c.V1 <= 0) {
            psMemory.WriteU16(c.S2 + 124, (ushort)c.V0);

            goto L_000EA690;
        }

        psMemory.WriteU16(c.S2 + 124, (ushort)c.V0);
        c.S1 = 8U;
        L_000EA690:
        if ((int)c.V1 >= 0) {
            c.S0 = 0U;
        } else {
            c.S0 = 0U;
            c.S1 = 4294967288U;
        }

        // S3 points at a fixed function-pointer table entry: the probe routine is at S3 and a
        // second routine at S3 + 32. S4 is the reach sign-extended, for adding to the probe X.
        c.S3 = 2147745792U;
        c.S3 = (uint)((int)c.S3 - 14404);
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        // Up to eight probes run. Each one first moves the X value at offset 2 one unit in the
        // direction of the sign of offset 8.
        do {
            Interrupts.Poll(c, m);

            c.V0 = psMemory.ReadU32(c.S2 + 8);
            if ((int)c.V0 > 0) {
                c.V0 = psMemory.ReadU16(c.S2 + 2);
                c.V0 += 1U;
                psMemory.WriteU16(c.S2 + 2, (ushort)c.V0);
                c.V0 = psMemory.ReadU32(c.S2 + 8);
            }

            if ((int)c.V0 < 0) {
                c.V0 = psMemory.ReadU16(c.S2 + 2);
                c.V0 -= 1U;
                psMemory.WriteU16(c.S2 + 2, (ushort)c.V0);
            }

            // The probe arguments are A0 = X + reach, A1 = Y, A2 = the stack buffer at SP + 16 for
            // the result word, and A3 = 0.
            c.A2 = c.SP + 16U;
            c.A3 = 0U;
            c.A0 = (uint)(short)psMemory.ReadU16(c.S2 + 2);
            c.A1 = (uint)(short)psMemory.ReadU16(c.S2 + 6);
            c.V0 = psMemory.ReadU32(c.S3);

            c.A0 += c.S4;
            c.RA = 2149388356U;
            Dispatcher.Call(c, m, c.V0);

            // A hit is either nonzero low two bits in the result word or bit 256 set in the flag
            // word at offset 52. Otherwise the loop goes on to the next probe.
            c.V0 = psMemory.ReadU32(c.SP + 16);
            c.V0 &= 3U;
            if (c.V0 != 0) {
                c.A3 = 4294770688U;
            } else {
                c.A3 = 4294770688U;
                c.V0 = psMemory.ReadU32(c.S2 + 52);
                c.V0 &= 256U;
                if (c.V0 == 0) {
                    goto L_00049DD4;
                }
            }

            // On a hit, offset 12 gets 0xFFFD8000, the countdown becomes 64 and offset 60 is
            // cleared. Offset 8 becomes -(value >> 3) with an arithmetic shift, so 524288 becomes
            // -65536.
            c.A3 |= 32768U;
            c.A0 = c.S2;
            c.A1 = 10U;
            c.V1 = psMemory.ReadU32(c.S2 + 8);
            c.V0 = 64U;
            psMemory.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S2 + 2);
            c.A2 = 0U;
            psMemory.WriteU32(c.S2 + 12, c.A3);
            psMemory.WriteU16(c.S2 + 60, 0);
            c.V1 = (uint)((int)c.V1 >> 3);
            c.V1 = 0U - c.V1;
            // X is pushed out by the reach only for the CreateEntFactoryFromEntity_rbo5 call
            // (entity, 10, 0), then pulled back, so that call sees the probed X.
            c.V0 = c.S1 + c.V0;
            psMemory.WriteU32(c.S2 + 8, c.V1);
            psMemory.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.RA = 2149388460U;
            CreateEntFactoryFromEntity_rbo5(c, m);

            c.V0 = psMemory.ReadU16(c.S2 + 2);
            c.V0 -= c.S1;
            psMemory.WriteU16(c.S2 + 2, (ushort)c.V0);
            // The routine at S3 + 32 gets A0 = 1700 when the probe result bits caused the hit, and
            // 2024 when only the flag bit did.
            c.V0 = psMemory.ReadU32(c.SP + 16);
            c.V0 &= 3U;
            if (c.V0 == 0) {
                c.A0 = 1700U;
            } else {
                c.A0 = 1700U;
                c.V0 = psMemory.ReadU32(c.S3 + 32);
                goto L_0002130C;
            }

            c.V0 = psMemory.ReadU32(c.S3 + 32);
            c.A0 = 2024U;
            L_0002130C:
            c.RA = 2149388524U;
            Dispatcher.Call(c, m, c.V0);

            // Advancing the step to 2 ends step 1 at once, skipping any remaining probes.
            c.V0 = psMemory.ReadU16(c.S2 + 44);
            c.V0 += 1U;
            psMemory.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_00047724;
            L_00049DD4:
            c.S0 += 1U;
            c.V0 = ((int)c.S0 < 8) ? 1u : 0u;
        } while (c.V0 != 0);

        // When there is no hit in eight probes and bit 128 of byte 72 is set, the entity switches
        // to step 3 with a countdown of 4.
        c.V0 = psMemory.ReadU8(c.S2 + 72);
        c.V0 &= 128U;
        if (c.V0 == 0) {
            c.V0 = 4U;
        } else {
            c.V0 = 4U;
            psMemory.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.V0 = 3U;
            psMemory.WriteU16(c.S2 + 44, (ushort)c.V0);
            psMemory.WriteU16(c.S2 + 60, 0);
            goto L_00047724;
        }

        // Otherwise the records are placed around the new position, with A1 = 12 and A2 = 8. Both
        // are negated when offset 20 is nonzero.
        c.A1 = 12U;
        c.S4 = psMemory.ReadU16(c.S2 + 2);
        c.V0 = psMemory.ReadU16(c.S2 + 20);
        c.S5 = psMemory.ReadU16(c.S2 + 6);
        if (c.V0 == 0) {
            c.A2 = 8U;
        } else {
            c.A2 = 8U;
            c.A1 = 4294967284U;
            c.A2 = 4294967288U;
        }

        c.V1 = psMemory.ReadU32(c.S2 + 100);
        // In the first record, X slots 8 and 32 get X - A1 and slots 20 and 44 get X + A1. Y slots
        // 10 and 22 get Y - 4, slots 34 and 46 get Y + 4, and 65527 clears bit 8 of the word at
        // 50.
        c.A0 = c.S4 - c.A1;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 2148007936U;
        c.V1 += 28652U;
        c.S1 = c.V0 + c.V1;
        c.V0 = c.S5 - 4U;
        psMemory.WriteU16(c.S1 + 10, (ushort)c.V0);
        psMemory.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = c.S5 + 4U;
        psMemory.WriteU16(c.S1 + 34, (ushort)c.V0);
        psMemory.WriteU16(c.S1 + 46, (ushort)c.V0);
        c.V0 = psMemory.ReadU16(c.S1 + 50);
        c.V1 = c.S4 + c.A1;
        psMemory.WriteU16(c.S1 + 20, (ushort)c.V1);
        psMemory.WriteU16(c.S1 + 44, (ushort)c.V1);
        c.V1 = 427U;
        psMemory.WriteU16(c.S1 + 8, (ushort)c.A0);
        psMemory.WriteU16(c.S1 + 32, (ushort)c.A0);
        c.A0 = c.S5 - 1U;
        psMemory.WriteU16(c.S1 + 14, (ushort)c.V1);
        c.V0 &= 65527U;
        psMemory.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.S1 = psMemory.ReadU32(c.S1);
        c.V0 = c.S4 - c.A2;
        psMemory.WriteU16(c.S1 + 8, (ushort)c.V0);
        psMemory.WriteU16(c.S1 + 10, (ushort)c.A0);
        // In the second record, offset 20 is X - A1 * (countdown / 2), halved toward zero as in
        // setup. With A1 = 12 and a countdown of 5 this is X - 24. LO and HI hold the 64-bit
        // product.
        c.V0 = psMemory.ReadU16(c.S2 + 124);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 >>= 31;
        c.V1 += c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        var temp_lo = (long)(int)c.A1 * (long)(int)c.V1;
        c.LO = (uint)temp_lo;
        c.HI = (uint)(temp_lo >> 32);
        c.V0 = psMemory.ReadU16(c.S1 + 50);
        psMemory.WriteU16(c.S1 + 22, (ushort)c.A0);
        c.A0 = c.V0 & 65527U;
        psMemory.WriteU16(c.S1 + 50, (ushort)c.A0);
        c.V0 = c.LO;
        c.V0 = c.S4 - c.V0;
        psMemory.WriteU16(c.S1 + 20, (ushort)c.V0);
        // Bit 8 of the second record's word at 50 is set again only when the step is not 1; the
        // cleared value was already written above.
        c.V1 = psMemory.ReadU16(c.S2 + 44);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.V0 = c.A0 | 8U;
        } else {
            c.V0 = c.A0 | 8U;
            psMemory.WriteU16(c.S1 + 50, (ushort)c.V0);
        }

        goto L_00047724;
        // Step 2 starts here: the countdown is decremented, and the entity is destroyed when it
        // reaches 0. S1 is the first record.
        L_0008AD88:
        c.V1 = psMemory.ReadU32(c.S2 + 100);
        c.A0 = 2148007936U;
        c.A0 += 28652U;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = psMemory.ReadU16(c.S2 + 124);
        c.V1 -= 1U;
        psMemory.WriteU16(c.S2 + 124, (ushort)c.V1);
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if (c.V1 == 0) {
            c.S1 = c.V0 + c.A0;
            goto L_00047704;
        }

        c.S1 = c.V0 + c.A0;
        // At exactly 32, the twelve bytes at 4-6, 16-18, 28-30 and 40-42 are set to 96, and 53 is
        // ORed into the word at 50.
        c.V0 = 32U;
        if (c.V1 != c.V0) {
            c.V0 = 96U;
        } else {
            c.V0 = 96U;
            c.V1 = psMemory.ReadU16(c.S1 + 50);
            psMemory.WriteU8(c.S1 + 42, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 41, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 40, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 30, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 29, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 28, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 18, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 17, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 16, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 6, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 5, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V1 |= 53U;
            psMemory.WriteU16(c.S1 + 50, (ushort)c.V1);
        }

        // The 32-bit words at 0 and 4 gain the words at 8 and 12. S4 and S5 then take the updated
        // 16-bit values at offsets 2 and 6, and 8192 is added to offset 12 each update.
        c.V0 = psMemory.ReadU32(c.S2);
        c.V1 = psMemory.ReadU32(c.S2 + 8);
        c.V0 += c.V1;
        psMemory.WriteU32(c.S2, c.V0);
        c.V0 = psMemory.ReadU32(c.S2 + 4);
        c.V1 = psMemory.ReadU32(c.S2 + 12);
        c.S4 = psMemory.ReadU16(c.S2 + 2);
        c.V0 += c.V1;
        psMemory.WriteU32(c.S2 + 4, c.V0);
        c.S5 = psMemory.ReadU16(c.S2 + 6);
        c.V0 = psMemory.ReadU32(c.S2 + 12);
        c.V1 = psMemory.ReadU16(c.S2 + 20);
        c.V0 += 8192U;
        // The angle at 30 turns by +128 when offset 20 is nonzero and by -128 otherwise. The four
        // corner angles in S0, S6, S7 and FP are that angle plus 210, 1838, -210, 2258 in the
        // nonzero case, and plus 1838, 210, 2258, -210 otherwise.
        if (c.V1 != 0) {
            psMemory.WriteU32(c.S2 + 12, c.V0);
            c.A1 = 1838U;
            c.S0 = 210U;
            c.A0 = 2258U;
            c.V0 = psMemory.ReadU16(c.S2 + 30);
            c.V1 = 4294967086U;
            c.V0 += 128U;
        } else {
            psMemory.WriteU32(c.S2 + 12, c.V0);
            c.S0 = 1838U;
            c.A1 = 210U;
            c.V1 = 2258U;
            c.V0 = psMemory.ReadU16(c.S2 + 30);
            c.A0 = 4294967086U;
            c.V0 -= 128U;
        }

        psMemory.WriteU16(c.S2 + 30, (ushort)c.V0);
        c.V0 = psMemory.ReadU16(c.S2 + 30);
        c.S0 += c.V0;
        c.S6 = c.A1 + c.V0;
        c.S7 = c.V1 + c.V0;
        c.FP = c.A0 + c.V0;
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.V1 = psMemory.ReadU32(c.S2 + 100);
        c.A0 = c.S0;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 2148007936U;
        c.V1 += 28652U;
        c.S1 = c.V0 + c.V1;
        c.RA = 2149389172U;
        // Each corner takes rcos then rsin of its angle. The X offset is (cos * 3232) >> 20 and Y
        // = S5 - ((-(sin * 3232)) >> 20), with 3232 built by shifts and adds. For a result of
        // 4096, the X offset is 12, but the negated sine term is -13 because the arithmetic shift
        // floors.
        SoTN_main.rcos(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2149389212U;
        SoTN_main.rsin(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V1 = 0U - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        // S0 holds the current angle across both calls, since A0 is overwritten by each call. It
        // takes the next corner's angle only after the rsin.
        c.S0 = c.S6 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.S4 + c.S3;
        // The first corner goes to 8/10, and the next three go to 20/22, 32/34 and 44/46.
        psMemory.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V0 = c.S5 - c.V1;
        psMemory.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.RA = 2149389280U;
        SoTN_main.rcos(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2149389320U;
        SoTN_main.rsin(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V1 = 0U - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.S0 = c.S7 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.S4 + c.S3;
        psMemory.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = c.S5 - c.V1;
        psMemory.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.RA = 2149389388U;
        SoTN_main.rcos(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2149389428U;
        SoTN_main.rsin(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V1 = 0U - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.S0 = c.FP << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.S4 + c.S3;
        psMemory.WriteU16(c.S1 + 32, (ushort)c.V0);
        c.V0 = c.S5 - c.V1;
        psMemory.WriteU16(c.S1 + 34, (ushort)c.V0);
        c.RA = 2149389496U;
        SoTN_main.rcos(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2149389536U;
        SoTN_main.rsin(c, m);

        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 3;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V1 = 0U - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.S4 + c.S3;
        psMemory.WriteU16(c.S1 + 44, (ushort)c.V0);
        c.V0 = c.S5 - c.V1;
        psMemory.WriteU16(c.S1 + 46, (ushort)c.V0);
        c.V0 = 427U;
        psMemory.WriteU16(c.S1 + 14, (ushort)c.V0);
        // While the countdown is below 33, the twelve shade bytes drop by 2 each update, since
        // adding 254 wraps mod 256. The 96 set at 32 becomes 94 in that same update and 32 by
        // countdown 1.
        c.V0 = (uint)(int)(short)psMemory.ReadU16(c.S2 + 124);
        c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = psMemory.ReadU8(c.S1 + 4);
            c.V0 += 254U;
            psMemory.WriteU8(c.S1 + 4, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 42, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 41, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 40, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 30, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 29, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 28, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 18, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 17, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 16, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 6, (byte)c.V0);
            psMemory.WriteU8(c.S1 + 5, (byte)c.V0);
        }

        // Bit 8 is cleared in the first record's word at 50 and set in the second record's.
        c.V0 = psMemory.ReadU16(c.S1 + 50);
        c.V0 &= 65527U;
        psMemory.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.S1 = psMemory.ReadU32(c.S1);
        c.V0 = psMemory.ReadU16(c.S1 + 50);
        c.V0 |= 8U;
        psMemory.WriteU16(c.S1 + 50, (ushort)c.V0);
        goto L_00047724;
        // Step 3 starts here: the countdown is decremented and only its low 16 bits are tested.
        // Starting from 4, the entity is destroyed on the fourth update.
        L_000EA688:
        c.V0 = psMemory.ReadU16(c.S2 + 124);
        c.V0 -= 1U;
        psMemory.WriteU16(c.S2 + 124, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0) {
            goto L_00047724;
        }

        // This shared destroy path is reached from step 0 with no index, from step 2 at zero, and
        // by falling through from step 3.
        L_00047704:
        c.A0 = c.S2;
        c.RA = 2149389756U;
        DestroyEntity_rbo5(c, m);
        // The common epilogue restores every register saved in the prologue and releases the
        // 96-byte frame.
        L_00047724:
        c.RA = psMemory.ReadU32(c.SP + 92);
        c.FP = psMemory.ReadU32(c.SP + 88);
        c.S7 = psMemory.ReadU32(c.SP + 84);
        c.S6 = psMemory.ReadU32(c.SP + 80);
        c.S5 = psMemory.ReadU32(c.SP + 76);
        c.S4 = psMemory.ReadU32(c.SP + 72);
        c.S3 = psMemory.ReadU32(c.SP + 68);
        c.S2 = psMemory.ReadU32(c.SP + 64);
        c.S1 = psMemory.ReadU32(c.SP + 60);
        c.S0 = psMemory.ReadU32(c.SP + 56);
        c.SP += 96U;
        return;
    }
}
