/*
 * Runs one frame of a door entity whose record address arrives in A0 and stays in S1. The u16 at
 * +0x2C is a step number; steps below 6 pick a handler through a table of addresses, and each
 * handler may store a new step. A shared tail then lays out each 52-byte segment record in the
 * linked list named by the index at +0x64, using the swing angle at +0x84. It then writes four
 * halfwords into a tile map, taking them from one half of a table entry chosen by +0x56. Bit 0x100
 * of the u16 at +0x30 mirrors nearly every choice. The handlers also write the global words at
 * 0x80072EF4 and 0x80072EFC.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// Expects A0 to hold the entity record address; every S1-relative read or write below is a
        /// field of that record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityRedDoor(CpuContext c, IMemory m)
        {
            // The explicit cast throws InvalidCastException if m is an IMemory implementation
            // other than PSMemory.
            PSMemory mem = (PSMemory)m;

            // Holds the table word so it can be compared against the six local handler addresses
            // before falling back to the dispatcher.
            uint gotoTarget;

            // The 0x40-byte frame holds S0 at 0x18, S1 through S7 at 0x1C to 0x34, FP at 0x38 and
            // RA at 0x3C; slot 0x10 is used later to carry the T1 angle test across the rcos and
            // rsin calls.
            c.SP -= 0x40;
            mem.WriteU32(c.SP + 0x1C, c.S1);
            // S1 keeps the entity address for the whole method because it is one of the
            // callee-saved registers spilled above.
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
            // The comparison is unsigned on a 16-bit value. Steps 6 and above run no handler and
            // go straight to the shared tail with V1 still holding the step.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V1 < 0x6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table word is read from 0x801A0000 + step*4 - 0x5144, which is 0x8019AEBC +
                // step*4. For step 3 it reads 0x8019AEC8.
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 0x5144);
                gotoTarget = c.V0;
                // The six known targets are split into two groups of three by address, and each
                // match jumps to the local label with the same number.
                if (gotoTarget <= 0x801A4794) {
                    if (gotoTarget == 0x801A42BC) goto L_801A42BC;
                    if (gotoTarget == 0x801A4608) goto L_801A4608;
                    if (gotoTarget == 0x801A4794) goto L_801A4794;
                } else {
                    if (gotoTarget == 0x801A4844) goto L_801A4844;
                    if (gotoTarget == 0x801A4890) goto L_801A4890;
                    if (gotoTarget == 0x801A48D8) goto L_801A48D8;
                }

                // Dispatch to function pointer
                Dispatcher.Call(c, m, c.V0);
                // On this path the dispatched code replaces the handler, and nothing below runs,
                // including the drawing tail and the register restore at L_Return.
                return;

            // Setup handler: initialises the record, moves it, claims a segment list, fills every
            // segment, and then picks an open or closed starting state.
            L_801A42BC:
                c.A0 = 0x80180000;
                // A0 = 0x8018047C is the argument handed to RBO2_InitializeEntity.
                c.A0 = c.A0 + 0x47C;
                c.RA = 0x801A42CC;
                RBO2_InitializeEntity(c, m);
                // +0x56 = 1 makes the tile writer at the end take the first eight bytes of its
                // table entry; 0 selects the second eight.
                c.V0 = 0x7;
                mem.WriteU16(c.S1 + 0x54, (ushort)(c.V0));
                c.V0 = 0x1;
                mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                c.V0 = 0x80070000;
                // The u16 at 0x800733FC minus 0x20 goes to +0x24; the segment loop stores the same
                // difference into each record's +0x26.
                c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                c.V1 = mem.ReadU16(c.S1 + 0x30);
                mem.WriteU16(c.S1 + 0x14, (ushort)(0));
                c.V0 = c.V0 - 0x20;
                mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
                // +0x6 is raised by 0x1F, so A3 and A2 below become the old value and the old
                // value + 0x3E. For example, 0x90 becomes 0xAF, giving edges 0x90 and 0xCE.
                c.V0 = mem.ReadU16(c.S1 + 0x6);
                c.V1 = c.V1 & 0x100;
                c.V0 = c.V0 + 0x1F;
                // Flag bit 0x100 picks the per-frame offset stored at +0x86: 4 when clear and -4
                // (0xFFFC as a u16) when set.
                if (c.V1 == 0) {
                    mem.WriteU16(c.S1 + 0x6, (ushort)(c.V0));
                } else {
                    mem.WriteU16(c.S1 + 0x6, (ushort)(c.V0));
                    c.V0 = 0xFFFFFFFC;
                    goto L_StoreStep;
                }
                c.V0 = 0x4;
            L_StoreStep:
                mem.WriteU16(c.S1 + 0x86, (ushort)(c.V0));
                // Adding +0x86 to +0x2 shifts the record 4 units one way or the other. Adding
                // 0xFFFC to a u16 and keeping the low 16 bits is the same as subtracting 4.
                c.V0 = mem.ReadU16(c.S1 + 0x2);
                c.V1 = mem.ReadU16(c.S1 + 0x86);
                c.A0 = 0x4;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0));
                // Calls the pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 3. The low 16 bits
                // of its result become the first-segment index kept at +0x64.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x3;
                c.RA = 0x801A4340;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extending the low half turns 0xFFFF into 0xFFFFFFFF, so it matches V1 = -1.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                // An index of -1 is stored, the entity is passed to 0x801A4E98, and the method
                // returns through L_Return without drawing or writing tiles.
                if (c.V0 != c.V1) {
                    mem.WriteU32(c.S1 + 0x64, (uint)(c.V0));
                } else {
                    mem.WriteU32(c.S1 + 0x64, (uint)(c.V0));
                    c.A0 = c.S1;
                    c.RA = 0x801A435C;
                    Dispatcher.Call(c, m, 0x801A4E98);
                    goto L_Return;
                }
                // T0 walks a source table at 0x8018101C, using eight bytes per segment; A0 = T0 +
                // 7 tracks the same entry from its last byte.
                c.T0 = 0x80180000;
                c.T0 = c.T0 + 0x101C;
                c.S2 = 0;
                c.V1 = mem.ReadU32(c.S1 + 0x64);
                c.A0 = mem.ReadU16(c.S1 + 0x6);
                // Computes the record address as 0x80086FEC + index*0x34 using shifts and adds
                // (3i, 12i, 13i, 52i). For index 2 this gives 0x80086FEC + 0x68 = 0x80087054, and
                // the same sequence recurs in three handlers and in the tail.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                // A3 is the pre-raise +0x6 (new value - 0x1F) and A2 is new value + 0x1F; they
                // become the top and bottom edges of every segment.
                c.A3 = c.A0 - 0x1F;
                // Sets bit 0x800000 in the word at +0x34 before any segment is touched.
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0) {
                    mem.WriteU32(c.S1 + 0x34, (uint)(c.V0));
                } else {
                    mem.WriteU32(c.S1 + 0x34, (uint)(c.V0));
                    c.A2 = c.A0 + 0x1F;
                    c.A1 = 0x7F;
                    c.A0 = c.T0 + 0x7;
                    // The first word of each record holds the next record's address, and 0 ends
                    // the list. S2 counts each record's position from 0.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Copies the eight source bytes into byte slots 0xC, 0x18, 0x24, 0x30 and
                        // then 0xD, 0x19, 0x25, 0x31. The drawing tail later rewrites the first
                        // four of these for record 0.
                        c.V0 = mem.ReadU8(c.T0);
                        mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A0 - 0x6);
                        mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A0 - 0x5);
                        mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A0 - 0x4);
                        mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A0 - 0x3);
                        mem.WriteU8(c.S0 + 0xD, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A0 - 0x2);
                        mem.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A0 - 0x1);
                        mem.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                        c.V1 = mem.ReadU8(c.A0);
                        c.V0 = 0x1F;
                        // Every segment gets the fixed halfwords 0x1F at +0x1A and 0x198 at +0xE.
                        mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0));
                        c.V0 = 0x198;
                        mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
                        mem.WriteU8(c.S0 + 0x31, (byte)(c.V1));
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        // Writes the vertical edges: A3 goes to +0xA and +0x16, A2 goes to +0x22
                        // and +0x2E, and the global-minus-0x20 value goes to +0x26. The S2 == 0
                        // branch repeats the same stores with the same values.
                        mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3));
                        mem.WriteU16(c.S0 + 0xA, (ushort)(c.A3));
                        mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A2));
                        mem.WriteU16(c.S0 + 0x22, (ushort)(c.A2));
                        c.V0 = c.V0 - 0x20;
                        if (c.S2 != 0) {
                            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                        } else {
                            mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3));
                            mem.WriteU16(c.S0 + 0xA, (ushort)(c.A3));
                            mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A2));
                            mem.WriteU16(c.S0 + 0x22, (ushort)(c.A2));
                        }
                        c.V0 = 0x6;
                        // +0x32 is reset to 6, which clears bit 0x8; the checks below may set 0x8
                        // again on one record.
                        mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        c.V0 = 0x2;
                        // Sets twelve colour bytes to 0x7F: 0x4 to 0x6, 0x10 to 0x12, 0x1C to 0x1E
                        // and 0x28 to 0x2A. These are the bytes the drawing tail shades later.
                        mem.WriteU8(c.S0 + 0x5, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x6, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x4, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x11, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x12, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x10, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x1D, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x1E, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x1C, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x29, (byte)(c.A1));
                        mem.WriteU8(c.S0 + 0x2A, (byte)(c.A1));
                        // With the flag clear, record 2 gets bit 0x8. With the flag set, record 2
                        // jumps ahead holding V0 = 1, which does not match S2 = 2, and record 1 is
                        // marked instead at the second check. Either way, exactly one of records 1
                        // and 2 is marked.
                        if (c.S2 != c.V0) {
                            mem.WriteU8(c.S0 + 0x28, (byte)(c.A1));
                        } else {
                            mem.WriteU8(c.S0 + 0x28, (byte)(c.A1));
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0) {
                                c.V0 = 0x1;
                                goto L_CheckSecondSegment;
                            }
                            c.V0 = 0x1;
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 | 0x8;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        }
                        c.V0 = 0x1;
                    L_CheckSecondSegment:
                        if (c.S2 != c.V0) {
                            c.A0 = c.A0 + 0x8;
                        } else {
                            c.A0 = c.A0 + 0x8;
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 | 0x8;
                                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                            }
                        }
                        c.S2 = c.S2 + 0x1;
                        // T0 advances by eight only when another record follows, so source entries
                        // stay paired with list positions.
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0) break;
                        c.T0 = c.T0 + 0x8;
                    }
                    c.T0 = c.T0 + 0x8;
                }
                // A zero result from func_801A41E8 leads to the closed start (angle 0xC00, first
                // three records marked). A nonzero result leads to the open start handled here.
                c.A0 = c.S1;
                c.RA = 0x801A450C;
                func_801A41E8(c, m);
                if (c.V0 == 0) {
                    c.V0 = 0xC00;
                } else {
                    c.V0 = 0xC00;
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    // Both branches call the pointer at 0x8003C858 with A0 = 0x642 and A1 = 0x60.
                    // A2 is -6 when the flag is clear and 6 when it is set.
                    if (c.V0 != 0) {
                        c.A0 = 0x642;
                    } else {
                        c.A0 = 0x642;
                        c.A1 = 0x60;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                        c.A2 = 0xFFFFFFFA;
                        c.RA = 0x801A4540;
                        Dispatcher.Call(c, m, c.V0);
                        // The flag is read again after the call. If it is still clear, the angle
                        // is set to 0x1000 and the second call is skipped; the +6 call and angle
                        // 0x800 follow only when the flag is set.
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V1 = 0x1000;
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0) {
                            mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1));
                            goto L_StartOpening;
                        }
                        mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1));
                        c.A0 = 0x642;
                    }
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0x6;
                    c.RA = 0x801A4570;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x800;
                    mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                // Both open starts set step 4 and clear +0x56. They zero the words at 0x800733E4
                // and 0x80072EF4 and put 0x18 in 0x80072EFC.
                L_StartOpening:
                    c.V0 = 0x4;
                    mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                    c.V0 = 0x18;
                    mem.WriteU16(c.S1 + 0x56, (ushort)(0));
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x33E4, (uint)(0));
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EF4, (uint)(0));
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EFC, (uint)(c.V0));
                    goto L_Update;
                }
                // Closed start: V0 still holds 0xC00 from the branch above, so the angle becomes
                // 0xC00.
                c.V1 = mem.ReadU32(c.S1 + 0x64);
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0) {
                    c.S2 = 0;
                    goto L_Update;
                }
                c.S2 = 0;
                // Marks records 0, 1 and 2 with bit 0x8 and stops after the third, or sooner if
                // the list ends; later records keep their setup flags.
                c.V1 = 0x3;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x32);
                    c.S2 = c.S2 + 0x1;
                    c.V0 = c.V0 | 0x8;
                    if (c.S2 == c.V1) {
                        mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        goto L_Update;
                    }
                    mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
                goto L_Update;

            // Waiting handler: it does nothing while the u16 at 0x800733EC equals the value
            // RBO2_GetSideToPlayer returns in V0.
            L_801A4608:
                c.S0 = 0x80070000;
                c.S0 = mem.ReadU16(c.S0 + 0x33EC);
                c.RA = 0x801A4618;
                RBO2_GetSideToPlayer(c, m);
                if (c.S0 == c.V0) {
                    c.V0 = 0x19;
                    goto L_Update;
                }
                // Continues only if the u16 at 0x80073404 is 1, or is 0x19 while the word at
                // 0x8003C9A0 is nonzero. For 0x19 with a zero word, V0 becomes 1, 0x19 differs
                // from 1, and the handler ends at L_Update.
                c.V0 = 0x19;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x3404);
                if (c.V1 != c.V0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3660);
                    if (c.V0 != 0) {
                        c.V0 = 0x1;
                        goto L_CheckOpen;
                    }
                    c.V0 = 0x1;
                }
                if (c.V1 != c.V0) goto L_Update;
            L_CheckOpen:
                c.A0 = c.S1;
                c.RA = 0x801A4658;
                // func_801A41E8 must also return nonzero, or the step stays as it is.
                func_801A41E8(c, m);
                if (c.V0 == 0) goto L_Update;
                // Makes the same 0x642 call pair as the open start, with A2 of -6 when the flag is
                // clear and 6 when it is set.
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0) {
                    c.A0 = 0x642;
                } else {
                    c.A0 = 0x642;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801A468C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0) {
                        c.A0 = 0x642;
                        goto L_ShowSegments;
                    }
                    c.A0 = 0x642;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801A46B8;
                Dispatcher.Call(c, m, c.V0);
            // Clears bit 0x8 on record 0 unconditionally, on record 1 only when the flag is clear,
            // and on record 2 only when it is set. The drawing tail lays out only records with 0x8
            // clear.
            L_ShowSegments:
                c.V0 = mem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0) {
                    c.S2 = 0;
                } else {
                    c.S2 = 0;
                    c.A0 = 0x1;
                    c.V1 = 0x2;
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0) {
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                            }
                        }
                        if (c.S2 == c.V1) {
                            c.V0 = mem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                            }
                        }
                        if (c.S2 == 0) {
                            c.V0 = mem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        }
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0) break;
                        c.S2 = c.S2 + 0x1;
                    }
                    c.S2 = c.S2 + 0x1;
                }
                // Clears +0x56 so the tile writer uses the second half of its entry. It zeroes
                // 0x80072EF4, stores 2 in 0x80072EFC and advances the step by one.
                c.V0 = 0x2;
                mem.WriteU16(c.S1 + 0x56, (ushort)(0));
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, (uint)(0));
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, (uint)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_StoreState;

            // Swinging handler: moves the angle by 0x20 each call, up to 0x1000 when the flag is
            // clear and down to 0x800 when it is set. The step advances on the call that reaches
            // the limit; from 0xC00 that is 0x400 / 0x20 = 32 calls.
            L_801A4794:
                c.V0 = 0x18;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, (uint)(0));
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, (uint)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x20;
                    mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The value is compared signed after the 16-bit sign extension, so any result
                    // of 0x1000 or more is clamped to exactly 0x1000 and the equality test below
                    // can fire.
                    c.V0 = (uint)((int)c.V0 < 0x1000 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x1000;
                    } else {
                        c.V0 = 0x1000;
                        mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                    }
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                    c.V0 = 0x1000;
                    if (c.V1 != c.V0) goto L_Update;
                    c.V0 = mem.ReadU16(c.S1 + 0x2C);
                    c.V0 = c.V0 + 0x1;
                    goto L_StoreState;
                }
                // In the mirrored direction, any result of 0x800 or less is clamped to exactly
                // 0x800.
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 - 0x20;
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0x800;
                } else {
                    c.V0 = 0x800;
                    mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x800;
                if (c.V1 != c.V0) goto L_Update;
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_StoreState;

            // If the word at 0x80072EFC is 4 or more (signed), the handler goes straight to
            // L_Return. That skips the step-dependent calls, the segment layout and the tile
            // writes for this frame.
            L_801A4844:
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x2EFC);
                c.V0 = (uint)((int)c.V0 < 0x4 ? 1 : 0);
                if (c.V0 == 0) goto L_Return;
                // Otherwise it stores 0x2000 (flag set) or 0x8000 (flag clear) in 0x80072EF4 and 3
                // in 0x80072EFC, without changing the step.
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0) {
                    c.V0 = 0x2000;
                } else {
                    c.V0 = 0x2000;
                    c.V0 = 0x8000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, (uint)(c.V0));
                c.V0 = 0x3;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, (uint)(c.V0));
                goto L_Update;

            // Stores the opposite pairing in 0x80072EF4: 0x8000 when the flag is set and 0x2000
            // when it is clear. It stores 4 in 0x80072EFC.
            L_801A4890:
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, (uint)(c.V0));
                c.V0 = 0x4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, (uint)(c.V0));
                // The step advances only once func_801A41E8 returns zero; while it returns
                // nonzero, this handler repeats each frame.
                c.A0 = c.S1;
                c.RA = 0x801A48C4;
                func_801A41E8(c, m);
                if (c.V0 != 0) goto L_Update;
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_StoreState;

            // Closing handler: moves the angle by 0x20 each call toward 0xC00, down from 0x1000
            // when the flag is clear and up from 0x800 when it is set. From either limit this
            // takes 32 calls.
            L_801A48D8:
                c.V0 = 0x4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, (uint)(0));
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, (uint)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 - 0x20;
                    mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Flag clear: any value of 0xC00 or less is clamped to 0xC00. Flag set
                    // (below): any value of 0xC00 or more is clamped. In both cases the angle
                    // lands exactly on 0xC00.
                    c.V0 = (uint)((int)c.V0 < 0xC01 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 0xC00;
                        goto L_CheckClosed;
                    }
                    c.V0 = 0xC00;
                } else {
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x20;
                    mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0xC00 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0xC00;
                        goto L_CheckClosed;
                    }
                    c.V0 = 0xC00;
                }
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V0));
            L_CheckClosed:
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.V0 = 0xC00;
                if (c.V1 != c.V0) goto L_Update;
                c.V0 = mem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                // Once the angle reaches 0xC00, every record in the list gets bit 0x8, so the
                // drawing tail lays out none of them.
                if (c.S0 != 0) {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 0x32);
                        c.V0 = c.V0 | 0x8;
                        mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // Makes the same paired call pattern as the opening sound, with A0 = 0x64F and A2
                // of -6 when the flag is clear and 6 when it is set.
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0) {
                    c.A0 = 0x64F;
                } else {
                    c.A0 = 0x64F;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801A49E0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0) {
                        c.A0 = 0x64F;
                        goto L_AfterCloseSound;
                    }
                    c.A0 = 0x64F;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801A4A0C;
                Dispatcher.Call(c, m, c.V0);
            L_AfterCloseSound:
                c.V0 = 0x1;
                mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
            // Every handler that changes state ends here with the new step in V0; L_Update reloads
            // the step into V1 for the tail.
            L_StoreState:
                mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            L_Update:
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
            }
            // Step 1 skips the two calls through the pointers at 0x8003C820 (A0 = 1, A1 = 0x20)
            // and 0x8003C824 (A0 = 1, A1 = 1). Every other step that reaches here makes both
            // calls, including steps of 6 and above.
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.A0 = 0x1;
            } else {
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x801A4A3C;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37DC);
                c.A1 = 0x1;
                c.RA = 0x801A4A54;
                Dispatcher.Call(c, m, c.V0);
            }
            // The hinge position S4 is +0x2 minus the +0x86 offset, then +1 when the flag is clear
            // or -1 when it is set. For example, with +0x2 = 0x104 and offset 4 it is 0x101; with
            // offset 0xFFFC it is 0x107 once only the low 16 bits are stored.
            c.A0 = mem.ReadU16(c.S1 + 0x2);
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                c.A0 = c.A0 - c.V1;
            } else {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 1;
                goto L_AfterHinge;
            }
            c.S4 = c.A0 + 1;
        L_AfterHinge:
            c.V0 = mem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            c.V1 = mem.ReadU16(c.S1 + 0x84);
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                // T1 is the test angle < 0xE01. It is kept in stack slot 0x10 and reloaded after
                // the rcos and rsin calls.
                c.T1 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
                mem.WriteU32(c.SP + 0x10, (uint)(c.T1));
                // FP is (angle & 0x3FF) >> 4, in the range 0 to 0x3F. For example, 0xC00 and
                // 0x1000 give 0 and 0xE00 gives 0x20. S6 is FP and S5 is FP + 0x3F for the shading
                // below.
                c.V0 = c.V1 & 0x3FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Records with bit 0x8 set are skipped entirely; their coordinates and colours
                    // keep whatever values they last had.
                    c.V0 = mem.ReadU16(c.S0 + 0x32);
                    c.V0 = c.V0 & 0x8;
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0) {
                            // Flag clear, record 0: the far x edge S7 is S4 + (rcos(angle) >> 8) *
                            // 2. An rcos result of 0x800 gives S4 + 16, and S7 is kept for the
                            // later records of this pass.
                            if (c.S2 != 0) {
                                c.V0 = 0x1000;
                            } else {
                                c.V0 = 0x1000;
                                c.A0 = c.S3;
                                c.RA = 0x801A4B08;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mem.WriteU16(c.S0 + 0x20, (ushort)(c.S7));
                                mem.WriteU16(c.S0 + 0x8, (ushort)(c.S7));
                                c.RA = 0x801A4B28;
                                // The near edge is offset by ((rsin(angle) >> 4) * 3) >> 7. An
                                // rsin result of 0x1000 gives 0x300 >> 7 = 6, so +0x14 and +0x2C
                                // become +0x8 - 6.
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU16(c.S0 + 0x8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                                mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                                // At angles of 0xF81 and above, that offset is replaced by a fixed
                                // +0x8 + 1.
                                c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU16(c.S0 + 0x8);
                                    c.V0 = c.V0 + 0x1;
                                    mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                                    mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                                }
                                // Angles below 0xE01 store bytes 0xB1 and 0xB7; other angles store
                                // 0xB2 and 0xB6. The first value goes to +0xC and +0x24, the
                                // second to +0x18 and +0x30.
                                c.T1 = mem.ReadU32(c.SP + 0x10);
                                if (c.T1 != 0) {
                                    c.V0 = 0xB2;
                                } else {
                                    c.V0 = 0xB2;
                                    mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                                    c.V0 = 0xB6;
                                    goto L_StoreTexture;
                                }
                                c.V0 = 0xB1;
                                mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                                c.V0 = 0xB7;
                            L_StoreTexture:
                                mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                                mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                                // At exactly 0x1000 the bottom colour bytes get 0x3F. Otherwise
                                // they get 0x7F - FP, for example 0x7F - 0x20 = 0x5F at angle
                                // 0xE00.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0) {
                                    c.V0 = 0x7F;
                                    goto L_ShadeBottomByAngle;
                                }
                                c.V0 = 0x7F;
                                c.V0 = 0x3F;
                                goto L_ShadeBottom;
                            }
                            // Flag clear, later records span from the hinge S4 to the S7 computed
                            // for record 0 in this pass. V0 still holds 0x1000 from the branch
                            // test, so the top colour is 0x3F at exactly 0x1000 and FP otherwise.
                            mem.WriteU16(c.S0 + 0x20, (ushort)(c.S4));
                            mem.WriteU16(c.S0 + 0x8, (ushort)(c.S4));
                            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S7));
                            if (c.S3 != c.V0) {
                                mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7));
                            } else {
                                mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7));
                                c.V0 = 0x3F;
                                goto L_ShadeTop;
                            }
                            mem.WriteU8(c.S0 + 0x5, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x6, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x4, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x1D, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x1E, (byte)(c.S6));
                            mem.WriteU8(c.S0 + 0x1C, (byte)(c.S6));
                            goto L_NextSegment;
                        }
                        // Flag set, record 0: same formulas mirrored. S7 becomes the +0x14 and
                        // +0x2C edge, and the rsin offset is added to form +0x8 and +0x20.
                        if (c.S2 != 0) {
                            c.V0 = c.S7 - 0x1;
                            goto L_FlippedOuterSegment;
                        }
                        c.V0 = c.S7 - 0x1;
                        c.A0 = c.S3;
                        c.RA = 0x801A4BFC;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S7));
                        mem.WriteU16(c.S0 + 0x14, (ushort)(c.S7));
                        c.RA = 0x801A4C1C;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 0x14);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                        // At angles below 0x880, the +0x8 and +0x20 edge is replaced by +0x14 - 1.
                        c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        } else {
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                            c.V0 = mem.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 - 0x1;
                            mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        }
                        // Angles below 0xA00 store 0xB2 and 0xB6, and angles above 0xA00 store
                        // 0xB1 and 0xB7. At exactly 0xA00 neither pair is written, so those bytes
                        // keep their previous values.
                        if (c.V0 == 0) {
                            c.V0 = 0xB2;
                        } else {
                            c.V0 = 0xB2;
                            mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                            c.V0 = 0xB6;
                            mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                        }
                        c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x800;
                        } else {
                            c.V0 = 0x800;
                            c.V0 = 0xB1;
                            mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                            c.V0 = 0xB7;
                            mem.WriteU8(c.S0 + 0x30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                            c.V0 = 0x800;
                        }
                        // The top colour bytes get 0x7F at exactly 0x800 and S5 (FP + 0x3F) at any
                        // other angle.
                        if (c.S3 != c.V0) {
                            c.V0 = 0x7F;
                            goto L_ShadeTopByAngle;
                        }
                        c.V0 = 0x7F;
                    L_ShadeTop:
                        mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x1D, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x1E, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x1C, (byte)(c.V0));
                        goto L_NextSegment;
                    L_ShadeTopByAngle:
                        mem.WriteU8(c.S0 + 0x5, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x6, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x4, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x1D, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x1E, (byte)(c.S5));
                        mem.WriteU8(c.S0 + 0x1C, (byte)(c.S5));
                        goto L_NextSegment;
                    // Flag set, later records run from S7 - 1 back to the hinge S4. The bottom
                    // colour is 0x3F at exactly 0x800 and 0x3F - FP otherwise; that value cannot
                    // go below 0 because FP is at most 0x3F.
                    L_FlippedOuterSegment:
                        mem.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                        c.V0 = 0x800;
                        mem.WriteU16(c.S0 + 0x2C, (ushort)(c.S4));
                        if (c.S3 != c.V0) {
                            mem.WriteU16(c.S0 + 0x14, (ushort)(c.S4));
                        } else {
                            mem.WriteU16(c.S0 + 0x14, (ushort)(c.S4));
                            c.V0 = 0x3F;
                            goto L_ShadeBottom;
                        }
                        c.V0 = 0x3F;
                    // Shared by two paths: V0 holds 0x7F for flag-clear record 0 and 0x3F for
                    // flag-set later records before FP is subtracted.
                    L_ShadeBottomByAngle:
                        c.V0 = c.V0 - c.FP;
                    L_ShadeBottom:
                        mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x29, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x2A, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 0x28, (byte)(c.V0));
                    }
                L_NextSegment:
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 0x1;
                }
                c.S2 = c.S2 + 0x1;
            }
            // +0x56 selects the table half. The low byte of +0x30 (which does not include bit
            // 0x100) selects a 16-byte entry in the table at 0x80180524.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            c.A0 = mem.ReadU8(c.S1 + 0x30);
            if (c.V0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                // A3 points at 0x8007308E. Relative to it, +0 is an x offset, +4 is a y offset and
                // +0x16 is the row width word.
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 0x308E;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x524;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Row = (+0x6 + A1 + y offset), sign-extended from 16 bits and shifted right
                    // by 4. A1 takes the values -0x18, -0x8, 0x8 and 0x18. With +0x6 = 0x80 and a
                    // zero y offset, the rows are 6, 7, 8 and 9.
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    c.V1 = mem.ReadU16(c.A3 + 0x4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    { long prod = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)prod; c.HI = (uint)(prod >> 32); }
                    // Copies the next halfword of the chosen entry's first eight bytes; A2 moves
                    // by two each pass.
                    c.A0 = mem.ReadU16(c.A2);
                    c.A2 = c.A2 + 0x2;
                    c.S2 = c.S2 + 0x1;
                    // Column = (+0x2 + x offset), sign-extended from 16 bits and shifted right by
                    // 4. For example, 0x104 with a zero offset gives 0x10.
                    c.S4 = mem.ReadU16(c.S1 + 0x2);
                    c.V1 = mem.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    // The target halfword index is ((row * width) << 4) + column. It is doubled
                    // into a byte offset and added to the base word at 0x80073084.
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.V0, (ushort)(c.A0));
                    // S2 counts 1 to 4, so exactly four halfwords are written on this branch.
                    c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.A1 = c.A1 + 0x10;
                }
                c.A1 = c.A1 + 0x10;
                goto L_Return;
            }
            // Same four-row write as above, except that A2 + 8 reads the entry's second eight
            // bytes. This path runs when +0x56 is zero.
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x524;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 0x6);
                c.V1 = mem.ReadU16(c.A3 + 0x4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                { long prod = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)prod; c.HI = (uint)(prod >> 32); }
                c.A0 = mem.ReadU16(c.A2 + 0x8);
                c.A2 = c.A2 + 0x2;
                c.S2 = c.S2 + 0x1;
                c.S4 = mem.ReadU16(c.S1 + 0x2);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)(c.A0));
                c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
                if (c.V0 == 0) break;
                c.A1 = c.A1 + 0x10;
            }
            c.A1 = c.A1 + 0x10;
        // Reached by every path except the direct dispatch near the top. It restores RA, FP and S0
        // through S7 from the frame and releases its 0x40 bytes.
        L_Return:
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.FP = mem.ReadU32(c.SP + 0x38);
            c.S7 = mem.ReadU32(c.SP + 0x34);
            c.S6 = mem.ReadU32(c.SP + 0x30);
            c.S5 = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }
    }
}
