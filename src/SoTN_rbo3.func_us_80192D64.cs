/*
 * Runs per-frame work for stage objects stored in 188-byte slots, using a CpuContext register set
 * and a PSMemory view of memory at fixed addresses. Update_rbo3 and UpdateStageEntities_rbo3 walk
 * the same 192 slots starting at 0x800762D8. For each slot whose word at +40 is nonzero, they
 * store the slot address in a global word and call that word through Dispatcher, with the slot in
 * A0. The two func_us routines take a slot address in A0 and treat its halfword at +44 as a step
 * number. They also write the halfwords at +2 and +6, which the walk's view checks read. Methods
 * that make calls save S0, S1 or S2 and RA in a stack frame below SP and restore them before
 * returning, and Random_rbo3 advances a shared seed word.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rbo3
    {
        // Function: func_us_80192D64
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80192D64(CpuContext c, IMemory m)
        {
            // Unsafe.As reinterprets the reference without a type check, so m must really be a
            // PSMemory instance.
            PSMemory psMem = Unsafe.As<IMemory, PSMemory>(ref m);
            // Opens a 40-byte frame. S0 and RA are saved at +32 and +36 because S0 is reused for
            // the slot and RA is overwritten before each nested call.
            c.SP -= 40u;
            psMem.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            psMem.WriteU32(c.SP + 36u, c.RA);
            // V1 is the step halfword at slot+44, and V0 is the step scaled by 4 to give a
            // jump-table offset.
            c.V1 = psMem.ReadU16(c.S0 + 44u);
            c.V0 = c.V1 << 2;
            // Only steps 0 to 11 have table entries, so a step of 12 or more skips straight to the
            // epilogue and the object does nothing.
            if (c.V1 < 12u)
            {
                c.At = 0x80190000u + c.V0;
                // Reads the 32-bit target for this step from the table at 0x80190F0C and switches
                // on that address, so each case below stands for whichever steps the table maps to
                // it.
                c.V0 = psMem.ReadU32(c.At + 0xF0Cu);
                switch (c.V0)
                {
                    case 0x80192DA0u:
                        // A0 carries a table address into InitializeEntity_rbo3, and RA is loaded
                        // with the return address the callee would see.
                        c.A0 = 0x801804BCu;
                        c.RA = 0x80192DB0u;
                        InitializeEntity_rbo3(c, m);
                        // V1 holds the slot's halfword at +48, whose bits 0 and 1 choose among
                        // three set-ups.
                        c.V1 = psMem.ReadU16(c.S0 + 48u);
                        c.V0 = 92u;
                        psMem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        // With bit 1 set, only +86 gets 14, and no position is placed and no child
                        // slot is created.
                        if ((c.V1 & 2u) != 0u)
                        {
                            c.V0 = 14u;
                            psMem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                            break;
                        }
                        if ((c.V1 & 1u) != 0u)
                        {
                            c.V0 = 13u;
                            psMem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                            c.V1 = psMem.ReadU16(0x8007308Eu);
                            // The placed value is the base (48 or 496) minus the halfword at
                            // 0x8007308E. For example, with flag bit 0 set and 16 there, +2
                            // becomes 48 - 16 = 32.
                            c.V0 = 48u;
                        }
                        else
                        {
                            c.V0 = 12u;
                            psMem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                            c.V1 = psMem.ReadU16(0x8007308Eu);
                            c.V0 = 496u;
                        }
                        c.V0 -= c.V1;
                        psMem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V1 = psMem.ReadU16(0x80073092u);
                        // +6 is set to 224 minus the halfword at 0x80073092. Later steps snap +6
                        // back to values computed against that same halfword.
                        c.V0 = 224u - c.V1;
                        psMem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.A0 = 29u;
                        c.A1 = c.S0;
                        // A2 is this slot plus 188, the next slot in the 188-byte array, so the
                        // child is written into the neighbouring slot.
                        c.A2 = c.S0 + 188u;
                        c.RA = 0x80192E30u;
                        CreateEntityFromEntity_rbo3(c, m);
                        c.V1 = psMem.ReadU16(c.S0 + 48u);
                        c.V0 = 2u;
                        // Offsets 236, 194 and 190 are the next slot's +48, +6 and +2. The child
                        // gets flags 2 and +6 of 96, and its +2 is moved 16 lower when this slot's
                        // +48 is nonzero.
                        psMem.WriteU16(c.S0 + 236u, (ushort)c.V0);
                        c.V0 = 96u;
                        psMem.WriteU16(c.S0 + 194u, (ushort)c.V0);
                        if (c.V1 != 0u)
                        {
                            c.V0 = psMem.ReadU16(c.S0 + 190u) - 16u;
                            psMem.WriteU16(c.S0 + 190u, (ushort)c.V0);
                        }
                        break;

                    case 0x80192E5Cu:
                        // This step waits while the word at 0x8018072C is zero and stays on the
                        // same step until it changes.
                        c.V0 = psMem.ReadU32(0x8018072Cu);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        // With flag bit 1 set, the step jumps directly to 8, so the halfword
                        // writes below are skipped.
                        if ((psMem.ReadU16(c.S0 + 48u) & 2u) != 0u)
                        {
                            c.V0 = 8u;
                            psMem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            break;
                        }
                        c.V0 = psMem.ReadU16(c.S0 + 48u);
                        // The start index is 222 when +48 is zero and 193 otherwise.
                        c.A0 = c.V0 == 0u ? 222u : 193u;
                        c.A2 = 1203u;
                        c.A1 = 3u;
                        // Writes 1203 into four halfwords of the array whose base is the word at
                        // 0x80073084, 32 halfwords apart. Starting at 222, the byte offsets are
                        // 444, 508, 572 and 636, and A1 counts 3 down to 0 so the loop runs four
                        // times.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = c.A0 << 1;
                            c.A0 += 32u;
                            c.V1 = psMem.ReadU32(0x80073084u);
                            c.A1 -= 1u;
                            c.V0 += c.V1;
                            psMem.WriteU16(c.V0, (ushort)c.A2);
                        } while ((int)c.A1 >= 0);
                        c.V0 = 2u;
                        // The step is set to 2 outright rather than incremented.
                        psMem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    case 0x80192ED4u:
                        c.V1 = 0xFFFEE000u;
                        // Adds 0xFFFEE000 (minus 0x12000) to the 32-bit word at +4, whose upper
                        // halfword is +6. +6 therefore falls by about 1.125 per call, with the
                        // fraction kept in +4.
                        c.V0 = psMem.ReadU32(c.S0 + 4u) + c.V1;
                        psMem.WriteU32(c.S0 + 4u, c.V0);
                        // Once the signed +6 drops below 186, it is clamped to exactly 186 and the
                        // step advances. Until then the step is left unchanged and the motion
                        // repeats next call.
                        c.V0 = (uint)((short)psMem.ReadU16(c.S0 + 6u) < 186 ? 1 : 0);
                        c.V1 = 186u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = psMem.ReadU16(c.S0 + 44u);
                        psMem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                        c.V0 += 1u;
                        psMem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    case 0x80192F08u:
                        // This step waits until the word at 0x8018072C returns to zero.
                        c.V0 = psMem.ReadU32(0x8018072Cu);
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = psMem.ReadU16(c.S0 + 48u);
                        // Clears the same four halfwords that received 1203 earlier, with the same
                        // choice of start index from +48.
                        c.A0 = c.V0 == 0u ? 222u : 193u;
                        c.A1 = 3u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = c.A0 << 1;
                            c.A0 += 32u;
                            c.V1 = psMem.ReadU32(0x80073084u);
                            c.A1 -= 1u;
                            c.V0 += c.V1;
                            psMem.WriteU16(c.V0, 0);
                        } while ((int)c.A1 >= 0);
                        c.V0 = psMem.ReadU16(c.S0 + 44u) + 1u;
                        psMem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    case 0x80192F5Cu:
                        c.V1 = 0xC000u;
                        // Adds 0xC000 to the word at +4, so +6 rises by about 0.75 per call.
                        c.V0 = psMem.ReadU32(c.S0 + 4u) + c.V1;
                        psMem.WriteU32(c.S0 + 4u, c.V0);
                        c.V1 = (uint)(short)psMem.ReadU16(0x80073092u);
                        c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 6u) + c.V1;
                        // Moving continues while +6 plus the signed halfword at 0x80073092 stays
                        // below 225. For example, with 16 there, +6 reaching 209 gives 225, so +6
                        // is set to 224 - 16 = 208 and the step advances.
                        c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
                        c.A0 = c.V1;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = 224u;
                        c.V1 = psMem.ReadU16(c.S0 + 44u);
                        c.V0 -= c.A0;
                        psMem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V1 += 1u;
                        psMem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        break;

                    case 0x80192F94u:
                        c.V1 = 0x12000u;
                        // Adds 0x12000, so +6 rises by about 1.125 per call. When the signed +6
                        // reaches 128 or more, it is clamped to 127 and the step advances.
                        c.V0 = psMem.ReadU32(c.S0 + 4u) + c.V1;
                        psMem.WriteU32(c.S0 + 4u, c.V0);
                        c.V0 = (uint)((short)psMem.ReadU16(c.S0 + 6u) < 128 ? 1 : 0);
                        c.V1 = 127u;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = psMem.ReadU16(c.S0 + 44u);
                        psMem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                        c.V0 += 1u;
                        psMem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    case 0x80192FC8u:
                        // Advances the step only once the word at 0x8018072C is zero again.
                        c.V0 = psMem.ReadU32(0x8018072Cu);
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = psMem.ReadU16(c.S0 + 44u) + 1u;
                        psMem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    case 0x80192FF0u:
                        c.V1 = 0xFFFF4000u;
                        // Subtracts 0xC000 per call. When +6 plus the signed halfword at
                        // 0x80073092 falls below 96, +6 is set to 96 minus that halfword and the
                        // step advances.
                        c.V0 = psMem.ReadU32(c.S0 + 4u) + c.V1;
                        psMem.WriteU32(c.S0 + 4u, c.V0);
                        c.V1 = (uint)(short)psMem.ReadU16(0x80073092u);
                        c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 6u) + c.V1;
                        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                        c.A0 = c.V1;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = 96u;
                        c.V1 = psMem.ReadU16(c.S0 + 44u);
                        c.V0 -= c.A0;
                        psMem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V1 += 1u;
                        psMem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        break;

                    // This table target does nothing, so the object stays on this step.
                    case 0x8019303Cu:
                        break;

                    default:
                        // A table target not handled above is called through Dispatcher, and the
                        // method returns at once without running the epilogue below.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores RA and S0 from the frame and releases the 40 bytes.
            c.RA = psMem.ReadU32(c.SP + 36u);
            c.S0 = psMem.ReadU32(c.SP + 32u);
            c.SP += 40u;
        }

        // Function: func_us_80193050
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80193050(CpuContext c, IMemory m)
        {
            PSMemory psMem = Unsafe.As<IMemory, PSMemory>(ref m);
            c.SP -= 24u;
            psMem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            psMem.WriteU32(c.SP + 20u, c.RA);
            // All of the work here happens only while the step halfword at slot+44 is zero. The
            // shown code does not change that halfword.
            c.V0 = psMem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180444u;
                c.RA = 0x80193080u;
                InitializeEntity_rbo3(c, m);
                c.A0 = 4u;
                // Calls the function pointer stored at 0x8003C7B8 with A0=4 and A1=5, and treats
                // the low 16 bits of its V0 result as a signed index.
                c.V0 = psMem.ReadU32(0x8003C7B8u);
                c.A1 = 5u;
                c.RA = 0x80193098u;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = (uint)(short)c.V0;
                c.V0 = c.A1 << 1;
                // A 16-bit result of 0xFFFF sign-extends to uint.MaxValue, and in that case the
                // slot is passed to DestroyEntity_rbo3 instead of being set up.
                if (c.A1 == uint.MaxValue)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801930B4u;
                    DestroyEntity_rbo3(c, m);
                }
                else
                {
                    // The index picks a 52-byte record at 0x80086FEC + index*52. For example,
                    // index 2 gives 0x80087054.
                    c.V0 = c.A1 * 52u;
                    c.V1 = 0x80086FECu;
                    c.A0 = c.V0 + c.V1;
                    c.A2 = 0u;
                    c.V0 = psMem.ReadU32(c.S0 + 52u);
                    c.V1 = 0x800000u;
                    // The index is kept at slot+100, and bit 0x800000 is added to the flags word
                    // at +52 without disturbing its other bits.
                    psMem.WriteU32(c.S0 + 100u, c.A1);
                    c.V0 |= c.V1;
                    psMem.WriteU32(c.S0 + 52u, c.V0);
                    if (c.A0 != 0u)
                    {
                        c.T4 = 15u;
                        c.T3 = 197u;
                        c.T2 = 65u;
                        c.T1 = 127u;
                        c.T0 = 169u;
                        c.A3 = 198u;
                        c.A1 = 64u;
                        c.V1 = 18u;
                        c.V0 = c.A2;
                        // Walks a chain of 52-byte records, following the word at each record's
                        // offset 0 until it is zero. Every record gets the same fixed bytes and
                        // halfwords from T0 to T4, A3, A1 and V1.
                        do
                        {
                            Interrupts.Poll(c, m);
                            // A2 grows by 62 per record, so record n gets n*62 at +8 and +32 and
                            // (n+1)*62 at +20 and +44. The second record, for example, gets 62 and
                            // 124.
                            c.A2 += 62u;
                            psMem.WriteU16(c.A0 + 32u, (ushort)c.V0);
                            psMem.WriteU16(c.A0 + 8u, (ushort)c.V0);
                            c.V0 = c.A2;
                            psMem.WriteU16(c.A0 + 44u, (ushort)c.V0);
                            psMem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                            c.V0 = 16u;
                            psMem.WriteU16(c.A0 + 26u, (ushort)c.T4);
                            psMem.WriteU16(c.A0 + 14u, (ushort)c.T3);
                            psMem.WriteU8(c.A0 + 36u, (byte)c.T2);
                            psMem.WriteU8(c.A0 + 12u, (byte)c.T2);
                            psMem.WriteU8(c.A0 + 48u, (byte)c.T1);
                            psMem.WriteU8(c.A0 + 24u, (byte)c.T1);
                            psMem.WriteU8(c.A0 + 25u, (byte)c.T0);
                            psMem.WriteU8(c.A0 + 13u, (byte)c.T0);
                            psMem.WriteU8(c.A0 + 49u, (byte)c.A3);
                            psMem.WriteU8(c.A0 + 37u, (byte)c.A3);
                            psMem.WriteU16(c.A0 + 22u, (ushort)c.A1);
                            psMem.WriteU16(c.A0 + 10u, (ushort)c.A1);
                            psMem.WriteU16(c.A0 + 46u, (ushort)c.V1);
                            psMem.WriteU16(c.A0 + 34u, (ushort)c.V1);
                            psMem.WriteU16(c.A0 + 38u, (ushort)c.V0);
                            psMem.WriteU16(c.A0 + 50u, 0);
                            // Loads the next record's address from the current record's offset 0,
                            // and a zero address ends the loop.
                            c.A0 = psMem.ReadU32(c.A0);
                            c.V0 = c.A2;
                        } while (c.A0 != 0u);
                    }
                }
            }
            c.RA = psMem.ReadU32(c.SP + 20u);
            c.S0 = psMem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        // Function: Random_rbo3
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rbo3(CpuContext c, IMemory m)
        {
            PSMemory psMem = Unsafe.As<IMemory, PSMemory>(ref m);
            // Multiplies the seed at 0x800978B8 by 257, then adds that product shifted left 16 and
            // then 1. The new seed is seed*257*65537+1 modulo 2^32.
            c.V1 = psMem.ReadU32(0x800978B8u);
            c.V0 = (c.V1 << 8) + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1 + 1u;
            c.At = 0x80090000u;
            psMem.WriteU32(c.At + 0x78B8u, c.V0);
            // Returns the top byte of the new seed in V0, giving 0 to 255. For example, a seed of
            // 1 becomes 0x01010102 and returns 1, and a seed of 0 becomes 1 and returns 0.
            c.V0 >>= 24;
        }

        // Function: Update_rbo3
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_rbo3(CpuContext c, IMemory m)
        {
            // When PreHook.Run returns false, Update_rbo3_Impl is not run at all for this call.
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
            Update_rbo3_Impl(c, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_rbo3_Impl(CpuContext c, IMemory m)
        {
            PSMemory psMem = Unsafe.As<IMemory, PSMemory>(ref m);
            // Opens a 40-byte frame and saves RA, S1 and S0 before the loops overwrite S0 and S1.
            c.SP -= 40u;
            c.A0 = 0u;
            c.A2 = 0x801A05F0u;
            c.A1 = 0xFFFFu;
            psMem.WriteU32(c.SP + 32u, c.RA);
            psMem.WriteU32(c.SP + 28u, c.S1);
            psMem.WriteU32(c.SP + 24u, c.S0);

            // Count down every running timer in the table.
            c.V0 = c.A0 << 16;
            do
            {
                Interrupts.Poll(c, m);
                // Shifting the counter left 16 and then arithmetically right 15 turns A0 into a
                // byte offset of A0*2 into the 32 halfwords at 0x801A05F0.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = psMem.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    // Adding 0xFFFF and storing only 16 bits subtracts 1, so nonzero entries count
                    // down and stop at zero.
                    c.V0 = psMem.ReadU16(c.V1) + c.A1;
                    psMem.WriteU16(c.V1, (ushort)c.V0);
                }
                c.A0 += 1u;
                c.V0 = c.A0 << 16;
            } while (((int)c.V0 >> 16) < 32);

            c.V1 = 0x80097410u;
            c.V0 = psMem.ReadU32(c.V1);
            // The word at 0x80097410 is decremented only when nonzero. On the call where it
            // reaches zero, the function pointer at 0x8003C7B4 is called once with the word at
            // 0x80097414 in A0.
            bool timerRunning = c.V0 != 0u;
            c.V0 -= 1u;
            if (timerRunning)
            {
                psMem.WriteU32(c.V1, c.V0);
                if (c.V0 == 0u)
                {
                    c.A0 = psMem.ReadU32(0x80097414u);
                    c.V0 = psMem.ReadU32(0x8003C7B4u);
                    c.RA = 0x8019326Cu;
                    Dispatcher.Call(c, m, c.V0);
                }
            }

            // S1 points at the slot and S0 at slot+72, so S0-32 is the slot's +40 routine, S0-28
            // its +44 step, S0-20 its +52 flags, and S0-70 and S0-66 its +2 and +6 halfwords. The
            // range to 0x8007EFD8 covers 192 slots of 188 bytes.
            c.S1 = 0x800762D8u;
            c.V0 = (uint)(c.S1 < 0x8007EFD8u ? 1 : 0);
            c.S0 = c.S1 + 72u;
            if (c.V0 != 0u)
            {
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = psMem.ReadU32(c.S0 - 32u);
                    // A slot whose routine word at +40 is zero is empty and is skipped.
                    if (c.V0 != 0u)
                    {
                        c.V0 = psMem.ReadU16(c.S0 - 28u);
                        bool runUpdate = true;
                        // A slot with step zero is updated without any culling. Otherwise the
                        // flags word is loaded into A1 and checked by the two local functions
                        // below.
                        if (c.V0 != 0u)
                        {
                            c.A1 = psMem.ReadU32(c.S0 - 20u);
                            // A slot that fails the view test is destroyed rather than updated.
                            // When it passes, IsOutOfView leaves flags & 15 in V0, which
                            // ShouldUpdate reads.
                            if (IsOutOfView())
                            {
                                c.A0 = c.S1;
                                c.RA = 0x8019336Cu;
                                DestroyEntity_rbo3(c, m);
                                runUpdate = false;
                            }
                            else
                            {
                                runUpdate = ShouldUpdate();
                            }
                        }
                        if (runUpdate)
                        {
                            c.V0 = psMem.ReadU32(c.S0 - 32u);
                            c.At = 0x80070000u;
                            // Stores the slot address in the global word at 0x8006C3B8 before
                            // calling the slot's routine with the slot in A0.
                            psMem.WriteU32(c.At - 0x3C48u, c.S1);
                            c.A0 = c.S1;
                            c.RA = 0x8019348Cu;
                            Dispatcher.Call(c, m, c.V0);
                            // After the routine returns, the slot's halfword at +68 and byte at
                            // +72 are cleared on every update.
                            psMem.WriteU16(c.S0 - 4u, 0);
                            psMem.WriteU8(c.S0, 0);
                        }
                    }
                    c.S1 += 188u;
                    c.V0 = (uint)(c.S1 < 0x8007EFD8u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 += 188u;
                }
                c.S0 += 188u;
            }
            c.RA = psMem.ReadU32(c.SP + 32u);
            c.S1 = psMem.ReadU32(c.SP + 28u);
            c.S0 = psMem.ReadU32(c.SP + 24u);
            c.SP += 40u;

            // A local function sharing c and psMem. It returns true when the slot should be
            // destroyed, and when it returns false it always leaves flags & 15 in V0.
            bool IsOutOfView()
            {
                c.V0 = 0x2000000u;
                // Position culling applies only when flags bit 31 is set. Bit 30 chooses the
                // narrow window (+2 from -64 to 320, +6 from -64 to 288) over the wide one (+2
                // from -128 to 384, +6 from -128 to 352).
                if ((int)c.A1 < 0)
                {
                    c.A0 = psMem.ReadU16(c.S0 - 70u);
                    c.V1 = psMem.ReadU16(c.S0 - 66u);
                    if ((c.A1 & 0x40000000u) != 0u)
                    {
                        // Adding 64 with 16-bit wrap maps -64..320 onto 0..384, so one unsigned
                        // compare tests both edges. For example, +2 = 0xFFC0 (-64) gives 0 and
                        // stays, while 321 gives 385 and is culled.
                        if (((c.A0 + 64u) & 0xFFFFu) >= 385u)
                        {
                            c.V0 = c.V1 + 64u;
                            return true;
                        }
                        if (((c.V1 + 64u) & 0xFFFFu) >= 353u)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (((c.A0 + 128u) & 0xFFFFu) >= 513u)
                        {
                            c.V0 = c.V1 + 128u;
                            return true;
                        }
                        if (((c.V1 + 128u) & 0xFFFFu) >= 481u)
                        {
                            return true;
                        }
                    }
                }
                // Without flags bit 25 the slot is kept.
                if ((c.A1 & 0x2000000u) == 0u)
                {
                    c.V0 = c.A1 & 15u;
                    return false;
                }
                c.V0 = psMem.ReadU16(c.S0 - 66u);
                c.A0 = psMem.ReadU16(0x80073092u);
                c.V1 = psMem.ReadU16(0x800730A8u);
                // With bit 25 set, the slot is destroyed when +6 plus the halfword at 0x80073092
                // exceeds (halfword at 0x800730A8 << 8) + 128, both compared as signed 16-bit
                // values.
                c.V0 = (uint)(short)(c.V0 + c.A0);
                c.V1 = (uint)(short)((c.V1 << 8) + 128u);
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                c.V0 = c.A1 & 15u;
                return c.V1 != 0u;
            }

            // Decides whether a slot that was kept should run its routine this call, using A1 as
            // the flags word and V0 as the low 4 flag bits left by IsOutOfView.
            bool ShouldUpdate()
            {
                c.V1 = c.A1 & 1u;
                if (c.V0 != 0u)
                {
                    // While the low nibble is nonzero, +22 gets an entry from the halfword table
                    // at 0x80180750, indexed by (byte at +73 * 2 + flags bit 0) * 2. For example,
                    // byte 3 with bit 0 set reads offset 14.
                    c.V0 = (((uint)psMem.ReadU8(c.S0 + 1u) << 1) | c.V1) << 1;
                    c.V1 = psMem.ReadU32(c.S0 - 20u);
                    c.At = 0x80180000u + c.V0;
                    c.V0 = psMem.ReadU16(c.At + 0x750u);
                    // Decrementing the whole flags word lowers only the nonzero low nibble. When
                    // it hits zero, +22 takes the value held at +106 and +106 is cleared.
                    c.V1 -= 1u;
                    psMem.WriteU32(c.S0 - 20u, c.V1);
                    c.V1 &= 15u;
                    psMem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                    if (c.V1 == 0u)
                    {
                        c.V0 = psMem.ReadU16(c.S0 + 34u);
                        psMem.WriteU16(c.S0 + 34u, 0);
                        psMem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                    }
                }
                // Flags bit 29 without bit 28 applies the narrow -64..320 and -64..288 window, but
                // here it only skips the update instead of destroying the slot.
                if ((c.A1 & 0x20000000u) != 0u && (c.A1 & 0x10000000u) == 0u)
                {
                    if (((psMem.ReadU16(c.S0 - 70u) + 64u) & 0xFFFFu) >= 385u)
                    {
                        return false;
                    }
                    if (((psMem.ReadU16(c.S0 - 66u) + 64u) & 0xFFFFu) >= 353u)
                    {
                        return false;
                    }
                }
                c.V0 = (uint)(short)psMem.ReadU16(c.S0 + 16u);
                c.V1 = c.V0;
                // A nonzero halfword at +88 counts down by one per call, and while it does the
                // update is skipped unless flags bit 20 is set.
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 1u;
                    psMem.WriteU16(c.S0 + 16u, (ushort)c.V0);
                    if ((c.A1 & 0x100000u) == 0u)
                    {
                        return false;
                    }
                }
                // While the word at 0x800973FC is nonzero, slots without flag bits 0x2000 or 0x100
                // are skipped. The exception is a slot with bit 0x200, which runs on calls where
                // the low two bits of the word at 0x8003C8C4 are zero.
                if (psMem.ReadU32(0x800973FCu) != 0u && (c.A1 & 0x2100u) == 0u)
                {
                    if ((c.A1 & 0x200u) == 0u)
                    {
                        return false;
                    }
                    if ((psMem.ReadU32(0x8003C8C4u) & 3u) != 0u)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // Function: UpdateStageEntities_rbo3
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_rbo3(CpuContext c, IMemory m)
        {
            PSMemory psMem = Unsafe.As<IMemory, PSMemory>(ref m);
            c.SP -= 32u;
            psMem.WriteU32(c.SP + 20u, c.S1);
            // Walks the same 192 slots as Update_rbo3_Impl, with S0 at slot+72, but has no timer
            // countdown and no view culling.
            c.S1 = 0x800762D8u;
            c.V0 = (uint)(c.S1 < 0x8007EFD8u ? 1 : 0);
            psMem.WriteU32(c.SP + 28u, c.RA);
            psMem.WriteU32(c.SP + 24u, c.S2);
            psMem.WriteU32(c.SP + 16u, c.S0);
            if (c.V0 != 0u)
            {
                // S2 holds the halfword table at 0x80180750 that Update_rbo3_Impl's ShouldUpdate
                // also indexes.
                c.S2 = 0x80180750u;
                c.S0 = c.S1 + 72u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = psMem.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = psMem.ReadU16(c.S0 - 28u);
                        bool skipUpdate = false;
                        if (c.V0 != 0u)
                        {
                            c.V1 = psMem.ReadU32(c.S0 - 20u);
                            // A slot with a nonzero step runs only when flags bit 16 is set, while
                            // a step of zero always runs.
                            skipUpdate = (c.V1 & 0x10000u) == 0u;
                            c.V0 = c.V1 & 15u;
                            if (!skipUpdate && c.V0 != 0u)
                            {
                                // Same nibble countdown as ShouldUpdate: the table index is (byte
                                // at +73 * 2 + flags bit 0) * 2, the entry goes to +22, and +106
                                // replaces it when the nibble reaches zero.
                                c.V0 = (((uint)psMem.ReadU8(c.S0 + 1u) << 1) | (psMem.ReadU16(c.S0 - 20u) & 1u)) << 1;
                                c.V0 += c.S2;
                                c.V1 = psMem.ReadU32(c.S0 - 20u);
                                c.V0 = psMem.ReadU16(c.V0);
                                c.V1 -= 1u;
                                psMem.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 &= 15u;
                                psMem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                if (c.V1 == 0u)
                                {
                                    c.V0 = psMem.ReadU16(c.S0 + 34u);
                                    psMem.WriteU16(c.S0 + 34u, 0);
                                    psMem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                        }
                        if (!skipUpdate)
                        {
                            c.V0 = psMem.ReadU32(c.S0 - 32u);
                            c.At = 0x80070000u;
                            // Publishes the slot in the global word at 0x8006C3B8, calls its +40
                            // routine, and clears +68 and +72 afterward, matching
                            // Update_rbo3_Impl.
                            psMem.WriteU32(c.At - 0x3C48u, c.S1);
                            c.A0 = c.S1;
                            c.RA = 0x80193590u;
                            Dispatcher.Call(c, m, c.V0);
                            psMem.WriteU16(c.S0 - 4u, 0);
                            psMem.WriteU8(c.S0, 0);
                        }
                    }
                    c.S1 += 188u;
                    c.V0 = (uint)(c.S1 < 0x8007EFD8u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 += 188u;
                }
                c.S0 += 188u;
            }
            c.RA = psMem.ReadU32(c.SP + 28u);
            c.S2 = psMem.ReadU32(c.SP + 24u);
            c.S1 = psMem.ReadU32(c.SP + 20u);
            c.S0 = psMem.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }

        // Function: HitDetection_rbo3
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_rbo3(CpuContext c, IMemory m)
        {
            // HitDetection_rbo3_Impl runs only when PreHook.Run returns true for this call.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            HitDetection_rbo3_Impl(c, m);
        }
    }
}
