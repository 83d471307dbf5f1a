/*
 * Three routines that run against a MIPS-style CPU context and memory image, passing values in
 * registers. Arguments arrive in A0–A3 (and on the caller's stack), and results go to memory or
 * V0. Each routine that uses saved registers or makes calls spills RA and the S registers into its
 * own stack frame and restores them before returning. The routines share no state except the
 * memory they read and write; none depends on another having run first.
 */
namespace Recompiled
{
    public static partial class SoTN_rlib
    {
        /// <summary>
        /// Builds a sequence of 16-entry colour tables that step from one table toward another, one
        /// step per index. Each blended table is uploaded with LoadImage, and the handle from
        /// GetClut is stored into a halfword array. A3 gives the number of steps and A0 points at a
        /// base x/y pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RLIB_ClutLerp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The explicit cast throws if the memory object is not a PSMemory.
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // 96-byte frame: offsets 16–47 hold the 16 blended colours, 48–55 hold an x, y, width,
            // height record, and 64–95 hold the saved registers.
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S5);
            // Offset 112 in the new frame is offset 16 in the caller's frame, the fifth-argument
            // slot, so S5 is the caller's starting index into the output array.
            c.S5 = mem.ReadU16(c.SP + 112u);
            mem.WriteU32(c.SP + 72u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u;
            mem.WriteU32(c.SP + 92u, c.RA);
            mem.WriteU32(c.SP + 88u, c.S6);
            mem.WriteU32(c.SP + 80u, c.S4);
            mem.WriteU32(c.SP + 76u, c.S3);
            mem.WriteU32(c.SP + 68u, c.S1);
            c.V1 = mem.ReadU16(c.S2);
            c.V0 = 16u;
            // Width 16 and height 1 describe a single row of 16 halfwords, matching the buffer
            // built below.
            mem.WriteU16(c.SP + 52u, (ushort)c.V0);
            c.V0 = 1u;
            c.S1 = c.A3;
            c.A1 = (uint)(c.A1 & 65535u);
            // Each table is 16 halfwords, which is 32 bytes, so the index is shifted left by 5 to
            // get the byte offset; S4 is the source table and S3 the target.
            c.A1 = c.A1 << 5;
            mem.WriteU16(c.SP + 54u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = c.V0 - 13364u;
            c.S4 = c.A1 + c.V0;
            c.A2 = (uint)(c.A2 & 65535u);
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // A zero or negative step count skips all work; only the x field of the record is
            // written.
            if ((int)c.S1 <= (int)0)
            {
                mem.WriteU16(c.SP + 48u, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.SP + 48u, (ushort)c.V1);
                c.S6 = 4096u;
                // Step S0 in fixed point with 4096 as 1.0; it is divided by the step count to get
                // the blend weight.
                c.V0 = c.S0 << 12;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S1 != 0u)
                    {
                        // The divide mirrors the hardware's special cases: with S1 positive here,
                        // neither the zero-divisor nor the overflow break can fire.
                        if (c.V0 == 2147483648u && c.S1 == 0xffffffffu)
                        {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 0xffffffffu;
                    if (c.S1 != c.At)
                    {
                        c.At = 2147483648u;
                    }
                    else
                    {
                        c.At = 2147483648u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // T5 weights the target and T6 = 4096 − T5 weights the source; with 4 steps,
                    // step 1 gives T5 = 1024 and T6 = 3072.
                    c.T6 = c.S6 - c.T5;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each colour splits into three 5-bit fields (bits 0–4, 5–9, 10–14), and
                        // each field is blended as (source·T6 + target·T5) >> 12. For example,
                        // source red 31 and target 0 at step 1 of 4 give 95232 >> 12 = 23.
                        // Products stay below 31·4096, so nothing overflows.
                        c.A1 = mem.ReadU16(c.T2);
                        c.V0 = c.A1 & 31u;
                        ulong loOut_L00080F98 = (ulong)(int)c.V0 * (ulong)(int)c.T6;
                        c.LO = (uint)loOut_L00080F98;
                        c.HI = (uint)(loOut_L00080F98 >> 32);
                        c.T0 = mem.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        ulong loOut_L00080FBC = (ulong)(int)c.V0 * (ulong)(int)c.T5;
                        c.LO = (uint)loOut_L00080FBC;
                        c.HI = (uint)(loOut_L00080FBC >> 32);
                        c.A0 = mem.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        ulong loOut_L00080FE0 = (ulong)(int)c.V0 * (ulong)(int)c.T6;
                        c.LO = (uint)loOut_L00080FE0;
                        c.HI = (uint)(loOut_L00080FE0 >> 32);
                        c.V1 = mem.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        ulong loOut_L00081004 = (ulong)(int)c.V0 * (ulong)(int)c.T5;
                        c.LO = (uint)loOut_L00081004;
                        c.HI = (uint)(loOut_L00081004 >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        ulong loOut_L00081028 = (ulong)(int)c.A0 * (ulong)(int)c.T6;
                        c.LO = (uint)loOut_L00081028;
                        c.HI = (uint)(loOut_L00081028 >> 32);
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // Bit 15 of the result is set if either input colour has it set; it is not
                        // blended.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        ulong loOut_L00081058 = (ulong)(int)c.V1 * (ulong)(int)c.T5;
                        c.LO = (uint)loOut_L00081058;
                        c.HI = (uint)(loOut_L00081058 >> 32);
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        // T4 is bumped before the test, so entries 0–14 are written inside the
                        // loop and entry 15 after the break, giving exactly 16 writes.
                        c.V0 = ((int)c.T4 < ((int)(16)) ? 1u : 0u);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        mem.WriteU16(c.V1, (ushort)c.A1);
                    }
                    mem.WriteU16(c.V1, (ushort)c.A1);
                    c.A0 = c.SP + 48u;
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    // The record's y becomes the base y plus the step number, so each step's table
                    // lands on its own row.
                    c.V0 = c.V0 + c.S0;
                    mem.WriteU16(c.SP + 50u, (ushort)c.V0);
                    c.RA = 2149236700u;
                    // LoadImage receives the record pointer in A0 and the 16-colour buffer in A1.
                    SoTN_main.LoadImage(c, m);
                    // The x and y are reloaded sign-extended from the record as GetClut's
                    // arguments; its result comes back in V0.
                    c.A0 = (uint)(short)mem.ReadU16(c.SP + 48u);
                    c.A1 = (uint)(short)mem.ReadU16(c.SP + 50u);
                    c.RA = 2149236716u;
                    SoTN_main.GetClut(c, m);
                    // The handle for step S0 is stored at halfword index S5 + S0 of a fixed array.
                    // Because S0 runs from 0 to count − 1, step 0 is an exact copy of the source
                    // and the target itself is never reached.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792u;
                    c.At = c.At + c.V1;
                    mem.WriteU16(c.At - 16124u, (ushort)c.V0);
                    c.V0 = ((int)c.S0 < (int)c.S1 ? 1u : 0u);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // All saved registers are restored and the frame is released on both paths.
            c.RA = mem.ReadU32(c.SP + 92u);
            c.S6 = mem.ReadU32(c.SP + 88u);
            c.S5 = mem.ReadU32(c.SP + 84u);
            c.S4 = mem.ReadU32(c.SP + 80u);
            c.S3 = mem.ReadU32(c.SP + 76u);
            c.S2 = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
            return;
        }
        /// <summary>
        /// Works out a side offset and a level from a position read through a global pointer. It
        /// then calls a function pointer, also read from a fixed address, with the first argument,
        /// the level and the side offset. The call is skipped entirely when the level would be zero
        /// or less.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RLIB_PlaySfxPositional(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400u;
            // The pointer is read at call time; halfwords +2 and +6 of the structure it points to
            // are used as horizontal and vertical coordinates.
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
            // A1 is the signed horizontal distance from 128.
            c.A1 = c.V0 - 128u;
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = (uint)(0u - c.V0);
            }
            c.V0 = c.V0 - 32u;
            // Side offset = (|A1| − 32) >> 5, arithmetic shift. For example, x = 200 gives (72 −
            // 32) >> 5 = 1, and x = 20 gives (108 − 32) >> 5 = 2, then negated to −2 below.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < ((int)(9)) ? 1u : 0u);
            // The offset is clamped to 0–8 on its 16-bit value, so positions within 32 of the
            // centre produce 0.
            if (c.V0 == 0)
            {
                c.A2 = 8u;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0u;
            }
            // The sign of the horizontal distance is restored, giving a final range of −8 to 8.
            if ((int)c.A1 < 0)
            {
                c.A2 = 0u - c.A2;
            }
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = (uint)(0u - c.V0);
            }
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            // Horizontal distance beyond 96 counts toward attenuation.
            c.A1 = c.V0 - 96u;
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(0u - c.V0);
            }
            c.V0 = c.V0 - 112u;
            // Vertical distance from 128 beyond 112 is added only when positive.
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // A negative 16-bit total is treated as 0; otherwise it is halved with the sign kept.
            // For example, x = 300 and y = 300 give 76 + 60 = 136, which halves to 68.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127u;
            // Level = 127 minus the halved distance; the example above yields 59, and nearby
            // positions yield 127.
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                // Both the first argument and the side offset are passed sign-extended from 16
                // bits, with the level in A1.
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149237028u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        /// <summary>
        /// Steps a popup object through a state byte at +43, using A0 as the object pointer. State
        /// 0 counts byte +19 toward zero and moves to state 1 or 2. States 1 and 2 shift several
        /// halfword fields by a growing amount and then call RLIB_PrimDecreaseBrightness. Any state
        /// of 3 or more does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RLIB_StageNamePopupDissolver(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V1 = mem.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < ((int)(2)) ? 1u : 0u);
                c.V0 = mem.ReadU8(c.A0 + 31u);
                // Counter +31 rises by one per call until it reaches 20.
                c.V0 = ((c.V0 < ((uint)((int)(20))) ? 1u : 0u));
                if (c.V0 == 0)
                {
                    c.V1 = 3435921408u;
                }
                else
                {
                    c.V1 = 3435921408u;
                    c.V0 = mem.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.A0 + 31u, (byte)c.V0);
                }
                c.V0 = mem.ReadU8(c.A0 + 31u);
                c.V1 = c.V1 | 52429u;
                // Multiplying by this constant and shifting the high word right by 2 divides by 5,
                // so the counter gives a step of 0–4 (for example, 10 gives 2).
                ulong loOut_L00081668 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)loOut_L00081668;
                c.HI = (uint)(loOut_L00081668 >> 32);
                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = mem.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 & 255u;
                c.V0 = c.V1 + c.V0;
                // The step is added to halfword +8, which is mirrored into +32 and +44; +20 grows
                // by the same step. All of these wrap at 16 bits.
                mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
                mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 20u);
                c.A2 = mem.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 20u, (ushort)c.V1);
                mem.WriteU16(c.A0 + 44u, (ushort)c.A2);
                c.RA = 2149237492u;
                // The call receives the object in A0 and 4 in A1.
                RLIB_PrimDecreaseBrightness(c, m);
            }
            else
            {
                c.V0 = ((int)c.V1 < ((int)(2)) ? 1u : 0u);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0u)
                    {
                        // Values below 128 count down and values of 128 or more count up, wrapping
                        // past 255. For example, 3 reaches 0 after three calls and switches to
                        // state 1, while 250 wraps after six calls and switches to state 2.
                        c.V0 = mem.ReadU8(c.A0 + 19u);
                        c.V0 = ((c.V0 < ((uint)((int)(128))) ? 1u : 0u));
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 - 1u;
                            mem.WriteU8(c.A0 + 19u, (byte)c.V0);
                            c.V0 = (uint)(c.V0 & 255u);
                            if (c.V0 != 0)
                            {
                                c.V0 = 1u;
                            }
                            else
                            {
                                c.V0 = 1u;
                                mem.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU8(c.A0 + 19u, (byte)c.V0);
                            c.V0 = (uint)(c.V0 & 255u);
                            if (c.V0 != 0)
                            {
                                c.V0 = 2u;
                            }
                            else
                            {
                                c.V0 = 2u;
                                mem.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        }
                        // Only the call that changes the state reaches the setup below; movement
                        // begins on the next call.
                        c.V1 = mem.ReadU8(c.A0 + 43u);
                        if (c.V1 == 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            if (c.V1 != c.V0)
                            {
                                // State 2 uses the record at +4 and state 1 the record at +16.
                                c.A1 = c.A0 + 4u;
                            }
                            else
                            {
                                c.A1 = c.A0 + 4u;
                                c.A1 = c.A0 + 16u;
                            }
                            c.A3 = 80u;
                            c.A2 = 1u;
                            // Writes 80 into bytes 0–2 of two records 24 bytes apart, six bytes in
                            // all.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V1 = 2u;
                                c.V0 = c.A1 + 2u;
                                while (true)
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    mem.WriteU8(c.V0, (byte)c.A3);
                                    c.V1 = c.V1 - 1u;
                                    if ((int)c.V1 < 0)
                                    {
                                        break;
                                    }
                                    c.V0 = c.V0 - 1u;
                                }
                                c.V0 = c.V0 - 1u;
                                c.A2 = c.A2 - 1u;
                                if ((int)c.A2 < 0)
                                {
                                    break;
                                }
                                c.A1 = c.A1 + 24u;
                            }
                            c.A1 = c.A1 + 24u;
                            // The step counter restarts at 0 so the new state begins with a step
                            // of zero.
                            mem.WriteU8(c.A0 + 31u, (byte)0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU8(c.A0 + 31u);
                        c.V0 = ((c.V0 < ((uint)((int)(20))) ? 1u : 0u));
                        if (c.V0 == 0)
                        {
                            c.V1 = 3435921408u;
                        }
                        else
                        {
                            c.V1 = 3435921408u;
                            c.V0 = mem.ReadU8(c.A0 + 31u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU8(c.A0 + 31u, (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8(c.A0 + 31u);
                        c.V1 = c.V1 | 52429u;
                        ulong loOut_L000816E4 = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)loOut_L000816E4;
                        c.HI = (uint)(loOut_L000816E4 >> 32);
                        c.A1 = 4u;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = mem.ReadU16(c.A0 + 8u);
                        c.A2 = c.V1 & 255u;
                        // State 2 mirrors state 1, but subtracts the step from +8 and +20 instead
                        // of adding it.
                        c.V0 = c.V0 - c.A2;
                        mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
                        mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 20u);
                        c.V1 = mem.ReadU16(c.A0 + 8u);
                        c.V0 = c.V0 - c.A2;
                        mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.A0 + 44u, (ushort)c.V1);
                        c.RA = 2149237492u;
                        RLIB_PrimDecreaseBrightness(c, m);
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
    }
}
