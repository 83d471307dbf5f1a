/*
 * Runs one call of a staged routine for the object whose pointer is stored at 0x8003C3B8, with the
 * stage taken from that object's halfword at 0x2E. In stage 0 it calls the routine pointed to by
 * 0x8002C7B8 with arguments 4 and 2 to get an index. It then fills the record at 0x80086FEC plus
 * 52 times that index, plays sound 0x6C5 and advances; a result of -1 sets stage 4, which no
 * branch here handles. Stage 1 grows two halfwords of that record for ten calls and stage 2 does
 * nothing. Stage 3 lowers a byte each call and, once the counter at 0x8C passes 15, passes the
 * stored index to the routine pointed to by 0x8002C7B4 and clears flag 0x800000.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D1A9C_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 0x80040000u;
            // The offset wraps in 32-bit unsigned addition, so 0x80040000 + 0xFFFFC3B8 reads the
            // word at 0x8003C3B8; every later reload of this pointer uses the same address.
            c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
            // Builds a 0x18-byte frame and saves RA and S0, because the calls below overwrite RA
            // and S0 must survive them; the epilogue at the end restores both.
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x14, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);

            c.A1 = mem.ReadU16(c.V1 + 0x2E);
            c.V0 = 1;
            if (c.A1 == c.V0)
            {
                c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
                // S0 takes the record address that stage 0 stored at +0x7C, and the word at its
                // offset 0 points to a second structure that is changed here.
                c.S0 = mem.ReadU32(c.V1 + 0x7C);
                c.V1 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU16(c.V1 + 28);
                // Stage 0 zeroed +28 and +30, so after the ten calls of this stage +28 holds 10
                // and +30 holds 80.
                c.V0 = unchecked(c.V0 + 1);
                mem.WriteU16(c.V1 + 28, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU16(c.V1 + 30);
                c.A0 = c.S0;
                c.V0 = unchecked(c.V0 + 8);
                mem.WriteU16(c.V1 + 30, (ushort)(c.V0));
                // RA is loaded with the return address a jal at this point would leave, so the
                // callee sees the usual link value.
                c.RA = 0x801CAED8;
                UnkPrimHelper_are(c, m);
                c.A0 = 0x80040000u;
                c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                c.V0 = mem.ReadU8(c.A0 + 0x8C);
                c.V1 = unchecked(c.V0 + 1);
                // The counter is compared before the increment, so calls with counter 0 through 8
                // only store 1 through 9, and the call that finds 9 moves on. Starting from the 0
                // written in stage 0, stage 1 therefore lasts ten calls.
                c.V0 = c.V0 < 9u ? 1u : 0u;
                if (c.V0 != 0)
                {
                    mem.WriteU8(c.A0 + 0x8C, (byte)(c.V1));
                }
                else
                {
                    // The incremented value is written and then at once replaced by 0, so the next
                    // stage starts with the counter at zero.
                    mem.WriteU8(c.A0 + 0x8C, (byte)(c.V1));
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                    mem.WriteU8(c.V0 + 0x8C, (byte)(0));

                    c.V1 = 0x80040000u;
                    c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                    c.V0 = mem.ReadU16(c.V1 + 0x2E);
                    c.V0 = unchecked(c.V0 + 1);
                    mem.WriteU16(c.V1 + 46, (ushort)(c.V0));
                }
            }
            else
            {
                c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // Only stages 0 and 1 reach this test; A0 = 4 is the first argument of the
                    // indirect call below.
                    c.A0 = 4;
                    if (c.A1 == 0)
                    {
                        c.V0 = 0x80030000u;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B8);
                        c.A1 = 2;
                        c.RA = 0x801CAD24;
                        // Dispatcher.Call runs whatever routine address was loaded from
                        // 0x8002C7B8, and its result comes back in V0.
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        // The shift pair sign-extends the low halfword, so a result of 0x0000FFFF
                        // becomes 0xFFFFFFFF and matches the -1 test.
                        c.A2 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        if (c.A2 == c.V0)
                        {
                            c.V0 = c.A2 << 1;
                            c.V1 = 0x80040000u;
                            c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                            c.V0 = 4;
                            // Stage 4 is not handled by any branch of this method, so later calls
                            // leave the object alone while it is set.
                            mem.WriteU16(c.V1 + 46, (ushort)(c.V0));
                        }
                        else
                        {
                            // The shifts and adds compute 52 times the index: 2n + n = 3n, times 4
                            // = 12n, plus n = 13n, times 4 = 52n. For example, index 3 gives 156,
                            // so S0 = 0x80086FEC + 0x9C = 0x80087088.
                            c.V0 = c.A2 << 1;
                            c.V0 = unchecked(c.V0 + c.A2);
                            c.V0 = c.V0 << 2;
                            c.V0 = unchecked(c.V0 + c.A2);
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000u;
                            c.V1 = unchecked(c.V1 + 0x6FEC);
                            c.S0 = unchecked(c.V0 + c.V1);
                            c.A1 = 0x80040000u;
                            c.A1 = mem.ReadU32(c.A1 + 0xFFFFC3B8);
                            c.A0 = c.S0;
                            c.V0 = mem.ReadU32(c.A1 + 0x34);
                            c.V1 = 0x800000u;
                            // The index is kept at +0x64 so stage 3 can pass it back, and the
                            // record address at +0x7C is used by stages 1 and 3.
                            mem.WriteU32(c.A1 + 0x64, c.A2);
                            mem.WriteU32(c.A1 + 0x7C, c.S0);
                            // This sets bit 23 of the flag word at +0x34; stage 3 later clears the
                            // same bit with the mask 0xFF7FFFFF.
                            c.V0 = c.V0 | c.V1;
                            mem.WriteU32(c.A1 + 0x34, c.V0);
                            c.RA = 0x801CAD7C;
                            UnkPolyFunc2_are(c, m);
                            c.V0 = 26;
                            mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                            c.V0 = 20;
                            mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                            // The bytes just written are read back so that +36 gets 20 and +48
                            // gets 44, the same values as +12 and +24.
                            c.V1 = mem.ReadU8(c.S0 + 12);
                            c.V0 = 44;
                            mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                            c.A0 = mem.ReadU8(c.S0 + 24);
                            c.V0 = 192;
                            mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                            c.V0 = 255;
                            mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 36, (byte)(c.V1));
                            mem.WriteU8(c.S0 + 48, (byte)(c.A0));
                            c.V1 = 0x80040000u;
                            c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                            c.V0 = 0x161;
                            mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                            c.V1 = mem.ReadU16(c.V1 + 0x24);
                            c.V0 = 0x37;
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                            c.V0 = 8;
                            mem.WriteU8(c.S0 + 43, (byte)(c.V0));
                            c.A0 = 0x80040000u;
                            c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                            // +38 gets the object's halfword at +0x24 plus 2.
                            c.V1 = unchecked(c.V1 + 2);
                            mem.WriteU16(c.S0 + 38, (ushort)(c.V1));
                            c.V0 = mem.ReadU16(c.A0 + 0x14);
                            // The object's halfword at +0x14 picks the side. With +2 equal to 100,
                            // a nonzero value stores 122 at +0x14 of the linked structure, and
                            // zero stores 78.
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.A0 + 2);
                                c.V1 = mem.ReadU32(c.S0 + 0);
                                c.V0 = unchecked(c.V0 + 22);
                            }
                            else
                            {
                                c.V0 = mem.ReadU16(c.A0 + 2);
                                c.V1 = mem.ReadU32(c.S0 + 0);
                                c.V0 = unchecked(c.V0 - 22);
                            }
                            mem.WriteU16(c.V1 + 0x14, (ushort)(c.V0));
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                            c.V0 = mem.ReadU16(c.V0 + 6);
                            c.V1 = mem.ReadU32(c.S0 + 0);
                            c.V0 = unchecked(c.V0 - 4);
                            mem.WriteU16(c.V1 + 10, (ushort)(c.V0));
                            c.V0 = mem.ReadU32(c.S0 + 0);
                            // Zeroing +28 and +30 here gives stage 1 a known starting point for
                            // its increments.
                            mem.WriteU16(c.V0 + 28, (ushort)(0));
                            c.V0 = mem.ReadU32(c.S0 + 0);
                            mem.WriteU16(c.V0 + 30, (ushort)(0));
                            c.V1 = mem.ReadU32(c.S0 + 0);
                            c.V0 = 0x80;
                            mem.WriteU8(c.V1 + 42, (byte)(c.V0));

                            c.A0 = 0x6C5;
                            c.V1 = 0x80040000u;
                            c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                            c.V0 = 1;
                            mem.WriteU16(c.V1 + 60, (ushort)(c.V0));
                            // Clearing the counter at +0x8C before stage 1 is what makes that
                            // stage last exactly ten calls.
                            mem.WriteU8(c.V1 + 0x8C, (byte)(0));
                            c.RA = 0x801CAE94;
                            // A0 still holds 0x6C5, set above, as the sound argument.
                            PlaySfxPositional_are(c, m);

                            c.V1 = 0x80040000u;
                            c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                            c.V0 = mem.ReadU16(c.V1 + 0x2E);
                            c.V0 = unchecked(c.V0 + 1);
                            mem.WriteU16(c.V1 + 46, (ushort)(c.V0));
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.A1 == c.V0)
                    {
                        // Stage 2 only loads a constant, so the stage value stays 2 and this
                        // method returns without other changes.
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        if (c.A1 == c.V0)
                        {
                            c.S0 = mem.ReadU32(c.V1 + 0x7C);
                            c.V1 = mem.ReadU32(c.S0 + 0);
                            c.V0 = mem.ReadU8(c.V1 + 42);
                            c.A0 = c.S0;
                            // Adding 248 to a byte subtracts 8 modulo 256, so the 0x80 written in
                            // stage 0 falls to 120, then 112, on each call.
                            c.V0 = unchecked(c.V0 + 248);
                            mem.WriteU8(c.V1 + 42, (byte)(c.V0));
                            c.RA = 0x801CAF50;
                            UnkPrimHelper_are(c, m);
                            c.A0 = 0x80040000u;
                            c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                            c.V0 = mem.ReadU8(c.A0 + 0x8C);
                            c.V1 = unchecked(c.V0 + 1);
                            // As in stage 1, the old counter value is compared, so counter values
                            // 0 through 15 only increment.
                            c.V0 = c.V0 < 16u ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                mem.WriteU8(c.A0 + 0x8C, (byte)(c.V1));
                            }
                            else
                            {
                                // Unlike stage 1, this branch neither resets the counter nor
                                // changes the stage.
                                mem.WriteU8(c.A0 + 0x8C, (byte)(c.V1));
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                                // The index saved at +0x64 in stage 0 becomes A0 for the routine
                                // pointed to by 0x8002C7B4.
                                c.A0 = mem.ReadU32(c.V0 + 0x64);
                                c.V0 = 0x80030000u;
                                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B4);
                                c.RA = 0x801CAF98;
                                Dispatcher.Call(c, m, c.V0);
                                c.A0 = 0x80040000u;
                                c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                                c.V1 = 0xFF7F0000u;
                                c.V0 = mem.ReadU32(c.A0 + 0x34);
                                // The two halves form the mask 0xFF7FFFFF, which clears only bit
                                // 0x800000, the bit set in stage 0.
                                c.V1 = c.V1 | 0xFFFF;
                                c.V0 = c.V0 & c.V1;
                                mem.WriteU32(c.A0 + 0x34, (uint)(c.V0));
                            }
                        }
                    }
                }
            }

            // Restores RA and S0 and pops the frame, undoing the prologue on every path.
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
    }
}
