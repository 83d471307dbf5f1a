/*
 * Two routines that work on emulated CPU registers and memory. The first reads a byte string at A0
 * into a 64-byte stack buffer and measures its width. It then calls through a stored function
 * pointer to get a record index and fills a chain of linked records with positions and
 * per-character 8×8 cell offsets. The second looks up a 16-byte table entry by the index in A0 and
 * writes two 16-bit offsets through A3. It returns in V0 either 0 or a value derived from A2.
 * Arguments travel in A0–A3 and results in V0. Loops call Interrupts.Poll on each pass.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

/// <summary>
/// Native replacements for SoTN functions.
/// </summary>
public static partial class 
SoTN_np3
{
    /// <summary>
    /// Takes a string address in A0 and a flag in the low byte of A1. S0, S1 and RA are saved in a
    /// 96-byte frame and restored before returning, so callers keep them. No result is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_np3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory) m;
        c.SP -= 96;
        mem.WriteU32(c.SP + 84, c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16;
        mem.WriteU32(c.SP + 80, c.S0);
        c.S0 = 0;
        c.T5 = 0;
        // V0 counts from 63 down to -1, so the loop writes 64 zero bytes at SP+16 through SP+79
        // before the copy.
        c.V0 = 63;
        mem.WriteU32(c.SP + 88, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.A1, (byte)0);
            c.V0 -= 1;
            if ((int)c.V0 < 0)
            {
                break;
            }
            c.A1 += 1;
        }
        c.A1 += 1;
        c.A1 = c.SP + 16;
        // Copy loop: a 0xFF byte makes the next byte be copied literally, unless that byte is
        // 0x00, which ends the string. A plain zero byte is copied and does not stop the loop. S0
        // gains 8 per nonzero byte and 4 per zero byte, and T5 counts the nonzero bytes. Example:
        // 41 00 42 FF 00 leaves 41 00 42 in the buffer, with S0=20 and T5=2.
        c.V0 = 255;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 += 1;
            }
            else
            {
                c.A0 += 1;
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 == 0)
                {
                    c.A0 += 1;
                    break;
                }
                c.A0 += 1;
            }
            mem.WriteU8(c.A1, (byte)c.V1);
            if (c.V1 == 0)
            {
                c.A1 += 1;
            }
            else
            {
                c.A1 += 1;
                c.T5 += 1;
                c.S0 += 8;
                continue;
            }
            c.S0 += 4;
        }
        // The call receives A0=6 and A1=nonzero count+4, which is four records beyond one per
        // nonzero character.
        c.A1 = c.T5 & 65535;
        c.A0 = 6;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 += 4;
        c.RA = 2149334700;
        Dispatcher.Call(c, m, c.V0);
        // The 16-bit result is sign-extended and stored in a fixed word. A value of -1 skips all
        // record filling and goes straight to the epilogue.
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        c.At = 2148073472;
        mem.WriteU32(c.At + 29716, c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // Multiplies the index by 52 with shifts: 2v+v=3v, <<2 gives 12v, +v gives 13v, <<2
            // gives 52v. Index 2 gives offset 104 from the table base.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.T4 = c.V0 + c.V1;
            c.V0 = 3;
            mem.WriteU8(c.T4 + 7, (byte)c.V0);
            // The low byte of the caller's A1, kept in S1, decides whether byte +17/+5 or byte
            // +18/+6 receives the value (95 or 175).
            c.V0 = c.S1 & 255;
            mem.WriteU8(c.T4 + 40, (byte)0);
            mem.WriteU8(c.T4 + 28, (byte)0);
            mem.WriteU8(c.T4 + 16, (byte)0);
            mem.WriteU8(c.T4 + 4, (byte)0);
            mem.WriteU8(c.T4 + 41, (byte)0);
            mem.WriteU8(c.T4 + 29, (byte)0);
            mem.WriteU8(c.T4 + 17, (byte)0);
            mem.WriteU8(c.T4 + 5, (byte)0);
            mem.WriteU8(c.T4 + 42, (byte)0);
            mem.WriteU8(c.T4 + 30, (byte)0);
            mem.WriteU8(c.T4 + 18, (byte)0);
            if (c.V0 == 0)
            {
                mem.WriteU8(c.T4 + 6, (byte)0);
                c.V0 = 95;
                mem.WriteU8(c.T4 + 17, (byte)c.V0);
                mem.WriteU8(c.T4 + 5, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.T4 + 6, (byte)0);
                c.V0 = 175;
                mem.WriteU8(c.T4 + 18, (byte)c.V0);
                mem.WriteU8(c.T4 + 6, (byte)c.V0);
            }
            c.V0 = c.S1 & 255;
            // A zero flag right-aligns: T5 = 212 - width, so the text ends at 212. Otherwise the
            // left edge is 7 and the width grows by 4. Example with two nonzero bytes (S0=16):
            // flag 0 gives T5=196 and V1=212, while a nonzero flag gives T5=7, S0=20 and V1=27.
            if (c.V0 == 0)
            {
                c.T5 = 7;
                c.V0 = 212;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 7;
                c.S0 += 4;
            }
            // V1 is the far edge (start+width). T2 and T3 offset the start and the edge for the
            // later frame record.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32;
            c.T2 = c.T5 + 10;
            c.T3 = c.V1 + 24;
            mem.WriteU16(c.T4 + 44, (ushort)c.V0);
            mem.WriteU16(c.T4 + 20, (ushort)c.V0);
            c.V0 = 208;
            mem.WriteU16(c.T4 + 22, (ushort)c.V0);
            mem.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 223;
            mem.WriteU16(c.T4 + 46, (ushort)c.V0);
            mem.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 494;
            mem.WriteU16(c.T4 + 38, (ushort)c.V0);
            c.V0 = 17;
            c.A1 = 31;
            c.A0 = 407;
            mem.WriteU16(c.T4 + 50, (ushort)c.V0);
            c.V0 = c.T5 - 6;
            c.T1 = 203;
            c.T0 = 16;
            c.A2 = 24;
            c.A3 = 495;
            mem.WriteU16(c.T4 + 32, (ushort)c.T5);
            mem.WriteU16(c.T4 + 8, (ushort)c.T5);
            // Character records begin 16 beyond the start position.
            c.T5 = c.T5 + 16;
            // The first word of each record is the next pointer, so every ReadU32(T4) steps along
            // the chain. Three more records get fixed values plus the edges computed above.
            c.T4 = mem.ReadU32(c.T4);
            c.V1 = c.V1 + 22;
            mem.WriteU16(c.T4 + 8, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU16(c.T4 + 26, (ushort)c.A1);
            mem.WriteU16(c.T4 + 14, (ushort)c.A0);
            mem.WriteU16(c.T4 + 10, (ushort)c.T1);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, (byte)0);
            mem.WriteU8(c.T4 + 24, (byte)c.T0);
            mem.WriteU8(c.T4 + 25, (byte)c.A2);
            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
            mem.WriteU16(c.T4 + 50, (ushort)0);
            c.T4 = mem.ReadU32(c.T4);
            c.V0 = 168;
            mem.WriteU16(c.T4 + 26, (ushort)c.A1);
            mem.WriteU16(c.T4 + 14, (ushort)c.A0);
            mem.WriteU16(c.T4 + 8, (ushort)c.V1);
            mem.WriteU16(c.T4 + 10, (ushort)c.T1);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, (byte)0);
            mem.WriteU8(c.T4 + 24, (byte)c.T0);
            mem.WriteU8(c.T4 + 25, (byte)c.A2);
            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
            mem.WriteU16(c.T4 + 50, (ushort)0);
            c.T4 = mem.ReadU32(c.T4);
            c.V0 = 4;
            mem.WriteU8(c.T4 + 7, (byte)c.V0);
            c.V0 = 205;
            mem.WriteU16(c.T4 + 22, (ushort)c.V0);
            mem.WriteU16(c.T4 + 10, (ushort)c.V0);
            c.V0 = 225;
            mem.WriteU16(c.T4 + 46, (ushort)c.V0);
            mem.WriteU16(c.T4 + 34, (ushort)c.V0);
            c.V0 = 152;
            mem.WriteU8(c.T4 + 36, (byte)c.V0);
            mem.WriteU8(c.T4 + 12, (byte)c.V0);
            c.V0 = 156;
            mem.WriteU8(c.T4 + 48, (byte)c.V0);
            mem.WriteU8(c.T4 + 24, (byte)c.V0);
            c.V0 = 2;
            mem.WriteU8(c.T4 + 25, (byte)c.V0);
            mem.WriteU8(c.T4 + 13, (byte)c.V0);
            c.V0 = 22;
            mem.WriteU16(c.T4 + 26, (ushort)c.A1);
            mem.WriteU16(c.T4 + 14, (ushort)c.A0);
            mem.WriteU16(c.T4 + 32, (ushort)c.T2);
            mem.WriteU16(c.T4 + 8, (ushort)c.T2);
            mem.WriteU16(c.T4 + 44, (ushort)c.T3);
            mem.WriteU16(c.T4 + 20, (ushort)c.T3);
            mem.WriteU8(c.T4 + 49, (byte)c.V0);
            mem.WriteU8(c.T4 + 37, (byte)c.V0);
            mem.WriteU16(c.T4 + 38, (ushort)c.A3);
            mem.WriteU16(c.T4 + 50, (ushort)0);
            c.T4 = mem.ReadU32(c.T4);
            // If the chain ends after those records, no character record is written, but 304 is
            // still stored below.
            if (c.T4 == 0)
            {
                c.A1 = c.SP + 16;
            }
            else
            {
                c.A1 = c.SP + 16;
                c.T1 = 30;
                c.T0 = 406;
                c.A0 = 8;
                c.A3 = 496;
                c.A2 = 212;
                // For each buffer byte, a zero adds 4 to T5 without using a record. A nonzero byte
                // writes T5 at +8 and 212 at +10, the low nibble ×8 at +12, the high nibble ×8 at
                // +13, and 8 at +24/+25, then advances T5 by 8 and moves to the next record.
                // Example: 0x41 gives 8 and 32. The loop ends when the next pointer is zero, not
                // at the end of the buffer.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A1);
                    if (c.V1 == 0)
                    {
                        c.A1 += 1;
                    }
                    else
                    {
                        c.A1 += 1;
                        mem.WriteU16(c.T4 + 8, (ushort)c.T5);
                        c.V0 = c.V1 & 15;
                        c.V0 <<= 3;
                        mem.WriteU8(c.T4 + 12, (byte)c.V0);
                        c.V0 = c.V1 & 240;
                        c.V0 >>= 1;
                        mem.WriteU16(c.T4 + 26, (ushort)c.T1);
                        mem.WriteU16(c.T4 + 14, (ushort)c.T0);
                        mem.WriteU8(c.T4 + 13, (byte)c.V0);
                        mem.WriteU8(c.T4 + 25, (byte)c.A0);
                        mem.WriteU8(c.T4 + 24, (byte)c.A0);
                        mem.WriteU16(c.T4 + 38, (ushort)c.A3);
                        mem.WriteU16(c.T4 + 50, (ushort)0);
                        mem.WriteU16(c.T4 + 10, (ushort)c.A2);
                        c.T4 = mem.ReadU32(c.T4);
                        c.T5 = c.T5 + 8;
                        continue;
                    }
                    c.T5 = c.T5 + 4;
                } while (c.T4 != 0);
            }
            c.V0 = 304;
            c.At = 2148073472;
            // This fixed word is written only when the earlier call did not return -1.
            mem.WriteU32(c.At + 29712, c.V0);
        }
        // Epilogue restores the registers saved in the prologue and releases the 96-byte frame.
        c.RA = mem.ReadU32(c.SP + 88);
        c.S1 = mem.ReadU32(c.SP + 84);
        c.S0 = mem.ReadU32(c.SP + 80);
        c.SP += 96;
    }

    /// <summary>
    /// A0 holds a signed 16-bit entry index, A1 a value measured from the entry's start, A2 a value
    /// tested against a range, and A3 the address of two 16-bit output slots. The result goes in
    /// V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4144_np3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory) m;
        // (A0<<16)>>12 sign-extends the low half and multiplies it by 16, so entries are 16 bytes
        // apart. Index 3 gives offset 48.
        c.A0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 12);
        c.V0 = 2149056512;
        c.V0 += 4656;
        c.A0 += c.V0;
        c.V0 = mem.ReadU16(c.A0);
        c.A0 += 2;
        // A1 becomes the offset from the entry's first halfword. A negative 16-bit offset returns
        // 0 without writing through A3.
        c.A1 -= c.V0;
        c.V0 = c.A1 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        if ((int)c.V1 < 0)
        {
            c.T0 = c.A1;
        }
        else
        {
            c.T0 = c.A1;
            // The offset goes to the first slot. The remainder (second halfword minus offset) is
            // then computed, and if it is not above zero as a signed 16-bit value, 0 is returned.
            mem.WriteU16(c.A3, (ushort)c.T0);
            c.A3 += 2;
            c.V0 = mem.ReadU16(c.A0);
            c.V0 = c.V0 - c.A1;
            c.A1 = c.V0;
            c.V0 <<= 16;
            if ((int)c.V0 <= 0)
            {
                c.A0 += 2;
            }
            else
            {
                c.A0 += 2;
                mem.WriteU16(c.A3, (ushort)c.A1);
                // The entry's third halfword, signed and doubled, indexes a 16-bit table at
                // base+8552. The value read there divides the offset.
                c.V0 = (uint)(short)mem.ReadU16(c.A0);
                c.V0 <<= 1;
                c.At = 2149056512;
                c.At += c.V0;
                c.V0 = (uint)(short)mem.ReadU16(c.At + 8552);
                if (c.V0 == 0)
                {
                    c.A0 += 2;
                    c.A1 = 0;
                }
                else
                {
                    c.A0 += 2;
                    if (c.V0 != 0)
                    {
                        // Signed divide with the CPU's rules: INT_MIN/-1 yields LO 0x80000000, and
                        // Bios.Break is called for a zero divisor or that overflow. Only LO is
                        // used afterward.
                        if (c.V1 == 2147483648 && c.V0 == uint.MaxValue)
                        {
                            c.LO = 2147483648;
                            c.HI = 0;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V1 / (int)c.V0);
                            c.HI = (uint)((int)c.V1 % (int)c.V0);
                        }
                    }
                    if (c.V0 == 0)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
                    if (c.V0 != c.At)
                    {
                        c.At = 2147483648;
                    }
                    else
                    {
                        c.At = 2147483648;
                        if (c.V1 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    // The quotient becomes A1. A zero table value sets A1 to 0 instead of
                    // dividing.
                    c.V0 = c.LO;
                    c.A1 = c.V0;
                }
                // The lower bound is the fourth halfword minus the quotient. If the sign-extended
                // A2 is below it, 0 is returned.
                c.V0 = mem.ReadU16(c.A0);
                c.V1 = c.A2 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.A1 = c.V0 - c.A1;
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.A0 += 2;
                }
                else
                {
                    c.A0 += 2;
                    // The fifth halfword is an exclusive upper bound. Inside the range the result
                    // is (A2 - lower - 32768) & 0xFFFF. Example: lower 48 and A2=60 give 0x800C,
                    // which is the difference 12 with bit 15 set.
                    c.V0 = (uint)(short)mem.ReadU16(c.A0);
                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0;
                    if (c.V0 == 0)
                    {
                        c.V0 = 4294934528;
                    }
                    else
                    {
                        c.V0 = 4294934528;
                        c.V0 = c.A2 + c.V0;
                        c.V0 = c.V0 - c.A1;
                        c.V0 &= 65535;
                        return;
                    }
                }
            }
        }
        // Every path that does not return inside the range ends here with V0 = 0.
        c.V0 = 0;
    }
}
