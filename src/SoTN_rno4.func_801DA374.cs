/*
 * Three routines that work on game records in raw memory through a register-style CpuContext.
 * func_801DA374 takes a record pointer in A0. It sets the record up while halfword +44 is zero and
 * adds 12288 to the word at +12 on each call. It then probes three points around the record
 * through a function pointer read from memory, turning and reversing the record's values on hits
 * until bit 256 of +52 retires it. func_801DA638 either counts down a byte or checks player
 * distance and side before calling func_801CE23C. func_801DA6D8 takes its record from the same
 * global pointer slot, steps a small state machine and projects four vertices into the record that
 * +124 points to, using GTE matrix calls. Every routine builds its own stack frame and restores
 * the S registers and RA it saved before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        /// <summary>
        /// Expects A0 to point at a record; S0 holds that pointer for the whole routine, so every
        /// +offset below is relative to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DA374(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // This is a 64-byte frame. SP+56 and SP+60 keep the caller's S0 and RA, and the buffer
            // from SP+16 is filled by the probe calls.
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 60u, c.RA);
            // The set-up block runs only while halfword +44 is zero; this routine writes +44 only
            // when it clears it at retirement.
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3080u;
                c.RA = 2149426084u;
                RNO4_InitializeEntity(c, m);
                // A nonzero halfword +48 selects the alternate mode checked throughout: here it
                // bumps halfword +22 and picks the second pair of starting values.
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = 21u;
                }
                else {
                    c.V0 = 21u;
                    c.V0 = a.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 21u;
                }
                // +86 gets 21 on both paths, and byte +25 gets its 4 bit set.
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 25u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | 4u;
                if (c.V1 == 0u) {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                }
                else {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    // With +48 nonzero, A0 = 65536 and A1 = 262144. Otherwise the lines below give
                    // A1 = -65536 and A0 = 131072|32768 = 163840.
                    c.A1 = 262144u;
                    c.A0 = 65536u;
                    goto L0_0;
                }
                c.A1 = 4294901760u;
                c.A0 = 131072u;
                c.A0 = c.A0 | 32768u;
                L0_0:;
                // Halfword +20 picks the sign of +8: zero stores -A0 and nonzero stores A0.
                // Example: +48 and +20 both zero give +8 = -163840 and +12 = -65536.
                c.V0 = a.ReadU16(c.S0 + 20u);
                if (c.V0 == 0u) {
                    c.V0 = 0u - c.A0;
                }
                else {
                    c.V0 = 0u - c.A0;
                    a.WriteU32(c.S0 + 8u, c.A0);
                    goto L0_1;
                }
                a.WriteU32(c.S0 + 8u, c.V0);
                L0_1:;
                a.WriteU32(c.S0 + 12u, c.A1);
            }
            c.RA = 2149426208u;
            // Runs on every call, whether or not the set-up block ran.
            Dispatcher.Call(c, m, (uint)2149374384u);
            // First probe: A0 is the signed halfword +2, A1 is the signed halfword +6 plus 5, A2
            // is the SP+16 buffer and A3 is 0. Before it, +12 grows by 12288 and halfword +30
            // drops by 64.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 30u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 12288u;
            c.V1 = c.V1 - 64u;
            a.WriteU32(c.S0 + 12u, c.V0);
            a.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.V0 = 2147745792u;
            // The probe target is a function pointer read from a fixed global word and called
            // through Dispatcher.Call; it is reloaded before each of the three probes.
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 5u;
            c.RA = 2149426268u;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            // Bit 0 of the first buffer word reports a hit. The words at SP+40 and SP+48 are read
            // as further results.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
            }
            else {
                c.A2 = c.SP + 16u;
                c.A0 = 1701u;
                c.RA = 2149426296u;
                // On a hit, sound 1701 plays and counter +140 goes up by one. The word at SP+40 is
                // added to +6, and +12 is set to minus its absolute value.
                RNO4_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16(c.S0 + 140u);
                c.V1 = a.ReadU32(c.S0 + 12u);
                c.V0 = c.V0 + 1u;
                if ((int)(c.V1) < 0) {
                    c.V1 = 0u - (uint)c.V1;
                }
                c.A1 = 0u - (uint)c.V1;
                a.WriteU16(c.S0 + 140u, (ushort)c.V0);
                c.A0 = a.ReadU32(c.SP + 40u);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                a.WriteU32(c.S0 + 12u, c.A1);
                c.V0 = c.V0 + c.A0;
                if (c.V1 == 0u) {
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
                else {
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    // In mode +48, +12 becomes -458752 divided by the new counter, truncated.
                    // Example: counter 2 gives -229376 and counter 4 gives -114688. A zero divisor
                    // skips the division and calls Bios.Break.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
                    c.V1 = 4294508544u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 2147483648u && c.V0 == 0xFFFFFFFFu) {
                            c.LO = 2147483648u;
                            c.HI = 0;
                        }
                        else {
                            c.LO = (uint)((int)(c.V1) / (int)(c.V0));
                            c.HI = (uint)((int)(c.V1) % (int)(c.V0));
                        }
                    }
                    if (c.V0 == 0u) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFFu;
                    if (c.V0 != c.At) {
                        c.At = 2147483648u;
                    }
                    else {
                        c.At = 2147483648u;
                        if (c.V1 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.LO;
                    a.WriteU32(c.S0 + 12u, c.V1);
                    goto L1_0;
                }
                // Otherwise +12 keeps 15/16 of its value. Adding 15 before the arithmetic shift
                // makes the divide by 16 truncate toward zero for negatives. Example: -65536 gives
                // (-65521 >> 4) = -4096, so +12 = -65536 + 4096 = -61440.
                if ((int)(c.A1) >= 0) {
                    c.V0 = c.A1;
                }
                else {
                    c.V0 = c.A1;
                    c.V0 = c.A1 + 15u;
                }
                c.V0 = (uint)((int)(c.V0) >> 4);
                c.V0 = c.A1 - c.V0;
                a.WriteU32(c.S0 + 12u, c.V0);
                L1_0:;
                c.A2 = c.SP + 16u;
            }
            // Second probe, at +6 minus 5. A hit adds the buffer halfword at SP+48 to +6 and
            // replaces +12 with its absolute value.
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 5u;
            c.RA = 2149426476u;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.A0 = a.ReadU16(c.SP + 48u);
                c.V1 = a.ReadU32(c.S0 + 12u);
                c.V0 = c.V0 + c.A0;
                if ((int)(c.V1) < 0) {
                    c.V1 = 0u - (uint)c.V1;
                }
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                a.WriteU32(c.S0 + 12u, c.V1);
            }
            // The third probe sits 5 units along +2 on the side given by the sign of +8: positive
            // probes at +5, zero or negative at -5. A hit negates +8.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = a.ReadU32(c.S0 + 8u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            if ((int)(c.V0) > 0) {
                c.A0 = c.A0 + 5u;
            }
            else {
                c.A0 = c.A0 - 5u;
            }
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149426588u;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.S0 + 8u);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S0 + 8u, c.V0);
            }
            // In mode +48, bit 256 of +52 is set once the signed counter +140 is 9 or more.
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
                c.V0 = (uint)((int)(c.V0) < 9 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU32(c.S0 + 52u);
                    c.V0 = c.V0 | 256u;
                    a.WriteU32(c.S0 + 52u, c.V0);
                }
            }
            // Bit 256 of +52 is tested whether or not it was set above. When it is set, +38
            // becomes 2, byte +25 and halfwords +48 and +44 are cleared, and +40 gets a fixed
            // address. Clearing +44 makes the next call with this record run the set-up block
            // again.
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 2u;
            }
            else {
                c.V0 = 2u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149384192u;
                c.V0 = c.V0 - 1904u;
                a.WriteU8(c.S0 + 25u, (byte)0);
                a.WriteU32(c.S0 + 40u, c.V0);
                a.WriteU16(c.S0 + 48u, (ushort)0);
                a.WriteU16(c.S0 + 44u, (ushort)0);
            }
            // Every path ends here, restoring the caller's S0 and RA and releasing the frame.
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
        /// <summary>
        /// Uses a 24-byte frame saving RA and S0. S0 carries halfword +20 across the
        /// RNO4_GetSideToPlayer call because it is callee-saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DA638(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10752u;
            a.WriteU32(c.SP + 20u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149426768u;
            // A0 points at a constant block for RNO4_UnkCollisionFunc2, which runs on every call
            // before any check.
            RNO4_UnkCollisionFunc2(c, m);
            c.V1 = 2147942400u;
            // Reads the record pointer from the global slot that func_801DA6D8 also uses. After
            // calls it is reloaded rather than kept in a V register.
            c.V1 = a.ReadU32(c.V1 - 15432u);
            // Byte +129 is a countdown: while nonzero it is decremented and nothing else happens.
            // Example: a value of 3 gives three idle calls, then the checks run on the fourth.
            c.V0 = a.ReadU8(c.V1 + 129u);
            if (c.V0 == 0u) {
                c.RA = 2149426804u;
                RNO4_GetDistanceToPlayerX(c, m);
                // The distance in V0 is compared signed, so any value below 128, negative ones
                // included, passes.
                c.V0 = (uint)((int)(c.V0) < 128 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    c.S0 = a.ReadU16(c.V0 + 20u);
                    c.RA = 2149426840u;
                    RNO4_GetSideToPlayer(c, m);
                    // Only the low bit of the side result is compared with halfword +20; a
                    // mismatch calls func_801CE23C with A0 = 6.
                    c.V0 = c.V0 & 1u;
                    if (c.S0 != c.V0) {
                        c.A0 = 6u;
                        c.RA = 2149426860u;
                        func_801CE23C(c, m);
                    }
                }
            }
            else {
                c.V0 = a.ReadU8(c.V1 + 129u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.V1 + 129u, (byte)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Uses a 128-byte frame. SP+16..36 hold the six stack arguments for RotTransPers4,
        /// SP+40..44 three halfwords, SP+48..56 a three-word vector, SP+64 the matrix, SP+96 an
        /// 8-byte copy, and SP+104 and SP+108 two outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DA6D8(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.A3 = 2147942400u;
            c.A3 = a.ReadU32(c.A3 - 15432u);
            c.SP = c.SP - 128u;
            a.WriteU32(c.SP + 120u, c.RA);
            a.WriteU32(c.SP + 116u, c.S1);
            a.WriteU32(c.SP + 112u, c.S0);
            c.A1 = 2149318656u;
            c.A1 = c.A1 + 18432u;
            // The left/right word reads and writes copy 8 bytes from a constant block to SP+96
            // without needing word alignment on either side; SP+96 later seeds RotMatrix.
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.A1 + 0u);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
            a.WriteWordLeft(c.SP + 99u, c.V0);
            a.WriteWordRight(c.SP + 96u, c.V0);
            a.WriteWordLeft(c.SP + 103u, c.V1);
            a.WriteWordRight(c.SP + 100u, c.V1);
            // Byte +136 is a state: 0 runs the one-time set-up, 1 advances +140 and +142, and any
            // other value goes straight to the projection.
            c.V1 = a.ReadU8(c.A3 + 136u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L2_1;
                }
                goto L2_0;
            }
            // Set-up works on the record at +124. Its bytes +4..+6 become 192, then the whole word
            // at +4 (byte +7 unchanged) is copied to +16, +28 and +40. +50 gets 55, +140 is zeroed
            // and the state moves to 1.
            c.A2 = a.ReadU32(c.A3 + 124u);
            c.V0 = 192u;
            a.WriteU16(c.A3 + 140u, (ushort)0);
            a.WriteU8(c.A2 + 6u, (byte)c.V0);
            a.WriteU8(c.A2 + 5u, (byte)c.V0);
            a.WriteU8(c.A2 + 4u, (byte)c.V0);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 4u);
            c.A1 = a.ReadU32(c.A2 + 4u);
            c.V0 = 55u;
            a.WriteU16(c.A2 + 50u, (ushort)c.V0);
            a.WriteU32(c.A2 + 16u, c.V1);
            a.WriteU32(c.A2 + 28u, c.A0);
            a.WriteU32(c.A2 + 40u, c.A1);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 1u;
            a.WriteU8(c.V1 + 136u, (byte)c.V0);
            goto L2_1;
            L2_0:;
            // In state 1, +142 grows by 256 and +140 by 512 per call as 16-bit values. +140 is
            // read back signed as the scale, so after 8 calls it is 4096 and after 64 it wraps to
            // -32768.
            c.V0 = a.ReadU16(c.A3 + 142u);
            c.V1 = a.ReadU16(c.A3 + 140u);
            c.V0 = c.V0 + 256u;
            c.V1 = c.V1 + 512u;
            a.WriteU16(c.A3 + 142u, (ushort)c.V0);
            a.WriteU16(c.A3 + 140u, (ushort)c.V1);
            L2_1:;
            // SetGeomScreen(512), then SetGeomOffset at the signed +2 shifted by 10 (plus if +20
            // is nonzero, minus if zero) and the signed +6 minus 2.
            c.A0 = 512u;
            c.RA = 2149427108u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.V1 = a.ReadU16(c.V0 + 20u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            if (c.V1 != 0u) {
                c.A0 = c.A0 + 10u;
            }
            else {
                c.A0 = c.A0 - 10u;
            }
            c.A1 = c.A1 - 2u;
            c.RA = 2149427160u;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            // The halfwords at SP+40 are 0, then -736 if +20 is nonzero or 736 if zero, then +142.
            // RotMatrix builds SP+64 from the SP+96 copy, then RotMatrixZ takes +142 and
            // RotMatrixY takes ±736.
            a.WriteU16(c.SP + 40u, (ushort)0);
            c.V0 = a.ReadU16(c.V0 + 20u);
            if (c.V0 != 0u) {
                c.V0 = 4294966560u;
            }
            else {
                c.V0 = 4294966560u;
                c.V0 = 736u;
            }
            a.WriteU16(c.SP + 42u, (ushort)c.V0);
            c.A0 = c.SP + 96u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S0 = c.SP + 64u;
            c.V0 = a.ReadU16(c.V0 + 142u);
            c.A1 = c.S0;
            a.WriteU16(c.SP + 44u, (ushort)c.V0);
            c.RA = 2149427228u;
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.SP + 44u);
            c.A1 = c.S0;
            c.RA = 2149427240u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.SP + 42u);
            c.A1 = c.S0;
            c.RA = 2149427252u;
            SoTN_main.RotMatrixY(c, m);
            c.A0 = c.S0;
            c.S1 = c.SP + 48u;
            c.A1 = c.S1;
            c.V0 = 512u;
            // TransMatrix applies (0, 0, 512) before the same SP+48 vector is overwritten with the
            // scale (+140, +140, 4096) for ScaleMatrix, so these writes and calls must stay in
            // this order.
            a.WriteU32(c.SP + 48u, 0u);
            a.WriteU32(c.SP + 52u, 0u);
            a.WriteU32(c.SP + 56u, c.V0);
            c.RA = 2149427284u;
            SoTN_main.TransMatrix(c, m);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.A0 = c.S0;
            c.V0 = (uint)(short)a.ReadU16(c.V1 + 140u);
            c.A1 = c.S1;
            a.WriteU32(c.SP + 48u, c.V0);
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 140u);
            c.V0 = 4096u;
            a.WriteU32(c.SP + 56u, c.V0);
            a.WriteU32(c.SP + 52u, c.V1);
            c.RA = 2149427328u;
            SoTN_main.ScaleMatrix(c, m);
            // SetRotMatrix and SetTransMatrix load the finished matrix for RotTransPers4.
            c.A0 = c.S0;
            c.RA = 2149427336u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149427344u;
            SoTN_main.SetTransMatrix(c, m);
            // RotTransPers4 gets four source vectors 8 bytes apart in A0 to A3. Its stack
            // arguments are the +8, +20, +32 and +44 slots of the +124 record, then the SP+104 and
            // SP+108 pointers.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11084u;
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 11092u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 11108u;
            c.A2 = a.ReadU32(c.V0 + 124u);
            c.V0 = c.SP + 104u;
            a.WriteU32(c.SP + 32u, c.V0);
            c.V0 = c.SP + 108u;
            a.WriteU32(c.SP + 36u, c.V0);
            c.V0 = c.A2 + 8u;
            a.WriteU32(c.SP + 16u, c.V0);
            c.V0 = c.A2 + 20u;
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = c.A2 + 32u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.V0 = c.A2 + 44u;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 11100u;
            a.WriteU32(c.SP + 28u, c.V0);
            c.RA = 2149427440u;
            SoTN_main.RotTransPers4(c, m);
            // Restores the RA, S1 and S0 saved at entry before releasing the frame.
            c.RA = a.ReadU32(c.SP + 120u);
            c.S1 = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 128u;
        }
    }
}
