/*
 * Runs one frame of a step-driven object whose record address arrives in A0 and stays in S1. The
 * halfword at +44 is the step. For steps 0 to 5 it is turned into a code address through a
 * four-byte table, and the switch runs the handler for that address. The handlers allocate a
 * linked list of 52-byte nodes, move an angle held at +132 in steps of 32, set or clear flag 8 on
 * list nodes and write the words at 0x80072EF4 and 0x80072EFC. Unless a handler sets skipRender, a
 * shared pass then places every unflagged node from rcos and rsin of the angle and writes four
 * halfwords into a grid. The first handler must store a valid index at +100, because every later
 * step and the drawing pass find the list from it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// Expects the record address in A0 and treats register values as the shared calling state. On
    /// every path except the default case, it restores SP, RA, FP and S0–S7 from its 0x40-byte
    /// frame before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityRedDoor(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        // Set by the destroy path and by the wait case. Both the step reload and the whole drawing
        // pass are skipped, and control goes straight to the register restore.
        bool skipRender = false;

        // Saves callee-saved registers in a 0x40 frame. SP+16 is left free and is used later as
        // scratch for the angle test. S1 takes the record address so it survives every call below.
        c.SP = c.SP - 0x40u;
        mem.WriteU32 ((uint)(c.SP + 0x1C), c.S1);
        c.S1 = c.A0;
        mem.WriteU32 ((uint)(c.SP + 0x3C), c.RA);
        mem.WriteU32 ((uint)(c.SP + 0x38), c.FP);
        mem.WriteU32 ((uint)(c.SP + 0x34), c.S7);
        mem.WriteU32 ((uint)(c.SP + 0x30), c.S6);
        mem.WriteU32 ((uint)(c.SP + 0x2C), c.S5);
        mem.WriteU32 ((uint)(c.SP + 0x28), c.S4);
        mem.WriteU32 ((uint)(c.SP + 0x24), c.S3);
        mem.WriteU32 ((uint)(c.SP + 0x20), c.S2);
        mem.WriteU32 ((uint)(c.SP + 0x18), c.S0);

        // Only steps 0 to 5 go through the table. A larger step skips the switch with V1 still
        // holding it, so the drawing pass sees a step other than 1.
        c.V1 = mem.ReadU16 ((uint)(c.S1 + 0x2C));
        c.V0 = (uint)((c.V1 < 0x6) ? 1 : 0);

        if (c.V0 == 0U) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The table starts at 0x80180000 - 0x5E7C = 0x8017A184. For example, step 2 reads the
            // word at 0x8017A18C.
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x5E7Cu);
            uint target = c.V0;

            // The case is chosen by the address read from the table, not by the step number. An
            // address not listed here falls to the default case.
            switch (target) {
                case 0x801A2CA8u: {
                    // Calls 0x801A4594 with A0 = 0x8018054C before any field of the record is set.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x54Cu;
                    c.RA = 0x801A2CB8u;
                    Dispatcher.Call(c, m, 0x801A4594u);
                    c.V0 = 7u;
                    mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    // The halfword at 0x800733FC less 32 goes to +36. The same value less 32 is
                    // also written to +38 of every node below.
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                    c.V1 = mem.ReadU16(c.S1 + 48u);
                    mem.WriteU16(c.S1 + 20u, 0);
                    c.V0 = c.V0 - 32u;
                    mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    // +6 grows by 31, and the node loop below derives its two bounds from this new
                    // value.
                    c.V0 = mem.ReadU16(c.S1 + 6u);
                    c.V1 = c.V1 & 256u;
                    c.V0 = c.V0 + 31u;
                    mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    // +134 becomes 4 when flag 0x100 of +48 is clear and -4 (stored as 0xFFFC)
                    // when it is set. It is then added to +2. For example, +2 = 100 with the flag
                    // clear becomes 104.
                    c.V0 = c.V1 == 0u ? 4u : 0xFFFFFFFCu;
                    mem.WriteU16(c.S1 + 134u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 2u);
                    c.V1 = mem.ReadU16(c.S1 + 134u);
                    c.A0 = 4u;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    // Calls the function whose address is stored at 0x80040000 - 0x3848, with A0 =
                    // 4 and A1 = 3. Its V0 is sign-extended from 16 bits, so a returned 0xFFFF
                    // becomes -1.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 3u;
                    c.RA = 0x801A2D2Cu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    // The index is stored at +100 even when it is -1. A -1 destroys the record and
                    // skips drawing, so no node list is ever walked for it.
                    mem.WriteU32(c.S1 + 100u, c.V0);
                    if (c.V0 == c.V1) {
                        c.A0 = c.S1;
                        c.RA = 0x801A2D48u;
                        DestroyEntity_rcen(c, m);
                        skipRender = true;
                        break;
                    }

                    c.T0 = 0x80180000u;
                    c.T0 = c.T0 + 0xE78u;
                    c.S2 = 0u;
                    c.V1 = mem.ReadU32(c.S1 + 100u);
                    c.A0 = mem.ReadU16(c.S1 + 6u);
                    // Computes index*52 with shifts and adds: x<<1 plus x gives 3x, <<2 gives 12x,
                    // plus x gives 13x, <<2 gives 52x. For example, index 2 gives 104, so the
                    // first node is at 0x80086FEC + 0x68 = 0x80087054. The same sequence is
                    // repeated wherever the list is walked.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S0 = c.V0 + c.V1;
                    // A3 is +6 before the 31 was added, and A2 is 31 beyond the new value. For
                    // example, an original +6 of 0x60 becomes 0x7F, giving A3 = 0x60 and A2 =
                    // 0x9E.
                    c.A3 = c.A0 - 31u;
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = 0x800000u;
                    c.V0 = c.V0 | c.V1;
                    // Sets bit 0x800000 in the word at +52 of the record.
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    if (c.S0 != 0u) {
                        c.A2 = c.A0 + 31u;
                        c.A1 = 127u;
                        // T0 points at byte 0 of an 8-byte row in the table at 0x80180E78, and A0
                        // points at byte 7. A0-6 through A0 reach bytes 1 to 7. The row's bytes 0
                        // to 7 land at node offsets 12, 24, 36, 48, 13, 25, 37 and 49. T0 and A0
                        // each move by 8 per node, so the table must hold one row per node in the
                        // list.
                        c.A0 = c.T0 + 7u;
                        while (true) {
                            // Poll is called at the top of each pass of every list walk in this
                            // method.
                            Poll(c, m);
                            c.V0 = mem.ReadU8(c.T0);
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 6u);
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 5u);
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 4u);
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 3u);
                            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 2u);
                            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.A0 - 1u);
                            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                            c.V1 = mem.ReadU8(c.A0);
                            c.V0 = 31u;
                            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            c.V0 = 0x198u;
                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                            // Node offsets 10 and 22 take the lower bound A3, and 34 and 46 take
                            // the upper bound A2.
                            mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                            mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                            c.V0 = c.V0 - 32u;
                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            if (c.S2 == 0u) {
                                mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                                mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                                mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                                mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                            }
                            // Each node starts with +50 = 6, and its twelve bytes at 4–6, 16–18,
                            // 28–30 and 40–42 are set to 127.
                            c.V0 = 6u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            c.V0 = 2u;
                            mem.WriteU8(c.S0 + 5u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 6u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 4u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 17u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 18u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 16u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 29u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 30u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 28u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 41u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 42u, (byte)c.A1);
                            mem.WriteU8(c.S0 + 40u, (byte)c.A1);
                            // Node 2 gets flag 8 when flag 0x100 is clear, and node 1 gets it when
                            // the flag is set. The other of the two starts without it.
                            if (c.S2 == c.V0) {
                                c.V0 = mem.ReadU16(c.S1 + 48u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u) {
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.V0 = c.V0 | 8u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                }
                            }
                            c.V0 = 1u;
                            c.A0 = c.A0 + 8u;
                            if (c.S2 == c.V0) {
                                c.V0 = mem.ReadU16(c.S1 + 48u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u) {
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.V0 = c.V0 | 8u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                }
                            }
                            c.S2 = c.S2 + 1u;
                            // The word at node offset 0 is the next-node address, and a zero ends
                            // the list. S2 counts the nodes visited, starting at 0.
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.S0 == 0u) {
                                break;
                            }
                            c.T0 = c.T0 + 8u;
                        }
                        c.T0 = c.T0 + 8u;
                    }

                    c.A0 = c.S1;
                    c.RA = 0x801A2EF8u;
                    // A nonzero V0 from func_801A2BD4 takes the path that sets the angle and jumps
                    // to step 4. Zero sets the angle to 0xC00 and flags the first three nodes.
                    func_801A2BD4(c, m);
                    if (c.V0 != 0u) {
                        c.V0 = 0xC00u;
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        // Exactly one call is made through the pointer at 0x80040000 - 0x37A8,
                        // with A0 = 0x642 and A1 = 0x60. With flag 0x100 clear, A2 is -6 and +132
                        // becomes 0x1000. With it set, the first block is skipped, V0 is still
                        // nonzero at the second test, A2 is 6 and +132 becomes 0x800.
                        c.A0 = 0x642u;
                        if (c.V0 == 0u) {
                            c.A1 = 0x60u;
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                            c.A2 = 0xFFFFFFFAu;
                            c.RA = 0x801A2F2Cu;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 48u);
                            c.V1 = 0x1000u;
                            c.V0 = c.V0 & 256u;
                            mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                            if (c.V0 != 0u) {
                                c.A0 = 0x642u;
                            }
                        }
                        if (c.V0 != 0u) {
                            c.A1 = 0x60u;
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                            c.A2 = 6u;
                            c.RA = 0x801A2F5Cu;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x800u;
                            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        }
                        // Sets the step to 4, clears +86 and the word at 0x800733E4, writes 0 to
                        // 0x80072EF4 and writes 24 to 0x80072EFC.
                        c.V0 = 4u;
                        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        c.V0 = 24u;
                        mem.WriteU16(c.S1 + 86u, 0);
                        c.At = 0x80070000u;
                        mem.WriteU32(c.At + 0x33E4u, 0u);
                        c.At = 0x80070000u;
                        mem.WriteU32(c.At + 0x2EF4u, 0u);
                        c.At = 0x80070000u;
                        mem.WriteU32(c.At + 0x2EFCu, c.V0);
                        break;
                    }

                    c.V0 = 0xC00u;
                    c.V1 = mem.ReadU32(c.S1 + 100u);
                    mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S0 = c.V0 + c.V1;
                    c.S2 = 0u;
                    // Sets flag 8 on at most the first three nodes. S2 reaching 3 ends the walk
                    // even when more nodes follow.
                    if (c.S0 != 0u) {
                        c.V1 = 3u;
                        do {
                            Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.S2 = c.S2 + 1u;
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            if (c.S2 == c.V1) {
                                break;
                            }
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                    break;
                }

                case 0x801A2FF4u: {
                    // If the halfword at 0x800733EC equals RCEN_GetSideToPlayer's result, nothing
                    // changes this frame, but drawing still runs.
                    c.S0 = 0x80070000u;
                    c.S0 = mem.ReadU16(c.S0 + 0x33ECu);
                    c.RA = 0x801A3004u;
                    RCEN_GetSideToPlayer(c, m);
                    if (c.S0 == c.V0) {
                        c.V0 = 25u;
                        break;
                    }
                    c.V0 = 25u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x3404u);
                    bool unlocked = false;
                    // The handler goes on only if the halfword at 0x80073404 is 1, or if it is 25
                    // and the word at 0x80040000 - 0x3660 is nonzero. Any other value ends the
                    // case.
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3660u);
                        unlocked = c.V0 != 0u;
                    }
                    c.V0 = 1u;
                    if (!unlocked && c.V1 != c.V0) {
                        break;
                    }

                    c.A0 = c.S1;
                    c.RA = 0x801A3044u;
                    func_801A2BD4(c, m);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    // Same single-call pattern as in the first handler, with A0 = 0x642 and A2 =
                    // -6 or 6 chosen by flag 0x100. This case does not touch +132.
                    c.A0 = 0x642u;
                    if (c.V0 == 0u) {
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x801A3078u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        c.A0 = 0x642u;
                    }
                    if (c.V0 != 0u) {
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 6u;
                        c.RA = 0x801A30A4u;
                        Dispatcher.Call(c, m, c.V0);
                    }

                    c.V0 = mem.ReadU32(c.S1 + 100u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S0 = c.V1 + c.V0;
                    c.S2 = 0u;
                    if (c.S0 != 0u) {
                        c.A0 = 1u;
                        c.V1 = 2u;
                        while (true) {
                            Poll(c, m);
                            // Clears flag 8 (mask 0xFFF7) on node 0 always. Node 1 is cleared only
                            // when flag 0x100 is clear, and node 2 only when it is set. Later
                            // nodes keep whatever flag they had.
                            if (c.S2 == c.A0) {
                                c.V0 = mem.ReadU16(c.S1 + 48u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u) {
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.V0 = c.V0 & 0xFFF7u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == c.V1) {
                                c.V0 = mem.ReadU16(c.S1 + 48u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u) {
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.V0 = c.V0 & 0xFFF7u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                }
                            }
                            if (c.S2 == 0u) {
                                c.V0 = mem.ReadU16(c.S0 + 50u);
                                c.V0 = c.V0 & 0xFFF7u;
                                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            }
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.S0 == 0u) {
                                break;
                            }
                            c.S2 = c.S2 + 1u;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    // Clears +86, writes 0 to 0x80072EF4 and 2 to 0x80072EFC, then advances the
                    // step by one.
                    c.V0 = 2u;
                    mem.WriteU16(c.S1 + 86u, 0);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, 0u);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    break;
                }

                case 0x801A3180u: {
                    c.V0 = 24u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, 0u);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    // With flag 0x100 clear, the angle rises by 32 and is held at 0x1000. With it
                    // set, it falls by 32 and is held at 0x800. The comparisons use the
                    // sign-extended halfword. Starting from 0xC00, either limit is reached after
                    // 0x400 / 32 = 32 frames.
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 + 32u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0x1000 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 0x1000u;
                            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        } else {
                            c.V0 = 0x1000u;
                        }
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                        c.V0 = 0x1000u;
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 - 32u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 0x800u;
                            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        } else {
                            c.V0 = 0x800u;
                        }
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                        c.V0 = 0x800u;
                    }
                    // The step advances only on the frame that lands exactly on the limit. Earlier
                    // frames leave it unchanged.
                    if (c.V1 != c.V0) {
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    break;
                }

                case 0x801A3230u: {
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 + 0x2EFCu);
                    // Waits while the word at 0x80072EFC is 4 or more, as a signed value, and
                    // skips drawing on those frames. This case never advances the step itself.
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0u) {
                        skipRender = true;
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    // Writes 0x2000 to 0x80072EF4 when flag 0x100 is set and 0x8000 when it is
                    // clear, then writes 3 to 0x80072EFC.
                    c.V0 = c.V0 != 0u ? 0x2000u : 0x8000u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, c.V0);
                    c.V0 = 3u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    break;
                }

                case 0x801A327Cu: {
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    // Writes the opposite pair to the previous case: 0x8000 when the flag is set
                    // and 0x2000 when clear, then 4 to 0x80072EFC. The step advances once
                    // func_801A2BD4 returns zero.
                    c.V0 = c.V0 != 0u ? 0x8000u : 0x2000u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, c.V0);
                    c.V0 = 4u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801A32B0u;
                    func_801A2BD4(c, m);
                    if (c.V0 != 0u) {
                        break;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    break;
                }

                case 0x801A32C4u: {
                    c.V0 = 4u;
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EF4u, 0u);
                    c.At = 0x80070000u;
                    mem.WriteU32(c.At + 0x2EFCu, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    bool clampAngle;
                    // Moves the angle back toward 0xC00. With the flag clear it falls by 32 and is
                    // held once it reaches 0xC00 or below. With the flag set it rises by 32 and is
                    // held once it reaches 0xC00 or above. For example, going from 0x1000 takes 32
                    // frames.
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 - 32u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0xC01 ? 1 : 0);
                        clampAngle = c.V0 != 0u;
                    } else {
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 + 32u;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0xC00 ? 1 : 0);
                        clampAngle = c.V0 == 0u;
                    }
                    c.V0 = 0xC00u;
                    if (clampAngle) {
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                    c.V0 = 0xC00u;
                    if (c.V1 != c.V0) {
                        break;
                    }

                    c.V0 = mem.ReadU32(c.S1 + 100u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S0 = c.V1 + c.V0;
                    // Once the angle sits at 0xC00, every node in the list gets flag 8, not just
                    // the first three.
                    if (c.S0 != 0u) {
                        do {
                            Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }

                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 256u;
                    // Same single-call pattern with A0 = 0x64F, and A2 = -6 or 6 from flag 0x100.
                    c.A0 = 0x64Fu;
                    if (c.V0 == 0u) {
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x801A33CCu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        c.A0 = 0x64Fu;
                    }
                    if (c.V0 != 0u) {
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37A8u);
                        c.A2 = 6u;
                        c.RA = 0x801A33F8u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // Sets +86 to 1 and the step to 1. Step 1 makes the drawing pass skip its two
                    // calls, and +86 = 1 selects the first half of the grid table row.
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    break;
                }

                default:
                    // Hands control to the fetched address through Dispatcher.Call and returns
                    // straight away, skipping everything after the switch.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            if (!skipRender) {
                // Reloads the step after the handler, because the handlers may have changed it.
                c.V1 = mem.ReadU16(c.S1 + 44u);
            }
        }

        if (!skipRender) {
            c.V0 = 1u;
            c.A0 = 1u;
            // On any step except 1, calls the pointer at 0x80040000 - 0x37E0 with (1, 32) and then
            // the pointer at 0x80040000 - 0x37DC with (1, 1).
            if (c.V1 != c.V0) {
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0u);
                c.A1 = 32u;
                c.RA = 0x801A3428u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x37DCu);
                c.A1 = 1u;
                c.RA = 0x801A3440u;
                Dispatcher.Call(c, m, c.V0);
            }

            c.A0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.S1 + 134u);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            // S4 is +2 less +134, plus 1 when flag 0x100 is clear and minus 1 when it is set. For
            // example, +2 = 104 and +134 = 4 with the flag clear give S4 = 101.
            c.A0 = c.A0 - c.V1;
            c.S4 = c.V0 == 0u ? c.A0 + 1u : c.A0 - 1u;

            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.S0 = c.V1 + c.V0;
            c.V1 = mem.ReadU16(c.S1 + 132u);
            c.S2 = 0u;
            if (c.S0 != 0u) {
                c.V0 = c.V1 << 16;
                // S3 is the sign-extended angle. The result of S3 <= 0xE00 is kept at SP+16 and
                // reloaded at each use, rather than being held in T1 across the rcos and rsin
                // calls.
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
                mem.WriteU32(c.SP + 16u, c.T1);
                // FP is the angle's low ten bits divided by 16, so it ranges from 0 to 63. For
                // example, 0xE00 gives 0x200 >> 4 = 32, while 0xC00 and 0x1000 give 0. S6 is FP
                // and S5 is FP + 63.
                c.V0 = c.V1 & 0x3FFu;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 63u;
                while (true) {
                    Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 & 8u;
                    // A node carrying flag 8 is left untouched, but it still counts in S2. So if
                    // node 0 is flagged, no node takes the S2 == 0 branch.
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u) {
                            if (c.S2 == 0u) {
                                c.V0 = 0x1000u;
                                c.A0 = c.S3;
                                c.RA = 0x801A34F4u;
                                // For node 0 with the flag clear: rcos(S3) >> 8, doubled and added
                                // to S4, gives S7. If rcos returned 4096, S7 would be S4 + 32. S7
                                // goes to offsets 8 and 32.
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mem.WriteU16(c.S0 + 32u, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 8u, (ushort)c.S7);
                                c.RA = 0x801A3514u;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU16(c.S0 + 8u);
                                // Offsets 20 and 44 become +8 less ((rsin >> 4) * 3) >> 7. An rsin
                                // result of 4096 gives 768 >> 7 = 6. Above 0xF80, this is replaced
                                // by +8 plus 1.
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = mem.ReadU16(c.S0 + 8u);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                }
                                c.T1 = mem.ReadU32(c.SP + 16u);
                                c.V0 = 0xB2u;
                                // If the angle is at most 0xE00, bytes 12 and 36 get 0xB1 and
                                // bytes 24 and 48 get 0xB7. Otherwise they get 0xB2 and 0xB6.
                                if (c.T1 != 0u) {
                                    c.V0 = 0xB1u;
                                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 0xB7u;
                                } else {
                                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 0xB6u;
                                }
                                mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                                c.V0 = 0x1000u;
                                // Bytes 16–18 and 40–42 get 127 - FP, or 63 when the angle is
                                // exactly 0x1000.
                                if (c.S3 != c.V0) {
                                    c.V0 = 127u;
                                    c.V0 = c.V0 - c.FP;
                                } else {
                                    c.V0 = 63u;
                                }
                                mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 40u, (byte)c.V0);
                            } else {
                                c.V0 = 0x1000u;
                                // Later nodes reuse S7 from node 0 for offsets 20 and 44 and take
                                // S4 for offsets 8 and 32. Bytes 4–6 and 28–30 get FP, or 63 at
                                // exactly 0x1000.
                                mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                                mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                                mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                                if (c.S3 != c.V0) {
                                    mem.WriteU8(c.S0 + 5u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 6u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 4u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 29u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 30u, (byte)c.S6);
                                    mem.WriteU8(c.S0 + 28u, (byte)c.S6);
                                } else {
                                    c.V0 = 63u;
                                    mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 28u, (byte)c.V0);
                                }
                            }
                        } else if (c.S2 == 0u) {
                            c.V0 = c.S7 - 1u;
                            c.A0 = c.S3;
                            c.RA = 0x801A35E8u;
                            // For node 0 with the flag set, the mirror of the clear case: S7 from
                            // rcos goes to offsets 20 and 44, and the rsin term is added to reach
                            // offsets 8 and 32. Below 0x880, offsets 8 and 32 are instead +20 less
                            // 1.
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            c.RA = 0x801A3608u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 20u);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.S0 + 20u);
                                c.V0 = c.V0 - 1u;
                                mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            }
                            // Below 0xA00, bytes 12/36 and 24/48 get 0xB2 and 0xB6. Above 0xA00
                            // they get 0xB1 and 0xB7. At exactly 0xA00 neither write runs, and the
                            // bytes keep their earlier values.
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = 0xB2u;
                                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 0xB6u;
                                mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            } else {
                                c.V0 = 0xB2u;
                            }
                            c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 0xB1u;
                                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 0xB7u;
                                mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            }
                            c.V0 = 0x800u;
                            // Bytes 4–6 and 28–30 get FP + 63, or 127 at exactly 0x800.
                            if (c.S3 != c.V0) {
                                c.V0 = 127u;
                                mem.WriteU8(c.S0 + 5u, (byte)c.S5);
                                mem.WriteU8(c.S0 + 6u, (byte)c.S5);
                                mem.WriteU8(c.S0 + 4u, (byte)c.S5);
                                mem.WriteU8(c.S0 + 29u, (byte)c.S5);
                                mem.WriteU8(c.S0 + 30u, (byte)c.S5);
                                mem.WriteU8(c.S0 + 28u, (byte)c.S5);
                            } else {
                                c.V0 = 127u;
                                mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 28u, (byte)c.V0);
                            }
                        } else {
                            // Later nodes with the flag set take S7 - 1 at offsets 8 and 32 and S4
                            // at offsets 20 and 44. Bytes 16–18 and 40–42 get 63 - FP, or 63 at
                            // exactly 0x800.
                            c.V0 = c.S7 - 1u;
                            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = 0x800u;
                            mem.WriteU16(c.S0 + 44u, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S4);
                            if (c.S3 != c.V0) {
                                c.V0 = 63u;
                                c.V0 = c.V0 - c.FP;
                            } else {
                                c.V0 = 63u;
                            }
                            mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 40u, (byte)c.V0);
                        }
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }

            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
            c.A0 = mem.ReadU8(c.S1 + 48u);
            // When +86 is zero, bytes 8 to 15 of the table row are used, and otherwise bytes 0 to
            // 7. The row is chosen by the low byte of +48, at 16 bytes per row from 0x801805E4.
            uint tileOffset = c.V0 == 0u ? 8u : 0u;
            c.S2 = 0u;
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x5E4u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at -24 and rises by 16 on each pass, giving row offsets -24, -8, 8 and 24
            // from +6.
            c.A1 = 0xFFFFFFE8u;
            while (true) {
                Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                c.V1 = mem.ReadU16(c.A3 + 4u);
                // Row = (+6 + A1 + halfword at 0x80073092) sign-extended from 16 bits and shifted
                // right by 4. It is multiplied by the word at 0x800730A4, then by 16, and added to
                // column = (+2 + halfword at 0x8007308E) >> 4. For example, row 6, multiplier 2
                // and column 5 give index 6*2*16 + 5 = 197.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 22u);
                c.V0 = (uint)((int)c.V0 >> 20);
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU16(c.A2 + tileOffset);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = mem.ReadU16(c.S1 + 2u);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0x3084u);
                // The index is doubled for halfword cells and added to the base word at
                // 0x80073084. Index 197 therefore writes at base + 394.
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                // Stops after exactly four halfwords are written, one per row offset.
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 + 16u;
            }
            c.A1 = c.A1 + 16u;
        }

        // Restores the saved registers and releases the 0x40 frame.
        c.RA = mem.ReadU32 ((uint)(c.SP + 0x3C));
        c.FP = mem.ReadU32 ((uint)(c.SP + 0x38));
        c.S7 = mem.ReadU32 ((uint)(c.SP + 0x34));
        c.S6 = mem.ReadU32 ((uint)(c.SP + 0x30));
        c.S5 = mem.ReadU32 ((uint)(c.SP + 0x2C));
        c.S4 = mem.ReadU32 ((uint)(c.SP + 0x28));
        c.S3 = mem.ReadU32 ((uint)(c.SP + 0x24));
        c.S2 = mem.ReadU32 ((uint)(c.SP + 0x20));
        c.S1 = mem.ReadU32 ((uint)(c.SP + 0x1C));
        c.S0 = mem.ReadU32 ((uint)(c.SP + 0x18));
        c.SP = c.SP + 0x40u;
    }
}
