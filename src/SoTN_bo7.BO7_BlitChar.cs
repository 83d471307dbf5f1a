/*
 * Draws one character from a text string into a byte buffer and returns the string pointer just
 * past that character. A0 holds the string pointer, A1 the address of a 16-bit cursor offset, A2
 * the buffer base and A3 the row stride. A letter or space becomes a two-byte code; any other byte
 * is read with the next byte as one code. A routine reached through the pointer stored at
 * 0x8003C800 returns a glyph of 16 rows of 6 bytes, which is shifted left, measured, copied to the
 * buffer at the cursor, and the cursor is advanced by its width.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
public static partial class SoTN_bo7
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void BO7_BlitChar(CpuContext c, IMemory m)
{
    PSMemory ms = (PSMemory)m;
    // Reserve a 0x30-byte frame and spill the callee-saved registers that this function reuses;
    // they are restored in the same slots before returning.
    c.SP -= 0x30u;
    ms.WriteU32(c.SP + 0x14u, c.S1);
    c.S1 = c.A0;
    ms.WriteU32(c.SP + 0x18u, c.S2);
    c.S2 = c.A1;
    ms.WriteU32(c.SP + 0x20u, c.S4);
    c.S4 = c.A2;
    ms.WriteU32(c.SP + 0x28u, c.RA);
    ms.WriteU32(c.SP + 0x24u, c.S5);
    ms.WriteU32(c.SP + 0x1Cu, c.S3);
    ms.WriteU32(c.SP + 0x10u, c.S0);
    c.A0 = ms.ReadU8(c.S1 + 0x0u);
    c.S1 = (uint)((int)c.S1 + 0x1);
    c.S3 = 0u;
    // The unsigned compare covers 'a' to 'z' only, because bytes below 0x61 wrap to huge values;
    // for 'a', 0x61 - 0x7DE0 keeps 0x8281 in its low 16 bits.
    c.V0 = (uint)((int)c.A0 + -0x61);
    c.V0 = (c.V0 < 0x1Au) ? 1u : 0u;
    c.S5 = c.A3;
    if (c.V0 != 0u)
    {
        // Lower-case letter to its double-byte code
        c.A0 = (uint)((int)c.A0 + -0x7DE0);
    }
    else
    {
        // Same unsigned range test for 'A' to 'Z'; for 'A', 0x41 - 0x7DE1 keeps 0x8260 once masked
        // to 16 bits below.
        c.V0 = (uint)((int)c.A0 + -0x41);
        c.V0 &= 0xFFFFu;
        c.V0 = (c.V0 < 0x1Au) ? 1u : 0u;
        c.V1 = c.A0 & 0xFFFFu;
        if (c.V0 != 0u)
        {
            // Upper-case letter to its double-byte code
            c.A0 = (uint)((int)c.A0 + -0x7DE1);
        }
        else
        {
            c.V0 = 0x20u;
            bool isSpace = c.V1 == c.V0;
            c.V0 = c.A0 << 8;
            if (isSpace)
            {
                // A space uses code 0x8140, and S3 = 2 adds two extra units to the cursor advance
                // at the end.
                c.A0 = 0x8140u;
                c.S3 = 0x2u;
            }
            else
            {
                // The first byte becomes the high byte and the next byte the low byte, so two
                // string bytes are consumed; for example, 0x81 then 0x40 gives 0x8140 and counts
                // as a space.
                c.V1 = ms.ReadU8(c.S1 + 0x0u);
                c.A0 = c.V1 | c.V0;
                c.V1 = c.A0 & 0xFFFFu;
                c.V0 = 0x8140u;
                bool isWideSpace = c.V1 == c.V0;
                c.S1 = (uint)((int)c.S1 + 0x1);
                if (isWideSpace)
                {
                    c.S3 = 0x2u;
                }
            }
        }
    }
    // The mask is needed because the letter paths leave negative sums in A0.
    c.S0 = c.A0 & 0xFFFFu;
    c.V0 = 0x8168u;
    c.A0 = c.S0;
    // Code 0x8168 skips two more string bytes, so it consumes four in total.
    if (c.S0 == c.V0)
    {
        c.S1 = (uint)((int)c.S1 + 0x2);
    }
    c.V0 = 0x80040000u;
    // The routine is called with A0 = code and A1 = 1; its result in V0 is the glyph pointer kept
    // in T1, and the glyph is modified in place below.
    c.V0 = ms.ReadU32(c.V0 - 0x3800u);
    c.A1 = 0x1u;
    c.RA = 0x8019C544u;
    Dispatcher.Call(c, m, c.V0);
    c.T1 = c.V0;
    c.A0 = c.S0;
    c.T2 = 0x8140u;
    c.V1 = 0x10u;
    // Shift the glyph left while its first column is empty
    while (true)
    {
        // Each loop iteration polls for interrupts.
        Interrupts.Poll(c, m);
        // The 0x8140 space code is never shifted.
        if (c.A0 == c.T2)
        {
            c.T0 = 0u;
            break;
        }
        c.T0 = 0u;
        c.A1 = c.T1;
        // Counts rows whose first byte is zero, stopping at the first nonzero byte; 16 means the
        // whole first column is empty.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ms.ReadU8(c.A1 + 0x0u);
            if (c.V0 != 0u)
            {
                break;
            }
            c.T0 = (uint)((int)c.T0 + 0x1);
            c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A1 = (uint)((int)c.A1 + 0x6);
                break;
            }
            c.A1 = (uint)((int)c.A1 + 0x6);
        }
        // Shifting stops as soon as any row has a lit first byte.
        if (c.T0 != c.V1)
        {
            c.T0 = 0u;
            break;
        }
        c.T0 = 0u;
        c.A3 = 0u;
        // Moves bytes 1 to 5 of each row into 0 to 4 and clears byte 5, then the outer loop tests
        // column 0 again.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A2 = c.T1 + c.A3;
            c.A1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ms.ReadU8(c.A2 + 0x1u);
                c.A1 = (uint)((int)c.A1 + 0x1);
                ms.WriteU8(c.A2 + 0x0u, (byte)c.V0);
                c.V0 = ((int)c.A1 < 0x5) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A2 = (uint)((int)c.A2 + 0x1);
            }
            c.A2 = (uint)((int)c.A2 + 0x1);
            ms.WriteU8(c.A2 + 0x0u, (byte)0);
            c.T0 = (uint)((int)c.T0 + 0x1);
            c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A3 = (uint)((int)c.A3 + 0x6);
        }
        c.A3 = (uint)((int)c.A3 + 0x6);
    }
    c.T0 = 0u;
    c.A0 = 0u;
    c.A2 = 0u;
    // Find the right-most column that holds a pixel
    while (true)
    {
        Interrupts.Poll(c, m);
        c.A1 = 0u;
        c.V1 = c.A2;
        c.V0 = c.V1 + c.A1;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V0;
            c.V0 = ms.ReadU8(c.V0 + 0x0u);
            bool lit = c.V0 != 0u;
            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
            if (lit && c.V0 != 0u)
            {
                c.A0 = c.A1;
            }
            c.A1 = (uint)((int)c.A1 + 0x1);
            c.V0 = ((int)c.A1 < 0x6) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = c.V1 + c.A1;
        }
        c.V0 = c.V1 + c.A1;
        c.T0 = (uint)((int)c.T0 + 0x1);
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            break;
        }
        c.A2 = (uint)((int)c.A2 + 0x6);
    }
    c.A2 = (uint)((int)c.A2 + 0x6);
    c.T0 = 0u;
    c.V1 = c.A0;
    // Counts rows whose byte in column A0 has an empty high nibble, stopping at the first row
    // where it is set.
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V1;
        c.V0 = ms.ReadU8(c.V0 + 0x0u);
        c.V0 &= 0xF0u;
        if (c.V0 != 0u)
        {
            c.V0 = 0x10u;
            break;
        }
        c.V0 = 0x10u;
        c.T0 = (uint)((int)c.T0 + 0x1);
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V1 = (uint)((int)c.V1 + 0x6);
            c.V0 = 0x10u;
            break;
        }
        c.V1 = (uint)((int)c.V1 + 0x6);
    }
    // The width in bytes is A0 plus one if any high nibble is set, then plus one more if still
    // below 6; a last column of 3 gives 5 or 4, and a last column of 5 with a set nibble gives 6.
    bool highNibbleEmpty = c.T0 == c.V0;
    c.V0 = ((int)c.A0 < 0x6) ? 1u : 0u;
    if (!highNibbleEmpty)
    {
        c.A0 = (uint)((int)c.A0 + 0x1);
        c.V0 = ((int)c.A0 < 0x6) ? 1u : 0u;
    }
    c.T0 = 0u;
    if (c.V0 != 0u)
    {
        c.A0 = (uint)((int)c.A0 + 0x1);
    }
    c.A3 = c.S5 & 0xFFFFu;
    c.A1 = 0u;
    // Copy the 16 glyph rows of 6 bytes into the target buffer
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V1 = ms.ReadU8(c.T1 + 0x0u);
        c.T1 = (uint)((int)c.T1 + 0x1);
        c.V0 = ms.ReadU16(c.S2 + 0x0u);
        c.T0 = (uint)((int)c.T0 + 0x1);
        c.V0 = c.V0 + c.A1;
        c.A2 = c.S4 + c.V0;
        ms.WriteU8(c.A2 + 0x0u, (byte)c.V1);
        c.A2 = (uint)((int)c.A2 + 0x1);
        c.V0 = ms.ReadU8(c.T1 + 0x0u);
        c.T1 = (uint)((int)c.T1 + 0x1);
        c.A1 = c.A1 + c.A3;
        ms.WriteU8(c.A2 + 0x0u, (byte)c.V0);
        c.A2 = (uint)((int)c.A2 + 0x1);
        c.V0 = ms.ReadU8(c.T1 + 0x0u);
        c.T1 = (uint)((int)c.T1 + 0x1);
        ms.WriteU8(c.A2 + 0x0u, (byte)c.V0);
        c.A2 = (uint)((int)c.A2 + 0x1);
        c.V0 = ms.ReadU8(c.T1 + 0x0u);
        c.T1 = (uint)((int)c.T1 + 0x1);
        ms.WriteU8(c.A2 + 0x0u, (byte)c.V0);
        c.A2 = (uint)((int)c.A2 + 0x1);
        c.V0 = ms.ReadU8(c.T1 + 0x0u);
        c.T1 = (uint)((int)c.T1 + 0x1);
        ms.WriteU8(c.A2 + 0x0u, (byte)c.V0);
        c.V0 = ms.ReadU8(c.T1 + 0x0u);
        ms.WriteU8(c.A2 + 0x1u, (byte)c.V0);
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            break;
        }
        c.T1 = (uint)((int)c.T1 + 0x1);
    }
    c.T1 = (uint)((int)c.T1 + 0x1);
    // The advanced string pointer is the return value in V0.
    c.V0 = c.S1;
    c.V1 = ms.ReadU16(c.S2 + 0x0u);
    // The cursor grows by the glyph width plus the 2 added for spaces.
    c.A0 = c.A0 + c.S3;
    c.V1 = c.V1 + c.A0;
    ms.WriteU16(c.S2 + 0x0u, (ushort)c.V1);
    c.RA = ms.ReadU32(c.SP + 0x28u);
    c.S5 = ms.ReadU32(c.SP + 0x24u);
    c.S4 = ms.ReadU32(c.SP + 0x20u);
    c.S3 = ms.ReadU32(c.SP + 0x1Cu);
    c.S2 = ms.ReadU32(c.SP + 0x18u);
    c.S1 = ms.ReadU32(c.SP + 0x14u);
    c.S0 = ms.ReadU32(c.SP + 0x10u);
    c.SP += 0x30u;
}
}

}
