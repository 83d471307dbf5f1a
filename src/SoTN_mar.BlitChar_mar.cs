/*
 * Draws one character from a byte string into a 16-row pixel buffer and advances a 16-bit
 * horizontal cursor. It reads one or two bytes as a 16-bit character code and asks a function,
 * reached through a pointer in memory, for that code's glyph. It then shifts the glyph left until
 * its first column is used, measures its width, and copies all 16 rows of 6 bytes to the buffer at
 * the cursor. The caller passes the string pointer in A0, the cursor's address in A1, the buffer
 * base in A2 and the row stride in A3, and gets the advanced string pointer back in V0.
 * EntityRelicOrb_mar runs its implementation only when PreHook.Run returns true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled.Translation;

namespace Recompiled
{
public static partial class SoTN_mar
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_mar(CpuContext c, IMemory m)
    {
        PSMemory __mem = (PSMemory)m;
        // The 48-byte frame holds RA and S0 to S5, so the callee-saved registers survive the
        // dispatched call and are restored just before SP is released at the end.
        c.SP -= 48;
        __mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        __mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        __mem.WriteU32(c.SP + 32, c.S4);
        c.S4 = c.A2;
        __mem.WriteU32(c.SP + 40, c.RA);
        __mem.WriteU32(c.SP + 36, c.S5);
        __mem.WriteU32(c.SP + 28, c.S3);
        __mem.WriteU32(c.SP + 16, c.S0);
        c.A0 = __mem.ReadU8(c.S1);
        c.S1 = c.S1 + 1;
        c.S3 = 0;
        // The comparison is unsigned, so bytes below 97 wrap to huge values and fail the test;
        // only 'a' to 'z' pass.
        c.V0 = c.A0 - 97;
        c.V0 = (c.V0 < 26) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.S5 = c.A3;
            goto __fn_base_mar_map_jp_1;
        }
        c.S5 = c.A3;
        // The code is masked to 16 bits later, so 'a' (97) becomes 97 - 32224 = -32127, which is
        // 33409 after masking.
        c.A0 = c.A0 - 32224;
        goto label_1;
    __fn_base_mar_map_jp_1:
        c.V0 = c.A0 - 65;
        c.V0 &= 65535;
        c.V0 = (c.V0 < 26) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V1 = c.A0 & 65535;
            goto __fn_base_mar_map_jp_2;
        }
        c.V1 = c.A0 & 65535;
        // 'A' (65) becomes 65 - 32225 = -32160, which is 33376 after masking.
        c.A0 = c.A0 - 32225;
        goto label_1;
    __fn_base_mar_map_jp_2:
        c.V0 = 32;
        if (c.V1 != c.V0)
        {
            // Any other byte is the high half of a two-byte code, and the next byte supplies the
            // low half.
            c.V0 = c.A0 << 8;
            goto __fn_base_mar_map_jp_3;
        }
        c.V0 = c.A0 << 8;
        // A space byte uses code 33088 and also takes the extra advance set in S3.
        c.A0 = 33088;
        goto label_0;
    __fn_base_mar_map_jp_3:
        c.V1 = __mem.ReadU8(c.S1);
        c.A0 = c.V1 | c.V0;
        c.V1 = c.A0 & 65535;
        c.V0 = 33088;
        if (c.V1 != c.V0)
        {
            c.S1 = c.S1 + 1;
            goto label_1;
        }
        c.S1 = c.S1 + 1;
    label_0:
        c.S3 = 2;
    label_1:
        c.S0 = c.A0 & 65535;
        c.V0 = 33128;
        if (c.S0 != c.V0)
        {
            c.A0 = c.S0;
            goto __fn_base_mar_map_jp_4;
        }
        c.A0 = c.S0;
        // Code 33128 makes the string pointer skip two more bytes past the character.
        c.S1 = c.S1 + 2;
    __fn_base_mar_map_jp_4:
        c.V0 = 2147745792;
        c.V0 = __mem.ReadU32(c.V0 - 14336);
        c.A1 = 1;
        c.RA = 2149133932;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088;
        c.V1 = 16;
    __fn__1_jp_0:
        Interrupts.Poll(c, m);
        // The space code skips alignment. Otherwise, rows are counted from the top while their
        // first byte is zero.
        if (c.A0 == c.T2)
        {
            c.T0 = 0;
            goto label_2;
        }
        c.T0 = 0;
        c.A1 = c.T1;
    label_0_jp_1:
        Interrupts.Poll(c, m);
        c.V0 = __mem.ReadU8(c.A1);
        if (c.V0 != 0)
        {
            goto label_6_jp_1;
        }
        c.T0 = c.T0 + 1;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_1_jp_1;
        }
        c.A1 = c.A1 + 6;
        goto label_0_jp_1;
    label_1_jp_1:
        c.A1 = c.A1 + 6;
    label_6_jp_1:
        if (c.T0 != c.V1)
        {
            c.T0 = 0;
            goto label_2;
        }
        c.T0 = 0;
        c.A3 = 0;
    label_2_jp_1:
        Interrupts.Poll(c, m);
        // Each 6-byte row moves left by one byte, and its last byte is cleared.
        c.A2 = c.T1 + c.A3;
        c.A1 = 0;
    label_3_jp_1:
        Interrupts.Poll(c, m);
        c.V0 = __mem.ReadU8(c.A2 + 1);
        c.A1 = c.A1 + 1;
        __mem.WriteU8(c.A2, (byte)(c.V0));
        c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_4_jp_1;
        }
        c.A2 = c.A2 + 1;
        goto label_3_jp_1;
    label_4_jp_1:
        c.A2 = c.A2 + 1;
        __mem.WriteU8(c.A2, (byte)0);
        c.T0 = c.T0 + 1;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_5_jp_1;
        }
        c.A3 = c.A3 + 6;
        goto label_2_jp_1;
    label_5_jp_1:
        c.A3 = c.A3 + 6;
        goto __fn__1_jp_0;
    label_2:
        c.T0 = 0;
        c.A0 = 0;
        c.A2 = 0;
    __fn__3_jp_0:
        Interrupts.Poll(c, m);
        c.A1 = 0;
        c.V1 = c.A2;
        c.V0 = c.V1 + c.A1;
    __fn__1_jp_1:
        Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V0;
        c.V0 = __mem.ReadU8(c.V0);
        if (c.V0 == 0)
        {
            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
            goto label_1_jp_2;
        }
        c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_1_jp_2;
        }
        c.A0 = c.A1;
    label_1_jp_2:
        c.A1 = c.A1 + 1;
        c.V0 = ((int)c.A1 < 6) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_2_jp_2;
        }
        c.V0 = c.V1 + c.A1;
        goto __fn__1_jp_1;
    label_2_jp_2:
        c.V0 = c.V1 + c.A1;
        c.T0 = c.T0 + 1;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_3_jp_2;
        }
        c.A2 = c.A2 + 6;
        goto __fn__3_jp_0;
    label_3_jp_2:
        c.A2 = c.A2 + 6;
        c.T0 = 0;
        c.V1 = c.A0;
    __fn__4_jp_0:
        Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V1;
        c.V0 = __mem.ReadU8(c.V0);
        // The column at A0 is checked for any row with bits in the high nibble.
        c.V0 = c.V0 & 240;
        if (c.V0 != 0)
        {
            c.V0 = 16;
            goto label_6_jp_0;
        }
        c.V0 = 16;
        c.T0 = c.T0 + 1;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_7_jp_0;
        }
        c.V1 = c.V1 + 6;
        goto __fn__4_jp_0;
    label_7_jp_0:
        c.V1 = c.V1 + 6;
        c.V0 = 16;
    label_6_jp_0:
        if (c.T0 == c.V0)
        {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
            goto __fn__5_jp_0;
        }
        c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        c.A0 = c.A0 + 1;
    __fn__5_jp_0:
        c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto label_4_jp_0;
        }
        c.T0 = 0;
        goto __fn__0_jp_0;
    label_4_jp_0:
        c.T0 = 0;
        c.A0 = c.A0 + 1;
    __fn__0_jp_0:
        c.A3 = c.S5 & 65535;
        c.A1 = 0;
    label_8_jp_0:
        Interrupts.Poll(c, m);
        c.V1 = __mem.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        c.V0 = __mem.ReadU16(c.S2);
        c.T0 = c.T0 + 1;
        c.V0 = c.V0 + c.A1;
        c.A2 = c.S4 + c.V0;
        __mem.WriteU8(c.A2, (byte)(c.V1));
        c.A2 = c.A2 + 1;
        c.V0 = __mem.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        c.A1 = c.A1 + c.A3;
        __mem.WriteU8(c.A2, (byte)(c.V0));
        c.A2 = c.A2 + 1;
        c.V0 = __mem.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        __mem.WriteU8(c.A2, (byte)(c.V0));
        c.A2 = c.A2 + 1;
        c.V0 = __mem.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        __mem.WriteU8(c.A2, (byte)(c.V0));
        c.A2 = c.A2 + 1;
        c.V0 = __mem.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        __mem.WriteU8(c.A2, (byte)(c.V0));
        c.V0 = __mem.ReadU8(c.T1);
        __mem.WriteU8(c.A2 + 1, (byte)(c.V0));
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_9_jp_0;
        }
        c.T1 = c.T1 + 1;
        goto label_8_jp_0;
    label_9_jp_0:
        c.T1 = c.T1 + 1;
        c.V0 = c.S1;
        // The cursor advances by width plus S3, wrapping at 16 bits, and the next string position
        // is returned in V0.
        c.V1 = __mem.ReadU16(c.S2);
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        __mem.WriteU16(c.S2, (ushort)(c.V1));
        c.RA = __mem.ReadU32(c.SP + 40);
        c.S5 = __mem.ReadU32(c.SP + 36);
        c.S4 = __mem.ReadU32(c.SP + 32);
        c.S3 = __mem.ReadU32(c.SP + 28);
        c.S2 = __mem.ReadU32(c.SP + 24);
        c.S1 = __mem.ReadU32(c.SP + 20);
        c.S0 = __mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_mar(CpuContext c, IMemory m)
    {
        // When the hook returns false, the implementation is skipped entirely.
        if (!PreHook.Run(ScriptFunctions_mar.EntityRelicOrb_mar, c, m)) { return; }
EntityRelicOrb_mar_Impl(c, m);
    }
}
}
