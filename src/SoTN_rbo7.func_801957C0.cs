/*
 * Per-call handlers for object records kept in emulated memory. Each func_ method takes a record
 * pointer in A0, keeps it in S0 or S1, and branches on the halfword step at +44 (one of them also
 * uses a substep at +46), so repeated calls move the object through successive stages. Register
 * state lives in CpuContext, and callee-saved registers are spilled to a frame below SP, then
 * reloaded on every exit path. Two handlers read the record 188 bytes before their own: one uses
 * it as a trigger, the other as a source of position words and a table index. Random_rbo7 advances
 * a shared seed that func_80195A8C draws from, and RBO7_Update lets a hook decide whether the
 * update body runs.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo7
    {

        /// <summary>
        /// Two-level state machine on step +44 and substep +46. Step 0 initializes and may jump
        /// straight to step 2 or 3. Steps 2 and 3 wait for a byte in the preceding record, and step
        /// 2 then runs a 64-call countdown. Step 1 and unknown steps do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801957C0(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory argument to be a PSMemory; any other implementation
            // makes it throw InvalidCastException.
            PSMemory M = (PSMemory)m;
            unchecked
            {
                // Reserves a 32-byte frame and saves S0, RA and S1 there; label3 reloads them and
                // pops the frame, and every path ends there.
                c.SP = c.SP - 32;
                M.WriteU32(c.SP + (uint)16, c.S0);
                c.S0 = c.A0;
                M.WriteU32(c.SP + (uint)24, c.RA);
                M.WriteU32(c.SP + (uint)20, c.S1);
                c.A0 = M.ReadU16(c.S0 + (uint)44);
                c.S1 = 2u;
                // Step 2 continues below this block and step 0 falls into initialization. Step 3
                // goes to label1, while step 1 and every other value return at once.
                if (c.A0 == c.S1)
                {
                    c.V0 = ((int)c.A0 < 3) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.A0 < 3) ? 1u : 0;
                    if (c.V0 != 0u)
                    {
                        if (c.A0 != 0u)
                        {
                            goto label3;
                        }
                    }
                    else
                    {
                        c.V0 = 3u;
                        if (c.A0 != c.V0)
                        {
                            goto label3;
                        }
                        goto label1;
                    }
                    // Step 0 initializes from the descriptor at the fixed base plus 1092.
                    // Parameter 2 at +48 then forces step 2 and parameter 3 forces step 3; any
                    // other value leaves whatever step the initializer left.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + (uint)1092;
                    c.RA = 2149144608u;
                    RBO7_InitializeEntity(c, m);
                    c.V0 = M.ReadU16(c.S0 + (uint)48);
                    // +60 is cleared on both branches; only the step write differs.
                    if (c.V0 != c.S1)
                    {
                        M.WriteU16(c.S0 + (uint)60, (ushort)0);
                    }
                    else
                    {
                        M.WriteU16(c.S0 + (uint)60, (ushort)0);
                        c.V0 = 2u;
                        M.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
                    }
                    c.V1 = M.ReadU16(c.S0 + (uint)48);
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 3u;
                        goto label3;
                    }
                    c.V0 = 3u;
                    M.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
                    goto label3;
                }
                // Substep 0 polls the neighbour record and substep 1 sets the word at +8. Substep
                // 2 is the countdown at label0, and any other substep returns.
                c.V1 = M.ReadU16(c.S0 + (uint)46);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto label3;
                        }
                    }
                    else
                    {
                        if (c.V1 != c.A0)
                        {
                            goto label3;
                        }
                        goto label0;
                    }
                    // V1 becomes ((p*3)<<4 - p)<<2 = 188*p for parameter p. The byte read is
                    // therefore +132 of the record 188*p bytes earlier; for p = 1 that is S0 - 56.
                    c.V0 = M.ReadU16(c.S0 + (uint)48);
                    M.WriteU16(c.S0 + (uint)86, (ushort)0);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = c.S0 - c.V1;
                    c.V0 = M.ReadU8(c.V0 + (uint)132);
                    // While that byte is zero, the substep stays 0 and +86 stays cleared, so the
                    // poll repeats on every call.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 4u;
                        goto label3;
                    }
                    // Once the byte is nonzero, +86 becomes 4 and the counter at +128 is loaded
                    // with 64. label2 then advances the substep from 0 to 1.
                    c.V0 = 4u;
                    M.WriteU16(c.S0 + (uint)86, (ushort)c.V0);
                    c.V0 = M.ReadU16(c.S0 + (uint)46);
                    c.V1 = 64u;
                    M.WriteU16(c.S0 + (uint)128, (ushort)c.V1);
                    goto label2;
                }
                // +8 gets 49152 when the halfword at +20 is nonzero. When it is zero, +8 gets
                // 0xFFFF0000|16384, which is -49152 as a signed word.
                c.V0 = M.ReadU16(c.S0 + (uint)20);
                if (c.V0 != 0u)
                {
                    c.V0 = 49152u;
                }
                else
                {
                    c.V0 = 49152u;
                    c.V0 = 4294901760u;
                    c.V0 = c.V0 | 16384u;
                }
                M.WriteU32(c.S0 + (uint)8, c.V0);
                c.V0 = M.ReadU16(c.S0 + (uint)46);
                // The substep goes from 1 to 2, and control falls into the countdown in this same
                // call.
                c.V0 = c.V0 + 1u;
                M.WriteU16(c.S0 + (uint)46, (ushort)c.V0);
                // Decrements +128 once per call. The first decrement happens in the substep-1
                // call, so 64 calls in all bring it to zero. At zero the substep becomes 3 and the
                // halfword at +36 drops by 2.
                label0:
                c.RA = 2149144832u;
                func_801996A0(c, m);
                c.V0 = M.ReadU16(c.S0 + (uint)128);
                c.V0 = c.V0 - 1u;
                M.WriteU16(c.S0 + (uint)128, (ushort)c.V0);
                // Shifting left by 16 tests only the low halfword, matching the 16-bit value just
                // stored.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    goto label3;
                }
                c.V1 = M.ReadU16(c.S0 + (uint)46);
                c.V0 = M.ReadU16(c.S0 + (uint)36);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 - 2u;
                M.WriteU16(c.S0 + (uint)36, (ushort)c.V0);
                M.WriteU16(c.S0 + (uint)46, (ushort)c.V1);
                goto label3;
                // Step 3 acts only in substep 0. It repeats the same 188*p poll and, when the byte
                // is nonzero, writes 2 to +86 and moves the substep to 1; later calls change
                // nothing.
                label1:
                c.V0 = M.ReadU16(c.S0 + (uint)46);
                if (c.V0 != 0u)
                {
                    goto label3;
                }
                c.V0 = M.ReadU16(c.S0 + (uint)48);
                M.WriteU16(c.S0 + (uint)86, (ushort)0);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = c.S0 - c.V1;
                c.V0 = M.ReadU8(c.V0 + (uint)132);
                if (c.V0 == 0u)
                {
                    c.V1 = 2u;
                    goto label3;
                }
                c.V1 = 2u;
                c.V0 = M.ReadU16(c.S0 + (uint)46);
                M.WriteU16(c.S0 + (uint)86, (ushort)c.V1);
                // Both paths into label2 leave the current substep in V0, so this stores substep +
                // 1.
                label2:
                c.V0 = c.V0 + 1u;
                M.WriteU16(c.S0 + (uint)46, (ushort)c.V0);
                // Shared exit: restores RA, S1 and S0 from the frame and releases its 32 bytes.
                label3:
                c.RA = M.ReadU32(c.SP + (uint)24);
                c.S1 = M.ReadU32(c.SP + (uint)20);
                c.S0 = M.ReadU32(c.SP + (uint)16);
                c.SP = c.SP + 32;
            }
        }

        /// <summary>
        /// Makes the object track the record 188 bytes before it. Step 0 initializes with the
        /// descriptor at base plus 1092 and falls into step 1. Each step-1 call copies that
        /// record's words at 0 and 4 and its halfword at 20, then fills +16, +18, +70 and +71 from
        /// tables. Other steps return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801959A0(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            unchecked
            {
                c.SP = c.SP - 24;
                M.WriteU32(c.SP + (uint)16, c.S0);
                c.S0 = c.A0;
                M.WriteU32(c.SP + (uint)20, c.RA);
                c.V1 = M.ReadU16(c.S0 + (uint)44);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0)
                    {
                        goto label1;
                    }
                    goto label0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)1092;
                c.RA = 2149145056u;
                RBO7_InitializeEntity(c, m);
                label0:
                c.A1 = (uint)(short)M.ReadU16(c.S0 - (uint)102);
                c.V0 = M.ReadU16(c.S0 - (uint)168);
                c.V1 = M.ReadU32(c.S0 - (uint)188);
                c.A0 = M.ReadU32(c.S0 - (uint)184);
                // The neighbour's +86 minus 35 becomes an index, clamped only below at 0: 37 gives
                // 2, and 30 gives 0.
                c.A1 = c.A1 - 35u;
                M.WriteU16(c.S0 + (uint)20, (ushort)c.V0);
                M.WriteU32(c.S0 + (uint)0, c.V1);
                if ((int)c.A1 >= 0)
                {
                    M.WriteU32(c.S0 + (uint)4, c.A0);
                }
                else
                {
                    M.WriteU32(c.S0 + (uint)4, c.A0);
                    c.A1 = 0u;
                }
                // The index picks a byte from the table at base plus 1892. That byte selects a
                // 4-byte entry at base plus 1868, so byte value 3 reads base plus 1880.
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.A1 = M.ReadU8(c.At + (uint)1892);
                c.V1 = 2149056512u;
                c.V1 = c.V1 + (uint)1868;
                c.V0 = c.A1 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = M.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                // The shift left 24 and arithmetic shift right 24 sign-extend the byte, so 0xFF is
                // stored as -1 (0xFFFF).
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                M.WriteU16(c.S0 + (uint)16, (ushort)c.V0);
                c.V0 = M.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                M.WriteU16(c.S0 + (uint)18, (ushort)c.V0);
                // Entry bytes 2 and 3 are copied unsigned into the bytes at +70 and +71.
                c.V0 = M.ReadU8(c.V1);
                M.WriteU8(c.S0 + (uint)70, (byte)c.V0);
                c.V0 = M.ReadU8(c.V1 + 1u);
                // -150 is the neighbour's +38. Unless it equals 25, the routine at the fixed
                // dispatched address is called with this object in A0.
                c.V1 = M.ReadU16(c.S0 - (uint)150);
                M.WriteU8(c.S0 + (uint)71, (byte)c.V0);
                c.V0 = 25u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149145208u;
                    Dispatcher.Call(c, m, 2149159660u);
                }
                label1:
                c.RA = M.ReadU32(c.SP + (uint)20);
                c.S0 = M.ReadU32(c.SP + (uint)16);
                c.SP = c.SP + 24;
            }
        }

        /// <summary>
        /// Handler for an object launched at a random angle. Bit 1 of the word at base plus 1480
        /// sends it straight to the dispatched call. Otherwise step 0 sets it up, step 1 animates
        /// and grows it, step 2 slows it and counts animation loops, and step 3 fades it until its
        /// animation ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195A8C(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            unchecked
            {
                // When bit 1 is set, A0 still holds the object pointer, so label3 passes it to the
                // dispatched routine and returns.
                c.V0 = 2149056512u;
                c.V0 = M.ReadU32(c.V0 + (uint)1480);
                c.SP = c.SP - 32;
                M.WriteU32(c.SP + (uint)20, c.S1);
                c.S1 = c.A0;
                M.WriteU32(c.SP + (uint)24, c.RA);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    // S0 is saved on both branches because the shared epilogue reloads it.
                    M.WriteU32(c.SP + (uint)16, c.S0);
                    goto label3;
                }
                M.WriteU32(c.SP + (uint)16, c.S0);
                // Step 1 runs the code after this block and step 0 falls into initialization. Step
                // 2 goes to label0, step 3 to label1, and anything else returns.
                c.V1 = M.ReadU16(c.S1 + (uint)44);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto label2;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3u;
                            goto label0;
                        }
                        c.V0 = 3u;
                        if (c.V1 == c.V0)
                        {
                            c.A1 = c.S1;
                            goto label1;
                        }
                        c.A1 = c.S1;
                        goto label2;
                    }
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + (uint)1104;
                    c.RA = 2149145348u;
                    RBO7_InitializeEntity(c, m);
                    // Sets fixed bytes after initialization: 16 at +24, 7 at +25, and 6 at both
                    // +70 and +71.
                    c.V0 = 16u;
                    M.WriteU8(c.S1 + (uint)24, (byte)c.V0);
                    c.V0 = 7u;
                    M.WriteU8(c.S1 + (uint)25, (byte)c.V0);
                    c.V0 = 6u;
                    M.WriteU8(c.S1 + (uint)71, (byte)c.V0);
                    M.WriteU8(c.S1 + (uint)70, (byte)c.V0);
                    c.RA = 2149145380u;
                    // Random_rbo7 leaves 0..255 in V0, and +30 gains 384 - 3*rand. With +30 = 0
                    // and rand = 100 it becomes 84. That value, sign-extended, is the angle passed
                    // in A0, which is reloaded from S0 before each rsin and rcos call.
                    Random_rbo7(c, m);
                    c.V1 = c.V0 << 1;
                    c.A1 = M.ReadU16(c.S1 + (uint)30);
                    c.V1 = c.V1 + c.V0;
                    c.A1 = c.A1 + (uint)384;
                    c.A1 = c.A1 - c.V1;
                    c.S0 = c.A1 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    M.WriteU16(c.S1 + (uint)30, (ushort)c.A1);
                    c.RA = 2149145420u;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    // +2 gains (rsin*8)>>12 and +6 gains (-(rcos*28))>>12, both with arithmetic
                    // shifts. For example, rsin returning 4096 adds 8 to +2.
                    c.V0 = c.V0 << 3;
                    c.V1 = M.ReadU16(c.S1 + (uint)2);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    M.WriteU16(c.S1 + (uint)2, (ushort)c.V1);
                    c.RA = 2149145448u;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V1 = c.V0 << 3;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = 0u - c.V1;
                    c.V0 = M.ReadU16(c.S1 + (uint)6);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V0 = c.V0 + c.V1;
                    M.WriteU16(c.S1 + (uint)6, (ushort)c.V0);
                    c.RA = 2149145488u;
                    // The full words at +8 and +12 get 24*rsin and -24*rcos with no shift.
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 3;
                    M.WriteU32(c.S1 + (uint)8, c.V1);
                    c.RA = 2149145512u;
                    SoTN_main.rcos(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 3;
                    c.V1 = 0u - c.V1;
                    // +26 and +28 start at 96 and the byte counter at +134 at 0. Initialization
                    // then falls into step 1 in the same call.
                    c.V0 = 96u;
                    M.WriteU32(c.S1 + (uint)12, c.V1);
                    M.WriteU16(c.S1 + (uint)26, (ushort)c.V0);
                    M.WriteU16(c.S1 + (uint)28, (ushort)c.V0);
                    M.WriteU8(c.S1 + (uint)134, (byte)0);
                }
                // Step 1 animates with the script at base plus 1636 and calls func_80199F2C with 2
                // when RBO7_AnimateEntity returns 0. It then runs func_801996A0 and grows +26 and
                // +28 by 12 per call, so 96 becomes 108.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)1636;
                c.A1 = c.S1;
                c.RA = 2149145564u;
                RBO7_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = 2u;
                    c.RA = 2149145580u;
                    func_80199F2C(c, m);
                }
                c.RA = 2149145588u;
                func_801996A0(c, m);
                c.V0 = M.ReadU16(c.S1 + (uint)26);
                c.V1 = M.ReadU16(c.S1 + (uint)28);
                c.V0 = c.V0 + 12u;
                c.V1 = c.V1 + 12u;
                M.WriteU16(c.S1 + (uint)26, (ushort)c.V0);
                M.WriteU16(c.S1 + (uint)28, (ushort)c.V1);
                goto label2;
                // Only on the first step-2 call: +46 goes from 0 to 1, and the words at +8 and +12
                // are quartered by arithmetic shifts that keep their sign, so -96 becomes -24.
                label0:
                c.V0 = M.ReadU16(c.S1 + (uint)46);
                if (c.V0 == 0u)
                {
                    c.V0 = M.ReadU16(c.S1 + (uint)46);
                    c.V1 = M.ReadU32(c.S1 + (uint)8);
                    c.A0 = M.ReadU32(c.S1 + (uint)12);
                    c.V0 = c.V0 + 1u;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.A0 = (uint)((int)c.A0 >> 2);
                    M.WriteU32(c.S1 + (uint)8, c.V1);
                    M.WriteU32(c.S1 + (uint)12, c.A0);
                    M.WriteU16(c.S1 + (uint)46, (ushort)c.V0);
                }
                c.RA = 2149145676u;
                func_801996A0(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)1648;
                c.A1 = c.S1;
                c.RA = 2149145692u;
                RBO7_AnimateEntity(c, m);
                // Each time animation with base plus 1648 returns 0, the byte at +134 counts up.
                if (c.V0 == 0u)
                {
                    c.V0 = M.ReadU8(c.S1 + (uint)134);
                    c.V0 = c.V0 + 1u;
                    M.WriteU8(c.S1 + (uint)134, (byte)c.V0);
                }
                c.V0 = M.ReadU8(c.S1 + (uint)134);
                c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 3u;
                    goto label2;
                }
                // From a count of 17 on, every call sets +108 to 128, clears +60, sets bit 3 in
                // +25 and calls func_80199F2C with 3.
                c.A0 = 3u;
                c.V1 = M.ReadU8(c.S1 + (uint)25);
                c.V0 = 128u;
                M.WriteU8(c.S1 + (uint)108, (byte)c.V0);
                M.WriteU16(c.S1 + (uint)60, (ushort)0);
                c.V1 = c.V1 | 8u;
                M.WriteU8(c.S1 + (uint)25, (byte)c.V1);
                c.RA = 2149145764u;
                func_80199F2C(c, m);
                goto label2;
                // Step 3 lowers +108 by 2 per call, since adding 254 wraps in the byte; from 128
                // it reaches 0 after 64 calls. +26 and +28 grow by 24 per call.
                label1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)1668;
                c.V0 = M.ReadU8(c.S1 + (uint)108);
                c.V1 = M.ReadU16(c.S1 + (uint)28);
                c.V0 = c.V0 + 254u;
                M.WriteU8(c.S1 + (uint)108, (byte)c.V0);
                c.V0 = M.ReadU16(c.S1 + (uint)26);
                c.V1 = c.V1 + 24u;
                M.WriteU16(c.S1 + (uint)28, (ushort)c.V1);
                c.V0 = c.V0 + 24u;
                M.WriteU16(c.S1 + (uint)26, (ushort)c.V0);
                c.RA = 2149145820u;
                RBO7_AnimateEntity(c, m);
                // A nonzero result from RBO7_AnimateEntity keeps the object; zero passes it to the
                // dispatched routine.
                if (c.V0 != 0u)
                {
                    c.A0 = c.S1;
                    goto label2;
                }
                c.A0 = c.S1;
                // Reached with the object pointer in A0, either from the flag test or from the end
                // of step 3.
                label3:
                c.RA = 2149145836u;
                Dispatcher.Call(c, m, 2149159660u);
                label2:
                c.RA = M.ReadU32(c.SP + (uint)24);
                c.S1 = M.ReadU32(c.SP + (uint)20);
                c.S0 = M.ReadU32(c.SP + (uint)16);
                c.SP = c.SP + 32;
            }
        }

        /// <summary>
        /// Short-lived object handler. Bit 1 of the word at base plus 1480 sends the object
        /// straight to the dispatched call. Step 0 initializes with the descriptor at base plus
        /// 1104 and falls into step 1. Step 1 runs func_801996A0 and animates with base plus 1676,
        /// dispatching once animation returns 0. Other steps return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195D04(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            unchecked
            {
                c.V0 = 2149056512u;
                c.V0 = M.ReadU32(c.V0 + (uint)1480);
                c.SP = c.SP - 24;
                M.WriteU32(c.SP + (uint)16, c.S0);
                c.S0 = c.A0;
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    // RA is saved on both branches because the shared epilogue reloads it.
                    M.WriteU32(c.SP + (uint)20, c.RA);
                    goto label2;
                }
                M.WriteU32(c.SP + (uint)20, c.RA);
                c.V1 = M.ReadU16(c.S0 + (uint)44);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0)
                    {
                        goto label1;
                    }
                    goto label0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)1104;
                c.RA = 2149145940u;
                RBO7_InitializeEntity(c, m);
                c.V0 = 5u;
                M.WriteU16(c.S0 + (uint)84, (ushort)c.V0);
                c.V0 = 16u;
                M.WriteU8(c.S0 + (uint)24, (byte)c.V0);
                // +12 becomes 4294942720, which is -24576 as a signed word.
                c.V0 = 4294942720u;
                M.WriteU32(c.S0 + (uint)12, c.V0);
                c.V0 = 3u;
                M.WriteU8(c.S0 + (uint)71, (byte)c.V0);
                M.WriteU8(c.S0 + (uint)70, (byte)c.V0);
                // Adding 32768 to the halfword at +22 flips its top bit, since the 16-bit store
                // drops any carry: 0x0100 becomes 0x8100, and 0x8000 becomes 0.
                c.V0 = M.ReadU16(c.S0 + (uint)22);
                c.V1 = 32768u;
                M.WriteU16(c.S0 + (uint)90, (ushort)0);
                c.V0 = c.V0 + c.V1;
                M.WriteU16(c.S0 + (uint)22, (ushort)c.V0);
                label0:
                c.RA = 2149146004u;
                func_801996A0(c, m);
                // While the halfword at +80 is 26 or more, +60 is cleared on every call.
                c.V0 = M.ReadU16(c.S0 + (uint)80);
                c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    M.WriteU16(c.S0 + (uint)60, (ushort)0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)1676;
                c.A1 = c.S0;
                c.RA = 2149146044u;
                RBO7_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    goto label1;
                }
                c.A0 = c.S0;
                label2:
                c.RA = 2149146060u;
                Dispatcher.Call(c, m, 2149159660u);
                label1:
                c.RA = M.ReadU32(c.SP + (uint)20);
                c.S0 = M.ReadU32(c.SP + (uint)16);
                c.SP = c.SP + 24;
            }
        }

        /// <summary>
        /// Initializes with the descriptor at base plus 996 and picks one of two variants from the
        /// parameter at +48. In step 0 and step 1 it then lowers the upper half of the word at +4
        /// each call, animates with base plus 1900, and dispatches when animation returns 0. Other
        /// steps return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195DE0(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            unchecked
            {
                c.SP = c.SP - 24;
                M.WriteU32(c.SP + (uint)16, c.S0);
                c.S0 = c.A0;
                M.WriteU32(c.SP + (uint)20, c.RA);
                c.V1 = M.ReadU16(c.S0 + (uint)44);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0)
                    {
                        goto label1;
                    }
                    goto label0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)996;
                c.RA = 2149146144u;
                RBO7_InitializeEntity(c, m);
                c.V0 = 14u;
                M.WriteU16(c.S0 + (uint)84, (ushort)c.V0);
                c.V0 = 121u;
                M.WriteU16(c.S0 + (uint)90, (ushort)c.V0);
                // +25 gets 8 in both variants; the parameter decides the remaining fields.
                c.V0 = M.ReadU16(c.S0 + (uint)48);
                c.V1 = 8u;
                if (c.V0 == 0u)
                {
                    M.WriteU8(c.S0 + (uint)25, (byte)c.V1);
                }
                else
                {
                    M.WriteU8(c.S0 + (uint)25, (byte)c.V1);
                    // 4160684032|65535 builds a mask that clears only bit 27 of the word at +52.
                    // The nonzero variant also sets +22 to 750, +108 to 8 and +24 to 80.
                    c.A0 = 4160684032u;
                    c.V0 = 750u;
                    M.WriteU16(c.S0 + (uint)22, (ushort)c.V0);
                    c.V0 = M.ReadU32(c.S0 + (uint)52);
                    c.A0 = c.A0 | 65535u;
                    M.WriteU8(c.S0 + (uint)108, (byte)c.V1);
                    c.V1 = 80u;
                    M.WriteU8(c.S0 + (uint)24, (byte)c.V1);
                    c.V0 = c.V0 & c.A0;
                    M.WriteU32(c.S0 + (uint)52, c.V0);
                    goto label0;
                }
                // The parameter-0 variant sets +22 to 740, +108 to 20 and +24 to 48, and raises
                // the halfword at +36 by 2.
                c.V0 = 740u;
                M.WriteU16(c.S0 + (uint)22, (ushort)c.V0);
                c.V0 = 20u;
                M.WriteU8(c.S0 + (uint)108, (byte)c.V0);
                c.V0 = M.ReadU16(c.S0 + (uint)36);
                c.V1 = 48u;
                M.WriteU8(c.S0 + (uint)24, (byte)c.V1);
                c.V0 = c.V0 + 2u;
                M.WriteU16(c.S0 + (uint)36, (ushort)c.V0);
                label0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + (uint)1900;
                // Adding 4294901760 (0xFFFF0000) subtracts 65536, so the upper halfword of +4
                // drops by one and the lower halfword is unchanged.
                c.V1 = 4294901760u;
                c.V0 = M.ReadU32(c.S0 + (uint)4);
                c.A1 = c.S0;
                c.V0 = c.V0 + c.V1;
                M.WriteU32(c.S0 + (uint)4, c.V0);
                c.RA = 2149146288u;
                RBO7_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149146304u;
                    Dispatcher.Call(c, m, 2149159660u);
                }
                label1:
                c.RA = M.ReadU32(c.SP + (uint)20);
                c.S0 = M.ReadU32(c.SP + (uint)16);
                c.SP = c.SP + 24;
            }
        }

        /// <summary>
        /// Leaf routine with no stack frame and no change to RA. It advances the 32-bit seed at a
        /// fixed address and returns a pseudo-random byte in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rbo7(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            unchecked
            {
                c.V1 = 2148073472u;
                c.V1 = M.ReadU32(c.V1 + (uint)30904);
                // The two shift-adds multiply by 257 and then by 65537, so the new seed is
                // seed*0x01010101 + 1. Seed 1 becomes 0x01010102, and seed 0 becomes 1.
                c.V0 = c.V1 << 8;
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.At = 2148073472u;
                M.WriteU32(c.At + (uint)30904, c.V0);
                // Only the top byte is returned, so V0 is always 0..255; seed 0x01010102 yields 1.
                c.V0 = c.V0 >> 24;
                return;
            }
        }

        /// <summary>
        /// Runs RBO7_Update_Impl with the same context and memory unless PreHook.Run returns false
        /// for WidescreenPatch.UpdateWide. In that case the body is skipped for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_Update(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m))
            {
                return;
            }
            RBO7_Update_Impl(c, m);
        }

    }
}
