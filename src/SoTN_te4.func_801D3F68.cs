/*
 * Each routine takes a record address in A0 and updates fields of that record in place, using the
 * context registers only as scratch. func_801D3F68 and func_801D4340_te4 run two-level state
 * machines: the byte at offset 45 is the outer state and the byte at 46 is the stage. On each call
 * they push the words at 0, 20 and 36 and the halfword at 14, and they move on when the word at
 * 16, the word at 40, or the word at 40 minus the word at 16 crosses a fixed bound. func_801D4220
 * eases two halfwords toward targets chosen by byte 45 and steps that byte through 0 to 3. The
 * routines share only this record layout.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te4
{
    /// <summary>
    /// Outer state 0 walks stages 0 and 1 and then sets outer state 1; outer state 1 walks stages
    /// 0, 1 and 2 and then resets both bytes to 0. Any other outer state does nothing. SP is
    /// lowered by 16 and restored at the single exit, and the stack is never touched in between.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D3F68(CpuContext c, IMemory m)
    {
        // The cast requires a PSMemory; any other IMemory throws InvalidCastException.
        var memory = (PSMemory)m;
        // A1 keeps the record address for the whole routine, because A0 is reused for the state
        // byte and later compares treat A0 as the value 1.
        c.A1 = c.A0;
        c.A0 = memory.ReadU8(c.A1 + 45u);
        if (c.A0 == 0u)
        {
            c.SP = c.SP - 16u;
        }
        else
        {
            c.SP = c.SP - 16u;
            c.V0 = 1u;
            if (c.A0 != c.V0) goto L5;
            goto L1;
        }
        // The halfword is read sign-extended and raised by 16 only while below 512, so it stops at
        // the first value of 512 or more, e.g. 500 becomes 516.
        c.V0 = (uint)(short)memory.ReadU16(c.A1 + 14u);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 + 16u;
        }
        else
        {
            c.V0 = c.V1 + 16u;
            memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
        }
        // The word at 36 drops by 24 while it is at least -255, so -255 becomes -279 and then
        // stays.
        c.V1 = memory.ReadU32(c.A1 + 36u);
        c.V0 = (uint)((int)c.V1 < -255 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = c.V1 - 24u;
        }
        else
        {
            c.V0 = c.V1 - 24u;
            memory.WriteU32(c.A1 + 36u, c.V0);
        }
        c.V1 = memory.ReadU8(c.A1 + 46u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L5;
            goto L0;
        }
        // In stage 0, word 0 drops by 128 on each call unless word 8 is below -12287.
        c.V0 = memory.ReadU32(c.A1 + 8u);
        c.V0 = (uint)((int)c.V0 < -12287 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = memory.ReadU32(c.A1);
            c.V0 = c.V0 - 128u;
            memory.WriteU32(c.A1, c.V0);
        }
        // V1 is preloaded with 0xFFFE0000 and OR'd with 0x8000 below, giving the -98304 bound for
        // word 16. When word 16 is non-negative, that test fails, so the stage holds and word 0
        // gets no +96.
        c.V0 = memory.ReadU32(c.A1 + 16u);
        if ((int)c.V0 >= 0)
        {
            c.V1 = 4294836224u;
        }
        else
        {
            // For a negative word 16, word 0 gains 96, and word 20 drops by 512 unless word 28 is
            // below -16383. Word 16 is then reread for the bound test.
            c.V1 = 4294836224u;
            c.V0 = memory.ReadU32(c.A1);
            c.V1 = memory.ReadU32(c.A1 + 28u);
            c.V0 = c.V0 + 96u;
            c.V1 = (uint)((int)c.V1 < -16383 ? 1 : 0);
            if (c.V1 != 0u)
            {
                memory.WriteU32(c.A1, c.V0);
            }
            else
            {
                memory.WriteU32(c.A1, c.V0);
                c.V0 = memory.ReadU32(c.A1 + 20u);
                c.V0 = c.V0 - 512u;
                memory.WriteU32(c.A1 + 20u, c.V0);
            }
            c.V1 = 4294836224u;
            c.V0 = memory.ReadU32(c.A1 + 16u);
        }
        c.V1 = c.V1 | 32768u;
        goto L2;
        // In stage 1, word 20 falls by 384 while word 28 is at least -16383. Once word 40 minus
        // word 16 is -65536 or less, word 20 is zeroed, the stage is reset and the outer state
        // becomes 1.
        L0:
        c.V0 = memory.ReadU32(c.A1 + 28u);
        c.V0 = (uint)((int)c.V0 < -16383 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = memory.ReadU32(c.A1 + 20u);
            c.V0 = c.V0 - 384u;
            memory.WriteU32(c.A1 + 20u, c.V0);
        }
        c.V0 = memory.ReadU32(c.A1 + 40u);
        c.V1 = memory.ReadU32(c.A1 + 16u);
        c.V0 = c.V0 - c.V1;
        c.V1 = 4294901760u;
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 != 0u)
        {
            c.V0 = 1u;
            goto L5;
        }
        c.V0 = 1u;
        memory.WriteU32(c.A1 + 20u, 0u);
        memory.WriteU8(c.A1 + 46u, (byte)0);
        memory.WriteU8(c.A1 + 45u, (byte)c.V0);
        goto L5;
        // Outer state 1 mirrors state 0: halfword 14 falls by 16 while it is at least -31, and
        // word 36 rises by 40 while it is below 32.
        L1:
        c.V0 = (uint)(short)memory.ReadU16(c.A1 + 14u);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < -31 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = c.V1 - 16u;
        }
        else
        {
            c.V0 = c.V1 - 16u;
            memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
        }
        c.V1 = memory.ReadU32(c.A1 + 36u);
        c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 + 40u;
        }
        else
        {
            c.V0 = c.V1 + 40u;
            memory.WriteU32(c.A1 + 36u, c.V0);
        }
        c.V1 = memory.ReadU8(c.A1 + 46u);
        // A0 still holds 1 here. Stage 1 therefore takes the path after the else block, stage 0
        // stays inside it, stage 2 jumps to L4 and any higher stage exits.
        if (c.V1 == c.A0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) goto L5;
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0) goto L5;
                goto L4;
            }
            // In stage 0, word 0 gains 96 while word 8 is below 16384. While word 40 minus word 16
            // is below -32768, word 20 grows by 384 and the stage holds; otherwise the stage
            // advances through L3.
            c.V0 = memory.ReadU32(c.A1 + 8u);
            c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = memory.ReadU32(c.A1);
                c.V0 = c.V0 + 96u;
                memory.WriteU32(c.A1, c.V0);
            }
            c.V0 = memory.ReadU32(c.A1 + 40u);
            c.V1 = memory.ReadU32(c.A1 + 16u);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < -32768 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = memory.ReadU32(c.A1 + 20u);
                c.V0 = c.V0 + 384u;
                memory.WriteU32(c.A1 + 20u, c.V0);
                goto L5;
            }
            c.V0 = memory.ReadU8(c.A1 + 46u);
            c.V0 = c.V0 + 1u;
            goto L3;
        }
        // In stage 1, word 0 gets the same +96 push. V0 becomes 0x10000|0x8000 = 98304, the bound
        // that word 16 must exceed at L2.
        c.V0 = memory.ReadU32(c.A1 + 8u);
        c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = memory.ReadU32(c.A1);
            c.V0 = c.V0 + 96u;
            memory.WriteU32(c.A1, c.V0);
            c.V0 = 65536u;
        }
        c.V1 = memory.ReadU32(c.A1 + 16u);
        c.V0 = c.V0 | 32768u;
        // The operands differ by caller. From outer state 0 this tests word 16 < -98304; from
        // outer state 1 it tests 98304 < word 16. On success, word 0 is zeroed and the stage
        // advances.
        L2:
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) goto L5;
        c.V0 = memory.ReadU8(c.A1 + 46u);
        memory.WriteU32(c.A1, 0u);
        c.V0 = c.V0 + 1u;
        // The stage is stored as a byte, so an increment from 255 wraps to 0.
        L3:
        memory.WriteU8(c.A1 + 46u, (byte)c.V0);
        goto L5;
        // In stage 2, word 20 gains 224 while word 28 is below 16384. When word 40 minus word 16
        // exceeds 0x1BFFF (114687), word 20 is cleared and both bytes are reset, so the next call
        // starts outer state 0, stage 0.
        L4:
        c.V0 = memory.ReadU32(c.A1 + 28u);
        c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = memory.ReadU32(c.A1 + 20u);
            c.V0 = c.V0 + 224u;
            memory.WriteU32(c.A1 + 20u, c.V0);
            c.V0 = 65536u;
        }
        c.V1 = memory.ReadU32(c.A1 + 40u);
        c.A0 = memory.ReadU32(c.A1 + 16u);
        c.V0 = c.V0 | 49151u;
        c.V1 = c.V1 - c.A0;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            memory.WriteU32(c.A1 + 20u, 0u);
            memory.WriteU8(c.A1 + 46u, (byte)0);
            memory.WriteU8(c.A1 + 45u, (byte)0);
        }
        L5:
        c.SP = c.SP + 16u;
    }

    /// <summary>
    /// Each call eases halfword 14 and the halfword at 36 one sixteenth of the way toward targets
    /// set by byte 45. It sets word 0 from word 16 and word 20 from word 40, and advances byte 45
    /// once the summed distances are under 32 in magnitude. A state above 3 returns without
    /// writing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D4220(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Halfword 14 targets A2-128, which is -128 in states 0 to 2 and 0 in state 3. The
        // halfword at 36 targets A1+64, which is -128 in state 1 and 64 otherwise.
        c.A2 = 0u;
        c.V1 = memory.ReadU8(c.A0 + 45u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.A1 = 0u;
        }
        else
        {
            c.A1 = 0u;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) goto L1;
                goto L0;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) goto L0;
            c.V0 = 3u;
            if (c.V1 != c.V0)
            {
                c.A2 = 128u;
                return;
            }
            c.A2 = 128u;
            c.A1 = 192u;
        }
        // This is reached from state 1 (0-192 = -192) and state 3 (192-192 = 0). States 0 and 2
        // jump past it with A1 = 0.
        c.A1 = c.A1 - 192u;
        L0:
        c.V1 = memory.ReadU16(c.A0 + 14u);
        c.V0 = c.A2 - 128u;
        c.V0 = c.V0 - c.V1;
        // Shifting left 16 and then arithmetically right truncates the difference to a signed
        // 16-bit value.
        c.V0 = c.V0 << 16;
        c.T0 = (uint)((int)c.V0 >> 16);
        // Adding 15 before the arithmetic shift by 4 rounds the division toward zero. For T0 =
        // -20, -5>>4 gives -1 rather than -2; moving from 0 toward -128, the first step is -8.
        if ((int)c.T0 >= 0)
        {
            c.V0 = c.T0;
        }
        else
        {
            c.V0 = c.T0;
            c.V0 = c.T0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V1 + c.V0;
        c.V1 = memory.ReadU32(c.A0 + 16u);
        memory.WriteU16(c.A0 + 14u, (ushort)c.V0);
        // Word 0 becomes (-32768 - word 16)/16 rounded toward zero; a word 16 of 0 gives -2048.
        c.V0 = 4294934528u;
        c.V0 = c.V0 - c.V1;
        if ((int)c.V0 >= 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V1 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V1 >> 4);
        // Only 16 bits at offset 36 are used for the distance, but the step is added to the full
        // word at 36.
        c.V1 = memory.ReadU16(c.A0 + 36u);
        memory.WriteU32(c.A0, c.V0);
        c.V0 = c.A1 + 64u;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.A2 = (uint)((int)c.V0 >> 16);
        if ((int)c.A2 >= 0)
        {
            c.A3 = c.A2;
        }
        else
        {
            c.A3 = c.A2;
            c.A3 = c.A2 + 15u;
        }
        // Word 20 becomes (-65536 - word 40)/32, rounded toward zero by the +31 bias.
        c.V1 = memory.ReadU32(c.A0 + 40u);
        c.V0 = 4294901760u;
        c.A1 = c.V0 - c.V1;
        c.V1 = memory.ReadU32(c.A0 + 36u);
        c.V0 = (uint)((int)c.A3 >> 4);
        c.V0 = c.V0 + c.V1;
        if ((int)c.A1 >= 0)
        {
            memory.WriteU32(c.A0 + 36u, c.V0);
        }
        else
        {
            memory.WriteU32(c.A0 + 36u, c.V0);
            c.A1 = c.A1 + 31u;
        }
        c.V0 = (uint)((int)c.A1 >> 5);
        memory.WriteU32(c.A0 + 20u, c.V0);
        // T0 and A2 are the distances measured before this call's steps, and they are added with
        // their signs.
        c.V0 = c.T0 + c.A2;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = memory.ReadU8(c.A0 + 45u);
            c.V0 = c.V0 + 1u;
            // The mask wraps state 3 back to 0, giving the cycle 0,1,2,3,0.
            c.V0 = c.V0 & 3u;
            memory.WriteU8(c.A0 + 45u, (byte)c.V0);
        }
        L1: ;
    }

    /// <summary>
    /// This has the same two-level layout, but outer state 1 has only stages 0 and 1. Each call
    /// first eases halfword 14 and the halfword at 36 one eighth toward 320 and 256 in outer state
    /// 0, or toward 256 and 384 in outer state 1. An outer state above 1 returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D4340_te4(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A1 = c.A0;
        c.A2 = memory.ReadU8(c.A1 + 45u);
        if (c.A2 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.A2 == c.V0)
            {
                c.V0 = 256u;
                goto L1;
            }
            c.V0 = 256u;
            return;
        }
        c.V1 = memory.ReadU16(c.A1 + 14u);
        c.V0 = 320u;
        c.V0 = c.V0 - c.V1;
        // The value is truncated to 16 bits, and the +7 bias makes /8 round toward zero; halfword
        // 14 at 300 gives 20>>3 = 2, so it becomes 302.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V1 + c.V0;
        c.V1 = memory.ReadU16(c.A1 + 36u);
        memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
        c.V0 = 256u;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = memory.ReadU32(c.A1 + 36u);
        c.A0 = memory.ReadU8(c.A1 + 46u);
        c.V0 = c.V0 + c.V1;
        if (c.A0 == 0u)
        {
            memory.WriteU32(c.A1 + 36u, c.V0);
        }
        else
        {
            memory.WriteU32(c.A1 + 36u, c.V0);
            c.V0 = 1u;
            if (c.A0 != c.V0) goto L4;
            goto L0;
        }
        // In stage 0, word 0 falls by 384 while word 8 is at least -32767. When word 16 drops
        // below -131072, word 0 is zeroed, word 20 is set to -8192 and the stage moves to 1
        // through L2.
        c.V0 = memory.ReadU32(c.A1 + 8u);
        c.V0 = (uint)((int)c.V0 < -32767 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V1 = 4294836224u;
        }
        else
        {
            c.V1 = 4294836224u;
            c.V0 = memory.ReadU32(c.A1);
            c.V0 = c.V0 - 384u;
            memory.WriteU32(c.A1, c.V0);
        }
        c.V0 = memory.ReadU32(c.A1 + 16u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V1 = 4294959104u;
            return;
        }
        c.V1 = 4294959104u;
        c.V0 = memory.ReadU8(c.A1 + 46u);
        memory.WriteU32(c.A1, 0u);
        memory.WriteU32(c.A1 + 20u, c.V1);
        goto L2;
        // In stage 1, word 20 falls by 256 while word 28 is at least -32767. Once word 40 is
        // negative, word 20 is cleared, the stage returns to 0 and the outer state becomes 1.
        L0:
        c.V0 = memory.ReadU32(c.A1 + 28u);
        c.V0 = (uint)((int)c.V0 < -32767 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = memory.ReadU32(c.A1 + 20u);
            c.V0 = c.V0 - 256u;
            memory.WriteU32(c.A1 + 20u, c.V0);
        }
        c.V0 = memory.ReadU32(c.A1 + 40u);
        if ((int)c.V0 >= 0)
        {
            c.V0 = 1u;
            return;
        }
        c.V0 = 1u;
        memory.WriteU32(c.A1 + 20u, 0u);
        memory.WriteU8(c.A1 + 46u, (byte)0);
        memory.WriteU8(c.A1 + 45u, (byte)c.V0);
        return;
        L1:
        c.V1 = memory.ReadU16(c.A1 + 14u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V1 + c.V0;
        c.V1 = memory.ReadU16(c.A1 + 36u);
        memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
        c.V0 = 384u;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = memory.ReadU32(c.A1 + 36u);
        c.A0 = memory.ReadU8(c.A1 + 46u);
        c.V0 = c.V0 + c.V1;
        if (c.A0 == 0u)
        {
            memory.WriteU32(c.A1 + 36u, c.V0);
        }
        else
        {
            memory.WriteU32(c.A1 + 36u, c.V0);
            // A2 still holds the outer state 1, so stage 1 goes to L3 and higher stages return.
            if (c.A0 == c.A2)
            {
                c.V0 = 32767u;
                goto L3;
            }
            c.V0 = 32767u;
            return;
        }
        // Words 0 and 20 each gain 192 while words 8 and 28 are at most 32767. Once word 16
        // exceeds 98304, word 0 is zeroed and the stage advances.
        c.V0 = memory.ReadU32(c.A1 + 8u);
        c.V1 = 32767u;
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = memory.ReadU32(c.A1);
            c.V0 = c.V0 + 192u;
            memory.WriteU32(c.A1, c.V0);
        }
        c.V0 = memory.ReadU32(c.A1 + 28u);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = memory.ReadU32(c.A1 + 20u);
            c.V0 = c.V0 + 192u;
            memory.WriteU32(c.A1 + 20u, c.V0);
            c.V0 = 65536u;
        }
        c.V1 = memory.ReadU32(c.A1 + 16u);
        c.V0 = c.V0 | 32768u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) goto L4;
        c.V0 = memory.ReadU8(c.A1 + 46u);
        memory.WriteU32(c.A1, 0u);
        L2:
        c.V0 = c.V0 + 1u;
        memory.WriteU8(c.A1 + 46u, (byte)c.V0);
        return;
        // Word 20 gains 192 while word 28 is at most 32767. Once word 40 minus word 16 exceeds
        // 0x1FFFF (131071), word 20 is cleared and both bytes are reset to 0.
        L3:
        c.V1 = memory.ReadU32(c.A1 + 28u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = memory.ReadU32(c.A1 + 20u);
            c.V0 = c.V0 + 192u;
            memory.WriteU32(c.A1 + 20u, c.V0);
            c.V0 = 65536u;
        }
        c.V1 = memory.ReadU32(c.A1 + 40u);
        c.A0 = memory.ReadU32(c.A1 + 16u);
        c.V0 = c.V0 | 65535u;
        c.V1 = c.V1 - c.A0;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            memory.WriteU32(c.A1 + 20u, 0u);
            memory.WriteU8(c.A1 + 46u, (byte)0);
            memory.WriteU8(c.A1 + 45u, (byte)0);
        }
        L4: ;
    }

    /// <summary>
    /// The body is empty, so the context and memory are left unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D45A8(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Words 0 and 20 each drop by 1024 per call, wrapping as unsigned values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D45B0(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = memory.ReadU32(c.A0);
        c.V1 = memory.ReadU32(c.A0 + 20u);
        c.V0 = c.V0 - 1024u;
        c.V1 = c.V1 - 1024u;
        memory.WriteU32(c.A0, c.V0);
        memory.WriteU32(c.A0 + 20u, c.V1);
    }
}
