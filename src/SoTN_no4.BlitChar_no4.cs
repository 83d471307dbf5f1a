using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_no4(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        // Standard 0x30-byte frame: S0–S5 and RA are saved at SP+0x10..0x28 and restored before
        // returning. Every callee-saved register used below must be saved here.
        c.SP -= 0x30;                              /* ADDIU r29, r29, -0x30 */
        ram.WriteU32(c.SP + 0x14, c.S1);           /* SW r17, $14(r29) */
        c.S1 = c.A0;                               /* OR r17, r4, r0 */
        ram.WriteU32(c.SP + 0x18, c.S2);           /* SW r18, $18(r29) */
        c.S2 = c.A1;                               /* OR r18, r5, r0 */
        ram.WriteU32(c.SP + 0x20, c.S4);           /* SW r20, $20(r29) */
        c.S4 = c.A2;                               /* OR r20, r6, r0 */
        ram.WriteU32(c.SP + 0x28, c.RA);           /* SW r31, $28(r29) */
        ram.WriteU32(c.SP + 0x24, c.S5);           /* SW r21, $24(r29) */
        ram.WriteU32(c.SP + 0x1C, c.S3);           /* SW r19, $1C(r29) */
        ram.WriteU32(c.SP + 0x10, c.S0);           /* SW r16, $10(r29) */
        // On entry A0 points at the string, A1 at a 16-bit cursor (a byte offset), A2 at the
        // buffer base, and A3 holds the row stride. Only the low 16 bits of the stride are used.
        c.A0 = ram.ReadU8(c.S1);                         /* LBU r4, $0(r17) */
        c.S1 = c.S1 + 1;                           /* ADDIU r17, r17, $1 */
        c.S3 = 0;                                  /* OR r19, r0, r0 */
        c.V0 = c.A0 - 97;                          /* ADDIU r2, r4, -0x61 */
        c.V0 = (c.V0 < 26) ? 1u : 0u;              /* SLTIU r2, r2, $1a */
        if (c.V0 == 0)                             /* BEQ r2, r0 */
        {
            c.S5 = c.A3;                           /* OR r21, r7, r0 */
        }
        else
        {
            c.S5 = c.A3;                           /* OR r21, r7, r0 */
            // Lowercase maps to a double-byte code using wrapping arithmetic, made exact by the
            // 16-bit mask at the label below. For example 'a' (0x61) becomes 0x8281 and 'z'
            // becomes 0x829A. Only one string byte is consumed.
            c.A0 = c.A0 - 32224;                   /* ADDIU r4, r4, -0x7de0 */
            goto L_364;
        }
        c.V0 = c.A0 - 65;                          /* ADDIU r2, r4, -0x41 */
        c.V0 = c.V0 & 0xffff;                      /* ANDI r2, r2, $ffff */
        c.V0 = (c.V0 < 26) ? 1u : 0u;              /* SLTIU r2, r2, $1a */
        if (c.V0 == 0)                             /* BEQ r2, r0 */
        {
            c.V1 = c.A0 & 0xFFFF;                  /* ANDI r3, r4, $ffff */
        }
        else
        {
            c.V1 = c.A0 & 0xFFFF;                  /* ANDI r3, r4, $ffff */
            // Uppercase uses an offset one larger than lowercase, so 'A' (0x41) becomes 0x8260
            // after masking.
            c.A0 = c.A0 - 32225;                   /* ADDIU r4, r4, -0x7de1 */
            goto L_364;
        }
        c.V0 = 32;                                 /* ADDIU r2, r0, $20 */
        if (c.V1 != c.V0)                          /* BNE r3, r2 */
        {
            c.V0 = c.A0 << 8;                      /* SLL r2, r4, 8 */
        }
        else
        {
            c.V0 = c.A0 << 8;                      /* SLL r2, r4, 8 */
            // A single-byte space becomes 0x8140 and, like the double-byte space, gets 2 extra
            // bytes of advance.
            c.A0 = 0x8140;                         /* ORI r4, r0, $8140 */
            goto L_360;
        }
        c.V1 = ram.ReadU8(c.S1);                         /* LBU r3, $0(r17) */
        // Any other byte is taken as the high half of a double-byte code, and the next string byte
        // supplies the low half. Two bytes are consumed.
        c.A0 = c.V1 | c.V0;                        /* OR r4, r3, r2 */
        c.V1 = c.A0 & 0xFFFF;                      /* ANDI r3, r4, $ffff */
        c.V0 = 0x8140;                             /* ORI r2, r0, $8140 */
        if (c.V1 != c.V0)                          /* BNE r3, r2 */
        {
            c.S1 = c.S1 + 1;                       /* ADDIU r17, r17, $1 */
            goto L_364;
        }
        c.S1 = c.S1 + 1;                           /* ADDIU r17, r17, $1 */
    L_360:
        c.S3 = 2;                                  /* ADDIU r19, r0, $2 */
    L_364:
        c.S0 = c.A0 & 0xFFFF;                      /* ANDI r16, r4, $ffff */
        c.V0 = 0x8168;                             /* ORI r2, r0, $8168 */
        if (c.S0 != c.V0)                          /* BNE r16, r2 */
        {
            c.A0 = c.S0;                           /* OR r4, r16, r0 */
        }
        else
        {
            c.A0 = c.S0;                           /* OR r4, r16, r0 */
            // Code 0x8168 consumes two more string bytes, four in all. Only the double-byte path
            // can produce this code.
            c.S1 = c.S1 + 2;                       /* ADDIU r17, r17, $2 */
        }
        c.V0 = 0x80040000u;                        /* LUI r2, $8004 */
        // The function pointer at 0x8003C800 is called with A0 = code and A1 = 1. Its result is
        // treated as a glyph of 16 rows of 6 bytes, and the trimming below rewrites that glyph in
        // place.
        c.V0 = ram.ReadU32(c.V0 - 0x3800);               /* LW r2, $c800(r2) */
        c.A1 = 1;                                  /* ADDIU r5, r0, $1 */
        // RA is set to the guest return address so the callee sees the same link value a real JALR
        // would give it.
        c.RA = 0x801D04EC;
        Dispatcher.Call(c, m, c.V0);               /* JALR r2 */
        c.T1 = c.V0;                               /* OR r9, r2, r0 */
        c.A0 = c.S0;                               /* OR r4, r16, r0 */
        c.T2 = 0x8140;                             /* ORI r10, r0, $8140 */
        c.V1 = 16;                                 /* ADDIU r3, r0, $10 */
        while (true)
        {
            // Polling inside every loop keeps interrupts serviced while these fixed-count loops
            // run.
            Interrupts.Poll(c, m);
            // Spaces skip trimming. Otherwise, while column 0 is zero in all 16 rows, every row is
            // shifted one byte to the left.
            if (c.A0 == c.T2)                      /* BEQ r4, r10 */
            {
                c.T0 = 0;                          /* OR r8, r0, r0 */
                break;
            }
            c.T0 = 0;                              /* OR r8, r0, r0 */
            c.A1 = c.T1;                           /* OR r5, r9, r0 */
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.A1);                       /* LBU r2, $0(r5) */
                if (c.V0 != 0)                     /* BNE r2, r0 */
                {
                    goto L_51C;
                }
                c.T0 = c.T0 + 1;                   /* ADDIU r8, r8, $1 */
                c.V0 = (c.T0 < 16) ? 1u : 0u;      /* SLTI r2, r8, $10 */
                if (c.V0 == 0)                     /* BEQ r2, r0 */
                {
                    break;
                }
                c.A1 = c.A1 + 6;                   /* ADDIU r5, r5, $6 */
            } while (true);
            c.A1 = c.A1 + 6;                       /* ADDIU r5, r5, $6 */
        L_51C:
            if (c.T0 != c.V1)                      /* BNE r8, r3 */
            {
                c.T0 = 0;                          /* OR r8, r0, r0 */
                break;
            }
            c.T0 = 0;                              /* OR r8, r0, r0 */
            c.A3 = 0;                              /* OR r7, r0, r0 */
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = c.T1 + c.A3;                    /* ADDU r6, r9, r7 */
                c.A1 = 0;                          /* OR r5, r0, r0 */
                do
                {
                    Interrupts.Poll(c, m);
                    // Bytes 1..5 of the row move to 0..4. Byte 5 is then cleared, keeping the
                    // glyph 6 bytes wide.
                    c.V0 = ram.ReadU8(c.A2 + 1);               /* LBU r2, $1(r6) */
                    c.A1 = c.A1 + 1;               /* ADDIU r5, r5, $1 */
                    ram.WriteU8(c.A2, (byte)c.V0);             /* SB r2, $0(r6) */
                    c.V0 = (c.A1 < 5) ? 1u : 0u;   /* SLTI r2, r5, $5 */
                    if (c.V0 == 0)                 /* BEQ r2, r0 */
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1;               /* ADDIU r6, r6, $1 */
                } while (true);
                c.A2 = c.A2 + 1;                   /* ADDIU r6, r6, $1 */
                ram.WriteU8(c.A2, (byte)0);                    /* SB r0, $0(r6) */
                c.T0 = c.T0 + 1;                   /* ADDIU r8, r8, $1 */
                c.V0 = (c.T0 < 16) ? 1u : 0u;      /* SLTI r2, r8, $10 */
                if (c.V0 == 0)                     /* BEQ r2, r0 */
                {
                    break;
                }
                c.A3 = c.A3 + 6;                   /* ADDIU r7, r7, $6 */
            } while (true);
            c.A3 = c.A3 + 6;                       /* ADDIU r7, r7, $6 */
        }
        c.T0 = 0;                                  /* OR r8, r0, r0 */
        c.A0 = 0;                                  /* OR r4, r0, r0 */
        c.A2 = 0;                                  /* OR r6, r0, r0 */
        // A0 ends as the rightmost column (0..5) holding a nonzero byte in any row. It stays 0 for
        // a blank glyph.
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = 0;                              /* OR r5, r0, r0 */
            c.V1 = c.A2;                           /* OR r3, r6, r0 */
            c.V0 = c.V1 + c.A1;                        /* ADDU r2, r3, r5 */
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V0;                    /* ADDU r2, r9, r2 */
                c.V0 = ram.ReadU8(c.V0);                       /* LBU r2, $0(r2) */
                if (c.V0 == 0)                         /* BEQ r2, r0 */
                {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;    /* SLT r2, r4, r5 */
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;    /* SLT r2, r4, r5 */
                    if (c.V0 != 0)                 /* BNE r2, r0 */
                    {
                        c.A0 = c.A1;                   /* OR r4, r5, r0 */
                    }
                }
                c.A1 = c.A1 + 1;                   /* ADDIU r5, r5, $1 */
                c.V0 = (c.A1 < 6) ? 1u : 0u;       /* SLTI r2, r5, $6 */
                if (c.V0 == 0)                     /* BEQ r2, r0 */
                {
                    break;
                }
                c.V0 = c.V1 + c.A1;                    /* ADDU r2, r3, r5 */
            } while (true);
            c.V0 = c.V1 + c.A1;                        /* ADDU r2, r3, r5 */
            c.T0 = c.T0 + 1;                       /* ADDIU r8, r8, $1 */
            c.V0 = (c.T0 < 16) ? 1u : 0u;          /* SLTI r2, r8, $10 */
            if (c.V0 == 0)                         /* BEQ r2, r0 */
            {
                break;
            }
            c.A2 = c.A2 + 6;                       /* ADDIU r6, r6, $6 */
        } while (true);
        c.A2 = c.A2 + 6;                           /* ADDIU r6, r6, $6 */
        c.T0 = 0;                                  /* OR r8, r0, r0 */
        c.V1 = c.A0;                               /* OR r3, r4, r0 */
        // This checks whether any row uses the high nibble of that rightmost column.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;                        /* ADDU r2, r9, r3 */
            c.V0 = ram.ReadU8(c.V0);                       /* LBU r2, $0(r2) */
            c.V0 = c.V0 & 0xf0;                        /* ANDI r2, r2, $f0 */
            if (c.V0 != 0)                         /* BNE r2, r0 */
            {
                c.V0 = 16;                         /* ADDIU r2, r0, $10 */
                goto L_670;
            }
            c.V0 = 16;                             /* ADDIU r2, r0, $10 */
            c.T0 = c.T0 + 1;                       /* ADDIU r8, r8, $1 */
            c.V0 = (c.T0 < 16) ? 1u : 0u;          /* SLTI r2, r8, $10 */
            if (c.V0 == 0)                         /* BEQ r2, r0 */
            {
                break;
            }
            c.V1 = c.V1 + 6;                       /* ADDIU r3, r3, $6 */
        } while (true);
        c.V1 = c.V1 + 6;                           /* ADDIU r3, r3, $6 */
        c.V0 = 16;                                 /* ADDIU r2, r0, $10 */
    L_670:
        if (c.T0 == c.V0)                          /* BEQ r8, r2 */
        {
            c.V0 = (c.A0 < 6) ? 1u : 0u;           /* SLTI r2, r4, $6 */
        }
        else
        {
            // If the high nibble is used, the measured width gets one more byte.
            c.V0 = (c.A0 < 6) ? 1u : 0u;           /* SLTI r2, r4, $6 */
            c.A0 = c.A0 + 1;                       /* ADDIU r4, r4, $1 */
            c.V0 = (c.A0 < 6) ? 1u : 0u;           /* SLTI r2, r4, $6 */
        }
        if (c.V0 == 0)                             /* BEQ r2, r0 */
        {
            c.T0 = 0;                              /* OR r8, r0, r0 */
        }
        else
        {
            c.T0 = 0;                              /* OR r8, r0, r0 */
            // One byte of spacing is added while the width is below 6, so the result is always
            // 1..6. For example, rightmost column 3 with the high nibble used gives 5, and without
            // it gives 4. Column 5 stays 6 either way. A blank glyph gives 1.
            c.A0 = c.A0 + 1;                       /* ADDIU r4, r4, $1 */
        }
        c.A3 = c.S5 & 0xFFFF;                      /* ANDI r7, r21, $ffff */
        c.A1 = 0;                                  /* OR r5, r0, r0 */
        // All 6 bytes of each of the 16 rows are copied regardless of the measured width. Bytes
        // past the advance land where the next character starts. Destination = base + cursor + row
        // × stride, and the cursor is re-read every row.
        do
        {
            Interrupts.Poll(c, m);
            c.V1 = ram.ReadU8(c.T1);                       /* LBU r3, $0(r9) */
            c.T1 = c.T1 + 1;                       /* ADDIU r9, r9, $1 */
            c.V0 = ram.ReadU16(c.S2);                      /* LHU r2, $0(r18) */
            c.T0 = c.T0 + 1;                       /* ADDIU r8, r8, $1 */
            c.V0 = c.V0 + c.A1;                        /* ADDU r2, r2, r5 */
            c.A2 = c.S4 + c.V0;                        /* ADDU r6, r20, r2 */
            ram.WriteU8(c.A2, (byte)c.V1);                       /* SB r3, $0(r6) */
            c.A2 = c.A2 + 1;                       /* ADDIU r6, r6, $1 */
            c.V0 = ram.ReadU8(c.T1);                       /* LBU r2, $0(r9) */
            c.T1 = c.T1 + 1;                       /* ADDIU r9, r9, $1 */
            c.A1 = c.A1 + c.A3;                        /* ADDU r5, r5, r7 */
            ram.WriteU8(c.A2, (byte)c.V0);                       /* SB r2, $0(r6) */
            c.A2 = c.A2 + 1;                       /* ADDIU r6, r6, $1 */
            c.V0 = ram.ReadU8(c.T1);                       /* LBU r2, $0(r9) */
            c.T1 = c.T1 + 1;                       /* ADDIU r9, r9, $1 */
            ram.WriteU8(c.A2, (byte)c.V0);                       /* SB r2, $0(r6) */
            c.A2 = c.A2 + 1;                       /* ADDIU r6, r6, $1 */
            c.V0 = ram.ReadU8(c.T1);                       /* LBU r2, $0(r9) */
            c.T1 = c.T1 + 1;                       /* ADDIU r9, r9, $1 */
            ram.WriteU8(c.A2, (byte)c.V0);                       /* SB r2, $0(r6) */
            c.A2 = c.A2 + 1;                       /* ADDIU r6, r6, $1 */
            c.V0 = ram.ReadU8(c.T1);                       /* LBU r2, $0(r9) */
            c.T1 = c.T1 + 1;                       /* ADDIU r9, r9, $1 */
            ram.WriteU8(c.A2, (byte)c.V0);                       /* SB r2, $0(r6) */
            c.V0 = ram.ReadU8(c.T1);                       /* LBU r2, $0(r9) */
            ram.WriteU8(c.A2 + 1, (byte)c.V0);                   /* SB r2, $1(r6) */
            c.V0 = (c.T0 < 16) ? 1u : 0u;          /* SLTI r2, r8, $10 */
            if (c.V0 == 0)                         /* BEQ r2, r0 */
            {
                break;
            }
            c.T1 = c.T1 + 1;                       /* ADDIU r9, r9, $1 */
        } while (true);
        c.T1 = c.T1 + 1;                           /* ADDIU r9, r9, $1 */
        // The return value is the string pointer past the consumed bytes: 1 for a letter or space,
        // 2 for a double-byte code, and 4 for 0x8168.
        c.V0 = c.S1;                               /* OR r2, r17, r0 */
        c.V1 = ram.ReadU16(c.S2);                      /* LHU r3, $0(r18) */
        // Advance = width + S3, where S3 is 2 for either form of space and 0 otherwise. A space
        // therefore advances 3.
        c.A0 = c.A0 + c.S3;                        /* ADDU r4, r4, r19 */
        c.V1 = c.V1 + c.A0;                        /* ADDU r3, r3, r4 */
        // The cursor is stored as 16 bits, so it wraps past 0xFFFF.
        ram.WriteU16(c.S2, (ushort)c.V1);                     /* SH r3, $0(r18) */
        c.RA = ram.ReadU32(c.SP + 0x28);           /* LW r31, $28(r29) */
        c.S5 = ram.ReadU32(c.SP + 0x24);           /* LW r21, $24(r29) */
        c.S4 = ram.ReadU32(c.SP + 0x20);           /* LW r20, $20(r29) */
        c.S3 = ram.ReadU32(c.SP + 0x1C);           /* LW r19, $1c(r29) */
        c.S2 = ram.ReadU32(c.SP + 0x18);           /* LW r18, $18(r29) */
        c.S1 = ram.ReadU32(c.SP + 0x14);           /* LW r17, $14(r29) */
        c.S0 = ram.ReadU32(c.SP + 0x10);           /* LW r16, $10(r29) */
        c.SP = c.SP + 0x30;                        /* ADDIU r29, r29, 0x30 */
        return;                                    /* JR r31 */
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_no4(CpuContext c, IMemory m)
    {
        // When the hook returns false, the implementation is skipped entirely and the context is
        // left as the hook set it.
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_no4.EntityRelicOrb_no4, c, m))
        {
            return;
        }
        EntityRelicOrb_no4_Impl(c, m);
    }
}
