/*
 * Three update routines for objects in PlayStation memory, reached through PSMemory. Each takes
 * its object's address in A0 and keeps callee-saved registers on a stack frame that it builds and
 * releases. The first two run a step machine held in the halfword at object offset 44. They obtain
 * a run of nodes through a global function pointer, store its index at 100 and its first node at
 * 124, and walk the nodes by the next pointer at node offset 0. They then hand each node whose
 * byte 43 has bit 8 set to a routine at a fixed address. The third sets up one node with random
 * velocities and moves it in 16.16 fixed point until its own counter runs out. A flag byte at a
 * fixed global address links them: bits 0 and 1 set here decide whether a later object builds its
 * nodes or destroys itself.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo0 {
        /// <summary>
        /// Runs one step of the object in A0. The step is chosen by the halfword at offset 44
        /// through a six-entry table of code addresses, and a step of 6 or more only restores
        /// registers. S2 holds the object for the whole call, so S2 is saved before it is loaded
        /// from A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ABFE0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // Reserves 40 bytes of stack. RA and S0 to S3 are saved at offsets 16 to 32 and
            // reloaded from the same places before the frame is released.
            c.SP = c.SP - 40u;
            memory.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 32u, c.RA);
            memory.WriteU32(c.SP + 28u, c.S3);
            memory.WriteU32(c.SP + 20u, c.S1);
            memory.WriteU32(c.SP + 16u, c.S0);
            // Sign-extends the halfword at offset 128 into A1 and puts a fixed address in A0 as
            // the two arguments to FntPrint. RA is set to the return address that each callee
            // expects, as before every call here.
            c.A1 = (uint)(short)memory.ReadU16(c.S2 + 128u);
            c.A0 = 2149253120u;
            c.A0 = c.A0 - 27956u;
            c.RA = 2149236752u;
            SoTN_main.FntPrint(c, m);
            c.V1 = memory.ReadU16(c.S2 + 44u);
            // The compare is unsigned, so a step of 6, or of 65535, skips the table and goes
            // straight to the epilogue.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                // Each table entry is 4 bytes, so step 3 reads the word at the table base plus 12.
                // The switch then matches that code address against the six handled steps.
                c.V0 = memory.ReadU32(c.At - 27944u);
                switch (c.V0) {
                    // Step 0 initializes the object with a fixed descriptor and clears offset 86.
                    // If the whole shared flag byte is zero, the object gets its starting fields:
                    // 168 at 36, 2 at 60, 16 at 62, and bytes 16 and 40 at 70 and 71. Otherwise it
                    // restores ten table entries and destroys itself at once.
                    case 2149236796u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1656u;
                        c.RA = 2149236812u;
                        BO0_InitializeEntity(c, m);
                        memory.WriteU16(c.S2 + 86u, (ushort)0);
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU8(c.V0 - 16884u);
                        c.S1 = 0u;
                        if (c.V0 == 0u) {
                            c.V0 = 168u;
                            memory.WriteU16(c.S2 + 36u, (ushort)c.V0);
                            c.V0 = 2u;
                            memory.WriteU16(c.S2 + 60u, (ushort)c.V0);
                            c.V0 = 16u;
                            memory.WriteU16(c.S2 + 62u, (ushort)c.V0);
                            c.V0 = 16u;
                            memory.WriteU8(c.S2 + 70u, (byte)c.V0);
                            c.V0 = 40u;
                            memory.WriteU8(c.S2 + 71u, (byte)c.V0);
                        } else {
                            c.A2 = 2149056512u;
                            c.A2 = c.A2 + 2816u;
                            c.A1 = 2149056512u;
                            c.A1 = c.A1 + 2796u;
                            // Copies ten halfwords. Each pass reads a value from the list at A2
                            // and a slot index from the list at A1, and both lists advance by 2.
                            // The value is written to the buffer whose address is the global word
                            // reloaded each pass, at byte offset index times 2, so index 7 lands
                            // 14 bytes in. S1 stops the loop after the tenth write.
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.A0 = memory.ReadU16(c.A2);
                                c.A2 = c.A2 + 2u;
                                c.V0 = memory.ReadU16(c.A1);
                                c.S1 = c.S1 + 1u;
                                c.V1 = 2147942400u;
                                c.V1 = memory.ReadU32(c.V1 + 12420u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.V1;
                                memory.WriteU16(c.V0, (ushort)c.A0);
                                c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                                if (c.V0 == 0u) break;
                                c.A1 = c.A1 + 2u;
                            }
                            c.A1 = c.A1 + 2u;
                            c.A0 = c.S2;
                            c.RA = 2149238060u;
                            // Destroying the object ends this step without changing 44; the
                            // epilogue after the switch still runs.
                            DestroyEntity_bo0(c, m);
                        }
                        break;
                    // Step 1 sets offset 86 from the signed halfword at 62. Below 16 gives 12, and
                    // below 8 then overrides it with 13. So 62 = 5 ends with 13, 62 = 12 with 12,
                    // and 62 = 20 leaves 86 as it was.
                    case 2149236952u:
                        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 62u);
                        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 12u;
                        } else {
                            c.V0 = 12u;
                            memory.WriteU16(c.S2 + 86u, (ushort)c.V0);
                        }
                        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 62u);
                        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 13u;
                        } else {
                            c.V0 = 13u;
                            memory.WriteU16(c.S2 + 86u, (ushort)c.V0);
                        }
                        // The step advances only once bit 0x100 of the word at 52 is set, and
                        // offset 60 is zeroed at that moment. Until then this step repeats on
                        // every call.
                        c.V0 = memory.ReadU32(c.S2 + 52u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u) {
                            c.V0 = memory.ReadU16(c.S2 + 44u);
                            memory.WriteU16(c.S2 + 60u, (ushort)0);
                            c.V0 = c.V0 + 1u;
                            memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        }
                        break;
                    // Step 2 asks the allocator held in a global function pointer for a run of
                    // nodes, with 4 and 32 as arguments. The result is taken as a signed 16-bit
                    // value.
                    case 2149237032u:
                        c.A0 = 4u;
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU32(c.V0 - 14408u);
                        c.A1 = 32u;
                        c.RA = 2149237056u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        // A result of -1 means no run was obtained. Bit 0 of the shared flag byte
                        // is set, the ten entries are restored and the object destroys itself,
                        // with the step left unchanged.
                        if (c.A0 == c.V0) {
                            c.V0 = c.A0 << 1;
                            c.S1 = 0u;
                            c.A2 = 2149056512u;
                            c.A2 = c.A2 + 2816u;
                            c.V1 = 2147745792u;
                            c.V1 = c.V1 - 16884u;
                            c.V0 = memory.ReadU8(c.V1);
                            c.A1 = 2149056512u;
                            c.A1 = c.A1 + 2796u;
                            c.V0 = c.V0 | 1u;
                            memory.WriteU8(c.V1, (byte)c.V0);
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.A0 = memory.ReadU16(c.A2);
                                c.A2 = c.A2 + 2u;
                                c.V0 = memory.ReadU16(c.A1);
                                c.S1 = c.S1 + 1u;
                                c.V1 = 2147942400u;
                                c.V1 = memory.ReadU32(c.V1 + 12420u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.V1;
                                memory.WriteU16(c.V0, (ushort)c.A0);
                                c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                                if (c.V0 == 0u) break;
                                c.A1 = c.A1 + 2u;
                            }
                            c.A1 = c.A1 + 2u;
                            c.A0 = c.S2;
                            c.RA = 2149238060u;
                            DestroyEntity_bo0(c, m);
                            break;
                        }
                        // Turns the index into a node address. The shifts and adds give 2a, 3a,
                        // 12a, 13a and then 52a, so index 3 lands 156 bytes past the fixed base of
                        // the node array.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        c.V0 = memory.ReadU32(c.S2 + 52u);
                        c.V1 = 8388608u;
                        // The index goes to 100 and the first node to 124, so later steps and list
                        // walks can find the run. Bit 0x800000 is set in the word at 52 whether or
                        // not the node address is zero.
                        memory.WriteU32(c.S2 + 100u, c.A0);
                        memory.WriteU32(c.S2 + 124u, c.S0);
                        c.V0 = c.V0 | c.V1;
                        if (c.S0 == 0u) {
                            memory.WriteU32(c.S2 + 52u, c.V0);
                        } else {
                            memory.WriteU32(c.S2 + 52u, c.V0);
                            // Every node in the run gets 8 at offset 50, following the link at
                            // node offset 0 until a zero link.
                            c.V0 = 8u;
                            memory.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.S0 = memory.ReadU32(c.S0);
                                if (c.S0 == 0u) break;
                                memory.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            }
                        }
                        // Sets up the first two nodes from offset 124. Both get the same byte
                        // constants at paired offsets, 15 at 26, 33 at 14, 168 at 38 and 2 at 50.
                        // The halfword at object offset 2 gives value minus 17 at 8 and 32 and
                        // value plus 7 at 20 and 44. With 100 there, that is 83 and 107.
                        c.S0 = memory.ReadU32(c.S2 + 124u);
                        c.S1 = 0u;
                        c.T0 = 15u;
                        c.A3 = 128u;
                        c.A2 = 151u;
                        c.A1 = 240u;
                        c.A0 = 255u;
                        c.V0 = 33u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            memory.WriteU16(c.S0 + 26u, (ushort)c.T0);
                            memory.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            memory.WriteU8(c.S0 + 36u, (byte)c.A3);
                            memory.WriteU8(c.S0 + 12u, (byte)c.A3);
                            memory.WriteU8(c.S0 + 48u, (byte)c.A2);
                            memory.WriteU8(c.S0 + 24u, (byte)c.A2);
                            memory.WriteU8(c.S0 + 25u, (byte)c.A1);
                            memory.WriteU8(c.S0 + 13u, (byte)c.A1);
                            memory.WriteU8(c.S0 + 49u, (byte)c.A0);
                            memory.WriteU8(c.S0 + 37u, (byte)c.A0);
                            c.V0 = memory.ReadU16(c.S2 + 2u);
                            c.V1 = c.V0 - 17u;
                            c.V0 = c.V0 + 7u;
                            memory.WriteU16(c.S0 + 32u, (ushort)c.V1);
                            memory.WriteU16(c.S0 + 8u, (ushort)c.V1);
                            memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            // The first node takes the object's halfword at 6 minus 24 and the
                            // second takes it plus 8, both at offsets 10 and 22. With 50 there,
                            // that gives 26 and 58; offsets 34 and 46 then get those values plus
                            // 16, 42 and 74.
                            if (c.S1 == 0u) {
                                memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.V0 = memory.ReadU16(c.S2 + 6u);
                                c.V0 = c.V0 - 24u;
                            } else {
                                memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.V0 = memory.ReadU16(c.S2 + 6u);
                                c.V0 = c.V0 + 8u;
                            }
                            memory.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.S1 = c.S1 + 1u;
                            c.V1 = memory.ReadU16(c.S0 + 10u);
                            c.V0 = 168u;
                            memory.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            c.V0 = 2u;
                            memory.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                            c.V1 = c.V1 + 16u;
                            memory.WriteU16(c.S0 + 46u, (ushort)c.V1);
                            memory.WriteU16(c.S0 + 34u, (ushort)c.V1);
                            // S0 follows the next link, and S1 stops the loop after the second
                            // node.
                            c.S0 = memory.ReadU32(c.S0);
                            if (c.V0 == 0u) break;
                            c.V0 = 33u;
                        }
                        c.V0 = 33u;
                        c.V0 = memory.ReadU16(c.S2 + 44u);
                        c.V1 = 32u;
                        // Starts a 32-call wait at offset 128, which step 3 counts down, then
                        // advances the step.
                        memory.WriteU16(c.S2 + 128u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        break;
                    case 2149237464u:
                        // Step 3 decrements the timer at 128 and advances the step only when its
                        // low 16 bits reach zero. A timer starting at 32 advances on the 32nd
                        // call.
                        c.V0 = memory.ReadU16(c.S2 + 128u);
                        c.V0 = c.V0 - 1u;
                        memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0u) {
                            c.V0 = memory.ReadU16(c.S2 + 44u);
                            c.V0 = c.V0 + 1u;
                            memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        }
                        break;
                    // Step 4 clears offset 86, sets bit 0 of the shared flag byte and restores the
                    // same ten entries as step 0 before laying out the nodes.
                    case 2149237504u:
                        c.S1 = 0u;
                        c.A2 = 2149056512u;
                        c.A2 = c.A2 + 2816u;
                        c.V1 = 2147745792u;
                        c.V1 = c.V1 - 16884u;
                        memory.WriteU16(c.S2 + 86u, (ushort)0);
                        c.V0 = memory.ReadU8(c.V1);
                        c.A1 = 2149056512u;
                        c.A1 = c.A1 + 2796u;
                        c.V0 = c.V0 | 1u;
                        memory.WriteU8(c.V1, (byte)c.V0);
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = memory.ReadU16(c.A2);
                            c.A2 = c.A2 + 2u;
                            c.V0 = memory.ReadU16(c.A1);
                            c.S1 = c.S1 + 1u;
                            c.V1 = 2147942400u;
                            c.V1 = memory.ReadU32(c.V1 + 12420u);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.V1;
                            memory.WriteU16(c.V0, (ushort)c.A0);
                            c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                            if (c.V0 == 0u) break;
                            c.A1 = c.A1 + 2u;
                        }
                        c.A1 = c.A1 + 2u;
                        c.S0 = memory.ReadU32(c.S2 + 124u);
                        c.S1 = 0u;
                        // Eight passes lay out nodes in a grid. S1 / 2, rounded toward zero by
                        // adding the sign bit before the shift, gives the row, and S1 minus twice
                        // the row gives the column. The node linked from S0 gets x = object offset
                        // 2 + column*16 - 8 at offset 20 and y = offset 6 + row*16 - 24 at offset
                        // 10. For S1 = 5, row 2 and column 1 give +8 and +8.
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0;
                            c.RA = 2149237612u;
                            // BO0_UnkPolyFunc2 gets the node in S0, while the position and byte 40
                            // go to the node S0 links to.
                            BO0_UnkPolyFunc2(c, m);
                            c.A0 = c.S1 >> 31;
                            c.A0 = c.S1 + c.A0;
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.V0 = c.A0 << 1;
                            c.V0 = c.S1 - c.V0;
                            c.V0 = c.V0 << 4;
                            c.V0 = c.V0 - 8u;
                            c.A0 = c.A0 << 4;
                            c.A0 = c.A0 - 24u;
                            c.V1 = memory.ReadU16(c.S2 + 2u);
                            c.A1 = memory.ReadU32(c.S0);
                            c.V1 = c.V1 + c.V0;
                            memory.WriteU16(c.A1 + 20u, (ushort)c.V1);
                            c.V0 = memory.ReadU16(c.S2 + 6u);
                            c.V1 = memory.ReadU32(c.S0);
                            c.V0 = c.V0 + c.A0;
                            memory.WriteU16(c.V1 + 10u, (ushort)c.V0);
                            c.V0 = memory.ReadU32(c.S0);
                            memory.WriteU8(c.V0 + 40u, (byte)c.S1);
                            c.S1 = c.S1 + 1u;
                            // S0 follows two links each pass, so each pass handles a pair and the
                            // eight passes cover sixteen list entries.
                            c.S0 = memory.ReadU32(c.S0);
                            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                            c.S0 = memory.ReadU32(c.S0);
                        } while (c.V0 != 0u);
                        // S3 is a fixed address. The routine at a fixed address is called with S3
                        // and S3 + 6016, and its result is kept in S0, with zero treated as
                        // nothing returned.
                        c.S3 = 2148007936u;
                        c.S3 = c.S3 - 10152u;
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 6016u;
                        c.RA = 2149237736u;
                        Dispatcher.Call(c, m, 2149317988u);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.S1 = 0u;
                        } else {
                            // A nonzero result is passed, with 2 and the object, to a second fixed
                            // routine. Then its halfword at 6 rises by 32 and 43539 goes to its
                            // offset 48.
                            c.S1 = 0u;
                            c.A0 = 2u;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 2149237764u;
                            Dispatcher.Call(c, m, 2149312456u);
                            c.V0 = memory.ReadU16(c.S0 + 6u);
                            c.V1 = 43539u;
                            memory.WriteU16(c.S0 + 48u, (ushort)c.V1);
                            c.V0 = c.V0 + 32u;
                            memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        }
                        c.A0 = c.S3;
                        // Up to eight more attempts follow. S1 counts every attempt whether or not
                        // it returned something, so fewer than eight results may be set up.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A1 = c.S3 + 6016u;
                            c.RA = 2149237796u;
                            Dispatcher.Call(c, m, 2149317988u);
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                c.S1 = c.S1 + 1u;
                            } else {
                                c.S1 = c.S1 + 1u;
                                c.A0 = 6u;
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = 2149237824u;
                                Dispatcher.Call(c, m, 2149312456u);
                                c.RA = 2149237832u;
                                // Each result is passed with 6 and the object, then shifted twice
                                // at random. 15 minus the low five bits of Random_bo0's result is
                                // added to its offsets 2 and 6, a shift from -16 to +15. A random
                                // value of 20 moves it by -5.
                                Random_bo0(c, m);
                                c.V1 = memory.ReadU16(c.S0 + 2u);
                                c.V0 = c.V0 & 31u;
                                c.V1 = c.V1 + 15u;
                                c.V1 = c.V1 - c.V0;
                                memory.WriteU16(c.S0 + 2u, (ushort)c.V1);
                                c.RA = 2149237856u;
                                Random_bo0(c, m);
                                c.V1 = 43536u;
                                c.A0 = memory.ReadU16(c.S0 + 6u);
                                c.V0 = c.V0 & 31u;
                                memory.WriteU16(c.S0 + 48u, (ushort)c.V1);
                                c.A0 = c.A0 + 15u;
                                c.A0 = c.A0 - c.V0;
                                memory.WriteU16(c.S0 + 6u, (ushort)c.A0);
                            }
                            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                            if (c.V0 == 0u) break;
                            c.A0 = c.S3;
                        }
                        c.A0 = c.S3;
                        c.V0 = 2147745792u;
                        // Calls the function pointer held in a second global, with 1604 as the
                        // argument set here.
                        c.V0 = memory.ReadU32(c.V0 - 14372u);
                        c.A0 = 1604u;
                        c.RA = 2149237916u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU16(c.S2 + 44u);
                        // Sets a 384-call timer for step 5 and advances the step.
                        c.V1 = 384u;
                        memory.WriteU16(c.S2 + 128u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        break;
                    // Step 5 hands each list node whose byte 43 has bit 8 set to the routine at a
                    // fixed address. A zero at 124 skips the walk.
                    case 2149237940u:
                        c.S0 = memory.ReadU32(c.S2 + 124u);
                        if (c.S0 != 0u) {
                            do {
                                Interrupts.Poll(c, m);
                                c.V0 = memory.ReadU8(c.S0 + 43u);
                                c.V0 = c.V0 & 8u;
                                if (c.V0 != 0u) {
                                    c.A0 = c.S0;
                                    c.RA = 2149237984u;
                                    Dispatcher.Call(c, m, 2149235180u);
                                }
                                c.S0 = memory.ReadU32(c.S0);
                            } while (c.S0 != 0u);
                        }
                        // When the timer at 128 reaches zero, bit 1 of the shared flag byte is set
                        // and the object is destroyed. The second method tests that bit before it
                        // builds its own nodes.
                        c.V0 = memory.ReadU16(c.S2 + 128u);
                        c.V0 = c.V0 - 1u;
                        memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u) {
                            c.A0 = c.S2;
                        } else {
                            c.A0 = c.S2;
                            c.V1 = 2147745792u;
                            c.V1 = c.V1 - 16884u;
                            c.V0 = memory.ReadU8(c.V1);
                            c.V0 = c.V0 | 2u;
                            memory.WriteU8(c.V1, (byte)c.V0);
                            c.RA = 2149238060u;
                            DestroyEntity_bo0(c, m);
                        }
                        break;
                    default:
                        // Any table address not matched above is called through the dispatcher,
                        // and the method returns at once without running the epilogue.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            c.RA = memory.ReadU32(c.SP + 32u);
            c.S3 = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    
        /// <summary>
        /// Runs one step of a four-node object in A0, chosen by the halfword at offset 44. Step 0
        /// initializes, step 1 builds the nodes and step 2 updates them until none is active. Any
        /// other step only restores registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AC54C(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32u;
            memory.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 28u, c.RA);
            memory.WriteU32(c.SP + 20u, c.S1);
            memory.WriteU32(c.SP + 16u, c.S0);
            c.V1 = memory.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            // Step 1 destroys the object at once if bit 1 of the shared flag byte is already set.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.V1 = 2147745792u;
                c.V1 = c.V1 - 16884u;
                c.A0 = memory.ReadU8(c.V1);
                c.V0 = c.A0 & 2u;
                if (c.V0 != 0u) {
                    c.A0 = c.S2;
                    c.RA = 2149238560u;
                    DestroyEntity_bo0(c, m);
                } else {
                    c.V0 = memory.ReadU8(c.V1);
                    if (c.V0 == 0u) {
                        c.V0 = c.A0 | 2u;
                    } else {
                        c.V0 = c.A0 | 2u;
                        memory.WriteU8(c.V1, (byte)c.V0);
                    }
                    // Uses the same allocator as the first method, asked with 4 and 8. A -1 result
                    // destroys the object; otherwise the index, the first node and bit 0x800000 at
                    // 52 are stored as in step 2 above.
                    c.A0 = 4u;
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14408u);
                    c.A1 = 8u;
                    c.RA = 2149238276u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        c.A0 = c.S2;
                        c.RA = 2149238560u;
                        DestroyEntity_bo0(c, m);
                    } else {
                        // Index times 52 gives the node address; index 2 lands 104 bytes past the
                        // base.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        c.V0 = memory.ReadU32(c.S2 + 52u);
                        c.V1 = 8388608u;
                        memory.WriteU32(c.S2 + 100u, c.A0);
                        memory.WriteU32(c.S2 + 124u, c.S0);
                        c.V0 = c.V0 | c.V1;
                        if (c.S0 == 0u) {
                            memory.WriteU32(c.S2 + 52u, c.V0);
                        } else {
                            memory.WriteU32(c.S2 + 52u, c.V0);
                            c.V0 = 8u;
                            do {
                                Interrupts.Poll(c, m);
                                memory.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.S0 = memory.ReadU32(c.S0);
                            } while (c.S0 != 0u);
                        }
                        // Four passes call BO0_UnkPolyFunc2 on S0, then put the node S0 links to
                        // at the object's halfwords from offsets 2 and 6, with byte 40 values 8
                        // through 11. S0 follows two links per pass.
                        c.S0 = memory.ReadU32(c.S2 + 124u);
                        c.S1 = 0u;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0;
                            c.RA = 2149238392u;
                            BO0_UnkPolyFunc2(c, m);
                            c.V1 = memory.ReadU32(c.S0);
                            c.V0 = memory.ReadU16(c.S2 + 2u);
                            memory.WriteU16(c.V1 + 20u, (ushort)c.V0);
                            c.V1 = memory.ReadU32(c.S0);
                            c.V0 = memory.ReadU16(c.S2 + 6u);
                            memory.WriteU16(c.V1 + 10u, (ushort)c.V0);
                            c.V0 = c.S1 + 8u;
                            c.V1 = memory.ReadU32(c.S0);
                            c.S1 = c.S1 + 1u;
                            memory.WriteU8(c.V1 + 40u, (byte)c.V0);
                            c.S0 = memory.ReadU32(c.S0);
                            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                            c.S0 = memory.ReadU32(c.S0);
                        } while (c.V0 != 0u);
                        // The step advances only after the nodes are placed; a failed allocation
                        // leaves it at 1 with the object destroyed.
                        c.V0 = memory.ReadU16(c.S2 + 44u);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    }
                }
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    // Step 0 initializes the object with the same fixed descriptor as the first
                    // method and clears offsets 60 and 86. The step value itself is not changed
                    // here.
                    if (c.V1 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1656u;
                        c.RA = 2149238192u;
                        BO0_InitializeEntity(c, m);
                        memory.WriteU16(c.S2 + 60u, (ushort)0);
                        memory.WriteU16(c.S2 + 86u, (ushort)0);
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        // Step 2 walks the list from 124 and updates each node whose byte 43 has
                        // bit 8 set. S1 starts at 1 and drops to 0 when any node is updated, so
                        // the object is destroyed on the first call that finds no such node,
                        // including when the list is empty.
                        c.S0 = memory.ReadU32(c.S2 + 124u);
                        if (c.S0 == 0u) {
                            c.S1 = 1u;
                        } else {
                            c.S1 = 1u;
                            do {
                                Interrupts.Poll(c, m);
                                c.V0 = memory.ReadU8(c.S0 + 43u);
                                c.V0 = c.V0 & 8u;
                                if (c.V0 != 0u) {
                                    c.S1 = 0u;
                                    c.A0 = c.S0;
                                    c.RA = 2149238528u;
                                    Dispatcher.Call(c, m, 2149235180u);
                                }
                                c.S0 = memory.ReadU32(c.S0);
                            } while (c.S0 != 0u);
                        }
                        if (c.S1 != 0u) {
                            c.A0 = c.S2;
                            c.RA = 2149238560u;
                            DestroyEntity_bo0(c, m);
                        }
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 28u);
            c.S2 = memory.ReadU32(c.SP + 24u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    
        /// <summary>
        /// Moves one node in A0 per call and sets it up on the first call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AC73C(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 40u;
            memory.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 36u, c.RA);
            memory.WriteU32(c.SP + 28u, c.S1);
            memory.WriteU32(c.SP + 24u, c.S0);
            // A zero in byte 41 means the node has not started, so it takes its starting values
            // and byte 41 becomes 1.
            c.V0 = memory.ReadU8(c.S2 + 41u);
            if (c.V0 != 0u) {
                c.S1 = 1u;
            } else {
                c.S1 = 1u;
                c.V0 = 128u;
                memory.WriteU8(c.S2 + 4u, (byte)c.V0);
                memory.WriteU8(c.S2 + 5u, (byte)c.V0);
                c.V0 = 192u;
                memory.WriteU8(c.S2 + 12u, (byte)c.S1);
                memory.WriteU8(c.S2 + 13u, (byte)c.S1);
                memory.WriteU8(c.S2 + 6u, (byte)c.V0);
                c.V1 = 2147942400u;
                // The start position comes from the object that a global word points to. Its
                // halfword at 2 goes to offset 8 and its halfword at 6 plus 8 to offset 10, with
                // the fractions at 20 and 22 cleared.
                c.V1 = memory.ReadU32(c.V1 - 15432u);
                c.V0 = 2u;
                memory.WriteU16(c.S2 + 50u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.V1 + 2u);
                memory.WriteU16(c.S2 + 8u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.V1 + 6u);
                memory.WriteU16(c.S2 + 20u, (ushort)0);
                memory.WriteU16(c.S2 + 22u, (ushort)0);
                c.V0 = c.V0 + 8u;
                memory.WriteU16(c.S2 + 10u, (ushort)c.V0);
                c.RA = 2149238708u;
                // Each velocity is 28672 minus the low three bits of Random_bo0's result shifted
                // left by 13. That gives one of eight values from 28672 down to -28672 in steps of
                // 8192; a random value of 3 gives 28672 - 24576 = 4096.
                Random_bo0(c, m);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 13;
                c.S0 = 28672u;
                c.V0 = c.S0 - c.V0;
                memory.WriteU32(c.S2 + 32u, c.V0);
                c.RA = 2149238732u;
                Random_bo0(c, m);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 13;
                c.S0 = c.S0 - c.V0;
                c.V0 = 32u;
                memory.WriteU32(c.S2 + 44u, c.S0);
                // Byte 40 gets a lifetime of 32 calls.
                memory.WriteU8(c.S2 + 41u, (byte)c.S1);
                memory.WriteU8(c.S2 + 40u, (byte)c.V0);
            }
            // Position is 16.16 fixed point: the signed halfword at 8 goes in the high half, the
            // fraction at 20 in the low half, and the velocity at 32 is added. Writing the sum to
            // the stack and reading it back as halfwords splits it; on this little-endian memory
            // SP+18 holds the integer part and SP+16 the fraction. Integer 100 with fraction 0
            // plus 4096 gives 100 and fraction 4096.
            c.V0 = (uint)(short)memory.ReadU16(c.S2 + 8u);
            c.A0 = memory.ReadU16(c.S2 + 20u);
            c.V1 = (uint)(short)memory.ReadU16(c.S2 + 10u);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 16;
            memory.WriteU32(c.SP + 16u, c.V0);
            c.A1 = memory.ReadU32(c.S2 + 32u);
            c.A0 = memory.ReadU16(c.S2 + 22u);
            c.V0 = c.V0 + c.A1;
            memory.WriteU32(c.SP + 16u, c.V0);
            c.V0 = memory.ReadU16(c.SP + 18u);
            // The y position is handled the same way, using offsets 10 and 22 with the velocity at
            // 44.
            c.V1 = c.V1 + c.A0;
            memory.WriteU32(c.SP + 20u, c.V1);
            c.A1 = memory.ReadU32(c.S2 + 44u);
            c.A0 = memory.ReadU16(c.SP + 16u);
            c.V1 = c.V1 + c.A1;
            memory.WriteU16(c.S2 + 8u, (ushort)c.V0);
            memory.WriteU16(c.S2 + 20u, (ushort)c.A0);
            memory.WriteU32(c.SP + 20u, c.V1);
            c.V1 = memory.ReadU16(c.SP + 22u);
            c.V0 = memory.ReadU8(c.S2 + 40u);
            c.A0 = memory.ReadU16(c.SP + 20u);
            // Adding 255 to the byte subtracts one, so the lifetime counts down from 32.
            c.V0 = c.V0 + 255u;
            memory.WriteU8(c.S2 + 40u, (byte)c.V0);
            c.V0 = memory.ReadU32(c.S2 + 44u);
            memory.WriteU16(c.S2 + 10u, (ushort)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 40u);
            memory.WriteU16(c.S2 + 22u, (ushort)c.A0);
            // The velocity at 44 grows by 8192 on every call, after the position has used the old
            // value. So -28672 becomes -20480.
            c.V0 = c.V0 + 8192u;
            if (c.V1 != 0u) {
                memory.WriteU32(c.S2 + 44u, c.V0);
            } else {
                memory.WriteU32(c.S2 + 44u, c.V0);
                // When the lifetime reaches zero, byte 41 is cleared so a later call would set the
                // node up again, 8 goes to offset 50, and byte 43 is cleared. That removes the bit
                // 8 the list walks above test.
                c.V0 = 8u;
                memory.WriteU8(c.S2 + 41u, (byte)0);
                memory.WriteU16(c.S2 + 50u, (ushort)c.V0);
                memory.WriteU8(c.S2 + 43u, (byte)0);
            }
            c.RA = memory.ReadU32(c.SP + 36u);
            c.S2 = memory.ReadU32(c.SP + 32u);
            c.S1 = memory.ReadU32(c.SP + 28u);
            c.S0 = memory.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }
    }
}
