/*
 * Drives and draws one object whose shared state block is found through a pointer stored in memory
 * at 2147942400 - 15764. func_801C9D48 walks a table of 8-byte entries given in A0. When the step
 * counter at state offset 158 is zero it loads the next entry and divides the entry's values by
 * the entry's step count. On each later call it adds those rates to state offsets 0, 4 and 30 and
 * repositions a linked record using rsin and rcos. TE3_HuntingGirlDrawSpirit writes coordinates
 * and byte fields into the record at state offset 124 according to a mode, and
 * TE3_HuntingGirlTransitionToStep clears the entry index and counter so the walk restarts. All
 * data passes through CpuContext registers, and results come back in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3
{
    /// <summary>
    /// Does a signed 32-bit division, leaving the quotient in LO and the remainder in HI; callers
    /// here read only LO. Both operands are reinterpreted as int, so the quotient truncates toward
    /// zero and the remainder takes the dividend's sign. For example, -458752 divided by 3 gives LO
    /// -152917 and HI -1. At is left holding 2147483648 after every call.
    /// </summary>
    private static void DivideSigned(CpuContext c, IMemory m, uint dividend, uint divisor)
    {
        if(divisor != 0u)
        {
            // int.MinValue divided by -1 would throw OverflowException in C#, so that pair gets LO
            // = 2147483648 and HI = 0 directly.
            if(dividend == 2147483648u && divisor == uint.MaxValue)
            {
                c.LO = 2147483648u;
                c.HI = 0u;
            }
            else
            {
                c.LO = (uint)((int)dividend / (int)divisor);
                c.HI = (uint)((int)dividend % (int)divisor);
            }
        }
        // A zero divisor leaves LO and HI unchanged and calls Bios.Break instead.
        if(divisor == 0u)
        {
            Bios.Break(c, m);
        }
        // Repeats the overflow test through At, so the MinValue by -1 pair also reaches Bios.Break
        // after its result has been stored.
        c.At = uint.MaxValue;
        bool overflow = divisor == c.At;
        c.At = 2147483648u;
        if(overflow && dividend == c.At)
        {
            Bios.Break(c, m);
        }
    }

    /// <summary>
    /// Takes the entry table address in A0. The state block pointer is read from memory rather than
    /// passed in, so all three public methods act on the same block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C9D48(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any other IMemory implementation.
        PSMemory a = (PSMemory)m;

        // Offsets 156 and 158 of the state block hold the current entry index and the number of
        // steps still left in that entry.
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15764u);
        // Reserves a 40-byte frame and saves RA and S0 through S4, which are restored at the end
        // on every path, including the terminator return.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.A1 + 156u);
        c.V1 = a.ReadU16(c.A1 + 158u);
        // Entries are 8 bytes, so the index is multiplied by 8; S4 keeps this entry address for
        // the rest of the call.
        c.V0 = c.V0 << 3;
        bool finished = false;
        // A nonzero counter means the current entry's rates are already set, so only the per-step
        // update below runs.
        if(c.V1 != 0u)
        {
            c.S4 = c.A0 + c.V0;
        }
        else
        {
            c.S4 = c.A0 + c.V0;
            // A signed first halfword of 32767 ends the table: V0 becomes 1 and the state block is
            // left unchanged.
            c.V1 = (uint)(short)a.ReadU16(c.S4);
            c.V0 = 32767u;
            if(c.V1 == c.V0)
            {
                c.V0 = 1u;
                finished = true;
            }
            else
            {
                c.V0 = 1u;
                // Entry halfword 6 becomes the step counter and the divisor for all three rates; a
                // zero there reaches Bios.Break inside DivideSigned.
                c.V1 = a.ReadU16(c.S4 + 6u);
                c.V0 = a.ReadU16(c.A1 + 20u);
                a.WriteU16(c.A1 + 158u, (ushort)c.V1);
                c.S2 = (uint)(short)a.ReadU16(c.S4);
                // When the halfword at state offset 20 is zero, the entry's first value is negated
                // before use.
                if(c.V0 != 0u)
                {
                    c.A0 = c.V1 & 65535u;
                }
                else
                {
                    c.A0 = c.V1 & 65535u;
                    c.S2 = 0u - c.S2;
                }
                // Shifting left 16 makes the value 16.16 fixed point before dividing. For example,
                // 96 over 8 steps gives 6291456 / 8 = 786432, which is 12.0 per step, stored at
                // offset 8.
                c.S2 = c.S2 << 16;
                DivideSigned(c, m, c.S2, c.A0);
                c.V0 = c.LO;
                a.WriteU32(c.A1 + 8u, c.V0);
                // The entry's second halfword is handled the same way, without the sign flip, and
                // its rate is stored at offset 12.
                c.S1 = (uint)(short)a.ReadU16(c.S4 + 2u);
                c.S1 = c.S1 << 16;
                DivideSigned(c, m, c.S1, c.A0);
                c.V0 = c.LO;
                a.WriteU32(c.A1 + 12u, c.V0);
                // Takes the difference between entry halfword 4 and state offset 30, the value
                // that is later passed to rsin and rcos.
                c.V1 = a.ReadU16(c.S4 + 4u);
                c.V0 = a.ReadU16(c.A1 + 30u);
                c.V1 = c.V1 - c.V0;
                // The next two tests move the sign-extended 16-bit difference by one step of 4096
                // when it is above 2048 or below -2048. For example, a target of 100 with a
                // current value of 4000 gives -3900, which becomes 196.
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                if(c.V0 != 0u)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = c.V1 - 4096u;
                }
                c.V0 = c.S0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
                if(c.V0 == 0u)
                {
                    c.V0 = c.S0 << 16;
                }
                else
                {
                    c.V0 = c.S0 << 16;
                    c.S0 = c.S0 + 4096u;
                    c.V0 = c.S0 << 16;
                }
                // The adjusted difference is divided by the same counter without a 16-bit shift,
                // and the per-step result is stored as a halfword at offset 160.
                c.V0 = (uint)((int)c.V0 >> 16);
                DivideSigned(c, m, c.V0, c.A0);
                c.V0 = c.LO;
                // A zero byte at offset 134 clears the record pointer at offset 152, so the
                // per-step update skips moving a record.
                c.V1 = a.ReadU8(c.A1 + 134u);
                if(c.V1 == 0u)
                {
                    a.WriteU16(c.A1 + 160u, (ushort)c.V0);
                    a.WriteU32(c.A1 + 152u, 0u);
                }
                else
                {
                    a.WriteU16(c.A1 + 160u, (ushort)c.V0);
                    // Otherwise the record at offset 152 gets byte 8 at +43 and halfword 55 at
                    // +50, and its position is set from state offsets 2 and 6.
                    c.S3 = a.ReadU32(c.A1 + 152u);
                    c.V0 = 8u;
                    a.WriteU8(c.S3 + 43u, (byte)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 - 15764u);
                    c.V0 = 55u;
                    a.WriteU16(c.S3 + 50u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.V1 + 20u);
                    c.S0 = a.ReadU16(c.V1 + 30u);
                    if(c.V0 != 0u)
                    {
                        c.S0 = 0u - c.S0;
                    }
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.S2 = (uint)(short)a.ReadU16(c.V1 + 2u);
                    c.S1 = (uint)(short)a.ReadU16(c.V1 + 6u);
                    c.A0 = c.S0;
                    c.RA = 2149359344u;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    // (v << 1) + v, then << 4, multiplies the sine by 48, and >> 12 scales it
                    // back. A sine result of 2048 therefore moves the first coordinate by -24, and
                    // the cosine is added to the second coordinate the same way.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = 0u - c.V1;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.S2 = c.S2 + c.V1;
                    c.RA = 2149359376u;
                    SoTN_main.rcos(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S1 + c.V1;
                    c.V0 = c.S2;
                    c.A0 = 192u;
                    // The computed pair is written to both +8/+10 and +20/+22, and bytes 192, 64
                    // and 128 are stored at +4..+6 and again at +16..+18.
                    a.WriteU16(c.S3 + 22u, (ushort)c.V1);
                    a.WriteU16(c.S3 + 10u, (ushort)c.V1);
                    c.V1 = 64u;
                    a.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    a.WriteU16(c.S3 + 8u, (ushort)c.V0);
                    c.V0 = 128u;
                    a.WriteU8(c.S3 + 4u, (byte)c.A0);
                    a.WriteU8(c.S3 + 5u, (byte)c.V1);
                    a.WriteU8(c.S3 + 6u, (byte)c.V0);
                    a.WriteU8(c.S3 + 16u, (byte)c.A0);
                    a.WriteU8(c.S3 + 17u, (byte)c.V1);
                    a.WriteU8(c.S3 + 18u, (byte)c.V0);
                }
            }
        }
        // Runs on every call except the terminator, both right after an entry loads and on later
        // steps.
        if(!finished)
        {
            c.A2 = 2147942400u;
            c.A2 = a.ReadU32(c.A2 - 15764u);
            // Adds the 32-bit rates at offsets 8 and 12 to offsets 0 and 4, and the halfword rate
            // at 160 to offset 30, which wraps modulo 65536.
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 8u);
            c.S3 = a.ReadU32(c.A2 + 152u);
            c.A1 = a.ReadU16(c.A2 + 30u);
            c.A0 = a.ReadU16(c.A2 + 160u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A2, c.V0);
            c.V0 = a.ReadU32(c.A2 + 4u);
            c.V1 = a.ReadU32(c.A2 + 12u);
            c.A1 = c.A1 + c.A0;
            a.WriteU16(c.A2 + 30u, (ushort)c.A1);
            c.V0 = c.V0 + c.V1;
            // With a record linked, its +8/+10 coordinates are recomputed from offsets 2 and 6
            // plus the 48-scaled sine and cosine of the updated offset 30 value, negated when the
            // offset 20 flag is nonzero.
            if(c.S3 == 0u)
            {
                a.WriteU32(c.A2 + 4u, c.V0);
            }
            else
            {
                a.WriteU32(c.A2 + 4u, c.V0);
                c.V0 = a.ReadU16(c.A2 + 20u);
                if(c.V0 == 0u)
                {
                    c.S0 = c.A1;
                }
                else
                {
                    c.S0 = c.A1;
                    c.S0 = 0u - c.A1;
                }
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.S2 = (uint)(short)a.ReadU16(c.A2 + 2u);
                c.S1 = (uint)(short)a.ReadU16(c.A2 + 6u);
                c.A0 = c.S0;
                c.RA = 2149359572u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = 0u - c.V1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S2 = c.S2 + c.V1;
                c.RA = 2149359604u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S1 = c.S1 + c.V1;
                c.V0 = 55u;
                a.WriteU16(c.S3 + 8u, (ushort)c.S2);
                a.WriteU16(c.S3 + 10u, (ushort)c.S1);
                a.WriteU16(c.S3 + 50u, (ushort)c.V0);
            }
            // Counts one step down; at zero the entry is done, and the next call loads the
            // following entry.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15764u);
            c.V0 = a.ReadU16(c.V1 + 158u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.V1 + 158u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if(c.V0 != 0u)
            {
                c.V0 = 0u;
            }
            else
            {
                c.V0 = 0u;
                // Increments the index, writes byte 2 at +43 of the current record, and replaces
                // offset 152 with the pointer held in that record's first word.
                c.V0 = a.ReadU16(c.V1 + 156u);
                c.S3 = a.ReadU32(c.V1 + 152u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.V1 + 156u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU8(c.S3 + 43u, (byte)c.V0);
                c.S3 = a.ReadU32(c.S3);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15764u);
                a.WriteU32(c.A0 + 152u, c.S3);
                // S4 still points at the finished entry, so S4 + 8 is the next entry's first
                // halfword. A value of 4095 there resets the index to 0 so the table repeats, and
                // V0 returns 1 in that case.
                c.V1 = (uint)(short)a.ReadU16(c.S4 + 8u);
                c.V0 = 4095u;
                if(c.V1 != c.V0)
                {
                    c.V0 = 0u;
                }
                else
                {
                    c.V0 = 0u;
                    a.WriteU16(c.A0 + 156u, (ushort)0);
                    c.V0 = 1u;
                }
            }
        }
        // V0 now holds 1 for the terminator or a wrap back to entry 0, and 0 otherwise.
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
    /// <summary>
    /// Takes a table record index in A0 and a mode in A1. V0 returns 1 only in mode 2 once
    /// TE3_PrimDecreaseBrightness reports zero; every other path returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_HuntingGirlDrawSpirit(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        // (A0 << 1) + A0, then << 2, equals A0 * 12, selecting a 12-byte record in the table at
        // 2149056512 + 7500; index 3 starts 36 bytes in.
        c.SP = c.SP - 24u;
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 7500u;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15764u);
        c.A2 = c.V0 + c.V1;
        // Saves RA and S0 in a 24-byte frame. S0 then takes the pointer at state offset 124, which
        // is the target of every write below.
        a.WriteU32(c.SP + 20u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.A0 + 20u);
        c.S0 = a.ReadU32(c.A0 + 124u);
        // A nonzero flag at state offset 20 subtracts record halfwords 8 and 4 from state offset 2
        // instead of adding them. For example, with 100, 10 and 32, the result is 90 and 58 when
        // the flag is set, and 110 and 142 when it is clear.
        if(c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.A0 + 2u);
            c.V1 = a.ReadU16(c.A2 + 8u);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0;
            a.WriteU16(c.S0 + 32u, (ushort)c.V1);
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.A2 + 4u);
            c.V0 = c.V0 - c.V1;
        }
        else
        {
            c.V1 = a.ReadU16(c.A0 + 2u);
            c.V0 = a.ReadU16(c.A2 + 8u);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1;
            a.WriteU16(c.S0 + 32u, (ushort)c.V0);
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A2 + 4u);
            c.V0 = c.V0 + c.V1;
        }
        // The first coordinates go to +8/+32 and +20/+44. The second coordinates, state offset 6
        // plus record halfwords 10 and 6, go to +10/+22 and +34/+46 and are never mirrored.
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15764u);
        c.V0 = a.ReadU16(c.A2 + 10u);
        c.V1 = a.ReadU16(c.A0 + 6u);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1;
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A2 + 6u);
        c.V0 = c.V0 + c.V1;
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 1u;
        // Mode 1 derives three equal bytes from the sine of the signed halfword at state offset
        // 130, which advances by 64 each call.
        if(c.A1 == c.V0)
        {
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 130u);
            c.RA = 2149360180u;
            SoTN_main.rsin(c, m);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15764u);
            c.V1 = a.ReadU8(c.V1 + 132u);
            if((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            // The absolute sine is multiplied by the byte at state offset 132 and shifted right
            // 12. A byte of 128 with a sine of 2048 gives 262144 >> 12 = 64, stored at +4, +5 and
            // +6.
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = c.V0 >> 12;
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            // The word at +4 containing those bytes is copied to +16, +28 and +40.
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 4u);
            a.WriteU32(c.S0 + 16u, c.V0);
            a.WriteU32(c.S0 + 28u, c.V1);
            a.WriteU32(c.S0 + 40u, c.A0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15764u);
            c.V0 = 55u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // The offset 132 byte rises by 16 per call while below 128; starting from the 0
            // written in mode 0, it reaches 128 after 8 calls and then stays there.
            c.V0 = a.ReadU8(c.V1 + 132u);
            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
            if(c.V0 != 0u)
            {
                c.V0 = a.ReadU8(c.V1 + 132u);
                c.V0 = c.V0 + 16u;
                a.WriteU8(c.V1 + 132u, (byte)c.V0);
            }
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15764u);
            c.V0 = a.ReadU16(c.V1 + 130u);
            c.V0 = c.V0 + 64u;
            a.WriteU16(c.V1 + 130u, (ushort)c.V0);
            c.V0 = 0u;
        }
        else
        {
            // For values below 2 other than 1, mode 0 initialises the record, and negative modes
            // get only the coordinate writes above and return 0.
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            if(c.V0 != 0u)
            {
                if(c.A1 == 0u)
                {
                    // Mode 0 stores 526 at +14 and builds byte pairs from the bytes at record
                    // offsets 0, 2, 4 and 6. The first byte is offset 0 or offset 0 plus 4, and
                    // the second is offset 2 or offset 2 plus 6; the pairs go at +12/+13, +24/+25,
                    // +36/+37 and +48/+49.
                    c.V0 = 526u;
                    a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.A2);
                    a.WriteU8(c.S0 + 36u, (byte)c.V0);
                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2);
                    c.V1 = a.ReadU8(c.A2 + 4u);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S0 + 48u, (byte)c.V0);
                    a.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2 + 2u);
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    a.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2 + 2u);
                    c.V1 = a.ReadU8(c.A2 + 6u);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S0 + 49u, (byte)c.V0);
                    a.WriteU8(c.S0 + 37u, (byte)c.V0);
                    // Writes state halfword 36 plus 1 to +38 and 10 to +50, and clears the offset
                    // 132 byte that mode 1 ramps up.
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15764u);
                    c.V0 = a.ReadU16(c.A0 + 36u);
                    c.V1 = 10u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    a.WriteU8(c.A0 + 132u, (byte)0);
                    c.V0 = 0u;
                }
                else
                {
                    c.V0 = 526u;
                    c.V0 = 0u;
                }
            }
            else
            {
                c.V0 = 2u;
                // Mode 2 writes 55 at +50 and calls TE3_PrimDecreaseBrightness on the record with
                // A1 = 7. A zero V0 from it sets +50 to 8 and returns 1; a nonzero V0 returns 0.
                if(c.A1 == c.V0)
                {
                    c.V0 = 55u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.A0 = c.S0;
                    c.A1 = 7u;
                    c.RA = 2149360356u;
                    TE3_PrimDecreaseBrightness(c, m);
                    if(c.V0 != 0u)
                    {
                        c.V0 = 8u;
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.V0 = 8u;
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.V0 = 1u;
                    }
                }
                else
                {
                    // Modes above 2 return 0 after the coordinate writes.
                    c.V0 = 55u;
                    c.V0 = 0u;
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_HuntingGirlTransitionToStep(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15764u);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        // Stores A0 at state offset 140 and zeroes the entry index and counter, so the next
        // func_801C9D48 call loads entry 0 of the table it receives.
        a.WriteU16(c.V0 + 140u, (ushort)c.A0);
        c.A0 = 6u;
        a.WriteU16(c.V0 + 156u, (ushort)0);
        a.WriteU16(c.V0 + 158u, (ushort)0);
        // Calls func_801BEB38 with A0 = 6. Only RA is saved in the 24-byte frame, so other
        // registers are left as that call set them.
        c.RA = 2149360436u;
        func_801BEB38(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
