/*
 * Runs one update of the record whose address arrives in A0, on emulated MIPS state: registers
 * live in CpuContext and every field is reached through PSMemory at a fixed offset from that
 * address. The halfword at offset 44 is a step number. For steps below 6 it selects a handler
 * through a jump table. The handlers set up the record and a linked list of nodes, wait on
 * func_801B5EE4 and RNO2_GetSideToPlayer, move the halfword at offset 132 toward 0x800, 0xC00 or
 * 0x1000, and write shared words at 0x80072EF4 and 0x80072EFC. Every path that reaches block_14
 * then runs a common tail: it repositions each node from rcos and rsin of the offset-132 value and
 * writes four 16-bit entries chosen by the offset-86 halfword. Flags 0x100 and 0x1000 in the
 * halfword at offset 48 flip signs and byte values and change which nodes are touched.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    
    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Keeps the record address in S1 for the whole call, so S1 and the other callee-saved
        /// registers are spilled on entry and reloaded at block_24. Every exit except the jump
        /// table's default case passes through that reload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntitySealedDoor(CpuContext c, IMemory m)
        {
            // The cast gives the typed 8-, 16- and 32-bit accessors used below; an IMemory that is
            // not a PSMemory makes this cast throw InvalidCastException.
            var memory = (PSMemory)m;
      
            // Opens an 80-byte frame. Offsets 40 to 76 hold the ten spilled registers, and offsets
            // 16, 24 and 32 later hold three comparison results that the per-frame node loop
            // reloads for each node.
            c.SP = c.SP - 80u;

            //; sd         $s1, 0x002C($sp) # $s1
            memory.WriteU32(c.SP + 44, c.S1); /* S1 */
            
            //; move       $s1, $a0
            c.S1 = c.A0;
            
            //; sd         $ra, 0x004C($sp) # $ra
            memory.WriteU32(c.SP + 76, c.RA); /* RA */
            
            //; sd         $fp, 0x0048($sp) # $s8 / $fp
            memory.WriteU32(c.SP + 72, c.FP); /* FP */
            
            //; sd         $s7, 0x0044($sp) # $s7
            memory.WriteU32(c.SP + 68, c.S7); /* S7 */
            
            //; sd         $s6, 0x0040($sp) # $s6
            memory.WriteU32(c.SP + 64, c.S6); /* S6 */
            
            //; sd         $s5, 0x003C($sp) # $s5
            memory.WriteU32(c.SP + 60, c.S5); /* S5 */
            
            //; sd         $s4, 0x0038($sp) # $s4
            memory.WriteU32(c.SP + 56, c.S4); /* S4 */
            
            //; sd         $s3, 0x0034($sp) # $s3
            memory.WriteU32(c.SP + 52, c.S3); /* S3 */
            
            //; sd         $s2, 0x0030($sp) # $s2
            memory.WriteU32(c.SP + 48, c.S2); /* S2 */
            
            //; sd         $s0, 0x0028($sp) # $s0
            memory.WriteU32(c.SP + 40, c.S0); /* S0 */

            // V1 keeps the step from offset 44 until the common tail, where a step of 1 skips the
            // two calls at 780 to 791.
            c.V1 = memory.ReadU16(c.S1 + 44);
            // The comparison is unsigned, so any step from 6 to 0xFFFF bypasses every handler and
            // runs only the common tail, with the step left unchanged.
            c.V0 = (c.V1 < 0x6) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each step selects the 32-bit word at 0x801B0000 + 7396 + step * 4; for example,
                // step 3 reads the word at 0x801B1CF0.
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 7396u);
                uint target = c.V0;
                // Each known table target maps onto one of the six handler blocks below. Which
                // step holds which target is set by the table contents, not by this code.
                switch (target)
                {
                    case 0x801B5FB8u: goto block_0;
                    case 0x801B6368u: goto block_4;
                    case 0x801B6504u: goto block_7;
                    case 0x801B65B4u: goto block_8;
                    case 0x801B6600u: goto block_9;
                    case 0x801B665Cu: goto block_10;
                    // Any other table value is passed to Dispatcher.Call as a guest address, and
                    // the method returns straight away, without the register reload and frame
                    // release at block_24.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }

            // Setup handler: initializes the record from the descriptor at 0x801808A4, adjusts its
            // position fields, obtains a list index, fills that list's nodes, and then picks the
            // next step from func_801B5EE4.
            block_0:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x8A4u;
                // RA is loaded with the guest return address before each call, matching the link
                // value a MIPS call sets for the callee.
                c.RA = 0x801B5FC8u;
                RNO2_InitializeEntity(c, m);
                // Offset 84 gets 7 and offset 86 gets 1; both branches write offset 86, and when
                // flag 0x1000 is set offset 84 is cleared back to 0.
                c.V0 = 0x7u;
                memory.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 48);
                c.V1 = 1u;
                c.V0 = c.V0 & 0x1000u;
                if (c.V0 == 0)
                {
                    memory.WriteU16(c.S1 + 86, (ushort)c.V1);
                }
                else
                {
                    memory.WriteU16(c.S1 + 86, (ushort)c.V1);
                    memory.WriteU16(c.S1 + 84, (ushort)0);
                }
                // Offset 36 gets the halfword at 0x800733FC minus 0x20, offset 20 is cleared, and
                // offset 6 grows by 0x1F. For example, a global value of 0x90 stores 0x70 at
                // offset 36.
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU16(c.V0 + 0x33FCu);
                c.V1 = memory.ReadU16(c.S1 + 48);
                memory.WriteU16(c.S1 + 20, (ushort)0);
                c.V0 = c.V0 - 0x20u;
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 6);
                c.V1 = c.V1 & 0x100u;
                c.V0 = c.V0 + 0x1Fu;
                // Flag 0x100 picks the sign of the halfword at offset 134: 4 when the flag is
                // clear, and 0xFFFC (-4) when it is set.
                if (c.V1 == 0)
                {
                    memory.WriteU16(c.S1 + 6, (ushort)c.V0);
                }
                else
                {
                    memory.WriteU16(c.S1 + 6, (ushort)c.V0);
                    c.V0 = 0xFFFFFFFCu;
                    goto block_1;
                }
                c.V0 = 0x4u;
            block_1:
                memory.WriteU16(c.S1 + 134, (ushort)c.V0);
                // Offset 2 is moved by the offset-134 value just stored, so 0x100 becomes 0x104
                // with the flag clear and 0xFC with it set; the common tail subtracts that same
                // amount back out.
                c.V0 = memory.ReadU16(c.S1 + 2);
                c.V1 = memory.ReadU16(c.S1 + 134);
                c.A0 = 0x4u;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 2, (ushort)c.V0);
                // Calls the function whose address is stored at 0x80040000 - 14408, with A0 = 4
                // and A1 = 3. Its result becomes the list index at offset 100, which every later
                // list walk uses.
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14408u);
                c.A1 = 0x3u;
                c.RA = 0x801B604Cu;
                Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits, so a returned 0xFFFF becomes -1 and
                // matches the failure test below.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                // On -1 the value is still stored at offset 100. The record then goes to
                // DestroyEntity_rno2, and the method leaves through block_24, skipping the node
                // setup and the whole common tail.
                if (c.V0 != c.V1)
                {
                    memory.WriteU32(c.S1 + 100, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 + 100, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801B6068u;
                    DestroyEntity_rno2(c, m);
                    goto block_24;
                }
                // T0 points at a source table of 8 bytes per node at 0x80180EB8, moved 0x18 bytes
                // further when flag 0x1000 is set. Bit 0x800000 is set in the word at offset 52 in
                // both cases.
                c.T0 = 0x80180000u;
                c.T0 = c.T0 + 0xEB8u;
                c.V0 = 0x800000u;
                c.V1 = memory.ReadU32(c.S1 + 52);
                c.A0 = memory.ReadU16(c.S1 + 48);
                c.V1 = c.V1 | c.V0;
                c.A0 = c.A0 & 0x1000u;
                if (c.A0 == 0)
                {
                    memory.WriteU32(c.S1 + 52, c.V1);
                }
                else
                {
                    memory.WriteU32(c.S1 + 52, c.V1);
                    c.T0 = c.T0 + 0x18u;
                }
                c.S2 = 0u;
                c.V0 = memory.ReadU32(c.S1 + 100);
                c.A0 = memory.ReadU16(c.S1 + 6);
                // The shifts and adds compute index * 52 as ((i * 3) * 4 + i) * 4. With index 2
                // the head node is at 0x80086FEC + 104 = 0x80087054.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6FECu;
                c.S0 = c.V1 + c.V0;
                // A zero head address skips the fill loop. Each node's first word links to the
                // next node, and a zero link ends every list walk in this method.
                if (c.S0 == 0)
                {
                    c.A3 = c.A0 - 0x1Fu;
                }
                else
                {
                    // A3 and A2 are the already-adjusted offset-6 value minus and plus 0x1F, so
                    // the two edge values written to each node are 0x3E apart. A0 starts 7 bytes
                    // ahead of T0, so A0 - 6 through A0 reach source bytes 1 to 7.
                    c.A3 = c.A0 - 0x1Fu;
                    c.A2 = c.A0 + 0x1Fu;
                    c.A1 = 0x7Fu;
                    c.A0 = c.T0 + 0x7u;
                    while (true)
                    {
                        // Interrupts.Poll is called once per node on every list walk here.
                        Interrupts.Poll(c, m);
                        // The eight source bytes go to node offsets 12, 24, 36, 48, 13, 25, 37 and
                        // 49 in that order. Because T0 and A0 both step by 8 per node, node n
                        // reads source bytes 8n to 8n + 7.
                        c.V0 = memory.ReadU8(c.T0);
                        memory.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.A0 - 6);
                        memory.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.A0 - 5);
                        memory.WriteU8(c.S0 + 36, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.A0 - 4);
                        memory.WriteU8(c.S0 + 48, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.A0 - 3);
                        memory.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.A0 - 2);
                        memory.WriteU8(c.S0 + 25, (byte)c.V0);
                        c.V0 = memory.ReadU8(c.A0 - 1);
                        memory.WriteU8(c.S0 + 37, (byte)c.V0);
                        c.V1 = memory.ReadU8(c.A0);
                        // Halfwords 26 and 14 default to 0x1F and 0x198; flag 0x1000 replaces them
                        // with 0x12 and 0x200.
                        c.V0 = 0x1Fu;
                        memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                        c.V0 = 0x198u;
                        memory.WriteU16(c.S0 + 14, (ushort)c.V0);
                        memory.WriteU8(c.S0 + 49, (byte)c.V1);
                        c.V0 = memory.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x1000u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x12u;
                        }
                        else
                        {
                            c.V0 = 0x12u;
                            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                            c.V0 = 0x200u;
                            memory.WriteU16(c.S0 + 14, (ushort)c.V0);
                        }
                        // Each node gets the A3 edge at offsets 10 and 22 and the A2 edge at
                        // offsets 34 and 46. Offset 38 repeats the 0x800733FC minus 0x20 value.
                        // Node 0 takes the else branch, which writes the four edge halfwords a
                        // second time with the same values.
                        c.V0 = 0x80070000u;
                        c.V0 = memory.ReadU16(c.V0 + 0x33FCu);
                        memory.WriteU16(c.S0 + 22, (ushort)c.A3);
                        memory.WriteU16(c.S0 + 10, (ushort)c.A3);
                        memory.WriteU16(c.S0 + 46, (ushort)c.A2);
                        memory.WriteU16(c.S0 + 34, (ushort)c.A2);
                        c.V0 = c.V0 - 0x20u;
                        if (c.S2 != 0)
                        {
                            memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                        }
                        else
                        {
                            memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 22, (ushort)c.A3);
                            memory.WriteU16(c.S0 + 10, (ushort)c.A3);
                            memory.WriteU16(c.S0 + 46, (ushort)c.A2);
                            memory.WriteU16(c.S0 + 34, (ushort)c.A2);
                        }
                        // Offset 50 is reset to 6, and the twelve bytes at offsets 4–6, 16–18,
                        // 28–30 and 40–42 are all set to 0x7F from A1.
                        c.V0 = 0x6u;
                        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.V0 = 0x2u;
                        memory.WriteU8(c.S0 + 5, (byte)c.A1);
                        memory.WriteU8(c.S0 + 6, (byte)c.A1);
                        memory.WriteU8(c.S0 + 4, (byte)c.A1);
                        memory.WriteU8(c.S0 + 17, (byte)c.A1);
                        memory.WriteU8(c.S0 + 18, (byte)c.A1);
                        memory.WriteU8(c.S0 + 16, (byte)c.A1);
                        memory.WriteU8(c.S0 + 29, (byte)c.A1);
                        memory.WriteU8(c.S0 + 30, (byte)c.A1);
                        memory.WriteU8(c.S0 + 28, (byte)c.A1);
                        memory.WriteU8(c.S0 + 41, (byte)c.A1);
                        memory.WriteU8(c.S0 + 42, (byte)c.A1);
                        // Bit 0x8 of offset 50 is set on node 2 when flag 0x100 is clear, and on
                        // node 1 when it is set. The per-frame loop in the common tail leaves any
                        // node with that bit unchanged.
                        if (c.S2 != c.V0)
                        {
                            memory.WriteU8(c.S0 + 40, (byte)c.A1);
                        }
                        else
                        {
                            memory.WriteU8(c.S0 + 40, (byte)c.A1);
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100u;
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x1u;
                                goto block_2;
                            }
                            c.V0 = 0x1u;
                            c.V0 = memory.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 0x8u;
                            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.V0 = 0x1u;
                    block_2:
                        if (c.S2 != c.V0)
                        {
                            c.A0 = c.A0 + 0x8u;
                        }
                        else
                        {
                            c.A0 = c.A0 + 0x8u;
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100u;
                            if (c.V0 != 0)
                            {
                                c.V0 = memory.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 | 0x8u;
                                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        // S2 is the node index tested above. T0 moves to the next 8-byte source
                        // entry only when a next node exists.
                        c.S2 = c.S2 + 1u;
                        c.S0 = memory.ReadU32(c.S0);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.T0 = c.T0 + 0x8u;
                    }
                    c.T0 = c.T0 + 0x8u;
                }
                // func_801B5EE4 receives the record in A0. A nonzero result leads to block_3,
                // which sets step 4; a zero result sets offset 132 to 0xC00 and marks nodes
                // instead.
                c.A0 = c.S1;
                c.RA = 0x801B6248u;
                func_801B5EE4(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = 0xC00u;
                }
                else
                {
                    c.V0 = 0xC00u;
                    c.V0 = memory.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x642u;
                    }
                    else
                    {
                        // With flag 0x100 clear, the function at 0x80040000 - 14248 gets (0x642,
                        // 0x60, -6) and offset 132 becomes 0x1000. With the flag set, the same
                        // function gets A2 = 6 and offset 132 becomes 0x800. The flag is read
                        // again after the first call.
                        c.A0 = 0x642u;
                        c.A1 = 0x60u;
                        c.V0 = 0x80040000u;
                        c.V0 = memory.ReadU32(c.V0 - 14248u);
                        c.A2 = 0xFFFFFFFAu;
                        c.RA = 0x801B627Cu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU16(c.S1 + 48);
                        c.V1 = 0x1000u;
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 == 0)
                        {
                            memory.WriteU16(c.S1 + 132, (ushort)c.V1);
                            goto block_3;
                        }
                        memory.WriteU16(c.S1 + 132, (ushort)c.V1);
                        c.A0 = 0x642u;
                    }
                    c.A1 = 0x60u;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 14248u);
                    c.A2 = 0x6u;
                    c.RA = 0x801B62ACu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x800u;
                    memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                // Sets step 4 and clears offset 86, which makes the tail copy the second half of
                // its table row. It also zeroes the words at 0x800733E4 and 0x80072EF4 and sets
                // 0x80072EFC to 0x18.
                block_3:
                    c.V0 = 0x4u;
                    memory.WriteU16(c.S1 + 44, (ushort)c.V0);
                    c.V0 = 0x18u;
                    memory.WriteU16(c.S1 + 86, (ushort)0);
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x33E4u, 0u);
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2EF4u, 0u);
                    c.At = 0x80070000u;
                    memory.WriteU32(c.At + 0x2EFCu, c.V0);
                    goto block_14;
                }
                // Zero-result path: offset 132 receives the 0xC00 still in V0, and the node list
                // at offset 100 is walked again.
                c.V1 = memory.ReadU32(c.S1 + 100);
                memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0)
                {
                    c.S2 = 0u;
                    goto block_14;
                }
                c.S2 = 0u;
                c.V1 = 0x3u;
                // Sets bit 0x8 on at most the first three nodes, leaving node 0 unmarked only when
                // flag 0x1000 is set. The loop stops after the third node even if more nodes
                // follow.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x1000u;
                    if (c.V0 == 0 || c.S2 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 0x8u;
                        memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.S2 = c.S2 + 1u;
                    if (c.S2 == c.V1)
                    {
                        goto block_14;
                    }
                    c.S0 = memory.ReadU32(c.S0);
                } while (c.S0 != 0);
                goto block_14;

            // Waiting handler. It returns at once while the halfword at 0x800733EC equals the
            // result of RNO2_GetSideToPlayer.
            block_4:
                c.S0 = 0x80070000u;
                c.S0 = memory.ReadU16(c.S0 + 0x33ECu);
                c.RA = 0x801B6378u;
                RNO2_GetSideToPlayer(c, m);
                if (c.S0 == c.V0)
                {
                    c.V0 = 0x19u;
                    goto block_14;
                }
                c.V0 = 0x19u;
                c.V1 = 0x80070000u;
                c.V1 = memory.ReadU16(c.V1 + 0x3404u);
                // To continue, the halfword at 0x80073404 must be 0x19 with a nonzero word at
                // 0x80040000 - 13920, or it must equal 1. A value of 0x19 with a zero word fails
                // the test at 417 and also returns.
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x1u;
                }
                else
                {
                    c.V0 = 0x1u;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 13920u);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1u;
                        goto block_5;
                    }
                    c.V0 = 0x1u;
                }
                if (c.V1 != c.V0)
                {
                    goto block_14;
                }
            // func_801B5EE4 must also return nonzero. Then comes the same call as in setup,
            // (0x642, 0x60, -6) with flag 0x100 clear or A2 = 6 with it set, but offset 132 is
            // left as it is.
            block_5:
                c.A0 = c.S1;
                c.RA = 0x801B63B8u;
                func_801B5EE4(c, m);
                if (c.V0 == 0)
                {
                    goto block_14;
                }
                c.V0 = memory.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x642u;
                }
                else
                {
                    c.A0 = 0x642u;
                    c.A1 = 0x60u;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 14248u);
                    c.A2 = 0xFFFFFFFAu;
                    c.RA = 0x801B63ECu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x642u;
                        goto block_6;
                    }
                    c.A0 = 0x642u;
                }
                c.A1 = 0x60u;
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14248u);
                c.A2 = 0x6u;
                c.RA = 0x801B6418u;
                Dispatcher.Call(c, m, c.V0);
            // Clears bit 0x8 (mask 0xFFF7) on node 0 always, on node 1 when flag 0x100 is clear,
            // and on node 2 when it is set. Cleared nodes are updated again by the tail's
            // per-frame loop.
            block_6:
                c.V0 = memory.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6FECu;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    c.A0 = 0x1u;
                    c.V1 = 0x2u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0)
                        {
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100u;
                            if (c.V0 == 0)
                            {
                                c.V0 = memory.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 0xFFF7u;
                                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1)
                        {
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100u;
                            if (c.V0 != 0)
                            {
                                c.V0 = memory.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 0xFFF7u;
                                memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7u;
                            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.S0 = memory.ReadU32(c.S0);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                }
                // Clears offset 86, zeroes 0x80072EF4, sets 0x80072EFC to 2, and calls the
                // function at 0x80040000 - 14372 with A0 = 0x642. The step then advances by one
                // through block_13.
                memory.WriteU16(c.S1 + 86, (ushort)0);
                c.V1 = 0x80040000u;
                c.V1 = memory.ReadU32(c.V1 - 14372u);
                c.V0 = 0x2u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EF4u, 0u);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EFCu, c.V0);
                c.A0 = 0x642u;
                c.RA = 0x801B64F8u;
                Dispatcher.Call(c, m, c.V1);
                c.V0 = memory.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1u;
                goto block_13;

            // Moving handler: writes 0 to 0x80072EF4 and 0x18 to 0x80072EFC. It then moves offset
            // 132 by 0x20 per call, toward 0x1000 with flag 0x100 clear or toward 0x800 with it
            // set.
            block_7:
                c.V0 = 0x18u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EF4u, 0u);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EFCu, c.V0);
                c.V0 = memory.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 == 0)
                {
                    c.V0 = memory.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 0x20u;
                    memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The comparison is signed after sign extension, and any result at or above
                    // 0x1000 is clamped to 0x1000. From 0xC00 it takes 0x400 / 0x20 = 32 calls to
                    // get there.
                    c.V0 = ((int)c.V0 < 0x1000) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1000u;
                    }
                    else
                    {
                        c.V0 = 0x1000u;
                        memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                    }
                    // The clamped value is reloaded and compared. The step advances only on the
                    // call that reaches exactly 0x1000; until then this handler runs again on the
                    // next call.
                    c.V1 = (uint)(short)memory.ReadU16(c.S1 + 132);
                    c.V0 = 0x1000u;
                    if (c.V1 != c.V0)
                    {
                        goto block_14;
                    }
                    c.V0 = memory.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1u;
                    goto block_13;
                }
                // With flag 0x100 set the value counts down instead, and anything at or below
                // 0x800 is clamped to 0x800. From 0xC00 that also takes 32 calls, after which the
                // step advances.
                c.V0 = memory.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 0x20u;
                memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x801) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x800u;
                }
                else
                {
                    c.V0 = 0x800u;
                    memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 132);
                c.V0 = 0x800u;
                if (c.V1 != c.V0)
                {
                    goto block_14;
                }
                c.V0 = memory.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1u;
                goto block_13;

            // Gate handler. While the signed word at 0x80072EFC is 4 or more, it leaves through
            // block_24 and skips the common tail for that call.
            block_8:
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x2EFCu);
                c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto block_24;
                }
                // Below 4, writes 0x8000 to 0x80072EF4 with flag 0x100 clear or 0x2000 with it
                // set, then writes 3 to 0x80072EFC, and stays on this step.
                c.V0 = memory.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x2000u;
                }
                else
                {
                    c.V0 = 0x2000u;
                    c.V0 = 0x8000u;
                }
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EF4u, c.V0);
                c.V0 = 0x3u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EFCu, c.V0);
                goto block_14;

            // Writes the reverse pair to 0x80072EF4 (0x2000 with flag 0x100 clear, 0x8000 with it
            // set) and 4 to 0x80072EFC.
            block_9:
                c.V0 = memory.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000u;
                }
                else
                {
                    c.V0 = 0x8000u;
                    c.V0 = 0x2000u;
                }
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EF4u, c.V0);
                c.V0 = 0x4u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EFCu, c.V0);
                // The handler stays on this step while func_801B5EE4 returns nonzero. On zero it
                // calls the function at 0x80040000 - 14372 with 0x642 and advances the step.
                c.A0 = c.S1;
                c.RA = 0x801B6634u;
                func_801B5EE4(c, m);
                if (c.V0 != 0)
                {
                    goto block_14;
                }
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14372u);
                c.A0 = 0x642u;
                c.RA = 0x801B6650u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1u;
                goto block_13;

            // Return handler: writes 0 to 0x80072EF4 and 4 to 0x80072EFC, then moves offset 132 by
            // 0x20 toward 0xC00. It moves down with flag 0x100 clear and up with it set.
            block_10:
                c.V0 = 0x4u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EF4u, 0u);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x2EFCu, c.V0);
                c.V0 = memory.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 == 0)
                {
                    c.V0 = memory.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 - 0x20u;
                    memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // On the downward path, results at or below 0xC00 reach the clamping write at
                    // 690; larger results keep the decremented value.
                    c.V0 = ((int)c.V0 < 0xC01) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xC00u;
                        goto block_11;
                    }
                    c.V0 = 0xC00u;
                }
                else
                {
                    c.V0 = memory.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 0x20u;
                    memory.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // On the upward path, results still below 0xC00 skip the clamp, and anything
                    // at or past 0xC00 is clamped. Starting from 0x800 this takes 32 calls.
                    c.V0 = ((int)c.V0 < 0xC00) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xC00u;
                        goto block_11;
                    }
                    c.V0 = 0xC00u;
                }
                memory.WriteU16(c.S1 + 132, (ushort)c.V0);
            // Once offset 132 is exactly 0xC00, the whole list is marked with bit 0x8, with node 0
            // exempt when flag 0x1000 is set. Then a (0x64F, 0x60, ±6) call goes out, offset 86
            // becomes 1, and the step is set to 1 rather than advanced.
            block_11:
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 132);
                c.V0 = 0xC00u;
                if (c.V1 != c.V0)
                {
                    goto block_14;
                }
                c.V0 = memory.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6FECu;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x1000u;
                        if (c.V0 == 0 || c.S2 != 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 0x8u;
                            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.S0 = memory.ReadU32(c.S0);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.V0 = memory.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x64Fu;
                }
                else
                {
                    c.A0 = 0x64Fu;
                    c.A1 = 0x60u;
                    c.V0 = 0x80040000u;
                    c.V0 = memory.ReadU32(c.V0 - 14248u);
                    c.A2 = 0xFFFFFFFAu;
                    c.RA = 0x801B6780u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x64Fu;
                        goto block_12;
                    }
                    c.A0 = 0x64Fu;
                }
                c.A1 = 0x60u;
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14248u);
                c.A2 = 0x6u;
                c.RA = 0x801B67ACu;
                Dispatcher.Call(c, m, c.V0);
            // V0 = 1 is also the value block_13 writes as the step, which is why this path ends on
            // step 1.
            block_12:
                c.V0 = 0x1u;
                memory.WriteU16(c.S1 + 86, (ushort)c.V0);
            // Every path that arrives here has loaded V0 with either the old step plus one or with
            // 1.
            block_13:
                memory.WriteU16(c.S1 + 44, (ushort)c.V0);
            // All handlers that don't leave early meet here, with the current step reloaded into
            // V1 for the test below.
            block_14:
                c.V1 = memory.ReadU16(c.S1 + 44);
            }

            // Unless the step is 1, two calls go out: the function at 0x80040000 - 14304 with (1,
            // 0x20), then the one at 0x80040000 - 14300 with (1, 1).
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x1u;
            }
            else
            {
                c.A0 = 0x1u;
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14304u);
                c.A1 = 0x20u;
                c.RA = 0x801B67DCu;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1u;
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 14300u);
                c.A1 = 0x1u;
                c.RA = 0x801B67F4u;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 is the base coordinate for the nodes: offset 2 minus the ±4 at offset 134, plus 1
            // when flag 0x100 is clear or minus 1 when it is set. For example, offset 2 = 0x104
            // and offset 134 = 4 give 0x101.
            c.A0 = memory.ReadU16(c.S1 + 2);
            c.V1 = memory.ReadU16(c.S1 + 134);
            c.V0 = memory.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - c.V1;
            }
            else
            {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 1u;
                goto block_15;
            }
            c.S4 = c.A0 + 1u;
            block_15:
            c.V0 = memory.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.S0 = c.V1 + c.V0;
            // V1 is the raw offset-132 halfword. Below, its signed value S3 is the angle passed to
            // rcos and rsin.
            c.V1 = memory.ReadU16(c.S1 + 132);
            if (c.S0 == 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // Computed once per walk: the slots at 16, 24 and 32 record whether S3 ≤ 0xE00, S3
                // < 0xA00 and S3 ≤ 0xA00. FP and S6 take (S3 & 0x3FF) >> 4, a value from 0 to 63,
                // and S5 = FP + 0x3F. For S3 = 0xE00 this gives FP = 0x20 and S5 = 0x5F.
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = ((int)c.S3 < 0xE01) ? 1u : 0u;
                c.V0 = c.V1 & 0x3FFu;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                memory.WriteU32(c.SP + 16, c.T1);
                c.T1 = ((int)c.S3 < 0xA00) ? 1u : 0u;
                memory.WriteU32(c.SP + 24, c.T1);
                c.T1 = ((int)c.S3 < 0xA01) ? 1u : 0u;
                c.S5 = c.FP + 0x3Fu;
                memory.WriteU32(c.SP + 32, c.T1);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Nodes with bit 0x8 in offset 50 keep all their fields. Only the node with S2
                    // == 0 computes S7 from the angle; later nodes reuse it.
                    c.V0 = memory.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 0x8u;
                    if (c.V0 == 0)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 == 0)
                        {
                            // Flag 0x100 clear, node 0: S7 = S4 + (rcos(S3) >> 8) * 2 goes to
                            // offsets 8 and 32, and offsets 20 and 44 get offset 8 minus a term
                            // scaled from rsin.
                            if (c.S2 != 0)
                            {
                                c.V0 = 0x1000u;
                            }
                            else
                            {
                                c.V0 = 0x1000u;
                                c.A0 = c.S3;
                                c.RA = 0x801B68B8u;
                                SoTN_main.rcos(c, m);
                                // The arithmetic shift keeps the sign: an rcos result of 0x800
                                // adds 16 to S4, and -0x800 subtracts 16.
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                memory.WriteU16(c.S0 + 32, (ushort)c.S7);
                                memory.WriteU16(c.S0 + 8, (ushort)c.S7);
                                c.RA = 0x801B68D8u;
                                SoTN_main.rsin(c, m);
                                // The rsin term is ((rsin >> 4) * 3) >> 7. For example, an rsin
                                // result of 0x1000 gives 0x100 * 3 = 0x300, and then 6.
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = memory.ReadU16(c.S0 + 8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                                memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                                // Above 0xF80, offsets 20 and 44 are overwritten with offset 8
                                // plus 1.
                                c.V0 = ((int)c.S3 < 0xF81) ? 1u : 0u;
                                if (c.V0 == 0)
                                {
                                    c.V0 = memory.ReadU16(c.S0 + 8);
                                    c.V0 = c.V0 + 1u;
                                    memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                                    memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                                }
                                // At or below 0xE00, bytes 12 and 36 get 0xB1 and bytes 24 and 48
                                // get 0xB7. Above 0xE00 they get 0xB2 and 0xB6. Flag 0x1000
                                // replaces these pairs with 3/0xD and 4/0xC.
                                c.T1 = memory.ReadU32(c.SP + 16);
                                if (c.T1 != 0)
                                {
                                    c.V0 = 0xB1u;
                                }
                                else
                                {
                                    c.V0 = 0xB1u;
                                    c.V0 = 0xB2u;
                                    memory.WriteU8(c.S0 + 36, (byte)c.V0);
                                    memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 0xB6u;
                                    memory.WriteU8(c.S0 + 48, (byte)c.V0);
                                    memory.WriteU8(c.S0 + 24, (byte)c.V0);
                                    c.V0 = memory.ReadU16(c.S1 + 48);
                                    c.V0 = c.V0 & 0x1000u;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = 0x4u;
                                        goto block_17;
                                    }
                                    c.V0 = 0x4u;
                                    memory.WriteU8(c.S0 + 36, (byte)c.V0);
                                    memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 0xCu;
                                    goto block_16;
                                }
                                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xB7u;
                                memory.WriteU8(c.S0 + 48, (byte)c.V0);
                                memory.WriteU8(c.S0 + 24, (byte)c.V0);
                                c.V0 = memory.ReadU16(c.S1 + 48);
                                c.V0 = c.V0 & 0x1000u;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 0x3u;
                                    goto block_17;
                                }
                                c.V0 = 0x3u;
                                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xDu;
                            block_16:
                                memory.WriteU8(c.S0 + 48, (byte)c.V0);
                                memory.WriteU8(c.S0 + 24, (byte)c.V0);
                            // Node 0 then gets 0x7F - FP in bytes 16–18 and 40–42, except at
                            // exactly 0x1000, where those bytes get 0x3F.
                            block_17:
                                c.V0 = 0x1000u;
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 0x7Fu;
                                    goto block_21;
                                }
                                c.V0 = 0x7Fu;
                                c.V0 = 0x3Fu;
                                goto block_22;
                            }
                            // Later nodes with flag 0x100 clear take S4 at offsets 8 and 32 and
                            // node 0's S7 at offsets 20 and 44. Their bytes 4–6 and 28–30 get FP,
                            // or 0x3F when S3 is exactly 0x1000.
                            memory.WriteU16(c.S0 + 32, (ushort)c.S4);
                            memory.WriteU16(c.S0 + 8, (ushort)c.S4);
                            memory.WriteU16(c.S0 + 44, (ushort)c.S7);
                            if (c.S3 != c.V0)
                            {
                                memory.WriteU16(c.S0 + 20, (ushort)c.S7);
                            }
                            else
                            {
                                memory.WriteU16(c.S0 + 20, (ushort)c.S7);
                                c.V0 = 0x3Fu;
                                goto block_18;
                            }
                            memory.WriteU8(c.S0 + 5, (byte)c.S6);
                            memory.WriteU8(c.S0 + 6, (byte)c.S6);
                            memory.WriteU8(c.S0 + 4, (byte)c.S6);
                            memory.WriteU8(c.S0 + 29, (byte)c.S6);
                            memory.WriteU8(c.S0 + 30, (byte)c.S6);
                            memory.WriteU8(c.S0 + 28, (byte)c.S6);
                            goto block_23;
                        }
                        // With flag 0x100 set the roles swap. Node 0 puts S7 in offsets 20 and 44,
                        // and offset 20 plus the rsin term in offsets 8 and 32. Below 0x880,
                        // offsets 8 and 32 are forced to offset 20 minus 1.
                        if (c.S2 != 0)
                        {
                            c.V0 = c.S7 - 1u;
                            goto block_20;
                        }
                        c.V0 = c.S7 - 1u;
                        c.A0 = c.S3;
                        c.RA = 0x801B69FCu;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        memory.WriteU16(c.S0 + 44, (ushort)c.S7);
                        memory.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.RA = 0x801B6A1Cu;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = memory.ReadU16(c.S0 + 20);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        memory.WriteU16(c.S0 + 32, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = ((int)c.S3 < 0x880) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 20);
                            c.V0 = c.V0 - 1u;
                            memory.WriteU16(c.S0 + 32, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 8, (ushort)c.V0);
                        }
                        // Below 0xA00, bytes 12/36 and 24/48 take 0xB2 and 0xB6 (4 and 0xC with
                        // flag 0x1000). Above 0xA00 they take 0xB1 and 0xB7 (3 and 0xD).
                        c.T1 = memory.ReadU32(c.SP + 24);
                        if (c.T1 == 0)
                        {
                            c.V0 = 0xB2u;
                        }
                        else
                        {
                            c.V0 = 0xB2u;
                            memory.WriteU8(c.S0 + 36, (byte)c.V0);
                            memory.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xB6u;
                            memory.WriteU8(c.S0 + 48, (byte)c.V0);
                            memory.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x1000u;
                            if (c.V0 == 0)
                            {
                                c.V0 = 0x4u;
                            }
                            else
                            {
                                c.V0 = 0x4u;
                                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xCu;
                                memory.WriteU8(c.S0 + 48, (byte)c.V0);
                                memory.WriteU8(c.S0 + 24, (byte)c.V0);
                            }
                        }
                        c.T1 = memory.ReadU32(c.SP + 32);
                        if (c.T1 != 0)
                        {
                            c.V0 = 0x800u;
                        }
                        else
                        {
                            c.V0 = 0x800u;
                            c.V0 = 0xB1u;
                            memory.WriteU8(c.S0 + 36, (byte)c.V0);
                            memory.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xB7u;
                            memory.WriteU8(c.S0 + 48, (byte)c.V0);
                            memory.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x1000u;
                            if (c.V0 == 0)
                            {
                                c.V0 = 0x3u;
                            }
                            else
                            {
                                c.V0 = 0x3u;
                                memory.WriteU8(c.S0 + 36, (byte)c.V0);
                                memory.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xDu;
                                memory.WriteU8(c.S0 + 48, (byte)c.V0);
                                memory.WriteU8(c.S0 + 24, (byte)c.V0);
                            }
                            c.V0 = 0x800u;
                        }
                        // Bytes 4–6 and 28–30 of node 0 get S5 (FP + 0x3F), or 0x7F when S3 is
                        // exactly 0x800.
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 0x7Fu;
                            goto block_19;
                        }
                        c.V0 = 0x7Fu;
                    block_18:
                        memory.WriteU8(c.S0 + 5, (byte)c.V0);
                        memory.WriteU8(c.S0 + 6, (byte)c.V0);
                        memory.WriteU8(c.S0 + 4, (byte)c.V0);
                        memory.WriteU8(c.S0 + 29, (byte)c.V0);
                        memory.WriteU8(c.S0 + 30, (byte)c.V0);
                        memory.WriteU8(c.S0 + 28, (byte)c.V0);
                        goto block_23;
                    block_19:
                        memory.WriteU8(c.S0 + 5, (byte)c.S5);
                        memory.WriteU8(c.S0 + 6, (byte)c.S5);
                        memory.WriteU8(c.S0 + 4, (byte)c.S5);
                        memory.WriteU8(c.S0 + 29, (byte)c.S5);
                        memory.WriteU8(c.S0 + 30, (byte)c.S5);
                        memory.WriteU8(c.S0 + 28, (byte)c.S5);
                        goto block_23;
                    // Later nodes with flag 0x100 set take S7 - 1 at offsets 8 and 32 and S4 at
                    // offsets 20 and 44. Their bytes 16–18 and 40–42 get 0x3F - FP, or 0x3F at
                    // exactly 0x800.
                    block_20:
                        memory.WriteU16(c.S0 + 32, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = 0x800u;
                        memory.WriteU16(c.S0 + 44, (ushort)c.S4);
                        if (c.S3 != c.V0)
                        {
                            memory.WriteU16(c.S0 + 20, (ushort)c.S4);
                        }
                        else
                        {
                            memory.WriteU16(c.S0 + 20, (ushort)c.S4);
                            c.V0 = 0x3Fu;
                            goto block_22;
                        }
                        c.V0 = 0x3Fu;
                    // V0 holds 0x7F when coming from node 0 and 0x3F when coming from later nodes,
                    // before FP is subtracted.
                    block_21:
                        c.V0 = c.V0 - c.FP;
                    block_22:
                        memory.WriteU8(c.S0 + 17, (byte)c.V0);
                        memory.WriteU8(c.S0 + 18, (byte)c.V0);
                        memory.WriteU8(c.S0 + 16, (byte)c.V0);
                        memory.WriteU8(c.S0 + 41, (byte)c.V0);
                        memory.WriteU8(c.S0 + 42, (byte)c.V0);
                        memory.WriteU8(c.S0 + 40, (byte)c.V0);
                    }
                // Follows the link word to the next node. Because S2 only grows, the angle-based
                // branch runs for node 0 alone.
                block_23:
                    c.S0 = memory.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Offset 86 picks which half of a 16-byte table row is copied: nonzero uses the first
            // four halfwords, zero uses the last four. The row is at 0x80180EE8 + (byte at offset
            // 48) * 16; for example, byte 2 gives 0x80180F08.
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 86);
            c.A0 = memory.ReadU8(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                c.A3 = 0x80070000u;
                c.A3 = c.A3 + 0x308Eu;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 0xEE8u;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 takes the values -0x18, -8, 8 and 0x18 over the four passes, so four rows 16
                // units apart around offset 6 are written.
                c.A1 = 0xFFFFFFE8u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Row = the sign-extended (offset 6 + A1 + halfword at 0x80073092) >> 4,
                    // multiplied by the word at 0x800730A4 as a signed 64-bit product whose low
                    // half lands in LO. For example, offset 6 = 0x80, a zero halfword and A1 =
                    // -0x18 give 0x68 and row 6.
                    c.V0 = memory.ReadU16(c.S1 + 6);
                    c.V1 = memory.ReadU16(c.A3 + 4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = memory.ReadU32(c.A3 + 22);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = memory.ReadU16(c.A2);
                    c.A2 = c.A2 + 2u;
                    c.S2 = c.S2 + 1u;
                    // Column = the sign-extended (offset 2 + halfword at 0x8007308E) >> 4. The
                    // entry goes to the word at 0x80073084 + (column + LO * 16) * 2; for example,
                    // row 6 times 2 with column 5 gives index 197, byte offset 394.
                    c.S4 = memory.ReadU16(c.S1 + 2);
                    c.V1 = memory.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000u;
                    c.V1 = memory.ReadU32(c.V1 + 0x3084u);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU16(c.V0, (ushort)c.A0);
                    // S2 counts from 1 and the loop breaks when it reaches 4, so exactly four
                    // entries are written.
                    c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 16u;
                }
                c.A1 = c.A1 + 16u;
                goto block_24;
            }
            // Same four-entry write as above, but the value is read from A2 + 8, the second half
            // of the row, used when offset 86 is zero.
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 0x308Eu;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0xEE8u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S1 + 6);
                c.V1 = memory.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = memory.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = memory.ReadU16(c.A2 + 8);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = memory.ReadU16(c.S1 + 2);
                c.V1 = memory.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000u;
                c.V1 = memory.ReadU32(c.V1 + 0x3084u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 16u;
            }
            c.A1 = c.A1 + 16u;
            // The destroy path and block_8's early exit also land here and skip the common tail.
            // The spilled registers are reloaded and the 80-byte frame is released.
            block_24:
            c.RA = memory.ReadU32(c.SP + 76); /* RA */
            c.FP = memory.ReadU32(c.SP + 72); /* FP */
            c.S7 = memory.ReadU32(c.SP + 68); /* S7 */
            c.S6 = memory.ReadU32(c.SP + 64); /* S6 */
            c.S5 = memory.ReadU32(c.SP + 60); /* S5 */
            c.S4 = memory.ReadU32(c.SP + 56); /* S4 */
            c.S3 = memory.ReadU32(c.SP + 52); /* S3 */
            c.S2 = memory.ReadU32(c.SP + 48); /* S2 */
            c.S1 = memory.ReadU32(c.SP + 44); /* S1 */
            c.S0 = memory.ReadU32(c.SP + 40); /* S0 */
            c.SP = c.SP + 80u;
        }
    }
    
}
