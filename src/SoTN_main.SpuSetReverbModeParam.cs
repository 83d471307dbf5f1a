/*
 * Applies a reverb configuration described by a caller's parameter block. SpuSetReverbModeParam
 * reads a mask word, then selects and validates a mode. It copies that mode's 68-byte preset from
 * a table at a fixed base address into a stack buffer, patches buffer entries from the parameter
 * block, and updates state words at fixed offsets from the same base. The buffer then goes to
 * _spu_setReverbAttr, which copies the selected halfwords into the block whose pointer sits at
 * base+13572. A zero mask means every field applies, and V0 returns 0 on success or 0xFFFFFFFF
 * when the mode is rejected.
 */
using System;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Parameter block at A0: word 0 is the mask, word 4 the mode (bit 256 requests a work-area
        /// clear), and halfwords 8 and 10 and words 12 and 16 are applied by mask bits 1, 2, 3 and
        /// 4; bit 0 requests the mode change. The 144-byte frame holds saved callee registers at
        /// 104–140, a clear flag at 88 and the attribute buffer from 16, whose first word is the
        /// mask _spu_setReverbAttr reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuSetReverbModeParam(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            c.SP = c.SP - 144u;
            m.WriteU32(c.SP + 112u, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 132u, c.S7);
            c.S7 = 0u;
            m.WriteU32(c.SP + 120u, c.S4);
            c.S4 = 0u;
            m.WriteU32(c.SP + 128u, c.S6);
            c.S6 = 0u;
            m.WriteU32(c.SP + 140u, c.RA);
            m.WriteU32(c.SP + 136u, c.FP);
            m.WriteU32(c.SP + 124u, c.S5);
            m.WriteU32(c.SP + 116u, c.S3);
            m.WriteU32(c.SP + 108u, c.S1);
            m.WriteU32(c.SP + 104u, c.S0);
            // SP+88 holds the clear-work-area flag, and the buffer's mask word at SP+16 starts at
            // 0 until a preset copy or a later mask write fills it.
            m.WriteU32(c.SP + 88u, 0u);
            c.S3 = m.ReadU32(c.S2);
            c.FP = 0u;
            // S5 is 1 when the mask is 0, so every later test of the form S5 != 0 || bit set
            // treats an empty mask as all fields requested.
            c.S5 = (c.S3 < 1u) ? 1u : 0u;
            m.WriteU32(c.SP + 16u, 0u);
            // A mode change happens for mask 0 or mask bit 0; S4 later records that it succeeded
            // and selects the full-preset path.
            bool changeMode = c.S5 != 0u;
            if (!changeMode) {
                c.V0 = c.S3 & 1u;
                changeMode = c.V0 != 0u;
            }
            bool failed = false;
            if (changeMode) {
                c.S0 = m.ReadU32(c.S2 + 4u);
                // Bit 256 of the mode word is stripped with the AND mask 0xFFFFFEFF and remembered
                // in SP+88; for example mode 0x103 becomes mode 3 with the clear flag set.
                c.V0 = c.S0 & 256u;
                if (c.V0 == 0u) {
                    c.V0 = 4294967039u;
                } else {
                    c.V0 = 4294967039u;
                    c.S0 = c.S0 & c.V0;
                    c.T0 = 1u;
                    m.WriteU32(c.SP + 88u, c.T0);
                }
                // Only modes 0–9 are checked further; any larger value leaves areaFree false, so
                // the call fails before touching shared state.
                c.V0 = (c.S0 < 10u) ? 1u : 0u;
                bool areaFree = false;
                if (c.V0 == 0u) {
                    c.V0 = c.S0 << 2;
                } else {
                    c.V0 = c.S0 << 2;
                    c.At = 2147680256u;
                    c.At = c.At + c.V0;
                    // The word for this mode is read from the table at base+13672 (4 bytes per
                    // mode) and passed to _SpuIsInAllocateArea_; a zero result means the mode can
                    // be used. S1 keeps that table's address for the reload below.
                    c.A0 = m.ReadU32(c.At + 13672u);
                    c.S1 = 2147680256u;
                    c.S1 = c.S1 + 13672u;
                    c.RA = 2147652520u;
                    _SpuIsInAllocateArea_(c, m);
                    areaFree = c.V0 == 0u;
                    c.S4 = 1u;
                }
                if (!areaFree) {
                    // Failure returns 0xFFFFFFFF in V0 and skips every remaining step, including
                    // mask bits 1–4.
                    c.V0 = 4294967295u;
                    failed = true;
                } else {
                    c.A2 = c.SP + 16u;
                    c.A1 = 67u;
                    c.At = 2147680256u;
                    // The validated mode is stored at base+12464 and read back; its table word is
                    // copied to base+12456 for the later _spu_FsetRXX call.
                    m.WriteU32(c.At + 12464u, c.S0);
                    c.V1 = 2147680256u;
                    c.V1 = m.ReadU32(c.V1 + 12464u);
                    c.A3 = 4294967295u;
                    c.A0 = c.V1 << 2;
                    c.A0 = c.A0 + c.S1;
                    // Preset offset is mode*68, built as ((mode<<4)+mode)<<2; for mode 3 that is
                    // 204 bytes past base+13752.
                    c.V0 = c.V1 << 4;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147680256u;
                    c.V1 = c.V1 + 13752u;
                    c.A0 = m.ReadU32(c.A0);
                    c.V1 = c.V0 + c.V1;
                    c.At = 2147680256u;
                    m.WriteU32(c.At + 12456u, c.A0);
                    // Copies 68 bytes: A1 counts down from 67 and the loop stops after the write
                    // that takes it to 0xFFFFFFFF. Interrupts are polled once per byte.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = m.ReadU8(c.V1);
                        c.V1 = c.V1 + 1u;
                        c.A1 = c.A1 - 1u;
                        m.WriteU8(c.A2, (byte)c.V0);
                        if (c.A1 == c.A3) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                    c.V1 = 2147680256u;
                    c.V1 = m.ReadU32(c.V1 + 12464u);
                    c.V0 = 7u;
                    // Mode 7 sets both words at base+12476 and base+12472 to 127, mode 8 sets only
                    // base+12472 to 127, and any other mode zeroes both.
                    if (c.V1 == c.V0) {
                        c.V0 = 8u;
                        c.V0 = 127u;
                        c.At = 2147680256u;
                        m.WriteU32(c.At + 12476u, c.V0);
                        c.At = 2147680256u;
                        m.WriteU32(c.At + 12472u, c.V0);
                    } else {
                        c.V0 = 8u;
                        if (c.V1 == c.V0) {
                            c.V0 = 127u;
                            c.At = 2147680256u;
                            m.WriteU32(c.At + 12476u, 0u);
                            c.At = 2147680256u;
                            m.WriteU32(c.At + 12472u, c.V0);
                        } else {
                            c.V0 = 127u;
                            c.At = 2147680256u;
                            m.WriteU32(c.At + 12476u, 0u);
                            c.At = 2147680256u;
                            m.WriteU32(c.At + 12472u, 0u);
                        }
                    }
                }
            }
            if (!failed) {
                // Mask bit 3 (or mask 0) applies parameter word 12, but only when the mode stored
                // at base+12464 passes the signed test 7 <= mode < 9; any other mode just zeroes
                // base+12472.
                c.V0 = c.S3 & 8u;
                if (c.S5 != 0u || c.V0 != 0u) {
                    c.V1 = 2147680256u;
                    c.V1 = c.V1 + 12464u;
                    c.V1 = m.ReadU32(c.V1 + 0u);
                    c.V0 = (((int)(c.V1) < (int)9u) ? 1u : 0u);
                    bool below9 = c.V0 != 0u;
                    c.V0 = (((int)(c.V1) < (int)7u) ? 1u : 0u);
                    if (below9 && c.V0 == 0u) {
                        // If the mode changed in this call, the buffer already holds the full
                        // preset with its own mask. Otherwise the preset is copied again and its
                        // mask word replaced with 201392128|7168. S6 records that the buffer now
                        // needs sending.
                        if (c.S4 != 0u) {
                            c.S6 = 1u;
                        } else {
                            c.S6 = 1u;
                            c.A1 = c.SP + 16u;
                            c.A0 = 67u;
                            c.V0 = 2147680256u;
                            c.V0 = c.V0 + 12464u;
                            c.V0 = m.ReadU32(c.V0 + 0u);
                            c.A2 = 4294967295u;
                            c.V1 = c.V0 << 4;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V0 = 2147680256u;
                            c.V0 = c.V0 + 13752u;
                            c.V1 = c.V1 + c.V0;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = m.ReadU8(c.V1);
                                c.V1 = c.V1 + 1u;
                                c.A0 = c.A0 - 1u;
                                m.WriteU8(c.A1, (byte)c.V0);
                                if (c.A0 == c.A2) {
                                    break;
                                }
                                c.A1 = c.A1 + 1u;
                            }
                            c.A1 = c.A1 + 1u;
                            c.V0 = 201392128u;
                            c.V0 = c.V0 | 7168u;
                            m.WriteU32(c.SP + 16u, c.V0);
                        }
                        c.A2 = 2164391936u;
                        c.A0 = m.ReadU32(c.S2 + 12u);
                        c.A2 = c.A2 | 1033u;
                        c.V1 = c.A0 << 13;
                        // Each multiply keeps the signed high word. Adding the multiplicand,
                        // shifting right arithmetically by 6 and subtracting the sign bit gives a
                        // signed result truncated toward zero. The first uses word12<<13 and the
                        // second word12<<12, so for a positive input the second result is about
                        // half the first. The first high word is saved in V0 before the second
                        // multiply overwrites HI.
                        long product = (long)(int)c.V1 * (long)(int)c.A2;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.HI;
                        c.A1 = c.A0 << 12;
                        product = (long)(int)c.A1 * (long)(int)c.A2;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.At = 2147680256u;
                        m.WriteU32(c.At + 12472u, c.A0);
                        c.A0 = m.ReadU16(c.SP + 20u);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 6);
                        c.V1 = (uint)((int)c.V1 >> 31);
                        c.V0 = c.V0 - c.V1;
                        // Buffer halfwords map to attribute index (offset-20)/2. The first result
                        // minus preset index 0 goes to index 10 (SP+40). The second result minus
                        // index 1 goes to index 11. The second result plus preset indices 13, 17,
                        // 28 and 29 goes to indices 12, 16, 26 and 27.
                        c.V0 = c.V0 - c.A0;
                        m.WriteU16(c.SP + 40u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.SP + 22u);
                        c.A0 = m.ReadU16(c.SP + 54u);
                        c.V1 = c.HI;
                        c.V1 = c.V1 + c.A1;
                        c.V1 = (uint)((int)c.V1 >> 6);
                        c.A1 = (uint)((int)c.A1 >> 31);
                        c.V1 = c.V1 - c.A1;
                        c.V0 = c.V1 - c.V0;
                        m.WriteU16(c.SP + 42u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.SP + 46u);
                        c.A0 = c.V1 + c.A0;
                        m.WriteU16(c.SP + 52u, (ushort)c.A0);
                        c.V0 = c.V1 + c.V0;
                        m.WriteU16(c.SP + 44u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.SP + 76u);
                        c.A0 = m.ReadU16(c.SP + 78u);
                        c.V0 = c.V1 + c.V0;
                        c.V1 = c.V1 + c.A0;
                        m.WriteU16(c.SP + 72u, (ushort)c.V0);
                        m.WriteU16(c.SP + 74u, (ushort)c.V1);
                    } else {
                        c.At = 2147680256u;
                        m.WriteU32(c.At + 12472u, 0u);
                    }
                }
                // Mask bit 4 (or mask 0) applies parameter word 16 under the same 7–8 mode test.
                // It stores the word raw at base+12476 and sends the scaled value through
                // attribute index 7 (SP+34), which mask bit 128 selects.
                c.V0 = c.S3 & 16u;
                if (c.S5 != 0u || c.V0 != 0u) {
                    c.V1 = 2147680256u;
                    c.V1 = c.V1 + 12464u;
                    c.V1 = m.ReadU32(c.V1 + 0u);
                    c.V0 = (((int)(c.V1) < (int)9u) ? 1u : 0u);
                    bool below9 = c.V0 != 0u;
                    c.V0 = (((int)(c.V1) < (int)7u) ? 1u : 0u);
                    if (below9 && c.V0 == 0u) {
                        if (c.S4 != 0u) {
                            c.FP = 1u;
                        } else {
                            c.FP = 1u;
                            // When the bit-3 branch already built the buffer, 128 is ORed into its
                            // mask; otherwise a fresh preset copy gets mask 128 alone. After a
                            // mode change the preset's own mask is left as it is.
                            if (c.S6 != 0u) {
                                c.A1 = c.SP + 16u;
                                c.V0 = m.ReadU32(c.SP + 16u);
                                c.V0 = c.V0 | 128u;
                            } else {
                                c.A1 = c.SP + 16u;
                                c.A0 = 67u;
                                c.V0 = 2147680256u;
                                c.V0 = c.V0 + 12464u;
                                c.V0 = m.ReadU32(c.V0 + 0u);
                                c.A2 = 4294967295u;
                                c.V1 = c.V0 << 4;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = c.V1 << 2;
                                c.V0 = 2147680256u;
                                c.V0 = c.V0 + 13752u;
                                c.V1 = c.V1 + c.V0;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = m.ReadU8(c.V1);
                                    c.V1 = c.V1 + 1u;
                                    c.A0 = c.A0 - 1u;
                                    m.WriteU8(c.A1, (byte)c.V0);
                                    if (c.A0 == c.A2) {
                                        break;
                                    }
                                    c.A1 = c.A1 + 1u;
                                }
                                c.A1 = c.A1 + 1u;
                                c.V0 = 128u;
                            }
                            m.WriteU32(c.SP + 16u, c.V0);
                        }
                        c.A0 = 2164391936u;
                        c.V0 = m.ReadU32(c.S2 + 16u);
                        c.A0 = c.A0 | 1033u;
                        // The multiplicand is word16*33024, built as ((v<<7)+v)<<8; for example 1
                        // gives 33024 before the same multiply-high, shift-by-6 and sign
                        // correction used above.
                        c.V1 = c.V0 << 7;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 8;
                        long product = (long)(int)c.V1 * (long)(int)c.A0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.At = 2147680256u;
                        m.WriteU32(c.At + 12476u, c.V0);
                        c.V0 = c.HI;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 6);
                        c.V1 = (uint)((int)c.V1 >> 31);
                        c.V0 = c.V0 - c.V1;
                        m.WriteU16(c.SP + 34u, (ushort)c.V0);
                    } else {
                        c.At = 2147680256u;
                        m.WriteU32(c.At + 12476u, 0u);
                    }
                }
                // After a mode change, bit 7 of the halfword at +426 in the block pointed to by
                // base+13572 is cleared and remembered in S7. The halfwords at +388/+390 and their
                // copies at base+12468/12470 are zeroed, and mask bits 1 and 2 are ignored.
                if (c.S4 != 0u) {
                    c.A0 = 2147680256u;
                    c.A0 = c.A0 + 13572u;
                    c.A0 = m.ReadU32(c.A0 + 0u);
                    c.V0 = m.ReadU16(c.A0 + 426u);
                    c.V0 = c.V0 >> 7;
                    c.S7 = c.V0 & 1u;
                    if (c.S7 != 0u) {
                        c.V1 = m.ReadU16(c.A0 + 426u);
                        c.V1 = c.V1 & 65407u;
                        m.WriteU16(c.A0 + 426u, (ushort)c.V1);
                    }
                    c.V0 = 2147680256u;
                    c.V0 = c.V0 + 13572u;
                    c.V0 = m.ReadU32(c.V0 + 0u);
                    m.WriteU16(c.V0 + 388u, (ushort)0u);
                    m.WriteU16(c.V0 + 390u, (ushort)0u);
                    c.At = 2147680256u;
                    c.At = c.At + 12468u;
                    m.WriteU16(c.At + 0u, (ushort)0u);
                    c.At = 2147680256u;
                    c.At = c.At + 12470u;
                    m.WriteU16(c.At + 0u, (ushort)0u);
                } else {
                    // Without a mode change, mask bits 1 and 2 copy parameter halfwords 8 and 10
                    // into the block at +388 and +390, and into base+12468 and base+12470.
                    c.V0 = c.S3 & 2u;
                    if (c.S5 != 0u || c.V0 != 0u) {
                        c.V0 = 2147680256u;
                        c.V0 = c.V0 + 13572u;
                        c.V0 = m.ReadU32(c.V0 + 0u);
                        c.V1 = m.ReadU16(c.S2 + 8u);
                        m.WriteU16(c.V0 + 388u, (ushort)c.V1);
                        c.V0 = m.ReadU16(c.S2 + 8u);
                        c.At = 2147680256u;
                        c.At = c.At + 12468u;
                        m.WriteU16(c.At + 0u, (ushort)c.V0);
                    }
                    c.V0 = c.S3 & 4u;
                    if (c.S5 != 0u || c.V0 != 0u) {
                        c.V0 = 2147680256u;
                        c.V0 = c.V0 + 13572u;
                        c.V0 = m.ReadU32(c.V0 + 0u);
                        c.V1 = m.ReadU16(c.S2 + 10u);
                        m.WriteU16(c.V0 + 390u, (ushort)c.V1);
                        c.V0 = m.ReadU16(c.S2 + 10u);
                        c.At = 2147680256u;
                        c.At = c.At + 12470u;
                        m.WriteU16(c.At + 0u, (ushort)c.V0);
                    }
                }
                // The attribute buffer is sent only when one of the steps above filled it; a mask
                // with only bits 1 or 2 set never calls _spu_setReverbAttr.
                if (c.S4 != 0u || c.S6 != 0u || c.FP != 0u) {
                    c.A0 = c.SP + 16u;
                    c.RA = 2147653500u;
                    _spu_setReverbAttr(c, m);
                }
                c.T0 = m.ReadU32(c.SP + 88u);
                // The clear flag from mode bit 256 makes SpuClearReverbWorkArea run with the
                // stored mode, after the attributes have been sent.
                if (c.T0 != 0u) {
                    c.A0 = 2147680256u;
                    c.A0 = c.A0 + 12464u;
                    c.A0 = m.ReadU32(c.A0 + 0u);
                    c.RA = 2147653532u;
                    SpuClearReverbWorkArea(c, m);
                }
                // _spu_FsetRXX runs only after a mode change, with 209, the table word saved at
                // base+12456, and 0. Bit 7 at +426 is set again afterwards only if it had been set
                // before.
                if (c.S4 == 0u) {
                    c.A0 = 209u;
                } else {
                    c.A0 = 209u;
                    c.A1 = 2147680256u;
                    c.A1 = c.A1 + 12456u;
                    c.A1 = m.ReadU32(c.A1 + 0u);
                    c.A2 = 0u;
                    c.RA = 2147653556u;
                    _spu_FsetRXX(c, m);
                    c.V0 = 0u;
                    if (c.S7 != 0u) {
                        c.V0 = 2147680256u;
                        c.V0 = c.V0 + 13572u;
                        c.V0 = m.ReadU32(c.V0 + 0u);
                        c.V1 = m.ReadU16(c.V0 + 426u);
                        c.V1 = c.V1 | 128u;
                        m.WriteU16(c.V0 + 426u, (ushort)c.V1);
                    }
                }
                // Success returns 0 in V0.
                c.V0 = 0u;
            }
            // Restores the callee-saved registers and releases the 144-byte frame on both the
            // success and the failure path.
            c.RA = m.ReadU32(c.SP + 140u);
            c.FP = m.ReadU32(c.SP + 136u);
            c.S7 = m.ReadU32(c.SP + 132u);
            c.S6 = m.ReadU32(c.SP + 128u);
            c.S5 = m.ReadU32(c.SP + 124u);
            c.S4 = m.ReadU32(c.SP + 120u);
            c.S3 = m.ReadU32(c.SP + 116u);
            c.S2 = m.ReadU32(c.SP + 112u);
            c.S1 = m.ReadU32(c.SP + 108u);
            c.S0 = m.ReadU32(c.SP + 104u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Copies attribute halfwords from the buffer at A0 into the block whose pointer sits at
        /// base+13572. Word 0 is a mask: for each set bit i, or every i when the mask is 0, the
        /// halfword at A0+4+2i goes to +448+2i. For example mask 128 copies only A0+18 to +462.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _spu_setReverbAttr(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            c.A1 = m.ReadU32(c.A0);
            c.A2 = (c.A1 < 1u) ? 1u : 0u;
            // All 32 bits are tested, so indices 0–31 read buffer offsets 4–66, inside the 68-byte
            // buffer the caller passes.
            for (uint i = 0u; i < 32u; i++) {
                uint bit = 1u << (int)i;
                if (i < 31u) {
                    c.V0 = c.A1 & bit;
                }
                if (c.A2 != 0u || (c.A1 & bit) != 0u) {
                    c.V1 = 2147680256u;
                    c.V1 = c.V1 + 13572u;
                    // The block pointer is read again for each copied entry.
                    c.V1 = m.ReadU32(c.V1 + 0u);
                    c.V0 = m.ReadU16(c.A0 + 4u + i * 2u);
                    m.WriteU16(c.V1 + 448u + i * 2u, (ushort)c.V0);
                }
            }
        }
    }
}
