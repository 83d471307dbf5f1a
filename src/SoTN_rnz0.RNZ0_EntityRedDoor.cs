/*
 * Advances one entity by a frame. The entity pointer arrives in A0 and is kept in S1, and the
 * 16-bit step at entity +0x2C picks one of six branches through a table. Most paths then
 * reposition a chain of 52-byte records and write four 16-bit entries into a grid addressed from
 * the word at 0x80073084. The branches share the entity fields +0x84, +0x64, +0x56 and +0x86, bit
 * 0x100 of +0x30 (which flips most choices), and the globals at 0x80072EF4 and 0x80072EFC. The
 * branch labelled L_Case0 is the only one shown that writes +0x64, which every later branch uses
 * to rebuild the record pointer; L_Case5 sets the step back to 1 once +0x84 settles on 0xC00.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        /// <summary>
        /// The method works only through the register fields of c and through memory. S0–S7, FP and
        /// RA are saved in a 0x40-byte frame and put back at L_Return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ0_EntityRedDoor(CpuContext c, IMemory m)
        {
            // All reads and writes go through the PSMemory view, so m must be a PSMemory;
            // otherwise this cast throws InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // Opens the 0x40-byte frame and spills every register this method overwrites. The slot
            // at SP+0x10 is left free for T1, which has to survive the rcos/rsin calls.
            c.SP -= 0x40; mem.WriteU32(c.SP + 0x1C, c.S1); /* Spill */
            // S1 keeps the entity pointer for the whole method because A0 is reused for call
            // arguments.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x3C, c.RA);
            mem.WriteU32(c.SP + 0x38, c.FP);
            mem.WriteU32(c.SP + 0x34, c.S7);
            mem.WriteU32(c.SP + 0x30, c.S6);
            mem.WriteU32(c.SP + 0x2C, c.S5);
            mem.WriteU32(c.SP + 0x28, c.S4);
            mem.WriteU32(c.SP + 0x24, c.S3);
            mem.WriteU32(c.SP + 0x20, c.S2);
            mem.WriteU32(c.SP + 0x18, c.S0);
            // Step values of 6 and above skip every branch: V1 keeps the step and control drops
            // straight to the shared tail after this if.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = (c.V1 < 6U) ? 1U : 0U;
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table entry sits at 0x801B0000 - 0x53FC + 4*step, that is 0x801AAC04 +
                // 4*step; for step 3 that is 0x801AAC10.
                c.At = 0x801B0000;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At - 0x53FC);
                uint bdispatch = c.V0;
                // The loaded word is compared with six known values to choose a local branch. Any
                // other value goes to Dispatcher.Call, and the method returns at once.
                if (bdispatch <= 0x801AF918) {
                    if (bdispatch == 0x801AF440) goto L_Case0;
                    if (bdispatch == 0x801AF78C) goto L_Case1;
                    if (bdispatch == 0x801AF918) goto L_Case2;
                }
                else {
                    if (bdispatch == 0x801AF9C8) goto L_Case3;
                    if (bdispatch == 0x801AFA14) goto L_Case4;
                    if (bdispatch == 0x801AFA5C) goto L_Case5;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
// First-frame setup. Runs InitializeEntity_rnz0 with the block at 0x801809D8, sets +0x54 to 7 and
// +0x56 to 1, stores the u16 at 0x800733FC minus 0x20 into +0x24, clears +0x14 and adds 0x1F to
// +0x6.
L_Case0:
                c.A0 = 0x80180000;
                c.A0 += 0x9D8;
                // RA is loaded with the address each call returns to before every call in this
                // method; the caller's own RA comes back from the frame at L_Return.
                c.RA = 0x801AF450;
                InitializeEntity_rnz0(c, m);
                c.V0 = 0x7;
                mem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x1;
                mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                c.V1 = mem.ReadU16(c.S1 + 0x30);
                mem.WriteU16(c.S1 + 0x14, (ushort)0);
                c.V0 -= 0x20;
                mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x6);
                // +0x86 becomes -4 (stored as 0xFFFC) when flag 0x100 is set and 4 when it is
                // clear. It is then added to +0x2, and the tail subtracts it again to get the base
                // column.
                c.V1 &= 0x100;
                c.V0 += 0x1F;
                if (c.V1 == 0U) {
                    mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                    c.V0 = 0xFFFFFFFC;
                    goto L_StoreOffset;
                }
                c.V0 = 0x4;
L_StoreOffset:
                mem.WriteU16(c.S1 + 0x86, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x2);
                c.V1 = mem.ReadU16(c.S1 + 0x86);
                c.A0 = 0x4;
                c.V0 += c.V1;
                mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                // Calls through the word at 0x8003C7B8 with A0=4 and A1=3. The low 16 bits of the
                // result, sign-extended, become the first record's index in +0x64.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x3;
                c.RA = 0x801AF4C4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                // A result of -1 is still stored in +0x64. Then 0x801B001C is called with the
                // entity, and the method returns without running the tail.
                if (c.V0 != c.V1) {
                    mem.WriteU32(c.S1 + 0x64, c.V0);
                } else {
                    mem.WriteU32(c.S1 + 0x64, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801AF4E0;
                    Dispatcher.Call(c, m, 0x801B001C);
                    goto L_Return;
                }
                // T0 walks a source table at 0x801811AC with 8 bytes per record, while S2 counts
                // records from 0.
                c.T0 = 0x80180000;
                c.T0 += 0x11AC;
                c.S2 = 0U;
                c.V1 = mem.ReadU32(c.S1 + 0x64);
                c.A0 = mem.ReadU16(c.S1 + 0x6);
                // Record address = 0x80086FEC + 52*index, built as ((3i << 2) + i) << 2. For index
                // 2 that gives 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                // A3 equals +0x6 as it was before the 0x1F added above, and A2 is 0x3E beyond
                // that.
                c.A3 = c.A0 - 0x1F;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                // Sets bit 0x800000 in the entity's +0x34 word.
                c.V1 = 0x800000;
                c.V0 |= c.V1;
                // S0 is zero only when 0x80086FEC + 52*index wraps to 0; in that case no record is
                // touched.
                if (c.S0 == 0U) {
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                } else {
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                    c.A2 = c.A0 + 0x1F;
                    c.A1 = 0x7F;
                    c.A0 = c.T0 + 7;
                    // Each record's first word links to the next record, and a zero link ends the
                    // walk. The loop fills every record in the chain, not a fixed count.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // The eight source bytes T0[0..7] go to record bytes +0xC, +0x18, +0x24,
                        // +0x30, +0xD, +0x19, +0x25 and +0x31, in that order. A0 is T0+7, so A0-6
                        // reads T0[1].
                        c.V0 = mem.ReadU8(c.T0);
                        mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 6);
                        mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 5);
                        mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 4);
                        mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 3);
                        mem.WriteU8(c.S0 + 0xD, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 2);
                        mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A0 - 1);
                        mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.A0);
                        c.V0 = 0x1F;
                        // Fixed 16-bit fields are set: +0x1A = 0x1F, +0xE = 0x198 and +0x32 = 6.
                        // +0x16 and +0xA get A3, +0x2E and +0x22 get A2, and +0x26 gets the same
                        // u16-minus-0x20 value stored to the entity's +0x24.
                        mem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x198;
                        mem.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                        mem.WriteU8(c.S0 + 0x31, (byte)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        mem.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0xA, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        c.V0 -= 0x20;
                        if (c.S2 != 0U) {
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        } else {
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 0xA, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        }
                        c.V0 = 0x6;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.V0 = 0x2;
                        // All twelve bytes at +0x4..+0x6, +0x10..+0x12, +0x1C..+0x1E and
                        // +0x28..+0x2A become 0x7F.
                        mem.WriteU8(c.S0 + 0x5, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x6, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x4, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x11, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x12, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x10, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x1D, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x1E, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x1C, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x29, (byte)c.A1);
                        mem.WriteU8(c.S0 + 0x2A, (byte)c.A1);
                        // Only one of records 1 and 2 gets bit 0x8 in +0x32: record 2 when flag
                        // 0x100 is clear, record 1 when it is set. This is the bit the tail loop
                        // uses to skip a record.
                        if (c.S2 != c.V0) {
                            mem.WriteU8(c.S0 + 0x28, (byte)c.A1);
                        } else {
                            mem.WriteU8(c.S0 + 0x28, (byte)c.A1);
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 &= 0x100;
                            if (c.V0 != 0U) {
                                c.V0 = 0x1;
                                goto L_CheckSecond;
                            }
                            c.V0 = 0x1;
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 |= 0x8;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.V0 = 0x1;
L_CheckSecond:
                        if (c.S2 != c.V0) {
                            // A0 moves 8 bytes along with T0, so both point into the next source
                            // row.
                            c.A0 += 0x8;
                        } else {
                            c.A0 += 0x8;
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 &= 0x100;
                            if (c.V0 != 0U) {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 |= 0x8;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        c.S2 += 0x1;
                        // Follows the link word to the next record; a zero link ends the fill.
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0U) {
                            break;
                        }
                        c.T0 += 0x8;
                    }
                    c.T0 += 0x8;
                }
                // The result of EntityIsNearPlayer_rnz0 picks the starting state. On zero, +0x84
                // becomes 0xC00 and the first three records (fewer if the chain is shorter) get
                // bit 0x8.
                c.A0 = c.S1;
                c.RA = 0x801AF690;
                EntityIsNearPlayer_rnz0(c, m);
                if (c.V0 == 0U) {
                    c.V0 = 0xC00;
                } else {
                    // On nonzero, the word at 0x8003C858 is called with 0x642, 0x60 and -6 when
                    // flag 0x100 is clear, and +0x84 starts at 0x1000. With the flag set, the call
                    // uses 6 and +0x84 starts at 0x800. The flag is read again after the -6 call,
                    // so if it has changed, the 6 call also runs and 0x800 wins.
                    c.V0 = 0xC00;
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 &= 0x100;
                    if (c.V0 != 0U) {
                        c.A0 = 0x642;
                    } else {
                        c.A0 = 0x642;
                        c.A1 = 0x60;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                        c.A2 = 0xFFFFFFFA;
                        c.RA = 0x801AF6C4;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V1 = 0x1000;
                        c.V0 &= 0x100;
                        if (c.V0 == 0U) {
                            mem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                            goto L_SetOpenStep;
                        }
                        mem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                        c.A0 = 0x642;
                    }
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0x6;
                    c.RA = 0x801AF6F4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x800;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
// Sets the step straight to 4 and clears +0x56 and the global at 0x800733E4. It also sets
// 0x80072EF4 to 0 and 0x80072EFC to 0x18.
L_SetOpenStep:
                    c.V0 = 0x4;
                    mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    c.V0 = 0x18;
                    mem.WriteU16(c.S1 + 0x56, (ushort)0);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x33E4, 0U);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EF4, 0U);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EFC, c.V0);
                    goto L_StepDone;
                }
                c.V1 = mem.ReadU32(c.S1 + 0x64);
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0U) {
                    c.S2 = 0U;
                    goto L_StepDone;
                }
                c.S2 = 0U;
                c.V1 = 0x3;
                // S2 is bumped before the test, so the loop marks records 0, 1 and 2 and stops
                // right after the third write, when S2 == 3.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x32);
                    c.S2 += 0x1;
                    c.V0 |= 0x8;
                    if (c.S2 == c.V1) {
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        goto L_StepDone;
                    }
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0U);
                goto L_StepDone;
// Stays in this step while the u16 at 0x800733EC equals the value returned from 0x801B038C.
// Otherwise it goes on only when the u16 at 0x80073404 is 1, or is 0x19 with a nonzero word at
// 0x8003C9A0.
L_Case1:
                c.S0 = 0x80070000;
                c.S0 = mem.ReadU16(c.S0 + 0x33EC);
                c.RA = 0x801AF79C;
                Dispatcher.Call(c, m, 0x801B038C);
                if (c.S0 == c.V0) {
                    c.V0 = 0x19;
                    goto L_StepDone;
                }
                c.V0 = 0x19;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x3404);
                if (c.V1 != c.V0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3660);
                    if (c.V0 != 0U) {
                        c.V0 = 0x1;
                        goto L_CheckNear;
                    }
                    c.V0 = 0x1;
                }
                if (c.V1 != c.V0) {
                    goto L_StepDone;
                }
// It also needs EntityIsNearPlayer_rnz0 to return nonzero. It then calls the word at 0x8003C858
// with 0x642, 0x60 and -6 or 6, using the same flag pattern as the setup branch.
L_CheckNear:
                c.A0 = c.S1;
                c.RA = 0x801AF7DC;
                EntityIsNearPlayer_rnz0(c, m);
                if (c.V0 == 0U) {
                    goto L_StepDone;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 != 0U) {
                    c.A0 = 0x642;
                } else {
                    c.A0 = 0x642;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801AF810;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 &= 0x100;
                    if (c.V0 == 0U) {
                        c.A0 = 0x642;
                        goto L_ShowPanels;
                    }
                    c.A0 = 0x642;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801AF83C;
                Dispatcher.Call(c, m, c.V0);
// Clears bit 0x8 on record 0 always, on record 1 when flag 0x100 is clear and on record 2 when it
// is set. Records after the third keep the bit.
L_ShowPanels:
                c.V0 = mem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0U) {
                    c.S2 = 0U;
                } else {
                    c.S2 = 0U;
                    c.A0 = 0x1;
                    c.V1 = 0x2;
                    do {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0) {
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 &= 0x100;
                            if (c.V0 == 0U) {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 &= 0xFFF7;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1) {
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 &= 0x100;
                            if (c.V0 != 0U) {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 &= 0xFFF7;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0U) {
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 &= 0xFFF7;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0U) {
                            break;
                        }
                        c.S2 += 0x1;
                    } while (true);
                    c.S2 += 0x1;
                }
                // Clears +0x56, sets 0x80072EF4 to 0 and 0x80072EFC to 2, then advances the step
                // by one through L_SetStep.
                c.V0 = 0x2;
                mem.WriteU16(c.S1 + 0x56, (ushort)0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0U);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 += 0x1;
                goto L_SetStep;
// Moves +0x84 by 0x20 per call: up toward 0x1000 when flag 0x100 is clear, down toward 0x800 when
// it is set, clamping at the target. The step advances on the call that reaches it; from 0xC00
// that takes 0x400 / 0x20 = 32 calls either way.
L_Case2:
                c.V0 = 0x18;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0U);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 == 0U) {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 += 0x20;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The compare uses the sign-extended 16-bit value, so any result from 0x1000
                    // up is clamped back to exactly 0x1000.
                    c.V0 = ((int)c.V0 < 0x1000) ? 1U : 0U;
                    if (c.V0 != 0U) {
                        c.V0 = 0x1000;
                    } else {
                        c.V0 = 0x1000;
                        mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                    c.V0 = 0x1000;
                    if (c.V1 != c.V0) {
                        goto L_StepDone;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 0x2C);
                    c.V0 += 0x1;
                    goto L_SetStep;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 -= 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A result below 0x801 (0x800 or less) is clamped to 0x800.
                c.V0 = ((int)c.V0 < 0x801) ? 1U : 0U;
                if (c.V0 == 0U) {
                    c.V0 = 0x800;
                } else {
                    c.V0 = 0x800;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x800;
                if (c.V1 != c.V0) {
                    goto L_StepDone;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 += 0x1;
                goto L_SetStep;
// If the signed word at 0x80072EFC is 4 or more, returns at once and skips the tail. Otherwise
// writes 0x2000 (flag set) or 0x8000 (flag clear) to 0x80072EF4 and 3 to 0x80072EFC, leaving the
// step unchanged.
L_Case3:
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x2EFC);
                c.V0 = ((int)c.V0 < 0x4) ? 1U : 0U;
                if (c.V0 == 0U) {
                    goto L_Return;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 != 0U) {
                    c.V0 = 0x2000;
                } else {
                    c.V0 = 0x2000;
                    c.V0 = 0x8000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x3;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                goto L_StepDone;
// Writes the opposite pair: 0x8000 with flag 0x100 set, 0x2000 with it clear, and 4 to 0x80072EFC.
// The step advances only once EntityIsNearPlayer_rnz0 returns zero.
L_Case4:
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 != 0U) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801AFA48;
                EntityIsNearPlayer_rnz0(c, m);
                if (c.V0 != 0U) {
                    goto L_StepDone;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 += 0x1;
                goto L_SetStep;
// Clears 0x80072EF4, sets 0x80072EFC to 4, and moves +0x84 toward 0xC00 by 0x20 per call: down
// with flag 0x100 clear, up with it set, clamping at 0xC00. From 0x1000 that takes 32 calls.
L_Case5:
                c.V0 = 0x4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0U);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 == 0U) {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 -= 0x20;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 0xC01) ? 1U : 0U;
                    if (c.V0 == 0U) {
                        c.V0 = 0xC00;
                        goto L_CheckClosed;
                    }
                    c.V0 = 0xC00;
                } else {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 += 0x20;
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 0xC00) ? 1U : 0U;
                    if (c.V0 != 0U) {
                        c.V0 = 0xC00;
                        goto L_CheckClosed;
                    }
                    c.V0 = 0xC00;
                }
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
// On the call that settles at 0xC00, every record in the chain gets bit 0x8. The word at
// 0x8003C858 is called with 0x64F, 0x60 and -6 or 6, +0x56 becomes 1, and the step is set to 1.
L_CheckClosed:
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0xC00;
                if (c.V1 != c.V0) {
                    goto L_StepDone;
                }
                c.V0 = mem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0U) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 0x32);
                        c.V0 |= 0x8;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0U);
                }
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 &= 0x100;
                if (c.V0 != 0U) {
                    c.A0 = 0x64F;
                } else {
                    c.A0 = 0x64F;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801AFB64;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 &= 0x100;
                    if (c.V0 == 0U) {
                        c.A0 = 0x64F;
                        goto L_SetActive;
                    }
                    c.A0 = 0x64F;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801AFB90;
                Dispatcher.Call(c, m, c.V0);
L_SetActive:
                c.V0 = 0x1;
                mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
// Shared exit of the branches that change the step; V0 holds the new step value.
L_SetStep:
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
// V1 must hold the step for the check below, the same as on the step ≥ 6 path.
L_StepDone:
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
            }
            // For any step other than 1, calls the words at 0x8003C820 (A0=1, A1=0x20) and
            // 0x8003C824 (A0=1, A1=1).
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.A0 = 0x1;
            } else {
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x801AFBC0;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37DC);
                c.A1 = 0x1;
                c.RA = 0x801AFBD8;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 = +0x2 - +0x86, then minus 1 with flag 0x100 set or plus 1 with it clear. For
            // +0x2 = 0x104 and +0x86 = 4 that is 0x101; only the low 16 bits matter, because every
            // use is a 16-bit write.
            c.A0 = mem.ReadU16(c.S1 + 0x2);
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 &= 0x100;
            if (c.V0 == 0U) {
                c.A0 -= c.V1;
            } else {
                c.A0 -= c.V1;
                c.S4 = c.A0 - 0x1;
                goto L_UpdatePanels;
            }
            c.S4 = c.A0 + 0x1;
L_UpdatePanels:
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // S3 is +0x84 sign-extended; it is the argument passed to SoTN_main.rcos and
            // SoTN_main.rsin and drives every threshold below.
            c.V1 = mem.ReadU16(c.S1 + 0x84);
            if (c.S0 == 0U) {
                c.S2 = 0U;
            } else {
                c.S2 = 0U;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                // T1 holds whether S3 < 0xE01. It is stored in the frame slot because it must
                // outlive the rcos/rsin calls, and it is reloaded before use.
                c.T1 = ((int)c.S3 < 0xE01) ? 1U : 0U;
                mem.WriteU32(c.SP + 0x10, c.T1); /* Spill t1 */
                // FP = (+0x84 & 0x3FF) >> 4, a level from 0 to 63; S6 = FP and S5 = FP + 0x3F. For
                // +0x84 = 0xC40 this gives FP = 4, S5 = 0x43, and 0x7F - FP = 0x7B.
                c.V0 = c.V1 & 0x3FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                do {
                    Interrupts.Poll(c, m);
                    // Records with bit 0x8 set in +0x32 are left untouched this frame.
                    c.V0 = mem.ReadU16(c.S0 + 0x32);
                    c.V0 &= 0x8;
                    if (c.V0 == 0U) {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 &= 0x100;
                        if (c.V0 == 0U) {
                            // Flag clear, record 0: +0x8 and +0x20 get S4 + 2*(rcos(S3) >> 8),
                            // which is kept in S7. +0x14 and +0x2C get +0x8 minus (3*(rsin(S3) >>
                            // 4)) >> 7, or +0x8 + 1 once S3 reaches 0xF81.
                            if (c.S2 != 0U) {
                                c.V0 = 0x1000;
                            } else {
                                c.V0 = 0x1000;
                                c.A0 = c.S3;
                                c.RA = 0x801AFC8C;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 <<= 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mem.WriteU16(c.S0 + 0x20, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 0x8, (ushort)c.S7);
                                c.RA = 0x801AFCAC;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 += c.V0;
                                c.V0 = mem.ReadU16(c.S0 + 0x8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 -= c.V1;
                                mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                c.V0 = ((int)c.S3 < 0xF81) ? 1U : 0U;
                                if (c.V0 == 0U) {
                                    c.V0 = mem.ReadU16(c.S0 + 0x8);
                                    c.V0 += 0x1;
                                    mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                }
                                c.T1 = mem.ReadU32(c.SP + 0x10); /* Reload t1 */
                                // Byte pairs +0xC/+0x24 and +0x18/+0x30 get 0xB1/0xB7 while S3 <
                                // 0xE01, and 0xB2/0xB6 otherwise.
                                if (c.T1 != 0U) {
                                    c.V0 = 0xB2;
                                } else {
                                    c.V0 = 0xB2;
                                    mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                    c.V0 = 0xB6;
                                    goto L_StoreLowerV;
                                }
                                c.V0 = 0xB1;
                                mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                c.V0 = 0xB7;
L_StoreLowerV:
                                mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                // The bytes at +0x10..+0x12 and +0x28..+0x2A get 0x3F when S3 is
                                // exactly 0x1000, and 0x7F - FP otherwise.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0) {
                                    c.V0 = 0x7F;
                                    goto L_SubtractFade;
                                }
                                c.V0 = 0x7F;
                                c.V0 = 0x3F;
                                goto L_StoreBackColor;
                            }
                            // With the flag clear, later records span from S4 to the S7 left by
                            // record 0 earlier in this same walk. Their bytes at +0x4..+0x6 and
                            // +0x1C..+0x1E get 0x3F when S3 is exactly 0x1000, and FP otherwise.
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                            if (c.S3 != c.V0) {
                                mem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                            } else {
                                mem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                                c.V0 = 0x3F;
                                goto L_StoreFrontColor;
                            }
                            mem.WriteU8(c.S0 + 0x5, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x6, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x4, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x1D, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x1E, (byte)c.S6);
                            mem.WriteU8(c.S0 + 0x1C, (byte)c.S6);
                            goto L_NextPanel;
                        }
                        // With the flag set, records after the first use S7 - 1 for +0x8/+0x20 and
                        // S4 for +0x14/+0x2C. Their bytes at +0x10 onward get 0x3F when S3 is
                        // exactly 0x800, and 0x3F - FP otherwise.
                        if (c.S2 != 0U) {
                            c.V0 = c.S7 - 0x1;
                            goto L_SecondPanel;
                        }
                        // With the flag set, record 0 mirrors the clear case: S7 = S4 +
                        // 2*(rcos(S3) >> 8) goes to +0x14/+0x2C. +0x8/+0x20 get that value plus
                        // (3*(rsin(S3) >> 4)) >> 7, or that value minus 1 while S3 < 0x880.
                        c.V0 = c.S7 - 0x1;
                        c.A0 = c.S3;
                        c.RA = 0x801AFD80;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 <<= 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                        mem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                        c.RA = 0x801AFDA0;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 0x14);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 += c.V1;
                        mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        c.V0 = ((int)c.S3 < 0x880) ? 1U : 0U;
                        if (c.V0 == 0U) {
                            c.V0 = ((int)c.S3 < 0xA00) ? 1U : 0U;
                        } else {
                            c.V0 = ((int)c.S3 < 0xA00) ? 1U : 0U;
                            c.V0 = mem.ReadU16(c.S0 + 0x14);
                            c.V0 -= 0x1;
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.V0 = ((int)c.S3 < 0xA00) ? 1U : 0U;
                        }
                        // 0xB2/0xB6 are written below S3 = 0xA00 and 0xB1/0xB7 above it. At
                        // exactly 0xA00 neither pair is written, so the bytes keep their previous
                        // values.
                        if (c.V0 == 0U) {
                            c.V0 = 0xB2;
                        } else {
                            c.V0 = 0xB2;
                            mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            c.V0 = 0xB6;
                            mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        }
                        c.V0 = ((int)c.S3 < 0xA01) ? 1U : 0U;
                        if (c.V0 != 0U) {
                            c.V0 = 0x800;
                        } else {
                            c.V0 = 0x800;
                            c.V0 = 0xB1;
                            mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            c.V0 = 0xB7;
                            mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            c.V0 = 0x800;
                        }
                        // The bytes at +0x4..+0x6 and +0x1C..+0x1E get 0x7F when S3 is exactly
                        // 0x800, and S5 = FP + 0x3F otherwise.
                        if (c.S3 != c.V0) {
                            c.V0 = 0x7F;
                            goto L_StoreFadeColor;
                        }
                        c.V0 = 0x7F;
L_StoreFrontColor:
                        mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                        goto L_NextPanel;
L_StoreFadeColor:
                        mem.WriteU8(c.S0 + 0x5, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x6, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x4, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x1D, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x1E, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x1C, (byte)c.S5);
                        goto L_NextPanel;
L_SecondPanel:
                        mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        c.V0 = 0x800;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)c.S4);
                        if (c.S3 != c.V0) {
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                        } else {
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                            c.V0 = 0x3F;
                            goto L_StoreBackColor;
                        }
                        c.V0 = 0x3F;
L_SubtractFade:
                        c.V0 -= c.FP;
L_StoreBackColor:
                        mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    }
L_NextPanel:
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0U) {
                        break;
                    }
                    c.S2 += 0x1;
                } while (true);
                c.S2 += 0x1;
            }
            // The tail writes four u16 values into the grid whose base address is the word at
            // 0x80073084, one value per row. The source is the 16-byte row at 0x80180B48 + 16 *
            // (byte at +0x30): its first four halfwords when +0x56 is nonzero, its last four when
            // it is zero.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            c.A0 = mem.ReadU8(c.S1 + 0x30);
            if (c.V0 == 0U) {
                c.S2 = 0U;
            } else {
                c.S2 = 0U;
                c.A3 = 0x80070000;
                c.A3 += 0x308E;
                c.V1 = 0x80180000;
                c.V1 += 0xB48;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 walks -0x18, -0x8, 0x8 and 0x18, giving four rows 16 units apart, centred on
                // +0x6.
                c.A1 = 0xFFFFFFE8;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    c.V1 = mem.ReadU16(c.A3 + 0x4);
                    // Row = (sign-extended (+0x6 + A1 + u16 at 0x80073092)) >> 4, and column =
                    // (+0x2 + u16 at 0x8007308E) >> 4, computed the same way. The index is column
                    // + 16*(row * word at 0x800730A4), and the address is base + 2*index. For
                    // example, +0x6 = 0x98 with a zero offset gives a first row of (0x98 - 0x18)
                    // >> 4 = 8.
                    c.V0 += c.A1;
                    c.V0 += c.V1;
                    c.V0 <<= 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long mult_s8 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mult_s8;
                    c.HI = (uint)(mult_s8 >> 32);
                    c.A0 = mem.ReadU16(c.A2);
                    c.A2 += 0x2;
                    c.S2 += 0x1;
                    c.S4 = mem.ReadU16(c.S1 + 0x2);
                    c.V1 = mem.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 <<= 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 <<= 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 <<= 1;
                    c.V0 += c.V1;
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = ((int)c.S2 < 0x4) ? 1U : 0U;
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.A1 += 0x10;
                } while (true);
                c.A1 += 0x10;
                goto L_Return;
            }
            // Same four-row walk as above, taking its values from the other half of the source
            // row.
            c.A3 = 0x80070000;
            c.A3 += 0x308E;
            c.V1 = 0x80180000;
            c.V1 += 0xB48;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x6);
                c.V1 = mem.ReadU16(c.A3 + 0x4);
                c.V0 += c.A1;
                c.V0 += c.V1;
                c.V0 <<= 16;
                c.V1 = mem.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                long mult_s7 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult_s7;
                c.HI = (uint)(mult_s7 >> 32);
                // Offset 8 from A2 selects halfwords 4..7 of the 16-byte row.
                c.A0 = mem.ReadU16(c.A2 + 0x8);
                c.A2 += 0x2;
                c.S2 += 0x1;
                c.S4 = mem.ReadU16(c.S1 + 0x2);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 <<= 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 <<= 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 <<= 1;
                c.V0 += c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = ((int)c.S2 < 0x4) ? 1U : 0U;
                if (c.V0 == 0U) {
                    break;
                }
                c.A1 += 0x10;
            } while (true);
            c.A1 += 0x10;
// Every exit except the unmatched-table return lands here. It restores RA, FP and S0–S7 from the
// frame and releases the 0x40 bytes.
L_Return:
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.FP = mem.ReadU32(c.SP + 0x38);
            c.S7 = mem.ReadU32(c.SP + 0x34);
            c.S6 = mem.ReadU32(c.SP + 0x30);
            c.S5 = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C); /* Reload s1 */
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP += 0x40;
        }
    }
}
