/*
 * Three routines run against an emulated CPU register set and memory, passing arguments and
 * results in registers and saving callee-saved registers and RA on the emulated stack.
 * BottomCornerText_dai decodes an escaped byte string into a stack buffer, measures it, and
 * requests a chain of linked 52-byte records through a function pointer read from a fixed address.
 * It then fills four frame records and one record per nonzero character. CornerGuardCheckMovement
 * offsets a position by a signed pair and returns a single flag bit from a query. CornerGuardDeath
 * advances a small per-call state machine that randomizes fields, moves values each call and, when
 * a countdown reaches zero, may spawn an entity before calling UnkPolyFunc0_dai.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai
{
    /// <summary>
    /// Reads the string at A0 with the layout flag in the low byte of A1. The frame is 96 bytes: a
    /// 64-byte text buffer at SP+16, with S0, S1 and RA saved at SP+80, SP+84 and SP+88.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_dai(CpuContext c, IMemory m)
    {
        PSMemory am = (PSMemory)m;
        c.SP = c.SP - 96u;
        am.WriteU32(c.SP + 84u, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16u;
        am.WriteU32(c.SP + 80u, c.S0);
        c.S0 = 0u;
        c.T5 = 0u;
        // Clears the 64-byte buffer. V0 counts from 63 down, and the loop stops once it turns
        // negative, so exactly 64 bytes are zeroed.
        c.V0 = 63u;
        am.WriteU32(c.SP + 88u, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            am.WriteU8(c.A1, (byte)(0u));
            c.V0 = c.V0 - 1u;
            if ((int)c.V0 < 0) break;
            c.A1 = c.A1 + 1u;
        }
        c.A1 = c.A1 + 1u;
        c.A1 = c.SP + 16u;
        // In the decode loop, a 0xFF byte escapes the byte after it. 0xFF 0x00 ends the string,
        // and 0xFF followed by any other byte copies that byte. A bare 0x00 does not end the
        // string and is copied like any other byte.
        c.V0 = 255u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = am.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 = c.A0 + 1u;
            }
            else
            {
                c.A0 = c.A0 + 1u;
                c.V1 = am.ReadU8(c.A0);
                if (c.V1 == 0u)
                {
                    c.A0 = c.A0 + 1u;
                    break;
                }
                c.A0 = c.A0 + 1u;
            }
            am.WriteU8(c.A1, (byte)(c.V1));
            // S0 accumulates the text width and T5 counts nonzero bytes. For example, "AB" then a
            // zero byte gives S0 = 8 + 8 + 4 = 20 and T5 = 2.
            if (c.V1 == 0u)
            {
                c.A1 = c.A1 + 1u;
                c.S0 = c.S0 + 4u;
            }
            else
            {
                c.A1 = c.A1 + 1u;
                c.T5 = c.T5 + 1u;
                c.S0 = c.S0 + 8u;
            }
        }
        // Asks for T5 + 4 records with A0 = 6: four frame records plus one record per nonzero
        // byte.
        c.A1 = c.T5 & 65535u;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = am.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 + 4u;
        c.RA = 2149387640u;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits and published to a global. A value of -1 means
        // no records were obtained, and everything up to the register restore is skipped.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)(c.V0) >> 16);
        c.V0 = 4294967295u;
        c.At = 2148073472u;
        am.WriteU32(c.At + 29716u, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Computes V1 * 52 as ((V1 * 3) << 2 + V1) << 2. Index 2 gives ((6 << 2) + 2) << 2 =
            // 104, which becomes the byte offset into the record table.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3u;
            am.WriteU8(c.T4 + 7u, (byte)(c.V0));
            c.V0 = c.S1 & 255u;
            am.WriteU8(c.T4 + 40u, (byte)(0u));
            am.WriteU8(c.T4 + 28u, (byte)(0u));
            am.WriteU8(c.T4 + 16u, (byte)(0u));
            am.WriteU8(c.T4 + 4u, (byte)(0u));
            am.WriteU8(c.T4 + 41u, (byte)(0u));
            am.WriteU8(c.T4 + 29u, (byte)(0u));
            am.WriteU8(c.T4 + 17u, (byte)(0u));
            am.WriteU8(c.T4 + 5u, (byte)(0u));
            am.WriteU8(c.T4 + 42u, (byte)(0u));
            am.WriteU8(c.T4 + 30u, (byte)(0u));
            am.WriteU8(c.T4 + 18u, (byte)(0u));
            // The flag picks which of the paired bytes get 95 or 175; the other bytes in the group
            // stay zero.
            if (c.V0 == 0u)
            {
                am.WriteU8(c.T4 + 6u, (byte)(0u));
                c.V0 = 95u;
                am.WriteU8(c.T4 + 17u, (byte)(c.V0));
                am.WriteU8(c.T4 + 5u, (byte)(c.V0));
            }
            else
            {
                am.WriteU8(c.T4 + 6u, (byte)(0u));
                c.V0 = 175u;
                am.WriteU8(c.T4 + 18u, (byte)(c.V0));
                am.WriteU8(c.T4 + 6u, (byte)(c.V0));
            }
            c.V0 = c.S1 & 255u;
            // With flag 0 the text is right-aligned so it ends at 212: a width of 20 gives T5 =
            // 192. Otherwise it starts at 7 and the width grows by 4.
            if (c.V0 == 0u)
            {
                c.T5 = 7u;
                c.V0 = 212u;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 7u;
                c.S0 = c.S0 + 4u;
            }
            // V1 is the text's end position. It sets the far values, V1 + 32, V1 + 22 and V1 + 24,
            // while T5 sets the near ones.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32u;
            c.T2 = c.T5 + 10u;
            c.T3 = c.V1 + 24u;
            am.WriteU16(c.T4 + 44u, (ushort)(c.V0));
            am.WriteU16(c.T4 + 20u, (ushort)(c.V0));
            c.V0 = 208u;
            am.WriteU16(c.T4 + 22u, (ushort)(c.V0));
            am.WriteU16(c.T4 + 10u, (ushort)(c.V0));
            c.V0 = 223u;
            am.WriteU16(c.T4 + 46u, (ushort)(c.V0));
            am.WriteU16(c.T4 + 34u, (ushort)(c.V0));
            c.V0 = 494u;
            am.WriteU16(c.T4 + 38u, (ushort)(c.V0));
            c.V0 = 17u;
            c.A1 = 31u;
            c.A0 = 407u;
            am.WriteU16(c.T4 + 50u, (ushort)(c.V0));
            c.V0 = c.T5 - 6u;
            c.T1 = 203u;
            c.T0 = 16u;
            c.A2 = 24u;
            c.A3 = 495u;
            // Offsets 8/10, 20/22, 32/34 and 44/46 form four 16-bit pairs at a 12-byte stride.
            // Each record in this routine fills some of them.
            am.WriteU16(c.T4 + 32u, (ushort)(c.T5));
            am.WriteU16(c.T4 + 8u, (ushort)(c.T5));
            c.T5 = c.T5 + 16u;
            // The first word of each record links to the next record, so each frame record is
            // reached by following that link.
            c.T4 = am.ReadU32(c.T4);
            c.V1 = c.V1 + 22u;
            am.WriteU16(c.T4 + 8u, (ushort)(c.V0));
            c.V0 = 128u;
            am.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            am.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            am.WriteU16(c.T4 + 10u, (ushort)(c.T1));
            am.WriteU8(c.T4 + 12u, (byte)(c.V0));
            am.WriteU8(c.T4 + 13u, (byte)(0u));
            am.WriteU8(c.T4 + 24u, (byte)(c.T0));
            am.WriteU8(c.T4 + 25u, (byte)(c.A2));
            am.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            am.WriteU16(c.T4 + 50u, (ushort)(0u));
            c.T4 = am.ReadU32(c.T4);
            c.V0 = 168u;
            am.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            am.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            am.WriteU16(c.T4 + 8u, (ushort)(c.V1));
            am.WriteU16(c.T4 + 10u, (ushort)(c.T1));
            am.WriteU8(c.T4 + 12u, (byte)(c.V0));
            am.WriteU8(c.T4 + 13u, (byte)(0u));
            am.WriteU8(c.T4 + 24u, (byte)(c.T0));
            am.WriteU8(c.T4 + 25u, (byte)(c.A2));
            am.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            am.WriteU16(c.T4 + 50u, (ushort)(0u));
            c.T4 = am.ReadU32(c.T4);
            // The fourth record spans T5 + 10 to V1 + 24 and uses different fixed bytes from the
            // two edge records before it.
            c.V0 = 4u;
            am.WriteU8(c.T4 + 7u, (byte)(c.V0));
            c.V0 = 205u;
            am.WriteU16(c.T4 + 22u, (ushort)(c.V0));
            am.WriteU16(c.T4 + 10u, (ushort)(c.V0));
            c.V0 = 225u;
            am.WriteU16(c.T4 + 46u, (ushort)(c.V0));
            am.WriteU16(c.T4 + 34u, (ushort)(c.V0));
            c.V0 = 152u;
            am.WriteU8(c.T4 + 36u, (byte)(c.V0));
            am.WriteU8(c.T4 + 12u, (byte)(c.V0));
            c.V0 = 156u;
            am.WriteU8(c.T4 + 48u, (byte)(c.V0));
            am.WriteU8(c.T4 + 24u, (byte)(c.V0));
            c.V0 = 2u;
            am.WriteU8(c.T4 + 25u, (byte)(c.V0));
            am.WriteU8(c.T4 + 13u, (byte)(c.V0));
            c.V0 = 22u;
            am.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            am.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            am.WriteU16(c.T4 + 32u, (ushort)(c.T2));
            am.WriteU16(c.T4 + 8u, (ushort)(c.T2));
            am.WriteU16(c.T4 + 44u, (ushort)(c.T3));
            am.WriteU16(c.T4 + 20u, (ushort)(c.T3));
            am.WriteU8(c.T4 + 49u, (byte)(c.V0));
            am.WriteU8(c.T4 + 37u, (byte)(c.V0));
            am.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            am.WriteU16(c.T4 + 50u, (ushort)(0u));
            // Each remaining linked record takes one nonzero buffer byte. T5 starts 16 past the
            // text start.
            c.T4 = am.ReadU32(c.T4);
            if (c.T4 == 0u)
            {
                c.A1 = c.SP + 16u;
            }
            else
            {
                c.A1 = c.SP + 16u;
                c.T1 = 30u;
                c.T0 = 406u;
                c.A0 = 8u;
                c.A3 = 496u;
                c.A2 = 212u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = am.ReadU8(c.A1);
                    // A zero byte adds a 4-unit gap without using a record. The loop ends when the
                    // link chain ends, not when the buffer ends.
                    if (c.V1 == 0u)
                    {
                        c.A1 = c.A1 + 1u;
                        c.T5 = c.T5 + 4u;
                    }
                    else
                    {
                        c.A1 = c.A1 + 1u;
                        am.WriteU16(c.T4 + 8u, (ushort)(c.T5));
                        // The low nibble times 8 and the high nibble times 8 become the two byte
                        // fields. For example, byte 0x23 gives 24 and 16.
                        c.V0 = c.V1 & 15u;
                        c.V0 = c.V0 << 3;
                        am.WriteU8(c.T4 + 12u, (byte)(c.V0));
                        c.V0 = c.V1 & 240u;
                        c.V0 = c.V0 >> 1;
                        am.WriteU16(c.T4 + 26u, (ushort)(c.T1));
                        am.WriteU16(c.T4 + 14u, (ushort)(c.T0));
                        am.WriteU8(c.T4 + 13u, (byte)(c.V0));
                        am.WriteU8(c.T4 + 25u, (byte)(c.A0));
                        am.WriteU8(c.T4 + 24u, (byte)(c.A0));
                        am.WriteU16(c.T4 + 38u, (ushort)(c.A3));
                        am.WriteU16(c.T4 + 50u, (ushort)(0u));
                        am.WriteU16(c.T4 + 10u, (ushort)(c.A2));
                        c.T4 = am.ReadU32(c.T4);
                        c.T5 = c.T5 + 8u;
                    }
                } while (c.T4 != 0u);
            }
            // Stored only after the records are filled successfully, beside the record index saved
            // earlier.
            c.V0 = 304u;
            c.At = 2148073472u;
            am.WriteU32(c.At + 29712u, c.V0);
        }
        c.RA = am.ReadU32(c.SP + 88u);
        c.S1 = am.ReadU32(c.SP + 84u);
        c.S0 = am.ReadU32(c.SP + 80u);
        c.SP = c.SP + 96u;
        return;
    }

    /// <summary>
    /// Returns V0 = 1 when bit 15 of the first word the query writes is set, otherwise 0. A0 points
    /// to two signed (x, y)-style 16-bit pairs, four bytes apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CornerGuardCheckMovement(CpuContext c, IMemory m)
    {
        PSMemory am = (PSMemory)m;
        c.A2 = 2147942400u;
        c.A2 = am.ReadU32(c.A2 - 15432u);
        c.SP = c.SP - 64u;
        am.WriteU32(c.SP + 56u, c.RA);
        // A positive word at offset 8 of the record behind the fixed pointer selects the second
        // pair; zero or a negative value selects the first.
        c.V0 = am.ReadU32(c.A2 + 8u);
        if ((int)c.V0 <= 0)
        {
            c.A1 = c.A0;
        }
        else
        {
            c.A1 = c.A0;
            c.A1 = c.A1 + 4u;
        }
        // Each result coordinate is the record's signed 16-bit field plus the selected signed
        // offset. A2 points at a stack area that receives output, and A3 is 0.
        c.V1 = (uint)(short)am.ReadU16(c.A2 + 2u);
        c.V0 = (uint)(short)am.ReadU16(c.A2 + 6u);
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)am.ReadU16(c.A1);
        c.A1 = (uint)(short)am.ReadU16(c.A1 + 2u);
        c.A3 = 0u;
        c.A1 = c.V0 + c.A1;
        c.V0 = 2147745792u;
        c.V0 = am.ReadU32(c.V0 - 14404u);
        c.A0 = c.V1 + c.A0;
        c.RA = 2149388388u;
        Dispatcher.Call(c, m, c.V0);
        // Bit 15 is isolated and then turned into 0 or 1 by an unsigned comparison.
        c.V0 = am.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 32768u;
        c.V0 = (uint)(0u < c.V0 ? 1 : 0);
        c.RA = am.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// S1 holds A0, a pointer to a record pointer, and every field access rereads that pointer.
    /// UnkPrimHelper_dai runs first on each call, with A0 still equal to S1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CornerGuardDeath(CpuContext c, IMemory m)
    {
        PSMemory am = (PSMemory)m;
        c.SP = c.SP - 72u;
        am.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        am.WriteU32(c.SP + 64u, c.RA);
        am.WriteU32(c.SP + 56u, c.S0);
        c.RA = 2149388444u;
        UnkPrimHelper_dai(c, m);
        c.V0 = am.ReadU32(c.S1);
        c.V1 = am.ReadU8(c.V0 + 36u);
        c.V0 = 1u;
        // Only state bytes 0 and 1 at offset 36 do any work; any other state returns at once.
        if (c.V1 == 0u || c.V1 == c.V0)
        {
            if (c.V1 == 0u)
            {
                c.RA = 2149388492u;
                Random_dai(c, m);
                // (r & 31) << 12 added to 0xFFFF0000 gives -65536 up to 61440 in steps of 4096.
                // For example, r = 16 gives 0.
                c.V0 = c.V0 & 31u;
                c.V0 = c.V0 << 12;
                c.V1 = 4294901760u;
                c.A0 = am.ReadU32(c.S1);
                c.V0 = c.V0 + c.V1;
                am.WriteU32(c.A0 + 12u, c.V0);
                c.RA = 2149388520u;
                Random_dai(c, m);
                c.V0 = c.V0 & 31u;
                // Negating before the shift gives 0 down to -126976, in steps of 4096.
                c.V0 = 0u - c.V0;
                c.V1 = am.ReadU32(c.S1);
                c.V0 = c.V0 << 12;
                am.WriteU32(c.V1 + 16u, c.V0);
                c.V1 = am.ReadU32(c.S1);
                c.V0 = 1u;
                am.WriteU8(c.V1 + 36u, (byte)(c.V0));
                c.RA = 2149388556u;
                Random_dai(c, m);
                // The countdown at offset 44 starts between 8 and 23, and the state moves to 1 so
                // this setup runs once.
                c.V0 = c.V0 & 15u;
                c.V1 = am.ReadU32(c.S1);
                c.V0 = c.V0 + 8u;
                am.WriteU16(c.V1 + 44u, (ushort)(c.V0));
            }
            c.V1 = am.ReadU32(c.S1);
            c.V0 = am.ReadU32(c.V1 + 12u);
            // A positive value at offset 12 lowers the 16-bit field at offset 26 by 32 each call;
            // zero or a negative value raises it by 32.
            if ((int)c.V0 > 0)
            {
                c.V0 = am.ReadU16(c.V1 + 26u);
                c.V0 = c.V0 - 32u;
            }
            else
            {
                c.V0 = am.ReadU16(c.V1 + 26u);
                c.V0 = c.V0 + 32u;
            }
            am.WriteU16(c.V1 + 26u, (ushort)(c.V0));
            c.V1 = am.ReadU32(c.S1);
            c.V0 = am.ReadU32(c.V1 + 16u);
            // Offset 16 grows by 6144 each call. For example, -126976 becomes -120832.
            c.V0 = c.V0 + 6144u;
            am.WriteU32(c.V1 + 16u, c.V0);
            c.V1 = am.ReadU32(c.S1);
            c.V0 = am.ReadU16(c.V1 + 44u);
            c.V0 = c.V0 - 1u;
            am.WriteU16(c.V1 + 44u, (ushort)(c.V0));
            c.V0 = am.ReadU32(c.S1);
            // Only an exact zero from the sign-extended countdown triggers the spawn. Eight
            // starting calls with a count of 8 would reach it.
            c.V0 = (uint)(short)am.ReadU16(c.V0 + 44u);
            if (c.V0 == 0u)
            {
                // Searches an entity range that starts at a fixed base and ends 6016 bytes past
                // it. A zero result skips only the setup of the new entity.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149388712u;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.RA = 2149388732u;
                    CreateEntityFromCurrentEntity_dai(c, m);
                    c.V0 = am.ReadU32(c.S1);
                    c.V0 = am.ReadU16(c.V0 + 20u);
                    // Copies offset 20 to the new entity's offset 2 and offset 10 to its offset 6,
                    // and clears its offset 48.
                    am.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                    c.V0 = am.ReadU32(c.S1);
                    c.V0 = am.ReadU16(c.V0 + 10u);
                    am.WriteU16(c.S0 + 48u, (ushort)(0u));
                    am.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                }
                // Runs whether or not an entity was allocated.
                c.A0 = c.S1;
                c.RA = 2149388780u;
                UnkPolyFunc0_dai(c, m);
            }
        }
        c.RA = am.ReadU32(c.SP + 64u);
        c.S1 = am.ReadU32(c.SP + 60u);
        c.S0 = am.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
        return;
    }

}
