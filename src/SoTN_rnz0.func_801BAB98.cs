/*
 * Four routines run game logic on an emulated MIPS-style CPU: registers live in CpuContext, data
 * is read and written through PSMemory, and calls go either directly to other static routines or
 * through Dispatcher.Call with a target address. func_801BAB98 and func_801BABA8 do not build
 * their own stack frame. Both end by restoring S0–S7 and RA from slots 0x48–0x68 of a 0x70-byte
 * frame that must already be on the stack. ent20Helper1 and ent20Helper2 each push a small frame
 * of their own and step a one-byte state value (0, 1, 2) kept in a record.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        /// <summary>
        /// Passes the record in S5 as the first argument to the routine at 0x801B001C, then unwinds
        /// the shared 0x70-byte frame and returns to the RA saved there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BAB98(CpuContext c, IMemory m)
        {
            PSMemory _mem = (PSMemory)m;
            c.A0 = c.S5;
            // RA holds the address the call returns to, so callees that save or compare RA see the
            // expected value.
            c.RA = 0x801BABA0;
            Dispatcher.Call(c, m, 0x801B001C);
            // The restore order and offsets must match the frame layout. If the frame was not
            // pushed, SP ends 0x70 too high and every saved register comes back wrong.
            c.RA = _mem.ReadU32(c.SP + 0x68);
            c.S7 = _mem.ReadU32(c.SP + 0x64);
            c.S6 = _mem.ReadU32(c.SP + 0x60);
            c.S5 = _mem.ReadU32(c.SP + 0x5C);
            c.S4 = _mem.ReadU32(c.SP + 0x58);
            c.S3 = _mem.ReadU32(c.SP + 0x54);
            c.S2 = _mem.ReadU32(c.SP + 0x50);
            c.S1 = _mem.ReadU32(c.SP + 0x4C);
            c.S0 = _mem.ReadU32(c.SP + 0x48);
            c.SP = c.SP + 0x70;
        }

        /// <summary>
        /// Updates fields of the record at S5, may call ent21Helper, and may run a spawning loop.
        /// It then unwinds the same 0x70-byte frame as func_801BAB98.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BABA8(CpuContext c, IMemory m)
        {
            PSMemory _mem = (PSMemory)m;
            // A zero pointer at 0x7C only clears the halfword at 0x3C. A nonzero one supplies a
            // second record whose signed field 0xA is compared with this record's field 0x6.
            c.A0 = _mem.ReadU32(c.S5 + 0x7C);
            // branch
            if (c.A0 == 0)
            {
                c.V0 = 0xC;
                _mem.WriteU16(c.S5 + 0x3C, (ushort)0);
            }
            else
            {
                c.V0 = 0xC;
                c.V1 = (uint)(short)_mem.ReadU16(c.S5 + 0x6);
                _mem.WriteU8(c.S5 + 0x46, (byte)c.V0);
                c.V0 = (uint)(short)_mem.ReadU16(c.A0 + 0xA);
                // The difference is divided by 4 rounding toward zero: adding 3 before the
                // arithmetic shift makes -5 give -1 rather than -2. For example, 100 − 60 = 40
                // gives 10.
                c.V0 = c.V1 - c.V0;
                // branch
                if ((int)c.V0 < 0)
                    c.V0 = c.V0 + 3;
                c.V0 = (uint)((int)c.V0 >> 2);
                _mem.WriteU8(c.S5 + 0x47, (byte)c.V0);
                // The quotient is stored as a byte and read back unsigned before negation. A
                // quotient of 10 puts 0xFFF6 at 0x12, while a quotient of −1 reads back as 255 and
                // puts 0xFF01 there.
                c.V0 = _mem.ReadU8(c.S5 + 0x47);
                c.V0 = 0 - c.V0;
                _mem.WriteU16(c.S5 + 0x12, (ushort)c.V0);
            }
            c.V0 = _mem.ReadU16(c.S5 + 0x2C);
            // An unsigned value below 3 at 0x2C overrides the result above: 0x12 becomes 0 and
            // both 0x46 and 0x47 become 0xC.
            c.V0 = c.V0 < 3 ? 1U : 0U;
            // branch
            if (c.V0 == 0)
            {
                c.V0 = 0xC;
            }
            else
            {
                c.V0 = 0xC;
                _mem.WriteU16(c.S5 + 0x12, (ushort)0);
                _mem.WriteU8(c.S5 + 0x46, (byte)c.V0);
                _mem.WriteU8(c.S5 + 0x47, (byte)c.V0);
            }
            // The word at 0xA4 is passed to ent21Helper in A0 only when it is nonzero.
            c.A0 = _mem.ReadU32(c.S5 + 0xA4);
            // branch
            if (c.A0 != 0)
            {
                c.RA = 0x801BAC30;
                ent21Helper(c, m);
            }
            // A nonzero byte at 0xA0 enables the loop. It walks S1 from the signed value at 0x9C
            // up to, but not including, the signed value at 0x9E, in steps of 8.
            c.V0 = _mem.ReadU8(c.S5 + 0xA0);
            // branch
            if (c.V0 != 0)
            {
                c.V0 = (uint)(short)_mem.ReadU16(c.S5 + 0x9C);
                c.V1 = (uint)(short)_mem.ReadU16(c.S5 + 0x9E);
                c.S1 = c.V0;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                // branch
                if (c.V0 != 0)
                {
                    // S2 works out to 0x8007D858, and the end of the range passed with it is
                    // 0x8007EFD8.
                    c.S2 = 0x80080000;
                    c.S2 = c.S2 - 0x27A8;
                    do
                    {
                        // Interrupts are polled on every pass of the loop.
                        Interrupts.Poll(c, m);
                        c.RA = 0x801BAC68;
                        Random_rnz0(c, m);
                        // Work happens on a pass only when the two low bits of the random value
                        // are zero. Every other pass just advances S1.
                        c.V0 = c.V0 & 0x3;
                        // branch
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S1 + 0x8;
                        }
                        else
                        {
                            c.V0 = c.S1 + 0x8;
                            c.A0 = c.S2;
                            c.A1 = c.S2 + 0x1780;
                            c.RA = 0x801BAC80;
                            // A nonzero result is kept in S0 and treated as a record address. A
                            // zero result skips all the writes below.
                            Dispatcher.Call(c, m, 0x801B088C);
                            c.S0 = c.V0;
                            // branch
                            if (c.S0 == 0)
                            {
                                c.A0 = 2;
                            }
                            else
                            {
                                c.A0 = 2;
                                c.A1 = c.S5;
                                c.A2 = c.S0;
                                c.RA = 0x801BAC98;
                                // Passes 2, this record and the returned record as the three
                                // arguments.
                                CreateEntityFromEntity_rnz0(c, m);
                                c.V0 = _mem.ReadU16(c.S0 + 0x2);
                                // Adds the current S1 to halfword 0x2 of the returned record. Each
                                // spawn is therefore offset by its step in the range.
                                c.V0 = c.S1 + c.V0;
                                _mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                                c.RA = 0x801BACAC;
                                Random_rnz0(c, m);
                                c.V1 = 0x5F00;
                                c.V0 = c.V0 & 0x3;
                                c.A0 = _mem.ReadU16(c.S0 + 0x6);
                                c.V0 = c.V0 << 1;
                                _mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                                c.A0 = c.A0 + 0x6;
                                // Halfword 0x6 grows by 6 plus twice a random 0–3, so by 6, 8, 10
                                // or 12.
                                c.A0 = c.A0 + c.V0;
                                _mem.WriteU16(c.S0 + 0x6, (ushort)c.A0);
                            }
                            c.V0 = c.S1 + 0x8;
                        }
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)(short)_mem.ReadU16(c.S5 + 0x9E);
                        // S1 is sign-extended from 16 bits before the comparison. With 0x9C = 0
                        // and 0x9E = 24, the passes run at 0, 8 and 16.
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                    } while (c.V0 != 0);
                }
            }
            c.RA = _mem.ReadU32(c.SP + 0x68);
            c.S7 = _mem.ReadU32(c.SP + 0x64);
            c.S6 = _mem.ReadU32(c.SP + 0x60);
            c.S5 = _mem.ReadU32(c.SP + 0x5C);
            c.S4 = _mem.ReadU32(c.SP + 0x58);
            c.S3 = _mem.ReadU32(c.SP + 0x54);
            c.S2 = _mem.ReadU32(c.SP + 0x50);
            c.S1 = _mem.ReadU32(c.SP + 0x4C);
            c.S0 = _mem.ReadU32(c.SP + 0x48);
            c.SP = c.SP + 0x70;
        }

        /// <summary>
        /// A0 points to a word holding the address of a record, P. The byte at P+0x24 selects a
        /// step. The halfword at A0+0x32 is also written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ent20Helper1(CpuContext c, IMemory m)
        {
            PSMemory _mem = (PSMemory)m;
            // Pushes a 0x18-byte frame and saves S0 and RA, so the caller's S0 survives the calls
            // made here.
            c.SP = c.SP - 0x18;
            _mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = _mem.ReadU32(c.S0);
            c.V1 = _mem.ReadU8(c.V0 + 0x24);
            c.V0 = 1;
            // branch
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                _mem.WriteU16(c.S0 + 0x32, (ushort)0);
                c.RA = 0x801BADE4;
                Random_rnz0(c, m);
                c.V0 = c.V0 & 0x7;
                c.V0 = c.V0 << 13;
                c.V1 = 0x7000;
                c.A0 = _mem.ReadU32(c.S0);
                c.V1 = c.V1 - c.V0;
                // 0x7000 minus (random & 7) shifted left 13 gives one of 0x7000, 0x5000, … −0x7000
                // in steps of 0x2000. It is written to P+0xC.
                _mem.WriteU32(c.A0 + 0xC, c.V1);
                c.V1 = _mem.ReadU32(c.S0);
                c.V0 = 0xFFFC0000;
                // P+0x10 starts at −0x40000. In state 2 it rises by 0x2000 per call while
                // negative, reaching 0 after 32 calls.
                _mem.WriteU32(c.V1 + 0x10, c.V0);
                c.V1 = _mem.ReadU32(c.S0);
                c.V0 = _mem.ReadU8(c.V1 + 0x24);
                // Moves state 1 to state 2.
                c.V0 = c.V0 + 1;
                _mem.WriteU8(c.V1 + 0x24, (byte)c.V0);
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                // branch
                if (c.V0 != 0)
                {
                    c.V0 = 8;
                    // branch
                    if (c.V1 == 0)
                    {
                        c.V1 = _mem.ReadU32(c.S0);
                        // The 8 goes to A0+0x32, but the bit cleared below is in P+0x32.
                        _mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.V0 = _mem.ReadU16(c.V1 + 0x2C);
                        // P+0x2C is a countdown. When its signed value reaches 0, the function
                        // pointer read from 0x8003C7DC is called with 0x644, and the state becomes
                        // 1.
                        c.V0 = c.V0 - 1;
                        _mem.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
                        c.V0 = _mem.ReadU32(c.S0);
                        c.V0 = (uint)(short)_mem.ReadU16(c.V0 + 0x2C);
                        // branch
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x80040000;
                            c.V0 = _mem.ReadU32(c.V0 - 0x3824);
                            c.A0 = 0x644;
                            c.RA = 0x801BADB4;
                            Dispatcher.Call(c, m, c.V0);
                            c.V1 = _mem.ReadU32(c.S0);
                            c.V0 = 1;
                            _mem.WriteU8(c.V1 + 0x24, (byte)c.V0);
                        }
                        c.V1 = _mem.ReadU32(c.S0);
                        c.V0 = _mem.ReadU16(c.V1 + 0x32);
                        // Clears bit 1 of P+0x32 on every state-0 call.
                        c.V0 = c.V0 & 0xFFFD;
                        _mem.WriteU16(c.V1 + 0x32, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 2;
                    // branch
                    if (c.V1 == c.V0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801BAE2C;
                        // State 2 calls 0x801C36C0 with the same pointer that this routine
                        // received.
                        Dispatcher.Call(c, m, 0x801C36C0);
                        c.V1 = _mem.ReadU32(c.S0);
                        // Adds 0x2000 per call while P+0x10 is negative, and 0x1000 once it is
                        // zero or positive.
                        c.V0 = _mem.ReadU32(c.V1 + 0x10);
                        // branch
                        if ((int)c.V0 < 0)
                            c.V0 = c.V0 + 0x2000;
                        else
                            c.V0 = c.V0 + 0x1000;
                        _mem.WriteU32(c.V1 + 0x10, c.V0);
                        c.V1 = _mem.ReadU32(c.S0);
                        c.V0 = _mem.ReadU32(c.V1 + 0xC);
                        // branch
                        if ((int)c.V0 > 0)
                        {
                            c.V0 = _mem.ReadU16(c.V1 + 0x1A);
                            c.V0 = c.V0 + 0x80;
                        }
                        else
                        {
                            c.V0 = _mem.ReadU16(c.V1 + 0x1A);
                            c.V0 = c.V0 - 0x80;
                        }
                        _mem.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                    }
                }
            }
            // Pops the 0x18-byte frame pushed on entry.
            c.RA = _mem.ReadU32(c.SP + 0x14);
            c.S0 = _mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Runs the same three-state pattern as ent20Helper1 on the record in A0 itself. The state
        /// byte is at 0x29 and the countdown byte at 0x28. State 2 moves two 16.16 fixed-point
        /// coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ent20Helper2(CpuContext c, IMemory m)
        {
            PSMemory _mem = (PSMemory)m;
            // The 0x20-byte frame also provides two scratch words, at SP+0x10 and SP+0x14, for the
            // coordinate sums.
            c.SP = c.SP - 0x20;
            _mem.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32(c.SP + 0x1C, c.RA);
            c.V1 = _mem.ReadU8(c.S0 + 0x29);
            c.V0 = 1;
            // branch
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                _mem.WriteU16(c.S0 + 0x32, (ushort)0);
                c.RA = 0x801BAF1C;
                Random_rnz0(c, m);
                c.V0 = c.V0 << 8;
                c.V1 = 0x8000;
                // The random value is not masked, so the range of 0x20 follows from what
                // Random_rnz0 returns. For example, 0x10 gives 0x7000.
                c.V1 = c.V1 - c.V0;
                c.V0 = _mem.ReadU8(c.S0 + 0x29);
                _mem.WriteU32(c.S0 + 0x20, c.V1);
                c.V1 = 0xFFFC0000;
                _mem.WriteU32(c.S0 + 0x2C, c.V1);
                c.V0 = c.V0 + 1;
                // Moves state 1 to state 2.
                _mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                // branch
                if (c.V0 != 0)
                {
                    // branch
                    if (c.V1 == 0)
                    {
                        c.V0 = _mem.ReadU8(c.S0 + 0x28);
                        c.V0 = c.V0 + 0xFF;
                        // Adding 0xFF decrements the byte modulo 256. A count of 1 becomes 0 and
                        // moves the state to 1, while a count of 0 wraps to 255.
                        _mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                        c.V1 = _mem.ReadU8(c.S0 + 0x28);
                        c.V0 = 8;
                        // branch
                        if (c.V1 != 0)
                        {
                            _mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        else
                        {
                            // Both branches set 0x32 to 8. Only reaching zero changes the state.
                            _mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.V0 = 1;
                            _mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    // branch
                    if (c.V1 == c.V0)
                    {
                        c.V0 = _mem.ReadU32(c.S0 + 0x2C);
                        // branch
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = (uint)(short)_mem.ReadU16(c.S0 + 0x8);
                            c.V1 = _mem.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 << 16;
                            // Signed halfword 0x8 forms the integer part and halfword 0x14 the
                            // fraction. For example, 10 and 0x8000 combine to 0x000A8000.
                            c.V0 = c.V0 + c.V1;
                            _mem.WriteU32(c.SP + 0x10, c.V0);
                            c.V0 = _mem.ReadU32(c.S0 + 0x2C);
                            // The word at 0x2C starts at −0x40000. It gains 0x2000 per call while
                            // negative, then 0x400 per call.
                            c.V0 = c.V0 + 0x2000;
                        }
                        else
                        {
                            c.V0 = (uint)(short)_mem.ReadU16(c.S0 + 0x8);
                            c.V1 = _mem.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 << 16;
                            c.V0 = c.V0 + c.V1;
                            _mem.WriteU32(c.SP + 0x10, c.V0);
                            c.V0 = _mem.ReadU32(c.S0 + 0x2C);
                            c.V0 = c.V0 + 0x400;
                        }
                        _mem.WriteU32(c.S0 + 0x2C, c.V0);
                        c.V1 = _mem.ReadU32(c.S0 + 0x20);
                        c.V0 = _mem.ReadU32(c.SP + 0x10);
                        // Adds the word at 0x20. Continuing the example, 0x000A8000 + 0x7000 =
                        // 0x000AF000.
                        c.V0 = c.V0 + c.V1;
                        _mem.WriteU32(c.SP + 0x10, c.V0);
                        c.V0 = (uint)(short)_mem.ReadU16(c.S0 + 0xA);
                        c.V1 = _mem.ReadU16(c.S0 + 0x16);
                        c.A0 = _mem.ReadU16(c.SP + 0x10);
                        c.V0 = c.V0 << 16;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = _mem.ReadU16(c.SP + 0x12);
                        _mem.WriteU32(c.SP + 0x14, c.V0);
                        c.A1 = _mem.ReadU32(c.S0 + 0x2C);
                        // On this little-endian memory, SP+0x10 holds the low half and SP+0x12 the
                        // high half. They go back to 0x14 and 0x8 respectively.
                        _mem.WriteU16(c.S0 + 0x14, (ushort)c.A0);
                        // The second coordinate, built from 0xA and 0x16, gains the already
                        // updated 0x2C. It is then split back into those fields the same way.
                        c.V0 = c.V0 + c.A1;
                        _mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                        _mem.WriteU32(c.SP + 0x14, c.V0);
                        c.V0 = _mem.ReadU16(c.SP + 0x16);
                        c.V1 = _mem.ReadU16(c.SP + 0x14);
                        _mem.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                        _mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                    }
                }
            }
            // Pops the 0x20-byte frame and restores S0 and RA.
            c.RA = _mem.ReadU32(c.SP + 0x1C);
            c.S0 = _mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x20;
        }
    }
}
