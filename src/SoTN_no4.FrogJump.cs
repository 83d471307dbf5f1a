/*
 * Runs one update of a three-state routine for the entity whose pointer is read from the global at
 * 2147942400 − 15432, using that entity's byte at offset 132 as the state and A0 as a table index.
 * State 0 runs the animation at 2149056512 + 9920 until AnimateEntity_no4 returns zero. It then
 * loads the words at offsets 8 and 12 from an 8-byte table record, plays sound 1728, sets the
 * counter at 130 to 4 and moves to state 1. State 1 probes ahead through a function pointer and
 * UnkCollisionFunc3_no4, then picks 26 or 27 for offset 86. State 2 animates again and returns 1
 * in V0 when AnimateEntity_no4 returns zero; every other path returns 0.
 */
namespace Recompiled {
    public static partial class SoTN_no4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FrogJump(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory M = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = M.ReadU32(c.A1 - 15432u);
            // Opens a 64-byte frame: S0 and RA are saved at 56 and 60 and restored at the end, and
            // SP + 16 is the output buffer for the dispatched probe.
            c.SP -= 64u;
            M.WriteU32(c.SP + 56u, c.S0);
            M.WriteU32(c.SP + 60u, c.RA);
            c.V1 = M.ReadU8(c.A1 + 132u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.S0 = c.A0;
                c.V0 = M.ReadU32(c.A1 + 8u);
                c.A0 = (uint)(short)M.ReadU16(c.A1 + 2u);
                // The probe X is the signed half at offset 2, shifted 12 toward the sign of the
                // word at 8, or left as is when that word is zero. For example, 100 becomes 112
                // when the word is positive and 88 when it is negative.
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 12u;
                }
                if ((int)c.V0 >= 0) {
                    c.A2 = c.SP + 16u;
                } else {
                    c.A2 = c.SP + 16u;
                    c.A0 = c.A0 - 12u;
                }
                c.A1 = (uint)(short)M.ReadU16(c.A1 + 6u);
                c.V0 = 2147745792u;
                c.V0 = M.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 2149417152u;
                // Calls the function pointer read from 2147745792 − 14404, with A1 holding the
                // signed half at 6, A2 pointing at the stack buffer and A3 set to 0.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = M.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                // Bit 0 of the buffer's first word clears the word at offset 8.
                if (c.V0 != 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = M.ReadU32(c.V0 - 15432u);
                    M.WriteU32(c.V0 + 8u, 0u);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9928u;
                c.RA = 2149417204u;
                UnkCollisionFunc3_no4(c, m);
                c.V0 = c.V0 & 1u;
                // When bit 0 of the collision result is set, the halves at 80 and 82 are zeroed
                // and the state moves to 2.
                if (c.V0 == 0u) {
                    c.V1 = 2u;
                } else {
                    c.V1 = 2u;
                    c.V0 = 2147942400u;
                    c.V0 = M.ReadU32(c.V0 - 15432u);
                    M.WriteU16(c.V0 + 82u, (ushort)0);
                    M.WriteU16(c.V0 + 80u, (ushort)0);
                    M.WriteU8(c.V0 + 132u, (byte)c.V1);
                }
                c.A0 = 2147942400u;
                c.A0 = M.ReadU32(c.A0 - 15432u);
                c.V1 = 65536u;
                c.V0 = M.ReadU32(c.A0 + 12u);
                c.V1 = c.V1 | 65535u;
                if ((int)c.V0 < 0) {
                    c.V0 = 0u - c.V0;
                }
                // 65536 | 65535 is 131071. Magnitude 131072 selects 26, and 65536 selects 27.
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V1 != 0u) {
                    c.V0 = 26u;
                } else {
                    c.V0 = 26u;
                    c.V0 = 27u;
                }
                M.WriteU16(c.A0 + 86u, (ushort)c.V0);
                c.A0 = 2147942400u;
                c.A0 = M.ReadU32(c.A0 - 15432u);
                c.V0 = (uint)(short)M.ReadU16(c.A0 + 130u);
                // While the counter at 130 is nonzero, it forces 27 and counts down by one per
                // call, so the 4 set in state 0 lasts four calls.
                if (c.V0 == 0u) {
                    c.V1 = 27u;
                } else {
                    c.V1 = 27u;
                    c.V0 = M.ReadU16(c.A0 + 130u);
                    M.WriteU16(c.A0 + 86u, (ushort)c.V1);
                    c.V0 = c.V0 - 1u;
                    M.WriteU16(c.A0 + 130u, (ushort)c.V0);
                }
                c.V0 = 0u;
            } else {
                c.S0 = c.A0;
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);

                if (c.V0 != 0u) {
                    c.V0 = 0u;
                    if (c.V1 == c.V0) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9920u;
                        c.RA = 2149416976u;
                        AnimateEntity_no4(c, m);
                        if (c.V0 != 0u) {
                            c.V0 = 0u;
                        } else {
                            c.V0 = 0u;
                            // Each index selects an 8-byte record, for example index 2 reads the
                            // words at 9960 and 9964.
                            c.A0 = c.S0 << 3;
                            c.V1 = 2147942400u;
                            c.V1 = M.ReadU32(c.V1 - 15432u);
                            c.At = 2149056512u;
                            c.At = c.At + c.A0;
                            c.A1 = M.ReadU32(c.At + 9944u);
                            c.V0 = M.ReadU16(c.V1 + 20u);
                            // When the half at 20 is zero, the stored word is negated.
                            if (c.V0 != 0u) {
                                M.WriteU32(c.V1 + 8u, c.A1);
                            } else {
                                M.WriteU32(c.V1 + 8u, c.A1);
                                c.V0 = 0u - c.A1;
                                M.WriteU32(c.V1 + 8u, c.V0);
                            }
                            c.V1 = 2147942400u;
                            c.V1 = M.ReadU32(c.V1 - 15432u);
                            c.At = 2149056512u;
                            c.At = c.At + c.A0;
                            c.A1 = M.ReadU32(c.At + 9948u);
                            c.V0 = M.ReadU8(c.V1 + 132u);
                            c.A0 = 1728u;
                            M.WriteU32(c.V1 + 12u, c.A1);
                            // Advancing the state byte from 0 to 1 sends the next call into the
                            // probing branch.
                            c.V0 = c.V0 + 1u;
                            M.WriteU8(c.V1 + 132u, (byte)c.V0);
                            c.RA = 2149417076u;
                            PlaySfxPositional_no4(c, m);
                            c.V1 = 2147942400u;
                            c.V1 = M.ReadU32(c.V1 - 15432u);
                            c.V0 = 4u;
                            M.WriteU16(c.V1 + 130u, (ushort)c.V0);
                            c.V0 = 0u;
                        }
                    }
                } else {
                    c.V0 = 2u;
                    // States above 2 do nothing and return 0.
                    if (c.V1 != c.V0) {
                        c.V0 = 0u;
                    } else {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9920u;
                        c.RA = 2149417356u;
                        AnimateEntity_no4(c, m);
                        if (c.V0 != 0u) {
                            c.V0 = 0u;
                        } else {
                            c.V0 = 0u;
                            c.V0 = 1u;
                        }
                    }
                }
            }
            c.RA = M.ReadU32(c.SP + 60u);
            c.S0 = M.ReadU32(c.SP + 56u);
            c.SP += 64u;
        }
    }
}
