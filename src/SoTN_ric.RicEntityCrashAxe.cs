/*
 * Runs one frame of an entity whose record address arrives in A0, using CpuContext as a register
 * file and PSMemory as memory. The halfword at +0x2C is a step counter. Step 0 gets an index from
 * an indirect call and sets up a linked list of nodes. Steps 1 and 2 move the entity on a circle
 * whose radius is +0x9C and whose angle is +0xA0, and step 3 opens that circle into a widening
 * spiral while arming one more node every third frame. Unless the entity was destroyed, every
 * frame then walks the node list found from +0x64: it places the first node's four corners around
 * the entity and steps each armed node through a ten-entry byte table. All state lives in the
 * entity and node records, so the values written here drive the next call.
 */
#pragma warning disable CS8981, CS0162
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_ric {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityCrashAxe(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 80u;
            ps.WriteU32(c.SP + 68u, c.S7);
            // S7 is one of the registers saved above and restored at the end, so the entity
            // pointer stays in it across every call below.
            c.S7 = c.A0;
            ps.WriteU32(c.SP + 76u, c.RA);
            ps.WriteU32(c.SP + 72u, c.FP);
            ps.WriteU32(c.SP + 64u, c.S6);
            ps.WriteU32(c.SP + 60u, c.S5);
            ps.WriteU32(c.SP + 56u, c.S4);
            ps.WriteU32(c.SP + 52u, c.S3);
            ps.WriteU32(c.SP + 48u, c.S2);
            ps.WriteU32(c.SP + 44u, c.S1);
            ps.WriteU32(c.SP + 40u, c.S0);
            // Step dispatch on +0x2C: step 0 does setup, steps 1 and 2 end in the shared circular
            // move, and step 3 runs the spiral. Any larger value skips the state machine and runs
            // only the node pass at the end.
            c.V1 = ps.ReadU16(c.S7 + 44u /* s6 */);
            c.V0 = 1u;
            bool destroyed = false;
            bool spin = false;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 2) ? 1u : 0u;
                // In step 1 the radius used for this frame's move is the value read before the
                // increment, so S1 is one less than the stored +0x9C.
                c.S1 = (uint)ps.ReadU32(c.S7 + 0x9Cu);
                c.V0 = c.S1 + 0x00000001u;
                ps.WriteU32(c.S7 + 0x9Cu, c.V0);
                // Step 0 stores 16 in +0x9C, so it reaches 41 on the 25th frame of step 1. Only
                // then does the comparison fail, and the else branch arms the +0xA2 countdown with
                // 16 and advances to step 2.
                c.V0 = ((int)c.V0 < 0x00000029) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V1 = 0x00000010u;
                } else {
                    c.V1 = 0x00000010u;
                    c.V0 = (uint)ps.ReadU16(c.S7 + 0x2Cu);
                    ps.WriteU16(c.S7 + 0xA2u, (ushort)c.V1);
                    c.V0 = c.V0 + 0x00000001u;
                    ps.WriteU16(c.S7 + 0x2Cu, (ushort)c.V0);
                }
                // V1 carries the current angle into the shared move block, which also adds 0xC0 to
                // +0xA0 for the next frame.
                c.V1 = (uint)ps.ReadU16(c.S7 + 0xA0u);
                spin = true;
            } else {
                c.V0 = (c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    // Only step 0 gets here, because step 1 took the other branch. A0=4 and A1=5
                    // are the arguments for the routine whose address is read from the word at
                    // 0x80040000-0x3848.
                    c.A0 = 4u;
                    if (c.V1 == 0u) {
                        c.V0 = 0x80040000u;
                        c.V0 = (uint)ps.ReadU32(c.V0 - 0x3848u);
                        c.A1 = 5u;
                        c.RA = 0x8016A9FCu;
                        // Dispatcher.Call runs the routine at the address held in V0, and its
                        // result comes back in V0. RA is loaded first with the return address this
                        // call site uses.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The result is sign-extended from 16 bits, so a returned 0xFFFF counts as
                        // -1. That value sends the entity to DestroyEntity_ric.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0xFFFFFFFFu;
                        if (c.V0 != c.V1) {
                            // The returned index is kept at +0x64, and the node pass at the end
                            // recomputes the first node from it every frame.
                            ps.WriteU32(c.S7 + 0x64u, c.V0);
                            c.V0 = 0x0C820000u;
                            ps.WriteU32(c.SP + 0x10u, 0u);
                            c.V1 = (uint)ps.ReadU32(c.S7 + 0x64u);
                            c.A0 = 0x80080000u;
                            c.A0 = c.A0 + 0x6FECu;
                            ps.WriteU32(c.S7 + 0x34u, c.V0);
                            ps.WriteU16(c.S7 + 0x14u, (ushort)0);
                            // The shifts and adds build index*52 through the values 2v, 3v, 12v,
                            // 13v and 52v. Index 2 gives 104, so that first node is at
                            // 0x80086FEC+104.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.S6 = c.V0 + c.A0;
                            c.V1 = (uint)ps.ReadU8(c.S7 + 0x30u);
                            c.V0 = (uint)ps.ReadU16(c.S7 + 0x06u);
                            // +0x7C starts at (byte +0x30 << 9) + 0xC00, so +0x30 = 1 gives
                            // 0x200+0xC00 = 0xE00. The first node's corner angles are built on top
                            // of it.
                            c.V1 = c.V1 << 9;
                            c.V1 = c.V1 + 0x00000C00u;
                            // +0x06 is lowered by 12 once, at setup. The corner pass later
                            // subtracts its sine terms from this halfword.
                            c.V0 = c.V0 - 0x0000000Cu;
                            ps.WriteU16(c.S7 + 0x7Cu, (ushort)c.V1);
                            // A null first node means there is no list to set up. The store to
                            // +0x06 happens on both paths.
                            if (c.S6 == 0u) {
                                ps.WriteU16(c.S7 + 0x06u, (ushort)c.V0);
                            } else {
                                ps.WriteU16(c.S7 + 0x06u, (ushort)c.V0);
                                c.T0 = 0x0000001Cu;
                                c.A0 = 0x00000018u;
                                c.V1 = 0x00000028u;
                                c.A3 = 0x80070000u;
                                c.A3 = c.A3 + 0x33FCu;
                                c.A2 = 0x0000013Du;
                                c.A1 = 0x00000108u;
                                // Walks the list using each node's first word as its next pointer.
                                // The node index lives in the stack slot SP+0x10 and starts at 0
                                // for the first node.
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    ps.WriteU16(c.S6 + 0x1Au, (ushort)c.T0);
                                    ps.WriteU8(c.S6 + 0x24u, (byte)0);
                                    ps.WriteU8(c.S6 + 0x19u, (byte)0);
                                    ps.WriteU8(c.S6 + 0x0Du, (byte)0);
                                    ps.WriteU8(c.S6 + 0x0Cu, (byte)0);
                                    ps.WriteU8(c.S6 + 0x30u, (byte)c.A0);
                                    ps.WriteU8(c.S6 + 0x18u, (byte)c.A0);
                                    ps.WriteU8(c.S6 + 0x31u, (byte)c.V1);
                                    ps.WriteU8(c.S6 + 0x25u, (byte)c.V1);
                                    // Each node's +0x26 gets the halfword at 0x800733FC plus 4,
                                    // read again for every node.
                                    c.V0 = (uint)ps.ReadU16(c.A3);
                                    c.V0 = c.V0 + 0x00000004u;
                                    ps.WriteU16(c.S6 + 0x26u, (ushort)c.V0);
                                    c.T1 = (uint)ps.ReadU32(c.SP + 0x0010u);
                                    // Node index 0 gets 0x108 in +0x32. Every other node gets
                                    // 0x13D and has its three control bytes in the entity cleared.
                                    if (c.T1 == 0u) {
                                        c.V0 = c.S7 + c.T1;
                                        ps.WriteU16(c.S6 + 0x32u, (ushort)c.A1);
                                    } else {
                                        // For node index n these are entity bytes +0x8B+n, +0x8F+n
                                        // and +0x93+n: a frame counter, an active flag and a
                                        // copy-pending flag, all read by the node pass. For n=1
                                        // they are +0x8C, +0x90 and +0x94.
                                        c.V0 = c.S7 + c.T1;
                                        ps.WriteU16(c.S6 + 0x32u, (ushort)c.A2);
                                        ps.WriteU8(c.V0 + 0x8Bu, (byte)0);
                                        ps.WriteU8(c.V0 + 0x8Fu, (byte)0);
                                        ps.WriteU8(c.V0 + 0x93u, (byte)0);
                                    }
                                    c.T1 = (uint)ps.ReadU32(c.SP + 0x0010u);
                                    // The next pointer is loaded before the index is stored. The
                                    // loop ends on a null next, and the incremented index is
                                    // written after the loop as well.
                                    c.S6 = (uint)ps.ReadU32(c.S6);
                                    c.T1 = c.T1 + 0x00000001u;
                                    if (c.S6 == 0u) {
                                        break;
                                    }
                                    ps.WriteU32(c.SP + 0x10u, c.T1);
                                }
                                ps.WriteU32(c.SP + 0x10u, c.T1);
                            }
                            c.A0 = c.S7;
                            c.V0 = 0x00000002u;
                            ps.WriteU16(c.S7 + 0xB0u, (ushort)c.V0);
                            c.RA = 0x8016AB10u;
                            // RicSetSubweaponParams runs with A0 = entity after +0xB0 is set to 2.
                            // +0x2C is read after the call and written back plus one, so step 0
                            // lasts a single frame.
                            RicSetSubweaponParams(c, m);
                            c.V1 = (uint)ps.ReadU16(c.S7 + 0x2Cu);
                            c.V0 = 0x0000000Cu;
                            ps.WriteU8(c.S7 + 0x46u, (byte)c.V0);
                            ps.WriteU8(c.S7 + 0x47u, (byte)c.V0);
                            c.V0 = 0x00000010u;
                            // The radius starts at 16 and the angle at byte +0x30 shifted left by
                            // 9. Step 1's circular move begins from these values.
                            ps.WriteU32(c.S7 + 0x9Cu, c.V0);
                            c.V0 = (uint)ps.ReadU8(c.S7 + 0x30u);
                            c.V1 = c.V1 + 0x00000001u;
                            c.V0 = c.V0 << 9;
                            ps.WriteU16(c.S7 + 0xA0u, (ushort)c.V0);
                            ps.WriteU16(c.S7 + 0x2Cu, (ushort)c.V1);
                        } else {
                            // On failure the -1 is still stored in +0x64 before the entity is
                            // destroyed. The destroyed flag then skips both the move block and the
                            // node pass.
                            ps.WriteU32(c.S7 + 0x64u, c.V0);
                            c.A0 = c.S7;
                            c.RA = 0x8016AA18u;
                            DestroyEntity_ric(c, m);
                            destroyed = true;
                        }
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        // Step 2 keeps the radius at +0x9C fixed and counts +0xA2 down from 16,
                        // testing only its low 16 bits. On the 16th frame it hits 0, is reset to 8
                        // and the step advances to 3.
                        c.V0 = 3u;
                        c.V0 = (uint)ps.ReadU16(c.S7 + 0xA2u);
                        c.V0 = c.V0 - 0x00000001u;
                        ps.WriteU16(c.S7 + 0xA2u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u) {
                            c.V1 = 0x00000008u;
                        } else {
                            c.V1 = 0x00000008u;
                            c.V0 = (uint)ps.ReadU16(c.S7 + 0x2Cu);
                            ps.WriteU16(c.S7 + 0xA2u, (ushort)c.V1);
                            c.V0 = c.V0 + 0x00000001u;
                            ps.WriteU16(c.S7 + 0x2Cu, (ushort)c.V0);
                        }
                        c.V1 = (uint)ps.ReadU16(c.S7 + 0xA0u);
                        c.S1 = (uint)ps.ReadU32(c.S7 + 0x9Cu);
                        spin = true;
                    } else {
                        c.V0 = 3u;
                        if (c.V1 == c.V0) {
                            // Step 3 counts +0xA2 down from 8. The one-off actions below run only
                            // on the frame it reaches exactly 0.
                            c.V0 = (uint)ps.ReadU16(c.S7 + 0xA2u);
                            c.V0 = c.V0 - 0x00000001u;
                            ps.WriteU16(c.S7 + 0xA2u, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            if (c.V0 == 0u) {
                                c.V0 = (uint)ps.ReadU8(c.S7 + 0x30u);
                                // The two dispatched calls run only when byte +0x30 is zero. S0
                                // holds the address of the function-pointer word, so the pointer
                                // is reloaded for the second call.
                                if (c.V0 != 0u) {
                                    c.V1 = 0xFBFD0000u;
                                } else {
                                    c.V1 = 0xFBFD0000u;
                                    c.S0 = 0x80040000u;
                                    c.S0 = c.S0 - 0x3824u;
                                    c.V0 = (uint)ps.ReadU32(c.S0);
                                    c.A0 = 0x635u;
                                    c.RA = 0x8016AC5Cu;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                    c.V0 = (uint)ps.ReadU32(c.S0);
                                    c.A0 = 0x62Fu;
                                    c.RA = 0x8016AC6Cu;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                    c.V1 = 0xFBFD0000u;
                                }
                                c.V0 = 0x00000001u;
                                c.At = 0x80070000u;
                                // The write of 1 to the halfword at 0x80072F6E and the mask on
                                // +0x34 happen whether or not those calls ran.
                                ps.WriteU16(c.At + 0x2F6Eu, (ushort)c.V0);
                                c.V0 = (uint)ps.ReadU32(c.S7 + 0x34u);
                                // 0xFBFD0000 | 0xFFFF gives 0xFBFDFFFF, so the AND clears bits 17
                                // and 26 of +0x34 and keeps the rest. Both bits were set by the
                                // 0x0C820000 stored in step 0.
                                c.V1 = c.V1 | 0x0000FFFFu;
                                c.V0 = c.V0 & c.V1;
                                ps.WriteU32(c.S7 + 0x34u, c.V0);
                            }
                            // Each step-3 frame moves with the old radius and angle. It then grows
                            // the radius by 2, the angle by 0x28 and +0x7C by 0x80, so the circle
                            // opens into a spiral.
                            c.V1 = (uint)ps.ReadU16(c.S7 + 0xA0u);
                            c.S1 = (uint)ps.ReadU32(c.S7 + 0x9Cu);
                            c.S0 = c.V1 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.V0 = c.S1 + 0x00000002u;
                            ps.WriteU32(c.S7 + 0x9Cu, c.V0);
                            c.V0 = (uint)ps.ReadU16(c.S7 + 0x7Cu);
                            c.V1 = c.V1 + 0x00000028u;
                            ps.WriteU16(c.S7 + 0xA0u, (ushort)c.V1);
                            c.V0 = c.V0 + 0x00000080u;
                            ps.WriteU16(c.S7 + 0x7Cu, (ushort)c.V0);
                            c.RA = 0x8016ACC0u;
                            SoTN_main.rcos(c, m);
                            // Only the low 32 bits of each product, held in LO, are used.
                            // rcos(angle)*radius becomes the per-frame step stored at +0x08.
                            long mult3 = (long)(int)c.V0 * (long)(int)c.S1;
                            c.LO = (uint)mult3;
                            c.HI = (uint)(mult3 >> 32);
                            c.A0 = c.S0;
                            c.V0 = c.LO;
                            ps.WriteU32(c.S7 + 0x08u, c.V0);
                            c.RA = 0x8016ACD4u;
                            SoTN_main.rsin(c, m);
                            // The sine product is negated before it goes to +0x0C. The values at
                            // +0x08 and +0x0C are then added into the 32-bit words at +0x00 and
                            // +0x04.
                            c.V0 = 0u - c.V0;
                            long mult4 = (long)(int)c.V0 * (long)(int)c.S1;
                            c.LO = (uint)mult4;
                            c.HI = (uint)(mult4 >> 32);
                            c.V0 = (uint)ps.ReadU32(c.S7 + 0x00u);
                            c.V1 = (uint)ps.ReadU32(c.S7 + 0x08u);
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU32(c.S7 + 0x00u, c.V0);
                            c.V0 = c.LO;
                            ps.WriteU32(c.S7 + 0x0Cu, c.V0);
                            c.V0 = (uint)ps.ReadU32(c.S7 + 0x04u);
                            c.V1 = (uint)ps.ReadU32(c.S7 + 0x0Cu);
                            // +0x52 is a sign-extended countdown that only decrements while
                            // nonzero. With the reload of 2 below, a node is armed every third
                            // frame: 0 fires, then 2→1, 1→0, and 0 fires again.
                            c.A0 = unchecked((uint)(short)ps.ReadU16(c.S7 + 0x52u));
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU32(c.S7 + 0x04u, c.V0);
                            if (c.A0 != 0u) {
                                c.V0 = c.A0;
                                c.V0 = c.V0 - 0x00000001u;
                                ps.WriteU16(c.S7 + 0x52u, (ushort)c.V0);
                            } else {
                                c.V0 = c.A0;
                                // Arming uses index k from +0x50. The bytes +0x8C+k, +0x90+k and
                                // +0x94+k are the counter, active flag and copy flag of node k+1
                                // in the node pass. k cycles through 0..3 by the mask, so 3
                                // becomes (3+1)&3 = 0.
                                c.T1 = (uint)ps.ReadU16(c.S7 + 0x50u);
                                c.V0 = 0x00000001u;
                                c.V1 = c.S7 + c.T1;
                                c.T1 = c.T1 + 0x00000001u;
                                c.T1 = c.T1 & 0x00000003u;
                                // The next index passes through the stack slot SP+0x18 and is read
                                // back as a halfword before being stored to +0x50.
                                ps.WriteU32(c.SP + 0x0018u, c.T1);
                                ps.WriteU8(c.V1 + 0x8Cu, (byte)0);
                                ps.WriteU8(c.V1 + 0x90u, (byte)c.V0);
                                ps.WriteU8(c.V1 + 0x94u, (byte)c.V0);
                                c.T1 = (uint)ps.ReadU16(c.SP + 0x0018u);
                                c.V0 = 0x00000002u;
                                ps.WriteU16(c.S7 + 0x52u, (ushort)c.V0);
                                ps.WriteU16(c.S7 + 0x50u, (ushort)c.T1);
                            }
                        }
                    }
                }
            }
            // Shared move for steps 1 and 2, with V1 holding the angle from +0xA0 and S1 the
            // radius. The angle is sign-extended from 16 bits, +0xA0 grows by 0xC0 and +0x7C by
            // 0x80 per frame. The step and position updates match those of step 3.
            if (spin) {
                c.V0 = (uint)ps.ReadU16(c.S7 + 0x7Cu);
                c.S0 = c.V1 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.V1 = c.V1 + 0x000000C0u;
                c.V0 = c.V0 + 0x00000080u;
                ps.WriteU16(c.S7 + 0xA0u, (ushort)c.V1);
                ps.WriteU16(c.S7 + 0x7Cu, (ushort)c.V0);
                c.RA = 0x8016ABD0u;
                SoTN_main.rcos(c, m);
                // rcos times radius, truncated to 32 bits, becomes the step at +0x08 and is added
                // to the word at +0x00 below.
                long mult1 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)mult1;
                c.HI = (uint)(mult1 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                ps.WriteU32(c.S7 + 0x08u, c.V0);
                c.RA = 0x8016ABE4u;
                SoTN_main.rsin(c, m);
                c.V0 = 0u - c.V0;
                long mult2 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)mult2;
                c.HI = (uint)(mult2 >> 32);
                c.A0 = (uint)ps.ReadU32(c.S7 + 0x08u);
                c.V1 = (uint)ps.ReadU32(c.S7 + 0x04u);
                c.V0 = c.LO;
                ps.WriteU32(c.S7 + 0x0Cu, c.V0);
                c.V0 = (uint)ps.ReadU32(c.S7 + 0x00u);
                c.A1 = (uint)ps.ReadU32(c.S7 + 0x0Cu);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + c.A1;
                ps.WriteU32(c.S7 + 0x00u, c.V0);
                ps.WriteU32(c.S7 + 0x04u, c.V1);
            }
            // Node pass, run every frame unless the entity was destroyed. The first node is
            // recomputed from +0x64 with the same 52-byte stride as step 0, and FP keeps it so
            // armed nodes can copy its corners.
            if (!destroyed) {
                c.V1 = (uint)ps.ReadU32(c.S7 + 0x64u);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 + 0x6FECu;
                ps.WriteU32(c.SP + 0x10u, 0x00000000u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S6 = c.V0 + c.A0;
                c.V1 = 0x80040000u;
                c.V1 = (uint)ps.ReadU32(c.V1 - 0x373Cu);
                c.FP = c.S6;
                // V1 becomes 0x1AB or 0x1AC depending on bit 1 of the word at 0x80040000-0x373C; a
                // word of 6 has bit 1 set and gives 0x1AC. Every node's +0x0E receives this value.
                c.V1 = c.V1 >> 1;
                c.V1 = c.V1 & 0x00000001u;
                c.V1 = c.V1 + 0x000001ABu;
                if (c.S6 == 0u) {
                    ps.WriteU32(c.SP + 0x18u, c.V1);
                } else {
                    ps.WriteU32(c.SP + 0x18u, c.V1);
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.T1 = (uint)ps.ReadU16(c.SP + 0x18u);
                        ps.WriteU16(c.S6 + 0x0Eu, (ushort)c.T1);
                        c.T1 = (uint)ps.ReadU32(c.SP + 0x0010u);
                        // For a nonzero index the node changes only while its active byte +0x8F+n
                        // is set. Index 0 is handled in the else branch.
                        if (c.T1 != 0u) {
                            c.A0 = c.S7 + c.T1;
                            c.V0 = (uint)ps.ReadU8(c.A0 + 0x8Fu);
                            if (c.V0 != 0u) {
                                c.V0 = (uint)ps.ReadU8(c.A0 + 0x93u);
                                if (c.V0 != 0u) {
                                    // Clearing the copy-pending byte makes the first node's four
                                    // corner pairs copy only once, on the first pass after arming.
                                    // After that they stay fixed while the first node keeps
                                    // moving.
                                    ps.WriteU8(c.A0 + 0x93u, (byte)0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x0008u);
                                    ps.WriteU16(c.S6 + 0x08u, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x000Au);
                                    ps.WriteU16(c.S6 + 0x0Au, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x0014u);
                                    ps.WriteU16(c.S6 + 0x14u, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x0016u);
                                    ps.WriteU16(c.S6 + 0x16u, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x0020u);
                                    ps.WriteU16(c.S6 + 0x20u, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x0022u);
                                    ps.WriteU16(c.S6 + 0x22u, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x002Cu);
                                    ps.WriteU16(c.S6 + 0x2Cu, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.FP + 0x002Eu);
                                    ps.WriteU16(c.S6 + 0x2Eu, (ushort)c.V0);
                                }
                                // The counter byte is post-incremented, and its old value decides
                                // what happens. Values 0 to 9 pick a table entry; 10 clears the
                                // active byte and sets bit 3 of +0x32, ending further changes.
                                c.V0 = (uint)ps.ReadU8(c.A0 + 0x8Bu);
                                c.V1 = c.V0 + 0x00000001u;
                                ps.WriteU8(c.A0 + 0x8Bu, (byte)c.V1);
                                c.V1 = c.V0 & 0x000000FFu;
                                c.V0 = ((int)c.V1 < 0x0000000A) ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 << 2;
                                    ps.WriteU8(c.A0 + 0x8Fu, (byte)0);
                                    c.V0 = (uint)ps.ReadU16(c.S6 + 0x32u);
                                    c.V0 = c.V0 | 0x00000008u;
                                    ps.WriteU16(c.S6 + 0x32u, (ushort)c.V0);
                                } else {
                                    c.V0 = c.V1 << 2;
                                    // Table entries are 4 bytes apart from 0x80155E70. Bytes 0, 1
                                    // and 2 of the selected entry go into all four triples at
                                    // +0x04, +0x10, +0x1C and +0x28, and bit 3 of +0x32 is
                                    // cleared. For an old value of 3 the bytes come from
                                    // 0x80155E7C to 0x80155E7E.
                                    c.T1 = 0x80150000u;
                                    c.T1 = c.T1 + 0x5E70u;
                                    c.V1 = c.V0 + c.T1;
                                    c.A0 = c.T1 + c.V0;
                                    c.T1 = 0x80150000u;
                                    c.T1 = c.T1 + 0x5E72u;
                                    c.V0 = c.V0 + c.T1;
                                    c.V1 = (uint)ps.ReadU8(c.V1);
                                    c.A0 = (uint)ps.ReadU8(c.A0 + 0x0001u);
                                    c.A1 = (uint)ps.ReadU16(c.S6 + 0x32u);
                                    c.V0 = (uint)ps.ReadU8(c.V0);
                                    c.A1 = c.A1 & 0x0000FFF7u;
                                    ps.WriteU8(c.S6 + 0x04u, (byte)c.V1);
                                    ps.WriteU8(c.S6 + 0x05u, (byte)c.A0);
                                    ps.WriteU8(c.S6 + 0x06u, (byte)c.V0);
                                    ps.WriteU8(c.S6 + 0x10u, (byte)c.V1);
                                    ps.WriteU8(c.S6 + 0x11u, (byte)c.A0);
                                    ps.WriteU8(c.S6 + 0x12u, (byte)c.V0);
                                    ps.WriteU8(c.S6 + 0x1Cu, (byte)c.V1);
                                    ps.WriteU8(c.S6 + 0x1Du, (byte)c.A0);
                                    ps.WriteU8(c.S6 + 0x1Eu, (byte)c.V0);
                                    ps.WriteU8(c.S6 + 0x28u, (byte)c.V1);
                                    ps.WriteU8(c.S6 + 0x29u, (byte)c.A0);
                                    ps.WriteU8(c.S6 + 0x2Au, (byte)c.V0);
                                    ps.WriteU16(c.S6 + 0x32u, (ushort)c.A1);
                                }
                            }
                        } else {
                            // Index 0: the four corners are placed around the point given by
                            // halfwords +0x02 and +0x06. Their angles are +0x7C plus four fixed
                            // offsets.
                            c.A0 = c.S7 + c.T1;
                            c.V0 = (uint)ps.ReadU16(c.S7 + 0x14u);
                            // When +0x14 is 0, the offsets for the corners at +0x08, +0x14, +0x20
                            // and +0x2C are 0x2A0, 0x560, 0xD60 and 0xAA0. Otherwise they are
                            // 0x560, 0x2A0, 0xAA0 and 0xD60, swapping each pair. Step 0 sets +0x14
                            // to 0.
                            if (c.V0 == 0u) {
                                c.S0 = 0x00000560u;
                                c.S1 = 0x00000560u;
                                c.S0 = 0x000002A0u;
                                c.V0 = 0x00000AA0u;
                                c.S3 = 0x00000D60u;
                            } else {
                                c.S0 = 0x00000560u;
                                c.S1 = 0x000002A0u;
                                c.S3 = 0x00000AA0u;
                                c.V0 = 0x00000D60u;
                            }
                            c.S2 = (uint)ps.ReadU16(c.S7 + 0x7Cu);
                            c.S4 = (uint)ps.ReadU16(c.S7 + 0x02u);
                            c.S5 = (uint)ps.ReadU16(c.S7 + 0x06u);
                            c.S0 = c.S0 + c.S2;
                            // Each angle is narrowed to a signed 16-bit value before it is passed
                            // in A0.
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.S1 = c.S1 + c.S2;
                            c.S3 = c.S3 + c.S2;
                            c.S2 = c.V0 + c.S2;
                            c.RA = 0x8016AE14u;
                            SoTN_main.rcos(c, m);
                            // Each offset is ((trig << 4) * 21) >> 16. A result of 4096 gives
                            // 65536*21>>16 = 21, and -2048 gives -11 because the arithmetic shift
                            // rounds down.
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult5 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult5;
                            c.HI = (uint)(mult5 >> 32);
                            c.A0 = c.S0;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            ps.WriteU16(c.S6 + 0x08u, (ushort)c.V0);
                            c.RA = 0x8016AE38u;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult6 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult6;
                            c.HI = (uint)(mult6 >> 32);
                            c.S1 = c.S1 << 16;
                            c.S1 = (uint)((int)c.S1 >> 16);
                            c.A0 = c.S1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // Sine terms are subtracted from +0x06 while cosine terms are added to
                            // +0x02. This is the same sign pattern as the steps in the move
                            // blocks.
                            c.V0 = c.S5 - c.V0;
                            ps.WriteU16(c.S6 + 0x0Au, (ushort)c.V0);
                            c.RA = 0x8016AE64u;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult7 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult7;
                            c.HI = (uint)(mult7 >> 32);
                            c.A0 = c.S1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            ps.WriteU16(c.S6 + 0x14u, (ushort)c.V0);
                            c.RA = 0x8016AE88u;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult8 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult8;
                            c.HI = (uint)(mult8 >> 32);
                            c.S3 = c.S3 << 16;
                            c.S3 = (uint)((int)c.S3 >> 16);
                            c.A0 = c.S3;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            ps.WriteU16(c.S6 + 0x16u, (ushort)c.V0);
                            c.RA = 0x8016AEB4u;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult9 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult9;
                            c.HI = (uint)(mult9 >> 32);
                            c.A0 = c.S3;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            ps.WriteU16(c.S6 + 0x20u, (ushort)c.V0);
                            c.RA = 0x8016AED8u;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult10 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult10;
                            c.HI = (uint)(mult10 >> 32);
                            c.S2 = c.S2 << 16;
                            c.S2 = (uint)((int)c.S2 >> 16);
                            c.A0 = c.S2;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            ps.WriteU16(c.S6 + 0x22u, (ushort)c.V0);
                            c.RA = 0x8016AF04u;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult11 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult11;
                            c.HI = (uint)(mult11 >> 32);
                            c.A0 = c.S2;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.S4 = c.S4 + c.V0;
                            ps.WriteU16(c.S6 + 0x2Cu, (ushort)c.S4);
                            c.RA = 0x8016AF28u;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 0x00000015u;
                            long mult12 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)mult12;
                            c.HI = (uint)(mult12 >> 32);
                            // The first node's bit 3 of +0x32 is cleared every frame. The other
                            // nodes set this bit when their count runs out.
                            c.V0 = (uint)ps.ReadU16(c.S6 + 0x32u);
                            c.V0 = c.V0 & 0x0000FFF7u;
                            ps.WriteU16(c.S6 + 0x32u, (ushort)c.V0);
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.S5 = c.S5 - c.V0;
                            ps.WriteU16(c.S6 + 0x2Eu, (ushort)c.S5);
                        }
                        c.T1 = (uint)ps.ReadU32(c.SP + 0x0010u);
                        // Same traversal as in step 0: the first word of each node is the next
                        // pointer, and the index in SP+0x10 is stored before the loop continues.
                        c.S6 = (uint)ps.ReadU32(c.S6);
                        c.T1 = c.T1 + 0x00000001u;
                        if (c.S6 == 0u) {
                            break;
                        }
                        ps.WriteU32(c.SP + 0x10u, c.T1);
                    }
                    ps.WriteU32(c.SP + 0x10u, c.T1);
                }
            }
            // Restores the saved registers and releases the 80-byte frame on every path, including
            // the destroyed one.
            c.RA = (uint)ps.ReadU32(c.SP + 0x004Cu);
            c.FP = (uint)ps.ReadU32(c.SP + 0x0048u);
            c.S7 = (uint)ps.ReadU32(c.SP + 0x0044u);
            c.S6 = (uint)ps.ReadU32(c.SP + 0x0040u);
            c.S5 = (uint)ps.ReadU32(c.SP + 0x003Cu);
            c.S4 = (uint)ps.ReadU32(c.SP + 0x0038u);
            c.S3 = (uint)ps.ReadU32(c.SP + 0x0034u);
            c.S2 = (uint)ps.ReadU32(c.SP + 0x0030u);
            c.S1 = (uint)ps.ReadU32(c.SP + 0x002Cu);
            c.S0 = (uint)ps.ReadU32(c.SP + 0x0028u);
            c.SP = c.SP + 0x0050u;
        }
    }
}
