/*
 * Runs one frame of an entity whose record address arrives in A0, as a state machine keyed on the
 * halfword at offset 44. Step 0 allocates a linked list of 52-byte primitive nodes and sets the
 * heading, counters and parameters. Step 1 probes six sub-steps ahead along the heading, passes
 * constants chosen from the probe flags to ReboundStoneBounce1_ric and ReboundStoneBounce2_ric,
 * and then moves the entity. Step 2 counts down and finally destroys it. Every path except
 * destruction ends in a shared loop that walks the node list and lowers each node's colour-like
 * bytes. Positions at offsets 0 and 4 are 32-bit values whose whole-pixel part is the upper
 * halfword at 2 and 6, and the heading at 124 feeds rcos and rsin.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_ric {
        /// <summary>
        /// Follows the MIPS calling convention. S0–S7, FP and RA are saved in a 120-byte frame and
        /// restored at L_Return, so callers get them back unchanged even though the body uses them
        /// as scratch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntitySubwpnReboundStone_Impl(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // Frame layout: SP+16 receives the probe routine's result word, SP+56 keeps the
            // entity's pixel X from entry, and SP+80..116 hold the saved registers.
            c.SP -= 120;
            ps.WriteU32(c.SP + 84, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 116, c.RA);
            ps.WriteU32(c.SP + 112, c.FP);
            ps.WriteU32(c.SP + 108, c.S7);
            ps.WriteU32(c.SP + 104, c.S6);
            ps.WriteU32(c.SP + 100, c.S5);
            ps.WriteU32(c.SP + 96, c.S4);
            ps.WriteU32(c.SP + 92, c.S3);
            ps.WriteU32(c.SP + 88, c.S2);
            ps.WriteU32(c.SP + 80, c.S0);
            // S7 keeps the pixel Y from entry. Step 0 later replaces it with Y minus 16 before
            // writing it into the nodes.
            c.S7 = ps.ReadU16(c.S1 + 6);
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.T1 = ps.ReadU16(c.S1 + 2);
            c.V0 = 0x1;
            // Offset 130 is cleared on every call, so it can only read nonzero if something during
            // this frame's probes or helper calls sets it. The sweep loop, the hit effect and the
            // node loop all test it.
            ps.WriteU16(c.S1 + 130, 0x0000);
            // Dispatch on the step at 44. Value 1 falls through to the sweep after this block, 0
            // goes to L_AllocPrims, 2 goes to L_Fade, and any larger value only runs the node
            // update. Every branch first saves the pixel X at SP+56, because later node writes
            // read it back from there.
            if (c.V1 == c.V0) {
                ps.WriteU16(c.SP + 56, (ushort)(c.T1 & 0xFFFF));
            } else {
                ps.WriteU16(c.SP + 56, (ushort)(c.T1 & 0xFFFF));
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 0x2;
                        goto L_AllocPrims;
                    }
                    c.A0 = 0x2;
                    c.S2 = 0x0;
                    goto L_SetFadeStep;
                }
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.S2 = 0x0;
                    goto L_Fade;
                }
                c.S2 = 0x0;
                goto L_SetFadeStep;
            // Calls the routine whose address is stored at 0x80040000 - 0x3848, with A0=2 and
            // A1=0x10. The shift pair sign-extends its low 16 bits, so a returned 0xFFFF equals
            // -1. That value is stored and sends the entity straight to destruction.
            L_AllocPrims:
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x10;
                // RA is loaded with the return address before each call, as the MIPS link register
                // would hold it.
                c.RA = 0x8016BA0C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                if (c.V0 == c.V1) {
                    ps.WriteU32(c.S1 + 100, c.V0);
                    goto L_Destroy;
                }
                // A valid index is stored at offset 100, and every later list walk derives its
                // start address from it.
                ps.WriteU32(c.S1 + 100, c.V0);
                c.S2 = 0x0;
                c.A0 = ps.ReadU16(c.S1 + 6);
                c.V1 = ps.ReadU32(c.S1 + 100);
                // The entity's pixel Y is reduced by 16 and written back. That value, kept in S7,
                // becomes the Y of every node.
                c.A0 = c.A0 - 16;
                c.S7 = c.A0;
                // The shift-and-add chain multiplies the index by 52 (2, 3, 12, 13, then 52
                // times), so node n starts at 0x80086FEC + 52n. For index 3 that is 0x80086FEC +
                // 156 = 0x80087088.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.V1 = c.V0 + c.V1;
                if (c.V1 == 0) {
                    ps.WriteU16(c.S1 + 6, (ushort)(c.A0 & 0xFFFF));
                } else {
                    ps.WriteU16(c.S1 + 6, (ushort)(c.A0 & 0xFFFF));
                    c.A0 = 0xFF;
                    c.T0 = 0x80070000;
                    c.T0 = c.T0 + 0x33FC;
                    c.A3 = 0x33;
                    c.A2 = 0x3B;
                    c.A1 = 0x14;
                    // Each node is initialised the same way, following the word at its offset 0
                    // until a zero link ends the walk. S2 counts nodes, so only the first node (S2
                    // still 0) keeps 0x33 at offset 50 and the rest get 0x3B. 0x3B has bit 0x8 set
                    // and 0x33 does not, which keeps the later nodes out of the byte-lowering in
                    // the update loop.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // The six bytes at 4–6 and 16–18 all start at 0xFF. The update loop later
                        // lowers byte 18 and copies it to the other five.
                        ps.WriteU8(c.V1 + 18, (byte)(c.A0 & 0xFF));
                        ps.WriteU8(c.V1 + 17, (byte)(c.A0 & 0xFF));
                        ps.WriteU8(c.V1 + 16, (byte)(c.A0 & 0xFF));
                        ps.WriteU8(c.V1 + 6, (byte)(c.A0 & 0xFF));
                        ps.WriteU8(c.V1 + 5, (byte)(c.A0 & 0xFF));
                        ps.WriteU8(c.V1 + 4, (byte)(c.A0 & 0xFF));
                        // Offset 38 gets the halfword at 0x800733FC plus 2, the same value written
                        // to entity offset 36 below.
                        c.V0 = ps.ReadU16(c.T0);
                        ps.WriteU16(c.V1 + 50, (ushort)(c.A3 & 0xFFFF));
                        c.V0 = c.V0 + 2;
                        if (c.S2 == 0) {
                            ps.WriteU16(c.V1 + 38, (ushort)(c.V0 & 0xFFFF));
                        } else {
                            ps.WriteU16(c.V1 + 38, (ushort)(c.V0 & 0xFFFF));
                            ps.WriteU16(c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
                        }
                        // Nodes get X from the saved stack slot at both 8 and 20, and Y from S7 at
                        // both 10 and 22. The 0x14 written at 48 is a countdown: the update loop
                        // skips byte-lowering for a node until it reaches zero, which is 20
                        // updates for the first node.
                        c.T1 = ps.ReadU16(c.SP + 56);
                        ps.WriteU16(c.V1 + 22, (ushort)(c.S7 & 0xFFFF));
                        ps.WriteU16(c.V1 + 10, (ushort)(c.S7 & 0xFFFF));
                        ps.WriteU16(c.V1 + 48, (ushort)(c.A1 & 0xFFFF));
                        ps.WriteU16(c.V1 + 20, (ushort)(c.T1 & 0xFFFF));
                        ps.WriteU16(c.V1 + 8, (ushort)(c.T1 & 0xFFFF));
                        c.V1 = ps.ReadU32(c.V1);
                        if (c.V1 == 0) {
                            break;
                        }
                        c.S2 = c.S2 + 1;
                    }
                    c.S2 = c.S2 + 1;
                }
                // The word 0x0C800000 goes to offset 52 and the halfword-plus-2 value to offset
                // 36; both are set only during step 0.
                c.V0 = 0xC800000;
                ps.WriteU32(c.S1 + 52, c.V0);
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x33FC);
                c.V0 = c.V0 + 0x2;
                ps.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
                // The base heading at 124 is 0x980 when the halfword at 0x800733EC is nonzero, and
                // 0xE80 otherwise.
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x33EC);
                if (c.V0 != 0) {
                    c.V0 = 0x980;
                } else {
                    c.V0 = 0x980;
                    c.V0 = 0xE80;
                }
                ps.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x8016BB08;
                SoTN_main.rand(c, m);
                // After rand, the heading is shifted by (rand & 0x7F) - 0x40, a spread of -64..63.
                // With base 0x980 (2432) it lands in 2368..2495. Offset 126 starts at 0x40 for the
                // step-2 countdown and offset 176 is set to 7; A0 is loaded with the entity for
                // RicSetSubweaponParams.
                c.A0 = c.S1;
                c.V1 = 0x40;
                c.A1 = 0x7;
                ps.WriteU16(c.S1 + 126, (ushort)(c.V1 & 0xFFFF));
                c.V1 = ps.ReadU16(c.S1 + 124);
                c.V0 = c.V0 & 0x7F;
                ps.WriteU16(c.S1 + 176, (ushort)(c.A1 & 0xFFFF));
                c.V1 = c.V1 - 0x40;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S1 + 124, (ushort)(c.V1 & 0xFFFF));
                c.RA = 0x8016BB34;
                RicSetSubweaponParams(c, m);
                // Probes the current pixel position through the routine stored at 0x80040000 -
                // 0x3844, which fills the word at SP+16. If bit 0 is set, offset 132 becomes 4, so
                // the next four step-1 frames skip the sweep and only count it down.
                c.A2 = c.SP + 16;
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
                c.A1 = (uint)(short)ps.ReadU16(c.S1 + 6);
                c.V0 = 0x4;
                ps.WriteU8(c.S1 + 70, (byte)(c.V0 & 0xFF));
                ps.WriteU8(c.S1 + 71, (byte)(c.V0 & 0xFF));
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                c.A3 = 0x0;
                c.RA = 0x8016BB60;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0) {
                    c.S2 = 0x0;
                } else {
                    c.S2 = 0x0;
                    c.V0 = 0x4;
                    ps.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
                }
                // The step advances to 1 so the next frame runs the sweep. The routine at
                // 0x80040000 - 0x3824 is then called with 0x60C. S0=2 is the byte-lowering step,
                // and it stays 2 because the step is now 1, not 2.
                c.V0 = ps.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x60C;
                c.RA = 0x8016BBA0;
                Dispatcher.Call(c, m, c.V0);
                c.S0 = 0x2;
                goto L_UpdatePrims;
            }
            // Step 1. S4 and S3 are the per-sub-step X and Y deltas: rcos and negated rsin of the
            // heading, shifted left 4, in the same layout as the positions. S6 and S5 are working
            // copies of X and Y that the sweep advances without ever storing them back to the
            // entity.
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 124);
            c.RA = 0x8016BBB4;
            SoTN_main.rcos(c, m);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 124);
            c.S4 = c.V0 << 4;
            c.RA = 0x8016BBC0;
            SoTN_main.rsin(c, m);
            c.V0 = 0x0 - c.V0;
            c.S3 = c.V0 << 4;
            c.S6 = ps.ReadU32(c.S1);
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 132);
            c.S5 = ps.ReadU32(c.S1 + 4);
            // A nonzero counter at 132 skips the sweep for this frame and is decremented further
            // down.
            if (c.V0 != 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.S2 = 0x0;
                // FP holds the constant 0x800 for the flag comparisons below; its caller value was
                // saved in the prologue.
                c.FP = 0x800;
                // Runs at most six sub-steps, polling interrupts each time. Each sub-step probes
                // one step ahead vertically at (S6, S5+S3), then one step ahead horizontally at
                // (S6+S4, S5), passing the upper halves as pixel coordinates.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)((int)c.S6 >> 16);
                    c.A1 = c.S5 + c.S3;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0x0;
                    c.RA = 0x8016BC08;
                    Dispatcher.Call(c, m, c.V0);
                    // The result's bits 0xF800 are examined only when its bit 0 is set; S0 keeps
                    // them for the comparisons.
                    c.V1 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 0x1;
                    if (c.V0 == 0) {
                        c.A0 = c.S6 + c.S4;
                    } else {
                        c.A0 = c.S6 + c.S4;
                        // For positive S3, ReboundStoneBounce1_ric gets 0x800 when the masked
                        // flags are zero or bit 0x800 is set, and is skipped otherwise. Then an
                        // exact flag value picks the ReboundStoneBounce2_ric argument: 0x8000
                        // gives 0x200, 0x9000 gives 0x12E, 0xA000 gives 0xA0, 0xC000 gives 0x600,
                        // 0xD000 gives 0x6D2 and 0xE000 gives 0x760.
                        if ((int)c.S3 <= 0) {
                            c.S0 = c.V1 & 0xF800;
                        } else {
                            c.S0 = c.V1 & 0xF800;
                            if (c.S0 == 0) {
                                c.V0 = c.V1 & 0x800;
                            } else {
                                c.V0 = c.V1 & 0x800;
                                if (c.V0 == 0) {
                                    c.T1 = 0x8000;
                                    goto L_FloorSlopes;
                                }
                                c.T1 = 0x8000;
                            }
                            c.A0 = 0x800;
                            c.RA = 0x8016BC3C;
                            ReboundStoneBounce1_ric(c, m);
                            c.T1 = 0x8000;
                        // Example: a result word of 0x9001 has bit 0 set and S0 = 0x9000. Bit
                        // 0x800 is clear, so Bounce1 is skipped, and only the 0x9000 test matches,
                        // calling Bounce2 with 0x12E.
                        L_FloorSlopes:
                            if (c.S0 != c.T1) {
                                c.V0 = 0x9000;
                            } else {
                                c.V0 = 0x9000;
                                c.A0 = 0x200;
                                c.RA = 0x8016BC50;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x9000;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0xA000;
                            } else {
                                c.V0 = 0xA000;
                                c.A0 = 0x12E;
                                c.RA = 0x8016BC64;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0xA000;
                            }
                            if (c.S0 != c.V0) {
                                c.T1 = 0xC000;
                            } else {
                                c.T1 = 0xC000;
                                c.A0 = 0xA0;
                                c.RA = 0x8016BC78;
                                ReboundStoneBounce2_ric(c, m);
                                c.T1 = 0xC000;
                            }
                            if (c.S0 != c.T1) {
                                c.V0 = 0xD000;
                            } else {
                                c.V0 = 0xD000;
                                c.A0 = 0x600;
                                c.RA = 0x8016BC8C;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0xD000;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0xE000;
                            } else {
                                c.V0 = 0xE000;
                                c.A0 = 0x6D2;
                                c.RA = 0x8016BCA0;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0xE000;
                            }
                            if (c.S0 == c.V0) {
                                c.A0 = 0x760;
                                c.RA = 0x8016BCB4;
                                ReboundStoneBounce2_ric(c, m);
                            }
                        }
                        // For negative S3 the rules mirror the positive case. Bounce1 gets 0x800
                        // when the flags are zero or bit 0x8000 is set. Then 0x800 gives 0xE00,
                        // 0x1800 gives 0xED2, 0x2800 gives 0xF60, 0x4800 gives 0xA00, 0x5800 gives
                        // 0x92E and 0x6800 gives 0x8A0. When S3 is zero, neither branch calls
                        // anything.
                        if ((int)c.S3 < 0) {
                            if (c.S0 == 0) {
                                c.V0 = c.S0 & 0x8000;
                            } else {
                                c.V0 = c.S0 & 0x8000;
                                if (c.V0 == 0) {
                                    goto L_CeilingSlopes;
                                }
                            }
                            c.A0 = 0x800;
                            c.RA = 0x8016BCD4;
                            ReboundStoneBounce1_ric(c, m);
                        L_CeilingSlopes:
                            if (c.S0 != c.FP) {
                                c.V0 = 0x1800;
                            } else {
                                c.V0 = 0x1800;
                                c.A0 = 0xE00;
                                c.RA = 0x8016BCE4;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x1800;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0x2800;
                            } else {
                                c.V0 = 0x2800;
                                c.A0 = 0xED2;
                                c.RA = 0x8016BCF8;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x2800;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0x4800;
                            } else {
                                c.V0 = 0x4800;
                                c.A0 = 0xF60;
                                c.RA = 0x8016BD0C;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x4800;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0x5800;
                            } else {
                                c.V0 = 0x5800;
                                c.A0 = 0xA00;
                                c.RA = 0x8016BD20;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x5800;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0x6800;
                            } else {
                                c.V0 = 0x6800;
                                c.A0 = 0x92E;
                                c.RA = 0x8016BD34;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x6800;
                            }
                            if (c.S0 != c.V0) {
                                c.A0 = c.S6 + c.S4;
                                goto L_CheckWalls;
                            }
                            c.A0 = c.S6 + c.S4;
                            c.A0 = 0x8A0;
                            c.RA = 0x8016BD48;
                            ReboundStoneBounce2_ric(c, m);
                        }
                        c.A0 = c.S6 + c.S4;
                    }
                // A0 arrives holding S6+S4 on every path. The horizontal probe therefore uses X
                // one step ahead with the unadvanced Y, so each probe tests a single axis.
                L_CheckWalls:
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = (uint)((int)c.S5 >> 16);
                    c.A2 = c.SP + 16;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0x0;
                    c.RA = 0x8016BD6C;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.A0 & 0x1;
                    if (c.V0 != 0) {
                        // For positive S4, Bounce1 gets 0x400 when the masked flags are zero, when
                        // bits 0x4800 are both set, or when bits 0xC000 are both set. Then 0x800
                        // gives 0xE00, 0x1800 gives 0xED2, 0x2800 gives 0xF60, 0x8000 gives 0x200,
                        // 0x9000 gives 0x12E and 0xA000 gives 0xA0.
                        if ((int)c.S4 <= 0) {
                            c.S0 = c.A0 & 0xF800;
                        } else {
                            c.S0 = c.A0 & 0xF800;
                            if (c.S0 == 0) {
                                c.V1 = c.A0 & 0x4800;
                            } else {
                                c.V1 = c.A0 & 0x4800;
                                c.V0 = 0x4800;
                                if (c.V1 == c.V0) {
                                    c.V0 = c.A0 & 0xC000;
                                } else {
                                    c.V0 = c.A0 & 0xC000;
                                    c.T1 = 0xC000;
                                    if (c.V0 != c.T1) {
                                        goto L_RightSlopes;
                                    }
                                }
                            }
                            c.A0 = 0x400;
                            c.RA = 0x8016BDB0;
                            ReboundStoneBounce1_ric(c, m);
                        L_RightSlopes:
                            if (c.S0 != c.FP) {
                                c.V0 = 0x1800;
                            } else {
                                c.V0 = 0x1800;
                                c.A0 = 0xE00;
                                c.RA = 0x8016BDC0;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x1800;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0x2800;
                            } else {
                                c.V0 = 0x2800;
                                c.A0 = 0xED2;
                                c.RA = 0x8016BDD4;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x2800;
                            }
                            if (c.S0 != c.V0) {
                                c.T1 = 0x8000;
                            } else {
                                c.T1 = 0x8000;
                                c.A0 = 0xF60;
                                c.RA = 0x8016BDE8;
                                ReboundStoneBounce2_ric(c, m);
                                c.T1 = 0x8000;
                            }
                            if (c.S0 != c.T1) {
                                c.V0 = 0x9000;
                            } else {
                                c.V0 = 0x9000;
                                c.A0 = 0x200;
                                c.RA = 0x8016BDFC;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x9000;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0xA000;
                            } else {
                                c.V0 = 0xA000;
                                c.A0 = 0x12E;
                                c.RA = 0x8016BE10;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0xA000;
                            }
                            if (c.S0 == c.V0) {
                                c.A0 = 0xA0;
                                c.RA = 0x8016BE24;
                                ReboundStoneBounce2_ric(c, m);
                            }
                        }
                        // For negative S4, Bounce1 gets 0x400 when the flags are zero, when bits
                        // 0x4800 read exactly 0x800, or when bits 0xC000 read exactly 0x8000. Then
                        // 0x4800 gives 0xA00, 0x5800 gives 0x92E, 0x6800 gives 0x8A0, 0xC000 gives
                        // 0x600, 0xD000 gives 0x6D2 and 0xE000 gives 0x760.
                        if ((int)c.S4 < 0) {
                            if (c.S0 == 0) {
                                c.V0 = c.S0 & 0x4800;
                            } else {
                                c.V0 = c.S0 & 0x4800;
                                if (c.V0 == c.FP) {
                                    c.V0 = c.S0 & 0xC000;
                                } else {
                                    c.V0 = c.S0 & 0xC000;
                                    c.T1 = 0x8000;
                                    if (c.V0 != c.T1) {
                                        c.V0 = 0x4800;
                                        goto L_LeftSlopes;
                                    }
                                    c.V0 = 0x4800;
                                }
                            }
                            c.A0 = 0x400;
                            c.RA = 0x8016BE50;
                            ReboundStoneBounce1_ric(c, m);
                            c.V0 = 0x4800;
                        L_LeftSlopes:
                            if (c.S0 != c.V0) {
                                c.V0 = 0x5800;
                            } else {
                                c.V0 = 0x5800;
                                c.A0 = 0xA00;
                                c.RA = 0x8016BE64;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x5800;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0x6800;
                            } else {
                                c.V0 = 0x6800;
                                c.A0 = 0x92E;
                                c.RA = 0x8016BE78;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0x6800;
                            }
                            if (c.S0 != c.V0) {
                                c.T1 = 0xC000;
                            } else {
                                c.T1 = 0xC000;
                                c.A0 = 0x8A0;
                                c.RA = 0x8016BE8C;
                                ReboundStoneBounce2_ric(c, m);
                                c.T1 = 0xC000;
                            }
                            if (c.S0 != c.T1) {
                                c.V0 = 0xD000;
                            } else {
                                c.V0 = 0xD000;
                                c.A0 = 0x600;
                                c.RA = 0x8016BEA0;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0xD000;
                            }
                            if (c.S0 != c.V0) {
                                c.V0 = 0xE000;
                            } else {
                                c.V0 = 0xE000;
                                c.A0 = 0x6D2;
                                c.RA = 0x8016BEB4;
                                ReboundStoneBounce2_ric(c, m);
                                c.V0 = 0xE000;
                            }
                            if (c.S0 == c.V0) {
                                c.A0 = 0x760;
                                c.RA = 0x8016BEC8;
                                ReboundStoneBounce2_ric(c, m);
                            }
                        }
                    }
                    // The sweep stops as soon as offset 130 reads nonzero and jumps to the hit
                    // effect. Otherwise it ends when S2 reaches 6. The stored position is changed
                    // only later, in L_Move.
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130);
                    if (c.V0 != 0) {
                        c.S6 = c.S6 + c.S4;
                        goto L_HitEffect;
                    }
                    c.S6 = c.S6 + c.S4;
                    c.S2 = c.S2 + 1;
                    c.V0 = ((int)c.S2 < 6) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S5 = c.S5 + c.S3;
                }
                c.S5 = c.S5 + c.S3;
                goto L_CheckHit;
            }
            // Sweep skipped: the counter at 132 drops by one, for example from 4 to 3.
            c.V0 = c.V1 - 1;
            ps.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        L_CheckHit:
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130);
            if (c.V0 == 0) {
                goto L_CheckBounds;
            }
        // Calls the routine at 0x80040000 - 0x380C with the entity, 0x2002A and 0, then the one at
        // 0x80040000 - 0x3824 with 0x6A4. It then continues to the bounds check rather than
        // returning.
        L_HitEffect:
            c.A0 = c.S1;
            c.A1 = 0x20000;
            c.A1 = c.A1 | 0x2A;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x380C);
            c.A2 = 0x0;
            c.RA = 0x8016BF28;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6A4;
            c.RA = 0x8016BF3C;
            Dispatcher.Call(c, m, c.V0);
        // Adding 0x40 and masking to 16 bits lets an unsigned compare accept signed pixel values
        // -64..320: -64 (0xFFC0) wraps to 0, 320 gives 0x180, and 321 gives 0x181 and fails. If X
        // or Y is out of range, or offset 128 equals 15, the step becomes 2 for the next frame;
        // otherwise the entity moves.
        L_CheckBounds:
            c.V0 = ps.ReadU16(c.S1 + 2);
            c.V0 = c.V0 + 0x40;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (c.V0 < 0x181) ? 1u : 0u;
            if (c.V0 == 0) {
                c.S2 = 0x0;
            } else {
                c.S2 = 0x0;
                c.V0 = ps.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + 0x40;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (c.V0 < 0x181) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0xF;
                } else {
                    c.V0 = 0xF;
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 128);
                    if (c.V1 != c.V0) {
                        goto L_Move;
                    }
                }
            }
            c.V0 = 0x2;
            ps.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
            goto L_SetFadeStep;
        // Moves the stored position by rcos and negated rsin of the heading, shifted left 4, times
        // 0x400, then shifted right 8: a net factor of 64, four times one sweep sub-step. For rcos
        // 100: 1600 × 1024 = 1638400, and >> 8 gives 6400 added to X.
        L_Move:
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 124);
            c.S2 = 0x0;
            c.RA = 0x8016BF9C;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.T1 = 0x400;
            long mult = (long)((int)c.V0) * (long)((int)c.T1);
            c.LO = (uint)mult;
            c.HI = (uint)(mult >> 32);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 124);
            c.V0 = ps.ReadU32(c.S1 + 0);
            c.V1 = c.LO;
            // Only the low word LO is used, read as signed before the arithmetic shift; the same
            // holds for the Y term below.
            c.S4 = (uint)((int)c.V1 >> 8);
            c.V0 = c.S4 + c.V0;
            ps.WriteU32(c.S1 + 0, c.V0);
            c.RA = 0x8016BFC4;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            c.T1 = 0x400;
            long mult2 = (long)((int)c.V0) * (long)((int)c.T1);
            c.LO = (uint)mult2;
            c.HI = (uint)(mult2 >> 32);
            c.V1 = ps.ReadU32(c.S1 + 4);
            c.V0 = c.LO;
            c.V0 = 0x0 - c.V0;
            c.S3 = (uint)((int)c.V0 >> 8);
            c.V1 = c.S3 + c.V1;
            ps.WriteU32(c.S1 + 4, c.V1);
            goto L_SetFadeStep;
        // Step 2. The halfword at 126 counts down once per call. At zero the entity is destroyed;
        // otherwise the nodes are updated with a lowering step of 4. Starting from 0x40 set in
        // step 0, that gives 63 updates and destruction on the 64th call.
        L_Fade:
            c.V0 = ps.ReadU16(c.S1 + 126);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 126, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            if (c.V1 != 0) {
                c.V0 = 0x20;
                goto L_ClearPrims;
            }
            c.V0 = 0x20;
        // Also reached when node allocation fails. After DestroyEntity_ric the frame returns
        // without touching the node list.
        L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x8016C014;
            DestroyEntity_ric(c, m);
            goto L_Return;
        // When the countdown reads exactly 0x20, offset 60 is cleared once. Then every node's
        // countdown at 48 is zeroed on each step-2 frame, so byte-lowering is not delayed there.
        L_ClearPrims:
            if (c.V1 == c.V0) {
                ps.WriteU16(c.S1 + 60, 0x0000);
            }
            c.V0 = ps.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.V1 = c.V1 + c.V0;
            if (c.V1 == 0) {
                c.S2 = 0x0;
            } else {
                c.S2 = 0x0;
                while (true) {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.V1 + 48, 0x0000);
                    c.V1 = ps.ReadU32(c.V1);
                    if (c.V1 == 0) {
                        break;
                    }
                    c.S2 = 0x0;
                }
                c.S2 = 0x0;
            }
        // The default lowering step is 2; L_UpdatePrims raises it to 4 when the step at 44 is 2.
        L_SetFadeStep:
            c.S0 = 0x2;
        // Walks the list from the node for the index at 100 (index × 52 plus 0x80086FEC). S2
        // starts at 0 on every path that reaches here and counts each node's position in the list.
        // The node whose position equals offset 128 is tied to the entity.
        L_UpdatePrims:
            c.V1 = ps.ReadU32(c.S1 + 100);
            c.A0 = ps.ReadU16(c.S1 + 44);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            if (c.A0 != c.S0) {
                c.V1 = c.V0 + c.V1;
            } else {
                c.V1 = c.V0 + c.V1;
                c.S0 = 0x4;
            }
            if (c.V1 != 0) {
                while (true) {
                    Interrupts.Poll(c, m);
                    // In a frame where offset 130 is set, only the tied node is handled here. It
                    // gets the entry position at 8 and 10, and its 0x8 flag at 50 is cleared so it
                    // joins the byte-lowering. Every other node skips straight to the flag test.
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130);
                    if (c.V0 != 0) {
                        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 128);
                        if (c.S2 != c.V0) {
                            goto L_PrimFlags;
                        }
                        c.V0 = ps.ReadU16(c.V1 + 50);
                        c.T1 = ps.ReadU16(c.SP + 56);
                        ps.WriteU16(c.V1 + 10, (ushort)(c.S7 & 0xFFFF));
                        c.V0 = c.V0 & 0xFFF7;
                        ps.WriteU16(c.V1 + 8, (ushort)(c.T1 & 0xFFFF));
                        ps.WriteU16(c.V1 + 50, (ushort)(c.V0 & 0xFFFF));
                    }
                    // The tied node's 20 and 22 take the entity's current pixel position,
                    // including any move made earlier this frame.
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 128);
                    if (c.S2 == c.V0) {
                        c.V0 = ps.ReadU16(c.S1 + 2);
                        ps.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = ps.ReadU16(c.S1 + 6);
                        ps.WriteU16(c.V1 + 22, (ushort)(c.V0 & 0xFFFF));
                    }
                // Nodes with bit 0x8 of 50 set are left unchanged. Otherwise a nonzero countdown
                // at 48 is decremented first. Once it is zero, byte 18 drops by the step only
                // while it is larger than the step, then is copied to the other five bytes. From
                // 0xFF with step 2 it goes 255, 253, ..., 3, 1 and stays at 1; with step 4 it
                // stops at 3.
                L_PrimFlags:
                    c.V0 = ps.ReadU16(c.V1 + 50);
                    c.V0 = c.V0 & 0x8;
                    if (c.V0 == 0) {
                        c.V0 = (uint)(short)ps.ReadU16(c.V1 + 48);
                        if (c.V0 == 0) {
                            c.A0 = c.V0;
                        } else {
                            c.A0 = c.V0;
                            c.V0 = c.A0 - 1;
                            ps.WriteU16(c.V1 + 48, (ushort)(c.V0 & 0xFFFF));
                            goto L_NextPrim;
                        }
                        c.V0 = ps.ReadU8(c.V1 + 18);
                        c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = ps.ReadU8(c.V1 + 18);
                            c.V0 = c.V0 - c.S0;
                            ps.WriteU8(c.V1 + 18, (byte)(c.V0 & 0xFF));
                        }
                        c.V0 = ps.ReadU8(c.V1 + 18);
                        ps.WriteU8(c.V1 + 17, (byte)(c.V0 & 0xFF));
                        ps.WriteU8(c.V1 + 16, (byte)(c.V0 & 0xFF));
                        ps.WriteU8(c.V1 + 6, (byte)(c.V0 & 0xFF));
                        ps.WriteU8(c.V1 + 5, (byte)(c.V0 & 0xFF));
                        ps.WriteU8(c.V1 + 4, (byte)(c.V0 & 0xFF));
                    }
                L_NextPrim:
                    c.V1 = ps.ReadU32(c.V1);
                    if (c.V1 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
        // Restores the saved registers and releases the 120-byte frame, so S1 and the rest hold
        // the caller's values again.
        L_Return:
            c.RA = ps.ReadU32(c.SP + 116);
            c.FP = ps.ReadU32(c.SP + 112);
            c.S7 = ps.ReadU32(c.SP + 108);
            c.S6 = ps.ReadU32(c.SP + 104);
            c.S5 = ps.ReadU32(c.SP + 100);
            c.S4 = ps.ReadU32(c.SP + 96);
            c.S3 = ps.ReadU32(c.SP + 92);
            c.S2 = ps.ReadU32(c.SP + 88);
            c.S1 = ps.ReadU32(c.SP + 84);
            c.S0 = ps.ReadU32(c.SP + 80);
            c.SP = c.SP + 120;
        }
    }
}
