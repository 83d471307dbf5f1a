/*
 * Updates one sequence entry and stores its delta value through the sound library. The entry is
 * found through a pointer table plus a computed offset. The entry's one-byte flags choose the
 * work. Offset 39 equal to 1 with offset 16 clear records the value in S6 and marks the entry.
 * Offset 41 equal to 2 rewrites per-VAG attributes with ForEachVag. Offset 42 equal to 2 passes
 * VAB attributes to _SsSndSetVabAttr for one tone or for every tone. Each path ends in StoreDelta,
 * which writes the _SsReadDeltaValue result to offset 136, and the local helpers share the
 * caller's registers and 264-byte stack frame.
 */
namespace Recompiled {
    public static partial class SoTN_main {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8001E8DC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Builds the entry offset from V0 and S0 by shifting and subtracting; with V0 = S0 = 2
            // it gives 8-2=6, 24-2=22, then 88 after the third shift.
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S0;
            // Callee-saved registers go into the top of the frame, and the epilogue reads them
            // back from the same slots.
            mem.WriteU32(c.SP + 260u, c.RA);
            mem.WriteU32(c.SP + 256u, c.FP);
            mem.WriteU32(c.SP + 252u, c.S7);
            mem.WriteU32(c.SP + 244u, c.S5);
            mem.WriteU32(c.SP + 240u, c.S4);
            mem.WriteU32(c.SP + 236u, c.S3);
            mem.WriteU32(c.SP + 232u, c.S2);
            // V1 is a byte offset into a table of entry pointers at 0x80090000 + 31900; the loaded
            // pointer plus the scaled offset gives the entry in S2.
            c.At = 0x80090000u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU32(c.At + 31900u);
            c.V0 = c.V0 << 2;
            c.S2 = c.V0 + c.V1;
            // S7 is an index from offset 18, so S7 + S2 addresses the per-entry byte at offset 44
            // that every later attribute call passes as A1.
            c.S7 = mem.ReadU8(c.S2 + 18u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76u);
            c.V0 = c.S7 + c.S2;
            c.A1 = mem.ReadU8(c.V0 + 44u);
            // FP keeps the incoming A3 and T0's low half is parked at SP+144; PrepareDeltaArgs
            // later sign-extends both into A0 and A1 for _SsReadDeltaValue.
            c.FP = c.A3;
            mem.WriteU16(c.SP + 144u, (ushort)c.T0);
            c.RA = 0x8001E938u;
            SsUtGetProgAtr(c, m);

            UpdateChannel();

            // Restores the saved registers and pops the 264-byte frame.
            c.RA = mem.ReadU32(c.SP + 260u);
            c.FP = mem.ReadU32(c.SP + 256u);
            c.S7 = mem.ReadU32(c.SP + 252u);
            c.S6 = mem.ReadU32(c.SP + 248u);
            c.S5 = mem.ReadU32(c.SP + 244u);
            c.S4 = mem.ReadU32(c.SP + 240u);
            c.S3 = mem.ReadU32(c.SP + 236u);
            c.S2 = mem.ReadU32(c.SP + 232u);
            c.S1 = mem.ReadU32(c.SP + 228u);
            c.S0 = mem.ReadU32(c.SP + 224u);
            c.SP = c.SP + 264u;

            void UpdateChannel() {
                c.V1 = mem.ReadU8(c.S2 + 39u);
                c.V0 = 1u;
                // Runs only once per set of offset 16: it records S6's low byte at offset 40, sets
                // offset 16 to 1 and skips the VAG and VAB work.
                if (c.V1 == c.V0) {
                    c.V0 = mem.ReadU8(c.S2 + 16u);
                    c.A0 = c.S1;
                    if (c.V0 == 0u) {
                        c.A1 = c.S0;
                        c.V0 = 1u;
                        mem.WriteU8(c.S2 + 40u, (byte)c.S6);
                        mem.WriteU8(c.S2 + 16u, (byte)c.V0);
                        StoreDelta(0x8001EE08u);
                        return;
                    }
                }

                c.V0 = mem.ReadU8(c.S2 + 41u);
                c.V1 = 2u;
                // V1 stays 2 when this test fails, so the offset-42 test further down also
                // compares against 2.
                if (c.V0 == c.V1) {
                    c.V0 = mem.ReadU8(c.S2 + 19u);
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU8(c.S2 + 20u);
                        if (c.V0 == 0u) {
                            // Both bytes at SP+100 and SP+101 of the attribute buffer are set to
                            // S6's low 7 bits, so 200 (0xC8) becomes 72.
                            ForEachVag(0x8001E9D0u, 0x8001E9F0u, () => {
                                c.V0 = c.S6 & 127u;
                                mem.WriteU8(c.SP + 101u, (byte)c.V0);
                                mem.WriteU8(c.SP + 100u, (byte)c.V0);
                            });
                        }
                    }
                    c.V1 = mem.ReadU8(c.S2 + 19u);
                    if (c.V1 == 1u) {
                        c.V0 = mem.ReadU8(c.S2 + 20u);
                        if (c.V0 == 0u) {
                            // True only when S6's low byte is 65 through 127; S6 = 100 gives 10000
                            // & 0xE000 = 8192, and values outside the range leave S5 at 0.
                            c.V0 = (uint)(((c.S6 - 65u) & 255u) < 63u ? 1 : 0);
                            c.V1 = c.S6 & 255u;
                            if (c.V0 == 0u) {
                                c.S5 = 0u;
                            } else {
                                c.V0 = c.V1 * 100u;
                                if ((int)c.V0 < 0) {
                                    c.V0 = c.V0 + 8191u;
                                }
                                c.S5 = c.V0 & 57344u;
                            }
                            ForEachVag(0x8001EA9Cu, 0x8001EAB8u, () => {
                                c.V0 = mem.ReadU8(c.SP + 93u);
                                mem.WriteU8(c.SP + 93u, (byte)c.V0);
                            });
                            // V1 is reread so the next test sees offset 19 as it now stands.
                            c.V1 = mem.ReadU8(c.S2 + 19u);
                        }
                    }
                    c.V0 = 2u;
                    c.A0 = c.FP << 16;
                    // V1 holds offset 19 here, so this branch needs that byte to equal 2.
                    if (c.V1 == c.V0) {
                        c.V0 = mem.ReadU8(c.S2 + 20u);
                        if (c.V0 != 0u) {
                            c.V0 = c.S6 - 64u;
                        } else {
                            // True only for S6's low byte 64 through 127; S6 = 80 gives 80 * 25 =
                            // 2000, shifted to 512000 in S5.
                            c.V0 = (uint)(((c.S6 - 64u) & 255u) < 64u ? 1 : 0);
                            c.V1 = c.S6 & 255u;
                            if (c.V0 == 0u) {
                                c.S5 = 0u;
                            } else {
                                c.V0 = c.V1 * 25u;
                                c.S5 = c.V0 << 8;
                            }
                            ForEachVag(0x8001EB4Cu, 0x8001EB68u, () => {
                                c.V0 = mem.ReadU8(c.SP + 92u);
                                mem.WriteU8(c.SP + 92u, (byte)c.V0);
                            });
                            c.A0 = c.FP << 16;
                        }
                    }
                    PrepareDeltaArgs();
                    StoreDelta(0x8001EB94u);
                    // Clearing offset 41 after the delta is stored keeps this block from running
                    // again until the flag is set anew.
                    mem.WriteU8(c.S2 + 41u, (byte)0);
                    return;
                }

                c.V0 = mem.ReadU8(c.S2 + 42u);
                c.A0 = c.FP << 16;
                if (c.V0 == c.V1) {
                    c.T0 = mem.ReadU8(c.S2 + 22u);
                    c.V0 = c.S7 + c.S2;
                    // Tone 16 stands for all tones: the loop calls SetVabAttr once for each index
                    // below the count byte at SP+72.
                    if (c.T0 != 16u) {
                        SetVabAttr(c.V0, c.T0, 0x8001EDCCu);
                        c.A0 = c.FP << 16;
                    } else {
                        c.V0 = mem.ReadU8(c.SP + 72u);
                        c.S1 = 0u;
                        if ((int)c.V0 > 0) {
                            c.S0 = c.S7 + c.S2;
                            do {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                SetVabAttr(c.S0, (uint)((int)(c.S1 << 16) >> 16), 0x8001ECC4u);
                                c.V0 = mem.ReadU8(c.SP + 72u);
                                c.S1 = c.S1 + 1u;
                                c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                                c.A0 = c.FP << 16;
                            } while (c.V0 != 0u);
                        }
                    }
                    PrepareDeltaArgs();
                    StoreDelta(0x8001EDE4u);
                    // Offset 42 is cleared the same way as offset 41.
                    mem.WriteU8(c.S2 + 42u, (byte)0);
                    return;
                }

                PrepareDeltaArgs();
                StoreDelta(0x8001EE08u);
            }

            void PrepareDeltaArgs() {
                c.T1 = mem.ReadU16(c.SP + 144u);
                // Sign-extends the low half of FP, which callers place in A0's upper half; FP =
                // 0xFFFF gives A0 = -1.
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.T1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
            }

            void StoreDelta(uint returnAddress) {
                c.RA = returnAddress;
                _SsReadDeltaValue(c, m);
                // The result from _SsReadDeltaValue is stored at entry offset 136 on every path.
                mem.WriteU32(c.S2 + 136u, c.V0);
            }

            // The loop does nothing when the count byte at SP+72 is zero or below. Otherwise it
            // reads each VAG's attributes into the buffer at SP+88, runs adjust on it, and writes
            // the buffer back. Between the two calls A2 is reset, since the get call may overwrite
            // it.
            void ForEachVag(uint getReturn, uint setReturn, System.Action adjust) {
                c.V0 = mem.ReadU8(c.SP + 72u);
                c.S1 = 0u;
                if ((int)c.V0 <= 0) {
                    return;
                }
                c.S4 = c.S7 + c.S2;
                c.S3 = c.SP + 88u;
                c.S0 = c.S1 << 16;
                do {
                    // Pending interrupts are polled once per pass so the loop does not hold them
                    // off.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A2 = c.S0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76u);
                    c.A1 = mem.ReadU8(c.S4 + 44u);
                    c.A3 = c.S3;
                    c.RA = getReturn;
                    SsUtGetVagAtr(c, m);
                    c.A2 = c.S0;
                    adjust();
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76u);
                    c.A1 = mem.ReadU8(c.S4 + 44u);
                    c.A3 = c.S3;
                    c.RA = setReturn;
                    SsUtSetVagAtr(c, m);
                    c.V0 = mem.ReadU8(c.SP + 72u);
                    c.S1 = c.S1 + 1u;
                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                    // Indices are kept as sign-extended 16-bit values in S0, so they match the
                    // short arguments the library calls take.
                    c.S0 = c.S1 << 16;
                } while (c.V0 != 0u);
            }

            void SetVabAttr(uint entry, uint tone, uint returnAddress) {
                c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76u);
                c.A1 = mem.ReadU8(entry + 44u);
                // These copies fill the outgoing stack-argument slots from SP+16 upward, and they
                // overwrite V0, V1, A2, A3 and T0 along the way. For that reason A2 and A3 are
                // only set after the copying.
                c.V0 = CopyWord(c.V0, c.SP + 120u, c.SP + 44u);
                c.V1 = CopyWord(c.V1, c.SP + 124u, c.SP + 48u);
                c.A2 = CopyWord(c.A2, c.SP + 128u, c.SP + 52u);
                c.A3 = CopyWord(c.A3, c.SP + 132u, c.SP + 56u);
                c.V0 = (uint)(short)mem.ReadU16(c.SP + 136u);
                mem.WriteU16(c.SP + 60u, (ushort)c.V0);
                c.A2 = tone;
                c.V1 = mem.ReadU8(c.S2 + 21u);
                c.V0 = c.S6 & 255u;
                mem.WriteU32(c.SP + 68u, c.V0);
                mem.WriteU32(c.SP + 64u, c.V1);
                c.T2 = mem.ReadU16(c.SP + 88u);
                c.A3 = mem.ReadU16(c.SP + 90u);
                c.V0 = CopyWord(c.V0, c.SP + 92u, c.SP + 16u);
                c.V1 = CopyWord(c.V1, c.SP + 96u, c.SP + 20u);
                c.T0 = CopyWord(c.T0, c.SP + 100u, c.SP + 24u);
                c.T1 = CopyWord(c.T1, c.SP + 104u, c.SP + 28u);
                c.V0 = CopyWord(c.V0, c.SP + 108u, c.SP + 32u);
                c.V1 = CopyWord(c.V1, c.SP + 112u, c.SP + 36u);
                c.T0 = CopyWord(c.T0, c.SP + 116u, c.SP + 40u);
                c.A3 = c.A3 << 16;
                // A3 joins two halfwords, with the one at SP+88 in the low half and the one at
                // SP+90 in the high half.
                c.A3 = c.T2 | c.A3;
                c.RA = returnAddress;
                _SsSndSetVabAttr(c, m);
            }

            uint CopyWord(uint register, uint source, uint destination) {
                // Imitates an unaligned word load and store with left and right halves. It returns
                // the word, so the caller's register ends up holding it.
                register = mem.ReadWordLeft(register, source + 3u);
                register = mem.ReadWordRight(register, source);
                mem.WriteWordLeft(destination + 3u, register);
                mem.WriteWordRight(destination, register);
                return register;
            }
        }
    }
}
