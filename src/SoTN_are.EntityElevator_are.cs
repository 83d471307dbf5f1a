/*
 * Drives two kinds of object through a step number kept in the halfword at offset 44 of the object
 * whose address arrives in A0. EntityElevator_are moves the value at offset 6 toward targets read
 * from a table at 0x80180000+3872. The row is chosen by S1+48 and the entry by a shared index word
 * at 0x80180000+3792, which input bits or a countdown change. It also copies halfword blocks into
 * a buffer whose address is read from 0x80070000+12420, repositions a linked chain of records, and
 * publishes its offset-6 value to the shared word at 0x80180000+3796, which its initialization
 * reads back. EntityElevatorGates waits on the flag byte at 0x80040000-16738, then shifts itself
 * on each call and is destroyed once a derived coordinate leaves a fixed window. Both rely on
 * SetStep_are, InitializeEntity_are, DestroyEntity_are and function pointers called through
 * Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_are {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void EntityElevator_are(CpuContext c, IMemory m) { // EntityElevator
            PSMemory p = (PSMemory)m;
            // Reserves 40 bytes of stack and saves S1, RA, S2 and S0; both return paths reload
            // them from these same offsets, so the slots must stay in step with both epilogues.
            c.SP = c.SP - 40;
            p.WriteU32(c.SP + 28, c.S1);
            // S1 holds the object's address for the whole call, because A0 is reused for
            // arguments.
            c.S1 = c.A0;
            // A1 = 48, A2 = 4 and A3 = 4, with A0 still the object address, are the arguments for
            // GetPlayerCollisionWith_are. Its result is kept in S2 and later decides whether input
            // is read in step 1 and whether shared halfwords are carried along in steps 3 and 4.
            c.A1 = 48;
            c.V0 = 34;
            c.A2 = 4;
            c.A3 = 4;
            p.WriteU32(c.SP + 36, c.RA);
            p.WriteU32(c.SP + 32, c.S2);
            p.WriteU32(c.SP + 24, c.S0);
            // Writes 34 into the halfword at S1+18 on every call, before any step runs.
            p.WriteU16(c.S1 + 18, (ushort)(c.V0));
            c.RA = 0x801B71B4;
            GetPlayerCollisionWith_are(c, m); /* Call */
            c.S2 = c.V0;
            // V1 is the step. V0 = (V1 < 3) is computed here so the else-if below can pick steps 0
            // and 1; the 16-bit unsigned read keeps V1 non-negative.
            c.V1 = p.ReadU16(c.S1 + 44);
            c.V0 = 2;
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            // Step 2 does nothing until the byte at 0x80040000-16738 becomes nonzero; then it
            // copies two blocks and hands step 1 to SetStep_are.
            if (c.V1 == 2) {
                c.V0 = 0x80040000;
                c.V0 = p.ReadU8(c.V0 - 16738);
                if (c.V0 != 0) {
                    // The destination halfword index A3 is 69 when S1+48 is nonzero and 1045 when
                    // it is zero.
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.A3 = 69;
                    if (c.V0 == 0) {
                        c.A3 = 1045;
                    }
                    // The source pointer A2 starts at 0x80180000+3800 and is not reset between the
                    // two passes, so the passes copy 16 consecutive halfwords in total.
                    c.A2 = 0x80180000;
                    c.A2 = c.A2 + 3800;
                    c.T1 = 0;
                    c.T2 = 0x80070000;
                    c.T2 = c.T2 + 12452;
                    c.A1 = 0;
                    // The outer loop runs twice (T1 = 0, 1); A1 counts the eight halfwords of each
                    // pass and is cleared before the next pass.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // T0 is the byte offset of the first destination halfword; for example, A3
                        // = 69 gives 138.
                        c.T0 = c.A3 << 1;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = p.ReadU16(c.A2);
                            c.A2 = c.A2 + 2;
                            c.V1 = c.A1 << 1;
                            c.V0 = 0x80070000;
                            // The destination base is reloaded from 0x80070000+12420 for every
                            // halfword, so the target address is base + T0 + 2*A1, taken before A1
                            // is incremented.
                            c.V0 = p.ReadU32(c.V0 + 12420);
                            c.A1 = c.A1 + 1;
                            c.V0 = c.T0 + c.V0;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = (uint)((int)c.A1 < 8 ? 1 : 0);
                            // The loop exits right after computing the eighth address, so the
                            // write after the loop stores that last halfword; without it only
                            // seven would be copied.
                            if (c.V0 == 0) {
                                break;
                            }
                            p.WriteU16(c.V1, (ushort)(c.A0));
                        }
                        p.WriteU16(c.V1, (ushort)(c.A0));
                        // Between passes A3 grows by 16 times the word at 0x80070000+12452. With
                        // A3 = 69 and that word equal to 32, the second pass starts at halfword
                        // 581.
                        c.V0 = p.ReadU32(c.T2);
                        c.T1 = c.T1 + 1;
                        c.V0 = c.V0 << 4;
                        c.A3 = c.A3 + c.V0;
                        c.V0 = (uint)((int)c.T1 < 2 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A1 = 0;
                    }
                    c.A1 = 0;
                    // SetStep_are receives A0 = 1 and A1 = 0 once both passes are done.
                    c.A0 = 1;
                    c.RA = 0x801B7844;
                    SetStep_are(c, m); /* Call */
                }
            } else if (c.V0 != 0) {
                c.V0 = 1;
                if (c.V1 == 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2808;
                    c.RA = 0x801B721C;
                    // Step 0 calls InitializeEntity_are with the table address 0x80180000+2808,
                    // then stores 16 at S1+86.
                    InitializeEntity_are(c, m); /* Call */
                    c.A0 = 4;
                    c.V0 = 16;
                    p.WriteU16(c.S1 + 86, (ushort)(c.V0));
                    c.V0 = 0x80040000;
                    // Calls the function whose address is stored at 0x80040000-14408 with A0 = 4
                    // and A1 = 32; the result is sign-extended from its low 16 bits into A1.
                    c.V0 = p.ReadU32(c.V0 - 14408);
                    c.A1 = 32;
                    c.RA = 0x801B723C;
                    Dispatcher.Call(c, m, c.V0); /* Call */
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    // A result of -1 (0xFFFF in the low half) destroys the object and returns at
                    // once. This skips the chain placement and the write of the shared word at
                    // 0x80180000+3796 that the tail does.
                    if (c.A1 == c.V0) {
                        c.V0 = c.A1 << 1;
                        c.A0 = c.S1;
                        c.RA = 0x801B7258;
                        DestroyEntity_are(c, m); /* Call */
                        c.RA = p.ReadU32(c.SP + 36);
                        c.S2 = p.ReadU32(c.SP + 32);
                        c.S1 = p.ReadU32(c.SP + 28);
                        c.S0 = p.ReadU32(c.SP + 24);
                        c.SP = c.SP + 40;
                        return;
                    }
                    // Turns the returned index into a record address: ((A1*3)*4 + A1)*4 = 52*A1,
                    // added to 0x80080000+28652. Index 2 gives an offset of 104.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 28652;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = p.ReadU32(c.S1 + 52);
                    c.V1 = 0x800000;
                    // Stores the index at S1+100 and the record address at S1+124, which the tail
                    // reads as the chain head on each call. It also sets bit 0x800000 in the word
                    // at S1+52.
                    p.WriteU32(c.S1 + 100, c.A1);
                    p.WriteU32(c.S1 + 124, c.A0);
                    c.V0 = c.V0 | c.V1;
                    p.WriteU32(c.S1 + 52, c.V0);
                    // Walks the chain through the word at offset 0 of each record until that word
                    // reads zero, writing the same fixed byte and halfword values into every
                    // record.
                    if (c.A0 != 0) {
                        c.T2 = 6;
                        c.T1 = 14;
                        c.T0 = 189;
                        c.A3 = 224;
                        c.A2 = 16;
                        c.A1 = 96;
                        c.V1 = 105;
                        c.V0 = 8;
                        do {
                            Interrupts.Poll(c, m);
                            p.WriteU8(c.A0 + 7, (byte)(c.T2));
                            p.WriteU16(c.A0 + 26, (ushort)(c.T1));
                            p.WriteU16(c.A0 + 14, (ushort)(c.T0));
                            p.WriteU8(c.A0 + 12, (byte)(c.A3));
                            p.WriteU8(c.A0 + 13, (byte)(c.A2));
                            p.WriteU8(c.A0 + 24, (byte)(c.V0));
                            p.WriteU8(c.A0 + 25, (byte)(c.A1));
                            p.WriteU16(c.A0 + 38, (ushort)(c.V1));
                            p.WriteU16(c.A0 + 50, (ushort)(c.V0));
                            c.A0 = p.ReadU32(c.A0);
                        } while (c.A0 != 0);
                    }
                    // Picks which eight source halfwords to copy. The base is 0x80180000+3800,
                    // plus 16 bytes when S1+48 is nonzero and 32 more when the byte at
                    // 0x80040000-16738 is zero, so the start is 0, 16, 32 or 48 bytes in.
                    c.V0 = p.ReadU16(c.S1 + 48);
                    c.A2 = 0x80180000;
                    c.A2 = c.A2 + 3800;
                    // The destination halfword index is 133 when S1+48 is nonzero, otherwise 1045.
                    c.A3 = 133;
                    if (c.V0 != 0) {
                        c.A2 = c.A2 + 16;
                    } else {
                        c.A3 = 1045;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU8(c.V0 - 16738);
                    c.A1 = 0;
                    if (c.V0 == 0) {
                        c.A2 = c.A2 + 32;
                    }
                    // This is the same eight-halfword copy as in step 2, but in a single pass; the
                    // last write follows the loop for the same reason.
                    c.A3 = c.A3 << 1;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = p.ReadU16(c.A2);
                        c.A2 = c.A2 + 2;
                        c.V1 = c.A1 << 1;
                        c.V0 = 0x80070000;
                        c.V0 = p.ReadU32(c.V0 + 12420);
                        c.A1 = c.A1 + 1;
                        c.V0 = c.A3 + c.V0;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = (uint)((int)c.A1 < 8 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        p.WriteU16(c.V1, (ushort)(c.A0));
                    }
                    p.WriteU16(c.V1, (ushort)(c.A0));
                    // Target lookup: the table at 0x80180000+3872 has three signed halfwords per
                    // S1+48 value, chosen by the shared index at 0x80180000+3792. The entry
                    // address is 3872 + 6*S1[48] + 2*index, so S1+48 = 1 with index 2 reads offset
                    // 3882.
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 3872;
                    c.A0 = p.ReadU16(c.S1 + 48);
                    c.V1 = 0x80180000;
                    c.V1 = p.ReadU32(c.V1 + 3792);
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.A1;
                    // Records the index just used at S1+132, so step 1 issues a new move only when
                    // the shared index differs from it.
                    p.WriteU32(c.S1 + 132, c.V1);
                    c.V1 = c.V1 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = (uint)(short)p.ReadU16(c.V1);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)p.ReadU16(c.V1 + 12434);
                    // S0 becomes the target: the table entry minus the signed halfword at
                    // 0x80070000+12434.
                    c.S0 = c.V0 - c.V1;
                    c.V0 = 0x80180000;
                    // Reads back the value the tail stored at 0x80180000+3796 and undoes the same
                    // transform: subtract the halfword at 0x80070000+12434, and 256 more when
                    // S1+48 is nonzero. Initialization therefore starts from the value the last
                    // tail published.
                    c.V0 = p.ReadU16(c.V0 + 3796);
                    c.V0 = c.V0 - c.V1;
                    if (c.A0 != 0) {
                        c.V0 = c.V0 - 256;
                    }
                    p.WriteU16(c.S1 + 6, (ushort)(c.V0));
                    c.A0 = 1;
                    c.RA = 0x801B73C8;
                    // Step 1 is requested first; the two tests below may replace it with 3 (target
                    // below S1+6) or 4 (target above).
                    SetStep_are(c, m); /* Call */
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 6);
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    // When S1+48 is zero, a downward start also lowers S1+6 by 24. The second test
                    // rereads S1+6, so it sees this adjustment.
                    if (c.V0 != 0) {
                        c.A0 = 3;
                        c.RA = 0x801B73E4;
                        SetStep_are(c, m); /* Call */
                        c.V0 = p.ReadU16(c.S1 + 48);
                        if (c.V0 == 0) {
                            c.V0 = p.ReadU16(c.S1 + 6);
                            c.V0 = c.V0 - 24;
                            p.WriteU16(c.S1 + 6, (ushort)(c.V0));
                        }
                    }
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 6);
                    c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A0 = 4;
                        c.RA = 0x801B7420;
                        SetStep_are(c, m); /* Call */
                        c.V0 = p.ReadU16(c.S1 + 48);
                        // When S1+48 is nonzero, an upward start raises S1+6 by 23.
                        if (c.V0 != 0) {
                            c.V0 = p.ReadU16(c.S1 + 6);
                            c.V0 = c.V0 + 23;
                            p.WriteU16(c.S1 + 6, (ushort)(c.V0));
                        }
                    }
                    // The step halfword is forced to 2 here only when the byte at 0x80040000-16738
                    // is zero; otherwise it keeps whatever the SetStep_are calls left there.
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU8(c.V0 - 16738);
                    if (c.V0 != 0) {
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                        p.WriteU16(c.S1 + 44, (ushort)(c.V0));
                    }
                } else if (c.V1 == 1) {
                    // In step 1 with a nonzero GetPlayerCollisionWith_are result, bits of the
                    // halfword at 0x80090000+29840 move the shared index.
                    if (c.S2 != 0) {
                        c.V0 = 0x80090000;
                        c.V0 = p.ReadU16(c.V0 + 29840);
                        // Bit 4096 decrements the index and clamps a negative result to 0.
                        c.V0 = c.V0 & 4096;
                        if (c.V0 != 0) {
                            c.V0 = 0x80180000;
                            c.V0 = p.ReadU32(c.V0 + 3792);
                            c.V0 = c.V0 - 1;
                            c.At = 0x80180000;
                            p.WriteU32(c.At + 3792, c.V0);
                            if ((int)c.V0 < 0) {
                                c.At = 0x80180000;
                                p.WriteU32(c.At + 3792, 0);
                            }
                        }
                        c.V0 = 0x80090000;
                        c.V0 = p.ReadU16(c.V0 + 29840);
                        // Bit 16384 increments it and stores 2 whenever the result is 3 or more,
                        // so these input steps keep it within 0..2; from 2 an increment gives 3,
                        // which is stored back as 2.
                        c.V0 = c.V0 & 16384;
                        if (c.V0 != 0) {
                            c.V0 = 0x80180000;
                            c.V0 = p.ReadU32(c.V0 + 3792);
                            c.V0 = c.V0 + 1;
                            c.At = 0x80180000;
                            p.WriteU32(c.At + 3792, c.V0);
                            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                            if (c.V0 != 0) {
                                c.V0 = 2;
                            } else {
                                c.V0 = 2;
                                c.At = 0x80180000;
                                p.WriteU32(c.At + 3792, c.V0);
                            }
                        }
                    } else {
                        // Without contact, a countdown at S1+128 runs only while bit 0 of the word
                        // at 0x80070000+12064 is set and GetDistanceToPlayerX_are returns less
                        // than 104 (signed); otherwise it is reset to 96.
                        c.V0 = 0x80070000;
                        c.V0 = p.ReadU32(c.V0 + 12064);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0) {
                            c.V0 = 96;
                            p.WriteU16(c.S1 + 128, (ushort)(c.V0));
                        } else {
                            c.V0 = 96;
                            c.RA = 0x801B7510;
                            GetDistanceToPlayerX_are(c, m); /* Call */
                            c.V0 = (uint)((int)c.V0 < 104 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = 96;
                                p.WriteU16(c.S1 + 128, (ushort)(c.V0));
                            } else {
                                c.V0 = 96;
                                c.V0 = p.ReadU16(c.S1 + 128);
                                // Decrements the countdown and tests only its low 16 bits.
                                // Reaching zero sets the index once; the next call turns 0 into
                                // 0xFFFF, so the set does not repeat until a reset or a full wrap.
                                c.V0 = c.V0 - 1;
                                p.WriteU16(c.S1 + 128, (ushort)(c.V0));
                                c.V0 = c.V0 << 16;
                                if (c.V0 == 0) {
                                    c.V0 = 0x80070000;
                                    c.V0 = (uint)(short)p.ReadU16(c.V0 + 13278);
                                    c.V1 = 0x80070000;
                                    c.V1 = (uint)(short)p.ReadU16(c.V1 + 12434);
                                    c.A0 = p.ReadU16(c.S1 + 48);
                                    // The new index is the signed halfword at 0x80070000+13278
                                    // plus the signed halfword at 0x80070000+12434, plus 256 when
                                    // S1+48 is nonzero, shifted right arithmetically by 8. For
                                    // example, a sum of 300 with S1+48 zero gives 1.
                                    c.S0 = c.V0 + c.V1;
                                    if (c.A0 != 0) {
                                        c.S0 = c.S0 + 256;
                                    }
                                    c.V0 = (uint)((int)c.S0 >> 8);
                                    c.At = 0x80180000;
                                    p.WriteU32(c.At + 3792, c.V0);
                                }
                            }
                        }
                    }
                    // Whenever the shared index differs from the one recorded at S1+132, the new
                    // target is looked up as in step 0. Step 3 is chosen when target < S1+6,
                    // otherwise step 4, including when they are equal.
                    c.A1 = 0x80180000;
                    c.A1 = p.ReadU32(c.A1 + 3792);
                    c.V0 = p.ReadU32(c.S1 + 132);
                    if (c.A1 != c.V0) {
                        c.V1 = p.ReadU16(c.S1 + 48);
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 3872;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.A1 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.A0 = (uint)(short)p.ReadU16(c.V1);
                        c.V1 = 0x80070000;
                        c.V1 = (uint)(short)p.ReadU16(c.V1 + 12434);
                        c.V0 = (uint)(short)p.ReadU16(c.S1 + 6);
                        c.S0 = c.A0 - c.V1;
                        c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                        c.A0 = 4;
                        if (c.V0 != 0) {
                            c.A0 = 3;
                        }
                        c.RA = 0x801B75DC;
                        SetStep_are(c, m); /* Call */
                    }
                    // Storing the index afterwards means each change of index is acted on once.
                    c.V0 = 0x80180000;
                    c.V0 = p.ReadU32(c.V0 + 3792);
                    p.WriteU32(c.S1 + 132, c.V0);
                }
            } else {
                c.V0 = 4;
                // Step 4 animates with the table at 0x80180000+3864, then raises S1+6 by one per
                // call toward the target.
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 3864;
                    c.A1 = c.S1;
                    c.RA = 0x801B76C4;
                    AnimateEntity_are(c, m); /* Call */
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 3872;
                    // The incremented value is stored before the comparison and is compared as a
                    // sign-extended 16-bit number.
                    c.A0 = p.ReadU16(c.S1 + 6);
                    c.V1 = p.ReadU16(c.S1 + 48);
                    c.A0 = c.A0 + 1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80180000;
                    c.V1 = p.ReadU32(c.V1 + 3792);
                    c.V0 = c.V0 + c.A1;
                    p.WriteU16(c.S1 + 6, (ushort)(c.A0));
                    c.A0 = c.A0 << 16;
                    c.V1 = c.V1 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)(short)p.ReadU16(c.V1);
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)p.ReadU16(c.V0 + 12434);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.S0 = c.V1 - c.V0;
                    // The move stops once the new value passes the target. With target 100 and 99
                    // stored, the next call gives 100 and continues; the call after gives 101,
                    // stops, and S1+6 is set back to exactly 100.
                    c.A0 = (uint)((int)c.S0 < (int)c.A0 ? 1 : 0);
                    if (c.A0 != 0) {
                        c.V0 = 0x80040000;
                        // On arrival, calls the pointer at 0x80040000-14372 with A0 = 1653, snaps
                        // S1+6 to the target and hands step 1 to SetStep_are.
                        c.V0 = p.ReadU32(c.V0 - 14372);
                        c.A0 = 1653;
                        c.RA = 0x801B7734;
                        Dispatcher.Call(c, m, c.V0); /* Call */
                        c.A0 = 1;
                        p.WriteU16(c.S1 + 6, (ushort)(c.S0));
                        c.RA = 0x801B7740;
                        SetStep_are(c, m); /* Call */
                    } else {
                        c.V0 = 0x80040000;
                        // While moving, PlaySfxPositional_are(1549) runs when the low four bits of
                        // the word at 0x80040000-13928 are zero, that is, once every 16 values of
                        // that word.
                        c.V0 = p.ReadU32(c.V0 - 13928);
                        c.V0 = c.V0 & 15;
                        if (c.V0 == 0) {
                            c.A0 = 1549;
                            c.RA = 0x801B7768;
                            PlaySfxPositional_are(c, m); /* Call */
                        }
                        c.A0 = 0;
                        // On contact, calls the pointer at 0x80040000-14300 with A0 = 0 and A1 =
                        // 1, then adds 1 to the halfwords at 0x80070000+13278 and
                        // 0x80090000+29838, so both move with S1+6.
                        if (c.S2 != 0) {
                            c.V0 = 0x80040000;
                            c.V0 = p.ReadU32(c.V0 - 14300);
                            c.A1 = 1;
                            c.RA = 0x801B7784;
                            Dispatcher.Call(c, m, c.V0); /* Call */
                            c.A0 = 0x80090000;
                            c.A0 = c.A0 + 29838;
                            c.V0 = 0x80070000;
                            c.V0 = p.ReadU16(c.V0 + 13278);
                            c.V1 = p.ReadU16(c.A0);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            c.At = 0x80070000;
                            p.WriteU16(c.At + 13278, (ushort)(c.V0));
                            p.WriteU16(c.A0, (ushort)(c.V1));
                        }
                    }
                } else {
                    // The only step below 4 that reaches here is 3, since 0, 1 and 2 were taken
                    // above. It mirrors step 4, with S1+6 decreasing and stopping once the new
                    // value drops below the target.
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 255;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 3864;
                        c.A1 = c.S1;
                        c.RA = 0x801B75FC;
                        AnimateEntity_are(c, m); /* Call */
                        c.A1 = 0x80180000;
                        c.A1 = c.A1 + 3872;
                        c.A0 = p.ReadU16(c.S1 + 6);
                        c.V1 = p.ReadU16(c.S1 + 48);
                        c.A0 = c.A0 - 1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 1;
                        c.V1 = 0x80180000;
                        c.V1 = p.ReadU32(c.V1 + 3792);
                        c.V0 = c.V0 + c.A1;
                        p.WriteU16(c.S1 + 6, (ushort)(c.A0));
                        c.A0 = c.A0 << 16;
                        c.V1 = c.V1 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)(short)p.ReadU16(c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = (uint)(short)p.ReadU16(c.V0 + 12434);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.S0 = c.V1 - c.V0;
                        c.A0 = (uint)((int)c.A0 < (int)c.S0 ? 1 : 0);
                        if (c.A0 != 0) {
                            c.V0 = 0x80040000;
                            c.V0 = p.ReadU32(c.V0 - 14372);
                            c.A0 = 1653;
                            c.RA = 0x801B7734;
                            Dispatcher.Call(c, m, c.V0); /* Call */
                            c.A0 = 1;
                            p.WriteU16(c.S1 + 6, (ushort)(c.S0));
                            c.RA = 0x801B7740;
                            SetStep_are(c, m); /* Call */
                        } else {
                            c.V0 = 0x80040000;
                            c.V0 = p.ReadU32(c.V0 - 13928);
                            c.V0 = c.V0 & 15;
                            if (c.V0 == 0) {
                                c.A0 = 1549;
                                c.RA = 0x801B7678;
                                PlaySfxPositional_are(c, m); /* Call */
                            }
                            c.A0 = 0;
                            // On contact, subtracts 1 from the same two shared halfwords instead
                            // of adding.
                            if (c.S2 != 0) {
                                c.V0 = 0x80040000;
                                c.V0 = p.ReadU32(c.V0 - 14300);
                                c.A1 = 1;
                                c.RA = 0x801B7694;
                                Dispatcher.Call(c, m, c.V0); /* Call */
                                c.A0 = 0x80090000;
                                c.A0 = c.A0 + 29838;
                                c.V0 = 0x80070000;
                                c.V0 = p.ReadU16(c.V0 + 13278);
                                c.V1 = p.ReadU16(c.A0);
                                c.V0 = c.V0 - 1;
                                c.V1 = c.V1 - 1;
                                c.At = 0x80070000;
                                p.WriteU16(c.At + 13278, (ushort)(c.V0));
                                p.WriteU16(c.A0, (ushort)(c.V1));
                            }
                        }
                    } else {
                        c.V0 = 255;
                        // Step 255 calls SoTN_main.FntPrint with A0 = 0x801B0000+21240 and A1 =
                        // signed S1+86, then edits S1+86 from bits of the halfword at
                        // 0x80090000+29848.
                        if (c.V1 == c.V0) {
                            c.A1 = (uint)(short)p.ReadU16(c.S1 + 86);
                            c.A0 = 0x801B0000;
                            c.A0 = c.A0 + 21240;
                            c.RA = 0x801B7860;
                            SoTN_main.FntPrint(c, m); /* Call */
                            bool skipDown = false;
                            c.V0 = 0x80090000;
                            c.V0 = p.ReadU16(c.V0 + 29848);
                            c.V0 = c.V0 & 128;
                            // Bit 128 adds 1 to S1+86 only on the call where S1+48 is still zero,
                            // then latches S1+48 to 1. Releasing the bit clears the latch, so
                            // holding it counts once; in this step S1+48 serves as that latch.
                            if (c.V0 != 0) {
                                c.V0 = p.ReadU16(c.S1 + 48);
                                // While bit 128 is held and already latched, the bit-32 handling
                                // below is skipped for that call, so S1+46 is neither cleared nor
                                // tested.
                                if (c.V0 != 0) {
                                    skipDown = true;
                                } else {
                                    c.V0 = p.ReadU16(c.S1 + 86);
                                    c.V1 = p.ReadU16(c.S1 + 48);
                                    c.V0 = c.V0 + 1;
                                    c.V1 = c.V1 | 1;
                                    p.WriteU16(c.S1 + 86, (ushort)(c.V0));
                                    p.WriteU16(c.S1 + 48, (ushort)(c.V1));
                                }
                            } else {
                                p.WriteU16(c.S1 + 48, (ushort)(0));
                            }
                            if (!skipDown) {
                                c.V0 = 0x80090000;
                                c.V0 = p.ReadU16(c.V0 + 29848);
                                c.V0 = c.V0 & 32;
                                // Bit 32 works the same way with S1+46 as its latch, subtracting 1
                                // from S1+86.
                                if (c.V0 != 0) {
                                    c.V0 = p.ReadU16(c.S1 + 46);
                                    if (c.V0 == 0) {
                                        c.V0 = p.ReadU16(c.S1 + 86);
                                        c.V1 = p.ReadU16(c.S1 + 46);
                                        c.V0 = c.V0 - 1;
                                        c.V1 = c.V1 | 1;
                                        p.WriteU16(c.S1 + 86, (ushort)(c.V0));
                                        p.WriteU16(c.S1 + 46, (ushort)(c.V1));
                                    }
                                } else {
                                    p.WriteU16(c.S1 + 46, (ushort)(0));
                                }
                            }
                        }
                    }
                }
            }
            // The tail runs for every step except an initialization that destroyed the object. It
            // lays out the chain whose head is stored at S1+124, using S1+6 and S1+2.
            c.A0 = p.ReadU32(c.S1 + 124);
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 6);
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 2);
            // S0 starts at S1+6 - 143 and drops by 96 per record. Each visited record gets S0 at
            // +10, S1+2 - 4 at +8 and 2 at +50. The loop ends after the record whose next S0 falls
            // below -96, so with S1+6 = 300 the values written at +10 are 157, 61 and -35.
            c.S0 = c.V0 - 143;
            c.V1 = c.V1 - 4;
            if (c.A0 != 0) {
                c.A1 = 2;
                do {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.A0 + 10, (ushort)(c.S0));
                    c.S0 = c.S0 - 96;
                    c.V0 = (uint)((int)c.S0 < -96 ? 1 : 0);
                    p.WriteU16(c.A0 + 8, (ushort)(c.V1));
                    p.WriteU16(c.A0 + 50, (ushort)(c.A1));
                    c.A0 = p.ReadU32(c.A0);
                } while (c.V0 == 0 && c.A0 != 0);
                // Records left after that point get 8 at offset 50 instead of 2.
                c.V0 = 8;
                if (c.A0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        p.WriteU16(c.A0 + 50, (ushort)(c.V0));
                        c.A0 = p.ReadU32(c.A0);
                    } while (c.A0 != 0);
                }
                // V0 is reloaded as the sign-extended S1+6 because the loop reused V0 for its
                // test; when the chain is empty, V0 still holds the value read before the loop.
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 6);
            }
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)p.ReadU16(c.V1 + 12434);
            c.A0 = p.ReadU16(c.S1 + 48);
            // Publishes S1+6 plus the signed halfword at 0x80070000+12434, plus 256 when S1+48 is
            // nonzero, to the word at 0x80180000+3796 that step 0 reads back.
            c.V0 = c.V0 + c.V1;
            c.At = 0x80180000;
            p.WriteU32(c.At + 3796, c.V0);
            c.V0 = c.V0 + 256;
            if (c.A0 != 0) {
                c.At = 0x80180000;
                p.WriteU32(c.At + 3796, c.V0);
            }
            // Restores the saved values in the reverse of the prologue's stores and releases the
            // 40 bytes.
            c.RA = p.ReadU32(c.SP + 36);
            c.S2 = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void EntityElevatorGates(CpuContext c, IMemory m) { // EntityElevatorGates
            PSMemory p = (PSMemory)m;
            // Reserves 24 bytes and saves S0 and RA; S0 then keeps the object's address for the
            // whole call.
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            c.V1 = p.ReadU16(c.S0 + 44);
            c.V0 = 1;
            // V0 = (step < 2) lets the else-if handle step 0; the 16-bit read keeps the step
            // non-negative.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // Step 1 waits for the flag byte to turn nonzero, then calls the pointer at
            // 0x80040000-14372 with A0 = 1544 and adds 1 to the step, moving to 2.
            if (c.V1 == 1) {
                c.V0 = 0x80040000;
                c.V0 = p.ReadU8(c.V0 - 16738);
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 14372);
                    c.A0 = 1544;
                    c.RA = 0x801B7A80;
                    Dispatcher.Call(c, m, c.V0); /* Call */
                    c.V0 = p.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                }
            } else if (c.V0 != 0) {
                // Step 0 calls InitializeEntity_are, then stores 15 at S0+86 and 105 at S0+36. Bit
                // 0 of S0+48 writes 1 to S0+20; bit 256 writes 2048 to S0+30 and sets bit 4 in the
                // byte at S0+25.
                if (c.V1 == 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2808;
                    c.RA = 0x801B79F4;
                    InitializeEntity_are(c, m); /* Call */
                    c.V0 = 15;
                    p.WriteU16(c.S0 + 86, (ushort)(c.V0));
                    c.V0 = p.ReadU16(c.S0 + 48);
                    c.V1 = 105;
                    c.V0 = c.V0 & 1;
                    p.WriteU16(c.S0 + 36, (ushort)(c.V1));
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        p.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    }
                    c.V0 = p.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 256;
                    c.V1 = 2048;
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU8(c.S0 + 25);
                        p.WriteU16(c.S0 + 30, (ushort)(c.V1));
                        c.V0 = c.V0 | 4;
                        p.WriteU8(c.S0 + 25, (byte)(c.V0));
                    }
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU8(c.V0 - 16738);
                    // If the flag byte is already nonzero at initialization, the object is
                    // destroyed at once, so it survives initialization only while the flag is
                    // zero.
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801B7B2C;
                        DestroyEntity_are(c, m); /* Call */
                    }
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    // Step 2 uses S0+128 to count calls; its parity alternates S0+2 between +1 and
                    // -1.
                    c.V0 = p.ReadU16(c.S0 + 128);
                    c.V1 = p.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 & 1;
                    p.WriteU16(c.S0 + 128, (ushort)(c.V0));
                    // Bit 0 of S0+48 picks the direction: the word at S0+0 changes by 0xFFFEE000
                    // (-0x12000) when the bit is set and by +0x12000 when it is clear.
                    if (c.V1 != 0) {
                        c.V1 = 0xFFFE0000;
                        c.V0 = p.ReadU32(c.S0);
                        c.V1 = c.V1 | 0xE000;
                    } else {
                        c.V1 = 0x10000;
                        c.V0 = p.ReadU32(c.S0);
                        c.V1 = c.V1 | 0x2000;
                    }
                    c.V0 = c.V0 + c.V1;
                    p.WriteU32(c.S0, c.V0);
                    c.V0 = p.ReadU16(c.S0 + 128);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 1;
                    } else {
                        c.V0 = p.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 1;
                    }
                    p.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    // Keeps the object while signed S0+2 plus the signed halfword at
                    // 0x80070000+12430 lies in 41..247. Subtracting 41 and comparing unsigned
                    // against 207 folds both bounds into one test: a sum of 40 becomes 0xFFFFFFFF
                    // and 248 becomes 207, and both are destroyed.
                    c.V0 = (uint)(short)p.ReadU16(c.S0 + 2);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)p.ReadU16(c.V1 + 12430);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 - 41;
                    c.V0 = (uint)(c.V0 < 207u ? 1 : 0);
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801B7B2C;
                        DestroyEntity_are(c, m); /* Call */
                    }
                }
            }
            // Restores S0 and RA and releases the 24 bytes.
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
