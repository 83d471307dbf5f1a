/*
 * Runs one frame of an entity's state machine. The 16-bit step at entity offset 44 indexes a table
 * of 32-bit targets, each target is mapped to a RelicOrbStep, and the loop below runs that block,
 * moving between blocks through the step variable until Return or MessageReturn pops the frame.
 * The relic steps work on the entity at S1, taken from A0. They spawn, hover, collect, render a
 * name into a pixel buffer, then open, show and time out a box. The Message steps work on the
 * entity in S0 and draw a panel that sweeps open and closes after a frame count. Both groups drive
 * a linked chain of 52-byte-stride records chosen by the index at entity offset 100, and each step
 * moves on by incrementing offset 44 itself.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo1 {
        /// <summary>
        /// Names of the blocks the frame loop can run. Thirteen of them are reached from the jump
        /// table at entry. NextBoxFrame, Destroy, Return, MessageNext and MessageReturn are reached
        /// only when another block sets them as the next step.
        /// </summary>
        private enum RelicOrbStep {
            Spawn,
            Hover,
            Collect,
            DrawName,
            OpenBox,
            ShowBox,
            NextBoxFrame,
            FadeBox,
            Destroy,
            Update,
            Return,
            MessageInit,
            MessageClear,
            MessageDraw,
            MessageOpen,
            MessageNext,
            MessageClose,
            MessageReturn
        }

        /// <summary>
        /// Takes the entity address in A0 and handles one frame for it. It reads and writes entity
        /// fields, global tables and the record chain through PSMemory, and calls other routines
        /// with RA set to the address they return to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_EntityRelicOrb(CpuContext c, IMemory m) {
            // Every read and write below goes through PSMemory, so the IMemory passed in must
            // really be a PSMemory or this cast throws.
            PSMemory p = (PSMemory)m;
            // Opens an 80-byte frame on the emulated stack. RA and S0 to S5 are stored at offsets
            // 48 to 72, because S0 to S5 are reused as working values and Return reloads them from
            // the same slots.
            c.SP = c.SP - 80;
            p.WriteU32(c.SP + 52, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 72, c.RA);
            p.WriteU32(c.SP + 68, c.S5);
            p.WriteU32(c.SP + 64, c.S4);
            p.WriteU32(c.SP + 60, c.S3);
            p.WriteU32(c.SP + 56, c.S2);
            p.WriteU32(c.SP + 48, c.S0);
            // V0 is the halfword at offset 48, which both step groups use as a parameter. V1 is
            // the current step number at offset 44.
            c.V0 = p.ReadU16(c.S1 + 48);
            c.V1 = p.ReadU16(c.S1 + 44);
            // A nonzero step below 5 is forced to 5 when the byte at entity offset 72 is nonzero.
            // For example, step 3 with that byte set runs as step 5. Step 0 and steps 5 and up are
            // never redirected.
            if (c.V1 != 0) {
                c.S4 = c.V0 & 0x7fff;
                {
                    c.V0 = c.V1 < 5 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 < 10 ? 1u : 0u;
                    } else {
                        c.V0 = c.V1 < 10 ? 1u : 0u;
                        c.V0 = p.ReadU8(c.S1 + 72);
                        if (c.V0 == 0) {
                            c.V0 = 5;
                        } else {
                            c.V0 = 5;
                            // The forced step is written back to offset 44, so later frames keep
                            // running from step 5, and V1 is reloaded so the table lookup uses it.
                            p.WriteU16(c.S1 + 44, (ushort)c.V0);
                            c.V1 = p.ReadU16(c.S1 + 44);
                        }
                    }
                }
            } else {
                // S4 keeps only the low 15 bits of offset 48. The relic steps use it as an index
                // into several per-item tables, so bit 15 never affects those lookups.
                c.S4 = c.V0 & 0x7fff;
            }
            // Only step numbers 0 to 9 go through the table. Any larger step skips it and goes
            // straight to Update, which only animates and returns.
            c.V0 = c.V1 < 10 ? 1u : 0u;
            RelicOrbStep step = RelicOrbStep.Update;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                // Table entries are 4 bytes wide, so step 6, for example, reads the word at table
                // offset 24.
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + (uint)c.V0;
                c.V0 = p.ReadU32(c.At + 8004);
                uint jumpTarget = c.V0;
                // Each known table value picks a block. Which step number maps to which block
                // depends on the table contents in memory, not on this code.
                switch (jumpTarget) {
                    case 2149167788u:
                        step = RelicOrbStep.Spawn;
                        break;
                    case 2149168252u:
                        step = RelicOrbStep.Hover;
                        break;
                    case 2149168348u:
                        step = RelicOrbStep.Collect;
                        break;
                    case 2149168796u:
                        step = RelicOrbStep.DrawName;
                        break;
                    case 2149168996u:
                        step = RelicOrbStep.OpenBox;
                        break;
                    case 2149169172u:
                        step = RelicOrbStep.ShowBox;
                        break;
                    case 2149169548u:
                        step = RelicOrbStep.FadeBox;
                        break;
                    case 2149169900u:
                        step = RelicOrbStep.Update;
                        break;
                    case 2149170780u:
                        step = RelicOrbStep.MessageInit;
                        break;
                    case 2149171008u:
                        step = RelicOrbStep.MessageClear;
                        break;
                    case 2149171484u:
                        step = RelicOrbStep.MessageDraw;
                        break;
                    case 2149171700u:
                        step = RelicOrbStep.MessageOpen;
                        break;
                    case 2149171960u:
                        step = RelicOrbStep.MessageClose;
                        break;
                    // A table value that matches no listed block is handed to Dispatcher.Call as
                    // an address to run, and this method returns straight after.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

            // Each block either sets the next step and continues, or returns. Blocks therefore
            // chain within a single call, for example Destroy into Return, or OpenBox into
            // NextBoxFrame into Update into Return.
            while (true) {
                switch (step) {
                    case RelicOrbStep.Spawn: {
                        // The byte table entry at the item index S4 is checked first. When its bit
                        // 0 is set, the entity is destroyed at once, without allocating anything.
                        c.V0 = c.S4 & 65535u;
                        c.At = 2148073472u;
                        c.At = c.At + c.V0;
                        c.V0 = p.ReadU8(c.At + 31076);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0) {
                            step = RelicOrbStep.Destroy;
                            continue;
                        }
                        // Same initializer call and argument that MessageInit uses, applied before
                        // any slot or record is claimed.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1076;
                        c.S0 = 0;
                        c.RA = 2149167836u;
                        RBO1_InitializeEntity(c, m);
                        // S5 points at a table of 16-bit slot markers. The loop looks for the
                        // first zero entry among indexes 0 to 30.
                        c.S5 = 2149187584u;
                        c.S5 = c.S5 + 7968;
                        c.V0 = c.S0 << 16;
                        while (true) {
                            Interrupts.Poll(c, m);
                            // S0 shifted left by 16 and then arithmetically right by 15 gives
                            // twice the sign-extended index, which is the byte offset of the
                            // halfword slot.
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V0 = c.V0 + c.S5;
                            c.V0 = p.ReadU16(c.V0);
                            if (c.V0 == 0) {
                                c.V0 = c.S0 + 1;
                                break;
                            }
                            c.V0 = c.S0 + 1;
                            c.S0 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // The scan stops at 31 entries. When no zero slot is found, S0 ends at
                            // 31.
                            c.V0 = (int)c.V0 < 31 ? 1u : 0u;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.V0 = c.S0 << 16;
                        }
                        c.V0 = c.S0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        // With all 31 slots taken, the step is reset to 0 and the frame ends, so
                        // the next call starts again from the table's first entry.
                        c.V0 = (int)c.S3 < 31 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.A0 = 4;
                            p.WriteU16(c.S1 + 44, 0);
                            step = RelicOrbStep.Return;
                            continue;
                        }
                        c.A0 = 4;
                        // Calls the routine whose address is stored in a global word, with
                        // arguments 4 and 7. The result is sign-extended from 16 bits, and -1
                        // means no chain was given. In that case the step is reset to 0, just as
                        // when no slot is free.
                        c.V0 = 2147745792u;
                        c.V0 = p.ReadU32(c.V0 - 14408);
                        c.A1 = 7;
                        c.RA = 2149167936u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S2 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        c.V1 = 8388608;
                        if (c.S2 == c.V0) {
                            p.WriteU16(c.S1 + 44, 0);
                            step = RelicOrbStep.Return;
                            continue;
                        }
                        // Records the chain index at offset 100 and the slot index at offset 140,
                        // and sets bit 0x800000 in the flags word at offset 52.
                        c.V0 = p.ReadU32(c.S1 + 52);
                        p.WriteU32(c.S1 + 100, c.S2);
                        p.WriteU16(c.S1 + 140, (ushort)c.S0);
                        c.V0 = c.V0 | c.V1;
                        p.WriteU32(c.S1 + 52, c.V0);
                        c.V0 = c.S3 << 1;
                        c.V0 = c.V0 + c.S5;
                        // Writing 16 claims the slot, so later scans skip it. Hover rewrites this
                        // value every frame.
                        c.V1 = 16;
                        p.WriteU16(c.V0, (ushort)c.V1);
                        // Reads halfwords 8 and 10 of the item's 16-byte record (S4 times 16 into
                        // a table whose address is stored in a global) and passes them, with the
                        // slot index, to another routine reached through a stored address.
                        c.V1 = 2147745792u;
                        c.V1 = p.ReadU32(c.V1 - 14256);
                        c.V0 = c.S4 << 4;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = p.ReadU16(c.V0 + 8);
                        c.A1 = p.ReadU16(c.V0 + 10);
                        c.V0 = 2147745792u;
                        c.V0 = p.ReadU32(c.V0 - 14292);
                        c.A2 = c.S3;
                        c.RA = 2149168044u;
                        Dispatcher.Call(c, m, c.V0);
                        // The shift-and-add sequence computes 52 times the chain index: 3x, then
                        // 12x, then 13x, then 52x. Index 2, for example, gives record address base
                        // plus 104.
                        c.V0 = c.S2 << 1;
                        c.V0 = c.V0 + c.S2;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S2;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652;
                        c.A2 = c.V0 + c.V1;
                        c.A3 = 0;
                        // Walks the chain through each record's first word until it reads null.
                        // The first record gets full setup with 6 at offset 50, and every later
                        // record gets 8 at offset 50.
                        if (c.A2 != 0) {
                            c.T3 = 8;
                            c.T2 = 26;
                            // The slot number is folded into per-slot values. Offset 14 gets slot
                            // plus 464, and the low three bits and bits 3 and 4 are packed into
                            // bytes. Slot 10, for example, gives 33 and 47 from 32, and 145 and
                            // 159 from 16. Slots 0 to 31 each give a different combination.
                            c.T1 = c.S0 + 464;
                            c.V1 = c.S0;
                            c.V0 = c.V1 & 7;
                            c.V0 = c.V0 << 4;
                            c.T0 = c.V0 | 1;
                            c.A1 = c.V0 | 15;
                            c.V1 = c.V1 & 24;
                            c.V1 = c.V1 << 1;
                            c.A0 = c.V1 | 129;
                            c.V1 = c.V1 | 143;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = 6;
                                if (c.A3 != 0) {
                                    p.WriteU16(c.A2 + 50, (ushort)c.T3);
                                } else {
                                    p.WriteU16(c.A2 + 26, (ushort)c.T2);
                                    p.WriteU16(c.A2 + 14, (ushort)c.T1);
                                    p.WriteU8(c.A2 + 36, (byte)c.T0);
                                    p.WriteU8(c.A2 + 12, (byte)c.T0);
                                    p.WriteU8(c.A2 + 48, (byte)c.A1);
                                    p.WriteU8(c.A2 + 24, (byte)c.A1);
                                    p.WriteU8(c.A2 + 25, (byte)c.A0);
                                    p.WriteU8(c.A2 + 13, (byte)c.A0);
                                    p.WriteU8(c.A2 + 49, (byte)c.V1);
                                    p.WriteU8(c.A2 + 37, (byte)c.V1);
                                    p.WriteU16(c.A2 + 50, (ushort)c.V0);
                                }
                                c.V0 = 126;
                                // Every record in the chain, first or not, gets 126 at offset 38.
                                p.WriteU16(c.A2 + 38, (ushort)c.V0);
                                c.A2 = p.ReadU32(c.A2);
                                if (c.A2 == 0) {
                                    break;
                                }
                                c.A3 = c.A3 + 1;
                            }
                            c.A3 = c.A3 + 1;
                        }
                        // Only the low halfword 0x8000 is stored at offset 4. Offset 12 starts at
                        // 16384, the countdown at 144 starts at 64, and the per-frame delta at 148
                        // starts at -512 (0xFFFFFE00).
                        c.V0 = 4294934528u;
                        p.WriteU16(c.S1 + 4, (ushort)c.V0);
                        c.V0 = 16384;
                        p.WriteU32(c.S1 + 12, c.V0);
                        c.V0 = 64;
                        p.WriteU16(c.S1 + 144, (ushort)c.V0);
                        c.V0 = 4294966784u;
                        p.WriteU32(c.S1 + 148, c.V0);
                        step = RelicOrbStep.Update;
                        continue;
                    }

                    case RelicOrbStep.Hover: {
                        // Adds the delta at 148 to the 32-bit value at 12 and counts 144 down each
                        // frame. For 64 frames the value moves by -512, a total of 32768.
                        c.V0 = p.ReadU32(c.S1 + 12);
                        c.V1 = p.ReadU16(c.S1 + 144);
                        c.A0 = p.ReadU32(c.S1 + 148);
                        c.V1 = c.V1 - 1;
                        c.V0 = c.V0 + c.A0;
                        p.WriteU16(c.S1 + 144, (ushort)c.V1);
                        c.V1 = c.V1 & 65535u;
                        p.WriteU32(c.S1 + 12, c.V0);
                        // When the countdown reaches 0, it is reloaded with 64 and the delta is
                        // negated. The value at offset 12 therefore swings back and forth between
                        // two points 32768 apart.
                        if (c.V1 == 0) {
                            c.V0 = p.ReadU32(c.S1 + 148);
                            c.V1 = 64;
                            p.WriteU16(c.S1 + 144, (ushort)c.V1);
                            c.V0 = 0u - c.V0;
                            p.WriteU32(c.S1 + 148, c.V0);
                        }
                        c.RA = 2149168316u;
                        // func_80198910 is called once per Hover frame, after the position update
                        // and before the slot is refreshed.
                        func_80198910(c, m);
                        // The slot index at 140 is sign-extended, doubled into a byte offset, and
                        // its marker rewritten with 16, so the slot stays claimed while the entity
                        // hovers.
                        c.V0 = (uint)(short)p.ReadU16(c.S1 + 140);
                        c.V1 = 16;
                        c.V0 = c.V0 << 1;
                        c.At = 2149187584u;
                        c.At = c.At + c.V0;
                        p.WriteU16(c.At + 7968, (ushort)c.V1);
                        step = RelicOrbStep.Update;
                        continue;
                    }

                    case RelicOrbStep.Collect: {
                        // Passes the item index and 8192 to a routine reached through a stored
                        // address.
                        c.S0 = c.S4 & 65535u;
                        c.A0 = c.S0;
                        c.V0 = 2147745792u;
                        c.V0 = p.ReadU32(c.V0 - 14264);
                        c.A1 = 8192;
                        c.RA = 2149168376u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.SP + 32;
                        c.A1 = 0;
                        c.A2 = 0;
                        c.A3 = 0;
                        // Sets bit 0x10000 in the flags word at offset 52.
                        c.V0 = p.ReadU32(c.S1 + 52);
                        c.V1 = 65536;
                        c.V0 = c.V0 | c.V1;
                        p.WriteU32(c.S1 + 52, c.V0);
                        // Builds a four-halfword rectangle at SP+32 (x 0, y 256, width 64, height
                        // 16) for ClearImage. Colour arguments 0, 0 and 0 clear it to black.
                        c.V0 = 256;
                        p.WriteU16(c.SP + 34, (ushort)c.V0);
                        c.V0 = 64;
                        p.WriteU16(c.SP + 36, (ushort)c.V0);
                        c.V0 = 16;
                        p.WriteU16(c.SP + 32, 0);
                        p.WriteU16(c.SP + 38, (ushort)c.V0);
                        c.RA = 2149168492u;
                        SoTN_main.ClearImage(c, m);
                        // Sets up exactly three records, the head and the next two. The loop runs
                        // while the counter is below 3 and does not check for null.
                        c.A3 = 0;
                        c.T0 = 16;
                        c.A0 = 128;
                        c.V1 = p.ReadU32(c.S1 + 100);
                        c.A1 = 167;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652;
                        c.A2 = c.V0 + c.V1;
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = 3;
                            // The head record gets fixed values: 6 at 7, 160 at 10, 240 at 24, 417
                            // at 14, 510 at 38, 16 at 8, 26 and 25, and zero bytes at 12 and 13.
                            // It ends with 8 at offset 50.
                            if (c.A3 == 0) {
                                c.V0 = 6;
                                p.WriteU8(c.A2 + 7, (byte)c.V0);
                                c.V0 = 160;
                                p.WriteU16(c.A2 + 10, (ushort)c.V0);
                                c.V0 = 240;
                                p.WriteU8(c.A2 + 24, (byte)c.V0);
                                c.V0 = 417;
                                p.WriteU16(c.A2 + 14, (ushort)c.V0);
                                c.V0 = 510;
                                p.WriteU16(c.A2 + 38, (ushort)c.V0);
                                c.V0 = 8;
                                p.WriteU16(c.A2 + 26, (ushort)c.T0);
                                p.WriteU16(c.A2 + 8, (ushort)c.T0);
                                p.WriteU8(c.A2 + 12, 0);
                                p.WriteU8(c.A2 + 13, 0);
                                p.WriteU8(c.A2 + 25, (byte)c.T0);
                            } else {
                                // The other two records get 3 at offset 7 and have all four x,y
                                // pairs (offsets 8/10, 20/22, 32/34, 44/46) set to (128, 167).
                                // Their colour bytes are zeroed, and they end with 17 at offset
                                // 50.
                                p.WriteU8(c.A2 + 7, (byte)c.V0);
                                c.V0 = 1;
                                p.WriteU16(c.A2 + 44, (ushort)c.A0);
                                p.WriteU16(c.A2 + 32, (ushort)c.A0);
                                p.WriteU16(c.A2 + 20, (ushort)c.A0);
                                p.WriteU16(c.A2 + 8, (ushort)c.A0);
                                p.WriteU16(c.A2 + 46, (ushort)c.A1);
                                p.WriteU16(c.A2 + 34, (ushort)c.A1);
                                p.WriteU16(c.A2 + 22, (ushort)c.A1);
                                p.WriteU16(c.A2 + 10, (ushort)c.A1);
                                p.WriteU8(c.A2 + 40, 0);
                                p.WriteU8(c.A2 + 28, 0);
                                p.WriteU8(c.A2 + 16, 0);
                                p.WriteU8(c.A2 + 4, 0);
                                p.WriteU8(c.A2 + 41, 0);
                                p.WriteU8(c.A2 + 29, 0);
                                p.WriteU8(c.A2 + 17, 0);
                                p.WriteU8(c.A2 + 5, 0);
                                p.WriteU8(c.A2 + 42, 0);
                                p.WriteU8(c.A2 + 30, 0);
                                p.WriteU8(c.A2 + 18, 0);
                                p.WriteU8(c.A2 + 6, 0);
                                // Record 1 gets 128 in the third byte of each colour triple (6,
                                // 18, 30, 42). Record 2 gets it in the second byte (5, 17, 29,
                                // 41).
                                if (c.A3 == c.V0) {
                                    p.WriteU8(c.A2 + 42, (byte)c.A0);
                                    p.WriteU8(c.A2 + 30, (byte)c.A0);
                                    p.WriteU8(c.A2 + 18, (byte)c.A0);
                                    p.WriteU8(c.A2 + 6, (byte)c.A0);
                                } else {
                                    p.WriteU8(c.A2 + 41, (byte)c.A0);
                                    p.WriteU8(c.A2 + 29, (byte)c.A0);
                                    p.WriteU8(c.A2 + 17, (byte)c.A0);
                                    p.WriteU8(c.A2 + 5, (byte)c.A0);
                                }
                                c.V0 = 509;
                                p.WriteU16(c.A2 + 38, (ushort)c.V0);
                                c.V0 = 17;
                            }
                            p.WriteU16(c.A2 + 50, (ushort)c.V0);
                            c.A2 = p.ReadU32(c.A2);
                            c.A3 = c.A3 + 1;
                            c.V0 = (int)c.A3 < 3 ? 1u : 0u;
                        } while (c.V0 != 0);
                        // Moves to the next step, which is read from the table on the next frame.
                        c.V0 = p.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S1 + 44, (ushort)c.V0);
                        step = RelicOrbStep.Update;
                        continue;
                    }

                    case RelicOrbStep.DrawName: {
                        // S3 is a fixed pixel buffer that MessageDraw also uses. A0 starts at a
                        // string pointer read from a global word.
                        c.S0 = 0;
                        c.S3 = 2148007936u;
                        c.S3 = c.S3 - 4124;
                        c.V0 = c.S3;
                        c.A0 = 2149056512u;
                        c.A0 = p.ReadU32(c.A0 + 4836);
                        // Clears 3072 bytes, counting A3 down from 3071 through 0. That is 16 rows
                        // of the 192-byte stride later passed to RBO1_BlitChar.
                        c.A3 = 3071;
                        p.WriteU16(c.SP + 40, 0);
                        while (true) {
                            Interrupts.Poll(c, m);
                            p.WriteU8(c.V0, 0);
                            c.A3 = c.A3 - 1;
                            if ((int)c.A3 < 0) {
                                break;
                            }
                            c.V0 = c.V0 + 1;
                        }
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.SP + 40, 0);
                        // S2 is the item index times 16, the offset of the item's record. That
                        // record's first word gives the second string.
                        c.S2 = c.S4 << 4;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU8(c.A0);
                            c.A1 = c.SP + 40;
                            // The first zero byte ends the first string and switches A0 to the
                            // item's own string. The second zero byte stops the loop. An empty
                            // item string ends it at once.
                            if (c.V0 == 0) {
                                if (c.S0 != 0) {
                                    c.S0 = 1;
                                    break;
                                }
                                c.S0 = 1;
                                c.V0 = 2147745792u;
                                c.V0 = p.ReadU32(c.V0 - 14256);
                                c.V0 = c.S2 + c.V0;
                                c.A0 = p.ReadU32(c.V0);
                                continue;
                            }
                            // RBO1_BlitChar gets the source pointer, the progress halfword at
                            // SP+40, the buffer and the stride 192. Its return value becomes the
                            // next source pointer, so it decides how many bytes each character
                            // uses.
                            c.A2 = c.S3;
                            c.A3 = 192;
                            c.RA = 2149168916u;
                            RBO1_BlitChar(c, m);
                            c.A0 = c.V0;
                        }
                        // Uploads the buffer through LoadTPage with three zero arguments and, in
                        // the stack argument slots at SP+16 to 24, the values 256, 384 and 16.
                        c.A0 = c.S3;
                        c.A1 = 0;
                        c.A2 = 0;
                        c.A3 = 0;
                        c.V0 = 256;
                        p.WriteU32(c.SP + 16, c.V0);
                        c.V0 = 384;
                        p.WriteU32(c.SP + 20, c.V0);
                        c.V0 = 16;
                        p.WriteU32(c.SP + 24, c.V0);
                        c.RA = 2149168968u;
                        SoTN_main.LoadTPage(c, m);
                        // Resets the frame counter at 124, keeps the final SP+40 value from the
                        // blits at offset 126 for FadeBox, and advances the step.
                        c.V0 = p.ReadU16(c.S1 + 44);
                        p.WriteU16(c.S1 + 124, 0);
                        c.V1 = p.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S1 + 126, (ushort)c.V1);
                        p.WriteU16(c.S1 + 44, (ushort)c.V0);
                        step = RelicOrbStep.Update;
                        continue;
                    }

                    case RelicOrbStep.OpenBox: {
                        // Reads the first word at record base plus 52 times the index. It
                        // therefore starts at the second record, not the head, and changes two
                        // records.
                        c.V1 = p.ReadU32(c.S1 + 100);
                        c.A3 = 0;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 2148007936u;
                        c.At = c.At + c.V0;
                        c.A2 = p.ReadU32(c.At + 28652);
                        do {
                            Interrupts.Poll(c, m);
                            // For the first of the two, each frame its offset-22 value drops by 4
                            // and offset 46 rises by 2, and the x values at 32 and 44 spread by 3
                            // each way.
                            if (c.A3 == 0) {
                                c.A0 = p.ReadU16(c.A2 + 22);
                                c.A1 = p.ReadU16(c.A2 + 46);
                                c.V0 = p.ReadU16(c.A2 + 32);
                                c.V1 = p.ReadU16(c.A2 + 44);
                                c.A0 = c.A0 - 4;
                                c.A1 = c.A1 + 2;
                                c.V0 = c.V0 - 3;
                                c.V1 = c.V1 + 3;
                                p.WriteU16(c.A2 + 32, (ushort)c.V0);
                                p.WriteU16(c.A2 + 44, (ushort)c.V1);
                            } else {
                                c.A0 = p.ReadU16(c.A2 + 22);
                                c.A1 = p.ReadU16(c.A2 + 46);
                                c.V0 = p.ReadU16(c.A2 + 8);
                                c.V1 = p.ReadU16(c.A2 + 20);
                                c.A0 = c.A0 - 2;
                                c.A1 = c.A1 + 4;
                                c.V0 = c.V0 - 3;
                                c.V1 = c.V1 + 3;
                                p.WriteU16(c.A2 + 8, (ushort)c.V0);
                                p.WriteU16(c.A2 + 20, (ushort)c.V1);
                            }
                            // The updated 22 and 46 values are copied to 10 and 34, so both pairs
                            // of each record share those edges.
                            p.WriteU16(c.A2 + 22, (ushort)c.A0);
                            p.WriteU16(c.A2 + 10, (ushort)c.A0);
                            p.WriteU16(c.A2 + 46, (ushort)c.A1);
                            p.WriteU16(c.A2 + 34, (ushort)c.A1);
                            c.A2 = p.ReadU32(c.A2);
                            c.A3 = c.A3 + 1;
                            c.V0 = (int)c.A3 < 2 ? 1u : 0u;
                        } while (c.V0 != 0);
                        // NextBoxFrame counts these frames and moves the step on after 8 of them.
                        step = RelicOrbStep.NextBoxFrame;
                        continue;
                    }

                    case RelicOrbStep.ShowBox: {
                        // A1 is the frame counter t at offset 124, running 0 to 7 under
                        // NextBoxFrame.
                        c.A3 = 0;
                        c.A2 = 2454257664u;
                        c.A1 = p.ReadU16(c.S1 + 124);
                        c.A2 = c.A2 | 9363;
                        // V1 becomes 12 times (t+1): (t+1) doubled plus itself, then times 4. At
                        // t=0 it is 12, and at t=7 it is 96.
                        c.V0 = c.A1 + 1;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        // A0 becomes 120t: t times 16 minus t, then times 8.
                        c.A0 = c.A1 << 4;
                        c.A0 = c.A0 - c.A1;
                        c.A0 = c.A0 << 3;
                        // The high word of this signed product, plus A0, shifted right by 2 and
                        // corrected by the sign bit, gives A0 divided by 7, rounded toward zero.
                        // At t=3, 360 gives 51. At t=7, 840 gives 120.
                        long product = (long)(int)c.A0 * (long)(int)c.A2;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = 128;
                        // T1 = 128 - 12(t+1) and T0 = 128 + 12(t+1). They run from 116/140 at t=0
                        // to 32/224 at t=7.
                        c.T1 = c.V0 - c.V1;
                        c.T0 = c.V1 + 128;
                        c.V1 = p.ReadU32(c.S1 + 100);
                        // A1 becomes 2t, the byte offset into four halfword tables at fixed global
                        // offsets. Each table gives per-frame values to which 167 is added.
                        c.A1 = c.A1 << 1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 2148007936u;
                        c.At = c.At + c.V0;
                        // Like OpenBox, ShowBox starts at the record after the head.
                        c.A2 = p.ReadU32(c.At + 28652);
                        c.V0 = c.HI;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.A0 = (uint)((int)c.A0 >> 31);
                        c.A0 = c.V0 - c.A0;
                        do {
                            Interrupts.Poll(c, m);
                            // The first record's x at 32 is 104 + 120t/7 and its x at 44 is 152
                            // minus that. At t=0 that is 104 and 152; at t=7 it is 224 and 32. Its
                            // other x pair takes T1 and T0.
                            c.V0 = c.A0 + 104;
                            if (c.A3 == 0) {
                                p.WriteU16(c.A2 + 32, (ushort)c.V0);
                                c.V0 = 152;
                                c.V0 = c.V0 - c.A0;
                                p.WriteU16(c.A2 + 20, (ushort)c.T1);
                                p.WriteU16(c.A2 + 8, (ushort)c.T0);
                                p.WriteU16(c.A2 + 44, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.A1;
                                c.V0 = p.ReadU16(c.At + 4856);
                                c.V0 = c.V0 + 167;
                                p.WriteU16(c.A2 + 22, (ushort)c.V0);
                                p.WriteU16(c.A2 + 10, (ushort)c.V0);
                                // The byte at 42 drops by 16 each frame (and wraps as a byte) and
                                // is copied to 30.
                                c.V0 = p.ReadU8(c.A2 + 42);
                                c.At = 2149056512u;
                                c.At = c.At + c.A1;
                                c.V1 = p.ReadU16(c.At + 4840);
                                c.V0 = c.V0 - 16;
                                c.V1 = c.V1 + 167;
                                p.WriteU8(c.A2 + 42, (byte)c.V0);
                                p.WriteU8(c.A2 + 30, (byte)c.V0);
                            } else {
                                p.WriteU16(c.A2 + 8, (ushort)c.V0);
                                c.V0 = 152;
                                c.V0 = c.V0 - c.A0;
                                p.WriteU16(c.A2 + 20, (ushort)c.V0);
                                p.WriteU16(c.A2 + 44, (ushort)c.T1);
                                p.WriteU16(c.A2 + 32, (ushort)c.T0);
                                c.At = 2149056512u;
                                c.At = c.At + c.A1;
                                c.V0 = p.ReadU16(c.At + 4872);
                                c.V0 = c.V0 + 167;
                                p.WriteU16(c.A2 + 22, (ushort)c.V0);
                                p.WriteU16(c.A2 + 10, (ushort)c.V0);
                                c.V0 = p.ReadU8(c.A2 + 17);
                                c.At = 2149056512u;
                                c.At = c.At + c.A1;
                                c.V1 = p.ReadU16(c.At + 4888);
                                c.V0 = c.V0 - 16;
                                c.V1 = c.V1 + 167;
                                p.WriteU8(c.A2 + 17, (byte)c.V0);
                                p.WriteU8(c.A2 + 5, (byte)c.V0);
                            }
                            p.WriteU16(c.A2 + 46, (ushort)c.V1);
                            p.WriteU16(c.A2 + 34, (ushort)c.V1);
                            c.A2 = p.ReadU32(c.A2);
                            c.A3 = c.A3 + 1;
                            // Exactly three records past the head are changed. Then NextBoxFrame
                            // counts the frame.
                            c.V0 = (int)c.A3 < 3 ? 1u : 0u;
                        } while (c.V0 != 0);
                        step = RelicOrbStep.NextBoxFrame;
                        continue;
                    }

                    case RelicOrbStep.NextBoxFrame: {
                        // Counts frames at offset 124. The eighth call resets it to 0 and advances
                        // the step, so OpenBox and ShowBox each run for 8 frames.
                        c.V0 = p.ReadU16(c.S1 + 124);
                        c.V1 = 8;
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S1 + 124, (ushort)c.V0);
                        c.V0 = c.V0 & 65535u;
                        if (c.V0 == c.V1) {
                            c.V0 = p.ReadU16(c.S1 + 44);
                            p.WriteU16(c.S1 + 124, 0);
                            c.V0 = c.V0 + 1;
                            p.WriteU16(c.S1 + 44, (ushort)c.V0);
                        }
                        step = RelicOrbStep.Update;
                        continue;
                    }

                    case RelicOrbStep.FadeBox: {
                        // Works on the head record. It clears its offset 50 and sets its x at 8 to
                        // 128 minus the value DrawName left at offset 126.
                        c.V1 = p.ReadU32(c.S1 + 100);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652;
                        c.A2 = c.V0 + c.V1;
                        c.V1 = p.ReadU16(c.S1 + 126);
                        c.V0 = 128;
                        p.WriteU16(c.A2 + 50, 0);
                        c.V0 = c.V0 - c.V1;
                        p.WriteU16(c.A2 + 8, (ushort)c.V0);
                        // The counter at 124 starts at 0 after NextBoxFrame. Calls 1 to 96 keep
                        // running Update, and the 97th call destroys the entity.
                        c.V0 = p.ReadU16(c.S1 + 124);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S1 + 124, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S1 + 124);
                        c.V0 = c.V0 < 97 ? 1u : 0u;
                        if (c.V0 != 0) {
                            step = RelicOrbStep.Update;
                        } else {
                            step = RelicOrbStep.Destroy;
                        }
                        continue;
                    }

                    case RelicOrbStep.Destroy: {
                        // DestroyEntity_rbo1 gets the entity in A0, and then the frame is popped.
                        // Spawn also comes here when the item's bit 0 is set.
                        c.A0 = c.S1;
                        c.RA = 2149169652u;
                        DestroyEntity_rbo1(c, m);
                        step = RelicOrbStep.Return;
                        continue;
                    }

                    case RelicOrbStep.Update: {
                        // Sparkle spawning and the RBO1_BlinkItem call happen only while the step
                        // is 0 or 1. The animation pass after this block runs on every path
                        // through Update.
                        c.V0 = p.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 != 0) {
                            // RBO1_BlinkItem gets the entity and a halfword read from a global
                            // address.
                            c.A1 = 2147745792u;
                            c.A1 = p.ReadU16(c.A1 - 13928);
                            c.A0 = c.S1;
                            c.RA = 2149169936u;
                            RBO1_BlinkItem(c, m);
                            c.V0 = p.ReadU32(c.S1 + 100);
                            // Follows three links from the head, so A2 is the fourth record. The
                            // first three records are left to the other steps.
                            c.A3 = 2;
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V0 = 2148007936u;
                            c.V0 = c.V0 + 28652;
                            c.A2 = c.V1 + c.V0;
                            do {
                                Interrupts.Poll(c, m);
                                c.A2 = p.ReadU32(c.A2);
                                c.A3 = c.A3 - 1;
                            } while ((int)c.A3 >= 0);
                            // Offset 128 is a countdown. While it is nonzero it only decreases, so
                            // after it is reset to 4 a new sparkle comes every fifth frame.
                            c.V0 = p.ReadU16(c.S1 + 128);
                            c.A3 = 0;
                            if (c.V0 != 0) {
                                c.V0 = p.ReadU16(c.S1 + 128);
                                c.V0 = c.V0 - 1;
                                p.WriteU16(c.S1 + 128, (ushort)c.V0);
                            } else {
                                // Looks through at most four records from the fourth one for a
                                // record marked 8 at offset 50, which marks it as free. The
                                // counted loop stops before following a link, so A2 stays on the
                                // match.
                                c.V1 = 8;
                                bool sparkleFree = false;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V0 = p.ReadU16(c.A2 + 50);
                                    if (c.V0 == c.V1) {
                                        c.A3 = c.A3 + 1;
                                        sparkleFree = true;
                                        break;
                                    }
                                    c.A3 = c.A3 + 1;
                                    c.A2 = p.ReadU32(c.A2);
                                    c.V0 = (int)c.A3 < 4 ? 1u : 0u;
                                } while (c.V0 != 0);
                                // When no free record is found, nothing is drawn. The timer and
                                // the pattern counter below are still updated.
                                if (sparkleFree) {
                                    Interrupts.Poll(c, m);
                                    c.V0 = 26;
                                    p.WriteU16(c.A2 + 26, (ushort)c.V0);
                                    c.V0 = 433;
                                    p.WriteU16(c.A2 + 14, (ushort)c.V0);
                                    c.V0 = 16;
                                    p.WriteU8(c.A2 + 48, (byte)c.V0);
                                    p.WriteU8(c.A2 + 24, (byte)c.V0);
                                    c.V0 = 80;
                                    p.WriteU8(c.A2 + 25, (byte)c.V0);
                                    p.WriteU8(c.A2 + 13, (byte)c.V0);
                                    c.V0 = 96;
                                    p.WriteU8(c.A2 + 36, 0);
                                    p.WriteU8(c.A2 + 12, 0);
                                    p.WriteU8(c.A2 + 49, (byte)c.V0);
                                    p.WriteU8(c.A2 + 37, (byte)c.V0);
                                    // Bits 0 to 2 of the counter at 130 pick one of eight halfword
                                    // offsets from each of two tables. These are added to the
                                    // entity's x at 2 and y at 6, and the sparkle spans 6 units
                                    // either side of that point.
                                    c.V1 = p.ReadU16(c.S1 + 130);
                                    c.S0 = p.ReadU16(c.S1 + 2);
                                    c.V1 = c.V1 & 7;
                                    c.V1 = c.V1 << 1;
                                    c.At = 2149056512u;
                                    c.At = c.At + c.V1;
                                    c.V0 = p.ReadU16(c.At + 4904);
                                    c.V0 = c.S0 + c.V0;
                                    c.A0 = c.V0 - 6;
                                    c.V0 = c.V0 + 6;
                                    p.WriteU16(c.A2 + 32, (ushort)c.A0);
                                    p.WriteU16(c.A2 + 8, (ushort)c.A0);
                                    p.WriteU16(c.A2 + 44, (ushort)c.V0);
                                    p.WriteU16(c.A2 + 20, (ushort)c.V0);
                                    c.S0 = p.ReadU16(c.S1 + 6);
                                    c.At = 2149056512u;
                                    c.At = c.At + c.V1;
                                    c.V1 = p.ReadU16(c.At + 4920);
                                    // All twelve colour bytes start at 128 and the age byte at 19
                                    // is zeroed. Marking offset 50 with 55 makes the record active
                                    // for the pass below.
                                    c.V0 = 128;
                                    p.WriteU8(c.A2 + 40, (byte)c.V0);
                                    p.WriteU8(c.A2 + 28, (byte)c.V0);
                                    p.WriteU8(c.A2 + 16, (byte)c.V0);
                                    p.WriteU8(c.A2 + 4, (byte)c.V0);
                                    p.WriteU8(c.A2 + 41, (byte)c.V0);
                                    p.WriteU8(c.A2 + 29, (byte)c.V0);
                                    p.WriteU8(c.A2 + 17, (byte)c.V0);
                                    p.WriteU8(c.A2 + 5, (byte)c.V0);
                                    p.WriteU8(c.A2 + 42, (byte)c.V0);
                                    p.WriteU8(c.A2 + 30, (byte)c.V0);
                                    c.V1 = c.S0 + c.V1;
                                    c.A0 = c.V1 - 6;
                                    c.V1 = c.V1 + 6;
                                    p.WriteU16(c.A2 + 22, (ushort)c.A0);
                                    p.WriteU16(c.A2 + 10, (ushort)c.A0);
                                    p.WriteU16(c.A2 + 46, (ushort)c.V1);
                                    p.WriteU16(c.A2 + 34, (ushort)c.V1);
                                    p.WriteU8(c.A2 + 18, (byte)c.V0);
                                    p.WriteU8(c.A2 + 6, (byte)c.V0);
                                    c.V0 = 127;
                                    p.WriteU16(c.A2 + 38, (ushort)c.V0);
                                    c.V0 = 55;
                                    p.WriteU8(c.A2 + 19, 0);
                                    p.WriteU16(c.A2 + 50, (ushort)c.V0);
                                }
                                // Reloads the countdown with 4 and advances the offset-pattern
                                // counter.
                                c.V0 = p.ReadU16(c.S1 + 130);
                                c.V1 = 4;
                                p.WriteU16(c.S1 + 128, (ushort)c.V1);
                                c.V0 = c.V0 + 1;
                                p.WriteU16(c.S1 + 130, (ushort)c.V0);
                            }
                        }
                        // Again skips the first three records and then visits every remaining
                        // record until a null link.
                        c.V0 = p.ReadU32(c.S1 + 100);
                        c.A3 = 2;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936u;
                        c.V0 = c.V0 + 28652;
                        c.A2 = c.V1 + c.V0;
                        do {
                            Interrupts.Poll(c, m);
                            c.A2 = p.ReadU32(c.A2);
                            c.A3 = c.A3 - 1;
                        } while ((int)c.A3 >= 0);
                        c.A3 = 8;
                        if (c.A2 != 0) {
                            do {
                                Interrupts.Poll(c, m);
                                c.V0 = p.ReadU16(c.A2 + 50);
                                // Records marked 8 are free and left untouched. Every other record
                                // ages by one frame.
                                if (c.V0 != c.A3) {
                                    c.V0 = p.ReadU8(c.A2 + 19);
                                    c.V0 = c.V0 & 3;
                                    // When the age's low two bits are nonzero (three frames in
                                    // four), the edges at 22 and 46 each move down by 1, and their
                                    // old values are copied to 10 and 34.
                                    if (c.V0 != 0) {
                                        c.V1 = p.ReadU16(c.A2 + 22);
                                        c.A0 = p.ReadU16(c.A2 + 46);
                                        c.V0 = c.V1 - 1;
                                        p.WriteU16(c.A2 + 22, (ushort)c.V0);
                                        c.V0 = c.A0 - 1;
                                        p.WriteU16(c.A2 + 10, (ushort)c.V1);
                                        p.WriteU16(c.A2 + 46, (ushort)c.V0);
                                        p.WriteU16(c.A2 + 34, (ushort)c.A0);
                                    } else {
                                        c.V0 = p.ReadU16(c.A2 + 46);
                                        c.V1 = p.ReadU16(c.A2 + 32);
                                        c.A0 = p.ReadU16(c.A2 + 44);
                                        c.V0 = c.V0 - 2;
                                        p.WriteU16(c.A2 + 46, (ushort)c.V0);
                                        p.WriteU16(c.A2 + 34, (ushort)c.V0);
                                        c.V0 = c.V1 + 1;
                                        p.WriteU16(c.A2 + 32, (ushort)c.V0);
                                        c.V0 = c.A0 - 1;
                                        p.WriteU16(c.A2 + 8, (ushort)c.V1);
                                        p.WriteU16(c.A2 + 44, (ushort)c.V0);
                                        p.WriteU16(c.A2 + 20, (ushort)c.A0);
                                    }
                                    // The first three colour bytes drop by 6 per frame, and the
                                    // same values are copied into the other three colour slots.
                                    c.V1 = p.ReadU8(c.A2 + 40);
                                    c.A0 = p.ReadU8(c.A2 + 41);
                                    c.V0 = p.ReadU8(c.A2 + 19);
                                    c.V1 = c.V1 - 6;
                                    c.V0 = c.V0 + 1;
                                    p.WriteU8(c.A2 + 19, (byte)c.V0);
                                    c.V0 = p.ReadU8(c.A2 + 42);
                                    c.A1 = p.ReadU8(c.A2 + 19);
                                    c.A0 = c.A0 - 6;
                                    p.WriteU8(c.A2 + 40, (byte)c.V1);
                                    p.WriteU8(c.A2 + 28, (byte)c.V1);
                                    p.WriteU8(c.A2 + 16, (byte)c.V1);
                                    p.WriteU8(c.A2 + 4, (byte)c.V1);
                                    p.WriteU8(c.A2 + 41, (byte)c.A0);
                                    p.WriteU8(c.A2 + 29, (byte)c.A0);
                                    p.WriteU8(c.A2 + 17, (byte)c.A0);
                                    p.WriteU8(c.A2 + 5, (byte)c.A0);
                                    c.V0 = c.V0 - 6;
                                    // Once the age reaches 17 the record is marked 8 again and
                                    // becomes free for reuse. A sparkle created at colour 128 is
                                    // freed after 17 frames, with its colours at 26.
                                    c.A1 = c.A1 < 17 ? 1u : 0u;
                                    p.WriteU8(c.A2 + 42, (byte)c.V0);
                                    p.WriteU8(c.A2 + 30, (byte)c.V0);
                                    p.WriteU8(c.A2 + 18, (byte)c.V0);
                                    p.WriteU8(c.A2 + 6, (byte)c.V0);
                                    if (c.A1 == 0) {
                                        p.WriteU16(c.A2 + 50, (ushort)c.A3);
                                    }
                                }
                                c.A2 = p.ReadU32(c.A2);
                            } while (c.A2 != 0);
                        }
                        step = RelicOrbStep.Return;
                        continue;
                    }

                    case RelicOrbStep.Return: {
                        // Reloads RA and S0 to S5 from the slots saved at entry and pops the
                        // 80-byte frame.
                        c.RA = p.ReadU32(c.SP + 72);
                        c.S5 = p.ReadU32(c.SP + 68);
                        c.S4 = p.ReadU32(c.SP + 64);
                        c.S3 = p.ReadU32(c.SP + 60);
                        c.S2 = p.ReadU32(c.SP + 56);
                        c.S1 = p.ReadU32(c.SP + 52);
                        c.S0 = p.ReadU32(c.SP + 48);
                        c.SP = c.SP + 80;
                        return;
                    }

                    case RelicOrbStep.MessageInit: {
                        // MessageInit uses the same initializer and argument as Spawn, but every
                        // field below is read from and written to the entity in S0.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1076;
                        c.RA = 2149170796u;
                        RBO1_InitializeEntity(c, m);
                        // Sets bit 0x10000 and toggles bit 0x8000000 in the flags word at 52.
                        c.V1 = 65536;
                        c.V0 = p.ReadU32(c.S0 + 52);
                        c.A0 = p.ReadU16(c.S0 + 48);
                        c.V0 = c.V0 | c.V1;
                        c.V1 = 134217728;
                        c.V0 = c.V0 ^ c.V1;
                        p.WriteU32(c.S0 + 52, c.V0);
                        // A zero frame limit at offset 48 defaults to 96, the limit MessageClose
                        // compares against.
                        if (c.A0 == 0) {
                            c.V0 = 96;
                            p.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                        // Asks the same stored routine as Spawn for a chain, this time with
                        // arguments 4 and 3. A result of -1 resets the step to 0 and ends the
                        // frame.
                        c.A0 = 4;
                        c.V0 = 2147745792u;
                        c.V0 = p.ReadU32(c.V0 - 14408);
                        c.A1 = 3;
                        c.RA = 2149170860u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        if (c.A0 == c.V0) {
                            c.V0 = c.A0 << 1;
                            p.WriteU16(c.S0 + 44, 0);
                            step = RelicOrbStep.MessageReturn;
                            continue;
                        }
                        // The record base is 52 times the returned index. The index is stored at
                        // 100, and bit 0x800000 is set in the flags.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = p.ReadU32(c.S0 + 52);
                        c.V1 = 8388608;
                        p.WriteU32(c.S0 + 100, c.A0);
                        c.V0 = c.V0 | c.V1;
                        p.WriteU32(c.S0 + 52, c.V0);
                        // Marks every record in the chain with 8 at offset 50 before any of them
                        // is set up.
                        if (c.A1 != 0) {
                            c.V0 = 8;
                            do {
                                Interrupts.Poll(c, m);
                                p.WriteU16(c.A1 + 50, (ushort)c.V0);
                                c.A1 = p.ReadU32(c.A1);
                            } while (c.A1 != 0);
                        }
                        // Offset 124 holds a pointer to the message data. Its first byte is stored
                        // at 128 and its second at 130, which later steps use as width and height.
                        // The pointer then moves past both bytes to the text.
                        c.A0 = p.ReadU32(c.S0 + 124);
                        c.V0 = p.ReadU8(c.A0);
                        p.WriteU16(c.S0 + 128, (ushort)c.V0);
                        c.V0 = p.ReadU32(c.S0 + 124);
                        c.V1 = p.ReadU8(c.A0 + 1);
                        c.V0 = c.V0 + 2;
                        p.WriteU32(c.S0 + 124, c.V0);
                        p.WriteU16(c.S0 + 130, (ushort)c.V1);
                        step = RelicOrbStep.MessageReturn;
                        continue;
                    }

                    case RelicOrbStep.MessageClear: {
                        // Clears a black rectangle at x 0, y 384, width 64, whose height is the
                        // message height at offset 130.
                        c.A0 = c.SP + 32;
                        c.A1 = 0;
                        c.A2 = 0;
                        c.V0 = 384;
                        p.WriteU16(c.SP + 34, (ushort)c.V0);
                        c.V0 = 64;
                        p.WriteU16(c.SP + 32, 0);
                        p.WriteU16(c.SP + 36, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 130);
                        c.A3 = 0;
                        p.WriteU16(c.SP + 38, (ushort)c.V0);
                        c.RA = 2149171056u;
                        SoTN_main.ClearImage(c, m);
                        c.V1 = p.ReadU32(c.S0 + 100);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652;
                        c.A1 = c.V0 + c.V1;
                        c.A2 = 0;
                        if (c.A1 != 0) {
                            c.A0 = 128;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = 3;
                                // The head record is centred on the entity. Its corner is at x
                                // minus width/2 and y minus height/2, and the width and height
                                // bytes are stored at 24 and 25.
                                if (c.A2 == 0) {
                                    c.V0 = 6;
                                    p.WriteU8(c.A1 + 7, (byte)c.V0);
                                    c.V0 = 16;
                                    p.WriteU16(c.A1 + 26, (ushort)c.V0);
                                    c.V0 = p.ReadU16(c.S0 + 128);
                                    c.V1 = p.ReadU16(c.S0 + 2);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    p.WriteU16(c.A1 + 8, (ushort)c.V1);
                                    c.V0 = p.ReadU16(c.S0 + 130);
                                    c.V1 = p.ReadU16(c.S0 + 6);
                                    p.WriteU8(c.A1 + 12, 0);
                                    p.WriteU8(c.A1 + 13, (byte)c.A0);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    p.WriteU16(c.A1 + 10, (ushort)c.V1);
                                    c.V0 = p.ReadU8(c.S0 + 128);
                                    p.WriteU8(c.A1 + 24, (byte)c.V0);
                                    c.V1 = p.ReadU8(c.S0 + 130);
                                    c.V0 = 417;
                                    p.WriteU16(c.A1 + 14, (ushort)c.V0);
                                    c.V0 = 509;
                                    p.WriteU16(c.A1 + 38, (ushort)c.V0);
                                    c.V0 = 8;
                                    p.WriteU16(c.A1 + 50, (ushort)c.V0);
                                    p.WriteU8(c.A1 + 25, (byte)c.V1);
                                } else {
                                    p.WriteU8(c.A1 + 7, (byte)c.V0);
                                    c.V1 = p.ReadU16(c.S0 + 128);
                                    c.V0 = p.ReadU16(c.S0 + 2);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 - 4;
                                    p.WriteU16(c.A1 + 32, (ushort)c.V0);
                                    p.WriteU16(c.A1 + 8, (ushort)c.V0);
                                    c.V1 = p.ReadU16(c.S0 + 128);
                                    c.V0 = p.ReadU16(c.S0 + 2);
                                    p.WriteU8(c.A1 + 40, 0);
                                    p.WriteU8(c.A1 + 28, 0);
                                    p.WriteU8(c.A1 + 16, 0);
                                    p.WriteU8(c.A1 + 4, 0);
                                    p.WriteU8(c.A1 + 41, 0);
                                    p.WriteU8(c.A1 + 29, 0);
                                    p.WriteU8(c.A1 + 17, 0);
                                    p.WriteU8(c.A1 + 5, 0);
                                    p.WriteU8(c.A1 + 42, 0);
                                    p.WriteU8(c.A1 + 30, 0);
                                    p.WriteU8(c.A1 + 18, 0);
                                    p.WriteU8(c.A1 + 6, 0);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 4;
                                    p.WriteU16(c.A1 + 44, (ushort)c.V0);
                                    p.WriteU16(c.A1 + 20, (ushort)c.V0);
                                    c.V0 = 1;
                                    // Record 1 gets all its y values at 4 above the panel's top
                                    // edge. Every later record gets them at 4 below the bottom
                                    // edge. Each fills a different colour byte with 128.
                                    if (c.A2 == c.V0) {
                                        c.V1 = p.ReadU16(c.S0 + 130);
                                        c.V0 = p.ReadU16(c.S0 + 6);
                                        p.WriteU8(c.A1 + 42, (byte)c.A0);
                                        p.WriteU8(c.A1 + 30, (byte)c.A0);
                                        p.WriteU8(c.A1 + 18, (byte)c.A0);
                                        p.WriteU8(c.A1 + 6, (byte)c.A0);
                                        c.V1 = c.V1 >> 1;
                                        c.V0 = c.V0 - c.V1;
                                        c.V0 = c.V0 - 4;
                                    } else {
                                        c.V1 = p.ReadU16(c.S0 + 130);
                                        c.V0 = p.ReadU16(c.S0 + 6);
                                        p.WriteU8(c.A1 + 41, (byte)c.A0);
                                        p.WriteU8(c.A1 + 29, (byte)c.A0);
                                        p.WriteU8(c.A1 + 17, (byte)c.A0);
                                        p.WriteU8(c.A1 + 5, (byte)c.A0);
                                        c.V1 = c.V1 >> 1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 + 4;
                                    }
                                    p.WriteU16(c.A1 + 46, (ushort)c.V0);
                                    p.WriteU16(c.A1 + 34, (ushort)c.V0);
                                    p.WriteU16(c.A1 + 22, (ushort)c.V0);
                                    p.WriteU16(c.A1 + 10, (ushort)c.V0);
                                    // These records get 508 at 38 and 17 at 50. The head record
                                    // got 509 and 8.
                                    c.V0 = 508;
                                    p.WriteU16(c.A1 + 38, (ushort)c.V0);
                                    c.V0 = 17;
                                    p.WriteU16(c.A1 + 50, (ushort)c.V0);
                                }
                                c.A1 = p.ReadU32(c.A1);
                                if (c.A1 == 0) {
                                    break;
                                }
                                c.A2 = c.A2 + 1;
                            }
                            c.A2 = c.A2 + 1;
                        }
                        // Advances the step once the panel records are laid out.
                        c.V0 = p.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S0 + 44, (ushort)c.V0);
                        step = RelicOrbStep.MessageReturn;
                        continue;
                    }

                    case RelicOrbStep.MessageDraw: {
                        // The buffer size in bytes is width/2 times height, stored as LO. A width
                        // of 64 and a height of 32, for example, clears 1024 bytes. A zero size
                        // clears nothing.
                        c.V0 = p.ReadU16(c.S0 + 128);
                        c.V1 = p.ReadU16(c.S0 + 130);
                        c.V0 = c.V0 >> 1;
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.S2 = 2148007936u;
                        c.S2 = c.S2 - 4124;
                        c.S1 = c.S2;
                        c.A0 = p.ReadU32(c.S0 + 124);
                        c.A2 = 0;
                        c.V0 = c.LO;
                        p.WriteU16(c.SP + 40, 0);
                        if ((int)c.V0 > 0) {
                            while (true) {
                                Interrupts.Poll(c, m);
                                p.WriteU8(c.S1, 0);
                                c.V0 = p.ReadU16(c.S0 + 128);
                                c.V1 = p.ReadU16(c.S0 + 130);
                                c.V0 = c.V0 >> 1;
                                long rowProduct = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)rowProduct;
                                c.HI = (uint)(rowProduct >> 32);
                                c.A2 = c.A2 + 1;
                                c.V0 = c.LO;
                                c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                                if (c.V0 == 0) {
                                    break;
                                }
                                c.S1 = c.S1 + 1;
                            }
                            c.S1 = c.S1 + 1;
                            c.S1 = c.S2;
                        }
                        // In the text, byte 0 ends it and byte 1 is treated as a line break. Every
                        // other byte goes to RBO1_BlitChar.
                        c.S3 = 1;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU8(c.A0);
                            c.A1 = 0;
                            if (c.V0 == 0) {
                                break;
                            }
                            c.A1 = c.SP + 40;
                            // A line break resets the progress halfword and places writing at the
                            // buffer start plus 8 times the width. That equals 16 rows of width/2
                            // bytes, so a width of 64 starts the line at byte 512.
                            if (c.V0 == c.S3) {
                                c.V0 = p.ReadU16(c.S0 + 128);
                                c.A0 = c.A0 + 1;
                                p.WriteU16(c.SP + 40, 0);
                                c.V0 = c.V0 << 3;
                                c.S1 = c.S2 + c.V0;
                                continue;
                            }
                            // RBO1_BlitChar gets the text pointer, the progress halfword, the
                            // current write position and a stride of width/2. Its return value
                            // becomes the next text pointer.
                            c.A3 = p.ReadU16(c.S0 + 128);
                            c.A2 = c.S1;
                            c.A3 = c.A3 >> 1;
                            c.RA = 2149171644u;
                            RBO1_BlitChar(c, m);
                            c.A0 = c.V0;
                        }
                        // Uploads the buffer with LoadTPage. Zeros are passed in the register
                        // arguments, and 384, the width and the height in the stack slots.
                        c.A0 = c.S2;
                        c.V0 = 384;
                        p.WriteU32(c.SP + 16, c.V0);
                        c.V0 = p.ReadU16(c.S0 + 128);
                        c.A2 = 0;
                        p.WriteU32(c.SP + 20, c.V0);
                        c.V0 = p.ReadU16(c.S0 + 130);
                        c.A3 = 0;
                        p.WriteU32(c.SP + 24, c.V0);
                        c.RA = 2149171692u;
                        SoTN_main.LoadTPage(c, m);
                        step = RelicOrbStep.MessageNext;
                        continue;
                    }

                    case RelicOrbStep.MessageOpen: {
                        // Offset 134 counts the opening frames. It starts at 0 after MessageNext
                        // and runs to 8.
                        c.V0 = p.ReadU16(c.S0 + 134);
                        c.V1 = p.ReadU32(c.S0 + 100);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S0 + 134, (ushort)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 2148007936u;
                        c.At = c.At + c.V0;
                        // Starts from the record after the head, the first of the two edge records
                        // MessageClear placed.
                        c.A1 = p.ReadU32(c.At + 28652);
                        c.A2 = 0;
                        if (c.A1 != 0) {
                            while (true) {
                                Interrupts.Poll(c, m);
                                if (c.A2 == 0) {
                                    c.V0 = p.ReadU16(c.S0 + 130);
                                    c.V1 = p.ReadU16(c.S0 + 134);
                                    c.V0 = c.V0 + 8;
                                    // The sweep distance is (height+8) times the count divided by
                                    // 8, rounded toward zero. With a height of 32, count 1 gives 5
                                    // and count 8 gives 40, which moves one edge from 4 above the
                                    // panel to 4 below it.
                                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)product;
                                    c.HI = (uint)(product >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) {
                                        c.V0 = c.V0 + 7;
                                    }
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    c.V1 = p.ReadU16(c.A1 + 10);
                                    c.A0 = p.ReadU8(c.A1 + 18);
                                    c.V1 = c.V1 + c.V0;
                                    // The edge's coloured bytes drop by 16 per frame, so 128
                                    // reaches 0 after eight frames.
                                    c.A0 = c.A0 - 16;
                                    p.WriteU16(c.A1 + 46, (ushort)c.V1);
                                    p.WriteU16(c.A1 + 34, (ushort)c.V1);
                                    p.WriteU8(c.A1 + 18, (byte)c.A0);
                                    p.WriteU8(c.A1 + 6, (byte)c.A0);
                                } else {
                                    c.V0 = p.ReadU16(c.S0 + 130);
                                    c.V1 = p.ReadU16(c.S0 + 134);
                                    c.V0 = c.V0 + 8;
                                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)product;
                                    c.HI = (uint)(product >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) {
                                        c.V0 = c.V0 + 7;
                                    }
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    c.V1 = p.ReadU16(c.A1 + 34);
                                    c.A0 = p.ReadU8(c.A1 + 41);
                                    c.V1 = c.V1 - c.V0;
                                    c.A0 = c.A0 - 16;
                                    p.WriteU16(c.A1 + 22, (ushort)c.V1);
                                    p.WriteU16(c.A1 + 10, (ushort)c.V1);
                                    p.WriteU8(c.A1 + 41, (byte)c.A0);
                                    p.WriteU8(c.A1 + 29, (byte)c.A0);
                                }
                                c.A1 = p.ReadU32(c.A1);
                                if (c.A1 == 0) {
                                    break;
                                }
                                c.A2 = c.A2 + 1;
                            }
                            c.A2 = c.A2 + 1;
                        }
                        // Only the eighth frame moves the step on, through MessageNext.
                        c.V1 = p.ReadU16(c.S0 + 134);
                        c.V0 = 8;
                        if (c.V1 != c.V0) {
                            step = RelicOrbStep.MessageReturn;
                        } else {
                            step = RelicOrbStep.MessageNext;
                        }
                        continue;
                    }

                    case RelicOrbStep.MessageNext: {
                        // Resets the counter at 134, so MessageClose counts from 0, and advances
                        // the step.
                        c.V0 = p.ReadU16(c.S0 + 44);
                        p.WriteU16(c.S0 + 134, 0);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S0 + 44, (ushort)c.V0);
                        step = RelicOrbStep.MessageReturn;
                        continue;
                    }

                    case RelicOrbStep.MessageClose: {
                        // Clears offset 50 of the head record, at record base plus 50.
                        c.V1 = p.ReadU32(c.S0 + 100);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 2148007936u;
                        c.At = c.At + c.V0;
                        p.WriteU16(c.At + 28702, 0);
                        // Counts frames at 134 and destroys the entity once the count passes the
                        // limit at 48. With the default 96, that happens on the 97th frame.
                        c.V0 = p.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.S0 + 134, (ushort)c.V0);
                        c.V1 = p.ReadU16(c.S0 + 134);
                        c.V0 = p.ReadU16(c.S0 + 48);
                        c.V0 = c.V0 < c.V1 ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.A0 = c.S0;
                            c.RA = 2149172048u;
                            DestroyEntity_rbo1(c, m);
                        }
                        step = RelicOrbStep.MessageReturn;
                        continue;
                    }

                    case RelicOrbStep.MessageReturn: {
                        // Reloads RA and S0 to S3 from the frame slots at offsets 56 to 72 and
                        // pops the 80-byte frame.
                        c.RA = p.ReadU32(c.SP + 72);
                        c.S3 = p.ReadU32(c.SP + 68);
                        c.S2 = p.ReadU32(c.SP + 64);
                        c.S1 = p.ReadU32(c.SP + 60);
                        c.S0 = p.ReadU32(c.SP + 56);
                        c.SP = c.SP + 80;
                        return;
                    }
                }
            }
        }
    }
}
