/*
 * Entity routines that run on an emulated register set: arguments arrive in A0–A3, V0 carries
 * results, and methods that call others save RA and the S registers they use below SP and restore
 * them on exit. The byte at 0x80040000 - 0x414d is shared state: func_us_801C5628 sets it to 1,
 * func_us_801C5268 sets it to 2 or increments it, and several init paths branch on it. Each
 * entity's halfword +0x2c is a state counter whose zero value leads to InitializeEntity_no4.
 * func_us_801C5134 spawns a burst of child entities and is called from func_us_801C5268 and
 * func_us_801C58A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    public static partial class SoTN_no4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C5134(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Reserves a 0x28-byte frame. RA and S0–S3 go in its top five words and are read back
            // from the same slots at the end, because both loops keep values in all four S
            // registers across calls.
            c.SP -= 0x28;
            c.A0 = 0x7bd;
            p.WriteU32(c.SP + 0x20, c.RA);
            p.WriteU32(c.SP + 0x1c, c.S3);
            p.WriteU32(c.SP + 0x18, c.S2);
            p.WriteU32(c.SP + 0x14, c.S1);
            p.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x801c5154;
            // Passes 0x7bd in A0 to PlaySfxPositional_no4 before any child is spawned.
            PlaySfxPositional_no4(c, m);

            // S1 counts 1..3 and doubles as each child's parameter. S3 is the fixed start address
            // handed to the allocator. S2 walks a halfword table that starts at 0x801815be, one
            // entry per child.
            c.S1 = 1;
            c.S3 = 0x80080000 - 0x27a8;
            c.S2 = 0x80180000 + 0x15be;
            // Creates up to three children of kind 0x5c. An allocation that returns zero ends only
            // this loop; the second loop still runs.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S3;
                c.A1 = c.S3 + 0x1780;
                c.RA = 0x801c5174;
                // The routine at 0x801ce278 receives S3 and S3 + 0x1780 and returns in V0 an
                // address that is used as the new entity, or zero when it has none.
                Dispatcher.Call(c, m, 0x801ce278);

                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x5c;
                    break;
                }
                c.A0 = 0x5c;
                c.A1 = c.S0;
                c.RA = 0x801c5188;
                // CreateEntityFromCurrentEntity_no4 fills the entity at A1 as kind A0, so the
                // adjustments below are made after it has filled the entity.
                CreateEntityFromCurrentEntity_no4(c, m);

                // Adds the S2 table entry to halfword +2 and the entry at 0x801815cc + 2*S1 to
                // halfword +6, then stores S1 in +0x30. For S1 = 1 that reads 0x801815be and
                // 0x801815ce; for S1 = 3 it reads 0x801815c2 and 0x801815d2.
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V1 = p.ReadU16(c.S2);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = c.S1 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = p.ReadU16(c.At + 0x15cc);
                c.V0 = p.ReadU16(c.S0 + 6);
                p.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 6, (ushort)c.V0);
                // S1 was incremented before this test, so S1 < 4 lets the passes for 1, 2 and 3
                // run. S2 advances on the exit path as well as on the continuing path.
                c.V0 = (uint)((int)c.S1 < 0x4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S2 = c.S2 + 2;
                    break;
                }
                c.S2 = c.S2 + 2;

            }
            // S2 now starts at -72 (0xffffffb8) and grows by 16 per pass. This gives base offsets
            // -72, -56, ... up to +72 across the ten children of kind 2, each with 0x11 in +0x30.
            c.S2 = 0xffffffb8;
            c.S1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S3;
                c.A1 = c.S3 + 0x1780;
                c.RA = 0x801c51e0;
                Dispatcher.Call(c, m, 0x801ce278);

                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2;
                    break;
                }
                c.A0 = 2;
                c.A1 = c.S0;
                c.RA = 0x801c51f4;
                CreateEntityFromCurrentEntity_no4(c, m);

                c.V0 = 0x11;
                p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                c.RA = 0x801c5200;
                // rand's result is masked to 0..7 and doubled, so halfword +2 moves by S2 - 7 +
                // {0,2,...,14}. On the first pass, with rand returning 5, that is -72 - 7 + 10 =
                // -69.
                SoTN_main.rand(c, m);

                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.V0 = c.S2 + c.V0;
                c.V1 = p.ReadU16(c.S0 + 2);
                c.S2 = c.S2 + 0x10;
                c.V1 = c.V1 - 7;
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                c.RA = 0x801c5224;
                // The second rand value is masked to 0..7 and multiplied by 4, so halfword +6
                // moves by -7 + {0,4,...,28}, a range of -7 to +21.
                SoTN_main.rand(c, m);

                // S1 counts completed children and the loop stops after ten. The +6 store is made
                // on both paths, so the tenth child is finished before the break.
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 & 7;
                c.V1 = p.ReadU16(c.S0 + 6);
                c.V0 = c.V0 << 2;
                c.V1 = c.V1 - 7;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.S1 < 0xa ? 1 : 0);
                if (c.V0 == 0)
                {
                    p.WriteU16(c.S0 + 6, (ushort)c.V1);
                    break;
                }
                p.WriteU16(c.S0 + 6, (ushort)c.V1);

            }
            // Restores the registers saved at entry from offsets 32 down to 16 and pops the
            // 0x28-byte frame.
            c.RA = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C5268(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Keeps the entity pointer from A0 in S0 for the whole call; S0 and RA are saved in a
            // 0x18-byte frame.
            c.SP -= 0x18;
            p.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 0x14, c.RA);
            // State 0 calls InitializeEntity_no4 with A0 = 0x80180bbc, writes 0x8000 to +0x54 and
            // sets +2 to 0x380 minus the halfword at 0x8007308e. For example, if that halfword
            // holds 0x100, +2 becomes 0x280.
            c.V0 = p.ReadU16(c.S0 + 0x2c);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000 + 0xbbc;
                c.RA = 0x801c5298;
                InitializeEntity_no4(c, m);

                c.V0 = 0xffff8000;
                p.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V1 = 0x80070000;
                c.V1 = p.ReadU16(c.V1 + 0x308e);
                c.V0 = 0x380;
                c.V0 = c.V0 - c.V1;
                p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU8(c.V0 - 0x414d);
                // If the shared byte is already 2 or more at initialization, the bridge tiles are
                // removed and the entity is destroyed at once. The method then returns through its
                // own epilogue, so the rest of the update never runs.
                c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.RA = 0x801c52d4;
                    RemoveBridgeTiles(c, m);

                    c.A0 = c.S0;
                    c.RA = 0x801c52dc;
                    DestroyEntity_no4(c, m);

                    c.RA = p.ReadU32(c.SP + 0x14);
                    c.S0 = p.ReadU32(c.SP + 0x10);
                    c.SP = c.SP + 0x18;
                    return;
                }
            }
            // While the shared byte is 1, the entity watches another entity. With +0x2e clear it
            // waits to latch a pointer; with +0x2e set it checks the latched one.
            c.A1 = 0x80040000;
            c.A1 = c.A1 - 0x414d;
            c.V1 = p.ReadU8(c.A1);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                // The latched entity at +0x7c must have halfword +0x26 equal to 0x58. Any other
                // value clears +0x2e, so a new pointer is latched on a later call.
                c.V0 = p.ReadU16(c.S0 + 0x2e);
                if (c.V0 != 0)
                {
                    c.V0 = 0x58;
                    c.A0 = p.ReadU32(c.S0 + 0x7c);
                    c.V1 = p.ReadU16(c.A0 + 0x26);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x4;
                        c.V1 = p.ReadU16(c.A0 + 0x2c);
                        // The watched entity's halfwords are tested only when its +0x2c equals 4.
                        // Signed +6 plus signed 0x80073092 must exceed 0x80, and +2 plus
                        // 0x8007308e must lie in 0x329..0x3d7.
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (uint)(short)p.ReadU16(c.A0 + 0x6);
                            c.V1 = 0x80070000;
                            c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x3092);
                            c.V0 = c.V0 + c.V1;
                            c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = p.ReadU16(c.A0 + 0x2);
                                c.V1 = 0x80070000;
                                c.V1 = p.ReadU16(c.V1 + 0x308e);
                                c.V0 = c.V0 + c.V1;
                                // Subtracting 0x329 and masking to 16 bits turns the two-sided
                                // range into one unsigned test. A sum of 0x328 wraps to 0xffff and
                                // fails, 0x3d7 gives 0xae and passes, and 0x3d8 gives 0xaf and
                                // fails.
                                c.V0 = c.V0 - 0x329;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = (uint)(c.V0 < 0xaf ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = 0x2;
                                }
                                else
                                {
                                    c.V0 = 0x2;
                                    // Setting the shared byte to 2 makes the trigger below fire in
                                    // this same call.
                                    p.WriteU8(c.A1, (byte)c.V0);
                                }
                            }
                        }
                    }
                    else
                    {
                        c.V0 = 0x4;
                        p.WriteU16(c.S0 + 0x2e, (ushort)0);
                    }
                }
                else
                {
                    // With nothing latched, a pointer is taken from the word at 0x800774f8 only
                    // when the halfword at 0x8007749e is 0x56 and the pointer is nonzero.
                    // Incrementing +0x2e from 0 then sends later calls to the branch above.
                    c.V0 = 0x58;
                    c.V1 = 0x80070000;
                    c.V1 = p.ReadU16(c.V1 + 0x749e);
                    c.V0 = 0x56;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x80070000;
                        c.A0 = p.ReadU32(c.A0 + 0x74f8);
                        if (c.A0 != 0)
                        {
                            c.V0 = p.ReadU16(c.S0 + 0x2e);
                            p.WriteU32(c.S0 + 0x7c, c.A0);
                            c.V0 = c.V0 + 1;
                            p.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
                        }
                    }
                }
            }
            // S0 now holds the shared byte's address instead of the entity. When that byte is 2,
            // V0 keeps the 2 loaded just before, and the trigger runs; otherwise bit 0x10 of the
            // halfword at 0x8009749c decides.
            c.S0 = 0x80040000;
            c.S0 = c.S0 - 0x414d;
            c.V1 = p.ReadU8(c.S0);
            c.V0 = 0x2;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x80090000;
                c.V0 = p.ReadU16(c.V0 + 0x749c);
                c.V0 = c.V0 & 0x10;
            }
            if (c.V0 != 0)
            {
                // The trigger passes 0x7bd to PlaySfxPositional_no4 and increments the shared
                // byte, so 2 becomes 3 and the byte test above no longer holds. It then removes
                // the bridge tiles and spawns the burst in func_us_801C5134.
                c.A0 = 0x7bd;
                c.RA = 0x801c53fc;
                PlaySfxPositional_no4(c, m);

                c.V0 = p.ReadU8(c.S0);
                c.V0 = c.V0 + 1;
                p.WriteU8(c.S0, (byte)c.V0);
                c.RA = 0x801c5410;
                RemoveBridgeTiles(c, m);

                c.RA = 0x801c5418;
                func_us_801C5134(c, m);
            }
            c.RA = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C542C(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Saves S0 (the entity) and S1 in a 0x20-byte frame. S1 holds the parameter from
            // +0x30, read before initialization, which indexes three halfword tables and one word
            // table.
            c.SP -= 0x20;
            p.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 0x18, c.RA);
            p.WriteU32(c.SP + 0x14, c.S1);
            c.V0 = p.ReadU16(c.S0 + 0x2c);
            c.S1 = p.ReadU16(c.S0 + 0x30);
            if (c.V0 == 0)
            {
                // State 0 copies per-parameter values. +0x56 comes from 0x801815dc and +0x14 from
                // 0x801815ec (index*2), and the word at +0xc from 0x8018160c (index*4). For
                // parameter 3 these addresses are 0x801815e2, 0x801815f2 and 0x80181618. +0x19
                // becomes 4 and +0x1e starts at 0.
                c.A0 = 0x80180000 + 0xbe0;
                c.RA = 0x801c5460;
                InitializeEntity_no4(c, m);

                c.V0 = 0xffff8001;
                c.V1 = c.S1 & 0xffff;
                c.A0 = c.V1 << 1;
                p.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                c.V0 = p.ReadU16(c.At + 0x15dc);
                p.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                c.V0 = p.ReadU16(c.At + 0x15ec);
                c.V1 = c.V1 << 2;
                p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = p.ReadU32(c.At + 0x160c);
                c.V0 = 0x4;
                p.WriteU8(c.S0 + 0x19, (byte)c.V0);
                p.WriteU16(c.S0 + 0x1e, (ushort)0);
                p.WriteU32(c.S0 + 0xc, c.V1);
            }
            // The word at +0xc gains 0x4000 per call while the signed halfword at +0xe is below 8.
            // That halfword overlaps bytes 2–3 of the word, so growth stops once it reaches 8.
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0xe);
            c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU32(c.S0 + 0xc);
                c.V0 = c.V0 + 0x4000;
                p.WriteU32(c.S0 + 0xc, c.V0);
            }
            // MoveEntity_no4 runs on every call, after the +0xc update.
            c.RA = 0x801c54e0;
            MoveEntity_no4(c, m);

            // S1 survives the call as a saved register, so +0x1e advances on each call by the
            // parameter's entry at 0x801815fc. The halfword store wraps at 0x10000.
            c.V0 = c.S1 << 1;
            c.V1 = p.ReadU16(c.S0 + 0x1e);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 0x15fc);
            c.V1 = c.V1 + c.V0;
            p.WriteU16(c.S0 + 0x1e, (ushort)c.V1);
            c.RA = p.ReadU32(c.SP + 0x18);
            c.S1 = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C5518(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x18;
            p.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 0x14, c.RA);
            // State 0 calls InitializeEntity_no4 with 0x80180bbc and clears +0x54. The tests below
            // run on every call, including the first.
            c.V0 = p.ReadU16(c.S0 + 0x2c);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000 + 0xbbc;
                c.RA = 0x801c5548;
                InitializeEntity_no4(c, m);

                p.WriteU16(c.S0 + 0x54, (ushort)0);
            }
            // The parameter in +0x30 selects an 8-byte record at 0x8018162c, made of a 16-bit
            // origin and a signed 16-bit span, twice. Parameter 2 reads from 0x8018163c.
            c.V1 = 0x80180000 + 0x162c;
            c.V0 = p.ReadU16(c.S0 + 0x30);
            c.A0 = 0x80070000;
            c.A0 = p.ReadU16(c.A0 + 0x308e);
            c.V0 = c.V0 << 3;
            c.A2 = c.V0 + c.V1;
            c.A1 = p.ReadU16(c.A2);
            c.A2 = c.A2 + 0x2;
            c.V0 = 0x80070000;
            c.V0 = p.ReadU16(c.V0 + 0x33da);
            c.V1 = (uint)(short)p.ReadU16(c.A2);
            // The first test adds 0x800733da to 0x8007308e, subtracts the record's first halfword
            // and masks to 16 bits. It passes when the result is no greater than the span, so sums
            // below the origin wrap high and fail.
            c.V0 = c.V0 + c.A0;
            c.A0 = c.V0 - c.A1;
            c.V0 = c.A0 & 0xffff;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0)
            {
                c.A2 = c.A2 + 0x2;
            }
            else
            {
                c.A2 = c.A2 + 0x2;
                // The second test does the same with 0x800733de plus 0x80073092 against the third
                // and fourth halfwords. Both tests must pass before the word at 0x800733e4 is
                // used.
                c.V0 = 0x80070000;
                c.V0 = p.ReadU16(c.V0 + 0x33de);
                c.V1 = 0x80070000;
                c.V1 = p.ReadU16(c.V1 + 0x3092);
                c.A0 = p.ReadU16(c.A2);
                c.V0 = c.V0 + c.V1;
                c.A0 = c.V0 - c.A0;
                c.V0 = (uint)(short)p.ReadU16(c.A2 + 0x2);
                c.V1 = c.A0 & 0xffff;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = 0x80070000;
                    c.V1 = p.ReadU32(c.V1 + 0x33e4);
                    // A positive word sets the byte at 0x80073421 to 1; a zero word changes
                    // nothing.
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V1 << 3;
                        if ((int)c.V1 <= 0)
                        {
                            c.V0 = 0x1;
                        }
                        else
                        {
                            c.V0 = 0x1;
                            c.At = 0x80070000;
                            p.WriteU8(c.At + 0x3421, (byte)c.V0);
                        }
                    }
                    else
                    {
                        // A negative word is scaled by 7/8 on each call. It is multiplied by 7 as
                        // (v << 3) - v, and 7 is added before the arithmetic shift so the division
                        // rounds toward zero. For -10: -70, then -63 >> 3 = -8; -64 becomes -56.
                        c.V0 = c.V1 << 3;
                        c.V0 = c.V0 - c.V1;
                        c.At = 0x80070000;
                        p.WriteU32(c.At + 0x33e4, c.V0);
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 0x7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.At = 0x80070000;
                        p.WriteU32(c.At + 0x33e4, c.V0);
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C5628(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Uses a 0x30-byte frame that saves S0 (the entity), S1 and RA.
            c.SP -= 0x30;
            p.WriteU32(c.SP + 0x20, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 0x28, c.RA);
            p.WriteU32(c.SP + 0x24, c.S1);
            c.V0 = p.ReadU16(c.S0 + 0x2c);
            // State 0 sets +0x54 to 0x8001 and +0x56 to 0x28. It starts +2 at 0x2c when the shared
            // byte is nonzero, or at 0x34 when it is zero, which is eight units higher.
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000 + 0xbbc;
                c.RA = 0x801c565c;
                InitializeEntity_no4(c, m);

                c.V0 = 0xffff8001;
                p.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V0 = 0x28;
                p.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU8(c.V0 - 0x414d);
                if (c.V0 != 0)
                {
                    c.V0 = 0x2c;
                }
                else
                {
                    c.V0 = 0x2c;
                    c.V0 = 0x34;
                }
                p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            }
            // S1 points at 0x800733d8, so S1 + 2 addresses the halfword at 0x800733da that this
            // method lowers and later tests. S1 is preserved across the calls below.
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 0x33d8;
            c.A0 = c.S0;
            c.A1 = 0x8;
            c.A2 = 0x10;
            c.A3 = 0x5;
            c.RA = 0x801c56a4;
            // The routine at 0x801ceabc receives the entity and 8, 0x10 and 5; only bit 0 of its
            // result is used here.
            Dispatcher.Call(c, m, 0x801ceabc);

            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0)
            {
                // Lowering goes ahead only when bit 0 of the word at 0x80072f20 is set, bit 0x8000
                // of the halfword at 0x80097490 is set, and the halfword at 0x80073404 equals 1.
                c.V0 = 0x80070000;
                c.V0 = p.ReadU32(c.V0 + 0x2f20);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80090000;
                    c.V0 = p.ReadU16(c.V0 + 0x7490);
                    c.V0 = c.V0 & 0x8000;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 0x1;
                        c.V1 = 0x80070000;
                        c.V1 = p.ReadU16(c.V1 + 0x3404);
                        if (c.V1 == c.V0)
                        {
                            // Halfword +0x7c is a delay counter. When it is nonzero it is
                            // decremented; when it is zero, +2 is lowered by one if still above
                            // 0x2c and the counter is reloaded with 2. So +2 drops one unit per
                            // three qualifying calls, with the counter running 0, 2, 1, 0.
                            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x7c);
                            if (c.V0 == 0)
                            {
                                c.V1 = c.V0;
                                c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x2);
                                c.V1 = c.V0;
                                c.V0 = (uint)((int)c.V0 < 0x2d ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V0 = 0x2;
                                }
                                else
                                {
                                    c.V0 = 0x2;
                                    c.V0 = c.V1 - 0x1;
                                    p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                                    c.V0 = 0x80070000;
                                    c.V0 = p.ReadU16(c.V0 + 0x33da);
                                    // The halfword at 0x800733da falls by one in step with +2, so
                                    // starting from 0x34 it falls by eight in total.
                                    c.V0 = c.V0 - 0x1;
                                    c.At = 0x80070000;
                                    p.WriteU16(c.At + 0x33da, (ushort)c.V0);
                                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x2);
                                    c.V0 = 0x2c;
                                    // When +2 reaches exactly 0x2c, the shared byte is set to 1,
                                    // 0x676 is passed to PlaySfxPositional_no4, and the state
                                    // counter advances.
                                    if (c.V1 != c.V0)
                                    {
                                        c.V0 = 0x2;
                                    }
                                    else
                                    {
                                        c.V0 = 0x2;
                                        c.V0 = 0x1;
                                        c.At = 0x80040000;
                                        p.WriteU8(c.At - 0x414d, (byte)c.V0);
                                        c.A0 = 0x676;
                                        c.RA = 0x801c5768;
                                        PlaySfxPositional_no4(c, m);

                                        c.V0 = p.ReadU16(c.S0 + 0x2c);
                                        c.V0 = c.V0 + 0x1;
                                        p.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                                        c.V0 = 0x2;
                                    }
                                }
                            }
                            else
                            {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 0x1;
                            }
                            p.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
                        }
                    }
                }
            }
            c.V1 = p.ReadU16(c.S0 + 0x2c);
            c.V0 = 0x2;
            // In state 2, once the signed halfword at 0x800733da is above 0x80, the method calls a
            // function whose address is read from the word at 0x8003c858, passing 0x643, 0x7f and
            // 8. It then spawns a child of kind 0xe and advances the state. Below that value it
            // waits.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x2);
                c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x643;
                }
                else
                {
                    c.A0 = 0x643;
                    c.A1 = 0x7f;
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 0x37a8);
                    c.A2 = 0x8;
                    c.RA = 0x801c57bc;
                    Dispatcher.Call(c, m, c.V0);

                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27a8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801c57cc;
                    Dispatcher.Call(c, m, 0x801ce278);

                    c.S1 = c.V0;
                    if (c.S1 == 0)
                    {
                        c.A0 = 0xe;
                    }
                    else
                    {
                        c.A0 = 0xe;
                        c.A1 = c.S1;
                        c.RA = 0x801c57e0;
                        CreateEntityFromCurrentEntity_no4(c, m);

                        // The child gets fixed halfwords +2 = 0x80, +6 = 0xb0 and +0x30 = 0x100,
                        // and its +0x7c points at 0x80181644.
                        c.V0 = 0x80;
                        p.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                        c.V0 = 0xb0;
                        p.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        c.V0 = 0x80180000 + 0x1644;
                        p.WriteU32(c.S1 + 0x7c, c.V0);
                        c.V0 = 0x100;
                        p.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                    }
                    // The state counter advances even when allocation returned zero, so this
                    // method attempts the spawn once.
                    c.V0 = p.ReadU16(c.S0 + 0x2c);
                    c.V0 = c.V0 + 0x1;
                    p.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                }
            }
            c.RA = p.ReadU32(c.SP + 0x28);
            c.S1 = p.ReadU32(c.SP + 0x24);
            c.S0 = p.ReadU32(c.SP + 0x20);
            c.SP = c.SP + 0x30;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C582C(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Reads the shared byte before reserving the frame. When the byte is zero, the call
            // only saves and restores RA.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU8(c.V0 - 0x414d);
            c.SP -= 0x18;
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 0x10, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 0x10, c.RA);
                // Otherwise the entity in A0 gets +0x26 = 0x56 and +0x28 = 0x801dd688, and then
                // EntitySkeletonApe_no4 runs with the same A0.
                c.V0 = 0x56;
                p.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                c.V0 = 0x801e0000;
                c.V0 = c.V0 - 0x2978;
                p.WriteU32(c.A0 + 0x28, c.V0);
                c.RA = 0x801c5858;
                EntitySkeletonApe_no4(c, m);

            }
            c.RA = p.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C5868(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Takes the word at 0x80073084 as a base address and writes zero to the ten halfwords
            // from base + 0x146 through base + 0x158. It uses no frame and calls nothing.
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 + 0x3084);
            c.A0 = 0;
            c.V1 = c.V0 + 0x146;
            while (true)
            {
                Interrupts.Poll(c, m);
                p.WriteU16(c.V1, (ushort)0);
                c.V0 = c.A0 + 0x1;
                c.A0 = c.V0;
                // The counter is sign-extended from 16 bits before the < 10 test, so the loop
                // stops after the tenth store.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0xa ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 0x2;
            }
            c.V1 = c.V1 + 0x2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C58A0(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // S1 keeps the entity from A0 and S0 holds a spawned child. The state counter +0x2c
            // selects initialization (0), spawning (1) or waiting (2); higher values do nothing.
            c.SP -= 0x20;
            p.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 0x18, c.RA);
            p.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = p.ReadU16(c.S1 + 0x2c);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU8(c.V0 - 0x414d);
                // State 1 acts only while the shared byte is nonzero. It allocates starting at
                // 0x8007a958 rather than the address the other spawners use, creates a kind 0x56
                // child with parameter 2, lowers its +6 by 0x60 and raises its +2 by 0x60.
                if (c.V0 != 0)
                {
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x56a8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801c5948;
                    Dispatcher.Call(c, m, 0x801ce278);

                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x56;
                    }
                    else
                    {
                        c.A0 = 0x56;
                        c.A1 = c.S0;
                        c.RA = 0x801c595c;
                        CreateEntityFromCurrentEntity_no4(c, m);

                        c.V0 = 0x2;
                        p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x6);
                        c.V1 = p.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 - 0x60;
                        c.V1 = c.V1 + 0x60;
                        p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        // +0x7c stores the child's address plus 0x178, and state 2 reads halfword
                        // +0x2c relative to that address.
                        c.V0 = c.S0 + 0x178;
                        p.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                        p.WriteU32(c.S1 + 0x7c, c.V0);
                    }
                    // The state moves to 2 whether or not a child was created.
                    c.V0 = p.ReadU16(c.S1 + 0x2c);
                    c.V0 = c.V0 + 0x1;
                    p.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // State 0 calls InitializeEntity_no4 with 0x80180be0. If the shared byte is
                    // already nonzero, func_us_801C5868 clears its ten halfwords and the entity
                    // destroys itself.
                    if (c.V1 == 0)
                    {
                        c.A0 = 0x80180000 + 0xbe0;
                        c.RA = 0x801c5900;
                        InitializeEntity_no4(c, m);

                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU8(c.V0 - 0x414d);
                        if (c.V0 != 0)
                        {
                            c.RA = 0x801c591c;
                            Dispatcher.Call(c, m, 0x801c5868);

                            c.A0 = c.S1;
                            c.RA = 0x801c59c8;
                            DestroyEntity_no4(c, m);
                        }
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        // State 2 waits until the watched halfword equals 4. It then clears the
                        // halfwords through func_us_801C5868, spawns the burst in func_us_801C5134
                        // and destroys this entity. func_us_801C5134 saves and restores S1, so the
                        // entity pointer is still in S1 for DestroyEntity_no4.
                        c.V0 = p.ReadU32(c.S1 + 0x7c);
                        c.V1 = p.ReadU16(c.V0 + 0x2c);
                        c.V0 = 0x4;
                        if (c.V1 == c.V0)
                        {
                            c.RA = 0x801c59b8;
                            Dispatcher.Call(c, m, 0x801c5868);

                            c.RA = 0x801c59c0;
                            func_us_801C5134(c, m);

                            c.A0 = c.S1;
                            c.RA = 0x801c59c8;
                            DestroyEntity_no4(c, m);
                        }
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 0x18);
            c.S1 = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }
}
