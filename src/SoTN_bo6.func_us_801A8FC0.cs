/*
 * Four routines that work on a CpuContext register set and a PSMemory view. They take inputs in
 * A0, return results in V0 and share state through words at fixed addresses. func_us_801A8FC0
 * turns the low three bits of the word at 0x80072F2C into a value at 0x80072EF4, a word
 * func_us_801A9084 also writes. func_us_801A9084 and func_us_801A9208 are step machines keyed on
 * the 16-bit counter at offset 0x2C of the structure A0 points to, and they advance it at most one
 * step per call. Both set the words at 0x80097400 and 0x8003C8B8 at setup and reverse them at the
 * end, and both wait on flag bits at 0x801D11C4.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Returns 0 in V0 when none of the low three bits of the word at 0x80072F2C are set, and 1
        /// otherwise. On the non-zero path it also rewrites the word at 0x80072EF4 (0x80072F2C -
        /// 0x38), gated by bit 0 of the word at 0x8003C998.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801A8FC0(CpuContext c, IMemory m)
        {
            // The IMemory passed in must be a PSMemory, or the cast throws InvalidCastException.
            var mem = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x2F2C;
            c.V1 = mem.ReadU32(c.A0);
            // V1 keeps the whole word so the bit tests further down can reuse it.
            c.V0 = c.V1 & 0x00000007;

            if (c.V0 == 0)
            {
                c.V0 = 0;
                return;
            }

            c.V0 = 0;
            c.V0 = 0x80040000;
            // 0x80040000 - 0x3668 reaches 0x8003C998, and only bit 0 of that word is used.
            c.V0 = mem.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 0x00000001;

            if (c.V0 == 0)
            {
                // With the gate bit clear, the target word is zeroed and nothing else is written.
                mem.WriteU32(c.A0 - 0x38, 0);
            }
            else
            {
                mem.WriteU32(c.A0 - 0x38, 0);
                // Bits are tested lowest first, so bit 0 wins. For example, 0x5 gives 8, 0x6 gives
                // 4 and 0x4 gives 2.
                c.V0 = c.V1 & 0x00000001;

                if (c.V0 != 0)
                {
                    c.V0 = 0x8;
                }
                else
                {
                    c.V0 = 0x8;
                    c.V0 = c.V1 & 0x00000002;

                    if (c.V0 != 0)
                    {
                        c.V0 = 0x4;
                    }
                    else
                    {
                        c.V0 = 0x4;
                        c.V0 = c.V1 & 0x00000004;

                        if (c.V0 == 0)
                        {
                            c.V0 = 0x2;
                            goto label_0;
                        }

                        c.V0 = 0x2;
                    }
                }

                // The chosen 8, 4 or 2 lands at 0x80072EF4.
                mem.WriteU32(c.A0 - 0x38, c.V0);
            }

            // V0 = 1 reports that at least one of the three bits was set, whichever branch ran.
            label_0:
            c.V0 = 0x1;
        }

        /// <summary>
        /// Moves the word at 0x800730CC one unit toward the target in A0 on each call and snaps to
        /// the target once it is within one. The distance is the signed 16-bit difference between
        /// A0 and the low halfword of that word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_CutsceneCameraPan(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x30CC;
            c.V0 = mem.ReadU16(c.A1);
            c.V0 = c.A0 - c.V0;
            // Shifting left 16 and then arithmetic right 16 keeps the difference as a signed
            // 16-bit value. A target of 0x0005 against 0xFFFE gives 7, not a large negative
            // number.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);

            // A difference of 2 or more adds one: stored 100 with target 105 becomes 101.
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU32(c.A1);
                c.V0 = c.V0 + 0x1;
            }
            else
            {
                // A difference below -1 subtracts one.
                c.V0 = (uint)((int)c.V1 < -1 ? 1 : 0);

                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32(c.A1);
                    c.V0 = c.V0 - 0x1;
                }
                else
                {
                    // A difference of -1, 0 or 1 stores the sign-extended target, so stored 100
                    // with target 101 becomes 101.
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                }
            }

            // The whole 32-bit word is written, though only its low halfword took part in the
            // comparison.
            mem.WriteU32(c.A1, c.V0);
        }

        /// <summary>
        /// Runs one step per call of a four-step sequence for the structure at A0, chosen by its
        /// 16-bit counter at offset 0x2C, and does nothing for counters of 4 and above. Step 0 sets
        /// up shared words, step 1 waits on the sum of two halfwords, step 2 waits on bit 0x2 of
        /// 0x801D11C4, and step 3 reverses the setup and calls DestroyEntity_bo6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801A9084(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000;
            // Both halfwords are read before the step is known, but only step 1 uses their sum.
            c.V1 = mem.ReadU16(c.V1 + 0x33DA);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x308E);
            // S0 holds the constant 1 across the calls below, so S0 and RA go into a 0x18-byte
            // frame. Every path leaves through label_3, which restores them.
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = 0x1;
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.A1 = mem.ReadU16(c.A0 + 0x2C);

            if (c.A1 == c.S0)
            {
                c.V0 = c.V1 + c.V0;
            }
            else
            {
                c.V0 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.A1 < 0x2 ? 1 : 0);

                // A1 is an unsigned halfword, so "below 2 and not 1" leaves only 0, which falls
                // through to the step-0 setup.
                if (c.V0 != 0)
                {
                    if (c.A1 != 0)
                    {
                        goto label_3;
                    }
                }
                else
                {
                    // Step 2 goes to label_1, step 3 to label_2, and anything larger straight to
                    // the exit.
                    c.V0 = 0x2;

                    if (c.A1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto label_1;
                    }

                    c.V0 = 0x3;

                    if (c.A1 != c.V0)
                    {
                        goto label_3;
                    }

                    goto label_2;
                }

                // The entity pointer in A0 is not needed again on this path, so A0 can be replaced
                // by 0x801803C4 for InitializeEntity_bo6.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x3C4;
                c.RA = 0x801A90FC;
                InitializeEntity_bo6(c, m);
                // This clears 0x8003C8B8 and sets 0x80097400 to 1, the pair that step 3 reverses.
                // It also writes 0x8000 to 0x80072EF4, 0 to the byte at 0x80073510 and 1 to
                // 0x80072EFC.
                c.V0 = 0x8000;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x3748, 0);
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7400, c.S0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.At = 0x80070000;
                mem.WriteU8(c.At + 0x3510, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.S0);
                goto label_3;
            }

            // Step 1 compares the sum as a signed 16-bit value. For example, 100 + 50 = 150 is
            // below 0xC1 (193), so the step advances, while 150 + 50 = 200 stays at step 1 with
            // 0x8000 written to 0x80072EF4.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0xC1 ? 1 : 0);

            if (c.V0 != 0)
            {
                c.V0 = 0x8000;
            }
            else
            {
                c.V0 = 0x8000;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x1;
                goto label_0;
            }

            // On advancing, 0x80072EF4 is cleared and 0x801D11C4 is set to 1. On both outcomes V0
            // = 1 then reaches 0x80072EFC at label_0.
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.V0 = mem.ReadU16(c.A0 + 0x2C);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 0x11C4, c.S0);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
            c.V0 = 0x1;

            label_0:
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.V0);
            goto label_3;

            // Step 2 advances only once bit 0x2 of 0x801D11C4 is set. Whether or not it advances,
            // every call clears 0x80072EF4 and sets 0x80072EFC to 1.
            label_1:
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 0x11C4);
            c.V0 = c.V0 & 0x2;

            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.A0 + 0x2C);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
            }

            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EF4, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x2EFC, c.S0);
            goto label_3;

            // Step 3 sets 0x8003C8B8 to 1 and clears a non-zero 0x80097400, undoing step 0. The
            // byte at 0x80073510 gets 1 before DestroyEntity_bo6 runs with the entity pointer
            // still in A0.
            label_2:
            c.V1 = 0x80090000;
            c.V1 = c.V1 + 0x7400;
            c.V0 = mem.ReadU32(c.V1);
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x3748, c.S0);

            if (c.V0 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                mem.WriteU32(c.V1, 0);
            }

            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.RA = 0x801A91F4;
            DestroyEntity_bo6(c, m);

            label_3:
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Runs one step per call for the structure at A0, picking the handler from a table of
        /// addresses at 0x801A63A4 indexed by the 16-bit step at offset 0x2C, and returns at once
        /// for steps of 5 and up. The steps obtain an index into the array of 0x34-byte records at
        /// 0x80086FEC, fill that record, toggle its field at 0x32, raise and then lower its twelve
        /// bytes, and finish by setting shared words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801A9208(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // S1 keeps the entity pointer across the calls, so S0, S1 and RA are saved in a
            // 0x20-byte frame.
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);

            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto label_0;
            }

            // Each table entry is 4 bytes, so step 2 reads the word at 0x801A63AC. That value is
            // matched against the five handler addresses below, and any other value is passed to
            // Dispatcher.Call.
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x63A4);
            uint switchTemp = c.V0;

            if (switchTemp <= 0x801A936C)
            {
                if (switchTemp == 0x801A9248)
                {
                    goto L_0x801A9248;
                }
                else if (switchTemp == 0x801A936C)
                {
                    goto L_0x801A936C;
                }
            }
            else
            {
                if (switchTemp == 0x801A93E0)
                {
                    goto L_0x801A93E0;
                }
                else if (switchTemp == 0x801A9470)
                {
                    goto L_0x801A9470;
                }
                else if (switchTemp == 0x801A94FC)
                {
                    goto L_0x801A94FC;
                }
            }

            Dispatcher.Call(c, m, c.V0);
            return;

            // Calls the function whose address is stored at 0x8003C7B8, with A0 = 3 and A1 = 1.
            // The low halfword of its V0 result, sign-extended, becomes the record index, and -1
            // skips all setup.
            L_0x801A9248:
            c.A0 = 0x3;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1;
            c.RA = 0x801A9260;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;

            if (c.S0 != c.V0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x3C4;
                c.RA = 0x801A9284;
                InitializeEntity_bo6(c, m);
                // The shifts and adds compute index * 0x34 (3x, 12x, 13x, then 52x), so index 2
                // gives 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A1 = c.V0 + c.V1;
                c.V0 = 0x1;
                // This sets the same pair as step 0 of func_us_801A9084: 0x80097400 = 1 and
                // 0x8003C8B8 = 0. The index is kept at offset 0x64 for the later steps, and bit
                // 0x800000 is OR-ed into the flags at 0x34.
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x7400, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 0x3748, 0);
                mem.WriteU32(c.S1 + 0x64, c.S0);
                mem.WriteU16(c.S1 + 0x54, 0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 0x34, c.V0);
                c.V0 = 0x100;
                mem.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = 0x4;
                mem.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                c.V0 = 0xE8;
                mem.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                // The twelve bytes form four groups of three at offsets 4, 0x10, 0x1C and 0x28.
                // All start at 0x80 here, and later steps rewrite them together, taking the byte
                // at 0x2A as the current value.
                c.V0 = 0x80;
                mem.WriteU8(c.A1 + 0x2A, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x1E, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x12, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x6, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x29, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x1D, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x11, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x5, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x28, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x1C, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x10, (byte)c.V0);
                mem.WriteU8(c.A1 + 0x4, (byte)c.V0);
                c.V0 = 0x1F8;
                mem.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                c.V0 = 0x35;
                mem.WriteU16(c.A1 + 0x20, 0);
                mem.WriteU16(c.A1 + 0x8, 0);
                mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                // The counter at 0x7C, used by the next step, restarts at 0. Then the function
                // stored at 0x8003C7DC is called with A0 = 0x62F.
                mem.WriteU16(c.S1 + 0x7C, 0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x62F;
                c.RA = 0x801A9358;
                Dispatcher.Call(c, m, c.V0);
            }

            // Bit 0x10000 is set in the flags even when no index was obtained, and the step
            // counter is left unchanged.
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 0x10000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34, c.V0);
            goto label_0;

            // Increments the counter at 0x7C and writes 8 to field 0x32 when the new count is odd,
            // or 0x35 when it is even. At 9 it writes 8 and advances the step; for example, count
            // 3 becomes 4, so 0x35 is written.
            L_0x801A936C:
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            c.V0 = mem.ReadU16(c.S1 + 0x7C);
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.A2 = c.V0 + 0x1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU16(c.S1 + 0x7C, (ushort)c.A2);
            // The count is read back as a halfword, so the test sees it truncated to 16 bits.
            c.V1 = mem.ReadU16(c.S1 + 0x7C);
            c.V1 = (uint)(c.V1 < 0x9 ? 1 : 0);

            if (c.V1 != 0)
            {
                c.A1 = c.V0 + c.A0;
            }
            else
            {
                c.A1 = c.V0 + c.A0;
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto label_5;
            }

            c.V0 = c.A2 & 0x1;

            if (c.V0 == 0)
            {
                c.V0 = 0x35;
                goto label_6;
            }

            c.V0 = 0x35;
            label_5:
            c.V0 = 0x8;
            mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            goto label_0;

            label_6:
            mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            goto label_0;

            // Waits until bit 0x100 of 0x801D11C4 is set. Then it clears 0x80097420 and the
            // counter at 0x7C, zeroes all twelve bytes, writes 0x35 to field 0x32 and advances.
            L_0x801A93E0:
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 0x11C4);
            c.V0 = c.V0 & 0x100;

            if (c.V0 == 0)
            {
                goto label_0;
            }

            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7420, 0);
            c.A0 = mem.ReadU16(c.S1 + 0x2C);
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            mem.WriteU16(c.S1 + 0x7C, 0);
            c.A0 = c.A0 + 0x1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = 0x35;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
            mem.WriteU8(c.A1 + 0x2A, 0);
            mem.WriteU8(c.A1 + 0x1E, 0);
            mem.WriteU8(c.A1 + 0x12, 0);
            mem.WriteU8(c.A1 + 0x6, 0);
            mem.WriteU8(c.A1 + 0x29, 0);
            mem.WriteU8(c.A1 + 0x1D, 0);
            mem.WriteU8(c.A1 + 0x11, 0);
            mem.WriteU8(c.A1 + 0x5, 0);
            mem.WriteU8(c.A1 + 0x28, 0);
            mem.WriteU8(c.A1 + 0x1C, 0);
            mem.WriteU8(c.A1 + 0x10, 0);
            mem.WriteU8(c.A1 + 0x4, 0);
            mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            goto label_0;

            // Raises all twelve bytes together by one per call, using the byte at 0x2A plus one.
            // Offset 4 is written first and read back so the test sees the 8-bit result. Starting
            // from 0, it takes 255 calls to reach 0xFF, which writes 4 to field 0x32 and advances
            // the step.
            L_0x801A9470:
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.A1 + 0x2A);
            c.V0 = c.V0 + 0x1;
            mem.WriteU8(c.A1 + 0x4, (byte)c.V0);
            c.V1 = mem.ReadU8(c.A1 + 0x4);
            mem.WriteU8(c.A1 + 0x2A, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x1E, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x12, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x6, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x29, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x1D, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x11, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x5, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x28, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x1C, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x10, (byte)c.V0);
            c.V0 = 0xFF;

            if (c.V1 != c.V0)
            {
                c.V0 = 0x4;
                goto label_0;
            }

            c.V0 = 0x4;
            mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto label_0;

            // Lowers the twelve bytes by 4 per call in the same way. Starting from 0xFF, the
            // values run 251, 247 and so on, reaching 3 after 63 calls; 3 is the first value below
            // 5, so that call ends the step.
            L_0x801A94FC:
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.A1 + 0x2A);
            c.V0 = c.V0 - 0x4;
            mem.WriteU8(c.A1 + 0x4, (byte)c.V0);
            c.V1 = mem.ReadU8(c.A1 + 0x4);
            mem.WriteU8(c.A1 + 0x2A, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x1E, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x12, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x6, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x29, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x1D, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x11, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x5, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x28, (byte)c.V0);
            mem.WriteU8(c.A1 + 0x1C, (byte)c.V0);
            c.V1 = (uint)(c.V1 < 0x5 ? 1 : 0);

            if (c.V1 == 0)
            {
                mem.WriteU8(c.A1 + 0x10, (byte)c.V0);
                goto label_0;
            }

            mem.WriteU8(c.A1 + 0x10, (byte)c.V0);
            // The final call sets 0x8003C8B8 to 1 and clears a non-zero 0x80097400, reversing the
            // setup. 0x800978B4 gets 2 if the byte at 0x8003BEC4 is non-zero, and 1 otherwise.
            c.V1 = 0x80090000;
            c.V1 = c.V1 + 0x7400;
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = 0x1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x3748, c.A0);

            if (c.V0 != 0)
            {
                mem.WriteU32(c.V1, 0);
            }

            c.V0 = 0x80040000;
            c.V0 = mem.ReadU8(c.V0 - 0x413C);

            if (c.V0 != 0)
            {
                c.V0 = 0x2;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 0x78B4, c.V0);
                goto label_7;
            }

            c.V0 = 0x2;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x78B4, c.A0);
            label_7:
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            // 0x8003C734 gets 9 and 0x80073060 is cleared before the step moves to 5, after which
            // this method only returns.
            c.V0 = 0x9;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x38CC, c.V0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 0x3060, 0);
            c.V1 = c.V1 + 0x1;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V1);

            // Every step handler leaves through here to restore S0, S1, RA and the stack pointer.
            label_0:
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }
}
