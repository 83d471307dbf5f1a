/*
 * Runs one update of a state-driven entity whose record address arrives in A0 and is kept in S3
 * for the whole call, so most field accesses are offsets from it. A first block checks a flag bit
 * at +52 and, for steps under 6, forces the record into step 6 and stores an index and address
 * obtained from a fixed code pointer. The halfword step at +44 then picks a handler through a jump
 * table. Handlers animate the record, test collisions, set the word at +8 with a sign chosen by
 * +20, spawn other records, play sounds, advance +44 or the sub-step at +46, or destroy the
 * record. All paths except an unmatched table entry end at L483, which restores the six words
 * saved on entry and releases the 96-byte frame.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
namespace Recompiled {
    public static partial class SoTN_nz1 {
        /// <summary>
        /// Inputs come through c (A0 holds the record address) and memory m, and results are left
        /// in memory at the record's offsets; S0 to S4, RA and SP come back unchanged on every path
        /// that reaches L483.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySwordLord_nz1(CpuContext c, IMemory m) {
            // m must be a PSMemory, since the cast throws InvalidCastException otherwise; m itself
            // is still what every callee receives.
            var p = (PSMemory)m;
        // Reserves 96 bytes below SP: SP+72 to SP+92 hold the saved words, SP+16 to SP+24 carry
        // call arguments beyond A0 to A3, and SP+32 receives a result in the JmpLbl_336 handler.
        c.SP = (uint)(c.SP - 96);
            p.WriteU32((uint)(c.SP + 84), c.S3);
            // S3 keeps the record address for the whole method because A0 is overwritten with the
            // first argument of nearly every call.
            c.S3 = c.A0;
            p.WriteU32((uint)(c.SP + 92), c.RA);
            p.WriteU32((uint)(c.SP + 88), c.S4);
            p.WriteU32((uint)(c.SP + 80), c.S2);
            p.WriteU32((uint)(c.SP + 76), c.S1);
            p.WriteU32((uint)(c.SP + 72), c.S0);
            // Bit 256 of the flag word at +52 starts the reset block; it acts only while the step
            // at +44 is below 6, so a record already at step 6 or later skips it.
            c.V0 = p.ReadU32((uint)(c.S3 + 52));
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != (uint)(int)0) {
                c.V0 = p.ReadU16((uint)(c.S3 + 44));
                // Unsigned 16-bit compare: steps 0 to 5 give 1 and take the reset, step 6 gives 0.
                c.V0 = (uint)((uint)(((ushort)c.V0)) < (uint)(((ushort)6))?1:0);
                if (c.V0 != (uint)(int)0) {
                    // 6 | 1919 equals 1919 because those bits are already set in 1919, so the
                    // sound argument is 1919.
                    c.A0 = (uint)(65535 & (UInt32)(int)(Int16)(short)(6 | 1919));
                    // Before each call RA is loaded with a fixed constant; the method's own RA is
                    // restored from the frame at L483, not from these values.
                    c.RA = (uint)(2149305560 + 8);
                    PlaySfxPositional_nz1(c, m);
                    c.A0 = 4;
                    // The halfword at +36 is read before the resets and written back one lower;
                    // from 0 the 16-bit store wraps it to 65535.
                    c.V1 = p.ReadU16((uint)(c.S3 + 36));
                    c.V0 = 6;
                    // Clears +60, +248, the pair +80 and +82 and the sub-step +46, forces step 6
                    // and zeroes byte +132, the value later fed to func_us_801CF57C_nz1.
                    p.WriteU16((uint)(c.S3 + 60), 0);
                    p.WriteU16((uint)(c.S3 + 248), 0);
                    p.WriteU16((uint)(c.S3 + 80), 0);
                    p.WriteU16((uint)(c.S3 + 82), 0);
                    p.WriteU16((uint)(c.S3 + 46), 0);
                    p.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                    p.WriteU8((uint)(c.S3 + 132), 0);
                    c.V1 = (uint)(c.V1 - 1);
                    p.WriteU16((uint)(c.S3 + 36), (ushort)c.V1);
                    // Fetches a code address from the word at 2147745792 - 14408 and runs it with
                    // A0 = 4 and A1 = 2; its V0 result is then used as a signed 16-bit index.
                    c.V0 = 2147745792;
                    c.V0 = (uint)(int)p.ReadU32((uint)(c.V0 + (Int32)(short)(-14408)));
                    c.A1 = 2;
                    c.RA = (uint)(2149305560 + 76);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Keeps the low 16 bits of the result and sign-extends them into A1; a result
                    // of 0x0000FFFF becomes -1 and takes the branch that leaves +136 at zero.
                    c.V0 = (uint)(((uint)(c.V0 & (UInt32)(int)(UInt16)(ushort)0xffffu)) << 16);
                    c.A1 = (uint)((Int32)c.V0 >> 16);
                    c.V0 = unchecked((uint)(int)-1);
                    // For -1 nothing is stored at +100, and the block ends by writing 0 to +136.
                    if (c.A1 == c.V0) {
                        c.V0 = (uint)((uint)c.A1 << 1);
                    }
                    else {
                        // Computes A1 times 52 with shifts and adds: 2A1, 3A1, 12A1, 13A1, then
                        // 52A1; for A1 = 3 this gives 156, added to the base 2148007936 + 28652 to
                        // address the 52-byte entry for that index.
                        c.V0 = (uint)((uint)c.A1 << 1);
                        c.V0 = (uint)(c.V0 + c.A1);
                        c.V0 = (uint)((uint)c.V0 << 2);
                        c.V0 = (uint)(c.V0 + c.A1);
                        c.V0 = (uint)((uint)c.V0 << 2);
                        c.V1 = 2148007936;
                        c.V1 = (uint)(c.V1 + 28652);
                        c.A0 = (uint)(c.V0 + c.V1);
                        c.V0 = p.ReadU32((uint)(c.S3 + 52));
                        c.V1 = 8388608;
                        // Stores the index at +100 and the entry address at +136; bit 8388608 is
                        // set in +52 on both branches that follow.
                        p.WriteU32((uint)(c.S3 + 100), c.A1);
                        p.WriteU32((uint)(c.S3 + 136), c.A0);
                        c.V0 = (uint)(c.V0 | c.V1);
                        // A zero address skips the list walk; the flag word is written either way.
                        if (c.A0 == (uint)(int)0) {
                            p.WriteU32((uint)(c.S3 + 52), c.V0);
                            goto L0 ;
                        }
                        p.WriteU32((uint)(c.S3 + 52), c.V0);
                        // Writes 8 to the halfword at +50 of the entry and of each node reached
                        // through the word at +0 of the previous one, stopping at the first zero
                        // link; the chain must end in zero for the loop to exit.
                        c.V0 = 8;
                        p.WriteU16((uint)(c.A0 + 50), (ushort)c.V0);
                        while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Follows the link word at +0; V0 still holds 8 from before the loop, so
                        // every node gets the same value.
                        c.A0 = (uint)(int)p.ReadU32((uint)(c.A0 + 0));
                        if (c.A0 == (uint)(int)0) {
                            goto L0 ;
                        }
                        p.WriteU16((uint)(c.A0 + 50), (ushort)c.V0);
                        }
                    }
                    // Reached only for the -1 result, so +136 stays zero and JmpLbl_296 skips its
                    // helper call for this record.
                    p.WriteU32((uint)(c.S3 + 136), 0);
                }
            }
            L0:;
            // Steps of 17 or more match no handler: the unsigned test sends them straight to L483
            // with no work done.
            c.V1 = p.ReadU16((uint)(c.S3 + 44));
            c.V0 = (uint)((uint)(((ushort)c.V1)) < (uint)(((ushort)17))?1:0);
            if (c.V0 == (uint)(int)0) {
                c.V0 = (uint)(c.V1 << 2);
            }
            else {
                c.V0 = (uint)(c.V1 << 2);
                // Reads the handler address for the step from the word table at 2149187584 + 23500
                // + step * 4; step 2 reads offset 23508.
                c.At = 2149187584;
                c.At = (uint)(c.At + c.V0);
                c.V0 = p.ReadU32((uint)(c.At + (Int32)(short)(23500)));
                // The address is matched against twelve known entries by a comparison tree; a
                // match jumps to the inline code with that address, and the L483 entry means the
                // step does nothing.
                uint switchResult_4 = (uint)(int)(c.V0);
                if (switchResult_4 <= 2149306652) {
                    if (switchResult_4 <= 2149305892) {
                        if (switchResult_4 == 2149305792) {
                            goto JmpLbl_6;
                        }
                        if (switchResult_4 == 2149305856) {
                            goto JmpLbl_17;
                        }
                        if (switchResult_4 == 2149305892) {
                            goto JmpLbl_29;
                        }
                    }
                    else {
                        if (switchResult_4 == 2149306012) {
                            goto JmpLbl_39;
                        }
                        if (switchResult_4 == 2149306268) {
                            goto JmpLbl_71;
                        }
                        if (switchResult_4 == 2149306652) {
                            goto JmpLbl_147;
                        }
                    }
                }
                else {
                    if (switchResult_4 <= 2149308036) {
                        if (switchResult_4 == 2149307168) {
                            goto JmpLbl_201;
                        }
                        if (switchResult_4 == 2149307936) {
                            goto JmpLbl_326;
                        }
                        if (switchResult_4 == 2149308036) {
                            goto JmpLbl_336;
                        }
                    }
                    else {
                        if (switchResult_4 == 2149308344) {
                            goto JmpLbl_406;
                        }
                        if (switchResult_4 == 2149308584) {
                            goto JmpLbl_468;
                        }
                        if (switchResult_4 == 2149308748) {
                            goto L483 ;
                        }
                    }
                }
                // An address matching none of the twelve is run through Dispatcher.Call and the
                // method returns at once without passing L483.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                JmpLbl_6:;
                // Calls InitializeEntity_nz1 with the fixed address 2149056512 + 3096; S0 is set
                // first to the address 188 bytes past this record, the slot used below.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 3096);
                c.S0 = (uint)(c.S3 + 188);
                c.RA = (uint)(2149305792 + 16);
                InitializeEntity_nz1(c, m);
                c.RA = (uint)(2149305792 + 24);
                // Bit 0 of the routine at 2149252748 becomes the halfword at +20; later handlers
                // read +20 only as zero or nonzero to pick the sign of the +8 word and of spawn
                // offsets.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149252748);
                c.V0 = (uint)(c.V0 & 1);
                p.WriteU16((uint)(c.S3 + 20), (ushort)c.V0);
                c.A0 = c.S0;
                c.RA = (uint)(2149305792 + 40);
                // The slot at S0 goes to DestroyEntity_nz1 and then to CreateEntityFromEntity_nz1
                // with 64 and this record as the other arguments; this handler itself writes no
                // step value.
                DestroyEntity_nz1(c, m);
                c.A0 = 64;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = (uint)(2149305792 + 56);
                CreateEntityFromEntity_nz1(c, m);
                goto L483 ;
                JmpLbl_17:;
                // Moves to step 2 only when bit 0 of UnkCollisionFunc3_nz1's result is set;
                // otherwise the step is kept and the test repeats on the next call.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8132);
                c.RA = (uint)(2149305856 + 16);
                UnkCollisionFunc3_nz1(c, m);
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 == (uint)(int)0) {
                    c.V0 = 2;
                    goto L483 ;
                }
                c.V0 = 2;
                p.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                goto L483 ;
                JmpLbl_29:;
                // Animates with the table at 2149056512 + 8280 and refreshes +20 the same way as
                // JmpLbl_6 before measuring the distance.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8280);
                c.A1 = c.S3;
                c.RA = (uint)(2149305892 + 16);
                AnimateEntity_nz1(c, m);
                c.RA = (uint)(2149305892 + 24);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149252748);
                c.V0 = (uint)(c.V0 & 1);
                p.WriteU16((uint)(c.S3 + 20), (ushort)c.V0);
                c.RA = (uint)(2149305892 + 36);
                GetDistanceToPlayerX_nz1(c, m);
                // Signed compare against 96: a distance of 95 or any negative value goes on, 96 or
                // more ends the handler for this call.
                c.V0 = (uint)(((int)c.V0) < 96?1:0);
                if (c.V0 == (uint)(int)0) {
                    goto L483 ;
                }
                p.WriteU16((uint)(c.S3 + 82), 0);
                p.WriteU16((uint)(c.S3 + 80), 0);
                c.RA = (uint)(2149305892 + 60);
                // The low two bits of the routine at 2149238496 pick one of four bytes at
                // 2149056512 + 8148; a value of 2 reads offset 8150. The byte goes to +125, the
                // limit that JmpLbl_39 compares +124 against.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                c.V0 = (uint)(c.V0 & 3);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V1 = p.ReadU8((uint)(c.At + (Int32)(short)(8148)));
                c.A0 = p.ReadU16((uint)(c.S3 + 20));
                c.V0 = 3;
                p.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                // Sets step 3 and the +8 word to 65536 when +20 is nonzero or 4294901760 (-65536)
                // when it is zero; the byte store is repeated in both branches so it happens
                // either way.
                if (c.A0 == (uint)(int)0) {
                    p.WriteU8((uint)(c.S3 + 125), (byte)c.V1);
                }
                else {
                    p.WriteU8((uint)(c.S3 + 125), (byte)c.V1);
                    c.V0 = 65536;
                    p.WriteU32((uint)(c.S3 + 8), c.V0);
                    goto L483 ;
                }
                c.V0 = 4294901760;
                p.WriteU32((uint)(c.S3 + 8), c.V0);
                goto L483 ;
                JmpLbl_39:;
                // Animates with the table at 2149056512 + 8152, then tests collisions with the
                // address 2149056512 + 8124.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8152);
                c.A1 = c.S3;
                c.RA = (uint)(2149306012 + 16);
                AnimateEntity_nz1(c, m);
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8124);
                c.RA = (uint)(2149306012 + 32);
                UnkCollisionFunc2_nz1(c, m);
                // Bits 32 or 64 of UnkCollisionFunc2_nz1's result take back the last +8 amount
                // from the word at +0 and negate +8; with +0 = 1048576 and +8 = 65536 the result
                // is +0 = 983040 and +8 = -65536.
                c.V0 = (uint)(c.V0 & 96);
                if (c.V0 != (uint)(int)0) {
                    c.V0 = p.ReadU32((uint)(c.S3 + 0));
                    c.A0 = p.ReadU32((uint)(c.S3 + 8));
                    c.V1 = p.ReadU32((uint)(c.S3 + 8));
                    c.V0 = (uint)(c.V0 - c.A0);
                    c.V1 = (uint)(0 - c.V1);
                    p.WriteU32((uint)(c.S3 + 0), c.V0);
                    p.WriteU32((uint)(c.S3 + 8), c.V1);
                }
                c.RA = (uint)(2149306012 + 80);
                GetDistanceToPlayerX_nz1(c, m);
                // V1 keeps the raw distance so both range checks below can sign-extend its low 16
                // bits from the same value.
                c.V1 = c.V0;
                c.V0 = (uint)(((uint)(c.V0 & (UInt32)(int)(UInt16)(ushort)0xffffu)) << 16);
                // At a distance of 97 or more, +8 becomes -65536 when +20 is nonzero and 65536
                // when it is zero.
                c.V0 = (uint)(((Int32)c.V0 >> 16) < 97?1:0);
                if (c.V0 != (uint)(int)0) {
                    c.V0 = (uint)(c.V1 << 16);
                }
                else {
                    c.V0 = (uint)(c.V1 << 16);
                    c.V0 = (uint)(int)p.ReadU16((uint)(c.S3 + 20));
                    if (c.V0 != (uint)(int)0) {
                        c.V0 = 4294901760;
                    }
                    else {
                        c.V0 = 4294901760;
                        c.V0 = 65536;
                    }
                    p.WriteU32((uint)(c.S3 + 8), c.V0);
                    c.V0 = (uint)(c.V1 << 16);
                }
                // Under 64 the signs are the other way: 65536 for nonzero +20, -65536 for zero;
                // from 64 through 96 +8 keeps its previous value. With +20 = 1, a distance of 120
                // stores -65536 and 40 stores 65536.
                c.V0 = (uint)(((Int32)c.V0 >> 16) < 64?1:0);
                if (c.V0 != (uint)(int)0) {
                    c.V0 = (uint)(int)p.ReadU16((uint)(c.S3 + 20));
                    if (c.V0 != (uint)(int)0) {
                        c.V0 = 65536;
                    }
                    else {
                        c.V0 = 65536;
                        c.V0 = 4294901760;
                    }
                    p.WriteU32((uint)(c.S3 + 8), c.V0);
                }
                // Byte +124 counts calls and is compared against +125 before the increment is
                // stored: with +125 = 2 the stored value goes 1, 2, 3, and the fourth call,
                // reading 3, takes the step change.
                c.V0 = p.ReadU8((uint)(c.S3 + 124));
                c.V1 = p.ReadU8((uint)(c.S3 + 125));
                c.A0 = (uint)(c.V0 + 1);
                c.V1 = (uint)(((uint)(c.V1)) < (uint)(c.V0)?1:0);
                if (c.V1 == (uint)(int)0) {
                    p.WriteU8((uint)(c.S3 + 124), (byte)c.A0);
                    goto L483 ;
                }
                // The incremented value is written and then overwritten with 0; the change also
                // clears +80, +82 and +8.
                p.WriteU8((uint)(c.S3 + 124), (byte)c.A0);
                p.WriteU16((uint)(c.S3 + 80), 0);
                p.WriteU16((uint)(c.S3 + 82), 0);
                p.WriteU8((uint)(c.S3 + 124), 0);
                p.WriteU32((uint)(c.S3 + 8), 0);
                c.RA = (uint)(2149306012 + 216);
                // Bit 0 of the routine at 2149238496 picks the next step: set gives step 4, clear
                // gives step 5 with byte +126 set to 1 first.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 == (uint)(int)0) {
                    c.V0 = 4;
                }
                else {
                    c.V0 = 4;
                    p.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                    goto L483 ;
                }
                c.V0 = 1;
                p.WriteU8((uint)(c.S3 + 126), (byte)c.V0);
                c.V0 = 5;
                p.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                goto L483 ;
                JmpLbl_71:;
                // Unlike JmpLbl_39, a collision with bits 32 or 64 takes back the last +8 amount
                // and zeroes +8 instead of negating it.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8124);
                c.RA = (uint)(2149306268 + 16);
                UnkCollisionFunc2_nz1(c, m);
                c.V0 = (uint)(c.V0 & 96);
                if (c.V0 != (uint)(int)0) {
                    c.V0 = p.ReadU32((uint)(c.S3 + 0));
                    c.V1 = p.ReadU32((uint)(c.S3 + 8));
                    p.WriteU32((uint)(c.S3 + 8), 0);
                    c.V0 = (uint)(c.V0 - c.V1);
                    p.WriteU32((uint)(c.S3 + 0), c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8168);
                c.A1 = c.S3;
                c.RA = (uint)(2149306268 + 64);
                // AnimateEntity_nz1 returning zero sends the record back to step 3 with a fresh
                // limit from the four-byte table, +8 set from +20, and +126 and +46 cleared; the
                // frame checks below still run in the same call.
                AnimateEntity_nz1(c, m);
                if (c.V0 == (uint)(int)0) {
                    p.WriteU16((uint)(c.S3 + 80), 0);
                    p.WriteU16((uint)(c.S3 + 82), 0);
                    c.RA = (uint)(2149306268 + 84);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                    c.V0 = (uint)(c.V0 & 3);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = p.ReadU8((uint)(c.At + (Int32)(short)(8148)));
                    c.V1 = p.ReadU16((uint)(c.S3 + 20));
                    if (c.V1 == (uint)(int)0) {
                        p.WriteU8((uint)(c.S3 + 125), (byte)c.V0);
                    }
                    else {
                        p.WriteU8((uint)(c.S3 + 125), (byte)c.V0);
                        c.V0 = 65536;
                        goto L11 ;
                    }
                    // L11 is reached with V0 = 65536 from the nonzero-+20 branch or 4294901760
                    // from the zero branch.
                    c.V0 = 4294901760;
                    L11:;
                    p.WriteU32((uint)(c.S3 + 8), c.V0);
                    c.V0 = 3;
                    p.WriteU8((uint)(c.S3 + 126), 0);
                    p.WriteU16((uint)(c.S3 + 46), 0);
                    p.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                }
                // At a signed +86 of 9 with +46 still zero, sounds 1917 and 1735 play, +8 becomes
                // -262144 for nonzero +20 or 262144 for zero, and +46 is set to 1 so later calls
                // at 9 skip this.
                c.V1 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 86));
                c.V0 = 9;
                if (c.V1 != c.V0) {
                    c.V0 = 13;
                }
                else {
                    c.V0 = 13;
                    c.V0 = (uint)(int)p.ReadU16((uint)(c.S3 + 46));
                    if (c.V0 != (uint)(int)0) {
                        c.V0 = 13;
                    }
                    else {
                        c.V0 = 13;
                        c.A0 = 1917;
                        c.RA = (uint)(2149306268 + 188);
                        PlaySfxPositional_nz1(c, m);
                        c.A0 = 1735;
                        c.RA = (uint)(2149306268 + 196);
                        PlaySfxPositional_nz1(c, m);
                        c.V0 = p.ReadU16((uint)(c.S3 + 20));
                        if (c.V0 != (uint)(int)0) {
                            c.V0 = 4294705152;
                        }
                        else {
                            c.V0 = 4294705152;
                            c.V0 = 262144;
                        }
                        p.WriteU32((uint)(c.S3 + 8), c.V0);
                        c.V0 = 1;
                        p.WriteU16((uint)(c.S3 + 46), (ushort)c.V0);
                        // +86 is read again after the sound calls, and V0 = 13 prepares the next
                        // comparison.
                        c.V1 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 86));
                        c.V0 = 13;
                    }
                }
                // At 13, byte +126 acts as a latch: when set, only +8 is zeroed; when clear, +8 is
                // zeroed, two spawns run and L16 sets +126 to 1, so the spawn happens once while
                // +86 stays 13.
                if (c.V1 != c.V0) {
                    goto L483 ;
                }
                c.V0 = (uint)(int)p.ReadU8((uint)(c.S3 + 126));
                if (c.V0 != (uint)(int)0) {
                    p.WriteU32((uint)(c.S3 + 8), 0);
                    goto L483 ;
                }
                p.WriteU32((uint)(c.S3 + 8), 0);
                c.V0 = p.ReadU16((uint)(c.S3 + 20));
                // Both spawn calls get A1 = 4 and A2 = 1 and the stack values 30, 1 and 4 for
                // nonzero +20 or 4294967292 (-4) for zero; they differ only in A3, -16 then 16. S0
                // to S2 hold the stack values so they can be written again for the second call.
                if (c.V0 == (uint)(int)0) {
                    c.A0 = c.S3;
                }
                else {
                    c.A0 = c.S3;
                    c.A1 = 4;
                    c.A2 = 1;
                    c.A3 = 4294967280;
                    c.S2 = 30;
                    c.S1 = 1;
                    c.S0 = 4;
                    goto L12 ;
                }
                c.A1 = 4;
                c.A2 = 1;
                c.A3 = 4294967280;
                c.S2 = 30;
                c.S1 = 1;
                c.S0 = 4294967292;
                L12:;
                p.WriteU32((uint)(c.SP + 16), c.S2);
                p.WriteU32((uint)(c.SP + 20), c.S1);
                p.WriteU32((uint)(c.SP + 24), c.S0);
                c.RA = (uint)(2149306268 + 344);
                EntityExplosionVariantsSpawner_nz1(c, m);
                c.A0 = c.S3;
                c.A1 = 4;
                c.A2 = 1;
                c.A3 = 16;
                p.WriteU32((uint)(c.SP + 16), c.S2);
                p.WriteU32((uint)(c.SP + 20), c.S1);
                p.WriteU32((uint)(c.SP + 24), c.S0);
                c.RA = (uint)(2149306268 + 376);
                EntityExplosionVariantsSpawner_nz1(c, m);
                c.V0 = 1;
                goto L16 ;
                JmpLbl_147:;
                // Collisions with bits 32 or 64 take back the last +8 amount and zero +8, as in
                // JmpLbl_71.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8124);
                c.RA = (uint)(2149306652 + 16);
                UnkCollisionFunc2_nz1(c, m);
                c.V0 = (uint)(c.V0 & 96);
                if (c.V0 == (uint)(int)0) {
                    c.A1 = c.S3;
                }
                else {
                    c.A1 = c.S3;
                    c.V0 = p.ReadU32((uint)(c.S3 + 0));
                    c.V1 = p.ReadU32((uint)(c.S3 + 8));
                    p.WriteU32((uint)(c.S3 + 8), 0);
                    c.V0 = (uint)(c.V0 - c.V1);
                    p.WriteU32((uint)(c.S3 + 0), c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8208);
                // +46 flips between 0 and 1 on every call before animating, so the frame-19 effect
                // runs on alternate calls: with +86 at 19 for four calls starting from +46 = 0, it
                // runs on the first and third.
                c.V0 = p.ReadU16((uint)(c.S3 + 46));
                c.V0 = (uint)(c.V0 ^ 1);
                p.WriteU16((uint)(c.S3 + 46), (ushort)c.V0);
                c.RA = (uint)(2149306652 + 76);
                AnimateEntity_nz1(c, m);
                // A zero from AnimateEntity_nz1 returns to step 3 as in JmpLbl_71; that also
                // resets +46 to 0, so the frame-19 effect does not run in the same call.
                if (c.V0 == (uint)(int)0) {
                    p.WriteU16((uint)(c.S3 + 80), 0);
                    p.WriteU16((uint)(c.S3 + 82), 0);
                    c.RA = (uint)(2149306652 + 96);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                    c.V0 = (uint)(c.V0 & 3);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = p.ReadU8((uint)(c.At + (Int32)(short)(8148)));
                    c.V1 = p.ReadU16((uint)(c.S3 + 20));
                    if (c.V1 == (uint)(int)0) {
                        p.WriteU8((uint)(c.S3 + 125), (byte)c.V0);
                    }
                    else {
                        p.WriteU8((uint)(c.S3 + 125), (byte)c.V0);
                        c.V0 = 65536;
                        goto L13 ;
                    }
                    c.V0 = 4294901760;
                    L13:;
                    p.WriteU32((uint)(c.S3 + 8), c.V0);
                    c.V0 = 3;
                    p.WriteU8((uint)(c.S3 + 126), 0);
                    p.WriteU16((uint)(c.S3 + 46), 0);
                    p.WriteU16((uint)(c.S3 + 44), (ushort)c.V0);
                }
                c.V1 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 86));
                c.V0 = 19;
                if (c.V1 != c.V0) {
                    c.V0 = 18;
                }
                else {
                    c.V0 = 18;
                    c.V0 = (uint)(int)p.ReadU16((uint)(c.S3 + 46));
                    if (c.V0 == (uint)(int)0) {
                        c.V0 = 18;
                    }
                    else {
                        c.V0 = 18;
                        // Sound 1610 plays only while the signed halfword +82 is zero; the spawn
                        // after it runs regardless.
                        c.V0 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 82));
                        if (c.V0 == (uint)(int)0) {
                            c.A0 = unchecked((uint)(1610 & (UInt32)(int)(Int16)(short)(ushort)0xffffu));
                            c.RA = (uint)(2149306652 + 216);
                            PlaySfxPositional_nz1(c, m);
                        }
                        c.V0 = p.ReadU16((uint)(c.S3 + 20));
                        // The spawn gets A1 = 2, A2 = 1 and stack values 30 and 0, with A3 = 8 and
                        // a last stack value of 4 for nonzero +20, or -8 and -4 for zero.
                        if (c.V0 == (uint)(int)0) {
                            c.A0 = c.S3;
                        }
                        else {
                            c.A0 = c.S3;
                            c.A1 = 2;
                            c.A2 = 1;
                            c.A3 = 8;
                            c.V0 = 30;
                            p.WriteU32((uint)(c.SP + 16), c.V0);
                            c.V0 = 4;
                            goto L14 ;
                        }
                        c.A1 = 2;
                        c.A2 = 1;
                        c.A3 = 4294967288;
                        c.V0 = 30;
                        p.WriteU32((uint)(c.SP + 16), c.V0);
                        c.V0 = 4294967292;
                        L14:;
                        p.WriteU32((uint)(c.SP + 20), 0);
                        p.WriteU32((uint)(c.SP + 24), c.V0);
                        c.RA = (uint)(2149306652 + 296);
                        EntityExplosionVariantsSpawner_nz1(c, m);
                        // Reloading +86 and setting V0 = 18 makes the next test compare the
                        // current +86 with 18.
                        c.V1 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 86));
                        c.V0 = 18;
                    }
                }
                // At 18, +8 becomes -262144 for nonzero +20 or 262144 for zero, and the latch +126
                // is cleared for the frame-17 check.
                if (c.V1 == c.V0) {
                    c.V0 = p.ReadU16((uint)(c.S3 + 20));
                    if (c.V0 != (uint)(int)0) {
                        c.V0 = 4294705152;
                    }
                    else {
                        c.V0 = 4294705152;
                        c.V0 = 262144;
                    }
                    p.WriteU32((uint)(c.S3 + 8), c.V0);
                    p.WriteU8((uint)(c.S3 + 126), 0);
                }
                // Frame 17 uses the same latch on +126 as frame 13 in JmpLbl_71, with A1 = 5, A2 =
                // 3, A3 = -16 then 16 and stack values 30, 0 and plus or minus 4 by +20.
                c.V1 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 86));
                c.V0 = 17;
                if (c.V1 != c.V0) {
                    goto L483 ;
                }
                c.V0 = (uint)(int)p.ReadU8((uint)(c.S3 + 126));
                if (c.V0 != (uint)(int)0) {
                    p.WriteU32((uint)(c.S3 + 8), 0);
                    goto L483 ;
                }
                p.WriteU32((uint)(c.S3 + 8), 0);
                c.V0 = p.ReadU16((uint)(c.S3 + 20));
                if (c.V0 == (uint)(int)0) {
                    c.A0 = c.S3;
                }
                else {
                    c.A0 = c.S3;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 4294967280;
                    c.S1 = 30;
                    c.S0 = 4;
                    goto L15 ;
                }
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967280;
                c.S1 = 30;
                c.S0 = 4294967292;
                L15:;
                p.WriteU32((uint)(c.SP + 16), c.S1);
                p.WriteU32((uint)(c.SP + 20), 0);
                p.WriteU32((uint)(c.SP + 24), c.S0);
                c.RA = (uint)(2149306652 + 448);
                EntityExplosionVariantsSpawner_nz1(c, m);
                c.A0 = c.S3;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 16;
                p.WriteU32((uint)(c.SP + 16), c.S1);
                p.WriteU32((uint)(c.SP + 20), 0);
                p.WriteU32((uint)(c.SP + 24), c.S0);
                c.RA = (uint)(2149306652 + 480);
                EntityExplosionVariantsSpawner_nz1(c, m);
                // After both spawns, sounds 1918, 1547 and 1609 play in that order.
                c.A0 = 1918;
                c.RA = (uint)(2149306652 + 488);
                PlaySfxPositional_nz1(c, m);
                c.A0 = 1547;
                c.RA = (uint)(2149306652 + 496);
                PlaySfxPositional_nz1(c, m);
                c.A0 = 1609;
                c.RA = (uint)(2149306652 + 504);
                PlaySfxPositional_nz1(c, m);
                c.V0 = 1;
                // L16 is shared by JmpLbl_71 and JmpLbl_147: it stores V0 = 1 into +126, the latch
                // that stops a second spawn at the same frame.
                L16:;
                p.WriteU8((uint)(c.S3 + 126), (byte)c.V0);
                goto L483 ;
                JmpLbl_201:;
                // The sub-step in +46 picks the phase: 0 runs the code right below, 1 goes to
                // JmpLbl_295, 2 to JmpLbl_269, 3 to JmpLbl_290, and 4 or more go straight to
                // JmpLbl_296.
                c.V1 = p.ReadU16((uint)(c.S3 + 46));
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((uint)(((ushort)c.V1)) < (uint)(((ushort)2))?1:0);
                    goto JmpLbl_295;
                }
                c.V0 = (uint)((uint)(((ushort)c.V1)) < (uint)(((ushort)2))?1:0);
                if (c.V0 != (uint)(int)0) {
                    if (c.V1 != (uint)(int)0) {
                        goto JmpLbl_296;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto JmpLbl_269;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto JmpLbl_296;
                    }
                    goto JmpLbl_290;
                }
                // In sub-step 0, when the low three bits of the routine at 2149238496 are zero, a
                // record is requested from the routine at 2149254028 with A0 = 2148007936 - 10152
                // and A1 = A0 + 6016; a zero result skips the spawn.
                c.RA = (uint)(2149306652 + 592);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                c.V0 = (uint)(c.V0 & 7);
                if (c.V0 == (uint)(int)0) {
                    c.A0 = 2148007936;
                    c.A0 = (uint)(c.A0 - 10152);
                    c.A1 = (uint)(c.A0 + 6016);
                    c.RA = (uint)(2149306652 + 620);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 == (uint)(int)0) {
                        c.A0 = 6;
                    }
                    else {
                        c.A0 = 6;
                        c.A1 = c.S3;
                        c.A2 = c.S0;
                        c.RA = (uint)(2149306652 + 644);
                        // The new record is set up by CreateEntityFromEntity_nz1 with 6 and this
                        // record before its position halfwords are adjusted.
                        CreateEntityFromEntity_nz1(c, m);
                        c.RA = (uint)(2149306652 + 652);
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                        // +2 and +6 of the new record shift by 32 minus a masked value: mask 47
                        // allows 0 to 15 and 32 to 47, giving shifts of 17 to 32 or -15 to 0, and
                        // mask 63 gives -31 to 32; a masked 10 adds 22.
                        c.V1 = p.ReadU16((uint)(c.S0 + 2));
                        c.V0 = (uint)(c.V0 & 47);
                        c.V1 = (uint)(c.V1 + 32);
                        c.V1 = (uint)(c.V1 - c.V0);
                        p.WriteU16((uint)(c.S0 + 2), (ushort)c.V1);
                        c.RA = (uint)(2149306652 + 676);
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                        c.V1 = p.ReadU16((uint)(c.S0 + 6));
                        c.V0 = (uint)(c.V0 & 63);
                        c.V1 = (uint)(c.V1 + 32);
                        c.V1 = (uint)(c.V1 - c.V0);
                        p.WriteU16((uint)(c.S0 + 6), (ushort)c.V1);
                    }
                }
                // Until AnimateEntity_nz1 returns zero this sub-step only does the occasional
                // spawn above, then passes through JmpLbl_296.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8252);
                c.A1 = c.S3;
                c.RA = (uint)(2149306652 + 712);
                AnimateEntity_nz1(c, m);
                if (c.V0 != (uint)(int)0) {
                    goto JmpLbl_296;
                }
                c.A0 = 2148007936;
                c.A0 = (uint)(c.A0 - 10152);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = (uint)(2149306652 + 740);
                // On zero it requests one more record, creates it with 2, sets its +48 to 3 and
                // plays sound 1685; if none is returned those steps are skipped but the sub-step
                // still advances.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                c.S0 = c.V0;
                if (c.S0 == (uint)(int)0) {
                    c.A0 = 2;
                }
                else {
                    c.A0 = 2;
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = (uint)(2149306652 + 764);
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = 3;
                    p.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
                    c.A0 = 1685;
                    c.RA = (uint)(2149306652 + 776);
                    PlaySfxPositional_nz1(c, m);
                }
                // V0 carries the current +46 into JmpLbl_277, which stores it back one higher
                // after +80 and +82 are cleared.
                c.V0 = p.ReadU16((uint)(c.S3 + 46));
                p.WriteU16((uint)(c.S3 + 80), 0);
                p.WriteU16((uint)(c.S3 + 82), 0);
                goto JmpLbl_277;
                JmpLbl_295:;
                // Sub-step 1 waits for a signed +86 of 29, then creates one record with 63, sets
                // its +48 to 0 and step +44 to 7, copies +20 and sets bit 8192 in its +52.
                c.V1 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 86));
                c.V0 = 29;
                if (c.V1 == c.V0) {
                    c.A0 = 2148007936;
                    c.A0 = (uint)(c.A0 - 10152);
                    c.A1 = (uint)(c.A0 + 6016);
                    c.RA = (uint)(2149306652 + 824);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 == (uint)(int)0) {
                        c.A0 = 63;
                    }
                    else {
                        c.A0 = 63;
                        c.A1 = c.S3;
                        c.A2 = c.S0;
                        c.RA = (uint)(2149306652 + 848);
                        CreateEntityFromEntity_nz1(c, m);
                        p.WriteU16((uint)(c.S0 + 48), 0);
                        c.A0 = p.ReadU16((uint)(c.S3 + 20));
                        c.V1 = p.ReadU32((uint)(c.S0 + 52));
                        c.V0 = 7;
                        p.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                        c.V1 = (uint)(c.V1 | 8192);
                        p.WriteU16((uint)(c.S0 + 20), (ushort)c.A0);
                        p.WriteU32((uint)(c.S0 + 52), c.V1);
                    }
                    // +46 advances even when no record was returned; with or without frame 29,
                    // execution falls into the sub-step 2 code in the same call.
                    c.V0 = p.ReadU16((uint)(c.S3 + 46));
                    c.V0 = (uint)(c.V0 + 1);
                    p.WriteU16((uint)(c.S3 + 46), (ushort)c.V0);
                }
                JmpLbl_269:;
                // The 32-bit word at +80 equal to 1 plays sound 1600; the animation at 2149056512
                // + 8268 then runs, and nothing more happens until it returns zero.
                c.V1 = p.ReadU32((uint)(c.S3 + 80));
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.A0 = unchecked((uint)(1600 & (UInt32)(int)(Int16)(short)(ushort)0xffffu));
                    c.RA = (uint)(2149306652 + 920);
                    PlaySfxPositional_nz1(c, m);
                }
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8268);
                c.A1 = c.S3;
                c.RA = (uint)(2149306652 + 936);
                AnimateEntity_nz1(c, m);
                if (c.V0 != (uint)(int)0) {
                    c.S1 = 0;
                    goto JmpLbl_296;
                }
                // S1 counts records already placed; one created with 65, requested with A0 =
                // 2148007936 - 22184, is moved 14 along +2 in the direction given by +20, has 22
                // subtracted from +6, and sets S1 to 1.
                c.S1 = 0;
                c.A0 = 2148007936;
                c.A0 = (uint)(c.A0 - 22184);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = (uint)(2149306652 + 960);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                c.S0 = c.V0;
                if (c.S0 == (uint)(int)0) {
                    c.A0 = 65;
                }
                else {
                    c.A0 = 65;
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = (uint)(2149306652 + 984);
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = p.ReadU16((uint)(c.S3 + 20));
                    p.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    c.V0 = p.ReadU16((uint)(c.S3 + 20));
                    if (c.V0 != (uint)(int)0) {
                        c.V0 = p.ReadU16((uint)(c.S0 + 2));
                        c.V0 = (uint)(c.V0 + 14);
                    }
                    else {
                        c.V0 = p.ReadU16((uint)(c.S0 + 2));
                        c.V0 = (uint)(c.V0 - 14);
                    }
                    p.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
                    c.V0 = p.ReadU16((uint)(c.S0 + 6));
                    c.S1 = 1;
                    c.V0 = (uint)(c.V0 - 22);
                    p.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                }
                // The loop fills S1 up to 5 with records created with 63, each given +48 = S1 + 1,
                // step 7, this record's +20 and bit 8192; with the 65 record placed it makes four
                // (+48 = 2 to 5), without it five (+48 = 1 to 5).
                c.V0 = (uint)((uint)c.S1 < (uint)5?1:0);
                if (c.V0 == (uint)(int)0) {
                    c.S4 = 7;
                }
                else {
                    c.S4 = 7;
                    c.S2 = 2148007936;
                    c.S2 = (uint)(c.S2 - 10152);
                    c.A0 = c.S2;
                    while (true) {
                    // Each pass reloads A1 from S2 and the A0 for the next request is set from S2
                    // at the end of the pass, since the calls overwrite both.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = (uint)(c.S2 + 6016);
                    c.RA = (uint)(2149306652 + 1088);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 == (uint)(int)0) {
                        c.A0 = 63;
                    }
                    else {
                        c.A0 = 63;
                        c.A1 = c.S3;
                        c.A2 = c.S0;
                        c.RA = (uint)(2149306652 + 1112);
                        CreateEntityFromEntity_nz1(c, m);
                        c.V0 = (uint)(c.S1 + 1);
                        p.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
                        c.V1 = p.ReadU16((uint)(c.S3 + 20));
                        c.V0 = p.ReadU32((uint)(c.S0 + 52));
                        p.WriteU16((uint)(c.S0 + 44), (ushort)c.S4);
                        c.V0 = (uint)(c.V0 | 8192);
                        p.WriteU16((uint)(c.S0 + 20), (ushort)c.V1);
                        p.WriteU32((uint)(c.S0 + 52), c.V0);
                    }
                    // A failed request still counts toward the five, so the loop always ends after
                    // at most five passes.
                    c.S1 = (uint)(c.S1 + 1);
                    c.V0 = (uint)((uint)c.S1 < (uint)5?1:0);
                    if (c.V0 == (uint)(int)0) {
                        break;
                    }
                    c.A0 = c.S2;
                    }
                    c.A0 = c.S2;
                }
                // Clears +86, loads 48 into byte +124 as the countdown for sub-step 3, and
                // advances +46 through JmpLbl_277.
                c.V0 = p.ReadU16((uint)(c.S3 + 46));
                c.V1 = 48;
                p.WriteU16((uint)(c.S3 + 86), 0);
                p.WriteU8((uint)(c.S3 + 124), (byte)c.V1);
                JmpLbl_277:;
                // Shared by sub-steps 0 and 2: V0 must already hold +46, which is stored back one
                // higher.
                c.V0 = (uint)(c.V0 + 1);
                p.WriteU16((uint)(c.S3 + 46), (ushort)c.V0);
                goto JmpLbl_296;
                JmpLbl_290:;
                // Sub-step 3 decrements byte +124 and destroys this record with sound 1686 when it
                // reaches zero; from 48 that happens on the 48th call, and a start of 0 would wrap
                // to 255 first.
                c.V0 = p.ReadU8((uint)(c.S3 + 124));
                c.V0 = (uint)(c.V0 - 1);
                p.WriteU8((uint)(c.S3 + 124), (byte)c.V0);
                c.V0 = (uint)(c.V0 & 255);
                if (c.V0 == (uint)(int)0) {
                    c.A0 = 1686;
                    c.RA = (uint)(2149306652 + 1224);
                    PlaySfxPositional_nz1(c, m);
                    goto L22 ;
                }
                JmpLbl_296:;
                // The helper runs only with a nonzero sub-step and a nonzero address at +136,
                // which the reset block at the top sets.
                c.V0 = p.ReadU16((uint)(c.S3 + 46));
                if (c.V0 == (uint)(int)0) {
                    goto L483 ;
                }
                c.A1 = p.ReadU32((uint)(c.S3 + 136));
                if (c.A1 == (uint)(int)0) {
                    goto L483 ;
                }
                // func_us_801CF57C_nz1 gets byte +132 in A0 and the +136 address in A1, and its V0
                // result replaces +132 for the next call.
                c.A0 = p.ReadU8((uint)(c.S3 + 132));
                c.RA = (uint)(2149306652 + 1276);
                func_us_801CF57C_nz1(c, m);
                p.WriteU8((uint)(c.S3 + 132), (byte)c.V0);
                goto L483 ;
                JmpLbl_326:;
                // Initializes the record from 2149056512 + 3096, then sets +86 to +48 + 30 and ORs
                // 3223322624 | 8192 into +52.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 3096);
                c.RA = (uint)(2149307936 + 16);
                InitializeEntity_nz1(c, m);
                c.A0 = 3223322624;
                c.V0 = p.ReadU16((uint)(c.S3 + 48));
                c.V1 = p.ReadU16((uint)(c.S3 + 48));
                c.A0 = (uint)(c.A0 | 8192);
                p.WriteU16((uint)(c.S3 + 60), 0);
                c.V0 = (uint)(c.V0 + 30);
                p.WriteU16((uint)(c.S3 + 86), (ushort)c.V0);
                c.V0 = p.ReadU32((uint)(c.S3 + 52));
                // +48 times 4 indexes the word table at 2149056512 + 8304 for +128; +48 = 2 gives
                // +86 = 32 and reads offset 8312.
                c.V1 = (uint)(c.V1 << 2);
                c.V0 = (uint)(c.V0 | c.A0);
                p.WriteU32((uint)(c.S3 + 52), c.V0);
                c.V0 = p.ReadU16((uint)(c.S3 + 36));
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V1 = p.ReadU32((uint)(c.At + (Int32)(short)(8304)));
                c.V0 = (uint)(c.V0 - 1);
                p.WriteU16((uint)(c.S3 + 36), (ushort)c.V0);
                c.V0 = 160;
                // Byte +108 starts at 160 and +36 is decremented, wrapping from 0 to 65535.
                p.WriteU8((uint)(c.S3 + 108), (byte)c.V0);
                p.WriteU32((uint)(c.S3 + 128), c.V1);
                goto L483 ;
                JmpLbl_336:;
                // MoveEntity_nz1 runs first, then the word at +128 is added to +12 on each call.
                c.RA = (uint)(2149308036 + 8);
                MoveEntity_nz1(c, m);
                c.S1 = p.ReadU16((uint)(c.S3 + 2));
                c.S2 = p.ReadU16((uint)(c.S3 + 6));
                c.V0 = p.ReadU32((uint)(c.S3 + 12));
                c.V1 = p.ReadU32((uint)(c.S3 + 128));
                c.A0 = p.ReadU16((uint)(c.S3 + 20));
                c.V0 = (uint)(c.V0 + c.V1);
                // A point is built from +2 and +6 plus the halfword pair at 2149056512 + 8328 +
                // +48 * 4: the first halfword is added to +2 when +20 is nonzero and subtracted
                // when it is zero; with +2 = 100, entry 12 and +20 = 0 the result is 88.
                if (c.A0 == (uint)(int)0) {
                    p.WriteU32((uint)(c.S3 + 12), c.V0);
                }
                else {
                    p.WriteU32((uint)(c.S3 + 12), c.V0);
                    c.V0 = p.ReadU16((uint)(c.S3 + 48));
                    c.V0 = (uint)(c.V0 << 2);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = p.ReadU16((uint)(c.At + (Int32)(short)(8328)));
                    c.V0 = (uint)(c.S1 + c.V0);
                    goto L18 ;
                }
                c.V0 = p.ReadU16((uint)(c.S3 + 48));
                c.V0 = (uint)(c.V0 << 2);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = p.ReadU16((uint)(c.At + (Int32)(short)(8328)));
                c.V0 = (uint)(c.S1 - c.V0);
                L18:;
                c.S1 = c.V0;
                c.A0 = (uint)(((uint)(c.S1 & (UInt32)(int)(UInt16)(ushort)0xffffu)) << 16);
                c.A0 = (uint)((Int32)c.A0 >> 16);
                c.A2 = (uint)(c.SP + 32);
                c.V0 = p.ReadU16((uint)(c.S3 + 48));
                c.A3 = 0;
                c.V0 = (uint)(c.V0 << 2);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                // The second halfword of the pair, at 8330, is always added to +6.
                c.A1 = p.ReadU16((uint)(c.At + (Int32)(short)(8330)));
                // The point, sign-extended to 16 bits, goes with A2 = SP+32 and A3 = 0 to the code
                // address stored at 2147745792 - 14404; the word the callee leaves at SP+32 is
                // read afterwards, and zero ends the handler for this call.
                c.V0 = 2147745792;
                c.V0 = (uint)(int)p.ReadU32((uint)(c.V0 + (Int32)(short)(-14404)));
                c.A1 = (uint)(c.S2 + c.A1);
                c.S2 = c.A1;
                c.A1 = (uint)(((uint)(c.A1 & (UInt32)(int)(UInt16)(ushort)0xffffu)) << 16);
                c.A1 = (uint)((Int32)c.A1 >> 16);
                c.RA = (uint)(2149307936 + 272);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // For +48 of 0 or 1, a nonzero result spawns a record with
                // CreateEntityFromCurrentEntity_nz1 and argument 2, gives it +48 = 2 and the
                // point, then destroys this record at L22; if no record is returned this record is
                // still destroyed.
                c.V0 = p.ReadU16((uint)(c.S3 + 48));
                c.V0 = (uint)((uint)(((ushort)c.V0)) < (uint)(((ushort)2))?1:0);
                if (c.V0 != (uint)(int)0) {
                    c.V0 = p.ReadU32((uint)(c.SP + 32));
                    if (c.V0 == (uint)(int)0) {
                        goto L483 ;
                    }
                    c.A0 = 2148007936;
                    c.A0 = (uint)(c.A0 - 10152);
                    c.A1 = (uint)(c.A0 + 6016);
                    c.RA = (uint)(2149307936 + 324);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 == (uint)(int)0) {
                        c.A0 = 2;
                        goto L22 ;
                    }
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.RA = (uint)(2149307936 + 344);
                    CreateEntityFromCurrentEntity_nz1(c, m);
                    c.V0 = 2;
                    p.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
                    p.WriteU16((uint)(c.S0 + 2), (ushort)(int)(Int16)(short)(ushort)c.S1);
                    p.WriteU16((uint)(c.S0 + 6), (ushort)(int)(Int16)(short)(ushort)c.S2);
                    goto L22 ;
                }
                c.V0 = p.ReadU32((uint)(c.SP + 32));
                if (c.V0 == (uint)(int)0) {
                    goto L483 ;
                }
                // For +48 of 2 or more, a nonzero result sets bit 8 in byte +25 and moves to the
                // next step instead of destroying the record.
                c.V1 = p.ReadU16((uint)(c.S3 + 44));
                c.V0 = p.ReadU8((uint)(c.S3 + 25));
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)(c.V0 | 8);
                p.WriteU8((uint)(c.S3 + 25), (byte)c.V0);
                p.WriteU16((uint)(c.S3 + 44), (ushort)c.V1);
                goto L483 ;
                JmpLbl_406:;
                // Builds the same point as JmpLbl_336 but without MoveEntity_nz1 or the
                // code-pointer call.
                c.S1 = p.ReadU16((uint)(c.S3 + 2));
                c.V0 = p.ReadU16((uint)(c.S3 + 20));
                c.S2 = p.ReadU16((uint)(c.S3 + 6));
                if (c.V0 != (uint)(int)0) {
                    c.V0 = p.ReadU16((uint)(c.S3 + 48));
                    c.V0 = (uint)(c.V0 << 2);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = p.ReadU16((uint)(c.At + (Int32)(short)(8328)));
                    c.V0 = (uint)(c.S1 + c.V0);
                }
                else {
                    c.V0 = p.ReadU16((uint)(c.S3 + 48));
                    c.V0 = (uint)(c.V0 << 2);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = p.ReadU16((uint)(c.At + (Int32)(short)(8328)));
                    c.V0 = (uint)(c.S1 - c.V0);
                }
                c.S1 = c.V0;
                c.V0 = p.ReadU16((uint)(c.S3 + 48));
                c.V0 = (uint)(c.V0 << 2);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = p.ReadU16((uint)(c.At + (Int32)(short)(8330)));
                c.V0 = (uint)(c.S2 + c.V0);
                c.S2 = c.V0;
                c.RA = (uint)(2149308036 + 436);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                // A record is spawned at the point whenever the low four bits of the routine at
                // 2149238496 are nonzero, that is, for 15 of the 16 values.
                c.V0 = (uint)(c.V0 & 15);
                if (c.V0 != (uint)(int)0) {
                    c.A0 = 2148007936;
                    c.A0 = (uint)(c.A0 - 10152);
                    c.A1 = (uint)(c.A0 + 6016);
                    c.RA = (uint)(2149308036 + 464);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 == (uint)(int)0) {
                        c.A0 = 2;
                    }
                    else {
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.RA = (uint)(2149308036 + 484);
                        CreateEntityFromCurrentEntity_nz1(c, m);
                        c.V0 = 2;
                        p.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
                        p.WriteU16((uint)(c.S0 + 2), (ushort)(int)(Int16)(short)(ushort)c.S1);
                        p.WriteU16((uint)(c.S0 + 6), (ushort)(int)(Int16)(short)(ushort)c.S2);
                    }
                }
                // Byte +108 drops by 4 each call, since adding 252 wraps mod 256, and the record
                // is destroyed at 0; from the 160 that JmpLbl_326 stores that is the 40th call,
                // and a value not a multiple of 4 never reaches 0.
                c.V0 = p.ReadU8((uint)(c.S3 + 108));
                c.V0 = (uint)(c.V0 + 252);
                p.WriteU8((uint)(c.S3 + 108), (byte)c.V0);
                c.V0 = p.ReadU8((uint)(c.S3 + 108));
                if (c.V0 != (uint)(int)0) {
                    goto L483 ;
                }
                // Shared exit that passes this record to DestroyEntity_nz1; reached from sub-step
                // 3 of JmpLbl_201, from JmpLbl_336 and from JmpLbl_406.
                L22:;
                c.A0 = c.S3;
                c.RA = (uint)(2149308036 + 540);
                DestroyEntity_nz1(c, m);
                goto L483 ;
                JmpLbl_468:;
                // Passes the fixed address 2149187584 + 23488 and the signed +86 to FntPrint, then
                // tests the halfword at 2148073472 + 29848 for bits 128 and 32.
                c.A1 = (uint)(int)(Int16)(short)p.ReadU16((uint)(c.S3 + 86));
                c.A0 = 2149187584;
                c.A0 = (uint)(c.A0 + 23488);
                c.RA = (uint)(2149308584 + 20);
                SoTN_main.FntPrint(c, m);
                c.V0 = 2148073472;
                c.V0 = (uint)(int)p.ReadU16((uint)(c.V0 + (Int32)(short)(29848)));
                // Bit 128 raises +86 by one only while latch +48 is clear, then sets the latch;
                // with the bit clear the latch resets, so the bit set on three calls in a row
                // moves +86 from 5 to 6.
                c.V0 = (uint)(c.V0 & 128);
                if (c.V0 != (uint)(int)0) {
                    c.V0 = p.ReadU16((uint)(c.S3 + 48));
                    if (c.V0 != (uint)(int)0) {
                        goto L483 ;
                    }
                    c.V0 = p.ReadU16((uint)(c.S3 + 86));
                    c.V1 = p.ReadU16((uint)(c.S3 + 48));
                    c.V0 = (uint)(c.V0 + 1);
                    c.V1 = (uint)(c.V1 | 1);
                    p.WriteU16((uint)(c.S3 + 86), (ushort)c.V0);
                    p.WriteU16((uint)(c.S3 + 48), (ushort)c.V1);
                }
                else {
                    p.WriteU16((uint)(c.S3 + 48), 0);
                }
                c.V0 = 2148073472;
                c.V0 = (uint)(int)p.ReadU16((uint)(c.V0 + (Int32)(short)(29848)));
                c.V0 = (uint)(c.V0 & 32);
                // Bit 32 lowers +86 in the same way, with +46 as its latch.
                if (c.V0 != (uint)(int)0) {
                    c.V0 = p.ReadU16((uint)(c.S3 + 46));
                    if (c.V0 == (uint)(int)0) {
                        c.V0 = p.ReadU16((uint)(c.S3 + 86));
                        c.V1 = p.ReadU16((uint)(c.S3 + 46));
                        c.V0 = (uint)(c.V0 - 1);
                        c.V1 = (uint)(c.V1 | 1);
                        p.WriteU16((uint)(c.S3 + 86), (ushort)c.V0);
                        p.WriteU16((uint)(c.S3 + 46), (ushort)c.V1);
                    }
                }
                else {
                    p.WriteU16((uint)(c.S3 + 46), 0);
                }
            }
            // Restores RA and S0 to S4 from the frame and releases the 96 bytes, reversing the
            // entry sequence; every handler ends here except an unmatched table entry.
            L483:;
            c.RA = p.ReadU32((uint)(c.SP + 92));
            c.S4 = p.ReadU32((uint)(c.SP + 88));
            c.S3 = p.ReadU32((uint)(c.SP + 84));
            c.S2 = p.ReadU32((uint)(c.SP + 80));
            c.S1 = p.ReadU32((uint)(c.SP + 76));
            c.S0 = p.ReadU32((uint)(c.SP + 72));
            c.SP = (uint)(c.SP + 96);
        }
    }
}
