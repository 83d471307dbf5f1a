/*
 * Three entity routines share one calling shape: the entity or source pointer arrives in A0 or A1
 * and is kept in S1 across calls, and a stack frame holding the saved S0, S1 and RA is built and
 * torn down by hand. func_801BCFC0 uses the halfword at entity+48 to pick a 20-byte table entry,
 * copies that entry's fields into the entity on step zero, and then animates with the entry's
 * pointer. func_801BD088_te3 decodes a byte stream into a stack buffer, asks a dispatched routine
 * for a chain of 52-byte records, and fills them with fixed values plus one record per nonzero
 * decoded byte. TE3_EntitySoulStealOrb claims one such record on its first step; on each later
 * frame it steers the entity by angle, animates it and copies frame-table values into the record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3
{
    /// <summary>
    /// Expects the entity pointer in A0. It selects a 20-byte entry from the table at 0x8018101C by
    /// the halfword at entity+48. Only when the step halfword at entity+44 is zero does it
    /// initialize the entity from that entry before animating.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BCFC0(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        c.SP = c.SP - 32;
        p.WriteU32((uint)(c.SP + 20), c.S1);
        c.S1 = c.A0;
        p.WriteU32((uint)(c.SP + 24), c.RA);
        p.WriteU32((uint)(c.SP + 16), c.S0);
        // V1 is the table index and A0 the step. The shift-add steps compute index*20: for index 3
        // they give 12, then 15, then 60, so the entry sits at 0x8018101C+60.
        c.V1 = p.ReadU16((uint)(c.S1 + 48));
        c.A0 = p.ReadU16((uint)(c.S1 + 44));
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8018_0000u;
        c.V1 = c.V1 + 4124;
        // Both branches set S0 to the entry address. Only a zero step goes on to initialization; a
        // nonzero step goes straight to the animation call with the same entry.
        if (c.A0 != 0)
        {
            c.S0 = c.V0 + c.V1;
        }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x8018_0000u;
            c.A0 = c.A0 + 2216;
            c.RA = 0x801B_D008u;
            TE3_InitializeEntity(c, m);
            // Copies the entry into the entity. The halfwords at entry +0, +2, +4 and +6 go to
            // entity +84, +36, +90 and +22. The bytes at entry +8 and +10 go to entity +25 and
            // +24, and the bytes at entry +9 and +11 are not read.
            c.V0 = p.ReadU16((uint)(c.S0));
            p.WriteU16((uint)(c.S1 + 84), (ushort)(c.V0));
            c.V0 = p.ReadU16((uint)(c.S0 + 2));
            p.WriteU16((uint)(c.S1 + 36), (ushort)(c.V0));
            c.V0 = p.ReadU16((uint)(c.S0 + 4));
            p.WriteU16((uint)(c.S1 + 90), (ushort)(c.V0));
            c.V0 = p.ReadU16((uint)(c.S0 + 6));
            p.WriteU16((uint)(c.S1 + 22), (ushort)(c.V0));
            c.V0 = p.ReadU8((uint)(c.S0 + 8));
            p.WriteU8((uint)(c.S1 + 25), (byte)(c.V0));
            c.V0 = p.ReadU8((uint)(c.S0 + 10));
            p.WriteU8((uint)(c.S1 + 24), (byte)(c.V0));
            // The word at entry+12 replaces entity+52 only when it is nonzero, so a zero there
            // keeps whatever TE3_InitializeEntity left.
            c.V0 = p.ReadU32((uint)(c.S0 + 12));
            if (c.V0 != 0)
            {
                p.WriteU32((uint)(c.S1 + 52), c.V0);
            }
        }
        // Runs on every step: the word at entry+16 goes in A0 and the entity in A1 to
        // TE3_AnimateEntity.
        c.A0 = p.ReadU32((uint)(c.S0 + 16));
        c.A1 = c.S1;
        c.RA = 0x801B_D070u;
        TE3_AnimateEntity(c, m);
        // Reloads RA, S1 and S0 from the frame and releases the 32 bytes, so the caller sees its
        // registers unchanged.
        c.RA = p.ReadU32((uint)(c.SP + 24));
        c.S1 = p.ReadU32((uint)(c.SP + 20));
        c.S0 = p.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Takes a byte stream in A0 and a flag in A1. It decodes the stream into a 64-byte stack
    /// buffer and requests a chain of 52-byte records through the dispatched routine. It then fills
    /// four fixed records, whose layout depends on the flag, and one record per nonzero decoded
    /// byte. The resulting index is stored at 0x80096EC4, and is -1 when no record was obtained.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BD088_te3(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        // The 96-byte frame holds the buffer at SP+16..SP+79 and the saved S0, S1 and RA at +80,
        // +84 and +88. S1 keeps the flag, S0 counts decoded pairs and T5 counts nonzero output
        // bytes.
        c.SP = c.SP - 0x60;
        p.WriteU32((uint)(c.SP + 84), (uint)(c.S1));
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        p.WriteU32((uint)(c.SP + 80), (uint)(c.S0));
        c.S0 = 0;
        c.T5 = 0;
        // V0 starts at 63 and the loop writes before it decrements, stopping once V0 goes
        // negative, so exactly 64 zero bytes are written from SP+16. Slots the decoder skips must
        // read as zero later.
        c.V0 = 0x3F;
        p.WriteU32((uint)(c.SP + 88), (uint)(c.RA));
        while (true)
        {
            Interrupts.Poll(c, m);
            p.WriteU8((uint)(c.A1), (byte)(0));
            c.V0 = c.V0 - 1;
            if ((int)c.V0 < 0) break;
            c.A1 = c.A1 + 1;
        }
        c.A1 = c.A1 + 1;
        c.A1 = c.SP + 16;
        c.A3 = 0xFF;
        // Each pass fills two buffer slots, and 0xFF is an escape: 0xFF 0x00 ends the stream, and
        // 0xFF followed by any other byte yields that byte. The first slot takes the next decoded
        // byte. The second slot takes a following escaped byte, or stays zero when the next source
        // byte is plain and is left for the next pass.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = p.ReadU8((uint)(c.A0));
            if (c.V1 != c.A3)
            {
                c.A0 = c.A0 + 1;
            }
            else
            {
                c.A0 = c.A0 + 1;
                c.V1 = p.ReadU8((uint)(c.A0));
                if (c.V1 == 0)
                {
                    c.A0 = c.A0 + 1;
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            // S0 counts every pass; T5 counts only nonzero first bytes.
            p.WriteU8((uint)(c.A1), (byte)(c.V1));
            c.A1 = c.A1 + 1;
            if (c.V1 == 0)
            {
                c.S0 = c.S0 + 1;
            }
            else
            {
                c.S0 = c.S0 + 1;
                c.T5 = c.T5 + 1;
            }
            // A2 peeks at the next source byte; only an 0xFF there can fill the second slot.
            c.A2 = p.ReadU8((uint)(c.A0));
            if (c.A2 == c.A3)
            {
                c.A0 = c.A0 + 1;
                c.V1 = p.ReadU8((uint)(c.A0));
                c.V0 = c.V1 & 0xFF;
                if (c.V0 == 0)
                {
                    c.A0 = c.A0 + 1;
                    break;
                }
                c.A0 = c.A0 + 1;
                // For 0xFF 0xFF, A0 backs up two bytes instead, so the next pass reads the pair as
                // its first slot and decodes it to 0xFF; this second slot stays zero.
                if (c.V0 != c.A2)
                {
                    // An escaped byte other than 0x00 or 0xFF fills the second slot and counts
                    // toward T5.
                    p.WriteU8((uint)(c.A1), (byte)(c.V1));
                    c.T5 = c.T5 + 1;
                }
                else
                {
                    c.A0 = c.A0 - 2;
                }
            }

            // Steps past the second slot whether or not it was written, which keeps the buffer in
            // two-byte pairs. Example: the source 12 FF 34 FF 00 decodes in one pass to the buffer
            // 12 34, with S0=1 and T5=2.
            c.A1 = c.A1 + 1;
        }

        // Requests T5+4 records: four fixed ones plus one per nonzero buffer byte, which is what
        // the fill below consumes. A0=6 and this count go to the routine whose address is read
        // from 0x8003C6B4.
        c.A1 = c.T5 & 0xFFFF;
        c.A0 = 6;
        c.V0 = 0x8004_0000u;
        c.V0 = p.ReadU32((uint)((int)c.V0 - 0x394C));
        c.A1 = c.A1 + 4;
        c.RA = 0x801B_D15Cu;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and stored at 0x80096EC4. A result of -1 leaves
        // the records untouched and skips the later write to 0x80096EC0.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFF_FFFFu;
        c.At = 0x8009_0000u;
        p.WriteU32((uint)((int)c.At + 0x6EC4), c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // The shift-add computes index*52 through 2v, 3v, 12v, 13v and 52v; index 2 gives 104,
            // so T4 = 0x80086A9C+104 is the first record.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000u;
            c.V1 = c.V1 + 0x6A9C;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3;
            // In the first record, byte +7 becomes 3 and twelve bytes are zeroed in three-byte
            // groups at +4, +16, +28 and +40. The flag then selects 0xAF for +6 and +18, or 0x5F
            // for +5 and +17.
            p.WriteU8((uint)(c.T4 + 7), (byte)(c.V0));
            c.V0 = c.S1 & 0xFF;
            p.WriteU8((uint)(c.T4 + 40), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 28), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 16), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 4), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 41), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 29), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 17), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 5), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 42), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 30), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 18), (byte)(0x00));
            if (c.V0 == 0x00)
            {
                p.WriteU8((uint)(c.T4 + 6), (byte)(0x00));
            }
            else
            {
                p.WriteU8((uint)(c.T4 + 6), (byte)(0x00));
                c.V0 = 0xAF;
                p.WriteU8((uint)(c.T4 + 18), (byte)(c.V0));
                p.WriteU8((uint)(c.T4 + 6), (byte)(c.V0));
                goto L_0x00;
            }

            c.V0 = 0x5F;
            p.WriteU8((uint)(c.T4 + 17), (byte)(c.V0));
            p.WriteU8((uint)(c.T4 + 5), (byte)(c.V0));
        L_0x00:
            c.V1 = c.S0 << 3;
            c.V0 = c.S1 & 0xFF;
            if (c.V0 == 0)
            {
                c.S0 = c.V1;
            }
            else
            {
                c.S0 = c.V1;
                c.S0 = c.V1 | 0x4;
                c.T5 = 7;
                goto L_0x01;
            }

            c.V0 = 0xD4;
            c.T5 = c.V0 - c.V1;
        L_0x01:
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            p.WriteU16((uint)(c.T4 + 44), (ushort)(c.V0));
            p.WriteU16((uint)(c.T4 + 20), (ushort)(c.V0));
            c.V0 = 0xD0;
            p.WriteU16((uint)(c.T4 + 22), (ushort)(c.V0));
            p.WriteU16((uint)(c.T4 + 10), (ushort)(c.V0));
            c.V0 = 0xDF;
            p.WriteU16((uint)(c.T4 + 46), (ushort)(c.V0));
            p.WriteU16((uint)(c.T4 + 34), (ushort)(c.V0));
            c.V0 = 0x1EE;
            p.WriteU16((uint)(c.T4 + 38), (ushort)(c.V0));
            c.V0 = 0x11;
            c.A1 = 0x1F;
            c.A0 = 0x197;
            p.WriteU16((uint)(c.T4 + 50), (ushort)(c.V0));
            c.V0 = c.T5 - 6;
            c.T1 = 0xCB;
            c.T0 = 0x10;
            c.A2 = 0x18;
            c.A3 = 0x1EF;
            p.WriteU16((uint)(c.T4 + 32), (ushort)(c.T5));
            p.WriteU16((uint)(c.T4 + 8), (ushort)(c.T5));
            // T5 moves 16 past the start and becomes the position of the first per-byte record.
            // The word at each record's +0 links to the next record in the chain.
            c.T5 = c.T5 + 16;
            c.T4 = p.ReadU32((uint)(c.T4));
            c.V1 = c.V1 + 0x16;
            // The second and third records share the same fixed values. The second is placed at
            // start-6 and the third at end+22, and they differ in the +12 byte: 0x80 versus 0xA8.
            p.WriteU16((uint)(c.T4 + 8), (ushort)(c.V0));
            c.V0 = 0x80;
            p.WriteU16((uint)(c.T4 + 26), (ushort)(c.A1));
            p.WriteU16((uint)(c.T4 + 14), (ushort)(c.A0));
            p.WriteU16((uint)(c.T4 + 10), (ushort)(c.T1));
            p.WriteU8((uint)(c.T4 + 12), (byte)(c.V0));
            p.WriteU8((uint)(c.T4 + 13), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 24), (byte)(c.T0));
            p.WriteU8((uint)(c.T4 + 25), (byte)(c.A2));
            p.WriteU16((uint)(c.T4 + 38), (ushort)(c.A3));
            p.WriteU16((uint)(c.T4 + 50), (ushort)(0x00));
            c.T4 = p.ReadU32((uint)(c.T4));
            c.V0 = 0xA8;
            p.WriteU16((uint)(c.T4 + 26), (ushort)(c.A1));
            p.WriteU16((uint)(c.T4 + 14), (ushort)(c.A0));
            p.WriteU16((uint)(c.T4 + 8), (ushort)(c.V1));
            p.WriteU16((uint)(c.T4 + 10), (ushort)(c.T1));
            p.WriteU8((uint)(c.T4 + 12), (byte)(c.V0));
            p.WriteU8((uint)(c.T4 + 13), (byte)(0x00));
            p.WriteU8((uint)(c.T4 + 24), (byte)(c.T0));
            p.WriteU8((uint)(c.T4 + 25), (byte)(c.A2));
            p.WriteU16((uint)(c.T4 + 38), (ushort)(c.A3));
            p.WriteU16((uint)(c.T4 + 50), (ushort)(0x00));
            c.T4 = p.ReadU32((uint)(c.T4));
            c.V0 = 0x4;
            // The fourth record has +7=4 and spans T2 to T3 with its own fixed values.
            p.WriteU8((uint)(c.T4 + 7), (byte)(c.V0));
            c.V0 = 0xCD;
            p.WriteU16((uint)(c.T4 + 22), (ushort)(c.V0));
            p.WriteU16((uint)(c.T4 + 10), (ushort)(c.V0));
            c.V0 = 0xE1;
            p.WriteU16((uint)(c.T4 + 46), (ushort)(c.V0));
            p.WriteU16((uint)(c.T4 + 34), (ushort)(c.V0));
            c.V0 = 0x98;
            p.WriteU8((uint)(c.T4 + 36), (byte)(c.V0));
            p.WriteU8((uint)(c.T4 + 12), (byte)(c.V0));
            c.V0 = 0x9C;
            p.WriteU8((uint)(c.T4 + 48), (byte)(c.V0));
            p.WriteU8((uint)(c.T4 + 24), (byte)(c.V0));
            c.V0 = 0x2;
            p.WriteU8((uint)(c.T4 + 25), (byte)(c.V0));
            p.WriteU8((uint)(c.T4 + 13), (byte)(c.V0));
            c.V0 = 0x16;
            p.WriteU16((uint)(c.T4 + 26), (ushort)(c.A1));
            p.WriteU16((uint)(c.T4 + 14), (ushort)(c.A0));
            p.WriteU16((uint)(c.T4 + 32), (ushort)(c.T2));
            p.WriteU16((uint)(c.T4 + 8), (ushort)(c.T2));
            p.WriteU16((uint)(c.T4 + 44), (ushort)(c.T3));
            p.WriteU16((uint)(c.T4 + 20), (ushort)(c.T3));
            p.WriteU8((uint)(c.T4 + 49), (byte)(c.V0));
            p.WriteU8((uint)(c.T4 + 37), (byte)(c.V0));
            p.WriteU16((uint)(c.T4 + 38), (ushort)(c.A3));
            p.WriteU16((uint)(c.T4 + 50), (ushort)(0x00));
            c.T4 = p.ReadU32((uint)(c.T4));
            // If the chain has no fifth record, the per-byte loop is skipped.
            if (c.T4 == 0)
            {
                c.A1 = c.SP + 16;
            }
            else
            {
                c.A1 = c.SP + 16;
                c.T0 = 0x1E;
                c.A3 = 0x196;
                c.A0 = 0x8;
                c.A2 = 0x1F0;
                // Walks the buffer two bytes at a time and gives each nonzero byte the next
                // record; zero bytes consume none. The loop ends when a record's link word is
                // zero, not at the buffer end, so its length follows the record count requested
                // above.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = p.ReadU8((uint)(c.A1));
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A1 + 1;
                    }
                    else
                    {
                        c.A1 = c.A1 + 1;
                        // The low nibble goes to +12 and the high nibble to +13, both as multiples
                        // of 8: for 0x34, +12 gets 4*8=32 and +13 gets 0x30>>1=24. A first byte
                        // uses 0xD4 at +10; a second byte uses 0xCC.
                        c.V0 = c.V1 & 0xF;
                        c.V0 = c.V0 << 3;
                        p.WriteU8((uint)(c.T4 + 12), (byte)(c.V0));
                        c.V0 = c.V1 & 0xF0;
                        c.V0 = c.V0 >> 1;
                        p.WriteU8((uint)(c.T4 + 13), (byte)(c.V0));
                        c.V0 = 0xD4;
                        p.WriteU16((uint)(c.T4 + 26), (ushort)(c.T0));
                        p.WriteU16((uint)(c.T4 + 14), (ushort)(c.A3));
                        p.WriteU8((uint)(c.T4 + 25), (byte)(c.A0));
                        p.WriteU8((uint)(c.T4 + 24), (byte)(c.A0));
                        p.WriteU16((uint)(c.T4 + 38), (ushort)(c.A2));
                        p.WriteU16((uint)(c.T4 + 50), (ushort)(0x00));
                        p.WriteU16((uint)(c.T4 + 8), (ushort)(c.T5));
                        p.WriteU16((uint)(c.T4 + 10), (ushort)(c.V0));
                        c.T4 = p.ReadU32((uint)(c.T4));
                    }
                    c.V1 = p.ReadU8((uint)(c.A1));
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A1 + 1;
                    }
                    else
                    {
                        c.A1 = c.A1 + 1;
                        c.V0 = c.V1 & 0xF;
                        c.V0 = c.V0 << 3;
                        p.WriteU8((uint)(c.T4 + 12), (byte)(c.V0));
                        c.V0 = c.V1 & 0xF0;
                        c.V0 = c.V0 >> 1;
                        p.WriteU8((uint)(c.T4 + 13), (byte)(c.V0));
                        c.V0 = 0xCC;
                        p.WriteU16((uint)(c.T4 + 26), (ushort)(c.T0));
                        p.WriteU16((uint)(c.T4 + 14), (ushort)(c.A3));
                        p.WriteU8((uint)(c.T4 + 25), (byte)(c.A0));
                        p.WriteU8((uint)(c.T4 + 24), (byte)(c.A0));
                        p.WriteU16((uint)(c.T4 + 38), (ushort)(c.A2));
                        p.WriteU16((uint)(c.T4 + 50), (ushort)(0x00));
                        p.WriteU16((uint)(c.T4 + 8), (ushort)(c.T5));
                        p.WriteU16((uint)(c.T4 + 10), (ushort)(c.V0));
                        c.T4 = p.ReadU32((uint)(c.T4));
                    }
                    // The advance depends only on the second byte of the pair. (b+0x10)&0xFF < 13
                    // holds only for 0xF0..0xFC, which step 12; any other value, zero included,
                    // steps 8.
                    c.V0 = c.V1 + 0x10;
                    c.V0 = c.V0 & 0xFF;
                    c.V0 = (uint)(c.V0 < 0xD ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.T5 = c.T5 + 12;
                    }
                    else
                    {
                        c.T5 = c.T5 + 8;
                    }
                } while (c.T4 != 0);
            }
            // 0x130 is written to 0x80096EC0 only after a successful request.
            c.V0 = 0x130;
            c.At = 0x8009_0000u;
            p.WriteU32((uint)((int)c.At + 0x6EC0), (uint)(c.V0));
        }

        // Restores RA, S1 and S0 and releases the 96-byte frame.
        c.RA = p.ReadU32((uint)(c.SP + 88));
        c.S1 = p.ReadU32((uint)(c.SP + 84));
        c.S0 = p.ReadU32((uint)(c.SP + 80));
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// A state machine on the halfword at entity+44. Step 0 claims a record and sets up the motion,
    /// step 1 runs every frame, and any other value returns at once. A failed claim, or a nonzero
    /// byte at entity+72, destroys the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntitySoulStealOrb(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        c.SP = c.SP - 0x20;
        p.WriteU32((uint)(c.SP + 20), (uint)(c.S1));
        c.S1 = c.A0;
        p.WriteU32((uint)(c.SP + 24), (uint)(c.RA));
        p.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
        c.V1 = p.ReadU16((uint)(c.S1 + 44));
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V1 = 0x10;
                goto L_0x00;
            }
            c.V1 = 0x10;
            goto L_0x03;
        }
        // Step 0 asks the dispatched routine, with A0=4 and A1=1, for one record. If the
        // sign-extended result is -1, the entity goes straight to TE3_DestroyEntity.
        c.A0 = 4;
        c.V0 = 0x8004_0000u;
        c.V0 = p.ReadU32((uint)((int)c.V0 - 0x394C));
        c.A1 = 1;
        c.RA = 0x801B_D4ACu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFF_FFFFu;
        if (c.S0 == c.V0)
        {
            goto L_0x01;
        }
        c.A0 = 0x8018_0000u;
        c.A0 = c.A0 + 2096;
        c.RA = 0x801B_D4D0u;
        // After TE3_InitializeEntity, the claimed record's halfword at +0x32 (0x80086A9C +
        // index*52 + 0x32) is set to 8. The index is kept at entity+100 for later frames,
        // entity+84 is cleared, and bit 0x800000 is set in the word at entity+52.
        TE3_InitializeEntity(c, m);
        c.A0 = c.S1;
        c.A1 = 0x8007_0000u;
        c.A1 = c.A1 + 11912;
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 8;
        c.At = 0x8008_0000u;
        c.At = c.At + c.V0;
        p.WriteU16((uint)(c.At + 0x6ACE), (ushort)(c.V1));
        c.V0 = p.ReadU32((uint)(c.S1 + 52));
        c.V1 = 0x800000;
        p.WriteU32((uint)(c.S1 + 100), (uint)(c.S0));
        p.WriteU16((uint)(c.S1 + 84), (ushort)(0x00));
        c.V0 = c.V0 | c.V1;
        p.WriteU32((uint)(c.S1 + 52), (uint)(c.V0));
        c.RA = 0x801B_D51Cu;
        // The initial heading is the angle from the entity to the one at 0x80072E88. It is offset
        // by one of eight halfwords at 0x80181058, picked by the low three bits of Random_te3.
        TE3_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)p.ReadU16((uint)(c.S1 + 6));
        c.A0 = 0x8007_0000u;
        c.A0 = (uint)(short)p.ReadU16((uint)(c.A0 + 0x2E8A));
        // A2 is whether the halfword at entity+6 is below 0x71. When the entity's +2 halfword is
        // below the halfword at 0x80072E8A, A1 is A2; otherwise A1 is its inverse. A nonzero A1
        // subtracts the offset, and zero adds it.
        c.A2 = (uint)((int)c.V1 < 0x71 ? 1 : 0);
        c.V1 = (uint)(short)p.ReadU16((uint)(c.S1 + 2));
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0)
        {
            c.A1 = c.A2 ^ 1;
        }
        else
        {
            c.A1 = c.A2 ^ 1;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 0xFFFF;
        if (c.V0 != 0)
        {
            c.RA = 0x801B_D55Cu;
            Random_te3(c, m);
            c.V0 = c.V0 & 0x7;
            c.V0 = c.V0 << 1;
            c.At = 0x8018_0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16((uint)(c.At + 0x1058));
            c.V0 = c.S0 - c.V0;
        }
        else
        {
            c.RA = 0x801B_D580u;
            Random_te3(c, m);
            c.V0 = c.V0 & 0x7;
            c.V0 = c.V0 << 1;
            c.At = 0x8018_0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16((uint)(c.At + 0x1058));
            c.V0 = c.V0 + c.S0;
        }
        // Stores the heading at +124 and 0x400 at +128, and clears +126 and +60. The step value is
        // not changed here.
        p.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
        c.V0 = 0x400;
        p.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
        p.WriteU16((uint)(c.S1 + 126), (ushort)(0x00));
        p.WriteU16((uint)(c.S1 + 60), (ushort)(0x00));
        goto L_0x03;
    // Step 1: the halfword at +130 counts frames. +60 is set to 1 on the frame whose sign-extended
    // count equals 16; the count keeps rising afterwards.
    L_0x00:
        c.V0 = p.ReadU16((uint)(c.S1 + 130));
        c.V0 = c.V0 + 1;
        p.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            p.WriteU16((uint)(c.S1 + 60), (ushort)(c.V0));
        }
        // A nonzero byte at entity+72 ends the orb. If the halfword at 0x80072A2A is still zero,
        // it becomes 1 and 0x80072A2C becomes 8; then the entity is destroyed without touching its
        // record.
        c.V0 = p.ReadU8((uint)(c.S1 + 72));
        if (c.V0 == 0)
        {
            goto L_0x02;
        }
        c.V1 = 0x8007_0000u;
        c.V1 = c.V1 + 10794;
        c.V0 = p.ReadU16((uint)(c.V1));
        if (c.V0 != 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            p.WriteU16((uint)(c.V1), (ushort)(c.V0));
            c.V0 = 8;
            c.At = 0x8007_0000u;
            p.WriteU16((uint)(c.At + 0x2A2C), (ushort)(c.V0));
        }
    L_0x01:
        c.A0 = c.S1;
        c.RA = 0x801B_D618u;
        TE3_DestroyEntity(c, m);
        goto L_0x03;
    L_0x02:
        c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 26));
        c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16((uint)(c.S1 + 28));
            c.V0 = c.V0 + 16;
            p.WriteU16((uint)(c.S1 + 28), (ushort)(c.V0));
            p.WriteU16((uint)(c.S1 + 26), (ushort)(c.V0));
        }
        c.V0 = p.ReadU16((uint)(c.S1 + 126));
        c.V0 = (uint)(c.V0 < 0x200 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16((uint)(c.S1 + 126));
            c.V0 = c.V0 + 2;
            p.WriteU16((uint)(c.S1 + 126), (ushort)(c.V0));
        }
        c.V0 = p.ReadU16((uint)(c.S1 + 128));
        c.V0 = (uint)(c.V0 < 0x800 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16((uint)(c.S1 + 128));
            c.V0 = c.V0 + 4;
            p.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
        }
        c.A1 = 0x8007_0000u;
        c.A1 = c.A1 + 11912;
        c.A0 = c.S1;
        c.RA = 0x801B_D6A0u;
        // TE3_GetNormalizedAngle gets +126, the heading at +124 and the fresh target angle, and
        // its result becomes the new heading. TE3_UnkEntityFunc0 then gets that heading and +128,
        // and func_801BE058 follows with the entity.
        TE3_GetAngleBetweenEntities(c, m);
        c.A0 = p.ReadU16((uint)(c.S1 + 126));
        c.A1 = p.ReadU16((uint)(c.S1 + 124));
        c.A2 = c.V0 & 0xFFFF;
        c.RA = 0x801B_D6B0u;
        TE3_GetNormalizedAngle(c, m);
        c.A1 = p.ReadU16((uint)(c.S1 + 128));
        c.A0 = c.V0 & 0xFFFF;
        p.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
        c.RA = 0x801B_D6C0u;
        TE3_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = 0x801B_D6C8u;
        func_801BE058(c, m);
        // The record is recomputed from the index at +100 with the same 52-byte stride. S0 keeps
        // it across TE3_AnimateEntity, which is called with 0x801810C8 and the entity.
        c.A0 = 0x8018_0000u;
        c.A0 = c.A0 + 4296;
        c.V1 = p.ReadU32((uint)(c.S1 + 100));
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8008_0000u;
        c.V1 = c.V1 + 0x6A9C;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801B_D6FCu;
        TE3_AnimateEntity(c, m);
        // After animation the record gets fixed +26 and +14 values, and then values from a 16-byte
        // frame table at 0x80181068 selected by the halfword at entity+86. That index counts from
        // 1: index 2 gives ((16-8)&0xFFFF)*2 = 16 bytes in, while 0 would give 0xFFF8*2 = 0x1FFF0.
        c.V0 = 0x18;
        p.WriteU16((uint)(c.S0 + 26), (ushort)(c.V0));
        c.V0 = 0x194;
        p.WriteU16((uint)(c.S0 + 14), (ushort)(c.V0));
        c.V0 = p.ReadU16((uint)(c.S1 + 86));
        c.V1 = 0x8018_0000u;
        c.V1 = c.V1 + 4200;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The first two table halfwords are added to the entity's +2 and +6 halfwords to give
        // +8/+32 and +10/+22. The next two are added to those results to give +20/+44 and +34/+46,
        // so they act as extents from the first pair.
        c.V1 = p.ReadU16((uint)(c.S1 + 2));
        c.A0 = p.ReadU16((uint)(c.V0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        p.WriteU16((uint)(c.S0 + 32), (ushort)(c.V1));
        p.WriteU16((uint)(c.S0 + 8), (ushort)(c.V1));
        c.V1 = p.ReadU16((uint)(c.S1 + 6));
        c.A0 = p.ReadU16((uint)(c.V0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        p.WriteU16((uint)(c.S0 + 22), (ushort)(c.V1));
        p.WriteU16((uint)(c.S0 + 10), (ushort)(c.V1));
        c.V1 = p.ReadU16((uint)(c.S0 + 8));
        c.A0 = p.ReadU16((uint)(c.V0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        p.WriteU16((uint)(c.S0 + 44), (ushort)(c.V1));
        p.WriteU16((uint)(c.S0 + 20), (ushort)(c.V1));
        c.V1 = p.ReadU16((uint)(c.S0 + 10));
        c.A0 = p.ReadU16((uint)(c.V0));
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        p.WriteU16((uint)(c.S0 + 46), (ushort)(c.V1));
        p.WriteU16((uint)(c.S0 + 34), (ushort)(c.V1));
        // The last four entries are read as single bytes, from the first byte of each halfword,
        // and copied into +12/+36, +13/+25, +24/+48 and +37/+49.
        c.V1 = p.ReadU8((uint)(c.V0));
        c.V0 = c.V0 + 2;
        p.WriteU8((uint)(c.S0 + 36), (byte)(c.V1));
        p.WriteU8((uint)(c.S0 + 12), (byte)(c.V1));
        c.V1 = p.ReadU8((uint)(c.V0));
        c.V0 = c.V0 + 2;
        p.WriteU8((uint)(c.S0 + 25), (byte)(c.V1));
        p.WriteU8((uint)(c.S0 + 13), (byte)(c.V1));
        c.V1 = p.ReadU8((uint)(c.V0));
        p.WriteU8((uint)(c.S0 + 48), (byte)(c.V1));
        p.WriteU8((uint)(c.S0 + 24), (byte)(c.V1));
        c.V0 = p.ReadU8((uint)(c.V0 + 2));
        p.WriteU8((uint)(c.S0 + 49), (byte)(c.V0));
        p.WriteU8((uint)(c.S0 + 37), (byte)(c.V0));
        // +38 takes entity+36, and +50 is cleared, replacing the 8 set when the record was
        // claimed.
        c.V0 = p.ReadU16((uint)(c.S1 + 36));
        p.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
        p.WriteU16((uint)(c.S0 + 50), (ushort)(0x00));
    // Shared exit for every step: restores RA, S1 and S0 and releases the 32-byte frame.
    L_0x03:
        c.RA = p.ReadU32((uint)(c.SP + 24));
        c.S1 = p.ReadU32((uint)(c.SP + 20));
        c.S0 = p.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 32;
    }
}
