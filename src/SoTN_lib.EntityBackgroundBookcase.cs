/*
 * Three entity handlers share one shape, driven by a step halfword at entity offset 44: 0 runs
 * setup and then falls straight into the per-frame work, 1 runs only the per-frame work, and any
 * other value returns at once. Setup calls InitializeEntity_lib and obtains an index through an
 * indirect call. On -1 it destroys the entity; otherwise it stores a linked node list at entity
 * offset 124 and writes constants into every node. Per-frame work loads geometry state through the
 * SoTN_main calls, projects a fixed point with RotTransPers, and turns the projected X into
 * horizontal spans written across the node list.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_lib {
        /// <summary>
        /// Bookcase handler. The entity pointer arrives in A0 and stays in S1 for the whole call.
        /// S0, S1 and RA are spilled into a 112-byte frame and restored at L7, which every exit
        /// passes through. Stack locals are the translation vector at SP+24, the matrix at SP+40
        /// and the RotTransPers outputs at SP+72, SP+76 and SP+80.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBackgroundBookcase(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 112;
            memory.WriteU32(c.SP + 100, (uint)c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 104, (uint)c.RA);
            memory.WriteU32(c.SP + 96, (uint)c.S0);
            // Step 0 falls into setup below, step 1 jumps to the per-frame code at L2, and
            // anything else goes straight to the epilogue.
            c.V1 = memory.ReadU16(c.S1 + 44);
            if (c.V1 == U16(0) ) {
                c.V0 = U32(1);
            } else {
                c.V0 = U32(1);
                if (c.V1 != c.V0) {
                    goto L7;
                }
                goto L2;
            }
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0x830);
            c.RA = U32(0x801AF2C4);
            InitializeEntity_lib(c, m);
            c.A0 = U32(0x4);
            c.V0 = U32(0x80040000);
            // Calls through a function pointer read from a fixed address, with A0 = 4 and A1 = 4.
            // Only the low 16 bits of the result are used, sign-extended by the shift pair below,
            // so 0xFFFF counts as -1 and sends the entity to DestroyEntity_lib.
            c.V0 = (uint)memory.ReadU32(c.V0 - 0x3848);
            c.A1 = U32(0x4);
            c.RA = U32(0x801AF2DC);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = U32(0xFFFFFFFF);
            if (c.A1 == c.V0) {
                c.V0 = (uint)c.A1 << 1;
            } else {
                // The shifts and adds compute index * 52 without a multiply: 2a, 3a, 12a, 13a,
                // then 52a. The node address is 0x80086FEC + 52 * index, so index 3 gives
                // 0x80086FEC + 156 = 0x80087088.
                c.V0 = (uint)c.A1 << 1;
                c.V0 = U32(c.V0 + c.A1);
                c.V0 = (uint)c.V0 << 2;
                c.V0 = U32(c.V0 + c.A1);
                c.V0 = (uint)c.V0 << 2;
                c.V1 = U32(0x80080000);
                c.V1 = U32(c.V1 + 0x6FEC);
                c.A0 = U32(c.V0 + c.V1);
                c.V0 = (uint)memory.ReadU32(c.S1 + 52);
                c.V1 = U32(0x800000);
                // The index goes to offset 100 and the node address to offset 124, where the
                // per-frame code reads the list head. Bit 23 (0x800000) is ORed into the flags
                // word at offset 52 on both the zero and non-zero address paths.
                memory.WriteU32(c.S1 + 100, (uint)c.A1);
                memory.WriteU32(c.S1 + 124, (uint)c.A0);
                c.V0 = (uint)((uint)c.V0 | (uint)c.V1);
                // With a zero address the constant loop is skipped and control goes to L0.
                if (c.A0 == U32(0) ) {
                    memory.WriteU32(c.S1 + 52, (uint)c.V0);
                    goto L0;
                }
                memory.WriteU32(c.S1 + 52, (uint)c.V0);
                // Constants are loaded into registers once and written unchanged into every node.
                // A node's first word is the pointer to the next node, and the walk ends at a zero
                // pointer, so a list of n nodes takes n iterations.
                c.T2 = U32(0xF);
                c.T1 = U32(0x35);
                c.A2 = U32(0x82);
                c.A1 = U32(0xFD);
                c.V1 = U32(0x32);
                c.V0 = U32(0x7D);
                c.T0 = U32(0x40);
                c.A3 = U32(0x2);
                do {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A0 + 26, (ushort)c.T2);
                    memory.WriteU16(c.A0 + 14, (ushort)c.T1);
                    memory.WriteU8(c.A0 + 36, (byte)c.A2);
                    memory.WriteU8(c.A0 + 12, (byte)c.A2);
                    memory.WriteU8(c.A0 + 48, (byte)c.A1);
                    memory.WriteU8(c.A0 + 24, (byte)c.A1);
                    memory.WriteU8(c.A0 + 25, (byte)c.V1);
                    memory.WriteU8(c.A0 + 13, (byte)c.V1);
                    memory.WriteU8(c.A0 + 49, (byte)c.V0);
                    memory.WriteU8(c.A0 + 37, (byte)c.V0);
                    memory.WriteU16(c.A0 + 38, (ushort)c.T0);
                    memory.WriteU16(c.A0 + 50, (ushort)c.A3);
                    c.A0 = (uint)memory.ReadU32(c.A0);
                } while (c.A0 != U32(0) );
                c.V0 = U32(0x10);
                goto L1;
            }
            // Reached only when the index was -1: the entity itself is passed to DestroyEntity_lib
            // and the call returns without per-frame work.
            c.A0 = c.S1;
            c.RA = U32(0x801AF398);
            DestroyEntity_lib(c, m);
            goto L7;
        // Both setup exits that keep the entity land here. They store 0x10 into two runs of three
        // consecutive bytes at fixed addresses before the per-frame code. The step-1 path jumps
        // past these writes to L2.
        L0:
            c.V0 = U32(0x10);
        L1:
            c.At = U32(0x80040000);
            memory.WriteU8(c.At - 0x34DB, (byte)c.V0);
            c.At = U32(0x80040000);
            memory.WriteU8(c.At - 0x34DA, (byte)c.V0);
            c.At = U32(0x80040000);
            memory.WriteU8(c.At - 0x34D9, (byte)c.V0);
            c.At = U32(0x80050000);
            memory.WriteU8(c.At + 0x4319, (byte)c.V0);
            c.At = U32(0x80050000);
            memory.WriteU8(c.At + 0x431A, (byte)c.V0);
            c.At = U32(0x80050000);
            memory.WriteU8(c.At + 0x431B, (byte)c.V0);
        // Per-frame work starts here. SetGeomScreen gets 0x400, and SetGeomOffset gets 0x80 plus
        // the entity's signed halfword at offset 6, so the screen offset's second coordinate
        // follows that entity field.
        L2:
            c.A0 = U32(0x400);
            c.RA = U32(0x801AF3DC);
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = U32((int)(short)memory.ReadU16(c.S1 + 6));
            c.A0 = U32(0x80);
            c.RA = U32(0x801AF3E8);
            SoTN_main.SetGeomOffset(c, m);
            // RotMatrix fills the matrix at SP+40 from the angle data at a fixed address. S0 keeps
            // the matrix pointer for the next three calls.
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0xDC8);
            c.S0 = U32(c.SP + 40);
            c.A1 = c.S0;
            c.RA = U32(0x801AF3FC);
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = U32(c.SP + 24);
            // The translation vector at SP+24 is (offset-2 halfword - 0x80, 0, 0x400); with the
            // field at 256 the X becomes 128. TransMatrix must run after RotMatrix and before
            // SetRotMatrix and SetTransMatrix, since those load the finished matrix that
            // RotTransPers then uses.
            c.V1 = U32((int)(short)memory.ReadU16(c.S1 + 2));
            c.V0 = U32(0x400);
            memory.WriteU32(c.SP + 28, (uint)U32(0));
            memory.WriteU32(c.SP + 32, (uint)c.V0);
            c.V1 = U32(c.V1 - 0x80);
            memory.WriteU32(c.SP + 24, (uint)c.V1);
            c.RA = U32(0x801AF420);
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = U32(0x801AF428);
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = U32(0x801AF430);
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0xDC0);
            c.A1 = U32(c.SP + 72);
            c.A2 = U32(c.SP + 76);
            c.A3 = U32(c.SP + 80);
            c.RA = U32(0x801AF448);
            // RotTransPers projects the point at a second fixed address and writes the screen
            // result at SP+72. Its first halfword, read signed, is the projected X that the code
            // below wraps.
            SoTN_main.RotTransPers(c, m);
            c.V0 = U32((int)(short)memory.ReadU16(c.SP + 72));
            // Non-positive X goes to L4, which adds 124 while the value is below -128; -300
            // becomes -176, then -52, which is the start. Positive X falls into the loop below,
            // which subtracts 124 until the value is below -63; 100 becomes -24, then -148.
            if ((int)c.V0 <= (int)0) {
                c.A1 = U32(c.V0);
                goto L4;
            }
            c.A1 = U32(c.V0);
            c.V0 = U32((int)c.V0 < -63 ? 1 : 0);
            if (c.V0 != U32(0) ) {
                c.V0 = U32(c.A1 - 0x7C);
                goto L5;
            }
            c.V0 = U32(c.A1 - 0x7C);
            // Each pass sign-extends the candidate through a 16-bit shift pair, so the comparison
            // acts on the halfword value that will later be stored.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = U32(c.V0);
                c.V0 = (uint)c.V0 << 16;
                c.V0 = U32((int)c.V0 >> 16);
                c.V0 = U32((int)c.V0 < -63 ? 1 : 0);
                if (c.V0 != U32(0) ) {
                    break;
                }
                c.V0 = U32(c.A1 - 0x7C);
            }
            c.V0 = U32(c.A1 - 0x7C);
            goto L5;
        // Body of the upward wrap: A1 takes the candidate and V0 gets its sign-extended copy for
        // the test at L4.
        L3:
            Interrupts.Poll(c, m);
            c.A1 = U32(c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = U32((int)c.V0 >> 16);
        L4:
            c.V0 = U32((int)c.V0 < -128 ? 1 : 0);
            if (c.V0 != U32(0) ) {
                c.V0 = U32(c.A1 + 0x7C);
                goto L3;
            }
            c.V0 = U32(c.A1 + 0x7C);
        // Writes spans into the node list read from offset 124. For each node, the left edge A1
        // goes to offsets 8 and 32 and the right edge A1 + 124 to offsets 20 and 44. The offset-6
        // halfword minus 0x4C goes to offsets 10 and 22, the halfword itself to 34 and 46, and 2
        // to offset 50.
        L5:
            c.A0 = (uint)memory.ReadU32(c.S1 + 124);
            if (c.A0 == U32(0) ) {
                c.A2 = U32(0x2);
            } else {
                c.A2 = U32(0x2);
                c.V0 = U32(c.A1 + 0x7C);
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A0 + 32, (ushort)c.A1);
                    memory.WriteU16(c.A0 + 8, (ushort)c.A1);
                    // The right edge becomes the next node's left edge, so spans abut with no gap
                    // between them.
                    c.A1 = U32(c.V0);
                    c.V0 = (uint)c.V0 << 16;
                    memory.WriteU16(c.A0 + 44, (ushort)c.A1);
                    memory.WriteU16(c.A0 + 20, (ushort)c.A1);
                    c.V1 = memory.ReadU16(c.S1 + 6);
                    c.V0 = U32((int)c.V0 >> 16);
                    c.V1 = U32(c.V1 - 0x4C);
                    memory.WriteU16(c.A0 + 22, (ushort)c.V1);
                    memory.WriteU16(c.A0 + 10, (ushort)c.V1);
                    c.V1 = memory.ReadU16(c.S1 + 6);
                    // The test uses the new right edge: once it reaches 257 or more, the loop
                    // exits to L6 with A0 already on the next node. From a start of -52 the spans
                    // are -52..72, 72..196 and 196..320, and 320 ends the run.
                    c.V0 = U32((int)c.V0 < 257 ? 1 : 0);
                    memory.WriteU16(c.A0 + 50, (ushort)c.A2);
                    memory.WriteU16(c.A0 + 46, (ushort)c.V1);
                    memory.WriteU16(c.A0 + 34, (ushort)c.V1);
                    c.A0 = (uint)memory.ReadU32(c.A0);
                    if (c.V0 == U32(0) ) {
                        goto L6;
                    }
                    if (c.A0 == U32(0) ) {
                        break;
                    }
                    c.V0 = U32(c.A1 + 0x7C);
                }
                c.V0 = U32(c.A1 + 0x7C);
            // Every node after the last placed one gets 8 at offset 50 in place of 2. Nodes in
            // that tail keep whatever coordinates they held before.
            L6:
                if (c.A0 == U32(0) ) {
                    c.V0 = U32(0x8);
                } else {
                    c.V0 = U32(0x8);
                    do {
                        Interrupts.Poll(c, m);
                        memory.WriteU16(c.A0 + 50, (ushort)c.V0);
                        c.A0 = (uint)memory.ReadU32(c.A0);
                    } while (c.A0 != U32(0) );
                }
            }
        // Single epilogue: restores RA, S1 and S0 from the frame and pops the 112 bytes.
        L7:
            c.RA = (uint)memory.ReadU32(c.SP + 104);
            c.S1 = (uint)memory.ReadU32(c.SP + 100);
            c.S0 = (uint)memory.ReadU32(c.SP + 96);
            c.SP = c.SP + 112;
            return;
        }

        /// <summary>
        /// Furniture handler with the same step logic, frame layout and list walk as
        /// EntityBackgroundBookcase. It differs in the node constants and in the fixed addresses
        /// given to RotMatrix and RotTransPers. It also uses a step of 120 (0x78) instead of 124,
        /// puts the top edge at the offset-6 halfword minus 0x1C, and has no byte writes at setup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBackgroundFurniture(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 112;
            memory.WriteU32(c.SP + 100, (uint)c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 104, (uint)c.RA);
            memory.WriteU32(c.SP + 96, (uint)c.S0);
            // Step 0 sets up and continues into the per-frame work at L0, step 1 jumps to L0, and
            // other values return via L5.
            c.V1 = memory.ReadU16(c.S1 + 44);
            if (c.V1 == U16(0) ) {
                c.V0 = U32(1);
            } else {
                c.V0 = U32(1);
                if (c.V1 != c.V0) {
                    goto L5;
                }
                goto L0;
            }
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0x830);
            c.RA = U32(0x801AF57C);
            InitializeEntity_lib(c, m);
            c.A0 = U32(0x4);
            c.V0 = U32(0x80040000);
            // Same indirect call as in the bookcase, with A0 = A1 = 4; a sign-extended -1 destroys
            // the entity.
            c.V0 = (uint)memory.ReadU32(c.V0 - 0x3848);
            c.A1 = U32(0x4);
            c.RA = U32(0x801AF594);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = U32(0xFFFFFFFF);
            if (c.A1 == c.V0) {
                c.V0 = (uint)c.A1 << 1;
            } else {
                // The node address is again 0x80086FEC + 52 * index, built by the same shift-add
                // chain.
                c.V0 = (uint)c.A1 << 1;
                c.V0 = U32(c.V0 + c.A1);
                c.V0 = (uint)c.V0 << 2;
                c.V0 = U32(c.V0 + c.A1);
                c.V0 = (uint)c.V0 << 2;
                c.V1 = U32(0x80080000);
                c.V1 = U32(c.V1 + 0x6FEC);
                c.A0 = U32(c.V0 + c.V1);
                c.V0 = (uint)memory.ReadU32(c.S1 + 52);
                c.V1 = U32(0x800000);
                memory.WriteU32(c.S1 + 100, (uint)c.A1);
                memory.WriteU32(c.S1 + 124, (uint)c.A0);
                c.V0 = (uint)((uint)c.V0 | (uint)c.V1);
                if (c.A0 == U32(0) ) {
                    memory.WriteU32(c.S1 + 52, (uint)c.V0);
                    goto L0;
                }
                memory.WriteU32(c.S1 + 52, (uint)c.V0);
                // Offset 26 is written before the loop for the first node and at the end of each
                // pass for the next one, so every node still gets 0xF there. In this list, offsets
                // 13 and 25 are cleared to zero.
                c.T1 = U32(0xF);
                c.T0 = U32(0x34);
                c.A1 = U32(0x80);
                c.V1 = U32(0xF8);
                c.V0 = U32(0x1C);
                c.A3 = U32(0x50);
                c.A2 = U32(0x2);
                memory.WriteU16(c.A0 + 26, (ushort)c.T1);
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A0 + 14, (ushort)c.T0);
                    memory.WriteU8(c.A0 + 36, (byte)c.A1);
                    memory.WriteU8(c.A0 + 12, (byte)c.A1);
                    memory.WriteU8(c.A0 + 48, (byte)c.V1);
                    memory.WriteU8(c.A0 + 24, (byte)c.V1);
                    memory.WriteU8(c.A0 + 25, (byte)U8(0));
                    memory.WriteU8(c.A0 + 13, (byte)U8(0));
                    memory.WriteU8(c.A0 + 49, (byte)c.V0);
                    memory.WriteU8(c.A0 + 37, (byte)c.V0);
                    memory.WriteU16(c.A0 + 38, (ushort)c.A3);
                    memory.WriteU16(c.A0 + 50, (ushort)c.A2);
                    c.A0 = (uint)memory.ReadU32(c.A0);
                    if (c.A0 == U32(0) ) {
                        goto L0;
                    }
                    memory.WriteU16(c.A0 + 26, (ushort)c.T1);
                }
            }
            // Only the -1 index path reaches DestroyEntity_lib.
            c.A0 = c.S1;
            c.RA = U32(0x801AF64C);
            DestroyEntity_lib(c, m);
            goto L5;
        // Same geometry setup as the bookcase: screen 0x400, offset 0x80 plus the offset-6
        // halfword, translation X from offset 2 minus 0x80, and Z 0x400. Only the rotation and
        // point addresses differ.
        L0:
            c.A0 = U32(0x400);
            c.RA = U32(0x801AF65C);
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = U32((int)(short)memory.ReadU16(c.S1 + 6));
            c.A0 = U32(0x80);
            c.RA = U32(0x801AF668);
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0xDD8);
            c.S0 = U32(c.SP + 40);
            c.A1 = c.S0;
            c.RA = U32(0x801AF67C);
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = U32(c.SP + 24);
            c.V1 = U32((int)(short)memory.ReadU16(c.S1 + 2));
            c.V0 = U32(0x400);
            memory.WriteU32(c.SP + 28, (uint)U32(0));
            memory.WriteU32(c.SP + 32, (uint)c.V0);
            c.V1 = U32(c.V1 - 0x80);
            memory.WriteU32(c.SP + 24, (uint)c.V1);
            c.RA = U32(0x801AF6A0);
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = U32(0x801AF6A8);
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = U32(0x801AF6B0);
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0xDD0);
            c.A1 = U32(c.SP + 72);
            c.A2 = U32(c.SP + 76);
            c.A3 = U32(c.SP + 80);
            c.RA = U32(0x801AF6C8);
            SoTN_main.RotTransPers(c, m);
            c.V0 = U32((int)(short)memory.ReadU16(c.SP + 72));
            // Wraps the projected X by 120. Non-positive values climb at L2 while below -128, so
            // -200 becomes -80. Positive values drop until below -63, so 50 becomes -70.
            if ((int)c.V0 <= (int)0) {
                c.A1 = U32(c.V0);
                goto L2;
            }
            c.A1 = U32(c.V0);
            c.V0 = U32((int)c.V0 < -63 ? 1 : 0);
            if (c.V0 != U32(0) ) {
                c.V0 = U32(c.A1 - 0x78);
                goto L3;
            }
            c.V0 = U32(c.A1 - 0x78);
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = U32(c.V0);
                c.V0 = (uint)c.V0 << 16;
                c.V0 = U32((int)c.V0 >> 16);
                c.V0 = U32((int)c.V0 < -63 ? 1 : 0);
                if (c.V0 != U32(0) ) {
                    break;
                }
                c.V0 = U32(c.A1 - 0x78);
            }
            c.V0 = U32(c.A1 - 0x78);
            goto L3;
        L1:
            Interrupts.Poll(c, m);
            c.A1 = U32(c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = U32((int)c.V0 >> 16);
        L2:
            c.V0 = U32((int)c.V0 < -128 ? 1 : 0);
            if (c.V0 != U32(0) ) {
                c.V0 = U32(c.A1 + 0x78);
                goto L1;
            }
            c.V0 = U32(c.A1 + 0x78);
        L3:
            c.A0 = (uint)memory.ReadU32(c.S1 + 124);
            if (c.A0 == U32(0) ) {
                c.A2 = U32(0x2);
            } else {
                c.A2 = U32(0x2);
                c.V0 = U32(c.A1 + 0x78);
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A0 + 32, (ushort)c.A1);
                    memory.WriteU16(c.A0 + 8, (ushort)c.A1);
                    c.A1 = U32(c.V0);
                    c.V0 = (uint)c.V0 << 16;
                    memory.WriteU16(c.A0 + 44, (ushort)c.A1);
                    memory.WriteU16(c.A0 + 20, (ushort)c.A1);
                    c.V1 = memory.ReadU16(c.S1 + 6);
                    c.V0 = U32((int)c.V0 >> 16);
                    c.V1 = U32(c.V1 - 0x1C);
                    memory.WriteU16(c.A0 + 22, (ushort)c.V1);
                    memory.WriteU16(c.A0 + 10, (ushort)c.V1);
                    c.V1 = memory.ReadU16(c.S1 + 6);
                    c.V0 = U32((int)c.V0 < 257 ? 1 : 0);
                    memory.WriteU16(c.A0 + 50, (ushort)c.A2);
                    memory.WriteU16(c.A0 + 46, (ushort)c.V1);
                    memory.WriteU16(c.A0 + 34, (ushort)c.V1);
                    c.A0 = (uint)memory.ReadU32(c.A0);
                    if (c.V0 == U32(0) ) {
                        goto L4;
                    }
                    if (c.A0 == U32(0) ) {
                        break;
                    }
                    c.V0 = U32(c.A1 + 0x78);
                }
                c.V0 = U32(c.A1 + 0x78);
            // Nodes after the placed run get 8 at offset 50 instead of 2.
            L4:
                if (c.A0 == U32(0) ) {
                    c.V0 = U32(0x8);
                } else {
                    c.V0 = U32(0x8);
                    do {
                        Interrupts.Poll(c, m);
                        memory.WriteU16(c.A0 + 50, (ushort)c.V0);
                        c.A0 = (uint)memory.ReadU32(c.A0);
                    } while (c.A0 != U32(0) );
                }
            }
        // Shared epilogue restoring RA, S1 and S0 and popping the frame.
        L5:
            c.RA = (uint)memory.ReadU32(c.SP + 104);
            c.S1 = (uint)memory.ReadU32(c.SP + 100);
            c.S0 = (uint)memory.ReadU32(c.SP + 96);
            c.SP = c.SP + 112;
            return;
        }

        /// <summary>
        /// Shadow handler with the same step dispatch and frame. Setup also records one node at
        /// entity offset 128. The per-frame list walk writes only a left X, a Y and offset 50, and
        /// the recorded node is rewritten with its own fixed values at the end of every per-frame
        /// pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBackgroundShadow(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 112;
            memory.WriteU32(c.SP + 100, (uint)c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 104, (uint)c.RA);
            memory.WriteU32(c.SP + 96, (uint)c.S0);
            c.V1 = memory.ReadU16(c.S1 + 44);
            if (c.V1 == U16(0) ) {
                c.V0 = U32(1);
            } else {
                c.V0 = U32(1);
                if (c.V1 != c.V0) {
                    goto L5;
                }
                goto L0;
            }
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0x830);
            c.RA = U32(0x801AF7FC);
            InitializeEntity_lib(c, m);
            c.A0 = U32(0x11);
            c.V0 = U32(0x80040000);
            // This indirect call reads its pointer from a different fixed address and passes A0 =
            // 0x11 and A1 = 0xA. As in the other handlers, a sign-extended -1 destroys the entity.
            c.V0 = (uint)memory.ReadU32(c.V0 - 0x3820);
            c.A1 = U32(0xA);
            c.RA = U32(0x801AF814);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = U32(0xFFFFFFFF);
            if (c.A1 == c.V0) {
                c.V0 = (uint)c.A1 << 1;
            } else {
                c.V0 = (uint)c.A1 << 1;
                c.V0 = U32(c.V0 + c.A1);
                c.V0 = (uint)c.V0 << 2;
                c.V0 = U32(c.V0 + c.A1);
                c.V0 = (uint)c.V0 << 2;
                c.V1 = U32(0x80080000);
                c.V1 = U32(c.V1 + 0x6FEC);
                // Same node address formula: 0x80086FEC + 52 * index.
                c.A0 = U32(c.V0 + c.V1);
                c.V0 = (uint)memory.ReadU32(c.S1 + 52);
                c.V1 = U32(0x800000);
                memory.WriteU32(c.S1 + 100, (uint)c.A1);
                memory.WriteU32(c.S1 + 124, (uint)c.A0);
                c.V0 = (uint)((uint)c.V0 | (uint)c.V1);
                if (c.A0 == U32(0) ) {
                    memory.WriteU32(c.S1 + 52, (uint)c.V0);
                } else {
                    memory.WriteU32(c.S1 + 52, (uint)c.V0);
                    c.A2 = U32(0x18);
                    c.A1 = U32(0x40);
                    c.V1 = U32(0x60);
                    c.V0 = U32(0x13);
                    // Each node gets 0x18 and 0x40 at offsets 12 and 13, zero bytes at offsets 4
                    // through 6, 0x60 at offset 38 and 0x13 at offset 50. S0 is updated on every
                    // pass, so it ends holding the last node of the list.
                    do {
                        Interrupts.Poll(c, m);
                        c.S0 = c.A0;
                        memory.WriteU8(c.A0 + 12, (byte)c.A2);
                        memory.WriteU8(c.A0 + 13, (byte)c.A1);
                        memory.WriteU8(c.A0 + 6, (byte)U8(0));
                        memory.WriteU8(c.A0 + 5, (byte)U8(0));
                        memory.WriteU8(c.A0 + 4, (byte)U8(0));
                        memory.WriteU16(c.A0 + 38, (ushort)c.V1);
                        memory.WriteU16(c.A0 + 50, (ushort)c.V0);
                        c.A0 = (uint)memory.ReadU32(c.A0);
                    } while (c.A0 != U32(0) );
                }
                // The last node is saved at entity offset 128 and given distinct values: 0xFF and
                // 0x30 at offsets 12 and 13, X 0 at offset 8, and the offset-6 halfword minus 0x70
                // at offset 10.
                c.A0 = c.S0;
                c.V0 = U32(0xFF);
                memory.WriteU32(c.S1 + 128, (uint)c.A0);
                memory.WriteU8(c.A0 + 12, (byte)c.V0);
                c.V0 = U32(0x30);
                memory.WriteU8(c.A0 + 13, (byte)c.V0);
                memory.WriteU16(c.A0 + 8, (ushort)U16(0));
                c.V1 = memory.ReadU16(c.S1 + 6);
                c.V0 = U32(0x60);
                memory.WriteU16(c.A0 + 38, (ushort)c.V0);
                c.V0 = U32(0x13);
                memory.WriteU8(c.A0 + 6, (byte)U8(0));
                memory.WriteU8(c.A0 + 5, (byte)U8(0));
                memory.WriteU8(c.A0 + 4, (byte)U8(0));
                memory.WriteU16(c.A0 + 50, (ushort)c.V0);
                c.V1 = U32(c.V1 - 0x70);
                memory.WriteU16(c.A0 + 10, (ushort)c.V1);
                goto L0;
            }
            // Only the -1 index path reaches DestroyEntity_lib.
            c.A0 = c.S1;
            c.RA = U32(0x801AF8F0);
            DestroyEntity_lib(c, m);
            goto L5;
        // Same geometry setup as the other handlers, using this handler's own rotation and point
        // addresses.
        L0:
            c.A0 = U32(0x400);
            c.RA = U32(0x801AF900);
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = U32((int)(short)memory.ReadU16(c.S1 + 6));
            c.A0 = U32(0x80);
            c.RA = U32(0x801AF90C);
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0xDE8);
            c.S0 = U32(c.SP + 40);
            c.A1 = c.S0;
            c.RA = U32(0x801AF920);
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = U32(c.SP + 24);
            c.V1 = U32((int)(short)memory.ReadU16(c.S1 + 2));
            c.V0 = U32(0x400);
            memory.WriteU32(c.SP + 28, (uint)U32(0));
            memory.WriteU32(c.SP + 32, (uint)c.V0);
            c.V1 = U32(c.V1 - 0x80);
            memory.WriteU32(c.SP + 24, (uint)c.V1);
            c.RA = U32(0x801AF944);
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = U32(0x801AF94C);
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = U32(0x801AF954);
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = U32(0x80180000);
            c.A0 = U32(c.A0 + 0xDE0);
            c.A1 = U32(c.SP + 72);
            c.A2 = U32(c.SP + 76);
            c.A3 = U32(c.SP + 80);
            c.RA = U32(0x801AF96C);
            SoTN_main.RotTransPers(c, m);
            c.V0 = U32((int)(short)memory.ReadU16(c.SP + 72));
            // Wraps with a step of 56 (0x38). Non-positive values climb while below -128, so -150
            // becomes -94. Positive values drop until below -63, so 60 becomes 4, then -52, then
            // -108.
            if ((int)c.V0 <= (int)0) {
                c.A1 = U32(c.V0);
                goto L2;
            }
            c.A1 = U32(c.V0);
            c.V0 = U32((int)c.V0 < -63 ? 1 : 0);
            if (c.V0 != U32(0) ) {
                c.V0 = U32(c.A1 - 0x38);
                goto L3;
            }
            c.V0 = U32(c.A1 - 0x38);
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = U32(c.V0);
                c.V0 = (uint)c.V0 << 16;
                c.V0 = U32((int)c.V0 >> 16);
                c.V0 = U32((int)c.V0 < -63 ? 1 : 0);
                if (c.V0 != U32(0) ) {
                    break;
                }
                c.V0 = U32(c.A1 - 0x38);
            }
            c.V0 = U32(c.A1 - 0x38);
            goto L3;
        L1:
            Interrupts.Poll(c, m);
            c.A1 = U32(c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = U32((int)c.V0 >> 16);
        L2:
            c.V0 = U32((int)c.V0 < -128 ? 1 : 0);
            if (c.V0 != U32(0) ) {
                c.V0 = U32(c.A1 + 0x38);
                goto L1;
            }
            c.V0 = U32(c.A1 + 0x38);
        // Each node gets its left edge at offset 8, 0x13 at offset 50 and the offset-6 halfword
        // minus 0x40 at offset 10, and then the edge advances by 56. From -94 seven nodes are
        // placed, the last at 242, because its next edge of 298 is past 256.
        L3:
            c.A0 = (uint)memory.ReadU32(c.S1 + 124);
            if (c.A0 == U32(0) ) {
                c.V0 = U32(c.A1 + 0x38);
            } else {
                c.V0 = U32(c.A1 + 0x38);
                c.A2 = U32(0x13);
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A0 + 8, (ushort)c.A1);
                    c.A1 = U32(c.V0);
                    c.V0 = (uint)c.V0 << 16;
                    c.V0 = U32((int)c.V0 >> 16);
                    c.V1 = memory.ReadU16(c.S1 + 6);
                    c.V0 = U32((int)c.V0 < 257 ? 1 : 0);
                    memory.WriteU16(c.A0 + 50, (ushort)c.A2);
                    c.V1 = U32(c.V1 - 0x40);
                    memory.WriteU16(c.A0 + 10, (ushort)c.V1);
                    c.A0 = (uint)memory.ReadU32(c.A0);
                    if (c.V0 == U32(0) ) {
                        goto L4;
                    }
                    if (c.A0 == U32(0) ) {
                        break;
                    }
                    c.V0 = U32(c.A1 + 0x38);
                }
                c.V0 = U32(c.A1 + 0x38);
            // Nodes after the placed run get 8 at offset 50.
            L4:
                if (c.A0 == U32(0) ) {
                    c.V0 = U32(0x8);
                } else {
                    c.V0 = U32(0x8);
                    do {
                        Interrupts.Poll(c, m);
                        memory.WriteU16(c.A0 + 50, (ushort)c.V0);
                        c.A0 = (uint)memory.ReadU32(c.A0);
                    } while (c.A0 != U32(0) );
                }
            }
            // Setup took the node at offset 128 as the last node of this same list, so the walk
            // above may have overwritten its offsets 8, 10 and 50. These writes restore its setup
            // values on every frame.
            c.A0 = (uint)memory.ReadU32(c.S1 + 128);
            c.V0 = U32(0xFF);
            memory.WriteU8(c.A0 + 12, (byte)c.V0);
            c.V0 = U32(0x30);
            memory.WriteU8(c.A0 + 13, (byte)c.V0);
            memory.WriteU16(c.A0 + 8, (ushort)U16(0));
            c.V1 = memory.ReadU16(c.S1 + 6);
            c.V0 = U32(0x60);
            memory.WriteU16(c.A0 + 38, (ushort)c.V0);
            c.V0 = U32(0x13);
            memory.WriteU8(c.A0 + 6, (byte)U8(0));
            memory.WriteU8(c.A0 + 5, (byte)U8(0));
            memory.WriteU8(c.A0 + 4, (byte)U8(0));
            memory.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.V1 = U32(c.V1 - 0x70);
            memory.WriteU16(c.A0 + 10, (ushort)c.V1);
        // Shared epilogue restoring RA, S1 and S0 and popping the 112-byte frame.
        L5:
            c.RA = (uint)memory.ReadU32(c.SP + 104);
            c.S1 = (uint)memory.ReadU32(c.SP + 100);
            c.S0 = (uint)memory.ReadU32(c.SP + 96);
            c.SP = c.SP + 112;
            return;
        }

    }
}
