/*
 * Runs per-frame stage logic on emulated memory. A multi-step effect ramps byte fields in linked
 * 52-byte records, a byte random generator keeps a seed, and two passes walk 192 entity slots of
 * 188 bytes each, calling the handler address held in every live slot through Dispatcher.Call.
 * Values pass in CpuContext registers. RA and the S registers each method changes are saved in a
 * stack frame cut from SP and restored at its common exit. EntityFadeToWhite2 switches on the same
 * halfword at slot offset 44 that the passes test. Update_dre and HitDetection_dre run their _Impl
 * body only when PreHook.Run returns true for the matching WidescreenPatch hook.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_dre {
        /// <summary>
        /// Takes the entity address in A0 and keeps it in S1. It branches on the step halfword at
        /// +44 and works on the 52-byte record whose index was stored at +100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFadeToWhite2(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            // The 32-byte frame holds S0 at +16, S1 at +20 and RA at +24. L_80196F78 restores them
            // on every path except the Dispatcher fallback.
            c.SP = c.SP - 32U;
            ram.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 24U, c.RA);
            ram.WriteU32(c.SP + 16U, c.S0);
            // Steps of 5 or more jump straight to the exit, so the table read below only sees
            // indexes 0 to 4.
            c.V1 = ram.ReadU16(c.S1 + 44U);
            c.V0 = c.V1 < 5U ? 1U : 0U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
                goto L_80196F78;
            }
            // The step selects a 4-byte code address from the table at 0x80191928. For example,
            // step 3 reads 0x80191934. Each address the switch knows maps to a label here.
            c.V0 = c.V1 << 2;
            c.At = 0x80190000U;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At + 6440U);
            switch (c.V0) {
                case 0x80196D08U: goto L_80196D08;
                case 0x80196E04U: goto L_80196E04;
                case 0x80196E50U: goto L_80196E50;
                case 0x80196EE4U: goto L_80196EE4;
                case 0x80196F78U: goto L_80196F78;
            }
            // An address the switch does not list is called through Dispatcher, and the method
            // then returns without running the restore block.
            Dispatcher.Call(c, m, c.V0); return;
        // Calls the function whose address is stored at 0x8003C7B8, passing A0 = 3 and A1 = 2.
        // This branch never changes the step at +44 itself.
        L_80196D08:
            c.A0 = 3U;
            c.V0 = 0x80040000U;
            c.V0 = ram.ReadU32(c.V0 - 14408U);
            c.A1 = 2U;
            c.RA = 0x80196D20;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result. 0xFFFF becomes 0xFFFFFFFF and ends the
            // step early, while 0x0005 becomes 5.
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFU;
            if (c.S0 == c.V0) {
                goto L_80196F78;
            }
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 1148U;
            c.RA = 0x80196D44;
            InitializeEntity_dre(c, m);
            // The shifts and adds give 52 × S0 (×3, ×12, ×13, ×52). Index 2 gives 104, so A0 =
            // 0x80086FEC + 104 = 0x80087054.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 28652U;
            c.A0 = c.V0 + c.V1;
            c.A1 = 0U;
            // Clears +84, saves the index at +100 for the later steps, and sets bit 0x800000 in
            // the flags word at +52. Both branches below store that flags word.
            c.V0 = ram.ReadU32(c.S1 + 52U);
            c.V1 = 0x800000U;
            ram.WriteU16(c.S1 + 84U, 0);
            ram.WriteU32(c.S1 + 100U, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.A0 == 0U) {
                ram.WriteU32(c.S1 + 52U, c.V0);
                goto L_80196F78;
            }
            ram.WriteU32(c.S1 + 52U, c.V0);
            // These constants are written into every record of the chain: 0x100 to +20 and +44,
            // 0xE0 to +34 and +46, and 8 to +50.
            c.A2 = 0x100U;
            c.V1 = 0xE0U;
            c.A3 = 8U;
            // Walks a chain in which each record's first word is the next record's address,
            // stopping on zero. Each record has twelve bytes zeroed and +38 set to 192 plus its
            // position, so the first gets 192 and the second 193.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.A1 + 192U;
                ram.WriteU16(c.A0 + 32U, 0);
                ram.WriteU16(c.A0 + 8U, 0);
                ram.WriteU16(c.A0 + 44U, (ushort)c.A2);
                ram.WriteU16(c.A0 + 20U, (ushort)c.A2);
                ram.WriteU16(c.A0 + 22U, 0);
                ram.WriteU16(c.A0 + 10U, 0);
                ram.WriteU16(c.A0 + 46U, (ushort)c.V1);
                ram.WriteU16(c.A0 + 34U, (ushort)c.V1);
                ram.WriteU8(c.A0 + 42U, 0);
                ram.WriteU8(c.A0 + 30U, 0);
                ram.WriteU8(c.A0 + 18U, 0);
                ram.WriteU8(c.A0 + 6U, 0);
                ram.WriteU8(c.A0 + 41U, 0);
                ram.WriteU8(c.A0 + 29U, 0);
                ram.WriteU8(c.A0 + 17U, 0);
                ram.WriteU8(c.A0 + 5U, 0);
                ram.WriteU8(c.A0 + 40U, 0);
                ram.WriteU8(c.A0 + 28U, 0);
                ram.WriteU8(c.A0 + 16U, 0);
                ram.WriteU8(c.A0 + 4U, 0);
                ram.WriteU16(c.A0 + 38U, (ushort)c.V0);
                ram.WriteU16(c.A0 + 50U, (ushort)c.A3);
                c.A0 = ram.ReadU32(c.A0);
                if (c.A0 == 0U) {
                    break;
                }
                c.A1 = c.A1 + 1U;
            }
            c.A1 = c.A1 + 1U;
            goto L_80196F78;
        // Waits until bit 0x10 of the word at 0x801A3F84 is set, returning unchanged until then.
        // Once set, it writes 0x35 to offset 50 of the indexed record (0x80086FEC + 52 × index +
        // 50) and advances the step.
        L_80196E04:
            c.V0 = 0x801A0000U;
            c.V0 = ram.ReadU32(c.V0 + 16260U);
            c.V0 = c.V0 & 0x10U;
            if (c.V0 == 0U) {
                goto L_80196F78;
            }
            c.V1 = ram.ReadU32(c.S1 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x35U;
            c.At = 0x80080000U;
            c.At = c.At + c.V0;
            ram.WriteU16(c.At + 28702U, (ushort)c.V1);
            goto L_NextStep;

        // Adds 2 to byte +42 of the indexed record and copies the sum into its twelve bytes +4,
        // +5, +6, +16, +17, +18, +28, +29, +30, +40, +41 and +42.
        L_80196E50:
            c.V1 = ram.ReadU32(c.S1 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000U;
            c.V1 = c.V1 + 28652U;
            c.A0 = c.V0 + c.V1;
            c.V0 = ram.ReadU8(c.A0 + 42U);
            c.V0 = c.V0 + 2U;
            ram.WriteU8(c.A0 + 4U, (byte)c.V0);
            // Reading +4 back gives the sum truncated to a byte, and that is the value compared.
            // For example, 250 becomes 252 and stays in this step, while 252 becomes 254 (at least
            // 253) and finishes it.
            c.V1 = ram.ReadU8(c.A0 + 4U);
            ram.WriteU8(c.A0 + 42U, (byte)c.V0);
            ram.WriteU8(c.A0 + 30U, (byte)c.V0);
            ram.WriteU8(c.A0 + 18U, (byte)c.V0);
            ram.WriteU8(c.A0 + 6U, (byte)c.V0);
            ram.WriteU8(c.A0 + 41U, (byte)c.V0);
            ram.WriteU8(c.A0 + 29U, (byte)c.V0);
            ram.WriteU8(c.A0 + 17U, (byte)c.V0);
            ram.WriteU8(c.A0 + 5U, (byte)c.V0);
            ram.WriteU8(c.A0 + 40U, (byte)c.V0);
            ram.WriteU8(c.A0 + 28U, (byte)c.V0);
            c.V1 = c.V1 < 253U ? 1U : 0U;
            if (c.V1 != 0U) {
                ram.WriteU8(c.A0 + 16U, (byte)c.V0);
                goto L_80196F78;
            }
            ram.WriteU8(c.A0 + 16U, (byte)c.V0);
            // On finishing, it clears +50 of this record and writes 0x55 to +50 of the record its
            // first word links to. It then falls into the step advance.
            ram.WriteU16(c.A0 + 50U, 0);
            c.A0 = ram.ReadU32(c.A0);
            c.V0 = 0x55U;
            ram.WriteU16(c.A0 + 50U, (ushort)c.V0);
        // Shared by two branches: adds one to the 16-bit step so the next call takes the next
        // table entry.
        L_NextStep:
            c.V0 = ram.ReadU16(c.S1 + 44U);
            c.V0 = c.V0 + 1U;
            ram.WriteU16(c.S1 + 44U, (ushort)c.V0);
            goto L_80196F78;

        // Unlike the branch above, this one works on the record reached through the indexed
        // record's first word. It adds 8 to that record's byte +42 and copies the sum to the same
        // twelve bytes.
        L_80196EE4:
            c.V1 = ram.ReadU32(c.S1 + 100U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000U;
            c.At = c.At + c.V0;
            c.A0 = ram.ReadU32(c.At + 28652U);
            c.V0 = ram.ReadU8(c.A0 + 42U);
            c.V0 = c.V0 + 8U;
            ram.WriteU8(c.A0 + 4U, (byte)c.V0);
            c.V1 = ram.ReadU8(c.A0 + 4U);
            ram.WriteU8(c.A0 + 42U, (byte)c.V0);
            ram.WriteU8(c.A0 + 30U, (byte)c.V0);
            ram.WriteU8(c.A0 + 18U, (byte)c.V0);
            ram.WriteU8(c.A0 + 6U, (byte)c.V0);
            ram.WriteU8(c.A0 + 41U, (byte)c.V0);
            ram.WriteU8(c.A0 + 29U, (byte)c.V0);
            ram.WriteU8(c.A0 + 17U, (byte)c.V0);
            ram.WriteU8(c.A0 + 5U, (byte)c.V0);
            ram.WriteU8(c.A0 + 40U, (byte)c.V0);
            ram.WriteU8(c.A0 + 28U, (byte)c.V0);
            // A truncated sum below 241 keeps the step. For example, 232 becomes 240 and stays,
            // while 240 becomes 248, which sets bit 0x40 in the word at 0x801A3F84 and advances
            // the step.
            c.V1 = c.V1 < 241U ? 1U : 0U;
            if (c.V1 != 0U) {
                ram.WriteU8(c.A0 + 16U, (byte)c.V0);
            } else {
                ram.WriteU8(c.A0 + 16U, (byte)c.V0);
                c.V1 = ram.ReadU16(c.S1 + 44U);
                c.V0 = 0x801A0000U;
                c.V0 = ram.ReadU32(c.V0 + 16260U);
                c.V1 = c.V1 + 1U;
                c.V0 = c.V0 | 0x40U;
                c.At = 0x801A0000U;
                ram.WriteU32(c.At + 16260U, c.V0);
                ram.WriteU16(c.S1 + 44U, (ushort)c.V1);
            }
        // Common exit: reloads RA, S1 and S0 from the frame and releases its 32 bytes.
        L_80196F78:
            c.RA = ram.ReadU32(c.SP + 24U);
            c.S1 = ram.ReadU32(c.SP + 20U);
            c.S0 = ram.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
        }

        /// <summary>
        /// Keeps its seed at 0x800978B8 and returns a value from 0 to 255 in V0. It builds no stack
        /// frame and leaves RA alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_dre(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.V1 = 0x80090000U;
            c.V1 = ram.ReadU32(c.V1 + 30904U);
            // Multiplying by 257 and then by 65537 gives seed × 0x01010101, and adding 1 gives the
            // new seed modulo 2^32. The result is the top byte: seed 0 gives 1 and returns 0, and
            // seed 1 gives 0x01010102 and returns 1.
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.At = 0x80090000U;
            ram.WriteU32(c.At + 30904U, c.V0);
            c.V0 = c.V0 >> 24;
        }

        /// <summary>
        /// Update_dre_Impl runs only when PreHook.Run returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_dre(CpuContext c, IMemory m) {
            if (PreHook.Run(WidescreenPatch.UpdateWide,c, m)) { Update_dre_Impl(c, m); }
        }
        /// <summary>
        /// Uses a 40-byte frame holding S0, S1 and RA. S1 walks the slots and S0 stays 72 bytes
        /// ahead of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_dre_Impl(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 40U;
            c.A0 = 0U;
            c.A2 = 0x801A0000U;
            c.A2 = c.A2 + 16268U;
            c.A1 = 0xFFFFU;
            ram.WriteU32(c.SP + 32U, c.RA);
            ram.WriteU32(c.SP + 28U, c.S1);
            ram.WriteU32(c.SP + 24U, c.S0);
            // Counts 32 halfword timers at 0x801A3F8C, whose byte offset (i << 16) >> 15 is i × 2.
            // A nonzero timer drops by one: adding 0xFFFF to 5 gives 0x10004, which is stored as
            // 4. Zero timers are left at zero.
            c.V0 = c.A0 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = ram.ReadU16(c.V1);
                if (c.V0 == 0U) {
                    c.V0 = c.A0 + 1U;
                } else {
                    c.V0 = c.A0 + 1U;
                    c.V0 = ram.ReadU16(c.V1);
                    c.V0 = c.V0 + c.A1;
                    ram.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = c.A0 + 1U;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 32 ? 1U : 0U;
                if (c.V0 == 0U) {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            // A zero countdown word at 0x80097410 stays zero. Otherwise it is decremented and
            // stored. The step from 1 to 0 calls the function whose address is at 0x8003C7B4,
            // passing A0 from 0x80097414.
            c.V1 = 0x80090000U;
            c.V1 = c.V1 + 29712U;
            c.V0 = ram.ReadU32(c.V1);
            if (c.V0 == 0U) {
                c.V0 = c.V0 - 1U;
            } else {
                c.V0 = c.V0 - 1U;
                if (c.V0 != 0U) {
                    ram.WriteU32(c.V1, c.V0);
                } else {
                    ram.WriteU32(c.V1, c.V0);
                    c.A0 = 0x80090000U;
                    c.A0 = ram.ReadU32(c.A0 + 29716U);
                    c.V0 = 0x80040000U;
                    c.V0 = ram.ReadU32(c.V0 - 14412U);
                    c.RA = 0x80197064;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // Slots run from 0x800762D8 up to 0x8007EFD8, which is 36096 bytes, or 192 slots of
            // 188. S0 − 32 is slot +40 (the handler), S0 − 28 is +44 and S0 − 20 is +52 (flags).
            c.S1 = 0x80070000U;
            c.S1 = c.S1 + 25304U;
            c.V0 = 0x80080000U;
            c.V0 = c.V0 - 4136U;
            c.V0 = c.S1 < c.V0 ? 1U : 0U;
            if (c.V0 == 0U) {
                c.S0 = c.S1 + 72U;
            } else {
                c.S0 = c.S1 + 72U;
                while (true) {
                    Interrupts.Poll(c, m);
                    // A slot whose handler word is zero is skipped. A slot whose halfword at +44
                    // is zero skips every check below and goes straight to the call.
                    c.V0 = ram.ReadU32(c.S0 - 32U);
                    if (c.V0 != 0U) {
                        c.V0 = ram.ReadU16(c.S0 - 28U);
                        if (c.V0 != 0U) {
                            c.A1 = ram.ReadU32(c.S0 - 20U);
                            // Flag bit 31 enables range checks on the halfwords at +2 and +6. Bit
                            // 30 selects the narrower window.
                            if ((int)c.A1 >= 0) {
                                c.V0 = 0x2000000U;
                            } else {
                                c.V0 = 0x2000000U;
                                c.V0 = 0x40000000U;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = ram.ReadU16(c.S0 - 70U);
                                c.V1 = ram.ReadU16(c.S0 - 66U);
                                if (c.V0 == 0U) {
                                    c.V0 = c.A0 + 64U;
                                } else {
                                    // An unsigned 16-bit add and compare tests a signed range. v +
                                    // 64 < 385 holds for v from −64 to 320, since 0xFFC0 + 64
                                    // wraps to 0, so 321 or −65 destroys the slot. The second test
                                    // allows −64 to 288.
                                    c.V0 = c.A0 + 64U;
                                    c.V0 = c.V0 & 0xFFFFU;
                                    c.V0 = c.V0 < 385U ? 1U : 0U;
                                    if (c.V0 == 0U) {
                                        c.V0 = c.V1 + 64U;
                                        goto L_Destroy;
                                    }
                                    c.V0 = c.V1 + 64U;
                                    c.V0 = c.V0 & 0xFFFFU;
                                    c.V0 = c.V0 < 353U ? 1U : 0U;
                                    if (c.V0 != 0U) {
                                        c.V0 = 0x2000000U;
                                        goto L_CheckBelowScreen;
                                    }
                                    c.V0 = 0x2000000U;
                                    goto L_Destroy;
                                }
                                // The wider window allows −128 to 384 on +2 and −128 to 352 on +6.
                                c.V0 = c.A0 + 128U;
                                c.V0 = c.V0 & 0xFFFFU;
                                c.V0 = c.V0 < 513U ? 1U : 0U;
                                if (c.V0 == 0U) {
                                    c.V0 = c.V1 + 128U;
                                    goto L_Destroy;
                                }
                                c.V0 = c.V1 + 128U;
                                c.V0 = c.V0 & 0xFFFFU;
                                c.V0 = c.V0 < 481U ? 1U : 0U;
                                if (c.V0 == 0U) {
                                    c.V0 = 0x2000000U;
                                    goto L_Destroy;
                                }
                                c.V0 = 0x2000000U;
                            }
                        // With bit 0x2000000 set, the slot is destroyed when +6 plus the halfword
                        // at 0x80073092 exceeds (halfword at 0x800730A8 << 8) + 128, compared as
                        // signed 16-bit values. A stored value of 1 gives a limit of 384, so a sum
                        // of 400 destroys the slot and a sum of 384 keeps it.
                        L_CheckBelowScreen:
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0U) {
                                c.V0 = c.A1 & 0xFU;
                                goto L_UpdateTimers;
                            }
                            c.V0 = c.A1 & 0xFU;
                            c.V0 = ram.ReadU16(c.S0 - 66U);
                            c.A0 = 0x80070000U;
                            c.A0 = ram.ReadU16(c.A0 + 12434U);
                            c.V1 = 0x80070000U;
                            c.V1 = ram.ReadU16(c.V1 + 12456U);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128U;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                            if (c.V1 == 0U) {
                                c.V0 = c.A1 & 0xFU;
                                goto L_UpdateTimers;
                            }
                            c.V0 = c.A1 & 0xFU;
                        // DestroyEntity_dre gets the slot in A0. S1 is advanced here, and the jump
                        // skips L_NextEntity so the slot pointer is not advanced a second time.
                        L_Destroy:
                            c.A0 = c.S1;
                            c.RA = 0x80197164;
                            DestroyEntity_dre(c, m);
                            c.S1 = c.S1 + 188U;
                            goto L_CheckEnd;
                        // A nonzero low nibble of the flags counts down. The halfword at
                        // 0x8018097C + ((byte +73) × 2 + flag bit 0) × 2 goes to +22; for example,
                        // byte 2 with bit 0 set reads offset 10. When the nibble reaches zero, +22
                        // takes the halfword at +106, which is then cleared.
                        L_UpdateTimers:
                            if (c.V0 == 0U) {
                                c.V1 = c.A1 & 1U;
                            } else {
                                c.V1 = c.A1 & 1U;
                                c.V0 = ram.ReadU8(c.S0 + 1U);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = ram.ReadU32(c.S0 - 20U);
                                c.At = 0x80180000U;
                                c.At = c.At + c.V0;
                                c.V0 = ram.ReadU16(c.At + 2428U);
                                // The whole flags word is decremented. Because the nibble is
                                // nonzero, this never borrows into the higher flag bits.
                                c.V1 = c.V1 - 1U;
                                ram.WriteU32(c.S0 - 20U, c.V1);
                                c.V1 = c.V1 & 0xFU;
                                if (c.V1 != 0U) {
                                    ram.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                } else {
                                    ram.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 34U);
                                    ram.WriteU16(c.S0 + 34U, 0);
                                    ram.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                }
                            }
                            // With bit 0x20000000 set and bit 0x10000000 clear, a slot outside the
                            // narrower window is kept but is not called this frame.
                            c.V0 = 0x20000000U;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0U) {
                                c.V0 = 0x10000000U;
                            } else {
                                c.V0 = 0x10000000U;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0U) {
                                    c.V0 = ram.ReadU16(c.S0 - 70U);
                                    c.V0 = c.V0 + 64U;
                                    c.V0 = c.V0 & 0xFFFFU;
                                    c.V0 = c.V0 < 385U ? 1U : 0U;
                                    if (c.V0 == 0U) {
                                        goto L_NextEntity;
                                    }
                                    c.V0 = ram.ReadU16(c.S0 - 66U);
                                    c.V0 = c.V0 + 64U;
                                    c.V0 = c.V0 & 0xFFFFU;
                                    c.V0 = c.V0 < 353U ? 1U : 0U;
                                    if (c.V0 == 0U) {
                                        goto L_NextEntity;
                                    }
                                }
                            }
                            // A nonzero signed halfword at +88 is decremented, and the call is
                            // skipped unless flag 0x100000 is set. A value of 3 therefore skips
                            // three passes and the slot runs once it reads 0.
                            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 16U);
                            if (c.V0 == 0U) {
                                c.V1 = c.V0;
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1U;
                                ram.WriteU16(c.S0 + 16U, (ushort)c.V0);
                                c.V0 = 0x100000U;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0U) {
                                    goto L_NextEntity;
                                }
                            }
                            // While the word at 0x800973FC is nonzero, a slot with neither flag
                            // 0x2000 nor 0x100 runs only if flag 0x200 is set and the low two bits
                            // of the word at 0x8003C8C4 are zero.
                            c.V0 = 0x80090000U;
                            c.V0 = ram.ReadU32(c.V0 + 29692U);
                            if (c.V0 == 0U) {
                                c.V0 = c.A1 & 0x2100U;
                            } else {
                                c.V0 = c.A1 & 0x2100U;
                                if (c.V0 != 0U) {
                                    c.V0 = c.A1 & 0x200U;
                                } else {
                                    c.V0 = c.A1 & 0x200U;
                                    if (c.V0 == 0U) {
                                        goto L_NextEntity;
                                    }
                                    c.V0 = 0x80040000U;
                                    c.V0 = ram.ReadU32(c.V0 - 14140U);
                                    c.V0 = c.V0 & 0x3U;
                                    if (c.V0 != 0U) {
                                        goto L_NextEntity;
                                    }
                                }
                            }
                        }
                        // The handler is read again because V0 was reused. The slot address is
                        // stored at 0x8006C3B8 and passed in A0. After the call returns, the
                        // halfword at +68 and the byte at +72 are cleared.
                        c.V0 = ram.ReadU32(c.S0 - 32U);
                        c.At = 0x80070000U;
                        ram.WriteU32(c.At - 15432U, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x80197284;
                        Dispatcher.Call(c, m, c.V0);
                        ram.WriteU16(c.S0 - 4U, 0);
                        ram.WriteU8(c.S0, 0);
                    }
                L_NextEntity:
                    c.S1 = c.S1 + 188U;
                L_CheckEnd:
                    c.V0 = 0x80080000U;
                    c.V0 = c.V0 - 4136U;
                    c.V0 = c.S1 < c.V0 ? 1U : 0U;
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.S0 = c.S0 + 188U;
                }
                c.S0 = c.S0 + 188U;
            }
            c.RA = ram.ReadU32(c.SP + 32U);
            c.S1 = ram.ReadU32(c.SP + 28U);
            c.S0 = ram.ReadU32(c.SP + 24U);
            c.SP = c.SP + 40U;
            return;
        }

        /// <summary>
        /// Walks the same 192 slots and dispatches the same way as Update_dre_Impl, but without
        /// range checks, delay counters or the global gates. The timer table base is kept in S2,
        /// which is saved in the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_dre(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 32U;
            ram.WriteU32(c.SP + 20U, c.S1);
            c.S1 = 0x80070000U;
            c.S1 = c.S1 + 25304U;
            c.V0 = 0x80080000U;
            c.V0 = c.V0 - 4136U;
            c.V0 = c.S1 < c.V0 ? 1U : 0U;
            ram.WriteU32(c.SP + 28U, c.RA);
            ram.WriteU32(c.SP + 24U, c.S2);
            if (c.V0 == 0U) {
                ram.WriteU32(c.SP + 16U, c.S0);
            } else {
                ram.WriteU32(c.SP + 16U, c.S0);
                c.S2 = 0x80180000U;
                c.S2 = c.S2 + 2428U;
                c.S0 = c.S1 + 72U;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU32(c.S0 - 32U);
                    if (c.V0 != 0U) {
                        c.V0 = ram.ReadU16(c.S0 - 28U);
                        // Once +44 is nonzero, a slot without flag 0x10000 is neither called nor
                        // has its timer stepped.
                        if (c.V0 == 0U) {
                            c.V0 = 0x10000U;
                        } else {
                            c.V0 = 0x10000U;
                            c.V1 = ram.ReadU32(c.S0 - 20U);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0U) {
                                c.V0 = c.V1 & 0xFU;
                                goto L_NextEntity;
                            }
                            c.V0 = c.V1 & 0xFU;
                            if (c.V0 != 0U) {
                                // Steps the same nibble timer as Update_dre_Impl, except that the
                                // table index takes bit 0 from the halfword read at +52.
                                c.V0 = ram.ReadU8(c.S0 + 1U);
                                c.V1 = ram.ReadU16(c.S0 - 20U);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1U;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = ram.ReadU32(c.S0 - 20U);
                                c.V0 = ram.ReadU16(c.V0);
                                c.V1 = c.V1 - 1U;
                                ram.WriteU32(c.S0 - 20U, c.V1);
                                c.V1 = c.V1 & 0xFU;
                                if (c.V1 != 0U) {
                                    ram.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                } else {
                                    ram.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 34U);
                                    ram.WriteU16(c.S0 + 34U, 0);
                                    ram.WriteU16(c.S0 - 50U, (ushort)c.V0);
                                }
                            }
                        }
                        // As in Update_dre_Impl, the slot is published at 0x8006C3B8 before its
                        // handler runs, and +68 and +72 are cleared afterward.
                        c.V0 = ram.ReadU32(c.S0 - 32U);
                        c.At = 0x80070000U;
                        ram.WriteU32(c.At - 15432U, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x80197388;
                        Dispatcher.Call(c, m, c.V0);
                        ram.WriteU16(c.S0 - 4U, 0);
                        ram.WriteU8(c.S0, 0);
                    }
                L_NextEntity:
                    c.S1 = c.S1 + 188U;
                    c.V0 = 0x80080000U;
                    c.V0 = c.V0 - 4136U;
                    c.V0 = c.S1 < c.V0 ? 1U : 0U;
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.S0 = c.S0 + 188U;
                }
                c.S0 = c.S0 + 188U;
            }
            c.RA = ram.ReadU32(c.SP + 28U);
            c.S2 = ram.ReadU32(c.SP + 24U);
            c.S1 = ram.ReadU32(c.SP + 20U);
            c.S0 = ram.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
        }

        /// <summary>
        /// HitDetection_dre_Impl runs only when PreHook.Run with WidescreenPatch.HitDetectionWide
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_dre(CpuContext c, IMemory m) {
            if (PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) { HitDetection_dre_Impl(c, m); }
        }
    }
}
