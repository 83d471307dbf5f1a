/*
 * Two routines, BottomCornerText_mad and UnkPrimHelper_mad, save the S registers and RA they use
 * in a frame below SP and restore them before returning; UpdateAnimation_mad only reserves 8 bytes
 * of scratch. BottomCornerText_mad decodes a 0xFF-escaped byte string into a stack buffer of
 * two-byte cells. It then calls a routine whose address is held in memory to get a record index,
 * and fills that record and the records chained from its first word, one per non-zero cell byte.
 * UnkPrimHelper_mad builds a matrix from fields of the block that its record's first word points
 * to, projects four rectangle corners through Gte and writes the results into the record.
 * UpdateAnimation_mad steps a per-object timer and frame index through a table of 5-byte entries,
 * rewrites four halfword fields and returns a status in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mad
{
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_mad(CpuContext c, IMemory m)
    {
        PSMemory s = (PSMemory)m;
        // Reserves a 96-byte frame: the 64-byte text buffer occupies SP+16..SP+79, just below the
        // saved S0, S1 and RA at SP+80, +84 and +88.
        c.SP = c.SP - 96u;
        s.WriteU32(c.SP + 84u, c.S1);
        // S1 keeps the caller's A1 for the whole routine; only its low byte is tested later, to
        // choose between two layouts.
        c.S1 = c.A1;
        c.A1 = c.SP + 16u;
        s.WriteU32(c.SP + 80u, c.S0);
        // S0 will count decoded cells and T5 the non-zero bytes stored; both start at zero.
        c.S0 = 0u;
        c.T5 = 0u;
        // V0 counts down from 63 and the loop exits once it goes negative, so 64 bytes (63..0) are
        // cleared; a cleared byte is what later marks an empty second slot.
        c.V0 = 63u;
        s.WriteU32(c.SP + 88u, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            s.WriteU8(c.A1, (byte)0);
            c.V0 = (uint)((int)c.V0 - 1);
            if ((int)c.V0 < 0)
            {
                break;
            }

            c.A1 = c.A1 + 1u;
        }

        c.A1 = c.A1 + 1u;
        c.A1 = c.SP + 16u;
        c.A3 = 255u;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Each pass consumes one character into the first slot of a two-byte cell. A byte
            // other than 0xFF is taken as is; 0xFF followed by 0 ends the string; 0xFF followed by
            // anything else yields that following byte, so 0xFF 0xFF gives a literal 0xFF.
            c.V1 = s.ReadU8(c.A0);
            if (c.V1 != c.A3)
            {
                c.A0 = c.A0 + 1u;
            }
            else
            {
                c.A0 = c.A0 + 1u;
                c.V1 = s.ReadU8(c.A0);
                if (c.V1 == 0u)
                {
                    c.A0 = c.A0 + 1u;
                    break;
                }

                c.A0 = c.A0 + 1u;
            }

            s.WriteU8(c.A1, (byte)c.V1);
            c.A1 = c.A1 + 1u;
            // S0 grows on every pass, but T5 only when the stored byte is non-zero; a cell holding
            // 0 still adds to the width but not to the count passed to the call below.
            if (c.V1 == 0u)
            {
                c.S0 = c.S0 + 1u;
            }
            else
            {
                c.S0 = c.S0 + 1u;
                c.T5 = c.T5 + 1u;
            }

            // Peeks at the next source byte to fill the second slot, which only a 0xFF prefix
            // does: 0xFF 0 ends the string, 0xFF X stores X and counts it in T5, and 0xFF 0xFF
            // moves A0 back two so the pair is reread as a literal first slot on the next pass.
            c.A2 = s.ReadU8(c.A0);
            if (c.A2 == c.A3)
            {
                c.A0 = c.A0 + 1u;
                c.V1 = s.ReadU8(c.A0);
                c.V0 = c.V1 & 255u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.A0 + 1u;
                    break;
                }

                c.A0 = c.A0 + 1u;
                if (c.V0 != c.A2)
                {
                    s.WriteU8(c.A1, (byte)c.V1);
                    c.T5 = c.T5 + 1u;
                }
                else
                {
                    c.A0 = c.A0 - 2u;
                }
            }

            // The second slot is stepped over either way, so it stays zero when no prefix was
            // found; the cleared buffer holds 32 cells.
            c.A1 = c.A1 + 1u;
        }

        // The called routine receives A0 = 6 and A1 = low 16 bits of T5 plus 4, at the address
        // stored in a fixed memory word; for example, 5 non-zero bytes pass A1 = 9.
        c.A1 = (uint)(ushort)c.T5;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = s.ReadU32(c.V0 - 14668u);
        c.A1 = c.A1 + 4u;
        c.RA = 2149158044u;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and stored in a global before it is tested, so
        // 0xFFFF becomes -1, the whole setup is skipped and the global keeps -1.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        c.At = 2148073472u;
        s.WriteU32(c.At + 28356u, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Turns the index into an address as ((V1*2+V1)*4+V1)*4 = 52*V1, so records are 52
            // bytes apart; index 2 gives offset 104 from the table base.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3u;
            // Byte 7 gets 3 and the byte triples at 4-6, 16-18, 28-30 and 40-42 are cleared. The
            // S1 flag then picks which pair is set: 95 into bytes 5 and 17 when the flag is 0, 175
            // into bytes 6 and 18 otherwise.
            s.WriteU8(c.T4 + 7u, (byte)c.V0);
            c.V0 = c.S1 & 255u;
            s.WriteU8(c.T4 + 40u, (byte)0);
            s.WriteU8(c.T4 + 28u, (byte)0);
            s.WriteU8(c.T4 + 16u, (byte)0);
            s.WriteU8(c.T4 + 4u, (byte)0);
            s.WriteU8(c.T4 + 41u, (byte)0);
            s.WriteU8(c.T4 + 29u, (byte)0);
            s.WriteU8(c.T4 + 17u, (byte)0);
            s.WriteU8(c.T4 + 5u, (byte)0);
            s.WriteU8(c.T4 + 42u, (byte)0);
            s.WriteU8(c.T4 + 30u, (byte)0);
            s.WriteU8(c.T4 + 18u, (byte)0);
            if (c.V0 == 0u)
            {
                s.WriteU8(c.T4 + 6u, (byte)0);
                c.V0 = 95u;
                s.WriteU8(c.T4 + 17u, (byte)c.V0);
                s.WriteU8(c.T4 + 5u, (byte)c.V0);
            }
            else
            {
                s.WriteU8(c.T4 + 6u, (byte)0);
                c.V0 = 175u;
                s.WriteU8(c.T4 + 18u, (byte)c.V0);
                s.WriteU8(c.T4 + 6u, (byte)c.V0);
            }

            // Each cell is 8 units wide. With flag 0 the span ends at 212, since T5 = 212 - 8*S0,
            // so 5 cells give T5 = 172. Otherwise T5 is fixed at 7 and the width becomes 8*S0 | 4,
            // so 5 cells give 44.
            c.V1 = c.S0 << 3;
            c.V0 = c.S1 & 255u;
            if (c.V0 == 0u)
            {
                c.S0 = c.V1;
                c.V0 = 212u;
                c.T5 = c.V0 - c.V1;
            }
            else
            {
                c.S0 = c.V1;
                c.S0 = c.V1 | 4u;
                c.T5 = 7u;
            }

            // V1 = T5 + width (172 + 40 = 212 in the flag-0 example). The first record's halfwords
            // at 20 and 44 get V1 + 32 and those at 8 and 32 get T5, while T2 = T5 + 10 and T3 =
            // V1 + 24 are kept for the fourth record.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32u;
            c.T2 = c.T5 + 10u;
            c.T3 = c.V1 + 24u;
            s.WriteU16(c.T4 + 44u, (ushort)c.V0);
            s.WriteU16(c.T4 + 20u, (ushort)c.V0);
            c.V0 = 208u;
            s.WriteU16(c.T4 + 22u, (ushort)c.V0);
            s.WriteU16(c.T4 + 10u, (ushort)c.V0);
            c.V0 = 223u;
            s.WriteU16(c.T4 + 46u, (ushort)c.V0);
            s.WriteU16(c.T4 + 34u, (ushort)c.V0);
            c.V0 = 494u;
            s.WriteU16(c.T4 + 38u, (ushort)c.V0);
            c.V0 = 17u;
            c.A1 = 31u;
            c.A0 = 407u;
            s.WriteU16(c.T4 + 50u, (ushort)c.V0);
            // V0 = T5 - 6 is taken before T5 moves on by 16, which is where the per-cell records
            // begin.
            c.V0 = c.T5 - 6u;
            c.T1 = 203u;
            c.T0 = 16u;
            c.A2 = 24u;
            c.A3 = 495u;
            s.WriteU16(c.T4 + 32u, (ushort)c.T5);
            s.WriteU16(c.T4 + 8u, (ushort)c.T5);
            c.T5 = c.T5 + 16u;
            // A record's first word links to the next one, and the code follows this chain.
            // Records two and three share the constants held in A0, A1, A2, A3, T0 and T1; record
            // two is placed at T5 - 6 and record three at the earlier V1 plus 22.
            c.T4 = s.ReadU32(c.T4);
            c.V1 = c.V1 + 22u;
            s.WriteU16(c.T4 + 8u, (ushort)c.V0);
            c.V0 = 128u;
            s.WriteU16(c.T4 + 26u, (ushort)c.A1);
            s.WriteU16(c.T4 + 14u, (ushort)c.A0);
            s.WriteU16(c.T4 + 10u, (ushort)c.T1);
            s.WriteU8(c.T4 + 12u, (byte)c.V0);
            s.WriteU8(c.T4 + 13u, (byte)0);
            s.WriteU8(c.T4 + 24u, (byte)c.T0);
            s.WriteU8(c.T4 + 25u, (byte)c.A2);
            s.WriteU16(c.T4 + 38u, (ushort)c.A3);
            s.WriteU16(c.T4 + 50u, (ushort)0);
            c.T4 = s.ReadU32(c.T4);
            c.V0 = 168u;
            s.WriteU16(c.T4 + 26u, (ushort)c.A1);
            s.WriteU16(c.T4 + 14u, (ushort)c.A0);
            s.WriteU16(c.T4 + 8u, (ushort)c.V1);
            s.WriteU16(c.T4 + 10u, (ushort)c.T1);
            s.WriteU8(c.T4 + 12u, (byte)c.V0);
            s.WriteU8(c.T4 + 13u, (byte)0);
            s.WriteU8(c.T4 + 24u, (byte)c.T0);
            s.WriteU8(c.T4 + 25u, (byte)c.A2);
            s.WriteU16(c.T4 + 38u, (ushort)c.A3);
            s.WriteU16(c.T4 + 50u, (ushort)0);
            c.T4 = s.ReadU32(c.T4);
            c.V0 = 4u;
            // The fourth record gets byte 7 = 4, paired constant bytes and the T2/T3 positions
            // saved above.
            s.WriteU8(c.T4 + 7u, (byte)c.V0);
            c.V0 = 205u;
            s.WriteU16(c.T4 + 22u, (ushort)c.V0);
            s.WriteU16(c.T4 + 10u, (ushort)c.V0);
            c.V0 = 225u;
            s.WriteU16(c.T4 + 46u, (ushort)c.V0);
            s.WriteU16(c.T4 + 34u, (ushort)c.V0);
            c.V0 = 152u;
            s.WriteU8(c.T4 + 36u, (byte)c.V0);
            s.WriteU8(c.T4 + 12u, (byte)c.V0);
            c.V0 = 156u;
            s.WriteU8(c.T4 + 48u, (byte)c.V0);
            s.WriteU8(c.T4 + 24u, (byte)c.V0);
            c.V0 = 2u;
            s.WriteU8(c.T4 + 25u, (byte)c.V0);
            s.WriteU8(c.T4 + 13u, (byte)c.V0);
            c.V0 = 22u;
            s.WriteU16(c.T4 + 26u, (ushort)c.A1);
            s.WriteU16(c.T4 + 14u, (ushort)c.A0);
            s.WriteU16(c.T4 + 32u, (ushort)c.T2);
            s.WriteU16(c.T4 + 8u, (ushort)c.T2);
            s.WriteU16(c.T4 + 44u, (ushort)c.T3);
            s.WriteU16(c.T4 + 20u, (ushort)c.T3);
            s.WriteU8(c.T4 + 49u, (byte)c.V0);
            s.WriteU8(c.T4 + 37u, (byte)c.V0);
            s.WriteU16(c.T4 + 38u, (ushort)c.A3);
            s.WriteU16(c.T4 + 50u, (ushort)0);
            // The fourth record's link gives the first cell record; a zero link skips the cell
            // loop.
            c.T4 = s.ReadU32(c.T4);
            if (c.T4 == 0u)
            {
                c.A1 = c.SP + 16u;
            }
            else
            {
                // These fixed values are shared by every cell record; each pass of the loop
                // handles one two-byte cell of the buffer.
                c.A1 = c.SP + 16u;
                c.T0 = 30u;
                c.A3 = 406u;
                c.A0 = 8u;
                c.A2 = 496u;
                // The loop ends only when a link is zero. A1 = T5 + 4 passed earlier equals the
                // four fixed records plus one per non-zero byte counted.
                do
                {
                    Interrupts.Poll(c, m);
                    // A non-zero first-slot byte fills the current record and advances the chain,
                    // while a zero byte leaves the record for the next non-zero byte. Each nibble
                    // becomes a multiple of 8: for 0x4A, byte 12 = 10*8 = 80 and byte 13 = 0x40 >>
                    // 1 = 32 = 4*8.
                    c.V1 = s.ReadU8(c.A1);
                    if (c.V1 == 0u)
                    {
                        c.A1 = c.A1 + 1u;
                    }
                    else
                    {
                        c.A1 = c.A1 + 1u;
                        c.V0 = c.V1 & 15u;
                        c.V0 = c.V0 << 3;
                        s.WriteU8(c.T4 + 12u, (byte)c.V0);
                        c.V0 = c.V1 & 240u;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        s.WriteU8(c.T4 + 13u, (byte)c.V0);
                        c.V0 = 212u;
                        s.WriteU16(c.T4 + 26u, (ushort)c.T0);
                        s.WriteU16(c.T4 + 14u, (ushort)c.A3);
                        s.WriteU8(c.T4 + 25u, (byte)c.A0);
                        s.WriteU8(c.T4 + 24u, (byte)c.A0);
                        s.WriteU16(c.T4 + 38u, (ushort)c.A2);
                        s.WriteU16(c.T4 + 50u, (ushort)0);
                        s.WriteU16(c.T4 + 8u, (ushort)c.T5);
                        s.WriteU16(c.T4 + 10u, (ushort)c.V0);
                        c.T4 = s.ReadU32(c.T4);
                    }

                    // The second-slot byte is placed the same way at the same T5, but with 204
                    // instead of 212 at offset 10.
                    c.V1 = s.ReadU8(c.A1);
                    if (c.V1 == 0u)
                    {
                        c.A1 = c.A1 + 1u;
                    }
                    else
                    {
                        c.A1 = c.A1 + 1u;
                        c.V0 = c.V1 & 15u;
                        c.V0 = c.V0 << 3;
                        s.WriteU8(c.T4 + 12u, (byte)c.V0);
                        c.V0 = c.V1 & 240u;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        s.WriteU8(c.T4 + 13u, (byte)c.V0);
                        c.V0 = 204u;
                        s.WriteU16(c.T4 + 26u, (ushort)c.T0);
                        s.WriteU16(c.T4 + 14u, (ushort)c.A3);
                        s.WriteU8(c.T4 + 25u, (byte)c.A0);
                        s.WriteU8(c.T4 + 24u, (byte)c.A0);
                        s.WriteU16(c.T4 + 38u, (ushort)c.A2);
                        s.WriteU16(c.T4 + 50u, (ushort)0);
                        s.WriteU16(c.T4 + 8u, (ushort)c.T5);
                        s.WriteU16(c.T4 + 10u, (ushort)c.V0);
                        c.T4 = s.ReadU32(c.T4);
                    }

                    // The step depends on the second-slot byte: (V1 + 16) & 255 < 13 holds only
                    // for 240..252. For example, 0xF3 gives 3 and a 12-unit step, while 0 gives 16
                    // and the usual 8-unit step.
                    c.V0 = c.V1 + 16u;
                    c.V0 = c.V0 & 255u;
                    c.V0 = c.V0 < 13u ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.T5 = c.T5 + 12u;
                    }
                    else
                    {
                        c.T5 = c.T5 + 8u;
                    }
                }
                while (c.T4 != 0u);
            }

            // This second global is set only when a record index was obtained; the -1 path leaves
            // it unchanged.
            c.V0 = 304u;
            c.At = 2148073472u;
            s.WriteU32(c.At + 28352u, c.V0);
        }

        // Restores RA, S1, S0 and SP in the same frame slots used on entry.
        c.RA = s.ReadU32(c.SP + 88u);
        c.S1 = s.ReadU32(c.SP + 84u);
        c.S0 = s.ReadU32(c.SP + 80u);
        c.SP = c.SP + 96u;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_mad(CpuContext c, IMemory m)
    {
        PSMemory s = (PSMemory)m;
        // The 144-byte frame holds scratch at SP+16/18, a 3-word vector at SP+40, four 8-byte
        // corners at SP+56..87, the matrix at SP+88, an 8-byte copy at SP+120 and saved registers
        // at 128-140.
        c.SP = c.SP - 144u;
        s.WriteU32(c.SP + 128u, c.S0);
        // S0 keeps the record passed in A0; its first word points to a second block, P, that
        // supplies every parameter read below.
        c.S0 = c.A0;
        s.WriteU32(c.SP + 140u, c.RA);
        s.WriteU32(c.SP + 136u, c.S2);
        s.WriteU32(c.SP + 132u, c.S1);
        c.A1 = 2149122048u;
        c.A1 = c.A1 - 10048u;
        // Left/right word reads and writes copy 8 bytes from a fixed address into SP+120 without
        // needing alignment; this copy is RotMatrix's first argument.
        c.V0 = s.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = s.ReadWordRight(c.V0, c.A1);
        c.V1 = s.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = s.ReadWordRight(c.V1, c.A1 + 4u);
        s.WriteWordLeft(c.SP + 123u, c.V0);
        s.WriteWordRight(c.SP + 120u, c.V0);
        s.WriteWordLeft(c.SP + 127u, c.V1);
        s.WriteWordRight(c.SP + 124u, c.V1);
        c.V0 = s.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 8u;
        // When bit 8 of byte 43 is set, P+12 is added to the halfword pair P+22/P+20 as one 32-bit
        // sum, so a carry out of the first moves into the second (on little-endian memory, P+22 =
        // 0xFFFF, P+20 = 1 and P+12 = 1 give 0 and 2). P+16 is then added to P+8.
        if (c.V0 == 0u)
        {
            c.A1 = c.SP + 120u;
        }
        else
        {
            c.A1 = c.SP + 120u;
            c.V0 = s.ReadU32(c.S0);
            c.V0 = s.ReadU16(c.V0 + 20u);
            s.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = s.ReadU32(c.S0);
            c.V0 = s.ReadU16(c.V0 + 22u);
            s.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V1 = s.ReadU32(c.S0);
            c.V0 = s.ReadU32(c.SP + 16u);
            c.V1 = s.ReadU32(c.V1 + 12u);
            c.V0 = c.V0 + c.V1;
            s.WriteU32(c.SP + 16u, c.V0);
            c.V1 = s.ReadU32(c.S0);
            c.V0 = s.ReadU16(c.SP + 18u);
            s.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = s.ReadU32(c.S0);
            c.V0 = s.ReadU16(c.SP + 16u);
            s.WriteU16(c.V1 + 22u, (ushort)c.V0);
            c.V1 = s.ReadU32(c.S0);
            c.V0 = s.ReadU32(c.V1 + 8u);
            c.A0 = s.ReadU32(c.V1 + 16u);
            c.V0 = c.V0 + c.A0;
            s.WriteU32(c.V1 + 8u, c.V0);
        }

        c.V0 = s.ReadU32(c.S0);
        c.A0 = c.A1;
        c.V1 = s.ReadU8(c.V0 + 42u);
        c.S1 = c.SP + 88u;
        // The byte at P+42 is repeated into bytes 4-6, 16-18, 28-30 and 40-42 of the record.
        // Halfword writes fill the first two bytes of each triple (0x80 becomes 0x8080) and byte
        // writes fill the third.
        c.V0 = c.V1 << 8;
        c.V0 = c.V1 | c.V0;
        s.WriteU16(c.S0 + 40u, (ushort)c.V0);
        s.WriteU16(c.S0 + 28u, (ushort)c.V0);
        s.WriteU16(c.S0 + 16u, (ushort)c.V0);
        s.WriteU16(c.S0 + 4u, (ushort)c.V0);
        s.WriteU8(c.S0 + 42u, (byte)c.V1);
        s.WriteU8(c.S0 + 30u, (byte)c.V1);
        s.WriteU8(c.S0 + 18u, (byte)c.V1);
        s.WriteU8(c.S0 + 6u, (byte)c.V1);
        // Sets the vector at SP+40 to (0, 0, 1024 - signed P+24) for TransMatrix below.
        s.WriteU32(c.SP + 40u, 0u);
        s.WriteU32(c.SP + 44u, 0u);
        c.V0 = s.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)s.ReadU16(c.V0 + 24u);
        c.V0 = 1024u;
        c.V0 = c.V0 - c.V1;
        s.WriteU32(c.SP + 48u, c.V0);
        c.RA = 2149159116u;
        // RotMatrix gets the copied bytes in A0 and the matrix at SP+88 in A1; S1 keeps that
        // matrix address across every later call.
        SoTN_main.RotMatrix(c, m);
        c.V0 = s.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 32u;
        // When bit 32 is set, the matrix is rotated by signed P+44 with RotMatrixX, then by signed
        // P+46 with RotMatrixY. P+46 is parked at SP+34 and reread after the first call.
        if (c.V0 != 0u)
        {
            c.V0 = s.ReadU32(c.S0);
            c.A0 = s.ReadU16(c.V0 + 44u);
            c.A1 = c.S1;
            s.WriteU16(c.SP + 32u, (ushort)c.A0);
            c.V0 = s.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = s.ReadU16(c.V0 + 46u);
            c.A0 = (uint)((int)c.A0 >> 16);
            s.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149159180u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)s.ReadU16(c.SP + 34u);
            c.A1 = c.S1;
            c.RA = 2149159192u;
            SoTN_main.RotMatrixY(c, m);
        }

        // The Z rotation by signed P+26 is applied in every case, after any X/Y rotation.
        c.V0 = s.ReadU32(c.S0);
        c.V0 = s.ReadU16(c.V0 + 26u);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        s.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.RA = 2149159224u;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        // TransMatrix reads the vector at SP+40 before the bit-16 path overwrites it with (signed
        // P+32, signed P+34, 4096) for ScaleMatrix, so this order must be kept.
        c.S2 = c.SP + 40u;
        c.A1 = c.S2;
        c.RA = 2149159240u;
        SoTN_main.TransMatrix(c, m);
        c.V0 = s.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = s.ReadU32(c.S0);
            c.V0 = (uint)(short)s.ReadU16(c.V0 + 32u);
            s.WriteU32(c.SP + 40u, c.V0);
            c.V0 = s.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)s.ReadU16(c.V0 + 34u);
            c.V0 = 4096u;
            s.WriteU32(c.SP + 48u, c.V0);
            s.WriteU32(c.SP + 44u, c.V1);
            c.RA = 2149159308u;
            SoTN_main.ScaleMatrix(c, m);
        }

        // Loads the finished matrix for rotation and translation, then sets the screen value to
        // 1024 and the offset to signed P+20 and P+10, all before the projections.
        c.A0 = c.S1;
        c.RA = 2149159316u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149159324u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 1024u;
        c.RA = 2149159332u;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = s.ReadU32(c.S0);
        c.A0 = (uint)(short)s.ReadU16(c.V0 + 20u);
        c.A1 = (uint)(short)s.ReadU16(c.V0 + 10u);
        c.RA = 2149159356u;
        SoTN_main.SetGeomOffset(c, m);
        // Builds the corners (-W/2,-H/2), (W/2,-H/2), (-W/2,H/2) and (W/2,H/2) with z = 0, where W
        // = signed P+28 and H = signed P+30. Each halving adds the sign bit before the arithmetic
        // shift, so it rounds toward zero: W = 5 gives -2 and 2.
        c.V0 = s.ReadU32(c.S0);
        c.V0 = (uint)(short)s.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        s.WriteU16(c.SP + 56u, (ushort)c.V0);
        c.V0 = s.ReadU32(c.S0);
        c.V0 = (uint)(short)s.ReadU16(c.V0 + 30u);
        s.WriteU16(c.SP + 60u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        s.WriteU16(c.SP + 58u, (ushort)c.V0);
        c.V0 = s.ReadU32(c.S0);
        c.V0 = s.ReadU16(c.V0 + 28u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        s.WriteU16(c.SP + 64u, (ushort)c.V1);
        c.V0 = s.ReadU32(c.S0);
        c.V0 = (uint)(short)s.ReadU16(c.V0 + 30u);
        s.WriteU16(c.SP + 68u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        s.WriteU16(c.SP + 66u, (ushort)c.V0);
        c.V0 = s.ReadU32(c.S0);
        c.V0 = (uint)(short)s.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        s.WriteU16(c.SP + 72u, (ushort)c.V0);
        c.V0 = s.ReadU32(c.S0);
        c.V1 = s.ReadU16(c.V0 + 30u);
        s.WriteU16(c.SP + 76u, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        s.WriteU16(c.SP + 74u, (ushort)c.V0);
        c.V0 = s.ReadU32(c.S0);
        c.V0 = s.ReadU16(c.V0 + 28u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        s.WriteU16(c.SP + 80u, (ushort)c.V1);
        c.V0 = s.ReadU32(c.S0);
        c.V1 = s.ReadU16(c.V0 + 30u);
        s.WriteU16(c.SP + 84u, (ushort)0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        s.WriteU16(c.SP + 82u, (ushort)c.V0);
        // Each corner is written to Gte data registers 0 and 1 and transformed by Rtps. Data
        // register 14 is then stored at S0+8, +20, +32 and +44 in corner order.
        c.V0 = c.SP + 56u;
        uint _v1 = s.ReadU32(c.V0);
        Gte.Write(0, _v1);
        uint _v2 = s.ReadU32(c.V0 + 4u);
        Gte.Write(1, _v2);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8u;
        uint _v3 = Gte.Read(14);
        s.WriteU32(c.V0, _v3);
        c.V0 = c.SP + 64u;
        uint _v4 = s.ReadU32(c.V0);
        Gte.Write(0, _v4);
        uint _v5 = s.ReadU32(c.V0 + 4u);
        Gte.Write(1, _v5);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20u;
        uint _v6 = Gte.Read(14);
        s.WriteU32(c.V0, _v6);
        c.V0 = c.SP + 72u;
        uint _v7 = s.ReadU32(c.V0);
        Gte.Write(0, _v7);
        uint _v8 = s.ReadU32(c.V0 + 4u);
        Gte.Write(1, _v8);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32u;
        uint _v9 = Gte.Read(14);
        s.WriteU32(c.V0, _v9);
        c.V0 = c.SP + 80u;
        uint _v10 = s.ReadU32(c.V0);
        Gte.Write(0, _v10);
        uint _v11 = s.ReadU32(c.V0 + 4u);
        Gte.Write(1, _v11);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44u;
        uint _v12 = Gte.Read(14);
        s.WriteU32(c.V0, _v12);
        c.RA = s.ReadU32(c.SP + 140u);
        c.S2 = s.ReadU32(c.SP + 136u);
        c.S1 = s.ReadU32(c.SP + 132u);
        c.S0 = s.ReadU32(c.SP + 128u);
        c.SP = c.SP + 144u;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_mad(CpuContext c, IMemory m)
    {
        PSMemory s = (PSMemory)m;
        // A0 is the frame table (T0) and A1 the object (A3); the 8 bytes at SP are scratch for
        // splitting a halfword back into bytes.
        c.SP = c.SP - 8u;
        c.T0 = c.A0;
        c.A3 = c.A1;
        // Entries are 5 bytes, so the index at A3+19 is multiplied by 5 and kept to 8 bits: index
        // 3 gives offset 15, and index 52 wraps to 4. A2 = 0 makes the plain countdown return 1.
        c.V0 = s.ReadU8(c.A3 + 19u);
        c.A2 = 0u;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 & 255u;
        c.V0 = s.ReadU8(c.A3 + 31u);
        bool countDown = true;
        // A running timer at A3+31 only gets the countdown below.
        if (c.V0 != 0u)
        {
            c.A1 = c.T0 + c.V1;
        }
        else
        {
            c.A1 = c.T0 + c.V1;
            c.V1 = s.ReadU8(c.A1);
            // Entry byte 0 restarts from entry 0: the timer takes T0[0], the fields load from
            // entry 0 and the index becomes 1. This path returns 0 without counting down.
            if (c.V1 == 0u)
            {
                c.V0 = 255u;
                s.WriteU8(c.A3 + 19u, (byte)0);
                s.WriteU8(c.A3 + 31u, (byte)0);
                c.V0 = s.ReadU8(c.T0);
                s.WriteU8(c.A3 + 31u, (byte)c.V0);
                c.V0 = 0u;
                c.A1 = s.ReadU8(c.T0 + 4u);
                c.A0 = s.ReadU8(c.T0 + 1u);
                c.A2 = s.ReadU8(c.T0 + 3u);
                c.V1 = s.ReadU8(c.T0 + 2u);
                // Bytes 1-2 form B and bytes 3-4 form D, each with the low byte first. On
                // little-endian memory, rereading D at SP and SP+1 gives its low and then its high
                // byte, so +12 = B, +24 = B + low(D), +36 = B + (high(D) << 8) and +48 = B + D.
                // For example, B = 0x2010 and D = 0x0408 give 0x2010, 0x2018, 0x2410 and 0x2418.
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                s.WriteU16(c.SP, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                s.WriteU16(c.A3 + 12u, (ushort)c.A0);
                c.V1 = s.ReadU8(c.SP);
                c.A1 = s.ReadU8(c.A3 + 19u);
                c.V1 = c.A0 + c.V1;
                s.WriteU16(c.A3 + 24u, (ushort)c.V1);
                c.V1 = s.ReadU8(c.SP + 1u);
                c.A1 = c.A1 + 1u;
                s.WriteU16(c.A3 + 48u, (ushort)c.A2);
                s.WriteU8(c.A3 + 19u, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                s.WriteU16(c.A3 + 36u, (ushort)c.A0);
                countDown = false;
            }
            else
            {
                c.V0 = 255u;
                // Any other entry byte except 0xFF becomes the new timer and loads the fields in
                // the same way. It then falls through to the countdown with A2 = 128, returning
                // 129 with the timer already one lower, so a duration of 4 leaves 3.
                if (c.V1 != c.V0)
                {
                    c.A2 = 128u;
                    c.V0 = s.ReadU8(c.A1);
                    c.A1 = c.A1 + 1u;
                    s.WriteU8(c.A3 + 31u, (byte)c.V0);
                    c.V1 = s.ReadU8(c.A1);
                    c.A0 = s.ReadU8(c.A1 + 1u);
                    c.A1 = c.A1 + 2u;
                    c.V0 = s.ReadU8(c.A1 + 1u);
                    c.A1 = s.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    s.WriteU16(c.SP, (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    s.WriteU16(c.A3 + 12u, (ushort)c.V1);
                    c.V0 = s.ReadU8(c.SP);
                    c.A0 = s.ReadU8(c.A3 + 19u);
                    c.V0 = c.V1 + c.V0;
                    s.WriteU16(c.A3 + 24u, (ushort)c.V0);
                    c.V0 = s.ReadU8(c.SP + 1u);
                    c.A0 = c.A0 + 1u;
                    s.WriteU16(c.A3 + 48u, (ushort)c.A1);
                    s.WriteU8(c.A3 + 19u, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    s.WriteU16(c.A3 + 36u, (ushort)c.V1);
                }
                else
                {
                    // 0xFF holds the frame: the index does not advance and 0 is returned, so later
                    // calls reach this entry again while the timer stays 0.
                    c.A2 = 128u;
                    c.V0 = 0u;
                    countDown = false;
                }
            }
        }

        if (countDown)
        {
            // V0 = (A2 | 1) & 255 is 1 for a running timer and 129 right after a new frame is
            // loaded.
            c.V0 = c.A2 | 1u;
            c.V1 = s.ReadU8(c.A3 + 31u);
            c.V0 = c.V0 & 255u;
            c.V1 = c.V1 - 1u;
            s.WriteU8(c.A3 + 31u, (byte)c.V1);
        }

        c.SP = c.SP + 8u;
    }
}
