/*
 * Advances one entity's cutscene on a call, using CpuContext registers and a 72-byte stack frame
 * kept in PSMemory. The entity's state halfword at +44 picks a handler from an eight-entry address
 * table in memory. Before that, CutsceneSkip_top and CutsceneRun_top may run when certain global
 * words allow it. One handler interprets a byte script whose read pointer is the word
 * 0x801c0000-0x3b9c: bytes below 25 are opcodes chosen from a second table, and larger bytes copy
 * a 2x8 rectangle through SoTN_main.MoveImage. Each opcode either keeps reading in the same call
 * or ends the call, and while the word 0x801c0000-0x3ba0 is nonzero many opcodes consume their
 * operands without effect. Other handlers grow, shrink, move or fade linked structures over
 * several calls, counted by the halfword 0x801c0000-0x3b8c, and several of them set state 1 when
 * they finish.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_top {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TOP_EntityCutscene(CpuContext c, IMemory m) {
            // The frame lives in memory: 72 bytes are taken from SP, and S0–S4 and RA are saved at
            // SP+48..68 so the common exit at l_801ad0f8 can restore them. S2 takes the entity
            // pointer from A0 and stays the entity base for the rest of the method. Offset 44 of
            // the entity is read as its state and offset 46 as a sub-state.
            var mm = (PSMemory)m;
            c.SP = c.SP - 72;
            mm.WriteU32(c.SP + 56, c.S2);
            c.S2 = c.A0;
            mm.WriteU32(c.SP + 68, c.RA);
            mm.WriteU32(c.SP + 64, c.S4);
            mm.WriteU32(c.SP + 60, c.S3);
            mm.WriteU32(c.SP + 52, c.S1);
            mm.WriteU32(c.SP + 48, c.S0);
            // State 0 skips both pre-dispatch calls. For a nonzero state, CutsceneSkip_top runs
            // with A0 = entity when the word 0x801c0000-0x3ae8 is nonzero and the word
            // 0x801c0000-0x3ba0 is zero. It also needs either the word 0x80040000-0x4220 to be
            // nonzero or bit 0x800000 of the word 0x80040000-0x34fc to be set.
            c.V0 = mm.ReadU16(c.S2 + 44);
            if (c.V0 != 0) {
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ae8);
                if (c.V0 != 0) {
                    c.V0 = 0x801c0000;
                    c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                    if (c.V0 == 0) {
                        c.V0 = 0x80040000;
                        c.V0 = mm.ReadU32(c.V0 - 0x4220);
                        if (c.V0 != 0) {
                            c.V1 = 0x00800000;
                        } else {
                            c.V1 = 0x00800000;
                            c.V0 = 0x80040000;
                            // This is the second route: with bit 0x800000 clear, A0 is still
                            // loaded with the entity, but the jump passes over the
                            // CutsceneSkip_top call.
                            c.V0 = mm.ReadU32(c.V0 - 0x34fc);
                            c.V0 = c.V0 & c.V1;
                            if (c.V0 == 0) {
                                c.A0 = c.S2;
                                goto l_801ac190;
                            }

                            c.A0 = c.S2;
                        }

                        // RA is loaded with the address after the call site before the helper
                        // calls in this method.
                        c.RA = 0x801ac190;
                        CutsceneSkip_top(c, m);
                    }
                }

            // The state is read again because CutsceneSkip_top may have changed it.
            // CutsceneRun_top runs only while the state is nonzero and the halfword
            // 0x801c0000-0x3b60 is nonzero. Script opcode l_801ac904 clears that halfword.
            l_801ac190:
                c.V0 = mm.ReadU16(c.S2 + 44);
                if (c.V0 != 0) {
                    c.V0 = 0x801c0000;
                    c.V0 = mm.ReadU16(c.V0 - 0x3b60);
                    if (c.V0 != 0) {
                        c.RA = 0x801ac1bc;
                        CutsceneRun_top(c, m);
                    }
                }
            }

            // The state indexes a table of code addresses at 0x801b0000-0x7654, four bytes per
            // entry. A state of 8 or more takes the empty branch and drops straight to the common
            // exit, so the entity does nothing on that call. Example: state 3 reads the word at
            // 0x801b0000-0x7654+12.
            c.V1 = mm.ReadU16(c.S2 + 44);
            c.V0 = c.V1 < 8 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801b0000;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU32(c.At - 0x7654);
                // The switch maps the table word to a label in this method. A word matching no
                // label is passed to Dispatcher.Call, which runs the code at that address, and the
                // method returns.
                switch (c.V0) {
                    case 0x801ac1e8: goto l_801ac1e8;
                    case 0x801ac27c: goto l_801ac27c;
                    case 0x801ac290: goto l_801ac290;
                    case 0x801ac2f4: goto l_801ac2f4;
                    case 0x801ac300: goto l_801ac300;
                    case 0x801ac3ac: goto l_801ac3ac;
                    case 0x801ac3d8: goto l_801ac3d8;
                    case 0x801ac408: goto l_801ac408;
                    case 0x801ac448: goto l_801ac448;
                    case 0x801ac580: goto l_801ac580;
                    case 0x801ac5f8: goto l_801ac5f8;
                    case 0x801ac68c: goto l_801ac68c;
                    case 0x801ac6b4: goto l_801ac6b4;
                    case 0x801ac6dc: goto l_801ac6dc;
                    case 0x801ac714: goto l_801ac714;
                    case 0x801ac75c: goto l_801ac75c;
                    case 0x801ac7b8: goto l_801ac7b8;
                    case 0x801ac824: goto l_801ac824;
                    case 0x801ac884: goto l_801ac884;
                    case 0x801ac8d0: goto l_801ac8d0;
                    case 0x801ac904: goto l_801ac904;
                    case 0x801ac914: goto l_801ac914;
                    case 0x801ac9d4: goto l_801ac9d4;
                    case 0x801aca10: goto l_801aca10;
                    case 0x801aca30: goto l_801aca30;
                    case 0x801aca6c: goto l_801aca6c;
                    case 0x801acb70: goto l_801acb70;
                    case 0x801acba4: goto l_801acba4;
                    case 0x801acc68: goto l_801acc68;
                    case 0x801acd00: goto l_801acd00;
                    case 0x801acfe8: goto l_801acfe8;
                    case 0x801ad0c0: goto l_801ad0c0;
                    case 0x801ad0f8: goto l_801ad0f8;
                    case 0x801ad178: goto l_801ad178;
                    case 0x801ad1b4: goto l_801ad1b4;
                    case 0x801ad1e8: goto l_801ad1e8;
                    case 0x801ad230: goto l_801ad230;
                    case 0x801ad2c4: goto l_801ad2c4;
                    case 0x801ad2e4: goto l_801ad2e4;
                    case 0x801ad454: goto l_801ad454;
                    case 0x801ad48c: goto l_801ad48c;
                    case 0x801ad4b4: goto l_801ad4b4;
                    case 0x801ad568: goto l_801ad568;
                    case 0x801ad5a8: goto l_801ad5a8;
                    case 0x801ad5dc: goto l_801ad5dc;
                    case 0x801ad618: goto l_801ad618;
                }

                Dispatcher.Call(c, m, c.V0);
                return;
            // This is the start handler. If the byte 0x80040000-0x417e is nonzero (l_801ad0c0 sets
            // it to 1), or the word 0x80040000-0x3660 is nonzero, the entity is destroyed at once
            // through l_801ad0f0. For that reason A0 is loaded with the entity on both paths.
            l_801ac1e8:
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU8(c.V0 - 0x417e);
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    goto l_801ad0f0;
                }

                c.A0 = c.S2;
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x3660);
                if (c.V0 != 0) {
                    goto l_801ad0f0;
                }

                // SetCutsceneScript_top is given the address 0x80182c08, and only the low byte of
                // its result is tested. Zero keeps the state unchanged and ends the call, so the
                // start is tried again on the next call.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2c08;
                c.RA = 0x801ac220;
                SetCutsceneScript_top(c, m);
                c.V0 = c.V0 & 0xff;
                if (c.V0 == 0) {
                    c.A0 = 0x00800000;
                    goto l_801ad0f8;
                }

                // On success, the word 0x80040000-0x38fc becomes 1 and the words
                // 0x801c0000-0x3af0, -0x3ae8 and -0x3ba0 are cleared. The entity flags at +52 gain
                // 0x802000 (0x800000 | 0x2000), the state advances by one, and entity +100 copies
                // the word 0x801c0000-0x3b64.
                c.A0 = 0x00800000;
                c.V1 = mm.ReadU32(c.S2 + 52);
                c.V0 = 0x00000001;
                c.At = 0x80040000;
                mm.WriteU32(c.At - 0x38fc, c.V0);
                c.V0 = mm.ReadU16(c.S2 + 44);
                c.A0 = c.A0 | 0x2000;
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3af0, 0);
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3ae8, 0);
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3ba0, 0);
                c.V1 = c.V1 | c.A0;
                mm.WriteU32(c.S2 + 52, c.V1);
                c.V1 = 0x801c0000;
                c.V1 = mm.ReadU32(c.V1 - 0x3b64);
                c.V0 = c.V0 + 0x0001;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                mm.WriteU32(c.S2 + 100, c.V1);
                goto l_801ad0f8;
            // This sets up the script interpreter. S4 points at the wait byte 0x801c0000-0x3b86,
            // and the others are fixed offsets from it: S1 = -0x3b9c (the script read pointer
            // word), S0 = -0x3b92 (the x position moved by 2 after each copy) and S3 = -0x3b98.
            // The opcode handlers below use these registers without reloading them.
            l_801ac27c:
                c.S4 = 0x801c0000;
                c.S4 = c.S4 - 0x3b86;
                c.S1 = c.S4 - 0x0016;
                c.S0 = c.S4 - 0x000c;
                c.S3 = c.S4 - 0x0012;
            // This is the loop head for opcodes that keep reading in the same call. A nonzero wait
            // byte at S4 ends the call through l_801ad098, which decrements it. When the skip word
            // -0x3ba0 is set, the wait is ignored and reading goes on.
            l_801ac290:
                Interrupts.Poll(c, m);
                c.V0 = mm.ReadU8(c.S4);
                if (c.V0 != 0) {
                    c.V0 = 0x801c0000;
                    c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                    if (c.V0 == 0) {
                        goto l_801ad098;
                    }
                }

                // One byte is fetched and the pointer word advances by one. Bytes 0–24 are opcodes
                // dispatched through the 25-entry table at 0x801b0000-0x7634. Larger bytes go to
                // l_801acaa0. Example: 0x41 is not below 25, so it is copied rather than executed.
                c.V0 = mm.ReadU32(c.S1);
                c.V1 = c.V0 + 0x00000001;
                mm.WriteU32(c.S1, c.V1);
                // A2 keeps the raw byte because l_801acaa0 splits it into its two nibbles.
                c.A2 = mm.ReadU8(c.V0);
                c.V1 = c.A2 & 0xffff;
                c.V0 = c.V1 < 25 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto l_801acaa0;
                }

                c.V0 = c.V1 << 2;
                c.At = 0x801b0000;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU32(c.At - 0x7634);
                // As in the state switch, a table word that matches no label goes through
                // Dispatcher.Call and the method returns.
                switch (c.V0) {
                    case 0x801ac290: goto l_801ac290;
                    case 0x801ac2f4: goto l_801ac2f4;
                    case 0x801ac300: goto l_801ac300;
                    case 0x801ac3ac: goto l_801ac3ac;
                    case 0x801ac3d8: goto l_801ac3d8;
                    case 0x801ac408: goto l_801ac408;
                    case 0x801ac448: goto l_801ac448;
                    case 0x801ac580: goto l_801ac580;
                    case 0x801ac5f8: goto l_801ac5f8;
                    case 0x801ac68c: goto l_801ac68c;
                    case 0x801ac6b4: goto l_801ac6b4;
                    case 0x801ac6dc: goto l_801ac6dc;
                    case 0x801ac714: goto l_801ac714;
                    case 0x801ac75c: goto l_801ac75c;
                    case 0x801ac7b8: goto l_801ac7b8;
                    case 0x801ac824: goto l_801ac824;
                    case 0x801ac884: goto l_801ac884;
                    case 0x801ac8d0: goto l_801ac8d0;
                    case 0x801ac904: goto l_801ac904;
                    case 0x801ac914: goto l_801ac914;
                    case 0x801ac9d4: goto l_801ac9d4;
                    case 0x801aca10: goto l_801aca10;
                    case 0x801aca30: goto l_801aca30;
                    case 0x801aca6c: goto l_801aca6c;
                    case 0x801ad0f8: goto l_801ad0f8;
                    case 0x801ad178: goto l_801ad178;
                    case 0x801ad1b4: goto l_801ad1b4;
                    case 0x801ad1e8: goto l_801ad1e8;
                    case 0x801ad230: goto l_801ad230;
                    case 0x801ad2c4: goto l_801ad2c4;
                    case 0x801ad2e4: goto l_801ad2e4;
                    case 0x801ad454: goto l_801ad454;
                    case 0x801ad48c: goto l_801ad48c;
                    case 0x801ad4b4: goto l_801ad4b4;
                    case 0x801ad568: goto l_801ad568;
                    case 0x801ad5a8: goto l_801ad5a8;
                    case 0x801ad5dc: goto l_801ad5dc;
                    case 0x801ad618: goto l_801ad618;
                }

                Dispatcher.Call(c, m, c.V0);
                return;
            // This opcode sets the state to 7 and ends the call, leaving the pointer just past its
            // byte.
            l_801ac2f4:
                c.V0 = 0x00000007;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto l_801ad0f8;
            // This is the line-break opcode, which does nothing in skip mode. Otherwise the x
            // position -0x3b92 is reset from -0x3b90. While bit 0 of the halfword -0x3b8a is
            // clear, the halfword -0x3b96 also grows by 12.
            l_801ac300:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    goto l_801ac290;
                }

                c.V0 = mm.ReadU16(c.S0 + 8);
                c.V1 = mm.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    mm.WriteU16(c.S0, (ushort)(c.V1));
                } else {
                    mm.WriteU16(c.S0, (ushort)(c.V1));
                    c.V0 = mm.ReadU16(c.S0 - 0x0004);
                    c.V0 = c.V0 + 0x0000000c;
                    mm.WriteU16(c.S0 - 0x0004, (ushort)(c.V0));
                }

                // The line counter at -0x3b8e runs 0..4 and wraps. Example: 4 becomes 5, fails the
                // test for below 5 and is stored back as 0.
                c.V0 = mm.ReadU16(c.S0 + 4);
                c.V0 = c.V0 + 0x00000001;
                mm.WriteU16(c.S0 + 4, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 5 ? 1u : 0u;
                if (c.V0 == 0) {
                    mm.WriteU16(c.S0 + 4, (ushort)(0x0000));
                }

                // CutsceneUnk4_top runs after the counter update. While bit 0 of -0x3b8a is clear,
                // reading continues in the same call until the counter reaches 4, and then the bit
                // is set. Example: counter 3 becomes 4, which is not below 4, so bit 0 is set and
                // the state advances.
                c.RA = 0x801ac368;
                CutsceneUnk4_top(c, m);
                c.V1 = mm.ReadU16(c.S0 + 8);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = (uint)(short)mm.ReadU16(c.S0 + 4);
                    c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 | 1;
                        goto l_801ac290;
                    }

                    c.V0 = c.V1 | 1;
                    mm.WriteU16(c.S0 + 8, (ushort)(c.V0));
                }

                // Finishing the line zeroes -0x3b8c and the entity sub-state at +46. The state
                // then advances by one, which ends script reading for this call.
                mm.WriteU16(c.S0 + 6, (ushort)(0x0000));
                c.V0 = mm.ReadU16(c.S2 + 44);
                mm.WriteU16(c.S2 + 46, (ushort)(0x0000));
                c.V0 = c.V0 + 0x00000001;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto l_801ad0f8;
            // This opcode has one operand byte, stored at -0x3b85. l_801acaa0 copies it into the
            // wait byte at S4 after each copy, so it sets the delay between copies.
            l_801ac3ac:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3b9c);
                c.V1 = c.V0 + 0x00000001;
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3b9c, c.V1);
                c.V0 = mm.ReadU8(c.V0);
                c.At = 0x801c0000;
                mm.WriteU8(c.At - 0x3b85, (byte)(c.V0));
                goto l_801ac290;
            // This opcode loads its one operand straight into the wait byte at S4; S4-0x16 is the
            // pointer word. In skip mode reading continues. Otherwise the call ends, so the wait
            // starts counting on the next call.
            l_801ac3d8:
                c.V1 = mm.ReadU32(c.S4 - 0x0016);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S4 - 0x0016, c.V0);
                c.V0 = mm.ReadU8(c.V1);
                c.V1 = 0x801c0000;
                c.V1 = mm.ReadU32(c.V1 - 0x3ba0);
                if (c.V1 != 0) {
                    mm.WriteU8(c.S4, (byte)(c.V0));
                    goto l_801ac290;
                }

                mm.WriteU8(c.S4, (byte)(c.V0));
                goto l_801ad0f8;
            // Unless skipping, this opcode walks the list headed by the word -0x3b84 and stores 8
            // in halfword +50 of five nodes; a node's first word is its next pointer. S0 runs from
            // 1 to 5, and the break comes after the write for S0 = 5. The call then ends.
            l_801ac408:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    c.V1 = 0x00000008;
                    goto l_801ac290;
                }

                c.V1 = 0x00000008;
                c.S1 = 0x801c0000;
                c.S1 = mm.ReadU32(c.S1 - 0x3b84);
                c.S0 = 0x00000000;
                c.S0 = c.S0 + 0x00000001;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (int)c.S0 < 5 ? 1u : 0u;
                    mm.WriteU16(c.S1 + 50, (ushort)(c.V1));
                    c.S1 = mm.ReadU32(c.S1);
                    if (c.V0 == 0) {
                        break;
                    }

                    c.S0 = c.S0 + 0x00000001;
                }

                c.S0 = c.S0 + 0x00000001;
                goto l_801ad0f8;
            // This opcode has two operands: an index byte (S0) and an attribute byte (T2). In skip
            // mode, l_801ac6cc steps over both. Otherwise the structure whose pointer is at
            // -0x3b70 (S1+44) is filled from tables at 0x80180d38 and 0x80180d3c, chosen by T2 bit
            // 0, and from 0x80180d40, chosen by the index.
            l_801ac448:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    goto l_801ac6cc;
                }

                // Each operand byte is read and the pointer word is rewritten after it, so the
                // pointer ends two past the opcode.
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.S0 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 0x00000002;
                mm.WriteU32(c.S1, c.V0);
                c.T2 = mm.ReadU8(c.V1 + 0x0001);
                c.S1 = mm.ReadU32(c.S1 + 44);
                c.V0 = c.T2 & 0x00000001;
                // V1 is the index times 2 because the table at 0x80180d40 holds halfwords.
                c.V1 = c.S0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = mm.ReadU8(c.At + 0x0d38);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A1 = mm.ReadU8(c.At + 0x0d3c);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = mm.ReadU16(c.At + 0x0d40);
                c.V0 = 0x00000090;
                mm.WriteU16(c.S1 + 26, (ushort)(c.V0));
                // Bit 7 of the attribute swaps the two horizontal bytes. When it is clear, +12/+36
                // get the base and +24/+48 get base+0x2f; when it is set, the order is reversed.
                // Example: base 0x10 with bit 7 set writes 0x3f to +12/+36 and 0x10 to +24/+48.
                c.V0 = c.T2 & 0x80;
                if (c.V0 == 0) {
                    mm.WriteU16(c.S1 + 14, (ushort)(c.V1));
                } else {
                    mm.WriteU16(c.S1 + 14, (ushort)(c.V1));
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 0x2f;
                    goto l_801ac4dc;
                }

                c.V0 = c.A0;
                c.V1 = c.V0 + 0x2f;
            l_801ac4dc:
                mm.WriteU8(c.S1 + 36, (byte)(c.V0));
                mm.WriteU8(c.S1 + 12, (byte)(c.V0));
                mm.WriteU8(c.S1 + 48, (byte)(c.V1));
                mm.WriteU8(c.S1 + 24, (byte)(c.V1));
                // The second pair is A1 at +13/+25 and A1+0x48 at +37/+49. The four x halfwords
                // (+8, +20, +32, +44) all get the halfword -0x3b98 minus 0x1e. The four y
                // halfwords (+10, +22, +34, +46) all get -0x3b94 plus 0x24, so the shape starts
                // with zero width and height.
                c.V0 = c.A1;
                c.V1 = c.V0 + 0x48;
                mm.WriteU8(c.S1 + 25, (byte)(c.V0));
                mm.WriteU8(c.S1 + 13, (byte)(c.V0));
                mm.WriteU8(c.S1 + 49, (byte)(c.V1));
                mm.WriteU8(c.S1 + 37, (byte)(c.V1));
                c.V0 = mm.ReadU16(c.S3);
                c.V0 = c.V0 - 0x0000001e;
                mm.WriteU16(c.S1 + 44, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 32, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 20, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V0 = mm.ReadU16(c.S3 + 0x0004);
                c.V0 = c.V0 + 0x00000024;
                mm.WriteU16(c.S1 + 46, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 34, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 22, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 10, (ushort)(c.V0));
                // The halfword -0x3b88 takes a value from 0x80180d4c at the same index. Then the
                // code at 0x801ab768 runs through Dispatcher.Call and CutsceneUnk4_top runs. After
                // that, +38 becomes 0x1fe and +50 is cleared.
                c.V0 = c.S0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU16(c.At + 0x0d4c);
                mm.WriteU16(c.S3 + 0x0010, (ushort)(c.V0));
                c.RA = 0x801ac54c;
                Dispatcher.Call(c, m, 0x801ab768);
                c.RA = 0x801ac554;
                CutsceneUnk4_top(c, m);
                // DrawCutsceneActorName_top gets the index operand in A0 and the entity in A1. The
                // counter -0x3b8c is set to 6 and the state to 3, which ends the call. l_801acba4
                // counts this same halfword down by one per call.
                c.A0 = c.S0 & 0xffff;
                c.A1 = c.S2;
                c.V0 = 0x000001fe;
                mm.WriteU16(c.S1 + 38, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 50, (ushort)(0x0000));
                c.RA = 0x801ac56c;
                DrawCutsceneActorName_top(c, m);
                c.V0 = 0x00000006;
                mm.WriteU16(c.S3 + 0x000c, (ushort)(c.V0));
                c.V0 = 0x00000003;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto l_801ad0f8;
            // Unless skipping, this opcode stores 8 in +50 of five nodes of the list at -0x3b84,
            // as l_801ac408 does. It then passes the word -0x3b68 to the function whose address is
            // the word 0x80040000-0x384c and writes 0xFFFFFFFF back to -0x3b68. Finally the
            // counter -0x3b8c becomes 6 and the state 4.
            l_801ac580:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    c.V1 = 0x00000008;
                    goto l_801ac290;
                }

                c.V1 = 0x00000008;
                c.S1 = 0x801c0000;
                c.S1 = mm.ReadU32(c.S1 - 0x3b84);
                c.S0 = 0x00000000;
                c.S0 = c.S0 + 0x00000001;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (int)c.S0 < 5 ? 1u : 0u;
                    mm.WriteU16(c.S1 + 50, (ushort)(c.V1));
                    c.S1 = mm.ReadU32(c.S1);
                    if (c.V0 == 0) {
                        break;
                    }

                    c.S0 = c.S0 + 0x00000001;
                }

                c.S0 = c.S0 + 0x00000001;
                c.S0 = 0x801c0000;
                c.S0 = c.S0 - 0x3b68;
                c.A0 = mm.ReadU32(c.S0);
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x384c);
                c.RA = 0x801ac5d8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = uint.MaxValue;
                mm.WriteU32(c.S0, c.V0);
                c.V0 = 0x00000006;
                c.At = 0x801c0000;
                mm.WriteU16(c.At - 0x3b8c, (ushort)(c.V0));
                c.V0 = 0x00000004;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto l_801ad0f8;
            // This opcode has two operands, which skip mode steps over. The operands go to the
            // halfwords -0x3b98 and -0x3b94 (S3 and S3+4; S3-4 is the pointer word). The second
            // one is written into the node after the one at -0x3b70 at +0x0a/+0x16, with that
            // value + 0x48 at +0x22/+0x2e.
            l_801ac5f8:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    goto l_801ac6cc;
                }

                c.V1 = mm.ReadU32(c.S3 - 0x0004);
                c.S1 = mm.ReadU32(c.S3 + 0x0028);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S3 - 0x0004, c.V0);
                c.A0 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 0x00000002;
                mm.WriteU32(c.S3 - 0x0004, c.V0);
                mm.WriteU16(c.S3, (ushort)(c.A0));
                c.V0 = mm.ReadU8(c.V1 + 0x1);
                mm.WriteU16(c.S3 + 0x4, (ushort)(c.V0));
                c.S1 = mm.ReadU32(c.S1);
                mm.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 0xa, (ushort)(c.V0));
                c.V0 = mm.ReadU16(c.S3 + 0x0004);
                c.V0 = c.V0 + 0x00000048;
                mm.WriteU16(c.S1 + 0x2e, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
                c.V0 = mm.ReadU16(c.S3 + 0x0004);
                // The following node gets the second operand minus 1 at +0x0a and 0xf6 in byte
                // +0x0c. Then -0x3b8c is set to 24, the state to 5 and the sub-state to 0.
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = c.V0 - 0x00000001;
                mm.WriteU16(c.S1 + 0xa, (ushort)(c.V0));
                c.V0 = 0x000000f6;
                mm.WriteU8(c.S1 + 0xc, (byte)(c.V0));
                c.V0 = 0x00000018;
                mm.WriteU16(c.S3 + 0x000c, (ushort)(c.V0));
                c.V0 = 0x00000005;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                mm.WriteU16(c.S2 + 46, (ushort)(0x0000));
                goto l_801ad0f8;
            // Unless skipping, this opcode sets -0x3b8c to 24 and the state to 6, ending the call.
            l_801ac68c:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    c.V0 = 0x00000018;
                    goto l_801ac290;
                }

                c.V0 = 0x00000018;
                c.At = 0x801c0000;
                mm.WriteU16(c.At - 0x3b8c, (ushort)(c.V0));
                c.V0 = 0x00000006;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto l_801ad0f8;
            // When not skipping, this opcode shares the two-operand handling at l_801ac9d4. In
            // skip mode it falls into l_801ac6cc, which adds 2 to the pointer word to step over
            // the operands.
            l_801ac6b4:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 == 0) {
                    goto l_801ac9d4;
                }

            l_801ac6cc:
                c.V0 = mm.ReadU32(c.S1);
                c.V0 = c.V0 + 0x00000002;
                mm.WriteU32(c.S1, c.V0);
                goto l_801ac290;
            // Unless skipping, this opcode calls the function whose address is the word
            // 0x80040000-0x3808. A nonzero result keeps reading. Zero goes to l_801ac74c, which
            // moves the pointer back onto this opcode and ends the call, so the opcode repeats on
            // later calls until the result is nonzero.
            l_801ac6dc:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    goto l_801ac290;
                }

                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801ac704;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0) {
                    goto l_801ac290;
                }

                goto l_801ac74c;
            // This uses the same retry scheme as l_801ac6dc, but reading continues only on a
            // result of exactly 1. Any other value, 0 or 2 for instance, backs up and retries.
            l_801ac714:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    goto l_801ac290;
                }

                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801ac73c;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x00000001;
                if (c.V0 != c.V1) {
                    goto l_801ac290;
                }

            l_801ac74c:
                c.V0 = mm.ReadU32(c.S1);
                c.V0 = c.V0 - 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                goto l_801ad0f8;
            // This opcode has four operand bytes, each used as a 4-bit digit with the high digit
            // first: ((b0<<4|b1)<<4|b2)<<4|b3. Example: bytes 1, 2, 3, 4 give 0x1234. A byte above
            // 15 overlaps the next digit because the parts are ORed. The result goes to
            // SetCutsceneEnd_top in A0 and reading continues.
            l_801ac75c:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 0x00000002;
                mm.WriteU32(c.S1, c.V0);
                c.A1 = mm.ReadU8(c.V1 + 0x0001);
                c.V0 = c.V1 + 0x00000003;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 0x0002);
                c.V0 = c.V1 + 0x00000004;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = mm.ReadU8(c.V1 + 0x3);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x801ac7b0;
                SetCutsceneEnd_top(c, m);
                goto l_801ac290;
            // This is an indexed jump. Four digit bytes form a 16-bit value, and 0x100000 is added
            // to it. The byte at that address selects a 4-byte entry after the operands: entry
            // address = pointer past the operands + byte*4. l_801ac828 then reads that entry as a
            // jump target. Example: selector 2 picks the entry 8 bytes past the operands.
            l_801ac7b8:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 0x00000002;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 0x1);
                c.V0 = c.V1 + 0x00000003;
                mm.WriteU32(c.S1, c.V0);
                c.V0 = mm.ReadU8(c.V1 + 0x0002);
                c.A1 = c.V1 + 0x00000004;
                mm.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = mm.ReadU8(c.V1 + 0x3);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.At = 0x00100000;
                c.At = c.T1 + c.At;
                c.V1 = mm.ReadU8(c.At);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto l_801ac828;
            // This is a plain jump: four digit bytes at the pointer, plus 0x100000, become the new
            // pointer. Example: digits 0, 1, 2, 3 set it to 0x100123.
            l_801ac824:
                c.V1 = mm.ReadU32(c.S1);
            l_801ac828:
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 0x00000002;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 0x0001);
                c.V0 = c.V1 + 0x00000003;
                mm.WriteU32(c.S1, c.V0);
                c.V0 = mm.ReadU8(c.V1 + 0x0002);
                // The fourth digit is read through the pointer word just stored (entry + 3), which
                // is the entry's fourth byte.
                c.V1 = 0x801c0000;
                c.V1 = mm.ReadU32(c.V1 - 0x3b9c);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = mm.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x00100000;
                c.V0 = c.T1 + c.V0;
                mm.WriteU32(c.S1, c.V0);
                goto l_801ac290;
            // This opcode waits for a flag. It peeks its bit-number operand without advancing. If
            // that bit of the flag word -0x3af0 is clear, l_801ad0a8 backs the pointer onto the
            // opcode and ends the call. If the bit is set, it is cleared and the pointer steps
            // past the operand. Example: operand 5 with flags 0x20 leaves flags 0 and continues.
            l_801ac884:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3b9c);
                c.A0 = 0x801c0000;
                c.A0 = mm.ReadU32(c.A0 - 0x3af0);
                c.V1 = mm.ReadU8(c.V0);
                // Shift counts keep only their low five bits, so operand 37 tests bit 5.
                c.V0 = c.A0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 0x00000001;
                    goto l_801ad0a8;
                }

                c.V0 = 0x00000001;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = ~(0x00000000 | c.V0);
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3af0, c.V0);
                c.V1 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V1);
                goto l_801ac290;
            // This opcode takes a bit-number operand and sets that bit in -0x3af0. Example:
            // operand 6 ORs in 0x40, which the handler at l_801ad1b4 tests.
            l_801ac8d0:
                c.V1 = mm.ReadU32(c.S1);
                c.A0 = 0x801c0000;
                c.A0 = mm.ReadU32(c.A0 - 0x3af0);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.V1 = mm.ReadU8(c.V1);
                c.V0 = 0x00000001;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3af0, c.V0);
                goto l_801ac290;
            // This opcode clears the halfword -0x3b60, which stops CutsceneRun_top from running at
            // the top of later calls.
            l_801ac904:
                c.At = 0x801c0000;
                mm.WriteU16(c.At - 0x3b60, (ushort)(0x0000));
                goto l_801ac290;
            // This opcode has five operand bytes; in skip mode the pointer just moves 5. Otherwise
            // four digit bytes plus 0x100000 form A0, and the fifth byte indexes a halfword at
            // 0x80180d48 for A3.
            l_801ac914:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 == 0) {
                    c.A1 = 0x00000001;
                } else {
                    c.A1 = 0x00000001;
                    c.V0 = mm.ReadU32(c.S1);
                    c.V0 = c.V0 + 0x00000005;
                    mm.WriteU32(c.S1, c.V0);
                    goto l_801ac290;
                }

                c.V1 = mm.ReadU32(c.S1);
                c.A2 = 0x00000000;
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 0x00000002;
                mm.WriteU32(c.S1, c.V0);
                c.T0 = mm.ReadU8(c.V1 + 0x1);
                c.V0 = c.V1 + 0x00000003;
                mm.WriteU32(c.S1, c.V0);
                c.A3 = mm.ReadU8(c.V1 + 0x0002);
                c.V0 = c.V1 + 0x00000004;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 0x0003);
                c.V0 = c.V1 + 0x00000005;
                mm.WriteU32(c.S1, c.V0);
                c.T2 = mm.ReadU8(c.V1 + 0x0004);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 0x00100000;
                // A1 = 1 and A2 = 0. The fifth to seventh arguments go on the stack at SP+0x10,
                // 0x14 and 0x18 as 0x100, 0x30 and 0x48 before SoTN_main.LoadTPage runs.
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A3 = mm.ReadU16(c.At + 0x0d48);
                c.V0 = 0x00000100;
                mm.WriteU32(c.SP + 0x0010, c.V0);
                c.V0 = 0x00000030;
                mm.WriteU32(c.SP + 0x0014, c.V0);
                c.V0 = 0x00000048;
                mm.WriteU32(c.SP + 0x0018, c.V0);
                c.RA = 0x801ac9cc;
                SoTN_main.LoadTPage(c, m);
                goto l_801ac290;
            // Two operand bytes, combined as (b0<<4)|b1, go in A0 to the function whose address is
            // the word 0x80040000-0x3824, and reading continues. Example: 3 and 7 give 0x37.
            l_801ac9d4:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.A2 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 0x00000002;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 0x1);
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x3824);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x801aca08;
                Dispatcher.Call(c, m, c.V0);
                goto l_801ac290;
            // This opcode clears the flag word -0x3af0, the skip word -0x3ba0 and -0x3ae8, then
            // continues. Clearing -0x3ba0 ends skip mode.
            l_801aca10:
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3af0, 0);
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3ba0, 0);
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3ae8, 0);
                goto l_801ac290;
            // This opcode takes a bit-number operand and clears that bit of -0x3af0. Example:
            // operand 4 ANDs the flags with ~0x10.
            l_801aca30:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                c.V1 = mm.ReadU8(c.V1);
                c.V0 = 0x00000001;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V1 = 0x801c0000;
                c.V1 = mm.ReadU32(c.V1 - 0x3af0);
                c.V0 = ~(0x00000000 | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801c0000;
                mm.WriteU32(c.At - 0x3af0, c.V0);
                goto l_801ac290;
            // Like l_801ac884, this opcode waits until the operand's bit in -0x3af0 is set. Unlike
            // it, the bit is left set when the opcode passes.
            l_801aca6c:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3b9c);
                c.V1 = mm.ReadU8(c.V0);
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3af0);
                c.V0 = c.V0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto l_801ad0a8;
                }

                c.V0 = mm.ReadU32(c.S1);
                c.V0 = c.V0 + 0x00000001;
                mm.WriteU32(c.S1, c.V0);
                goto l_801ac290;
            // Bytes of 25 or more are dropped in skip mode. Otherwise the wait byte at S4 is
            // reloaded from -0x3b85 (S1+0x17 and S1+22 are those two bytes), so each copy waits
            // that many calls before the next.
            l_801acaa0:
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3ba0);
                if (c.V0 != 0) {
                    goto l_801ac290;
                }

                c.V0 = mm.ReadU8(c.S1 + 0x0017);
                mm.WriteU8(c.S1 + 22, (byte)(c.V0));
                c.V0 = 0x00000020;
                // Byte 0x20 copies nothing; it only moves the x position -0x3b92 on by 2.
                if (c.V1 != c.V0) {
                    c.A0 = c.SP + 0x0020;
                } else {
                    c.A0 = c.SP + 0x0020;
                    c.V1 = 0x801c0000;
                    c.V1 = c.V1 - 0x3b92;
                    c.V0 = mm.ReadU16(c.V1);
                    c.V0 = c.V0 + 0x0002;
                    mm.WriteU16(c.V1, (ushort)(c.V0));
                    goto l_801ad0f8;
                }

                c.V0 = c.A2 & 0x0000000f;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 0x00000380;
                mm.WriteU16(c.SP + 0x0020, (ushort)(c.V0));
                c.V0 = c.A2 & 0x000000f0;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801c0000;
                c.A1 = (uint)(short)mm.ReadU16(c.A1 - 0x3b92);
                c.V1 = 0x801c0000;
                c.V1 = (uint)(short)mm.ReadU16(c.V1 - 0x3b8e);
                c.V0 = c.V0 + 0x000000f0;
                mm.WriteU16(c.SP + 0x0022, (ushort)(c.V0));
                c.V0 = 0x00000002;
                mm.WriteU16(c.SP + 0x0024, (ushort)(c.V0));
                c.V0 = 0x00000008;
                mm.WriteU16(c.SP + 0x0026, (ushort)(c.V0));
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 0x00000180;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                // SoTN_main.MoveImage receives the rectangle pointer in A0 and the destination in
                // A1/A2. After it, x moves on by 2 and the call ends, so at most one copy happens
                // per call.
                c.RA = 0x801acb50;
                SoTN_main.MoveImage(c, m);
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU16(c.V0 - 0x3b92);
                c.V0 = c.V0 + 0x0002;
                c.At = 0x801c0000;
                mm.WriteU16(c.At - 0x3b92, (ushort)(c.V0));
                goto l_801ad0f8;
            // ScaleCutsceneAvatar_top runs with A0 = 2. Once the signed counter -0x3b8c is 6 or
            // more, the state is decremented by one; below 6 it is kept.
            l_801acb70:
                c.A0 = 0x00000002;
                c.RA = 0x801acb78;
                ScaleCutsceneAvatar_top(c, m);
                c.V0 = 0x801c0000;
                c.V0 = (uint)(short)mm.ReadU16(c.V0 - 0x3b8c);
                c.V0 = (int)c.V0 < 6 ? 1u : 0u;
                if (c.V0 != 0) {
                    goto l_801ad0f8;
                }

                c.V0 = mm.ReadU16(c.S2 + 44);
                c.V0 = c.V0 - 0x00000001;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto l_801ad0f8;
            // This grows the structure at -0x3b70. The x pair +8/+32 moves by -4 and +20/+44 by
            // +4, the y pair +10/+22 by -6 and +34/+46 by +6. The counter -0x3b8c is decremented
            // each call, so starting from 6 this adds 48 to the width and 72 to the height over
            // six calls.
            l_801acba4:
                c.S1 = 0x801c0000;
                c.S1 = mm.ReadU32(c.S1 - 0x3b70);
                c.V0 = mm.ReadU16(c.S1 + 32);
                c.A0 = mm.ReadU16(c.S1 + 44);
                c.V1 = mm.ReadU16(c.S1 + 22);
                c.A1 = mm.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 0x00000004;
                c.A0 = c.A0 + 0x00000004;
                c.V1 = c.V1 - 0x00000006;
                c.A1 = c.A1 + 0x00000006;
                mm.WriteU16(c.S1 + 32, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 8, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 44, (ushort)(c.A0));
                mm.WriteU16(c.S1 + 20, (ushort)(c.A0));
                mm.WriteU16(c.S1 + 22, (ushort)(c.V1));
                mm.WriteU16(c.S1 + 10, (ushort)(c.V1));
                mm.WriteU16(c.S1 + 46, (ushort)(c.A1));
                mm.WriteU16(c.S1 + 34, (ushort)(c.A1));
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU16(c.V0 - 0x3b8c);
                c.V0 = c.V0 - 0x00000001;
                c.At = 0x801c0000;
                mm.WriteU16(c.At - 0x3b8c, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V0 = 0x00000001;
                    goto l_801ad0f8;
                }

                // When the counter's low 16 bits reach zero, the state becomes 1. Halfword +0x32
                // is then cleared in the node chain starting at entry (word -0x3b68) of a 52-byte
                // array at 0x80086fec. The index math is ((i*3)<<2 + i)<<2 = 52*i. Example: i = 3
                // gives 0x80087088.
                c.V0 = 0x00000001;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                c.V1 = 0x801c0000;
                c.V1 = mm.ReadU32(c.V1 - 0x3b68);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6fec;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0) {
                    goto l_801ad0f8;
                }

                mm.WriteU16(c.S1 + 0x32, (ushort)(0x0000));
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S1 = mm.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        goto l_801ad0f8;
                    }

                    mm.WriteU16(c.S1 + 50, (ushort)(0x0000));
                }

            // This shrinks the structure, as the inverse of l_801acba4: x pairs move in by 4 and y
            // pairs by 6 per call. If +20 is not below (-0x3b98) - 2, both +20 and +44 are set to
            // (-0x3b98) - 3. At zero the counter hands over to l_801acfd4, which sets state 1.
            l_801acc68:
                c.S1 = 0x801c0000;
                c.S1 = mm.ReadU32(c.S1 - 0x3b70);
                c.V0 = mm.ReadU16(c.S1 + 32);
                c.A0 = mm.ReadU16(c.S1 + 44);
                c.V1 = mm.ReadU16(c.S1 + 22);
                c.A1 = mm.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 0x00000004;
                c.A0 = c.A0 - 0x00000004;
                c.V1 = c.V1 + 0x00000006;
                c.A1 = c.A1 - 0x00000006;
                mm.WriteU16(c.S1 + 32, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 8, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 44, (ushort)(c.A0));
                mm.WriteU16(c.S1 + 20, (ushort)(c.A0));
                mm.WriteU16(c.S1 + 22, (ushort)(c.V1));
                mm.WriteU16(c.S1 + 10, (ushort)(c.V1));
                mm.WriteU16(c.S1 + 46, (ushort)(c.A1));
                mm.WriteU16(c.S1 + 34, (ushort)(c.A1));
                c.V1 = 0x801c0000;
                c.V1 = (uint)(short)mm.ReadU16(c.V1 - 0x3b98);
                c.V0 = (uint)(short)mm.ReadU16(c.S1 + 0x0014);
                c.A0 = c.V1;
                c.V1 = c.V1 - 0x00000002;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.A0 - 0x00000003;
                    mm.WriteU16(c.S1 + 44, (ushort)(c.V0));
                    mm.WriteU16(c.S1 + 20, (ushort)(c.V0));
                }

                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU16(c.V0 - 0x3b8c);
                c.V0 = c.V0 - 0x00000001;
                c.At = 0x801c0000;
                mm.WriteU16(c.At - 0x3b8c, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                goto l_801acfd4;
            // This handler runs a sub-state machine on entity +46. Sub-state 0 runs l_801acd3c, 1
            // runs the pass after the inner block, and 2 runs l_801acf1c. Other values end the
            // call.
            l_801acd00:
                c.V1 = mm.ReadU16(c.S2 + 46);
                c.A2 = 0x00000001;
                if (c.V1 == c.A2) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.A0 = 0x00000002;
                            goto l_801acd3c;
                        }

                        c.A0 = 0x00000002;
                        goto l_801ad0f8;
                    }

                    c.V0 = 0x00000002;
                    if (c.V1 != c.V0) {
                        goto l_801ad0f8;
                    }

                    goto l_801acf1c;
                // Sub-state 0 sets -0x3ae8 to 1 (A2 is 1 here), then calls the function at the
                // word 0x80040000-0x3848 with A0 = 2 and A1 = 0x48.
                l_801acd3c:
                    c.V0 = 0x80040000;
                    c.V0 = mm.ReadU32(c.V0 - 0x3848);
                    c.At = 0x801c0000;
                    mm.WriteU32(c.At - 0x3ae8, c.A2);
                    c.A1 = 0x00000048;
                    c.RA = 0x801acd54;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits, so 0xFFFF in the low half counts
                    // as -1 and destroys the entity. Any other value is stored at -0x3b6c as an
                    // index into the 52-byte array at 0x80086fec.
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.V1 != c.V0) {
                        c.V0 = c.V1 << 1;
                    } else {
                        c.V0 = c.V1 << 1;
                        c.A0 = c.S2;
                        goto l_801ad0f0;
                    }

                    c.A2 = 0x801c0000;
                    c.A2 = c.A2 - 0x3b6c;
                    mm.WriteU32(c.A2, c.V1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6fec;
                    c.S1 = c.V0 + c.V1;
                    if (c.S1 == 0) {
                        c.A0 = 0x00000000;
                        goto l_801acf0c;
                    }

                    // Every node in the chain gets fixed bytes and halfwords. A0 counts nodes from
                    // 0. +0x16/+0x0a get the node number plus the halfword -0x3b94, which T1
                    // (-0x3b6c - 40) addresses. +0x20 gets a halfword from 0x80180d54 chosen by
                    // the node number.
                    c.A0 = 0x00000000;
                    c.A1 = 0x0000007f;
                    c.V1 = 0x000000f7;
                    c.T1 = c.A2 - 40;
                    c.T0 = 0x000001fe;
                    c.A3 = 0x80180000;
                    c.A3 = c.A3 + 0x0d54;
                    c.A2 = 0x00000f70;
                    while (true) {
                        Interrupts.Poll(c, m);
                        mm.WriteU8(c.S1 + 0x10, (byte)(c.A1));
                        mm.WriteU8(c.S1 + 0x04, (byte)(c.A1));
                        mm.WriteU8(c.S1 + 0x11, (byte)(0x00));
                        mm.WriteU8(c.S1 + 0x05, (byte)(0x00));
                        mm.WriteU8(c.S1 + 0x12, (byte)(0x00));
                        mm.WriteU8(c.S1 + 0x06, (byte)(0x00));
                        mm.WriteU16(c.S1 + 0x14, (ushort)(c.V1));
                        mm.WriteU16(c.S1 + 0x08, (ushort)(c.V1));
                        c.V0 = mm.ReadU16(c.T1);
                        mm.WriteU16(c.S1 + 0x26, (ushort)(c.T0));
                        mm.WriteU16(c.S1 + 0x32, (ushort)(0x0000));
                        c.V0 = c.A0 + c.V0;
                        mm.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                        mm.WriteU16(c.S1 + 10, (ushort)(c.V0));
                        // The <<16 followed by >>15 turns node number n into byte offset 2n.
                        // Example: node 3 reads 0x80180d5a.
                        c.V0 = c.A0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.A3;
                        c.V0 = mm.ReadU16(c.V0);
                        mm.WriteU16(c.S1 + 0x2c, (ushort)(c.A2));
                        mm.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                        c.S1 = mm.ReadU32(c.S1);
                        if (c.S1 == 0) {
                            break;
                        }

                        c.A0 = c.A0 + 0x00000001;
                    }

                    c.A0 = c.A0 + 0x00000001;
                    goto l_801acf0c;
                }

                // Sub-state 1 lowers each node's +44 by its +32, then adds 2 to +32, so the step
                // grows each call. +8 gets +44/16 rounded toward zero, with 15 added first when
                // the value is negative. Results below 5 are replaced with 4 and leave A0 alone.
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU32(c.V0 - 0x3b6c);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6fec;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0) {
                    c.A0 = 0x00000000;
                } else {
                    c.A0 = 0x00000000;
                    c.A1 = 0x00000004;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mm.ReadU16(c.S1 + 44);
                        c.V1 = mm.ReadU16(c.S1 + 32);
                        c.V0 = c.V0 - c.V1;
                        mm.WriteU16(c.S1 + 44, (ushort)(c.V0));
                        c.V0 = mm.ReadU16(c.S1 + 32);
                        c.V1 = (uint)(short)mm.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 0x00000002;
                        if ((int)c.V1 >= 0) {
                            mm.WriteU16(c.S1 + 32, (ushort)(c.V0));
                        } else {
                            mm.WriteU16(c.S1 + 32, (ushort)(c.V0));
                            c.V1 = c.V1 + 0x0000000f;
                        }

                        // Example: +44 = 100 and +32 = 10 give 90, and 90>>4 = 5, so the node is
                        // still moving. The next call gives 90 - 12 = 78 and 78>>4 = 4, so 4 is
                        // stored. For a negative value, -20 becomes -5>>4 = -1.
                        c.V0 = (uint)((int)c.V1 >> 4);
                        mm.WriteU16(c.S1 + 8, (ushort)(c.V0));
                        c.V0 = (int)c.V0 < 5 ? 1u : 0u;
                        if (c.V0 != 0) {
                            mm.WriteU16(c.S1 + 8, (ushort)(c.A1));
                        } else {
                            c.A0 = 0x00000001;
                        }

                        c.S1 = mm.ReadU32(c.S1);
                    } while (c.S1 != 0);
                }

                // If any node was still at 5 or more, the sub-state is kept for another call.
                // Otherwise the index -0x3b6c is passed to the function at the word
                // 0x80040000-0x384c and replaced with 0xFFFFFFFF. The two nodes after the one at
                // -0x3b70 then get +0x32 = 0x11 and 0x51.
                c.V0 = c.A0 << 16;
                if (c.V0 != 0) {
                    goto l_801ad0f8;
                }

                c.S0 = 0x801c0000;
                c.S0 = c.S0 - 0x3b6c;
                c.A0 = mm.ReadU32(c.S0);
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x384c);
                c.RA = 0x801acee4;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801c0000;
                c.S1 = mm.ReadU32(c.S1 - 0x3b70);
                c.V0 = uint.MaxValue;
                mm.WriteU32(c.S0, c.V0);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = 0x00000011;
                mm.WriteU16(c.S1 + 0x0032, (ushort)(c.V0));
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = 0x00000051;
                mm.WriteU16(c.S1 + 0x0032, (ushort)(c.V0));
            // Sub-states 0 and 1 both end here, advancing the sub-state by one.
            l_801acf0c:
                c.V0 = mm.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 0x00000001;
                mm.WriteU16(c.S2 + 46, (ushort)(c.V0));
                goto l_801ad0f8;
            // Sub-state 2 fades bytes in the node after -0x3b70 and in the node after that; A0
            // becomes 1 whenever a field still changed. If byte +4 is 16 or more, +4/+16/+28/+40
            // are set 16 lower (from +0x28); below 16 they are zeroed. Example: 40 goes to 24,
            // then 8, then 0.
            l_801acf1c:
                c.S1 = 0x801c0000;
                c.S1 = mm.ReadU32(c.S1 - 0x3b70);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = mm.ReadU8(c.S1 + 0x0004);
                c.V0 = c.V0 < 16 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = 0x00000000;
                } else {
                    c.A0 = 0x00000000;
                    mm.WriteU8(c.S1 + 0x28, (byte)(0x00));
                    mm.WriteU8(c.S1 + 0x1c, (byte)(0x00));
                    mm.WriteU8(c.S1 + 0x10, (byte)(0x00));
                    mm.WriteU8(c.S1 + 0x04, (byte)(0x00));
                    goto l_801acf60;
                }

                c.V0 = mm.ReadU8(c.S1 + 0x0028);
                c.A0 = 0x00000001;
                c.V0 = c.V0 - 0x00000010;
                mm.WriteU8(c.S1 + 40, (byte)(c.V0));
                mm.WriteU8(c.S1 + 28, (byte)(c.V0));
                mm.WriteU8(c.S1 + 16, (byte)(c.V0));
                mm.WriteU8(c.S1 + 4, (byte)(c.V0));
            // While +6 is below 127, +6/+18 get +0x12 plus 8; after that they hold 0x7f. In the
            // next node, +4/+5/+6 get +6 minus 15 while +4 is 16 or more, and 16 after that. If A0
            // is still 0, l_801acfd4 sets state 1.
            l_801acf60:
                c.V0 = mm.ReadU8(c.S1 + 0x0006);
                c.V0 = c.V0 < 127 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x0000007f;
                } else {
                    c.V0 = 0x0000007f;
                    c.V0 = mm.ReadU8(c.S1 + 0x0012);
                    c.A0 = 0x00000001;
                    c.V0 = c.V0 + 0x00000008;
                }

                mm.WriteU8(c.S1 + 18, (byte)(c.V0));
                mm.WriteU8(c.S1 + 6, (byte)(c.V0));
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = mm.ReadU8(c.S1 + 0x0004);
                c.V0 = c.V0 < 16 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0x00000010;
                } else {
                    c.V0 = 0x00000010;
                    c.V0 = mm.ReadU8(c.S1 + 0x0006);
                    c.A0 = 0x00000001;
                    c.V0 = c.V0 - 0x0000000f;
                }

                mm.WriteU8(c.S1 + 6, (byte)(c.V0));
                mm.WriteU8(c.S1 + 5, (byte)(c.V0));
                mm.WriteU8(c.S1 + 4, (byte)(c.V0));
                c.V0 = c.A0 << 16;
            // This is the shared end test: a nonzero value ends the call, and zero sets state 1
            // first.
            l_801acfd4:
                if (c.V0 != 0) {
                    c.V0 = 0x00000001;
                    goto l_801ad0f8;
                }

                c.V0 = 0x00000001;
                mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto l_801ad0f8;
            // This handler decrements the counter -0x3b8c each call. Node A is the node after the
            // one at -0x3b70, and node B the one after A. While the new count is 12 or more, B's
            // byte +12 changes by -20 on even counts and -21 on odd ones.
            l_801acfe8:
                c.S1 = 0x801c0000;
                c.S1 = mm.ReadU32(c.S1 - 0x3b70);
                c.V0 = 0x801c0000;
                c.V0 = mm.ReadU16(c.V0 - 0x3b8c);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = c.V0 - 0x00000001;
                c.At = 0x801c0000;
                mm.WriteU16(c.At - 0x3b8c, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V1 < 12 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S1 = mm.ReadU32(c.S1);
                    // Adding 0xec to a byte equals subtracting 20 modulo 256; an odd count
                    // overwrites it with the original minus 0x15.
                    c.V1 = mm.ReadU8(c.S1 + 0x000c);
                    c.V0 = c.V1 + 0x000000ec;
                    mm.WriteU8(c.S1 + 12, (byte)(c.V0));
                    c.V0 = 0x801c0000;
                    c.V0 = mm.ReadU16(c.V0 - 0x3b8c);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 - 0x00000015;
                        goto l_801ad0f8;
                    }

                    c.V0 = c.V1 - 0x00000015;
                    mm.WriteU8(c.S1 + 12, (byte)(c.V0));
                    goto l_801ad0f8;
                }

                // From 11 down to 1, A's +34/+46 move up by 6 and B's +50 is set to 8. At 0 the
                // state becomes 1 and +50 = 8 in both nodes. Starting from 24, this gives 12 calls
                // of the first kind, then 11 of the second, then the change of state.
                if (c.V1 != 0) {
                    c.V0 = 0x00000001;
                } else {
                    c.V0 = 0x00000001;
                    mm.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    c.V0 = 0x00000008;
                    mm.WriteU16(c.S1 + 50, (ushort)(c.V0));
                    goto l_801ad088;
                }

                c.V0 = mm.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 0x00000006;
                mm.WriteU16(c.S1 + 46, (ushort)(c.V0));
                mm.WriteU16(c.S1 + 34, (ushort)(c.V0));
            l_801ad088:
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = 0x00000008;
                mm.WriteU16(c.S1 + 50, (ushort)(c.V0));
                goto l_801ad0f8;
            // This is the wait path from the loop head: one call is spent and the wait byte at S4
            // drops by one.
            l_801ad098:
                c.V0 = mm.ReadU8(c.S4);
                c.V0 = c.V0 - 0x00000001;
                mm.WriteU8(c.S4, (byte)(c.V0));
                goto l_801ad0f8;
            // This is the retry path: the pointer word moves back one byte so the same opcode is
            // read on the next call, and the call ends.
            l_801ad0a8:
                c.V1 = 0x801c0000;
                c.V1 = c.V1 - 0x3b9c;
                c.V0 = mm.ReadU32(c.V1);
                c.V0 = c.V0 - 0x00000001;
                mm.WriteU32(c.V1, c.V0);
                goto l_801ad0f8;
            // This handler sets byte 0x80040000-0x417e to 1, which makes the start handler at
            // l_801ac1e8 destroy a later instance. It clears the word 0x80040000-0x38fc, which the
            // start handler sets to 1. It also sets bit 0x800000 in 0x80040000-0x34fc, the bit
            // tested before CutsceneSkip_top, and then destroys the entity.
            l_801ad0c0:
                c.A0 = c.S2;
                c.V0 = 0x00000001;
                c.A1 = 0x80040000;
                c.A1 = c.A1 - 0x34fc;
                c.At = 0x80040000;
                mm.WriteU8(c.At - 0x417e, (byte)(c.V0));
                c.V0 = mm.ReadU32(c.A1);
                c.V1 = 0x00800000;
                c.At = 0x80040000;
                mm.WriteU32(c.At - 0x38fc, 0);
                c.V0 = c.V0 | c.V1;
                mm.WriteU32(c.A1, c.V0);
            // Destroys the entity in A0; the paths that jump here have loaded A0 with S2.
            l_801ad0f0:
                c.RA = 0x801ad0f8;
                DestroyEntity_top(c, m);
            }

        // This is the common exit: RA and S0–S4 are restored from the frame and the 72 bytes are
        // released.
        l_801ad0f8:
            c.RA = mm.ReadU32(c.SP + 68);
            c.S4 = mm.ReadU32(c.SP + 64);
            c.S3 = mm.ReadU32(c.SP + 60);
            c.S2 = mm.ReadU32(c.SP + 56);
            c.S1 = mm.ReadU32(c.SP + 52);
            c.S0 = mm.ReadU32(c.SP + 48);
            c.SP = c.SP + 72;
            return;
        // The handlers from here to l_801ad310 end through a 24-byte frame, reading RA from SP+16,
        // and use A0–A3 as they stand on arrival. This one passes 0x801809c4 to
        // InitializeEntity_top, clears the word 0x80040000-0x3748, sets 0x80097400 and 0x80072efc
        // to 1 and clears 0x80072ef4.
        l_801ad178:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x09c4;
            c.RA = 0x801ad188;
            InitializeEntity_top(c, m);
            c.V0 = 0x00000001;
            c.At = 0x80040000;
            mm.WriteU32(c.At - 0x3748, 0);
            c.At = 0x80090000;
            mm.WriteU32(c.At + 0x7400, c.V0);
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2ef4, 0);
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2efc, c.V0);
            goto l_801ad310;
        // If bit 0x40 of -0x3af0 is set, 0x80072ef4 becomes 0x2000 and the state halfword at A1+44
        // advances. In either case, l_801ad2d4 stores 1 at 0x80072efc.
        l_801ad1b4:
            c.V0 = 0x801c0000;
            c.V0 = mm.ReadU32(c.V0 - 0x3af0);
            c.V0 = c.V0 & 0x00000040;
            if (c.V0 == 0) {
                c.V0 = 0x00002000;
                goto l_801ad2d4;
            }

            c.V0 = 0x00002000;
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2ef4, c.V0);
            c.V0 = mm.ReadU16(c.A1 + 44);
            c.V0 = c.V0 + 0x00000001;
            mm.WriteU16(c.A1 + 44, (ushort)(c.V0));
            goto l_801ad2d4;
        // This sets 0x80072efc = 1 and 0x80072ef4 = 0, and writes 0x380 minus the halfword A0+10
        // to A3+2. If bit 0x20 of -0x3af0 is set, A1+44 advances. Example: A0+10 = 0x80 stores
        // 0x300.
        l_801ad1e8:
            c.V0 = 0x00000001;
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2efc, c.V0);
            c.V0 = 0x00000380;
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2ef4, 0);
            c.A0 = mm.ReadU16(c.A0 + 10);
            c.V1 = 0x801c0000;
            c.V1 = mm.ReadU32(c.V1 - 0x3af0);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 0x00000020;
            if (c.V1 == 0) {
                mm.WriteU16(c.A3 + 2, (ushort)(c.V0));
                goto l_801ad310;
            }

            mm.WriteU16(c.A3 + 2, (ushort)(c.V0));
            c.V0 = mm.ReadU16(c.A1 + 44);
            c.V0 = c.V0 + 0x00000001;
            mm.WriteU16(c.A1 + 44, (ushort)(c.V0));
            goto l_801ad310;
        // This compares the sign-extended low half of A2 with two limits. At 624 or more,
        // 0x80072ef4 stays 0x8000. From 321 to 623, it becomes 0x8040. Below 321, it becomes 0 and
        // A1+44 advances. Example: 500 gives 0x8040, and 300 gives 0 and a step.
        l_801ad230:
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x2ef4;
            c.V0 = 0x00008000;
            mm.WriteU32(c.A0, c.V0);
            c.V0 = 0x00000001;
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2efc, c.V0);
            c.V0 = c.A2 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 624 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x00008040;
                goto l_801ad310;
            }

            c.V0 = 0x00008040;
            mm.WriteU32(c.A0, c.V0);
            c.V0 = (int)c.V1 < 321 ? 1u : 0u;
            if (c.V0 != 0) {
                mm.WriteU32(c.A0, 0);
                c.V0 = mm.ReadU16(c.A1 + 44);
                c.V0 = c.V0 + 0x00000001;
                mm.WriteU16(c.A1 + 44, (ushort)(c.V0));
            }

            // Below 624, A1+44 advances by 2 more when the word 0x80097c0c equals 0x19 and bit 0
            // of 0x80072f20 is set. Starting from 300, the state can therefore move by 3 in one
            // call.
            c.V1 = 0x80090000;
            c.V1 = mm.ReadU32(c.V1 + 0x7c0c);
            c.V0 = 0x00000019;
            if (c.V1 != c.V0) {
                goto l_801ad310;
            }

            c.V0 = 0x80070000;
            c.V0 = mm.ReadU32(c.V0 + 0x2f20);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto l_801ad310;
            }

            c.V0 = mm.ReadU16(c.A1 + 44);
            c.V0 = c.V0 + 0x00000002;
            mm.WriteU16(c.A1 + 44, (ushort)(c.V0));
            goto l_801ad310;
        // This sets 0x80072ef4 = 0x1000, then shares the store of 1 to 0x80072efc.
        l_801ad2c4:
            c.V0 = 0x00001000;
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2ef4, c.V0);
        l_801ad2d4:
            c.V0 = 0x00000001;
            c.At = 0x80070000;
            mm.WriteU32(c.At + 0x2efc, c.V0);
            goto l_801ad310;
        // This sets 0x80040000-0x3748 to 1 (l_801ad178 clears it), clears 0x80097400 if it is
        // nonzero, and destroys the entity passed in A1.
        l_801ad2e4:
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7400;
            c.V1 = mm.ReadU32(c.A0);
            c.V0 = 0x00000001;
            c.At = 0x80040000;
            mm.WriteU32(c.At - 0x3748, c.V0);
            if (c.V1 != 0) {
                mm.WriteU32(c.A0, 0);
            }

            c.A0 = c.A1;
            c.RA = 0x801ad310;
            DestroyEntity_top(c, m);
        // This is the exit for the handlers above: RA comes from SP+16 and 24 bytes are released.
        l_801ad310:
            c.RA = mm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        // This group works on the entity in S0 and ends at l_801ad618. Here InitializeEntity_top
        // gets 0x801809c4, then +84 = 0x8004, +90 = 0x46, +22 = 0x208, +86 = 0 and +20 = 1 are
        // stored, leaving the step as it is.
        l_801ad454:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x09c4;
            c.RA = 0x801ad464;
            InitializeEntity_top(c, m);
            c.V0 = 0xffff8004;
            mm.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = 0x00000046;
            mm.WriteU16(c.S0 + 90, (ushort)(c.V0));
            c.V0 = 0x00000208;
            mm.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = 0x00000001;
            mm.WriteU16(c.S0 + 86, (ushort)(0x0000));
            mm.WriteU16(c.S0 + 20, (ushort)(c.V0));
            goto l_801ad618;
        // When bit 0x10 of -0x3af0 is set, 0xFFFE8000 is stored in the word +8 and SetStep_top
        // runs with 2. Otherwise nothing changes.
        l_801ad48c:
            c.V0 = 0x801c0000;
            c.V0 = mm.ReadU32(c.V0 - 0x3af0);
            c.V0 = c.V0 & 0x00000010;
            if (c.V0 == 0) {
                c.V0 = 0xfffe0000;
                goto l_801ad618;
            }

            c.V0 = 0xfffe0000;
            c.V0 = c.V0 | 0x00008000;
            mm.WriteU32(c.S0 + 8, c.V0);
            c.A0 = 0x00000002;
            goto l_801ad610;
        // AnimateEntity_top runs with the table at 0x80180df0. When the result has bit 0x80 and
        // halfword +80 is 3 or 7, a value derived from +2 is passed as A2 to the function at the
        // word 0x80040000-0x37a8, with A0 = 0x64c and A1 = 0x50.
        l_801ad4b4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0df0;
            c.A1 = c.S0;
            c.RA = 0x801ad4c4;
            AnimateEntity_top(c, m);
            c.V0 = c.V0 & 0x00000080;
            if (c.V0 == 0) {
                c.V0 = 0x00000003;
            } else {
                c.V0 = 0x00000003;
                c.V1 = mm.ReadU16(c.S0 + 80);
                if (c.V1 == c.V0) {
                    c.V0 = 0x00000007;
                } else {
                    c.V0 = 0x00000007;
                    if (c.V1 != c.V0) {
                        goto l_801ad538;
                    }
                }

                // A2 = (+2 - 0x78)/16, rounded toward zero: for negatives, subtracting 0x69 adds
                // 15 first. The result is then clamped to -8..8. Example: +2 = 300 gives 180>>4 =
                // 11, clamped to 8, and +2 = 40 gives -65>>4 = -5.
                c.V1 = (uint)(short)mm.ReadU16(c.S0 + 2);
                c.V0 = c.V1 - 0x00000078;
                if ((int)c.V0 >= 0) {
                    c.A2 = (uint)((int)c.V0 >> 4);
                } else {
                    c.A2 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - 0x00000069;
                    c.A2 = (uint)((int)c.V0 >> 4);
                }

                c.V0 = (int)c.A2 < -8 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = (int)c.A2 < 9 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.A2 < 9 ? 1u : 0u;
                    c.A2 = 0xfffffff8;
                    c.V0 = (int)c.A2 < 9 ? 1u : 0u;
                }

                if (c.V0 != 0) {
                    c.A0 = 0x0000064c;
                } else {
                    c.A0 = 0x0000064c;
                    c.A2 = 0x00000008;
                }

                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x37a8);
                c.A1 = 0x00000050;
                c.RA = 0x801ad538;
                Dispatcher.Call(c, m, c.V0);
            }

        // After MoveEntity_top, once the sign-extended S1 is below 960, +86 becomes 12 and the
        // step at +44 advances.
        l_801ad538:
            c.RA = 0x801ad540;
            MoveEntity_top(c, m);
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 960 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 0x0000000c;
                goto l_801ad618;
            }

            c.V1 = 0x0000000c;
            c.V0 = mm.ReadU16(c.S0 + 44);
            mm.WriteU16(c.S0 + 86, (ushort)(c.V1));
            c.V0 = c.V0 + 0x00000001;
            mm.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto l_801ad618;
        // When bit 0x80 of -0x3af0 is set, this stores +84 = 0x8005, +90 = 0x48, +86 = 0x2c and
        // word +8 = 0xFFFF4000, then calls SetStep_top(4).
        l_801ad568:
            c.V0 = 0x801c0000;
            c.V0 = mm.ReadU32(c.V0 - 0x3af0);
            c.V0 = c.V0 & 0x00000080;
            if (c.V0 == 0) {
                c.V1 = 0xffff0000;
                goto l_801ad618;
            }

            c.V1 = 0xffff0000;
            c.V1 = c.V1 | 0x00004000;
            c.A0 = 0x00000004;
            c.V0 = 0xffff8005;
            mm.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = 0x00000048;
            mm.WriteU16(c.S0 + 90, (ushort)(c.V0));
            c.V0 = 0x0000002c;
            mm.WriteU16(c.S0 + 86, (ushort)(c.V0));
            mm.WriteU32(c.S0 + 8, c.V1);
            goto l_801ad610;
        // This animates with 0x80180e0c and moves the entity. SetStep_top(5) runs once the
        // sign-extended S1 is below 848.
        l_801ad5a8:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0e0c;
            c.A1 = c.S0;
            c.RA = 0x801ad5b8;
            AnimateEntity_top(c, m);
            c.RA = 0x801ad5c0;
            MoveEntity_top(c, m);
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 848 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = 0x00000005;
                goto l_801ad618;
            }

            c.A0 = 0x00000005;
            goto l_801ad610;
        // This animates with 0x80180e04. A zero result stores +84 = 0x8004, +86 = 12, +90 = 0x46
        // and +20 = 0, then calls SetStep_top(6); a nonzero result keeps the step.
        l_801ad5dc:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0e04;
            c.A1 = c.S0;
            c.RA = 0x801ad5ec;
            AnimateEntity_top(c, m);
            if (c.V0 != 0) {
                c.A0 = 0x00000006;
                goto l_801ad618;
            }

            c.A0 = 0x00000006;
            c.V0 = 0xffff8004;
            mm.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = 0x0000000c;
            mm.WriteU16(c.S0 + 86, (ushort)(c.V0));
            c.V0 = 0x00000046;
            mm.WriteU16(c.S0 + 90, (ushort)(c.V0));
            mm.WriteU16(c.S0 + 20, (ushort)(0x0000));
        // This is the shared step change; A0 holds the new step set by the path that jumped here.
        l_801ad610:
            c.RA = 0x801ad618;
            SetStep_top(c, m);
        // This is the exit for this group: RA, S1 and S0 are restored from SP+24, 20 and 16 and 32
        // bytes are released. The method ends here without a return statement.
        l_801ad618:
            c.RA = mm.ReadU32(c.SP + 24);
            c.S1 = mm.ReadU32(c.SP + 20);
            c.S0 = mm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
