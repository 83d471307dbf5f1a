/*
 * Decides on each call whether the object whose address arrives in A0 should have its halfword at
 * offset 38 set to a value from 210 to 215, and keeps the bookkeeping for that decision in words
 * and halfwords just below 2149056512. It first calls a function whose address is read from
 * memory. It then updates two trackers: one counts how long the same bits under mask 64000 stay
 * set, and the other is a five-entry ring of recent drops in the word at 2148073472+31648, with a
 * quiet-time counter. A chain of checks follows, gated by flag bits, bytes and a countdown at
 * offset 150; most of them make a random roll against a 14-byte table row chosen by the word at
 * 2149056512-27932 divided by 10. The first check that passes writes the new offset-38 value and
 * returns; otherwise the object is left as it was.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_tt_002
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckForValidAbility(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory at run time; any other IMemory throws
        // InvalidCastException here.
        PSMemory mem = (PSMemory)m;
        // Opens a 56-byte frame and saves S0 to S3 and RA at offsets 32 to 48, so that the
        // epilogue at L_80039104 can restore them; every exit path ends there.
        c.SP = c.SP - 56u;
        mem.WriteU32(c.SP + 36u, c.S1);
        // S1 keeps the object address for the whole method, because A0 is reused for arguments and
        // temporaries.
        c.S1 = c.A0;
        c.A1 = 0u;
        c.A2 = 0u;
        // The first call goes through a function address read from 2147745792-14220. A1 and A2 are
        // zero, A0 is still the object address, and A3 is the address of the word at
        // 2149056512-27932 that later selects the table row.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14220u);
        c.A3 = 2149056512u;
        c.A3 = c.A3 - 27932u;
        mem.WriteU32(c.SP + 48u, c.RA);
        mem.WriteU32(c.SP + 44u, c.S3);
        mem.WriteU32(c.SP + 40u, c.S2);
        mem.WriteU32(c.SP + 32u, c.S0);
        // RA gets a fixed return address before each call; the caller's RA was saved at SP+48 and
        // is restored at the end.
        c.RA = 2149006744u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2147942400u;
        // The bits of the word at 2147942400+12088 under mask 64000 (0xFA00: bits 15, 14, 13, 12,
        // 11 and 9) feed a hold tracker. The word at -27920 keeps the last bits seen, -27916
        // counts calls where every current bit was already stored, and -27912 counts calls with
        // none of these bits set.
        c.V0 = mem.ReadU32(c.V0 + 12088u);
        c.V1 = c.V0 & 64000u;
        if (c.V1 != 0)
        {
            c.A0 = 2149056512u;
            c.A0 = mem.ReadU32(c.A0 - 27920u);
            c.V0 = c.V1 & c.A0;
            // New bits appeared, so the stored set becomes the union and the hold count restarts
            // at 0. Example: with 0x8000 stored and 0xC000 current, 0x8000 & 0xC000 = 0x8000,
            // which differs from 0xC000, so 0xC000 is stored with a count of 0.
            if (c.V0 != c.V1)
            {
                c.V0 = c.V1 | c.A0;
            }
            else
            {
                // Every current bit was already stored, so the idle count is cleared, only the
                // current bits are kept and the hold count goes up by one. Holding 0x4000 for ten
                // further calls brings the count to 10, which the check at L_80038F60 requires.
                c.V0 = c.V1 | c.A0;
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 - 27916u);
                c.At = 2149056512u;
                mem.WriteU32(c.At - 27912u, 0x00000000u);
                c.At = 2149056512u;
                mem.WriteU32(c.At - 27920u, c.V1);
                c.V0 = c.V0 + 1u;
                c.At = 2149056512u;
                mem.WriteU32(c.At - 27916u, c.V0);
                goto L_80038E5C;
            }
            c.At = 2149056512u;
            mem.WriteU32(c.At - 27916u, 0x00000000u);
            c.At = 2149056512u;
            mem.WriteU32(c.At - 27920u, c.V0);
        }
        else
        {
            // No masked bit is set, so the idle count rises. When it reaches 3601 (3600 + 1 fails
            // the < 3601 test), all three tracker words are cleared.
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 - 27912u);
            c.V0 = c.V0 + 1u;
            c.At = 2149056512u;
            mem.WriteU32(c.At - 27912u, c.V0);
            c.V0 = (uint)((int)c.V0 < 3601 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.At = 2149056512u;
                mem.WriteU32(c.At - 27912u, 0x00000000u);
                c.At = 2149056512u;
                mem.WriteU32(c.At - 27916u, 0x00000000u);
                c.At = 2149056512u;
                mem.WriteU32(c.At - 27920u, 0x00000000u);
            }
        }
        L_80038E5C:
        c.A2 = 2148073472u;
        c.A2 = c.A2 + 31648u;
        c.A0 = 2149056512u;
        c.A0 = mem.ReadU32(c.A0 - 27888u);
        c.A1 = mem.ReadU32(c.A2 + 0u);
        c.V0 = unchecked((uint)(((int)c.A1) < ((int)c.A0) ? 1 : 0));
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 - c.A1;
        }
        else
        {
            // Drop case: A0 becomes the old value minus the new one, so a fall from 120 to 95
            // gives 25. The halfword at -27884 is the ring index; shifting it left 16 and then
            // arithmetically right 14 sign-extends it and multiplies it by 4, so index 3 stores at
            // -27908+12.
            c.A0 = c.A0 - c.A1;
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU16(c.V0 - 27884u);
            c.V1 = c.V0 + 1u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(unchecked((int)(c.V0) >> 14));
            c.At = 2149056512u;
            mem.WriteU16(c.At - 27884u, (ushort)(c.V1));
            // The index is stored incremented and wraps: after the write at index 4 it becomes 5,
            // fails the < 5 test and is reset to 0. This keeps all entries within -27908..-27892.
            c.V1 = c.V1 << 16;
            c.V1 = (uint)(unchecked((int)(c.V1) >> 16));
            c.V1 = unchecked((uint)(((int)c.V1) < 5 ? 1 : 0));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            mem.WriteU32(c.At - 27908u, c.A0);
            if (c.V1 == 0u)
            {
                c.At = 2149056512u;
                mem.WriteU16(c.At - 27884u, (ushort)(0u));
            }
            // After a drop the snapshot is re-read through A2 and the quiet counter is cleared, so
            // the next drop is measured from this value.
            c.V0 = mem.ReadU32(c.A2 + 0u);
            c.At = 2149056512u;
            mem.WriteU16(c.At - 27880u, (ushort)(0u));
            c.At = 2149056512u;
            mem.WriteU32(c.At - 27888u, c.V0);
            goto L_80038F90;
        }
        // No drop (the value is the same or higher), so the quiet counter rises. At 121 the ring
        // is emptied and the snapshot takes the current value, so rises are absorbed without ever
        // being recorded.
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU16(c.V0 - 27880u);
        c.V0 = c.V0 + 1u;
        c.At = 2149056512u;
        mem.WriteU16(c.At - 27880u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(unchecked((int)(c.V0) >> 16));
        c.V0 = unchecked((uint)(((int)c.V0) < 121 ? 1 : 0));
        if (c.V0 != 0)
        {
            c.V1 = 0x00000004u;
        }
        else
        {
            c.V1 = 0x00000004u;
            c.V0 = 2149056512u;
            c.V0 = c.V0 - 27892u;
            c.At = 2149056512u;
            mem.WriteU16(c.At - 27884u, (ushort)(0u));
            c.At = 2149056512u;
            mem.WriteU16(c.At - 27880u, (ushort)(0u));
            c.At = 2149056512u;
            mem.WriteU32(c.At - 27888u, c.A1);
            // Clears five words, walking down from -27892 to -27908. V1 runs 4, 3, 2, 1, 0 with
            // one write each and the loop stops when V1 goes negative.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU32(c.V0 + 0u, 0x00000000u);
                c.V1 = c.V1 - 1u;
                if (unchecked((int)(c.V1)) >= 0) 
                {
                    c.V0 = c.V0 - 4u;
                    continue;
                }
                break;
            } while (true);
            c.V0 = c.V0 - 4u;
        }
        L_80038F90:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12076u);
        c.V1 = 0x00040000u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.RA = 2149007180u;
            // This roll pattern is used throughout. Taking the high word of the 64-bit product
            // with 0x51EB851F, shifting it right 5 and subtracting the sign bit gives V0/100
            // truncated toward zero. A1 = ((q*2+q)*8+q)*4 = 100q, so A0 = V0 - 100q; for example
            // V0 = 1234 gives q = 12 and A0 = 34.
            SoTN_main.rand(c, m);
            c.V1 = 0x51EB0000u;
            c.V1 = c.V1 | 0x851Fu;
            {
                var m0 = (long)((int)c.V0) * (long)((int)c.V1);
                c.LO = (uint)m0;
                c.HI = (uint)(m0 >> 32);
            }
            // The same method with 0x66666667 and a shift of 2 gives the word at -27932 divided by
            // 10. Then ((r*8)-r)*2 = 14r picks a 14-byte row of the table at 2148990976, whose
            // signed halfword columns sit at +9224 through +9236. A value of 57 gives r = 5 and a
            // row offset of 70.
            c.V1 = 0x66660000u;
            c.A0 = c.HI;
            c.A2 = 2149056512u;
            c.A2 = mem.ReadU32(c.A2 - 27932u);
            c.V1 = c.V1 | 0x6667u;
            {
                var m0 = (long)((int)c.A2) * (long)((int)c.V1);
                c.LO = (uint)m0;
                c.HI = (uint)(m0 >> 32);
            }
            c.A0 = (uint)(unchecked((int)(c.A0) >> 5));
            c.V1 = (uint)(unchecked((int)(c.V0) >> 31));
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A0 << 1;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 3;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 2;
            c.A2 = (uint)(unchecked((int)(c.A2) >> 31));
            c.A0 = c.HI;
            c.A0 = (uint)(unchecked((int)(c.A0) >> 2));
            c.A0 = c.A0 - c.A2;
            c.V1 = c.A0 << 3;
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 << 1;
            c.At = 2148990976u;
            c.At = c.At + c.V1;
            c.V1 = (uint)(unchecked((short)(mem.ReadU16(c.At + 9226u))));
            c.A0 = c.V0 - c.A1;
            c.V1 = unchecked((uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0));
            // The roll passes when the table entry is not below the remainder, so an entry of 30
            // passes for every remainder up to 30.
            if (c.V1 == 0u)
            {
                c.V0 = 210;
                goto L_80038F9C;
            }
        }
        // Offset 150 is a signed countdown. A negative value skips everything else, a positive
        // value is decremented and stored, and only a call that finds it at 0 goes on to the
        // checks below.
        c.V1 = (uint)(unchecked((short)(mem.ReadU16(c.S1 + 150u))));
        if (unchecked((int)(c.V1)) < 0) 
        {
            c.V0 = c.V1;
            goto L_80039104;
        }
        c.V0 = c.V1;
        if (c.V1 == 0u)
        {
            c.V0 = c.V0 - 1u;
        }
        else
        {
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 150u, (ushort)(c.V0));
            goto L_80039104;
        }
        // Reloads the countdown from the current row's first column (+9224). S2 keeps the address
        // of the -27932 word and S0 keeps 0x66666667 so that the 211 roll can reuse them.
        c.S0 = 0x66660000u;
        c.S2 = 2149056512u;
        c.S2 = c.S2 - 27932u;
        c.V0 = mem.ReadU32(c.S2 + 0u);
        c.S0 = c.S0 | 0x6667u;
        {
            var m0 = (long)((int)c.V0) * (long)((int)c.S0);
            c.LO = (uint)m0;
            c.HI = (uint)(m0 >> 32);
        }
        c.V0 = (uint)(unchecked((int)(c.V0) >> 31));
        c.V1 = c.HI;
        c.V1 = (uint)(unchecked((int)(c.V1) >> 2));
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 3;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 1;
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 9224u);
        c.V1 = mem.ReadU16(c.S1 + 38u);
        mem.WriteU16(c.S1 + 150u, (ushort)(c.V0));
        // If offset 38 already holds 211, nothing more is done on this call.
        c.V0 = 211;
        if (c.V1 == c.V0)
        {
            c.V0 = 11;
            goto L_80039104;
        }
        c.V0 = 11;
        c.V1 = 2147942400u;
        // The 211 check needs four things: the halfword at 2147942400+13316 equal to 11,
        // IsMovementAllowed_tt_002 called with A0 = 0 returning 0 in V0, a nonzero byte at
        // 2148073472+31261, and a passing roll on column +9228. Success sets 211 and clears offset
        // 142.
        c.V1 = mem.ReadU16(c.V1 + 13316u);
        if (c.V1 == c.V0)
        {
            c.A0 = 0u;
            c.RA = 2149007456u;
            IsMovementAllowed_tt_002(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = 2148073472u;
                c.V0 = (uint)(mem.ReadU8(c.V0 + 31261u));
                if (c.V0 != 0)
                {
                    c.RA = 2149007492u;
                    SoTN_main.rand(c, m);
                    c.V1 = 0x51EB0000u;
                    c.V1 = c.V1 | 0x851Fu;
                    {
                        var m0 = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)m0;
                        c.HI = (uint)(m0 >> 32);
                    }
                    c.A0 = c.HI;
                    // This roll reads the row-selecting word through S2 and multiplies by S0, both
                    // kept from the countdown reload.
                    c.A2 = mem.ReadU32(c.S2 + 0u);
                    {
                        var m0 = (long)((int)c.A2) * (long)((int)c.S0);
                        c.LO = (uint)m0;
                        c.HI = (uint)(m0 >> 32);
                    }
                    c.V1 = (uint)(unchecked((int)(c.V0) >> 31));
                    c.A0 = (uint)(unchecked((int)(c.A0) >> 5));
                    c.A0 = c.A0 - c.V1;
                    c.A1 = c.A0 << 1;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 3;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 2;
                    c.A2 = (uint)(unchecked((int)(c.A2) >> 31));
                    c.A0 = c.HI;
                    c.A0 = (uint)(unchecked((int)(c.A0) >> 2));
                    c.A0 = c.A0 - c.A2;
                    c.V1 = c.A0 << 3;
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 << 1;
                    c.At = 2148990976u;
                    c.At = c.At + c.V1;
                    c.V1 = (uint)(unchecked((short)(mem.ReadU16(c.At + 9228u))));
                    c.A0 = c.V0 - c.A1;
                    c.V1 = unchecked((uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0));
                    if (c.V1 != 0)
                    {
                        c.V0 = 211;
                    }
                    else
                    {
                        c.V0 = 211;
                        mem.WriteU16(c.S1 + 142u, (ushort)(0u));
                        goto L_80038F9C;
                    }
                }
            }
        }
        // A value of 212 at offset 38 ends the call. V1 keeps this value for the 213 comparison
        // further down, which the bit-clear path reaches unchanged.
        c.V1 = mem.ReadU16(c.S1 + 38u);
        c.V0 = 212;
        if (c.V1 == c.V0)
        {
            goto L_80039104;
        }
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12076u);
        // Bit 0x8000 of the word at 12076 leads toward 212. If the byte at +31259 is nonzero, a
        // roll on column +9230 sets 212 and clears offset 144. If the byte is zero or the roll
        // fails, offset 144 decides.
        c.V0 = c.V0 & 32768u;
        if (c.V0 == 0u)
        {
            c.V0 = 213;
        }
        else
        {
            c.V0 = 213;
            c.V0 = 2148073472u;
            c.V0 = (uint)(mem.ReadU8(c.V0 + 31259u));
            if (c.V0 != 0)
            {
                c.RA = 2149007684u;
                SoTN_main.rand(c, m);
                c.V1 = 0x51EB0000u;
                c.V1 = c.V1 | 0x851Fu;
                {
                    var m0 = (long)((int)c.V0) * (long)((int)c.V1);
                    c.LO = (uint)m0;
                    c.HI = (uint)(m0 >> 32);
                }
                c.V1 = 0x66660000u;
                c.A0 = c.HI;
                c.A2 = 2149056512u;
                c.A2 = mem.ReadU32(c.A2 - 27932u);
                c.V1 = c.V1 | 0x6667u;
                {
                    var m0 = (long)((int)c.A2) * (long)((int)c.V1);
                    c.LO = (uint)m0;
                    c.HI = (uint)(m0 >> 32);
                }
                c.A0 = (uint)(unchecked((int)(c.A0) >> 5));
                c.V1 = (uint)(unchecked((int)(c.V0) >> 31));
                c.A0 = c.A0 - c.V1;
                c.A1 = c.A0 << 1;
                c.A1 = c.A1 + c.A0;
                c.A1 = c.A1 << 3;
                c.A1 = c.A1 + c.A0;
                c.A1 = c.A1 << 2;
                c.A2 = (uint)(unchecked((int)(c.A2) >> 31));
                c.A0 = c.HI;
                c.A0 = (uint)(unchecked((int)(c.A0) >> 2));
                c.A0 = c.A0 - c.A2;
                c.V1 = c.A0 << 3;
                c.V1 = c.V1 - c.A0;
                c.V1 = c.V1 << 1;
                c.At = 2148990976u;
                c.At = c.At + c.V1;
                c.V1 = (uint)(unchecked((short)(mem.ReadU16(c.At + 9230u))));
                c.A0 = c.V0 - c.A1;
                c.V1 = unchecked((uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0));
                if (c.V1 != 0)
                {
                    c.V0 = 212;
                }
                else
                {
                    c.V0 = 212;
                    mem.WriteU16(c.S1 + 144u, (ushort)(0u));
                    goto L_80038F9C;
                }
            }
            // Offset 144 acts as a once-only flag. At 0 it is set to 1 and 212 is applied without
            // a roll; at any other value the method goes on to the 213 checks.
            c.V0 = (uint)(unchecked((short)(mem.ReadU16(c.S1 + 144u))));
            if (c.V0 != 0)
            {
                c.V0 = 0x00000001u;
            }
            else
            {
                c.V0 = 0x00000001u;
                mem.WriteU16(c.S1 + 144u, (ushort)(c.V0));
                c.V0 = 212;
                goto L_80038F9C;
            }
            c.V1 = mem.ReadU16(c.S1 + 38u);
            c.V0 = 213;
        }
        // Both paths arrive here with V0 = 213 and V1 holding the offset-38 value, so an object
        // already at 213 stops here.
        if (c.V1 == c.V0)
        {
            goto L_80039104;
        }
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12076u);
        // Bit 0x4000 gates 213 in the same way, using the byte at +31258, column +9232 and the
        // once-only flag at offset 146. A clear bit or an already set flag moves on to L_80038F60.
        c.V0 = c.V0 & 16384u;
        if (c.V0 == 0u)
        {
            goto L_80038F60;
        }
        c.V0 = 2148073472u;
        c.V0 = (uint)(mem.ReadU8(c.V0 + 31258u));
        if (c.V0 != 0)
        {
            c.RA = 2149007912u;
            SoTN_main.rand(c, m);
            c.V1 = 0x51EB0000u;
            c.V1 = c.V1 | 0x851Fu;
            {
                var m0 = (long)((int)c.V0) * (long)((int)c.V1);
                c.LO = (uint)m0;
                c.HI = (uint)(m0 >> 32);
            }
            c.V1 = 0x66660000u;
            c.A0 = c.HI;
            c.A2 = 2149056512u;
            c.A2 = mem.ReadU32(c.A2 - 27932u);
            c.V1 = c.V1 | 0x6667u;
            {
                var m0 = (long)((int)c.A2) * (long)((int)c.V1);
                c.LO = (uint)m0;
                c.HI = (uint)(m0 >> 32);
            }
            c.A0 = (uint)(unchecked((int)(c.A0) >> 5));
            c.V1 = (uint)(unchecked((int)(c.V0) >> 31));
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A0 << 1;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 3;
            c.A1 = c.A1 + c.A0;
            c.A1 = c.A1 << 2;
            c.A2 = (uint)(unchecked((int)(c.A2) >> 31));
            c.A0 = c.HI;
            c.A0 = (uint)(unchecked((int)(c.A0) >> 2));
            c.A0 = c.A0 - c.A2;
            c.V1 = c.A0 << 3;
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 << 1;
            c.At = 2148990976u;
            c.At = c.At + c.V1;
            c.V1 = (uint)(unchecked((short)(mem.ReadU16(c.At + 9232u))));
            c.A0 = c.V0 - c.A1;
            c.V1 = unchecked((uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0));
            if (c.V1 != 0)
            {
                c.V0 = 213;
            }
            else
            {
                c.V0 = 213;
                mem.WriteU16(c.S1 + 146u, (ushort)(0u));
                goto L_80038F9C;
            }
        }
        c.V0 = (uint)(unchecked((short)(mem.ReadU16(c.S1 + 146u))));
        if (c.V0 != 0)
        {
            c.V0 = 0x00000001u;
            goto L_80038F60;
        }
        c.V0 = 0x00000001u;
        mem.WriteU16(c.S1 + 146u, (ushort)(c.V0));
        c.V0 = 213;
        // This is the shared exit for 210 to 213: it writes the chosen value at offset 38 and
        // clears offset 44.
        L_80038F9C:
        mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
        mem.WriteU16(c.S1 + 44u, (ushort)(0u));
        goto L_80039104;
        L_80038F60:
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(c.V0 - 27916u);
        c.V0 = unchecked((uint)(((int)c.V0) < 10 ? 1 : 0));
        if (c.V0 == 0u)
        {
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 - 27920u);
            c.V0 = c.V1 & 32768u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 16384u;
            }
            else
            {
                c.V0 = c.V1 & 16384u;
                c.S3 = 0u;
                goto L_80039010;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 8192u;
            }
            else
            {
                c.V0 = c.V1 & 8192u;
                c.S3 = 1u;
                goto L_80039010;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 4096u;
            }
            else
            {
                c.V0 = c.V1 & 4096u;
                c.S3 = 2u;
                goto L_80039010;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 2048u;
            }
            else
            {
                c.V0 = c.V1 & 2048u;
                c.S3 = 3u;
                goto L_80039010;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 512u;
            }
            else
            {
                c.V0 = c.V1 & 512u;
                c.S3 = 4u;
                goto L_80039010;
            }
            if (c.V0 == 0u)
            {
                c.S2 = c.S3 << 3;
                goto L_80039018;
            }
            c.S2 = c.S3 << 3;
            c.S3 = 5u;
            L_80039010:
            c.S2 = c.S3 << 3;
            L_80039018:
            c.At = 2148990976u;
            c.At = c.At + c.S2;
            c.A0 = (uint)(unchecked((short)(mem.ReadU16(c.At + 9364u))));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14196u);
            c.S0 = 2148990976u;
            c.S0 = c.S0 + 9364u;
            c.RA = 2149008252u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                c.V0 = c.S0 + c.S2;
            }
            else
            {
                // The row's second halfword indexes a byte at 2148073472+31114; a nonzero byte
                // allows a roll on column +9234.
                c.V0 = c.S0 + c.S2;
                c.V0 = (uint)(unchecked((short)(mem.ReadU16(c.V0 + 2u))));
                c.At = 2148073472u;
                c.At = c.At + c.V0;
                c.V0 = (uint)(mem.ReadU8(c.At + 31114u));
                if (c.V0 != 0)
                {
                    c.RA = 2149008296u;
                    SoTN_main.rand(c, m);
                    c.V1 = 0x51EB0000u;
                    c.V1 = c.V1 | 0x851Fu;
                    {
                        var m0 = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)m0;
                        c.HI = (uint)(m0 >> 32);
                    }
                    c.V1 = 0x66660000u;
                    c.A0 = c.HI;
                    c.A2 = 2149056512u;
                    c.A2 = mem.ReadU32(c.A2 - 27932u);
                    c.V1 = c.V1 | 0x6667u;
                    {
                        var m0 = (long)((int)c.A2) * (long)((int)c.V1);
                        c.LO = (uint)m0;
                        c.HI = (uint)(m0 >> 32);
                    }
                    c.A0 = (uint)(unchecked((int)(c.A0) >> 5));
                    c.V1 = (uint)(unchecked((int)(c.V0) >> 31));
                    c.A0 = c.A0 - c.V1;
                    c.A1 = c.A0 << 1;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 3;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 2;
                    c.A2 = (uint)(unchecked((int)(c.A2) >> 31));
                    c.A0 = c.HI;
                    c.A0 = (uint)(unchecked((int)(c.A0) >> 2));
                    c.A0 = c.A0 - c.A2;
                    c.V1 = c.A0 << 3;
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 << 1;
                    c.At = 2148990976u;
                    c.At = c.At + c.V1;
                    c.V1 = (uint)(unchecked((short)(mem.ReadU16(c.At + 9234u))));
                    c.A0 = c.V0 - c.A1;
                    c.V1 = unchecked((uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0));
                    if (c.V1 != 0)
                    {
                        c.V0 = 214;
                    }
                    else
                    {
                        // Success writes 214, puts S3 at offset 48 and clears offset 44. It also
                        // resets the hold and idle counts, so the same held bits need ten more
                        // calls before this check can run again.
                        c.V0 = 214;
                        mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                        mem.WriteU16(c.S1 + 44u, (ushort)(0u));
                        mem.WriteU16(c.S1 + 48u, (ushort)(c.S3));
                        c.At = 2149056512u;
                        mem.WriteU32(c.At - 27912u, 0x00000000u);
                        c.At = 2149056512u;
                        mem.WriteU32(c.At - 27916u, 0x00000000u);
                        goto L_80039104;
                    }
                }
            }
        }
        // The 215 check is skipped when offset 38 already holds 215. Otherwise S3 becomes a level
        // of 0, 1 or 2, derived from the ring and from the pair of words at 2148073472+31648 and
        // +31652.
        c.V1 = mem.ReadU16(c.S1 + 38u);
        c.V0 = 215;
        if (c.V1 == c.V0)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            c.S3 = 0u;
            c.V1 = 0u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 - 27908u;
            // Sums the five ring entries into A2. V1 counts from 1 to 5 and the loop ends when it
            // reaches 5.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A0 + 0u);
                c.V1 = c.V1 + 1u;
                c.A2 = c.A2 + c.V0;
                c.V0 = unchecked((uint)(((int)c.V1) < 5 ? 1 : 0));
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 4u;
            } while (true);
            c.A0 = c.A0 + 4u;
            // First level rule, from the ring alone: if the summed drops reach half of the word at
            // +31652 (adding the sign bit before the shift rounds toward zero), S3 becomes 1 when
            // that word is below 100 and 2 otherwise. For example, 80 gives a half of 40, so drops
            // totalling 40 set S3 = 1.
            c.V1 = 2148073472u;
            c.V1 = mem.ReadU32(c.V1 + 31652u);
            c.V0 = c.V1 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = (uint)(unchecked((int)(c.V0) >> 1));
            c.V0 = unchecked((uint)(((int)c.A2) < ((int)c.V0) ? 1 : 0));
            if (c.V0 != 0)
            {
                c.V0 = 0x66660000u;
            }
            else
            {
                c.V0 = 0x66660000u;
                c.V0 = unchecked((uint)(((int)c.V1) < 100 ? 1 : 0));
                if (c.V0 == 0u)
                {
                    c.S3 = 2u;
                }
                else
                {
                    c.S3 = 2u;
                    c.S3 = 1u;
                }
                c.V0 = 0x66660000u;
            }
            // Second level rule, from the current value: if the word at +31648 is at most a tenth
            // of +31652, S3 is set by the same below-100 rule.
            c.A1 = 2148073472u;
            c.A1 = mem.ReadU32(c.A1 + 31652u);
            c.V0 = c.V0 | 0x6667u;
            {
                var m0 = (long)((int)c.A1) * (long)((int)c.V0);
                c.LO = (uint)m0;
                c.HI = (uint)(m0 >> 32);
            }
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 31648u);
            c.V1 = (uint)(unchecked((int)(c.A1) >> 31));
            c.V0 = c.HI;
            c.V0 = (uint)(unchecked((int)(c.V0) >> 2));
            c.V0 = c.V0 - c.V1;
            c.V0 = unchecked((uint)(((int)c.V0) < ((int)c.A0) ? 1 : 0));
            if (c.V0 != 0)
            {
                c.V0 = unchecked((uint)(((int)c.A1) < 100 ? 1 : 0));
            }
            else
            {
                c.V0 = unchecked((uint)(((int)c.A1) < 100 ? 1 : 0));
                if (c.V0 == 0u)
                {
                    c.S3 = 2u;
                }
                else
                {
                    c.S3 = 2u;
                    c.S3 = 1u;
                }
            }
            // When +31648 is at most a quarter of +31652 (an arithmetic shift, so rounded down),
            // the drop sum is compared with an eighth and then a sixteenth of +31652. Adding 7 or
            // 15 before the shift makes negative values round toward zero. Reaching an eighth sets
            // S3 = 2; failing that, reaching a sixteenth sets S3 = 1. For example, 160 gives
            // thresholds of 20 and 10.
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 31652u);
            c.V1 = 2148073472u;
            c.V1 = mem.ReadU32(c.V1 + 31648u);
            c.V0 = (uint)(unchecked((int)(c.A0) >> 2));
            c.V0 = unchecked((uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0));
            if (c.V0 == 0u)
            {
                if (unchecked((int)(c.A0)) >= 0) 
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 7u;
                }
                c.V0 = (uint)(unchecked((int)(c.V0) >> 3));
                c.V0 = unchecked((uint)(((int)c.A2) < ((int)c.V0) ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.S3 = 2u;
                    goto L_80039188;
                }
                if (unchecked((int)(c.V0)) < 0) 
                {
                    c.V0 = c.V0 + 15u;
                }
                c.V0 = (uint)(unchecked((int)(c.V0) >> 4));
                c.V0 = unchecked((uint)(((int)c.A2) < ((int)c.V0) ? 1 : 0));
                if (c.V0 == 0u)
                {
                    c.S3 = 1u;
                }
            }
            L_80039188:
            if (c.S3 != 0)
            {
                c.V0 = 2148073472u;
                c.V0 = (uint)(mem.ReadU8(c.V0 + 31273u));
                c.V1 = 2148073472u;
                c.V1 = (uint)(mem.ReadU8(c.V1 + 31274u));
                c.V0 = c.V0 | c.V1;
                if (c.V0 != 0)
                {
                    c.RA = 2149008780u;
                    SoTN_main.rand(c, m);
                    c.V1 = 0x51EB0000u;
                    c.V1 = c.V1 | 0x851Fu;
                    {
                        var m0 = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)m0;
                        c.HI = (uint)(m0 >> 32);
                    }
                    c.V1 = 0x66660000u;
                    c.A0 = c.HI;
                    c.A2 = 2149056512u;
                    c.A2 = mem.ReadU32(c.A2 - 27932u);
                    c.V1 = c.V1 | 0x6667u;
                    {
                        var m0 = (long)((int)c.A2) * (long)((int)c.V1);
                        c.LO = (uint)m0;
                        c.HI = (uint)(m0 >> 32);
                    }
                    c.A0 = (uint)(unchecked((int)(c.A0) >> 5));
                    c.V1 = (uint)(unchecked((int)(c.V0) >> 31));
                    c.A0 = c.A0 - c.V1;
                    c.A1 = c.A0 << 1;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 3;
                    c.A1 = c.A1 + c.A0;
                    c.A1 = c.A1 << 2;
                    c.A2 = (uint)(unchecked((int)(c.A2) >> 31));
                    c.A0 = c.HI;
                    c.A0 = (uint)(unchecked((int)(c.A0) >> 2));
                    c.A0 = c.A0 - c.A2;
                    c.V1 = c.A0 << 3;
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 << 1;
                    c.At = 2148990976u;
                    c.At = c.At + c.V1;
                    c.V1 = (uint)(unchecked((short)(mem.ReadU16(c.At + 9236u))));
                    c.A0 = c.V0 - c.A1;
                    c.V1 = unchecked((uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0));
                    if (c.V1 != 0)
                    {
                        c.V1 = 0x00000004u;
                    }
                    else
                    {
                        // Success writes 1 at offset 148, 215 at offset 38, 0 at offset 44 and S3
                        // - 1 (0 or 1) at offset 48. It then restarts drop tracking from the
                        // current +31648 value with an empty ring, using the same five-word clear
                        // as above.
                        c.V1 = 0x00000004u;
                        c.V0 = 0x00000001u;
                        mem.WriteU16(c.S1 + 148u, (ushort)(c.V0));
                        c.V0 = 215;
                        mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                        c.V0 = c.S3 - 1u;
                        mem.WriteU16(c.S1 + 44u, (ushort)(0u));
                        mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                        c.V0 = 2148073472u;
                        c.V0 = mem.ReadU32(c.V0 + 31648u);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 27892u;
                        c.At = 2149056512u;
                        mem.WriteU16(c.At - 27884u, (ushort)(0u));
                        c.At = 2149056512u;
                        mem.WriteU16(c.At - 27880u, (ushort)(0u));
                        c.At = 2149056512u;
                        mem.WriteU32(c.At - 27888u, c.V0);
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU32(c.A0 + 0u, 0x00000000u);
                            c.V1 = c.V1 - 1u;
                            if (unchecked((int)(c.V1)) >= 0) 
                            {
                                c.A0 = c.A0 - 4u;
                                continue;
                            }
                            break;
                        } while (true);
                        c.A0 = c.A0 - 4u;
                    }
                }
                else
                {
                    // If offset 148 is 0, 215 is applied without a roll, with the same writes as a
                    // successful roll; any other value leaves the object unchanged.
                    c.V0 = (uint)(unchecked((short)(mem.ReadU16(c.S1 + 148u))));
                    if (c.V0 != 0)
                    {
                        c.V1 = 0x00000004u;
                    }
                    else
                    {
                        c.V1 = 0x00000004u;
                        c.V0 = 0x00000001u;
                        mem.WriteU16(c.S1 + 148u, (ushort)(c.V0));
                        c.V0 = 215;
                        mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                        c.V0 = c.S3 - 1u;
                        mem.WriteU16(c.S1 + 44u, (ushort)(0u));
                        mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                        c.V0 = 2148073472u;
                        c.V0 = mem.ReadU32(c.V0 + 31648u);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 27892u;
                        c.At = 2149056512u;
                        mem.WriteU16(c.At - 27884u, (ushort)(0u));
                        c.At = 2149056512u;
                        mem.WriteU16(c.At - 27880u, (ushort)(0u));
                        c.At = 2149056512u;
                        mem.WriteU32(c.At - 27888u, c.V0);
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU32(c.A0 + 0u, 0x00000000u);
                            c.V1 = c.V1 - 1u;
                            if (unchecked((int)(c.V1)) >= 0) 
                            {
                                c.A0 = c.A0 - 4u;
                                continue;
                            }
                            break;
                        } while (true);
                        c.A0 = c.A0 - 4u;
                    }
                }
            }
        }
        L_80039104:
        c.RA = mem.ReadU32(c.SP + 48u);
        c.S3 = mem.ReadU32(c.SP + 44u);
        c.S2 = mem.ReadU32(c.SP + 40u);
        c.S1 = mem.ReadU32(c.SP + 36u);
        c.S0 = mem.ReadU32(c.SP + 32u);
        c.SP = c.SP + 56u;
        return;
    }
}
