/*
 * Updates two wrap-around indices kept at 0x801C0000-15400 (range 0..5) and 0x801C0000-15396
 * (range 0..4) from bits of the halfword at 0x80097496, then packs them into one value stored at
 * 0x801D0000+27396. Two status words at 0x801C0000-13180 and 0x801C0000-12244 gate the work: when
 * both are negative nothing changes, and when exactly one is negative the first index is confined
 * to 0..2 or 3..5. Each bit that moves an index first calls, through the function pointer at
 * 0x80040000-14372, a routine with an ID in A0. S0, S1 and RA are saved in a 32-byte stack frame
 * and restored on exit.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_sel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateFileSelect(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // Opens a 32-byte frame and saves S1, RA and S0 at SP+20, SP+24 and SP+16, so S0 and
            // S1 can hold addresses across the dispatched calls while V0, V1 and A0 are reloaded
            // after each call.
            c.SP = unchecked(c.SP - 32);
            ps.WriteU32(unchecked(c.SP + 20), c.S1);
            // S1 keeps the address of the first status word, 0x801C0000-13180, for the whole body;
            // it is read here and again before the step that moves the first index between halves.
            c.S1 = 0x801C0000;
            c.S1 = unchecked(c.S1 - 13180);
            ps.WriteU32(unchecked(c.SP + 24), c.RA);
            ps.WriteU32(unchecked(c.SP + 16), c.S0);
            c.V0 = ps.ReadU32(c.S1);
            bool skip = false;
            // skip becomes true only when both status words are negative; a negative first word
            // with a nonnegative second word still runs the body.
            if ((int)c.V0 < 0) {
                c.V0 = 0x801C0000;
                c.V0 = ps.ReadU32(unchecked(c.V0 - 12244));
                skip = (int)c.V0 < 0;
            }
            if (!skip) {
                // S0 = 0x80097496, the halfword whose bits 0x2000, 0x4000, 0x8000 and 0x1000 each
                // move one index; it is re-read before each test rather than kept in a register.
                c.S0 = 0x80090000;
                c.S0 = unchecked(c.S0 + 29846);
                c.V0 = ps.ReadU16(c.S0);
                c.V0 = c.V0 & 0x2000;
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(unchecked(c.V0 - 14372));
                    c.A0 = 1659;
                    // RA holds the return address the dispatched routine sees; the routine gets ID
                    // 1659 in A0, and its address is the pointer loaded from 0x80040000-14372.
                    c.RA = 0x801ADCA8;
                    Dispatcher.Call(c, m, c.V0);
                    // Computes (index+1) mod 6 without a divide: HI of index*0x2AAAAAAB is index/6
                    // rounded down, subtracting the sign bit rounds it toward zero, and index-6q
                    // is the remainder. Example: stored 5 gives 6, q=1, result 0, so the index
                    // wraps.
                    c.V0 = 0x2AAA0000;
                    c.A0 = 0x801C0000;
                    c.A0 = ps.ReadU32(unchecked(c.A0 - 15400));
                    c.V0 = c.V0 | 0xAAAB;
                    c.A0 = c.A0 + 1;
                    {
                    long mult1 = ((long) (int) c.A0) * ((long) (int) c.V0);
                    c.LO = (uint)mult1;
                    c.HI = (uint)(mult1 >> 32);
                    }
                    c.V0 = (uint)((int)c.A0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.A0 - c.V0;
                    c.At = 0x801C0000;
                    ps.WriteU32(unchecked(c.At - 15400), c.A0);
                }
                c.V0 = ps.ReadU16(c.S0);
                c.V0 = c.V0 & 0x4000;
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(unchecked(c.V0 - 14372));
                    c.A0 = 1659;
                    c.RA = 0x801ADD0C;
                    Dispatcher.Call(c, m, c.V0);
                    // Same pattern for the second index, using 0x66666667 and one more arithmetic
                    // shift to get the quotient by 5; adding 4 steps the index back by one, so 0
                    // becomes 4 and 3 becomes 2.
                    c.V0 = 0x66660000;
                    c.A0 = 0x801C0000;
                    c.A0 = ps.ReadU32(unchecked(c.A0 - 15396));
                    c.V0 = c.V0 | 0x6667;
                    c.A0 = c.A0 + 4;
                    {
                    long mult2 = ((long) (int) c.A0) * ((long) (int) c.V0);
                    c.LO = (uint)mult2;
                    c.HI = (uint)(mult2 >> 32);
                    }
                    c.V0 = (uint)((int)c.A0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = (uint)((int) c.V1 >> 1);
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.At = 0x801C0000;
                    ps.WriteU32(unchecked(c.At - 15396), c.A0);
                }
                c.V0 = ps.ReadU16(c.S0);
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(unchecked(c.V0 - 14372));
                    c.A0 = 1659;
                    c.RA = 0x801ADD70;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x2AAA0000;
                    c.A0 = 0x801C0000;
                    c.A0 = ps.ReadU32(unchecked(c.A0 - 15400));
                    c.V0 = c.V0 | 0xAAAB;
                    // Adding 5 before taking mod 6 steps the first index back by one: 0 becomes 5
                    // and 3 becomes 2.
                    c.A0 = c.A0 + 5;
                    {
                    long mult3 = ((long) (int) c.A0) * ((long) (int) c.V0);
                    c.LO = (uint)mult3;
                    c.HI = (uint)(mult3 >> 32);
                    }
                    c.V0 = (uint)((int)c.A0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.A0 - c.V0;
                    c.At = 0x801C0000;
                    ps.WriteU32(unchecked(c.At - 15400), c.A0);
                }
                c.V0 = ps.ReadU16(c.S0);
                c.V0 = c.V0 & 0x1000;
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(unchecked(c.V0 - 14372));
                    c.A0 = 1659;
                    c.RA = 0x801ADDD4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x66660000;
                    c.A0 = 0x801C0000;
                    c.A0 = ps.ReadU32(unchecked(c.A0 - 15396));
                    c.V0 = c.V0 | 0x6667;
                    // Steps the second index forward by one with mod 5: 4 becomes 0.
                    c.A0 = c.A0 + 1;
                    {
                    long mult4 = ((long) (int) c.A0) * ((long) (int) c.V0);
                    c.LO = (uint)mult4;
                    c.HI = (uint)(mult4 >> 32);
                    }
                    c.V0 = (uint)((int)c.A0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = (uint)((int) c.V1 >> 1);
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.At = 0x801C0000;
                    ps.WriteU32(unchecked(c.At - 15396), c.A0);
                }
                c.V0 = ps.ReadU32(c.S1);
                // Runs only when both status words are strictly positive, and then only if any of
                // the low four bits of the halfword at 0x80097494 is set.
                if ((int)c.V0 > 0) {
                    c.V0 = 0x801C0000;
                    c.V0 = ps.ReadU32(unchecked(c.V0 - 12244));
                    if ((int)c.V0 > 0) {
                        c.V0 = 0x80090000;
                        c.V0 = ps.ReadU16(unchecked(c.V0 + 29844));
                        c.V0 = c.V0 & 0xF;
                        if (c.V0 != 0) {
                            c.V0 = 0x80040000;
                            c.V0 = ps.ReadU32(unchecked(c.V0 - 14372));
                            // Uses ID 1661 and adds 3 mod 6, which moves the first index to the
                            // same column in the other half: 1 becomes 4 and 4 becomes 1.
                            c.A0 = 1661;
                            c.RA = 0x801ADE60;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x2AAA0000;
                            c.A0 = 0x801C0000;
                            c.A0 = ps.ReadU32(unchecked(c.A0 - 15400));
                            c.V0 = c.V0 | 0xAAAB;
                            c.A0 = c.A0 + 3;
                            {
                            long mult5 = ((long) (int) c.A0) * ((long) (int) c.V0);
                            c.LO = (uint)mult5;
                            c.HI = (uint)(mult5 >> 32);
                            }
                            c.V0 = (uint)((int)c.A0 >> 31);
                            c.V1 = c.HI;
                            c.V1 = c.V1 - c.V0;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 1;
                            c.A0 = c.A0 - c.V0;
                            c.At = 0x801C0000;
                            ps.WriteU32(unchecked(c.At - 15400), c.A0);
                        }
                    }
                }
                c.V0 = 0x801C0000;
                c.V0 = ps.ReadU32(unchecked(c.V0 - 13180));
                // With a nonnegative first word, only the upper half of 0x55555556 is loaded, for
                // the shared multiply below.
                if ((int)c.V0 >= 0) {
                    c.V0 = 0x55550000;
                } else {
                    // A negative first word forces the first index into 3..5 as x mod 3 + 3; HI of
                    // x*0x55555556 is x/3. Example: 1 becomes 4, and 5 stays 5.
                    c.V0 = 0x55550000;
                    c.A0 = 0x801C0000;
                    c.A0 = ps.ReadU32(unchecked(c.A0 - 15400));
                    c.V0 = c.V0 | 0x5556;
                    {
                    long mult6 = ((long) (int) c.A0) * ((long) (int) c.V0);
                    c.LO = (uint)mult6;
                    c.HI = (uint)(mult6 >> 32);
                    }
                    c.V0 = (uint)((int)c.A0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 + 3;
                    c.At = 0x801C0000;
                    ps.WriteU32(unchecked(c.At - 15400), c.A0);
                }
                c.V0 = 0x801C0000;
                c.V0 = ps.ReadU32(unchecked(c.V0 - 12244));
                // A negative second word forces the first index into 0..2 as x mod 3, so 5 becomes
                // 2. V0 is reloaded at the end of this branch because the division overwrote it.
                if ((int)c.V0 >= 0) {
                    c.V0 = 0x55550000;
                } else {
                    c.V0 = 0x55550000;
                    c.A0 = 0x801C0000;
                    c.A0 = ps.ReadU32(unchecked(c.A0 - 15400));
                    c.V0 = c.V0 | 0x5556;
                    {
                    long mult7 = ((long) (int) c.A0) * ((long) (int) c.V0);
                    c.LO = (uint)mult7;
                    c.HI = (uint)(mult7 >> 32);
                    }
                    c.V0 = (uint)((int)c.A0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.At = 0x801C0000;
                    ps.WriteU32(unchecked(c.At - 15400), c.A0);
                    c.V0 = 0x55550000;
                }
                // Packs the indices: with q = x/3 and r = x mod 3, the stored value is r + 3*y +
                // 15*q, so each half holds 15 slots of 3 columns by 5 rows. Example: x=4, y=2
                // gives q=1, r=1, and 1+6+15=22; in-range indices give values 0..29.
                c.V1 = 0x801C0000;
                c.V1 = ps.ReadU32(unchecked(c.V1 - 15400));
                c.V0 = c.V0 | 0x5556;
                {
                long mult8 = ((long) (int) c.V1) * ((long) (int) c.V0);
                c.LO = (uint)mult8;
                c.HI = (uint)(mult8 >> 32);
                }
                c.A1 = 0x801C0000;
                c.A1 = ps.ReadU32(unchecked(c.A1 - 15396));
                c.V0 = (uint)((int)c.V1 >> 31);
                c.A0 = c.HI;
                c.A0 = c.A0 - c.V0;
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V1 = c.V1 + c.V0;
                // 16q - q gives 15q, the offset of the second half.
                c.V0 = c.A0 << 4;
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 + c.V0;
                c.At = 0x801D0000;
                ps.WriteU32(unchecked(c.At + 27396), c.V1);
            }
            // Restores the saved registers and releases the frame; this also runs when both status
            // words were negative.
            c.RA = ps.ReadU32(unchecked(c.SP + 24));
            c.S1 = ps.ReadU32(unchecked(c.SP + 20));
            c.S0 = ps.ReadU32(unchecked(c.SP + 16));
            c.SP = unchecked(c.SP + 32);
        }
    }
}
