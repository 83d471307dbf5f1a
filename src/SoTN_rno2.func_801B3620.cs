using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_rno2 {
        /// <summary>
        /// Runs one step of the entity whose record arrives in A0 and is kept in S4. The halfword
        /// at +44 picks the step: 0 sets up the entity and its primitive list, 1 projects a model
        /// and draws it, and any other value returns at once. Every path leaves through L3, which
        /// restores the registers saved in the 136-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B3620(CpuContext c, IMemory m) {
            // Callee-saved registers S0–S7, FP and RA go to fixed slots in the frame so the calls
            // below may reuse them. The exit at L3 reads them back from the same offsets.
            PSMemory a = (PSMemory)(m);c.SP = c.SP - 136;
            a.WriteU32(c.SP + 112, c.S4);
            c.S4 = c.A0;
            a.WriteU32(c.SP + 132, c.RA);
            a.WriteU32(c.SP + 128, c.FP);
            a.WriteU32(c.SP + 124, c.S7);
            a.WriteU32(c.SP + 120, c.S6);
            a.WriteU32(c.SP + 116, c.S5);
            a.WriteU32(c.SP + 108, c.S3);
            a.WriteU32(c.SP + 104, c.S2);
            a.WriteU32(c.SP + 100, c.S1);
            a.WriteU32(c.SP + 96, c.S0);
            c.V1 = a.ReadU16(c.S4 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L3;
                }
                goto L2;
            }
            // Setup initialises the entity from a descriptor at this fixed address. It then calls
            // a routine, read through a pointer in memory, with 4 and 16 to obtain a block index.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2176;
            c.RA = 2149267072;
            RNO2_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 16;
            c.RA = 2149267096;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result are kept, sign-extended, so a returned 0xFFFF
            // becomes -1. That value means no block was obtained, and the path drops to
            // DestroyEntity_rno2.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                // The shifts compute index*52 as ((i*2+i)*4+i)*4. Index 3 gives 6+3=9, then 36, 39
                // and 156, the byte offset of that 52-byte record in the table at the sum below.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S4 + 52);
                c.V1 = 8388608;
                // The index is kept at +100 and the record address at +124, which step 1 walks as
                // the head of a linked list. Bit 23 (8388608) is set in the flags word at +52.
                a.WriteU32(c.S4 + 100, c.A1);
                a.WriteU32(c.S4 + 124, c.A0);
                c.V0 = c.V0 | c.V1;
                // With a null record the list walk is skipped, but the three halfwords at
                // +128..+132 are still set to 128 through L0.
                if (c.A0 == 0) {
                    a.WriteU32(c.S4 + 52, c.V0);
                    goto L0;
                }
                a.WriteU32(c.S4 + 52, c.V0);
                c.A2 = 15;
                c.A1 = 88;
                c.V1 = 8;
                // Each node's first word links to the next, and the walk stops at a null link.
                // Every node gets 15 at +26, 8 at +50, and 88 minus the entity's +48 halfword at
                // +38, so +48 = 2 gives 86.
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A0 + 26, (ushort)c.A2);
                    c.V0 = a.ReadU16(c.S4 + 48);
                    a.WriteU16(c.A0 + 50, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.A0 + 38, (ushort)c.V0);
                    c.A0 = a.ReadU32(c.A0);
                    if (c.A0 == 0) {
                        break;
                    }
                    c.V0 = 128;
                }
                c.V0 = 128;
                goto L1;
            }
            // Reached only when the index came back as -1.
            c.A0 = c.S4;
            c.RA = 2149267236;
            DestroyEntity_rno2(c, m);
            goto L3;
            L0:
            c.V0 = 128;
            L1:
            a.WriteU16(c.S4 + 128, (ushort)c.V0);
            a.WriteU16(c.S4 + 130, (ushort)c.V0);
            a.WriteU16(c.S4 + 132, (ushort)c.V0);
            goto L3;
            L2:
            c.V0 = a.ReadU16(c.S4 + 2);
            c.V0 = c.V0 + 512;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 1025 ? 1 : 0);
            if (c.V0 == 0) {
                // Outside the range nothing is projected; every node of the list from +124 just
                // gets 8 written at +50.
                c.A0 = a.ReadU32(c.S4 + 124);
                if (c.A0 == 0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    a.WriteU16(c.A0 + 50, (ushort)c.V0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A0 = a.ReadU32(c.A0);
                        if (c.A0 == 0) {
                            break;
                        }
                        a.WriteU16(c.A0 + 50, (ushort)c.V0);
                    }
                }
            } else {
                // Inside the range the projection is set up with screen distance 1024 and offset
                // (128, 48). These are the same two values later subtracted from the entity's +2
                // and +6 halfwords.
                c.A0 = 1024;
                c.RA = 2149267344;
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = 128;
                c.A1 = 48;
                c.RA = 2149267356;
                SoTN_main.SetGeomOffset(c, m);
                c.S2 = 2149056512;
                c.S2 = c.S2 + 3280;
                c.A0 = c.SP + 32;
                c.S0 = c.SP + 56;
                c.A1 = c.S0;
                c.S6 = 2149056512;
                c.S6 = c.S6 + 3144;
                c.S3 = 528482304;
                c.S1 = 0;
                c.FP = c.SP + 88;
                c.S7 = c.SP + 92;
                c.V1 = a.ReadU16(c.S4 + 48);
                // S5 trails S6 by 8 bytes, so S6, S5-4 and S5 read the three words of one 12-byte
                // record of vertex pointers.
                c.S5 = c.S6 + 8;
                a.WriteU16(c.SP + 32, 0);
                // The entity's 14-byte table entry is chosen by its +48 halfword, since (v*8-v)*2
                // = 14v, so v = 2 selects offset 28. The entry's first halfword becomes the middle
                // angle of the rotation vector at SP+32, whose other components are 0 and 2048.
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                c.S2 = c.V0 + c.S2;
                c.V1 = a.ReadU16(c.S2);
                c.S2 = c.S2 + 2;
                c.V0 = 2048;
                a.WriteU16(c.SP + 36, (ushort)c.V0);
                a.WriteU16(c.SP + 34, (ushort)c.V1);
                c.RA = 2149267452;
                SoTN_main.RotMatrix(c, m);
                // The translation vector at SP+40 is the entity's +2 and +6 halfwords,
                // sign-extended, minus 128 and 48. Its depth is the next table halfword plus 1024.
                c.V0 = (uint)(short)a.ReadU16(c.S4 + 2);
                c.A0 = c.S0;
                c.V0 = c.V0 - 128;
                a.WriteU32(c.SP + 40, c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S4 + 6);
                c.A1 = c.SP + 40;
                c.V0 = c.V0 - 48;
                a.WriteU32(c.SP + 44, c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S2);
                c.S2 = c.S2 + 2;
                c.V0 = c.V0 + 1024;
                a.WriteU32(c.SP + 48, c.V0);
                c.RA = 2149267504;
                // RotMatrix filled the matrix at SP+56, and TransMatrix adds the translation to
                // it. The two Set calls then load that matrix, and all of this precedes the
                // projection calls below.
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 2149267512;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 2149267520;
                SoTN_main.SetTransMatrix(c, m);
                c.A3 = c.S3;
                // Six calls of RotTransPers3 project 18 vertices. Each call takes three vertex
                // pointers from one record, writes three 4-byte results at S3, S3+4 and S3+8, and
                // passes SP+88 and SP+92 through the stack slots as extra out-parameters. S3
                // advances by 12 per call, filling 72 bytes from the fixed output address.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S3 + 4;
                    a.WriteU32(c.SP + 16, c.V0);
                    c.V0 = c.S3 + 8;
                    a.WriteU32(c.SP + 20, c.V0);
                    a.WriteU32(c.SP + 24, c.FP);
                    a.WriteU32(c.SP + 28, c.S7);
                    c.A1 = a.ReadU32(c.S5 - 4);
                    c.A2 = a.ReadU32(c.S5);
                    c.S5 = c.S5 + 12;
                    c.A0 = a.ReadU32(c.S6);
                    c.S6 = c.S6 + 12;
                    c.S3 = c.S3 + 12;
                    c.S1 = c.S1 + 1;
                    c.RA = 2149267580;
                    SoTN_main.RotTransPers3(c, m);
                    c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A3 = c.S3;
                }
                // A 19th vertex, the first pointer of the seventh record, is projected by
                // RotTransPers into the slot after the other 18 results.
                c.A3 = c.S3;
                c.A1 = c.S3;
                c.A2 = c.SP + 88;
                c.A3 = c.SP + 92;
                c.S0 = 2149056512;
                c.S0 = c.S0 + 3220;
                c.A0 = a.ReadU32(c.S6);
                c.S1 = 0;
                c.RA = 2149267624;
                SoTN_main.RotTransPers(c, m);
                // The draw calls chain through the primitive list. Each takes the current node in
                // A0, a parameter table entry in A1 and the entity's table pointer in A2, and its
                // return value becomes the next A0.
                c.A0 = a.ReadU32(c.S4 + 124);
                // RNO2_DrawFacade runs twice over 5-byte entries. RNO2_DrawSides then runs twice
                // over 4-byte entries with the same S2, and RNO2_DrawRoof twice over 20-byte
                // entries after S2 has moved 6 bytes on.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S0;
                    c.A2 = c.S2;
                    c.RA = 2149267640;
                    RNO2_DrawFacade(c, m);
                    c.A0 = c.V0;
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 5;
                }
                c.S0 = c.S0 + 5;
                c.S0 = 2149056512;
                c.S0 = c.S0 + 3232;
                c.S1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S0;
                    c.A2 = c.S2;
                    c.RA = 2149267684;
                    RNO2_DrawSides(c, m);
                    c.A0 = c.V0;
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 4;
                }
                c.S0 = c.S0 + 4;
                c.S2 = c.S2 + 6;
                c.S0 = 2149056512;
                c.S0 = c.S0 + 3240;
                c.S1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S0;
                    c.A2 = c.S2;
                    c.RA = 2149267732;
                    RNO2_DrawRoof(c, m);
                    c.A0 = c.V0;
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 20;
                }
                c.S0 = c.S0 + 20;
                // Nodes left after the three draw groups get 8 at +50, the same value the
                // out-of-range path writes to the whole list.
                if (c.A0 == 0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.A0 + 50, (ushort)c.V0);
                        c.A0 = a.ReadU32(c.A0);
                    } while (c.A0 != 0);
                }
            }
            // Shared exit for every step.
            L3:
            c.RA = a.ReadU32(c.SP + 132);
            c.FP = a.ReadU32(c.SP + 128);
            c.S7 = a.ReadU32(c.SP + 124);
            c.S6 = a.ReadU32(c.SP + 120);
            c.S5 = a.ReadU32(c.SP + 116);
            c.S4 = a.ReadU32(c.SP + 112);
            c.S3 = a.ReadU32(c.SP + 108);
            c.S2 = a.ReadU32(c.SP + 104);
            c.S1 = a.ReadU32(c.SP + 100);
            c.S0 = a.ReadU32(c.SP + 96);
            c.SP = c.SP + 136;
        }
        /// <summary>
        /// Second entity step, with the record kept in S1. Step 0 initialises the entity and
        /// obtains a group of primitives, step 1 rebuilds a draw environment and fills six nodes
        /// with fixed values, and any other step returns through L2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B3978(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(m);c.SP = c.SP - 136;
            a.WriteU32(c.SP + 124, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 132, c.RA);
            a.WriteU32(c.SP + 128, c.S2);
            a.WriteU32(c.SP + 120, c.S0);
            // Eight bytes at a fixed address are copied into SP+112..119 with paired left/right
            // word loads and stores, which handle a source that need not be 4-byte aligned. Step 1
            // later puts them back at the start of its draw-environment copy.
            c.A1 = 2149253120;
            c.A1 = c.A1 + 7244;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
            a.WriteWordLeft(c.SP + 115, c.V0);
            a.WriteWordRight(c.SP + 112, c.V0);
            a.WriteWordLeft(c.SP + 119, c.V1);
            a.WriteWordRight(c.SP + 116, c.V1);
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                // A3 is set to SP+16 on both branches, but only step 1 at L0 uses it, as the copy
                // destination.
                if (c.V1 == c.V0) {
                    c.A3 = c.SP + 16;
                    goto L0;
                }
                c.A3 = c.SP + 16;
                goto L2;
            }
            // Setup follows the other step's pattern. It initialises from a fixed descriptor, gets
            // a block index from a routine called through a memory pointer with 4 and 8, and
            // destroys the entity when the sign-extended 16-bit result is -1.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2164;
            c.RA = 2149267944;
            RNO2_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14368);
            c.A1 = 8;
            c.RA = 2149267968;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                // Same index*52 scaling into the same table. The index is saved at +100 so step 1
                // can recompute the record address from it.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                a.WriteU32(c.S1 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1 + 52, c.V0);
                // A routine read through another memory pointer is called with the record address.
                // A zero return sends control to DestroyEntity_rno2, as does a zero from the
                // second call below.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14340);
                c.A0 = c.S0;
                c.RA = 2149268056;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0) {
                    c.S2 = 7;
                } else {
                    c.S2 = 7;
                    // The first node gets 319 at +38, byte 7 at +7 and 8 at +50; the second gets
                    // 321, 7 and 2048. Each call is made on the node it is about to fill.
                    c.V0 = 319;
                    a.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 8;
                    a.WriteU8(c.S0 + 7, (byte)c.S2);
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14340);
                    c.A0 = c.S0;
                    c.RA = 2149268108;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 == 0) {
                        c.V0 = 321;
                    } else {
                        c.V0 = 321;
                        a.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.V0 = 2048;
                        a.WriteU8(c.S0 + 7, (byte)c.S2);
                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = a.ReadU32(c.S0);
                        // The node after those two is stored at +124, even when null, so step 1
                        // starts its list there. Every later node gets 8 at +50.
                        if (c.S0 == 0) {
                            a.WriteU32(c.S1 + 124, c.S0);
                            goto L2;
                        }
                        a.WriteU32(c.S1 + 124, c.S0);
                        c.V0 = 8;
                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.S0 = a.ReadU32(c.S0);
                            if (c.S0 == 0) {
                                goto L2;
                            }
                            a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                }
            }
            c.A0 = c.S1;
            c.RA = 2149268188;
            DestroyEntity_rno2(c, m);
            goto L2;
            L0:
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15492);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // 92 bytes, starting 4 bytes into the structure behind that pointer, are copied to
            // SP+16. Five 16-byte rounds stop when the source reaches +84, and the last 12 bytes
            // are copied after the loop, ending at SP+107, below the saved bytes at SP+112.
            c.A2 = c.A0 + 4;
            c.T0 = c.A0 + 84;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4);
                c.A0 = a.ReadU32(c.A2 + 8);
                c.A1 = a.ReadU32(c.A2 + 12);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4, c.V1);
                a.WriteU32(c.A3 + 8, c.A0);
                a.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4);
            c.A0 = a.ReadU32(c.A2 + 8);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4, c.V1);
            a.WriteU32(c.A3 + 8, c.A0);
            // The signed halfword at SP+24 is tested before it is overwritten. S2 becomes 1 only
            // if it was greater than zero, and later picks 260 or 256 for the fifth node.
            c.V1 = (uint)(short)a.ReadU16(c.SP + 24);
            c.V0 = 1;
            // Bytes at SP+38 and SP+40..43 of the copy become 1, then 1, 0, 0, 0. The first eight
            // bytes are then restored from SP+112, and the halfwords at SP+24 and SP+26 become 0
            // and 256.
            a.WriteU8(c.SP + 40, (byte)c.V0);
            a.WriteU8(c.SP + 43, 0);
            a.WriteU8(c.SP + 42, 0);
            a.WriteU8(c.SP + 41, 0);
            a.WriteU8(c.SP + 38, (byte)c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.SP + 115);
            c.V0 = a.ReadWordRight(c.V0, c.SP + 112);
            c.A0 = a.ReadWordLeft(c.A0, c.SP + 119);
            c.A0 = a.ReadWordRight(c.A0, c.SP + 116);
            a.WriteWordLeft(c.SP + 19, c.V0);
            a.WriteWordRight(c.SP + 16, c.V0);
            a.WriteWordLeft(c.SP + 23, c.A0);
            a.WriteWordRight(c.SP + 20, c.A0);
            c.A1 = c.SP + 16;
            c.V0 = 256;
            a.WriteU16(c.SP + 24, 0);
            a.WriteU16(c.SP + 26, (ushort)c.V0);
            // SetDrawEnv writes the adjusted environment at SP+16 into the buffer whose address is
            // stored at +16 of the record. The record's +50 is cleared afterwards.
            c.A0 = a.ReadU32(c.S0 + 16);
            c.V1 = (uint)(0 < c.V1 ? 1 : 0);
            c.S2 = c.V1;
            c.RA = 2149268408;
            SoTN_main.SetDrawEnv(c, m);
            // The loop fills three nodes, counting A2 down from 2 to 0. Each pass writes A3, T0,
            // T1 and T2 into pairs of halfwords, then moves them by -10, +10, -10 and +10, so the
            // first pass writes 20, 60, 84, 124 and the third writes 0, 80, 64, 144.
            c.A2 = 2;
            c.T3 = 40;
            c.T4 = 255;
            c.T2 = 124;
            c.T1 = 84;
            c.T0 = 60;
            c.A3 = 20;
            a.WriteU16(c.S0 + 50, 0);
            c.S0 = a.ReadU32(c.S1 + 124);
            while (true) {
                Interrupts.Poll(c, m);
                c.T6 = 4;
                c.V0 = 272;
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = c.A3;
                a.WriteU16(c.S0 + 32, (ushort)c.V0);
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = c.T0;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = c.T1;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                a.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = c.T2;
                a.WriteU8(c.S0 + 7, (byte)c.T6);
                a.WriteU8(c.S0 + 6, (byte)c.T4);
                a.WriteU8(c.S0 + 5, (byte)c.T4);
                a.WriteU8(c.S0 + 4, (byte)c.T4);
                // The word at +4 is read after its three low bytes are set to 255 and +7 to 4, so
                // +16, +28 and +40 all receive that same word.
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A0 = a.ReadU32(c.S0 + 4);
                c.A1 = a.ReadU32(c.S0 + 4);
                c.T5 = 320;
                a.WriteU16(c.S0 + 46, (ushort)c.V0);
                a.WriteU16(c.S0 + 34, (ushort)c.V0);
                c.V0 = 49;
                a.WriteU8(c.S0 + 36, 0);
                a.WriteU8(c.S0 + 12, 0);
                a.WriteU8(c.S0 + 48, (byte)c.T3);
                a.WriteU8(c.S0 + 24, (byte)c.T3);
                a.WriteU8(c.S0 + 25, 0);
                a.WriteU8(c.S0 + 13, 0);
                a.WriteU8(c.S0 + 49, (byte)c.T3);
                a.WriteU8(c.S0 + 37, (byte)c.T3);
                a.WriteU16(c.S0 + 38, (ushort)c.T5);
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                a.WriteU32(c.S0 + 16, c.V1);
                a.WriteU32(c.S0 + 28, c.A0);
                // Both branches store the word at +40. On the last pass, with A2 at 0, +50 is
                // cleared before 4 is ORed in, so it ends as 4 rather than 49|4 = 53.
                if (c.A2 != 0) {
                    a.WriteU32(c.S0 + 40, c.A1);
                } else {
                    a.WriteU32(c.S0 + 40, c.A1);
                    a.WriteU16(c.S0 + 50, 0);
                }
                c.T2 = c.T2 + 10;
                c.T1 = c.T1 - 10;
                c.T0 = c.T0 + 10;
                c.V0 = a.ReadU16(c.S0 + 50);
                c.A2 = c.A2 - 1;
                c.V0 = c.V0 | 4;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S0);
                if ((int)c.A2 < 0) {
                    break;
                }
                c.A3 = c.A3 - 10;
            }
            c.A3 = c.A3 - 10;
            // The fourth node gets fixed values: 26 at +26, 351 at +14, 40 in the halfwords at
            // +20, +34, +44 and +46, and zeros at +8, +10, +22 and +32. The word built from bytes
            // 72, 48, 72 is copied to +16, +28 and +40.
            c.V0 = 26;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 351;
            a.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 16;
            a.WriteU8(c.S0 + 36, (byte)c.V0);
            a.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 32;
            a.WriteU8(c.S0 + 48, (byte)c.V0);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 208;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            a.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = 224;
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = 40;
            c.V1 = 72;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 48;
            a.WriteU8(c.S0 + 7, (byte)c.T6);
            a.WriteU8(c.S0 + 4, (byte)c.V1);
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            a.WriteU8(c.S0 + 6, (byte)c.V1);
            c.V1 = a.ReadU32(c.S0 + 4);
            c.A0 = a.ReadU32(c.S0 + 4);
            c.A1 = a.ReadU32(c.S0 + 4);
            c.V0 = 85;
            a.WriteU16(c.S0 + 32, 0);
            a.WriteU16(c.S0 + 8, 0);
            a.WriteU16(c.S0 + 22, 0);
            a.WriteU16(c.S0 + 10, 0);
            a.WriteU16(c.S0 + 38, (ushort)c.T5);
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            a.WriteU32(c.S0 + 16, c.V1);
            a.WriteU32(c.S0 + 28, c.A0);
            a.WriteU32(c.S0 + 40, c.A1);
            c.S0 = a.ReadU32(c.S0);
            // The fifth node's +26 is 260 when the halfword tested earlier was positive and 256
            // otherwise. Its +50 is 0, and its word at +4 is not copied.
            c.V0 = c.S2 & 255;
            if (c.V0 == 0) {
                a.WriteU8(c.S0 + 7, (byte)c.T6);
            } else {
                a.WriteU8(c.S0 + 7, (byte)c.T6);
                c.V0 = 260;
                goto L1;
            }
            c.V0 = 256;
            L1: ;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 73;
            a.WriteU8(c.S0 + 36, (byte)c.V0);
            a.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 113;
            a.WriteU8(c.S0 + 48, (byte)c.V0);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 151;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            a.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = 191;
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = 40;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 320;
            c.V1 = 4;
            a.WriteU16(c.S0 + 32, 0);
            a.WriteU16(c.S0 + 8, 0);
            a.WriteU16(c.S0 + 22, 0);
            a.WriteU16(c.S0 + 10, 0);
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            a.WriteU16(c.S0 + 50, 0);
            c.S0 = a.ReadU32(c.S0);
            // The sixth node gets 57, 135, 129 and 207 in its halfword pairs, byte 4 at +7, +12
            // and +36, 322 at +38 and 1077 at +50. No node after it is touched.
            c.V0 = 272;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 76;
            a.WriteU8(c.S0 + 48, (byte)c.V0);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 68;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            a.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = 140;
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = 57;
            a.WriteU16(c.S0 + 32, (ushort)c.V0);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = 129;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 135;
            a.WriteU8(c.S0 + 7, (byte)c.V1);
            a.WriteU8(c.S0 + 36, (byte)c.V1);
            a.WriteU8(c.S0 + 12, (byte)c.V1);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = 207;
            c.V1 = 16;
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 8;
            a.WriteU8(c.S0 + 4, (byte)c.V1);
            a.WriteU8(c.S0 + 5, (byte)c.V0);
            a.WriteU8(c.S0 + 6, (byte)c.V1);
            c.V1 = a.ReadU32(c.S0 + 4);
            c.A0 = a.ReadU32(c.S0 + 4);
            c.A1 = a.ReadU32(c.S0 + 4);
            c.V0 = 322;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 1077;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            a.WriteU32(c.S0 + 16, c.V1);
            a.WriteU32(c.S0 + 28, c.A0);
            a.WriteU32(c.S0 + 40, c.A1);
            // Shared exit: restores RA and S0–S2 and releases the 136-byte frame.
            L2: ;
            c.RA = a.ReadU32(c.SP + 132);
            c.S2 = a.ReadU32(c.SP + 128);
            c.S1 = a.ReadU32(c.SP + 124);
            c.S0 = a.ReadU32(c.SP + 120);
            c.SP = c.SP + 136;
        }
    }
}
