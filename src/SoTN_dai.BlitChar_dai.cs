/*
 * Draws one character from a byte string into a byte buffer. It first turns one or two input bytes
 * into a 16-bit character code. It then fetches a 16-row, 6-byte-per-row glyph for that code
 * through a function pointer, left-aligns the glyph and measures its width. Finally it copies the
 * rows to the current x offset and advances that offset. EntityRelicOrb_dai only puts a hook check
 * in front of its implementation.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        /// <summary>
        /// Takes A0 as the string pointer, A1 as the address of a 16-bit x offset, A2 as the
        /// destination base and A3 as the row stride. It returns in V0 the string pointer past the
        /// consumed bytes. S0 to S5 and RA are saved in the 48-byte frame and restored before
        /// returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlitChar_dai(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;
            c.SP -= 48u;
            pm.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
            pm.WriteU32(c.SP + 24u, c.S2);
    c.S2 = c.A1;
            pm.WriteU32(c.SP + 32u, c.S4);
    c.S4 = c.A2;
            pm.WriteU32(c.SP + 40u, c.RA);
            pm.WriteU32(c.SP + 36u, c.S5);
            pm.WriteU32(c.SP + 28u, c.S3);
            pm.WriteU32(c.SP + 16u, c.S0);
            c.A0 = pm.ReadU8(c.S1);
    c.S1 += 1;
    c.S3 = 0;
    // The unsigned subtract-and-compare accepts only 97..122, because bytes below 97 wrap to huge
    // values. A lowercase byte has 32224 subtracted and is masked to 16 bits at L1, so 97 becomes
    // 33409.
    c.V0 = c.A0 - 97u;
    c.V0 = c.V0 < 26u ? 1u : 0;
    if (c.V0 == 0)
    {
        c.S5 = c.A3;
    }
    else
    {
        c.S5 = c.A3;
        c.A0 = c.A0 - 32224u; goto L1;
    }
    // Uppercase bytes 65..90 take the same shortcut with 32225, so 65 becomes 33376.
    c.V0 = c.A0 - 65u;
    c.V0 = c.V0 & 65535u;
    c.V0 = c.V0 < 26u ? 1u : 0;
    if (c.V0 == 0)
    {
        c.V1 = c.A0 & 65535u;
    }
    else
    {
        c.V1 = c.A0 & 65535u;
        c.A0 = c.A0 - 32225u; goto L1;
    }
    // A byte of 32 becomes code 33088 without reading a second byte and sets S3 to 2, which is
    // extra advance added at the end.
    c.V0 = 32u;
    if (c.V1 != c.V0)
    {
        c.V0 = c.A0 << 8;
    }
    else
    {
        c.V0 = c.A0 << 8;
        c.A0 = 33088u; goto L0;
    }
    // Any other byte is the high half of a two-byte code joined with the next byte. A pair equal
    // to 33088 also gets the extra advance of 2.
    c.V1 = pm.ReadU8(c.S1);
    c.A0 = c.V1 | c.V0;
    c.V1 = c.A0 & 65535u;
    c.V0 = 33088u;
    if (c.V1 != c.V0)
    {
        c.S1 += 1;
        goto L1;
    }
    c.S1 += 1;
    L0:
    c.S3 = 2;
    L1:
    c.S0 = c.A0 & 65535u;
    // For code 33128 the string pointer skips two more bytes, so the returned pointer is three or
    // four bytes further on.
    c.V0 = 33128u;
    if (c.S0 != c.V0)
    {
        c.A0 = c.S0;
    }
    else
    {
        c.A0 = c.S0;
        c.S1 += 2;
    }
    // The glyph is looked up with A0 set to the code and A1 set to 1. The returned pointer, kept
    // in T1, is read as 16 rows of 6 bytes.
    c.V0 = 2147745792u;
c.V0 = pm.ReadU32(c.V0 - 14336u);
    c.A1 = 1u;
    c.RA = 2149367428u;
    Dispatcher.Call(c, m, c.V0);
    c.T1 = c.V0;
    c.A0 = c.S0;
    c.T2 = 33088u;
    c.V1 = 16u;
    // Unless the code is 33088, this repeats while every row's first byte is zero. Each pass
    // shifts all 16 rows left by one byte and zeroes byte 5, so the glyph ends up left-aligned.
    while (true)
    {
    Interrupts.Poll(c, m);
    
    if (c.A0 == c.T2)
    {
        c.T0 = 0;
        break;
    }
        c.T0 = 0;
        c.A1 = c.T1;
    while (true)
    {
    Interrupts.Poll(c, m);
    
    c.V0 = pm.ReadU8(c.A1);
    if (c.V0 != 0u) { goto L2; }
    c.T0 += 1;
    c.V0 = c.T0 < 16u ? 1u : 0;
    if (c.V0 == 0) { break; }
    c.A1 += 6;
    }
        c.A1 += 6;
    L2:
    if (c.T0 != c.V1)
    {
        c.T0 = 0;
        break;
    }
        c.T0 = 0;
        c.A3 = 0;
    while (true)
    {
    Interrupts.Poll(c, m);
    
    c.A2 = c.T1 + c.A3;
        c.A1 = 0;
    while (true)
    {
    Interrupts.Poll(c, m);
    
    c.V0 = pm.ReadU8(c.A2 + 1u);
    c.A1 += 1;
    pm.WriteU8(c.A2, (byte)(c.V0 & 0xFF));
    c.V0 = c.A1 < 5 ? 1u : 0;
    if (c.V0 == 0) { break; }
    c.A2 += 1;
    }
        c.A2 += 1;
    pm.WriteU8(c.A2, (byte)(0));
    c.T0 += 1;
    c.V0 = c.T0 < 16u ? 1u : 0;
    if (c.V0 == 0) { break; }
    c.A3 += 6;
    }
        c.A3 += 6;
    }
        c.T0 = 0;
        c.A0 = 0;
        c.A2 = 0;
    // Leaves in A0 the highest column, 0 to 5, that holds a nonzero byte in any row, or 0 if there
    // is none.
    while (true)
    {
    Interrupts.Poll(c, m);
    
    c.A1 = 0;
    c.V1 = c.A2;
    c.V0 = c.V1 + c.A1;
    while (true)
    {
    Interrupts.Poll(c, m);
    
    c.V0 = c.T1 + c.V0;
    c.V0 = pm.ReadU8(c.V0);
    if (c.V0 == 0)
    {
        c.V0 = c.A0 < c.A1 ? 1u : 0;
    }
    else
    {
        c.V0 = c.A0 < c.A1 ? 1u : 0;
        if (c.V0 != 0u)
        {
            c.A0 = c.A1;
        }
    }
    c.A1 += 1;
    c.V0 = c.A1 < 6 ? 1u : 0;
    if (c.V0 == 0) { break; }
    c.V0 = c.V1 + c.A1;
    }
        c.V0 = c.V1 + c.A1;
    c.T0 += 1;
    c.V0 = c.T0 < 16u ? 1u : 0;
    if (c.V0 == 0) { break; }
    c.A2 += 6;
    }
        c.A2 += 6;
        // Scans the rows for a set high nibble in column A0. T0 stays at 16 if no row has one.
        c.T0 = 0;
        c.V1 = c.A0;
    while (true)
    {
    Interrupts.Poll(c, m);
    
    c.V0 = c.T1 + c.V1;
    c.V0 = pm.ReadU8(c.V0);
    c.V0 = c.V0 & 240u;
    if (c.V0 != 0u)
    {
        c.V0 = 16u; goto L3;
    }
        c.V0 = 16u;
    c.T0 += 1;
    c.V0 = c.T0 < 16u ? 1u : 0;
    if (c.V0 == 0) { break; }
    c.V1 += 6;
    }
        c.V1 += 6;
        c.V0 = 16u;
    // Width becomes column+1, plus one more byte if the high nibble was used, capped at 6. Column
    // 3 gives 4 without a high nibble and 5 with one, while column 5 with one gives 6.
    L3:
    if (c.T0 == c.V0)
    {
        c.V0 = c.A0 < 6u ? 1u : 0;
    }
    else
    {
        c.V0 = c.A0 < 6u ? 1u : 0;
        c.A0 += 1;
        c.V0 = c.A0 < 6u ? 1u : 0;
    }
    if (c.V0 == 0)
    {
        c.T0 = 0;
    }
    else
    {
        c.T0 = 0;
        c.A0 += 1;
    }
    // Copies all 6 bytes of each row, whatever the width, to S4 + x + row*stride. The stride is
    // the low 16 bits of A3, and x is reread every row.
    c.A3 = c.S5 & 65535u;
    c.A1 = 0;
    while (true)
    {
    Interrupts.Poll(c, m);
    
    c.V1 = pm.ReadU8(c.T1);
    c.T1 += 1;
    c.V0 = pm.ReadU16(c.S2);
    c.T0 += 1;
    c.V0 = c.V0 + c.A1;
    c.A2 = c.S4 + c.V0;
    pm.WriteU8(c.A2, (byte)(c.V1 & 0xFF));
    c.A2 += 1;
    c.V0 = pm.ReadU8(c.T1);
    c.T1 += 1;
    c.A1 = c.A1 + c.A3;
    pm.WriteU8(c.A2, (byte)(c.V0 & 0xFF));
    c.A2 += 1;
    c.V0 = pm.ReadU8(c.T1);
    c.T1 += 1;
    pm.WriteU8(c.A2, (byte)(c.V0 & 0xFF));
    c.A2 += 1;
    c.V0 = pm.ReadU8(c.T1);
    c.T1 += 1;
    pm.WriteU8(c.A2, (byte)(c.V0 & 0xFF));
    c.A2 += 1;
    c.V0 = pm.ReadU8(c.T1);
    c.T1 += 1;
    pm.WriteU8(c.A2, (byte)(c.V0 & 0xFF));
    c.V0 = pm.ReadU8(c.T1);
    pm.WriteU8(c.A2 + 1u, (byte)(c.V0 & 0xFF));
    c.V0 = c.T0 < 16u ? 1u : 0;
    if (c.V0 == 0) { break; }
    c.T1 += 1;
    }
        c.T1 += 1;
    // The x offset grows by width plus S3, so width 5 at x 10 gives 15, or 17 after the 33088
    // code.
    c.V0 = c.S1;
c.V1 = pm.ReadU16(c.S2);
    c.A0 = c.A0 + c.S3;
    c.V1 = c.V1 + c.A0;
    pm.WriteU16(c.S2, (ushort)(c.V1));
    c.RA = (uint)(pm.ReadU32(c.SP + 40u));
c.S5 = (uint)(pm.ReadU32(c.SP + 36u));
    c.S4 = (uint)(pm.ReadU32(c.SP + 32u));
    c.S3 = (uint)(pm.ReadU32(c.SP + 28u));
    c.S2 = (uint)(pm.ReadU32(c.SP + 24u));
    c.S1 = (uint)(pm.ReadU32(c.SP + 20u));
    c.S0 = (uint)(pm.ReadU32(c.SP + 16u));
    c.SP += 48;
return;
    }

        /// <summary>
        /// The implementation runs only when PreHook.Run returns true for this script function.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_dai(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_dai.EntityRelicOrb_dai, c, m)) return;
            EntityRelicOrb_dai_Impl(c, m);
        }
    }
}
