/*
 * Runs one update of a popup entity whose record address arrives in A0. A state halfword at +44
 * and a step halfword at +46 drive it, and it draws with a chain of linked 52-byte primitives
 * reached through the record. State 0 takes a primitive block through a function pointer, lays out
 * the chain and moves to state 1. State 1 jumps through a step-indexed table of code addresses to
 * blocks that collapse, grow, slide and dim the shapes, and they end by setting state 32 with a
 * 32-count timer; when the timer runs out a global byte is set and state 18 shrinks the shapes
 * until the record is destroyed. The blocks placed after L_return instead work on a record held in
 * S2: they move, animate, attack, spawn children, explosions and fragments, pick their next block
 * through TE2_ParanthropusSetStep, and share a tail that fills fields from tables before restoring
 * a 112-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled {
    public static partial class SoTN_te2 {
        /// <summary>
        /// Keeps the JIT from inlining this large method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityStageNamePopup(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException unless m is a PSMemory, so callers must pass
            // that implementation.
            PSMemory p = (PSMemory)m;
            // Reserves 272 bytes; S1, RA and S0 go to +260, +264 and +256, and L_return reads them
            // back from the same slots before adding 272, so these offsets and the frame size must
            // change together.
            c.SP = c.SP - 0x110;
            p.WriteU32(c.SP + 0x104, c.S1);
            // S1 keeps the record for the whole first part, because A0 is reused as an argument
            // register for the calls below.
            c.S1 = c.A0;
            p.WriteU32(c.SP + 0x108, c.RA);
            p.WriteU32(c.SP + 0x100, c.S0);
            // The state halfword picks the path: 1 skips setup and goes to the step dispatch, 0
            // runs setup and then the dispatch, 18 goes to L_fadeOut, 32 to L_countdown, and any
            // other value returns with the record unchanged.
            c.V1 = p.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                // The state is an unsigned halfword, so a value below 2 that is not 1 can only be
                // 0, which falls through to setup.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_return;
                    }
                } else {
                    // 18 and 32 are the two later states; values 2 to 17, 19 to 31 and above 32
                    // reach L_return without changes.
                    c.V0 = 18;
                    if (c.V1 == c.V0) {
                        c.V0 = 32;
                        goto L_fadeOut;
                    }
                    c.V0 = 32;
                    if (c.V1 != c.V0) {
                        goto L_return;
                    }
                    goto L_countdown;
                }
                // Setup is refused while the global byte at 0x80040000 - 16918 is nonzero.
                // L_countdown sets that byte to 1, so once one popup has reached state 18, a
                // record entering setup while the byte stays set is destroyed at once.
                c.V0 = 0x80040000;
                c.V0 = p.ReadU8(c.V0 - 16918);
                if (c.V0 != 0) {
                    goto L_destroy;
                }
                // The address 0x80180000 + 2308 is handed to TE2_InitializeEntity as A0.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2308;
                c.RA = 0x801cbc2c;
                TE2_InitializeEntity(c, m);
                c.A0 = 4;
                // Clears the byte at +140 after initialisation, so it is zero whatever the
                // initialiser left there.
                p.WriteU8(c.S1 + 140, 0);
                c.V0 = 0x80040000;
                // Calls through the function pointer stored at 0x80040000 - 14668 with A0 = 4 and
                // A1 = 0xb5. The 16-bit result is used as a primitive index, and -1 sends the
                // record to L_destroy.
                c.V0 = p.ReadU32(c.V0 - 14668);
                c.A1 = 0xb5;
                c.RA = 0x801cbc48;
                Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits, so a return of 0xFFFF becomes -1
                // and matches the 0xffffffff test.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffff;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L_destroy;
                }
                // Multiplies the index by 52 with shifts and adds (2i, 3i, 12i, 13i, 52i). Index 3
                // gives 156, which is added to the base 0x80080000 + 27292 to get the first
                // primitive's address.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 27292;
                c.S0 = c.V0 + c.V1;
                c.A2 = 0;
                // Constants shared by both passes: 64 and 192 go to the +8/+32 and +20/+44
                // halfwords, 157 and 196 to +10/+22 and +34/+46, and 128, 39 and 120 to byte
                // fields.
                c.T5 = 64;
                c.T4 = 157;
                c.T3 = 196;
                c.T2 = 128;
                c.T1 = 39;
                c.T0 = 120;
                c.A3 = 192;
                c.V0 = p.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                // Records the index at +100 and the first primitive at +124, and sets bit 0x800000
                // in the word at +52, the same bit the S2 path sets after its own primitive
                // request.
                p.WriteU32(c.S1 + 100, c.A0);
                p.WriteU32(c.S1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                p.WriteU32(c.S1 + 52, c.V0);
                c.V0 = 17;
                // Fills the first two primitives of the chain. Each pass follows the next pointer
                // stored in the primitive's first word.
                do {
                    // Gives pending interrupts a chance to run on each pass; every loop in this
                    // method starts this way.
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 415;
                    // Pass 0 leaves 415 at +14 and pass 1 ends with 413.
                    if (c.A2 == 0) {
                        p.WriteU16(c.S0 + 14, (ushort)c.V0);
                    } else {
                        p.WriteU16(c.S0 + 14, (ushort)c.V0);
                        c.V0 = 413;
                        p.WriteU16(c.S0 + 14, (ushort)c.V0);
                    }
                    c.V0 = 168;
                    p.WriteU16(c.S0 + 8, (ushort)c.T5);
                    p.WriteU16(c.S0 + 32, (ushort)c.T5);
                    p.WriteU16(c.S0 + 10, (ushort)c.T4);
                    p.WriteU16(c.S0 + 22, (ushort)c.T4);
                    p.WriteU16(c.S0 + 20, (ushort)c.A3);
                    p.WriteU16(c.S0 + 44, (ushort)c.A3);
                    p.WriteU16(c.S0 + 34, (ushort)c.T3);
                    p.WriteU16(c.S0 + 46, (ushort)c.T3);
                    p.WriteU8(c.S0 + 12, 0);
                    p.WriteU8(c.S0 + 36, 0);
                    p.WriteU8(c.S0 + 25, 0);
                    p.WriteU8(c.S0 + 13, 0);
                    p.WriteU8(c.S0 + 48, (byte)c.T2);
                    p.WriteU8(c.S0 + 24, (byte)c.T2);
                    p.WriteU8(c.S0 + 49, (byte)c.T1);
                    p.WriteU8(c.S0 + 37, (byte)c.T1);
                    p.WriteU8(c.S0 + 4, (byte)c.T0);
                    p.WriteU8(c.S0 + 5, (byte)c.T0);
                    // Pass 0 stores 120, 120, 168 in bytes +4..+6, and pass 1 ends with all three
                    // zero.
                    if (c.A2 == 0) {
                        p.WriteU8(c.S0 + 6, (byte)c.V0);
                    } else {
                        p.WriteU8(c.S0 + 6, (byte)c.V0);
                        p.WriteU8(c.S0 + 5, 0);
                        p.WriteU8(c.S0 + 6, 0);
                        p.WriteU8(c.S0 + 4, 0);
                    }
                    // Reads +4..+7 back as one word and copies it to +16, +28 and +40, so the four
                    // 12-byte-spaced groups start with the same bytes, including whatever +7
                    // holds.
                    c.V1 = p.ReadU32(c.S0 + 4);
                    c.A0 = p.ReadU32(c.S0 + 4);
                    c.A1 = p.ReadU32(c.S0 + 4);
                    // +38 gets 192 minus the pass number (192, then 191); +50 gets 4, raised to 29
                    // on pass 1.
                    c.V0 = c.A3 - c.A2;
                    p.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 4;
                    p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    p.WriteU32(c.S0 + 16, c.V1);
                    p.WriteU32(c.S0 + 28, c.A0);
                    if (c.A2 == 0) {
                        p.WriteU32(c.S0 + 40, c.A1);
                    } else {
                        p.WriteU32(c.S0 + 40, c.A1);
                        c.V0 = 29;
                        p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    // Moves to the next primitive before the pass test, so after two passes S0
                    // points at the third one in the chain.
                    c.S0 = p.ReadU32(c.S0);
                    c.A2 = c.A2 + 1;
                    c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 17;
                } while (true);
                // The third primitive is stored at +136 and handed to TE2_UnkPolyFunc2 before its
                // own fields are set, so the writes that follow replace anything that call put in
                // the same fields.
                c.V0 = 17;
                c.A0 = c.S0;
                p.WriteU32(c.S1 + 136, c.S0);
                c.RA = 0x801cbd80;
                TE2_UnkPolyFunc2(c, m);
                // Third primitive: +12/+36 get 0, +24/+48 get 16, +13/+25 get 64, +37/+49 get 80,
                // and +14, +26, +38 and +50 get 414, 26, 192 and 8. The bytes are read back so
                // that each pair matches.
                c.A3 = 26;
                p.WriteU8(c.S0 + 12, 0);
                c.V1 = p.ReadU8(c.S0 + 12);
                c.T0 = 16;
                p.WriteU8(c.S0 + 24, (byte)c.T0);
                c.A0 = p.ReadU8(c.S0 + 24);
                c.V0 = 414;
                p.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 80;
                p.WriteU8(c.S0 + 37, (byte)c.V0);
                p.WriteU8(c.S0 + 49, (byte)c.V0);
                // Through the third primitive's next pointer, the fourth primitive gets 14 at +28
                // and +30 and 128 at +42; it is not stored in the record.
                c.V0 = p.ReadU32(c.S0);
                c.A2 = 64;
                p.WriteU16(c.S0 + 26, (ushort)c.A3);
                p.WriteU8(c.S0 + 13, (byte)c.A2);
                p.WriteU8(c.S0 + 25, (byte)c.A2);
                p.WriteU8(c.S0 + 36, (byte)c.V1);
                c.V1 = 14;
                p.WriteU8(c.S0 + 48, (byte)c.A0);
                p.WriteU16(c.V0 + 28, (ushort)c.V1);
                c.V0 = p.ReadU32(c.S0);
                c.A1 = 8;
                p.WriteU16(c.V0 + 30, (ushort)c.V1);
                c.V1 = p.ReadU32(c.S0);
                c.V0 = 128;
                p.WriteU8(c.V1 + 42, (byte)c.V0);
                c.V0 = 192;
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                p.WriteU16(c.S0 + 50, (ushort)c.A1);
                // Two more next hops reach the fifth primitive, stored at +132, so setup needs a
                // chain of at least five linked entries.
                c.S0 = p.ReadU32(c.S0);
                c.S0 = p.ReadU32(c.S0);
                p.WriteU32(c.S1 + 132, c.S0);
                p.WriteU8(c.S0 + 12, 0);
                c.V1 = p.ReadU8(c.S0 + 12);
                p.WriteU8(c.S0 + 24, (byte)c.A2);
                c.A0 = p.ReadU8(c.S0 + 24);
                c.V0 = 3;
                p.WriteU8(c.S0 + 7, (byte)c.V0);
                c.V0 = 351;
                p.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 192;
                p.WriteU16(c.S0 + 26, (ushort)c.A3);
                p.WriteU8(c.S0 + 13, (byte)c.V0);
                p.WriteU8(c.S0 + 36, (byte)c.V1);
                p.WriteU8(c.S0 + 48, (byte)c.A0);
                p.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 255;
                p.WriteU8(c.S0 + 37, (byte)c.V0);
                p.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V0 = 155;
                p.WriteU16(c.S0 + 10, (ushort)c.V0);
                p.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 248;
                p.WriteU16(c.S0 + 20, (ushort)c.V0);
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = 198;
                p.WriteU16(c.S0 + 34, (ushort)c.V0);
                p.WriteU16(c.S0 + 46, (ushort)c.V0);
                c.V0 = 40;
                // The fifth primitive's +4..+6 become 16, 40, 0 and +28..+30 become 8, 0, 56.
                // Those words are copied to +16 and +40, so the four groups form two matching
                // pairs.
                p.WriteU8(c.S0 + 4, (byte)c.T0);
                p.WriteU8(c.S0 + 5, (byte)c.V0);
                p.WriteU8(c.S0 + 6, 0);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.V0 = 8;
                p.WriteU8(c.S0 + 28, (byte)c.V0);
                c.V0 = 56;
                p.WriteU8(c.S0 + 29, 0);
                p.WriteU8(c.S0 + 30, (byte)c.V0);
                c.A0 = p.ReadU32(c.S0 + 28);
                c.V0 = 176;
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 21;
                p.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 1;
                // +8 and +32 take the 8 still in A1, pairing with 248 at +20/+44 and with 155 and
                // 198 in the other halfwords.
                p.WriteU16(c.S0 + 8, (ushort)c.A1);
                p.WriteU16(c.S0 + 32, (ushort)c.A1);
                p.WriteU32(c.S0 + 16, c.V1);
                p.WriteU32(c.S0 + 40, c.A0);
                // Setup ends in state 1 and falls straight into the step dispatch, so one step
                // block also runs in this call.
                p.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            // The step at +46 selects a word from a table of code addresses at 0x801c0000 + 3784;
            // steps of 5 and above (unsigned) return at once.
            c.V1 = p.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_return;
            }
            // Step times 4 gives the byte offset, so step 2 reads the word at 0x801c0000 + 3792.
            c.V0 = c.V1 << 2;
            c.At = 0x801c0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 3784);
            // Listed addresses jump to the matching label in this method; any other address is
            // handed to Dispatcher.Call, after which this method returns directly.
            switch (c.V0) {
                case 0x801cbef0: goto L_801cbef0;
                case 0x801cbfa8: goto L_801cbfa8;
                case 0x801cc058: goto L_801cc058;
                case 0x801cc0f8: goto L_801cc0f8;
                case 0x801cc1b4: goto L_801cc1b4;
                case 0x801cc410: goto L_801cc410;
                case 0x801cc4ac: goto L_801cc4ac;
                case 0x801cc4d8: goto L_801cc4d8;
                case 0x801cc504: goto L_801cc504;
                case 0x801cc720: goto L_801cc720;
                case 0x801cc870: goto L_801cc870;
                case 0x801cc920: goto L_801cc920;
                case 0x801ccb54: goto L_801ccb54;
                case 0x801ccb88: goto L_801ccb88;
                case 0x801ccd88: goto L_801ccd88;
                case 0x801ccf44: goto L_801ccf44;
                case 0x801ccf84: goto L_801ccf84;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
// Collapses the two chained primitives: pass 0 sets all four +8-group halfwords to 192, +10/+22 to
// 177 and +34/+46 to 179, and pass 1 uses 195, 179 and 181. The fifth primitive is then squashed
// to the single point 128/176.
L_801cbef0:
            c.S0 = p.ReadU32(c.S1 + 124);
            c.A2 = 0;
            c.T2 = 128;
            c.T1 = 20;
            c.T0 = 22;
            c.A3 = 177;
            c.A1 = 192;
            // The break follows the pass in which A2 goes from 1 to 2, so the loop makes exactly
            // two passes.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.A3;
                c.A3 = c.A3 + 2;
                c.V0 = c.A1;
                p.WriteU16(c.S0 + 10, (ushort)c.A0);
                c.V1 = p.ReadU16(c.S0 + 10);
                c.A2 = c.A2 + 1;
                p.WriteU16(c.S0 + 20, (ushort)c.V0);
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
                p.WriteU16(c.S0 + 32, (ushort)c.V0);
                p.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
                p.WriteU8(c.S0 + 36, (byte)c.T2);
                p.WriteU8(c.S0 + 12, (byte)c.T2);
                p.WriteU8(c.S0 + 25, (byte)c.T1);
                p.WriteU8(c.S0 + 13, (byte)c.T1);
                p.WriteU8(c.S0 + 49, (byte)c.T0);
                p.WriteU8(c.S0 + 37, (byte)c.T0);
                p.WriteU16(c.S0 + 22, (ushort)c.A0);
                // The second halfword pair is two more than the first, so each collapsed shape
                // spans two units that way.
                c.V1 = c.V1 + 2;
                p.WriteU16(c.S0 + 34, (ushort)c.V1);
                p.WriteU16(c.S0 + 46, (ushort)c.V1);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 3;
            }
            c.A1 = c.A1 + 3;
            c.S0 = p.ReadU32(c.S1 + 132);
            c.V0 = 128;
            p.WriteU16(c.S0 + 32, (ushort)c.V0);
            p.WriteU16(c.S0 + 8, (ushort)c.V0);
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            p.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 176;
            p.WriteU16(c.S0 + 22, (ushort)c.V0);
            p.WriteU16(c.S0 + 10, (ushort)c.V0);
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
            p.WriteU16(c.S0 + 34, (ushort)c.V0);
            // The step advances and control falls into the next label, so that block also runs in
            // this call.
            c.V0 = p.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S1 + 46, (ushort)c.V0);
// Grows the fifth primitive from its point: while +10 is at least 156 it drops by 4 and +34 rises
// by 4, and while +8 is at least 17 it drops by 8 and +20 rises by 8. From 128/176 the first edge
// moves for 6 calls (176 to 152) and the second for 14 (128 to 16 and 240).
L_801cbfa8:
            c.S0 = p.ReadU32(c.S1 + 132);
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 10);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
            if (c.V0 != 0) {
                // A0 records whether either edge moved; only its low byte is tested, and any
                // movement returns early with the step unchanged.
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A0 = 1;
                c.V0 = p.ReadU16(c.S0 + 34);
                c.V1 = c.V1 - 4;
                p.WriteU16(c.S0 + 10, (ushort)c.V1);
                p.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                p.WriteU16(c.S0 + 34, (ushort)c.V0);
                p.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 8);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A0 & 0xff;
            } else {
                c.V0 = c.A0 & 0xff;
                c.A0 = c.A0 | 1;
                c.V0 = p.ReadU16(c.S0 + 20);
                c.V1 = c.V1 - 8;
                p.WriteU16(c.S0 + 8, (ushort)c.V1);
                p.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                p.WriteU16(c.S0 + 20, (ushort)c.V0);
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = c.A0 & 0xff;
            }
            if (c.V0 != 0) {
                goto L_return;
            }
            // With both edges settled the step advances, and +50 becomes 21 in the second
            // primitive and 53 in the third, reached through the stored pointers.
            c.V0 = p.ReadU16(c.S1 + 46);
            c.S0 = p.ReadU32(c.S1 + 124);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S1 + 46, (ushort)c.V0);
            c.S0 = p.ReadU32(c.S0);
            c.V0 = 21;
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = p.ReadU32(c.S1 + 136);
            c.V0 = 53;
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L_return;
// Slides the two chained primitives: each pass lowers byte +12 (copied to +36) by 8 by adding 248
// in a byte, so 128 becomes 120, and lowers +8 (copied to +32) by 8.
L_801cc058:
            c.S0 = p.ReadU32(c.S1 + 124);
            // A2 starts at 1 and is tested before it is incremented, so the loop makes two passes.
            c.A2 = 0;
            c.A2 = c.A2 + 1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.S0 + 12);
                c.V1 = p.ReadU16(c.S0 + 8);
                c.A0 = p.ReadU16(c.S0 + 10);
                c.V0 = c.V0 + 248;
                c.V1 = c.V1 - 8;
                p.WriteU8(c.S0 + 12, (byte)c.V0);
                p.WriteU8(c.S0 + 36, (byte)c.V0);
                c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
                p.WriteU16(c.S0 + 8, (ushort)c.V1);
                p.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V1 = p.ReadU16(c.S0 + 8);
                c.S0 = p.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
            // V1 and A0 still hold the second primitive's updated +8 and its +10. They are written
            // to the fourth primitive's +20 and +10, and its +26 then drops by 128.
            c.S0 = p.ReadU32(c.S1 + 136);
            c.V0 = p.ReadU32(c.S0);
            p.WriteU16(c.V0 + 20, (ushort)c.V1);
            c.V0 = p.ReadU32(c.S0);
            p.WriteU16(c.V0 + 10, (ushort)c.A0);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = p.ReadU16(c.V1 + 26);
            c.A0 = c.S0;
            c.V0 = c.V0 - 128;
            p.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.RA = 0x801cc0d8;
            // TE2_UnkPrimHelper receives the third primitive in A0.
            TE2_UnkPrimHelper(c, m);
            // Sliding ends when the first primitive's +12 byte is exactly zero; from the 128 set
            // by the collapse block that takes 16 calls, and then the step is set to 3.
            c.S0 = p.ReadU32(c.S1 + 124);
            c.V0 = p.ReadU8(c.S0 + 12);
            if (c.V0 != 0) {
                c.V0 = 3;
                goto L_return;
            }
            c.V0 = 3;
            p.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto L_return;
// Dims the third primitive through TE2_PrimDecreaseBrightness with A1 = 4. Unless bit 0 of the
// word at 0x80040000 - 14252 is set, it then eases both chained primitives toward fixed targets.
L_801cc0f8:
            c.A0 = p.ReadU32(c.S1 + 136);
            c.A1 = 4;
            c.RA = 0x801cc104;
            TE2_PrimDecreaseBrightness(c, m);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14252);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.A2 = 4;
                goto L_return;
            }
            c.A2 = 4;
            c.S0 = p.ReadU32(c.S1 + 124);
            // The targets rise by 2 per pass, 157 and 196 for the first primitive and 159 and 198
            // for the second; the loop stops when A0 reaches 161, after two passes.
            c.A1 = 196;
            c.A0 = 157;
            do {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 10);
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                // While +10 is above its target, it and byte +13 (copied to +22 and +25) fall by
                // 1. Once any primitive has reached its target, the step is set to 4, even if the
                // other one is still moving.
                if (c.V0 != 0) {
                    c.V0 = p.ReadU8(c.S0 + 13);
                    c.V1 = p.ReadU16(c.S0 + 10);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 - 1;
                    p.WriteU8(c.S0 + 13, (byte)c.V0);
                    p.WriteU8(c.S0 + 25, (byte)c.V0);
                    p.WriteU16(c.S0 + 10, (ushort)c.V1);
                    p.WriteU16(c.S0 + 22, (ushort)c.V1);
                } else {
                    p.WriteU16(c.S1 + 46, (ushort)c.A2);
                }
                // Likewise, while +34 is below its target, it and byte +37 (copied to +46 and +49)
                // rise by 1; this edge does not affect the step.
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 34);
                c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A1 = c.A1 + 2;
                } else {
                    c.A1 = c.A1 + 2;
                    c.V0 = p.ReadU8(c.S0 + 37);
                    c.V1 = p.ReadU16(c.S0 + 34);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    p.WriteU8(c.S0 + 37, (byte)c.V0);
                    p.WriteU8(c.S0 + 49, (byte)c.V0);
                    p.WriteU16(c.S0 + 34, (ushort)c.V1);
                    p.WriteU16(c.S0 + 46, (ushort)c.V1);
                }
                c.S0 = p.ReadU32(c.S0);
                c.A0 = c.A0 + 2;
                c.V0 = (uint)((int)c.A0 < 161 ? 1 : 0);
            } while (c.V0 != 0);
            goto L_return;
// Ends the step sequence with state 32 and a countdown of 32 in the halfword at +128.
L_801cc1b4:
            c.V0 = 32;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
            p.WriteU16(c.S1 + 128, (ushort)c.V0);
            goto L_return;
// State 18 acts only while +46 is 0; L_countdown clears it when entering this state.
L_fadeOut:
            c.V0 = p.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.A2 = 0;
                goto L_return;
            }
            c.A2 = 0;
            // The fifth primitive's +20/+44 first move in by 4, and the new signed value in A1 is
            // the limit the chained primitives shrink toward.
            c.S0 = p.ReadU32(c.S1 + 132);
            c.V0 = p.ReadU16(c.S0 + 20);
            c.A3 = 8;
            c.V0 = c.V0 - 4;
            c.V1 = c.V0 << 16;
            c.A1 = (uint)((int)c.V1 >> 16);
            p.WriteU16(c.S0 + 20, (ushort)c.V0);
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.S0 = p.ReadU32(c.S1 + 124);
            do {
                Interrupts.Poll(c, m);
                // On each of two passes, a primitive whose +20 is still above A1 loses 4 there and
                // at +44. Its byte +24/+48 falls by 4 by adding 252 in a byte (128 becomes 124),
                // and +50 gets 8 once +20 drops below +8.
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 20);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 - 4;
                } else {
                    c.V0 = c.V1 - 4;
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 20);
                    c.A0 = (uint)(short)p.ReadU16(c.S0 + 8);
                    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    if (c.V1 == 0) {
                        p.WriteU16(c.S0 + 44, (ushort)c.V0);
                    } else {
                        p.WriteU16(c.S0 + 44, (ushort)c.V0);
                        p.WriteU16(c.S0 + 50, (ushort)c.A3);
                    }
                    c.V0 = p.ReadU8(c.S0 + 24);
                    c.V0 = c.V0 + 252;
                    p.WriteU8(c.S0 + 24, (byte)c.V0);
                    p.WriteU8(c.S0 + 48, (byte)c.V0);
                }
                c.S0 = p.ReadU32(c.S0);
                c.A2 = c.A2 + 1;
                c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
            } while (c.V0 != 0);
            // The record is destroyed once the fifth primitive's +20 drops below its +8. If the
            // grow step left 16 and 240, this takes 57 calls, because 240 - 4 × 57 = 12.
            c.S0 = p.ReadU32(c.S1 + 132);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 8);
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 20);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_return;
            }
// Shared exit for refused setup, a failed primitive request and a finished fade; TE2_DestroyEntity
// gets the record in A0, and the normal epilogue follows.
L_destroy:
            c.A0 = c.S1;
            c.RA = 0x801cc288;
            TE2_DestroyEntity(c, m);
            goto L_return;
// Counts the halfword at +128 down once per call, and only its low 16 bits are tested, so the 32
// set by the step block lasts 32 calls. A timer already at 0 wraps to 65535 instead of firing.
L_countdown:
            c.V0 = p.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            p.WriteU16(c.S1 + 128, (ushort)c.V0);
            // At zero the global byte checked by setup is set to 1, the step is cleared and the
            // state moves to 18.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.At = 0x80040000;
                p.WriteU8(c.At - 16918, (byte)c.V0);
                c.V0 = 18;
                p.WriteU16(c.S1 + 46, (ushort)0);
                p.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
// Epilogue for the first part: restores RA, S1 and S0 from the slots written at entry and releases
// the 272-byte frame.
L_return:
            c.RA = p.ReadU32(c.SP + 264);
            c.S1 = p.ReadU32(c.SP + 260);
            c.S0 = p.ReadU32(c.SP + 256);
            c.SP = c.SP + 272;
            return;
// The blocks from here on work on the record at S2 and end in L_setHitbox and
// L_paranthropusReturn. This one initialises the record from 0x80180000 + 2416 and branches on its
// halfword at +48.
L_801cc410:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2416;
            c.RA = 0x801cc420;
            TE2_InitializeEntity(c, m);
            c.V1 = p.ReadU16(c.S2 + 48);
            c.V0 = 11;
            if (c.V1 != c.V0) {
                c.A0 = 23;
            } else {
                // When +48 is 11, +86 becomes 42, byte +25 becomes 4, +44 becomes 11, +36 rises by
                // 1, +60 is cleared and 0xc0202000 is ORed into +52; no children are made.
                c.A0 = 23;
                c.A0 = 0xc0200000;
                c.V0 = 42;
                p.WriteU16(c.S2 + 86, (ushort)c.V0);
                c.V0 = 4;
                p.WriteU8(c.S2 + 25, (byte)c.V0);
                c.V0 = 11;
                p.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S2 + 36);
                c.V1 = p.ReadU32(c.S2 + 52);
                c.A0 = c.A0 | 0x2000;
                p.WriteU16(c.S2 + 60, 0);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | c.A0;
                p.WriteU16(c.S2 + 36, (ushort)c.V0);
                p.WriteU32(c.S2 + 52, c.V1);
                goto L_setHitbox;
            }
            // Otherwise +26 and +28 become 256, the low two bits of byte +25 are set, and two
            // child records are created from this one with first arguments 23 and 24, at S2 + 188
            // and S2 + 376.
            c.A1 = c.S2;
            c.A2 = c.S2 + 188;
            c.V0 = p.ReadU8(c.S2 + 25);
            c.V1 = 256;
            p.WriteU16(c.S2 + 28, (ushort)c.V1);
            p.WriteU16(c.S2 + 26, (ushort)c.V1);
            c.V0 = c.V0 | 3;
            p.WriteU8(c.S2 + 25, (byte)c.V0);
            c.RA = 0x801cc494;
            TE2_CreateEntityFromEntity(c, m);
            c.A0 = 24;
            c.A1 = c.S2;
            c.A2 = c.S2 + 376;
            c.RA = 0x801cc4a4;
            TE2_CreateEntityFromEntity(c, m);
            goto L_setHitbox;
// Calls the code at 0x801c61ac with A0 = 0x80180000 + 6124, then writes 2 to +44 when
// TE2_GetDistanceToPlayerX returns a signed value below 96 (95 qualifies, 96 does not).
L_801cc4ac:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6124;
            c.RA = 0x801cc4bc;
            Dispatcher.Call(c, m, 0x801c61ac);
            c.RA = 0x801cc4c4;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2;
                goto L_setHitbox;
            }
            c.V0 = 2;
            p.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_setHitbox;
// Runs the animation at 0x80180000 + 6268. A nonzero return changes nothing more; a zero return
// clears +46 and byte +133 and selects step 3.
L_801cc4d8:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6268;
            c.A1 = c.S2;
            c.RA = 0x801cc4e8;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 3;
                goto L_setHitbox;
            }
            c.A0 = 3;
            p.WriteU16(c.S2 + 46, (ushort)0);
            p.WriteU8(c.S2 + 133, (byte)0);
            c.RA = 0x801cc4fc;
            TE2_ParanthropusSetStep(c, m);
            goto L_setHitbox;
// On the first call of this step (+46 = 0), +20 is set to bit 0 of TE2_GetSideToPlayer flipped,
// and +46 becomes 1 so this happens once.
L_801cc504:
            c.V0 = p.ReadU16(c.S2 + 46);
            if (c.V0 == 0) {
                c.RA = 0x801cc51c;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = p.ReadU16(c.S2 + 46);
                c.V0 = c.V0 ^ 1;
                p.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                p.WriteU16(c.S2 + 46, (ushort)c.V1);
            }
            // If byte +126 is 0, movement is skipped for this call and +126 becomes 1. After that,
            // movement happens only while the signed halfword at +82 is zero.
            c.V0 = p.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 82);
                if (c.V0 != 0) {
                    goto L_walkAnimate;
                }
                // The distance is a halfword from the table at 0x80180000 + 6424, indexed by
                // signed +86 times 2; it is added to +2 when +20 is nonzero and subtracted
                // otherwise. For +86 = 5 the entry at +6434 is used.
                c.V0 = p.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 86);
                    c.V1 = p.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 6424);
                    c.V1 = c.V1 + c.V0;
                } else {
                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 86);
                    c.V1 = p.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 6424);
                    c.V1 = c.V1 - c.V0;
                }
                p.WriteU16(c.S2 + 2, (ushort)c.V1);
                // When +80 is 3 or 6, sound 1605 plays before the ground check; other values skip
                // it.
                c.V1 = p.ReadU16(c.S2 + 80);
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = 6;
                } else {
                    c.V0 = 6;
                    if (c.V1 != c.V0) {
                        c.A2 = c.SP + 32;
                        goto L_checkGround;
                    }
                    c.A2 = c.SP + 32;
                }
                c.A0 = 1605;
                c.RA = 0x801cc5c8;
                TE2_PlaySfxPositional(c, m);
                c.A2 = c.SP + 32;
// Probe call: A0 is signed +2, A1 is the old +6 plus 31 sign-extended, A2 points to a stack buffer
// at SP+32 and A3 is 0, and +6 is increased by 4 first. For +6 = 100, the probe uses 131 and +6
// becomes 104.
L_checkGround:
                c.A3 = 0;
                c.A1 = p.ReadU16(c.S2 + 6);
                c.A0 = (uint)(short)p.ReadU16(c.S2 + 2);
                c.V0 = c.A1 + 4;
                c.A1 = c.A1 + 31;
                c.A1 = c.A1 << 16;
                p.WriteU16(c.S2 + 6, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 14664);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801cc5fc;
                Dispatcher.Call(c, m, c.V0);
                // If bit 0 of the buffer's first word is set, the halfword at SP+56, 24 bytes into
                // the buffer, is added to +6.
                c.V0 = p.ReadU32(c.SP + 32);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L_walkAnimate;
                }
                c.V0 = p.ReadU16(c.S2 + 6);
                c.V1 = p.ReadU16(c.SP + 56);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S2 + 6, (ushort)c.V0);
                goto L_walkAnimate;
            }
            p.WriteU8(c.S2 + 126, (byte)c.V0);
// Each zero return from the animation at 0x80180000 + 6156 turns the record toward the player
// again and adds one to byte +124.
L_walkAnimate:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6156;
            c.A1 = c.S2;
            c.RA = 0x801cc63c;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 0x801cc64c;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = p.ReadU8(c.S2 + 124);
                c.V0 = c.V0 ^ 1;
                p.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                p.WriteU8(c.S2 + 124, (byte)c.V1);
            }
            // Nothing more happens until +124 reaches 2. After that, a player closer than 96 in X
            // picks the next step from byte +133.
            c.V0 = p.ReadU8(c.S2 + 124);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_setHitbox;
            }
            c.RA = 0x801cc680;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 1;
                goto L_setHitbox;
            }
            // +46 is cleared for every +133 value: 1 selects step 5, 0 selects step 4, 2 goes to
            // L_jump, and any other value only clears +46.
            c.V0 = 1;
            c.V1 = p.ReadU8(c.S2 + 133);
            if (c.V1 == c.V0) {
                p.WriteU16(c.S2 + 46, (ushort)0);
            } else {
                p.WriteU16(c.S2 + 46, (ushort)0);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_setHitbox;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_setHitbox;
                    }
                    goto L_jump;
                }
                c.A0 = 4;
                c.RA = 0x801cc6d4;
                TE2_ParanthropusSetStep(c, m);
                goto L_setHitbox;
            }
            c.A0 = 5;
            c.RA = 0x801cc6e4;
            TE2_ParanthropusSetStep(c, m);
            goto L_setHitbox;
// Sets the word at +8 to 0x20000 when +20 is nonzero and to its negative 0xfffe0000 otherwise,
// sets the word at +12 to 0xfff9c000 (-409600 signed), and selects step 6.
L_jump:
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = 0x20000;
            } else {
                c.V0 = 0x20000;
                c.V0 = 0xfffe0000;
            }
            p.WriteU32(c.S2 + 8, c.V0);
            c.V0 = 0xfff90000;
            c.V0 = c.V0 | 0xc000;
            p.WriteU32(c.S2 + 12, c.V0);
            c.A0 = 6;
            c.RA = 0x801cc718;
            TE2_ParanthropusSetStep(c, m);
            goto L_setHitbox;
// Uses the same one-call delay and table-driven move as the walking block, without sound or
// probing, before the animation at 0x80180000 + 6200.
L_801cc720:
            c.V0 = p.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 82);
                if (c.V0 != 0) {
                    goto L_punchAnimate;
                }
                c.V0 = p.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 86);
                    c.V1 = p.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 6424);
                    c.V1 = c.V1 + c.V0;
                    p.WriteU16(c.S2 + 2, (ushort)c.V1);
                    goto L_punchAnimate;
                }
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 86);
                c.V1 = p.ReadU16(c.S2 + 2);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 6424);
                c.V1 = c.V1 - c.V0;
                p.WriteU16(c.S2 + 2, (ushort)c.V1);
                goto L_punchAnimate;
            }
            p.WriteU8(c.S2 + 126, (byte)c.V0);
L_punchAnimate:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6200;
            c.A1 = c.S2;
            c.RA = 0x801cc7b4;
            TE2_AnimateEntity(c, m);
            // A zero return stores 1 in +133, which the walking block later turns into step 5, and
            // selects step 3.
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                p.WriteU8(c.S2 + 133, (byte)c.V0);
                c.A0 = 3;
                c.RA = 0x801cc7c8;
                TE2_ParanthropusSetStep(c, m);
            }
            // A child is spawned only while +86 is 23, and byte +124 latches so it happens once
            // while that value lasts; any other +86 clears the latch. The latch is set even when
            // TE2_AllocEntity returns 0, so a failed allocation is not retried.
            c.V1 = (uint)(short)p.ReadU16(c.S2 + 86);
            c.V0 = 23;
            if (c.V1 == c.V0) {
                c.V0 = p.ReadU8(c.S2 + 124);
                if (c.V0 != 0) {
                    goto L_setHitbox;
                }
                // TE2_AllocEntity gets a start and an end address 6016 bytes apart, both derived
                // from 0x80080000 - 23544.
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 23544;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801cc7f8;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.A0 = 1642;
                    c.RA = 0x801cc80c;
                    TE2_PlaySfxPositional(c, m);
                    c.A0 = 25;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801cc81c;
                    TE2_CreateEntityFromEntity(c, m);
                    // After sound 1642 and creation with first argument 25, the child copies the
                    // parent's +20, has its +6 lowered by 32, and is moved 24 from its +2 on the
                    // side given by the parent's +20.
                    c.V1 = p.ReadU16(c.S0 + 6);
                    c.V0 = p.ReadU16(c.S2 + 20);
                    c.V1 = c.V1 - 32;
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);
                    p.WriteU16(c.S0 + 6, (ushort)c.V1);
                    c.V0 = p.ReadU16(c.S2 + 20);
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 24;
                    } else {
                        c.V0 = p.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 24;
                    }
                    p.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = 1;
                }
                p.WriteU8(c.S2 + 124, (byte)c.V0);
                goto L_setHitbox;
            }
            p.WriteU8(c.S2 + 124, (byte)0);
            goto L_setHitbox;
// Uses the same movement with the animation at 0x80180000 + 6172. On completion +133 becomes 2,
// which later leads the walking block to L_jump, and step 3 is selected.
L_801cc870:
            c.V0 = p.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 82);
                if (c.V0 != 0) {
                    goto L_kickAnimate;
                }
                c.V0 = p.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 86);
                    c.V1 = p.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 6424);
                    c.V1 = c.V1 + c.V0;
                    p.WriteU16(c.S2 + 2, (ushort)c.V1);
                    goto L_kickAnimate;
                }
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 86);
                c.V1 = p.ReadU16(c.S2 + 2);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 6424);
                c.V1 = c.V1 - c.V0;
                p.WriteU16(c.S2 + 2, (ushort)c.V1);
                goto L_kickAnimate;
            }
            p.WriteU8(c.S2 + 126, (byte)c.V0);
L_kickAnimate:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6172;
            c.A1 = c.S2;
            c.RA = 0x801cc904;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.V0 = 2;
                goto L_setHitbox;
            }
            c.V0 = 2;
            p.WriteU8(c.S2 + 133, (byte)c.V0);
            c.A0 = 3;
            c.RA = 0x801cc918;
            TE2_ParanthropusSetStep(c, m);
            goto L_setHitbox;
// When bit 0 of the result from the code at 0x801c61ac is set, seven explosions are spawned,
// mirrored by +20. Then come a call through the pointer at 0x80040000 - 14660 with A0 = 1, sound
// 1619 and step 2; otherwise the animation at 0x80180000 + 6220 advances.
L_801cc920:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6124;
            c.RA = 0x801cc930;
            Dispatcher.Call(c, m, 0x801c61ac);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S2 + 20);
                if (c.V0 == 0) {
                    c.A0 = c.S2;
                } else {
                    // With +20 nonzero, A3 runs 32, 24, 16, 8, 0, 0, -8 and A1 runs 5, 4, 3, 2, 2,
                    // 2, 5, while A2 stays 3.
                    c.A0 = c.S2;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 32;
                    // Each spawner call takes three more arguments at SP+16, SP+20 and SP+24: 27
                    // from S0, 0, and 4 from S1, which becomes -4 for the last two calls on this
                    // side.
                    c.S0 = 27;
                    c.S1 = 4;
                    p.WriteU32(c.SP + 16, c.S0);
                    p.WriteU32(c.SP + 20, 0);
                    p.WriteU32(c.SP + 24, c.S1);
                    c.RA = 0x801cc970;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 4;
                    c.A2 = 3;
                    c.A3 = 24;
                    p.WriteU32(c.SP + 16, c.S0);
                    p.WriteU32(c.SP + 20, 0);
                    p.WriteU32(c.SP + 24, c.S1);
                    c.RA = 0x801cc990;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 3;
                    c.A2 = 3;
                    c.A3 = 16;
                    p.WriteU32(c.SP + 16, c.S0);
                    p.WriteU32(c.SP + 20, 0);
                    p.WriteU32(c.SP + 24, c.S1);
                    c.RA = 0x801cc9b0;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 2;
                    c.A2 = 3;
                    c.A3 = 8;
                    p.WriteU32(c.SP + 16, c.S0);
                    p.WriteU32(c.SP + 20, 0);
                    p.WriteU32(c.SP + 24, c.S1);
                    c.RA = 0x801cc9d0;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 2;
                    c.A2 = 3;
                    c.A3 = 0;
                    p.WriteU32(c.SP + 16, c.S0);
                    p.WriteU32(c.SP + 20, 0);
                    p.WriteU32(c.SP + 24, c.S1);
                    c.RA = 0x801cc9f0;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 2;
                    c.A2 = 3;
                    c.A3 = 0;
                    c.S1 = 0xfffffffc;
                    p.WriteU32(c.SP + 16, c.S0);
                    p.WriteU32(c.SP + 20, 0);
                    p.WriteU32(c.SP + 24, c.S1);
                    c.RA = 0x801cca14;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 0xfffffff8;
                    goto L_lastExplosion;
                }
                // With +20 zero the pattern is mirrored: A3 runs 8, 0, 0, -8, -16, -24, -32, A1
                // runs 5, 2, 2, 2, 3, 4, 5, and -4 is stacked from the third call on.
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 8;
                c.S0 = 27;
                c.S1 = 4;
                p.WriteU32(c.SP + 16, c.S0);
                p.WriteU32(c.SP + 20, 0);
                p.WriteU32(c.SP + 24, c.S1);
                c.RA = 0x801cca4c;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 2;
                c.A2 = 3;
                c.A3 = 0;
                p.WriteU32(c.SP + 16, c.S0);
                p.WriteU32(c.SP + 20, 0);
                p.WriteU32(c.SP + 24, c.S1);
                c.RA = 0x801cca6c;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 2;
                c.A2 = 3;
                c.A3 = 0;
                c.S1 = 0xfffffffc;
                p.WriteU32(c.SP + 16, c.S0);
                p.WriteU32(c.SP + 20, 0);
                p.WriteU32(c.SP + 24, c.S1);
                c.RA = 0x801cca90;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 2;
                c.A2 = 3;
                c.A3 = 0xfffffff8;
                p.WriteU32(c.SP + 16, c.S0);
                p.WriteU32(c.SP + 20, 0);
                p.WriteU32(c.SP + 24, c.S1);
                c.RA = 0x801ccab0;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 3;
                c.A2 = 3;
                c.A3 = 0xfffffff0;
                p.WriteU32(c.SP + 16, c.S0);
                p.WriteU32(c.SP + 20, 0);
                p.WriteU32(c.SP + 24, c.S1);
                c.RA = 0x801ccad0;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 4;
                c.A2 = 3;
                c.A3 = 0xffffffe8;
                p.WriteU32(c.SP + 16, c.S0);
                p.WriteU32(c.SP + 20, 0);
                p.WriteU32(c.SP + 24, c.S1);
                c.RA = 0x801ccaf0;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 0xffffffe0;
// Seventh spawn shared by both sides, using the A1 and A3 each branch left.
L_lastExplosion:
                p.WriteU32(c.SP + 16, c.S0);
                p.WriteU32(c.SP + 20, 0);
                p.WriteU32(c.SP + 24, c.S1);
                c.RA = 0x801ccb10;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 14660);
                c.A0 = 1;
                c.RA = 0x801ccb24;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1619;
                c.RA = 0x801ccb2c;
                TE2_PlaySfxPositional(c, m);
                c.A0 = 2;
                c.RA = 0x801ccb34;
                TE2_ParanthropusSetStep(c, m);
                goto L_setHitbox;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6220;
            c.A1 = c.S2;
            c.RA = 0x801ccb4c;
            TE2_AnimateEntity(c, m);
            goto L_setHitbox;
// Waits for bit 0 of the 0x801c61ac result; when it is set, plays sound 1579 and selects step 8.
L_801ccb54:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6124;
            c.RA = 0x801ccb64;
            Dispatcher.Call(c, m, 0x801c61ac);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto L_setHitbox;
            }
            c.A0 = 1579;
            c.RA = 0x801ccb78;
            TE2_PlaySfxPositional(c, m);
            c.A0 = 8;
            c.RA = 0x801ccb80;
            TE2_ParanthropusSetStep(c, m);
            goto L_setHitbox;
// S5 is the horizontal offset for a new primitive, 27 when +20 is nonzero and -27 otherwise, set
// before the animation at 0x80180000 + 6300 runs.
L_801ccb88:
            c.V0 = p.ReadU16(c.S2 + 20);
            if (c.V0 == 0) {
                c.S5 = 0xffffffe5;
            } else {
                c.S5 = 0xffffffe5;
                c.S5 = 27;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6300;
            c.A1 = c.S2;
            c.RA = 0x801ccbac;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 4;
                goto L_setHitbox;
            }
            c.A0 = 4;
            // On completion a primitive is requested as in setup (pointer at 0x80040000 - 14668,
            // A0 = 4) but with A1 = 1; a 16-bit -1 skips to the fragment burst below.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 14668);
            c.A1 = 1;
            c.RA = 0x801ccbc8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                // The 52-byte stride from setup gives the address; the index and address go to
                // +100 and +128, and bit 0x800000 is set in +52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 27292;
                c.A2 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S2 + 52);
                c.V1 = 0x800000;
                p.WriteU32(c.S2 + 100, c.A0);
                p.WriteU32(c.S2 + 128, c.A2);
                c.V0 = c.V0 | c.V1;
                p.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 26;
                p.WriteU16(c.A2 + 26, (ushort)c.V0);
                c.V0 = 368;
                p.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 31;
                p.WriteU8(c.A2 + 12, 0);
                p.WriteU8(c.A2 + 24, (byte)c.V0);
                p.WriteU8(c.A2 + 36, 0);
                p.WriteU8(c.A2 + 48, (byte)c.V0);
                p.WriteU8(c.A2 + 13, 0);
                p.WriteU8(c.A2 + 25, 0);
                p.WriteU8(c.A2 + 37, (byte)c.V0);
                p.WriteU8(c.A2 + 49, (byte)c.V0);
                // All four corners collapse onto one point, +2 + S5 and +6 + 24. The word at +8 is
                // copied to +20, +32 and +44, and the twelve bytes at +4..+6, +16..+18, +28..+30
                // and +40..+42 are zeroed.
                c.V0 = p.ReadU16(c.S2 + 2);
                c.V0 = c.S5 + c.V0;
                p.WriteU16(c.A2 + 8, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S2 + 6);
                c.V0 = c.V0 + 24;
                p.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = p.ReadU32(c.A2 + 8);
                c.V1 = p.ReadU32(c.A2 + 8);
                c.A1 = p.ReadU32(c.A2 + 8);
                c.A0 = 9;
                p.WriteU8(c.A2 + 40, 0);
                p.WriteU8(c.A2 + 28, 0);
                p.WriteU8(c.A2 + 16, 0);
                p.WriteU8(c.A2 + 4, 0);
                p.WriteU8(c.A2 + 41, 0);
                p.WriteU8(c.A2 + 29, 0);
                p.WriteU8(c.A2 + 17, 0);
                p.WriteU8(c.A2 + 5, 0);
                p.WriteU8(c.A2 + 42, 0);
                p.WriteU32(c.A2 + 20, c.V0);
                p.WriteU32(c.A2 + 32, c.V1);
                p.WriteU32(c.A2 + 44, c.A1);
                p.WriteU8(c.A2 + 30, 0);
                p.WriteU8(c.A2 + 18, 0);
                p.WriteU8(c.A2 + 6, 0);
                // +38 gets the record's +36 plus 2 and 87 is ORed into +50. Step 9 then starts
                // with +124 = 0, +127 = 1 and +132 = 0, the values the shaking block counts from.
                c.V0 = p.ReadU16(c.S2 + 36);
                c.V1 = p.ReadU16(c.A2 + 50);
                c.V0 = c.V0 + 2;
                c.V1 = c.V1 | 87;
                p.WriteU16(c.A2 + 38, (ushort)c.V0);
                p.WriteU16(c.A2 + 50, (ushort)c.V1);
                c.RA = 0x801ccccc;
                TE2_ParanthropusSetStep(c, m);
                c.V0 = 1;
                p.WriteU8(c.S2 + 124, 0);
                p.WriteU8(c.S2 + 127, (byte)c.V0);
                p.WriteU8(c.S2 + 132, 0);
                goto L_setHitbox;
            }
            // Fragment path, also reached when no primitive was available: +36 drops by 2, and S5
            // becomes 16 or -16 depending on +20.
            c.S5 = 0xfffffff0;
            c.V0 = p.ReadU16(c.S2 + 36);
            c.V1 = p.ReadU16(c.S2 + 20);
            c.V0 = c.V0 - 2;
            if (c.V1 == 0) {
                p.WriteU16(c.S2 + 36, (ushort)c.V0);
            } else {
                p.WriteU16(c.S2 + 36, (ushort)c.V0);
                c.S5 = 16;
            }
            // Makes six allocation attempts, with S3 counting them whether or not they succeed. S1
            // steps by 4 through halfword pairs at 0x80180000 + 6360; the first of each pair plus
            // S5 is added to +2, and the second is added to +6.
            c.S3 = 0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 23544;
            c.S1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 0x801ccd18;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S3 = c.S3 + 1;
                } else {
                    c.S3 = c.S3 + 1;
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801ccd34;
                    TE2_CreateEntityFromEntity(c, m);
                    // Each child is created from this record with first argument 2 and gets 2 at
                    // +48.
                    c.V0 = 2;
                    p.WriteU16(c.S0 + 48, (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.S1;
                    c.V0 = p.ReadU16(c.At + 6360);
                    c.V1 = p.ReadU16(c.S0 + 2);
                    c.V0 = c.S5 + c.V0;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = p.ReadU16(c.S0 + 6);
                    p.WriteU16(c.S0 + 2, (ushort)c.V1);
                    c.At = 0x80180000;
                    c.At = c.At + c.S1;
                    c.V1 = p.ReadU16(c.At + 6362);
                    c.V0 = c.V0 + c.V1;
                    p.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
                c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 4;
            }
            // The record is destroyed after the burst, whether or not any child was made.
            c.S1 = c.S1 + 4;
            goto L_destroyParanthropus;
// Byte +124 toggles on each call and the body runs only when it flips back to 0, so this block
// advances on every second call.
L_801ccd88:
            c.V0 = p.ReadU8(c.S2 + 124);
            c.V0 = c.V0 ^ 1;
            p.WriteU8(c.S2 + 124, (byte)c.V0);
            c.V0 = p.ReadU8(c.S2 + 124);
            if (c.V0 != 0) {
                goto L_setHitbox;
            }
            // With +126 set, +127 falls by 1 per run. While signed +26 is at least 9, +26 drops by
            // 8 and the 32-bit words at +4 and +0 move by 0xd000, +0 in the direction given by
            // +20; +28 then takes +26.
            c.V0 = p.ReadU8(c.S2 + 126);
            if (c.V0 != 0) {
                c.V0 = p.ReadU8(c.S2 + 127);
                c.V1 = (uint)(short)p.ReadU16(c.S2 + 26);
                c.V0 = c.V0 - 1;
                p.WriteU8(c.S2 + 127, (byte)c.V0);
                c.V0 = c.V1;
                c.V1 = (uint)((int)c.V1 < 9 ? 1 : 0);
                if (c.V1 != 0) {
                    c.V0 = c.V0 - 8;
                } else {
                    c.V0 = c.V0 - 8;
                    c.A0 = 0xd000;
                    p.WriteU16(c.S2 + 26, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S2 + 4);
                    c.V1 = p.ReadU16(c.S2 + 20);
                    c.V0 = c.V0 + c.A0;
                    if (c.V1 == 0) {
                        p.WriteU32(c.S2 + 4, c.V0);
                    } else {
                        p.WriteU32(c.S2 + 4, c.V0);
                        c.V0 = p.ReadU32(c.S2);
                        c.V0 = c.V0 + c.A0;
                        goto L_storeX;
                    }
                    c.V0 = p.ReadU32(c.S2);
                    c.V0 = c.V0 - c.A0;
L_storeX:
                    p.WriteU32(c.S2, c.V0);
                }
                c.V0 = p.ReadU16(c.S2 + 26);
                p.WriteU16(c.S2 + 28, (ushort)c.V0);
            } else {
                // Without +126 the count rises: from 1 it reaches 58 on the run that sees 57,
                // which also plays sound 1646 and sets +126, so the count then falls from 58.
                c.V0 = p.ReadU8(c.S2 + 127);
                c.V1 = c.V0 + 1;
                c.V0 = (uint)(c.V0 < 57 ? 1 : 0);
                if (c.V0 != 0) {
                    p.WriteU8(c.S2 + 127, (byte)c.V1);
                } else {
                    p.WriteU8(c.S2 + 127, (byte)c.V1);
                    c.A0 = 1646;
                    c.RA = 0x801cce3c;
                    TE2_PlaySfxPositional(c, m);
                    c.V0 = 1;
                    p.WriteU8(c.S2 + 126, (byte)c.V0);
                }
            }
            // A0 and A1 are the edge moves for this run: rising gives A0 = 1 and A1 = count & 1,
            // falling gives A0 = -1 and A1 = -(count & 1). The shape widens by 2 per run and grows
            // the other way by 2 on odd counts, then shrinks the same way.
            c.V0 = p.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.A0 = 0xffffffff;
            } else {
                c.A0 = 0xffffffff;
                c.V0 = p.ReadU8(c.S2 + 127);
                c.V0 = c.V0 & 1;
                c.A1 = 0 - c.V0;
                goto L_applyShake;
            }
            c.V0 = p.ReadU8(c.S2 + 127);
            c.A0 = 1;
            c.A1 = c.V0 & 1;
L_applyShake:
            c.A2 = p.ReadU32(c.S2 + 128);
            c.V0 = p.ReadU16(c.A2 + 8);
            c.V1 = p.ReadU16(c.A2 + 20);
            c.V0 = c.V0 - c.A0;
            p.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = p.ReadU16(c.A2 + 32);
            c.V1 = c.A0 + c.V1;
            p.WriteU16(c.A2 + 20, (ushort)c.V1);
            c.V1 = p.ReadU16(c.A2 + 44);
            c.V0 = c.V0 - c.A0;
            p.WriteU16(c.A2 + 32, (ushort)c.V0);
            c.V0 = p.ReadU16(c.A2 + 10);
            c.V1 = c.A0 + c.V1;
            p.WriteU16(c.A2 + 44, (ushort)c.V1);
            c.V1 = p.ReadU16(c.A2 + 22);
            c.V0 = c.V0 - c.A1;
            p.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = p.ReadU16(c.A2 + 34);
            c.V1 = c.V1 - c.A1;
            p.WriteU16(c.A2 + 22, (ushort)c.V1);
            c.V1 = p.ReadU16(c.A2 + 46);
            c.V0 = c.A1 + c.V0;
            c.V1 = c.A1 + c.V1;
            p.WriteU16(c.A2 + 34, (ushort)c.V0);
            p.WriteU16(c.A2 + 46, (ushort)c.V1);
            c.V0 = p.ReadU8(c.S2 + 127);
            p.WriteU8(c.A2 + 40, (byte)c.V0);
            p.WriteU8(c.A2 + 28, (byte)c.V0);
            p.WriteU8(c.A2 + 16, (byte)c.V0);
            p.WriteU8(c.A2 + 4, (byte)c.V0);
            c.V0 = p.ReadU8(c.S2 + 127);
            p.WriteU8(c.A2 + 41, (byte)c.V0);
            p.WriteU8(c.A2 + 29, (byte)c.V0);
            p.WriteU8(c.A2 + 17, (byte)c.V0);
            p.WriteU8(c.A2 + 5, (byte)c.V0);
            c.V0 = p.ReadU8(c.S2 + 127);
            p.WriteU8(c.A2 + 42, (byte)c.V0);
            p.WriteU8(c.A2 + 30, (byte)c.V0);
            p.WriteU8(c.A2 + 18, (byte)c.V0);
            p.WriteU8(c.A2 + 6, (byte)c.V0);
            // The record is destroyed when the falling count reaches zero.
            c.V0 = p.ReadU8(c.S2 + 127);
            if (c.V0 != 0) {
                goto L_setHitbox;
            }
L_destroyParanthropus:
            c.A0 = c.S2;
            c.RA = 0x801ccf3c;
            TE2_DestroyEntity(c, m);
            goto L_setHitbox;
// Copies byte +127 into the same twelve bytes of the primitive at +128 without changing its shape.
L_801ccf44:
            c.A2 = p.ReadU32(c.S2 + 128);
            c.V0 = p.ReadU8(c.S2 + 127);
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
            p.WriteU8(c.A2 + 18, (byte)c.V0);
            p.WriteU8(c.A2 + 6, (byte)c.V0);
            goto L_setHitbox;
// A zero result from the code at 0x801c61ac, called with 0x80180000 + 6140, adds 16 to the
// halfword at +30.
L_801ccf84:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6140;
            c.RA = 0x801ccf94;
            Dispatcher.Call(c, m, 0x801c61ac);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S2 + 30);
                c.V0 = c.V0 + 16;
                p.WriteU16(c.S2 + 30, (ushort)c.V0);
            }
// Shared tail for every S2 block: when +20 differs from byte +125, +2 drops by 16 if +20 is
// nonzero and rises by 16 if it is zero. +125 is not written here.
L_setHitbox:
            c.V1 = p.ReadU16(c.S2 + 20);
            c.V0 = p.ReadU8(c.S2 + 125);
            if (c.V1 != c.V0) {
                if (c.V1 != 0) {
                    c.V0 = p.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 - 16;
                } else {
                    c.V0 = p.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 + 16;
                }
                p.WriteU16(c.S2 + 2, (ushort)c.V0);
            }
            // The unsigned subtract-and-compare accepts +86 values 29 to 33. For example, 31 gives
            // index 2 and table offset 8, while 10 wraps to 0xffffffed and fails.
            c.V0 = p.ReadU16(c.S2 + 86);
            c.V0 = c.V0 - 29;
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 18;
            } else {
                c.V0 = 18;
                // In range, bytes +70 and +71 come from 0x80180000 + 6404 and + 6406, and
                // halfwords +16 and +18 from + 6384 and + 6386, each offset by 4 × (+86 - 29).
                c.V0 = p.ReadU8(c.S2 + 86);
                c.V0 = c.V0 - 29;
                c.V1 = c.V0 & 0xff;
                c.V1 = c.V1 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8(c.At + 6404);
                p.WriteU8(c.S2 + 70, (byte)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8(c.At + 6406);
                p.WriteU8(c.S2 + 71, (byte)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU16(c.At + 6384);
                p.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU16(c.At + 6386);
                p.WriteU16(c.S2 + 18, (ushort)c.V0);
                goto L_paranthropusReturn;
            }
            // Out of range, +70 and +71 take 18 and 24 and +16 and +18 are cleared.
            p.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 24;
            p.WriteU8(c.S2 + 71, (byte)c.V0);
            p.WriteU16(c.S2 + 16, (ushort)0);
            p.WriteU16(c.S2 + 18, (ushort)0);
// Restores RA and S0 through S5 from SP+80 to SP+104 and adds 112 to SP.
L_paranthropusReturn:
            c.RA = p.ReadU32(c.SP + 104);
            c.S5 = p.ReadU32(c.SP + 100);
            c.S4 = p.ReadU32(c.SP + 96);
            c.S3 = p.ReadU32(c.SP + 92);
            c.S2 = p.ReadU32(c.SP + 88);
            c.S1 = p.ReadU32(c.SP + 84);
            c.S0 = p.ReadU32(c.SP + 80);
            c.SP = c.SP + 112;
            return;
        }
    }
}
