/*
 * Per-frame update routines for entity records in emulated memory. Each one takes the entity's
 * address in A0 and works through the shared CpuContext registers and the PSMemory view. Each
 * reads the entity's step halfword at offset 44 and its parameter halfword at offset 48. A zero
 * step runs a setup path that calls InitializeEntity_rbo3 with a table address in A0 and then
 * fills entity fields; a nonzero step runs the ongoing behavior. Calls to other routines pass
 * arguments in A0 and A1, set RA first, and read results from V0, and each routine opens a 32-byte
 * stack frame for RA and the S registers it uses and restores them at its normal end.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled {
    public static partial class SoTN_rbo3 {
        /// <summary>
        /// On its first run, copies one 20-byte record from the table at 2149056512+1228 into the
        /// entity. On every call it animates the entity using a pointer taken from that same
        /// record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO3_EntityBackgroundBlock(CpuContext c, IMemory m_iface) {
            PSMemory m = (PSMemory)m_iface;
            // S0, S1 and RA are saved in the new frame so the caller gets its values back at the
            // end; S1 holds the entity address across the calls below.
            c.SP = unchecked(c.SP - 32U);
            m.WriteU32((c.SP + 20U), c.S1);
            c.S1 = c.A0;
            m.WriteU32((c.SP + 24U), c.RA);
            m.WriteU32((c.SP + 16U), c.S0);
            c.V1 = m.ReadU16((c.S1 + 48U));
            c.A0 = m.ReadU16((c.S1 + 44U));
            // Record offset is parameter × 20, built as ((p<<2)+p)<<2; for example, parameter 3
            // gives 12+3=15, then 60 bytes into the table.
            c.V0 = (c.V1 << 2);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (c.V0 << 2);
            c.V1 = 2149056512U;
            c.V1 = unchecked(c.V1 + 1228U);
            // S0 gets the record address on both paths because the animation call after the
            // if/else reads from it.
            if (c.A0 != 0U) {
                c.S0 = unchecked(c.V0 + c.V1);
            }
            else {
                c.S0 = unchecked(c.V0 + c.V1);
                c.A0 = 2149056512U;
                c.A0 = unchecked(c.A0 + 1128U);
                c.RA = 2149126344U;
                // Setup path: InitializeEntity_rbo3 receives the table at 2149056512+1128 in A0.
                // The record's fields are copied only after it returns, so any values it wrote at
                // those entity offsets are replaced.
                InitializeEntity_rbo3(c, m_iface);
                // Halfwords at record offsets 0, 2, 4 and 6 go to entity offsets 84, 36, 90 and
                // 22. Bytes at record offsets 8 and 10 go to entity bytes 25 and 24.
                c.V0 = m.ReadU16(c.S0);
                m.WriteU16((c.S1 + 84U),(ushort)c.V0);
                c.V0 = m.ReadU16((c.S0 + 2U));
                m.WriteU16((c.S1 + 36U),(ushort)c.V0);
                c.V0 = m.ReadU16((c.S0 + 4U));
                m.WriteU16((c.S1 + 90U),(ushort)c.V0);
                c.V0 = m.ReadU16((c.S0 + 6U));
                m.WriteU16((c.S1 + 22U),(ushort)c.V0);
                c.V0 = m.ReadU8((c.S0 + 8U));
                m.WriteU8((c.S1 + 25U),(byte)c.V0);
                c.V0 = m.ReadU8((c.S0 + 10U));
                m.WriteU8((c.S1 + 24U),(byte)c.V0);
                c.V0 = m.ReadU32((c.S0 + 12U));
                // A zero word at record offset 12 leaves entity offset 52 as it was after
                // initialization.
                if (c.V0 != 0U) {
                    m.WriteU32((c.S1 + 52U), c.V0);
                }
            }
            // Runs on both paths: AnimateEntity_rbo3 gets the record's word at offset 16 in A0 and
            // the entity in A1.
            c.A0 = m.ReadU32((c.S0 + 16U));
            c.A1 = c.S1;
            c.RA = 2149126448U;
            AnimateEntity_rbo3(c, m_iface);
            // Restores RA, S1 and S0 from the frame and pops it, in the reverse of the prologue.
            c.RA = m.ReadU32((c.SP + 24U));
            c.S1 = m.ReadU32((c.SP + 20U));
            c.S0 = m.ReadU32((c.SP + 16U));
            c.SP = unchecked(c.SP + 32U);
        }
        /// <summary>
        /// Writes four values into the words at 2147942400+12480 through +12492. They come from a
        /// halfword table row chosen by the entity's parameter and by the result of
        /// GetSideToPlayer_rbo3, subject to per-parameter conditions. Setup records which result
        /// bit to test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO3_EntityLockCamera(CpuContext c, IMemory m_iface) {
            PSMemory m = (PSMemory)m_iface;
            c.SP = unchecked(c.SP - 32U);
            m.WriteU32((c.SP + 16U), c.S0);
            c.S0 = c.A0;
            m.WriteU32((c.SP + 24U), c.RA);
            m.WriteU32((c.SP + 20U), c.S1);
            // S1 keeps the parameter, which serves both as the condition selector and as the table
            // row.
            c.S1 = m.ReadU16((c.S0 + 48U));
            c.V0 = m.ReadU16((c.S0 + 44U));
            if (c.V0 != 0U) {
                // Byte 109 is cleared on every call, on both the update path and the setup path.
                m.WriteU8((c.S0 + 109U),(byte)0);
                c.V1 = c.S1 & 65535U;
                // updateBounds starts true; only the parameter 4–5 and parameter 6 branches can
                // clear it.
                bool updateBounds = true;
                // Parameters below 4 go straight to the table update without any extra condition.
                c.V0 = (uint)(unchecked((int)c.V1) < 4 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = (uint)(unchecked((int)c.V1) < 6 ? 1 : 0);
                }
                else {
                    // Parameters 4 and 5: the update is skipped while the word at 2147942400+12480
                    // is nonzero.
                    c.V0 = (uint)(unchecked((int)c.V1) < 6 ? 1 : 0);
                    if (c.V0 != 0U) {
                        c.V0 = 6U;
                        c.V0 = 2147942400U;
                        c.V0 = m.ReadU32((c.V0 + 12480U));
                        if (c.V0 != 0U) {
                            updateBounds = false;
                        }
                    }
                    else {
                        // Parameter 6 tests the bit with value 16 in the halfword at
                        // 2148073472+29840. When it is set, +12480 is zeroed, +12488 gets 1280 and
                        // the step advances, in place of the table update for this call. When it
                        // is clear, the table update runs, as it also does for parameters above 6.
                        c.V0 = 6U;
                        if (c.V1 == c.V0) {
                            c.V0 = 2148073472U;
                            c.V0 = m.ReadU16((c.V0 + 29840U));
                            c.V0 = (c.V0 & 16U);
                            if (c.V0 == 0U) {
                                c.V0 = 1280U;
                            }
                            else {
                                c.V0 = 1280U;
                                c.At = 2147942400U;
                                m.WriteU32((c.At + 12480U), 0U);
                                c.At = 2147942400U;
                                m.WriteU32((c.At + 12488U), c.V0);
                                c.V0 = m.ReadU16((c.S0 + 44U));
                                c.V0 = unchecked(c.V0 + 1U);
                                m.WriteU16((c.S0 + 44U),(ushort)c.V0);
                                updateBounds = false;
                            }
                        }
                    }
                }
                if (updateBounds) {
                    // Nothing is written while the entity's halfword at offset 68 is zero.
                    c.V0 = m.ReadU16((c.S0 + 68U));
                    if (c.V0 != 0U) {
                        c.RA = 2149126664U;
                        // GetSideToPlayer_rbo3 returns a value in V0. The halfword at offset 124,
                        // stored during setup, decides whether bit 1 or bit 0 of that value is
                        // tested.
                        GetSideToPlayer_rbo3(c, m_iface);
                        c.V1 = m.ReadU16((c.S0 + 124U));
                        if (c.V1 != 0U) {
                            c.V0 = (c.V0 & 2U);
                            // Either way V1 ends up 0 or 4, picking the first or second group of
                            // four halfwords in the parameter's row.
                            c.V1 = (c.V0 << 1);
                        }
                        else {
                            c.V0 = (c.V0 & 1U);
                            c.V1 = (c.V0 << 2);
                        }
                        // Index is parameter×8 plus 0 or 4, doubled to a byte offset into the
                        // halfword table at 2149056512+1312. For example, parameter 2 with the bit
                        // set gives 16+4=20, byte offset 40, so entries 20–23 are read.
                        c.V0 = (c.S1 << 3);
                        c.S1 = unchecked(c.V1 + c.V0);
                        c.V0 = c.S1 & 65535U;
                        c.V0 = (c.V0 << 1);
                        c.V1 = 2149056512U;
                        c.V1 = unchecked(c.V1 + 1312U);
                        c.V0 = unchecked(c.V0 + c.V1);
                        // The four consecutive halfwords are zero-extended into the words at
                        // +12480, +12484, +12488 and +12492, in that order.
                        c.V1 = m.ReadU16(c.V0);
                        c.V0 = unchecked(c.V0 + 2U);
                        c.At = 2147942400U;
                        m.WriteU32((c.At + 12480U), c.V1);
                        c.V1 = m.ReadU16(c.V0);
                        c.V0 = unchecked(c.V0 + 2U);
                        c.At = 2147942400U;
                        m.WriteU32((c.At + 12484U), c.V1);
                        c.V1 = m.ReadU16(c.V0);
                        c.At = 2147942400U;
                        m.WriteU32((c.At + 12488U), c.V1);
                        c.V0 = m.ReadU16((c.V0 + 2U));
                        c.At = 2147942400U;
                        m.WriteU32((c.At + 12492U), c.V0);
                    }
                }
            }
            else {
                // Setup path: clears byte 109 and initializes from the table at 2149056512+1116.
                // It then reads a per-parameter flag byte from 2149056512+1304.
                m.WriteU8((c.S0 + 109U),(byte)0);
                c.A0 = 2149056512U;
                c.A0 = unchecked(c.A0 + 1116U);
                c.RA = 2149126808U;
                InitializeEntity_rbo3(c, m_iface);
                c.V1 = c.S1 & 65535U;
                c.At = 2149056512U;
                c.At = unchecked(c.At + c.V1);
                c.V0 = m.ReadU8((c.At + 1304U));
                // The flag byte is stored at offset 124 for the update path's bit selection. A
                // zero flag puts 16 in byte 70 and the per-parameter byte from +1296 in byte 71; a
                // nonzero flag swaps those two destinations.
                if (c.V0 == 0U) {
                    m.WriteU16((c.S0 + 124U),(ushort)c.V0);
                    c.V0 = 16U;
                    m.WriteU8((c.S0 + 70U),(byte)c.V0);
                    c.At = 2149056512U;
                    c.At = unchecked(c.At + c.V1);
                    c.V0 = m.ReadU8((c.At + 1296U));
                    m.WriteU8((c.S0 + 71U),(byte)c.V0);
                }
                else {
                    m.WriteU16((c.S0 + 124U),(ushort)c.V0);
                    c.At = 2149056512U;
                    c.At = unchecked(c.At + c.V1);
                    c.V1 = m.ReadU8((c.At + 1296U));
                    c.V0 = 16U;
                    m.WriteU8((c.S0 + 71U),(byte)c.V0);
                    m.WriteU8((c.S0 + 70U),(byte)c.V1);
                }
            }
            c.RA = m.ReadU32((c.SP + 24U));
            c.S1 = m.ReadU32((c.SP + 20U));
            c.S0 = m.ReadU32((c.SP + 16U));
            c.SP = unchecked(c.SP + 32U);
        }
        /// <summary>
        /// Animates the entity with a pointer chosen by the top four bits of its parameter. Once
        /// offset 68 is nonzero, it calls through a function pointer, tries to spawn a child
        /// entity, and passes the entity to ReplaceBreakableWithItemDrop_rbo3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakable_rbo3(CpuContext c, IMemory m_iface) {
            PSMemory m = (PSMemory)m_iface;
            c.SP = unchecked(c.SP - 32U);
            m.WriteU32((c.SP + 20U), c.S1);
            c.S1 = c.A0;
            m.WriteU32((c.SP + 28U), c.RA);
            m.WriteU32((c.SP + 24U), c.S2);
            m.WriteU32((c.SP + 16U), c.S0);
            c.V0 = m.ReadU16((c.S1 + 48U));
            c.V1 = m.ReadU16((c.S1 + 44U));
            if (c.V1 != 0U) {
                // The parameter is a zero-extended halfword, so shifting right by 12 leaves its
                // top four bits, 0–15. For example, 12288 gives 3, which reads the word at
                // 2149056512+1440+12.
                c.S0 = (c.V0 >> 12);
                c.S2 = c.S0 & 65535U;
                c.V0 = (c.S2 << 2);
                c.At = 2149056512U;
                c.At = unchecked(c.At + c.V0);
                c.A0 = m.ReadU32((c.At + 1440U));
                c.A1 = c.S1;
                c.RA = 2149126988U;
                AnimateEntity_rbo3(c, m_iface);
                c.V0 = m.ReadU16((c.S1 + 68U));
                // A nonzero offset 68 starts the break sequence; otherwise only the animation runs
                // on this call.
                if (c.V0 != 0U) {
                    c.V0 = 2147745792U;
                    // The call target is the function pointer stored at 2147745792-14372, invoked
                    // through Dispatcher with 1588 in A0.
                    c.V0 = m.ReadU32((c.V0 - 14372U));
                    c.A0 = 1588U;
                    c.RA = 2149127024U;
                    Dispatcher.Call(c, m_iface, c.V0);
                    c.A0 = 2148007936U;
                    c.A0 = unchecked(c.A0 - 10152U);
                    // AllocEntity_rbo3 gets a start address in A0 and an end 6016 bytes further on
                    // in A1. It returns an entity address or zero in V0.
                    c.A1 = unchecked(c.A0 + 6016U);
                    c.RA = 2149127040U;
                    AllocEntity_rbo3(c, m_iface);
                    c.S0 = c.V0;
                    // When allocation returns zero, no child is created, but the drop replacement
                    // below still runs.
                    if (c.S0 == 0U) {
                        c.A0 = 2U;
                    }
                    else {
                        c.A0 = 2U;
                        c.A1 = c.S0;
                        c.RA = 2149127060U;
                        // CreateEntityFromCurrentEntity_rbo3 gets 2 in A0 and the new entity in
                        // A1. The child's parameter at offset 48 is then set from the byte table
                        // at 2149056512+1480, indexed by the same four-bit value.
                        CreateEntityFromCurrentEntity_rbo3(c, m_iface);
                        c.At = 2149056512U;
                        c.At = unchecked(c.At + c.S2);
                        c.V0 = m.ReadU8((c.At + 1480U));
                        m.WriteU16((c.S0 + 48U),(ushort)c.V0);
                    }
                    // ReplaceBreakableWithItemDrop_rbo3 receives the breakable entity itself,
                    // whether or not a child was made.
                    c.A0 = c.S1;
                    c.RA = 2149127088U;
                    ReplaceBreakableWithItemDrop_rbo3(c, m_iface);
                }
            }
            else {
                // The setup path uses the same top-four-bit index for three per-variant tables.
                c.S0 = (c.V0 >> 12);
                c.A0 = 2149056512U;
                c.A0 = unchecked(c.A0 + 1044U);
                c.RA = 2149127112U;
                InitializeEntity_rbo3(c, m_iface);
                // Offset 36 becomes the halfword at 2148073472+29704 minus 20, stored as 16 bits,
                // so a source value below 20 wraps around.
                c.V0 = 2148073472U;
                c.V0 = m.ReadU16((c.V0 + 29704U));
                c.V0 = unchecked(c.V0 - 20U);
                m.WriteU16((c.S1 + 36U),(ushort)c.V0);
                c.V0 = c.S0 & 65535U;
                c.At = 2149056512U;
                c.At = unchecked(c.At + c.V0);
                // Byte tables at +1504 and +1472 feed entity bytes 24 and 71. The halfword table
                // at +1488, indexed by twice the value, feeds offset 84.
                c.V1 = m.ReadU8((c.At + 1504U));
                m.WriteU8((c.S1 + 24U),(byte)c.V1);
                c.At = 2149056512U;
                c.At = unchecked(c.At + c.V0);
                c.V1 = m.ReadU8((c.At + 1472U));
                c.V0 = (c.V0 << 1);
                m.WriteU8((c.S1 + 71U),(byte)c.V1);
                c.At = 2149056512U;
                c.At = unchecked(c.At + c.V0);
                c.V0 = m.ReadU16((c.At + 1488U));
                m.WriteU16((c.S1 + 84U),(ushort)c.V0);
            }
            c.RA = m.ReadU32((c.SP + 28U));
            c.S2 = m.ReadU32((c.SP + 24U));
            c.S1 = m.ReadU32((c.SP + 20U));
            c.S0 = m.ReadU32((c.SP + 16U));
            c.SP = unchecked(c.SP + 32U);
        }
        /// <summary>
        /// Prints three values with FntPrint on every call. On step 1 it waits until offset 6 is
        /// within 32 of the halfword at 2147942400+13278. It then checks the word at
        /// 2148073472+29680 against a per-parameter threshold, adjusts shared words and advances
        /// the step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80191438(CpuContext c, IMemory m_iface) {
            PSMemory m = (PSMemory)m_iface;
            c.SP = unchecked(c.SP - 32U);
            m.WriteU32((c.SP + 16U), c.S0);
            c.S0 = c.A0;
            m.WriteU32((c.SP + 24U), c.RA);
            m.WriteU32((c.SP + 20U), c.S1);
            // Unlike the other routines, the parameter is sign-extended here, so values at or
            // above 32768 become negative and fail the unsigned below-15 check later.
            c.S1 = unchecked((uint)((short)(m.ReadU16((c.S0 + 48U)))));
            // Format strings at 2149122048+3712, +3724 and +3736 are printed with A1 set to the
            // parameter, then the word at 2147942400+12464, then the word at +12472.
            c.A0 = 2149122048U;
            c.A0 = unchecked(c.A0 + 3712U);
            c.A1 = c.S1;
            c.RA = 2149127264U;
            SoTN_main.FntPrint(c, m_iface);
            c.A1 = 2147942400U;
            c.A1 = m.ReadU32((c.A1 + 12464U));
            c.A0 = 2149122048U;
            c.A0 = unchecked(c.A0 + 3724U);
            c.RA = 2149127288U;
            SoTN_main.FntPrint(c, m_iface);
            c.A1 = 2147942400U;
            c.A1 = m.ReadU32((c.A1 + 12472U));
            c.A0 = 2149122048U;
            c.A0 = unchecked(c.A0 + 3736U);
            c.RA = 2149127312U;
            SoTN_main.FntPrint(c, m_iface);
            c.V1 = m.ReadU16((c.S0 + 44U));
            // Step 0 runs setup and step 1 runs the checks; any other step does nothing beyond the
            // prints.
            if (c.V1 != 0U) {
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.V0 = m.ReadU16((c.S0 + 6U));
                    c.V1 = 2147942400U;
                    c.V1 = m.ReadU16((c.V1 + 13278U));
                    // The 16-bit signed difference is made absolute and compared with 32. For
                    // example, 100 and 120 give -20, then 20, which passes.
                    c.V0 = unchecked(c.V0 - c.V1);
                    c.V0 = (c.V0 << 16);
                    c.V0 = unchecked((uint)((int)c.V0 >> 16));
                    if (unchecked((int)c.V0) < 0) {
                        c.V0 = unchecked(0U - c.V0);
                    }
                    c.V0 = (c.V0 << 16);
                    c.V0 = unchecked((uint)((int)c.V0 >> 16));
                    c.V0 = (uint)(unchecked((int)c.V0) < 32 ? 1 : 0);
                    if (c.V0 != 0U) {
                        // The index check is unsigned, so only parameters 0–14 select an entry.
                        // The word at 2149122048+3752+param×4 is an address, which the switch maps
                        // onto its case bodies.
                        c.V0 = (uint)(c.S1 < 15U ? 1 : 0);
                        if (c.V0 != 0U) {
                            c.V0 = (c.S1 << 2);
                            c.At = 2149122048U;
                            c.At = unchecked(c.At + c.V0);
                            c.V0 = m.ReadU32((c.At + 3752U));
                            uint target = c.V0;
                            bool advanceLeft = false;
                            bool nextStep = false;
                            // Each case compares the signed word at 2148073472+29680 with a
                            // threshold. The 384 and 256 cases act when it is below, bumping the
                            // counter at +12464. The 128 cases act when below 128 and write only
                            // +12480. The 640, 768 and 1152 cases act when above, writing the
                            // threshold to +12488, and the three-entry 640 group and the 768 case
                            // also decrement the counter at +12472.
                            switch (target) {
                                case 2149127480U:
                                case 2149127900U:
                                    c.V0 = 2148073472U;
                                    c.V0 = m.ReadU32((c.V0 + 29680U));
                                    // A value below 384 means 383 or less; for example, 300 loads
                                    // the counter from +12464 for the shared update after the
                                    // switch.
                                    c.V0 = (uint)(unchecked((int)c.V0) < 384 ? 1 : 0);
                                    if (c.V0 == 0U) {
                                        c.V1 = 384U;
                                    }
                                    else {
                                        c.V1 = 384U;
                                        c.V0 = 2147942400U;
                                        c.V0 = m.ReadU32((c.V0 + 12464U));
                                        advanceLeft = true;
                                    }
                                    break;
                                case 2149127520U:
                                case 2149127840U:
                                case 2149127940U:
                                    c.V0 = 2148073472U;
                                    c.V0 = m.ReadU32((c.V0 + 29680U));
                                    // A value below 641 covers 640 and under, so only values above
                                    // 640 act. For example, 700 stores 640 at +12488 and lowers
                                    // the counter at +12472 by one.
                                    c.V0 = (uint)(unchecked((int)c.V0) < 641 ? 1 : 0);
                                    if (c.V0 != 0U) {
                                        c.V1 = 640U;
                                    }
                                    else {
                                        c.V1 = 640U;
                                        c.V0 = 2147942400U;
                                        c.V0 = m.ReadU32((c.V0 + 12472U));
                                        c.At = 2147942400U;
                                        m.WriteU32((c.At + 12488U), c.V1);
                                        c.V0 = unchecked(c.V0 - 1U);
                                        c.At = 2147942400U;
                                        m.WriteU32((c.At + 12472U), c.V0);
                                        nextStep = true;
                                    }
                                    break;
                                case 2149127580U:
                                    c.V0 = 2148073472U;
                                    c.V0 = m.ReadU32((c.V0 + 29680U));
                                    c.V0 = (uint)(unchecked((int)c.V0) < 769 ? 1 : 0);
                                    if (c.V0 != 0U) {
                                        c.V1 = 768U;
                                    }
                                    else {
                                        c.V1 = 768U;
                                        c.V0 = 2147942400U;
                                        c.V0 = m.ReadU32((c.V0 + 12472U));
                                        c.At = 2147942400U;
                                        m.WriteU32((c.At + 12488U), c.V1);
                                        c.V0 = unchecked(c.V0 - 1U);
                                        c.At = 2147942400U;
                                        m.WriteU32((c.At + 12472U), c.V0);
                                        nextStep = true;
                                    }
                                    break;
                                case 2149127640U:
                                    c.V0 = 2148073472U;
                                    c.V0 = m.ReadU32((c.V0 + 29680U));
                                    c.V0 = (uint)(unchecked((int)c.V0) < 1153 ? 1 : 0);
                                    if (c.V0 != 0U) {
                                        c.V0 = 1152U;
                                    }
                                    else {
                                        c.V0 = 1152U;
                                        c.At = 2147942400U;
                                        m.WriteU32((c.At + 12488U), c.V0);
                                        nextStep = true;
                                    }
                                    break;
                                case 2149127680U:
                                case 2149127720U:
                                case 2149127800U:
                                    c.V0 = 2148073472U;
                                    c.V0 = m.ReadU32((c.V0 + 29680U));
                                    c.V0 = (uint)(unchecked((int)c.V0) < 128 ? 1 : 0);
                                    if (c.V0 == 0U) {
                                        c.V0 = 128U;
                                    }
                                    else {
                                        c.V0 = 128U;
                                        c.At = 2147942400U;
                                        m.WriteU32((c.At + 12480U), c.V0);
                                        nextStep = true;
                                    }
                                    break;
                                case 2149127760U:
                                    c.V0 = 2148073472U;
                                    c.V0 = m.ReadU32((c.V0 + 29680U));
                                    c.V0 = (uint)(unchecked((int)c.V0) < 641 ? 1 : 0);
                                    if (c.V0 != 0U) {
                                        c.V0 = 640U;
                                    }
                                    else {
                                        c.V0 = 640U;
                                        c.At = 2147942400U;
                                        m.WriteU32((c.At + 12488U), c.V0);
                                        nextStep = true;
                                    }
                                    break;
                                case 2149128000U:
                                    c.V0 = 2148073472U;
                                    c.V0 = m.ReadU32((c.V0 + 29680U));
                                    c.V0 = (uint)(unchecked((int)c.V0) < 256 ? 1 : 0);
                                    if (c.V0 == 0U) {
                                        c.V1 = 256U;
                                    }
                                    else {
                                        c.V1 = 256U;
                                        c.V0 = 2147942400U;
                                        c.V0 = m.ReadU32((c.V0 + 12464U));
                                        advanceLeft = true;
                                    }
                                    break;
                                default:
                                    // An address matching no case is passed to Dispatcher.Call,
                                    // and the routine returns straight away without running the
                                    // code after the switch.
                                    Dispatcher.Call(c, m_iface, c.V0);
                                    return;
                            }
                            // Shared tail for the 384 and 256 cases: V1 holds the threshold and V0
                            // the counter read in the case. The threshold goes to +12480 and the
                            // counter is stored back one higher.
                            if (advanceLeft) {
                                c.At = 2147942400U;
                                m.WriteU32((c.At + 12480U), c.V1);
                                c.V0 = unchecked(c.V0 + 1U);
                                c.At = 2147942400U;
                                m.WriteU32((c.At + 12464U), c.V0);
                                nextStep = true;
                            }
                            // Every case that acted advances the step to 2, after which the step-1
                            // checks no longer run.
                            if (nextStep) {
                                c.V0 = m.ReadU16((c.S0 + 44U));
                                c.V0 = unchecked(c.V0 + 1U);
                                m.WriteU16((c.S0 + 44U),(ushort)c.V0);
                            }
                        }
                        else {
                            // Parameters outside 0–14 leave memory untouched on this call.
                            c.V0 = (c.S1 << 2);
                        }
                    }
                    else {
                        c.V0 = (uint)(c.S1 < 15U ? 1 : 0);
                    }
                }
            }
            else {
                // Setup reuses the table at 2149056512+1128, the same one
                // RBO3_EntityBackgroundBlock passes. It then sets offsets 84, 86 and 36 to 2, 1
                // and 176.
                c.V0 = 1U;
                c.A0 = 2149056512U;
                c.A0 = unchecked(c.A0 + 1128U);
                c.RA = 2149127360U;
                InitializeEntity_rbo3(c, m_iface);
                c.V0 = 2U;
                m.WriteU16((c.S0 + 84U),(ushort)c.V0);
                c.V0 = 1U;
                m.WriteU16((c.S0 + 86U),(ushort)c.V0);
                c.V0 = 176U;
                m.WriteU16((c.S0 + 36U),(ushort)c.V0);
            }
            // The normal exit restores RA, S1 and S0 and pops the 32-byte frame.
            c.RA = m.ReadU32((c.SP + 24U));
            c.S1 = m.ReadU32((c.SP + 20U));
            c.S0 = m.ReadU32((c.SP + 16U));
            c.SP = unchecked(c.SP + 32U);
        }
    }
}
