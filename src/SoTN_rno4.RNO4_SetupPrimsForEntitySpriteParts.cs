/*
 * Builds one quad primitive for each part of an entity's sprite frame. The entity's halfword at
 * offset 86 selects a pointer to a part table. The table's first halfword is the part count,
 * followed by 22-byte records. For each record, flag bits in its first halfword trim the part's
 * offset, size and texture bytes; then four corner positions and texture bytes are written into
 * the prim at A1, mirrored by the entity halfword at offset 20. A1 then follows the word at prim
 * offset 0 to the next prim, and V0 returns the first prim left unfilled.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_SetupPrimsForEntitySpriteParts(CpuContext c, IMemory m)
    {
        // The cast throws if m is not a PSMemory. T4 keeps the entity pointer for the whole
        // routine because A0 is reused as a scratch register below.
        var mem = (PSMemory)m;
        c.T4 = c.A0;
        // The signed halfword at entity offset 86 is scaled by 4 to index a table of word
        // pointers; for example an index of 3 reads the pointer at 2149318656 + 12 - 5692.
        c.V0 = (uint)(short)mem.ReadU16(c.T4 + 86);
        // The stack frame is reserved and released but nothing is stored in it.
        c.SP = c.SP - 8;                       // addiu sp, sp, -8
        c.V0 = c.V0 << 2;
        c.At = 2149318656;
        c.At = c.At + c.V0;
        c.T5 = mem.ReadU32(c.At - 5692);
        c.T6 = 0;
        // The count is read signed, so zero or a negative count skips the loop and writes no
        // prims; T6 counts the parts done.
        c.T7 = (uint)(short)mem.ReadU16(c.T5);
        if ((int)c.T7 <= 0)
        {
            c.T5 = c.T5 + 2;
        }
        else
        {
            c.T5 = c.T5 + 2;                       // addiu t5, t5, 2
            // T5 addresses the current record at its flags halfword and T3 addresses the same
            // record at offset 20, so T3 - 18 through T3 reach the record's other fields.
            c.T3 = c.T5 + 20;                      // addiu t3, t5, 20
            while (true)
            {
                // Polled once per part, before any of that part's reads.
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU16(c.T3 - 18);
                c.T0 = mem.ReadU16(c.T3 - 16);
                c.T1 = mem.ReadU16(c.T3 - 14);
                c.A3 = mem.ReadU16(c.T5);
                c.T2 = mem.ReadU16(c.T3 - 12);
                // Flag bits 4 and 8 take one off the width (T1) or height (T2); when bit 2 or bit
                // 1 is also set, the x (V1) or y (T0) offset grows by one as well. Example: flags
                // 6 with offset 10 and width 16 gives offset 11 and width 15.
                c.V0 = c.A3 & 4;                       // andi $v0, $a3, 4
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 & 2;
                }
                else
                {
                    c.V0 = c.A3 & 2;                   // andi $v0, $a3, 2
                    if (c.V0 == 0)
                    {
                        c.T1 = c.T1 - 1;
                    }
                    else
                    {
                        c.T1 = c.T1 - 1;               // addiu t1, t1, -1
                        c.V1 = c.V1 + 1;               // addiu v1, v1, 1
                    }
                }
                c.V0 = c.A3 & 8;                       // andi $v0, $a3, 8
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 & 1;
                }
                else
                {
                    c.V0 = c.A3 & 1;                   // andi $v0, $a3, 1
                    if (c.V0 == 0)
                    {
                        c.T2 = c.T2 - 1;
                    }
                    else
                    {
                        c.T2 = c.T2 - 1;               // addiu t2, t2, -1
                        c.T0 = c.T0 + 1;               // addiu t0, t0, 1
                    }
                }
                // Bits 16 and 32 also take one off the width or height, but here the offset grows
                // only when bit 2 or bit 1 is clear.
                c.V0 = c.A3 & 16;                      // andi $v0, $a3, 0x10
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 & 2;
                }
                else
                {
                    c.V0 = c.A3 & 2;
                    if (c.V0 != 0)
                    {
                        c.T1 = c.T1 - 1;
                    }
                    else
                    {
                        c.T1 = c.T1 - 1;
                        c.V1 = c.V1 + 1;
                    }
                }
                c.V0 = c.A3 & 32;                      // andi $v0, $a3, 0x20
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 & 1;
                }
                else
                {
                    c.V0 = c.A3 & 1;
                    if (c.V0 != 0)
                    {
                        c.T2 = c.T2 - 1;
                    }
                    else
                    {
                        c.T2 = c.T2 - 1;
                        c.T0 = c.T0 + 1;
                    }
                }
                c.A0 = mem.ReadU16(c.T4 + 2);
                c.V0 = mem.ReadU16(c.T4 + 20);
                c.A2 = mem.ReadU16(c.T4 + 6);
                // A nonzero halfword at entity offset 20 subtracts the x offset from the entity x
                // at offset 2 instead of adding it; the y offset is always added to the entity y
                // at offset 6.
                if (c.V0 != 0)
                {
                    c.V0 = c.A0 - c.V1;
                }
                else
                {
                    c.V0 = c.A0 - c.V1;
                    c.V0 = c.A0 + c.V1;
                }
                c.A0 = c.V0;
                c.T0 = c.A2 + c.T0;
                c.V0 = mem.ReadU16(c.T4 + 20);
                // Unmirrored, the quad spans x from A0 to A0 + width and y from A2 to A2 + height,
                // with corners stored as x,y pairs at prim offsets 8/10, 20/22, 32/34 and 44/46.
                if (c.V0 == 0)
                {
                    c.A2 = c.T0;
                    c.V1 = c.A0 + c.T1;
                    c.V0 = c.T0 + c.T2;
                    mem.WriteU16(c.A1 + 8, (ushort)c.A0);
                    mem.WriteU16(c.A1 + 10, (ushort)c.A2);
                    mem.WriteU16(c.A1 + 20, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 22, (ushort)c.A2);
                    mem.WriteU16(c.A1 + 32, (ushort)c.A0);
                }
                else
                {
                    // Mirrored, the part spans A0 - width + 1 to A0 + 1; with entity x 100, offset
                    // 10 and width 16, A0 is 90 and the corners sit at 75 and 91.
                    c.A2 = c.T0;
                    c.V0 = c.A0 - c.T1;
                    c.V0 = c.V0 + 1;
                    c.V1 = c.A0 + 1;
                    mem.WriteU16(c.A1 + 8, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 32, (ushort)c.V0);
                    c.V0 = c.T0 + c.T2;
                    mem.WriteU16(c.A1 + 10, (ushort)c.A2);
                    mem.WriteU16(c.A1 + 20, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 22, (ushort)c.A2);
                }
                // The bottom y and the right x come out of both branches in V0 and V1, so these
                // shared stores follow them.
                mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                mem.WriteU16(c.A1 + 44, (ushort)c.V1);
                mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                // Prim offset 14 gets the entity halfword at offset 22 plus the record halfword at
                // offset 12.
                c.V0 = mem.ReadU16(c.T4 + 22);
                c.V1 = mem.ReadU16(c.T3 - 10);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                // Four texture bytes come from record offsets 14, 16, 18 and 20. Bit 4 lowers the
                // byte from 18, bit 8 lowers the byte from 20, bit 16 raises the byte from 14 and
                // bit 32 raises the byte from 16, each by one.
                c.V0 = c.A3 & 4;
                c.A2 = mem.ReadU8(c.T3 - 6);
                c.T1 = mem.ReadU8(c.T3 - 4);
                c.A0 = mem.ReadU8(c.T3 - 2);
                c.T0 = mem.ReadU8(c.T3);
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 & 8;
                }
                else
                {
                    c.V0 = c.A3 & 8;
                    c.A0 = c.A0 - 1;
                }
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 & 16;
                }
                else
                {
                    c.V0 = c.A3 & 16;
                    c.T0 = c.T0 - 1;
                }
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 & 32;
                }
                else
                {
                    c.V0 = c.A3 & 32;
                    c.A2 = c.A2 + 1;
                }
                if (c.V0 != 0)
                {
                    c.T1 = c.T1 + 1;
                }
                // The texture is flipped horizontally unless the value of flags bit 2 equals the
                // entity halfword at offset 20; for example, an entity with that halfword zero and
                // bit 2 clear is drawn straight.
                c.V1 = mem.ReadU16(c.T4 + 20);
                c.V0 = c.A3 & 2;
                c.V0 = c.V0 ^ c.V1;
                if (c.V0 != 0)
                {
                    c.V0 = c.A3 & 1;
                    if (c.V0 != 0)
                    {
                        // Adding 255 and storing one byte subtracts one modulo 256; for example 32
                        // + 255 = 287 stores 31. Here both axes swap: the left column takes the
                        // byte from 18 less one and the top row the byte from 20 less one.
                        c.V0 = c.T0 + 255;
                        c.A0 = c.A0 + 255;
                        c.V1 = c.A2 + 255;
                        mem.WriteU8(c.A1 + 13, (byte)c.V0);
                        mem.WriteU8(c.A1 + 25, (byte)c.V0);
                        c.V0 = c.T1 + 255;
                        mem.WriteU8(c.A1 + 12, (byte)c.A0);
                        mem.WriteU8(c.A1 + 24, (byte)c.V1);
                        mem.WriteU8(c.A1 + 36, (byte)c.A0);
                        mem.WriteU8(c.A1 + 37, (byte)c.V0);
                        mem.WriteU8(c.A1 + 48, (byte)c.V1);
                        mem.WriteU8(c.A1 + 49, (byte)c.V0);
                    }
                    else
                    {
                        c.V0 = c.T0 + 255;
                        c.V1 = c.A0 + 255;
                        c.V0 = c.A2 + 255;
                        mem.WriteU8(c.A1 + 12, (byte)c.V1);
                        mem.WriteU8(c.A1 + 13, (byte)c.T1);
                        mem.WriteU8(c.A1 + 24, (byte)c.V0);
                        mem.WriteU8(c.A1 + 25, (byte)c.T1);
                        mem.WriteU8(c.A1 + 36, (byte)c.V1);
                        mem.WriteU8(c.A1 + 37, (byte)c.T0);
                        mem.WriteU8(c.A1 + 48, (byte)c.V0);
                        mem.WriteU8(c.A1 + 49, (byte)c.T0);
                    }
                }
                else
                {
                    // With no horizontal flip, the left column uses the byte from offset 14 and
                    // the right column the byte from 18. Bit 1 alone decides whether the rows come
                    // straight, with offset 16 on top, or swapped with one subtracted.
                    c.V0 = c.A3 & 1;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.T0 + 255;
                        mem.WriteU8(c.A1 + 13, (byte)c.V0);
                        mem.WriteU8(c.A1 + 25, (byte)c.V0);
                        c.V0 = c.T1 + 255;
                        mem.WriteU8(c.A1 + 12, (byte)c.A2);
                        mem.WriteU8(c.A1 + 24, (byte)c.A0);
                        mem.WriteU8(c.A1 + 36, (byte)c.A2);
                        mem.WriteU8(c.A1 + 37, (byte)c.V0);
                        mem.WriteU8(c.A1 + 48, (byte)c.A0);
                        mem.WriteU8(c.A1 + 49, (byte)c.V0);
                    }
                    else
                    {
                        c.V0 = c.T0 + 255;
                        mem.WriteU8(c.A1 + 12, (byte)c.A2);
                        mem.WriteU8(c.A1 + 13, (byte)c.T1);
                        mem.WriteU8(c.A1 + 24, (byte)c.A0);
                        mem.WriteU8(c.A1 + 25, (byte)c.T1);
                        mem.WriteU8(c.A1 + 36, (byte)c.A2);
                        mem.WriteU8(c.A1 + 37, (byte)c.T0);
                        mem.WriteU8(c.A1 + 48, (byte)c.A0);
                        mem.WriteU8(c.A1 + 49, (byte)c.T0);
                    }
                }
                // Each part also sets prim offset 26 to 20 and prim offset 38 to one more than the
                // entity halfword at offset 36.
                c.T6 = c.T6 + 1;
                c.T3 = c.T3 + 22;
                c.V0 = 20;
                mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.T4 + 36);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                // The compare is signed and is taken before A1 moves, so the last part still
                // advances A1.
                c.V0 = (uint)((int)c.T6 < (int)c.T7 ? 1 : 0);   // slt $v0, $t6, $t7
                // The word at prim offset 0 links to the next prim, so the chain passed in must
                // hold at least as many prims as there are parts.
                c.A1 = mem.ReadU32(c.A1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.T5 = c.T5 + 22;
            }
            // On exit T5 also steps past the last record, matching the per-iteration step at the
            // loop's end.
            c.T5 = c.T5 + 22;
        }
        // V0 returns the first prim not filled here, or the A1 passed in when the count is not
        // positive.
        c.V0 = c.A1;
        c.SP = c.SP + 8;                       // addiu sp, sp, 8
    }
}
