using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219

namespace Recompiled;

public static partial class SoTN_lib
{
    /// <summary>
    /// Draws one text character into a byte buffer and advances a 16-bit cursor by its trimmed
    /// width. Glyphs are 16 rows of 6 bytes. Returns in V0 the text pointer just past the bytes
    /// consumed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_lib(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        {
            // A0 to A3 (text pointer, cursor address, buffer base, row stride) are moved into S
            // registers so they survive the glyph lookup call. Each saved register is restored
            // from the same stack slot before returning.
            c.SP -= 48;
            pm.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            pm.WriteU32(c.SP + 32, c.S4);
            c.S4 = c.A2;
            pm.WriteU32(c.SP + 40, c.RA);
            pm.WriteU32(c.SP + 36, c.S5);
            pm.WriteU32(c.SP + 28, c.S3);
            pm.WriteU32(c.SP + 16, c.S0);
            c.A0 = pm.ReadU8(c.S1);
            c.S1 += 1;
            c.S3 = (uint)(0);
            // For lowercase a–z, subtracting 32224 and keeping the low 16 bits gives a two-byte
            // code. For example, 'a' (97) becomes 33409.
            c.V0 = c.A0 - 97;
            c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_80106114;
            }
            c.S5 = c.A3;
            c.A0 = c.A0 - 32224;
            goto label_lab_80106164;
            label_lab_80106114:
            c.S5 = c.A3;
            // Uppercase uses 32225 instead, so 'A' (65) becomes 33376.
            c.V0 = c.A0 - 65;
            c.V0 = (uint)((ushort)(c.V0));
            c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_80106144;
            }
            c.V1 = (uint)((ushort)(c.A0));
            c.A0 = c.A0 - 32225;
            goto label_lab_80106164;
            label_lab_80106144:
            c.V1 = (uint)((ushort)(c.A0));
            // A single-byte space becomes the wide space 33088 and consumes only one text byte.
            c.V0 = (uint)(32);
            if (c.V1 != c.V0)
            {
                goto label_lab_8010616C;
            }
            c.V0 = c.A0 << 8;
            c.A0 = (uint)(33088);
            goto label_lab_80106178;
            // Any other byte is the high half of a two-byte code, and the next text byte supplies
            // the low half.
            label_lab_8010616C:
            c.V0 = c.A0 << 8;
            c.V1 = pm.ReadU8(c.S1);
            c.A0 = c.V1 | c.V0;
            c.V1 = c.A0 & 65535;
            c.V0 = (uint)(33088);
            // A two-byte wide space gets the same S3 = 2 extra cursor bytes as the single-byte
            // space.
            if (c.V1 == c.V0)
            {
                goto label_lab_80106130;
            }
            c.S1 += 1;
            goto label_lab_80106164;
            label_lab_80106130:
            c.S1 += 1;
            label_lab_80106178:
            c.S3 = 2;
            label_lab_80106164:
            c.S0 = c.A0 & 65535;
            c.V0 = (uint)(33128);
            // Code 33128 makes the routine skip two more text bytes after the code itself.
            if (c.S0 == c.V0)
            {
                goto label_lab_801061A8;
            }
            c.A0 = c.S0;
            goto label_lab_801061B0;
            label_lab_801061A8:
            c.A0 = c.S0;
            c.S1 += 2;
            label_lab_801061B0:
            c.V0 = (uint)(2147745792);
            c.V0 = pm.ReadU32(c.V0 - 14336);
            c.A1 = (uint)(1);
            // Guest return address for the dispatched call; the caller's RA was saved in the
            // prologue.
            c.RA = (uint)(2149348532);
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = (uint)(33088);
            c.V1 = (uint)(16);
            // While the first byte of every row is zero, each row shifts one byte left and its
            // last byte is cleared. The wide space skips this pass. Any other glyph needs at least
            // one nonzero byte, or the pass repeats without end.
            label_lab_801061E8:
            Interrupts.Poll(c, m);
            if (c.A0 == c.T2)
            {
                goto label_lab_801062F4;
            }
            c.T0 = (uint)(0);
            c.A1 = c.T1;
            label_lab_80106210:
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU8(c.A1);
            if (c.V0 != 0)
            {
                goto label_lab_80106248;
            }
            c.T0 += 1;
            c.V0 = (uint)((int)(c.T0) < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_80106244;
            }
            c.A1 = c.A1 + 6;
            goto label_lab_80106210;
            label_lab_80106244:
            c.A1 = c.A1 + 6;
            label_lab_80106248:
            if (c.T0 != c.V1)
            {
                goto label_lab_801062F4;
            }
            c.T0 = (uint)(0);
            c.A3 = (uint)(0);
            label_lab_80106260:
            Interrupts.Poll(c, m);
            c.A2 = c.T1 + c.A3;
            c.A1 = (uint)(0);
            label_lab_8010626C:
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU8(c.A2 + 1);
            c.A1 += 1;
            pm.WriteU8(c.A2, (byte)(c.V0));
            c.V0 = (uint)((int)(c.A1) < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_801062A0;
            }
            c.A2 = c.A2 + 1;
            goto label_lab_8010626C;
            label_lab_801062A0:
            c.A2 = c.A2 + 1;
            pm.WriteU8(c.A2, 0);
            c.T0 += 1;
            c.V0 = (uint)((int)(c.T0) < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_801062F0;
            }
            c.A3 = c.A3 + 6;
            goto label_lab_80106260;
            label_lab_801062F0:
            c.A3 = c.A3 + 6;
            goto label_lab_801061E8;
            label_lab_801062F4:
            c.T0 = (uint)(0);
            c.A0 = (uint)(0);
            c.A2 = (uint)(0);
            label_lab_80106300:
            Interrupts.Poll(c, m);
            c.A1 = (uint)(0);
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            label_lab_8010630C:
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V0;
            c.V0 = pm.ReadU8(c.V0);
            if (c.V0 != 0)
            {
                goto label_lab_80106334;
            }
            c.V0 = (uint)((int)(c.A0) < (int)(c.A1) ? 1 : 0);
            goto label_lab_80106344;
            label_lab_80106334:
            c.V0 = (uint)((int)(c.A0) < (int)(c.A1) ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_80106344;
            }
            c.A0 = c.A1;
            label_lab_80106344:
            c.A1 += 1;
            c.V0 = (uint)((int)(c.A1) < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_80106368;
            }
            c.V0 = c.V1 + c.A1;
            goto label_lab_8010630C;
            label_lab_80106368:
            c.V0 = c.V1 + c.A1;
            c.T0 += 1;
            c.V0 = (uint)((int)(c.T0) < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_801063AC;
            }
            c.A2 = c.A2 + 6;
            goto label_lab_80106300;
            label_lab_801063AC:
            c.A2 = c.A2 + 6;
            // The width is the rightmost column + 1, plus one spare column if any row sets the
            // high nibble of that column, capped at 6. For example, column 3 gives 4, or 5 when a
            // high nibble is set there.
            c.T0 = (uint)(0);
            c.V1 = c.A0;
            label_lab_801063BC:
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = pm.ReadU8(c.V0);
            c.V0 = c.V0 & 240;
            if (c.V0 == 0)
            {
                goto label_lab_801063D8;
            }
            c.V0 = (uint)(16);
            goto label_lab_801063E4;
            label_lab_801063D8:
            c.V0 = (uint)(16);
            c.T0 += 1;
            c.V0 = (uint)((int)(c.T0) < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_80106414;
            }
            c.V1 = c.V1 + 6;
            goto label_lab_801063BC;
            label_lab_80106414:
            c.V1 = c.V1 + 6;
            c.V0 = (uint)(16);
            label_lab_801063E4:
            if (c.T0 != c.V0)
            {
                goto label_lab_80106434;
            }
            c.V0 = (uint)((int)(c.A0) < 6 ? 1 : 0);
            goto label_lab_8010645C;
            label_lab_80106434:
            c.V0 = (uint)((int)(c.A0) < 6 ? 1 : 0);
            c.A0 += 1;
            c.V0 = (uint)((int)(c.A0) < 6 ? 1 : 0);
            label_lab_8010645C:
            if (c.V0 != 0)
            {
                goto label_lab_80106460;
            }
            c.T0 = (uint)(0);
            goto label_lab_8010648C;
            label_lab_80106460:
            c.T0 = (uint)(0);
            c.A0 += 1;
            label_lab_8010648C:
            c.A3 = (uint)((ushort)(c.S5));
            c.A1 = (uint)(0);
            label_lab_80106498:
            Interrupts.Poll(c, m);
            c.V1 = pm.ReadU8(c.T1);
            c.T1 += 1;
            c.V0 = pm.ReadU16(c.S2);
            c.T0 += 1;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            pm.WriteU8(c.A2, (byte)(c.V1));
            c.A2 = c.A2 + 1;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 += 1;
            c.A1 = c.A1 + c.A3;
            pm.WriteU8(c.A2, (byte)(c.V0));
            c.A2 = c.A2 + 1;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 += 1;
            pm.WriteU8(c.A2, (byte)(c.V0));
            c.A2 = c.A2 + 1;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 += 1;
            pm.WriteU8(c.A2, (byte)(c.V0));
            c.A2 = c.A2 + 1;
            c.V0 = pm.ReadU8(c.T1);
            c.T1 += 1;
            pm.WriteU8(c.A2, (byte)(c.V0));
            c.V0 = pm.ReadU8(c.T1);
            pm.WriteU8(c.A2 + 1, (byte)(c.V0));
            c.V0 = (uint)((int)(c.T0) < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto label_lab_8010662C;
            }
            c.T1 += 1;
            goto label_lab_80106498;
            label_lab_8010662C:
            c.T1 += 1;
            // V0 carries the advanced text pointer back to the caller.
            c.V0 = c.S1;
            c.V1 = pm.ReadU16(c.S2);
            // The cursor moves by the width plus S3 (2 for a wide space, otherwise 0). The 16-bit
            // store wraps past 65535.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            pm.WriteU16(c.S2, (ushort)(c.V1));
            c.RA = pm.ReadU32(c.SP + 40);
            c.S5 = pm.ReadU32(c.SP + 36);
            c.S4 = pm.ReadU32(c.SP + 32);
            c.S3 = pm.ReadU32(c.SP + 28);
            c.S2 = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP += 48;
            return;
        }
    }

#if false // Left out of the build (see README): needs EntityRelicOrb_lib_Impl, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_lib(CpuContext c, IMemory m)
    {
        // A false result from the pre-hook skips the recompiled body entirely.
        if (!PreHook.Run(Translation.ScriptFunctions_lib.EntityRelicOrb_lib, c, m)) return;
        EntityRelicOrb_lib_Impl(c, m);
    }
#endif
}
