/*
 * Renders one character of a byte string into a destination buffer and advances a 16-bit cursor,
 * with registers and stack held in a CPU context and emulated memory. BlitChar_nz0 turns one or
 * two source bytes into a 16-bit code and fetches a glyph of 16 rows by 6 bytes through a function
 * pointer. It shifts the glyph left past empty byte columns, measures its width, copies it at the
 * cursor and returns the advanced string pointer in V0. EntityRelicOrb_nz0 runs a pre-hook before
 * its implementation.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_nz0
{
    /// <summary>
    /// Arguments: A0 is the source pointer, A1 the address of the u16 cursor (a byte offset), A2
    /// the destination base and A3 the row stride; callee-saved registers and RA live in the
    /// 0x30-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_nz0(CpuContext c, IMemory m)
    {
        PSMemory psM = (PSMemory)m;
        c.SP -= 0x30;
        psM.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        psM.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        psM.WriteU32(c.SP + 0x20, c.S4);
        c.S4 = c.A2;
        psM.WriteU32(c.SP + 0x28, c.RA);
        psM.WriteU32(c.SP + 0x24, c.S5);
        psM.WriteU32(c.SP + 0x1c, c.S3);
        psM.WriteU32(c.SP + 0x10, c.S0);
        c.A0 = psM.ReadU8(c.S1);
        c.S1 += 0x1;
        c.S3 = 0x0;
        // Unsigned compare: only bytes 0x61 to 0x7a pass, because smaller bytes wrap to huge
        // values.
        c.V0 = c.A0 - 0x61;
        c.V0 = (c.V0 < 0x1a) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            c.S5 = c.A3;
        }
        else
        {
            c.S5 = c.A3;
            // The subtraction wraps, and block_5 keeps the low 16 bits, so 0x61 becomes 0x8181.
            c.A0 = c.A0 - 0x7ee0;
            goto block_5;
        }
        c.V0 = c.A0 - 0x41;
        c.V0 = c.V0 & 0xffff;
        c.V0 = (c.V0 < 0x1a) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            c.V1 = c.A0 & 0xffff;
        }
        else
        {
            c.V1 = c.A0 & 0xffff;
            // Bytes 0x41 to 0x5a map the same way; for example, 0x41 becomes 0x8160.
            c.A0 = c.A0 - 0x7ee1;
            goto block_7;
        }
        c.V0 = 0x20;
        // A space becomes code 0x8140 and sets the extra advance S3 to 2.
        if (c.V1 != c.V0)
        {
            c.V0 = c.A0 << 8;
        }
        else
        {
            c.V0 = c.A0 << 8;
            c.A0 = 0x8140;
            goto block_11;
        }
        // Any other byte is the high half of a two-byte code, and the next byte is ORed in; a
        // result of 0x8140 also gets S3 = 2.
        c.V1 = psM.ReadU8(c.S1);
        c.A0 = c.V1 | c.V0;
        c.V1 = c.A0 & 0xffff;
        c.V0 = 0x8140;
        if (c.V1 != c.V0)
        {
            c.S1 += 0x1;
            goto block_7;
        }
        else
        {
            c.S1 += 0x1;
        }
      block_11:
        c.S3 = 0x2;
      block_7:
      block_5:
        c.S0 = c.A0 & 0xffff;
        c.V0 = 0x8168;
        if (c.S0 != c.V0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.S1 += 0x2;
        }
        // Fetches the glyph through the function pointer stored at 0x8003c800, with A1 = 1; T1
        // then addresses 16 rows of 6 bytes.
        c.V0 = 0x80040000;
        c.V0 = psM.ReadU32(c.V0 - 0x3800);
        c.A1 = 0x1;
        c.RA = 0x801bf3d0;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 0x8140;
        c.V1 = 0x10;
      // While every row's first byte is zero, each row shifts down one byte and byte 5 is cleared;
      // code 0x8140 skips this step.
      block_13:
        Interrupts.Poll(c, m);
        if (c.A0 == c.T2)
        {
            c.T0 = 0x0;
            goto block_15;
        }
        c.T0 = 0x0;
        c.A1 = c.T1;
      block_16:
        Interrupts.Poll(c, m);
        c.V0 = psM.ReadU8(c.A1);
        if (c.V0 != 0x0)
        {
            goto block_19;
        }
        c.T0 += 0x1;
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            goto block_18;
        }
        c.A1 += 0x6;
        goto block_16;
      block_18:
        c.A1 += 0x6;
      // T0 reaches 16 only when no row had a nonzero first byte.
      block_19:
        if (c.T0 != c.V1)
        {
            c.T0 = 0x0;
            goto block_15;
        }
        c.T0 = 0x0;
        c.A3 = 0x0;
      block_21:
        Interrupts.Poll(c, m);
        c.A2 = c.T1 + c.A3;
        c.A1 = 0x0;
      block_23:
        Interrupts.Poll(c, m);
        c.V0 = psM.ReadU8(c.A2 + 0x1);
        c.A1 += 0x1;
        psM.WriteU8(c.A2, (byte)c.V0);
        c.V0 = ((int)c.A1 < 0x5) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            goto block_25;
        }
        c.A2 += 0x1;
        goto block_23;
      block_25:
        c.A2 += 0x1;
        psM.WriteU8(c.A2, 0x0);
        c.T0 += 0x1;
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            goto block_20;
        }
        c.A3 += 0x6;
        goto block_21;
      block_20:
        c.A3 += 0x6;
        goto block_13;
      // Finds A0, the highest byte column (0 to 5) that is nonzero in any row; an empty glyph
      // gives 0.
      block_15:
        c.T0 = 0x0;
        c.A0 = 0x0;
        c.A2 = 0x0;
      block_26:
        Interrupts.Poll(c, m);
        c.A1 = 0x0;
        c.V1 = c.A2;
        c.V0 = c.V1 + c.A1;
      block_27:
        Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V0;
        c.V0 = psM.ReadU8(c.V0);
        if (c.V0 == 0x0)
        {
            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0;
        }
        else
        {
            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0;
            if (c.V0 != 0x0)
            {
                c.A0 = c.A1;
            }
        }
        c.A1 += 0x1;
        c.V0 = ((int)c.A1 < 0x6) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            goto block_29;
        }
        c.V0 = c.V1 + c.A1;
        goto block_27;
      block_29:
        c.V0 = c.V1 + c.A1;
        c.T0 += 0x1;
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            goto block_31;
        }
        c.A2 += 0x6;
        goto block_26;
      block_31:
        c.A2 += 0x6;
        c.T0 = 0x0;
        c.V1 = c.A0;
      // T0 stops below 16 if any row uses the high nibble of that column.
      block_32:
        Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V1;
        c.V0 = psM.ReadU8(c.V0);
        c.V0 = c.V0 & 0xf0;
        if (c.V0 != 0x0)
        {
            c.V0 = 0x10;
            goto block_34;
        }
        c.V0 = 0x10;
        c.T0 += 0x1;
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            goto block_36;
        }
        c.V1 += 0x6;
        goto block_32;
      block_36:
        c.V1 += 0x6;
        c.V0 = 0x10;
      // Width is the last column, plus one if its high nibble is used, plus one more while below
      // 6; for example, column 2 gives 4 with the nibble and 3 without.
      block_34:
        if (c.T0 == c.V0)
        {
            c.V0 = ((int)c.A0 < 0x6) ? 1u : 0;
        }
        else
        {
            c.V0 = ((int)c.A0 < 0x6) ? 1u : 0;
            c.A0 += 0x1;
            c.V0 = ((int)c.A0 < 0x6) ? 1u : 0;
        }
        if (c.V0 == 0x0)
        {
            c.T0 = 0x0;
        }
        else
        {
            c.T0 = 0x0;
            c.A0 += 0x1;
        }
        // Copies the 16 rows to S4 + cursor + row * stride, using the stride's low 16 bits.
        c.A3 = c.S5 & 0xffff;
        c.A1 = 0x0;
      block_39:
        Interrupts.Poll(c, m);
        c.V1 = psM.ReadU8(c.T1);
        c.T1 += 0x1;
        c.V0 = psM.ReadU16(c.S2);
        c.T0 += 0x1;
        c.V0 += c.A1;
        c.A2 = c.S4 + c.V0;
        psM.WriteU8(c.A2, (byte)c.V1);
        c.A2 += 0x1;
        c.V0 = psM.ReadU8(c.T1);
        c.T1 += 0x1;
        c.A1 += c.A3;
        psM.WriteU8(c.A2, (byte)c.V0);
        c.A2 += 0x1;
        c.V0 = psM.ReadU8(c.T1);
        c.T1 += 0x1;
        psM.WriteU8(c.A2, (byte)c.V0);
        c.A2 += 0x1;
        c.V0 = psM.ReadU8(c.T1);
        c.T1 += 0x1;
        psM.WriteU8(c.A2, (byte)c.V0);
        c.A2 += 0x1;
        c.V0 = psM.ReadU8(c.T1);
        c.T1 += 0x1;
        psM.WriteU8(c.A2, (byte)c.V0);
        c.V0 = psM.ReadU8(c.T1);
        psM.WriteU8(c.A2 + 0x1, (byte)c.V0);
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0;
        if (c.V0 == 0x0)
        {
            goto block_41;
        }
        c.T1 += 0x1;
        goto block_39;
      block_41:
        c.T1 += 0x1;
        // Adds width plus S3 to the cursor as a u16, so it wraps past 0xffff.
        c.V0 = c.S1;
        c.V1 = psM.ReadU16(c.S2);
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        psM.WriteU16(c.S2, (ushort)c.V1);
        c.RA = psM.ReadU32(c.SP + 0x28);
        c.S5 = psM.ReadU32(c.SP + 0x24);
        c.S4 = psM.ReadU32(c.SP + 0x20);
        c.S3 = psM.ReadU32(c.SP + 0x1c);
        c.S2 = psM.ReadU32(c.SP + 0x18);
        c.S1 = psM.ReadU32(c.SP + 0x14);
        c.S0 = psM.ReadU32(c.SP + 0x10);
        c.SP += 0x30;
        return;
    }

    /// <summary>
    /// When PreHook.Run returns false, the implementation does not run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_nz0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Translation.ScriptFunctions_nz0.EntityRelicOrb_nz0, c, m))
        {
            return;
        }
        EntityRelicOrb_nz0_Impl(c, m);
    }
}
