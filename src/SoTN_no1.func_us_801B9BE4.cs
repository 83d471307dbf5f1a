/*
 * Two per-frame state machines that each take a record pointer in A0 and switch on the half-word
 * at +44. The first swings a field at +30 and places the record 188 bytes below at offsets from
 * this record's +2 and +6. Once that field reaches 32 it spawns a record, makes several dispatched
 * calls, sets a global byte and moves to a state that scales a dispatched call by distance. The
 * second waits for a player collision, raises +6 toward 195 while spawning paired children, and
 * then sets its own global byte. Each global byte, once set, makes a later initialization skip
 * ahead, so the pair shares progress through those bytes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no1 {
        /// <summary>
        /// Works on the record whose address arrives in A0 and is held in S0 across every call.
        /// State 0 initializes, 1 swings, 2 adjusts a dispatched call by distance, and any other
        /// value, including the 3 set by the spawning branch, returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B9BE4(CpuContext c, IMemory m) {
            // Saves RA and S0–S3 in a 40-byte frame; L2 restores them in reverse, so every path
            // must end there.
            c.SP -= 40U;
            m.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 32U, c.RA);
            m.WriteU32(c.SP + 28U, c.S3);
            m.WriteU32(c.SP + 24U, c.S2);
            m.WriteU32(c.SP + 20U, c.S1);
            // The state value is compared to 1 first, then checked below 2 (state 0), then
            // compared to 2.
            c.S1 = m.ReadU16(c.S0 + 44U);
            c.V0 = 1U;
            if (c.S1 == c.V0) {
                c.V0 = (c.S1 < 2U ? 1U : 0U);
                goto L0;
            }
            c.V0 = (c.S1 < 2U ? 1U : 0U);
            if (c.V0 != 0U) {
                if (c.S1 != 0U) {
                    goto L2;
                }
            } else {
                c.V0 = 2U;
                if (c.S1 == c.V0) {
                    c.A0 = 32U;
                    goto L1;
                }
                c.A0 = 32U;
                goto L2;
            }
            // State 0: InitializeEntity_no1 runs before any field is written, so the writes below
            // override whatever it sets.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2588U;
            c.RA = 2149293132U;
            InitializeEntity_no1(c, m);
            // A nonzero +48 selects the setup branch; zero selects the spawning branch.
            c.V1 = m.ReadU16(c.S0 + 48U);
            c.V0 = 28U;
            m.WriteU16(c.S0 + 86U, (ushort)c.V0);
            c.V0 = 108U;
            if (c.V1 != 0U) {
                m.WriteU16(c.S0 + 36U, (ushort)c.V0);
                c.V0 = 32833U;
                m.WriteU16(c.S0 + 22U, (ushort)c.V0);
                c.V0 = 3U;
                m.WriteU16(c.S0 + 60U, (ushort)c.V0);
                c.V0 = 6U;
                m.WriteU8(c.S0 + 70U, (byte)c.V0);
                c.V0 = 18U;
                m.WriteU8(c.S0 + 71U, (byte)c.V0);
                // Only the low 16 bits are stored, so +18 receives -4 and, at +30 below, -128.
                c.V0 = 4294967292U;
                m.WriteU16(c.S0 + 18U, (ushort)c.V0);
                c.V0 = 4U;
                m.WriteU8(c.S0 + 25U, (byte)c.V0);
                c.V0 = 4294967168U;
                m.WriteU16(c.S0 + 30U, (ushort)c.V0);
                c.V0 = 29U;
                m.WriteU16(c.S0 + 86U, (ushort)c.V0);
                c.V0 = 1U;
                m.WriteU16(c.S0 + 44U, (ushort)c.V0);
                // If the shared byte is still zero, the record stays in state 1 and swings. If
                // state 1 already finished once and set it, setup goes straight to state 2.
                c.V0 = 2147745792U;
                c.V0 = m.ReadU8(c.V0 - 16900U);
                if (c.V0 == 0U) {
                    goto L2;
                }
                c.V0 = 2147745792U;
                c.V0 = m.ReadU32(c.V0 - 14380U);
                c.A0 = 32771U;
                c.RA = 2149293316U;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1962U;
                c.A1 = 0U;
                c.V0 = 2147745792U;
                c.V0 = m.ReadU32(c.V0 - 14248U);
                c.A2 = 0U;
                c.RA = 2149293344U;
                Dispatcher.Call(c, m, c.V0);
                // Entering state 2 directly also clears +60, as the end of state 1 does.
                c.V0 = 2U;
                m.WriteU16(c.S0 + 60U, (ushort)0U);
                m.WriteU16(c.S0 + 44U, (ushort)c.V0);
                goto L2;
            } else {
                // The spawning branch creates type 51 into the record 188 bytes above. Its +236 is
                // the new record's +48, set to 1 so that record takes the setup branch. Its +194
                // is the new record's +6, moved 16 further. The parent then parks in state 3.
                m.WriteU16(c.S0 + 36U, (ushort)c.V0);
                c.A0 = 51U;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188U;
                c.RA = 2149293172U;
                SoTN_no1.CreateEntityFromEntity_no1(c, m);
                c.V0 = 1U;
                m.WriteU16(c.S0 + 236U, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S0 + 194U);
                c.V1 = 3U;
                m.WriteU16(c.S0 + 44U, (ushort)c.V1);
                c.V0 = c.V0 + 16U;
                m.WriteU16(c.S0 + 194U, (ushort)c.V0);
                goto L2;
            }
            // State 1. The signed half-word at +30 is the angle passed to each rsin and rcos call.
            // The sine result times 32 and shifted right 12 is negated into +16, and the cosine
            // shifted right 7 goes to +18.
            L0:
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 30U);
            c.RA = 2149293372U;
            SoTN_main.rsin(c, m);
            c.V0 <<= 5;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 30U);
            c.V0 = 0U - c.V0;
            m.WriteU16(c.S0 + 16U, (ushort)c.V0);
            c.RA = 2149293396U;
            SoTN_main.rcos(c, m);
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 30U);
            c.V0 >>= 7;
            m.WriteU16(c.S0 + 18U, (ushort)c.V0);
            c.RA = 2149293412U;
            SoTN_main.rsin(c, m);
            // The product is sine times 18 (×8, +1, ×2), shifted right 12. A sine result of 4096
            // gives an offset of 18, and 2048 gives 9.
            c.V1 = c.V0 << 3;
            c.V1 += c.V0;
            c.V1 <<= 1;
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 30U);
            c.S2 = (uint)((int)c.V1 >> 12);
            c.RA = 2149293436U;
            SoTN_main.rcos(c, m);
            c.V1 = m.ReadU16(c.S0 + 2U);
            c.A0 = m.ReadU16(c.S0 + 46U);
            c.V1 += c.S2;
            // Offset 2 of the record 188 bytes below gets this record's +2 plus the sine offset.
            // Offset 6 gets this record's +6 minus the cosine offset.
            m.WriteU16(c.S0 - 186U, (ushort)c.V1);
            c.V1 = c.V0 << 3;
            c.V1 += c.V0;
            c.V1 <<= 1;
            c.V0 = m.ReadU16(c.S0 + 6U);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 - c.V1;
            // The sub-step at +46 splits the work. At 0, state 1 waits for the byte at +72. At a
            // value equal to S1 (1 here), it goes to L4. Any other value exits.
            if (c.A0 == 0U) {
                m.WriteU16(c.S0 - 182U, (ushort)c.V0);
            } else {
                m.WriteU16(c.S0 - 182U, (ushort)c.V0);
                if (c.A0 != c.S1) {
                    goto L2;
                }
                goto L4;
            }
            // A nonzero +72 fires a dispatched call with 1602, loads the 16-step countdown at +128
            // and advances the sub-step to 1.
            c.V0 = m.ReadU8(c.S0 + 72U);
            if (c.V0 == 0U) {
                goto L2;
            }
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 14372U);
            c.A0 = 1602U;
            c.RA = 2149293536U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = m.ReadU16(c.S0 + 46U);
            c.V1 = 16U;
            m.WriteU16(c.S0 + 128U, (ushort)c.V1);
            c.V0 = c.V0 + 1U;
            m.WriteU16(c.S0 + 46U, (ushort)c.V0);
            goto L2;
            // Each pass adds 4 to +30 and counts +128 down. Sixteen passes add 64, and when the
            // counter hits zero the sub-step returns to 0 and waits for +72 again.
            L4:
            c.V0 = m.ReadU16(c.S0 + 30U);
            c.V1 = m.ReadU16(c.S0 + 128U);
            c.V0 = c.V0 + 4U;
            c.V1 = c.V1 - 1U;
            m.WriteU16(c.S0 + 128U, (ushort)c.V1);
            // Shifting left 16 tests only the stored half-word, so the counter wrapping past zero
            // is not treated as zero.
            c.V1 <<= 16;
            if (c.V1 != 0U) {
                m.WriteU16(c.S0 + 30U, (ushort)c.V0);
            } else {
                m.WriteU16(c.S0 + 30U, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S0 + 46U);
                c.V0 = c.V0 - 1U;
                m.WriteU16(c.S0 + 46U, (ushort)c.V0);
            }
            // The state stays at 1 until the signed value at +30 reaches 32. From the setup value
            // of -128, that takes forty passes of +4, over three countdowns.
            c.V0 = (uint)(short)m.ReadU16(c.S0 + 30U);
            c.V0 = ((int)c.V0 < 32 ? 1U : 0U);
            if (c.V0 != 0U) {
                goto L2;
            }
            m.WriteU16(c.S0 + 60U, (ushort)0U);
            // AllocEntity_no1 searches between the two addresses built here. A zero result skips
            // creating the type-94 record but not the calls after it.
            c.A0 = 2148007936U;
            c.A0 = c.A0 - 10152U;
            c.A1 = c.A0 + 6016U;
            c.RA = 2149293648U;
            SoTN_no1.AllocEntity_no1(c, m);
            if (c.V0 == 0U) {
                c.A0 = 94U;
            } else {
                c.A0 = 94U;
                c.A1 = c.S0;
                c.A2 = c.V0;
                c.RA = 2149293668U;
                SoTN_no1.CreateEntityFromEntity_no1(c, m);
            }
            // Four calls go through pointers in a shared table: with 1, with 32771, with 1583, and
            // with 1962, 127 and 0.
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 14400U);
            c.A0 = 1U;
            c.RA = 2149293688U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 14380U);
            c.A0 = 32771U;
            c.RA = 2149293708U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 14372U);
            c.A0 = 1583U;
            c.RA = 2149293728U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1962U;
            c.A1 = 127U;
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 14248U);
            c.A2 = 0U;
            c.RA = 2149293756U;
            Dispatcher.Call(c, m, c.V0);
            // Setting the shared byte to 1 makes later setup skip state 1. The record then moves
            // to state 2.
            c.V0 = 1U;
            c.At = 2147745792U;
            m.WriteU8(c.At - 16900U, (byte)c.V0);
            c.V0 = 2U;
            m.WriteU16(c.S0 + 44U, (ushort)c.V0);
            goto L2;
            // State 2. The field at +30 is pinned at 32, and A0 already holds 32 from the state
            // test. The offset record is placed exactly as in state 1.
            L1:
            c.V0 = 32U;
            m.WriteU16(c.S0 + 30U, (ushort)c.V0);
            c.RA = 2149293792U;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 += c.V0;
            c.V1 <<= 1;
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 30U);
            c.S2 = (uint)((int)c.V1 >> 12);
            c.RA = 2149293816U;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)m.ReadU16(c.S0 + 2U);
            // S1 holds the signed +2 minus 128, and A0 holds its absolute value.
            c.S1 = c.V1 - 128U;
            if ((int)c.S1 >= 0) {
                c.A0 = c.S1;
                goto L5;
            } else {
                c.A0 = c.S1;
                c.A0 = 0U - c.A0;
                goto L5;
            }
            L5:
            c.A0 -= 32U;
            c.A0 = (uint)((int)c.A0 >> 5);
            c.S3 = c.A0;
            c.A0 <<= 16;
            c.V1 = m.ReadU16(c.S0 + 2U);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V1 += c.S2;
            m.WriteU16(c.S0 - 186U, (ushort)c.V1);
            c.V1 = c.V0 << 3;
            c.V1 += c.V0;
            c.V1 <<= 1;
            c.V0 = m.ReadU16(c.S0 + 6U);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 - c.V1;
            m.WriteU16(c.S0 - 182U, (ushort)c.V0);
            // The sign-extended result is capped at 8 and floored at 0, and then takes the sign of
            // S1, so S3 ends between -8 and 8.
            c.V0 = ((int)c.A0 < 9 ? 1U : 0U);
            if (c.V0 == 0U) {
                c.S3 = 8U;
            } else if ((int)c.A0 < 0) {
                c.S3 = 0U;
            }
            if ((int)c.S1 < 0) {
                c.S3 = 0U - c.S3;
            }
            c.RA = 2149293952U;
            // The result of the fixed-address call is halved rounding toward zero: adding the sign
            // bit first turns -5 into -2 rather than -3.
            Dispatcher.Call(c, m, 2149336152U);
            c.V1 = c.V0 >> 31;
            c.V1 += c.V0;
            c.S1 = (uint)((int)c.V1 >> 1);
            c.RA = 2149293968U;
            SoTN_no1.GetDistanceToPlayerY_no1(c, m);
            // MULT
            long prod2 = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)prod2;
            c.HI = (uint)(prod2 >> 32);
            c.V1 = c.LO;
            // MULT
            long prod3 = (long)(int)c.V0 * (long)(int)c.V0;
            c.LO = (uint)prod3;
            c.HI = (uint)(prod3 >> 32);
            c.A0 = c.LO;
            c.A0 = c.V1 + c.A0;
            c.RA = 2149294000U;
            SoTN_main.SquareRoot0(c, m);
            // 160 minus the distance is clamped to 0..127 as a signed 16-bit value. A distance of
            // 40 gives 120, 10 gives 127, and 200 gives 0.
            c.V1 = 160U;
            c.V1 = c.V1 - c.V0;
            c.S0 = c.V1;
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = ((int)c.V1 < 128 ? 1U : 0U);
            if (c.V1 != 0U) {
                c.V0 = c.S0 << 16;
                if ((int)c.V0 >= 0) {
                    c.A1 = c.S3 << 16;
                } else {
                    c.A1 = c.S3 << 16;
                    c.S0 = 0U;
                }
            } else {
                c.V0 = c.S0 << 16;
                c.S0 = 127U;
                c.V0 = c.S0 << 16;
                if ((int)c.V0 >= 0) {
                    c.A1 = c.S3 << 16;
                } else {
                    c.A1 = c.S3 << 16;
                    c.S0 = 0U;
                }
            }
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            // The dispatched call gets the clamped level in A0 and the signed S3 in A1.
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 14244U);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149294084U;
            Dispatcher.Call(c, m, c.V0);
            // FntPrint gets a format string at a fixed address and the clamped level.
            c.A0 = 2149253120U;
            c.A0 = c.A0 + 18272U;
            c.A1 = c.S0;
            c.RA = 2149294100U;
            SoTN_main.FntPrint(c, m);
            // Common exit for all states.
            L2:
            c.RA = m.ReadU32(c.SP + 32U);
            c.S3 = m.ReadU32(c.SP + 28U);
            c.S2 = m.ReadU32(c.SP + 24U);
            c.S1 = m.ReadU32(c.SP + 20U);
            c.S0 = m.ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
        }
        /// <summary>
        /// Works on the record in A0, held in S1. State 0 initializes, 1 waits for a collision, 2
        /// raises +6 while spawning, and 3 holds +6 at 195. Any other value returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BA034(CpuContext c, IMemory m) {
            c.SP -= 40U;
            m.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            m.WriteU32(c.SP + 32U, c.RA);
            m.WriteU32(c.SP + 28U, c.S3);
            m.WriteU32(c.SP + 24U, c.S2);
            m.WriteU32(c.SP + 16U, c.S0);
            // The same compare order as the first method, with an extra check for state 3.
            c.V1 = m.ReadU16(c.S1 + 44U);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 2U ? 1U : 0U);
                goto L3;
            }
            c.V0 = (c.V1 < 2U ? 1U : 0U);
            if (c.V0 != 0U) {
                if (c.V1 != 0U) {
                    goto L2;
                }
            } else {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    c.V0 = 3U;
                    goto L0;
                }
                c.V0 = 3U;
                if (c.V1 == c.V0) {
                    c.V0 = 195U;
                    goto L1;
                }
                c.V0 = 195U;
                goto L2;
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2564U;
            c.RA = 2149294244U;
            InitializeEntity_no1(c, m);
            // If the shared byte was set by an earlier state 2, setup jumps to state 3 with +6 at
            // 195. Otherwise the state is left as InitializeEntity_no1 set it.
            c.V0 = 2147745792U;
            c.V0 = m.ReadU8(c.V0 - 16899U);
            if (c.V0 == 0U) {
                c.V0 = 195U;
                goto L2;
            }
            c.V0 = 195U;
            m.WriteU16(c.S1 + 6U, (ushort)c.V0);
            c.V0 = 3U;
            m.WriteU16(c.S1 + 44U, (ushort)c.V0);
            goto L2;
            // State 1 pins +6 at 192. Only the low byte of the GetPlayerCollisionWith_no1 result
            // (arguments 16, 7, 4) is tested, and a nonzero byte advances the state to 2.
            L3:
            c.V0 = 192U;
            m.WriteU16(c.S1 + 6U, (ushort)c.V0);
            c.A0 = c.S1;
            c.A1 = 16U;
            c.A2 = 7U;
            c.A3 = 4U;
            c.RA = 2149294308U;
            GetPlayerCollisionWith_no1(c, m);
            c.V0 &= 255U;
            if (c.V0 == 0U) {
                goto L2;
            }
            c.V0 = m.ReadU16(c.S1 + 44U);
            c.V0 = c.V0 + 1U;
            m.WriteU16(c.S1 + 44U, (ushort)c.V0);
            goto L2;
            // The collision call repeats here, but its result is not used.
            L0:
            c.A0 = c.S1;
            c.A1 = 16U;
            c.A2 = 7U;
            c.A3 = 4U;
            c.RA = 2149294360U;
            GetPlayerCollisionWith_no1(c, m);
            // +6 rises by one only when the low 4 bits of the shared word at that address are
            // zero, once per 16 values of that word.
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 13928U);
            c.V0 = c.V0 & 15U;
            if (c.V0 == 0U) {
                c.V0 = m.ReadU16(c.S1 + 6U);
                c.V0 = c.V0 + 1U;
                m.WriteU16(c.S1 + 6U, (ushort)c.V0);
            }
            // At 195 or more, the method makes a dispatched call with 1, sets the shared byte and
            // advances to state 3. Starting from 192, this takes three increments.
            c.V0 = (uint)(short)m.ReadU16(c.S1 + 6U);
            c.V0 = ((int)c.V0 < 195 ? 1U : 0U);
            if (c.V0 != 0U) {
                c.V0 = 3435921408U;
            } else {
                c.V0 = 3435921408U;
                c.V0 = 2147745792U;
                c.V0 = m.ReadU32(c.V0 - 14400U);
                c.A0 = 1U;
                c.RA = 2149294440U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1U;
                c.At = 2147745792U;
                m.WriteU8(c.At - 16899U, (byte)c.V0);
                c.V0 = m.ReadU16(c.S1 + 44U);
                c.V0 = c.V0 + 1U;
                m.WriteU16(c.S1 + 44U, (ushort)c.V0);
                c.V0 = 3435921408U;
            }
            // Multiplying by the constant and shifting the high word right 3 is unsigned division
            // by ten. Multiplying back by 10 (×4, +1, ×2) equals the word only for multiples of
            // ten: 30 gives 3 and then 30, while 31 gives 3 and then 30.
            c.A0 = 2147745792U;
            c.A0 = m.ReadU32(c.A0 - 13928U);
            c.V0 = c.V0 | 52429U;
            // MULTU
            ulong prodU4 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)prodU4;
            c.HI = (uint)(prodU4 >> 32);
            c.V1 = c.HI;
            c.V1 >>= 3;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 != c.V0) {
                goto L2;
            }
            // On those counts two type-6 children are spawned, whether or not the state advanced
            // on this pass. A failed first allocation does not stop the second.
            c.S2 = 2148007936U;
            c.S2 = c.S2 - 10152U;
            c.A0 = c.S2;
            c.S3 = c.S2 + 6016U;
            c.A1 = c.S3;
            c.RA = 2149294540U;
            SoTN_no1.AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U) {
                c.A0 = 6U;
            } else {
                c.A0 = 6U;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149294564U;
                SoTN_no1.CreateEntityFromEntity_no1(c, m);
                c.V0 = 16U;
                m.WriteU16(c.S0 + 48U, (ushort)c.V0);
                c.V0 = 188U;
                m.WriteU16(c.S0 + 6U, (ushort)c.V0);
                // As a half-word this is -768, mirrored by 768 on the second child. The children
                // sit 11 to the left and 11 to the right, and each has bit 2 of its +25 set.
                c.V0 = 4294966528U;
                m.WriteU16(c.S0 + 30U, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S0 + 2U);
                c.V1 = m.ReadU8(c.S0 + 25U);
                c.V0 = c.V0 - 11U;
                c.V1 = c.V1 | 4U;
                m.WriteU16(c.S0 + 2U, (ushort)c.V0);
                m.WriteU8(c.S0 + 25U, (byte)c.V1);
            }
            // Each allocation searches the same address range, kept in S2 and S3.
            c.A0 = c.S2;
            c.A1 = c.S3;
            c.RA = 2149294624U;
            SoTN_no1.AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U) {
                c.A0 = 6U;
                goto L2;
            }
            c.A0 = 6U;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149294648U;
            SoTN_no1.CreateEntityFromEntity_no1(c, m);
            c.V0 = 16U;
            m.WriteU16(c.S0 + 48U, (ushort)c.V0);
            c.V0 = 188U;
            m.WriteU16(c.S0 + 6U, (ushort)c.V0);
            c.V0 = 768U;
            m.WriteU16(c.S0 + 30U, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 2U);
            c.V1 = m.ReadU8(c.S0 + 25U);
            c.V0 = c.V0 + 11U;
            c.V1 = c.V1 | 4U;
            m.WriteU16(c.S0 + 2U, (ushort)c.V0);
            m.WriteU8(c.S0 + 25U, (byte)c.V1);
            goto L2;
            // State 3 rewrites 195 into +6 on every call.
            L1:
            m.WriteU16(c.S1 + 6U, (ushort)c.V0);
            L2:
            c.RA = m.ReadU32(c.SP + 32U);
            c.S3 = m.ReadU32(c.SP + 28U);
            c.S2 = m.ReadU32(c.SP + 24U);
            c.S1 = m.ReadU32(c.SP + 20U);
            c.S0 = m.ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
        }
    }
}
