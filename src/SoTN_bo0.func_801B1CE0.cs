/*
 * Advances stepwise sequences on an object and on the partner object whose pointer sits at its
 * offset 0x18, and recomputes a chain of positions along rotated arms. The step routines read a
 * step byte at offset 0x24, pass argument triples to the routine at 0x801B171C for one or both
 * objects, and either advance that byte or report completion in V0 from the sum of the results.
 * Several of them first call func_801B163C on the block 0x90 bytes into the structure whose
 * pointer is stored at 0x8006C3B8. func_801B21F0 reads and writes that same structure.
 * func_801B2178 checks a sum against a 460 limit and records the result as a flag. Each routine
 * saves its callee-saved registers on the emulated stack and restores them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Two-step sequence. Step 0 calls 0x801B171C for the object and for its partner, and
        /// advances the step byte when the partner's call returns nonzero. Step 1 returns 1 only
        /// when func_801B163C's result and both 0x801B171C results sum to 3. Any other step returns
        /// 0 without calling anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1CE0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves 32 bytes. RA, S2, S1 and S0 go to offsets 28, 24, 20 and 16 and are
            // reloaded from the same slots at the end, so both sets of offsets must change
            // together.
            c.SP -= 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            c.A1 = 0x00000180;
            // 0x80070000 - 0x3c48 = 0x8006C3B8, the word holding the pointer to the shared
            // structure.
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.A2 = 0x00000040;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            // The partner pointer is read into S2, a callee-saved register, so it survives the
            // calls that follow.
            c.S2 = mem.ReadU32(c.S1 + 0x00000018);
            // A0 now points 0x90 bytes into the shared structure; A1 = 0x180 and A2 = 0x40 were
            // set above as the other arguments.
            c.A0 = c.A0 + 0x90;
            // RA is loaded with the address just past the call, as a MIPS jal would do, so the
            // callee sees the return address it expects.
            c.RA = 0x801B1D14;
            func_801B163C(c, m);
            c.V1 = mem.ReadU8(c.S1 + 0x00000024);
            // The func_801B163C result is parked in S0 because only step 1 adds it into its sum;
            // step 0 ignores it.
            c.S0 = c.V0;
            if (c.V1 == 0)
            {
                c.A0 = c.S1;
                // 0xFFFFFFA0 is -0x60 in 32-bit two's complement. Each step and each object gets
                // its own A1..A3 triple.
                c.A1 = 0xFFFFFFA0;
                c.A2 = 0x00000340;
                c.A3 = 0x00000018;
                c.RA = 0x801B1D4C;
                Dispatcher.Call(c, m, 0x801B171Cu);
                c.A0 = c.S2;
                c.A1 = 0xFFFFFB00;
                c.A2 = 0x00000080;
                c.A3 = 0x00000020;
                c.RA = 0x801B1D60;
                Dispatcher.Call(c, m, 0x801B171Cu);
                // Only the partner's result decides whether the sequence advances; the first
                // object's V0 is overwritten without being tested.
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000000;
                }
                else
                {
                    c.V0 = 0x00000000;
                    c.V0 = mem.ReadU8(c.S1 + 0x00000024);
                    c.V0 = c.V0 + 1;
                    // The step byte is stored back as a byte, so an increment from 255 wraps to 0.
                    mem.WriteU8(c.S1 + 0x00000024, unchecked((byte)c.V0));
                    c.V0 = 0x00000000;
                }
            }
            else
            {
                c.V0 = 0x00000001;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S1;
                    c.A1 = 0xFFFFFFC0;
                    c.A2 = 0x00000340;
                    c.A3 = 0x00000018;
                    c.RA = 0x801B1D8C;
                    Dispatcher.Call(c, m, 0x801B171Cu);
                    // The sum starts from func_801B163C's result. If that call and both 0x801B171C
                    // calls each return 1, S0 ends at 3 and the method returns 1.
                    c.S0 = c.S0 + c.V0;
                    c.A0 = c.S2;
                    c.A1 = 0xFFFFFC40;
                    c.A2 = 0x000000E0;
                    c.A3 = 0x00000020;
                    c.RA = 0x801B1DA4;
                    Dispatcher.Call(c, m, 0x801B171Cu);
                    c.S0 = c.S0 + c.V0;
                    c.V0 = 0x00000003;
                    // Any total other than exactly 3 leaves the step unchanged and returns 0, so
                    // the caller simply tries again on a later call.
                    if (c.S0 != c.V0)
                    {
                        c.V0 = 0x00000000;
                    }
                    else
                    {
                        c.V0 = 0x00000000;
                        c.V0 = 0x00000001;
                    }
                }
                else
                {
                    c.A0 = c.S1;
                    c.V0 = 0x00000000;
                }
            }
            // Restores the registers saved in the prologue in the matching slots, then releases
            // the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Single check with no step byte. It calls func_801B163C with A1 = 0 and A2 = 0xC, then
        /// calls 0x801B171C for the object and for its partner, and returns 1 only when those two
        /// results sum to 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1DDC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A1 = 0x00000000;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.A2 = 0x0000000c;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = mem.ReadU32(c.S0 + 0x00000018);
            c.A0 = c.A0 + 0x90;
            c.RA = 0x801B1E0C;
            // The func_801B163C result in V0 is overwritten by the next call, so only that call's
            // effect on memory matters here.
            func_801B163C(c, m);
            c.A0 = c.S0;
            c.A1 = 0xFFFFFD40;
            c.A2 = 0x000002c0;
            c.A3 = 0x00000028;
            c.RA = 0x801B1E20;
            Dispatcher.Call(c, m, 0x801B171Cu);
            c.S0 = c.V0;
            c.A0 = c.S1;
            c.A1 = 0xFFFFFF00;
            c.A2 = 0x000003c0;
            c.A3 = 0x00000038;
            c.RA = 0x801B1E38;
            Dispatcher.Call(c, m, 0x801B171Cu);
            c.S0 = c.S0 + c.V0;
            // XOR with 2 gives 0 exactly when the sum is 2, and the unsigned less-than-1 test
            // turns that into 1. For example, sum 2 gives 0 and then 1; sum 1 gives 3 and then 0;
            // sum 3 gives 1 and then 0.
            c.S0 = c.S0 ^ 0x00000002;
            c.V0 = (c.S0 < 0x00000001) ? 1u : 0u;
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Same pattern as func_801B1DDC, with triples (-0x40, 0x40, 0x60) for the object and
        /// (-0x200, 0x280, 0x50) for its partner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1E5C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A1 = 0x00000000;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.A2 = 0x0000000c;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = mem.ReadU32(c.S0 + 0x00000018);
            c.A0 = c.A0 + 0x90;
            c.RA = 0x801B1E8C;
            func_801B163C(c, m);
            c.A0 = c.S0;
            c.A1 = 0xFFFFFFC0;
            c.A2 = 0x00000040;
            c.A3 = 0x00000060;
            c.RA = 0x801B1EA0;
            Dispatcher.Call(c, m, 0x801B171Cu);
            c.S0 = c.V0;
            c.A0 = c.S1;
            c.A1 = 0xFFFFFE00;
            c.A2 = 0x00000280;
            c.A3 = 0x00000050;
            c.RA = 0x801B1EB8;
            Dispatcher.Call(c, m, 0x801B171Cu);
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 ^ 0x00000002;
            c.V0 = (c.S0 < 0x00000001) ? 1u : 0u;
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Same pattern again, except that func_801B163C gets A2 = 0x10 and both objects use A1 =
        /// -0x200.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1EDC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A1 = 0x00000000;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.A2 = 0x00000010;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = mem.ReadU32(c.S0 + 0x00000018);
            c.A0 = c.A0 + 0x90;
            c.RA = 0x801B1F0C;
            func_801B163C(c, m);
            c.A0 = c.S0;
            c.A1 = 0xFFFFFE00;
            c.A2 = 0x00000200;
            c.A3 = 0x00000060;
            c.RA = 0x801B1F20;
            Dispatcher.Call(c, m, 0x801B171Cu);
            c.S0 = c.V0;
            c.A0 = c.S1;
            c.A1 = 0xFFFFFE00;
            c.A2 = 0x00000180;
            c.A3 = 0x00000040;
            c.RA = 0x801B1F38;
            Dispatcher.Call(c, m, 0x801B171Cu);
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 ^ 0x00000002;
            c.V0 = (c.S0 < 0x00000001) ? 1u : 0u;
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Two-step sequence like func_801B1CE0, but without the func_801B163C call. In both steps
        /// the object's and the partner's results must sum to exactly 2. Step 0 then advances the
        /// step byte and returns 0, step 1 returns 1, and any later step returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1F5C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V1 = mem.ReadU8(c.S1 + 0x00000024);
            c.S2 = mem.ReadU32(c.S1 + 0x00000018);
            // V0 = 1 serves here only as the value the step byte is compared with to pick step 1.
            c.V0 = 0x00000001;
            if (c.V1 == 0)
            {
                c.A0 = c.S1;
                c.A1 = 0xFFFFFF80;
                c.A2 = 0x00000080;
                c.A3 = 0x00000020;
                c.RA = 0x801B1FA8;
                Dispatcher.Call(c, m, 0x801B171Cu);
                c.S0 = c.V0;
                c.A0 = c.S2;
                c.A1 = 0x00000000;
                c.A2 = 0x00000180;
                c.A3 = 0x0000000c;
                c.RA = 0x801B1FC0;
                Dispatcher.Call(c, m, 0x801B171Cu);
                c.S0 = c.S0 + c.V0;
                c.V0 = 0x00000002;
                // A sum other than 2 (for example 1, when only one of the two calls reports 1)
                // keeps the sequence at step 0.
                if (c.S0 != c.V0)
                {
                    c.V0 = 0x00000000;
                }
                else
                {
                    c.V0 = 0x00000000;
                    c.V0 = mem.ReadU8(c.S1 + 0x00000024);
                    c.V0 = c.V0 + 1;
                    // The increment is truncated to a byte, so the next call takes the step 1
                    // branch.
                    mem.WriteU8(c.S1 + 0x00000024, unchecked((byte)c.V0));
                    c.V0 = 0x00000000;
                }
            }
            else if (c.V1 == c.V0)
            {
                c.A0 = c.S1;
                c.A1 = 0xFFFFFD00;
                // This step passes A2 = 0 for the object and a positive A1 of 0x80 for the
                // partner.
                c.A2 = 0x00000000;
                c.A3 = 0x00000028;
                c.RA = 0x801B1FF4;
                Dispatcher.Call(c, m, 0x801B171Cu);
                c.S0 = c.V0;
                c.A0 = c.S2;
                c.A1 = 0x00000080;
                c.A2 = 0x00000100;
                c.A3 = 0x0000000c;
                c.RA = 0x801B200C;
                Dispatcher.Call(c, m, 0x801B171Cu);
                c.S0 = c.S0 + c.V0;
                c.V0 = 0x00000002;
                if (c.S0 != c.V0)
                {
                    c.V0 = 0x00000000;
                }
                else
                {
                    c.V0 = 0x00000000;
                    c.V0 = 0x00000001;
                }
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = 0x00000000;
            }
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Three-step sequence on a single object. Steps 0, 1 and 2 each choose an argument triple
        /// for 0x801B171C, and a nonzero result advances the step byte. A step of 3 or more makes
        /// no call and changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B2044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V1 = mem.ReadU8(c.S0 + 0x00000024);
            c.V0 = 0x00000001;
            // The equality result is kept in isOne before V0 is reused. V0 then becomes 1 for
            // steps 0 and 1; the step comes from a byte read (0 to 255), so the signed compare
            // never sees a negative value.
            bool isOne = c.V1 == c.V0;
            c.V0 = ((int)c.V1 < 0x00000002) ? 1u : 0u;
            bool callMove = true;
            if (isOne)
            {
                c.A0 = c.S0;
                c.A1 = 0xFFFFFC00;
                // 0xFFFFFFC0 is -0x40, so step 1 passes two negative values in A1 and A2.
                c.A2 = 0xFFFFFFC0;
                c.A3 = 0x00000008;
            }
            else if (c.V0 != 0)
            {
                c.A0 = c.S0;
                if (c.V1 == 0)
                {
                    c.A1 = 0xFFFFFC00;
                    c.A2 = 0x00000200;
                    c.A3 = 0x00000008;
                }
                else
                {
                    callMove = false;
                }
            }
            else
            {
                // This branch handles steps of 2 and above, but only step 2 gets a call.
                c.V0 = 0x00000002;
                c.A0 = c.S0;
                if (c.V1 == c.V0)
                {
                    c.A1 = 0xFFFFFD00;
                    c.A2 = 0xFFFFFFC0;
                    c.A3 = 0x0000000c;
                }
                else
                {
                    callMove = false;
                }
            }
            // All three step arms share this one call site; A0..A3 were already prepared in
            // whichever branch was taken.
            if (callMove)
            {
                c.RA = 0x801B20C8;
                Dispatcher.Call(c, m, 0x801B171Cu);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.S0 + 0x00000024);
                    c.V0 = c.V0 + 1;
                    // The stored byte wraps at 256. The next invocation reads the new value and
                    // picks the next triple.
                    mem.WriteU8(c.S0 + 0x00000024, unchecked((byte)c.V0));
                }
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Two-step single-object sequence. Step 0 uses (-0x40, 0x40, 8) and step 1 uses (-0x100,
        /// 0x380, 0x14), and a nonzero result from 0x801B171C advances the step byte. Steps 2 and
        /// above do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B20F4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V1 = mem.ReadU8(c.S0 + 0x00000024);
            c.V0 = 0x00000001;
            bool callMove = true;
            if (c.V1 == 0)
            {
                c.A0 = c.S0;
                c.A1 = 0xFFFFFFC0;
                c.A2 = 0x00000040;
                c.A3 = 0x00000008;
            }
            else if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                c.A1 = 0xFFFFFF00;
                c.A2 = 0x00000380;
                c.A3 = 0x00000014;
            }
            else
            {
                c.A0 = c.S0;
                callMove = false;
            }
            if (callMove)
            {
                c.RA = 0x801B214C;
                Dispatcher.Call(c, m, 0x801B171Cu);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.S0 + 0x00000024);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.S0 + 0x00000024, unchecked((byte)c.V0));
                }
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Adds the halfword at 0x80073092 to the halfword at offset 0x22 of the object in A0.
        /// Below 460, it stores flag 0 at offset 0x26 and returns 0. Otherwise it stores flag 1 and
        /// returns 460 minus the sum, narrowed to a signed 16-bit value, which is zero or negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B2178(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3092);
            c.SP -= 24;
            mem.WriteU32(c.SP + 20, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = mem.ReadU16(c.A0 + 0x00000022);
            c.V1 = c.V1 + c.V0;
            // The low 16 bits of the sum are sign-extended before the signed compare with 0x1CC
            // (460). For example, 0x100 + 0xC0 = 0x1C0 = 448, which is below 460, so the flag is 0
            // and the result is 0.
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x000001CC) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S0 = 0x00000000;
                c.A1 = 0x00000000;
            }
            else
            {
                c.S0 = 0x00000000;
                c.V0 = 0x000001CC;
                // The full 32-bit sum is used here. For example, 256 + 256 = 512 gives S0 = 460 -
                // 512 = -52, which the final sign extension keeps as -52.
                c.S0 = c.V0 - c.V1;
                c.A1 = 0x00000001;
            }
            // The flag is written as a halfword.
            mem.WriteU16(c.A0 + 0x00000026, unchecked((ushort)c.A1));
            // A0 = 0x801A94C4, the format-string address passed to FntPrint. A1 still holds the
            // flag at the call.
            c.A0 = 0x801B0000;
            c.A0 = c.A0 - 0x6b3c;
            c.RA = 0x801B21D4;
            SoTN_main.FntPrint(c, m);
            // S0 is callee-saved, so the amount survives FntPrint. It is then narrowed to a signed
            // 16-bit value in V0.
            c.V0 = c.S0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Copies stored coordinate pairs into the two objects referenced at offsets 0x80 and 0x84
        /// of the shared structure. Byte 0x88 then picks one of them as the anchor, and four arm
        /// points are built outward from it. Two arms come from the anchor's angles at 0x10 and
        /// 0x0C, scaled by 672 and 448. The other two come from its partner's angles at 0x0C and
        /// 0x10, scaled by 448 and 672. The halfword at 0x14 of the shared structure mirrors every
        /// angle and picks which span gets negated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B21F0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3c48);
            c.SP -= 48;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            // The object at base+0x80 takes the words at base+0xBC and base+0xC0 into its offsets
            // 0x1C and 0x20; the object at base+0x84 then does the same from base+0x178 and
            // base+0x17C.
            c.S1 = mem.ReadU32(c.V1 + 0x00000080);
            c.V0 = mem.ReadU32(c.V1 + 0x000000bc);
            mem.WriteU32(c.S1 + 0x0000001c, c.V0);
            c.V0 = mem.ReadU32(c.V1 + 0x000000c0);
            mem.WriteU32(c.S1 + 0x00000020, c.V0);
            c.S1 = mem.ReadU32(c.V1 + 0x00000084);
            c.V0 = mem.ReadU32(c.V1 + 0x00000178);
            mem.WriteU32(c.S1 + 0x0000001c, c.V0);
            c.V0 = mem.ReadU32(c.V1 + 0x0000017c);
            mem.WriteU32(c.S1 + 0x00000020, c.V0);
            // A zero byte at base+0x88 anchors the chain on the object at base+0x80; any other
            // value anchors it on the object at base+0x84.
            c.V0 = mem.ReadU8(c.V1 + 0x00000088);
            if (c.V0 == 0)
            {
                c.S1 = mem.ReadU32(c.V1 + 0x00000080);
            }
            else
            {
                c.S1 = mem.ReadU32(c.V1 + 0x00000084);
            }
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            // S4 and S2 start as the anchor's pair at 0x1C and 0x20, which was just refreshed
            // above.
            c.S4 = mem.ReadU32(c.S1 + 0x0000001c);
            c.V0 = mem.ReadU16(c.V0 + 0x0014);
            c.S2 = mem.ReadU32(c.S1 + 0x00000020);
            // A zero halfword at base+0x14 makes the angle field + 0xC00; a nonzero one makes it
            // 0xC00 - field, mirroring the angle about 0xC00. In libgte units, where 4096 is a
            // full turn, 0xC00 is three quarters of a turn.
            if (c.V0 == 0)
            {
                c.V0 = 0x00000c00;
                c.V0 = mem.ReadU16(c.S1 + 0x00000010);
                c.V0 = c.V0 + 0x00000c00;
            }
            else
            {
                c.V0 = 0x00000c00;
                c.V1 = mem.ReadU16(c.S1 + 0x00000010);
                c.V0 = c.V0 - c.V1;
            }
            // The shift pair sign-extends the angle to 16 bits before it is passed to rcos.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B22B4;
            SoTN_main.rcos(c, m);
            // This shift-add sequence multiplies by 672: ((v*4 + v)*4 + v)*32 = 21*32*v. For
            // example, field 0 with the flag clear gives angle 0xC00, where rcos is 0 and rsin is
            // -4096, so S3 = S4 and S2 drops by 672*4096 = 0x2A0000.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.S3 = c.S4 - c.V1;
            c.A0 = c.S0;
            c.RA = 0x801B22D4;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.S2 = c.S2 + c.V1;
            // The end of the first arm is stored at the anchor's offsets 0x28 and 0x2C.
            mem.WriteU32(c.S1 + 0x00000028, c.S3);
            mem.WriteU32(c.S1 + 0x0000002c, c.S2);
            c.V0 = mem.ReadU16(c.V0 + 0x0014);
            if (c.V0 == 0)
            {
                c.V0 = 0x00000c00;
                c.V0 = mem.ReadU16(c.S1 + 0x0000000c);
                c.V0 = c.V0 + 0x00000c00;
            }
            else
            {
                c.V0 = 0x00000c00;
                c.V1 = mem.ReadU16(c.S1 + 0x0000000c);
                c.V0 = c.V0 - c.V1;
            }
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B2334;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (v*8 - v)*64 = 448*v, the length of the second arm; S5 becomes its first coordinate.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 6;
            c.S5 = c.S3 - c.V1;
            c.RA = 0x801B234C;
            SoTN_main.rsin(c, m);
            // A0 is computed only after rsin returns. It holds S4 - S5, the first-coordinate span
            // of the two anchor arms, and is stored at offset 0x14.
            c.A0 = c.S4 - c.S5;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.V1 = c.V1 << 6;
            mem.WriteU32(c.S1 + 0x00000014, c.A0);
            c.V0 = mem.ReadU16(c.V0 + 0x0014);
            if (c.V0 != 0)
            {
                c.S2 = c.S2 + c.V1;
            }
            else
            {
                c.S2 = c.S2 + c.V1;
                // When the flag is zero, the span is replaced by its 32-bit negation.
                c.V0 = 0x00000000 - c.A0;
                mem.WriteU32(c.S1 + 0x00000014, c.V0);
            }
            // The chain point S5, and the second coordinate minus 0x40000, go into the first two
            // words of the shared structure.
            c.V1 = 0xFFFC0000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.V1 = c.S2 + c.V1;
            mem.WriteU32(c.V0 + 0x0000, c.S5);
            mem.WriteU32(c.V0 + 0x0004, c.V1);
            c.V0 = mem.ReadU16(c.V0 + 0x0014);
            // From here on, S1 is the anchor's partner. Its two arms extend from S5 with the signs
            // reversed: cosine terms are added and sine terms are subtracted.
            c.S1 = mem.ReadU32(c.S1 + 0x00000018);
            if (c.V0 == 0)
            {
                c.V0 = 0x00000c00;
                c.V0 = mem.ReadU16(c.S1 + 0x0000000c);
                c.V0 = c.V0 + 0x00000c00;
            }
            else
            {
                c.V0 = 0x00000c00;
                c.V1 = mem.ReadU16(c.S1 + 0x0000000c);
                c.V0 = c.V0 - c.V1;
            }
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B23D0;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 6;
            // S3 = S5 + 448*cos of the partner's angle at 0x0C.
            c.S3 = c.S5 + c.V1;
            c.A0 = c.S0;
            c.RA = 0x801B23E8;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 6;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.S2 = c.S2 - c.V1;
            // The partner's 0x28 and 0x2C receive the end of its first arm.
            mem.WriteU32(c.S1 + 0x00000028, c.S3);
            mem.WriteU32(c.S1 + 0x0000002c, c.S2);
            c.V0 = mem.ReadU16(c.V0 + 0x0014);
            if (c.V0 == 0)
            {
                c.V0 = 0x00000c00;
                c.V0 = mem.ReadU16(c.S1 + 0x00000010);
                c.V0 = c.V0 + 0x00000c00;
            }
            else
            {
                c.V0 = 0x00000c00;
                c.V1 = mem.ReadU16(c.S1 + 0x00000010);
                c.V0 = c.V0 - c.V1;
            }
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801B2440;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            // S4 = S3 + 672*cos of the partner's angle at 0x10; with S2 below, this gives the
            // chain's last point, stored at the partner's 0x1C and 0x20.
            c.S4 = c.S3 + c.V1;
            c.A0 = c.S0;
            c.RA = 0x801B2460;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.S2 = c.S2 - c.V1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            // The span S5 - S4 is stored at the partner's 0x14 and negated when the flag is
            // nonzero, the opposite of the anchor's rule.
            c.V1 = c.S5 - c.S4;
            mem.WriteU32(c.S1 + 0x0000001c, c.S4);
            mem.WriteU32(c.S1 + 0x00000020, c.S2);
            mem.WriteU32(c.S1 + 0x00000014, c.V1);
            c.V0 = mem.ReadU16(c.V0 + 0x0014);
            if (c.V0 == 0)
            {
                c.V0 = 0x00000000 - c.V1;
            }
            else
            {
                c.V0 = 0x00000000 - c.V1;
                mem.WriteU32(c.S1 + 0x00000014, c.V0);
            }
            // Restores all seven saved registers from their slots in the 48-byte frame, then
            // releases it.
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
            return;
        }
    }
}
