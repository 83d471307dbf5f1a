/*
 * Runs two step-driven state machines for entities, working on CPU-style registers in CpuContext
 * and on memory through PSMemory. Each method reads a step halfword at entity+44 and uses it to
 * fetch a code address from a jump table. It then runs the matching block below, or hands an
 * unlisted address to Dispatcher.Call. EntityUnkId23's early steps set up the entity and write an
 * output word, chosen either from global bits or from the signed gap between two halfwords. Its
 * later steps share the fade blocks with EntityFadeToWhite1. Those blocks take a slot from a
 * routine reached by pointer, fill a 52-byte record, ramp twelve of its bytes up by 4 and then
 * down by 2, and destroy the entity once a flag bit is set. A countdown at entity+126 ends both
 * methods.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;


public static partial class SoTN_dre
{
    /// <summary>
    /// EntityUnkId23 runs one step for the entity whose address arrives in A0. The step halfword at
    /// entity+44 picks a target from a six-entry word table at 0x80190000+6392, and the switch runs
    /// the block for that target. Steps of 6 or more skip the switch and only unwind the frame.
    /// fadeTail marks the blocks shared with EntityFadeToWhite1, which end through the countdown
    /// and the 32-byte epilogue instead of the short one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId23(CpuContext c, IMemory m)
    {
        var root = (PSMemory)m;
        bool fadeTail = false;

        // Opens a 24-byte frame; only RA is spilled into it, at SP+16, and the short epilogue
        // reads it back from that same slot.
        c.SP -= 24U;
        // A1 keeps the entity address for the non-fade blocks, because A0 is reused both as a call
        // argument and as the pointer to the shared output word.
        c.A1 = c.A0;
        // A2 and A3 (A2+15040) are two fixed addresses. Several blocks compare their halfwords at
        // offset 2, and A3's halfword at offset 20 steers one branch.
        c.A2 = 0x80070000U + 13272U;

        root.WriteU32((uint)(c.SP + 16U), c.RA);

        c.V1 = root.ReadU16((uint)(c.A1 + 44U));
        // The bound check keeps the table index at 0..5. Each entry is 4 bytes, so step 3 reads
        // the word at 0x80190000+6392+12.
        c.V0 = ((c.V1 < 6U) ? 1u : 0u);
        if (c.V0 == 0U)
        {
            c.A3 = c.A2 + 15040U;
        }
        else
        {
            c.A3 = c.A2 + 15040U;
            c.V0 = c.V1 << 2;
            c.At = 0x80190000U;
            c.At += c.V0;
            c.V0 = root.ReadU32((uint)(c.At + 6392U));

            // The table holds code addresses, so each case label is the start address of a block.
            // A table value not listed here falls to the default arm.
            uint jt = c.V0;
            switch (jt)
            {
                // Setup block: initialises the entity from the descriptor at 0x80180000+1148, with
                // RA set to the return address the call expects. It then primes the globals that
                // later blocks read. This block does not write the step halfword itself.
                case 0x801966BCU:
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 1148U;
                    c.RA = 0x801966CCU;
                    InitializeEntity_dre(c, m);
                    c.V0 = 1U;
                    c.V1 = 0x80070000U;
                    // V1 is the bit word at 0x80070000+12076; its low bits pick the value written
                    // to the shared output word at 0x80070000+12020.
                    c.V1 = root.ReadU32((uint)(c.V1 + 12076U));
                    c.A0 = 0x80070000U;
                    c.A0 = c.A0 + 12020U;
                    c.At = 0x80040000U;
                    // Clears the word at 0x80040000-14152 and sets the word at 0x80090000+29696 to
                    // 1. Block 0x8019692C later does the reverse, setting the first and clearing
                    // the second.
                    root.WriteU32((uint)(c.At - 14152U), 0U);
                    c.At = 0x80090000U;
                    root.WriteU32((uint)(c.At + 29696U), c.V0);
                    // Priority order: bit 0 wins with 8, else bit 1 gives 4, else bit 2 gives 2,
                    // else the output stays 0. For V1 = 6, bit 0 is clear and bit 1 is set, so 4
                    // is written.
                    c.V0 = c.V1 & 1U;
                    if (c.V0 != 0U)
                    {
                        // The output is cleared before the chosen value is stored, so with no bit
                        // set it reads 0.
                        root.WriteU32(c.A0, 0U);
                        c.V0 = 8U;
                        root.WriteU32(c.A0, c.V0);
                    }
                    else
                    {
                        root.WriteU32(c.A0, 0U);
                        c.V0 = c.V1 & 2U;
                        if (c.V0 != 0U)
                        {
                            c.V0 = 4U;
                            root.WriteU32(c.A0, c.V0);
                        }
                        else
                        {
                            c.V0 = 4U;
                            // Interrupts.Poll runs at this point of the slow path. The bit 2 test
                            // that follows uses V1 as it was loaded before the poll.
                            Interrupts.Poll(c, m);
                            c.V0 = c.V1 & 4U;
                            if (c.V0 == 0U)
                            {
                                c.V0 = 2U;
                            }
                            else
                            {
                                c.V0 = 2U;
                                root.WriteU32(c.A0, c.V0);
                            }
                        }
                    }
                    // Every path of this block ends by setting the word at 0x80070000+12028 to 1,
                    // as each non-fade block listed below also does.
                    c.V0 = 1U;
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12028U), c.V0);
                    break;

                // Decision block. When none of the low three bits of the word at 0x80070000+12076
                // is set, it may advance the step by 1, 2 or 3 based on the gap between the
                // halfwords at A2+2 and A3+2. Otherwise it only picks an output value from those
                // bits, gated by bit 0 of the word at 0x80040000-13928.
                case 0x8019671CU:
                    c.V1 = 0x80070000U;
                    c.V1 = root.ReadU32((uint)(c.V1 + 12076U));
                    c.A0 = 0x80070000U;
                    c.A0 = c.A0 + 12020U;
                    c.V0 = c.V1 & 7U;
                    if (c.V0 == 0U)
                    {
                        root.WriteU32(c.A0, 0U);
                        c.V0 = 0x80070000U;
                        c.V0 = root.ReadU32((uint)(c.V0 + 12064U));
                        c.V0 = c.V0 & 1U;
                        // Two gates must pass to reach the comparison: bit 0 of the word at
                        // 0x80070000+12064, and bit 1 of the flag word at 0x801A0000+16260.
                        // Failing either leaves the output at 0 and the step unchanged.
                        if (c.V0 == 0U)
                        {
                            c.V0 = 1U;
                        }
                        else
                        {
                            c.V0 = 1U;
                            c.V0 = 0x801A0000U;
                            c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                            c.V0 = c.V0 & 2U;
                            if (c.V0 == 0U)
                            {
                                c.V0 = 1U;
                            }
                            else
                            {
                                c.V0 = 1U;
                                c.V0 = root.ReadU16((uint)(c.A2 + 2U));
                                c.V1 = root.ReadU16((uint)(c.A3 + 2U));
                                // The difference is shifted left and then arithmetically right by
                                // 16 to sign-extend it from 16 bits. So 100 - 200 becomes -100
                                // rather than a large unsigned value.
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                // With a gap of -100 this test holds: the output becomes 0x2000,
                                // the byte at 0x80180000+5824 becomes 0, and the step grows by 3.
                                c.V0 = (((int)c.V1 < -80) ? 1u : 0u);
                                if (c.V0 != 0U)
                                {
                                    c.V0 = 0x2000U;
                                    root.WriteU32(c.A0, c.V0);
                                    c.V0 = root.ReadU16((uint)(c.A1 + 44U));
                                    c.At = 0x80180000U;
                                    root.WriteU8((uint)(c.At + 5824U), (byte)0);
                                    c.V0 = c.V0 + 3U;
                                }
                                else
                                {
                                    c.V0 = 0x2000U;
                                    // A gap of 81 or more writes 0x8000, sets that byte to 1 and
                                    // also adds 3. Only a gap of -80..80 reaches the test of A3's
                                    // halfword at offset 20.
                                    c.V0 = (((int)c.V1 < 81) ? 1u : 0u);
                                    if (c.V0 == 0U)
                                    {
                                        c.V0 = 0x8000U;
                                        root.WriteU32(c.A0, c.V0);
                                        c.V0 = root.ReadU16((uint)(c.A1 + 44U));
                                        c.V1 = 1U;
                                        c.At = 0x80180000U;
                                        root.WriteU8((uint)(c.At + 5824U), (byte)c.V1);
                                        c.V0 = c.V0 + 3U;
                                    }
                                    else
                                    {
                                        c.V0 = 0x8000U;
                                        c.V0 = root.ReadU16((uint)(c.A3 + 20U));
                                        // Inside the -80..80 band, a nonzero halfword at A3+20
                                        // gives output 0x2000 and step+1; a zero halfword gives
                                        // 0x8000 and step+2.
                                        if (c.V0 != 0U)
                                        {
                                            c.V0 = 0x8000U;
                                            c.V0 = 0x2000U;
                                            root.WriteU32(c.A0, c.V0);
                                            c.V0 = root.ReadU16((uint)(c.A1 + 44U));
                                            c.V0 = c.V0 + 1U;
                                        }
                                        else
                                        {
                                            c.V0 = 0x8000U;
                                            root.WriteU32(c.A0, c.V0);
                                            c.V0 = root.ReadU16((uint)(c.A1 + 44U));
                                            c.V0 = c.V0 + 2U;
                                        }
                                    }
                                }
                                // One store commits whichever increment was chosen. The ushort
                                // cast makes the step wrap at 65536.
                                root.WriteU16((uint)(c.A1 + 44U), (ushort)c.V0);
                            }
                        }
                    }
                    else
                    {
                        // Here at least one of bits 0..2 was set. The output is cleared and stays
                        // 0 unless bit 0 of the word at 0x80040000-13928 is set.
                        root.WriteU32(c.A0, 0U);
                        c.V0 = 0x80040000U;
                        c.V0 = root.ReadU32((uint)(c.V0 - 13928U));
                        c.V0 = c.V0 & 1U;
                        if (c.V0 == 0U)
                        {
                            c.V0 = c.V1 & 1U;
                        }
                        else
                        {
                            // Same priority as the setup block: bit 0 gives 8, bit 1 gives 4, bit
                            // 2 gives 2, each after the clear above.
                            c.V0 = c.V1 & 1U;
                            if (c.V0 == 0U)
                            {
                                c.V0 = c.V1 & 2U;
                                if (c.V0 == 0U)
                                {
                                    c.V0 = 4U;
                                    Interrupts.Poll(c, m);
                                    c.V0 = c.V1 & 4U;
                                    if (c.V0 == 0U)
                                    {
                                        c.V0 = 2U;
                                    }
                                    else
                                    {
                                        c.V0 = 2U;
                                        root.WriteU32(c.A0, c.V0);
                                    }
                                }
                                else
                                {
                                    c.V0 = 4U;
                                    root.WriteU32(c.A0, c.V0);
                                }
                            }
                            else
                            {
                                // The bit 1 test result is overwritten at once: with bit 0 set, 8
                                // is stored whatever bit 1 holds.
                                c.V0 = c.V1 & 2U;
                                c.V0 = 8U;
                                root.WriteU32(c.A0, c.V0);
                            }
                        }
                    }
                    c.V0 = 1U;
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12028U), c.V0);
                    break;

                // Stores 0x2000 first. A signed gap of 65 or more swaps it for 0x8000, sets the
                // byte at 0x80180000+5824 to 1 and advances the step by 2. With 170 - 100 = 70 the
                // step advances; with a gap of 60 it stays.
                case 0x8019683CU:
                    c.T0 = 0x80070000U;
                    c.T0 = c.T0 + 12020U;
                    c.V0 = root.ReadU16((uint)(c.A2 + 2U));
                    c.A0 = root.ReadU16((uint)(c.A3 + 2U));
                    c.V1 = 0x2000U;
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (((int)c.V0 < 65) ? 1u : 0u);
                    root.WriteU32(c.T0, c.V1);
                    if (c.V0 == 0U)
                    {
                        c.V0 = 0x8000U;
                        root.WriteU32(c.T0, c.V0);
                        c.V0 = root.ReadU16((uint)(c.A1 + 44U));
                        c.V1 = 1U;
                        c.At = 0x80180000U;
                        root.WriteU8((uint)(c.At + 5824U), (byte)c.V1);
                        c.V0 = c.V0 + 2U;
                        root.WriteU16((uint)(c.A1 + 44U), (ushort)c.V0);
                    }
                    c.V0 = 1U;
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12028U), c.V0);
                    break;

                // Mirror of the previous block: stores 0x8000 first. A gap below -64 switches it
                // to 0x2000, clears the byte at 0x80180000+5824 and advances the step by 1; a gap
                // of exactly -64 does not.
                case 0x80196888U:
                    c.T0 = 0x80070000U;
                    c.T0 = c.T0 + 12020U;
                    c.V0 = root.ReadU16((uint)(c.A2 + 2U));
                    c.A0 = root.ReadU16((uint)(c.A3 + 2U));
                    c.V1 = 0x8000U;
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (((int)c.V0 < -64) ? 1u : 0u);
                    root.WriteU32(c.T0, c.V1);
                    if (c.V0 != 0U)
                    {
                        c.V0 = 0x2000U;
                        root.WriteU32(c.T0, c.V0);
                        c.V0 = root.ReadU16((uint)(c.A1 + 44U));
                        c.At = 0x80180000U;
                        root.WriteU8((uint)(c.At + 5824U), (byte)0);
                        c.V0 = c.V0 + 1U;
                        root.WriteU16((uint)(c.A1 + 44U), (ushort)c.V0);
                    }
                    c.V0 = 1U;
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12028U), c.V0);
                    break;

                // Each call clears the output and sets bit 0 of the flag word at 0x801A0000+16260.
                // It advances one step only when bit 5 (32) is set in the value it just stored.
                case 0x801968E4U:
                    c.V0 = 0x801A0000U;
                    c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                    c.V1 = 1U;
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12020U), 0U);
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12028U), c.V1);
                    c.V0 = c.V0 | 1U;
                    c.At = 0x801A0000U;
                    root.WriteU32((uint)(c.At + 16260U), c.V0);
                    c.V0 = c.V0 & 32U;
                    if (c.V0 != 0U)
                    {
                        c.V0 = root.ReadU16((uint)(c.A1 + 44U));
                        c.V0 = c.V0 + 1U;
                        root.WriteU16((uint)(c.A1 + 44U), (ushort)c.V0);
                    }
                    break;

                // Sets the word at 0x80040000-14152 to 1 and clears the word at 0x80090000+29696
                // if it is nonzero. It adds 256 to the halfword at A2+6 and leaves the step
                // unchanged, so it repeats on each call while the step stays.
                case 0x8019692CU:
                    c.V1 = 0x80090000U;
                    c.V1 = c.V1 + 29696U;
                    c.V0 = root.ReadU32(c.V1);
                    c.A0 = 1U;
                    c.At = 0x80040000U;
                    root.WriteU32((uint)(c.At - 14152U), c.A0);
                    if (c.V0 != 0U)
                    {
                        root.WriteU32(c.V1, 0U);
                    }
                    c.V0 = root.ReadU16((uint)(c.A2 + 6U));
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12020U), 0U);
                    c.At = 0x80070000U;
                    root.WriteU32((uint)(c.At + 12028U), c.A0);
                    // Adding 256 to a halfword wraps: 0xFF00 + 256 stores 0.
                    c.V0 = c.V0 + 256U;
                    root.WriteU16((uint)(c.A2 + 6U), (ushort)c.V0);
                    break;

                // First fade block: asks the routine whose pointer is at 0x80040000-14408 for a
                // slot, passing A0 = 3 and A1 = 1. A sign-extended result of -1 means no slot; the
                // block then leaves without advancing, so it runs again on the next call.
                case 0x801969BCU:
                    fadeTail = true;
                    // spawn the fade overlay
                    c.A0 = 3U;
                    c.V0 = 0x80040000U;
                    c.V0 = root.ReadU32((uint)(c.V0 - 14408U));
                    c.A1 = 1U;
                    c.RA = 0x801969D4U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    // The result is sign-extended from 16 bits, so a low half of 0xFFFF compares
                    // equal to -1 whatever the upper bits hold.
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFU;
                    if (c.S0 == c.V0) { break; }
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 1148U;
                    c.RA = 0x801969F8U;
                    InitializeEntity_dre(c, m);
                    // The shift-and-add computes S0 * 52: (S0*2 + S0)*4 = 12*S0, plus S0 gives
                    // 13*S0, times 4 gives 52*S0. Slot 2 lands at 0x80080000+28652+104.
                    c.V0 = c.S0 << 1;
                    c.V0 += c.S0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.S0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 28652U;
                    c.A0 = c.V0 + c.V1;
                    // The entity addressed by S1 stores the slot index at +100, clears +84 and ORs
                    // 0x00800000 into its word at +52. The later fade blocks rebuild the record
                    // address from +100.
                    c.V0 = root.ReadU32((uint)(c.S1 + 52U));
                    c.V1 = 0x00800000U;
                    root.WriteU16((uint)(c.S1 + 84U), (ushort)0);
                    root.WriteU32((uint)(c.S1 + 100U), c.S0);
                    c.V0 = c.V0 | c.V1;
                    root.WriteU32((uint)(c.S1 + 52U), c.V0);
                    // Fills the record's halfwords: 0x100 at +20 and +44, 0xE0 at +34 and +46,
                    // 0xC0 at +38, 0 at +8, +10, +22 and +32, and 8 at +50.
                    c.V0 = 0x00000100U;
                    root.WriteU16((uint)(c.A0 + 44U), (ushort)c.V0);
                    root.WriteU16((uint)(c.A0 + 20U), (ushort)c.V0);
                    c.V0 = 0x000000E0U;
                    root.WriteU16((uint)(c.A0 + 46U), (ushort)c.V0);
                    root.WriteU16((uint)(c.A0 + 34U), (ushort)c.V0);
                    c.V0 = 0x000000C0U;
                    root.WriteU16((uint)(c.A0 + 38U), (ushort)c.V0);
                    c.V0 = 0x00000008U;
                    root.WriteU16((uint)(c.A0 + 32U), (ushort)0);
                    root.WriteU16((uint)(c.A0 + 8U), (ushort)0);
                    root.WriteU16((uint)(c.A0 + 22U), (ushort)0);
                    root.WriteU16((uint)(c.A0 + 10U), (ushort)0);
                    // The twelve bytes cleared here, at offsets 4-6, 16-18, 28-30 and 40-42, form
                    // four groups of three spaced 12 apart. The two ramp blocks rewrite all of
                    // them together.
                    root.WriteU8((uint)(c.A0 + 42U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 30U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 18U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 6U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 41U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 29U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 17U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 5U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 40U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 28U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 16U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 4U), (byte)0);
                    root.WriteU16((uint)(c.A0 + 50U), (ushort)c.V0);
                    break;

                // Waits for bit 4 (16) of the flag word at 0x801A0000+16260. Once it is set, the
                // block writes 0x35 to the record's halfword at +50 (28702 is 28652 + 50), calls
                // the routine at 0x80040000-14372 with 0x65A and advances the step.
                case 0x80196A9CU:
                    fadeTail = true;
                    c.V0 = 0x801A0000U;
                    c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                    c.V0 = c.V0 & 16U;
                    if (c.V0 == 0U) { break; }
                    c.V1 = root.ReadU32((uint)(c.S1 + 100U));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x00000035U;
                    c.At = 0x80080000U;
                    c.At = c.At + c.V0;
                    root.WriteU16((uint)(c.At + 28702U), (ushort)c.V1);
                    c.V0 = 0x80040000U;
                    c.V0 = root.ReadU32((uint)(c.V0 - 14372U));
                    c.A0 = 0x0000065AU;
                    c.RA = 0x80196AF4U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = root.ReadU16((uint)(c.S1 + 44U));
                    c.V0 = c.V0 + 1U;
                    root.WriteU16((uint)(c.S1 + 44U), (ushort)c.V0);
                    break;

                // Rising ramp: the byte at +42 plus 4 is stored into all twelve bytes. The value
                // is read back through +4 as a byte, so the comparison sees it after truncation to
                // 8 bits.
                case 0x80196AFCU:
                    fadeTail = true;
                    c.V1 = root.ReadU32((uint)(c.S1 + 100U));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 28652U;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = root.ReadU8((uint)(c.A0 + 42U));
                    c.V0 = c.V0 + 4U;
                    root.WriteU8((uint)(c.A0 + 4U), (byte)c.V0);
                    c.V1 = root.ReadU8((uint)(c.A0 + 4U));
                    root.WriteU8((uint)(c.A0 + 42U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 30U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 18U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 6U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 41U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 29U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 17U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 5U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 40U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 28U), (byte)c.V0);
                    // Advances once the stored byte reaches 241 or more. From 0 the bytes pass 4,
                    // 8, ..., 240 and stop at 244, on the 61st call.
                    c.V1 = ((c.V1 < 241U) ? 1u : 0u);
                    root.WriteU8((uint)(c.A0 + 16U), (byte)c.V0);
                    if (c.V1 != 0U) { break; }
                    // On leaving the ramp it arms the countdown: +124 = 1, +126 = 0x200 and +128 =
                    // 0. It also sets bit 5 of the flag word and calls the routine at
                    // 0x80040000-14372 with 0x637. The tail decrements +126 in this same call,
                    // leaving 0x1FF.
                    c.V0 = 0x00000001U;
                    root.WriteU16((uint)(c.S1 + 124U), (ushort)c.V0);
                    c.V0 = 0x00000200U;
                    root.WriteU16((uint)(c.S1 + 126U), (ushort)c.V0);
                    c.V0 = 0x801A0000U;
                    c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                    root.WriteU16((uint)(c.S1 + 128U), (ushort)0);
                    c.V1 = 0x80040000U;
                    c.V1 = root.ReadU32((uint)(c.V1 - 14372U));
                    c.V0 = c.V0 | 0x00000020U;
                    c.At = 0x801A0000U;
                    root.WriteU32((uint)(c.At + 16260U), c.V0);
                    c.A0 = 0x00000637U;
                    c.RA = 0x80196BA4U;
                    Dispatcher.Call(c, m, c.V1);
                    c.V0 = root.ReadU16((uint)(c.S1 + 44U));
                    c.V0 = c.V0 + 1U;
                    root.WriteU16((uint)(c.S1 + 44U), (ushort)c.V0);
                    break;

                // Falling ramp: subtracts 2 from the shared byte value each call. Starting at 244
                // it runs 242, 240, ..., 2. At 2 the readback is below 4, so +50 is set back to 8
                // and the step advances, after 121 calls.
                case 0x80196BACU:
                    fadeTail = true;
                    c.V1 = root.ReadU32((uint)(c.S1 + 100U));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 28652U;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = root.ReadU8((uint)(c.A0 + 42U));
                    c.V0 = c.V0 - 0x00000002U;
                    root.WriteU8((uint)(c.A0 + 4U), (byte)c.V0);
                    c.V1 = root.ReadU8((uint)(c.A0 + 4U));
                    root.WriteU8((uint)(c.A0 + 42U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 30U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 18U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 6U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 41U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 29U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 17U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 5U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 40U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 28U), (byte)c.V0);
                    // The test uses the truncated byte: a value of 1 minus 2 is stored as 255,
                    // which is not below 4.
                    c.V1 = ((c.V1 < 4U) ? 1u : 0u);
                    root.WriteU8((uint)(c.A0 + 16U), (byte)c.V0);
                    if (c.V1 == 0U) { break; }
                    c.V0 = 0x00000008U;
                    root.WriteU16((uint)(c.A0 + 50U), (ushort)c.V0);
                    c.V0 = root.ReadU16((uint)(c.S1 + 44U));
                    c.V0 = c.V0 + 1U;
                    root.WriteU16((uint)(c.S1 + 44U), (ushort)c.V0);
                    break;

                // Final fade block: waits for bit 9 (0x200) of the flag word. It then stops the
                // countdown by clearing +124, calls the routine at 0x80040000-14372 with 0xA1, and
                // passes S1 to DestroyEntity_dre.
                case 0x80196C38U:
                    fadeTail = true;
                    c.V0 = 0x801A0000U;
                    c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                    c.V0 = c.V0 & 0x00000200U;
                    if (c.V0 != 0U)
                    {
                        root.WriteU16((uint)(c.S1 + 124U), (ushort)0);
                        c.V0 = 0x80040000U;
                        c.V0 = root.ReadU32((uint)(c.V0 - 14372U));
                        c.A0 = 0x000000A1U;
                        c.RA = 0x80196C68U;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x80196C70U;
                        DestroyEntity_dre(c, m);
                    }
                    break;

                // A table target with no block here is handed to Dispatcher.Call, and the method
                // returns at once, skipping both epilogues.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Non-fade blocks and steps of 6 or more unwind the 24-byte frame, taking RA back from
        // SP+16.
        if (!fadeTail)
        {
            c.RA = root.ReadU32((uint)(c.SP + 16U));
            c.SP = c.SP + 24U;
            return;
        }

        // Countdown run after every fade block. While +124 is nonzero, +126 drops by one each
        // call, and reaching exactly 0 calls the routine at 0x80040000-14372 with 0x637 again. The
        // next call turns 0 into 0xFFFF, so the next trigger comes 65536 calls later.
        c.V0 = root.ReadU16((uint)(c.S1 + 124U));
        if (c.V0 != 0U)
        {
            c.V0 = root.ReadU16((uint)(c.S1 + 126U));
            c.V0 = c.V0 - 0x00000001U;
            root.WriteU16((uint)(c.S1 + 126U), (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFU;
            if (c.V0 == 0U)
            {
                c.V0 = 0x80040000U;
                c.V0 = root.ReadU32((uint)(c.V0 - 14372U));
                c.A0 = 0x00000637U;
                c.RA = 0x80196CB0U;
                Dispatcher.Call(c, m, c.V0);
            }
        }

        // Fade blocks unwind the 32-byte layout, reading RA, S1 and S0 from SP+24, SP+20 and
        // SP+16.
        c.RA = root.ReadU32((uint)(c.SP + 24U));
        c.S1 = root.ReadU32((uint)(c.SP + 20U));
        c.S0 = root.ReadU32((uint)(c.SP + 16U));
        c.SP = c.SP + 32U;
    }
    

    /// <summary>
    /// EntityFadeToWhite1 runs only the fade sequence for the entity in A0. Its step at +44 indexes
    /// a five-entry table at 0x80190000+6416, which starts 24 bytes (six entries) past the table of
    /// EntityUnkId23. Its case targets are the same five fade blocks. Steps of 5 or more go
    /// straight to the countdown, which runs on every call that avoids the default arm.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityFadeToWhite1(CpuContext c, IMemory m)
    {
        var root = (PSMemory)m;

        // Opens a 32-byte frame and spills S1, RA and S0. S1 holds the entity for the whole call
        // and S0 receives the slot index in the first block; the closing restores read these same
        // slots.
        c.SP = c.SP - 32U;
        root.WriteU32((uint)(c.SP + 20U), c.S1);
        c.S1 = c.A0;
        root.WriteU32((uint)(c.SP + 24U), c.RA);
        root.WriteU32((uint)(c.SP + 16U), c.S0);

        c.V1 = root.ReadU16((uint)(c.S1 + 44U));
        // Bound check for index 0..4; step 2 reads the word at 0x80190000+6416+8.
        c.V0 = ((c.V1 < 5U) ? 1u : 0u);
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000U;
            c.At += c.V0;
            c.V0 = root.ReadU32((uint)(c.At + 6416U));

            uint jt = c.V0;
            switch (jt)
            {
                // Requests a slot as the first fade block of EntityUnkId23 does. A -1 result
                // leaves the step unchanged, so the request is retried on the next call.
                case 0x801969BCU:
                    // spawn the fade overlay
                    c.A0 = 3U;
                    c.V0 = 0x80040000U;
                    c.V0 = root.ReadU32((uint)(c.V0 - 14408U));
                    c.A1 = 1U;
                    c.RA = 0x801969D4U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFU;
                    if (c.S0 == c.V0) { break; }
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 1148U;
                    c.RA = 0x801969F8U;
                    InitializeEntity_dre(c, m);
                    // Computes 52 * S0 again by shift-and-add; slot 3 gives offset 156 from
                    // 0x80080000+28652.
                    c.V0 = c.S0 << 1;
                    c.V0 += c.S0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.S0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 28652U;
                    c.A0 = c.V0 + c.V1;
                    // The entity keeps the slot index at +100, so later steps can find the record
                    // without another request.
                    c.V0 = root.ReadU32((uint)(c.S1 + 52U));
                    c.V1 = 0x00800000U;
                    root.WriteU16((uint)(c.S1 + 84U), (ushort)0);
                    root.WriteU32((uint)(c.S1 + 100U), c.S0);
                    c.V0 = c.V0 | c.V1;
                    root.WriteU32((uint)(c.S1 + 52U), c.V0);
                    c.V0 = 0x00000100U;
                    root.WriteU16((uint)(c.A0 + 44U), (ushort)c.V0);
                    root.WriteU16((uint)(c.A0 + 20U), (ushort)c.V0);
                    c.V0 = 0x000000E0U;
                    root.WriteU16((uint)(c.A0 + 46U), (ushort)c.V0);
                    root.WriteU16((uint)(c.A0 + 34U), (ushort)c.V0);
                    c.V0 = 0x000000C0U;
                    root.WriteU16((uint)(c.A0 + 38U), (ushort)c.V0);
                    c.V0 = 0x00000008U;
                    root.WriteU16((uint)(c.A0 + 32U), (ushort)0);
                    root.WriteU16((uint)(c.A0 + 8U), (ushort)0);
                    root.WriteU16((uint)(c.A0 + 22U), (ushort)0);
                    root.WriteU16((uint)(c.A0 + 10U), (ushort)0);
                    root.WriteU8((uint)(c.A0 + 42U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 30U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 18U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 6U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 41U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 29U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 17U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 5U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 40U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 28U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 16U), (byte)0);
                    root.WriteU8((uint)(c.A0 + 4U), (byte)0);
                    root.WriteU16((uint)(c.A0 + 50U), (ushort)c.V0);
                    break;

                // Waits for bit 4 of the flag word at 0x801A0000+16260. It then puts 0x35 in
                // record+50, calls the routine at 0x80040000-14372 with 0x65A and moves to the
                // next step.
                case 0x80196A9CU:
                    c.V0 = 0x801A0000U;
                    c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                    c.V0 = c.V0 & 16U;
                    if (c.V0 == 0U) { break; }
                    c.V1 = root.ReadU32((uint)(c.S1 + 100U));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x00000035U;
                    c.At = 0x80080000U;
                    c.At = c.At + c.V0;
                    root.WriteU16((uint)(c.At + 28702U), (ushort)c.V1);
                    c.V0 = 0x80040000U;
                    c.V0 = root.ReadU32((uint)(c.V0 - 14372U));
                    c.A0 = 0x0000065AU;
                    c.RA = 0x80196AF4U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = root.ReadU16((uint)(c.S1 + 44U));
                    c.V0 = c.V0 + 1U;
                    root.WriteU16((uint)(c.S1 + 44U), (ushort)c.V0);
                    break;

                // Rises by 4 per call until the readback byte passes 240: 236 becomes 240 and
                // stays in this step, while 240 becomes 244 and advances.
                case 0x80196AFCU:
                    c.V1 = root.ReadU32((uint)(c.S1 + 100U));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 28652U;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = root.ReadU8((uint)(c.A0 + 42U));
                    c.V0 = c.V0 + 4U;
                    root.WriteU8((uint)(c.A0 + 4U), (byte)c.V0);
                    c.V1 = root.ReadU8((uint)(c.A0 + 4U));
                    root.WriteU8((uint)(c.A0 + 42U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 30U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 18U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 6U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 41U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 29U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 17U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 5U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 40U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 28U), (byte)c.V0);
                    c.V1 = ((c.V1 < 241U) ? 1u : 0u);
                    root.WriteU8((uint)(c.A0 + 16U), (byte)c.V0);
                    if (c.V1 != 0U) { break; }
                    // Arms the countdown at +124 and +126 (0x200), clears +128 and sets bit 5 of
                    // the flag word before the call with 0x637.
                    c.V0 = 0x00000001U;
                    root.WriteU16((uint)(c.S1 + 124U), (ushort)c.V0);
                    c.V0 = 0x00000200U;
                    root.WriteU16((uint)(c.S1 + 126U), (ushort)c.V0);
                    c.V0 = 0x801A0000U;
                    c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                    root.WriteU16((uint)(c.S1 + 128U), (ushort)0);
                    c.V1 = 0x80040000U;
                    c.V1 = root.ReadU32((uint)(c.V1 - 14372U));
                    c.V0 = c.V0 | 0x00000020U;
                    c.At = 0x801A0000U;
                    root.WriteU32((uint)(c.At + 16260U), c.V0);
                    c.A0 = 0x00000637U;
                    c.RA = 0x80196BA4U;
                    Dispatcher.Call(c, m, c.V1);
                    c.V0 = root.ReadU16((uint)(c.S1 + 44U));
                    c.V0 = c.V0 + 1U;
                    root.WriteU16((uint)(c.S1 + 44U), (ushort)c.V0);
                    break;

                // Falls by 2 per call until the byte is below 4, then resets record+50 to 8 and
                // advances. From 244 this takes 121 calls.
                case 0x80196BACU:
                    c.V1 = root.ReadU32((uint)(c.S1 + 100U));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 28652U;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = root.ReadU8((uint)(c.A0 + 42U));
                    c.V0 = c.V0 - 0x00000002U;
                    root.WriteU8((uint)(c.A0 + 4U), (byte)c.V0);
                    c.V1 = root.ReadU8((uint)(c.A0 + 4U));
                    root.WriteU8((uint)(c.A0 + 42U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 30U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 18U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 6U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 41U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 29U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 17U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 5U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 40U), (byte)c.V0);
                    root.WriteU8((uint)(c.A0 + 28U), (byte)c.V0);
                    c.V1 = ((c.V1 < 4U) ? 1u : 0u);
                    root.WriteU8((uint)(c.A0 + 16U), (byte)c.V0);
                    if (c.V1 == 0U) { break; }
                    c.V0 = 0x00000008U;
                    root.WriteU16((uint)(c.A0 + 50U), (ushort)c.V0);
                    c.V0 = root.ReadU16((uint)(c.S1 + 44U));
                    c.V0 = c.V0 + 1U;
                    root.WriteU16((uint)(c.S1 + 44U), (ushort)c.V0);
                    break;

                // Waits for bit 9 of the flag word. It then clears +124 to stop the countdown,
                // calls the routine with 0xA1 and destroys the entity. The countdown code below
                // still runs after the destroy call.
                case 0x80196C38U:
                    c.V0 = 0x801A0000U;
                    c.V0 = root.ReadU32((uint)(c.V0 + 16260U));
                    c.V0 = c.V0 & 0x00000200U;
                    if (c.V0 != 0U)
                    {
                        root.WriteU16((uint)(c.S1 + 124U), (ushort)0);
                        c.V0 = 0x80040000U;
                        c.V0 = root.ReadU32((uint)(c.V0 - 14372U));
                        c.A0 = 0x000000A1U;
                        c.RA = 0x80196C68U;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x80196C70U;
                        DestroyEntity_dre(c, m);
                    }
                    break;

                // An unlisted table target is dispatched, and the method returns without the
                // countdown or the frame restore.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Same countdown as in EntityUnkId23. +126 drops by one per call while +124 is nonzero,
        // and reaching 0 repeats the 0x637 call. From the 0x200 set in the rising block, that
        // happens on the 512th call, counting the arming call.
        c.V0 = root.ReadU16((uint)(c.S1 + 124U));
        if (c.V0 != 0U)
        {
            c.V0 = root.ReadU16((uint)(c.S1 + 126U));
            c.V0 = c.V0 - 0x00000001U;
            root.WriteU16((uint)(c.S1 + 126U), (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFU;
            if (c.V0 == 0U)
            {
                c.V0 = 0x80040000U;
                c.V0 = root.ReadU32((uint)(c.V0 - 14372U));
                c.A0 = 0x00000637U;
                c.RA = 0x80196CB0U;
                Dispatcher.Call(c, m, c.V0);
            }
        }

        // Restores the saved registers from their slots and releases the 32-byte frame.
        c.RA = root.ReadU32((uint)(c.SP + 24U));
        c.S1 = root.ReadU32((uint)(c.SP + 20U));
        c.S0 = root.ReadU32((uint)(c.SP + 16U));
        c.SP = c.SP + 32U;
    }

}
